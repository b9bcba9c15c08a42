using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The IP range locations of tsysIPLocations, as one job: a location added through the asset groups' dialog
    /// (AssetgroupsActions.aspx: StartIP/EndIP the numbers, RealStart/RealEnd the addresses), an asset's address set through
    /// AssetActions.aspx?action=editcustomfield (its IPNumeric looked up between StartIP and EndIP) and the IP locations widget.</summary>
    [Collection("site")]
    public class IPLocationsTests
    {
        const string Actions = "/configuration/Assetgroups/AssetgroupsActions.aspx";
        readonly Site site;
        public IPLocationsTests(Site site) { this.site = site; }

        void SetAddress(HttpClient browser, long id, string ip) =>
            Assert.Contains("\"Error\":false", browser.PostAsync(site.Url("/AssetActions.aspx?action=editcustomfield"), new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["data"] = "{\"assetid\":\"" + id + "\",\"field\":\"IPAddress\",\"type\":\"0\",\"data\":\"" + ip + "\"}"
            })).Result.Content.ReadAsStringAsync().Result);

        [Fact]
        public void AnAssetWhoseAddressIsInALocationIsCountedThere()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain) VALUES ('IPLOC-PC', 'IPLOC-PC', -1, '', -1, 'LOCDOM')");
            long id = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = 'IPLOC-PC'"));
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) VALUES (" + id + ", 1)");
            try
            {
                // a range whose ends' numbers have 11 and 12 digits: compared as numbers, not as text
                site.PostBack(browser, Actions + "?action=frmaddiprangelocation", site.Html(browser, Actions + "?action=frmaddiprangelocation"),
                    new Dictionary<string, string> { ["IPLocation"] = "Border hall", ["StartIP"] = "99.255.255.0", ["EndIP"] = "100.0.0.255" });
                SetAddress(browser, id, "100.0.0.7");
                Assert.Matches(@">Border hall</a>\s*</td>\s*<td align=""right"" width=""50"" >1 </td>", site.Html(browser, "/Widgets/IPLocations.aspx"));

                SetAddress(browser, id, "100.0.1.7");
                Assert.Equal(-1L, System.Convert.ToInt64(site.Scalar("SELECT LocationID FROM tblAssets WHERE AssetID = " + id)));
                Assert.DoesNotContain("Border hall", site.Html(browser, "/Widgets/IPLocations.aspx"));
            }
            finally
            {
                site.Execute("DELETE FROM tblAssetCustom WHERE AssetID = " + id);
                site.Execute("DELETE FROM tblAssets WHERE AssetID = " + id);
                site.Execute("DELETE FROM tsysIPLocations WHERE IPLocation = 'Border hall'");
            }
        }
    }
}
