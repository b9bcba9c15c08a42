using System.Collections.Generic;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The assets list's action dialogs at ~/AssetActions.aspx (the page class AssetActions, its save
    /// GARTATRO.WS.AssetActions), on the running site: the forms carry the fields their save reads.</summary>
    [Collection("site")]
    public class AssetActionsFormsTests
    {
        readonly Site site;
        public AssetActionsFormsTests(Site site) { this.site = site; }

        [Fact]
        public void AddToGroupsFormPutsTheSelectedAssetsInTheGroup()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssetGroups (AssetGroup, Builtin, Dynamic) VALUES ('Lab machines', 0, 0)");
            long group = System.Convert.ToInt64(site.Scalar("SELECT AssetGroupID FROM tblAssetGroups WHERE AssetGroup = 'Lab machines'"));
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, LocationID, Domain) VALUES ('LAB-PC1', 'LAB-PC1', 16, -1, 'TESTDOM')");
            long id = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = 'LAB-PC1'"));

            string form = site.Html(browser, "/AssetActions.aspx?action=addtogroup");
            Assert.Contains("<select class=\"required\" name=\"AddToGroupSelect\"", form);
            Assert.Contains("<option value=\"" + group + "\" title=\"Lab machines\">", form);
            site.PostBack(browser, "/AssetActions.aspx?action=addtogroup", form, new Dictionary<string, string>
            {
                ["AddToGroupSelect"] = group.ToString(), ["AddToGroup"] = "{\"" + id + "\":\"\"}"
            });
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tblAssetGroupLink WHERE AssetID = " + id + " AND AssetGroupID = " + group));

            Assert.Contains("name=\"typeselect\"", site.Html(browser, "/AssetActions.aspx?action=qrcodes"));
            Assert.Contains("<select name=\"fieldselect\"", site.Html(browser, "/AssetActions.aspx?action=assetfieldschange"));
            Assert.Contains("name=\"assetOrUserData\"", site.Html(browser, "/AssetActions.aspx?action=addrelation"));
        }
    }
}
