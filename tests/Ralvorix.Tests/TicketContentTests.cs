using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The ticket content configuration /configuration/TicketContent/Default.aspx (in ~/configuration/Config.master) and
    /// its actions TicketContentActions.aspx (GARTATRO.CF.TicketContentActions): the ticket states, on the running site.</summary>
    [Collection("site")]
    public class TicketContentTests
    {
        const string Actions = "/configuration/TicketContent/TicketContentActions.aspx";
        readonly Site site;
        public TicketContentTests(Site site) { this.site = site; }


        string Post(HttpClient browser, string action, Dictionary<string, string> fields) =>
            browser.PostAsync(site.Url(Actions + "?action=" + action), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;

        string Page(HttpClient browser, string path)
        {
            var page = site.Get(browser, path);
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            return page.Content.ReadAsStringAsync().Result;
        }


        [Fact]
        public void TheFreshGeneralTypesInitialDescriptionIsAChoiceOfItsRowAsNewTicketReadsIt()
        {
            var browser = site.Admin();
            // Optional (2): the description shown (not 3 Not needed), not required (not 1 Required), as New ticket treats it
            string row = Regex.Match(Page(browser, "/configuration/TicketContent/Default.aspx"), "<td class=\"dummy lock\" axis=\"tickettypeid\">1</td>[\\s\\S]*?</tr>").Value;
            Assert.Contains("<select title=\"initialdescription\"><option value=\"1\">Required</option><option value=\"2\" selected=\"selected\">Optional</option>", row);
            string form = Page(browser, "/helpdesk/NewTicket.aspx");
            Assert.Contains("typedescriptions[1] = 2;", form);
            Assert.Contains("<textarea id=\"tdescription\" name=\"tdescription\" style=\"width: 919px; height: 455px;\" ></textarea>", form);
        }

        [Fact]
        public void AdminAddsAndRenamesAStateAndThePageAndCacheShowIt()
        {
            var browser = site.Admin();
            string html = Page(browser, "/configuration/TicketContent/Default.aspx");
            foreach (string name in new[] { "Closed", "Open", "In progress", "Awaiting user" })
                Assert.Contains("<td axis=\"statename\">" + name + "</td>", html);
            Assert.Contains("<td axis=\"name\">Medium</td>", html);
            // the configuration tables' script at the name the page links (site/web.config's urlMappings)
            Assert.Contains("function popEditForm(", Page(browser, "/js/ConfigTable.js"));

            // the add box, as the page posts it (a postback, with the checksum of name and description)
            string answer = Post(browser, "addticketstate", new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["statename"] = "On hold",
                ["description"] = "Waits for a part.", ["color"] = "#aaaaaa", ["trackaswork"] = "on", ["chksm"] = Site.Checksum("On holdWaits for a part.") });
            Assert.Contains("\"Error\":false", answer);
            long id = (long)site.Scalar("SELECT ticketstateid FROM htblticketstates WHERE statename = 'On hold'");
            Assert.Equal(true, site.Scalar("SELECT trackaswork FROM htblticketstates WHERE ticketstateid = " + id));

            // the name cell's edit
            answer = Post(browser, "tblticketstates", new Dictionary<string, string> { ["ticketstateid"] = id.ToString(), ["statename"] = "Parts ordered",
                ["description"] = "Waits for a part.", ["value"] = "Parts ordered", ["originalvalue"] = "On hold" });
            Assert.Contains("\"Error\":false", answer);
            Assert.Contains("[\"Parts ordered\"]", answer);
            Assert.Equal("Parts ordered", site.Scalar("SELECT statename FROM htblticketstates WHERE ticketstateid = " + id));
            Assert.Contains("StateID : " + id + "</br>Name : Parts ordered</br>", Page(browser, "/Cache/State.aspx?id=" + id)); // the cache is refreshed
            Assert.Contains("<td axis=\"statename\">Parts ordered</td>", Page(browser, "/configuration/TicketContent/Default.aspx"));
        }

        [Fact]
        public void ActionsRefuseTheDefaultsAndAnEmptyName()
        {
            var browser = site.Admin();
            // the default state (which the tickets of other tests may also hold) and the default priority stay
            string answer = Post(browser, "delticketstate", new Dictionary<string, string> { ["ticketstateid"] = "2", ["statename"] = "Open" });
            Assert.Contains("\"Error\":true", answer);
            Assert.Equal("Open", site.Scalar("SELECT statename FROM htblticketstates WHERE ticketstateid = 2"));
            answer = Post(browser, "delpriority", new Dictionary<string, string> { ["priority"] = "2", ["name"] = "Medium" });
            Assert.Contains("\"Error\":true,\"Emsg\":\"Cannot delete the default priority.\"", answer);
            Assert.Equal("Medium", site.Scalar("SELECT name FROM htblpriorities WHERE priority = 2"));

            long before = (long)site.Scalar("SELECT COUNT(*) FROM htblticketstates");
            answer = Post(browser, "addticketstate", new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["statename"] = "", ["description"] = "", ["color"] = "#aaaaaa" });
            Assert.Contains("\"Error\":false", answer);
            Assert.Contains("\"AddedRows\":[]", answer);
            Assert.Equal(before, site.Scalar("SELECT COUNT(*) FROM htblticketstates"));
        }

        [Fact]
        public void AStateShownToUsersAsAnotherIsPickedInItsRowAndAChainIsRefused()
        {
            var browser = site.Admin();
            string Row(string id) => System.Text.RegularExpressions.Regex.Match(Page(browser, "/configuration/TicketContent/Default.aspx"), "axis=\"ticketstateid\">" + id + "</td>[\\s\\S]*?</tr>").Value;
            // In progress's select (addticketstate's differentstate) and the page's script posting it as ConfigTable.js posts a select
            Assert.Contains("<select title=\"differentstate\"><option value=\"0\">None selected...</option>", Row("3"));
            Assert.Contains("<option value=\"2\">Open</option>", Row("3"));
            Assert.Contains("$.post(actions + '?action=SELECTtblticketstates', { ticketstateid: $(this).closest('tr').find('td[axis=ticketstateid]').text(), differentstate: this.value })" +
                ".fail(function (xhr) { popAlertError(xhr.responseText); });", Page(browser, "/configuration/TicketContent/Default.aspx"));
            try
            {
                var set = browser.PostAsync(site.Url(Actions + "?action=SELECTtblticketstates"), new FormUrlEncodedContent(new Dictionary<string, string> { ["ticketstateid"] = "3", ["differentstate"] = "2" })).Result;
                Assert.Equal(HttpStatusCode.OK, set.StatusCode);
                Assert.Contains("<option value=\"2\" selected=\"selected\">Open</option>", Row("3"));
                // Closed shown as In progress, which shows Open: refused with an error status and its message, nothing stored
                var refused = browser.PostAsync(site.Url(Actions + "?action=SELECTtblticketstates"), new FormUrlEncodedContent(new Dictionary<string, string> { ["ticketstateid"] = "1", ["differentstate"] = "3" })).Result;
                Assert.Equal(HttpStatusCode.InternalServerError, refused.StatusCode);
                Assert.Equal("<b>In progress</b> shows a different state to users.", refused.Content.ReadAsStringAsync().Result);
                Assert.DoesNotContain("selected=\"selected\"", Row("1"));
            }
            finally
            {
                Post(browser, "SELECTtblticketstates", new Dictionary<string, string> { ["ticketstateid"] = "3", ["differentstate"] = "0" });
            }
        }
    }
}
