using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The report widgets ~/Widgets/onereport.aspx and ~/Widgets/HelpdeskReport.aspx on a tab of the admin's dashboard, on the
    /// running site: their script builds the header and filter boxes from ReportJson.aspx's Columns, writes its AddedRows into the
    /// table and posts the boxes under their columns' names (changeCulumnNames in ~/js/TabsV.min.js).</summary>
    [Collection("site")]
    public class ReportWidgetsTests
    {
        readonly Site site;
        public ReportWidgetsTests(Site site) { this.site = site; }

        HttpClient admin;
        string tab;

        /// <summary>The widget added to a new tab of the admin's dashboard, its report chosen in its settings: the widget's page.</summary>
        string Widget(int controlID, string report)
        {
            admin = site.Admin();
            string form = site.Html(admin, "/AddTabs.aspx");
            tab = site.PostBack(admin, "/AddTabs.aspx", form, new Dictionary<string, string> { ["txtTabs"] = "Report widgets", ["chksm"] = Site.Checksum("Report widgets") })
                .Content.ReadAsStringAsync().Result.Trim();
            string path = (string)site.Scalar("SELECT [path] FROM tsysWebControls WHERE ControlID = " + controlID) + "?TabControlID=" +
                site.Html(admin, "/WidgetHandler.ashx?MethodName=GetWidgets&ID=" + controlID + "&tabID=" + tab + "&column=1").Split('|')[0];
            site.PostBack(admin, path + "&savestate=1", site.Html(admin, path), new Dictionary<string, string> { ["report"] = report, ["txtheight"] = "200", ["txtTop"] = "100" });
            return site.Html(admin, path);
        }

        /// <summary>The rows as the widget's script asks for them: its ReportJson.aspx address, the filter boxes posted.</summary>
        string Rows(string widget, string query, Dictionary<string, string> boxes)
        {
            string url = Regex.Match(widget, "ReportJson.aspx\\?[^\"]*").Value + query;
            return admin.PostAsync(site.Url("/" + url), new FormUrlEncodedContent(boxes)).Result.Content.ReadAsStringAsync().Result;
        }

        void RemoveTab()
        {
            if (tab != null) admin.PostAsync(site.Url("/RemoveTab.aspx"), new FormUrlEncodedContent(new Dictionary<string, string> { ["tabID"] = tab })).Wait();
        }

        [Fact]
        public void OneReportShowsItsReportsRowsAndFiltersThem()
        {
            site.Execute("INSERT INTO tblAssets (AssetName, AssetUnique, Assettype, IPAddress, [Domain]) VALUES ('RW-ALICE', 'RW-ALICE', -1, '10.9.8.7', 'RWACME'), ('RW-BOB', 'RW-BOB', -1, '10.9.8.8', 'RWACME')");
            site.Execute("INSERT INTO tsysreports (Reportquery, Reporttitle, Total) VALUES ('web50repRwAcme', 'Assets of RWACME', 0)");
            site.Execute("INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES ('web50repRwAcme', 'Assets of RWACME', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.IPAddress FROM tblAssets WHERE tblAssets.Domain = ''RWACME''')");
            try
            {
                string widget = Widget(20, "web50repRwAcme");
                // the header from the answer's Columns, each box named after its column; the rows into the table
                Assert.Contains("$.each(data.Columns, function(key, val) {", widget);
                Assert.Contains("\" name=\\\"\" + val + \"\\\" placeholder=\\\"\" + val + \"\\\"", widget);
                Assert.Contains("search[this.name] = this.value;", widget);
                Assert.Contains("$(\"tbody\", table).html($.map(data.AddedRows, function(row) {", widget);
                Assert.Contains("function changeCulumnNames(tableId) {", site.Html(admin, "/js/TabsV.min.js"));

                string all = Rows(widget, "", new Dictionary<string, string>());
                Assert.Contains("\"Columns\":[\"AssetID\",\"AssetName\",\"IPAddress\"]", all);
                Assert.Contains(">RW-ALICE</a>\",\"10.9.8.7\"]", all);
                Assert.Contains(">RW-BOB</a>\",\"10.9.8.8\"]", all);
                string filtered = Rows(widget, "", new Dictionary<string, string> { ["AssetName"] = "ali" });
                Assert.Contains("\"Emsg\":\"1\"", filtered);
                Assert.Contains(">RW-ALICE</a>", filtered);
                Assert.DoesNotContain("RW-BOB", filtered);
            }
            finally
            {
                RemoveTab();
                site.Execute("DELETE FROM tsysDBObjects WHERE DBobjName = 'web50repRwAcme'");
                site.Execute("DELETE FROM tsysreports WHERE Reportquery = 'web50repRwAcme'");
                site.Execute("DELETE FROM tblAssets WHERE [Domain] = 'RWACME'");
            }
        }

        [Fact]
        public void ANewDashboardsReportWidgetsShowTheReportsTheirTabsName()
        {
            admin = site.Admin();
            site.Execute("INSERT INTO tblAssets (AssetName, AssetUnique, Assettype, [Domain]) VALUES ('RWSRV-1', 'RWSRV-1', -1, 'RWNEW'), ('RWWS-1', 'RWWS-1', -1, 'RWNEW'), ('RWSRV-OLD', 'RWSRV-OLD', -1, 'RWNEW');" +
                "INSERT INTO tblAssetCustom (AssetID, State) SELECT AssetID, CASE AssetName WHEN 'RWSRV-OLD' THEN 2 ELSE 1 END FROM tblAssets WHERE [Domain] = 'RWNEW';" +
                "INSERT INTO tblComputersystem (assetid, domainrole) SELECT AssetID, CASE AssetName WHEN 'RWWS-1' THEN 1 ELSE 3 END FROM tblAssets WHERE [Domain] = 'RWNEW';" +
                "INSERT INTO tblSoftwareUni (softwarename, softwarepublisher) VALUES ('RW Tool', 'RW Soft');" +
                "INSERT INTO tblSoftwareHist (AssetID, SoftID, softwareVersion, [Action], Lastchanged) SELECT AssetID, (SELECT softid FROM tblSoftwareUni WHERE softwarename = 'RW Tool'), v, 1, d FROM tblAssets," +
                " (SELECT '2.0' AS v, datetime('now', 'localtime', '-2 hours') AS d UNION SELECT '0.9', datetime('now', 'localtime', '-3 days')) WHERE AssetName = 'RWWS-1';" +
                "INSERT INTO tsyserrors (errortype, errormsg, Scanserver) VALUES (16, 'RW access denied', 'localhost'), (5, 'RW service started', 'localhost')");
            try
            {
                // the widgets of the admin's Servers, Software and General tabs, as a new dashboard holds them
                foreach (var report in new[] { new[] { "web40repallservers", "Server: All servers", ">RWSRV-1</a>", "RWWS-1|RWSRV-OLD" },
                    new[] { "web40repsoftchangeslast24h", "Software: Changes in the last 24 hours", ">RWWS-1</a>|>RW Tool</a>|>2.0</a>|\"Added\"", ">0.9</a>" },
                    new[] { "web50repallscanningerrors", "Error: All scanning errors", "\"RW access denied\",\"localhost\"", "RW service started" } })
                {
                    string widget = site.Html(admin, "/Widgets/onereport.aspx?TabControlID=" + site.Scalar("SELECT MIN(TabControlID) FROM tsysWebTabControls WHERE ControlID = 20 AND [State] LIKE '%<report>" + report[0] + "</report>%'"));
                    Assert.Contains(".text(\"" + report[1] + "\");", widget);
                    Assert.Contains("<option selected=\"selected\" value=\"" + report[0] + "\">" + report[1] + "</option>", widget); // its settings
                    string rows = Rows(widget, "", new Dictionary<string, string>());
                    foreach (string row in report[2].Split('|')) Assert.Contains(row, rows);
                    foreach (string other in report[3].Split('|')) Assert.DoesNotContain(other, rows);
                }
            }
            finally
            {
                site.Execute("DELETE FROM tblAssets WHERE [Domain] = 'RWNEW'; DELETE FROM tblSoftwareUni WHERE softwarename = 'RW Tool'; DELETE FROM tsyserrors WHERE errormsg LIKE 'RW %'");
            }
        }

        [Fact]
        public void ANewDashboardsChartWidgetsShowTheChartsTheirTabsName()
        {
            admin = site.Admin();
            site.Execute("INSERT INTO tsysOS (oscode, osname, sortorder) VALUES ('RWC-OS', 'RWC Windows', 99);" +
                "INSERT INTO tblAssets (AssetName, AssetUnique, Assettype, [Domain], OScode) VALUES ('RWC-1', 'RWC-1', -1, 'RWCHART', 'RWC-OS'), ('RWC-OLD', 'RWC-OLD', -1, 'RWCHART', 'RWC-OS');" +
                "INSERT INTO tblAssetCustom (AssetID, State, Manufacturer) SELECT AssetID, CASE AssetName WHEN 'RWC-OLD' THEN 2 ELSE 1 END, 'RWC Maker' FROM tblAssets WHERE [Domain] = 'RWCHART';" +
                "INSERT INTO tblBIOS (assetid, releasedate) SELECT AssetID, datetime('now', 'localtime', '-3 years') FROM tblAssets WHERE [Domain] = 'RWCHART';" +
                "INSERT INTO tblOperatingsystem (assetid, caption, oslanguage) SELECT AssetID, 'RWC Windows', 1043 FROM tblAssets WHERE [Domain] = 'RWCHART'");
            try
            {
                // the Chart widgets of the admin's Main page, Hardware and General tabs, as a new dashboard holds them (WebUser.SetWebDetails)
                foreach (var chart in new[] { new[] { "web50repchartAssettype", "Chart: Assets by type", "[\"Windows\"," },
                    new[] { "web50repChartAssetSum", "Chart: Asset summary", "var ticks = [\"Active\",\"Non-active\"];" },
                    new[] { "web50repbiosage", "Chart: BIOS age", "[\"3 years\",1]" }, new[] { "web50repchartcompmanufacturer", "Chart: Computers by manufacturer", "[\"RWC Maker\",1]" },
                    new[] { "web50repchartwinlang", "Chart: Windows language", "[\"1043\",1]" }, new[] { "web50repchartwinOS", "Chart: Windows OS", "[\"RWC Windows\",1]" } })
                {
                    string widget = site.Html(admin, "/Widgets/Chart.aspx?TabControlID=" + site.Scalar("SELECT MIN(TabControlID) FROM tsysWebTabControls WHERE ControlID = 21 AND [State] LIKE '%<chartreport>" + chart[0] + "</chartreport>%'"));
                    Assert.Contains("<option selected=\"selected\" value=\"" + chart[0] + "\">" + chart[1] + "</option>", widget); // its settings
                    Assert.Contains(chart[2], widget);
                }
            }
            finally
            {
                site.Execute("DELETE FROM tblOperatingsystem WHERE caption = 'RWC Windows'; DELETE FROM tblAssets WHERE [Domain] = 'RWCHART'; DELETE FROM tsysOS WHERE oscode = 'RWC-OS'");
            }
        }

        [Fact]
        public void HelpdeskReportShowsItsReportsRowsFilteredAndSorted()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            site.Execute("INSERT INTO htblusers (username, userdomain, name) VALUES ('rwmate', 'RW', 'Rw Teammate')");
            site.Execute("INSERT INTO htblagents (userid, active) SELECT userid, 1 FROM htblusers WHERE name = 'Rw Teammate'");
            site.Execute("INSERT INTO htblagentteam (agentid, teamid) SELECT agentid, 1 FROM htblagents JOIN htblusers ON htblusers.userid = htblagents.userid WHERE name = 'Rw Teammate'");
            try
            {
                // "My teammates": the agents of the admin's team
                string widget = Widget(37, "1");
                Assert.Contains("HDHtml += \"<th data-column=\\\"\" + val + \"\\\">\" + val + \"</th>\";", widget);
                Assert.Contains("<input type=\\\"text\\\" style=\\\"width: 90%;\\\" data-filtercol=\\\"\" + val + \"\\\"", widget);
                Assert.Contains("sort += \"&orderby=\"+encodeURIComponent(order.eq(0).data(\"column\"))+\"&order=\"+ ((order.eq(0).hasClass(\"sorting_desc\")) ? \"desc\" : \"asc\");", widget);
                Assert.Contains("$(\"tbody\", table).html($.map(data.AddedRows, function(row) {", widget);

                Assert.Contains("\"Columns\":[\"Agent\",\"Team\"]", Rows(widget, "", new Dictionary<string, string>()));
                Assert.Contains("\"AddedRows\":[[\"Rw Teammate\",\"Helpdesk\"],[\"Built-in admin\",\"Helpdesk\"]]", Rows(widget, "&orderby=Agent&order=desc", new Dictionary<string, string>()));
                Assert.Contains("\"AddedRows\":[[\"Built-in admin\",\"Helpdesk\"],[\"Rw Teammate\",\"Helpdesk\"]]", Rows(widget, "&orderby=Agent&order=asc", new Dictionary<string, string>()));
                Assert.Contains("\"AddedRows\":[[\"Rw Teammate\",\"Helpdesk\"]]", Rows(widget, "", new Dictionary<string, string> { ["Agent"] = "mate" }));
            }
            finally
            {
                RemoveTab();
                site.Execute("DELETE FROM htblusers WHERE name = 'Rw Teammate'");
                TicketTransferTests.Unmake(site);
            }
        }
    }
}
