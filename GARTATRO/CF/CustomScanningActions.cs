/*
 * Handles the requests behind a page that manages file-scan entries, registry-scan entries and an
 * event-ignore list, choosing a handler from the request's "action" value. Load picks the handler
 * from two sets: one for first requests (inline cell edits, checkbox toggles, deletes, TSV
 * exports) and one for postbacks (the add forms and the ignore-event insert). Most handlers read
 * their inputs from HttpContext.Current.Request and run a parameterized statement through DB.
 * After a change they call UpdateController.Update with the matching Enums.UpdateItem, and file
 * and registry changes also write an AuditLog entry. Handlers that return data write a
 * JsReturnObject as JSON, while the delete, checkbox and rootkey handlers report failure with
 * status 500 and plain text.
 */
using GARTATRO.Controllers;
using GARTATRO.WS;
using GARTATRO.WS.Exclude;
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;

namespace GARTATRO.CF
{
    /// <summary>
    /// Holds no per-request state of its own: every handler fetches HttpContext.Current itself.
    /// Handlers that cast HttpContext.Current.Handler to Page only work while the current handler
    /// is a Web Forms Page.
    /// </summary>
    public static class CustomScanningActions
    {
        /// <summary>
        /// These codes go as the first argument to AuditLog.Log, so each audit entry is tagged as
        /// an update (1), insert (2) or delete (3).
        /// </summary>
        private const int ActionUpdate = 1;
        private const int ActionInsert = 2;
        private const int ActionDelete = 3;

        /// <summary>
        /// Has an event-handler signature. Only the "action" value decides the work, and a missing
        /// or unknown action does nothing. An action is only served in its own branch: for example,
        /// "ignoreevent" sent on a non-postback request is ignored.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext nContext = HttpContext.Current;

            if (!page.IsPostBack)
            {

                // HttpRequest's indexer searches the query string, form, cookies and server
                // variables, so "action" may arrive in any of them.
                switch (nContext.Request["action"])
                {
                  
                    case "editTsysfiles":
                        editTsysfiles();
                        break;
                    case "editTsysregistry":
                        editTsysregistry();
                        break;
                    case "delTsysregistry":
                        delTsysregistry();
                        break;
                    case "delTsysfiles":
                        delTsysfiles();
                        break;
                 
                    case "CHKeditTsysfiles":
                        CHKeditTsysfiles();
                        break;
                    case "CHKeditTsysregistry":
                        CHKeditTsysregistry();
                        break;
                    case "SELECTeditTsysregistry":
                        SELECTeditTsysregistry();
                        break;
                    case "deleventignoretable":
                        deleventignoretable();
                        break;
                    case "eventignoretable":
                        eventignoretable(); 
                        break;
                    case "exportfilesTSV": 
                        exportfilesTSV(); 
                        break;
                    case "exportregistryTSV":
                        exportregistryTSV(); 
                        break;
                }
            }
            else
            {
                // Postback branch: these actions come from form submissions and insert new rows.
                switch (nContext.Request["action"])
                {
                    case "frmaddTsysregistry":
                        frmaddTsysregistry();
                        break;
                    case "frmaddTsysfiles":
                        frmaddTsysfiles();
                        break;
                    case "ignoreevent":
                        ignoreevent();
                        break;

                }
            }
        }

        /// <summary>
        /// Streams every enabled searchfile value as a downloadable tab-separated file with no
        /// header row. Each cell is followed by a tab, so every line ends with a tab before CRLF.
        /// For example, the value %windir%\notepad.exe becomes
        /// "%windir%\notepad.exe&lt;TAB&gt;\r\n".
        /// </summary>
        private static void exportfilesTSV()
        {
          
                HttpContext nContext = HttpContext.Current;

                // This content type plus the attachment disposition makes the browser save the
                // body as Files.tsv instead of showing it.
                nContext.Response.ContentType = "application/TSV;charset=utf8";
                nContext.Response.AppendHeader("Content-Disposition", "attachment; filename=Files.tsv");

                DataTable dt = DB.ExecuteDataset("SELECT searchfile FROM tsysfiles where enabled = 1");
                StringBuilder sb = new StringBuilder();
               foreach (DataRow row in dt.Rows)
                    {
                        foreach (DataColumn col in dt.Columns)
                        {
                            // Boolean columns are written as 1 or 0 instead of True/False. With
                            // the single searchfile column selected here, this branch applies only
                            // if that column is typed Boolean.
                            if (Type.GetTypeCode(col.DataType) == TypeCode.Boolean)
                            {
                                if (Convert.ToBoolean(row[col.ColumnName]))
                                    sb.Append('1');
                                else
                                    sb.Append('0');
                            }
                            else
                            {
                                // A database NULL arrives as DBNull, whose ToString gives an empty
                                // string, so NULL cells export as empty. Tabs and CRLF are removed
                                // so a value cannot split a cell or a row.
                                sb.Append(escapeTsvColumn(row[col.ColumnName].ToString()));
                            }
                            sb.Append('\t');
                        }
                        sb.Append("\r\n");
                    }
                nContext.Response.Write(sb.ToString());
                // Response.End stops page processing, so nothing the page would render afterwards
                // is appended to the downloaded file.
                nContext.Response.End();
                sb = null;
        }

