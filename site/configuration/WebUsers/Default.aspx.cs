/*
 * Gathers data for a configuration page after an EditConfiguration permission check: copies the
 * application-wide running sessions, one per domain, user name and IP, then loads banner, layout
 * and website access settings into public fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using GARTATRO;
using GARTATRO.Enums;

public class configuration_WebUsers_Default : NoViewStatePage, IRequiresSessionState
{
    public Dictionary<string, WebUser> sessions;
    public bool showbanner;
    public DataRow customlayout;
    public string WebsiteAccess;
    public string banner = "";
    public DataTable config = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);

        sessions = new Dictionary<string, WebUser>();
        // Reading under the shared lock keeps this enumeration from overlapping other code that
        // locks the same object.
        lock (HttpContext.Current.Application["lock_runningSessions"])
        {
            Dictionary<string, WebUser> sessionsTemp = (Dictionary<string, WebUser>)HttpContext.Current.Application["runningSessions"];
            // The first match in enumeration order wins: of two sessions with the same domain,
            // user name and IP, only the earlier key is kept.
            foreach (KeyValuePair<string, WebUser> pair in sessionsTemp)
            {
                // ADD WEB SESSIONS
                if (!sessions.Any(x => x.Value.UserDomain == pair.Value.UserDomain && x.Value.UserName == pair.Value.UserName && x.Value.IP == pair.Value.IP))
                    sessions.Add(pair.Key, pair.Value);
            }
        }

        config = DB.ExecuteDataset("SELECT banner, showbanner, adminlogin, ForceHttps FROM TsysConfig");

        // Rows[0] throws if the table comes back empty.
        customlayout = DB.ExecuteDataset("SELECT * FROM TsysCustomLayout").Rows[0];

        WebsiteAccess = DB.ExecuteDataset("SELECT TOP 1 WebsiteAccess FROM tsysConfig").Rows[0]["WebsiteAccess"].ToString();
    }
}
