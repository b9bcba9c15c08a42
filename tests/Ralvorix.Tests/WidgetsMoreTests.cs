using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>More of the start page's widget pages (~/Widgets/*.aspx?TabControlID=n), each on a row of the admin's dashboard, on the running site.</summary>
    [Collection("site")]
    public class WidgetsMoreTests
    {
        readonly Site site;
        public WidgetsMoreTests(Site site) { this.site = site; }


        /// <summary>The widget's page, on a new row of the admin's first tab that names the widget (catalogue tsysWebControls).</summary>
        string Widget(HttpClient browser, string page, int controlID)
        {
            site.Execute("INSERT INTO tsysWebTabControls (TabID, ControlID, RowID, ColumnID) SELECT MIN(TabID), " + controlID + ", 99, 1 FROM tsysWebTabs WHERE PageID = 1");
            long id = (long)site.Scalar("SELECT MAX(TabControlID) FROM tsysWebTabControls WHERE RowID = 99 AND ControlID = " + controlID);
            Assert.Equal(page, (string)site.Scalar("SELECT [path] FROM tsysWebControls WHERE ControlID = " + controlID));
            var answer = site.Get(browser, page + "?TabControlID=" + id);
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            return answer.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void OverviewWidgetsCountTheActiveAssets()
        {
            site.Execute("INSERT INTO tsysOS (oscode, osname, sortorder, [Image]) VALUES ('w2.1', 'W2 Test OS', 98, 'w2.png')");
            site.Execute("INSERT INTO tblAssets (AssetName, Assettype, OScode, SP, [Domain]) VALUES ('w2-pc1', -1, 'w2.1', 1, 'w2dom'), ('w2-pc2', -1, 'w2.1', 1, 'w2dom'), ('w2-pc3', -1, 'w2.1', 1, 'w2dom')");
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State, Manufacturer) SELECT AssetID, CASE AssetName WHEN 'w2-pc3' THEN 2 ELSE 1 END, 'W2 Vendor' FROM tblAssets WHERE AssetName LIKE 'w2-pc%'");
            site.Execute("INSERT INTO tblOperatingsystem (assetid, caption) SELECT AssetID, 'W2 Test OS' FROM tblAssets WHERE AssetName IN ('w2-pc1', 'w2-pc3')");
            site.Execute("INSERT INTO tblSystemEnclosure (AssetID, ChassisTypes) SELECT AssetID, 9 FROM tblAssets WHERE AssetName LIKE 'w2-pc%'");
            try
            {
                var browser = site.Admin();
                // only the two active assets (state 1) count; w2-pc2 has no operating system scanned
                Assert.Matches(@"@manufacturer=W2\+Vendor"">W2 Vendor</a></td>\s*<td align=""right"" width=""50"" >2</td>",
                    Widget(browser, "/Widgets/ManufacturerOverview.aspx", 5));
                Assert.Matches(@"@domain=w2dom"">\s*w2dom</a>\s*</td>\s*<td align=""right"">\s*1\s*</td>\s*<td align=""right"">\s*<span class=""rred"">\s*1</span>",
                    Widget(browser, "/Widgets/DomainOverview.aspx", 7));
                Assert.Contains("images/w2.png", Widget(browser, "/Widgets/WindowsOS.aspx", 19));
                Assert.Matches(@"W2 Test OS SP1 :</a> <b style=""float: right;"">\s*2</b>", Widget(browser, "/Widgets/WindowsOS.aspx", 19));
                Assert.Matches(@"title=Computers with chassis Laptop"">Laptop</a>\s*: <b>2</b>", Widget(browser, "/Widgets/ChassisOverview.aspx", 6));
            }
            finally
            {
                site.Execute("DELETE FROM tsysWebTabControls WHERE RowID = 99");
                site.Execute("DELETE FROM tblSystemEnclosure WHERE AssetID IN (SELECT AssetID FROM tblAssets WHERE AssetName LIKE 'w2-pc%')");
                site.Execute("DELETE FROM tblOperatingsystem WHERE AssetID IN (SELECT AssetID FROM tblAssets WHERE AssetName LIKE 'w2-pc%')");
                site.Execute("DELETE FROM tblAssetCustom WHERE AssetID IN (SELECT AssetID FROM tblAssets WHERE AssetName LIKE 'w2-pc%')");
                site.Execute("DELETE FROM tblAssets WHERE AssetName LIKE 'w2-pc%'");
                site.Execute("DELETE FROM tsysOS WHERE oscode = 'w2.1'");
            }
        }

        [Fact]
        public void EventSummarySavesItsSettingsAndCountsTheirEvents()
        {
            site.Execute("INSERT INTO tblAssets (AssetName, Assettype, [Domain]) VALUES ('w2-ev1', -1, 'w2evdom'), ('w2-ev2', -1, 'w2evdom'), ('w2-ev3', -1, 'w2other')");
            site.Execute("INSERT INTO tblComputersystem (assetid, domainrole) SELECT AssetID, CASE AssetName WHEN 'w2-ev2' THEN 3 ELSE 1 END FROM tblAssets WHERE AssetName LIKE 'w2-ev%'");
            site.Execute("INSERT INTO tblNtlogSource (sourcename) VALUES ('W2Source')");
            // two recent errors on the workstation of w2evdom, one on its server, one on another domain, one too old
            site.Execute("INSERT INTO tblNtlog (assetid, eventtype, sourcenameid, timegenerated) SELECT tblAssets.AssetID, 1, (SELECT MAX(sourcenameid) FROM tblNtlogSource), " +
                "CASE WHEN n.k = 3 THEN datetime('now', 'localtime', '-30 days') ELSE datetime('now', 'localtime', '-1 days') END " +
                "FROM tblAssets, (SELECT 1 AS k UNION SELECT 2 UNION SELECT 3) n WHERE tblAssets.AssetName = 'w2-ev1' OR (tblAssets.AssetName IN ('w2-ev2', 'w2-ev3') AND n.k = 1)");
            try
            {
                var browser = site.Admin();
                string form = Widget(browser, "/Widgets/eventsummary.aspx", 15);
                long id = (long)site.Scalar("SELECT MAX(TabControlID) FROM tsysWebTabControls WHERE RowID = 99 AND ControlID = 15");
                string path = "/Widgets/eventsummary.aspx?TabControlID=" + id;
                Assert.Contains("action=\"" + path + "&amp;savestate=1\"", form);
                Assert.DoesNotContain("W2Source", form); // no settings yet

                var saved = site.PostBack(browser, path + "&savestate=1", form, new Dictionary<string, string> { ["txtdomain"] = "w2evdom", ["domainrole"] = "3", ["days"] = "7" });
                Assert.Equal(HttpStatusCode.OK, saved.StatusCode);
                string state = (string)site.Scalar("SELECT State FROM tsysWebTabControls WHERE TabControlID = " + id);
                Assert.Contains("<domain>w2evdom</domain>", state);
                Assert.Contains("<domainrole>3</domainrole>", state);
                Assert.Contains("<days>7</days>", state);

                string shown = site.Get(browser, path).Content.ReadAsStringAsync().Result;
                Assert.Contains("Event Summary Workstations w2evdom (7 days)", shown);
                Assert.Contains("[\"W2Source\", 2]", shown);
                // its pie chart: the script parses and binds its chart, the plugins it links are served, its title is the general script's text
                string chart = System.Text.RegularExpressions.Regex.Match(shown, @"(?s)<script type=""text/javascript"">(\s*\$\(function \(\) \{\s*var data.*?)</script>").Groups[1].Value;
                Jint.Engine.PrepareScript(chart);
                Assert.Contains("jQuery('#echart" + id + "').bind('jqplotDataClick'", chart);
                var plugins = System.Text.RegularExpressions.Regex.Matches(shown, @"src=""([^""]*jqplot/plugins/[^""]*)""");
                Assert.Equal(5, plugins.Count);
                foreach (System.Text.RegularExpressions.Match plugin in plugins)
                    Assert.Equal(HttpStatusCode.OK, site.Get(browser, plugin.Groups[1].Value).StatusCode);
                var js = new Jint.Engine().Execute("var $ = function () {};").Execute(site.Get(browser, "/js/lansweeper.js.aspx").Content.ReadAsStringAsync().Result);
                Assert.Equal("Events", js.Evaluate("LS_Strings.Events").ToString());
            }
            finally
            {
                site.Execute("DELETE FROM tsysWebTabControls WHERE RowID = 99");
                site.Execute("DELETE FROM tblNtlog WHERE sourcenameid IN (SELECT sourcenameid FROM tblNtlogSource WHERE sourcename = 'W2Source')");
                site.Execute("DELETE FROM tblNtlogSource WHERE sourcename = 'W2Source'");
                site.Execute("DELETE FROM tblComputersystem WHERE assetid IN (SELECT AssetID FROM tblAssets WHERE AssetName LIKE 'w2-ev%')");
                site.Execute("DELETE FROM tblAssets WHERE AssetName LIKE 'w2-ev%'");
            }
        }

        [Fact]
        public void HelpdeskNewsShowsTheEnabledNewsOfTheCache()
        {
            site.Execute("INSERT INTO htblnews (type, description, text, enabled, sort) VALUES (3, 'W2 outage', '<p>W2 mail is down</p>', 1, 1)");
            long id = (long)site.Scalar("SELECT MAX(newsid) FROM htblnews");
            try
            {
                var browser = site.Admin();
                Assert.DoesNotContain("W2 mail is down", Widget(browser, "/Widgets/HelpdeskNews.aspx", 31)); // not in the cache yet
                // the News Page's edit refills the item from the database
                browser.PostAsync(site.Url("/configuration/MainPage/MainPageActions.aspx?action=tblnews"), new FormUrlEncodedContent(
                    new Dictionary<string, string> { ["newsid"] = id.ToString(), ["value"] = "W2 outage!", ["originalvalue"] = "W2 outage" })).Wait();
                Assert.Matches(@"images/p3.png""/>\s*</td>\s*<td width=""100%""><p>W2 mail is down</p></td>", Widget(browser, "/Widgets/HelpdeskNews.aspx", 31));
            }
            finally
            {
                site.Execute("DELETE FROM tsysWebTabControls WHERE RowID = 99");
            }
        }

        [Fact]
        public void DashBoardSavesItsPageAndShowsThatPagesReports()
        {
            site.Execute("INSERT INTO tsyspages ([image], pagename) VALUES ('page.png', 'W2 page')");
            long page = (long)site.Scalar("SELECT MAX(pageid) FROM tsyspages");
            site.Execute("INSERT INTO tsysreports (Reportquery, Reporttitle, Total) VALUES ('w2report', 'W2 Report', 4)");
            site.Execute("INSERT INTO tsysreportpages (homepagequery, pageid, priority, showcolor, sortorder) VALUES ('w2report', " + page + ", 1, 1, 1)");
            try
            {
                var browser = site.Admin();
                string form = Widget(browser, "/Widgets/DashBoard.aspx", 1);
                Assert.Contains("Alert Report: " + site.Scalar("SELECT pagename FROM tsyspages WHERE pageid = 1"), form); // the first page, as no settings are saved
                Assert.DoesNotContain("W2 Report", form);
                long id = (long)site.Scalar("SELECT MAX(TabControlID) FROM tsysWebTabControls WHERE RowID = 99 AND ControlID = 1");
                string path = "/Widgets/DashBoard.aspx?TabControlID=" + id;

                var saved = site.PostBack(browser, path + "&savestate=1", form, new Dictionary<string, string> { ["SelectPage"] = page.ToString() });
                Assert.Equal(HttpStatusCode.OK, saved.StatusCode);
                Assert.Contains("<SelectPage>" + page + "</SelectPage>", (string)site.Scalar("SELECT State FROM tsysWebTabControls WHERE TabControlID = " + id));

                string shown = site.Get(browser, path).Content.ReadAsStringAsync().Result;
                Assert.Contains("Alert Report: W2 page", shown);
                Assert.Matches(@"<b>High priority</b>[\s\S]*images/nok.png[\s\S]*det=w2report&amp;title=W2\+Report""\s*class=""errorr"">\s*W2 Report</a> <span class=""lg"">\(4\)</span>", shown);
            }
            finally
            {
                site.Execute("DELETE FROM tsysWebTabControls WHERE RowID = 99");
                site.Execute("DELETE FROM tsysreportpages WHERE homepagequery = 'w2report'");
                site.Execute("DELETE FROM tsysreports WHERE Reportquery = 'w2report'");
                site.Execute("DELETE FROM tsyspages WHERE pageid = " + page);
            }
        }

        [Fact]
        public void UserOUOverviewDrawsTheOUTreeOfEachDomain()
        {
            site.Execute("INSERT INTO tblADusers (username, userdomain, ou) VALUES ('ann', 'w2ad', 'OU=Sales,OU=Staff,DC=w2ad,DC=local'), " +
                "('bob', 'w2ad', 'OU=Sales,OU=Staff,DC=w2ad,DC=local'), ('cid', 'w2ad', 'OU=Staff,DC=w2ad,DC=local')");
            try
            {
                string html = Widget(site.Admin(), "/Widgets/UserOUOverview.aspx", 8);
                Assert.Matches(@"@domain=w2ad"">\s*w2ad\s*</a><span class=""lg"">\(3\)</span>", html);
                // Staff holds Sales: Sales's div stands inside Staff's, the last branch drawn as the tree's end
                Assert.Matches(@"<div style=""display: none; margin-left: 0px;""><img class=""ouexpander""[^>]*> <img src=""/images/ar1.gif""[^>]*> " +
                    @"<a href=""/Report/report.aspx\?det=web50findusersbyou&amp;title=Users in OU Staff&amp;@ou=OU%3dStaff%2cDC%3dw2ad%2cDC%3dlocal"">Staff</a> <span class=""lg"">\(1\)</span>" +
                    @"<div style=""display: none; margin-left: 16px;""><img src=""/images/ar3.gif""[^>]*> <a [^>]*>Sales</a> <span class=""lg"">\(2\)</span></div></div>", html);
            }
            finally
            {
                site.Execute("DELETE FROM tsysWebTabControls WHERE RowID = 99");
                site.Execute("DELETE FROM tblADusers WHERE userdomain = 'w2ad'");
            }
        }

        [Fact]
        public void ScanStatusCountsEachServersScansAndTheDatabaseSize()
        {
            site.Execute("INSERT INTO tsysCurrentScans (scanid, scanserver, scantype, target, priority) VALUES (9001, 'localhost', 1, 'w2-a', 0), (9002, 'localhost', 1, 'w2-b', 0), " +
                "(9003, 'localhost', 2, 'w2-c', 0), (9004, 'localhost', 3, '10.0.0.1-10.0.0.9', 0)");
            try
            {
                string html = Widget(site.Admin(), "/Widgets/ScanStatus.aspx", 13);
                // one Windows scan in process, two queued; no IP scan in process, one queued
                Assert.Matches(@"images/scanning.gif[^>]*>\s*</td>\s*<td>\s*localhost&nbsp;\s*</td>\s*<td class=""lef2"">\s*&nbsp;1\s*<span class=""lgr"">\(2\)</span>&nbsp;\s*</td>\s*" +
                    @"<td class=""lef2"">\s*&nbsp;0\s*<span class=""lgr"">\(1\)</span>", html);
                Assert.Matches(@"\d+\s*MB free of\s*4090\s*MB", html); // the database file, in Compact mode
                Assert.Contains("Free version: ", html); // no licence key
            }
            finally
            {
                site.Execute("DELETE FROM tsysWebTabControls WHERE RowID = 99");
                site.Execute("DELETE FROM tsysCurrentScans WHERE scanid BETWEEN 9001 AND 9004");
            }
        }

        [Fact]
        public void ChartSavesItsReportAndDrawsTheReportsRows()
        {
            site.Execute("INSERT INTO tsysreports (Reportquery, Reporttitle) VALUES ('w2chart', 'Chart: W2 assets per domain')");
            site.Execute("INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES ('w2chart', 'Chart: W2 assets per domain', " +
                "'SELECT tblAssets.Domain, COUNT(tblAssets.AssetID) AS Total FROM tblAssets WHERE tblAssets.AssetName LIKE ''w2-ch%'' GROUP BY tblAssets.Domain ORDER BY tblAssets.Domain')");
            site.Execute("INSERT INTO tblAssets (AssetName, Assettype, [Domain]) VALUES ('w2-ch1', -1, 'w2east'), ('w2-ch2', -1, 'w2east'), ('w2-ch3', -1, 'w2west')");
            try
            {
                var browser = site.Admin();
                string form = Widget(browser, "/Widgets/Chart.aspx", 21);
                Assert.Contains("Please select a report to show.", form);
                Assert.Contains("<option value=\"w2chart\">Chart: W2 assets per domain</option>", form);
                long id = (long)site.Scalar("SELECT MAX(TabControlID) FROM tsysWebTabControls WHERE RowID = 99 AND ControlID = 21");
                string path = "/Widgets/Chart.aspx?TabControlID=" + id;

                var saved = site.PostBack(browser, path + "&savestate=1", form, new Dictionary<string, string>
                    { ["report"] = "w2chart", ["charttype"] = "Pie", ["txtheight"] = "auto", ["txtshowtop"] = "100", ["drplegendposition"] = "ne" });
                Assert.Equal(HttpStatusCode.OK, saved.StatusCode);
                string state = (string)site.Scalar("SELECT State FROM tsysWebTabControls WHERE TabControlID = " + id);
                Assert.Contains("<chartreport>w2chart</chartreport>", state);
                Assert.Contains("<charttype>Pie</charttype>", state);

                string shown = site.Get(browser, path).Content.ReadAsStringAsync().Result;
                Assert.Contains("text(\"Chart:  W2 assets per domain\")", shown);
                Assert.Contains("var data = [[[\"w2east\",2],[\"w2west\",1]]];", shown);
                Assert.Contains("renderer: jQuery.jqplot.PieRenderer", shown);
            }
            finally
            {
                site.Execute("DELETE FROM tsysWebTabControls WHERE RowID = 99");
                site.Execute("DELETE FROM tblAssets WHERE AssetName LIKE 'w2-ch%'");
                site.Execute("DELETE FROM tsysDBObjects WHERE DBobjName = 'w2chart'");
                site.Execute("DELETE FROM tsysreports WHERE Reportquery = 'w2chart'");
            }
        }
    }
}