        /// <summary>
        /// Removes every tab and every CRLF pair, for example "a\tb\r\nc" becomes "abc". The match
        /// for line breaks is only the two-character pair "\r\n".
        /// </summary>
        private static string escapeTsvColumn(string s)
        {
            s = s.Replace("\t", "");
            s = s.Replace("\r\n", "");
            return s;
        }
        /// <summary>
        /// Same TSV layout as the file export, with three cells per row in the order rootkey,
        /// regpath, regvalue. For example:
        /// "HKEY_LOCAL_MACHINE&lt;TAB&gt;SOFTWARE\Foo&lt;TAB&gt;Version&lt;TAB&gt;\r\n".
        /// </summary>
        private static void exportregistryTSV()
        {
           
             HttpContext nContext = HttpContext.Current;

                nContext.Response.ContentType = "application/TSV;charset=utf8";
                nContext.Response.AppendHeader("Content-Disposition", "attachment; filename=Registry.tsv");

                DataTable dt = DB.ExecuteDataset("SELECT rootkey,regpath,regvalue FROM TsysRegistry where enabled = 1");
                StringBuilder sb = new StringBuilder();
                foreach (DataRow row in dt.Rows)
                {
                    foreach (DataColumn col in dt.Columns)
                    {
                        if (Type.GetTypeCode(col.DataType) == TypeCode.Boolean)
                        {
                            if (Convert.ToBoolean(row[col.ColumnName]))
                                sb.Append('1');
                            else
                                sb.Append('0');
                        }
                        else
                        {
                            sb.Append(escapeTsvColumn(row[col.ColumnName].ToString()));
                        }
                        sb.Append('\t');
                    }
                    sb.Append("\r\n");
                }
                nContext.Response.Write(sb.ToString());
                nContext.Response.End();
                sb = null;
        }
/// <summary>
/// Saves an inline edit of an event-ignore row and answers with JSON. Each of Sourcename and
/// EventCode falls back to the generic "value" field when its own name is absent. So an edit that
/// sends only IgnoreID and value writes that value into both columns.
/// </summary>
private static void eventignoretable()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject retObj = new JsReturnObject();
            try
            {
                // A missing or non-numeric IgnoreID makes int.Parse throw. The catch below turns
                // that into an error JSON reply.
                int eventid =int.Parse(context.Request["IgnoreID"]);

                string source = context.Request["Sourcename"] ?? context.Request["value"];
                string ecode = context.Request["EventCode"] ?? context.Request["value"];

                string query =  "UPDATE tsyseventignore SET Sourcename=@source, Eventcode=@ecode WHERE IgnoreID=@IgnoreID";

                DB.ExecuteNonQuery(query, DB.NewDBParameter("@IgnoreID", eventid),
                                    DB.NewDBParameter("@ecode", ecode),
                                    DB.NewDBParameter("@source", source));
            
                // Signals that the ignore list changed, after the row has been written.
                UpdateController.Update(Enums.UpdateItem.EventsIgnore);

                // Echoes the submitted value back as the single cell so the client can display
                // what was saved.
                retObj.AddedRows.Add(new string[] { context.Request["value"] });

            }
            catch (Exception ex)
            {
                // The type check is exact: only a CustomException itself skips the error log file,
                // while any other type, including a subclass, is logged. The message is returned
                // to the client in either case.
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "");
                retObj.Error = true;
                retObj.Emsg = ex.Message;
                // On failure the client receives its own "originalvalue" back, so the edited cell
                // can revert to what it showed before.
                retObj.AddedRows.Add(new string[] { context.Request["originalvalue"] });
            }
            page.Response.Write(retObj.GetJson());
        }

