using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    public class EventController
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public EventController() { }

        /// <summary>
        /// Loads the events from the database.
        /// </summary>
        /// <returns>A datatable containing all events.</returns>
        public static DataTable LoadAllRegularEvents()
        {
            //Prepare sql statement
            DataTable eventTable = DB.ExecuteDataset(@"SELECT DISTINCT htblschedule.scheduleid, htblschedule.date, htblschedule.title, htblschedule.ticketid, htblschedule.description, htblschedule.createdBy,
                                                htblschedule.enddate, htblschedule.typeid, htblticket.subject, htblschedule.allday, htblschedule.status, htblschedule.[public], htblschedule.reminder,
                                                CASE WHEN GETDATE() < htblschedule.enddate THEN 1 ELSE 0 END AS passed, htblschedule.deleted,
                                                CASE WHEN htblschedule.ticketid <> 0 AND htblschedule.ticketid IS NOT NULL THEN 1 ELSE 0 END AS ticketEvent
                                                FROM htblschedule 
                                                LEFT JOIN htblticket ON htblschedule.ticketid = htblticket.ticketid 
                                                WHERE htblschedule.scheduleid NOT IN (SELECT scheduleid FROM htblschedulerepeat) 
                                                ORDER BY htblschedule.date");
            return eventTable;
        }

        /// <summary>
        /// Loads all non processed regular events.
        /// </summary>
        /// <returns>A datatable containing the data of all non processed regular events.</returns>
        internal static DataTable LoadAllNonProcessedRegularEvents()
        {
            //Prepare sql statement
            DataTable eventTable = DB.ExecuteDataset(@"SELECT DISTINCT htblschedule.scheduleid, htblschedule.date, htblschedule.title, htblschedule.ticketid, htblschedule.description, htblschedule.createdBy,
                                                htblschedule.enddate, htblschedule.typeid, htblticket.subject, htblschedule.allday, htblschedule.status, htblschedule.[public], htblschedule.reminder,
                                                CASE WHEN GETDATE() < htblschedule.enddate THEN 1 ELSE 0 END AS passed, htblschedule.deleted,
                                                CASE WHEN htblschedule.ticketid <> 0 AND htblschedule.ticketid IS NOT NULL THEN 1 ELSE 0 END AS ticketEvent
                                                FROM htblschedule 
                                                LEFT JOIN htblticket ON htblschedule.ticketid = htblticket.ticketid 
                                                WHERE htblschedule.scheduleid NOT IN (SELECT scheduleid FROM htblschedulerepeat) 
                                                AND htblschedule.Processed = 0
                                                ORDER BY htblschedule.date");
            return eventTable;
        }

        /// <summary>
        /// Gets the result from the database of all scheduled events.
        /// </summary>
        /// <returns>A table containing the data of scheduled event.</returns>
        internal static DataTable GetTableOfRepeatEvents()
        {
            DataTable eventTable = DB.ExecuteDataset(@"SELECT DISTINCT htblschedule.scheduleid, htblschedule.date, htblschedule.title, htblschedule.ticketid, htblschedule.createdby, htblschedule.description, htblschedule.createdBy,
                                                htblschedule.enddate, htblschedule.typeid, htblticket.subject, htblschedule.allday, htblschedule.status, htblschedule.[public], htblschedule.reminder, htblschedule.deleted,
                                                htblschedulerepeat.repeattype, htblschedulerepeat.amount, htblschedulerepeat.dayofmonth, 
                                                htblschedulerepeat.ends, htblschedulerepeat.occurrences, htblschedulerepeat.weekdays, htblschedulerepeat.day, htblschedulerepeat.enddate AS repeatenddate,
                                                CASE WHEN GETDATE() < htblschedulerepeat.enddate THEN 1 ELSE 0 END AS passed,
                                                CASE WHEN htblschedulerepeat.ends = 1 OR GETDATE() < htblschedulerepeat.enddate THEN 1 ELSE 0 END AS ticketEvent
                                                FROM htblschedule 
                                                JOIN htblschedulerepeat ON htblschedulerepeat.scheduleid = htblschedule.scheduleid 
                                                LEFT JOIN htblticket ON htblschedule.ticketid = htblticket.ticketid 
                                                ORDER BY htblschedule.date");
            return eventTable;
        }

        /// <summary>
        /// Gets the agents that participate in an event.
        /// </summary>
        /// <param name="scheduleId">The id of the event.</param>
        /// <returns>A table containing the agents of the event.</returns>
        internal static DataTable GetAgentsForEvent(int scheduleId)
        {
            string sql = @"SELECT DISTINCT htblscheduleagents.agentid, htblusers.name, htblscheduleagents.editAllowed FROM htblscheduleagents 
                                                                JOIN htblagents ON htblagents.agentid = htblscheduleagents.agentid
                                                                JOIN htblusers on htblusers.userid = htblagents.userid
                                                                WHERE htblscheduleagents.scheduleid = @scheduleid";

            return DB.ExecuteDataset(sql, true, DB.NewDBParameter("@scheduleid", scheduleId));
        }

        /// <summary>
        /// Gets the teams that participate in an event.
        /// </summary>
        /// <param name="scheduleId">The id of the event.</param>
        /// <returns>A table containing the teams of the event.</returns>
        internal static DataTable GetTeamsForEvent(int scheduleId)
        {
            string sql = @"SELECT DISTINCT htblscheduleteams.teamid, htblteams.teamname, htblscheduleteams.EditAllowed FROM htblscheduleteams 
                                                            JOIN htblteams ON htblteams.teamid = htblscheduleteams.TeamID
                                                            WHERE htblscheduleteams.scheduleid = @scheduleid";

            return DB.ExecuteDataset(sql, true, DB.NewDBParameter("@scheduleid", scheduleId));
        }

        /// <summary>
        /// Gets the result from the database of all non processed scheduled events.
        /// </summary>
        /// <returns>A table containing the data of scheduled event.</returns>
        internal static DataTable GetTableOfNonProcessedRepeatEvents()
        {
            DataTable eventTable = DB.ExecuteDataset(@"SELECT DISTINCT htblschedule.scheduleid, htblschedule.date, htblschedule.title, htblschedule.ticketid, htblschedule.createdby, htblschedule.description, htblschedule.createdBy,
                                                htblschedule.enddate, htblschedule.typeid, htblticket.subject, htblschedule.allday, htblschedule.status, htblschedule.[public], htblschedule.reminder, htblschedule.deleted,
                                                htblschedulerepeat.repeattype, htblschedulerepeat.amount, htblschedulerepeat.dayofmonth, 
                                                htblschedulerepeat.ends, htblschedulerepeat.occurrences, htblschedulerepeat.weekdays, htblschedulerepeat.day, htblschedulerepeat.enddate AS repeatenddate,
                                                CASE WHEN GETDATE() < htblschedulerepeat.enddate THEN 1 ELSE 0 END AS passed,
                                                CASE WHEN htblschedulerepeat.ends = 1 OR GETDATE() < htblschedulerepeat.enddate THEN 1 ELSE 0 END AS ticketEvent
                                                FROM htblschedule 
                                                JOIN htblschedulerepeat ON htblschedulerepeat.scheduleid = htblschedule.scheduleid 
                                                LEFT JOIN htblticket ON htblschedule.ticketid = htblticket.ticketid 
                                                WHERE htblschedule.Processed = 0
                                                ORDER BY htblschedule.date");
            return eventTable;
        }

        /// <summary>
        /// Set an item in the htblschedule to processed.
        /// </summary>
        internal static void SetScheduleEventAsProcessed(int scheduleId)
        {
            DB.ExecuteNonQuery("UPDATE htblschedule SET processed = 1 WHERE scheduleid = @scheduleid", DB.NewDBParameter("@scheduleid", scheduleId));
        }

        /// <summary>
        /// Deletes an event.
        /// </summary>
        /// <param name="id">The id of the event to be deleted.</param>
        public static void DeleteEvent(int id)
        {
            string sql = "UPDATE htblschedule SET deleted=1 WHERE scheduleid=@id";

            DB.ExecuteNonQuery(sql, DB.NewDBParameter("@id", id));

            Dictionary<int, Event> cachedEvents = (Dictionary<int, Event>)CacheController.GetFromCache(CacheItem.Event);

            if (cachedEvents != null && cachedEvents.ContainsKey(id))
            {
                cachedEvents[id].Deleted = true;
            }

            if (HttpContext.Current.Session != null)
            {
                EventReminderController.DismissReminder(id, User.Current().AgentID, null);
            }
        }

        /// <summary>
        /// Get a clone of the cached events that have been loaded
        /// </summary>
        public static Dictionary<int, Event> GetClonedCachedEvents()
        {
            Dictionary<int, Event> result = (Dictionary<int, Event>)CacheController.GetFromCache(CacheItem.Event);
            Dictionary<int, Event> clonedResult = new Dictionary<int, Event>();

            if (result != null)
            {
                lock (CacheController.GetFromCache(CacheItem.Events_lock))
                {
                    foreach (Event ev in result.Values)
                    {
                        clonedResult.Add(ev.EventID, ev.Clone());
                    }
                }
            }

            return clonedResult;
        }

        /// <summary>
        /// Gets the cached events.
        /// Returns an empty dictionary if there aren't any cached events.
        /// </summary>
        /// <returns>A dictionary containing the cached <see cref="Event">events</see>.</returns>
        public static Dictionary<int, Event> GetCachedEvents()
        {
            //Get cached events
            Dictionary<int, Event> result = (Dictionary<int, Event>)CacheController.GetFromCache(CacheItem.Event);

            return result ?? new Dictionary<int, Event>();
        }

        /// <summary>
        /// Get a single cached event
        /// </summary>
        /// <param name="id">The eventid of the event to get.</param>
        public static Event GetCachedEvent(int id)
        {
            Dictionary<int, Event> dict = GetCachedEvents();

            lock (CacheController.GetFromCache(CacheItem.Events_lock))
            {
                if (dict.ContainsKey(id)) { return dict[id]; }
            }

            RefreshAllEvents();

            dict = GetCachedEvents();

            lock (CacheController.GetFromCache(CacheItem.Events_lock))
            {
                if (dict.ContainsKey(id)) { return dict[id]; }
            }

            return null;
        }

        /// <summary>
        /// Creates an <see cref="Event"/> object from the given <see cref="DataRow">datarow</see>.
        /// </summary>
        /// <param name="dr">The <see cref="DataRow"/> to turn into an <see cref="Event"/>.</param>
        /// <returns>The <see cref="Event"/> object that corresponds to the given <see cref="DataRow">datarow</see>.</returns>
        internal static Event CreateEventFromNonRepeatDataRow(DataRow dr, Dictionary<int, EventReminder> reminders, List<EventInfo> members)
        {
            //If the creator is already cached, use the cached creator, otherwise create a new creator.
            Dictionary<int, Agent> agentsCollection = AgentController.GetCachedAgents();

            Agent creator = null;

            if (int.TryParse(dr["createdby"].ToString(), out int s))
            {
                creator = agentsCollection[(int)dr["createdby"]];
            }

            //Get the eventtype
            EventType et = EventTypeController.GetCachedEventType(Utils.FixDbNull<int>(dr["typeid"]));

            //Get the event agents
            DataTable members_dt = GetAgentsForEvent(Utils.FixDbNull<int>(dr["scheduleid"]));

            Dictionary<int, EventAgent> eventAgents = new Dictionary<int, EventAgent>();
            foreach (DataRow drAgent in members_dt.Rows)
            {
                int id = (int)drAgent["agentid"];
                Agent a = agentsCollection[id];
                EventAgent eventAgent = new EventAgent(a, Utils.FixDbNull<bool>(drAgent["editAllowed"]));
                eventAgents.Add(id, eventAgent);
            }

            //Get the event teams
            Dictionary<int, Team> teamsCollection = TeamController.GetCachedTeams();

            DataTable teamTable = GetTeamsForEvent(Utils.FixDbNull<int>(dr["scheduleid"]));

            Dictionary<int, EventTeam> eventTeams = new Dictionary<int, EventTeam>();
            foreach (DataRow drTeam in teamTable.Rows)
            {
                int id = (int)drTeam["teamid"];
                Team team = teamsCollection[id];
                EventTeam eventTeam = new EventTeam(team, Utils.FixDbNull<bool>(drTeam["editAllowed"]));
                eventTeams.Add(id, eventTeam);
            }

            //Get the Ticket
            Ticket ticket = null;
            if (dr["ticketid"] != DBNull.Value && dr["subject"] != DBNull.Value)
            {
                ticket = new Ticket((int)dr["ticketid"], (string)dr["subject"]);
            }

            //Create the new event
            Event ev = new Event(Utils.FixDbNull<int>(dr["scheduleid"]),
                                 Utils.FixDbNull<string>(dr["title"]),
                                 Utils.FixDbNull<DateTime>(dr["date"]),
                                 Utils.FixDbNull<DateTime>(dr["enddate"]),
                                 Utils.FixDbNull<string>(dr["description"]),
                                 Utils.FixDbNull<bool>(dr["allday"]),
                                 ticket,
                                 Utils.FixDbNull<string>(dr["subject"]),
                                 et,
                                 Utils.FixDbNull<bool>(dr["public"]),
                                 false,
                                 eventAgents,
                                 eventTeams,
                                 creator,
                                 Utils.FixDbNull<int>(dr["reminder"]),
                                 Utils.FixDbNull<bool>(dr["deleted"]),
                                 reminders,
                                 members);

            return ev;
        }

        /// <summary>
        /// Creates an <see cref="Event"/> object from the given <see cref="DataRow">repeatevent datarow</see>.
        /// </summary>
        /// <param name="dr">The <see cref="DataRow"/> to turn into an <see cref="Event"/>.</param>
        /// <returns>The <see cref="Event"/> object that corresponds to the given <see cref="DataRow">datarow</see>.</returns>
        internal static Event CreateEventFromRepeatDataRow(DataRow dr, Dictionary<int, EventReminder> reminders, List<EventInfo> members)
        {
            //Get the days of the week
            List<DayOfWeek> weekdays = new List<DayOfWeek>();
            if (dr["weekdays"].ToString()[0] == '1')
            {
                weekdays.Add(DayOfWeek.Monday);
            }
            if (dr["weekdays"].ToString()[1] == '1')
            {
                weekdays.Add(DayOfWeek.Tuesday);
            }
            if (dr["weekdays"].ToString()[2] == '1')
            {
                weekdays.Add(DayOfWeek.Wednesday);
            }
            if (dr["weekdays"].ToString()[3] == '1')
            {
                weekdays.Add(DayOfWeek.Thursday);
            }
            if (dr["weekdays"].ToString()[4] == '1')
            {
                weekdays.Add(DayOfWeek.Friday);
            }
            if (dr["weekdays"].ToString()[5] == '1')
            {
                weekdays.Add(DayOfWeek.Saturday);
            }
            if (dr["weekdays"].ToString()[6] == '1')
            {
                weekdays.Add(DayOfWeek.Sunday);
            }

            //Get the repeat type
            Period repeatType = Utils.FixDbNull<Period>(dr["repeattype"]);

            DayOfWeek weekday = DayOfWeek.Monday;
            int weekNumber = 0;

            //Getting some extra data when the repeattype is monthly, and the day should be set on monday in the n'th week.
            if (repeatType == Period.Monthly && !(bool)dr["dayofmonth"])
            {
                char weekDayChar = dr["day"].ToString()[1];
                weekday = (DayOfWeek)int.Parse(weekDayChar.ToString());

                char weekNumberchar = dr["day"].ToString()[0];
                weekNumber = int.Parse(weekNumberchar.ToString());
            }

            //If the creator is already cached, use the cached creator, otherwise create a new creator.
            Dictionary<int, Agent> agentsCollection = AgentController.GetCachedAgents();

            Agent creator = null;

            if (int.TryParse(dr["createdby"].ToString(), out int s))
            {
                creator = agentsCollection[(int)dr["createdby"]];
            }

            //Get the eventtype
            EventType et = EventTypeController.GetCachedEventTypes()[Utils.FixDbNull<int>(dr["typeid"])];

            //Get the event agents
            DataTable agentsdt = GetAgentsForEvent(Utils.FixDbNull<int>(dr["scheduleid"]));

            Dictionary<int, EventAgent> eventAgents = new Dictionary<int, EventAgent>();
            foreach (DataRow drAgent in agentsdt.Rows)
            {
                int id = (int)drAgent["agentid"];
                Agent a = agentsCollection[id];
                EventAgent eventAgent = new EventAgent(a, Utils.FixDbNull<bool>(drAgent["editAllowed"]));
                eventAgents.Add(id, eventAgent);
            }

            //Get the event teams
            Dictionary<int, Team> teamsCollection = TeamController.GetCachedTeams();

            DataTable teamTable = GetTeamsForEvent(Utils.FixDbNull<int>(dr["scheduleid"]));
            Dictionary<int, EventTeam> eventTeams = new Dictionary<int, EventTeam>();
            foreach (DataRow drTeam in teamTable.Rows)
            {
                int id = (int)drTeam["teamid"];
                Team team = teamsCollection[id];
                EventTeam eventTeam = new EventTeam(team, Utils.FixDbNull<bool>(drTeam["editAllowed"]));
                eventTeams.Add(id, eventTeam);
            }

            //Get the Ticket
            Ticket ticket = null;
            if (dr["ticketid"] != DBNull.Value && dr["subject"] != DBNull.Value)
            {
                ticket = new Ticket((int)dr["ticketid"], (string)dr["subject"]);
            }

            //Create the new repeating event
            Event ev = new Event(Utils.FixDbNull<int>(dr["scheduleid"]),
                                 Utils.FixDbNull<string>(dr["title"]),
                                 Utils.FixDbNull<DateTime>(dr["date"]),
                                 Utils.FixDbNull<DateTime>(dr["enddate"]),
                                 Utils.FixDbNull<string>(dr["description"]),
                                 Utils.FixDbNull<bool>(dr["allday"]),
                                 ticket,
                                 Utils.FixDbNull<string>(dr["subject"]),
                                 et,
                                 Utils.FixDbNull<bool>(dr["public"]),
                                 true,
                                 eventAgents,
                                 eventTeams,
                                 creator,
                                 repeatType,
                                 Utils.FixDbNull<int>(dr["occurrences"]),
                                 Utils.FixDbNull<int>(dr["ends"]),
                                 Utils.FixDbNull<DateTime>(dr["repeatenddate"]),
                                 Utils.FixDbNull<int>(dr["amount"]),
                                 weekdays,
                                 Utils.FixDbNull<bool>(dr["dayofmonth"]),
                                 Utils.FixDbNull<int>(dr["day"]),
                                 Utils.FixDbNull<int>(weekNumber),
                                 Utils.FixDbNull<DayOfWeek>(weekday),
                                 Utils.FixDbNull<int>(dr["reminder"]),
                                 Utils.FixDbNull<bool>(dr["deleted"]),
                                 reminders,
                                 members);

            return ev;
        }

        /// <summary>
        /// Loads ALL events.
        /// </summary>
        internal static Dictionary<int, Event> LoadAllEvents()
        {
            Dictionary<int, Event> eventsAll;
            DataTable eventTable = LoadAllRegularEvents();
            eventsAll = CreateEventsFromRegularDatatable(eventTable);
            eventTable = GetTableOfRepeatEvents();
            Dictionary<int, Event> eventsrepeat = CreateEventsFromRepeatDatatable(eventTable);
            foreach (int key in eventsrepeat.Keys)
            {
                if (!eventsAll.ContainsKey(key))
                {
                    eventsAll.Add(key, eventsrepeat[key]);
                }
            }

            return eventsAll;
        }

        /// <summary>
        /// Creates a dictionary of the regular events from the given datatable.
        /// </summary>
        /// <param name="dt">The datatable to create the dictionary from.</param>
        /// <returns>A dictionary containing <see cref="Event">events</see>, using the eventid as the index number in the dictionary.</returns>
        internal static Dictionary<int, Event> CreateEventsFromRegularDatatable(DataTable dt)
        {
            Dictionary<int, Event> result = new Dictionary<int, Event>();
            foreach (DataRow dr in dt.Rows)
            {
                Dictionary<int, EventReminder> reminders = EventReminderController.RefreshReminderPerAgent((int)dr["scheduleid"]);
                List<EventInfo> members = EventReminderController.GetEventInfos((int)dr["scheduleid"]);
                Event ev = CreateEventFromNonRepeatDataRow(dr, reminders, members);
                if (!result.ContainsKey(ev.EventID))
                    result.Add(ev.EventID, ev);
            }
            return result;
        }

        /// <summary>
        /// Creates a dictionary of the repeating events from the given datatable.
        /// </summary>
        /// <param name="dt">The datatable to create the dictionary from.</param>
        /// <returns>A dictionary containing <see cref="Event">events</see>, using the eventid as the index number in the dictionary.</returns>
        internal static Dictionary<int, Event> CreateEventsFromRepeatDatatable(DataTable dt)
        {
            Dictionary<int, Event> result = new Dictionary<int, Event>();
            foreach (DataRow dr in dt.Rows)
            {
                Dictionary<int, EventReminder> reminders = EventReminderController.RefreshReminderPerAgent((int)dr["scheduleid"]);
                List<EventInfo> members = EventReminderController.GetEventInfos((int)dr["scheduleid"]);
                Event ev = CreateEventFromRepeatDataRow(dr, reminders, members);
                if (!result.ContainsKey(ev.EventID))
                    result.Add(ev.EventID, ev);
            }
            return result;
        }

        /// <summary>
        /// Check if the event is visible for the current user.
        /// </summary>
        /// <param name="ev">The event to check.</param>
        /// <returns>True if the usercontrol is visible for the current user, false otherwise.</returns>
        public static bool IsEventVisible(Event ev)
        {
            bool isCreator = ev.Creator != null ? ev.Creator.AgentID == User.Current().AgentID : false;
            bool isParticipant = false;
            bool isTeamlead = false;
            bool eventIsPublic = ev.IsPublic;

            //Check if the current user is an agent
            if (ev.Agents.ContainsKey(User.Current().AgentID))
            {
                isParticipant = true;
            }

            //Check if the current user is in a team
            foreach (EventTeam eventTeam in ev.Teams.Values)
            {
                if (eventTeam.Team.Members.ContainsKey(User.Current().AgentID))
                {
                    isParticipant = true;
                }
            }

            //Check if the user is teamlead of a participating agent
            foreach (EventAgent eventAgent in ev.Agents.Values)
            {
                Dictionary<int, Team> teams = eventAgent.Agent.Teams;
                foreach (Team team in teams.Values)
                {
                    if (team.Teamleads.ContainsKey(User.Current().AgentID))
                    {
                        isTeamlead = true;
                    }
                }
            }

            //Check if the user is teamlead of a participating team
            foreach (EventTeam eventTeam in ev.Teams.Values)
            {
                if (eventTeam.Team.Teamleads.ContainsKey(User.Current().AgentID))
                {
                    isTeamlead = true;
                }
            }

            if (!isCreator && !isParticipant && !isTeamlead && !eventIsPublic)
                return false;

            return true;
        }

        public static bool IsTeamleadOfCreator(int id)
        {
            Event eventObj = GetCachedEvent(id);
            bool isTeamlead = false;

            Agent creator = eventObj.Creator;
            if (creator != null)
            {
                Dictionary<int, Team> teams = creator.Teams;
                foreach (Team team in teams.Values)
                {
                    if (team.Teamleads.ContainsKey(User.Current().AgentID))
                    {
                        isTeamlead = true;
                    }
                }
            }        

            return isTeamlead;
        }

        public static bool IsTeamleadOfParticipant(int id)
        {
            Event eventObj = GetCachedEvent(id);
            bool isTeamlead = false;

            foreach (EventAgent eventAgent in eventObj.Agents.Values)
            {
                Dictionary<int, Team> teams = eventAgent.Agent.Teams;
                foreach (Team team in teams.Values)
                {
                    if (team.Teamleads.ContainsKey(User.Current().AgentID))
                    {
                        isTeamlead = true;
                    }
                }
            }

            return isTeamlead;
        }

        /// <summary>
        /// Check if the event is visible for the current user.
        /// </summary>
        /// <param name="id">The id of the event to check.</param>
        /// <returns>True if the usercontrol is visible for the current user, false otherwise.</returns>
        public static bool IsEventVisible(int id)
        {
            Event ev = GetCachedEvent(id);

            if (ev != null)
            {
                bool isCreator = ev.Creator != null ? ev.Creator.AgentID == User.Current().AgentID : false;
                bool isParticipant = false;
                bool isTeamlead = IsTeamleadOfParticipant(id);
                bool eventIsPublic = ev.IsPublic;

                //Check if the current user is an agent
                if (ev.Agents.ContainsKey(User.Current().AgentID))
                {
                    isParticipant = true;
                }

                //Check if the current user is in a team
                foreach (EventTeam eventTeam in ev.Teams.Values)
                {
                    if (eventTeam.Team.Members.ContainsKey(User.Current().AgentID))
                    {
                        isParticipant = true;
                    }
                    if (eventTeam.Team.Teamleads.ContainsKey(User.Current().AgentID))
                    {
                        isTeamlead = true;
                    }
                }

                if (!isCreator && !isParticipant && !isTeamlead && !eventIsPublic)
                    return false;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Check wether a user is allowed to edit a certain event.
        /// </summary>
        /// <param name="ev">The event to check.</param>
        /// <returns>True if the usercontrol is editable for the current user, false otherwise.</returns>
        public static bool IsEventEditable(Event ev)
        {
            bool isCreator = ev.Creator != null ? ev.Creator.AgentID == User.Current().AgentID : false;
            bool editpermission = false;
            bool editAllowed = User.Current().IsInRole(Permission.AlterEvents);

            //Check if the persmissions contain the edit rights
            foreach (EventAgent eventAgent in ev.Agents.Values)
            {
                if (eventAgent.Agent.AgentID == User.Current().AgentID)
                {
                    if (eventAgent.CanEditEvent)
                    {
                        editpermission = true;
                    }
                }
            }
            foreach (EventTeam eventTeam in ev.Teams.Values)
            {
                if (eventTeam.Team.Members.ContainsKey(User.Current().AgentID))
                {
                    if (eventTeam.CanEditEvent)
                    {
                        editpermission = true;
                    }
                }
            }

            if (!isCreator && !editpermission)
                return false;

            return editAllowed;
        }

        /// <summary>
        /// Check wether a user is allowed to edit a certain event.
        /// </summary>
        /// <param name="id">The id of the event to check.</param>
        /// <returns>True if the usercontrol is editable for the current user, false otherwise.</returns>
        public static bool IsEventEditable(int id)
        {
            Event ev = GetCachedEvent(id);
            if (ev != null)
            {
                bool isCreator = ev.Creator != null ? ev.Creator.AgentID == User.Current().AgentID : false;
                bool editpermission = false;
                bool editAllowed = User.Current().IsInRole(Permission.AlterEvents);

                //Check if the persmissions contain the edit rights
                foreach (EventAgent eventAgent in ev.Agents.Values)
                {
                    if (eventAgent.Agent.AgentID == User.Current().AgentID)
                    {
                        if (eventAgent.CanEditEvent)
                        {
                            editpermission = true;
                        }
                    }
                }
                foreach (EventTeam eventTeam in ev.Teams.Values)
                {
                    if (eventTeam.Team.Members.ContainsKey(User.Current().AgentID))
                    {
                        if (eventTeam.CanEditEvent)
                        {
                            editpermission = true;
                        }
                    }
                }

                if (!isCreator && !editpermission)
                    return false;


                return editAllowed;

            }
            return false;

        }

        /// <summary>
        /// Converts an <see cref="Event"/> to a jSON string representing the <see cref="Event"/>, so that it can be used by fullcalendar.
        /// </summary>
        /// <param name="eventObj">The <see cref="Event"/> that should be converted into a json string.</param>
        /// <param name="isEditable">Defines wether the user has edit rights for this event.</param>
        internal static string ConvertEventToJSON(Event eventObj, bool isEditable)
        {
            string AgentsAll = "";
            string ClientsAll = "";
            if (eventObj.Agents != null)
            {
                foreach (EventAgent eventAgent in eventObj.Agents.Values)
                {
                    if (eventAgent.Agent.Active)
                    {
                        AgentsAll += eventAgent.Agent.AgentID;
                        AgentsAll += ",";
                        ClientsAll += eventAgent.Agent.Client.Name;
                        ClientsAll += ",";
                    }
                }

                // Remove the trailing comma (that's not valid JSON)
                AgentsAll = AgentsAll.Trim(',');
                ClientsAll = ClientsAll.Trim(',');
            }
            string TeamsAll = "";
            string TeamnamesAll = "";
            if (eventObj.Teams != null)
            {
                foreach (EventTeam eventTeam in eventObj.Teams.Values)
                {
                    TeamsAll += eventTeam.Team.TeamID;
                    TeamsAll += ",";
                    TeamnamesAll += eventTeam.Team.Name;
                    TeamnamesAll += ",";
                }

                // Remove the trailing comma (that's not valid JSON)
                TeamsAll = TeamsAll.Trim(',');
                TeamnamesAll = TeamnamesAll.Trim(',');
            }


            string tsubject = "";
            if (eventObj.Ticket != null && TicketController.HasTicketAccess(eventObj.Ticket.TicketID))
            {
                tsubject = HttpUtility.JavaScriptStringEncode(eventObj.Subject);
            }

            return (@"{
                            ""id"": " + eventObj.EventID + @",
                            ""title"": """ + HttpUtility.JavaScriptStringEncode(eventObj.Title) + @""",
                            ""start"": """ + HttpUtility.JavaScriptStringEncode(eventObj.Start.ToString()) + @""",
                            ""agentids"": """ + string.Join(",", AgentsAll) + @""",
                            ""agents"": """ + HttpUtility.JavaScriptStringEncode(string.Join(",", ClientsAll)) + @""",
                            ""description"": """ + HttpUtility.JavaScriptStringEncode(eventObj.Description) + @""",
                            ""end"": """ + HttpUtility.JavaScriptStringEncode((eventObj.IsAllDay ? eventObj.End.Date.AddDays(1) : eventObj.End).ToString()) + @""",
                            ""allDay"": " + eventObj.IsAllDay.ToString().ToLowerInvariant() + @",
                            ""color"": """ + HttpUtility.JavaScriptStringEncode(eventObj.EventType.Color.Trim()) + @""",
                            ""ticketid"": """ + (eventObj.Ticket != null ? eventObj.Ticket.TicketID.ToString() : "") + @""",
                            ""subject"": """ + tsubject + @""",
                            ""typeid"": " + eventObj.EventType.EventTypeID + @",
                            ""editable"" : " + isEditable.ToString().ToLowerInvariant() + @",
                            ""canedit"": " + isEditable.ToString().ToLowerInvariant() + @",
                            ""repeat"": " + eventObj.IsRepeating.ToString().ToLowerInvariant() + @",
                            ""summary"": """ + eventObj.GetRepeatSummary() + @""",
                            ""teamids"": """ + TeamsAll + @""",
                            ""teams"": """ + HttpUtility.JavaScriptStringEncode(string.Join(",", TeamnamesAll)) + @"""}");
        }

        /// <summary>
        /// Gets the events repeated daily, until the last event exceeds the interesting period.
        /// </summary>
        /// <param name="intersectStart">The starting time of the interesting peroid.</param>
        /// <param name="intersectEnd">The ending time of the interestig period.</param>
        /// <param name="e">The event that has to be repeated.</param>
        /// <returns>A list with repeated events.</returns>
        internal static List<Event> RepeatDaily(DateTime intersectStart, DateTime intersectEnd, Event e)
        {
            if (e == null || e.Amount == 0)
            {
                return new List<Event>();
            }
            DateTime start, end;

            Event tempEvent;
            List<Event> result = new List<Event>();

            start = e.Start;
            end = e.End;

            System.TimeSpan time = e.End - e.Start;

            while (start < intersectEnd)
            {
                if (start < intersectEnd && end > intersectStart)
                {
                    if (start < e.RepeatEndDate || e.EndType == 1)
                    {
                        tempEvent = e.Clone();
                        tempEvent.Start = start;
                        tempEvent.End = end;
                        result.Add(tempEvent);
                    }
                }
                start = start.AddDays(e.Amount);
                end = start.Add(time);
            }

            return result;
        }

        /// <summary>
        /// Gets the events repeated weekly that fall within the interesting period.
        /// </summary>
        /// <param name="intersectStart">The starting time of the interesting peroid.</param>
        /// <param name="intersectEnd">The ending time of the interestig period.</param>
        /// <param name="e">The event that has to be repeated.</param>
        /// <returns>A list with repeated events.</returns>
        internal static List<Event> RepeatWeekly(DateTime intersectStart, DateTime intersectEnd, Event e)
        {
            if (e == null || e.Amount == 0)
            {
                return new List<Event>();
            }
            DateTime start, end;
            TimeSpan ts;

            List<Event> result = new List<Event>();

            ts = e.End - e.Start;

            start = GetStartOfWeek(e.Start);
            end = start.Add(ts);

            while (start < intersectEnd)
            {
                DateTime weekStart = start;

                for (int i = 0; i < 7; i++)
                {
                    if ((e.WeekDays.Contains(start.DayOfWeek)) && (start < intersectEnd) && (end > intersectStart))
                    {
                        if (start < e.RepeatEndDate || e.EndType == 1)
                        {
                            if (start >= e.Start)
                            {
                                Event tempEvent = e.Clone();
                                tempEvent.Start = start;
                                tempEvent.End = end;
                                result.Add(tempEvent);
                            }
                        }
                    }
                    start = start.AddDays(1);
                    end = start.Add(ts);
                }
                start = GetStartOfWeek(weekStart).AddDays(e.Amount * 7);
                end = start.Add(ts);
            }

            return result;
        }

        internal static List<Event> RepeatMonthly(DateTime intersectStart, DateTime intersectEnd, Event e)
        {
            if (e == null || e.Amount == 0)
            {
                return new List<Event>();
            }
            DateTime start, end;
            TimeSpan ts;

            Event tempEvent;
            List<Event> result = new List<Event>();

            ts = e.End - e.Start;

            //If the n'th weekday of the starting month lies before the start of the event,
            //the first occurrence is in the next repeat month.
            DateTime tempStart = GetNthWeekDayOfMonth(e.Start, e.WeekNumber, e.Weekday);
            if (tempStart < e.Start)
            {
                start = GetNthWeekDayOfMonth(e.Start.AddMonths(e.Amount), e.WeekNumber, e.Weekday);
                end = start.Add(ts);
            }
            else if (tempStart > e.Start)
            {
                start = tempStart;
                end = start.Add(ts);
            }
            else
            {
                start = e.Start;
                end = start.Add(ts);

            }

            while (start < intersectEnd)
            {
                if (start < intersectEnd && end > intersectStart)
                {
                    if (start < e.RepeatEndDate || e.EndType == 1)
                    {
                        tempEvent = e.Clone();
                        tempEvent.Start = start;
                        tempEvent.End = end;
                        result.Add(tempEvent);
                    }
                }
                start = GetNthWeekDayOfMonth(start.AddMonths(e.Amount), e.WeekNumber, e.Weekday);
                end = start.Add(ts);
            }

            return result;
        }

        internal static List<Event> RepeatMonthlyExactDay(DateTime intersectStart, DateTime intersectEnd, Event e)
        {
            if (e == null || e.Amount == 0)
            {
                return new List<Event>();
            }
            DateTime start, end;
            TimeSpan ts;

            Event tempEvent;
            List<Event> result = new List<Event>();

            ts = e.End - e.Start;


            if (e.Start.Day < e.DayOfMonth)
            {
                start = new DateTime(e.Start.Year, e.Start.Month, Math.Min(e.DayOfMonth, DateTime.DaysInMonth(e.Start.Year, e.Start.Month)), e.Start.Hour, e.Start.Minute, e.Start.Second);
                end = start.Add(ts);
            }
            else if (e.Start.Day > e.DayOfMonth)
            {
                DateTime next = e.Start.AddMonths(e.Amount);
                if (DateTime.DaysInMonth(next.Year, next.Month) >= e.DayOfMonth)
                {
                    start = new DateTime(next.Year, next.Month, e.DayOfMonth, next.Hour, next.Minute, next.Second);
                    end = start.Add(ts);
                }
                else
                {
                    start = new DateTime(next.Year, next.Month, DateTime.DaysInMonth(next.Year, next.Month), next.Hour, next.Minute, next.Second);
                    end = start.Add(ts);
                }
            }
            else
            {
                start = e.Start;
                end = start.Add(ts);
            }

            while (start < intersectEnd)
            {
                if (start < intersectEnd && end > intersectStart)
                {
                    if (start < e.RepeatEndDate || e.EndType == 1)
                    {
                        tempEvent = e.Clone();
                        tempEvent.Start = start;
                        tempEvent.End = end;
                        result.Add(tempEvent);
                    }
                }
                DateTime next = start.AddMonths(e.Amount);
                if (DateTime.DaysInMonth(next.Year, next.Month) >= e.DayOfMonth)
                {
                    start = new DateTime(next.Year, next.Month, e.DayOfMonth, next.Hour, next.Minute, next.Second);
                    end = start.Add(ts);
                }
                else
                {
                    start = new DateTime(next.Year, next.Month, DateTime.DaysInMonth(next.Year, next.Month), next.Hour, next.Minute, next.Second);
                    end = start.Add(ts);
                }

            }

            return result;
        }

        internal static List<Event> RepeatYearly(DateTime intersectStart, DateTime intersectEnd, Event e)
        {
            if (e == null || e.Amount == 0)
            {
                return new List<Event>();
            }
            DateTime start, end;

            TimeSpan ts;
            Event tempEvent;

            List<Event> result = new List<Event>();

            start = e.Start;
            end = e.End;

            ts = e.End - e.Start;

            while (start < intersectEnd)
            {
                if (start < intersectEnd && end > intersectStart)
                {
                    if (start < e.RepeatEndDate || e.EndType == 1)
                    {
                        tempEvent = e.Clone();
                        tempEvent.Start = start;
                        tempEvent.End = end;
                        result.Add(tempEvent);
                    }
                }
                start = start.AddYears(e.Amount);
                end = start.Add(ts);
            }

            return result;
        }

        /// <summary>
        /// Gets the next occurrence for a given event, based on the previous occurrence of the event.
        /// </summary>
        /// <param name="e">The event to get the next occurrence from.</param>
        /// <param name="lastOccurrence">The date of the previous occurrence of the event.</param>
        /// <returns>A <see cref="Nullable"/> <see cref="DateTime"/> representing the next occurrence of this event. Null is returned if there isn't a next occurrence.</returns>
        internal static DateTime? GetNextOccurrence(Event e, DateTime? lastOccurrence)
        {
            DateTime? result = null;

            switch (e.RepeatType)
            {
                case Period.Daily:
                    result = GetNextOccurrenceDaily(e, lastOccurrence);
                    break;
                case Period.Weekly:
                    result = GetNextOccurrenceWeekly(e, lastOccurrence);
                    break;
                case Period.Monthly:
                    if (e.ByDayOfMonth)
                    {
                        result = GetNextOccurrenceMonthlyExactDay(e, lastOccurrence);
                    }
                    else
                    {
                        result = GetNextOccurrenceMonthly(e, lastOccurrence);
                    }
                    break;
                case Period.Yearly:
                    result = GetNextOccurrenceYearly(e, lastOccurrence);
                    break;
                default:
                    if (e.Start > DateTime.Now) { result = e.Start; }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Gets the next occurrence for a daily event, that has a previous occurrence.
        /// </summary>
        /// <param name="e">The event to get the next occurrence from.</param>
        /// <param name="lastOccurrence">The date of the previous occurrence of the event.</param>
        /// <returns>A <see cref="Nullable"/> <see cref="DateTime"/> representing the next occurrence of this event. Null is returned if there isn't a next occurrence.</returns>
        internal static DateTime? GetNextOccurrenceDaily(Event e, DateTime? lastOccurrence)
        {
            if (e == null || e.Amount == 0)
            {
                return lastOccurrence;
            }
            DateTime? result = null;

            // Loop from the start until the last occurrence.
            // If the start date is already after the end date, return null.
            for (DateTime start = GetFirstDateNotInPast(e); (e.EndType == 1 && !result.HasValue) || (e.EndType != 1 && start <= e.RepeatEndDate && !result.HasValue); start = start.AddDays(e.Amount))
            {
                if (start >= DateTime.Now)
                {
                    if (!lastOccurrence.HasValue || start > lastOccurrence.Value)
                    {
                        result = start;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the next occurrence for a weekly event, that has a previous occurrence.
        /// </summary>
        /// <param name="e">The event to get the next occurrence from.</param>
        /// <param name="lastOccurrence">The date of the previous occurrence of the event.</param>
        /// <returns>A <see cref="Nullable"/> <see cref="DateTime"/> representing the next occurrence of this event. Null is returned if there isn't a next occurrence.</returns>
        internal static DateTime? GetNextOccurrenceWeekly(Event e, DateTime? lastOccurrence)
        {
            if (e == null || e.Amount == 0)
            {
                return lastOccurrence;
            }
            DateTime? result = null;

            // Get the start of the week, so all weeks start at their sunday (instead of midweek).
            DateTime start = GetStartOfWeek(e.Start);

            // Loop from start until the last occurrence.
            // If the start date is already after the end date, return null.
            while (result == null && (e.EndType == 1 || (e.EndType != 1 && start <= e.RepeatEndDate)))
            {
                // Since I'm starting at the beginning of a week, it wouldn't jump to the next week when it has reached it's last day.
                // This for loop will break if the day exceeds the repeat end date. It should then return the result of this method.
                DateTime weekStart = start;
                for (int i = 0; i < 7; i++)
                {
                    if (!(e.EndType == 1) && start > e.RepeatEndDate) { break; }

                    if (start >= DateTime.Now)
                    {
                        if ((lastOccurrence == null) || (start > lastOccurrence.Value))
                        {
                            if ((e.WeekDays.Contains(start.DayOfWeek)) && (start >= e.Start))
                            {
                                result = start;
                                break;
                            }
                        }
                    }

                    start = start.AddDays(1);

                    if (!(e.EndType == 1) && start > e.RepeatEndDate) { break; }
                }

                start = GetStartOfWeek(weekStart).AddDays(e.Amount * 7);
            }

            return result;
        }

        /// <summary>
        /// Gets the next occurrence for a monthly event, that has a previous occurrence.
        /// </summary>
        /// <param name="e">The event to get the next occurrence from.</param>
        /// <param name="lastOccurrence">The date of the previous occurrence of the event.</param>
        /// <returns>A <see cref="Nullable"/> <see cref="DateTime"/> representing the next occurrence of this event. Null is returned if there isn't a next occurrence.</returns>
        internal static DateTime? GetNextOccurrenceMonthly(Event e, DateTime? lastOccurrence)
        {
            if (e == null || e.Amount == 0)
            {
                return lastOccurrence;
            }
            DateTime? result = null;

            // Loop from the start until the last occurrence.
            // If the start date is already after the end date, return null.
            for (DateTime start = GetFirstDateNotInPast(e); (e.EndType == 1 && !result.HasValue) || (e.EndType != 1 && start <= e.RepeatEndDate && !result.HasValue); start = GetNthWeekDayOfMonth(start.AddMonths(e.Amount), e.WeekNumber, e.Weekday))
            {
                if (start >= DateTime.Now)
                {
                    if (!lastOccurrence.HasValue || start > lastOccurrence.Value)
                    {
                        result = start;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the next occurrence for an every n'th month event, that has a previous occurrence.
        /// </summary>
        /// <param name="e">The event to get the next occurrence from.</param>
        /// <param name="lastOccurrence">The date of the previous occurrence of the event.</param>
        /// <returns>A <see cref="Nullable"/> <see cref="DateTime"/> representing the next occurrence of this event. Null is returned if there isn't a next occurrence.</returns>
        internal static DateTime? GetNextOccurrenceMonthlyExactDay(Event e, DateTime? lastOccurrence)
        {
            if (e == null || e.Amount == 0)
            {
                return lastOccurrence;
            }
            DateTime? result = null;

            DateTime start = GetFirstDateNotInPast(e);

            // Loop from the start until the last occurrence.
            // If the start date is already after the end date, return null.
            while (e.EndType == 1 && !result.HasValue || e.EndType != 1 && start <= e.RepeatEndDate && !result.HasValue)
            {
                if (start >= DateTime.Now)
                {
                    if (!lastOccurrence.HasValue || start > lastOccurrence.Value)
                    {
                        result = start;
                    }
                }

                DateTime next = start.AddMonths(e.Amount);
                if (DateTime.DaysInMonth(next.Year, next.Month) >= e.DayOfMonth)
                {
                    start = new DateTime(next.Year, next.Month, e.DayOfMonth, next.Hour, next.Minute, next.Second);
                }
                else
                {
                    start = new DateTime(next.Year, next.Month, DateTime.DaysInMonth(next.Year, next.Month), next.Hour, next.Minute, next.Second);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the next occurrence for a yearly event, that has a previous occurrence.
        /// </summary>
        /// <param name="e">The event to get the next occurrence from.</param>
        /// <param name="lastOccurrence">The date of the previous occurrence of the event.</param>
        /// <returns>A <see cref="Nullable"/> <see cref="DateTime"/> representing the next occurrence of this event. Null is returned if there isn't a next occurrence.</returns>
        internal static DateTime? GetNextOccurrenceYearly(Event e, DateTime? lastOccurrence)
        {
            DateTime? result = null;

            if (e == null || e.Amount == 0)
            {
                return lastOccurrence;
            }
            // Loop from the start until the last occurrence.
            // If the start date is already after the end date, return null.
            for (DateTime start = GetFirstDateNotInPast(e); (e.EndType == 1 && !result.HasValue) || (e.EndType != 1 && start <= e.RepeatEndDate && !result.HasValue); start = start.AddYears(e.Amount))
            {
                if (start >= DateTime.Now)
                {
                    if (!lastOccurrence.HasValue || start > lastOccurrence.Value)
                    {
                        result = start;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the last occurrence for a given event.
        /// </summary>
        /// <param name="e">The event to get the last occurrence from.</param>
        /// <returns>A <see cref="Nullable"/> <see cref="DateTime"/> representing the last occurrence of this event. Null is returned if there isn't a previous occurrence.</returns>
        internal static DateTime? GetLastOccurrence(Event e)
        {
            DateTime? result = null;

            switch (e.RepeatType)
            {
                case Period.Daily:
                    result = GetLastOccurrenceDaily(e);
                    break;
                case Period.Weekly:
                    result = GetLastOccurrenceWeekly(e);
                    break;
                case Period.Monthly:
                    if (e.ByDayOfMonth)
                    {
                        result = GetLastOccurrenceMonthlyExactDay(e);
                    }
                    else
                    {
                        result = GetLastOccurrenceMonthly(e);
                    }
                    break;
                case Period.Yearly:
                    result = GetLastOccurrenceYearly(e);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Gets the last occurrence for a daily event, that has a previous occurrence.
        /// </summary>
        /// <param name="e">The event to get the last occurrence from.</param>
        /// <returns>A <see cref="Nullable"/> <see cref="DateTime"/> representing the last occurrence of this event. Null is returned if there isn't a previous occurrence.</returns>
        internal static DateTime? GetLastOccurrenceDaily(Event e)
        {
            if (e == null || e.Amount == 0)
            {
                return null;
            }

            DateTime? result = null;

            // Loop from the start until the last occurrence.
            // If the start date is already after the end date, return null.
            for (DateTime start = GetFirstDateNotInPast(e); (e.EndType == 1 && start <= DateTime.Now) || (e.EndType != 1 && start <= e.RepeatEndDate && start <= DateTime.Now); start = start.AddDays(e.Amount))
            {
                result = start;
            }

            return result;
        }

        /// <summary>
        /// Gets the last occurrence for a weekly event, that has a previous occurrence.
        /// </summary>
        /// <param name="e">The event to get the last occurrence from.</param>
        /// <returns>A <see cref="Nullable"/> <see cref="DateTime"/> representing the last occurrence of this event. Null is returned if there isn't a previous occurrence.</returns>
        internal static DateTime? GetLastOccurrenceWeekly(Event e)
        {
            if (e == null || e.Amount == 0)
            {
                return null;
            }
            DateTime? result = null;

            // Get the start of the week, so all weeks start at their sunday (instead of midweek).
            DateTime start = GetStartOfWeek(e.Start);

            // Loop from start until the last occurrence.
            // If the start date is already after the end date, return null.
            while (e.EndType == 1 && start <= DateTime.Now || e.EndType != 1 && (start <= e.RepeatEndDate && start <= DateTime.Now))
            {
                // Since I'm starting at the beginning of a week, it wouldn't jump to the next week when it has reached it's last day.
                DateTime weekStart = start;
                for (int i = 0; i < 7; i++)
                {
                    if ((e.WeekDays.Contains(start.DayOfWeek)) && (start >= e.Start))
                    {
                        if ((e.EndType == 1 && start <= DateTime.Now) || (e.EndType != 1 && start <= e.RepeatEndDate && start <= DateTime.Now))
                        {
                            result = start;
                        }
                    }

                    start = start.AddDays(1);
                }

                start = GetStartOfWeek(weekStart).AddDays(e.Amount * 7);
            }

            return result;
        }

        /// <summary>
        /// Gets the last occurrence for a monthly event, that has a previous occurrence.
        /// </summary>
        /// <param name="e">The event to get the last occurrence from.</param>
        /// <returns>A <see cref="Nullable"/> <see cref="DateTime"/> representing the last occurrence of this event. Null is returned if there isn't a previous occurrence.</returns>
        internal static DateTime? GetLastOccurrenceMonthly(Event e)
        {
            if (e == null || e.Amount == 0)
            {
                return null;
            }
            DateTime? result = null;

            // Loop from the start until the last occurrence.
            // If the start date is already after the end date, return null.
            for (DateTime start = GetFirstDateNotInPast(e); (e.EndType == 1 && start <= DateTime.Now) || (e.EndType != 1 && start <= e.RepeatEndDate && start <= DateTime.Now); start = GetNthWeekDayOfMonth(start.AddMonths(e.Amount), e.WeekNumber, e.Weekday))
            {
                result = start;
            }

            return result;
        }

        /// <summary>
        /// Gets the last occurrence for a monthly (ExactDay) event, that has a previous occurrence.
        /// </summary>
        /// <param name="e">The event to get the last occurrence from.</param>
        /// <returns>A <see cref="Nullable"/> <see cref="DateTime"/> representing the last occurrence of this event. Null is returned if there isn't a previous occurrence.</returns>
        internal static DateTime? GetLastOccurrenceMonthlyExactDay(Event e)
        {
            if (e == null || e.Amount == 0)
            {
                return null;
            }
            DateTime? result = null;

            DateTime start = GetFirstDateNotInPast(e);

            // Loop from the start until the last occurrence.
            // If the start date is already after the end date, return null.
            while (e.EndType == 1 && start <= DateTime.Now || e.EndType != 1 && (start <= e.RepeatEndDate && start <= DateTime.Now))
            {
                result = start;

                DateTime next = start.AddMonths(e.Amount);
                if (DateTime.DaysInMonth(next.Year, next.Month) >= e.DayOfMonth)
                {
                    start = new DateTime(next.Year, next.Month, e.DayOfMonth, next.Hour, next.Minute, next.Second);
                }
                else
                {
                    start = new DateTime(next.Year, next.Month, DateTime.DaysInMonth(next.Year, next.Month), next.Hour, next.Minute, next.Second);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the last occurrence for a yearly event, that has a previous occurrence.
        /// </summary>
        /// <param name="e">The event to get the last occurrence from.</param>
        /// <returns>A <see cref="Nullable"/> <see cref="DateTime"/> representing the last occurrence of this event. Null is returned if there isn't a previous occurrence.</returns>
        internal static DateTime? GetLastOccurrenceYearly(Event e)
        {
            DateTime? result = null;

            if (e == null || e.Amount == 0)
            {
                return null;
            }

            // Loop from the start until the last occurrence.
            // If the start date is already after the end date, return null.
            for (DateTime start = GetFirstDateNotInPast(e); (e.EndType == 1 && start <= DateTime.Now) || (e.EndType != 1 && start <= e.RepeatEndDate && start <= DateTime.Now); start = start.AddYears(e.Amount))
            {
                result = start;
            }

            return result;
        }

        /// <summary>
        /// Gets the first occurrence (not in the past) for a given event.
        /// </summary>
        /// <param name="e">The event to get the first occurrence from.</param>
        /// <returns>A <see cref="DateTime"/> representing the first occurrence of this event (not in the past).</returns>
        internal static DateTime GetFirstDateNotInPast(Event e)
        {
            var firstDate = DateTime.MinValue;

            switch (e.RepeatType)
            {
                case Period.Daily:
                    firstDate = e.Start;
                    break;
                case Period.Weekly:
                    DateTime start = GetStartOfWeek(e.Start);

                    while (firstDate == DateTime.MinValue && (e.EndType == 1 || (e.EndType != 1 && start <= e.RepeatEndDate)))
                    {
                        for (int i = 0; i < 7; i++)
                        {
                            if ((e.WeekDays.Contains(start.DayOfWeek)) && (start >= e.Start))
                            {
                                firstDate = start;
                                break;
                            }
                            start = start.AddDays(1);
                        }
                    }
                    break;
                case Period.Monthly:
                    DateTime repeatDate;
                    if (e.ByDayOfMonth)
                    {
                        if (e.Start.Day < e.DayOfMonth)
                        {
                            firstDate = new DateTime(e.Start.Year, e.Start.Month, Math.Min(e.DayOfMonth, DateTime.DaysInMonth(e.Start.Year, e.Start.Month)), e.Start.Hour, e.Start.Minute, e.Start.Second);
                        }
                        else if (e.Start.Day > e.DayOfMonth)
                        {
                            DateTime next = e.Start.AddMonths(e.Amount);
                            if (DateTime.DaysInMonth(next.Year, next.Month) >= e.DayOfMonth)
                            {
                                firstDate = new DateTime(next.Year, next.Month, e.DayOfMonth, next.Hour, next.Minute, next.Second);
                            }
                            else
                            {
                                firstDate = new DateTime(next.Year, next.Month, DateTime.DaysInMonth(next.Year, next.Month), next.Hour, next.Minute, next.Second);
                            }
                        }
                        else
                        {
                            firstDate = e.Start;
                        }
                    }
                    else
                    {
                        repeatDate = GetNthWeekDayOfMonth(e.Start, e.WeekNumber, e.Weekday);
                        if (repeatDate < e.Start)
                        {
                            firstDate = GetNthWeekDayOfMonth(e.Start.AddMonths(e.Amount), e.WeekNumber, e.Weekday);
                        }
                        else if (repeatDate > e.Start)
                        {
                            firstDate = repeatDate;
                        }
                        else
                        {
                            firstDate = e.Start;
                        }
                    }
                    break;
                case Period.Yearly:
                    firstDate = e.Start;
                    break;
                default:
                    firstDate = e.Start;
                    break;
            }

            return firstDate;
        }

        /// <summary>
        /// Gets the n'th [WeekDay] of the given month. E.g. On the second Monday of July 2015.
        /// </summary>
        /// <remarks>
        /// If the value of weeknumber is deemed to be less than 1, it will be 1:
        /// nthWeekDayOfMonth(someday, 0, DayOfWeek.Thursday) equals
        /// nthWeekDayOfMonth(someday, 1, DayOfWeek.Thursday);
        /// </remarks>
        /// <param name="sourceDate">The date of the month and year to create.</param>
        /// <param name="weekNumber">Nth week of the month (should be 1 or greater).</param>
        /// <param name="weekDay">The day of the week.</param>
        /// <returns>DateTime of the n'th [day] of the given month and year.</returns>
        internal static DateTime GetNthWeekDayOfMonth(DateTime sourceDate, int weekNumber, DayOfWeek weekDay)
        {
            weekNumber = Math.Max(weekNumber, 1);

            //Create a new date with day '1'
            DateTime date = new DateTime(sourceDate.Year, sourceDate.Month, 1);

            // subtract the weekday of the startofmonth from the weekDate; 
            // 'mod 7' of that to get the number of days we want to add to get our weekDate onto the BOM
            // need to add 7 to the subtraction to ensure no negatives happen.
            int daysToBeginningOfWeek = ((int)weekDay - (int)date.DayOfWeek + 7) % 7;

            // Calculate number of days to add to startOfMonth based that *probably* includes 
            // going into the next Month. [We'll deal with that below].

            // the '1' represents the startOfMonth; startOfMonth.AddDays(0) would be the beginning of the month

            // daysToBeginningOfWeek moves to the Week Date; this moves to the end of the
            // appropriate week date

            // (weekNumber -1) * 7 augments the above statement to account for Monday Week 5 - should be 42, not zero

            int daysToAdd = 1 + daysToBeginningOfWeek + (7 * (weekNumber - 1));

            // go ahead and build the date
            if (DateTime.DaysInMonth(sourceDate.Year, sourceDate.Month) >= daysToAdd)
            {
                DateTime result = new DateTime(sourceDate.Year, sourceDate.Month, daysToAdd, sourceDate.Hour, sourceDate.Minute, sourceDate.Second);
                return result;
            }
            return (new DateTime(sourceDate.Year, sourceDate.Month, daysToAdd - 7, sourceDate.Hour, sourceDate.Minute, sourceDate.Second));
        }

        /// <summary>
        /// Gets a <see cref="DateTime"/> that corresponds to the start of the week of a given date.
        /// The start of the week is considered Sunday; the time of day is kept.
        /// </summary>
        /// <param name="dt">The date to check.</param>
        /// <returns>A <see cref="DateTime"/> that points to the first day (sunday) of the week.</returns>
        internal static DateTime GetStartOfWeek(DateTime dt)
        {
            int diff = (int)dt.DayOfWeek;
            return dt.AddDays(-1 * diff);
        }

        /// <summary>
        /// Updates the cached event with new creator information.
        /// </summary>
        /// <param name="eventid">The id of the event to update.</param>
        /// <param name="agentid">The new creator's agentid.</param>
        public static void SetCreator(int eventid, int agentid)
        {
            string sql = "UPDATE htblschedule SET createdby = @agentid WHERE scheduleid=@eventid";

            DB.ExecuteNonQuery(sql, DB.NewDBParameter("@eventid", eventid), DB.NewDBParameter("@agentid", agentid));

            Agent newCreator = AgentController.GetCachedAgent(agentid);
            Event eventObj = GetCachedEvent(eventid);

            eventObj.Creator = newCreator;
        }

        /// <summary>
        /// Refreshes all events.
        /// </summary>
        internal static void RefreshAllEvents()
        {
            Dictionary<int, Event> evets = GetCachedEvents();

            DataTable eventTable = LoadAllNonProcessedRegularEvents();
            foreach (DataRow dr in eventTable.Rows)
            {
                lock (CacheController.GetFromCache(CacheItem.Events_lock))
                {
                    Dictionary<int, EventReminder> reminders = EventReminderController.RefreshReminderPerAgent((int)dr["scheduleid"]);
                    List<EventInfo> members = EventReminderController.GetEventInfos((int)dr["scheduleid"]);
                    evets[(int)dr["scheduleid"]] = CreateEventFromNonRepeatDataRow(dr, reminders, members);
                    SetScheduleEventAsProcessed((int)dr["scheduleid"]);
                }
            }

            DataTable eventTable2 = GetTableOfNonProcessedRepeatEvents();
            foreach (DataRow dr in eventTable2.Rows)
            {
                lock (CacheController.GetFromCache(CacheItem.Events_lock))
                {
                    Dictionary<int, EventReminder> reminders = EventReminderController.RefreshReminderPerAgent((int)dr["scheduleid"]);
                    List<EventInfo> members = EventReminderController.GetEventInfos((int)dr["scheduleid"]);
                    evets[(int)dr["scheduleid"]] = CreateEventFromRepeatDataRow(dr, reminders, members);
                    SetScheduleEventAsProcessed((int)dr["scheduleid"]);
                }
            }
        }

        public static void PrintCachedEvents()
        {
            StringBuilder s = new StringBuilder();
            Dictionary<int, Event> cachedEvents = GetClonedCachedEvents();
            foreach (Event ev in cachedEvents.Values)
            {
                s.Append(ev + "\n");
            }
        }
    }
}
