/*
 * Builds three tables for the asset group named by the GID request value: its members, assets
 * linked to other groups but not this one, and assets linked only to group 0. The OU table is
 * loaded once and shared by the three JOU calls, which each append an OU column.
 */
using System;
using System.Data;

namespace GARTATRO.CF
{
    public static class GetGroup
    {
        public static void Load(ref DataTable result, ref DataTable excluded, ref DataTable freeAssets)
        {
            // This is loaded once, before the asset queries, so each of the three JOU passes can
            // search the same rows.
            var sql = "SELECT AssetID, OU FROM tblADComputers";
            DataTable dtOU = DB.ExecuteDataset(sql);

            sql = "SELECT DISTINCT tsysAssetTypes.AssetTypeIcon16 AS icon, tblAssets.AssetName, tblAssets.AssetID, tblAssets.Domain, tsysAssetTypes.AssetTypename " +
                  "FROM tblAssets, tblAssetGroupLink, tsysAssetTypes WHERE tblAssetGroupLink.AssetGroupID=@groupID " +
                  "AND tblAssetGroupLink.AssetID=tblAssets.AssetID AND tsysAssetTypes.AssetType=tblAssets.AssetType";

            result = DB.ExecuteDataset(sql, DB.NewDBParameter("@groupID", System.Web.HttpContext.Current.Request["GID"]));
            result = JOU(result, dtOU);

            // NOT IN drops any asset that also links to this group. An asset in groups 3 and 5
            // passes the != test through its link to 3, but it is still left out of group 5's
            // list. DISTINCT keeps one row for an asset that has several other-group links.
            sql = "SELECT DISTINCT tsysAssetTypes.AssetTypeIcon16 AS icon, tblAssets.AssetName, tblAssets.AssetID, tblAssets.Domain, tsysAssetTypes.AssetTypename " +
                  "FROM tblAssets, tblAssetGroupLink, tsysAssetTypes WHERE tblAssetGroupLink.AssetGroupID!=@groupID " +
                  "AND tblAssetGroupLink.AssetID=tblAssets.AssetID AND tsysAssetTypes.AssetType=tblAssets.AssetType AND tblAssets.AssetID NOT IN " +
                  "(SELECT tblAssets.AssetID FROM tblAssets, tblAssetGroupLink, tsysAssetTypes WHERE " +
                  "tblAssetGroupLink.AssetGroupID=@groupID AND tblAssetGroupLink.AssetID=tblAssets.AssetID AND tsysAssetTypes.AssetType=tblAssets.AssetType)";
            excluded = DB.ExecuteDataset(sql, DB.NewDBParameter("@groupID", System.Web.HttpContext.Current.Request["GID"]));
            excluded = JOU(excluded, dtOU);

            // The join keeps only assets that have at least one link row. The subquery then
            // removes any asset that has a link to a group other than 0.
            sql = "SELECT DISTINCT tsysAssetTypes.AssetTypeIcon16 AS icon, tblAssets.AssetName, tblAssets.AssetID, tblAssets.Domain, tsysAssetTypes.AssetTypename " +
                  "FROM tblAssets, tblAssetGroupLink, tsysAssetTypes WHERE tblAssetGroupLink.AssetID=tblAssets.AssetID AND tsysAssetTypes.AssetType=tblAssets.AssetType " +
                  "AND tblAssets.AssetID NOT IN (SELECT tblAssets.AssetID FROM tblAssets, tblAssetGroupLink, tsysAssetTypes WHERE " +
                  "tblAssetGroupLink.AssetGroupID!=0 AND tblAssetGroupLink.AssetID=tblAssets.AssetID AND tsysAssetTypes.AssetType=tblAssets.AssetType)";
            freeAssets = DB.ExecuteDataset(sql);
            freeAssets = JOU(freeAssets, dtOU);
        }

        /// <summary>
        /// Non-Windows rows get an empty OU. A Windows row takes the OU of the first row whose
        /// AssetID matches as lowercased text, or an empty string if there is no match. A second
        /// call on the same table fails because the OU column already exists.
        /// </summary>
        private static DataTable JOU(DataTable dtResult, DataTable dtOU)
        {
            dtResult.Columns.Add("OU", typeof(string));

            for (int i = 0; i < dtResult.Rows.Count; i++)
            {
                if (dtResult.Rows[i]["AssetTypeName"].ToString().ToLower() != "windows")
                {
                    dtResult.Rows[i]["OU"] = "";
                    continue;
                }

                bool assetFound = false;

                foreach (DataRow dr in dtOU.Rows)
                {
                    if (dr["AssetID"].ToString().ToLower() != dtResult.Rows[i]["AssetID"].ToString().ToLower()) continue;
                    dtResult.Rows[i]["OU"] = dr["OU"];
                    assetFound = true;
                    break;
                }

                if (!assetFound)
                {
                    dtResult.Rows[i]["OU"] = "";
                }
            }
            return dtResult;
        }
    }
}
