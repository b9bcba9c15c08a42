using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The Export links of an asset's software pages: ~/export.aspx?export=xls|csv|xml&amp;det=&lt;named query&gt;&amp;@assetid=,
    /// on the running site.</summary>
    [Collection("site")]
    public class AssetExportTests
    {
        readonly Site site;
        public AssetExportTests(Site site) { this.site = site; }

        long NewAssetWith(string name, params string[] software)
        {
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain) VALUES ('" + name + "', '" + name + "', -1, '192.0.2.60', -1, 'TESTDOM')");
            long id = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = '" + name + "'"));
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) VALUES (" + id + ", 1)");
            foreach (string title in software)
            {
                site.Execute("INSERT INTO tblSoftwareUni (softwarename, softwarepublisher, approved) VALUES ('" + title.Replace("'", "''") + "', 'Export Corp', 1)");
                site.Execute("INSERT INTO tblSoftware (assetid, softid, softwareversion) VALUES (" + id + ", (SELECT MAX(softid) FROM tblSoftwareUni), '2.5')");
            }
            return id;
        }

        [Fact]
        public void TheSoftwareTabsExportLinksHandOutTheAssetsRowsAsExcelCsvAndXml()
        {
            var browser = site.Admin();
            long id = NewAssetWith("PC-EXPORTS", "Export Editor", "Chart \"Pro\", Studio");
            NewAssetWith("PC-NOTEXPORTED", "Other Suite");
            string html = site.Html(browser, "/softcomp.aspx?AssetID=" + id + "&maindet=software");
            var links = Regex.Matches(html, "href=\"(export\\.aspx\\?export=\\w+&amp;det=web50softwarescreen[^\"]*)\"").Cast<Match>()
                .Select(m => "/" + WebUtility.HtmlDecode(m.Groups[1].Value)).ToArray();
            Assert.Equal(3, links.Length);

            var xls = site.Get(browser, links[0]);
            Assert.Equal("application/vnd.ms-excel", xls.Content.Headers.ContentType.MediaType);
            Assert.Equal("web50softwarescreen.xls", xls.Content.Headers.ContentDisposition.FileName);
            string sheet = Encoding.GetEncoding("ISO-8859-1").GetString(xls.Content.ReadAsByteArrayAsync().Result);
            Assert.StartsWith("\xD0\xCF\x11\xE0", sheet); // an Excel 97 workbook
            Assert.Contains("Export Editor", sheet);
            Assert.DoesNotContain("Other Suite", sheet);

            var csv = site.Get(browser, links[1]);
            Assert.Equal("text/csv", csv.Content.Headers.ContentType.MediaType);
            string[] lines = csv.Content.ReadAsStringAsync().Result.Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("\"Software\",\"Version\",\"Publisher\",\"Install date\"", lines[0]);
            Assert.StartsWith("\"Chart \"\"Pro\"\", Studio\",\"2.5\",\"Export Corp\"", lines[1]);

            var xml = XDocument.Parse(site.Html(browser, links[2]));
            Assert.Equal(new[] { "Chart \"Pro\", Studio", "Export Editor" }, xml.Root.Elements("web50softwarescreen").Select(e => (string)e.Element("Software")));
        }
    }
}
