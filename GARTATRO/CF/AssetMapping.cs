/*
 * Serves two JSON responses for the asset mapping screen, chosen by the "action" request value.
 * "getassettypes" returns a sorted list of asset type name and code pairs. Any other value first
 * checks the EditConfiguration permission. It then joins the lookup table to the asset types and
 * passes both tables to BuildJSON. BuildJSON writes a table payload with rows, column titles and a
 * name-to-code map of the asset types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;

namespace GARTATRO.CF
{
    public static class AssetMapping
    {
        public static void Load()
        {
            var context = System.Web.HttpContext.Current;
            //Sub-routine?
            if (context.Request["action"] == "getassettypes")
            {
                var obj = new GARTATRO.WS.Exclude.JsReturnObject();
                // Each asset type becomes one two-element row, name first and code second, in
                // ascending name order.
                foreach (DataRow dr in DB.ExecuteDataset("SELECT AssetTypename,AssetType FROM TsysAssetTypes order by AssetTypename ASC").Rows)
                {
                    obj.AddedRows.Add(new string[] { dr["AssetTypename"].ToString(), dr["AssetType"].ToString() });
                }
                context.Response.Write(JSONHelper.ToJSON(obj));
            }
            else
            {
                // The permission check comes before either query, so the mapping data is only read
                // after it passes.
                User.Current().CheckRoleRedirect(Enums.Permission.EditConfiguration);
                DataTable dsassets = DB.ExecuteDataset("SELECT AssetTypename,AssetType FROM TsysAssetTypes");
                DataTable dsmappings = DB.ExecuteDataset("SELECT OID,Model,Assettypename FROM tsysOIDlookup INNER JOIN tsysAssetTypes ON tsysOIDlookup.Itemtype=tsysAssetTypes.AssetType");
                context.Response.Write(BuildJSON(dsmappings, dsassets));
            }
        }

        /// <summary>
        /// Builds the JSON by hand. Values in dt go through JSONHelper.ToJSON, but the asset type
        /// map and column titles are written raw between quotes.
        /// </summary>
        private static string BuildJSON(DataTable dt, DataTable assetTypes)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The same row count fills both totals, so the grid sees the whole set as one
            // unfiltered page.
            string usedRows = dt.Rows.Count.ToString();

            sb.Append('{');
            sb.Append("\"iTotalDisplayRecords\": ");
            sb.Append(usedRows);
            sb.Append(',');
            sb.Append("\"iTotalRecords\": ");
            sb.Append(usedRows);
            sb.Append(',');
            sb.Append("\"aaData\": [");
            foreach (DataRow dr in dt.Rows)
            {
                sb.Append('[');
                foreach (DataColumn dc in dt.Columns)
                {
                    // The column name is compared in lower case, so "Assettypename" from the query
                    // matches. Its cell becomes a select element holding one option with the
                    // current type name.
                    if (dc.ColumnName.ToLower() == "assettypename")
                    {
                        sb.Append($"{JSONHelper.ToJSON("<select class='SLassetType'><option>" + dr[dc.ColumnName] + "</option></select>")},");
                    }
                    else //default
                    {
                        sb.Append($"{JSONHelper.ToJSON(dr[dc.ColumnName].ToString())},");
                    }
                }
                //Add Hidden id
                sb.Append("\"\",");
                //Remove last comma from loop
                sb.Remove(sb.Length - 1, 1);
                // Each row gets an extra empty cell, so its last comma removed above always
                // belongs to that cell. For three columns a row has four cells.
                sb.Append("],");
            }
            //Remove last comma from loop
            if (dt.Rows.Count > 0) sb.Remove(sb.Length - 1, 1);
            // The comma after the last row is dropped only when rows exist. With no rows, removing
            // would delete the opening bracket instead.
            sb.Append("],");

            // Writes an object keyed by type name with the type code as its value, for example
            // "Printer": "3".
            sb.Append("\"assettypes\": {");
            foreach (DataRow dr in assetTypes.Rows)
            {
                sb.AppendFormat("\"{0}\": \"{1}\",", dr["AssetTypename"], dr["AssetType"]);
            }
            //Remove last comma from loop
            sb.Remove(sb.Length - 1, 1);
            sb.Append("},");

            // One title per result column plus a final empty, full-width title, matching the extra
            // empty cell in each row.
            sb.Append("\"aoColumns\": [");
            foreach (DataColumn dc in dt.Columns)
            {
                sb.Append("{ \"sTitle\":\"" + dc.ColumnName + "\"},");
            }
            //Add Hidden id
            sb.Append("{ \"sWidth\":\"100%\", \"sTitle\":\"\"},");
            //Remove last comma from loop
            sb.Remove(sb.Length - 1, 1);
            sb.Append("]}");
            return sb.ToString();
        }
    }
}
