/*
 * Serves several helpdesk actions: rendering a ticket's SLA margins as cached HTML, merging or
 * transferring one user's records into another, choosing a ticket type icon, subscribing the
 * current agent to tickets, and deleting tickets with their files. The SLA helper shares a
 * per-ticket dictionary in application state with a lock object stored beside it. It reads that
 * dictionary under the lock, runs its queries outside it, then writes back under the lock. The
 * request handlers read request parameters, run parameterized SQL in sequence, and write a
 * JsReturnObject as JSON, with Error and Emsg set when an exception is caught.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using GARTATRO.Controllers;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using GARTATRO.Enums;
using System.Globalization;
using System.Text;
using Lucene.Net.Search;
using Lucene.Net.Documents;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {

        /// <summary>
        /// Returns two definition entries, for initial response and for resolution, each showing
        /// how far the event fell before or after its SLA deadline. The result is cached per ticket
        /// and reused only while the ticket's updated timestamp matches the cached one.
        /// </summary>
        internal static string GetTicketSLAHtml(int ticketid, DateTime updated)
        {
            HttpContext ctx = HttpContext.Current;
            string html = "";
            object readLock = null; bool readTaken = false;
            Dictionary<int, string[]> cache; bool hit = false;
            // Both Application["lock_ticketSLAfinals"] and Application["ticketSLAfinals"] must
            // already exist. Monitor.Enter throws on a null lock object. The ref flag makes the
            // finally block release the lock only when it was actually acquired.
            try { Monitor.Enter(readLock = ctx.Application["lock_ticketSLAfinals"], ref readTaken);
                cache = (Dictionary<int, string[]>)ctx.Application["ticketSLAfinals"];
                // Each cache entry holds [0] the invariant-culture updated timestamp and [1] the
                // rendered HTML. A ticket updated since its last render misses and is recomputed.
                if (cache.ContainsKey(ticketid) && cache[ticketid][0] == updated.ToString(CultureInfo.InvariantCulture)) { html = cache[ticketid][1]; hit = true; }
            } finally { if (readTaken) { Monitor.Exit(readLock); } }
            // On a hit the cached HTML is returned as is. Only a miss queries the database and
            // refreshes the cache.
            if (hit) { }
            else {

                // Finds a history row, with state other than 1 and type 11 or 30, whose public
                // note (notetype 1) was written by an agent who is not the ticket's author. Its
                // date is compared with slainitial.
                DataTable initial = DB.ExecuteDataset("SELECT TOP 1 htblhistory.date, htblticket.slainitial, htblticket.slaresolved, htblticket.resolvecalc\r\n                        FROM htblticket INNER JOIN htblhistory ON htblticket.ticketid = htblhistory.ticketid INNER JOIN\r\n                        htblnotes ON htblticket.ticketid = htblnotes.ticketid AND htblhistory.noteid = htblnotes.noteid AND htblticket.fromuserid <> htblnotes.userid\r\n                        WHERE (htblhistory.ticketstateid <> 1) AND (htblhistory.typeid = 11 OR htblhistory.typeid = 30) AND (htblhistory.ticketid = @p1) AND\r\n                        (htblnotes.notetype = 1) AND (htblnotes.userid IN (SELECT userid FROM htblagents)) ORDER BY htblticket.date", DB.NewDBParameter("@p1", ticketid));
                // Finds a history row with state 1 and type 1 or 30. reso becomes 1 when
                // resolvecalc is 1 and 0 otherwise, which chooses how slaresolved is read.
                DataTable resolved = DB.ExecuteDataset("SELECT TOP 1 htblhistory.date, htblticket.slainitial, htblticket.slaresolved, CASE WHEN htblticket.resolvecalc = 1 THEN 1 ELSE 0 END AS reso \r\n                        FROM htblticket INNER JOIN htblhistory ON htblticket.ticketid = htblhistory.ticketid\r\n                        WHERE (htblhistory.ticketstateid = 1) AND (htblhistory.typeid = 1 OR htblhistory.typeid = 30) AND \r\n                        htblhistory.ticketid = @p1 ORDER BY htblticket.date DESC", DB.NewDBParameter("@p1", ticketid));
                // When neither query returns a row, html stays empty, and that empty string is
                // still cached below.
                if ((initial.Rows.Count > 0)||(resolved.Rows.Count>0)) {
                    // Any failure while building, such as casting a DBNull date column, resets
                    // html to empty instead of throwing.
                    try {
                        html = "<dl style=\"margin: 0px;\"><dd title=\"" + Tr.Do("Initial response") + "\"><img align=\"absbottom\" alt=\"\" src=\"" + General.PathPrefix() + "images/clock-select.png\"/>&nbsp;";
                        if (initial.Rows.Count > 0) {
                            // diff is deadline minus event time. A positive value means the
                            // deadline was met with time to spare and is shown green. A negative
                            // value is shown red with a "- " prefix.
                            TimeSpan diff = (DateTime)initial.Rows[0]["slainitial"] - (DateTime)initial.Rows[0]["date"];
                            html += "<span style=\"color: #" + (diff < new TimeSpan(0) ? "ff0000" : "55aa55") + "\">" + (diff < new TimeSpan(0) ? "- " : " ");
                            // The magnitude is split into whole days, hours and minutes. For
                            // example, 1 day 2 h 5 m gives days=1, hours=26-24=2 and
                            // mins=1565-120-1440=5, so the text is "1d 2h 5m ". Zero parts are
                            // omitted, so a gap under a minute shows only the sign.
                            int days = (int)Math.Floor(diff.Duration().TotalDays), hours = (int)Math.Floor(diff.Duration().TotalHours) - days * 24, mins = (int)Math.Floor(diff.Duration().TotalMinutes) - hours * 60 - days * 24 * 60;
                            html += (days > 0 ? days + "d " : "") + (hours > 0 ? hours + "h " : "") + (mins > 0 ? mins + "m " : "") + "</span>";
                        } else { html += "?"; }
                        html += "</dd><dd title=\"" + Tr.Do("Resolved") + "\"><img align=\"absbottom\" alt=\"\" src=\"" + General.PathPrefix() + "images/clock-select-remain.png\"/>&nbsp;";
            if (resolved.Rows.Count>0) {
                // With reso "1", slaresolved is an absolute deadline. Otherwise slaresolved is
                // read as a duration counted from 1900-01-01 and added to slainitial. For example,
                // 1900-01-03 12:00 adds 2.5 days to the initial deadline.
                TimeSpan diff = (resolved.Rows[0]["reso"].ToString() == "1" ? (DateTime)resolved.Rows[0]["slaresolved"] : ((DateTime)resolved.Rows[0]["slainitial"]).Add((DateTime)resolved.Rows[0]["slaresolved"] - new DateTime(1900, 1, 1))) - (DateTime)resolved.Rows[0]["date"];
                html += "<span style=\"color: #" + (diff < new TimeSpan(0) ? "ff0000" : "55aa55") + "\">" + (diff < new TimeSpan(0) ? "- " : " ");
                int days = (int)Math.Floor(diff.Duration().TotalDays), hours = (int)Math.Floor(diff.Duration().TotalHours) - days * 24, mins = (int)Math.Floor(diff.Duration().TotalMinutes) - hours * 60 - days * 24 * 60;
                html += (days > 0 ? days + "d " : "") + (hours > 0 ? hours + "h " : "") + (mins > 0 ? mins + "m " : "") + "</span>";
            } else { html += "?"; }
                        html += "</dd></dl>";
                    } catch { html = ""; }
                }

                // Remove-then-add replaces any entry another request stored while the queries ran,
                // so the latest computation wins for this timestamp.
                bool writeTaken=false; object writeLock = null;
                try { Monitor.Enter(writeLock = ctx.Application["lock_ticketSLAfinals"], ref writeTaken);
                    if (((Dictionary<int, string[]>)ctx.Application["ticketSLAfinals"]).ContainsKey(ticketid)) { ((Dictionary<int, string[]>)ctx.Application["ticketSLAfinals"]).Remove(ticketid); }
                    ((Dictionary<int, string[]>)ctx.Application["ticketSLAfinals"]).Add(ticketid, new string[] { updated.ToString(CultureInfo.InvariantCulture), html });
                } finally { if (writeTaken) { Monitor.Exit(writeLock); } }
            }
            return html;
        }

        /// <summary>
        /// Merges user "id" into the first user in comma-separated "clientid"; later ids in that
        /// list are not used. It repoints history, ticket, note and relation references, deletes
        /// the source user, flags affected history for search reindexing (luceneadded = 0), and
        /// carries the source email over when the target has none.
        /// </summary>
        private static void MergeWithADUser()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext ctx = HttpContext.Current;
            JsReturnObject jso = new JsReturnObject();
            try
            {
                // An empty clientid leaves no entries, so toIds[0] throws and the error reaches
                // the client as JSON.
                string[] toIds = ctx.Request["clientid"].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                int fromId = int.Parse(ctx.Request["id"]);
                DataTable toMail = DB.ExecuteDataset("SELECT htblusers.email uem FROM htblusers WHERE htblusers.userid = @p1", DB.NewDBParameter("@p1", toIds[0]));
                string mail = "";
                // Both names are read before the delete below, so the audit message can still name
                // the removed user.
                string fromName = Utils.FixDbNull<string>(DB.ExecuteScalar("Select name from htblUsers  where userid = @userid", DB.NewDBParameter("@userid", fromId)));
                string toName = Utils.FixDbNull<string>(DB.ExecuteScalar("Select name from htblUsers  where userid = @userid", DB.NewDBParameter("@userid", toIds[0])));
                // The source email has to be captured here because the source row is deleted
                // before the target is updated.
                if (toMail.Rows[0][0].ToString() == "") { mail = DB.ExecuteScalar("SELECT email FROM htblusers WHERE userid = @p1", DB.NewDBParameter("@p1", fromId)).ToString(); }
                // Three separate updates are needed because a history row can reference a user in
                // userid, userid2 or userid3.
                DB.ExecuteNonQuery("UPDATE htblhistory SET userid = @p1, luceneadded = 0 WHERE userid = @p2", DB.NewDBParameter("@p1", toIds[0]), DB.NewDBParameter("@p2", fromId));
                DB.ExecuteNonQuery("UPDATE htblhistory SET userid2 = @p1, luceneadded = 0 WHERE userid2 = @p2", DB.NewDBParameter("@p1", toIds[0]), DB.NewDBParameter("@p2", fromId));
                DB.ExecuteNonQuery("UPDATE htblhistory SET userid3 = @p1, luceneadded = 0 WHERE userid3 = @p2", DB.NewDBParameter("@p1", toIds[0]), DB.NewDBParameter("@p2", fromId));
                DB.ExecuteNonQuery("UPDATE htblticket SET fromuserid = @p1 WHERE fromuserid = @p2", DB.NewDBParameter("@p1", toIds[0]), DB.NewDBParameter("@p2", fromId));
                DB.ExecuteNonQuery("UPDATE htblnotes SET userid = @p1 WHERE userid = @p2", DB.NewDBParameter("@p1", toIds[0]), DB.NewDBParameter("@p2", fromId));
                DB.ExecuteNonQuery("UPDATE htblticket SET userid_lastnote = @p1 WHERE userid_lastnote= @p2", DB.NewDBParameter("@p1", toIds[0]), DB.NewDBParameter("@p2", fromId));
                DB.ExecuteNonQuery("UPDATE htblticketuserrelation SET userid = @p1 WHERE userid = @p2", DB.NewDBParameter("@p1", toIds[0]), DB.NewDBParameter("@p2", fromId));
                DB.ExecuteNonQuery("DELETE FROM htblusers WHERE userid = @p1", DB.NewDBParameter("@p1", fromId));
                // After the reassignment, this marks for reindexing every history row of any
                // ticket the target authors, is related to, or has notes on.
                DB.ExecuteNonQuery("UPDATE htblhistory SET luceneadded = 0 WHERE htblhistory.ticketid in (SELECT ticketid FROM htblticket WHERE fromuserid = @p1) OR \r\n                                    htblhistory.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @p1) OR \r\n                                    htblhistory.ticketid IN (SELECT ticketid FROM htblnotes WHERE userid = @p1)", DB.NewDBParameter("@p1", toIds[0]));
                // The email copy happens only when the target had no email of its own.
                if (mail != "") { DB.ExecuteNonQuery("UPDATE htblusers SET email = @p1 WHERE userid = @p2", DB.NewDBParameter("@p1", mail), DB.NewDBParameter("@p2", toIds[0])); }

                AuditLog.Log(1, "Merged user '" + fromName + "' with AD user '" + toName + "'. (Users)", User.Current());

            }
            catch (Exception ex)
            {
                // CustomException messages are reported to the client without being written to the
                // log file. Every other exception is logged too.
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                jso.Error = true;
                jso.Emsg = ex.Message;
            }
            page.Response.Write(jso.GetJson());
        }

        /// <summary>
        /// Moves all references from user "clientid" to user "id"; note this is the reverse
        /// parameter order of the merge. The source user is kept, luceneadded is not reset, and one
        /// UserTransfer history entry is added for each ticket the source had authored.
        /// </summary>
        private static void TransferFromUser()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext ctx = HttpContext.Current;
            JsReturnObject jso = new JsReturnObject();
            try
            {
                int fromId = int.Parse(ctx.Request["clientid"]);
                string fromName = Utils.FixDbNull<string>(DB.ExecuteScalar("Select name from htblUsers  where userid = @userid", DB.NewDBParameter("@userid", fromId)));
                int toId = int.Parse(ctx.Request["id"]);
                string toName = Utils.FixDbNull<string>(DB.ExecuteScalar("Select name from htblUsers  where userid = @userid", DB.NewDBParameter("@userid", toId)));
                // The source's tickets are listed before the next update repoints fromuserid;
                // afterward this query would return nothing.
                DataTable tickets = DB.ExecuteDataset("SELECT ticketid FROM htblticket WHERE fromuserid = @p1", DB.NewDBParameter("@p1", fromId));
                DB.ExecuteNonQuery("UPDATE htblticket SET fromuserid = @p1 WHERE fromuserid = @p2", DB.NewDBParameter("@p1", toId), DB.NewDBParameter("@p2", fromId));
                DB.ExecuteNonQuery("UPDATE htblhistory SET userid = @p1 WHERE userid = @p2", DB.NewDBParameter("@p1", toId), DB.NewDBParameter("@p2", fromId));
                DB.ExecuteNonQuery("UPDATE htblhistory SET userid2 = @p1 WHERE userid2 = @p2", DB.NewDBParameter("@p1", toId), DB.NewDBParameter("@p2", fromId));
                DB.ExecuteNonQuery("UPDATE htblhistory SET userid3 = @p1 WHERE userid3 = @p2", DB.NewDBParameter("@p1", toId), DB.NewDBParameter("@p2", fromId));
                DB.ExecuteNonQuery("UPDATE htblnotes SET userid = @p1 WHERE userid = @p2", DB.NewDBParameter("@p1", toId), DB.NewDBParameter("@p2", fromId));
                DB.ExecuteNonQuery("UPDATE htblticket SET userid_lastnote = @p1 WHERE userid_lastnote = @p2", DB.NewDBParameter("@p1", toId), DB.NewDBParameter("@p2", fromId));
                DB.ExecuteNonQuery("UPDATE htblticketuserrelation SET userid = @p1 WHERE userid = @p2", DB.NewDBParameter("@p1", toId), DB.NewDBParameter("@p2", fromId));

                foreach (DataRow dr in tickets.Rows)
                {
                    Dictionary<HistoryItem, object> hist = new Dictionary<HistoryItem, object>();
                    // UserID2 records the new owner and UserID3 the previous one.
                    hist.Add(HistoryItem.UserID2, toId);
                    hist.Add(HistoryItem.UserID3, fromId);
                    HistoryController.InsertHistory(HistoryType.UserTransfer, (int)(dr["ticketid"] ?? 0), hist, 0);
                }
                AuditLog.Log(1, "Copied user information from user '" + fromName + "' to user '" + toName + "'. (Users)", User.Current());

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                jso.Error = true;
                jso.Emsg = ex.Message;
                // On error the target id is echoed back in AddedRows next to the message.
                jso.AddedRows.Add(new string[] { ctx.Request["id"] });
            }
            // Clearing discards any output already buffered for this response, so only the JSON is
            // sent.
            page.Response.Clear();
            page.Response.Write(jso.GetJson());
        }

        /// <summary>
        /// Builds a relative icon path for a ticket's type. Agents get the type's own icon. Other
        /// users get the icon of the replacement type when the type's replacementid matches an
        /// existing type. Any failure, including a ticket with no row, falls back to the default
        /// layout image.
        /// </summary>
        public static string GetTicketTypeIcon(int id)
        {
            string icon;
            try
            {
                if (User.Current().IsAgent())
                {
                    icon = "helpdesk/icons/" +
                                    DB.ExecuteDataset("SELECT icon FROM htbltickettypes INNER JOIN htblticket ON htblticket.tickettypeid = htbltickettypes.tickettypeid WHERE htblticket.ticketid = @p1", true, DB.NewDBParameter("@p1", id)).Rows[0][0];
                }
                else
                {
                    icon = "helpdesk/icons/" + DB.ExecuteDataset("SELECT CASE WHEN replacement.tickettypeid IS NOT NULL THEN replacement.icon ELSE htbltickettypes.icon END as typeid \r\n                                                                    FROM htbltickettypes\r\n                                                                    INNER JOIN htblticket ON htblticket.tickettypeid = htbltickettypes.tickettypeid\r\n                                                                    LEFT JOIN htbltickettypes replacement ON replacement.tickettypeid = htbltickettypes.replacementid\r\n                                                                    WHERE htblticket.ticketid = @typeid", true, DB.NewDBParameter("@typeid", id)).Rows[0][0];
                }
            }
            catch
            {
                icon = "images/layout.png";
            }
            return icon;
        }

        /// <summary>
        /// Subscribes the current agent, with subscriber type 1, to each ticket in pipe-separated
        /// "ticks". Nothing is changed unless the user holds AlterSubscribers and has edit rights
        /// on every listed ticket.
        /// </summary>
        private static void SubscribeSelfToTickets()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext ctx = HttpContext.Current;

            JsReturnObject jso = new JsReturnObject();
            try
            {
                int agentid = User.Current().AgentID;
                int type = 1;
                // Empty segments are not removed here, so an input such as "5||9" fails int.Parse
                // and is reported as an error.
                List<int> tids = ctx.Request["ticks"].Split(new char[] { '|' }).Select(int.Parse).ToList();
                if (!User.Current().IsInRole(Enums.Permission.AlterSubscribers))
                {
                    throw new CustomException("You have no permission to alter subscribers.", "");
                }

                // All tickets are checked before any are changed, so one missing right blocks the
                // whole request.
                StringBuilder nonedits = new StringBuilder();
                bool noneditsonly = true;
                foreach (int tid in tids)
                {
                    if (!TicketController.HasEditRights(tid))
                    {
                        nonedits.Append("#" + tid + ", ");
                        noneditsonly = false;
                    }
                }
                if (!noneditsonly)
                {
                    // With rights missing on tickets 5 and 9, the message ends with "#5, #9" after
                    // the trailing separator is trimmed.
                    throw new CustomException("You have no edit rights to ticket: " + nonedits.ToString().TrimEnd(new char[] { ',', ' ' }), "");
                }

                foreach (int tid in tids)
                {
                    bool upd = false;
                    DataTable dt = DB.ExecuteDataset("SELECT subscriberid, ticketid, [type] FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2", DB.NewDBParameter("@p1", tid), DB.NewDBParameter("@p2", agentid));
                    // With no row, a subscription is inserted. A row with a different type is
                    // updated. A row already of this type is left untouched, with no history entry
                    // and no cache change.
                    if (dt.Rows.Count == 0)
                    {
                        DB.ExecuteNonQuery("INSERT htblticketsubscribers (ticketid, agentid, [type]) VALUES (@p1, @p2, @p3)",
                            DB.NewDBParameter("@p1", tid), DB.NewDBParameter("@p2", agentid), DB.NewDBParameter("@p3", type));
                        Dictionary<HistoryItem, object> hist = new Dictionary<HistoryItem, object>();
                        hist.Add(HistoryItem.AgentID2, agentid);
                        hist.Add(HistoryItem.Type, type);
                        HistoryController.InsertHistory(HistoryType.SubscriberAdded, tid, hist, 0);
                        upd = true;
                    }
                    else
                    {
                        if (type != (int.Parse(dt.Rows[0]["type"].ToString())))
                        {
                            DB.ExecuteNonQuery("UPDATE htblticketsubscribers SET [type] = @p1 WHERE subscriberid = @p2",
                                DB.NewDBParameter("@p1", type), DB.NewDBParameter("@p2", dt.Rows[0]["subscriberid"]));
                            Dictionary<HistoryItem, object> hist = new Dictionary<HistoryItem, object>();
                            hist.Add(HistoryItem.AgentID2, agentid);
                            hist.Add(HistoryItem.Type, type);
                            HistoryController.InsertHistory(HistoryType.SubscriberAdded, (int)(dt.Rows[0]["ticketid"] ?? 0), hist, 0);
                            upd = true;
                        }
                    }
                    // The current user's cached notification for the ticket is dropped only when a
                    // subscription was added or changed.
                    if (upd)
                    {
                        JsHelpdeskCache icache = User.Current().Cache;
                        icache.RemoveNotificationByTicketid(tid);
                    }
                }

            }
            catch (Exception ex)
            {
                // Unlike the user merge, every exception here is written to the log file,
                // including CustomException.
                ErrorLogging.LogToFile(ex, "");
                jso.Error = true;
                jso.Emsg = ex.Message;
            }
            page.Response.Write(jso.GetJson());
        }

        /// <summary>
        /// Deletes each ticket in pipe-separated "ids", auditing it and dropping its notifications
        /// from the current user and every cached web user, then deletes the tickets' files in one
        /// call. An exception partway leaves earlier tickets deleted and skips the file deletion.
        /// </summary>
        private static void DeleteTicketsAndFiles()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext ctx = HttpContext.Current;

            JsReturnObject jso = new JsReturnObject();
            try
            {
                List<int> tids = ctx.Request["ids"].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
                foreach (int tid in tids)
                {
                    // The subject is read before the delete so the audit entry can quote it.
                    string subject = DB.ExecuteScalar("SELECT subject FROM htblticket WHERE ticketid = @ticketid", DB.NewDBParameter("@ticketid", tid)).ToString();
                    DB.ExecuteNonQuery("DELETE FROM htblticket WHERE ticketid = @p1", DB.NewDBParameter("@p1", tid));
                    AuditLog.Log(3, "Deleted ticket #" + tid + ": " + subject + ".", tid, User.Current());
                    // Every cached web user has both its ticket notification and its unassigned
                    // notification for this ticket removed.
                    Dictionary<string, WebUser> users = (Dictionary<string, WebUser>)(CacheController.GetFromCache(CacheItem.WebUsers));
                    JsHelpdeskCache icache = User.Current().Cache;
                    icache.RemoveNotificationByTicketid(tid);
                    foreach (WebUser wu in users.Values)
                    {
                        wu.Cache.RemoveNotificationByTicketid(tid);
                        wu.Cache.RemoveUnassignedNotification(tid);
                    }
                }
                // Files are removed only after every ticket row in the list was deleted without
                // error.
                GARTATRO.CF.CustomForm.DeleteTicketFiles(tids.ToArray());
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                jso.Error = true;
                jso.Emsg = ex.Message;
            }
            page.Response.Write(jso.GetJson());
        }
    }
}
