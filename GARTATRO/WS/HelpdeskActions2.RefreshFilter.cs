/*
 * Rebuilds the filter of one of the current user's ticket tabs and stores it back in the user's
 * cached tab set. The filter comes either from the tab's own stored row (intern) or from the
 * posted request. For agents it then looks for a saved filter in htblcustomticketfilters with the
 * same flags, dates, items, shown columns, agents and clients. When one matches, the tab takes
 * that filter's id and title. The tab set is copied and later written back under the same
 * TabsLock, then persisted by SaveFilterTabs, and the id and title are returned through r.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.WS.Exclude;
namespace GARTATRO.WS
{   
    public partial class HelpdeskActions2
    {
        /// <summary>
        /// Internal callers pass intern = true with a tab id and read the result through r. HTTP
        /// callers leave the defaults, so the tab id and every filter value come from the request
        /// and the JSON answer is written to the response.
        /// </summary>
        public static void RefreshSessionFilter(ref JsReturnObject r, bool intern = false, int fid = 0)
        {
            HttpContext hc = HttpContext.Current;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            r = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            // When not intern the posted fid replaces the parameter, and int.Parse throws if it is
            // missing or not a number.
            fid = intern ? fid : int.Parse(hc.Request["fid"]);

            Dictionary<int, DataRow> dynTabs;
            // The tabs are copied while the lock is held, so the long work below runs on a private
            // copy; the copy is written back under the same lock near the end.
            lock (User.Current().TabsLock)
                dynTabs = new Dictionary<int, DataRow>(User.Current().Tabs);

            // df and dt only count when their matching flag is true; the flags decide both the
            // stored dates and the datefrom and dateto terms of the saved-filter query.
            DateTime df = new DateTime(), dt = new DateTime();
            bool dtUsed = false, dfUsed = false;

            var objdf = (object)null;
            var objdt = (object)null;
            // An unknown tab id skips everything, so r stays empty and only the empty JSON is
            // written for HTTP callers.
            if (dynTabs.ContainsKey(fid))
            {
                Dictionary<FilterType, Dictionary<string, string>> filters = new Dictionary<FilterType, Dictionary<string, string>>();
                DataRow ticketFilter = null;
                // The intern path rebuilds the same per-type dictionaries that the request path
                // deserializes, so the matching code below can treat both paths alike.
                if (intern)
                {
                    ticketFilter = dynTabs[fid];
                    // A DBNull date prints as an empty string, so a null or blank stored date
                    // leaves the matching flag false.
                    if (dynTabs[fid]["datefrom"].ToString().Replace(" ", "") != "")
                    {
                        dfUsed = true;
                        df = (DateTime)dynTabs[fid]["datefrom"];
                    }
                    if (dynTabs[fid]["dateto"].ToString().Replace(" ", "") != "")
                    {
                        dtUsed = true;
                        dt = (DateTime)dynTabs[fid]["dateto"];
                    }
                    var statusfilters = new Dictionary<string, string>();
                    var typefilters = new Dictionary<string, string>();
                    var priorityfilters = new Dictionary<string, string>();
                    var teamfilters = new Dictionary<string, string>();
                    var agentfilters = new Dictionary<string, string>();
                    var clientfilters = new Dictionary<string, string>();
                    var sourcefilters = new Dictionary<string, string>();
                    var customfields = new Dictionary<string, string>();
                    var customfieldsshown = new Dictionary<string, string>();

                    // Each stored row holds a type number and an itemid. The ContainsKey checks
                    // drop repeated items, and the dictionary values are only placeholders except
                    // for custom fields.
                    foreach (DataRow dr in ((DataTable)ticketFilter["filters"]).Rows)
                    {
                        var t = (FilterType)int.Parse(dr["type"].ToString());
                        switch (t)
                        {
                            case FilterType.State:
                                if (!statusfilters.ContainsKey(dr["itemid"].ToString()))
                                    statusfilters.Add(dr["itemid"].ToString(), "0");
                                break;
                            case FilterType.Type:
                                if (!typefilters.ContainsKey(dr["itemid"].ToString()))
                                    typefilters.Add(dr["itemid"].ToString(), "0");
                                break;
                            case FilterType.Priority:
                                if (!priorityfilters.ContainsKey(dr["itemid"].ToString()))
                                    priorityfilters.Add(dr["itemid"].ToString(), "0");
                                break;
                            case FilterType.Team:
                                if (!teamfilters.ContainsKey(dr["itemid"].ToString()))
                                    teamfilters.Add(dr["itemid"].ToString(), "0");
                                break;
                            case FilterType.Source:
                                if (!sourcefilters.ContainsKey(dr["itemid"].ToString()))
                                    sourcefilters.Add(dr["itemid"].ToString(), "0");
                                break;
                            case FilterType.CustomField:
                                // A custom field item without the separator is kept with an empty
                                // value.
                                if (!dr["itemid"].ToString().Contains("|||") && !customfields.ContainsKey(dr["itemid"].ToString()))
                                    customfields.Add(dr["itemid"].ToString(), "");
                                else
                                {
                                    // An item such as "12|||red" splits into key "12" and value
                                    // "red". This is the reverse of the key|||value form written
                                    // when the filter table is built below.
                                    var cf = dr["itemid"].ToString().Split(new[] { "|||" }, StringSplitOptions.None);
                                    if (!customfields.ContainsKey(cf[0]))
                                        customfields.Add(cf[0], cf[1]);
                                }
                                break;
                            case FilterType.ShownCustomField:
                                // One stored row holds every shown column joined by '|', so "a|b"
                                // becomes the two keys "a" and "b".
                                var scfs = dr["itemid"].ToString().Split('|');
                                foreach (var scf in scfs)
                                {
                                    if (!customfieldsshown.ContainsKey(scf))
                                        customfieldsshown.Add(scf, "");
                                }
                                break;
                        }
                    }
                    // Agents and clients are stored as "//"-joined strings in the filter row
                    // itself, not as item rows; "5//7//" gives "5" and "7".
                    Array agents = ticketFilter["agents"].ToString().Split(new[] { "//" }, StringSplitOptions.RemoveEmptyEntries);
                    Array clients = ticketFilter["clients"].ToString().Split(new[] { "//" }, StringSplitOptions.RemoveEmptyEntries);
                    // These loops have no duplicate check, so a repeated id makes Add throw.
                    foreach (var s in agents)
                        agentfilters.Add(s.ToString(), "0");
                    foreach (var s in clients)
                        clientfilters.Add(s.ToString(), "0");
                    filters.Add(FilterType.State, statusfilters);
                    filters.Add(FilterType.Type, typefilters);
                    filters.Add(FilterType.Priority, priorityfilters);
                    filters.Add(FilterType.Team, teamfilters);
                    filters.Add(FilterType.Agent, agentfilters);
                    filters.Add(FilterType.Client, clientfilters);
                    filters.Add(FilterType.Source, sourcefilters);
                    filters.Add(FilterType.CustomField, customfields);
                    filters.Add(FilterType.ShownCustomField, customfieldsshown);
                }
                else
                {
                    // Each posted field is a JSON object whose keys are the selected item ids. The
                    // custom field object maps field id to the value that was filtered on.
                    filters.Add(FilterType.State, serializer.Deserialize<Dictionary<string, string>>(hc.Request["statusfilters"]));
                    filters.Add(FilterType.Type, serializer.Deserialize<Dictionary<string, string>>(hc.Request["typefilters"]));
                    filters.Add(FilterType.Priority, serializer.Deserialize<Dictionary<string, string>>(hc.Request["priorityfilters"]));
                    filters.Add(FilterType.Team, serializer.Deserialize<Dictionary<string, string>>(hc.Request["teamfilters"]));
                    filters.Add(FilterType.Agent, serializer.Deserialize<Dictionary<string, string>>(hc.Request["agentfilters"]));
                    filters.Add(FilterType.Client, serializer.Deserialize<Dictionary<string, string>>(hc.Request["clientfilters"]));
                    filters.Add(FilterType.Source, serializer.Deserialize<Dictionary<string, string>>(hc.Request["sourcefilters"]));
                    filters.Add(FilterType.CustomField, serializer.Deserialize<Dictionary<string, string>>(hc.Request["customfields"]));

                    // The query returns the table's schema; the added columns hold values the
                    // table does not store: the page, the item table, the ignore flag and the tab
                    // order.
                    var dtTemplate = DB.ExecuteDataset("SELECT * FROM htblcustomticketfilters WHERE filterid = 0", true);
                    dtTemplate.Columns.Add("page");
                    dtTemplate.Columns.Add("filters", typeof(DataTable));
                    dtTemplate.Columns.Add("ignorefilters", typeof(bool));
                    dtTemplate.Columns.Add("sortorder", typeof(int));

                    ticketFilter = dtTemplate.NewRow();
                    ticketFilter["search"] = HttpUtility.UrlDecode(hc.Request["search"]);
                    // Only the keys are kept, joined by "//", in the same form the intern path
                    // splits again.
                    ticketFilter["agents"] = string.Join("//", filters[FilterType.Agent].Select(x => x.Key).ToArray());
                    ticketFilter["clients"] = string.Join("//", filters[FilterType.Client].Select(x => x.Key).ToArray());
                    ticketFilter["flagged"] = hc.Request["flagged"] ?? "-1";

                    // Spaces are stripped before parsing. GetSaveDate is treated as returning
                    // DBNull.Value for a date it does not accept, which leaves the matching flag
                    // false.
                    objdf = General.GetSaveDate(hc.Request["datefrom"].Replace(" ", ""), true);
                    objdt = General.GetSaveDate(hc.Request["dateto"].Replace(" ", ""), true);
                    if (objdf != DBNull.Value)
                    {
                        dfUsed = true;
                        df = (DateTime)objdf;
                    }
                    if (objdt != DBNull.Value)
                    {
                        dtUsed = true;
                        dt = (DateTime)objdt;
                    }
                    ticketFilter["datefrom"] = dfUsed ? df : (object)DBNull.Value;
                    ticketFilter["dateto"] = dtUsed ? dt : (object)DBNull.Value;

                    // These assignments take effect after the two above and decide the dates
                    // stored in the row.
                    ticketFilter["datefrom"] = General.GetSaveDate(hc.Request["datefrom"].Replace(" ", ""), true);
                    ticketFilter["dateto"] = General.GetSaveDate(hc.Request["dateto"].Replace(" ", ""), true);

                    ticketFilter["spam"] = hc.Request["isspam"] == "1";
                    ticketFilter["slaovertime"] = hc.Request["slaovertime"] == "1";
                    ticketFilter["assigned"] = hc.Request["assigned"] == "1";
                    ticketFilter["unassigned"] = hc.Request["unassigned"] == "1";
                    ticketFilter["related"] = hc.Request["related"] == "1";
                    ticketFilter["subscribed"] = hc.Request["subscribed"] == "1";
                    ticketFilter["unanswered"] = hc.Request["unanswered"] == "1";
                    ticketFilter["top"] = hc.Request["top"];
                    // An empty page becomes "1".
                    ticketFilter["page"] = hc.Request["page"] == "" ? "1" : hc.Request["page"];
                    ticketFilter["order"] = hc.Request["order"];
                    int paramSort = 0;
                    // A missing or non-numeric sort falls back to the first element of the user's
                    // TicketsSort.
                    if (!int.TryParse(hc.Request["sort"], out paramSort))
                        paramSort = int.Parse(User.Current().TicketsSort[0].ToString());
                    ticketFilter["sort"] = paramSort;
                    ticketFilter["agentinit"] = hc.Request["agentinit"] == "1";
                    ticketFilter["ignorefilters"] = (hc.Request["ignorefilters"] ?? "") == "1";
                    ticketFilter["search"] = hc.Request["search"];
                    // The tab keeps the sortorder it already had under the posted fid.
                    ticketFilter["sortorder"] = (int)dynTabs[int.Parse(hc.Request["fid"])]["sortorder"];
                    DataTable filterTable = new DataTable();
                    filterTable.Columns.Add("type");
                    filterTable.Columns.Add("itemid");

                    // Agents and clients are kept in their string columns, so only the item types
                    // below become rows of the filter table.
                    foreach (var tabFilter in filters.Keys)
                    {
                        switch (tabFilter)
                        {
                            case FilterType.State:
                            case FilterType.Type:
                            case FilterType.Priority:
                            case FilterType.Team:
                            case FilterType.Source:
                                // Empty keys are skipped, so an empty selection posted as "" adds
                                // no row.
                                foreach (var st in filters[tabFilter].Select(x => x.Key).ToArray())
                                    if (st != "")
                                    {
                                        DataRow inserter = filterTable.NewRow();
                                        inserter["type"] = ((int)tabFilter).ToString();
                                        inserter["itemid"] = st;
                                        filterTable.Rows.Add(inserter);
                                    }
                                break;
                            case FilterType.CustomField:
                                // Each custom field is written as key|||value, even with an empty
                                // value, so "12" with "red" becomes "12|||red".
                                foreach (var st in filters[FilterType.CustomField])
                                {
                                    DataRow inserter = filterTable.NewRow();
                                    inserter["type"] = ((int)tabFilter).ToString();
                                    inserter["itemid"] = st.Key + "|||" + st.Value;
                                    filterTable.Rows.Add(inserter);
                                }
                                break;
                        }
                    }

                    Dictionary<string, string> shown = new Dictionary<string, string>();
                    // Repeated entries in the posted list are added once. Each entry is checked
                    // before it is kept in the shown dictionary used for matching.
                    foreach (var st in hc.Request["customfieldsshown"].Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries))
                        if (!shown.ContainsKey(st))
                        {
                            // An entry starting with '2' carries a custom field id after its first
                            // character, for example "215" gives 15, and is kept only if that
                            // field is in the cache.
                            if (st[0] == '2')
                            {
                                if (HDCustomFieldController.ExistsInCache(int.Parse(st.Substring(1))))
                                    shown.Add(st, "");
                            }
                            else
                            {
                                // Any other entry must have a number after its first character
                                // from 0 up to the largest FilterType value; int.Parse throws if
                                // that part is not a number.
                                var i = int.Parse(st.Substring(1));
                                if (i > -1 && i < Enum.GetValues(typeof(FilterType)).Cast<int>().Max() + 1)
                                    shown.Add(st, "");
                            }
                        }
                    filters.Add(FilterType.ShownCustomField, shown);
                    // The whole posted string goes into one row of type 8, the type the
                    // shown-column queries below read, matching how the intern path splits one
                    // row.
                    DataRow cff = filterTable.NewRow();
                    cff["type"] = 8;
                    cff["itemid"] = hc.Request["customfieldsshown"];
                    filterTable.Rows.Add(cff);

                    ticketFilter["filters"] = filterTable;
                }
                // These are the defaults: -2 and a generic title are kept unless an agent's saved
                // filter matches below.
                ticketFilter["title"] = User.Current().IsAgent() ? Tr.Do("All tickets (filtered)") : Tr.Do("My tickets");
                ticketFilter["filterid"] = -2;
                // Only agents are matched against their saved filters; other users keep the
                // defaults.
                if (User.Current().IsAgent())
                {

                    List<int[]> sameFilters = new List<int[]>();
                    int same = 0;
                    string fstr = "";
                    // Every flag is fixed to 1 or 0, so a saved filter is a candidate only if all
                    // its flags are equal to the current ones.
                    string query = "SELECT TOP 200 filterid, title, agents, clients FROM htblcustomticketfilters WHERE ";
                    object flagged = DBNull.Value;
                    // A flagged value is compared when the intern row holds anything but "0" or
                    // the request posts one at all; otherwise saved filters must have flagged = 0.
                    if ((intern && dynTabs[fid]["flagged"].ToString() != "0") || hc.Request["flagged"] != null)
                    {
                        flagged = intern ? dynTabs[fid]["flagged"] : hc.Request["flagged"];
                        query += "flagged = @flagged";
                    }
                    else
                        query += "flagged = 0";
                    if (intern ? (bool)dynTabs[fid]["related"] : hc.Request["related"] == "1")
                        query += " AND related = 1";
                    else
                        query += " AND related = 0";
                    if (intern ? (bool)dynTabs[fid]["assigned"] : hc.Request["assigned"] == "1")
                        query += " AND assigned = 1";
                    else
                        query += " AND assigned = 0";
                    if (intern ? (bool)dynTabs[fid]["unassigned"] : hc.Request["unassigned"] == "1")
                        query += " AND unassigned = 1";
                    else
                        query += " AND unassigned = 0";
                    if (intern ? (bool)dynTabs[fid]["spam"] : hc.Request["isspam"] == "1")
                        query += " AND spam = 1";
                    else
                        query += " AND spam = 0";
                    if (intern ? (bool)dynTabs[fid]["slaovertime"] : hc.Request["slaovertime"] == "1")
                        query += " AND slaovertime = 1";
                    else
                        query += " AND slaovertime = 0";
                    if (intern ? (bool)dynTabs[fid]["subscribed"] : hc.Request["subscribed"] == "1")
                        query += " AND subscribed = 1";
                    else
                        query += " AND subscribed = 0";
                    if (intern ? (bool)dynTabs[fid]["agentinit"] : hc.Request["agentinit"] == "1")
                        query += " AND agentinit = 1";
                    else
                        query += " AND agentinit = 0";
                    if (intern ? (bool)dynTabs[fid]["unanswered"] : hc.Request["unanswered"] == "1")
                        query += " AND unanswered = 1";
                    else
                        query += " AND unanswered = 0";
                    // A missing date must also be null in the saved filter, so a filter with a
                    // date never matches one without.
                    if (dfUsed)
                        query += " AND datefrom = @df";
                    else
                        query += " AND datefrom IS NULL";
                    if (dtUsed)
                        query += " AND dateto = @dt";
                    else
                        query += " AND dateto IS NULL";
                    // The square brackets are needed because sort, order and top are SQL keywords.
                    query += " AND [sort] = @sort AND [order] = @order AND [top] = @top";

                    // One inner JOIN is added per selected item, so a saved filter passes this
                    // query only if it holds every selected item. Items it holds beyond those are
                    // rejected later by the count check.
                    fstr = "SELECT distinct htblcustomticketfilters.filterid FROM htblcustomticketfilters ";
                    string fstr2 = "";
                    int joins = 0;
                    List<IDbDataParameter> parvalues = new List<IDbDataParameter>();
                    List<IDbDataParameter> shownParams = new List<IDbDataParameter>();
                    foreach (FilterType tabFilter in filters.Keys)
                    {
                        // Agents and clients are left out here because they are compared as sorted
                        // id lists once candidates are found.
                        if (tabFilter != FilterType.Client && tabFilter != FilterType.Agent && filters[tabFilter] != null)
                            foreach (var vv in filters[tabFilter])
                            {
                                if (tabFilter == FilterType.ShownCustomField)
                                {
                                    if (!string.IsNullOrEmpty(vv.Key))
                                    {
                                        // Shown columns become an OR list over the all8 subquery
                                        // below, each key with its own numbered parameter.
                                        if (fstr2 != "")
                                            fstr2 += " OR";
                                        fstr2 += " all8.itemid = @shown" + joins;
                                        shownParams.Add(DB.NewDBParameter("@shown" + joins, vv.Key));
                                        joins++;
                                    }
                                }
                                else
                                {
                                    // same numbers the join aliases and parameters. With a State
                                    // item "3" as the first item this adds JOIN
                                    // htblcustomticketfilteritems f1 on f1.type = the State number
                                    // and f1.itemid = @item1, bound to "3".
                                    same++;
                                    // Source items are joined using the Agent type number, and
                                    // only custom fields add a compare on the stored value.
                                    fstr += " JOIN htblcustomticketfilteritems f" + same + " on f" + same + ".type = " + (int)(tabFilter == FilterType.Source ? FilterType.Agent : tabFilter) +
                                            " and f" + same + ".itemid = @item" + same +
                                            (tabFilter == FilterType.CustomField ? " AND f" + same + ".[value] = @value" + same : "") +
                                            " and f" + same + ".filterid = htblcustomticketfilters.filterid";
                                    parvalues.Add(DB.NewDBParameter("@item" + same, vv.Key));
                                    // A @value parameter is added for every item, although only
                                    // custom field joins use it in the SQL.
                                    parvalues.Add(DB.NewDBParameter("@value" + same, vv.Value));
                                }
                            }
                    }
                    fstr += " WHERE userid = @p1";
                    // The item query runs only when at least one item was joined; its filter ids
                    // restrict the candidates through the OR list built below.
                    if (same != 0)
                    {
                        parvalues.Add(DB.NewDBParameter("@p1", User.Current().UserID));
                        var fstrService = DB.ExecuteDataset(fstr, true, parvalues.ToArray());
                        sameFilters.Add(fstrService.AsEnumerable().Select(x => (int)x["filterid"]).ToArray());
                    }
                    if (fstr2 != "")
                    {
                        // The subquery takes the user's type-8 items; keeping only filters whose
                        // matching count equals joins requires every shown key to be present. With
                        // keys "a" and "b", joins is 2 and a filter is kept when both match.
                        var fstrGoodFilters = "SELECT filterid FROM (SELECT filterid, COUNT(filteritemid) AS cnt FROM (select htblcustomticketfilteritems.* from htblcustomticketfilteritems INNER JOIN \r\n                                                                htblcustomticketfilters ON htblcustomticketfilteritems.filterid = htblcustomticketfilters.filterid WHERE type = 8 AND userid = @userid) all8\r\n                                                                WHERE " + fstr2 + " GROUP BY filterid) aaa WHERE aaa.cnt = @count";
                        shownParams.Add(DB.NewDBParameter("@userid", User.Current().UserID));
                        shownParams.Add(DB.NewDBParameter("@count", joins));
                        var fstrGoodFilters2 = DB.ExecuteDataset(fstrGoodFilters, true, shownParams.ToArray());
                        // When no filter passes, no restriction is added from the shown columns.
                        if (fstrGoodFilters2.Rows.Count > 0)
                        {
                            string fstrGoodFilters3 = "";
                            foreach (DataRow dr in fstrGoodFilters2.Rows)
                            {
                                if (fstrGoodFilters3 != "")
                                    fstrGoodFilters3 += " OR ";
                                fstrGoodFilters3 += "filterid = " + dr["filterid"];
                            }
                            query += " AND (" + fstrGoodFilters3 + ") ";
                        }
                    }

                    string fstr3 = "";
                    List<int> addedFilterIds = new List<int>();
                    // Filter ids are added to the OR list once each, even if they appear more than
                    // once.
                    foreach (var ss in sameFilters)
                        foreach (var s in ss)
                            if (!addedFilterIds.Contains(s))
                            {
                                if (fstr3 != "")
                                    fstr3 += " OR ";
                                fstr3 += "filterid = " + s;
                                addedFilterIds.Add(s);
                            }
                    if (sameFilters.Count > 0)
                        query += " AND(" + fstr3 + ") ";

                    // The selected agent and client ids are copied so they can be sorted and
                    // compared with each candidate's stored lists.
                    List<string> tablefilterAgentIDS = new List<string>(filters[FilterType.Agent].Keys);
                    List<string> tablefilterClientIDS = new List<string>(filters[FilterType.Client].Keys);
                    DataTable dttt = new DataTable();
                    try
                    {
                        // A saved filter with no search text matches any search; otherwise its
                        // search must equal the current one.
                        dttt = DB.ExecuteDataset(query + " AND userid = @p1 AND ([search] IS NULL OR [search] = @search)",
                            true,
                            DB.NewDBParameter("@p1", User.Current().UserID),
                            DB.NewDBParameter("@df", dfUsed ? (object)df : DBNull.Value),
                            DB.NewDBParameter("@dt", dtUsed ? (object)dt : DBNull.Value),
                            DB.NewDBParameter("@search", ticketFilter["search"]),
                            DB.NewDBParameter("@sort", ticketFilter["sort"]),
                            DB.NewDBParameter("@order", ticketFilter["order"]),
                            DB.NewDBParameter("@top", ticketFilter["top"]),
                            DB.NewDBParameter("@flagged", flagged));
                    }
                    catch { }
                    // Both sides are sorted before comparing, so the order in which ids were
                    // selected does not matter.
                    tablefilterAgentIDS.Sort();
                    tablefilterClientIDS.Sort();
                    foreach (DataRow dr in dttt.Rows)
                    {
                        bool filtersMatch = true;
                        // For each candidate, the number of items it stores per type must equal
                        // the number selected. This rejects filters that hold extra items the
                        // joins above could not exclude.
                        DataTable dttWhere2 = DB.ExecuteDataset("SELECT type, COUNT(itemid) AS itemcount FROM htblcustomticketfilteritems WHERE filterid = @p1 GROUP BY type", 
                            true, DB.NewDBParameter("@p1", dr["filterid"]));

                        foreach (DataRow drrr in dttWhere2.Rows)
                        {
                            // A stored type of 6 is looked up under FilterType.Source; any other
                            // stored type is cast straight to FilterType.
                            if (filters[(int)drrr["type"] == 6 ? FilterType.Source : (FilterType)drrr["type"]].Count != (int)drrr["itemcount"])
                            {
                                filtersMatch = false;
                                break;
                            }
                        }

                        // Shown columns are compared by position, so the stored rows must come
                        // back in the order they were inserted and line up with the order of the
                        // shown dictionary.
                        dttWhere2 = DB.ExecuteDataset("SELECT itemid FROM htblcustomticketfilteritems WHERE filterid = @filterid AND type = 8 ORDER BY filteritemid ASC", //Ascending for comparisson consistency
                            DB.NewDBParameter("@filterid", dr["filterid"]));
                        int i = 0;
                        foreach (var kvp in filters[FilterType.ShownCustomField])
                        {
                            // A candidate fails when it has fewer shown rows than the current
                            // selection or when any position differs.
                            if (dttWhere2.Rows.Count < i + 1 || dttWhere2.Rows[i][0].ToString() != kvp.Key) //Means they arent the same or they arent designed the same way
                            {
                                filtersMatch = false;
                                break;
                            }
                            i++;
                        }

                        if (filtersMatch)
                        {
                            List<string> tablefilterAgentIds = dr["agents"].ToString().Split(new[] { "//" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                            List<string> tablefilterClientIds = dr["clients"].ToString().Split(new[] { "//" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                            bool found = false;
                            // Lists of different length cannot match. Equal-length lists are
                            // sorted and compared one by one, so selected agents "7","3" match a
                            // stored "3//7".
                            if (tablefilterAgentIDS.Count == tablefilterAgentIds.Count && tablefilterClientIDS.Count == tablefilterClientIds.Count)
                            {
                                tablefilterAgentIds.Sort();
                                tablefilterClientIds.Sort();
                                found = true;
                                for (int n = 0; n < tablefilterAgentIds.Count; n++)
                                    if (tablefilterAgentIDS[n] != tablefilterAgentIds[n])
                                    {
                                        found = false;
                                        break;
                                    }
                                if (found)
                                    for (int n = 0; n < tablefilterClientIds.Count; n++)
                                        if (tablefilterClientIDS[n] != tablefilterClientIds[n])
                                        {
                                            found = false;
                                            break;
                                        }
                            }
                            if (found)
                            {
                                // The first candidate that passes every check gives its id and
                                // title, and the search stops.
                                ticketFilter["filterid"] = int.Parse(dr["filterid"].ToString());
                                ticketFilter["title"] = dr["title"];
                                break;
                            }
                        }
                    }
                }

                lock (User.Current().TabsLock)
                {
                    // The cached tab set is replaced under the lock and then persisted, so the
                    // cache and the stored tabs hold the same filter.
                    dynTabs[fid] = ticketFilter;
                    User.Current().Tabs = dynTabs; //Update cached table
                    SaveFilterTabs(null);
                }
                // The answer carries the tab's filter id, -2 when nothing matched, and its title.
                r.AddedRows.Add(new[] { ticketFilter["filterid"].ToString(), ticketFilter["title"].ToString() });
            }
            // Internal callers read r through the ref parameter, so only HTTP callers get the JSON
            // written to the response.
            if (!intern)
                page.Response.Write(r.GetJson());
        }
    }
}
