using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The custom scanning /Scanning/CustomScanning/Default.aspx (in ~/Scanning/Scanning.master): the files and registry keys
    /// the scanner collects (tsysFiles, tsysRegistry), added through the dialogs of its actions CustomScanningActions.aspx
    /// (GARTATRO.CF.CustomScanningActions), on the running site.</summary>
    [Collection("site")]
    public class CustomScanningTests
    {
        const string Page = "/Scanning/CustomScanning/Default.aspx";
        const string Actions = "/Scanning/CustomScanning/CustomScanningActions.aspx?action=";
        readonly Site site;
        public CustomScanningTests(Site site) { this.site = site; }




        /// <summary>The add dialog of a registry key, posted back as its form holds it.</summary>
        string AddRegistryKey(HttpClient browser, string rootkey, string regpath, string regvalue, string chksm)
        {
            string form = site.Html(browser, Actions + "frmaddTsysregistry");
            Assert.Contains("<select name=\"Rrootkey\" id=\"Rrootkey\"", form);
            Assert.Contains("name=\"txtRegpath\"", form);
            return site.PostBack(browser, Actions + "frmaddTsysregistry", form, new Dictionary<string, string>
            {
                ["Rrootkey"] = rootkey, ["txtRegpath"] = regpath, ["txtRegvalue"] = regvalue, ["REnabled"] = "on", ["chksm"] = chksm,
            }).Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void AdminAddsAFileScanAndThePageListsTheScans()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysFiles (searchfile, enabled) VALUES ('%windir%\\system32\\lab.dll', 1)");
            site.Execute("INSERT INTO tsysRegistry (rootkey, regpath, regvalue, enabled) VALUES ('HKEY_CURRENT_USER', 'Software\\Lab', 'Edition', 0)");
            string html = site.Html(browser, Page);
            Assert.Contains("<td class=\"required\"  axis=\"Searchfile\">%windir%\\system32\\lab.dll</td>", html);
            Assert.Contains("<option value=\"HKEY_CURRENT_USER\"  selected='selected' >HKEY_CURRENT_USER</option>", html);
            Assert.Contains("<td class=\"required\"  axis=\"RegPath\">Software\\Lab</td>", html);

            string file = "%programfiles%\\Lab\\lab.exe";
            string form = site.Html(browser, Actions + "frmaddTsysfiles");
            Assert.Contains("<input type=\"text\" name=\"txtfilename\" id=\"txtfilename\"", form);
            string answer = site.PostBack(browser, Actions + "frmaddTsysfiles", form, new Dictionary<string, string>
            {
                ["txtfilename"] = file, ["fEnabled"] = "on", ["chksm"] = Site.Checksum(file),
            }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            object id = site.Scalar("SELECT versionid FROM tsysFiles WHERE searchfile = '" + file + "' AND enabled = 1");
            Assert.NotNull(id);
            Assert.Contains("\"" + id + "\"]]", answer);

            html = site.Html(browser, Page);
            Assert.Contains("axis=\"Searchfile\">" + file + "</td>", html);
            Assert.Contains("<td class=\"dummy\" axis=\"VersionID\">" + id + "</td>", html);
        }

        [Fact]
        public void APathOrValueIsEditedInItsCellAsOnTheConfigurationTables()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysFiles (searchfile, enabled) VALUES ('%windir%\\edit\\old.dll', 1)");
            site.Execute("INSERT INTO tsysRegistry (rootkey, regpath, regvalue, enabled) VALUES ('HKEY_LOCAL_MACHINE', 'SOFTWARE\\EditOld', 'Edition', 1)");
            object file = site.Scalar("SELECT versionid FROM tsysFiles WHERE searchfile = '%windir%\\edit\\old.dll'"), key = site.Scalar("SELECT regid FROM tsysRegistry WHERE regpath = 'SOFTWARE\\EditOld'");
            // the page's own script and ConfigTable.js, run as the browser runs them: a cell clicked, a new text typed in its box, the box left
            string script = Regex.Match(site.Html(browser, Page), "<script type=\"text/javascript\">((?:(?!</script>)[\\s\\S])*?function checksum[\\s\\S]*?)</script>").Groups[1].Value;
            var js = CredentialsTests.Script(site, browser, site.Html(browser, "/js/ConfigTable.js.aspx"), script);
            js.Execute("var r = row('editTsysfiles', { Searchfile: '%windir%\\\\edit\\\\old.dll', VersionID: '" + file + "' }); click('td[axis]:not(.lock)', r.d.cells[0]); box.val('%windir%\\\\edit\\\\new.dll'); handlers['blur '].call(box);" +
                "r = row('editTsysregistry', { RegPath: 'SOFTWARE\\\\EditOld', Regvalue: 'Edition', RegID: '" + key + "' }); click('td[axis]:not(.lock)', r.d.cells[0]); box.val('SOFTWARE\\\\EditNew'); handlers['blur '].call(box);");
            string html = site.Html(browser, Page);
            Assert.Contains("axis=\"Searchfile\">%windir%\\edit\\new.dll</td>", html);
            Assert.Contains("axis=\"RegPath\">SOFTWARE\\EditNew</td>", html);
            Assert.Equal("Edition", site.Scalar("SELECT regvalue FROM tsysRegistry WHERE regid = " + key));
        }

        [Fact]
        public void ARegistryScanWithoutPathOrWithAForgedChecksumIsRefused()
        {
            var browser = site.Admin();
            string answer = AddRegistryKey(browser, "HKEY_LOCAL_MACHINE", "", "Refused", Site.Checksum("Refused"));
            Assert.Contains("\"Error\":true", answer);
            Assert.Contains("\"Emsg\":\"Invalid path selected.\"", answer);
            answer = AddRegistryKey(browser, "HKEY_LOCAL_MACHINE", "SOFTWARE\\Forged", "Refused", Site.Checksum("Other"));
            Assert.Contains("\"AddedRows\":[]", answer);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysRegistry WHERE regvalue = 'Refused'"));

            answer = AddRegistryKey(browser, "HKEY_LOCAL_MACHINE", "SOFTWARE\\Lab", "Build", Site.Checksum("SOFTWARE\\LabBuild"));
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal("HKEY_LOCAL_MACHINE|1", site.Scalar("SELECT rootkey || '|' || enabled FROM tsysRegistry WHERE regpath = 'SOFTWARE\\Lab' AND regvalue = 'Build'"));
        }

        [Fact]
        public void AnAddedRegistryScansReportLinkListsTheAssetsWhereItsValueWasFound()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssets (AssetName, AssetUnique, Assettype) VALUES ('R98-REG', 'R98-REG', -1)");
            site.Execute("INSERT INTO tblRegistry (AssetID, Regkey, Valuename, [Value]) SELECT AssetID, 'HKEY_LOCAL_MACHINE\\SOFTWARE\\R98Added', 'Channel', 'beta' FROM tblAssets WHERE AssetName = 'R98-REG'");
            string answer = AddRegistryKey(browser, "HKEY_LOCAL_MACHINE", "SOFTWARE\\R98Added", "Channel", Site.Checksum("SOFTWARE\\R98AddedChannel"));
            // the answer's row as the page adds it: its Report link names the value as the report reads it (@vn)
            string link = WebUtility.HtmlDecode(Regex.Match(answer.Replace("\\\"", "\"").Replace("\\\\", "\\"), "class=\"registryreport\" href=\"([^\"]*)\"").Groups[1].Value);
            Assert.StartsWith("/Report/report.aspx?det=web50registrysinglekey&", link);
            string rows = ReportTests.LinkRows(site, browser, link);
            Assert.Contains("\"Error\":false,\"Emsg\":\"1\"", rows);
            Assert.Contains(">R98-REG</a>\",\"HKEY_LOCAL_MACHINE\\\\SOFTWARE\\\\R98Added\",\"Channel\",\"beta\"", rows);
        }
    }
}
