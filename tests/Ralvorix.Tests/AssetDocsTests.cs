using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>An asset's documents /AssetDocs.aspx (tblAssetDocs, deleted through AssetActions.aspx?action=delDoc) and deployment
    /// logs /AssetDeployments.aspx (tsysPackageLogs of tsysPackages) in ~/asset.master, on the running site.</summary>
    [Collection("site")]
    public class AssetDocsTests
    {
        readonly Site site;
        public AssetDocsTests(Site site) { this.site = site; }


        long NewComputer(string name)
        {
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain) VALUES ('" + name + "', '" + name + "', -1, '192.0.2.31', -1, 'TESTDOM')");
            long id = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = '" + name + "'"));
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) VALUES (" + id + ", 1)");
            return id;
        }

        [Fact]
        public void TheAssetsDocumentsShowAndOneIsDeleted()
        {
            var browser = site.Admin();
            long pc = NewComputer("PC-DOCS"), other = NewComputer("PC-OTHERDOCS");
            site.Execute("INSERT INTO tblAssetDocs (assetid, docguid, docname, addedby, added) VALUES (" + pc + ", 'g-invoice', 'Invoice <2026>.pdf', 'Built-in admin', '2026-11-02 10:00:00')");
            site.Execute("INSERT INTO tblAssetDocs (assetid, docguid, docname, addedby) VALUES (" + pc + ", 'g-manual', 'Manual.pdf', 'Built-in admin')");
            site.Execute("INSERT INTO tblAssetDocs (assetid, docguid, docname, addedby) VALUES (" + other + ", 'g-other', 'Other.pdf', 'Built-in admin')");

            var page = site.Get(browser, "/AssetDocs.aspx?AssetID=" + pc);
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("<h1 id=\"assetname\">PC-DOCS</h1>", html);
            Assert.Contains("docCount = 2;", html);
            Assert.Contains("action=getDoc&assetId=" + pc + "&docId=g-invoice\">Invoice &lt;2026&gt;.pdf</a>", html);
            Assert.Contains(">Manual.pdf</a>", html);
            Assert.Contains("action=delDoc&assetId=" + pc + "&docId=g-manual", html);
            Assert.Contains(">11/02/2026", html);
            Assert.DoesNotContain("Other.pdf", html);

            Assert.Equal(HttpStatusCode.OK, browser.PostAsync(site.Url("/AssetActions.aspx?action=delDoc&assetId=" + pc + "&docId=g-manual"), new StringContent("")).Result.StatusCode);
            Assert.Equal(1L, System.Convert.ToInt64(site.Scalar("SELECT COUNT(*) FROM tblAssetDocs WHERE assetid = " + pc)));
            html = site.Get(browser, "/AssetDocs.aspx?AssetID=" + pc).Content.ReadAsStringAsync().Result;
            Assert.Contains("docCount = 1;", html);
            Assert.DoesNotContain("Manual.pdf", html);
        }

        [Fact]
        public void TheAssetsDeploymentLogsShowFailedOnesInRed()
        {
            var browser = site.Admin();
            long pc = NewComputer("PC-DEPLOYED");
            site.Execute("INSERT INTO tsysPackages (packagename, enabled) VALUES ('Install 7-Zip', 1)");
            long package = System.Convert.ToInt64(site.Scalar("SELECT MAX(packageid) FROM tsysPackages"));
            site.Execute("INSERT INTO tsysPackageLogs (AssetID, packageid, servername, added, success, executor, errormessage, laststep, errorcode, [version]) VALUES ("
                + pc + ", " + package + ", 'SCANSRV', '2026-11-02 10:00:00', 1, 'Built-in admin', '', 'Step 1', '0', '24.08')");
            site.Execute("INSERT INTO tsysPackageLogs (AssetID, packageid, servername, added, success, executor, errormessage, laststep, errorcode, [version]) VALUES ("
                + pc + ", " + package + ", 'SCANSRV', '2026-11-03 10:00:00', 0, 'Built-in admin', 'Access <denied>', 'Step 2', '5', '24.08')");

            var page = site.Get(browser, "/AssetDeployments.aspx?AssetID=" + pc);
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("<h1 id=\"assetname\">PC-DEPLOYED</h1>", html);
            Assert.Contains("deployment/default.aspx?packageID=" + package + "\" class=\"darkBlueText\"><span>Install 7-Zip</span>", html);
            Assert.Contains("<span>Access &lt;denied&gt;</span>", html);
            Assert.Contains("<span>SCANSRV</span>", html);
            Assert.Contains("<span>Step 2</span>", html);
            Assert.Equal(1, System.Text.RegularExpressions.Regex.Matches(html, "style='color:red'").Count);
            Assert.Equal(1, System.Text.RegularExpressions.Regex.Matches(html, "images/tick.png").Count);
            Assert.True(html.IndexOf("Step 2") < html.IndexOf("Step 1"), "newest first");
        }
    }
}
