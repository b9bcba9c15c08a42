using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Static asset groups: assets added through ~/configuration/Assetgroups/AssetgroupsJson.aspx (GARTATRO.CF.Assetgroupjson)
    /// land in tblAssetGroupLink and show in the actions' JSON and in the group's page GetGroupCurrent.aspx (GARTATRO.CF.GetGroup).</summary>
    [Collection("site")]
    public class AssetGroupsTests
    {
        readonly Site site;
        public AssetGroupsTests(Site site) { this.site = site; }


        long NewComputer(string name)
        {
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain) VALUES ('" + name + "', '" + name + "', -1, '192.0.2.41', -1, 'GRPDOM')");
            long id = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = '" + name + "'"));
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) VALUES (" + id + ", 1)");
            return id;
        }

        long NewGroup(string name)
        {
            site.Execute("INSERT INTO tblAssetGroups (AssetGroup, Dynamic) VALUES ('" + name + "', 0)");
            return System.Convert.ToInt64(site.Scalar("SELECT MAX(AssetGroupID) FROM tblAssetGroups"));
        }

        HttpResponseMessage Post(HttpClient browser, string action, Dictionary<string, string> fields)
        {
            fields["__VIEWSTATE"] = "";
            return browser.PostAsync(site.Url("/configuration/Assetgroups/AssetgroupsJson.aspx?action=" + action), new FormUrlEncodedContent(fields)).Result;
        }

        [Fact]
        public void AssetsAddedToAStaticGroupShowInItsPageAndJson()
        {
            var browser = site.Admin();
            long pc = NewComputer("PC-GROUPED"), other = NewComputer("PC-UNGROUPED"), group = NewGroup("Lab machines");

            // not a number: skipped, the other id lands
            var answer = Post(browser, "addassets&to=" + group, new Dictionary<string, string> { ["addingassets"] = "x1," + pc });
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tblAssetGroupLink WHERE AssetGroupID = " + group));
            Assert.Equal(pc, System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssetGroupLink WHERE AssetGroupID = " + group)));

            string json = site.Get(browser, "/configuration/Assetgroups/AssetgroupsJson.aspx?action=getassetsingroup&id=" + group + "&top=50&page=1").Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Emsg\":\"1\"", json);
            Assert.Contains("\"PC-GROUPED\",\"GRPDOM\",\"Windows\"", json);
            json = site.Get(browser, "/configuration/Assetgroups/AssetgroupsJson.aspx?action=getassets&to=" + group + "&top=5000&page=1&s0=PC-").Content.ReadAsStringAsync().Result;
            Assert.Contains("\"PC-UNGROUPED\"", json);
            Assert.DoesNotContain("\"PC-GROUPED\"", json);

            var page = site.Get(browser, "/configuration/Assetgroups/GetGroupCurrent.aspx?GID=" + group);
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("<h3 id=\"grouptitle\">Group name: Lab machines</h3>", html);
            Assert.Contains("<a href=\"../../asset.aspx?AssetID=" + pc + "\" class=\"popup\" rel=\"" + pc + "\">PC-GROUPED</a>", html);
            Assert.DoesNotContain(">PC-UNGROUPED</a>", html);

            long link = System.Convert.ToInt64(site.Scalar("SELECT AssetGroupLinkID FROM tblAssetGroupLink WHERE AssetGroupID = " + group));
            Assert.Equal(HttpStatusCode.OK, site.Get(browser, "/configuration/Assetgroups/AssetgroupsJson.aspx?action=deletefromgroup&id=" + link).StatusCode);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblAssetGroupLink WHERE AssetGroupID = " + group));
        }

        /// <summary>A dialog of the asset groups' actions posted back as the page shows it.</summary>
        string Dialog(HttpClient browser, string action, Dictionary<string, string> fields)
        {
            const string actions = "/configuration/Assetgroups/AssetgroupsActions.aspx?action=";
            return site.PostBack(browser, actions + action, site.Html(browser, actions + action), fields).Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void ADynamicGroupsReportListsTheAssetsItsFiltersMatch()
        {
            var browser = site.Admin();
            foreach (var pc in new[] { "DG-PC1|Quorvane Systems|QV-10", "DG-PC2|Quorvane Systems|OLD-1", "DG-PC3|Acme|QV-20" })
            {
                string[] f = pc.Split('|');
                site.Execute("UPDATE tblAssetCustom SET Manufacturer = '" + f[1] + "', Model = '" + f[2] + "' WHERE AssetID = " + NewComputer(f[0]));
            }
            Assert.Contains("\"Error\":false", Dialog(browser, "addDynamicGroup", new Dictionary<string, string> { ["groupname"] = "Quorvane boxes" }));
            long group = (long)site.Scalar("SELECT AssetGroupID FROM tblAssetGroups WHERE AssetGroup = 'Quorvane boxes'");
            // Manufacturer Equal To, Model Like: as the filter dialog posts them
            Dialog(browser, "addFilter&assetGroupID=" + group, new Dictionary<string, string> { ["filterType"] = "17", ["operator"] = "1", ["filter"] = "Quorvane Systems" });
            Dialog(browser, "addFilter&assetGroupID=" + group, new Dictionary<string, string> { ["filterType"] = "16", ["operator"] = "3", ["filter"] = "QV" });

            string rows = site.Html(browser, "/ReportJson.aspx?det=dynamicGroup&@assetgroupid=" + group + "&top=100&page=1");
            Assert.Contains("\"Error\":false", rows);
            Assert.Contains("'>DG-PC1</a>", rows);
            Assert.DoesNotContain("DG-PC2", rows);
            Assert.DoesNotContain("DG-PC3", rows);
        }

        [Fact]
        public void AnAssetsPageLinksItsGroupToTheGroupsReport()
        {
            var browser = site.Admin();
            long pc = NewComputer("PC-BENCH"), group = NewGroup("Bench machines");
            site.Execute("INSERT INTO tblAssetGroupLink (AssetID, AssetGroupID) VALUES (" + pc + ", " + group + ")");
            string link = "/Report/report.aspx?det=web50getassetgroups&amp;@assetgroupid=" + group + "&amp;title=Assets+in+Bench+machines";
            Assert.Contains("<a class='groupLink' id='groupLink" + group + "' href='" + link + "'>Bench machines</a>", site.Html(browser, "/asset.aspx?AssetID=" + pc));
            Assert.Equal(HttpStatusCode.OK, site.Get(browser, WebUtility.HtmlDecode(link)).StatusCode);
            Assert.Contains("'>PC-BENCH</a>", site.Html(browser, "/ReportJson.aspx?det=web50getassetgroups&@assetgroupid=" + group + "&top=100&page=1"));
        }

        [Fact]
        public void AnUnknownSaveActionIsRefused()
        {
            var browser = site.Admin();
            long pc = NewComputer("PC-NOTADDED"), group = NewGroup("Refused group");
            var answer = Post(browser, "addasset&to=" + group, new Dictionary<string, string> { ["addingassets"] = pc.ToString() });
            Assert.Equal(HttpStatusCode.InternalServerError, answer.StatusCode);
            Assert.Contains("Server-Save-action not found", answer.Content.ReadAsStringAsync().Result);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblAssetGroupLink WHERE AssetGroupID = " + group));
        }
    }
}
