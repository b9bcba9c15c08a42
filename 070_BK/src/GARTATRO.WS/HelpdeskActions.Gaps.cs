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
    // written from their callers (LSServTest/GARTATRO.WS/HelpdeskActions.cs Load, _bin/temp/.../HelpdeskActions2.cs Load).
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
