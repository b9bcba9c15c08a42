/*
 * Handles helpdesk page actions. Each handler reads its inputs from the current HttpContext
 * request, works on the database through DB, and, except the base64 upload, writes a
 * JsReturnObject as JSON to the response, turning any exception into Error and Emsg rather than
 * letting it escape. Tickets can be marked as spam or not spam after edit-rights checks, with a
 * history record each time. Saving a note or ticket description checks permissions, archives the
 * previous text, stores embedded images, sanitizes the HTML, rewrites cid: image references into
 * attachment download links, logs history, refreshes cached notification subjects and may
 * auto-assign the ticket. GetAttachementInNote applies the same cid rewriting when loading a note
 * for editing, and the remaining handlers cover the form language and email, image upload previews
 * and the agent footer.
 */
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.Models;
using GARTATRO.WS.Exclude;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.UI;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Marks a batch of tickets as spam. The ids arrive pipe-separated and empty segments are
        /// dropped, so "12|15||" becomes [12, 15]. A segment that is not a number makes int.Parse
        /// throw, and the request fails before any ticket is checked. Edit rights are checked for
        /// every ticket before any update runs, so one ticket without rights blocks the whole
        /// batch.
        /// </summary>
        private static void spamtickets()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsReturnObject = new JsReturnObject();

            try
            {
                string text = context.Request["ids"];
                List<int> list = (from id in text.Split(new string[]
                {
                            "|"
                }, StringSplitOptions.RemoveEmptyEntries) select int.Parse(id)).ToList<int>();
                // Collects every ticket lacking edit rights, so the error names all of them and
                // not just the first.
                StringBuilder stringBuilder = new StringBuilder();
                bool flag = true;
                foreach (int ticketID in list)
                {
                    bool flag2 = TicketController.HasEditRights(ticketID);
                    if (!flag2)
                    {
                        stringBuilder.Append("#" + ticketID + ", ");
                        flag = false;
                    }
                }
                if (!flag)
                {
                    // TrimEnd strips the trailing separator, so "#12, #15, " becomes "#12, #15" in
                    // the message.
                    throw new CustomException("You have no edit rights to ticket: " + stringBuilder.ToString().TrimEnd(new char[]
                    {
                                ',',
                                ' '
                    }), "");
                }
                foreach (int num in list)
                {
                    // Each ticket gets its own update, history entry and cache cleanup. The spam
                    // flag is set and the state is forced to 1.
                    DB.ExecuteDataset("UPDATE htblticket SET spam = 1, ticketstateid = 1 WHERE ticketid = @p1", new IDbDataParameter[]
                    {
                                DB.NewDBParameter("@p1", num)
                    });
                    Dictionary<HistoryItem, object> dictionary = new Dictionary<HistoryItem, object>();
                    dictionary.Add(HistoryItem.AgentID, User.Current().AgentID);
                    Dictionary<HistoryItem, object> dictionary2 = dictionary;
                    HistoryController.InsertHistory(HistoryType.DeclaredAsSpam, num, dictionary2, 0);
                    // Only the current user's cached notification and unassigned entries for the
                    // ticket are removed here.
                    JsHelpdeskCache cache = User.Current().Cache;
                    cache.RemoveNotificationByTicketid(num);
                    cache.RemoveUnassignedNotification(num);
                }
            }
            catch (Exception ex)
            {
                // The CustomException from the rights check also lands here, so the client sees
                // its message in Emsg.
                ErrorLogging.LogToFile(ex, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            // Reached on both success and failure, so the client always receives a JSON reply.
            page.Response.Write(jsReturnObject.GetJson());
        }
        /// <summary>
        /// Sets the current user's email and form language. If any htblusers row already has the
        /// requested email, no email change is made. The reply row is "-2" when that row has a
        /// non-empty username and "-1" when it does not. If no row matches, the email is written to
        /// the current user with emailLock set, and the reply is "ok". The language update runs in
        /// all three cases.
        /// </summary>
        internal static void changeformlanguage()
        {
            JsReturnObject jsReturnObject = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            try
            {
                string email = context.Request["email"];
                // Parsed before any database work, so a non-numeric language fails the request
                // without changing the email.
                int value = int.Parse(context.Request["language"]);
                DataTable dataTable = DB.ExecuteDataset("SELECT * FROM htblusers WHERE email = @p1", new IDbDataParameter[]
                {
                            DB.NewDBParameter("@p1", email)
                });
                if (dataTable.Rows.Count > 0)
                {
                    if (dataTable.Rows[0]["username"].ToString() != "" && dataTable.Rows[0]["username"].ToString() != "")
                    {
                        jsReturnObject.AddedRows.Add(new string[]
                        {
                                    "-2",
                                    email
                        });
                    }
                    else
                    {
                        jsReturnObject.AddedRows.Add(new string[]
                        {
                                    "-1",
                                    email
                        });
                    }
                }
                else
                {
                    DB.ExecuteNonQuery("UPDATE htblusers SET email = @p1, emailLock = 1 WHERE userid = @p2", new IDbDataParameter[]
                    {
                                DB.NewDBParameter("@p1", email),
                                DB.NewDBParameter("@p2", User.Current().UserID)
                    });
                    jsReturnObject.AddedRows.Add(new string[]
                    {
                                "ok"
                    });
                }
                // Runs regardless of which email branch was taken above.
                DB.ExecuteNonQuery("UPDATE htblusers SET language = @language WHERE userid = @userID", new IDbDataParameter[]
                {
                            DB.NewDBParameter("@language", value),
                            DB.NewDBParameter("@userID", User.Current().UserID)
                });
                // The in-memory user is updated as well, so later code in the same session sees
                // the new language without reloading it.
                User.Current().Lang = (Language)value;
                ClientController.UpdateClient(User.Current().UserID);
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            page.Response.Write(jsReturnObject.GetJson());
        }
        /// <summary>
        /// Saves an edited note, or a ticket description when ticketdescription is true. In
        /// description mode the request id is a ticket id, and it is resolved to that ticket's
        /// notetype 3 note. Otherwise it is the note id itself.
        /// </summary>
        internal static void savenote(bool ticketdescription)
        {
            JsReturnObject jsReturnObject = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            try
            {
                int noteid = int.Parse(context.Request["id"]);
                // A missing text parameter makes Trim throw, and the catch below reports it.
                string text = context.Request["text"].Trim();
                // Collapses one trailing empty line left by the editor into a single <br>, so
                // "abc<br><br>" becomes "abc<br>". The three checks run in order on the updated
                // text, and the strict length tests leave a text that is exactly the marker
                // unchanged.
                if (text.Length > 8 && text.Substring(text.Length - 8) == "<br><br>")
                {
                    text = text.Substring(0, text.Length - 8) + "<br>";
                }
                if (text.Length > 15 && text.Substring(text.Length - 15) == "<div><br></div>")
                {
                    text = text.Substring(0, text.Length - 15) + "<br>";
                }
                if (text.Length > 11 && text.Substring(text.Length - 11) == "<p><br></p>")
                {
                    text = text.Substring(0, text.Length - 11) + "<br>";
                }
                string subject = "";
                // Defaults to an empty string. It is only used in description mode, where it
                // becomes the ticket subject.
                string text2 = context.Request["subject"] ?? "";
                if (ticketdescription)
                {
                    // Throws on Rows[0] when the ticket has no notetype 3 note, and the whole save
                    // is then reported as an error.
                    DataTable dataTable = DB.ExecuteDataset("SELECT htblticket.subject, htblnotes.noteid FROM htblticket INNER JOIN htblnotes ON htblnotes.ticketid = htblticket.ticketid\r\n                                            WHERE htblticket.ticketid = @p1 AND htblnotes.notetype = 3", new IDbDataParameter[]
                    {
                                DB.NewDBParameter("@p1", noteid)
                    });
                    // From here on noteid holds the description's note id, but the archive insert
                    // below still takes the ticket id from the raw request.
                    noteid = int.Parse(dataTable.Rows[0]["noteid"].ToString());
                    subject = dataTable.Rows[0]["subject"].ToString();
                }
                // The LEFT OUTER JOIN leaves agentid empty when the note's author has no agent
                // row, which the permission checks use to tell client notes from agent notes.
                DataTable dataTable2 = DB.ExecuteDataset("SELECT htblnotes.userid, htblagents.agentid, htblnotes.ticketid, htblnotes.notetype FROM htblnotes LEFT OUTER JOIN htblagents ON htblagents.userid = htblnotes.userid WHERE htblnotes.noteid = @p1", new IDbDataParameter[]
                {
                            DB.NewDBParameter("@p1", noteid)
                });
                // Permission cascade: each nested if is entered only when the previous rule fails,
                // and the exception is thrown only if all five fail. The rules are: an agent
                // editing a notetype 3 description with EditTicketDescription; an agent with
                // EditClientNotes on a note whose author is not an agent; an agent with
                // EditOtherAgentsNotes on any agent's note; an agent editing their own agent note;
                // any user editing a note with their own userid.
                if (!User.Current().IsAgent() || !ticketdescription || !(dataTable2.Rows[0]["notetype"].ToString() == "3") || !User.Current().IsInRole(Permission.EditTicketDescription))
                {
                    if (!User.Current().IsAgent() || !(dataTable2.Rows[0]["agentid"].ToString() == "") || !User.Current().IsInRole(Permission.EditClientNotes))
                    {
                        if (!User.Current().IsAgent() || !(dataTable2.Rows[0]["agentid"].ToString() != "") || !User.Current().IsInRole(Permission.EditOtherAgentsNotes))
                        {
                            if (!User.Current().IsAgent() || !(dataTable2.Rows[0]["agentid"].ToString() == User.Current().AgentID.ToString()))
                            {
                                if (!(dataTable2.Rows[0]["userid"].ToString() == User.Current().UserID.ToString()))
                                {
                                    throw new CustomException("You currently do not have permission to edit this note.", "");
                                }
                            }
                        }
                    }
                }
                // The current stored text is archived before it is overwritten. Descriptions go to
                // htbloldticketdata together with the old subject read earlier, and other notes go
                // to htblnotehistory.
                if (ticketdescription)
                {
                    DB.ExecuteNonQuery("INSERT htbloldticketdata (ticketid, subject, userid, description) VALUES (@p1, @p2, @p3, @p4)", new IDbDataParameter[]
                    {
                                DB.NewDBParameter("@p1", context.Request["id"]),
                                DB.NewDBParameter("@p2", subject),
                                DB.NewDBParameter("@p3", User.Current().UserID),
                                DB.NewDBParameter("@p4", DB.ExecuteScalar("SELECT note FROM htblnotes WHERE noteid = @p1", new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@p1", noteid)
                                }).ToString())
                    });
                }
                else
                {
                    DB.ExecuteNonQuery("INSERT htblnotehistory (noteid, note, userid) VALUES (@p1,@p2,@p3)", new IDbDataParameter[]
                    {
                                DB.NewDBParameter("@p1", noteid),
                                DB.NewDBParameter("@p2", DB.ExecuteScalar("SELECT note FROM htblnotes WHERE noteid = @p1", new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@p1", noteid)
                                }).ToString()),
                                DB.NewDBParameter("@p3", User.Current().UserID)
                    });
                }
                // These helpers take text by ref, so they may rewrite it in place before
                // sanitizing. Their returned image and attachment maps are saved together below
                // under the note's id.
                Dictionary<string, byte[]> dictionary = GlobalActions.ExtractDraggedImages(ref text, TextType.Note, noteid);
                Dictionary<string, string> attachementsFromOtherNotes = GlobalActions.GetAttachementsFromOtherNotes(ref text, TextType.Note, noteid);

                GlobalActions.ModifyLinks(ref text, TextType.Note, noteid);
                // Sanitizing runs after the link and image rewrites, so the stored HTML is what
                // the sanitizer produced from the rewritten text.
                string text3 = Vereyon.Web.HtmlSanitizer.SanitizeHtml(text, new string[0]);
                Dictionary<TextAttachments, object> dictionary2 = new Dictionary<TextAttachments, object>();
                dictionary2.Add(TextAttachments.Dragged, dictionary);
                dictionary2.Add(TextAttachments.FromOtherNote, attachementsFromOtherNotes);
                // Each returned key is searched for in the form Utils.CustomHtmlEncode gives,
                // because the replacement runs over the already sanitized HTML.
                Dictionary<string, string> dictionary3 = GlobalActions.SaveTextAttachments(TextType.Note, dictionary2, noteid);
                using (Dictionary<string, string>.Enumerator enumerator2 = dictionary3.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        KeyValuePair<string, string> current = enumerator2.Current;
                        text3 = text3.Replace(Utils.CustomHtmlEncode(current.Key), current.Value);
                    }
                }
                DB.ExecuteNonQuery("UPDATE htblnotes SET note = @p1 WHERE noteid = @p2", new IDbDataParameter[]
                {
                            DB.NewDBParameter("@p1", text3),
                            DB.NewDBParameter("@p2", noteid)
                });


                // Reads back what was stored, so the reply is built from the saved text rather
                // than the request text.
                string text4 = DB.ExecuteScalar("SELECT note FROM htblnotes WHERE noteid = @p2", new IDbDataParameter[]
                {
                            DB.NewDBParameter("@p2", noteid)
                }).ToString();
                text = "";
                int i = 0;
                // Rewrites each src="cid:ID" into a download link. For <img src="cid:abc">x: num
                // is 5, the closing quote is at 17 and the content id is "abc". Everything up to
                // and including src=" is copied, followed by the URL with the file uid and &nid,
                // and a closing quote. Scanning then resumes at 18, and the tail ">x" is appended
                // after the loop.
                while (true)
                {
                    int num = text4.Substring(i, text4.Length - i).IndexOf("src=\"cid:");
                    if (num <= -1)
                    {
                        break;
                    }
                    num += i;
                    int num2 = text4.Substring(num + 9).IndexOf('"') + num + 9;
                    string text5 = "";
                    try
                    {
                        // Matched on content id alone. If the lookup fails or finds no row, the
                        // uid stays empty and the link is still written with an empty fileuid.
                        text5 = DB.ExecuteDataset("select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where contentid = @p1", new IDbDataParameter[]
                        {
                                    DB.NewDBParameter("@p1", text4.Substring(num + 9, num2 - num - 9))
                        }).Rows[0][0].ToString();
                    }
                    catch
                    {
                    }
                    object prefix = text;
                    object[] array = new object[7];
                    array[0] = prefix;
                    array[1] = text4.Substring(i, num + 5 - i);
                    array[2] = "HelpdeskActions.aspx?action=getattachement&fileuid=";
                    array[3] = text5;
                    array[4] = "&nid=";
                    array[5] = noteid;
                    array[6] = "\"";
                    text = string.Concat(array);
                    i = num2 + 1;
                }
                text += text4.Substring(i, text4.Length - i);
                // The (int) cast requires the ticketid column to come back as an int.
                int ticketid = (int)DB.ExecuteScalar("SELECT ticketid FROM htblnotes WHERE noteid = @p1", new IDbDataParameter[]
                {
                            DB.NewDBParameter("@p1", noteid)
                });
                Dictionary<HistoryItem, object> dictionary4 = new Dictionary<HistoryItem, object>();
                dictionary4.Add(HistoryItem.NoteID, noteid);
                dictionary4.Add(HistoryItem.Status, 1);
                Dictionary<HistoryItem, object> dictionary5 = dictionary4;
                // A single history entry is logged on the ticket. Its type records whether a
                // description or a note was edited, and it carries the note id.
                HistoryController.InsertHistory((ticketdescription) ? HistoryType.TicketEdited : HistoryType.EditedNote, ticketid, dictionary5, 0);
                if (ticketdescription)
                {
                    // The subject comes straight from the request, so a missing subject parameter
                    // clears it to an empty string.
                    DB.ExecuteNonQuery("UPDATE htblticket SET subject = @p4 WHERE ticketid = @p2", new IDbDataParameter[]
                    {
                                DB.NewDBParameter("@p2", ticketid),
                                DB.NewDBParameter("@p4", text2)
                    });
                }
                JsHelpdeskCache cache = User.Current().Cache;
                cache.RemoveNotificationByTicketid(ticketid);
                if (ticketdescription)
                {
                    // Every cached web user's notification and unassigned entry for this ticket
                    // gets the new subject, HTML-encoded because the cached subject is HTML-ready.
                    IEnumerator enumerator = ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers)).Values.GetEnumerator();
                    {
                        while (enumerator.MoveNext())
                        {
                            WebUser current2 = (WebUser)enumerator.Current;
                            bool lockTaken = false;
                            object notificationLock = null;
                            try
                            {
                                // With the ref lockTaken overload, Exit in the finally runs only
                                // if the lock was actually acquired, even when Enter itself
                                // throws.
                                Monitor.Enter(notificationLock = User.Current().Cache.Notification_lock, ref lockTaken);
                                Notification notificationByTicketid = current2.Cache.GetNotificationByTicketid(ticketid);
                                if (notificationByTicketid != null)
                                {
                                    notificationByTicketid.Subject = HttpUtility.HtmlEncode(text2);
                                }
                            }
                            finally
                            {
                                if (lockTaken)
                                {
                                    Monitor.Exit(notificationLock);
                                }
                            }
                            bool lockTaken2 = false;
                            object unassignedLock = null;
                            try
                            {
                                Monitor.Enter(unassignedLock = User.Current().Cache.Unassigned_lock, ref lockTaken2);
                                if (current2.Cache.Unassigned.ContainsKey(ticketid))
                                {
                                    current2.Cache.Unassigned[ticketid].Subject = HttpUtility.HtmlEncode(text2);
                                }
                            }
                            finally
                            {
                                if (lockTaken2)
                                {
                                    Monitor.Exit(unassignedLock);
                                }
                            }
                        }
                    }
                }
                if (!ticketdescription)
                {
                    // Fetches the newest history row of type 22 for this note to build a "Last
                    // Edit By: name on date" line. The name is HTML-encoded and the date is
                    // formatted with the user's DateTimeFormat.
                    DataTable dataTable3 = DB.ExecuteDataset("SELECT TOP 1 htblusers.name, htblhistory.date\r\n                                                                        FROM htblusers INNER JOIN htblhistory ON htblhistory.userid = htblusers.userid \r\n                                                                        WHERE htblhistory.typeid = 22 AND htblhistory.noteid = @p1 \r\n                                                                        ORDER BY htblhistory.date desc", new IDbDataParameter[]
                    {
                                DB.NewDBParameter("@p1", noteid)
                    });
                    string text6 = "";
                    // If there is no such history row, no footer is added.
                    if (dataTable3.Rows.Count > 0)
                    {
                        string str = HttpUtility.HtmlEncode((string)dataTable3.Rows[0]["name"]);
                        DateTime dateTime = (DateTime)dataTable3.Rows[0]["date"];
                        text6 = "<div style=\"margin-top: 10px; margin-bottom: 0px;\"><b>" + Tr.Do("Last Edit By:", Tr.TranslationEncoding.Html, new object[0])+ " </b>" + str + " " + Tr.Do("on", Tr.TranslationEncoding.Html, new object[0])+ " " + dateTime.ToString(User.Current().DateTimeFormat) + "</div>";
                    }
                    // The footer is appended after sanitizing, so its inline style survives the
                    // sanitizer.
                    jsReturnObject.AddedRows.Add(new string[]
                    {
                                Vereyon.Web.HtmlSanitizer.SanitizeHtml(FormatExpandableNote(text, false), new string[0]) + text6
                    });
                }
                else
                {
                    jsReturnObject.AddedRows.Add(new string[]
                    {
                                Vereyon.Web.HtmlSanitizer.SanitizeHtml(FormatExpandableNote(text, true), new string[0])
                    });
                    // Only a description edit can auto-assign the ticket, and it passes
                    // checkEditor as true so a state of 2 moves to 3.
                    HandleAutoAssignment(ticketid, true);
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            page.Response.Write(jsReturnObject.GetJson());
        }
        /// <summary>
        /// Reverses a spam mark for the single ticket in "tid", setting the state to 2 after the
        /// edit-rights check. No cache entries are touched.
        /// </summary>
        internal static void notspam()
        {
            JsReturnObject jsReturnObject = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            try
            {
                int ticketid = int.Parse(context.Request["tid"]);
                if (!TicketController.HasEditRights(ticketid))
                {
                    throw new CustomException("You have no edit rights to ticket: #" + ticketid, "");
                }
                DB.ExecuteNonQuery("UPDATE htblticket SET spam = 0, ticketstateid = 2 WHERE ticketid = @p1", new IDbDataParameter[]
                {
                            DB.NewDBParameter("@p1", ticketid)
                });
                Dictionary<HistoryItem, object> dictionary = new Dictionary<HistoryItem, object>();
                dictionary.Add(HistoryItem.AgentID, User.Current().AgentID);
                dictionary.Add(HistoryItem.Status, 1);
                Dictionary<HistoryItem, object> dictionary2 = dictionary;
                HistoryController.InsertHistory(HistoryType.NotSpam, ticketid, dictionary2, 0);
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            page.Response.Write(jsReturnObject.GetJson());
        }
        /// <summary>
        /// Always replies with one row containing "1". It reads no request data and changes
        /// nothing.
        /// </summary>
        internal static void clearstack()
        {
            JsReturnObject jsReturnObject = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            jsReturnObject.AddedRows.Add(new string[]
            {
                    "1"
            });
            page.Response.Write(jsReturnObject.GetJson());
        }
        /// <summary>
        /// Loads a note for editing into txt after a permission check. For the editdescription
        /// action the request id is a ticket id, resolved to its notetype 3 note. txt is left
        /// untouched when permission is denied. Nothing here catches exceptions, so a missing note
        /// surfaces to the caller.
        /// </summary>
        private static void GetAttachementInNote(ref string txt)
        {
            HttpContext context = HttpContext.Current;
            string id;
            if (!(context.Request["action"] == "editdescription"))
            {
                id = context.Request["id"].ToString();
            }
            else
            {
                id = DB.ExecuteDataset("SELECT noteid FROM htblnotes WHERE ticketid = @p1 AND notetype = 3", new IDbDataParameter[]
                {
                            DB.NewDBParameter("@p1", context.Request["id"])
                }).Rows[0][0].ToString();
            }
            int num = int.Parse(id);
            DataTable dataTable = DB.ExecuteDataset("SELECT userid,ticketid FROM htblnotes WHERE noteid = @p1", new IDbDataParameter[]
            {
                        DB.NewDBParameter("@p1", num)
            });
            bool flag = false;
            // A ticket access of None denies everyone, including the note's own author.
            TicketAccessType ticketAccess = TicketController.GetTicketAccess((int)dataTable.Rows[0]["ticketid"], null, null);
            if (ticketAccess != TicketAccessType.None)
            {
                // The author is allowed whenever there is some ticket access. After that, the
                // rules run in order: description editing, then rights to edit other people's
                // notes.
                if (User.Current().UserID == int.Parse(dataTable.Rows[0]["userid"].ToString()))
                {
                    flag = true;
                }
                else if (User.Current().IsAgent() && context.Request["action"] == "editdescription" && User.Current().IsInRole(Permission.EditTicketDescription) && ticketAccess == TicketAccessType.AgentAccess)
                {
                    flag = true;
                }
                else if (User.Current().IsInRole(Permission.EditClientNotes) || User.Current().IsInRole(Permission.EditOtherAgentsNotes))
                {
                    // Both note-editing rights only apply with one of the agent access levels. The
                    // htblagents lookup then tells an agent author (a row exists) from a client
                    // author (no row).
                    if (ticketAccess == TicketAccessType.AgentAccess || ticketAccess == TicketAccessType.AgentInternalOnly || ticketAccess == TicketAccessType.ClientAndAgentInternalOnly)
                    {
                        DataTable dataTable2 = DB.ExecuteDataset("SELECT agentid FROM htblagents WHERE userid = @p1", new IDbDataParameter[]
                        {
                                    DB.NewDBParameter("@p1", dataTable.Rows[0]["userid"].ToString())
                        });
                        if (User.Current().IsInRole(Permission.EditOtherAgentsNotes) && dataTable2.Rows.Count > 0)
                        {
                            flag = true;
                        }
                        // Client notes additionally require full AgentAccess, while other agents'
                        // notes accept any of the three agent levels.
                        if (User.Current().IsInRole(Permission.EditClientNotes) && ticketAccess == TicketAccessType.AgentAccess && dataTable2.Rows.Count == 0)
                        {
                            flag = true;
                        }
                    }
                }
            }
            if (flag)
            {
                DataTable dataTable3 = DB.ExecuteDataset("SELECT note, noteid FROM htblnotes WHERE noteid = @p1", new IDbDataParameter[]
                {
                            DB.NewDBParameter("@p1", num)
                });
                txt = dataTable3.Rows[0]["note"].ToString();
                string text = "";
                string text2 = txt;
                int i = 0;
                while (true)
                {
                    // Same cid: rewrite as in savenote, but the uid lookup is also restricted to
                    // attachments of this note, and nid is the resolved note id.
                    int num2 = text2.Substring(i, text2.Length - i).IndexOf("src=\"cid:");
                    if (num2 <= -1)
                    {
                        break;
                    }
                    num2 += i;
                    int num3 = text2.Substring(num2 + 9).IndexOf('"') + num2 + 9;
                    string text3 = "";
                    try
                    {
                        text3 = DB.ExecuteDataset("select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2", new IDbDataParameter[]
                        {
                                    DB.NewDBParameter("@p1", text2.Substring(num2 + 9, num3 - num2 - 9)),
                                    DB.NewDBParameter("@p2", dataTable3.Rows[0]["noteid"])
                        }).Rows[0][0].ToString();
                    }
                    catch
                    {
                    }
                    string text4 = text;
                    string[] array = new string[7];
                    array[0] = text4;
                    array[1] = text2.Substring(i, num2 + 5 - i);
                    array[2] = "HelpdeskActions.aspx?action=getattachement&fileuid=";
                    array[3] = text3;
                    array[4] = "&nid=";
                    array[5] = num.ToString();
                    array[6] = "\"";
                    text = string.Concat(array);
                    // Resumes scanning just after the closing quote of the rewritten src
                    // attribute.
                    i = num3 + 1;
                }
                text += text2.Substring(i, text2.Length - i);
                txt = text;
            }
        }
        /// <summary>
        /// Assigns an unassigned ticket to the current agent. This only happens when both the
        /// autoassign and assigntoeditor setup flags are true and the agent is not in
        /// htblassignexclusions. bool.Parse throws unless a flag reads "True" or "False", ignoring
        /// case. An already assigned ticket is left unchanged.
        /// </summary>
        internal static void HandleAutoAssignment(int ticketid, bool checkEditor)
        {
            HttpContext context = HttpContext.Current;
            DataTable dataTable = (DataTable)context.Application["hdsetup"];
            if (bool.Parse(dataTable.Rows[0]["autoassign"].ToString()) && bool.Parse(dataTable.Rows[0]["assigntoeditor"].ToString()))
            {
                DataRow dataRow = DB.ExecuteDataset("SELECT ticketstateid, agentid FROM htblticket WHERE ticketid = @p1", new IDbDataParameter[]
                {
                            DB.NewDBParameter("@p1", ticketid)
                }).Rows[0];
                DataTable dataTable2 = DB.ExecuteDataset("SELECT * FROM htblassignexclusions", new IDbDataParameter[0]);
                EnumerableRowCollection<DataRow> source = dataTable2.AsEnumerable();
                // Exclusions are compared as strings against the current agent's id.
                bool flag = source.Any((DataRow x) => x["agentid"].ToString() == User.Current().AgentID.ToString());
                if (dataRow["agentid"].ToString() == "" && !flag)
                {
                    Dictionary<HistoryItem, object> dictionary = new Dictionary<HistoryItem, object>();
                    dictionary.Add(HistoryItem.AgentID2, User.Current().AgentID);
                    Dictionary<HistoryItem, object> dictionary2 = dictionary;
                    // This history entry records the move to state 3 whenever the current state is
                    // 2.
                    if ((int)dataRow["ticketstateid"] == 2)
                    {
                        dictionary2.Add(HistoryItem.TicketStateID, 3);
                    }
                    HistoryController.InsertHistory(HistoryType.AgentAssigned, ticketid, dictionary2, 0);
                    // The state is rewritten in every case. With state 2 and checkEditor true it
                    // becomes "3", for example 2 to 3. Otherwise the old value is written back
                    // unchanged.
                    DB.ExecuteNonQuery("UPDATE htblticket SET agentid = @p1, ticketstateid = @p3 WHERE ticketid = @p2", new IDbDataParameter[]
                    {
                                DB.NewDBParameter("@p1", User.Current().AgentID),
                                DB.NewDBParameter("@p2", ticketid),
                                DB.NewDBParameter("@p3", (dataRow["ticketstateid"].ToString() == "2" && checkEditor) ? "3" : dataRow["ticketstateid"].ToString())
                    });
                    // A separate StatusChanged entry is logged only when the state actually
                    // changed above.
                    if (dataRow["ticketstateid"].ToString() == "2" && checkEditor)
                    {
                        dictionary = new Dictionary<HistoryItem, object>();
                        dictionary.Add(HistoryItem.TicketStateID, 3);
                        dictionary2 = dictionary;
                        HistoryController.InsertHistory(HistoryType.StatusChanged, ticketid, dictionary2, 0);
                    }
                    // The current user's cache no longer shows the ticket as a notification or as
                    // unassigned once the agent owns it.
                    JsHelpdeskCache cache = User.Current().Cache;
                    cache.RemoveNotificationByTicketid(ticketid);
                    cache.RemoveUnassignedNotification(ticketid);
                }
            }
        }
        /// <summary>
        /// Turns the first uploaded file into a data URI for preview. The type comes from the text
        /// after the last dot, so "Pic.JPG" gives "jpg" and then "jpeg". A name with no dot gives
        /// LastIndexOf -1 + 1 = 0, so the whole lowered name is used, and it falls to the default
        /// case.
        /// </summary>
        private static void getattachementbase64()
        {
            HttpFileCollection httpFileCollection;
            string fileuid;
            MemoryStream memoryStream;
            string str;
            Stream inputStream;
            HttpContext context = HttpContext.Current;
            httpFileCollection = context.Request.Files;
            str = "";
            // Fetched before the try, so the finally below disposes it on every path, including an
            // empty file name and an unsupported type.
            inputStream = httpFileCollection[0].InputStream;
            try
            {
                if (httpFileCollection[0].FileName != "")
                {
                    fileuid = (httpFileCollection[0].FileName.Substring(httpFileCollection[0].FileName.LastIndexOf(".") + 1)).ToLower();
                    string text = fileuid;
                    switch (text)
                    {
                        case "jpg":
                            fileuid = "jpeg";
                            break;
                        case "png":
                        case "gif":
                        case "bmp":
                        case "jpeg":
                        case "ico":
                            break;
                        default:
                            fileuid = "";
                            break;
                    }
                    // Unsupported types reply "0" instead of data.
                    if (fileuid == "")
                    {
                        str = "0";
                    }
                    else
                    {
                        string name = httpFileCollection[0].FileName;
                        // Keeps only the part after the last backslash, so "C:\x\a.png" becomes
                        // "a.png". The > 0 test leaves a name whose only backslash is at index 0
                        // unchanged.
                        if (name.LastIndexOf("\\") > 0)
                        {
                            name = name.Substring(name.LastIndexOf("\\") + 1);
                        }
                        memoryStream = new MemoryStream();
                        try
                        {
                            inputStream.CopyTo(memoryStream);
                            // Reply format is the encoded name, then "|||", then the data URI, for
                            // the client to split apart.
                            str = HttpUtility.HtmlEncode(name) + "|||data:image/" + fileuid + ";base64," + Convert.ToBase64String(memoryStream.ToArray());
                        }
                        finally
                        {
                            if (memoryStream != null)
                            {
                                memoryStream.Dispose();
                            }
                        }
                    }
                }
            }
            finally
            {
                if (inputStream != null)
                {
                    inputStream.Dispose();
                }
            }
            // Written raw rather than as JSON. When the file name is empty, the div is empty.
            context.Response.Write("<div id=\"image\">" + str + "</div>");
        }
        /// <summary>
        /// Saves the current agent's email footer. Dragged images are extracted and saved under the
        /// user's id, and then the sanitized footer is stored on the agent row.
        /// UpdateController.Update with AgentOptions runs afterwards, so that update happens only
        /// when the save succeeds.
        /// </summary>
        private static void savedraggablefooter()
        {
            JsReturnObject jsReturnObject = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            try
            {
                string text = context.Request["footertext"];
                Dictionary<string, byte[]> dictionary = GlobalActions.ExtractDraggedImages(ref text, TextType.Footer, User.Current().UserID);
                Dictionary<TextAttachments, object> dictionary2 = new Dictionary<TextAttachments, object>();
                dictionary2.Add(TextAttachments.Dragged, dictionary);
                Dictionary<string, string> dictionary3 = GlobalActions.SaveTextAttachments(TextType.Footer, dictionary2, User.Current().UserID);
                using (Dictionary<string, string>.Enumerator enumerator = dictionary3.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<string, string> current = enumerator.Current;
                        // Here the keys replace unencoded text, because the replacement happens
                        // before sanitizing, unlike in savenote.
                        text = text.Replace(current.Key, current.Value);
                    }
                }
                DB.ExecuteNonQuery("UPDATE htblagents SET footer = @p1 WHERE agentid = @p2", new IDbDataParameter[]
                {
                            DB.NewDBParameter("@p1", Vereyon.Web.HtmlSanitizer.SanitizeHtml(text, new string[0])),
                            DB.NewDBParameter("@p2", User.Current().AgentID)
                });
                UpdateController.Update(new UpdateItem[]
                {
                            UpdateItem.AgentOptions
                });
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            page.Response.Write(jsReturnObject.GetJson());
        }
    }
}
