using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The non-Windows asset pages in ~/asset.master: a Linux asset's software /softlinux.aspx (web50softwarelinux) and
    /// an asset's last scans /scannedpc.aspx (web50lastscancomp), on the running site.</summary>
    [Collection("site")]
    public class LinuxMacTests
    {
        readonly Site site;
        public LinuxMacTests(Site site) { this.site = site; }


        long NewAsset(string name, int type)
        {
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain) VALUES ('" + name + "', '" + name + "', " + type + ", '192.0.2.40', -1, 'TESTDOM')");
            long id = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = '" + name + "'"));
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) VALUES (" + id + ", 1)");
            return id;
        }

        [Fact]
        public void AdminSeesALinuxAssetsSoftwareAndItsLastScans()
        {
            var browser = site.Admin();
            long linux = NewAsset("LNX-SOFT", 11), other = NewAsset("LNX-OTHER", 11);
            site.Execute("INSERT INTO tblSoftwareUni (softwarename, softwarepublisher, approved) VALUES ('openssh-server', 'Ubuntu Developers', 1)");
            long soft = System.Convert.ToInt64(site.Scalar("SELECT MAX(softid) FROM tblSoftwareUni"));
            site.Execute("INSERT INTO tblSoftware (assetid, softid, softwareversion, installdate) VALUES (" + linux + ", " + soft + ", '1:9.6p1', '2026-11-02 00:00:00')");
            site.Execute("INSERT INTO tblSoftwareUni (softwarename, softwarepublisher, approved) VALUES ('other-package', 'Nobody', 0)");
            soft = System.Convert.ToInt64(site.Scalar("SELECT MAX(softid) FROM tblSoftwareUni"));
            site.Execute("INSERT INTO tblSoftware (assetid, softid, softwareversion) VALUES (" + other + ", " + soft + ", '1.0')");

            var page = site.Get(browser, "/softlinux.aspx?AssetID=" + linux);
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("<h1 id=\"assetname\">LNX-SOFT</h1>", html);
            Assert.Contains(">openssh-server</a>", html);
            Assert.Contains(">1:9.6p1</a>", html);
            Assert.Contains("Ubuntu Developers", html);
            Assert.DoesNotContain("other-package", html);

            page = site.Get(browser, "/softlinux.aspx?AssetID=" + NewAsset("MAC-EMPTY", 13));
            Assert.Contains("No information found", page.Content.ReadAsStringAsync().Result);

            site.Execute("INSERT INTO tsysWaittime (cfgcode, cfgname, waitdays) VALUES ('LINUXMACTEST', 'Linux test scan', 3)");
            site.Execute("INSERT INTO tsysLastScan (assetid, cfgcode, lasttime) VALUES (" + linux + ", 'LINUXMACTEST', '2026-11-05 08:00:00')");
            page = site.Get(browser, "/scannedpc.aspx?AssetID=" + linux);
            html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("Linux test scan", html);
            Assert.Contains("images/clock.png", html);
        }
    }
}
