using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk's ticket jobs as the browser does them: the pages stand in ~/main.master's form (aspnetForm), where
    /// the browser drops a form of their own, so their scripts post the master's form.</summary>
    [Collection("site")]
    public class TicketJobsTests
    {
        readonly Site site;
        public TicketJobsTests(Site site) { this.site = site; }

        [Fact]
        public void NewTicketsSendPostsTheMastersFormWithItsAttachment()
        {
            var browser = site.Admin();
            string page = site.Html(browser, "/helpdesk/NewTicket.aspx");
            Assert.DoesNotContain("$('#newticketfrm')", page);
            Assert.Contains("$('#tsubject').closest('form').ajaxSubmit({\r\n                url: '/helpdesk/HelpdeskActions.aspx?action=savenewticket',", page);

            // the master's form as the browser holds it: its hidden fields and the page's fields, the file chosen under Add attachment
            var form = new MultipartFormDataContent();
            foreach (Match m in Regex.Matches(page, "<input type=\"hidden\"[^>]*name=\"([^\"]*)\"[^>]*value=\"([^\"]*)\""))
                form.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
            form.Add(new StringContent("Scanner offline"), "tsubject");
            form.Add(new StringContent("1"), "ttype");
            form.Add(new StringContent("It shows no light."), "tdescription");
            form.Add(new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes("log")), "fileupload", "scanner.txt");
            string json = browser.PostAsync(site.Url("/helpdesk/HelpdeskActions.aspx?action=savenewticket"), form).Result.Content.ReadAsStringAsync().Result;
            string id = Regex.Match(json, "\"Error\":false,\"Emsg\":\"(\\d+)\"").Groups[1].Value;
            Assert.NotEqual("", id);
            Assert.Equal("Scanner offline", site.Scalar("SELECT subject FROM htblticket WHERE ticketid = " + id));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblattachements a JOIN htblnotes n ON a.noteid = n.noteid WHERE n.ticketid = " + id + " AND a.filename = 'scanner.txt'"));
        }
    }
}
