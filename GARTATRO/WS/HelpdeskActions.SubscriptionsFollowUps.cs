/*
 * Handles helpdesk requests for ticket subscribers, follow-up flags, templates, new clients,
 * ticket lookup and user-name search. Each method reads its inputs from the current HttpContext
 * request, checks a role permission or per-ticket edit rights, runs parameterized SQL through DB,
 * and logs changes with HistoryController.InsertHistory. Each ends by writing a JsReturnObject as
 * JSON to the current Page response. A caught exception is turned into Error = true plus the
 * exception message rather than being rethrown. Subscriber changes also remove the ticket's
 * notifications from the current user's JsHelpdeskCache. The multi-ticket methods check edit
 * rights on every ticket before they write anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using GARTATRO.WS.Exclude;
using System.Collections;
using System.Web.Script.Serialization;
using GARTATRO.Exceptions;
using GARTATRO.Controllers;
using GARTATRO.Enums;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Subscribes one or more agents to a single ticket with the given subscription type. It
        /// then clears that ticket's notifications from the current user's cache and replies with a
        /// JSON status.
        /// </summary>
        private static void AddSubscribers()
        {
            HttpContext current = HttpContext.Current;
            JsReturnObject jsReturnObject = new JsReturnObject();
            try
            {
                // Any field that is missing or not an integer makes int.Parse throw here, before
                // any row is written, and the catch below turns it into an error reply.
                int ticketId = int.Parse(current.Request["id"]);
                int type = int.Parse(current.Request["type"]);
                // agentid is a comma-separated list, so "3,7" gives agent IDs [3, 7]; a trailing
                // comma leaves an empty entry that fails int.Parse.
                string[] source = current.Request["agentid"].Split(',');
                IEnumerable<int> values = source.Select<string, int>(new Func<string, int>(int.Parse));
                List<int> agentIds = values.ToList<int>();
                // Without AlterSubscribers the loop is skipped silently. The notification cache is
                // still cleared and a reply without an error is sent.
                if (User.Current().IsInRole(Permission.AlterSubscribers))
                {
                    foreach (int id in agentIds)
                    {
                        // Looks for an existing row so each ticket/agent pair is inserted at most
                        // once. If agentid is "3,3", the second pass finds the row inserted by the
                        // first pass and skips it.
                        string query = "SELECT ticketid FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2";
                        IDbDataParameter[] parameters = new IDbDataParameter[]
                        {
                        DB.NewDBParameter("@p1", ticketId),
                        DB.NewDBParameter("@p2", id)
                        };
                        DataTable dataTable = DB.ExecuteDataset(query, parameters);
                        if (dataTable.Rows.Count == 0)
                        {
                            string query2 = "INSERT htblticketsubscribers (ticketid, agentid, [type]) VALUES (@p1, @p2, @p3)";
                            IDbDataParameter[] parameters2 = new IDbDataParameter[]
                            {
                            DB.NewDBParameter("@p1", ticketId),
                            DB.NewDBParameter("@p2", id),
                            DB.NewDBParameter("@p3", type)
                            };
                            DB.ExecuteNonQuery(query2, parameters2);
                            // History is written only for newly inserted rows. An agent who was
                            // already subscribed keeps the old type and gets no history entry.
                            Dictionary<HistoryItem, object> dictionary = new Dictionary<HistoryItem, object>();
                            dictionary.Add(HistoryItem.AgentID2, id);
                            dictionary.Add(HistoryItem.Type, type);
                            Dictionary<HistoryItem, object> dictionary2 = dictionary;
                            HistoryController.InsertHistory(HistoryType.SubscriberAdded, ticketId, dictionary2, 0);
                        }
                    }
                }
                // The cache is cleared even when nothing was inserted, for example when the caller
                // lacks the permission or every agent was already subscribed.
                JsHelpdeskCache cache = User.Current().Cache;
                bool lockTaken = false;
                object notificationLock = null;
                try
                {
                    notificationLock = User.Current().Cache.Notification_lock;
                    // The ref-flag overload of Monitor.Enter sets lockTaken only once the lock is
                    // actually held. Reading the lock object inside the try means a failure there
                    // still reaches the finally block safely.
                    Monitor.Enter(notificationLock, ref lockTaken);
                    cache.RemoveNotificationByTicketid(ticketId);
                }
                finally
                {
                    // Exit is called only when the lock was acquired; calling Monitor.Exit on a
                    // lock that isn't held would throw SynchronizationLockException.
                    if (lockTaken)
                    {
                        Monitor.Exit(notificationLock);
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorLogging.LogToFile(exception, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = exception.Message;
            }
            Page page = (Page)HttpContext.Current.Handler;
            page.Response.Write(jsReturnObject.GetJson());
        }
        /// <summary>
        /// Changes or removes one existing subscription, found by its subscriber ID rather than by
        /// ticket and agent. A type of 0 deletes the row; any other type replaces the stored type.
        /// </summary>
        private static void AlterSubscription()
        {
            HttpContext current = HttpContext.Current;
            JsReturnObject jsReturnObject = new JsReturnObject();
            try
            {
                int subscriberId = int.Parse(current.Request["id"]);
                int type = int.Parse(current.Request["type"]);
                if (User.Current().IsInRole(Permission.AlterSubscribers))
                {
                    // The agent and ticket are read before any change because the delete branch
                    // removes the row they come from, and both values are needed afterwards for
                    // history and the cache.
                    string query = "SELECT agentid, ticketid FROM htblticketsubscribers WHERE subscriberid = @p1";
                    IDbDataParameter[] parameters = new IDbDataParameter[]
                    {
                    DB.NewDBParameter("@p1", subscriberId)
                    };
                    DataTable dataTable = DB.ExecuteDataset(query, parameters);
                    // An unknown subscriber ID matches no row, so nothing is changed and a reply
                    // without an error is returned.
                    if (dataTable.Rows.Count > 0)
                    {
                        JsHelpdeskCache cache = User.Current().Cache;
                        // Type 0 is the removal request; every other value, negative ones
                        // included, goes to the UPDATE branch unchanged.
                        if (type == 0)
                        {
                            string query2 = "DELETE FROM htblticketsubscribers WHERE subscriberid = @p1";
                            IDbDataParameter[] parameters2 = new IDbDataParameter[]
                            {
                            DB.NewDBParameter("@p1", subscriberId)
                            };
                            DB.ExecuteNonQuery(query2, parameters2);
                            Dictionary<HistoryItem, object> dictionary = new Dictionary<HistoryItem, object>();
                            // Two agents are recorded: AgentID is the acting user and AgentID2 is
                            // the subscriber being removed.
                            dictionary.Add(HistoryItem.AgentID, User.Current().AgentID);
                            dictionary.Add(HistoryItem.AgentID2, dataTable.Rows[0]["agentid"]);
                            dictionary.Add(HistoryItem.Status, 1);
                            Dictionary<HistoryItem, object> dictionary2 = dictionary;
                            HistoryController.InsertHistory(HistoryType.Subscriberremoved, (int)(dataTable.Rows[0]["ticketid"] ?? 0), dictionary2, 0);
                            cache.RemoveNotificationByTicketid((int)dataTable.Rows[0]["ticketid"]);
                        }
                        else
                        {
                            // The new type is stored as sent, with no check against the current
                            // value. Sending the same type again still writes a
                            // Subscribertypealtered history entry.
                            string query3 = "UPDATE htblticketsubscribers SET [type] = @p1 WHERE subscriberid = @p2";
                            IDbDataParameter[] parameters3 = new IDbDataParameter[]
                            {
                            DB.NewDBParameter("@p1", type),
                            DB.NewDBParameter("@p2", subscriberId)
                            };
                            DB.ExecuteNonQuery(query3, parameters3);
                            Dictionary<HistoryItem, object> dictionary3 = new Dictionary<HistoryItem, object>();
                            dictionary3.Add(HistoryItem.AgentID, User.Current().AgentID);
                            dictionary3.Add(HistoryItem.AgentID2, dataTable.Rows[0]["agentid"]);
                            dictionary3.Add(HistoryItem.Type, type);
                            dictionary3.Add(HistoryItem.Status, 1);
                            Dictionary<HistoryItem, object> dictionary4 = dictionary3;
                            HistoryController.InsertHistory(HistoryType.Subscribertypealtered, (int)(dataTable.Rows[0]["ticketid"] ?? 0), dictionary4, 0);
                        }
                        // Reached after either branch, so the ticket's cached notifications are
                        // dropped whether the subscription was deleted or its type changed.
                        cache.RemoveNotificationByTicketid((int)dataTable.Rows[0]["ticketid"]);
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorLogging.LogToFile(exception, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = exception.Message;
            }
            Page page = (Page)HttpContext.Current.Handler;
            page.Response.Write(jsReturnObject.GetJson());
        }
        /// <summary>
        /// Bulk version of AddSubscribers. It applies every listed agent at one type to every
        /// ticket in a JSON object. Existing subscriptions whose type differs are updated rather
        /// than duplicated.
        /// </summary>
        private static void AddSubscribersToTickets()
        {
            HttpContext current = HttpContext.Current;
            JsReturnObject jsReturnObject = new JsReturnObject();
            try
            {
                string[] source = current.Request["agentid"].Split(',');
                IEnumerable<int> values = source.Select<string, int>(new Func<string, int>(int.Parse));
                List<int> agentIds = values.ToList<int>();
                int type = int.Parse(current.Request["type"]);
                JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();
                // The request field name comes from Tr.Do. The JSON object's keys are ticket IDs
                // as strings; its values are never read.
                Dictionary<string, string> dictionary = javaScriptSerializer.Deserialize<Dictionary<string, string>>(current.Request[Tr.Do("Ok", Tr.TranslationEncoding.None)]);
                // Unlike AddSubscribers, a missing AlterSubscribers permission is reported as an
                // error instead of being skipped.
                if (!User.Current().IsInRole(Permission.AlterSubscribers))
                {
                    throw new CustomException("You have no permission to alter subscribers.", "");
                }
                StringBuilder stringBuilder = new StringBuilder();
                bool flag = true;
                // Edit rights are checked for every ticket before any write, so a batch where one
                // ticket fails changes none of them.
                foreach (KeyValuePair<string, string> pair in dictionary)
                {
                    int parameter = int.Parse(pair.Key);
                    if (!TicketController.HasEditRights(parameter))
                    {
                        stringBuilder.Append("#" + parameter + ", ");
                        flag = false;
                    }
                }
                if (!flag)
                {
                    // TrimEnd drops the trailing separator. If tickets 5 and 9 fail, the builder
                    // holds "#5, #9, " and the message ends "ticket: #5, #9".
                    throw new CustomException("You have no edit rights to ticket: " + stringBuilder.ToString().TrimEnd(new char[]
                    {
                    ',',
                    ' '
                    }), "");
                }
                // Runs once per ticket and agent pair: two tickets and three agents give six
                // lookups, each followed by an insert, an update or nothing.
                foreach (KeyValuePair<string, string> keyValuePair in dictionary)
                {
                    foreach (int id in agentIds)
                    {
                        // subscriberid and type are read so that an existing row can be compared
                        // with the requested type and updated by its key.
                        string query = "SELECT subscriberid, ticketid, [type] FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2";
                        IDbDataParameter[] parameters = new IDbDataParameter[]
                        {
                        DB.NewDBParameter("@p1", keyValuePair.Key),
                        DB.NewDBParameter("@p2", id)
                        };
                        DataTable dataTable = DB.ExecuteDataset(query, parameters);
                        if (dataTable.Rows.Count == 0)
                        {
                            string query2 = "INSERT htblticketsubscribers (ticketid, agentid, [type]) VALUES (@p1, @p2, @p3)";
                            IDbDataParameter[] parameters2 = new IDbDataParameter[]
                            {
                            DB.NewDBParameter("@p1", keyValuePair.Key),
                            DB.NewDBParameter("@p2", id),
                            DB.NewDBParameter("@p3", type)
                            };
                            DB.ExecuteNonQuery(query2, parameters2);
                            Dictionary<HistoryItem, object> dictionary2 = new Dictionary<HistoryItem, object>();
                            dictionary2.Add(HistoryItem.Type, type);
                            dictionary2.Add(HistoryItem.AgentID2, id);
                            Dictionary<HistoryItem, object> dictionary3 = dictionary2;
                            HistoryController.InsertHistory(HistoryType.SubscriberAdded, int.Parse(keyValuePair.Key), dictionary3, 0);
                        }
                        else if (type != int.Parse(dataTable.Rows[0]["type"].ToString()))
                        {
                            string query3 = "UPDATE htblticketsubscribers SET [type] = @p1 WHERE subscriberid = @p2";
                            IDbDataParameter[] parameters3 = new IDbDataParameter[]
                            {
                            DB.NewDBParameter("@p1", type),
                            DB.NewDBParameter("@p2", dataTable.Rows[0]["subscriberid"])
                            };
                            DB.ExecuteNonQuery(query3, parameters3);
                            Dictionary<HistoryItem, object> dictionary4 = new Dictionary<HistoryItem, object>();
                            dictionary4.Add(HistoryItem.AgentID2, id);
                            dictionary4.Add(HistoryItem.Type, type);
                            Dictionary<HistoryItem, object> dictionary5 = dictionary4;
                            // A type change here is logged as SubscriberAdded too, not as
                            // Subscribertypealtered as in AlterSubscription.
                            HistoryController.InsertHistory(HistoryType.SubscriberAdded, (int)(dataTable.Rows[0]["ticketid"] ?? 0), dictionary5, 0);
                        }
                        // Runs for every pair, including pairs that needed no change, so one
                        // ticket's notifications are removed once per agent.
                        JsHelpdeskCache cache = User.Current().Cache;
                        cache.RemoveNotificationByTicketid(int.Parse(keyValuePair.Key));
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorLogging.LogToFile(exception, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = exception.Message;
            }
            Page page = (Page)HttpContext.Current.Handler;
            page.Response.Write(jsReturnObject.GetJson());
        }
        /// <summary>
        /// Sets or clears the follow-up flag and due date on one ticket, using a day offset from
        /// the length field.
        /// </summary>
        private static void SetFollowUp()
        {
            HttpContext current = HttpContext.Current;
            JsReturnObject jsReturnObject = new JsReturnObject();
            try
            {
                // Encoding of length: -3 clears the flag. Other negative values set the flag with
                // the fixed date parsed below. Zero or more sets the flag with a date that many
                // days after today.
                int customerFollowup = int.Parse(current.Request["length"]);
                int num = int.Parse(current.Request["id"]);
                // Edit rights are checked before the UPDATE, so a refused ticket is left unchanged
                // and the reply carries the ticket number.
                if (!TicketController.HasEditRights(num))
                {
                    throw new CustomException("You have no edit rights to ticket: #" + num, "");
                }
                string query = "UPDATE htblticket SET flagged = @p1, flaggeddate = @p2 WHERE ticketid = @p3";
                IDbDataParameter[] parameters = new IDbDataParameter[]
                {
                DB.NewDBParameter("@p1", (customerFollowup == -3) ? 0 : 1),
                DB.NewDBParameter("@p3", num),
                DB.NewDBParameter("@p2", (customerFollowup > -1) ? ((object)new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0).AddDays((double)customerFollowup)) : ((object)DateTime.Parse("1900-01-01 00:00:00.000")))
                };
                DB.ExecuteNonQuery(query, parameters);
                Dictionary<HistoryItem, object> dictionary = new Dictionary<HistoryItem, object>();
                dictionary.Add(HistoryItem.AgentID, User.Current().AgentID);
                // Action repeats the flagged value written above, and Type keeps the raw length,
                // so the history entry can be matched back to the option chosen.
                dictionary.Add(HistoryItem.Action, (customerFollowup == -3) ? 0 : 1);
                dictionary.Add(HistoryItem.Type, customerFollowup);
                dictionary.Add(HistoryItem.Status, 1);
                Dictionary<HistoryItem, object> dictionary2 = dictionary;
                HistoryController.InsertHistory(HistoryType.Flagged, num, dictionary2, 0);
            }
            catch (Exception exception)
            {
                ErrorLogging.LogToFile(exception, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = exception.Message;
            }
            Page page = (Page)HttpContext.Current.Handler;
            page.Response.Write(jsReturnObject.GetJson());
        }
        /// <summary>
        /// Same as SetFollowUp, except the offset comes from custfol and the ticket is always
        /// flagged.
        /// </summary>
        private static void SetCustomFollowUp()
        {
            HttpContext current = HttpContext.Current;
            JsReturnObject jsReturnObject = new JsReturnObject();
            try
            {
                int customerFollowup = int.Parse(current.Request["custfol"]);
                int num = int.Parse(current.Request["id"]);
                if (!TicketController.HasEditRights(num))
                {
                    throw new CustomException("You have no edit rights to ticket: #" + num, "");
                }
                string query = "UPDATE htblticket SET flagged = @p1, flaggeddate = @p2 WHERE ticketid = @p3";
                IDbDataParameter[] parameters = new IDbDataParameter[]
                {
                DB.NewDBParameter("@p1", 1),
                DB.NewDBParameter("@p3", num),
                DB.NewDBParameter("@p2", (customerFollowup > -1) ? ((object)new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0).AddDays((double)customerFollowup)) : ((object)DateTime.Parse("1900-01-01 00:00:00.000")))
                };
                DB.ExecuteNonQuery(query, parameters);
                Dictionary<HistoryItem, object> dictionary = new Dictionary<HistoryItem, object>();
                dictionary.Add(HistoryItem.AgentID, User.Current().AgentID);
                // Action is always 1 to match the flagged value written above.
                dictionary.Add(HistoryItem.Action, 1);
                dictionary.Add(HistoryItem.Type, customerFollowup);
                dictionary.Add(HistoryItem.Status, 1);
                Dictionary<HistoryItem, object> dictionary2 = dictionary;
                HistoryController.InsertHistory(HistoryType.Flagged, num, dictionary2, 0);
            }
            catch (Exception exception)
            {
                ErrorLogging.LogToFile(exception, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = exception.Message;
            }
            Page page = (Page)HttpContext.Current.Handler;
            page.Response.Write(jsReturnObject.GetJson());
        }
        /// <summary>
        /// Applies the SetFollowUp rules to several tickets given as a pipe-separated list.
        /// </summary>
        private static void SetFollowUpOnTickets()
        {
            HttpContext current = HttpContext.Current;
            JsReturnObject jsReturnObject = new JsReturnObject();
            try
            {
                int length = int.Parse(current.Request["length"]);
                // ticks uses '|' as separator, so "12|15" gives tickets 12 and 15. An empty or
                // non-numeric entry throws before any ticket is checked.
                string[] source = current.Request["ticks"].Split('|');
                IEnumerable<int> values = source.Select<string, int>(new Func<string, int>(int.Parse));
                List<int> ticketIds = values.ToList<int>();
                StringBuilder stringBuilder = new StringBuilder();
                bool flag = true;
                // Every ticket is checked first, and the refused IDs are gathered into one
                // message, so a partly refused batch writes nothing.
                foreach (int id in ticketIds)
                {
                    if (!TicketController.HasEditRights(id))
                    {
                        stringBuilder.Append("#" + id + ", ");
                        flag = false;
                    }
                }
                if (!flag)
                {
                    throw new CustomException("You have no edit rights to ticket: " + stringBuilder.ToString().TrimEnd(new char[]
                    {
                    ',',
                    ' '
                    }), "");
                }
                // Each ticket gets its own UPDATE and history entry. An exception partway through
                // leaves the tickets handled before it updated, yet the reply reports an error.
                foreach (int ticketId in ticketIds)
                {
                    string query = "UPDATE htblticket SET flagged = @p1, flaggeddate = @p2 WHERE ticketid = @p3";
                    IDbDataParameter[] parameters = new IDbDataParameter[]
                    {
                    DB.NewDBParameter("@p1", (length == -3) ? 0 : 1),
                    DB.NewDBParameter("@p3", ticketId),
                    DB.NewDBParameter("@p2", (length > -1) ? ((object)new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0).AddDays((double)length)) : ((object)DateTime.Parse("1900-01-01 00:00:00.000")))
                    };
                    DB.ExecuteNonQuery(query, parameters);
                    Dictionary<HistoryItem, object> dictionary = new Dictionary<HistoryItem, object>();
                    dictionary.Add(HistoryItem.AgentID, User.Current().AgentID);
                    dictionary.Add(HistoryItem.Action, (length == -3) ? 0 : 1);
                    dictionary.Add(HistoryItem.Type, length);
                    dictionary.Add(HistoryItem.Status, 1);
                    Dictionary<HistoryItem, object> dictionary2 = dictionary;
                    HistoryController.InsertHistory(HistoryType.Flagged, ticketId, dictionary2, 0);
                }
                // On success Emsg carries the submitted length rather than a message.
                jsReturnObject.Emsg = length.ToString();
            }
            catch (Exception exception)
            {
                ErrorLogging.LogToFile(exception, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = exception.Message;
            }
            Page page = (Page)HttpContext.Current.Handler;
            page.Response.Write(jsReturnObject.GetJson());
        }
        /// <summary>
        /// Applies SetCustomFollowUp to several tickets whose IDs are the keys of a JSON object.
        /// Every ticket is flagged with the date from the custfol offset.
        /// </summary>
        private static void SetCustomFollowUpOnTickets()
        {
            HttpContext current = HttpContext.Current;
            JsReturnObject jsReturnObject = new JsReturnObject();
            try
            {
                int value = int.Parse(current.Request["custfol"]);
                JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();
                // Same request field and JSON shape as in AddSubscribersToTickets: keys are ticket
                // IDs as strings, and values are ignored.
                Dictionary<string, string> dictionary = javaScriptSerializer.Deserialize<Dictionary<string, string>>(current.Request[Tr.Do("Ok", Tr.TranslationEncoding.None)]);
                StringBuilder stringBuilder = new StringBuilder();
                bool flag = true;
                foreach (KeyValuePair<string, string> pair in dictionary)
                {
                    int parameter = int.Parse(pair.Key);
                    // int.Parse on each key also rejects a non-numeric key here, before any update
                    // runs.
                    if (!TicketController.HasEditRights(parameter))
                    {
                        stringBuilder.Append("#" + parameter + ", ");
                        flag = false;
                    }
                }
                if (!flag)
                {
                    throw new CustomException("You have no edit rights to ticket: " + stringBuilder.ToString().TrimEnd(new char[]
                    {
                    ',',
                    ' '
                    }), "");
                }
                foreach (KeyValuePair<string, string> keyValuePair in dictionary)
                {
                    string query = "UPDATE htblticket SET flagged = @p1, flaggeddate = @p2 WHERE ticketid = @p3";
                    IDbDataParameter[] parameters = new IDbDataParameter[]
                    {
                    DB.NewDBParameter("@p1", 1),
                    DB.NewDBParameter("@p3", keyValuePair.Key),
                    DB.NewDBParameter("@p2", (value > -1) ? ((object)new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0).AddDays((double)value)) : ((object)DateTime.Parse("1900-01-01 00:00:00.000")))
                    };
                    DB.ExecuteNonQuery(query, parameters);
                    Dictionary<HistoryItem, object> dictionary2 = new Dictionary<HistoryItem, object>();
                    dictionary2.Add(HistoryItem.AgentID, User.Current().AgentID);
                    dictionary2.Add(HistoryItem.Action, 1);
                    dictionary2.Add(HistoryItem.Type, value);
                    dictionary2.Add(HistoryItem.Status, 1);
                    Dictionary<HistoryItem, object> dictionary3 = dictionary2;
                    HistoryController.InsertHistory(HistoryType.Flagged, int.Parse(keyValuePair.Key), dictionary3, 0);
                }
                // On success Emsg holds the custfol value, the same way SetFollowUpOnTickets
                // returns its length.
                jsReturnObject.Emsg = value.ToString();
            }
            catch (Exception exception)
            {
                ErrorLogging.LogToFile(exception, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = exception.Message;
            }
            Page page = (Page)HttpContext.Current.Handler;
            page.Response.Write(jsReturnObject.GetJson());
        }
        /// <summary>
        /// Creates a template from a title, body and category. It saves uploaded and inline
        /// attachments against the new template ID, rewrites links in the body, stores the
        /// rewritten body and refreshes the TemplateController copy.
        /// </summary>
        private static void AddTemplate()
        {
            HttpContext current = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject jsReturnObject = new JsReturnObject();
            // callerParentTable holds the template body from the text field. It is later passed by
            // ref to ModifyLinks and rewritten in place.
            string callerParentTable = current.Request["text"];
            string text = current.Request["name"];
            // The category is parsed before the try block, so a missing or non-numeric category
            // throws out of the method and no JSON reply is written.
            int categoryId = int.Parse(current.Request["category"]);
            HttpFileCollection files = current.Request.Files;
            try
            {
                // Titles longer than 100 characters are rejected before any write. A missing name
                // field leaves text null, and the resulting NullReferenceException is reported
                // through the catch.
                if (text.Length > 100)
                {
                    throw new CustomException(Tr.Do("Please enter a shorter title. (Maximum 100 characters)", Tr.TranslationEncoding.Html), "");
                }
                for (int i = 0; i < files.Count; i++)
                {
                    // File inputs left empty arrive with an empty FileName and are skipped.
                    if (files[i].FileName != "")
                    {
                        // The extension is lowercased before the lookup, so "Report.PDF" is
                        // checked as ".pdf".
                        string text2 = Path.GetExtension(files[i].FileName).ToLower();
                        if (!General.AllowedExtensions.Contains(text2))
                        {
                            throw new CustomException("Extension '" + text2 + "' is not allowed as attachment.", "");
                        }
                    }
                }
                // Inline attachments are numbered from 1 up to the inlineattachments count, so a
                // count of 2 checks inlineattachmentname1 and inlineattachmentname2. The count is
                // parsed again on each pass.
                for (int j = 1; j <= int.Parse(current.Request["inlineattachments"]); j++)
                {
                    string text3 = Path.GetExtension(current.Request["inlineattachmentname" + j]);
                    // Names with no extension pass; only a non-blank extension that is absent from
                    // AllowedExtensions is refused.
                    if (!string.IsNullOrWhiteSpace(text3) && !General.AllowedExtensions.Contains(text3))
                    {
                        throw new CustomException("Extension '" + text3 + "' is not allowed as attachment.", "");
                    }
                }
                // The row is inserted with the unmodified body first, because the new template ID
                // is needed to save attachments and rewrite links.
                string query = "INSERT htbltemplates (name,text,categoryid) VALUES(@p1,@p2,@p3)";
                IDbDataParameter[] parameters = new IDbDataParameter[]
                {
                DB.NewDBParameter("@p1", text),
                DB.NewDBParameter("@p2", callerParentTable),
                DB.NewDBParameter("@p3", categoryId)
                };
                int newId;
                DB.ExecuteInsert(query, out newId, parameters);
                List<string[]> addedRows = jsReturnObject.AddedRows;
                // The reply row is [newId, title, categoryId] as strings.
                string[] parameter = new string[]
                {
                newId.ToString(),
                text,
                categoryId.ToString()
                };
                addedRows.Add(parameter);
                TextType textType = TextType.Template;
                Dictionary<TextAttachments, object> dictionary = new Dictionary<TextAttachments, object>();
                dictionary.Add(TextAttachments.FileCollection, current.Request.Files);
                // The inline count is parsed a further time here from the same request field used
                // in the validation loop.
                dictionary.Add(TextAttachments.Inline, int.Parse(current.Request["inlineattachments"]));
                GlobalActions.SaveTextAttachments(textType, dictionary, newId);
                // ModifyLinks can change the body text, which is why the body is written again by
                // the UPDATE that follows.
                GlobalActions.ModifyLinks(ref callerParentTable, TextType.Template, newId);
                string query2 = "UPDATE htbltemplates SET text = @p1 WHERE templateid = @p2";
                IDbDataParameter[] parameters2 = new IDbDataParameter[]
                {
                DB.NewDBParameter("@p1", callerParentTable),
                DB.NewDBParameter("@p2", newId)
                };
                DB.ExecuteNonQuery(query2, parameters2);
                TemplateController.UpdateTemplate(newId);
            }
            catch (Exception ex2)
            {
                // The exact type comparison means only plain CustomException validation errors are
                // left out of the log file. Subclasses and other exceptions are logged.
                if (ex2.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex2, "");
                }
                jsReturnObject.Emsg = ex2.Message;
                jsReturnObject.Error = true;
            }
            page.Response.Write(jsReturnObject.GetJson());
        }
        /// <summary>
        /// Creates a client user from form fields, guarded by a checksum over name and email. It
        /// moves a temporary picture into place and replies with the new row, or with the original
        /// value on failure.
        /// </summary>
        private static void CreateClient()
        {
            HttpContext current = HttpContext.Current;
            JsReturnObject jsReturnObject = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            try
            {
                string name = current.Request["name"];
                string email = current.Request["email"];
                string description = current.Request["description"];
                string address = current.Request["address"];
                string telephone = current.Request["telephone"];
                string mobile = current.Request["mobile"];
                string fax = current.Request["fax"];
                string company = current.Request["company"];
                string department = current.Request["department"];
                // New clients get the ID of the default language from TranslationController.
                int id = TranslationController.GetDefaultLanguage().Id;
                // An empty name or a failed checksum skips creation without any exception. The
                // reply then has neither an error nor an added row.
                if (name != "" && General.ValidChecksum(current.Request["chksm"], name + email))
                {
                    DataTable dataTable = DB.ExecuteDataset("SELECT * FROM htblusers WHERE email = @email", new IDbDataParameter[]
                    {
                    DB.NewDBParameter("@email", email)
                    });
                    // An existing user with the same email stops creation. ErrorType is set before
                    // the throw so the catch block keeps it in the reply.
                    if (dataTable.Rows.Count > 0)
                    {
                        jsReturnObject.ErrorType = "known";
                        throw new CustomException("This email is already in use!", "");
                    }
                    // The placeholder names skip some numbers, but each one used in VALUES has a
                    // matching parameter, and num receives the new user ID.
                    DB.ExecuteInsert("INSERT INTO htblUsers(name, email, description, address, telephone, mobile, fax, company, department, language) VALUES(@p1,@p3,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12)", out int num, new IDbDataParameter[]
                    {
                    DB.NewDBParameter("@p1", name),
                    DB.NewDBParameter("@p3", email),
                    DB.NewDBParameter("@p5", description),
                    DB.NewDBParameter("@p6", address),
                    DB.NewDBParameter("@p7", telephone),
                    DB.NewDBParameter("@p8", mobile),
                    DB.NewDBParameter("@p9", fax),
                    DB.NewDBParameter("@p10", company),
                    DB.NewDBParameter("@p11", department),
                    DB.NewDBParameter("@p12", id)
                    });
                    // The picture file name depends on the new ID, so img can only be set after
                    // the insert, e.g. ID 42 gives "42.jpg".
                    DB.ExecuteNonQuery("UPDATE htblusers SET img = @p1 WHERE userid = @p2", new IDbDataParameter[]
                    {
                    DB.NewDBParameter("@p1", num + ".jpg"),
                    DB.NewDBParameter("@p2", num)
                    });
                    // Name and email are HTML-encoded for the reply row; the database keeps the
                    // raw values.
                    string[] parameter = new string[]
                    {
                    num.ToString(),
                    HttpUtility.HtmlEncode(name),
                    HttpUtility.HtmlEncode(email)
                    };
                    try
                    {
                        // The temp picture is keyed by the current user's ID and copied over any
                        // file already at the new user's name before it is deleted.
                        string text = current.Server.MapPath("~/helpdesk/pictures\\" + num + ".jpg");
                        string path = current.Server.MapPath("~/helpdesk/pictures\\" + User.Current().UserID + "(temp).jpg");
                        File.Copy(path, text, true);
                        File.Delete(path);
                    }
                    catch
                    {
                    }
                    jsReturnObject.AddedRows.Add(parameter);
                    ClientController.UpdateClient(num);
                }
            }
            catch (Exception exception)
            {
                ErrorLogging.LogToFile(exception, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = exception.Message;
                // On error the reply also carries the HTML-encoded originalvalue field as its only
                // added row.
                jsReturnObject.AddedRows.Add(new string[]
                {
                HttpUtility.HtmlEncode(current.Request["originalvalue"])
                });
            }
            // Clear discards anything already buffered in the response so the JSON is the only
            // output.
            page.Response.Clear();
            page.Response.Write(jsReturnObject.GetJson());
        }
        /// <summary>
        /// Resolves a typed ticket number to a ticket ID. If the ticket was merged, it returns the
        /// ID it was merged into.
        /// </summary>
        private static void JumpToTicket()
        {
            HttpContext current = HttpContext.Current;
            JsReturnObject jsReturnObject = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            try
            {
                double num = 0.0;
                // '#', '.' and ',' are removed after trimming, so "#1.234" and "1,234" both become
                // "1234".
                string query = current.Request["ticknr"].Trim().Replace("#", "").Replace(".", "").Replace(",", "");
                // Parsing as double accepts the cleaned text; anything still not numeric,
                // including an empty string, is answered with "Invalid input".
                if (double.TryParse(query, out num))
                {
                    if (DB.ExecuteDataset("SELECT ticketid FROM htblticket WHERE ticketid = @ticketid", new IDbDataParameter[]
                    {
                    DB.NewDBParameter("@ticketid", num)
                    }).Rows.Count == 0)
                    {
                        throw new CustomException(Tr.Do("This ticket does not exist", Tr.TranslationEncoding.Html) + ".", "");
                    }
                    // Only one merge step is followed: if the target ticket was later merged
                    // again, the intermediate newtid is returned.
                    DataTable dataTable = DB.ExecuteDataset("SELECT newtid FROM htblticketmerges WHERE oldtid = @p1", new IDbDataParameter[]
                    {
                    DB.NewDBParameter("@p1", num)
                    });
                    // The resolved ID is returned in Emsg, not as an added row.
                    jsReturnObject.Emsg = ((dataTable.Rows.Count > 0) ? dataTable.Rows[0][0].ToString() : num.ToString());
                }
                else
                {
                    throw new CustomException(Tr.Do("Invalid input", Tr.TranslationEncoding.Html) + ".", "");
                }
            }
            catch (Exception exception)
            {
                ErrorLogging.LogToFile(exception, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = exception.Message;
            }
            page.Response.Clear();
            page.Response.Write(jsReturnObject.GetJson());
        }
        /// <summary>
        /// Returns user names whose name or email contains the search text. It can be limited to
        /// users who also appear in htblagents.
        /// </summary>
        private static void SearchUserNames()
        {
            HttpContext current = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject jsReturnObject = new JsReturnObject();
            string text = current.Request["srch"];
            // Only the exact value "1" turns on the agent filter; a missing or other value
            // searches all users.
            bool flag = current.Request["agent"] != null && current.Request["agent"] == "1";
            try
            {
                // The INNER JOIN keeps only users with a matching htblagents row. DISTINCT means
                // two users with the same name give one result.
                string query = "SELECT DISTINCT htblusers.name FROM htblusers " + (flag ? "INNER JOIN htblagents ON htblagents.userid = htblusers.userid " : "") + "WHERE (htblusers.name LIKE @p1 ) OR (htblusers.email LIKE @p1)";
                bool usedmt = true;
                IDbDataParameter[] parameters = new IDbDataParameter[]
                {
                DB.NewDBParameter("@p1", "%" + text + "%")
                };
                DataTable dataTable = DB.ExecuteDataset(query, usedmt, parameters);
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    // Each match is sent as a one-element row holding the name.
                    List<string[]> addedRows = jsReturnObject.AddedRows;
                    string[] parameter = new string[]
                    {
                    dataRow[0].ToString()
                    };
                    addedRows.Add(parameter);
                }
            }
            catch (Exception exception)
            {
                ErrorLogging.LogToFile(exception, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = exception.Message;
            }
            page.Response.Write(jsReturnObject.GetJson());
        }
    }
}
