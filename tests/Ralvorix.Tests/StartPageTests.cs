using System.Collections.Generic;
using System.Net;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The start page /Default.aspx (ViewPage in ~/main.master, GARTATRO.WS.Default and MainMaster), on the running site.</summary>
    [Collection("site")]
    public class StartPageTests
    {
        readonly Site site;
        public StartPageTests(Site site) { this.site = site; }

        [Fact]
        public void BuiltInAdminSeesTheDashboardTabsOfTheDatabase()
        {
            site.Execute("UPDATE tsysconfig SET Firstrun = 0");
            var browser = site.Browser();
            string login = site.Get(browser, "/login.aspx").Content.ReadAsStringAsync().Result;
            var answer = site.PostBack(browser, "/login.aspx", login, new Dictionary<string, string> { ["NameTextBox"] = "", ["defaultuser"] = "Built-in Admin" });
            Assert.Equal(HttpStatusCode.Found, answer.StatusCode);

            // the login gave the admin's page its tabs; one of them renamed here must show under its new name
            long tab = (long)site.Scalar("SELECT MAX(TabID) FROM tsysWebTabs WHERE PageID = 1 AND (Helpdesk IS NULL OR Helpdesk = 0)");
            site.Execute("UPDATE tsysWebTabs SET TabName = 'Tab renamed " + tab + "' WHERE TabID = " + tab);
            string first = (string)site.Scalar("SELECT TabName FROM tsysWebTabs WHERE PageID = 1 AND (Helpdesk IS NULL OR Helpdesk = 0) ORDER BY Sortorder LIMIT 1");

            var page = site.Get(browser, "/Default.aspx");
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("href=\"Default.aspx?tabID=" + tab + "\">", html);
            Assert.Contains("Tab renamed " + tab + "</a>", html);
            Assert.Contains(first + " - Ralvorix", html); // the first tab is the one shown
            Assert.DoesNotContain("Helpdesk</a>", html); // helpdesk tabs are for agents only

            // each tab removed (here set aside): the main master's pages still show
            site.Execute("UPDATE tsysWebTabs SET PageID = -1 WHERE PageID = 1");
            try { Assert.Equal(HttpStatusCode.OK, site.Get(browser, "/configuration/WebUsers/Default.aspx").StatusCode); }
            finally { site.Execute("UPDATE tsysWebTabs SET PageID = 1 WHERE PageID = -1"); }
        }
    }
}
