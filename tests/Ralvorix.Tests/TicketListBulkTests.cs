using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The tickets list /helpdesk/Tickets.aspx?fid=&lt;tab&gt; and its script ~/js/Tickets.js.aspx: the sort and the pages kept on the tab
    /// (HelpdeskActions2's refreshsessionfilter, posted the tab's filter as the page holds it), select all and the bulk actions on the
    /// ticked tickets, posted as the script posts them, as the built-in admin (made an agent where the job is an agent's).</summary>
    [Collection("site")]
    public class TicketListBulkTests
    {
        readonly Site site;
        public TicketListBulkTests(Site site) { this.site = site; }

        // a ticket of the built-in admin as the helpdesk makes one: its description, its creation in the history, its team
        long NewTicket(string subject, string date = "2026-01-01")
        {
            site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam, date) VALUES ('" + subject + "', 1, 2, 1, 1, 1, 0, '" + date + "')");
            long tid = (long)site.Scalar("SELECT MAX(ticketid) FROM htblticket");
            site.Execute("INSERT INTO htblnotes (ticketid, userid, note, notetype) VALUES (" + tid + ", 1, 'Text', 3)");
            site.Execute("INSERT INTO htblhistory (ticketid, typeid, userid, noteid) SELECT ticketid, 13, userid, noteid FROM htblnotes WHERE ticketid = " + tid);
            site.Execute("UPDATE htblticket SET histid = (SELECT MAX(histid) FROM htblhistory) WHERE ticketid = " + tid);
            site.Execute("INSERT INTO htblticketteam (ticketid, teamid) VALUES (" + tid + ", 1)");
            return tid;
        }

        HttpClient LoggedIn()
        {
            var browser = site.Admin();
            browser.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64; rv:115.0) Gecko/20100101 Firefox/115.0"); // the list's styles read it
            return browser;
        }

        string Post(HttpClient browser, string path, Dictionary<string, string> fields) =>
            browser.PostAsync(site.Url(path), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;

        // what the script posts to save the tab: the tab's filter (#filterlinks' data-filter) with the new sort, order or page
        string SaveTab(HttpClient browser, string path, Dictionary<string, string> changes)
        {
            string filter = WebUtility.HtmlDecode(Regex.Match(site.Html(browser, path), "id=\"filterlinks\" data-filter=\"([^\"]*)\"").Groups[1].Value);
            var fields = Regex.Matches(filter, "\"(\\w+)\":\"((?:[^\"\\\\]|\\\\.)*)\"").Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => Regex.Unescape(m.Groups[2].Value));
            foreach (var c in changes) fields[c.Key] = c.Value;
            return Post(browser, "/helpdesk/HelpdeskActions2.aspx?action=refreshsessionfilter&fid=" + Regex.Match(path, "fid=(\\d+)").Groups[1].Value, fields);
        }

        // the admin's saved tabs as they were before a test that saves its tab (each login restores them)
        void KeepingSavedTabs(Action job)
        {
            site.Execute("CREATE TABLE savedtabs AS SELECT * FROM htblsavedcustomfilters WHERE userid = 1");
            try { job(); }
            finally
            {
                site.Execute("DELETE FROM htblsavedcustomfilters WHERE userid = 1");
                site.Execute("INSERT INTO htblsavedcustomfilters SELECT * FROM savedtabs");
                site.Execute("DROP TABLE savedtabs");
            }
        }

        static string[] Listed(string list) => Regex.Matches(list, "<tr data-descr=\"\" data-id=\"(\\d+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();

        [Fact]
        public void AHeaderSortsTheTabBothWaysAndTheTabKeepsIt() => KeepingSavedTabs(() =>
        {
            var browser = LoggedIn();
            long first = NewTicket("!! Sorted first"), last = NewTicket("~~ Sorted last");
            string list = site.Html(browser, "/helpdesk/Tickets.aspx?fid=0");
            Assert.Contains("<th data-sort=\"2\">Subject</th>", list);
            Assert.Contains("$(document).on('click', '#ticketstable th[data-sort]', function () {", site.Html(browser, "/js/Tickets.js.aspx?otheragentstates=0"));
            // the tab's filter posted back with the subject's sort (refreshsessionfilter answered 500: a Boolean parse of its flag)
            Assert.Contains("\"Error\":false", SaveTab(browser, "/helpdesk/Tickets.aspx?fid=0", new Dictionary<string, string> { ["sort"] = "2", ["order"] = "DESC" }));
            list = site.Html(browser, "/helpdesk/Tickets.aspx?fid=0");
            Assert.Equal(last.ToString(), Listed(list)[0]);
            Assert.Contains("\"order\":\"DESC\"", WebUtility.HtmlDecode(list)); // the script shows #sortorder from it
            SaveTab(browser, "/helpdesk/Tickets.aspx?fid=0", new Dictionary<string, string> { ["order"] = "ASC" });
            Assert.Equal(first.ToString(), Listed(site.Html(browser, "/helpdesk/Tickets.aspx?fid=0"))[0]);
            Assert.Equal(first.ToString(), Listed(site.Html(browser, "/helpdesk/Tickets.aspx?fid=0"))[0]);
        });

        [Fact]
        public void ATabsSecondPageListsTheTicketsPastItsFirstHundred() => KeepingSavedTabs(() =>
        {
            var browser = LoggedIn();
            try
            {
                for (int i = 1; i <= 101; i++) NewTicket("Paged " + i.ToString("000"), "1999-03-15");
                var tab = site.Get(browser, "/helpdesk/Tickets.aspx?year=1999&month=3"); // a tab of March 1999: these tickets alone
                string list = site.Html(browser, tab.Headers.Location.ToString());
                Assert.Equal(100, Listed(list).Length);
                Assert.Contains("<a class=\"ticketspage\" data-page=\"2\" href=\"#\">2</a>", list);
                SaveTab(browser, tab.Headers.Location.ToString(), new Dictionary<string, string> { ["page"] = "2" });
                list = site.Html(browser, tab.Headers.Location.ToString());
                Assert.Single(Listed(list));
                Assert.Contains("data-page=\"2\" href=\"#\"><b>2</b></a>", list);
            }
            finally
            {
                foreach (string table in new[] { "htblnotes", "htblhistory", "htblticketteam" })
                    site.Execute("DELETE FROM " + table + " WHERE ticketid IN (SELECT ticketid FROM htblticket WHERE subject LIKE 'Paged %')");
                site.Execute("DELETE FROM htblticket WHERE subject LIKE 'Paged %'");
            }
        });

        [Fact]
        public void SelectAllTicksTheBoxesOfTheListAfterIt()
        {
            NewTicket("Select me");
            var browser = LoggedIn();
            string list = site.Html(browser, "/helpdesk/Tickets.aspx?fid=0");
            // the link stands in the bar just before the table's block, which the script ticks (and a box's change sets the link back)
            Assert.Matches("<div id=\"ticketsbar\"><a class=\"filterselectall\" data-sel=\"0\" href=\"#\".*?</div>\\s*<div><table id=\"ticketstable\"", Regex.Replace(list, "\\s+", " "));
            string script = site.Html(browser, "/js/Tickets.js.aspx?otheragentstates=0");
            Assert.Contains("$(document).on('click', '.filterselectall', function (e) {", script);
            Assert.Contains("$(this).parent().next().find('input').prop('checked', true);", script);
            Assert.Contains("$(document).on('change', '.checkticket', function () {", script);
        }

        [Fact]
        public void TheBulkActionsChangeTheTickedTicketsAsTheScriptPostsThem()
        {
            var browser = LoggedIn();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                long a = NewTicket("Bulk one"), b = NewTicket("Bulk two");
                string list = site.Html(browser, "/helpdesk/Tickets.aspx?fid=0");
                Assert.Contains("<a id=\"assigntickets\" href=\"#\">Assign</a>", list);
                Assert.Contains("<a class=\"closeticketsli\" data-id=\"3\"", list);
                string script = site.Html(browser, "/js/Tickets.js.aspx?otheragentstates=1");
                Assert.Contains("StandardDialog('/helpdesk/HelpdeskActions.aspx?action=assigntickets', 'Assign ' + teller + ' ticket(s)', ticketsdone, 'Assign', tmprow);", script);
                Assert.Contains("$.post('/helpdesk/HelpdeskActions2.aspx?action=changestates&onlyown=1', { Change: JSON.stringify(tmprow), state: state }, ticketsdone);", script);
                string tickets = "{\"" + a + "\":\"" + a + "\",\"" + b + "\":\"" + b + "\"}";

                // Assign: the dialog's form (an agent picked) with the tickets named after its button
                Assert.Contains("<dd data-aid=", site.Html(browser, "/helpdesk/HelpdeskActions.aspx?action=assigntickets"));
                string agent = site.Scalar("SELECT agentid FROM htblagents WHERE userid = 1").ToString();
                Post(browser, "/helpdesk/HelpdeskActions.aspx?action=assigntickets", new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["agentid"] = agent, ["subscr"] = "1", ["subscr2"] = "0", ["Assign"] = tickets });
                Assert.Equal(2L, site.Scalar("SELECT COUNT(*) FROM htblticket WHERE agentid = " + agent + " AND ticketid IN (" + a + "," + b + ")"));
                // a state
                Assert.Contains("\"Error\":false", Post(browser, "/helpdesk/HelpdeskActions2.aspx?action=changestates&onlyown=1", new Dictionary<string, string> { ["Change"] = tickets, ["state"] = "3" }));
                Assert.Equal(2L, site.Scalar("SELECT COUNT(*) FROM htblticket WHERE ticketstateid = 3 AND ticketid IN (" + a + "," + b + ")"));
                // Unsubscribe removes what Subscribe added (it deleted by a subscriberid that was never given)
                Post(browser, "/helpdesk/HelpdeskActions.aspx?action=subscribeself", new Dictionary<string, string> { ["ticks"] = a + "|" + b });
                Assert.Equal(2L, site.Scalar("SELECT COUNT(*) FROM htblticketsubscribers WHERE agentid = " + agent + " AND ticketid IN (" + a + "," + b + ")"));
                Post(browser, "/helpdesk/HelpdeskActions.aspx?action=removesubscriptions", new Dictionary<string, string> { ["ids"] = a + "|" + b });
                Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblticketsubscribers WHERE ticketid IN (" + a + "," + b + ")"));
            }
            finally { TicketTransferTests.Unmake(site); }
        }

        [Fact]
        public void TicketsAreMergedThroughTheListsMergeForm()
        {
            var browser = LoggedIn();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                long parent = NewTicket("Merge parent"), child = NewTicket("Merge child");
                // the script's dialog: ?ids= as the form splits them ('-'); its Ok posts the form (no mergeparent) to its own address
                string path = "/helpdesk/HelpdeskActions2.aspx?action=mergetickets&ids=" + parent + "-" + child;
                Assert.Contains("<option value=\"" + child + "\"", site.Html(browser, path));
                string answer = Post(browser, path, new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["parentid"] = parent.ToString(), ["mergestatus"] = "-1", ["Merge"] = "{}" });
                Assert.Contains("\"Error\":false", answer);
                Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblticket WHERE ticketid = " + child));
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblticketmerges WHERE oldtid = " + child + " AND newtid = " + parent));
            }
            finally { TicketTransferTests.Unmake(site); }
        }
    }
}
