// ~/helpdesk/HelpdeskActions.aspx, the helpdesk's actions page (its logic GARTATRO.WS.HelpdeskActions.Load, which no file
// of the first commit calls). Only its entry is in the build: the constructor that registers it and the hand-on of
// Page_Load to the logic (?action=...). Its dialog forms (helpdesk_HelpdeskActions and the ASP pieces in 008_helpdesk)
// are not in the build yet: an action that renders one of them (getcustfields, selectclient ...) writes no form.
namespace ASP
{
    public class helpdesk_helpdeskactions_aspx : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
    {
        public string strdata = "";

        public helpdesk_helpdeskactions_aspx()
        {
            this.AppRelativeVirtualPath = "~/helpdesk/HelpdeskActions.aspx";
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            GARTATRO.WS.HelpdeskActions.Load(sender, e, ref strdata);
        }
    }
}
