using System.Collections.Generic;
using System.Net;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk's start page /helpdesk/Default.aspx (GARTATRO.CF.HelpdeskDefault) in ~/helpdesk/helpdesk.master
    /// (GARTATRO.WS.HelpdeskMaster), on the running site. The built-in admin is no agent (agents stay under the licence):
    /// it sees the portal's start page, its tickets counted from the database.</summary>
    [Collection("site")]
    public class HelpdeskTests
    {
        readonly Site site;
        public HelpdeskTests(Site site) { this.site = site; }

        [Fact]
        public void BuiltInAdminSeesItsTicketsCountedOnThePortal()
        {
            site.Execute("UPDATE tsysconfig SET Firstrun = 0");
            var browser = site.Browser();
            string login = site.Get(browser, "/login.aspx").Content.ReadAsStringAsync().Result;
            var answer = site.PostBack(browser, "/login.aspx", login, new Dictionary<string, string> { ["NameTextBox"] = "", ["defaultuser"] = "Built-in Admin" });
            Assert.Equal(HttpStatusCode.Found, answer.StatusCode);

            // the admin's own tickets: those made before count as well
            long userid = (long)site.Scalar("SELECT userid FROM htblusers WHERE userdomain = '..' AND username = 'Unauthenticated'");
            site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam) VALUES ('Printer jammed', 1, 2, 1, " + userid + ", 1, 0)");
            site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam) VALUES ('Screen flickers', 1, 1, 1, " + userid + ", 1, 0)");
            long open = (long)site.Scalar("SELECT COUNT(*) FROM htblticket WHERE fromuserid = " + userid + " AND ticketstateid <> 1 AND spam <> 1");
            long closed = (long)site.Scalar("SELECT COUNT(*) FROM htblticket WHERE fromuserid = " + userid + " AND ticketstateid = 1 AND spam <> 1");

            var page = site.Get(browser, "/helpdesk/Default.aspx");
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("id=\"tickettabs\"", html); // the master's menu bar: the user's filter tab
            Assert.Contains("href=\"/helpdesk/Tickets.aspx?fid=0\" title=\"My tickets\"", html);
            Assert.Contains("Tickets.aspx?tst=-1\">My open tickets</a></td>\r\n                        <td>(" + open + ")</td>", html);
            Assert.Contains("Tickets.aspx?tst=1\">My closed tickets</a></td>\r\n                        <td>(" + closed + ")</td>", html);
            Assert.Contains("title=\"General&nbsp;(" + (open + closed) + ")\"", html); // per ticket type
        }

        [Fact]
        public void GoToTicketsDialogAsksTheNumberAndAnswersTheTicket()
        {
            var browser = site.Admin();
            Assert.Contains("id=\"gototicket\"", site.Html(browser, "/helpdesk/Default.aspx"));
            site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam) VALUES ('Jump to me', 1, 2, 1, 1, 1, 0)");
            try
            {
                long id = (long)site.Scalar("SELECT ticketid FROM htblticket WHERE subject = 'Jump to me'");
                const string path = "/helpdesk/HelpdeskActions.aspx?action=jumptoticket"; // the master's StandardDialog of #gototicket
                string form = site.Html(browser, path);
                Assert.Contains("name=\"ticknr\"", form);
                string answer = site.PostBack(browser, path, form, new Dictionary<string, string> { ["ticknr"] = "#" + id }).Content.ReadAsStringAsync().Result;
                Assert.Contains("\"Emsg\":\"" + id + "\"", answer);
                Assert.Contains("\"Error\":false", answer);
            }
            finally
            {
                site.Execute("DELETE FROM htblticket WHERE subject = 'Jump to me'");
            }
        }
    }
}
