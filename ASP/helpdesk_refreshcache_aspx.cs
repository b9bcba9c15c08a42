/*
 * Serves the refresh-cache page as an HTTP handler with read-write session state, because the
 * class implements IRequiresSessionState. The constructor records the page and its code file as
 * dependencies once per type and sets the script timeout on every instance. FrameworkInitialize
 * then applies the response encoding, turns off view state and event validation, initialises the
 * culture, attaches those dependencies and enables request validation. No child controls or render
 * method are set up here.
 */
namespace ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class helpdesk_refreshcache_aspx : global::helpdesk_RefreshCache, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public helpdesk_refreshcache_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/helpdesk/RefreshCache.aspx";
            // Only the first instance builds and caches the wrapped dependency list. Later
            // instances reuse the static copy, and every instance still gets its own virtual path
            // and timeout.
            if ((global::ASP.helpdesk_refreshcache_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/helpdesk/RefreshCache.aspx";
                dependencies[1] = "~/helpdesk/RefreshCache.aspx.cs";
                global::ASP.helpdesk_refreshcache_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.helpdesk_refreshcache_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.helpdesk_refreshcache_aspx __ctrl) {
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The tree is built before the dependency list from the constructor is attached.
            // Request validation is enabled last and covers later reads of the form, query string
            // and cookie collections.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(@__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 5381;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
