using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk master's filter panel (#filtersdiv) on the tickets list and a ticket's page, the scripts that apply it
    /// (~/js/Tickets.js.aspx, ~/js/ticket.js.aspx), and the thread that fills the tickets' search index (web.config's HdUpdateThread).</summary>
    [Collection("site")]
    public class TicketListFilterTests
    {
        readonly Site site;
        public TicketListFilterTests(Site site) { this.site = site; }

        HttpClient Agent()
        {
            var browser = site.Admin();
            browser.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64; rv:115.0) Gecko/20100101 Firefox/115.0"); // the list's styles read it
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            return browser;
        }

        // what refreshFilter posts: the tab's filter (#filterlinks' data-filter) with the panel's changes
        string ApplyFilter(HttpClient browser, string path, Dictionary<string, string> changes)
        {
            string filter = WebUtility.HtmlDecode(Regex.Match(site.Html(browser, path), "id=\"filterlinks\" data-filter=\"([^\"]*)\"").Groups[1].Value);
            var fields = Regex.Matches(filter, "\"(\\w+)\":\"((?:[^\"\\\\]|\\\\.)*)\"").Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => Regex.Unescape(m.Groups[2].Value));
            foreach (var c in changes) fields[c.Key] = c.Value;
            return browser.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=refreshsessionfilter&fid=" + Regex.Match(path, "fid=(\\d+)").Groups[1].Value),
                new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;
        }

        static string[] Listed(string list) => Regex.Matches(list, "<tr data-descr=\"[^\"]*\" data-id=\"(\\d+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();

        void Remove(string subjects)
        {
            foreach (string table in new[] { "htblnotes", "htblhistory", "htblticketteam" })
                site.Execute("DELETE FROM " + table + " WHERE ticketid IN (SELECT ticketid FROM htblticket WHERE subject IN (" + subjects + "))");
            site.Execute("DELETE FROM htblticket WHERE subject IN (" + subjects + ")");
        }

        [Fact]
        public void ThePanelShowsTheTabsFilterBySectionAndAChangeFromItFiltersTheList()
        {
            var browser = Agent();
            long low = TicketPageStateTests.NewTicket(site, "Panel low"), high = TicketPageStateTests.NewTicket(site, "Panel high");
            site.Execute("UPDATE htblticket SET priority = 3 WHERE ticketid = " + high);
            try
            {
                string path = site.Get(browser, "/helpdesk/Tickets.aspx?tst=-1").Headers.Location.ToString(); // a tab of the open tickets
                string page = site.Html(browser, path);
                // the search box; the states that the tab's filter holds ticked, their section open; the priorities closed, none ticked
                Assert.Contains("<input type=\"text\" id=\"ticketsearchleft\"", page);
                Assert.Contains("style=\"font-weight: bold;\">State</a><div><label><input type=\"checkbox\" data-list=\"statusfilters\" value=\"2\" checked=\"checked\"/> Open</label>", page);
                Assert.Contains("<a href=\"#\" class=\"filtertitle\">Priority</a><div style=\"display: none;\"><label><input type=\"checkbox\" data-list=\"priorityfilters\" value=\"1\"/> Low</label>", page);
                // its script applies a change through refreshFilter, after the first commit's checks, which no longer stand in if (0)
                string script = site.Html(browser, "/js/Tickets.js.aspx?agent=1&otheragentstates=0");
                Assert.Contains("$(document).on('change', '#filtersdiv input:checkbox, #filtersdiv input:radio', applyFilter);", script);
                Assert.Contains("CustomAlert('Invalid start date.', 'Info', 'info');", script);
                Assert.DoesNotContain("if (0) {if ((((", script);

                // High ticked, as applyFilter posts it: the list holds the high ticket, not the low one, and the panel shows High ticked
                Assert.Contains("\"Error\":false", ApplyFilter(browser, path, new Dictionary<string, string> { ["priorityfilters"] = "{\"3\":\"0\"}" }));
                page = site.Html(browser, path);
                Assert.Contains(high.ToString(), Listed(page));
                Assert.DoesNotContain(low.ToString(), Listed(page));
                Assert.Contains("style=\"font-weight: bold;\">Priority</a><div><label><input type=\"checkbox\" data-list=\"priorityfilters\" value=\"1\"/> Low</label><br/>"
                    + "<label><input type=\"checkbox\" data-list=\"priorityfilters\" value=\"2\"/> Medium</label><br/><label><input type=\"checkbox\" data-list=\"priorityfilters\" value=\"3\" checked=\"checked\"/> High</label>", page);
            }
            finally
            {
                Remove("'Panel low', 'Panel high'");
                TicketTransferTests.Unmake(site);
            }
        }

        [Fact]
        public void ATicketsSearchBoxOpensTicketNOrTheListOfItsWords()
        {
            TicketPageStateTests.AsAgent(site, "Searched from its page", (browser, tid, script) =>
            {
                Assert.Contains("<input type=\"text\" id=\"ticketsearchleft\"", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                Assert.Contains("$(document).on('keypress', '#ticketsearchleft', function (e) {", script);
                Assert.Contains("var srchlnk = '/helpdesk/ticket.aspx?tid=' + $('#ticketsearchleft').val().substring(1", script);
                Assert.Contains("var srchlnk = '/helpdesk/Tickets.aspx?search=' + encodeURIComponent($('#ticketsearchleft').val());", script);
                // the list of its words: a tab of its own, the words in its search box
                string page = site.Html(browser, site.Get(browser, "/helpdesk/Tickets.aspx?search=toner").Headers.Location.ToString());
                Assert.Contains(">Search: toner</h2>", page);
                Assert.Contains("id=\"ticketsearchleft\" style=\"width: 190px;\" placeholder=\"Search tickets\" value=\"toner\"/>", page);
            });
        }

        [Fact]
        public void TheHelpdeskThreadIndexesANewTicketsWordsAndGivesAnAlteredTicketItsSla()
        {
            var browser = Agent();
            string word = "xylo" + System.Guid.NewGuid().ToString("N"); // of this run alone: the index outlives the database
            site.Execute("INSERT INTO htblsla (enabled, hours, initial, [name], resolved, sortorder) VALUES (1, 0, '1900-01-02 00:00:00', 'High only', '1900-01-03 00:00:00', 1)");
            site.Execute("INSERT INTO htblslapriorities (priority, slaid) SELECT 3, slaid FROM htblsla WHERE [name] = 'High only'");
            try
            {
                // New ticket, Low, which no SLA covers
                string form = site.Html(browser, "/helpdesk/NewTicket.aspx");
                var content = new MultipartFormDataContent();
                foreach (Match m in Regex.Matches(form, "<input type=\"hidden\"[^>]*name=\"(\\w+)\"[^>]*value=\"([^\"]*)\""))
                    content.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
                foreach (var f in new Dictionary<string, string> { ["tsubject"] = "Quarterly report", ["ttype"] = "1", ["tpriority"] = "1", ["sourceselect"] = "1", ["tdescription"] = "The " + word + " macro fails." })
                    content.Add(new StringContent(f.Value), f.Key);
                string id = Regex.Match(browser.PostAsync(site.Url("/helpdesk/HelpdeskActions.aspx?action=savenewticket"), content).Result.Content.ReadAsStringAsync().Result, "\"Emsg\":\"(\\d+)\"").Groups[1].Value;
                Assert.Equal("", site.Scalar("SELECT IFNULL(slaname, '') FROM htblticket WHERE ticketid = " + id));
                // a custom field of its, deleted from Ticket content: its value goes along (the thread stopped at a value whose field is gone)
                site.Execute("INSERT INTO htblcustomfields (name, type) VALUES ('Desk of " + id + "', 1)");
                string field = site.Scalar("SELECT fieldid FROM htblcustomfields WHERE name = 'Desk of " + id + "'").ToString();
                site.Execute("INSERT INTO htblticketcustomfield (data, fieldid, ticketid) VALUES ('D4', " + field + ", " + id + ")");
                browser.PostAsync(site.Url("/configuration/TicketContent/TicketContentActions.aspx?action=delcustomfield&fieldid=" + field), new FormUrlEncodedContent(new Dictionary<string, string>())).Wait();
                // altered to High without Recalculate SLA
                browser.PostAsync(site.Url("/helpdesk/HelpdeskActions.aspx?action=changepriorities&tid=" + id), new FormUrlEncodedContent(new Dictionary<string, string>
                    { ["__VIEWSTATE"] = "", ["priority"] = "3", ["Alter"] = "{\"" + id + "\":\"\"}" })).Wait();

                // the list's search for a word of its text, as the panel posts it: within a minute the ticket is listed, and it has the SLA
                string path = site.Get(browser, "/helpdesk/Tickets.aspx?tst=-1").Headers.Location.ToString();
                Assert.Contains("\"Error\":false", ApplyFilter(browser, path, new Dictionary<string, string> { ["search"] = word }));
                for (int i = 0; i < 75 && !(Listed(site.Html(browser, path)).Contains(id) && site.Scalar("SELECT slaname FROM htblticket WHERE ticketid = " + id) as string == "High only"); i++)
                    Thread.Sleep(1000);
                Assert.Equal(new[] { id }, Listed(site.Html(browser, path)));
                Assert.Equal("High only", site.Scalar("SELECT slaname FROM htblticket WHERE ticketid = " + id));
            }
            finally
            {
                site.Execute("DELETE FROM htblslapriorities");
                site.Execute("DELETE FROM htblsla");
                Remove("'Quarterly report'");
                TicketTransferTests.Unmake(site);
            }
        }
    }
}
