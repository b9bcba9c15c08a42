using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>An asset's report details /reportdet.aspx (the named queries web50oneasset and web50hw*) and
    /// /comprep.aspx, which executes it in ~/asset.master, on the running site.</summary>
    [Collection("site")]
    public class ReportDetTests
    {
        readonly Site site;
        public ReportDetTests(Site site) { this.site = site; }


        long NewWindowsComputer(string name)
        {
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain, Description, Memory) VALUES ('" + name + "', '" + name + "', -1, '192.0.2.50', -1, 'TESTDOM', 'Reception desk', 16384)");
            long id = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = '" + name + "'"));
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State, Manufacturer, Model, Serialnumber) VALUES (" + id + ", 1, 'Contoso', 'Desk 7', 'SVC-7781')");
            site.Execute("INSERT INTO tblOperatingsystem (assetid, caption, servicepackmajorversion, windowsdirectory, registereduser, organization, serialnumber, installdate) VALUES (" + id + ", 'Microsoft Windows 11 Pro(R)', 0, 'C:\\Windows', 'frontdesk', 'Example Org', '00330-80000-00000-AA123', '2025-04-03 10:20:00')");
            site.Execute("INSERT INTO tblComputersystem (assetid, domainrole, systemtype, partofdomain) VALUES (" + id + ", 1, 'x64-based PC', 1)");
            site.Execute("INSERT INTO tblProcessor (assetid, caption, name, manufacturer, datawidth, l2cachesize, maxclockspeed) VALUES (" + id + ", 'Intel64 Family 6', 'Intel(R) Core(TM) i5-1240P', 'GenuineIntel', 64, 9216, 2100), (" + id + ", 'Intel64 Family 6', 'Intel(R) Core(TM) i5-1240P', 'GenuineIntel', 64, 9216, 2100)");
            site.Execute("INSERT INTO tblPhysicalMemory (AssetID, memorytype, devicelocator, capacity, speed) VALUES (" + id + ", 0, 'DIMM_A1', 8589934592, 3200), (" + id + ", 0, 'DIMM_B1', 8589934592, 3200)");
            site.Execute("INSERT INTO tblPhysicalMemoryArray (assetid, maxcapacity, memorydevices) VALUES (" + id + ", 67108864, 4)");
            site.Execute("INSERT INTO tblSystemEnclosure (assetid, chassistypes, manufacturer) VALUES (" + id + ", 10, 'Contoso Chassis')");
            site.Execute("INSERT INTO tblDiskdrives (assetid, caption, drivetype, freespace, size, description, filesystem, volumeserialnumber) VALUES (" + id + ", 'C:', 3, 107374182400, 256060514304, 'Local Fixed Disk', 'NTFS', '5A1B2C3D')");
            site.Execute("INSERT INTO tblNetworkAdapter (assetid, description, macaddress) VALUES (" + id + ", 'Intel Ethernet I219-LM', '00:11:22:33:44:55')");
            site.Execute("INSERT INTO tblNetwork (assetid, description, ipaddress, ipenabled, ipsubnet, macaddress, defaultipgateway, dhcpenabled, dnsserversearchorder) VALUES (" + id + ", 'Intel Ethernet I219-LM', '192.0.2.50', 1, '255.255.255.0', '00:11:22:33:44:55', '192.0.2.1', 1, '192.0.2.53')");
            site.Execute("INSERT INTO tblSoftwareUni (softwarename, softwarepublisher, approved) VALUES ('ReportDet Viewer', 'Example Soft', 0)");
            site.Execute("INSERT INTO tblSoftware (assetid, softid, softwareversion) VALUES (" + id + ", " + site.Scalar("SELECT MAX(softid) FROM tblSoftwareUni") + ", '3.1')");
            return id;
        }

        [Fact]
        public void AdminSeesTheHardwareOfAWindowsAsset()
        {
            var browser = site.Admin();
            long pc = NewWindowsComputer("PC-REPORTDET");

            var page = site.Get(browser, "/reportdet.aspx?AssetID=" + pc);
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Contains("<td >Microsoft Windows 11 Pro</td>", html);
            Assert.Contains("Domain:&nbsp;</strong></td>\r\n              <td>TESTDOM</td>", html);
            Assert.Contains("<td>x64-based PC</td>", html);
            Assert.Contains("2025 10:20:00</td>", html);
            Assert.Contains("<td>Notebook - Contoso Chassis</td>", html);
            Assert.Contains("<td>Intel Core i5-1240P</td>", html);
            Assert.Contains("<strong>Nr of processors:</strong>&nbsp;</td>\r\n              <td>2</td>", html);
            Assert.Contains("<td>2100 Mhz</td>", html);
            Assert.Contains("<td>16384</td>", html);
            Assert.Contains("<td>65536 MB</td>", html);
            Assert.Contains("<td >4</td>", html);
            Assert.Contains("<td>DIMM_B1</td>", html);
            Assert.Contains("<td>8192 MB</td>", html);
            Assert.Contains(">NTFS\r\n", html);
            Assert.Contains(">102400 MB\r\n", html);
            Assert.Contains(">244198 MB\r\n", html);
            Assert.Contains(">5A1B2C3D\r\n", html);
            Assert.Contains(">00:11:22:33:44:55\r\n", html);
            Assert.Contains(">Yes\r\n", html);
            Assert.Contains(">192.0.2.53\r\n", html);
            Assert.Contains(">ReportDet Viewer\r\n", html);
            Assert.Contains(">Example Soft\r\n", html);
            Assert.DoesNotContain("<html", html);

            var print = site.Get(browser, "/reportdet.aspx?AssetID=" + pc + "&print=1").Content.ReadAsStringAsync().Result;
            Assert.Contains("<span class=\"bigt\" >PC-REPORTDET</span>", print);
            Assert.Contains("<td >Reception desk</td>", print);

            var comprep = site.Get(browser, "/comprep.aspx?AssetID=" + pc);
            Assert.Equal(HttpStatusCode.OK, comprep.StatusCode);
            html = comprep.Content.ReadAsStringAsync().Result;
            Assert.Contains("<h1 id=\"assetname\">PC-REPORTDET</h1>", html);
            Assert.Contains("href=\"reportdet.aspx?AssetID=" + pc + "&amp;print=1\"", html);
            Assert.Contains("<td>Intel Core i5-1240P</td>", html);
        }

        [Fact]
        public void AnAssetNeverScannedShowsWhatItHas()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain, Description, Memory) VALUES ('PC-UNSCANNED', 'PC-UNSCANNED', -1, '192.0.2.51', -1, 'TESTDOM', 'Not yet scanned', 0)");
            long pc = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = 'PC-UNSCANNED'"));
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State, Manufacturer) VALUES (" + pc + ", 1, 'Contoso')");

            // no operating system or computer system rows yet: the page shows the asset's own details
            var page = site.Get(browser, "/reportdet.aspx?AssetID=" + pc);
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Contains("Install date:&nbsp;</strong></td>\r\n              <td></td>", html);
            Assert.Contains("<td >Contoso</td>", html);
        }
    }
}
