using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The main master's StandardDialog gives the ids its dialogs' scripts look up (the merge dialog's Ok
    /// disabled until a ticket is picked), the helpdesk first run's Test e-mail account asks the e-mail actions, and an edited description
    /// (or note) links its edit history. The dialog's Ok posts no form that its jQuery Validate classes refuse, and shows the server's refusal of one it posted.</summary>
    [Collection("site")]
    public class DialogIdsEditHistoryTests
    {
        readonly Site site;
        public DialogIdsEditHistoryTests(Site site) { this.site = site; }

        string Post(HttpClient browser, string path, params string[] fields)
        {
            var form = new Dictionary<string, string> { ["__VIEWSTATE"] = "" };
            for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
            return browser.PostAsync(site.Url(path), new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void TheMergeDialogsOkIsTheDialogsOwnOkButton()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                string merge = site.Html(browser, "/helpdesk/HelpdeskActions2.aspx?action=merge&id=" + TicketPageStateTests.NewTicket(site, "Merged"));
                Assert.Contains("$(\"#DialogLoader\").parent().find(\"#dialogOK\").prop(\"disabled\", true);", merge);
                string script = site.Html(browser, "/js/main.master.js.aspx?servers=0");
                Assert.Contains("$(over ? \"<div class=\\\"appendDialog\\\"/>\" : \"<div id=\\\"DialogLoader\\\"/>\")", script);
                Assert.Contains("{ text: buttonText || \"Ok\", id: over ? undefined : \"dialogOK\", \"class\": \"dialogOK\", click:", script);
            }
            finally
            {
                TicketTransferTests.Unmake(site);
            }
        }

        [Fact]
        public void ADialogsOkPostsNothingWhileARequiredFieldIsEmpty()
        {
            var browser = site.Admin();
            // the user picker marks its list required (jQuery Validate's class); posted empty, its action answers 500
            Assert.Contains("<select name=\"userSelect\" id=\"userSelect\" class=\"required\"", site.Html(browser, "/AssetActions.aspx?action=selectuser"));
            Assert.Contains("var form = dialog.find(\"form\");\r\n        if (form.length && !form.valid()) return;", site.Html(browser, "/js/main.master.js.aspx?servers=0"));
        }

        [Fact]
        public void ADialogsOkThatTheServerRefusesShowsItsMessage()
        {
            var browser = site.Admin();
            // the edit page's asset picker marks nothing required; Ok'd with no asset checked, its action answers 500 with its message
            Assert.Equal("No asset selected.", Post(browser, "/AssetActions.aspx?action=selectasset&type=relation", "addingassets", ""));
            Assert.Contains("}, error: function (xhr) {", site.Html(browser, "/js/main.master.js.aspx?servers=0"));
            Assert.Contains("if (xhr.status != 401) CustomAlert(!xhr.responseText || /<html/i.test(xhr.responseText) ? \"Unexpected error occurred\" : xhr.responseText, title, \"warning\");",
                site.Html(browser, "/js/main.master.js.aspx?servers=0"));
        }

        [Fact]
        public void TheFirstRunsTestEmailAccountIsAnsweredARefusalForAServerThatIsNotThere()
        {
            var browser = site.Admin();
            string url = Regex.Match(site.Html(browser, "/helpdesk/HelpdeskActions2.aspx?action=hdfirstrun"), @"\$\.post\('([^']*action=testemailaccount)'").Groups[1].Value;
            Assert.Equal("/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=testemailaccount", url);
            string answer = Post(browser, url, "dsend", "xy", "SMTPserver", "localhost", "SMTPport", "1", "mailserver", "localhost", "serverport", "1",
                "address", "helpdesk@example.test", "inboxfolders", "Inbox", "archivefolder", "a", "ignoredfolder", "i", "username", "help", "password", "x");
            Assert.Contains("refused", answer); // the test's answer (AddedRows), as the dialog shows it
        }

        [Fact]
        public void ADescriptionEditedTwiceLinksItsHistory()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                long tid = TicketPageStateTests.NewTicket(site, "Scanner");
                Assert.DoesNotContain("id=\"editdescriptionhistory\"", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                foreach (string text in new[] { "Lid jammed", "Lid broken" })
                    Assert.Contains("\"Error\":false", Post(browser, "/helpdesk/HelpdeskActions.aspx?action=editdescription&id=" + tid, "id", tid.ToString(), "subject", "Scanner", "text", text));
                Assert.Contains("<a href=\"#\" id=\"editdescriptionhistory\">", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                Assert.Contains("$(document).on('click', '#editdescriptionhistory', function (e) {\r\n    e.preventDefault();\r\n    StandardDialog('/helpdesk/HelpdeskActions.aspx?action=editdescriptionhistory&id=' + window.ticketid);",
                    site.Html(browser, "/js/ticket.js.aspx?access=1&tid=" + tid));
                string history = site.Html(browser, "/helpdesk/HelpdeskActions.aspx?action=editdescriptionhistory&id=" + tid);
                Assert.Contains("Change\r\n        2/2", history);
                Assert.Contains("Lid jammed", history);
            }
            finally
            {
                TicketTransferTests.Unmake(site);
            }
        }
    }
}
