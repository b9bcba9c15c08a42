using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The report editor's way in for a new report (the main menu's New report, ~/main.master) and the reports list's
    /// delete icon (/Report/report.aspx?det=all, .delreport): CustomConfirm asks, totalreport.aspx?remove= deletes the report,
    /// the list is read again past its cache.</summary>
    [Collection("site")]
    public class NewReportLinkTests
    {
        readonly Site site;
        public NewReportLinkTests(Site site) { this.site = site; }

        [Fact]
        public void ANewReportIsMadeFromTheMenuAndDeletedFromTheList()
        {
            var browser = site.Admin();
            string link = Regex.Match(site.Html(browser, "/Default.aspx"), "<a href=\"([^\"]*)\">New report</a>").Groups[1].Value;
            Assert.Equal("/editreport.aspx", link);
            var fields = new Dictionary<string, string> { ["QueryBuilder1$SQLEditor1"] = "SELECT tblAssets.AssetName FROM tblAssets", ["QueryBuilder1$Execute"] = "Execute",
                ["reporttitle"] = "Menu made report", ["chksm"] = Site.Checksum("Menu made report") };
            site.PostBack(browser, link, site.Html(browser, link), fields);
            string name = (string)site.Scalar("SELECT Reportquery FROM tsysreports WHERE Reporttitle = 'Menu made report'");
            Assert.Contains("\"" + name + "\"", site.Html(browser, "/ReportJson.aspx?det=all&top=500&page=1&cache=0"));

            string list = site.Html(browser, "/Report/report.aspx?det=all");
            Assert.Contains("$(document).on('click', '.delreport', function () {\r\n            var element = this;\r\n            CustomConfirm('Delete this report?', function (ok) {\r\n                if (ok) $.post(\"/totalreport.aspx?remove=\" + encodeURIComponent(element.id), '', function () { Getreport(false, true); });", list);
            site.Html(browser, "/totalreport.aspx?remove=" + name);
            Assert.DoesNotContain("\"" + name + "\"", site.Html(browser, "/ReportJson.aspx?det=all&top=500&page=1&cache=0"));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysDBObjects WHERE DBobjName = '" + name + "'"));
        }
    }
}
