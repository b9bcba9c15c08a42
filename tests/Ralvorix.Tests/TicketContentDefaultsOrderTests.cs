using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Ticket content (/configuration/TicketContent/Default.aspx): a team's ticket types, the defaults of htblsetup, the order of
    /// the states, and a ticket type added after the highest was deleted, as the page's controls post them to TicketContentActions.aspx.</summary>
    [Collection("site")]
    public class TicketContentDefaultsOrderTests
    {
        const string Page = "/configuration/TicketContent/Default.aspx", Actions = "/configuration/TicketContent/TicketContentActions.aspx?action=";
        readonly Site site;
        public TicketContentDefaultsOrderTests(Site site) { this.site = site; }

        string Post(HttpClient browser, string action, Dictionary<string, string> fields) =>
            browser.PostAsync(site.Url(Actions + action), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;

        long AddType(HttpClient browser, string name)
        {
            Assert.Contains("\"Error\":false", Post(browser, "addtickettype", new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["typename"] = name, ["icon"] = "",
                ["defteam"] = "1", ["defagent"] = "0", ["defnotetype"] = "1", ["initialdescription"] = "0", ["extraticketoptions"] = "0", ["chksm"] = Site.Checksum(name) }));
            return (long)site.Scalar("SELECT tickettypeid FROM htbltickettypes WHERE typename = '" + name + "'");
        }

        [Fact]
        public void AdminChangesATeamsTicketTypesAndThePageListsThem()
        {
            var browser = site.Admin();
            Assert.Contains("?action=alterteamstypes&amp;id=1\" class=\"teamtypes\">Ticket types</a>", site.Html(browser, Page));
            string dialog = site.Html(browser, Actions + "alterteamstypes&id=1");
            try
            {
                Assert.Contains("\"Error\":false", site.PostBack(browser, Actions + "alterteamstypes&id=1", dialog, new Dictionary<string, string>()).Content.ReadAsStringAsync().Result);
                Assert.Contains("[\"1\",\"\"]", Post(browser, "typeteamchange", new Dictionary<string, string>())); // what the page writes in the team's row
                Assert.Contains("<td data-teamid=\"1\"></td>", site.Html(browser, Page));
            }
            finally
            {
                site.PostBack(browser, Actions + "alterteamstypes&id=1", dialog, new Dictionary<string, string> { ["typeids"] = "1" });
            }
            Assert.Contains("[\"1\",\"General\"]", Post(browser, "typeteamchange", new Dictionary<string, string>()));
        }

        [Fact]
        public void TheDefaultTypeAndPriorityChangedStartNewTicketAndTheDefaultTypeStays()
        {
            var browser = site.Admin();
            long id = AddType(browser, "Default50");
            try
            {
                Assert.Contains("\"Error\":false", Post(browser, "selectchange", new Dictionary<string, string> { ["type"] = "defaulttickettype", ["val"] = id.ToString() }));
                Assert.Contains("\"Error\":false", Post(browser, "selectchange", new Dictionary<string, string> { ["type"] = "defaultpriority", ["val"] = "3" }));
                string html = site.Html(browser, Page);
                Assert.Contains("<option value=\"" + id + "\" selected=\"selected\">Default50</option>", html);
                Assert.Contains("<option value=\"3\" selected=\"selected\">High</option>", html);
                string ticket = site.Html(browser, "/helpdesk/NewTicket.aspx");
                Assert.Matches("value=\"" + id + "\" data-content=\"[^\"]*\" selected=\"selected\">Default50<", ticket);
                Assert.Contains("value=\"3\" selected=\"selected\"", ticket);
                Assert.Contains("Cannot delete the default ticket type.", Post(browser, "deltickettype&id=" + id, new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["newid"] = "1" }));
            }
            finally
            {
                Post(browser, "selectchange", new Dictionary<string, string> { ["type"] = "defaulttickettype", ["val"] = "1" });
                Post(browser, "selectchange", new Dictionary<string, string> { ["type"] = "defaultpriority", ["val"] = "2" });
                Post(browser, "deltickettype&id=" + id, new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["newid"] = "1" });
            }
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htbltickettypes WHERE tickettypeid = " + id));
        }

        [Fact]
        public void AStateMovedUpIsListedAboveTheOneItSwappedWith()
        {
            var browser = site.Admin();
            object closed = site.Scalar("SELECT sortorder FROM htblticketstates WHERE ticketstateid = 1"), awaiting = site.Scalar("SELECT sortorder FROM htblticketstates WHERE ticketstateid = 4");
            string html = site.Html(browser, Page);
            Assert.Contains("class=\"moveup\" data-action=\"statesortchange\" data-sort=\"" + closed + "\"", html);
            Assert.True(html.IndexOf(">Awaiting user<") < html.IndexOf(">Closed<"));
            var fields = new Dictionary<string, string> { ["id"] = "1", ["oid"] = "4", ["sort"] = closed.ToString(), ["sort2"] = awaiting.ToString() };
            Assert.Contains("\"Error\":false", Post(browser, "statesortchange", fields));
            html = site.Html(browser, Page);
            Assert.True(html.IndexOf(">Closed<") < html.IndexOf(">Awaiting user<"));
            Post(browser, "statesortchange", new Dictionary<string, string> { ["id"] = "1", ["oid"] = "4", ["sort"] = awaiting.ToString(), ["sort2"] = closed.ToString() });
        }

        [Fact]
        public void ATypeAddedAfterTheHighestWasDeletedTakesItsIdWithOneTeam()
        {
            var browser = site.Admin();
            long id = AddType(browser, "Gone50");
            Assert.Contains("\"Error\":false", Post(browser, "deltickettype&id=" + id, new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["newid"] = "1" }));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htbltickettypeteams WHERE tickettypeid = " + id));
            Assert.Equal(id, AddType(browser, "Again50")); // the id again, and no "An item with the same key has already been added"
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htbltickettypeteams WHERE tickettypeid = " + id));
            Post(browser, "deltickettype&id=" + id, new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["newid"] = "1" });
        }
    }
}
