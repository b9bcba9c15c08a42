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
        public const bool HIGHLIGHT = true;

        private static void deleteAttachment()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject obj2 = new JsReturnObject();
            try
            {
                string str;
                int num = Convert.ToInt32(context.Request["attachmentid"]);
                int num2 = Convert.ToInt32(context.Request["fileid"]);
                string query = "Select filename from htblattachements where attachmentid = @attachmentid";
                IDbDataParameter[] parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@attachmentid", num) };
                str = (string) DB.ExecuteScalar(query, parameterArray);
                string str2 = "Select noteid from htblattachements where attachmentid= @attachmentid";
                parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@attachmentid", num) };
                int num3 = Convert.ToInt32(DB.ExecuteScalar(str2, parameterArray));
                string str3 = "Select ticketid from htblnotes where noteid = @noteid";
                parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@noteid", num3) };
                int num4 = Convert.ToInt32(DB.ExecuteScalar(str3, parameterArray));
                string str4 = "UPDATE htblattachements SET deleted = 1 WHERE fileid = @fileid and noteid in (SELECT noteid from htblnotes where ticketid = @ticketid)";
                parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@fileid", num2), DB.NewDBParameter("@ticketid", num4) };
                DB.ExecuteNonQuery(str4, parameterArray);
                Dictionary<Enums.HistoryItem, object> historyObjects = new Dictionary<Enums.HistoryItem, object>();
                historyObjects.Add(Enums.HistoryItem.Action, str);
                historyObjects.Add(Enums.HistoryItem.Status, 1);
                HistoryController.InsertHistory(Enums.HistoryType.AttachmentRemoved, num4, historyObjects, 0);
                AppLogs.AddLog(3, "Deleted attachment '" + str + "' from ticket " + num4, User.Current());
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

        private static void deleteSingleAttachment()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject obj2 = new JsReturnObject();
            try
            {
                int num = Convert.ToInt32(context.Request["attachmentid"]);
                string query = "UPDATE htblattachements SET deleted = 1 WHERE attachmentid = @attachmentid";
                IDbDataParameter[] parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@attachmentid", num) };
                DB.ExecuteNonQuery(query, parameterArray);
                string str = "Select filename from htblattachements where attachmentid = @attachmentid";
                parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@attachmentid", num) };
                string strFilename = (string)DB.ExecuteScalar(str, parameterArray);
                string str3 = "Select ticketid from htblnotes where noteid = (Select noteid from htblattachements where attachmentid= @attachmentid)";
                parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@attachmentid", num) };
                int num2 = Convert.ToInt32(DB.ExecuteScalar(str3, parameterArray));
                Dictionary<Enums.HistoryItem, object> historyObjects = new Dictionary<Enums.HistoryItem, object>();
                historyObjects.Add(Enums.HistoryItem.Status, 1);
                historyObjects.Add(Enums.HistoryItem.Action, strFilename);
                HistoryController.InsertHistory(Enums.HistoryType.AttachmentRemoved, num2, historyObjects, 0);
                AppLogs.AddLog(3, "Deleted attachment '" + strFilename + "' from ticket " + num2, User.Current());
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

        private static void removeCustomField()
        {
            JsReturnObject obj2 = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            try
            {
                string query;
                IDbDataParameter[] parameterArray;
                int tickid = int.Parse(context.Request["tid"]);
                if (TicketController.GetTicketAccess(tickid, null, null) != Enums.TicketAccessType.AgentAccess)
                {
                    page.Response.End();
                }
                int num2 = int.Parse(context.Request["fieldid"]);
                query = "DELETE FROM htblticketcustomfield WHERE fieldid=@fieldid AND ticketid=@tid";
                parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@tid", tickid), DB.NewDBParameter("@fieldid", num2) };
                DB.ExecuteNonQuery(query, parameterArray);
                Dictionary<Enums.HistoryItem, object> historyObjects = new Dictionary<Enums.HistoryItem, object>();
                historyObjects.Add(Enums.HistoryItem.Status, 1);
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

        private static void addCustomField()
        {
            JsReturnObject obj2 = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            try
            {
                DataTable table;
                int tickid = int.Parse(context.Request["tid"]);
                if (!TicketController.HasTicketAccess(tickid))
                {
                    page.Response.End();
                }
                int num2 = int.Parse(context.Request["fieldid"]);
                string query = "INSERT INTO htblticketcustomfield(fieldid,ticketid) VALUES(@fieldid,@tid)";
                IDbDataParameter[] parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@tid", tickid), DB.NewDBParameter("@fieldid", num2) };
                DB.ExecuteNonQuery(query, parameterArray);
                Dictionary<Enums.HistoryItem, object> historyObjects = new Dictionary<Enums.HistoryItem, object>();
                historyObjects.Add(Enums.HistoryItem.Status, 1);
                historyObjects.Add(Enums.HistoryItem.FieldID, num2);
                HistoryController.InsertHistory(Enums.HistoryType.CustomfieldAdded, tickid, historyObjects, 0);
                string str = "SELECT fieldid,name,type,labeltext,defvalue,editable FROM htblcustomfields WHERE fieldid=@fieldid";
                parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@fieldid", num2) };
                table = DB.ExecuteDataset(str, parameterArray);
                string[] item = new string[table.Columns.Count];
                foreach (DataColumn column in table.Columns)
                {
                    item[column.Ordinal] = table.Rows[0][column.ColumnName].ToString();
                }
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

        public static void Load(object sender, EventArgs e, ref string strdata)
        {
            HttpContext current = HttpContext.Current;
            Page page = (Page) HttpContext.Current.Handler;
            string s = current.Request["action"].ToLower();
            switch (s)
            {
                case "alltickets":
                    AllTickets(false, false, 0, false);
                    return;

                case "assigntickets":
                    if ((!User.Current().IsInRole(Enums.Permission.AssignOtherAgents) && !User.Current().IsInRole(Enums.Permission.AssignToSelf)) || !User.Current().IsAgent())
                    {
                        current.Response.End();
                    }
                    if (page.IsPostBack)
                    {
                        assignTickets();
                    }
                    return;

                case "assignone":
                    if (!User.Current().IsInRole(Enums.Permission.AssignToSelf) || !User.Current().IsAgent())
                    {
                        current.Response.End();
                    }
                    assignmeTicket();
                    return;

                case "pollticket":
                    getTicketsForChanges();
                    return;

                case "importtickets":
                    if (User.Current().IsInRole(Enums.Permission.EditConfiguration))
                    {
                        importTickets();
                    }
                    return;

                case "ticketamounts":
                    getTicketAmounts();
                    return;

                case "getcustomfilter":
                    getCustomFilter();
                    return;

                case "lastupdatedtickets":
                    if (User.Current() != null)
                    {
                        AllTickets(true, false, 0, false);
                    }
                    return;

                case "maychangeteam":
                    MayChangeTeam();
                    return;

                case "getdescription":
                    getDescription();
                    return;

                case "getdateinfo":
                    getDateInfo();
                    return;

                case "spamtickets":
                    if (User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.SetSpam))
                    {
                        spamTickets();
                    }
                    return;

                case "fullsearch":
                    AllTickets(false, false, 0, false);
                    return;

                case "changepriorities":
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterPriority))
                    {
                        changeTicketPriority();
                    }
                    return;

                case "addmultiplesubscription":
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterSubscribers))
                    {
                        addMultipleSubscriptions();
                    }
                    return;

                case "addmultifollowup":
                    if (User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterFollowUp))
                    {
                        addMultiFollowUps();
                    }
                    return;

                case "addmulticustomfollowup":
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterFollowUp))
                    {
                        addMultiFollowupCustomDate();
                    }
                    return;

                case "clientslist":
                    getClientsListJSON();
                    return;

                case "unassignall":
                    if (((User.Current().IsInRole(Enums.Permission.AssignOtherAgents) || User.Current().IsInRole(Enums.Permission.AssignToSelf))) && User.Current().IsAgent())
                    {
                        unAssignAllTickets();
                    }
                    return;

                case "renamefiler":
                    if (page.IsPostBack)
                    {
                        renamefilter();
                    }
                    return;

                case "selectcustomfields":
                    if (page.IsPostBack)
                    {
                        SelectCustomfilters();
                    }
                    return;

                case "removesubscriptions":
                    if (User.Current().IsInRole(Enums.Permission.AlterSubscribers) && User.Current().IsAgent())
                    {
                        removeSubscriptions();
                    }
                    return;

                case "getattachement":
                    getAttachement();
                    return;

                case "removetask":
                    if ((User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AccessCalendar)) && User.Current().IsInRole(Enums.Permission.AlterEvents))
                    {
                        removeEvent();
                    }
                    return;

                case "ticketstate":
                    if ((User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterStates)) || bool.Parse(((DataTable)current.Application["hdsetup"]).Rows[0]["clientclose"].ToString()))
                    {
                        ticketStateChange();
                    }
                    return;

                case "addasset":
                    if (page.IsPostBack)
                    {
                        addAsset();
                    }
                    return;

                case "delasset":
                    deleteAsset();
                    return;

                case "changeuser":
                    if (User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterClient))
                    {
                        ChangeUser();
                    }
                    return;

                case "getassets":
                    getAssets();
                    return;

                case "addcustom":
                    if (page.IsPostBack)
                    {
                        addCustomField();
                    }
                    return;

                case "removecustom":
                    removeCustomField();
                    return;

                case "savefrmticket":
                    if (page.IsPostBack)
                    {
                        SaveFormInTicket();
                    }
                    return;

                case "gettickethistory":
                    getTicketHistory();
                    return;

                case "assignself":
                    if (User.Current().IsInRole(Enums.Permission.AssignToSelf) && User.Current().IsAgent())
                    {
                        assignmeTicket();
                    }
                    return;

                case "selectknowledge":
                    if ((User.Current().IsAgent() && page.IsPostBack))
                    {
                        selectKnowledge();
                    }
                    return;

                case "editnote":
                    if (page.IsPostBack)
                    {
                        editDescription(false);
                        return;
                    }
                    editDescription(ref strdata);
                    return;

                case "despamify":
                    if (User.Current().IsInRole(Enums.Permission.SetSpam) && User.Current().IsAgent())
                    {
                        despamifyTicket();
                    }
                    return;

                case "addassettoticket":
                    addAssetToTicket();
                    return;

                case "edittickclient":
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterClient))
                    {
                        editTicketClient();
                    }
                    return;

                case "addsubscription":
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterSubscribers))
                    {
                        addSubscription();
                    }
                    return;

                case "altersubscription":
                    if (User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterSubscribers))
                    {
                        alterSubscription();
                    }
                    return;

                case "addfollowup":
                    if (User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterFollowUp))
                    {
                        addFollowUp();
                    }
                    return;

                case "addcustomfollowup":
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterFollowUp))
                    {
                        addFollowupCustomDate();
                    }
                    return;

                case "addnewtemplate":
                    if (User.Current().IsAgent() && page.IsPostBack)
                    {
                        addNewTemplate();
                    }
                    return;

                case "addclient":
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterClient))
                    {
                        addClient();
                    }
                    return;

                case "unassign":
                    if (User.Current().IsAgent() && ((User.Current().IsInRole(Enums.Permission.AssignOtherAgents) || User.Current().IsInRole(Enums.Permission.AssignToSelf))))
                    {
                        removeAgent();
                    }
                    return;

                case "selectmergeable":
                    if (User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.MergeTickets))
                    {
                        selectMergeableTicket();
                    }
                    return;

                case "duplicateticket":
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.DupliclateTicket))
                    {
                        duplicateTicket();
                    }
                    return;

                case "deleteccuser":
                    if (User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterClient))
                    {
                        deleteCCUser();
                    }
                    return;

                case "addccclient":
                    if (page.IsPostBack)
                    {
                        if (User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterClient))
                        {
                            addCCClient();
                            return;
                        }
                        string query = "SELECT tickettypeid FROM htblticket WHERE ticketid = @p1";
                        IDbDataParameter[] parameterArray = new IDbDataParameter[] { DB.NewDBParameter("@p1", int.Parse(current.Request["ticketid"])) };
                        int ticketTypeId = (int)DB.ExecuteScalar(query, parameterArray);
                        if (TicketTypeController.GetClonedCachedTicketTypes()[ticketTypeId].Addccusers)
                        {
                            addCCClient();
                        }
                    }
                    return;

                case "removeccclient":
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterClient))
                    {
                        removeCCClient();
                    }
                    return;

                case "addfromoutside":
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterClient))
                    {
                        addFromOutside();
                    }
                    return;

                case "tryresending":
                    resendemail();
                    return;

                case "editdescription":
                    if (User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.EditTicketDescription))
                    {
                        if (page.IsPostBack)
                        {
                            editDescription(true);
                            return;
                        }
                        editDescription(ref strdata);
                    }
                    return;

                case "settimeworked":
                    if (!User.Current().IsAgent() || !TicketController.HasTicketAccess(int.Parse(current.Request["id"])))
                    {
                        page.Response.End();
                    }
                    if (page.IsPostBack)
                    {
                        setTimeWorked();
                    }
                    return;

                case "deleteattachment":
                    deleteAttachment();
                    return;

                case "deletesingleattachment":
                    deleteSingleAttachment();
                    return;

                case "deltemplate":
                    if ((User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.EditTemplates)) || User.Current().IsInRole(Enums.Permission.EditConfiguration))
                    {
                        deleteTemplate();
                    }
                    return;

                case "edittemplate":
                    if (page.IsPostBack && ((User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.EditTemplates)) || User.Current().IsInRole(Enums.Permission.EditConfiguration)))
                    {
                        editTemplate();
                    }
                    return;

                case "savenewticket":
                    saveNewTicket();
                    return;

                case "addassetnewticket":
                    if (page.IsPostBack)
                    {
                        addAssetToNewticket();
                    }
                    return;

                case "getclients":
                    getClients();
                    return;

                case "selectclient":
                    if (page.IsPostBack)
                    {
                        newTicketSelectClient();
                    }
                    return;

                case "selecttemplate":
                    if (page.IsPostBack)
                    {
                        newTicketSelectTemplate();
                    }
                    return;

                case "selectsubscriber":
                    if (page.IsPostBack && User.Current().IsAgent() && User.Current().IsInRole(Enums.Permission.AlterSubscribers))
                    {
                        selectNewTicketSub();
                    }
                    return;

                case "assignnewticket":
                case "selectsubscribers":
                    if (page.IsPostBack)
                    {
                        selectMulti();
                    }
                    return;

                case "notificationschecked":
                    if (User.Current().IsAgent())
                    {
                        notificationsChecked();
                    }
                    return;

                case "getmainmytickets":
                {
                    JsReturnObject jo = new JsReturnObject();
                    getMainMyOpenTickets(ref jo, false);
                    return;
                }
                case "getmainrecentchanges":
                {
                    JsReturnObject recentChanges = new JsReturnObject();
                    getMainRecentlyChangedTickets(ref recentChanges, false);
                    return;
                }
                case "whichticketschanged":
                    getWhichTicketIDsChanged();
                    return;

                case "submitemail":
                    if (page.IsPostBack)
                    {
                        submitEmail();
                    }
                    return;

                case "agentavailability":
                    agentAvailability();
                    return;

                case "cleditorimgupload":
                    cleditorImgUpload();
                    return;

                case "changefooter":
                    if (page.IsPostBack)
                    {
                        changeFooter();
                    }
                    return;

                case "autoenddate":
                    if (User.Current().IsInRole(Enums.Permission.AlterEvents))
                    {
                        autoEndDate();
                    }
                    return;

                case "geticon":
                    checkIcon();
                    return;

                case "getfooterattachement":
                    getFooterAttachments();
                    return;

                case "jumptoticket":
                    if (page.IsPostBack)
                    {
                        jumpToTicket();
                    }
                    return;

                case "getcustomfieldsfortype":
                    if (User.Current().IsAgent())
                    {
                        getCustomFieldsForType();
                    }
                    return;

                case "getcustomfieldvalues":
                    if (User.Current().IsAgent())
                    {
                        getFieldValues();
                    }
                    return;

                case "getcustomfields":
                    if (User.Current().IsAgent())
                    {
                        getCustomFields();
                    }
                    return;

                case "changesla":
                    if (page.IsPostBack && User.Current().IsAgent())
                    {
                        changeSLA();
                    }
                    return;

                case "customsla":
                    if (page.IsPostBack && User.Current().IsAgent())
                    {
                        customSLA();
                    }
                    return;

                case "removesla":
                    removeSLA();
                    return;

                case "changetypes":
                    if (page.IsPostBack && User.Current().IsAgent())
                    {
                        changeTypes();
                    }
                    return;

                case "changeteams":
                    if (page.IsPostBack && User.Current().IsAgent())
                    {
                        changeTeams();
                    }
                    return;

                case "openrequiredfields":
                    getRequiredCustomFields(0, true);
                    return;

                case "setpersonal":
                    if (User.Current().IsInRole(Enums.Permission.SetPersonal) && User.Current().IsAgent())
                    {
                        setPersonal();
                    }
                    return;

                case "checkticketagent":
                    checkTicketAgent();
                    return;

                case "subscribeself":
                    if (User.Current().IsInRole(Enums.Permission.AlterSubscribers) && User.Current().IsAgent())
                    {
                        subscribeSelf();
                    }
                    return;

                case "deletetickets":
                    if (User.Current().IsInRole(Enums.Permission.DeleteTickets) && User.Current().IsAgent())
                    {
                        deleteTickets();
                    }
                    return;

                case "ticketssummary":
                    Ticketssummary();
                    return;

                case "dismissevent":
                    if (User.Current().IsInRole(Enums.Permission.AccessCalendar) && User.Current().IsAgent())
                    {
                        dismissEvent(false, 0);
                    }
                    return;

                case "mergewithaduser":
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
                    getICalendar();
                    return;

                case "loadimporttickets":
                case "editnotehistory":
                case "editdescriptionhistory":
                case "userconfig":
                case "getcustfields":
                case "getticketcustfields":
                    return;

                default:
                    throw new CustomException("Unknown action", "");
            }
        }
    }
}
