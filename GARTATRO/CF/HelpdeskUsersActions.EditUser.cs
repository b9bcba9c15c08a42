/*
 * Handles two request actions for helpdesk user records: saving edits posted from a form, and
 * storing an uploaded picture as a temporary file for the requester. The upload writes "<requester
 * id>(temp).jpg" under helpdesk/pictures. A later edit with picture set to "1" copies that file
 * into place, deletes it and clears matching entries from the picture caches held in application
 * state. Edits check e-mail uniqueness against users and helpdesk mail accounts before updating
 * htblusers. For active agents, an edit then rewrites team membership and returns rendered team
 * HTML. Both cache maps are changed only while holding their lock objects, which are also kept in
 * application state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using GARTATRO;
using GARTATRO.Controllers;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;

namespace GARTATRO.CF
{
    public partial class HelpdeskUsersActions
    {
        /// <summary>
        /// Reads each field from the current request, settles the e-mail, optionally replaces or
        /// deletes the user picture, updates the user row and writes a JsReturnObject as JSON. The
        /// first returned row holds display name, e-mail and picture name. Agents get a second row
        /// with team HTML.
        /// </summary>
        private static void EditUser()
        {
            HttpContext current = HttpContext.Current;
            JsReturnObject callbackObject = new JsReturnObject();

            try
            {
                // int.Parse throws on a missing or non-numeric id, and the catch below turns that
                // into an error response.
                int userId = int.Parse(current.Request["id"]);
                string description = current.Request["description"];
                string address = current.Request["address"];
                string telephone = current.Request["telephone"];
                string mobile = current.Request["mobile"];
                string fax = current.Request["fax"];
                string company = current.Request["company"];
                string department = current.Request["department"];
                string picName = current.Request["picture"];
                string displayname = current.Request["displayname"];
                string email = current.Request["email"];
                string info = current.Request["info"];
                // The stored name is read before the update, so the audit entry names the user as
                // they were before this edit.
                string userName = Utils.FixDbNull<string>(DB.ExecuteScalar("select name from htblusers where userid = @userid", DB.NewDBParameter("@userid", userId)));
                // Lock flags come from field presence: any value, even an empty one, gives 1, and
                // only an absent field gives 0.
                int nameLock = ((current.Request["namelock"] == null) ? 0 : 1);
                int descriptionLock = ((current.Request["descriptionlock"] == null) ? 0 : 1);
                int addressLock = ((current.Request["addresslock"] == null) ? 0 : 1);
                int telephoneLock = ((current.Request["telephonelock"] == null) ? 0 : 1);
                int mobileLock = ((current.Request["mobilelock"] == null) ? 0 : 1);
                int faxLock = ((current.Request["faxlock"] == null) ? 0 : 1);
                int companyLock = ((current.Request["companylock"] == null) ? 0 : 1);
                int departmentLock = ((current.Request["departmentlock"] == null) ? 0 : 1);
                int emailLock = ((current.Request["emaillock"] == null) ? 0 : 1);
                // delimg defaults to "0" when absent; a value that is not an integer throws and is
                // reported as an error.
                int deleteImage = int.Parse(current.Request["delimg"] ?? "0");

                // Only an empty string triggers the fallback; a missing email field (null) skips
                // it.
                if (email == "")
                {
                    // Falls back to the e-mail of the linked AD account, but only when no helpdesk
                    // user already has that address. With no such row the edit is refused.
                    System.Data.DataTable table = DB.ExecuteDataset("SELECT tblADusers.Email FROM tblADusers JOIN htblusers ON htblusers.username = tblADusers.Username AND htblusers.userdomain = tblADusers.Userdomain\r\n                                                        WHERE htblusers.userid = @p1 AND tblADusers.Email NOT IN (SELECT email FROM htblusers)", DB.NewDBParameter("@p1", userId));

                    if (table.Rows.Count > 0)
                    {
                        email = table.Rows[0][0].ToString();
                    }
                    else
                    {
                        throw new Exception("E-mail must be filled in.");
                    }
                }

                // Rejects the edit if the address belongs to a configured helpdesk mail account,
                // checked before any file or row is changed.
                if (DB.ExecuteDataset("SELECT accountid FROM htblemailaccounts WHERE address = @address", DB.NewDBParameter("@address", email)).Rows.Count > 0)
                {
                    throw new CustomException($"This email is already used for a helpdesk email account ({email})!", "");
                }

                // The LEFT JOIN keeps the row for users without an AD record; their AD columns are
                // DBNull, and ToString gives "". Later code indexes Rows[0], so an id with no
                // htblusers row throws there and ends as an error response.
                System.Data.DataTable userTable = DB.ExecuteDataset("SELECT htblusers.userdomain, htblusers.username, tblADusers.Displayname, htblusers.email, tblADusers.Description, tblADusers.Telephone, tblADusers.Fax, tblADusers.Mobile, tblADusers.Company, tblADusers.Department, tblADusers.Street, tblADusers.Zip, tblADusers.City, tblADusers.Country FROM htblusers LEFT JOIN tblADusers ON htblusers.username = tblADusers.Username AND htblusers.userdomain = tblADusers.Userdomain WHERE htblusers.userid = @p1", DB.NewDBParameter("@p1", userId));

                // The user's own row is excluded, so keeping the current address passes the
                // duplicate check.
                if (DB.ExecuteDataset("SELECT userid FROM htblusers WHERE userid <> @p1 AND email = @p2", DB.NewDBParameter("@p1", userId), DB.NewDBParameter("@p2", email)).Rows.Count > 0)
                {
                    throw new CustomException("This email is already in use!", "");
                }

                // An empty domain or account name marks a user without an AD link, and the picture
                // handling below branches on that.
                string userDomain = userTable.Rows[0]["userdomain"].ToString();
                string accountName = userTable.Rows[0]["username"].ToString();

                // delimg=1 is checked first, so a deletion wins over a picture value of "1" in the
                // same request.
                if (deleteImage == 1)
                {
                    if (userDomain != "" && accountName != "")
                    {
                        // AD-linked users keep their picture at
                        // userpictures/<domain>/<account>.jpg, a path built by General.BuildPath.
                        string path = current.Server.MapPath("~/" + General.BuildPath("userpictures", new string[] { userDomain, accountName + ".jpg" }));
                        System.IO.File.Delete(path);
                        object application_lock;
                        Hashtable hashtable;
                        // Keys are collected first and removed after the loop, because a Hashtable
                        // cannot be changed while it is being enumerated.
                        lock (application_lock = HttpContext.Current.Application["lock_userpictures"])
                        {
                            hashtable = (Hashtable)HttpContext.Current.Application["userpictures"];
                            List<string> list = new List<string>();

                            foreach (DictionaryEntry item in hashtable)
                            {
                                // Keys match either the lower-cased file path or the account name
                                // followed by the domain. For example, account "user1" in domain
                                // "dom" matches any key containing "user1dom".
                                if (item.Key.ToString().IndexOf(path.ToLowerInvariant()) > -1 || item.Key.ToString().IndexOf(accountName + userDomain) > -1)
                                {
                                    list.Add(item.Key.ToString());
                                }
                            }

                            foreach (string key in list)
                            {
                                hashtable.Remove(key);
                            }

                            // The same Hashtable instance is stored back under its key while the
                            // lock is still held.
                            HttpContext.Current.Application["userpictures"] = hashtable;
                        }
                    }
                    else
                    {
                        // Users without an AD link keep their picture under helpdesk/pictures,
                        // named by user id.
                        string helpdeskPicturePath = current.Server.MapPath("~/helpdesk/pictures\\" + userId + ".jpg");
                        System.IO.File.Delete(helpdeskPicturePath);
                        object helpdeskLock;
                        lock (helpdeskLock = HttpContext.Current.Application["lock_hduserpictures"])
                        {
                            Hashtable helpdeskPictures = (Hashtable)HttpContext.Current.Application["hduserpictures"];
                            List<string> keysToRemove = new List<string>();

                            foreach (DictionaryEntry entry in helpdeskPictures)
                            {
                                // Here the posted picture value is the match text, so every cache
                                // key containing it is dropped.
                                if (entry.Key.ToString().IndexOf(picName) > -1)
                                {
                                    keysToRemove.Add(entry.Key.ToString());
                                }
                            }

                            foreach (string key in keysToRemove)
                            {
                                helpdeskPictures.Remove(key);
                            }

                            HttpContext.Current.Application["hduserpictures"] = helpdeskPictures;
                        }
                    }
                }
                else if (picName == "1")
                {
                    // Reaching here means the posted picture was "1": the temporary upload written
                    // by UploadUserImage is copied into the user's picture location.
                    if (userTable.Rows[0]["userdomain"].ToString() != "" && userDomain != "")
                    {
                        string relativeFolderPath = "~/" + General.BuildPath("userpictures", new string[] { userDomain });

                        // The domain folder is created the first time a picture is stored for that
                        // domain.
                        if (!System.IO.Directory.Exists(current.Server.MapPath(relativeFolderPath)))
                        {
                            System.IO.Directory.CreateDirectory(current.Server.MapPath(relativeFolderPath));
                        }

                        string targetPath = current.Server.MapPath("~/" + General.BuildPath("userpictures", new string[] { userDomain, accountName + ".jpg" }));
                        // The temporary file is named after the editing user (User.Current()), not
                        // the edited one, matching the name UploadUserImage writes. File.Copy
                        // throws if that file does not exist, and the catch reports it.
                        string sourceFileName = current.Server.MapPath("~/helpdesk/pictures/\\" + User.Current().UserID + "(temp).jpg");
                        // Copy with overwrite and then delete, so an existing picture at the
                        // target is replaced.
                        System.IO.File.Copy(sourceFileName, targetPath, overwrite: true);
                        System.IO.File.Delete(sourceFileName);
                        object userPicturesLock;
                        lock (userPicturesLock = HttpContext.Current.Application["lock_userpictures"])
                        {
                            Hashtable userPictures = (Hashtable)HttpContext.Current.Application["userpictures"];
                            List<string> keysToRemove = new List<string>();

                            foreach (DictionaryEntry entry in userPictures)
                            {
                                if (entry.Key.ToString().IndexOf(targetPath.ToLowerInvariant()) > -1 || entry.Key.ToString().IndexOf(accountName + userDomain) > -1)
                                {
                                    keysToRemove.Add(entry.Key.ToString());
                                }
                            }

                            foreach (string key in keysToRemove)
                            {
                                userPictures.Remove(key);
                            }

                            HttpContext.Current.Application["userpictures"] = userPictures;
                        }

                        // For AD users the img column is cleared, since their picture is found by
                        // domain and account path.
                        picName = "";
                    }
                    else
                    {
                        string targetPath = current.Server.MapPath("~/helpdesk/pictures\\" + userId + ".jpg");
                        string sourceFileName = current.Server.MapPath("~/helpdesk/pictures\\" + User.Current().UserID + "(temp).jpg");
                        System.IO.File.Copy(sourceFileName, targetPath, overwrite: true);
                        System.IO.File.Delete(sourceFileName);
                        // Non-AD users store the file name in the img column; for example, user 42
                        // gets "42.jpg", which is also the match text for purging cache keys.
                        picName = userId + ".jpg";
                        object helpdeskLock;
                        lock (helpdeskLock = HttpContext.Current.Application["lock_hduserpictures"])
                        {
                            Hashtable helpdeskPictures = (Hashtable)HttpContext.Current.Application["hduserpictures"];
                            List<string> keysToRemove = new List<string>();

                            foreach (DictionaryEntry entry in helpdeskPictures)
                            {
                                if (entry.Key.ToString().IndexOf(picName) > -1)
                                {
                                    keysToRemove.Add(entry.Key.ToString());
                                }
                            }

                            foreach (string key in keysToRemove)
                            {
                                helpdeskPictures.Remove(key);
                            }

                            HttpContext.Current.Application["hduserpictures"] = helpdeskPictures;
                        }
                    }
                }

                // Every posted field overwrites the row. An empty info is stored as NULL, while
                // other empty strings are stored as empty text.
                DB.ExecuteNonQuery("UPDATE htblusers SET description = @p1, address = @p2, telephone = @p3, mobile = @p4, fax = @p5, img = @p7, company = @p8, name=@p9, email=@p10, \r\n                                    department = @p11, info = @p12, nameLock = @p13, descriptionLock = @p14, addressLock = @p15, telephoneLock = @p16, mobileLock = @p17, faxLock = @p18, \r\n                                    companyLock = @p19, departmentLock = @p20, emailLock = @p21 WHERE userid = @p6", DB.NewDBParameter("@p1", description), DB.NewDBParameter("@p2", address), DB.NewDBParameter("@p3", telephone), DB.NewDBParameter("@p4", mobile), DB.NewDBParameter("@p5", fax), DB.NewDBParameter("@p6", userId), DB.NewDBParameter("@p7", picName), DB.NewDBParameter("@p8", company), DB.NewDBParameter("@p9", displayname), DB.NewDBParameter("@p10", email), DB.NewDBParameter("@p11", department), DB.NewDBParameter("@p12", (info == "") ? ((object)DBNull.Value) : ((object)info)), DB.NewDBParameter("@p13", nameLock), DB.NewDBParameter("@p14", descriptionLock), DB.NewDBParameter("@p15", addressLock), DB.NewDBParameter("@p16", telephoneLock), DB.NewDBParameter("@p17", mobileLock), DB.NewDBParameter("@p18", faxLock), DB.NewDBParameter("@p19", companyLock), DB.NewDBParameter("@p20", departmentLock), DB.NewDBParameter("@p21", emailLock));

                // The display name falls back to the AD name when none was posted. The posted
                // e-mail is shown when its lock is set or no e-mail was stored; otherwise the
                // e-mail read before the update is shown.
                callbackObject.AddedRows.Add(new string[3]
                {
                    (displayname == "") ? userTable.Rows[0]["Displayname"].ToString() : displayname,
                    (emailLock == 1 || userTable.Rows[0]["email"].ToString() == "") ? email : userTable.Rows[0]["email"].ToString(),
                    picName
                });

                // The CASE gives 1 only for an active agent row; the LEFT JOIN gives 0 for users
                // with no agent row.
                if (DB.ExecuteScalar("SELECT TOP 1 CASE WHEN htblagents.active = 1 THEN 1 ELSE 0 END AS isagent FROM htblusers LEFT JOIN htblagents ON htblagents.userid = htblusers.userid WHERE htblusers.userid = @p1", DB.NewDBParameter("@p1", userId)).ToString() == "1")
                {
                    int id = int.Parse(DB.ExecuteScalar("SELECT agentid FROM htblagents WHERE userid = @p1", DB.NewDBParameter("@p1", userId)).ToString());
                    // teams and leaders are comma-separated id lists with empty entries dropped,
                    // so "3,,5," gives [3, 5]. A missing field or a non-numeric entry throws and
                    // is reported as an error.
                    List<int> teamsToAddList = current.Request["teams"].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
                    List<int> leaderTeamIds = current.Request["leaders"].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
                    // This check runs after the htblusers update, so the user row is already saved
                    // when this message is returned.
                    if (teamsToAddList.Count == 0)
                        throw new CustomException("Agents need to belong to at least one team.", "");

                    AgentController.AlterAgentTeams(id, teamsToAddList, leaderTeamIds);
                    // Grouping by team lists each team once, and MAX(webroleid) keeps the highest
                    // role, where 2 renders a crown.
                    System.Data.DataTable dataTable = DB.ExecuteDataset("SELECT htblagentteam.agentid, htblagentteam.teamid, MAX(htblagentteam.webroleid) AS WRI, htblteams.teamname, htblteams.color\r\n                                                    FROM htblagentteam JOIN htblteams ON htblagentteam.teamid = htblteams.teamid\r\n                                                    WHERE (htblagentteam.agentid = @p1) GROUP BY htblagentteam.teamid, htblteams.teamname, htblteams.color, htblagentteam.agentid", DB.NewDBParameter("@p1", id));

                    string teamsHtml = "";

                    foreach (System.Data.DataRow row in dataTable.Rows)
                    {
                        // A comma item is inserted before every team except the first.
                        if (teamsHtml != "")
                        {
                            teamsHtml += "<li style=\"float: left; color: black;\">,&nbsp;</li>";
                        }

                        object obj = teamsHtml;
                        // The team colour is used for both the background and the text, so the
                        // ".." filler blends into the swatch. The team name is HTML-encoded on the
                        // next line, but the colour is inserted as stored.
                        teamsHtml = string.Concat(obj, "<li style=\"float: left; font-size: 6px; width: 12px; height: 12px; border-radius: 1px; background-color: ", row["color"], "; color: ", row["color"], "; margin-top: 1px;\">", (row["WRI"].ToString() == "2") ? ("<img style=\"float: left; margin-left: -1px;\" src=\"" + General.PathPrefix() + "images/crown.png\" alt=\"\" align=\"absbottom\"/>&nbsp;") : "..", "</li>");
                        teamsHtml = teamsHtml + "<li style=\"float: left; color: black; margin-left: 2px;\">" + HttpUtility.HtmlEncode(row["teamname"]) + "</li>";
                    }

                    // An agent with no team rows shows "None" instead of an empty list.
                    if (dataTable.Rows.Count == 0)
                    {
                        teamsHtml = "<span>None</span>";
                    }

                    teamsHtml += "<br/>";
                    callbackObject.AddedRows.Add(new string[1]
                    {
                        "<ul style=\"list-style: none; padding: 0px; margin: 0px;\">" + teamsHtml + "</ul>"
                    });
                }

                // Runs on every successful edit, whether or not the picture changed.
                PictureRenderer.ResetUserPictures(userDomain, accountName, userId);
                ClientController.UpdateClient(userId);
                // Logged under the name read before the update.
                AuditLog.Log(1, "Altered user: '" + userName + "'. (Users)", User.Current());
            }
            catch (Exception ex)
            {
                // This is an exact type comparison: only CustomException itself skips the file
                // log, while derived types would be logged. Either way, the message reaches the
                // client in Emsg.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }

                callbackObject.Error = true;
                callbackObject.Emsg = ex.Message;
            }
            // Written outside the try, so success and failure both produce a JSON reply.
            current.Response.Write(callbackObject.GetJson());
        }

        /// <summary>
        /// Saves the file from the page's FileText control as "&lt;requester id&gt;(temp).jpg"
        /// under helpdesk/pictures, replacing any earlier temporary file. On success it writes a
        /// script calling closeIframex('1') in the parent window. If no file or an empty file is
        /// posted, the cleared response is left empty.
        /// </summary>
        private static void UploadUserImage()
        {
            HttpContext context = HttpContext.Current;
            System.Web.UI.WebControls.FileUpload fileUploadControl = (System.Web.UI.WebControls.FileUpload)((System.Web.UI.Page)HttpContext.Current.Handler).FindControl("FileText");
            string errorMessage = "";
            context.Response.Clear();

            if (fileUploadControl.PostedFile != null && fileUploadControl.PostedFile.ContentLength > 0)
            {
                // Only the file name's extension is checked, and the file is saved under a .jpg
                // name whatever its extension.
                string extension = System.IO.Path.GetExtension(fileUploadControl.FileName).ToLower();

                try
                {
                    if (extension != ".jpg" && extension != ".png" && extension != ".gif" && extension != ".bmp")
                    {
                        errorMessage += "Only file extension .jpg, .png, .gif and .bmp are allowed.";
                        throw new CustomException(errorMessage, "");
                    }

                    // The folder is created on first use, so the temporary file below can be
                    // written.
                    string path = General.PathPrefix() + "helpdesk\\pictures";

                    if (!System.IO.Directory.Exists(context.Server.MapPath(path)))
                    {
                        System.IO.Directory.CreateDirectory(context.Server.MapPath(path));
                    }

                    string tempPath = context.Server.MapPath("~/helpdesk/pictures/" + User.Current().UserID + "(temp).jpg");

                    // Removes the previous temporary upload from the same requester before writing
                    // the new one.
                    if (System.IO.File.Exists(tempPath))
                    {
                        System.IO.File.Delete(tempPath);
                    }

                    // The whole upload is buffered in memory, using ContentLength as the buffer
                    // size.
                    int contentLength = fileUploadControl.PostedFile.ContentLength;
                    byte[] buffer = new byte[contentLength];
                    fileUploadControl.PostedFile.InputStream.Read(buffer, 0, contentLength);
                    System.IO.FileStream fileStream = new System.IO.FileStream(tempPath, System.IO.FileMode.Create);

                    using (fileStream)
                    {
                        fileStream.Write(buffer, 0, buffer.Length);
                        fileStream.Flush();
                    }

                    context.Response.Write("<script>window.parent.closeIframex('1');</script>");
                    // Refreshes the client state of the uploading user, not of the user being
                    // edited.
                    ClientController.UpdateClient(User.Current().UserID);
                }
                catch (Exception ex)
                {
                    context.Response.Write(ex.Message);
                    // After writing the message, the browser is redirected back to the upload
                    // action with the error text in the query string.
                    context.Response.Redirect("HelpdeskUsersActions.aspx?action=uploadhduserimage&error=" + ex.Message);
                }
            }
        }
    }
}
