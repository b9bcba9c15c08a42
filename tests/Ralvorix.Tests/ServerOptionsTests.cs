using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The scanning server's options: /Configuration/ServerOptions/Default.aspx (in ~/configuration/Config.master),
    /// loaded from and saved to tsysASServers by GARTATRO.CF.DatabaseServer, on the running site.</summary>
    [Collection("site")]
    public class ServerOptionsTests
    {
        const string Path = "/Configuration/ServerOptions/Default.aspx";
        const string Field = "ctl00$ctl00$MainContent$MainContent$";
        readonly Site site;
        public ServerOptionsTests(Site site) { this.site = site; }


        string Page(HttpClient browser)
        {
            var page = site.Get(browser, Path);
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            return page.Content.ReadAsStringAsync().Result;
        }


        /// <summary>The page posted back as a browser submits it: its text fields and checked boxes as served, and the given fields.</summary>
        string Save(HttpClient browser, Dictionary<string, string> fields)
        {
            string page = Page(browser);
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(page, "<input[^>]*type=\"(text|password)\"[^>]*>"))
            {
                var name = Regex.Match(m.Value, "name=\"([^\"]*)\"");
                var value = Regex.Match(m.Value, "value=\"([^\"]*)\"");
                form[name.Groups[1].Value] = WebUtility.HtmlDecode(value.Success ? value.Groups[1].Value : "");
            }
            foreach (Match m in Regex.Matches(page, "<input[^>]*type=\"checkbox\"[^>]*name=\"([^\"]*)\"[^>]*checked=\"checked\"[^>]*>"))
                form[m.Groups[1].Value] = "on";
            foreach (var f in fields) form[f.Key] = f.Value;
            var answer = site.PostBack(browser, Path, page, form);
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            return answer.Content.ReadAsStringAsync().Result;
        }

        static string Value(string page, string id) =>
            Regex.Match(Regex.Match(page, "<input[^>]*name=\"" + Regex.Escape(Field + id) + "\"[^>]*>").Value, "value=\"([^\"]*)\"").Groups[1].Value;

        [Fact]
        public void AdminSeesTheServerOptionsAndSavesOne()
        {
            var browser = site.Admin();
            site.Execute("UPDATE tsysASServers SET delhist = 0, delhistdays = 60, deleventdays = 45");
            string html = Page(browser);
            Assert.Contains("<title>Server Options | Configuration</title>", html);
            Assert.Contains("<script src=\"/js/globalize.js?", html); // Config.master's first script tag
            Assert.Contains("<a href=\"/configuration/WebUsers/\" id=\"webusers\">", html); // and its menu's entries whose link was lost
            Assert.Contains("<a href=\"/configuration/Widgets/\" id=\"widgets\">", html);
            Assert.Contains("<input type=\"submit\" class=\"btn\" value=\"Save\" />", html);
            // its "scan all failed serials again" queues the active assets whose warranty scan failed (ScanAllFailedWarranties/ stands nowhere)
            const string rescan = "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=rescanfailedwarranties";
            Assert.Contains("<a class=\"POST btn\" rel=\"All failed warranties are added to the scanqueue.\" href=\"" + rescan + "\">", html);
            site.Execute("DELETE FROM tsysWarrantyQueue; INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('WARRANTY-PC', 'WARRANTY-PC', -1);" +
                "INSERT INTO tblAssetCustom (AssetID, State) SELECT AssetID, 1 FROM tblAssets WHERE AssetUnique = 'WARRANTY-PC';" +
                "INSERT INTO tblWarranty (assetid) SELECT AssetID FROM tblAssets WHERE AssetUnique = 'WARRANTY-PC'");
            Assert.Equal(HttpStatusCode.OK, browser.PostAsync(site.Url(rescan), new StringContent("")).Result.StatusCode);
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysWarrantyQueue WHERE AssetID = (SELECT AssetID FROM tblAssets WHERE AssetUnique = 'WARRANTY-PC')"));
            site.Execute("DELETE FROM tsysWarrantyQueue; DELETE FROM tblWarranty; DELETE FROM tblAssetCustom WHERE AssetID IN (SELECT AssetID FROM tblAssets WHERE AssetUnique = 'WARRANTY-PC');" +
                "DELETE FROM tblAssets WHERE AssetUnique = 'WARRANTY-PC'");
            Assert.Equal("60", Value(html, "DELHISTDAYS"));
            Assert.Equal("45", Value(html, "DELEVENTDAYS"));
            Assert.DoesNotMatch("name=\"" + Regex.Escape(Field + "DELHIST") + "\"[^>]*checked", html);

            // history cleanup switched on after 90 days, with the checksum the script makes
            Save(browser, new Dictionary<string, string> { [Field + "DELHIST"] = "on", [Field + "DELHISTDAYS"] = "90", ["chkr"] = "1000", ["chksm"] = Site.Checksum("1000") });
            Assert.Equal(90, Convert.ToInt32(site.Scalar("SELECT delhistdays FROM tsysASServers WHERE servername = 'localhost'")));
            Assert.Equal(1, Convert.ToInt32(site.Scalar("SELECT delhist FROM tsysASServers WHERE servername = 'localhost'")));
            html = Page(browser);
            Assert.Equal("90", Value(html, "DELHISTDAYS"));
            Assert.Matches("name=\"" + Regex.Escape(Field + "DELHIST") + "\"[^>]*checked", html);
        }

        [Fact]
        public void AWrongChecksumSavesNothing()
        {
            var browser = site.Admin();
            site.Execute("UPDATE tsysASServers SET deleventdays = 60");
            // the fixed value the markup posted before its checksum script was mended
            Save(browser, new Dictionary<string, string> { [Field + "DELEVENTDAYS"] = "15", ["chkr"] = "101010", ["chksm"] = "101010" });
            Assert.Equal(60, Convert.ToInt32(site.Scalar("SELECT deleventdays FROM tsysASServers WHERE servername = 'localhost'")));
            Assert.Equal("60", Value(Page(browser), "DELEVENTDAYS"));
        }

        /// <summary>The database options' fragment ~/configuration/DatabaseOptions/Options.aspx (GARTATRO.CF.Databaseoptions).</summary>
        [Fact]
        public void AdminSeesTheTablesAndSetsTheLogShrinking()
        {
            var browser = site.Admin();
            var sizes = site.Get(browser, "/configuration/DatabaseOptions/Options.aspx?action=getsizes");
            Assert.Equal(HttpStatusCode.OK, sizes.StatusCode);
            Assert.Contains("<td>tsysASServers</td>", sizes.Content.ReadAsStringAsync().Result);

            site.Execute("UPDATE tsysconfig SET DoNotShrinkLogFiles = 0");
            var answer = site.Get(browser, "/configuration/DatabaseOptions/Options.aspx?action=shrinkLog&shrink=false&description=Shrink%20log%20files");
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            Assert.Equal(1, Convert.ToInt32(site.Scalar("SELECT DoNotShrinkLogFiles FROM tsysconfig")));
        }
    }
}
