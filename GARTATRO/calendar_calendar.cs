/*
 * Serves the calendar page. Before the page is built, it sends visitors who are not signed in to
 * the login page and gives users without asset-management permission the client master page. On
 * load it picks the user's default view and gathers the cached event types, active agents, teams
 * and the user's calendar settings. It may also open a reminder or an event named in the query
 * string.
 */
using System;

using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.Caching;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Security.Permissions;
using System.Resources;
using System.Data;
using System.Data.SqlClient;
using System.Web.Script.Serialization;
using System.Web.UI.WebControls.WebParts;
using System.DirectoryServices;
using System.Web.Configuration;

[global::System.Web.AspNetHostingPermissionAttribute(global::System.Security.Permissions.SecurityAction.Assert, Level=global::System.Web.AspNetHostingPermissionLevel.Minimal)]
[global::System.Web.AspNetHostingPermissionAttribute(global::System.Security.Permissions.SecurityAction.Demand, Level=global::System.Web.AspNetHostingPermissionLevel.Minimal)]
public class calendar_calendar : GARTATRO.NoViewStatePage, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.SessionState.IReadOnlySessionState {
    
    /// <summary>
    /// Event types keyed by id, filled in Page_Load from a cloned cache copy and ordered by name.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<int, GARTATRO.Models.EventType> eventtypes;
    
    // the calendar's filters: the agents and teams of the helpdesk's cache, and the user's saved choices (htblcalendarsettings)
    public global::System.Collections.Generic.List<GARTATRO.Models.Agent> agents;
    
    public global::System.Collections.Generic.List<GARTATRO.Models.Team> teams;
    
    public GARTATRO.Models.CalendarSettings settings;
    
    /// <summary>
    /// True when the user may access asset management or the helpdesk's customheader setting is
    /// false.
    /// </summary>
    public bool websiteaccess;
    
    /// <summary>
    /// First row of the application-wide hdlook table; Page_Load expects that table to hold at
    /// least one row.
    /// </summary>
    public global::System.Data.DataRow hdlook;
    
    /// <summary>
    /// Set only when reid names an event that has a reminder in the user's cache; otherwise null.
    /// </summary>
    public global::GARTATRO.Models.EventNotification currentReminder;
    
    /// <summary>
    /// Set only when reid gave no nonzero id and eid names a cached event.
    /// </summary>
    public global::GARTATRO.Models.Event currentEvent;
    
    public bool hasdemotickets;
    
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    /// Stays the week view unless the user's CalendarView is Day, Month or Agenda; any other value,
    /// Week included, keeps this default.
    /// </summary>
    public string defview = "agendaWeek";
    
    protected void Page_PreInit(object sender, System.EventArgs e) {
        HttpContext current = HttpContext.Current;
        // Lets through users the framework has authenticated, or web users held in session whose
        // account uses custom auth. Everyone else is sent to login, with this URL stored as the
        // return target.
        if ((!System.Web.HttpContext.Current.User.Identity.IsAuthenticated && ((current.Session["Webuser"] == null) || (!GARTATRO.User.Current().CustomAuth)))) {
            GARTATRO.WS.HelpdeskActions.SetLoginReturn(current.Request.Url.AbsoluteUri);
            current.Response.Redirect((GARTATRO.General.PathPrefix() + "login.aspx"));
        }
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        // Switching the master page must happen in PreInit, before the master page is applied to
        // the page.
        if ((!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement))) {
            ((Page)(System.Web.HttpContext.Current.Handler)).Master.MasterPageFile = (GARTATRO.General.PathPrefix() + "helpdesk/Client.master");
        }
    }
    
    protected void Page_Load(object sender, System.EventArgs e) {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessCalendar);
        HttpContext current = System.Web.HttpContext.Current;
        switch ((GARTATRO.CalendarView)GARTATRO.User.Current().CalendarView) {
            case GARTATRO.CalendarView.Day:
                defview = "agendaDay";
                break;
            case GARTATRO.CalendarView.Month:
                defview = "month";
                break;
            case GARTATRO.CalendarView.Agenda:
                defview = "list";
                break;
        }
        // Non-agents go to the helpdesk home page; Response.Redirect ends the response, so none of
        // the loading below runs for them.
        if ((!GARTATRO.User.Current().IsAgent())) {
            base.Response.Redirect((GARTATRO.General.PathPrefix() + "helpdesk/Default.aspx"));
        }
        eventtypes = GARTATRO.Controllers.EventTypeController.GetClonedCachedEventTypes().OrderBy(key => key.Value.Name).ToDictionary(key => key.Key, key => key.Value);
        agents = GARTATRO.Controllers.AgentController.GetClonedCachedAgents().Values.Where(a => a.Active).OrderBy(a => a.Client.Name).ToList();
        teams = GARTATRO.Controllers.TeamController.GetClonedCachedTeams().Values.OrderBy(t => t.Name).ToList();
        settings = GARTATRO.User.Current().CalendarSettings;
        hdlook = ((DataTable)(current.Application["hdlook"])).Rows[0];
        // bool.Parse throws if customheader holds anything but a true or false string.
        websiteaccess = (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) || (!bool.Parse(hdlook["customheader"].ToString())));
        int eventid;
        // A missing or non-numeric reid leaves eventid at 0, which means no event.
        int.TryParse(current.Request["reid"], out eventid);
        if (eventid != 0) {
            GARTATRO.Models.EventNotification reminder;
            // The user's reminder list is shared, so it is searched under its lock, and only the
            // match is kept after the lock is released.
            lock (GARTATRO.User.Current().Cache.EventReminder_lock) {
                reminder = GARTATRO.User.Current().Cache.EventReminders.FirstOrDefault(r => r.Event.EventID == eventid);
            }
            if (reminder != null) {
                currentReminder = reminder;
            }
        }
        // eid is read only when reid gave no nonzero id: with reid=5 and no matching reminder,
        // eventid stays 5 and eid is ignored.
        if (eventid == 0) {
            int.TryParse(current.Request["eid"], out eventid);
            if (eventid != 0) {
                var ev = GARTATRO.Controllers.EventController.GetCachedEvent(eventid);
                if (ev != null) {
                    currentEvent = ev;
                }
            }
        }
        // && short-circuits, so only asset-management users run the query; it is true when any
        // user's name contains (DEMO).
        hasdemotickets = GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) && GARTATRO.DB.ExecuteDataset("SELECT userid FROM htblusers WHERE name LIKE \'%(DEMO)%\'").Rows.Count > 0;
    }
}

namespace GARTATRO {
    // The user's calendar view (htblagents/web user calendarview, default 1: the week); the calendar page's default view.
    public enum CalendarView { Week = 1, Day = 2, Month = 3, Agenda = 4 }
}
