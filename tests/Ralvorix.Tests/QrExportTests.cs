using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>An asset's QR code label ~/QRCodes.aspx (after AssetActions.aspx?action=qrcodesingle/qrcodes chose the assets)
    /// and the trusted sites file ~/ExportFile.aspx?type=trustedSite, on the running site.</summary>
    [Collection("site")]
    public class QrExportTests
    {
        readonly Site site;
        public QrExportTests(Site site) { this.site = site; }


        long NewAsset(string name, string serial)
        {
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain) VALUES ('" + name + "', '" + name + "', 16, '192.0.2.16', -1, 'TESTDOM')");
            long id = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = '" + name + "'"));
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State, Serialnumber) VALUES (" + id + ", 1, '" + serial + "')");
            return id;
        }

        HttpResponseMessage Choose(HttpClient browser, string action, long id, string typeselect) =>
            browser.PostAsync(site.Url("/AssetActions.aspx?action=" + action), new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["__EVENTTARGET"] = "", ["Ok"] = "[\"" + id + "\"]", ["hostname"] = "http://inventory.example/", ["typeselect"] = typeselect,
                ["color"] = "000000", ["sizeselect"] = "5", ["showname"] = "on", ["ToAppend"] = "Property of IT", ["orientation"] = "1",
                ["papertype"] = "1", ["textalign"] = "", ["url"] = "", ["titleposition"] = ""
            })).Result;

        static string Decode(byte[] image)
        {
            using (var bitmap = new Bitmap(new MemoryStream(image)))
                return new ZXing.BarcodeReader().Decode(bitmap)?.Text;
        }

        [Fact]
        public void TheLabelOfAnAssetDecodesToItsPageOrItsSerial()
        {
            var browser = site.Admin();
            long id = NewAsset("PRN-QRCODE", "SN-QR-1");

            Assert.Contains("\"1\"", Choose(browser, "qrcodesingle", id, "1").Content.ReadAsStringAsync().Result);
            var label = site.Get(browser, "/QRCodes.aspx?single=1&typeselect=1&color=000000&sizeselect=5&showname=1");
            Assert.Equal(HttpStatusCode.OK, label.StatusCode);
            Assert.Equal("image/jpeg", label.Content.Headers.ContentType.MediaType);
            Assert.Equal("http://inventory.example/asset.aspx?AssetID=" + id, Decode(label.Content.ReadAsByteArrayAsync().Result));

            // serial numbers: the label holds the serial; the page of labels names the asset
            Choose(browser, "qrcodes", id, "3");
            var page = site.Get(browser, "/QRCodes.aspx?typeselect=3&color=000000&ToAppend=Property%20of%20IT");
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("alt=\"PRN-QRCODE\"", html);
            Assert.Contains("Property of IT</div>", html);
            string png = System.Text.RegularExpressions.Regex.Match(html, "base64,([^\"]+)\"").Groups[1].Value;
            Assert.Equal("SN-QR-1", Decode(System.Convert.FromBase64String(png)));
        }

        [Fact]
        public void AnAssetWithoutSerialGetsNoSerialLabel()
        {
            var browser = site.Admin();
            long id = NewAsset("PRN-NOSERIAL", "");
            Assert.Contains("No serial found.", Choose(browser, "qrcodesingle", id, "3").Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void TheTrustedSitesFileNamesTheSitesHost()
        {
            var browser = site.Admin();
            var file = site.Get(browser, "/ExportFile.aspx?type=trustedSite");
            Assert.Equal(HttpStatusCode.OK, file.StatusCode);
            Assert.Equal("TrustedSites.txt", file.Content.Headers.ContentDisposition.FileName);
            Assert.Equal("127.0.0.1", file.Content.ReadAsStringAsync().Result.Trim());
        }
    }
}
