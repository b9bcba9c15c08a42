using System.Collections.Generic;
using System.Net;
using System.Net.Http;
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
    }
}
