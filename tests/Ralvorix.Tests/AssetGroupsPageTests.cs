using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The asset groups page ~/configuration/AssetGroups/Default.aspx (GARTATRO.CF.AssetGroups) and its actions
    /// AssetgroupsActions.aspx (GARTATRO.CF.AssetgroupsActions): groups added, renamed and deleted, a dynamic group's filters,
    /// the IP range locations; the built-in groups locked.</summary>
    [Collection("site")]
    public class AssetGroupsPageTests
    {
        const string Page = "/configuration/AssetGroups/Default.aspx";
        const string Actions = "/configuration/Assetgroups/AssetgroupsActions.aspx";
        readonly Site site;
        public AssetGroupsPageTests(Site site) { this.site = site; }

        string Post(HttpClient browser, string action, Dictionary<string, string> fields) =>
            browser.PostAsync(site.Url(Actions + "?action=" + action), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;

        /// <summary>A dialog of the actions posted back as the page shows it.</summary>
        string Dialog(HttpClient browser, string action, Dictionary<string, string> fields) =>
            site.PostBack(browser, Actions + "?action=" + action, site.Html(browser, Actions + "?action=" + action), fields).Content.ReadAsStringAsync().Result;

        [Fact]
        public void AStaticGroupIsAddedRenamedAndDeleted()
        {
            var browser = site.Admin();
            Assert.Contains("\"Error\":false", Dialog(browser, "frmAddGroup", new Dictionary<string, string> { ["groupname"] = "Meeting rooms" }));
            long id = (long)site.Scalar("SELECT AssetGroupID FROM tblAssetGroups WHERE AssetGroup = 'Meeting rooms' AND Dynamic = 0");
            Assert.Contains("<td class=\"assetgr\" axis=\"groupName\">Meeting rooms</td>", site.Html(browser, Page));

            string answer = Post(browser, "groupsTbl", new Dictionary<string, string> { ["groupID"] = id.ToString(), ["value"] = "Board rooms", ["originalvalue"] = "Meeting rooms" });
            Assert.Contains("[\"Board rooms\"]", answer);
            Assert.Contains("<td class=\"assetgr\" axis=\"groupName\">Board rooms</td>", site.Html(browser, Page));

            site.Execute("INSERT INTO tblAssetGroupLink (AssetID, AssetGroupID) VALUES (1, " + id + ")");
            Assert.Contains("\"Error\":false", Post(browser, "delassetgroup", new Dictionary<string, string> { ["groupID"] = id.ToString() }));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblAssetGroups WHERE AssetGroupID = " + id));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblAssetGroupLink WHERE AssetGroupID = " + id));
            Assert.DoesNotContain("Board rooms", site.Html(browser, Page));
        }

        [Fact]
        public void ABuiltInGroupIsLockedAndANameIsRequired()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssetGroups (AssetGroup, Dynamic, Builtin) VALUES ('Built-in servers', 0, 1)");
            long id = (long)site.Scalar("SELECT AssetGroupID FROM tblAssetGroups WHERE AssetGroup = 'Built-in servers'");
            Assert.Contains("<td class=\"lock assetgr\">Built-in servers</td>", site.Html(browser, Page));
            Assert.Contains("\"Emsg\":\"This item is locked!!!\"", Post(browser, "groupsTbl", new Dictionary<string, string> { ["groupID"] = id.ToString(), ["value"] = "Mine" }));
            Assert.Contains("\"Emsg\":\"This item is locked!!!\"", Post(browser, "delassetgroup", new Dictionary<string, string> { ["groupID"] = id.ToString() }));
            Assert.Equal("Built-in servers", site.Scalar("SELECT AssetGroup FROM tblAssetGroups WHERE AssetGroupID = " + id));

            long before = (long)site.Scalar("SELECT COUNT(*) FROM tblAssetGroups");
            Assert.Contains("\"Emsg\":\"Please enter a group name.\"", Dialog(browser, "frmAddGroup", new Dictionary<string, string> { ["groupname"] = " " }));
            Assert.Equal(before, site.Scalar("SELECT COUNT(*) FROM tblAssetGroups"));
        }

        [Fact]
        public void ADynamicGroupGetsAFilter()
        {
            var browser = site.Admin();
            Assert.Contains("\"Error\":false", Dialog(browser, "addDynamicGroup", new Dictionary<string, string> { ["groupname"] = "Lab servers" }));
            long id = (long)site.Scalar("SELECT AssetGroupID FROM tblAssetGroups WHERE AssetGroup = 'Lab servers' AND Dynamic = 1");
            Assert.Contains("<td axis=\"groupName\">Lab servers</td>", site.Html(browser, Page));

            string form = site.Html(browser, Actions + "?action=addFilter&assetGroupID=" + id);
            Assert.Contains("<option value=\"7\" >Assettype</option>", form);
            site.PostBack(browser, Actions + "?action=addFilter&assetGroupID=" + id, form, new Dictionary<string, string> { ["filterType"] = "7", ["operator"] = "1", ["filter"] = "-1" });
            string filters = site.Html(browser, Actions + "?action=loadFilters&assetGroupID=" + id);
            Assert.Matches("<td class=\"lock\">\\s*Assettype\\s*</td>\\s*<td class=\"lock centeredText\">\\s*Equal To\\s*</td>\\s*<td class=\"lock\">\\s*Windows\\s*</td>", filters);
        }

        [Fact]
        public void AnIpRangeLocationIsAddedAndDeleted()
        {
            var browser = site.Admin();
            string answer = Dialog(browser, "frmaddiprangelocation", new Dictionary<string, string> { ["IPLocation"] = "Second floor", ["StartIP"] = "192.0.2.10", ["EndIP"] = "192.0.2.300" });
            Assert.Contains("\"Error\":true", answer);
            Dialog(browser, "frmaddiprangelocation", new Dictionary<string, string> { ["IPLocation"] = "Second floor", ["StartIP"] = "192.0.2.10", ["EndIP"] = "192.0.2.90", ["PackageShare"] = @"\\fs\packages" });
            Assert.Contains("<td axis=\"Realend\" class=\"ipv4 required endip lock\">192.0.2.90</td>", site.Html(browser, Page));

            Assert.Contains("\"Error\":false", Post(browser, "deliplocation", new Dictionary<string, string> { ["IPLocation"] = "Second floor" }));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysIPLocations WHERE IPLocation = 'Second floor'"));
        }

        [Fact]
        public void TheImportButtonsFormRefusesABadRowAndAddsTheLocationsOfACsv()
        {
            var browser = site.Admin();
            Assert.Contains("$(document).on(\"click\", \"a.AddForm, #importipranges\", function (e) {", site.Html(browser, Page));
            const string dialog = Actions + "?action=importipranges";
            string form = site.Html(browser, dialog);
            string answer = site.PostFile(browser, dialog, form, "FileText", "locations.csv", "Annex,10.9.0.1,10.9.0.20\r\nAnnex 2,10.9.1.1,10.9.1.400\r\n");
            Assert.Contains("\"Emsg\":\"2: Please enter a name and a valid start and end IP address.\"", answer);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysIPLocations WHERE IPLocation LIKE 'Annex%'"));

            answer = site.PostFile(browser, dialog, form, "FileText", "locations.csv", "Location name,Start IP,End IP,Package share,Share username\r\nAnnex,10.9.0.1,10.9.0.20,,\r\nAnnex 2,10.9.1.1,10.9.1.40,\\\\fs\\annex,svc\r\n");
            Assert.Contains("\"Error\":false", answer);
            string list = site.Html(browser, Actions + "?action=loadiplocations");
            Assert.Contains("<td axis=\"IPLocation\">Annex</td>", list);
            Assert.Contains("<td axis=\"Realend\" class=\"ipv4 required endip lock\">10.9.1.40</td>", list);
            Assert.Contains("<td axis=\"ShareUsername\" class=\"lock\">svc</td>", list);
            site.Execute("DELETE FROM tsysIPLocations WHERE IPLocation LIKE 'Annex%'");
        }
    }
}
