using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Software licences' Add new License (~/Software/licenses/SoftwareLicenses.aspx): the page opens
    /// LicenseActions.aspx?action=addsoftware in its dialog, whose list script lists the installed software of getsoftwarelist and
    /// keeps the checked rows' software and version in selected; the licence is then listed and in licence compliance.</summary>
    [Collection("site")]
    public class SoftwareLicenceAddDialogTests
    {
        readonly Site site;
        public SoftwareLicenceAddDialogTests(Site site) { this.site = site; }

        [Fact]
        public void ASoftwareLicenceIsAddedThroughTheAddDialog()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) VALUES (7201, 1), (7202, 1)");
            site.Execute("INSERT INTO tblSoftwareUni (softwarename, softwarepublisher) VALUES ('Dialog Suite', 'Fabrikam')");
            site.Execute("INSERT INTO tblSoftware (assetid, softid, softwareversion) SELECT AssetID, (SELECT softid FROM tblSoftwareUni WHERE softwarename = 'Dialog Suite'), '3.0' FROM tblAssetCustom WHERE AssetID IN (7201, 7202)");
            Assert.Contains("$(\"a.addlicenses\").click(function () {", site.Html(browser, "/Software/licenses/SoftwareLicenses.aspx"));

            const string add = "/Software/licenses/LicenseActions.aspx?action=addsoftware&id=-1&to=licenses";
            string form = site.Html(browser, add);
            Assert.Contains("$.getJSON($(\"#softwarelist\").attr(\"title\"), { id: $(\"#licenseid\").val(), sEcho: 1, iDisplayStart: 0, iDisplayLength: 100000 }", form);
            string list = Regex.Match(form, "<table id=\"softwarelist\" class=\"tableList\" title=\"([^\"]+)\"").Groups[1].Value;
            string id = Regex.Match(form, "<input type=\"hidden\" id=\"licenseid\" value=\"([^\"]+)\"").Groups[1].Value;
            Assert.Contains("\"1\":\"Dialog Suite\",\"2\":\"Fabrikam\",\"3\":\"3.0\",\"4\":\"2\"", site.Html(browser, list + "&id=" + id + "&sEcho=1&iDisplayStart=0&iDisplayLength=100000"));

            string answer = site.PostBack(browser, add, form, new Dictionary<string, string> { ["selected"] = "[[\"Dialog Suite\",\"3.0\"]]" }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Contains("axis=\"softwareName\">Dialog Suite</td>", site.Html(browser, "/Software/licenses/SoftwareLicenses.aspx"));
            Assert.Contains("<span class=\"rred\">Dialog Suite</span>", site.Html(browser, "/Software/licenses/licensecalc.aspx"));
        }
    }
}
