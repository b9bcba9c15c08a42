using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk's ticket list /helpdesk/Tickets.aspx?fid=&lt;tab&gt; (HelpdeskActions.AllTickets for the master's filter
    /// tab) and the start page's links ?tst=&lt;state&gt;, on the running site, as the built-in admin (a portal user, no agent, or an
    /// agent by the helpdesk's first run).</summary>
    [Collection("site")]
    public class TicketListTests
    {
        readonly Site site;
        public TicketListTests(Site site) { this.site = site; }

        HttpClient LoggedIn()
        {
            site.Execute("UPDATE tsysconfig SET Firstrun = 0");
            var browser = site.Browser();
            // as a person's browser: the list's state and priority styles read the user agent (GetStyle)
            browser.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64; rv:115.0) Gecko/20100101 Firefox/115.0");
            string login = site.Get(browser, "/login.aspx").Content.ReadAsStringAsync().Result;
            var answer = site.PostBack(browser, "/login.aspx", login, new Dictionary<string, string> { ["NameTextBox"] = "", ["defaultuser"] = "Built-in Admin" });
            Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
            return browser;
        }

        // a ticket as the helpdesk makes one: the ticket, its description, its creation in the history, its team
        long NewTicket(string subject, int state, long userid)
        {
            site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam) VALUES ('" + subject + "', 1, " + state + ", 1, " + userid + ", 1, 0)");
            long tid = (long)site.Scalar("SELECT MAX(ticketid) FROM htblticket");
            site.Execute("INSERT INTO htblnotes (ticketid, userid, note, notetype) VALUES (" + tid + ", " + userid + ", 'About " + subject + "', 3)");
            site.Execute("INSERT INTO htblhistory (ticketid, typeid, userid, noteid) SELECT ticketid, 13, userid, noteid FROM htblnotes WHERE ticketid = " + tid);
            site.Execute("UPDATE htblticket SET histid = (SELECT MAX(histid) FROM htblhistory) WHERE ticketid = " + tid);
            site.Execute("INSERT INTO htblticketteam (ticketid, teamid) VALUES (" + tid + ", 1)");
            return tid;
        }

        string List(HttpClient browser, string path)
        {
            var page = site.Get(browser, path);
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            return page.Content.ReadAsStringAsync().Result;
        }

        static string Row(string html, long tid) => Regex.Match(html, "<tr data-descr=\"\" data-id=\"" + tid + "\".*?</p>", RegexOptions.Singleline).Value;

        [Fact]
        public void AdminSeesItsOpenTicketsInItsTabAndClosedOnesThroughTheLink()
        {
            long userid = (long)site.Scalar("SELECT userid FROM htblusers WHERE userdomain = '..' AND username = 'Unauthenticated'");
            long open = NewTicket("Monitor flickers", 3, userid);
            long closed = NewTicket("Mouse replaced", 1, userid);

            var browser = LoggedIn();
            string html = List(browser, "/helpdesk/Tickets.aspx?fid=0");
            string title = Regex.Match(html, "<h2 id=\"ticketstitle\".*?</h2>").Value; // else the page's titles, to tell which page it was
            Assert.Equal("<h2 id=\"ticketstitle\" data-id=\"0\">My tickets</h2>", title != "" ? title : string.Join(" ", Regex.Matches(html, "<title>.*?</title>|<h[12][^>]*>.*?</h[12]>", RegexOptions.Singleline).Cast<Match>()));
            // the default tab: the admin's tickets in every state but Closed
            long amount = (long)site.Scalar("SELECT COUNT(*) FROM htblticket t JOIN htblticketteam m ON m.ticketid = t.ticketid WHERE t.fromuserid = " + userid + " AND t.ticketstateid <> 1");
            Assert.Contains("<table id=\"ticketstable\" class=\"ticketstable\" data-amount=\"" + amount + "\">", html);
            string row = Row(html, open);
            Assert.Contains(">In progress</span>", row);
            Assert.Contains("class=\"subject\" title=\"Monitor flickers\">Monitor flickers</a>", row);
            Assert.Equal("", Row(html, closed));

            // the start page's "My closed tickets": a tab of the Closed state
            var link = site.Get(browser, "/helpdesk/Tickets.aspx?tst=1");
            Assert.Equal(HttpStatusCode.Found, link.StatusCode);
            html = List(browser, link.Headers.Location.ToString());
            Assert.Contains(">Closed</span>", Row(html, closed));
            Assert.Contains("class=\"subject\" title=\"Mouse replaced\">Mouse replaced</a>", Row(html, closed));
            Assert.Equal("", Row(html, open));
        }

        [Fact]
        public void ARowShowsTheImageOfItsDeadline()
        {
            long userid = (long)site.Scalar("SELECT userid FROM htblusers WHERE userdomain = '..' AND username = 'Unauthenticated'");
            long soon = NewTicket("Disk nearly full", 3, userid), late = NewTicket("Fan noise", 3, userid);
            site.Execute("UPDATE htblticket SET deadline = strftime('%Y-%m-%d %H:%M:%S', 'now', 'localtime', '+3 days') WHERE ticketid = " + soon);
            site.Execute("UPDATE htblticket SET deadline = strftime('%Y-%m-%d %H:%M:%S', 'now', 'localtime', '-2 hours') WHERE ticketid = " + late);
            var browser = LoggedIn();
            NewTicketTests.WithDeadlines(site, browser, 0, () =>
            {
                string html = List(browser, "/helpdesk/Tickets.aspx?fid=0");
                Assert.Contains("<img class=\"ticketdeadline\" alt=\"\" align=\"absbottom\" width=\"16\" height=\"16\" src=\"/helpdesk/icons/green.png\" title=\"Deadline: ", Row(html, soon));
                Assert.Contains("src=\"/helpdesk/icons/red.png\"", Row(html, late));
            });
        }

        [Fact]
        public void TheDefaultTabKeepsItsStatesWhenTheNextLoginRestoresIt()
        {
            long userid = (long)site.Scalar("SELECT userid FROM htblusers WHERE userdomain = '..' AND username = 'Unauthenticated'");
            long closed = NewTicket("Old phone returned", 1, userid);
            List(LoggedIn(), "/helpdesk/Tickets.aspx?fid=0");
            // the tab was saved with its state filters (Open, In progress, Awaiting user) ...
            Assert.Contains("[\"0\",\"2\"],[\"0\",\"3\"],[\"0\",\"4\"]", (string)site.Scalar("SELECT filterdata FROM htblsavedcustomfilters WHERE userid = " + userid + " ORDER BY sortorder LIMIT 1"));
            // ... and the next session, whose login restores it, still leaves the closed ticket out
            string html = List(LoggedIn(), "/helpdesk/Tickets.aspx?fid=0");
            Assert.Contains("id=\"ticketstable\"", html);
            Assert.Equal("", Row(html, closed));
        }

        [Fact]
        public void AnAgentsDefaultTabsListTheirTickets()
        {
            long userid = (long)site.Scalar("SELECT userid FROM htblusers WHERE userdomain = '..' AND username = 'Unauthenticated'");
            long open = NewTicket("Keyboard sticks", 2, userid);
            var browser = LoggedIn();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                // the first run's tabs (HelpdeskUsersActions.AddDefaultCustomerFilters), 100 tickets a page: each lists its tickets
                bool all = false;
                foreach (Match tab in Regex.Matches(List(browser, "/helpdesk/Tickets.aspx?fid=0"), "href=\"(/helpdesk/Tickets.aspx\\?fid=\\d+)\" title=\"([^\"]*)\""))
                {
                    string html = List(browser, tab.Groups[1].Value);
                    Assert.True(html.Contains("id=\"ticketstable\""), tab.Groups[2].Value + ": " + html);
                    if (tab.Groups[2].Value != "All tickets") continue;
                    all = true;
                    Assert.Contains("class=\"subject\" title=\"Keyboard sticks\">Keyboard sticks</a>", Row(html, open));
                }
                Assert.True(all);
            }
            finally { TicketTransferTests.Unmake(site); }
        }

        string Script(HttpClient browser, string page) => List(browser, WebUtility.HtmlDecode(Regex.Match(page, "src=\"(/js/Tickets.js.aspx[^\"]*)\"").Groups[1].Value));

        [Fact]
        public void ARowsPickUpShowsWhoIsAssignedMeanwhileAndAssignsTheAgentSignedIn()
        {
            site.Execute("INSERT INTO htblusers (name, email) VALUES ('Robert \"Bob\" Smith', 'bob@example.com')");
            long tid = NewTicket("Scanner offline", 2, (long)site.Scalar("SELECT MAX(userid) FROM htblusers"));
            var browser = LoggedIn();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                // the Unassigned filter with the agent column (6) and the user image (14), opened in a tab: the ticket's row has its Pick up, which the script binds
                string filter = site.Scalar("SELECT filterid FROM htblcustomticketfilters WHERE userid = 1 AND title = 'Unassigned'").ToString();
                site.Execute("UPDATE htblcustomticketfilteritems SET itemid = itemid || '|16|114' WHERE type = 8 AND filterid = " + filter);
                string page = List(browser, site.Get(browser, "/helpdesk/Tickets.aspx?ff=" + filter).Headers.Location.ToString());
                Assert.Contains("class=\"selfassign btn\" data-id=\"" + tid + "\"", page);
                Assert.Contains("class=\"tooltip\" title=\"Robert &quot;Bob&quot; Smith\"", page); // the user image titled with the user's whole name
                string script = Script(browser, page);
                Assert.Contains("$(document).on('click', 'a.selfassign', function (e) {", script);
                Assert.Contains("$.post('/helpdesk/HelpdeskActions.aspx?action=checkticketagent&id=' + element.attr('data-id')", script);
                Assert.Contains("$.post('/helpdesk/HelpdeskActions.aspx?action=assignone&id=' + element.attr('data-id'), function () {", script);
                Assert.Contains("element.parent().prepend('<a href=\"/user.aspx?username=' + encodeURIComponent(data.AddedRows[0][2])", script); // the admin sees assets: the agent's user page

                // Dana picked it up meanwhile: the script asks about her; Ok assigns it to the admin
                site.Execute("INSERT INTO htblusers (username, userdomain, name) VALUES ('dana', 'LAB', 'Dana Smith')");
                site.Execute("INSERT INTO htblagents (userid, active) SELECT MAX(userid), 0 FROM htblusers");
                site.Execute("UPDATE htblticket SET agentid = (SELECT MAX(agentid) FROM htblagents) WHERE ticketid = " + tid);
                Assert.Contains("\"AddedRows\":[[\"Dana Smith\",\"LAB\",\"dana\"]]", browser.PostAsync(site.Url("/helpdesk/HelpdeskActions.aspx?action=checkticketagent&id=" + tid), null).Result.Content.ReadAsStringAsync().Result);
                Assert.Equal(HttpStatusCode.OK, browser.PostAsync(site.Url("/helpdesk/HelpdeskActions.aspx?action=assignone&id=" + tid), null).Result.StatusCode);
                Assert.Equal(site.Scalar("SELECT agentid FROM htblagents WHERE userid = 1").ToString(), site.Scalar("SELECT agentid FROM htblticket WHERE ticketid = " + tid).ToString());
            }
            finally
            {
                site.Execute("DELETE FROM htblusers WHERE username = 'dana' OR email = 'bob@example.com'");
                foreach (string table in new[] { "htblticketteam", "htblnotes", "htblhistory", "htblticket" }) site.Execute("DELETE FROM " + table + " WHERE ticketid = " + tid);
                TicketTransferTests.Unmake(site);
            }
        }

        [Fact]
        public void ARowsFlagFlagsItsTicketForTodayAndTakesItsFollowUpOff()
        {
            long tid = NewTicket("Projector dim", 2, 1);
            var browser = LoggedIn();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                string tab = site.Get(browser, "/helpdesk/Tickets.aspx?ff=" + site.Scalar("SELECT filterid FROM htblcustomticketfilters WHERE userid = 1 AND title = 'Unassigned'")).Headers.Location.ToString();
                string page = List(browser, tab);
                Assert.Contains("<img class=\"ticketflag\" data-id=\"" + tid + "\" data-flagged=\"0\" alt=\"\" src=\"/images/greyflag10.png\"", page);
                string script = Script(browser, page);
                Assert.Contains("$(document).on('click', '.ticketflag[data-flagged=\"0\"]', function () {\r\n    $(this).attr('data-flagged', '1').attr('src', '/images/redflag10.png');\r\n    $.post('/helpdesk/HelpdeskActions.aspx?action=addfollowup', { id: $(this).attr('data-id'), length: 0 }, ticketsdone);", script);
                Assert.Contains("$.post('/helpdesk/HelpdeskActions.aspx?action=addfollowup', { id: $(this).attr('data-id'), length: -3 }, ticketsdone);", script);
                // the grey flag's post: the ticket flagged for today, its row's flag red; the red one's: the follow up off
                browser.PostAsync(site.Url("/helpdesk/HelpdeskActions.aspx?action=addfollowup"), new FormUrlEncodedContent(new Dictionary<string, string> { ["id"] = tid.ToString(), ["length"] = "0" })).Wait();
                Assert.True((bool)site.Scalar("SELECT flagged FROM htblticket WHERE ticketid = " + tid));
                Assert.Contains("data-flagged=\"1\" alt=\"\" src=\"/images/redflag10.png\"", Row(List(browser, tab), tid));
                browser.PostAsync(site.Url("/helpdesk/HelpdeskActions.aspx?action=addfollowup"), new FormUrlEncodedContent(new Dictionary<string, string> { ["id"] = tid.ToString(), ["length"] = "-3" })).Wait();
                Assert.False((bool)site.Scalar("SELECT flagged FROM htblticket WHERE ticketid = " + tid));
            }
            finally
            {
                foreach (string table in new[] { "htblticketteam", "htblnotes", "htblhistory", "htblticket" }) site.Execute("DELETE FROM " + table + " WHERE ticketid = " + tid);
                TicketTransferTests.Unmake(site);
            }
        }

        [Fact]
        public void AnEmptyListSaysNothingToDisplayAndAFailingOneTheDatabasesError()
        {
            var browser = LoggedIn();
            string page = List(browser, site.Get(browser, "/helpdesk/Tickets.aspx?search=zyxwvut").Headers.Location.ToString());
            Assert.Contains("data-amount=\"0\"", page);
            string script = Script(browser, page);
            Assert.Contains("if ($('#ticketstable').attr('data-amount') == '0') $('#ticketstable').after('<p class=\"nothingtodisplay\">Nothing to display.</p>');", script);
            Assert.Contains("$(listShown);", script);

            // the database failing under the list: the page's error, which the script heads with its text (also where checkedAdjusted gets no list)
            site.Execute("ALTER TABLE htblticketteam RENAME TO htblticketteam_gone");
            try { Assert.Contains("<div id=\"ticketserror\" class=\"error\">", List(browser, "/helpdesk/Tickets.aspx?fid=0")); }
            finally { site.Execute("ALTER TABLE htblticketteam_gone RENAME TO htblticketteam"); }
            Assert.Contains("$('#ticketserror').prepend(htmlEncode('An error occurred while getting the data from the database') + '.<br/>');", script);
            Assert.Contains("$('#ticketslist').html(page.find('#ticketslist').html() || page.find('#ticketserror').prop('outerHTML'));", script);
        }
    }
}
