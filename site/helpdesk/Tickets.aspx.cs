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
    public int page = 1, pages = 1; // the tab's page of its list (top tickets a page), as AllTickets reads them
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
        int state, uid, src, prio, type, year, month, ff;
        int.TryParse(Request["tst"], out state); int.TryParse(Request["uid"], out uid); int.TryParse(Request["src"], out src); int.TryParse(Request["prio"], out prio);
        int.TryParse(Request["type"], out type); int.TryParse(Request["year"], out year); int.TryParse(Request["month"], out month);
        int.TryParse(Request["ff"], out ff); // a saved filter's link (?ff=<filterid>) opens it in a tab; the master's New Tab (?newtab=1) a new tab, whose custom filter form Tickets.js opens
        // the search boxes of a ticket's page (ticket.js) and the main menu (?search=) a tab of the tickets holding those words
        if (Request["fid"] == null && new[] { "tst", "uid", "src", "prio", "type", "year", "ff", "newtab", "search" }.Any(k => Request[k] != null))
        {
            int tab;
            lock (GARTATRO.User.Current().TabsLock)
            {
                Dictionary<int, DataRow> tabs = GARTATRO.User.Current().Tabs;
                tab = tabs.Count > 0 ? tabs.Keys.Max() + 1 : 1;
                tabs.Add(tab, Request["newtab"] != null ? HelpdeskActions2.AddSessionFilter(-10) : ff > 0 ? HelpdeskActions2.AddSessionFilter(ff)
                    : HelpdeskActions2.AddSessionFilter(-2, state, uid, Request["all"] == "1", src, prio, type, year, month, search: Request["search"] ?? ""));
            }
            Response.Redirect(General.PathPrefix() + "helpdesk/Tickets.aspx?fid=" + tab + (Request["newtab"] != null ? "&newtab=1" : ""));
        }
        // Tickets.js' sort, order and page (savetab), kept on the tab: its filter, and a saved filter's name, stay as they are
        int fid, sort, tabpage;
        DataRow fidtab;
        lock (GARTATRO.User.Current().TabsLock)
            if (int.TryParse(Request["fid"], out fid) && GARTATRO.User.Current().Tabs.TryGetValue(fid, out fidtab))
            {
                if (int.TryParse(Request["sort"], out sort)) fidtab["sort"] = sort;
                if (Request["order"] != null) fidtab["order"] = Request["order"];
                if (int.TryParse(Request["page"], out tabpage)) fidtab["page"] = tabpage;
            }
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        filterid = Master.filterid < 0 ? 0 : Master.filterid;
        tickets = HelpdeskActions.AllTickets(false, true, filterid);
        // the tab's pages
        if (!Master.filtertabs.ContainsKey(filterid) || tickets.Error) return;
        DataRow n = Master.filtertabs[filterid];
        int top, amount;
        int.TryParse(n["page"].ToString(), out page); int.TryParse(n["top"].ToString(), out top); int.TryParse(tickets.Emsg.Split(',')[0], out amount);
        pages = top > 0 ? (amount + top - 1) / top : 1;
    }

    // the tab's title; a new tab's is "0" (as the master shows it)
    public string TabTitle { get { string title = Master.filtertabs.ContainsKey(filterid) ? Master.filtertabs[filterid]["title"].ToString() : Tr.Do("Tickets"); return title == "0" ? Tr.Do("New tab") : title; } }

    // the tab's filter as Tickets.js posts it (HelpdeskActions2's refreshsessionfilter, addcustomfilter's "Save" field): its lists
    // as JSON, each item by its FilterType (a saved filter keeps its sources as 6), the shown columns joined with |
    public string FilterJson()
    {
        DataRow tab = Master.filtertabs[filterid];
        string[] names = { "statusfilters", "typefilters", "priorityfilters", "teamfilters", "sourcefilters", "clientfilters", "sourcefilters", "customfields" };
        var lists = names.Distinct().Concat(new[] { "agentfilters" }).ToDictionary(n => n, n => new Dictionary<string, string>());
        var shown = new List<string>();
        foreach (DataRow item in ((DataTable)tab["filters"]).Rows)
        {
            string[] id = item["itemid"].ToString().Split(new[] { "|||" }, StringSplitOptions.None);
            if (item["type"].ToString() == "8") // the columns the list shows: a field (1) of no FilterType shows none
                shown.AddRange(id[0].Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Where(c => c[0] != '1' || Enum.IsDefined(typeof(GARTATRO.Enums.FilterType), int.Parse(c.Substring(1)))));
            else lists[names[int.Parse(item["type"].ToString())]][id[0]] = id.Length > 1 ? id[1] : "0";
        }
        foreach (string agent in tab["agents"].ToString().Split(new[] { "//" }, StringSplitOptions.RemoveEmptyEntries)) lists["agentfilters"][agent] = "0";
        foreach (string client in tab["clients"].ToString().Split(new[] { "//" }, StringSplitOptions.RemoveEmptyEntries)) lists["clientfilters"][client] = "0";
        var filter = lists.ToDictionary(l => l.Key, l => Newtonsoft.Json.JsonConvert.SerializeObject(l.Value));
        foreach (string flag in new[] { "flagged", "assigned", "unassigned", "related", "slaovertime", "subscribed", "agentinit", "unanswered", "spam" })
            filter[flag == "spam" ? "isspam" : flag] = tab[flag].ToString() == "True" ? "1" : tab[flag].ToString() == "False" || tab[flag].ToString() == "" ? "0" : tab[flag].ToString();
        foreach (string date in new[] { "datefrom", "dateto" })
            filter[date] = tab[date] is DateTime ? ((DateTime)tab[date]).ToString(GARTATRO.User.Current().DateFormat, System.Globalization.CultureInfo.InvariantCulture) : "";
        foreach (string key in new[] { "search", "sort", "order", "top" }) filter[key] = tab[key].ToString();
        filter["customfieldsshown"] = string.Join("|", shown);
        filter["page"] = "1";
        return Newtonsoft.Json.JsonConvert.SerializeObject(filter);
    }
}
