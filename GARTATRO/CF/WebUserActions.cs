/*
 * Handles admin requests that change web server security and the custom login page, sent with an
 * "action" request field. Load is meant as a page event handler: it checks the EditConfiguration
 * permission, then takes the one branch whose name equals the action. Most branches read request
 * fields, update a configuration table through DB, record old and new values with AuditLog, and
 * write a JsReturnObject as JSON through the page response. Errors are caught into that object's
 * Error and Emsg, so the client still gets JSON on failure. An action that matches no branch
 * produces no output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI;
using GARTATRO.Exceptions;
using GARTATRO.WS;
using GARTATRO.WS.Exclude;
using System.Web;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using System.Data;

namespace GARTATRO.CF
{
    /// <summary>
    /// Stateless holder for the request dispatcher; the only shared state is the read-only column
    /// list below, and the one application-wide value it writes is the banner text in the branch
    /// that sets the banner.
    /// </summary>
    public static class WebUserActions
    {
        /// <summary>
        /// Whitelist of TsysCustomLayout columns that the layout branch may update from a free-text
        /// name. Every entry is concatenated into SQL as a column name, so adding an entry here
        /// makes that column writable from the request. The three show* checkbox columns are
        /// handled in their own branch and are not listed here.
        /// </summary>
        private static readonly string[] LayoutColumns = new string[] { "loginlogo", "loginheaderheight", "loginheaderimg", "loginheadercolor", "loginfootertext", "loginfootertextcolor", "loginfooterheight", "loginfooterimg", "loginfootercolor", "loginmessage", "loginmessagecolor", "loginmessageposition" };

        /// <summary>
        /// Dispatches on Request["action"] with a chain of string comparisons. Comparison is exact
        /// and case-sensitive, so "TsysWebroles" would match nothing and the method would return
        /// without writing anything.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            HttpContext currentContext = HttpContext.Current;
            // The current handler is cast to Page so responses can be written through
            // page.Response and IsPostBack can be read further down; the cast throws if the
            // handler is not a Page.
            Page page = (Page)HttpContext.Current.Handler;
            // Runs before any branch is chosen, so every action, including the ones with no try
            // block, is behind this permission check.
            User.Current().CheckRoleRedirect(Permission.EditConfiguration);
            JsReturnObject jro;
            // Rewrites the AuthMembers list of one web role from a comma-separated value, and
            // returns the normalised list so the client can show what was stored.
            if (currentContext.Request["action"] == "tsysWebroles")
            {
                jro = new JsReturnObject();
                try
                {
                    // A missing or non-numeric AuthID makes int.Parse throw; the catch below then
                    // sends back the client's original value.
                    int AuthID = int.Parse(currentContext.Request["AuthID"]);
                    string value = currentContext.Request["value"];
                    string val2 = "";
                    // Each non-blank entry is trimmed. An entry with no backslash is qualified
                    // with a domain when it can be. Entries that already contain a backslash are
                    // kept as typed.
                    foreach (string val in value.Split(','))
                    {
                        if (val.Trim() != "")
                        {
                            if (!val.Contains("\\"))
                            {
                                // Searches the current user's Windows groups for one that contains
                                // a backslash followed by the entry. For example, entry "Admins"
                                // with groups ["CORP\Users", "CORP\Admins"] becomes "CORP\Admins".
                                // This is a substring test, so the first group in enumeration
                                // order that contains the text wins.
                                var memb = ((System.Collections.IEnumerable)User.Current().WindowsGroups).Cast<string>().Where<string>(delegate(string x)
                                {
                                    return x.Contains('\\' + val.Trim());
                                });
                                if (memb.ToArray().Length > 0)
                                {
                                    val2 += memb.ToArray()[0] + ",";
                                }
                                else
                                {
                                    // No matching group was found, so the bare name is stored
                                    // unchanged.
                                    val2 += val.Trim() + ",";
                                }
                            }
                            else
                            {
                                val2 += val.Trim() + ",";
                            }
                        }
                    }
                    // Removes the trailing comma that each appended entry leaves behind:
                    // "CORP\Admins,bob," becomes "CORP\Admins,bob". When every entry is blank,
                    // val2 stays "" and AuthMembers is set to an empty string.
                    if (val2.Length > 0)
                    {
                        val2 = val2.Remove(val2.Length - 1, 1);
                    }
                    string cmdText = "UPDATE tsysWebRoles SET AuthMembers=@p2 WHERE AuthID=@p1";
                    IDbDataParameter[] parameters = new IDbDataParameter[] { DB.NewDBParameter("@p1", (object)AuthID), DB.NewDBParameter("@p2", val2) };
                    DB.ExecuteNonQuery(cmdText, parameters);
                    // Echoes the stored value as the single added row.
                    jro.AddedRows.Add(new string[] { val2 });
                }
                catch (Exception ex)
                {
                    // The test compares exact types, so only plain CustomException instances skip
                    // the error log file; subclasses and all other exceptions are written to it.
                    if (ex.GetType() != typeof(CustomException))
                    {
                        ErrorLogging.LogToFile(ex, "");
                    }
                    jro.Error = true;
                    jro.Emsg = ex.Message;
                    // On failure, the client's "originalvalue" is returned in place of the new
                    // list so the UI can put back what was shown before.
                    jro.AddedRows.Add(new string[] { currentContext.Request["originalvalue"] });
                }
                page.Response.Write(jro.GetJson());
            }
            else if (currentContext.Request["action"] == "customlogin")
            {
                jro = new JsReturnObject();
                try
                {
                    int num2 = int.Parse(currentContext.Request["adm"]);
                    // Refuses to turn the setting off while the caller is the placeholder account,
                    // with user name "Unauthenticated" and domain "..". That account is the one
                    // that still depends on this setting.
                    if ((num2 == 0) && ((User.Current().UserName == "Unauthenticated") && (User.Current().UserDomain == "..")))
                    {
                        throw new CustomException("ex1", "");
                    }
                    // When turning the setting off, this counts real users (not the placeholder,
                    // with non-empty name and domain, and a positive id) whose role holds both
                    // PermissionID 1 and PermissionID 5.
                    if ((num2 == 0) && (DB.ExecuteDataset("SELECT userid FROM htblusers WHERE (userdomain <> '..' OR username <> 'Unauthenticated') AND username IS NOT NULL AND userdomain IS NOT NULL AND username <> '' AND userdomain <> '' AND userid > 0 AND RoleID IN (SELECT RoleID from tsysRoles where RoleID IN (SELECT RoleID FROM tsysRolePermissions WHERE PermissionID = 1) AND RoleID IN (SELECT RoleID FROM tsysRolePermissions WHERE PermissionID = 5))").Rows.Count == 0))
                    {
                        // If no such user exists, the change is still allowed as long as at least
                        // one cached web role has members. Otherwise a CustomException aborts the
                        // change before the UPDATE runs.
                        if (!WebroleController.GetCachedWebRoles().Any<KeyValuePair<int, Models.WebRole>>(r => r.Value.Members.Count > 0))
                        {
                            throw new CustomException("ex3", "");
                        }
                        // Emsg is set without setting Error, so the client gets a message while
                        // the update below still goes ahead.
                        jro.Emsg = "ex2";
                    }
                    // oldVal holds the requested new state; any non-zero adm reads as true.
                    // oldValue is the value stored now. The audit entry passes them as (stored,
                    // requested).
                    bool oldVal = Convert.ToBoolean(num2);
                    // The direct bool cast throws if the column comes back as anything other than
                    // a boolean; the catch reports the message and nothing is updated.
                    bool oldValue = (bool)DB.ExecuteScalar("Select adminlogin from TsysConfig");
                    string str2 = "UPDATE TsysConfig SET adminlogin = @p2";
                    IDbDataParameter[] dbParams = new IDbDataParameter[] { DB.NewDBParameter("@p2", (object)num2) };
                    DB.ExecuteNonQuery(str2, dbParams);
                    AuditLog.Log(1, "Altered 'Allow built-in admin' checkbox. (Webserver security)", (object)oldValue, (object)oldVal, User.Current(), "checkbox");
                }
                catch (Exception ex)
                {
                    if (ex.GetType() != typeof(CustomException))
                    {
                        ErrorLogging.LogToFile(ex, "");
                    }
                    jro.Error = true;
                    jro.Emsg = ex.Message;
                }
                page.Response.Write(jro.GetJson());
            }
            else if (currentContext.Request["action"] == "setbanner")
            {
                jro = new JsReturnObject();
                try
                {
                    int num = int.Parse(currentContext.Request["showbanner"]);
                    string banner = currentContext.Request["banner"];
                    // Convert.ToBoolean maps 0 to false and any other integer to true. flag2 is
                    // the stored state, read before the update so the audit entry can show it.
                    bool flag = Convert.ToBoolean(num);
                    bool flag2 = (bool)DB.ExecuteScalar("Select showbanner from tsysconfig");
                    string str = "UPDATE TsysConfig SET showbanner = @p1, banner = @p2";
                    IDbDataParameter[] dbParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", (object)num), DB.NewDBParameter("@p2", (object)banner) };
                    DB.ExecuteNonQuery(str, dbParams);
                    // A changed checkbox is audited with its old and new states; an unchanged
                    // checkbox means only the banner text could have changed, so a plain entry is
                    // logged.
                    if (flag != flag2)
                    {
                        AuditLog.Log(1, "Altered 'Show the following page when a user first lands on the website' checkbox. (Login banner)", (object)flag2, (object)flag, User.Current(), "checkbox");
                    }
                    else
                    {
                        AuditLog.Log(1, "Altered 'Show the following page when a user first lands on the website'. (Login banner)", User.Current());
                    }
                    // The application cache holds the banner only when showbanner is exactly 1;
                    // for any other value it is cleared to an empty string, even though the
                    // database row keeps the text.
                    if (num == 1)
                    {
                        currentContext.Application["banner"] = banner;
                    }
                    else
                    {
                        currentContext.Application["banner"] = "";
                    }
                }
                catch (Exception ex)
                {
                    if (ex.GetType() != typeof(CustomException))
                    {
                        ErrorLogging.LogToFile(ex, "");
                    }
                    jro.Error = true;
                    jro.Emsg = ex.Message;
                }
                page.Response.Write(jro.GetJson());
            }
            else if (currentContext.Request["action"] == "loginlayout")
            {
                jro = new JsReturnObject();
                try
                {
                    // These locals hold the previous value of the one column being changed, for
                    // the audit entry; the other locals keep their defaults.
                    string loginlogo = "";
                    int loginheaderheight = 0;
                    string loginheaderimg = "";
                    string loginheadercolor = "";
                    string loginfootertext = "";
                    string loginfootertextcolor = "";
                    int loginfooterheight = 0;
                    string loginfooterimg = "";
                    string loginfootercolor = "";
                    string loginmessagecolor = "";
                    int loginmessageposition = 0;

                    // Removes every character except letters, digits, spaces and hyphens from the
                    // requested setting name. The cleaned name is then checked against fixed names
                    // before it is concatenated into SQL.
                    string name = new Regex("[^a-zA-Z0-9 -]").Replace(currentContext.Request["name"], "");
                    // Checkbox settings: the value is parsed as an int and written as-is, and the
                    // old and new states are audited as booleans.
                    if (name == "showloginheader" || name == "showloginfooter" || name == "showloginmessage")
                    {
                        bool oldVal = Convert.ToBoolean(int.Parse(currentContext.Request["value"]));
                        bool oldValue = (bool)DB.ExecuteScalar("Select " + name + " from TsysCustomLayout");
                        string str = "UPDATE TsysCustomLayout SET " + name + " = @p1";
                        IDbDataParameter[] dbParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", int.Parse(currentContext.Request["value"])) };
                        DB.ExecuteDataset(str, dbParams);
                        // This switch and the ones below compare the raw request name, not the
                        // cleaned one. They therefore match only when cleaning removed nothing;
                        // otherwise the update still runs but no old value is read and no audit
                        // entry is written.
                        switch (currentContext.Request["name"])
                        {
                            case "showloginheader":
                                AuditLog.Log(1, "Altered 'Show header' checkbox. (Custom login page layout)", (object)oldValue, (object)oldVal, User.Current(), "checkbox");
                                break;
                            case "showloginfooter":
                                AuditLog.Log(1, "Altered 'Show footer' checkbox. (Custom login page layout)", (object)oldValue, (object)oldVal, User.Current(), "checkbox");
                                break;
                            case "showloginmessage":
                                AuditLog.Log(1, "Altered 'Show message' checkbox. (Custom login page layout)", (object)oldValue, (object)oldVal, User.Current(), "checkbox");
                                break;
                        }
                    }
                    else
                    {
                        // Rejects any cleaned name outside LayoutColumns before it reaches the SQL
                        // text; the ArgumentException message is returned to the client.
                        if (!LayoutColumns.Contains(name))
                        {
                            throw new ArgumentException("Unknown layout setting.");
                        }
                        // Reads the current value of the selected column before overwriting it.
                        // The casts to string or int throw if the column is null, and the catch
                        // then reports the message with nothing changed.
                        switch (currentContext.Request["name"])
                        {
                            case "loginlogo":
                                loginlogo = (string)DB.ExecuteScalar("Select loginlogo from TsysCustomLayout");
                                break;
                            case "loginheaderheight":
                                loginheaderheight = (int)DB.ExecuteScalar("Select loginheaderheight from TsysCustomLayout");
                                break;
                            case "loginheaderimg":
                                loginheaderimg = (string)DB.ExecuteScalar("Select loginheaderimg from TsysCustomLayout");
                                break;
                            case "loginheadercolor":
                                loginheadercolor = (string)DB.ExecuteScalar("Select loginheadercolor from TsysCustomLayout");
                                break;
                            case "loginfootertext":
                                loginfootertext = (string)DB.ExecuteScalar("Select loginfootertext from TsysCustomLayout");
                                break;
                            case "loginfootertextcolor":
                                loginfootertextcolor = (string)DB.ExecuteScalar("Select loginfootertextcolor from TsysCustomLayout");
                                break;
                            case "loginfooterheight":
                                loginfooterheight = (int)DB.ExecuteScalar("Select loginfooterheight from TsysCustomLayout");
                                break;
                            case "loginfooterimg":
                                loginfooterimg = (string)DB.ExecuteScalar("Select loginfooterimg from TsysCustomLayout");
                                break;
                            case "loginfootercolor":
                                loginfootercolor = (string)DB.ExecuteScalar("Select loginfootercolor from TsysCustomLayout");
                                break;
                            case "loginmessage":
                                string oldVal = (string)DB.ExecuteScalar("Select loginmessage from TsysCustomLayout");
                                break;
                            case "loginmessagecolor":
                                loginmessagecolor = (string)DB.ExecuteScalar("Select loginmessagecolor from TsysCustomLayout");
                                break;
                            case "loginmessageposition":
                                loginmessageposition = (int)DB.ExecuteScalar("Select loginmessageposition from TsysCustomLayout");
                                break;
                        }
                        // Only the two free-text HTML fields, loginmessage and loginfootertext,
                        // pass through HtmlSanitizer before storage; every other value is stored
                        // as sent. The audit entries below log the raw request value.
                        string valueChange = ((name == "loginmessage" || name == "loginfootertext") ? Vereyon.Web.HtmlSanitizer.SanitizeHtml(currentContext.Request["value"]) : currentContext.Request["value"]);
                        string str2 = "UPDATE TsysCustomLayout SET " + name + " = @p1";
                        IDbDataParameter[] dbParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", valueChange) };
                        DB.ExecuteDataset(str2, dbParams);
                        // Logs old and new values per column; the login message is logged without
                        // its values.
                        switch (currentContext.Request["name"])
                        {
                            case "loginlogo":
                                AuditLog.Log(1, "Altered header logo. (Custom login page layout)", (object)loginlogo, (object)currentContext.Request["value"], User.Current());
                                break;
                            case "loginheaderheight":
                                AuditLog.Log(1, "Altered header heigth. (Custom login page layout)", (object)loginheaderheight, (object)currentContext.Request["value"], User.Current());
                                break;
                            case "loginheaderimg":
                                AuditLog.Log(1, "Altered header image. (Custom login page layout)", (object)loginheaderimg, (object)currentContext.Request["value"], User.Current());
                                break;
                            case "loginheadercolor":
                                AuditLog.Log(1, "Altered header color. (Custom login page layout)", (object)loginheadercolor, (object)currentContext.Request["value"], User.Current());
                                break;
                            case "loginfootertext":
                                AuditLog.Log(1, "Altered footer text. (Custom login page layout)", (object)loginfootertext, (object)currentContext.Request["value"], User.Current());
                                break;
                            case "loginfootertextcolor":
                                AuditLog.Log(1, "Altered footer text color. (Custom login page layout)", (object)loginfootertextcolor, (object)currentContext.Request["value"], User.Current());
                                break;
                            case "loginfooterheight":
                                AuditLog.Log(1, "Altered footer height. (Custom login page layout)", (object)loginfooterheight, (object)currentContext.Request["value"], User.Current());
                                break;
                            case "loginfooterimg":
                                AuditLog.Log(1, "Altered footer image. (Custom login page layout)", (object)loginfooterimg, (object)currentContext.Request["value"], User.Current());
                                break;
                            case "loginfootercolor":
                                AuditLog.Log(1, "Altered footer color. (Custom login page layout)", (object)loginfootercolor, (object)currentContext.Request["value"], User.Current());
                                break;
                            case "loginmessage":
                                AuditLog.Log(1, "Altered login message. (Custom login page layout)", User.Current());
                                break;
                            case "loginmessagecolor":
                                AuditLog.Log(1, "Altered login message text color. (Custom login page layout)", (object)loginmessagecolor, (object)currentContext.Request["value"], User.Current());
                                break;
                            case "loginmessageposition":
                                string oldPos, newPos;
                                oldPos = newPos = "";
                                // Position 1 maps to "Top" and every other value to "Bottom", for
                                // both the new value and the stored one, so the audit shows
                                // readable labels.
                                if (int.Parse(currentContext.Request["value"]) == 1)
                                {
                                    newPos = "Top";
                                }
                                else
                                {
                                    newPos = "Bottom";
                                }

                                if (loginmessageposition == 1)
                                {
                                    oldPos = "Top";
                                }
                                else
                                {
                                    oldPos = "Bottom";
                                }
                                AuditLog.Log(1, "Altered login message position. (Custom login page layout)", (object)oldPos, (object)newPos, User.Current());
                                break;
                        }
                    }
                    // Reads back the table's first row after the update, so the response reflects
                    // what is stored now, including sanitising. An empty table makes Rows[0]
                    // throw, and the catch reports it.
                    DataRow row = DB.ExecuteDataset("SELECT * FROM TsysCustomLayout", true).Rows[0];
                    // Fixed-order array the client depends on: the logo and image fields are
                    // URL-encoded, the three show flags become "1" or "0" at the end, and
                    // loginmessageposition is not included.
                    jro.AddedRows.Add(new string[] { HttpUtility.UrlEncode(row["loginlogo"].ToString()), row["loginheaderheight"].ToString(), HttpUtility.UrlEncode(row["loginheaderimg"].ToString()), row["loginheadercolor"].ToString(), row["loginfootertext"].ToString(), row["loginfootertextcolor"].ToString(), row["loginfooterheight"].ToString(), HttpUtility.UrlEncode(row["loginfooterimg"].ToString()), row["loginfootercolor"].ToString(), row["loginmessage"].ToString(), row["loginmessagecolor"].ToString(), ((bool)row["showloginmessage"]) ? "1" : "0", ((bool)row["showloginheader"]) ? "1" : "0", ((bool)row["showloginfooter"]) ? "1" : "0" });
                }
                catch (Exception ex)
                {
                    // This catch writes nothing to the error log file; only the message reaches
                    // the client.
                    jro.Error = true;
                    jro.Emsg = ex.Message;
                }
                page.Response.Write(jro.GetJson());
            }
            else if (currentContext.Request["action"] == "toggleHttps" )
            {
                var value = bool.Parse(currentContext.Request["value"]);

                var str = "UPDATE tsysconfig SET ForceHttps = @value";
                IDbDataParameter[] dbParams = new IDbDataParameter[] { DB.NewDBParameter("@value", value) };
                DB.ExecuteNonQuery(str, dbParams);
            }
            else if (currentContext.Request["action"] == "clearwebsiteaccess" )
            {
                var jsResponse = new JsReturnObject();
                try
                {
                    // The old value is read before the update so the audit entry can record it; a
                    // null scalar makes ToString throw, which is caught and reported.
                    string oldGroups = DB.ExecuteScalar("SELECT TOP 1 WebsiteAccess FROM tsysConfig").ToString();
                    DB.ExecuteNonQuery("UPDATE tsysConfig SET WebsiteAccess = NULL");
                    AuditLog.Log(1, "Cleared website access. (Webserver security)", (object)oldGroups, (object)"", User.Current());
                }
                catch (Exception ex)
                {
                    jsResponse.Error = true;
                    jsResponse.Emsg = ex.Message;
                }
                page.Response.Write(jsResponse.GetJson());
            }
            else if (currentContext.Request["action"] == "changewebsiteaccess" )
            {
                // The change is applied only on a postback; any other request with this action
                // gets no response body.
                if (page.IsPostBack)
                {
                    var jsResponse = new JsReturnObject();
                    try
                    {
                        string oldGroups = DB.ExecuteScalar("SELECT TOP 1 WebsiteAccess FROM tsysConfig").ToString();
                        const string cmdText = "UPDATE tsysConfig SET WebsiteAccess = @groups";
                        // The comma-separated list is stored exactly as sent. Only the echo below
                        // drops empty entries: "A,,B" is stored as "A,,B" and returned as the rows
                        // "A" and "B".
                        IDbDataParameter[] parameters = new IDbDataParameter[]{DB.NewDBParameter("@groups", (object)currentContext.Request["selectedgroups"])};
                        DB.ExecuteNonQuery(cmdText, parameters);
                        foreach (var group in currentContext.Request["selectedgroups"].Split(new[] {","}, StringSplitOptions.RemoveEmptyEntries))
                        {
                            // Each group name is HTML-encoded before it is sent back, so the
                            // client can insert it into markup as plain text.
                            jsResponse.AddedRows.Add(new[]{HttpUtility.HtmlEncode(group)});
                        }

                        AuditLog.Log(1, "Altered website access. (Webserver security)", (object)oldGroups, (object)currentContext.Request["selectedgroups"], User.Current());
                    }
                    catch (Exception ex)
                    {
                        jsResponse.Error = true;
                        jsResponse.Emsg = ex.Message;
                    }
                    page.Response.Write(jsResponse.GetJson());
                }
            }
            else if (currentContext.Request["action"] == "refreshadgroups" )
            {
                var jsResponse = new JsReturnObject();
                try
                {
                    HelpdeskActions.SetADDomains();
                }
                catch (Exception ex)
                {
                    jsResponse.Error = true;
                    jsResponse.Emsg = ex.Message;
                }
                page.Response.Write(jsResponse.GetJson());
            }
        }
    }
}
