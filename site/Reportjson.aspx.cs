/*
 * Serves the JSON report by redirecting users who have neither asset management permission nor
 * agent status, then handing the request to a shared loader.
 */
using System;

public partial class Reportjson : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) && !GARTATRO.User.Current().IsAgent())
        {
            // The one-argument Redirect ends the response, so denied users never reach the loader
            // below.
            Response.Redirect(GARTATRO.General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + GARTATRO.WebUser.GetPermissionDescription(GARTATRO.Enums.Permission.AccessAssetManagement) + "%20or%20Agent%20Permissions");
        }
        GARTATRO.WS.Reportaspx.JSON_Load(sender, e);
    }
}
