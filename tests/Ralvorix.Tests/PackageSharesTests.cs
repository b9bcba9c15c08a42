using System.Collections.Generic;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The deployment's package shares ~/deployment/PackageShares.aspx and the default share's dialog PackageShareActions.aspx
    /// (GARTATRO.CF.PackageShares), with the shares of the IP range locations of the asset groups page.</summary>
    [Collection("site")]
    public class PackageSharesTests
    {
        readonly Site site;
        public PackageSharesTests(Site site) { this.site = site; }

        [Fact]
        public void TheDefaultShareIsSavedWithAPasswordAndShown()
        {
            var browser = site.Admin();
            const string dialog = "/deployment/PackageShareActions.aspx?action=editshare";
            string form = site.Html(browser, dialog);
            var fields = new Dictionary<string, string> { ["share"] = @"\\files\deploy", ["name"] = "deployer", ["password"] = "" };
            Assert.Contains("\"Emsg\":\"Password can not be empty.\"", site.PostBack(browser, dialog, form, fields).Content.ReadAsStringAsync().Result);
            fields["password"] = "s3cret";
            Assert.Contains("\"Error\":false", site.PostBack(browser, dialog, form, fields).Content.ReadAsStringAsync().Result);
            Assert.NotEqual("s3cret", site.Scalar("SELECT DefaultSharePassword FROM tsysconfig")); // stored encrypted

            site.PostBack(browser, "/configuration/Assetgroups/AssetgroupsActions.aspx?action=frmaddiprangelocation", site.Html(browser, "/configuration/Assetgroups/AssetgroupsActions.aspx?action=frmaddiprangelocation"),
                new Dictionary<string, string> { ["IPLocation"] = "Warehouse", ["StartIP"] = "198.51.100.1", ["EndIP"] = "198.51.100.50", ["PackageShare"] = @"\\warehouse\pkg" });
            string html = site.Html(browser, "/deployment/PackageShares.aspx");
            Assert.Contains("<label id=\"shareLbl\">\\\\files\\deploy</label>", html);
            Assert.Contains("<td axis=\"Realstart\" class=\"ipv4 required startip lock\">198.51.100.1</td>", html);
            Assert.Equal("198051100050", site.Scalar("SELECT EndIP FROM tsysIPLocations WHERE IPLocation = 'Warehouse'").ToString()); // the number the assets' IPNumeric is compared with

            // the page's script (scripts/deployment_packageshares.js) saves the default run mode as its radio button is chosen
            Assert.Contains("action: \"changerunmode\", runMode: this.value", site.Html(browser, "/scripts/deployment_packageshares.js"));
            object runMode = site.Scalar("SELECT DeploymentRunMode FROM tsysConfig");
            site.Get(browser, "/deployment/DeploymentActions.aspx?action=changerunmode&runMode=3");
            Assert.Contains("id=\"systemRbtn\" value=\"3\" style=\"margin-left: 10px\" checked/>", site.Html(browser, "/deployment/PackageShares.aspx"));
            site.Execute("UPDATE tsysConfig SET DeploymentRunMode = " + runMode);
        }
    }
}
