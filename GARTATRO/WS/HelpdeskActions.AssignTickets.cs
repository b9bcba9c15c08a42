/*
 * Runs helpdesk ticket actions and writes each result straight into the current page response:
 * ticket counts for the counters, assigning a chosen agent or the current agent to tickets, and
 * changing the type of a batch of tickets. Each action reads its input from the current HTTP
 * request. The batch actions check permissions on every ticket before any write, then loop over
 * the tickets updating ticket rows, subscriber rows and history entries. JSON replies go through a
 * JsReturnObject whose error flag and message are filled from any caught exception, while
 * AssignTicketToMe reports failure with status 500. For every changed ticket, notifications are
 * removed from the current user's cache.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.SessionState;
using GARTATRO.Controllers;
using GARTATRO.Exceptions;
using GARTATRO.Models;
using GARTATRO.Enums;
using GARTATRO.WS.Exclude;
using Permission = GARTATRO.Enums.Permission;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Builds a seven-slot string array of ticket counts and returns it as a single added row,
        /// so the client reads each count by index. Slot 0 is all tickets, 1 flagged, 2 state 2, 3
        /// state 3, 4 state 1, 5 assigned to or sent by the user, and 6 involving the user. Agents
        /// get counts over the whole table. Non-agents get slots 0 to 4 limited to tickets they
        /// sent, and empty strings in slots 5 and 6.
        /// </summary>
        static void GetTicketCounts()
        {
            GARTATRO.WS.Exclude.JsReturnObject jso = new GARTATRO.WS.Exclude.JsReturnObject();
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;

            var arrOut = jso.AddedRows;
            string[] strTicketCounts = new string[7];
            // The sender filter is appended with WHERE only here, because this query has no other
            // condition; the next four queries already have a WHERE and append AND instead.
            strTicketCounts[0] = DB.ExecuteScalar(@"SELECT count(ticketid) FROM htblticket" + (!User.Current().IsAgent() ? " WHERE htblticket.fromuserid = " + User.Current().UserID : "")).ToString();
            strTicketCounts[1] = DB.ExecuteScalar(@"SELECT count(ticketid) FROM htblticket WHERE flagged=1" + (!User.Current().IsAgent() ? " AND htblticket.fromuserid = " + User.Current().UserID : "")).ToString();
            strTicketCounts[2] = DB.ExecuteScalar(@"SELECT count(ticketid) FROM htblticket WHERE ticketstateid=2" + (!User.Current().IsAgent() ? " AND htblticket.fromuserid = " + User.Current().UserID : "")).ToString();
            strTicketCounts[3] = DB.ExecuteScalar(@"SELECT count(ticketid) FROM htblticket WHERE ticketstateid=3" + (!User.Current().IsAgent() ? " AND htblticket.fromuserid = " + User.Current().UserID : "")).ToString();
            strTicketCounts[4] = DB.ExecuteScalar(@"SELECT count(ticketid) FROM htblticket WHERE ticketstateid=1" + (!User.Current().IsAgent() ? " AND htblticket.fromuserid = " + User.Current().UserID : "")).ToString();
            // A ticket that is both assigned to the agent and sent by the user is one row matching
            // the OR, so it is counted once.
            strTicketCounts[5] = !User.Current().IsAgent() ? "" : DB.ExecuteScalar("SELECT count(ticketid) FROM htblticket WHERE agentid=@p1 OR fromuserid=@p2", true, DB.NewDBParameter("@p1", User.Current().AgentID), DB.NewDBParameter("@p2", User.Current().UserID)).ToString();
            // UNION removes duplicates across the three sets: assigned to the agent (matched by
            // agent id or by the agent row belonging to this user), sent by the user, and holding
            // a note by the user. For example, a ticket the user both sent and noted counts once.
            strTicketCounts[6] = !User.Current().IsAgent() ? "" : DB.ExecuteScalar(@"SELECT COUNT(DISTINCT ticketid) AS Expr1 FROM    
                                                                        (   SELECT  htblticket.ticketid
                                                                            FROM    htblticket INNER JOIN
                                                                                    htblagents ON htblticket.agentid = htblagents.agentid
                                                                                    where htblagents.agentid = @aid or htblagents.userid = @uid
                                                                            UNION
                                                                            SELECT  htblticket_1.ticketid
                                                                            FROM    htblticket AS htblticket_1
                                                                                    where htblticket_1.fromuserid = @uid
                                                                            UNION
                                                                            SELECT  htblticket_2.ticketid
                                                                            FROM    htblnotes INNER JOIN
                                                                                    htblticket AS htblticket_2 ON htblnotes.ticketid = htblticket_2.ticketid
                                                                                    where htblnotes.userid = @uid
                                                                        ) AS derivedtbl_1", true, DB.NewDBParameter("@aid", User.Current().AgentID), DB.NewDBParameter("@uid", User.Current().UserID)).ToString();

            arrOut.Add(strTicketCounts);
            page.Response.Write(jso.GetJson());
        }

        /// <summary>
        /// Reads agentid, subscr (subscriber type for the acting agent, where 0 means skip) and
        /// subscr2 (subscriber type for the previous assignee, where 0 means skip), plus a JSON
        /// object whose keys are ticket ids and whose values are ignored. On success the reply
        /// holds one row describing the new agent. Any exception becomes an error reply.
        /// </summary>
        static void AssignAgentToTickets()
        {
            GARTATRO.WS.Exclude.JsReturnObject jso = new GARTATRO.WS.Exclude.JsReturnObject();
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;

            HttpContext context = HttpContext.Current;

            int agentId = 0, subscriberId2 = 0;
            Dictionary<HistoryItem, object> oHistory;
            try
            {
                // Int32.Parse throws on a missing or non-numeric value, which lands in the catch
                // before anything is written.
                agentId = Int32.Parse(context.Request["agentid"]);
                var type = Int32.Parse(context.Request["subscr"]);
                subscriberId2 = Int32.Parse(context.Request["subscr2"]);

                var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                // The ticket map is read from the request field named by whatever Tr.Do("Assign")
                // returns, so the client must post under that same key.
                var ticketids = serializer.Deserialize<Dictionary<string, string>>(context.Request[Tr.Do("Assign")]);

                StringBuilder sbNoRights = new StringBuilder();
                bool hasRights = true;

                // This first pass only checks rights and writes nothing, so one ticket without
                // edit rights blocks the whole batch. A non-numeric key also throws here, before
                // any write.
                foreach (var item in ticketids)
                {
                    int ticketid = int.Parse(item.Key);

                    if (!TicketController.HasEditRights(ticketid))
                    {
                        sbNoRights.Append("#" + ticketid + ", ");
                        hasRights = false;
                    }
                }

                if (!hasRights)
                {
                    string message = "You have no edit rights to ticket: ";
                    // Example: if tickets 5 and 9 fail, the builder holds "#5, #9, ", and TrimEnd
                    // leaves "#5, #9" at the end of the message.
                    throw new CustomException(message + sbNoRights.ToString().TrimEnd(',', ' '));
                }

                // Second pass: each ticket is fully handled (subscribers, history, assignment,
                // cache) before the next one starts.
                foreach (var item in ticketids)
                {
                    //remove old subscribers
                    DB.ExecuteNonQuery("DELETE FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2", DB.NewDBParameter("@p1", item.Key),
                                       DB.NewDBParameter("@p2", agentId));

                    // The new assignee's subscription was just deleted. So if the acting agent is
                    // also the new assignee and type is non-zero, the lookup below finds no row
                    // and re-adds them as a subscriber.
                    if (type != 0)
                    {
                        //add current agent as subscriber
                        DataTable dtAgent = DB.ExecuteDataset("SELECT subscriberid, ticketid, [type] FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2", DB.NewDBParameter("@p1", item.Key),
                                                              DB.NewDBParameter("@p2", User.Current().AgentID));

                        // No existing row leads to an insert and a SubscriberAdded entry, with
                        // AgentID and AgentID2 both set to the actor. A row with a different type
                        // is updated and logged as Subscribertypealtered. A row with the same type
                        // is left alone and nothing is logged. The type comparison casts the
                        // column to int, so it must hold a non-null integer.
                        if (dtAgent.Rows.Count == 0)
                        {
                            DB.ExecuteNonQuery("INSERT htblticketsubscribers (ticketid, agentid, [type]) VALUES (@p1, @p2, @p3)", DB.NewDBParameter("@p1", item.Key),
                                                               DB.NewDBParameter("@p2", User.Current().AgentID),
                                                               DB.NewDBParameter("@p3", type));

                            oHistory = new Dictionary<HistoryItem, object>();
                            oHistory.Add(HistoryItem.AgentID, User.Current().AgentID);
                            oHistory.Add(HistoryItem.Type, type);
                            oHistory.Add(HistoryItem.AgentID2, User.Current().AgentID);
                            HistoryController.InsertHistory(HistoryType.SubscriberAdded, Int32.Parse(item.Key), oHistory);
                        }
                        else if (type != (int)dtAgent.Rows[0]["type"])
                        {
                         
                            // Only the first matching subscriber row is updated, identified by its
                            // subscriberid.
                            DB.ExecuteNonQuery("UPDATE htblticketsubscribers SET [type] = @p1 WHERE subscriberid = @p2",
                                               DB.NewDBParameter("@p1", type),
                                               DB.NewDBParameter("@p2", dtAgent.Rows[0]["subscriberid"]));

                            oHistory = new Dictionary<HistoryItem, object>();
                            oHistory.Add(HistoryItem.AgentID, User.Current().AgentID);
                            oHistory.Add(HistoryItem.Type, type);
                            oHistory.Add(HistoryItem.AgentID2, User.Current().AgentID);
                            oHistory.Add(HistoryItem.Status, 1);
                            HistoryController.InsertHistory(HistoryType.Subscribertypealtered, Int32.Parse(item.Key), oHistory);
                        }
                    }

                    // When subscriberId2 is non-zero, the agent being replaced is kept on the
                    // ticket as a subscriber of that type.
                    if (subscriberId2 != 0)
                    {
                        //get old agent
                        int oldAgentId = 0;

                        // This must run before the agentid update further down, or it would read
                        // the new agent. If the stored agentid does not parse as an integer, the
                        // previous-agent step is skipped.
                        if (int.TryParse(DB.ExecuteScalar("SELECT agentid FROM htblticket WHERE ticketid = @p1", DB.NewDBParameter("@p1", item.Key)).ToString(), out oldAgentId))
                        {
                            // Reassigning to the same agent does not turn them into a subscriber.
                            if (agentId != oldAgentId)
                            {
                                //copy of old agent to subscriber
                                DataTable dtAgent = DB.ExecuteDataset("SELECT subscriberid, ticketid, [type] FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2",
                                                                      DB.NewDBParameter("@p1", item.Key),
                                                                      DB.NewDBParameter("@p2", oldAgentId));

                                // The same insert-or-retype logic as above applies, but for
                                // oldAgentId. AgentID stays the acting agent and AgentID2 records
                                // the previous assignee.
                                if (dtAgent.Rows.Count == 0)
                                {
                                    DB.ExecuteNonQuery("INSERT htblticketsubscribers (ticketid, agentid, [type]) VALUES (@p1, @p2, @p3)", DB.NewDBParameter("@p1", item.Key),
                                                       DB.NewDBParameter("@p2", oldAgentId),
                                                       DB.NewDBParameter("@p3", subscriberId2));

                                    oHistory = new Dictionary<HistoryItem, object>();
                                    oHistory.Add(HistoryItem.AgentID, User.Current().AgentID);
                                    oHistory.Add(HistoryItem.Type, subscriberId2);
                                    oHistory.Add(HistoryItem.AgentID2, oldAgentId);
                                    HistoryController.InsertHistory(HistoryType.SubscriberAdded, Int32.Parse(item.Key), oHistory);
                                }
                                else if (subscriberId2 != (int)dtAgent.Rows[0]["type"])
                                {

                                    DB.ExecuteNonQuery("UPDATE htblticketsubscribers SET [type] = @p1 WHERE subscriberid = @p2",
                                                       DB.NewDBParameter("@p1", subscriberId2),
                                                       DB.NewDBParameter("@p2", dtAgent.Rows[0]["subscriberid"]));

                                    oHistory = new Dictionary<HistoryItem, object>();
                                    oHistory.Add(HistoryItem.AgentID, User.Current().AgentID);
                                    oHistory.Add(HistoryItem.Type, subscriberId2);
                                    oHistory.Add(HistoryItem.AgentID2, oldAgentId);
                                    oHistory.Add(HistoryItem.Status, 1);
                                    HistoryController.InsertHistory(HistoryType.Subscribertypealtered, Int32.Parse(item.Key), oHistory);
                                }
                            }
                        }
                    }

                    // AgentAssigned is logged for every ticket, even when the agent does not
                    // change. AgentID is the actor and AgentID2 is the new assignee.
                    oHistory = new Dictionary<HistoryItem, object>();
                    oHistory.Add(HistoryItem.AgentID, User.Current().AgentID);
                    oHistory.Add(HistoryItem.AgentID2, agentId);
                    HistoryController.InsertHistory(HistoryType.AgentAssigned, Int32.Parse(item.Key), oHistory);

                    DB.ExecuteNonQuery(@"UPDATE htblticket SET agentid=@p1 WHERE ticketid=@p2", DB.NewDBParameter("@p1", agentId), DB.NewDBParameter("@p2", item.Key));
                    // Only the current user's cache is cleared; both the per-ticket and the
                    // unassigned notifications are removed.
                    var ch = User.Current().Cache;
                    ch.RemoveNotificationByTicketid(Int32.Parse(item.Key));
                    ch.RemoveUnassignedNotification(Int32.Parse(item.Key));

                    GetTicketMozaiek(Int32.Parse(item.Key), true, false);
                }

                // This lookup runs after all tickets were processed. If agentId has no joined user
                // row, Rows[0] throws and the reply reports an error although the tickets were
                // already reassigned.
                DataRow drEmailAgent = DB.ExecuteDataset(@"SELECT htblusers.name, htblusers.username, htblusers.userdomain 
                                                    FROM  htblagents INNER JOIN htblusers ON htblagents.userid = htblusers.userid
                                                    WHERE (htblagents.agentid = @p1)", DB.NewDBParameter("@p1", agentId)).Rows[0];

                var arrOut = jso.AddedRows;
                // Reply row order is agent id, name, username, userdomain, matching the SELECT
                // column order.
                arrOut.Add(new[] { agentId.ToString(), drEmailAgent[0].ToString(), drEmailAgent[1].ToString(), drEmailAgent[2].ToString() });
            }
            catch (Exception ex)
            {
                // The edit-rights CustomException also arrives here, and its text reaches the
                // client through Emsg.
                ErrorLogging.LogToFile(ex);
                jso.Error = true;
                jso.Emsg = ex.Message;
            }

            // Written after the try/catch, so success and failure each send exactly one JSON body.
            page.Response.Write(jso.GetJson());
        }

        /// <summary>
        /// Makes the current agent the assignee of the single ticket given by "id". Unlike the
        /// batch version it only removes the actor's own subscription and never keeps the previous
        /// agent as a subscriber. It writes nothing on success, and on failure returns status 500
        /// with the plain message text.
        /// </summary>
        static void AssignTicketToMe()
        {
            HttpContext context = HttpContext.Current;
            int ticketid;
            try
            {
                ticketid = Int32.Parse(context.Request["id"]);

                if (!TicketController.HasEditRights(ticketid))
                    throw new CustomException("You have no edit rights to ticket: " + ticketid);

                // The actor's subscription is removed because they become the assignee.
                DB.ExecuteNonQuery("DELETE FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2",
                                   DB.NewDBParameter("@p1", ticketid),
                                   DB.NewDBParameter("@p2", User.Current().AgentID));

                // Here the ticket row is updated before the history entry, the reverse of the
                // batch order. That is harmless, since neither step reads the other.
                DB.ExecuteNonQuery(@"UPDATE htblticket SET agentid=@p1 WHERE ticketid=@p2", DB.NewDBParameter("@p1", User.Current().AgentID),
                                   DB.NewDBParameter("@p2", ticketid));

                var oHistory = new Dictionary<HistoryItem, object>();
                oHistory.Add(HistoryItem.AgentID, User.Current().AgentID);
                oHistory.Add(HistoryItem.AgentID2, User.Current().AgentID);
                HistoryController.InsertHistory(HistoryType.AgentAssigned, ticketid, oHistory);
                var ch = User.Current().Cache;
                ch.RemoveUnassignedNotification(ticketid);
                ch.RemoveNotificationByTicketid(ticketid);
                GetTicketMozaiek(ticketid, true, false);
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex);
                // Errors use an HTTP status and raw text rather than the JSON error fields of the
                // other actions.
                context.Response.StatusCode = 500;
                context.Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// typeid is parsed outside the try, so a missing or invalid value throws out of the method
        /// without any JSON reply. The teams linked to the new type are loaded once; later only the
        /// first row is used, and no rows means the team is never changed. The first loop validates
        /// every ticket; the second sets the type, remaps custom fields, and optionally replaces
        /// the team and recalculates the SLA. The reply carries display data for the new type.
        /// </summary>
        static void ChangeTicketType()
        {
            GARTATRO.WS.Exclude.JsReturnObject jso = new GARTATRO.WS.Exclude.JsReturnObject();
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            int typeid = Int32.Parse(context.Request["typeid"]);
            try
            {
                var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                // The request field name is Tr.Do("Alter") passed through Strings.UCaseFirst; the
                // client must post the ticket map under that key.
                var ticketids = serializer.Deserialize<Dictionary<string, string>>(context.Request[Strings.UCaseFirst(Strings.UCaseFirst(Tr.Do("Alter")))]);

                //get team info ::
                DataTable dtTeam = DB.ExecuteDataset(@"SELECT htblteams.teamid, htblteams.teamname, htblteams.color FROM htblteams INNER JOIN htbltickettypeteams 
                                                    ON htbltickettypeteams.teamid = htblteams.teamid WHERE htbltickettypeteams.tickettypeid = @p1", DB.NewDBParameter("@p1", typeid));

                //First check everything ::
                StringBuilder sbNoRights = new StringBuilder();
                bool hasRights = true;
                // Missing edit rights are collected and reported together after the loop. A failed
                // team or SLA permission check throws at once on the first offending ticket. Both
                // happen before any write.
                foreach (var item in ticketids)
                {
                    int ticketId = int.Parse(item.Key);

                    // isInTeamOfTicketOld means the actor belongs to one of the ticket's teams
                    // with webroleid 2. isInTeamOfTicket means any membership in one of the
                    // ticket's teams, or holding AccessAllTickets.
                    bool isInTeamOfTicketOld =
                        DB.ExecuteDataset(@"SELECT htblagentteam.webroleid FROM htblagentteam 
                                            JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid 
                                            WHERE htblagentteam.webroleid = 2 AND htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3",
                                          DB.NewDBParameter("@p3", ticketId),
                                          DB.NewDBParameter("@p2", User.Current().AgentID)).Rows.Count > 0;

                    var isInTeamOfTicket = User.Current().IsInRole(Enums.Permission.AccessAllTickets) ||
                        DB.ExecuteDataset(@"SELECT htblagentteam.webroleid FROM htblagentteam 
                                                         JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid 
                                                         WHERE htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3",
                                          DB.NewDBParameter("@p3", ticketId),
                                          DB.NewDBParameter("@p2", User.Current().AgentID)).Rows.Count > 0;

                    if (!TicketController.HasEditRights(ticketId))
                    {
                        sbNoRights.Append("#" + ticketId + ", ");
                        hasRights = false;
                    }
                    else
                    {
                        // A team change is allowed when the actor is in the ticket's team and
                        // holds AlterTeams, or has the webroleid 2 membership, or matches the
                        // fixed domain and user name pair below (name compared lower-cased).
                        // Example: a webroleid 2 member without AlterTeams passes through the
                        // inner check.
                        if (context.Request["adjustteam"] == "on") //type changed also changes team!
                        {
                            if (!isInTeamOfTicket || !User.Current().IsInRole(Enums.Permission.AlterTeams))
                            {
                                if (!isInTeamOfTicketOld)
                                {
                                    if (!(User.Current().UserDomain == ".." && User.Current().UserName.ToLower() == "unauthenticated"))
                                    {
                                        throw new GARTATRO.Exceptions.CustomException("No permission to change team.");
                                    }
                                }
                            }
                        }

                        // The same three-way rule as the team check, with AlterSla as the required
                        // permission.
                        if (context.Request["recalculatesla"] == "on")
                        {
                            if (!isInTeamOfTicket || !User.Current().IsInRole(Enums.Permission.AlterSla))
                            {
                                if (!isInTeamOfTicketOld)
                                {
                                    if (!(User.Current().UserDomain == ".." && User.Current().UserName.ToLower() == "unauthenticated"))
                                    {
                                        throw new GARTATRO.Exceptions.CustomException("No permission to alter the sla.");
                                    }
                                }
                            }
                        }
                    }
                }

                if (!hasRights)
                {
                    string message = "You have no edit rights to ticket: ";
                    throw new CustomException(message + sbNoRights.ToString().TrimEnd(',', ' '));
                }

                foreach (var item in ticketids)
                {

                    // The ticket's websitechange column is set to 1 together with the new type.
                    DB.ExecuteNonQuery(@"UPDATE htblticket SET tickettypeid=@p1, websitechange=1 WHERE ticketid=@p2", DB.NewDBParameter("@p1", typeid), DB.NewDBParameter("@p2", item.Key));

                    var  oHistory = new Dictionary<HistoryItem, object>();
                    oHistory.Add(HistoryItem.TicketTypeID, typeid);
                    oHistory.Add(HistoryItem.AgentID, User.Current().AgentID);
                    oHistory.Add(HistoryItem.Status, 1);
                    HistoryController.InsertHistory(HistoryType.TypeChanged, Int32.Parse(item.Key), oHistory);

                    //Get ticketcustomfield info :
                    DataTable dtTicketCustomFields = DB.ExecuteDataset(@"SELECT * from htblticketcustomfield WHERE htblticketcustomfield.ticketid = @ticketid", DB.NewDBParameter("@ticketid", item.Key));
                    // After the update above, this reads back the new type id; the cast needs a
                    // non-null int.
                    int tickettypeid = (int)DB.ExecuteScalar(@"SELECT htblticket.tickettypeid FROM htblticket WHERE htblticket.ticketid = @ticketid", DB.NewDBParameter("@ticketid", item.Key));

                    // Each custom field on the ticket is re-pointed to the new type's definition
                    // of the same fieldid. Example: ticket field 7, defined for the new type as
                    // tickettypecustomfieldid 42, gets tickettypefieldid 42. Fields the new type
                    // lacks keep their old link.
                    foreach (DataRow r in dtTicketCustomFields.Rows)
                    {
                        DataTable dtTypeCustomFields = DB.ExecuteDataset(@"SELECT * from htbltickettypecustomfield WHERE tickettypeid = @typeid AND fieldid = @fieldid", DB.NewDBParameter("@typeid", tickettypeid), DB.NewDBParameter("@fieldid", r["fieldid"]));

                        if (dtTypeCustomFields.Rows.Count != 0)
                        {
                            DB.ExecuteNonQuery(@"UPDATE htblticketcustomfield SET htblticketcustomfield.tickettypefieldid = @typefieldid WHERE htblticketcustomfield.ticketcustomfieldid = @ticketfieldid",
                                      DB.NewDBParameter("@typefieldid", dtTypeCustomFields.Rows[0]["tickettypecustomfieldid"]),
                                       DB.NewDBParameter("@ticketfieldid", r["ticketcustomfieldid"]));
                        }
                    }

                    // The team is replaced only when requested and the new type has a linked team.
                    // All existing ticket-team rows are deleted and the first linked team is
                    // inserted.
                    if (context.Request["adjustteam"] == "on" && dtTeam.Rows.Count > 0)
                    {
                        DB.ExecuteNonQuery("DELETE FROM htblticketteam WHERE ticketid = @p1", DB.NewDBParameter("@p1", item.Key));


                        DB.ExecuteNonQuery("INSERT htblticketteam (ticketid, teamid) VALUES (@p1,@p2)", DB.NewDBParameter("@p1", item.Key), DB.NewDBParameter("@p2", dtTeam.Rows[0]["teamid"]));

                        oHistory = new Dictionary<HistoryItem, object>();
                        oHistory.Add(HistoryItem.TeamID, dtTeam.Rows[0]["teamid"]);
                        oHistory.Add(HistoryItem.AgentID, User.Current().AgentID);
                        oHistory.Add(HistoryItem.Status, 0);
                        HistoryController.InsertHistory(HistoryType.TeamChanged, Int32.Parse(item.Key), oHistory);
                    }


                    if (context.Request["recalculatesla"] == "on")
                    {
                        // Loads the ticket joined to its sender's company and department, plus the
                        // database's current time. CalcSLA gets this data and whether "nowdate"
                        // was ticked.
                        DataTable dtTicket = DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.subject, htblticket.tickettypeid, htblticket.date, htblticket.ticketstateid, htblticket.priority, htblticket.sourceid, htblticket.fromuserid, htblusers.company, htblusers.department,
                                    GETDATE() AS datenow, htblticket.slaname, htblticket.slainitial, htblticket.slaresolved FROM htblticket INNER JOIN htblusers ON htblticket.fromuserid = htblusers.userid WHERE ticketid = @p1", DB.NewDBParameter("@p1", item.Key));

                        CalcSLA(dtTicket, context.Request["nowdate"] == "on");

                        DataTable dtTicketAfterChange = DB.ExecuteDataset(@"SELECT TOP 1 slaname FROM htblticket WHERE htblticket.ticketid = @p1", DB.NewDBParameter("@p1", item.Key));
                        // An SLA history entry is written only if the ticket has a non-empty
                        // slaname after CalcSLA. The new name is read again for the NewValue
                        // field.
                        if (dtTicketAfterChange.Rows[0]["slaname"].ToString() != "")
                        {
                            oHistory = new Dictionary<HistoryItem, object>();
                            if (dtTeam.Rows.Count > 0)
                                oHistory.Add(HistoryItem.TeamID, dtTeam.Rows[0]["teamid"]);
                            oHistory.Add(HistoryItem.AgentID, User.Current().AgentID);
                            oHistory.Add(HistoryItem.NewValue, DB.ExecuteScalar("SELECT slaname FROM htblticket WHERE ticketid = @p1", DB.NewDBParameter("@p1", item.Key)).ToString());
                            oHistory.Add(HistoryItem.Status, 1);
                            HistoryController.InsertHistory(HistoryType.TicketSLAchanged, Int32.Parse(item.Key), oHistory);
                        }
                    }
                    // Unlike the assignment actions, only the per-ticket notification is removed
                    // here.
                    var ch = User.Current().Cache;
                    ch.RemoveNotificationByTicketid(Int32.Parse(item.Key));
                }

                // Only the icon is taken from this table; the type's name and color come from
                // CacheController.
                DataTable dtTicketType = DB.ExecuteDataset(@"SELECT typename, icon FROM htbltickettypes WHERE tickettypeid = @p1", DB.NewDBParameter("@p1", typeid));

                var tickettype = TicketTypeController.GetCachedTicketType(typeid);
                // ReplyState is -1 when the type ignores the default state. Otherwise it is the
                // state flagged [default]=1, cast to int.
                var defaultState = tickettype.IgnoreDefaultState ? -1 : (int)DB.ExecuteScalar(@"SELECT ticketstateid FROM htblticketstates WHERE [default]=1");

                jso.ReturnValues.Add("ReplyState",  defaultState);
                // Names and colors are HTML-encoded before being returned to the client. The icon
                // value is returned as stored.
                jso.ReturnValues.Add("TypeName", HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Name, typeid.ToString())));
                jso.ReturnValues.Add("TypeIcon", dtTicketType.Rows[0]["icon"].ToString());
                jso.ReturnValues.Add("TypeColor", HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Color, typeid.ToString())));
                jso.ReturnValues.Add("AdjustTeam", context.Request["adjustteam"] == "on" ? "1" :"0");
                jso.ReturnValues.Add("TeamName", dtTeam.Rows.Count > 0 ? HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.Team, TranslationAttribute.Name, dtTeam.Rows[0]["teamid"].ToString())) : "");
                jso.ReturnValues.Add("TeamColor", dtTeam.Rows.Count > 0 ? HttpUtility.HtmlEncode(dtTeam.Rows[0]["color"].ToString()) : "");
                // On success Emsg doubles as a flag: "1" when the team or SLA option was on,
                // otherwise "0". On error it holds the exception message instead.
                jso.Emsg = context.Request["recalculatesla"] == "on" || context.Request["adjustteam"] == "on" ? "1" : "0";
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex);
                jso.Error = true;
                jso.Emsg = ex.Message;
            }

            page.Response.Write(jso.GetJson());
        }
    }
}
