using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The asset types' configuration /configuration/AssetMapping/Default.aspx (in ~/configuration/Config.master, tsysAssetTypes)
    /// and its actions AssetMappingActions.aspx (GARTATRO.CF.AssetmappingActions), on the running site.</summary>
    [Collection("site")]
    public class AssetMappingTests
    {
        const string Page = "/configuration/AssetMapping/Default.aspx";
        const string Actions = "/configuration/AssetMapping/AssetMappingActions.aspx?action=";
        readonly Site site;
        public AssetMappingTests(Site site) { this.site = site; }




        [Fact]
        public void AdminAddsAnAssetTypeAndThePageListsIt()
        {
            var browser = site.Admin();
            string html = site.Html(browser, Page);
            Assert.Contains("<div class=\"configbartop\">Asset Types", html);
            Assert.Contains("<td axis=\"AssetTypename\" class=\"lock\">Apple Mac</td>", html);

            // the add dialog, posted back as the page's script posts it
            string form = site.Html(browser, Actions + "addassettype");
            Assert.Contains("name=\"name\"", form);
            Assert.Contains("value=\"network16.png\"", form);
            string answer = site.PostBack(browser, Actions + "addassettype", form, new Dictionary<string, string>
            {
                ["name"] = "Lab printer", ["icon10"] = "printer10.png", ["icon16"] = "printer16.png", ["icon48"] = "printer48.png",
                ["chksm"] = Site.Checksum("Lab printerprinter10.pngprinter16.pngprinter48.png"),
            }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            long type = System.Convert.ToInt64(site.Scalar("SELECT AssetType FROM tsysAssetTypes WHERE AssetTypename = 'Lab printer' AND AssetTypeIcon16 = 'printer16.png'"));
            Assert.True(type >= 900);
            Assert.Contains("\"Lab printer\",\"" + type + "\",\"printer10.png\"", answer);

            html = site.Html(browser, Page);
            Assert.Contains("<td class=\"dummy lock\" axis=\"AssetType\">" + type + "</td>", html);
            Assert.Contains("<td axis=\"AssetTypename\" >Lab printer</td>", html);
        }

        [Fact]
        public void ASystemTypeOrATypeInUseIsNotRemoved()
        {
            var browser = site.Admin();
            Assert.Contains("\"Emsg\":\"Assettypes below 900 are reserved for the system and can't be deleted\"", site.Html(browser, Actions + "removeassettype&AssetType=13"));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysAssetTypes WHERE AssetType = 13"));

            site.Execute("INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (990, 'Lab scale', 's10.png', 's16.png', 's48.png')");
            site.Execute("INSERT INTO tblAssets (AssetName, Assettype) VALUES ('LAB-SCALE1', 990)");
            Assert.Contains("\"Emsg\":\"There are still 1 Assets using this asset type.", site.Html(browser, Actions + "removeassettype&AssetType=990&assetTypename=Lab%20scale"));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysAssetTypes WHERE AssetType = 990"));

            site.Execute("DELETE FROM tblAssets WHERE AssetName = 'LAB-SCALE1'");
            Assert.Contains("\"Error\":false", site.Html(browser, Actions + "removeassettype&AssetType=990&assetTypename=Lab%20scale"));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysAssetTypes WHERE AssetType = 990"));
        }

        [Fact]
        public void ThePagesOwnScriptOpensTheAddFormAndDeletesAType()
        {
            // the script the page links (lost, written at its path): Add Asset Type in a dialog with the checksum its save checks, a
            // row's delete link posting removeassettype with the row's type; without it the link opened the bare form, no Ok
            var browser = site.Admin();
            Assert.Contains("src=\"../../dist/configuration/AssetMapping/Default.min?v=1.2.0.0\"", site.Html(browser, Page));
            string script = site.Html(browser, "/dist/configuration/AssetMapping/Default.min?v=1.2.0.0");
            Assert.Contains("popEditForm(this.href, this.title, function (data) { if (answer(data)) location.reload(); });", script);
            Assert.Contains("checksum(v(\"name\") + v(\"icon10\") + v(\"icon16\") + v(\"icon48\"))", script);
            Assert.Contains("$(this).attr(\"rel\") + \"&\" + $.param({ AssetType: row.attr(\"id\"), assetTypename: row.children(\"[axis=AssetTypename]\").text() })", script);
        }

        [Fact]
        public void AUserTypesNameAndIconAreEditedInPlaceAndASystemTypeStaysLocked()
        {
            // ConfigTable.js posts a cell's table id as the action: the page's script binds the table (#table-sort) under its edit action's
            // name, with the row's other cells, value and originalvalue; without it a cell was not editable
            var browser = site.Admin();
            string script = site.Html(browser, "/dist/configuration/AssetMapping/Default.min?v=1.2.0.0");
            Assert.Contains("$(\"#table-sort\").attr(\"id\", $(\"a.AddForm\").attr(\"rel\"));", script);
            Assert.Contains("MakeConfigtablesArray(\"#edittsysassettypes > tbody\", \"AssetMappingActions.aspx\");", script);
            Assert.Contains("rel=\"edittsysassettypes\" class=\"btn AddForm\"", site.Html(browser, Page));

            site.Execute("INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (991, 'Lab meter', 'm10.png', 'm16.png', 'm48.png')");
            Func<string, Dictionary<string, string>, string> post = (action, cells) =>
                browser.PostAsync(site.Url(Actions + action), new FormUrlEncodedContent(cells)).Result.Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", post("edittsysassettypes", new Dictionary<string, string>
                { ["AssetType"] = "991", ["AssetTypeIcon10"] = "m10.png", ["AssetTypeIcon16"] = "m16.png", ["AssetTypeIcon48"] = "m48.png", ["value"] = "Lab gauge", ["originalvalue"] = "Lab meter" }));
            Assert.Contains("\"Error\":false", post("edittsysassettypes", new Dictionary<string, string>
                { ["AssetType"] = "991", ["AssetTypename"] = "Lab gauge", ["AssetTypeIcon10"] = "m10.png", ["AssetTypeIcon48"] = "m48.png", ["value"] = "printer16.png", ["originalvalue"] = "m16.png" }));
            string html = site.Html(browser, Page);
            Assert.Contains("<td axis=\"AssetTypename\" >Lab gauge</td>", html);
            Assert.Contains("<td axis=\"AssetTypeIcon16\" class=\"changeingimg\">printer16.png</td>", html);

            Assert.Contains("\"Emsg\":\"This item is locked!!!\"", post("edittsysassettypes", new Dictionary<string, string>
                { ["AssetType"] = "13", ["AssetTypeIcon10"] = "x", ["AssetTypeIcon16"] = "x", ["AssetTypeIcon48"] = "x", ["value"] = "Renamed", ["originalvalue"] = "Apple Mac" }));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysAssetTypes WHERE AssetTypename = 'Renamed'"));
            site.Execute("DELETE FROM tsysAssetTypes WHERE AssetType = 991");
        }
    }
}
