/*
 * Prepares the shared data a master page needs on each request. It checks website access, sends
 * the user to the first-run page until setup is marked done, and ends the session of an agent who
 * is no longer active. It then fills the ref parameters the page renders from. Values come from
 * the database (system config, agent and user rows), from application state (look and setup
 * tables, index and mail server flags) and from the current user's session and cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.IO;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using GARTATRO.WS.Exclude;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GARTATRO.Models;

namespace GARTATRO.WS
{
    public class ClientMaster
    {
        public static void Init(object sender, EventArgs e,
                                ref DataTable hdheader,
                                ref string hdlogo,
                                ref DataTable user,
                                ref Dictionary<int, HDShortcut> hdshortcuts,
                                ref DataTable hdSettings,
                                ref JsHelpdeskCache hdcache)
        {
            HttpContext context = HttpContext.Current;
            General.CheckWebsiteAccess();
            // The "firstrun" session entry is a per-session marker: once it holds "OK", the
            // database check below is skipped for the rest of the session.
            if (User.Current().SessionObjects["firstrun"].ToString() == "")
            {
                DataTable sysconfigData = DB.ExecuteDataset("SELECT TOP 1 Firstrun FROM TsysConfig");
                // A value that does not parse leaves boolVal false, so the user is let through and
                // the marker is set.
                bool.TryParse(sysconfigData.Rows[0]["Firstrun"].ToString(), out bool boolVal);

                if (boolVal)
                {
                    context.Response.Redirect(General.PathPrefix() + "firstrun.aspx");
                }
                else
                {
                    User.Current().SessionObjects["firstrun"] = "OK";
                }
            }

            // Check that agent is not deactivated when refereshing
            if (User.Current().IsAgent())
            {
                if (DB.ExecuteDataset("SELECT agentid FROM htblagents WHERE agentid = @p1 AND active = 1",
                                       true, DB.NewDBParameter("@p1", User.Current().AgentID)).Rows.Count == 0)
                {
                    // The session is cleared and abandoned so the redirect to login carries none
                    // of the deactivated agent's session data.
                    context.Session.Clear();
                    context.Session.Abandon();
                    context.Response.Redirect(General.PathPrefix() + "login.aspx");
                }
            }

            // HD logo

            DirectoryInfo dir = new DirectoryInfo(FolderMethods.GetPath(LSFolder.HelpdeskLogo));

            // When the folder is missing or empty, hdlogo keeps the value the caller passed in;
            // otherwise the first file listed is used.
            if (dir.Exists && dir.GetFiles().Count() > 0)
            {
                hdlogo = dir.GetFiles()[0].Name;
            }

            hdheader = (DataTable)context.Application["hdlook"];

            // user settings
            user = DB.ExecuteDataset("SELECT * FROM htblusers WHERE userdomain = @p1 AND username = @p2",
                                      true,
                                      DB.NewDBParameter("@p1", User.Current().UserDomain),
                                      DB.NewDBParameter("@p2", User.Current().UserName));

            // helpdesk shortcuts
            hdshortcuts = HDShortcutController.GetClonedCachedShortcuts();

            hdSettings = (DataTable)context.Application["hdsetup"];

            // Helpdesk specific cached values
            if (User.Current().IsAgent())
            {
                hdcache = User.Current().Cache;

                // The index flag and mail server errors are copied from application state under
                // the cache's Mailservers_lock; missing entries fall back to false and an empty
                // list.
                lock (User.Current().Cache.Mailservers_lock)
                {
                    hdcache.BuildingIndex = (bool?)context.Application["BuildingIndex"] ?? false;
                    hdcache.SetMailservers((List<string[]>)context.Application["mailservererrors"] ?? new List<string[]>());
                }
            }
        }
    }
}
