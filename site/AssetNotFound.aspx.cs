/*
 * Checks on each load that the current user has website-access permission.
 */
using System;

public class AssetNotFound : GARTATRO.NoViewStatePage
{

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
    }
}
