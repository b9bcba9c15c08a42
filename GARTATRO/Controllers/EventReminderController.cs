/*
 * Reads and writes per-agent reminder state for events in the htbleventreminders table and
 * change-info records in htblscheduleinfo. It keeps the in-memory Event.ReminderPerAgent
 * dictionaries and the current user's cache in step with each write. Dismiss and snooze first look
 * up the agent's existing row, then either insert or update it. They then copy the change onto the
 * cached event's reminder entry and drop the event from the user's cache under its
 * EventReminder_lock, so it is loaded again. Row parsing lives in private helpers that resolve
 * agents through AgentController's cache, and CreateDueString turns a reminder time into a
 * translated countdown or overdue text.
 */
using GARTATRO.Enums;
using GARTATRO.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// Provides functions for reminder lists.
    /// </summary>
    public class EventReminderController
    {
        /// <summary>
        /// Builds a map from every cached agent's id to that agent's reminder row for the given
        /// event, with a null value for agents that have no row; it runs one query per cached
        /// agent, so its cost grows with the number of agents.
        /// </summary>
        internal static Dictionary<int, EventReminder> RefreshReminderPerAgent(int eventid){
            Dictionary<int, EventReminder> remindersPerAgent = new Dictionary<int, EventReminder>();
            foreach (Agent agent in AgentController.GetCachedAgents().Values.ToList())
            {
                String query = "SELECT * FROM htbleventreminders WHERE agentid = @agentid AND eventid=@eventid";
                var dt = DB.ExecuteDataset(query, true,
                        DB.NewDBParameter("@agentid", agent.AgentID),
                        DB.NewDBParameter("@eventid", eventid)
                    );
                if (dt.Rows.Count > 0)
                {
                    // If an agent has several rows for the same event, only the first one returned
                    // is used.
                    EventReminder eventReminder = CreateFromRow(dt.AsEnumerable().First());
                    remindersPerAgent.Add(agent.AgentID, eventReminder);
                }
                else
                {
                    //Agent doesn't have a reminder for this event.
                    remindersPerAgent.Add(agent.AgentID, null);
                }
            }

            return remindersPerAgent;
        }

        /// <summary>
        /// Loads all event info records of an event.
        /// </summary>
        /// <param name="eventid">The id of the event.</param>
        /// <returns>A list of event info objects.</returns>
        internal static List<EventInfo> GetEventInfos(int eventid)
        {
            List<EventInfo> eventInfos = new List<EventInfo>();
            // The event id is matched against the scheduleid column of the info table.
            String query = "SELECT * FROM htblscheduleinfo WHERE scheduleid=@eventid";
            var dt = DB.ExecuteDataset(query, true,
                    DB.NewDBParameter("@eventid", eventid)
                );
            foreach (DataRow row in dt.Rows)
            {
                EventInfo eventInfo = CreateEventInfoFromRow(row);
                eventInfos.Add(eventInfo);
            }

            return eventInfos;
        }

        /// <summary>
        /// Stores a new event info record and returns it.
        /// </summary>
        /// <param name="type">The type of the event info.</param>
        /// <param name="scheduleid">The id of the event.</param>
        /// <param name="userid">The id of the user.</param>
        /// <param name="agent">The agent, or null.</param>
        /// <returns>The created event info object.</returns>
        internal static EventInfo CreateEventInfo(EventInfoType type, int scheduleid, int userid, Agent agent)
        {
            String query = "INSERT htblscheduleinfo (infotype, scheduleid, userid, agentid) VALUES (@infotype,@scheduleid,@userid, @agentid)";
            int id;
            // The generated key comes back through id and becomes the id of the returned object; a
            // null agent is stored as DBNull rather than as an id.
            DB.ExecuteInsert(query, out id,
                DB.NewDBParameter("@infotype", type),
                DB.NewDBParameter("@scheduleid", scheduleid),
                DB.NewDBParameter("@userid", userid),
                DB.NewDBParameter("@agentid", agent != null ? (object)agent.AgentID : DBNull.Value)
            );

            // An owner change discards every earlier info row of this event written by other
            // users; the row just inserted survives because its userid equals @userid.
            if (type == EventInfoType.AlteredOwner)
            {
                String query2 = "DELETE FROM htblscheduleinfo WHERE scheduleid = @scheduleid AND userid <> @userid";
                DB.ExecuteNonQuery(query2,
                    DB.NewDBParameter("@scheduleid", scheduleid),
                    DB.NewDBParameter("@userid", userid)
                );
            }

            // The object is built from the inputs rather than read back, with no title and the
            // date taken from DB.GetDBDate().
            return new EventInfo(id, type, scheduleid, userid, null, DB.GetDBDate(), agent);
        }

        /// <summary>
        /// Takes a datarow and returns an event reminder object.
        /// </summary>
        /// <param name="row">The data row to be parsed.</param>
        /// <returns>An event reminder object.</returns>
        private static EventReminder CreateFromRow(DataRow row)
        {
            int id = (int)row["EventReminderID"];
            Agent agent = AgentController.GetCachedAgent((int)row["AgentID"]);
            // A missing NextReminder becomes DateTime.MinValue, the same value DismissReminder
            // keeps in memory for non-repeating events.
            DateTime nextReminder = row["NextReminder"] != DBNull.Value ? (DateTime)row["NextReminder"] : DateTime.MinValue;
            // The Checked column is what the model exposes as dismissed.
            bool dismissed = Utils.FixDbNull<bool>(row["Checked"]);

            return new EventReminder(id, agent, nextReminder, dismissed);
        }

        /// <summary>
        /// Takes a datarow and returns an event info object.
        /// </summary>
        /// <param name="row">The data row to be parsed.</param>
        /// <returns>An event info object.</returns>
        private static EventInfo CreateEventInfoFromRow(DataRow row)
        {
            int id = (int)row["infoid"];
            // agentid can be null in this table, since CreateEventInfo stores DBNull when no agent
            // is given.
            Agent agent = AgentController.GetCachedAgent(Utils.FixDbNull<int>(row["agentid"]));
            // infoType is cast straight to the enum, so the stored integer is taken as an
            // EventInfoType value as is.
            EventInfoType type = (EventInfoType)row["infoType"];
            string title = Utils.FixDbNull<string>(row["title"]);
            int userID = (int)row["userid"];
            DateTime dateChanged = (DateTime)row["datechanged"];
            int scheduleID = (int)row["scheduleid"];

            return new EventInfo(id, type,scheduleID, userID, title, dateChanged, agent);
        }

        /// <summary>
        /// Creates an event notification object
        /// </summary>
        /// <param name="info">The event info to create the notification from.</param>
        /// <returns>An event notification object.</returns>
        public static EventNotification CreatEventInfoNotification(EventInfo info)
        {
            Client client = ClientController.GetCachedClient(info.UserID);
            Event evnt = EventController.GetCachedEvent(info.EventID);
            int id = info.InfoID;
            Event e = evnt;
            // The notification carries exactly one type, that of this info record, and its client
            // is looked up by the info's UserID.
            EventNotification eventNotification = new EventNotification(id, e, new List<EventInfoType>() { info.Type }, client, info.Date);
            return eventNotification;
        }

        /// <summary>
        /// Removes the reminder for a certain agent and dismisses it.
        /// </summary>
        /// <param name="id">The id of the event to be dismissed.</param>
        /// <param name="agentid">The id of the agent for whom this reminder must be dismissed..</param>
        public static void DismissReminder(int id, int agentid, WebUser user = null)
        {
            // Callers outside a web request can pass the user explicitly instead of relying on
            // User.Current().
            if (user == null)
            {
                user = User.Current();
            }

            String query = "SELECT * FROM htbleventreminders WHERE htbleventreminders.eventid = @eventid AND htbleventreminders.agentid=@agentid";
            var dt = DB.ExecuteDataset(query,
                    DB.NewDBParameter("@eventid", id),
                    DB.NewDBParameter("@agentid", agentid)
                );

            // Nothing is written unless the event is cached and the user has a cache; the lookup
            // query above still runs either way.
            GARTATRO.Models.Event evnt = EventController.GetCachedEvent(id);
            if (evnt != null && user.Cache != null)
            {
                // Repeating events store a NextReminder so the reminder comes back before a later
                // occurrence; one-off events are only flagged as checked.
                if (evnt.IsRepeating)
                {
                    // SqlDateTime.MaxValue stands for "no further occurrence" throughout this
                    // branch; unlike DateTime.MaxValue it lies within the SQL Server datetime
                    // range.
                    DateTime nextReminder = EventController.GetNextOccurrence(evnt, null) ?? SqlDateTime.MaxValue.Value;

                    DateTime nextDate = SqlDateTime.MaxValue.Value;

                    if (nextReminder != SqlDateTime.MaxValue.Value)
                    {
                        // Example with ReminderTime 15: next occurrence 10:00 and now 9:30 gives
                        // 9:45 > 9:30, so 10:00 is kept; at 9:50 the reminder window has already
                        // opened, so the occurrence after 10:00 is used.
                        if (nextReminder.AddMinutes(-evnt.ReminderTime) > DateTime.Now)
                        {
                            nextDate = nextReminder;
                        }
                        else
                        {

                            //dus de reminder is gepasseerd, we tonen volgende keer
                            nextDate = EventController.GetNextOccurrence(evnt, nextReminder) ?? SqlDateTime.MaxValue.Value;
                        }
                    }

                    // Turns the chosen occurrence into the moment the reminder should show, e.g.
                    // 10:00 with ReminderTime 15 becomes 9:45; the MaxValue sentinel is kept
                    // unchanged and is never shifted.
                    nextDate = nextDate != SqlDateTime.MaxValue.Value ? nextDate.AddMinutes(-evnt.ReminderTime) : SqlDateTime.MaxValue.Value;
                    // With no row yet, one is inserted as checked and a matching object replaces
                    // any null placeholder in the cached event's map, such as the one
                    // RefreshReminderPerAgent puts there.
                    if (dt.Rows.Count == 0)
                    {
                        //dismiss voor het eerst
                        String query2 = "INSERT htbleventreminders (AgentID, EventID, Checked, NextReminder) VALUES (@agentid, @eventid, 1, @NextReminder)";
                        int id2;
                        DB.ExecuteInsert(query2, out id2,
                            DB.NewDBParameter("@eventid", id),
                            DB.NewDBParameter("@agentid", agentid),
                            DB.NewDBParameter("@NextReminder", nextDate)
                        );
                        GARTATRO.Models.Agent agent = AgentController.GetCachedAgent(agentid);
                        EventReminder eventReminder = new EventReminder(id2, agent, nextDate, true);
                        evnt.ReminderPerAgent[agentid] = eventReminder;
                    }
                    else
                    {
                        String query2 = "UPDATE htbleventreminders SET checked=1, NextReminder=@NextReminder WHERE eventid = @eventid AND agentid=@agentid";
                        DB.ExecuteNonQuery(query2,
                            DB.NewDBParameter("@eventid", id),
                            DB.NewDBParameter("@agentid", agentid),
                            DB.NewDBParameter("@NextReminder", nextDate)
                        );


                        // The cached entry is only patched when present and non-null; otherwise
                        // the in-memory map stays as it was.
                        if(evnt.ReminderPerAgent.ContainsKey(agentid) && evnt.ReminderPerAgent[agentid] != null)
                        {
                            evnt.ReminderPerAgent[agentid].Dismissed = true;
                            evnt.ReminderPerAgent[agentid].NextReminder = nextDate;
                        }
                       
                    }
                 
                }
                else
                {
                    // For one-off events the row is marked checked; NextReminder is left as it is
                    // on update and is not set on insert.
                    if (dt.Rows.Count == 0)
                    {
                        String query2 = "INSERT htbleventreminders (AgentID, EventID, Checked) VALUES (@agentid, @eventid, 1)";
                        int id2;
                        DB.ExecuteInsert(query2, out id2,
                            DB.NewDBParameter("@eventid", id),
                            DB.NewDBParameter("@agentid", agentid)
                        );
                        GARTATRO.Models.Agent agent = AgentController.GetCachedAgent(agentid);
                        // DateTime.MinValue matches what CreateFromRow would read back from the
                        // inserted row with no NextReminder.
                        EventReminder eventReminder = new EventReminder(id2, agent, DateTime.MinValue, true);
                        evnt.ReminderPerAgent[agentid] = eventReminder;
                    }
                    else
                    {
                        String query2 = "UPDATE htbleventreminders SET checked=1 WHERE eventid = @eventid AND agentid=@agentid";
                        DB.ExecuteNonQuery(query2,
                            DB.NewDBParameter("@eventid", id),
                            DB.NewDBParameter("@agentid", agentid)
                        );

                        if (evnt.ReminderPerAgent.ContainsKey(agentid) && evnt.ReminderPerAgent[agentid] != null)
                        {
                            evnt.ReminderPerAgent[agentid].Dismissed = true;
                        }
                    }
                }
               
                // Removing the event from the user's cache takes it off that user's pending
                // reminders until they are loaded again.
                lock (user.Cache.EventReminder_lock)
                {
                    user.Cache.RemoveEventReminder(id);
                }
            }
        }

        /// <summary>
        /// Postpones an agent's reminder. A positive snoozeDuration moves it to now plus that many
        /// minutes, while zero or less ties it to the event's next occurrence shifted by
        /// snoozeDuration minutes, so -15 with an occurrence at 10:00 gives 9:45. An updated row
        /// keeps its Checked value, and a new row is created unchecked.
        /// </summary>
        public static void SnoozeReminder(int id, int agentid, int snoozeDuration)
        {
            String query = "SELECT * FROM htbleventreminders WHERE eventid = @eventid AND agentid=@agentid";
            var dt = DB.ExecuteDataset(query,
                    DB.NewDBParameter("@eventid", id),
                    DB.NewDBParameter("@agentid", agentid)
                );
            bool exists = dt.Rows.Count > 0;


            GARTATRO.Models.Event evnt = EventController.GetCachedEvent(id);
            // DateTime.MinValue marks that no time was found; then no row is written, which
            // happens when snoozeDuration is not positive and the event is not cached or has no
            // next occurrence.
            DateTime nextReminder = DateTime.MinValue;
            if (snoozeDuration > 0)
            {
                nextReminder = DateTime.Now.AddMinutes(snoozeDuration);
            }
            else if (evnt != null)
            {
                // GetValueOrDefault turns a missing occurrence into DateTime.MinValue, which the
                // checks below catch.
                nextReminder = EventController.GetNextOccurrence(evnt, null).GetValueOrDefault();
                if (nextReminder != DateTime.MinValue)
                {
                    nextReminder = nextReminder.AddMinutes(snoozeDuration);
                }
            }

            if (nextReminder != DateTime.MinValue)
            {
                if (exists)
                {
                    String query2 = "UPDATE htbleventreminders SET NextReminder=@nextReminder WHERE eventid = @eventid AND agentid=@agentid";
                    DB.ExecuteNonQuery(query2,
                        DB.NewDBParameter("@eventid", id),
                        DB.NewDBParameter("@agentid", agentid),
                        DB.NewDBParameter("@nextReminder", nextReminder)
                    );
                    if (evnt != null && evnt.ReminderPerAgent.ContainsKey(agentid) && evnt.ReminderPerAgent[agentid] != null)
                    {
                        evnt.ReminderPerAgent[agentid].NextReminder = nextReminder;
                    }

                }
                else
                {
                    String query2 = "INSERT htbleventreminders (AgentID, EventID, Checked, NextReminder) VALUES (@agentid, @eventid, 0, @nextReminder)";
                    int id2;
                    DB.ExecuteInsert(query2, out id2,
                        DB.NewDBParameter("@eventid", id),
                        DB.NewDBParameter("@agentid", agentid),
                        DB.NewDBParameter("@nextReminder", nextReminder)
                    );

                    GARTATRO.Models.Agent agent = AgentController.GetCachedAgent(agentid);
                    EventReminder eventReminder = new EventReminder(id2, agent, nextReminder, false);
                    // Without a cached event the row is still inserted, but no in-memory entry is
                    // created.
                    if (evnt != null)
                    {
                        evnt.ReminderPerAgent[agentid] = eventReminder;
                    }
                }
            }

            // Runs even when no row was written, and uses the current web user's cache rather than
            // a passed-in user.
            lock (User.Current().Cache.EventReminder_lock)
            {
                User.Current().Cache.RemoveEventReminder(id);
            }

        }

        /// <summary>
        /// Dismisses the event info for the provided event and agent.
        /// </summary>
        /// <param name="scheduleid">The id of the event.</param>
        /// <param name="agentid">The id of the agent.</param>
        public static void DismissEventInfo(int scheduleid, int agentid)
        {
            String query = "SELECT * FROM htblscheduleinfo WHERE scheduleid=@scheduleid";
            var dt = DB.ExecuteDataset(query,
                    DB.NewDBParameter("@scheduleid", scheduleid),
                    DB.NewDBParameter("@agentid", agentid)
                );
            // Each info row of the event gets a check row for this agent, marking every update on
            // the event as seen by that agent.
            foreach (DataRow row in dt.Rows)
            {
                String query2 = "INSERT htbleventinfochecks (AgentID, InfoID) VALUES (@agentid, @infoid)";
                DB.ExecuteNonQuery(query2,
                    DB.NewDBParameter("@infoid", row["infoid"]),
                    DB.NewDBParameter("@agentid", agentid)
                );

                // The lock is taken once per row, around each single removal.
                lock (User.Current().Cache.EventReminder_lock)
                {
                    //Existing infocheck reset so it will load again.
                    User.Current().Cache.RemoveEventInfo((int)row["infoid"]);
                }
            }
        }

        /// <summary>
        /// Creates a string that tells how much time is left or since a reminder was due.
        /// </summary>
        /// <param name="nextReminder">The due date of the reminder.</param>
        /// <returns>A translated string that indicates the time between now and the reminder's due date.</returns>
        public static string CreateDueString(DateTime nextReminder, WebUser user = null)
        {
            
            if (user == null)
            {
                user = User.Current();
            }

            String ret = "";
            // The span is negative when the reminder is already past; the parts below use absolute
            // values, and the sign only picks the wording.
            TimeSpan ts = nextReminder - DateTime.Now;
            // TimeSpan components truncate toward zero, so 1 day 2 hours 5 minutes shows all three
            // units while 59 minutes shows minutes only; seconds are dropped, so anything under a
            // minute reads as 0 minutes.
            if (Math.Abs(ts.Days) > 0)
            {
                ret = Math.Abs(ts.Days) + " " + Tr.Do("days", user.Lang) + ", " + Math.Abs(ts.Hours) + " " + Tr.Do("hours", user.Lang) + ", " + Math.Abs(ts.Minutes) + " " + Tr.Do("minutes", user.Lang);
            }
            else if (Math.Abs(ts.Hours) > 0)
            {
                ret = Math.Abs(ts.Hours) + " " + Tr.Do("hours", user.Lang) + ", " + Math.Abs(ts.Minutes) + " " + Tr.Do("minutes", user.Lang);
            }
            else
            {
                ret = Math.Abs(ts.Minutes) + " " + Tr.Do("minutes", user.Lang);
            }

            // Example: 2 h 10 min in the past ends with the translated "overdue", while 2 h 10 min
            // ahead is prefixed with the translated "Due in".
            if (ts < TimeSpan.Zero)
            {
                ret += " " + Tr.Do("overdue", user.Lang);
            }
            else
            {
                ret = Tr.Do("Due in", user.Lang) + " " + ret;
            }

            return ret;
        }

    }
}
