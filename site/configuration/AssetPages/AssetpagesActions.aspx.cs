/*
 * On page load, checks the current user against the EditConfiguration permission, then hands the
 * load event to a shared handler.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using GARTATRO;
using CF = GARTATRO.CF;


public partial class Configuration_AssetPages_AssetpagesActions : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        // Receives the page's own sender and event arguments unchanged.
        CF.AssetpagesActions.Load(sender, e); 
    }
}
