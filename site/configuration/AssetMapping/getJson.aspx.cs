/*
 * Handles page load by checking the current user's EditConfiguration permission, then calling the
 * asset mapping Load routine.
 */
using System;
using System.Web;

public partial class Configuration_AssetMapping_getJson : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Permission Check
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        // Placed after the permission check so that the check always runs first.
        GARTATRO.CF.AssetMapping.Load();
    }
}
