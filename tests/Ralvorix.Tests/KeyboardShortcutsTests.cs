using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk's keyboard shortcuts: htblshortcuts, whose Alt + key handlers ~/main.master writes, listed by
    /// GlobalActions.aspx?action=shortcutinfo and edited in Helpdesk setup (editshortcut, HdConfigActions' translations), on the running site.</summary>
    [Collection("site")]
    public class KeyboardShortcutsTests
    {
        readonly Site site;
        public KeyboardShortcutsTests(Site site) { this.site = site; }

        string Post(HttpClient browser, string path, Dictionary<string, string> fields) =>
            browser.PostAsync(site.Url(path), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;

        [Fact]
        public void AFreshInstallsShortcutsAreWrittenAsAltKeyHandlers()
        {
            Assert.Equal(11L, site.Scalar("SELECT COUNT(*) FROM htblshortcuts"));
            string page = site.Html(site.Admin(), "/helpdesk/Default.aspx");
            // Alt itself (18) sets no pause, so the key pressed with it is read
            Assert.Contains("if (!shorcutignore && e.altKey && e.which != 18 && !$(e.target).is('input, textarea, select')) {", page);
            Assert.Matches("if \\(e.which == '84'\\) \\{\\s*window.location = '/helpdesk/Tickets.aspx\\?fid=", page);
            Assert.Contains("if (e.which == '83') {\r\n                                StandardDialog('/GlobalActions.aspx?action=shortcutinfo', 'Helpdesk shortcuts info');", page);
        }

        [Fact]
        public void TheInfoDialogListsTheShortcutsInItsForm()
        {
            string html = site.Html(site.Admin(), "/GlobalActions.aspx?action=shortcutinfo");
            Assert.Matches("<form id=\"shortcutinfofrm\" class=\"frmConfigPopup\">\\s*<b>Keyboard shortcuts:</b>", html);
            Assert.Contains("<td style=\"text-align: center;\">Alt + T</td><td>Go to the tickets</td>", html);
            Assert.Contains("<td style=\"text-align: center;\">Alt + X</td><td>Close the ticket *</td>", html);
        }

        [Fact]
        public void AKeyIsEditedInPlaceAndItsPurposeTranslated()
        {
            var browser = site.Admin();
            const string Translations = "/configuration/HdConfigActions.aspx?action=alteritemlanguages&type=shortcut&id=2";
            string setup = site.Html(browser, "/configuration/HelpdeskSetup/Default.aspx");
            Assert.Contains("<tr><td>Go to the tickets</td><td><input type=\"text\" class=\"shortcutkey\" data-id=\"2\" value=\"Alt + T\" readonly=\"readonly\"/></td>", setup);
            Assert.Contains("<a href=\"#\" class=\"alteritemlanguages\" data-type=\"shortcut\" data-id=\"2\">", setup);
            Assert.Contains("$.post(actions + \"?action=editshortcut\", { id: box.data(\"id\"), code: e.which, key: key }", setup);
            try
            {
                Assert.Contains("\"Error\":false", Post(browser, "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx?action=editshortcut",
                    new Dictionary<string, string> { ["id"] = "2", ["code"] = "89", ["key"] = "Alt + Y" }));
                Assert.Contains("value=\"Alt + Y\"", site.Html(browser, "/configuration/HelpdeskSetup/Default.aspx"));
                Assert.Matches("if \\(e.which == '89'\\) \\{\\s*window.location = '/helpdesk/Tickets.aspx", site.Html(browser, "/helpdesk/Default.aspx"));

                string form = site.Html(browser, Translations);
                Assert.Contains("\"Error\":false", site.PostBack(browser, Translations, form, new Dictionary<string, string> { ["lang1"] = "Go to the tickets", ["lang24"] = "Naar de tickets" }).Content.ReadAsStringAsync().Result);
                site.Execute("UPDATE htblusers SET [language] = 24 WHERE userid = 1");
                Assert.Contains("<td style=\"text-align: center;\">Alt + Y</td><td>Naar de tickets</td>", site.Html(site.Admin(), "/GlobalActions.aspx?action=shortcutinfo"));
            }
            finally
            {
                site.Execute("UPDATE htblusers SET [language] = 1 WHERE userid = 1");
                Post(browser, "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx?action=editshortcut", new Dictionary<string, string> { ["id"] = "2", ["code"] = "84", ["key"] = "Alt + T" });
                site.PostBack(browser, Translations, site.Html(browser, Translations), new Dictionary<string, string> { ["lang1"] = "Go to the tickets" });
            }
        }

        [Fact]
        public void CloseAndSendShortcutsReachTheTicketPagesControls()
        {
            TicketPageStateTests.AsAgent(site, "Keys", (browser, tid, script) =>
            {
                // Alt + X clicks #closeticket2, which the page draws and ticket.js binds
                string page = site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid);
                Assert.Contains("$('#closeticket2').trigger('click');", page);
                Assert.Contains("<a href=\"#\" id=\"closeticket2\">Close ticket</a>", page);
                Assert.Contains("$(document).on('click', '#closeticket, #closeticket2', function (e) {", script);
                // Ctrl + Enter clicks the note's Add note (New ticket's Send), also when pressed in the editor's frame
                Assert.Contains("else if (e.ctrlKey && e.keyCode === 13) {\n                $('#sendnote, #savenewticket').click();", site.Html(browser, "/js/helpdesk.master.js.aspx?agent=1"));
                Assert.Contains("$(editor.doc).on(\"keydown\", function (e) { editor.$area.trigger($.Event(\"keydown\", { which: e.which, keyCode: e.keyCode, ctrlKey: e.ctrlKey, altKey: e.altKey })); });",
                    site.Html(browser, "/cleditor/jquery.cleditor.min.js.aspx"));
            });
        }
    }
}
