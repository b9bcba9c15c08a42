/*
 * Handles one web request, picking a handler by its "action" value: delete a directory user, take
 * an uploaded user picture, answer a logout, save a directory user with its asset relations and
 * linked helpdesk record, or save a helpdesk user by id. Every handler except logout first runs
 * the EditData permission check through User.Current(). The picture upload only writes a
 * "(temp).jpg" file beside the user's picture path, and a later "saveuser" call turns it into the
 * final ".jpg", so the two calls must come in that order. Cached picture entries in application
 * state are dropped under a lock also kept there. PictureRenderer.ResetUserPictures is then
 * called. Failures become a 500 status, a redirect carrying the error, or a JSON object with Error
 * and Emsg set.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.IO;
using System.Globalization;

using System.Drawing;
using System.Drawing.Drawing2D;

using System.Linq;
using System.Web.Security;
using System.Collections.Generic;
using System.Collections;
using System.Threading;

namespace GARTATRO.WS
{
    /// <summary>
    /// Has no fields, so all state lives in the request, the database, the file system and
    /// application state.
    /// </summary>
    public class UserActions
    {
        /// <summary>
        /// The action branches exclude each other. An action matching none of them writes nothing.
        /// "deleteuser" and "imgupload" also need a postback, so a plain GET with those actions
        /// does nothing.
        /// </summary>
        public static void Load()
        {
            // The cast to Page gives access to IsPostBack and FindControl. A handler that is not a
            // Page makes this cast throw InvalidCastException.
            Page p = (Page)HttpContext.Current.Handler;
            HttpContext c = HttpContext.Current;

            //Delete user
            if (c.Request["action"] == "deleteuser" && p.IsPostBack)
            {
                // The permission check runs before the delete statement is built, so it comes
                // before any database work.
                User.Current().CheckRoleRedirect(Enums.Permission.EditData);
                
                try
                {
                    // The row must match both username and domain, so the same username in another
                    // domain is kept.
                    string sql = "DELETE FROM tblADusers WHERE Username=@username AND Userdomain=@userdomain";
                    IDbDataParameter[] prms = new IDbDataParameter[] { DB.NewDBParameter("@username", c.Request["username"]), DB.NewDBParameter("@userdomain", c.Request["userdomain"]) };
                    DB.ExecuteNonQuery(sql, prms);
                }
                catch (Exception ex)
                {
                    // The type test is exact, so only CustomException itself counts as an
                    // expected, unlogged error, and a subclass would be logged. Both kinds set
                    // status 500 and return the message as the body.
                    if (ex.GetType() != typeof(Exceptions.CustomException)) { ErrorLogging.LogToFile(ex, ""); }
                    c.Response.StatusCode = 500;
                    c.Response.Write(ex.Message);
                }
            }

            else if (c.Request["action"] == "imgupload" && p.IsPostBack)
            {
                User.Current().CheckRoleRedirect(Enums.Permission.EditData);

                FileUpload fup = (FileUpload)p.FindControl("FileText");
                string error = "";
                // On success only its JSON is used, handed to the parent window's closeIframe.
                GARTATRO.WS.Exclude.JsReturnObject o = new Exclude.JsReturnObject();

                // Clearing first makes the script or the error text the only output of this
                // branch.
                c.Response.Clear();
                try
                {
                    // A missing or zero-length file raises a CustomException, which is not logged
                    // and ends in the redirect in the catch block.
                    if (fup.PostedFile == null || fup.PostedFile.ContentLength == 0) { throw new Exceptions.CustomException("No file selected.", ""); }
                    
                    // Only the file name's extension is compared, after lowercasing. For example
                    // "Photo.PNG" gives ".png" and passes, while "photo.jpeg" gives ".jpeg" and is
                    // rejected because it is not in the list.
                    string extension = Path.GetExtension(fup.FileName).ToLower();

                    if (extension != ".jpg" && extension != ".png" && extension != ".gif" && extension != ".bmp")
                    {
                        error += "Only file extension .jpg, .png, .gif and .bmp are allowed.";
                        throw new Exceptions.CustomException(error, "");
                    }

                    // One folder per domain under userpictures. It is created when missing so that
                    // SaveAs has a directory to write into.
                    string path = General.PathPrefix() + General.CombinePath("userpictures", new string[] { c.Request["userdomain"] });
                    if (!Directory.Exists(c.Server.MapPath(path))) { Directory.CreateDirectory(c.Server.MapPath(path)); }

                    // name is the physical path for domain and username with no extension;
                    // "(temp).jpg" is added here and ".jpg" is added by saveuser.
                    string name = c.Server.MapPath("~/" + General.CombinePath("userpictures", new string[] { c.Request["userdomain"], c.Request["username"] }));

                    // The upload is stored under the temp name whatever its real format.
                    // "saveuser" later loads it with Image.FromFile, saves it as name + ".jpg" and
                    // deletes the temp file.
                    fup.SaveAs(name + "(temp).jpg");

                    // lk records whether the lock was actually taken, so the finally block
                    // releases only a lock it holds. o1 keeps the exact object that was locked.
                    bool lk = false; object o1 = null;
                    try
                    {
                        // Monitor.Enter with a ref bool sets lk together with taking the lock. The
                        // lock object "lock_userpictures" must already be in application state,
                        // because Monitor.Enter throws ArgumentNullException on null.
                        Monitor.Enter(o1 = HttpContext.Current.Application["lock_userpictures"], ref lk);
                        Hashtable usr = (Hashtable)HttpContext.Current.Application["userpictures"];

                        // Matching keys are gathered first and removed afterwards, because
                        // changing a Hashtable while enumerating it makes the enumerator throw.
                        System.Collections.Generic.List<string> obj = new System.Collections.Generic.List<string>();
                        foreach (DictionaryEntry de in usr)
                        {
                            // A key matches if it contains the lowercased physical path, or the
                            // username directly followed by the domain. For username "jdoe" and
                            // domain "CORP" that is "jdoeCORP". The second test is case-sensitive.
                            if (de.Key.ToString().IndexOf(name.ToLowerInvariant()) > -1 || de.Key.ToString().IndexOf(c.Request["username"].ToString() + c.Request["userdomain"].ToString()) > -1)
                            {
                                obj.Add(de.Key.ToString());
                            }
                        }
                        foreach (string v in obj)
                        {
                            usr.Remove(v);
                        }
                        // Stores the same Hashtable instance back under its key.
                        HttpContext.Current.Application["userpictures"] = usr;
                    }
                    finally { if (lk) { Monitor.Exit(o1); } }

                    // Passes domain and username with 0 as the id. The helpdesk branch instead
                    // passes empty strings and the helpdesk id.
                    PictureRenderer.ResetUserPictures(c.Request["userdomain"], c.Request["username"], 0);

                    // The response is a script that runs in the posting frame and hands the JSON
                    // to the parent window's closeIframe.
                    c.Response.Write("<script>window.parent.closeIframe(" + o.GetJson() + ");</script>");
                }
                catch (Exception ex)
                {
                    // Same logging rule as the delete branch. The user is then redirected back to
                    // this action with username and domain URL-encoded and the message in the
                    // error parameter.
                    if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) { ErrorLogging.LogToFile(ex, ""); }
                    c.Response.Write(ex.Message);
                    c.Response.Redirect("UserActions.aspx?action=imgupload&username=" + HttpUtility.UrlEncode(c.Request["username"]) + "&userdomain=" + HttpUtility.UrlEncode(c.Request["userdomain"]) + "&" + "error=" + ex.Message);
                }
            }
            else if (c.Request["action"] == "logout")
            {
                // Logout needs no permission. It drops any buffered output and answers with status
                // 401 and no body.
                c.Response.Clear();
                c.Response.StatusCode = 401;
            }
            else if (c.Request["action"] == "saveuser")
            {
                User.Current().CheckRoleRedirect(Enums.Permission.EditData);

                GARTATRO.WS.Exclude.JsReturnObject o = new Exclude.JsReturnObject();

                try
                {
                    // Builds the same path as the upload branch, so the "(temp).jpg" left by
                    // imgupload is found here.
                    string imgPath = c.Server.MapPath("~/" + General.CombinePath("userpictures", new string[] { c.Request["userdomain"], c.Request["username"] }));
                    DataTable dt = DB.ExecuteDataset("SELECT tblADusers.*, tblADObjects.LastScanned FROM  tblADusers LEFT OUTER JOIN tblADObjects ON tblADusers.ADObjectID = tblADObjects.ADObjectID WHERE (tblADusers.Username = @username) AND (tblADusers.Userdomain = @userdomain)",
                        DB.NewDBParameter("@username", c.Request["username"]), DB.NewDBParameter("@userdomain", c.Request["userdomain"]));                    

                    // An address already used by a helpdesk mail account is rejected before any
                    // file or database change in this branch.
                    DataTable cntUsed = DB.ExecuteDataset("SELECT accountid FROM htblemailaccounts WHERE address = @address", DB.NewDBParameter("@address", c.Request["email"]));
                    if (cntUsed.Rows.Count > 0) { throw new Exceptions.CustomException("This email is already used for a helpdesk email account (" + c.Request["email"] + ")!", ""); }

                    // delimg=1 deletes the final picture and takes priority over a pending upload,
                    // so the temp file is left in place in that case.
                    if (c.Request["delimg"] == "1") { if (File.Exists(imgPath + ".jpg")) { File.Delete(imgPath + ".jpg"); } }
                    else if (File.Exists(imgPath + "(temp).jpg"))
                    {
                        // Any old final picture is removed before the new one is written.
                        if (File.Exists(imgPath + ".jpg")) { File.Delete(imgPath + ".jpg"); }

                        // Image.FromFile keeps the file open until Dispose, so Dispose must run
                        // before the temp file can be deleted.
                        System.Drawing.Image t = System.Drawing.Image.FromFile(imgPath + "(temp).jpg");
                        t.Save(imgPath + ".jpg");
                        t.Dispose();
                        File.Delete(imgPath + "(temp).jpg");
                    }

                    if (dt.Rows.Count > 0)
                    {
                        // Both lists are comma-separated. A null or empty field gives an empty
                        // array, so the loops below do nothing.
                        string[] newRelations = c.Request["newUserRelations"] != null && c.Request["newUserRelations"] != "" ? c.Request["newUserRelations"].Split(new char[] { ',' }) : new string[] { };
                        string[] removeRelations = c.Request["removeUserRelations"] != null && c.Request["removeUserRelations"] != "" ? c.Request["removeUserRelations"].Split(new char[] { ',' }) : new string[] { };

                        // Removals run before updates and inserts, so the update query below only
                        // sees relations that remain.
                        if (removeRelations.Length > 0)
                        {
                            foreach (string relid in removeRelations)
                            {
                                int rid;
                                // Ids that are not integers are skipped without an error.
                                if (int.TryParse(relid, out rid))
                                {
                                    string sql = "DELETE FROM tblAssetUserRelations WHERE RelationID = @RID";
                                    IDbDataParameter[] prs = new IDbDataParameter[] { DB.NewDBParameter("@RID", rid) };
                                    DB.ExecuteNonQuery(sql, prs);
                                }
                            }
                        }

                        // Posted fields are keyed by RelationID. For RelationID 42 they are
                        // "usercomments42" and "startdate42".
                        DataTable userrelations = DB.ExecuteDataset("SELECT RelationID, StartDate FROM tblAssetUserRelations WHERE Username=@un AND Userdomain=@ud",
                            DB.NewDBParameter("@un", c.Request["username"]), DB.NewDBParameter("@ud", c.Request["userdomain"]));
                        foreach (DataRow row in userrelations.Rows)
                        {
                            // A row is updated only when either of its fields was posted. A blank
                            // start date keeps the stored StartDate. Any other value is parsed
                            // with the user's DateFormat and the invariant culture, and a mismatch
                            // throws FormatException, which is caught below.
                            if (c.Request["usercomments" + row["RelationID"]] != null || c.Request["startdate" + row["RelationID"]] != null)
                            {
                                string sql = "UPDATE tblAssetUserRelations SET Comments=@comm, StartDate=@std WHERE RelationID=@rid";
                                IDbDataParameter[] prs = new IDbDataParameter[] { DB.NewDBParameter("@comm", c.Request["usercomments" + row["RelationID"]]), DB.NewDBParameter("@rid", row["RelationID"]), 
                                    DB.NewDBParameter("@std", String.IsNullOrWhiteSpace(c.Request["startdate" + row["RelationID"]]) ? row["StartDate"] : (object)DateTime.ParseExact(c.Request["startdate" + row["RelationID"]], User.Current().DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None)) };
                                DB.ExecuteNonQuery(sql, prs);
                            }
                        }

                        // Each item is "key;AssetID;Type" and is skipped if its key is also in
                        // removeRelations. For example "n1;105;2" inserts asset 105 with type 2
                        // and comments from "usercommentsn1". A blank "startdaten1" means
                        // DateTime.Now.
                        foreach (string asset in newRelations)
                        {
                            string[] split = asset.Split(new char[] { ';' });
                            if (!removeRelations.Contains(split[0]))
                            {
                                string sql = "INSERT INTO tblAssetUserRelations (Username, Userdomain, AssetID, Type, Comments, StartDate) VALUES (@UN, @domain, @AID, @type, @comm, @std)";
                                IDbDataParameter[] prms = new IDbDataParameter[] { DB.NewDBParameter("@UN", c.Request["username"]), DB.NewDBParameter("@domain", c.Request["userdomain"]),
                                    DB.NewDBParameter("@AID", split[1]), DB.NewDBParameter("@type", split[2]), DB.NewDBParameter("@comm", c.Request["usercomments" + split[0]]),
                                    DB.NewDBParameter("@std", String.IsNullOrWhiteSpace(c.Request["startdate" + split[0]]) ? DateTime.Now : DateTime.ParseExact(c.Request["startdate" + split[0]], User.Current().DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None)) };
                                DB.ExecuteNonQuery(sql, prms);
                            }
                        }
                    }

                    //HelpDesk modification
                    DataTable user = DB.ExecuteDataset("SELECT userid FROM htblusers WHERE userdomain = @p1 AND username = @p2",
                        DB.NewDBParameter("@p1", c.Request["userdomain"]), DB.NewDBParameter("@p2", c.Request["username"]));

                    // id stays 0 when no helpdesk user exists and none is created, and the
                    // helpdesk update below is then skipped.
                    int id = 0;
                    // makehd is read only when no helpdesk row exists for this domain and
                    // username.
                    if (user.Rows.Count == 0 && c.Request["makehd"].ToString() == "1")
                    {
                        string dplnm;
                        // Uses the directory display name when it is neither null nor empty;
                        // otherwise the name becomes domain and username joined by a backslash,
                        // e.g. "CORP\jdoe".
                        if ((dt.Rows.Count > 0) && (dt.Rows[0]["Displayname"] != DBNull.Value) && ((string) dt.Rows[0]["Displayname"] != ""))
                        {
                            dplnm = (string) dt.Rows[0]["Displayname"];
                        }
                        else
                        {
                            dplnm = c.Request["userdomain"] + "\\" + c.Request["username"];
                        }
                        // ExecuteInsert returns the new userid through id. The update then copies
                        // the directory fields, or empty strings when there is no directory row.
                        // The address joins Street, Zip and City with spaces, e.g. "Main 1 1000
                        // Town".
                        DB.ExecuteInsert("INSERT INTO htblusers(username, userdomain, name) VALUES(@p1,@p2,@p3)", out id,
                            DB.NewDBParameter("@p1", c.Request["username"]), DB.NewDBParameter("@p2", c.Request["userdomain"]), DB.NewDBParameter("@p3", dplnm));
                        DB.ExecuteNonQuery("UPDATE htblusers SET name = @p0, email = @p1, upn = @p2, description = @p3, telephone = @p4, fax = @p5, mobile = @p6, company = @p7, department = @p8, address = @p9 WHERE userid = @p10",
                            DB.NewDBParameter("@p0", dplnm), DB.NewDBParameter("@p1", dt.Rows.Count == 0 ? "" : dt.Rows[0]["Email"]),
                            DB.NewDBParameter("@p2", dt.Rows.Count == 0 ? "" : dt.Rows[0]["UPN"]), DB.NewDBParameter("@p3", dt.Rows.Count == 0 ? "" : dt.Rows[0]["Description"]),
                            DB.NewDBParameter("@p4", dt.Rows.Count == 0 ? "" : dt.Rows[0]["Telephone"]), DB.NewDBParameter("@p5", dt.Rows.Count == 0 ? "" : dt.Rows[0]["Fax"]),
                            DB.NewDBParameter("@p6", dt.Rows.Count == 0 ? "" : dt.Rows[0]["Mobile"]), DB.NewDBParameter("@p7", dt.Rows.Count == 0 ? "" : dt.Rows[0]["Company"]),
                            DB.NewDBParameter("@p8", dt.Rows.Count == 0 ? "" : dt.Rows[0]["Department"]), 
                            DB.NewDBParameter("@p9", dt.Rows.Count == 0 ? "" : dt.Rows[0]["Street"] + " " + dt.Rows[0]["Zip"] + " " + dt.Rows[0]["City"]), 
                            DB.NewDBParameter("@p10", id));
                    }
                    else if (user.Rows.Count > 0) { id = Int32.Parse(user.Rows[0][0].ToString()); }

                    // Runs only when a helpdesk user existed or was just created.
                    if (id > 0)
                    {
                        // Reads the directory fields again, separately from dt, to serve as the
                        // sources for the lock rule below.
                        DataTable adUser = DB.ExecuteDataset(@"SELECT Displayname, Email, UPN, Description, Telephone, Fax, Mobile, Company, Department, Street, Zip, City, Country FROM tblADusers 
                                                                WHERE Username=@unm AND Userdomain=@dom", DB.NewDBParameter("@unm", c.Request["username"]), DB.NewDBParameter("@dom", c.Request["userdomain"]));

                        // The email checked is the posted one, or the directory email when the
                        // posted one is "". Another helpdesk user with it throws a
                        // CustomException. Relation changes and picture moves made earlier in this
                        // branch stay in place.
                        if (!String.IsNullOrWhiteSpace(c.Request["email"]) || adUser.Rows.Count != 0)
                        {
                            DataTable exists = DB.ExecuteDataset("SELECT userid FROM htblusers WHERE email = @p1 AND userid <> @p2", 
                                DB.NewDBParameter("@p1", (c.Request["email"] != "" ? c.Request["email"] : adUser.Rows[0]["Email"].ToString())), DB.NewDBParameter("@p2", id));
                            if (exists.Rows.Count > 0) { throw new Exceptions.CustomException("This E-mail is already in use by another user.", ""); }
                        }

                        object email;
                        // The lock rule: when a field's "xLock" value is absent from the request
                        // and the directory value is non-empty, the directory value wins. Email
                        // otherwise falls back to the posted value if not blank, and else to
                        // DBNull.
                        if (c.Request["emailLock"] == null && adUser.Rows.Count > 0 && adUser.Rows[0]["Email"].ToString() != "") { email = adUser.Rows[0]["Email"].ToString(); }
                        else if (!String.IsNullOrWhiteSpace(c.Request["email"])) { email = c.Request["email"]; }
                        else { email = DBNull.Value; }

                        // Each lock column is stored as 1 when its lock field was posted with any
                        // value, and 0 when it was absent.
                        string sql = @"UPDATE htblusers SET email = @p1, name = @p2, description = @p3, address = @p4, telephone = @p5, mobile = @p6, fax = @p7, company = @p8, department = @p9, 
                                                info = @p10, nameLock = @p13, descriptionLock = @p14, addressLock = @p15, telephoneLock = @p16, mobileLock = @p17, faxLock = @p18, 
                                                companyLock = @p19, departmentLock = @p20, emailLock = @p21 WHERE username = @p11 AND userdomain = @p12";

                        // Each field follows the same lock rule. The address comes from the
                        // directory when any of Street, Zip or City is non-empty, joined with
                        // spaces.
                        IDbDataParameter[] prms = new IDbDataParameter[] { DB.NewDBParameter("@p1", email), 
                            DB.NewDBParameter("@p2", c.Request["nameLock"] == null && adUser.Rows.Count > 0 && adUser.Rows[0]["Displayname"].ToString() != "" ? adUser.Rows[0]["Displayname"].ToString() : c.Request["name"]), 
                            DB.NewDBParameter("@p3", c.Request["descriptionLock"] == null && adUser.Rows.Count > 0 && adUser.Rows[0]["Description"].ToString() != "" ? adUser.Rows[0]["Description"].ToString() : c.Request["description"]), 
                            DB.NewDBParameter("@p4", c.Request["addressLock"] == null && adUser.Rows.Count > 0 && (adUser.Rows[0]["Street"].ToString() != "" || adUser.Rows[0]["Zip"].ToString() != "" || adUser.Rows[0]["City"].ToString() != "") ? 
                                adUser.Rows[0]["Street"] + " " + adUser.Rows[0]["Zip"] + " " + adUser.Rows[0]["City"] : c.Request["address"]),
                            DB.NewDBParameter("@p5", c.Request["telephoneLock"] == null && adUser.Rows.Count > 0 && adUser.Rows[0]["Telephone"].ToString() != "" ? adUser.Rows[0]["Telephone"].ToString() : c.Request["telephone"]),
                            DB.NewDBParameter("@p6", c.Request["mobileLock"] == null && adUser.Rows.Count > 0 && adUser.Rows[0]["Mobile"].ToString() != "" ? adUser.Rows[0]["Mobile"].ToString() : c.Request["mobile"]),
                            DB.NewDBParameter("@p7", c.Request["faxLock"] == null && adUser.Rows.Count > 0 && adUser.Rows[0]["Fax"].ToString() != "" ? adUser.Rows[0]["Fax"].ToString() : c.Request["fax"]),
                            DB.NewDBParameter("@p8", c.Request["companyLock"] == null && adUser.Rows.Count > 0 && adUser.Rows[0]["Company"].ToString() != "" ? adUser.Rows[0]["Company"].ToString() : c.Request["company"]),
                            DB.NewDBParameter("@p9", c.Request["departmentLock"] == null && adUser.Rows.Count > 0 && adUser.Rows[0]["Department"].ToString() != "" && adUser.Rows[0]["Department"].ToString() != "" ? adUser.Rows[0]["Department"].ToString() : c.Request["department"]), 
                            DB.NewDBParameter("@p10", c.Request["info"]), DB.NewDBParameter("@p11", c.Request["username"]), DB.NewDBParameter("@p12", c.Request["userdomain"]),
                            DB.NewDBParameter("@p13", c.Request["nameLock"] == null ? 0 : 1), DB.NewDBParameter("@p14", c.Request["descriptionLock"] == null ? 0 : 1),
                            DB.NewDBParameter("@p15", c.Request["addressLock"] == null ? 0 : 1), DB.NewDBParameter("@p16", c.Request["telephoneLock"] == null ? 0 : 1),
                            DB.NewDBParameter("@p17", c.Request["mobileLock"] == null ? 0 : 1), DB.NewDBParameter("@p18", c.Request["faxLock"] == null ? 0 : 1),
                            DB.NewDBParameter("@p19", c.Request["companyLock"] == null ? 0 : 1), DB.NewDBParameter("@p20", c.Request["departmentLock"] == null ? 0 : 1),
                            DB.NewDBParameter("@p21", c.Request["emailLock"] == null ? 0 : 1) };
                        DB.ExecuteNonQuery(sql, prms);

                        // Called with the helpdesk userid after the helpdesk row is saved.
                        GARTATRO.Controllers.ClientController.UpdateClient(id);
                    }

                    // Runs whether or not a helpdesk user was touched, so pictures are reset after
                    // any successful save.
                    PictureRenderer.ResetUserPictures(c.Request["userdomain"], c.Request["username"], 0);
                }
                catch (Exception ex)
                {
                    // Errors go into the JSON object and the status code stays as it is, so the
                    // caller must read Error and Emsg.
                    if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) { ErrorLogging.LogToFile(ex, ""); }
                    o.Error = true;
                    o.Emsg = ex.Message;
                }
                c.Response.Write(o.GetJson());
            }
            else if (c.Request["action"] == "savehduser")
            {
                User.Current().CheckRoleRedirect(Enums.Permission.EditData);

                GARTATRO.WS.Exclude.JsReturnObject o = new Exclude.JsReturnObject();

                try
                {
                    DataTable cntUsed = DB.ExecuteDataset("SELECT accountid FROM htblemailaccounts WHERE address = @address", DB.NewDBParameter("@address", c.Request["email"]));
                    if (cntUsed.Rows.Count > 0) { throw new Exceptions.CustomException("This email is already used for a helpdesk email account (" + c.Request["email"] + ")!", ""); }

                    // A uid that is not an integer throws FormatException, which is caught and
                    // returned as Emsg.
                    int uid = Int32.Parse(c.Request["uid"]);

                    DataTable user = DB.ExecuteDataset("SELECT userid FROM htblusers WHERE userid = @p1", DB.NewDBParameter("@p1", uid));
                    // An unknown uid skips the update, but the picture handling and UpdateClient
                    // below still run.
                    if (user.Rows.Count > 0)
                    {
                        // The email must not belong to any other helpdesk user. This user's own
                        // row is excluded by uid.
                        DataTable cntExists = DB.ExecuteDataset("SELECT userid FROM htblusers WHERE email = @p1 AND userid <> @p2", DB.NewDBParameter("@p1", c.Request["email"]), DB.NewDBParameter("@p2", uid));
                        if (cntExists.Rows.Count > 0) { throw new Exceptions.CustomException("This E-mail is already in use by another user.", ""); }

                        DB.ExecuteNonQuery("UPDATE htblusers " +
                            "SET email = @p1, name = @p2, description = @p3, address = @p4, telephone = @p5, mobile = @p6, fax = @p7, company = @p8, department = @p9, info = @p10 " +
                            "WHERE userid = @p11", DB.NewDBParameter("@p1", c.Request["email"]), DB.NewDBParameter("@p2", c.Request["name"]), DB.NewDBParameter("@p3", c.Request["description"]),
                            DB.NewDBParameter("@p4", c.Request["address"]), DB.NewDBParameter("@p5", c.Request["telephone"]), DB.NewDBParameter("@p6", c.Request["mobile"]),
                            DB.NewDBParameter("@p7", c.Request["fax"]), DB.NewDBParameter("@p8", c.Request["company"]), DB.NewDBParameter("@p9", c.Request["department"]),
                            DB.NewDBParameter("@p10", c.Request["info"]), DB.NewDBParameter("@p11", uid));
                    }

                    // picture=1 wins over delimg. The temp file is named by the logged-in user's
                    // UserID, not by uid, and is copied over "<uid>.jpg" and then deleted.
                    if (c.Request["picture"] == "1") 
                    {
                        // Creates the dictionary in application state if it is missing.
                        if (c.Application["UserThumbnailVersions"] == null) { c.Application["UserThumbnailVersions"] = (new Dictionary<string, int>()); }

                        string fileName = c.Server.MapPath("~/helpdesk/pictures\\" + uid + ".jpg");
                        string tempFileName = c.Server.MapPath("~/helpdesk/pictures\\" + User.Current().UserID + "(temp).jpg");

                        System.IO.File.Copy(tempFileName, fileName, true);
                        System.IO.File.Delete(tempFileName);
                    }
                    else if (c.Request["delimg"] == "1") 
                    {
                        string fileName = c.Server.MapPath("~/helpdesk/pictures\\" + uid + ".jpg");
                        System.IO.File.Delete(fileName);
                    }
                    if (c.Request["picture"] == "1" || c.Request["delimg"] == "1")
                    {
                        // Cache keys containing "<uid>.jpg" are removed. For uid 17 the text
                        // "17.jpg" also matches a key holding "117.jpg".
                        string id = uid + ".jpg";

                        bool lk = false; object o1 = null;
                        try
                        {
                            // Uses its own lock object, "lock_hduserpictures", which must already
                            // be in application state, as in the upload branch.
                            Monitor.Enter(o1 = HttpContext.Current.Application["lock_hduserpictures"], ref lk);
                            Hashtable usr = (Hashtable)HttpContext.Current.Application["hduserpictures"];

                            System.Collections.Generic.List<string> obj = new System.Collections.Generic.List<string>();
                            foreach (DictionaryEntry de in usr)
                            {
                                if (de.Key.ToString().IndexOf(id) > -1)
                                {
                                    obj.Add(de.Key.ToString());
                                }
                            }
                            foreach (string v in obj)
                            {
                                usr.Remove(v);
                            }
                            HttpContext.Current.Application["hduserpictures"] = usr;
                        }
                        finally { if (lk) { Monitor.Exit(o1); } }
                    }

                    // Passes empty domain and username with the helpdesk id, the reverse of the
                    // saveuser call.
                    PictureRenderer.ResetUserPictures("", "", uid);
                    GARTATRO.Controllers.ClientController.UpdateClient(uid);
                }
                catch (Exception ex)
                {
                    if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) { ErrorLogging.LogToFile(ex, ""); }
                    o.Error = true;
                    o.Emsg = ex.Message;
                }
                // The JSON is written on success and on failure alike.
                c.Response.Write(o.GetJson());
            }
        }
    }
}
