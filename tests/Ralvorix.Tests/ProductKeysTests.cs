using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Scanned product keys /Software/ProductKeys/Default.aspx in ~/Software/Software.master and its actions
    /// ProductKeysActions.aspx (GARTATRO.CF.ProductKeysActions), on the running site: the registry locations of the customer's
    /// software product keys (tsysSerials), enabling them all, deleting one.</summary>
    [Collection("site")]
    public class ProductKeysTests
    {
        const string Page = "/Software/ProductKeys/Default.aspx";
        const string Actions = "/Software/ProductKeys/ProductKeysActions.aspx";
        readonly Site site;
        public ProductKeysTests(Site site) { this.site = site; }


        [Fact]
        public void AdminSeesTheProductKeysEnablesAllAndDeletesOne()
        {
            var browser = site.Admin();
            site.Execute("DELETE FROM tsysSerials");
            site.Execute("INSERT INTO tsysSerials (product, regkey, [value], serialid, enabled, variations) VALUES " +
                "('Office 2016', 'SOFTWARE\\Microsoft\\Office\\16.0\\Registration', 'DigitalProductId', 1, 1, 0), " +
                "('Acrobat', 'SOFTWARE\\Adobe\\Adobe Acrobat\\DC\\Registration', 'SERIAL', 2, 0, 1)");

            var page = site.Get(browser, Page);
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("<title>Scanned Product Keys | Software</title>", html);
            Assert.Contains("<td class=\"required\" axis=\"Product\">Office 2016</td>", html);
            Assert.Contains("<td axis=\"Regkey\">SOFTWARE\\Adobe\\Adobe Acrobat\\DC\\Registration</td>", html);
            Assert.Contains("<td axis=\"TValue\" >SERIAL</td>", html);
            // ordered by product; Acrobat's type Adobe selected, not enabled, variations on
            Assert.True(html.IndexOf(">Acrobat<") < html.IndexOf(">Office 2016<"));
            Assert.Matches("value=\"2\"  selected='selected' >Adobe", html);
            Assert.Contains("<input title=\"Enabled\" type=\"checkbox\" class=\"enable\"  />", html);
            Assert.Contains("<input title=\"Variations\" type=\"checkbox\" checked='checked' />", html);

            // Enable/Disable All as the page posts it
            var toggle = browser.PostAsync(site.Url(Actions), new FormUrlEncodedContent(new Dictionary<string, string> { ["action"] = "toggleAll", ["enable"] = "true" })).Result;
            Assert.Equal(HttpStatusCode.OK, toggle.StatusCode);
            Assert.Equal(2L, site.Scalar("SELECT COUNT(*) FROM tsysSerials WHERE enabled = 1"));

            var del = site.Get(browser, Actions + "?action=delTsysSerials&Product=Acrobat");
            Assert.Equal(HttpStatusCode.OK, del.StatusCode);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysSerials WHERE product = 'Acrobat'"));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysSerials WHERE product = 'Office 2016'"));
            Assert.DoesNotContain(">Acrobat<", site.Get(browser, Page).Content.ReadAsStringAsync().Result);
        }

        /// <summary>The page's MakeConfigtablesArray (ConfigTable.js, which the Software master links): Add Product Key opens
        /// ?action=addTsysSerials, whose form posts to actproductkeyadd with its checksum; a cell's edit posts the table's action
        /// (editTsysSerials), a checkbox CHK + the table's, with the row's axis cells.</summary>
        [Fact]
        public void AProductKeyIsAddedThroughItsDialogAndEditedInTheTable()
        {
            var browser = site.Admin();
            Assert.Contains("js/ConfigTable.js.aspx", site.Html(browser, Page));
            const string add = Actions + "?action=addTsysSerials";
            string form = site.Html(browser, add);
            Assert.Contains("action=\"ProductKeysActions.aspx?action=actproductkeyadd\"", form);
            const string post = Actions + "?action=actproductkeyadd";
            var fields = new Dictionary<string, string> { ["Product"] = "", ["Regkey"] = "SOFTWARE\\Visio", ["value"] = "DigitalProductId", ["Type"] = "3", ["Enabled"] = "on" };
            fields["chksm"] = Site.Checksum("SOFTWARE\\VisioDigitalProductId");
            site.PostBack(browser, post, form, fields);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysSerials WHERE regkey = 'SOFTWARE\\Visio'"));
            fields["Product"] = "Visio";
            fields["chksm"] = Site.Checksum("VisioSOFTWARE\\VisioDigitalProductId");
            Assert.Contains("\"Error\":false", site.PostBack(browser, post, form, fields).Content.ReadAsStringAsync().Result);
            Assert.Equal("1|0|3|DigitalProductId", site.Scalar("SELECT enabled || '|' || variations || '|' || serialid || '|' || [value] FROM tsysSerials WHERE product = 'Visio'"));

            string answer = site.Get(browser, Actions + "?action=editTsysSerials&Product=Visio&TValue=DigitalProductId&value=SOFTWARE%5CVisio2&originalvalue=SOFTWARE%5CVisio").Content.ReadAsStringAsync().Result;
            Assert.Contains("[\"SOFTWARE\\\\Visio2\"]", answer);
            site.Get(browser, Actions + "?action=CHKeditTsysSerials&Product=Visio&Regkey=SOFTWARE%5CVisio2&TValue=DigitalProductId&Variations=1");
            Assert.Equal("SOFTWARE\\Visio2|1", site.Scalar("SELECT regkey || '|' || variations FROM tsysSerials WHERE product = 'Visio'"));
            site.Execute("DELETE FROM tsysSerials WHERE product = 'Visio'");
        }

        /// <summary>The scanning queue /Scanning/ScanningQueue/Default.aspx (GARTATRO.CF.ScanningQueue) lists the scanning
        /// server's current scans; its actions ScanningQueueActions.aspx (GARTATRO.CF.ScanningQueueActions) answer the queue as
        /// JSON and, as the page posts clearQueue, flag the server's queue for clearing.</summary>
        [Fact]
        public void AdminSeesTheScanningQueueAndClearsIt()
        {
            var browser = site.Admin();
            site.Execute("UPDATE tsysASServers SET computerscanned = 'PC-LAST', clearqueue = 0 WHERE servername = 'localhost'");
            site.Execute("DELETE FROM tsysCurrentScans");
            site.Execute("INSERT INTO tsysCurrentScans (scanid, scanserver, target, priority, scantype) VALUES " +
                "(1, 'localhost', 'PC-QUEUED', 0, 1), (2, 'localhost', 'PC-BUSY', 1, 2), (3, 'localhost', 'Office range', 0, 3), (4, 'other', 'PC-ELSEWHERE', 0, 1)");

            var page = site.Get(browser, "/Scanning/ScanningQueue/Default.aspx");
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("<td id=\"servername\">localhost</td>", html);
            Assert.Contains("<td id=\"totalscanned\">PC-LAST</td>", html);
            // Windows scans (types 1-2: 2 processing), IP range scans (types 3-4: 4 processing), this server's only
            Assert.Contains("Windows scanning: 1 processing, 1 queued", html);
            Assert.Contains("IP range scanning: 0 processing, 1 queued", html);
            Assert.Contains("<tr><td>PC-BUSY</td><td>True</td><td>Processing</td></tr>", html);
            Assert.Contains("<tr><td>PC-QUEUED</td><td>False</td><td>Queued</td></tr>", html);
            Assert.Contains("<td>Office range</td>", html);
            Assert.DoesNotContain("PC-ELSEWHERE", html);

            string json = site.Get(browser, "/Scanning/ScanningQueue/ScanningQueueActions.aspx?server=localhost").Content.ReadAsStringAsync().Result;
            Assert.Contains("\"ActiveWorkgscanquecount\":[[\"1\"]]", json);
            Assert.Contains("[\"2\",\"PC-BUSY\",\"localhost\",\"True\",\"2\"]", json);

            var clear = browser.PostAsync(site.Url("/Scanning/ScanningQueue/ScanningQueueActions.aspx"), new FormUrlEncodedContent(new Dictionary<string, string> { ["action"] = "clearQueue", ["serverName"] = "localhost", ["type"] = "0" })).Result;
            Assert.Equal(HttpStatusCode.OK, clear.StatusCode);
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysASServers WHERE servername = 'localhost' AND clearqueue = 1"));
            site.Execute("DELETE FROM tsysCurrentScans"); // other tests count this server's scans
            site.Execute("UPDATE tsysASServers SET clearqueue = 0 WHERE servername = 'localhost'");
        }
    }
}
