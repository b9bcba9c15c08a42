using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Software licence tracking (the customer's own licences) on the running site: the list
    /// ~/Software/licenses/SoftwareLicenses.aspx, the actions LicenseActions.aspx (GARTATRO.CF.LicenseActions) and the
    /// compliance page licensecalc.aspx, in ~/Software/Software.master.</summary>
    [Collection("site")]
    public class LicensesTests
    {
        const string Actions = "/Software/licenses/LicenseActions.aspx";
        readonly Site site;
        public LicensesTests(Site site) { this.site = site; }



        /// <summary>A dialog of the actions, posted back as the dialog posts it.</summary>
        string Dialog(HttpClient browser, string query, string field, Dictionary<string, string> fields)
        {
            string form = site.Html(browser, Actions + query);
            Assert.Contains("name=\"" + field + "\"", form);
            return site.PostBack(browser, Actions + query, form, fields).Content.ReadAsStringAsync().Result;
        }

        static string Cells(string row) => Regex.Replace(Regex.Replace(row, "<[^>]*>", " "), "\\s+", " ").Trim();

        [Fact]
        public void AdminLicensesInstalledSoftwareAndSeesItsCompliance()
        {
            var browser = site.Admin();
            // Licenced Office 7.0 on three active assets and one that is not active any more
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) VALUES (7101, 1), (7102, 1), (7103, 1), (7104, 2)");
            site.Execute("INSERT INTO tblSoftwareUni (softwarename, softwarepublisher) VALUES ('Licenced Office', 'Contoso')");
            site.Execute("INSERT INTO tblSoftware (assetid, softid, softwareversion) SELECT AssetID, (SELECT softid FROM tblSoftwareUni WHERE softwarename = 'Licenced Office'), '7.0' FROM tblAssetCustom WHERE AssetID BETWEEN 7101 AND 7104");
            site.Execute("INSERT INTO tblLicenses (softwareName, Priceperlicense, LicenseOwner) VALUES ('Seeded Suite', 40, 'Finance')");
            Assert.Contains("axis=\"softwareName\">Seeded Suite</td>", site.Html(browser, "/Software/licenses/SoftwareLicenses.aspx"));

            // a new licence for the installed software, as the add dialog posts the software picked in its list
            string answer = Dialog(browser, "?action=addsoftware&id=-1&to=licenses", "selected", new Dictionary<string, string> { ["selected"] = "[[\"Licenced Office\",\"7.0\"]]" });
            Assert.Contains("\"Error\":false", answer);
            long id = (long)site.Scalar("SELECT LicenseidID FROM tblLicenses WHERE softwareName = 'Licenced Office'");
            Assert.Contains("[\"Licenced Office\",\"" + id + "\"]", answer);
            Assert.Equal("500|11|7.0", site.Scalar("SELECT CAST(Priceperlicense AS INTEGER) || '|' || LicenseType || '|' || (SELECT softwareVersion FROM tblSublicenses WHERE LicenseidID = " + id + ") FROM tblLicenses WHERE LicenseidID = " + id));

            // two licences ordered, as the order dialog posts them (its order date as the dialog fills it in)
            string form = site.Html(browser, Actions + "?action=addorder&id=" + id);
            string date = Regex.Match(form, "name=\"Orderdate\" value=\"([^\"]+)\"").Groups[1].Value;
            answer = site.PostBack(browser, Actions + "?action=addorder&id=" + id, form, new Dictionary<string, string> { ["Nrlicenses"] = "2", ["Priceperlicense"] = "120", ["Orderdate"] = date, ["Ordernumber"] = "PO-7", ["Licensekey"] = "" }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal("2|120|PO-7", site.Scalar("SELECT Nrlicenses || '|' || CAST(Priceperlicense AS INTEGER) || '|' || Ordernumber FROM tblSublicensesOrders WHERE LicenseidID = " + id));

            // the compliance page: 3 installed, 2 licensed, 1 missing at the licence's price
            string calc = site.Html(browser, "/Software/licenses/licensecalc.aspx");
            int at = calc.IndexOf("<span class=\"rred\">Licenced Office</span>");
            Assert.True(at > 0, "no row of the licence");
            string row = calc.Substring(at, calc.IndexOf("</tr>", at) - at);
            Assert.StartsWith("Licenced Office Per device 3 2 ", Cells(row));
            Assert.Contains("<font color=\"#FF0000\">1</font>", row);
            Assert.Contains("Licenced Office 7.0</a> - ", calc);
            Assert.Contains(">Contoso</a> (3)", calc);
            // the seeded licence covers no software: nothing installed, nothing missing
            Assert.Contains("<strong>Seeded Suite</strong>", calc);

            string list = site.Html(browser, "/Software/licenses/SoftwareLicenses.aspx");
            Assert.Contains("axis=\"softwareName\">Licenced Office</td>", list);
        }

        /// <summary>A licence's name is edited in its row (class required, axis softwareName): ConfigTable.js posts the table's id,
        /// editlicenses, with the row's LicenseidID, value and originalvalue; a name another licence has is refused.</summary>
        [Fact]
        public void ALicencesNameIsEditedInItsRowAndATakenNameIsRefused()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblLicenses (softwareName, Priceperlicense) VALUES ('Rename Suite', 10), ('Taken Suite', 10)");
            long id = (long)site.Scalar("SELECT LicenseidID FROM tblLicenses WHERE softwareName = 'Rename Suite'");
            string page = site.Html(browser, "/Software/licenses/SoftwareLicenses.aspx");
            Assert.Contains("MakeConfigtablesArray(\"#editlicenses > tbody\", \"LicenseActions.aspx\");", page);
            Assert.Contains("class=\"tableList\" id=\"editlicenses\">", page);
            Assert.Matches("<td class=\"required\" axis=\"softwareName\">Rename Suite</td>\\s*<td class=\"dummy\" axis=\"LicenseidID\"[^>]*>" + id + "</td>", page);

            string Rename(string value) => browser.PostAsync(site.Url(Actions + "?action=editlicenses"), new FormUrlEncodedContent(new Dictionary<string, string>
                { ["LicenseidID"] = id.ToString(), ["value"] = value, ["originalvalue"] = "Rename Suite" })).Result.Content.ReadAsStringAsync().Result;
            Assert.Contains("This License name already exists!", Rename("Taken Suite"));
            Assert.Contains("[\"Renamed Suite\"]", Rename("Renamed Suite"));
            Assert.Contains("axis=\"softwareName\">Renamed Suite</td>", site.Html(browser, "/Software/licenses/SoftwareLicenses.aspx"));
        }

        /// <summary>A licence's row opens and closes: the compliance page draws each licence's expand picture (img.expandrow) and
        /// defines click(obj), and the ~/forms.js it links binds the expand and collapse pictures to it, the picture as obj.</summary>
        [Fact]
        public void AComplianceRowsPicturesAreBoundToItsClick()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblLicenses (softwareName, Priceperlicense) VALUES ('Expand Suite', 10)");
            try
            {
                string calc = site.Html(browser, "/Software/licenses/licensecalc.aspx");
                Assert.Matches("<tr class=\"ne\">\\s*<td><img class=\"expandrow\"[^>]*></td>[\\s\\S]*?<strong>Expand Suite</strong>", calc);
                Assert.Contains("<script language=\"javascript\" src=\"/forms.js\" type=\"text/javascript\"></script>", calc);
                Assert.Contains("function click(obj) {\r\n            var tr = $(obj).parent().parent('tr');", calc);
                foreach (string picture in new[] { "expand", "collapse" }) // drawn with no size, a lost picture could not be clicked
                    Assert.Equal(HttpStatusCode.OK, site.Get(browser, "/images/" + picture + ".gif").StatusCode);
                string forms = site.Html(browser, "/forms.js");
                Assert.Matches("\\$\\(document\\)\\.on\\(\"click\", \"img\\.expandrow, img\\.collapserow\", function \\(\\) \\{[^}]*\\n    click\\(this\\);\\n\\}\\);", forms);
            }
            finally { site.Execute("DELETE FROM tblLicenses WHERE softwareName = 'Expand Suite'"); }
        }

        [Fact]
        public void AnOrderWithoutDateIsRefused()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblLicenses (softwareName, Priceperlicense) VALUES ('Dateless', 10)");
            long id = (long)site.Scalar("SELECT LicenseidID FROM tblLicenses WHERE softwareName = 'Dateless'");
            string answer = Dialog(browser, "?action=addorder&id=" + id, "Nrlicenses", new Dictionary<string, string> { ["Nrlicenses"] = "5", ["Priceperlicense"] = "10", ["Orderdate"] = "" });
            Assert.Contains("\"Error\":true", answer);
            Assert.Contains("\"Emsg\":\"Invalid order date.\"", answer);
            Assert.Equal(0L, (long)site.Scalar("SELECT COUNT(*) FROM tblSublicensesOrders WHERE LicenseidID = " + id));

            // and nobody signed in is sent to the login
            Assert.Equal(HttpStatusCode.Found, site.Get(site.Browser(), "/Software/licenses/licensecalc.aspx").StatusCode);
        }
    }
}
