using System.Data;

namespace GARTATRO.CF
{
    /// <summary>The asset groups page (~/configuration/AssetGroups/Default.aspx): the IP range locations, the static groups (the
    /// built-in ones apart) with their number of assets, the dynamic groups and the scanning server that imports from AD.</summary>
    public static class AssetGroups
    {
        public static void Load(out DataTable iprangeLocations, out DataTable assetgroups, out DataTable assetstandardgroups, out DataTable assetgroupsDynamic, out string servername)
        {
            const string groups = "SELECT g.AssetGroupID, g.AssetGroup, (SELECT COUNT(*) FROM tblAssetGroupLink l WHERE l.AssetGroupID = g.AssetGroupID) AS NumberOfAssets FROM tblAssetGroups g WHERE ";
            iprangeLocations = DB.ExecuteDataset("SELECT * FROM tsysIPLocations WHERE LocationID <> -1 ORDER BY IPLocation");
            assetgroups = DB.ExecuteDataset(groups + "COALESCE(g.Dynamic, 0) = 0 AND COALESCE(g.Builtin, 0) = 0 ORDER BY g.AssetGroup");
            assetstandardgroups = DB.ExecuteDataset(groups + "COALESCE(g.Dynamic, 0) = 0 AND g.Builtin = 1 ORDER BY g.AssetGroup");
            assetgroupsDynamic = DB.ExecuteDataset(groups + "g.Dynamic = 1 ORDER BY g.AssetGroup");
            servername = (DB.ExecuteScalar("SELECT TOP 1 Servername FROM tsysASServers ORDER BY Servername") ?? "").ToString();
        }
    }
}
