/*
 * Page class for ~/Reportjson.aspx that extends Reportjson and takes part in session state. On
 * first construction it stores the page's file dependencies in static fields, and every instance
 * raises the script timeout. FrameworkInitialize then applies the response settings and installs a
 * render method that writes no markup. That method only sets headers that stop caching. Each
 * render step is wrapped in optional tracing calls, which are resolved once by type name and
 * skipped when that type cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Diagnostics;
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class reportjson_aspx : global::Reportjson, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Looks up the tracing type with throwOnError and ignoreCase both false, so a missing
        /// assembly yields null instead of an exception. Callers treat a null method handle as
        /// tracing being off.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            Type helpersType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = ASP.reportjson_aspx.__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = ASP.reportjson_aspx.__PageInspector_LoadHelper("EndRenderTracing");
        
        private static bool __initialized;
        
        private static object __stringResource;
        
        private static object __fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public reportjson_aspx() {
            this.AppRelativeVirtualPath = "~/Reportjson.aspx";
            // Only the first instance builds the dependency list, and later instances reuse it
            // through the static field.
            if ((ASP.reportjson_aspx.__initialized == false)) {
                ASP.reportjson_aspx.__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                            "~/Reportjson.aspx",
                            "~/Reportjson.aspx.cs"});
                ASP.reportjson_aspx.__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 seconds, about 347 days, keeps long report
            // requests from being cut off by the script timeout.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(ASP.reportjson_aspx __ctrl) {
            __ctrl.ResponseEncoding = "utf-8";
            // View state and event validation are off, so the page keeps no view state and does
            // not check posted events against rendered values.
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // Output goes through __Render__control1 rather than child controls, so what this page
            // renders is exactly what that method writes.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The tracer gets the writer, the page path, two position numbers and a flag as given,
            // and the matching end call gets the same writer.
            object[] Object_13_1811_3768_9_26_117 = new object[5] {__w, @"/Reportjson.aspx", 262, 117, false};
            this.__PageInspector_BeginRenderTracing(Object_13_1811_3768_9_26_117);
Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            object[] Object_13_1811_3768_9_26_117_End = new object[1] {__w};
            this.__PageInspector_EndRenderTracing(Object_13_1811_3768_9_26_117_End);
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            // Invocation is skipped when the helper was not found, which makes tracing a no-op
            // where that type is absent.
            if ((ASP.reportjson_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                ASP.reportjson_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((ASP.reportjson_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                ASP.reportjson_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.reportjson_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            // Registers both the markup and the code-behind file as dependencies of this page.
            this.AddWrappedFileDependencies(ASP.reportjson_aspx.__fileDependencies);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 5381;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
