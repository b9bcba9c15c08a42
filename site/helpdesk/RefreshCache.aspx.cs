/*
 * Writes the current user's helpdesk cache to the response as JSON. It first checks the user's
 * website access. It then fills the cache's index flag, scan-server list and mail-server list from
 * application state, each under its own lock. Last, it translates every event reminder while
 * holding the reminder lock.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.DirectoryServices;
using System.Web.Services;
using System.Security.Cryptography.X509Certificates;

public partial class helpdesk_RefreshCache : GARTATRO.NoViewStatePage
{

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    protected void Page_PreInit(object sender, EventArgs e)
    {
        GARTATRO.WS.HelpdeskActions2.HdPagePreInit(this);
    }
    
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        GARTATRO.WS.Exclude.JsHelpdeskCache oCache = GARTATRO.User.Current().Cache;
        // A missing entry reads as false, and a stored value that is not a bool makes the cast
        // throw.
        oCache.BuildingIndex = (bool)(Application["BuildingIndex"] ?? false);
        lock (GARTATRO.User.Current().Cache.ScanServers_lock)
            oCache.ScanServers = (List<string[]>)(Application["scanserverlist"] ?? new List<string[]>());
        lock (GARTATRO.User.Current().Cache.Mailservers_lock)
            oCache.SetMailservers((List<string[]>)(Application["mailservererrors"] ?? new List<string[]>()));

        lock (GARTATRO.User.Current().Cache.EventReminder_lock)
        {
            for (int i = 0; i < oCache.EventReminders.Count; i++)
                oCache.EventReminders[i].TranslateReminderTypes();
            // Writing inside the reminder lock keeps the list from changing between translation
            // and output.
            Response.Write(oCache.GetJson());
        }
    }



}
