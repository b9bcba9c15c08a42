using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.Models;
using GARTATRO.WS.Exclude;

namespace GARTATRO.WS
{
    /// <summary>
    /// The calendar's actions ~/Calendar/CalendarActions.aspx, which no file of the first commit holds. Written from their callers:
    /// the calendar's events feed (?action=getevents&amp;start=&amp;end=, the JSON array of EventController.ConvertEventToJSON that
    /// fullcalendar reads), the event dialog's save (?action=scheduleinfo[&amp;id=] or cloneevent posted back: the dialog's fields
    /// into htblschedule, htblscheduleagents, htblscheduleteams, htblschedulerepeat), its delete (?action=deleteevent&amp;id=) and its "make me creator" (?action=makemecreator&amp;eventid=);
    /// the calendar page's filters, saved through CalendarController's Change*Filter for the user (?action=changeeventtypefilter&amp;disabledIDs=,
    /// changeagentfilter&amp;agentIDs=, changeteamfilter&amp;teamIDs=: ids joined by commas; changemyeventsfilter&amp;myEventsOnly=true|false).
    /// The dialog itself is the page's render (ASP.calendar_calendaractions_aspx).
    /// </summary>
    public static class CalendarActions
    {
        public static void Load(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)context.Handler;
            if (!User.Current().IsInRole(Permission.AccessCalendar) || !User.Current().IsAgent())
            {
                context.Response.End();
            }
            int id;
            int.TryParse(context.Request["id"], out id);
            switch ((context.Request["action"] ?? "").ToLower())
            {
                case "getevents":
                    GetEvents(context);
                    break;
                case "scheduleinfo":
                    if (page.IsPostBack) { SaveEvent(context, id); }
                    break;
                case "cloneevent":
                    if (page.IsPostBack) { SaveEvent(context, 0); }
                    break;
                case "deleteevent":
                    if (User.Current().IsInRole(Permission.AlterEvents) && EventController.IsEventEditable(id))
                    {
                        EventController.DeleteEvent(id);
                    }
                    break;
                case "makemecreator":
                    if (User.Current().IsInRole(Permission.AlterEvents) && EventController.IsEventEditable(int.Parse(context.Request["eventid"])))
                    {
                        EventController.SetCreator(int.Parse(context.Request["eventid"]), User.Current().AgentID);
                    }
                    break;
                case "changeeventtypefilter":
                    CalendarController.ChangeEventTypeFilter(User.Current().UserID, context.Request["disabledIDs"]);
                    break;
                case "changeagentfilter":
                    CalendarController.ChangeAgentFilter(User.Current().UserID, context.Request["agentIDs"]);
                    break;
                case "changeteamfilter":
                    CalendarController.ChangeTeamFilter(User.Current().UserID, context.Request["teamIDs"]);
                    break;
                case "changemyeventsfilter":
                    CalendarController.ChangeMyEventsFilter(User.Current().UserID, bool.Parse(context.Request["myEventsOnly"]));
                    break;
            }
        }

        /// <summary>The events the user may see between start and end (repeating events once for each time), what the user's calendar
        /// filters leave out left out: event types turned off, events of none of the chosen agents or teams where such a filter is set,
        /// and where "my events" is on, events the user's agent is not among the agents of and did not create.</summary>
        private static void GetEvents(HttpContext context)
        {
            DateTime start = DateTime.Parse(context.Request["start"], CultureInfo.InvariantCulture);
            DateTime end = DateTime.Parse(context.Request["end"], CultureInfo.InvariantCulture);
            CalendarSettings filters = User.Current().CalendarSettings;
            int agentid = User.Current().AgentID;
            List<string> events = new List<string>();
            foreach (Event ev in EventController.GetClonedCachedEvents().Values.OrderBy(ev => ev.Start))
            {
                if (ev.Deleted || filters.DisabledEventTypes.Contains(ev.EventType.EventTypeID) || !EventController.IsEventVisible(ev)
                    || (filters.FilteredAgents.Count > 0 && !filters.FilteredAgents.Any(ev.Agents.ContainsKey))
                    || (filters.FilteredTeams.Count > 0 && !filters.FilteredTeams.Any(ev.Teams.ContainsKey))
                    || (filters.MyEventsOnly && !ev.Agents.ContainsKey(agentid) && (ev.Creator == null || ev.Creator.AgentID != agentid)))
                {
                    continue;
                }
                bool editable = EventController.IsEventEditable(ev);
                foreach (Event occurrence in Occurrences(start, end, ev))
                {
                    events.Add(EventController.ConvertEventToJSON(occurrence, editable));
                }
            }
            context.Response.ContentType = "application/json";
            context.Response.Write("[" + string.Join(",", events) + "]");
        }

