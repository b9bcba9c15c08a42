/*
 * Serves the user actions and allowed administrators configuration page. After the permission
 * check, Load routes non-postback requests and postbacks to different handlers by the action
 * value. Handlers read request fields, change tsysuseractions or tsysadmins through parameterized
 * DB calls and write an AuditLog entry. The inline-edit and add handlers answer with
 * JsReturnObject JSON, while the others write no body. User action rows are addressed by
 * Description and admin rows by numeric ID. getallowedadmins alone fills the caller's ref values,
 * with one 100-row page of admins and the total match count.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using System.Xml.Xsl;
using HtmlAgilityPack;
using GARTATRO.WS.Exclude;
using GARTATRO.Models;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    public static class UserpagesActions
    {
        /// <summary>
        /// The two add actions are honored only on postback, and all other actions only when the
        /// page is not a postback. The same action name sent in the other mode does nothing.
        /// dsAdmins and count keep the caller's values unless action is getallowedadmins.
        /// </summary>
        public static void Load(Object sender, EventArgs e, ref DataTable dsAdmins, ref int count)
        {
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            User.Current().CheckRoleRedirect(Permission.EditConfiguration);

            if (!page.IsPostBack)
            {
                switch (context.Request["action"])
                {
                    case "editTsysuseractions":
                        editTsysuseractions();
                        break;
                    case "editallowedadmin":
                        editallowedadmin();
                        break;
                    case "CHKeditTsysuseractions":
                        CHKeditTsysuseractions();
                        break;
                    case "delTsysuseractions":
                        delTsysuseractions();
                        break;
                    case "SELECTeditTsysuseractions":
                        SELECTeditTsysuseractions();
                        break;
                    case "getallowedadmins":
                        getallowedadmins(ref dsAdmins, ref count);
                        break;
                    case "deladmin":
                        deladmin();
                        break;
                }
            }
            else
            {
                switch (context.Request["action"])
                {
                    case "actallowedadminadd":
                        actallowedadminadd();
                        break;
                    case "adduseraction":
                        adduseraction();
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the icon on every row with this Description. If no row matches, nothing changes,
        /// but the audit entry is still written.
        /// </summary>
        private static void SELECTeditTsysuseractions()
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;

            string Description = context.Request["Description"];
            string icon = context.Request["Icon"];
            DB.ExecuteNonQuery("UPDATE tsysuseractions SET Icon=@p1 WHERE Description=@p2", DB.NewDBParameter("@p1", icon),DB.NewDBParameter("@p2",Description));
            AuditLog.Log(1, "Altered Icon of user action: '" + Description + "'. (User actions)", User.Current());
        }

        private static void deladmin()
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;

            // int.Parse throws on a missing or non-numeric IDdom, and this method does not catch
            // it.
            int IDdom = int.Parse(context.Request["IDdom"]);
            // The name is read before the DELETE so the audit entry can name the removed
            // administrator.
            string sAdmin = (string)DB.ExecuteScalar("Select adminname from tsysadmins where ID=@p1", DB.NewDBParameter("@p1", IDdom));
            DB.ExecuteNonQuery("DELETE FROM tsysadmins WHERE ID=@p1", DB.NewDBParameter("@p1", IDdom));
            AuditLog.Log(3, "Deleted administrator with name: '" + sAdmin + "'. (Allowed administrators)", User.Current());
        }

        private static void delTsysuseractions()
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;

            string Description = context.Request["Description"];
            DB.ExecuteNonQuery("DELETE FROM tsysuseractions WHERE Description=@p1", DB.NewDBParameter("@p1", Description));
            AuditLog.Log(3, "Deleted user action: '" + Description + "'. (User actions)", User.Current());
        }

        /// <summary>
        /// Handles one checkbox per request, checked in the order confirmation, advanced, enabled.
        /// Each branch reads and audit-logs the old value, then the shared UPDATE at the end stores
        /// 1 or 0. Any value other than "1" stores 0. A value like "true" gives chkval 0, but
        /// int.Parse in the audit call then throws, so the update never runs.
        /// </summary>
        private static void CHKeditTsysuseractions()
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;

            string Description = context.Request["Description"];
            int chkval = 0;
            string sqlQuery = "";
            if (context.Request["confirmation"] != null)
            {
                sqlQuery = "UPDATE tsysuseractions SET confirmation=@p1 WHERE Description=@p2";
                chkval = context.Request["confirmation"] == "1" ? 1 : 0;

                // Confirmation and Enabled cast the stored value straight to bool. Advanced,
                // below, first maps DBNull to false so a null column still logs a boolean.
                bool oldval = (bool)DB.ExecuteScalar("Select Confirmation from tsysuseractions where Description = @description",
                                                   DB.NewDBParameter("@description", Description));

                AuditLog.Log(1, "Altered 'Confirmation' checkbox in user actions table, row '" + Description + "'. (User actions)", oldval, Convert.ToBoolean(int.Parse(context.Request["confirmation"])), User.Current(), "checkbox");
            }
            else if (context.Request["advanced"] != null)
            {
                sqlQuery = "UPDATE tsysuseractions SET Advanced=@p1 WHERE Description=@p2";
                chkval = context.Request["advanced"] == "1" ? 1 : 0;

                object oldval = DB.ExecuteScalar("Select advanced from tsysuseractions where Description = @description",
                                                   DB.NewDBParameter("@description", Description));
                
                if (oldval == DBNull.Value)
                    oldval = false;

                AuditLog.Log(1, "Altered 'Advanced' checkbox in user actions table, row '" + Description + "'. (User actions)", oldval, Convert.ToBoolean(int.Parse(context.Request["advanced"])), User.Current(), "checkbox");
            }
            else if (context.Request["enabled"] != null)
            {
                sqlQuery = "UPDATE tsysuseractions SET enabled=@p1 WHERE Description=@p2";
                chkval = context.Request["enabled"] == "1" ? 1 : 0;

                bool oldval = (bool)DB.ExecuteScalar("Select enabled from tsysuseractions where Description = @description",
                                                   DB.NewDBParameter("@description", Description));

                AuditLog.Log(1, "Altered 'Enabled' checkbox in user actions table, row '" + Description + "'. (User actions)", oldval, Convert.ToBoolean(int.Parse(context.Request["enabled"])), User.Current(), "checkbox");
            }
            // When none of the three fields is sent, sqlQuery is still the empty string when this
            // runs.
            DB.ExecuteNonQuery(sqlQuery, DB.NewDBParameter("@p1", chkval), DB.NewDBParameter("@p2", Description));
        }

        /// <summary>
        /// Handles an inline edit of an admin row. The client may send AdminName and Domain, or
        /// only a single value that fills whichever field is missing. A request with only value
        /// writes that same text into both Domain and AdminName.
        /// </summary>
        private static void editallowedadmin()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            System.Web.HttpContext context = System.Web.HttpContext.Current;

            JsReturnObject ret = new JsReturnObject();

            string rowadmin = context.Request["AdminName"] ?? context.Request["value"];
            string rowdom = context.Request["Domain"] ?? context.Request["value"];

            try
            {
                // The parse is inside the try, so a bad IDdom comes back as an error reply instead
                // of an exception.
                int IDdom = int.Parse(context.Request["IDdom"]);
                
                DB.ExecuteNonQuery("UPDATE tsysadmins SET Domain=@p2,AdminName=@p3 WHERE ID=@p1",
                                   DB.NewDBParameter("@p1", IDdom),
                                   DB.NewDBParameter("@p2", rowdom),
                                   DB.NewDBParameter("@p3", rowadmin));

                // The edited cell echoes the sent value. Request keys are not case-sensitive, so
                // "domain" here reads the same field as "Domain" above. The audit names that
                // domain when present, else the original value.
                ret.AddedRows.Add( new[] { context.Request["value"] });
                if (context.Request["domain"] == null)
                    AuditLog.Log(1, "Altered administrator '" + context.Request["originalvalue"] + "'. (Allowed administrators)", User.Current());
                else 
                    AuditLog.Log(1, "Altered administrator '" + context.Request["domain"] + "'. (Allowed administrators)", User.Current());
            }
            catch (Exception ex) 
            {
                // Failures here are not written to the error log. The client gets the message and
                // its original value back.
                ret.Error = true;
                ret.Emsg = ex.Message;
                ret.AddedRows.Add( new[] { context.Request["originalvalue"] });
            }

            page.Response.Write(ret.GetJson());
        }

        /// <summary>
        /// Updates one user action found by its current Description. With only value and
        /// originalvalue sent, originalDescription is originalvalue, and Description, Action and
        /// the sort order all come from value.
        /// </summary>
        private static void editTsysuseractions()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            System.Web.HttpContext context = System.Web.HttpContext.Current;

            JsReturnObject ret = new JsReturnObject();
            try
            {
                string originalDescription = context.Request["Description"] ?? context.Request["originalvalue"];
                string Description = context.Request["Description"] ?? context.Request["value"];
                string aAction = context.Request["aAction"] ?? context.Request["value"];
                int Sortorder = 1000;

                 // TryParse sets Sortorder to 0 when parsing fails, replacing the 1000 set above.
                 // For example, value "Run" stores sort order 0.
                 int.TryParse(context.Request["Sortorder"] ?? context.Request["value"], out Sortorder);

                DB.ExecuteNonQuery("UPDATE tsysuseractions SET Description=@p2,Action=@p3,sortorder=@p5 WHERE Description=@p1",
                                   DB.NewDBParameter("@p1", originalDescription),
                                   DB.NewDBParameter("@p2", Description),
                                   DB.NewDBParameter("@p3", aAction),
                                   DB.NewDBParameter("@p5", Sortorder));

                ret.AddedRows.Add( new[] { context.Request["value"] });
                AuditLog.Log(1, "Altered user action: '" + originalDescription + "'. (User actions)", User.Current());
            }
            catch (SqlException ex)
            {

                ret.AddedRows.Add( new[] { context.Request["originalvalue"] });

                ret.Error = true;
                // SQL Server errors 2601 and 2627 are reported as a duplicate Description. Any
                // other error is shown as its code and message. The same applies below to SQL
                // Server Compact native error 25016.
                if (ex.Errors[0].Number == 2601 | ex.Errors[0].Number == 2627)
                    ret.Emsg = "This Description already exists! \n Please enter a unique Description.";
                else
                    ret.Emsg = ex.ErrorCode + ": " + ex.Message;
            }
            catch (SqlCeException ex)
            {

                ret.AddedRows.Add( new[] { context.Request["originalvalue"] });

                ret.Error = true;
                if (ex.Errors[0].NativeError == 25016)
                    ret.Emsg = "This Description already exists! \n Please enter a unique Description.";
                else
                    ret.Emsg = ex.ErrorCode + ": " + ex.Message;
            }
            catch (Exception ex) 
            {
                 if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) 
                    ErrorLogging.LogToFile(ex);
                
                ret.Error = true;
                ret.Emsg = ex.Message;
                ret.AddedRows.Add( new[] { context.Request["originalvalue"] });
            }
            page.Response.Write(ret.GetJson());
        }

        /// <summary>
        /// Adds a user action from the postback form. Only an empty aAction skips everything,
        /// including the response. A missing aAction is null, not "", so it goes into the try.
        /// </summary>
        private static void adduseraction()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            System.Web.HttpContext context = System.Web.HttpContext.Current;

            JsReturnObject ret = new JsReturnObject();

            string aAction = context.Request["aAction"];
            string Description = context.Request["Description"];
            string icon = context.Request["Icon"];
            if (aAction != "")
            {
                try
                {
                    // A checkbox counts as set only when the form sends "on".
                    int Advanced = (context.Request["Advanced"] == "on" ? 1 : 0);
                    int Confirmation = (context.Request["Confirmation"] == "on" ? 1 : 0);
                    int Enabled = (context.Request["Enabled"] == "on" ? 1 : 0);
                    // A missing or non-numeric Sortorder throws here and is answered by the
                    // general catch.
                    int Sortorder = Int32.Parse(context.Request["Sortorder"]);

                    // The insert and the row reply happen only when the checksum over Description
                    // + aAction + Sortorder matches. For Description "Ping", aAction "ping.exe"
                    // and sort order 5, the checked text is "Pingping.exe5". A mismatch returns no
                    // row and no error.
                    if (General.ValidChecksum(context.Request["chksm"], Description + aAction + Sortorder))
                    {
                        DB.ExecuteDataset("INSERT INTO tsysuseractions(Action,Description,Icon,Sortorder,Advanced,Confirmation,Enabled) " + 
                                          "VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7)",
                                          DB.NewDBParameter("@p1", aAction),
                                          DB.NewDBParameter("@p2", Description),
                                          DB.NewDBParameter("@p3", icon),
                                          DB.NewDBParameter("@p4", Sortorder),
                                          DB.NewDBParameter("@p5", Advanced),
                                          DB.NewDBParameter("@p6", Confirmation),
                                          DB.NewDBParameter("@p7", Enabled));
                        
                        // Builds the icon dropdown for the new row from the files in ~/actions.
                        // Thumbs.db is skipped and the chosen icon is preselected. A missing
                        // folder gives an empty select.
                        string ret1 = "<select title='Icon' name='Icon'>";
                        DirectoryInfo info = new DirectoryInfo(context.Server.MapPath("~/actions"));
                        FileInfo[] files = info.Exists ? info.GetFiles() : new FileInfo[0];
                        foreach (FileInfo f in files)
                        {
                            if (f.Name != "Thumbs.db")
                            {
                                ret1 += "<option value='" + f.Name + "' ";
                                if (icon == f.Name)
                                    ret1 += "selected='selected' ";
                                ret1 += ">" + f.Name + "</option>";
                            }
                        }
                        ret1 += "</select>";

                        // Cells follow the table's column order: icon image, description, action,
                        // icon select, sort order, then the Enabled, Confirmation and Advanced
                        // checkboxes. Description, action and the icon path are HTML-encoded.
                        ret.AddedRows.Add( new[] { "<img width='16' height='16' src='" + General.PathPrefix() + "actions/" + HttpUtility.HtmlEncode(icon) + "'> ",
                                                    HttpUtility.HtmlEncode(Description),
                                                    HttpUtility.HtmlEncode(aAction),
                                                    ret1,
                                                    Sortorder.ToString(),
                                                    "<input type='checkbox' " + CheckedValue(Enabled) + " title='Enabled'/>",
                                                    "<input type='checkbox' " + CheckedValue(Confirmation) + " title='Confirmation'/>",
                                                    "<input type='checkbox' " + CheckedValue(Advanced) + " title='Advanced'/>" });
                    }
                    // This runs after the checksum block, so the addition is logged whether or not
                    // the checksum matched.
                    AuditLog.Log(2, "Added user action: '" + Description + "'. (User actions)", User.Current());
                }
                catch (SqlException ex)
                {
                    // Database failures return one blank cell, while other failures return
                    // originalvalue.
                    ret.AddedRows.Add( new[] { " " });

                    ret.Error = true;
                    if (ex.Errors[0].Number == 2601 | ex.Errors[0].Number == 2627)
                        ret.Emsg = "This Description already exists! \n Please enter a unique Description.";
                    else
                        ret.Emsg = ex.ErrorCode + ": " + ex.Message;
                }
                catch (SqlCeException ex)
                {
                    ret.AddedRows.Add( new[] { " " });

                    ret.Error = true;
                    if (ex.Errors[0].NativeError == 25016)
                        ret.Emsg = "This Description already exists! \n Please enter a unique Description.";
                    else
                        ret.Emsg = ex.ErrorCode + ": " + ex.Message;
                }
                catch (Exception ex) {
                     if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) 
                    ErrorLogging.LogToFile(ex);
                    
                    ret.Error = true;
                    ret.Emsg = ex.Message;
                    ret.AddedRows.Add( new[] { context.Request["originalvalue"] });
                }
                page.Response.Write(ret.GetJson());
            }
        }

        /// <summary>
        /// Adds an allowed administrator when id is missing or "0", and otherwise updates the row
        /// with that id. Both paths run only if the checksum over aDomain + aAdminName matches.
        /// </summary>
        private static void actallowedadminadd()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            System.Web.HttpContext context = System.Web.HttpContext.Current;

            JsReturnObject ret = new JsReturnObject();

            string aAdminName = context.Request["AdminName"];
            string aDomain = context.Request["Domain"];
            DataTable dtlogAdmin = new DataTable();

            // An empty field skips everything, including the response and the audit entry. Missing
            // fields are null and pass this test.
            if (aAdminName != "" && aDomain != "")
            {
                
                try
                {
                    if (General.ValidChecksum(context.Request["chksm"], aDomain + aAdminName))
                    {
                        if ((context.Request["id"] ?? "0") == "0")
                        {
                            DB.ExecuteNonQuery("INSERT INTO tsysadmins (Domain,AdminName) VALUES(@p1,@p2)",
                                               DB.NewDBParameter("@p1", aDomain),
                                               DB.NewDBParameter("@p2", aAdminName));
                            
                        }
                        else
                        {
                            // On update the old row is read first so the audit entry can show the
                            // previous Domain\AdminName.
                            dtlogAdmin = DB.ExecuteDataset("SELECT * FROM tsysadmins WHERE ID = @ID",
                                                  DB.NewDBParameter("@ID", context.Request["id"]));


                            DB.ExecuteNonQuery("UPDATE tsysadmins SET Domain = @domain, AdminName = @adminname WHERE ID = @ID",
                                   DB.NewDBParameter("@domain", aDomain),
                                   DB.NewDBParameter("@adminname", aAdminName),
                                   DB.NewDBParameter("@ID", context.Request["id"]));
                        }
                    }
                }
                catch (Exception ex)
                {
                    ret.Error = true;
                    ret.Emsg = ex.Message;
                    ret.AddedRows.Add( new[] { context.Request["originalvalue"] });
                }
                // The response is written before the audit entry. The entry is logged even when
                // the checksum failed or the database call threw.
                page.Response.Write(ret.GetJson());

                // Type 2 goes with "Added" and 1 with "Altered", as in the other handlers. For an
                // add, the old value is empty and the new value is e.g. "LAB\ops" for Domain "LAB"
                // and AdminName "ops".
                int type = (context.Request["id"] ?? "0") == "0" ? 2 : 1;
                AuditLog.Log(type, ((context.Request["id"] ?? "0") == "0" ? "Added" : "Altered") + 
                                                                " administrator with domain: '" + aDomain + 
                                                                "' and name: '" + aAdminName + "'. (Allowed administrators)",
                                                               (dtlogAdmin.Rows.Count > 0 ? dtlogAdmin.Rows[0]["Domain"] + @"\" + dtlogAdmin.Rows[0]["AdminName"] : ""),
                                                               (aDomain + @"\" + aAdminName), 
                                                                User.Current());
            }
        }

        /// <summary>
        /// Only 1 yields the checked attribute. Every other number yields an empty string.
        /// </summary>
        private static string CheckedValue(int x)
        {
            if (x == 1)
                return "checked='checked'";
            return "";
        }

        /// <summary>
        /// Filters tsysadmins by substring on Domain and AdminName, then returns one 100-row page
        /// and the total match count. Both filters are wrapped in %, so a missing filter matches
        /// every row. Any % or _ the user types also acts as a LIKE wildcard.
        /// </summary>
        private static void getallowedadmins(ref DataTable dsAdmins, ref int count)
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;

            string dom = "%" + (context.Request["dom"] ?? "") + "%";
            string name = "%" + (context.Request["name"] ?? "") + "%";
            // Only "desc", in any case, sorts descending; anything else, including a missing
            // value, sorts ascending. The direction and column are the only parts joined into the
            // SQL text, and both come from fixed strings.
            string order = string.Equals(context.Request["order"], "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
            string orderby;
            // A missing page means 0. Page * 100 and 100 are passed with the query, so page 2
            // sends 200 and 100.
            int Page = int.Parse(context.Request["page"] ?? "0");

            // Sort "3" orders by AdminName. Every other value, including none, orders by Domain.
            switch (context.Request["sort"])
            {
                case "3":
                    orderby = "AdminName " + order;
                    break;
                default:
                    orderby = "Domain " + order;
                    break;
            }

            // The count uses the same filters as the page query, so it is the total across all
            // pages.
            count = int.Parse(DB.ExecuteScalar("SELECT COUNT(ID) FROM tsysadmins WHERE Domain LIKE @domain AND AdminName LIKE @adminname",
                                               DB.NewDBParameter("@domain", dom),
                                               DB.NewDBParameter("@adminname", name)).ToString());
            dsAdmins = DB.ExecuteDataset("SELECT * FROM " +
                           "tsysadmins WHERE Domain LIKE @domain AND AdminName LIKE @adminname " +
                           "ORDER BY " + orderby, Page * 100, 100,
                           DB.NewDBParameter("@domain", dom),
                           DB.NewDBParameter("@adminname", name));
        }
    }

}
