/*
 * Page whose only server-side step, on each load, is checking that the current user may access the
 * website.
 */
using System;
using System.Web.Security;

public class configuration_DatabaseReplication_ShowSchedule : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlForm frmEditIpRangeSchedule;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
    }
}
