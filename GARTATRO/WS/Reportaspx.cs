/*
 * Backs a report page and the JSON data feed behind its grid, through static handlers that read
 * the request from HttpContext.Current. Report_Load fills the page's title, report name, parameter
 * string, read-only flag, history tables and asset count through ref arguments. JSON_Load gets a
 * DataTable for the det value, filters it with posted column values, sorts and pages it, renders
 * each visible cell as HTML and writes one JsReturnObject as JSON. Its rows come either from a
 * stored helpdesk query run directly, or from a five-minute cache entry keyed by the report name
 * plus its @ parameter values, filled through ReportParameters and then ReportRows.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace GARTATRO.WS 
{
    /// <summary>
    /// The handlers take sender and e, but none of them reads those arguments; all request data
    /// comes from HttpContext.Current.
    /// </summary>
    public static class Reportaspx
    {
        /// <summary>
        /// Every result leaves through the ref arguments. The steps run in a fixed order: decode
        /// det, let the switch rewrite title and report name for the two special names, let the
        /// stored title lookup override the title, and finally count assets. dschanges is assigned
        /// only for "changes", so for every other name it keeps whatever value the caller passed
        /// in.
        /// </summary>
        public static void Report_Load(object sender, EventArgs e, ref string url, ref string title, ref string reportname, ref string dbparams, ref bool isreadonly, ref System.Data.DataTable dschanges, ref int licensedAssets)
        {
            HttpContext context = HttpContext.Current;

            url = Utils.GetEncodedQueryString();
            // Reset first, so that only the special names below and the non-report check can turn
            // read-only on.
            isreadonly = false;
            // The HttpRequest indexer searches the query string, form, cookies and server
            // variables in that order, so the title may come from a posted field and is null when
            // no source has it; the switch or the stored title can still replace it.
            title = context.Request["title"];
            // det is URL-decoded again after ASP.NET has already decoded the query string, so a
            // value sent as "%2540x" arrives as "%40x" and ends up as "@x".
            reportname = context.Server.UrlDecode(context.Request["det"]);
            // dbparams receives only the @ keys, in the "&key=value" form that GetDbParams builds.
            dbparams = GetDbParams(context.Request);

            switch (reportname)
            {
                case "all":
                    // The report list gets a fixed title and is read-only; the stored title lookup
                    // below still replaces that title if it returns a row for "all".
                    title = "All reports";
                    isreadonly = true;
                    break;
                case "changes":
                    // The page value, defaulting to "Software", goes into the visible title, and
                    // the regex drops every character outside its class; for example page
                    // "Hard<b>ware" gives "Recent Hardbware Changes".
                    title =
                        System.Text.RegularExpressions.Regex.Replace("Recent " + (context.Request["page"] ?? "Software") + " Changes",
                                                                     "[^a-zA-Z0-9-_ ]", "");
                    // The report name is built from the unfiltered page value, so page "Hardware"
                    // gives "web50histHardware" and a missing page gives "web50histSoftware".
                    reportname = "web50hist" + (context.Request["page"] ?? "Software");
                    isreadonly = true;
                    // The list of history tables is loaded only on this path, sorted by Display.
                    dschanges =
                        DB.ExecuteDataset(
                            "SELECT * FROM tsyshisttables ORDER BY Display");
                    break;
            }

            // A null or empty det skips both the read-only check and the title lookup, leaving the
            // title as the request or the switch set it.
            if (!string.IsNullOrEmpty(reportname))
            {
                // Names that General.IsReport rejects, which ReportRows runs through
                // ExecuteObject, are flagged read-only.
                if (!General.IsReport(reportname))
                {
                    isreadonly = true;
                }
                // The first returned row's reporttitle wins; an empty result keeps the title from
                // the request or the switch.
                var dt = DB.ExecuteObject("web50GetReportTitle", true, DB.NewDBParameter("@p1", reportname));
                if (dt.Rows.Count > 0)
                {
                    title = dt.Rows[0]["reporttitle"].ToString();
                }
            }

            // Runs on every load, whatever the report; when the scalar's text does not parse as an
            // int, TryParse writes 0 into licensedAssets.
            int.TryParse(DB.ExecuteScalar("SELECT COUNT(AssetID) FROM tblAssets WHERE Assettype <> 208").ToString(), out licensedAssets);
        }

        // ~/report.aspx, the old address of a report (the Deployment master's Logs): the first commit's other copy of the page,
        // site/report.2.aspx, sends it on to Report/report.aspx with the same query
        public static void load(object sender, EventArgs e)
        {
            // Request.Url.Query keeps its leading "?" or is empty, so it is appended as is;
            // Redirect ends the response by raising ThreadAbortException, so nothing after it
            // runs.
            HttpContext.Current.Response.Redirect(General.PathPrefix() + "Report/report.aspx" + HttpContext.Current.Request.Url.Query);
        }

        /// <summary>
        /// Reads det, top, page, orderby, order, hd and cache from the query string and treats
        /// posted form fields as per-column filters. On success Emsg carries the filtered row count
        /// and AddedRows holds only the requested page; on failure Error is set and Emsg carries
        /// the encoded message. The steps run in order: fetch rows, rename columns, build the
        /// header and filter, select and sort, then render the page slice.
        /// </summary>
        public static void JSON_Load(object sender, EventArgs e)
        {
            // The handler is cast before the try, so a request whose handler is not a Page fails
            // here instead of producing a JSON error reply.
            var Page = (Page)HttpContext.Current.Handler;
            // Created outside the try, so the success path and the catch fill the same object and
            // the single write at the end sends it.
            var returnObject = new Exclude.JsReturnObject();

            // A ThreadAbortException, as raised by Redirect or Response.End, is swallowed by the
            // first catch without logging; the runtime raises it again when that catch ends, so
            // the final write does not run in that case.
            try
            {
                HttpContext context = HttpContext.Current;

                DataRow[] filteredRows;

                int i;
                string orderby;
                string errorMessage = "";
                string v;
                string[] v_split;

                DataTable data = new DataTable();

                // Decoded a second time after ASP.NET's own decoding, the same way Report_Load
                // treats det.
                var actualreportname = context.Server.UrlDecode(context.Request.QueryString["det"]);
                // top is the page size and page is 1-based; a missing or non-numeric value makes
                // int.Parse throw, and the outer catch turns that into an error reply.
                var top = int.Parse(context.Request.QueryString["top"]);
                var page = int.Parse(context.Request.QueryString["page"]);
                orderby = "";
                // rname is the cache key; the report list is stored under the fixed key
                // "dsreports" instead of "all".
                var rname = actualreportname == "all" ? "dsreports" : actualreportname;
                // Appends each @ parameter's value to rname, so the same report with different
                // parameter values gets its own cache entry; for det=x with @soft=Foo and @v=1 the
                // key becomes "xFoo1".
                var sqlParameters = ReportParameters(context, ref rname);


               // With hd=1 the SQL text stored in htblreports for this report id is run directly;
               // this path neither reads nor writes the cache.
               if (context.Request["hd"] != null && context.Request["hd"] == "1")
               {
                   string query = DB.ExecuteScalar("SELECT query FROM htblreports WHERE reportid = @p1", true, DB.NewDBParameter("@p1", actualreportname)).ToString();

                   var sqlList = new List<IDbDataParameter>();


                   // Ticket rows are limited only when the stored query refers to htblticket
                   // columns and the user is an agent without the AccessAllTickets permission.
                   if (query.Contains("htblticket.") && User.Current().IsAgent() && !User.Current().IsInRole(Enums.Permission.AccessAllTickets))
                   {
                       // The result is used as a two-item array: element 0 is the SQL text to
                       // insert and element 1 is the List of parameters that this text needs.
                       var pcount = 0; var teamsql = HelpdeskActions.GetTeamLimitation(ref pcount, null);
                       // Positions are found in a lowercased copy and applied to the original
                       // text; a match at position 0 counts as no match because of the > 0 tests
                       // below.
                       var match1 = query.ToLower().IndexOf("group by");
                       var match2 = query.ToLower().IndexOf("order by");

                       // The team condition goes in front of the first "group by", else in front
                       // of the first "order by", else at the end; for "SELECT ... WHERE a=1 ORDER
                       // BY b" it lands just before "ORDER BY", so the sort clause stays last.
                       if (match1 > 0)
                       {
                           query = query.Substring(0, match1) + teamsql[0] + " " + query.Substring(match1, query.Length - match1);
                       }
                       else if (match2 > 0)
                       {
                           query = query.Substring(0, match2) + teamsql[0] + " " + query.Substring(match2, query.Length - match2);
                       }
                       else
                       {
                           query += teamsql[0].ToString();
                       }

                       // The empty list is replaced by the team parameters' own list, so @uid and
                       // @aid, and the @userid and @agentid added after them, join those
                       // parameters.
                       sqlList = (List<IDbDataParameter>)teamsql[1];
                       sqlList.Add(DB.NewDBParameter("@uid", User.Current().UserID));
                       sqlList.Add(DB.NewDBParameter("@aid", User.Current().AgentID));

                   }

                   // Added on both paths, so any stored query may refer to @userid and @agentid.
                   sqlList.Add(DB.NewDBParameter("@userid", User.Current().UserID));
                   sqlList.Add(DB.NewDBParameter("@agentid", User.Current().AgentID));

                   // Called with the final text, after the team condition has been inserted and
                   // before the query runs.
                   DB.CheckIfReportIsAllowed(query, true);

                   if (errorMessage == "")
                   {
                       data = DB.ExecuteDataset(query, sqlList.ToArray());
                   }
               }
                else
                {
                    // Check if rname is in Cache, else get dataset from database
                    data = HttpContext.Current.Cache[rname] as DataTable;

                    // For a dynamic group the cached table is reused unless there is none, it has
                    // no columns, or the request sends cache=0; in those cases Querybuilder builds
                    // the table from the group id.
                    if (actualreportname == "dynamicGroup" && context.Request.QueryString["@assetgroupid"] != null)
                    {
                        if (data == null || data.Columns.Count == 0 || context.Request.QueryString["cache"] == "0")
                        {
                            data = DynamicGroup.Querybuilder(context.Request.QueryString["@assetgroupid"]);
                        }
                    }
                    else if (actualreportname == "all")
                    {
                        // The report list follows the same reuse rule and reads titles, queries
                        // and totals from tsysreports, sorted by title.
                        if (data == null || data.Columns.Count == 0 || context.Request.QueryString["cache"] == "0")
                        {
                            data = DB.ExecuteDataset("SELECT Reporttitle, Reportquery, Total, created, CreatedBy, LastChanged, ChangedBy FROM tsysreports order by reporttitle asc");
                        }
                    }
                    else
                    {
                        // Every other name is fetched anew through ReportRows on each call,
                        // whatever the cache held under rname.
                        data = ReportRows(actualreportname, sqlParameters);
                    }

                    // Insert replaces any entry under rname and restarts its absolute five-minute
                    // expiry on every call. The cache holds this same DataTable instance, so the
                    // column move and renames below are already present when a later request reads
                    // it back.
                    HttpContext.Current.Cache.Insert(rname, data, null, DateTime.Now.AddMinutes(5), System.Web.Caching.Cache.NoSlidingExpiration);
                }

                // DataTable column lookups by name fall back to a case-insensitive match, so a
                // column named "Icon" also qualifies; moving it to position 0 makes it the first
                // header and the first cell of every row.
                if (data.DefaultView.Table.Columns["icon"] != null)
                {
                    data.Columns["icon"].SetOrdinal(0);
                }

               // Renaming throws DuplicateNameException when the target name is already taken, and
               // the empty catch then keeps the old name. The new AssetID name is the column that
               // the assetname and assetunique cells below read their link id from.
               if (data.DefaultView.Table.Columns["computername"] != null)
                {
                    try
                    {
                        data.DefaultView.Table.Columns["computername"].ColumnName = "AssetID";
                    }
                    catch { }
                }

                // After the rename, the rendering switch below treats this column as an assetname
                // cell.
                if (data.DefaultView.Table.Columns["computerunique"] != null)
                {
                    try
                    {
                        data.DefaultView.Table.Columns["computerunique"].ColumnName = "Assetname";
                    }
                    catch { }
                }

                // Both computerunique and assetunique are renamed to Assetname; if the table has
                // both, or already has an Assetname column, this rename fails silently and
                // assetunique keeps its name.
                if (data.DefaultView.Table.Columns["assetunique"] != null)
                {
                    try
                    {
                        data.DefaultView.Table.Columns["assetunique"].ColumnName = "Assetname";
                    }
                    catch { }
                }

                // The stored total is the row count before any column filter is applied.
                DB.UpdateReport(actualreportname, data.Rows.Count);

                // Each posted column value adds one DataTable.Select expression, and the
                // expressions are joined with AND below.
                List<string> filter = new List<string>();
                foreach (DataColumn col in data.Columns)
                {
                    // ticketid is left out of the header, the filters and the cells, but stays in
                    // the table so that ticket cells can build their links from it.
                    if (col.ColumnName.ToLower() != "ticketid")
                    {
                        // Companion hyperlink_name columns get no header of their own, and the
                        // hyperlink_ prefix is cut off other headers; for "hyperlink_Asset" the
                        // header is "Asset", and "hyperlink_name_Asset" supplies the link text.
                        if (col.ColumnName.ToLower().IndexOf("hyperlink_name") != 0)
                        {
                            returnObject.Columns.Add(HttpUtility.HtmlEncode(col.ColumnName.ToLower().IndexOf("hyperlink_") == 0 ? col.ColumnName.Substring(10) : col.ColumnName));
                        }
                        // The requested sort column may be given raw or URL-encoded, with or
                        // without the hyperlink_ or image_ prefix; orderby=Asset matches a column
                        // "hyperlink_Asset" and stores the full column name. Each matching column
                        // overwrites orderby, and when no column matches it stays empty.
                        if (context.Request.QueryString["orderby"] == col.ColumnName)
                        {
                            orderby = col.ColumnName;
                        }
                        else if (context.Server.UrlDecode(context.Request.QueryString["orderby"]) == col.ColumnName)
                        {
                            orderby = col.ColumnName;
                        }
                        else if ("hyperlink_" + context.Request.QueryString["orderby"] == col.ColumnName)
                        {
                            orderby = col.ColumnName;
                        }
                        else if ("hyperlink_" + context.Server.UrlDecode(context.Request.QueryString["orderby"]) == col.ColumnName)
                        {
                            orderby = col.ColumnName;
                        }
                        else if ("image_" + context.Request.QueryString["orderby"] == col.ColumnName)
                        {
                            orderby = col.ColumnName;
                        }
                        else if ("image_" + context.Server.UrlDecode(context.Request.QueryString["orderby"]) == col.ColumnName)
                        {
                            orderby = col.ColumnName;
                        }

                        // Form field names match without regard to case; for a hyperlink_name_
                        // column with no field of its own, the field named after the rest of the
                        // column name is used, so "hyperlink_name_Asset" reads "Asset".
                        v = context.Request.Form[col.ColumnName];
                        if (v == null && col.ColumnName.ToLower().IndexOf("hyperlink_name_") == 0)
                        {
                            v = context.Request.Form[col.ColumnName.Substring(15)];
                        }
                        if (v != null)
                        {
                            // Date columns are searched through their string form. The typed value
                            // is split on "/", or on "-" when the user's date format is
                            // yyyy-MM-dd, and a leading zero is dropped from the first part.
                            if (col.DataType == Type.GetType("System.DateTime"))
                            {
                                v_split = v.Split('/');
                                if ((User.Current().DateFormat.Replace("'", "")) == "yyyy-MM-dd")
                                {
                                    v_split = v.Split('-');
                                }
                                if (v_split[0].StartsWith("0"))
                                {
                                    v_split[0] = v_split[0].Remove(0, 1);
                                }

                                // Set when dd/MM/yyyy input has only two parts; in that case an
                                // alternative pattern is added to the clause.
                                bool monthYearPart = false;

                                // Input with no separator skips the format switch and becomes an
                                // escaped substring search in the else branch.
                                if (v_split.Length > 1)
                                {
                                    if (v_split[1].StartsWith("0")) v_split[1] = v_split[1].Remove(0, 1);

                                    // The dd/MM/yyyy and yyyy-MM-dd branches rewrite the typed
                                    // parts month first before building LIKE patterns; any other
                                    // format keeps the typed order.
                                    switch (User.Current().DateFormat.Replace("'", ""))
                                    {
                                        case "dd/MM/yyyy":
                                            // With three parts, "05/03/2024" is split into 5, 3
                                            // and 2024 after zero stripping and becomes
                                            // "3/5/2024", which is matched as a prefix.
                                            if (v_split.Length == 3)
                                            {
                                                v = v_split[1] + "/" + v_split[0] + "/" + v_split[2];
                                            }
                                            else
                                            {
                                                // Two parts such as "5/3" give v "3/5" and set
                                                // monthYearPart. A trailing separator such as "5/"
                                                // leaves an empty second part, so v becomes "5", and
                                                // the break falls through to the contains search
                                                // after the switch.
                                                if ((v_split[1].Length != 0))
                                                {
                                                    v = v_split[1] + "/" + v_split[0];
                                                    monthYearPart = true;
                                                }
                                                else
                                                {
                                                    v = v_split[0];
                                                    break;
                                                }
                                            }

                                            // For "5/3" the clause is (text LIKE '3/5%' OR (text
                                            // LIKE '5/%' AND text LIKE '%/3%')), so either a
                                            // month/day prefix matches, or text starting with "5/"
                                            // that contains "/3" later.
                                            filter.Add("(Convert([" + col.ColumnName + "], System.String) LIKE '" + v +
                                                       "%'" + (!monthYearPart ? "" : " OR (Convert([" + col.ColumnName + "], System.String) LIKE '" +
                                                       v_split[0] + "/%' AND Convert([" + col.ColumnName +
                                                                                 "], System.String) LIKE '%/" + v_split[1] +
                                                                                 "%')") + ")");
                                            // continue skips the generic contains clause after the
                                            // switch, so each value adds exactly one clause.
                                            continue;
                                        case "yyyy-MM-dd":
                                            // With three parts the month and day lose their
                                            // leading zeros; "2024-03-05" leaves a one-digit day,
                                            // so the else branch below adds text LIKE '3/5/2024%'.
                                            if (v_split.Length == 3)
                                            {
                                                if (v_split[2].StartsWith("0")) v_split[2] = v_split[2].Remove(0, 1);

                                                if (v_split[1].StartsWith("0")) v_split[1] = v_split[1].Remove(0, 1);


                                                if (v_split[2].Length != 0)
                                                {
                                                    // A two-digit day such as "2024-03-15" builds
                                                    // "3/15/2024" and reaches the prefix clause after
                                                    // the if-chain.
                                                    if (v_split[2].Length == 2)
                                                    {
                                                        v = v_split[1] + "/" + v_split[2] + "/" + v_split[0];
                                                    }
                                                    else
                                                    {
                                                        filter.Add("Convert([" + col.ColumnName + "], System.String) LIKE '" + v_split[1] + "/" + v_split[2] + "/" +
                                                               v_split[0] + "%'");
                                                        continue;
                                                    }
                                                }
                                                else
                                                {
                                                    // A trailing separator, as in "2024-03-", leaves the
                                                    // day empty; the clause then requires "3/" somewhere
                                                    // in the text and "/2024" after it.
                                                    filter.Add("Convert([" + col.ColumnName + "], System.String) LIKE '%" + v_split[1] +
                                                           "/%' AND Convert([" + col.ColumnName + "], System.String) LIKE '%/" +
                                                           v_split[0] + "%'");
                                                    continue;
                                                }
                                            }
                                            else if (v_split.Length == 2)
                                            {
                                                // For two parts, "2024-3" matches either text that
                                                // starts with "3" and contains "/2024", or text that
                                                // starts with "2024/3". "2024-" with nothing after
                                                // it becomes "2024", and the break leads to the
                                                // contains search.
                                                if (v_split[1].StartsWith("0")) v_split[1] = v_split[1].Remove(0, 1);
                                                if (v_split[1].Length != 0)
                                                {
                                                    filter.Add("((Convert([" + col.ColumnName + "], System.String) LIKE '" + v_split[1] +
                                                           "%' AND Convert([" + col.ColumnName + "], System.String) LIKE '%/" + v_split[0] +
                                                           "%') OR" + " (Convert([" + col.ColumnName + "], System.String) LIKE '" + v_split[0] +
                                                           "/" + v_split[1] + "%'))");
                                                    continue;
                                                }
                                                v = v_split[0];
                                                break;
                                            }
                                            else
                                            {
                                                // Four or more parts fall back to the first part
                                                // used as a prefix.
                                                v = v_split[0];
                                            }
                                            filter.Add("Convert([" + col.ColumnName + "], System.String) LIKE '" + v + "%'");
                                            continue;
                                        // Any other date format rejoins up to three parts with
                                        // "/", so "3/05/2024" becomes "3/5/2024" and any extra
                                        // parts are dropped; the contains search after the switch
                                        // then uses the result.
                                        default:
                                            if (v_split.Length == 2)
                                            {
                                                if (v_split[1].StartsWith("0")) v_split[1] = v_split[1].Remove(0, 1);
                                                v = v_split[0] + "/" + v_split[1];
                                            }
                                            else
                                            {
                                                v = v_split[0] + "/" + v_split[1] + "/" + v_split[2];
                                            }
                                            break;
                                    }
                                }
                                else
                                {
                                    // In DataTable expressions, brackets quote wildcard characters
                                    // and a single quote is doubled, so "50%" becomes "50[%]" and
                                    // matches literally.
                                    v = v_split[0].Replace("[", "[[]").Replace("'", "''").Replace("*", "[*]").Replace("%", "[%]");
                                }
                                // Contains search: the value may appear anywhere in the date's
                                // text.
                                filter.Add("Convert([" + col.ColumnName + "], System.String) LIKE '%" + v + "%'");
                            }
                            else
                            {
                                // Non-date columns get the same escaping and a contains search on
                                // their string form; "O'Brien" becomes LIKE '%O''Brien%'.
                                filter.Add("Convert([" + col.ColumnName + "], System.String) LIKE '%" + v.Replace("[", "[[]").Replace("'", "''").Replace("*", "[*]").Replace("%", "[%]") + "%'");
                            }
                        }
                    }
                }
                // With no filters ffilter is the empty string, and Select with an empty expression
                // returns every row.
                string ffilter = string.Join(" AND ", filter.ToArray());
                List<string> newrow = new List<string>();

                // Columns with these names are sorted with IPComparerObject instead of through
                // Select; the names are compared without regard to case.
                bool isip = ((orderby.ToUpper() == "IP") || (orderby.ToLower() == "ip address") || (orderby.ToLower() == "ipaddress") || (orderby.ToLower() == "ipstart") || (orderby.ToLower() == "ipend")
                    || (orderby.ToLower() == "ipv4")
                    || (orderby.ToLower() == "subnetmask") || (orderby.ToLower() == "broadcast") || (orderby.ToLower() == "defaultipgateway")
                    || (orderby.ToLower() == "dhcpserver") || (orderby.ToLower() == "ifipaddress") || (orderby.ToLower() == "ifmask")
                    || (orderby.ToLower() == "subnet"));
                // Asset names are sorted with InlineStringComparer on their string values.
                bool isassetname = (orderby.ToLower() == "assetname");

                // Only "desc" and "asc" sort the rows; any other order value returns the filtered
                // rows in table order.
                if (context.Request.QueryString["order"] == "desc")
                {
                    if (isip)
                    {
                        // IP and asset-name columns are sorted through LINQ with their comparers,
                        // after Select has applied only the filter.
                        filteredRows = data.Select(ffilter).OrderByDescending(dr => dr[orderby], new GARTATRO.IPComparerObject()).ToArray();
                    }
                    else if (isassetname)
                    {
                        filteredRows = data.Select(ffilter).OrderByDescending(dr => dr[orderby].ToString(), new GARTATRO.InlineStringComparer()).ToArray();
                    }
                    else
                    {
                        // Other columns are sorted by Select's sort argument, using the matched
                        // column name.
                        filteredRows = data.Select(ffilter, orderby + " desc");
                    }
                }
                else if (context.Request.QueryString["order"] == "asc")
                {
                    if (isip)
                    {
                        // Ascending IP order is produced by reversing the descending sort that
                        // uses the same comparer.
                        filteredRows = data.Select(ffilter).OrderByDescending(dr => dr[orderby], new GARTATRO.IPComparerObject()).Reverse().ToArray();
                    }
                    else if (isassetname)
                    {
                        filteredRows = data.Select(ffilter).OrderBy(dr => dr[orderby].ToString(), new GARTATRO.InlineStringComparer()).ToArray();
                    }
                    else
                    {
                        filteredRows = data.Select(ffilter, orderby + " asc");
                    }
                }
                else
                {
                    filteredRows = data.Select(ffilter);
                }

                // rc is the row count after filtering; it is sent back in Emsg so the client can
                // size its pager.
                int rc = filteredRows.Length;

                returnObject.Emsg = rc.ToString();


                // The page covers rows (page-1)*top up to page*top-1, cut off at rc. With rc 60,
                // top 25 and page 3, the loop runs i from 50 to 59 and returns ten rows; a page
                // past the end returns none.
                int amountvisible = page * top;
                if (amountvisible > rc)
                {
                    amountvisible = rc;
                }

                // Read once per request; for most columns it decides whether the value becomes a
                // report link or plain encoded text.
                var assetAccess = User.Current().IsInRole(Enums.Permission.AccessAssetManagement);

                for (i = (page * top) - top; i <= amountvisible - 1; i = i + 1)
                {
                    // One list is reused for every row; ToArray at the end copies its cells into
                    // the result.
                    newrow.Clear();
                    foreach (DataColumn col in data.Columns)
                    {
                        if (col.ColumnName.ToLower() != "ticketid")
                        {
                            // Companion hyperlink_name_ columns only feed link text and produce no
                            // cell of their own.
                            if (col.ColumnName.ToLower().IndexOf("hyperlink_name_") != 0)
                            {
                                string dtr = "";
                                // Any exception while rendering a cell, such as a companion column
                                // that this report lacks, falls back to the plain encoded value in
                                // the catch.
                                try
                                {
                                    if (col.ColumnName.ToLower().IndexOf("hyperlink_") == 0)
                                    {
                                        // "undefined" stays as the link text when the matching
                                        // hyperlink_name_ column does not exist.
                                        var name = "undefined";
                                        try
                                        {
                                            name = filteredRows[i]["hyperlink_name_" + col.ColumnName.Substring("hyperlink_".Length)].ToString();
                                        }
                                        catch { }
                                        // A leading "/" is replaced by the site's path prefix; an
                                        // empty value throws in Substring and ends up as an empty
                                        // plain cell through the catch.
                                        var url = filteredRows[i][col.ColumnName].ToString().Substring(0, 1) == "/" ? General.PathPrefix() + filteredRows[i][col.ColumnName].ToString().Substring(1) : filteredRows[i][col.ColumnName].ToString();

                                        // Each value after an "=" is URL-encoded up to its first
                                        // "&". For "x.aspx?a=b c&d=e" the parts are "x.aspx?a", "b
                                        // c&d" and "e", which gives "x.aspx?a=b+c&d=e".
                                        var us = url.Split('=');
                                        url = us[0];

                                        for (var j = 1; j < us.Length; j++)
                                        {
                                            var us2 = us[j].Split('&');

                                            url += "=" + HttpUtility.UrlEncode(us2[0]);

                                            if (us2.Length > 1)
                                            {
                                                url += "&" + us2[1];
                                            }
                                        }

                                        dtr = "<a target=\"_blanc\" href=\"" + url + "\">" + HttpUtility.HtmlEncode(name) + "</a>";

                                    }
                                    else if (col.ColumnName.ToLower().IndexOf("image_") == 0)
                                    {
                                        dtr = "<img alt=\"" + HttpUtility.HtmlEncode(filteredRows[i][col.ColumnName]) + "\" width=\"16\" height=\"16\" src=\"" + (filteredRows[i][col.ColumnName].ToString().Contains("http://") || filteredRows[i][col.ColumnName].ToString().Contains("https://") ? "" : General.PathPrefix() + "images/") + HttpUtility.UrlEncode(filteredRows[i][col.ColumnName].ToString()) + "\" align=\"absbottom\" class=\"center\"/>";
                                    }
                                    else
                                    {
                                        // Columns are matched by their lowercased names, so report
                                        // columns may use any case.
                                        switch (col.ColumnName.ToLower())
                                        {
                                            // The id column gets an empty cell; its value is read
                                            // by the deviceassetname case.
                                            case "deviceassetid":
                                                break;
                                            // The picture value goes into the cell as stored, with
                                            // no encoding.
                                            case "picture":
                                                dtr = filteredRows[i][col.ColumnName].ToString();
                                                break;
                                            // An empty icon value gives an empty cell.
                                            case "icon":
                                            case "icon2":
                                                if (filteredRows[i][col.ColumnName].ToString() != "")
                                                {
                                                    dtr = "<img width='10' height='10' valign='top' style='margin-top:2px;margin-bottom:2px' src='" +
                                                          General.PathPrefix() + "images/" + HttpUtility.UrlEncode(filteredRows[i][col.ColumnName].ToString()) + "' />";
                                                }
                                                break;
                                            // The link needs a deviceassetid column in the same
                                            // table; without one the lookup throws and the cell
                                            // falls back to plain text.
                                            case "deviceassetname":
                                                if (assetAccess)
                                                {
                                                    dtr = "<a href='" + General.PathPrefix() + "asset.aspx?AssetID=" + HttpUtility.UrlEncode(filteredRows[i]["deviceassetid"].ToString()) +
                                                        "' class='popup' rel='" + HttpUtility.UrlEncode(filteredRows[i]["deviceassetid"].ToString()) + "'>" +
                                                        context.Server.HtmlEncode(General.GetAssetID(filteredRows[i][col.ColumnName].ToString())) +
                                                        "</a>";
                                                }
                                                else
                                                {
                                                    dtr = context.Server.HtmlEncode(General.GetAssetID(filteredRows[i][col.ColumnName].ToString()));
                                                }
                                                break;
                                            // Asset names link to the asset page without an
                                            // assetAccess check, using the AssetID column, which
                                            // the computername rename can supply.
                                            case "assetname":
                                            case "assetunique":
                                                var assetName = (General.GetAssetID(filteredRows[i][col.ColumnName].ToString()));
                                                // When GetAssetID returns "1", the text shown comes
                                                // from the assetname column if the table has one,
                                                // else from this column's raw value.
                                                if (assetName == "1")
                                                {
                                                    assetName = data.Columns.Contains("assetname") ? filteredRows[i]["assetname"].ToString() : filteredRows[i][col.ColumnName].ToString();
                                                }

                                                dtr = "<a href='" + General.PathPrefix() + "asset.aspx?AssetID=" + HttpUtility.UrlEncode(filteredRows[i]["AssetID"].ToString()) +
                                                    "' class='popup' rel='" + HttpUtility.UrlEncode(filteredRows[i]["AssetID"].ToString()) + "'>" +
                                                    context.Server.HtmlEncode(assetName) +
                                                    "</a>";
                                                break;

                                            // Shows a fixed label, whatever the column holds.
                                            case "not scanned":
                                                dtr = "<span class='lred'>Not scanned</span>";
                                                break;
                                            // The title parameter already carries %20 for its
                                            // spaces, and the domain value is URL-encoded into
                                            // both the title and @domain.
                                            case "domain":
                                                if (assetAccess)
                                                {
                                                    dtr = "<a href='" + General.PathPrefix() + "Report/report.aspx?det=Web50getdomain" +
                                                          "&title=Computers%20in%20domain%20" + HttpUtility.UrlEncode(filteredRows[i][col.ColumnName].ToString()) +
                                                          "&@domain=" + HttpUtility.UrlEncode(filteredRows[i][col.ColumnName].ToString()) + "'> " +
                                                          context.Server.HtmlEncode(filteredRows[i][col.ColumnName].ToString()) + "</a>";
                                                }
                                                else
                                                {
                                                    dtr = context.Server.HtmlEncode(filteredRows[i][col.ColumnName].ToString());
                                                }
                                                break;
                                            // The link also reads the version column; a table
                                            // without one throws, and the cell falls back to plain
                                            // text.
                                            case "software":
                                                if (assetAccess)
                                                {
                                                    dtr = "<a href='" + General.PathPrefix() + "Report/report.aspx?det=Web50FindSoftwareFull&amp;@soft=" +
                                                          HttpUtility.UrlEncode(filteredRows[i]["software"].ToString()) + "&amp;@v=" + HttpUtility.UrlEncode(filteredRows[i]["version"].ToString()) +
                                                          "&amp;title=Software report for " + HttpUtility.UrlEncode(filteredRows[i]["software"].ToString()) + "'>" +
                                                          context.Server.HtmlEncode(filteredRows[i][col.ColumnName].ToString()) + "</a>";
                                                }
                                                else
                                                {
                                                    dtr = context.Server.HtmlEncode(filteredRows[i][col.ColumnName].ToString());
                                                }
                                                break;
                                            // These two software columns link without an
                                            // assetAccess check.
                                            case "linux software":
                                                dtr = "<a href='" + General.PathPrefix() + "Report/report.aspx?det=Web50FindSoftwareFullLinux&amp;@soft=" +
                                                    HttpUtility.UrlEncode(filteredRows[i]["linux software"].ToString()) + "&amp;title=Software report for " + HttpUtility.UrlEncode(filteredRows[i]["linux software"].ToString()) + "'>" +
                                                    context.Server.HtmlEncode(filteredRows[i][col.ColumnName].ToString()) + "</a>";
                                                break;
                                            case "mac software":
                                                dtr = "<a href='" + General.PathPrefix() + "Report/report.aspx?det=Web50FindSoftwareFullMac&amp;@soft=" +
                                                    HttpUtility.UrlEncode(filteredRows[i]["mac software"].ToString()) + "&amp;title=Software report for " + HttpUtility.UrlEncode(filteredRows[i]["mac software"].ToString()) + "'>" +
                                                    context.Server.HtmlEncode(filteredRows[i][col.ColumnName].ToString()) + "</a>";
                                                break;

                                            // The linked report name and the column read for @soft
                                            // depend on which software column the table has: the
                                            // two other software column names are checked in
                                            // order, and when neither exists, "Software" is used.
                                            case "version":
                                                if (assetAccess)
                                                {
                                                    dtr = "<a href='" + General.PathPrefix() + "Report/report.aspx?det=Web50FindSoftwareFull" +
                                                          ((data.Columns.Contains("Linux Software")) ? "Linux" :
                                                              (data.Columns.Contains("Mac Software")) ? "Mac" : "") +
                                                          "Version&amp;@soft=" +
                                                          HttpUtility.UrlEncode(filteredRows[i][data.Columns.Contains("Linux Software") ? "Linux Software" : data.Columns.Contains("Mac Software") ? "Mac Software" : "Software"].ToString()) + "&amp;@v=" +
                                                          HttpUtility.UrlEncode(filteredRows[i]["version"].ToString())
                                                          + "&amp;title=Software report for " +
                                                          HttpUtility.UrlEncode(filteredRows[i][data.Columns.Contains("Linux Software") ? "Linux Software" : data.Columns.Contains("Mac Software") ? "Mac Software" : "Software"].ToString()) + " " +
                                                          HttpUtility.UrlEncode(filteredRows[i]["version"].ToString())

                                                          + "'>" + context.Server.HtmlEncode(filteredRows[i][col.ColumnName].ToString()) + "</a>";
                                                }
                                                else
                                                {
                                                    dtr = context.Server.HtmlEncode(filteredRows[i][col.ColumnName].ToString());
                                                }
                                                break;
                                            case "username":
                                                dtr = context.Server.HtmlEncode(filteredRows[i][col.ColumnName].ToString());
                                                break;
                                            case "userdomain":
                                                if (assetAccess)
                                                {
                                                    dtr = "<a href='" + General.PathPrefix() + "Report/report.aspx?det=web50findusersbydomain&amp;@domain=" +
                                                          HttpUtility.UrlEncode(filteredRows[i]["userdomain"].ToString()) + "&amp;title=Users in domain " +
                                                          HttpUtility.UrlEncode(filteredRows[i]["userdomain"].ToString()) + "'> " +
                                                          context.Server.HtmlEncode(filteredRows[i][col.ColumnName].ToString()) + "</a>";
                                                }
                                                else
                                                {
                                                    dtr = context.Server.HtmlEncode(filteredRows[i][col.ColumnName].ToString());
                                                }
                                                break;
                                            // A user link needs assetAccess and both the username
                                            // and userdomain columns; the break inside the branch
                                            // skips the plain-text fallback below.
                                            case "displayname":
                                                if (assetAccess && data.Columns.Contains("userdomain") && data.Columns.Contains("username"))
                                                {
                                                    // The link is left out only when username is
                                                    // "Unauthenticated" and userdomain is ".." at the
                                                    // same time; if either one differs, the cell gets a
                                                    // link.
                                                    if ((filteredRows[i]["username"].ToString() != "Unauthenticated" || filteredRows[i]["userdomain"].ToString() != ".."))
                                                    {
                                                        dtr =
                                                            "<a class='popup' style='color: #0084B4;' rel='u||" +
                                                            HttpUtility.UrlEncode(filteredRows[i]["userdomain"].ToString()) + "||" + HttpUtility.UrlEncode(filteredRows[i]["username"].ToString()) +
                                                            "' href='" + General.PathPrefix() + "user.aspx?username=" + HttpUtility.UrlEncode(filteredRows[i]["username"].ToString()) +
                                                            "&amp;userdomain=" + HttpUtility.UrlEncode(filteredRows[i]["userdomain"].ToString()) + "'> " +
                                                            context.Server.HtmlEncode(filteredRows[i][col.ColumnName].ToString()) + "</a>";
                                                        break;
                                                    }
                                                }

                                                dtr = HttpUtility.HtmlEncode(filteredRows[i][col.ColumnName].ToString());
                                                break;

                                            case "publisher":
                                                if (assetAccess)
                                                {
                                                    dtr = "<a href='" + General.PathPrefix() + "Report/report.aspx?det=Web50FindSoftwareByPublisher&amp;@publisher=" +
                                                          HttpUtility.UrlEncode(filteredRows[i]["publisher"].ToString()) + "&amp;title=Software by publisher "
                                                          + HttpUtility.UrlEncode(filteredRows[i]["publisher"].ToString()) + "'> " +
                                                          context.Server.HtmlEncode(filteredRows[i][col.ColumnName].ToString()) +
                                                          "</a>";
                                                }
                                                else
                                                {
                                                    dtr = context.Server.HtmlEncode(filteredRows[i][col.ColumnName].ToString());
                                                }
                                                break;
                                            // Each blank-line pair becomes one <br> first, then
                                            // every remaining "\n" becomes <br>; "a\r\n\r\nb"
                                            // gives "a<br>b", while "a\r\nb" gives "a\r<br>b".
                                            case "message":
                                                dtr = Strings.Replace(Strings.Replace(
                                                    context.Server.HtmlEncode(filteredRows[i][col.ColumnName].ToString()), "\r\n\r\n", "<br>"), "\n", "<br>");
                                                break;

                                            // A fixed prefix is removed from the source name
                                            // before encoding.
                                            case "source":
                                                dtr = HttpUtility.HtmlEncode(Strings.Replace(filteredRows[i][col.ColumnName].ToString(), "Microsoft-Windows-", ""));
                                                break;

                                            // A space is added after every comma, so "OU=a,DC=b"
                                            // shows as "OU=a, DC=b".
                                            case "ou":
                                                dtr = HttpUtility.HtmlEncode(Strings.Replace(filteredRows[i][col.ColumnName].ToString(), ",", ", "));
                                                break;
                                            // The link's vendor value comes from the Manufacturer
                                            // column, not from this one; a table with vendor but
                                            // no Manufacturer column falls back to plain text.
                                            case "vendor":
                                                if (assetAccess)
                                                {
                                                    dtr = "<a href='" + General.PathPrefix() + "Report/report.aspx?det=Web50findallbyvendor&amp;@vendor=" +
                                                        HttpUtility.UrlEncode(filteredRows[i]["Manufacturer"].ToString()) +
                                                        "&amp;title=Computer vendor " + HttpUtility.UrlEncode(filteredRows[i]["Manufacturer"].ToString()) + "'>" +
                                                        HttpUtility.HtmlEncode(filteredRows[i][col.ColumnName].ToString()) + "</a>";
                                                }
                                                else
                                                {
                                                    dtr = HttpUtility.HtmlEncode(filteredRows[i][col.ColumnName].ToString());
                                                }
                                                break;

                                            case "iplocation":
                                                if (assetAccess)
                                                {
                                                    dtr = "<a href='" + General.PathPrefix() + "Report/report.aspx?det=web50get1iplocation&amp;@iplocation=" +
                                                          HttpUtility.UrlEncode(filteredRows[i]["iplocation"].ToString()) + "&amp;title=IP Location " +
                                                          HttpUtility.UrlEncode(filteredRows[i]["iplocation"].ToString()) + "'> " +
                                                          HttpUtility.HtmlEncode(filteredRows[i][col.ColumnName].ToString()) + "</a>";
                                                }
                                                else
                                                {
                                                    dtr = HttpUtility.HtmlEncode(filteredRows[i][col.ColumnName].ToString());
                                                }
                                                break;

                                            case "model":
                                                if (assetAccess)
                                                {
                                                    dtr = "<a href='" + General.PathPrefix() + "Report/report.aspx?det=web50findbymodel&amp;@model=" +
                                                          HttpUtility.UrlEncode(filteredRows[i]["model"].ToString()) + "&amp;title=Computer model " +
                                                          HttpUtility.UrlEncode(filteredRows[i]["model"].ToString()) + "'>" +
                                                          context.Server.HtmlEncode(filteredRows[i][col.ColumnName].ToString()) + "</a>";
                                                }
                                                else
                                                {
                                                    dtr = context.Server.HtmlEncode(filteredRows[i][col.ColumnName].ToString());
                                                }
                                                break;

                                            // Manufacturer cells build the same vendor report link
                                            // as vendor cells.
                                            case "manufacturer":
                                                if (assetAccess)
                                                {
                                                    dtr = "<a href='" + General.PathPrefix() + "Report/report.aspx?det=Web50findallbyvendor&amp;@vendor=" +
                                                        HttpUtility.UrlEncode(filteredRows[i]["Manufacturer"].ToString()) +
                                                        "&amp;title=Computer vendor " + HttpUtility.UrlEncode(filteredRows[i]["Manufacturer"].ToString()) + "'>" +
                                                        HttpUtility.HtmlEncode(filteredRows[i][col.ColumnName].ToString()) + "</a>";
                                                }
                                                else
                                                {
                                                    dtr = HttpUtility.HtmlEncode(filteredRows[i][col.ColumnName].ToString());
                                                }
                                                break;

                                            // Used in the report list. The link opens the report
                                            // named in reportquery, and its title is URL-encoded
                                            // and then HTML-encoded for the attribute.
                                            case "reporttitle":
                                                if (assetAccess && (filteredRows[i]["reportquery"].ToString() != ""))
                                                {
                                                    dtr = "<a class='replink' href='" + General.PathPrefix() + "Report/report.aspx?det=" +
                                                          HttpUtility.UrlEncode(filteredRows[i]["reportquery"].ToString()) + "&amp;title=" +
                                                          context.Server.HtmlEncode(HttpUtility.UrlEncode(filteredRows[i]["Reporttitle"].ToString())) +
                                                          "' id='name" + filteredRows[i]["reportquery"] + "' >" + HttpUtility.HtmlEncode(filteredRows[i]["Reporttitle"]) + "</a>";
                                                }
                                                else
                                                {
                                                    dtr = context.Server.HtmlEncode(filteredRows[i][col.ColumnName].ToString());
                                                }
                                                break;
                                            // A total of -1 shows as "error" only when det is
                                            // "all", tested on the raw query value.
                                            case "total":
                                                if (context.Request.QueryString["det"] == "all" && filteredRows[i]["total"].ToString() == "-1")
                                                {
                                                    dtr = "error";
                                                }
                                                else
                                                {
                                                    dtr = HttpUtility.HtmlEncode(filteredRows[i]["total"].ToString());
                                                }
                                                break;

                                            // Needs a PackageID column for the deployment link.
                                            case "package":
                                                dtr = "<a class='darkBlueText' href='" + General.PathPrefix() + "deployment/default.aspx?packageID=" + HttpUtility.UrlEncode(filteredRows[i]["PackageID"].ToString()) + "'>" + HttpUtility.HtmlEncode(filteredRows[i][col.ColumnName]) + "</a>";
                                                break;
                                            // The hidden ticketid column supplies the popup rel
                                            // and the ticket page id; GetAssetID's result for the
                                            // ticket value becomes the link text.
                                            case "ticket":
                                                dtr =
                                                    "<a class='popup' style='color: #0084B4;' rel='hdi||" + filteredRows[i]["ticketid"] + "' href='" +
                                                    General.PathPrefix() + "helpdesk/Ticket.aspx?tid=" +
                                                    HttpUtility.UrlEncode(filteredRows[i]["ticketid"].ToString()) + "'>" +
                                                    context.Server.HtmlEncode(General.GetAssetID(filteredRows[i][col.ColumnName].ToString())) + "</a>";
                                                break;
                                            // The mailto link is built from the HTML-encoded
                                            // address.
                                            case "email":
                                                dtr = "<a style='color: #1D72AA;' href='mailto:" + HttpUtility.HtmlEncode(filteredRows[i][col.ColumnName].ToString()) + "'>" + context.Server.HtmlEncode(General.GetAssetID(filteredRows[i][col.ColumnName].ToString())) + "</a>";
                                                break;
                                            case "licensed product":
                                                if (assetAccess)
                                                {
                                                    dtr = "<a href='" + General.PathPrefix() + "Report/report.aspx?det=web50scannedlicensekeysproduct&amp;@product=" +
                                                          HttpUtility.UrlEncode(filteredRows[i][col.ColumnName].ToString()) + "&amp;title=Scanned License Keys: " +
                                                          HttpUtility.UrlEncode(filteredRows[i][col.ColumnName].ToString()) + "'>" +
                                                          HttpUtility.HtmlEncode(filteredRows[i][col.ColumnName].ToString()) + "</a>";
                                                }
                                                else
                                                {
                                                    dtr = HttpUtility.HtmlEncode(filteredRows[i][col.ColumnName].ToString());
                                                }
                                                break;
                                            case "osname":
                                                if (assetAccess)
                                                {
                                                    dtr = "<a href='" + General.PathPrefix() + "Report/report.aspx?det=Web50getdevicebyos&amp;@os=" +
                                                          HttpUtility.UrlEncode(filteredRows[i][col.ColumnName].ToString()) + "&amp;title=" + HttpUtility.UrlEncode(filteredRows[i][col.ColumnName].ToString()) +
                                                          " assets'>" + HttpUtility.HtmlEncode(filteredRows[i][col.ColumnName].ToString()) + "</a>";
                                                }
                                                else
                                                {
                                                    dtr = HttpUtility.HtmlEncode(filteredRows[i][col.ColumnName].ToString());
                                                }
                                                break;
                                            case "sql server edition":
                                                if (assetAccess)
                                                {
                                                    dtr = "<a href='" + General.PathPrefix() + "Report/report.aspx?det=web50scannedqlserversedition&amp;@edition=" +
                                                          HttpUtility.UrlEncode(filteredRows[i][col.ColumnName].ToString()) + "&amp;title=Scanned SQL Servers, edition: " +
                                                          HttpUtility.UrlEncode(filteredRows[i][col.ColumnName].ToString()) + "'>" +
                                                          HttpUtility.HtmlEncode(filteredRows[i][col.ColumnName]) + "</a>";
                                                }
                                                else
                                                {
                                                    dtr = HttpUtility.HtmlEncode(filteredRows[i][col.ColumnName].ToString());
                                                }
                                                break;
                                            // The license link also needs the edition column,
                                            // whose value is passed along with the license.
                                            case "sql server license":
                                                if (assetAccess && data.Columns.Contains("sql server edition"))
                                                {
                                                    dtr = "<a href='" + General.PathPrefix() + "Report/report.aspx?det=web50scannedqlserverslicense&amp;@edition=" +
                                                          HttpUtility.UrlEncode(filteredRows[i]["sql server edition"].ToString()) + "&amp;@license=" +
                                                          HttpUtility.UrlEncode(filteredRows[i][col.ColumnName].ToString()) + "&amp;title=Scanned SQL Servers, edition: " +
                                                          HttpUtility.UrlEncode(filteredRows[i]["sql server edition"].ToString()) + ", license: " + HttpUtility.UrlEncode(filteredRows[i][col.ColumnName].ToString()) +
                                                          "'>" + HttpUtility.HtmlEncode(filteredRows[i][col.ColumnName]) + "</a>";
                                                }
                                                else
                                                {
                                                    dtr = HttpUtility.HtmlEncode(filteredRows[i][col.ColumnName].ToString());
                                                }
                                                break;

                                            // Any other column becomes plain HTML-encoded text.
                                            default:
                                                dtr = context.Server.HtmlEncode(filteredRows[i][col.ColumnName].ToString());
                                                break;
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    // The fallback text is the encoded raw value.
                                    dtr = HttpUtility.HtmlEncode(filteredRows[i][col.ColumnName].ToString());
                                }

                                // Runs after the switch and the catch, so a non-null date always
                                // ends up in the user's DateTimeFormat and replaces whatever the
                                // case built.
                                if (col.DataType == Type.GetType("System.DateTime") && filteredRows[i][col.ColumnName] != DBNull.Value)
                                {
                                    var dt = (DateTime)filteredRows[i][col.ColumnName];
                                    dtr = dt.ToString(User.Current().DateTimeFormat);
                                }
                                newrow.Add(dtr);
                            }
                        }
                    }
                    returnObject.AddedRows.Add(newrow.ToArray());
                }


            }
            catch (System.Threading.ThreadAbortException)
            {
                //Nothing
            }
            catch (Exception ex)
            {
                // A CustomException, such as the one ReportRows raises for a database error
                // message, goes back to the client without being logged; any other exception is
                // logged first.
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                // Emsg now holds the encoded message instead of the row count; columns and rows
                // added before the failure stay in the object.
                returnObject.Error = true;
                returnObject.Emsg = HttpUtility.HtmlEncode(ex.Message); ;
            }
            // A single write covers both the success and the error outcome.
            Page.Response.Write(returnObject.GetJson());
        }


        // The link's @ parameters (ReportJson.aspx's, ~/export.aspx's), their values added to rname (the rows' cache key)
        public static List<IDbDataParameter> ReportParameters(HttpContext context, ref string rname)
        {
            // Keys are read in query-string order, and each @ value is added both to the parameter
            // list and to rname.
            var sqlParameters = new List<IDbDataParameter>();

            foreach (string key in context.Request.QueryString.Keys)
            {
                try
                {
                    // A key that reached the server as "amp;@soft", from a link written with
                    // "&amp;", is treated as "@soft"; the value is still read under the original
                    // key.
                    var dummy = key.Replace("amp;", "");

                    // A null or empty key makes Replace or Substring throw, and the empty catch
                    // skips it; only keys starting with "@" become parameters.
                    if (dummy.Substring(0, 1) == "@")
                    {
                        sqlParameters.Add(DB.NewDBParameter(dummy, context.Request.QueryString[key]));
                        // Values are appended with no separator, so rname grows by each value in
                        // turn.
                        rname += context.Request.QueryString[key];
                    }
                }
                catch
                {
                }
            }
            return sqlParameters;
        }

        // The rows of the report or named query actualreportname with those parameters (ReportJson.aspx, ~/export.aspx)
        public static DataTable ReportRows(string actualreportname, List<IDbDataParameter> sqlParameters)
        {
            DataTable data;
            string errorMessage;
            // Report names run through ExecuteReport and other names through ExecuteObject; each
            // branch looks up and checks its query text before running it.
            if (General.IsReport(actualreportname))
            {
                // Check if report is in the list of allowed strings that can be passed on to the database
                var query = DB.GetReportQuery(actualreportname);
                // Called before ExecuteReport, on the text that GetReportQuery returns for the
                // same name.
                DB.CheckIfReportIsAllowed(query);

                data = DB.ExecuteReport(actualreportname, out errorMessage, true, sqlParameters.ToArray());
            }
            else
            {
                // Check if report is in the list of allowed strings that can be passed on to the database
                var query = DB.GetObjectQuery(actualreportname);
                DB.CheckIfReportIsAllowed(query);

                data = DB.ExecuteObject(actualreportname, out errorMessage, true, sqlParameters.ToArray());
            }

            // A message from either call becomes a CustomException, which JSON_Load reports
            // without logging.
            if (!String.IsNullOrWhiteSpace(errorMessage))
            {
                throw new GARTATRO.Exceptions.CustomException(errorMessage, "");
            }
            return data;
        }

        private static string GetDbParams(HttpRequest context)
        {
            var r = "";
            foreach (string key in context.QueryString.Keys)
            {
                try
                {
                    // Null or empty keys throw in Substring and are skipped; unlike
                    // ReportParameters, no "amp;" is stripped here, so such keys are left out.
                    if (key.Substring(0, 1) == "@")
                    {
                        r += "&" + key + "=" + HttpUtility.UrlEncode(context.QueryString[key]);
                    }
                }
                catch
                { }

            }

            return r;
        }


    }
}
