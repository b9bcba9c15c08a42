/*
 * Handles the static asset group screen through the "action" request value. A postback can only
 * add assets to a group. Other requests can list assets outside a group, list a group's members or
 * remove members. The two list methods share the same eight text filters, column sort and page
 * slicing. They write a JsReturnObject whose rows hold display cells and whose Emsg holds the
 * total match count. The member list gives group link ids as its first cell, and those are the ids
 * the remove action expects. Addassets is a separate public helper that returns the distinct asset
 * type names.
 */
using System;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.UI;

namespace GARTATRO.CF
{
    public static class Assetgroupjson
    {
        public static void Load()
        {
            var context = System.Web.HttpContext.Current;
            Page p = (Page)System.Web.HttpContext.Current.Handler;

            //Sub-routine?
            if (p.IsPostBack)
            {
                // On postback only "addassets" is accepted. Any other action throws a
                // CustomException.
                switch (context.Request["action"])
                {
                    case "addassets":
                        AddAssets();
                        break;
                    default:
                        throw new GARTATRO.Exceptions.CustomException("Server-Save-action not found", "");
                }

            }
            else
            {
                switch (context.Request["action"])
                {
                    // "addassets" without postback does nothing and writes no response.
                    case "addassets":
                        break;
                    case "getassetsingroup":
                        GetAssetsInGroup(); break;
                    case "getassets":
                        GetAssets(); break;
                    case "deletefromgroup":
                        DeleteFromGroup(); break;
                    default:
                        throw new GARTATRO.Exceptions.CustomException("Server-action not found", "");
                }
            }

        }

        /// <summary>
        /// Adds each asset id from the comma-separated "addingassets" value to the group given by
        /// "to". A bad id is skipped without stopping the rest.
        /// </summary>
        private static void AddAssets()
        {
            var context = HttpContext.Current;
            // A missing or non-numeric "to" throws here, before any insert runs.
            int groupid = int.Parse(context.Request["to"]);
            string addingassets = context.Request["addingassets"];
            foreach (string assetid in addingassets.Split(','))
            {
                try
                {
                    // int.Parse throws for non-numeric text, such as an empty piece from "5,,7".
                    // That sends the entry to the catch and skips its insert.
                    int check = int.Parse(assetid); //Got to make sure it's a number>0
                    DB.ExecuteNonQuery("insert into tblAssetGroupLink(AssetID, AssetGroupID) VALUES(@assid, @gid)", DB.NewDBParameter("@assid", assetid), DB.NewDBParameter("@gid", groupid));
                }
                catch (Exception ex)
                {
                    // Failed entries are written to the log unless they are CustomException, and
                    // the loop continues.
                    if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) { ErrorLogging.LogToFile(ex, ""); }
                }
            }
            // One audit entry is written per call, naming the group, however many inserts
            // succeeded.
            string assetgrouphelper = (string)DB.ExecuteScalar("Select assetgroup from tblassetgroups where assetgroupid = @gid", DB.NewDBParameter("@gid", groupid));
            AuditLog.Log(2, "Added assets to group \'" + assetgrouphelper + "\'. (Static asset groups)", User.Current());
        }

