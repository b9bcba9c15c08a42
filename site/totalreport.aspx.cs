/*
 * Checks asset management permission for the current user, then lets TotalReport.Load build the
 * report.
 */
using System;

public partial class Totalreport : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
        GARTATRO.WS.TotalReport.Load(sender, e);
    }
}
