using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The script and style pages that the masters link (~/js/*.js.aspx, ~/css/*.css.aspx, ~/css/style.aspx,
    /// ~/cleditor/jquery.cleditor.min.js.aspx): each answers with its type and holds what the pages call, in the user's language.</summary>
    [Collection("site")]
    public class ScriptsTests
    {
        readonly Site site;
        public ScriptsTests(Site site) { this.site = site; }

        string Fetch(HttpClient browser, string path, string type)
        {
            var answer = site.Get(browser, path);
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            Assert.Equal(type, answer.Content.Headers.ContentType.MediaType);
            return answer.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void PluginsAnswerWithTheirTextsTranslated()
        {
            var browser = site.Admin();
            // htmlEncode, which the plugins call as they load, comes first (~/js/lansweeper.js.aspx)
            Assert.Contains("function htmlEncode(", Fetch(browser, "/js/lansweeper.js.aspx?0&lang=1", "text/javascript"));
            string validate = Fetch(browser, "/js/jquery.validate_1-11-1.js.aspx", "text/javascript");
            Assert.Contains("$.validator = function( options, form ) {", validate);
            Assert.Contains("required: htmlEncode(\"This field is required.\"),", validate);
            Assert.Contains("min: $.validator.format(htmlEncode(\"Please enter a value greater than or equal to {0}.\"))", validate);
            Assert.Contains("message:  '<h1>Please wait...</h1>'", Fetch(browser, "/js/jquery.blockUI.js.aspx", "text/javascript"));
            Assert.Contains("$.fn.selectpicker = Plugin", Fetch(browser, "/js/bootstrap-select.js.aspx", "text/javascript"));
            Assert.Contains("$.timepicker = new Timepicker();", Fetch(browser, "/js/jquery-ui-timepicker-addon.js.aspx", "text/javascript"));
            string datepicker = Fetch(browser, "/js/jquery.ui.datepicker-variable.js.aspx", "text/javascript");
            Assert.Contains("datepicker.regional[ \"variable\" ] = {\r\n\tcloseText: htmlEncode('Done'),", datepicker);
            string multifile = Fetch(browser, "/js/jquery.MultiFile.js.aspx", "text/javascript");
            Assert.Contains("$.fn.MultiFile = function", multifile);
            Assert.Contains("remove: '<img src=\"/images/delete.png\"", multifile);
        }

        [Fact]
        public void ConfigurationTablesScriptHoldsItsDialogs()
        {
            string script = Fetch(site.Admin(), "/js/ConfigTable.js.aspx", "text/javascript");
            foreach (string name in new[] { "MakeConfigtablesArray", "popEditForm", "popAlertQuestion", "popAlertInfo", "popAlertError" })
                Assert.Contains("function " + name + "(", script);
            Assert.Contains("title: \"Confirmation\",", script);
            Assert.Contains("if (form.length && !form.valid()) return;", script); // Ok refuses a form that its own classes (required ...) refuse
            Assert.Contains("\"Cancel\": function () {", script);
        }

        [Fact]
        public void MainMasterScriptHoldsTheDialogsAndTheAgentsNotifications()
        {
            var browser = site.Admin();
            string script = Fetch(browser, "/js/main.master.js.aspx?canconfigure=1&agent=0&uid=1&servers=1&webversion=1.0", "text/javascript");
            foreach (string name in new[] { "StandardDialog", "Standardpopup", "CustomAlert", "CustomConfirmdialog", "CustomConfirm", "getCookie", "notificationsListDisplay" })
                Assert.Contains("function " + name + "(", script);
            Assert.Contains("Upgrade.aspx?action=upgrade&w=1.0&s=", script);
            Assert.DoesNotContain("data.EventReminders.length", script);
            // an agent's: the notifications and reminders of the helpdesk's cache, no upgrade
            string agent = Fetch(browser, "/js/main.master.js.aspx?canconfigure=0&agent=1&uid=1&servers=1&webversion=1.0", "text/javascript");
            Assert.Contains("$.getJSON('/helpdesk/RefreshCache.aspx'", agent);
            Assert.Contains("data.EventReminders.length", agent);
            Assert.DoesNotContain("?action=upgrade", agent);
            // the others' script keeps their session through the heartbeat, which asks for a login
            Assert.Contains("$.get('/helpdesk/SessionHeartbeat.ashx');", script);
            Assert.Equal("1", site.Html(browser, "/helpdesk/SessionHeartbeat.ashx"));
            Assert.Equal(HttpStatusCode.Found, site.Get(site.Browser(), "/helpdesk/SessionHeartbeat.ashx").StatusCode);
        }

        [Fact]
        public void HtmlEditorHoldsItsButtonsAndUploadsPictures()
        {
            string editor = Fetch(site.Admin(), "/cleditor/jquery.cleditor.min.js.aspx?0", "text/javascript");
            Assert.Contains("$.fn.cleditor = function (options) {", editor);
            Assert.Contains("\"bold,Bold,|\" +\r\n            \"italic,Italic,|\" +", editor);
            Assert.Contains("popupContent: \"Paste the code:<br />", editor);
            Assert.Contains("url: '/helpdesk/HelpdeskActions.aspx?action=cleditorimgupload'", editor);
            // the image button's upload: a picture comes back as its data url, another file is refused
            Assert.Equal("<div id=\"image\">dot.png|||data:image/png;base64,iVBORw0KGgo=</div>", Upload("dot.png", new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }));
            Assert.Equal("<div id=\"image\">0</div>", Upload("notes.txt", new byte[] { 0x68, 0x69 }));
        }

        string Upload(string name, byte[] data)
        {
            var form = new MultipartFormDataContent();
            form.Add(new ByteArrayContent(data), "file", name);
            var answer = site.Admin().PostAsync(site.Url("/helpdesk/HelpdeskActions.aspx?action=cleditorimgupload"), form).Result;
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            return answer.Content.ReadAsStringAsync().Result.Trim();
        }

        [Fact]
        public void HelpdeskScriptsAnswerForAgentsAndUsers()
        {
            var browser = site.Admin();
            Assert.Contains("htmlEncode('is already assigned to this ticket')", Fetch(browser, "/js/Tickets.js.aspx?otheragentstates=0&agent=1", "text/javascript"));
            // the ticket page's script: the editing parts for a user with access to the ticket only (one who may not edit it is
            // told that an agent must close it)
            string ticket = Fetch(browser, "/js/ticket.js.aspx?access=1&tid=1", "text/javascript");
            Assert.Contains("Additional agent actions are required before this ticket can be closed.", ticket);
            // its handlers live, outside the code that never runs (if (0) ...): adding a note, the dialogs' posts show the ticket anew
            Assert.StartsWith("// the ticket page", ticket);
            Assert.Contains("$(document).on('click', '#sendnote'", ticket);
            Assert.Contains("'_blank');\r\n    });\r\n\r\n    $(document).on('click', '.editnote'", ticket);
            Assert.Contains("'Edit note', reloadTicket, 'Save');\r\n    });\r\nif (0)", ticket);
            Assert.Contains("'Alter ticket priority', function (data) {", ticket); // the new priority shown at once
            Assert.DoesNotContain("Edit Ticket", Fetch(browser, "/js/ticket.js.aspx?access=0&tid=1", "text/javascript"));
            string client = Fetch(browser, "/js/Client.master.js.aspx", "text/javascript");
            Assert.Contains("unassignedticketsdiv", client);
            // the client master keeps a user's session open every 30 seconds
            Assert.Contains("function refreshcache() {\r\n    if (!document.hidden) {\r\n\r\n                $.get('/helpdesk/SessionHeartbeat.ashx');", client);
            Assert.Contains("\r\nsetInterval(refreshcache, 30000);", client);
        }

        [Fact]
        public void StylesAnswerWithImagesUnderThePathPrefix()
        {
            var browser = site.Admin();
            Assert.Contains("url(\"/images/Windows16.png\")", Fetch(browser, "/css/style.aspx?0", "text/css"));
            Assert.Contains("url(\"/images/loading.gif\")", Fetch(browser, "/css/main.master.css.aspx?webversion=0", "text/css"));
            // one byte-order mark only: a second one would stand in the first rule's selector (#topbar) and spoil it
            Assert.StartsWith("\uFEFF\r\n/*", System.Text.Encoding.UTF8.GetString(site.Get(browser, "/css/main.master.css.aspx?webversion=0").Content.ReadAsByteArrayAsync().Result), System.StringComparison.Ordinal);
            // the helpdesk master's places move down below a custom header
            Assert.DoesNotContain("margin-top: 134px;", Fetch(browser, "/css/helpdesk.master.css.aspx", "text/css"));
            Assert.Contains("margin-top: 134px;", Fetch(browser, "/css/helpdesk.master.css.aspx?customheader=1", "text/css"));
            Assert.Contains(".grtop", Fetch(browser, "/css/Client.master.css.aspx", "text/css"));
            Assert.Contains("url(\"/images/loading.gif\")", Fetch(browser, "/css/NewTicket.css.aspx", "text/css"));
            Assert.Contains("url(\"/images/file.gif\")", Fetch(browser, "/css/Knowledgebase.css.aspx", "text/css"));
            Assert.Contains("url('/images/arrow_refresh.png')", Fetch(browser, "/css/ticket.css.aspx", "text/css"));
        }

        [Fact]
        public void TheStylesheetThePagesLinkHidesTheTablesTemplateRowsAndIdCells()
        {
            var browser = site.Admin();
            // Custom scanning's tables: each one's template row (tr.dummy, which an added row copies) and id cells (th.dummy, td.dummy)
            string page = site.Html(browser, "/Scanning/CustomScanning/Default.aspx");
            Assert.Contains("<tr class=\"dummy\">", page);
            string css = Fetch(browser, WebUtility.HtmlDecode(Regex.Match(page, "<link rel=\"stylesheet\" type=\"text/css\" href=\"(/css/style\\.aspx[^\"]*)\"").Groups[1].Value), "text/css");
            // each selector's display, as the stylesheet's rules (comments left out) give it
            var display = new Dictionary<string, string>();
            foreach (Match rule in Regex.Matches(Regex.Replace(css, @"/\*[\s\S]*?\*/", ""), @"([^{}]+)\{([^}]*)\}"))
                foreach (string selector in rule.Groups[1].Value.Split(','))
                    display[selector.Trim()] = Regex.Match(rule.Groups[2].Value, @"display:\s*([\w-]+)").Groups[1].Value;
            foreach (string hidden in new[] { "tr.dummy", "td.dummy", "th.dummy", "td.nodisplay" })
                Assert.Equal("none", display.TryGetValue(hidden, out string value) ? value : null);
            // the scanning targets page's lists name their columns in a tr.dummy
            Assert.Equal("table-row", display.TryGetValue("#scanningtargets tr.dummy", out string targets) ? targets : null);
        }
    }
}
