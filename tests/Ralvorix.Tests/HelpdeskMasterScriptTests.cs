using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Jint;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk master's script (/js/helpdesk.master.js.aspx) run in Jint on the site's own answers: a jQuery that holds the
    /// handlers the script binds and the elements a click meets, whose $.post asks the running site.</summary>
    [Collection("site")]
    public class HelpdeskMasterScriptTests
    {
        readonly Site site;
        public HelpdeskMasterScriptTests(Site site) { this.site = site; }

        // an element: its data, attributes, text and rows, the form or li it stands in (closest), what it finds; $ hands out the
        // elements named in $.known, else one that takes every call; $(document).on keeps the handlers
        const string JQuery = @"
            function El(sel) { this.sel = sel; this.d = {}; this.rows = []; this.up = {}; this.down = {}; }
            El.prototype = {
                is: function (s) { return this.sel == s; }, data: function (k, v) { if (arguments.length == 1) return this.d[k]; this.d[k] = v; return this; },
                attr: function (k, v) { return arguments.length == 1 ? this.d['@' + k] : this.data('@' + k, v); }, val: function (v) { if (!arguments.length) return this.d.val; this.d.val = v; return this; }, empty: function () { this.rows = []; return this; },
                html: function (t) { this.t = t; return this; }, text: function (t) { this.t = t; return this; }, appendTo: function (e) { e.rows.push(this); return this; },
                closest: function (s) { return this.up[s] || none; }, find: function (s) { return this.down[s] || none; }, each: function () { return this; },
                remove: function () { this.removed = true; }, on: function (events, sel, fn) { handlers.push({ events: events, sel: sel, fn: fn }); return this; },
                ready: function () { return this; }
            };
            var window = this, handlers = [], posted = [], none = new El('none'), $ = function (s) { return s instanceof El ? s : /^</.test(s) ? new El(s) : $.known[s] || none; };
            $.known = {}; $.each = function (a, fn) { for (var i = 0; i < a.length; i++) fn(i, a[i]); }; $.parseJSON = JSON.parse;
            $.inArray = function (v, a) { return a.indexOf(v); }; $.grep = function (a, fn) { return a.filter(fn); };
            $.post = function (url, data, fn) {
                if (typeof data == 'function') { fn = data; data = {}; }
                var body = Object.keys(data).map(function (k) { return k + '=' + encodeURIComponent(data[k]); }).join('&');
                posted.push(url + (body ? ' ' + body : ''));
                var answer = site(url, body);
                if (fn) fn(answer);
                return { abort: function () {} };
            };
            function handler(events, sel) { return handlers.filter(function (h) { return h.events == events && h.sel.split(', ').indexOf(sel) != -1; })[0].fn; }
            function click(el) { handler('click', el.sel).call(el, { preventDefault: function () {} }); }";

        /// <summary>The script as the browser gets it (at path), with $.post answered by the site in this browser's session.</summary>
        Engine Script(HttpClient browser, string path = "/js/helpdesk.master.js.aspx")
        {
            var js = new Engine();
            js.SetValue("site", new Func<string, string, string>((url, body) => browser.PostAsync(site.Url(url.StartsWith("/") ? url : "/helpdesk/" + url),
                new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded")).Result.Content.ReadAsStringAsync().Result));
            js.Execute(JQuery);
            js.SetValue("document", js.Evaluate("new El('document')"));
            js.Execute(site.Html(browser, path));
            return js;
        }

        [Fact]
        public void AnOpenedTicketsCloseIconClosesItsTabForTheSession() => TicketPageStateTests.AsAgent(site, "Tab one", (browser, first, script) =>
        {
            long second = TicketPageStateTests.NewTicket(site, "Tab two");
            site.Html(browser, "/helpdesk/ticket.aspx?tid=" + first);
            site.Html(browser, "/helpdesk/ticket.aspx?tid=" + second);
            string x = "<a class=\"closetab\" rel=\"close tab\" href=\"#\" data-id=\"";
            Assert.Contains(x + first + "\">", site.Html(browser, "/helpdesk/Tickets.aspx"));

            var js = Script(browser);
            js.Execute("var tab = new El('li'), icon = new El('.closetab'); icon.up.li = tab; icon.data('id', " + first + "); click(icon);");
            Assert.Equal("/helpdesk/HelpdeskActions2.aspx?action=closetab&type=1&id=" + first, js.Evaluate("posted.join('|')").ToString());
            Assert.True(js.Evaluate("tab.removed").AsBoolean());
            string list = site.Html(browser, "/helpdesk/Tickets.aspx"); // the page drawn again: that tab only is gone
            Assert.DoesNotContain(x + first + "\">", list);
            Assert.Contains(x + second + "\">", list);
        });

        [Fact]
        public void ThePickersPageFromTheFirstToTheLastPageFound()
        {
            var browser = site.Admin();
            for (int i = 1; i <= 16; i++) site.Execute("INSERT INTO htblusers (name, email) VALUES ('Paged Picker " + i.ToString("00") + "', 'paged" + i + "@example.test')");
            try
            {
                var js = Script(browser);
                // Change user's list before any search, the search box holding 'Paged Picker': 16 users, two pages of 15
                js.Execute("var form = new El('form'), dl = new El('#selectthclient'), next = new El('#nextpa'), prev = new El('#prepa'), box = new El('#txtsearchclient');" +
                    "dl.up.form = next.up.form = prev.up.form = form; form.down['#selectthclient, dl#selectagent'] = dl; box.d.val = 'Paged Picker'; $.known['#txtsearchclient'] = box;");
                string Click(string button) => js.Evaluate("posted = []; click(" + button + "); posted.join('|') + ' ' + dl.rows.length").ToString();
                Assert.Equal(" 0", Click("prev"));
                Assert.Equal("/helpdesk/HelpdeskActions.aspx?action=getclients s=Paged%20Picker&page=1&length=15 15", Click("next"));
                Assert.Equal("/helpdesk/HelpdeskActions.aspx?action=getclients s=Paged%20Picker&page=2&length=15 1", Click("next"));
                Assert.Equal(" 1", Click("next")); // the last page stays listed
                Assert.Equal("/helpdesk/HelpdeskActions.aspx?action=getclients s=Paged%20Picker&page=1&length=15 15", Click("prev"));
                Assert.Equal(" 15", Click("prev"));
            }
            finally
            {
                site.Execute("DELETE FROM htblusers WHERE name LIKE 'Paged Picker %'");
            }
        }

        [Fact]
        public void HelpdeskSetupsUserPickerKeepsThePicksOfEachPage()
        {
            var browser = site.Admin();
            for (int i = 1; i <= 16; i++) site.Execute("INSERT INTO htblusers (name, email) VALUES ('Setup Picker " + i.ToString("00") + "', 'setup" + i + "@example.test')");
            try
            {
                // an SLA's Add user (Helpdesk setup, under /configuration/) opens New ticket's picker, which the page's link to this script lists and picks
                string path = WebUtility.HtmlDecode(Regex.Match(site.Html(browser, "/configuration/HelpdeskSetup/Default.aspx"), "src=\"(/js/helpdesk\\.master\\.js\\.aspx[^\"]*)\"").Groups[1].Value);
                Assert.NotEqual("", path);
                var js = Script(browser, path);
                js.Execute("var form = new El('form'), dl = new El('#selectthclient'), next = new El('#nextpa'), box = new El('#txtsearchclient'), ids = new El('#clientid'), picked = [];" +
                    "dl.up.form = next.up.form = form; form.down['#selectthclient, dl#selectagent'] = dl; form.down['#clientid, #clients'] = ids; box.d.val = 'Setup Picker'; $.known['#txtsearchclient'] = box;" +
                    "function pick() { var dd = dl.rows[0]; dd.up.form = form; picked.push(dd.attr('data-id')); handler('click', '#selectthclient dd').call(dd); }" +
                    "click(next); pick(); click(next); pick();");
                Assert.StartsWith("/helpdesk/HelpdeskActions.aspx?action=getclients s=Setup%20Picker&page=1", js.Evaluate("posted[0]").ToString());
                Assert.Equal(js.Evaluate("picked.join(',')").ToString(), js.Evaluate("ids.val()").ToString()); // page 1's pick and page 2's
                Assert.Equal(2, js.Evaluate("picked.length").AsNumber());
            }
            finally
            {
                site.Execute("DELETE FROM htblusers WHERE name LIKE 'Setup Picker %'");
            }
        }

        [Fact]
        public void TheAssetDialogShowsItsTotal() => TicketPageStateTests.AsAgent(site, "Asset total", (browser, tid, script) =>
        {
            var js = Script(browser);
            // the ticket page's (and New ticket's, the tickets list's) Add asset: its list of all assets is filled as it opens
            js.Execute("var form = new El('form'), dl = new El('#selectagent'), totals = new El('#assetfrmtotals'); dl.up.form = form; form.down['#assetfrmtotals'] = totals; pickList(dl, 1);");
            Assert.Equal("Total: " + site.Scalar("SELECT COUNT(*) FROM tblAssets WHERE Domain LIKE '%' OR AssetName LIKE '%'"), js.Evaluate("totals.t").ToString());
        });
    }
}
