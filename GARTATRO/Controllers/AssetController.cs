/*
 * Reads and checks asset network identity data held in tblAssets and tblAssetMacAddress.
 * LoadLimitedNetworkInfo reports the switch ports where an asset's MAC was seen. ValidateAssetMac
 * checks the format of a MAC and whether another asset already uses it, and SaveAssetMac records a
 * MAC for an asset. UpdateAssetUnique rebuilds an asset's AssetUnique key through GetAssetUnique
 * after its type, IP address or MAC changes, and refuses a key that another asset already holds.
 */
using System;
using System.Web;
using System.Data;
using GARTATRO.Exceptions;
using GARTATRO.Enums;
using System.Text.RegularExpressions;

namespace GARTATRO.Controllers
{
    public static class AssetController
    {
        public static DataTable LoadLimitedNetworkInfo(int assetID)
        {
            
            // The RIGHT JOIN keeps the asset row even when no switch has reported its MAC, in
            // which case the switch and port columns are null. Assets with a null or empty Mac
            // return no rows. The newest sighting comes first.
            var query = "SELECT tblAssets.IPAddress, COALESCE (tblAssets.Mac, '') AS Mac, tblSNMPAssetMac.IfIndex, tblAssets_1.AssetID AS Switchassetid, "
                                            + "tblAssets_1.AssetName AS switchassetname, tblSNMPInfo.Portname, tblSNMPInfo.IfDescription,tblSNMPInfo.ifName, tblSNMPInfo.ifAlias, tblSNMPAssetMac.LastSeen\r\n                                                 "
                                            + "FROM tblSNMPAssetMac LEFT JOIN "
                                            + "tblAssets AS tblAssets_1 ON tblSNMPAssetMac.AssetID = tblAssets_1.AssetID RIGHT JOIN "
                                            + "tblAssets ON tblSNMPAssetMac.AssetMacAddress = tblAssets.Mac LEFT JOIN "
                                            + "tblSNMPInfo ON tblAssets_1.AssetID = tblSNMPInfo.AssetID AND tblSNMPInfo.IfIndex = tblSNMPAssetMac.IfIndex "
                                            + "WHERE     (COALESCE (tblAssets.Mac, '') <> '') AND (tblAssets.AssetID = @assetid) ORDER BY tblSNMPAssetMac.LastSeen DESC";

            return DB.ExecuteDataset(query, true, DB.NewDBParameter("@assetid", assetID));
        }

        public static void SaveAssetMac(string mac, int assetID)
        {
            //check on double mac
            bool MACactive = false;
            string Macquery = "SELECT * FROM tblAssetMacAddress WHERE Mac LIKE @mac";
            DataTable dt;

            // The MAC is uppercased before the lookup.
            dt = DB.ExecuteDataset(Macquery, DB.NewDBParameter("@mac", mac.ToUpper()));

            // Only the first matching row is checked. A new row is inserted when there is no match
            // or when the first match belongs to a different asset.
            if (dt.Rows.Count > 0)
            {
                if ((int)dt.Rows[0]["AssetID"] == assetID)
                {
                    MACactive = true;
                }
            }


            if (MACactive == false)
            {

                string queryString = "INSERT tblAssetMacAddress (Mac, AssetID) VALUES (@p1, @p2)";
                DB.ExecuteNonQuery(queryString, DB.NewDBParameter("@p1", mac.ToUpper()), DB.NewDBParameter("@p2", assetID));
            }
        }

