using System;
using GARTATRO.Enums;

namespace GARTATRO.WS
{
    /// <summary>
    /// The load of ~/reportdet.aspx's code-behind Reportdet. The page's generated class (ASP.reportdet_aspx) reads the asset's
    /// report details itself as it renders; what is left to the load is the permission that the details ask for.
    /// </summary>
    public static class Reportdetaspx
    {
        public static void load(object sender, EventArgs e)
        {
            User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);
        }
    }
}
