using System.Web.UI;

namespace ASP
{
    // What none of the pieces of the generated class holds: the tracing helpers' methods, the page's own rendering
    // (the dialog of the asked action; nothing on a postback, where the action writes its JSON answer), the edit
    // dialog's rendering, and the framework's entry points.
    public partial class scanning_scanningmethods_scanningserveractions_aspx : System.Web.SessionState.IRequiresSessionState
    {
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

        private void @__Render__control1(HtmlTextWriter @__w, Control parameterContainer)
        {
            if (IsPostBack)
            {
                return;
            }
            switch (Action)
            {
                case "addscanningtext":
                    parameterContainer.Controls[0].RenderControl(@__w);
                    break;
                case "frmaddexclusion":
                    parameterContainer.Controls[1].RenderControl(@__w);
                    break;
                case "loadimportranges":
                    parameterContainer.Controls[2].RenderControl(@__w);
                    break;
                case "acteditexclusion":
                    parameterContainer.Controls[3].RenderControl(@__w);
                    break;
                case "actaddscanningtarget":
                    parameterContainer.Controls[4].RenderControl(@__w);
                    break;
                case "actEditScanTarget":
                    parameterContainer.Controls[5].RenderControl(@__w);
                    break;
                case "AddPreferredDomainController":
                case "EditPreferredDomainController":
                    parameterContainer.Controls[6].RenderControl(@__w);
                    break;
                case "changeExclusionServers":
                    parameterContainer.Controls[7].RenderControl(@__w);
                    break;
                case "delExclude":
                    parameterContainer.Controls[8].RenderControl(@__w);
                    break;
            }
        }

        private void @__RenderacteditscantargetFrm(HtmlTextWriter @__w, Control parameterContainer)
        {
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
            this.Request.ValidateInput();
        }

        public override int GetTypeHashCode()
        {
            return 1287640233;
        }

        public override void ProcessRequest(System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
