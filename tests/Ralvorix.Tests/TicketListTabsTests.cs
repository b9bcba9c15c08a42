using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The ticket list's tabs (/helpdesk/Tickets.aspx) as Tickets.js drives them: New Tab and its custom filter form, a filter's
    /// rename and columns, the tabs a sign-in restores, and the tickets of every source.</summary>
    [Collection("site")]
    public class TicketListTabsTests
    {
        readonly Site site;
        public TicketListTabsTests(Site site) { this.site = site; }

        // a dialog's form as StandardDialog posts it (a postback)
        string Post(HttpClient browser, string path, Dictionary<string, string> fields)
        {
            var form = new MultipartFormDataContent { { new StringContent(""), "__VIEWSTATE" } };
            foreach (var f in fields) form.Add(new StringContent(f.Value), f.Key);
            return browser.PostAsync(site.Url(path), form).Result.Content.ReadAsStringAsync().Result;
        }

        // the admin's browser as a person's: the list's state and priority styles read the user agent (GetStyle)
        HttpClient Admin()
        {
            var browser = site.Admin();
            browser.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64; rv:115.0) Gecko/20100101 Firefox/115.0");
            return browser;
        }

        static string Filter(string page) => WebUtility.HtmlDecode(Regex.Match(page, "id=\"filterlinks\" data-filter=\"([^\"]*)\"").Groups[1].Value);

        [Fact]
        public void NewTabSavesItsFilterThenRenamesItAndChangesItsColumns()
        {
            var browser = Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                var answer = site.Get(browser, "/helpdesk/Tickets.aspx?newtab=1");
                Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
                string path = answer.Headers.Location.ToString(), tab = Regex.Match(path, "fid=(\\d+)&newtab=1").Groups[1].Value;
                string page = site.Html(browser, path);
                Assert.Matches("<h2 id=\"ticketstitle\" data-id=\"-10\">(?i:New tab)</h2>", page);
                Assert.Contains("<a href=\"#\" id=\"addcustomfilter\">Add custom tickets filter</a>", page);
                string script = site.Html(browser, Regex.Match(page, "src=\"(/js/Tickets.js.aspx[^\"]*)\"").Groups[1].Value.Replace("&amp;", "&"));
                Assert.Contains("if (/[?&]newtab=1/.test(location.search)) $('#addcustomfilter').click();", script);

                // its custom filter form, saved with the tab's filter in the field named after its button
                Assert.Contains("id=\"overwritefilter\"", site.Html(browser, "/helpdesk/HelpdeskActions2.aspx?action=addcustomfilter&fid=" + tab));
                string saved = Post(browser, "/helpdesk/HelpdeskActions2.aspx?action=addcustomfilter&fid=" + tab,
                    new Dictionary<string, string> { ["overwritefilter"] = "0", ["title"] = "Printers", ["Save"] = Filter(page) });
                string id = Regex.Match(saved, "\"AddedRows\":\\[\\[\"(\\d+)\",\"Printers\"\\]\\]").Groups[1].Value;
                Assert.Equal("Printers", site.Scalar("SELECT title FROM htblcustomticketfilters WHERE filterid = " + id));
                page = site.Html(browser, "/helpdesk/Tickets.aspx?fid=" + tab);
                Assert.Contains("<h2 id=\"ticketstitle\" data-id=\"" + id + "\">Printers</h2>", page);

                // renamed: the tab shows the new title
                Assert.Contains("\"Emsg\":\"Printer faults\"", Post(browser, "/helpdesk/HelpdeskActions.aspx?action=renamefiler&fid=" + id, new Dictionary<string, string> { ["newtitle"] = "Printer faults" }));
                Assert.Contains(">Printer faults</h2>", site.Html(browser, "/helpdesk/Tickets.aspx?fid=" + tab));

                // its columns: the dialog answers those chosen, the tab's filter is refreshed with them and the list shows the source
                Assert.Contains("id=\"shownfields\"", site.Html(browser, "/helpdesk/HelpdeskActions.aspx?action=selectcustomfields&current=124"));
                Assert.Contains("[[\"124|14\"]]", Post(browser, "/helpdesk/HelpdeskActions.aspx?action=selectcustomfields&current=124", new Dictionary<string, string> { ["selectedcustomfields"] = "124|14" }));
                var fields = new Dictionary<string, string>();
                foreach (Match f in Regex.Matches(Filter(page), "\"(\\w+)\":\"((?:[^\"\\\\]|\\\\.)*)\"")) fields[f.Groups[1].Value] = Regex.Unescape(f.Groups[2].Value);
                fields["customfieldsshown"] = "124|14";
                Assert.Contains("\"Error\":false", browser.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=refreshsessionfilter&fid=" + tab), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
                Assert.Contains("<tr><th width=\"20\">&nbsp;</th><th data-sort=\"2\">Subject</th><th>Source</th>", site.Html(browser, "/helpdesk/Tickets.aspx?fid=" + tab));
            }
            finally { TicketTransferTests.Unmake(site); }
        }

        [Fact]
        public void MyTicketsKeepsItsColumnsAtEachSignIn()
        {
            site.Html(Admin(), "/helpdesk/Tickets.aspx?fid=0");
            site.Html(Admin(), "/helpdesk/Tickets.aspx?fid=0");
            string first = (string)site.Scalar("SELECT filterdata FROM htblsavedcustomfilters WHERE userid = 1 ORDER BY sortorder LIMIT 1");
            site.Html(Admin(), "/helpdesk/Tickets.aspx?fid=0");
            string second = (string)site.Scalar("SELECT filterdata FROM htblsavedcustomfilters WHERE userid = 1 ORDER BY sortorder LIMIT 1");
            Assert.Contains("[\"8\",\"124\"]", second);
            Assert.Equal(Regex.Matches(first, "\\[\"8\",").Count, Regex.Matches(second, "\\[\"8\",").Count);
        }

        [Fact]
        public void ImportedTicketsAreListed()
        {
            var browser = Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                var form = new MultipartFormDataContent();
                form.Add(new ByteArrayContent(Encoding.UTF8.GetBytes("OLD_TICKET_ID,Subject,Description,Date,UserDisplayname,UserDomain,UserName,UserEmail,AgentDomain,AgentUsername,AgentEmail,Priority,State,Type,Attachments,CCUsers\n"
                    + "8001,Imported toner low,Toner on floor 1,03/01/2024 10:00,Jane Doe,CORP,jdoe,jdoe@example.test,,,,Low,Open,General,-,\n")), "importfile", "tickets.csv");
                Assert.Contains("\"success\":1", browser.PostAsync(site.Url("/configuration/TicketTransfer/TicketTransferActions.aspx?action=importtickets"), form).Result.Content.ReadAsStringAsync().Result);
                Assert.Equal("3", site.Scalar("SELECT sourceid FROM htblticket WHERE subject = 'Imported toner low'").ToString());
                Assert.Contains("title=\"Imported toner low\">Imported toner low</a>", site.Html(browser, site.Get(browser, "/helpdesk/Tickets.aspx?newtab=1").Headers.Location.ToString()));
            }
            finally
            {
                site.Execute("DELETE FROM htblnotes WHERE ticketid IN (SELECT ticketid FROM htblticket WHERE subject = 'Imported toner low')");
                site.Execute("DELETE FROM htblticket WHERE subject = 'Imported toner low'");
                TicketTransferTests.Unmake(site);
            }
        }

        [Fact]
        public void ASavedFiltersTabLinksToItAndDeleteFilterDeletesItWithItsTab()
        {
            var browser = Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                string id = site.Scalar("SELECT filterid FROM htblcustomticketfilters WHERE userid = 1 AND title = 'SLA overtime'").ToString();
                string path = site.Get(browser, "/helpdesk/Tickets.aspx?ff=" + id).Headers.Location.ToString(), tab = Regex.Match(path, "fid=(\\d+)").Groups[1].Value;
                string page = site.Html(browser, path);
                Assert.Contains("<h2 id=\"ticketstitle\" data-id=\"" + id + "\">SLA overtime</h2>", page);
                Assert.Contains("<a href=\"#\" id=\"renamefilter\">Rename filter</a> <a href=\"#\" id=\"deletefilter\">Delete filter</a>", page);
                string script = site.Html(browser, WebUtility.HtmlDecode(Regex.Match(page, "src=\"(/js/Tickets.js.aspx[^\"]*)\"").Groups[1].Value));
                Assert.Contains("if ($('#ticketstitle').attr('data-id') > 0) $('#ticketstitle').append(' <a href=\"/helpdesk/Tickets.aspx?ff=' + $('#ticketstitle').attr('data-id') + '\"><img align=\"absbottom\" src=\"/images/link.png\" alt=\"\"/></a>');", script);
                Assert.Contains("$(document).on('click', '#deletefilter', function (e) {\r\n    e.preventDefault();\r\n    CustomConfirmdialog(htmlEncode('Are you sure you want to delete this filter?')", script);
                Assert.Contains("$.post('/helpdesk/HelpdeskActions2.aspx?action=delcustomticketfilter&id=' + $('#ticketstitle').attr('data-id') + '&fid=' + $('.selectedtab').parent().attr('data-fid'), function (data) {", script);

                // deleted as the script posts it: the filter and its tab go, the first tab is shown
                Assert.Contains("\"Error\":false", browser.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=delcustomticketfilter&id=" + id + "&fid=" + tab), null).Result.Content.ReadAsStringAsync().Result);
                Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblcustomticketfilters WHERE filterid = " + id));
                Assert.DoesNotContain("title=\"SLA overtime\"", site.Html(browser, "/helpdesk/Tickets.aspx"));
            }
            finally { TicketTransferTests.Unmake(site); }
        }
    }
}
