/*
 * Answers AJAX requests from a software-approval grid, choosing one of three handlers from the
 * "action" request value and writing each reply straight to the current page's response. The fetch
 * handler builds a filtered, sorted and paged software list in the DataTables server-side JSON
 * shape. It can first bulk-set the approval status of every row that matches the same filter. The
 * two edit handlers update a single tblSoftwareUni row by SoftID. The two formatters turn stored
 * OS-type and approval codes into the icon HTML placed in the grid cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;
using System.Web.UI;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace GARTATRO.CF
{
    public static class AuthorActions
    {
        #region Events

        /// <summary>
        /// Any other or missing action value falls through the switch, so nothing is written to the
        /// response.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            switch (context.Request["action"])
            {
                case "getsoftware":
                    GetReport();
                    break;
                case "savesoftware":
                    SaveReport();
                    break;
                case "toggleapproved":
                    ToggleApproved();
                    break;
            }
        }

        /// <summary>
        /// Sets a row's Approved value and returns the new cell HTML. The rel value that
        /// ApprovedFormatter put on the clicked link is sent back here as "val". So clicking cycles
        /// New (0) to Approved (1) to Not approved (2) and back to New.
        /// </summary>
        private static void ToggleApproved()
        {
            Page WPage = (Page)System.Web.HttpContext.Current.Handler;
            HttpContext context;
            context = HttpContext.Current;
            int rowid = int.Parse(context.Request["rowid"]);
            // "deny" gives 2, "neutral" gives 0, and any other value, including "accept" or none,
            // gives 1.
            int val = 1;
            if (context.Request["val"] == "deny")
            {
                val = 2;
            }
            if (context.Request["val"] == "neutral")
            {
                val = 0;
            }
            string SQL;
            // val can only be 0, 1 or 2, so concatenating it keeps the statement limited to those
            // numbers.
            SQL = "UPDATE tblSoftwareUni SET Approved=" + val + " WHERE SoftID=@p1";
            DB.ExecuteNonQuery(SQL, DB.NewDBParameter("@p1", rowid));
            WPage.Response.Write(JSONHelper.ToJSON(ApprovedFormatter(val.ToString())));
        }

        /// <summary>
        /// Edits the publisher and name of one row. Each field falls back to the generic "value"
        /// parameter, so a request that sends only "value" writes that same text into both columns.
        /// </summary>
        private static void SaveReport()
        {
            Page WPage = (Page)System.Web.HttpContext.Current.Handler;
            HttpContext context;
            context = HttpContext.Current;
            int rowid = int.Parse(context.Request["rowid"]);
            string SoftwarePublisher = context.Request["SoftwarePublisher"] ?? context.Request["value"];
            string softwareName = context.Request["softwareName"] ?? context.Request["value"];
            string SQL;
            SQL = "UPDATE tblSoftwareUni SET SoftwarePublisher=@p2,softwareName=@p3 WHERE SoftID=@p1";
            DB.ExecuteNonQuery(SQL, DB.NewDBParameter("@p1", rowid), DB.NewDBParameter("@p2", SoftwarePublisher), DB.NewDBParameter("@p3", softwareName));
            // The reply is the HTML-encoded "value" parameter, not the stored fields.
            WPage.Response.Write(context.Server.HtmlEncode(context.Request["value"]));
        }

        /// <summary>
        /// Serves one DataTables page. A "save" value of approve, deny or unrate first updates
        /// every row that matches the current filters. The same WHERE clause and LIKE parameters
        /// are then reused for the paged query and for the full count.
        /// </summary>
        private static void GetReport()
        {
            Page WPage = (Page)System.Web.HttpContext.Current.Handler;
            HttpContext context;
            context = HttpContext.Current;
            string sWhere = "";
            string wherestring;
            string wherestring4;

            #region DataTable paging preparation
            //what does dataTables want...
            StringBuilder sb;
            int sEcho = int.Parse(context.Request.Params["sEcho"]);
            int iDisplayLength = int.Parse(context.Request.Params["iDisplayLength"]);
            int iDisplayStart = int.Parse(context.Request.Params["iDisplayStart"]);
            // Each term is wrapped in % for LIKE. An empty search becomes "%%", which matches any
            // non-null value.
            string search = "%" + context.Request.Params["sSearch"] + "%";
            string search1 = "%" + context.Request["sSearch_1"] + "%";
            string search2 = "%" + context.Request["sSearch_2"] + "%";

            //sorting
            string sortColumn = "softwareName";
            string sortDir = context.Request["sSortDir_0"];
            string wherestring1 = "";
            wherestring4 = "";
            // Maps the grid column index to a fixed column name, so only these names are ever
            // concatenated into ORDER BY. Index 3 sorts by the computed count and 4 by approval.
            switch (context.Request["iSortCol_0"])
            {
                case "0":
                    sortColumn = "OSType";
                    break;
                case "1":
                    sortColumn = "softwareName";
                    break;
                case "2":
                    sortColumn = "SoftwarePublisher";
                    break;
                case "4":
                    sortColumn = "Approved";
                    break;
                case "3":
                    sortColumn = "total";
                    break;
                default:
                    sortColumn = "softwareName";
                    break;
            }

            // Optional approval filter. Each fragment ends in AND so that it joins the name and
            // publisher conditions that follow.
            switch (context.Request["sSearch_4"])
            {
                case "approved":
                    wherestring4 = " (Approved=1) AND";
                    break;
                case "denied":
                    wherestring4 = " (Approved=2) AND ";
                    break;
                case "neutral":
                    wherestring4 = " (Approved=0) AND ";
                    break;
                default:
                    break;
            }
            #endregion
            sb = new StringBuilder();

            sb.Clear();
            sWhere += wherestring1;
            sWhere += wherestring4;
            sWhere += " ((softwareName LIKE @p1) OR (SoftwarePublisher LIKE @p1))AND softwareName LIKE @p11 AND  SoftwarePublisher LIKE @p12  ";

            int newStatus = 0;
            if (context.Request["save"] == "approve")
            {
                newStatus = 1;
            }
            else if (context.Request["save"] == "deny")
            {
                newStatus = 2;
            }
            else if (context.Request["save"] == "unrate")
            {
                newStatus = 0;
            }

            // The bulk update runs before the SELECT, so the page returned already shows the new
            // status.
            if ((context.Request["save"] == "approve")
                || (context.Request["save"] == "deny")
                || (context.Request["save"] == "unrate"))
            {
                wherestring = "UPDATE tblSoftwareUni SET Approved=@p20 WHERE " + sWhere;
                DB.ExecuteNonQuery(wherestring, DB.NewDBParameter("@p1", search), DB.NewDBParameter("@p11", search1), DB.NewDBParameter("@p12", search2), DB.NewDBParameter("@p20", newStatus));
            }

            // The join counts the matching tblSoftware rows per entry as "total". Entries with no
            // such rows are dropped by the inner join.
            sWhere = "SELECT     tblSoftwareUni.SoftID, tblSoftwareUni.softwareName, tblSoftwareUni.SoftwarePublisher, tblSoftwareUni.Approved, tblSoftwareUni.OSType, tblSoftwareUni.Added, COUNT(tblSoftware.softID) AS total FROM         tblSoftwareUni INNER JOIN tblSoftware ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE " + sWhere;
            sWhere += "Group by tblSoftwareUni.SoftID, tblSoftwareUni.softwareName, tblSoftwareUni.SoftwarePublisher, tblSoftwareUni.Approved, tblSoftwareUni.OSType, tblSoftwareUni.Added ";

            // Any direction other than "desc" sorts ascending.
            sWhere += sortDir == "desc" ? " ORDER BY " + sortColumn + " DESC" : " ORDER BY " + sortColumn + " ASC";

            DataTable table;

            // A length of -1 is the grid's "show all" request, so no paging is applied.
            if (iDisplayLength == -1)
            {
                table = DB.ExecuteDataset(sWhere, DB.NewDBParameter("@p1", search), DB.NewDBParameter("@p11", search1), DB.NewDBParameter("@p12", search2));
            }
            else
            {
                table = DB.ExecuteDataset(sWhere, iDisplayStart, iDisplayLength, DB.NewDBParameter("@p1", search), DB.NewDBParameter("@p11", search1), DB.NewDBParameter("@p12", search2));
            }

            // Re-runs the unpaged query just to count rows. After GROUP BY this is the number of
            // matching entries, and it is reported as both total and filtered count.
            int totalHardware = DB.ExecuteDataset(sWhere, DB.NewDBParameter("@p1", search), DB.NewDBParameter("@p11", search1), DB.NewDBParameter("@p12", search2)).Rows.Count;
            
            sb.Clear();
            string res = String.Empty;
            string linkBegin;
            int iTotalRecords = totalHardware;
            int iTotalDisplayRecords = totalHardware;

            foreach (DataRow r in table.Rows)
            {
                string searchterm = r["Softwarename"].ToString();
                linkBegin = context.Request.Url.GetLeftPart(System.UriPartial.Authority) + context.Request.ApplicationPath;
                // Ensures a single trailing slash. An application path of "/" already ends in one,
                // while "/app" gets one appended before "Report/".
                if (linkBegin.Substring(linkBegin.Length - 1) != "/")
                {
                    linkBegin += "/";
                }
                // Row keys "0" to "4" are the grid's column indexes. DT_RowId carries SoftID so
                // that the edit actions can send it back as rowid.
                sb.Append('{');
                sb.Append("\"DT_RowId\":\"" + r["SoftID"] + "\",");
                sb.Append("\"0\":\"" + ApprovedSystemFormatter(r["OSType"].ToString()) + "\",");
                sb.Append(string.Format("\"1\":{0},", JSONHelper.ToJSON("<a href='" + linkBegin + "Report/report.aspx?det=Web50FindsoftwareFull&title=Software:" + HttpUtility.UrlEncode(searchterm) + "&@soft=" + HttpUtility.UrlEncode(searchterm) + "'target='_blank'>" + context.Server.HtmlEncode(searchterm) + "</a>")));
                sb.Append(string.Format("\"2\":{0},", JSONHelper.ToJSON(context.Server.HtmlEncode(r["SoftwarePublisher"].ToString()))));
                sb.Append("\"3\":\"" + r["total"].ToString() + "\",");
                sb.Append("\"4\":\"" + ApprovedFormatter(r["Approved"].ToString()) + "\"");
                sb.Append("},");
            }

            res = sb.ToString();

            // Drops the trailing comma left by the last row. With no rows, res is empty and the
            // aaData array stays empty.
            if (res.Length > 1)
            {
                res = res.Remove(res.Length - 1);
            }

            sb.Clear();
            sb.Append('{');
            sb.Append("\"sEcho\": ");
            sb.Append(sEcho);
            sb.Append(',');
            sb.Append("\"iTotalRecords\": ");
            sb.Append(iTotalRecords);
            sb.Append(',');
            sb.Append("\"iTotalDisplayRecords\": ");
            sb.Append(iTotalDisplayRecords);
            sb.Append(',');
            sb.Append("\"aaData\": [");
            sb.Append(res);
            sb.Append("]}");
            res = sb.ToString();
            // Clear discards anything already buffered so that only the JSON object is returned.
            WPage.Response.Clear();
            WPage.Response.Write(res);
        }

        #endregion

        #region Helpers
        /// <summary>
        /// Maps OSType 1 to 4 to a Windows, SNMP, SSH or VMware icon. Any other value shows a red
        /// "error" label.
        /// </summary>
        internal static string ApprovedSystemFormatter(string val)
        {
            switch (val)
            {
                case "1":
                    return "<img src='" + General.PathPrefix() + "images/Windows16.png' title='Windows'/>";
                case "2":
                    return "<img src='" + General.PathPrefix() + "images/SNMP16.png' title='SNMP'/>";
                case "3":
                    return "<img src='" + General.PathPrefix() + "images/SSH16.png' title='SSH'/>";
                case "4":
                    return "<img src='" + General.PathPrefix() + "images/VMware16.png' title='VMware'/>";
                default:
                    return "<span style='color: rgb(255, 0, 0);'>error</span>";
            }
        }

        /// <summary>
        /// Each state's link carries in rel the action for the next state, which the grid sends to
        /// ToggleApproved. Unknown codes get an error label.
        /// </summary>
        internal static string ApprovedFormatter(string val)
        {
            switch (val)
            {
                case "0":
                    return "<a href='AuthorActions.aspx?action=toggleapproved' rel='accept' class='approvedaction'><img src='" + General.PathPrefix() + "images/neutral.png' title='New'/></a>";
                case "2":
                    return "<a href='AuthorActions.aspx?action=toggleapproved' rel='neutral' class='approvedaction'><img src='" + General.PathPrefix() + "images/nok.png' title='Not approved'/></a>";
                case "1":
                    return "<a href='AuthorActions.aspx?action=toggleapproved' rel='deny' class='approvedaction'><img src='" + General.PathPrefix() + "images/ok.png' title='Approved'/></a>";
                default:
                    return "<a href='AuthorActions.aspx?action=toggleapproved' class='approvedaction'><span style='color: rgb(255, 0, 0);'>error</span>";
            }
        }
        #endregion

    }
}
