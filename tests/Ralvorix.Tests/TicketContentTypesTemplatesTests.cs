using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Ticket content's ticket types and templates (/configuration/TicketContent/Default.aspx): the page's lists and links, and
    /// what its dialogs (TicketContentActions.aspx) post, on the running site.</summary>
    [Collection("site")]
    public class TicketContentTypesTemplatesTests
    {
        const string Actions = "/configuration/TicketContent/TicketContentActions.aspx";
        readonly Site site;
        public TicketContentTypesTemplatesTests(Site site) { this.site = site; }

        string Post(HttpClient browser, string action, Dictionary<string, string> fields) =>
            browser.PostAsync(site.Url(Actions + "?action=" + action), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;

        [Fact]
        public void AdminAddsATicketTypeTicksItsTimeWorkedAndDeletesIt()
        {
            var browser = site.Admin();
            Assert.Contains("?action=addtickettype\" class=\"btn AddForm\"", site.Html(browser, "/configuration/TicketContent/Default.aspx"));
            // the add dialog's fields, its chksm filled by the page from the name
            string answer = Post(browser, "addtickettype", new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["typename"] = "Hardware48", ["icon"] = "",
                ["defteam"] = "1", ["defagent"] = "0", ["defnotetype"] = "1", ["initialdescription"] = "0", ["extraticketoptions"] = "0", ["chksm"] = Site.Checksum("Hardware48") });
            Assert.Contains("\"Error\":false", answer);
            long id = (long)site.Scalar("SELECT tickettypeid FROM htbltickettypes WHERE typename = 'Hardware48'");
            string html = site.Html(browser, "/configuration/TicketContent/Default.aspx");
            Assert.Contains("<td axis=\"typename\">Hardware48</td>", html);
            Assert.Contains("?action=deltickettype&amp;id=" + id + "\" class=\"AddForm\"", html);

            // the row's time worked box (ConfigTable.js: CHK<table id>, the row's axis cells, the box's title)
            Assert.Contains("\"Error\":false", Post(browser, "CHKtbltickettypes", new Dictionary<string, string> { ["tickettypeid"] = id.ToString(), ["typename"] = "Hardware48", ["timeworked"] = "1" }));
            Assert.Equal(true, site.Scalar("SELECT timeworked FROM htbltickettypes WHERE tickettypeid = " + id));
            Assert.Contains(">Hardware48<", site.Html(browser, "/helpdesk/NewTicket.aspx"));

            // the delete dialog, its replacement type picked
            Assert.Contains("\"Error\":false", Post(browser, "deltickettype&id=" + id, new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["newid"] = "1" }));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htbltickettypes WHERE tickettypeid = " + id));
        }

        [Fact]
        public void AdminAddsATemplateCategoryAndATemplateAndDeletesTheTemplate()
        {
            var browser = site.Admin();
            Assert.Contains("\"Error\":false", Post(browser, "addtemplatecategory", new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["name"] = "Printers48" }));
            long cid = (long)site.Scalar("SELECT categoryid FROM htbltemplatecategories WHERE name = 'Printers48'");
            Assert.Contains("?action=getcategory&amp;id=" + cid + "\" class=\"templates\"", site.Html(browser, "/configuration/TicketContent/Default.aspx"));

            string answer = Post(browser, "addtemplate&cid=" + cid, new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["name"] = "Reboot advice",
                ["templatetext"] = "Please reboot.", ["inlineattachments"] = "0", ["chksm"] = Site.Checksum("Reboot advice") });
            Assert.Contains("\"Error\":false", answer);
            long id = (long)site.Scalar("SELECT templateid FROM htbltemplates WHERE name = 'Reboot advice' AND categoryid = " + cid);
            Assert.Contains("<td axis=\"name\" style=\"border-right: none;\">Reboot advice</td>", site.Html(browser, Actions + "?action=getcategory&id=" + cid));

            Assert.Contains("\"Error\":false", Post(browser, "deltemplate", new Dictionary<string, string> { ["templateid"] = id.ToString(), ["name"] = "Reboot advice" }));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htbltemplates WHERE templateid = " + id));
        }
    }
}
