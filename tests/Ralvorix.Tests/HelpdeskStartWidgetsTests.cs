using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk start page's way to its widget list: Add Widgets (#addc) in ~/helpdesk/helpdesk.master's menu bar,
    /// which the page's initTabButtons (~/js/TabsV.min.js) binds to the list; a widget of the list dropped into a column is
    /// added through ~/WidgetHandler.ashx?MethodName=GetWidgets.</summary>
    [Collection("site")]
    public class HelpdeskStartWidgetsTests
    {
        readonly Site site;
        public HelpdeskStartWidgetsTests(Site site) { this.site = site; }

        [Fact]
        public void AnAgentAddsAWidgetThroughTheStartPagesAddWidgets()
        {
            var browser = site.Admin();
            Assert.DoesNotContain("id=\"addc\"", site.Html(browser, "/helpdesk/Default.aspx")); // the portal has no widgets
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            string id = null;
            try
            {
                var agent = site.Admin();
                string page = site.Html(agent, "/helpdesk/Default.aspx");
                Assert.Matches("</ul>\\s*<div[^>]*>&nbsp;&nbsp;<span class=\"sml\"><a href=\"#\" id=\"addc\"[^>]*><img[^>]*/> Add Widgets</a>", page);
                Assert.Contains("initTabButtons();", page);
                string tab = Regex.Match(page, @"document\.page = \{ tabID: (\d+) \}").Groups[1].Value;
                string note = Regex.Match(page, "<div xml:lang=\"(\\d+)\" class=\"drag\">\\s*<img[^>]*/>\\s*<a[^>]*>\\s*Note</a>").Groups[1].Value;
                id = site.Html(agent, "/WidgetHandler.ashx?MethodName=GetWidgets&ID=" + note + "&tabID=" + tab + "&column=1").Split('|')[0].Trim();
                Assert.Contains("class=\"dragbox drbox\" xml:lang=\"" + id + "\"", site.Html(agent, "/helpdesk/Default.aspx"));
                // the master's other pages hold no widget list
                Assert.DoesNotContain("id=\"addc\"", site.Html(agent, "/helpdesk/Tickets.aspx"));
            }
            finally
            {
                if (id != null) site.Execute("DELETE FROM tsysWebTabControls WHERE TabControlID = " + id);
                TicketTransferTests.Unmake(site);
            }
        }

        [Fact]
        public void TheHelpdeskTabsChartShowsTheTicketTypesSummaryItNames()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam) VALUES ('Chart paper jam', 1, 2, 1, 1, 1, 0)");
                long general = (long)site.Scalar("SELECT COUNT(*) FROM htblticket WHERE tickettypeid = 1 AND spam <> 1");
                var agent = site.Admin();
                string tab = Regex.Match(site.Html(agent, "/helpdesk/Default.aspx"), @"document\.page = \{ tabID: (\d+) \}").Groups[1].Value;
                object chart = site.Scalar("SELECT TabControlID FROM tsysWebTabControls WHERE ControlID = 21 AND TabID = " + tab);
                string shown = site.Html(agent, "/Widgets/Chart.aspx?TabControlID=" + chart);
                Assert.DoesNotContain("No chart reports available in database", shown);
                Assert.Contains("<option selected=\"selected\" value=\"web50repchartHDTicketTypesSummary\">Chart: Ticket types summary</option>", shown);
                Assert.Contains("[\"General\"," + general + "]", shown);
            }
            finally
            {
                site.Execute("DELETE FROM htblticket WHERE subject = 'Chart paper jam'");
                TicketTransferTests.Unmake(site);
            }
        }
    }
}
