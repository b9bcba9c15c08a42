/*
 * Master page for the helpdesk section that fills public fields with helpdesk data for pages and
 * markup to read. Page_Load first runs the current user's website access check. It then passes
 * nearly all fields by ref to GARTATRO.WS.HelpdeskMaster.Load, which sets them, and afterwards
 * widens websiteaccess and reads the ticket id from the request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using GARTATRO;
using GARTATRO.Models;
using System.Web.Caching;
using System.Collections.Specialized;
using System.Web.Profile;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Collections.Specialized;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using GARTATRO;

public partial class helpdesk_helpdesk : System.Web.UI.MasterPage
{
    public Dictionary<int, string> opentabs;
    public int tabid;
    public Dictionary<int, Agent> agents;
    public Dictionary<int, Team> teams;
    public Dictionary<int, Priority> priorities;
    public Dictionary<int, State> ticketstates;
    public Dictionary<int, TicketType> tickettypes;
    public Dictionary<int, EventType> eventtypes;
    public Dictionary<int, KBCategory> kbcategories;
    public DataTable customticketfilters;
    public bool websiteaccess;
    public DataRow hdlook;
    public DataRow hdSettings;
    public DateTime whenloaded;
    public Dictionary<int, News> news;
    public Dictionary<int, HDCustomField> hdcustomfields;
    public bool askforemail;
    public Dictionary<int, DataRow> filtertabs;
    public int filterid;
    public bool isleader;
    public bool[] filteritems;
    public DataTable ticketssummary;
    public string[] singleticket;
    public Dictionary<int, HDSource> hdsource;
    public bool ticketExists;
    public Dictionary<string, int> filtercache;
    public int TicketID;
    public bool hasdemotickets;

    protected void Page_Load(object sender, EventArgs e)
    {
        User.Current().CheckUserWebsiteAccess();
        // Every listed field may be replaced by this call, so fields should be read only after
        // Page_Load has run.
        GARTATRO.WS.HelpdeskMaster.Load(sender, e, ref websiteaccess, ref opentabs, ref tabid, ref agents, ref teams, ref priorities, ref ticketstates, ref filteredtickettypes, ref tickettypes, ref eventtypes, ref kbcategories, ref customticketfilters, ref hdlook, ref hdSettings, ref usercomputer, ref whenloaded, ref news, ref hdcustomfields, ref askforemail, ref filtertabs, ref filterid, ref isleader, ref filteritems, ref ticketssummary, ref singleticket, ref hdsource, ref ticketExists, ref filtercache, ref lasttickets, ref hasdemotickets,ref ticketData); 
        // When customheader is false, websiteaccess becomes true whatever Load returned; when it
        // is true, the value from Load stays.
        websiteaccess = websiteaccess || !GARTATRO.Utils.FixDbNull<bool>(hdlook["customheader"]);

        // The Request indexer looks in the query string, form, cookies and server variables.
        // TryParse gives 0 when tid is missing or not an integer, for example "abc" gives 0 and
        // "42" gives 42.
        int.TryParse(Request["tid"], out TicketID);
    }

    /// <summary>
    /// These initializers run when the object is constructed, before Page_Load, so the ref
    /// arguments passed to Load start as empty objects and not null.
    /// </summary>
    public Dictionary<int, TicketType> filteredtickettypes= new Dictionary<int, TicketType>();

    public string usercomputer = "";
    public System.Collections.Specialized.OrderedDictionary lasttickets = new System.Collections.Specialized.OrderedDictionary();
    public DataTable ticketData = new DataTable();
}
