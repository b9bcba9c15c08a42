using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>An asset's page /asset.aspx (GARTATRO.WS.Asset in ~/asset.master, GARTATRO.WS.AssetMaster) and its action
    /// AssetActions.aspx?action=editcustomfield (GARTATRO.WS.AssetActions) and its header's Rescan, on the running site.</summary>
    [Collection("site")]
    public class AssetTests
    {
        readonly Site site;
        public AssetTests(Site site) { this.site = site; }


        long NewPrinter(string name)
        {
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain, Description) VALUES ('" + name + "', '" + name + "', 16, '192.0.2.15', -1, 'TESTDOM', 'second floor printer')");
            long id = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = '" + name + "'"));
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State, Manufacturer, Model, Serialnumber) VALUES (" + id + ", 1, 'Acme', 'LaserJet 9', 'SN-" + name + "')");
            return id;
        }

        HttpResponseMessage EditField(HttpClient browser, long id, string field, string data) =>
            browser.PostAsync(site.Url("/AssetActions.aspx?action=editcustomfield"), new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["data"] = "{\"assetid\":\"" + id + "\",\"field\":\"" + field + "\",\"type\":\"0\",\"data\":\"" + data + "\"}"
            })).Result;

        [Fact]
        public void AdminSeesTheAssetAndChangesItsState()
        {
            var browser = site.Admin();
            long id = NewPrinter("PRN-ASSETPAGE");

            var page = site.Get(browser, "/asset.aspx?AssetID=" + id);
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("<h1 id=\"assetname\">PRN-ASSETPAGE</h1>", html);
            Assert.Contains("<span id=\"assettype\">Printer</span>", html);
            Assert.Contains("<span id=\"assetip\">192.0.2.15</span>", html);
            Assert.Contains("<span id=\"assetstate\">Active</span>", html);
            Assert.Contains(">SN-PRN-ASSETPAGE</td>", html);
            Assert.Contains(">second floor printer</td>", html);

            // the page's Save of the state posts editcustomfield to AssetActions.aspx
            var answer = EditField(browser, id, "State", "2");
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            Assert.Contains("\"Error\":false", answer.Content.ReadAsStringAsync().Result);
            Assert.Equal(2L, System.Convert.ToInt64(site.Scalar("SELECT State FROM tblAssetCustom WHERE AssetID = " + id)));
            Assert.Contains("<span id=\"assetstate\">Non-active</span>", site.Get(browser, "/asset.aspx?AssetID=" + id).Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void AComputerWhoseDiskHasMoreThan2GBUsedIsShown()
        {
            var browser = site.Admin();
            long id = NewPrinter("PC-BIGDISK");
            site.Execute("UPDATE tblAssets SET Assettype = -1 WHERE AssetID = " + id);
            // web50getdiskspace's Used (Size - Freespace) is bigint: past int's range on the second disk
            site.Execute("INSERT INTO tblDiskdrives (assetid, caption, drivetype, freespace, size) VALUES (" + id + ", 'C:', 3, 1073741824, 2147483648), (" + id + ", 'D:', 3, 1073741824, 536870912000)");
            Assert.Contains("<h1 id=\"assetname\">PC-BIGDISK</h1>", site.Html(browser, "/asset.aspx?AssetID=" + id));
        }

        [Fact]
        public void AFieldThatIsNoColumnNameIsRefused()
        {
            var browser = site.Admin();
            long id = NewPrinter("PRN-BADFIELD");

            var answer = EditField(browser, id, "Model=Model; DELETE FROM tblAssets --", "x");
            string json = answer.Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":true", json);
            Assert.Contains("Invalid field name.", json);
            Assert.Equal("LaserJet 9", (string)site.Scalar("SELECT Model FROM tblAssetCustom WHERE AssetID = " + id));
        }

        [Fact]
        public void TheHeadersRescanQueuesTheAssetForItsScanningServer()
        {
            var browser = site.Admin();
            long id = NewPrinter("PRN-RESCAN");
            site.Execute("UPDATE tblAssets SET Scanserver = 'localhost' WHERE AssetID = " + id);
            string html = site.Html(browser, "/asset.aspx?AssetID=" + id);

            // the head's script sends the header's Rescan link through askrescan, which follows its href once asked
            Assert.Contains("function askrescan(link)", html);
            var link = Regex.Match(html, "<a class=\"rescan\" href=\"([^\"]+)\">Rescan</a>");
            Assert.True(link.Success);
            Assert.Contains("\"Error\":false", site.Html(browser, WebUtility.HtmlDecode(link.Groups[1].Value)));
            Assert.Equal("localhost|2", site.Scalar("SELECT servername || '|' || [type] FROM tsysscanqueue WHERE scantarget = '" + id + "'"));
        }
    }
}
