/*
 * Serves the "~/goto.aspx" page on top of its Gotopage base class. The constructor sets the page
 * path and, guarded by a static flag, wraps the two source files as dependencies once for the
 * type. FrameworkInitialize then applies response settings and culture and attaches those shared
 * dependencies, and ProcessRequest hands the request to the base class.
 */
namespace ASP {
    // Class for application "/goto.aspx".
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class goto_aspx : Gotopage, System.Web.IHttpHandler {
        static bool __initialized;
        
        static object __stringResource;
        
        static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public goto_aspx() {
            this.AppRelativeVirtualPath = "~/goto.aspx";
            // Only the first instance builds the dependency list; later instances reuse the static
            // __fileDependencies.
            if ((__initialized == false)) {
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/goto.aspx";
                dependencies[1] = "~/goto.aspx.cs";
                __fileDependencies = this.GetWrappedFileDependencies(dependencies);
                __initialized = true;
            }
            // This runs on every instance, and since ScriptTimeout is counted in seconds, requests
            // get a very long run time.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(goto_aspx __ctrl) {
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(__fileDependencies);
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
