using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>A report /Report/report.aspx?det=... (GARTATRO.WS.Reportaspx) in ~/Report/Reports.master, on the running site:
    /// the page shows the report's title and its script loads the rows from /ReportJson.aspx, which runs the report's query
    /// (tsysreports, its query in tsysDBObjects) over the database.</summary>
    [Collection("site")]
    public class ReportTests
    {
        readonly Site site;
        public ReportTests(Site site) { this.site = site; }


        void AddReport(string name, string title, string query)
        {
            site.Execute("INSERT INTO tsysreports (Reportquery, Reporttitle, Total) VALUES ('" + name + "', '" + title + "', 0)");
            site.Execute("INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES ('" + name + "', '" + title + "', '" + query.Replace("'", "''") + "')");
        }

        string Rows(HttpClient browser, string name)
        {
            var answer = site.Get(browser, "/ReportJson.aspx?det=" + name + "&top=100&page=1");
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            return answer.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void ReportShowsTheRowsOfItsQuery()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssets (AssetName, AssetUnique, Assettype, IPAddress, [Domain]) VALUES ('PC-LAB-07', 'PC-LAB-07', -1, '10.1.2.7', 'REPLAB')");
            long id = (long)site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetName = 'PC-LAB-07'");
            AddReport("web50repReplab", "Assets of domain REPLAB",
                "SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.IPAddress FROM tblAssets WHERE tblAssets.Domain = 'REPLAB'");

            var page = site.Get(browser, "/Report/report.aspx?det=web50repReplab");
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("<span id=\"titletext\">Assets of domain REPLAB</span>", html); // web50GetReportTitle
            Assert.Contains("$.getJSON(\"/ReportJson.aspx?det=web50repReplab&top=\"", html);
            Assert.Contains("<table id=\"reporttable\"", html);

            string rows = Rows(browser, "web50repReplab");
            Assert.Contains("\"Error\":false,\"Emsg\":\"1\"", rows);
            Assert.Contains("\"Columns\":[\"AssetID\",\"AssetName\",\"IPAddress\"]", rows);
            Assert.Contains("[\"" + id + "\",\"<a href='/asset.aspx?AssetID=" + id + "' class='popup' rel='" + id + "'>PC-LAB-07</a>\",\"10.1.2.7\"]", rows);
            Assert.Equal(1L, System.Convert.ToInt64(site.Scalar("SELECT Total FROM tsysreports WHERE Reportquery = 'web50repReplab'"))); // DB.UpdateReport
        }

        [Fact]
        public void TheOverviewLinksReportsListTheActiveAssetsOfATypeDomainOrScanningServer()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssets (AssetName, AssetUnique, Assettype, IPAddress, [Domain], Scanserver) VALUES ('OV-PC', 'OV-PC', -1, '10.3.4.5', 'OVDOM', 'ovscan'), ('OV-OLD', 'OV-OLD', -1, '10.3.4.6', 'OVDOM', 'ovscan'), ('OV-PRN', 'OV-PRN', 16, '10.3.4.7', 'OVDOM', 'ovscan')");
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) SELECT AssetID, CASE WHEN AssetName = 'OV-OLD' THEN 2 ELSE 1 END FROM tblAssets WHERE AssetName LIKE 'OV-%'");
            // the asset overview widget's and the assets list's type, the domain overview's and the scan server assets widget's links
            string type = Rows(browser, "Web50getdevicebytype&@devicetype=16"), domain = Rows(browser, "Web50getdomain&@domain=OVDOM"), server = Rows(browser, "web50serverassets&@scanserver=ovscan");
            Assert.Contains(">OV-PRN</a>", type);
            Assert.DoesNotContain("OV-PC", type);
            Assert.Contains(">OV-PC</a>", domain);
            Assert.DoesNotContain("OV-PRN", domain);
            Assert.Contains(">OV-PC</a>", server);
            Assert.Contains(">OV-PRN</a>", server);
            Assert.DoesNotContain("OV-OLD", domain + server);
        }

        [Fact]
        public void ReportOverTheSettingsOrUnknownIsRefused()
        {
            var browser = site.Admin();
            AddReport("web50repSettings", "Settings", "SELECT * FROM tsysconfig");

            Assert.Equal(HttpStatusCode.OK, site.Get(browser, "/Report/report.aspx?det=web50repSettings").StatusCode);
            Assert.Contains("\"Error\":true,\"Emsg\":\"Report not allowed.\"", Rows(browser, "web50repSettings")); // DB.CheckIfReportIsAllowed
            Assert.Equal(0L, System.Convert.ToInt64(site.Scalar("SELECT Total FROM tsysreports WHERE Reportquery = 'web50repSettings'")));

            Assert.Equal(HttpStatusCode.OK, site.Get(browser, "/Report/report.aspx?det=web50nosuchreport").StatusCode);
            Assert.Contains("\"Error\":true,\"Emsg\":\"Cannot find query : web50nosuchreport\"", Rows(browser, "web50nosuchreport"));
        }

        [Fact]
        public void TheHelpdeskReportWidgetsRowsAreRefusedToAUserWhoIsNoAgentNorMaySeeHelpdeskReports()
        {
            const string roles = "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx";
            var admin = site.Admin();
            // a role that may see the assets and their reports, not the helpdesk's, as Add Role posts it; the user's own role (htblusers.Roleid)
            site.PostBack(admin, roles + "?action=addpermission", site.Html(admin, roles + "?action=addpermission"), new Dictionary<string, string> {
                ["name"] = "Report readers", ["chksm"] = Site.Checksum("Report readers"), ["permission_0"] = "on", ["permission_1"] = "on" });
            site.SignIn("noa", "noa-pass");
            site.Execute("UPDATE htblusers SET Roleid = (SELECT RoleID FROM tsysRoles WHERE Name = 'Report readers') WHERE username = 'noa'");
            try
            {
                // the address that the helpdesk report widget (a widget for agents) loads its rows from
                string rows = site.Html(site.SignIn("noa", "noa-pass"), "/ReportJson.aspx?hd=1&det=1&top=25&HDReportWidget=true&page=1");
                Assert.Contains("\"Error\":true,\"Emsg\":\"Report not allowed. You need permission to view reports containing helpdesk tables\"", rows);
            }
            finally
            {
                site.Execute("UPDATE htblusers SET Roleid = NULL WHERE username = 'noa'");
            }
        }

        /// <summary>The rows of a report's link as the report page's script loads them: the page's $.getJSON address (ReportJson.aspx
        /// with the link's @ parameters), its first page.</summary>
        internal static string LinkRows(Site site, HttpClient browser, string link)
        {
            string url = Regex.Match(site.Html(browser, link), "\\$\\.getJSON\\(\"([^\"]*)&top=\"").Groups[1].Value;
            Assert.StartsWith("/ReportJson.aspx?det=", url);
            return site.Html(browser, url + "&top=100&page=1");
        }

        [Fact]
        public void TheReportsThatPagesLinkByNameListTheirRowsAndANameWithNoMatchAnEmptyReport()
        {
            var browser = site.Admin();
            // made up: two Windows computers of a vendor (a workstation and a server) and a Linux asset in an IP location, a
            // software on both computers, and what else the links name, as the scanning service would write it
            site.Execute("INSERT INTO tsysOS (oscode, osname, sortorder) VALUES ('10.0.98', 'R98 OS', 98)");
            site.Execute("INSERT INTO tsysIPLocations (LocationID, IPLocation) VALUES (98, 'R98 Office')");
            site.Execute("INSERT INTO tblAssets (AssetName, AssetUnique, Assettype, IPAddress, OScode, SP, LocationID) VALUES ('R98-A', 'R98-A', -1, '10.98.0.1', '10.0.98', 0, 98), " +
                "('R98-B', 'R98-B', -1, '10.98.0.2', '10.0.98', 0, 98), ('R98-L', 'R98-L', 11, '10.98.0.3', NULL, NULL, 98)");
            const string A = "(SELECT AssetID FROM tblAssets WHERE AssetName = 'R98-A')", B = "(SELECT AssetID FROM tblAssets WHERE AssetName = 'R98-B')";
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State, Manufacturer, Model) SELECT AssetID, 1, 'R98 Vendor', CASE WHEN AssetName = 'R98-B' THEN 'R98 Tower' ELSE 'R98 Desk' END FROM tblAssets WHERE AssetName IN ('R98-A', 'R98-B', 'R98-L')");
            site.Execute("INSERT INTO tblComputersystem (assetid, domainrole) VALUES (" + A + ", 1), (" + B + ", 3)");
            site.Execute("INSERT INTO tblOperatingsystem (assetid, caption) VALUES (" + A + ", 'R98 Windows Pro')");
            site.Execute("INSERT INTO tblSystemEnclosure (assetid, chassistypes) VALUES (" + A + ", 24)");
            site.Execute("INSERT INTO tblSoftwareUni (softwarename, softwarepublisher) VALUES ('R98 Editor', 'R98 Corp'), ('r98nano', 'R98 GNU')");
            site.Execute("INSERT INTO tblSoftware (assetid, softid, softwareversion) SELECT a.AssetID, u.SoftID, CASE a.AssetName WHEN 'R98-A' THEN '1.0' WHEN 'R98-B' THEN '1.1' ELSE '2.9' END " +
                "FROM tblAssets a, tblSoftwareUni u WHERE a.AssetName IN ('R98-A', 'R98-B', 'R98-L') AND u.softwarename = CASE a.AssetName WHEN 'R98-L' THEN 'r98nano' ELSE 'R98 Editor' END");
            site.Execute("INSERT INTO tblFeatures (AssetID, featureName, featureCaption) VALUES (" + A + ", 'R98Feature', 'R98 feature'), (" + B + ", 'R98Feature', 'R98 feature')");
            site.Execute("INSERT INTO tblAntivirus (assetid, displayname) VALUES (" + A + ", 'R98Defender')");
            site.Execute("INSERT INTO tblFileVersions (AssetID, FilePathfull) VALUES (" + A + ", 'C:\\Windows\\r98.dll')");
            site.Execute("INSERT INTO tblRegistry (AssetID, Regkey, Valuename, [Value]) VALUES (" + A + ", 'HKEY_LOCAL_MACHINE\\SOFTWARE\\R98', 'Edition', 'Pro'), (" + A + ", 'HKEY_LOCAL_MACHINE\\SOFTWARE\\R98', 'Build', '7')");
            site.Execute("INSERT INTO tblNtlogSource (sourcename) VALUES ('R98 Source')");
            string source = site.Scalar("SELECT MAX(sourcenameid) FROM tblNtlogSource").ToString();
            site.Execute("INSERT INTO tblNtlog (assetid, eventcode, eventtype, sourcenameid, timegenerated) SELECT AssetID, 7036, 1, " + source + ", datetime('now', 'localtime', '-2 days') FROM tblAssets WHERE AssetName IN ('R98-A', 'R98-B')");
            site.Execute("INSERT INTO tblADusers (userdomain, username, ou) VALUES ('R98DOM', 'r98ann', 'OU=R98,DC=lab')");
            site.Execute("INSERT INTO tblADComputers (AssetID, OU) VALUES (" + B + ", 'OU=R98PCs,DC=lab')");
            site.Execute("INSERT INTO tblSerialnumber (assetid, product, productkey) VALUES (" + A + ", 'R98 Office', 'AAAAA-98')");
            site.Execute("INSERT INTO tblSqlServers (assetid, displayversion, skuname) VALUES (" + A + ", 'SQL Server 2019', 'R98 Edition')");
            site.Execute("INSERT INTO tblSqlLicenses (name, licensetype) VALUES ('R98 licence', 1)");
            site.Execute("INSERT INTO tblSqlSubServers (assetname, licenseid, name) SELECT 'R98-%', MAX(licenseid), 'SQL Server 2019 %' FROM tblSqlLicenses");
            site.Execute("INSERT INTO tblAssetGroups (assetgroup, dynamic) VALUES ('R98 group', 0)");
            string group = site.Scalar("SELECT MAX(assetgroupid) FROM tblAssetGroups").ToString();
            site.Execute("INSERT INTO tblAssetGroupLink (assetgroupid, assetid) VALUES (" + group + ", " + B + ")");

            // each name as its page links it (spellings as the pages write them), with the rows it must list: the assets (or users) named, by count
            var links = new Dictionary<string, string>
            {
                ["Web50FindsoftwareFull&@soft=R98+Editor"] = "R98-A R98-B", ["Web50FindSoftwareFull&@soft=R98+Editor&@v=1.1"] = "R98-A R98-B",
                ["Web50FindsoftwareFullVersion&@soft=R98+Editor&@v=1.1"] = "R98-B", ["Web50FindsoftwareFullLinux&@soft=r98nano"] = "R98-L",
                ["Web50FindsoftwareFullLinuxVersion&@soft=r98nano&@v=2.9"] = "R98-L", ["Web50FindSoftwareByPublisher&@publisher=R98+Corp"] = "R98-A R98-B",
                ["Web50findbyvendor&@vendor=R98+Vendor"] = "R98-A R98-B", ["Web50findallbyvendor&@vendor=R98+Vendor"] = "R98-A R98-B R98-L",
                ["Web50findbyvendorandmodel&@vendor=R98+Vendor&@model=R98+Tower"] = "R98-B", ["web50findbymodel&@model=R98+Desk"] = "R98-A R98-L",
                ["web50getbymanufacturer&@manufacturer=R98+Vendor"] = "R98-A R98-B R98-L", ["Web50GetChassis&@chassis=24"] = "R98-A",
                ["Web50GetOSSP&@OS=R98+OS&@SP=0"] = "R98-A R98-B", ["Web50getdevicebyos&@os=R98+OS"] = "R98-A R98-B",
                ["web50getOSbyDescription&@OS=R98+OS"] = "R98-A R98-B", ["web50getOSbyDescription&@OS=R98+Windows+Pro"] = "R98-A",
                ["Web50geteventsummaryAll&@lastdays=7&@sourcenameid=" + source] = "R98-A R98-B", ["Web50geteventsummaryServ&@lastdays=7&@sourcenameid=" + source] = "R98-B",
                ["Web50geteventsummaryWork&@lastdays=7&@sourcenameid=" + source] = "R98-A", ["Web50geteventsummaryAll&@lastdays=1&@sourcenameid=" + source] = "",
                ["web50findusersbydomain&@domain=R98DOM"] = "r98ann", ["web50findusersbyou&@ou=OU%3dR98%2cDC%3dlab"] = "r98ann", ["web50findcompbyou&@ou=OU%3dR98PCs%2cDC%3dlab"] = "R98-B",
                ["web50get1IPlocation&@iplocation=R98+Office"] = "R98-A R98-B R98-L", ["web50getassetgroups&@assetgroupid=" + group] = "R98-B",
                ["web50FeaturesRep&@feat=R98Feature"] = "R98-A R98-B", ["web50FeaturesRepCapt&@feat=R98+feature"] = "R98-A R98-B",
                ["web50hwfeatures&@assetid=" + site.Scalar("SELECT " + A)] = "R98Feature", ["web50hwantivirus&@assetid=" + site.Scalar("SELECT " + A)] = "R98Defender",
                ["web50singlefilereport&@name=%25%5cr98.dll"] = "R98-A", ["web50registrysinglekey&@regkey=HKEY_LOCAL_MACHINE%5cSOFTWARE%5cR98&@vn=Build"] = "R98-A",
                ["web50scannedlicensekeysproduct&@product=R98+Office"] = "R98-A", ["web50scannedqlserversedition&@edition=R98+Edition"] = "R98-A",
                ["web50scannedqlserverslicense&@edition=R98+Edition&@license=R98+licence"] = "R98-A", ["web50deploymentLogs&@Servername=r98scan"] = "",
                ["Web50findbyvendor&@vendor=R98+Nobody"] = "",
            };
            foreach (var link in links)
            {
                string rows = LinkRows(site, browser, "/Report/report.aspx?det=" + link.Key + "&title=R98");
                string[] named = link.Value.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
                Assert.True(rows.Contains("\"Error\":false,\"Emsg\":\"" + named.Length + "\""), link.Key + ": " + rows);
                foreach (string name in named) Assert.True(rows.Contains(">" + name + "</a>") || rows.Contains("\"" + name + "\""), link.Key + " lists no " + name + ": " + rows);
            }
        }

        [Fact]
        public void TheDeploymentMastersLogsLinkOpensTheServersDeploymentLogs()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssets (AssetName, AssetUnique, Assettype) VALUES ('R98-DEP', 'R98-DEP', -1)");
            site.Execute("INSERT INTO tsysPackages (packagename) VALUES ('R98 package')");
            site.Execute("INSERT INTO tsysPackageLogs (AssetID, packageid, servername, success, laststep, errormessage) SELECT (SELECT AssetID FROM tblAssets WHERE AssetName = 'R98-DEP'), " +
                "MAX(packageid), 'localhost', 0, 'Installer', 'R98 access denied' FROM tsysPackages");
            string link = System.Net.WebUtility.HtmlDecode(Regex.Match(site.Html(browser, "/deployment/"), "<a href=\"(/report\\.aspx\\?det=web50deploymentLogs[^\"]*)\"").Groups[1].Value);
            Assert.Equal("/report.aspx?det=web50deploymentLogs&title=Logs%3a+localhost&@Servername=localhost", link);
            var moved = site.Get(browser, link); // the old address: on to the report page with the same query (report.2.aspx)
            Assert.Equal(HttpStatusCode.Found, moved.StatusCode);
            string report = moved.Headers.Location.OriginalString;
            Assert.Equal("/Report/report.aspx?det=web50deploymentLogs&title=Logs%3a+localhost&@Servername=localhost", report);
            Assert.Contains("<span id=\"titletext\">Logs: localhost</span>", site.Html(browser, report));
            string rows = LinkRows(site, browser, report);
            Assert.Contains(">R98-DEP</a>", rows);
            Assert.Contains("R98 package</a>\",\"Failed\",\"Installer\",\"\",\"R98 access denied\"", rows);
        }
    }
}
