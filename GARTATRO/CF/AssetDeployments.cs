using System.Data;
using System.Web;

namespace GARTATRO.CF
{
    /// <summary>The asset's deployment logs (~/AssetDeployments.aspx): each run of a package on the asset, newest first.</summary>
    public static class AssetDeployments
    {
        public static void Load(ref DataTable deployments)
        {
            deployments = DB.ExecuteDataset("SELECT pl.*, p.PackageName FROM tsysPackageLogs pl JOIN tsysPackages p ON p.PackageID = pl.PackageID WHERE pl.AssetID = @assetid ORDER BY pl.Added DESC", true,
                DB.NewDBParameter("@assetid", HttpContext.Current.Request["AssetID"]));
        }
    }
}
