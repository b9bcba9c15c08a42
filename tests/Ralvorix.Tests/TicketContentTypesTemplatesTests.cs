using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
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

        // jQuery as far as ConfigTable.js's select handler and popEditForm call it, on plain objects (a select: title, value, its row: its table's
        // id and axis cells; the dialog's form: window.form, its buttons kept in window.buttons); $.post hands the fields to post(url, body),
        // which the site answers ("status|text"); a dialog's html is logged
        const string JQuery = @"var log = [], handlers = [], window = this, document = {};
function W(els) {
    var w = { length: els.length };
    w.each = function (f) { els.forEach(function (e, i) { f.call(e, i, e); }); return w; };
    w.on = function (ev, sel, f) { handlers.push({ ev: ev, f: f }); return w; };
    w.closest = function () { return W([els[0].row]); };
    w.children = function () { return W(els[0].cells); };
    w.not = function () { return w; };
    w.attr = function (n) { return els[0][n]; };
    w.val = function () { return els[0].value; };
    w.text = function () { return els[0].text; };
    w.html = function (h) { log.push(h); return w; };
    w.dialog = function (o) { if (o && o.buttons) window.buttons = o.buttons; return w; };
    w.load = function () { return w; };
    w.find = function () { return window.form; };
    return w;
}
var $ = function (x) { return W(typeof x == 'object' ? [x] : []); };
$.trim = function (s) { return String(s).trim(); }; $.parseJSON = JSON.parse;
$.Event = function () { return { isDefaultPrevented: function () { return false; } }; };
$.post = function (url, data, cb) {
    var answer = post(url, typeof data == 'string' ? data : Object.keys(data).map(function (k) { return encodeURIComponent(k) + '=' + encodeURIComponent(data[k]); }).join('&')).split('|');
    var text = answer.slice(1).join('|'), failed = +answer[0] >= 400;
    if (!failed && cb) cb(text);
    return { fail: function (f) { if (failed) f({ responseText: text }); } };
};";

        [Fact]
        public void ATypesSelectsSaveItsOptionsAndAChainOfShownTypesIsRefused()
        {
            var browser = site.Admin();
            Assert.Contains("\"Error\":false", Post(browser, "addtickettype", new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["typename"] = "Spare95", ["icon"] = "blank.png",
                ["defteam"] = "1", ["defagent"] = "0", ["defnotetype"] = "1", ["initialdescription"] = "2", ["extraticketoptions"] = "1", ["chksm"] = Site.Checksum("Spare95") }));
            long spare = (long)site.Scalar("SELECT tickettypeid FROM htbltickettypes WHERE typename = 'Spare95'");
            var js = new Jint.Engine();
            js.SetValue("post", new Func<string, string, string>((url, body) => {
                var answer = browser.PostAsync(site.Url(url), new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded")).Result;
                return (int)answer.StatusCode + "|" + answer.Content.ReadAsStringAsync().Result;
            }));
            js.Execute(JQuery);
            js.Execute(site.Html(browser, "/js/ConfigTable.js"));
            js.Execute("MakeConfigtablesArray('#typesandtemplates', '" + Actions + "');");
            // General's row as the page draws it: each select (title, options), changed as a user picks its last option (shown as: Spare95)
            string Row(long id) => Regex.Match(site.Html(browser, "/configuration/TicketContent/Default.aspx"), "<td class=\"dummy lock\" axis=\"tickettypeid\">" + id + "</td>[\\s\\S]*?</tr>").Value;
            void Pick(long id, string name, string title, string value) => js.Execute("handlers.forEach(function (h) { if (h.ev == 'change') h.f.call({ type: 'select-one', title: '" + title +
                "', value: '" + value + "', row: { id: 'tbltickettypes', cells: [{ axis: 'tickettypeid', text: '" + id + "' }, { axis: 'typename', text: '" + name + "' }] } }); });");
            var chosen = new Dictionary<string, string>();
            try
            {
                foreach (Match select in Regex.Matches(Row(1), "<select title=\"(\\w+)\">(.*?)</select>"))
                {
                    var values = Regex.Matches(select.Groups[2].Value, "<option value=\"([^\"]*)\"");
                    chosen[select.Groups[1].Value] = select.Groups[1].Value == "showdifferenttype" ? spare.ToString() : values[values.Count - 1].Groups[1].Value;
                    Pick(1, "General", select.Groups[1].Value, chosen[select.Groups[1].Value]);
                }
                Assert.Equal("defagent icon agentteam defnotetype initialdescription extraticketoptions showdifferenttype", string.Join(" ", chosen.Keys));
                Assert.Equal("", js.Evaluate("log.join()").ToString()); // each answer taken, "ok" as well as JSON
                string row = Row(1);
                foreach (var pick in chosen) // after a reload (the agent "None selected...": no agent stored)
                    if (pick.Value != "0") Assert.Matches("<select title=\"" + pick.Key + "\">(?:(?!</select>).)*<option value=\"" + Regex.Escape(pick.Value) + "\" selected=\"selected\">", row);

                // Spare95 shown as General, which is shown as Spare95: refused with an error status, its message shown
                Pick(spare, "Spare95", "showdifferenttype", "1");
                Assert.Equal("<img src='/images/error.png' alt='' /> <b>General</b> shows a different type to users.", js.Evaluate("log.join()").ToString());
                Assert.Equal(DBNull.Value, site.Scalar("SELECT replacementid FROM htbltickettypes WHERE tickettypeid = " + spare));
            }
            finally
            {
                foreach (var original in new Dictionary<string, string> { ["showdifferenttype"] = "0", ["defagent"] = "0", ["icon"] = "blank.png", ["agentteam"] = "1", ["defnotetype"] = "1",
                    ["initialdescription"] = "2", ["extraticketoptions"] = "1" })
                    Pick(1, "General", original.Key, original.Value);
                Post(browser, "deltickettype&id=" + spare, new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["newid"] = "1" });
            }
        }

        [Fact]
        public void ATypesDeleteDialogShowsTheRefusalWhileNoReplacementIsPickedAndStays()
        {
            var browser = site.Admin();
            Assert.Contains("\"Error\":false", Post(browser, "addtickettype", new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["typename"] = "Spare99", ["icon"] = "blank.png",
                ["defteam"] = "1", ["defagent"] = "0", ["defnotetype"] = "1", ["initialdescription"] = "2", ["extraticketoptions"] = "1", ["chksm"] = Site.Checksum("Spare99") }));
            long spare = (long)site.Scalar("SELECT tickettypeid FROM htbltickettypes WHERE typename = 'Spare99'");
            var js = new Jint.Engine();
            js.SetValue("post", new Func<string, string, string>((url, body) => { // the form's action is relative to the dialog's page
                var answer = browser.PostAsync(site.Url(url.StartsWith("/") ? url : "/configuration/TicketContent/" + url), new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded")).Result;
                return (int)answer.StatusCode + "|" + answer.Content.ReadAsStringAsync().Result;
            }));
            js.Execute(JQuery);
            js.Execute(site.Html(browser, "/js/ConfigTable.js"));
            // the row's delete link (a.AddForm) opens its dialog in popEditForm; its form as served, no replacement row clicked (newid empty), Ok
            string url = Actions + "?action=deltickettype&id=" + spare, form = site.Html(browser, url);
            string Fields(string newid) => string.Join("&", Regex.Matches(form, "<input type=\"hidden\" name=\"(\\w+)\"[^>]*value=\"([^\"]*)\"").Cast<Match>()
                .Select(m => m.Groups[1].Value + "=" + Uri.EscapeDataString(m.Groups[2].Value)).Concat(new[] { "newid=" + newid }));
            js.Execute("var answers = []; window.form = { length: 1, valid: function () { return true; }, triggerHandler: function () {}, serialize: function () { return '" + Fields("") + "'; }," +
                " attr: function (n) { return n == 'action' ? '" + WebUtility.HtmlDecode(Regex.Match(form, "<form[^>]* action=\"([^\"]*)\"").Groups[1].Value) + "' : undefined; } };" +
                "popEditForm('" + url + "', 'Delete ticket type', function (data) { answers.push(data); }); log = []; buttons.Ok();");
            Assert.Contains("<img src='/images/error.png' alt='' /> ", js.Evaluate("log.join()").ToString());
            Assert.Contains("Input string was not in a correct format.", js.Evaluate("log.join()").ToString()); // the error page's text
            Assert.Equal("0", js.Evaluate("answers.length").ToString()); // the dialog stays
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htbltickettypes WHERE tickettypeid = " + spare));
            // General clicked in the same dialog, Ok: deleted
            js.Execute("window.form.serialize = function () { return '" + Fields("1") + "'; }; buttons.Ok();");
            Assert.Contains("\"Error\":false", js.Evaluate("answers.join()").ToString());
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htbltickettypes WHERE tickettypeid = " + spare));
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
