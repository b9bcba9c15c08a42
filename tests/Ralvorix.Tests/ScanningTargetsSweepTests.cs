using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Scanning targets carried to their end: an Active Directory domain added with the OU and site filters its save reads,
    /// a Windows computer listed by its name; a target disabled and deleted from its row; Delete Server's answer shown; an exclusion deleted from its list, an ignored event among them; an exclusion's servers and comments changed from its link; a target's own Scan now;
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
        public void AnExclusionsLinkOpensItsServersAndCommentsWhoseOkSavesThem()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysASServers(Servername) VALUES('zz-sweep3'); INSERT INTO TsysDonotscan(AssetName, Comment, ServerName) VALUES('PC-SWEEPE', 'old pc', 'localhost')");
            try
            {
                Assert.Contains("ScanningServerActions.aspx?action=changeExclusionServers&type=\" + $(this).closest(\"tr\").find(\"img.delExclude\").data(\"type\") + \"&target=\" + escape($(this).attr('rel'))",
                    site.Html(browser, "/Scanning/ScanningMethods/Default.aspx?Server=localhost"));
                string edit = "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=changeExclusionServers&type=1&target=PC-SWEEPE";
                string form = site.Html(browser, edit); // each server's box and comment, this exclusion's filled; All ticks them all
                Assert.Contains("<td>Exclusion</td>\r\n                <td>PC-SWEEPE</td>", form);
                Assert.Contains("<input type=\"checkbox\" id=\"allscanservers\" /></td>", form);
                Assert.Contains("name=\"serverlocalhost\" id=\"serverlocalhost\" style=\"margin-top: 2px;\" checked=\"checked\"/>", form);
                Assert.Contains("name=\"commentlocalhost\" rows=\"3\" cols=\"17\" style=\"width: 250px\" class=\"nospecialsigns\">old pc</textarea>", form);
                Assert.Contains("name=\"serverzz-sweep3\" id=\"serverzz-sweep3\" style=\"margin-top: 2px;\" />", form);
                string answer = site.PostBack(browser, edit, form, new Dictionary<string, string> { ["commentlocalhost"] = "old pc" }).Content.ReadAsStringAsync().Result;
                Assert.Contains("\"Emsg\":\"* No scanserver selected.\"", answer); // none ticked: refused, kept
                answer = site.PostBack(browser, edit, form, new Dictionary<string, string>
                    { ["serverlocalhost"] = "on", ["commentlocalhost"] = "old pc", ["serverzz-sweep3"] = "on", ["commentzz-sweep3"] = "branch pc" }).Content.ReadAsStringAsync().Result;
                Assert.Contains("\"Error\":false", answer);
                Assert.Equal("localhost|old pc,zz-sweep3|branch pc", site.Scalar("SELECT group_concat(ServerName || '|' || Comment, ',') FROM (SELECT * FROM TsysDonotscan WHERE AssetName = 'PC-SWEEPE' ORDER BY ServerName)"));
            }
            finally { site.Execute("DELETE FROM TsysDonotscan WHERE AssetName = 'PC-SWEEPE'; DELETE FROM tsysASServers WHERE Servername = 'zz-sweep3'"); }
        }

        [Fact]
        public void ATargetsOwnScanNowQueuesItAndItsRowSaysSo()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysASWorkgroups(Workgroup, Servername, Enabled) VALUES('SWEEPNOW', 'localhost', 1)");
            try
            {
                // updateForm fills each row's cell from scanmethodsstatus (by its type and UniqueInfo) and binds its button
                string page = site.Html(browser, "/Scanning/ScanningMethods/Default.aspx");
                Assert.Contains("$.post(\"ScanningServerActions.aspx?action=scanmethodsstatus&server=localhost\", function (data) {", page);
                Assert.Contains("var row = $(\"#scanningtargets tr.targettype\" + (status[0] - 1)).filter(function () { return $(this).attr(\"data-uniqueinfo\") == $(\"<div/>\").html(status[1]).text(); });", page);
                Assert.Contains("row.children(\".scannowcell\").html(status[2]);", page);
                Assert.Contains("$(\"#scanningtargets a.scannow\").click(function () {\n                    if (!$(this).attr(\"disabled\")) $.post(this.href,", page);
                Assert.Contains("<td class=\"lock errortext\"></td>\n        <td class=\"scannowcell\"></td>", site.Html(browser, "/Scanning/ScanningMethods/ScanningTargets.aspx?Server=localhost&f3=SWEEPNOW"));
                string actions = "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=scanmethodsstatus&server=localhost";
                var status = browser.PostAsync(site.Url(actions), new StringContent("")).Result.Content.ReadAsStringAsync().Result;
                string button = Regex.Match(status, "\\[\"2\",\"SWEEPNOW\",\"<a class='btn scannow scanbtn'  href='([^']*)'").Groups[1].Value;
                browser.PostAsync(site.Url("/Scanning/ScanningMethods/" + System.Net.WebUtility.HtmlDecode(button)), new StringContent("")).Wait();
                Assert.Equal(true, site.Scalar("SELECT ScanNow FROM tsysASWorkgroups WHERE Workgroup = 'SWEEPNOW'"));
                status = browser.PostAsync(site.Url(actions), new StringContent("")).Result.Content.ReadAsStringAsync().Result;
                Assert.Contains("[\"2\",\"SWEEPNOW\",\"<span class='lastScan'>In scanning queue</span>\"", status);
            }
            finally { site.Execute("DELETE FROM tsysASWorkgroups WHERE Workgroup = 'SWEEPNOW'"); }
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
        public void AnAdDomainDisabledFromItsRowIsStampedAsADomainChange()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysASDomains(Domainname, Netbiosname, Enabled, Servername) VALUES('stamp.example.com', 'STAMPDOM', 1, 'localhost'); UPDATE tsysUpdate SET AsDomains = NULL");
            browser.PostAsync(site.Url("/Scanning/ScanningMethods/ScanningServerActions.aspx?action=CHKactaddscanningtarget"), new FormUrlEncodedContent(new Dictionary<string, string>
                { ["TargetName"] = "Active Directory Domain", ["UniqueInfo"] = "stamp.example.com|||STAMPDOM", ["ScanServer"] = "localhost", ["Servername"] = "localhost", ["Enabled"] = "0" })).Wait();
            Assert.Equal(false, site.Scalar("SELECT Enabled FROM tsysASDomains WHERE Domainname = 'stamp.example.com'"));
            Assert.NotEqual(System.DBNull.Value, site.Scalar("SELECT AsDomains FROM tsysUpdate WHERE Config = 1")); // what the scanning service reloads its domains by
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
            Assert.Contains("<tr><td>Event Source - Event ID</td><td><span rel=\"" + id + "\">SweepSource - 4242</span></td><td>noisy</td>", list); // no edit link: it holds for every server
            string delete = "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=delExclude&Servername=localhost&type=5&target=" + id + "&eventid=" + id;
            Assert.Contains("\"Error\":false", site.PostBack(browser, delete, site.Html(browser, delete), new Dictionary<string, string>()).Content.ReadAsStringAsync().Result);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsyseventignore WHERE Sourcename = 'SweepSource'"));
        }
    }
}
