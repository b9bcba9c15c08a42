/*
 * Serves several AJAX actions for a helpdesk web page, each reading its inputs from the current
 * HTTP request and writing a JSON reply built in a JsReturnObject to the page response. The
 * request handlers put their work in a try block; on an exception they log it to a file, set Error
 * and put the exception message in Emsg before writing the JSON. ChangePriority and
 * AddAssetToTicket check the caller's access before touching the database and insert a history
 * entry for each change. EditUser rewrites a user's row, moves or deletes picture files and prunes
 * the shared picture caches under application-wide locks. GetRegistryContentType is a standalone
 * lookup of a content type in the Windows registry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.Models;
using GARTATRO.WS.Exclude;
using Microsoft.Win32;
using DateTime = System.DateTime;
using File = System.IO.File;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Sets one priority on a batch of tickets. The tickets arrive as a JSON object whose keys
        /// are ticket ids; the values are never read. Every id must pass the edit-rights check
        /// before any row is updated, so a batch with one forbidden ticket changes nothing.
        /// </summary>
        private static void ChangePriority() {
                Page Current = (Page) HttpContext.Current.Handler;
                System.Web.HttpContext context = HttpContext.Current;
                JsReturnObject jso = new JsReturnObject();

                try {
                    JavaScriptSerializer serialize = new JavaScriptSerializer();
                    // The form field name comes from the translation helper, so it follows Tr.Do's
                    // output rather than a fixed literal. A key that is not an integer makes
                    // int.Parse throw at the loop below, before any update runs.
                    Dictionary<String, String> tickets =
                        serialize.Deserialize<Dictionary<String, String>>(context.Request[Strings.UCaseFirst(Tr.Do("Alter", Tr.TranslationEncoding.None))]);
                    // A missing or non-numeric priority throws here and ends in the catch block as
                    // an error reply.
                    int priorityid = int.Parse(context.Request["priority"]);
                    StringBuilder notalowed = new StringBuilder();
                    bool allowed = true;

                    // The first pass only collects denied ids. The updates run in a separate
                    // second pass, which keeps the rights check all-or-nothing.
                    foreach (KeyValuePair<String, String> ticket in tickets) {
                        int ids = int.Parse(ticket.Key);

                        if (!TicketController.HasEditRights(ids)) {
                            notalowed.Append("#" + ids + ", ");
                            allowed = false;
                        }
                    }

                    if (!allowed) {
                        // TrimEnd strips the trailing separator. For example, denied tickets 3 and
                        // 7 build "#3, #7, ", which the message shows as "#3, #7".
                        throw new CustomException("You have no edit rights to ticket: " + notalowed.ToString().TrimEnd(',', ' '),
                                                  "");
                    }
                    
                    // The second pass does the following for each ticket: it writes the priority,
                    // logs a PriorityChanged entry, optionally recalculates the SLA and drops the
                    // current user's cached notification for that ticket.
                    foreach (KeyValuePair<String, String> ticket in tickets) {
                        DB.ExecuteNonQuery("UPDATE htblticket SET priority = @p1 WHERE ticketid = @p2",
                                           DB.NewDBParameter("@p1", priorityid),
                                           DB.NewDBParameter("@p2", ticket.Key));

                        var values = new Dictionary<HistoryItem, object> {
                                                                            {HistoryItem.AgentID, User.Current().AgentID},
                                                                            {HistoryItem.Status, 1}
                                                                        };

                        HistoryController.InsertHistory(HistoryType.PriorityChanged,
                                                        int.Parse(ticket.Key),
                                                        values);

                        //Recalculate SLA
                        if (context.Request["recalculatesla"] == "on") {
                            // Builds the one-row table that CalcSLA receives: ticket fields, the
                            // requester's company and department from the join on fromuserid, and
                            // the database server's current time as datenow.
                            DataTable ticketinfo =
                                DB.ExecuteDataset(
                                     "SELECT htblticket.ticketid, htblticket.subject, htblticket.tickettypeid, htblticket.date, htblticket.ticketstateid, htblticket.priority, htblticket.sourceid, htblticket.fromuserid, htblusers.company, htblusers.department,\r\n                                    GETDATE() AS datenow, htblticket.slaname, htblticket.slainitial, htblticket.slaresolved FROM htblticket INNER JOIN htblusers ON htblticket.fromuserid = htblusers.userid WHERE ticketid = @p1",
                                     DB.NewDBParameter("@p1", ticket.Key));

                            // The second argument is true only when the "nowdate" checkbox was
                            // ticked.
                            CalcSLA(ticketinfo, context.Request["nowdate"] == "on");

                            // Reads slaname back from the row after CalcSLA has run. An empty name
                            // skips the TicketSLAchanged history entry.
                            string SLAName =
                                DB.ExecuteScalar("SELECT slaname FROM htblticket WHERE ticketid = @p1", DB.NewDBParameter("@p1", ticket.Key)).ToString();

                            if (SLAName != "") {
                                values = new Dictionary<HistoryItem, object> {
                                                                                 {HistoryItem.AgentID, User.Current().AgentID},
                                                                                 {HistoryItem.Action, SLAName},
                                                                                 {HistoryItem.Status, 1}
                                                                             };

                                HistoryController.InsertHistory(HistoryType.TicketSLAchanged,
                                                                int.Parse(ticket.Key),
                                                                values);
                            }
                        }

                        // The cache belongs to the current user, so only that user's notification
                        // for this ticket is removed.
                        JsHelpdeskCache cache = User.Current().Cache;
                        cache.RemoveNotificationByTicketid(int.Parse(ticket.Key));
                    }
                    
                    //send back new rows
                    DataTable db =
                        DB.ExecuteDataset("SELECT name, color FROM htblpriorities WHERE priority = @p1",
                                          DB.NewDBParameter("@p1", priorityid));

                    // The reply row is filled from the cached priority. The name is HTML-encoded
                    // because the client inserts it into the page.
                    Priority priority = PriorityController.GetCachedPriority(priorityid);

                    jso.AddedRows.Add(new[] {HttpUtility.HtmlEncode(priority.GetNameTranslation()), priority.Color});

                    // On success Emsg carries a flag rather than a message: "1" if the SLA was
                    // recalculated, "0" otherwise.
                    jso.Emsg = context.Request["recalculatesla"] == "on" ? "1" : "0";
                } catch (Exception ex) {
                    // The rights CustomException also lands here, so its text reaches the client
                    // through Emsg.
                    ErrorLogging.LogToFile(ex, "");
                    jso.Error = true;
                    jso.Emsg = ex.Message;
                }

                Current.Response.Write(jso.GetJson());
            }

        /// <summary>
        /// Shifts two dates, posted in the current user's date format, by the same amount. "min" is
        /// either "1m" or "2m" for whole months, or an integer count of minutes that may be
        /// negative.
        /// </summary>
        internal static void ShiftDates() {
                Page Current = (Page) HttpContext.Current.Handler;
                System.Web.HttpContext context = HttpContext.Current;
                JsReturnObject jso = new JsReturnObject();

                try {
                    DateTime dt = DateTime.ParseExact(context.Request["date"], User.Current().DateFormat, CultureInfo.InvariantCulture);
                    DateTime dt2 = DateTime.ParseExact(context.Request["date2"], User.Current().DateFormat, CultureInfo.InvariantCulture);
                    // These initial values are always replaced by one of the switch branches.
                    DateTime dtnew = new DateTime();
                    DateTime dt2new = new DateTime();

                    switch (context.Request["min"]) {
                        case "1m":
                            // AddMonths keeps the day of the month but clamps it to the target
                            // month's length, so the 31st moved into a 30-day month becomes the
                            // 30th.
                            dtnew = dt.AddMonths(1);
                            dt2new = dt2.AddMonths(1);
                            break;
                        case "2m":
                            dtnew = dt.AddMonths(2);
                            dt2new = dt2.AddMonths(2);
                            break;
                        default:
                            // A value such as "-90" moves both dates back by an hour and a half. A
                            // non-numeric value throws and produces an error reply.
                            dtnew = dt.AddMinutes(int.Parse(context.Request["min"]));
                            dt2new = dt2.AddMinutes(int.Parse(context.Request["min"]));
                            break;
                    }

                    // Both results are formatted back in the same user format that was parsed, so
                    // the client can put them straight into its fields.
                    jso.AddedRows.Add(new[] {dtnew.ToString(User.Current().DateFormat), dt2new.ToString(User.Current().DateFormat)});
                } catch (Exception ex) {
                    ErrorLogging.LogToFile(ex, "");
                    jso.Error = true;
                    jso.Emsg = ex.Message;
                }

                Current.Response.Write(jso.GetJson());
            }

        /// <summary>
        /// Opens the named subkey under HKEY_CLASSES_ROOT and returns its "Content Type" value. It
        /// returns an empty string when either the subkey or the value is missing. A value that is
        /// not a string makes the cast throw.
        /// </summary>
        internal static string GetRegistryContentType(string key) {
                string contenttype = string.Empty;

                RegistryKey fileextkey = Registry.ClassesRoot.OpenSubKey(key);

                if (fileextkey != null) {
                    string val = (string) fileextkey.GetValue("Content Type");

                    if (val != null) {
                        contenttype = val;
                    }
                }

                return contenttype;
            }

        /// <summary>
        /// Links an asset to a ticket. If either the selectunrelated or the selectsamelocation
        /// setup flag is on, client access is enough; otherwise only agent access may link. If the
        /// link already exists, the reply is "alreadyadded" and no history entry is written.
        /// </summary>
        private static void AddAssetToTicket() {
            JsReturnObject jso = new JsReturnObject();

                Page Current = (Page) HttpContext.Current.Handler;
                System.Web.HttpContext context = HttpContext.Current;
                int tid;

                try {
                    int assetid = int.Parse(context.Request["id"]);
                    tid = int.Parse(context.Request["tid"]);

                    // The helpdesk setup table is read from application state. Only row 0 is
                    // consulted, and its flags are compared as the strings "True".
                    DataTable helpdeskSetup = (DataTable) context.Application["hdsetup"];

                    TicketAccessType accessType = TicketController.GetTicketAccess(tid);

                    bool ok;

                    if (helpdeskSetup.Rows[0]["selectunrelated"].ToString() == "True" ||
                        helpdeskSetup.Rows[0]["selectsamelocation"].ToString() == "True") {
                        ok = (accessType == TicketAccessType.ClientAccess || accessType == TicketAccessType.AgentAccess);
                    } else {
                        ok = accessType == TicketAccessType.AgentAccess;
                    }

                    // With insufficient access the response is ended here, so no link is inserted
                    // and no history entry is written.
                    if (!ok) {
                        Current.Response.End();
                    }

                    // Checking first means each ticket/asset pair is stored at most once by this
                    // handler.
                    var dt = DB.ExecuteDataset("SELECT ticketid FROM htblticketasset WHERE ticketid = @tid AND assetid = @assetid",
                                      DB.NewDBParameter("@assetid", assetid),
                                      DB.NewDBParameter("@tid", tid));

                    if (dt.Rows.Count == 0) {
                        DB.ExecuteNonQuery("INSERT INTO htblticketasset(ticketid,assetid) VALUES(@tid,@assetid)",
                                       DB.NewDBParameter("@assetid", assetid),
                                       DB.NewDBParameter("@tid", tid));
                        GetTicketAssets(tid, true); // the ticket's assets as the page lists them (cached)

                        var values = new Dictionary<HistoryItem, object> {
                                                                             {HistoryItem.AssetID, assetid},
                                                                             {HistoryItem.Status, 1}
                                                                         };

                        // The history entry records the asset id but not the acting agent, unlike
                        // the other entries in this file.
                        HistoryController.InsertHistory(HistoryType.AssetAdded, 
                                                        tid, 
                                                        values);
                    }
                    else {
                        jso.Emsg = "alreadyadded";
                    }
                } catch (Exception ex) {
                    ErrorLogging.LogToFile(ex, "");
                    jso.Error = true;
                    jso.Emsg = ex.Message;
                }
                Current.Response.Write(jso.GetJson());
            }

        /// <summary>
        /// Puts the icon that General.GetIcon returns for the posted "file" value into Emsg. If the
        /// "teller" value is present, it is echoed back unchanged as the single added row.
        /// </summary>
        private static void GetFileIcon() {
            JsReturnObject jso = new JsReturnObject();

                Page Current = (Page) HttpContext.Current.Handler;
                System.Web.HttpContext context = HttpContext.Current;

                try {
                    jso.Emsg = General.GetIcon(context.Request["file"]);

                    if (context.Request["teller"] != null) {
                        jso.AddedRows.Add(new[] {context.Request["teller"]});
                    }
                } catch (Exception ex) {
                    ErrorLogging.LogToFile(ex, "");
                    jso.Error = true;
                    jso.Emsg = ex.Message;
                }

                Current.Response.Write(jso.GetJson());
            }

        /// <summary>
        /// Saves contact details of user "id" and logs the change against ticket "tid". For each
        /// field, a posted lock flag decides the source of the stored value. When the lock is set,
        /// or the linked directory account (tblADusers) has no value for that field, the posted
        /// value is stored; otherwise the directory value is kept. The lock flags themselves are
        /// stored too. Picture files are handled before the row update.
        /// </summary>
        internal static void EditUser() {
            Page Current = (Page) HttpContext.Current.Handler;
                System.Web.HttpContext context = HttpContext.Current;
                JsReturnObject jso = new JsReturnObject();

                try {
                    int id = int.Parse(context.Request["id"]);
                    int ticketid = int.Parse(context.Request["tid"]);
                    string description = context.Request["description"];
                    string address = context.Request["address"];
                    string telephone = context.Request["telephone"];
                    string mobile = context.Request["mobile"];
                    string fax = context.Request["fax"];
                    string company = context.Request["company"];
                    string department = context.Request["department"];
                    string picture = context.Request["picture"];
                    string displayname = context.Request["displayname"];
                    string email = context.Request["email"];
                    var info = context.Request["info"];

                    // Only presence matters: any posted value, even an empty one, counts as locked
                    // (1); only an absent field gives 0.
                    int nameLock = context.Request["namelock"] == null ? 0 : 1;
                    int descriptionLock = context.Request["descriptionlock"] == null ? 0 : 1;
                    int addressLock = context.Request["addresslock"] == null ? 0 : 1;
                    int telephoneLock = context.Request["telephonelock"] == null ? 0 : 1;
                    int mobileLock = context.Request["mobilelock"] == null ? 0 : 1;
                    int faxLock = context.Request["faxlock"] == null ? 0 : 1;
                    int companyLock = context.Request["companylock"] == null ? 0 : 1;
                    int departmentLock = context.Request["departmentlock"] == null ? 0 : 1;
                    int emailLock = context.Request["emaillock"] == null ? 0 : 1;

                    // A missing delimg counts as 0. A value of 1 deletes the picture and takes
                    // precedence over a new upload.
                    int delimg = int.Parse(context.Request["delimg"] ?? "0");

                    // An empty email is filled from the user's directory account, but only if no
                    // helpdesk user already has that address; otherwise the request is rejected.
                    // ErrorType "known" marks the message as meant for display.
                    if (email == "") {

                        DataTable dbAD =
                        DB.ExecuteDataset(@"SELECT tblADusers.Email FROM tblADusers INNER JOIN htblusers ON htblusers.username = tblADusers.Username AND htblusers.userdomain = tblADusers.Userdomain
                                                        WHERE htblusers.userid = @p1 AND tblADusers.Email NOT IN (SELECT email FROM htblusers)",
                                          DB.NewDBParameter("@p1", id));
                        if (dbAD.Rows.Count > 0) {
                            email = dbAD.Rows[0][0].ToString();
                        } else {
                            jso.ErrorType = "known";
                            throw new Exception("E-mail must be filled in.");
                        }
                    }
                    
                    
                    //get managed by ad info
                    DataTable db = DB.ExecuteDataset(@"SELECT tblADusers.Displayname, htblusers.email, htblusers.userdomain, htblusers.username, tblADusers.Description, tblADusers.Telephone, tblADusers.Fax, 
                                                    tblADusers.Mobile, tblADusers.Company, tblADusers.Department, tblADusers.Street, tblADusers.Zip, tblADusers.City, tblADusers.Country 
                                                    FROM htblusers LEFT OUTER JOIN tblADusers ON tblADusers.Userdomain = htblusers.userdomain AND tblADusers.Username = htblusers.username 
                                                    WHERE userid = @p1",
                                          DB.NewDBParameter("@p1", id));


                    // Email must be unique across helpdesk users; the user's own row is excluded
                    // so that keeping the same address passes.
                    if (DB.ExecuteDataset("SELECT * FROM htblusers WHERE (htblusers.email = @email) AND htblusers.userid <> @p2", 
                                            DB.NewDBParameter("@email",email),
                                            DB.NewDBParameter("@p2", id))
                                            .Rows.Count > 0) {
                        jso.ErrorType = "known";
                        throw new CustomException("This email is already in use!","");
                    }

                    // A non-empty domain and username mean the picture lives under
                    // userpictures/<domain>/<username>.jpg; otherwise it is
                    // helpdesk/pictures/<id>.jpg. Rows[0] throws if the user id does not exist.
                    string userdomain = db.Rows[0]["userdomain"].ToString();
                    string username = db.Rows[0]["username"].ToString();

                    if (delimg == 1) { //Delete img
                        if (userdomain != "" && username != "") {
                            string filename = context.Server.MapPath("~/" + General.JoinPath("userpictures", userdomain, username + ".jpg"));
                            File.Delete(filename);

                            // The application-level lock object is shared across requests, so
                            // edits to the cache are serialized. Keys are collected first and
                            // removed afterwards because removing entries from a Hashtable while
                            // enumerating it throws InvalidOperationException.
                            lock (HttpContext.Current.Application["lock_userpictures"]) {
                                Hashtable Hash = (Hashtable) HttpContext.Current.Application["userpictures"];

                                List<string> list = new List<string>();

                                foreach (DictionaryEntry dicEntry in Hash) {
                                    // A key matches if it contains the lower-cased physical file
                                    // path, or the username directly followed by the domain. For
                                    // example, username "u1" and domain "d1" give "u1d1".
                                    if (dicEntry.Key.ToString().IndexOf(filename.ToLowerInvariant()) > -1 || dicEntry.Key.ToString().IndexOf(username+userdomain) > -1) {
                                        list.Add(dicEntry.Key.ToString());
                                    }

                                }

                                foreach (String str in list) {
                                    Hash.Remove(str);
                                }

                                HttpContext.Current.Application["userpictures"] = Hash; 
                            }

                        } else {
                            // For users without a domain account, the file is addressed by user
                            // id, and cache keys are matched against the posted picture value. An
                            // empty picture value matches every key, because IndexOf of an empty
                            // string returns 0.
                            string filename = context.Server.MapPath("~/helpdesk/pictures\\" + id + ".jpg");
                            File.Delete(filename);

                            lock (HttpContext.Current.Application["lock_hduserpictures"]) {
                                Hashtable Hash = (Hashtable) HttpContext.Current.Application["hduserpictures"];

                                List<string> list = new List<string>();

                                foreach (DictionaryEntry dicEntry in Hash) {
                                    if (dicEntry.Key.ToString().IndexOf(picture) > -1) {
                                        list.Add(dicEntry.Key.ToString());
                                    }

                                }

                                foreach (String str in list) {
                                    Hash.Remove(str);
                                }

                                HttpContext.Current.Application["hduserpictures"] = Hash;  
                            }

                        }
                    }
                    else if (picture == "1") { //new img
                        if (userdomain != "" && username != "") {
                            string virtualDir = General.PathPrefix() + General.JoinPath("userpictures", userdomain);
                            // The per-domain folder is created when its first picture is saved.
                            if (!Directory.Exists(context.Server.MapPath(virtualDir))) {
                                Directory.CreateDirectory(context.Server.MapPath(virtualDir));
                            }

                            string filename = context.Server.MapPath("~/" + General.JoinPath("userpictures", userdomain, username + ".jpg"));

                            var sourceFile = context.Server.MapPath("~/helpdesk/pictures\\" + User.Current().UserID + "(temp).jpg");
                            File.Copy(sourceFile, filename, true);
                            File.Delete(sourceFile);

                            lock (HttpContext.Current.Application["lock_userpictures"]) {
                                Hashtable Hash = (Hashtable) HttpContext.Current.Application["userpictures"];

                                List<string> list = new List<string>();

                                foreach (DictionaryEntry dicEntry in Hash) {
                                    if (dicEntry.Key.ToString().IndexOf(filename.ToLowerInvariant()) > -1 || dicEntry.Key.ToString().IndexOf(username+userdomain) > -1) {
                                        list.Add(dicEntry.Key.ToString());
                                    }

                                }

                                foreach (String str in list) {
                                    Hash.Remove(str);
                                }

                                HttpContext.Current.Application["userpictures"] = Hash;
                            }

                            // For domain users the img column is cleared, since their file is
                            // located by domain and username.
                            picture = "";
                        } else {
                            string filename = context.Server.MapPath("~/helpdesk/pictures\\" + id + ".jpg");

                            var sourceFile = context.Server.MapPath("~/helpdesk/pictures\\" + User.Current().UserID + "(temp).jpg");
                            File.Copy(sourceFile, filename, true);
                            File.Delete(sourceFile);
                            // For other users img becomes "<id>.jpg", and the same string is used
                            // to match cache keys in the next block.
                            picture = id + ".jpg";

                            lock (HttpContext.Current.Application["lock_hduserpictures"]) {
                                Hashtable Hash = (Hashtable) HttpContext.Current.Application["hduserpictures"];

                                List<string> list = new List<string>();

                                foreach (DictionaryEntry dicEntry in Hash) {
                                    if (dicEntry.Key.ToString().IndexOf(picture) > -1) {
                                        list.Add(dicEntry.Key.ToString());
                                    }

                                }

                                foreach (String str in list) {
                                    Hash.Remove(str);
                                }

                                HttpContext.Current.Application["hduserpictures"] = Hash; 
                            }

                        }
                    }

                    //make pictures
                    PictureRenderer.ResetUserPictures(userdomain, username, id);

                    // @p2 joins the directory address as "Street Zip City". For example, "Main 1",
                    // "1000" and "X" give "Main 1 1000 X". It is used only when the address is not
                    // locked and at least one of the three parts is non-empty. @p10 compares
                    // against htblusers.email rather than the directory, so an unlocked user with
                    // a stored email keeps it. @p7 is the posted picture value unless an upload
                    // rewrote it above. An empty info is stored as NULL.
                    DB.ExecuteNonQuery(@"UPDATE htblusers SET description = @p1, address = @p2, telephone = @p3, mobile = @p4, fax = @p5, img = @p7, company = @p8, name=@p9, email=@p10, 
                                        department = @p11, info = @p12, nameLock = @p13, descriptionLock = @p14, addressLock = @p15, telephoneLock = @p16, mobileLock = @p17, faxLock = @p18, 
                                        companyLock = @p19, departmentLock = @p20, emailLock = @p21 WHERE userid = @p6",
                                       DB.NewDBParameter("@p1", descriptionLock == 1 || db.Rows[0]["Description"].ToString() == "" ? description : db.Rows[0]["Description"].ToString()),
                                       DB.NewDBParameter("@p2", addressLock == 1 || (db.Rows[0]["Street"].ToString() == "" && db.Rows[0]["Zip"].ToString() == "" && db.Rows[0]["City"].ToString() == "") ? address : db.Rows[0]["Street"]+" "+db.Rows[0]["Zip"] + " " + db.Rows[0]["City"]),
                                       DB.NewDBParameter("@p3", telephoneLock == 1 || db.Rows[0]["Telephone"].ToString() == "" ? telephone : db.Rows[0]["Telephone"].ToString()),
                                       DB.NewDBParameter("@p4", mobileLock == 1 || db.Rows[0]["Mobile"].ToString() == "" ? mobile : db.Rows[0]["Mobile"].ToString()),
                                       DB.NewDBParameter("@p5", faxLock == 1 || db.Rows[0]["Fax"].ToString() == "" ? fax : db.Rows[0]["Fax"].ToString()),
                                       DB.NewDBParameter("@p6", id),
                                       DB.NewDBParameter("@p7", picture),
                                       DB.NewDBParameter("@p8", companyLock == 1 || db.Rows[0]["Company"].ToString() == "" ? company : db.Rows[0]["Company"].ToString()),
                                       DB.NewDBParameter("@p9", nameLock == 1 || db.Rows[0]["Displayname"].ToString() == "" ? displayname : db.Rows[0]["Displayname"].ToString()),
                                       DB.NewDBParameter("@p10", emailLock == 1 || db.Rows[0]["email"].ToString() == "" ? email : db.Rows[0]["email"].ToString()),
                                       DB.NewDBParameter("@p11", departmentLock == 1 || db.Rows[0]["Department"].ToString() == "" ? department : db.Rows[0]["Department"].ToString()),
                                       DB.NewDBParameter("@p12", info == "" ? (object)DBNull.Value : info),
                                       DB.NewDBParameter("@p13", nameLock),
                                       DB.NewDBParameter("@p14", descriptionLock),
                                       DB.NewDBParameter("@p15", addressLock),
                                       DB.NewDBParameter("@p16", telephoneLock),
                                       DB.NewDBParameter("@p17", mobileLock),
                                       DB.NewDBParameter("@p18", faxLock),
                                       DB.NewDBParameter("@p19", companyLock),
                                       DB.NewDBParameter("@p20", departmentLock),
                                       DB.NewDBParameter("@p21", emailLock));

                    // The history entry is attached to the ticket id, not to the user, and records
                    // the acting agent.
                    var values = new Dictionary<HistoryItem, object> {
                                                                         {HistoryItem.AgentID, User.Current().AgentID},
                                                                         {HistoryItem.Status, 1}
                                                                     };

                    HistoryController.InsertHistory(HistoryType.UserDataAltered,
                                                    ticketid,
                                                    values);

                    // The reply row holds the name, email and picture value. An empty posted name
                    // or email falls back to the value read from the database before the update.
                    jso.AddedRows.Add(new[]{displayname == "" ? db.Rows[0]["Displayname"].ToString() : displayname, 
                                     email == "" ? db.Rows[0]["Email"].ToString() : email,
                                     picture});


                    // Called only after the row has been written.
                    ClientController.UpdateClient(id);
                } catch (Exception ex) {
                    // Picture files copied or deleted earlier in this request stay changed even
                    // when a later step fails and this error reply is sent.
                    ErrorLogging.LogToFile(ex, "");
                    jso.Error = true;
                    jso.Emsg = ex.Message;
                }
                
                Current.Response.Write(jso.GetJson());
            }
    }
}
