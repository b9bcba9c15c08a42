namespace ASP
{
    
    
    /// <summary>
    /// js_bootstrap_select_js_aspx 的类。
    /// </summary>
    public class js_bootstrap_select_js_aspx : global::System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
    {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;

        /// <summary>
        /// js_bootstrap_select_js_aspx 构造函数。
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public js_bootstrap_select_js_aspx()
        {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/js/bootstrap-select.js.aspx";
            if ((ASP.js_bootstrap_select_js_aspx.@__initialized == false))
            {
                ASP.js_bootstrap_select_js_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/js/bootstrap-select.js.aspx";
                ASP.js_bootstrap_select_js_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.js_bootstrap_select_js_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected override bool SupportAutoEvents
        {
            get
            {
                return false;
            }
        }
        
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(js_bootstrap_select_js_aspx @__ctrl)
        {
            @__ctrl.ContentType = "text/javascript";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            object[] parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/bootstrap-select.js.aspx";
            parameters[2] = 195;
            parameters[3] = 30;
            parameters[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters);
this.Response.Expires = 10080;

            object[] parameters0 = new object[1];
            parameters0[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters0);
            object[] parameters1 = new object[5];
            parameters1[0] = @__w;
            parameters1[1] = "/js/bootstrap-select.js.aspx";
            parameters1[2] = 225;
            parameters1[3] = 3303;
            parameters1[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters1);
this.WriteUTF8ResourceString(@__w, 395874, 3303, true);

            object[] parameters2 = new object[1];
            parameters2[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters2);
            object[] parameters3 = new object[5];
            parameters3[0] = @__w;
            parameters3[1] = "/js/bootstrap-select.js.aspx";
            parameters3[2] = 3528;
            parameters3[3] = 65;
            parameters3[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters3);
@__w.Write(GARTATRO.Tr.Do("Nothing selected", GARTATRO.Tr.TranslationEncoding.JavaScriptEncoded));

            object[] parameters4 = new object[1];
            parameters4[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters4);
            object[] parameters5 = new object[5];
            parameters5[0] = @__w;
            parameters5[1] = "/js/bootstrap-select.js.aspx";
            parameters5[2] = 3593;
            parameters5[3] = 38;
            parameters5[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters5);
@__w.Write("\'),\r\n    noneResultsText: htmlEncode(\'");

            object[] parameters6 = new object[1];
            parameters6[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters6);
            object[] parameters7 = new object[5];
            parameters7[0] = @__w;
            parameters7[1] = "/js/bootstrap-select.js.aspx";
            parameters7[2] = 3631;
            parameters7[3] = 65;
            parameters7[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters7);
@__w.Write(GARTATRO.Tr.Do("No results match", GARTATRO.Tr.TranslationEncoding.JavaScriptEncoded));

            object[] parameters8 = new object[1];
            parameters8[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters8);
            object[] parameters9 = new object[5];
            parameters9[0] = @__w;
            parameters9[1] = "/js/bootstrap-select.js.aspx";
            parameters9[2] = 3696;
            parameters9[3] = 119;
            parameters9[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters9);
@__w.Write("\'),\r\n    countSelectedText: function (numSelected, numTotal) {\r\n      return (numSelected == 1) ? \"{0} \" + htmlEncode(\"");

            object[] parameters10 = new object[1];
            parameters10[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters10);
            object[] parameters11 = new object[5];
            parameters11[0] = @__w;
            parameters11[1] = "/js/bootstrap-select.js.aspx";
            parameters11[2] = 3815;
            parameters11[3] = 62;
            parameters11[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters11);
@__w.Write(GARTATRO.Tr.Do("item selected", GARTATRO.Tr.TranslationEncoding.JavaScriptEncoded));

            object[] parameters12 = new object[1];
            parameters12[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters12);
            object[] parameters13 = new object[5];
            parameters13[0] = @__w;
            parameters13[1] = "/js/bootstrap-select.js.aspx";
            parameters13[2] = 3877;
            parameters13[3] = 26;
            parameters13[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters13);
@__w.Write("\") : \"{0} \" + htmlEncode(\"");

            object[] parameters14 = new object[1];
            parameters14[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters14);
            object[] parameters15 = new object[5];
            parameters15[0] = @__w;
            parameters15[1] = "/js/bootstrap-select.js.aspx";
            parameters15[2] = 3903;
            parameters15[3] = 63;
            parameters15[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters15);
@__w.Write(GARTATRO.Tr.Do("items selected", GARTATRO.Tr.TranslationEncoding.JavaScriptEncoded));

            object[] parameters16 = new object[1];
            parameters16[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters16);
            object[] parameters17 = new object[5];
            parameters17[0] = @__w;
            parameters17[1] = "/js/bootstrap-select.js.aspx";
            parameters17[2] = 3966;
            parameters17[3] = 357;
            parameters17[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters17);
this.WriteUTF8ResourceString(@__w, 399177, 357, true);

            object[] parameters18 = new object[1];
            parameters18[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters18);
            object[] parameters19 = new object[5];
            parameters19[0] = @__w;
            parameters19[1] = "/js/bootstrap-select.js.aspx";
            parameters19[2] = 4323;
            parameters19[3] = 59;
            parameters19[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters19);
@__w.Write(GARTATRO.Tr.Do("Select All", GARTATRO.Tr.TranslationEncoding.JavaScriptEncoded));

            object[] parameters20 = new object[1];
            parameters20[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters20);
            object[] parameters21 = new object[5];
            parameters21[0] = @__w;
            parameters21[1] = "/js/bootstrap-select.js.aspx";
            parameters21[2] = 4382;
            parameters21[3] = 38;
            parameters21[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters21);
@__w.Write("\'),\r\n    deselectAllText: htmlEncode(\'");

            object[] parameters22 = new object[1];
            parameters22[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters22);
            object[] parameters23 = new object[5];
            parameters23[0] = @__w;
            parameters23[1] = "/js/bootstrap-select.js.aspx";
            parameters23[2] = 4420;
            parameters23[3] = 61;
            parameters23[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters23);
@__w.Write(GARTATRO.Tr.Do("Deselect All", GARTATRO.Tr.TranslationEncoding.JavaScriptEncoded));

            object[] parameters24 = new object[1];
            parameters24[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters24);
            object[] parameters25 = new object[5];
            parameters25[0] = @__w;
            parameters25[1] = "/js/bootstrap-select.js.aspx";
            parameters25[2] = 4481;
            parameters25[3] = 49164;
            parameters25[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters25);
this.WriteUTF8ResourceString(@__w, 399534, 49164, true);

            object[] parameters26 = new object[1];
            parameters26[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters26);
        }
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName)
        {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microso" +
                    "ft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, P" +
                    "ublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null))
            {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters)
        {
            if ((ASP.js_bootstrap_select_js_aspx.@__PageInspector_BeginRenderTracingMethod != null))
            {
                ASP.js_bootstrap_select_js_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters)
        {
            if ((ASP.js_bootstrap_select_js_aspx.@__PageInspector_EndRenderTracingMethod != null))
            {
                ASP.js_bootstrap_select_js_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = ASP.js_bootstrap_select_js_aspx.__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = ASP.js_bootstrap_select_js_aspx.__PageInspector_LoadHelper("EndRenderTracing");

        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.js_bootstrap_select_js_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.js_bootstrap_select_js_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode()
        {
            return -842442179;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
