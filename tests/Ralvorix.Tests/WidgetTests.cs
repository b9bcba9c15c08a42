using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The start page's widgets (catalogue tsysWebControls) and the widget pages ~/Widgets/*.aspx?TabControlID=n, on the running site.</summary>
    [Collection("site")]
    public class WidgetTests
    {
        readonly Site site;
        public WidgetTests(Site site) { this.site = site; }


        long TabControl(int controlID) =>
            (long)site.Scalar("SELECT MIN(TabControlID) FROM tsysWebTabControls INNER JOIN tsysWebTabs ON tsysWebTabs.TabID = tsysWebTabControls.TabID WHERE tsysWebTabs.PageID = 1 AND ControlID = " + controlID);

        [Fact]
        public void StartPageNamesItsWidgetsAndTheirPagesShowTheDatabase()
        {
            site.Execute("INSERT INTO tsysOS (oscode, osname, sortorder) VALUES ('wt.1', 'Widget Test OS', 99)");
            site.Execute("INSERT INTO tblAssets (AssetName, Assettype, OScode) VALUES ('wt-pc1', -1, 'wt.1'), ('wt-pc2', -1, 'wt.1')");
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) SELECT AssetID, 1 FROM tblAssets WHERE AssetName LIKE 'wt-pc%'");
            try
            {
                var browser = site.Admin();
                string html = site.Get(browser, "/Default.aspx").Content.ReadAsStringAsync().Result;
                Assert.Contains("<span id='WTitle" + TabControl(12) + "'> Asset overview </span>", html);
                Assert.Contains("$.get('Widgets/AssetOverview.aspx', { TabControlID : " + TabControl(12) + "}", html);
                Assert.DoesNotContain("> Note </span>", html); // the helpdesk's widgets 32-45 are for agents only

                var os = site.Get(browser, "/Widgets/OSOverview.aspx?TabControlID=" + TabControl(17));
                Assert.Equal(HttpStatusCode.OK, os.StatusCode);
                string list = os.Content.ReadAsStringAsync().Result;
                Assert.Matches(@"Widget Test OS\s*</a></td>\s*<td[^>]*>2</td>", list);

                var assets = site.Get(browser, "/Widgets/AssetOverview.aspx?TabControlID=" + TabControl(12));
                Assert.Equal(HttpStatusCode.OK, assets.StatusCode);
                Assert.Contains("@devicetype=66\">Location</a>", assets.Content.ReadAsStringAsync().Result);
            }
            finally
            {
                site.Execute("DELETE FROM tblAssetCustom WHERE AssetID IN (SELECT AssetID FROM tblAssets WHERE AssetName LIKE 'wt-pc%')");
                site.Execute("DELETE FROM tblAssets WHERE AssetName LIKE 'wt-pc%'");
                site.Execute("DELETE FROM tsysOS WHERE oscode = 'wt.1'");
            }
        }

        [Fact]
        public void LastAssetsListsTheAssetsLastSeenNewestFirst()
        {
            site.Execute("INSERT INTO tblAssets (AssetName, Assettype, Lastseen) VALUES ('la-pc1', -1, '2090-05-01 08:30:00'), ('la-linux', 11, '2090-05-02 17:45:00')");
            string format = (string)site.Scalar("SELECT DateFormat FROM tsysWebUsers WHERE PageID = 1");
            site.Execute("UPDATE tsysWebUsers SET DateFormat = 'yyyy-MM-dd' WHERE PageID = 1");
            try
            {
                var browser = site.Admin();
                // the main tab loads the widget (control 11) as $.get('Widgets/LastAssets.aspx', { TabControlID : n })
                string id = System.Text.RegularExpressions.Regex.Match(site.Html(browser, "/Default.aspx"), @"\$\.get\('Widgets/LastAssets\.aspx', \{ TabControlID : (\d+)").Groups[1].Value;
                string html = site.Html(browser, "/Widgets/LastAssets.aspx?TabControlID=" + id);
                object pc = site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetName = 'la-pc1'"), linux = site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetName = 'la-linux'");
                Assert.Matches(@"<img src=""images/linux10.png""[^>]*></td>\s*<td[^>]*><a class=""popup"" rel=""" + linux + @""" href=""/Asset.aspx\?AssetID=" + linux + @""">la-linux</a><br />\s*</td>\s*"
                    + @"<td[^>]*>&nbsp;<span class=""sml"">2090-05-02 17:45:00</span>[\s\S]*<img src=""images/windows10.png""[\s\S]*AssetID=" + pc + @""">la-pc1</a>[\s\S]*2090-05-01 08:30:00", html);
            }
            finally
            {
                site.Execute("UPDATE tsysWebUsers SET DateFormat = '" + format + "' WHERE PageID = 1");
                site.Execute("DELETE FROM tblAssets WHERE AssetName LIKE 'la-%'");
            }
        }

        [Fact]
        public void BookmarksWidgetSavesItsSettingsInItsRow()
        {
            var browser = site.Admin();
            long id = TabControl(22);
            string path = "/Widgets/bookmarks.aspx?TabControlID=" + id;
            string form = site.Get(browser, path).Content.ReadAsStringAsync().Result;
            Assert.Contains("action=\"/Widgets/bookmarks.aspx?TabControlID=" + id + "&amp;savestate=1\"", form);
            Assert.Contains("href=\"http://www.google.com\">Google</a>", form); // the state the login's tab gave it

            var saved = site.PostBack(browser, path + "&savestate=1", form, new Dictionary<string, string>
            {
                ["nrBookmarks"] = "3", ["title1"] = "Wiki", ["link1"] = "http://wiki.example/", ["title3"] = "Tracker", ["link3"] = "http://tracker.example/"
            });
            Assert.Equal(HttpStatusCode.OK, saved.StatusCode);
            string state = (string)site.Scalar("SELECT State FROM tsysWebTabControls WHERE TabControlID = " + id);
            Assert.Contains("<title>Wiki</title>", state);
            Assert.Contains("<link>http://tracker.example/</link>", state);
            Assert.DoesNotContain("google", state); // a row deleted in the form (no link2) is not kept

            string shown = site.Get(browser, path).Content.ReadAsStringAsync().Result;
            Assert.Contains("href=\"http://tracker.example/\">Tracker</a>", shown);
            Assert.DoesNotContain("Google", shown);
        }
    }
}
