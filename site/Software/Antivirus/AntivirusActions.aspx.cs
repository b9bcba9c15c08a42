/*
 * Serves the antivirus actions page: each load first checks the current user against the
 * EditConfiguration permission, then passes the load event to a shared handler.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO;
using System.Web.Services;
using GARTATRO.Enums;

public partial class Configuration_Antivirus_AntivirusActions : GARTATRO.NoViewStatePage
{
    protected TextBox name;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);

        // Receives the page's own sender and event arguments unchanged.
        GARTATRO.CF.AntivirusActions.Load(sender, e);
    }        
}
