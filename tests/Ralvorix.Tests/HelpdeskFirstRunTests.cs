using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk's first run: with no agent yet, the helpdesk's menu bar links the configuring user to HDFirstrun.aspx,
    /// whose dialog (StandardDialog, from the main master's script) makes that user the first agent and goes back.</summary>
    [Collection("site")]
    public class HelpdeskFirstRunTests
    {
        readonly Site site;
        public HelpdeskFirstRunTests(Site site) { this.site = site; }

        [Fact]
        public void WithNoAgentAHelpdeskPageLinksTheFirstRunWhichMakesTheAdminTheFirstAgent()
        {
            site.Execute("DELETE FROM htblagents");
            var browser = site.Admin();
            try
            {
                const string link = "<a id=\"hdfirstrun\" href=\"/helpdesk/HDFirstrun.aspx?ret=%2fhelpdesk%2fTickets.aspx\">Helpdesk first run</a>";
                Assert.Contains(link, site.Html(browser, "/helpdesk/Tickets.aspx"));
                string page = site.Html(browser, "/helpdesk/HDFirstrun.aspx?ret=%2fhelpdesk%2fTickets.aspx");
                Assert.Contains("<script src=\"/js/main.master.js.aspx?servers=0\"", page);
                Assert.Contains("function StandardDialog(", site.Html(browser, "/js/main.master.js.aspx?servers=0"));
                TicketTransferTests.MakeAdminAnAgent(site, browser);
                Assert.DoesNotContain(link, site.Html(browser, "/helpdesk/Tickets.aspx"));
            }
            finally
            {
                TicketTransferTests.Unmake(site);
            }
        }
    }
}
