/*
 * Merges a set of tickets into one parent ticket for the current web request and writes a JSON
 * result to the response. It reads the parent id, a JSON dictionary whose keys are the tickets to
 * merge, and an optional target state. It checks edit rights and state permissions before any row
 * is written. For each child ticket other than the parent, it moves merge links, user relations,
 * subscribers, notes, attachments, assets and schedule rows onto the parent, then deletes the
 * child, records history and clears cached notifications. Afterwards it applies the optional
 * state, keeps the latest user reply and calls the parent's HelpdeskActions getters. Any exception
 * is logged and returned as error JSON.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using Newtonsoft.Json;
using HtmlAgilityPack;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions2
    {
        /// <summary>
        /// Takes no arguments and returns nothing. All input comes from the current request, and
        /// every outcome, success or error, is written to the response as JSON built from
        /// returnValues.
        /// </summary>
        private static void CompleteMerge()
        {
            // This local shares its name with its own type, so HttpContext.Current further down
            // still reaches the static property.
            var HttpContext = System.Web.HttpContext.Current;
            // Created outside the try so that the catch block can set Error and Emsg on the same
            // object.
            var returnValues = new JsReturnObject();
            try
            {
                // A missing or non-numeric parentid throws here, and the outer catch turns that
                // into an error response.
                var parentid = int.Parse(HttpContext.Request["parentid"]);
                // Only the dictionary keys (ticket ids) are used; the string values are never
                // read. The request key is whatever Tr.Do returns for "Merge", and null input
                // makes JsonConvert throw.
                var tickets = JsonConvert.DeserializeObject<Dictionary<int, string>>(HttpContext.Request[Tr.Do("Merge")]);
                // A missing mergestatus falls back to -1, which means no state change. Any other
                // value is written later as the parent's ticketstateid.
                int mergeStatus = Int32.Parse(HttpContext.Request["mergestatus"] ?? "-1");
                // Collects the ids of deleted child tickets, which are passed to LinkTicketsMerged
                // once all merges are done.
                var changedTickets = new List<int>();

                // Every ticket lacking rights is listed, not just the first. With 5 and 7 refused,
                // the text builds as "#5, #7, " and is trimmed to "#5, #7".
                var ticketNotDone = new StringBuilder();
                var canWrite = true;

                foreach (var ticket in tickets)
                {
                    var tid = ticket.Key;
                    if (!TicketController.HasEditRights(tid))
                    {
                        ticketNotDone.Append("#" + tid + ", ");
                        canWrite = false;
                    }
                }
                // The parent is checked here only when it is not already one of the keys, so it
                // never appears twice in the message.
                if (!tickets.ContainsKey(parentid) && !TicketController.HasEditRights(parentid))
                {
                    ticketNotDone.Append("#" + parentid + ", ");
                    canWrite = false;
                }
                if (!canWrite) throw new CustomException("You have no edit rights to ticket: " + ticketNotDone.ToString().TrimEnd(',', ' '));

                var sqlstring = "SELECT agentid, fromuserid, lastuserreply FROM htblticket WHERE ticketid = @p1";
                // Rows[0] is read without a count check, so a missing parent throws and is
                // reported through the catch block.
                var myFromAgentID = DB.ExecuteDataset(sqlstring, DB.NewDBParameter("@p1", parentid));
                // DateTime.MinValue stands for no reply. It is the starting point for the maximum
                // taken over children and is checked again before the final update.
                var lastuserreply = myFromAgentID.Rows[0]["lastuserreply"] != DBNull.Value
                    ? ((DateTime) myFromAgentID.Rows[0]["lastuserreply"])
                    : DateTime.MinValue;

                // Ticket state switching
                if (mergeStatus != -1)
                {
                    // A state change is refused only when the hdsetup clientclose flag is false
                    // and the user also lacks AlterStates.
                    if (!(bool)((DataTable)HttpContext.Current.Application["hdsetup"]).Rows[0]["clientclose"]
                        && !User.Current().IsInRole(Permission.AlterStates))
                    {
                        throw new CustomException("No permission to alter ticket states.");
                    }
                    // The comparison is done on strings, so a null agentid ("") never matches the
                    // current agent.
                    if (!User.Current().IsInRole(Permission.AlterOtherAgentsStates)
                        && myFromAgentID.Rows[0]["agentid"].ToString() != User.Current().AgentID.ToString())
                    {
                        throw new CustomException(Tr.Do("No permission to alter the parent ticket's state", Tr.TranslationEncoding.Html) + ".");
                    }

                    // All permission checks come before the first write, so a refusal leaves the
                    // database unchanged.
                    if (mergeStatus == (int)TicketState.Resolved && HelpdeskActions.HasCustomFieldsFilled(parentid, false))
                    {
                        throw new CustomException(Tr.Do("This ticket has required fields which must be filled in first", Tr.TranslationEncoding.Javascript) + ".");
                    }
                }


                sqlstring = "SELECT DISTINCT agentid, type FROM htblticketsubscribers WHERE ticketid = @p1";
                // Maps each subscribed agent to its type. Later steps only ever lower a stored
                // type, so a smaller value wins when tickets disagree.
                var oldSubscribers = DB.ExecuteDataset(sqlstring, DB.NewDBParameter("@p1", parentid)).AsEnumerable().ToDictionary(row => (int)row["agentid"], row => (int)row["type"]);
                if ((myFromAgentID.Rows[0]["agentid"].ToString() != "") && (!(oldSubscribers.ContainsKey((int)myFromAgentID.Rows[0]["agentid"]))))
                {
                    // The parent's assigned agent is added in memory only, with no insert. This
                    // keeps the steps below from inserting that agent again.
                    oldSubscribers.Add((int)myFromAgentID.Rows[0]["agentid"], 1);
                }

                sqlstring = "SELECT DISTINCT userid FROM htblticketuserrelation WHERE ticketid = @p1";
                var oldUserRelations = DB.ExecuteDataset(sqlstring, DB.NewDBParameter("@p1", parentid)).Rows.OfType<DataRow>().Select(r => (int)r[0]).ToList();
                if (!(oldUserRelations.Contains((int)myFromAgentID.Rows[0]["fromuserid"])))
                {
                    // Like the agent above, the parent's requester is added in memory only, so
                    // children cannot create a duplicate relation for that user.
                    oldUserRelations.Add((int)myFromAgentID.Rows[0]["fromuserid"]);
                }

                sqlstring = "SELECT TOP 1 emailmessageid FROM htblnotes WHERE ticketid = @p1 ORDER BY date DESC";
                var messageID = DB.ExecuteScalar(sqlstring, DB.NewDBParameter("@p1", parentid)).ToString();
                // Every note moved or inserted below gets this id, so the merged notes share the
                // parent's newest message id. A new id is generated when that value is empty.
                if (messageID == "") messageID = HelpdeskActions.GetNewEmailMessageID();
                foreach (var ticket in tickets)
                {
                    // The parent may appear among the keys, but it is never merged into itself.
                    if (ticket.Key != parentid)
                    {
                        sqlstring = "UPDATE htblticketmerges SET newtid = @p1 WHERE newtid = @p2";
                        // Tickets merged earlier into this child are re-pointed to the parent,
                        // which keeps links one level deep. For example, if 3 was merged into 5
                        // and 5 is now merged into 9, the row (3,5) becomes (3,9) and (5,9) is
                        // added.
                        DB.ExecuteNonQuery(sqlstring, DB.NewDBParameter("@p1", parentid), DB.NewDBParameter("@p2", ticket.Key));
                        sqlstring = "INSERT htblticketmerges (oldtid, newtid) VALUES (@p1, @p2)";
                        DB.ExecuteNonQuery(sqlstring, DB.NewDBParameter("@p1", ticket.Key), DB.NewDBParameter("@p2", parentid));

                        sqlstring = "SELECT htblticket.subject, htblticket.fromuserid, htblticket.agentid, htblhistory.userid AS creatorid, CASE WHEN htblticket.agentinitiated = 1 THEN 1 ELSE 0 END as agentinit, lastuserreply " +
                                              "FROM htblticket " +
                                              "JOIN htblhistory ON htblticket.ticketid = htblhistory.ticketid " +
                                              "WHERE htblticket.ticketid=@p1 AND (htblhistory.typeid = 13 OR htblhistory.typeid = 31 OR htblhistory.typeid = 39)";
                        // The join requires at least one history row of the listed type ids,
                        // because Rows[0] is read below.
                        var messageData = DB.ExecuteDataset(sqlstring, DB.NewDBParameter("@p1", ticket.Key));

                        // Keeps the latest non-null lastuserreply across the parent and every
                        // child merged so far.
                        if (messageData.Rows[0]["lastuserreply"] != DBNull.Value && (DateTime)messageData.Rows[0]["lastuserreply"] > lastuserreply) lastuserreply = (DateTime)messageData.Rows[0]["lastuserreply"];

                        // The child's requester becomes a type 1 relation of the parent. The
                        // in-memory list is updated too, so later children do not insert it again.
                        if (!oldUserRelations.Contains((int)messageData.Rows[0]["fromuserid"]))
                        {
                            sqlstring = "INSERT htblticketuserrelation (userid, ticketid, type) VALUES (@p1,@p2,1)";
                            DB.ExecuteNonQuery(sqlstring, DB.NewDBParameter("@p1", (int)messageData.Rows[0]["fromuserid"]), DB.NewDBParameter("@p2", parentid));
                            oldUserRelations.Add((int)messageData.Rows[0]["fromuserid"]);
                        }
                        // A null agentid becomes "" and is skipped. Otherwise the child's agent is
                        // subscribed as Agent, or an existing higher type is lowered to Agent.
                        if (messageData.Rows[0]["agentid"].ToString() != "")
                        {
                            if (!oldSubscribers.ContainsKey((int)messageData.Rows[0]["agentid"]))
                            {
                                sqlstring = "INSERT htblticketsubscribers (agentid, ticketid, type) VALUES (@p1,@p2,@p3)";
                                DB.ExecuteNonQuery(sqlstring, DB.NewDBParameter("@p1", (int)messageData.Rows[0]["agentid"]), DB.NewDBParameter("@p2", parentid), DB.NewDBParameter("@p3", (int)TicketSubscriberType.Agent));
                                oldSubscribers.Add((int)messageData.Rows[0]["agentid"], (int)TicketSubscriberType.Agent);
                            }
                            else if (oldSubscribers[(int)messageData.Rows[0]["agentid"]] > (int)TicketSubscriberType.Agent)
                            {
                                sqlstring = "UPDATE htblticketsubscribers SET type = @p1 WHERE ticketid = @p2 AND agentid = @p3";
                                DB.ExecuteNonQuery(sqlstring, DB.NewDBParameter("@p1", (int)TicketSubscriberType.Agent), DB.NewDBParameter("@p2", parentid), DB.NewDBParameter("@p3", (int)messageData.Rows[0]["agentid"]));
                                oldSubscribers[(int)messageData.Rows[0]["agentid"]] = (int)TicketSubscriberType.Agent;
                            }


                        }

                        sqlstring = "SELECT DISTINCT userid FROM htblticketuserrelation WHERE ticketid = @p1";
                        var ticketUserrelations = DB.ExecuteDataset(sqlstring, DB.NewDBParameter("@p1", ticket.Key));
                        // Copies the child's other related users onto the parent, skipping anyone
                        // already related.
                        foreach (DataRow row in ticketUserrelations.Rows)
                        {
                            if (!oldUserRelations.Contains((int)row["userid"]))
                            {
                                sqlstring = "INSERT htblticketuserrelation (userid, ticketid, type) VALUES (@p1,@p2,1)";
                                DB.ExecuteNonQuery(sqlstring, DB.NewDBParameter("@p1", (int)row["userid"]), DB.NewDBParameter("@p2", parentid));
                                oldUserRelations.Add((int)row["userid"]);
                            }
                        }
                        sqlstring = "SELECT DISTINCT agentid, type FROM htblticketsubscribers WHERE ticketid = @p1";
                        var ticketSubscribers = DB.ExecuteDataset(sqlstring, DB.NewDBParameter("@p1", ticket.Key));
                        // Merges the child's subscribers, inserting new agents and lowering
                        // existing types. For example, if the parent holds agent 4 with type 3 and
                        // the child holds it with type 2, the parent's row is updated to 2.
                        foreach (DataRow row in ticketSubscribers.Rows)
                        {
                            if (!oldSubscribers.ContainsKey((int)row["agentid"]))
                            {
                                sqlstring = "INSERT htblticketsubscribers (agentid, ticketid, type) VALUES (@p1,@p2,@p3)";
                                DB.ExecuteNonQuery(sqlstring, DB.NewDBParameter("@p1", (int)row["agentid"]), DB.NewDBParameter("@p2", parentid), DB.NewDBParameter("@p3", (int)row["type"]));
                                oldSubscribers.Add((int)row["agentid"], (int)row["type"]);
                            }
                            else if (oldSubscribers[(int)row["agentid"]] > (int)row["type"])
                            {
                                sqlstring = "UPDATE htblticketsubscribers SET type = @p1 WHERE ticketid = @p2 AND agentid = @p3";
                                DB.ExecuteNonQuery(sqlstring, DB.NewDBParameter("@p1", (int)row["type"]), DB.NewDBParameter("@p2", parentid), DB.NewDBParameter("@p3", (int)row["agentid"]));
                                oldSubscribers[(int)row["agentid"]] = (int)row["type"];
                            }
                        }

                        sqlstring = "SELECT htblnotes.note, htblnotes.date FROM htblnotes WHERE ticketid = @p1 AND notetype = 3";
                        var infoNote = DB.ExecuteDataset(sqlstring, DB.NewDBParameter("@p1", ticket.Key));

                        // Rows[0] assumes the child has an info note of notetype 3.
                        var note = infoNote.Rows[0]["note"].ToString();
                        // Builds the same prefix that is put on every note from this child, for
                        // example "Merged with ticket #12: Printer down" followed by line breaks.
                        var infoNoteText = "Merged with ticket #" + ticket.Key + ": " + messageData.Rows[0]["subject"] + "<br/><br class=\"clear\"/><br/>";
                        note = infoNoteText + note;

                        sqlstring = "INSERT htblnotes (ticketid, userid, date, note, notetype, emailmessageid) VALUES (@p1,@p2,@p3,@p4,@p5,@p6)";
                        int noteid;
                        // The new public note keeps the info note's date. Its author is creatorid
                        // when the child was agent-initiated, otherwise the requester.
                        DB.ExecuteInsert(sqlstring, out noteid, DB.NewDBParameter("@p1", parentid), DB.NewDBParameter("@p2", messageData.Rows[0]["agentinit"].ToString() == "1" ? messageData.Rows[0]["creatorid"] : messageData.Rows[0]["fromuserid"]), DB.NewDBParameter("@p3", infoNote.Rows[0]["date"]), DB.NewDBParameter("@p4", note), DB.NewDBParameter("@p5", (int)NoteType.Public), DB.NewDBParameter("@p6", messageID));

                        sqlstring = "UPDATE htblattachements SET noteid = @p1 WHERE noteid = @p2";
                        // The info note's attachments move to the new note. This must run before
                        // the delete below, because the inner query looks up that note's id.
                        DB.ExecuteNonQuery(sqlstring,
                            DB.NewDBParameter("@p1", noteid),
                            DB.NewDBParameter("@p2", DB.ExecuteScalar("SELECT noteid FROM htblnotes WHERE notetype = 3 AND ticketid=@p1", DB.NewDBParameter("@p1", ticket.Key))));

                        // Delete Info note from merged ticket 
                        sqlstring = "DELETE FROM htblnotes WHERE ticketid=@p2 AND notetype = 3";
                        // Runs only after the note was copied and its attachments moved.
                        DB.ExecuteNonQuery(sqlstring, DB.NewDBParameter("@p2", ticket.Key));

                        // Insert merged together with in notes from old ticket
                        sqlstring = "SELECT note, noteid FROM htblnotes WHERE ticketid = @p1";
                        var allnotes = DB.ExecuteDataset(sqlstring, DB.NewDBParameter("@p1", ticket.Key));
                        // The remaining notes are re-parented in place rather than copied, each
                        // getting the merge prefix and the shared message id.
                        foreach (DataRow row in allnotes.Rows)
                        {
                            sqlstring = "UPDATE htblnotes SET note = @p1, ticketid = @p2, emailmessageid = @p6 WHERE noteid = @p3";
                            DB.ExecuteNonQuery(sqlstring, DB.NewDBParameter("@p1", infoNoteText + row["note"]), DB.NewDBParameter("@p2", parentid), DB.NewDBParameter("@p3", row["noteid"]), DB.NewDBParameter("@p6", messageID));
                        }

                        sqlstring = "SELECT assetid FROM htblticketasset WHERE ticketid = @p1";
                        var tickets_asset = DB.ExecuteDataset(sqlstring, DB.NewDBParameter("@p1", ticket.Key));
                        foreach (DataRow r in tickets_asset.Rows)
                        {
                            // Any exception from a single asset insert is discarded, so the
                            // remaining assets are still tried.
                            try
                            {
                                sqlstring = "INSERT htblticketasset (ticketid, assetid) VALUES (@p1, @p2)";
                                DB.ExecuteNonQuery(sqlstring, DB.NewDBParameter("@p1", parentid), DB.NewDBParameter("@p2", r["assetid"]));
                            }
                            catch { }
                        }

                        sqlstring = "UPDATE htblschedule SET ticketid = @p1 WHERE ticketid = @p2";
                        // Schedule rows follow the child to the parent before the child row is
                        // deleted.
                        DB.ExecuteNonQuery(sqlstring, DB.NewDBParameter("@p1", parentid), DB.NewDBParameter("@p2", ticket.Key));

                        sqlstring = "DELETE FROM htblticket WHERE ticketid=@p1";
                        // The child row is deleted only after all of its dependent data has been
                        // moved.
                        DB.ExecuteNonQuery(sqlstring, DB.NewDBParameter("@p1", ticket.Key));

                        changedTickets.Add(ticket.Key);

                        // Insert history
                        var info = new Dictionary<HistoryItem, object>();
                        info.Add(HistoryItem.AgentID, User.Current().AgentID);
                        info.Add(HistoryItem.UserID2, User.Current().UserID);
                        // The history entry is written on the parent, with the child's id stored
                        // under HistoryItem.Type.
                        info.Add(HistoryItem.Type, ticket.Key);
                        info.Add(HistoryItem.Status, 1);
                        HistoryController.InsertHistory(HistoryType.Merged, parentid, info);

                        // Cleanup
                        var currentUser = User.Current().Cache;
                        // Parent notifications are cleared only for the current user, while the
                        // child's notifications are cleared for every cached web user.
                        currentUser.RemoveNotificationByTicketid(parentid);
                        foreach (WebUser user in ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers)).Values)
                        {
                            user.Cache.RemoveNotificationByTicketid(ticket.Key);
                            user.Cache.RemoveUnassignedNotification(ticket.Key);
                        }
                    }
                }


                // Continue switch
                if (mergeStatus != -1)
                {
                    // The state is applied after all merges, so it becomes the parent's final
                    // state.
                    sqlstring = "UPDATE htblticket SET ticketstateid = @ticketstateid WHERE ticketid = @ticketid";
                    DB.ExecuteNonQuery(sqlstring, DB.NewDBParameter("@ticketstateid", mergeStatus), DB.NewDBParameter("@ticketid", parentid));

                    var info = new Dictionary<HistoryItem, object>();
                    info.Add(HistoryItem.TicketStateID, mergeStatus);
                    info.Add(HistoryItem.AgentID, User.Current().AgentID);
                    HistoryController.InsertHistory(HistoryType.StatusChanged, parentid, info);

                    if (mergeStatus == (int)TicketState.Resolved)
                    {
                        // The assignment, closing note and notification cleanup run only when the
                        // current user is an agent. The session cleanup below runs for every user.
                        if (User.Current().IsAgent())
                        {
                            // if the assignedto is not set set it to the current agent
                            sqlstring = "SELECT agentid FROM htblticket WHERE ticketid = @p1";
                            var data = DB.ExecuteDataset(sqlstring, DB.NewDBParameter("@p1", parentid));
                            // Both "" (null) and "0" count as unassigned.
                            if (data.Rows[0]["agentid"].ToString() == "" || data.Rows[0]["agentid"].ToString() == "0")
                            {
                                sqlstring = "UPDATE htblticket SET agentid = @p1 WHERE ticketid=@p2";
                                DB.ExecuteNonQuery(sqlstring, DB.NewDBParameter("@p1", User.Current().AgentID), DB.NewDBParameter("@p2", parentid));

                                sqlstring = "SELECT htblticket.agentid FROM htblticket WHERE htblticket.ticketid = @p1";
                                // A null scalar becomes 0, which is then stored as DBNull under
                                // AgentID2.
                                var previousAgentid = (int)(DB.ExecuteScalar(sqlstring, DB.NewDBParameter("@p1", parentid)) ?? 0);
                                // Insert history
                                info = new Dictionary<HistoryItem, object>();
                                info.Add(HistoryItem.AgentID, User.Current().AgentID);
                                info.Add(HistoryItem.AgentID2, previousAgentid != 0 ? (object)previousAgentid : DBNull.Value);
                                HistoryController.InsertHistory(HistoryType.AgentAssigned, parentid, info);
                            }

                            // insert service change note that ticket was closed
                            sqlstring = "SELECT TOP 1 emailmessageid FROM htblnotes WHERE ticketid = @p1 AND emailmessageid IS NOT NULL ORDER BY date DESC";
                            var data2 = DB.ExecuteDataset(sqlstring, DB.NewDBParameter("@p1", parentid));

                            sqlstring = "INSERT htblnotes (ticketid, userid, note, notetype, servicechange, emailmessageid) VALUES (@p1, @p2, @p3, @p4, @p5, @p6)";
                            // The closing note is private and marked as a service change. It takes
                            // the newest non-null message id, or "" when the parent has none.
                            DB.ExecuteNonQuery(sqlstring, DB.NewDBParameter("@p1", parentid), DB.NewDBParameter("@p2", User.Current().UserID), DB.NewDBParameter("@p3", "<b>" + Tr.Do(Strings.UCaseFirst("Ticket closed"), Tr.TranslationEncoding.Html) + "</b>"), DB.NewDBParameter("@p4", (int)NoteType.Private), DB.NewDBParameter("@p5", 1), DB.NewDBParameter("@p6", data2.Rows.Count > 0 ? data2.Rows[0][0] : ""));

                            sqlstring = @"DELETE FROM htblnotificationschecked WHERE histid IN (SELECT histid FROM htblhistory WHERE ticketid = @tid)";
                            // Removes the checked-notification rows for every history item of the
                            // parent.
                            DB.ExecuteNonQuery(sqlstring, DB.NewDBParameter("@tid", parentid));
                        }

                        var gotLock = false;
                        object lockObject = null;
                        try
                        {
                            // The lock object is captured in lockObject, so Exit releases the same
                            // object that Enter took. gotLock ensures Exit runs only when the lock
                            // was actually acquired.
                            System.Threading.Monitor.Enter(lockObject = HttpContext.Session["lock_opentickets"], ref gotLock);
                            if (((OrderedDictionary)HttpContext.Session["opentickets"]).Contains(parentid))
                            {
                                OrderedDictionary opentickets = (OrderedDictionary)HttpContext.Session["opentickets"];
                                opentickets.Remove(parentid);
                                // The modified dictionary is assigned back to the session after
                                // the parent id is removed.
                                HttpContext.Session["opentickets"] = opentickets;
                            }
                        }
                        finally
                        {
                            if (gotLock)
                                System.Threading.Monitor.Exit(lockObject);
                        }
                    }
                }

                // Receives an empty array when the only key was the parent itself.
                HistoryController.LinkTicketsMerged(changedTickets.ToArray());

                // MinValue means neither the parent nor any child had a user reply, so the column
                // is left as it is.
                if (lastuserreply != DateTime.MinValue)
                {
                    // Make sure the parent ticket keeps the latest user reply of all merged tickets.
                    sqlstring = @"UPDATE htblticket SET lastuserreply = @lastusernote WHERE ticketid = @tid";
                    DB.ExecuteNonQuery(sqlstring, DB.NewDBParameter("@tid", parentid), DB.NewDBParameter("@lastusernote", lastuserreply));
                }

                // These getters are called for the parent with true as their second argument, and
                // their return values are not used.
                HelpdeskActions.GetTicketCCusers(parentid, true);
                HelpdeskActions.GetTicketNotesCount(parentid, true);
                HelpdeskActions.GetTicketMozaiek(parentid, true, false);
                HelpdeskActions.GetTicketAssets(parentid, true);
                HelpdeskActions.GetTicketDescription(parentid, true);
                returnValues.ReturnValues.Add("parentid", parentid);

                // On success, the JSON returns the parent id so the caller knows which ticket
                // remains.
                HttpContext.Response.Write(returnValues.GetJson());
            }
            catch (Exception ex)
            {
                // Every failure, including the permission messages above, is logged and its
                // message returned. Writes made before the failure are not undone here.
                ErrorLogging.LogToFile(ex, "");
                returnValues.Error = true;
                returnValues.Emsg = ex.Message;
                HttpContext.Response.Write(returnValues.GetJson());
            }
        }
    }
}
