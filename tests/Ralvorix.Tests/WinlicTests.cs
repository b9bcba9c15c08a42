using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>OS licence tracking on the running site: the list ~/Software/licenses/WindowsLicenses.aspx
    /// (GARTATRO.CF.LicenseTracking.LoadWindowsLicences) and the compliance page licensecalcOS.aspx (web50OSlicenses).</summary>
    [Collection("site")]
    public class WinlicTests
    {
        readonly Site site;
        public WinlicTests(Site site) { this.site = site; }



        static string Cells(string html) => Regex.Replace(Regex.Replace(html, "<[^>]*>", " "), "\\s+", " ").Trim();

        [Fact]
        public void AdminSeesOsLicencesAndHowManyAreMissing()
        {
            var browser = site.Admin();
            // Windows Seeded 11 Pro on three active assets and on one that is not active any more; two licences ordered
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) VALUES (7301, 1), (7302, 1), (7303, 1), (7304, 2)");
            site.Execute("INSERT INTO tblOperatingsystem (AssetID, Caption, OtherTypeDescription) SELECT AssetID, 'Windows Seeded 11', 'Pro' FROM tblAssetCustom WHERE AssetID BETWEEN 7301 AND 7304");
            site.Execute("INSERT INTO tsysOS (OScode, OSname, Sortorder) VALUES ('10.0.99', 'Windows Seeded 11', 1)");
            site.Execute("INSERT INTO tblOsLicenses (OS, Priceperlicense, LicenseOwner) VALUES ('Seeded OS licence', 100, 'IT')");
            long id = (long)site.Scalar("SELECT OSLicenseidID FROM tblOsLicenses WHERE OS = 'Seeded OS licence'");
            site.Execute("INSERT INTO tblOssubLicenses (OSLicenseidID, OS) VALUES (" + id + ", 'Windows Seeded 11 Pro')");
            site.Execute("INSERT INTO tblOSSublicensesOrders (OSLicenseidID, Nrlicenses, Priceperlicense) VALUES (" + id + ", 2, 100)");

            string list = site.Html(browser, "/Software/licenses/WindowsLicenses.aspx");
            Assert.Contains(">Seeded OS licence</td>", list);
            Assert.Contains(">" + id + "</td>", list);

            // 3 in use, 2 licensed: 1 missing, costing one licence's price
            string report = Cells(site.Html(browser, "/Software/licenses/licensecalcOS.aspx"));
            var row = Regex.Match(report, "Seeded OS licence (\\S+) (\\S+) \\S+ (\\S+) \\S+ IT");
            Assert.True(row.Success, report);
            Assert.Equal("3", row.Groups[1].Value);
            Assert.Equal("2", row.Groups[2].Value);
            Assert.Equal("1", row.Groups[3].Value);
            Assert.Contains("Windows Seeded 11 Pro (3)", report);
        }

        /// <summary>A licence's name (td class=required axis=softwareName beside its LicenseidID) is edited in place: ConfigTable.js posts the
        /// table's id, tbloslicenses, with the row's LicenseidID; a name another licence has is refused.</summary>
        [Fact]
        public void AnOsLicencesNameIsEditedInItsRowAndATakenNameIsRefused()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblOsLicenses (OS, Priceperlicense) VALUES ('Rename OS', 100), ('Taken OS', 100)");
            long id = (long)site.Scalar("SELECT OSLicenseidID FROM tblOsLicenses WHERE OS = 'Rename OS'");
            string page = site.Html(browser, "/Software/licenses/WindowsLicenses.aspx");
            Assert.Contains("MakeConfigtablesArray(\"#tbloslicenses > tbody\", \"LicenseActions.aspx\");", page);
            Assert.Contains("class=\"tableList\" id=\"tbloslicenses\">", page);
            Assert.Matches("<td class=\"required\" axis=\"softwareName\">Rename OS</td>\\s*<td class=\"dummy\" axis=\"LicenseidID\">" + id + "</td>", page);

            string Rename(string value) => browser.PostAsync(site.Url("/Software/licenses/LicenseActions.aspx?action=tbloslicenses"), new FormUrlEncodedContent(new Dictionary<string, string>
                { ["LicenseidID"] = id.ToString(), ["value"] = value, ["originalvalue"] = "Rename OS" })).Result.Content.ReadAsStringAsync().Result;
            Assert.Contains("This License name already exists!", Rename("Taken OS"));
            Assert.Contains("[\"Renamed OS\"]", Rename("Renamed OS"));
            Assert.Contains("axis=\"softwareName\">Renamed OS</td>", site.Html(browser, "/Software/licenses/WindowsLicenses.aspx"));
        }

        /// <summary>Add new License opens LicenseActions.aspx?action=addos&amp;id=-1 in the page's dialog, which posts the checked
        /// operating systems as the JSON list selected; none checked is refused.</summary>
        [Fact]
        public void AWindowsLicenceIsAddedThroughTheAddDialog()
        {
            var browser = site.Admin();
            Assert.Contains("$(\"a.addlicenses\").click(function () {", site.Html(browser, "/Software/licenses/WindowsLicenses.aspx"));
            const string add = "/Software/licenses/LicenseActions.aspx?action=addos&id=-1";
            string form = site.Html(browser, add);
            Assert.Contains("<input type=\"hidden\" name=\"selected\" id=\"selected\" />", form);
            Assert.Contains("\"Error\":true", site.PostBack(browser, add, form, new Dictionary<string, string> { ["selected"] = "[]" }).Content.ReadAsStringAsync().Result);
            string answer = site.PostBack(browser, add, form, new Dictionary<string, string> { ["selected"] = "[\"Windows Added 12 Pro\"]" }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Contains(">Windows Added 12 Pro</td>", site.Html(browser, "/Software/licenses/WindowsLicenses.aspx"));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tblOssubLicenses WHERE OS = 'Windows Added 12 Pro'"));
        }
    }
}
