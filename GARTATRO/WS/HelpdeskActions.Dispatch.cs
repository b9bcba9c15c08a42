/*
 * Routes helpdesk requests to handler methods by the lower-cased "action" request value, and holds
 * four of those handlers for attachments and ticket custom fields. Load reads HttpContext.Current
 * and its page handler, and gates many actions on agent status, permissions or postback before
 * calling a handler. The four handlers here share one shape: read ids from the request, find the
 * ticket and check access, change the database with parameterized queries, record ticket history,
 * then write a JsReturnObject as JSON. A caught failure is logged to file unless it is exactly a
 * CustomException, and is returned as Error with its message.
 */
namespace GARTATRO.WS
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using GARTATRO.Controllers;
    using GARTATRO.Exceptions;
    using GARTATRO.WS.Exclude;

    public partial class HelpdeskActions
    {
        /// <summary>
        /// Compile-time constant fixed at true; as a const its value is copied into reading code
        /// when that code is compiled, so a change reaches other assemblies only after they are
        /// rebuilt.
        /// </summary>
        public const bool HIGHLIGHT = true;

        /// <summary>
        /// Soft-deletes every attachment row that shares the posted file id on any note of the same
        /// ticket, not only the posted attachment. For example, attachmentid 5 with fileid 12 on a
        /// note of ticket 7 flags each row with fileid 12 on any note of ticket 7, while rows with
        /// fileid 12 on other tickets stay untouched.
        /// </summary>
        private static void deleteAttachment()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject obj2 = new JsReturnObject();
            try
            {
                string str;
                // Convert.ToInt32 turns a missing parameter (a null string) into 0 instead of
                // throwing, while a non-numeric value throws FormatException and ends up as the
                // JSON error.
                int num = Convert.ToInt32(context.Request["attachmentid"]);
                int num2 = Convert.ToInt32(context.Request["fileid"]);
                // The file name is read before the update so history and the audit log can name
                // the removed file.
                string query = "Select filename from htblattachements where attachmentid = @attachmentid";
                IDbDataParameter[] parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@attachmentid", num) };
                str = (string) DB.ExecuteScalar(query, parameterArray);
                // These queries reach the ticket only through the note: attachment to note, then
                // note to ticket.
                string str2 = "Select noteid from htblattachements where attachmentid= @attachmentid";
                parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@attachmentid", num) };
                int num3 = Convert.ToInt32(DB.ExecuteScalar(str2, parameterArray));
                string str3 = "Select ticketid from htblnotes where noteid = @noteid";
                parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@noteid", num3) };
                int num4 = Convert.ToInt32(DB.ExecuteScalar(str3, parameterArray));
                // Access is checked on the ticket that owns the attachment rather than on a ticket
                // id from the request, so the check and the update below apply to the same ticket.
                if (!TicketController.HasTicketAccess(num4))
                {
                    // Ending the response stops the request here, so the update, history and audit
                    // steps below do not run and this method writes no JSON.
                    page.Response.End();
                }
                // Matching on fileid within this ticket's notes flags every copy of the same file
                // across the ticket; rows get deleted = 1 instead of being removed, so they stay
                // readable.
                string str4 = "UPDATE htblattachements SET deleted = 1 WHERE fileid = @fileid and noteid in (SELECT noteid from htblnotes where ticketid = @ticketid)";
                parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@fileid", num2), DB.NewDBParameter("@ticketid", num4) };
                DB.ExecuteNonQuery(str4, parameterArray);
                // The history entry carries the file name under Action and Status 1, and is
                // recorded as AttachmentRemoved on the owning ticket; the audit line below names
                // the same file and ticket for the current user.
                Dictionary<Enums.HistoryItem, object> historyObjects = new Dictionary<Enums.HistoryItem, object>();
                historyObjects.Add(Enums.HistoryItem.Action, str);
                historyObjects.Add(Enums.HistoryItem.Status, 1);
                HistoryController.InsertHistory(Enums.HistoryType.AttachmentRemoved, num4, historyObjects, 0);
                AuditLog.Log(3, "Deleted attachment '" + str + "' from ticket " + num4, User.Current());
            }
            catch (Exception exception)
            {
                // Exact type comparison: only an exception whose runtime type is CustomException
                // itself skips the file log, so subclasses of CustomException are still logged.
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception, "");
                }
                // The message of every caught exception, logged or not, goes back to the client in
                // Emsg.
                obj2.Error = true;
                obj2.Emsg = exception.Message;
            }
            // Reached after success or after a caught failure, so both paths reply with the
            // serialized return object.
            page.Response.Write(obj2.GetJson());
        }

        /// <summary>
        /// Soft-deletes one attachment row by its id, unlike deleteAttachment, which flags every
        /// row sharing the file on the ticket. The owning ticket is found with a single nested
        /// query from attachment to note to ticket.
        /// </summary>
        private static void deleteSingleAttachment()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject obj2 = new JsReturnObject();
            try
            {
                int num = Convert.ToInt32(context.Request["attachmentid"]);
                IDbDataParameter[] accessParameters = new IDbDataParameter[] { DB.NewDBParameter("@attachmentid", num) };
                // The nested subquery resolves attachment to ticket in one round trip, and the
                // access check uses that ticket.
                int accessTicketId = Convert.ToInt32(DB.ExecuteScalar("Select ticketid from htblnotes where noteid = (Select noteid from htblattachements where attachmentid= @attachmentid)", accessParameters));
                if (!TicketController.HasTicketAccess(accessTicketId))
                {
                    page.Response.End();
                }
                // Only this attachment row is flagged; other rows pointing at the same file stay
                // visible.
                string query = "UPDATE htblattachements SET deleted = 1 WHERE attachmentid = @attachmentid";
                IDbDataParameter[] parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@attachmentid", num) };
                DB.ExecuteNonQuery(query, parameterArray);
                // The name and ticket are read after the update; this works because the update
                // only sets the deleted flag and leaves the row in place.
                string str = "Select filename from htblattachements where attachmentid = @attachmentid";
                parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@attachmentid", num) };
                string strFilename = (string)DB.ExecuteScalar(str, parameterArray);
                // Same query as the access lookup above; its result, num2, is the ticket id that
                // history and the audit log record.
                string str3 = "Select ticketid from htblnotes where noteid = (Select noteid from htblattachements where attachmentid= @attachmentid)";
                parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@attachmentid", num) };
                int num2 = Convert.ToInt32(DB.ExecuteScalar(str3, parameterArray));
                Dictionary<Enums.HistoryItem, object> historyObjects = new Dictionary<Enums.HistoryItem, object>();
                // Same history shape as deleteAttachment: Status 1 plus the file name under
                // Action, recorded as AttachmentRemoved.
                historyObjects.Add(Enums.HistoryItem.Status, 1);
                historyObjects.Add(Enums.HistoryItem.Action, strFilename);
                HistoryController.InsertHistory(Enums.HistoryType.AttachmentRemoved, num2, historyObjects, 0);
                AuditLog.Log(3, "Deleted attachment '" + strFilename + "' from ticket " + num2, User.Current());
            }
            catch (Exception exception)
            {
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception, "");
                }
                obj2.Error = true;
                obj2.Emsg = exception.Message;
            }
            page.Response.Write(obj2.GetJson());
        }

        /// <summary>
        /// Unlinks a custom field from a ticket by deleting the link row outright rather than
        /// flagging it. Unlike the attachment handlers and addCustomField, it requires the caller's
        /// access type on the ticket to be exactly AgentAccess; any other result ends the response.
        /// </summary>
        private static void removeCustomField()
        {
            JsReturnObject obj2 = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            try
            {
                string query;
                IDbDataParameter[] parameterArray;
                // int.Parse throws on a missing tid (ArgumentNullException) or a non-numeric one
                // (FormatException); the catch block turns either into a JSON error and nothing is
                // changed.
                int tickid = int.Parse(context.Request["tid"]);
                if (TicketController.GetTicketAccess(tickid, null, null) != Enums.TicketAccessType.AgentAccess)
                {
                    page.Response.End();
                }
                int num2 = int.Parse(context.Request["fieldid"]);
                // The delete is scoped by both field and ticket, so the same field stays on other
                // tickets. The affected-row count is not checked, so history is recorded even when
                // no row matched.
                query = "DELETE FROM htblticketcustomfield WHERE fieldid=@fieldid AND ticketid=@tid";
                parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@tid", tickid), DB.NewDBParameter("@fieldid", num2) };
                DB.ExecuteNonQuery(query, parameterArray);
                Dictionary<Enums.HistoryItem, object> historyObjects = new Dictionary<Enums.HistoryItem, object>();
                historyObjects.Add(Enums.HistoryItem.Status, 1);
                // History stores the field id, not its name, under CustomfieldRemoved.
                historyObjects.Add(Enums.HistoryItem.FieldID, num2);
                HistoryController.InsertHistory(Enums.HistoryType.CustomfieldRemoved, tickid, historyObjects, 0);
            }
            catch (Exception exception)
            {
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception, "");
                }
                obj2.Error = true;
                obj2.Emsg = exception.Message;
            }
            page.Response.Write(obj2.GetJson());
        }

        /// <summary>
        /// Links a custom field to a ticket, records CustomfieldAdded history, then reads the
        /// field's definition and returns it as one string array in AddedRows.
        /// </summary>
        private static void addCustomField()
        {
            JsReturnObject obj2 = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            try
            {
                DataTable table;
                int tickid = int.Parse(context.Request["tid"]);
                // Any ticket access passes here, whereas removeCustomField needs AgentAccess.
                if (!TicketController.HasTicketAccess(tickid))
                {
                    page.Response.End();
                }
                int num2 = int.Parse(context.Request["fieldid"]);
                // No check for an existing link is made before the insert.
                string query = "INSERT INTO htblticketcustomfield(fieldid,ticketid) VALUES(@fieldid,@tid)";
                IDbDataParameter[] parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@tid", tickid), DB.NewDBParameter("@fieldid", num2) };
                DB.ExecuteNonQuery(query, parameterArray);
                Dictionary<Enums.HistoryItem, object> historyObjects = new Dictionary<Enums.HistoryItem, object>();
                historyObjects.Add(Enums.HistoryItem.Status, 1);
                historyObjects.Add(Enums.HistoryItem.FieldID, num2);
                HistoryController.InsertHistory(Enums.HistoryType.CustomfieldAdded, tickid, historyObjects, 0);
                // The column order of this select fixes the order of values in the returned array,
                // since each value is stored at its column ordinal: fieldid, name, type,
                // labeltext, defvalue, editable.
                string str = "SELECT fieldid,name,type,labeltext,defvalue,editable FROM htblcustomfields WHERE fieldid=@fieldid";
                parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@fieldid", num2) };
                table = DB.ExecuteDataset(str, parameterArray);
                // Example: a field row with fieldid 9 and name Serial yields an array starting
                // "9", "Serial"; every value goes through ToString, so a database null becomes an
                // empty string.
                string[] item = new string[table.Columns.Count];
                foreach (DataColumn column in table.Columns)
                {
                    // Rows[0] assumes the field exists; if no field has that id this throws after
                    // the insert and history are already written, and the client gets an error
                    // although the link was saved.
                    item[column.Ordinal] = table.Rows[0][column.ColumnName].ToString();
                }
                // The single array becomes the only entry added here; the JSON written below
                // carries it to the client.
                obj2.AddedRows.Add(item);
            }
            catch (Exception exception)
            {
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception, "");
                }
                obj2.Error = true;
                obj2.Emsg = exception.Message;
            }
            page.Response.Write(obj2.GetJson());
        }

        /// <summary>
        /// Picks a handler from the "action" request value. Most cases call their handler only when
        /// a gate holds and otherwise return with no output; a few end the response when the gate
        /// fails. The listed no-op actions return quietly, while any unrecognized action throws
        /// CustomException. strdata is used only by the note and description editors, which fill it
        /// when the request is not a postback.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref string strdata)
        {
            HttpContext current = HttpContext.Current;
            Page page = (Page) HttpContext.Current.Handler;
            // ToLower makes matching case-insensitive; if the request has no action value, ToLower
            // is called on null and throws NullReferenceException before any case is tried.
            string s = current.Request["action"].ToLower();
            switch (s)
            {
                case "alltickets":
                    AllTickets(false, false, 0, false);
                    return;

                case "assigntickets":
                    // Needs agent status plus either assignment permission, and ends the response
                    // otherwise; a permitted request that is not a postback returns without doing
                    // anything.
                    if ((!User.Current().IsInRole(Enums.Permission.AssignOtherAgents) && !User.Current().IsInRole(Enums.Permission.AssignToSelf)) || !User.Current().IsAgent())
                    {
                        current.Response.End();
                    }
                    if (page.IsPostBack)
                    {
                        AssignAgentToTickets();
                    }
                    return;

                case "assignone":
                    // Unlike assignself further down, which calls the same AssignTicketToMe but
                    // simply returns on a failed check, this case ends the response;
                    // AssignOtherAgents alone does not pass here.
                    if (!User.Current().IsInRole(Enums.Permission.AssignToSelf) || !User.Current().IsAgent())
                    {
                        current.Response.End();
                    }
                    AssignTicketToMe();
                    return;

                case "pollticket":
                    PollTicket();
                    return;

                case "importtickets":
                    // Import needs only EditConfiguration, with no agent check.
                    if (User.Current().IsInRole(Enums.Permission.EditConfiguration))
                    {
                        ImportTicketsCsv();
                    }
                    return;

                case "ticketamounts":
                    GetTicketCounts();
                    return;

                case "getcustomfilter":
                    GetCustomFilter();
                    return;

                case "lastupdatedtickets":
                    // The true first argument is the only difference from the alltickets and
                    // fullsearch calls; the call is skipped when there is no current user.
                    if (User.Current() != null)
                    {
                        AllTickets(true, false, 0, false);
                    }
                    return;

                case "maychangeteam":
                    CheckTeamRights();
                    return;

                case "getdescription":
                    GetLastNote();
                    return;

                case "getdateinfo":
                    GetCurrentDateTime();
                    return;

                case "spamtickets":
                    if (User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.SetSpam))
                    {
                        spamtickets();
                    }
                    return;

                case "fullsearch":
                    // Identical call to the alltickets case.
                    AllTickets(false, false, 0, false);
                    return;

                case "changepriorities":
                    // Bulk priority change needs a postback, agent status and AlterPriority; if
                    // any is missing the case returns with no output.
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterPriority))
                    {
                        ChangePriority();
                    }
                    return;

                case "addmultiplesubscription":
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterSubscribers))
                    {
                        AddSubscribersToTickets();
                    }
                    return;

                case "addmultifollowup":
                    // Unlike addmulticustomfollowup below, this case does not require a postback.
                    if (User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterFollowUp))
                    {
                        SetFollowUpOnTickets();
                    }
                    return;

                case "addmulticustomfollowup":
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterFollowUp))
                    {
                        SetCustomFollowUpOnTickets();
                    }
                    return;

                case "clientslist":
                    SearchUserNames();
                    return;

                case "unassignall":
                    // Either assignment permission plus agent status allows bulk unassignment; a
                    // failed check returns silently, unlike assigntickets, which ends the
                    // response.
                    if (((User.Current().IsInRole(Enums.Permission.AssignOtherAgents) || User.Current().IsInRole(Enums.Permission.AssignToSelf))) && User.Current().IsAgent())
                    {
                        UnassignTickets();
                    }
                    return;

                case "renamefiler":
                    if (page.IsPostBack)
                    {
                        RenameTicketFilter();
                    }
                    return;

                case "selectcustomfields":
                    if (page.IsPostBack)
                    {
                        GetSelectedCustomFields();
                    }
                    return;

                case "removesubscriptions":
                    if (User.Current().IsInRole(Enums.Permission.AlterSubscribers) && User.Current().IsAgent())
                    {
                        UnsubscribeTickets();
                    }
                    return;

                case "getattachement":
                    DownloadAttachment();
                    return;

                case "removetask":
                    // Needs agent status plus both calendar access and event editing.
                    if ((User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AccessCalendar)) && User.Current().IsInRole(Enums.Permission.AlterEvents))
                    {
                        DeleteTask();
                    }
                    return;

                case "ticketstate":
                    // Two ways in: an agent with AlterStates, or anyone when the clientclose value
                    // in the first row of the hdsetup table held in application state is true. The
                    // || short-circuits, so the setting is read only when the first test fails;
                    // bool.Parse then accepts only "True" or "False" text, ignoring case, and
                    // throws FormatException on anything else, which Load does not catch.
                    if ((User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterStates)) || bool.Parse(((DataTable)current.Application["hdsetup"]).Rows[0]["clientclose"].ToString()))
                    {
                        ChangeState();
                    }
                    return;

                case "addasset":
                    if (page.IsPostBack)
                    {
                        AddAssets();
                    }
                    return;

                case "delasset":
                    // No gate here; any checks are left to RemoveAsset.
                    RemoveAsset();
                    return;

                case "changeuser":
                    if (User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterClient))
                    {
                        ChangeTicketUser();
                    }
                    return;

                case "getassets":
                    SearchAssets();
                    return;

                case "addcustom":
                    // Only the postback is checked here; the ticket access check is inside
                    // addCustomField.
                    if (page.IsPostBack)
                    {
                        addCustomField();
                    }
                    return;

                case "removecustom":
                    // No gate here; removeCustomField ends the response unless the caller has
                    // AgentAccess to the ticket.
                    removeCustomField();
                    return;

                case "savefrmticket":
                    if (page.IsPostBack)
                    {
                        UpdateTicket();
                    }
                    return;

                case "gettickethistory":
                    LoadTicketHistory();
                    return;

                case "assignself":
                    if (User.Current().IsInRole(Enums.Permission.AssignToSelf) && User.Current().IsAgent())
                    {
                        AssignTicketToMe();
                    }
                    return;

                case "selectknowledge":
                    if ((User.Current().IsAgent() && page.IsPostBack))
                    {
                        GetKnowledgebaseLink();
                    }
                    return;

                case "editnote":
                    // On postback the note is saved with false; otherwise the note's attachments
                    // are loaded into strdata. editdescription below makes the same two calls with
                    // true, behind an agent and EditTicketDescription check.
                    if (page.IsPostBack)
                    {
                        savenote(false);
                        return;
                    }
                    GetAttachementInNote(ref strdata);
                    return;

                case "despamify":
                    if (User.Current().IsInRole(Enums.Permission.SetSpam) && User.Current().IsAgent())
                    {
                        notspam();
                    }
                    return;

                case "addassettoticket":
                    AddAssetToTicket();
                    return;

                case "edittickclient":
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterClient))
                    {
                        EditUser();
                    }
                    return;

                case "addsubscription":
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterSubscribers))
                    {
                        AddSubscribers();
                    }
                    return;

                case "altersubscription":
                    if (User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterSubscribers))
                    {
                        AlterSubscription();
                    }
                    return;

                case "addfollowup":
                    if (User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterFollowUp))
                    {
                        SetFollowUp();
                    }
                    return;

                case "addcustomfollowup":
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterFollowUp))
                    {
                        SetCustomFollowUp();
                    }
                    return;

                case "addnewtemplate":
                    if (User.Current().IsAgent() && page.IsPostBack)
                    {
                        AddTemplate();
                    }
                    return;

                case "addclient":
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterClient))
                    {
                        CreateClient();
                    }
                    return;

                case "unassign":
                    if (User.Current().IsAgent() && ((User.Current().IsInRole(Enums.Permission.AssignOtherAgents) || User.Current().IsInRole(Enums.Permission.AssignToSelf))))
                    {
                        UnassignTicket();
                    }
                    return;

                case "selectmergeable":
                    if (User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.MergeTickets))
                    {
                        GetTicketSelectionList();
                    }
                    return;

                case "duplicateticket":
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.DupliclateTicket))
                    {
                        DuplicateTicket();
                    }
                    return;

                case "deleteccuser":
                    if (User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterClient))
                    {
                        RemoveCCUser();
                    }
                    return;

                case "addccclient":
                    // Agents with AlterClient add CC users directly; anyone else, on postback, may
                    // add them only when the ticket's type allows it.
                    if (page.IsPostBack)
                    {
                        if (User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterClient))
                        {
                            AddCCUsers();
                            return;
                        }
                        // Looks up the ticket's type to read its Addccusers flag. int.Parse throws
                        // on a missing or non-numeric ticketid, and the (int) unboxing throws on a
                        // null result; neither is caught in Load.
                        string query = "SELECT tickettypeid FROM htblticket WHERE ticketid = @p1";
                        IDbDataParameter[] parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@p1", int.Parse(current.Request["ticketid"])) };
                        int ticketTypeId = (int)DB.ExecuteScalar(query, parameterArray);
                        // The cached ticket types are indexed by the type id just read.
                        if (TicketTypeController.GetClonedCachedTicketTypes()[ticketTypeId].Addccusers)
                        {
                            AddCCUsers();
                        }
                    }
                    return;

                case "removeccclient":
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterClient))
                    {
                        RemoveCCUsers();
                    }
                    return;

                case "addfromoutside":
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterClient))
                    {
                        addFromOutside();
                    }
                    return;

                case "tryresending":
                    SetNoteRead();
                    return;

                case "editdescription":
                    if (User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.EditTicketDescription))
                    {
                        if (page.IsPostBack)
                        {
                            savenote(true);
                            return;
                        }
                        GetAttachementInNote(ref strdata);
                    }
                    return;

                case "settimeworked":
                    // The || short-circuits: a non-agent ends the response before the id is
                    // parsed. For agents, int.Parse on "id" throws if it is absent or non-numeric.
                    // Access is checked before the postback test, so even a non-postback request
                    // without access is ended.
                    if (!User.Current().IsAgent() || !TicketController.HasTicketAccess(int.Parse(current.Request["id"])))
                    {
                        page.Response.End();
                    }
                    if (page.IsPostBack)
                    {
                        SaveTimeWorked();
                    }
                    return;

                case "deleteattachment":
                    // Both attachment deletions run without a gate here; their ticket access
                    // checks are inside the handlers.
                    deleteAttachment();
                    return;

                case "deletesingleattachment":
                    deleteSingleAttachment();
                    return;

                case "deltemplate":
                    // Because && binds tighter than ||, EditConfiguration alone is enough, with or
                    // without agent status; otherwise an agent needs EditTemplates. edittemplate
                    // below applies the same rule plus a postback.
                    if ((User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.EditTemplates)) || User.Current().IsInRole(Enums.Permission.EditConfiguration))
                    {
                        DeleteTemplate();
                    }
                    return;

                case "edittemplate":
                    if (page.IsPostBack && ((User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.EditTemplates)) || User.Current().IsInRole(Enums.Permission.EditConfiguration)))
                    {
                        EditTemplate();
                    }
                    return;

                case "savenewticket":
                    ProcessNewTicket();
                    return;

                case "addassetnewticket":
                    if (page.IsPostBack)
                    {
                        FindAgent();
                    }
                    return;

                case "getclients":
                    SearchUsers();
                    return;

                case "selectclient":
                    if (page.IsPostBack)
                    {
                        AddClients();
                    }
                    return;

                case "selecttemplate":
                    if (page.IsPostBack)
                    {
                        LoadTemplate();
                    }
                    return;

                case "selectsubscriber":
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterSubscribers))
                    {
                        GetSubscribingAgents();
                    }
                    return;

                case "assignnewticket":
                // assignnewticket and selectsubscribers share GetAgents on postback;
                // selectsubscriber, singular, above uses a different handler behind subscriber
                // permissions.
                case "selectsubscribers":
                    if (page.IsPostBack)
                    {
                        GetAgents();
                    }
                    return;

                case "notificationschecked":
                    if (User.Current().IsAgent())
                    {
                        SetNotificationsChecked();
                    }
                    return;

                case "getmainmytickets":
                {
                    // A fresh return object is created and passed by reference with false; Load
                    // writes nothing from it, so any output comes from the called method.
                    // getmainrecentchanges below follows the same pattern.
                    JsReturnObject jo = new JsReturnObject();
                    GetTicketCounts(ref jo, false);
                    return;
                }
                case "getmainrecentchanges":
                {
                    JsReturnObject recentChanges = new JsReturnObject();
                    LoadRecentActions(ref recentChanges, false);
                    return;
                }
                case "whichticketschanged":
                    GetUpdatedTickets();
                    return;

                case "submitemail":
                    if (page.IsPostBack)
                    {
                        changeformlanguage();
                    }
                    return;

                case "agentavailability":
                    agentAvailability();
                    return;

                case "exporttickets":
                    if (User.Current().IsAgent())
                    {
                        ExportTickets();
                    }
                    return;

                case "cleditorimgupload":
                    getattachementbase64();
                    return;

                case "changefooter":
                    if (page.IsPostBack)
                    {
                        savedraggablefooter();
                    }
                    return;

                case "autoenddate":
                    // Only AlterEvents is checked here, without the agent or calendar access tests
                    // that removetask uses.
                    if (User.Current().IsInRole(Enums.Permission.AlterEvents))
                    {
                        ShiftDates();
                    }
                    return;

                case "geticon":
                    GetFileIcon();
                    return;

                case "getfooterattachement":
                    PushAttachmentRequest();
                    return;

                case "jumptoticket":
                    if (page.IsPostBack)
                    {
                        JumpToTicket();
                    }
                    return;

                case "getcustomfieldsfortype":
                    if (User.Current().IsAgent())
                    {
                        GetTicketTypeCustomFields();
                    }
                    return;

                case "getcustomfieldvalues":
                    if (User.Current().IsAgent())
                    {
                        GetCustomFieldValues();
                    }
                    return;

                case "getcustomfields":
                    if (User.Current().IsAgent())
                    {
                        GetLinkedCustomFields();
                    }
                    return;

                case "changesla":
                    if (page.IsPostBack && User.Current().IsAgent())
                    {
                        PushAlterSLAData();
                    }
                    return;

                case "customsla":
                    if (page.IsPostBack && User.Current().IsAgent())
                    {
                        PushCustomSLAData();
                    }
                    return;

                case "removesla":
                    PushRemoveSLAData();
                    return;

                case "changetypes":
                    if (page.IsPostBack && User.Current().IsAgent())
                    {
                        ChangeTicketType();
                    }
                    return;

                case "changeteams":
                    if (page.IsPostBack && User.Current().IsAgent())
                    {
                        ChangeTicketTeam();
                    }
                    return;

                case "openrequiredfields":
                    HasCustomFieldsFilled(0, true);
                    return;

                case "setpersonal":
                    // Needs SetPersonal and agent status; otherwise nothing happens.
                    if (User.Current().IsInRole(Enums.Permission.SetPersonal) && User.Current().IsAgent())
                    {
                        performActionOnTickets();
                    }
                    return;

                case "checkticketagent":
                    getup();
                    return;

                case "subscribeself":
                    if (User.Current().IsInRole(Enums.Permission.AlterSubscribers) && User.Current().IsAgent())
                    {
                        SubscribeSelfToTickets();
                    }
                    return;

                case "deletetickets":
                    // Deleting tickets needs DeleteTickets and agent status; without them the case
                    // returns with no output.
                    if (User.Current().IsInRole(Enums.Permission.DeleteTickets) && User.Current().IsAgent())
                    {
                        DeleteTicketsAndFiles();
                    }
                    return;

                case "ticketssummary":
                    Ticketssummary();
                    return;

                case "dismissevent":
                    if (User.Current().IsInRole(Enums.Permission.AccessCalendar) && User.Current().IsAgent())
                    {
                        dismissReminder(false, 0);
                    }
                    return;

                case "mergewithaduser":
                    // mergewithaduser and transferfromuser below both need a postback and
                    // EditConfiguration, with no agent check.
                    if (page.IsPostBack && User.Current().IsInRole(Enums.Permission.EditConfiguration))
                    {
                        MergeWithADUser();
                    }
                    return;

                case "transferfromuser":
                    if (page.IsPostBack && User.Current().IsInRole(Enums.Permission.EditConfiguration))
                    {
                        TransferFromUser();
                    }
                    return;

                case "geticalendar":
                    GetCalendarFile();
                    return;

                // These actions are recognised but do nothing here, so they return an empty
                // response instead of reaching the default error.
                case "loadimporttickets":
                case "editnotehistory":
                case "editdescriptionhistory":
                case "editsubjecthistory":
                case "userconfig":
                case "getcustfields":
                case "getticketcustfields":
                    return;

                default:
                    // Load has no catch, so this exception goes to its caller, unlike the handlers
                    // above, which turn their errors into JSON.
                    throw new CustomException("Unknown action", "");
            }
        }
    }
}
