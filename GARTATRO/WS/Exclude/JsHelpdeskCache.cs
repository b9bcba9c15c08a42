/*
 * Holds one web user's cached helpdesk state: notifications, unassigned tickets, per-tab ticket
 * counts, mail and scan server rows, and calendar reminders, with a lock object for each
 * collection. RefreshCache is the entry point. For agents it reloads notifications and unassigned
 * tickets on every call, tab counts at most every ten minutes, and reminders when the user has
 * calendar access. The other methods remove or adjust single entries under the matching lock.
 * GetJson serializes the whole object, and the ShouldSerialize methods keep the locks and the User
 * out of that output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using Newtonsoft.Json;
using GARTATRO.Models;
using GARTATRO.Enums;
using GARTATRO.Controllers;

namespace GARTATRO.WS.Exclude
{
    public class JsHelpdeskCache
    {
        public WebUser User;
        public List<EventNotification> EventReminders;
        public object Notification_lock = new object();
        /// <summary>
        /// Lower bound passed to WebUtils.GetNotifications. It starts at SqlDateTime.MinValue, the
        /// earliest value a SQL Server datetime can hold, unlike DateTime.MinValue.
        /// RefreshNotifications moves it forward after each fetch.
        /// </summary>
        public DateTime LastNotificationUpdate = (DateTime)System.Data.SqlTypes.SqlDateTime.MinValue;

        public object Unassigned_lock = new object();
        public object EventReminder_lock = new object();

        public object TabTicketCount_lock = new object();


        /// <summary>
        /// Unlike the other lock objects, this one is created in the constructor; SetMailservers
        /// holds it while building and swapping in the new list.
        /// </summary>
        public object Mailservers_lock;

        public object ScanServers_lock = new object();

        /// <summary>
        /// DateTime.MinValue means tab counts were never refreshed; RefreshCache then refreshes
        /// them at once and passes init as true.
        /// </summary>
        public DateTime LastTabsRefresh = DateTime.MinValue;

        /// <summary>
        /// Copied from User.DateTimeFormat by RefreshCache and used by SetMailservers; while it is
        /// still empty, DateTime.ToString falls back to the general format.
        /// </summary>
        public string DateFormatTime = "";

        /// <summary>
        /// Creates every collection empty and zeroes the counts, so the Remove and Get methods work
        /// on a fresh instance before any refresh has filled it.
        /// </summary>
        public JsHelpdeskCache(WebUser user)
        {
            this.Notifications = new Dictionary<int, GARTATRO.Models.Notification>();
            this.NotificationCount = 0;
            this.Unassigned = new Dictionary<int, GARTATRO.Models.UnassignedNotification>();
            this.Mailservers = new List<string[]>();
            this.lastupdate = new DateTime(1910, 1, 1);
            this.TabTicketCount = new Dictionary<string, int>();
            this.UnassignedCount = 0;
            this.EventReminders = new List<EventNotification>();
            this.EventCount = 0;
            this.ScanServers = new List<string[]>();
            this.BuildingIndex = false;
            Mailservers_lock = new object();
            this.User = user;
        }
        public List<string[]> Mailservers { get; set; }
        public Dictionary<int, GARTATRO.Models.Notification> Notifications { get; set; }
        public int NotificationCount { get; set; }
        public Dictionary<int, GARTATRO.Models.UnassignedNotification> Unassigned { get; set; }

        public int UnassignedCount { get; set; }
        public Dictionary<string, int> TabTicketCount { get; set; }
        public DateTime lastupdate { get; set; }
        public int EventCount { get; set; }
        public List<string[]> ScanServers { get; set; }
        public bool BuildingIndex { get; set; }
        /// <summary>
        /// Any exception from a step is logged and swallowed. The remaining steps, including the
        /// lastupdate and DateFormatTime assignments, are then skipped for that call, and the
        /// instance is returned either way. Non-agents get only those two assignments.
        /// </summary>
        public JsHelpdeskCache RefreshCache(string sessionID, bool skipTabs = false)
        {
            try
            {
                if (User.IsAgent())
                {
                    RefreshNotifications();
                    RefreshUnassignedTickets();
                    if (!skipTabs)
                    {
                        // Tab counts are rebuilt on the first call and afterwards only once ten
                        // minutes have passed. If they were refreshed at 9:00, a call at 9:05
                        // skips them and a call at 9:11 rebuilds them.
                        if (LastTabsRefresh == DateTime.MinValue || DateTime.Now > LastTabsRefresh.AddMinutes(10))
                        {
                            RefreshTabsTicketCount(true, LastTabsRefresh == DateTime.MinValue);
                            // Stamped only after the rebuild, so if the rebuild throws, the stamp
                            // does not move and the next call tries again.
                            LastTabsRefresh = DateTime.Now;
                        }
                    }

                    if (User.IsInRole(Permission.AccessCalendar))
                    {
                        RefreshReminders();
                    }
                }

                lastupdate = DateTime.Now;
                DateFormatTime = User.DateTimeFormat;
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "Filling user cache failed (JsHelpdeskCache)");
            }
            return this;
        }
        public void ClearNotifications()
        {
            lock (Notification_lock)
            {
                Notifications.Clear();
                NotificationCount = 0;
            }
        }
        /// <summary>
        /// Looks up by history ID, not ticket ID. An unknown ID changes nothing, and the count is
        /// resynced from the dictionary rather than decremented.
        /// </summary>
        public void RemoveNotification(int historyID)
        {
            lock (Notification_lock)
            {
                if (Notifications.ContainsKey(historyID))
                {
                    Notifications.Remove(historyID);
                    NotificationCount = Notifications.Count;
                }
            }
        }
        /// <summary>
        /// Drops every reminder for this event ID by building a new list, then resyncs EventCount;
        /// RemoveEventInfo does the same by ReminderID.
        /// </summary>
        public void RemoveEventReminder(int scheduleID)
        {
            lock (EventReminder_lock)
            {
                EventReminders = EventReminders.Where(ev => ev.Event.EventID != scheduleID).ToList();
                EventCount = EventReminders.Count;
            }
        }
        public void RemoveEventInfo(int infoid)
        {
            lock (EventReminder_lock)
            {
                EventReminders = EventReminders.Where(ev => ev.ReminderID != infoid).ToList();
                EventCount = EventReminders.Count;
            }
        }
        /// <summary>
        /// Keyed by ticket ID; an unknown ID changes nothing.
        /// </summary>
        public void RemoveUnassignedNotification(int ticketID)
        {
            lock (Unassigned_lock)
            {
                if (Unassigned.ContainsKey(ticketID))
                {
                    Unassigned.Remove(ticketID);
                    UnassignedCount = Unassigned.Count;
                }
            }
        }

        /// <summary>
        /// Returns the first notification for the ticket. When none matches, FirstOrDefault yields
        /// an empty key/value pair, so the result is default(Notification).
        /// </summary>
        public Notification GetNotificationByTicketid(int ticketid)
        {
            return Notifications.AsEnumerable().FirstOrDefault(noti => noti.Value.TicketID == ticketid).Value;
        }

        /// <summary>
        /// Matches are copied to a list first, because removing from the dictionary while
        /// enumerating it would throw. Each match is then removed through RemoveNotification, which
        /// takes Notification_lock again.
        /// </summary>
        public void RemoveNotificationByTicketid(int ticketid)
        {
            List<Notification> toRemove;
            lock (Notification_lock)
            {
                toRemove = Notifications.AsEnumerable().Where(noti => noti.Value.TicketID == ticketid).Select(noti => noti.Value).ToList();
            }
            foreach (var item in toRemove)
            {
                RemoveNotification(item.HistoryID);
            }
        }

        /// <summary>
        /// Retrieves the new Notifications and adds them to the cache
        /// </summary>
        public void RefreshNotifications()
        {
            lock (Notification_lock)
            {
                var temp = WebUtils.GetNotifications(User, LastNotificationUpdate);
                foreach (var item in temp)
                {
                    // Runs while Notification_lock is held; a C# lock is reentrant for the same
                    // thread, so the nested lock in RemoveNotification does not block. Cached
                    // notifications for the same ticket are dropped even when the incoming one is
                    // this user's own and is not added, so each ticket keeps at most one
                    // notification.
                    RemoveNotificationByTicketid(item.Value.TicketID);
                    if (item.Value.UserID != User.UserID)
                    {
                        Notifications.Add(item.Key, item.Value);
                    }
                    // The dictionary is rebuilt from its entries ordered by Date, newest first,
                    // after every incoming item rather than once at the end.
                    Notifications = Notifications.OrderByDescending(x => x.Value.Date).ToDictionary(x => x.Key, x => x.Value);
                }
                NotificationCount = Notifications.Count;
                // Taken after the fetch, so the next call asks only for notifications since this
                // moment.
                LastNotificationUpdate = DateTime.Now;
            }
        }
        /// <summary>
        /// Refreshes all unassigned Tickets in the cache
        /// </summary>
        public void RefreshUnassignedTickets()
        {
            lock (Unassigned_lock)
            {
                // Replaced wholesale with the controller's result rather than merged. A ticket
                // removed by RemoveUnassignedNotification therefore comes back if the controller
                // still returns it.
                Unassigned = UnassignedNotificationController._GetUnassignedNotifications(User);
                UnassignedCount = Unassigned.Count;
            }
        }

        /// <summary>
        /// Rebuilds TabTicketCount for each of the user's tabs while User.TabsLock is held. The old
        /// counts are copied and cleared, then each tab gets a count that is fixed, reused or
        /// freshly queried, and the filter tabs are saved at the end. A tab whose result cannot be
        /// parsed gets no entry, so GetFilterAmount reports 0 for it.
        /// </summary>
        public void RefreshTabsTicketCount(bool isBackgroundThread = false, bool init = false)
        {
            lock (User.TabsLock)
            {
                Dictionary<int, DataRow> tabs = this.User.Tabs;

                Dictionary<string, int> oldData;
                lock (User.Cache.TabTicketCount_lock)
                {
                    // Later reuse reads this copy, because TabTicketCount is emptied right after.
                    oldData = new Dictionary<string, int>(TabTicketCount);
                    TabTicketCount.Clear();
                }

                foreach (KeyValuePair<int, DataRow> tab in tabs)
                {
                    JsReturnObject rep;
                    // A title of "0" gives a count of 0 without any query.
                    if (tab.Value["title"].ToString() == "0")
                    {
                        rep = new JsReturnObject();
                        rep.Emsg = "0";
                    }
                    else
                    {
                        // Tabs with a search reuse the old count instead of querying: on init any
                        // cached count, later only a non-zero one. So tab 7 with a cached 12 keeps
                        // 12, while a cached 0 is queried again outside init.
                        if (tab.Value["search"].ToString() != "" && oldData.ContainsKey(tab.Key.ToString()) && (init || oldData[tab.Key.ToString()] != 0))
                        {
                            rep = new JsReturnObject();
                            rep.Emsg = oldData[tab.Key.ToString()].ToString();
                        }
                        else if (isBackgroundThread)
                        {
                            // Background refreshes use the overload that takes the user; other
                            // callers use the overload with boolean flags.
                            rep = HelpdeskActions.AllTickets(User, tab.Key);
                        }
                        else
                        {
                            rep = HelpdeskActions.AllTickets(false, true, tab.Key, true);
                        }
                    }


                    lock (User.Cache.TabTicketCount_lock)
                    {
                        // Only the text before the first comma is parsed, so an Emsg of "42" gives
                        // 42 and "abc" leaves the tab without an entry.
                        int output;
                        //Fix for the expert search, issue with "," (calculation value with , in it does give back an error {1,800,6} wrong value
                        if (int.TryParse(rep.Emsg.Split(',')[0], out output))
                        {
                            // Skips a key that is already present, where Add would throw.
                            if (!TabTicketCount.ContainsKey(tab.Key.ToString()))
                                TabTicketCount.Add(tab.Key.ToString(), (output));
                        }

                    }
                }

            }

            // Saved after the locks are released, on every call.
            HelpdeskActions2.SaveFilterTabs(User);
        }

        /// <summary>
        /// Adds a tab to the TabTicketCount if the tabid is not present
        /// </summary>
        /// <param name="tabid"></param>
        public void AddFilterTab(int tabid)
        {
            lock (TabTicketCount_lock)
            {
                // A new tab starts at 0; an existing count is left as it is.
                if (!TabTicketCount.ContainsKey(tabid.ToString()))
                {
                    TabTicketCount.Add(tabid.ToString(), 0);
                }
            }
        }
        /// <summary>
        /// Sets the amount of tickets in a specific tab on the cache
        /// </summary>
        /// <param name="tabid">The tabid of the tab to modify</param>
        /// <param name="amount">The amount of tickets which have to be shown on the tab (Badge)</param>
        public void SetFilterAmount(int tabid, int amount)
        {
            lock (TabTicketCount_lock)
            {
                // An unknown tab is ignored, but the filter tabs are still saved below.
                if (TabTicketCount.ContainsKey(tabid.ToString()))
                {
                    TabTicketCount[tabid.ToString()] = amount;
                }
            }
            HelpdeskActions2.SaveFilterTabs(User);
        }
        /// <summary>
        /// Gets the amount of tickets in a specific tab from the cache
        /// </summary>
        /// <param name="tabid">The tabid of the tab to retrieve information about</param>
        /// <returns>Returns an integer value which represents the amount of tickets on the tab</returns>
        public int GetFilterAmount(int tabid)
        {
            lock (TabTicketCount_lock)
            {
                // A tab that was never counted, or whose count could not be parsed, reads as 0.
                if (TabTicketCount.ContainsKey(tabid.ToString()))
                {
                    return TabTicketCount[tabid.ToString()];
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Sets a unit with Mailservers
        /// </summary>
        /// <param name="ms">The coded data for the mailservers {MailserverID, ServerName, status text, status, date string, mailcount, dateTime}</param>
        public void SetMailservers(List<string[]> ms)
        {
            // Builds a new list and swaps it in, so a reader holding the old list sees it
            // unchanged. The first six fields are copied. The seventh holds year, month, day, hour
            // and minute split on commas and becomes text in DateFormatTime with seconds set to
            // zero; fewer than five parts give an empty string. A non-numeric part throws
            // FormatException out of this method and leaves Mailservers as it was.
            lock (Mailservers_lock)
            {
                List<string[]> newMail = new List<string[]>();
                foreach (var item in ms)
                {
                    var ar = item[6].Split(',');
                    newMail.Add(new string[] { item[0], item[1], item[2], item[3], item[4], item[5], ar.Length > 4 ? new DateTime(int.Parse(ar[0]), int.Parse(ar[1]), int.Parse(ar[2]), int.Parse(ar[3]), int.Parse(ar[4]), 0).ToString(DateFormatTime) : "" });
                }
                Mailservers = newMail;
            }
        }

        /// <summary>
        /// Builds a new reminder list from the cloned calendar events, then swaps it into
        /// EventReminders under EventReminder_lock, so readers taking that lock see either the old
        /// or the new list. Part 1 adds at most one Reminder notification per event the agent is
        /// on, directly or through a team, and skips deleted events and a ReminderTime of -1. Part
        /// 2 adds unseen info notifications and runs for every cached event.
        /// </summary>
        public void RefreshReminders()
        {
            var hashTable = EventController.GetClonedCachedEvents(); // a copy: the reminders move an occurrence's start, not the cached event's

            var eventDictionary = hashTable;
            List<EventNotification> reminderList = new List<EventNotification>();
            // The shared events lock is held for the whole build, including the database queries
            // in Part 2 and any dismissals.
            lock (CacheController.GetFromCache(CacheItem.Events_lock))
            {
                foreach (var currentEvent in eventDictionary.Values)
                {
                    EventReminder reminder;
                    //Team stuff
                    bool memberOfTeams = false;
                    // The agent counts as on the event when its AgentID is among the members of
                    // any of the event's teams.
                    List<EventTeam> teams = currentEvent.Teams.Values.ToList();
                    foreach (var item in teams)
                    {
                        if (item.Team.Members.ContainsKey(User.AgentID))
                            memberOfTeams = true;
                    }
                    //End team stuff

                    if (currentEvent.Agents.ContainsKey(User.AgentID) || memberOfTeams)
                    {
                        if (!currentEvent.Deleted)
                        {
                            // The per-agent reminder record, if there is one, holds the Dismissed
                            // flag and NextReminder that steer the branches below.
                            if (currentEvent.ReminderPerAgent.ContainsKey(User.AgentID))
                            {
                                reminder = currentEvent.ReminderPerAgent[User.AgentID];
                            }
                            else
                            {
                                reminder = null;
                            }
                            //Part1: Reminders.
                            if (currentEvent.ReminderTime != -1)
                            {
                                //Regular event
                                if (!currentEvent.IsRepeating)
                                {
                                    string dueString = EventReminderController.CreateDueString(currentEvent.Start, User);
                                    if (reminder != null)
                                    {
                                        if (reminder.Dismissed == false)
                                        {
                                            // With NextReminder set, the reminder shows once that
                                            // time has passed, and until 14 days after it.
                                            if (reminder.NextReminder != DateTime.MinValue)
                                            {
                                                if (reminder.NextReminder <= DateTime.Now)
                                                {
                                                    TimeSpan timediff = DateTime.Now - reminder.NextReminder;
                                                    // TimeSpan.Days truncates, so 13 days and 23 hours
                                                    // still counts as under 14.
                                                    if (timediff.Days < 14)
                                                    {
                                                        reminderList.Add(new EventNotification(currentEvent, EventInfoType.Reminder, dueString));
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Without NextReminder the window opens ReminderTime
                                                // minutes before Start. With Start at 10:00 and
                                                // ReminderTime 15, the reminder shows from 9:45
                                                // until Start is 14 days past.
                                                if (currentEvent.Start.AddMinutes(-currentEvent.ReminderTime) <= DateTime.Now)
                                                {
                                                    TimeSpan timediff = DateTime.Now - currentEvent.Start;
                                                    if (timediff.Days < 14)
                                                    {
                                                        // Prevents a second entry for the same event;
                                                        // SingleOrDefault would throw if two were already
                                                        // present.
                                                        var rem = reminderList.SingleOrDefault(rem2 => rem2.Event.EventID == currentEvent.EventID); ;
                                                        if (rem == null)
                                                        {
                                                            reminderList.Add(new EventNotification(currentEvent, EventInfoType.Reminder, dueString));
                                                        }
                                                    }
                                                }
                                            }

                                        }
                                    }
                                    else
                                    {
                                        // With no per-agent record the same window rule applies,
                                        // without the duplicate check.
                                        if (currentEvent.Start.AddMinutes(-currentEvent.ReminderTime) <= DateTime.Now)
                                        {
                                            TimeSpan timediff = DateTime.Now - currentEvent.Start;
                                            if (timediff.Days < 14)
                                            {
                                                reminderList.Add(new EventNotification(currentEvent, EventInfoType.Reminder, dueString));
                                            }
                                        }
                                    }
                                }

                                else if (reminder != null && reminder.NextReminder != DateTime.MinValue)
                                {
                                    // lastReminder holds the next occurrence (MaxValue when there
                                    // is none) and nextReminder the last occurrence (MinValue when
                                    // there is none). inThePast stays MinValue unless an
                                    // occurrence is chosen.
                                    DateTime lastReminder = EventController.GetNextOccurrence(currentEvent, null) ?? DateTime.MaxValue;
                                    DateTime nextReminder = EventController.GetLastOccurrence(currentEvent) ?? DateTime.MinValue;
                                    DateTime inThePast = DateTime.MinValue;
                                    // Once the upcoming occurrence's window has opened, that
                                    // occurrence is shown if the stored NextReminder lies inside
                                    // the window and has passed, lies before the window, or lies
                                    // before the previous occurrence's window. The MaxValue check
                                    // runs first, so AddMinutes is never applied to MaxValue.
                                    if (lastReminder != DateTime.MaxValue && lastReminder.AddMinutes(-currentEvent.ReminderTime) <= DateTime.Now)
                                    {
                                        if (reminder.NextReminder <= lastReminder && reminder.NextReminder >= lastReminder.AddMinutes(-currentEvent.ReminderTime) && reminder.NextReminder <= DateTime.Now)
                                        {
                                            inThePast = lastReminder;
                                        }
                                        else if (reminder.NextReminder < lastReminder.AddMinutes(-currentEvent.ReminderTime) && (DateTime.Now >= lastReminder.AddMinutes(-currentEvent.ReminderTime)))
                                        {
                                            inThePast = lastReminder;
                                        }
                                        else if (nextReminder != DateTime.MinValue && reminder.NextReminder < nextReminder.AddMinutes(-currentEvent.ReminderTime))
                                        {
                                            inThePast = lastReminder;
                                        }
                                    }
                                    else if (reminder.NextReminder < DateTime.Now && nextReminder != DateTime.MinValue)
                                    {
                                        // A negative ReminderTime short-circuits before
                                        // AddMinutes, which could otherwise run on a MaxValue
                                        // lastReminder.
                                        if (currentEvent.ReminderTime < 0 || reminder.NextReminder < (lastReminder).AddMinutes(-currentEvent.ReminderTime))
                                        {
                                            //We need to check whether the lastReminder wasnt too long ago (14 days) otherwise we dont want to show these,
                                            //if too long ago, we dismiss them so we dont have to check them each time.
                                            TimeSpan timediff = DateTime.Now - nextReminder;
                                            if (timediff.Days < 14)
                                            {
                                                inThePast = nextReminder;
                                            }
                                            else
                                            {
                                                EventReminderController.DismissReminder(currentEvent.EventID, User.AgentID, User);
                                            }
                                        }
                                    }
                                    if (inThePast != DateTime.MinValue)
                                    {
                                        // End is moved before Start because it needs the old Start
                                        // to keep the duration. An event from 9:00 to 10:00 shown
                                        // for a 14:00 occurrence becomes 14:00 to 15:00.
                                        currentEvent.End = inThePast.Add(currentEvent.End - currentEvent.Start);
                                        currentEvent.Start = inThePast;
                                        string dueString = EventReminderController.CreateDueString(inThePast, User);
                                        reminderList.Add(new EventNotification(currentEvent, EventInfoType.Reminder, dueString));
                                    }
                                }
                                else
                                {
                                    // Used when there is no per-agent record or it has no
                                    // NextReminder. The upcoming occurrence wins once its window
                                    // has opened; otherwise the last occurrence is used if it is
                                    // under 14 days old and dismissed if older; with no last
                                    // occurrence, the event's own Start is used.
                                    DateTime lastReminder = EventController.GetNextOccurrence(currentEvent, null) ?? DateTime.MaxValue;
                                    DateTime nextReminder = EventController.GetLastOccurrence(currentEvent) ?? DateTime.MinValue;
                                    DateTime inThePast = DateTime.MinValue;
                                    if (lastReminder != DateTime.MaxValue && lastReminder.AddMinutes(-currentEvent.ReminderTime) < DateTime.Now)
                                    {
                                        inThePast = lastReminder;
                                    }
                                    else if (nextReminder != DateTime.MinValue)
                                    {
                                        TimeSpan timediff = DateTime.Now - nextReminder;
                                        if (timediff.Days < 14)
                                        {
                                            inThePast = nextReminder;
                                        }
                                        else
                                        {
                                            EventReminderController.DismissReminder(currentEvent.EventID, User.AgentID, User);
                                        }
                                    }
                                    else if (currentEvent.Start.AddMinutes(-currentEvent.ReminderTime) < DateTime.Now)
                                    {
                                        TimeSpan timediff = DateTime.Now - currentEvent.Start;
                                        if (timediff.Days < 14)
                                        {
                                            TimeSpan timediff2 = DateTime.Now - currentEvent.Start;
                                            if (timediff2.Days < 14)
                                            {
                                                inThePast = currentEvent.Start;
                                            }
                                            else
                                            {
                                                EventReminderController.DismissReminder(currentEvent.EventID, User.AgentID, User);
                                            }
                                        }
                                    }
                                    if (inThePast != DateTime.MinValue)
                                    {
                                        // Same shift as above: End first, then Start.
                                        currentEvent.End = inThePast.Add(currentEvent.End - currentEvent.Start);
                                        currentEvent.Start = inThePast;
                                        string dueString = EventReminderController.CreateDueString(inThePast, User);
                                        reminderList.Add(new EventNotification(currentEvent, EventInfoType.Reminder, dueString));
                                    }
                                }
                            }
                        }
                    }

                    //Part2: InfoNotifications
                    EventInfo lastInfo = currentEvent.EventInfo.AsEnumerable().OrderBy(info => info.InfoID).LastOrDefault();
                    // Part 2 goes on only when the entry with the highest InfoID was made by
                    // someone else; each entry by others that is under 14 days old is then
                    // considered.
                    if (lastInfo != null)
                    {
                        if (lastInfo.UserID != User.UserID)
                        {
                            foreach (var eventInfo in currentEvent.EventInfo)
                            {
                                if (eventInfo.UserID != User.UserID)
                                {
                                    if ((DateTime.Now - eventInfo.Date).Days < 14)
                                    {
                                        // An entry is relevant when the agent is on the event or
                                        // one of its teams, created the event, or the entry is a
                                        // RemovedFromEvent one.
                                        if (currentEvent.Agents.ContainsKey(User.AgentID) || memberOfTeams || ((currentEvent.Creator != null && currentEvent.Creator.AgentID == User.AgentID) || eventInfo.Type == EventInfoType.RemovedFromEvent))
                                        {
                                            // Added and removed entries count only when they name
                                            // this agent with a non-zero AgentID; other types pass
                                            // this check.
                                            if (!(eventInfo.Type == EventInfoType.RemovedFromEvent || eventInfo.Type == EventInfoType.AddedToEvent) || (eventInfo.Agent.AgentID != 0 && eventInfo.Agent.AgentID == User.AgentID))
                                            {
                                                // One query per candidate entry; any row in
                                                // htbleventinfochecks for this entry and agent marks
                                                // it as seen.
                                                bool seen = DB.ExecuteDataset("SELECT * FROM htbleventinfochecks WHERE infoid = @infoid AND agentid = @agentid", true, DB.NewDBParameter("@infoid", eventInfo.InfoID), DB.NewDBParameter("@agentid", User.AgentID)).Rows.Count > 0;
                                                if (!seen)
                                                {
                                                    // Unseen entries of one event merge into a single
                                                    // notification that is not a reminder. The first
                                                    // entry creates it and later ones add their type
                                                    // once, while a Reminder notification for the same
                                                    // event stays separate.
                                                    EventNotification infoNotification = reminderList.SingleOrDefault(reminder2 => reminder2.Event.EventID == eventInfo.EventID && !reminder2.ReminderTypes.Contains(EventInfoType.Reminder));
                                                    if (infoNotification == null)
                                                    {
                                                        reminderList.Add(EventReminderController.CreatEventInfoNotification(eventInfo));
                                                    }
                                                    else if (!infoNotification.ReminderTypes.Contains(eventInfo.Type))
                                                    {
                                                        infoNotification.ReminderTypes.Add(eventInfo.Type);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            lock (EventReminder_lock)
            {
                // The list is replaced, not merged, so entries removed by RemoveEventReminder or
                // RemoveEventInfo can appear again on the next refresh.
                EventReminders = reminderList;
                EventCount = EventReminders.Count;
            }
        }
        /// <summary>
        /// Serializes the public fields and properties with Json.NET. The ShouldSerialize methods
        /// below follow Json.NET's naming convention, so the lock objects and User are left out.
        /// </summary>
        public string GetJson()
        {
            return JsonConvert.SerializeObject(this);
        }


        /// <summary>
        /// Always return false so the objects dont get serialized
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeMailservers_lock()
        {
            return false;
        }
        public bool ShouldSerializeNotification_lock()
        {
            return false;
        }
        public bool ShouldSerializeUnassigned_lock()
        {
            return false;
        }
        public bool ShouldSerializeEventReminder_lock()
        {
            return false;
        }

        public bool ShouldSerializeTabTicketCount_lock()
        {
            return false;
        }

        public bool ShouldSerializeScanServers_lock()
        {
            return false;
        }

        public bool ShouldSerializeUser()
        {
            return false;
        }
    }
}
