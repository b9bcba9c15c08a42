using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The small pages the site sends users to: /noaccess.aspx, /UpgradeInProgress.aspx, /Compilecheck.aspx, /AssetNotFound.aspx,
    /// /hoverasset.aspx, /user.aspx, on the running site.</summary>
    [Collection("site")]
    public class SmallPagesTests
    {
        readonly Site site;
        public SmallPagesTests(Site site) { this.site = site; }



        [Fact]
        public void NoAccessNamesTheUserAndTheMissingPermissionsAndAnUnknownAssetIsNotFound()
        {
            var browser = site.Admin();
            string html = site.Html(browser, "/noaccess.aspx?failed=1&permissions=EditConfiguration");
            Assert.Contains("You have no access to this webpage.", html);
            Assert.Contains("<td>Built-in admin</td>", html);
            Assert.Contains("You are missing one of the following permissions:", html);
            Assert.Contains("<span style='font-style:italic'>EditConfiguration</span>", html);
            Assert.Contains("Default.aspx\" class=\"returnToLogin\">", html);
            Assert.Equal("\nOK", site.Html(browser, "/Compilecheck.aspx"));

            var answer = site.Get(browser, "/asset.aspx?AssetID=987654");
            Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
            Assert.EndsWith("/AssetNotFound.aspx", answer.Headers.Location.ToString());
            Assert.Contains("<h1>Asset not found</h1>", site.Html(browser, "/AssetNotFound.aspx"));
        }

        // The start's redirect to this page is decided once per start (Application["updateinprogress"]), so a test on the running
        // site can't reach it: the page and its check (?action=checkReady, polled by the page) are tried directly.
        [Fact]
        public void UpgradeInProgressShowsTheDatabasesSchemaVersionAndIsNotReadyWhileItIsOld()
        {
            var browser = site.Admin();
            try
            {
                site.Execute("UPDATE tsysconfig SET SchemaVersion = 120");
                string html = site.Html(browser, "/UpgradeInProgress.aspx");
                Assert.Contains("<strong id=\"currentschema\">120</strong> (the website needs 134)", html);
                Assert.Equal("False,False,120,", site.Html(browser, "/UpgradeInProgress.aspx?action=checkReady"));
            }
            finally
            {
                site.Execute("UPDATE tsysconfig SET SchemaVersion = 134");
            }
            Assert.Equal("True,True,134,", site.Html(browser, "/UpgradeInProgress.aspx?action=checkReady"));
        }

        [Fact]
        public void HoverCardsShowAnAssetAndAUserWithTheirRelations()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain, Username, Userdomain, Description) VALUES ('PC-HOVER', 'PC-HOVER', -1, '192.0.2.30', -1, 'HOVERDOM', 'hoveruser', 'HOVERDOM', 'Front desk')");
            long pc = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = 'PC-HOVER'"));
            site.Execute("INSERT INTO tblADusers (username, userdomain, name, displayname, email, telephone) VALUES ('hoveruser', 'HOVERDOM', 'Hover User', 'Hover User', 'hover@example.test', '555-0101')");
            site.Execute("INSERT INTO tsysAssetRelationTypes (name, reversename, relationtypeicon16) VALUES ('Hover used by', 'Hover uses', 'userel16.png')");
            site.Execute("INSERT INTO tblAssetUserRelations (assetid, username, userdomain, type, comments) VALUES (" + pc + ", 'hoveruser', 'HOVERDOM', (SELECT MAX(relationtypeid) FROM tsysAssetRelationTypes), 'her desk')");

            string html = site.Html(browser, "/hoverasset.aspx?comp=" + pc);
            Assert.Contains("<a href=\"/asset.aspx?AssetID=" + pc + "\"><strong>PC-HOVER</strong></a>", html);
            Assert.Contains("<strong>IP address:</strong>&nbsp;</td><td>192.0.2.30</td>", html);
            Assert.Contains("<strong>Last user:</strong>&nbsp;</td><td>HOVERDOM\\hoveruser</td>", html);
            Assert.Contains("<td style=\"white-space: nowrap;\">Hover used by</td>", html);
            Assert.Contains("href=\"/user.aspx?username=hoveruser&amp;userdomain=HOVERDOM\">Hover User</a>", html);

            html = site.Html(browser, "/hoverasset.aspx?comp=" + WebUtility.UrlEncode("u||HOVERDOM||hoveruser"));
            Assert.Contains("<strong>Hover User</strong></a> (HOVERDOM\\hoveruser)", html);
            Assert.Contains("<strong>E-mail:</strong>&nbsp;</td><td>hover@example.test</td>", html);
            Assert.Contains("<strong>Last logon:</strong>&nbsp;</td><td>PC-HOVER (", html);
            Assert.Contains("<a title=\"PC-HOVER\" href=\"/asset.aspx?assetid=" + pc + "\">PC-HOVER</a>", html);

            Assert.Contains("Nothing found.", site.Html(browser, "/hoverasset.aspx?comp=987654"));
        }

        [Fact]
        public void AUsersPageShowsHisDetailsComputersAndRelations()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain, Username, Userdomain) VALUES ('PC-USERPAGE', 'PC-USERPAGE', -1, '192.0.2.31', -1, 'PAGEDOM', 'pageuser', 'PAGEDOM')");
            long pc = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = 'PC-USERPAGE'"));
            site.Execute("INSERT INTO tblADusers (username, userdomain, name, displayname, email, department) VALUES ('pageuser', 'PAGEDOM', 'Page User', 'Page User', 'page@example.test', 'Finance')");
            site.Execute("INSERT INTO tsysAssetRelationTypes (name, reversename, relationtypeicon16) VALUES ('Page used by', 'Page uses', 'userel16.png')");
            site.Execute("INSERT INTO tblAssetUserRelations (assetid, username, userdomain, type, comments) VALUES (" + pc + ", 'pageuser', 'PAGEDOM', (SELECT MAX(relationtypeid) FROM tsysAssetRelationTypes), 'his desk')");

            string html = site.Html(browser, "/user.aspx?username=pageuser&userdomain=PAGEDOM");
            Assert.Contains("<h1 id=\"username\">Page User</h1>PAGEDOM\\pageuser", html);
            Assert.Contains("<tr><td><strong>E-mail:</strong></td><td>page@example.test</td></tr>", html);
            Assert.Contains("<tr><td><strong>Department:</strong></td><td>Finance</td></tr>", html);
            Assert.Contains("<tr><td><a href=\"/asset.aspx?AssetID=" + pc + "\">PC-USERPAGE</a></td>", html);
            Assert.Contains("<td>Page uses</td>", html);
            Assert.Contains("href=\"/asset.aspx?AssetID=" + pc + "\">PC-USERPAGE</a></td><td></td><td>his desk</td>", html);

            html = site.Html(browser, "/user.aspx?username=nobody&userdomain=PAGEDOM");
            Assert.Contains("<h1 id=\"username\">nobody</h1>", html);
            Assert.Contains("This user was not found in the database.", html);
        }
    }
}
