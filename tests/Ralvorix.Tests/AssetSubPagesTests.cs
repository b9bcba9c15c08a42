using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>A Windows asset's page /asset.aspx and the asset's other pages in ~/asset.master: its software
    /// /softcomp.aspx (GARTATRO.WS.Softcomp) and its comments /AssetComments.aspx, added through AssetActions.aspx?action=addcomment,
    /// on the running site.</summary>
    [Collection("site")]
    public class AssetSubPagesTests
    {
        readonly Site site;
        public AssetSubPagesTests(Site site) { this.site = site; }


        long NewComputer(string name)
        {
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain) VALUES ('" + name + "', '" + name + "', -1, '192.0.2.30', -1, 'TESTDOM')");
            long id = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = '" + name + "'"));
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) VALUES (" + id + ", 1)");
            return id;
        }

        void Software(long asset, string name, string publisher, int approved, string version, int msi)
        {
            site.Execute("INSERT INTO tblSoftwareUni (softwarename, softwarepublisher, approved) VALUES ('" + name + "', '" + publisher + "', " + approved + ")");
            long soft = System.Convert.ToInt64(site.Scalar("SELECT MAX(softid) FROM tblSoftwareUni"));
            site.Execute("INSERT INTO tblSoftware (assetid, softid, softwareversion, msi, installdate, lastchanged) VALUES (" + asset + ", " + soft + ", '" + version + "', " + msi + ", '2026-11-02 00:00:00', '2026-11-03 10:00:00')");
        }

        HttpResponseMessage AddComment(HttpClient browser, long id, string comment) =>
            browser.PostAsync(site.Url("/AssetActions.aspx?action=addcomment&assetId=" + id), new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["__VIEWSTATE"] = "", ["txtcomment"] = comment
            })).Result;

        [Fact]
        public void AdminSeesAWindowsAssetAndItsSoftware()
        {
            var browser = site.Admin();
            long pc = NewComputer("PC-SOFTCOMP"), other = NewComputer("PC-OTHERSOFT");
            Software(pc, "7-Zip 24.08", "Igor Pavlov", 1, "24.08", 1);
            Software(pc, "Notepad++", "Don Ho", 2, "8.7", 0);
            Software(other, "Other Tool", "Nobody", 0, "1.0", 0);

            var page = site.Get(browser, "/asset.aspx?AssetID=" + pc);
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("<h1 id=\"assetname\">PC-SOFTCOMP</h1>", page.Content.ReadAsStringAsync().Result);

            page = site.Get(browser, "/softcomp.aspx?AssetID=" + pc + "&maindet=software");
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("<h1 id=\"assetname\">PC-SOFTCOMP</h1>", html);
            Assert.Contains("class=\"clicklink\">7-Zip 24.08</a>", html);
            Assert.Contains("class=\"clicklink\">24.08</a>", html);
            Assert.Contains("class=\"clicklink\">Igor Pavlov</a>", html);
            Assert.Contains("class=\"clicklink\">Notepad++</a>", html);
            Assert.Contains("title=\"Approved\"", html);
            Assert.Contains("title=\"Not approved\"", html);
            Assert.Contains("title=\"Windows (MSI) installer\"", html);
            Assert.Contains(">11/02/2026</td>", html);
            Assert.DoesNotContain("Other Tool", html);
        }

        [Fact]
        public void ACommentAddedThroughTheActionsShowsAndATooLongOneIsRefused()
        {
            var browser = site.Admin();
            long pc = NewComputer("PC-COMMENTS");

            var answer = AddComment(browser, pc, "Replaced <the> disk");
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            Assert.Contains("\"Error\":false", answer.Content.ReadAsStringAsync().Result);
            Assert.Equal("Replaced <the> disk", (string)site.Scalar("SELECT Comment FROM tblAssetComments WHERE AssetID = " + pc));

            var page = site.Get(browser, "/AssetComments.aspx?AssetID=" + pc);
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("commentCount = 1;", html);
            Assert.Contains("<div>Replaced &lt;the&gt; disk</div>", html);
            Assert.Contains(">Built-in admin</td>", html);

            answer = AddComment(browser, pc, new string('x', 4001));
            string json = answer.Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":true", json);
            Assert.Contains("can't be longer than 4000 characters", json);
            Assert.Equal(1L, System.Convert.ToInt64(site.Scalar("SELECT COUNT(*) FROM tblAssetComments WHERE AssetID = " + pc)));
        }
    }
}
