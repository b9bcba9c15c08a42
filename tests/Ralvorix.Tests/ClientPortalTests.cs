using System.Net;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk's user portal: the helpdesk pages of a user without AccessAssetManagement in ~/helpdesk/Client.master
    /// (GARTATRO.WS.HelpdeskActions2.HdPagePreInit), its head and its header's gear, on the running site.</summary>
    [Collection("site")]
    public class ClientPortalTests
    {
        readonly Site site;
        public ClientPortalTests(Site site) { this.site = site; }

        [Fact]
        public void AUserWithNoWebsiteRoleSeesEachPagesContentInTheClientMaster()
        {
            var noa = site.SignIn("noa", "noa-pass");
            string start = site.Html(noa, "/helpdesk/Default.aspx"); // where the login sends a user
            Assert.Contains("href=\"/css/Client.master.css.aspx", start);
            Assert.Contains("id=\"hdclientmain\"", start); // the page's content: the portal's open and closed tickets
            Assert.Contains("My open tickets", start);
            // what the pages' scripts call: the main master's dialogs (their forms' checks), htmlEncode, the editor, $.browser; the history wording
            foreach (string script in new[] { "js/jquery-migrate-1.4.1.min.js", "js/lansweeper.js.aspx", "cleditor/jquery.cleditor.min.js.aspx", "js/jquery.validate_1-11-1.js.aspx", "js/main.master.js.aspx?servers=0" })
                Assert.Contains("<script src=\"/" + script + "\"", start);
            string main = site.Html(noa, "/js/main.master.js.aspx?servers=0"); // the history wording, which notificationsInit calls, as the main master's
            Assert.Contains("DispatcherRuleApplied: 19,", main);
            Assert.Contains("function makeTicketHistoryItem(", main);
            foreach (var page in new[] { new[] { "/helpdesk/NewTicket.aspx", "id=\"tsubject\"" }, new[] { "/Knowledgebase/Default.aspx", "id=\"kbsearch\"" } })
            {
                string html = site.Html(noa, page[0]);
                Assert.Contains("href=\"/css/Client.master.css.aspx", html);
                Assert.Contains(page[1], html);
            }
        }

        [Fact]
        public void TheHeadersGearOpensTheUsersSettings()
        {
            var noa = site.SignIn("noa", "noa-pass");
            string html = site.Html(noa, "/helpdesk/Tickets.aspx");
            Assert.Contains("<a id=\"userdetails\"", html);
            Assert.Contains("<div id=\"userdetailsdiv\"", html);
            // the main master's script, which the head links, loads the settings form into it
            Assert.Contains("$(\"#userdetailsdiv\").load(\"/UserSettings.aspx\", function () {", site.Html(noa, "/js/main.master.js.aspx?servers=0"));
            Assert.Contains("id=\"frmusersettings\"", site.Html(noa, "/UserSettings.aspx"));
        }
    }
}
