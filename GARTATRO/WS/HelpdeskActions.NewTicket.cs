/*
 * Creates a helpdesk ticket from the current web request and writes the outcome back as JSON. It
 * works out the ticket type and the settings that type allows, checks the subject and description,
 * and inserts the ticket row and its first note. It then adds email account, team, assets, agent
 * assignment, history entries, attachments, custom fields, subscribers, CC users and SLA data to
 * that ticket. Every later step needs the ticket id from the first insert, and the attachment step
 * needs the note id. If any exception happens after the insert, the ticket row is deleted and the
 * error message is returned instead of the id.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Web.Services;
using System.Linq;
// For Regex
using System.Text.RegularExpressions;
// For Base64 decoding
// For file writing
// For image resizing
using GARTATRO.Controllers;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Reads all input from HttpContext.Current.Request and the "hdsetup" table cached in
        /// Application state, and returns nothing. The result is written straight to the response
        /// as the JSON form of a JsReturnObject.
        /// </summary>
        private static void ProcessNewTicket()
        {
            GARTATRO.WS.Exclude.JsReturnObject retObj = new GARTATRO.WS.Exclude.JsReturnObject();
            // The current handler is cast to Page only so that the final Response.Write can go
            // through it, on the success path and the error path alike.
            Page helper = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            // id stays 0 until the ticket row exists, and the catch blocks use that to decide
            // whether a row must be deleted.
            int id = 0, agentid = 0;

            try
            {
                // A client-supplied "error" value aborts at once as a CustomException, so its text
                // comes back as Emsg and is not written to the error log file.
                if (!string.IsNullOrEmpty(context.Request["error"])) throw new GARTATRO.Exceptions.CustomException(context.Request["error"], "");

                // The ticket type is chosen in order: the "ttype" request value, then the setup's
                // defaulttickettype, then the first key of the cached ticket types. A missing or
                // non-numeric value parses to 0 and moves on to the next source.
                int tickettype = 0;
                int.TryParse(context.Request["ttype"], out tickettype);

                if (tickettype == 0)
                {
                    int.TryParse((string)((DataTable)context.Application["hdsetup"]).Rows[0]["defaulttickettype"].ToString(), out tickettype);
                }

                if (tickettype == 0)
                {
                    tickettype = TicketTypeController.GetCachedTicketTypes().Keys.First();
                }

                // Extra options are on when the type's Extraticketoptions is 1, or when it is 2
                // and the current user is an agent. The agent-init, personal, source,
                // concerning-client, asset, agent-assign and subscriber inputs are all ignored
                // unless this is true.
                var IsExtraTicket = TicketTypeController.GetClonedCachedTicketTypes()[tickettype].Extraticketoptions == 1 || (TicketTypeController.GetClonedCachedTicketTypes()[tickettype].Extraticketoptions == 2 && User.Current().IsAgent());
                var AllowCC = TicketTypeController.GetClonedCachedTicketTypes()[tickettype].Addccusers;

                // The "customfields" value is a '|'-separated list of field ids. An input of
                // "3|7|" gives "3", "7" and an empty entry, and the custom-field loop skips the
                // empty one.
                string[] customfieldindex = context.Request["customfields"].Split('|');

                bool agentinit = (IsExtraTicket && context.Request["agentinit"] != null && context.Request["agentinit"] == "on");
                // ccclients is only read when extra options or CC users are allowed. Otherwise an
                // empty array is used, and the CC loop adds nothing.
                string[] ccClients = (!IsExtraTicket && !AllowCC) ? new string[0] : context.Request["ccclients"].Split(',');
                bool ispersonal = (IsExtraTicket && context.Request["setpersonal"] != null && context.Request["setpersonal"] == "on");



                // When the type's Initialdescription is 3, the posted description is ignored and
                // the note starts empty. When it is 1, the check below requires a description.
                int initialdescription = TicketTypeController.GetClonedCachedTicketTypes()[tickettype].Initialdescription;
                string tsubject = context.Request["tsubject"];
                // Subjects over 500 characters are rejected before anything is stored, so no
                // rollback is needed.
                if (tsubject.Length > 500) throw new GARTATRO.Exceptions.CustomException(Tr.Do("The subject is too long. (Maximum 500 characters)", Tr.TranslationEncoding.Html), "");
                var tdescription = initialdescription != 3 ? context.Request["tdescription"].Trim() : "";

                int defaultsourceid = (int)((DataTable)HttpContext.Current.Application["hdsetup"]).Rows[0]["defaultsourceid"];

                // The subject must not be blank. Under Initialdescription 1, the description must
                // also keep some text once "&nbsp;" is turned into a space and the result is
                // trimmed. Failing either check returns the fixed error message further down.
                if (tsubject.Trim().Length > 0 && (initialdescription != 1 || (initialdescription == 1 && tdescription.Replace("&nbsp;", " ").Trim().Length > 0)))
                {
                    DataRow dr = ((DataTable)context.Application["hdsetup"]).Rows[0];

                    // A posted priority is used only if the user is an agent or the type allows an
                    // initial priority. Otherwise the setup's defaultpriority is used.
                    int tpriority = (context.Request["tpriority"] != null && (User.Current().IsAgent() || TicketTypeController.GetClonedCachedTicketTypes()[tickettype].Initialpriority)) ? int.Parse(context.Request["tpriority"]) : int.Parse(dr["defaultpriority"].ToString());
                    // With extra options, "sourceselect" overrides the setup's default source.
                    // When it is absent, the default is used.
                    int sourceid = IsExtraTicket ? int.Parse((context.Request["sourceselect"] ?? defaultsourceid.ToString())) : defaultsourceid;

                    DateTime deadline = DateTime.Now;
                    // The deadline is parsed with the user's date format plus " HH:mm". If it is
                    // missing or does not parse, it becomes now plus standarddeadline minutes: a
                    // value of 480 gives a deadline 8 hours from now.
                    if (context.Request["tdeadline"] == null || !DateTime.TryParseExact(context.Request["tdeadline"], User.Current().DateFormat + " HH:mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out deadline))
                    {
                        deadline = DateTime.Now.AddMinutes(int.Parse(dr["standarddeadline"].ToString()));
                    }

                    // A clientconcerning value of 0, or any ticket without extra options, falls
                    // back to the current user's id.
                    int concerning = IsExtraTicket ? int.Parse(context.Request["clientconcerning"]) : 0;
                    if (concerning == 0) concerning = int.Parse(User.Current().UserID.ToString());
                    string assetids = IsExtraTicket ? context.Request["assetsconcerning"] ?? "" : "";

                    string extradata = "";
                    // An empty userip adds nothing. Otherwise a "source IP: ..." line ending in
                    // <br/> goes into extradata.
                    extradata += (context.Request["userip"] == "" ? "" : ("source IP: " + context.Request["userip"] + "<br/>"));

                    int assetid = 0;

                    // Looks up the asset matching the current user's computer domain and name. Any
                    // failure, such as no matching row, is swallowed and leaves assetid at 0.
                    try
                    {
                        DataTable storedAssetId = DB.ExecuteDataset("SELECT AssetID FROM tblAssets WHERE Domain = @p1 AND AssetName = @p2", DB.NewDBParameter("@p1", User.Current().Computer["Domain"]), DB.NewDBParameter("@p2", User.Current().Computer["Computername"]));
                        int.TryParse(storedAssetId.Rows[0]["AssetID"].ToString(), out assetid);
                    }
                    catch { }

                    // Trailing empty-line markup left by HTML editors is reduced to a single <br>.
                    // For example, "Hi<br><br>" (10 characters, more than 8) becomes "Hi<br>".
                    // Each of the three forms is checked once, in this order.
                    tdescription = tdescription.Trim();
                    if (tdescription.Length > 8 && tdescription.Substring(tdescription.Length - 8) == "<br><br>") tdescription = tdescription.Substring(0, tdescription.Length - 8) + "<br>";
                    if (tdescription.Length > 15 && tdescription.Substring(tdescription.Length - 15) == "<div><br></div>") tdescription = tdescription.Substring(0, tdescription.Length - 15) + "<br>";
                    if (tdescription.Length > 11 && tdescription.Substring(tdescription.Length - 11) == "<p><br></p>") tdescription = tdescription.Substring(0, tdescription.Length - 11) + "<br>";

                    // Dragged-in images and links to attachments of other notes are pulled out of
                    // the description before it is sanitized. They are kept in memory here and
                    // only saved by SaveTextAttachments once the note id exists.
                    Dictionary<string, byte[]> draggedImages = GlobalActions.ExtractDraggedImages(ref tdescription, Enums.TextType.Note, -2);
                    Dictionary<string, string> draggedLinks = GlobalActions.GetAttachementsFromOtherNotes(ref tdescription, Enums.TextType.Note, -2);
                    GlobalActions.ModifyLinks(ref tdescription, Enums.TextType.Note, -2);

                    // Only the sanitized HTML is stored as the note text. The original
                    // tdescription is not used for storage after this line.
                    var html = Vereyon.Web.HtmlSanitizer.SanitizeHtml(tdescription, new string[0]);

                    // Parameters are bound by name, not position: @p11 feeds ticketstateid and
                    // @p12 feeds ispersonal. Agent-initiated tickets start in state 4 and all
                    // others in state 2.
                    string qr = "INSERT htblticket (subject, priority, ticketstateid, fromuserid, tickettypeid, deadline, sourceid, clientconcerning, extradata, assetid, agentinitiated, ispersonal) VALUES (@p1,@p2,@p11,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p12)";
                    // Both fromuserid (@p3) and clientconcerning (@p7) receive the concerning
                    // user. From here on id is non-zero, so any later exception deletes this row.
                    DB.ExecuteInsert(qr, out id, DB.NewDBParameter("@p1", tsubject), DB.NewDBParameter("@p2", tpriority), DB.NewDBParameter("@p3", concerning), DB.NewDBParameter("@p4", tickettype), DB.NewDBParameter("@p5", deadline), DB.NewDBParameter("@p6", sourceid), DB.NewDBParameter("@p7", concerning), DB.NewDBParameter("@p8", extradata), DB.NewDBParameter("@p9", assetid), DB.NewDBParameter("@p10", agentinit), DB.NewDBParameter("@p11", agentinit ? 4 : 2), DB.NewDBParameter("@p12", ispersonal));

                    string emailMessageId = GetNewEmailMessageID();
                    int noteid;
                    string q31 = "INSERT htblnotes(ticketid, userid, note, notetype, emailmessageid) VALUES(@ticketid, @userid, @note, @notetype, @emailmessageid)";
                    // The first note is saved before its attachments are processed because
                    // SaveTextAttachments needs noteid. The note is rewritten with the final
                    // attachment links further down.
                    DB.ExecuteInsert(q31, out noteid, DB.NewDBParameter("@ticketid", id), DB.NewDBParameter("@userid", User.Current().UserID), DB.NewDBParameter("@note", html), DB.NewDBParameter("@notetype", 3), DB.NewDBParameter("@emailmessageid", emailMessageId));

                    string userOrAliasEmail = ClientController.GetCachedClient(User.Current().UserID).Email;

                    // Alias lookup only runs for agents with an email address. A matching alias
                    // sets the ticket's email account. The alias address itself is stored only for
                    // personal tickets, and is otherwise set to an empty string.
                    DataTable dsAliases = (User.Current().IsAgent() && !string.IsNullOrEmpty(userOrAliasEmail)) ? DB.ExecuteDataset("SELECT accountid, email FROM htblemailaccountaliases WHERE email = @email", DB.NewDBParameter("@email", ClientController.GetCachedClient(User.Current().UserID).Email)) : new DataTable();
                    if (dsAliases.Rows.Count > 0)
                    {
                        DB.ExecuteNonQuery("UPDATE htblticket SET accountid = @accountid, aliasemail = @aliasemail WHERE ticketid = @ticketid",
                        DB.NewDBParameter("@accountid", dsAliases.Rows[0]["accountid"]),
                        DB.NewDBParameter("@aliasemail", ispersonal ? dsAliases.Rows[0]["email"].ToString() : ""),
                        DB.NewDBParameter("@ticketid", id));
                    }
                    else
                    {
                        // Without an alias match, the ticket gets the account marked [default] = 1
                        // if one exists. Otherwise its account is left unchanged.
                        DataTable ds = DB.ExecuteDataset("SELECT accountid FROM htblemailaccounts WHERE [default] = 1");
                        if (ds.Rows.Count > 0)
                        {
                            DB.ExecuteNonQuery("UPDATE htblticket SET accountid = @accountid WHERE ticketid = @ticketid",
                            DB.NewDBParameter("@accountid", ds.Rows[0][0]),
                            DB.NewDBParameter("@ticketid", id));
                        }
                    }

                    // The ticket is linked to the first team tied to its type, or else to the
                    // first team in htblteams. Any failure here, including having no teams, is
                    // swallowed, and the ticket is kept without a team.
                    try
                    {
                        DataTable ds2 = DB.ExecuteDataset("SELECT htblteams.teamid FROM htblteams INNER JOIN htbltickettypeteams ON htblteams.teamid = htbltickettypeteams.teamid WHERE (htbltickettypeteams.tickettypeid = @p1)",
        DB.NewDBParameter("@p1", tickettype));

                        if (ds2.Rows.Count == 0) ds2 = DB.ExecuteDataset("SELECT TOP 1 teamid FROM htblteams");

                        string q5 = "INSERT htblticketteam (teamid, ticketid) VALUES (@p1,@p2)";
                        DB.ExecuteNonQuery(q5, DB.NewDBParameter("@p1", int.Parse(ds2.Rows[0][0].ToString())), DB.NewDBParameter("@p2", id));
                    }
                    catch { }

                    // assetsconcerning is a ';'-separated list, so "5;9" inserts two
                    // htblticketasset rows for this ticket.
                    if (assetids != "")
                    {
                        string[] arAssets = assetids.Split(';');

                        foreach (string astId in arAssets)
                        {
                            string q6 = "INSERT htblticketasset (ticketid, assetid) VALUES (@p1,@p2)";
                            DB.ExecuteNonQuery(q6, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", astId));
                        }
                    }

                    bool assignedByXML = false;

                    // An explicit "agentassign" value (extra options only, not "0") assigns that
                    // agent directly and skips the exclusion checks below. assignedByXML marks
                    // this path for the history entries.
                    if (IsExtraTicket && (context.Request["agentassign"] != null && context.Request["agentassign"] != "0"))
                    {
                        string q7 = "UPDATE htblticket SET agentid = @p1 WHERE ticketid = @p2";
                        DB.ExecuteNonQuery(q7, DB.NewDBParameter("@p1", context.Request["agentassign"]), DB.NewDBParameter("@p2", id));
                        agentid = int.Parse(context.Request["agentassign"]);
                        assignedByXML = true;
                    }
                    else
                    {
                        // Automatic assignment picks either the creating agent (when
                        // assigntocreator is set and the user is an agent) or, for assigntype "2",
                        // the agent stored on the ticket type. An empty scalar result leaves
                        // agentid at 0.
                        if (bool.Parse(dr["autoassign"].ToString()) && bool.Parse(dr["assigntocreator"].ToString()) && User.Current().IsAgent())
                        {
                            agentid = int.Parse(User.Current().AgentID.ToString());
                        }
                        else if (bool.Parse(dr["autoassign"].ToString()) && dr["assigntype"].ToString() == "2")
                        {
                            string q =
                                "SELECT agentid FROM htbltickettypes WHERE tickettypeid = @p1";
                            string q2 = DB.ExecuteScalar(q, DB.NewDBParameter("@p1", tickettype)).ToString();
                            if (q2 != "") agentid = int.Parse(q2);
                        }

                        // Any exclusion row that matches cancels the automatic assignment, and
                        // agentid is reset to 0. Type 1 matches the agent, type 2 a team the agent
                        // belongs to, type 3 the ticket type, and type 5 the priority. Type 4
                        // matches whenever its typeid is "3". The loop stops at the first match.
                        if (agentid != 0)
                        {
                            //check if assignments are excluded
                            DataTable ds = DB.ExecuteDataset("SELECT * FROM htblassignexclusions");
                            bool doassign = true;
                            foreach (DataRow drx in ds.Rows)
                            {
                                switch (drx["type"].ToString())
                                {
                                    case "1":
                                        if (drx["typeid"].ToString() == agentid.ToString()) doassign = false;
                                        break;
                                    case "2":
                                        string q =
                                            "SELECT * FROM htblagentteam WHERE agentid=@p1 AND teamid=@p2";
                                        if (DB.ExecuteDataset(q, DB.NewDBParameter("@p1", agentid), DB.NewDBParameter("@p2", drx["typeid"])).Rows.Count > 0) doassign = false;
                                        break;
                                    case "3":
                                        if (tickettype == int.Parse(drx["typeid"].ToString())) doassign = false;
                                        break;
                                    case "4":
                                        if (drx["typeid"].ToString() == "3") doassign = false;
                                        break;
                                    case "5":
                                        if (drx["typeid"].ToString() == tpriority.ToString()) doassign = false;
                                        break;
                                }
                                if (!doassign) break;
                            }

                            if (doassign)
                            {
                                string q31r = "UPDATE htblticket SET agentid = @p1 WHERE ticketid = @p2";
                                DB.ExecuteNonQuery(q31r, DB.NewDBParameter("@p1", agentid), DB.NewDBParameter("@p2", id));
                            }
                            else
                            {
                                agentid = 0;
                            }
                        }
                    }

                    // Without an agent, only a TicketCreated history entry is written, after
                    // forcing state 4 for agent-initiated tickets.
                    if (agentid == 0)
                    {
                        if (agentinit)
                        {
                            string q8 =
                                "UPDATE htblticket SET ticketstateid = 4 WHERE ticketid = @p2";
                            DB.ExecuteNonQuery(q8, DB.NewDBParameter("@p2", id));
                        }

                        Dictionary<Enums.HistoryItem, Object> newHistoryParams = new Dictionary<Enums.HistoryItem, Object>() { { Enums.HistoryItem.NoteID, noteid } };
                        HistoryController.InsertHistory(Enums.HistoryType.TicketCreated, id, newHistoryParams);
                    }
                    else
                    {
                        if (agentinit)
                        {
                            string q9 =
                                "UPDATE htblticket SET ticketstateid = 4 WHERE ticketid = @p2";
                            DB.ExecuteNonQuery(q9, DB.NewDBParameter("@p2", id));
                        }


                        // With an agent, the creation entry records the note, plus state 4 when
                        // agent-initiated. Direct assignment also records the agent and uses the
                        // combined TicketCreatedAndAgentAssigned type.
                        Dictionary<Enums.HistoryItem, Object> historyParams1 = new Dictionary<Enums.HistoryItem, Object>()
                        {
                            {Enums.HistoryItem.NoteID, noteid}
                        };

                        if (agentinit)
                        {
                            historyParams1.Add(Enums.HistoryItem.TicketStateID, 4);
                        }

                        if (assignedByXML)
                        {
                            historyParams1.Add(Enums.HistoryItem.AgentID2, agentid);
                        }

                        HistoryController.InsertHistory((assignedByXML ? Enums.HistoryType.TicketCreatedAndAgentAssigned : Enums.HistoryType.TicketCreated), id, historyParams1);

                        // Automatic assignment is logged as a separate AgentAssigned entry after
                        // the creation entry, passing -1 as an extra argument to InsertHistory.
                        if (!assignedByXML)
                        {
                            Dictionary<Enums.HistoryItem, Object> historyParams2 = new Dictionary<Enums.HistoryItem, Object>()
                            {
                                {
                                    Enums.HistoryItem.NoteID, noteid
                                }
                            };

                            if (agentinit)
                            {
                                historyParams2.Add(Enums.HistoryItem.TicketStateID, 4);
                            }

                            historyParams2.Add(Enums.HistoryItem.AgentID2, agentid);
                            HistoryController.InsertHistory(Enums.HistoryType.AgentAssigned, id, historyParams2, -1);
                        }
                    }

                    // On success Emsg carries the new ticket id rather than a message, and Error
                    // stays unset.
                    retObj.Emsg = id.ToString();
                    int texttype = (int)Enums.TextType.Note;
                    // The counts in "inlineattachments" and "templateattachments" are parsed with
                    // int.Parse. A missing or non-numeric value throws and rolls back the whole
                    // ticket.
                    Dictionary<Enums.TextAttachments, Object> values = new Dictionary<Enums.TextAttachments, Object>() {
                        { Enums.TextAttachments.FileCollection, context.Request.Files},
                        { Enums.TextAttachments.Inline, int.Parse(context.Request["inlineattachments"]) },
                        { Enums.TextAttachments.Dragged, draggedImages },
                        { Enums.TextAttachments.Template, int.Parse(context.Request["templateattachments"]) },
                        { Enums.TextAttachments.FromOtherNote, draggedLinks }};

                    // SaveTextAttachments returns a map from temporary references to their saved
                    // locations. Each HTML-encoded temporary reference in the note is replaced,
                    // and the note row is then updated with the result.
                    Dictionary<string, string> relocatedAttachments = GlobalActions.SaveTextAttachments((Enums.TextType)texttype, values, noteid);

                    foreach (KeyValuePair<string, string> temporaryAttachment in relocatedAttachments)
                    {
                        html = html.Replace(Utils.CustomHtmlEncode(temporaryAttachment.Key), temporaryAttachment.Value);
                    }

                    string q10 = "UPDATE htblnotes SET note = @note WHERE noteid = @noteid";
                    DB.ExecuteNonQuery(q10, DB.NewDBParameter("@noteid", noteid), DB.NewDBParameter("@note", html));

                    //Custom fields

                    foreach (string item in customfieldindex)
                    {
                        if (item != "")
                        {
                            // A field listed in "customfields" but with no "c_<id>" value is
                            // stored as an empty string, and no history entry is added for it.
                            string val = context.Request["c_" + item] ?? "";

                            int fieldid = 0;
                            // The type-specific link for the field is tried first. If that lookup
                            // throws, any link for the same field id is used instead. If the
                            // fallback also fails, the exception rolls back the ticket.
                            try
                            {
                                string q1 = "select htbltickettypecustomfield.tickettypecustomfieldid from htbltickettypecustomfield\r\n\t\t\t\t\t\t\t            WHERE htbltickettypecustomfield.fieldid = @fieldid AND htbltickettypecustomfield.tickettypeid = @typeid";
                                fieldid = (int)DB.ExecuteScalar(q1, DB.NewDBParameter("@fieldid", item), DB.NewDBParameter("@typeid", tickettype));
                            }
                            catch
                            {
                                string q1 = "SELECT  TOP 1 htbltickettypecustomfield.tickettypecustomfieldid FROM htbltickettypecustomfield\r\n\t\t\t\t\t\t\t            WHERE htbltickettypecustomfield.fieldid = @fieldid";
                                fieldid = (int)DB.ExecuteScalar(q1, DB.NewDBParameter("@fieldid", item));
                            }

                            string qfound = "SELECT [type] FROM htblcustomfields\r\n                                            WHERE htblcustomfields.fieldid = @p1";
                            int fieldType = (int)DB.ExecuteScalar(qfound, DB.NewDBParameter("@p1", item));
                            // Field types 2 and 11 are converted through General.GetSaveDate, with
                            // false and true respectively. All other types are stored exactly as
                            // posted.
                            switch (fieldType)
                            {
                                case 2:
                                    val = General.GetSaveDate(val, false).ToString();
                                    break;

                                case 11:
                                    val = General.GetSaveDate(val, true).ToString();
                                    break;
                            }

                            string q = "INSERT INTO htblticketcustomfield(fieldid,tickettypefieldid,ticketid,data) VALUES(@fieldid,@tickettypefieldid,@tid,@data)";
                            DB.ExecuteNonQuery(q, DB.NewDBParameter("@tid", id), DB.NewDBParameter("@tickettypefieldid", fieldid), DB.NewDBParameter("@fieldid", item), DB.NewDBParameter("@data", val));

                            // Only non-empty values get a CustomfieldAdded history entry with
                            // status 1.
                            if (val != "")
                            {
                                Dictionary<Enums.HistoryItem, Object> historyParams = new Dictionary<Enums.HistoryItem, Object>()
                                {
                                    { Enums.HistoryItem.FieldID, item },
                                    { Enums.HistoryItem.NewValue, val },
                                    { Enums.HistoryItem.Status, 1 }
                                };
                                HistoryController.InsertHistory(Enums.HistoryType.CustomfieldAdded, id, historyParams);
                            }
                        }
                    }

                    //subscribers
                    if (IsExtraTicket && context.Request["subscribers"] != "")
                    {
                        string[] aSubscribers = context.Request["subscribers"].Split(',');

                        foreach (string subscriberString in aSubscribers)
                        {
                            string q11 =
                                "INSERT htblticketsubscribers (ticketid, agentid, [type]) VALUES (@p1,@p2,@p3)";
                            DB.ExecuteNonQuery(q11,
                                               DB.NewDBParameter("@p1", id),
                                               DB.NewDBParameter("@p2", subscriberString.Split('|')[0]),
                                               DB.NewDBParameter("@p3", subscriberString.Split('|')[1]));

                            Dictionary<Enums.HistoryItem, Object> historyParams = new Dictionary<Enums.HistoryItem, Object>()
                                {
                                    { Enums.HistoryItem.AgentID2, subscriberString.Split('|')[0] },
                                    { Enums.HistoryItem.AssetID, subscriberString.Split('|')[1] }
                                };
                            HistoryController.InsertHistory(Enums.HistoryType.SubscriberAdded, id, historyParams);
                        }
                    }

                    //cc users
                    if (IsExtraTicket || AllowCC)
                    {
                        foreach (string cClient in ccClients)
                        {
                            if (cClient != "")
                            {
                                string q12 = "INSERT htblticketuserrelation (ticketid, userid, type) VALUES (@p1,@p2,1)";
                                DB.ExecuteNonQuery(q12, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", cClient));

                                Dictionary<Enums.HistoryItem, Object> historyParams = new Dictionary<Enums.HistoryItem, Object>()
                                {
                                    { Enums.HistoryItem.UserID2, cClient },
                                    { Enums.HistoryItem.Status, 1 }
                                };
                                HistoryController.InsertHistory(Enums.HistoryType.CCClientAdded, id, historyParams);
                            }
                        }
                    }

                    // The ticket is re-read joined with its user's company and department, plus
                    // the database's current time. This happens after all other updates so that
                    // CalcSLA sees the final type, priority, state and source.
                    string q16 =
                        "SELECT htblticket.ticketid, htblticket.subject, htblticket.tickettypeid, htblticket.date, htblticket.ticketstateid, htblticket.priority, htblticket.sourceid, htblticket.fromuserid, htblusers.company, htblusers.department,\r\n                                    GETDATE() AS datenow, htblticket.slaname, htblticket.slainitial, htblticket.slaresolved FROM htblticket INNER JOIN htblusers ON htblticket.fromuserid = htblusers.userid WHERE ticketid = @p1";
                    DataTable dsa = DB.ExecuteDataset(q16, DB.NewDBParameter("@p1", id));

                    CalcSLA(dsa, false);

                    // The current user is always recorded as the last note author. lastuserreply
                    // is set to the current time only when the ticket was not agent-initiated.
                    string q17 =
                        "UPDATE htblticket SET userid_lastnote = @p2 \r\n                                        " + (!agentinit ? ", lastuserreply = GETDATE() " : "") + "\r\n                                        WHERE ticketid = @tid";
                    DB.ExecuteNonQuery(q17, DB.NewDBParameter("@tid", id), DB.NewDBParameter("@p2", User.Current().UserID));
                    // Removes the current user's cached notifications for this ticket.
                    var nc = User.Current().Cache;
                    nc.RemoveNotificationByTicketid(id);
                }
                else
                {
                    retObj.Emsg = "Ticket title and/or note can not be empty.";
                    retObj.Error = true;
                }
            }
            catch (SqlException ex)
            {
                // Deleting the ticket row is the only cleanup done here. Emsg receives the SQL
                // error text.
                if (id != 0)
                {
                    string q14 =
                        "DELETE FROM htblticket WHERE ticketid = @p1";
                    DB.ExecuteNonQuery(q14, DB.NewDBParameter("@p1", id));
                }
                retObj.Emsg = ex.Message;
                retObj.Error = true;
            }
            catch (Exception ex)
            {
                if (id != 0)
                {
                    string q18 =
                        "DELETE FROM htblticket WHERE ticketid = @p1";
                    DB.ExecuteNonQuery(q18, DB.NewDBParameter("@p1", id));
                }
                retObj.Emsg = ex.Message;
                // CustomException messages are returned to the caller without being logged. All
                // other exception types are also written to the error log file.
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) ErrorLogging.LogToFile(ex, "");
                retObj.Error = true;
            }
            // Runs on every path, so the caller always receives one JSON object: the ticket id on
            // success, or the error text with Error set.
            helper.Response.Write(retObj.GetJson());
        }
    }
}
