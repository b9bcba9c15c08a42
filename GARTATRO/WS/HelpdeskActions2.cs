/*
 * Dispatches helpdesk requests by their "action" value to handlers, many of them gated on agent
 * status, permissions or postback. AddTask saves a ticket-linked calendar event with its agents,
 * history and optional ticket state change, and answers with JSON. CloseTab removes either an open
 * ticket tab kept in session or a filter tab from the user's tab set, which always keeps a tab
 * under key 0. AddSessionFilter builds the DataRow that describes one filter tab, either from a
 * stored filter or from its arguments, with a sortorder after every existing tab. Filter tabs in
 * User.Current().Tabs are read and changed only under User.Current().TabsLock.
 */
#pragma warning disable 1591 // ignore missing XML comment warnings
#pragma warning disable 1572 // ignore missing param with no description warnings
#pragma warning disable 1573 // ignore missing return description warnings

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Web;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions2
    {
        public HelpdeskActions2()
        {
        }

        /// <summary>
        /// Routes all "action" request to the method this class that should handle this request
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            // Load reads the request through the current HttpContext and not through sender.
            HttpContext context = HttpContext.Current;
            // The cast needs the current handler to be a Page, because several actions run only on
            // postback.
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;

            // A request without an "action" value makes ToLower throw. Matching is
            // case-insensitive, and an unknown action does nothing.
            switch (context.Request["action"].ToLower())
            {
                case "closetab": { CloseTab(); } break;
                case "addcustomfilter": { if (page.IsPostBack) { SaveFilter(); } } break;
                case "delcustomticketfilter": { DeleteFilter(); } break;
                // RefreshSessionFilter gets a newly created return object by ref, and nothing here
                // reads it back.
                case "refreshsessionfilter": { Exclude.JsReturnObject returnObject = new Exclude.JsReturnObject(); RefreshSessionFilter(ref returnObject); } break;
                case "changefiltersorder": { SortTabs(); } break;
                case "hdfirstrun": { if (page.IsPostBack) { DataCollectionHelpdeskConfig(); } } break;
                // Only sets a session flag, with no role check.
                case "bannershown": { context.Session["bannershown"] = "1"; } break;
                case "checknotification": { if (User.Current().IsAgent()) { checkNotifications_(); } } break;
                case "templatecategorytosession": { if (User.Current().IsAgent()) { SetHelpdeskTemplateCategory(); } } break;
                case "setticketssummary": { Ticketssummary(); } break;
                case "asksubmitemail": { ValidateEmail(); } break;
                // Snoozing needs both calendar permissions and agent status, the same gate addtask
                // and selectticketforevent use.
                case "snoozeevent": { if (User.Current().IsInRole(GARTATRO.Enums.Permission.AccessCalendar) && User.Current().IsInRole(GARTATRO.Enums.Permission.AlterEvents) && User.Current().IsAgent()) { handleSnoozing(); } } break;
                case "clearallnotifications": { ClearAllNotifications(); } break;
                case "closeticket":
                case "changestates":
                    {
                        // Agents with AlterStates may always close or change state. Anyone may
                        // when the clientclose value of the first row of the cached hdsetup table
                        // parses as true. bool.Parse throws on a value other than true or false.
                        if ((User.Current().IsAgent() && User.Current().IsInRole(GARTATRO.Enums.Permission.AlterStates)) || bool.Parse(((DataTable)context.Application["hdsetup"]).Rows[0]["clientclose"].ToString()))
                        {
                            // Both cases share one gate, so the action is read again to choose the
                            // handler.
                            bool closeticket = context.Request["action"].ToLower() == "closeticket";
                            if (closeticket)
                            {
                                closeTicket_();
                            }
                            else
                            {
                                changeTicketState_();
                            }
                        }
                    } break;
                case "declarespam": { if (User.Current().IsInRole(GARTATRO.Enums.Permission.SetSpam) && User.Current().IsAgent()) { spamTicket_(); } } break;
                case "sendmessage": { AddNote(); } break;
                case "checkevent": { MarkEventAsDone(); } break;
                case "inactiveagenterror": { InactiveAgentError(); } break;
                // Both merge steps need a postback, the MergeTickets permission and agent status.
                case "mergetickets": { if (page.IsPostBack && User.Current().IsInRole(GARTATRO.Enums.Permission.MergeTickets) && User.Current().IsAgent()) { MergeTickets(); } } break;
                case "merge": { if (page.IsPostBack && User.Current().IsInRole(GARTATRO.Enums.Permission.MergeTickets) && User.Current().IsAgent()) { CompleteMerge(); } } break;
                case "selectticketforevent": { if (User.Current().IsInRole(GARTATRO.Enums.Permission.AccessCalendar) && User.Current().IsInRole(GARTATRO.Enums.Permission.AlterEvents) && User.Current().IsAgent() && page.IsPostBack) { GetTicketSubject(); } } break;
                case "checkfilteropen": { GetCycledTabId(); } break;
                case "addtask": { if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(GARTATRO.Enums.Permission.AccessCalendar) && User.Current().IsInRole(GARTATRO.Enums.Permission.AlterEvents)) { AddTask(); } } break;
            }
        }

        /// <summary>
        /// Saves the add event form of a ticket's page (?action=addtask&amp;tid=, frmaddtask): the event, linked to the ticket and created by the
        /// agent, with the agents picked (agents: agentid;teamid), the ticket's history (Task Added) and its new state (schedulestate, -1 leaves it)
        /// </summary>
        private static void AddTask()
        {
            // Every failure in the try block, including missing or non-numeric fields, ends up in
            // the JSON error instead of escaping the request.
            HttpRequest r = HttpContext.Current.Request;
            Exclude.JsReturnObject jro = new Exclude.JsReturnObject();
            try
            {
                // A missing or non-numeric tid throws here before anything is written.
                int tid = int.Parse(r["tid"]);
                // An HTML checkbox posts "on" when ticked and nothing otherwise, so any other
                // value means a timed event.
                bool allday = r["allday"] == "on";
                // All-day events use only the date field. Timed ones append the time text, such as
                // the date followed by " 09:30". GetSaveDate signals an unparseable value with
                // DBNull.Value, which the next check tests for.
                object start = General.GetSaveDate(r["date"] + (allday ? "" : " " + r["txtStart"]), true);
                object end = General.GetSaveDate(r["enddate"] + (allday ? "" : " " + r["txtEnd"]), true);
                if (start == DBNull.Value || end == DBNull.Value || (DateTime)end < (DateTime)start)
                {
                    // CustomException carries a translated message the user sees, and the catch
                    // block does not log it.
                    throw new Exceptions.CustomException(Tr.Do(start == DBNull.Value || end == DBNull.Value ? "Incorrect date format." : "The end date can not be before the start date."));
                }
                int id;
                // An all-day end is stored as the last second of its end day: a date at 00:00
                // becomes 23:59:59 the same day. The event is inserted as not processed, and id
                // receives the new schedule id that the agent rows and history need.
                DB.ExecuteInsert("INSERT htblschedule (title, description, date, enddate, allday, typeid, reminder, ticketid, createdby, processed) VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, 0)", out id,
                    DB.NewDBParameter("@p1", r["title"]), DB.NewDBParameter("@p2", r["description"] ?? ""), DB.NewDBParameter("@p3", start), DB.NewDBParameter("@p4", allday ? ((DateTime)end).Date.AddDays(1).AddSeconds(-1) : end),
                    DB.NewDBParameter("@p5", allday), DB.NewDBParameter("@p6", int.Parse(r["scheduletype"])), DB.NewDBParameter("@p7", int.Parse(r["reminder"])), DB.NewDBParameter("@p8", tid), DB.NewDBParameter("@p9", User.Current().AgentID));
                // The agents field is comma-separated "agentid;teamid" pairs, and only the agent
                // id is kept. Distinct drops an agent picked through two teams: "5;2,5;3,7;2"
                // gives [5, 7]. An empty or missing field gives no agents.
                List<int> agents = (r["agents"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(a => int.Parse(a.Split(';')[0])).Distinct().ToList();
                foreach (int agentid in agents)
                {
                    // Every picked agent gets edit rights on the event.
                    DB.ExecuteNonQuery("INSERT htblscheduleagents (scheduleid, agentid, editallowed) VALUES (@p1, @p2, 1)", DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", agentid));
                }
                // The creating agent is checked too, so everyone tied to the event is in the agent
                // cache before events are refreshed.
                foreach (int agentid in agents.Concat(new[] { User.Current().AgentID }).Where(a => Controllers.AgentController.GetCachedAgent(a) == null))
                {
                    Controllers.AgentController.UpdateAgent(agentid); // an agent made since the start, not in the agents' cache yet (as the calendar's save)
                }
                // Runs after all inserts so the refreshed event cache includes the new event and
                // its agents.
                Controllers.EventController.RefreshAllEvents();
                // The history entry links the ticket to the schedule id just inserted.
                Controllers.HistoryController.InsertHistory(Enums.HistoryType.TaskAdded, tid, new Dictionary<Enums.HistoryItem, object> { { Enums.HistoryItem.Action, r["title"] }, { Enums.HistoryItem.Status, 1 }, { Enums.HistoryItem.ScheduleID, id } }, 0);
                // A missing schedulestate counts as -1, which leaves the ticket state unchanged.
                // Another state is applied only when MayChangeState allows it for this ticket.
                int state = int.Parse(r["schedulestate"] ?? "-1");
                if (state != -1 && Controllers.TicketController.MayChangeState(tid))
                {
                    DB.ExecuteNonQuery("UPDATE htblticket SET ticketstateid = @p1 WHERE ticketid = @p2", DB.NewDBParameter("@p1", state), DB.NewDBParameter("@p2", tid));
                    Controllers.HistoryController.InsertHistory(Enums.HistoryType.StatusChanged, tid, new Dictionary<Enums.HistoryItem, object> { { Enums.HistoryItem.TicketStateID, state } }, 0);
                }
            }
            catch (Exception ex)
            {
                // Only unexpected exceptions are logged. Every exception sets the error flag and
                // message.
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                jro.Error = true;
                jro.Emsg = ex.Message;
            }
            // The JSON is written in both outcomes, with Error false unless the catch ran.
            HttpContext.Current.Response.Write(jro.GetJson());
        }

        private static void CloseTab()
        {
            HttpContext context = HttpContext.Current;
            // Type "1" closes an open ticket tab held in session. Any other type closes a filter
            // tab in the user's tab set.
            if (context.Request["type"] == "1")
            {
                Dictionary<int, string> tabs = (Dictionary<int, string>)context.Session["opentabs"];
                // A missing or non-numeric id throws here. Removing an id that is not present does
                // nothing.
                tabs.Remove(int.Parse(context.Request["id"]));
                context.Session["opentabs"] = tabs;
                // The open tickets collection is changed only under its own session lock object.
                lock (context.Session["lock_opentickets"])
                {
                    if (((OrderedDictionary)context.Session["opentickets"]).Contains(int.Parse(context.Request["id"])))
                    {
                        OrderedDictionary opentickets = (OrderedDictionary)context.Session["opentickets"];
                        opentickets.Remove(int.Parse(context.Request["id"]));
                        context.Session["opentickets"] = opentickets;
                    }
                }
                // The client receives how many ticket tabs remain open.
                context.Response.Write(tabs.Count);
            }
            else
            {
                // The filter tab set is read, changed and saved under TabsLock, the same lock
                // AddSessionFilter takes.
                lock (User.Current().TabsLock)
                {
                    Dictionary<int, DataRow> tabs = User.Current().Tabs;
                    tabs.Remove(int.Parse(context.Request["id"]));
                    // Key 0 must always hold a tab. When it is closed and no tabs remain, a fresh
                    // default tab for filter 0 is built. Otherwise the first remaining tab
                    // enumerated moves to key 0: with {0, 5, 8}, closing 0 leaves tab 5 under key
                    // 0, alongside 8.
                    if (int.Parse(context.Request["id"]) == 0)
                    {
                        if (tabs.Count == 0)
                        {
                            tabs.Add(0, AddSessionFilter(0));
                        }
                        else
                        {
                            var firsttab = tabs.First();
                            tabs.Add(0, firsttab.Value);
                            tabs.Remove(firsttab.Key);
                        }
                    }
                    User.Current().Tabs = tabs;

                    // Ticket counts are refreshed for the new tab set before it is saved.
                    User.Current().Cache.RefreshTabsTicketCount(false);

                    SaveFilterTabs();
                }
            }
            // Both branches drop any ticket search kept in session for the closed id.
            context.Session["ticketsearchfilter" + context.Request["id"]] = null;
        }

        /// <summary>
        /// Builds the row for one filter tab. A negative id with search and currentfilter copies an
        /// existing tab, an id under 1 or one not stored builds a tab from the arguments, and
        /// otherwise the stored filter and its items are loaded.
        /// </summary>
        public static DataRow AddSessionFilter(int filterid, int stateid = 0, int userid = 0, bool all = false, int src = 0, int prio = 0, int type = 0, int year = 0, int month = 0,
                                               int sla = 0, string date1 = "", string date2 = "", string search = "", string currentfilter = "", bool ignorefilter = false, List<int> states = null)
        {
            HttpContext context = HttpContext.Current;

            // The stored filter row, if any, is loaded and then given the extra columns a tab row
            // carries in the session.
            DataTable filter = DB.ExecuteDataset("SELECT * FROM htblcustomticketfilters WHERE filterid = @p1", true, DB.NewDBParameter("@p1", filterid));
            filter.Columns.Add("page");
            filter.Columns.Add("filters", typeof(DataTable));
            filter.Columns.Add("sortorder", typeof(int));
            int q = 0;
            // The search column is added only when the stored table lacks it, because adding a
            // column that already exists would throw.
            if (!filter.Columns.Contains("search"))
            {
                filter.Columns.Add("search", typeof(string));
            }
            filter.Columns.Add("ignorefilters", typeof(bool));

            //define sortorder
            lock (User.Current().TabsLock)
            {
                // q becomes one more than the highest sortorder among the current tabs, so the new
                // tab sorts last: sortorders 0, 3 and 1 give 4. With no tabs q stays 0.
                Dictionary<int, DataRow> tabs = User.Current().Tabs;
                if (tabs != null && tabs.Count > 0)
                {
                    foreach (KeyValuePair<int, DataRow> pair in tabs)
                    {
                        if (int.Parse(pair.Value["sortorder"].ToString()) >= q)
                        {
                            q = int.Parse(pair.Value["sortorder"].ToString()) + 1;
                        }
                    }
                }

                //handle search from filtered tickets
                if (filterid < 0 && search != "" && currentfilter != "" && tabs.ContainsKey(int.Parse(currentfilter)))
                {
                    DataRow newrow = filter.NewRow();
                    newrow.ItemArray = (object[])tabs[int.Parse(currentfilter)].ItemArray.Clone();
                    newrow["title"] = Tr.Do("Search") + ": " + search;
                    newrow["search"] = search;
                    newrow["ignorefilters"] = ignorefilter;
                    filter.Rows.Add(newrow);
                }
                else
                {
                    //create new tab if its a default tab or doesn't exist yet
                    if (filterid < 1 || filter.Rows.Count == 0)
                    {
                        DataRow newrow = filter.NewRow();
                        newrow["filterid"] = filterid;
                        // Filter -10 is titled "0". Without search, users see "My tickets" and
                        // agents see "All tickets (filtered)". With search, the title is "Search:
                        // " and the text.
                        newrow["title"] = filterid == -10 ? "0" : (search == "" ? (!User.Current().IsAgent() ? Tr.Do("My tickets") : Tr.Do("All tickets (filtered)")) : Tr.Do("Search") + ": " + search);
                        // When not showing all tickets and uid is present in the request, the
                        // agents value is the name of the user with the given userid. Otherwise it
                        // is empty.
                        newrow["agents"] = !all ? (context.Request["uid"] != null || context.Request["uid"] == "0" ? DB.ExecuteScalar("SELECT TOP 1 htblusers.name FROM htblusers WHERE htblusers.userid = @p1", true, DB.NewDBParameter("@p1", userid)) : "") : "";
                        newrow["clients"] = "";
                        newrow["flagged"] = false;
                        // date1 is read as two day digits, then two month digits, then the year.
                        // Without it, a year alone starts on the 1st of the month, or of January
                        // when month is 0. Without a year the start is left empty.
                        newrow["datefrom"] = date1 == "" ? (year == 0 ? (object)DBNull.Value : new DateTime(year, month == 0 ? 1 : month, 1)) : (object)new DateTime(int.Parse(date1.Substring(4)), int.Parse(date1.Substring(2, 2)), int.Parse(date1.Substring(0, 2)));
                        // The end mirrors the start: the last day of the month, or of December
                        // when month is 0. Month 2, for example, yields the last day of February
                        // of that year.
                        newrow["dateto"] = date2 == "" ? (year == 0 ? (object)DBNull.Value : new DateTime(year, month == 0 ? 12 : month, DateTime.DaysInMonth(year, month == 0 ? 12 : month))) : (object)new DateTime(int.Parse(date2.Substring(4)), int.Parse(date2.Substring(2, 2)), int.Parse(date2.Substring(0, 2)));
                        // Only filter -1 shows spam.
                        newrow["spam"] = filterid == -1;
                        newrow["slaovertime"] = sla == 1;
                        newrow["assigned"] = false;
                        // A uid of "0" asks for unassigned tickets, unless all tickets are
                        // requested.
                        newrow["unassigned"] = !all && context.Request["uid"] != null && context.Request["uid"] == "0";
                        newrow["related"] = false;
                        newrow["subscribed"] = false;
                        newrow["agentinit"] = false;
                        newrow["unanswered"] = false;
                        newrow["ignorefilters"] = ignorefilter;
                        // The user's ticketssort number packs the sort column and the direction.
                        // With three digits, the first two are the column and the third is the
                        // direction. Otherwise, the first digit is the column and the second is
                        // the direction. A direction of 0 means ASC: 121 gives column "12" DESC,
                        // and 40 gives column "4" ASC.
                        int sortsetting = int.Parse(DB.ExecuteScalar("SELECT ticketssort FROM htblusers WHERE userid = @p1", true, DB.NewDBParameter("@p1", User.Current().UserID)).ToString());
                        newrow["sort"] = sortsetting > 99 ? sortsetting.ToString().Substring(0, 2) : sortsetting.ToString().Substring(0, 1);
                        newrow["order"] = sortsetting > 99 ? (sortsetting.ToString().Substring(2, 1) == "0" ? "ASC" : "DESC") : (sortsetting.ToString().Substring(1, 1) == "0" ? "ASC" : "DESC");
                        newrow["top"] = "100";
                        // Filter items are type/itemid pairs. Here type 0 is a state, 1 a ticket
                        // type, 2 a priority, 4 a source and 8 a shown field.
                        DataTable itemlist = new DataTable();
                        itemlist.Columns.Add("type");
                        itemlist.Columns.Add("itemid");

                        // An explicit states list takes the place of the single stateid.
                        if (states != null && states.Count > 0)
                        {
                            foreach (int s in states)
                            {
                                DataRow item = itemlist.NewRow();
                                item["type"] = "0";
                                item["itemid"] = s.ToString();
                                itemlist.Rows.Add(item);
                            }
                        }
                        else
                        {
                            if (!all && stateid > 0)
                            {
                                DataRow item = itemlist.NewRow();
                                item["type"] = "0";
                                item["itemid"] = stateid.ToString();
                                itemlist.Rows.Add(item);
                            }
                        }
                        // Type, priority and source are added only when they are positive and not
                        // all tickets are requested.
                        if (!all && type > 0)
                        {
                            DataRow item = itemlist.NewRow();
                            item["type"] = "1";
                            item["itemid"] = type.ToString();
                            itemlist.Rows.Add(item);
                        }
                        if (!all && prio > 0)
                        {
                            DataRow item = itemlist.NewRow();
                            item["type"] = "2";
                            item["itemid"] = prio.ToString();
                            itemlist.Rows.Add(item);
                        }
                        if (!all && src > 0)
                        {
                            DataRow item = itemlist.NewRow();
                            item["type"] = "4";
                            item["itemid"] = src.ToString();
                            itemlist.Rows.Add(item);
                        }

                        if (states == null || states.Count == 0)
                        {
                            // With no states list, stateid -1 or filter 0 adds every cached state
                            // except state 1.
                            if (stateid == -1 || filterid == 0)
                            {
                                //add items for all states
                                foreach (Models.State state in Controllers.StateController.GetClonedCachedStates().Values)
                                {
                                    if (state.StateID != 1)
                                    {
                                        DataRow item = itemlist.NewRow();
                                        item["type"] = "0";
                                        item["itemid"] = state.StateID;
                                        itemlist.Rows.Add(item);
                                    }
                                }
                            }
                        }

                        List<string> arrShownFields = new List<string>();
                        // Each field the list shows is stored as a type 8 item, so the new tab
                        // keeps the user's column selection.
                        HelpdeskActions.ReviewShownFields(ref arrShownFields);
                        foreach (string field in arrShownFields)
                        {
                            DataRow item = itemlist.NewRow();
                            item["type"] = "8";
                            item["itemid"] = field;
                            itemlist.Rows.Add(item);
                        }

                        newrow["filters"] = itemlist;
                        filter.Rows.Add(newrow);
                    }
                    else
                    {
                        //get filters
                        DataTable itemlist = DB.ExecuteDataset("SELECT * FROM htblcustomticketfilteritems WHERE filterid=@p1", true, DB.NewDBParameter("@p1", filterid));
                        itemlist.Columns.Add("itemid2");
                        foreach (DataRow dr in itemlist.Rows)
                        {
                            if ((int)dr["type"] == (int)Enums.FilterType.Agent) dr["type"] = (int)Enums.FilterType.Source; // SaveFilter keeps a filter's sources under 6 (RefreshSessionFilter matches them there); the list reads them as Source
                            if ((int)dr["type"] == (int)Enums.FilterType.CustomField)
                            {
                                // Custom field items join their id and value with "|||": itemid 7
                                // with value "abc" gives "7|||abc".
                                dr["itemid2"] = dr["itemid"] + "|||" + dr["value"];
                            }
                            else
                            {
                                dr["itemid2"] = dr["itemid"].ToString();
                            }
                        }
                        itemlist.Columns.Remove("value");
                        itemlist.Columns.Remove("itemid");
                        // After the swap, every item has a single string itemid, matching the rows
                        // built from arguments.
                        itemlist.Columns["itemid2"].ColumnName = "itemid";
                        filter.Rows[0]["filters"] = itemlist;
                        // A stored filter's own search text replaces the search argument.
                        search = filter.Rows[0]["search"].ToString();
                    }

                    filter.Rows[0]["search"] = search;
                    // Every built or loaded tab starts on page 1.
                    filter.Rows[0]["page"] = "1";
                }
            }
            // Every branch leaves exactly one row in the table, and that row is returned with the
            // sortorder worked out above.
            filter.Rows[0]["sortorder"] = q; //avoid conflict in displaayed tabs order
            return filter.Rows[0];
        }
    }
}
