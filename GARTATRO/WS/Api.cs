/*
 * Serves a helpdesk web API driven by request parameters. Load reads the "action" value, checks
 * the cached license, and hands the request to one static handler per action. Each handler reads
 * its inputs from HttpContext.Current.Request and checks the "key" value against tsysApiKeys
 * before doing anything else. It then queries and changes the database through the DB helper,
 * records what changed through HistoryController, and writes one serialized return model to the
 * response. Shared private helpers resolve users and agents from a username, email or display
 * name, build subscriber lists, parse custom-field JSON and store uploaded files against a note.
 * The user and agent helpers report problems by appending " | "-terminated text to a StringBuilder
 * and clearing a success flag passed by reference, so a caller can gather every problem of a
 * request before deciding whether to write anything.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.IO;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using System.Globalization;
using GARTATRO.Models.API;
using GARTATRO.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Vereyon.Web;

namespace GARTATRO.WS
{
    /// <summary>
    /// All members are static and every handler works only on HttpContext.Current, so no request
    /// state is kept on the class between calls. Handlers are reached only through the switch in
    /// Load; each one builds its own return object and writes it exactly once at its end or inside
    /// its branches.
    /// </summary>
    public class Api
    {

        /// <summary>
        /// Main method called from the webservice
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void Load(Object sender, EventArgs e)
        {
            // HttpRequest's string indexer searches the query string, form values, cookies and
            // server variables in turn. Every parameter read below can therefore arrive by GET or
            // by POST form, and a missing one reads as null rather than an empty string.
            HttpContext context = HttpContext.Current;

            // A request without an action gets an empty response body. No license check runs,
            // nothing is written, and no handler is called.
            if (context.Request["action"] == null)
            {
                return;
            }

            // Check license status
            License license = (License)CacheController.GetFromCache(CacheItem.License);

            // The cached License object decides access before any action runs. Only the seven
            // listed editions pass this test; any other edition gets a fixed JSON refusal string
            // written directly rather than a serialized return model, and the method stops.
            if (license.Edition != LicenseType.Trial &&
                license.Edition != LicenseType.Premium &&
                license.Edition != LicenseType.Enterprise &&
                license.Edition != LicenseType.Corporate &&
                license.Edition != LicenseType.Ultimate &&
                license.Edition != LicenseType.Professional &&
                license.Edition != LicenseType.NetworkSupport)
            {
                context.Response.Write("{\"Success\": false, \"Message\": \"Only available in professional version or higher.\"}");
                return;
            }
            // An edition that passes the list is still refused when its status is an expired key
            // or a banned key. The same refusal text is written as for an unlisted edition.
            if (license.Status == LicenseStatus.ExpiredKey || license.Status == LicenseStatus.Banned)
            {
                context.Response.Write("{\"Success\": false, \"Message\": \"Only available in professional version or higher.\"}");
                return;
            }

            // Check which method is requested
            switch (context.Request["action"].ToLower())
            {
                // The action is lowercased before matching, so "AddTicket", "ADDTICKET" and
                // "addticket" all reach addTicket. Each handler reads its own parameters and
                // writes its own response; Load writes nothing further after a handler returns.
                case "addticket": addTicket(); break;
                case "editticket": editTicket(); break;
                case "getticket": getTicket(); break;
                case "addasset": addAsset(); break;
                case "removeasset": removeAsset(); break;
                case "getassets": getAssets(); break;
                case "addnote": addNote(); break;
                case "editnote": editNote(); break;
                case "getnotes": getNotes(); break;
                case "searchtickets": searchTickets(); break;
                case "searchusers": searchUsers(); break;
                case "edituser": editUser(); break;
                case "editticketcustomfield": editTicketCustomField(); break;
                case "deleteticketcustomfield": deleteTicketCustomField(); break;
                // An unknown action gets the plain text "Invalid action." rather than JSON. This
                // reply comes only after the license check has passed.
                default: context.Response.Write("Invalid action."); break;
            }
        }

        public static object Updated { get; set; }

        #region AddTicket
        /// <summary>
        /// New action for adding tickets.
        /// </summary>
        static void addTicket()
        {
            // Validates every input first, collecting all problems in failed while clearing
            // success, and writes to the database only when nothing failed. The writes then follow
            // a fixed order: optional new user, ticket row, default mail account, team link,
            // description note, custom fields, history, last-note user, attachments. The
            // attachments need the note id, and the history entry needs that id as well. Whatever
            // branch runs, exactly one AddTicketReturn is serialized at the very end.
            HttpContext context = HttpContext.Current;
            // Collects human-readable problems, each ending in " | ". On failure the trailing
            // separators are trimmed and the text is appended to the failure message. On success
            // the same builder can still carry informational text, such as the notice that a
            // missing user was created, and that text follows the success message.
            StringBuilder failed = new StringBuilder();
            AddTicketReturn ret;
            int typeID, teamID, priorityID, stateID;
            bool success;
            // Holds the text returned by the custom-field check for the most recent field only. It
            // is reassigned on every loop pass, so a non-empty value from one field is overwritten
            // by the next field's result; success, however, stays false once any field has failed.
            string reasons = "";
            // Carries the resolved ticket type into TicketController's custom-field check and
            // insert. It is set both for a named type that exists and for the configured default
            // type; it stays null only when the named type was not found, and that case has
            // already failed the call.
            int? nullableTypeID = null;
            // Names of uploaded files, returned to the caller in the success reply. It stays empty
            // when the request carries no files.
            List<string> files = new List<string>();

            // Check key
            if (context.Request["key"] != null)
            {
                // The key must match a row in tsysApiKeys exactly. Only the number of matching
                // rows is used; no key id is kept, so every valid key grants the same rights to
                // every action.
                string query = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
                IDbDataParameter[] dbParams = { DB.NewDBParameter("@key", context.Request["key"]) };
                System.Data.DataTable dt = DB.ExecuteDataset(query, dbParams);

                // With no matching key the reply is a plain failure and no other request value is
                // read. The other handlers repeat this same lookup at their start.
                if (dt.Rows.Count != 0)
                {
                    try
                    {
                        string teamname = "", typeName = "", userdisplayName, userEmail,
                            username, userDomain, agentName, priorityName, description, subject, insertUserQuery;
                        // Each validation step below can only set success to false, never back to
                        // true. A failure early on does not stop the later checks, so one reply
                        // can list several problems, for example both a missing subject and an
                        // unknown priority.
                        success = true;
                        int userID;

                        // Get the subject
                        subject = "";
                        // A missing subject is a failure, but an empty subject= parameter is
                        // accepted because only null is tested.
                        if (context.Request["subject"] != null)
                        {
                            subject = context.Request["subject"];
                        }
                        else
                        {
                            failed.Append("No subject given. | ");
                            success = false;
                        }

                        // Get the description
                        description = "";
                        // A missing description fails the call. A given one is cleaned before it
                        // is stored as the ticket's description note.
                        if (context.Request["description"] != null)
                        {
                            description = context.Request["description"];
                            // The two empty-paragraph patterns are removed before the class
                            // attributes are stripped. After stripping, the exact patterns would
                            // no longer match, so the order of these four replacements matters.
                            // HtmlSanitizer then filters whatever HTML remains.
                            description = description.Replace("<p class=\"MsoNormal\"><o:p>&nbsp;</o:p></p>", "");
                            description = description.Replace("<p class=\"MsoNormal\">&nbsp;</p>", "");
                            description = description.Replace(" class=\"MsoNormal\"", "");
                            description = description.Replace(" class=\"MsoListParagraph\"", "");
                            description = HtmlSanitizer.SanitizeHtml(description);
                        }
                        else
                        {
                            failed.Append("No description given. | ");
                            success = false;
                        }

                        // Check the type the ticket has to get
                        typeID = 0;
                        // A named type is matched on its exact typename. An unknown name leaves
                        // typeID at 0 and nullableTypeID null and fails the call. The team lookup
                        // below still runs with that 0.
                        if (context.Request["type"] != null)
                        {
                            typeName = context.Request["type"];
                            string query2 = "SELECT tickettypeid FROM htbltickettypes WHERE typename = @type";
                            dbParams = new[] { DB.NewDBParameter("@type", typeName) };
                            object ob2 = DB.ExecuteScalar(query2, dbParams);
                            if (ob2 != null)
                            {
                                // The scalar is cast straight to int, so tickettypeid must come
                                // back as a 32-bit integer for this branch to succeed.
                                typeID = (int)ob2;
                                nullableTypeID = typeID;
                            }
                            else
                            {
                                failed.Append("Given type does not exist. | ");
                                success = false;
                            }
                        }
                        else
                        {
                            // With no type given, the type referenced by
                            // htblsetup.defaulttickettype is used. Rows[0] needs the join to
                            // return a row; an empty result throws IndexOutOfRangeException, which
                            // the catch at the end turns into "Something went wrong".
                            System.Data.DataTable dt2 = DB.ExecuteDataset("SELECT tickettypeid, typename FROM htbltickettypes JOIN htblsetup ON defaulttickettype = tickettypeid", new IDbDataParameter[] { });
                            DataRow dataRow = dt2.Rows[0];
                            typeName = dataRow["typename"].ToString();
                            typeID = (int)dataRow["tickettypeid"];
                            nullableTypeID = typeID;
                        }

                        // Check the prority the ticket has to get
                        priorityID = 0;
                        // Priority follows the same pattern as type. An exact name match supplies
                        // the id; an unknown name records "Given priority does not exist." and
                        // fails the call.
                        if (context.Request["priority"] != null)
                        {
                            priorityName = context.Request["priority"];
                            string query2 = "SELECT priority FROM htblpriorities WHERE name = @priorityname";
                            dbParams = new[] { DB.NewDBParameter("@priorityname", priorityName) };
                            object ob2 = DB.ExecuteScalar(query2, dbParams);
                            if (ob2 != null)
                            {
                                priorityID = (int)ob2;
                            }
                            else
                            {
                                failed.Append("Given priority does not exist. | ");
                                success = false;
                            }
                        }
                        else
                        {
                            // With no priority given, the default priority from htblsetup is used,
                            // and its display name is kept for the reply. An empty join result
                            // throws and ends in the catch, the same way as the default type.
                            System.Data.DataTable dt2 = DB.ExecuteDataset("SELECT priority, name FROM htblpriorities JOIN htblsetup ON defaultpriority = priority", new IDbDataParameter[] { });
                            DataRow dataRow = dt2.Rows[0];
                            priorityName = dataRow["name"].ToString();
                            priorityID = (int)dataRow["priority"];
                        }

                        // Check the team the ticket has to go to, based on type or just given.
                        teamname = "";
                        teamID = 0;
                        // An explicitly named team takes precedence. Without one, the team is
                        // derived from the links between the resolved type and its teams in
                        // htbltickettypeteams.
                        if (context.Request["team"] != null)
                        {
                            string query2 = "SELECT teamid FROM htblteams WHERE teamname = @teamname";
                            dbParams = new[] { DB.NewDBParameter("@teamname", context.Request["team"]) };
                            object ob2 = DB.ExecuteScalar(query2, dbParams);
                            if (ob2 != null)
                            {
                                teamID = (int)ob2;
                                // The reply echoes the team name as the caller sent it, not as it
                                // is stored in htblteams. With the default database collation the
                                // two can differ in letter case.
                                teamname = context.Request["team"];
                            }
                            else
                            {
                                failed.Append("Given team does not exist. | ");
                                success = false;
                            }
                        }
                        else
                        {
                            // Belongs to the assigned type
                            string query3 = @"SELECT t.teamname, t.teamid FROM htblteams t 
                                                JOIN htbltickettypeteams tt ON tt.teamid = t.teamid 
                                                JOIN htbltickettypes ty ON ty.tickettypeid = tt.tickettypeid
                                                WHERE ty.tickettypeid = @typeid";
                            dbParams = new[] { DB.NewDBParameter("@typeid", typeID) };
                            System.Data.DataTable dt2 = DB.ExecuteDataset(query3, dbParams);
                            // The type must be linked to exactly one team for the team to be
                            // derived. Zero links and several links both fail the call, each with
                            // its own message. For example, a type linked to two teams gives "More
                            // than one team found for this type.", and the caller must then name
                            // the team explicitly.
                            if (dt2.Rows.Count == 1)
                            {
                                teamname = dt2.Rows[0]["teamname"].ToString();
                                teamID = (int)dt2.Rows[0]["teamid"];
                            }
                            else
                            {
                                success = false;
                                if (dt2.Rows.Count == 0)
                                {
                                    failed.Append("No team found for this type. | ");
                                }
                                if (dt2.Rows.Count > 1)
                                {
                                    failed.Append("More than one team found for this type. | ");
                                }
                            }

                        }

                        // Check for a datetime
                        object date = DBNull.Value;
                        if (context.Request["date"] != null)
                        {
                            try
                            {
                                // RoundtripKind keeps the DateTimeKind of an ISO 8601 value, so
                                // "2015-05-06T10:00:00Z" stays UTC. When no date is given, date
                                // stays DBNull and the date column is left out of the ticket
                                // INSERT below.
                                date = DateTime.Parse(context.Request["date"], null, DateTimeStyles.RoundtripKind);
                            }
                            catch (FormatException)
                            {
                                // An unparsable date is reported with the raw value quoted inside
                                // the message, so the caller can see what was received.
                                failed.Append("Given date is not in a correct format: '" + context.Request["date"] + "' | ");
                                success = false;
                            }
                        }

                        // Get the user
                        username = "";
                        userID = 0;
                        insertUserQuery = "";
                        userEmail = "";
                        userdisplayName = "";
                        userDomain = "";

                        // Resolves the requesting user. A stored match fills userID and the name
                        // fields. When no stored user matches, but one can be built from the
                        // directory cache or a valid email, the helper fills insertUserQuery
                        // instead, and the insert waits until every check has passed.
                        getUserParams(context.Request["username"], context.Request["email"], context.Request["displayname"], ref userID, ref username, ref userEmail, ref userdisplayName, ref insertUserQuery, ref failed, ref success);

                        // Get the agent
                        agentName = "";
                        // Kept as object so it can hold either an int agent id or DBNull.Value.
                        // DBNull is the value when neither an explicit agent nor a default agent
                        // of the type exists, and it goes straight into the @agent parameter.
                        object agentID = 0;
                        int agentUserID = 0;
                        bool agentFound = false;

                        // typeID is passed so that, when no agent fields are given, the default
                        // agent of the ticket type is assigned. An explicit agent that cannot be
                        // found, or that matches several agents, fails the call.
                        getAgentParams(context.Request["agentusername"], context.Request["agentemail"], context.Request["agentdisplayname"], typeID, ref agentUserID, ref agentID, ref agentFound, ref agentName, ref failed, ref success);

                        // Check if ticket is agent-initiated or not.
                        bool agentInitiated = false;
                        // agentInitiated is accepted only when an agent was found, whether given
                        // explicitly or taken from the type's default. Its value must be "true" or
                        // "false" in any letter case; anything else fails. Leaving the parameter
                        // out means false.
                        if (context.Request["agentInitiated"] != null)
                        {
                            if (agentFound)
                            {
                                if (context.Request["agentInitiated"].ToLower() == "true" || context.Request["agentInitiated"].ToLower() == "false")
                                {
                                    agentInitiated = context.Request["agentInitiated"].ToLower() == "true";
                                }
                                else
                                {
                                    failed.Append("Agent initiated must be 'true' or 'false' | ");
                                    success = false;
                                }
                            }
                            else
                            {
                                failed.Append("Ticket can't be set to agent initiated because no agent was given or found. | ");
                                success = false;
                            }
                        }

                        // Check if the ticket has to be set to personal
                        bool isPersonal = false;
                        if (context.Request["personal"] != null)
                        {
                            // personal is optional and independent of any agent. The only accepted
                            // values are "true" and "false" in any letter case.
                            if (context.Request["personal"].ToLower() == "true" || context.Request["personal"].ToLower() == "false")
                            {
                                isPersonal = context.Request["personal"].ToLower() == "true";
                            }
                            else
                            {
                                failed.Append("Personal must be 'true' or 'false' | ");
                                success = false;
                            }
                        }

                        // Get the correct state that has been defined in the settings (open/waiting-for-user)
                        string defaultTicketState = DefaultStateMethods.GetDescription(DefaultState.Open);
                        // A user-initiated ticket gets state id 2, and the reply shows the
                        // description of DefaultState.Open. An agent-initiated ticket instead
                        // takes both the name and the id of the state flagged [default] = 1 in
                        // htblticketstates. Rows[0] throws when no state carries that flag, and
                        // the catch reports it.
                        if (!agentInitiated)
                        {
                            defaultTicketState = DefaultStateMethods.GetDescription(DefaultState.Open);
                            stateID = 2;
                        }
                        else
                        {
                            DataRow dr = DB.ExecuteDataset("SELECT TOP 1 * FROM htblticketstates WHERE [default] = 1", new IDbDataParameter[] { }).Rows[0];
                            defaultTicketState = (string)dr["statename"];
                            stateID = (int)dr["ticketstateid"];
                        }

                        #region Check custom fields
                        // customfields carries JSON of the form
                        // {"customFields":[{"name":"...","value":"..."} or
                        // {"name":"...","values":[...]}]}. A format error or a duplicate name
                        // throws CustomException inside GetApiCustomFieldList, and the catch at
                        // the end turns it into the failure message.
                        List<ApiCustomField> fieldsList = new List<ApiCustomField>();
                        if (context.Request["customfields"] != null)
                        {
                            string fieldsStr = context.Request["customfields"];
                            fieldsList = GetApiCustomFieldList(fieldsStr);
                        }

                        foreach (ApiCustomField field in fieldsList)
                        {
                            // The name is compared with LIKE, so the lookup follows the database's
                            // LIKE rules rather than plain equality.
                            string query2 = "SELECT fieldid from htblcustomfields where name LIKE @name";
                            int fieldID;
                            try
                            {
                                // Under SQLite, every "[" in the field name is rewritten to "[[]"
                                // before the LIKE lookup; for other connections the name is used
                                // unchanged. A name that matches no field makes ExecuteScalar
                                // return null and the int cast throw. The catch then records the
                                // missing field and stops checking the remaining fields.
                                string cFieldName = (TicketController.IsSQLiteConnection() ? field.Name.Replace("[", "[[]") : field.Name);
                                fieldID = (int)DB.ExecuteScalar(query2, new[] { DB.NewDBParameter("@name", cFieldName) });
                            }
                            catch (Exception)
                            {
                                failed.Append("No custom field with name " + field.Name + " found.");
                                success = false;
                                break;
                            }
                            // checkCustomField returns an empty string when the value fits this
                            // field for the ticket's type; any other text is a problem
                            // description. That text is appended to failed and blocks creation.
                            reasons = TicketController.checkCustomField(nullableTypeID, fieldID, field.Name, field.Value);
                            if (!reasons.Equals(""))
                            {
                                success = false;
                                failed.Append(reasons);
                            }
                        }
                        #endregion

                        // Everything from here on writes to the database, and it runs only when
                        // every check above succeeded. Nothing has been written before this point,
                        // so a rejected request changes no rows.
                        if (success)
                        {
                            bool created = true;

                            // Create the user when it does not exist yet
                            if (insertUserQuery != "")
                            {
                                // The user row is created only now, after validation, so a
                                // rejected request never creates a user. ExecuteInsert returns the
                                // new id through its out parameter, and that id becomes the
                                // ticket's fromuserid.
                                int id;
                                DB.ExecuteInsert(insertUserQuery, out id, DB.NewDBParameter("@email", userEmail), DB.NewDBParameter("@username", username), DB.NewDBParameter("@domain", userDomain), DB.NewDBParameter("@name", userdisplayName));
                                userID = id;
                                // This note goes into failed even though the call succeeds. The
                                // success message below prints failed after its own text, so the
                                // caller learns that a user was created.
                                failed.Append("Given user didn't exist but is created.");
                            }

                            // The parameters here, the column names in insertRows and the value
                            // expressions in insertValues must stay in step. The two lists are
                            // paired purely by position: column i receives value i.
                            List<System.Data.IDbDataParameter> dbParams2 = new List<IDbDataParameter>() {
                                DB.NewDBParameter("@subject", subject),
                                DB.NewDBParameter("@type", typeID),
                                DB.NewDBParameter("@state", stateID),
                                DB.NewDBParameter("@priority", priorityID),
                                DB.NewDBParameter("@user", userID),
                                DB.NewDBParameter("@agent", agentID),
                                DB.NewDBParameter("@flagged", false),
                                DB.NewDBParameter("@agentInitiated", agentInitiated),
                                DB.NewDBParameter("@personal", isPersonal)
                            };
                            // Column list for the ticket INSERT. Each entry pairs by index with
                            // insertValues; for example, "sourceid" receives the literal 3 and
                            // "lastuserreply" receives GETDATE() from the database clock.
                            List<string> insertRows = new List<string>() {
                                "subject",
                                "tickettypeid",
                                "ticketstateid",
                                "priority",
                                "fromuserid",
                                "agentid",
                                "flagged",
                                "sourceid",
                                "agentinitiated",
                                "ispersonal",
                                "lastuserreply"
                            };
                            // Value expressions, in the same order as insertRows. Most are
                            // parameters bound from dbParams2; two are literal SQL that the
                            // database evaluates itself.
                            List<string> insertValues = new List<string>() {
                                "@subject",
                                "@type",
                                "@state",
                                "@priority",
                                "@user",
                                "@agent",
                                "@flagged",
                                "3",
                                "@agentInitiated",
                                "@personal",
                                "GETDATE()"
                            };
                            // The optional creation date is appended to all three lists at once.
                            // It keeps its position pairing with the column list, and when it is
                            // left out the ticket row gets no explicit date from this call.
                            if (date is DBNull == false)
                            {
                                dbParams2.Add(DB.NewDBParameter("@date", date));
                                insertRows.Add("date");
                                insertValues.Add("@date");
                            }


                            // The INSERT is assembled only from the fixed column and value lists
                            // above, so no request text enters the SQL itself; all request values
                            // travel as parameters.
                            string ticketQuery = "INSERT INTO htblticket ("
                                + string.Join(", ", insertRows)
                                + ") VALUES ("
                                + string.Join(", ", insertValues)
                                + ")";

                            int ticketID;
                            // ExecuteInsert returns the new ticket id through its out parameter.
                            // Every later write in this method is keyed by that id.
                            DB.ExecuteInsert(ticketQuery, out ticketID, dbParams2.ToArray());

                            //Get the default account
                            System.Data.DataTable accountIdTable = DB.ExecuteDataset("SELECT accountid FROM htblemailaccounts WHERE [default] = 1");

                            //Set the ticket account
                            if (accountIdTable.Rows.Count > 0)
                            {
                                // Only the first row flagged [default] = 1 in htblemailaccounts is
                                // used. When no account carries the flag, the ticket's accountid
                                // is left as it was inserted.
                                string query6 = @"UPDATE htblticket SET accountid = @accountid WHERE ticketid = @ticketid";
                                DB.ExecuteNonQuery(query6, DB.NewDBParameter("@accountid", accountIdTable.Rows[0][0]), DB.NewDBParameter("@ticketid", (ticketID)));
                            }

                            // Insert the team if it's assigned
                            if (teamID != 0)
                            {
                                // A link row in htblticketteam is written only for a nonzero team
                                // id. A type whose team link could not be resolved has already
                                // failed validation before this point.
                                string query3 = "INSERT INTO htblticketteam (ticketid,teamid) VALUES (@ticketid,@teamid)";
                                DB.ExecuteNonQuery(query3, DB.NewDBParameter("@ticketid", (ticketID)), DB.NewDBParameter("@teamid", teamID));
                            }

                            // Insert the description/note
                            string query4 = "INSERT INTO htblnotes (ticketid,userid,date,note,notetype,emailmessageid) VALUES (@ticketid,@userid,getDate(),@note,3,@emailmessageid)";
                            // Each new ticket gets a fresh email message id on its description
                            // note. addNote later copies the most recent non-null message id of
                            // the ticket onto new notes, so they join this thread.
                            string newEmailMessageID = HelpdeskActions.GetNewEmailMessageID();
                            int noteID;

                            // notetype 3 marks the ticket's description note. getTicket and
                            // editTicket read the description through it, and getNotes leaves it
                            // out. For an agent-initiated ticket the note is attributed to the
                            // agent's user id; otherwise it belongs to the requesting user.
                            DB.ExecuteInsert(query4, out noteID, DB.NewDBParameter("@ticketid", (ticketID))
                                , DB.NewDBParameter("@userid", agentInitiated ? agentUserID : userID)
                                , DB.NewDBParameter("@note", description)
                                , DB.NewDBParameter("@emailmessageid", newEmailMessageID));

                            // Get subject and user for email
                            string query5 = "SELECT TOP 1 htblticket.fromuserid, htblticket.date FROM htblticket WHERE htblticket.ticketid = @p1";
                            // The ticket is read back to obtain the date as actually stored,
                            // covering a database-supplied date when none was sent, and the owner
                            // id used for userid_lastnote below.
                            System.Data.DataTable dt2 = DB.ExecuteDataset(query5, DB.NewDBParameter("@p1", (ticketID)));

                            //Insert the custom fields
                            foreach (ApiCustomField field in fieldsList)
                            {
                                // Field id and type are looked up again by name for each validated
                                // field, because the validation loop kept neither.
                                string query7 = "SELECT fieldid, type from htblcustomfields where name LIKE @name";
                                DataTable dt3 = DB.ExecuteDataset(query7, DB.NewDBParameter("@name", field.Name));
                                if (dt3.Rows.Count > 0)
                                {
                                    int fieldID = (int)dt3.Rows[0]["fieldid"];
                                    int type = (int)dt3.Rows[0]["type"];
                                    string saveValue;
                                    // A field whose stored type is 3 has its value passed through
                                    // TicketController.checkBoolean before it is saved. Values of
                                    // every other type are saved exactly as the caller sent them.
                                    if (type == 3)
                                    {
                                        saveValue = TicketController.checkBoolean(field.Value);
                                    }
                                    else
                                    {
                                        saveValue = field.Value;
                                    }
                                    // nullableTypeID is passed along with the value, so
                                    // TicketController can store the field in the context of the
                                    // ticket's type.
                                    TicketController.addCustomField(ticketID, nullableTypeID, fieldID, saveValue);
                                }
                            }

                            // Set history.
                            Dictionary<HistoryItem, object> historyValues = new Dictionary<HistoryItem, object>
                        {
                            {HistoryItem.NoteID, noteID}
                        };
                            // The history entry always names the description note. AgentID2 is
                            // added only when an agent was assigned, and that same condition
                            // selects TicketCreatedAndAgentAssigned instead of TicketCreated.
                            if (agentFound)
                            {
                                historyValues.Add(HistoryItem.AgentID2, agentID);
                            }

                            HistoryController.InsertHistory(agentFound ? HistoryType.TicketCreatedAndAgentAssigned : HistoryType.TicketCreated, ticketID, historyValues);

                            // Set last user reply
                            string query9 = "UPDATE htblticket SET userid_lastnote = @p2 WHERE ticketid = @tid";
                            // userid_lastnote is set to the ticket's fromuserid as read back
                            // above, not to the author of the description note. An agent-initiated
                            // ticket therefore still records the requesting user here.
                            DB.ExecuteNonQuery(query9, DB.NewDBParameter("@tid", (ticketID)), DB.NewDBParameter("@p2", dt2.Rows[0]["fromuserid"]));

                            if (!reasons.Equals(""))
                            {
                                created = false;
                            }

                            // Attachments
                            if (context.Request.Files.Count > 0)
                            {
                                // Attachments are stored after the description note exists,
                                // because they are saved against noteID. Their names are collected
                                // for the reply.
                                files = processAttachments(context, noteID);
                            }

                            if (created)
                            {
                                // Return success
                                ret = new AddTicketReturn();
                                ret.Success = true;
                                // Any informational text in failed, such as the user-created
                                // notice, follows the success text unchanged.
                                ret.Message = "The creation was successful. " + failed;
                                ret.TicketID = ticketID;
                                ret.Subject = subject;
                                ret.Description = description;
                                // The creation date comes from the row read back after the insert,
                                // so it reflects the stored value rather than the request value.
                                ret.CreationDate = (DateTime)dt2.Rows[0]["date"];
                                ret.Type = typeName;
                                ret.Priority = priorityName;
                                // The reply shows the state name chosen above: DefaultState.Open's
                                // description, or the flagged default state's name for an
                                // agent-initiated ticket.
                                ret.State = defaultTicketState;
                                ret.Team = teamname;
                                ret.Agent = agentName;
                                // AgentID in the reply is the agent's user id from htblusers, not
                                // the agentid stored on the ticket. It stays 0 when no agent was
                                // assigned.
                                ret.AgentID = agentUserID;
                                ret.User = userdisplayName;
                                ret.UserID = userID;
                                ret.FollowUp = false;
                                ret.AgentInitiated = agentInitiated;
                                ret.Personal = isPersonal;
                                ret.Files = files;
                                // Custom fields are echoed back exactly as parsed from the
                                // request, not as they were stored, so a checkBoolean-normalized
                                // value is not reflected here.
                                ret.CustomFields = fieldsList;
                            }
                            else
                            {
                                // Return failure
                                string temp = failed.ToString();
                                // TrimEnd removes every trailing '|' and ' ', so "No subject
                                // given. | No description given. | " becomes "No subject given. |
                                // No description given.". Separators between entries are kept.
                                failed = new StringBuilder(temp.TrimEnd(new[] { '|', ' ' }));
                                string tempReasons = reasons;
                                reasons = tempReasons.TrimEnd(new[] { '|', ' ' });
                                ret = new AddTicketReturn();
                                ret.Success = false;
                                // Here the failure text from failed and the trimmed custom-field
                                // text are joined directly, with no separator between them.
                                ret.Message = "The creation has failed. -> " + failed + reasons;
                            }
                        }
                        else
                        {
                            // Return failure
                            string temp = failed.ToString();
                            failed = new StringBuilder(temp.TrimEnd(new[] { '|', ' ' }));
                            ret = new AddTicketReturn();
                            ret.Success = false;
                            // The trimmed list of every problem found during validation follows
                            // the arrow, so the caller sees all reasons at once.
                            ret.Message = "The creation has failed. -> " + failed;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Unexpected exceptions are logged to file before the reply is built. Any
                        // validation text gathered before the throw follows the exception message
                        // directly, with no separator between them.
                        ErrorLogging.LogToFile(ex, "");
                        // Return failure
                        string temp = failed.ToString();
                        failed = new StringBuilder(temp.TrimEnd(new[] { '|', ' ' }));
                        ret = new AddTicketReturn();
                        ret.Success = false;
                        ret.Message = "Something went wrong. The creation was unsuccessful -> " + ex.Message + failed;
                    }
                }
                else
                {
                    // Invalid key given
                    ret = new AddTicketReturn();
                    ret.Success = false;
                    // A key that matches no tsysApiKeys row ends the call here. No other request
                    // value is read.
                    ret.Message = "Invalid key. The creation was unsuccessful";
                }
            }
            else
            {
                // No key given
                ret = new AddTicketReturn();
                ret.Success = false;
                ret.Message = "No key given. The creation was unsuccessful";
            }
            // Runs for every path through the method, so exactly one JSON object is written.
            // JsonConvert serializes the public members of whichever AddTicketReturn the branches
            // built.
            context.Response.Write(JsonConvert.SerializeObject(ret));
        }

        #endregion

        #region EditTicket
        /// <summary>
        /// New action to edit tickets.
        /// </summary>
        static void editTicket()
        {
            // Loads the ticket, then checks each optional change against the stored values.
            // Changed columns are gathered as "column = @param," fragments in stmt and problems in
            // stmt2. Only when everything validated does it run one UPDATE on htblticket, followed
            // by the team, subscriber and history writes. Afterwards it re-reads the full ticket
            // for the reply, so the reply shows stored values even when validation failed or
            // nothing changed.
            HttpContext context = HttpContext.Current;
            EditTicketReturn ret;

            // Check for key
            if (context.Request["key"] != null)
            {
                string query = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
                IDbDataParameter[] dbParams = { DB.NewDBParameter("@key", context.Request["key"]) };
                System.Data.DataTable dt = DB.ExecuteDataset(query, dbParams);

                if (dt.Rows.Count != 0)
                {
                    // Check for ticket id
                    if (context.Request["ticketID"] != null)
                    {
                        // The ticket id is parsed with int.Parse, and this parse sits outside the
                        // try that wraps the per-field work further down.
                        int ticketid = int.Parse(context.Request["ticketID"]);
                        // The LEFT JOIN keeps a ticket that has no team link; its teamid then
                        // reads as DBNull. Only the first returned row is used.
                        string query1 = @"SELECT * FROM htblticket LEFT JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                        System.Data.DataTable dt2 = DB.ExecuteDataset(query1, DB.NewDBParameter("@p1", ticketid));

                        if (dt2.Rows.Count > 0)
                        {
                            try
                            {
                                DataRow row = dt2.Rows[0];
                                // stmt collects the SET fragments for htblticket, each ending in a
                                // comma that is trimmed before the UPDATE. stmt2 collects the
                                // problem messages, each ending in " | ", that are shown to the
                                // caller.
                                StringBuilder stmt = new StringBuilder();
                                StringBuilder stmt2 = new StringBuilder();
                                // Like addTicket, validation only ever clears this flag, so every
                                // problem is reported even after the first one.
                                bool success = true;

                                // Check type
                                string type = "";
                                bool typeChanged = false;
                                int typeID = 0;
                                // A named type is resolved to its id, and only a value different
                                // from the stored one is written. Re-sending the current type
                                // leaves stmt unchanged and records no history entry.
                                if (context.Request["type"] != null)
                                {
                                    type = context.Request["type"];
                                    string query2 = "SELECT tickettypeid FROM htbltickettypes WHERE typename = @type";
                                    dbParams = new[] { DB.NewDBParameter("@type", type) };
                                    object ob2 = DB.ExecuteScalar(query2, dbParams);
                                    if (ob2 != null)
                                    {
                                        typeID = (int)ob2;
                                        // typeID keeps the resolved id even when it equals the
                                        // stored type; @type is bound later either way, but the
                                        // SET list names the column only on a change.
                                        if ((int)row["tickettypeid"] != typeID)
                                        {
                                            stmt.Append("tickettypeid = @type,");
                                            typeChanged = true;
                                        }
                                    }
                                    else
                                    {
                                        stmt2.Append("Given type does not exist. | ");
                                        success = false;
                                    }
                                }

                                // Check state
                                string state = "";
                                bool stateChanged = false;
                                int stateID = 0;
                                // State follows the same pattern as type, with one extra rule for
                                // state id 1 below.
                                if (context.Request["state"] != null)
                                {
                                    state = context.Request["state"];
                                    string query2 = "SELECT ticketstateid FROM htblticketstates WHERE statename = @statename";
                                    dbParams = new[] { DB.NewDBParameter("@statename", state) };
                                    object ob2 = DB.ExecuteScalar(query2, dbParams);
                                    if (ob2 != null)
                                    {
                                        stateID = (int)ob2;
                                        // The message treats state id 1 as closing the ticket.
                                        // Moving to it is refused whenever
                                        // HelpdeskActions.HasCustomFieldsFilled(0, false) returns
                                        // true. For any other state, only a value different from
                                        // the stored one is written.
                                        if (stateID == 1 && HelpdeskActions.HasCustomFieldsFilled(0, false))
                                        {
                                            stmt2.Append("Can't close this ticket, there are still required custom fields to be filled in. | ");
                                            success = false;
                                        }
                                        else if ((int)row["ticketstateid"] != stateID)
                                        {
                                            stmt.Append("ticketstateid = @state,");
                                            stateChanged = true;
                                        }
                                    }
                                    else
                                    {
                                        stmt2.Append("Given state does not exist. | ");
                                        success = false;
                                    }
                                }

                                // Check priority
                                string priority = "";
                                bool priorityChanged = false;
                                int priorityID = 0;
                                // Priority follows the same pattern as type. An unknown name
                                // fails; an unchanged one is simply left out of the update.
                                if (context.Request["priority"] != null)
                                {
                                    priority = context.Request["priority"];
                                    string query2 = "SELECT priority FROM htblpriorities WHERE name = @priorityname";
                                    dbParams = new[] { DB.NewDBParameter("@priorityname", priority) };
                                    object ob2 = DB.ExecuteScalar(query2, dbParams);
                                    if (ob2 != null)
                                    {
                                        priorityID = (int)ob2;
                                        if ((int)row["priority"] != priorityID)
                                        {
                                            stmt.Append("priority = @priority,");
                                            priorityChanged = true;
                                        }
                                    }
                                    else
                                    {
                                        stmt2.Append("Given priority does not exist. | ");
                                        success = false;
                                    }
                                }

                                // Check team
                                bool teamChanged = false;
                                int teamID = 0;
                                string query7 = "";
                                // The team lives in htblticketteam rather than on the ticket row,
                                // so a team change is applied by its own statement, query7, and
                                // not through stmt.
                                if (context.Request["team"] != null)
                                {
                                    string query2 = "SELECT teamid FROM htblteams WHERE teamname = @teamname";
                                    dbParams = new[] { DB.NewDBParameter("@teamname", context.Request["team"]) };
                                    object ob2 = DB.ExecuteScalar(query2, dbParams);
                                    if (ob2 != null)
                                    {
                                        // The team exists; the remaining steps decide whether the
                                        // ticket's link row must be updated or created.
                                        teamID = (int)ob2;

                                        //Teamrelation doesn't always exist in the database, therefor this check.
                                        string query6 = "SELECT teamid FROM htblticketteam WHERE ticketid = @ticketID";
                                        dbParams = new[] { DB.NewDBParameter("@ticketID", ticketid) };
                                        bool teamExists = (DB.ExecuteScalar(query6, dbParams) != null);

                                        // A ticket with no team, which reads as DBNull through the
                                        // LEFT JOIN, or with a different team counts as changed.
                                        // Re-sending the current team changes nothing.
                                        if (row["teamid"] == DBNull.Value || (int)row["teamid"] != teamID)
                                        {
                                            // The chosen statement is only remembered here. It
                                            // runs later, after all validation has passed.
                                            if (teamExists)
                                            {
                                                query7 = "UPDATE htblticketteam SET teamid = @teamid WHERE ticketid = @ticketid";
                                            }
                                            else
                                            {
                                                query7 = "INSERT INTO htblticketteam (ticketid,teamid) VALUES (@ticketid,@teamid)";
                                            }

                                            teamChanged = true;
                                        }
                                    }
                                    else
                                    {
                                        stmt2.Append("Given team does not exist. | ");
                                        success = false;
                                    }
                                }
                                // Becomes the lead text of the reply message; the trimmed problem
                                // list from stmt2 follows it.
                                string returnResult = "";

                                // Check agent
                                string agentName = "";
                                bool agentChanged = false;
                                bool newOwnerFound = false;
                                object newOwnerID = 0;
                                int agentUserID = 0;

                                // The agent helper runs only when at least one agent field is
                                // non-blank. getAgentParams therefore always takes its
                                // explicit-lookup branch from here, and editTicket never falls
                                // back to the type's default agent.
                                if (!string.IsNullOrWhiteSpace(context.Request["agentusername"]) ||
                                    !string.IsNullOrWhiteSpace(context.Request["agentemail"]) ||
                                    !string.IsNullOrWhiteSpace(context.Request["agentdisplayname"]))
                                {
                                    // Results land in agentUserID, newOwnerID, newOwnerFound and
                                    // agentName. A lookup that finds no agent, or several, appends
                                    // to stmt2 and fails the call.
                                    getAgentParams(context.Request["agentusername"], context.Request["agentemail"], context.Request["agentdisplayname"], typeID, ref agentUserID, ref newOwnerID, ref newOwnerFound, ref agentName, ref stmt2, ref success);
                                }

                                // Get the current (agent) owner of the ticket
                                string query8 = @"SELECT agentid FROM htblticket WHERE ticketid = @ticketid";
                                dbParams = new[] { DB.NewDBParameter("@ticketid", ticketid) };
                                // The current agentid may be NULL in the table, which reads as
                                // DBNull. assignedAgentID then stays 0, so any agent found above
                                // counts as a change.
                                object assignedAgentidObj = DB.ExecuteScalar(query8, dbParams);
                                int assignedAgentID = 0;
                                if (assignedAgentidObj != DBNull.Value)
                                {
                                    assignedAgentID = (int)assignedAgentidObj;
                                }
                                // unassign is parsed with bool.TryParse. A value of "true" clears
                                // the owner to DBNull and overrides any agent found above; "false"
                                // does nothing. Any other text fails the call. The column is
                                // written only when the ticket actually had an agent.
                                if (context.Request["unassign"] != null)
                                {
                                    bool unassign = false;
                                    if (bool.TryParse(context.Request["unassign"], out unassign))
                                    {
                                        if (unassign)
                                        {
                                            newOwnerID = DBNull.Value;
                                            newOwnerFound = false;
                                            if (assignedAgentidObj != DBNull.Value)
                                            {
                                                agentChanged = true;
                                                stmt.Append("agentid = @agent,");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        stmt2.Append("Unassign value should be true or false | ");
                                        success = false;
                                    }
                                }
                                // newOwnerFound is true only after getAgentParams stored an int
                                // agent id in newOwnerID, so the cast holds here. Re-assigning the
                                // agent who already owns the ticket changes nothing.
                                if (newOwnerFound && assignedAgentID != (int)newOwnerID)
                                {
                                    agentChanged = true;
                                    stmt.Append("agentid = @agent,");
                                }

                                // Check followup
                                bool flagged = false;
                                // Tracks only whether the flagged column changed, which drives the
                                // Flagged history entry. followUpFlagsSet below drives a separate
                                // entry.
                                bool flaggedChanged = false;
                                // Stays MinValue when no follow-up date applies. The update step
                                // checks for MinValue to decide whether @flaggeddate is bound at
                                // all.
                                DateTime followupdate = DateTime.MinValue;
                                string followupDuration = "";
                                // Starts at -5 and is overwritten whenever follow-up flags are
                                // set. The final value is recorded as the Type of the follow-up
                                // history entry.
                                int followupflag = -5;
                                bool followUpFlagsSet = false;
                                // Is a correct date given
                                bool validDateForAction = false;
                                if (context.Request["followup"] != null)
                                {
                                    try
                                    {
                                        // followup must parse as a bool; bool.Parse accepts "true"
                                        // and "false" in any letter case. "flagged = @flagged" is
                                        // appended whether or not the value changed, so sending
                                        // followup alone already makes the call perform an update.
                                        flagged = bool.Parse(context.Request["followup"]);
                                        if ((bool)row["flagged"] != flagged)
                                        {
                                            stmt.Append("flagged = @flagged,");
                                            flaggedChanged = true;
                                        }
                                        else
                                        {
                                            stmt.Append("flagged = @flagged,");
                                        }
                                        // flaggeddate is written only when the ticket is flagged.
                                        // Unflagging leaves the stored date untouched.
                                        if (flagged)
                                        {
                                            stmt.Append("flaggeddate = @flaggeddate,");
                                        }

                                        // Flagging with neither a date nor a duration stores
                                        // 1900-01-01 as the follow-up date and records flag value
                                        // -1. Unflagging with neither records -3.
                                        if (flagged && context.Request["followupdate"] == null && context.Request["followupduration"] == null)
                                        {
                                            followupdate = DateTime.Parse("1900-01-01 00:00:00.000");
                                            followupflag = -1;
                                            followUpFlagsSet = true;
                                        }

                                        if (!flagged && context.Request["followupdate"] == null && context.Request["followupduration"] == null)
                                        {
                                            followupflag = -3;
                                            followUpFlagsSet = true;
                                        }

                                        // followupdate and followupduration are mutually
                                        // exclusive. Sending both throws a plain Exception, which
                                        // is not a FormatException, so it bypasses the inner catch
                                        // and reaches the outer one, producing "Something went
                                        // wrong. The update was unsuccessful -> " followed by this
                                        // text.
                                        if (context.Request["followupdate"] != null)
                                        {
                                            if (context.Request["followupduration"] != null)
                                            {
                                                throw new Exception("Please fill in only one of the fields FollowUpDate or FollowUpDuration. ");
                                            }

                                            // The invariant culture with RoundtripKind accepts ISO
                                            // 8601 text such as 2015-05-06. followupflag becomes
                                            // the whole-day distance from the database's current
                                            // date; for example, a date of 2015-05-09 against a
                                            // database date of 2015-05-06 gives 3.
                                            validDateForAction = DateTime.TryParse(context.Request["followupdate"], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out followupdate);
                                            if (!validDateForAction)
                                            {
                                                throw new Exception("Date should be formatted following the ISO 8601 standard. e.g. 2015-05-06.");
                                            }
                                            followupflag = followupdate.Date.Subtract(DB.GetDBDate().Date).Days;
                                            followUpFlagsSet = true;

                                            // Disallow to set followup date in the past
                                            if (followupdate != DateTime.MinValue.Date)
                                            {
                                                // The comparison is against midnight of the
                                                // database's today. A date of today at any time
                                                // passes, and any earlier day throws.
                                                if (DateTime.Compare(followupdate, DB.GetDBDate().Date) < 0)
                                                {
                                                    throw new Exception("The chosen follow-up date is earlier than the current date. ");
                                                }
                                            }

                                        }
                                        if (context.Request["followupduration"] != null)
                                        {
                                            // The duration is a number of days. int.Parse runs
                                            // before the TryParse check, so text that is not an
                                            // integer raises FormatException and is reported with
                                            // the followup message below. A negative integer
                                            // reaches the explicit check and throws instead.
                                            followupDuration = context.Request["followupduration"];
                                            followupflag = int.Parse(followupDuration);
                                            followUpFlagsSet = true;
                                            int parsedDuration = 0;
                                            if (!Int32.TryParse(followupDuration, out parsedDuration) || int.Parse(followupDuration) < 0)
                                            {
                                                throw new Exception("Follow-up duration must be a postive integer value. ");
                                            }
                                        }


                                    }
                                    catch (FormatException)
                                    {
                                        // Every FormatException from this block ends here,
                                        // whichever of followup or followupduration caused it.
                                        stmt2.Append("Followup has an invalid value. The value must be 'True' or 'False'. | ");
                                        success = false;
                                    }
                                }

                                // Subscribers
                                List<int> userAdds = new List<int>();
                                // Stays empty unless new subscribers remain to be added. Each
                                // subscriber row is then inserted with this single statement,
                                // bound once per agent.
                                string subscribeQuery = "";
                                bool subscribersChanged = false;
                                Dictionary<string, string> agentSubscribersNotFound;
                                if (context.Request["subscribers"] != null)
                                {
                                    // subscribers is a comma-separated list, and every entry is
                                    // trimmed. Entries may be numeric agent ids or DOMAIN\account
                                    // names. For example, "12, DOMAIN\account" becomes ["12",
                                    // "DOMAIN\account"] before lookup.
                                    string[] agentNames = context.Request["subscribers"].Split(',');
                                    string[] agentList = agentNames.Select(trimAgent).ToArray();
                                    // The helper returns only agents not yet subscribed to this
                                    // ticket, along with the entries it could not resolve.
                                    IsAgentToSubscribe(agentList, ticketid, out userAdds, out agentSubscribersNotFound);
                                    // Any unresolved entry fails the whole call. Each unresolved
                                    // entry is reported as "Agent to subscribe <entry> Not
                                    // found|".
                                    if (agentSubscribersNotFound.Count > 0)
                                    {
                                        foreach (KeyValuePair<string, string> item in agentSubscribersNotFound)
                                        {
                                            stmt2.Append("Agent to subscribe " + item.Key + " " + item.Value + "|");
                                        }

                                        success = false;
                                    }
                                    else
                                    {
                                        // When every listed agent is already subscribed, nothing
                                        // is queued and the subscriber list does not count as
                                        // changed.
                                        if (userAdds.Count > 0)
                                        {
                                            subscribersChanged = true;
                                            subscribeQuery = "INSERT INTO [htblticketsubscribers] (ticketid,agentid,type) VALUES (@ticketid,@agentid,1)";
                                        }

                                    }
                                }
                                List<int> userSubstracts = new List<int>();
                                string unsubscribeQuery = "";
                                bool subscribersRemoved = false;
                                if (context.Request["unsubscribe"] != null)
                                {
                                    // unsubscribe uses the same parsing, but in unsubscribe mode
                                    // the helper keeps only agents that currently hold a
                                    // subscription row for this ticket.
                                    string[] agentNames = context.Request["unsubscribe"].Split(',');
                                    string[] agentList = agentNames.Select(trimUsers).ToArray();
                                    IsAgentToUnsubscribe(agentList, ticketid, out userSubstracts, out agentSubscribersNotFound);

                                    if (agentSubscribersNotFound.Count > 0)
                                    {
                                        foreach (KeyValuePair<string, string> item in agentSubscribersNotFound)
                                        {
                                            stmt2.Append("Agent to unsubscribe " + item.Key + " " + item.Value + "|");
                                        }

                                        success = false;
                                    }
                                    else
                                    {
                                        if (userSubstracts.Count > 0)
                                        {
                                            subscribersRemoved = true;
                                            // One DELETE is later run per agent, removing that
                                            // agent's subscription row for this ticket.
                                            unsubscribeQuery = "DELETE FROM [htblticketsubscribers] WHERE ticketid = @ticketid AND agentid=(@agentid)";
                                        }
                                    }

                                    // Runs only when unsubscribe was also sent. The agents queued
                                    // for removal are still deleted after this step.
                                    if (userAdds.Count > 0)
                                    {
                                        // Agents that are both subscribed and unsubscribed in the same call keep their subscription unchanged.
                                        List<int> same = userAdds.Intersect(userSubstracts).ToList();
                                        if (Utils.NotEmpty(same))
                                        {
                                            foreach (int u5Id in same)
                                            {
                                                userAdds.Remove(u5Id);
                                            }
                                        }
                                        // If every queued addition was cancelled, the insert is
                                        // dropped and the additions no longer count as a change.
                                        if (Utils.NotEmpty(userAdds) == false)
                                        {
                                            subscribeQuery = "";
                                            subscribersChanged = false;
                                        }
                                    }

                                }

                                DataTable dt9;
                                // Stays null unless htblticket itself was updated. In that case it
                                // receives the new value of the updated column for the reply.
                                DateTime? updated = null;

                                // If everything is valid, do update
                                if (success)
                                {
                                    List<IDbDataParameter> parameters = new List<IDbDataParameter>();

                                    // Work runs when at least one htblticket column, the team, or
                                    // either subscriber list changed. Otherwise the call reports
                                    // "Nothing has been updated." with Success false.
                                    if (stmt.ToString() != "" || teamChanged || subscribersChanged || subscribersRemoved)
                                    {
                                        if (stmt.ToString() != "")
                                        {
                                            // Convert followupdate to a datetime format

                                            if (followupDuration != "")
                                            {
                                                followupdate = DB.GetDBDate();
                                                followupdate = followupdate.AddDays(double.Parse(followupDuration));
                                            }

                                            // @flaggeddate is left out only while followupdate is
                                            // still MinValue. All other parameters are bound
                                            // whether or not stmt names their column, so their
                                            // values are always defined.
                                            if (followupdate.Equals(DateTime.MinValue))
                                            {
                                                parameters.Add(DB.NewDBParameter("@type", typeID));
                                                parameters.Add(DB.NewDBParameter("@state", stateID));
                                                parameters.Add(DB.NewDBParameter("@priority", priorityID));
                                                parameters.Add(DB.NewDBParameter("@agent", newOwnerID));
                                                parameters.Add(DB.NewDBParameter("@flagged", flagged));

                                                parameters.Add(DB.NewDBParameter("@ticketid", (ticketid)));
                                            }
                                            else
                                            {
                                                parameters.Add(DB.NewDBParameter("@type", typeID));
                                                parameters.Add(DB.NewDBParameter("@state", stateID));
                                                parameters.Add(DB.NewDBParameter("@priority", priorityID));
                                                parameters.Add(DB.NewDBParameter("@agent", newOwnerID));
                                                parameters.Add(DB.NewDBParameter("@flagged", flagged));
                                                parameters.Add(DB.NewDBParameter("@flaggeddate", followupdate));
                                                parameters.Add(DB.NewDBParameter("@ticketid", (ticketid)));
                                            }


                                            // The trailing comma of the last fragment is removed.
                                            // The statement also sets updated=getDate(), so every
                                            // change to the ticket row refreshes that column.
                                            string temp = stmt.ToString();
                                            stmt = new StringBuilder(temp.TrimEnd(new[] { ',' }));
                                            DB.ExecuteNonQuery(string.Format("UPDATE htblticket SET {0} , updated=getDate() WHERE ticketid = @ticketid", stmt),
                                                parameters.ToArray());

                                            string query9 = "SELECT updated from htblticket WHERE ticketid = @ticketid";
                                            IDbDataParameter[] dbParams9 = { DB.NewDBParameter("@ticketid", ticketid) };
                                            // updated is read back after the write so the reply
                                            // carries the timestamp as the database stored it.
                                            updated = (DateTime?)DB.ExecuteScalar(query9, dbParams9);
                                        }

                                        if (teamChanged)
                                        {
                                            // query7 is the UPDATE or the INSERT chosen during
                                            // validation, depending on whether the ticket already
                                            // had a team link row.
                                            DB.ExecuteNonQuery(query7, DB.NewDBParameter("@ticketid", (ticketid)), DB.NewDBParameter("@teamid", teamID));
                                        }

                                        if (subscribersChanged)
                                        {
                                            // One subscription row of type 1 is inserted per
                                            // queued agent id.
                                            foreach (int subscriberUserId in userAdds)
                                            {
                                                string subscribeQuery2 = subscribeQuery;
                                                DB.ExecuteNonQuery(subscribeQuery2, DB.NewDBParameter("@ticketid", (ticketid)), DB.NewDBParameter("@agentid", subscriberUserId));
                                            }
                                        }

                                        if (subscribersRemoved)
                                        {
                                            // One DELETE runs per queued agent, removing only that
                                            // agent's row for this ticket.
                                            foreach (int userSubstractid in userSubstracts)
                                            {
                                                string unsubscribeQuery2 = unsubscribeQuery;
                                                DB.ExecuteNonQuery(unsubscribeQuery2, DB.NewDBParameter("@ticketid", (ticketid)), DB.NewDBParameter("@agentid", userSubstractid));
                                            }
                                        }

                                        // History is recorded only after all writes have
                                        // succeeded, with one entry per changed aspect. A call
                                        // that changes type and priority therefore produces two
                                        // separate entries.
                                        if (typeChanged)
                                        {
                                            Dictionary<HistoryItem, object> municipalityValues = new Dictionary<HistoryItem, object>
                            {
                                {HistoryItem.TicketTypeID, typeID},
                                {HistoryItem.Status, 1},
                            };
                                            HistoryController.InsertHistory(HistoryType.TypeChanged, ticketid, municipalityValues);
                                        }

                                        if (stateChanged)
                                        {
                                            Dictionary<HistoryItem, object> postponeValues = new Dictionary<HistoryItem, object>
                            {
                                {HistoryItem.TicketStateID, stateID},
                                {HistoryItem.Status, 0},
                            };
                                            HistoryController.InsertHistory(HistoryType.StatusChanged, ticketid, postponeValues);
                                        }

                                        if (priorityChanged)
                                        {
                                            Dictionary<HistoryItem, object> escalateValues = new Dictionary<HistoryItem, object>
                            {
                                {HistoryItem.Priority, priorityID},
                                {HistoryItem.Status, 1},
                            };
                                            HistoryController.InsertHistory(HistoryType.PriorityChanged, ticketid, escalateValues);
                                        }

                                        if (teamChanged)
                                        {
                                            Dictionary<HistoryItem, object> removalValues = new Dictionary<HistoryItem, object>
                            {
                                {HistoryItem.TeamID, teamID},
                                {HistoryItem.Status, 1},
                            };
                                            HistoryController.InsertHistory(HistoryType.TeamChanged, ticketid, removalValues);
                                        }

                                        // Both agent fields of the history entry get the new
                                        // owner. After an unassign, that value is DBNull.
                                        if (agentChanged)
                                        {
                                            Dictionary<HistoryItem, object> assignValues = new Dictionary<HistoryItem, object>
                            {
                                {HistoryItem.AgentID, newOwnerID},
                                {HistoryItem.AgentID2, newOwnerID}
                            };
                                            HistoryController.InsertHistory(HistoryType.AgentAssigned, ticketid, assignValues);
                                        }

                                        if (flaggedChanged)
                                        {
                                            Dictionary<HistoryItem, object> unescalateValues = new Dictionary<HistoryItem, object>
                            {
                                {HistoryItem.Action, flagged},
                                {HistoryItem.Type, -1},
                                {HistoryItem.Status, 1},
                            };
                                            HistoryController.InsertHistory(HistoryType.Flagged, ticketid, unescalateValues);
                                        }

                                        // This entry is independent of flaggedChanged, so one call
                                        // can write two Flagged entries. For example, flagging an
                                        // unflagged ticket without a date records Type -1 from the
                                        // flag change and another Type -1 from followupflag.
                                        if (followUpFlagsSet)
                                        {
                                            Dictionary<HistoryItem, object> followupValues = new Dictionary<HistoryItem, object>
                            {
                                {HistoryItem.Action, flagged},
                                {HistoryItem.Type, followupflag},
                                {HistoryItem.Status, 1},
                            };
                                            HistoryController.InsertHistory(HistoryType.Flagged, ticketid, followupValues);
                                        }

                                        if (subscribersChanged)
                                        {
                                            // One SubscriberAdded history entry is written per
                                            // added agent.
                                            foreach (int subscriberUserId in userAdds)
                                            {
                                                Dictionary<HistoryItem, object> subscribeValues = new Dictionary<HistoryItem, object>
                            {
                                {HistoryItem.Type, 1},
                                {HistoryItem.AgentID2, subscriberUserId}
                            };
                                                HistoryController.InsertHistory(HistoryType.SubscriberAdded, ticketid, subscribeValues);
                                            }
                                        }

                                        if (subscribersRemoved)
                                        {
                                            // Removal entries use -1 as AgentID and the removed
                                            // agent id as AgentID2.
                                            foreach (int userSubstractid in userSubstracts)
                                            {
                                                Dictionary<HistoryItem, object> subscribeValues = new Dictionary<HistoryItem, object>
                            {
                                {HistoryItem.AgentID, -1},
                                {HistoryItem.AgentID2, userSubstractid}
                            };
                                                HistoryController.InsertHistory(HistoryType.Subscriberremoved, ticketid, subscribeValues);
                                            }
                                        }

                                        returnResult = "The update was successful. ";
                                    }
                                    else
                                    {
                                        // A call with no errors but no effective change still
                                        // reports Success false.
                                        returnResult = "Nothing has been updated.";
                                        success = false;
                                    }
                                }
                                else
                                {
                                    returnResult = "The update has failed. -> ";
                                    success = false;
                                }
                                string temp2 = stmt2.ToString();
                                // Trims the trailing separator from the last problem so the
                                // message ends cleanly.
                                stmt2 = new StringBuilder(temp2.TrimEnd(new[] { '|', ' ' }));

                                string query5 = @"SELECT agentid FROM [htblticketsubscribers] WHERE ticketid=@ticketid";
                                // Subscribers are read after all writes, so the reply lists the
                                // ticket's full current subscriber set, not only the changes made
                                // by this call.
                                dt9 = DB.ExecuteDataset(query5, true, DB.NewDBParameter("@ticketid", (ticketid)));

                                // The reply is built from one wide join. The description comes
                                // from the notetype 3 note, and the agent's name and user id come
                                // from the agent's htblusers row.
                                string query3 = @"SELECT *, u.name as userdisplayName, a.name as agentname, a.userid as agentuserid FROM htblticket
                                                        LEFT JOIN htblagents ON htblagents.agentid = htblticket.agentid
                                                        LEFT JOIN htblusers a ON a.userid = htblagents.userid
                                                        LEFT JOIN htblusers u ON u.userid = htblticket.fromuserid
                                                        LEFT JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid
                                                        LEFT JOIN htblteams ON htblteams.teamid = htblticketteam.teamid
                                                        LEFT JOIN htbltickettypes ON htbltickettypes.tickettypeid = htblticket.tickettypeid
                                                        LEFT JOIN htblpriorities ON htblpriorities.priority = htblticket.priority
                                                        LEFT JOIN htblticketstates ON htblticketstates.ticketstateid = htblticket.ticketstateid
                                                        LEFT JOIN htblnotes ON htblnotes.ticketid = htblticket.ticketid AND htblnotes.notetype = 3
                                                        WHERE htblticket.ticketid = @ticketid";

                                // First() throws when the join returns no row; the catch below
                                // turns that into the failure reply. With several joined rows,
                                // only the first is used.
                                DataRow data = DB.ExecuteDataset(query3, DB.NewDBParameter("@ticketid", (ticketid))).AsEnumerable().First();
                                ret = new EditTicketReturn();
                                ret.Success = success;
                                ret.Message = returnResult + stmt2;
                                ret.TicketID = ticketid;
                                ret.Subject = Utils.FixDbNull<string>(data["subject"]);
                                ret.Description = Utils.FixDbNull<string>(data["note"]);
                                ret.CreationDate = (DateTime)data["date"];
                                ret.Type = Utils.FixDbNull<string>(data["typename"]);
                                ret.Priority = Utils.FixDbNull<string>(data["priority"]);
                                ret.State = Utils.FixDbNull<string>(data["statename"]);
                                ret.Team = Utils.FixDbNull<string>(data["teamname"]);
                                ret.Agent = Utils.FixDbNull<string>(data["agentname"]);
                                // AgentID is null when the ticket has no agent, unlike addTicket
                                // and getTicket, which report 0.
                                ret.AgentID = data["agentuserid"] == DBNull.Value ? (int?)null : (int)data["agentuserid"];
                                ret.User = Utils.FixDbNull<string>(data["userdisplayName"]);
                                ret.UserID = Utils.FixDbNull<int>(data["fromuserid"]);
                                ret.FollowUpDate = Utils.FixDbNull<DateTime>(data["flaggeddate"]);
                                ret.FollowUp = Utils.FixDbNull<bool>(data["flagged"]);
                                // getUserId maps each subscriber row to its agentid, so
                                // Subscribers lists agent ids.
                                ret.Subscribers = dt9.AsEnumerable().Select(getUserId).ToList();
                                ret.Updated = updated;
                            }
                            catch (Exception ex)
                            {
                                // Exceptions here become the failure message and are not logged to
                                // file, unlike in addTicket.
                                ret = new EditTicketReturn();
                                ret.Success = false;
                                ret.Message = "Something went wrong. The update was unsuccessful -> " + ex.Message;
                            }
                        }
                        else
                        {
                            // Return failure
                            ret = new EditTicketReturn();
                            ret.Success = false;
                            ret.Message = "No ticket found. The update was unsuccessful";
                        }
                    }
                    else
                    {
                        // No ticket id given
                        ret = new EditTicketReturn();
                        ret.Success = false;
                        ret.Message = "No ticket ID given. The update was unsuccessful";
                    }
                }
                else
                {
                    // Invalid key given
                    ret = new EditTicketReturn();
                    ret.Success = false;
                    ret.Message = "Invalid key. The update was unsuccessful";
                }
            }
            else
            {
                // No key given
                ret = new EditTicketReturn();
                ret.Success = false;
                ret.Message = "No key given. The update was unsuccessful";
            }
            // Written once at the end for every path that entered the key check.
            context.Response.Write(JsonConvert.SerializeObject(ret));
        }
        #endregion

        #region GetTicket
        /// <summary>
        /// Action to get the basic ticket
        /// </summary>
        static void getTicket()
        {
            // Reads the ticket row and resolves each stored id to its display name with a separate
            // query. Unlike the other handlers, each branch writes its own reply instead of
            // writing once at the end.
            HttpContext context = HttpContext.Current;

            // Check API key
            if (context.Request["key"] != null)
            {
                string query1 = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
                IDbDataParameter[] dbParams = { DB.NewDBParameter("@key", context.Request["key"]) };
                // The key check uses a scalar lookup here: a null result means no matching key
                // row.
                if (DB.ExecuteScalar(query1, dbParams) != null)
                {
                    //Check ticket id
                    if (context.Request["ticketID"] != null)
                    {
                        int ticketid = int.Parse(context.Request["ticketID"]);
                        // Check if ticket exists
                        string query2 = "SELECT * FROM htblticket WHERE ticketid=@ticketID";
                        IDbDataParameter[] dbParams2 = { DB.NewDBParameter("@ticketID", ticketid) };
                        // Only existence and the raw ticket columns are needed here; all names are
                        // looked up separately below.
                        System.Data.DataTable dt = DB.ExecuteDataset(query2, dbParams2);
                        if (dt.Rows.Count > 0)
                        {
                            try
                            {
                                DataRow row = dt.Rows[0];
                                string subject = "";

                                // Get subject
                                if (row["subject"] != DBNull.Value)
                                {
                                    // A NULL subject is reported as an empty string.
                                    subject = row["subject"].ToString();
                                }

                                DateTime date;
                                //Get date
                                if (row["date"] != DBNull.Value)
                                {
                                    date = (DateTime)row["date"];
                                }
                                else
                                {
                                    // A NULL creation date is reported as DateTime.MinValue, not
                                    // omitted.
                                    date = DateTime.MinValue;
                                }

                                //Get description
                                string query7 = @"SELECT note FROM htblnotes WHERE ticketid = @ticketid AND notetype = 3";
                                IDbDataParameter[] dbParams7 = { DB.NewDBParameter("@ticketid", ticketid) };
                                // The description is the ticket's notetype 3 note. A ticket
                                // without one makes ExecuteScalar return null, and ToString then
                                // throws, which ends in the catch reply.
                                string description = DB.ExecuteScalar(query7, dbParams7).ToString();


                                string type = "";
                                // Get ticket type
                                if (row["tickettypeid"] != DBNull.Value)
                                {
                                    int typeID = (int)row["tickettypeid"];
                                    string query3 = "SELECT typename FROM htbltickettypes WHERE tickettypeid = @typeID";
                                    IDbDataParameter[] dbParams3 = { DB.NewDBParameter("@typeID", typeID) };
                                    // A type id that no longer exists in htbltickettypes also
                                    // yields a null scalar and throws here.
                                    type = DB.ExecuteScalar(query3, dbParams3).ToString();
                                }

                                string state = "";

                                // Get ticket status
                                if (row["ticketstateid"] != DBNull.Value)
                                {
                                    int stateID = (int)row["ticketstateid"];
                                    string query4 = "SELECT statename FROM htblticketstates WHERE ticketstateid = @stateID";
                                    IDbDataParameter[] dbParams4 = { DB.NewDBParameter("@stateID", stateID) };
                                    state = DB.ExecuteScalar(query4, dbParams4).ToString();
                                }

                                string priority = "";

                                // Get ticket priority
                                if (row["priority"] != DBNull.Value)
                                {
                                    int priorityID = (int)row["priority"];
                                    string query5 = "SELECT name FROM htblpriorities WHERE priority = @priorityID";
                                    IDbDataParameter[] dbParams5 = { DB.NewDBParameter("@priorityID", priorityID) };
                                    priority = DB.ExecuteScalar(query5, dbParams5).ToString();
                                }

                                // Get team of ticket
                                string query6 = "SELECT teamname FROM htblteams t JOIN htblticketteam tt ON tt.teamid = t.teamid WHERE tt.ticketid = @ticketID";
                                IDbDataParameter[] dbParams6 = { DB.NewDBParameter("@ticketID", ticketid) };
                                // A ticket without a team link reports the text "No team assigned"
                                // instead of an empty string.
                                object ticketTeamName = DB.ExecuteScalar(query6, dbParams6);
                                string TeamName = "No team assigned";
                                if (ticketTeamName != null)
                                {
                                    TeamName = ticketTeamName.ToString();
                                }

                                // Get owner of ticket

                                string owner = "";
                                int ownerID = 0;
                                // The owner name prefers htblusers.name and falls back to the
                                // directory username. It reads "No user assigned" when the user
                                // row is missing, and stays empty when the ticket has no
                                // fromuserid.
                                if (row["fromuserid"] != DBNull.Value)
                                {
                                    ownerID = (int)row["fromuserid"];
                                    string query8 = "SELECT u.userid, ad.username, u.name FROM htblusers u " +
                                                    "LEFT OUTER JOIN tblADusers ad ON ad.Userdomain = u.userdomain AND ad.Username = u.username " +
                                                    "WHERE userid = @userID";
                                    IDbDataParameter[] dbParams8 = { DB.NewDBParameter("@userID", ownerID) };
                                    DataTable dt2 = DB.ExecuteDataset(query8, dbParams8);
                                    owner = "No user assigned";
                                    if (dt2.Rows.Count != 0)
                                    {
                                        // A NULL name and an empty name both fall back, because
                                        // DBNull.ToString() returns an empty string.
                                        if (dt2.Rows[0]["name"] != DBNull.Value && !string.IsNullOrEmpty(dt2.Rows[0]["name"].ToString()))
                                        {
                                            owner = dt2.Rows[0]["name"].ToString();
                                        }
                                        else
                                        {
                                            owner = dt2.Rows[0]["username"].ToString();
                                        }
                                    }
                                }

                                string ticketAgentName = "";
                                int ticketAgentID = 0;
                                // Get responsible agent for ticket (if assigned)
                                if (row["agentid"] != DBNull.Value)
                                {
                                    // ticketAgentID is the agent's htblusers id, and it stays 0
                                    // when that cannot be resolved. The name comes from
                                    // ExecuteScalar, which returns the first column of the first
                                    // row, u.name.
                                    int agentid = (int)row["agentid"];
                                    object agentUserIDObj = DB.ExecuteScalar("SELECT userid FROM htblagents WHERE agentid = @agentID", new[] { DB.NewDBParameter("@agentID", agentid) });
                                    ticketAgentID = agentUserIDObj != null && agentUserIDObj != DBNull.Value ? (int)agentUserIDObj : 0;
                                    ticketAgentName = "No agent assigned";
                                    string query9 = "SELECT u.name, ad.username FROM htblusers u " +
                                                    "JOIN htblagents a ON a.userid = u.userid " +
                                                    "LEFT OUTER JOIN tblADusers ad ON ad.Userdomain = u.userdomain AND ad.Username = u.username " +
                                                    "WHERE a.agentid = @agentID";
                                    IDbDataParameter[] dbParams9 = { DB.NewDBParameter("@agentID", agentid) };
                                    object ticketAgent = DB.ExecuteScalar(query9, dbParams9);
                                    if (ticketAgent != null)
                                    {
                                        ticketAgentName = ticketAgent.ToString();
                                    }
                                }

                                bool followup = false;
                                // Get followup
                                if (row["flagged"] != DBNull.Value)
                                {
                                    // A bit column's ToString gives "True" or "False", which
                                    // bool.Parse accepts.
                                    followup = bool.Parse(row["flagged"].ToString());
                                }

                                GetTicketReturn ret = new GetTicketReturn();
                                ret.Success = true;
                                ret.Message = "Ticket has been found";
                                ret.TicketID = ticketid;
                                ret.Subject = subject;
                                ret.Description = description;
                                ret.CreationDate = date;
                                ret.Type = type;
                                ret.Priority = priority;
                                ret.State = state;
                                ret.Team = TeamName;
                                ret.Agent = ticketAgentName;
                                ret.AgentID = ticketAgentID;
                                ret.User = owner;
                                ret.UserID = ownerID;
                                ret.FollowUp = followup;

                                // The reply carries names rather than ids for type, priority,
                                // state and team, plus the user ids of the owner and the agent.
                                context.Response.Write(JsonConvert.SerializeObject(ret));

                            }
                            catch (Exception ex)
                            {
                                GetTicketReturn ret = new GetTicketReturn();
                                ret.Success = false;
                                ret.Message = "Something went wrong. -> " + ex.Message;
                                context.Response.Write(JsonConvert.SerializeObject(ret));
                            }

                        }
                        else
                        {
                            // Return failure
                            GetTicketReturn ret = new GetTicketReturn();
                            ret.Success = false;
                            ret.Message = "No ticket found";
                            context.Response.Write(JsonConvert.SerializeObject(ret));
                        }
                    }
                    else
                    {
                        // Return failure
                        GetTicketReturn ret = new GetTicketReturn();
                        ret.Success = false;
                        ret.Message = "No ticket ID given.";
                        context.Response.Write(JsonConvert.SerializeObject(ret));
                    }
                }
                else
                {
                    // Return failure
                    GetTicketReturn ret = new GetTicketReturn();
                    ret.Success = false;
                    ret.Message = "Invalid key. The update was unsuccessful";
                    context.Response.Write(JsonConvert.SerializeObject(ret));
                }
            }
            else
            {
                // Return failure
                GetTicketReturn ret = new GetTicketReturn();
                ret.Success = false;
                ret.Message = "No key given. The update was unsuccessful";
                context.Response.Write(JsonConvert.SerializeObject(ret));
            }
        }
        #endregion

        #region AddAsset
        /// <summary>
        /// Action to add an existing asset to a ticket.
        /// </summary>
        static void addAsset()
        {
            // Finds exactly one asset in tblassets by name, IP address or both, and links it to
            // the ticket unless it is already linked. It then records AssetAdded history and
            // echoes the asset in the reply.
            HttpContext context = HttpContext.Current;
            AddAssetReturn ret;
            System.Data.DataTable assets;

            // Check the API Key
            if (context.Request["key"] != null)
            {
                string query2 = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
                IDbDataParameter[] dbParams2 = { DB.NewDBParameter("@key", context.Request["key"]) };
                System.Data.DataTable dt = DB.ExecuteDataset(query2, dbParams2);

                if (dt.Rows.Count != 0)
                {
                    if (context.Request["ticketID"] != null)
                    {
                        int ticketid = int.Parse(context.Request["ticketID"]);
                        // Check if ticket can be found
                        string query3 = "SELECT * FROM htblticket WHERE ticketid=@ticketID";
                        IDbDataParameter[] dbParams3 = { DB.NewDBParameter("@ticketID", ticketid) };
                        System.Data.DataTable dt2 = DB.ExecuteDataset(query3, dbParams3);

                        if (dt2.Rows.Count > 0)
                        {
                            DataRow dr = dt2.Rows[0];
                            try
                            {
                                // At least one of assetname and ipaddress is required; without
                                // either, nothing is looked up.
                                if (context.Request["assetname"] != null || context.Request["ipaddress"] != null)
                                {
                                    assets = null;
                                    // Get the assets based on assetname & ip
                                    if (context.Request["assetname"] != null && context.Request["ipaddress"] != null)
                                    {
                                        // With both given, the asset must match both values.
                                        // Sending both is the way to resolve duplicate names.
                                        string query6 = "SELECT assetid, assetname, ipaddress FROM tblassets WHERE assetname = @assetname AND ipaddress = @ip";
                                        IDbDataParameter[] dbParams6 = {
                                    DB.NewDBParameter("@assetname", context.Request["assetname"]),
                                    DB.NewDBParameter("@ip", context.Request["ipaddress"])
                                };
                                        assets = DB.ExecuteDataset(query6, dbParams6);
                                    }
                                    else if (context.Request["assetname"] != null)
                                    {
                                        string query4 = "SELECT assetid, assetname, ipaddress FROM tblassets WHERE assetname = @assetname";
                                        IDbDataParameter[] dbParams4 = { DB.NewDBParameter("@assetname", context.Request["assetname"]) };
                                        assets = DB.ExecuteDataset(query4, dbParams4);
                                    }
                                    else if (context.Request["ipaddress"] != null)
                                    {

                                        string query5 = "SELECT assetid, assetname, ipaddress FROM tblassets WHERE ipaddress = @ip";
                                        IDbDataParameter[] dbParams5 = { DB.NewDBParameter("@ip", context.Request["ipaddress"]) };
                                        assets = DB.ExecuteDataset(query5, dbParams5);
                                    }

                                    // assets is never null here, because one of the three branches
                                    // above always ran.
                                    if (assets.Rows.Count == 1)
                                    {
                                        // Only one asset has been found with these parameters.
                                        string assetname = context.Request["assetname"] ?? assets.Rows[0]["assetname"].ToString();
                                        string ipaddress = context.Request["ipaddress"] ?? assets.Rows[0]["ipaddress"].ToString();
                                        int assetid = (int)assets.Rows[0]["assetid"];

                                        string query7 = "SELECT assetid FROM htblticketasset WHERE ticketid = @ticketid AND assetid = @assetid";
                                        IDbDataParameter[] dbParams7 = { DB.NewDBParameter("@ticketid", ticketid), DB.NewDBParameter("@assetid", assetid) };

                                        // The link is checked first so that the same asset is
                                        // never linked twice. A repeated call answers "already
                                        // been assigned" without writing anything.
                                        bool fexist = DB.ExecuteDataset(query7, dbParams7).Rows.Count > 0;

                                        if (!fexist)
                                        {
                                            // Insert asset to ticket
                                            string query8 = "INSERT INTO htblticketasset (ticketid,assetid) VALUES (@ticketID, @assetID)";
                                            IDbDataParameter[] dbParams8 = { DB.NewDBParameter("@ticketID", ticketid), DB.NewDBParameter("@assetID", assetid) };
                                            DB.ExecuteNonQuery(query8, dbParams8);

                                            // Set history.
                                            Dictionary<HistoryItem, object> assetValues = new Dictionary<HistoryItem, object>
                        {
                            {HistoryItem.AssetID, assetid},
                            {HistoryItem.Status, 1},
                        };
                                            HistoryController.InsertHistory(HistoryType.AssetAdded, ticketid, assetValues);

                                            ret = new AddAssetReturn();
                                            ret.Success = true;
                                            ret.Message = "The asset has been successfully assigned.";
                                            ret.TicketID = ticketid;
                                            ret.Subject = dr["subject"].ToString();
                                            ret.Assetname = assetname;
                                            ret.IPAdress = ipaddress;
                                            HelpdeskActions.GetTicketAssets(ticketid, true);
                                        }
                                        else
                                        {
                                            ret = new AddAssetReturn();
                                            ret.Success = false;
                                            ret.Message = "The asset has already been assigned.";
                                        }
                                    }
                                    else if (assets.Rows.Count > 1)
                                    {
                                        ret = new AddAssetReturn();
                                        ret.Success = false;
                                        // Several matching assets are refused rather than guessed
                                        // among.
                                        ret.Message = "Multiple assets were found with given parameters. Try submitting both assetname and ip-address";
                                    }
                                    else
                                    {
                                        ret = new AddAssetReturn();
                                        ret.Success = false;
                                        ret.Message = "Such asset does not exist.";
                                    }

                                }
                                else
                                {
                                    ret = new AddAssetReturn();
                                    ret.Success = false;
                                    ret.Message = "No asset parameters are given. No asset could be assigned";
                                }
                            }
                            catch (Exception ex)
                            {
                                // Return failure
                                ret = new AddAssetReturn();
                                ret.Success = false;
                                // The exception text is passed through JSONHelper.EscapeValue
                                // before the reply is serialized.
                                ret.Message = "Something went wrong. The asset could not be assigned -> " + JSONHelper.EscapeValue(ex.Message);
                            }
                        }
                        else
                        {
                            // Return failure
                            ret = new AddAssetReturn();
                            ret.Success = false;
                            ret.Message = "No ticket found. The asset could not be assigned";
                        }
                    }
                    else
                    {
                        // No ticket id given
                        ret = new AddAssetReturn();
                        ret.Success = false;
                        ret.Message = "No ticket ID given. The asset could not be assigned";
                    }
                }
                else
                {
                    // Invalid key given
                    ret = new AddAssetReturn();
                    ret.Success = false;
                    ret.Message = "Invalid key. The asset could not be assigned";
                }
            }
            else
            {
                // No key given
                ret = new AddAssetReturn();
                ret.Success = false;
                ret.Message = "No key given. The asset could not be assigned";
            }
            // Written once at the end for every path that entered the key check.
            context.Response.Write(JsonConvert.SerializeObject(ret));
        }

        #endregion

        #region RemoveAsset
        /// <summary>
        /// Action to remove an existing asset from a ticket
        /// </summary>
        static void removeAsset()
        {
            // Mirrors addAsset with the same asset lookup rules. It requires an existing link,
            // deletes that link, and records AssetRemoved history.
            HttpContext context = HttpContext.Current;
            RemoveAssetReturn ret;
            System.Data.DataTable assets;

            // Check the API Key
            if (context.Request["key"] != null)
            {
                string query2 = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
                IDbDataParameter[] dbParams2 = { DB.NewDBParameter("@key", context.Request["key"]) };
                System.Data.DataTable dt = DB.ExecuteDataset(query2, dbParams2);

                if (dt.Rows.Count != 0)
                {
                    if (context.Request["ticketID"] != null)
                    {
                        int ticketid = int.Parse(context.Request["ticketID"]);
                        // Check if ticket exists
                        string query3 = "SELECT * FROM htblticket WHERE ticketid=@ticketID";
                        IDbDataParameter[] dbParams3 = { DB.NewDBParameter("@ticketID", ticketid) };
                        System.Data.DataTable dt2 = DB.ExecuteDataset(query3, dbParams3);

                        if (dt2.Rows.Count > 0)
                        {
                            DataRow dr = dt2.Rows[0];
                            try
                            {
                                assets = null;
                                // Get the assets based on assetname & ip adress
                                if (context.Request["assetname"] != null || context.Request["ipaddress"] != null)
                                {
                                    if (context.Request["assetname"] != null && context.Request["ipaddress"] != null)
                                    {
                                        string query6 = "SELECT assetid, assetname, ipaddress FROM tblassets WHERE assetname = @assetname AND ipaddress = @ip";
                                        IDbDataParameter[] dbParams6 = {
                                    DB.NewDBParameter("@assetname", context.Request["assetname"]),
                                    DB.NewDBParameter("@ip", context.Request["ipaddress"])
                                };
                                        assets = DB.ExecuteDataset(query6, dbParams6);
                                    }
                                    else if (context.Request["assetname"] != null)
                                    {
                                        string query4 = "SELECT assetid, assetname, ipaddress FROM tblassets WHERE assetname = @assetname";
                                        IDbDataParameter[] dbParams4 = { DB.NewDBParameter("@assetname", context.Request["assetname"]) };
                                        assets = DB.ExecuteDataset(query4, dbParams4);
                                    }
                                    else if (context.Request["ipaddress"] != null)
                                    {
                                        string query5 = "SELECT assetid, assetname, ipaddress FROM tblassets WHERE ipaddress = @ip";
                                        IDbDataParameter[] dbParams5 = { DB.NewDBParameter("@ip", context.Request["ipaddress"]) };
                                        assets = DB.ExecuteDataset(query5, dbParams5);
                                    }

                                    // Exactly one matching asset is needed, just as when adding.
                                    if (assets.Rows.Count == 1)
                                    {
                                        // Only one asset has been found with these parameters.
                                        string assetname = context.Request["assetname"] ?? assets.Rows[0]["assetname"].ToString();
                                        string ipaddress = context.Request["ipaddress"] ?? assets.Rows[0]["ipaddress"].ToString();
                                        int assetid = (int)assets.Rows[0]["assetid"];

                                        string query7 = "SELECT assetid FROM htblticketasset WHERE ticketid = @ticketid AND assetid = @assetid";
                                        IDbDataParameter[] dbParams7 = { DB.NewDBParameter("@ticketid", ticketid), DB.NewDBParameter("@assetid", assetid) };

                                        bool fexist = DB.ExecuteDataset(query7, dbParams7).Rows.Count > 0;

                                        // Only a linked asset can be removed. An unlinked one is
                                        // reported without any write.
                                        if (fexist)
                                        {
                                            // Remove the asset from the ticket
                                            string query8 = "DELETE htblticketasset WHERE ticketid = @ticketid AND assetid = @assetid";
                                            IDbDataParameter[] dbParams8 = { DB.NewDBParameter("@ticketid", ticketid), DB.NewDBParameter("@assetid", assetid) };
                                            // Deletes the single link row between this ticket and
                                            // this asset; the asset itself stays in tblassets.
                                            DB.ExecuteNonQuery(query8, dbParams8);

                                            // Set history.
                                            Dictionary<HistoryItem, object> assetValues = new Dictionary<HistoryItem, object>
                        {
                            {HistoryItem.AssetID, assetid},
                            {HistoryItem.Status, 1},
                        };
                                            HistoryController.InsertHistory(HistoryType.AssetRemoved, ticketid, assetValues);

                                            ret = new RemoveAssetReturn();
                                            ret.Success = true;
                                            ret.Message = "The asset has been unassigned.";
                                            ret.TicketID = ticketid;
                                            ret.Subject = dr["subject"].ToString();
                                            ret.Assetname = assetname;
                                            ret.IPAdress = ipaddress;
                                        }
                                        else
                                        {
                                            ret = new RemoveAssetReturn();
                                            ret.Success = false;
                                            ret.Message = "This asset is not assigned and can not be unassigned";
                                        }
                                    }
                                    else if (assets.Rows.Count > 1)
                                    {
                                        ret = new RemoveAssetReturn();
                                        ret.Success = false;
                                        ret.Message = "Multiple assets were found with given parameters. Try submitting both assetname and ip-address";
                                    }
                                    else
                                    {
                                        ret = new RemoveAssetReturn();
                                        ret.Success = false;
                                        ret.Message = "Such asset does not exist.";
                                    }

                                }
                                else
                                {
                                    ret = new RemoveAssetReturn();
                                    ret.Success = false;
                                    ret.Message = "No asset parameters are given. No asset could be unassigned";
                                }
                            }
                            catch (Exception ex)
                            {
                                // Return failure
                                ret = new RemoveAssetReturn();
                                ret.Success = false;
                                ret.Message = "Something went wrong. The asset could not be unassigned -> " + JSONHelper.EscapeValue(ex.Message);
                            }
                        }
                        else
                        {
                            // Return failure
                            ret = new RemoveAssetReturn();
                            ret.Success = false;
                            ret.Message = "No ticket found. The asset could not be unassigned";
                        }
                    }
                    else
                    {
                        // No ticket id given
                        ret = new RemoveAssetReturn();
                        ret.Success = false;
                        ret.Message = "No ticket ID given. The asset could not be unassigned";
                    }
                }
                else
                {
                    // Invalid key given
                    ret = new RemoveAssetReturn();
                    ret.Success = false;
                    ret.Message = "Invalid key. The asset could not be unassigned";
                }
            }
            else
            {
                // No key given
                ret = new RemoveAssetReturn();
                ret.Success = false;
                ret.Message = "No key given. The asset could not be unassigned";
            }
            // Written once at the end for every path that entered the key check.
            context.Response.Write(JsonConvert.SerializeObject(ret));
        }
        #endregion

        #region GetAssets
        /// <summary>
        /// Action to get the assigned assets of a ticket
        /// </summary>
        static void getAssets()
        {
            // Lists the name and IP address of every asset linked to the ticket, in the order the
            // database returns them.
            HttpContext context = HttpContext.Current;
            GetAssetsReturn ret;

            // Check the API key
            if (context.Request["key"] != null)
            {
                string query1 = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
                IDbDataParameter[] dbParams1 = { DB.NewDBParameter("@key", context.Request["key"]) };
                object ob1 = DB.ExecuteScalar(query1, dbParams1);

                if (ob1 != null)
                {
                    if (context.Request["ticketID"] != null)
                    {
                        int ticketid = int.Parse(context.Request["ticketID"]);
                        // Check if ticket exists
                        string query2 = "SELECT * FROM htblticket WHERE ticketid=@ticketID";
                        IDbDataParameter[] dbParams2 = { DB.NewDBParameter("@ticketID", ticketid) };
                        System.Data.DataTable dt = DB.ExecuteDataset(query2, dbParams2);

                        if (dt.Rows.Count > 0)
                        {
                            DataRow dr = dt.Rows[0];
                            try
                            {
                                // Get all assets
                                string query3 = @"SELECT assetname, ipaddress FROM tblassets a
                                                                     JOIN htblticketasset ta ON ta.assetid = a.assetid
                                                                     WHERE ta.ticketid = @ticketid";
                                // Only the ticket's link rows in htblticketasset are read; an
                                // asset with no link to this ticket does not appear.
                                IDbDataParameter[] dbParams3 = { DB.NewDBParameter("@ticketid", ticketid) };
                                System.Data.DataTable assets = DB.ExecuteDataset(query3, dbParams3);
                                List<ApiAsset> assetList = new List<ApiAsset>();
                                foreach (DataRow asset in assets.Rows)
                                {
                                    // Both values are converted with ToString, so a NULL IP
                                    // address is reported as an empty string.
                                    ApiAsset apiasset = new ApiAsset() { Assetname = asset["assetname"].ToString(), IPAdress = asset["ipaddress"].ToString() };
                                    assetList.Add(apiasset);
                                }

                                ret = new GetAssetsReturn();
                                ret.Success = true;
                                ret.Message = "The assigned assets are successfully returned.";
                                ret.TicketID = ticketid;
                                ret.Subject = dr["subject"].ToString();
                                ret.Assets = assetList;
                            }
                            catch (Exception ex)
                            {
                                // Return failure
                                ret = new GetAssetsReturn();
                                ret.Success = false;
                                ret.Message = "Something went wrong. No assets could be returned -> " + JSONHelper.EscapeValue(ex.Message);
                            }
                        }
                        else
                        {
                            // Return failure
                            ret = new GetAssetsReturn();
                            ret.Success = false;
                            ret.Message = "No ticket found. No assets could be returned";
                        }
                    }
                    else
                    {
                        // No ticket id given
                        ret = new GetAssetsReturn();
                        ret.Success = false;
                        ret.Message = "No ticket ID given. No assets could be returned";
                    }
                }
                else
                {
                    // Invalid key given
                    ret = new GetAssetsReturn();
                    ret.Success = false;
                    ret.Message = "Invalid key. No assets could be returned";
                }
            }
            else
            {
                // No key given
                ret = new GetAssetsReturn();
                ret.Success = false;
                ret.Message = "No key given. No assets could be returned";
            }
            // Written once at the end for every path that entered the key check.
            context.Response.Write(JsonConvert.SerializeObject(ret));
        }
        #endregion

        #region AddNote
        /// <summary>
        /// Adds a public or internal note to an existing ticket. It validates the text, the type,
        /// an optional date and the author, then creates the author or a ticket-user relation when
        /// needed. The note is inserted into the ticket's latest email thread, history is recorded,
        /// the last-reply columns are updated for public notes, and attachments are stored.
        /// </summary>
        static void addNote()
        {
            // Load data needed in this method
            HttpContext context = HttpContext.Current;
            // Holds problem messages, and also the notice that a user was created, which the
            // success reply appends.
            StringBuilder failed = new StringBuilder();
            bool success = true;
            AddNoteReturn ret;
            // Names of the files stored with the note, returned in the reply.
            List<string> attm = new List<string>();

            // If there was a key given
            if (context.Request["key"] != null)
            {
                string query = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
                IDbDataParameter[] dbParams = { DB.NewDBParameter("@key", context.Request["key"]) };
                System.Data.DataTable dt = DB.ExecuteDataset(query, dbParams);

                // If there was found one
                if (dt.Rows.Count != 0)
                {
                    // Check if there was a ticket id given
                    if (context.Request["ticketID"] != null)
                    {
                        int ticketid = int.Parse(context.Request["ticketID"]);
                        // Check whether ticket with ticketid exists
                        string query2 = "SELECT * FROM htblticket WHERE ticketid=@ticketID";
                        IDbDataParameter[] dbParams2 = { DB.NewDBParameter("@ticketID", ticketid) };
                        System.Data.DataTable dt2 = DB.ExecuteDataset(query2, dbParams2);

                        if (dt2.Rows.Count > 0)
                        {
                            try
                            {
                                DataRow row = dt2.Rows[0];
                                string userName, userDomain, userEmail, userdisplayName, text, insertUserQuery;
                                text = "";

                                // Get the note text
                                if (context.Request["text"] != null)
                                {
                                    // The text gets the same empty-paragraph and class cleanup as
                                    // a ticket description, in the same order, before
                                    // HtmlSanitizer runs.
                                    text = context.Request["text"];
                                    text = text.Replace("<p class=\"MsoNormal\"><o:p>&nbsp;</o:p></p>", "");
                                    text = text.Replace("<p class=\"MsoNormal\">&nbsp;</p>", "");
                                    text = text.Replace(" class=\"MsoNormal\"", "");
                                    text = text.Replace(" class=\"MsoListParagraph\"", "");
                                    text = HtmlSanitizer.SanitizeHtml(text);
                                }
                                else
                                {
                                    success = false;
                                    failed.Append("No text for the note is given. | ");
                                }

                                int type;
                                string typeName;
                                // "public" or "1" gives type 1, and "internal", "private" or "2"
                                // gives type 2, matched after lowercasing. Anything else,
                                // including a blank or unknown value, falls back to public instead
                                // of failing; for example, "PRIVATE" becomes internal and "secret"
                                // becomes public.
                                switch (!string.IsNullOrWhiteSpace(context.Request["type"]) ? context.Request["type"].ToLowerInvariant() : "")
                                {
                                    case "public":
                                    case "1":
                                        type = 1;
                                        typeName = "Public";
                                        break;

                                    case "internal":
                                    case "private":
                                    case "2":
                                        type = 2;
                                        typeName = "Internal";
                                        break;

                                    default:
                                        type = 1;
                                        typeName = "Public";
                                        break;
                                }

                                // Add creation date to note if set
                                DateTime creationDate = DB.GetDBDate();
                                // The creation date defaults to the database clock. A given date
                                // is parsed with the current culture, and an unparsable one fails
                                // the call. creationDate ends up as MinValue only when the caller
                                // sends that value.
                                if (context.Request["date"] != null) { 
                                    try
                                    {
                                        creationDate = DateTime.Parse(context.Request["date"]);
                                    }
                                    catch (FormatException)
                                    {
                                        failed.Append("Given date is not in a correct format: '" + context.Request["date"] + "' | ");
                                        success = false;
                                    }
                                }

                                // Check for user
                                userName = "";
                                int userid = 0;
                                userEmail = "";
                                userDomain = "";
                                userdisplayName = "";
                                insertUserQuery = "";

                                // An author is required. With no username, email or display name
                                // at all, getUserParams records "No user given." and the note is
                                // not inserted.
                                getUserParams(context.Request["username"], context.Request["email"], context.Request["displayname"], ref userid, ref userName, ref userEmail, ref userdisplayName, ref insertUserQuery, ref failed, ref success);

                                //Save a new user when requested for
                                if (success)
                                {
                                    // A missing author is created first, and is then linked to the
                                    // ticket with a relation row of type 1.
                                    if (insertUserQuery != "")
                                    {
                                        DB.ExecuteInsert(insertUserQuery, out userid, DB.NewDBParameter("@email", userEmail)
                                            , DB.NewDBParameter("@username", userName)
                                            , DB.NewDBParameter("@domain", userDomain)
                                            , DB.NewDBParameter("@name", userdisplayName));

                                        string query4 = "INSERT INTO htblticketuserrelation (ticketid, userid, type, date) VALUES (@ticketid, @userid, 1, GETDATE())";
                                        DB.ExecuteNonQuery(query4, DB.NewDBParameter("@ticketid", ticketid)
                                            , DB.NewDBParameter("@userid", userid));

                                        failed.Append("Given user didn't exist but is created.");
                                    }
                                    else
                                    {
                                        // Check if user can be added as personal user to ticket, but only in case the ticket not assigned to anyone else.
                                        string query3 = "SELECT * FROM htblusers WHERE (userid IN (SELECT userid FROM htblusers u JOIN htblticket t ON t.fromuserid = u.userid WHERE t.fromuserid = @ticketowner) OR userid IN (SELECT userid FROM htblagents)) AND userid = @userid";
                                        // The query matches when the author is the ticket's owner
                                        // or any agent. Only other users get a relation row.
                                        IDbDataParameter[] dbParams3 = { DB.NewDBParameter("@ticketowner", row["fromuserid"]), DB.NewDBParameter("@userid", userid) };
                                        bool NoteIsByTicketOwner = (DB.ExecuteDataset(query3, dbParams3).Rows.Count == 1);
                                        if (!NoteIsByTicketOwner)
                                        {
                                            // Add the user as a personal user in htblticketuserrelation. Only save it once, afterward ignore.
                                            string query4 = "SELECT COUNT(userid) FROM htblticketuserrelation WHERE userid = @userid AND ticketid = @ticketid";
                                            IDbDataParameter[] dbParams4 = { DB.NewDBParameter("@userid", userid), DB.NewDBParameter("@ticketid", ticketid) };
                                            // Relation rows are written at most once per user and
                                            // ticket, so repeated notes from the same user add no
                                            // further rows.
                                            bool rowAlreadyExists = ((int)DB.ExecuteScalar(query4, dbParams4) > 0);
                                            if (!rowAlreadyExists)
                                            {
                                                query4 = "INSERT INTO htblticketuserrelation (ticketid, userid, type, date) VALUES (@ticketid, @userid, 1, GETDATE())";
                                                DB.ExecuteNonQuery(query4, DB.NewDBParameter("@ticketid", ticketid)
                                                    , DB.NewDBParameter("@userid", userid));
                                            }
                                        }
                                    }

                                    // Get the groupID of so far
                                    string query6 = "SELECT TOP 1 emailmessageid FROM htblnotes WHERE ticketid = @p1 AND emailmessageid IS NOT NULL ORDER BY date DESC";
                                    // The new note copies the email message id of the most recent
                                    // note that has one, which puts it in the same thread. A
                                    // ticket with no such note gets NULL.
                                    IDbDataParameter[] dbParams6 = { DB.NewDBParameter("@p1", ticketid) };
                                    DataTable dt4 = DB.ExecuteDataset(query6, dbParams6);

                                    // Insert the note into the ticket
                                    int noteID;
                                    // The GETDATE() form runs only for an explicit minimum date;
                                    // otherwise the parsed date, or the database clock read
                                    // earlier, is inserted.
                                    if (creationDate == DateTime.MinValue)
                                    {
                                        string query3 = "INSERT INTO htblnotes (ticketid,userid,date,note,notetype,emailmessageid) VALUES (@ticketid,@userid,getDate(),@note,@type,@emailmessageid)";
                                        DB.ExecuteInsert(query3, out noteID, DB.NewDBParameter("@ticketid", ticketid)
                                            , DB.NewDBParameter("@userid", userid)
                                            , DB.NewDBParameter("@note", text)
                                            ,
                                            DB.NewDBParameter("@type", type),
                                            DB.NewDBParameter("@emailmessageid", dt4.Rows.Count > 0 ? dt4.Rows[0]["emailmessageid"] : DBNull.Value));
                                    }
                                    else
                                    {
                                        string query3 = "INSERT INTO htblnotes (ticketid,userid,date,note,notetype,emailmessageid) VALUES (@ticketid,@userid,@date,@note,@type,@emailmessageid)";
                                        DB.ExecuteInsert(query3, out noteID, DB.NewDBParameter("@ticketid", ticketid)
                                            , DB.NewDBParameter("@userid", userid)
                                            , DB.NewDBParameter("@note", text)
                                            , DB.NewDBParameter("@type", type)
                                            , DB.NewDBParameter("@date", creationDate)
                                            , DB.NewDBParameter("@emailmessageid", dt4.Rows.Count > 0 ? dt4.Rows[0]["emailmessageid"] : DBNull.Value));
                                    }

                                    // Get the rest of the needed data to return
                                    string query5 = "SELECT TOP 1 htblticket.fromuserid FROM htblticket WHERE htblticket.ticketid = @p1";
                                    IDbDataParameter[] dbParams5 = { DB.NewDBParameter("@p1", ticketid) };
                                    // The ticket owner's id decides below whether the note counts
                                    // as a user reply.
                                    int ticketOwnerId = (int)DB.ExecuteScalar(query5, dbParams5);

                                    // Set history.
                                    Dictionary<HistoryItem, object> noteValues = new Dictionary<HistoryItem, object>
                        {
                            {HistoryItem.NoteID, noteID}
                        };
                                    // The note type picks AddedPublicNote or AddedInternalNote.
                                    HistoryController.InsertHistory(type == 1 ? HistoryType.AddedPublicNote : HistoryType.AddedInternalNote, ticketid, noteValues);

                                    // Update last reply
                                    string query7 = "SELECT userid FROM htblticketuserrelation WHERE ticketid = @p1 AND userid = @p2";
                                    IDbDataParameter[] dbParams7 = { DB.NewDBParameter("@p1", ticketid), DB.NewDBParameter("@p2", userid) };
                                    DataTable relations = DB.ExecuteDataset(query7, dbParams7);
                                    if (type == 1)
                                    {
                                        // Only public notes touch the ticket row. userid_lastnote
                                        // always becomes the author, while lastuserreply is set to
                                        // now only when the author is the ticket owner or has a
                                        // relation row, including one just inserted above. For
                                        // example, an agent without a relation updates only
                                        // userid_lastnote.
                                        string query8 = "UPDATE htblticket SET userid_lastnote = @p2" + (relations.Rows.Count > 0 || ticketOwnerId == userid ? ", lastuserreply = GETDATE()" : "") + " WHERE ticketid = @tid";
                                        DB.ExecuteNonQuery(query8, DB.NewDBParameter("@tid", ticketid), DB.NewDBParameter("@p2", userid));
                                    }

                                    // Check for attachments
                                    if (context.Request.Files.Count > 0)
                                    {
                                        // Files are saved against the new note id, and inline
                                        // image references in the text are matched to them.
                                        attm = processAttachments(context, noteID);
                                    }

                                    // Return success
                                    ret = new AddNoteReturn();
                                    ret.Success = true;
                                    // Informational text from failed, such as the user-created
                                    // notice, follows the success text.
                                    ret.Message = "The creation was successful. " + failed;
                                    ret.TicketID = ticketid;
                                    ret.Subject = row["subject"].ToString();
                                    ret.NoteID = noteID;
                                    ret.Text = text;
                                    // User holds the resolved display name, since getUserParams
                                    // sets userName and userDisplayName together.
                                    ret.User = userName;
                                    ret.UserID = userid;
                                    ret.CreationDate = creationDate;
                                    ret.Type = typeName;
                                    ret.Files = attm;

                                    HelpdeskActions.GetTicketNotesCount(ticketid, true);
                                }
                                else
                                {
                                    string temp = failed.ToString();
                                    failed = new StringBuilder(temp.TrimEnd(new[] { '|', ' ' }));
                                    ret = new AddNoteReturn();
                                    ret.Success = false;
                                    // Lists every validation problem, with the trailing separator
                                    // removed.
                                    ret.Message = "The creation was unsuccessful. -> " + failed;
                                }

                            }
                            catch (Exception ex)
                            {
                                // Return failure
                                ret = new AddNoteReturn();
                                ret.Success = false;
                                // Exceptions are reported in the reply message and are not logged
                                // to file.
                                ret.Message = "Something went wrong. The creation was unsuccessful. -> " + ex.Message;
                            }
                        }
                        else
                        {
                            // Return failure
                            ret = new AddNoteReturn();
                            ret.Success = false;
                            ret.Message = "No ticket found. The creation was unsuccessful";
                        }
                    }
                    else
                    {
                        // Return failure
                        ret = new AddNoteReturn();
                        ret.Success = false;
                        ret.Message = "No ticket ID given. The creation was unsuccessful";
                    }
                }
                else
                {
                    // Return failure
                    ret = new AddNoteReturn();
                    ret.Success = false;
                    ret.Message = "Invalid key. The creation was unsuccessful";
                }
            }
            else
            {
                // Return failure
                ret = new AddNoteReturn();
                ret.Success = false;
                ret.Message = "No key given. The creation was unsuccessful";
            }
            context.Response.Write(JsonConvert.SerializeObject(ret));
        }
        #endregion

        #region EditNote
        /// <summary>
        /// Replaces the text of one note, identified by its id. Only the text parameter is
        /// supported, so a call without it changes nothing and reports failure.
        /// </summary>
        static void editNote()
        {
            // Load data needed in this method
            HttpContext context = HttpContext.Current;
            EditNoteReturn ret;
            System.Data.DataRow row;

            // If there was a key given
            if (context.Request["key"] != null)
            {
                string query = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
                IDbDataParameter[] dbParams = { DB.NewDBParameter("@key", context.Request["key"]) };
                System.Data.DataTable dt = DB.ExecuteDataset(query, dbParams);

                // Check if there was a key
                if (dt.Rows.Count != 0)
                {
                    // Check if there was a note id
                    if (context.Request["noteid"] != null)
                    {

                        int noteid = int.Parse(context.Request["noteid"]);
                        // Check whether note with noteid exists
                        string query2 = "SELECT * FROM htblnotes WHERE noteid=@noteid";
                        IDbDataParameter[] dbParams2 = { DB.NewDBParameter("@noteid", noteid) };
                        System.Data.DataTable dt2 = DB.ExecuteDataset(query2, dbParams2);

                        if (dt2.Rows.Count > 0)
                        {
                            try
                            {
                                // The note row is read first. The note's ticket is then loaded for
                                // the reply subject; Rows[0] throws when that ticket is missing,
                                // and the catch reports it.
                                row = dt2.Rows[0];
                                string query3 = "SELECT * FROM htblticket WHERE ticketid=@ticketID";
                                IDbDataParameter[] dbParams3 = { DB.NewDBParameter("@ticketID", row["ticketid"].ToString()) };
                                System.Data.DataRow row2 = DB.ExecuteDataset(query3, dbParams3).Rows[0];

                                string userName = "";
                                int userid = 0;

                                // Get the username of the owner of the note
                                if (row["userid"] != DBNull.Value)
                                {
                                    // A note author whose user row is gone makes ExecuteScalar
                                    // return null and ToString throw, which ends in the catch.
                                    userid = (int)row["userid"];
                                    string query4 = "SELECT name FROM htblusers WHERE userid = @userID";
                                    IDbDataParameter[] dbParams4 = { DB.NewDBParameter("@userID", userid) };
                                    userName = DB.ExecuteScalar(query4, dbParams4).ToString();
                                }

                                // Get the given arguments from the API call and build the query
                                string setClause = "";
                                string text = "";
                                if (context.Request["text"] != null)
                                {
                                    text = context.Request["text"];
                                    // Only the sanitizer runs here. The empty-paragraph and class
                                    // cleanup that addTicket and addNote apply is not repeated.
                                    text = HtmlSanitizer.SanitizeHtml(text);
                                    // setClause stays empty unless text was given; an empty clause
                                    // means no update runs.
                                    setClause = "note = @note";
                                }


                                // If no arguments to update are given, do not perform any update.
                                if (setClause != "")
                                {
                                    // The SET clause is either empty or exactly "note = @note", so
                                    // the statement only ever changes the note text.
                                    string query4 = "UPDATE htblnotes SET " + setClause + " WHERE noteid=@noteid";
                                    IDbDataParameter[] dbParams4 = { DB.NewDBParameter("@noteid", noteid), DB.NewDBParameter("@note", text) };
                                    DB.ExecuteNonQuery(query4, dbParams4);

                                    // Get ticketid of for email and history
                                    string query6 = "SELECT ticketid FROM htblnotes WHERE noteid = @p1";
                                    IDbDataParameter[] dbParams6 = { DB.NewDBParameter("@p1", noteid) };
                                    // The ticket id is read again from the note, giving the same
                                    // value as row["ticketid"].
                                    int ticketid = (int)DB.ExecuteScalar(query6, dbParams6);

                                    //Secondly retrieve the dateposted
                                    string query5 = "SELECT TOP 1 htblticket.date FROM htblticket WHERE htblticket.ticketid = @p1";
                                    IDbDataParameter[] dbParams5 = { DB.NewDBParameter("@p1", ticketid) };
                                    // CreationDate in the reply is the ticket's creation date, not
                                    // the note's.
                                    DateTime datePosted = (DateTime)DB.ExecuteScalar(query5, dbParams5);

                                    // Set history.
                                    Dictionary<HistoryItem, object> editValues = new Dictionary<HistoryItem, object>
                        {
                            {HistoryItem.AgentID, -1},
                            {HistoryItem.NoteID, noteid},
                            {HistoryItem.Status, 1},
                        };
                                    // The EditedNote history entry uses -1 as AgentID.
                                    HistoryController.InsertHistory(HistoryType.EditedNote, ticketid, editValues);

                                    ret = new EditNoteReturn();
                                    ret.Success = true;
                                    ret.Message = "The update was successful.";
                                    ret.NoteID = noteid;
                                    ret.Text = text;
                                    ret.User = userName;
                                    ret.UserID = userid;
                                    ret.CreationDate = datePosted;

                                    ret.TicketID = ticketid;
                                    ret.Subject = row2["subject"].ToString();
                                }
                                else
                                {
                                    // No arguments given to be updated
                                    ret = new EditNoteReturn();
                                    ret.Success = false;
                                    ret.Message = "No update parameters given. The update was unsuccessful.";
                                }
                            }
                            catch (Exception ex)
                            {
                                // Return failure
                                ret = new EditNoteReturn();
                                ret.Success = false;
                                ret.Message = "Something went wrong. The update was unsuccessful. -> " + ex.Message;
                            }
                        }
                        else
                        {
                            // Return failure
                            ret = new EditNoteReturn();
                            ret.Success = false;
                            ret.Message = "No note found. The update was unsuccessful";
                        }
                    }
                    else
                    {
                        // Return failure
                        ret = new EditNoteReturn();
                        ret.Success = false;
                        ret.Message = "No note ID given. The update was unsuccessful";
                    }
                }
                else
                {
                    // Return failure
                    ret = new EditNoteReturn();
                    ret.Success = false;
                    ret.Message = "Invalid key. The update was unsuccessful";
                }
            }
            else
            {
                // Return failure
                ret = new EditNoteReturn();
                ret.Success = false;
                ret.Message = "No key given. The update was unsuccessful";
            }
            // Written once at the end for every path that entered the key check.
            context.Response.Write(JsonConvert.SerializeObject(ret));
        }
        #endregion

        #region GetNotes
        /// <summary>
        /// Returns every note of a ticket except the description, each with its author's name.
        /// Notes without an author report user id 0 and the text "No user assigned".
        /// </summary>
        static void getNotes()
        {
            // Load data needed in this method
            HttpContext context = HttpContext.Current;
            GetNotesReturn ret;

            // If there was a key given
            if (context.Request["key"] != null)
            {
                string query1 = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
                IDbDataParameter[] dbParams1 = { DB.NewDBParameter("@key", context.Request["key"]) };
                object ob1 = DB.ExecuteScalar(query1, dbParams1);

                // Check if there was a key
                if (ob1 != null)
                {
                    // Check if there was a ticket id given
                    if (context.Request["ticketID"] != null)
                    {
                        int ticketid = int.Parse(context.Request["ticketID"]);
                        // Check whether ticket with ticketid exists
                        string query2 = "SELECT * FROM htblticket WHERE ticketid=@ticketID";
                        IDbDataParameter[] dbParams2 = { DB.NewDBParameter("@ticketID", ticketid) };
                        System.Data.DataTable dt = DB.ExecuteDataset(query2, dbParams2);

                        if (dt.Rows.Count > 0)
                        {
                            try
                            {
                                DataRow row = dt.Rows[0];
                                // Retrieve all notes from ticket, except the description
                                string query3 = "SELECT * FROM htblnotes WHERE noteType != 3 AND ticketid = @ticketid";
                                IDbDataParameter[] dbParams3 = { DB.NewDBParameter("@ticketid", ticketid) };
                                // Notes are returned in the order the database yields them; no
                                // ORDER BY is applied.
                                System.Data.DataTable dt2 = DB.ExecuteDataset(query3, dbParams3);

                                List<ApiNote> noteList = new List<ApiNote>();
                                foreach (DataRow note in dt2.Rows)
                                {
                                    string ownerName = "No user assigned";

                                    int ownerID = 0;
                                    if (note["userid"] != DBNull.Value)
                                    {
                                        ownerID = (int)note["userid"];
                                        string query4 = "SELECT name FROM htblusers WHERE userid = @userid";
                                        IDbDataParameter[] dbParams4 = { DB.NewDBParameter("@userid", ownerID) };
                                        // An author id with no matching user keeps the "No user
                                        // assigned" text but still reports that id.
                                        object ownerNameObj = DB.ExecuteScalar(query4, dbParams4);
                                        if (ownerNameObj != null)
                                        {
                                            ownerName = ownerNameObj.ToString();
                                        }
                                    }

                                    // DataRow column lookup ignores case here, so "noteID" finds
                                    // the noteid column. The note's type is not included in the
                                    // reply.
                                    ApiNote apiNote = new ApiNote() { NoteID = (int)note["noteID"], Text = note["note"].ToString(), User = ownerName, UserID = ownerID, CreationDate = (DateTime)note["date"], };

                                    noteList.Add(apiNote);
                                }

                                ret = new GetNotesReturn();
                                ret.Success = true;
                                ret.Message = "The notes are successfully returned.";
                                ret.TicketID = ticketid;
                                ret.Subject = row["subject"].ToString();
                                ret.Notes = noteList;
                            }
                            catch (Exception ex)
                            {
                                // Return failure
                                ret = new GetNotesReturn();
                                ret.Success = false;
                                ret.Message = "Something went wrong. The update was unsuccessful. -> " + ex.Message;
                            }
                        }
                        else
                        {
                            // Return failure
                            ret = new GetNotesReturn();
                            ret.Success = false;
                            ret.Message = "No ticket found. The update was unsuccessful";
                        }
                    }
                    else
                    {
                        // Return failure
                        ret = new GetNotesReturn();
                        ret.Success = false;
                        ret.Message = "No ticket ID given. The update was unsuccessful";
                    }
                }
                else
                {
                    // Return failure
                    ret = new GetNotesReturn();
                    ret.Success = false;
                    ret.Message = "Invalid key. The update was unsuccessful";
                }
            }
            else
            {
                // Return failure
                ret = new GetNotesReturn();
                ret.Success = false;
                ret.Message = "No key given. The update was unsuccessful";
            }
            // Written once at the end for every path that entered the key check.
            context.Response.Write(JsonConvert.SerializeObject(ret));
        }
        #endregion

        #region SearchTickets
        /// <summary>
        /// Action to search for tickets matching given parameters
        /// </summary>
        static void searchTickets()
        {
            // Load data needed in this method
            HttpContext context = HttpContext.Current;
            SearchTicketsReturn ret;
            // Builds one SELECT DISTINCT over tickets joined to their notes. A join to the names
            // table is added only for filters on state, priority or type, and all given filters
            // are joined with AND. At least one filter is required, and the whole method,
            // including the key check, runs inside one try.
            try
            {

                // If there was a key given
                if (context.Request["key"] != null)
                {
                    string query = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
                    IDbDataParameter[] dbParams = { DB.NewDBParameter("@key", context.Request["key"]) };
                    object ob = DB.ExecuteScalar(query, dbParams);

                    // Check if key exists
                    if (ob != null)
                    {
                        // Build the query
                        StringBuilder query7 = new StringBuilder("SELECT DISTINCT t.TicketID FROM htblticket t JOIN htblnotes n ON t.ticketid = n.ticketid");
                        // Each filter adds one condition here and its parameter below, so the two
                        // lists grow together.
                        List<string> queries = new List<string>();
                        List<System.Data.IDbDataParameter> parameters = new List<IDbDataParameter>();
                        // The default limit is 100. int.TryParse sets the value to 0 on text it
                        // cannot parse, so "maxresults=abc" turns the search into a count-only
                        // request.
                        int maxResults = 100;

                        if (context.Request["maxresults"] != null)
                        {
                            int.TryParse(context.Request["maxresults"], out maxResults);
                        }

                        // Filter on ticket state
                        if (context.Request["state"] != null)
                        {
                            // State, priority and type are filtered by name through a join.
                            // fromuserid and agentid are compared directly on the ticket.
                            query7.Append(" JOIN htblticketstates s ON t.ticketstateid = s.ticketstateid");
                            queries.Add("s.statename=@state");
                            parameters.Add(DB.NewDBParameter("@state", context.Request["state"]));
                        }

                        // Filter on ticket priority
                        if (context.Request["priority"] != null)
                        {
                            query7.Append(" JOIN htblpriorities p ON t.priority = p.priority");
                            queries.Add("p.name=@priority");
                            parameters.Add(DB.NewDBParameter("@priority", context.Request["priority"]));
                        }

                        // Filter on ticket owner
                        if (context.Request["fromuserid"] != null)
                        {
                            queries.Add("fromuserid=@fromuserid");
                            // The id is bound as the raw request string, and the database converts
                            // it when comparing.
                            parameters.Add(DB.NewDBParameter("@fromuserid", context.Request["fromuserid"]));
                        }

                        // Filter on agent that was responsible for ticket
                        if (context.Request["agentid"] != null)
                        {
                            queries.Add("agentid=@agentid");
                            parameters.Add(DB.NewDBParameter("@agentid", context.Request["agentid"]));
                        }

                        // Filter on flagged
                        if (context.Request["flagged"] != null)
                        {
                            queries.Add("flagged=@flagged");
                            // Only "true", after trimming and in any letter case, filters for
                            // flagged tickets. Any other value filters for unflagged ones.
                            parameters.Add(DB.NewDBParameter("@flagged", context.Request["flagged"].Trim().ToLowerInvariant() == "true"));
                        }

                        // Filter on minimum date
                        if (context.Request["mindate"] != null)
                        {
                            // Date bounds are bound as strings, so the database's date conversion
                            // decides which formats are accepted. Both bounds are inclusive.
                            queries.Add("t.date>=@mindate");
                            parameters.Add(DB.NewDBParameter("@mindate", context.Request["mindate"]));
                        }

                        //Filter on maximum date
                        if (context.Request["maxdate"] != null)
                        {
                            queries.Add("t.date<=@maxdate");
                            parameters.Add(DB.NewDBParameter("@maxdate", context.Request["maxdate"]));
                        }

                        // Filter on description (related notes' texts)
                        if (context.Request["description"] != null)
                        {
                            // LIKE is applied to the value exactly as sent, with no wildcards
                            // added, so callers pass patterns such as "%printer%". Because of the
                            // notes join, any note of the ticket can match, not only its
                            // description.
                            queries.Add("note like @note");
                            parameters.Add(DB.NewDBParameter("@note", context.Request["description"]));
                        }

                        // Filter on subject of ticket
                        if (context.Request["subject"] != null)
                        {
                            // subject is matched with LIKE and no added wildcards, the same way as
                            // description.
                            queries.Add("subject like @subject");
                            parameters.Add(DB.NewDBParameter("@subject", context.Request["subject"]));
                        }

                        // Filter on ticket's type
                        if (context.Request["type"] != null)
                        {
                            query7.Append(" JOIN htbltickettypes y on y.tickettypeid = t.tickettypeid");
                            queries.Add("typename=@type");
                            parameters.Add(DB.NewDBParameter("@type", context.Request["type"]));
                        }

                        // Build the query based on the given filters
                        if (queries.Count > 0)
                        {
                            // Conditions are joined with " AND ", so a ticket must satisfy every
                            // given filter.
                            query7.Append(" WHERE " + String.Join(" AND ", queries));
                            System.Data.DataTable dt = DB.ExecuteDataset(query7.ToString(), parameters.ToArray());

                            // Search was successful and only count was requested
                            if (maxResults <= 0)
                            {
                                // A limit of zero or less returns only the number of matches,
                                // without ids.
                                ret = new SearchTicketsReturn();
                                ret.Success = true;
                                ret.Message = "The search was successful but only count was requested";
                                ret.Count = (dt.Rows.Count);
                            }
                            else
                            {

                                // Too many results, return count and a response that more tickets than maximum were found.
                                if (dt.Rows.Count > maxResults)
                                {
                                    // More matches than the limit gives Success false with the
                                    // count and no ids. For example, 150 matches under the default
                                    // limit of 100 returns Count 150 and no results.
                                    ret = new SearchTicketsReturn();
                                    ret.Success = false;
                                    ret.Message = "The search was successful";
                                    ret.Count = (dt.Rows.Count);
                                }
                                // Return results
                                else
                                {
                                    List<int> resultsList = new List<int>();
                                    foreach (DataRow row in dt.Rows)
                                    {
                                        // DISTINCT keeps each ticket once, even when several of
                                        // its notes match.
                                        resultsList.Add((int)row["TicketID"]);
                                    }
                                    ret = new SearchTicketsReturn();
                                    ret.Success = true;
                                    ret.Message = "The search was successful";
                                    ret.Count = (dt.Rows.Count);
                                    ret.Results = resultsList;
                                }
                            }

                        }
                        else
                        {
                            // Return failure (no search parameters given)
                            ret = new SearchTicketsReturn();
                            ret.Success = false;
                            ret.Message = "No search parameters given. The search was unsuccessful";
                        }
                    }
                    else
                    {
                        // Return failure
                        ret = new SearchTicketsReturn();
                        ret.Success = false;
                        ret.Message = "Invalid key. The search was unsuccessful";
                    }
                }
                else
                {
                    // Return failure
                    ret = new SearchTicketsReturn();
                    ret.Success = false;
                    ret.Message = "No key given. The search was unsuccessful";
                }
            }
            catch (Exception ex)
            {
                // Return failure
                ret = new SearchTicketsReturn();
                ret.Success = false;
                ret.Message = "Something went wrong. Search failed. -> " + ex.Message;
            }
            // Written once at the end, after any exception has been caught and turned into a
            // reply.
            context.Response.Write(JsonConvert.SerializeObject(ret));
        }

        #endregion

        #region SearchUsers
        static void searchUsers()
        {
            // Load data needed in this method
            HttpContext context = HttpContext.Current;
            SearchUsersReturn ret = new SearchUsersReturn();

            // Follows the same pattern as searchTickets, but over htblusers. Every filter is a
            // LIKE on one column with no wildcards added, and all given filters are joined with
            // AND.
            try
            {

                // If there was a key given
                if (context.Request["key"] != null)
                {
                    string query = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
                    IDbDataParameter[] dbParams = { DB.NewDBParameter("@key", context.Request["key"]) };
                    object ob = DB.ExecuteScalar(query, dbParams);

                    // Check if key exists
                    if (ob != null)
                    {
                        // Build the query
                        StringBuilder query1 = new StringBuilder("SELECT userid FROM htblusers WHERE ");
                        // Each filter adds one condition here and its parameter below, in step.
                        List<string> queries = new List<string>();
                        List<System.Data.IDbDataParameter> parameters = new List<IDbDataParameter>();
                        int maxResults = 100;

                        if (context.Request["maxresults"] != null)
                        {
                            // An unparsable maxresults becomes 0, which requests only the count.
                            int.TryParse(context.Request["maxresults"], out maxResults);
                        }

                        // Filter on emailaddress
                        if (context.Request["email"] != null)
                        {
                            queries.Add("email LIKE @email");
                            parameters.Add(DB.NewDBParameter("@email", context.Request["email"]));
                        }

                        // Filter on name
                        if (context.Request["name"] != null)
                        {
                            queries.Add("name LIKE @name");
                            parameters.Add(DB.NewDBParameter("@name", context.Request["name"]));
                        }

                        // Filter on UPN
                        if (context.Request["upn"] != null)
                        {
                            queries.Add("upn LIKE @upn");
                            parameters.Add(DB.NewDBParameter("@upn", context.Request["upn"]));
                        }

                        // Filter on username
                        if (context.Request["username"] != null)
                        {
                            queries.Add("username LIKE @username");
                            parameters.Add(DB.NewDBParameter("@username", context.Request["username"]));
                        }

                        // Filter on userdomain
                        if (context.Request["userdomain"] != null)
                        {
                            queries.Add("userdomain LIKE @userdomain");
                            parameters.Add(DB.NewDBParameter("@userdomain", context.Request["userdomain"]));
                        }

                        // Filter on description
                        if (context.Request["description"] != null)
                        {
                            queries.Add("description LIKE @description");
                            parameters.Add(DB.NewDBParameter("@description", context.Request["description"]));
                        }

                        // Filter on address
                        if (context.Request["address"] != null)
                        {
                            queries.Add("address LIKE @address");
                            parameters.Add(DB.NewDBParameter("@address", context.Request["address"]));
                        }

                        // Filter on telephone
                        if (context.Request["telephone"] != null)
                        {
                            queries.Add("telephone LIKE @telephone");
                            parameters.Add(DB.NewDBParameter("@telephone", context.Request["telephone"]));
                        }

                        // Filter on mobile
                        if (context.Request["mobile"] != null)
                        {
                            queries.Add("mobile LIKE @mobile");
                            parameters.Add(DB.NewDBParameter("@mobile", context.Request["mobile"]));
                        }

                        // Filter on fax
                        if (context.Request["fax"] != null)
                        {
                            queries.Add("fax LIKE @fax");
                            parameters.Add(DB.NewDBParameter("@fax", context.Request["fax"]));
                        }

                        // Filter on company
                        if (context.Request["company"] != null)
                        {
                            queries.Add("company LIKE @company");
                            parameters.Add(DB.NewDBParameter("@company", context.Request["company"]));
                        }

                        // Filter on department
                        if (context.Request["department"] != null)
                        {
                            queries.Add("department LIKE @department");
                            parameters.Add(DB.NewDBParameter("@department", context.Request["department"]));
                        }

                        // Build the query based on the given filters
                        if (queries.Count > 0)
                        {
                            // The base text already ends in "WHERE ", so only the joined
                            // conditions are appended.
                            query1.Append(String.Join(" AND ", queries));
                            System.Data.DataTable dt = DB.ExecuteDataset(query1.ToString(), parameters.ToArray());

                            // Search was successful and only count was requested
                            if (maxResults <= 0)
                            {
                                ret = new SearchUsersReturn();
                                ret.Success = true;
                                ret.Message = "The search was successful but only count was requested";
                                ret.Count = (dt.Rows.Count);
                            }
                            else
                            {

                                // Too many results
                                if (dt.Rows.Count > maxResults)
                                {
                                    // Unlike searchTickets, exceeding the limit returns no count
                                    // at all, only the failure message.
                                    ret = new SearchUsersReturn();
                                    ret.Success = false;
                                    ret.Message = "Too many results. The search was unsuccessful";
                                }
                                // Return results
                                else
                                {
                                    List<int> resultsList = new List<int>();
                                    foreach (DataRow row in dt.Rows)
                                    {
                                        resultsList.Add((int)row["userid"]);
                                    }
                                    ret = new SearchUsersReturn();
                                    ret.Success = true;
                                    ret.Message = "The search was successful";
                                    ret.Count = (dt.Rows.Count);
                                    ret.Results = resultsList;
                                }
                            }

                        }
                        else
                        {
                            // Return failure (no search parameters given)
                            ret = new SearchUsersReturn();
                            ret.Success = false;
                            ret.Message = "No search parameters given. The search was unsuccessful";
                        }
                    }
                    else
                    {
                        // Return failure
                        ret = new SearchUsersReturn();
                        ret.Success = false;
                        ret.Message = "Invalid key. The search was unsuccessful";
                    }
                }
                else
                {
                    // Return failure
                    ret = new SearchUsersReturn();
                    ret.Success = false;
                    ret.Message = "No key given. The search was unsuccessful";
                }
            }
            catch (Exception ex)
            {
                // Return failure
                ret = new SearchUsersReturn();
                ret.Success = false;
                ret.Message = "Something went wrong. -> " + ex.Message;
            }
            // Written once at the end, after any exception has been caught and turned into a
            // reply.
            context.Response.Write(JsonConvert.SerializeObject(ret));
        }

        #endregion

        #region EditUser
        /// <summary>
        /// Update or create a user.
        /// </summary>
        static void editUser()
        {
            // Load data needed in this method
            HttpContext context = HttpContext.Current;
            EditUserReturn ret;

            // Updates the user given by a positive userid. It inserts a new user when userid is
            // absent, unparsable or not positive. The same request values feed both paths through
            // parallel lists.
            try
            {
                if (context.Request["key"] != null)
                {
                    string query = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
                    IDbDataParameter[] dbParams = { DB.NewDBParameter("@key", context.Request["key"]) };
                    if (DB.ExecuteScalar(query, dbParams) != null)
                    {
                        // parameters holds "column=@column" pairs for an UPDATE, while fields and
                        // values hold column names and placeholders for an INSERT. dbParams1
                        // supplies the bound values for whichever statement runs.
                        List<string> parameters = new List<string>();
                        List<string> fields = new List<string>();
                        List<string> values = new List<string>();
                        List<IDbDataParameter> dbParams1 = new List<IDbDataParameter>();
                        int userID = 0;


                        if (context.Request["userid"] != null)
                        {
                            // TryParse leaves userID at 0 for text it cannot parse, which selects
                            // the insert path.
                            int.TryParse(context.Request["userid"], out userID);
                        }
                        // email
                        if (!String.IsNullOrWhiteSpace(context.Request["email"]))
                        {
                            // The email is trimmed before both the uniqueness check and the write.
                            string email = context.Request["email"].Trim();

                            string query3 = "SELECT * FROM htblusers where email = @email";
                            IDbDataParameter[] dbParams3 = { DB.NewDBParameter("@email", email) };
                            // Any existing row with this email throws CustomException. The outer
                            // catch turns it into "Something went wrong. -> The given email is
                            // already in use.".
                            bool email_is_not_unique = (DB.ExecuteDataset(query3, dbParams3).Rows.Count > 0);
                            if (email_is_not_unique)
                            {
                                throw new CustomException("The given email is already in use.", "");
                            }

                            parameters.Add("email=@email");
                            fields.Add("email");
                            values.Add("@email");
                            dbParams1.Add(DB.NewDBParameter("@email", email));
                        }

                        // name
                        if (!String.IsNullOrWhiteSpace(context.Request["name"]))
                        {
                            // email and name are ignored when blank. Every field below is written
                            // whenever it is present, so sending an empty value clears it.
                            parameters.Add("name=@name");
                            fields.Add("name");
                            values.Add("@name");
                            dbParams1.Add(DB.NewDBParameter("@name", context.Request["name"]));
                        }

                        // UPN
                        if (context.Request["upn"] != null)
                        {
                            parameters.Add("upn=@upn");
                            fields.Add("upn");
                            values.Add("@upn");
                            dbParams1.Add(DB.NewDBParameter("@upn", context.Request["upn"]));
                        }

                        // Username
                        if (context.Request["username"] != null)
                        {
                            parameters.Add("username=@username");
                            fields.Add("username");
                            values.Add("@username");
                            dbParams1.Add(DB.NewDBParameter("@username", context.Request["username"]));
                        }

                        // Userdomain
                        if (context.Request["userdomain"] != null)
                        {
                            parameters.Add("userdomain=@userdomain");
                            fields.Add("userdomain");
                            values.Add("@userdomain");
                            dbParams1.Add(DB.NewDBParameter("@userdomain", context.Request["userdomain"]));
                        }

                        // Description
                        if (context.Request["description"] != null)
                        {
                            parameters.Add("description=@description");
                            fields.Add("description");
                            values.Add("@description");
                            dbParams1.Add(DB.NewDBParameter("@description", context.Request["description"]));
                        }

                        // Address
                        if (context.Request["address"] != null)
                        {
                            parameters.Add("address=@address");
                            fields.Add("address");
                            values.Add("@address");
                            dbParams1.Add(DB.NewDBParameter("@address", context.Request["address"]));
                        }

                        // Telephone
                        if (context.Request["telephone"] != null)
                        {
                            parameters.Add("telephone=@telephone");
                            fields.Add("telephone");
                            values.Add("@telephone");
                            dbParams1.Add(DB.NewDBParameter("@telephone", context.Request["telephone"]));
                        }

                        // Mobile
                        if (context.Request["mobile"] != null)
                        {
                            parameters.Add("mobile=@mobile");
                            fields.Add("mobile");
                            values.Add("@mobile");
                            dbParams1.Add(DB.NewDBParameter("@mobile", context.Request["mobile"]));
                        }

                        // FAX
                        if (context.Request["fax"] != null)
                        {
                            parameters.Add("fax=@fax");
                            fields.Add("fax");
                            values.Add("@fax");
                            dbParams1.Add(DB.NewDBParameter("@fax", context.Request["fax"]));
                        }

                        // Company
                        if (context.Request["company"] != null)
                        {
                            parameters.Add("company=@company");
                            fields.Add("company");
                            values.Add("@company");
                            dbParams1.Add(DB.NewDBParameter("@company", context.Request["company"]));
                        }

                        // Department
                        if (context.Request["department"] != null)
                        {
                            parameters.Add("department=@department");
                            fields.Add("department");
                            values.Add("@department");
                            dbParams1.Add(DB.NewDBParameter("@department", context.Request["department"]));
                        }

                        // Update or insert the user
                        // Update
                        if (userID > 0)
                        {
                            if (parameters.Count > 0)
                            {
                                // Only the fields present in the request appear in the SET list;
                                // every other column keeps its value.
                                string query3 = "UPDATE htblUsers SET " + string.Join(", ", parameters) + " WHERE userid=@id";
                                dbParams1.Add(DB.NewDBParameter("@id", userID));
                                DB.ExecuteNonQuery(query3, dbParams1.ToArray());
                                ret = new EditUserReturn();
                                ret.Success = true;
                                ret.Message = "The update was successful";
                                ret.Id = userID;
                                // ClientController.UpdateClient is told about the change only
                                // after the UPDATE has run.
                                ClientController.UpdateClient(userID);
                            }
                            else
                            {
                                ret = new EditUserReturn();
                                ret.Success = false;
                                ret.Message = "No fields specified. The update was unsuccessful";
                            }
                        }
                        else
                        {
                            // Insert

                            if (fields.Count > 0 && values.Count > 0)
                            {
                                if (fields.Contains("email"))
                                {
                                    if (!fields.Contains("name"))
                                    {
                                        parameters.Add("name=@name");
                                        fields.Add("name");
                                        values.Add("@name");
                                        dbParams1.Add(DB.NewDBParameter("@name", context.Request["email"].Trim()));
                                    }
                                    string query5 = "INSERT INTO htblUsers (" + string.Join(", ", fields) + ") VALUES (" + string.Join(", ", values) + ")";
                                    // ExecuteInsert returns the new id through its out parameter.
                                    // A result of 0 or less is reported as a failed insert.
                                    DB.ExecuteInsert(query5, out userID, dbParams1.ToArray());

                                    if (userID > 0)
                                    {
                                        ret = new EditUserReturn();
                                        ret.Success = true;
                                        ret.Message = "The insert was successful";
                                        ret.Id = userID;
                                        // The new user is registered with
                                        // ClientController.AddClient only after the insert
                                        // succeeded.
                                        ClientController.AddClient(userID);
                                    }
                                    else
                                    {
                                        ret = new EditUserReturn();
                                        ret.Success = false;
                                        ret.Message = "The insert was unsuccessful";
                                    }
                                }
                                else
                                {
                                    ret = new EditUserReturn();
                                    ret.Success = false;
                                    ret.Message = "The user does not exist and can not be created because no email is given.";
                                }
                            }
                            else
                            {
                                ret = new EditUserReturn();
                                ret.Success = false;
                                ret.Message = "No values given";
                            }

                        }
                    }
                    else
                    {
                        ret = new EditUserReturn();
                        ret.Success = false;
                        ret.Message = "Invalid key. The edit was unsuccessful";
                    }
                }
                else
                {
                    ret = new EditUserReturn();
                    ret.Success = false;
                    ret.Message = "No key given. The edit was unsuccessful";
                }
            }
            catch (Exception ex)
            {
                // Return failure
                ret = new EditUserReturn();
                ret.Success = false;
                ret.Message = "Something went wrong. -> " + ex.Message;
            }
            // Written once at the end, after any exception has been caught and turned into a
            // reply.
            context.Response.Write(JsonConvert.SerializeObject(ret));
        }

        #endregion

        #region editticketcustomfield

        /// <summary>
        /// Add and update custom fields on tickets
        /// </summary>
        static void editTicketCustomField()
        {
            // Load data needed in this method
            HttpContext context = HttpContext.Current;
            // Sets one custom field on a ticket. The input is either customfieldname with
            // customfieldvalue or customfieldvalues, or a customfieldjson object holding name
            // together with value or values. The value is validated for the ticket's type by
            // checkCustomField and then written by updateCustomField.
            StringBuilder failed = new StringBuilder();
            string customFieldName, customFieldValue;
            int ticketID = 0;
            EditTicketCustomFieldReturn ret;
            int index;
            string validationResult;
            // Holds the parsed customfieldjson object when that form is used; it stays empty
            // otherwise.
            Dictionary<string, object> customfieldvalues = new Dictionary<string, object>();
            bool success;

            // Gathers the JSON value or values into one comma-separated string, the same form as
            // customfieldvalues.
            StringBuilder combinedValues = new StringBuilder();

            // If there was a key given
            if (context.Request["key"] != null)
            {
                string query = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
                IDbDataParameter[] dbParams = { DB.NewDBParameter("@key", context.Request["key"]) };
                System.Data.DataTable dt = DB.ExecuteDataset(query, dbParams);

                // If the given API key exists
                if (dt.Rows.Count != 0)
                {
                    try
                    {
                        success = true;

                        customFieldName = "";
                        customFieldValue = "";

                        // Get ticket id that custom field has to be filled for
                        if (context.Request["ticketid"] != null)
                        {
                            // An unparsable ticket id throws, and the catch reports it.
                            ticketID = int.Parse(context.Request["ticketid"]);
                        } else
                        {
                            failed.Append("No ticket id given. | ");
                            success = false;
                        }

                        // Get customfieldname
                        if (context.Request["customfieldname"] != null)
                        {
                            customFieldName = context.Request["customfieldname"];
                        } 
                        // Get single value
                        if (context.Request["customfieldvalue"] != null)
                        {
                            customFieldValue = context.Request["customfieldvalue"];
                        } 
                        // Get multiple values
                        if (context.Request["customfieldvalues"] != null)
                        {
                            // When both customfieldvalue and customfieldvalues arrive,
                            // customfieldvalues wins because it is read second.
                            customFieldValue = context.Request["customfieldvalues"];
                        } 
                        // Get JSON values
                        if (context.Request["customfieldjson"] != null)
                        {
                            // The JSON form cannot be combined with either plain value parameter.
                            if (context.Request["customfieldvalue"] != null || context.Request["customfieldvalues"] != null)
                            {
                                throw new Exception("You can not fill in both the customfieldjson field and the customfieldvalue(s) field.");
                            } 
                            
                            customFieldValue = context.Request["customfieldjson"];
                            customfieldvalues = getCustomFieldJson(customFieldValue);
                            // A "values" array is joined with commas. For example,
                            // {"name":"Color","values":["red","blue"]} gives "red,blue", while a
                            // "value" entry is used as it stands.
                            if (customfieldvalues.ContainsKey("values")) {
                                object tempObject = customfieldvalues["values"];
                                JContainer tempJSON = (JContainer)tempObject;
                                for (int i = 0; i < tempJSON.ToArray().Length; i++)
                                {
                                    combinedValues.Append(tempJSON.ToArray().GetValue(i));
                                    if (i != tempJSON.ToArray().Length - 1)
                                    {
                                        combinedValues.Append(',');
                                    }
                                }
                            }
                            else if (customfieldvalues.ContainsKey("value"))
                            {
                                combinedValues.Append(customfieldvalues["value"]);
                            }

                            // The name always comes from the JSON "name" entry and overrides
                            // customfieldname. A missing entry throws KeyNotFoundException, which
                            // the catch reports.
                            customFieldName = customfieldvalues["name"].ToString();
                            customFieldValue = combinedValues.ToString();
                        }

                        // Custom field name must be given either way
                        if (context.Request["customfieldname"] == null && context.Request["customfieldjson"] == null) {
                            // A name is required, either as customfieldname or inside
                            // customfieldjson.
                            failed.Append("No custom field name given. | ");
                            success = false;
                        }

                        // Custom field value must be given either way
                        if (context.Request["customfieldvalue"] == null && context.Request["customfieldvalues"] == null && context.Request["customfieldjson"] == null)
                        {
                            // At least one of the three value forms is required.
                            failed.Append("No custom field value given. | ");
                            success = false;
                        }


                        if (success)
                        {
                            string query4 = "SELECT tickettypeid from htblticket where ticketid = @ticketid";
                            IDbDataParameter[] dbParams4 = { DB.NewDBParameter("@ticketid", ticketID) };
                            // The ticket's type is needed for validation. A missing ticket makes
                            // the scalar null, the cast throws, and the catch reports it.
                            int ticketType = (int)DB.ExecuteScalar(query4, dbParams4);

                            string query2 = "SELECT fieldid from htblcustomfields where name LIKE @name";
                            try
                            {
                                IDbDataParameter[] dbParams2 = { DB.NewDBParameter("@name", customFieldName) };
                                // An unknown field name yields a null scalar; the cast then raises
                                // NullReferenceException, which becomes the "does not exist"
                                // message.
                                index = (int)DB.ExecuteScalar(query2, dbParams2);
                            }
                            catch (NullReferenceException)
                            {
                                throw new Exception("Custom field " + customFieldName + " does not exist.");
                            }

                            // An empty result means the value is acceptable for this field and
                            // ticket type.
                            validationResult = TicketController.checkCustomField(ticketType, index , customFieldName, customFieldValue);

                            if (validationResult.Equals(""))
                            {
                                TicketController.updateCustomField(ticketID, customFieldName, customFieldValue, ticketType, index);
                                List<string> combinedValuesList = null;
                                // A value containing a comma is returned as a list and
                                // CustomFieldValue is set to null. For example, "red,blue" gives
                                // CustomFieldValues ["red","blue"]. A single-value field whose
                                // text contains a comma is split the same way in the reply.
                                if (customFieldValue.Contains(","))
                                {
                                    combinedValuesList = customFieldValue.Split(',').ToList();
                                    customFieldValue = null;
                                }
                                ret = new EditTicketCustomFieldReturn();
                                ret.Success = true;
                                ret.Message = "The post was handled successfully. " + failed;
                                ret.TicketID = ticketID;
                                ret.CustomFieldName = customFieldName;
                                ret.CustomFieldValue = customFieldValue;
                                ret.CustomFieldValues = combinedValuesList;
                            }
                            else
                            {
                                string temp = validationResult;
                                // Trailing separators are removed from the validation text before
                                // it is reported.
                                validationResult = temp.TrimEnd(new[] { '|', ' ' });

                                // Return failure
                                ret = new EditTicketCustomFieldReturn();
                                ret.Success = false;
                                ret.Message = "The post was handled unsuccessfully. -> " + validationResult;
                            }
                        }
                        else
                        {
                            // Return failure
                            string temp = failed.ToString();
                            failed = new StringBuilder(temp.TrimEnd(new[] { '|', ' ' }));
                            ret = new EditTicketCustomFieldReturn();
                            ret.Success = false;
                            ret.Message = "The post was handled unsuccessfully. -> " + failed;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Unexpected exceptions are logged to file, and the reply carries their
                        // message followed by any text gathered in failed.
                        ErrorLogging.LogToFile(ex, "");
                        // Return failure
                        string temp = failed.ToString();
                        failed = new StringBuilder(temp.TrimEnd(new[] { '|', ' ' }));
                        ret = new EditTicketCustomFieldReturn();
                        ret.Success = false;
                        ret.Message = "Something went wrong. The creation was unsuccessful -> " + ex.Message + failed;
                    }

                }
                else
                {
                    // Return failure
                    ret = new EditTicketCustomFieldReturn();
                    ret.Success = false;
                    ret.Message = "Invalid key. The creation was unsuccessful";
                }
            }
            else
            {
                // Return failure
                ret = new EditTicketCustomFieldReturn();
                ret.Success = false;
                ret.Message = "No key given. The creation was unsuccessful";
            }

            // Written once at the end for every path that entered the key check.
            context.Response.Write(JsonConvert.SerializeObject(ret));
        }
        #endregion

        #region deleteticketcustomfield

        /// <summary>
        /// Delete a custom field on a ticket
        /// </summary>
        static void deleteTicketCustomField()
        {
            // Load data needed in this method
            StringBuilder failed = new StringBuilder();
            // Removes one custom field value from a ticket by name through
            // TicketController.deleteCustomField. Both ticketid and customfieldname are required.
            HttpContext context = HttpContext.Current;
            DeleteTicketCustomFieldReturn ret;

            string customFieldName = "";
            int ticketID = 0;

            // If there was a key given
            if (context.Request["key"] != null)
            {
                string query = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
                IDbDataParameter[] dbParams = { DB.NewDBParameter("@key", context.Request["key"]) };
                System.Data.DataTable dt = DB.ExecuteDataset(query, dbParams);

                // If the given API key exists
                if (dt.Rows.Count != 0)
                {
                    try
                    {
                        // Get ticket id that custom field has to be deleted for
                        if (context.Request["ticketid"] != null)
                        {
                            // An unparsable ticket id throws, and the catch reports it.
                            ticketID = int.Parse(context.Request["ticketid"]);
                        } else
                        {
                            failed.Append("No ticket id given. | ");
                        }

                        // Get customfieldname
                        if (context.Request["customfieldname"] != null)
                        {
                            customFieldName = context.Request["customfieldname"];
                        } else
                        {
                            failed.Append("No custom field name given. | ");
                        }

                        // A ticket id of 0 counts as missing, and so does an empty name. A request
                        // with ticketid=0 therefore fails with only the lead text, because no
                        // message was recorded for that case.
                        if (ticketID != 0 && !customFieldName.Equals(""))
                        {
                            TicketController.deleteCustomField(ticketID, customFieldName);
                            ret = new DeleteTicketCustomFieldReturn();
                            ret.Success = true;
                            // The deletion is reported as successful without checking that the
                            // ticket actually had a value for this field.
                            ret.Message = "The deletion was successful. " + failed;
                            ret.TicketID = ticketID;
                            ret.CustomFieldName = customFieldName;
                        }
                        else
                        {
                            // Return failure
                            string temp = failed.ToString();
                            failed = new StringBuilder(temp.TrimEnd(new[] { '|', ' ' }));
                            ret = new DeleteTicketCustomFieldReturn();
                            ret.Success = false;
                            ret.Message = "Something went wrong. -> " + failed;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are logged to file and reported with any gathered messages
                        // after them.
                        ErrorLogging.LogToFile(ex, "");
                        // Return failure
                        string temp = failed.ToString();
                        failed = new StringBuilder(temp.TrimEnd(new[] { '|', ' ' }));
                        ret = new DeleteTicketCustomFieldReturn();
                        ret.Success = false;
                        ret.Message = "Something went wrong. -> " + ex.Message + failed;
                    }
                }
                else
                {
                    // Return failure
                    ret = new DeleteTicketCustomFieldReturn();
                    ret.Success = false;
                    ret.Message = "Invalid key. The deletion was unsuccessful";
                }
            }
            else
            {
                // Return failure
                ret = new DeleteTicketCustomFieldReturn();
                ret.Success = false;
                ret.Message = "No key given. The deletion was unsuccessful";
            }
            // Written once at the end for every path that entered the key check.
            context.Response.Write(JsonConvert.SerializeObject(ret));
        }
        #endregion


        /// <summary>
        /// Reports whether value parses as a double under the given NumberStyles. The current
        /// thread culture decides the decimal and group separators, so the same text can pass under
        /// one culture and fail under another.
        /// </summary>
        internal static bool IsParsableAs(string value, NumberStyles numberSyle)
        {
            Double result;
            return Double.TryParse(value, numberSyle, CultureInfo.CurrentCulture, out result);
        }

        /// <summary>
        /// Retrieve the agent given in an API call, or the default agent of the ticket type when none is given.
        /// </summary>
        private static void getAgentParams(string username, string email, string displayname, int typeID, ref int agentUserID, ref object agentID, ref bool agentFound, ref string agentName, ref StringBuilder failed, ref bool success)
        {
            // The explicit lookup tries email first, then a DOMAIN\account username when email
            // found nothing. A display name is never searched, so giving only a display name ends
            // in "Given agent doesn't exist".
            if (username != null || email != null || displayname != null)
            {
                DataTable dt = new DataTable();

                // Get by email
                if (email != null)
                {
                    // The email may match either the user's own email or the directory cache's
                    // email. The join to htblagents restricts results to users who are agents.
                    string query3 = @"SELECT u.userid, a.agentid, u.name, ad.username, ad.userdomain FROM htblusers u JOIN htblagents a ON a.userid = u.userid LEFT OUTER JOIN tblADusers ad ON ad.Userdomain = u.userdomain AND ad.Username = u.username WHERE (u.email = @email OR ad.email = @email)";
                    dt = DB.ExecuteDataset(query3, DB.NewDBParameter("@email", email));
                }

                // When a username is given in the domain\account format, look the agent up by account and domain.
                if (username != null && dt.Rows.Count == 0 && username.Split('\\').Count() == 2)
                {
                    // For example, "DOMAIN\account" gives domain "DOMAIN" and account "account". A
                    // name with no backslash, or with more than one, is not looked up at all.
                    string tDomain = username.Split('\\')[0];
                    string tAccount = username.Split('\\')[1];
                    string query3 = @"SELECT u.userid, a.agentid, u.name, u.username, u.userdomain FROM htblusers u JOIN htblagents a ON a.userid = u.userid LEFT OUTER JOIN tblADusers ad ON ad.Userdomain = u.userdomain AND ad.Username = u.username WHERE u.username = @username AND u.userdomain = @domain ";
                    dt = DB.ExecuteDataset(query3, DB.NewDBParameter("@username", tAccount), DB.NewDBParameter("@domain", tDomain));
                }


                // If an agent is found, good.
                if (dt.Rows.Count == 1)
                {
                    // Exactly one match sets all four outputs. agentID receives the agent id and
                    // agentUserID the agent's htblusers id.
                    agentUserID = (int)dt.Rows[0]["userid"];
                    agentID = (int)dt.Rows[0]["agentid"];
                    agentFound = true;
                    // DBNull.ToString() is empty, so a NULL name falls back to the username column
                    // of the row.
                    if (dt.Rows[0]["name"] != null && !string.IsNullOrEmpty(dt.Rows[0]["name"].ToString()))
                    {
                        agentName = dt.Rows[0]["name"].ToString();
                    }
                    else
                    {
                        agentName = dt.Rows[0]["username"].ToString();
                    }
                }
                // Agent could not be found
                else if (dt.Rows.Count == 0)
                {
                    // Zero and several matches both fail without changing the outputs, so the
                    // caller's defaults remain in place.
                    failed.Append("Given agent doesn't exist | ");
                    success = false;
                }
                // Multiple agents are found
                else if (dt.Rows.Count > 1)
                {
                    failed.Append("Multiple agents have been found using the given parameters. Try filling in both username and email. | ");
                    success = false;
                }
            }
            else
            {
                // Use the default agent of the ticket type
                string query4 = "SELECT agentid FROM htbltickettypes WHERE tickettypeid=@typeid";
                IDbDataParameter[] dbParams4 = { DB.NewDBParameter("@typeid", typeID) };
                // The type's default agent is used only when no agent field was given at all.
                object assignedAgentIDobj = DB.ExecuteScalar(query4, dbParams4);

                int assignedAgentID = 0;
                if (assignedAgentIDobj != null && assignedAgentIDobj != DBNull.Value)
                {
                    // ToString followed by TryParse accepts any numeric column type. A value that
                    // does not parse is treated like no default agent.
                    int.TryParse(assignedAgentIDobj.ToString(), out assignedAgentID);
                }

                // Without a default agent, agentID becomes DBNull and agentFound stays false, so
                // callers insert the ticket without an agent.
                if (assignedAgentID == 0)
                {
                    agentID = DBNull.Value;
                    return;
                }

                agentFound = true;
                agentID = assignedAgentID;

                string query = "SELECT u.userid, a.agentid, u.name, ad.username, ad.userdomain FROM htblusers u JOIN htblagents a ON a.userid = u.userid LEFT OUTER JOIN tblADusers ad ON ad.Userdomain = u.userdomain AND ad.Username = u.username WHERE agentid = @agentid ";
                IDbDataParameter[] dbParams = { DB.NewDBParameter("@agentid", agentID) };
                // Rows[0] throws when the default agent id has no matching agent and user rows.
                DataRow dr = DB.ExecuteDataset(query, dbParams).Rows[0];
                agentUserID = (int)dr["userid"];
                if (dr["name"] != null && !string.IsNullOrEmpty(dr["name"].ToString()))
                {
                    agentName = dr["name"].ToString();
                }
                else
                {
                    agentName = dr["username"].ToString();
                }
            }
        }


        /// <summary>
        /// Subscribe mode: returns only the listed agents that are not yet subscribed to the
        /// ticket.
        /// </summary>
        private static void IsAgentToSubscribe(string[] agents, int ticketid, out List<int> userToAdd, out Dictionary<string, string> failed)
        {
            IsAgentToSubscribe(agents, ticketid, out userToAdd, out failed, false);
        }

        /// <summary>
        /// Unsubscribe mode: returns only the listed agents that are currently subscribed to the
        /// ticket.
        /// </summary>
        private static void IsAgentToUnsubscribe(string[] agents, int ticketid, out List<int> userToRemove, out Dictionary<string, string> failed)
        {
            IsAgentToSubscribe(agents, ticketid, out userToRemove, out failed, true);
        }


        /// <summary>
        /// Splits the entries into numeric ids and names, dropping duplicates within each group.
        /// Names must have the DOMAIN\account form and are resolved through htblusers to an agent
        /// id; numeric entries must exist in htblagents. An agent is returned only when its
        /// subscription state fits the mode, and unresolved entries are collected in failed as
        /// entry → "Not found".
        /// </summary>
        private static void IsAgentToSubscribe(string[] agents, int ticketid, out List<int> usersToHandleInQueryList, out Dictionary<string, string> failed, bool IsForUnsubscribion)
        {
            List<string> newUserEmails = new List<string>();
            List<int> userAdds = new List<int>();
            usersToHandleInQueryList = new List<int>();
            failed = new Dictionary<string, string>();

            // The provided agents can be provided by ID or by domain\account name. Sort them out keeping in mind possible duplicate entries
            foreach (string agent in agents)
            {
                // Empty entries are skipped, so a trailing comma such as in "5," adds nothing.
                if (string.IsNullOrEmpty(agent) == false)
                {
                    int temp1;
                    // Numeric entries are treated as agent ids and are checked against
                    // htblagents.agentid.
                    if (int.TryParse(agent, out temp1))
                    {
                            if (!userAdds.Contains(temp1))
                            {
                                userAdds.Add(temp1);
                            }
                       
                    } else
                    {
                        if (!newUserEmails.Contains(agent))
                        {
                            newUserEmails.Add(agent);
                        }
                    }
                }
            }

            // Check the agents provided by name
            foreach (string email in newUserEmails)
            {
                // Only names in the domain\account format are looked up.
                string agentWindow = email;
                // Names without exactly one backslash are neither looked up nor reported in
                // failed, so they are dropped without any message.
                if (agentWindow.Split('\\').Count() == 2)
                {
                    string tDomain = email.Split('\\')[0];
                    string tAccount = email.Split('\\')[1];
                    string query3 = @"SELECT a.agentid FROM htblusers u JOIN htblagents a ON a.userid = u.userid LEFT OUTER JOIN tblADusers ad ON ad.Userdomain = u.userdomain AND ad.Username = u.username WHERE u.username = @username AND u.userdomain = @domain ";
                    IDbDataParameter[] dbParams = { DB.NewDBParameter("@username", tAccount), DB.NewDBParameter("@domain", tDomain) };
                    object ob = DB.ExecuteScalar(query3, dbParams);
                    // Names that match no agent are reported; since duplicates were removed above,
                    // each failed key is added only once.
                    if (ob != DBNull.Value && ob != null)
                    {
                        string query4 = "SELECT subscriberid FROM [htblticketsubscribers] WHERE ticketid=@ticketid AND agentid=@agentid";
                        IDbDataParameter[] dbParams2 = { DB.NewDBParameter("@ticketid", ticketid), DB.NewDBParameter("@agentid", (int)ob) };

                        int compareCount = DB.ExecuteDataset(query4, dbParams2).Rows.Count;
                        // An agent is kept when it has no subscription row while subscribing, or
                        // has one while unsubscribing. For example, in subscribe mode an agent who
                        // is already subscribed is silently left out.
                        if ((compareCount == 0 && !IsForUnsubscribion) || (compareCount > 0 && IsForUnsubscribion != false))
                        {
                            usersToHandleInQueryList.Add((int)ob);
                        }
                    } else
                    {
                        failed.Add(email, "Not found");
                    }
                }
            }

            // Numeric ids are checked only for existence in htblagents before the same
            // subscription-state test.
            foreach (int userid in userAdds)
            {
                string query3 = "SELECT agentid FROM htblagents where agentid=@agentid";
                IDbDataParameter[] dbParams = { DB.NewDBParameter("@agentid", userid) };
                object ob = DB.ExecuteScalar(query3, dbParams);
                if (ob != null && ob != DBNull.Value)
                {
                    string query4 = "SELECT subscriberid FROM [htblticketsubscribers] WHERE ticketid=@ticketid AND agentid=@agentid";
                    IDbDataParameter[] dbParams2 = { DB.NewDBParameter("@ticketid", ticketid), DB.NewDBParameter("@agentid", userid) };
                    int compareCount = DB.ExecuteDataset(query4, dbParams2).Rows.Count;
                    if ((compareCount == 0 && !IsForUnsubscribion) || (compareCount > 0 && IsForUnsubscribion != false))
                    {
                        usersToHandleInQueryList.Add(userid);
                    }
                }
                else
                {
                    // The failed key is the id's text form, which is also the text it was sent as.
                    failed.Add(userid.ToString(), "Not found");
                }
            }
        }


        /// <summary>
        /// Retrieve user parameters given an API call
        /// </summary>
        /// <param name="username"></param>
        /// <param name="email"></param>
        /// <param name="displayname"></param>
        /// <param name="userID"></param>
        /// <param name="userName"></param>
        /// <param name="userEmail"></param>
        /// <param name="userDisplayName"></param>
        /// <param name="insertQuery">Query to create the user when it does not exist yet, otherwise left unchanged.</param>
        /// <param name="failed"></param>
        /// <param name="success"></param>
        private static void getUserParams(string username, string email, string displayname, ref int userID, ref string userName, ref string userEmail, ref string userDisplayName, ref string insertQuery, ref StringBuilder failed, ref bool success)
        {

            // If an email, name or AD name is given
            if (!string.IsNullOrEmpty(displayname) || !string.IsNullOrEmpty(email) || !string.IsNullOrEmpty(username))
            {
                // Lookup order: a DOMAIN\account username against htblusers first, then a valid
                // email against htblusers or the directory cache. A display name is never
                // searched; it only becomes the name of a user created from an email.
                DataTable dt = new DataTable();

                // When a username is given in the domain\account format, look the user up by account and domain.
                if (!string.IsNullOrEmpty(username))
                {
                    if (username.Split('\\').Count() == 2)
                    {
                        string tDomain = username.Split('\\')[0];
                        string tAccount = username.Split('\\')[1];
                        string query = "SELECT u.userid, u.name, u.username, u.userdomain FROM htblusers u LEFT JOIN tblADusers ad ON ad.Userdomain = u.userdomain AND ad.Username = u.username WHERE u.username = @username AND u.userdomain = @domain";

                        // Only an exact account and domain pair matches. A username without a
                        // backslash, or with more than one, skips this lookup.
                        dt = DB.ExecuteDataset(query, DB.NewDBParameter("@username", tAccount), DB.NewDBParameter("@domain", tDomain));
                    }
                }

                // Get the user based on provided email
                if (!string.IsNullOrEmpty(email) && General.IsValidEmail(email) && dt.Rows.Count == 0)
                {
                    // The email lookup runs only when the username found nothing and
                    // General.IsValidEmail accepts the address.
                    string query = "SELECT u.userid, u.name, ad.username, ad.userdomain FROM htblusers u LEFT JOIN tblADusers ad ON ad.Userdomain = u.userdomain AND ad.Username = u.username WHERE (u.email = @email OR ad.email = @email)";
                    dt = DB.ExecuteDataset(query, DB.NewDBParameter("@email", email));
                }

                // If a user is found, return it.
                if (dt.Rows.Count == 1)
                {
                    // One match fills userID and sets both name outputs to the stored name, or to
                    // the username when the name is empty. userEmail is not filled in this case.
                    userID = (int)dt.Rows[0]["userid"];
                    if (dt.Rows[0]["name"] != null && !string.IsNullOrEmpty(dt.Rows[0]["name"].ToString()))
                    {
                        userDisplayName = userName = dt.Rows[0]["name"].ToString();
                        return;
                    }
                    userDisplayName = userName = dt.Rows[0]["username"].ToString();
                    return;
                }
                // User could not be found
                if (dt.Rows.Count == 0)
                {
                    // First, get information from local Active Directory Cache if present
                    if (!string.IsNullOrEmpty(username) && username.Split('\\').Count() == 2 || !string.IsNullOrEmpty(email))
                    {
                        StringBuilder query2 = new StringBuilder();
                        string dom;
                        string accou;

                        if (!string.IsNullOrEmpty(username) && username.Split('\\').Count() > 1)
                        {
                            // Domain and account are split from the username only when it contains
                            // a backslash; otherwise both stay empty strings.
                            dom = username.Split('\\')[0];
                        }
                        else
                        {
                            dom = "";
                        }
                        if (!string.IsNullOrEmpty(username) && username.Split('\\').Count() > 1)
                        {
                            accou = username.Split('\\')[1];
                        }
                        else
                        {
                            accou = "";
                        }

                        // The WHERE clause joins conditions with AND. RemoveLast strips the final
                        // "AND", so an email-only request becomes "SELECT * FROM tblADusers WHERE
                        // email = @email ".
                        query2.Append("SELECT * FROM tblADusers WHERE");

                        if (!string.IsNullOrEmpty(email))
                        {
                            query2.Append(" email = @email AND");
                        }
                        if (!string.IsNullOrEmpty(username))
                        {
                            if (username.Split('\\').Count() == 2)
                            {
                                query2.Append(" username = @username AND userdomain = @userdomain");
                            }
                        }

                        string q2 = StringHandling.RemoveLast(query2.ToString(), "AND");
                        // All three parameters are always supplied, with DBNull standing in for a
                        // null value, whether or not the built query refers to them.
                        IDbDataParameter[] dbParams = { DB.NewDBParameter("@username", (object)accou ?? DBNull.Value),
                            DB.NewDBParameter("@userdomain", (object)dom ?? DBNull.Value),
                            DB.NewDBParameter("@email", (object)email ?? DBNull.Value),
                         };
                        DataTable dt2 = DB.ExecuteDataset(q2, dbParams);

                        
                        // Exactly one directory row produces a user from the directory cache. The
                        // display name is built as domain + "\" + username, for example
                        // "DOMAIN\account", and insertQuery is set so the caller creates the user
                        // later.
                        if (dt2.Rows.Count == 1)
                        {
                            if (dt2.Rows[0]["email"]  != DBNull.Value)
                            {
                                userEmail = dt2.Rows[0]["email"].ToString();
                            }

                            string adDomain = dt2.Rows[0]["Userdomain"].ToString();
                            userName = dt2.Rows[0]["Username"].ToString();
                            userDisplayName = adDomain + '\\' + userName;
                            insertQuery = "INSERT INTO htblusers (email,username,userdomain,name) VALUES (@email,@username,@domain,@name)";
                            return;
                        }

                        // Second, create only with email and display name if given
                        if (!string.IsNullOrWhiteSpace(email) && General.IsValidEmail(email))
                        {
                            userEmail = email;
                            if (!string.IsNullOrWhiteSpace(displayname))
                            {
                                userDisplayName = displayname;
                            }
                            else
                            {
                                userDisplayName = email;
                            }
                            insertQuery = "INSERT INTO htblusers (email,name) VALUES (@email,@name)";
                            return;
                        }

                        // Reached when an email was given but fails General.IsValidEmail and no
                        // single directory row matched, or when a DOMAIN\account username matched
                        // nothing and no email was given.
                        failed.Append("Given user doesn't exist and can not be created because no Active Directory user is found and email is not given or invalid. | ");
                        success = false;
                        return;
                    }

                    // Reached when only a display name, or a username without a single backslash,
                    // was given.
                    failed.Append("Given user doesn't exist and can not be created because no Active Directory user is found and email is not given. | ");
                    success = false;
                    return;
                }
                // Multiple users are found
                if (dt.Rows.Count > 1)
                {
                    // Several stored users matched the same account or email, so none of them is
                    // chosen.
                    failed.Append("Multiple users have been found using the given parameters. Try filling in both displayname or username and email. | ");
                    success = false;
                    return;
                }
            }
            else
            {
                // Reached when username, email and displayname are all null or empty.
                failed.Append("No user given. | ");
                success = false;
            }
        }


        /// <summary>
        /// Process the input when the customfields parameter is filled in.
        /// </summary>
        /// <param name="input">The raw string data.</param>
        /// <returns></returns>
        private static List<ApiCustomField> GetApiCustomFieldList(string input)
        {
            // HttpUtility.UrlDecode converts %xx sequences and '+' before parsing, so a '+' inside
            // a JSON value reaches the parser as a space.
            string decoded = HttpUtility.UrlDecode(input);
            Dictionary<string, List<Dictionary<string, object>>> jsonObject = new Dictionary<string, List<Dictionary<string, object>>>();
            Dictionary<string, ApiCustomField> customFieldDictionary = new Dictionary<string, ApiCustomField>();
            try
            {
                // The expected shape is an object whose "customFields" member is an array of
                // objects, each with a name and either value or values. Any parse error becomes a
                // CustomException with a fixed message.
                jsonObject = JsonConvert.DeserializeObject<Dictionary<string, List<Dictionary<string, object>>>>(decoded);
            }
            catch (Exception)
            {
                throw new CustomException("Please use the correct input format for custom fields.", "");
            }
            // A document without a "customFields" member throws KeyNotFoundException here rather
            // than the CustomException above.
            List<Dictionary<string, object>> fieldList = jsonObject["customFields"];
            foreach (Dictionary<string, object> customField in fieldList)
            {
                string value;
                if (customField.ContainsKey("values"))
                {
                    object tempObject = customField["values"];
                    // values must be a JSON array; a scalar under "values" is refused.
                    if (tempObject.GetType() != typeof (JArray))
                    {
                        throw new CustomException(customField["name"] + ": You can not use values for a single value custom field. Please use value instead of values. ", "");
                    }
                    JContainer tempJSON = (JContainer)tempObject;
                    StringBuilder combinedValues = new StringBuilder();
                    for (int i = 0; i < tempJSON.ToArray().Length; i++)
                    {
                        // Array items are joined with commas in order. For example, ["a","b","c"]
                        // becomes "a,b,c".
                        combinedValues.Append(tempJSON.ToArray().GetValue(i));
                        if (i != tempJSON.ToArray().Length - 1)
                        {
                            combinedValues.Append(',');
                        }
                    }
                    value = combinedValues.ToString();

                }
                else if (customField.ContainsKey("value"))
                {
                    object tempObject = customField["value"];
                    // value must not be an array; a multi-value field has to use "values".
                    if (tempObject.GetType() == typeof (JArray))
                    {
                        throw new CustomException(customField["name"] + ": You can not use value for a multiple values custom field. Please use values instead of value. ", "");
                    }
                    value = tempObject.ToString();

                }
                else
                {
                    throw new Exception(customField["name"]+ ": Invalid syntax: use value or values to specify the content(s) of a custom field. ");
                }

                string key = customField["name"].ToString();


                // Names are compared after ToLowerInvariant, so "Color" and "color" in one request
                // count as duplicates and throw. The first spelling is kept as the field's Name.
                if (!(customFieldDictionary.ContainsKey(key.ToLowerInvariant())))
                {
                    ApiCustomField apiCustom = new ApiCustomField();
                    apiCustom.Name = key;
                    apiCustom.Value = value;
                    customFieldDictionary.Add(key.ToLowerInvariant(), apiCustom);
                }
                else
                {
                    throw new CustomException("Duplicate entry for custom field " + key + " found. | ", "");
                }

            }

            return customFieldDictionary.Values.ToList();
        }

        /// <summary>
        /// Parses the customfieldjson value into a top-level dictionary. Nested arrays stay as
        /// JArray, which is a JContainer, and editTicketCustomField relies on that when it casts
        /// the "values" entry.
        /// </summary>
        private static Dictionary<string, object> getCustomFieldJson(string input)
        {
            string decoded = HttpUtility.UrlDecode(input);
            Dictionary<string, object> jsonObject = new Dictionary<string, object>();
            try
            {
                jsonObject = JsonConvert.DeserializeObject<Dictionary<string, object>>(decoded);
            }
            catch (Exception ex)
            {
                // The parse error is kept as the inner exception; callers see only this message.
                throw new Exception("Please use the correct input format for custom fields | ", ex);
            }
            return jsonObject;
        }

        /// <summary>
        /// Proccess attachments given an API call containing attachments
        /// </summary>
        /// <param name="context"></param>
        /// <param name="noteID"></param>
        /// <returns></returns>
        private static List<string> processAttachments(HttpContext context, int noteID)
        {
            // All uploaded files are handed to GlobalActions.SaveTextAttachments as a single
            // collection, stored against the given note id.
            var attachmentFilesee = new Dictionary<TextAttachments, object> {{TextAttachments.FileCollection, context.Request.Files}};
            GlobalActions.SaveTextAttachments(TextType.Note, attachmentFilesee, noteID);

            // The note text comes from description when addTicket calls this and from text when
            // addNote does. It is read from the raw request, not the cleaned and sanitized version
            // that was stored.
            string noteText = context.Request["description"] ?? context.Request["text"];
            List<string> files = new List<string>();

            for (int i = 0; i < context.Request.Files.Count; i++)
            {
                HttpPostedFile file = context.Request.Files[i];
                // Path.GetFileName drops any client-side path, so only the bare file name is
                // returned and matched.
                string fileName = Path.GetFileName(file.FileName);

                
                files.Add(fileName);
                
                // Check if image was processed as inline, if so change inline cid
                if (!string.IsNullOrWhiteSpace(noteText) && noteText.ToLower().Contains(fileName.ToLower()))
                {
                    int nameIndex = noteText.IndexOf(fileName, StringComparison.OrdinalIgnoreCase);
                    int quoteIndex = nameIndex >= 0 ? noteText.IndexOf("\"", nameIndex, StringComparison.Ordinal) : -1;
                    string temp = nameIndex < 0 ? "" : quoteIndex >= 0 ? noteText.Substring(nameIndex, quoteIndex - nameIndex) : noteText.Substring(nameIndex);
                    // Only text with an "@" followed by two runs of eight word characters,
                    // separated by any single character, is treated as an inline image reference.
                    if (Regex.IsMatch(temp, @".*@\w{8}.\w{8}"))
                    {
                        // Inline image: store its content id
                        string query3 = "UPDATE htblattachements SET contentid = @contentid WHERE noteid = @noteid AND filename = @filename";

                        // The extracted text becomes the attachment's contentid, matched by note
                        // id and file name.
                        IDbDataParameter[] dbParams = {
                            DB.NewDBParameter("@contentid", temp),
                            DB.NewDBParameter("@noteid", noteID),
                            DB.NewDBParameter("@filename", fileName)
                        };

                        DB.ExecuteNonQuery(query3, dbParams);
                    }
                }
            }

            return files;
        }

        /// <summary>
        /// Passed to Select when the subscribers list is split, to trim each entry.
        /// </summary>
        private static string trimAgent(string s)
        {
            return s.Trim();
        }

        /// <summary>
        /// Passed to Select when the unsubscribe list is split, to trim each entry.
        /// </summary>
        private static string trimUsers(string s)
        {
            return s.Trim();
        }

        /// <summary>
        /// Maps a subscriber row to its agentid, which editTicket returns in its Subscribers list.
        /// </summary>
        private static int getUserId(DataRow dr)
        {
            return (int)dr["agentid"];
        }
    }
}
