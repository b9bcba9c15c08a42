using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The asset groups page's tables bound by ConfigTable.js's MakeConfigtablesArray: a dynamic group renamed and deleted as its
    /// row posts them (the row's groupID cell as the browser reads it, with its white space), its filters shown (swapDynamicGroup, the
    /// page's ?dynGroupID=) and one deleted.</summary>
    [Collection("site")]
    public class AssetGroupsTablesTests
    {
        const string Page = "/configuration/AssetGroups/Default.aspx";
        const string Actions = "/configuration/Assetgroups/AssetgroupsActions.aspx";
        readonly Site site;
        public AssetGroupsTablesTests(Site site) { this.site = site; }

        string Post(HttpClient browser, string query) =>
            browser.PostAsync(site.Url(Actions + "?action=" + query), new StringContent("")).Result.Content.ReadAsStringAsync().Result;

        [Fact]
        public void ADynamicGroupIsRenamedItsFilterShownAndDeletedAndTheGroupDeleted()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssetGroups (AssetGroup, Dynamic, Builtin) VALUES ('Kiosks', 1, 0)");
            long id = (long)site.Scalar("SELECT AssetGroupID FROM tblAssetGroups WHERE AssetGroup = 'Kiosks'");
            site.Execute("INSERT INTO tsysassetgroupfilter (AssetGroupID, Compare, Operator, Comparevalue) VALUES (" + id + ", 1, 3, 'KIOSK%')");
            long filter = (long)site.Scalar("SELECT FilterID FROM tsysassetgroupfilter WHERE AssetGroupID = " + id);

            string html = site.Html(browser, Page + "?dynGroupID=" + id);
            Assert.Contains("return MakeConfigtablesArray(table, \"/configuration/Assetgroups/AssetgroupsActions.aspx\");", html);
            Assert.Contains("function swapDynamicGroup(row) {", html);
            Assert.Contains("swapDynamicGroup(row);", html);
            Assert.Contains("$(\"#iprangelocations_wrapper\").on(\"click\", \"a.deliplocation\"", html);
            Assert.Contains("<td axis=\"groupName\">Kiosks</td>", html);
            Assert.Contains("<td class=\"dummy lock\" axis=\"groupID\">", html); // the id is posted, not edited

            string groupID = "%0A%20%20%20%20" + id + "%0A%20%20";
            Assert.Contains("[\"Kiosk terminals\"]", Post(browser, "dynAssetGroupTbl&groupID=" + groupID + "&value=Kiosk%20terminals&originalvalue=Kiosks"));
            Assert.Contains("<td axis=\"groupName\">Kiosk terminals</td>", site.Html(browser, Page));

            string filters = site.Html(browser, Actions + "?action=loadFilters&assetGroupID=" + id);
            Assert.Contains("<td class=\"dummy\" axis=\"filterID\">" + filter + "</td>", filters);
            Assert.Contains("\"Error\":false", Post(browser, "delFilter&filterID=" + filter + "&filterTypeID=1"));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysassetgroupfilter WHERE AssetGroupID = " + id));

            Assert.Contains("\"Error\":false", Post(browser, "deldynassetgroup&groupName=Kiosk%20terminals&groupID=" + groupID));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblAssetGroups WHERE AssetGroupID = " + id));
        }
    }
}
