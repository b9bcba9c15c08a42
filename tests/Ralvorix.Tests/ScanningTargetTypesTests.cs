using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Scan Now's add scanning target dialog (ScanningServerActions.aspx?action=actaddscanningtarget) shows and checks only the
    /// chosen type's rows and sends the checksum of that type's fields; Scan Now's items show their answer's message (ConfigTable.js).</summary>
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
        }
    }
}
