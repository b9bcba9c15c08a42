using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Jobs of the knowledgebase and the helpdesk's configuration pages carried to their end as their scripts post them:
    /// an API key added and edited from its dialog, a ticket state made the default, an article saved with its attachment.</summary>
    [Collection("site")]
    public class HelpdeskConfigKnowledgebaseSweepTests
    {
        readonly Site site;
        public HelpdeskConfigKnowledgebaseSweepTests(Site site) { this.site = site; }

        [Fact]
        public void AnApiKeysDialogPostsItsFieldsAndItsEditLinkSavesTheKey()
        {
            const string actions = "/configuration/Api/ApiActions.aspx?action=";
            var browser = site.Admin();
            string page = site.Html(browser, "/configuration/Api/HelpdeskApi.aspx");
            // the loaded form is dropped inside the master's form: the dialog's fields are posted, to the add or the edit it loaded
            Assert.Contains("$.post(saveurl, $('#apikeydialog .dialogform :input').serialize()", page);
            Assert.Contains("keyDialog(e, '?action=editapikey&id=' + $(this).closest('tr').find('td[axis=keyid]').text())", page);
            string form = site.Html(browser, actions + "addapikey");
            string key = Regex.Match(form, "name=\"apikey\"[^>]*value=\"([0-9a-f-]{36})\"").Groups[1].Value;
            site.PostBack(browser, actions + "addapikey", form, new Dictionary<string, string> { ["description"] = "Sweep key", ["apikey"] = key });
            long id = (long)site.Scalar("SELECT keyid FROM tsysApiKeys WHERE [key] = '" + key + "'");
            try
            {
                string edit = actions + "editapikey&id=" + id;
                form = site.Html(browser, edit);
                Assert.Contains("value=\"Sweep key\"", form);
                string answer = site.PostBack(browser, edit, form, new Dictionary<string, string> { ["description"] = "Sweep key edited", ["apikey"] = key }).Content.ReadAsStringAsync().Result;
                Assert.Contains("\"Error\":false", answer);
                Assert.Equal("Sweep key edited", site.Scalar("SELECT description FROM tsysApiKeys WHERE keyid = " + id));
            }
            finally { site.Execute("DELETE FROM tsysApiKeys WHERE keyid = " + id); }
        }

        [Fact]
        public void ATicketStatesDefaultRadioMakesItTheDefault()
        {
            var browser = site.Admin();
            string page = site.Html(browser, "/configuration/TicketContent/Default.aspx");
            Assert.Contains("$.post(actions + '?action=CHKtblticketstates', { ticketstateid: $(this).closest('tr').find('td[axis=ticketstateid]').text(), statedefault: 1 }", page);
            object before = site.Scalar("SELECT ticketstateid FROM htblticketstates WHERE [default] = 1");
            try
            {
                var answer = browser.PostAsync(site.Url("/configuration/TicketContent/TicketContentActions.aspx?action=CHKtblticketstates"),
                    new FormUrlEncodedContent(new Dictionary<string, string> { ["ticketstateid"] = "3", ["statedefault"] = "1" })).Result.Content.ReadAsStringAsync().Result;
                Assert.Contains("\"Error\":false", answer);
                Assert.Equal("3", site.Scalar("SELECT group_concat(ticketstateid) FROM htblticketstates WHERE [default] = 1").ToString());
                Assert.Contains("name=\"statedefault\" class=\"statedefault\" title=\"statedefault\" checked=\"checked\"/></td>", Regex.Match(site.Html(browser, "/configuration/TicketContent/Default.aspx"), "axis=\"ticketstateid\">3</td>[\\s\\S]*?</tr>").Value);
            }
            finally { site.Execute("UPDATE htblticketstates SET [default] = CASE WHEN ticketstateid = " + (before ?? 0) + " THEN 1 ELSE 0 END"); }
        }

        [Fact]
        public void AnArticleAddedWithAnAttachmentServesIt()
        {
            var browser = site.Admin();
            // the dialogs' script posts a form with a file field as the browser would, its files too
            Assert.Contains("data: files ? new FormData(this) : $(this).serialize()", site.Html(browser, "/js/main.master.js.aspx?canconfigure=1&agent=0&uid=1&servers=1&webversion=1.0"));
            const string addcat = "/Knowledgebase/KnowledgebaseOptions/KnowledgebaseActions.aspx?action=addkbcategory";
            site.PostBack(browser, addcat, site.Html(browser, addcat), new Dictionary<string, string> { ["title"] = "Sweep printers", ["color"] = "#336699", ["chksm"] = Site.Checksum("Sweep printers") });
            long category = (long)site.Scalar("SELECT categoryid FROM htblknowledgebasecategories WHERE name = 'Sweep printers'");
            string add = "/Knowledgebase/KnowledgebasePageActions.aspx?action=addknowledge&catid=" + category;
            site.Html(browser, add);
            var data = new MultipartFormDataContent();
            foreach (var f in new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["category"] = category.ToString(), ["title"] = "Scanner driver setup", ["text"] = "Install it.", ["inlineattachments"] = "0" })
                data.Add(new StringContent(f.Value), f.Key);
            data.Add(new ByteArrayContent(Encoding.UTF8.GetBytes("use version 5")), "attachments[]", "driver-notes.txt");
            string answer = browser.PostAsync(site.Url(add), data).Result.Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            string kbid = site.Scalar("SELECT kbid FROM htblknowledgebase WHERE name = 'Scanner driver setup'").ToString();
            Assert.Equal("driver-notes.txt", site.Scalar("SELECT filename FROM htblknowledgebaseattachments WHERE kbid = " + kbid));
            string article = site.Html(browser, "/Knowledgebase/Default.aspx?kbid=" + kbid);
            string link = System.Net.WebUtility.HtmlDecode(Regex.Match(article, "href=\"(/Knowledgebase/KnowledgebasePageActions.aspx\\?action=getattachment[^\"]*)\"").Groups[1].Value);
            Assert.Equal("use version 5", site.Html(browser, link));
            Assert.Contains("\"Error\":false", browser.PostAsync(site.Url("/Knowledgebase/KnowledgebasePageActions.aspx?action=delkbarticle&kbid=" + kbid), new StringContent("")).Result.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void TheLooksSelectLogoUploadsTheLogoInItsFrame()
        {
            const string upload = "/configuration/HelpdeskLook/HelpdeskLookActions.aspx?action=hdlogo";
            var browser = site.Admin();
            Assert.Contains("$('<iframe frameborder=\"0\" style=\"width: 100%;\" />').attr(\"src\", this.href)", site.Html(browser, "/configuration/HelpdeskLook/Default.aspx"));
            string form = site.Html(browser, upload);
            Assert.Contains("name=\"FileLogo\"", form);
            string answer = site.PostFile(browser, upload, form, "FileLogo", "acme.png", "png");
            Assert.StartsWith("<script>window.parent.closeIframe(", answer);
            try { Assert.Matches("<img id=\"hdlogo\"[^>]*src=\"/helpdesk/logo/[0-9a-f-]{36}_acme.png", site.Html(browser, "/configuration/HelpdeskLook/HeaderExample.aspx")); }
            finally { browser.PostAsync(site.Url("/configuration/HelpdeskLook/HelpdeskLookActions.aspx?action=deletelogo"), new StringContent("")).Wait(); }
        }

        [Fact]
        public void ATeamsNameEditedInPlaceIsSaved()
        {
            var browser = site.Admin();
            Assert.Contains("$.post('HelpdeskUsersActions.aspx?action=' + cell.closest('table').attr('id'), data", site.Html(browser, "/configuration/HelpdeskUsers/Default.aspx"));
            string name = site.Scalar("SELECT teamname FROM htblteams WHERE teamid = 1").ToString();
            try
            {
                // the cell's post: its table's id, the row's other cells, the new and the original value
                var answer = browser.PostAsync(site.Url("/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=tblteams"),
                    new FormUrlEncodedContent(new Dictionary<string, string> { ["value"] = "Service desk", ["originalvalue"] = name, ["teamid"] = "1" })).Result.Content.ReadAsStringAsync().Result;
                Assert.Contains("\"AddedRows\":[[\"Service desk\"]]", answer);
                Assert.Contains("<td axis=\"teamname\">Service desk</td>", site.Html(browser, "/configuration/HelpdeskUsers/Default.aspx"));
            }
            finally
            {
                browser.PostAsync(site.Url("/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=tblteams"),
                    new FormUrlEncodedContent(new Dictionary<string, string> { ["value"] = name, ["originalvalue"] = "Service desk", ["teamid"] = "1" })).Wait();
            }
        }

        [Fact]
        public void ANewEventsDialogStartsWhereTheCalendarsSelectionStarts()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                browser = site.Admin(); // signed in again: now an agent (the calendar is an agents' page)
                Assert.Contains("select: function (start, end) { eventDialog('&start=' + start.format() + '&end=' + end.format()); }", site.Html(browser, "/Calendar/Default.aspx"));
                const string dialog = "/Calendar/CalendarActions.aspx?action=scheduleinfo";
                // a time picked in the week view: its start and end
                string form = site.Html(browser, dialog + "&start=2024-05-08T14:00:00&end=2024-05-08T15:30:00");
                Assert.Contains("name=\"startdate\" value=\"05/08/2024\"/> <input type=\"text\" id=\"starttime\" name=\"starttime\" value=\"14:00\"", form);
                Assert.Contains("name=\"enddate\" value=\"05/08/2024\"/> <input type=\"text\" id=\"endtime\" name=\"endtime\" value=\"15:30\"", form);
                // a day picked in the month view: that day
                Assert.Contains("name=\"startdate\" value=\"05/09/2024\"", site.Html(browser, dialog + "&start=2024-05-09&end=2024-05-10"));
            }
            finally { TicketTransferTests.Unmake(site); }
        }
    }
}
