// ASP.deployment_deploymentactions_aspx, the generated class of ~/deployment/DeploymentActions.aspx: what none of its pieces
// holds (ASP/deployment/deploymentactions.aspx.cs: the constructor and the step form's builder; deploymentactions_aspx.cs: the
// package form and the control tree; Ralvorix/deployment/deploymentactions.aspx.cs: the page's render). Written from them:
// the step form's field and render, the page inspector's helpers, FrameworkInitialize and the session state the user needs.
namespace ASP {

    public partial class deployment_deploymentactions_aspx : System.Web.SessionState.IRequiresSessionState {

        protected System.Web.UI.HtmlControls.HtmlForm stepFrm;

        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

        // the step form (addStep/editStep): its markup is lost with the string resource and is not brought in
        private void __RenderstepFrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
        }
    }
}
