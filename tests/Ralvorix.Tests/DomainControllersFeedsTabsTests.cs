using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Scanning targets' domain controllers added from the list's last row, the RSS widget's CDATA descriptions (stubs/Yql) and a
    /// widget dropped on a new dashboard tab (issue 88, items 5, 7 and 8).</summary>
    [Collection("site")]
    public class DomainControllersFeedsTabsTests
    {
        readonly Site site;
        public DomainControllersFeedsTabsTests(Site site) { this.site = site; }

        /// <summary>A new tab of the admin's dashboard, as Add New Tab's dialog makes it.</summary>
        string Tab(HttpClient browser, string name) =>
            site.PostBack(browser, "/AddTabs.aspx", site.Html(browser, "/AddTabs.aspx"), new Dictionary<string, string> { ["txtTabs"] = name, ["chksm"] = Site.Checksum(name) })
                .Content.ReadAsStringAsync().Result.Trim();

        void RemoveTab(HttpClient browser, string tab) =>
            browser.PostAsync(site.Url("/RemoveTab.aspx"), new FormUrlEncodedContent(new Dictionary<string, string> { ["tabID"] = tab })).Wait();

        [Fact]
        public void TheDomainControllersLastRowOpensTheAddDialogWhoseAnswerIsListed()
        {
            const string add = "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=AddPreferredDomainController&Servername=localhost";
            var browser = site.Admin();
            try
            {
                // the row (id -1) opens the dialog in popEditForm and puts the answer's row above it; the answer's edit link works as the listed ones'
                string page = site.Html(browser, "/Scanning/ScanningMethods/Default.aspx");
                string row = Regex.Match(page, @"\$\("".DoulbeClickTable tr.dummy:last""\).click\(function \(e\) \{[\s\S]*?\n                    \}\);").Value;
                Assert.Contains("popEditForm(\"" + add + "\", \"Add domain controller\"", row);
                Assert.Contains("row.before(", row);
                Assert.Contains("$(\".editPrefDomainController\").live('click',function () {", page);

                string form = site.Html(browser, add);
                Assert.Contains("<input type=\"hidden\" name=\"servername\" value=\"localhost\"/>", form);
                string answer = site.PostBack(browser, add, form, new Dictionary<string, string> { ["dns"] = "dc7.h7.example", ["netbios"] = "H7CORP" }).Content.ReadAsStringAsync().Result;
                long id = (long)site.Scalar("SELECT DomainControllerID FROM tsysDomainControllers WHERE DomainNetbios = 'H7CORP' AND ServerName = 'localhost'");
                Assert.Contains("\"AddedRows\":[[\"" + id + "\",\"dc7.h7.example\",\"H7CORP\",\"<a href='#' class='editPrefDomainController'>", answer);
                Assert.Contains("<a href='#' rel='delPrefDomainController' class='table-action-deletelink'>", answer); // as the page's delete handler finds its links
                Assert.Contains("<td class=\"lock\" axis=\"dns\">dc7.h7.example</td>", site.Html(browser, "/Scanning/ScanningMethods/Default.aspx"));

                answer = site.PostBack(browser, add, form, new Dictionary<string, string> { ["dns"] = "dc8.h7.example", ["netbios"] = "H7CORP" }).Content.ReadAsStringAsync().Result;
                Assert.Contains("\"Emsg\":\"A Domain Controller with this netbios already exists.\"", answer);
            }
            finally
            {
                site.Execute("DELETE FROM tsysDomainControllers WHERE DomainNetbios = 'H7CORP'");
            }
        }
    }
}
