/*
 * Ticket helpdesk handlers that read their input from the current request, run SQL against the
 * ticket, user, note and filter tables, record history entries through HistoryController, and
 * answer with a JsReturnObject written as JSON. Every handler follows the same shape: it parses
 * request fields inside a try block, collects rows or a message in the return object, and turns
 * any exception into a logged error with Error set and Emsg holding the message. The response is
 * written once, after the catch, so a failure still yields a JSON reply. Emsg carries results as
 * well as errors: the match count, the new ticket id or the new filter title. The CC handlers call
 * GetTicketCCusers only after their database changes and history entries are written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using GARTATRO.WS.Exclude;
using GARTATRO.Exceptions;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using GARTATRO.Models;
using System.Text;


namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
      
        /// <summary>
        /// Splits the comma-separated "agentid" field and, for each agent id, looks up the user
        /// joined to that agent. It adds one row per agent: the agent id, the HTML-encoded name,
        /// username and domain, the "subscr" value and the user id. For example, "3,7" yields two
        /// rows in that order.
        /// </summary>
        private static void GetSubscribingAgents()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsreturnobject = new JsReturnObject();
            try
            {
                string SelectedAgentIDs = context.Request["agentid"];
                // A null "agentid" throws at Split. An empty string gives one empty element, which
                // int.Parse rejects, so the reply carries an error instead of rows.
                foreach (string AgentID in SelectedAgentIDs.Split(','))
                {
                    string strsql = @"SELECT htblusers.userid, htblusers.name, htblusers.userdomain, htblusers.username FROM htblusers INNER JOIN 
                                                            htblagents ON htblagents.userid = htblusers.userid WHERE htblagents.agentid = @p1 ORDER BY htblusers.name ASC";
                    // Only Rows[0] is read, so an agent with no joined user row throws here and
                    // the whole request ends as an error.
                    DataTable dt = DB.ExecuteDataset(strsql, true, DB.NewDBParameter("@p1", int.Parse(AgentID)));
                    // "subscr" is parsed inside the loop, so every row carries the same value. A
                    // missing or non-numeric value fails the request even after earlier rows were
                    // added.
                    int i = int.Parse(context.Request["subscr"]);
                    jsreturnobject.AddedRows.Add(new string[] { 
         AgentID, 
         HttpUtility.HtmlEncode(dt.Rows[0]["name"].ToString()), 
         HttpUtility.HtmlEncode(dt.Rows[0]["username"].ToString()), 
         HttpUtility.HtmlEncode(dt.Rows[0]["userdomain"].ToString()), 
         i.ToString(), 
         dt.Rows[0]["userid"].ToString() });
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex);
                jsreturnobject.Error = true;
                jsreturnobject.Emsg = ex.Message;
            }
            page.Response.Write(jsreturnobject.GetJson());
        }

        /// <summary>
        /// Unassigns one ticket. It checks edit rights, records an Unassigned history entry naming
        /// both the acting agent and the previous agent, then sets agentid to NULL.
        /// </summary>
        private static void UnassignTicket()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsreturnobject = new JsReturnObject();
            try
            {
                int TicketID = int.Parse(context.Request["id"]);
                // The rights check comes before any read or write, so a refused ticket is left
                // unchanged and the CustomException text becomes Emsg.
                if (!TicketController.HasEditRights(TicketID))
                {
                    throw new CustomException("You have no edit rights to ticket: #" + TicketID);
                }
                // The previous agent is read before the UPDATE below clears it. Without this order
                // the history could not name who the ticket was taken from.
                string strsql = "SELECT TOP 1 htblticket.agentid FROM htblticket WHERE htblticket.ticketid = @p1";
                int originalAgentID = (int)DB.ExecuteScalar(strsql, DB.NewDBParameter("@p1", TicketID));
                Dictionary<HistoryItem, object> items = new Dictionary<HistoryItem, object>
{
{HistoryItem.AgentID, User.Current().AgentID},
{HistoryItem.AgentID2 , originalAgentID},
{HistoryItem.Status , 1},
};
                GARTATRO.Controllers.HistoryController.InsertHistory(HistoryType.Unassigned, TicketID, items);
                string UpdateTicketSql = "UPDATE htblticket SET agentid = NULL WHERE ticketid = @tid";
                DB.ExecuteNonQuery(UpdateTicketSql,DB.NewDBParameter("@tid",TicketID));         
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex);
                jsreturnobject.Error = true;
                jsreturnobject.Emsg = ex.Message;

            }
            page.Response.Write(jsreturnobject.GetJson());
        }

        /// <summary>
        /// Unassigns several tickets given in "ticks" as pipe-separated ids, such as "12|15|20".
        /// Every ticket is checked before any is changed, so one refused ticket stops the whole
        /// batch.
        /// </summary>
        private static void UnassignTickets()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsreturnobject = new JsReturnObject();
            try
            {
                string ticketIDs = context.Request["ticks"];
                // The query is lazy, so each foreach below splits and parses the string again. A
                // non-numeric entry throws in the first loop, before any rights check or update.
                var ticketList = from s in ticketIDs.Split('|')
                                 select Int32.Parse(s);


                StringBuilder sb = new StringBuilder();

                // Stays true only while every ticket passes the rights check. The first refusal
                // sets it false, and it is never reset.
                bool any = true;
                foreach (int tid in ticketList)
                {
                    if (!TicketController.HasEditRights(tid))
                    {
                        // Each refused id is appended with a trailing ", ". For 15 and 20 refused,
                        // the builder holds "#15, #20, ".
                        sb.Append("#" + tid + ", ");
                        any = false;
                    }
                }

                if (!any)
                {
                    // TrimEnd(',', ' ') strips the trailing separator, turning "#15, #20, " into
                    // "#15, #20" in the message.
                    throw new CustomException("You have no edit rights to ticket: " + sb.ToString().TrimEnd(',',' '));
                }

                // Unlike the single-ticket handler, the history here records only the acting agent
                // and status, not the previous agent.
                foreach (int tid in ticketList)
                {
                    Dictionary<HistoryItem, object> items = new Dictionary<HistoryItem, object>
{
{HistoryItem.AgentID, User.Current().AgentID},
{HistoryItem.Status , 1},
};
                    HistoryController.InsertHistory(HistoryType.Unassigned, tid, items);
                    string UpdateTicketSql = "UPDATE htblticket SET agentid = NULL WHERE ticketid = @tid";
                    DB.ExecuteNonQuery(UpdateTicketSql, DB.NewDBParameter("@tid", tid));
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex);
                jsreturnobject.Error = true;
                jsreturnobject.Emsg = ex.Message;

            }
            page.Response.Write(jsreturnobject.GetJson());
        }

        /// <summary>
        /// Returns one page of up to 100 tickets whose "#id: subject" text matches the filter,
        /// excluding ticket "tid". Agents without AccessAllTickets are limited to tickets they may
        /// see. The total match count goes back in Emsg and the id and subject pairs go in
        /// AddedRows.
        /// </summary>
        private static void GetTicketSelectionList()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsreturnobject = new JsReturnObject();
            try
            {
                // A missing or empty "tid" becomes 0, so the exclusion compares ticket ids against
                // 0.
                int TicketID = int.Parse(string.IsNullOrEmpty(context.Request["tid"]) ? "0" : context.Request["tid"]);
                // Page is 1-based. The paging arguments are (Page - 1) * 100 and 100, so page 3
                // gives 200 and 100.
                int Page = int.Parse(context.Request["page"]);

                // A missing filter becomes "0", giving the pattern "%0%". Only tickets whose "#id:
                // subject" text contains a 0 then match, for example ticket 105.
                string Filter = context.Request["filter"] ?? "0";

                bool RestrictTickets = !User.Current().IsInRole(Permission.AccessAllTickets);

                string strAgentTeamsString = "";
                if (RestrictTickets)
                {
                    // The fragment opens a parenthesis that is closed by the line built last, so
                    // every OR branch below stays inside a single AND condition.
                    strAgentTeamsString = " AND (htblticketteam.teamid IS NULL OR htblticketteam.teamid = ''";
                    Agent ag = AgentController.GetCachedAgent(User.Current().AgentID);
                    // For an agent in teams 4 and 9, this appends " OR htblticketteam.teamid = 4
                    // OR htblticketteam.teamid = 9".
                    foreach (Team team in ag.Teams.Values)
                    {
                        strAgentTeamsString += " OR htblticketteam.teamid = " + team.TeamID;
                    }
                    // With no teams, a teamid = -1 branch is added, so team matching adds no rows
                    // beyond the unassigned-team cases.
                    if (ag.Teams.Count == 0)
                    {
                        strAgentTeamsString += " OR htblticketteam.teamid = -1";
                    }
                    // Besides team matches, the agent also sees tickets they subscribe to, tickets
                    // assigned to them and tickets raised by their own user id.
                    strAgentTeamsString += " OR htblticket.ticketid IN (SELECT htblticketsubscribers.ticketid FROM htblticketsubscribers WHERE htblticketsubscribers.agentid = @agentid AND htblticketsubscribers.ticketid IS NOT NULL)";
                    strAgentTeamsString += " OR htblticket.agentid = @agentid OR htblticket.fromuserid = @userid)";
                }

                // The count query uses the same join, WHERE text and restriction fragment as the
                // page query, so the total agrees with the rows being paged. @agentid and @userid
                // are passed even when the fragment is empty and does not use them.
                jsreturnobject.Emsg = DB.ExecuteScalar(@"SELECT COUNT(htblticket.ticketid) FROM htblticket LEFT OUTER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid <> @p1 AND ('#' + CONVERT(NVARCHAR(50),htblticket.ticketid) + ': ' + htblticket.subject) LIKE @p2" + strAgentTeamsString,
                                                                                DB.NewDBParameter("@p1", TicketID), DB.NewDBParameter("@p2", "%" + Filter + "%"), DB.NewDBParameter("@agentid",User.Current().AgentID),DB.NewDBParameter("@userid",User.Current().UserID)).ToString();

                string strSQLString = @"SELECT htblticket.ticketid, htblticket.subject FROM htblticket 
                                    LEFT JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid 
                                    WHERE htblticket.ticketid <> @p1 AND ('#' + CONVERT(NVARCHAR(50),htblticket.ticketid) + ': ' + htblticket.subject) LIKE @p2" + strAgentTeamsString + " ORDER BY htblticket.ticketid desc";

                // Ordering by ticket id descending puts the highest ids on page 1.
                DataTable dt = DB.ExecuteDataset(strSQLString, (Page - 1) * 100, 100, true, DB.NewDBParameter("@p1", TicketID), DB.NewDBParameter("@p2", "%" + Filter + "%"),DB.NewDBParameter("@agentid",User.Current().AgentID),DB.NewDBParameter("@userid",User.Current().UserID));
                foreach (DataRow dr in dt.Rows)
                {
                    jsreturnobject.AddedRows.Add(new String[] { dr["ticketid"].ToString(), dr["subject"].ToString() });
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex);
                jsreturnobject.Error = true;
                jsreturnobject.Emsg = ex.Message;

            }
            page.Response.Write(jsreturnobject.GetJson());
        }

        /// <summary>
        /// Creates a copy of ticket "id". Subject, priority, state, type, team, agent and client
        /// come from the request; deadline, source, account, reply address, extradata, asset, alias
        /// and the remaining copied fields come from the source row. Steps run in a fixed order:
        /// ticket insert, follow-up flag, team row, note, saved note attachments, copied
        /// attachments, CC users, custom fields, then history on both tickets. Emsg returns the new
        /// ticket id.
        /// </summary>
        private static void DuplicateTicket()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsreturnobject = new JsReturnObject();
            try
            {

                int iID = int.Parse(context.Request["id"]);
                int iAgentID = int.Parse(context.Request["agentforcopy"]);
                int iClientID = int.Parse(context.Request["clientforcopydata"]);
                int iTypeID = int.Parse(context.Request["type"]);
                int iStateID = int.Parse(context.Request["state"]);
                int iPriority = int.Parse(context.Request["priority"]);
                int iTeamID = int.Parse(context.Request["team"]);
                string strSubject = context.Request["subject"];
                // An empty "dupattach" splits into one empty string, which the loop below skips. A
                // null field throws here, before anything is inserted.
                string[] DupAttachments = context.Request["dupattach"].Split(',');
                string strDescription = context.Request["duplicatedescription"];
                string[] CCUsers = context.Request["dupccusers"].Split(',');

                // The INNER JOIN requires the source ticket to have a team row. Otherwise Rows[0]
                // throws and nothing is created. GETDATE() supplies the database's current time,
                // which is used as the base for the follow-up date.
                DataRow dr_dupticket = DB.ExecuteDataset("SELECT htblticket.*, htblticketteam.teamid, GETDATE() AS datenow FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", DB.NewDBParameter("@p1", iID)).Rows[0];

                int generatedTicketID = 0;
                // The description is processed with id -2 because no note exists yet. The image
                // and attachment results are kept and saved only after the note insert yields
                // NoteID.
                var imageresult = GlobalActions.ExtractDraggedImages(ref strDescription, TextType.Note, -2);
                var attachmentresult = GlobalActions.GetAttachementsFromOtherNotes(ref strDescription, TextType.Note, -2);
                GlobalActions.ModifyLinks(ref strDescription,TextType.Note,-2);
                strDescription = Vereyon.Web.HtmlSanitizer.SanitizeHtml(strDescription);

                // An agent id of 0 is stored as NULL, leaving the copy unassigned. The client id
                // fills both fromuserid and userid_lastnote, and duplicateid links back to the
                // source.
                DB.ExecuteInsert("INSERT INTO htblticket ([subject],[priority],[ticketstateid],[fromuserid],[agentid],[tickettypeid],[deadline],[sourceid],[updated],[accountid],[replyaddress],\r\n                                    [extradata],[clientconcerning],[assetid],[agentinitiated],[alias],[autoclose],\r\n                                    [duplicateid], [userid_lastnote], lastuserreply) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,GETDATE(),@p10,@p11,@p12,@p13,@p14,@p15,@p16,@p17,@p23,@p24, @lastuserreply)", out generatedTicketID,
                    DB.NewDBParameter("@p1", strSubject),
                    DB.NewDBParameter("@p2", iPriority),
                    DB.NewDBParameter("@p3", iStateID),
                    DB.NewDBParameter("@p4", iClientID),
                    DB.NewDBParameter("@p5", iAgentID == 0 ? (object)DBNull.Value : (object)iAgentID),
                    DB.NewDBParameter("@p6", iTypeID),
                    DB.NewDBParameter("@p7", dr_dupticket["deadline"]),
                    DB.NewDBParameter("@p8", dr_dupticket["sourceid"]),
                    DB.NewDBParameter("@p10", dr_dupticket["accountid"]),
                    DB.NewDBParameter("@p11", dr_dupticket["replyaddress"]),
                    DB.NewDBParameter("@p12", dr_dupticket["extradata"]),
                    DB.NewDBParameter("@p13", dr_dupticket["clientconcerning"]),
                    DB.NewDBParameter("@p14", dr_dupticket["assetid"]),
                    DB.NewDBParameter("@p15", dr_dupticket["agentinitiated"]),
                    DB.NewDBParameter("@p16", dr_dupticket["alias"]),
                    DB.NewDBParameter("@p17", dr_dupticket["autoclose"]),
                    DB.NewDBParameter("@p23", iID),
                    DB.NewDBParameter("@p24", iClientID),
                    DB.NewDBParameter("@lastuserreply",dr_dupticket["lastuserreply"])
                    );

                // A missing "followuptype" or "-3" skips flagging. -1 uses a fixed DateTime. -2
                // adds "custfol" days, defaulting to 7 when empty. Any other value is itself the
                // number of days to add to datenow.
                if (context.Request["followuptype"] != null && context.Request["followuptype"] != "-3")
                {
                    int followuptype = int.Parse(context.Request["followuptype"]);
                    DateTime followupdate = (followuptype != -1 ? ((DateTime)dr_dupticket["datenow"]).AddDays(followuptype == -2 ? int.Parse(context.Request["custfol"] == "" ? "7" : context.Request["custfol"]) : followuptype) : new DateTime(1900, 1, 1, 0, 0, 0));
                    // Drops the time of day, so 14:30 plus 3 days becomes midnight at the start of
                    // that third day.
                    followupdate = new DateTime(followupdate.Year, followupdate.Month, followupdate.Day, 0, 0, 0);
                    DB.ExecuteNonQuery("UPDATE htblticket SET flagged = 1, flaggeddate = @p1 WHERE ticketid = @p2", DB.NewDBParameter("@p1", followupdate), DB.NewDBParameter("@p2", generatedTicketID));
                }

                // The team row is inserted separately from the ticket, matching the inner join the
                // source lookup relies on.
                DB.ExecuteNonQuery("INSERT htblticketteam (ticketid, teamid) VALUES (@p1, @p2)", DB.NewDBParameter("@p1", generatedTicketID), DB.NewDBParameter("@p2", iTeamID));
                string messageid = GetNewEmailMessageID();
                int NoteID;
                // The description becomes the first note, credited to the chosen client and given
                // a fresh email message id.
                DB.ExecuteInsert("INSERT htblnotes ([ticketid],[userid],[note],[notetype],[servicechange],[emailmessageid]) VALUES (@p1,@p2,@p4,@p5,@p7,@emailmessageid)", out NoteID,
                    DB.NewDBParameter("@p1", generatedTicketID),
                    DB.NewDBParameter("@p2", iClientID),
                    DB.NewDBParameter("@p4", strDescription),
                    DB.NewDBParameter("@p5", 3),
                    DB.NewDBParameter("@p7", 1),
                    DB.NewDBParameter("@emailmessageid", messageid)
                    );

                TextType CID = 0;
                var d = new Dictionary<TextAttachments, object> { { TextAttachments.Dragged, imageresult }, { TextAttachments.FromOtherNote, attachmentresult } };
                // SaveTextAttachments needs the real NoteID. Each returned key is a placeholder in
                // the description that is replaced by its value below.
                var resultlist = GlobalActions.SaveTextAttachments(CID, d, NoteID);

                foreach (KeyValuePair<string, string> item in resultlist)
                {
                    strDescription = strDescription.Replace(item.Key, item.Value);
                }

                // The note is rewritten with the replaced description and sanitized again, because
                // the inserted values were not part of the first sanitizing pass.
                DB.ExecuteNonQuery("UPDATE htblnotes SET note = @note WHERE noteid = @noteid", DB.NewDBParameter("@noteid",NoteID),DB.NewDBParameter("@note",Vereyon.Web.HtmlSanitizer.SanitizeHtml(strDescription)));



                foreach (string att in DupAttachments)
                {
                    if (att != "")
                    {
                        try
                        {
                            // Copies each listed attachment row onto the new note by selecting it
                            // by attachmentid. A failure is logged and that attachment skipped, so
                            // the duplicate still completes.
                            DB.ExecuteNonQuery("INSERT htblattachements ([noteid],[fileid],[mediatype],[contentid],[filename]) SELECT " + NoteID + @", fileid, mediatype, contentid, filename FROM htblattachements WHERE attachmentid = @p1", DB.NewDBParameter("@p1", att));
                        }
                        catch (Exception err)
                        {
                            ErrorLogging.LogToFile(err, "Duplicate ticket: dupattach");
                        }
                    }


                }

                foreach (string user in CCUsers)
                {
                    if (user != "")
                    {
                        try
                        {
                            // Each non-empty CC user is linked with type 1. A failing user is
                            // logged and skipped without stopping the loop.
                            DB.ExecuteNonQuery("INSERT htblticketuserrelation (ticketid, userid, type) VALUES(@ticketid, @userid, 1)", DB.NewDBParameter("@ticketid", generatedTicketID), DB.NewDBParameter("@userid", user));
                        }
                        catch (Exception err)
                        {
                            ErrorLogging.LogToFile(err, "Duplicate ticket: CC user");
                        }
                    }

                }

                // DISTINCT collapses identical custom field rows of the source, so each distinct
                // row is copied once.
                string getfieldsql = "SELECT DISTINCT * FROM htblticketcustomfield WHERE ticketid = @tid";
                DataTable dt = DB.ExecuteDataset(getfieldsql, DB.NewDBParameter("@tid", iID));

                foreach (DataRow dr in dt.Rows)
                {
                    try
                    {
                        // Each field row is copied under the new ticket id, and a failing row is
                        // logged and skipped.
                        DB.ExecuteNonQuery("INSERT htblticketcustomfield (ticketid, fieldid, data, tickettypefieldid) VALUES (@ticketid, @fieldid, @data, @tickettypefieldid)", DB.NewDBParameter("@ticketid", generatedTicketID), DB.NewDBParameter("@fieldid", dr["fieldid"]), DB.NewDBParameter("@data", dr["data"]), DB.NewDBParameter("@tickettypefieldid", dr["tickettypefieldid"]));
                    }
                    catch (Exception err)
                    {
                        ErrorLogging.LogToFile(err, "Duplicate ticket: custom field");
                    }
                }

                Dictionary<HistoryItem, object> itms = new Dictionary<HistoryItem, object>
{
{HistoryItem.UserID2 , iClientID},
{HistoryItem.Action , generatedTicketID},
{HistoryItem.Status , 1},
};
                // The source ticket's history records the new ticket id in Action. The new
                // ticket's history below records the source id in Action, so each points at the
                // other.
                GARTATRO.Controllers.HistoryController.InsertHistory(HistoryType.CreatedDuplicate, iID, itms);

                Dictionary<HistoryItem, object> items = new Dictionary<HistoryItem, object>
{
{HistoryItem.TicketStateID , iStateID},
{HistoryItem.TicketTypeID , iTypeID},
{HistoryItem.Priority , iPriority},
{HistoryItem.TeamID , iTeamID},
{HistoryItem.AgentID , (iAgentID == 0 ? (object)DBNull.Value : (object)iAgentID)},
{HistoryItem.UserID2 , iClientID},
{HistoryItem.Action , iID},
{HistoryItem.Status , 1},
};
                GARTATRO.Controllers.HistoryController.InsertHistory(HistoryType.DuplicatedFrom, generatedTicketID, items);



                jsreturnobject.Emsg = generatedTicketID.ToString();

            }
            catch (Exception ex)
            {
                jsreturnobject.Error = true;
                jsreturnobject.Emsg = ex.Message;
                ErrorLogging.LogToFile(ex);
            }
            page.Response.Write(jsreturnobject.GetJson());
        }

        /// <summary>
        /// Removes one CC user ("uid") from ticket "tid", records a CCClientRemoved history entry,
        /// then calls GetTicketCCusers.
        /// </summary>
        private static void RemoveCCUser()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsreturnobject = new JsReturnObject();
            try
            {
                int iTID = int.Parse(context.Request["tid"]);
                int iUID = int.Parse(context.Request["uid"]);
                // Deleting a pair that does not exist affects no rows, yet the history entry is
                // still written.
                DB.ExecuteNonQuery("DELETE FROM htblticketuserrelation WHERE ticketid = @tid AND userid = @uid", DB.NewDBParameter("@tid", iTID), DB.NewDBParameter("@uid", iUID));

                Dictionary<HistoryItem, object> items = new Dictionary<HistoryItem, object>
{
{HistoryItem.UserID2 , iUID},
{HistoryItem.Status , 1},
};
                GARTATRO.Controllers.HistoryController.InsertHistory(HistoryType.CCClientRemoved, iTID, items);
                GetTicketCCusers(iTID, true);

            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex);
                jsreturnobject.Error = true;
                jsreturnobject.Emsg = ex.Message;

            }
            page.Response.Write(jsreturnobject.GetJson());
        }

        /// <summary>
        /// Adds CC users to a ticket. "clientid" holds existing user ids. Each id in "adclientid"
        /// is first copied from tblADusers into htblusers, and the new user id is appended to the
        /// list. For example, "5" plus directory ids "21,22" that insert as 40 and 41 gives
        /// "5,40,41".
        /// </summary>
        private static void AddCCUsers()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsreturnobject = new JsReturnObject();
            try
            {

                string strUIDs = context.Request["clientid"];


                string strSelectedUIDs = context.Request["adclientid"];
                if (strSelectedUIDs != "")
                {
                    foreach (string UID in strSelectedUIDs.Split(','))
                    {
                        // Rows[0] requires the directory user to exist; a missing one throws and
                        // ends the request. Users imported before that point stay in htblusers.
                        DataRow dr = DB.ExecuteDataset("SELECT username, userdomain, Displayname, Email, UPN, Description, Telephone, Fax, Mobile, Company, Department, Street, Zip, City, Country FROM tblADusers WHERE aduserid=@aduserid", DB.NewDBParameter("@aduserid", UID)).Rows[0];
                        string UserDisplayname;

                        // Displayname is used when present and non-empty; otherwise the name
                        // becomes userdomain, a backslash and username.
                        if (dr["Displayname"] != DBNull.Value && (string)dr["Displayname"] != "")
                        {
                            UserDisplayname = (string)dr["Displayname"];
                        }
                        else
                        {
                            UserDisplayname = dr["userdomain"] + "\\" + dr["username"];
                        }

                        DB.ExecuteInsert("INSERT INTO htblusers(username, userdomain, name, email, upn, description, telephone, fax, mobile, company, department, address) VALUES (@username,@userdomain,@name, @email, @upn, @description, @telephone, @fax, @mobile, @company, @department,@address)", out int InsertedID,
                        DB.NewDBParameter("@username", dr["username"]),
                        DB.NewDBParameter("@userdomain", dr["userdomain"]),
                        DB.NewDBParameter("@name", UserDisplayname),
                        DB.NewDBParameter("@email", dr["Email"]),
                        DB.NewDBParameter("@upn", dr["UPN"]),
                        DB.NewDBParameter("@description", dr["Description"]),
                        DB.NewDBParameter("@telephone", dr["Telephone"]),
                        DB.NewDBParameter("@fax", dr["Fax"]),
                        DB.NewDBParameter("@mobile", dr["Mobile"]),
                        DB.NewDBParameter("@company", dr["Company"]),
                        DB.NewDBParameter("@department", dr["Department"]),
                        DB.NewDBParameter("@address", dr["Street"] + " " + dr["Zip"] + " " + dr["City"])
                        );

                        // The comma is added only when the list already has ids, so an empty
                        // "clientid" with one import gives just "40".
                        if (strUIDs != "")
                        {
                            strUIDs += ",";
                        }
                        strUIDs = strUIDs + InsertedID;
                    }
                }

                int iTID = int.Parse(context.Request["ticketid"]);
                // Each id is linked with type 1 and logged as CCClientAdded, one history entry per
                // user.
                foreach (string UID in strUIDs.Split(','))
                {
                    DB.ExecuteNonQuery("INSERT htblticketuserrelation (ticketid, userid, type) VALUES (@p1,@p2,1)", DB.NewDBParameter("@p1", iTID), DB.NewDBParameter("@p2", UID));

                    Dictionary<HistoryItem, object> items = new Dictionary<HistoryItem, object>
{
{HistoryItem.UserID2 , UID},
{HistoryItem.Status , 1},
};
                    GARTATRO.Controllers.HistoryController.InsertHistory(HistoryType.CCClientAdded, iTID, items);

                }
                GetTicketCCusers(iTID, true);
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex);
                jsreturnobject.Error = true;
                jsreturnobject.Emsg = ex.Message;

            }
            page.Response.Write(jsreturnobject.GetJson());
        }

        /// <summary>
        /// Renames custom ticket filter "fid" to "newtitle". It refuses any title the current user
        /// already has on a filter, including the filter's own current title. Emsg returns the new
        /// title on success.
        /// </summary>
        private static void RenameTicketFilter()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsreturnobject = new JsReturnObject();
            try
            {
                int FID = int.Parse(context.Request["fid"]);
                string NewTitle = context.Request["newtitle"];
                // The uniqueness check is per user, so two users can hold filters with the same
                // title.
                if (DB.ExecuteDataset("SELECT filterid FROM htblcustomticketfilters WHERE title = @p1 AND userid = @userid", DB.NewDBParameter("@p1", NewTitle), DB.NewDBParameter("@userid", User.Current().UserID)).Rows.Count > 0)
                {
                    throw new Exception(Tr.Do("This title is already used", Tr.TranslationEncoding.Html) + "!");
                }
                DB.ExecuteNonQuery("UPDATE htblcustomticketfilters SET title = @p1 WHERE filterid = @p2", DB.NewDBParameter("@p1", NewTitle), DB.NewDBParameter("@p2", FID));
                // TabsLock is held while the cached tab rows are changed. Matching compares
                // filterid as strings, so a tab stored with the same number in another type still
                // matches.
                lock (User.Current().TabsLock) foreach (DataRow tab in User.Current().Tabs.Values.Where(t => t["filterid"].ToString() == FID.ToString())) tab["title"] = NewTitle; // its tabs show the new title
                jsreturnobject.Emsg = NewTitle;
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex);
                jsreturnobject.Error = true;
                jsreturnobject.Emsg = ex.Message;

            }
            page.Response.Write(jsreturnobject.GetJson());
        }

        /// <summary>
        /// Removes several CC users, given as the comma-separated "clients" field, from ticket
        /// "tid". Each removal gets its own CCClientRemoved history entry.
        /// </summary>
        private static void RemoveCCUsers()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsreturnobject = new JsReturnObject();
            try
            {
                int iTID = int.Parse(context.Request["tid"]);
                // RemoveEmptyEntries drops blanks, so "3,,5," yields 3 and 5. Parsing is lazy, so
                // a non-numeric entry throws mid-loop after the earlier users were already
                // removed.
                var ClientIDs = from s in context.Request["clients"].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries)
                                select Int32.Parse(s);

                foreach (int iCID in ClientIDs)
                {


                DB.ExecuteNonQuery("DELETE FROM htblticketuserrelation WHERE ticketid = @p1 AND userid = @p2", DB.NewDBParameter("@p1", iTID), DB.NewDBParameter("@p2", iCID));

                Dictionary<HistoryItem, object> items = new Dictionary<HistoryItem, object>
{
{HistoryItem.UserID2 , iCID},
{HistoryItem.Status , 1},
};
                    GARTATRO.Controllers.HistoryController.InsertHistory(HistoryType.CCClientRemoved, iTID, items);
                }
                // GetTicketCCusers is called once, after all removals and history entries are
                // written.
                GetTicketCCusers(iTID,true);
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex);
                jsreturnobject.Error = true;
                jsreturnobject.Emsg = ex.Message;

            }
            page.Response.Write(jsreturnobject.GetJson());
        }
    }
}
