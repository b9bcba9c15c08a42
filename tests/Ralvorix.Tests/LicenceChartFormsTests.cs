using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>A licence's tabs (LicenseActions.aspx's fragments, opened by forms.js's licenseTabs from the
    /// licence lists), the Chart widget's jqplot plugins, the e-mail alerts' dialog Save, a dynamic group's Add filter.</summary>
    [Collection("site")]
    public class LicenceChartFormsTests
    {
        readonly Site site;
        public LicenceChartFormsTests(Site site) { this.site = site; }

        const string Actions = "/Software/licenses/LicenseActions.aspx?action=";

        long NewLicence(string name)
        {
            site.Execute("INSERT INTO tblLicenses (softwareName, Priceperlicense, LicenseType) VALUES ('" + name + "', 500, 11)");
            return (long)site.Scalar("SELECT LicenseidID FROM tblLicenses WHERE softwareName = '" + name + "'");
        }

        [Fact]
        public void ASoftwareLicencesInfoAndOrdersAreSavedFromItsTabs()
        {
            var browser = site.Admin();
            long id = NewLicence("Tab Suite");
            string list = site.Html(browser, "/Software/licenses/SoftwareLicenses.aspx");
            Assert.Contains("forms.js\" type=\"text/javascript\"></script>", list);
            Assert.Contains("{ \"License info\": \"getinfo\", \"Software\": \"getsoftware\", \"Orders\": \"getorders\", \"Documents\": \"getdocs\" }", list);
            Assert.Contains("function licenseTabs(title, id, tabs) {", site.Html(browser, "/forms.js"));

            // the info tab: its type select lists the fresh install's type of an added licence, so its Save stores price and owner
            string info = site.Html(browser, Actions + "getinfo&id=" + id);
            Assert.Matches("<option value=\"11\"\\s*selected=\"selected\">\\s*Per device</option>", info);
            string saved = site.PostBack(browser, Actions + "getinfo&id=" + id, info, new Dictionary<string, string>
                { ["Priceperlicense"] = "120", ["LicenseType"] = "11", ["LicenseOwner"] = "Finance" }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", saved);
            Assert.Equal("120|Finance", site.Scalar("SELECT CAST(Priceperlicense AS INTEGER) || '|' || LicenseOwner FROM tblLicenses WHERE LicenseidID = " + id));

            string order = site.Html(browser, Actions + "addorder&id=" + id);
            site.PostBack(browser, Actions + "addorder&id=" + id, order, new Dictionary<string, string> { ["Nrlicenses"] = "5", ["Priceperlicense"] = "80",
                ["Orderdate"] = Regex.Match(order, "id=\"Orderdate\" name=\"Orderdate\" value=\"([^\"]+)\"").Groups[1].Value, ["Ordernumber"] = "PO-77" });
            Assert.Contains("<td axis=\"Ordernumber\">PO-77</td>", site.Html(browser, Actions + "getorders&id=" + id));
            long orderId = (long)site.Scalar("SELECT LicensesuborderID FROM tblSublicensesOrders WHERE LicenseidID = " + id);
            site.Html(browser, Actions + "delorder&LicensesuborderID=" + orderId);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblSublicensesOrders WHERE LicenseidID = " + id));
        }

        [Fact]
        public void ALicenceDocumentIsAddedDownloadedAndDeleted()
        {
            var browser = site.Admin();
            long id = NewLicence("Doc Suite");
            string form = site.Html(browser, Actions + "adddoc&id=" + id);
            Assert.Contains("\"Error\":false", site.PostFile(browser, Actions + "adddoc&id=" + id, form, "fileupload", "contract.txt", "Licence document text"));
            string link = (string)site.Scalar("SELECT Doclink FROM tblSublicenseDocs WHERE LicenseidID = " + id);
            Assert.Contains("getdocfile&id=" + link + "\">contract.txt</a>", site.Html(browser, Actions + "getdocs&id=" + id));

            // the file as it was sent, nothing after it (the folder it is written to and read from is one)
            var file = site.Get(browser, Actions + "getdocfile&id=" + link);
            Assert.Equal(HttpStatusCode.OK, file.StatusCode);
            Assert.Equal("Licence document text", file.Content.ReadAsStringAsync().Result);

            site.Html(browser, Actions + "deldoc&LicensesubdocID=" + link);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblSublicenseDocs WHERE LicenseidID = " + id));
            Assert.Equal(HttpStatusCode.InternalServerError, site.Get(browser, Actions + "getdocfile&id=" + link).StatusCode);
        }

        [Fact]
        public void TheWindowsAndSqlServerLicencesOpenTheirTabs()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblOsLicenses (OS, Priceperlicense) VALUES ('Tab OS Pro', 150)");
            long os = (long)site.Scalar("SELECT OSLicenseidID FROM tblOsLicenses WHERE OS = 'Tab OS Pro'");
            string list = site.Html(browser, "/Software/licenses/WindowsLicenses.aspx");
            Assert.Contains("$(\"table.tableList tr:not(.dummy) td:first-child\").wrapInner(\"<a href='#' class='ostabs' title='License info'></a>\")", list);
            Assert.Contains("{ \"License info\": \"getosinfo\", \"Operating systems\": \"getossoftware\", \"Orders\": \"getosorders\", \"Documents\": \"getosdocs\" }", list);
            foreach (string tab in new[] { "getosinfo", "getossoftware", "getosorders", "getosdocs" }) site.Html(browser, Actions + tab + "&id=" + os);
            Assert.Contains("{ \"License info\": \"getsqlinfo\", \"Orders\": \"getsqlorders\", \"Documents\": \"getsqldocs\", \"Servers\": \"getsqlservers\" }",
                site.Html(browser, "/Software/licenses/licensecalcsql.aspx"));
        }

        [Fact]
        public void TheChartWidgetAsksItsPluginsFromTheSitesRoot()
        {
            var browser = site.Admin();
            long id = (long)site.Scalar("SELECT MIN(TabControlID) FROM tsysWebTabControls WHERE ControlID = 21");
            string widget = site.Html(browser, "/Widgets/Chart.aspx?TabControlID=" + id);
            Assert.DoesNotContain("src=\"jqplot/", widget);
            foreach (string plugin in new[] { "pieRenderer", "barRenderer", "categoryAxisRenderer", "pointLabels", "highlighter" })
            {
                Assert.Contains("src=\"/Widgets/jqplot/plugins/jqplot." + plugin + ".min.js\"", widget);
                site.Html(browser, "/Widgets/jqplot/plugins/jqplot." + plugin + ".min.js");
            }
        }

        [Fact]
        public void TheEmailAlertsDialogSavesOnlyWhatItsRequiredFieldsPass()
        {
            var browser = site.Admin();
            Assert.Contains("if ($('#emaildialog form').valid()) // the form's own required fields",
                site.Html(browser, "/Configuration/Emailalerts/Default.aspx"));
            Assert.Matches("name=\"Mailgroup\"[^>]*class=\"required\"", site.Html(browser, "/Configuration/Emailalerts/Emailactions.aspx?action=addmailgroup"));
        }

        [Fact]
        public void ADynamicGroupsAddFilterShowsTheTypeItIsSwappedTo()
        {
            var browser = site.Admin();
            string form = site.Html(browser, "/configuration/Assetgroups/AssetgroupsActions.aspx?action=addFilter&assetGroupID=1");
            Assert.Contains("$(\"#filterTypeDrp\").val(\"11\"); // the type select shows the type the form is swapped to\r\n          swapFilterType(\"11\");", form);
            Assert.Contains("<option value=\"11\" >Architecture</option>", form);
        }
    }
}
