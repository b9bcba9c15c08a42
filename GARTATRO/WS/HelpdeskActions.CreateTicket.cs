/*
 * Checks, creates and extends helpdesk tickets for web-service calls, and looks up agent assets
 * for a page. ValidateTicket finds or creates the requesting helpdesk user and checks the date and
 * the named import files. It returns the date rewritten in the current user's format, which
 * CreateTicket and SaveNote parse back with that same format, so its output date should be passed
 * on unchanged. CreateTicket and SaveNote write their rows, history and attachments, and delete
 * their main row if any attachment fails. Each returns a dictionary whose message gathers errors
 * as " | "-separated text; FindAgent instead writes JSON straight to the response.
 */
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.Models;
using GARTATRO.WS.Exclude;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Resolves the client id and checks the inputs without creating a ticket. Every problem is
        /// appended to one message and clears the success flag, so one call can report several
        /// problems. clientCache[0] must hold the Dictionary&lt;int, Client&gt; of known helpdesk
        /// users; the method adds any user it creates to that dictionary. The result holds success,
        /// message, clientid (0 if no user was resolved) and the possibly rewritten date.
        /// </summary>
        private static Dictionary<string, object> ValidateTicket(string clientname, string date, string clientdisplayname, string userdomain, string username, string clientemail, List<string> files, ref object[] clientCache)
        {
            // Each problem is appended with a trailing " | " separator, which is trimmed once
            // before the method returns.
            string extraErrorMessage = "";
            Dictionary<string, object> jsonReturn = new Dictionary<string, object>();
            bool status = true;
            int clientID = 0;
            try
            {
                string foundUsername = "";
                string insertQuery = "";
                string foundUserdomain = "";
                string name = "";
                Dictionary<int, Client> clients = new Dictionary<int, Client>();

                //Look the user up in the known helpdesk users
                if (!string.IsNullOrWhiteSpace(clientemail) || !string.IsNullOrWhiteSpace(clientdisplayname) || !string.IsNullOrWhiteSpace(username) && !string.IsNullOrWhiteSpace(userdomain))
                {
                    // Each criterion that was given must match, ignoring case. The username test
                    // applies only when both username and domain are present; blank criteria match
                    // every user. If several users match, the first one enumerated is used.
                    clients = ((Dictionary<int, Client>)clientCache[0]).AsEnumerable()
                        .Where(c => (string.IsNullOrEmpty(clientemail) || string.Equals(c.Value.Email, clientemail, StringComparison.OrdinalIgnoreCase))
                            && (string.IsNullOrEmpty(clientdisplayname) || string.Equals(c.Value.Name, clientdisplayname, StringComparison.OrdinalIgnoreCase))
                            && (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(userdomain) || (string.Equals(c.Value.Username, username, StringComparison.OrdinalIgnoreCase) && string.Equals(c.Value.Userdomain, userdomain, StringComparison.OrdinalIgnoreCase))))
                        .ToDictionary(c => c.Key, c => c.Value);
                }
                else
                {
                    // With no identity at all, the later Active Directory branch also finds
                    // nothing. The caller then gets both messages: "No user given. | Given user
                    // doesn't exist ...".
                    extraErrorMessage += "No user given. | ";
                    status = false;
                }

                if (clients.Count > 0)
                    clientID = clients.First().Value.ClientID;
                else
                {
                    //Look the user up in Active Directory
                    DataTable adUsers = null;
                    // Builds the WHERE clause from whichever criteria are present. For example,
                    // email plus username and domain gives "Email = @email AND Username =
                    // @username AND Userdomain = @userdomain". All four parameters are always
                    // passed, and unused ones are simply not referenced.
                    if (!string.IsNullOrWhiteSpace(clientemail) || !string.IsNullOrWhiteSpace(clientdisplayname) || !string.IsNullOrWhiteSpace(username) && !string.IsNullOrWhiteSpace(userdomain))
                    {
                        string where = "";
                        if (!string.IsNullOrEmpty(clientemail))
                            where += "Email = @email";
                        if (!string.IsNullOrEmpty(clientdisplayname))
                            where = where + (where != "" ? " AND " : "") + "Displayname = @displayname";
                        if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(userdomain))
                            where = where + (where != "" ? " AND " : "") + "Username = @username AND Userdomain = @userdomain";

                        adUsers = DB.ExecuteDataset("SELECT * FROM tblADusers WHERE " + where,
                            DB.NewDBParameter("@displayname", clientdisplayname),
                            DB.NewDBParameter("@email", clientemail),
                            DB.NewDBParameter("@username", username),
                            DB.NewDBParameter("@userdomain", userdomain));
                    }

                    // Only exactly one directory match is used. Zero or several matches fall
                    // through to creating the user from the given email and display name.
                    if (adUsers != null && adUsers.Rows.Count == 1)
                    {
                        // A missing email is filled from the directory row, so the insert and the
                        // duplicate-email check below both use it.
                        if (string.IsNullOrWhiteSpace(clientemail) && adUsers.Rows[0]["email"] != DBNull.Value)
                            clientemail = adUsers.Rows[0]["email"].ToString();
                        foundUserdomain = adUsers.Rows[0]["Userdomain"].ToString();
                        foundUsername = adUsers.Rows[0]["Username"].ToString();
                        name = string.IsNullOrEmpty(clientdisplayname) ? adUsers.Rows[0]["Displayname"].ToString() : clientdisplayname;
                        if (string.IsNullOrEmpty(name))
                            name = foundUserdomain + "\\" + foundUsername;
                        insertQuery = "INSERT htblusers (email,username,userdomain,name) VALUES (@email,@username,@userdomain,@name)";
                    }
                    else if (!string.IsNullOrWhiteSpace(clientemail) && !string.IsNullOrWhiteSpace(clientdisplayname))
                    {
                        name = clientdisplayname;
                        foundUsername = username;
                        foundUserdomain = userdomain;
                        insertQuery = "INSERT htblusers (email,name,username,userdomain) VALUES (@email,@name,@username,@userdomain)";
                    }
                    else if (!string.IsNullOrWhiteSpace(clientemail))
                    {
                        // Without a display name, the name is the text before the first '@' in the
                        // email.
                        name = clientemail.Split('@')[0];
                        foundUsername = username;
                        foundUserdomain = userdomain;
                        insertQuery = "INSERT htblusers (email,name,username,userdomain) VALUES (@email,@name,@username,@userdomain)";
                    }
                    else
                    {
                        extraErrorMessage += "Given user doesn't exist and can not be created because no Active Directory user is found and displayname or email are not given. | ";
                        status = false;
                    }

                    //Create the helpdesk user
                    if (!string.IsNullOrWhiteSpace(insertQuery))
                    {
                        // Refuses to create a second helpdesk user with the same email. The
                        // exception reaches the outer catch, which logs it and returns it as the
                        // message with clientid still 0.
                        if (DB.ExecuteDataset("SELECT userid FROM htblusers WHERE email = @p1", DB.NewDBParameter("@p1", clientemail)).Rows.Count > 0)
                            throw new Exception("The E-mail '" + clientemail + "' is already assigned to a helpdesk user.");

                        DB.ExecuteInsert(insertQuery, out clientID,
                        DB.NewDBParameter("@email", clientemail),
                        DB.NewDBParameter("@username", foundUsername),
                        DB.NewDBParameter("@userdomain", foundUserdomain),
                        DB.NewDBParameter("@name", name));
                        ((Dictionary<int, Client>)clientCache[0])[clientID] = ClientController.UpdateClient(clientID);
                    }
                }

                object saveDate = DBNull.Value;
                // Parse exceptions are swallowed on purpose: saveDate then stays DBNull and is
                // reported as a date-format error, not as a generic failure.
                try
                {
                    saveDate = General.GetSaveDate(date, true);
                }
                catch
                {
                }
                if (saveDate == DBNull.Value)
                {
                    extraErrorMessage += "Incorrect date format (" + date + "). | ";
                    status = false;
                }
                else
                    date = ((DateTime)saveDate).ToString(User.Current().DateTimeFormat);

                // Blank ids are skipped. A path that GetImportFilePath rejects, or a file that is
                // missing, adds one message per id, and checking goes on with the remaining ids.
                foreach (string fileid in files)
                {
                    if (!string.IsNullOrWhiteSpace(fileid))
                    {
                        try
                        {
                            string filename = GetImportFilePath(fileid);
                            if (!File.Exists(filename))
                            {
                                extraErrorMessage += "File doesn't exist (" + fileid + "). | ";
                                status = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            extraErrorMessage += ex.Message + " | ";
                            status = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                extraErrorMessage += ex.Message + " | ";
                status = false;
                // Only unexpected failures are logged here; ordinary validation problems are just
                // returned in the message.
                ErrorLogging.LogToFile(ex);
            }

            jsonReturn.Add("success", status);
            // TrimEnd removes every trailing '|' and space, so "No user given. | " becomes "No
            // user given.".
            jsonReturn.Add("message", extraErrorMessage.TrimEnd(new char[] { '|', ' ' }));
            jsonReturn.Add("clientid", clientID);
            jsonReturn.Add("date", date);
            return jsonReturn;
        }

        /// <summary>
        /// Inserts the ticket, optional team, first note, related users and a TicketCreated history
        /// entry, then attaches the import files to that note. clientID is expected from
        /// ValidateTicket, and date must be in the current user's DateTimeFormat. Returns success,
        /// message and ticketid; ticketid is "" when the ticket row was never inserted.
        /// </summary>
        private static Dictionary<string, object> CreateTicket(string subject, string body, string date, int clientID, string agentID, string ticketType, string teamID, string statusID, string hd_priorityID, List<string> files, string[] users)
        {
            string extraErrorMessage = "";
            int ticketID = 0;
            Dictionary<string, object> jsonReturn = new Dictionary<string, object>();
            bool status = true;
            try
            {
                if (string.IsNullOrWhiteSpace(subject))
                    subject = "No subject";

                // Counts tag-like spans with a lazy regex. A body with at most two tags, or with
                // none of the span/div/p/br/table markers, is treated as plain text and its line
                // breaks become "</br>". "\r\n" is replaced first so that a Windows line break
                // gives one break, not a leftover '\r' plus one.
                int nrOfTags = Regex.Matches(body, ("<.*?>")).Count;
                if ((nrOfTags <= 2) || !(Utils.Contains(body, "<span", StringComparison.OrdinalIgnoreCase) || Utils.Contains(body, "<div", StringComparison.OrdinalIgnoreCase) || Utils.Contains(body, "<p", StringComparison.OrdinalIgnoreCase) || Utils.Contains(body, "<br", StringComparison.OrdinalIgnoreCase) || Utils.Contains(body, "<table", StringComparison.OrdinalIgnoreCase)))
                    body = body.Replace("\r\n", "</br>").Replace("\n", "</br>");

                // Throws unless the text matches the format exactly. The outer catch then reports
                // it, and ticketID stays 0.
                DateTime saveDate = System.DateTime.ParseExact(date, User.Current().DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);

                //Create ticket
                DB.ExecuteInsert("INSERT htblticket (subject,tickettypeid,ticketstateid,priority,fromuserid,agentid,flagged,date,sourceid) VALUES (@subject,@type,@state,@priority,@client,@agent,@flagged,@date,3)", out ticketID,
                DB.NewDBParameter("@subject", subject), DB.NewDBParameter("@type", ticketType),
                DB.NewDBParameter("@state", statusID),
                DB.NewDBParameter("@priority", hd_priorityID),
                DB.NewDBParameter("@client", clientID),
                DB.NewDBParameter("@agent", agentID == "" ? DBNull.Value : (object)agentID),
                DB.NewDBParameter("@flagged", false), DB.NewDBParameter("@date", saveDate));
                //Add team to IncidentTeam
                if (teamID != "0")
                    DB.ExecuteNonQuery("INSERT htblticketteam (ticketid,teamid) VALUES (@ticketid,@teamid)", DB.NewDBParameter("@ticketid", ticketID), DB.NewDBParameter("@teamid", teamID));

                //Add body as first Note
                int noteID = 0;
                // The body is sanitized before it is stored and is recorded as written by the
                // client. noteID is needed later to link the attachments.
                DB.ExecuteInsert("INSERT htblnotes (ticketid,userid,date,note,notetype) VALUES (@ticketid,@userid,@date,@note,3)", out noteID,
                DB.NewDBParameter("@ticketid", ticketID),
                DB.NewDBParameter("@userid", clientID),
                DB.NewDBParameter("@note", Vereyon.Web.HtmlSanitizer.SanitizeHtml(body)),
                DB.NewDBParameter("@date", saveDate));

                // Each given user id gets one relation row of type 1. An empty array adds none.
                foreach (string user in users)
                {
                    DB.ExecuteNonQuery("INSERT htblticketuserrelation (ticketid, userid, type) VALUES (@ticketid, @userid, 1)", DB.NewDBParameter("@ticketid", ticketID), DB.NewDBParameter("@userid", user));
                }
                DB.ExecuteNonQuery("UPDATE htblticket SET websitechange=1, lastuserreply=GETDATE() WHERE ticketid=@p2", DB.NewDBParameter("@p2", ticketID));

                // Reads back the date that was stored for the ticket and uses it as the history
                // entry's date.
                DateTime updated = (DateTime)DB.ExecuteScalar("SELECT TOP 1 htblticket.date FROM htblticket WHERE htblticket.ticketid = @p1", DB.NewDBParameter("@p1", ticketID));
                Dictionary<HistoryItem, object> historyParameters = new Dictionary<HistoryItem, object>() {
                    {HistoryItem.NoteID, noteID},
                    {HistoryItem.Status, 1},
                    {HistoryItem.Date,  updated},
                    {HistoryItem.LuceneAdded, 1}
                };

                // Insert a HistoryItem of type TicketCreated
                HistoryController.InsertHistory(HistoryType.TicketCreated, ticketID, historyParameters, clientID);


                //Add attachments
                DB.ExecuteNonQuery("UPDATE htblticket SET updated = @p3 WHERE ticketid = @p2", DB.NewDBParameter("@p2", ticketID), DB.NewDBParameter("@p3", saveDate));

                // Collects per-file import errors. Any non-empty text here marks the whole
                // creation as failed.
                string msg = "";
                foreach (string fileid in files)
                {
                    if (!string.IsNullOrWhiteSpace(fileid))
                    {
                        string msg2 = "";
                        FileStream fs = null;
                        try
                        {
                            // FileMode.Open throws if the file has gone since validation. That
                            // exception is caught below like an import error.
                            fs = new FileStream(GetImportFilePath(fileid), FileMode.Open);
                            ImportFileFromServer(fs, noteID);
                        }
                        catch (Exception ex)
                        {
                            // SQL error 2627 is reported as a duplicate attachment. fs is set at
                            // that point, because SQL errors can only come from
                            // ImportFileFromServer, after the stream was opened.
                            if (ex is System.Data.SqlClient.SqlException && ((System.Data.SqlClient.SqlException)ex).Errors[0].Number == 2627)
                                msg2 = "Could not import " + fs.Name.Split('\\').Last() + " : This attachment was already inserted. | ";
                            else if (ex is System.Data.SqlClient.SqlException)
                                msg2 = ex.Message + " | ";
                            else
                                msg2 = ex.Message;
                        }
                        msg += msg2;
                        // Disposes the stream after ImportFileFromServer has already closed it,
                        // which also covers the case where the FileStream constructor throws.
                        if (fs != null)
                            fs.Dispose();
                    }
                }

                // On any attachment error the ticket row is deleted by its id, but ticketid is
                // still returned with success false.
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    status = false;
                    extraErrorMessage += "Something went wrong while importing the attachments. -> " + msg;
                    //We roll back the insertion of this ticket.
                    DB.ExecuteNonQuery("DELETE htblticket WHERE ticketid = @ticketid", DB.NewDBParameter("@ticketid", ticketID));
                }
                else
                    extraErrorMessage = "The creation was successful. " + extraErrorMessage;
            }
            catch (Exception ex)
            {
                extraErrorMessage += ex.Message + " | ";
                status = false;
                ErrorLogging.LogToFile(ex);
            }


            jsonReturn.Add("success", status);
            jsonReturn.Add("message", extraErrorMessage.TrimEnd(new char[] { '|', ' ' }));
            // ticketID stays 0 only when an exception came before the ticket insert, and the
            // caller then gets an empty string.
            if (ticketID == 0)
                jsonReturn.Add("ticketid", "");
            else
                jsonReturn.Add("ticketid", ticketID);

            return jsonReturn;
        }


        /// <summary>
        /// Adds a public note (type 1) to an existing ticket, then its history entry, the ticket's
        /// last-note fields and its attachments. It works like CreateTicket: the same plain-text
        /// detection, date parsing and attachment error handling, except that a failed attachment
        /// deletes the note rather than the ticket.
        /// </summary>
        private static Dictionary<string, object> SaveNote(int ticketid, string note, string date, int userid, List<string> files)
        {


            string extraErrorMessage = "";
            int noteID = 0;
            Dictionary<string, object> jsonReturn = new Dictionary<string, object>();
            bool status = true;

            try
            {
                // Same plain-text test as in CreateTicket: few tags, or none of the block markers,
                // means the newlines become "</br>".
                int nrOfTags = Regex.Matches(note, ("<.*?>")).Count;
                if ((nrOfTags <= 2) || !(Utils.Contains(note, "<span", StringComparison.OrdinalIgnoreCase) || Utils.Contains(note, "<div", StringComparison.OrdinalIgnoreCase) || Utils.Contains(note, "<p", StringComparison.OrdinalIgnoreCase) || Utils.Contains(note, "<br", StringComparison.OrdinalIgnoreCase) || Utils.Contains(note, "<table", StringComparison.OrdinalIgnoreCase)))
                    note = note.Replace("\r\n", "</br>").Replace("\n", "</br>");

                // Expects the date in the current user's format, as returned by ValidateTicket,
                // and throws into the outer catch otherwise.
                DateTime saveDate = System.DateTime.ParseExact(date, User.Current().DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);

                //Add the note
                DB.ExecuteInsert("INSERT htblnotes (ticketid,userid,date,note,notetype) VALUES (@ticketid,@userid,@date,@note,1)", out noteID,
                DB.NewDBParameter("@ticketid", ticketid),
                DB.NewDBParameter("@userid", userid),
                DB.NewDBParameter("@note", Vereyon.Web.HtmlSanitizer.SanitizeHtml(note)),
                DB.NewDBParameter("@date", saveDate));

                // Flags the ticket as changed before the history entry and the last-note update
                // are written.
                DB.ExecuteNonQuery("UPDATE htblticket SET websitechange=1 WHERE ticketid=@p2", DB.NewDBParameter("@p2", ticketid));

                Dictionary<HistoryItem, object> historyParameters = new Dictionary<HistoryItem, object>() {
                    {HistoryItem.NoteID, noteID},
                    {HistoryItem.Status, 1},
                    {HistoryItem.Date,  saveDate},
                    {HistoryItem.LuceneAdded, 1}
                };
                HistoryController.InsertHistory(HistoryType.AddedPublicNote, ticketid, historyParameters, userID: userid);
                // Records saveDate as the update time and this user as the last note writer, while
                // lastuserreply takes the database server's current time.
                DB.ExecuteNonQuery("UPDATE htblticket SET updated = @p3, userid_lastnote = @p4, lastuserreply=GETDATE() WHERE ticketid = @p2", DB.NewDBParameter("@p2", ticketid), DB.NewDBParameter("@p3", saveDate), DB.NewDBParameter("@p4", userid));
                string newMessage = "";
                foreach (string fileid in files)
                {
                    if (!string.IsNullOrWhiteSpace(fileid))
                    {
                        string msg2 = "";
                        FileStream fs = null;
                        try
                        {
                            // Attachments are linked to the new note. A missing file or a path
                            // rejected by GetImportFilePath ends up in newMessage.
                            fs = new FileStream(GetImportFilePath(fileid), FileMode.Open);
                            ImportFileFromServer(fs, noteID);
                        }
                        catch (Exception ex)
                        {
                            // SQL error 2627 gives the duplicate-attachment message, and fs is
                            // non-null because only ImportFileFromServer raises SQL errors.
                            if (ex is System.Data.SqlClient.SqlException && ((System.Data.SqlClient.SqlException)ex).Errors[0].Number == 2627)
                                msg2 = "Could not import " + fs.Name.Split('\\').Last() + " : This attachment was already inserted. | ";
                            else if (ex is System.Data.SqlClient.SqlException)
                                msg2 = ex.Message + " | ";
                            else
                                msg2 = ex.Message;
                        }
                        newMessage += msg2;
                        if (fs != null)
                            fs.Dispose();
                    }
                }
                if (!string.IsNullOrWhiteSpace(newMessage))
                {
                    status = false;
                    extraErrorMessage += "Something went wrong while importing the attachments. -> " + newMessage;
                    // Only the note row is deleted on failure. The ticket updates and history
                    // written above stay as they are.
                    DB.ExecuteNonQuery("DELETE htblnotes WHERE noteid = @noteid", DB.NewDBParameter("@noteid", noteID));

                }
                else
                    extraErrorMessage = "The creation was successful. " + extraErrorMessage;
            }
            catch (Exception ex)
            {
                extraErrorMessage += ex.Message + " | ";
                status = false;
                ErrorLogging.LogToFile(ex);
            }
            jsonReturn.Add("success", status);
            jsonReturn.Add("message", extraErrorMessage.TrimEnd(new char[] { '|', ' ' }));
            // The noteid key is filled from noteID unless the ticketid argument is 0.
            if (ticketid == 0)
                jsonReturn.Add("noteid", "");
            else
                jsonReturn.Add("noteid", noteID);

            return jsonReturn;

        }


        /// <summary>
        /// Maps an import file id to a full path inside the application's
        /// helpdesk\ticketimportfiles folder. Both paths are normalized with GetFullPath, so ".."
        /// segments are resolved before the prefix test. Any result that does not begin with the
        /// import folder throws, and callers turn that into a per-file message.
        /// </summary>
        private static string GetImportFilePath(string fileid)
        {
            string importDir = HttpContext.Current.Server.MapPath("~") + "\\helpdesk\\ticketimportfiles\\";
            string baseDir = Path.GetFullPath(importDir);
            string filename = Path.GetFullPath(General.GetNewFilename(importDir, fileid));
            if (!filename.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                throw new Exception("Invalid file (" + fileid + ").");
            return filename;
        }


        /// <summary>
        /// Stores one uploaded file, keeping one copy per content. The SHA-1 of the bytes is the
        /// key: a known hash reuses its file row and storage name, and a new hash gets a file row
        /// with a fresh GUID as its storage name. Either way, an attachment row links the note to
        /// that file. The stream is always closed, and on failure the exception is rethrown with
        /// its stack intact.
        /// </summary>
        private static void ImportFileFromServer(FileStream postedFile, int iNoteID)
        {
            HttpContext context = HttpContext.Current;
            try
            {
                using (SHA1CryptoServiceProvider sha1Provider = new SHA1CryptoServiceProvider())
                {
                    // ComputeHash reads the stream to its end, which is why the position is reset
                    // before copying.
                    byte[] hashBytes = sha1Provider.ComputeHash(postedFile);
                    StringBuilder hash = new StringBuilder();
                    foreach (byte b in hashBytes)
                    {
                        // Each byte becomes two lowercase hex digits, so a 20-byte SHA-1 gives a
                        // 40-character key.
                        hash.Append(b.ToString("x2").ToLower());
                    }


                    string realhash = hash.ToString();
                    string uid = Guid.NewGuid().ToString();
                    int fileid = 0;

                    DataTable dtHash = DB.ExecuteDataset("SELECT fileid, uid from htblfiles WHERE bithash=@bithash", DB.NewDBParameter("@bithash", realhash));
                    // An existing hash means the content is already stored, so that row's fileid
                    // and uid replace the new GUID.
                    if (dtHash.Rows.Count != 0)
                    {
                        fileid = int.Parse(dtHash.Rows[0]["fileid"].ToString());
                        uid = dtHash.Rows[0]["uid"].ToString();
                    }
                    else
                    {
                        DB.ExecuteInsert("INSERT INTO htblfiles (uid, uploaded, bithash) VALUES (@uid, GetDate(), @bithash)", out fileid, DB.NewDBParameter("@uid", uid), DB.NewDBParameter("@bithash", realhash));
                    }
                    // The attachment keeps the file's own name (the last segment after '\'). The
                    // media type is looked up from the text after the last '.' in the full path,
                    // so "...\report.pdf" gives ".pdf".
                    DB.ExecuteDataset("INSERT INTO htblattachements (noteid, fileid,mediatype,filename) VALUES (@noteid,@fileid,@mediatype,@filename)",
                    DB.NewDBParameter("@noteid", iNoteID),
                    DB.NewDBParameter("@fileid", fileid),
                    DB.NewDBParameter("@filename", postedFile.Name.Split('\\').Last()),
                    DB.NewDBParameter("@mediatype", GetRegistryContentType("." + postedFile.Name.Split('.').Last())));
                    string sDirPath = FolderMethods.GetPath(LSFolder.HelpdeskFiles);
                    if (!System.IO.Directory.Exists(sDirPath)) System.IO.Directory.CreateDirectory(sDirPath);
                    // The content is written only when no stored file with this uid exists yet, so
                    // a repeated upload only adds an attachment row.
                    if (!System.IO.File.Exists(System.IO.Path.Combine(sDirPath, uid)))
                    {
                        // Rewinds the stream after hashing; without this, CopyTo would copy
                        // nothing.
                        postedFile.Position = 0;
                        using (FileStream target = System.IO.File.Create(System.IO.Path.Combine(sDirPath, uid)))
                            postedFile.CopyTo(target);
                    }

                    postedFile.Close();
                }
            }
            catch
            {
                postedFile.Close();
                // A bare throw keeps the original exception, such as a SqlException with error
                // 2627, for the callers' error handling.
                throw;
            }

        }


        /// <summary>
        /// Returns asset details for a list of agent ids as JSON written to the current page's
        /// response. The "agentid" request value must be a JSON array of strings. Each id adds a
        /// row of id, AssetName, the type's icon and Domain.
        /// </summary>
        private static void FindAgent()
        {
            Page pg = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            var json = new JsReturnObject();
            try
            {

                System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                // A missing or malformed value makes the serializer throw, and the catch below
                // reports that as an error.
                List<string> agents = serializer.Deserialize<List<string>>(context.Request["agentid"]);

                foreach (string agentid in agents)
                {
                    var sqlAssets = "SELECT tblAssets.Domain, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10 AS icon FROM tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType WHERE assetID=@assetid";
                    var assetsTable = DB.ExecuteDataset(sqlAssets, DB.NewDBParameter("@assetid", agentid));
                    // Rows[0] throws when an id matches no asset. The rows already added stay in
                    // the JSON, but the error flag is set.
                    json.AddedRows.Add(new string[] { agentid, assetsTable.Rows[0]["AssetName"].ToString(), assetsTable.Rows[0]["icon"].ToString(), assetsTable.Rows[0]["Domain"].ToString() });

                }
            }
            catch (Exception ex)
            {
                // The exact type is compared, so only CustomException itself skips logging; any
                // other type, including subclasses, is logged.
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex);

                json.Error = true;
                json.Emsg = ex.Message;
            }

            // The JSON is written on both success and error paths, so the caller always gets a
            // response body.
            pg.Response.Write(json.GetJson());
        }

    }
}
