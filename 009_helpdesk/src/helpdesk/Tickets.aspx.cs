// helpdesk_Tickets, the code-behind of ~/helpdesk/Tickets.aspx (the helpdesk's ticket list), which stands in no file of the
// first commit; its markup (Tickets.aspx beside it) neither. Written from what calls it: the helpdesk master
// (GARTATRO.WS.HelpdeskMaster.Load) picks the filter tab of ?fid= (tab 0, the default filter, where it names none), and
// HelpdeskActions.AllTickets(update: false, firstrun: true, filterid) reads that tab's filter and hands back the list's
// header row and one row per ticket (BuildTicketRow), its amount in Emsg. The start page's links ?tst=<state> open a tab
// of that state (HelpdeskActions2.AddSessionFilter's stateid: -1 all but closed, else the one state); so do the other links' filters.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GARTATRO;
using GARTATRO.WS;
using GARTATRO.WS.Exclude;

public partial class helpdesk_Tickets : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public int filterid;
    public JsReturnObject tickets = new JsReturnObject();
    public new ASP.helpdesk_helpdesk_master Master { get { return (ASP.helpdesk_helpdesk_master)base.Master; } }

    protected void Page_PreInit(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        HelpdeskActions2.HdPagePreInit(this);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        // the links that open a tab of their own: the start page's and widgets' state, type, priority, source, agent, month
        int state, uid, src, prio, type, year, month;
        int.TryParse(Request["tst"], out state); int.TryParse(Request["uid"], out uid); int.TryParse(Request["src"], out src); int.TryParse(Request["prio"], out prio);
        int.TryParse(Request["type"], out type); int.TryParse(Request["year"], out year); int.TryParse(Request["month"], out month);
        if (Request["fid"] == null && new[] { "tst", "uid", "src", "prio", "type", "year" }.Any(k => Request[k] != null))
        {
            int tab;
            lock (GARTATRO.User.Current().TabsLock)
            {
                Dictionary<int, DataRow> tabs = GARTATRO.User.Current().Tabs;
                tab = tabs.Count > 0 ? tabs.Keys.Max() + 1 : 1;
                tabs.Add(tab, HelpdeskActions2.AddSessionFilter(-2, state, uid, Request["all"] == "1", src, prio, type, year, month));
            }
            Response.Redirect(General.PathPrefix() + "helpdesk/Tickets.aspx?fid=" + tab);
        }
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        filterid = Master.filterid < 0 ? 0 : Master.filterid;
        tickets = HelpdeskActions.AllTickets(false, true, filterid);
    }
}
