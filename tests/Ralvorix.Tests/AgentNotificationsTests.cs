using System.Collections.Generic;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The agent's notifications (the bell) and new tickets (the star) on every page of ~/main.master, on the running site: the
    /// master holds both, its script ~/js/main.master.js.aspx fills them from ~/helpdesk/RefreshCache.aspx with the date formatter the
    /// page links (jquery-dateformat's $.format).</summary>
    [Collection("site")]
    public class AgentNotificationsTests
    {
        readonly Site site;
        public AgentNotificationsTests(Site site) { this.site = site; }

        [Fact]
        public void AgentsPagesListTheNotificationsAndNewTicketsOfTheCache()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                // a user (added through the helpdesk users' dialog, so the cache knows its name) adds to the agent's ticket; another ticket has no agent
                string form = site.Html(browser, "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addclient");
                site.PostBack(browser, "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addclient", form,
                    new Dictionary<string, string> { ["name"] = "Noa Bell", ["email"] = "noa@example.test", ["chksm"] = Site.Checksum("Noa Bellnoa@example.test") });
                long user = (long)site.Scalar("SELECT userid FROM htblusers WHERE name = 'Noa Bell'");
                site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam, agentid) VALUES ('nb printer jammed', 1, 3, 1, " + user + ", 1, 0, (SELECT agentid FROM htblagents WHERE userid = 1))");
                site.Execute("INSERT INTO htblhistory (ticketid, typeid, userid, [date]) SELECT ticketid, 1, " + user + ", datetime('now', 'localtime') FROM htblticket WHERE subject = 'nb printer jammed'");
                site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam) VALUES ('nb screen flickers', 2, 2, 1, " + user + ", 1, 0)");
                site.Execute("INSERT INTO htblticketteam (teamid, ticketid) SELECT 1, ticketid FROM htblticket WHERE subject = 'nb screen flickers'");
                browser = site.Admin(); // an agent's session: its cache filled as it starts (then every minute)

                // the master: the bell and its list, the star and its list
                string page = site.Html(browser, "/Assets.aspx");
                Assert.Contains("<div id=\"notifications\"><a href=\"#\">", page);
                Assert.Contains("<div id=\"newtickets\"><a href=\"#\"><img alt=\"New tickets\" src=\"/images/star_grey.png\" /></a><table style=\"display: none;\"><tbody></tbody></table></div>", page);
                Assert.Contains("<div id=\"notificationsdiv\" style=\"display: none;\"><table><tbody></tbody></table></div>", page);
                // the script formats the dates with what the linked jquery-dateformat defines, and lists the others' notifications
                Assert.Contains("js/jquery.dateFormat.js", page);
                Assert.Contains("$.format = DateFormat.format;", site.Html(browser, "/js/jquery.dateFormat.js"));
                string script = site.Html(browser, "/js/main.master.js.aspx?canconfigure=1&agent=1&uid=1&servers=1&webversion=1.0");
                Assert.DoesNotContain("$.dateFormat", script);
                Assert.Contains("lastdate == '' ? $.format.date(this.Date, \"MM'/'dd'/'yyyy HH:mm:ss\")", script);
                Assert.Contains("'<div style=\"font-size: 11px; margin-top: 5px;\">@' + $.format.date(this.Date, \"MM'/'dd'/'yyyy HH:mm:ss\")", script);
                Assert.Contains("if (this.UserID == 1) return;", script);
                Assert.Contains("'<\\/b> ' + this.Subject + '<div>'", script);
                Assert.Contains("$('#newtickets table').toggle();", script);
                // what the script reads: the user's notification with its subject, the new ticket
                string cache = site.Html(browser, "/helpdesk/RefreshCache.aspx");
                Assert.Matches("\"Name\":\"Noa Bell\",\"Date\":\"[-0-9T:]+\",[^}]*\"Subject\":\"nb printer jammed\",\"UserID\":" + user + ",", cache);
                Assert.Matches("\"Subject\":\"nb screen flickers\",\"Date\":\"[-0-9T:]+\"", cache);
            }
            finally
            {
                site.Execute("DELETE FROM htblhistory WHERE ticketid IN (SELECT ticketid FROM htblticket WHERE subject LIKE 'nb %')");
                site.Execute("DELETE FROM htblticketteam WHERE ticketid IN (SELECT ticketid FROM htblticket WHERE subject LIKE 'nb %')");
                site.Execute("DELETE FROM htblticket WHERE subject LIKE 'nb %'");
                site.Execute("DELETE FROM htblusers WHERE name = 'Noa Bell'");
                TicketTransferTests.Unmake(site);
            }
        }
    }
}
