/*
 * Serves ~/js/ticket.js.aspx as a UTF-8 JavaScript response with view state and event validation
 * switched off. The constructor records the page's own file as its single dependency, once per
 * type behind a static flag, and raises the script timeout. The control-tree builder sets the
 * response format, initializes culture, then registers __Render__control1 to produce the output.
 */
#pragma warning disable 1591

namespace ASP
{
    #line hidden
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class js_ticket_js_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public js_ticket_js_aspx() {
            this.AppRelativeVirtualPath = "~/js/ticket.js.aspx";
            // The flag is static, so only the first instance builds the dependency list and later
            // instances reuse it.
            if ((ASP.js_ticket_js_aspx.@__initialized == false)) {
                string[] dependencies = new string[1];
                dependencies[0] = "~/js/ticket.js.aspx";
                ASP.js_ticket_js_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.js_ticket_js_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 allows about 347 days.
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected override bool SupportAutoEvents {
            get {
                // Returning false stops handlers such as Page_Load from being wired up by name.
                return false;
            }
        }
        
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(js_ticket_js_aspx @__ctrl) {
            @__ctrl.ContentType = "text/javascript";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // Output comes from this delegate, since the page declares no child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        #pragma warning restore 1591
    }
}
