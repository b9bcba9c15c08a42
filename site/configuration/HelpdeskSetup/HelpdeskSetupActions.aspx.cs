/*
 * Page load checks the current user against the EditConfiguration permission, then hands the load
 * event to a shared handler.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;

public partial class configuration_HelpdeskSetup_HelpdeskSetupActions : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        // Passes the page's own sender and event arguments on unchanged.
        GARTATRO.CF.HelpdeskSetupActions.Load(sender, e);
    }
}
