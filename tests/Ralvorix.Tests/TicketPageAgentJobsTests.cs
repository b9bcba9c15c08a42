using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>A ticket's page, the agent's jobs that the page started nothing for: subscribing oneself (ticket.js's
    /// .addsubscriber with data-type -1 posts subscribeself).</summary>
    [Collection("site")]
    public class TicketPageAgentJobsTests
    {
        readonly Site site;
        public TicketPageAgentJobsTests(Site site) { this.site = site; }

        [Fact]
        public void SetSelfSubscribesTheAgentAsSecondaryAgent()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam) VALUES ('Headset crackles', 1, 2, 1, 1, 1, 0)");
                long tid = (long)site.Scalar("SELECT MAX(ticketid) FROM htblticket");
                site.Execute("INSERT INTO htblnotes (ticketid, userid, note, notetype) VALUES (" + tid + ", 1, 'Left ear', 3)");
                site.Execute("INSERT INTO htblhistory (ticketid, typeid, userid, noteid) SELECT ticketid, 13, userid, noteid FROM htblnotes WHERE ticketid = " + tid);
                site.Execute("UPDATE htblticket SET histid = (SELECT MAX(histid) FROM htblhistory) WHERE ticketid = " + tid);
                site.Execute("INSERT INTO htblticketteam (ticketid, teamid) VALUES (" + tid + ", 1)");
                Assert.Contains("<a href=\"#\" class=\"addsubscriber\" data-type=\"-1\">Set self</a>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                Assert.Contains("if ($(this).attr('data-type') == '-1') {\r\n            $.post('/helpdesk/HelpdeskActions.aspx?action=subscribeself', { ticks: strids }, reloadTicket);",
                    site.Html(browser, "/js/ticket.js.aspx?access=1&tid=" + tid));
                var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["ticks"] = tid.ToString() });
                Assert.Contains("\"Error\":false", browser.PostAsync(site.Url("/helpdesk/HelpdeskActions.aspx?action=subscribeself"), form).Result.Content.ReadAsStringAsync().Result);
                Assert.Equal("1", site.Scalar("SELECT type FROM htblticketsubscribers WHERE ticketid = " + tid + " AND agentid = (SELECT agentid FROM htblagents WHERE userid = 1)").ToString());
            }
            finally
            {
                site.Execute("DELETE FROM htblticketsubscribers");
                TicketTransferTests.Unmake(site);
            }
        }
    }
}
