/*
 * Applies an edit form's changes to one existing ticket and writes a JSON result to the current
 * response. It first loads the ticket's stored priority, state, agent, type and team. It then
 * merges the request values over them, using the stored value wherever a parameter is missing or
 * the user lacks the matching permission. Priority, state, type, team, SLA recalculation, agent
 * and subscriber changes are written only when the current user is an agent with a nonzero
 * AgentID. Custom fields, the SLA override options and the state-change note are handled for every
 * caller. Each detected change adds a history row through HistoryController.InsertHistory, and
 * several kinds also set deleteNotfication, which removes the user's cached notifications for the
 * ticket before the reply is sent.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Linq;
using System.Web.Services;
using System.Web.UI.WebControls;

using System.Web.Configuration;
using System.Data;

using GARTATRO.WS.Exclude;


using System.Data.SqlClient;
using System.IO.Compression;

using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.Models;
using System.Web.UI;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        private static void UpdateTicket()
        {
            // The page handler is captured so the JSON result can be written to its Response at
            // the end, outside the try block, whether or not an exception occurred.
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            // Collects the reply: ReturnValues on success, or Error and Emsg filled in by the
            // catch block.
            JsReturnObject result = new JsReturnObject();

            try
            {
                // A missing or non-numeric tid makes int.Parse throw, and the catch turns that
                // into an error reply before anything is written.
                int ticketid = int.Parse(context.Request["tid"]);

                // The inner join on htblticketteam means a ticket without a team row returns no
                // rows, so Rows[0] below throws and the request ends as an error.
                string ftypeq = @"SELECT htblticket.priority, htblticket.ticketstateid, htblticket.agentid, htblticket.tickettypeid, htblticket.deadline, htblticketteam.teamid 
                                                            FROM htblticket JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid=@p1";
                IDbDataParameter[] ftype = new IDbDataParameter[1];
                            ftype[0] = DB.NewDBParameter("@p1", ticketid);
                // This snapshot of the values before the edit is what every later comparison uses
                // to decide whether to log history, so it must be read before any UPDATE runs.
                DataRow olddata = DB.ExecuteDataset(ftypeq, ftype).Rows[0];

                // Set whenever a change should invalidate the user's cached notifications for this
                // ticket, and also returned to the client.
                bool deleteNotfication = false;
                // Falls back to the stored priority when the parameter is absent or the user lacks
                // AlterPriority. For example, a request with priority=3 from a user without that
                // permission keeps the stored value, say 2.
                int priority = (context.Request["priority"] == null || !User.Current().IsInRole(Permission.AlterPriority)) ? (int)olddata["priority"] : int.Parse(context.Request["priority"]);
                // The stored state is also kept when sendingNote is "1", so in that case the
                // state-change block further down never fires.
                int ticketstate = (context.Request["state"] == null || !User.Current().IsInRole(Permission.AlterStates) || (!string.IsNullOrEmpty(context.Request["sendingNote"]) && context.Request["sendingNote"] == "1")) ? (int)olddata["ticketstateid"] : int.Parse(context.Request["state"]);
                // Team uses the request value whenever it is present and checks no permission.
                int team = (context.Request["team"] == null) ? (int)olddata["teamid"] : int.Parse(context.Request["team"]);
                int tickettype = (context.Request["ttype"] == null || !User.Current().IsInRole(Permission.AlterType)) ? (int)olddata["tickettypeid"] : int.Parse(context.Request["ttype"]);
                // Unlike the fields above, agent has no fallback, so a missing value makes
                // int.Parse throw.
                int agentid = int.Parse(context.Request["agent"]);

                // Entries have the form "agentid|type". Empty entries are kept here and skipped in
                // the loop, and a null parameter for a permitted user throws on Split.
                string[] subscribers = (User.Current().IsInRole(Permission.AlterSubscribers)) ? context.Request["editfrmsubscribers"].Split(',') : new string[] { };
                // Agent ids to unsubscribe, with empty entries dropped. Users without
                // AlterSubscribers get empty arrays, so neither list is used.
                string[] removed = (User.Current().IsInRole(Permission.AlterSubscribers)) ? context.Request["editfrmsubscribersremove"].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries) : new string[] { };

                int userid = User.Current().AgentID;

                // Everything inside this block depends on the caller being an agent with a real
                // AgentID.
                if (User.Current().IsAgent() && userid != 0)
                {
                    // Counts rows where the current agent has webroleid 2 in the ticket's team. An
                    // empty result together with a request to recalculate the SLA aborts the whole
                    // update.
                    string dissallowteamchange = @"SELECT htblagentteam.webroleid FROM htblagentteam INNER JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid WHERE htblagentteam.webroleid = 2 AND htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3";
                    ftype = new IDbDataParameter[2];
                                        ftype[0] = DB.NewDBParameter("@p3", ticketid);
ftype[1] = DB.NewDBParameter("@p2", User.Current().AgentID);
                    

                    if (context.Request["recalculatesla"] == "on" && DB.ExecuteDataset(dissallowteamchange, ftype).Rows.Count == 0 && User.Current().IsAgent())
                    {
                        // CustomException is reported to the client without being written to the
                        // error log; see the catch block.
                        throw new CustomException("Teamleaders can only adjust the SLA of their own teams.", "");
                    }

                    // Writes the merged priority, state and type in one statement. These values
                    // are already permission-filtered, so unchanged fields are simply rewritten
                    // with their old values.
                    string sql3 = "UPDATE htblticket SET priority=@priority,ticketstateid=@state, tickettypeid=@type, websitechange=1 WHERE ticketid=@tid";
                    ftype = new IDbDataParameter[4];
                                        ftype[0] = DB.NewDBParameter("@tid", ticketid);
ftype[1] = DB.NewDBParameter("@priority", priority);
ftype[2] = DB.NewDBParameter("@state", ticketstate);
ftype[3] = DB.NewDBParameter("@type", tickettype);
                    DB.ExecuteDataset(sql3, ftype);

                    // History is compared against the snapshot, so an unchanged priority adds no
                    // row and leaves the notification cache alone.
                    if ((int)olddata["priority"] != priority)
                    {
                        HistoryController.InsertHistory(HistoryType.PriorityChanged, ticketid, new Dictionary<HistoryItem, object>() { { HistoryItem.Status, HistoryItemStatus.New } }, 0);
                        deleteNotfication = true;
                    }
                    if ((int)olddata["tickettypeid"] != tickettype)
                    {
                        HistoryController.InsertHistory(HistoryType.TypeChanged, ticketid, new Dictionary<HistoryItem, object>() { { HistoryItem.Status, HistoryItemStatus.Old } }, 0);
                        deleteNotfication = true;
                    }
                    // The team is read again because the snapshot's join cannot tell a missing
                    // team row apart from an existing one.
                    string fteamq = "select teamid from htblticketteam WHERE ticketid=@tid";
                    ftype = new IDbDataParameter[1];
                                        ftype[0] = DB.NewDBParameter("@tid", ticketid);
                    DataTable foldteam = DB.ExecuteDataset(fteamq, ftype);

                    // With no team row an insert is needed; otherwise the single row per ticket is
                    // updated.
                    if (foldteam.Rows.Count == 0)
                    {
                        string sql3a = "INSERT INTO htblticketteam(teamid,ticketid) VALUES(@team,@tid)";
                        ftype = new IDbDataParameter[2];
                                                ftype[0] = DB.NewDBParameter("@tid", ticketid);
ftype[1] = DB.NewDBParameter("@team", team);
                        DB.ExecuteDataset(sql3a, ftype);
                    }
                    else
                    {
                        string sqlteam = "UPDATE htblticketteam SET teamid=@team WHERE ticketid=@tid";
                        ftype = new IDbDataParameter[2];
                                                ftype[0] = DB.NewDBParameter("@tid", ticketid);
ftype[1] = DB.NewDBParameter("@team", team);
                        DB.ExecuteDataset(sqlteam, ftype);
                    }

                    // Ids are compared as text, so for example a stored 4 and a requested 4 match
                    // and no TeamChanged entry is written. A newly created team row always counts
                    // as a change.
                    if ((foldteam.Rows.Count == 0) || (foldteam.Rows[0][0].ToString() != team.ToString()))
                    {
                        HistoryController.InsertHistory(HistoryType.TeamChanged, ticketid, new Dictionary<HistoryItem, object>() { { HistoryItem.Status, HistoryItemStatus.Old } }, 0);
                    }

                    // This runs after the priority and type UPDATE, so the row handed to CalcSLA
                    // already carries the new values. The nowdate flag is passed along as a
                    // boolean.
                    if (context.Request["recalculatesla"] == "on")
                    {
                        string gettickets = @"SELECT htblticket.ticketid, htblticket.subject, htblticket.tickettypeid, htblticket.date, htblticket.ticketstateid, htblticket.priority, htblticket.sourceid, htblticket.fromuserid, htblusers.company, htblusers.department,
                                    GETDATE() AS datenow, htblticket.slaname, htblticket.slainitial, htblticket.slaresolved FROM htblticket INNER JOIN htblusers ON htblticket.fromuserid = htblusers.userid WHERE ticketid = @p1";
                        ftype = new IDbDataParameter[1];
                                                ftype[0] = DB.NewDBParameter("@p1", ticketid);
                        DataTable tickets = DB.ExecuteDataset(gettickets, ftype);

                        CalcSLA(tickets, context.Request["nowdate"] == "on");


                        string getslaname = "SELECT slaname FROM htblticket WHERE ticketid = @p1";
                        ftype = new IDbDataParameter[1];
                                                ftype[0] = DB.NewDBParameter("@p1", ticketid);
                        // The TicketSLAchanged entry is added only when the ticket has a non-empty
                        // slaname after recalculation, and it records that name as the new value.
                        if (DB.ExecuteScalar(getslaname, ftype).ToString() != "")
                        {
                            ftype = new IDbDataParameter[1];
                            ftype[0] = DB.NewDBParameter("@p1", ticketid);
                            HistoryController.InsertHistory(HistoryType.TicketSLAchanged, ticketid, new Dictionary<HistoryItem, object>() { { HistoryItem.NewValue, DB.ExecuteScalar("SELECT slaname FROM htblticket WHERE ticketid = @p1", ftype).ToString() }, { HistoryItem.Status, HistoryItemStatus.New } }, 0);
                        }
                    }

                    // Clearing the agent here runs before the agent block below. Because that
                    // block compares against the snapshot, a positive agent value can still assign
                    // a new agent in the same request.
                    if (context.Request["unassignagent"] == "on")
                    {
                        HistoryController.InsertHistory(HistoryType.Unassigned, ticketid, new Dictionary<HistoryItem, object>() { { HistoryItem.Status, HistoryItemStatus.New } }, 0);
                        string deluathistory = "UPDATE htblticket SET agentid = NULL WHERE ticketid = @p1";
                        ftype = new IDbDataParameter[1];
                                                ftype[0] = DB.NewDBParameter("@p1", ticketid);
                        DB.ExecuteNonQuery(deluathistory, ftype);
                    }

                    // Agent values work like this: above 0 assigns that agent if different, -1
                    // unassigns if one is set, and anything else (0, or -1 on an unassigned
                    // ticket) changes nothing. For example, with a stored agent 12, agent=12 is a
                    // no-op, agent=15 reassigns and agent=-1 clears.
                    if (agentid > -2)
                    {
                        // A NULL agentid turns into "" through ToString, and the short-circuit
                        // skips the int cast that would fail on DBNull.
                        if (agentid > 0 && (olddata["agentid"].ToString() == "" || (int)olddata["agentid"] != int.Parse(context.Request["agent"])))
                        {
                            string sqlagent = "UPDATE htblticket SET agentid=@p1 WHERE ticketid=@p2";
                            ftype = new IDbDataParameter[2];
                                                        ftype[0] = DB.NewDBParameter("@p1", agentid);
ftype[1] = DB.NewDBParameter("@p2", ticketid);
                            DB.ExecuteNonQuery(sqlagent, ftype);
                            HistoryController.InsertHistory(HistoryType.AgentAssigned, ticketid, new Dictionary<HistoryItem, object>() { { HistoryItem.AgentID, agentid }, { HistoryItem.AgentID2, agentid } }, 0);
                            deleteNotfication = true;
                        }
                        else if (agentid == -1 && olddata["agentid"].ToString() != "")
                        {
                            // The agent is re-read from the table rather than taken from the
                            // snapshot, so the history row records whatever is stored at this
                            // moment as AgentID2.
                            string getuathistory = @"SELECT htblticket.agentid FROM htblticket WHERE htblticket.ticketid = @p1";
                            ftype = new IDbDataParameter[1];
                                                        ftype[0] = DB.NewDBParameter("@p1", ticketid);
                            DataTable uaresult = DB.ExecuteDataset(getuathistory, ftype);

                            HistoryController.InsertHistory(HistoryType.Unassigned, ticketid, new Dictionary<HistoryItem, object>() { { HistoryItem.Status, HistoryItemStatus.New }, { HistoryItem.AgentID2, uaresult.Rows[0]["agentid"] } }, 0);
                            string deluathistory = "UPDATE htblticket SET agentid = NULL WHERE ticketid = @p1";
                            ftype = new IDbDataParameter[1];
                                                        ftype[0] = DB.NewDBParameter("@p1", ticketid);
                            DB.ExecuteNonQuery(deluathistory, ftype);
                        }
                    }

                    if (User.Current().IsInRole(Permission.AlterSubscribers))
                    {
                        string getsubscriberq = "SELECT * FROM htblticketsubscribers WHERE ticketid = @p1";
                        ftype = new IDbDataParameter[1];
                                                ftype[0] = DB.NewDBParameter("@p1", ticketid);
                        DB.ExecuteDataset(getsubscriberq, ftype);
                        // Remembers every agent id named in the subscriber list, so the removal
                        // pass below will not delete an agent who was also listed as a subscriber.
                        List<string> addssubs = new List<string>();
                        foreach (string str in subscribers)
                        {
                            if (str != "")
                            {
                                // An entry without a '|' makes the index 1 below throw, and the
                                // catch reports it as an error.
                                string agentidsub = str.Split('|')[0];
                                addssubs.Add(agentidsub);
                                string msg = str.Split('|')[1];

                                // Each listed agent is looked up individually to choose between
                                // updating an existing subscription and inserting a new one.
                                string c1 = "SELECT subscriberid, [type] FROM htblticketsubscribers WHERE agentid = @p1 AND ticketid = @p2";
                                ftype = new IDbDataParameter[2];
                                                                ftype[0] = DB.NewDBParameter("@p1", agentidsub);
ftype[1] = DB.NewDBParameter("@p2", ticketid);
                                DataTable exisitingsubs = DB.ExecuteDataset(c1, ftype);

                                if (exisitingsubs.Rows.Count > 0)
                                {
                                    
                                    // A type of "0" never changes an existing subscription, and an
                                    // unchanged type writes nothing.
                                    if (msg != "0" && exisitingsubs.Rows[0]["type"].ToString() != msg)
                                    {
                                        string c3 = "UPDATE htblticketsubscribers SET [type] = @p1 WHERE subscriberid = @p2";
                                        ftype = new IDbDataParameter[2];
                                                                                ftype[0] = DB.NewDBParameter("@p1", msg);
ftype[1] = DB.NewDBParameter("@p2", exisitingsubs.Rows[0]["subscriberid"]);
                                        DB.ExecuteNonQuery(c3, ftype);
                                        HistoryController.InsertHistory(HistoryType.Subscribertypealtered, ticketid, new Dictionary<HistoryItem, object>() { { HistoryItem.AgentID, User.Current().AgentID }, { HistoryItem.Type, msg }, { HistoryItem.Status, HistoryItemStatus.New }, { HistoryItem.AgentID2, agentidsub } }, 0);
                                        deleteNotfication = true;
                                        
                                    }
                                }
                                else
                                {
                                    
                                    // A new subscription is created only for a type other than
                                    // "0".
                                    if (msg != "0")
                                    {
                                        string c2 = "INSERT htblticketsubscribers (ticketid, agentid, [type]) VALUES (@p1, @p2, @p3)";
                                        ftype = new IDbDataParameter[3];
                                                                                ftype[0] = DB.NewDBParameter("@p1", ticketid);
ftype[1] = DB.NewDBParameter("@p2", agentidsub);
ftype[2] = DB.NewDBParameter("@p3", msg);
                                        DB.ExecuteNonQuery(c2, ftype);
                                        HistoryController.InsertHistory(HistoryType.SubscriberAdded, ticketid, new Dictionary<HistoryItem, object>() { { HistoryItem.Type, msg }, { HistoryItem.AgentID2, agentidsub } }, 0);
                                        deleteNotfication = true;
                                    }
                                }
                            }
                        }

                        // For example, with subscribers "5|1,7|0" and removed "7,9": agent 5 is
                        // added or updated to type 1, agent 7 stays because it is listed, and
                        // agent 9 is deleted and logged.
                        foreach (string removedsub in removed)
                        {
                            // The delete and its history row happen even if the agent had no
                            // subscription, since the DELETE's row count is not checked.
                            if (!addssubs.Contains(removedsub))
                            {
                                string remq = "DELETE FROM htblticketsubscribers WHERE agentid = @p1 AND ticketid = @p2";
                                ftype = new IDbDataParameter[2];
                                                                ftype[0] = DB.NewDBParameter("@p1", removedsub);
ftype[1] = DB.NewDBParameter("@p2", ticketid);
                                DB.ExecuteDataset(remq, ftype);
                                HistoryController.InsertHistory(HistoryType.Subscriberremoved, ticketid, new Dictionary<HistoryItem, object>() { { HistoryItem.AgentID, User.Current().AgentID }, { HistoryItem.Status, HistoryItemStatus.New }, { HistoryItem.AgentID2, removedsub } }, 0);
                                deleteNotfication = true;
                            }
                        }
                    }
                }

                // A missing customfields parameter makes Split throw. Ids are separated by '|',
                // and the empty pieces are skipped below.
                string[] customfields = context.Request["customfields"].Split('|');
                foreach (string cf in customfields)
                {
                    if (cf != "")
                    {
                        // Field values arrive as c_<fieldid>, and a missing value is treated as an
                        // empty string.
                        string field = context.Request["c_" + cf] ?? "";

                        string sql2 = "SELECT * FROM htblcustomfields WHERE fieldid = @fieldid";
                        ftype = new IDbDataParameter[1];
                                                ftype[0] = DB.NewDBParameter("@fieldid", cf);
                        // An unknown field id returns no rows and Rows[0] throws.
                        DataRow rsfieldtype = DB.ExecuteDataset(sql2, ftype).Rows[0];

                        string cfdata = @"SELECT * FROM htblticketcustomfield
                                                WHERE htblticketcustomfield.ticketid = @p1 AND htblticketcustomfield.fieldid = @p2";
                        ftype = new IDbDataParameter[2];
                                                ftype[0] = DB.NewDBParameter("@p1", ticketid);
ftype[1] = DB.NewDBParameter("@p2", cf);
                        DataTable rs = DB.ExecuteDataset(cfdata, ftype);


                        // Date and DateTime fields are normalised through General.GetSaveDate,
                        // with the flag telling it whether to keep the time, before they are
                        // compared or stored. Other types are stored as sent.
                        switch ((int)rsfieldtype["type"])
                        {
                            case (int)CustomFieldType.Date:
                                field = GARTATRO.General.GetSaveDate(field, false).ToString();
                                break;
                            case (int)CustomFieldType.DateTime:
                                field = GARTATRO.General.GetSaveDate(field, true).ToString();
                                break;
                        }

                        // The type is read from the table, so after an agent's UPDATE above this
                        // is the new type, not the snapshot's.
                        string tickettypeidquery = @"SELECT tickettypeid FROM htblticket WHERE ticketid = @p1";
                        ftype = new IDbDataParameter[1];
                                                ftype[0] = DB.NewDBParameter("@p1", ticketid);
                        int tickettypeid = (int)DB.ExecuteScalar(tickettypeidquery, ftype);
                        string tickettypeassociatonquery = @"select htbltickettypecustomfield.tickettypecustomfieldid from htbltickettypecustomfield
					            WHERE htbltickettypecustomfield.fieldid = @fieldid AND htbltickettypecustomfield.tickettypeid = @typeid";
                        ftype = new IDbDataParameter[2];
                                                ftype[0] = DB.NewDBParameter("@fieldid", cf);
ftype[1] = DB.NewDBParameter("@typeid", tickettypeid);
                        // When the field is not linked to the ticket's type, DBNull is used so the
                        // insert below stores NULL and the link check skips the update.
                        object tickettypecustomfieldid = DB.ExecuteScalar(tickettypeassociatonquery, ftype) ?? DBNull.Value;

                        if (rs.Rows.Count != 0)
                        {
                            // Values are compared as text, so re-saving an unchanged value writes
                            // no update and no history.
                            if (rs.Rows[0]["data"].ToString() != field)
                            {
                                string sql3 = "UPDATE htblticketcustomfield SET data = @data WHERE ticketid = @p1 AND fieldid = @p2";
                                ftype = new IDbDataParameter[3];
                                                                ftype[0] = DB.NewDBParameter("@p1", ticketid);
ftype[1] = DB.NewDBParameter("@p2", cf);
ftype[2] = DB.NewDBParameter("@data", field);
                                DB.ExecuteNonQuery(sql3, ftype);
                                // The previous value goes into the Action slot and the new one
                                // into NewValue.
                                HistoryController.InsertHistory(HistoryType.CustomfieldAltered, ticketid, new Dictionary<HistoryItem, object>() { { HistoryItem.Action, rs.Rows[0]["data"] }, { HistoryItem.Status, HistoryItemStatus.New }, { HistoryItem.FieldID, cf }, { HistoryItem.NewValue, field } }, 0);
                            }
                            // The link to the type-specific field definition is refreshed only
                            // when the current type has one and the stored link is NULL or
                            // different. A stored link is never cleared.
                            if (tickettypecustomfieldid != DBNull.Value && (rs.Rows[0]["tickettypefieldid"] == DBNull.Value || (int)rs.Rows[0]["tickettypefieldid"] != (int)tickettypecustomfieldid))
                            {
                                string sql3 = "UPDATE htblticketcustomfield SET tickettypefieldid = @tickettypefieldid WHERE ticketid = @p1 AND fieldid = @p2";
                                ftype = new IDbDataParameter[3];
                                                                ftype[0] = DB.NewDBParameter("@p1", ticketid);
ftype[1] = DB.NewDBParameter("@p2", cf);
ftype[2] = DB.NewDBParameter("@tickettypefieldid", tickettypecustomfieldid);
                                DB.ExecuteNonQuery(sql3, ftype);
                            }
                        }
                        else
                        {
                            // The row is inserted even for an empty value, but history is logged
                            // only for a value that is not empty or whitespace.
                            string sql2a = "INSERT INTO htblticketcustomfield(fieldid,ticketid,data,tickettypefieldid) VALUES(@fieldid,@tid,@data,@tickettypefieldid)";
                            ftype = new IDbDataParameter[4];
                                                        ftype[0] = DB.NewDBParameter("@tid", ticketid);
ftype[1] = DB.NewDBParameter("@fieldid", cf);
ftype[2] = DB.NewDBParameter("@data", field);
ftype[3] = DB.NewDBParameter("@tickettypefieldid", tickettypecustomfieldid);
                            DB.ExecuteNonQuery(sql2a, ftype);
                            if (!string.IsNullOrWhiteSpace(field))
                            {
                                HistoryController.InsertHistory(HistoryType.CustomfieldAdded, ticketid, new Dictionary<HistoryItem, object>() { { HistoryItem.Status, HistoryItemStatus.New }, { HistoryItem.FieldID, cf }, { HistoryItem.NewValue, field } }, 0);
                            }
                        }
                    }
                }

                // Independent fields are handled without any ticket-type link, and both parameters
                // must be present or Split throws.
                string[] independantFields = context.Request["customfieldsIndependant"].Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                string[] deletedfields = context.Request["deletedCustomFields"].Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string icf in independantFields)
                {
                    // A field listed both as independent and as deleted is skipped here and then
                    // removed by the deletion loop below.
                    if (!deletedfields.Contains(icf))
                    {
                        string field = context.Request["c_" + icf] ?? "";

                        string sql2 = @"SELECT [type] FROM htblcustomfields
                                            WHERE htblcustomfields.fieldid = @p1";
                        ftype = new IDbDataParameter[1];
                                                ftype[0] = DB.NewDBParameter("@p1", icf);
                        // ExecuteScalar's result is cast straight to int, so an unknown field id
                        // fails here.
                        int fieldtype = (int)DB.ExecuteScalar(sql2, ftype);

                        switch (fieldtype)
                        {
                            case (int)CustomFieldType.Date:
                                field = GARTATRO.General.GetSaveDate(field, false).ToString();
                                break;
                            case (int)CustomFieldType.DateTime:
                                field = GARTATRO.General.GetSaveDate(field, true).ToString();
                                break;
                        }

                        string cfdataq = @"SELECT htblticketcustomfield.fieldid, htblticketcustomfield.data FROM htblticketcustomfield 
                                                WHERE htblticketcustomfield.ticketid = @p1 AND htblticketcustomfield.fieldid = @p2";
                        ftype = new IDbDataParameter[2];
                                                ftype[0] = DB.NewDBParameter("@p1", ticketid);
ftype[1] = DB.NewDBParameter("@p2", icf);
                        DataTable cfdata = DB.ExecuteDataset(cfdataq, ftype);

                        if (cfdata.Rows.Count != 0)
                        {
                            if (cfdata.Rows[0]["data"].ToString() != field)
                            {
                                string sql2a = "UPDATE htblticketcustomfield SET data = @data WHERE ticketid = @p1 AND fieldid = @p2";
                                ftype = new IDbDataParameter[3];
                                                                ftype[0] = DB.NewDBParameter("@p1", ticketid);
ftype[1] = DB.NewDBParameter("@p2", icf);
ftype[2] = DB.NewDBParameter("@data", field);
                                DB.ExecuteNonQuery(sql2a, ftype);
                                HistoryController.InsertHistory(HistoryType.CustomfieldAltered, ticketid, new Dictionary<HistoryItem, object>() { { HistoryItem.Action, cfdata.Rows[0]["data"] }, { HistoryItem.Status, HistoryItemStatus.New }, { HistoryItem.FieldID, icf }, { HistoryItem.NewValue, field } }, 0);
                            }
                        }
                        else
                        {
                            // Unlike typed fields, no tickettypefieldid is written, and history is
                            // skipped only for exactly "" rather than whitespace.
                            string sql2a = "INSERT INTO htblticketcustomfield(fieldid,ticketid,data) VALUES(@fieldid,@tid,@data)";
                            ftype = new IDbDataParameter[3];
                                                        ftype[0] = DB.NewDBParameter("@tid", ticketid);
ftype[1] = DB.NewDBParameter("@fieldid", icf);
ftype[2] = DB.NewDBParameter("@data", field);
                            DB.ExecuteNonQuery(sql2a, ftype);
                            if (field != "")
                            {
                                HistoryController.InsertHistory(HistoryType.CustomfieldAdded, ticketid, new Dictionary<HistoryItem, object>() { { HistoryItem.Status, HistoryItemStatus.New }, { HistoryItem.FieldID, icf }, { HistoryItem.NewValue, field } }, 0);
                            }
                        }
                    }
                }
                // Only fields that actually have a row are deleted, and the old data is captured
                // first so the history entry can record it.
                foreach (string delcustomfield in deletedfields)
                {
                    string ftypefieldq = "SELECT data FROM htblticketcustomfield WHERE fieldid = @fieldid AND ticketid=@ticketid";
                    ftype = new IDbDataParameter[2];
                                        ftype[0] = DB.NewDBParameter("@fieldid", delcustomfield);
ftype[1] = DB.NewDBParameter("@ticketid", ticketid);
                    DataTable fieldtype = DB.ExecuteDataset(ftypefieldq, ftype);

                    if (fieldtype.Rows.Count > 0)
                    {
                        string cfdata = fieldtype.Rows[0][0].ToString();

                        string sqldf = "DELETE FROM htblticketcustomfield WHERE fieldid = @fieldid AND ticketid=@ticketid";
                        ftype = new IDbDataParameter[2];
                                                ftype[0] = DB.NewDBParameter("@fieldid", delcustomfield);
ftype[1] = DB.NewDBParameter("@ticketid", ticketid);
                        DB.ExecuteNonQuery(sqldf, ftype);
                        HistoryController.InsertHistory(HistoryType.CustomfieldRemoved, ticketid, new Dictionary<HistoryItem, object>() { { HistoryItem.Action, cfdata }, { HistoryItem.Status, HistoryItemStatus.New }, { HistoryItem.FieldID, delcustomfield } }, 0);
                    }
                }

                // The three SLA options are checked in order and only the first one that is "on"
                // runs. The ?? "" guards let each parameter be omitted.
                if ((context.Request["customticketsla"] ?? "") == "on")
                {
                    // The SLA name is HTML-encoded before AlterSLADate receives it, and every
                    // numeric part must parse or the request fails.
                    AlterSLADate(ticketid, HttpUtility.HtmlEncode(context.Request["slaname"]), int.Parse(context.Request["hours"]), int.Parse(context.Request["sladay1"]), int.Parse(context.Request["slahour1"]), int.Parse(context.Request["slaminute1"]), int.Parse(context.Request["sladay2"]), int.Parse(context.Request["slahour2"]), int.Parse(context.Request["slaminute2"]), (context.Request["nowdate"] ?? "") == "on");
                }
                else if ((context.Request["removeticketsla"] ?? "") == "on")
                {
                    // Removing the SLA clears both deadlines, blanks the name and resets
                    // resolvecalc to 0.
                    string sqlupdate = "UPDATE htblticket SET slainitial = @p1, slaresolved = @p2, slaname = @p3, resolvecalc = 0 WHERE ticketid = @px";
                    ftype = new IDbDataParameter[4];
                                        ftype[0] = DB.NewDBParameter("@p1", DBNull.Value);
ftype[1] = DB.NewDBParameter("@p2", DBNull.Value);
ftype[2] = DB.NewDBParameter("@p3", "");
ftype[3] = DB.NewDBParameter("@px", ticketid);
                    DB.ExecuteNonQuery(sqlupdate, ftype);

                    HistoryController.InsertHistory(HistoryType.SLARemoved, ticketid, new Dictionary<HistoryItem, object>() { { HistoryItem.AgentID, User.Current().AgentID }, { HistoryItem.Status, HistoryItemStatus.New } }, 0);
                }
                else if ((context.Request["changeslatime"] ?? "") == "on")
                {
                    // The three parts are combined into minutes: for example 1 day, 2 hours and 30
                    // minutes give 30 + 120 + 1440 = 1590 minutes after the database server's
                    // current time.
                    int days = int.Parse(context.Request["sladay"]);
                    int hours = int.Parse(context.Request["slahour"]);
                    int minutes = int.Parse(context.Request["slaminute"]);

                    string sqloldticketsla = "SELECT slainitial, slaresolved, resolvecalc, GETDATE() AS datenow from htblticket WHERE ticketid = @p1";
                    ftype = new IDbDataParameter[1];
                                        ftype[0] = DB.NewDBParameter("@p1", ticketid);
                    // GETDATE() is taken from the database so the new deadline uses the server
                    // clock, not the web server's.
                    DataRow oldticketsla = DB.ExecuteDataset(sqloldticketsla, ftype).Rows[0];

                    // resolvecalc decides which deadline is moved: slaresolved when it is true,
                    // otherwise slainitial. bool.Parse reads the "True" or "False" text of the bit
                    // value.
                    if (bool.Parse(oldticketsla["resolvecalc"].ToString()))
                    {
                        string sqlupdatesla = "UPDATE htblticket SET slaresolved = @p1 WHERE ticketid = @p2";
                        ftype = new IDbDataParameter[2];
                                                ftype[0] = DB.NewDBParameter("@p1", ((DateTime)oldticketsla["datenow"]).AddMinutes(minutes + hours * 60 + days * 24 * 60));
ftype[1] = DB.NewDBParameter("@p2", ticketid);
                        DB.ExecuteNonQuery(sqlupdatesla, ftype);
                    }
                    else
                    {
                        string sqlupdatesla = "UPDATE htblticket SET slainitial = @p1 WHERE ticketid = @p2";
                        ftype = new IDbDataParameter[2];
                                                ftype[0] = DB.NewDBParameter("@p1", ((DateTime)oldticketsla["datenow"]).AddMinutes(minutes + hours * 60 + days * 24 * 60));
ftype[1] = DB.NewDBParameter("@p2", ticketid);
                        DB.ExecuteNonQuery(sqlupdatesla, ftype);
                    }
                    // The logged value is the same server time plus offset that was just stored.
                    HistoryController.InsertHistory(HistoryType.TicketSLAtimeincreased, ticketid, new Dictionary<HistoryItem, object>() { { HistoryItem.AgentID, User.Current().AgentID }, { HistoryItem.NewValue, ((DateTime)oldticketsla["datenow"]).AddMinutes(minutes + hours * 60 + days * 24 * 60) }, { HistoryItem.Status, HistoryItemStatus.New } }, 0);
                }

                // The state is compared with the snapshot, so this runs only when the merged state
                // differs from the stored one.
                if ((int)olddata["ticketstateid"] != ticketstate)
                { // If changed > make closing note
                    if (string.IsNullOrEmpty(context.Request["sendingNote"]) || context.Request["sendingNote"] != "1")
                    {
                        // For new state id 1, a public note with the translated, bold "Ticket
                        // closed" text is added before the history entry.
                        if (ticketstate == 1)
                        {

                            // The newest non-null emailmessageid among the ticket's notes is
                            // copied onto the new note, or an empty string when there is none.
                            string messageidq = @"SELECT TOP 1 emailmessageid FROM htblnotes WHERE ticketid = @p1 AND emailmessageid IS NOT NULL ORDER BY date DESC";
                            ftype = new IDbDataParameter[1];
                                                        ftype[0] = DB.NewDBParameter("@p1", ticketid);
                            DataTable messageidresult = DB.ExecuteDataset(messageidq, ftype);

                            string sql4 = "INSERT htblnotes (ticketid, userid, note, notetype, servicechange, emailmessageid) VALUES (@p1, @p2, @p3, @p4, @p5, @p6)";
                            ftype = new IDbDataParameter[6];
                                                        ftype[0] = DB.NewDBParameter("@p1", ticketid);
ftype[1] = DB.NewDBParameter("@p2", User.Current().UserID);
ftype[2] = DB.NewDBParameter("@p3", "<b>" + Tr.Do(Strings.UCaseFirst("Ticket closed"), Tr.TranslationEncoding.Html) + "</b>");
ftype[3] = DB.NewDBParameter("@p4", (int)NoteType.Public);
ftype[4] = DB.NewDBParameter("@p5", 1);
ftype[5] = DB.NewDBParameter("@p6", (messageidresult.Rows.Count > 0) ? messageidresult.Rows[0][0] : "");
                            DB.ExecuteNonQuery(sql4, ftype);

                            // Clears the checked-notification records for every history row of
                            // this ticket.
                            string cleanchecked = "DELETE FROM htblnotificationschecked WHERE histid IN (SELECT histid FROM htblhistory WHERE ticketid = @tid)";
                            ftype = new IDbDataParameter[1];
                                                        ftype[0] = DB.NewDBParameter("@tid", ticketid);
                            DB.ExecuteNonQuery(cleanchecked, ftype);
                        }
                        HistoryController.InsertHistory(HistoryType.StatusChanged, ticketid, new Dictionary<HistoryItem, object>() { { HistoryItem.Status, HistoryItemStatus.Old } }, 0);
                        deleteNotfication = true;
                    }
                }

                GetCustomFields(ticketid, true);

                // IgnoreDefaultState on the ticket type yields -1. Otherwise the state flagged
                // [default]=1 is returned, and a missing one would fail the int cast.
                var ttype = TicketTypeController.GetCachedTicketType(tickettype);
                int defaultState = ttype.IgnoreDefaultState ? -1 : (int)DB.ExecuteScalar("SELECT ticketstateid FROM htblticketstates WHERE [default]=1", new IDbDataParameter[0]);




                // The client receives the default state and whether notifications were dropped; no
                // other ticket values are returned.
                result.ReturnValues.Add("ticketstatus", defaultState);
                result.ReturnValues.Add("DeleteNotification", deleteNotfication);

                if (deleteNotfication)
                {
                    // Only the current user's notification cache for this ticket is cleared.
                    User.Current().Cache.RemoveNotificationByTicketid(ticketid);
                }


            }
            catch (Exception ex)
            {
                // The exact type is compared, so subclasses of CustomException are still logged,
                // and only a plain CustomException is left out of the error file.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                // Writes made before the failure stay in place; the client only gets the error
                // flag and the exception message.
                result.Error = true;
                result.Emsg = ex.Message;
            }

            // This runs after both success and failure because it sits outside the try block.
            page.Response.Write(result.GetJson());
        }
    }
}