/// <summary>
/// Deletes one event-ignore row by IgnoreID and signals the change. It writes no response body, and
/// any exception from parsing or the database is not handled in this method.
/// </summary>
private static void deleventignoretable()
{
    HttpContext context = HttpContext.Current;
    int id = int.Parse(context.Request["IgnoreID"]);

    string query = "DELETE FROM tsyseventignore WHERE IgnoreID=@IgnoreID";
    DB.ExecuteNonQuery(query, DB.NewDBParameter("@IgnoreID", id));
    UpdateController.Update(Enums.UpdateItem.EventsIgnore);
}
    
/// <summary>
/// Adds a Sourcename/Eventcode pair to the ignore list and returns the new row. The EventID request
/// field is parsed as an integer and stored as Eventcode. For example, EventID=1000 with Sourcename
/// "Application Error" and new id 7 returns the row ["7","Application Error","1000"].
/// </summary>
private static void ignoreevent()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject retObj = new JsReturnObject();
            try
            {
                int ecode =int.Parse(context.Request["EventID"]);

                string source = context.Request["Sourcename"];
                int newid=0;

                string query = "INSERT INTO tsyseventignore(Sourcename, Eventcode) VALUES(@source,@code)";
                // DB.ExecuteInsert hands back the generated key through newid. That key becomes
                // the first cell of the returned row.
                DB.ExecuteInsert(query, out newid, DB.NewDBParameter("@source", source), DB.NewDBParameter("@code", ecode));

                UpdateController.Update(Enums.UpdateItem.EventsIgnore);
                retObj.AddedRows.Add(new string[] { newid.ToString(), source, ecode.ToString() });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "");
                retObj.Error = true;
                retObj.Emsg = ex.Message;
                // On failure the returned row holds a single space, not an original value.
                retObj.AddedRows.Add(new string[] { " " });
            }
            page.Response.Write(retObj.GetJson());
        }

        /// <summary>
        /// Adds a file-scan entry from the add form and returns the new table row as JSON. When
        /// ValidChecksum rejects the chksm/filename pair, nothing is inserted and the reply has
        /// neither an error flag nor rows.
        /// </summary>
        private static void frmaddTsysfiles()
        {

            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject retObj = new JsReturnObject();
            try
            {
                // An HTML checkbox posts "on" only when ticked. Any other value, including
                // absence, stores Enabled as 0.
                int enabled = context.Request["fEnabled"] == "on" ? 1 : 0;
                string filename = context.Request["txtfilename"];

                if (General.ValidChecksum(context.Request["chksm"],filename))
                {
                    // An empty filename raises CustomException, so the message reaches the client
                    // without being written to the error log.
                    if (filename == "")
                        throw new GARTATRO.Exceptions.CustomException("Filename cannot be an empty string.", "");

                    string query = "INSERT INTO TsysFiles(Searchfile,Enabled) values(@p1,@p2)";
                    int newid = 0;
                    DB.ExecuteInsert(query, out newid,
                                               DB.NewDBParameter("@p2", enabled),
                                               DB.NewDBParameter("@p1", filename));
                    UpdateController.Update(Enums.UpdateItem.Files);

                    // Cells, in order: enabled checkbox, filename, report link, new id. Before
                    // URL-encoding the link's @name value, the lowercase placeholders %windir%,
                    // %programfiles% and %programfiles(x86)% are each replaced by "%" (Replace is
                    // case-sensitive). For example, "%programfiles(x86)%\App\a.exe" becomes
                    // "%\App\a.exe", then "%25%5cApp%5ca.exe".
                    string[] row = { "<input type='checkbox' " + isChecked(enabled.ToString()) + " title='Enabled'/>",
                          filename,
                          "<a class=\"filereport\" href=\"" + General.PathPrefix()+ "Report/report.aspx?det=web50singlefilereport&amp;@name="+ HttpUtility.UrlEncode(filename.Replace("%windir%", "%").Replace("%programfiles%", "%").Replace("%programfiles(x86)%", "%"))+ "&amp;title=Scan%20for%20file:%20" + filename +"\">Report</a>",
                          newid.ToString()};
                    retObj.AddedRows.Add(row);

                    // Logged only after the insert and the update signal succeed. An exception
                    // earlier skips the audit entry.
                    AuditLog.Log(ActionInsert, "Added file scan: '" + filename + "'. (File scanning)", User.Current());

            } 
            }
            catch (Exception ex)
            {

                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "");
                retObj.Error = true;
                retObj.Emsg = ex.Message;
                retObj.AddedRows.Add(new string[] { context.Request["originalvalue"] });
                
            }
            page.Response.Write(retObj.GetJson());
        }

        /// <summary>
        /// Adds a registry-scan entry from the add form and returns the new table row as JSON. The
        /// checksum is checked against regpath and regvalue joined with no separator: path
        /// "SOFTWARE\Foo" and value "Ver" are checked as "SOFTWARE\FooVer". Rootkey and regpath
        /// must be non-empty, but regvalue may be empty.
        /// </summary>
        private static void frmaddTsysregistry()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
             JsReturnObject retObj = new JsReturnObject();
            try
            {
                int enabled = context.Request["REnabled"] == "on" ? 1 : 0;
                string rootkey = context.Request["Rrootkey"];
                string regpath = context.Request["txtRegpath"];
                string regvalue = context.Request["txtRegvalue"];

                if (General.ValidChecksum(context.Request["chksm"], regpath + regvalue))
                {
                    if (rootkey == "" || regpath == "")
                        throw new GARTATRO.Exceptions.CustomException("Invalid path selected.", "");

                    // A new row's Enabled comes from the REnabled checkbox, with "on" mapping to 1
                    // and anything else to 0.
                    string query = "INSERT INTO TsysRegistry(RegPath,Enabled,Regvalue,Rootkey) values(@p1,@p2,@p3,@p4)";
                    int newid = 0;

                    DB.ExecuteInsert(query, out newid,
                                               DB.NewDBParameter("@p4", rootkey),
                                               DB.NewDBParameter("@p3", regvalue),
                                               DB.NewDBParameter("@p2", enabled),
                                               DB.NewDBParameter("@p1", regpath));
                    UpdateController.Update(Enums.UpdateItem.Registry);

                    // Exactly one of these five strings holds the selected attribute when rootkey
                    // equals one of the five hive names. Any other rootkey marks no option, and
                    // the browser then shows the first option.
                    string HKLM = rootkey == "HKEY_LOCAL_MACHINE" ? "selected='selected'" : "";
                    string HKCU = rootkey == "HKEY_CURRENT_USER" ? "selected='selected'" : "";
                    string HKU = rootkey == "HKEY_USERS" ? "selected='selected'" : "";
                    string HKCC = rootkey == "HKEY_CURRENT_CONFIG" ? "selected='selected'" : "";
                    string HKCR = rootkey == "HKEY_CLASSES_ROOT" ? "selected='selected'" : "";

                    string rkeys = "<select title='Rootkey' name='Rootkey' style='width:150px;font-size:11px;' >" +
                                                         "<option " + HKLM + " value='HKEY_LOCAL_MACHINE'> HKEY_LOCAL_MACHINE</option>" +
                                                         "<option " + HKCU + " value='HKEY_CURRENT_USER' >HKEY_CURRENT_USER</option>" +
                                                         "<option " + HKU + " value='HKEY_USERS'>HKEY_USERS</option>" +
                                                         "<option " + HKCC + " value='HKEY_CURRENT_CONFIG'>HKEY_CURRENT_CONFIG</option>" +
                                                         "<option " + HKCR + " value='HKEY_CLASSES_ROOT' >HKEY_CLASSES_ROOT</option></select>";


                    // Cells, in order: enabled checkbox, rootkey dropdown, HTML-encoded path,
                    // HTML-encoded value, report link, new id. The link's @regkey joins the
                    // URL-encoded rootkey and regpath with a literal backslash. For example,
                    // HKEY_LOCAL_MACHINE and SOFTWARE\Foo give
                    // "HKEY_LOCAL_MACHINE\SOFTWARE%5cFoo".
                    string[] row = { "<input type='checkbox' " + isChecked(enabled.ToString()) + " title='Enabled'/>",
                          rkeys,
                          HttpUtility.HtmlEncode(regpath), 
                          HttpUtility.HtmlEncode(regvalue), 
                          "<a class=\"registryreport\" href=\"" + General.PathPrefix()+ "Report/report.aspx?det=web50registrysinglekey&amp;@regkey="+HttpUtility.UrlEncode(rootkey)+"\\"+HttpUtility.UrlEncode(regpath) +"&amp;@vn=" + regvalue +"&amp;title=Registry%20key%20scan:%20"+HttpUtility.UrlEncode(regpath)+",%20valuename="+regvalue+"\">Report</a>",
                          newid.ToString()};
                    retObj.AddedRows.Add(row);

                    AuditLog.Log(ActionInsert, "Added registry scan with regpath '" + regpath + "' . (Registry scanning)", User.Current());
               }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "");
                retObj.Error = true;
                retObj.Emsg = ex.Message;
                retObj.AddedRows.Add(new string[] { context.Request["originalvalue"] });
            }
            page.Response.Write(retObj.GetJson());
        }

        /// <summary>
        /// Returns the checked attribute for "true" in any letter case or for "1", and an empty
        /// string for anything else. The add handlers pass enabled.ToString(), which is always "1"
        /// or "0".
        /// </summary>
        private static string isChecked(string p)
        {
            if (p.ToLower() == "true") 
                return "checked='checked'";
            if (p.ToLower() == "1")
                return "checked='checked'";
                
            return "";
        }

        /// <summary>
        /// Saves a new rootkey chosen from a row's dropdown. It writes nothing on success. Any
        /// exception, including a non-numeric RegID, becomes status 500 with a fixed message. The
        /// "regpath" request field is used only in the audit text.
        /// </summary>
        private static void SELECTeditTsysregistry()
        {

            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            try
            {

                int regid = int.Parse(context.Request["RegID"]);

                string rootkey  = context.Request["Rootkey"];

                const string query = "UPDATE TsysRegistry SET Rootkey=@p2 WHERE RegID=@p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", regid), DB.NewDBParameter("@p2", rootkey));
                UpdateController.Update(Enums.UpdateItem.Registry);
                AuditLog.Log(ActionUpdate, "Altered 'rootkey' of registry scan with regpath '" + context.Request["regpath"] + "'. (Registry scanning)", User.Current());
            }
            catch{
                
                page.Response.StatusCode = 500;
                page.Response.Write("Error while updating table TsysRegistry");
           
            } 
        }

        /// <summary>
        /// Saves a row's enabled checkbox for a registry scan. The stored state is read before the
        /// update so the audit entry can record the old and new values. Enabled and RegID are
        /// parsed before the try block, so a malformed value does not reach the 500 handling below.
        /// </summary>
        private static void CHKeditTsysregistry()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            int enabled = int.Parse(context.Request["Enabled"]);
            int regid = int.Parse(context.Request["RegID"]);
            try
            {

                string query0 = "select enabled from TsysRegistry WHERE RegID=@p1";
                bool state = Convert.ToBoolean(DB.ExecuteScalar(query0, DB.NewDBParameter("@p1", regid)));

                const string query = "UPDATE TsysRegistry SET Enabled=@p2 WHERE RegID=@p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", regid), DB.NewDBParameter("@p2", enabled));
                UpdateController.Update(Enums.UpdateItem.Registry);
                // Convert.ToBoolean on an int gives true for any non-zero value, so Enabled=1 is
                // logged as true and 0 as false.
                AuditLog.Log(ActionUpdate, "Altered 'enabled' checkbox of registry scan: '" + context.Request["regpath"] + "'. (Registry scanning)", state, Convert.ToBoolean(enabled), User.Current(), "checkbox");
            }
            catch
            {
                page.Response.StatusCode = 500;
                page.Response.Write("Error while updating table TsysRegistry");
            }
        }

        /// <summary>
        /// Same as the registry checkbox handler, applied to TsysFiles and keyed by VersionID. The
        /// "searchfile" request field only feeds the audit text.
        /// </summary>
        private static void CHKeditTsysfiles()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            int enabled = int.Parse(context.Request["Enabled"]);
            int vid = int.Parse(context.Request["VersionID"]);
            try
            {

                string query0 = "select enabled from tsysfiles WHERE VersionID=@p1";
                bool state = Convert.ToBoolean(DB.ExecuteScalar(query0, DB.NewDBParameter("@p1", vid)));

                const string query = "UPDATE TsysFiles SET Enabled=@p2 WHERE VersionID=@p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", vid), DB.NewDBParameter("@p2", enabled));
                UpdateController.Update(Enums.UpdateItem.Files);
                AuditLog.Log(ActionUpdate, "Altered 'enabled' checkbox of file scan: '" + context.Request["searchfile"] + "'. (File scanning)", state, Convert.ToBoolean(enabled), User.Current(), "checkbox");
            
            }
            catch
            {
                page.Response.StatusCode = 500;
                page.Response.Write("Error while updating table TsysFiles");
            }
        }

        /// <summary>
        /// Deletes one file-scan row by VersionID, then signals the change and writes an audit
        /// entry. The "searchfile" field names the entry in the log only, and a failure inside the
        /// try returns status 500.
        /// </summary>
        private static void delTsysfiles()
        {

            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            int vid = int.Parse(context.Request["VersionID"]);
            try
            {
                const string query = "DELETE FROM TsysFiles WHERE VersionID=@p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", vid));
                UpdateController.Update(Enums.UpdateItem.Files);
                AuditLog.Log(ActionDelete, "Deleted file scan: '" + context.Request["searchfile"] + "'. (File scanning)", User.Current());
            }
            catch
            {
                page.Response.StatusCode = 500;
                page.Response.Write("Error while deleting from table TsysFiles");
            }
        }

        /// <summary>
        /// Deletes one registry-scan row by RegID, then signals the change and writes an audit
        /// entry. The "regpath" field is used only for the audit text.
        /// </summary>
        private static void delTsysregistry()
        {

            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            int regid = int.Parse(context.Request["RegID"]);
            try
            {
                const string query = "DELETE FROM TsysRegistry WHERE RegID=@p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", regid));
                UpdateController.Update(Enums.UpdateItem.Registry);
                AuditLog.Log(ActionDelete, "Deleted registry scan with regpath: '" + context.Request["regpath"] + "'. (Registry scanning)", User.Current());
            }
            catch
            {
                page.Response.StatusCode = 500;
                page.Response.Write("Error while deleting table TsysRegistry");
            }
        }

        /// <summary>
        /// Saves an inline edit of a registry row's value or path and echoes the submitted value as
        /// JSON. Regvalue and RegPath each fall back to the generic "value" field when absent. So
        /// an edit sending only RegID and value writes that value into both columns.
        /// </summary>
        private static void editTsysregistry()
        {

            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject retObj = new JsReturnObject();
            try
            {
                int regid = int.Parse(context.Request["RegID"]);
                string regvalue = context.Request["Regvalue"]??context.Request["value"];
                string regpath = context.Request["RegPath"] ?? context.Request["value"];
                

                string query = "UPDATE TsysRegistry SET Regvalue=@p2,RegPath=@p4 WHERE RegID=@p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", regid), DB.NewDBParameter("@p2", regvalue),DB.NewDBParameter("@p4", regpath));
                UpdateController.Update(Enums.UpdateItem.Registry);

                retObj.AddedRows.Add( new string[]{context.Request["value"] });

                // Request field lookups ignore case, so "regpath" matches the RegPath field read
                // above. When no path field was sent, the audit text names the row by its
                // "originalvalue".
                if (context.Request["regpath"] == null)
                    AuditLog.Log(ActionUpdate, "Altered registry scan with regpath '" + context.Request["originalvalue"] + "'. (Registry scanning)", User.Current());
                else
                    AuditLog.Log(ActionUpdate, "Altered registry scan with regpath '" + context.Request["regpath"] + "'. (Registry scanning)", User.Current());

            }
            catch(Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "");
                retObj.Error = true;
                retObj.Emsg = ex.Message;
                retObj.AddedRows.Add(new string[] { context.Request["originalvalue"] });
            }
            page.Response.Write(retObj.GetJson());
        }

        /// <summary>
        /// Saves an inline edit of a file-scan row: "value" becomes the new Searchfile for
        /// VersionID. The reply echoes "value" on success or "originalvalue" on failure, and the
        /// audit text names the entry by its previous value.
        /// </summary>
        private static void editTsysfiles()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject retObj = new JsReturnObject();
            try
            {
                int vid =int.Parse(context.Request["VersionID"]);
                string value = context.Request["value"];

                string query = "UPDATE TsysFiles SET Searchfile=@p2 WHERE VersionID=@p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", vid), DB.NewDBParameter("@p2", value));
                UpdateController.Update(Enums.UpdateItem.Files);

                retObj.AddedRows.Add( new string[]{context.Request["value"] });
                AuditLog.Log(ActionUpdate, "Altered file scan: '" + context.Request["originalvalue"] + "'. (File scanning)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "");
                retObj.Error = true;
                retObj.Emsg = ex.Message;
                retObj.AddedRows.Add(new string[] { context.Request["originalvalue"] });
            }
            page.Response.Write(retObj.GetJson());
        }
    }
}
