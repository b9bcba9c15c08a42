using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Scan Now's add scanning target dialog (ScanningServerActions.aspx?action=actaddscanningtarget) shows and checks only the
    /// chosen type's rows and sends the checksum of that type's fields; Scan Now's items show their answer's message (ConfigTable.js);
    /// a target's row opens its edit dialog (?action=actEditScanTarget), filled, whose Ok saves it (SaveScanningTarget).</summary>
    [Collection("site")]
    public class ScanningTargetTypesTests
    {
        const string Add = "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=actaddscanningtarget&Servername=localhost&Type=windows";
        const string Times = "12:0012:0012:0012:0012:0012:0012:00"; // txtMon .. txtSun
        readonly Site site;
        public ScanningTargetTypesTests(Site site) { this.site = site; }

        /// <summary>The dialog posted as the browser sends it: every field, those of the other types' hidden rows empty.</summary>
        string Post(HttpClient browser, string form, Dictionary<string, string> typed)
        {
            var fields = new Dictionary<string, string>
            {
                ["Target"] = "", ["DomDNS"] = "", ["Adsi"] = "", ["DomNetbios"] = "", ["WorkgroupTxt"] = "", ["txtIpStart"] = "", ["txtIpend"] = "",
                ["txtPingTimeout"] = "2", ["SSHPort"] = "22", ["SIPPort"] = "5060", ["txtRecurr"] = "1", ["enabledcheck"] = "on", ["description"] = "",
            };
            foreach (string day in new[] { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" }) fields["txt" + day] = "12:00";
            foreach (var f in typed) fields[f.Key] = f.Value;
            return site.PostBack(browser, Add, form, fields).Content.ReadAsStringAsync().Result;
        }

        /// <summary>The edit link of the list's row whose description is this.</summary>
        string EditLink(HttpClient browser, string description)
        {
            string list = site.Html(browser, "/Scanning/ScanningMethods/ScanningTargets.aspx?Server=localhost&f4=" + WebUtility.UrlEncode(description));
            return "/Scanning/ScanningMethods/" + WebUtility.HtmlDecode(Regex.Match(list, "<a class=\"actEditScanTarget\" href=\"([^\"]*)\"").Groups[1].Value);
        }

        /// <summary>A form's fields as the browser sends them: named inputs (a checkbox where ticked), text areas, each select's chosen option; none disabled.</summary>
        static Dictionary<string, string> Fields(string form)
        {
            var fields = new Dictionary<string, string>();
            void Add(string attributes, string value)
            {
                string name = Regex.Match(attributes, "name=\"([^\"]*)\"").Groups[1].Value;
                if (name != "" && !attributes.Contains("disabled=")) fields[name] = WebUtility.HtmlDecode(value);
            }
            foreach (Match m in Regex.Matches(form, "<input([^>]*)>"))
                if (!m.Value.Contains("type=\"checkbox\"") || m.Value.Contains("checked=")) Add(m.Groups[1].Value, m.Value.Contains("type=\"checkbox\"") ? "on" : Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value);
            foreach (Match m in Regex.Matches(form, "<textarea([^>]*)>([^<]*)</textarea>")) Add(m.Groups[1].Value, m.Groups[2].Value);
            foreach (Match m in Regex.Matches(form, "<select([^>]*)>(.*?)</select>", RegexOptions.Singleline))
            {
                Match chosen = null;
                foreach (Match o in Regex.Matches(m.Groups[2].Value, "<option(?: value=\"([^\"]*)\")?( selected=\"selected\")?>([^<]*)<"))
                    if (chosen == null || o.Groups[2].Success) chosen = o;
                if (chosen != null) Add(m.Groups[1].Value, chosen.Groups[1].Success ? chosen.Groups[1].Value : chosen.Groups[3].Value);
            }
            return fields;
        }

        string Save(HttpClient browser, string edit, Dictionary<string, string> fields) =>
            browser.PostAsync(site.Url(edit), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;

        [Fact]
        public void AnIpRangeIsEditedFromItsRowAndItsDescriptionScheduleAndOptionsAreKept()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysIPScanRanges(Servername, Ipstart, Ipend, Enabled, PingTimeout, SSHport, SIPPort, Description, Day1, Day2, Day1time, Day2time, Waittime) "
                + "VALUES('localhost', '10.9.0.1', '10.9.0.20', 1, 2, 22, 5060, 'Edit me', 1, 1, '12:00', '12:00', 1)");
            string edit = EditLink(browser, "Edit me");
            Assert.Contains("$(\"#scanningtargets .actEditScanTarget\").click(function () {", site.Html(browser, "/Scanning/ScanningMethods/Default.aspx"));
            var fields = Fields(site.Html(browser, edit));
            Assert.Equal("10.9.0.1|10.9.0.20|2|Edit me|on|3", fields["Ipstart"] + "|" + fields["Ipend"] + "|" + fields["PingTimeout"] + "|" + fields["description"] + "|" + fields["chkDay1"] + "|" + fields["ScanningTarget"]);
            fields["description"] = "Edited range";
            fields.Remove("chkDay1");
            fields["txtTue"] = "08:30";
            fields["PingTimeout"] = "5";
            fields["chNoSSH"] = "on";
            Assert.Contains("\"Error\":false", Save(browser, edit, fields));
            Assert.Equal("Edited range|0|1|08:30|5|1", site.Scalar("SELECT description || '|' || day1 || '|' || day2 || '|' || day2time || '|' || pingtimeout || '|' || nossh FROM tsysIPScanRanges WHERE ipstart = '10.9.0.1'"));
            fields = Fields(site.Html(browser, EditLink(browser, "Edited range"))); // the dialog opened again
            Assert.Equal("Edited range|False|08:30|5|on", fields["description"] + "|" + fields.ContainsKey("chkDay1") + "|" + fields["txtTue"] + "|" + fields["PingTimeout"] + "|" + fields["chNoSSH"]);
        }

        [Fact]
        public void EveryOtherTypesTargetOpensItsEditDialogFilledAndKeepsItsNewDescription()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssetGroups(AssetGroup, Dynamic) VALUES('Edit group', 0)");
            string days = "Day1, Day1time, Enabled, Servername, Description) VALUES(1, '12:00', 1, 'localhost', ";
            var targets = new[]
            {   // type, its table, what the dialog shows of it, its row
                new[] { "1", "tsysASDomains", "edit.example.com", "INSERT INTO tsysASDomains(Domainname, Netbiosname, Enabled, Servername, Description) VALUES('edit.example.com', 'EDITDOM', 1, 'localhost', " },
                new[] { "2", "tsysASWorkgroups", "EDITWG", "INSERT INTO tsysASWorkgroups(Workgroup, Enabled, Servername, Description) VALUES('EDITWG', 1, 'localhost', " },
                new[] { "4", "tsysAssetGroupScan", "selected=\"selected\">Edit group", "INSERT INTO tsysAssetGroupScan(Type, AssetGroupID, " + days.Replace("VALUES(", "VALUES(1, (SELECT AssetGroupID FROM tblAssetGroups WHERE AssetGroup = 'Edit group'), ") },
                new[] { "5", "tsysAssetGroupScan", "<option value=\"11\" selected=\"selected\">", "INSERT INTO tsysAssetGroupScan(Type, AssetType, " + days.Replace("VALUES(", "VALUES(2, 11, ") },
                new[] { "6", "tsysAssetGroupScan", "<option value=\"web40repallservers\" selected=\"selected\">", "INSERT INTO tsysAssetGroupScan(Type, Report, " + days.Replace("VALUES(", "VALUES(3, 'web40repallservers', ") },
                new[] { "7", "tsysAdsischedule", "PC-EDIT", "INSERT INTO tsysAdsischedule(Scantype, Scantarget, Netbiosdomain, " + days.Replace("VALUES(", "VALUES(1, 'PC-EDIT', 'EDITDOM', ") },
                new[] { "8", "tsysAdsischedule", "ou=pcs,dc=edit", "INSERT INTO tsysAdsischedule(Scantype, Scantarget, Netbiosdomain, " + days.Replace("VALUES(", "VALUES(2, 'ou=pcs,dc=edit', 'EDITDOM', ") },
                new[] { "9", "tsysUserSchedule", "ou=users,dc=edit", "INSERT INTO tsysUserSchedule(Scantarget, Netbiosdomain, " + days.Replace("VALUES(", "VALUES('ou=users,dc=edit', 'EDITDOM', ") },
                new[] { "10", "tsyslogschedule", "PC-EVLOG", "INSERT INTO tsyslogschedule(Scantype, Scantarget, Netbiosdomain, EveryX, EveryXvalue, Enabled, Servername, Description) VALUES(1, 'PC-EVLOG', 'EDITDOM', 'M', 3, 1, 'localhost', " },
                new[] { "11", "tsyslogschedule", "ou=logs,dc=edit", "INSERT INTO tsyslogschedule(Scantype, Scantarget, Netbiosdomain, EveryX, EveryXvalue, Enabled, Servername, Description) VALUES(2, 'ou=logs,dc=edit', 'EDITDOM', 'H', 4, 1, 'localhost', " },
            };
            site.Execute("INSERT INTO tsysASOU(OU, Servername) VALUES('ou=lab,dc=edit,dc=example,dc=com', 'localhost'); INSERT INTO tsysASSites(Servername, Sitename, NetbiosName) VALUES('localhost', 'Gent', 'EDITDOM')");
            foreach (var target in targets)
            {
                site.Execute(target[3] + "'edit type " + target[0] + "')");
                string edit = EditLink(browser, "edit type " + target[0]), form = site.Html(browser, edit);
                Assert.Contains(target[2], form);
                var fields = Fields(form);
                Assert.Equal(target[0] + "|edit type " + target[0] + "|on", fields["ScanningTarget"] + "|" + fields["description"] + "|" + fields["Enabled"]);
                fields["description"] = "edited type " + target[0];
                if (target[0] == "1") fields["chksm"] = Site.Checksum(fields["DomDNS"] + fields["Netbiosdomain"]); // as the dialog's submit sends it
                Assert.Contains("\"Error\":false", Save(browser, edit, fields));
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM " + target[1] + " WHERE description = 'edited type " + target[0] + "' AND enabled = 1"));
            }
            Assert.Equal("ou=lab,dc=edit,dc=example,dc=com|Gent|M", site.Scalar("SELECT (SELECT OU FROM tsysASOU WHERE OU LIKE '%dc=edit%') || '|' || (SELECT group_concat(Sitename) FROM tsysASSites WHERE NetbiosName = 'EDITDOM') || '|' || (SELECT EveryX FROM tsyslogschedule WHERE Scantarget = 'PC-EVLOG')"));
        }

        [Fact]
        public void WorkgroupChosenShowsItsRowAloneAndIsAddedAndListed()
        {
            var browser = site.Admin();
            string form = site.Html(browser, Add);
            Assert.Contains("<tr class=\"Workgroup\">", form);
            Assert.Contains("2: ['.Workgroup', '']", form);
            Assert.Contains("3: ['.IPAddress, .schedule', 'txtIpStart txtIpend txtPingTimeout SSHPort' + days + ' txtRecurr SIPPort']", form);
            Assert.Contains("form.find(targettypes[type.val()][0]).show();", form);

            string answer = Post(browser, form, new Dictionary<string, string> { ["ScanningTarget"] = "2", ["WorkgroupTxt"] = "LABGROUP", ["description"] = "Lab", ["chksm"] = "" });
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal("Lab", site.Scalar("SELECT description FROM tsysASWorkgroups WHERE servername = 'localhost' AND workgroup = 'LABGROUP'"));
            Assert.Contains(">LABGROUP</td>", site.Html(browser, "/Scanning/ScanningMethods/Default.aspx"));
        }

        [Fact]
        public void WindowsComputerIsSavedOnlyWithTheChecksumOfItsOwnFields()
        {
            var browser = site.Admin();
            string form = site.Html(browser, Add);
            Assert.Contains("7: ['.Target, .DomainNetbios, .schedule', 'Target DomNetbios' + days]", form);
            var typed = new Dictionary<string, string> { ["ScanningTarget"] = "7", ["Target"] = "PC-LAB1", ["DomNetbios"] = "LAB", ["chMon"] = "on" };
            // the IP range's checksum, which the dialog sent whatever the type: the save checks it and saves nothing
            typed["chksm"] = Site.Checksum("2" + "22" + Times + "1" + "5060");
            Assert.Contains("\"Error\":false", Post(browser, form, typed));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysAdsischedule WHERE scantarget = 'PC-LAB1'"));

            typed["chksm"] = Site.Checksum("PC-LAB1" + "LAB" + Times);
            Assert.Contains("\"Error\":false", Post(browser, form, typed));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysAdsischedule WHERE scantarget = 'PC-LAB1' AND scantype = 1 AND netbiosdomain = 'LAB'"));
        }

        [Fact]
        public void ScanNowItemsShowTheirAnswersMessage()
        {
            var browser = site.Admin();
            // the first commit's items hand popAlertInfo/popAlertError the answer as it came
            string page = site.Html(browser, "/Scanning/ScanningMethods/Default.aspx");
            Assert.Contains("popAlertInfo(data);", page);
            string script = site.Html(browser, "/js/ConfigTable.js");
            Assert.Contains("return json && typeof json == \"object\" && \"Emsg\" in json ? json.Emsg || done : message;", script);
            Assert.Contains("popAlertMessage(message, \"Done.\"), title || \"Information\");", script);
            Assert.Contains("popAlertMessage(message, \"An error occurred.\"), title || \"Error\");", script);
            string answer = browser.PostAsync(site.Url("/Scanning/ScanningMethods/ScanningServerActions.aspx?action=scanworkgroup&Servername=localhost"),
                new FormUrlEncodedContent(new Dictionary<string, string> { ["popup"] = "true" })).Result.Content.ReadAsStringAsync().Result;
            Assert.StartsWith("{\"ErrorType\":\"\",\"Error\":false,\"Emsg\":\"\",", answer);
            // Active Directory's scan now is stamped as a domain change, which the scanning service reloads its domains by
            site.Execute("UPDATE tsysUpdate SET AsDomains = NULL");
            browser.PostAsync(site.Url("/Scanning/ScanningMethods/ScanningServerActions.aspx?action=scanactivescanning&Servername=localhost"),
                new FormUrlEncodedContent(new Dictionary<string, string> { ["popup"] = "true" })).Wait();
            Assert.NotEqual(System.DBNull.Value, site.Scalar("SELECT AsDomains FROM tsysUpdate WHERE Config = 1"));
        }
    }
}