        public static void ValidateAssetMac(string mac, int assetID)
        {
            // Requires six hex pairs separated by colons or dashes, in any case. For example,
            // "00:1a:2B-3C:4D:5E" passes, while "001A2B3C4D5E" fails because it has no separators.
            Regex r = new Regex("^([0-9A-F]{2}[:-]){5}([0-9A-F]{2})$", RegexOptions.IgnoreCase);
            if (!r.IsMatch(mac))
            {
                throw new Exception("Invalid MAC address.");
            }

            bool MACactive = false;
            // Here Assetunique is compared with the MAC exactly as given, while the
            // tblAssetMacAddress query below compares with the uppercased MAC.
            string queryString = "SELECT * FROM tblAssets WHERE Assetunique=@p1 AND AssetID <> @p2";
            DataTable dt = DB.ExecuteDataset(queryString, DB.NewDBParameter("@p1", mac), DB.NewDBParameter("@p2", assetID));

            string Macquery = "SELECT * FROM tblAssetMacAddress WHERE Mac LIKE @mac AND AssetID <> @AssetID";
            DataTable MacDt;
            MacDt = DB.ExecuteDataset(Macquery, DB.NewDBParameter("@mac", mac.ToUpper()),DB.NewDBParameter("@AssetID",assetID));

            string AssetID = "";

            if (dt.Rows.Count > 0)
            {
                MACactive = true;
                AssetID = dt.Rows[0]["AssetID"].ToString();
            }

            // If both tables contain a match, the asset ID from tblAssetMacAddress is the one
            // reported in the exception.
            if (MacDt.Rows.Count > 0)
            {
                MACactive = true;
                AssetID = MacDt.Rows[0]["AssetID"].ToString();
            }

            if (MACactive)
            {
                throw new CustomException("This MAC address is already in use.", AssetID);
            }
        }

        /// <summary>
        /// type names the field that value replaces: "Assettype" (parsed with int.Parse),
        /// "IPAddress" or "Mac". Any other type rebuilds the key from the stored values. The asset
        /// row must exist, because row 0 is read directly.
        /// </summary>
        public static void UpdateAssetUnique(int assetID, string value, string type)
        {
            string queryString = "SELECT Domain, AssetName, Mac, Assettype, IPAddress, AssetUnique FROM tblAssets WHERE AssetID = @p1";
            DataTable dt;
            dt = DB.ExecuteDataset(queryString, DB.NewDBParameter("@p1", assetID));
            string unique = GetAssetUnique(
                type == "Assettype" ? int.Parse(value) : (int)dt.Rows[0]["Assettype"],
                dt.Rows[0]["Domain"].ToString(),
                dt.Rows[0]["AssetName"].ToString(),
                type == "IPAddress" ? value : dt.Rows[0]["IPAddress"].ToString(),
                type == "Mac" ? value : dt.Rows[0]["Mac"].ToString()
            );

            //change and check for duplicity
            if (unique != dt.Rows[0]["AssetUnique"].ToString())
            {
                // The duplicate check runs only when the key has actually changed. It excludes the
                // asset itself and throws before anything is written.
                String query = "SELECT AssetID FROM tblAssets WHERE AssetID <> @p1 AND AssetUnique = @p2";
                if (DB.ExecuteDataset(query, DB.NewDBParameter("@p2", unique), DB.NewDBParameter("@p1", assetID)).Rows.Count > 0)
                {
                    throw new CustomException("Conflict with another asset detected.", "");
                }

                string queryString1 = "UPDATE tblAssets SET AssetUnique = @p1 WHERE AssetID = @p2";
                DB.ExecuteNonQuery(queryString1, DB.NewDBParameter("@p1", unique), DB.NewDBParameter("@p2", assetID));
            }
        }

        public static string GetAssetUnique(int assettype, string domain, string assetname, string IPaddress, string MACaddress)
        {
            if (assettype == AssetType.Windows)
            {
                return domain + "\\" + assetname + "\\1";
            }

            if (MACaddress != "")
            {
                return MACaddress;
            }
            else if (IPaddress != "")
            {
                return IPaddress + "\\1";
            }
            // When there is neither a MAC nor an IP address, a new GUID is returned, so the key
            // differs on every call and never matches another asset's key.
            return System.Guid.NewGuid().ToString();
        }
    }
}
