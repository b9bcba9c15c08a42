/*
 * Page class for ~/totalreport.aspx that extends Totalreport and takes part in session state. On
 * first construction it records the markup and code-behind files as static dependencies, and every
 * instance raises the script timeout. FrameworkInitialize then applies the encoding, view-state
 * and validation settings and switches on request validation. It installs no render method and
 * adds no controls, so the page's output is left to the Totalreport base.
 */
namespace ASP {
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
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class totalreport_aspx : global::Totalreport, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        private static bool __initialized;
        
        private static object __stringResource;
        
        private static object __fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public totalreport_aspx() {
            this.AppRelativeVirtualPath = "~/totalreport.aspx";
            // Only the first instance builds the dependency list, and later instances reuse the
            // static value.
            if ((ASP.totalreport_aspx.__initialized == false)) {
                ASP.totalreport_aspx.__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                            "~/totalreport.aspx",
                            "~/totalreport.aspx.cs"});
                ASP.totalreport_aspx.__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 seconds, about 347 days, keeps long report
            // requests from hitting the script timeout.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(ASP.totalreport_aspx __ctrl) {
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // No controls or render method are added here, unlike pages whose markup holds
            // content.
            this.InitializeCulture();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.totalreport_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.totalreport_aspx.__fileDependencies);
            // Validation is switched on after the settings are applied, so request values read
            // later, including by the base class, are checked for markup-like input.
            this.Request.ValidateInput();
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
