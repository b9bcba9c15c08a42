/*
 * Handles AJAX requests from the helpdesk pages and writes a JSON reply to the current page's
 * response. It covers searching users with paging, importing directory users as clients, moving
 * tickets to another team, checking team rights, stamping when notifications were checked and
 * counting tickets per state. Most handlers fill a JsReturnObject with string-array rows in
 * AddedRows. On an exception they set Error and Emsg, log anything that is not exactly a
 * CustomException, and then write GetJson(). Request values come from HttpContext.Current and the
 * caller's identity and rights from User.Current(); SetNotificationsChecked writes no reply, and
 * GetTicketCounts can stay silent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using GARTATRO.Controllers;
using GARTATRO.WS.Exclude;
using GARTATRO.Exceptions;
using System.Web.Script.Serialization;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        #region AJAX support
        /// <summary>
        /// Builds one SQL query from the request flags, loads every match, then cuts out one page
        /// in memory. On success Emsg holds the total match count, not an error. Each returned row
        /// is [userid, aduserid, name, userdomain, username, email, isaduser], with the text fields
        /// HTML-encoded.
        /// </summary>
        private static void SearchUsers()
        {
            JsReturnObject obReturnObject = new JsReturnObject();

            try
            {
                DataRow dr;
                DataTable dt;
                HttpContext context = HttpContext.Current;

                string searchstring = "%" + context.Request["s"] + "%";

                int length = int.Parse(context.Request["length"]);
                // Pages are 1-based: page=3 with length=10 gives start=20, so rows 20 to 29 are
                // returned. A missing or non-numeric length or page throws into the catch below.
                int start = (int.Parse(context.Request["page"]) * length) - length;

                string query;

                // With hdusersonly=1 only helpdesk users are searched, and the AD columns are
                // filled with constants so each row has the same columns as in the union query.
                if (context.Request["hdusersonly"] != null && context.Request["hdusersonly"] == "1")
                {
                    query = @"SELECT *, 0 AS isaduser, null as ADUserID
                                FROM htblusers
                                WHERE  ";
                }
                else
                {
                    // The first half starts from helpdesk users and prefers their own values,
                    // falling back to the joined AD row when a value is empty or null. The second
                    // half starts from AD users. Both halves drop anyone whose email, from either
                    // source, is an address in htblemailaccounts. UNION and the outer DISTINCT
                    // merge rows that appear in both halves, and isaduser is 1 when an AD row
                    // exists.
                    query = @"SELECT DISTINCT * FROM (SELECT htblusers.userid,
				                tblADusers.ADUserID,
                                CASE WHEN htblusers.Userdomain = '' OR htblusers.Userdomain IS NULL THEN tblADusers.Userdomain ELSE htblusers.Userdomain END AS Userdomain, 
                                CASE WHEN htblusers.Username = '' OR htblusers.Username IS NULL THEN tblADusers.Username ELSE htblusers.Username END AS Username, 
                                CASE WHEN htblusers.email = '' OR htblusers.email IS NULL THEN tblADusers.Email ELSE htblusers.email END AS email, 
                                CASE WHEN htblusers.name = '' OR htblusers.name IS NULL THEN tblADusers.Displayname ELSE htblusers.name END AS name,
                                CASE WHEN tblADusers.Username IS NULL THEN 0 ELSE 1 END AS isaduser
                                FROM htblusers
                                LEFT JOIN tblADusers ON tblADusers.Userdomain = htblusers.userdomain AND tblADusers.Username = htblusers.username
                                LEFT OUTER JOIN htblemailaccounts ON htblemailaccounts.address = htblusers.email OR htblemailaccounts.address = tblADusers.Email 
                                WHERE htblemailaccounts.accountid IS NULL
                                union
                                SELECT htblusers.userid,
								tblADusers.ADUserID,
                                tblADusers.Userdomain, 
								tblADusers.Username, 
                                CASE WHEN tblADusers.email = '' OR tblADusers.email IS NULL THEN htblusers.Email ELSE tblADusers.email END AS email, 
                                CASE WHEN tblADusers.name = '' OR tblADusers.name IS NULL THEN htblusers.name ELSE tblADusers.Displayname END AS name,
                                1 AS isaduser
                                FROM tblADusers
                                LEFT JOIN htblusers ON htblusers.userdomain = tblADusers.Userdomain AND htblusers.username = tblADusers.Username
                                LEFT OUTER JOIN htblemailaccounts ON htblemailaccounts.address = htblusers.email OR htblemailaccounts.address = tblADusers.Email 
                                WHERE htblemailaccounts.accountid IS NULL
                                ) AS users WHERE  ";
                }

                // Each optional filter ends in "AND " because the base query ends in "WHERE ", and
                // the closing condition appended below completes the clause.
                if (context.Request["s"] != "")
                {
                    query += "(name like @search OR email like @search OR (userdomain + '\\' + username) like @search) AND ";
                }
                if (context.Request["domonly"] != null && context.Request["domonly"] == "1")
                {
                    // With domonly=1 only rows that have both a non-empty domain and a non-empty
                    // username are kept.
                    query += "userdomain <> '' AND username <> '' AND userdomain IS NOT NULL AND username IS NOT NULL AND ";
                }

                // Rows with a null userid are AD users with no helpdesk record, and this condition
                // keeps them.
                query += "(userid > 0 OR userid IS NULL) ORDER BY name ASC, Username ASC";

                dt = DB.ExecuteDataset(query, true, DB.NewDBParameter("@search", searchstring));
                
                // The client gets the full count here so it can work out the number of pages; an
                // error below overwrites it with the message.
                obReturnObject.Emsg = dt.Rows.Count.ToString();

                // The loop stops at the end of the page or of the table, whichever comes first; a
                // start past the last row returns no rows.
                for (int i = start; i < start + length && i < dt.Rows.Count; i++)
                {
                    dr = dt.AsEnumerable().ElementAt(i);

                    obReturnObject.AddedRows.Add(new string[] { dr["userid"].ToString(), dr["aduserid"].ToString(), HttpUtility.HtmlEncode(dr["name"].ToString()), HttpUtility.HtmlEncode(dr["userdomain"]), HttpUtility.HtmlEncode(dr["username"]), HttpUtility.HtmlEncode(dr["email"]), dr["isaduser"].ToString() });
                }
            }
            catch (Exception ex)
            {
                // The check compares exact types, so subclasses of CustomException are logged too.
                // Either way the message goes back in Emsg.
                if (ex.GetType() != typeof(CustomException) && ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                obReturnObject.Error = true;
                obReturnObject.Emsg = ex.Message;
            }

            // This runs after the try, so the client gets JSON on both success and error. The cast
            // expects the current handler to be a Page.
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(obReturnObject.GetJson());
        }

        /// <summary>
        /// Takes comma-separated helpdesk user ids in clientid and AD user ids in adclientid. Each
        /// AD user is copied into htblusers and its new id is appended to the list. Then every id
        /// is reloaded and returned as [userid, name, userdomain, email, username], HTML-encoded.
        /// </summary>
        private static void AddClients()
        {
            IDbDataParameter[] param;
            DataRow dr, ADDr;
            String clientids = HttpContext.Current.Request["clientid"];
            String adclientids = HttpContext.Current.Request["adclientid"];
            JsReturnObject obReturnObject = new JsReturnObject();
 
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;

            HttpContext context = HttpContext.Current;

           
            // Unlike the loading loop below, this import is outside the try block, so an exception
            // here leaves the method and no JSON is written.
            if (adclientids != "")
            {
                foreach (string aduserid in adclientids.Split(','))
                {
                    string query = "SELECT username, userdomain, Displayname, Email, UPN, Description, Telephone, Fax, Mobile, Company, Department, Street, Zip, City, Country FROM tblADusers WHERE aduserid=@aduserid";
                    // Rows[0] assumes the AD id exists; an unknown id throws.
                    ADDr = DB.ExecuteDataset(query, DB.NewDBParameter("@aduserid", aduserid)).Rows[0]; ;
                    
                    string name;
                    if (ADDr["Displayname"] != DBNull.Value && (string)ADDr["Displayname"] != "")
                    {
                        name = (string)ADDr["Displayname"];
                    }
                    else
                    {
                        name = ADDr["userdomain"] + "\\" + ADDr["username"];
                    }

                    string email = ADDr["Email"].ToString();

                    string query2 = "SELECT userid FROM htblusers WHERE email = @email";
                    // If a helpdesk user already has this email, the new record is stored with an
                    // empty email, so the address stays only on the existing user.
                    if (DB.ExecuteDataset(query2, DB.NewDBParameter("@email", email)).Rows.Count > 0)
                    {
                        email = "";
                    }

                    // The address is street, zip and city joined by spaces, and the language is
                    // the default language's id.
                    string query1 = "INSERT INTO htblusers(username, userdomain, name, email, upn, description, telephone, fax, mobile, company, department, address, language) VALUES (@username,@userdomain,@name, @email, @upn, @description, @telephone, @fax, @mobile, @company, @department,@address, @language)";
                    param = new IDbDataParameter[]{DB.NewDBParameter("@username", ADDr["username"]),
                                                   DB.NewDBParameter("@userdomain", ADDr["userdomain"]),
                                                   DB.NewDBParameter("@name", name),
                                                   DB.NewDBParameter("@email", email),
                                                   DB.NewDBParameter("@upn", ADDr["UPN"]),
                                                   DB.NewDBParameter("@description", ADDr["Description"]),
                                                   DB.NewDBParameter("@telephone", ADDr["Telephone"]),
                                                   DB.NewDBParameter("@fax", ADDr["Fax"]),
                                                   DB.NewDBParameter("@mobile", ADDr["Mobile"]),
                                                   DB.NewDBParameter("@company", ADDr["Company"]),
                                                   DB.NewDBParameter("@department", ADDr["Department"]),
                                                   DB.NewDBParameter("@address", ADDr["Street"] + " " + ADDr["Zip"] + " " + ADDr["City"]),
                                                   DB.NewDBParameter("@language", GARTATRO.Controllers.TranslationController.GetDefaultLanguage().Id)};


                    int newid;
                    DB.ExecuteInsert(query1, out newid, param);

                    // A comma goes in only when the list is non-empty: "4" plus new id 17 becomes
                    // "4,17", and an empty list becomes "17".
                    if (clientids != "")
                    {
                        clientids += ",";
                    }
                    clientids += newid;

                }

            }
            try
            {
                if (clientids != "")
                {
                    // int.Parse throws on a non-numeric entry, and Rows[0] throws on an unknown
                    // id. Both land in the catch, and rows added before the failure stay in
                    // AddedRows.
                    foreach (string id in clientids.Split(','))
                    {
                        string queryUserSelect = "SELECT htblusers.userid, htblusers.name, htblusers.userdomain, htblusers.email, htblusers.username FROM htblusers WHERE htblusers.userid = @p1";
                        dr = DB.ExecuteDataset(queryUserSelect, DB.NewDBParameter("@p1", int.Parse(id))).Rows[0];
                        obReturnObject.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(dr[0].ToString()), HttpUtility.HtmlEncode(dr[1].ToString()), HttpUtility.HtmlEncode(dr[2].ToString()), HttpUtility.HtmlEncode(dr[3].ToString()), HttpUtility.HtmlEncode(dr[4].ToString()) });
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException) && ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                obReturnObject.Error = true;
                obReturnObject.Emsg = ex.Message;
            }
            page.Response.Write(obReturnObject.GetJson());
        }

        /// <summary>
        /// Reads teamid, subscr and a JSON map whose keys are ticket ids. The first pass checks
        /// rights for every ticket and the second pass reassigns them. All checks finish before any
        /// write, so one rejected ticket means no ticket is changed. On success the reply is one
        /// row: [team name, team color, team id].
        /// </summary>
        private static void ChangeTicketTeam()
        {
            int teamid;
            JsReturnObject obReturnObject = new JsReturnObject();

            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            
            try
            {
                teamid = int.Parse(context.Request["teamid"]);
                int subscription = int.Parse(context.Request["subscr"]);

                JavaScriptSerializer s = new JavaScriptSerializer();
                // The map is read from the request field named by Tr.Do("Ok"); only its keys are
                // used.
                Dictionary<string, string> tickets = s.Deserialize<Dictionary<string,string>>(context.Request[Tr.Do("Ok")]);

                StringBuilder noRights = new StringBuilder();
                bool rightsOk = true;

                // The rights pass is skipped only when the domain is ".." and the username is
                // "unauthenticated" together.
                if (User.Current().UserDomain != ".." || User.Current().UserName.ToLower() != "unauthenticated")
                {
                foreach (KeyValuePair<string, string> ticketid in tickets)
                {
                    int tid = int.Parse(ticketid.Key);

                    string query3 = @"SELECT htblagentteam.webroleid FROM htblagentteam 
                                            JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid 
                                            WHERE htblagentteam.webroleid = 2 AND htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3";

                    // issuperagent is true when the agent has a membership with webroleid 2 in a
                    // team assigned to this ticket.
                    bool issuperagent = DB.ExecuteDataset(query3, DB.NewDBParameter("@p3", tid), DB.NewDBParameter("@p2", User.Current().AgentID)).Rows.Count > 0;

                    bool hasrights;
                    // hasrights means the agent belongs to some team on the ticket, or the agent
                    // has AccessAllTickets.
                    if (!User.Current().IsInRole(Enums.Permission.AccessAllTickets))
                    {
                        string query1 = @"SELECT htblagentteam.webroleid FROM htblagentteam 
                                                         JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid 
                                                         WHERE htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3";

                        hasrights = DB.ExecuteDataset(query1, DB.NewDBParameter("@p3", tid), DB.NewDBParameter("@p2", User.Current().AgentID)).Rows.Count > 0;
                    }
                    else
                    {
                        hasrights = true; // user has right to access all tickets
                    }

                    // Tickets without edit rights are collected, for example "#5, #9, ", and
                    // reported together after the loop with the trailing ", " trimmed. A ticket
                    // with edit rights still needs both team membership and AlterTeams, unless
                    // issuperagent; otherwise the request stops at once.
                    if (!TicketController.HasEditRights(tid))
                    {
                        noRights.Append("#" + tid + ", ");
                        rightsOk = false;
                    }
                    else if (!hasrights || !User.Current().IsInRole(Enums.Permission.AlterTeams))
                    {
                        if (!issuperagent)
                        {
                            throw new CustomException("No permission to change team.", "");
                        }
                    }

                }
                }

                if (!rightsOk)
                {
                    throw new CustomException("You have no edit rights to ticket: " + noRights.ToString().TrimEnd(',', ' '), "");
                }

                foreach (KeyValuePair<string, string> ticketid in tickets)
                {
                    // Deleting before inserting leaves exactly one team row per ticket.
                    string query4 = "DELETE FROM htblticketteam WHERE ticketid = @p1";
                    DB.ExecuteNonQuery(query4, DB.NewDBParameter("@p1", ticketid.Key));

                    string query5 = "INSERT htblticketteam (ticketid, teamid) VALUES (@p1,@p2)";
                    DB.ExecuteNonQuery(query5, DB.NewDBParameter("@p1", ticketid.Key), DB.NewDBParameter("@p2", teamid));

                    // A TeamChanged history entry is recorded for each ticket, with the acting
                    // agent and status 0.
                    Dictionary<Enums.HistoryItem, object> data = new Dictionary<Enums.HistoryItem, object> { { Enums.HistoryItem.AgentID, User.Current().AgentID }, { Enums.HistoryItem.Status, 0 } };
                    HistoryController.InsertHistory(Enums.HistoryType.TeamChanged, int.Parse(ticketid.Key), data);


                    // A non-zero subscr subscribes the current agent with that type. An existing
                    // subscription of another type is updated, and one of the same type is left as
                    // is. In every case the ticket's notifications are then removed from the
                    // agent's cache.
                    if (subscription != 0)
                    {
                        string query2 = "SELECT subscriberid, ticketid, [type] FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2";
                        DataTable dt = DB.ExecuteDataset(query2, DB.NewDBParameter("@p1", ticketid.Key), DB.NewDBParameter("@p2", User.Current().AgentID));

                        if (dt.Rows.Count == 0)
                        {
                            string query3 = "INSERT htblticketsubscribers (ticketid, agentid, [type]) VALUES (@p1, @p2, @p3)";
                            DB.ExecuteNonQuery(query3, DB.NewDBParameter("@p1", ticketid.Key), DB.NewDBParameter("@p2", User.Current().AgentID), DB.NewDBParameter("@p3", subscription));

                            data = new Dictionary<Enums.HistoryItem, object> { { Enums.HistoryItem.AgentID, User.Current().AgentID }, { Enums.HistoryItem.AgentID2, User.Current().AgentID }, { Enums.HistoryItem.Type, subscription } };
                            HistoryController.InsertHistory(Enums.HistoryType.SubscriberAdded, int.Parse(ticketid.Key), data);
                        }
                        else if (subscription != int.Parse(dt.Rows[0]["type"].ToString()))
                        {
                            string query3 = "UPDATE htblticketsubscribers SET [type] = @p1 WHERE subscriberid = @p2";
                            DB.ExecuteNonQuery(query3, DB.NewDBParameter("@p1", subscription), DB.NewDBParameter("@p2", dt.Rows[0]["subscriberid"]));

                            data = new Dictionary<Enums.HistoryItem, object> { { Enums.HistoryItem.AgentID, User.Current().AgentID }, { Enums.HistoryItem.AgentID2, User.Current().AgentID }, { Enums.HistoryItem.Type, subscription }, { Enums.HistoryItem.Status, 1 } };
                            HistoryController.InsertHistory(Enums.HistoryType.Subscribertypealtered, int.Parse(ticketid.Key), data);
                        }
                        JsHelpdeskCache cache = User.Current().Cache;
                        cache.RemoveNotificationByTicketid(int.Parse(ticketid.Key));
                    }
                }


                // The team's name and color are read from the cache by id and HTML-encoded.
                obReturnObject.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(Enums.CacheItem.Team, Enums.TranslationAttribute.Name, "" + teamid, null)), HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(Enums.CacheItem.Team, Enums.TranslationAttribute.Color, "" + teamid, null)), "" + teamid });



            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                obReturnObject.Error = true;
                obReturnObject.Emsg = ex.Message;
            }
            page.Response.Write(obReturnObject.GetJson());
        }

        /// <summary>
        /// Checks whether the agent may change the team of each ticket in "ids", with no writes. An
        /// empty Emsg and Error false mean every ticket passed.
        /// </summary>
        private static void CheckTeamRights()
        {
            JsReturnObject obReturnObject = new JsReturnObject();

            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            try
            {
                string ids = context.Request["ids"];
                // The ids are separated by "|" with empty entries dropped: "12||15|" gives ["12",
                // "15"]. A missing ids value throws into the catch.
                string[] ticketids = ids.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                if (!User.Current().IsAgent())
                {
                    throw new CustomException("No permission to adjust SLA.", "");
                }
                foreach (string tid in ticketids)
                {                  

                    string query3 = @"SELECT htblagentteam.webroleid FROM htblagentteam JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid WHERE htblagentteam.webroleid = 2 AND htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3";
                    // A ticket passes with a webroleid 2 membership on one of its teams, or with
                    // AlterTeams. Otherwise it needs any membership on one of its teams. The first
                    // ticket that fails stops the loop.
                    if (DB.ExecuteDataset(query3, DB.NewDBParameter("@p3", tid), DB.NewDBParameter("@p2", User.Current().AgentID)).Rows.Count == 0 && !User.Current().IsInRole(Enums.Permission.AlterTeams))
                    {
                        string query = @"SELECT htblagentteam.webroleid FROM htblagentteam JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid WHERE htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3";

                        if (DB.ExecuteDataset(query, DB.NewDBParameter("@p3", tid), DB.NewDBParameter("@p2", User.Current().AgentID)).Rows.Count <= 0)
                        {
                            throw new CustomException("No permission to change team.", "");
                        }
                    }

                }
                  
               
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                obReturnObject.Error = true;
                obReturnObject.Emsg = ex.Message;
            }
            page.Response.Write(obReturnObject.GetJson());
        }

        /// <summary>
        /// Stamps the agent's notificationschecked with the database server's time. Errors are
        /// ignored and no reply is written.
        /// </summary>
        private static void SetNotificationsChecked()
        {
            try
            {
                string query = "UPDATE htblagents SET notificationschecked = GETDATE() WHERE agentid = @p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", User.Current().AgentID));
            }
            catch { }
        }
        #endregion
        #region other WS support

        /// <summary>
        /// Returns the number of tickets per ticket state
        /// </summary>
        internal static void GetTicketCounts(ref JsReturnObject obReturnObject, bool pSilent)
        {
            // obReturnObject is replaced with a new object, so any caller data in it is lost. With
            // pSilent the reply is not written, and the caller reads the result through the ref
            // parameter.
            DataTable dtResults;

            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;


            obReturnObject = new JsReturnObject();

            try
            {

                if (!User.Current().IsAgent())
                {
                    // For non-agents, counts non-spam tickets the user submitted or is related to
                    // through htblticketuserrelation. They are grouped as id 1 (state 1) and id 2
                    // (every other state), and ORDER BY puts id 1 first.
                    const string query = @"SELECT DISTINCT CASE WHEN htblticketstates.ticketstateid = 1 THEN 1 ELSE 2 END AS id, count(htblticketstates.ticketstateid) AS amount
                                                        FROM htblticketstates INNER JOIN htblticket ON htblticketstates.ticketstateid = htblticket.ticketstateid
                                                        WHERE (htblticket.fromuserid = @p1 OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @p1)) AND htblticket.spam <> 1
                                                        GROUP BY CASE WHEN htblticketstates.ticketstateid = 1 THEN 1 ELSE 2 END ORDER BY CASE WHEN htblticketstates.ticketstateid = 1 THEN 1 ELSE 2 END";

                    dtResults = DB.ExecuteDataset(query, true, DB.NewDBParameter("@p1", User.Current().UserID));

                    // The reply is always one row: [state 1 count, other states count]. If only id
                    // 2 exists with amount 5, the single result row fills the second field, giving
                    // ["0", "5"].
                    obReturnObject.AddedRows.Add(new string[]{
                            (dtResults.Rows.Count > 0 && dtResults.Rows[0]["id"].ToString() == "1") ? dtResults.Rows[0]["amount"].ToString() : "0",
                            (dtResults.Rows.Count > 1) ? dtResults.Rows[1]["amount"].ToString() : (dtResults.Rows.Count > 0 && dtResults.Rows[0]["id"].ToString() == "2") ? dtResults.Rows[0]["amount"].ToString() : "0"
                        }
                        );
                }
                else
                {
                    // showAll is true when the agent lacks AccessAllTickets, or when that check
                    // throws; in that case the team filter below is applied.
                    bool showAll = true;
                    try
                    {
                        showAll = !User.Current().IsInRole(Enums.Permission.AccessAllTickets);
                    }
                    catch { }

                    string team = "";
                    string teamJoin = "";


                    if (showAll)
                    {
                        // Keeps tickets assigned to the agent, submitted by the agent's own user
                        // id, with no team, in any of the agent's teams, or of a ticket type
                        // linked to one of those teams. Team and type ids are written straight
                        // into the SQL.
                        team = " AND (htblticket.agentid = @p1 OR htblticket.fromuserid = @p2 OR htblticketteam.teamid IS NULL OR htblticketteam.teamid = ''";
                        Models.Agent agentModel = Controllers.AgentController.GetCachedAgent(User.Current().AgentID);
                        foreach (Models.Team t in agentModel.Teams.Values)
                        {
                            team += " OR htblticketteam.teamid = " + t.TeamID;

                            const string query3 = "SELECT tickettypeid FROM htbltickettypeteams WHERE teamid = @p1";
                            DataTable dtTicketTypes = DB.ExecuteDataset(query3, true, DB.NewDBParameter("@p1", t.TeamID));
                            foreach (DataRow dr in dtTicketTypes.Rows)
                            {
                                team += " OR htblticket.tickettypeid = " + dr["tickettypeid"];
                            }
                        }
                        team += ")";
                        // A LEFT JOIN keeps tickets that have no team row, so the "teamid IS NULL"
                        // test can match them.
                        teamJoin = " LEFT JOIN htblticketteam ON htblticket.ticketid = htblticketteam.ticketid";
                    }

                    // Skips state 1 and spam and gives one row per remaining state. Rows are
                    // [ticketstateid, statename, color, amount] and are not HTML-encoded.
                    string query = @"SELECT htblticketstates.statename, htblticketstates.color, htblticketstates.ticketstateid, count(htblticketstates.ticketstateid) AS amount
                                                    FROM htblticketstates INNER JOIN htblticket ON htblticketstates.ticketstateid = htblticket.ticketstateid"
                                                     + teamJoin +
                                                    @" WHERE htblticketstates.ticketstateid <> 1 AND htblticket.spam <> 1 "
                                                     + team +
                                                    @" GROUP BY htblticketstates.statename, htblticketstates.ticketstateid, htblticketstates.color";

                    dtResults = DB.ExecuteDataset(query, true, DB.NewDBParameter("@p1", User.Current().AgentID), DB.NewDBParameter("@p2", User.Current().UserID));

                    foreach (DataRow dr in dtResults.Rows)
                    {
                        obReturnObject.AddedRows.Add(new string[] {
                            dr["ticketstateid"].ToString(), 
                            dr["statename"].ToString(), 
                            dr["color"].ToString(),
                            dr["amount"].ToString()
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                obReturnObject.Error = true;
                obReturnObject.Emsg = ex.Message;
            }

            // Only non-silent calls write to the response; silent callers use obReturnObject
            // themselves.
            if (!pSilent)
            {
                page.Response.Write(obReturnObject.GetJson());
            }
        }
        #endregion
    }
}
