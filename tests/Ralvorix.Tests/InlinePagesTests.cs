using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The markup pages with inline code that Mono compiles at the first request: an asset's history /hist.aspx, a Mac
    /// asset's software /softmac.aspx, the widgets /Widgets/UserDepartments.aspx and /Widgets/ActiveAgents.aspx, the custom
    /// actions' setup /configurecustomactions.aspx, the standard edition's notice /incstandard.aspx and the helpdesk master's
    /// script /js/helpdesk.master.js.aspx, on the running site.</summary>
    [Collection("site")]
    public class InlinePagesTests
    {
        readonly Site site;
        public InlinePagesTests(Site site) { this.site = site; }

        long NewAsset(string name, int type)
        {
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain, Firstseen) VALUES ('" + name + "', '" + name + "', " + type + ", '192.0.2.60', -1, 'TESTDOM', '2026-11-01 09:15:00')");
            long id = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = '" + name + "'"));
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) VALUES (" + id + ", 1)");
            return id;
        }

        [Fact]
        public void AssetHistoryShowsEachChangeNewestFirstUnderItsHour()
        {
            var browser = site.Admin();
            long pc = NewAsset("PC-HISTORY", -1), other = NewAsset("PC-OTHERHIST", -1);
            site.Execute("INSERT INTO tblSoftwareUni (softwarename, softwarepublisher) VALUES ('Hist Zip', 'Hist Publisher')");
            site.Execute("INSERT INTO tblSoftwareHist (AssetID, SoftID, softwareVersion, Installdate, [Action], Lastchanged) VALUES (" + pc
                + ", (SELECT MAX(softid) FROM tblSoftwareUni), '24.08', '2026-11-02 00:00:00', 1, '2026-11-03 14:20:00')");
            site.Execute("INSERT INTO tblSharesUni (Caption, Name, Path, Type) VALUES ('Data', 'HISTDATA', 'D:\\Data', 0)");
            site.Execute("INSERT INTO tblSharesHist (AssetID, ShareUniqueID, [Action], Lastchanged) VALUES (" + pc + ", (SELECT MAX(ShareUniqueID) FROM tblSharesUni), 2, '2026-11-03 14:40:00')");
            site.Execute("INSERT INTO tblMonitorHist (AssetID, MonitorModel, MonitorManufacturer, [Action], Lastchanged) VALUES (" + other + ", 'Other screen', 'Nobody', 1, '2026-11-05 10:00:00')");

            string html = site.Html(browser, "/hist.aspx?AssetID=" + pc).Replace("\r", "");
            Assert.Contains("<h1 id=\"assetname\">PC-HISTORY</h1>", html);
            Assert.Matches(@"11/03/2026 14h</td>[\s\S]*images/delete.png"" />\s*HISTDATA D:\\Data\s*- 11/03/2026 14:40:00</td>" +
                @"[\s\S]*images/add.png"" />\s*Hist Zip\s*- 24.08\s*- Hist Publisher\s*- Installed on 11/02/2026\s*- 11/03/2026 14:20:00</td>" +
                @"[\s\S]*11/01/2026 09h</td>[\s\S]*First added\s*- 11/01/2026 09:15:00</td>", html);
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(html, "images/history10.png").Count); // one head an hour
            Assert.DoesNotContain("Other screen", html);
        }

        [Fact]
        public void MacAssetsSoftwareIsListedWithItsRating()
        {
            var browser = site.Admin();
            long mac = NewAsset("MAC-SOFTWARE", 13);
            site.Execute("INSERT INTO tblSoftwareUni (softwarename, softwarepublisher, approved) VALUES ('Mac Safari', 'Apple', 1), ('Mac Tool', 'Someone', 2)");
            site.Execute("INSERT INTO tblSoftware (assetid, softid, softwareversion, installdate) SELECT " + mac + ", softid, '17.1', '2026-10-05 00:00:00' FROM tblSoftwareUni WHERE softwarename LIKE 'Mac %'");

            string html = site.Html(browser, "/softmac.aspx?AssetID=" + mac);
            Assert.Contains("<h1 id=\"assetname\">MAC-SOFTWARE</h1>", html);
            Assert.Contains("<td valign=\"middle\" class=\"tblcell\">Software</td>", html);
            Assert.Contains("export.aspx?export=xls&amp;det=web50softwaremac&amp;@assetid=" + mac + "\"", html);
            Assert.Matches(@"images/ok.png"" title=""Approved""[\s\S]*class=""clicklink"">Mac Safari</a>[\s\S]*class=""clicklink"">17.1</a></td>\s*<td class=""lef"" style=""white-space: nowrap"">10/05/2026" +
                @"[\s\S]*images/nok.png"" title=""Not approved""[\s\S]*>Mac Tool</a>", html);

            // the version's link: the report of the Mac assets that have it
            string rows = site.Html(browser, "/ReportJson.aspx?det=Web50FindsoftwareFullMacVersion&top=100&page=1&@soft=Mac+Safari&@v=17.1");
            Assert.Contains("'>MAC-SOFTWARE</a>\"", rows);
            Assert.Contains("\"Emsg\":\"1\"", rows);
            Assert.Contains("No information found", site.Html(browser, "/softmac.aspx?AssetID=" + NewAsset("MAC-EMPTY2", 13)));
        }

        [Fact]
        public void UserDepartmentsWidgetCountsTheUsersOfEachCompanyAndDepartment()
        {
            site.Execute("INSERT INTO tblADusers (userdomain, username, company, department) VALUES ('UDDOM', 'ud1', 'UD Acme', 'Sales'), ('UDDOM', 'ud2', 'UD Acme', 'Sales'), " +
                "('UDDOM', 'ud3', 'UD Acme', 'IT'), ('UDDOM', 'ud4', 'UD Globex', NULL)");
            var browser = site.Admin();
            string form = site.Html(browser, "/AddTabs.aspx");
            string tab = site.PostBack(browser, "/AddTabs.aspx", form, new Dictionary<string, string> { ["txtTabs"] = "Departments", ["chksm"] = Site.Checksum("Departments") })
                .Content.ReadAsStringAsync().Result.Trim();
            try
            {
                string id = site.Html(browser, "/WidgetHandler.ashx?MethodName=GetWidgets&ID=23&tabID=" + tab + "&column=1").Split('|')[0].Trim();
                string html = site.Html(browser, "/Widgets/UserDepartments.aspx?TabControlID=" + id);
                Assert.Contains("id=\"userdepwidget" + id + "\"", html);
                Assert.Matches(@"@company=UD\+Acme"">\s*UD Acme\s*</a><span class=""lg"">\(3\)</span>", html);
                Assert.Matches(@"@company=UD\+Acme&amp;@department=IT"">\s*IT\s*</a><span class=""lg"">\(1\)</span>[\s\S]*@department=Sales"">\s*Sales\s*</a><span class=""lg"">\(2\)</span>", html);
                Assert.Matches(@"@company=UD\+Globex&amp;@department="">\s*Blank department\s*</a><span class=""lg"">\(1\)</span>", html);
                // a department's link: the report of its users
                string rows = site.Html(browser, "/ReportJson.aspx?det=web50findbycompanyanddepartment&top=100&page=1&@company=UD+Acme&@department=Sales");
                Assert.Contains("\"ud1\"", rows);
                Assert.Contains("\"ud2\"", rows);
                Assert.DoesNotContain("\"ud3\"", rows);
            }
            finally
            {
                browser.PostAsync(site.Url("/RemoveTab.aspx"), new FormUrlEncodedContent(new Dictionary<string, string> { ["tabID"] = tab })).Wait();
                site.Execute("DELETE FROM tblADusers WHERE userdomain = 'UDDOM'");
            }
        }

        [Fact]
        public void ActiveAgentsWidgetListsOnlyTheSignedInAgentsOfMyTeams()
        {
            bool wasAgent = System.Convert.ToInt64(site.Scalar("SELECT COUNT(*) FROM htblagents WHERE userid = 1")) > 0;
            if (!wasAgent) site.Execute("INSERT INTO htblagents (userid, active) VALUES (1, 1)");
            site.Execute("INSERT INTO htblusers (name, username, userdomain) VALUES ('AA Teammate', 'aamate', 'AADOM')");
            site.Execute("INSERT INTO htblagents (userid, active) SELECT userid, 1 FROM htblusers WHERE userdomain = 'AADOM'");
            site.Execute("INSERT INTO htblagentteam (agentid, teamid) SELECT agentid, 9021 FROM htblagents WHERE userid IN (1, (SELECT userid FROM htblusers WHERE userdomain = 'AADOM'))");
            try
            {
                string html = site.Html(site.Admin(), "/Widgets/ActiveAgents.aspx?TabControlID=77");
                Assert.Contains("$('#agentsTbl77').append('<tr><td>No other agents in your team(s) active.", html);
                Assert.DoesNotContain("AA Teammate", html); // in my team, but not signed in
            }
            finally
            {
                site.Execute("DELETE FROM htblagentteam WHERE teamid = 9021");
                site.Execute("DELETE FROM htblagents WHERE userid IN (SELECT userid FROM htblusers WHERE userdomain = 'AADOM')" + (wasAgent ? "" : " OR userid = 1"));
                site.Execute("DELETE FROM htblusers WHERE userdomain = 'AADOM'");
            }
        }

        [Fact]
        public void CustomActionsSetupLinksTheTrustedSiteFileOfThisHost()
        {
            string html = site.Html(site.Admin(), "/configurecustomactions.aspx");
            Assert.Contains("<a class=\"spanBoxFloat\" href=\"/ExportFile.aspx?type=trustedSite\">", html);
            Assert.Contains("Trusted site file will highlight <span style=\"font-weight:bold;\">127.0.0.1</span>", html);
        }

        [Fact]
        public void StandardEditionNoticeShowsItsText()
        {
            Assert.Contains("not available in the standard edition", site.Html(site.Admin(), "/incstandard.aspx"));
        }

        [Fact]
        public void HelpdeskMasterScriptCarriesTheTextsAndTheUsersDateFormat()
        {
            var browser = site.Admin();
            var answer = site.Get(browser, "/js/helpdesk.master.js.aspx?agent=1");
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            Assert.Equal("text/javascript", answer.Content.Headers.ContentType.MediaType);
            string script = answer.Content.ReadAsStringAsync().Result;
            Assert.Contains("action=submitemail','Getting Started',function(data){", script);
            Assert.Contains("$('#tickettabs > li:last').before(", script); // an agent's tabs
            Assert.Contains("new moment(value, \"M/D/YYYY\", true);", script);
            Assert.DoesNotContain("li:last').before(", site.Html(browser, "/js/helpdesk.master.js.aspx"));
        }
    }
}
