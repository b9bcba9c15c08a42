/*
 * Checks the user's role for the helpdesk actions page, passes the ticket id to page script, then
 * hands loading to the shared helpdesk actions loader.
 */
#region Using

using System;
using System.Web;

#endregion


public partial class helpdesk_HelpdeskActions : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.WebsiteAccess))
            Response.Redirect("default.aspx");

        int tid;
        // A missing or non-numeric tid leaves 0, so the script always gets a number.
        int.TryParse(Request["tid"], out tid);
        string script = @"<script>" + Environment.NewLine +
                        @"var tid = " + tid + "; " + Environment.NewLine +
                        @"</script>";
        Page.ClientScript.RegisterStartupScript(GetType(), "", script);
        GARTATRO.WS.HelpdeskActions.Load(sender, e, ref strdata);
    }
}
