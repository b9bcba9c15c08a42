/*
 * Counts the tickets that match one of the user's saved ticket-list tabs and returns that count in
 * the result's Emsg, followed by a comma and a marker value. AllTickets copies the tab row under
 * the user's tab lock. It then turns the row's flags, name lists, filter rows and search text into
 * a parameterized WHERE clause, built as a chain of " AND " pieces, and collects IDbDataParameter
 * values alongside. Two running counters keep parameter names unique: numpr for name, custom-field
 * and team-limit parameters, and numpf for filter-row parameters. The finished clause is attached
 * to a COUNT query whose optional joins are switched on by flags set while filtering, and any
 * exception becomes an error result.
 */
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Models;
using GARTATRO.WS.Exclude;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        #region AllTickets
        /// <summary>
        /// Emsg gets the count and the where marker joined by a comma, for example "42,0". When
        /// search text matches no tickets, Emsg is just "0" and no count query runs. On any
        /// exception, Error is set and Emsg holds the exception message instead.
        /// </summary>
        public static JsReturnObject AllTickets(WebUser user, int filterid = 0)
        {
            JsReturnObject r = new JsReturnObject();
            List<IDbDataParameter> pmtrs = new List<IDbDataParameter>();
            int numpr = 0;
            int numpf;
            DataRow d;
            StringBuilder filterstmt;
            StringBuilder groups;
            string fieldval;
            string[] sp;
            int o;
            string f;
            List<string> itms;
            string tmp;
            DataTable filters = new DataTable();
            int[] i = new int[8];
            // Stays "0" unless the combination of tab settings checked after the filters are built
            // is met, in which case it becomes "-1". It is returned after the comma in Emsg.
            string where = "0";
            string teamids;
            List<string> teamnames = new List<string>();
            bool typ;
            bool ctmr;
            List<string> agentfnames = new List<string>();
            List<string> clientfnames = new List<string>();
            Dictionary<int, DataRow> Tabs = new Dictionary<int, DataRow>();
            // Each of these flags is set together with a clause that names a joined table alias.
            // The count query adds the matching LEFT JOIN only when its flag is true, so a clause
            // and its flag must always be set together.
            bool unansFl = false;
            bool agtflt = false;
            bool clfflt = false;
            DateTime myDateTime = new DateTime(1900, 1, 1);

            // Holds the IDs of the teams of a team-restricted agent; they are passed to the search
            // index together with teamnames.
            List<int> teamsisagent = new List<int>();
            Dictionary<int, HDCustomField> customfields;

            //agents without access to all tickets are limited to their teams, clients always are
            bool teamRestricted = user.IsAgent() ? !user.IsInRole(Permission.AccessAllTickets) : true;
            //SQL Server also treats _ and [ as LIKE wildcards
            Regex _specSymbols = (bool)CacheController.GetFromCache(CacheItem.IsSqlServer) ? new Regex(@"[_%\[]") : new Regex(@"[%]");
            try
            {
                // Custom field definitions keyed by field ID. Type-7 filter rows look up their
                // field here, so a field ID missing from this dictionary throws and ends in the
                // catch block.
                customfields = HDCustomFieldController.GetClonedCachedCustomFields();

                // The tab row is copied while TabsLock is held, so the rest of the method works on
                // a snapshot. Tab 0 is the fallback for an unknown filterid and must exist in
                // Tabs. ItemArray.Clone is a shallow array copy, so reference values such as the
                // filters DataTable are still shared; that table is therefore copied again further
                // down.
                lock (user.TabsLock)
                {
                    Tabs = user.Tabs;
                    if (!Tabs.ContainsKey(filterid))
                        filterid = 0;

                    d = Tabs[filterid].Table.NewRow();
                    d.ItemArray = Tabs[filterid].ItemArray.Clone() as object[];
                }

                // Only an empty search column counts as no search; any other text, even
                // whitespace, sends the method through the search index.
                bool noSearch = d["search"].ToString() == "";
                for (int x = 0; x < 8; x++)
                    i[x] = 0;

                //get default filters
                filterstmt = new StringBuilder();

                // Every clause below is appended as " AND ...", which leaves " WHERE  AND " at the
                // start; that first AND is removed just before the query runs. The spam clause is
                // always appended, so the WHERE clause is never empty.
                filterstmt.Append(" WHERE ");

                //filter by date
                DateTime DateFrom;
                DateTime DateTo;
                // TryParse uses the current culture, and a value that fails to parse simply leaves
                // that bound out. The @datefrom and @dateto parameters are added later in every
                // case.
                bool datefrom = DateTime.TryParse(d["datefrom"].ToString(), out DateFrom);
                bool dateto = DateTime.TryParse(d["dateto"].ToString(), out DateTo);
                if (datefrom)
                {
                    filterstmt.Append(" AND htblticket.[date] >= @datefrom");
                }
                if (dateto)
                {
                    filterstmt.Append(" AND htblticket.[date] <= @dateto");
                }

                //filter by user
                if (!user.IsAgent() && user.UserID != 0)
                    filterstmt.Append(" AND htblticket.fromuserid=@userid");

                //related tickets
                var related = new StringBuilder();
                // Each of these four flags must hold "1" or text that bool.Parse accepts, such as
                // "True"; anything else throws FormatException and the call returns an error. Set
                // flags are OR'd into one bracketed group: the first opens " AND (" and each later
                // one adds " OR ".
                if (d["related"].ToString() == "1" || bool.Parse(d["related"].ToString()))
                {
                    related.Append((related.ToString() == "" ? " AND (" : " OR ") + "htblticket.agentid = @agentid OR " +
                    "htblticket.fromuserid= @userid OR htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @agentid AND ticketid IS NOT NULL) " +
                    " OR htblticket.ticketid IN (SELECT ticketid FROM htblnotes WHERE userid = @userid)");
                }

                if (d["assigned"].ToString() == "1" || bool.Parse(d["assigned"].ToString()))
                    related.Append((related.ToString() == "" ? " AND (" : " OR ") + "htblticket.agentid = @agentid ");

                if (d["unassigned"].ToString() == "1" || bool.Parse(d["unassigned"].ToString()))
                    related.Append((related.ToString() == "" ? " AND (" : " OR ") + "htblticket.agentid IS NULL OR htblticket.agentid = '0'");

                if (d["subscribed"].ToString() == "1" || bool.Parse(d["subscribed"].ToString()))
                    related.Append((related.ToString() == "" ? " AND (" : " OR ") + "htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @agentid AND ticketid IS NOT NULL)");

                // Closes the group opened by the first set flag. With assigned and unassigned set,
                // the result is " AND (htblticket.agentid = @agentid  OR htblticket.agentid IS
                // NULL OR htblticket.agentid = '0')".
                filterstmt.Append(related.ToString() == "" ? "" : related + ")");

                //default filters from the tabs
                if (bool.Parse(d["slaovertime"].ToString()))
                {
                    // Keeps tickets that have an SLA whose deadline has passed. The deadline is
                    // slainitial when resolvecalc is 0 and slaresolved otherwise. It is measured
                    // against the joined history date for state 1 and against GETDATE() for other
                    // states. Subtracting SQL Server datetimes gives an offset from the 1900-01-01
                    // base, so a result below that base means the deadline lies before the
                    // reference moment.
                    filterstmt.Append(" AND (htblticket.slaname != '' AND htblticket.slaname IS NOT NULL AND " +
                     "CASE WHEN htblticket.resolvecalc = 0 THEN ( " +
                     "CASE WHEN htblticket.ticketstateid = 1 THEN " +
                     "(htblticket.slainitial - htblhistory.date) " +
                     "ELSE " +
                     "(htblticket.slainitial - GETDATE())  END) " +
                     "ELSE ( " +
                     "CASE WHEN htblticket.ticketstateid = 1 THEN " +
                     "(htblticket.slaresolved - htblhistory.date) " +
                     "ELSE " +
                     "(htblticket.slaresolved - GETDATE())  END)  END < '1900-01-01 00:00:00.000')");
                    // For state-1 tickets, the history row joined through histid must also have
                    // type 1 or 30 and state 1; tickets in other states pass this clause
                    // unconditionally.
                    filterstmt.Append(" AND (htblticket.ticketstateid <> 1 OR " +
                        "((htblhistory.typeid = 1 OR htblhistory.typeid = 30) AND htblhistory.ticketstateid = 1))");
                }
                // Like the related flags, this column must be "1" or parseable by bool.Parse.
                if (d["agentinit"].ToString() == "1" || bool.Parse(d["agentinit"].ToString()))
                    filterstmt.Append(" AND htblticket.agentinitiated = 1");

                // A true spam flag shows only spam tickets, and a false one excludes them, so
                // exactly one spam clause is always present.
                if (bool.Parse(d["spam"].ToString()))
                    filterstmt.Append(" AND htblticket.spam = 1");
                else
                    filterstmt.Append(" AND htblticket.spam <> 1");

                // The column is checked before it is read because the tab table may not contain
                // it. The clause keeps tickets that were not opened by their assigned agent's
                // user, are not in state 4, and whose last note came from the ticket's creator or
                // from a user with no agent record.
                if (d.Table.Columns.Contains("unanswered") && bool.Parse(d["unanswered"].ToString()))
                {
                    unansFl = true; // the flag indicates to join the agent tables in the count query
                    filterstmt.Append(" AND (" +
                        "(htblagents.userid IS NULL OR htblticket.fromuserid <> htblagents.userid) " +
                        "AND htblticket.ticketstateid <> 4 " +
                        "AND (htblticket.fromuserid = htblticket.userid_lastnote OR htblagents_lastnote.agentid IS NULL)" +
                        ")");
                }

                // "1" keeps flagged tickets, "2" keeps flagged tickets whose flaggeddate has
                // passed, and "3" keeps unflagged ones. Any other value adds no flag condition.
                switch (d["flagged"].ToString())
                {
                    case "1":
                        filterstmt.Append(" AND htblticket.flagged = 1");
                        break;
                    case "2":

                        filterstmt.Append(" AND htblticket.flagged = 1 AND GETDATE() > htblticket.flaggeddate");
                        break;
                    case "3":
                        filterstmt.Append(" AND htblticket.flagged = 0");
                        break;
                }

                groups = new StringBuilder();

                //filter by agents
                if (d["agents"].ToString() != "")
                {
                    // Agent names are "//"-separated and empty pieces are skipped. Each name
                    // becomes a substring LIKE against the assigned agent's user name (the
                    // htblusers_1 alias), and the conditions are OR'd together.
                    agtflt = true; // the flag indicates to join the agent tables in the count query

                    string[] agents = d["agents"].ToString().Split(new string[] { "//" }, StringSplitOptions.None);

                    foreach (string s in agents)
                    {
                        if (s != "")
                        {
                            if (groups.ToString() != "")
                            {
                                groups.Append(" OR");
                            }
                            // For "ann//bob" with numpr at 0, this builds "(htblusers_1.name LIKE
                            // @pusr0) OR (htblusers_1.name LIKE @pusr1)" with values "%ann%" and
                            // "%bob%". numpr then continues into the client names so that
                            // parameter names do not repeat.
                            groups.Append(" (htblusers_1.name LIKE @pusr" + (numpr) + ")");
                            pmtrs.Add(DB.NewDBParameter("@pusr" + (numpr), "%" + s + "%"));
                            numpr++;
                        }
                    }
                    filterstmt.Append(" AND (" + groups.ToString() + ")");
                }

                groups.Clear();

                if (d["clients"].ToString() != "")
                {
                    // Enables the htblusers join on the ticket's creator, which the client-name
                    // clause below refers to.
                    clfflt = true;

                    string[] clients = d["clients"].ToString().Split(new string[] { "//" }, StringSplitOptions.None);

                    foreach (string s in clients)
                    {
                        if (s != "")
                        {
                            if (groups.ToString() != "")
                            {
                                groups.Append(" OR");
                            }
                            groups.Append(" ( htblusers.name LIKE @pusr" + (numpr) + ")");
                            // A client name matches either the ticket's creator or any user linked
                            // to the ticket through htblticketuserrelation. Both tests reuse the
                            // same @pusr parameter.
                            groups.Append(" OR ( htblticket.ticketid IN (SELECT htblticketuserrelation.ticketid " +
                             "FROM htblticketuserrelation " +
                             "INNER JOIN htblusers " +
                             "ON htblusers.userid = htblticketuserrelation.userid " +
                             "WHERE htblusers.name LIKE @pusr" + (numpr) + "))");


                            pmtrs.Add(DB.NewDBParameter("@pusr" + (numpr), "%" + s + "%"));
                            numpr++;
                        }
                    }
                    filterstmt.Append(" AND (" + groups.ToString() + ")");
                }

                // Clone copies only the columns; the rows are then copied one by one, so this
                // method works on its own table instead of the one shared with the tab.
                filters = ((DataTable)d["filters"]).Clone();

                foreach (DataRow x in ((DataTable)d["filters"]).Rows)
                {
                    DataRow row = filters.NewRow();
                    row.ItemArray = x.ItemArray;
                    filters.Rows.Add(row);
                }

                groups.Clear();
                // numpf counts the filter rows already turned into conditions. It is also the row
                // index where each pass of the inner loop starts.
                numpf = 0;

                // Makes one pass per filter type, skipping 5 and 6. A pass ORs together
                // consecutive rows of types up to o; the first row of a higher type flushes that
                // group as " AND (...)". Rows of type 8 are ignored entirely. Example with row
                // types [0,0,2]: pass 0 builds "state = @pf00 OR state = @pf01" and flushes it on
                // reaching the type-2 row. Pass 2 then builds "priority = @pf22", which is flushed
                // after the loop.
                for (o = 0; o < 8; o++)
                {
                    if (o != 5 && o != 6)
                    {
                        // Scanning resumes at numpf, so the rows are expected to be sorted by type
                        // ascending; otherwise a row of a lower type than the current pass would
                        // be joined into the wrong group.
                        for (int wr = numpf; wr < filters.Rows.Count; wr++)
                            if (filters.Rows[wr]["type"].ToString() != "8")
                            {
                                f = filters.Rows[wr]["type"].ToString();

                                // The group is closed only when it has content, so later rows of
                                // higher types just clear an already empty builder.
                                if (o < int.Parse(filters.Rows[wr]["type"].ToString()))
                                {
                                    if (groups.ToString() != "")
                                    {
                                        filterstmt.Append(" AND (" + groups.ToString() + ")");
                                        i[int.Parse(filters.Rows[wr]["type"].ToString())] = 1;
                                    }
                                    groups.Clear();
                                }
                                else
                                {
                                    // Values of the same type are alternatives and are OR'd
                                    // together. Only type 7 (custom fields) ANDs its rows, so
                                    // every custom-field condition must hold.
                                    if (groups.ToString() != "")
                                        groups.Append((o == 7) ? " AND " : " OR ");

                                    switch (f)
                                    {
                                        case "0":
                                            groups.Append("htblticket.ticketstateid = @pf" + f + numpf);
                                            break;

                                        case "1":

                                            groups.Append("htblticket.tickettypeid = @pf" + f + numpf);
                                            break;

                                        case "2":
                                            groups.Append("htblticket.priority = @pf" + f + numpf);
                                            break;

                                        case "3":
                                            //filter by team
                                            groups.Append("htblticketteam.teamid = @pf" + f + numpf);
                                            break;

                                        case "4":
                                            //filter by source
                                            groups.Append("htblticket.sourceid = @pf" + f + numpf);
                                            break;

                                        // itemid holds "fieldID|||value". The value can be "No
                                        // Value" for an empty field, "Filled In" for any content,
                                        // or text to match.
                                        case "7":
                                            tmp = filters.Rows[wr]["itemid"].ToString();
                                            itms = tmp.Split(new string[] { "|||" }, StringSplitOptions.None).ToList();

                                            // A row with no "|||" part, or with "No Value", falls
                                            // to the else branch further down and matches tickets
                                            // where the field is empty or null.
                                            if (itms.Count > 1 && itms[1] != "No Value")
                                            {
                                                if (itms[1] != "Filled In")
                                                {
                                                    int cfid = int.Parse(itms[0]);
                                                    fieldval = itms[1];

                                                    var ftt = customfields[cfid].Type;
                                                    switch (ftt)
                                                    {
                                                        case CustomFieldType.Date:
                                                            // Date values typed in the user's date format are
                                                            // normalised with DateTime.ToString before matching.
                                                            // If parsing fails, the raw text is used unchanged.
                                                            if (DateTime.TryParseExact(fieldval.Trim(), User.Current().DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out DateTime dd))
                                                            {
                                                                fieldval = dd.ToString();
                                                            }

                                                            break;
                                                        case CustomFieldType.DateTime:
                                                            if (DateTime.TryParseExact(fieldval.Trim(), $"{User.Current().DateFormat} HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out var dt))
                                                            {
                                                                fieldval = dt.ToString();
                                                            }

                                                            break;
                                                    }

                                                    //Custom field
                                                    if (ftt != CustomFieldType.MultiSelect)// condition for none multi fields
                                                    {
                                                        // Single-value fields match by substring. The field
                                                        // ID and the pattern take two consecutive numpr
                                                        // slots, e.g. @pfv70 and @pfv71. Outside SQL Server,
                                                        // ESCAPE '\' is added to match the backslash
                                                        // escaping below.
                                                        groups.Append("htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pfv" + f + "" + (numpr) + " AND data LIKE @pfv" + f + "" + (numpr + 1) + ((bool)CacheController.GetFromCache(CacheItem.IsSqlServer) ? "" : @" ESCAPE '\'") + ")");
                                                        pmtrs.Add(DB.NewDBParameter("@pfv" + f + "" + (numpr), cfid));
                                                        // LIKE wildcards in the value are neutralised. On
                                                        // SQL Server, "50%_x" becomes "50[%][_]x"; elsewhere
                                                        // only % is escaped, becoming "50\%_x". The whole
                                                        // value is then wrapped in % signs.
                                                        pmtrs.Add(DB.NewDBParameter("@pfv" + f + "" + (numpr + 1), "%" + (fieldval.Length > 0 ? ((bool)CacheController.GetFromCache(CacheItem.IsSqlServer) ? _specSymbols.Replace(fieldval, @"[$&]") : _specSymbols.Replace(fieldval, @"\$&")) : "") + "%"));
                                                        numpr += 2;
                                                        // This break leaves switch (f), so the multi-select
                                                        // branch below is not reached for this row.
                                                        break;// breakes rest of fields
                                                    }
                                                    else
                                                    {

                                                        var subst = new StringBuilder();
                                                        // A multi-select value is a comma-separated list,
                                                        // and every item must appear in the same field row.
                                                        // Split always returns at least one item, so the
                                                        // bracket is always opened.
                                                        var allfilters = fieldval.Split(',').ToList();// fieldval includes comma separated filters
                                                        var j = 0;
                                                        if (allfilters.Count > 0)
                                                            subst.Append(" AND (");
                                                        foreach (var inptval in allfilters)
                                                        {
                                                            subst.Append(" data LIKE @pfd" + f + "" + (numpr) + j + ((bool)CacheController.GetFromCache(CacheItem.IsSqlServer) ? "" : @" ESCAPE '\'") + " AND ");
                                                            pmtrs.Add(DB.NewDBParameter("@pfd" + f + "" + (numpr) + j, "%" + (inptval.Length > 0 ? ((bool)CacheController.GetFromCache(CacheItem.IsSqlServer) ? _specSymbols.Replace(inptval, @"[$&]") : _specSymbols.Replace(inptval, @"\$&")) : "") + "%"));
                                                            numpr += 2;
                                                            j++;

                                                        }
                                                        if (allfilters.Count > 0)
                                                        {
                                                            subst.Append(')');
                                                            // After the loop the text ends " AND )". Removing
                                                            // the four characters "AND " just before ")" leaves
                                                            // "... data LIKE @pfd7.. )". With numpr at 0 and the
                                                            // items "a,b", the parameters are @pfd700 and
                                                            // @pfd721.
                                                            subst.Remove(subst.Length - 5, 4);
                                                        }
                                                        groups.Append("htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pfct" + f + "" + (numpr) + subst + ") ");
                                                        pmtrs.Add(DB.NewDBParameter("@pfct" + f + "" + (numpr), cfid));
                                                        numpr++;
                                                    }
                                                }
                                                else
                                                {
                                                    // "Filled In" matches tickets whose row for this
                                                    // field holds non-empty data; the field ID goes into
                                                    // the numpf-numbered parameter.
                                                    groups.Append("htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pf" + f + "" + numpf + " AND (data NOT LIKE '' AND data IS NOT NULL))");
                                                    pmtrs.Add(DB.NewDBParameter("@pf" + f + "" + numpf, itms[0]));
                                                }
                                            }
                                            else
                                            {
                                                // Matches tickets whose row for this field has empty
                                                // or null data. Tickets with no row for the field at
                                                // all do not match.
                                                groups.Append("htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pf" + f + "" + numpf + " AND (data = '' or data is null))");
                                                pmtrs.Add(DB.NewDBParameter("@pf" + f + "" + numpf, itms[0]));
                                            }
                                            break;

                                    }
                                    // Types 0–4 share the pattern "@pf" + type + numpf, for
                                    // example @pf23, with the raw itemid as the value. Custom
                                    // fields have already added their own parameters.
                                    if (f != "7")
                                        pmtrs.Add(DB.NewDBParameter("@pf" + f + "" + numpf, filters.Rows[wr]["itemid"]));
                                    numpf++;
                                }

                                // For clients, each visited state or type row also ORs in every
                                // cached state or type whose key equals the row's itemid. These
                                // extra conditions advance numpf, which moves the start of the
                                // next scan.
                                if (!user.IsAgent()) // only for clients
                                {
                                    if (f == "1")
                                    {
                                        var typesList = TicketTypeController.GetClonedCachedTicketTypes().AsEnumerable().Where(tt => tt.Key.ToString() == filters.Rows[wr]["itemid"].ToString()).ToList();
                                        foreach (var ittp in typesList)
                                        {
                                            if (groups.ToString() != "")
                                                groups.Append(" OR ");
                                            groups.Append("htblticket.tickettypeid = @pf" + f + "" + numpf);
                                            pmtrs.Add(DB.NewDBParameter("@pf" + f + "" + numpf, ittp.Value.TicketTypeID));
                                            numpf++;
                                        }
                                    }
                                    if (f == "0")
                                    {
                                        var statesList = StateController.GetClonedCachedStates().AsEnumerable().Where(st => st.Key.ToString() == filters.Rows[wr]["itemid"].ToString()).ToList();
                                        foreach (var ittp in statesList)
                                        {
                                            if (groups.ToString() != "")
                                                groups.Append(" OR ");
                                            groups.Append("htblticket.ticketstateid = @pf" + f + "" + numpf);
                                            pmtrs.Add(DB.NewDBParameter("@pf" + f + "" + numpf, ittp.Value.StateID));
                                            numpf++;
                                        }
                                    }
                                }
                            }
                    }
                }

                // Flushes the group still open after the last pass, which is never followed by a
                // row of a higher type.
                if (groups.ToString() != "")
                    filterstmt.Append(" AND (" + groups.ToString() + ")");

                if (d["agents"].ToString() != "")
                {
                    var zp = d["agents"].ToString().Split(new string[] { "//" }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (var zx in zp)
                        agentfnames.Add(zx);
                }

                if (d["clients"].ToString() != "")
                {
                    var zp = d["clients"].ToString().Split(new string[] { "//" }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (var zx in zp)
                        clientfnames.Add(zx);
                }

                // Sets the "-1" marker only when none of the related, assigned, unassigned,
                // subscribed or SLA flags is set, the spam flag is true, flagged is "0", the
                // agents column is empty and there are no filter rows.
                if ((d["related"].ToString() != "1" && !bool.Parse(d["related"].ToString())) &&
                    (d["assigned"].ToString() != "1" && !bool.Parse(d["assigned"].ToString())) &&
                    (d["unassigned"].ToString() != "1" && !bool.Parse(d["unassigned"].ToString())) &&
                    (d["subscribed"].ToString() != "1" && !bool.Parse(d["subscribed"].ToString())) &&
                    !bool.Parse(d["slaovertime"].ToString()) && bool.Parse(d["spam"].ToString()) && d["flagged"].ToString() == "0" &&
                     d["agents"].ToString() == "" && d["agents"].ToString() == "" && filters.Rows.Count == 0)
                {
                    where = "-1";
                }

                if (user.IsAgent())//restricting access throuh permision based team association
                {
                    if (teamRestricted)
                    {
                        // The helper receives the running numpr counter by reference. Its result
                        // is read as an SQL fragment at index 0 and a parameter list at index 1,
                        // which is appended to the parameters already built.
                        object[] limit = GetTeamLimitation(ref numpr, user);
                        filterstmt.Append(limit[0]);

                        //add additional parameters to the parameter list
                        pmtrs = pmtrs.Concat((List<IDbDataParameter>)limit[1]).ToList();
                    }
                }

                // This part work only if there is some search, there is cd.sp execution
                Dictionary<string, DataRow> IDs = new Dictionary<string, DataRow>();
                if (!noSearch) //if there is search text
                {
                    if (user.IsAgent())//agents limited to their teams only search within those teams
                    {
                        if (teamRestricted)
                        {
                            // For restricted agents, each team's ID and the comma-separated text
                            // cached for it are passed to the search, so results can be limited to
                            // those teams.
                            var agtTeams = AgentController.GetCachedAgent(user.AgentID);
                            var teams = agtTeams.Teams;
                            foreach (var tm in teams.Values)// because agent can bee in multiple teams
                            {
                                teamsisagent.Add(tm.TeamID);

                                fieldval = CacheController.GetItemFromCache(
                                    CacheItem.Team, TranslationAttribute.TicketTypes, (tm.TeamID).ToString(), user);

                                sp = fieldval.Split(',');
                                foreach (string s in sp)
                                    teamnames.Add(s);
                            }
                        }
                    }

                    // integers array if user is agent then get authorized teams otherwise empty       
                    IDs = TicketSearchIndex.Search(d["search"].ToString().Trim(), user.IsAgent(), teamRestricted, teamsisagent.ToArray(), teamnames.ToArray(), user, null);

                    //search formatting
                    StringBuilder tfulidlst = new StringBuilder();
                    // The search results are keyed by ticket ID, and the keys are joined into a
                    // parenthesised, comma-separated list.
                    var qs = 0;
                    foreach (var TidfJM2 in IDs)
                    {
                        qs++;
                        // Outside SQL Server, the list stops after 2500 IDs; the 2501st makes qs
                        // exceed 2500 and ends the loop.
                        if (!(bool)CacheController.GetFromCache(CacheItem.IsSqlServer) && qs > 2500)
                            break;

                        if (tfulidlst.Length == 0)
                        {
                            tfulidlst.Append(" ( ");

                        }
                        else
                        {
                            tfulidlst.Append(',');

                        }
                        tfulidlst.Append(TidfJM2.Key);
                    }

                    if (tfulidlst.Length != 0)
                    {
                        // Adds the closing bracket of the list. When the search finds nothing, no
                        // clause is added here, and the count query is skipped further down.
                        filterstmt.Append(" AND htblticket.ticketid IN " + tfulidlst + ")");

                    }
                }

                //get matching tickets based on the filter
                typ = (dateto == false);
                ctmr = (datefrom == false);
                // With no end date, the upper bound is one year from now. Otherwise it is midnight
                // of the following day, so with <= the whole end day is included; an end date of
                // the 5th becomes 00:00 on the 6th.
                pmtrs.Add(DB.NewDBParameter("@dateto", typ == true ? DateTime.Now.AddYears(1) : DateTo.Date.AddDays(1).AddSeconds(0)));
                // With no start date, the lower bound is 200 years back, which lets every ticket
                // through. Otherwise it is the start of the chosen day.
                pmtrs.Add(DB.NewDBParameter("@datefrom", ctmr == true ? DateTime.Now.AddYears(-200) : DateFrom.Date));
                pmtrs.Add(DB.NewDBParameter("@agentid", user.AgentID));
                pmtrs.Add(DB.NewDBParameter("@userid", user.UserID));
                pmtrs.Add(DB.NewDBParameter("@lastupdated", myDateTime));

                //strip the leading AND after WHERE
                if (Strings.Left(filterstmt.ToString(), 12) == " WHERE  AND ")
                {
                    // The text always begins " WHERE  AND " because every clause starts with " AND
                    // ". It is rebuilt from " WHERE " and the text from position 11 on, dropping
                    // that first AND.
                    var ff = filterstmt.ToString();
                    filterstmt.Clear();
                    filterstmt.Append(" WHERE " + Strings.Mid(ff, 11));
                }

                // htblhistory is always joined through histid because the SLA clause refers to it.
                // The agent and user aliases are joined only when the flags set alongside their
                // clauses are true. Every ticket row is joined to htblticketteam as well.
                string rq = "SELECT count(htblticket.ticketid) as total FROM htblticket JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid " +
                    (agtflt == true || unansFl == true ? "LEFT JOIN htblagents ON htblticket.agentid = htblagents.agentid " : "") +
                    (agtflt == true ? "LEFT JOIN htblusers AS htblusers_1 ON htblagents.userid = htblusers_1.userid  " : "") +
                    (unansFl == true ? "LEFT JOIN htblagents AS htblagents_lastnote ON htblagents_lastnote.userid = htblticket.userid_lastnote " : "") +
                    (clfflt == true ? "LEFT JOIN htblusers ON htblticket.fromuserid = htblusers.userid  " : "") + " JOIN htblhistory ON htblhistory.histid = htblticket.histid";

                // The count runs only when there is no search, or when the search returned at
                // least one ticket ID. The result has the form "count,where", for example "17,-1".
                // An empty search result gives "0".
                teamids = noSearch || IDs.Count > 0 ? DB.ExecuteScalar(rq + filterstmt, true, pmtrs.ToArray()).ToString() + "," + where : "0";
                r.Emsg = teamids;
            }
            catch (Exception ex)
            {
                // CustomException is passed back without being written to the log file; every
                // other exception is logged first. Both kinds return the exception's message as an
                // error.
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex);
                r.Error = true;
                r.Emsg = ex.Message;
            }


            return r;


        }
        #endregion
    }

}
