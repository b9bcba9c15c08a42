using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>A ticket's own files (those sent with New ticket, on its description's note): listed on its page as a note's are,
    /// downloaded through HelpdeskActions' getattachement, deleted by an agent; the folder they are kept in is not served.</summary>
    [Collection("site")]
    public class TicketOwnFilesTests
    {
        readonly Site site;
        public TicketOwnFilesTests(Site site) { this.site = site; }

        // New ticket's form as its script posts it, with two files chosen under Add attachment; the ticket's page
        string NewTicketWithFiles(HttpClient browser)
        {
            string page = site.Html(browser, "/helpdesk/NewTicket.aspx");
            Assert.Contains("d.on('click', '#ButtonBrowseOverlap', function (e) {\r\n        e.preventDefault();\r\n        $('#fileupload').click();", page);
            var form = new MultipartFormDataContent();
            foreach (Match m in Regex.Matches(page, "<input type=\"hidden\"[^>]*name=\"([^\"]*)\"[^>]*value=\"([^\"]*)\""))
                form.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
            form.Add(new StringContent("Printer jams twice"), "tsubject");
            form.Add(new StringContent("1"), "ttype");
            form.Add(new StringContent("Logs attached"), "tdescription");
            form.Add(new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes("tray 2 jam")), "fileupload", "trayjam.log");
            form.Add(new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes("toner low")), "fileupload", "toner.txt");
            string json = browser.PostAsync(site.Url("/helpdesk/HelpdeskActions.aspx?action=savenewticket"), form).Result.Content.ReadAsStringAsync().Result;
            return site.Html(browser, "/helpdesk/ticket.aspx?tid=" + Regex.Match(json, "\"Error\":false,\"Emsg\":\"(\\d+)\"").Groups[1].Value);
        }

        static Match File(string page, string name) =>
            Regex.Match(page, "id=\"ticketdescription\" class=\"notetext\">Logs attached</div><div class=\"notefiles\">.*?href=\"(HelpdeskActions.aspx\\?action=getattachement&amp;fileuid=([^&]+)&amp;nid=\\d+)\">" + name + "</a> <a class=\"delAttachment\" href=\"#\" data-id=\"(\\d+)\"");

        [Fact]
        public void ANewTicketsFilesAreListedOnItsPageDownloadedAndOneDeleted()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                string page = NewTicketWithFiles(browser);
                Match log = File(page, "trayjam.log"), toner = File(page, "toner.txt");
                Assert.True(log.Success && toner.Success);
                Assert.Equal("tray 2 jam", site.Html(browser, "/helpdesk/" + log.Groups[1].Value.Replace("&amp;", "&")));
                Assert.Equal("toner low", site.Html(browser, "/helpdesk/" + toner.Groups[1].Value.Replace("&amp;", "&")));
                string tid = Regex.Match(page, "data-tid=\"(\\d+)\"").Groups[1].Value;
                Assert.Contains("\"Error\":false", browser.PostAsync(site.Url("/helpdesk/HelpdeskActions.aspx?action=deletesingleattachment&attachmentid=" + toner.Groups[3].Value), new StringContent("")).Result.Content.ReadAsStringAsync().Result);
                page = site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid);
                Assert.True(File(page, "trayjam.log").Success);
                Assert.DoesNotContain(">toner.txt</a>", page);
            }
            finally { TicketTransferTests.Unmake(site); }
        }

        [Fact]
        public void ATicketsFileIsNotServedFromItsFolder()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                string uid = File(NewTicketWithFiles(browser), "trayjam.log").Groups[2].Value;
                Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Site.Root, "out", "site", "helpdesk", "files", uid)));
                Assert.Equal(HttpStatusCode.NotFound, site.Get(site.Browser(), "/helpdesk/files/" + uid).StatusCode);
            }
            finally { TicketTransferTests.Unmake(site); }
        }
    }
}
