using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>General configuration pages carried to their end: an IP range location edited from its row's edit link.</summary>
    [Collection("site")]
    public class ConfigSweepTests
    {
        const string Actions = "/configuration/Assetgroups/AssetgroupsActions.aspx";
        readonly Site site;
        public ConfigSweepTests(Site site) { this.site = site; }

        [Fact]
        public void AnIPLocationIsEditedFromItsRowsEditLink()
        {
            var browser = site.Admin();
            site.PostBack(browser, Actions + "?action=frmaddiprangelocation", site.Html(browser, Actions + "?action=frmaddiprangelocation"),
                new Dictionary<string, string> { ["IPLocation"] = "Sweep office", ["StartIP"] = "10.9.0.1", ["EndIP"] = "10.9.0.254" });
            long id = System.Convert.ToInt64(site.Scalar("SELECT LocationID FROM tsysIPLocations WHERE IPLocation = 'Sweep office'"));
            string edit = Actions + "?action=editIPLocation&amp;LocationID=" + id;
            // the row's edit link opens its form through the page's a.AddForm binding, which reloads the locations after the save
            Assert.Contains("<a href=\"" + edit + "\" class=\"editLocation AddForm\" rel=\"iprangelocations\"", site.Html(browser, Actions + "?action=loadiplocations"));
            string form = site.Html(browser, edit.Replace("&amp;", "&"));
            Assert.Contains("value='Sweep office'", form);
            string answer = site.PostBack(browser, edit.Replace("&amp;", "&"), form, new Dictionary<string, string>
                { ["LocationID"] = id.ToString(), ["IPLocation"] = "Sweep office 2", ["StartIP"] = "10.9.0.1", ["EndIP"] = "10.9.0.200" }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal("Sweep office 2|10.9.0.200", site.Scalar("SELECT IPLocation || '|' || RealEnd FROM tsysIPLocations WHERE LocationID = " + id));
        }
    }
}
