/*
 * Renders the configuration report fragment for one asset. After a permission check it writes an
 * HTML table with three rows: a header with an icon and title, a description cell that echoes the
 * encoded AssetID and inlines incdescription.aspx, and a title cell that inlines
 * inc-comptitel.aspx. The page has no child controls: __BuildControlTree only sets response
 * options and installs __Render__control1 as the render delegate, so all output comes from that
 * one method. Each written segment is bracketed by Begin/EndRenderTracing calls. These go through
 * MethodInfo fields resolved once per type and do nothing when the helper type cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configrep_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag shared by all instances; it becomes true once the first constructed instance
        /// has stored the dependency list, so later instances skip rebuilding it.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependency list, built once in the constructor and attached to every instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configrep_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/configrep.aspx";
            // Only the first instance builds the one-entry dependency array for the page's own
            // .aspx file; the result is kept in the static field.
            if ((global::ASP.configrep_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/configrep.aspx";
                global::ASP.configrep_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configrep_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds and is set again on every construction, before any
            // request processing starts.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if the context's profile is not a DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false turns off automatic wiring of handlers such as Page_Load by method name,
        /// so no page event handlers run implicitly.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Casts the running application object to global_asax; the cast throws if the application
        /// is of another type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.configrep_aspx @__ctrl) {
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            // View state and event validation are off; the output contains no form or server
            // controls that would use them.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // Called here, before the render delegate is installed, so the culture setting is in
            // place before any output is written.
            this.InitializeCulture();
            // The delegate replaces default child rendering, so __Render__control1 alone produces
            // the page body.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Every Begin call must be matched by an End call after its segment is written; the
            // pair only wraps tracing around the write and does not affect the output.
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/configrep.aspx",
                223,
                77,
                false});
            // Runs before any markup is written, with the AccessAssetManagement permission value.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/configrep.aspx",
                300,
                413,
                true});
            @__w.Write("\n<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"4\" class=\"boxg\">\n    <tr>\n        <td class=\"mhead\"><img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/configrep.aspx",
                713,
                25,
                false});
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/configrep.aspx",
                738,
                462,
                true});
            @__w.Write("images/report.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Configuration report</td>\n    </tr>\n    <tr>\n        <td id=\"configdescription\">Asset ");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/configrep.aspx",
                1200,
                25,
                false});
            // The Request indexer searches QueryString, Form, Cookies and ServerVariables in turn.
            // The value is HTML-encoded, so an AssetID of <b> is written as &lt;b&gt;.
            @__w.Write(HttpUtility.HtmlEncode(Request["AssetID"]));
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/configrep.aspx",
                1225,
                68,
                true});
            @__w.Write("\n                                                                   ");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/configrep.aspx",
                1293,
                86,
                false});
            // Forwards this request's whole raw query string. For example,
            // configrep.aspx?AssetID=12&x=1 executes incdescription.aspx?AssetID=12&x=1. The
            // executed page's output lands in the response at this point, inside the description
            // cell.
            Server.Execute("incdescription.aspx?" + Request.ServerVariables["QUERY_STRING"]);
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/configrep.aspx",
                1379,
                611,
                true});
            @__w.Write("</td>\n    </tr>\n    <tr>\n        <td id=\"configtitle\">");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/configrep.aspx",
                1990,
                85,
                false});
            // Same forwarding as the description include: inc-comptitel.aspx receives the full
            // query string, and its output fills the configtitle cell.
            Server.Execute("inc-comptitel.aspx?" + Request.ServerVariables["QUERY_STRING"]);
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/configrep.aspx",
                2075,
                33,
                true});
            @__w.Write("\n        </td>\n    </tr>\n</table>");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
        }

        /// <summary>
        /// Returns null when the helper assembly cannot be loaded (throwOnError is false) or when
        /// it has no public method with that name.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // Locate the helper class.
            Type helperType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", throwOnError: false);
            if (helperType != null) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }

        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            // When the helper could not be resolved, this is a no-op and rendering proceeds
            // without tracing.
            if (__PageInspector_BeginRenderTracingMethod != null) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if (__PageInspector_EndRenderTracingMethod != null) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Order matters: the base setup runs first, then the string resource pointer, then the
            // tree that installs the render delegate, and finally the file dependencies.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.configrep_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configrep_aspx.@__fileDependencies);
            // Marks the request collections for validation on their next access, so the Request
            // reads made later during render are checked.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Fixed value that identifies this page type; it is the same for every instance.
            return -1618563296;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Delegates straight to Page.ProcessRequest, which runs the full page lifecycle,
            // including FrameworkInitialize and render.
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Static initializers run once when the type is first used; each field stays null if the
        /// helper is missing, which turns the tracing wrappers into no-ops.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
