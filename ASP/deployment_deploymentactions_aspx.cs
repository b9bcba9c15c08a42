/*
 * Builds the page handler for "~/deployment/DeploymentActions.aspx" on top of
 * Deployment_DeploymentActions. The first instance records the markup and code-behind files as
 * dependencies in static fields. Every instance raises the script timeout. The form builder
 * creates the stepFrm form, stores it in the page field and attaches its render method.
 */
namespace ASP {
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Linq.Expressions;
    
    
    /// <summary>
    ///deployment_deploymentactions_aspx
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class deployment_deploymentactions_aspx : global::Deployment_DeploymentActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances. Once true, later constructors skip rebuilding the dependency
        /// list.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the result of GetWrappedFileDependencies, computed by the first constructed
        /// instance.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public deployment_deploymentactions_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/deployment/DeploymentActions.aspx";
            if ((deployment_deploymentactions_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/deployment/DeploymentActions.aspx";
                dependencies[1] = "~/deployment/DeploymentActions.aspx.cs";
                deployment_deploymentactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                deployment_deploymentactions_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 is about 347 days.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlstepFrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // The field is set before ID and the render delegate, so stepFrm points at this form
            // while it is configured.
            this.stepFrm = @__ctrl;
            @__ctrl.ID = "stepFrm";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderstepFrm));
            
            // Index 1 is left null before the array is passed to the trace-data hook.
            object[] p = new object[5];
            p[0] = @__ctrl;
            p[2] = 15460;
            p[3] = 34;
            p[4] = false;
            this.@__PageInspector_SetTraceData(p);
            return @__ctrl;
        }
    }
}
