/*
 * Persists a helpdesk user's open filter tabs to the database and handles request-driven ticket
 * actions: acknowledging notifications, closing a ticket, marking it as spam, and changing the
 * state of one or more tickets. The action methods read their arguments from the current
 * HttpContext request and write a JsReturnObject as JSON to the response, putting any exception
 * message into its Emsg/Error fields. The ticket actions share one sequence: update htblticket,
 * record history through HistoryController, and add a closing note when the ticket is closed. They
 * then drop the ticket from the session's "opentickets" OrderedDictionary under the session lock
 * object and clear the user's cached notifications for it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Text;
using System.Data.SqlClient;
using System.Web.Services;
using System.Web.Services.Protocols;
using GARTATRO.WS.Exclude;
using GARTATRO.Controllers;
using GARTATRO.Exceptions;
using GARTATRO.Enums;
using GARTATRO.WS;
using GARTATRO.Models;
using System.Net.Mail;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions2
    {
        /// <summary>
        /// State id that stands for a closed ticket in htblticket.ticketstateid; closeTicket_ and
        /// spamTicket_ write the same value as a literal 1.
        /// </summary>
        private const int ClosedTicketStateId = 1;

        /// <summary>
        /// Rewrites all saved filter rows for the user from the in-memory tabs, so after a
        /// successful run the table mirrors the current tabs (at most 31 of them).
        /// </summary>
        public static void SaveFilterTabs(WebUser user = null)
        {
            // A null argument falls back to the user of the current request.
            WebUser _user = user ?? User.Current();
           
            try
            {
                Dictionary<int, DataRow> currentTabs;
                // The dictionary is copied under the user's TabsLock so the loops below can
                // enumerate it while other requests change the tabs; the DataRow objects
                // themselves are still shared.
                lock (_user.TabsLock)
                {
                    currentTabs = new Dictionary<int, DataRow>(_user.Tabs);
                }
                // With no tabs left, the else branch deletes every saved row for the user.
                if (currentTabs.Count > 0)
                {
                    DataTable newTabTable = new DataTable();
                    List<string> colNames = new List<string>();

                    // The column layout is taken from the first tab's table and used for every
                    // tab.
                    DataColumnCollection columns = currentTabs.First().Value.Table.Columns;

                    //columns occuring in the table
                    foreach (DataColumn column in columns)
                    {
                        // The "filters" column holds a nested DataTable of filter items; every
                        // other column is stored as a string.
                        newTabTable.Columns.Add(column.ColumnName, (column.ColumnName == "filters") ? typeof(DataTable) : typeof(String));
                        colNames.Add(column.ColumnName);
                    }
                    //ticket amount column
                    newTabTable.Columns.Add("amount", typeof(int));
                    colNames.Add("amount");

                    //rows from the dictionary are added to the bottom of the table
                    foreach (KeyValuePair<int, DataRow> currentTab in currentTabs)
                    {
                        DataRow nrow = newTabTable.NewRow();
                        foreach (DataColumn column in columns)
                        {
                            // A tab whose table lacks one of the first tab's columns gets "" for
                            // that column.
                            nrow[column.ColumnName] = (currentTab.Value.Table.Columns.Contains(column.ColumnName)) ? (currentTab.Value[column.ColumnName] ?? "") : "";
                        }
                        // The ticket count for the tab comes from the user's cache, keyed by the
                        // same int key as the tabs dictionary.
                        nrow["amount"] = _user.Cache.GetFilterAmount(currentTab.Key);
                        newTabTable.Rows.Add(nrow);
                    }

                    DataView dtView = new DataView(newTabTable);
                    // ToTable with distinct = true collapses rows that are equal in every listed
                    // column, amount included, so identical tabs are saved once.
                    newTabTable = dtView.ToTable(true, colNames.ToArray());

                    // Deleting first means the insert loop below starts from an empty set for this
                    // user.
                    string deleteSql = "DELETE FROM htblsavedcustomfilters WHERE userid = @p1";
                    DB.ExecuteDataset(deleteSql, new IDbDataParameter[]{
                        DB.NewDBParameter("@p1", _user.UserID)
                    });

                    // i counts rows already processed; because the check is i > 30, rows 0 through
                    // 30 pass, which allows 31 rows.
                    int i = 0;
                    foreach (DataRow nrow in newTabTable.Rows)
                    {
                        if (i > 30)  //because who tf needs more tabs? 
                            break;
                        i++;
                        // Each tab is serialised as one JSON object: first a row of tab settings,
                        // then one row per filter item.
                        GARTATRO.WS.Exclude.JsReturnObject json_ = new GARTATRO.WS.Exclude.JsReturnObject();
                        try
                        {
                            // Dates are written as zero-padded day and month followed by the year;
                            // for example, day 7 and month 3 become "0703" plus the year.
                            // Unparsable dates become "". The array position of each field is what
                            // readers of the saved JSON rely on.
                            json_.AddedRows.Add(new String[] { 
                                        nrow["filterid"].ToString(), 
                                        nrow["title"].ToString(), 
                                        nrow["flagged"].ToString(), 
                                        (DateTime.TryParse(nrow["datefrom"].ToString(), out DateTime date_) ? (((date_.Day >= 10) ? date_.Day.ToString() : ("0" + date_.Day.ToString())) + ((date_.Month >= 10) ? date_.Month.ToString() : ("0" + date_.Month)) + date_.Year.ToString()) : "") ,
                                        (DateTime.TryParse(nrow["dateto"].ToString(), out DateTime _date) ? (((_date.Day >= 10) ? _date.Day.ToString() : ("0" + _date.Day.ToString())) + ((_date.Month >= 10) ? _date.Month.ToString() : ("0" + _date.Month.ToString())) + _date.Year.ToString()) : ""),
                                        nrow["spam"].ToString(), 
                                        nrow["slaovertime"].ToString(), 
                                        nrow["assigned"].ToString(),
                                        nrow["unassigned"].ToString(),
                                        nrow["related"].ToString(),
                                        nrow["subscribed"].ToString(),
                                        nrow["top"].ToString(), 
                                        nrow["page"].ToString(), 
                                        nrow["order"].ToString(), 
                                        nrow["sort"].ToString(), 
                                        nrow["agents"].ToString(), 
                                        nrow["clients"].ToString(),
                                        nrow["search"].ToString(), 
                                        nrow["agentinit"].ToString(), 
                                        "",     //old non-functioning filter field
                                        nrow["unanswered"].ToString()
                                    });
                        }
                        catch
                        {
                        }

                        // Each nested filter row contributes a [type, itemid] pair after the
                        // settings row.
                        foreach (DataRow row in ((DataTable)nrow["filters"]).Copy().Rows)
                        {
                            json_.AddedRows.Add(new String[] { row["type"].ToString(), row["itemid"].ToString() });
                        }

                        //check if the filter is already saved
                        DataTable newtable = new DataTable();
                        // The same lookup is issued a second time if the first attempt throws; an
                        // exception from the second attempt reaches the outer handler.
                        try
                        {
                            newtable = DB.ExecuteDataset("SELECT saveid FROM htblsavedcustomfilters WHERE userid = @p1 AND filterdata = @p2", new IDbDataParameter[]{
                                    DB.NewDBParameter("@p1", _user.UserID),
                                    DB.NewDBParameter("@p2", json_.GetJson())
                                });

                        } catch (Exception ex)
                        {
                            newtable = DB.ExecuteDataset("SELECT saveid FROM htblsavedcustomfilters WHERE userid = @p1 AND filterdata = @p2", new IDbDataParameter[]{
                                    DB.NewDBParameter("@p1", _user.UserID),
                                    DB.NewDBParameter("@p2", json_.GetJson())
                                });
                        }
                        // A row is inserted only when no saved row for this user already has
                        // identical JSON, so two tabs that serialise the same way are stored once.
                        // sortorder must parse as an int or the whole save fails.
                        if (newtable.Rows.Count == 0)
                        {
                            DB.ExecuteNonQuery("INSERT htblsavedcustomfilters (userid, filterdata, sortorder, amount) VALUES (@p1,@p2,@p3,@amount)", new IDbDataParameter[]{
                                    DB.NewDBParameter("@p1", _user.UserID),
                                    DB.NewDBParameter("@p2", json_.GetJson()),
                                    DB.NewDBParameter("@p3", int.Parse(nrow["sortorder"].ToString())),
                                    DB.NewDBParameter("@amount", nrow["amount"])
                                });
                        }
                    }
                }
                else
                {
                    DB.ExecuteDataset("DELETE FROM htblsavedcustomfilters WHERE userid = @p1", new IDbDataParameter[]{
                            DB.NewDBParameter("@p1", _user.UserID)
                        });
                }
            }
            catch (Exception i)
            {
                // A CustomException was already meant for the user and is not logged again; every
                // failure is rethrown as a CustomException with a generic message.
                if (i.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(i, "");
                }
                throw new CustomException("Something went wrong with the helpdesk tabs.<br> Please refresh the page before using the helpdesk tabs again.", "");
            }
        }

        

        /// <summary>
        /// Marks notifications as seen: request field "ids" is a comma-separated list of history
        /// ids, each recorded in htblnotificationschecked for the current user.
        /// </summary>
        private static void checkNotifications_()
        {
            var context = System.Web.HttpContext.Current;
            JsReturnObject json_ = new JsReturnObject();
            try {
                if(!string.IsNullOrEmpty(context.Request["ids"])) {
                    var idstr = context.Request["ids"];
                    // All ids are parsed before any insert, so one non-numeric entry fails the
                    // whole request with an error JSON and nothing is recorded.
                    var ids = idstr.Split(',').Select(int.Parse).ToList();
                    foreach(var id in ids){
                        // A failed insert for an id is ignored, and that id's notification stays
                        // in the cache because the removal comes after the insert.
                        try{
                            DB.ExecuteNonQuery("INSERT htblnotificationschecked (userid, histid) VALUES (@p1, @p2)", new System.Data.IDbDataParameter[] {
                                DB.NewDBParameter("@p1", User.Current().UserID),
                                DB.NewDBParameter("@p2", id)
                            });
                            User.Current().Cache.RemoveNotification(id);
                        }catch { }
                    }
                }
            } catch(Exception e_) {
                json_.Error = true;
                json_.Emsg = e_.Message;
            }
            // The JSON is written whether or not an error occurred.
            context.Response.Write(json_.GetJson());
        }

        #region close ticket (changing ticket state to declared resolved)

        /// <summary>
        /// Closes ticket "id" with the free-text "reason": assigns an unassigned ticket to the
        /// acting agent, sets the closed state, logs history, and adds a closing note linked to the
        /// ticket's last email.
        /// </summary>
        private static void closeTicket_()
        {
            var context = System.Web.HttpContext.Current;
            var json_ = new GARTATRO.WS.Exclude.JsReturnObject();

            // The response is written through the handler cast to Page, so the request must be
            // served by a Page.
            var p = (Page)HttpContext.Current.Handler;

            try
            {
                int tid = int.Parse(context.Request["id"]);
                string reason = context.Request["reason"];

                DataTable dtr = DB.ExecuteDataset("SELECT agentid FROM htblticket WHERE ticketid = @p1", new IDbDataParameter[] {
                                     DB.NewDBParameter("@p1", tid)
                                 });
                // When no ticket row exists, the database steps are skipped but the ticket is
                // still removed from the session's open tickets.
                if (dtr.Rows.Count > 0)
                {
                    //set agentid according to technician setting

                    if (User.Current().IsAgent())
                    {
                        // An agentid that is empty (NULL) or "0" counts as unassigned; only then
                        // is the acting agent assigned and an AgentAssigned history row written.
                        if (dtr.Rows[0]["agentid"].ToString() == "" || dtr.Rows[0]["agentid"].ToString() == "0")
                        {
                            DB.ExecuteNonQuery("UPDATE htblticket SET agentid = @p1 WHERE ticketid=@p2", new IDbDataParameter[] {
                                            DB.NewDBParameter("@p1",User.Current().AgentID),
                                            DB.NewDBParameter("@p2",tid)
                                        });

                            Dictionary<HistoryItem, object> hist = new Dictionary<HistoryItem, object>() { 
                                                                        {HistoryItem.AgentID,User.Current().AgentID},
                                                                        {HistoryItem.AgentID2,User.Current().AgentID}
                                                                    };
                            HistoryController.InsertHistory(HistoryType.AgentAssigned, tid, hist);
                        }
                    }

                    // 1 is the closed state, the same value as ClosedTicketStateId.
                    DB.ExecuteNonQuery("UPDATE htblticket SET ticketstateid = 1 WHERE ticketid = @p1", new IDbDataParameter[] {
                                        DB.NewDBParameter("@p1",tid)
                                    });

                    // This runs before the closing note is inserted below, so the StatusChanged
                    // history points at the newest note that already existed.
                    int noteid = (int)DB.ExecuteScalar("SELECT TOP 1 htblnotes.noteid FROM htblticket JOIN htblnotes ON htblnotes.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1 ORDER BY htblnotes.date DESC", new IDbDataParameter[] {
                                        DB.NewDBParameter("@p1",tid)
                                    });

                    //insert history
                    var hist2 = new Dictionary<GARTATRO.Enums.HistoryItem, object>() {
                                            { HistoryItem.NoteID, noteid }
                                        } as Dictionary<HistoryItem, object>;
                    HistoryController.InsertHistory(HistoryType.StatusChanged, tid, hist2);

                    // The newest note with an email message id is looked up so the closing note
                    // can carry the same id; with none found, "" is stored.
                    var dt = DB.ExecuteDataset("SELECT TOP 1 emailmessageid FROM htblnotes WHERE ticketid = @p1 AND emailmessageid IS NOT NULL ORDER BY date DESC", new IDbDataParameter[] {
                                           DB.NewDBParameter("@p1",tid)
                                       });

                    // notetype 2 and servicechange 1 are the values both close paths use for the
                    // closing note. The reason is HTML-encoded and placed after the bold
                    // translated "Ticket closed" heading.
                    DB.ExecuteNonQuery("INSERT htblnotes (ticketid, userid, note, notetype, servicechange, emailmessageid) VALUES (@p1, @p2, @p3, @p4, @p5, @p6)", new IDbDataParameter[] {
                                        DB.NewDBParameter("@p1",tid), 
                                        DB.NewDBParameter("@p2",User.Current().UserID),
                                        DB.NewDBParameter("@p3","<b>"+Tr.Do(Strings.UCaseFirst("Ticket closed"), Tr.TranslationEncoding.Html)+"</b>"+System.Web.HttpUtility.HtmlEncode(reason)),
                                        DB.NewDBParameter("@p4",2),
                                        DB.NewDBParameter("@p5",1),
                                        DB.NewDBParameter("@p6",((dt.Rows.Count > 0)?dt.Rows[0][0]:"")),
                                    });

                    // Earlier "notification seen" marks for all of this ticket's history are
                    // removed, and the cached notifications for the ticket are dropped next.
                    DB.ExecuteNonQuery("DELETE FROM htblnotificationschecked WHERE histid IN (SELECT histid FROM htblhistory WHERE ticketid = @tid)", new IDbDataParameter[] {
                        DB.NewDBParameter("@tid", tid)
                    });
                    var cache2 = User.Current().Cache;
                    cache2.RemoveNotificationByTicketid(tid);
                }

                //remove ticket tab from array
                lock(context.Session["lock_opentickets"]) {
                    // The session dictionary is changed in place and stored back into the session
                    // while the shared lock object is held.
                    if (((OrderedDictionary)context.Session["opentickets"]).Contains(tid)) {
                        var opentickets = (OrderedDictionary)context.Session["opentickets"];
                        opentickets.Remove(tid);
                        context.Session["opentickets"] = opentickets;
                    }
                }
            }
            catch (Exception e_)
            {
                ErrorLogging.LogToFile(e_, "");
                json_.Error = true;
                json_.Emsg = e_.Message;
            }
            // Errors are logged and returned in the JSON instead of being thrown.
            p.Response.Write(json_.GetJson());

        }

        #endregion


        #region mark ticket as spam (changing state to resolved + tag)

        /// <summary>
        /// Marks ticket "tid" as spam by setting spam = 1 and the closed state in one update, then
        /// logs DeclaredAsSpam history and removes the ticket from session tab lists and cached
        /// notifications.
        /// </summary>
        private static void spamTicket_()
        {
            var context = System.Web.HttpContext.Current;
            var p = (Page)HttpContext.Current.Handler;
            var json = new GARTATRO.WS.Exclude.JsReturnObject();
            try
            {
                int tid = int.Parse(context.Request["tid"]);

                // Nothing here checks that the ticket exists; with an unknown id the update
                // touches no rows, and the history and cleanup steps still run.
                DB.ExecuteDataset("UPDATE htblticket SET spam = 1, ticketstateid = 1 WHERE ticketid = @p1", new IDbDataParameter[] {
                                DB.NewDBParameter("@p1", tid)
                            });

                //insert history

                Dictionary<HistoryItem, object> hist = new Dictionary<HistoryItem, object>() { 
                                                            { HistoryItem.AgentID,User.Current().AgentID }
                                                        };

                HistoryController.InsertHistory(HistoryType.DeclaredAsSpam, tid, hist);

                // "opentabs" is changed in place and not stored back, unlike "opentickets" below.
                if (context.Session["opentabs"] != null)
                {
                    var opentabs = (Dictionary<int, string>)context.Session["opentabs"];

                    if (opentabs.ContainsKey(tid))
                    {
                        opentabs.Remove(tid);
                    }
                }

                // Both session entries are checked for null before locking, because lock on a null
                // reference throws.
                if (context.Session["lock_opentickets"] != null && context.Session["opentickets"] != null)
                {


                    lock (context.Session["lock_opentickets"])
                    {
                        if (((OrderedDictionary)context.Session["opentickets"]).Contains(tid))
                        {
                            var opentickets = (OrderedDictionary)context.Session["opentickets"];
                            opentickets.Remove(tid);
                            context.Session["opentickets"] = opentickets;
                        }
                    }
                }
                var cache = User.Current().Cache;
                cache.RemoveNotificationByTicketid(tid);
                // The ticket also leaves the cached list of unassigned-ticket notifications.
                cache.RemoveUnassignedNotification(tid);

            }
            catch (Exception e_)
            {
                ErrorLogging.LogToFile(e_, "");
                json.Error = true;
                json.Emsg = e_.Message;
            }
            p.Response.Write(json.GetJson());

        }

        #endregion

        #region change ticket state

        /// <summary>
        /// Sets every ticket listed in the JSON "Change" object to the state "state". Only the
        /// dictionary keys (ticket ids) are used. All permissions are checked before any ticket is
        /// changed, and then each ticket is processed in turn.
        /// </summary>
        private static void changeTicketState_()
        {
            var context = System.Web.HttpContext.Current;
            var json_ = new GARTATRO.WS.Exclude.JsReturnObject();

            try
            {
                var strJson = context.Request["Change"];
                var ser = new System.Web.Script.Serialization.JavaScriptSerializer();
                // Keys must parse as ints; a non-numeric key fails the request before any update.
                var change = ser.Deserialize<Dictionary<string, string>>(strJson);
                var newStateId = int.Parse(context.Request["state"]);

                var t = new StringBuilder();
                var permission = true;

                // Helpdesk settings come from the first row of the application-wide "hdsetup"
                // table.
                var agentSettings = ((DataTable)context.Application["hdsetup"]).Rows[0];

                bool clientClose;
                bool.TryParse(agentSettings["clientclose"].ToString(), out clientClose);

                // A ticket the user may not change is collected rather than failing at once, so
                // the error lists every refused ticket.
                foreach (var Id in change)
                {
                    var id = int.Parse(Id.Key);
                    if (!TicketController.MayChangeState(id))
                    {
                        t.Append("#" + id + ", ");
                        permission = false;
                    }
                }
                if (!permission)
                {
                    // For refused ids 12 and 15, t is "#12, #15, "; TrimEnd strips the trailing
                    // comma and space, so the message ends ": <br/>#12, #15.". Because this is
                    // thrown before the update loop, no ticket is changed.
                    throw new CustomException(
                        Strings.UCaseFirst(Tr.Do("You aren't allowed to alter the state of the following ticket(s)", Tr.TranslationEncoding.Html) + ": <br/>" + t.ToString().TrimEnd(new char[] { ',', ' ' })) + ".", "");
                }

                // Each ticket is committed one by one, so a failure part-way leaves the earlier
                // tickets already changed.
                foreach (var Id in change)
                {
                    //when closing the ticket it should assign the ticket to the current user if it is unassigned
                    if (newStateId == ClosedTicketStateId && User.Current().IsAgent())
                    {
                        var dt = DB.ExecuteDataset("SELECT agentid FROM htblticket WHERE ticketid = @p1", new IDbDataParameter[] {
                                                DB.NewDBParameter("@p1",Id.Key)
                                            });
                        // The ticket row is assumed to exist; an empty agentid or "0" means
                        // unassigned.
                        if (dt.Rows[0]["agentid"].ToString() == "" || dt.Rows[0]["agentid"].ToString() == "0")
                        {
                            DB.ExecuteNonQuery("UPDATE htblticket SET agentid = @p1 WHERE ticketid=@p2", new IDbDataParameter[] {
                                        DB.NewDBParameter("@p1",User.Current().AgentID),
                                        DB.NewDBParameter("@p2",Id.Key)
                                    });

                            // This query runs after the assignment above and joins htblticketteam,
                            // so it returns the new agentid only when the ticket has a team row.
                            var agentId2 = DB.ExecuteScalar("SELECT htblticket.agentid FROM htblticket " +
                                                             "INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid " +
                                                             "WHERE htblticket.ticketid = @p1", new IDbDataParameter[] {
                                                                    DB.NewDBParameter("@p1",Id.Key)
                                                            }) ?? 0;
                            Dictionary<HistoryItem, object> hist = new Dictionary<HistoryItem, object>() { 
                                                                        {HistoryItem.AgentID,User.Current().AgentID},                              
                                                                        {HistoryItem.AgentID2,(int)agentId2 != 0 ? agentId2 : DBNull.Value}
                                                                    };
                            HistoryController.InsertHistory(HistoryType.AgentAssigned, int.Parse(Id.Key), hist);
                        }
                    }
                    //when closing the ticket it should post a note with state reason
                    if (newStateId == ClosedTicketStateId)
                    {
                        var dt = DB.ExecuteDataset("SELECT TOP 1 emailmessageid FROM htblnotes WHERE ticketid = @p1 AND emailmessageid IS NOT NULL ORDER BY date DESC", new IDbDataParameter[] {
                                    DB.NewDBParameter("@p1",Id.Key)
                                });

                        // Same closing note as in closeTicket_, with the reason read straight from
                        // the request field "reason".
                        DB.ExecuteNonQuery("INSERT htblnotes (ticketid, userid, note, notetype, servicechange, emailmessageid) VALUES (@p1, @p2, @p3, @p4, @p5, @p6)", new IDbDataParameter[] {
                                DB.NewDBParameter("@p1",Id.Key), 
                                DB.NewDBParameter("@p2",User.Current().UserID),
                                DB.NewDBParameter("@p3","<b>"+Tr.Do(Strings.UCaseFirst("Ticket closed"), Tr.TranslationEncoding.Html)+"</b>"+System.Web.HttpUtility.HtmlEncode(context.Request["reason"])),
                                DB.NewDBParameter("@p4",2),
                                DB.NewDBParameter("@p5",1),
                                DB.NewDBParameter("@p6",((dt.Rows.Count >0)?dt.Rows[0][0]:"")),
                        });

                        // Clears "seen" marks for every history row of the ticket being closed.
                        DB.ExecuteNonQuery("DELETE FROM htblnotificationschecked WHERE histid IN (SELECT histid FROM htblhistory WHERE ticketid = @tid)", new IDbDataParameter[] {
                        DB.NewDBParameter("@tid", Id.Key)
                    });
                    }

                    //get state id and initial or resolve due time
                    DataTable dt2 = DB.ExecuteDataset("SELECT ticketstateid, slainitial, slaresolved, resolvecalc, slabusiness FROM htblticket WHERE ticketid = @p1", new[]{
                                                DB.NewDBParameter("@p1", Id.Key)
                                            });

                    //when reopening a closed ticket the due date is moved by the time it was closed
                    if (dt2.Rows[0]["ticketstateid"].ToString() == "1" && newStateId != ClosedTicketStateId)
                    {
                        //only if a due date is actually filled in
                        if (dt2.Rows[0]["slainitial"].ToString() != "" || dt2.Rows[0]["slaresolved"].ToString() != "")
                        {
                            try
                            {
                                //get the time since the ticket was closed
                                DataRow row = DB.ExecuteDataset("SELECT TOP 1 date, GETDATE() AS datenow FROM htblhistory WHERE ticketid = @p1 AND (typeid = 30 OR typeid = 1 OR typeid = 50) AND ticketstateid = 1 ORDER BY date DESC",
                                new[]{
                                    DB.NewDBParameter("@p1", Id.Key)
                                }).Rows[0];
                                // For example, a ticket closed three hours ago gives an idleTime
                                // of three hours, which is added to one due date below.
                                TimeSpan idleTime = (DateTime)row["datenow"] - (DateTime)row["date"];

                                //add this time to the initial or resolved time, based no due date calculation
                                if (Convert.ToBoolean(dt2.Rows[0]["resolvecalc"].ToString()))
                                {
                                    DB.ExecuteNonQuery("UPDATE htblticket SET slaresolved = @p1 WHERE ticketid = @p2", new[] {
                                        DB.NewDBParameter("@p1", ((DateTime) dt2.Rows[0]["slaresolved"]).Add(idleTime)),
                                        DB.NewDBParameter("@p2", Id.Key) });
                                }
                                else
                                {
                                    DB.ExecuteNonQuery("UPDATE htblticket SET slainitial = @p1 WHERE ticketid = @p2", new[] {
                                        DB.NewDBParameter("@p1", ((DateTime) dt2.Rows[0]["slainitial"]).Add(idleTime)),
                                        DB.NewDBParameter("@p2", Id.Key) });
                                }
                            }
                            catch
                            {
                                // its not a problem 
                            }
                        }
                    }

                    // websitechange = 1 is set alongside every state change made here.
                    DB.ExecuteNonQuery("UPDATE htblticket SET ticketstateid=@p1, websitechange=1 WHERE ticketid=@p2", new IDbDataParameter[] { 
                                    DB.NewDBParameter("@p1",newStateId), 
                                    DB.NewDBParameter("@p2",Id.Key) 
                                });

                    //insert history
                    Dictionary<HistoryItem, object> stateHist = new Dictionary<HistoryItem, object>() { 
                                                            { HistoryItem.TicketStateID,newStateId },
                                                            { HistoryItem.AgentID,User.Current().AgentID } };
                    // History records the new state id and the acting agent for each ticket.
                    HistoryController.InsertHistory(HistoryType.StatusChanged, int.Parse(Id.Key), stateHist);

                    //remove ticket tab from array
                    if (newStateId == ClosedTicketStateId)
                    {
                        // Only closing removes the ticket from the session's open tickets; other
                        // states leave it open.
                        lock (context.Session["lock_opentickets"])
                        {
                            if (((OrderedDictionary)context.Session["opentickets"]).Contains(int.Parse(Id.Key)))
                            {
                                var opentickets = (OrderedDictionary)context.Session["opentickets"];
                                opentickets.Remove(int.Parse(Id.Key));
                                context.Session["opentickets"] = opentickets;
                            }
                        }
                    }

                    var cache = User.Current().Cache;
                    // Cached notifications for the ticket are dropped for every new state, not
                    // only for closing.
                    cache.RemoveNotificationByTicketid(int.Parse(Id.Key));
                }

                // One result row describes the new state: its HTML-encoded translated name, its
                // style from HelpdeskActions.GetStateStyle, and the encoded state id. An empty
                // "Change" object skips the loops and still returns this row.
                json_.AddedRows.Add((new String[] { System.Web.HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Name, context.Request["state"])),
                       HelpdeskActions.GetStateStyle(context.Request["state"]),
                       System.Web.HttpUtility.HtmlEncode(context.Request["state"])
                     }));
            }
            catch (Exception e_)
            {
                ErrorLogging.LogToFile(e_, "");
                json_.Emsg = e_.Message;
                json_.Error = true;
            }
            // The JSON goes to the response on success and on error.
            context.Response.Write(json_.GetJson());
        }


        #endregion


    }
}
