/*
 * Builds, runs and renders the ticket list query for the current user, and returns a
 * JsReturnObject holding a row count, HTML rows and a list of rows to drop. The WHERE clause comes
 * either from a saved tab row in User.Current().Tabs (firstrun) or from posted form fields. Both
 * paths append text to the same query string and the same parameter list, and the shared counter
 * count keeps parameter names distinct. Agents without the all-tickets permission then get a team
 * limitation, and a non-empty search string limits ticket ids to those returned by
 * TicketSearchIndex.Search. Depending on countonly, the full select runs and is paged in memory,
 * or a lighter COUNT query runs over the same conditions, and when firstrun is false the result is
 * also written as JSON to the response.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.Mail;
using System.Web.SessionState;
using System.Xml.Linq;
using System.Xml.XPath;
using HtmlAgilityPack;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers;
using Lucene.Net.Search;
using Lucene.Net.Util;
using Lucene.Net.Store;
using GARTATRO.Enums;
using GARTATRO.Models;
using GARTATRO.WS;
using GARTATRO.WS.Exclude;
using System.Globalization;
using GARTATRO.Controllers;
using System.Web.Configuration;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// update marks an incremental refresh: only new or changed rows are rendered, and
        /// ErrorType lists the ticket ids the client holds that are no longer on the page. firstrun
        /// reads criteria from the saved tab filterid instead of the request and skips the response
        /// write. countonly skips row loading and rendering and only fills Emsg with the count.
        /// </summary>
        public static JsReturnObject AllTickets(bool update, bool firstrun = false, int filterid = 0, bool countonly = false)
        {
            // Collects everything the client receives: Emsg carries "count,pageb" or an error
            // message, AddedRows the header and row HTML, and ErrorType the ids to remove or
            // "known" for a recognised error.
            var jsreturnObject = new JsReturnObject();

            var serializer = new JavaScriptSerializer();
            var cur = HttpContext.Current;
            // The handler is cast to Page only so the JSON can be written through its Response at
            // the end; a handler of another type makes this cast throw before the try block is
            // entered.
            var p = (Page)cur.Handler;

            // True for every non-agent and for agents lacking Permission.AccessAllTickets; for
            // agents it later triggers the team limitation, and it is also passed on to the search
            // index.
            var agentCantSeeAllTickets = (!User.Current().IsAgent() || !User.Current().IsInRole(Permission.AccessAllTickets));

            // The same flag selects LIKE escaping. On SQL Server, _, % and [ are wildcards and
            // each one found is wrapped in brackets, so "50%" becomes "50[%]". Other databases
            // escape only % with a backslash, which matches the ESCAPE '\' clauses added to those
            // LIKE conditions.
            var isSqlServer = (bool)HttpContext.Current.Application["IsSqlServer"];
            //regex filter for special sql server characters and wildcard
            var regexFilter = isSqlServer == true ? new Regex(@"[_%\[]") : new Regex(@"[%]");
                
            try
            {
                // These flags record whether a usable bound was found; from and to only matter
                // when their flag is true, and otherwise the wide defaults bound near the end are
                // used.
                var datefrom = false;
                var dateto = false;

                var from = new DateTime();
                var to = new DateTime();

                // Holds only the WHERE part; the SELECT or COUNT head is prepended later, so every
                // condition appended to it must start with " AND " or be the opening WHERE.
                var query = "";               

                // param is shared by every branch. count numbers the @pusr, @p and @pf parameters
                // and is also passed by reference to GetTeamLimitation, so its parameters continue
                // the sequence instead of reusing names.
                var param = new List<IDbDataParameter>();
                var count = 0;
                var filter = new Dictionary<FilterType, Dictionary<string, string>>();               
                var filterRows = new DataTable();

                // topb is the page size and skip the number of rows dropped before a page is
                // taken; pageb becomes the second part of Emsg and is set to "-1" when no
                // narrowing criterion was chosen.
                var topb = 0;
                var skip = 0;
                var pageb = "0";
                var filteragents = new List<string>();
                var filterclients = new List<string>();

                DataRow temprow;
                var del = new Dictionary<int, DataRow>();


                // A detached empty row stands in until a saved tab is copied into it; n is only
                // read when firstrun is true.
                DataRow n = new DataTable().NewRow();

                // These flags record which joined tables the conditions reference, so the main
                // select and the COUNT query add the htblusers_1, htblagents_lastnote or htblusers
                // joins only when they are needed.
                bool regularsearch = false;
                bool usersearch = false;
                bool clientsearch = false;

                var teams = new List<int>();
                var agents = new List<string>();
               
                // Custom field definitions keyed by field id. They are used to validate saved
                // filter field ids, to choose date parsing and MultiSelect handling, and to label
                // custom columns in the header.
                Dictionary<int, HDCustomField> hdcfs = HDCustomFieldController.GetClonedCachedCustomFields();

                // Column codes for the grid: the first character is '1' for a built-in FilterType
                // id or '2' for a custom field id, followed by the number, as read by the header
                // loop and by BuildTicketRow.
                List<string> addedCustomFields = new List<string>();

                if (firstrun)
                {
                    // The tab dictionary is read under the user's TabsLock. An unknown filterid
                    // falls back to tab 0, which must then exist, because del[filterid] is read
                    // right after.
                    lock (User.Current().TabsLock)
                    {
                        del = User.Current().Tabs;
                         if (!del.ContainsKey(filterid))
                         {
                             filterid = 0;
                         }
                        
                        # region this needs to be cloned since its accessed outside of the lock
                        // else a crush wil occure because the dictionary was modified elsewhere
                        n = del[filterid].Table.NewRow();
                        // Cloning ItemArray copies the array of values, so later reads of n do not
                        // touch the shared row. Objects held in it, such as the filters DataTable,
                        // are still the same references, which is why filterRows is rebuilt below.
                        n.ItemArray = del[filterid].ItemArray.Clone() as object[];
                        #endregion
                    }
                }

                else if ((HttpContext.Current.Request["fid"] != null))
                {
                    // A missing or non-numeric fid leaves filterid at 0, because TryParse writes 0
                    // on failure.
                    int.TryParse(HttpContext.Current.Request["fid"], out filterid);
                }

                // Bound to @lastupdated for the needsupdate column. It keeps this value unless an
                // update request posts a parsable lastupdated, so on other requests every ticket
                // updated after it reports needsupdate = 1.
                var dt = new DateTime(1900, 1, 1);

                // True when search text is present. That switches on the full-text lookup, limits
                // the ticket ids and highlights matches in the rendered rows.
                var untildatecheck = firstrun ? n["search"].ToString() != "" : cur.Request["search"] != "";

                if (firstrun)
                {
                    query = "";
                    // Every condition below is appended as " AND ...", which gives " WHERE  AND
                    // ..."; the leading AND is stripped just before execution.
                    query += " WHERE ";
                    
                    #region datecheck number 1
                    // Saved dates that fail DateTime.TryParse leave the flag false, so no date
                    // condition is written and the defaults near the end keep the range open.
                    datefrom = DateTime.TryParse(n["datefrom"].ToString(), out from);
                    dateto = DateTime.TryParse(n["dateto"].ToString(), out to);

                    if (datefrom)
                    {
                        query += " AND htblticket.[date] >= @datefrom";
                    }

                    if (dateto)
                    {
                        query += " AND htblticket.[date] <= @dateto";
                    }
                    #endregion                    

                    // A non-agent sees only tickets they created or are linked to through
                    // htblticketuserrelation; this condition is added whatever other criteria are
                    // set.
                    if (!User.Current().IsAgent())
                    {
                        query += " AND (htblticket.fromuserid=@userid OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @userid))";
                    }

                    #region checks if block
                    var checks = "";
                    // The "1" test comes first because bool.Parse accepts only True or False text
                    // and would throw on "1"; the || short-circuits before the parse in that case.
                    if (n["related"].ToString() == "1" || bool.Parse(n["related"].ToString()) == true)
                    {
                        // The four ownership options are ORed inside one group. The first option
                        // set opens " AND (", later ones add " OR ", and the group is closed once
                        // after the last option. With related and unassigned both set this yields
                        // " AND (htblticket.agentid = @agentid OR ... OR htblticket.agentid IS
                        // NULL OR htblticket.agentid = '0')".
                        checks = checks + (checks == "" ? " AND (" : " OR ")
                                + "htblticket.agentid = @agentid OR htblticket.fromuserid= @userid OR htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @agentid AND ticketid IS NOT NULL) OR htblticket.ticketid IN (SELECT ticketid FROM htblnotes WHERE userid = @userid)";
                    }

                    if (n["assigned"].ToString() == "1" || bool.Parse(n["assigned"].ToString()) == true)
                    {
                        checks = checks + (checks == "" ? " AND (" : " OR ") + "htblticket.agentid = @agentid ";
                    }

                    if (n["unassigned"].ToString() == "1" || bool.Parse(n["unassigned"].ToString()) == true)
                    {
                        checks = checks + (checks == "" ? " AND (" : " OR ") + "htblticket.agentid IS NULL OR htblticket.agentid = '0'";
                    }

                    if (n["subscribed"].ToString() == "1" || bool.Parse(n["subscribed"].ToString()) == true)
                    {
                        checks = checks + (checks == "" ? " AND (" : " OR ") + "htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @agentid AND ticketid IS NOT NULL)";
                    }

                    query += checks == "" ? "" : checks + ")";
                    #endregion

                    #region overtime, agent initiated and spam
                    // Keeps tickets with an SLA whose deadline has passed. resolvecalc picks
                    // slainitial or slaresolved, and the deadline minus a reference time is
                    // compared with SQL Server's datetime base of 1900-01-01, so a smaller value
                    // means a negative remainder. For tickets in state 1, the history row's date
                    // replaces GETDATE() as the reference time.
                    if (bool.Parse(n["slaovertime"].ToString()) == true)
                    {
                        query += " AND (htblticket.slaname != '' AND htblticket.slaname IS NOT NULL AND CASE WHEN htblticket.resolvecalc = 0 THEN (CASE WHEN htblticket.ticketstateid = 1 THEN (htblticket.slainitial - htblhistory.date) ELSE (htblticket.slainitial - GETDATE()) END) ELSE (CASE WHEN htblticket.ticketstateid = 1 THEN (htblticket.slaresolved - htblhistory.date) ELSE (htblticket.slaresolved - GETDATE()) END) END < '1900-01-01 00:00:00.000')";
                        // Tickets in state 1 qualify only when their current history row has
                        // typeid 1 or 30 and itself records state 1; tickets in any other state
                        // pass this test.
                        query += " AND (htblticket.ticketstateid <> 1 OR ((htblhistory.typeid = 1 OR htblhistory.typeid = 30) AND htblhistory.ticketstateid = 1))";
                    }

                    if (n["agentinit"].ToString() == "1" || bool.Parse(n["agentinit"].ToString()) == true)
                    {
                        query += " AND htblticket.agentinitiated = 1";
                    }

                    // Spam handling is exclusive: with the option set only spam tickets are shown,
                    // otherwise spam tickets are hidden, so this block adds a condition in both
                    // cases.
                    if (bool.Parse(n["spam"].ToString()) == true)
                    {
                        query += " AND htblticket.spam = 1";
                    }
                    else
                    {
                        query += " AND htblticket.spam <> 1";
                    } 
                    #endregion

                    // The column test lets saved rows without an unanswered column skip the
                    // condition instead of throwing. The condition keeps tickets not created by
                    // their own agent, not in state 4, and whose last note came from the creator
                    // or from a user with no agent record. regularsearch makes the joins for these
                    // tables appear in both queries.
                    if (n.Table.Columns.Contains("unanswered") && bool.Parse(n["unanswered"].ToString()) == true)
                    {
                        regularsearch = true;
                        query += " AND ((htblagents.userid IS NULL OR htblticket.fromuserid <> htblagents.userid) AND htblticket.ticketstateid <> 4 AND (htblticket.fromuserid = htblticket.userid_lastnote OR htblagents_lastnote.agentid IS NULL))";
                    }

                    #region flags block
                    // "1" keeps flagged tickets, "2" flagged tickets whose flag date has passed,
                    // and "3" unflagged tickets; any other value adds nothing.
                    switch (n["flagged"].ToString())
                    {
                        case "1":
                            query += " AND htblticket.flagged = 1";
                            break;
                        case "2":
                            query += " AND htblticket.flagged = 1 AND GETDATE() > htblticket.flaggeddate";
                            break;
                        case "3":
                            query += " AND htblticket.flagged = 0";
                            break;
                    }                        
                    #endregion


                    string agentsquery = "";

                    // Agent names are stored joined by "//". Each non-empty name becomes a LIKE on
                    // the assigned agent's user name with % on both sides, and the names are ORed.
                    // For "Ann//Bob" with count at 0 this gives "(htblusers_1.name LIKE @pusr0) OR
                    // (htblusers_1.name LIKE @pusr1)" bound to "%Ann%" and "%Bob%", and count ends
                    // at 2.
                    if (n["agents"].ToString() != "")
                    {
                        usersearch = true; 
                        foreach (var a in (n["agents"].ToString()).Split(new string[1]{"//"}, StringSplitOptions.None))
                        {
                            if (a != "")
                            {
                                if (agentsquery != "")
                                {
                                    agentsquery += " OR";
                                }
                                agentsquery += " (htblusers_1.name LIKE @pusr" + count + ")";
                                param.Add(DB.NewDBParameter("@pusr" + count, "%" + a + "%"));

                                count++;
                            }
                        }

                        query += " AND (" + agentsquery + ")";
                    }

                    // The string is reused for clients, and count keeps increasing, so the client
                    // parameters do not repeat the agent parameter names.
                    agentsquery = "";

                    if (n["clients"].ToString() != "")
                    {
                        clientsearch = true; 
                        foreach (var a in (n["clients"].ToString()).Split(new string[1]{"//"}, StringSplitOptions.None))
                        {
                            if (a != "")
                            {
                                if (agentsquery != "")
                                {
                                    agentsquery += " OR";
                                }
                                // A client name matches either the ticket's creator or any user
                                // linked to the ticket through htblticketuserrelation; both tests
                                // share the one parameter.
                                agentsquery += " ( htblusers.name LIKE @pusr" + count + ")";
                                agentsquery += " OR ( htblticket.ticketid IN (SELECT htblticketuserrelation.ticketid FROM htblticketuserrelation INNER JOIN htblusers ON htblusers.userid = htblticketuserrelation.userid WHERE htblusers.name LIKE @pusr" + count + "))";
                                param.Add(DB.NewDBParameter("@pusr" + count, "%" + a + "%"));

                                count++;
                            }
                        }

                        query += " AND (" + agentsquery + ")";
                    }

                    #region retrieve and populate filters
                    ////////POPULATE DATATABLE

                    filterRows = (n["filters"] as DataTable).Clone();
                    // DataTable.Clone copies only the schema, so the saved filter rows are copied
                    // one by one into a table owned by this request.
                    foreach (DataRow r in (n["filters"] as DataTable).Rows)
                    {
                        temprow = filterRows.NewRow();
                        temprow.ItemArray = r.ItemArray;
                        filterRows.Rows.Add(temprow);                        
                    }
                    
                    #endregion

                    // tempfilters collects the conditions of one filter group. q is the index of
                    // the next unprocessed filter row and also the suffix of its parameter names,
                    // and hiddenq numbers the extra @pfa parameters added for non-agents.
                    var tempfilters = "";
                    var q = 0;
                    var hiddenq = 0;

                    // Filter rows are consumed in enum order, which relies on the rows being
                    // sorted by type. For each enum value, rows from q onward join the current
                    // group until a row of a higher type appears; the group is then written as "
                    // AND (...)" and the next value starts there. Rows of types [0,0,1] give
                    // "(htblticket.ticketstateid = @pf00 OR htblticket.ticketstateid = @pf01)" on
                    // value 0, and the type 1 row forms a group flushed after the loop.
                    foreach (FilterType fi in Enum.GetValues(typeof(FilterType)))
                    {
                        if (fi != FilterType.Client && fi != FilterType.Agent)
                        {
                            for (var i = q; i < filterRows.Rows.Count; i++)
                            {
                                FilterType ft = (FilterType)int.Parse(filterRows.Rows[i]["type"].ToString());
                                if ((int)fi < int.Parse(filterRows.Rows[i]["type"].ToString()))
                                {
                                    if (tempfilters != "")
                                    {
                                        query += " AND (" + tempfilters + ")";
                                    }
                                    tempfilters = "";
                                    break;
                                }

                                else
                                {
                                    // ShownCustomField rows have no case in the switch below.
                                    // Their itemid is a "|"-separated list of column codes, and
                                    // those codes are appended to addedCustomFields.
                                    if (fi == FilterType.ShownCustomField)
                                    {
                                        string[] shownFields = filterRows.Rows[i]["itemid"].ToString().Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                                        foreach (string shfid in shownFields)
                                        {
                                            addedCustomFields.Add(shfid);
                                        }

                                    }

                                    if (tempfilters != "")
                                    {
                                        // Within a group, custom field conditions are joined by
                                        // AND, so a ticket must match every field filter, while
                                        // rows of the other types are alternatives joined by OR.
                                        tempfilters += fi == FilterType.CustomField ? " AND " : " OR ";
                                    }

                                    switch (ft)
                                    {
                                        case FilterType.State:
                                            // Parameter names join the type number and q, so a row
                                            // of type 0 at q 0 is "@pf00" and a row of type 1 at q
                                            // 2 is "@pf12"; the value itself is bound after the
                                            // switch.
                                            tempfilters += "htblticket." + "ticketstateid = @pf" + (int)ft + q;
                                            break;
                                        case FilterType.Type:
                                            tempfilters += "htblticket." + "tickettypeid = @pf" + (int)ft + q;
                                            break;
                                        case FilterType.Priority:
                                            tempfilters += "htblticket." + "priority = @pf" + (int)ft + q;
                                            break;
                                        case FilterType.Team:
                                            tempfilters += "htblticketteam." + "teamid = @pf" + (int)ft + q;
                                            break;
                                        case FilterType.Source:
                                            tempfilters += "htblticket." + "sourceid = @pf" + (int)ft + q;
                                            break;
                                        case FilterType.CustomField:
                                            // A custom field filter row stores "fieldid|||value".
                                            // "No Value" matches empty or NULL data, "Filled In"
                                            // matches any non-empty data, and any other value is
                                            // matched with LIKE.
                                            string[] cffilterdata = filterRows.Rows[i]["itemid"].ToString().Split(new string[] { "|||" }, StringSplitOptions.None);
                                            if (cffilterdata.Length > 0 && hdcfs.ContainsKey(int.Parse(cffilterdata[0]))) // Make sure the custom field ID is valid (something may have been deleted or otherwise).
                                            {
                                                int cfid = int.Parse(cffilterdata[0]);
                                                // A row without "|||" has no value part and is
                                                // treated as empty text, which matches any non-NULL
                                                // stored data through LIKE '%%'.
                                                string cvalue = cffilterdata.Count() == 1 ? "" : cffilterdata[1];
                                                if (cvalue != "No Value")
                                                {
                                                    if (cvalue != "Filled In")
                                                    {
                                                        DateTime temp;
                                                        switch (hdcfs[cfid].Type)
                                                        {
                                                            case CustomFieldType.Date:
                                                                // Date values typed in the user's DateFormat are
                                                                // reparsed and rewritten with DateTime.ToString(),
                                                                // the current culture's default format, before
                                                                // matching. DateTime fields expect the same format
                                                                // followed by " HH:mm", and text that fails to parse
                                                                // is matched as typed.
                                                                if (DateTime.TryParseExact(cvalue.Trim(), User.Current().DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out temp))
                                                                {
                                                                    cvalue = temp.ToString();
                                                                }
                                                                break;

                                                            case CustomFieldType.DateTime:
                                                                if (DateTime.TryParseExact(cvalue.Trim(), (User.Current().DateFormat + " HH:mm"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out temp))
                                                                {
                                                                    cvalue = temp.ToString();
                                                                }
                                                                break;
                                                        }
                                                        // Single-value fields use one LIKE with the escaped
                                                        // text between % signs, so "5%" on SQL Server is
                                                        // searched as "%5[%]%".
                                                        if (hdcfs[cfid].Type != CustomFieldType.MultiSelect)
                                                        {
                                                            tempfilters += "htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pf" + (int)ft + q + " AND data LIKE @pfd" + (int)ft + q + (!(bool)HttpContext.Current.Application["IsSqlServer"] ? " ESCAPE '\\'" : "") + ")";
                                                            param.Add(DB.NewDBParameter("@pf" + (int)ft + q, cfid));
                                                            param.Add(DB.NewDBParameter("@pfd" + (int)ft + q, "%" + (cvalue.Length > 0 ? (isSqlServer ? regexFilter.Replace(cvalue, "[$&]") : regexFilter.Replace(cvalue, "\\$&")) : "") + "%"));
                                                        }
                                                        else
                                                        {
                                                            // MultiSelect values are split on commas, and every
                                                            // part must appear in the same data value. Each part
                                                            // adds " data LIKE @pf... AND ", and the trailing
                                                            // AND is removed before the bracket is closed, so
                                                            // two parts give " AND ( data LIKE ...0 AND  data
                                                            // LIKE ...1 )".
                                                            StringBuilder cfsb = new StringBuilder();
                                                            List<string> data = cvalue.Split(',').ToList();
                                                            int i2 = 0;
                                                            if (data.Count > 0)
                                                            {
                                                                cfsb.Append(" AND (");
                                                            }
                                                            foreach (string d in data)
                                                            {
                                                                cfsb.Append(" data LIKE @pf" + (int)ft + (q + 1) + i2 + (!(bool)HttpContext.Current.Application["IsSqlServer"] ? " ESCAPE '\\'" : "") + " AND ");
                                                                param.Add(DB.NewDBParameter("@pf" + (int)ft + (q + 1) + i2, "%" + (d.Length > 0 ? (isSqlServer ? regexFilter.Replace(d, "[$&]") : regexFilter.Replace(d, "\\$&")) : "") + "%"));
                                                                i2++;
                                                            }
                                                            if (data.Count > 0)
                                                            {
                                                                // Remove(Length - 5, 4) cuts " AND" out of the
                                                                // trailing " AND ", keeping its final space before
                                                                // ')' is appended.
                                                                cfsb.Remove(cfsb.Length - 5, 4);
                                                                cfsb.Append(')');
                                                            }
                                                            // The field id is bound under its own @pfct name,
                                                            // separate from the per-part data parameters.
                                                            tempfilters += "htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pfct" + (int)ft + q + cfsb.ToString() + ") ";
                                                            param.Add(DB.NewDBParameter("@pfct" + (int)ft + q, cfid));
                                                        }

                                                        
                                                    }
                                                    else
                                                    {
                                                        // "Filled In" requires a stored row for the field
                                                        // whose data is non-empty and not NULL.
                                                        tempfilters += "htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pf" + (int)ft + q + " AND (data NOT LIKE '' AND data IS NOT NULL))";
                                                        param.Add(DB.NewDBParameter("@pf" + (int)ft + q, cfid));
                                                    }
                                                }
                                                else
                                                {
                                                    // "No Value" only matches tickets that have a stored
                                                    // row for the field with empty or NULL data.
                                                    tempfilters += "htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pf" + (int)ft + q + " AND (data = '' or data IS NULL))";
                                                    param.Add(DB.NewDBParameter("@pf" + (int)ft + q, cfid));
                                                }
                                            }
                                            break;
                                    }

                                    // Custom field rows bind their own parameters above; every
                                    // other row binds its itemid under the name written in the
                                    // switch.
                                    if (ft != FilterType.CustomField)
                                    {
                                        param.Add(DB.NewDBParameter("@pf" + (int)ft + q, filterRows.Rows[i]["itemid"]));
                                    }
                                    // q advances once per consumed row, so the parameter names of
                                    // every row differ, even within one group.
                                    q++;
                                }

                                // For non-agents these extra terms are added once per consumed
                                // row, each time with new @pfa names taken from hiddenq.
                                if ( ! User.Current().IsAgent() )
                                {
                                    if (ft == FilterType.Type)
                                    {
                                        // Non-agents also match the ticket types that admins marked invisible
                                        lock (CacheController.GetFromCache(CacheItem.TicketTypes_lock)) // For accessing TicketTypeController.GetClonedCachedTicketTypes()
                                        {
                                            // The lock object from the cache guards the call that
                                            // returns the cached ticket types; only types with
                                            // Enabled false are added.
                                            var getpaid = TicketTypeController.GetClonedCachedTicketTypes().AsEnumerable().Where(k => k.Value.Enabled == false).ToList();

                                            foreach (var tt in getpaid)
                                            {
                                                if (tempfilters != "")
                                                {
                                                    tempfilters += " OR ";                               
                                                }

                                                tempfilters += "htblticket.tickettypeid = @pfa" + (int)ft + hiddenq;
                                                param.Add(DB.NewDBParameter("@pfa" + (int)ft + hiddenq, tt.Value.TicketTypeID));
                                                hiddenq++;
                                            }
                                        }
                                    }

                                    // Enum value 0 is the group whose conditions use
                                    // ticketstateid; state visibility is read without the ticket
                                    // type lock.
                                    if ((int)ft == 0)
                                    {
                                        var getdiable = StateController.GetClonedCachedStates().AsEnumerable().Where(k => k.Value.Visibility == false).ToList();

                                        // Non-agents also match the states that are marked invisible
                                        foreach (var tt in getdiable)
                                        {
                                            if (tempfilters != "")
                                            {
                                                tempfilters += " OR ";
                                            }

                                            tempfilters += "htblticket." + "ticketstateid = @pfa" + (int)ft + hiddenq;
                                            param.Add(DB.NewDBParameter("@pfa" + (int)ft + hiddenq, tt.Value.StateID));
                                            hiddenq++;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Flushes the last group, because the inner loop only writes a group when it
                    // meets a row of a higher type.
                    if (tempfilters != "")
                    {
                        query += " AND (" + tempfilters + ")";
                    }                    

                    // Page size and page come from the saved row, and skip = (page − 1) × top, so
                    // top 25 on page 3 skips 50 rows. A page that fails to parse leaves skip at 0,
                    // while a bad top throws into the outer catch.
                    topb = int.Parse(n["top"].ToString());
                    try
                    {
                        skip = (int.Parse(n["page"].ToString()) - 1) * topb;
                    }
                    catch
                    {
                    }

                    // The saved agent and client names are also split into filteragents and
                    // filterclients, dropping empty entries.
                    if (n["agents"].ToString() != "")
                    {
                        foreach (string a in (n["agents"].ToString()).Split(new string[1]{"//"}, StringSplitOptions.RemoveEmptyEntries))
                        {
                            filteragents.Add(a);
                        }
                    }

                    if (n["clients"].ToString() != "")
                    {
                        foreach (string a in (n["clients"].ToString()).Split(new string[1] { "//" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            filterclients.Add(a);
                        }
                    }

                    #region no search exclusions? then?
                    // pageb becomes "-1" only when no ownership option, SLA, agent, client or
                    // filter row is set, flagged is "0" and the spam option is on; any one of them
                    // leaves it at "0".
                    if (
                        n["related"].ToString() == "1" || bool.Parse(n["related"].ToString()) == true ||
                        n["assigned"].ToString() == "1" || bool.Parse(n["assigned"].ToString()) == true ||
                        n["unassigned"].ToString() == "1" || bool.Parse(n["unassigned"].ToString()) == true ||
                        n["subscribed"].ToString() == "1" || bool.Parse(n["subscribed"].ToString()) == true ||
                        bool.Parse(n["slaovertime"].ToString()) == true || bool.Parse(n["spam"].ToString()) == false ||
                        n["flagged"].ToString() != "0" || n["agents"].ToString() != "" || n["clients"].ToString() != "" || filterRows.Rows.Count > 0)
                    {
                        
                    }
                    else
                    {
                        pageb = "-1";
                    }
                    #endregion

                }

                else
                {
                    // Notifications are marked as checked only on a full, non-popup load; update
                    // polls and popups leave them as they are.
                    if (HttpContext.Current.Request["popup"] == null || HttpContext.Current.Request["popup"] != "1")
                    { // 'if not popup
                        if (!update)
                        {
                            SetNotificationsChecked();
                        }
                    }

                    // The page size is required here: a missing or non-numeric top throws and ends
                    // in the catch below with Error set.
                    topb = int.Parse(HttpContext.Current.Request["top"]);

                    #region fix the date to datetime instead of just date
                    // Only update requests bind the client's lastupdated time. An unparsable value
                    // keeps the 1900 value, so every row then reports needsupdate = 1.
                    if (update == true)
                    {
                        try
                        {
                            dt = DateTime.Parse(HttpContext.Current.Request["lastupdated"]);
                        }
                        catch
                        {
                            
                        }
                    }
                    #endregion                    

                    #region this is for pagination
                    try
                    {
                        // Same paging rule as the saved path: page 2 with top 50 skips 50 rows,
                        // and a missing or bad page leaves skip at 0.
                        skip = (int.Parse(HttpContext.Current.Request["page"]) - 1) * topb;
                    }
                    catch
                    {
                    }
                    #endregion

                    #region filter form data for states                    
                    // Get the posted filters data

                    try
                    {
                        // State Filters
                        filter[FilterType.State] = serializer.Deserialize<Dictionary<string, string>>(HttpContext.Current.Request["statusfilters"]);
                        // Ticket type filters
                        filter[FilterType.Type] = serializer.Deserialize<Dictionary<string, string>>(HttpContext.Current.Request["typefilters"]);
                        // Priority filters
                        filter[FilterType.Priority] = serializer.Deserialize<Dictionary<string, string>>(HttpContext.Current.Request["priorityfilters"]);
                        // Team filters
                        filter[FilterType.Team] = serializer.Deserialize<Dictionary<string, string>>(HttpContext.Current.Request["teamfilters"]);
                        // Agent filters
                        filter[FilterType.Agent] = serializer.Deserialize<Dictionary<string, string>>(HttpContext.Current.Request["agentfilters"]);
                        // User filters
                        filter[FilterType.Client] = serializer.Deserialize<Dictionary<string, string>>(HttpContext.Current.Request["clientfilters"]);
                        // Source filters
                        filter[FilterType.Source] = serializer.Deserialize<Dictionary<string, string>>(HttpContext.Current.Request["sourcefilters"]);
                        // CustomField filters
                        filter[FilterType.CustomField] = serializer.Deserialize<Dictionary<string, string>>(HttpContext.Current.Request["customfields"]);
                    }
                    catch
                    {
                    }
                    #endregion

                    #region datecheck number 2
                    // Dates apply only outside popups. GetSaveDate returns DBNull for text it
                    // cannot use, which leaves the flag false. When either flag is set, the WHERE
                    // below compares against both parameters, and the unset one uses its wide
                    // default. A popup instead starts the WHERE with a LIKE on "ticketid: subject"
                    // against @filter.
                    if (HttpContext.Current.Request["popup"] == null || HttpContext.Current.Request["popup"] != "1")
                    { // 'if not popup
                        var from2 = General.GetSaveDate((HttpContext.Current.Request["datefrom"] ?? "").Replace(" ", ""), true);
                        var to2 = General.GetSaveDate((HttpContext.Current.Request["dateto"] ?? "").Replace(" ", ""), true);

                        if (from2 != DBNull.Value)
                        {
                            datefrom = true;
                            from = (DateTime)from2;
                        }

                        if (to2 != DBNull.Value)
                        {
                            dateto = true;
                            to = (DateTime)to2;
                        }
                    }
                    #endregion

                    #region popup?
                    // Load up the content
                    if ( ! ( HttpContext.Current.Request["popup"] == null || HttpContext.Current.Request["popup"] != "1" ) ) {
                        // Popup render
                        query += " WHERE (CONVERT(NVARCHAR(50),htblticket.ticketid) + ': ' + htblticket.subject) like @filter";
                    } else if ( datefrom || dateto ) {
                        // Filter between dates
                        query += " WHERE htblticket.[date] <= @dateto AND htblticket.[date] >= @datefrom";
                    } else {
                        // The where clause for pagination
                        query += " WHERE ";
                    }                        
                    #endregion

                    #region filter data conditions
                    // From here the posted form mirrors the saved-tab conditions, except that an
                    // option counts only when its field is exactly "1".
                    if ( ! User.Current().IsAgent() ) {
                        // If he's not an agent then he can see his own tickets only
                        query += " AND (htblticket.fromuserid=@userid OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @userid))";
                    }

                    var checks = "";
                    if (HttpContext.Current.Request["related"] == "1") {
                        checks = checks + ( checks == "" ? " AND (" : " OR " ) 
                                + "htblticket.agentid = @agentid OR htblticket.fromuserid= @userid OR htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @agentid AND ticketid IS NOT NULL) OR htblticket.ticketid IN (SELECT ticketid FROM htblnotes WHERE userid = @userid)";
                    }

                    if (HttpContext.Current.Request["assigned"] == "1")
                    {
                        checks = checks + (checks == "" ? " AND (" : " OR ") + "htblticket.agentid = @agentid ";                     
                    }

                    if (HttpContext.Current.Request["unassigned"] == "1")
                    {
                        checks = checks + (checks == "" ? " AND (" : " OR ") + "htblticket.agentid IS NULL OR htblticket.agentid = '0'";                        
                    }

                    if (HttpContext.Current.Request["subscribed"] == "1")
                    {
                        checks = checks + (checks == "" ? " AND (" : " OR ") + "htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @agentid AND ticketid IS NOT NULL)";                       
                    }

                    query += checks == "" ? "" : checks + ")";
                    
                    
                    if (HttpContext.Current.Request["slaovertime"] == "1") {
                        query += " AND (htblticket.slaname != '' AND htblticket.slaname IS NOT NULL AND CASE WHEN htblticket.resolvecalc = 0 THEN (CASE WHEN htblticket.ticketstateid = 1 THEN (htblticket.slainitial - htblhistory.date) ELSE (htblticket.slainitial - GETDATE()) END) ELSE (CASE WHEN htblticket.ticketstateid = 1 THEN (htblticket.slaresolved - htblhistory.date) ELSE (htblticket.slaresolved - GETDATE()) END) END < '1900-01-01 00:00:00.000')";
                        query += " AND (htblticket.ticketstateid <> 1 OR ((htblhistory.typeid = 1 OR htblhistory.typeid = 30) AND htblhistory.ticketstateid = 1))";
                    }

                    if (HttpContext.Current.Request["agentinit"] == "1") {
                        query += " AND htblticket.agentinitiated = 1";
                    }

                    // Spam uses the isspam field here, with the same exclusive behaviour as the
                    // saved path.
                    if (HttpContext.Current.Request["isspam"] == "1")
                    {
                        query += " AND htblticket.spam = 1";
                    }
                    else
                    {
                        query += " AND htblticket.spam <> 1";
                    }

                    // Same unanswered test as the saved path; it also sets regularsearch for the
                    // joins.
                    if (HttpContext.Current.Request["unanswered"] == "1")
                    {
                        regularsearch = true;
                        query += " AND ((htblagents.userid IS NULL OR htblticket.fromuserid <> htblagents.userid) AND htblticket.ticketstateid <> 4 AND (htblticket.fromuserid = htblticket.userid_lastnote OR htblagents_lastnote.agentid IS NULL))";
                    }
                    #endregion

                    #region flags
                    // The same flag codes as the saved path: "1", "2" and "3"; an absent field or
                    // any other value adds nothing.
                    if ( HttpContext.Current.Request["flagged"] != null ) {
                        switch ( HttpContext.Current.Request["flagged"]){
                            case "1":
                            query += " AND htblticket.flagged = 1";
                            break;
                            case "2":
                            query += " AND htblticket.flagged = 1 AND GETDATE() > htblticket.flaggeddate";
                            break;
                            case "3":
                            query += " AND htblticket.flagged = 0";
                            break;
                        }
                    }
                    #endregion

                    #region create the sql query for each filter
                    // Each filter type posted as JSON becomes one " AND (...)" group whose entries
                    // are ORed, or ANDed for custom fields. The keys carry the ids, and count
                    // numbers the parameters across groups, so a State key "2" followed by a
                    // Priority key "3", starting at count 0, give "htblticket.ticketstateid = @p0"
                    // and "htblticket.priority = @p1".
                    foreach (var key1 in filter.Keys) {
                        var tempfilters = "";
                        if (filter[key1] != null) {
                            foreach (var keyvalue in filter[key1]) {
                                if (tempfilters != "") {
                                    tempfilters += key1 == FilterType.CustomField ? " AND " : " OR ";
                                }                                
                                switch (key1) {
                                    case FilterType.State:
                                        tempfilters += "htblticket." + "ticketstateid = @p" + count;
                                        param.Add(DB.NewDBParameter("@p" + count, keyvalue.Key));                                 
                                        break;
                                    case FilterType.Type:
                                        tempfilters += "htblticket." +  "tickettypeid = @p" + count;
                                        param.Add(DB.NewDBParameter("@p" + count, keyvalue.Key));
                                        break;
                                    case FilterType.Priority:
                                        tempfilters += "htblticket." + "priority = @p" + count;
                                        param.Add(DB.NewDBParameter("@p" + count, keyvalue.Key));
                                        break;
                                    case FilterType.Team:
                                        tempfilters += "htblticketteam." + "teamid = @p" + count;
                                        param.Add(DB.NewDBParameter("@p" + count, keyvalue.Key));
                                        break;                                       
                                    // Agent and Client entries match names with LIKE and set the
                                    // flags that bring in the htblusers_1 or htblusers joins.
                                    case FilterType.Agent:
                                        usersearch = true;
                                        tempfilters += "(htblusers_1.name like @p" + count + ")";
                                        param.Add(DB.NewDBParameter("@p" + count, "%" + keyvalue.Key + "%"));
                                        break;
                                    case FilterType.Client:
                                        clientsearch = true;
                                        tempfilters += "(htblusers.name like @p" + count + ")";
                                        tempfilters += " OR "
                                            + "( htblticket.ticketid IN (SELECT htblticketuserrelation.ticketid FROM htblticketuserrelation INNER JOIN htblusers ON htblusers.userid = htblticketuserrelation.userid WHERE htblusers.name LIKE @p" + count + "))";
                                        param.Add(DB.NewDBParameter("@p" + count, "%" + keyvalue.Key + "%"));
                                        break;
                                    case FilterType.Source:
                                        tempfilters += "htblticket." + "sourceid = @p" + count;
                                        param.Add(DB.NewDBParameter("@p" + count, keyvalue.Key));
                                        break;
                                    case FilterType.CustomField:                                        
                                        // The key is the custom field id and the value the text to
                                        // match; "No Value" and "Filled In" work as in the saved
                                        // path.
                                        int cfid = int.Parse(keyvalue.Key);
                                        string cvalue = keyvalue.Value;
                                        if (cvalue != "No Value")
                                        {
                                            if (cvalue != "Filled In")
                                            {
                                                DateTime temp;
                                                switch (hdcfs[cfid].Type)
                                                {
                                                    case CustomFieldType.Date:
                                                        if (DateTime.TryParseExact(cvalue.Trim(), User.Current().DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out temp))
                                                        {
                                                            cvalue = temp.ToString();
                                                        }
                                                        break;

                                                    case CustomFieldType.DateTime:
                                                        if (DateTime.TryParseExact(cvalue.Trim(), (User.Current().DateFormat + " HH:mm"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out temp))
                                                        {
                                                            cvalue = temp.ToString();
                                                        }
                                                        break;
                                                }
                                                if (hdcfs[cfid].Type != CustomFieldType.MultiSelect)
                                                {
                                                    // Non-MultiSelect fields use two names, count for
                                                    // the field id and count + 1 for the text. count is
                                                    // advanced by 2 here and once more after the switch,
                                                    // so starting at 4 it binds names ending in 4 and 5
                                                    // and leaves count at 7.
                                                    tempfilters += "htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pf" + (int)key1 + count + " AND data LIKE @pf" + (int)key1 + (count + 1) + (!(bool)HttpContext.Current.Application["IsSqlServer"] ? " ESCAPE '\\'" : "") + ")";
                                                    param.Add(DB.NewDBParameter("@pf" + (int)key1 + count, cfid));
                                                    param.Add(DB.NewDBParameter("@pf" + (int)key1 + (count + 1), "%" + (cvalue.Length > 0 ? (isSqlServer ? regexFilter.Replace(cvalue, "[$&]") : regexFilter.Replace(cvalue, "\\$&")) : "") + "%"));
                                                    count += 2;
                                                }
                                                else
                                                {
                                                    // MultiSelect names append the part index to "@pfd",
                                                    // the type and count. Here ')' is appended before
                                                    // Remove(Length - 5, 4), which then cuts "AND " from
                                                    // the trailing " AND )" and leaves " )".
                                                    StringBuilder cfsb = new StringBuilder();
                                                    List<string> data = cvalue.Split(',').ToList();
                                                    int i = 0;
                                                    if (data.Count > 0)
                                                    {
                                                        cfsb.Append(" AND (");
                                                    }
                                                    foreach (string d in data)
                                                    {
                                                        cfsb.Append(" data LIKE @pfd" + (int)key1 + count + i + (!(bool)HttpContext.Current.Application["IsSqlServer"] ? " ESCAPE '\\'" : "") + " AND ");
                                                        param.Add(DB.NewDBParameter("@pfd" + (int)key1 + count + i, "%" + (d.Length > 0 ? (isSqlServer ? regexFilter.Replace(d, "[$&]") : regexFilter.Replace(d, "\\$&")) : "") + "%"));
                                                        i++;
                                                    }
                                                    if (data.Count > 0)
                                                    {
                                                        cfsb.Append(')');
                                                        cfsb.Remove(cfsb.Length - 5, 4);
                                                    }
                                                    tempfilters += "htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pfct" + (int)key1 + count + cfsb.ToString() + ") ";
                                                    param.Add(DB.NewDBParameter("@pfct" + (int)key1 + count, cfid));
                                                }
                                               
                                                
                                            }
                                            else
                                            {
                                                tempfilters += "htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pf" + (int)key1 + count + " AND (data NOT LIKE '' AND data IS NOT NULL))";
                                                param.Add(DB.NewDBParameter("@pf" + (int)key1 + count, cfid));
                                            }
                                        }
                                        else
                                        {
                                            tempfilters += "htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pf" + (int)key1 + count + " AND (data = '' or data IS NULL))";
                                            param.Add(DB.NewDBParameter("@pf" + (int)key1 + count, cfid));
                                        }
                                        break;
                                }                                    
                                // count advances once per entry, so the next entry gets new
                                // parameter names.
                                count++;

                                // For non-agents, each posted Type entry ORs in every disabled
                                // ticket type and each state entry every invisible state, numbered
                                // from count so the names continue the same sequence.
                                if ( ! User.Current().IsAgent() )
                                {
                                    if (key1 == FilterType.Type) {
                                        // Non-agents also match the ticket types that admins marked invisible
                                        lock (CacheController.GetFromCache(CacheItem.TicketTypes_lock)) // 'For accessing TicketTypeController.GetClonedCachedTicketTypes()
                                        {
                                            var getpaid = TicketTypeController.GetClonedCachedTicketTypes().AsEnumerable().Where(k => k.Value.Enabled == false).ToList();

                                            foreach (var tt in getpaid)
                                            {
                                                tempfilters += " OR htblticket." + "tickettypeid = @p" + count;
                                                param.Add(DB.NewDBParameter("@p" + count, tt.Value.TicketTypeID));
                                                count++;
                                            }
                                        }
                                    }

                                    if ((int)key1 == 0) {
                                        // Non-agents also match the states that are marked invisible
                                        var getdiable = StateController.GetClonedCachedStates().AsEnumerable().Where(k => k.Value.Visibility == false).ToList();

                                        foreach (var tt in getdiable)
                                        {
                                            tempfilters += " OR htblticket." + "ticketstateid = @p" + count;
                                            param.Add(DB.NewDBParameter("@p" + count, tt.Value.StateID));
                                            count++;
                                        }
                                    }
                                }
                            }
                        }

                        if (tempfilters != "") {
                            query += " AND (" + tempfilters + ")";
                        }
                    }
                    #endregion

                    #region  some checks for no results state..
                    // pageb is "-1" only when every option field is "0", isspam is "1" and none of
                    // the listed filter groups has entries; custom field filters are not part of
                    // this test.
                    if (HttpContext.Current.Request["related"] == "0" &&
                        HttpContext.Current.Request["assigned"] == "0" &&
                        HttpContext.Current.Request["unassigned"] == "0" &&
                        HttpContext.Current.Request["subscribed"] == "0" &&
                        HttpContext.Current.Request["slaovertime"] == "0" && HttpContext.Current.Request["isspam"] == "1" &&
                        HttpContext.Current.Request["flagged"] == "0" &&
                        (filter[FilterType.State]).Count == 0 && (filter[FilterType.Type]).Count == 0 &&
                        (filter[FilterType.Priority]).Count == 0 && (filter[FilterType.Team]).Count == 0 &&
                        (filter[FilterType.Source]).Count == 0 && (filter[FilterType.Client]).Count == 0 &&
                        (filter[FilterType.Agent]).Count == 0)
                    {
                        pageb = "-1";
                    }
                    #endregion


                    // The shown column codes are posted as a "|"-separated list; the field must be
                    // present, since calling Split on a missing value throws.
                    string[] acfrows = (HttpContext.Current.Request["customfieldsshown"]).Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string cfid in acfrows)
                    {
                        addedCustomFields.Add(cfid);
                    }
                }

                var datepart2 = "SELECT ";

                // Agents who may not see all tickets get the team limitation appended.
                // GetTeamLimitation returns the SQL text at index 0 and its parameter list at
                // index 1, and it advances count by reference; non-agents are already limited by
                // the @userid condition.
                if (User.Current().IsAgent())
                {
                    if ((agentCantSeeAllTickets))
                    {
                        var limits = GetTeamLimitation(ref count);
                        query += limits[0].ToString();
                        param = param.Concat((List<IDbDataParameter>)limits[1]).ToList();

                    }
                }

                var order = "";
                var sort = "";

                if (firstrun)
                {
                    order = n["order"].ToString();
                    sort = n["sort"].ToString();
                }

                else
                {
                    order = HttpContext.Current.Request["order"];
                    sort = HttpContext.Current.Request["sort"];
                }

                // Only ASC or DESC, in any case, reaches the ORDER BY; anything else becomes
                // empty, which leaves the database's default ascending order.
                order = (order ?? "").Trim();
                if (!order.Equals("ASC", StringComparison.OrdinalIgnoreCase) && !order.Equals("DESC", StringComparison.OrdinalIgnoreCase))
                {
                    order = "";
                }
                
                // Sort codes map to columns, and unknown codes fall back to the ticket id. Code 9
                // puts tickets with an SLA first (slaorder 0) ordered by remaining time, and code
                // 10 puts flagged tickets first (flagorder 0) ordered by flag date. Tables named
                // here that the base select lacks are joined below by testing the sorton text.
                var sorton = "htblticket.ticketid";
                #region sorting rules
                switch (sort) {
                    case "2":
                        sorton = "htblticket.subject";
                        break;
                    case "3":
                        sorton = "htblusers.name";
                        break;
                    case "4":
                        sorton = "htblticket.updated";
                        break;
                    case "5":
                        sorton = "htbltickettypes.typename";
                        break;
                    case "6":
                        sorton = "htblusers_1.name";
                        break;
                    case "7":
                        sorton = "htblticketstates.sortorder";
                        break;
                    case "8":
                        sorton = "htblpriorities.sortorder";
                        break;
                    case "9":
                        sorton = "slaorder, slatime";
                        break;
                    case "10":
                        sorton = "flagorder, flaggeddate";
                        break;
                    case "11":
                        sorton = "htblticket.lastuserreply";
                        break;
                }
                #endregion
                
                // Full-text hits keyed by ticket id string; when searching, the row loop reads the
                // highlighted text from here for each rendered ticket id.
                var searchresults = new Dictionary<string, DataRow>();


                var filterlist = "";

                // For agents limited by team, the agent's team ids are collected, and the
                // comma-separated values cached for each team are added to agents; both are passed
                // to the search together with the user.
                if (untildatecheck)
                {
                    if (User.Current().IsAgent())
                    {
                        if (agentCantSeeAllTickets)
                        {
                            var ag = AgentController.GetCachedAgent(User.Current().AgentID);
                            var atm = ag.Teams;
                            foreach (var key in atm.Values)
                            {
                                teams.Add(key.TeamID);
                                var sagents = CacheController.GetItemFromCache(CacheItem.Team, TranslationAttribute.TicketTypes, key.TeamID.ToString()).Split(',');
                                foreach (var t in sagents)
                                {
                                    agents.Add(t);
                                }
                            }
                        }
                    }

                    searchresults = TicketSearchIndex.Search((firstrun ? n["search"].ToString() : HttpContext.Current.Request["search"]).Trim(), User.Current().IsAgent(), agentCantSeeAllTickets, teams.ToArray(), agents.ToArray(), User.Current(), null);

                    var sb = new StringBuilder();

                    int cc = 0;
                    // On databases other than SQL Server, or on SQL Server with SQLVersion below
                    // 10, ids are joined as "4,8,15" and at most 2500 are used, since cc reaches
                    // 2501 before the break. Otherwise each id is wrapped as "(4),(8)", with no
                    // cap.
                    foreach (var d in searchresults)
                    {
                        cc++;
                        if ((bool)CacheController.GetFromCache(CacheItem.IsSqlServer) == false ||
                            (int)CacheController.GetFromCache(CacheItem.SQLVersion) < 10)
                        {
                            if (cc > 2500)
                            {
                                break;
                            }

                            if (sb.Length != 0) {
                                sb.Append(',');
                            }
                            sb.Append(d.Key);
                        }
                        else
                        {
                            if (sb.Length != 0)
                            {
                                sb.Append(',');
                            }
                            sb.Append('(');
                            sb.Append(d.Key);
                            sb.Append(')');
                        }
                    }

                    // With no hits filterlist stays empty; the main query is then not run at all,
                    // so the empty list does not widen the result.
                    if (sb.Length != 0) {
                        filterlist = filterlist + " AND htblticket.ticketid IN (" + sb + ")";
                    }
                }

                // The end bound is midnight after the chosen day, so tickets from the whole of
                // that day pass "<= @dateto", because the time part of the chosen value is
                // dropped. Without bounds, one year ahead and 200 years back are bound, so the
                // date conditions keep everything.
                param.Add(DB.NewDBParameter("@dateto", (dateto ? to.AddDays(1).Date.AddSeconds(0) : DateTime.Now.AddYears(1))));
                param.Add(DB.NewDBParameter("@datefrom", (datefrom ? from.Date : DateTime.Now.AddYears(-200))));

                //' passing special stuff to query
               
                param.Add(DB.NewDBParameter("@agentid", User.Current().AgentID));
                // @agentid and @userid are bound on every path, because the ownership, non-agent
                // and subscription conditions refer to them.
                param.Add(DB.NewDBParameter("@userid", User.Current().UserID));

                // Popup searches bind the session's filter text between % signs for the "ticketid:
                // subject" LIKE.
                if (cur.Request["popup"] != null && cur.Request["popup"] == "1")
                {
                    param.Add(DB.NewDBParameter("@filter", "%" + (cur.Session["filter"] ?? "") + "%"));
                }

                // Used by the needsupdate column of the main select.
                param.Add(DB.NewDBParameter("@lastupdated", dt));
                        

                string[] ctarray = new string[0];
                if (update) {
                    // On update the client posts the ticket ids it currently shows,
                    // comma-separated; they decide which rows are resent and which ids are
                    // reported for removal.
                    ctarray = HttpContext.Current.Request["currenttickets"].Split(',');
                }

                var docids = new List<string>();
                var col = new DataTable();

                // Strips the leading AND left by the " WHERE " plus " AND ..." pattern, so the
                // first condition follows WHERE directly.
                if ( Strings.Left(query, 12) == " WHERE  AND " ) {
                    query =  " WHERE "  + Strings.Mid(query, 11);
                }

                int rowCount = 0;
                
                #region ticket_details of the main query.
                // needsupdate flags tickets updated after @lastupdated. flagcolor buckets the days
                // until the flag date: under 3 red, under 8 orange, under 31 yellow, purple
                // otherwise, and blue with an empty fld for a flag date of 1900-01-01. slatime is
                // the remaining SLA time cut to whole minutes, and blue repeats the unanswered
                // test as a column.
                var ticket_details = @" htblticket.ticketid, htblticket.subject, htblticket.date , htblticket.priority, htblticket.ticketstateid, GETDATE() AS datetimenow,
                                    htblticket.fromuserid, htblticket.agentid, htblticket.tickettypeid, htblticket.deadline, dateadd(minute, datediff(minute, 0, GETDATE()), 0) AS datenow, htblticket.updated, 
                                    htblticket.flagged, htblticket.spam, htblticket.ispersonal, htblticket.sourceid, htblsource.name AS srcname, htblsource.icon AS srcicon, htblticketteam.teamid, htblticket.date, htblticket.date AS dateadded,
                                    CASE WHEN htblticket.resolvecalc = 0 THEN dateadd(minute, datediff(minute, 0, htblticket.slainitial - GETDATE()), 0) ELSE dateadd(minute, datediff(minute, 0, htblticket.slaresolved - GETDATE()), 0) END AS slatime, 
                                    htblticket.resolvecalc AS slatype, htblticket.slaname, CASE WHEN htblticket.slaname IS NULL OR htblticket.slaname = '' THEN 1 ELSE 0 END AS slaorder, htblusers.name AS clientname, htblusers.email AS clientemail,
                                    CASE WHEN htblticket.flaggeddate = '1900-01-01 00:00:00.000' THEN '' ELSE DATEDIFF(day,GETDATE(),htblticket.flaggeddate) END AS fld, htblticket.flagged, htblusers.img AS clientimg, '' AS agentname,
                                    CASE WHEN htblticket.flagged = 0 THEN 1 ELSE 0 END AS flagorder, htblticket.flaggeddate, CASE WHEN htblticket.updated >  @lastupdated THEN 1 ELSE 0 END AS [needsupdate],
                                    CASE WHEN htblticket.flaggeddate = '1900-01-01 00:00:00.000' THEN 'blue' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 3 THEN 'red' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 8 THEN 'orange' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 31 THEN 'yellow' ELSE 'purple' END AS flagcolor,
                                    htblhistory.userid AS userid_hist, CASE WHEN htblhistory.status = 1 THEN 1 ELSE 0 END AS resolved_hist, CASE WHEN (htblagents.userid IS NULL OR htblticket.fromuserid <> htblagents.userid) AND htblticket.ticketstateid <> 4 THEN (CASE WHEN htblticket.fromuserid = htblticket.userid_lastnote OR htblagents_lastnote.agentid IS NULL THEN 1 ELSE 0 END) ELSE 0 END AS blue
                                    FROM htblticket LEFT OUTER JOIN htblagents ON htblticket.agentid = htblagents.agentid "; 
                #endregion
               
                #region extra checks
                    // Priority, ticket type and state tables are joined only when sorting on them;
                    // htblusers_1 is joined when an agent name search, the unanswered filter or an
                    // agent-name sort needs it.
                    ticket_details += sorton.Contains("htblpriorities") ? "INNER JOIN htblpriorities ON htblticket.priority = htblpriorities.priority " : "";
                    ticket_details += sorton.Contains("htbltickettypes") ? "INNER JOIN htbltickettypes ON htblticket.tickettypeid = htbltickettypes.tickettypeid " : "";
                    ticket_details += (usersearch ||  regularsearch || sorton.Contains("htblusers_1.name")) ? " LEFT OUTER JOIN htblusers AS htblusers_1 ON htblagents.userid = htblusers_1.userid " : "";
                    ticket_details += sorton.Contains("htblticketstates") ? "INNER JOIN htblticketstates ON htblticket.ticketstateid = htblticketstates.ticketstateid " : "";
                #endregion

                #region ticket_details footer
                    // The footer joins are fixed: source, team, creator, current history row and
                    // its user, and the agent record of the last note's author. Its INNER JOINs
                    // drop tickets that lack a source, a team row or a history row.
                    ticket_details += @"INNER JOIN htblsource ON htblticket.sourceid = htblsource.sourceid 
                                    INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid
                                    LEFT OUTER JOIN htblusers ON htblticket.fromuserid = htblusers.userid INNER JOIN htblhistory ON htblhistory.histid = htblticket.histid 
                                    INNER JOIN htblusers AS htblusers_hist ON htblusers_hist.userid = htblhistory.userid 
                                    LEFT OUTER JOIN htblagents AS htblagents_lastnote ON htblagents_lastnote.userid = htblticket.userid_lastnote";
#endregion
                    datepart2 = datepart2 + ticket_details;


                if (countonly == false)
                {
                    // The query runs unless a search returned no hits, in which case an empty
                    // table is used instead. Paging is done in memory after every matching row is
                    // loaded: with 120 rows, top 25 and page 3, rows 51 to 75 are kept, and
                    // rowCount keeps the full 120 for the pager.
                    col = (!untildatecheck || searchresults.Count != 0) ? DB.ExecuteDataset(datepart2 + query + filterlist + " ORDER BY " + sorton + " " + order, true, param.ToArray()) : new DataTable();

                    rowCount = col.Rows.Count;

                    #region paginate
                    if (rowCount > 0)
                    {
                        // A skip past the end yields an empty DataTable without columns, so the
                        // two columns added below are then its only ones.
                        var xxx = col.AsEnumerable().Skip(skip).ToList();
                        var yyy = xxx.Any() ? xxx.Take(topb).CopyToDataTable() : new DataTable();

                        col = yyy;
                    }
                    #endregion

                    // These columns receive search highlights in the row loop.
                    col.Columns.Add("description", typeof(string));
                    col.Columns.Add("subject2", typeof(string));
                }

                else
                { 
                    // for counting Paging Result
                    var query665 = "SELECT count(htblticket.ticketid) as total FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid ";
                        // The COUNT query joins only what the conditions may reference: team and
                        // history are joined in every case, while agent, agent user, last-note
                        // agent and client tables are added according to the search flags.
                        query665 += (usersearch || regularsearch) ? "LEFT OUTER JOIN htblagents ON htblticket.agentid = htblagents.agentid " : "";
                        query665 += usersearch ? "LEFT OUTER JOIN htblusers AS htblusers_1 ON htblagents.userid = htblusers_1.userid  " : "";
                        query665 += regularsearch ? "LEFT OUTER JOIN htblagents AS htblagents_lastnote ON htblagents_lastnote.userid = htblticket.userid_lastnote " : "";
                        query665 += clientsearch ? "LEFT OUTER JOIN htblusers ON htblticket.fromuserid = htblusers.userid  " : "";
                        query665 += @"INNER JOIN htblhistory ON htblhistory.histid = htblticket.histid";

                      
                        // Unlike the row query, this runs even when a search found nothing; in
                        // that case Emsg ignores rowCount and reports "0".
                        rowCount = (int)DB.ExecuteScalar(query665 + query + filterlist, true, param.ToArray());
                }

                // Emsg is "rowCount,pageb", for example "57,0", or "0" when a search had no hits.
                jsreturnObject.Emsg = (!untildatecheck || searchresults.Count != 0) ? rowCount + "," + pageb : "0";

                // The count just reported is read back from the first part of Emsg and stored
                // against the tab id in the user's cache.
                User.Current().Cache.SetFilterAmount(filterid, int.Parse(jsreturnObject.Emsg.Split(',')[0]));
                    
                #region skip this if..
                if (countonly == false)
                {


                    var filtercount = 0;

                    // The header row is built only on full, non-popup loads; update polls keep the
                    // header the client already has.
                    if ( ! update ) {

                        if ( ! (HttpContext.Current.Request["popup"] == null || HttpContext.Current.Request["popup"] != "1") ) {
                          // if popup
                        } else {

                            // ReviewShownFields may rewrite the column list before both the header
                            // and BuildTicketRow read it.
                            ReviewShownFields(ref addedCustomFields, 0);

                            StringBuilder s = new StringBuilder("<tr><th width=\"20\">&nbsp;</th>"); // So you can select cols>
                            // Maps a built-in column id to the sort code used in the sorton
                            // switch, so id 2 gets data-sort="8" and sorts by
                            // htblpriorities.sortorder; columns without an entry get no data-sort.
                            var sorts = new Dictionary<int, int> { {10, 1}, {20, 1}, {24, 2}, {5, 3}, {14, 3}, {9, 4}, {19, 4}, {1, 5}, {6, 6}, {15, 6}, {0, 7}, {2, 8}, {11, 9}, {18, 10} }; // a column's sort (1 to 11 below)
                            for (int i1 = 0; i1 < addedCustomFields.Count; ++i1)
                            {
                                // A code starting with '2' whose field exists becomes a header
                                // with the field's translated name, HTML-encoded. A code starting
                                // with '1' must hold an id from 0 to the largest FilterType value,
                                // and any other code produces no header cell.
                                int id = int.Parse(addedCustomFields[i1].Substring(1));
                                if (addedCustomFields[i1][0] == '2' && hdcfs.ContainsKey(id))
                                {
                                    s.Append("<th>" + HttpUtility.HtmlEncode(hdcfs[id].GetNameTranslation()) + "</th>");
                                }
                                else if (addedCustomFields[i1][0] == '1' && id > -1 && id < Enum.GetValues(typeof(FilterType)).Cast<int>().Max() + 1)
                                {                                    
                                    switch ((FilterType)id)
                                    {
                                        case FilterType.AgentImage:
                                            // The agent image header is left blank when the next
                                            // column has id 6, and the user image header when the
                                            // next column has id 5.
                                            s.Append("<th width=\"38\">" + (i1 < addedCustomFields.Count - 1 && int.Parse(addedCustomFields[i1+1].Substring(1)) == 6 ? "" : Tr.Do("Agent")) + "</th>");
                                            break;
                                        case FilterType.UserImage:
                                            s.Append("<th width=\"38\">" + (i1 < addedCustomFields.Count - 1 && int.Parse(addedCustomFields[i1+1].Substring(1)) == 5 ? "" : Tr.Do("User")) + "</th>");
                                            break;
                                        case FilterType.MetroUsersImage:
                                            s.Append("<th width=\"58\">&nbsp;</th>");
                                            break;
                                        case FilterType.Personal:
                                            s.Append("<th width=\"20\">&nbsp;</th>");
                                            break;
                                        case FilterType.DateCreatedShort:
                                            s.Append("<th>" + Tr.Do(FilterTypeMethods.GetDescription(FilterType.DateCreated)) + "</th>");
                                            break;
                                        case FilterType.LastchangedDateShort:
                                            s.Append("<th>" + Tr.Do(FilterTypeMethods.GetDescription(FilterType.LastchangedDate)) + "</th>");
                                            break;
                                        case FilterType.Notes:
                                            s.Append("<th>&nbsp;</th>");
                                            break;
                                        default:
                                            s.Append("<th>" + Tr.Do(FilterTypeMethods.GetDescription((FilterType)id)) + "</th>");
                                            break;
                                    }          
                                    // The attribute is inserted just after the last "<th" written,
                                    // which is the cell appended in this iteration.
                                    if (sorts.ContainsKey(id)) s.Insert(s.ToString().LastIndexOf("<th") + 3, " data-sort=\"" + sorts[id] + "\"");
                                             
                                }
                            }
                            // A trailing cell at full width takes up the remaining space; the
                            // finished header becomes the first AddedRows entry.
                            s.Append("<th style=\"width: 100%;\">&nbsp;</th></tr>");
                            jsreturnObject.AddedRows.Add(new string[] {s.ToString()});

                        }
                    }

                    foreach ( var x in col.Rows.Cast<DataRow>()) {
                        // On update, a row is resent only when it changed since lastupdated or the
                        // client does not hold it yet; full loads send every row of the page.
                        if (
                            !update || x["needsupdate"].ToString() == "1" ||
                            !ctarray.Contains<string>(x["ticketid"].ToString())) {
                            if (!(HttpContext.Current.Request["popup"] == null ||
                                  HttpContext.Current.Request["popup"] != "1")) {
                                    
                                // Popup rows carry only the encoded id and subject.
                                jsreturnObject.AddedRows.Add(new string[] {
                                    HttpUtility.HtmlEncode(x["ticketid"].ToString()),
                                    HttpUtility.HtmlEncode(x["subject"].ToString())});
                            } 
                            else {
                                if (untildatecheck) {
                                    // With a search, the hit row is highlighted and its note
                                    // excerpt is cut to 350 characters, and CloseTags closes tags
                                    // the cut may leave open. Highlighted subject, client and
                                    // agent names replace the database values when non-empty;
                                    // otherwise those values are HTML-encoded.
                                    DataRow dr = searchresults[x["ticketid"].ToString()];
                                    dr = TicketSearchIndex.HighlightRow((firstrun ? n["search"].ToString() : cur.Request["search"]).Trim(), dr);
                                    x["description"] =  dr["noteHighlight"].ToString().Length > 350 ? Vereyon.Web.HtmlSanitizer.CloseTags(dr["noteHighlight"].ToString().Substring(0, 350)) : Vereyon.Web.HtmlSanitizer.CloseTags(dr["noteHighlight"].ToString());
                                    x["subject2"] = dr["subject"].ToString() == "" ? HttpUtility.HtmlEncode(x["subject"].ToString()) : dr["subject"].ToString();
                                    x["clientname"] = dr["clientname"].ToString() == "" ? HttpUtility.HtmlEncode(x["clientname"].ToString()) : dr["clientname"].ToString();
                                    x["agentname"] = dr["agentname"].ToString() == "" ? HttpUtility.HtmlEncode(x["agentname"].ToString()) : dr["agentname"].ToString();

                                } else {
                                    x["clientname"] = HttpUtility.HtmlEncode(x["clientname"].ToString());
                                    x["agentname"] = HttpUtility.HtmlEncode(x["agentname"].ToString());
                                }
                                // Each entry holds the row HTML, the ticket id and the id of the
                                // row before it in result order, or "0" for the first row.
                                jsreturnObject.AddedRows.Add(new string[] {BuildTicketRow(x, addedCustomFields, hdcfs, untildatecheck), x["ticketid"].ToString(), Convert.ToString(filtercount)});
                            }                                
                        }
                        // Updated for every row, resent or not, so the previous id follows the
                        // full page order.
                        filtercount = int.Parse(x["ticketid"].ToString());
                        docids.Add(x["ticketid"].ToString());
                    }

                    // Ids the client posted that are no longer on this page are returned
                    // comma-separated in ErrorType: with currenttickets "5,7,9" and rows 5 and 9
                    // on the page, this is "7".
                    var delete = "";
                    if (update) {
                        foreach (var s in ctarray) {
                            if ( ! docids.Contains(s)) {
                                if (delete != "")
                                {
                                    delete += ',';
                                }
                                delete += s;
                            }
                        } 
                    }                    
                  
                    jsreturnObject.ErrorType = delete;
                }                    
                #endregion
            }
            catch (Exception e) {
                // Any failure is logged and returned in Emsg. A message containing maxClauseCount
                // is replaced by a translated hint to refine the search and marked with ErrorType
                // "known".
                ErrorLogging.LogToFile(e);
                jsreturnObject.Error = true;
                jsreturnObject.Emsg = e.Message.Contains("maxClauseCount") ? " " + Tr.Do("Result set appears to be too large") + ". " + Tr.Do("Please try refining your search") + "." : e.Message;
                if (e.Message.Contains("maxClauseCount"))
                {
                    jsreturnObject.ErrorType = "known";
                }
            }

            // Only request-driven calls write the JSON to the response; firstrun callers use the
            // returned object instead.
            if ( ! firstrun ) {
                p.Response.Write(jsreturnObject.GetJson());
            }

            return jsreturnObject;
        }
    }
}
