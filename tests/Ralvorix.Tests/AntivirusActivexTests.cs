using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The anti-virus software list ~/Software/Antivirus/ (GARTATRO.CF.AntivirusActions) and the safe ActiveX GUIDs of the
    /// software authorization page (ActivexActions.aspx, GARTATRO.CF.ActiveX_ActivexActions): added, edited, deleted.</summary>
    [Collection("site")]
    public class AntivirusActivexTests
    {
        readonly Site site;
        public AntivirusActivexTests(Site site) { this.site = site; }

        string Post(HttpClient browser, string path, Dictionary<string, string> fields) =>
            browser.PostAsync(site.Url(path), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;

        string Dialog(HttpClient browser, string path, Dictionary<string, string> fields) =>
            site.PostBack(browser, path, site.Html(browser, path), fields).Content.ReadAsStringAsync().Result;

        [Fact]
        public void AntivirusSoftwareIsAddedRenamedAndDeleted()
        {
            var browser = site.Admin();
            const string actions = "/Software/Antivirus/AntivirusActions.aspx";
            Assert.Contains("\"Error\":false", Dialog(browser, actions + "?action=frmaddantivirus", new Dictionary<string, string> { ["name"] = "Shield Pro" }));
            Assert.Contains("<td class=\"required\" axis=\"Software\">Shield Pro</td>", site.Html(browser, "/Software/Antivirus/Default.aspx"));
            Assert.Contains("[\"Shield Pro 2\"]", Post(browser, actions + "?action=tsysantivirus", new Dictionary<string, string> { ["value"] = "Shield Pro 2", ["originalvalue"] = "Shield Pro" }));
            Post(browser, actions + "?action=deltsysantivirus", new Dictionary<string, string> { ["Software"] = "Shield Pro 2" });
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysantivirus WHERE software LIKE 'Shield Pro%'"));
        }

        [Fact]
        public void ASafeActiveXGuidIsAddedEditedAndDeletedButNeverEmpty()
        {
            var browser = site.Admin();
            const string actions = "/Software/Authorization/ActivexActions.aspx";
            Assert.Contains("Please enter the ActiveX GUID.", Dialog(browser, actions + "?action=frmaddactivex", new Dictionary<string, string> { ["guid"] = " ", ["remark"] = "none" }));
            Assert.Contains("\"Error\":false", Dialog(browser, actions + "?action=frmaddactivex", new Dictionary<string, string> { ["guid"] = "{8AD9C840-044E-11D1-B3E9-00805F499D93}", ["remark"] = "Java plug-in" }));
            Assert.Contains("<td axis=\"Remark\">Java plug-in</td>", site.Html(browser, "/Software/Authorization/Default.aspx"));

            Post(browser, actions + "?action=tblSafeguids", new Dictionary<string, string> { ["guid"] = "{8AD9C840-044E-11D1-B3E9-00805F499D93}", ["value"] = "Java", ["originalvalue"] = "Java plug-in" });
            Assert.Equal("Java", site.Scalar("SELECT remark FROM tblSafeguids WHERE guid = '{8AD9C840-044E-11D1-B3E9-00805F499D93}'"));
            Post(browser, actions + "?action=deltblSafeguid", new Dictionary<string, string> { ["guid"] = "{8AD9C840-044E-11D1-B3E9-00805F499D93}" });
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblSafeguids"));
        }
    }
}
