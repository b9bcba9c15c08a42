using System.Collections.Generic;
using System.Net;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk calendar /Calendar/Default.aspx (code-behind calendar_calendar) in ~/helpdesk/helpdesk.master, on the
    /// running site. It is an agents' page: the built-in admin, no agent (agents stay under the licence), is sent back to the
    /// helpdesk's start page, and the master shows it no Calendar tab.</summary>
    [Collection("site")]
    public class CalendarTests
    {
        readonly Site site;
        public CalendarTests(Site site) { this.site = site; }

        [Fact]
        public void CalendarAsksForSignInAndSendsTheAdminWhoIsNoAgentBackToTheHelpdesk()
        {
            site.Execute("UPDATE tsysconfig SET Firstrun = 0");
            var anonymous = site.Get(site.Browser(), "/Calendar/Default.aspx");
            Assert.Equal(HttpStatusCode.Found, anonymous.StatusCode);
            Assert.EndsWith("/login.aspx", anonymous.Headers.Location.ToString());

            var browser = site.Browser();
            string login = site.Get(browser, "/login.aspx").Content.ReadAsStringAsync().Result;
            site.PostBack(browser, "/login.aspx", login, new Dictionary<string, string> { ["NameTextBox"] = "", ["defaultuser"] = "Built-in Admin" });

            var page = site.Get(browser, "/Calendar/Default.aspx");
            Assert.Equal(HttpStatusCode.Found, page.StatusCode); // the role passes (AccessCalendar), IsAgent does not
            Assert.EndsWith("/helpdesk/Default.aspx", page.Headers.Location.ToString());
            string helpdesk = site.Get(browser, "/helpdesk/Default.aspx").Content.ReadAsStringAsync().Result;
            Assert.Contains("id=\"tickettabs\"", helpdesk);
            Assert.DoesNotContain("Calendar/Default.aspx", helpdesk);
        }
    }
}
