/*
 * Request handlers for the helpdesk web service that read form values from the current request,
 * update helpdesk tables and files, and write a JSON result built in a JsReturnObject to the page
 * response. Most handlers follow one pattern: parse request fields, do database work through DB
 * with named parameters, record a history or audit entry, then add rows to the result. Exceptions
 * are caught in each handler, logged (CustomException is usually not logged), and returned as
 * Error plus Emsg rather than thrown. A few public helpers build message IDs, image version query
 * fragments and per-session login return URLs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using GARTATRO;
using System.Data;
using System.IO;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using DDay.iCal;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Sets or clears the worked time on one note, identified by "nid", and records history
        /// against the item given by "id". A non-numeric or missing nid or id throws inside the
        /// try, so the client gets an error result instead of an exception.
        /// </summary>
        private static void SaveTimeWorked()
        {
            JsReturnObject jsrt = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            string text;
            int noteid, id;
            Dictionary<HistoryItem, object> htabledit;

            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                noteid = Int32.Parse(context.Request["nid"]);
                id = Int32.Parse(context.Request["id"]);

                // The value "remove1" selects the clearing branch; any other value, or no value,
                // falls through to saving a new time.
                if (context.Request["remove"] != null && context.Request["remove"] == "remove1")
                {
                    string query = "UPDATE htblnotes SET timeworked = @p1, timeworkeduserid = @p3, timeworkeddate = GETDATE() WHERE noteid = @p2";
                    // Time and user are both set to DBNull, but the date is still stamped with
                    // GETDATE().
                    IDbDataParameter[] parms = new IDbDataParameter[] { DB.NewDBParameter("@p1", DBNull.Value), DB.NewDBParameter("@p2", noteid), DB.NewDBParameter("@p3", DBNull.Value) };
                    DB.ExecuteNonQuery(query, parms);


                    // The history entry for a removal carries an empty Action, because there is no
                    // minute count to record.
                    htabledit = new Dictionary<HistoryItem, object>
                                                        {
                                                            {HistoryItem.Action, ""},
                                                            {HistoryItem.NoteID, noteid},
                                                            {HistoryItem.Status, 1}
                                                        };

                    HistoryController.InsertHistory(HistoryType.TimeWorkedRemoved, id, htabledit);

                    // A single empty row tells the client to blank the displayed time.
                    jsrt.AddedRows.Add(new string[] { "" });
                }
                else
                {
                    int days = Int32.Parse(context.Request["days"]);
                    int hours = Int32.Parse(context.Request["hours"]);
                    int minutes = Int32.Parse(context.Request["minutes"]);

                    // The display text holds only the non-zero parts. For days=1, hours=2,
                    // minutes=30 it becomes
                    // "1&nbsp;days&nbsp;2&nbsp;hours&nbsp;30&nbsp;minutes&nbsp;", with each unit
                    // word translated; if all three are zero it stays empty.
                    text = "";

                    if (days != 0)
                        text += "" + days + "&nbsp;" + Tr.Do("days", Tr.TranslationEncoding.Html) + "&nbsp;";
                    if (hours != 0)
                        text += "" + hours + "&nbsp;" + Tr.Do("hours", Tr.TranslationEncoding.Html) + "&nbsp;";
                    if (minutes != 0)
                        text += "" + minutes + "&nbsp;" + Tr.Do("minutes", Tr.TranslationEncoding.Html) + "&nbsp;";

                    string query = "UPDATE htblnotes SET timeworked = @p1, timeworkeduserid = @p3, timeworkeddate = GETDATE() WHERE noteid = @p2";
                    // Time is stored as total minutes, days*1440 + hours*60 + minutes, so 1 day 2
                    // hours 30 minutes is stored as 1590.
                    IDbDataParameter[] parms = new IDbDataParameter[] { DB.NewDBParameter("@p1", days * 24 * 60 + hours * 60 + minutes), DB.NewDBParameter("@p2", noteid), DB.NewDBParameter("@p3", User.Current().UserID) };
                    DB.ExecuteNonQuery(query, parms);


                    // The history entry records the same minute total that was stored in the note.
                    htabledit = new Dictionary<HistoryItem, object>
                                                        {
                                                            {HistoryItem.Action, (days * 24 * 60 + hours * 60 + minutes)},
                                                            {HistoryItem.NoteID, noteid},
                                                            {HistoryItem.Status, 1}
                                                        };

                    HistoryController.InsertHistory(HistoryType.TimeWorkedEdited, id, htabledit);

                    // The returned HTML uses the current user's display name and the database
                    // server's current time, formatted with the user's date format, so the client
                    // can show the change without reloading.
                    jsrt.AddedRows.Add(new string[] { "<b>&nbsp;" + Tr.Do("Worked on", Tr.TranslationEncoding.Html) + ":&nbsp;</b><span>" + text + "</span><span style=\"color: #888;\">(" + User.Current().Displayname + "&nbsp;-&nbsp;" + DB.GetDBDate().ToString(User.Current().DateTimeFormat) + ")</span>" });
                }
            }
            catch (Exception ex1)
            {
                ErrorLogging.LogToFile(ex1);
                jsrt.Error = true;
                jsrt.Emsg = ex1.Message;
            }

            page.Response.Write(jsrt.GetJson());
        }

        /// <summary>
        /// Echoes the "selectedcustomfields" request value back as the only row of the result.
        /// </summary>
        private static void GetSelectedCustomFields()
        {
            JsReturnObject jsrt = new JsReturnObject();

            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;


            try
            {
                jsrt.AddedRows.Add(new string[] { context.Request["selectedcustomfields"] });

            }
            catch (Exception ex1)
            {
                if (ex1.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex1);
                }
                jsrt.Error = true;
                jsrt.Emsg = ex1.Message;
            }

            page.Response.Write(jsrt.GetJson());
        }

        /// <summary>
        /// Deletes a template row, its files in the template files folder and its cached state,
        /// then writes an audit entry using the name read before the delete.
        /// </summary>
        private static void DeleteTemplate()
        {
            HttpContext context = HttpContext.Current;

            Page page = (Page)HttpContext.Current.Handler;
            // The template id is parsed outside the try, so a bad "tempid" is not turned into a
            // JSON error.
            int templateid = Int32.Parse(context.Request["tempid"]);

            JsReturnObject jsrt = new JsReturnObject();

            try
            {
                string query = "SELECT name FROM htbltemplates WHERE templateid=@p1";
                IDbDataParameter[] parms = new IDbDataParameter[] { DB.NewDBParameter("@p1", templateid) };
                // The name is read first because the row is gone once the DELETE runs, and the
                // audit message needs it.
                string templatename = (string)DB.ExecuteScalar(query, parms);

                query = "DELETE FROM htbltemplates WHERE templateid=@p1";
                parms = new IDbDataParameter[] { DB.NewDBParameter("@p1", templateid) };
                DB.ExecuteDataset(query, parms);

                if (Directory.Exists(FolderMethods.GetPath(LSFolder.HelpdeskTemplateFiles)))
                {
                    DirectoryInfo dir = new DirectoryInfo(FolderMethods.GetPath(LSFolder.HelpdeskTemplateFiles));
                    // Files belonging to a template are stored with the prefix "<templateid>_", so
                    // the pattern "12_*" selects every file of template 12.
                    FileInfo[] filesjo = dir.GetFiles(templateid + "_*");
                    foreach (FileInfo fi in filesjo) //delete all files which contain '[templateid]_'
                    {
                        fi.Delete();
                    }
                }

                // The controller is told after the database and files are gone, so it sees the
                // removed state.
                TemplateController.DeleteTemplate(templateid);

                page.Response.Write("ok");

                AuditLog.Log(3, "Deleted ticket template: '" + templatename + "'. (Ticket templates)", templatename, User.Current());
            }
            catch (Exception ex1)
            {
                if (ex1.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex1);
                }
                jsrt.Error = true;
                jsrt.Emsg = ex1.Message;
            }

            page.Response.Clear();
            page.Response.Write(jsrt.GetJson());
        }

        /// <summary>
        /// Saves a template's name, text and category, removes files the client marked for
        /// deletion, stores uploaded files and base64 inline attachments under the
        /// "&lt;templateid&gt;_" prefix, rewrites links in the text, and returns the name, category
        /// and a file flag.
        /// </summary>
        private static void EditTemplate()
        {
            HttpContext context = HttpContext.Current;
            HttpFileCollection browserfiles = context.Request.Files;
            int i;
            string templatename;
            int templateid;
            IDbDataParameter[] parms;
            JsReturnObject jsrt = new JsReturnObject();

            Page page = (Page)HttpContext.Current.Handler;

            // The id, text, name and category are read before the try, so a non-numeric "id" or
            // "templatecategory" is not reported as a JSON error.
            templateid = Int32.Parse(context.Request["id"]);
            string text = context.Request["templatetext"];
            templatename = context.Request["name"];
            int categoryid=Int32.Parse(context.Request["templatecategory"]);

            bool hasInlineAttachment=false;

            try
            {
                // With an empty name nothing is validated or saved, and the result has no rows and
                // no error.
                if (templatename != "")
                {
                    if (templatename.Length > 100)
                    {
                        throw new CustomException(Tr.Do("Please enter a shorter title. (Maximum 100 characters)", Tr.TranslationEncoding.Html), "");
                    }

                    // All extensions are checked before anything is written, so one disallowed
                    // file stops the whole save and leaves the database and folder unchanged.
                    for (i = 0; i < browserfiles.Count; i++)
                    {
                        if (browserfiles[i].FileName != "")
                        {
                            string extension = Path.GetExtension(browserfiles[i].FileName).ToLower();

                            if (!General.AllowedExtensions.Contains(extension))
                            {
                                throw new CustomException("Extension '" + extension + "' is not allowed as attachment.", "");
                            }
                        }
                    }

                    // Inline attachments arrive as numbered fields from 1 up to the count in
                    // "inlineattachmentste", each with a matching "inlineattachmentname" field.
                    for (i = 1; i <= Int32.Parse(context.Request["inlineattachmentste"]); i++)
                    {
                        string ext2 = Path.GetExtension(context.Request["inlineattachmentname" + i]);

                        // Names with no extension pass this check.
                        if (!string.IsNullOrWhiteSpace(ext2) && !General.AllowedExtensions.Contains(ext2))
                        {
                            throw new CustomException("Extension '" + ext2 + "' is not allowed as attachment.", "");
                        }
                    }

                    // The first update stores the text as received; it is stored again below once
                    // ModifyLinks has rewritten it.
                    string query = "UPDATE htbltemplates SET text=@p1, name=@p2, categoryid=@p4 WHERE templateid=@p3";
                    parms = new IDbDataParameter[] { DB.NewDBParameter("@p1", text), DB.NewDBParameter("@p2", templatename), DB.NewDBParameter("@p3", templateid), DB.NewDBParameter("@p4", categoryid) };
                    DB.ExecuteNonQuery(query, parms);

                    string filesremove = context.Request["filestodelete"];
                    string[] Splitterremove = { "|||" };
                    // The delete list is a single string joined with "|||"; empty segments, such
                    // as the one produced by an empty list, are skipped below.
                    string[] filestoremove = filesremove.Split(Splitterremove, StringSplitOptions.None);

                    foreach (string s in filestoremove)
                    {
                        if (s != "")
                        {
                            try
                            {
                                // Path.GetFileName keeps only the last segment of each entry, so
                                // directory parts sent by the client are dropped before the path
                                // is combined.
                                System.IO.File.Delete(context.Server.MapPath("~/") + General.CombinePaths("helpdesk", "templatefiles", Path.GetFileName(s)));
                            }
                            catch { }
                        }
                    }

                    string templatesfolder = FolderMethods.GetPath(LSFolder.HelpdeskTemplateFiles);
                    // The folder is created if needed, because both save loops below write into
                    // it.
                    if (!Directory.Exists(templatesfolder))
                    {
                        Directory.CreateDirectory(templatesfolder);
                    }

                    for (i = 0; i < browserfiles.Count; i++)
                    {
                        if (browserfiles[i].FileName != "")
                        {
                            // Some browsers send the full client path as the file name, so only
                            // the part after the last backslash is kept.
                            string getfilename = (browserfiles[i].FileName.IndexOf('\\') > -1 ? browserfiles[i].FileName.Substring(browserfiles[i].FileName.LastIndexOf('\\') + 1) : browserfiles[i].FileName);
                            string addstring = templateid + "_" + getfilename;
                            browserfiles[i].SaveAs(context.Server.MapPath("~/helpdesk/") + General.CombinePaths("templatefiles", addstring));
                            // The flag becomes true whenever any file is saved, whether it is an
                            // upload or an inline attachment, and is returned to the client.
                            hasInlineAttachment=true;
                        }
                    }

                    for (i = 1; i <= Int32.Parse(context.Request["inlineattachmentste"]); i++)
                    {
                        // The value is expected as a data URI such as
                        // "data:image/png;base64,AAAA". The position of "base64" is found, and
                        // index+7 skips that word and the comma that follows it.
                        int index = (context.Request["inlineattachment" + i] ?? "").IndexOf("base64");

                        // Requiring index > 0 skips missing fields and values in which "base64" is
                        // absent or appears at the very start.
                        if (context.Request["inlineattachment" + i] != null && index > 0)
                        {
                            // A malformed base64 payload throws here, outside the inner try, so it
                            // aborts the save with an error result.
                            byte[] data = System.Convert.FromBase64String(context.Request["inlineattachment" + i].Substring(index + 7));

                            string addstring = templateid + "_" + Path.GetFileName(context.Request["inlineattachmentname" + i]);
                            try
                            {
                                // CreateNew throws if the file already exists, and the empty catch
                                // then keeps the existing file and moves on to the next
                                // attachment.
                                using (FileStream fs = new FileStream(templatesfolder + addstring, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                                {
                                    fs.Write(data, 0, data.Length);
                                    hasInlineAttachment=true;
                                }
                            }
                            catch
                            { }
                        }
                    }

                    // ModifyLinks takes the text by reference and may change it, which is why the
                    // text is written to the table a second time.
                    GlobalActions.ModifyLinks(ref text, TextType.Template, templateid);

                    query = "select name from htbltemplates where templateid = @p2";
                    parms = new IDbDataParameter[] { DB.NewDBParameter("@p2", templateid) };
                    string oldtemplatename = (string)DB.ExecuteScalar(query, parms);

                    query = "UPDATE htbltemplates SET text = @p1 WHERE templateid = @p2";
                    parms = new IDbDataParameter[] { DB.NewDBParameter("@p1", text), DB.NewDBParameter("@p2", templateid) };
                    DB.ExecuteNonQuery(query, parms);

                    AuditLog.Log(1, "Altered ticket template: " + oldtemplatename + ". (Ticket templates)", oldtemplatename, templatename, User.Current());

                    // The controller is updated last, after the row and files reflect the edit.
                    TemplateController.UpdateTemplate(templateid);

                    // The row holds the name, the category id as text and "True" or "False" for
                    // whether any file was saved.
                    jsrt.AddedRows.Add(new string[] { templatename, categoryid.ToString(), hasInlineAttachment.ToString() });
                }
            }
            catch (Exception ex1)
            {
                if (ex1.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex1);
                }
                // As in the other handlers, a CustomException carries a message meant for the
                // user, so it is returned but not logged.
                jsrt.Emsg = ex1.Message;
                jsrt.Error = true;
            }

            page.Response.Write(jsrt.GetJson());
        }

        /// <summary>
        /// Returns the events of the calendar file whose id is in "fid" as JSON.
        /// </summary>
        private static void GetCalendarFile()
        {
            HttpContext context = HttpContext.Current;
            int fid = Int32.Parse(context.Request["fid"]);

            Page page = (Page)HttpContext.Current.Handler;
            page.Response.Write(ReadCalendarFile(fid).GetJson());
        }

        /// <summary>
        /// Looks up the stored file name (the uid column) for a helpdesk file id, loads it as
        /// iCalendar with DDay.iCal, and returns one row per event across every calendar in the
        /// file. A missing row makes ExecuteScalar yield null, and the ToString call then throws,
        /// which is returned as an error result.
        /// </summary>
        internal static JsReturnObject ReadCalendarFile(int fileid)
        {
            HttpContext context = HttpContext.Current;

            JsReturnObject jsrt = new JsReturnObject();

            try
            {
                string pathToFiles = FolderMethods.GetPath(LSFolder.HelpdeskFiles);
                string query = "SELECT uid FROM htblfiles WHERE fileid = @p1";
                IDbDataParameter[] parms = new IDbDataParameter[] { DB.NewDBParameter("@p1", fileid) };
                IICalendarCollection CalendarComponents = iCalendar.LoadFromFile(pathToFiles + DB.ExecuteScalar(query, parms).ToString());

                for (int j = 0; j < CalendarComponents.Count; j++)
                {
                    for (int i = 0; i < CalendarComponents[j].Events.Count; i++)
                    {
                        IEvent myEvent = CalendarComponents[j].Events[i];
                        IList<IAttendee> attendees = myEvent.Attendees;
                        string attendeeText = "";

                        for (int x = 0; x < attendees.Count; x++)
                        {
                            if (attendeeText != "") attendeeText += ", ";
                            // Attendees are joined with ", ", and each attendee is encoded as
                            // name, URI and RSVP separated by "---", for example
                            // "Name---mailto:a@b---True".
                            attendeeText += attendees[x].AssociatedObject.Name + "---" + attendees[x].Value.AbsoluteUri + "---" + attendees[x].RSVP;
                        }

                        // Each row has seven columns: start, end, summary, description, location,
                        // priority and attendees, with both dates in the user's date format.
                        jsrt.AddedRows.Add(new string[] { myEvent.Start.ToString(User.Current().DateTimeFormat), myEvent.End.ToString(User.Current().DateTimeFormat), myEvent.Summary, myEvent.Description, myEvent.Location, myEvent.Priority.ToString(), attendeeText });
                    }
                }
            }
            catch (Exception ex1)
            {
                if (ex1.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex1);
                }
                jsrt.Error = true;
                jsrt.Emsg = ex1.Message;
            }

            return jsrt;
        }

        /// <summary>
        /// Removes the current agent's subscription from each ticket in a "|"-separated id list,
        /// writing history and updating the notification cache for each ticket that had a
        /// subscription.
        /// </summary>
        private static void UnsubscribeTickets()
        {
            HttpContext context = HttpContext.Current;

            Page page = (Page)HttpContext.Current.Handler;

            JsReturnObject jsrt = new JsReturnObject();

            try
            {
                string idsString = context.Request["ids"];


                char[] splitchar = { '|' };
                // Each id is parsed up front, so an empty or non-numeric segment throws before any
                // ticket is processed.
                List<int> ids = idsString.Split(splitchar).Select(i => int.Parse(i)).ToList();

                int agentid = User.Current().AgentID;
                Dictionary<HistoryItem, object> htabledel;
                foreach (int id in ids)
                {
                    string q = "SELECT subscriberid FROM htblticketsubscribers WHERE agentid = @p1 AND ticketid = @p2";
                    IDbDataParameter[] p = new IDbDataParameter[] { DB.NewDBParameter("@p1", agentid), DB.NewDBParameter("@p2", id) };
                    System.Data.DataTable subscriptions = DB.ExecuteDataset(q, p);

                    // Tickets the agent is not subscribed to are skipped without history. When
                    // rows are found, only the first row's subscriberid is deleted.
                    if (subscriptions.Rows.Count != 0)
                    {
                        q = "DELETE FROM htblticketsubscribers WHERE subscriberid = @p1";
                        p = new IDbDataParameter[] { DB.NewDBParameter("@p1", subscriptions.Rows[0][0]) };
                        DB.ExecuteNonQuery(q, p);


                        // Both agent fields hold the current agent, because the agent removes
                        // their own subscription.
                        htabledel = new Dictionary<HistoryItem, object>
                                                        {
                                                            {HistoryItem.AgentID, User.Current().AgentID},
                                                            {HistoryItem.AgentID2, agentid},
                                                            {HistoryItem.Status, 1}
                                                        };

                        HistoryController.InsertHistory(HistoryType.Subscriberremoved, id, htabledel);

                        //Unload subscriber cache
                        JsHelpdeskCache c = User.Current().Cache;
                        // The cached notification for the ticket is removed so the session stops
                        // reporting it after the database row is gone.
                        c.RemoveNotificationByTicketid(id);
                    }
                }
            }
            catch (Exception ex1)
            {
                ErrorLogging.LogToFile(ex1);

                jsrt.Error = true;
                jsrt.Emsg = ex1.Message;
            }

            page.Response.Write(jsrt.GetJson());
        }

        /// <summary>
        /// Resolves a comma-separated list of agent ids to user details, one row per id, in the
        /// order given.
        /// </summary>
        private static void GetAgents()
        {
            HttpContext context = HttpContext.Current;

            JsReturnObject jsrt = new JsReturnObject();

            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                string agent = context.Request["agentid"];

                char[] splitchar = { ',' };
                List<int> ids = agent.Split(splitchar).Select(i => int.Parse(i)).ToList();

                foreach (int id in ids)
                {
                    string q = @"SELECT htblusers.name, htblusers.username, htblusers.userdomain, htblusers.userid
                                                    FROM  htblagents 
                                                    JOIN htblusers ON htblagents.userid = htblusers.userid
                                                    WHERE (htblagents.agentid = @p1)";
                    IDbDataParameter[] p = new IDbDataParameter[] { DB.NewDBParameter("@p1", id) };
                    // Rows[0] throws if an agent id has no matching user, and the result is then
                    // flagged as an error; rows added before that point stay in the result.
                    System.Data.DataRow row = DB.ExecuteDataset(q, p).Rows[0];

                    // The row holds the agent id, name, username, domain and user id, all as
                    // strings.
                    jsrt.AddedRows.Add(new string[] {
                        id.ToString(), 
                        (string)row["name"], 
                        (string)row["username"], 
                        (string)row["userdomain"], 
                        row["userid"].ToString()
                    });

                }
            }
            catch (Exception ex1)
            {
                ErrorLogging.LogToFile(ex1);
                jsrt.Error = true;
                jsrt.Emsg = ex1.Message;
            }

            page.Response.Write(jsrt.GetJson());
        }


        /// <summary>
        /// Returns a query fragment such as "&amp;imageversion=3" from an application-wide map of
        /// thumbnail versions, or an empty string when no version is known.
        /// </summary>
        public static string GetUserImageVersion(string userid, string userdomain, string username)
        {
            string ret = "";
            try
            {
                HttpContext context = HttpContext.Current;

                // The first call only creates the map and returns an empty string, even if a
                // version would apply.
                if (context.Application["UserThumbnailVersions"] == null)
                {
                    context.Application["UserThumbnailVersions"] = new Dictionary<string, int>();
                }
                else if (userdomain != "" && username != "")
                {
                    if (((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).ContainsKey(userdomain + "\\" + username))
                    {
                        ret = "&imageversion=" + ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[userdomain + "\\" + username].ToString();
                    }
                }
                else if (((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).ContainsKey(userid))
                {
                    ret = "&imageversion=" + ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[userid].ToString();
                }
            }
            catch (Exception ex1)
            {
                ErrorLogging.LogToFile(ex1);
            }

            return ret;
        }

        /// <summary>
        /// Builds an email Message-ID of the form "&lt;guid&gt;@&lt;host&gt;", taking the host from
        /// the FQDN of the first asset whose server is flagged as a mail server.
        /// </summary>
        public static string GetNewEmailMessageID()
        {
            string ret;

            System.Guid guid = System.Guid.NewGuid();
            ret = guid.ToString() + "@";
            try
            {
                System.Data.DataTable us = DB.ExecuteDataset("SELECT tblAssets.FQDN FROM tsysASServers INNER JOIN tblAssets ON tsysASServers.Servername = tblAssets.AssetName WHERE mailserver = 1");
                // With no mail server row or an empty FQDN, a second GUID stands in for the host,
                // so the result always has text after the "@".
                if (us.Rows.Count > 0 && us.Rows[0][0].ToString() != "")
                    ret += us.Rows[0][0].ToString();
                else
                    ret += System.Guid.NewGuid().ToString();
            }
            catch (Exception ex1)
            {
                ErrorLogging.LogToFile(ex1);
                // A query failure is logged and handled the same way as a missing row.
                ret += System.Guid.NewGuid().ToString();
            }

            return ret;
        }

        /// <summary>
        /// Records the URL to return to after login for the current session in a cached map keyed
        /// by session id; a later call for the same session overwrites the earlier URL.
        /// </summary>
        public static void SetLoginReturn(string url) 
        {
            // The map is shared by every session, so reads and writes go through a separate lock
            // object taken from the same cache.
            lock (CacheController.GetFromCache(CacheItem.LoginReturn_lock)) 
            {
                HttpContext context = HttpContext.Current;

                Dictionary<string, string> urlly = (Dictionary<string,string>)CacheController.GetFromCache(CacheItem.LoginReturn);
                if (urlly.ContainsKey(context.Session.SessionID))
                {
                    urlly[context.Session.SessionID] = url;
                }
                else
                {
                    urlly.Add(context.Session.SessionID, url);
                }
            }
        }
    }
}
