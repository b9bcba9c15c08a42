/*
 * Serves the page shown during an upgrade. With action=checkReady it writes the result of
 * CheckReady and ends the response. Otherwise it checks WebsiteAccess for signed-in users.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO.WS;
using GARTATRO.Enums;

public partial class UpgradeInProgress : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        switch (Request["action"])
        {
            case "checkReady":
                Response.Write(GARTATRO.General.CheckReady());
                // Ending here keeps the rest of the page out of the reply.
                Response.End();
                break;
            default:
                GARTATRO.WebUser user = GARTATRO.User.Current();
                // Visitors with no user or no sign-in skip the role check and still get the page.
                if (user != null && user.IsAuthenticated)
                {
                    user.CheckRoleRedirect(Permission.WebsiteAccess);
                }
                break;
        }
    }

    public string ServerCurrentlyUpdating = "";
    /// <summary>
    /// Looked up again on every read.
    /// </summary>
    public string CurrentSchema { get { return GARTATRO.General.GetCurrentSchemaVersion(); } }
}
