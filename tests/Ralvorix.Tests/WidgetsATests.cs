using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The widgets of part 004 (~/Widgets/*.aspx?TabControlID=n), each added to a tab of the admin's dashboard through
    /// AddTabs.aspx and WidgetHandler.ashx, and the widgets' configuration ~/configuration/Widgets/, on the running site.</summary>
    [Collection("site")]
    public class WidgetsATests
    {
        readonly Site site;
        public WidgetsATests(Site site) { this.site = site; }

        string Text(HttpClient browser, string path) => site.Html(browser, path);

        /// <summary>A new tab of the admin's dashboard, as the start page's "Add New Tab" makes it.</summary>
        string Tab(HttpClient browser)
        {
            string form = Text(browser, "/AddTabs.aspx");
            return site.PostBack(browser, "/AddTabs.aspx", form, new Dictionary<string, string> { ["txtTabs"] = "Widgets A", ["chksm"] = Site.Checksum("Widgets A") })
                .Content.ReadAsStringAsync().Result.Trim();
        }

        /// <summary>The widget's page, on the tab (the widget added as the dashboard's script adds it).</summary>
        string Widget(HttpClient browser, string tab, int controlID, out string path)
        {
            string id = Text(browser, "/WidgetHandler.ashx?MethodName=GetWidgets&ID=" + controlID + "&tabID=" + tab + "&column=1").Split('|')[0];
            path = site.Scalar("SELECT [path] FROM tsysWebControls WHERE ControlID = " + controlID) + "?TabControlID=" + id;
            return Text(browser, path);
        }

        void RemoveTab(HttpClient browser, string tab) =>
            browser.PostAsync(site.Url("/RemoveTab.aspx"), new FormUrlEncodedContent(new Dictionary<string, string> { ["tabID"] = tab })).Wait();

        [Fact]
        public void AllReportsListsTheReportsAndItsSettingsLeaveOutTheEmptyOnes()
        {
            site.Execute("INSERT INTO tsysreports (Reportquery, Reporttitle, Total) VALUES ('wa_full', 'WA Servers', 3), ('wa_empty', 'WA Nothing', 0)");
            var browser = site.Admin();
            string tab = Tab(browser);
            try
            {
                string form = Widget(browser, tab, 9, out string path);
                Assert.Contains("det=wa_full&amp;title=WA+Servers\">WA Servers</a></td>\n            <td align=\"right\">3</td>", form);
                Assert.Contains("WA Nothing", form);

                var saved = site.PostBack(browser, path + "&savestate=1", form, new Dictionary<string, string> { ["allReportsHeight"] = "220" });
                string shown = saved.Content.ReadAsStringAsync().Result;
                Assert.Contains("height: 220px;", shown);
                Assert.DoesNotContain("WA Nothing", shown); // "show empty reports" unchecked
                Assert.Contains("WA Servers", Text(browser, path));
                saved = site.PostBack(browser, path + "&savestate=1", form, new Dictionary<string, string> { ["allReportsHeight"] = "tall", ["allReportsNoEmpty"] = "on" });
                Assert.Contains("height: 150px;", saved.Content.ReadAsStringAsync().Result); // no number: the default height
            }
            finally
            {
                RemoveTab(browser, tab);
                site.Execute("DELETE FROM tsysreports WHERE Reportquery LIKE 'wa_%'");
            }
        }

        [Fact]
        public void OverviewsCountTheActiveAssetsOfEachOUAndLocation()
        {
            site.Execute("INSERT INTO tsysIPLocations (LocationID, IPLocation) VALUES (914, 'WA Office')");
            site.Execute("INSERT INTO tblAssets (AssetName, Assettype, [Domain], IPAddress, LocationID) VALUES ('wa-pc1', -1, 'wadom', '10.9.0.5', 914), " +
                "('wa-pc2', -1, 'wadom', '10.9.0.6', 914), ('wa-pc3', -1, 'wadom', '10.8.0.1', -1), ('wa-pc4', -1, 'wadom', '10.9.0.7', 914)");
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) SELECT AssetID, CASE AssetName WHEN 'wa-pc4' THEN 2 ELSE 1 END FROM tblAssets WHERE AssetName LIKE 'wa-pc%'");
            site.Execute("INSERT INTO tblADComputers (AssetID, OU) SELECT AssetID, CASE AssetName WHEN 'wa-pc3' THEN 'OU=Servers,DC=wadom,DC=local' " +
                "ELSE 'OU=Sales,OU=Servers,DC=wadom,DC=local' END FROM tblAssets WHERE AssetName LIKE 'wa-pc%'");
            var browser = site.Admin();
            string tab = Tab(browser);
            try
            {
                string ous = Widget(browser, tab, 2, out _);
                Assert.Matches(@"@domain=wadom"">\s*wadom\s*</a><span class=""lg"">\(3\)</span>", ous);
                // Servers holds Sales, the last branch drawn as the tree's end
                Assert.Matches(@"title=Computers in OU Servers&amp;@ou=OU%3dServers%2cDC%3dwadom%2cDC%3dlocal"">Servers</a> <span class=""lg"">\(1\)</span>" +
                    @"<div style=""display: none; margin-left: 16px;""><img src=""/images/ar3.gif""[^>]*> <a [^>]*>Sales</a> <span class=""lg"">\(2\)</span></div></div>", ous);

                string locations = Widget(browser, tab, 18, out _);
                Assert.Contains("title=IP Location Undefined&amp;@iplocation=\">Undefined</a>", locations);
                Assert.Matches(@">WA Office</a>\s*</td>\s*<td align=""right"" width=""50"" >2 </td>", locations);
            }
            finally
            {
                RemoveTab(browser, tab);
                site.Execute("DELETE FROM tblADComputers WHERE AssetID IN (SELECT AssetID FROM tblAssets WHERE AssetName LIKE 'wa-pc%')");
                site.Execute("DELETE FROM tblAssetCustom WHERE AssetID IN (SELECT AssetID FROM tblAssets WHERE AssetName LIKE 'wa-pc%')");
                site.Execute("DELETE FROM tblAssets WHERE AssetName LIKE 'wa-pc%'");
                site.Execute("DELETE FROM tsysIPLocations WHERE LocationID = 914");
            }
        }

        [Fact]
        public void SiteWidgetSavesItsAddressAndRefusesAScriptAddress()
        {
            var browser = site.Admin();
            string tab = Tab(browser);
            try
            {
                string form = Widget(browser, tab, 47, out string path);
                Assert.Contains("src=\"http://www.intranet.example\"", form);
                site.PostBack(browser, path + "&savestate=1", form, new Dictionary<string, string>
                    { ["siteURL"] = "http://intranet.example.test/news", ["siteHeight"] = "20", ["siteTitle"] = "WA Intranet" });
                string shown = Text(browser, path);
                Assert.Contains("<iframe class=\"loadingBG\" id=\"frame" + path.Split('=')[1] + "\" src=\"http://intranet.example.test/news\"", shown);
                Assert.Contains(".text(\"WA Intranet\")", shown);
                Assert.Contains("style=\"height:50px;\"", shown); // 50 pixels at least

                site.PostBack(browser, path + "&savestate=1", form, new Dictionary<string, string> { ["siteURL"] = "javascript:alert(1)", ["siteHeight"] = "300" });
                Assert.Contains("src=\"\"", Text(browser, path));
            }
            finally
            {
                RemoveTab(browser, tab);
            }
        }

        /// <summary>A feed served from this machine: the RSS it answers, and how often it was asked.</summary>
        sealed class Feed : IDisposable
        {
            readonly HttpListener listener = new HttpListener();
            public readonly string Url;
            public int Asked;

            public Feed(string title, params string[] items)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/feed.xml";
                var rss = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><rss version=\"2.0\"><channel><title>" + title + "</title><link>http://127.0.0.1/</link>");
                foreach (string item in items) rss.Append("<item><title>" + item + "</title><link>http://127.0.0.1/" + item.Length + "</link><description>" + item + "</description></item>");
                byte[] body = Encoding.UTF8.GetBytes(rss.Append("</channel></rss>").ToString());
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                new Thread(() =>
                {
                    while (true)
                    {
                        HttpListenerContext c;
                        try { c = listener.GetContext(); } catch { return; }
                        Interlocked.Increment(ref Asked);
                        c.Response.ContentType = "application/rss+xml";
                        c.Response.OutputStream.Write(body, 0, body.Length);
                        c.Response.Close();
                    }
                }) { IsBackground = true }.Start();
            }

            public void Dispose() => listener.Close();
        }

        /// <summary>What the widget's script asks for the feed (the address it writes into gurl), as the browser asks it.</summary>
        string FeedJson(HttpClient browser, string widget) =>
            Text(browser, WebUtility.HtmlDecode(Regex.Match(widget, "var gurl = \"([^\"]*)\"").Groups[1].Value));

        [Fact]
        public void RssWidgetReadsTheFeedItsSettingsName()
        {
            var browser = site.Admin();
            string tab = Tab(browser);
            using (var feed = new Feed("WA News", "First story", "Second story"))
            {
                try
                {
                    string form = Widget(browser, tab, 46, out string path);
                    var saved = site.PostBack(browser, path + "&savestate=1", form, new Dictionary<string, string>
                        { ["FeedUrl"] = feed.Url, ["FeedCount"] = "5", ["layout"] = "2", ["refresh"] = "30" });
                    Assert.Equal(HttpStatusCode.OK, saved.StatusCode);
                    Assert.Contains("<feedurl>" + feed.Url + "</feedurl>", (string)site.Scalar("SELECT State FROM tsysWebTabControls WHERE TabControlID = " + path.Split('=')[1]));

                    string shown = Text(browser, path);
                    Assert.Contains("value=\"" + feed.Url + "\"", shown);
                    Assert.Contains("if (cnt > 5)", shown);
                    FeedJson(browser, shown);
                    Assert.Equal(1, feed.Asked);
                }
                finally
                {
                    RemoveTab(browser, tab);
                }
            }
        }

        [Fact]
        public void RssWidgetsRefreshTimerHasItsPlaceInTheDashboardsScript()
        {
            var browser = site.Admin();
            string tab = Tab(browser);
            try
            {
                // the widget's own script keeps its timer in window.WidgetIntervals, which the dashboard's script (linked by the page) holds
                string widget = Widget(browser, tab, 46, out string path), id = path.Split('=')[1];
                Assert.Contains("window.WidgetIntervals[\"" + id + "\"] = setInterval(Getdata" + id + ", refresh);", widget);
                Assert.Contains("/js/TabsV.min.js", Text(browser, "/Default.aspx?tabID=" + tab));
                Assert.Contains("var WidgetIntervals = {};", Text(browser, "/js/TabsV.min.js"));
            }
            finally
            {
                RemoveTab(browser, tab);
            }
        }

        [Fact]
        public void RssWidgetsItemsAreDecodedByTheMainMastersGeneralScript()
        {
            var browser = site.Admin();
            string tab = Tab(browser);
            try
            {
                // the widget's script lists the feed's title and items through htmlDecode, which the general script defines (it stopped at
                // "htmlDecode is not defined", the box left empty)
                string widget = Widget(browser, tab, 46, out string path);
                Assert.Contains("var widgettitle = htmlDecode(feeds.title);", widget);
                Assert.Contains("/js/lansweeper.js.aspx?", Text(browser, "/Default.aspx?tabID=" + tab));
                Assert.Contains("function htmlDecode(value) {", Text(browser, "/js/lansweeper.js.aspx"));
            }
            finally
            {
                RemoveTab(browser, tab);
            }
        }

        [Fact]
        public void RssWidgetsFirstImageLayoutShowsTheFirstImageOfEachItemsDescription()
        {
            var browser = site.Admin();
            string tab = Tab(browser);
            using (var feed = new Feed("WA Pictures", "&lt;p&gt;Lab &lt;img src=\"http://127.0.0.1/one.png\"/&gt; &lt;img src=\"http://127.0.0.1/two.png\"/&gt;&lt;/p&gt;", "No picture"))
            {
                try
                {
                    string form = Widget(browser, tab, 46, out string path), id = path.Split('=')[1];
                    site.PostBack(browser, path + "&savestate=1", form, new Dictionary<string, string> { ["FeedUrl"] = feed.Url, ["FeedCount"] = "5", ["layout"] = "4", ["refresh"] = "30" });
                    string widget = Text(browser, path);
                    // the widget's Getdata run on the feed that yql.ashx answers, with the jQuery calls it makes (the box's html kept) and the general
                    // script's htmlDecode of a text that holds no entity
                    var js = new Jint.Engine();
                    js.SetValue("answer", FeedJson(browser, widget));
                    js.Execute("var shown = {}; function $(s) { return { html: function (h) { shown[s] = h; }, append: function (h) { shown[s] = h; }, text: function (h) { shown[s] = h; } }; }" +
                        "$.ajaxSetup = function () {}; $.getJSON = function (url, callback) { callback(JSON.parse(answer)); }; function htmlDecode(v) { return v == null ? '' : String(v); }");
                    js.Execute(Regex.Match(widget, "function Getdata" + id + "\\(\\) \\{[\\s\\S]*?(?=</script>)").Value + "Getdata" + id + "();");
                    string box = js.Evaluate("shown['#RSSfeed" + id + "']").ToString();
                    Assert.Contains("<img src='http://127.0.0.1/one.png' width='24' height='24' border='0'>", box);
                    Assert.DoesNotContain("two.png", box);
                    Assert.Contains("<td valign='top' width='1%'></td><td valign='top'><b><a target='_blank' href='http://127.0.0.1/10' title='No picture'>", box);
                }
                finally
                {
                    RemoveTab(browser, tab);
                }
            }
        }

        [Fact]
        public void RssWidgetsRefreshThatIsNoNumberIsRefusedByItsForm()
        {
            var browser = site.Admin();
            string tab = Tab(browser);
            try
            {
                // the server fails at int.Parse on a refresh that is no number (500): the dashboard's script sends a widget's settings only
                // once they pass their form's checks, the refresh's "number required"
                string form = Widget(browser, tab, 46, out string path);
                Assert.Contains("id=\"refresh\" class=\"number required\"", form);
                Assert.Equal(HttpStatusCode.InternalServerError, site.PostBack(browser, path + "&savestate=1", form, new Dictionary<string, string>
                    { ["FeedUrl"] = "http://127.0.0.1/feed.xml", ["FeedCount"] = "5", ["layout"] = "1", ["refresh"] = "abc" }).StatusCode);
                Assert.Contains("beforeSubmit: function (fields, form) { return form.valid(); }", Text(browser, "/js/TabsV.min.js"));
            }
            finally
            {
                RemoveTab(browser, tab);
            }
        }

        [Fact]
        public void SecurityAdvisoryReadsTheFeedOfItsSetting()
        {
            var browser = site.Admin();
            string tab = Tab(browser);
            using (var feed = new Feed("WA Advisories", "Advisory 1"))
            {
                try
                {
                    string shown = Widget(browser, tab, 24, out string path);
                    Assert.Contains("url%3D'http%3a%2f%2ftechnet.microsoft.com%2fen-us%2fsecurity%2frss%2fadvisory'", shown); // no setting: the vendor's feed
                    site.Execute("UPDATE tsysWebTabControls SET State = '<state><feedurl>" + feed.Url + "</feedurl></state>' WHERE TabControlID = " + path.Split('=')[1]);
                    FeedJson(browser, Text(browser, path));
                    Assert.Equal(1, feed.Asked);
                }
                finally
                {
                    RemoveTab(browser, tab);
                }
            }
        }

        [Fact]
        public void HelpdeskWidgetsAreForAgentsAndCountTheirTickets()
        {
            var browser = site.Admin();
            string tab = Tab(browser);
            // a priority id no ticket holds (another test's ticket may keep the id of a priority it deleted)
            site.Execute("INSERT INTO htblpriorities (priority, [name], color, sortorder) SELECT MAX(id) + 1, 'WA priority', '#123456', 99 FROM (SELECT MAX(priority) AS id FROM htblpriorities UNION SELECT MAX(priority) FROM htblticket)");
            long prio = (long)site.Scalar("SELECT MAX(priority) FROM htblpriorities");
            site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, agentid, sourceid, spam, flagged, flaggeddate) VALUES " +
                "('WA soon', " + prio + ", 2, 1, 1, 1, 1, 0, 1, datetime('now', 'localtime', '+2 days')), ('WA overdue', " + prio + ", 2, 1, 1, NULL, 1, 0, 1, datetime('now', 'localtime', '-3 days')), " +
                "('WA dateless', " + prio + ", 2, 1, 1, 1, 1, 0, 1, '1900-01-01 00:00:00'), ('WA closed', " + prio + ", 1, 1, 1, 1, 1, 0, 1, datetime('now', 'localtime', '-3 days'))");
            try
            {
                string monthly = Text(browser, "/WidgetHandler.ashx?MethodName=GetWidgets&ID=44&tabID=" + tab + "&column=1").Split('|')[0];
                var refused = site.Get(browser, "/Widgets/MonthlyTickets.aspx?TabControlID=" + monthly);
                Assert.Equal(HttpStatusCode.Found, refused.StatusCode);
                Assert.Equal("/noaccess.aspx?failed=1&permission=Agent", refused.Headers.Location.ToString());

                // the helpdesk's first run makes the signed-in admin an agent (of the team it creates)
                TicketTransferTests.MakeAdminAnAgent(site, browser);
                site.Execute("INSERT INTO htblticketteam (teamid, ticketid) SELECT (SELECT MIN(teamid) FROM htblagentteam), ticketid FROM htblticket WHERE subject LIKE 'WA %'");
                site.Execute("UPDATE htblticket SET agentid = (SELECT agentid FROM htblagents WHERE userid = 1) WHERE subject IN ('WA soon', 'WA dateless', 'WA closed')");
                var agent = site.Admin();

                string path = "/Widgets/MonthlyTickets.aspx?TabControlID=" + monthly;
                string page = Text(agent, path);
                Assert.Contains("No data to display", page); // the first year, 2014, by default
                site.PostBack(agent, path + "&savestate=1", page, new Dictionary<string, string> { ["monthwidgettype"] = "2", ["monthwidgetyear"] = DateTime.Now.Year.ToString() });
                page = Text(agent, path);
                Assert.Contains("Monthly ticket priority overview - " + DateTime.Now.Year, page);
                Assert.Matches(@"href=""/helpdesk/Tickets.aspx\?prio=" + prio + "&year=" + DateTime.Now.Year + @""">4</a>", page);
                // a ticket of the year's last day, in its afternoon, counts too
                site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam, flagged, [date]) VALUES ('WA last day', " + prio + ", 2, 1, 1, 1, 0, 0, '" + DateTime.Now.Year + "-12-31 15:00:00')");
                site.Execute("INSERT INTO htblticketteam (teamid, ticketid) SELECT (SELECT MIN(teamid) FROM htblagentteam), ticketid FROM htblticket WHERE subject = 'WA last day'");
                Assert.Matches(@"href=""/helpdesk/Tickets.aspx\?prio=" + prio + "&year=" + DateTime.Now.Year + @""">5</a>", Text(agent, path));

                string followups = Widget(agent, tab, 33, out path);
                Assert.Contains(".text(\"Team follow ups (3)\")", followups); // the closed ticket left out
                Assert.Matches(@"flag_blue.png"" alt=""""></td>\s*<td>\s*<b>#\d+: WA dateless</b>\s*</td>", followups);
                Assert.Matches(@"<b>#\d+: WA overdue</b>\s*<br/>\s*<span style=""color: #ff0000;"">-3 days</span>", followups);
                site.PostBack(agent, path + "&savestate=1", followups, new Dictionary<string, string> { ["whichfollowups"] = "2", ["followupheight"] = "300", ["show3"] = "on" });
                string mine = Text(agent, path);
                Assert.Contains(".text(\"My follow ups (1)\")", mine); // assigned to the agent, in the future
                Assert.Contains("WA soon", mine);
                // the height box left empty (its form asks only for a number) and no kind of follow up ticked: the widget shows none
                site.PostBack(agent, path + "&savestate=1", followups, new Dictionary<string, string> { ["whichfollowups"] = "2", ["followupheight"] = "" });
                Assert.Contains(".text(\"My follow ups (0)\")", Text(agent, path));
            }
            finally
            {
                RemoveTab(browser, tab);
                site.Execute("DELETE FROM htblticketteam WHERE ticketid IN (SELECT ticketid FROM htblticket WHERE subject LIKE 'WA %')");
                site.Execute("DELETE FROM htblticket WHERE subject LIKE 'WA %'");
                site.Execute("DELETE FROM htblpriorities WHERE [name] = 'WA priority'");
                TicketTransferTests.Unmake(site);
            }
        }

        [Fact]
        public void AdminAddsEditsAndDeletesACustomWidgetWithTheDialogsChecksum()
        {
            const string Actions = "/configuration/Widgets/WidgetActions.aspx";
            var browser = site.Admin();
            try
            {
                string dialog = Text(browser, Actions + "?action=addWidget");
                Assert.Contains("<option value=\"widget.png\">widget.png</option>", dialog); // the icons of /WidgetsCustom/images
                var fields = new Dictionary<string, string> { ["controlname"] = "WA clock", ["pagename"] = "clock.aspx", ["icon"] = "widget.png", ["Canedit"] = "on", ["chksm"] = "123" };
                site.PostBack(browser, Actions + "?action=addWidget", dialog, fields);
                Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysWebControls WHERE controlname = 'WA clock'")); // a forged checksum

                fields["chksm"] = Site.Checksum("WA clockclock.aspx");
                Assert.Contains("\"Error\":false", site.PostBack(browser, Actions + "?action=addWidget", dialog, fields).Content.ReadAsStringAsync().Result);
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysWebControls WHERE controlid >= 1000 AND controlname = 'WA clock' AND [path] = '/WidgetsCustom/clock.aspx' AND canedit = 1 AND isdefault = 0"));
                string page = Text(browser, "/configuration/Widgets/Default.aspx");
                Assert.Matches(@"<tr rel=""\d+"">\s*<td><img src=""/WidgetsCustom/images/widget.png"" alt=""""/></td>\s*<td><input type=""checkbox"" title=""Canedit"" checked='checked'/></td>" +
                    @"\s*<td><input type=""checkbox"" title=""NoHelpdesk"" /></td>\s*<td axis=""controlname"">WA clock</td>\s*<td axis=""path"">clock.aspx</td>", page);
                Assert.Contains("<tr><td>All reports</td><td>/Widgets/AllReports.aspx</td></tr>", page);

                long id = Convert.ToInt64(site.Scalar("SELECT controlid FROM tsysWebControls WHERE controlname = 'WA clock'"));
                Text(browser, Actions + "?action=widgettable&rid=" + id + "&controlname=WA+clock+2&path=clock2.aspx");
                Text(browser, Actions + "?action=CHKwidgettable&rid=" + id + "&NoHelpdesk=1");
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysWebControls WHERE controlid = " + id + " AND controlname = 'WA clock 2' AND [path] = '/WidgetsCustom/clock2.aspx' AND nohelpdesk = 1"));
                Text(browser, Actions + "?action=delwidgets&rid=" + id);
                Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysWebControls WHERE controlid = " + id));
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tblConfigLog WHERE description = 'Deleted custom widget: ''WA clock 2''. (Web widgets)'"));
            }
            finally
            {
                site.Execute("DELETE FROM tsysWebControls WHERE controlname LIKE 'WA clock%'");
            }
        }
    }
}
