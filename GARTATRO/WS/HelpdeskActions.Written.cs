using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using GARTATRO.Controllers;
using GARTATRO.WS.Exclude;

namespace GARTATRO.WS
{
    // Actions that the helpdesk action dispatchers call and that no copy of HelpdeskActions / HelpdeskActions2 holds,
    // written from their callers (GARTATRO/WS/HelpdeskActions.Dispatch.cs Load, GARTATRO/WS/HelpdeskActions2.cs Load).
    public partial class HelpdeskActions
    {
        // action=agentavailability: per agent whether he is active and signed in, as the agent image the ticket pages show
        // (agent.png: signed in, inactive_agent.png: not signed in, agent_disabled.png: agent disabled).
        private static void agentAvailability()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsReturnObject = new JsReturnObject();
            try
            {
                Dictionary<string, WebUser> runningSessions = (Dictionary<string, WebUser>)context.Application["runningSessions"];
                List<WebUser> signedIn;
                lock (context.Application["lock_runningSessions"])
                {
                    signedIn = runningSessions.Values.ToList();
                }
                foreach (KeyValuePair<int, Models.Agent> agent in AgentController.GetClonedCachedAgents())
                {
                    string image = !agent.Value.Active ? "agent_disabled.png" : signedIn.Any(w => w.AgentID == agent.Key) ? "agent.png" : "inactive_agent.png";
                    jsReturnObject.AddedRows.Add(new string[] { agent.Key.ToString(), image });
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            page.Response.Write(jsReturnObject.GetJson());
        }

        // action=exporttickets&tickets=1,2 (the tickets list's Export): the ticked tickets the agent may open, one CSV row each.
        private static void ExportTickets()
        {
            HttpContext context = HttpContext.Current;
            List<int> ids = (context.Request["tickets"] ?? "").Split(',').Select(int.Parse).Where(id => TicketController.GetTicketAccess(id, null, null) == Enums.TicketAccessType.AgentAccess).ToList();
            DataTable tickets = DB.ExecuteDataset("SELECT t.ticketid AS ID, t.subject AS Subject, t.[date] AS [Date], u.[name] AS [User], au.[name] AS Agent, s.statename AS State, " +
                "y.typename AS [Type], p.[name] AS Priority FROM htblticket t LEFT JOIN htblusers u ON u.userid = t.fromuserid LEFT JOIN htblagents a ON a.agentid = t.agentid " +
                "LEFT JOIN htblusers au ON au.userid = a.userid LEFT JOIN htblticketstates s ON s.ticketstateid = t.ticketstateid LEFT JOIN htbltickettypes y ON y.tickettypeid = t.tickettypeid " +
                "LEFT JOIN htblpriorities p ON p.priority = t.priority WHERE t.ticketid IN (0" + string.Concat(ids.Select(id => "," + id)) + ") ORDER BY t.ticketid");
            System.Text.StringBuilder csv = new System.Text.StringBuilder(string.Join(",", tickets.Columns.Cast<DataColumn>().Select(c => Tr.Do(c.ColumnName))) + "\r\n");
            foreach (DataRow row in tickets.Rows)
            {
                csv.Append(string.Join(",", row.ItemArray.Select(v => "\"" + v.ToString().Replace("\"", "\"\"") + "\"")) + "\r\n");
            }
            context.Response.Clear();
            context.Response.ContentType = "text/csv";
            context.Response.AddHeader("Content-Disposition", "attachment; filename=Tickets.csv");
            context.Response.Write(csv.ToString());
            context.Response.End();
        }
    }

    public partial class HelpdeskActions2
    {
        // action=clearallnotifications: marks every notification of the user's helpdesk cache as checked
        // (as checkNotifications_ does for the ids it is given) and empties the cache's notification list.
        private static void ClearAllNotifications()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject jsReturnObject = new JsReturnObject();
            try
            {
                JsHelpdeskCache cache = User.Current().Cache;
                List<int> historyIds;
                lock (cache.Notification_lock)
                {
                    historyIds = cache.Notifications.Keys.ToList();
                }
                foreach (int historyId in historyIds)
                {
                    try
                    {
                        DB.ExecuteNonQuery("INSERT htblnotificationschecked (userid, histid) VALUES (@p1, @p2)",
                            DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", historyId));
                    }
                    catch
                    {
                        // already checked
                    }
                }
                cache.ClearNotifications();
                context.Session["hdcacheupdate"] = true;
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            ((Page)context.Handler).Response.Write(jsReturnObject.GetJson());
        }
    }
}
