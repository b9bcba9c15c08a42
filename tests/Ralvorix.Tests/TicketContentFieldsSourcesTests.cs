using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Ticket content's custom fields and sources (/configuration/TicketContent/Default.aspx): the page's lists and links, and
    /// what its dialogs (TicketContentActions.aspx) post, on the running site.</summary>
    [Collection("site")]
    public class TicketContentFieldsSourcesTests
    {
        const string Actions = "/configuration/TicketContent/TicketContentActions.aspx";
        readonly Site site;
        public TicketContentFieldsSourcesTests(Site site) { this.site = site; }

        string Post(HttpClient browser, string action, Dictionary<string, string> fields) =>
            browser.PostAsync(site.Url(Actions + "?action=" + action), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;

        [Fact]
        public void AdminGivesATicketTypeACustomFieldAndTakesItAway()
        {
            var browser = site.Admin();
            string html = site.Html(browser, "/configuration/TicketContent/Default.aspx");
            Assert.Contains("?action=altertypecustomfields&amp;id=1\" class=\"typefields\"", html);
            Assert.Contains("$('#customfieldlist').load(", html);
            Assert.Contains("\"Error\":false", Post(browser, "addcustomfield", new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["name"] = "Floor49", ["labeltext"] = "", ["type"] = "4",
                ["val1"] = "Ground", ["color1"] = "", ["color21"] = "", ["val2"] = "", ["val3"] = "", ["val4"] = "", ["val5"] = "", ["nroffields"] = "5", ["chksm"] = Site.Checksum("Floor49Ground") }));
            long id = (long)site.Scalar("SELECT fieldid FROM htblcustomfields WHERE name = 'Floor49'");

            // the type's dialog ticked as the page's script sends it (fieldsJSON: the dialog's customFields, without typefieldid)
            string fields = "{\"custom_" + id + "\":{\"id\":" + id + ",\"selected\":true,\"required\":false,\"requiredOnClosing\":false,\"agentsOnly\":false," +
                "\"parentid\":null,\"parentvalueid\":null,\"collapsed\":false,\"linked\":false,\"order\":1}}";
            Post(browser, "altertypecustomfields&id=1", new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["id"] = "1", ["fieldsJSON"] = fields });
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htbltickettypecustomfield WHERE tickettypeid = 1 AND fieldid = " + id));
            Assert.Contains("\\\"typefieldid\\\":", site.Html(browser, Actions + "?action=altertypecustomfields&id=1")); // the dialog reopened: its order read (tinyint)
            Assert.Contains("\\\"Name\\\":\\\"Floor49\\\",\\\"Type\\\":4,", site.Html(browser, "/helpdesk/NewTicket.aspx")); // the types' data New ticket shows them from
            // saved again with the dialog's typefieldid (a JSON number), Required ticked: the type's field is kept and altered
            object typefield = site.Scalar("SELECT tickettypecustomfieldid FROM htbltickettypecustomfield WHERE tickettypeid = 1 AND fieldid = " + id);
            Post(browser, "altertypecustomfields&id=1", new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["id"] = "1", ["fieldsJSON"] = fields.Replace("\"required\":false", "\"typefieldid\":" + typefield + ",\"required\":true") });
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htbltickettypecustomfield WHERE requiredoncreation = 1 AND tickettypecustomfieldid = " + typefield));

            Post(browser, "altertypecustomfields&id=1", new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["id"] = "1", ["fieldsJSON"] = fields.Replace("\"selected\":true", "\"selected\":false") });
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htbltickettypecustomfield WHERE fieldid = " + id));
            Assert.Contains("\"Error\":false", Post(browser, "delcustomfield&fieldid=" + id, new Dictionary<string, string>()));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblcustomfields WHERE fieldid = " + id));
        }

        [Fact]
        public void AdminAddsRenamesAndDeletesASourceFromThePage()
        {
            var browser = site.Admin();
            Assert.Contains("?action=addticketsource\" class=\"btn AddForm\"", site.Html(browser, "/configuration/TicketContent/Default.aspx"));
            Assert.Contains("\"Error\":false", Post(browser, "addticketsource", new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["name"] = "Chat49", ["description"] = "By chat" }));
            object sid = site.Scalar("SELECT sourceid FROM htblsource WHERE name = 'Chat49'");
            string html = site.Html(browser, "/configuration/TicketContent/Default.aspx");
            Assert.Contains("<td axis=\"name\">Chat49</td>", html);
            Assert.Contains("?action=delsource&amp;sid=" + sid + "\" class=\"AddForm\"", html);

            // the name edited in place (ConfigTable.js: action=<table id>, the row's other axis cells, value and originalvalue)
            Assert.Contains("\"Error\":false", Post(browser, "tblticketsources", new Dictionary<string, string> { ["sourceid"] = sid.ToString(), ["description"] = "By chat",
                ["value"] = "Live chat49", ["originalvalue"] = "Chat49" }));
            Assert.Contains("<td axis=\"name\">Live chat49</td>", site.Html(browser, "/configuration/TicketContent/Default.aspx"));

            string dialog = site.Html(browser, Actions + "?action=delsource&sid=" + sid);
            Assert.Contains("\"Error\":false", site.PostBack(browser, Actions + "?action=delsource&sid=" + sid, dialog, new Dictionary<string, string> { ["repl"] = "1" }).Content.ReadAsStringAsync().Result);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblsource WHERE sourceid = " + sid));
        }

        [Fact]
        public void ASourcesIconIsPickedInItsRow()
        {
            var browser = site.Admin();
            string Row() => System.Text.RegularExpressions.Regex.Match(site.Html(browser, "/configuration/TicketContent/Default.aspx"), "<tr>\\s*<td>[^\\n]*\\n\\s*<td class=\"dummy lock\" axis=\"sourceid\">4</td>[\\s\\S]*?</tr>").Value;
            // Phone's select (addticketsource's sourceicon: None selected... and the icons), posted as ConfigTable.js posts a select
            Assert.Contains("<select title=\"sourceicon\"><option value=\"0\">None selected...</option>", Row());
            Assert.Contains("<option value=\"red.png\">red.png</option>", Row());
            try
            {
                Assert.Contains("\"Error\":false", Post(browser, "SELECTtblticketsources", new Dictionary<string, string> { ["sourceid"] = "4", ["name"] = "Phone", ["description"] = "", ["sourceicon"] = "red.png" }));
                Assert.Contains("<img alt=\"\" src=\"/helpdesk/icons/red.png\" width=\"16\" height=\"16\"/>", Row());
                Assert.Contains("<option value=\"red.png\" selected=\"selected\">red.png</option>", Row());
            }
            finally
            {
                Post(browser, "SELECTtblticketsources", new Dictionary<string, string> { ["sourceid"] = "4", ["name"] = "Phone", ["description"] = "", ["sourceicon"] = "" });
            }
        }
    }
}