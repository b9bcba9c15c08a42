using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Scanning targets carried to their end: an Active Directory domain added with the OU and site filters its save reads,
    /// a Windows computer listed by its name; a target disabled and deleted from its row; Delete Server's answer shown; an exclusion deleted from its list, an ignored event among them;
    /// Enable All enables every target and shows the list again; the Expand buttons show each row's schedule or options.</summary>
    [Collection("site")]
    public class ScanningTargetsSweepTests
    {
        const string Add = "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=actaddscanningtarget&Servername=localhost&Type=windows";
        readonly Site site;
        public ScanningTargetsSweepTests(Site site) { this.site = site; }

        string Post(HttpClient browser, string form, Dictionary<string, string> typed)
        {
            var fields = new Dictionary<string, string>
            {
                ["Target"] = "", ["DomDNS"] = "", ["ous"] = "", ["sites"] = "", ["Adsi"] = "", ["DomNetbios"] = "", ["WorkgroupTxt"] = "", ["txtIpStart"] = "",
                ["txtIpend"] = "", ["txtPingTimeout"] = "2", ["SSHPort"] = "22", ["SIPPort"] = "5060", ["txtRecurr"] = "", ["enabledcheck"] = "on", ["description"] = "",
            };
            foreach (string day in new[] { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" }) fields["txt" + day] = "12:00";
            foreach (var f in typed) fields[f.Key] = f.Value;
            return site.PostBack(browser, Add, form, fields).Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void ActiveDirectoryDomainIsAddedWithItsOuAndSiteFilters()
        {
            var browser = site.Admin();
            string form = site.Html(browser, Add);
            Assert.Contains("<textarea id=\"ous\" name=\"ous\"", form);
            Assert.Contains("<textarea id=\"sites\" name=\"sites\"", form);
            Assert.Contains("form.find('#ous, #sites').val(function (i, list) { return $.trim(list).split(/\\s*\\n\\s*/).join('$'); });", form);
            Assert.Contains(".schedule, tr.dns').hide();", form); // the domain's DNS name field (class dns) stays shown
            string answer = Post(browser, form, new Dictionary<string, string>
            {
                ["ScanningTarget"] = "1", ["DomDNS"] = "sweep.example.com", ["DomNetbios"] = "SWEEP", ["description"] = "Sweep domain",
                ["ous"] = "OU=Sales, DC=sweep,DC=example,DC=com$OU=Lab,DC=sweep,DC=example,DC=com", ["sites"] = "Brussels$Ghent",
                ["chksm"] = Site.Checksum("sweep.example.com" + "SWEEP"),
            });
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal(2L, site.Scalar("SELECT COUNT(*) FROM tsysASOU WHERE OU IN ('ou=sales,dc=sweep,dc=example,dc=com', 'ou=lab,dc=sweep,dc=example,dc=com')"));
            Assert.Equal(2L, site.Scalar("SELECT COUNT(*) FROM tsysASSites WHERE NetbiosName = 'SWEEP' AND Sitename IN ('Brussels', 'Ghent')"));
            Assert.Contains(">sweep.example.com</td>", site.Html(browser, "/Scanning/ScanningMethods/ScanningTargets.aspx?Server=localhost"));
        }

        [Fact]
        public void WindowsComputerIsListedByItsNameAndDomain()
        {
            var browser = site.Admin();
            string form = site.Html(browser, Add);
            Assert.Contains("\"Error\":false", Post(browser, form, new Dictionary<string, string>
            {
                ["ScanningTarget"] = "7", ["Target"] = "PC-SWEEP7", ["DomNetbios"] = "LAB", ["chMon"] = "on",
                ["chksm"] = Site.Checksum("PC-SWEEP7" + "LAB" + "12:0012:0012:0012:0012:0012:0012:00"),
            }));
            string list = site.Html(browser, "/Scanning/ScanningMethods/ScanningTargets.aspx?Server=localhost&f3=SWEEP7");
            Assert.Contains(">PC-SWEEP7 (LAB)</td>", list);
        }

        [Fact]
        public void DeleteServerAsksAndShowsTheAnswersMessage()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysASServers(Servername, Mailserver) VALUES('zz-sweep', 1)");
            try
            {
                string page = site.Html(browser, "/Scanning/ScanningMethods/Default.aspx?Server=zz-sweep");
                Assert.Contains("class=\"delserver\" rel=\"Delete Server\" href=\"ScanningServerActions.aspx?action=delserver&amp;server=zz-sweep\"", page);
                Assert.Contains("popAlertError(json.Emsg);\n                            }\n                        },'auto');\n                        return false;", page);
                Assert.DoesNotContain("popAlertError(json.Error)", page); // a boolean: the box said 'true'
                string answer = browser.PostAsync(site.Url("/Scanning/ScanningMethods/ScanningServerActions.aspx?action=delserver&server=zz-sweep"), new StringContent(""))
                    .Result.Content.ReadAsStringAsync().Result;
                Assert.Contains("\"Error\":true,\"Emsg\":\"Cannot remove the helpdesk mailserver.", answer);
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysASServers WHERE Servername = 'zz-sweep'"));
            }
            finally { site.Execute("DELETE FROM tsysASServers WHERE Servername = 'zz-sweep'"); }
        }

        [Fact]
        public void AnExclusionIsDeletedFromItsListForOneServerOrAll()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysASServers(Servername) VALUES('zz-sweep2')");
            try
            {
                site.Execute("INSERT INTO TsysDonotscan(AssetName, Comment, ServerName) VALUES('PC-SWEEPX', '', 'localhost'), ('PC-SWEEPX', '', 'zz-sweep2')");
                Assert.Contains("$(\"#exclusionsWrapper\").on(\"click\", \"img.delExclude\", function () {", site.Html(browser, "/Scanning/ScanningMethods/Default.aspx?Server=localhost"));
                Assert.Contains("class=\"delExclude\" data-type=\"1\"", site.Html(browser, "/Scanning/ScanningMethods/ScanningExclusions.aspx?Server=localhost"));
                string delete = "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=delExclude&Servername=localhost&type=1&target=PC-SWEEPX";
                string form = site.Html(browser, delete); // two servers exclude it: the choice, its lost text written
                Assert.Contains("<input type=\"radio\" name=\"excludeOption\" value=\"all\"", form);
                Assert.Contains("\"Error\":false", site.PostBack(browser, delete, form, new Dictionary<string, string> { ["excludeOption"] = "one" }).Content.ReadAsStringAsync().Result);
                Assert.Equal("zz-sweep2", site.Scalar("SELECT group_concat(ServerName) FROM TsysDonotscan WHERE AssetName = 'PC-SWEEPX'"));
            }
            finally { site.Execute("DELETE FROM TsysDonotscan WHERE AssetName = 'PC-SWEEPX'; DELETE FROM tsysASServers WHERE Servername = 'zz-sweep2'"); }
        }

        [Fact]
        public void ATargetIsDisabledAndDeletedFromItsRow()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysASWorkgroups(Workgroup, Servername, Enabled) VALUES('SWEEPWG', 'localhost', 1)");
            Assert.Contains("$(\"#scanningtargets .actDelScanTarget\").click(function () {", site.Html(browser, "/Scanning/ScanningMethods/Default.aspx"));
            string list = site.Html(browser, "/Scanning/ScanningMethods/ScanningTargets.aspx?Server=localhost&f3=SWEEPWG");
            Assert.Contains("<tr class=\"targettype1\" data-uniqueinfo=\"SWEEPWG\">", list);
            Assert.Contains("<input type=\"checkbox\" class=\"checkenabled\" title=\"Enabled\" checked=\"checked\"/>", list);
            Assert.Contains("<a class=\"actDelScanTarget\"", list);
            // as the row's script sends them: its type's name and UniqueInfo
            string actions = "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=";
            browser.PostAsync(site.Url(actions + "CHKactaddscanningtarget"), new FormUrlEncodedContent(new Dictionary<string, string>
                { ["TargetName"] = "Workgroup", ["UniqueInfo"] = "SWEEPWG", ["ScanServer"] = "localhost", ["Servername"] = "localhost", ["Enabled"] = "0" })).Wait();
            Assert.Equal(false, site.Scalar("SELECT Enabled FROM tsysASWorkgroups WHERE Workgroup = 'SWEEPWG'"));
            browser.PostAsync(site.Url(actions + "actDelScanTarget&TargetName=Workgroup&UniqueInfo=SWEEPWG&ScanServer=localhost&Servername=localhost"), new StringContent("")).Wait();
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysASWorkgroups WHERE Workgroup = 'SWEEPWG'"));
            // an asset report's row: listed as 'Asset Report', the name ScanningActions now takes as DeleteScanningTarget does
            site.Execute("INSERT INTO tsysAssetGroupScan(Servername, Type, Report, Enabled, Description) VALUES('localhost', 3, 'web40repallservers', 1, 'sweep report')");
            long id = System.Convert.ToInt64(site.Scalar("SELECT AssetGroupScanID FROM tsysAssetGroupScan WHERE Description = 'sweep report'"));
            Assert.Contains("<tr class=\"targettype5\" data-uniqueinfo=\"" + id + "\">", site.Html(browser, "/Scanning/ScanningMethods/ScanningTargets.aspx?Server=localhost&f4=sweep%20report"));
            browser.PostAsync(site.Url(actions + "CHKactaddscanningtarget"), new FormUrlEncodedContent(new Dictionary<string, string>
                { ["TargetName"] = "Asset Report", ["UniqueInfo"] = id.ToString(), ["ScanServer"] = "localhost", ["Enabled"] = "0" })).Wait();
            Assert.Equal(false, site.Scalar("SELECT Enabled FROM tsysAssetGroupScan WHERE AssetGroupScanID = " + id));
        }

        [Fact]
        public void EnableAllEnablesEveryTargetAndShowsTheListAgainOnThePage()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysASWorkgroups(Workgroup, Servername, Enabled) VALUES('SWEEPOFF', 'localhost', 0)");
            string page = site.Html(browser, "/Scanning/ScanningMethods/Default.aspx");
            Assert.Contains("id=\"enableallscanningtargets\"", page);
            Assert.Contains("$(\"#enableallscanningtargets\").click(function () {\n                        $.get(this.href, function () { $(\"#scanningtargetsdiv\").load(\"ScanningTargets.aspx?Server=localhost\", updateForm); });\n                        return false;", page);
            site.Html(browser, "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=enableallscanningtargets&Servername=localhost"); // its href, as the click gets it
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysASWorkgroups WHERE Servername = 'localhost' AND Enabled = 0"));
            Assert.Contains("<tr class=\"targettype1\" data-uniqueinfo=\"SWEEPOFF\">\n        <td><input type=\"checkbox\" class=\"checkenabled\" title=\"Enabled\" checked=\"checked\"/>",
                site.Html(browser, "/Scanning/ScanningMethods/ScanningTargets.aspx?Server=localhost&f3=SWEEPOFF"));
        }

        [Fact]
        public void TheExpandButtonsShowEachRowsScheduleAndOptions()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysIPScanRanges(Servername, Ipstart, Ipend, Enabled, PingTimeout, SSHport, SIPPort, NoSSH, Day1, Day1time, Day3, Day3time, Description) "
                + "VALUES('localhost', '10.8.0.1', '10.8.0.9', 1, 3, 22, 5060, 1, 1, '07:00', 1, '18:30', 'sweep expand')");
            string page = site.Html(browser, "/Scanning/ScanningMethods/Default.aspx");
            Assert.Contains("$(\".expandschedules, .expandoptions\").click(function () {\n                        $(\"#scanningtargets a.\" + ($(this).hasClass(\"expandschedules\") ? \"showschedule\" : \"showoptions\")).next().show();", page);
            string list = site.Html(browser, "/Scanning/ScanningMethods/ScanningTargets.aspx?Server=localhost&f4=sweep%20expand");
            Assert.Contains("&nbsp;Show schedule</a><div class=\"details\" style=\"display: none;\">Monday 07:00, Wednesday 18:30</div>", list);
            Assert.Contains("&nbsp;Show options</a><div class=\"details\" style=\"display: none;\">Ping time-out: 3, No SSH, SSH port: 22, SIP port: 5060</div>", list);
        }

        [Fact]
        public void AnIgnoredEventIsListedWithTheExclusionsAndDeleted()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsyseventignore(Sourcename, Eventcode, Comment) VALUES('SweepSource', 4242, 'noisy')");
            long id = System.Convert.ToInt64(site.Scalar("SELECT IgnoreID FROM tsyseventignore WHERE Sourcename = 'SweepSource'"));
            Assert.Contains("+ \"&target=\" + target + \"&eventid=\" + target, \"Delete exclusion\"", site.Html(browser, "/Scanning/ScanningMethods/Default.aspx"));
            string list = site.Html(browser, "/Scanning/ScanningMethods/ScanningExclusions.aspx?Server=localhost");
            Assert.Contains("<tr><td>Event Source - Event ID</td><td><a href=\"#\" rel=\"" + id + "\">SweepSource - 4242</a></td><td>noisy</td>", list);
            string delete = "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=delExclude&Servername=localhost&type=5&target=" + id + "&eventid=" + id;
            Assert.Contains("\"Error\":false", site.PostBack(browser, delete, site.Html(browser, delete), new Dictionary<string, string>()).Content.ReadAsStringAsync().Result);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsyseventignore WHERE Sourcename = 'SweepSource'"));
        }
    }
}
