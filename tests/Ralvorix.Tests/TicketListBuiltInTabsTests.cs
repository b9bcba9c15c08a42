using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The ticket list's built-in tabs (the saved filters the helpdesk's first run gives an agent): each keeps its name when
    /// Tickets.js sorts or turns its list (the list's page keeps the sort on the tab, its filter as it was), and its header stands over its cells.</summary>
    [Collection("site")]
    public class TicketListBuiltInTabsTests
    {
        readonly Site site;
        public TicketListBuiltInTabsTests(Site site) { this.site = site; }

        // as an agent, the admin's saved tabs kept as they were (each login restores them)
        void AsAgent(System.Action<HttpClient> job)
        {
            var browser = site.Admin();
            browser.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64; rv:115.0) Gecko/20100101 Firefox/115.0"); // the list's styles read it
            site.Execute("CREATE TABLE savedtabs52 AS SELECT * FROM htblsavedcustomfilters WHERE userid = 1");
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try { job(browser); }
            finally
            {
                TicketTransferTests.Unmake(site);
                site.Execute("DELETE FROM htblsavedcustomfilters WHERE userid = 1");
                site.Execute("INSERT INTO htblsavedcustomfilters SELECT * FROM savedtabs52");
                site.Execute("DROP TABLE savedtabs52");
            }
        }

        // a built-in tab opened from its saved filter's link (?ff=), as the page it redirects to
        string Tab(HttpClient browser, string title) =>
            site.Get(browser, "/helpdesk/Tickets.aspx?ff=" + site.Scalar("SELECT filterid FROM htblcustomticketfilters WHERE userid = 1 AND title = '" + title + "'")).Headers.Location.ToString();

        // where a ticket's row stands in the list (a tab's close link carries a data-id too)
        static int Row(string list, long tid) => list.IndexOf("data-id=\"" + tid + "\" data-lastupdate");

        void Delete(params long[] tids)
        {
            foreach (string table in new[] { "htblticketteam", "htblhistory", "htblnotes", "htblticket" })
                site.Execute("DELETE FROM " + table + " WHERE ticketid IN (" + string.Join(", ", tids) + ")");
        }

        [Fact]
        public void UnassignedSortedBySubjectKeepsItsName() => AsAgent(browser =>
        {
            long aardvark = TicketPageStateTests.NewTicket(site, "Aardvark scanner"), zebra = TicketPageStateTests.NewTicket(site, "Zebra scanner");
            try
            {
                string path = Tab(browser, "Unassigned");
                // what Tickets.js asks for a sort by Subject, Z to A (a page likewise); the tab keeps it, and its name, at the next load
                site.Html(browser, path + "&sort=2&order=DESC");
                string list = site.Html(browser, path);
                Assert.Contains(">Unassigned</h2>", list);
                Assert.InRange(Row(list, zebra), 0, Row(list, aardvark) - 1);
            }
            finally { Delete(aardvark, zebra); }
        });

        [Fact]
        public void SortedBySubjectIgnoresCase() => AsAgent(browser =>
        {
            // SQL Server Compact sorts text without regard to case: "printer" before "VPN" from A to Z
            long vpn = TicketPageStateTests.NewTicket(site, "H3 VPN drops every hour"), printer = TicketPageStateTests.NewTicket(site, "H3 printer jams");
            try
            {
                string path = Tab(browser, "Unassigned");
                site.Html(browser, path + "&sort=2&order=ASC");
                string list = site.Html(browser, path);
                Assert.InRange(Row(list, printer), 0, Row(list, vpn) - 1);
            }
            finally { Delete(vpn, printer); }
        });

        [Fact]
        public void EachBuiltInTabsHeaderStandsOverItsCells() => AsAgent(browser =>
        {
            long tid = TicketPageStateTests.NewTicket(site, "Column check");
            try
            {
                foreach (string title in new[] { "All tickets", "Unassigned", "Related to me" })
                {
                    string list = site.Html(browser, Tab(browser, title));
                    var heads = Regex.Split(Regex.Match(list, "<tr><th.*?</tr>").Value, "<th").Skip(1).ToList();
                    string row = Regex.Match(list, "<tr data-descr=\"\" data-id=\"\\d+\".*?</td></tr>\r?\n").Value; // the first ticket's row
                    var cells = Regex.Split(Regex.Replace(row, "<table>.*?</table>", ""), "<td").Skip(1).ToList(); // its assets' own table aside
                    Assert.Equal(heads.Count, cells.Count);
                    Assert.Equal(heads.FindIndex(h => h.Contains(">Subject</th>")), cells.FindIndex(c => c.Contains("class=\"ticketTitle\"")));
                }
            }
            finally { Delete(tid); }
        });
    }
}
