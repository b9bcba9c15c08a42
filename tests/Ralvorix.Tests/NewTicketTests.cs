using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Creating a helpdesk ticket: ~/helpdesk/NewTicket.aspx (GARTATRO.WS.NewTicket) in ~/helpdesk/helpdesk.master,
    /// its form posted to ~/helpdesk/HelpdeskActions.aspx?action=savenewticket (GARTATRO.WS.HelpdeskActions), on the
    /// running site, as the built-in admin (a user of the portal, no agent).</summary>
    [Collection("site")]
    public class NewTicketTests
    {
        readonly Site site;
        public NewTicketTests(Site site) { this.site = site; }


        /// <summary>Posts the form as its script does (multipart): the fields it serves, with the given values.</summary>
        string Send(HttpClient browser, string form, Dictionary<string, string> values)
        {
            var content = new MultipartFormDataContent();
            foreach (Match m in Regex.Matches(form, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                string name = Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value;
                var value = Regex.Match(m.Value, "value=\"([^\"]*)\"");
                if (!values.ContainsKey(name)) content.Add(new StringContent(WebUtility.HtmlDecode(value.Success ? value.Groups[1].Value : "")), name);
            }
            foreach (var v in values) content.Add(new StringContent(v.Value), v.Key);
            string action = WebUtility.HtmlDecode(Regex.Match(form, "<form id=\"newticketfrm\"[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            var answer = browser.PostAsync(site.Url(action), content).Result;
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            return answer.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void BuiltInAdminCreatesATicket()
        {
            var browser = site.Admin();
            var page = site.Get(browser, "/helpdesk/NewTicket.aspx");
            string form = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("action=\"/helpdesk/HelpdeskActions.aspx?action=savenewticket\"", form);
            Assert.Contains("name=\"tsubject\"", form);
            Assert.Contains("name=\"tdescription\"", form);
            Assert.Contains(">General</option>", form); // the enabled ticket types
            Assert.Contains("selected=\"selected\" data-content=\"<span style='color: #e69a28;'>Medium</span>\" >Medium</option>", form);
            Assert.Contains(">Portal</option>", form); // the sources

            long userid = (long)site.Scalar("SELECT userid FROM htblusers WHERE userdomain = '..' AND username = 'Unauthenticated'");
            long open = (long)site.Scalar("SELECT COUNT(*) FROM htblticket WHERE fromuserid = " + userid + " AND ticketstateid <> 1 AND spam <> 1");
            string json = Send(browser, form, new Dictionary<string, string>
            {
                ["tsubject"] = "Printer on fire", ["ttype"] = "1", ["tpriority"] = "3", ["sourceselect"] = "1",
                ["tdescription"] = "It <b>smokes</b>.<script>alert(1)</script>"
            });
            string id = Regex.Match(json, "\"Error\":false,\"Emsg\":\"(\\d+)\"").Groups[1].Value;
            Assert.NotEqual("", id);

            // the ticket: the portal user's, open (state 2), with the default priority (type General sets no initial priority)
            Assert.Equal("Printer on fire|2|2|" + userid + "|1", site.Scalar("SELECT subject || '|' || ticketstateid || '|' || priority || '|' || fromuserid || '|' || tickettypeid FROM htblticket WHERE ticketid = " + id));
            // its first note (the description, sanitized) and the history row that points at it
            Assert.Equal("It <b>smokes</b>.", site.Scalar("SELECT note FROM htblnotes WHERE notetype = 3 AND ticketid = " + id));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblhistory h JOIN htblnotes n ON h.noteid = n.noteid WHERE h.typeid = 13 AND h.ticketid = " + id + " AND n.ticketid = " + id));

            string start = site.Get(browser, "/helpdesk/Default.aspx").Content.ReadAsStringAsync().Result;
            Assert.Contains("Tickets.aspx?tst=-1\">My open tickets</a></td>\r\n                        <td>(" + (open + 1) + ")</td>", start);
        }

        [Fact]
        public void AnEmptySubjectIsRefused()
        {
            var browser = site.Admin();
            string form = site.Get(browser, "/helpdesk/NewTicket.aspx").Content.ReadAsStringAsync().Result;
            long tickets = (long)site.Scalar("SELECT COUNT(*) FROM htblticket");
            string json = Send(browser, form, new Dictionary<string, string> { ["tsubject"] = "  ", ["ttype"] = "1", ["tdescription"] = "Something" });
            Assert.Contains("\"Error\":true,\"Emsg\":\"Ticket title and/or note can not be empty.\"", json);
            Assert.Equal(tickets, (long)site.Scalar("SELECT COUNT(*) FROM htblticket"));
        }
    }
}
