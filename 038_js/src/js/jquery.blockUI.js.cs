namespace ASP {
    using GARTATRO;
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    
    
    [CompilerGlobalScopeAttribute()]
    public class js_jquery_blockui_js_aspx : global::System.Web.UI.Page, IReadOnlySessionState, IRequiresSessionState, IHttpHandler {
        
        private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [DebuggerNonUserCodeAttribute()]
        public js_jquery_blockui_js_aspx() {
            this.AppRelativeVirtualPath = "~/js/jquery.blockUI.js.aspx";
            if ((@__initialized == false)) {
                @__stringResource = this.ReadStringResource();
                string[] @__dependencies = new string[] {
                        "~/js/jquery.blockUI.js.aspx"};
                @__fileDependencies = this.GetWrappedFileDependencies(@__dependencies);
                @__initialized = true;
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
        
        [DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.js_jquery_blockui_js_aspx @__ctrl) {
            @__ctrl.ContentType = "text/javascript";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/jquery.blockUI.js.aspx",
                        195,
                        30,
                        false});
            global::System.Web.HttpContext.Current.Response.Expires = 10080;
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/jquery.blockUI.js.aspx",
                        225,
                        3777,
                        true});
            this.WriteUTF8ResourceString(@__w, 449139, 3777, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/jquery.blockUI.js.aspx",
                        4002,
                        62,
                        false});
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::GARTATRO.Tr.@Do("Please wait", GARTATRO.Tr.TranslationEncoding.JavaScript)));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/jquery.blockUI.js.aspx",
                        4064,
                        16690,
                        true});
            this.WriteUTF8ResourceString(@__w, 452916, 16690, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            global::System.Type helperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0." +
                    "0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 909526700;
        }
        
        [DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
