/*
 * Builds the current user's notification list from ticket history rows. A SQL query picks, for
 * each qualifying ticket, only its newest history entry of a fixed set of types from the last 14
 * days and after the given time, limited to tickets the user is tied to. Each row then gets
 * display values (author name, action name, icon style) looked up through the cache and helper
 * actions, and is turned into a notification keyed by history id.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;

namespace GARTATRO
{
    internal sealed class WebUtils
    {
        public WebUtils() { }

        /// <summary>
        /// Returns up to 1000 rows, newest history id first, with three extra empty string columns
        /// that CreateNotification fills in per row.
        /// </summary>
        private static DataTable GetNotificationTable(WebUser currentUser, DateTime LastExecution)
        {
            // The inner query groups by ticket and keeps MAX(histid), so each ticket yields at
            // most one row; tickets count when assigned to or subscribed by the agent, or raised
            // by the user with the note and team conditions shown. Entries already in
            // htblnotificationschecked for this user, and entries made by the user, are excluded.
            // isnew is 1 unless the agent's notificationschecked time is later than the entry
            // date.
            string cmdText = @"SELECT TOP 1000 htblhistory.histid, htblhistory.action, htblhistory.userid, htblhistory.ticketid, htblhistory.date, htblhistory.typeid, htblhistory.status, htblhistory.reason, 
                            htblhistory.ticketstateid, htblhistory.tickettypeid, htblhistory.priority, htblhistory.teamid, htblhistory.agentid, htblhistory.assetid, htblhistory.scheduleid,
                            htblhistory.noteid, htblhistory.fieldid, htblhistory.ruleid, htblhistory.userid2, htblhistory.userid3, htblhistory.agentid2, htblhistory.type, htblticket.subject,
                            CASE WHEN htblagents.notificationschecked > htblhistory.date THEN 0 ELSE 1 END AS isnew, htblspecialrules.name AS rulename
                            FROM htblhistory 
                            JOIN htblticket AS a ON htblhistory.ticketid = a.ticketid 
                            JOIN 
                                (
                                 SELECT MAX(htblhistory.histid) AS Maxhist FROM htblticket 
                                 JOIN htblhistory ON htblticket.ticketid = htblhistory.ticketid
								 LEFT JOIN htblnotes ON htblnotes.noteid = htblhistory.noteid
                                 WHERE htblhistory.typeid in (" + "1,2,3,5,9,11,12,13,22,30,31,32,33,39,46,50" + @") 
                                 AND (htblhistory.date > GETDATE() - 14) 
                                 AND htblticket.spam = 0 
                                 AND htblhistory.date > @LastExecution 
                                 AND (
                                        htblticket.agentid = @CurrentAgentID or htblticket.ticketid in (select ticketid from htblticketsubscribers where agentid=@CurrentAgentID)
		                                OR  (
                                             htblticket.fromuserid = @CurrentUserID 
			                                 AND (
					                                htblnotes.notetype <> 2 
					                                OR htblnotes.notetype IS NULL 
					                                OR htblticket.tickettypeid in (select distinct htbltickettypeteams.tickettypeid from htblagentteam JOIN htbltickettypeteams ON htbltickettypeteams.teamid = htblagentteam.teamid WHERE htblagentteam.agentid = @CurrentAgentID)
				                                 )
		                                    ) 
	                                 )
                                 GROUP BY htblticket.ticketid
                                 HAVING NOT (MAX(htblhistory.histid) IN (SELECT histid FROM htblnotificationschecked WHERE (userid = @CurrentUserID)))
                                ) AS MaxHistory
							ON htblhistory.histid = MaxHistory.Maxhist 
                            LEFT JOIN htblagents ON htblagents.agentid = @CurrentAgentID
                            JOIN htblticket ON htblhistory.ticketid = htblticket.ticketid
                            LEFT OUTER JOIN htblspecialrules ON htblspecialrules.ruleid = htblhistory.ruleid
                            WHERE (htblhistory.userid <> @CurrentUserID) 
                            ORDER BY htblhistory.histid DESC";
            bool forceUseOfSql = true;
            DataTable dataTable = DB.ExecuteDataset(cmdText, forceUseOfSql,
                DB.NewDBParameter("@CurrentAgentID", currentUser.AgentID),
                DB.NewDBParameter("@CurrentUserID", currentUser.UserID),
                DB.NewDBParameter("@LastExecution", LastExecution)
            );
            // Added after the query because they are not database columns; CreateNotification
            // writes into them before the row is read.
            dataTable.Columns.Add("name", typeof(string));
            dataTable.Columns.Add("actionname", typeof(string));
            dataTable.Columns.Add("iconcolor", typeof(string));
            return dataTable;
        }
        /// <summary>
        /// Returns null when no author name is found in the cache, which ConvertToNotifications
        /// treats as a row to drop.
        /// </summary>
        private static Models.Notification CreateNotification(DataRow tableRow, WebUser currentUser)
        {
            int typeId = (int)tableRow["typeid"];
            tableRow["name"] = Controllers.CacheController.GetItemFromCache(Enums.CacheItem.Client, Enums.TranslationAttribute.Name, tableRow["userid"].ToString(), currentUser);
            if (tableRow["name"].ToString() == "") return null;

            // Only the listed history types set actionname; state, type and priority changes also
            // set iconcolor, while the agent-related cases set only actionname. Other types leave
            // both columns unset.
            switch ((TicketHistoryType)typeId)
            {
                case TicketHistoryType.TicketStateChanged:
                case TicketHistoryType.TicketStateChangedFromMailbox:
                    tableRow["actionname"] = Controllers.CacheController.GetItemFromCache(Enums.CacheItem.TicketState, Enums.TranslationAttribute.Name, tableRow["ticketstateid"].ToString(), currentUser);
                    tableRow["iconcolor"] = GARTATRO.WS.HelpdeskActions.GetStateStyle(tableRow["ticketstateid"].ToString(), currentUser);
                    break;
                case TicketHistoryType.CustomisationChangedType:
                    tableRow["actionname"] = Controllers.CacheController.GetItemFromCache(Enums.CacheItem.TicketType, Enums.TranslationAttribute.Name, tableRow["tickettypeid"].ToString(), currentUser);
                    tableRow["iconcolor"] = Controllers.CacheController.GetItemFromCache(Enums.CacheItem.TicketType, Enums.TranslationAttribute.Icon, tableRow["tickettypeid"].ToString(), currentUser);
                    break;
                case TicketHistoryType.PriorityChangedType:
                    tableRow["actionname"] = Controllers.CacheController.GetItemFromCache(Enums.CacheItem.Priority, Enums.TranslationAttribute.Name, tableRow["priority"].ToString(), currentUser);
                    tableRow["iconcolor"] = GARTATRO.WS.HelpdeskActions.GetPriorityStyle(tableRow["priority"].ToString(), currentUser);
                    break;
                // For assignment and transfer entries the action name is the name of the agent
                // stored in agentid2.
                case TicketHistoryType.AgentAssigned:
                case TicketHistoryType.TransferredType:
                case TicketHistoryType.UnassignedTicketType:
                case TicketHistoryType.TeamUnassignedType:
                case TicketHistoryType.TransferredLocked:
                    tableRow["actionname"] = Controllers.CacheController.GetItemFromCache(Enums.CacheItem.Agent, Enums.TranslationAttribute.Name, tableRow["agentid2"].ToString(), currentUser);
                    break;
                case TicketHistoryType.QualifierChanged:
                    tableRow["actionname"] = Controllers.CacheController.GetItemFromCache(Enums.CacheItem.TicketState, Enums.TranslationAttribute.Name, tableRow["ticketstateid"].ToString(), currentUser);
                    tableRow["iconcolor"] = GARTATRO.WS.HelpdeskActions.GetStateStyle(tableRow["ticketstateid"].ToString(), currentUser);
                    break;
            }

            // The subject is HTML-encoded here; isnew becomes true for any value above zero, so a
            // row with isnew 1 is new and 0 is not.
            Models.Notification notification = new Models.Notification(
                Utils.FixDbNull<int>(tableRow["histid"]),
                Utils.FixDbNull<int>(tableRow["typeid"]),
                Utils.FixDbNull<string>(tableRow["name"]),
                Utils.FixDbNull<DateTime>(tableRow["date"]),
                Utils.FixDbNull<string>(tableRow["actionname"]),
                Utils.FixDbNull<string>(tableRow["iconcolor"]),
                Utils.FixDbNull<string>(tableRow["reason"]),
                Utils.FixDbNull<int>(tableRow["status"]),
                Utils.FixDbNull<string>(tableRow["action"]),
                Utils.FixDbNull<int>(tableRow["ticketid"]),
                HttpUtility.HtmlEncode(Utils.FixDbNull<string>(tableRow["subject"])),
                Utils.FixDbNull<int>(tableRow["userid"]),
                Utils.FixDbNull<int>(tableRow["isnew"]) > 0,
                Utils.FixDbNull<int>(tableRow["type"]),
                Utils.FixDbNull<string>(tableRow["rulename"])
            );
            return notification;
        }
        /// <summary>
        /// Entry point: runs the query for the given user and last execution time, then converts
        /// the rows.
        /// </summary>
        internal static Dictionary<int, Models.Notification> GetNotifications(WebUser currentUser, DateTime LastExecution)
        {
            DataTable dataTable = GetNotificationTable(currentUser, LastExecution);
            return ConvertToNotifications(dataTable, currentUser);
        }
        /// <summary>
        /// Rows arrive ordered by history id descending, and the dictionary is keyed by HistoryID.
        /// </summary>
        internal static Dictionary<int, Models.Notification> ConvertToNotifications(DataTable dataTable, WebUser user)
        {
            Dictionary<int, Models.Notification> notifications = new Dictionary<int, Models.Notification>();
            foreach (DataRow tableRow in dataTable.Rows)
            {
                Models.Notification notification = CreateNotification(tableRow, user);
                // When a HistoryID repeats, the first row wins and later ones are skipped, so Add
                // never throws on a duplicate key.
                if (notification != null && !notifications.ContainsKey(notification.HistoryID)) notifications.Add(notification.HistoryID, notification);
            }
            return notifications;
        }
    }
}