        /// <summary>
        /// Lists assets not yet linked to the group in "to", filtered, sorted and paged. The first
        /// cell of each row is the AssetID.
        /// </summary>
        private static void GetAssets()
        {
            var context = System.Web.HttpContext.Current;
            Page p = (Page)System.Web.HttpContext.Current.Handler;
            var obj = new GARTATRO.WS.Exclude.JsReturnObject();
            try
            {
                // Here "to" holds the group id, while the local variable "to" below is the page
                // size, read from "top".
                int groupid = int.Parse(context.Request["to"]);
                int to = int.Parse(context.Request["top"]);
                // Page size is capped at 5000 rows.
                if (to > 5000)
                {
                    to = 5000;
                }
                // The zero-based first row to return. For page 3 with top 50, from = 100. Page 0
                // gives a negative index, which makes the row lookup throw, and the catch reports
                // it as an error.
                int from = (int.Parse(context.Request["page"]) - 1) * to;
                // Filters s0 to s7 become LIKE patterns bound to @s1 to @s8. A missing filter
                // gives "%%", which matches any text.
                string s10 = "%" + context.Request["s0"] + "%";
                string s20 = "%" + context.Request["s1"] + "%";
                string s30 = "%" + context.Request["s2"] + "%";
                string s40 = "%" + context.Request["s3"] + "%";
                string s50 = "%" + context.Request["s4"] + "%";
                string s60 = "%" + context.Request["s5"] + "%";
                string s70 = "%" + context.Request["s6"] + "%";
                string s80 = "%" + context.Request["s7"] + "%";
                // Excludes assets already linked to the group. COALESCE turns NULL columns into
                // empty text, so empty filters still match them.
                string select = "SELECT  tblAssets.AssetID, tsysAssetTypes.AssetTypename, tblAssets.IPAddress, tblAssetCustom.Model, tblAssetCustom.Manufacturer, " +
                    "tsysOS.OSname, tsysAssetTypes.AssetTypeIcon16, tblAssets.Domain,COALESCE(tblADComputers.OU,'') as OU, tblAssets.AssetName  " +
                    "FROM tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType " +
                    "LEFT OUTER JOIN tblADComputers ON tblAssets.AssetID = tblADComputers.AssetID  " +
                    "INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID " +
                "LEFT OUTER JOIN tsysOS ON tblAssets.OScode = tsysOS.OScode  " +
                "WHERE tblAssets.AssetID NOT IN (SELECT AssetID FROM tblAssetGroupLink WHERE tblAssetGroupLink.AssetGroupID=@id) AND " +
                "(COALESCE(tblAssets.AssetName,'') LIKE @s1) AND " +
                "(COALESCE(tblAssets.Domain,'') LIKE @s2) AND " +
                "(COALESCE(tsysAssetTypes.AssetTypename,'') LIKE @s3) AND " +
                "(COALESCE (tblADComputers.OU,'') LIKE @s4) AND " +
                "(COALESCE(tblAssets.IPAddress,'') LIKE @s5) AND " +
                "(COALESCE(tblAssetCustom.Model,'') LIKE @s6) AND " +
                "(COALESCE(tblAssetCustom.Manufacturer,'') LIKE @s7) AND " +
                "(COALESCE(tsysOS.OSname,'') LIKE @s8) ";
                // Sort codes 2 to 9 pick a column. Any other value, including none, sorts by
                // AssetName.
                switch (context.Request["orderby"])
                {
                    case "2": select += " ORDER BY AssetName"; break;
                    case "3": select += " ORDER BY Domain"; break;
                    case "4": select += " ORDER BY AssetTypename"; break;
                    case "5": select += " ORDER BY OU"; break;
                    case "6": select += " ORDER BY IPAddress"; break;
                    case "7": select += " ORDER BY Model"; break;
                    case "8": select += " ORDER BY Manufacturer"; break;
                    case "9": select += " ORDER BY OSname"; break;
                    default: select += " ORDER BY AssetName"; break;
                }
                // Only "desc" sorts descending. Anything else sorts ascending.
                if (context.Request["dir"] == "desc") { select += " DESC"; }
                else { select += " ASC"; }
                // All matching rows are loaded, and paging happens in memory below.
                DataTable datatable = DB.ExecuteDataset(select,
                    DB.NewDBParameter("@s1", s10), DB.NewDBParameter("@s2", s20), DB.NewDBParameter("@s3", s30), DB.NewDBParameter("@s4", s40), DB.NewDBParameter("@s5", s50), DB.NewDBParameter("@s6", s60), DB.NewDBParameter("@s7", s70), DB.NewDBParameter("@s8", s80), DB.NewDBParameter("@id", groupid)
                );
                // The end index is capped at the row count. For 120 matches, from 100 and top 50,
                // rows 100 to 119 are returned. If from is at or past the count, no rows are
                // added.
                int to_result = from + to;
                if (to_result > datatable.Rows.Count)
                {
                    to_result = datatable.Rows.Count;
                }
                for (int i = from; i < to_result; i++)
                {
                    var row = datatable.Rows[i];
                    // The cell order fixes the client's column layout. Every text cell except the
                    // id is HTML-encoded.
                    obj.AddedRows.Add(new string[] {
                        row["AssetID"].ToString(),// AssetID
                        context.Server.HtmlEncode(row["AssetTypeIcon16"].ToString()),// icon
                        context.Server.HtmlEncode(row["AssetName"].ToString()),// AssetName
                        context.Server.HtmlEncode(row["Domain"].ToString()),// Domain
                        context.Server.HtmlEncode(row["AssetTypename"].ToString()),// assettype
                        context.Server.HtmlEncode(row["OU"].ToString()),// OU
                        context.Server.HtmlEncode(row["IPAddress"].ToString()),// IPAddress
                        context.Server.HtmlEncode(row["Model"].ToString()),// Model
                        context.Server.HtmlEncode(row["Manufacturer"].ToString()),// Manufacturer
                        context.Server.HtmlEncode(row["OSname"].ToString()),// OSname
                    });
                }
                // Emsg carries the total number of matches, not just the rows on this page.
                obj.Emsg = datatable.Rows.Count.ToString();
            }
            catch (Exception ex)
            {
                // On failure the response carries the exception message with Error set, and
                // non-CustomException errors are also logged.
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) { ErrorLogging.LogToFile(ex, ""); }
                obj.Emsg = ex.Message;
                obj.Error = true;
            }
            p.Response.Write(obj.GetJson());
        }

        /// <summary>
        /// Removes group links by AssetGroupLinkID, the first cell that GetAssetsInGroup returns,
        /// taking a comma-separated "id" list.
        /// </summary>
        private static void DeleteFromGroup()
        {
            var context = System.Web.HttpContext.Current;
            // A missing "id" makes Split throw before the loop. That exception is outside the
            // per-id catch.
            string ids = context.Request["id"];
            foreach (string idhelper in ids.Split(','))
            {
                try
                {
                    int check = int.Parse(idhelper); //Got to make sure it's a number>0
                    // The asset and group are looked up before the delete so their names are still
                    // there for the audit message.
                    int assetidhelper = (int)DB.ExecuteScalar("Select assetid from tblAssetGroupLink WHERE AssetGroupLinkID=@gid AND AssetGroupID<>0", DB.NewDBParameter("@gid", idhelper));
                    int groupidhelper = (int)DB.ExecuteScalar("Select assetgroupid from tblAssetGroupLink WHERE AssetGroupLinkID=@gid AND AssetGroupID<>0", DB.NewDBParameter("@gid", idhelper));
                    string nameassethelper = (string)DB.ExecuteScalar("Select assetname from tblAssets WHERE Assetid=@id", DB.NewDBParameter("@id", assetidhelper));
                    string groupnamehelper = (string)DB.ExecuteScalar("Select assetgroup from tblAssetgroups WHERE Assetgroupid=@id", DB.NewDBParameter("@id", groupidhelper));
                    DB.ExecuteNonQuery("DELETE FROM tblAssetGroupLink WHERE AssetGroupLinkID=@gid AND AssetGroupID<>0", DB.NewDBParameter("@gid", idhelper)); //Don't kill system groups because it will result in no items in dropdown
                    // One audit entry is written for each link removed.
                    AuditLog.Log(3, "Deleted asset \'" + nameassethelper + "\' from group \'" + groupnamehelper + "\'. (Static asset groups)", User.Current());
                }
                catch (Exception ex)
                {
                    // An exception in any lookup or the delete skips only that id. It is logged
                    // unless it is a CustomException.
                    if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) { ErrorLogging.LogToFile(ex, ""); }
                }
            }
        }

        /// <summary>
        /// Build up a dropdown with all usefull filters used on the page
        /// </summary>
        public static DataTable Addassets()
        {
            // The right outer join lists types only for assets that exist. An asset with no
            // matching type adds a NULL name, and DISTINCT keeps just one such row.
            string sql =
            "SELECT DISTINCT tsysAssetTypes.AssetTypename " +
            "FROM tsysAssetTypes RIGHT OUTER JOIN tblAssets ON tsysAssetTypes.AssetType = tblAssets.Assettype " +
            "ORDER BY AssetTypename ASC";
            DataTable datatable = DB.ExecuteDataset(sql);
            return datatable;
        }
        /// <summary>
        /// Lists the members of the group given by "id", with the same filters, sort, paging and
        /// response shape as GetAssets.
        /// </summary>
        private static void GetAssetsInGroup()
        {
            var context = System.Web.HttpContext.Current;
            Page p = (Page)System.Web.HttpContext.Current.Handler;
            var obj = new GARTATRO.WS.Exclude.JsReturnObject();
            try
            {

                // Unlike GetAssets, the group id comes from "id", not "to".
                int groupid = int.Parse(context.Request["id"]);
                int to = int.Parse(context.Request["top"]);
                if (to > 5000)
                {
                    to = 5000;
                }
                // Same page start as GetAssets: (page - 1) * top, with top capped at 5000.
                int from = (int.Parse(context.Request["page"]) - 1) * to;
                string s10 = "%" + context.Request["s0"] + "%";
                string s20 = "%" + context.Request["s1"] + "%";
                string s30 = "%" + context.Request["s2"] + "%";
                string s40 = "%" + context.Request["s3"] + "%";
                string s50 = "%" + context.Request["s4"] + "%";
                string s60 = "%" + context.Request["s5"] + "%";
                string s70 = "%" + context.Request["s6"] + "%";
                string s80 = "%" + context.Request["s7"] + "%";

                // Selects only rows linked to the group and returns the link id so that members
                // can be removed.
                string select =
                "SELECT     tblAssetGroupLink.AssetGroupLinkID, tblAssets.AssetID, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon16, tblAssets.Domain, " +
                    "COALESCE (tblADComputers.OU, '') AS OU, tblAssets.AssetName, tblAssets.IPAddress, tblAssetCustom.Model, tblAssetCustom.Manufacturer, " +
                    "tsysOS.OSname " +
                    "FROM         tblAssetGroupLink INNER JOIN tblAssets ON tblAssetGroupLink.AssetID = tblAssets.AssetID INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID " +
                    "LEFT OUTER JOIN tsysOS ON tblAssets.OScode = tsysOS.OScode LEFT OUTER JOIN tblADComputers ON tblAssets.AssetID = tblADComputers.AssetID " +
                    "WHERE     (tblAssetGroupLink.AssetGroupID = @id) AND " +
                    "(COALESCE(tblAssets.AssetName,'') LIKE @s1) AND " +
                    "(COALESCE(tblAssets.Domain,'') LIKE @s2) AND " +
                    "(COALESCE(tsysAssetTypes.AssetTypename,'') LIKE @s3) AND " +
                    "(COALESCE (tblADComputers.OU,'') LIKE @s4) AND " +
                    "(COALESCE(tblAssets.IPAddress,'') LIKE @s5) AND " +
                    "(COALESCE(tblAssetCustom.Model,'') LIKE @s6) AND " +
                    "(COALESCE(tblAssetCustom.Manufacturer,'') LIKE @s7) AND " +
                    "(COALESCE(tsysOS.OSname,'') LIKE @s8)";
                switch (context.Request["orderby"])
                {
                    case "2": select += " ORDER BY AssetName"; break;
                    case "3": select += " ORDER BY Domain"; break;
                    case "4": select += " ORDER BY AssetTypename"; break;
                    case "5": select += " ORDER BY OU"; break;
                    case "6": select += " ORDER BY IPAddress"; break;
                    case "7": select += " ORDER BY Model"; break;
                    case "8": select += " ORDER BY Manufacturer"; break;
                    case "9": select += " ORDER BY OSname"; break;
                    default: select += " ORDER BY AssetName"; break;
                }
                if (context.Request["dir"] == "desc") { select += " DESC"; }
                else { select += " ASC"; }
                DataTable datatable = DB.ExecuteDataset(select,
                    DB.NewDBParameter("@s1", s10), DB.NewDBParameter("@s2", s20), DB.NewDBParameter("@s3", s30), DB.NewDBParameter("@s4", s40), DB.NewDBParameter("@s5", s50), DB.NewDBParameter("@s6", s60), DB.NewDBParameter("@s7", s70), DB.NewDBParameter("@s8", s80), DB.NewDBParameter("@id", groupid));

                // Caps the slice at the row count, as in GetAssets.
                int to_result = from + to;
                if (to_result > datatable.Rows.Count)
                {
                    to_result = datatable.Rows.Count;
                }
                for (int i = from; i < to_result; i++)
                {
                    var row = datatable.Rows[i];

                    // The first cell is the link id, not the asset id, so DeleteFromGroup can
                    // remove this exact link.
                    obj.AddedRows.Add(new string[] {
                        row["AssetGroupLinkID"].ToString(),// AssetGroupLinkID
                        context.Server.HtmlEncode(row["AssetTypeIcon16"].ToString()),// icon
                        context.Server.HtmlEncode(row["AssetName"].ToString()),// AssetName
                        context.Server.HtmlEncode(row["Domain"].ToString()),// Domain
                        context.Server.HtmlEncode(row["AssetTypename"].ToString()),// assettype
                        context.Server.HtmlEncode(row["OU"].ToString()),// OU
                        context.Server.HtmlEncode(row["IPAddress"].ToString()),// IPAddress
                        context.Server.HtmlEncode(row["Model"].ToString()),// Model
                        context.Server.HtmlEncode(row["Manufacturer"].ToString()),// Manufacturer
                        context.Server.HtmlEncode(row["OSname"].ToString()),// OSname
                    });
                }
                // Total match count, used by the client for paging.
                obj.Emsg = datatable.Rows.Count.ToString();
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) { ErrorLogging.LogToFile(ex, ""); }
                obj.Emsg = ex.Message;
                obj.Error = true;
            }
            // The JSON is written in both the success and the error case.
            p.Response.Write(obj.GetJson());
        }
    }
}
