namespace ASP {
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class js_jquery_ui_timepicker_addon_js_aspx : global::System.Web.UI.Page, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        /// <summary>
        /// Creates a new js_jquery_ui_timepicker_addon_js_aspx instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public js_jquery_ui_timepicker_addon_js_aspx() {
            this.AppRelativeVirtualPath = "~/js/jquery-ui-timepicker-addon.js.aspx";
            if ((global::ASP.js_jquery_ui_timepicker_addon_js_aspx.@__initialized == false)) {
                global::ASP.js_jquery_ui_timepicker_addon_js_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[1];
                dependencies[0] = "~/js/jquery-ui-timepicker-addon.js.aspx";
                global::ASP.js_jquery_ui_timepicker_addon_js_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.js_jquery_ui_timepicker_addon_js_aspx.@__initialized = true;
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
        
        protected global::global_asax ApplicationInstance {
            get {
                return ((global::global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.js_jquery_ui_timepicker_addon_js_aspx @__ctrl) {
            @__ctrl.ContentType = "text/javascript";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 166, 30, false });
            
            #line 161 "/js/jquery-ui-timepicker-addon.js.aspx"
            
			Response.Expires = 60 * 24*7;

            
            #line default
            #line hidden
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 226, 1240, true });
            
            #line 166 "/js/jquery-ui-timepicker-addon.js.aspx"
WriteUTF8ResourceString(@__w,104020,1240,true);

            
            #line default
            #line hidden
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1466, 74, false });
            @__w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Now", GARTATRO.Tr.TranslationEncoding.JavaScript)));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1540, 31, true });
            @__w.Write("\'),\r\n\t\t\tcloseText: htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1571, 75, false });
            @__w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Done", GARTATRO.Tr.TranslationEncoding.JavaScript)));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1646, 30, true });
            @__w.Write("\'),\r\n\t\t\tamNames: [htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1676, 68, false });
            @__w.Write(GARTATRO.Strings.UCase(GARTATRO.Tr.Do("AM", GARTATRO.Tr.TranslationEncoding.JavaScript)));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1744, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1760, 72, false });
            @__w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("A", GARTATRO.Tr.TranslationEncoding.JavaScript)));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1832, 31, true });
            @__w.Write("\')],\r\n\t\t\tpmNames: [htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1863, 68, false });
            @__w.Write(GARTATRO.Strings.UCase(GARTATRO.Tr.Do("PM", GARTATRO.Tr.TranslationEncoding.JavaScript)));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1931, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1947, 72, false });
            @__w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("P", GARTATRO.Tr.TranslationEncoding.JavaScript)));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2019, 81, true });
            @__w.Write("\')],\r\n\t\t\ttimeFormat: \'HH:mm\',\r\n\t\t\ttimeSuffix: \'\',\r\n\t\t\ttimeOnlyTitle: htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2100, 81, false });
            @__w.Write(GARTATRO.Strings.CamelCase(GARTATRO.Tr.Do("Choose Time", GARTATRO.Tr.TranslationEncoding.JavaScript)));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2181, 30, true });
            @__w.Write("\'),\r\n\t\t\ttimeText: htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2211, 75, false });
            @__w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Time", GARTATRO.Tr.TranslationEncoding.JavaScript)));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2286, 30, true });
            @__w.Write("\'),\r\n\t\t\thourText: htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2316, 75, false });
            @__w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Hour", GARTATRO.Tr.TranslationEncoding.JavaScript)));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2391, 32, true });
            @__w.Write("\'),\r\n\t\t\tminuteText: htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2423, 77, false });
            @__w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Minute", GARTATRO.Tr.TranslationEncoding.JavaScript)));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2500, 32, true });
            @__w.Write("\'),\r\n\t\t\tsecondText: htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2532, 77, false });
            @__w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Second", GARTATRO.Tr.TranslationEncoding.JavaScript)));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2609, 34, true });
            @__w.Write("\'),\r\n\t\t\tmillisecText: htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2643, 82, false });
            @__w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Millisecond", GARTATRO.Tr.TranslationEncoding.JavaScript)));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2725, 34, true });
            @__w.Write("\'),\r\n\t\t\tmicrosecText: htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2759, 82, false });
            @__w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Microsecond", GARTATRO.Tr.TranslationEncoding.JavaScript)));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2841, 34, true });
            @__w.Write("\'),\r\n\t\t\ttimezoneText: htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2875, 79, false });
            @__w.Write(GARTATRO.Strings.CamelCase(GARTATRO.Tr.Do("Time Zone", GARTATRO.Tr.TranslationEncoding.JavaScript)));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2954, 71519, true });
            
            #line 226 "/js/jquery-ui-timepicker-addon.js.aspx"
WriteUTF8ResourceString(@__w,105260,71519,true);

            
            #line default
            #line hidden
            @__PageInspector_EndRenderTracing(new object[] { @__w });
        }

        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName)
        {
            System.Type helper = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", throwOnError: false);
            return helper != null ? helper.GetMethod(helperName) : null;
        }
    
        private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
    
        private void __PageInspector_BeginRenderTracing(object[] parameters)
        {
            if (__PageInspector_BeginRenderTracingMethod != null)
            {
                // via PageInspector
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
    
        private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    
        private void __PageInspector_EndRenderTracing(object[] parameters)
        {
            if (__PageInspector_EndRenderTracingMethod != null)
            {
                // via PageInspector
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.js_jquery_ui_timepicker_addon_js_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.js_jquery_ui_timepicker_addon_js_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 492426376;
        }
        
        /// <summary>
        /// Provides an entry point for processing ASP.NET requests.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