        private static List<Event> Occurrences(DateTime start, DateTime end, Event ev)
        {
            if (!ev.IsRepeating)
            {
                return ev.Start < end && ev.End > start ? new List<Event> { ev } : new List<Event>();
            }
            switch (ev.RepeatType)
            {
                case Period.Weekly: return EventController.RepeatWeekly(start, end, ev);
                case Period.Monthly: return ev.ByDayOfMonth ? EventController.RepeatMonthlyExactDay(start, end, ev) : EventController.RepeatMonthly(start, end, ev);
                case Period.Yearly: return EventController.RepeatYearly(start, end, ev);
                default: return EventController.RepeatDaily(start, end, ev);
            }
        }

        /// <summary>Saves the event dialog's fields: a new event (id 0, created by the user) or the event id.</summary>
        private static void SaveEvent(HttpContext context, int id)
        {
            HttpRequest r = context.Request;
            JsReturnObject obj = new JsReturnObject();
            try
            {
                if (!User.Current().IsInRole(Permission.AlterEvents) || (id != 0 && !EventController.IsEventEditable(id)))
                {
                    throw new CustomException("You can not edit this event.");
                }
                bool allday = r["allday"] == "on";
                object start = General.GetSaveDate(r["startdate"] + (allday ? "" : " " + r["starttime"]), true);
                object end = General.GetSaveDate(r["enddate"] + (allday ? "" : " " + r["endtime"]), true);
                if (start == DBNull.Value || end == DBNull.Value)
                {
                    throw new CustomException("Incorrect date format.");
                }
                if ((DateTime)end < (DateTime)start)
                {
                    throw new CustomException("The end date can not be before the start date.");
                }
                if (allday)
                {
                    end = ((DateTime)end).Date.AddDays(1).AddSeconds(-1);
                }
                int ticketid;
                IDbDataParameter[] fields = {
                    DB.NewDBParameter("@title", r["title"] ?? ""), DB.NewDBParameter("@description", r["description"] ?? ""),
                    DB.NewDBParameter("@date", start), DB.NewDBParameter("@enddate", end), DB.NewDBParameter("@allday", allday),
                    DB.NewDBParameter("@typeid", int.Parse(r["typeid"])), DB.NewDBParameter("@public", r["public"] == "on"),
                    DB.NewDBParameter("@reminder", Utils.MakeInt(r["reminder"])),
                    DB.NewDBParameter("@ticketid", int.TryParse(r["ticketid"], out ticketid) ? (object)ticketid : DBNull.Value),
                    DB.NewDBParameter("@createdby", User.Current().AgentID) };
                if (id == 0)
                {
                    DB.ExecuteInsert("INSERT htblschedule (title, description, date, enddate, allday, typeid, [public], reminder, ticketid, createdby, processed) " +
                                     "VALUES (@title, @description, @date, @enddate, @allday, @typeid, @public, @reminder, @ticketid, @createdby, 0)", out id, fields);
                }
                else
                {
                    DB.ExecuteNonQuery("UPDATE htblschedule SET title = @title, description = @description, date = @date, enddate = @enddate, allday = @allday, typeid = @typeid, " +
                                       "[public] = @public, reminder = @reminder, ticketid = @ticketid, processed = 0 WHERE scheduleid = @id",
                                       fields.Where(f => f.ParameterName != "@createdby").Concat(new[] { DB.NewDBParameter("@id", id) }).ToArray());
                    foreach (string table in new[] { "htblscheduleagents", "htblscheduleteams", "htblschedulerepeat" })
                    {
                        DB.ExecuteNonQuery("DELETE FROM " + table + " WHERE scheduleid = @id", DB.NewDBParameter("@id", id));
                    }
                }
                List<int> agents = Ids(r["agents"]);
                foreach (int agentid in agents)
                {
                    DB.ExecuteNonQuery("INSERT htblscheduleagents (scheduleid, agentid, editallowed) VALUES (@id, @agentid, 1)", DB.NewDBParameter("@id", id), DB.NewDBParameter("@agentid", agentid));
                }
                foreach (int teamid in Ids(r["teams"]))
                {
                    DB.ExecuteNonQuery("INSERT htblscheduleteams (scheduleid, teamid, editallowed) VALUES (@id, @teamid, 1)", DB.NewDBParameter("@id", id), DB.NewDBParameter("@teamid", teamid));
                }
                if (r["repeat"] == "on")
                {
                    SaveRepeat(r, id, (DateTime)start);
                }
                // the event's creator and agents from the agents' cache (an agent made since the start is not in it yet)
                agents.Add(User.Current().AgentID);
                foreach (int agentid in agents.Where(a => AgentController.GetCachedAgent(a) == null))
                {
                    AgentController.UpdateAgent(agentid);
                }
                EventController.RefreshAllEvents();
                obj.ReturnValue = id.ToString();
            }
            catch (CustomException ex)
            {
                obj.Error = true;
                obj.Emsg = Tr.Do(ex.Message);
            }
            context.Response.Write(obj.GetJson());
        }

