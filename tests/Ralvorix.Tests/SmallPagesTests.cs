using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The small pages the site sends users to: /noaccess.aspx, /UpgradeInProgress.aspx, /Compilecheck.aspx, on the running site.</summary>
    [Collection("site")]
    public class SmallPagesTests
    {
        readonly Site site;
        public SmallPagesTests(Site site) { this.site = site; }

        HttpClient LoggedIn()
        {
            site.Execute("UPDATE tsysconfig SET Firstrun = 0");
            var browser = site.Browser();
            string login = site.Get(browser, "/login.aspx").Content.ReadAsStringAsync().Result;
            var answer = site.PostBack(browser, "/login.aspx", login, new Dictionary<string, string> { ["NameTextBox"] = "", ["defaultuser"] = "Built-in Admin" });
            Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
            return browser;
        }

        string Html(HttpClient browser, string path)
        {
            var page = site.Get(browser, path);
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            return page.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void NoAccessNamesTheUserAndTheMissingPermissions()
        {
            var browser = LoggedIn();
            string html = Html(browser, "/noaccess.aspx?failed=1&permissions=EditConfiguration");
            Assert.Contains("You have no access to this webpage.", html);
            Assert.Contains("<td>Built-in admin</td>", html);
            Assert.Contains("You are missing one of the following permissions:", html);
            Assert.Contains("<span style='font-style:italic'>EditConfiguration</span>", html);
            Assert.Contains("Default.aspx\" class=\"returnToLogin\">", html);
            Assert.Equal("\nOK", Html(browser, "/Compilecheck.aspx"));
        }

        // The start's redirect to this page is decided once per start (Application["updateinprogress"]), so a test on the running
        // site can't reach it: the page and its check (?action=checkReady, polled by the page) are tried directly.
        [Fact]
        public void UpgradeInProgressShowsTheDatabasesSchemaVersionAndIsNotReadyWhileItIsOld()
        {
            var browser = LoggedIn();
            try
            {
                site.Execute("UPDATE tsysconfig SET SchemaVersion = 120");
                string html = Html(browser, "/UpgradeInProgress.aspx");
                Assert.Contains("<strong id=\"currentschema\">120</strong> (the website needs 134)", html);
                Assert.Equal("False,False,120,", Html(browser, "/UpgradeInProgress.aspx?action=checkReady"));
            }
            finally
            {
                site.Execute("UPDATE tsysconfig SET SchemaVersion = 134");
            }
            Assert.Equal("True,True,134,", Html(browser, "/UpgradeInProgress.aspx?action=checkReady"));
        }
    }
}
