using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace ASP
{
    // What none of the pieces of ASP.configuration_helpdeskusers_helpdeskusersactions_aspx holds (see build/site.hdusers.props):
    // the controls' fields, FrameworkInitialize, the page's render, the page inspector's helpers and session state.
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : System.Web.SessionState.IRequiresSessionState
    {
        protected HtmlForm frmaddpermission, frmchangepermission, frmchangetypes, copyfromagentfrm, transferfromagentfrm,
            frmeditclientdata, frmUploadImg, Form3, oldwebrolesfrm, changemembersfrm,
            frmaddteam, addclientfrm, selectuserfrm, frmchangeteams; // the last four as the code-behind copy left out declares them
        protected FileUpload FileText;
        protected Button btnOK2;

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            __BuildControlTree(this);
            Request.ValidateInput();
        }

        public override int GetTypeHashCode() { return 1206431561; }

        public override void ProcessRequest(HttpContext context) { base.ProcessRequest(context); }

        // The page renders the dialog of the action asked for; a postback answers only what its action writes.
        private void __Render__control1(HtmlTextWriter __w, Control parameterContainer)
        {
            if (IsPostBack)
                return;
            string form;
            switch (Request["action"])
            {
                case "editclientdata": form = "frmeditclientdata"; break;
                default: return;
            }
            foreach (Control c in parameterContainer.Controls)
                if (c.ID == form)
                    c.RenderControl(__w);
        }

        // the role's permissions dialog: its render stands in no piece
        private void __Renderfrmchangepermission(HtmlTextWriter __w, Control parameterContainer) { }

        private void __PageInspector_BeginRenderTracing(object[] parameters) { }
        private void __PageInspector_EndRenderTracing(object[] parameters) { }
        private void __PageInspector_SetTraceData(object[] parameters) { }
    }
}
