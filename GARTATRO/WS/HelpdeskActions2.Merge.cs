/*
 * Merges helpdesk tickets into one parent ticket and serves a few small request handlers for
 * ticket subjects, tabs and recently used tabs. Each private handler reads its inputs from the
 * current HTTP request and runs parameterized SQL through DB. It writes a JsReturnObject as JSON,
 * putting any exception message into Emsg with Error set. The merge handler first checks
 * permissions and history, then loads the parent's subscribers and related users into in-memory
 * collections. It moves each other ticket's users, subscribers, notes, attachments, assets and
 * schedules onto the parent and deletes that ticket. It can then change the parent's state and
 * refreshes cached ticket data. GetPrevTabs and SetPrevTabsSession share the "prevtabs" session
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARTATRO.Exceptions;
using Image = System.Drawing.Image;
using GARTATRO.Enums;
using System.Security.Cryptography;
using System.Threading;
using System.Web.UI;
using DDay.iCal;
using System.Web;
using System.Data;
using System.Collections.Specialized;
using GARTATRO.Controllers;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions2
    {
         /// <summary>
         /// Request inputs are "ids" (ticket ids split on '|' or '-'), "parentid", and the optional
         /// "mergeparent" and "mergestatus". On success Emsg holds the parent ticket id. Any
         /// exception, including a failed int.Parse or a missing row, ends in the catch block and
         /// is reported as an error response.
         /// </summary>
         private static void MergeTickets()
        {
            Exclude.JsReturnObject jro = new Exclude.JsReturnObject();
            Page p = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            try
            {
                // -1 means no explicit target. In that case "parentid" becomes the target;
                // otherwise "parentid" is itself merged into "mergeparent". Example: ids "5|7",
                // parentid 3 and no mergeparent merge 5 and 7 into 3. With mergeparent 7 the list
                // becomes [5,7,3], and 7 is later skipped as the target.
                int mergeparent = int.Parse(context.Request["mergeparent"] ?? "-1");
                char[] separator = new char[] { '|', '-' };
                // An empty segment, for example from "5||7", makes int.Parse throw, and the whole
                // request fails before any database change.
                List<int> ids = context.Request["ids"].Split(separator).Select(int.Parse).ToList();
                int parentid = int.Parse(context.Request["parentid"]);
                if (mergeparent == -1)
                {
                    mergeparent = parentid;
                }
                else
                {
                    ids.Add(parentid);
                }
                // -1 means the parent's state is left unchanged. Any other value is written as the
                // parent's ticketstateid after the merge, and the value 1 also runs the closing
                // steps further down.
                int mergesource = int.Parse(context.Request["mergestatus"] ?? "-1");
                List<int> parentmergeids = new List<int>();
                const string selectqry = "SELECT agentid, fromuserid, lastuserreply FROM htblticket WHERE ticketid = @p1";
                IDbDataParameter[] parameters = new IDbDataParameter[] { DB.NewDBParameter("@p1", mergeparent) };
                DataTable parent = DB.ExecuteDataset(selectqry, parameters);

                // DateTime.MinValue stands for "no user reply yet". The loop raises this value to
                // the latest reply among all merged tickets.
                DateTime parentlastuserreply = parent.Rows[0]["lastuserreply"] != DBNull.Value ? (DateTime)parent.Rows[0]["lastuserreply"] : DateTime.MinValue;
                if (mergesource != -1)
                {
                    // The AlterStates permission is only demanded when the clientclose setting in
                    // the cached "hdsetup" table is false.
                    if (!(bool)((DataTable)HttpContext.Current.Application["hdsetup"]).Rows[0]["clientclose"] && !User.Current().IsInRole(Enums.Permission.AlterStates))
                    {
                        throw new CustomException("No permission to alter ticket states.");
                    }
                    // Agents without AlterOtherAgentsStates may only change the state of a parent
                    // that is assigned to themselves. The ids are compared as strings, so an
                    // unassigned parent gives "" and fails this check.
                    if (!User.Current().IsInRole(Enums.Permission.AlterOtherAgentsStates) && parent.Rows[0]["agentid"].ToString() != User.Current().AgentID.ToString())
                    {
                        throw new CustomException(Tr.Do("No permission to alter the parent ticket's state") + ".");
                    }
                    if (mergesource == 1)
                    {
                        //Closing the ticket is not allowed while it still has required fields to fill in
                        if (HelpdeskActions.HasCustomFieldsFilled(mergeparent, false))
                        {
                            throw new CustomException(Tr.Do("This ticket has required fields which must be filled in first", Tr.TranslationEncoding.Javascript) + ".");
                        }
                    }
                    
                }
                const string selectqry2 = "SELECT DISTINCT agentid, type FROM htblticketsubscribers WHERE ticketid = @p1";
                IDbDataParameter[] parameters2 = new IDbDataParameter[] { DB.NewDBParameter("@p1", mergeparent) };
                // Maps agent id to subscriber type. A smaller type number is treated as the
                // stronger subscription: the code below only ever lowers an existing value and
                // never raises it.
                Dictionary<int, int> parent_agents = DB.ExecuteDataset(selectqry2, parameters2).AsEnumerable().ToDictionary(r => r.Field<int>(0), r => r.Field<int>(1));
                // An empty string means the parent has no agent (DBNull). Otherwise the assigned
                // agent counts as a subscriber of type Agent in memory only, so the merge never
                // inserts a duplicate row for it.
                if (parent.Rows[0]["agentid"].ToString() != "" && !parent_agents.ContainsKey((int)parent.Rows[0]["agentid"]))
                {
                    parent_agents.Add((int)parent.Rows[0]["agentid"], (int)TicketSubscriberType.Agent);
                }
                const string selectqry4 = "SELECT DISTINCT userid FROM htblticketuserrelation WHERE ticketid = @p1";
                IDbDataParameter[] parameters4 = new IDbDataParameter[] { DB.NewDBParameter("@p1", mergeparent) };
                List<int> parent_users = DB.ExecuteDataset(selectqry4, parameters4).Rows.OfType<DataRow>().Select(r => r.Field<int>("userid")).ToList();
                // The parent's requester is added to the in-memory list without a database row.
                // This keeps the merge from inserting the requester as an extra related user.
                if (!parent_users.Contains((int)parent.Rows[0]["fromuserid"]))
                {
                    parent_users.Add((int)parent.Rows[0]["fromuserid"]);
                }
                // This validation pass finishes before any write. A ticket in the list, including
                // the target if present, that has no history row of types 13, 31 or 39 aborts the
                // merge with nothing changed.
                foreach (int mergetid in ids)
                {
                    const string selectqry3 = "SELECT htblticket.subject, htblticket.fromuserid, htblticket.agentid, htblhistory.userid AS creatorid FROM htblticket INNER JOIN htblhistory ON htblticket.ticketid = htblhistory.ticketid WHERE htblticket.ticketid=@p1 AND (htblhistory.typeid = 13 OR htblhistory.typeid = 31 OR htblhistory.typeid = 39)";
                    IDbDataParameter[] parameters3 = new IDbDataParameter[] { DB.NewDBParameter("@p1", mergetid) };
                    DataTable dsm = DB.ExecuteDataset(selectqry3, parameters3);
                    if (dsm.Rows.Count == 0)
                    {
                        throw new CustomException(Tr.Do("History is missing for ticket") + " #" + mergetid + ".");
                    }
                }
                // Every note moved onto the parent gets the email message id of the parent's
                // newest note. A new id is generated only when that value is empty.
                const string selectqryN = "SELECT TOP 1 emailmessageid FROM htblnotes WHERE ticketid = @p1 ORDER BY date DESC";
                IDbDataParameter[] parametersN = new IDbDataParameter[] { DB.NewDBParameter("@p1", mergeparent) };
                string eid = DB.ExecuteScalar(selectqryN, parametersN).ToString();
                if (eid == "")
                {
                    eid = HelpdeskActions.GetNewEmailMessageID();
                }
                foreach (int mergetid in ids)
                {
                    // The target may appear in ids when mergeparent was given, and it must not be
                    // merged into itself.
                    if (mergetid != mergeparent)
                    {
                        // Earlier merges that pointed at this ticket are redirected to the new
                        // parent, so chains stay flat. Example: an earlier row (4→5) becomes (4→3)
                        // when 5 is merged into 3, and then (5→3) is added.
                        const string updqry = "UPDATE htblticketmerges SET newtid = @p1 WHERE newtid = @p2";
                        IDbDataParameter[] parameters0 = new IDbDataParameter[] { DB.NewDBParameter("@p1", mergeparent), DB.NewDBParameter("@p2", mergetid) };
                        DB.ExecuteNonQuery(updqry, parameters0);
                        
                        const string insqry = "INSERT htblticketmerges (oldtid, newtid) VALUES (@p1, @p2)";
                        IDbDataParameter[] parameters1 = new IDbDataParameter[] { DB.NewDBParameter("@p1", mergetid), DB.NewDBParameter("@p2", mergeparent) };
                        DB.ExecuteNonQuery(insqry, parameters1);
                        
                        // This query reads the same rows as the validation query and adds
                        // agentinit and lastuserreply. Rows[0] exists here because the validation
                        // pass already proved at least one history row.
                        const string selectqry3 = @"SELECT htblticket.subject, htblticket.fromuserid, htblticket.agentid, htblhistory.userid AS creatorid, CASE WHEN htblticket.agentinitiated = 1 THEN 1 ELSE 0 END as agentinit, lastuserreply
                                                                FROM htblticket 
                                                                JOIN htblhistory ON htblticket.ticketid = htblhistory.ticketid 
                                                                WHERE htblticket.ticketid=@p1 AND (htblhistory.typeid = 13 OR htblhistory.typeid = 31 OR htblhistory.typeid = 39)";
                        IDbDataParameter[] parameters3 = new IDbDataParameter[] { DB.NewDBParameter("@p1", mergetid) };
                        DataTable mergedticket = DB.ExecuteDataset(selectqry3, parameters3);
                        // The parent keeps the latest lastuserreply across itself and all merged
                        // tickets. The value is written once after the loop.
                        if(mergedticket.Rows[0]["lastuserreply"] != DBNull.Value && (DateTime)mergedticket.Rows[0]["lastuserreply"] > parentlastuserreply)
                        {
                            parentlastuserreply = (DateTime)mergedticket.Rows[0]["lastuserreply"];
                        }
                       
                        // The merged ticket's requester becomes a related user of the parent with
                        // relation type 1, unless already present. The in-memory list is updated
                        // too, so later tickets in the loop do not insert the same user again.
                        if (!parent_users.Contains((int)mergedticket.Rows[0]["fromuserid"]))
                        {
                            const string updqry2 = "INSERT htblticketuserrelation (userid, ticketid, type) VALUES (@p1,@p2,1)";
                            IDbDataParameter[] parameters5 = new IDbDataParameter[] { DB.NewDBParameter("@p1", (int)mergedticket.Rows[0]["fromuserid"]), DB.NewDBParameter("@p2", mergeparent) };
                            DB.ExecuteNonQuery(updqry2, parameters5);
                            parent_users.Add((int)mergedticket.Rows[0]["fromuserid"]);
                        }
                        // Tickets without an assigned agent skip this block. Otherwise their agent
                        // is added to the parent as an Agent subscriber, or an existing weaker
                        // subscription with a larger type number is lowered to Agent.
                        if (mergedticket.Rows[0]["agentid"].ToString() != "")
                        {
                            if (!parent_agents.ContainsKey((int)mergedticket.Rows[0]["agentid"]))
                            {
                                const string updqry3 = "INSERT htblticketsubscribers (agentid, ticketid, type) VALUES (@p1,@p2,@p3)";
                                IDbDataParameter[] parameters6 = new IDbDataParameter[] { DB.NewDBParameter("@p1", (int)mergedticket.Rows[0]["agentid"]), DB.NewDBParameter("@p2", mergeparent), DB.NewDBParameter("@p3", (int)TicketSubscriberType.Agent) };
                                DB.ExecuteNonQuery(updqry3, parameters6);
                                parent_agents.Add((int)mergedticket.Rows[0]["agentid"], (int)TicketSubscriberType.Agent);
                            }
                            else if (parent_agents[(int)mergedticket.Rows[0]["agentid"]] > (int)TicketSubscriberType.Agent)
                            {
                                const string updqry3 = "UPDATE htblticketsubscribers SET type = @p1 WHERE ticketid = @p2 AND agentid = @p3";
                                IDbDataParameter[] parameters6 = new IDbDataParameter[] { DB.NewDBParameter("@p1", (int)TicketSubscriberType.Agent), DB.NewDBParameter("@p2", mergeparent), DB.NewDBParameter("@p3", (int)mergedticket.Rows[0]["agentid"]) };
                                DB.ExecuteNonQuery(updqry3, parameters6);
                                parent_agents[(int)mergedticket.Rows[0]["agentid"]] = (int)TicketSubscriberType.Agent;
                            }
                        }

                        const string selectqry12 = "SELECT DISTINCT userid FROM htblticketuserrelation WHERE ticketid = @p1";
                        IDbDataParameter[] parameters10 = new IDbDataParameter[] { DB.NewDBParameter("@p1", mergetid) };
                        DataTable merge_users = DB.ExecuteDataset(selectqry12, parameters10);
                        // Copies each related user of the merged ticket to the parent, skipping
                        // users the parent already has. The shared list prevents duplicates across
                        // the whole loop.
                        foreach (DataRow row in merge_users.Rows)
                        {
                            if (!parent_users.Contains((int)row["userid"]))
                            {
                                const string updqry2 = "INSERT htblticketuserrelation (userid, ticketid, type) VALUES (@p1,@p2,1)";
                                IDbDataParameter[] parameters11 = new IDbDataParameter[] { DB.NewDBParameter("@p1", (int)row["userid"]), DB.NewDBParameter("@p2", mergeparent) };
                                DB.ExecuteNonQuery(updqry2, parameters11);
                                parent_users.Add((int)row["userid"]);
                            }
                        }

                        const string selectqry5 = "SELECT DISTINCT agentid, type FROM htblticketsubscribers WHERE ticketid = @p1";
                        IDbDataParameter[] parameters12 = new IDbDataParameter[] { DB.NewDBParameter("@p1", mergetid) };
                        DataTable merge_agents = DB.ExecuteDataset(selectqry5, parameters12);
                        // Copies each subscriber with its own type. An agent already on the parent
                        // only has its type replaced when the merged ticket's type is smaller,
                        // following the same rule as above.
                        foreach (DataRow row in merge_agents.Rows)
                        {
                            if (!parent_agents.ContainsKey((int)row["agentid"]))
                            {
                                const string updqry3 = "INSERT htblticketsubscribers (agentid, ticketid, type) VALUES (@p1,@p2,@p3)";
                                IDbDataParameter[] parameters6 = new IDbDataParameter[] { DB.NewDBParameter("@p1", (int)row["agentid"]), DB.NewDBParameter("@p2", mergeparent), DB.NewDBParameter("@p3", (int)row["type"]) };
                                DB.ExecuteNonQuery(updqry3, parameters6);
                                parent_agents.Add((int)row["agentid"], (int)row["type"]);
                            }
                            else if (parent_agents[(int)row["agentid"]] > (int)row["type"])
                            {
                                const string updqry3 = "UPDATE htblticketsubscribers SET type = @p1 WHERE ticketid = @p2 AND agentid = @p3";
                                IDbDataParameter[] parameters6 = new IDbDataParameter[] { DB.NewDBParameter("@p1", (int)row["type"]), DB.NewDBParameter("@p2", mergeparent), DB.NewDBParameter("@p3", (int)row["agentid"]) };
                                DB.ExecuteNonQuery(updqry3, parameters6);
                                parent_agents[(int)row["agentid"]] = (int)row["type"];
                            }
                        }

                        // Rows[0] assumes the merged ticket has a notetype 3 note. If it has none,
                        // the index throws, the merge stops, and writes already made for earlier
                        // tickets stay in place.
                        const string selectqry6 = "SELECT note, date FROM htblnotes WHERE notetype = 3 AND ticketid=@p1";
                        IDbDataParameter[] parameters13 = new IDbDataParameter[] { DB.NewDBParameter("@p1", mergetid) };
                        DataTable dsnote = DB.ExecuteDataset(selectqry6, parameters13);
                        string mergenote = dsnote.Rows[0]["note"].ToString();
                        // The prefix marks where the content came from, for example "Merged with
                        // ticket #5: Printer broken". It is put in front of every note moved from
                        // this ticket.
                        string addstring = "Merged with ticket #" + mergetid + ": " + mergedticket.Rows[0]["subject"] + "<br/><br class=\"clear\"/><br/>";
                        mergenote = addstring + mergenote;

                        const string insqry2 = "INSERT htblnotes (ticketid, userid, date, note, notetype, emailmessageid) VALUES (@p1,@p2,@p3,@p4,@p5,@p6)";
                        // The notetype 3 content is re-added to the parent as a private note with
                        // its original date. The author is the history creator when the ticket was
                        // agent-initiated (agentinit "1"), and the requester otherwise.
                        IDbDataParameter[] parameters14 = new IDbDataParameter[] { DB.NewDBParameter("@p1", mergeparent), DB.NewDBParameter("@p2", mergedticket.Rows[0]["agentinit"].ToString() == "1" ? mergedticket.Rows[0]["creatorid"] : mergedticket.Rows[0]["fromuserid"]), DB.NewDBParameter("@p3", dsnote.Rows[0]["date"]), DB.NewDBParameter("@p4", mergenote), DB.NewDBParameter("@p5", (int)NoteType.Private), DB.NewDBParameter("@p6", eid) };
                        int newnoteid;
                        DB.ExecuteInsert(insqry2, out newnoteid, parameters14);
                        
                        const string updqry8 = "UPDATE htblattachements SET noteid = @p1 WHERE noteid = @p2";
                        // The subquery looks up the old notetype 3 note id. It must run before the
                        // delete below, because afterwards the attachments could no longer be
                        // matched to their note.
                        IDbDataParameter[] parameters16 = new IDbDataParameter[] { DB.NewDBParameter("@p1", newnoteid), DB.NewDBParameter("@p2", DB.ExecuteScalar("SELECT noteid FROM htblnotes WHERE notetype = 3 AND ticketid=@p1", DB.NewDBParameter("@p1", mergetid))) };
                        DB.ExecuteNonQuery(updqry8, parameters16);
                        
                        const string delqry2 = "DELETE FROM htblnotes WHERE ticketid=@p2 AND notetype = 3";
                        IDbDataParameter[] parameters19 = new IDbDataParameter[] { DB.NewDBParameter("@p2", mergetid) };
                        DB.ExecuteNonQuery(delqry2, parameters19);
                        
                       
                        const string selectqry8 = "SELECT note, noteid FROM htblnotes WHERE ticketid = @p1";
                        IDbDataParameter[] parameters15 = new IDbDataParameter[] { DB.NewDBParameter("@p1", mergetid) };
                        // All other notes of the merged ticket move to the parent with the merge
                        // prefix and the shared email message id. The notetype 3 note was already
                        // deleted, so it is not moved twice.
                        DataTable dsn = DB.ExecuteDataset(selectqry8, parameters15);
                        foreach (DataRow row in dsn.Rows)
                        {
                            const string updqry7 = "UPDATE htblnotes SET note = @p1, ticketid = @p2, emailmessageid = @p6 WHERE noteid = @p3";
                            parameters = new IDbDataParameter[] { DB.NewDBParameter("@p1", addstring + row["note"]), DB.NewDBParameter("@p2", mergeparent), DB.NewDBParameter("@p3", row["noteid"]), DB.NewDBParameter("@p6", eid) };
                            DB.ExecuteNonQuery(updqry7, parameters);
                        }
                        //assets
                        const string selectqry7 = "SELECT assetid FROM htblticketasset WHERE ticketid = @p1";
                        IDbDataParameter[] parameters17 = new IDbDataParameter[] { DB.NewDBParameter("@p1", mergetid) };
                        DataTable dsassets = DB.ExecuteDataset(selectqry7, parameters17);
                        foreach (DataRow row in dsassets.Rows)
                        {
                            // Any failure inserting an asset link is ignored, so one asset cannot
                            // stop the merge.
                            try
                            {
                                const string insqry3 = "INSERT htblticketasset (ticketid, assetid) VALUES (@p1, @p2)";
                                parameters16 = new IDbDataParameter[] { DB.NewDBParameter("@p1", mergeparent), DB.NewDBParameter("@p2", row["assetid"]) };
                                DB.ExecuteNonQuery(insqry3, parameters16);
                            }
                            catch { }
                        }

                        const string updqry9 = "UPDATE htblschedule SET ticketid = @p1 WHERE ticketid = @p2";
                        IDbDataParameter[] parameters18 = new IDbDataParameter[] { DB.NewDBParameter("@p1", mergeparent), DB.NewDBParameter("@p2", mergetid) };
                        DB.ExecuteNonQuery(updqry9, parameters18);

                        // The ticket row is deleted only after its users, subscribers, notes,
                        // attachments, assets and schedules have been moved to the parent.
                        const string delqry3 = "DELETE FROM htblticket WHERE ticketid=@p1";
                        IDbDataParameter[] parameters20 = new IDbDataParameter[] { DB.NewDBParameter("@p1", mergetid) };
                        DB.ExecuteNonQuery(delqry3, parameters20);

                        Dictionary<HistoryItem, object> additional = new Dictionary<HistoryItem, object>();
                        additional.Add(HistoryItem.AgentID, User.Current().AgentID);
                        // The merged ticket's id is stored under HistoryItem.Type in the parent's
                        // Merged history entry.
                        additional.Add(HistoryItem.Type, mergetid);
                        additional.Add(HistoryItem.Status, 1);
                        HistoryController.InsertHistory(HistoryType.Merged, mergeparent, additional, 0);

                        Exclude.JsHelpdeskCache hdcache = User.Current().Cache;
                        hdcache.RemoveNotificationByTicketid(mergeparent);
                        
                        // Every cached web user loses notifications for the removed ticket. Only
                        // the current user's notifications for the parent are cleared.
                        foreach (WebUser current in ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers)).Values)
                        {
                            current.Cache.RemoveNotificationByTicketid(mergetid);
                            current.Cache.RemoveUnassignedNotification(mergetid);
                        }
                        parentmergeids.Add(mergetid);
                    }
                }

                // This runs once after all tickets are merged, and only when mergestatus was
                // given.
                if (mergesource != -1)
                {
                    const string updqry5 = "UPDATE htblticket SET ticketstateid = @ticketstateid WHERE ticketid = @ticketid";
                    parameters = new IDbDataParameter[] { DB.NewDBParameter("@ticketstateid", mergesource), DB.NewDBParameter("@ticketid", mergeparent) };
                    DB.ExecuteNonQuery(updqry5, parameters);

                    Dictionary<HistoryItem, object> changedStatus = new Dictionary<HistoryItem, object>();
                    changedStatus.Add(HistoryItem.TicketStateID, mergesource);
                    changedStatus.Add(HistoryItem.AgentID, User.Current().AgentID);
                    HistoryController.InsertHistory(HistoryType.StatusChanged, mergeparent, changedStatus, 0);

                    // The value 1 is treated as closing, matching the required-fields check above.
                    if (mergesource == 1)
                    {
                        // For an agent, an unassigned parent (agentid empty or 0) is first
                        // assigned to that agent. Then a public "Ticket closed" service-change
                        // note is added and the parent's notification-checked rows are cleared.
                        if (User.Current().IsAgent())
                        {
                            const string selectqry9 = "SELECT agentid FROM htblticket WHERE ticketid = @p1";
                            IDbDataParameter[] parameters_11 = new IDbDataParameter[] { DB.NewDBParameter("@p1", mergeparent) };
                            DataTable dtt = DB.ExecuteDataset(selectqry9, parameters_11);
                            if (dtt.Rows[0]["agentid"].ToString() == "" || dtt.Rows[0]["agentid"].ToString() == "0")
                            {
                                const string updqry = "UPDATE htblticket SET agentid = @p1 WHERE ticketid=@p2";
                                IDbDataParameter[] parameters3 = new IDbDataParameter[] { DB.NewDBParameter("@p1", User.Current().AgentID), DB.NewDBParameter("@p2", mergeparent) };
                                DB.ExecuteNonQuery(updqry, parameters3);

                                const string selectqry10 = "SELECT htblticket.agentid FROM htblticket WHERE htblticket.ticketid = @p1";
                                IDbDataParameter[] parameters22 = new IDbDataParameter[] { DB.NewDBParameter("@p1", mergeparent) };
                                int original_agent = (int)(DB.ExecuteScalar(selectqry10, parameters22) ?? 0);

                                Dictionary<HistoryItem, object> add_info = new Dictionary<HistoryItem, object>();
                                add_info.Add(HistoryItem.AgentID, User.Current().AgentID);
                                add_info.Add(HistoryItem.AgentID2, original_agent != 0 ? (object)original_agent : DBNull.Value);
                                HistoryController.InsertHistory(HistoryType.AgentAssigned, mergeparent, add_info, 0);
                                
                            }
                            // Reuses the newest non-null email message id on the parent, or an
                            // empty string when no note has one.
                            const string selectqry7 = "SELECT TOP 1 emailmessageid FROM htblnotes WHERE ticketid = @p1 AND emailmessageid IS NOT NULL ORDER BY date DESC";
                            IDbDataParameter[] parameters24 = new IDbDataParameter[] { DB.NewDBParameter("@p1", mergeparent) };
                            DataTable eiddt = DB.ExecuteDataset(selectqry7, parameters24);

                            const string insqry = "INSERT htblnotes (ticketid, userid, note, notetype, servicechange, emailmessageid) VALUES (@p1, @p2, @p3, @p4, @p5, @p6)";
                            parameters = new IDbDataParameter[] { DB.NewDBParameter("@p1", mergeparent), DB.NewDBParameter("@p2", User.Current().UserID), DB.NewDBParameter("@p3", "<b>" + Tr.Do(Strings.UCaseFirst("Ticket closed")) + "</b>"), DB.NewDBParameter("@p4", (int)NoteType.Public), DB.NewDBParameter("@p5", 1), DB.NewDBParameter("@p6", eiddt.Rows.Count > 0 ? eiddt.Rows[0][0] : "") };
                            DB.ExecuteNonQuery(insqry, parameters);

                            const string delqry = "DELETE FROM htblnotificationschecked WHERE histid IN (SELECT histid FROM htblhistory WHERE ticketid = @tid)";
                            IDbDataParameter[] parameters0 = new IDbDataParameter[] { DB.NewDBParameter("@tid", mergeparent) };
                            DB.ExecuteNonQuery(delqry, parameters0);
                        }
                        
                        // The session's open-ticket list is changed while holding the lock object
                        // stored in session. lockTaken1 makes sure Monitor.Exit runs only when the
                        // lock was actually taken.
                        bool lockTaken1 = false;
                        try 
                        {
                            Monitor.Enter(HttpContext.Current.Session["lock_opentickets"], ref lockTaken1);
                        if (((OrderedDictionary)HttpContext.Current.Session["opentickets"]).Contains(mergeparent))
                        {
                            OrderedDictionary tempOd = (OrderedDictionary)HttpContext.Current.Session["opentickets"];
                            tempOd.Remove(mergeparent);
                            HttpContext.Current.Session["opentickets"] = tempOd;
                        }
                        }
                        finally 
                        {
                            if (lockTaken1) Monitor.Exit(HttpContext.Current.Session["lock_opentickets"]);
                        }
                    }
                }
                
                
                // Gets the ids of every ticket actually merged and deleted. The target is never
                // among them.
                HistoryController.LinkTicketsMerged(parentmergeids.ToArray());
                // Only written when some ticket had a user reply, so a parent with no replies
                // keeps its stored value.
                if (parentlastuserreply != DateTime.MinValue)
                {
                    const string updqry6 = "UPDATE htblticket SET lastuserreply = @lastusernote WHERE ticketid = @tid";
                    IDbDataParameter[] parameters0 = new IDbDataParameter[] { DB.NewDBParameter("@tid", mergeparent), DB.NewDBParameter("@lastusernote", parentlastuserreply) };
                    DB.ExecuteNonQuery(updqry6, parameters0);
                }
                //purge cache
                HelpdeskActions.GetTicketCCusers(mergeparent, true);
                HelpdeskActions.GetTicketNotesCount(mergeparent, true);
                HelpdeskActions.GetTicketMozaiek(mergeparent, true, false);
                HelpdeskActions.GetTicketAssets(mergeparent, true);
                HelpdeskActions.GetTicketDescription(mergeparent, true);
                jro.Emsg = mergeparent.ToString();
            }
            catch (Exception e)
            {
                ErrorLogging.LogToFile(e);
                jro.Error = true;
                jro.Emsg = e.Message;
            }

            // The response is written on both the success and the error path.
            p.Response.Write(jro.GetJson());

        }

        /// <summary>
        /// Reads "ids" as one ticket id and returns one added row holding the id and that ticket's
        /// subject. A non-numeric id, or a subject lookup that throws, produces the error response
        /// instead.
        /// </summary>
        private static void GetTicketSubject()
        {
            Exclude.JsReturnObject jro = new Exclude.JsReturnObject();
            Page p = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            try
            {
                int tid = int.Parse(context.Request["ids"]);
                jro.AddedRows.Add(new[] { tid.ToString(), DB.ExecuteScalar("SELECT subject FROM htblticket WHERE ticketid = @p1", true, DB.NewDBParameter("@p1", tid)).ToString() });
            }
            catch(Exception e)
            {
                ErrorLogging.LogToFile(e);
                jro.Error = true;
                jro.Emsg = e.Message;
               
            }
            p.Response.Write(jro.GetJson());
        }

        /// <summary>
        /// Returns in Emsg the key of the first tab whose "filterid" equals the request's filterid.
        /// If no tab matches, Emsg is left unset. The tabs are read under the user's TabsLock.
        /// </summary>
        private static void GetCycledTabId()
        {
            Exclude.JsReturnObject jro = new Exclude.JsReturnObject();
            Page p = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            try
            {
                int filterid = int.Parse(context.Request["filterid"]);
                lock (User.Current().TabsLock)
                {
                    // Both sides are compared as strings, so any stored filterid value whose text
                    // equals the number matches.
                    List<int> tabs = User.Current().Tabs.Where(t => t.Value["filterid"].ToString() == filterid.ToString()).Select(r => r.Key).ToList();
                    if (tabs.Count > 0)
                    {
                        jro.Emsg = tabs[0].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                ErrorLogging.LogToFile(e);
                jro.Error = true;
                jro.Emsg = e.Message;
            }
            p.Response.Write(jro.GetJson());
        }

        /// <summary>
        /// Always returns an array. A missing session entry or an empty stored array gives a new
        /// int[2] of zeros, which is not written back here. A stored array is returned as the same
        /// instance, so changes to it also change the session's copy.
        /// </summary>
        public static int[] GetPrevTabs()
        {
            HttpContext context = HttpContext.Current;
            object prevtabsSession = context.Session["prevtabs"];
            if (prevtabsSession == null) prevtabsSession = new int[2];
            int[] prevtabs = (int[])prevtabsSession;
            if (prevtabs.Length == 0) prevtabs = new int[2];
            return prevtabs;
        }

        /// <summary>
        /// Keeps two recent tab ids in "prevtabs". Example: [0,0] with 8 gives [8,0]; then 9 shifts
        /// to [0,9]; then 10 fills the empty slot 0, giving [10,9]; then 11 gives [9,11]. A tid of
        /// 0 or less changes nothing.
        /// </summary>
        internal static void SetPrevTabsSession(int tid)
        {
            HttpContext context = HttpContext.Current;
            int[] prevtabs = GetPrevTabs();
            if (tid > 0)
            {
                // An array shorter than two only ever has slot 0 set, so the shift in the else
                // branch never indexes past its end.
                if (prevtabs.Length < 2 || prevtabs[0] == 0)
                {
                    prevtabs[0] = tid;
                }
                else
                {
                    prevtabs[0] = prevtabs[1];
                    prevtabs[1] = tid;
                }
            }

            // The array is always stored back. This also saves a newly created int[2] when the
            // session had none.
            context.Session["prevtabs"] = prevtabs;
        }
    }
}
