/*
 * Handles web requests that import helpdesk users from an uploaded CSV file, and that create,
 * delete, rename and re-permission user roles or mark one role as the default. Each static method
 * reads its input from HttpContext.Current.Request, runs parameterized SQL through DB, and writes
 * a JSON reply to the response. ImportCSV builds that JSON text itself, while the role methods
 * fill a JsReturnObject and write its GetJson output. Every method catches exceptions inside its
 * try block, logs to file only those whose exact type is not CustomException, and returns the
 * exception message to the client. The import checks every row before it inserts any, and deletes
 * the users it inserted if any row then fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using GARTATRO.Controllers;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;

namespace GARTATRO.CF
{
    public partial class HelpdeskUsersActions
    {

        /// <summary>
        /// Reads the first uploaded file as CSV with a fixed eleven-column header, then checks
        /// every data row in a first pass and inserts users in a second pass only if no row failed.
        /// The reply reports the error flag, up to 200 per-row messages, an overall message, the
        /// number of inserted users as "success" and the number of failing rows as "failure". If
        /// any insert or picture copy fails in the second pass, the users inserted so far are
        /// deleted again.
        /// </summary>
        private static void ImportCSV()
        {
            Page page = (Page)HttpContext.Current.Handler;
            String errMsg = "";
            String msg;
            IDbDataParameter[] sqlparams;
            String sql;
            HttpContext context = HttpContext.Current;
            errMsg = "";
            bool hasErrors = false;

            // Only the first uploaded file is used. This line and the size check below sit outside
            // the try block, so an exception here is not turned into a JSON reply.
            HttpPostedFile postedFile = context.Request.Files[0];

            List<string[]> rows = new List<string[]>();;
            int rowIndex;
            string loc;

            int rowCount = 0;
            // Keys are 1-based positions in the parsed file with the header counted as row 1, so
            // the first data row is reported as row 2. Blank rows still advance the count.
            Dictionary<int, string> rowErrors = new Dictionary<int, string>();
            List<int> failedRowNumbers = new List<int>();

            // Holds the ids of users inserted in the second pass. The rollback uses it, and its
            // length is reported as the success count.
            List<string> userids = new List<string>();

            // Lower-cased names and emails already accepted from earlier rows. They catch
            // duplicates inside the file, because the database lookups only see users stored
            // before this import.
            List<string> csvNames = new List<string>();
            List<string> csvEmails = new List<string>();

            string rowErr;

            // The response is cleared so that the JSON written at the end is the whole body.
            context.Response.Clear();
            // An empty upload skips parsing and goes to the else branch, which reports the
            // configured size limit.
            if (postedFile.ContentLength > 0)
            {
                try
                {
                    //Parse the given .csv-file                        
                    string fileExtention = Path.GetExtension(postedFile.FileName).ToLower();
                    // The extension is compared in lower case, so ".CSV" is accepted as well.
                    if (fileExtention != ".csv")
                    {
                        errMsg += "Only file extension .csv allowed.";
                        throw new CustomException(errMsg);
                    }
                    // ParseCSV yields one string array per line, and the header is included as the
                    // first entry.
                    rows = General.ParseCSV(postedFile.InputStream);
                    postedFile.InputStream.Close();

                    // Check imported data first
                    bool isFirstRow = false;
                    rowIndex = 0;
                    // A file holding only the header, or nothing at all, fails the whole import
                    // before any row is checked.
                    if (rows.Count < 2)
                    {
                        throw new CustomException("No user data found.");
                    }
                    foreach (string[] row in rows)
                    {
                        rowIndex++;
                        // isFirstRow starts as false and is set once the header has passed. Every
                        // later row is then treated as data.
                        if (!isFirstRow)
                        {
                            // Header cells are matched by position and without regard to case.
                            // Columns after the eleventh are ignored. Any mismatch throws a
                            // CustomException, which aborts the import before any user is written
                            // and is not logged to file.
                            if (row.Length < 11)
                            {
                                throw new CustomException("The csv-file has a wrong format: missing columns.");
                            }
                            if (row[0].ToLower() != "name")
                            {
                                throw new CustomException("The csv-file has a wrong format: missing Name column.");
                            }
                            if (row[1].ToLower() != "email")
                            {
                                throw new CustomException("The csv-file has a wrong format: missing Email column.");
                            }
                            if (row[2].ToLower() != "picture")
                            {
                                throw new CustomException("The csv-file has a wrong format: missing Picture column.");
                            }
                            if (row[3].ToLower() != "description")
                            {
                                throw new CustomException("The csv-file has a wrong format: missing Description column.");
                            }
                            if (row[4].ToLower() != "address")
                            {
                                throw new CustomException("The csv-file has a wrong format: missing Address column.");
                            }
                            if (row[5].ToLower() != "telephone")
                            {
                                throw new CustomException("The csv-file has a wrong format: missing Telephone column.");
                            }
                            if (row[6].ToLower() != "mobile")
                            {
                                throw new CustomException("The csv-file has a wrong format: missing Mobile column.");
                            }
                            if (row[7].ToLower() != "fax")
                            {
                                throw new CustomException("The csv-file has a wrong format: missing Fax column.");
                            }
                            if (row[8].ToLower() != "company")
                            {
                                throw new CustomException("The csv-file has a wrong format: missing Company column.");
                            }
                            if (row[9].ToLower() != "department")
                            {
                                throw new CustomException("The csv-file has a wrong format: missing Department column.");
                            }
                            if (row[10].ToLower() != "info")
                            {
                                throw new CustomException("The csv-file has a wrong format: missing Info column.");
                            }
                            isFirstRow = true;
                        }
                        else
                        {
                            // Rows whose cells are all null or empty are skipped as blank lines. A
                            // cell with only spaces counts as filled, because trimming happens
                            // after this test.
                            if (row.AsEnumerable().Count(d => (!String.IsNullOrEmpty(d))) > 0)
                            {
                                rowErr = "";
                                // This trims the first eleven cells in place, and the second pass
                                // reuses the trimmed values. A data row with fewer than eleven
                                // cells throws here, and the outer catch then fails the whole
                                // import with that message, logged to file.
                                for (int i = 0; i < 11; i++)
                                {
                                    row[i] = row[i].Trim();
                                }

                                // The email checks stop at the first problem found, in this order:
                                // missing, invalid format, already stored in htblusers, already
                                // seen earlier in the file. Only an email that passes all four is
                                // recorded in csvEmails.
                                if (string.IsNullOrEmpty(row[1]))
                                {
                                    rowErr += " Missing email.";
                                }
                                else if (!General.IsValidEmail(row[1]))
                                {
                                    rowErr += " Invalid email: '" + row[1] + "'.";
                                }
                                else
                                {
                                    // The database lookup uses the trimmed value as written, but
                                    // the in-file comparison below uses the lower-cased form.
                                    sql = "SELECT userid FROM htblusers WHERE email = @email";
                                    sqlparams = new IDbDataParameter[1] { DB.NewDBParameter("@email", row[1]) };
                                    if (DB.ExecuteDataset(sql, sqlparams).Rows.Count > 0)
                                    {
                                        rowErr += " User email already used: '" + row[1] + "'.";
                                    }
                                    else if (csvEmails.Contains(row[1].ToLower()))
                                    {
                                        rowErr += " User email already found in a previous row: '" + row[1] + "'.";
                                    }
                                    else
                                    {
                                        csvEmails.Add(row[1].ToLower());
                                    }
                                }
                                // Names go through the same chain as emails, without a format
                                // check: missing, already stored, or repeated in the file.
                                if (string.IsNullOrEmpty(row[0]))
                                {
                                    rowErr += " Missing name.";
                                }
                                else
                                {
                                    sql = "SELECT userid FROM htblusers WHERE name = @name";
                                    sqlparams = new IDbDataParameter[1] { DB.NewDBParameter("@name", row[0]) };
                                    if (DB.ExecuteDataset(sql, sqlparams).Rows.Count > 0)
                                    {
                                        rowErr += " User name already used: '" + row[0] + "'.";
                                    }
                                    else if (csvNames.Contains(row[0].ToLower()))
                                    {
                                        rowErr += " User name already found in a previous row: '" + row[0] + "'.";
                                    }
                                    else
                                    {
                                        csvNames.Add(row[0].ToLower());
                                    }

                                }
                                // The picture column is optional. When it is set, it names a path
                                // on the server's file system and is checked now so that a bad
                                // path fails validation rather than the insert pass.
                                if (row[2].Trim() != "")
                                {

                                    //Check if picture-file or picture-dir exists
                                    try
                                    {
                                        // GetAttributes throws when the path does not exist or
                                        // cannot be read. The catch below turns that into a
                                        // message for this row instead of aborting the import.
                                        if (File.GetAttributes(row[2].Trim()) == FileAttributes.Directory)
                                        {
                                            if (!Directory.Exists(row[2].Trim()))
                                            {
                                                rowErr += " Directory doesn't exist (" + row[2].Trim() + ").";
                                            }
                                        }
                                        else
                                        {
                                            if (!File.Exists(row[2].Trim()))
                                            {
                                                rowErr += " File doesn't exist (" + row[2].Trim() + ").";
                                            }
                                            else if (Path.GetExtension(row[2].Trim()).ToLower() != ".jpg" && Path.GetExtension(row[2].Trim()).ToLower() != ".jpeg")
                                            {
                                                rowErr += " Only .jpg image are allowed when importing users.";
                                            }

                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        //picture unaccessible
                                        rowErr += " Unable to add user picture: " + e.Message;
                                    }
                                }

                                // A row with several problems gets one combined entry. rowCount
                                // counts failing rows, not individual messages.
                                if (rowErr != "")
                                {
                                    rowErrors.Add(rowIndex, rowErr);
                                    rowCount++;
                                    hasErrors = true;
                                }

                            }
                        }
                    }

                    // The second pass runs only if the first pass recorded no error. It skips the
                    // header and blank rows the same way, so rowIndex gives each row the same
                    // number it had in validation.
                    if (!hasErrors)
                    {
                        rowIndex = 0;
                        isFirstRow = false;
                        foreach (string[] row in rows)
                        {
                            rowIndex++;
                            if (!isFirstRow)
                            {
                                isFirstRow = true;

                            }
                            else
                            {
                                if (row.AsEnumerable().Count(d => (!String.IsNullOrEmpty(d))) > 0)
                                {
                                    // generatedId stays 0 if the insert throws, and the picture
                                    // file name below is built from this value.
                                    int generatedId = 0;
                                    rowErr = "";
                                    try
                                    {
                                        // Import the user
                                        sql = "INSERT INTO htblUsers(name, email, description, address, telephone, mobile, fax, company, department, info) " +
                                                    "VALUES(@name, @email, @description, @address, @telephone, @mobile, @fax, @company, @department, @info)";
                                        sqlparams = new IDbDataParameter[10];
                                        sqlparams[0] = DB.NewDBParameter("@name", row[0]);
                                        sqlparams[1] = DB.NewDBParameter("@email", row[1]);
                                        sqlparams[2] = DB.NewDBParameter("@description", row[3]);
                                        sqlparams[3] = DB.NewDBParameter("@address", row[4]);
                                        sqlparams[4] = DB.NewDBParameter("@telephone", row[5]);
                                        sqlparams[5] = DB.NewDBParameter("@mobile", row[6]);
                                        sqlparams[6] = DB.NewDBParameter("@fax", row[7]);
                                        sqlparams[7] = DB.NewDBParameter("@company", row[8]);
                                        sqlparams[8] = DB.NewDBParameter("@department", row[9]);
                                        sqlparams[9] = DB.NewDBParameter("@info", row[10]);
                                        // The new key comes back through the out parameter and is
                                        // recorded at once, so the rollback can remove this user
                                        // if a later row fails.
                                        DB.ExecuteInsert(sql, out generatedId, sqlparams);
                                        userids.Add(generatedId.ToString());
                                    }
                                    catch (Exception e)
                                    {
                                        rowErr += " Database error when adding user '" + row[0] + "': " + e.Message;
                                    }

                                    //Add the user picture if it exists                             
                                    if (row[2].Trim() != "")
                                    {
                                        try
                                        {
                                            // The picture is stored as ~/helpdesk/pictures/<user
                                            // id>.jpg. The copy overwrites any existing file with
                                            // that name.
                                            loc = context.Server.MapPath("~/helpdesk/pictures\\" + generatedId + ".jpg");
                                            System.IO.File.Copy(row[2].Trim(), loc, true);
                                        }
                                        catch (Exception e)
                                        {
                                            //picture unaccessible
                                            rowErr += " Unable to add user picture: " + e.Message;
                                        }
                                    }
                                    if (rowErr != "")
                                    {
                                        rowErrors.Add(rowIndex, rowErr);
                                        rowCount++;
                                        hasErrors = true;
                                    }
                                }
                            }
                        }
                    }

                }
                catch (Exception e)
                {
                    if (e.GetType() != typeof(CustomException))
                    {
                        ErrorLogging.LogToFile(e);
                    }
                    hasErrors = true;
                    errMsg = e.Message;
                }
            }
            else
            {
                // A zero-length upload lands here. The message quotes the MaxFileSize application
                // setting.
                errMsg = "Filesize has to be between 0MB and " + context.Application["MaxFileSize"] + "MB.";
                hasErrors = true;
            }

            //Evaluate whether there were errors with data insertion
            if (hasErrors)
            {
                // When only row errors occurred, errMsg is still empty at this point, so a generic
                // message is supplied.
                if (errMsg == "")
                { 
                    errMsg = "Users could not be imported.";
                }
                // Rollback imported data
                foreach (string id in userids)
                {
                    sql = "DELETE FROM htblusers WHERE userid = @userid";
                    sqlparams = new IDbDataParameter[1] { DB.NewDBParameter("@userid", id) };
                    DB.ExecuteNonQuery(sql, sqlparams);
                    try
                    {
                        loc = context.Server.MapPath("~/helpdesk/pictures\\" + int.Parse(id) + ".jpg");
                        System.IO.File.Delete(loc);
                    }
                    catch 
                    { 
                    }
                }
            }
            else
            {
                // Log the added users
                AuditLog.Log(2, "Added .CSV-users (Users)", User.Current());
                // After a successful import, the audit entry is written once, and then
                // ClientController.UpdateClient is called for each new user id.
                foreach (string id in userids)
                {
                    GARTATRO.Controllers.ClientController.UpdateClient(int.Parse(id));
                }
            }

            //Build json-message of possible errors
            StringBuilder sb = new StringBuilder();
            // Caps the row messages at 200. For example, with 250 failing rows the first 200
            // entries are written. On the 201st key, one entry with that row number and the text
            // "50 more errors." is written, and the loop stops.
            int errCount = 1;
            foreach (int row in rowErrors.Keys)
            {
                if (errCount > 200)
                {
                    if (rowErrors.Count > 200)
                    {
                        sb.Append("{\"rowNumber\": " + row + ",\"message\": \"" + (rowErrors.Count - 200) + " more errors.\"},");
                    }                        
                    break;
                }
                else
                {
                    msg = rowErrors[row];
                    // Backslashes are escaped first so that the escapes added afterwards are not
                    // doubled. CR-LF pairs are then removed, and quotes and lone CR or LF
                    // characters are escaped, so the message is valid inside a JSON string.
                    msg = msg.Replace("\\", "\\\\");
                    msg = System.Text.RegularExpressions.Regex.Replace(msg, "\r\n", "");
                    msg = msg.Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n");
                    sb.Append("{\"rowNumber\": " + row + ",\"message\": \"" + msg + "\"},");
                }
                errCount++;
            }

            string rowJSON = sb.ToString();
            // Each entry was appended with a trailing comma, so the final comma is removed to keep
            // the array valid.
            rowJSON = rowJSON.TrimEnd(',');
            // The overall message only has its backslashes escaped and its CR-LF pairs removed
            // before it is inserted into the JSON text.
            errMsg = errMsg.Replace("\\", "\\\\");
            errMsg = System.Text.RegularExpressions.Regex.Replace(errMsg, "\r\n", "");
            // "error" is written as the lowercase JSON literal true or false. "success" is the
            // number of ids in userids and "failure" is the number of failing rows. The ids in
            // userids are not reset by the rollback, so a rolled-back import still reports its
            // inserted count.
            context.Response.Write("{ \"error\":" + hasErrors.ToString().ToLower() + ", \"rowerrors\" : [" + rowJSON +
                    "] , \"message\":\"" + errMsg + "\", \"success\":" + userids.Count + ", \"failure\":" + rowCount + ", \"failedRows\":\"" + string.Join(",", failedRowNumbers.ToArray()) + "\"}");
        }

        /// <summary>
        /// Creates a role from the request's "name" when that name is non-empty and matches the
        /// "chksm" checksum. It then links each permission whose checkbox field
        /// "permission_&lt;id&gt;" is "on", and returns a grid row for the new role. If the name is
        /// empty or the checksum fails, nothing is written and a reply without an error is
        /// returned. After a failure, the request's "originalvalue" is echoed so the client can
        /// restore its display.
        /// </summary>
        private static void AddRole()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject jr = new JsReturnObject();
            String name;
            IDbDataParameter[] sqlParams;
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                name = context.Request["name"];
                if (name != "" && General.ValidChecksum(context.Request["chksm"], name))
                {
                    String strSQL = "INSERT INTO tsysRoles (name) VALUES (@name)";
                    sqlParams = new IDbDataParameter[1] { DB.NewDBParameter("@name", name) };

                    int generatedId;
                    DB.ExecuteInsert(strSQL, out generatedId, sqlParams);

                    // The permission ids come from tsysPermissions, so only permissions that exist
                    // in the database can be linked. Other request fields are ignored.
                    DataTable dtp = DB.ExecuteDataset("SELECT * FROM tsysPermissions");
                    foreach (DataRow dr in dtp.Rows)
                    {
                        // "on" is the value a browser submits for a checked HTML checkbox that has
                        // no value attribute. Unchecked boxes are not sent at all.
                        if (!String.IsNullOrEmpty(context.Request["permission_" + dr["permissionid"]]) && context.Request["permission_" + dr["permissionid"]] == "on")
                        {
                            String sqla = "INSERT INTO tsysRolePermissions (permissionid, roleid) VALUES (@permissionid, @roleid)";
                            sqlParams = new IDbDataParameter[2] { DB.NewDBParameter("@permissionid", dr["permissionid"]), DB.NewDBParameter("@roleid", generatedId) };

                            int id;
                            DB.ExecuteInsert(sqla, out id, sqlParams);
                        }
                    }
                    // These are the cells of the client's table row: name, new role id, an empty
                    // cell, a change-members link and a change-permissions link. The links are
                    // built from General.PathPrefix().
                    String[] newRow = {
                                          name, generatedId.ToString(), "",
                                        "<a title=\"Change members\" href=\"" + General.PathPrefix() + "configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=changemembers\" class=\"changemembers\"><img src=\""+  General.PathPrefix() +"images/page_white_world.png\" width=\"16\" height=\"16\"/></a>",
                                    "<a href=\"" + General.PathPrefix() + "configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=changepermission\" class=\"changepermission\"><img src=\""+  General.PathPrefix() +"images/edit.png\" width=\"16\" height=\"16\"/></a>"
                                      };
                    jr.AddedRows.Add(newRow);
                    // UpdateWebRole is called after the role and its permission links are stored,
                    // so it works on the finished role.
                    WebroleController.UpdateWebRole(generatedId);

                    AuditLog.Log(2, "Added user role: '" + name + "'. (User roles)", name, User.Current());
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jr.Error = true;
                jr.Emsg = ex.Message;
                jr.AddedRows.Add(new String[1] { context.Request["originalvalue"] });
            }
            page.Response.Clear();
            page.Response.Write(jr.GetJson());
        }

        /// <summary>
        /// Deletes the role whose id arrives in the "permissionid" request field. Parsing happens
        /// before the try block, so a missing or non-numeric id throws out of the method without a
        /// JSON reply.
        /// </summary>
        private static void DeleteRole()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject jr = new JsReturnObject();
            int id;
            IDbDataParameter[] sqlParams;
            Page page = (Page)HttpContext.Current.Handler;
            id = int.Parse(context.Request["permissionid"]);
            try
            {
                String strSQL = "select name from tsysroles WHERE roleid=@p1";
                sqlParams = new IDbDataParameter[1] { DB.NewDBParameter("@p1", id) };
                // The name is read before the delete, because the audit entry needs it and it is
                // gone afterwards.
                string name = (string)DB.ExecuteScalar(strSQL, sqlParams);

                // Users holding this role have their roleid set to null before the role row is
                // removed, so no user is left pointing at a deleted role.
                String strSQLUpdate = "UPDATE htblusers SET roleid = null WHERE roleid=@p1";
                sqlParams = new IDbDataParameter[1] { DB.NewDBParameter("@p1", id) };
                DB.ExecuteNonQuery(strSQLUpdate, sqlParams);

                String strSQLDel = "DELETE FROM tsysroles WHERE roleid=@p1";
                sqlParams = new IDbDataParameter[1] { DB.NewDBParameter("@p1", id) };
                DB.ExecuteNonQuery(strSQLDel, sqlParams);

                // The reply carries the single cell "ok" to confirm the delete.
                jr.AddedRows.Add(new[] { "ok" });
                WebroleController.DeleteWebrole(id);

                AuditLog.Log(3, "Deleted user role: '" + name + "'. (Helpdesk teams)", name, User.Current());

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jr.Error = true;
                jr.Emsg = ex.Message;
                jr.AddedRows.Add(new String[1] { context.Request["originalvalue"] });
            }
            page.Response.Clear();
            page.Response.Write(jr.GetJson());
        }

        /// <summary>
        /// Renames a role and replaces its whole permission set with the boxes checked in the
        /// request. It uses the same non-empty name and checksum guard as AddRole. The old name is
        /// read first so the audit entry can name the role as it was before the change.
        /// </summary>
        private static void ModifyRole()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject jr = new JsReturnObject();
            int id;
            String name;
            IDbDataParameter[] sqlParams;
            Page page = (Page)HttpContext.Current.Handler;
            try
            {
                id = int.Parse(context.Request["id"]);
                name = context.Request["name"];
                if (name != "" && General.ValidChecksum(context.Request["chksm"], name))
                {

                    String strSQLsel = "select name from tsysroles WHERE roleid=@p1";
                    sqlParams = new IDbDataParameter[1] { DB.NewDBParameter("@p1", id) };
                    string rname = (string)DB.ExecuteScalar(strSQLsel, sqlParams);

                    String strSQL = "UPDATE tsysroles SET name = @name WHERE roleid = @roleid";
                    sqlParams = new IDbDataParameter[2] { 
                                      DB.NewDBParameter("@name", name),
                                      DB.NewDBParameter("@roleid", id)     
                                  };
                    DB.ExecuteNonQuery(strSQL, sqlParams);

                    // All existing links are removed before the checked ones are inserted again.
                    // As a result, an unchecked box removes a permission, and the stored set
                    // matches the form exactly.
                    String strSQLDel = "DELETE FROM tsysRolePermissions WHERE Roleid = @Roleid";
                    sqlParams = new IDbDataParameter[1] { 
                                     DB.NewDBParameter("@Roleid", id)    
                                 };
                    DB.ExecuteNonQuery(strSQLDel, sqlParams);

                    DataTable dtp = DB.ExecuteDataset("SELECT * FROM tsysPermissions");
                    foreach (DataRow dr in dtp.Rows)
                    {
                        if (!String.IsNullOrEmpty(context.Request["permission_" + dr["permissionid"]]) && context.Request["permission_" + dr["permissionid"]] == "on")
                        {
                            String sqla = "INSERT INTO tsysRolePermissions (permissionid, roleid) VALUES (@permissionid, @roleid)";
                            sqlParams = new IDbDataParameter[2] { 
                                                DB.NewDBParameter("@permissionid", dr["permissionid"]),
                                                DB.NewDBParameter("@roleid", id)     
                                            };
                            int rowid;
                            DB.ExecuteInsert(sqla, out rowid, sqlParams);
                        }
                    }

                    // The new name is returned so the client can show it. No "originalvalue" is
                    // echoed on failure here, unlike the other role methods.
                    jr.AddedRows.Add(new[] { name });
                    WebroleController.UpdateWebRole(id);

                    AuditLog.Log(1, "Altered user role: '" + rname + "'. (Helpdesk teams)", User.Current());
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jr.Error = true;
                jr.Emsg = ex.Message;
            }
            page.Response.Clear();
            page.Response.Write(jr.GetJson());
        }

        /// <summary>
        /// Renames the role given by "permissionid" to the request's "value" field. This serves
        /// inline edits of a single name. The audit entry records both the old name, read before
        /// the update, and the new one.
        /// </summary>
        private static void AlterRoleName()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject jr = new JsReturnObject();
            int id;
            IDbDataParameter[] sqlParams;
            Page page = (Page)HttpContext.Current.Handler;
            try
            {
                id = int.Parse(context.Request["permissionid"]);

                String strSQLsel = "select name from tsysroles WHERE roleid=@p1";
                sqlParams = new IDbDataParameter[1] { DB.NewDBParameter("@p1", id) };
                string name = (string)DB.ExecuteScalar(strSQLsel, sqlParams);

                String strSQL = "UPDATE tsysroles SET name=@p1 WHERE roleid=@p2";
                sqlParams = new IDbDataParameter[2] { DB.NewDBParameter("@p1", context.Request["value"]), DB.NewDBParameter("@p2", id) };
                DB.ExecuteNonQuery(strSQL, sqlParams);
                // The stored value is echoed so the edited cell can show it.
                jr.AddedRows.Add(new[] { context.Request["value"] });
                WebroleController.UpdateWebRole(id);

                AuditLog.Log(1, "Altered user role: '" + name + "'. (Helpdesk teams)", name, context.Request["value"], User.Current());

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jr.Error = true;
                jr.Emsg = ex.Message;
                jr.AddedRows.Add(new String[1] { context.Request["originalvalue"] });
            }
            page.Response.Write(jr.GetJson());
        }

        /// <summary>
        /// Makes the role given by "id" the only default role. It first clears the Default flag on
        /// every role, then sets it on the chosen one.
        /// </summary>
        private static void SetDefault()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject jr = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                int id = int.Parse(context.Request["id"]);

                // Because all flags are cleared first, at most one role ends up marked as default.
                // If the id matches no role, or the second statement fails, no role is default
                // afterwards.
                DB.ExecuteNonQuery("UPDATE tsysroles SET [Default]=0");

                String strSQLUpdate = "UPDATE tsysroles SET [Default]=1 WHERE roleid=@p2";
                IDbDataParameter[] sqlParams = new IDbDataParameter[1] { DB.NewDBParameter("@p2", id) };
                DB.ExecuteNonQuery(strSQLUpdate, sqlParams);

                // The request's "value" is echoed so that the client can keep its display
                // unchanged.
                jr.AddedRows.Add(new[] { context.Request["value"] });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jr.Error = true;
                jr.Emsg = ex.Message;
                jr.AddedRows.Add(new String[1] { context.Request["originalvalue"] });
            }
            page.Response.Write(jr.GetJson());
        }
    }
}
