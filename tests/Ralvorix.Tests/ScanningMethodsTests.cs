using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The scanning targets /Scanning/ScanningMethods/Default.aspx (in ~/Scanning/Scanning.master), the list it executes
    /// (ScanningTargets.aspx, GARTATRO.CF.ScanningTargets) and the add dialog of its actions ScanningServerActions.aspx
    /// (GARTATRO.CF.ScanningServerActions: an IP range) and its add exclusion dialog, on the running site.</summary>
    [Collection("site")]
    public class ScanningMethodsTests
    {
        const string Page = "/Scanning/ScanningMethods/Default.aspx";
        const string Add = "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=actaddscanningtarget&Servername=localhost&Type=windows";
        readonly Site site;
        public ScanningMethodsTests(Site site) { this.site = site; }




        /// <summary>The add dialog, posted back as its form holds it: an IP range, scheduled on the days given.</summary>
        string AddIpRange(HttpClient browser, string start, string end, string pingTimeout, params string[] days)
        {
            string form = site.Html(browser, Add);
            Assert.Contains("<select id=\"ScanningTarget\" name=\"ScanningTarget\">", form);
            Assert.Contains("name=\"txtIpStart\"", form);
            var fields = new Dictionary<string, string>
            {
                ["ScanningTarget"] = "3", ["txtIpStart"] = start, ["txtIpend"] = end, ["txtPingTimeout"] = pingTimeout, ["SSHPort"] = "22",
                ["SIPPort"] = "5060", ["txtRecurr"] = "1", ["enabledcheck"] = "on", ["savePingedId"] = "on", ["description"] = "Branch office " + start,
            };
            string times = "";
            foreach (string day in new[] { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" })
            {
                fields["txt" + day] = "12:00";
                times += "12:00";
            }
            foreach (string day in days) fields["ch" + day] = "on";
            fields["chksm"] = Site.Checksum(start + end + pingTimeout + "22" + times + "1" + "5060");
            return site.PostBack(browser, Add, form, fields).Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void AdminAddsAnIpRangeAndThePageListsIt()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysIPScanRanges (servername, ipstart, ipend, enabled, pingtimeout, description) VALUES ('localhost', '172.16.5.1', '172.16.5.254', 1, 2, 'Lab network')");
            string html = site.Html(browser, Page);
            Assert.Contains("<td class=\"lock\" axis=\"target\" style=\"color: #000\" title=\"0 days 0 hours 0 minutes 10 second(s)\">172.16.5.1-172.16.5.254</td>", html);
            Assert.Contains("<td class=\"lock\" axis=\"description\">Lab network</td>", html);

            string answer = AddIpRange(browser, "172.16.7.1", "172.16.7.20", "2", "Mon", "Thu");
            Assert.Contains("\"Error\":false", answer);
            Assert.Contains("\"localhost\",\"172.16.7.1-172.16.7.20\"", answer);
            Assert.Equal("1|2|1|0|0|1|12:00|22|5060", site.Scalar("SELECT enabled || '|' || pingtimeout || '|' || day1 || '|' || day2 || '|' || day3 || '|' || day4 || '|' || day1time || '|' || sshport || '|' || sipport FROM tsysIPScanRanges WHERE servername = 'localhost' AND ipstart = '172.16.7.1' AND ipend = '172.16.7.20'"));

            html = site.Html(browser, Page);
            Assert.Contains(">172.16.7.1-172.16.7.20</td>", html);
            Assert.Contains("<td class=\"lock\" axis=\"description\">Branch office 172.16.7.1</td>", html);

            // Scan Now's list: its IP Ranges item posts scaniprange, and the service is asked to scan the enabled ranges now
            Assert.Contains("source=\"ScanningServerActions.aspx?action=scaniprange&Servername=localhost\";", html);
            var scan = browser.PostAsync(site.Url("/Scanning/ScanningMethods/ScanningServerActions.aspx?action=scaniprange&Servername=localhost"),
                new FormUrlEncodedContent(new Dictionary<string, string> { ["popup"] = "true" })).Result.Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", scan);
            Assert.Equal(true, site.Scalar("SELECT scannow FROM tsysIPScanRanges WHERE ipstart = '172.16.7.1' AND ipend = '172.16.7.20'"));
        }

        [Fact]
        public void AnAssetGroupTargetsGroupIsLinkedToItsReportInTheList()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssetGroups (AssetGroup, Dynamic) VALUES ('Scan lab static', 0); INSERT INTO tblAssetGroups (AssetGroup, Dynamic) VALUES ('Scan lab dynamic', 1)");
            long stat = (long)site.Scalar("SELECT AssetGroupID FROM tblAssetGroups WHERE AssetGroup = 'Scan lab static'"), dyn = stat + 1;
            site.Execute("INSERT INTO tsysAssetGroupScan (servername, assetgroupid, type, enabled, day1) VALUES ('localhost', " + stat + ", 1, 1, 1), ('localhost', " + dyn + ", 1, 1, 1)");
            string html = site.Html(browser, Page);
            // as the actions' edit answers an asset group target: web50getassetgroups for a static group, dynamicGroup for a dynamic one
            Assert.Contains("<a class='groupLink' id='groupLink" + stat + "' href='/Report/report.aspx?det=web50getassetgroups&amp;@assetgroupid=" + stat + "&amp;title=Assets+in+Scan+lab+static'>Scan lab static</a>", html);
            Assert.Contains("<a class='groupLink' id='groupLink" + dyn + "' href='/Report/report.aspx?det=dynamicGroup&amp;@assetgroupid=" + dyn + "&amp;title=Scan+lab+dynamic'>Scan lab dynamic</a>", html);
        }

        [Fact]
        public void ActiveScanningTimesAreSavedWhenABoxChangesAndShownAfterAReload()
        {
            var browser = site.Admin();
            try
            {
                // each box's change sends SaveOption's request: the days and hours as seconds (an empty box 0), the minutes as seconds
                string page = site.Html(browser, Page);
                Assert.Contains("$.get(\"ScanningServerActions.aspx?action=editASsettings&changed=\" + changed + \"&value=\" + value + \"&servername=localhost\");", page);
                Assert.Contains("return (parseInt($(days).val()) || 0) * 86400 + (parseInt($(hours).val()) || 0) * 3600;", page);
                Assert.Contains("$(\"#minrescanTimeDayPicker, #minDayRescanSpn\").change(function () { saveOption(\"minTime\", seconds(\"#minDayRescanSpn\", \"#minrescanTimeDayPicker\")); });", page);
                Assert.Contains("$(\"#maxrescanTimeDayPicker, #maxDayRescanSpn\").change(function () { saveOption(\"maxTime\", seconds(\"#maxDayRescanSpn\", \"#maxrescanTimeDayPicker\")); });", page);
                Assert.Contains("$(\"#maxscaninterval\").change(function () { saveOption(\"interval\", (parseInt(this.value) || 0) * 60); });", page);

                // 5 hours and 1 day; 3 days with the hours box emptied; 30 minutes
                foreach (string save in new[] { "minTime&value=104400", "maxTime&value=259200", "interval&value=1800" })
                    site.Html(browser, "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=editASsettings&changed=" + save + "&servername=localhost");
                Assert.Equal("104400|259200|1800", site.Scalar("SELECT ActiveScanningMinRescanTime || '|' || ActiveScanningMaxRescanTime || '|' || ActiveScanningInterval FROM tsysASServers WHERE Servername = 'localhost'"));
                page = site.Html(browser, Page);
                Assert.Contains("<input id=\"minrescanTimeDayPicker\" class=\"spinner\" min=\"0\" value=\"5\"", page);
                Assert.Contains("<input id=\"minDayRescanSpn\" class=\"spinner\" min=\"0\" value=\"1\"", page);
                Assert.Contains("<input id=\"maxrescanTimeDayPicker\" class=\"spinner\" min=\"0\" value=\"0\"", page);
                Assert.Contains("<input id=\"maxDayRescanSpn\" class=\"spinner\" min=\"0\" value=\"3\"", page);
                Assert.Contains("$(\"#maxscaninterval\").val(\"30\");", page);
                // the script's own split fills the hours box from the stored seconds (it split the days box, into an element none holds)
                Assert.Contains("var day = (104400 / (24 * 60 * 60));", page);
                Assert.Contains("var hour = (104400 - day) / 3600;", page);
                Assert.Contains("$(\"#minrescanTimeDayPicker\").val(hour);", page);
            }
            finally { site.Execute("UPDATE tsysASServers SET ActiveScanningMinRescanTime = NULL, ActiveScanningMaxRescanTime = NULL, ActiveScanningInterval = NULL"); }
        }

        [Fact]
        public void AnIpRangeWithoutScheduleOrWithTooBigAPingTimeoutIsRefused()
        {
            var browser = site.Admin();
            string answer = AddIpRange(browser, "172.16.9.1", "172.16.9.20", "2");
            Assert.Contains("\"Error\":true", answer);
            Assert.Contains("\"Emsg\":\"No schedule has been defined. \\n Please enter a valid schedule.\"", answer);
            answer = AddIpRange(browser, "172.16.9.1", "172.16.9.20", "120", "Mon");
            Assert.Contains("\"Emsg\":\"Ping Time-out is too big. Please enter a smaller number.\"", answer);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysIPScanRanges WHERE ipstart = '172.16.9.1'"));
        }

        [Fact]
        public void AddExclusionDialogExcludesAnIpRangeAndTheListShowsIt()
        {
            var browser = site.Admin();
            const string dialog = "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=acteditexclusion&Servername=localhost";
            string form = site.Html(browser, dialog);
            Assert.Contains("<select id=\"exclusions\" name=\"exclusions\">", form);
            Assert.Contains("name=\"IPaddress\"", form);
            string answer = site.PostBack(browser, dialog, form, new Dictionary<string, string>
            {
                ["exclusions"] = "4", ["IPaddress"] = "10.20.0.1-10.20.0.50", ["comment"] = "Test lab", ["isGlobal"] = "on",
                ["chksm"] = Site.Checksum("10.20.0.1-10.20.0.50"),
            }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal("Test lab", site.Scalar("SELECT comment FROM tsysIPExclude WHERE servername = 'localhost' AND ipaddress = '10.20.0.1-10.20.0.50'"));
            Assert.Contains(">10.20.0.1-10.20.0.50</a></td><td>Test lab</td>", site.Html(browser, "/Scanning/ScanningMethods/ScanningExclusions.aspx?server=localhost"));
        }

        [Fact]
        public void EnableScanningOnAllDomainControllersMakesEachATarget()
        {
            var browser = site.Admin();
            const string link = "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=enableDCasScanningTarget&Servername=localhost";
            const string targets = "SELECT group_concat(scantarget || '|' || netbiosdomain || '|' || enabled || '|' || day1 || '|' || day1time, ',') FROM tsysAdsischedule WHERE scantarget LIKE 'dc_.sm.example'";
            site.Execute("INSERT INTO tsysDomainControllers (DomainControllerDns, DomainNetbios, ServerName) VALUES ('dc1.sm.example', 'SMCORP', 'localhost'), ('dc2.sm.example', 'SMLAB', 'localhost')");
            try
            {
                string page = site.Html(browser, Page);
                Assert.Contains("href=\"" + link + "\" id=\"enableAllDcScanningBtn\"", page);
                Assert.Contains("$(\"#enableAllDcScanningBtn\").click(function () {", page);
                site.Html(browser, link);
                site.Html(browser, link); // each is a target once
                Assert.Equal("dc1.sm.example|SMCORP|1|1|12:00,dc2.sm.example|SMLAB|1|1|12:00", site.Scalar(targets));
                Assert.Contains("title=\"\">dc2.sm.example (SMLAB)</td>", site.Html(browser, "/Scanning/ScanningMethods/ScanningTargets.aspx?Server=localhost"));
            }
            finally
            {
                site.Execute("DELETE FROM tsysDomainControllers WHERE DomainControllerDns LIKE 'dc_.sm.example'");
                site.Execute("DELETE FROM tsysAdsischedule WHERE scantarget LIKE 'dc_.sm.example'");
            }
        }

        [Fact]
        public void DomainScanningCommandsOpenInADialogAndQueueTheUploadedTargets()
        {
            var browser = site.Admin();
            const string dialog = "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=addscanningtext";
            string page = site.Html(browser, Page);
            Assert.Contains("$(\"#addScanningText\").click(function () {\n                        popEditForm(this.href, this.title, function (data) {", page);
            // the form posts into the dialog's frame (popEditForm), whose answer hands the file's targets to the page's closeIframe
            string form = site.Html(browser, dialog);
            Assert.Contains("target=\"uploadScanningTextFrame\"", form);
            Assert.Contains("<iframe name=\"uploadScanningTextFrame\"", form);
            string answer = site.PostFile(browser, dialog, form, "FileText", "targets.txt", "SM-PC1\r\n10.40.0.7,SM-PC2\r\n");
            Assert.StartsWith("<script>window.parent.closeIframe({", answer);
            Assert.Contains("\"AddedRows\":[[\"SM-PC1\"],[\"10.40.0.7\",\"SM-PC2\"]]", answer);
            // which queues them on the page's server through exectext
            Assert.Contains("window.closeIframe = function (json) {", page);
            browser.PostAsync(site.Url("/Scanning/ScanningMethods/ScanningServerActions.aspx?action=exectext&ping=1&scanningserver=localhost"),
                new FormUrlEncodedContent(new Dictionary<string, string> { ["scanningtext"] = "SM-PC1\n10.40.0.7\nSM-PC2" })).Wait();
            Assert.Equal("SM-PC1|3,10.40.0.7|3,SM-PC2|3", site.Scalar("SELECT group_concat(scantarget || '|' || [type], ',') FROM tsysscanqueue WHERE servername = 'localhost' AND (scantarget LIKE 'SM-PC%' OR scantarget = '10.40.0.7')"));
        }

        [Fact]
        public void ImportIpRangesButtonsFormRefusesATextFileAndImportsTheRangesOfACsv()
        {
            var browser = site.Admin();
            const string dialog = "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=loadimportranges&Servername=localhost";
            Assert.Contains("popEditForm(\"" + dialog + "\"", site.Html(browser, Page));
            string form = site.Html(browser, dialog);
            string answer = site.PostFile(browser, dialog, form, "FileUpload", "ranges.txt", "10.30.0.1,10.30.0.50");
            Assert.Contains("\"Error\":true", answer);
            Assert.Contains("Only file extensions .csv are allowed.", answer);
            answer = site.PostFile(browser, dialog, form, "FileUpload", "ranges.csv",
                "Start IP,End IP,Description,Ping timeout,Don't ping,Ignore Windows,No SSH,Save pinged IP,Ignore known Windows,SSH port,SIP port\r\n" +
                "10.30.0.1,10.30.0.50,Floor one,2,0,0,0,1,0,22,5060\r\n10.31.0.1,10.31.0.9,Floor two,2,0,0,0,1,0,22,5060\r\n");
            Assert.Contains("\"Error\":false", answer);
            string list = site.Html(browser, "/Scanning/ScanningMethods/ScanningTargets.aspx?Server=localhost");
            Assert.Contains(">10.30.0.1-10.30.0.50</td>", list);
            Assert.Contains("<td class=\"lock\" axis=\"description\">Floor two</td>", list);
        }

        [Fact]
        public void EachScanningServersLinkShowsThatServersScanningMethods()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysASServers(Servername, IPscanThreads, ActiveScanningInterval) VALUES('zz-branch', 50, 1800); INSERT INTO tsysIPScanRanges (servername, ipstart, ipend, enabled, pingtimeout, description) VALUES ('zz-branch', '10.77.0.1', '10.77.0.254', 1, 2, 'Branch LAN')");
            try
            {
                string page = site.Html(browser, Page);
                Assert.Contains("<a data-toggle-remote=\"ScanningMethods/ScanServer.aspx?a=zz-branch\" rel=\"zz-branch\">", page);
                Assert.DoesNotContain(">10.77.0.1-10.77.0.254</td>", page);
                // the link's click, and the block's reload after Delete, as the page's script binds them (run in Jint)
                var js = new Jint.Engine();
                js.Execute("var location = {}, on = {}; function $(s) { var o = { on: function (e, f) { on[s + e] = f; return o; }, click: function (f) { return o.on('click', f); }," +
                    " triggerHandler: function (e, args) { return on[s + e].apply(null, [{}].concat(args || [])); } }; return o; }");
                js.Execute(Regex.Match(page, "\\$\\(\"#ScanServerBlock\"\\)\\.on\\(\"reload\".*\n.*").Value);
                Assert.Equal("false", js.Evaluate("on['#multiplescanservers a[data-toggle-remote]click'].call({ rel: 'zz-branch' })").ToString());
                string link = js.Evaluate("location.href").ToString();
                Assert.Equal("Default.aspx?Server=zz-branch", link);
                js.Execute("$('#ScanServerBlock').triggerHandler('reload')");
                Assert.Equal("Default.aspx", js.Evaluate("location.href").ToString()); // the first server left
                // which is that server's page: its targets, its scan interval, its Scan Now
                string branch = site.Html(browser, "/Scanning/ScanningMethods/" + link);
                Assert.Contains(">10.77.0.1-10.77.0.254</td>", branch);
                Assert.Contains("$(\"#maxscaninterval\").val(\"30\");", branch);
                Assert.Contains("source=\"ScanningServerActions.aspx?action=scaniprange&Servername=zz-branch\";", branch);
            }
            finally { site.Execute("DELETE FROM tsysIPScanRanges WHERE servername = 'zz-branch'; DELETE FROM tsysASServers WHERE Servername = 'zz-branch'"); }
        }
    }
}
