/*
 * Builds two JSON feeds of helpdesk ticket history for the web client. LoadRecentActions queries
 * recent history across the tickets the current user may see: their own tickets, an agent's scope
 * or a team view. It fills display names and icon data from the cache and adds one 13-field row
 * per entry to a JsReturnObject. LoadTicketHistory checks access to the ticket named by the tid
 * request value, lists that ticket's history as 11-field rows and puts the minutes spent in
 * work-tracked states into Emsg. Both read the request through HttpContext.Current and write JSON
 * to the current Page's response, unless LoadRecentActions is told to suppress output.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using System.Collections.Generic;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Replaces whatever the caller passed in result with a fresh JsReturnObject, so the caller
        /// reads rows or error details from that variable afterwards. When suppressOutput is false
        /// the JSON is also written to the response. When it is true, only the ref result carries
        /// the data.
        /// </summary>
        internal static void LoadRecentActions(ref Exclude.JsReturnObject result, bool suppressOutput)
        {
            string[] values;
            object[] queryParts;
            GARTATRO.Enums.HistoryType historyType;
            HttpContext context;
            string whereClause, topValue;
            IDbDataParameter[] parameters;
            DataTable history;
            bool teamView;
            int top;

            // The handler is cast to Page before the try block, so a handler that is not a Page
            // throws to the caller instead of being reported in result.
            Page page = (Page)HttpContext.Current.Handler;
            context = HttpContext.Current;

            result = new GARTATRO.WS.Exclude.JsReturnObject();
            try
            {
                // Default row cap for the non-agent view; the team and agent branches below
                // replace it with the request's top value.
                topValue = "500";
                // Team view needs the request value team=1 and also needs the user to lack
                // AccessAllTickets. A user with that permission who asks for team=1 falls through
                // to the agent or default branch.
                teamView = context.Request["team"] != null && context.Request["team"] == "1" && !User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets);
                // The helpdesk setup table is read from application state, and only its first row
                // is used; showpriority decides whether priority-change entries are shown.
                bool showPriority = (bool)((DataTable)context.Application["hdsetup"]).Rows[0]["showpriority"];

                // Default scope for non-agents is tickets whose fromuserid is the current user
                // (@p2), in the last 14 days. GETDATE() - 14 subtracts days in SQL Server. Two
                // typeids are excluded. The subquery keeps only the history entry whose date
                // equals the newest date on that ticket (ignoring typeid 6), which gives roughly
                // one entry per ticket.
                whereClause = "WHERE (a.fromuserid = @p2) AND (htblhistory.date > GETDATE() - 14) AND htblhistory.typeid <> 20 AND htblhistory.typeid <> 21 AND\r\n                            (htblhistory.date IN (SELECT TOP 1 date FROM htblhistory AS htblhistory_1 WHERE (ticketid = a.ticketid) AND typeid <> 6 ORDER BY date DESC)) ";
                if (teamView)
                {
                    // Team view drops every user and date condition and keeps only entries on
                    // tickets belonging to teams the agent is in. It relies on the htblagentteam
                    // join that queryParts[3] adds for this case.
                    whereClause = "WHERE htblagentteam.agentid = @p1";
                    topValue = context.Request["top"];
                }
                else if (User.Current().IsAgent())
                {
                    // Agent scope needs team membership and at least one of these: the agent's own
                    // ticket, a ticket the user filed, a subscription, or a user relation. The IS
                    // NOT NULL guards keep NULL ticketids out of the IN lists.
                    whereClause = "WHERE htblagentteam.agentid = @p1 AND (a.fromuserid = @p2 OR a.agentid = @p1 OR a.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @p1 AND ticketid IS NOT NULL) OR a.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @p2 AND ticketid IS NOT NULL))";
                    topValue = context.Request["top"];
                }

                if (!showPriority)
                {
                    // This is appended after whichever clause was chosen, so it applies in all
                    // three views.
                    whereClause += " AND typeid != 3";
                }

                top = 500;
                // An empty string keeps the cap at 500. Any other value must parse as an integer,
                // or the exception is caught below and reported in result.
                if (topValue != "")
                {
                    top = int.Parse(topValue);
                }

                // The query is assembled in order: select prefix, row cap, column list and base
                // joins, optional team joins, where clause, ordering. The parts must stay in this
                // sequence for the SQL to be valid.
                queryParts = new object[6];
                queryParts[0] = "SELECT DISTINCT TOP ";
                queryParts[1] = top;
                // The name and custname columns start empty and are filled from the cache later.
                // isnew is 0 only when the agent's notificationschecked is later than the entry
                // date; a NULL or missing agent row gives 1. For typeid 10 the colour comes from
                // type. An action of '0' gives grey, then type below 0 is blue, below 3 red, below
                // 16 yellow, below 31 orange, and anything else purple. For example, type 5 gives
                // yellow.
                queryParts[2] = " htblhistory.histid, htblhistory.action, htblhistory.userid, htblhistory.ticketid, htblhistory.date, htblhistory.typeid, \r\n                                    htblhistory.status, htblhistory.reason, htblhistory.ticketstateid, htblhistory.tickettypeid, htblhistory.priority, htblhistory.teamid, htblhistory.agentid, \r\n                                    htblhistory.assetid, htblhistory.scheduleid, htblhistory.noteid, htblhistory.fieldid, htblhistory.ruleid, htblhistory.userid2, htblhistory.userid3, a.subject, htblspecialrules.name AS rulename,\r\n                                    htblhistory.agentid2, htblhistory.type, '' AS custname, '' AS name, CASE WHEN htblagents.notificationschecked > htblhistory.date THEN 0 ELSE 1 END AS isnew, CASE WHEN htblhistory.typeid = 7 OR htblhistory.typeid = 14 THEN tblAssets.AssetName ELSE '' END AS actionname,\r\n                                    CASE WHEN htblhistory.typeid = 7 OR htblhistory.typeid = 14 THEN tsysAssetTypes.AssetTypeIcon16 \r\n                                    WHEN htblhistory.typeid = 10 THEN (CASE WHEN htblhistory.action = '0' THEN 'grey' WHEN htblhistory.type  < 0 THEN 'blue' \r\n                                    WHEN htblhistory.type < 3 THEN 'red' WHEN htblhistory.type < 16 THEN 'yellow' WHEN htblhistory.type < 31 THEN 'orange' ELSE 'purple' END) ELSE '' END AS iconcolor\r\n                                    FROM htblhistory                          \r\n                                    JOIN htblticket AS a ON htblhistory.ticketid = a.ticketid JOIN \r\n                                    htblticketteam ON htblticketteam.ticketid = a.ticketid\r\n                                    LEFT JOIN htblagents ON htblagents.agentid = @p1\r\n                                    LEFT JOIN tblAssets ON tblAssets.AssetID = htblhistory.assetid\r\n                                    LEFT JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType\r\n                                    LEFT JOIN htblspecialrules ON htblspecialrules.ruleid = htblhistory.ruleid ";
                // The htblagentteam join is needed by both the team and the agent where clauses,
                // which both reference htblagentteam.agentid. In the default view only a blank is
                // added.
                queryParts[3] = teamView || User.Current().IsAgent() ? "INNER JOIN htblticketteam AS htblticketteam_2 ON htblticketteam_2.ticketid = htblhistory.ticketid JOIN htblagentteam ON htblagentteam.teamid = htblticketteam_2.teamid " : " ";
                queryParts[4] = whereClause;
                // Newest history id first; actionname breaks ties.
                queryParts[5] = " ORDER BY htblhistory.histid DESC, actionname DESC";
                string query = string.Concat(queryParts);

                bool dbOption = true;
                parameters = new IDbDataParameter[2];
                // Non-agents get "0" for @p1. This still joins htblagents for isnew, and it
                // matches no team membership in the agent clauses.
                parameters[0] = DB.NewDBParameter("@p1", !User.Current().IsAgent() ? "0" : User.Current().AgentID.ToString());
                parameters[1] = DB.NewDBParameter("@p2", User.Current().UserID);
                history = DB.ExecuteDataset(query, dbOption, parameters);

                // Every row's userid is passed to ClientController.UpdateClient in this separate
                // pass, before the next loop reads client names from the cache. A user appearing
                // in many rows is passed once per row.
                foreach (DataRow clientRow in history.Rows)
                {
                    ClientController.UpdateClient((int)clientRow["userid"]);
                }

                foreach (DataRow historyRow in history.Rows)
                {
                    // The author name comes from the client cache keyed by userid; this fills the
                    // empty name column selected in SQL.
                    historyRow["name"] = CacheController.GetItemFromCache(CacheItem.Client, TranslationAttribute.Name, historyRow["userid"].ToString(), null);

                    // The custom-field name is looked up first so that the switch below can copy
                    // it into actionname for the same three types.
                    if ((GARTATRO.Enums.HistoryType)historyRow["typeid"] == GARTATRO.Enums.HistoryType.CustomfieldAdded || (GARTATRO.Enums.HistoryType)historyRow["typeid"] == GARTATRO.Enums.HistoryType.CustomfieldRemoved || (GARTATRO.Enums.HistoryType)historyRow["typeid"] == GARTATRO.Enums.HistoryType.CustomfieldAltered)
                    {
                        historyRow["custname"] = CacheController.GetItemFromCache(CacheItem.HDCustomField, TranslationAttribute.Name, historyRow["fieldid"].ToString(), null);
                    }

                    // Sets the readable target of the action according to the history type. The
                    // cases with only a break keep the actionname produced by SQL, which is the
                    // asset name for typeid 7 and 14 and an empty string otherwise.
                    switch ((GARTATRO.Enums.HistoryType)historyRow["typeid"])
                    {
                        case GARTATRO.Enums.HistoryType.StatusChanged:
                        case GARTATRO.Enums.HistoryType.NoteAddedAndStateChanged:
                            historyRow["actionname"] = CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Name, historyRow["ticketstateid"].ToString(), null);
                            break;
                        case GARTATRO.Enums.HistoryType.TypeChanged:
                            historyRow["actionname"] = CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Name, historyRow["tickettypeid"].ToString(), null);
                            break;
                        case GARTATRO.Enums.HistoryType.PriorityChanged:
                            historyRow["actionname"] = CacheController.GetItemFromCache(CacheItem.Priority, TranslationAttribute.Name, historyRow["priority"].ToString(), null);
                            break;
                        case GARTATRO.Enums.HistoryType.TeamChanged:
                            historyRow["actionname"] = CacheController.GetItemFromCache(CacheItem.Team, TranslationAttribute.Name, historyRow["teamid"].ToString(), null);
                            break;
                        case GARTATRO.Enums.HistoryType.DeadlineChanged:

                            try
                            {
                                // The stored action text must match yyyy-MM-dd HH:mm:ss.fff
                                // exactly, for example 2020-01-31 14:05:00.000. It is then
                                // reformatted in the user's date format. If parsing fails, the
                                // empty catch keeps the SQL value.
                                historyRow["actionname"] = DateTime.ParseExact(historyRow["action"].ToString(), "yyyy-MM-dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture).ToString(User.Current().DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {

                            }

                            break;
                        case GARTATRO.Enums.HistoryType.Unassigned:
                            // For unassignment the name comes from agentid; the assignment and
                            // subscriber cases below use agentid2 instead.
                            historyRow["actionname"] = CacheController.GetItemFromCache(CacheItem.Agent, TranslationAttribute.Name, historyRow["agentid"].ToString(), null);
                            break;
                        case GARTATRO.Enums.HistoryType.AgentAssigned:
                        case GARTATRO.Enums.HistoryType.TicketCreatedAndAgentAssigned:
                        case GARTATRO.Enums.HistoryType.SubscriberAdded:
                        case GARTATRO.Enums.HistoryType.Subscribertypealtered:
                        case GARTATRO.Enums.HistoryType.Subscriberremoved:
                            historyRow["actionname"] = CacheController.GetItemFromCache(CacheItem.Agent, TranslationAttribute.Name, historyRow["agentid2"].ToString(), null);
                            break;
                        case GARTATRO.Enums.HistoryType.CustomfieldAdded:
                        case GARTATRO.Enums.HistoryType.CustomfieldRemoved:
                        case GARTATRO.Enums.HistoryType.CustomfieldAltered:
                            historyRow["actionname"] = historyRow["custname"].ToString();
                            break;
                        case GARTATRO.Enums.HistoryType.DispatcherRuleApplied:
                            historyRow["actionname"] = historyRow["rulename"].ToString();
                            break;
                        case GARTATRO.Enums.HistoryType.TicketuserAltered:
                        case GARTATRO.Enums.HistoryType.AgentTransferClient:
                        case GARTATRO.Enums.HistoryType.AgentTransferAgent:
                        case GARTATRO.Enums.HistoryType.UserTransfer:
                            // These transfer and ticket-user types take their display name from
                            // userid3 in the client cache.
                            historyRow["actionname"] = CacheController.GetItemFromCache(CacheItem.Client, TranslationAttribute.Name, historyRow["userid3"].ToString(), null);
                            break;
                        case GARTATRO.Enums.HistoryType.InternalNoteAddedAndStateChanged:
                            historyRow["actionname"] = CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Name, historyRow["ticketstateid"].ToString(), null);
                            break;
                        case GARTATRO.Enums.HistoryType.AssetAdded:
                            break;
                        case GARTATRO.Enums.HistoryType.TaskAdded:
                            break;
                        case GARTATRO.Enums.HistoryType.Merged:
                            break;
                        case GARTATRO.Enums.HistoryType.Flagged:
                            break;
                        case GARTATRO.Enums.HistoryType.AddedPublicNote:
                            break;
                        case GARTATRO.Enums.HistoryType.AddedInternalNote:
                            break;
                        case GARTATRO.Enums.HistoryType.TicketCreated:
                            break;
                        case GARTATRO.Enums.HistoryType.AssetRemoved:
                            break;
                        case GARTATRO.Enums.HistoryType.TaskRemoved:
                            break;
                        case GARTATRO.Enums.HistoryType.DeclaredAsSpam:
                            break;
                        case GARTATRO.Enums.HistoryType.NotSpam:
                            break;
                        case GARTATRO.Enums.HistoryType.EditedNote:
                            break;
                        case GARTATRO.Enums.HistoryType.EditedTask:
                            break;
                        case GARTATRO.Enums.HistoryType.UserDataAltered:
                            break;
                        case GARTATRO.Enums.HistoryType.TicketSLAchanged:
                            break;
                        case GARTATRO.Enums.HistoryType.TicketSLAtimeincreased:
                            break;
                        case GARTATRO.Enums.HistoryType.CustomSLAadded:
                            break;
                        case GARTATRO.Enums.HistoryType.SLARemoved:
                            break;
                    }

                    historyType = (GARTATRO.Enums.HistoryType)historyRow["typeid"];

                    // Splits on the numeric enum value. Types up to 30 and types above 30 are
                    // handled in separate switches, and each switch lists only the cases in its
                    // own range. Types not listed keep the iconcolor computed in SQL.
                    if ((int)historyType <= 30)
                    {
                        switch (historyType)
                        {
                            case GARTATRO.Enums.HistoryType.StatusChanged:
                            case GARTATRO.Enums.HistoryType.NoteAddedAndStateChanged:
                                // For state changes, iconcolor holds the style string from
                                // GetStateStyle rather than a colour name.
                                historyRow["iconcolor"] = GetStateStyle(historyRow["ticketstateid"].ToString(), null);
                                break;
                            case GARTATRO.Enums.HistoryType.TypeChanged:
                                historyRow["iconcolor"] = CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Icon, historyRow["tickettypeid"].ToString(), null);
                                break;
                            case GARTATRO.Enums.HistoryType.PriorityChanged:
                                historyRow["iconcolor"] = CacheController.GetItemFromCache(CacheItem.Priority, TranslationAttribute.Color, historyRow["priority"].ToString(), null);
                                break;
                            case GARTATRO.Enums.HistoryType.TeamChanged:
                                historyRow["iconcolor"] = CacheController.GetItemFromCache(CacheItem.Team, TranslationAttribute.Color, historyRow["teamid"].ToString(), null);
                                break;

                            default:
                                break;
                        }
                    }
                    else
                    {
                        switch (historyType)
                        {
                            case GARTATRO.Enums.HistoryType.AgentTransferClient:
                            case GARTATRO.Enums.HistoryType.AgentTransferAgent:
                            case GARTATRO.Enums.HistoryType.CCClientRemoved:
                            case GARTATRO.Enums.HistoryType.CCClientAdded:
                            case GARTATRO.Enums.HistoryType.UserTransfer:
                                // For transfer and CC types, iconcolor carries a client name taken
                                // from userid2, not a colour.
                                historyRow["iconcolor"] = CacheController.GetItemFromCache(CacheItem.Client, TranslationAttribute.Name, historyRow["userid2"].ToString(), null);
                                break;

                            case GARTATRO.Enums.HistoryType.InternalNoteAddedAndStateChanged:
                                historyRow["iconcolor"] = GetStateStyle(historyRow["ticketstateid"].ToString(), null);
                                break;
                            default:
                                break;
                        }
                    }

                    // Each row is added to result.AddedRows as a fixed 13-item array, and the
                    // client reads it by position. Free-text fields are HTML-encoded. The ids,
                    // typeid, status, type and isnew are passed as plain ToString output.
                    List<string[]> rows = result.AddedRows;
                    values = new string[13];
                    values[0] = historyRow["typeid"].ToString();
                    values[1] = HttpUtility.HtmlEncode(historyRow["name"].ToString());
                    // The date is formatted with the user's DateTimeFormat and the invariant
                    // culture, so month and day names stay the same whatever the server locale is.
                    values[2] = ((DateTime)historyRow["date"]).ToString(User.Current().DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture);
                    values[3] = HttpUtility.HtmlEncode(historyRow["actionname"].ToString());
                    values[4] = HttpUtility.HtmlEncode(historyRow["iconcolor"].ToString());
                    values[5] = HttpUtility.HtmlEncode(historyRow["reason"].ToString());
                    values[6] = historyRow["status"].ToString();
                    values[7] = HttpUtility.HtmlEncode(historyRow["action"].ToString());
                    values[8] = historyRow["type"].ToString();
                    values[9] = historyRow["ticketid"].ToString();
                    values[10] = HttpUtility.HtmlEncode(historyRow["subject"].ToString());
                    values[11] = historyRow["userid"].ToString();
                    values[12] = historyRow["isnew"].ToString();
                    rows.Add(values);
                }
            }
            catch (Exception exception)
            {
                // The exact type is compared, so exceptions derived from CustomException are still
                // logged, and only CustomException itself is not. In every case the message is
                // returned to the client with Error set.
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception, "");
                }
                result.Error = true;
                result.Emsg = exception.Message;
            }

            // Rows added before an exception stay in result.AddedRows, so the JSON can carry
            // partial rows together with the error.
            if (!suppressOutput)
            {
                page.Response.Write(result.GetJson());
            }

        }

        /// <summary>
        /// Reads the ticket id from the tid request value, returns that ticket's history rows, and
        /// writes the JSON to the response. It then runs a second query to total the work time, and
        /// reports that total in minutes through Emsg.
        /// </summary>
        private static void LoadTicketHistory()
        {
            DataRow row;
            string[] values;
            DataTable stateHistory;
            GARTATRO.WS.Exclude.JsReturnObject result = new GARTATRO.WS.Exclude.JsReturnObject();
            int index;
            IDbDataParameter[] parameters;
            int rowIndex, days;
            HttpContext context;
            int totalMinutes, hours;
            DateTime lastDate;
            Page page = (Page)HttpContext.Current.Handler;

            context = HttpContext.Current;

            // tid is parsed before the try block, so a missing or non-numeric tid throws to the
            // caller. Without access, Response.End stops the request before any history is
            // queried.
            if (!TicketController.HasTicketAccess(int.Parse(context.Request["tid"]))) { page.Response.End(); }
            try
            {
                // The user's sort preference is put into the ORDER BY as the literal ASC or DESC;
                // only these two strings can appear there.
                string sortOrder = User.Current().SortAscending ? "ASC" : "DESC";

                // For typeid 30 and 13 the action column carries the note id. actionname and
                // iconcolor are filled from whichever joined table fits the typeid. Notes of
                // notetype 2 are shown only when the current agent has a link to the ticket
                // through its type's teams, ownership, a subscription or the ticket's team, or
                // when @showall is 1. The iconcolor colour scale for typeid 10 is the same as in
                // LoadRecentActions.
                string query = @"SELECT DISTINCT htblhistory.histid, CASE WHEN htblhistory.typeid = 30 OR htblhistory.typeid = 13 THEN convert(nvarchar(255), htblhistory.noteid) ELSE htblhistory.action END AS action, htblhistory.userid, htblhistory.ticketid, htblhistory.date, htblhistory.typeid, 
                                    htblhistory.status, htblhistory.reason, htblhistory.ticketstateid, htblhistory.tickettypeid, htblhistory.priority, htblhistory.teamid, htblhistory.agentid, 
                                    htblhistory.assetid, htblhistory.scheduleid, htblhistory.noteid, htblhistory.fieldid, htblhistory.ruleid, htblhistory.userid2, htblhistory.userid3, 
                                    htblhistory.agentid2, htblhistory.type, htblusers.name, CASE WHEN htblhistory.typeid = 5 OR htblhistory.typeid = 31 OR htblhistory.typeid = 32 OR htblhistory.typeid = 33 OR htblhistory.typeid = 34 OR htblhistory.typeid = 35 THEN htblusers_ag2.name
                                    WHEN htblhistory.typeid = 7 OR htblhistory.typeid = 14 THEN tblAssets.AssetName 
                                    WHEN htblhistory.typeid = 16 OR htblhistory.typeid = 17 OR htblhistory.typeid = 18 THEN htblcustomfields.name
                                    WHEN htblhistory.typeid = 25 OR htblhistory.typeid = 36 OR htblhistory.typeid = 37 OR htblhistory.typeid = 45 THEN htblusers_3.name
                                    ELSE '' END AS actionname, CASE WHEN htblhistory.typeid = 7 OR htblhistory.typeid = 14 THEN tsysAssetTypes.AssetTypeIcon16 
                                    WHEN htblhistory.typeid = 10 THEN (CASE WHEN htblhistory.action = '0' THEN 'grey' WHEN htblhistory.type < 0 THEN 'blue' WHEN htblhistory.type < 3 THEN 'red' WHEN htblhistory.type < 16 THEN 'yellow' WHEN htblhistory.type < 31 THEN 'orange' ELSE 'purple' END)                                    
                                    WHEN htblhistory.typeid = 36 OR htblhistory.typeid = 40  OR htblhistory.typeid = 41 OR htblhistory.typeid = 37 OR htblhistory.typeid = 45 THEN htblusers_2.name
                                    WHEN htblhistory.typeid = 11 OR htblhistory.typeid = 12 THEN convert(nvarchar(255), htblhistory.noteid) ELSE '' END AS iconcolor, htblhistory.newvalue, htblcustomfields.type AS cftype,
                                    htblspecialrules.name AS ruleName
                                    FROM htblhistory
                                    JOIN htblticket ON htblticket.ticketid = htblhistory.ticketid
                                    LEFT JOIN htblagents ON htblagents.agentid = htblhistory.agentid
                                    LEFT JOIN htblusers AS htblusers_ag ON htblusers_ag.userid = htblagents.userid
                                    LEFT JOIN htblagents AS htblagents_2 ON htblagents_2.agentid = htblhistory.agentid2
                                    LEFT JOIN htblusers AS htblusers_ag2 ON htblusers_ag2.userid = htblagents_2.userid
                                    LEFT JOIN htblusers ON htblusers.userid = htblhistory.userid
                                    LEFT JOIN htblusers AS htblusers_2 ON htblusers_2.userid = htblhistory.userid2
                                    LEFT JOIN htblusers AS htblusers_3 ON htblusers_3.userid = htblhistory.userid3
                                    LEFT JOIN tblAssets ON tblAssets.AssetID = htblhistory.assetid
                                    LEFT JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType
                                    LEFT JOIN htblcustomfields ON htblcustomfields.fieldid = htblhistory.fieldid
                                    LEFT JOIN htblspecialrules ON htblspecialrules.ruleid = htblhistory.ruleid
                                    LEFT JOIN htblnotes ON htblnotes.noteid = htblhistory.noteid
                                    LEFT JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid
                                    WHERE (htblhistory.ticketid = @tid) 
                                    AND (htblnotes.notetype <> 2 OR htblnotes.notetype IS NULL
                                        or htblticket.tickettypeid in (select distinct htbltickettypeteams.tickettypeid from htblagentteam JOIN htbltickettypeteams ON htbltickettypeteams.teamid = htblagentteam.teamid WHERE htblagentteam.agentid = @CurrentAgentID)
                                        or htblticket.agentid = @CurrentAgentID 
                                        or htblticket.ticketid in (select ticketid from htblticketsubscribers where agentid=@CurrentAgentID)
                                        or htblticketteam.teamid in (select teamid from htblagentteam where agentid=@CurrentAgentID)
                                        or @showall = 1)
                                    ORDER BY htblhistory.histid " + sortOrder + ", actionname " + sortOrder;

                bool dbOption = true;
                parameters = new IDbDataParameter[4];
                parameters[0] = DB.NewDBParameter("@tid", context.Request["tid"]);
                parameters[1] = DB.NewDBParameter("@CurrentAgentID", User.Current().AgentID);
                parameters[2] = DB.NewDBParameter("@CurrentUserID", User.Current().UserID);
                // @showall is true only for agents who also hold AccessAllTickets. For everyone
                // else, notetype 2 notes depend on the agent-link conditions.
                parameters[3] = DB.NewDBParameter("@showall", (object)(User.Current().IsAgent() && User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets)));
                // DISTINCT removes the duplicate rows that the htblticketteam join would otherwise
                // produce for a ticket in several teams.
                DataTable history = DB.ExecuteDataset(query, dbOption, parameters);

                IDbDataParameter[] stateParameters;

                for (rowIndex = 0; rowIndex < history.Rows.Count; rowIndex++)
                {
                    var current = rowIndex;

                    row = history.Rows[current];

                    // Errors while enriching a row are ignored, so that row is still added with
                    // whatever values were set before the failure.
                    try
                    {
                        // The cases compare typeid as a string. Each case fills actionname,
                        // iconcolor or newvalue where the SQL left them generic.
                        switch (row["typeid"].ToString())
                        {
                            case "1":
                                row["actionname"] = CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Name, row["ticketstateid"].ToString(), null);
                                row["iconcolor"] = GetStateStyle(row["ticketstateid"].ToString(), null);
                                break;
                            case "30":
                                row["actionname"] = CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Name, row["ticketstateid"].ToString(), null);
                                row["iconcolor"] = GetStateStyle(row["ticketstateid"].ToString(), null);
                                break;
                            case "2":
                                row["actionname"] = CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Name, row["tickettypeid"].ToString(), null);
                                row["iconcolor"] = CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Icon, row["tickettypeid"].ToString(), null);
                                break;
                            case "3":
                                row["actionname"] = CacheController.GetItemFromCache(CacheItem.Priority, TranslationAttribute.Name, row["priority"].ToString(), null);
                                // Priority rows use GetPriorityStyle for iconcolor here, while
                                // LoadRecentActions takes the priority's cached colour.
                                row["iconcolor"] = GetPriorityStyle(row["priority"].ToString(), null);
                                break;
                            case "4":
                                row["actionname"] = CacheController.GetItemFromCache(CacheItem.Team, TranslationAttribute.Name, row["teamid"].ToString(), null);
                                row["iconcolor"] = CacheController.GetItemFromCache(CacheItem.Team, TranslationAttribute.Color, row["teamid"].ToString(), null);
                                break;
                            case "6":

                                try
                                {
                                    row["actionname"] = DateTime.ParseExact(row["action"].ToString(), "yyyy-MM-dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture).ToString(User.Current().DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture);
                                }
                                catch
                                {

                                }



                                break;
                            case "50":
                                row["actionname"] = CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Name, row["ticketstateid"].ToString(), null);
                                row["iconcolor"] = GetStateStyle(row["ticketstateid"].ToString(), null);
                                break;
                            case "23":
                                // The action column holds the event id as text. If it does not
                                // parse or the event lookup fails, the surrounding catch leaves
                                // actionname unchanged.
                                row["actionname"] = EventController.GetCachedEvent(int.Parse(row["action"].ToString())).Title;
                                break;
                            case "16":
                                // AddCustomFieldValue formats the raw stored value according to
                                // the field's type (cftype from the custom-field join).
                                row["newvalue"] = AddCustomFieldValue((GARTATRO.Enums.CustomFieldType)row["cftype"], row["newvalue"].ToString());
                                break;
                            case "18":
                                row["newvalue"] = AddCustomFieldValue((GARTATRO.Enums.CustomFieldType)row["cftype"], row["newvalue"].ToString());
                                break;
                        }

                        // For typeids 17 and 18 the previous value in action is formatted the same
                        // way as newvalue.
                        if (row["typeid"].ToString() == "18" || row["typeid"].ToString() == "17")
                        {
                            row["action"] = AddCustomFieldValue((GARTATRO.Enums.CustomFieldType)row["cftype"], row["action"].ToString());
                        }
                        else if (row["typeid"].ToString() == "47")
                        {
                            totalMinutes = 0;
                            // The action is encoded first. A plain digit string is unchanged by
                            // encoding, so TryParse still works. Non-numeric text stays in encoded
                            // form.
                            row["action"] = HttpUtility.HtmlEncode(row["action"].ToString());
                            if (Int32.TryParse(row["action"].ToString(), out totalMinutes))
                            {
                                // Integer division does the splitting. For example, 1530 minutes
                                // gives days = 1530/60/24 = 1, hours = 25 - 24 = 1 and minutes =
                                // 1530 - 1440 - 60 = 30.
                                days = (int)Math.Floor((double)(totalMinutes / 60 / 24));
                                hours = (int)Math.Floor((double)(totalMinutes / 60 - days * 24));
                                int minutes = (int)Math.Floor((double)(totalMinutes - days * 24 * 60 - hours * 60));
                                // Each unit is added only when it is above zero, separated by
                                // non-breaking spaces and a translated label, so 0 minutes yields
                                // an empty string. This is HTML, which is why values[7] is not
                                // encoded for this type.
                                row["action"] = (days > 0 ? "&nbsp;" + days + "&nbsp;" + Tr.Do("days", Tr.TranslationEncoding.Html) : "")
                                            + (hours > 0 ? "&nbsp;" + hours + "&nbsp;" + Tr.Do("hours", Tr.TranslationEncoding.Html) : "")
                                            + (minutes > 0 ? "&nbsp;" + minutes + "&nbsp;" + Tr.Do("minutes", Tr.TranslationEncoding.Html) : "");
                            }
                        }
                    }
                    catch
                    {

                    }
                    // Each history entry becomes an 11-item positional array. It differs from the
                    // recent-actions layout: newvalue sits at index 9 and the rule name at index
                    // 10.
                    List<string[]> rows = result.AddedRows;
                    values = new string[11];
                    values[0] = row["typeid"].ToString();
                    values[1] = HttpUtility.HtmlEncode(row["name"].ToString());
                    values[2] = ((DateTime)row["date"]).ToString(User.Current().DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture);
                    values[3] = HttpUtility.HtmlEncode(row["actionname"].ToString());
                    values[4] = HttpUtility.HtmlEncode(row["iconcolor"].ToString());
                    values[5] = HttpUtility.HtmlEncode(row["reason"].ToString());
                    values[6] = HttpUtility.HtmlEncode(row["status"].ToString());
                    // Typeids 16, 17, 18 and 47 pass action through unencoded, because the
                    // formatting above has already built their text; every other type is
                    // HTML-encoded.
                    values[7] = row["typeid"].ToString() == "18" || row["typeid"].ToString() == "17" || row["typeid"].ToString() == "16" || row["typeid"].ToString() == "47" ? row["action"].ToString() : HttpUtility.HtmlEncode(row["action"].ToString());
                    values[8] = HttpUtility.HtmlEncode(row["type"].ToString());
                    values[9] = row["newvalue"].ToString();
                    values[10] = HttpUtility.HtmlEncode(row["ruleName"].ToString());
                    rows.Add(values);
                }

                TimeSpan workTime;
                try
                {

                    // The query selects only state-bearing history entries, in date order, with
                    // each state's trackaswork flag and the database's current time in every row.
                    string stateQuery = "SELECT htblhistory.date, htblhistory.ticketstateid, htblticketstates.trackaswork, GETDATE() AS datenow FROM htblhistory INNER JOIN htblticketstates ON htblticketstates.ticketstateid = htblhistory.ticketstateid WHERE (htblhistory.ticketid = @p1) AND (htblhistory.typeid = 1 OR htblhistory.typeid = 13 OR htblhistory.typeid = 30 OR htblhistory.typeid = 31) ORDER BY htblhistory.date ASC";

                    bool stateDbOption = true;
                    stateParameters = new IDbDataParameter[1];
                    stateParameters[0] = DB.NewDBParameter("@p1", context.Request["tid"]);
                    stateHistory = DB.ExecuteDataset(stateQuery, stateDbOption, stateParameters);



                    // With no matching rows, indexing Rows[0] throws and the catch reports 0
                    // minutes.
                    lastDate = (DateTime)stateHistory.Rows[0]["date"];
                    workTime = new TimeSpan(0L);

                    // Each interval from one entry to the next counts as work when the earlier
                    // entry's state has trackaswork set. For example, entries at 09:00 (tracked),
                    // 10:00 (not tracked) and 11:00 (tracked) add 60 minutes here.
                    for (index = 1; index < stateHistory.Rows.Count; index++)
                    {
                        if (bool.Parse(stateHistory.Rows[index - 1]["trackaswork"].ToString()))
                        {
                            workTime = workTime.Add(((DateTime)stateHistory.Rows[index]["date"]).Subtract(lastDate));
                        }
                        lastDate = (DateTime)stateHistory.Rows[index]["date"];
                    }

                    // If the last state is tracked, time up to the database's current time is
                    // added. In the example above, with the database time at 11:30, the total
                    // becomes 90 minutes.
                    if (bool.Parse(stateHistory.Rows[stateHistory.Rows.Count - 1]["trackaswork"].ToString()))
                    {
                        workTime = workTime.Add(((DateTime)stateHistory.Rows[0]["datenow"]).Subtract(lastDate));
                    }

                    // Emsg carries the work time as a plain minutes number here, not an error
                    // text; Error stays false.
                    result.Emsg = workTime.TotalMinutes.ToString();

                }
                catch
                {
                    result.Emsg = "0";
                }


            }
            catch (Exception exception)
            {
                // Any failure outside the per-row and work-time catches is logged, and the client
                // receives Error with the exception message. Rows already added are still
                // serialised.
                ErrorLogging.LogToFile(exception, "");
                result.Error = true;
                result.Emsg = exception.Message;
            }

            page.Response.Write(result.GetJson());
        }
    }
}