        /// <summary>The dialog's repeat fields: repeattype (1 daily .. 4 yearly), amount, weekday1..7 (Monday..Sunday), repeatby (1: the
        /// monthweekday'th monthweekdayday, 2: day monthday of the month), ends (1 never, 2 after occurrences, 3 on repeatenddate).</summary>
        private static void SaveRepeat(HttpRequest r, int id, DateTime start)
        {
            Period type = (Period)int.Parse(r["repeattype"]);
            int amount = Math.Max(1, Utils.MakeInt(r["amount"]));
            int ends = Utils.MakeInt(r["ends"]);
            bool dayofmonth = r["repeatby"] == "2";
            string weekdays = string.Concat(Enumerable.Range(1, 7).Select(d => r["weekday" + d] == "on" ? "1" : "0"));
            int day = dayofmonth ? Utils.MakeInt(r["monthday"]) : Utils.MakeInt(r["monthweekday"]) * 10 + Utils.MakeInt(r["monthweekdayday"]);
            object enddate = DBNull.Value;
            if (ends == 3)
            {
                enddate = General.GetSaveDate(r["repeatenddate"]);
            }
            else if (ends == 2)
            {
                int steps = amount * (Math.Max(1, Utils.MakeInt(r["occurrences"])) - 1);
                enddate = type == Period.Weekly ? start.AddDays(7 * steps) : type == Period.Monthly ? start.AddMonths(steps) : type == Period.Yearly ? start.AddYears(steps) : start.AddDays(steps);
            }
            DB.ExecuteNonQuery("INSERT htblschedulerepeat (scheduleid, repeattype, amount, weekdays, dayofmonth, day, ends, occurrences, enddate) " +
                               "VALUES (@id, @type, @amount, @weekdays, @dayofmonth, @day, @ends, @occurrences, @enddate)",
                DB.NewDBParameter("@id", id), DB.NewDBParameter("@type", (int)type), DB.NewDBParameter("@amount", amount), DB.NewDBParameter("@weekdays", weekdays),
                DB.NewDBParameter("@dayofmonth", dayofmonth), DB.NewDBParameter("@day", day), DB.NewDBParameter("@ends", ends),
                DB.NewDBParameter("@occurrences", Utils.MakeInt(r["occurrences"])), DB.NewDBParameter("@enddate", enddate));
        }

        private static List<int> Ids(string list)
        {
            return (list ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
        }
    }
}
