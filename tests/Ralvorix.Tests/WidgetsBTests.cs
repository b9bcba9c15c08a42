using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The widgets of parts 005 and 028 (~/Widgets/*.aspx?TabControlID=n), each added to a tab of the admin's dashboard through
    /// AddTabs.aspx and WidgetHandler.ashx, on the running site.</summary>
    [Collection("site")]
    public class WidgetsBTests
    {
        readonly Site site;
        public WidgetsBTests(Site site) { this.site = site; }

        HttpClient admin;
        string tab;

        /// <summary>The admin signed in, with a new tab of its dashboard as the start page's "Add New Tab" makes it.</summary>
        HttpClient Admin()
        {
            admin = site.Admin();
            string form = site.Html(admin, "/AddTabs.aspx");
            tab = site.PostBack(admin, "/AddTabs.aspx", form, new Dictionary<string, string> { ["txtTabs"] = "Widgets B", ["chksm"] = Site.Checksum("Widgets B") })
                .Content.ReadAsStringAsync().Result.Trim();
            return admin;
        }

        /// <summary>The widget added to the tab as the dashboard's script adds it: its TabControlID.</summary>
        long Row(int controlID) =>
            long.Parse(site.Html(admin, "/WidgetHandler.ashx?MethodName=GetWidgets&ID=" + controlID + "&tabID=" + tab + "&column=1").Split('|')[0]);

        void RemoveTab()
        {
            if (tab != null) admin.PostAsync(site.Url("/RemoveTab.aspx"), new FormUrlEncodedContent(new Dictionary<string, string> { ["tabID"] = tab })).Wait();
        }

        static int Count(string html, string pattern)
        {
            var m = System.Text.RegularExpressions.Regex.Match(html, pattern);
            return m.Success ? int.Parse(m.Groups[1].Value) : 0;
        }

        string Widget(HttpClient browser, int controlID) =>
            site.Html(browser, (string)site.Scalar("SELECT [path] FROM tsysWebControls WHERE ControlID = " + controlID) + "?TabControlID=" + Row(controlID));

        [Fact]
        public void InventoryWidgetsCountTheActiveAssets()
        {
            site.Execute("INSERT INTO tblAssets (AssetName, Assettype, Scanserver, Username, Userdomain, Lastseen) VALUES ('wb-pc1', -1, 'wbscan', 'wbuser1', 'WBDOM', '2026-01-01 10:00:00'), ('wb-pc2', -1, 'wbscan', 'wbuser2', 'WBDOM', '2026-01-02 10:00:00'), ('wb-pc3', -1, 'wbscan', 'wbuser3', 'WBDOM', '2026-01-03 10:00:00')");
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State, Manufacturer, Model) SELECT AssetID, CASE AssetName WHEN 'wb-pc3' THEN 2 ELSE 1 END, 'WB Vendor', 'WB Model' FROM tblAssets WHERE AssetName LIKE 'wb-pc%'");
            site.Execute("INSERT INTO tblSoftwareUni (softwarename, softwarepublisher) VALUES ('WB Soft', 'WB Publisher')");
            site.Execute("INSERT INTO tblSoftware (assetid, softid, softwareversion) SELECT AssetID, (SELECT MAX(softid) FROM tblSoftwareUni), '1.0' FROM tblAssets WHERE AssetName LIKE 'wb-pc%'");
            try
            {
                var browser = Admin();
                // only the two active assets (state 1) count
                Assert.Matches(@"@publisher=WB\+Publisher[^>]*"">WB Publisher\s*</a></td>\s*<td align=""right"" class=""stippel"">2</td>", Widget(browser, 4));
                string models = Widget(browser, 16);
                Assert.Matches(@"@vendor=WB\+Vendor"">\s*WB Vendor\s*</a> <span class=""lg"">\(2\)</span>", models);
                Assert.Matches(@"@model=WB\+Model"">\s*WB Model\s*</a> <span class=""lg"">\(2\)</span>", models);
                Assert.Matches(@"@scanserver=wbscan"">wbscan</a>\s*</td>\s*<td align=""right"" width=""50"" >2 </td>", Widget(browser, 26));
                // the users last seen, the last first
                Assert.Matches(@"WBDOM\\wbuser3</a>[\s\S]*WBDOM\\wbuser2</a>[\s\S]*WBDOM\\wbuser1</a>", Widget(browser, 10));
            }
            finally
            {
                RemoveTab();
                site.Execute("DELETE FROM tblSoftware WHERE softid IN (SELECT softid FROM tblSoftwareUni WHERE softwarename = 'WB Soft')");
                site.Execute("DELETE FROM tblSoftwareUni WHERE softwarename = 'WB Soft'");
                site.Execute("DELETE FROM tblAssetCustom WHERE AssetID IN (SELECT AssetID FROM tblAssets WHERE AssetName LIKE 'wb-pc%')");
                site.Execute("DELETE FROM tblAssets WHERE AssetName LIKE 'wb-pc%'");
            }
        }

        [Fact]
        public void NoteKeepsItsTextInTheWidgetsState()
        {
            try
            {
                var browser = Admin();
                long id = Row(34);
                string path = "/Widgets/note.aspx?TabControlID=" + id;
                string form = site.Html(browser, path);
                Assert.Contains("action=\"" + path + "&amp;savestate=1\"", form);
                var saved = site.PostBack(browser, path + "&savestate=1", form, new Dictionary<string, string> { ["txtnote"] = "Call the vendor & order toner" });
                Assert.Equal(HttpStatusCode.OK, saved.StatusCode);
                Assert.Contains("<note>Call the vendor &amp; order toner</note>", (string)site.Scalar("SELECT State FROM tsysWebTabControls WHERE TabControlID = " + id));
                Assert.Contains(">\nCall the vendor &amp; order toner</textarea>", site.Html(browser, path).Replace("\r", ""));
            }
            finally
            {
                RemoveTab();
            }
        }

        [Fact]
        public void RalvorixNewsReadsTheFeedOfItsSettingAndRssSearchHandsBackTheChosenFeed()
        {
            try
            {
                var browser = Admin();
                long id = Row(14);
                Assert.Contains("url%3D'http%3a%2f%2fwww.newsvendor.example%2fblog-rss.aspx'", site.Html(browser, "/Widgets/Ralvorixnews.aspx?TabControlID=" + id)); // no setting: the vendor's feed
                // a feed served from this machine, named by the widget's setting, read through the feed service the script asks
                var listener = new HttpListener();
                var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                string feed = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
                probe.Stop();
                listener.Prefixes.Add(feed);
                listener.Start();
                listener.BeginGetContext(r =>
                {
                    var c = listener.EndGetContext(r);
                    byte[] rss = System.Text.Encoding.UTF8.GetBytes("<rss version=\"2.0\"><channel><title>WB News</title><item><title>WB story</title><link>http://127.0.0.1/wb</link></item></channel></rss>");
                    c.Response.OutputStream.Write(rss, 0, rss.Length);
                    c.Response.Close();
                }, null);
                try
                {
                    site.Execute("UPDATE tsysWebTabControls SET State = '<state><feedurl>" + feed + "</feedurl></state>' WHERE TabControlID = " + id);
                    string news = site.Html(browser, "/Widgets/Ralvorixnews.aspx?TabControlID=" + id);
                    string gurl = WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Match(news, "var gurl = \"([^\"]*)\"").Groups[1].Value);
                    Assert.Contains("url%3D'" + WebUtility.UrlEncode(feed).Replace("%3A", "%3a").Replace("%2F", "%2f") + "'%20limit%205", gurl);
                    Assert.Contains("\"item\":{\"title\":\"WB story\"", site.Html(browser, gurl));
                }
                finally
                {
                    listener.Close();
                }

                Assert.Contains("value=\"news\"", site.Html(browser, "/Widgets/RSS_search.aspx?s=news"));
                string chosen = site.PostBack(browser, "/Widgets/RSS_search.aspx", "<input type=\"hidden\" name=\"__VIEWSTATE\" value=\"\" />",
                    new Dictionary<string, string> { ["selectedrss"] = site.Url("/feed.xml") }).Content.ReadAsStringAsync().Result;
                Assert.Contains("\"Error\":false", chosen);
                Assert.Contains("\"AddedRows\":[[\"" + site.Url("/feed.xml") + "\"]]", chosen);
                string none = site.PostBack(browser, "/Widgets/RSS_search.aspx", "<input type=\"hidden\" name=\"__VIEWSTATE\" value=\"\" />",
                    new Dictionary<string, string> { ["selectedrss"] = "" }).Content.ReadAsStringAsync().Result;
                Assert.Contains("\"Error\":true", none);
            }
            finally
            {
                RemoveTab();
            }
        }

        [Fact]
        public void EventFilterShowsTheEventsOfItsFiltersAndTheReportWidgetsKeepTheirReports()
        {
            site.Execute("INSERT INTO tblAssets (AssetName, Assettype) VALUES ('wb-ev1', -1)");
            site.Execute("INSERT INTO tblComputersystem (assetid, domainrole) SELECT AssetID, 1 FROM tblAssets WHERE AssetName = 'wb-ev1'");
            site.Execute("INSERT INTO tblNtlogSource (sourcename) VALUES ('WB Source'), ('WB Other')");
            site.Execute("INSERT INTO tblNtlogMessage ([message]) VALUES ('WB disk is full'), ('WB other message')");
            site.Execute("INSERT INTO tblNtlog (assetid, eventcode, eventtype, sourcenameid, messageid, timegenerated) SELECT tblAssets.AssetID, 7, 1, tblNtlogSource.sourcenameid, tblNtlogMessage.messageid, datetime('now', 'localtime', '-1 days') " +
                "FROM tblAssets, tblNtlogSource, tblNtlogMessage WHERE tblAssets.AssetName = 'wb-ev1' AND ((tblNtlogSource.sourcename = 'WB Source' AND tblNtlogMessage.[message] = 'WB disk is full') OR (tblNtlogSource.sourcename = 'WB Other' AND tblNtlogMessage.[message] = 'WB other message'))");
            long source = (long)site.Scalar("SELECT sourcenameid FROM tblNtlogSource WHERE sourcename = 'WB Source'");
            try
            {
                var browser = Admin();
                long id = Row(25);
                string path = "/Widgets/EventFilter.aspx?TabControlID=" + id;
                string form = site.Html(browser, path);
                // Add filter's template row is hidden by the stylesheet alone (tr.dummy), so that its copy, the class taken off, is shown
                Assert.Contains("<tr class=\"dummy\">", form);
                // the source filter (selector 5) equal (operator 1) to WB Source
                var saved = site.PostBack(browser, path + "&savestate=1", form, new Dictionary<string, string> { ["txttitle"] = "WB events", ["txtdays"] = "7",
                    ["txttop"] = "50", ["txtheight"] = "300", ["nrFilters"] = "1", ["selec1"] = "5", ["oper1"] = "1", ["filter1"] = source.ToString() });
                Assert.Equal(HttpStatusCode.OK, saved.StatusCode);
                Assert.Contains("<selector>5</selector>", (string)site.Scalar("SELECT State FROM tsysWebTabControls WHERE TabControlID = " + id));
                string events = site.Html(browser, path);
                Assert.Contains("text(\" WB events\")", events);
                Assert.Matches(@"wb-ev1</a> - WB Source\s*</div>[\s\S]*title=""WB disk is full""", events);
                Assert.DoesNotContain("WB other message", events);

                // one report: the report chosen is kept, its rows come from ReportJson.aspx
                site.Execute("INSERT INTO tsysreports (Reportquery, Reporttitle) VALUES ('wbreport', 'WB Report')");
                string report = "wbreport";
                long one = Row(20);
                string onePath = "/Widgets/onereport.aspx?TabControlID=" + one;
                site.PostBack(browser, onePath + "&savestate=1", site.Html(browser, onePath), new Dictionary<string, string> { ["report"] = report, ["txtheight"] = "250", ["txtTop"] = "10" });
                Assert.Contains("<report>" + report + "</report>", (string)site.Scalar("SELECT State FROM tsysWebTabControls WHERE TabControlID = " + one));
                Assert.Contains("ReportJson.aspx?det=" + report + "&top=10&page=1", site.Html(browser, onePath));

                // the totals of a report page's reports (DashBoard.aspx's script asks widgetactions.aspx)
                site.Execute("INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES ('wbreport', 'WB Report', 'SELECT AssetID FROM tblAssets WHERE AssetName = ''wb-ev1''')");
                site.Execute("INSERT INTO tsyspages ([image], pagename) VALUES ('page.png', 'WB page')");
                long page = (long)site.Scalar("SELECT MAX(pageid) FROM tsyspages");
                site.Execute("INSERT INTO tsysreportpages (homepagequery, pageid, priority, showcolor, sortorder) VALUES ('wbreport', " + page + ", 2, 1, 1)");
                Assert.Contains("\"AddedRows\":[[\"wbreport\",\"1\",\"WB Report\",\"2\",", site.Html(browser, "/Widgets/widgetactions.aspx?action=getreporttotal&page=" + page));
            }
            finally
            {
                RemoveTab();
                site.Execute("DELETE FROM tblNtlog WHERE sourcenameid IN (SELECT sourcenameid FROM tblNtlogSource WHERE sourcename LIKE 'WB %')");
                site.Execute("DELETE FROM tblNtlogMessage WHERE [message] LIKE 'WB %'");
                site.Execute("DELETE FROM tblNtlogSource WHERE sourcename LIKE 'WB %'");
                site.Execute("DELETE FROM tblComputersystem WHERE assetid IN (SELECT AssetID FROM tblAssets WHERE AssetName = 'wb-ev1')");
                site.Execute("DELETE FROM tblAssets WHERE AssetName = 'wb-ev1'");
                site.Execute("DELETE FROM tsysreportpages WHERE homepagequery = 'wbreport'");
                site.Execute("DELETE FROM tsyspages WHERE pagename = 'WB page'");
                site.Execute("DELETE FROM tsysDBObjects WHERE DBobjName = 'wbreport'");
                site.Execute("DELETE FROM tsysreports WHERE Reportquery = 'wbreport'");
            }
        }

        [Fact]
        public void HelpdeskWidgetsSendAUserThatIsNoAgentAway()
        {
            try
            {
                var browser = Admin();
                foreach (int control in new[] { 39, 153, 36 })
                {
                    var answer = site.Get(browser, (string)site.Scalar("SELECT [path] FROM tsysWebControls WHERE ControlID = " + control) + "?TabControlID=" + Row(control));
                    Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
                    Assert.Contains("noaccess.aspx?failed=1&permission=Agent", answer.Headers.Location.ToString());
                }
            }
            finally
            {
                RemoveTab();
            }
        }

        [Fact]
        public void HelpdeskWidgetsCountTheTicketsOfTheAgentsTeams()
        {
            Admin();
            // the helpdesk's first run makes the admin an agent of the teams
            TicketTransferTests.MakeAdminAnAgent(site, admin);
            try
            {
                long team = (long)site.Scalar("SELECT MIN(teamid) FROM htblagentteam WHERE agentid = (SELECT agentid FROM htblagents WHERE userid = 1)");
                var agent = site.Admin();
                agent.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0"); // the states' style reads the browser's name
                long id = Row(39);
                string path = "/Widgets/StateSummary.aspx?TabControlID=" + id;
                // other tests' tickets may stand: the counts grow by the tickets made here
                string before = site.Html(agent, path), ticketsPath = "/Widgets/Tickets.aspx?TabControlID=" + Row(32), gaugePath = "/Widgets/Gauge.aspx?TabControlID=" + Row(153);
                string ticketsBefore = site.Html(agent, ticketsPath), gaugeBefore = site.Html(agent, gaugePath);
                site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, agentid, sourceid, spam, slaname, resolvecalc, slainitial) VALUES " +
                    "('wb ticket late', 2, 2, 1, 1, (SELECT agentid FROM htblagents WHERE userid = 1), 1, 0, 'WB SLA', 0, datetime('now', 'localtime', '-1 days')), " +
                    "('wb ticket in time', 3, 3, 1, 1, NULL, 1, 0, 'WB SLA', 0, datetime('now', 'localtime', '+2 days'))");
                site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid) VALUES ('wb ticket without sla', 1, 4, 1, 1, 1)");
                site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, agentid, sourceid) VALUES ('wb ticket closed', 1, 1, 1, 1, (SELECT agentid FROM htblagents WHERE userid = 1), 1)");
                site.Execute("INSERT INTO htblticketteam (teamid, ticketid) SELECT " + team + ", ticketid FROM htblticket WHERE subject LIKE 'wb ticket%'");
                // the state summary: per agent (the default) the tickets per state, then saved per priority without the state Open
                string summary = site.Html(agent, path);
                Assert.Equal(Count(before, @"tst=3&uid=0"">(\d+)</a>") + 1, Count(summary, @"tst=3&uid=0"">(\d+)</a>"));
                Assert.Equal(Count(before, @"tsts=[0-9x]+"">(\d+)</a>") + 4, Count(summary, @"tsts=[0-9x]+"">(\d+)</a>"));
                var saved = site.PostBack(agent, path + "&savestate=1", summary, new Dictionary<string, string> { ["report"] = "2", ["excludestates"] = "2" });
                Assert.Equal(HttpStatusCode.OK, saved.StatusCode);
                Assert.Contains("<report>2</report>", (string)site.Scalar("SELECT State FROM tsysWebTabControls WHERE TabControlID = " + id));
                string perPriority = site.Html(agent, path);
                Assert.Contains("State by Ticket Priority", perPriority);
                Assert.Contains("prio=3\">High</a>", perPriority);
                Assert.DoesNotContain("tst=2&", perPriority); // the state Open is excluded

                // my teams' tickets per state
                string open = @"tst=2""[\s\S]*?Open</span>\s*<span[^>]*>(\d+)</span>";
                Assert.Equal(Count(ticketsBefore, open) + 1, Count(site.Html(agent, ticketsPath), open));
                // the ticket info meter: one more ticket assigned, two more open, one more past its SLA (none without an SLA)
                string gauge = site.Html(agent, gaugePath);
                Assert.Equal(Count(gaugeBefore, "Assigned: (\\d+)") + 1, Count(gauge, "Assigned: (\\d+)"));
                Assert.Equal(Count(gaugeBefore, "Open: (\\d+)") + 2, Count(gauge, "Open: (\\d+)"));
                Assert.Equal(Count(gaugeBefore, "SLA violated: (\\d+)") + 1, Count(gauge, "SLA violated: (\\d+)"));
                // its arrow turned by the share of the open (unassigned) tickets
                int assigned = Count(gauge, "Assigned: (\\d+)"), unassigned = Count(gauge, "Open: (\\d+)");
                Assert.Contains("rotate($(\".coaClass\"), '" + 180.0 / (assigned + unassigned) * unassigned + "');", gauge);
                // the unresolved tickets: only the one past its SLA
                string unresolved = Widget(agent, 36);
                Assert.Contains("wb ticket late", unresolved);
                Assert.DoesNotContain("wb ticket in time", unresolved);
                // saved to show the initial responses needed only, its height left empty: a resolution past its SLA is not listed
                site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam, slaname, resolvecalc, slaresolved) VALUES " +
                    "('wb ticket resolution late', 2, 2, 1, 1, 1, 0, 'WB SLA', 1, datetime('now', 'localtime', '-1 days'))");
                site.Execute("INSERT INTO htblticketteam (teamid, ticketid) SELECT " + team + ", MAX(ticketid) FROM htblticket");
                string unresolvedPath = "/Widgets/Unresolved.aspx?TabControlID=" + Row(36);
                Assert.Equal(HttpStatusCode.OK, site.PostBack(agent, unresolvedPath + "&savestate=1", site.Html(agent, unresolvedPath), new Dictionary<string, string> { ["initial"] = "on", ["slawidgetheight"] = "" }).StatusCode);
                unresolved = site.Html(agent, unresolvedPath);
                Assert.Contains("wb ticket late", unresolved);
                Assert.DoesNotContain("wb ticket resolution late", unresolved);
                Assert.Contains("helpdesk/NewTicket.aspx?tid=-5", Widget(agent, 152));

                // the agent tracker: the agent's closed tickets of today per type, with the data table
                long tracker = Row(154);
                string trackerPath = "/Widgets/AgentTracker.aspx?TabControlID=" + tracker;
                string trackerForm = site.Html(agent, trackerPath);
                Assert.Contains("<option selected=\"selected\" value=\"1\">", trackerForm); // the agent's own user
                var trackerState = new Dictionary<string, string> { ["selectteams"] = "0", ["selectagent"] = "1",
                    ["selectagent2"] = "0", ["selectreport"] = "2", ["txtrange1"] = "-1", ["txtrange2"] = "-1", ["rangeTypeAT"] = "0", ["rangeselect"] = "2",
                    ["charttype"] = "Pie", ["chkdatatable"] = "on", ["drplegendposition"] = "ne", ["chkagentdata"] = "on" };
                site.PostBack(agent, trackerPath + "&savestate=1", trackerForm, trackerState);
                string tracked = site.Html(agent, trackerPath);
                Assert.Contains("text('Closed tickets per type (' +", tracked);
                Assert.Contains("var data = [[[\"General\",1]]];", tracked);
                Assert.Matches(@"<th>Ticket type</th>[\s\S]*<td>General</td>\s*<td>1</td>", tracked);
                // the types of more than 0 closed tickets, the range's second box left empty
                trackerState["txtrange1"] = "0";
                trackerState["txtrange2"] = "";
                site.PostBack(agent, trackerPath + "&savestate=1", trackerForm, trackerState);
                Assert.Contains("var data = [[[\"General\",1]]];", site.Html(agent, trackerPath));

                // the time chart: the tickets created per day of the last 30 days, today's the last
                long chart = Row(155);
                string chartPath = "/Widgets/TimeChart.aspx?TabControlID=" + chart;
                Assert.Contains("Please select a report to show.", site.Html(agent, chartPath));
                site.PostBack(agent, chartPath + "&savestate=1", "<input type=\"hidden\" name=\"__VIEWSTATE\" value=\"\" />", new Dictionary<string, string> {
                    ["report"] = "web50timechartHDtickets", ["charttype"] = "Column", ["txtheight"] = "auto", ["standardTimeRange"] = "7", ["chkShowlegend"] = "on", ["drplegendposition"] = "ne" });
                long today = (long)site.Scalar("SELECT COUNT(*) FROM htblticket WHERE spam <> 1 AND date([date]) = date('now', 'localtime')");
                string timechart = site.Html(agent, chartPath);
                Assert.Contains("TimeChart: Tickets created", timechart);
                Assert.Matches(@"\$\.jqplot\('timeChart" + chart + @"', \[\[(\d+,){29}" + today + @"\]\]", timechart);
                // the last 24 hours per hour and the last 12 months per month: this hour's and this month's tickets in the last bar
                foreach (var range in new[] { new[] { "1", "23", "%Y-%m-%d %H" }, new[] { "9", "11", "%Y-%m" } })
                {
                    site.PostBack(agent, chartPath + "&savestate=1", "<input type=\"hidden\" name=\"__VIEWSTATE\" value=\"\" />", new Dictionary<string, string> {
                        ["report"] = "web50timechartHDtickets", ["charttype"] = "Column", ["txtheight"] = "auto", ["standardTimeRange"] = range[0], ["chkShowlegend"] = "on", ["drplegendposition"] = "ne" });
                    long now = (long)site.Scalar("SELECT COUNT(*) FROM htblticket WHERE spam <> 1 AND strftime('" + range[2] + "', [date]) = strftime('" + range[2] + "', 'now', 'localtime')");
                    Assert.Matches(@"\$\.jqplot\('timeChart" + chart + @"', \[\[(\d+,){" + range[1] + "}" + now + @"\]\]", site.Html(agent, chartPath));
                }

                // the helpdesk report: a report of the helpdesk's reports kept, its rows from ReportJson.aspx
                long hdreport = Row(37);
                string hdreportPath = "/Widgets/HelpdeskReport.aspx?TabControlID=" + hdreport;
                string hdreportForm = site.Html(agent, hdreportPath);
                Assert.Contains(">My teammates</option>", hdreportForm);
                site.PostBack(agent, hdreportPath + "&savestate=1", hdreportForm, new Dictionary<string, string> { ["report"] = "1", ["txtheight"] = "200", ["txtTop"] = "25" });
                Assert.Contains("<report>1</report>", (string)site.Scalar("SELECT State FROM tsysWebTabControls WHERE TabControlID = " + hdreport));
                Assert.Contains("ReportJson.aspx?hd=1&det=1&top=25&HDReportWidget=true&page=1", site.Html(agent, hdreportPath));

                // the active users: the helpdesk users, no agents, whose account is signed in now
                site.Execute("INSERT INTO htblusers (username, userdomain, name) VALUES ('Unauthenticated', '..', 'WB Client')");
                Assert.Contains("WB Client</span>", Widget(agent, 151));
            }
            finally
            {
                RemoveTab();
                site.Execute("DELETE FROM htblticketteam WHERE ticketid IN (SELECT ticketid FROM htblticket WHERE subject LIKE 'wb ticket%')");
                site.Execute("DELETE FROM htblticket WHERE subject LIKE 'wb ticket%'");
                site.Execute("DELETE FROM htblusers WHERE name = 'WB Client'");
                TicketTransferTests.Unmake(site);
            }
        }

        [Fact]
        public void GaugeOfAnAgentWhoSeesNoTicketsTurnsItsArrowsByNothing()
        {
            const string actions = "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx";
            Admin();
            site.PostBack(admin, actions + "?action=addteam", "", new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["teamname"] = "WB lone", ["color"] = "#aabbcc", ["chksm"] = Site.Checksum("WB lone") });
            long team = (long)site.Scalar("SELECT teamid FROM htblteams WHERE teamname = 'WB lone'");
            var eva = site.SignIn("eva", "eva-pass");
            long uid = (long)site.Scalar("SELECT userid FROM htblusers WHERE username = 'eva'");
            try
            {
                // eva, the agent of the helpdesk's first run, then of a team of her own without tickets and with no role (not all tickets)
                TicketTransferTests.MakeAdminAnAgent(site, eva, uid.ToString());
                site.PostBack(admin, actions + "?action=changeteams&id=" + uid, "", new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["teams"] = team.ToString(), ["leaders"] = "" });
                site.PostBack(admin, actions + "?action=changeuserrole&userid=" + uid + "&permissionselect=0", "", new Dictionary<string, string>());
                string gauge = site.Html(site.SignIn("eva", "eva-pass"), "/Widgets/Gauge.aspx?TabControlID=" + Row(153));
                Assert.Contains("Assigned: 0", gauge);
                Assert.Contains("rotate($(\".coaClass\"), '0');", gauge);
                Assert.Contains("rotate($(\".coaChartTwoClass\"), '0');", gauge);
            }
            finally
            {
                RemoveTab();
                TicketTransferTests.Unmake(site);
                site.PostBack(site.Admin(), actions + "?action=delteam&teamid=" + team, "", new Dictionary<string, string>());
            }
        }
    }
}
