/*
 * Lists user accounts that are not yet helpdesk users, imports chosen ones into htblusers, and
 * seeds a user's default ticket filters. LocalUsersFilter reads enabled local Windows accounts
 * through WMI, and ADUsersFilter reads directory users from tblADusers; both drop accounts already
 * in htblusers, matching on username plus domain. GetADUsers returns one searchable, paged JSON
 * slice of those directory users for one domain. AddUsers takes "user|||domain" entries, checks
 * all of them before inserting any, then inserts each one, fills it from directory data and
 * refreshes it. AddDefaultCustomerFilters rebuilds five named ticket filters for a user and stores
 * their saved JSON forms. Request values come from HttpContext.Current, and responses are written
 * as JSON through JsReturnObject.
 */
using System.Collections.Generic;
using System.Data;
using System.Management;
using System.Web.UI;
using GARTATRO.WS;
using GARTATRO.WS.Exclude;
using Newtonsoft.Json;
using GARTATRO.Exceptions;
using GARTATRO.Controllers;
using GARTATRO.Models;

using System.Web;
using System.Globalization;
using System;
using HtmlAgilityPack;
using System.DirectoryServices.ActiveDirectory;

namespace GARTATRO.CF
{
    public partial class HelpdeskUsersActions
    {

        /// <summary>
        /// Builds the list of enabled local accounts that are not yet helpdesk users and hands it
        /// back through the ref parameter.
        /// </summary>
        private static void LocalUsersFilter(ref DataTable users)
        {
            HttpContext context = HttpContext.Current;
            
            // The WQL condition keeps only accounts that are local to this machine and not
            // disabled.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select Caption,Domain,Name from win32_UserAccount WHERE LocalAccount=True AND Disabled = False"))
            {
                using (ManagementObjectCollection localaccounts = searcher.Get())
                {
                    // Any table the caller passed in is replaced. The five columns match the
                    // columns ADUsersFilter selects, so callers can treat local and directory
                    // results the same way.
                    users = new DataTable();
                    users.Columns.Add("Name");
                    users.Columns.Add("Username");
                    users.Columns.Add("UserDomain");
                    users.Columns.Add("UPN");
                    users.Columns.Add("Displayname");

                    DataTable existingusers = new DataTable();
                    // For "addlocalagents", only users joined to an htblagents row count as
                    // existing, so a local user who is not yet an agent is still offered. For
                    // every other action, any htblusers row excludes the account.
                    if (context.Request["action"] == "addlocalagents")
                    {
                        existingusers = DB.ExecuteDataset("SELECT  DISTINCT htblusers.username, htblusers.userdomain FROM htblusers RIGHT OUTER JOIN htblagents on htblagents.userid = htblusers.userid");
                    }
                    else
                    {
                        existingusers = DB.ExecuteDataset("SELECT  DISTINCT htblusers.username, htblusers.userdomain FROM htblusers");
                    }

                    foreach (ManagementObject user in localaccounts)
                    {
                        bool found = true;
                        // A linear scan compares username and domain without regard to case. The
                        // cost grows with local accounts times existing rows.
                        foreach (DataRow existinguser in existingusers.Rows)
                        {
                            if (existinguser["username"].ToString().ToLower() == user["Name"].ToString().ToLower() && existinguser["userdomain"].ToString().ToLower() == user["Domain"].ToString().ToLower())
                            {
                                // Despite its name, found turns false when the account is already
                                // present, and the account is then skipped.
                                found = false;
                                break;
                            }
                        }
                        if (found)
                        {
                            // Local accounts have no UPN, so that column is empty, and Name fills
                            // Name, Username and Displayname. Example: account "svc" in domain
                            // "HOST" becomes the row ("svc", "svc", "HOST", "", "svc").
                            users.Rows.Add(user["Name"], user["Name"], user["Domain"], "", user["Name"]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// doms always receives the distinct directory domains in sorted order. users is replaced
        /// only when at least one domain exists; otherwise it keeps whatever the caller passed.
        /// </summary>
        private static void ADUsersFilter(ref DataTable users, ref DataTable doms)
        {
            doms = DB.ExecuteDataset("SELECT DISTINCT Userdomain FROM tblADusers ORDER BY Userdomain");
            if (doms.Rows.Count > 0)
            {
                // Only the first domain alphabetically is loaded here. The left join with "userid
                // is null" keeps directory users that have no htblusers row with the same username
                // and domain.
                users =
                    DB.ExecuteDataset(
                        @"SELECT tblADusers.Name, tblADusers.Username, tblADusers.Userdomain, tblADusers.UPN, tblADusers.Displayname 
                                        FROM tblADusers
                                        left join htblUsers on htblUsers.username = tblADusers.Username and htblUsers.userdomain = tblADusers.Userdomain 
                                        WHERE htblUsers.userid is null AND tblADusers.Userdomain = @dom ORDER BY tblADusers.Displayname", DB.NewDBParameter("@dom", doms.Rows[0]["Userdomain"]));
            }
        }

        private static void GetADUsers()
        {
            HttpContext context = HttpContext.Current;

            try
            {
                // A missing username becomes an empty string, and that leaves out the LIKE clause
                // below.
                string filterUsername = context.Request["username"] ?? "";
                int page = 0;
                // TryParse leaves page at 0 when the value is missing or not a number. Int32.Parse
                // on "display" throws in that case, and the catch below turns it into a 500.
                Int32.TryParse(context.Request["page"], out page);
                int displayNumber = Int32.Parse(context.Request["display"]);
                // The search matches the text "Displayname (DomainUsername)". No separator is
                // added between domain and username. Example: Displayname "Ann Lee", domain
                // "CORP", username "alee" gives "Ann Lee (CORPalee)", so a search for "Lee"
                // matches. The coalesce calls keep one null column from turning the whole string
                // null.
                string usernameFilter = !string.IsNullOrWhiteSpace(filterUsername) ? @"AND coalesce(tblADusers.Displayname, '') + ' (' + coalesce(tblADusers.Userdomain, '') + '' + coalesce(tblADusers.Username, '') + ')' LIKE @unm": "";

                // The count uses the same join and conditions as the page query, so Amount is the
                // total number of matches across all pages. @unm is passed even when the clause
                // that uses it is absent.
                DataTable count = DB.ExecuteDataset(@"SELECT COUNT(Name) AS count FROM ( SELECT tblADusers.Name, tblADusers.Username, tblADusers.Userdomain, tblADusers.UPN, tblADusers.Displayname 
                                                            FROM tblADusers
                                                            left join htblUsers on htblUsers.username = tblADusers.Username and htblUsers.userdomain = tblADusers.Userdomain 
                                                            WHERE htblUsers.userid is null " + usernameFilter + " AND tblADusers.Userdomain = @dom) AS derivedtbl_1", DB.NewDBParameter("@unm", "%" + filterUsername + "%"), DB.NewDBParameter("@dom", context.Request["dom"]));
                int amount = Int32.Parse(count.Rows[0][0].ToString());
                

                // The integer argument is (page - 1) * display, floored at 0. Example: page 3 with
                // display 25 gives 50, and page 0 or 1 gives 0. displayNumber follows it, ahead of
                // the parameters.
                DataTable users = DB.ExecuteDataset(@"SELECT tblADusers.Name, tblADusers.Username, tblADusers.Userdomain, tblADusers.UPN, tblADusers.Displayname 
                                                    FROM tblADusers
                                                    left join htblUsers on htblUsers.username = tblADusers.Username and htblUsers.userdomain = tblADusers.Userdomain 
                                                    WHERE htblUsers.userid is null " + usernameFilter + @" AND tblADusers.Userdomain = @dom  ORDER BY tblADusers.Displayname", (page - 1) * displayNumber > 0 ? (page - 1) * displayNumber : 0, displayNumber, DB.NewDBParameter("@unm", "%" + filterUsername + "%"), DB.NewDBParameter("@dom", context.Request["dom"]));

                List<string[]> addednodes = new List<string[]>();
                foreach (DataRow row in users.Rows)
                {
                    // Every cell is HTML-encoded, so names and descriptions reach the client as
                    // text rather than markup.
                    string[] row2 = new string[users.Columns.Count];
                    for (int i = 0; i < users.Columns.Count; i++)
                    {
                        row2[i] = HttpUtility.HtmlEncode(row[i].ToString());
                    }
                    addednodes.Add(row2);
                }

                JsReturnObject jsrp = new JsReturnObject();
                jsrp.ReturnValues.Add("Amount", amount);
                jsrp.ReturnValues.Add("Values", addednodes);
                jsrp.ReturnValues.Add("Page", page);
                jsrp.ReturnValues.Add("DisplayNumber", displayNumber);
                // PageCount rounds up. Example: 51 matches at 25 per page gives 3 pages.
                jsrp.ReturnValues.Add("PageCount",Math.Ceiling((double)amount / (double)displayNumber));

                // The response is cleared first, so the JSON is the only body.
                context.Response.Clear();
                context.Response.Write(jsrp.GetJson());
            }
            catch (Exception ex)
            {
                // Any failure, including bad "display" input or a database error, returns status
                // 500 with the exception message as a plain-text body.
                context.Response.StatusCode = 500;
                context.Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Works in two passes over the selection. The first pass only collects conflicts. The
        /// second pass runs only if no conflict was found, and it inserts and fills each user.
        /// </summary>
        private static void AddUsers()
        {
            string[] buf;
            string username;
            int userid;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsrp = new JsReturnObject();

            // The current handler is cast to Page because the final JSON is written through
            // page.Response, on success and on error alike.
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                // "userSelect" is a comma-separated list of "user|||domain" entries. If the value
                // is missing, the call throws inside the try and is reported as an error.
                string[] s = context.Request["userSelect"].ToString(CultureInfo.InvariantCulture).Split(',');
                int defaultlanguage = TranslationController.GetDefaultLanguage().Id;
                List<string> warnings = new List<string>();
                for (int i = 0; i < s.Length; i++)
                {
                    // An entry without "|||" makes index [1] throw, so a malformed entry stops the
                    // request during the check pass, before any insert.
                    string user = s[i].Split(new[] {"|||"}, StringSplitOptions.None)[0];
                    string domain = s[i].Split(new[] { "|||" }, StringSplitOptions.None)[1];

                    DataTable querytable = DB.ExecuteDataset("SELECT Displayname, Email, UPN, Description, Telephone, Fax, Mobile, Company, Department, Street, Zip, City, Country FROM tblADusers WHERE Username=@unm AND Userdomain=@dom", DB.NewDBParameter("@unm", user), DB.NewDBParameter("@dom", domain));

                    // The username-plus-domain match against htblusers is what flags a duplicate.
                    // The conflict is recorded rather than thrown, so every entry still gets
                    // checked.
                    if (DB.ExecuteDataset("SELECT * FROM htblusers WHERE htblusers.userdomain = @userdomain AND htblusers.username = @username", DB.NewDBParameter("@userdomain", domain), DB.NewDBParameter("@username", user)).Rows.Count > 0)
                    {
                        warnings.Add("This user is already created ("+s[i]+").");
                    }

                    if (querytable.Rows.Count > 0)
                    {
                        // A directory email that is already an address of a helpdesk mail account
                        // is also reported as a conflict.
                        if (DB.ExecuteDataset("SELECT accountid FROM htblemailaccounts WHERE address = @address", DB.NewDBParameter("@address", querytable.Rows[0]["Email"])).Rows.Count > 0)
                        {
                            warnings.Add("This user's email is already used for a helpdesk email account ("+s[i]+")!");
                        }
                    }
                }

                // If any warning exists, nothing is inserted. All conflicts go back together as
                // one HTML list.
                if (warnings.Count > 0)
                {
                    // CustomException marks this as a validation result; the catch below skips
                    // file logging for it.
                    throw new CustomException("<ul><li>" + string.Join("</li><li>", warnings) + "</li></ul>", "");
                }

                // The second pass splits each entry and reads its directory row again; nothing is
                // carried over from the first pass.
                for (int i = 0; i < s.Length; i++)
                {
                    string user = s[i].Split(new[] { "|||" }, StringSplitOptions.None)[0];
                    string domain = s[i].Split(new[] { "|||" }, StringSplitOptions.None)[1];

                    DataTable querytable = DB.ExecuteDataset("SELECT Displayname, Email, UPN, Description, Telephone, Fax, Mobile, Company, Department, Street, Zip, City, Country FROM tblADusers WHERE Username=@unm AND Userdomain=@dom", DB.NewDBParameter("@unm", user), DB.NewDBParameter("@dom", domain));
                    if (context.Request["action"] == "addlocalclients")
                    {
                        DB.ExecuteInsert("INSERT INTO htblusers(username, userdomain, name, language) VALUES(@p1,@p2,@p3,@language)", out userid, DB.NewDBParameter("@p1", user), DB.NewDBParameter("@p2", domain), DB.NewDBParameter("@p3", user), DB.NewDBParameter("@language", defaultlanguage));
                    }
                    else
                    { 
                        DB.ExecuteInsert("INSERT INTO htblusers(username, userdomain, name, language) VALUES(@p1,@p2,@p3,@language)", out userid, DB.NewDBParameter("@p1", user), DB.NewDBParameter("@p2", domain), DB.NewDBParameter("@p3", domain + "\\" + user), DB.NewDBParameter("@language", defaultlanguage));
                    }

                    // When the account has a tblADusers row, its details overwrite the name set by
                    // the insert.
                    if (querytable.Rows.Count > 0)
                    {
                        // Displayname is used only when it is neither DBNull nor empty; otherwise
                        // the username is used. The (string) cast expects a string column.
                        if (querytable.Rows[0]["Displayname"] != DBNull.Value && (string) querytable.Rows[0]["Displayname"] != "")
                        {
                            username = (string) querytable.Rows[0]["Displayname"];
                        }                           
                        else
                        {
                            username = user;
                        }
                        string email = querytable.Rows[0]["Email"].ToString();
                        // If any htblusers row already has this email, the email is blanked, and
                        // the "email = @p1" part is left out of the UPDATE. The insert above sets
                        // no email, so the new row is not itself the match.
                        if (DB.ExecuteDataset("SELECT userid FROM htblusers WHERE email = @email", DB.NewDBParameter("@email", email)).Rows.Count > 0)
                        {
                            email = "";
                        }
                        // The address is Street, Zip and City joined with spaces. DBNull values
                        // turn into empty strings in the concatenation. Example: "Main St 1",
                        // "1000", "Town" gives "Main St 1 1000 Town".
                        DB.ExecuteNonQuery(
                            "UPDATE htblusers SET name = @p0" + (string.IsNullOrEmpty(email) ? "" : ", email = @p1") + @", upn = @p2, description = @p3, telephone = @p4, fax = @p5, mobile = @p6, company = @p7, department = @p8, address = @p9 WHERE userid = @p10",
                            DB.NewDBParameter("@p0", username),
                            DB.NewDBParameter("@p1", querytable.Rows[0]["Email"]),
                            DB.NewDBParameter("@p2", querytable.Rows[0]["UPN"]),
                            DB.NewDBParameter("@p3", querytable.Rows[0]["Description"]),
                            DB.NewDBParameter("@p4", querytable.Rows[0]["Telephone"]),
                            DB.NewDBParameter("@p5", querytable.Rows[0]["Fax"]),
                            DB.NewDBParameter("@p6", querytable.Rows[0]["Mobile"]),
                            DB.NewDBParameter("@p7", querytable.Rows[0]["Company"]),
                            DB.NewDBParameter("@p8", querytable.Rows[0]["Department"]),
                            DB.NewDBParameter("@p9", querytable.Rows[0]["Street"] + " " + querytable.Rows[0]["Zip"] + " " + querytable.Rows[0]["City"]),
                            DB.NewDBParameter("@p10", userid));
                    }

                    // Runs for every inserted user, whether or not directory data was found.
                    ClientController.UpdateClient(userid);

                    PictureRenderer.ResetUserPictures(domain, user, userid);
                    // AddedRows gets one row of 13 empty strings for each user added.
                    buf = new[] {"", "", "", "", "", "", "", "", "", "", "", "", ""};
                    jsrp.AddedRows.Add(buf);
                    // Only "addadclients" and "addlocalclients" write an audit entry; other
                    // actions add users without one.
                    if (context.Request["action"] == "addadclients")
                    {
                        AuditLog.Log(2, "Added AD user: '" + user + "'. (Users)", user, User.Current());
                    }
                    else if (context.Request["action"] == "addlocalclients")
                    {
                        AuditLog.Log(2, "Added local user: '" + user + "'. (Users)", user, User.Current());
                    }
                }
            }
            catch (Exception ex)
            {
                // Validation conflicts raised as CustomException are not written to the error log
                // file; every other exception is.
                if (ex.GetType() != typeof (CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsrp.Error = true;
                jsrp.Emsg = ex.Message;
                // On error, the request's "originalvalue" is echoed back as the only added row,
                // after any rows added before the failure.
                jsrp.AddedRows.Add(new[] { context.Request["originalvalue"] });
                
            }
            page.Response.Clear();
            page.Response.Write(jsrp.GetJson());
        }

        /// <summary>
        /// Creates the five standard ticket filters for clientid, each with its state and column
        /// items, and stores one saved JSON definition per filter.
        /// </summary>
        internal static void AddDefaultCustomerFilters(int clientid)
        {
            // The session flag stops a nested or repeated call in the same session while a run is
            // in progress. It is cleared at the end of the method.
            if (HttpContext.Current.Session["addingstandardfilters"] == null)
            {
                HttpContext.Current.Session["addingstandardfilters"] = "1";

                JsReturnObject jsrp;
                string jsonbuilder;
                IDbDataParameter[] dbpfilterinsert;
                // Holds the new filter ids in a fixed order: All tickets, Assigned to me,
                // Unassigned, SLA overtime, Related to me. Both the item loop and the JSON blocks
                // rely on that order.
                int[] FilterID = new int[5];
                List<string> newcols;
                string neworderids;
                List<string[]> filterarray = new List<string[]>();

                // Each filter is deleted by title and user and then inserted again, so running
                // this again replaces the user's same-titled filters instead of adding duplicates.
                DB.ExecuteNonQuery("DELETE FROM htblcustomticketfilters WHERE title = @p1 AND userid = @p2",
                                   DB.NewDBParameter("@p1", "All tickets"), DB.NewDBParameter("@p2", clientid));
                DB.ExecuteInsert("INSERT htblcustomticketfilters (title, userid) VALUES ('All tickets', @p1)",
                                 out FilterID[0], DB.NewDBParameter("@p1", clientid));

                DB.ExecuteNonQuery("DELETE FROM htblcustomticketfilters WHERE title = @p1 AND userid = @p2",
                                   DB.NewDBParameter("@p1", "Assigned to me"), DB.NewDBParameter("@p2", clientid));
                DB.ExecuteInsert("INSERT htblcustomticketfilters (title, assigned, userid) VALUES ('Assigned to me', 1, @p1)",
                                 out FilterID[1], DB.NewDBParameter("@p1", clientid));

                DB.ExecuteNonQuery("DELETE FROM htblcustomticketfilters WHERE title = @p1 AND userid = @p2",
                                   DB.NewDBParameter("@p1", "Unassigned"), DB.NewDBParameter("@p2", clientid));
                DB.ExecuteInsert("INSERT htblcustomticketfilters (title, unassigned, userid) VALUES ('Unassigned', 1, @p1)",
                                 out FilterID[2], DB.NewDBParameter("@p1", clientid));

                DB.ExecuteNonQuery("DELETE FROM htblcustomticketfilters WHERE title = @p1 AND userid = @p2",
                                   DB.NewDBParameter("@p1", "SLA overtime"), DB.NewDBParameter("@p2", clientid));
                DB.ExecuteInsert(
                    "INSERT htblcustomticketfilters (title, slaovertime, userid) VALUES ('SLA overtime', 1, @p1)",
                    out FilterID[3], DB.NewDBParameter("@p1", clientid));

                DB.ExecuteNonQuery("DELETE FROM htblcustomticketfilters WHERE title = @p1 AND userid = @p2",
                                   DB.NewDBParameter("@p1", "Related to me"), DB.NewDBParameter("@p2", clientid));
                DB.ExecuteInsert(
                    "INSERT htblcustomticketfilters (title, related, userid) VALUES ('Related to me', 1, @p1)",
                    out FilterID[4], DB.NewDBParameter("@p1", clientid));

                newcols = new List<string>();
                // ReviewShownFields fills newcols with the column entries. Those entries are used
                // both as type-8 items and in the "8" JSON row.
                HelpdeskActions.ReviewShownFields(ref newcols, 0);

                // The column entries are joined with "|". Example: ["a", "b", "c"] gives "a|b|c".
                neworderids = "";
                foreach (string orderid in newcols)
                {
                    if (neworderids != "")
                    {
                        neworderids += "|";
                    }
                    neworderids += orderid;
                }

                // Each of the five filters gets a type-0 item for every cached state except
                // StateID 1, plus a type-8 item for every column entry.
                foreach (int filterid in FilterID)
                {
                    foreach (State state in StateController.GetClonedCachedStates().Values)
                    {
                        if (state.StateID != 1)
                        {
                            // A failed state-item insert is swallowed and the loop carries on.
                            // Because the Add below runs after the insert, that state is also left
                            // out of filterarray.
                            try
                            {
                                DB.ExecuteNonQuery(
                                    "INSERT htblcustomticketfilteritems (filterid, type, itemid) VALUES (@p1,@p2,@p3)", DB.NewDBParameter("@p1", filterid),
                                    DB.NewDBParameter("@p2", 0), DB.NewDBParameter("@p3", state.StateID));

                                // filterarray is filled only while the first filter is processed.
                                // It is then reused as the state rows for the other four saved
                                // definitions.
                                if (filterid == FilterID[0])
                                {
                                    filterarray.Add(new[] {"0", state.StateID.ToString()});
                                }
                            }
                            catch
                            {
                            }    
                        }                        
                    }

                    foreach (string s in newcols)
                    {
                        DB.ExecuteNonQuery(
                            "INSERT htblcustomticketfilteritems (filterid, [type], itemid) VALUES (@p1,@p2,@p3)", DB.NewDBParameter("@p1", filterid),
                            DB.NewDBParameter("@p2", 8), DB.NewDBParameter("@p3", s));
                    }
                }

                // The saved "All tickets" definition holds its header row and the columns row, but
                // not the state rows that the other four definitions include.
                jsrp = new JsReturnObject();
                jsrp.AddedRows.Add(new[]
                                       {
                                           FilterID[0].ToString(), "All tickets", "0", "", "", "False", "False", "False",
                                           "False", "False", "False", "100", "1", "asc", "1", "", "", "", "False", "False"
                                       });
                jsrp.AddedRows.Add(new[] { "8", neworderids });
                // Sort order 1 is used for both this definition and "Assigned to me"; the
                // remaining three use 2, 3 and 4.
                jsonbuilder = "INSERT htblsavedcustomfilters (userid, filterdata, sortorder, amount) VALUES (@p1,@p2,1,0)";

                dbpfilterinsert = new[] { DB.NewDBParameter("@p1", clientid), DB.NewDBParameter("@p2", jsrp.GetJson()) };
                DB.ExecuteNonQuery(jsonbuilder, dbpfilterinsert);

                jsrp = new JsReturnObject();
                // The header rows of the five definitions differ only in id, title and which one
                // of the boolean positions is "True". That position mirrors the flag column set in
                // that filter's insert.
                jsrp.AddedRows.Add(new[]
                                       {
                                           FilterID[1].ToString(), "Assigned to me", "0", "", "", "False", "False", "True",
                                           "False", "False", "False", "100", "1", "asc", "1", "", "", "", "False", "False"
                                       });

                foreach (string[] arr in filterarray)
                {
                    jsrp.AddedRows.Add(arr);
                }

                jsrp.AddedRows.Add(new[] { "8", neworderids });
                jsonbuilder = "INSERT htblsavedcustomfilters (userid, filterdata, sortorder, amount) VALUES (@p1,@p2,1,0)";

                dbpfilterinsert = new[] { DB.NewDBParameter("@p1", clientid), DB.NewDBParameter("@p2", jsrp.GetJson()) };
                DB.ExecuteNonQuery(jsonbuilder, dbpfilterinsert);

                jsrp = new JsReturnObject();
                jsrp.AddedRows.Add(new[]
                                       {
                                           FilterID[2].ToString(), "Unassigned", "0", "", "", "False", "False", "False",
                                           "True", "False", "False", "100", "1", "asc", "1", "", "", "", "False", "False"
                                       });

                foreach (string[] arr in filterarray)
                {
                    jsrp.AddedRows.Add(arr);
                }

                jsrp.AddedRows.Add(new[] { "8", neworderids });
                jsonbuilder = "INSERT htblsavedcustomfilters (userid, filterdata, sortorder, amount) VALUES (@p1,@p2,2,0)";

                dbpfilterinsert = new[] { DB.NewDBParameter("@p1", clientid), DB.NewDBParameter("@p2", jsrp.GetJson()) };
                DB.ExecuteNonQuery(jsonbuilder, dbpfilterinsert);

                jsrp = new JsReturnObject();
                jsrp.AddedRows.Add(new[]
                                       {
                                           FilterID[3].ToString(), "SLA overtime", "0", "", "", "False", "True", "False",
                                           "False", "False", "False", "100", "1", "asc", "1", "", "", "", "False", "False"
                                       });

                foreach (string[] arr in filterarray)
                {
                    jsrp.AddedRows.Add(arr);
                }

                jsrp.AddedRows.Add(new[] { "8", neworderids });
                jsonbuilder = "INSERT htblsavedcustomfilters (userid, filterdata, sortorder, amount) VALUES (@p1,@p2,3,0)";

                dbpfilterinsert = new[] { DB.NewDBParameter("@p1", clientid), DB.NewDBParameter("@p2", jsrp.GetJson()) };
                DB.ExecuteNonQuery(jsonbuilder, dbpfilterinsert);

                jsrp = new JsReturnObject();
                jsrp.AddedRows.Add(new[]
                                       {
                                           FilterID[4].ToString(), "Related to me", "0", "", "", "False", "False", "False",
                                           "False", "True", "False", "100", "1", "asc", "1", "", "", "", "False", "False"
                                       });

                foreach (string[] arr in filterarray)
                {
                    jsrp.AddedRows.Add(arr);
                }

                jsrp.AddedRows.Add(new[] { "8", neworderids });
                jsonbuilder = "INSERT htblsavedcustomfilters (userid, filterdata, sortorder, amount) VALUES (@p1,@p2,4,0)";

                dbpfilterinsert = new[] { DB.NewDBParameter("@p1", clientid), DB.NewDBParameter("@p2", jsrp.GetJson()) };
                DB.ExecuteNonQuery(jsonbuilder, dbpfilterinsert);

                // When the filters belong to the signed-in user, the ids are compared as strings
                // and the saved filters are executed again right away.
                if (clientid.ToString() == User.Current().UserID.ToString())
                {
                    HelpdeskActions2.ExecuteSavedFilters(true);
                }

                // Clearing the flag lets a later call in this session run again.
                HttpContext.Current.Session["addingstandardfilters"] = null;
            }            
        }
    }
}
