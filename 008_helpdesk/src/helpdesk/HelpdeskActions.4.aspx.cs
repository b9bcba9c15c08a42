#region Using

using System;
using System.Web;
using Lansweeper.Logging;
using Lansweeper.EmailService;

#endregion


public partial class helpdesk_HelpdeskActions : LSWebPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!LSWebPage.HasPermission(Permissions.HELPDESKVIEW))
            Response.Redirect("default.aspx");

        int tid;
        int.TryParse(Request["tid"], out tid);
        string script = @"<script>" + Environment.NewLine +
                        @"var tid = " + tid + "; " + Environment.NewLine +
                        @"</script>";
        Page.ClientScript.RegisterStartupScript(GetType(), "", script);
    }
}
