/*
 * Serves helpdesk requests: it gates pages on login and picks a client master page, saves a user's
 * ticket summary with its filters, records an email to verify, rebuilds the user's filter tabs
 * from saved JSON, and snoozes reminders. The request handlers read parameters from
 * HttpContext.Current and reply through the current page's Response. Ticketssummary, ValidateEmail
 * and handleSnoozing write a JsReturnObject as JSON, setting Error and Emsg when an exception is
 * caught. ExecuteSavedFilters writes no response; it replaces User.Current().Tabs and
 * Cache.TabTicketCount, each under its own lock, and then calls SaveFilterTabs.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using System.Web.Management;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;
using System.Globalization;
using GARTATRO.WS.Exclude;
using GARTATRO.WS;
using System.Data.SqlServerCe;
using GARTATRO.Controllers;
using System.Net.Mail;
using GARTATRO;
using GARTATRO.CF;
using System.Data.SqlTypes;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions2
    {
        /// <summary>
        /// Runs at page pre-init for helpdesk pages. A request that is not forms-authenticated is
        /// sent to login.aspx unless the session holds a web user whose CustomAuth is set. A page
        /// that has a master page gets its master re-parented to the client layout when the user
        /// lacks asset management permission.
        /// </summary>
        public static void HdPagePreInit(System.Web.UI.Page p)
        {
            HttpContext Context = HttpContext.Current;
            if (!HttpContext.Current.User.Identity.IsAuthenticated)
            {
                // Because of short-circuit evaluation, User.Current() is only consulted when the
                // session already holds a "Webuser" entry.
                if (Context.Session["Webuser"] == null || !User.Current().CustomAuth)
                {
                    // The current absolute URL is stored before redirecting, so the login flow has
                    // a return target to send the user back to.
                    HelpdeskActions.SetLoginReturn(Context.Request.Url.AbsoluteUri);
                    // The one-argument Response.Redirect ends the response, so the master page
                    // switch below is not reached for a redirected request.
                    Context.Response.Redirect(General.PathPrefix() + "login.aspx");
                }
            }
            if (p.Master != null)
            {
                if (!User.Current().IsInRole(Enums.Permission.AccessAssetManagement))
                {
                    // This sets the master page file of the page's master, not of the page itself,
                    // so the outer layout becomes the client master.
                    p.Master.MasterPageFile = General.PathPrefix() + "helpdesk/Client.master";
                }
            }
        }

        /// <summary>
        /// Replaces the current user's single ticket summary row with the settings from the request
        /// and rebuilds its filter rows. It then stores the summary table in session and returns
        /// the JsReturnObject produced by HelpdeskActions.Ticketssummary.
        /// </summary>
        static void Ticketssummary()
        {
            int i;
            HttpContext Context = HttpContext.Current;
            System.Web.UI.Page p = (System.Web.UI.Page)HttpContext.Current.Handler;
            GARTATRO.WS.Exclude.JsReturnObject reto = new GARTATRO.WS.Exclude.JsReturnObject();

            // "selected" holds two parts split on "|||". The first is a comma list read as
            // customtime, standardtime, time1, time2 and endtoday; the second is stored as
            // tickettypes. This split runs before the try block, so an exception here is not
            // turned into a JSON error reply.
            string[] selected = Context.Request["selected"].Split(new string[] { "|||" }, StringSplitOptions.None);

            try
            {
                // The old row is read before it is deleted, so its summaryid is still available
                // when old filter links are removed further down.
                DataTable dtold = DB.ExecuteDataset(@"SELECT TOP 1 * FROM htblticketssummary WHERE userid = @p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", User.Current().UserID) });

                // Delete and insert together keep at most one summary row per user id.
                DB.ExecuteNonQuery(@"DELETE FROM htblticketssummary WHERE userid = @p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", User.Current().UserID) });
                // The dates are parsed with the user's own DateFormat under the invariant culture,
                // and the int fields with int.Parse. Any mismatch throws and ends in the catch
                // block.
                DB.ExecuteNonQuery(@"INSERT htblticketssummary (userid, customtime, standardtime, time1, time2, endtoday, tickettypes, [sort], [order], amount)
                                    VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@sort,@order,@amount)"
                                    , new IDbDataParameter[] { 
                                       DB.NewDBParameter("@p1", User.Current().UserID),
                                       DB.NewDBParameter("@p2", int.Parse(selected[0].Split(',')[0])),
                                       DB.NewDBParameter("@p3", selected[0].Split(',')[1]),
                                       DB.NewDBParameter("@p4", DateTime.ParseExact(selected[0].Split(',')[2], User.Current().DateFormat, CultureInfo.InvariantCulture)),
                                       DB.NewDBParameter("@p5", DateTime.ParseExact(selected[0].Split(',')[3], User.Current().DateFormat, CultureInfo.InvariantCulture)),
                                       DB.NewDBParameter("@p6", int.Parse(selected[0].Split(',')[4])),
                                       DB.NewDBParameter("@p7", selected[1]),
                                       DB.NewDBParameter("@sort", Context.Request["sort"]),
                                       DB.NewDBParameter("@order", Context.Request["order"]),
                                       DB.NewDBParameter("@amount", Context.Request["amount"])
                            });

                // The insert supplies no summaryid, so the row is read back to learn it for the
                // filter links.
                DataTable dt = DB.ExecuteDataset(@"SELECT TOP 1 * FROM htblticketssummary WHERE userid = @p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", User.Current().UserID) });
                // "page" exists only in this session copy of the row and is never written to the
                // table.
                dt.Columns.Add("page", typeof(int));
                dt.Rows[0]["page"] = int.Parse(Context.Request["page"]);
                int newsummaryid = int.Parse(dt.Rows[0]["summaryid"].ToString());

                // These four arrays run in parallel to optionalFilters and are indexed by the same
                // i. If one has fewer entries, the lookup throws and the whole request reports an
                // error.
                string[] optionalFilters = Context.Request["optionalFilters"].Split(new string[] { "|||" }, StringSplitOptions.None);
                string[] operatorfilters = Context.Request["operatorfilters"].Split(new string[] { "|||" }, StringSplitOptions.None);
                string[] comparatorfilters = Context.Request["comparatorfilters"].Split(new string[] { "|||" }, StringSplitOptions.None);
                string[] tableidfilters = Context.Request["tableidfilters"].Split(new string[] { "|||" }, StringSplitOptions.None);

                // Each value is a list of table id, filter value, operator, comparator and group
                // number, keyed by its flattened position.
                Dictionary<int, List<string>> newfiltersdic = new Dictionary<int, List<string>>();

                int newid = 0;
                // The group number advances once per request filter, not once per value, so every
                // value split out of one filter shares the same number.
                int currentsortorder = 1;
                for (i = 0; i < optionalFilters.Count(); i++)
                {
                    // Example: a filter "5@@@7" with operator "1" and group 3 yields two entries.
                    // The first is (table, "5", "1", comparator, "3") and the second is (table,
                    // "7", "2", comparator, "3").
                    var currentFilterGroup = optionalFilters[i].Split(new string[] { "@@@" }, StringSplitOptions.None);

                    // Without the "@@@" separator, Split returns one element and the filter is
                    // stored as a single entry with its own operator.
                    if (currentFilterGroup.Count() > 1)
                    {
                        int z = 0;
                        foreach (var customticketfield in currentFilterGroup)
                        {
                            List<string> newlist = new List<string>();
                            newlist.Add(tableidfilters[i]);
                            newlist.Add(customticketfield);
                            if (z == 0)
                                newlist.Add(operatorfilters[i]);
                            else
                                newlist.Add("2"); // Or
                            newlist.Add(comparatorfilters[i]);
                            newlist.Add(currentsortorder.ToString());
                            newfiltersdic.Add(newid, newlist);

                            newid++;
                            z++;
                        }
                    }
                    else
                    {
                        List<string> newlist = new List<string>();
                        newlist.Add(tableidfilters[i]);
                        newlist.Add(optionalFilters[i]);
                        newlist.Add(operatorfilters[i]);
                        newlist.Add(comparatorfilters[i]);
                        newlist.Add(currentsortorder.ToString());
                        newfiltersdic.Add(newid, newlist);

                        newid++;
                    }
                    currentsortorder++;
                }

                // The dictionary key is also written as filterorder, so the links record each
                // value's flattened position.
                foreach (var id in newfiltersdic.Keys)
                {
                    List<string> currentfilter = newfiltersdic[id];
                    // Entries with no table id are skipped; a table id that is not numeric makes
                    // the int.Parse below throw.
                    if (currentfilter[0] != "" && currentfilter[0] != null)
                    {
                        string filtertable = "";
                        string fieldname = "";

                        // Known FilterType values map to a fixed table and column. Any other
                        // number is taken as a custom field id and becomes the field name in
                        // htblticketcustomfield.
                        switch (int.Parse(currentfilter[0]))
                        {
                            case ((int)Enums.FilterType.Agent):
                                filtertable = "htblticket";
                                fieldname = "agentid";
                                break;
                            case ((int)Enums.FilterType.Watcher):
                                filtertable = "htblticketsubscribers";
                                fieldname = "userid";
                                break;
                            case ((int)Enums.FilterType.Team):
                                filtertable = "htblticketteam";
                                fieldname = "teamid";
                                break;
                            case ((int)Enums.FilterType.Priority):
                                filtertable = "htblticket";
                                fieldname = "priority";
                                break;
                            case ((int)Enums.FilterType.Type):
                                filtertable = "htblticket";
                                fieldname = "ticketstateid";
                                break;
                            case ((int)Enums.FilterType.Assets):
                                filtertable = "htblticketasset";
                                fieldname = "assetid";
                                break;
                            case ((int)Enums.FilterType.Source):
                                filtertable = "htblticket";
                                fieldname = "sourceid";
                                break;
                            case ((int)Enums.FilterType.Category):
                                filtertable = "htblticket";
                                fieldname = "tickettypeid";
                                break;
                            default:
                                filtertable = "htblticketcustomfield";
                                fieldname = currentfilter[0];
                                break;
                        }

                        // The cleanup below uses the summaryid captured before the row was
                        // replaced and runs again for each filter entry. It only removes links
                        // that belong to that old id.
                        int newfilterid = 0;
                        // Delete Filters
                        if (dtold.Rows.Count > 0)
                        DB.ExecuteNonQuery(@"DELETE FROM htblticketssummaryfilter WHERE summaryid = @p1", new IDbDataParameter[] { 
                                            DB.NewDBParameter("@p1", dtold.Rows[0]["summaryid"].ToString()) });

                        // The group number goes into "grouped", so values split from one request
                        // filter can be matched together. ExecuteInsert returns the new filter id
                        // through newfilterid.
                        DB.ExecuteInsert(@"INSERT htblticketsfilter (tablefilter, field, filtervalue, operator, comparator, grouped) VALUES (@p1, @p2, @p3, @p4, @p5, @p6)", 
                            out newfilterid,
                            DB.NewDBParameter("@p1", filtertable),
                            DB.NewDBParameter("@p2", fieldname),
                            DB.NewDBParameter("@p3", currentfilter[1]),
                            DB.NewDBParameter("@p4", currentfilter[2]),
                            DB.NewDBParameter("@p5", currentfilter[3]),
                            DB.NewDBParameter("@p6", currentfilter[4])
                            );

                        // Each filter is linked to the newly inserted summary, not to the old one.
                        DB.ExecuteNonQuery(@"INSERT htblticketssummaryfilter (summaryid, filterid, filterorder) VALUES (@p1,@p2,@p3)",
                            new IDbDataParameter[] { 
                                DB.NewDBParameter("@p1", newsummaryid), 
                                DB.NewDBParameter("@p2", newfilterid),
                                DB.NewDBParameter("@p3", id)
                            });
                    }
                }

                // The session copy, including the page column, is set before delegating. The
                // delegate's JsReturnObject then replaces reto as the reply.
                Context.Session["ticketssummary"] = dt;
                reto = HelpdeskActions.Ticketssummary();
            }
            catch (Exception ex)
            {
                // Any failure in parsing or in the database calls is logged, and its message is
                // returned in the JSON instead of being thrown to the client.
                ErrorLogging.LogToFile(ex);
                reto.Error = true;
                reto.Emsg = ex.Message;
            }
            // Both the success path and the error path end here with one JSON write.
            p.Response.Write(reto.GetJson());
        }

        /// <summary>
        /// Records the requested email against the current user in htblemailverification and
        /// replies with JSON.
        /// </summary>
        internal static void ValidateEmail()
        {
            HttpContext Context = HttpContext.Current;
            System.Web.UI.Page p = (System.Web.UI.Page)HttpContext.Current.Handler;
            GARTATRO.WS.Exclude.JsReturnObject reto = new GARTATRO.WS.Exclude.JsReturnObject();
            try
            {
                DB.ExecuteNonQuery(@"INSERT htblemailverification (userid, email) VALUES (@p1, @p2)",
                    new IDbDataParameter[] {
                        DB.NewDBParameter("@p1", User.Current().UserID),
                        DB.NewDBParameter("@p2", Context.Request["email"])
                    });

                // The flag is cleared only after the insert succeeds; a failed insert leaves the
                // session value as it was.
                Context.Session["askforemail"] = "0";
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex);
                reto.Error = true;
                reto.Emsg = ex.Message;
            }
            p.Response.Write(reto.GetJson());
        }

        /// <summary>
        /// Rebuilds the user's tab dictionary from htblsavedcustomfilters, with tab index keys
        /// starting at 0. It also builds a matching per-tab ticket count map.
        /// </summary>
        internal static void ExecuteSavedFilters(bool forceoverride)
        {
            var context = HttpContext.Current;

            // The TOP clause comes only from code, never from input. Example: a non-agent with
            // forceoverride false gets "SELECT DISTINCT TOP 1 *", while agents or forced calls get
            // every saved row.
            var filters = DB.ExecuteDataset(@"SELECT DISTINCT " + (!forceoverride && !User.Current().IsAgent() ? "TOP 1" : "") +
                " * FROM htblsavedcustomfilters WHERE userid = @p1 ORDER BY sortorder ASC", DB.NewDBParameter("@p1", User.Current().UserID));
            Dictionary<int, DataRow> ret = new Dictionary<int, DataRow>();
            // Keys are tab indexes as strings and values come from each saved row's "amount".
            // Default tabs created for agents get no entry here.
            Dictionary<string, int> tabId_ticket_count = new Dictionary<string, int>();

            // With no saved rows, only agents get default tabs; other users fall through and
            // receive one blank tab at the end.
            if (filters.Rows.Count == 0)
            {
                // An agent that have no saved filters
                // should have default filters

                if (User.Current().IsAgent())
                {
                    DataTable dt;
                    // Up to five filter ids are read. When none exist, default filters are created
                    // for the user and the query runs again.
                    dt = DB.ExecuteDataset("SELECT TOP 5 filterid FROM htblcustomticketfilters WHERE userid = @p1",
                        DB.NewDBParameter("@p1", User.Current().UserID));
                    if (dt.Rows.Count == 0)
                    {
                        //User does not have default filters.
                        HelpdeskUsersActions.AddDefaultCustomerFilters(int.Parse(User.Current().UserID.ToString()));
                        //Reload data after assigning new filters.
                        dt = DB.ExecuteDataset("SELECT TOP 5 filterid FROM htblcustomticketfilters WHERE userid = @p1",
                            DB.NewDBParameter("@p1", User.Current().UserID));
                    }

                    foreach (DataRow d in dt.Rows)
                    {
                        // Each key is the current maximum plus one, or 0 for the first, so the
                        // default tabs get consecutive indexes.
                        ret.Add(ret.Count > 0 ? ret.Keys.Max() + 1 : 0, AddSessionFilter(int.Parse(d["filterid"].ToString()), 0, 0, false, 0, 0, 0, 0, 0, 0, "", "", "", "", false, null));
                    }
                }
            }
            else
            {
                // cn limits how many saved rows are read, while dc counts only the tabs actually
                // kept and gives each its sortorder. Because cn is checked before it is
                // incremented, at most 31 rows are processed.
                int cn = 0;
                int dc = 0;
                foreach (DataRow row in filters.Rows)
                {
                    if (cn > 30) break;
                    cn++;

                    JavaScriptSerializer j = new JavaScriptSerializer();
                    // AddedRows[0] is the tab header (filter id, title, flags, dates, paging and
                    // sort). Each later row is a [type, itemid] pair.
                    JsReturnObject retobj = j.Deserialize<GARTATRO.WS.Exclude.JsReturnObject>(row["filterdata"].ToString());

                    // Rows with no header, a header shorter than 14 fields or an empty filter id
                    // are skipped and take no sortorder.
                    if (retobj.AddedRows.Count == 0 || retobj.AddedRows[0].Length < 14 || retobj.AddedRows[0][0] == "")
                        continue;
                    // A filter id found in htblcustomticketfilters is rebuilt from the database by
                    // AddSessionFilter. Otherwise the row is filled from the saved header fields.
                    DataTable trueTable = DB.ExecuteDataset(@"SELECT DISTINCT * FROM htblcustomticketfilters WHERE filterid = @p1", DB.NewDBParameter("@p1", retobj.AddedRows[0][0]));
                    // The extra columns give a row made with NewRow slots for page, the filters
                    // table, ignorefilters and sortorder.
                    trueTable.Columns.Add("page");
                    trueTable.Columns.Add("filters", typeof(System.Data.DataTable));
                    trueTable.Columns.Add("ignorefilters", typeof(bool));
                    trueTable.Columns.Add("sortorder", typeof(int));
                    DataRow tempRow = trueTable.NewRow();
                    if (trueTable.Rows.Count > 0)
                    {
                        tempRow = AddSessionFilter(int.Parse(retobj.AddedRows[0][0]), 0, 0, false, 0, 0, 0, 0, 0, 0, "", "", "", "", false, null);
                    }
                    else
                    {
                        tempRow["filterid"] = retobj.AddedRows[0][0];
                        tempRow["title"] = retobj.AddedRows[0][1];
                        // Header fields from index 15 on are optional; each falls back to a
                        // default when the header is too short.
                        tempRow["agents"] = retobj.AddedRows[0].Length > 15 ? retobj.AddedRows[0][15] : "";
                        tempRow["clients"] = retobj.AddedRows[0].Length > 16 ? retobj.AddedRows[0][16] : "";
                        tempRow["flagged"] = retobj.AddedRows[0][2];
                        // The date strings are read by position: characters 0-1 are the day, 2-3
                        // the month and 4-7 the year. An empty string stores DBNull.
                        tempRow["datefrom"] = retobj.AddedRows[0][3] == "" ? DBNull.Value : (object)new DateTime(int.Parse(retobj.AddedRows[0][3].Substring(4, 4)), int.Parse(retobj.AddedRows[0][3].Substring(2, 2)), int.Parse(retobj.AddedRows[0][3].Substring(0, 2)));
                        tempRow["dateto"] = retobj.AddedRows[0][4] == "" ? DBNull.Value : (object)new DateTime(int.Parse(retobj.AddedRows[0][4].Substring(4, 4)), int.Parse(retobj.AddedRows[0][4].Substring(2, 2)), int.Parse(retobj.AddedRows[0][4].Substring(0, 2)));
                        tempRow["spam"] = retobj.AddedRows[0][5];
                        tempRow["slaovertime"] = retobj.AddedRows[0][6];
                        tempRow["assigned"] = retobj.AddedRows[0][7];
                        tempRow["unassigned"] = retobj.AddedRows[0][8];
                        tempRow["related"] = retobj.AddedRows[0][9];
                        tempRow["subscribed"] = retobj.AddedRows[0][10];
                        tempRow["top"] = retobj.AddedRows[0][11];
                        tempRow["page"] = retobj.AddedRows[0][12];
                        tempRow["order"] = retobj.AddedRows[0][13];
                        int newsorting; 
                        int.TryParse(retobj.AddedRows[0].Length > 14 ? retobj.AddedRows[0][14] : "", out newsorting);
                        // A missing or unparsable value leaves newsorting at 0. Anything outside 1
                        // to 11 becomes 1, so "12" and "" both give 1 while "7" stays 7.
                        tempRow["sort"] = (newsorting > 11 || newsorting < 1) ? 1 : newsorting;
                        tempRow["search"] = retobj.AddedRows[0].Length > 17 ? retobj.AddedRows[0][17] : "";
                        tempRow["agentinit"] = retobj.AddedRows[0].Length > 18 ? retobj.AddedRows[0][18] : "false";
                        // Only a case-insensitive "true" sets these flags; any other text or a
                        // missing field gives false.
                        tempRow["ignorefilters"] = retobj.AddedRows[0].Length > 19 ? retobj.AddedRows[0][19].ToLower() == "true" : false;
                        tempRow["unanswered"] = retobj.AddedRows[0].Length > 20 ? retobj.AddedRows[0][20].ToLower() == "true" : false;

                        // One row per saved filter pair, with type and itemid stored as strings.
                        DataTable filtertable = new DataTable();
                        filtertable.Columns.Add("type");
                        filtertable.Columns.Add("itemid");

                        // shownotread becomes true once the default shown fields have been added.
                        // After that, items in type "8" rows are no longer taken with their own
                        // prefix.
                        bool shownotread = false;
                        bool hasshowntype = false;

                        // hasNoExtraShow is set when a type "8" item is shorter than two
                        // characters or does not start with '1' or '2'.
                        bool hasNoExtraShow = false;
                        // The first pass only inspects type "8" rows to set the flags that the
                        // second pass relies on.
                        for (int i = 1; i < retobj.AddedRows.Count; i++)
                        {
                            if (retobj.AddedRows[i][0] == "8")
                            {
                                hasshowntype = true;
                                string[] shownitems = retobj.AddedRows[i][1].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string shownitem in shownitems)
                                {
                                    if (shownitem.Length < 2 || (shownitem[0] != '2' && shownitem[0] != '1'))
                                    {
                                        hasNoExtraShow = true;
                                        break;
                                    }
                                }
                            }
                        }

                        // Non-"8" rows are copied as they are. At the last row, or at any type "8"
                        // row, the defaults from ReviewShownFields are appended once if no type
                        // "8" row exists or one held an item of another form.
                        for (int i = 1; i < retobj.AddedRows.Count; i++)
                        {
                            if (retobj.AddedRows[i][0] != "8")
                            {
                                DataRow filter = filtertable.NewRow();
                                filter["type"] = retobj.AddedRows[i][0];
                                filter["itemid"] = retobj.AddedRows[i][1];
                                filtertable.Rows.Add(filter);
                            }

                            if (!shownotread)
                            {
                                // When the header is the only row this loop body never runs, so no
                                // defaults are added at this stage.
                                if (i + 1 == retobj.AddedRows.Count || retobj.AddedRows[i][0] == "8")
                                {
                                    if (hasNoExtraShow || !hasshowntype)
                                    {
                                        List<string> shownlist = new List<string>();
                                        HelpdeskActions.ReviewShownFields(ref shownlist, int.Parse(retobj.AddedRows[0][0]));

                                        foreach (string s in shownlist)
                                        {
                                            DataRow filter = filtertable.NewRow();
                                            filter["type"] = "8";
                                            filter["itemid"] = s;
                                            filtertable.Rows.Add(filter);
                                        }
                                        shownotread = true;
                                    }
                                }
                            }
                            
                            if (retobj.AddedRows[i][0] == "8")
                            {
                                string[] shownitems = retobj.AddedRows[i][1].ToString().Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string s in shownitems)
                                {
                                    // Add new field filters.
                                    if (!shownotread && s[0] != '2' && s.Length > 1)
                                    {
                                        int tmp = int.Parse(s.Substring(1));
                                        // The upper bound is the largest FilterType value, so tmp
                                        // must fall between 0 and that value inclusive.
                                        if (tmp > -1 && tmp < Enum.GetValues(typeof(Enums.FilterType)).Cast<int>().Max() + 1)
                                        {
                                            DataRow filter = filtertable.NewRow();
                                            filter["type"] = "8";
                                            filter["itemid"] = s;
                                            filtertable.Rows.Add(filter);
                                        }
                                    }
                                    else if (!shownotread && s[0] == '2' && s.Length > 1)
                                    {
                                        // Items starting with '2' name a custom field by the
                                        // digits after the prefix and are kept only if that field
                                        // is in the cache.
                                        if (Controllers.HDCustomFieldController.ExistsInCache(int.Parse(s.Substring(1))))
                                        {
                                            DataRow filter = filtertable.NewRow();
                                            filter["type"] = "8";
                                            filter["itemid"] = s;
                                            filtertable.Rows.Add(filter);
                                        }
                                    }
                                    else
                                    {
                                        // This branch is reached for every item once shownotread
                                        // is true. The whole item is read as a custom field id and
                                        // stored with a "2" prefix, so "45" becomes "245" when
                                        // field 45 is cached.
                                        if (Controllers.HDCustomFieldController.ExistsInCache(int.Parse(s)))
                                        {
                                            DataRow filter = filtertable.NewRow();
                                            filter["type"] = "8";
                                            filter["itemid"] = "2" + s;
                                            filtertable.Rows.Add(filter);
                                        }
                                    }
                                }
                            }
                        }
                        if (filtertable.Rows.Count > 0)
                        {
                            // If filter "notread" or "unanwered" does not exist
                            if (!filtertable.AsEnumerable().Any(a => (a["type"] + "" == "8" && a["itemid"] + "" == "2-2") || (a["type"] + "" == "8" && a["itemid"] + "" == "2-1")))
                            {
                                // CopyToDataTable throws when its source has no rows, so the table
                                // is cleared instead when no row would survive.
                                if (filtertable.AsEnumerable().Any(a => a["type"] + "" != "8" || int.Parse((string)a["itemid"]) >= 0))
                                {
                                    // Type "8" rows whose itemid parses to a negative number are
                                    // removed; every other row is kept.
                                    filtertable = filtertable.AsEnumerable().Where(a => a["type"] + "" != "8" || int.Parse((string)a["itemid"]) >= 0).CopyToDataTable();
                                }
                                else
                                {
                                    filtertable.Rows.Clear();
                                }

                                List<string> shownlist = new List<string>();
                                if (!filtertable.AsEnumerable().Any(a => a["type"] + "" == "8")) // the tab's own shown columns stand: the defaults only where it has none
                                HelpdeskActions.ReviewShownFields(ref shownlist, int.Parse(retobj.AddedRows[0][0]));

                                foreach (string s in shownlist)
                                {
                                    DataRow filter = filtertable.NewRow();
                                    filter["type"] = "8";
                                    filter["itemid"] = s;
                                    filtertable.Rows.Add(filter);
                                }
                            }
                        }
                       
                        
                        // The rebuilt filter table is stored in the row's "filters" column for
                        // this tab.
                        tempRow["filters"] = filtertable;

                    }

                    // Tabs are numbered in the order kept, so rows skipped earlier leave no gaps
                    // in sortorder.
                    tempRow["sortorder"] = dc++;

                    int num = ret.Count == 0 ? 0 : ret.Keys.Max() + 1;
                    ret.Add(num, tempRow);
                    // The (int) cast requires the saved row's "amount" column to hold an int
                    // value.
                    tabId_ticket_count.Add(num.ToString(), (int)row["amount"]);

                }
               

            }

            // The lock is held while Tabs is replaced. A user left with no tabs gets one blank tab
            // for filter 0, so Tabs is never stored empty.
            lock (User.Current().TabsLock)
            {
                if (ret.Count == 0)
                {
                    ret.Add(0, AddSessionFilter(0, 0, 0, false, 0, 0, 0, 0, 0, 0, "", "", "", "", false, null));
                }
                User.Current().Tabs = ret;
            }
            // Ticket counts use a separate lock from Tabs, so the two replacements are not atomic
            // with each other.
            lock (User.Current().Cache.TabTicketCount_lock)
            {
                User.Current().Cache.TabTicketCount = tabId_ticket_count;
            }


            // SaveFilterTabs is called only after both the Tabs and the ticket count replacements
            // have completed.
            SaveFilterTabs();
        }

        /// <summary>
        /// Snoozes the reminder given by "eid" for "min" minutes for the current agent, then sets
        /// the session cache-update flag and replies with JSON.
        /// </summary>
        static void handleSnoozing()
        {
            HttpContext Context = HttpContext.Current;
            System.Web.UI.Page p = (System.Web.UI.Page)HttpContext.Current.Handler;
            GARTATRO.WS.Exclude.JsReturnObject reto = new GARTATRO.WS.Exclude.JsReturnObject();
            try
            {
                // A non-numeric "eid" or "min" throws here, so nothing is snoozed and the reply
                // carries the error.
                int reminderId = int.Parse(Context.Request["eid"]);
                int min = int.Parse(Context.Request["min"]);

                EventReminderController.SnoozeReminder(reminderId, User.Current().AgentID, min);

                // The flag is set only after SnoozeReminder returns without throwing.
                Context.Session["hdcacheupdate"] = true;
                WebUser wu = ((Dictionary<string, WebUser>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.WebUsers))[Context.Session.SessionID];
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex);
                reto.Error = true;
                reto.Emsg = ex.Message;
            }
            p.Response.Write(reto.GetJson());
        }
    }
}
