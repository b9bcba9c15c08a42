/*
 * Page load runs the current user's website access check, then hands the request to GetIcons.Load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;
using Newtonsoft.Json;

public partial class Configuration_GetIcons : GARTATRO.NoViewStatePage 
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before the load call, so icon loading follows the check.
        GARTATRO.User.Current().CheckUserWebsiteAccess();

        GARTATRO.CF.GetIcons.Load();
    }
}
