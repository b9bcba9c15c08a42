using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The colours of the configuration pages: a state's and a priority's on Ticket content, a team's on Helpdesk users (input.colorSelect
    /// with data-type and data-id, picked in js/colorpicker/colorpicker.js and posted to statecolor, prioritycolor, teamcolor), a type-10 field
    /// value's (#metrocolorselect, setcustomfieldcolor); shown on the tickets list and the ticket page.</summary>
    [Collection("site")]
    public class ColoursTests
    {
        readonly Site site;
        public ColoursTests(Site site) { this.site = site; }

        string Post(HttpClient browser, string path, Dictionary<string, string> fields) =>
            browser.PostAsync(site.Url(path), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;

        [Fact]
        public void PickedColoursOfAStateAPriorityAndATeamAreStoredAndShownOnTheListAndTheTicket()
        {
            var browser = site.Admin();
            browser.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64; rv:115.0) Gecko/20100101 Firefox/115.0");
            long filters = (long)site.Scalar("SELECT COUNT(*) FROM htblcustomticketfilters WHERE userid = 1");
            try
            {
                Assert.Contains("js/colorpicker/colorpicker.js\"></script>", site.Html(browser, "/configuration/TicketContent/Default.aspx"));
                Assert.Contains("js/colorpicker/colorpicker.js\"></script>", site.Html(browser, "/configuration/HelpdeskUsers/Default.aspx"));
                Assert.Contains("$.fn.ColorPicker = function", site.Html(browser, "/js/colorpicker/colorpicker.js"));
                const string actions = "/configuration/TicketContent/TicketContentActions.aspx?action=";
                Assert.Equal("ok", Post(browser, actions + "statecolor", new Dictionary<string, string> { ["id"] = "2", ["color"] = "#5522cc" }));
                Assert.Equal("ok", Post(browser, actions + "prioritycolor", new Dictionary<string, string> { ["id"] = "2", ["color"] = "#10a0b0" }));
                Assert.Contains("\"Error\":false", Post(browser, "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=teamcolor", new Dictionary<string, string> { ["id"] = "1", ["color"] = "#cc5500" }));
                Assert.Equal("#5522cc", site.Scalar("SELECT color FROM htblticketstates WHERE ticketstateid = 2"));
                Assert.Contains("data-type=\"teamcolor\" data-id=\"1\" class=\"colorSelect stylish\" style=\"background-color: #cc5500", site.Html(browser, "/configuration/HelpdeskUsers/Default.aspx"));

                Assert.Contains("\"Error\":false", Post(browser, "/helpdesk/HelpdeskActions2.aspx?action=hdfirstrun", new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["dsend"] = "x" }));
                var answer = site.PostBack(browser, "/helpdesk/HelpdeskActions.aspx?action=savenewticket", site.Html(browser, "/helpdesk/NewTicket.aspx"), new Dictionary<string, string> {
                    ["tsubject"] = "Printer jams", ["ttype"] = "1", ["tpriority"] = "2", ["sourceselect"] = "1", ["tdescription"] = "Tray 2" });
                string tid = System.Text.RegularExpressions.Regex.Match(answer.Content.ReadAsStringAsync().Result, "\"Error\":false,\"Emsg\":\"(\\d+)\"").Groups[1].Value;
                Assert.NotEqual("", tid);
                string list = site.Html(browser, "/helpdesk/Tickets.aspx?fid=0");
                Assert.Contains("<span class=\"ticketstate\" style=\"background-color: #5522cc;", list);
                Assert.Contains("<div class=\"ticketpriority\" style=\"background-color: #10a0b0;", list);
                Assert.Contains("<div class=\"ticketteamname\" style=\"color: #cc5500;\">", list);
                Assert.Contains("<span class=\"Cteam\" style=\"color: #cc5500;\">Helpdesk</span>", site.Html(browser, "/helpdesk/Ticket.aspx?tid=" + tid));
            }
            finally
            {
                // through the actions, which refresh the caches the other tests' pages read
                Post(browser, "/configuration/TicketContent/TicketContentActions.aspx?action=statecolor", new Dictionary<string, string> { ["id"] = "2", ["color"] = "#3c78b4" });
                Post(browser, "/configuration/TicketContent/TicketContentActions.aspx?action=prioritycolor", new Dictionary<string, string> { ["id"] = "2", ["color"] = "#e69a28" });
                Post(browser, "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=teamcolor", new Dictionary<string, string> { ["id"] = "1", ["color"] = "#3c78b4" });
                foreach (string table in new[] { "htblagentteam", "htblagentconfig", "htblagents" }) site.Execute("DELETE FROM " + table);
                if (filters == 0) site.Execute("DELETE FROM htblcustomticketfilters WHERE userid = 1");
                site.Execute("UPDATE htblsetup SET firstrun = 1");
            }
        }

        [Fact]
        public void AValuesMetroColourIsStoredAndItsPictureShown()
        {
            var browser = site.Admin();
            const string actions = "/configuration/TicketContent/TicketContentActions.aspx?action=";
            Assert.Contains("\"Error\":false", Post(browser, actions + "addcustomfield", new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["name"] = "Urgency51", ["labeltext"] = "",
                ["type"] = "10", ["val1"] = "Now", ["color1"] = "", ["color21"] = "", ["val2"] = "", ["val3"] = "", ["val4"] = "", ["val5"] = "", ["nroffields"] = "5", ["chksm"] = Site.Checksum("Urgency51Now") }));
            long value = (long)site.Scalar("SELECT fieldvalueid FROM htblcustomfieldvalues v JOIN htblcustomfields f ON f.fieldid = v.fieldid WHERE f.name = 'Urgency51' AND v.value = 'Now'");
            // the page's box of metro colours, as the start draws their pictures
            Assert.Contains("<a href=\"#\" data-color=\"#2E1700\" data-color2=\"#2572EB\"><img alt=\"\" src=\"/images/dynamic/2572EB.png\"", site.Html(browser, "/configuration/TicketContent/Default.aspx"));
            Assert.Equal(System.Net.HttpStatusCode.OK, site.Get(browser, "/images/dynamic/2572EB.png").StatusCode);
            Assert.Contains("\"Error\":false", site.Html(browser, actions + "setcustomfieldcolor&id=" + value + "&color=%232E1700&color2=%232572EB"));
            Assert.Equal("#2572EB", site.Scalar("SELECT color2 FROM htblcustomfieldvalues WHERE fieldvalueid = " + value));
            Assert.Contains("images/dynamic/2572EB.png", site.Html(browser, actions + "getCustomFields"));
        }
    }
}
