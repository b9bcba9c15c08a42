/*
 * Request handler for RemoveTab.aspx, built on the RemoveTab code-behind, whose Page_Load checks
 * website access and forwards to WS.RemoveTab.Load. The constructor stores two dependency paths
 * (markup and code-behind) in static fields once, and FrameworkInitialize attaches them. It also
 * sets UTF-8 encoding, turns off view state and event validation, applies culture and enables
 * input validation. It installs no render delegate, so the work happens in the inherited
 * Page_Load.
 */
#pragma warning disable 1591

namespace ASP
{
    
    /// <summary>
    ///removetab_aspx 的类。
    ///</summary>
    /// <remarks>
    ///removetab_aspx 的类。
    ///</remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]    
    public class removetab_aspx : global::RemoveTab, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time build of the static dependency list shared by all instances.
        /// </summary>
        static bool @__initialized;
        
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public removetab_aspx() {
            this.AppRelativeVirtualPath = "~/RemoveTab.aspx";
            if ((global::ASP.removetab_aspx.@__initialized == false)) {
                string[] dependencies = new string[2];
                dependencies[0] = "~/RemoveTab.aspx";
                // The code-behind file is listed as well as the markup, so a change to either one
                // counts as a dependency change.
                dependencies[1] = "~/RemoveTab.aspx.cs";
                global::ASP.removetab_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.removetab_aspx.@__initialized = true;
            }
            // The value is in seconds and is set on each new instance.
            this.Server.ScriptTimeout = 30000000;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.removetab_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";

            @__ctrl.EnableViewState = false;
            
            @__ctrl.EnableEventValidation = false;
                        this.InitializeCulture();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Builds the tree only after base initialization, and before dependencies are added
            // and input validation is enabled.
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.removetab_aspx.@__fileDependencies);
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
#pragma warning restore 1591
