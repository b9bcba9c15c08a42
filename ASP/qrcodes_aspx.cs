/*
 * Serves the "~/QRCodes.aspx" page with session state available. FrameworkInitialize applies
 * response settings, installs __Render__control1 as the page's render method and turns on request
 * input validation. When rendering, the page checks the current user for the asset-management
 * permission. It then runs either the single or the full QR code routine, depending on whether a
 * "single" request value exists. Page Inspector tracing wraps the render only when its helper type
 * can be loaded.
 */
namespace ASP {
    using System;
    
    
    // Class for application "/QRCodes.aspx".
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class qrcodes_aspx : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        static bool __initialized;
        
        /// <summary>
        /// Resolved once when the type loads; it stays null when the tracing assembly is not
        /// available.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        static object __stringResource;
        
        static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public qrcodes_aspx() {
            this.AppRelativeVirtualPath = "~/QRCodes.aspx";
            // With this static flag, the dependency list is wrapped only for the first instance.
            if ((__initialized == false)) {
                string[] dependencies;
                dependencies = new string[1];
                dependencies[0] = "~/QRCodes.aspx";
                __fileDependencies = this.GetWrappedFileDependencies(dependencies);
                __initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false means methods such as Page_Load are not wired to page events by name.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(qrcodes_aspx __ctrl) {
            __ctrl.ContentType = "text/html";
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // The page renders through this delegate instead of rendering child controls.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/QRCodes.aspx",
                        192,
                        164,
                        false});
            // This runs before either branch, so both QR routines are reached only after this
            // check returns.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
            // The indexer searches the query string, form, cookies and server variables; any
            // non-null value, even an empty one as in "?single=", picks the single-code routine.
            if ((Request["single"] != null)) {
                GARTATRO.General.QRCodesSingle();
            }
            else {
                GARTATRO.General.QRCodes();
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
        }
        
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // Because throwOnError is false, a missing assembly yields null instead of an
            // exception; the name lookup is case-sensitive.
            System.Type helpersType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            return ((helpersType == null) ? null : helpersType.GetMethod(helperName));
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            // A null MethodInfo skips tracing without error, so the page renders the same without
            // the helper.
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(__fileDependencies);
            // Marks the request collections for validation, which takes place when they are read,
            // such as the "single" lookup during render.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 5381;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
