namespace ASP {
    
    
    /// <summary>
    ///js_jquery_validate_1_11_1_js_aspx 的类文本
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class js_jquery_validate_1_11_1_js_aspx : global::System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        /// <summary>
        ///页面初始化例程。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public js_jquery_validate_1_11_1_js_aspx() {
            this.AppRelativeVirtualPath = "~/js/jquery.validate_1-11-1.js.aspx";
            if ((global::ASP.js_jquery_validate_1_11_1_js_aspx.@__initialized == false)) {
                global::ASP.js_jquery_validate_1_11_1_js_aspx.@__stringResource = this.ReadStringResource();
                string[] pageDependencies = new string[1];
                pageDependencies[0] = "~/js/jquery.validate_1-11-1.js.aspx";
                global::ASP.js_jquery_validate_1_11_1_js_aspx.@__fileDependencies = this.GetWrappedFileDependencies(pageDependencies);
                global::ASP.js_jquery_validate_1_11_1_js_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        ///构建页的控件树。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.js_jquery_validate_1_11_1_js_aspx @__ctrl) {
            @__ctrl.ContentType = "text/javascript";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        ///呈现使用原始缓冲区的控件。
        ///</summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Enter tracing code defined in the page [Line=”196”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(196)),
                        ((int)(30)),
                        ((bool)(false))});
            this.Response.Expires = 10080;
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”226”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(226)),
                        ((int)(8582)),
                        ((bool)(true))});
            this.WriteUTF8ResourceString(@__w, 176779, 8584, false);
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”8808”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(8808)),
                        ((int)(70)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("This field is required", GARTATRO.Tr.TranslationEncoding.UTF8));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”8878”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(8878)),
                        ((int)(28)),
                        ((bool)(true))});
            @__w.Write(".\"),\r\n\t\tremote: htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”8906”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(8906)),
                        ((int)(69)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please fix this field", GARTATRO.Tr.TranslationEncoding.UTF8));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”8975”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(8975)),
                        ((int)(27)),
                        ((bool)(true))});
            @__w.Write(".\"),\r\n\t\temail: htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9002”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9002)),
                        ((int)(82)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter a valid email address", GARTATRO.Tr.TranslationEncoding.UTF8));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9084”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9084)),
                        ((int)(25)),
                        ((bool)(true))});
            @__w.Write(".\"),\r\n\t\turl: htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9109”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9109)),
                        ((int)(72)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter a valid URL", GARTATRO.Tr.TranslationEncoding.UTF8));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9181”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9181)),
                        ((int)(26)),
                        ((bool)(true))});
            @__w.Write(".\"),\r\n\t\tdate: htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9207”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9207)),
                        ((int)(73)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter a valid date", GARTATRO.Tr.TranslationEncoding.UTF8));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9280”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9280)),
                        ((int)(29)),
                        ((bool)(true))});
            @__w.Write(".\"),\r\n\t\tdateISO: htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9309”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9309)),
                        ((int)(79)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter a valid date (ISO)", GARTATRO.Tr.TranslationEncoding.UTF8));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9388”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9388)),
                        ((int)(28)),
                        ((bool)(true))});
            @__w.Write(".\"),\r\n\t\tnumber: htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9416”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9416)),
                        ((int)(75)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter a valid number", GARTATRO.Tr.TranslationEncoding.UTF8));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9491”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9491)),
                        ((int)(28)),
                        ((bool)(true))});
            @__w.Write(".\"),\r\n\t\tdigits: htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9519”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9519)),
                        ((int)(72)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter only digits", GARTATRO.Tr.TranslationEncoding.UTF8));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9591”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9591)),
                        ((int)(32)),
                        ((bool)(true))});
            @__w.Write(".\"),\r\n\t\tcreditcard: htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9623”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9623)),
                        ((int)(87)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter a valid credit card number", GARTATRO.Tr.TranslationEncoding.UTF8));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9710”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9710)),
                        ((int)(29)),
                        ((bool)(true))});
            @__w.Write(".\"),\r\n\t\tequalTo: htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9739”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9739)),
                        ((int)(81)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter the same value again", GARTATRO.Tr.TranslationEncoding.UTF8));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9820”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9820)),
                        ((int)(50)),
                        ((bool)(true))});
            @__w.Write(".\"),\r\n\t\tmaxlength: $.validator.format(htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9870”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9870)),
                        ((int)(88)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter no more than {0} characters", GARTATRO.Tr.TranslationEncoding.UTF8));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9958”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9958)),
                        ((int)(51)),
                        ((bool)(true))});
            @__w.Write(".\")),\r\n\t\tminlength: $.validator.format(htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”10009”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(10009)),
                        ((int)(84)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter at least {0} characters", GARTATRO.Tr.TranslationEncoding.UTF8));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”10093”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(10093)),
                        ((int)(53)),
                        ((bool)(true))});
            @__w.Write(".\")),\r\n\t\trangelength: $.validator.format(htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”10146”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(10146)),
                        ((int)(104)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter a value between {0} and {1} characters long", GARTATRO.Tr.TranslationEncoding.UTF8));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”10250”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(10250)),
                        ((int)(47)),
                        ((bool)(true))});
            @__w.Write(".\")),\r\n\t\trange: $.validator.format(htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”10297”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(10297)),
                        ((int)(88)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter a value between {0} and {1}", GARTATRO.Tr.TranslationEncoding.UTF8));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”10385”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(10385)),
                        ((int)(45)),
                        ((bool)(true))});
            @__w.Write(".\")),\r\n\t\tmax: $.validator.format(htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”10430”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(10430)),
                        ((int)(94)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter a value less than or equal to {0}", GARTATRO.Tr.TranslationEncoding.UTF8));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”10524”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(10524)),
                        ((int)(45)),
                        ((bool)(true))});
            @__w.Write(".\")),\r\n\t\tmin: $.validator.format(htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”10569”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(10569)),
                        ((int)(97)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter a value greater than or equal to {0}", GARTATRO.Tr.TranslationEncoding.UTF8));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”10666”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(10666)),
                        ((int)(31387)),
                        ((bool)(true))});
            this.WriteUTF8ResourceString(@__w, 185363, 31387, true);
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
        }
        
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            global::System.Type t = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.Visual" +
                    "Studio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyT" +
                    "oken=b03f5f7f11d50a3a", false, false);
            if ((t != null)) {
                return t.GetMethod(helperName);
            }
            else {
                return null;
            }
        }
        
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
        
        private static void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        ///该方法由构造函数用来为页执行初始化。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.js_jquery_validate_1_11_1_js_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.js_jquery_validate_1_11_1_js_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        ///返回此服务器实例的唯一哈希代码。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -950543551;
        }
        
        /// <summary>
        ///此方法包含用于处理对资源的请求的服务器端逻辑。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
