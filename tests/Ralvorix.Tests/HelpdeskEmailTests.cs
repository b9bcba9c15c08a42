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
    /// <summary>The helpdesk e-mail configuration /configuration/HelpdeskEmail/Default.aspx (in ~/configuration/Config.master)
    /// and its actions HelpdeskEmailActions.aspx (GARTATRO.CF.HelpdeskEmailActions), on the running site. No mail is sent:
    /// the mailbox added points at 127.0.0.1.</summary>
    [Collection("site")]
    public class HelpdeskEmailTests
    {
        const string Page = "/configuration/HelpdeskEmail/Default.aspx";
        const string Actions = "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx";
        readonly Site site;
        public HelpdeskEmailTests(Site site) { this.site = site; }

        HttpClient Admin()
        {
            site.Execute("UPDATE tsysconfig SET Firstrun = 0");
            site.Execute("DELETE FROM htblemailaccounts");
            site.Execute("UPDATE htblemailsetup SET emailprefix = '', footer = ''");
            var browser = site.Browser();
            string login = site.Get(browser, "/login.aspx").Content.ReadAsStringAsync().Result;
            var answer = site.PostBack(browser, "/login.aspx", login, new Dictionary<string, string> { ["NameTextBox"] = "", ["defaultuser"] = "Built-in Admin" });
            Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
            return browser;
        }

        string Show(HttpClient browser)
        {
            var page = site.Get(browser, Page);
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            return page.Content.ReadAsStringAsync().Result;
        }

        // one setting, as the page's script posts it (a text field: its value in JSON; the footer: url-encoded)
        string Save(HttpClient browser, string field, string value) =>
            browser.PostAsync(site.Url(Actions + "?action=editsetting"), new FormUrlEncodedContent(new Dictionary<string, string> { ["field"] = field, ["value"] = value, ["type"] = "1" }))
                .Result.Content.ReadAsStringAsync().Result;

        // the add form as the actions serve it, posted back with a mailbox on this machine
        string AddAccount(HttpClient browser, string address)
        {
            string form = site.Get(browser, Actions + "?action=addemailaccount").Content.ReadAsStringAsync().Result;
            Assert.Contains("id=\"addemailaccountfrm\"", form);
            return site.PostBack(browser, Actions + "?action=addemailaccount", form, new Dictionary<string, string>
            {
                ["displayname"] = "Service desk", ["address"] = address, ["protocol"] = "2", ["mailserver"] = "127.0.0.1", ["serverport"] = "1143", ["ssl"] = "0",
                ["inboxfolders"] = "INBOX", ["archivefolder"] = "Archive", ["ignoredfolder"] = "Ignored",
                ["protocol2"] = "1", ["SMTPserver"] = "127.0.0.1", ["SMTPport"] = "1025", ["ssl2"] = "0", ["authentication2"] = "on", ["username2"] = "desk", ["password2"] = "secret",
            }).Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void AdminChangesTheEmailSettingsAndThePageShowsThem()
        {
            var browser = Admin();
            string html = Show(browser);
            Assert.Contains("id=\"hdemail\">E-mail Settings</a>", html); // the configuration menu of Config.master
            Assert.Contains("id=\"emailprefix\" name=\"emailprefix\" class=\"stylish\" value=\"\"", html);
            Assert.Contains("id=\"timeout\" name=\"timeout\" class=\"stylish\" style=\"width: 50px;\" value=\"100\"", html);

            Assert.Contains("\"Error\":false", Save(browser, "emailprefix", "{\"emailprefix\":\" Desk \"}"));
            Assert.Contains("\"Error\":false", Save(browser, "footer", WebUtility.UrlEncode("<b>Your desk</b><script>alert(1)</script>")));
            Assert.Equal("Desk", site.Scalar("SELECT emailprefix FROM htblemailsetup"));
            Assert.Equal("<b>Your desk</b>", site.Scalar("SELECT footer FROM htblemailsetup"));
            Assert.Equal("Desk", site.Scalar("SELECT NewValue FROM tblConfigLog WHERE Description = 'Altered ''E-mail prefix'' textbox. (E-mail settings)' ORDER BY ConfigLogID DESC"));

            Assert.Contains("\"Error\":false", AddAccount(browser, "desk@example.test"));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblemailaccounts WHERE address = 'desk@example.test' AND incomingmailserver = '127.0.0.1' AND serverport = 1143 AND smtpserver = '127.0.0.1' AND smtpport = 1025 AND [default] = 1"));
            string password = (string)site.Scalar("SELECT passwordoutgoing FROM htblemailaccounts");
            Assert.NotEqual("", password);
            Assert.NotEqual("secret", password); // stored encrypted

            html = Show(browser);
            Assert.Contains("value=\"Desk\"", html);
            Assert.Contains("var emailprefix = 'Desk';", html);
            Assert.Contains("contenteditable=\"true\" style=\"border: solid 1px #ccc; min-height: 60px; padding: 5px;\"><b>Your desk</b></div>", html);
            Assert.Contains("<td axis=\"displayname\">Service desk</td>", html);
            Assert.Contains(">Service desk</option>", html);
        }

        // Incoming mail's Add filter (a.addfilter data-type) had no script: it now stores an empty filter and adds its row, whose field and link save and delete it
        [Fact]
        public void AddFilterStoresAFilterThatItsRowSavesAndDeletes()
        {
            var browser = Admin();
            site.Execute("DELETE FROM htblemailfilters");
            string html = Show(browser);
            Assert.Contains("<a class=\"btn addfilter\" data-type=\"3\"", html);
            Assert.Contains("$.post(actions + 'addfilter', { type: $(this).data('type') }", html);
            Assert.Contains("$(document).on('change', 'td.filterField input.filter', function () { $.post(actions + 'editfilter', { id: $(this).closest('tr').data('id'), filter: JSON.stringify({ filter: $(this).val() }) }", html);
            Assert.Contains("$.post(actions + 'deletefilter', { id: row.data('id') }", html);

            string Post(string action, Dictionary<string, string> fields) =>
                browser.PostAsync(site.Url(Actions + "?action=" + action), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;
            string added = Post("addfilter", new Dictionary<string, string> { ["type"] = "3" });
            string id = site.Scalar("SELECT MAX(filterid) FROM htblemailfilters WHERE type = 3").ToString();
            Assert.Contains("\"AddedRows\":[[\"" + id + "\"]]", added);
            Assert.Contains("\"Error\":false", Post("editfilter", new Dictionary<string, string> { ["id"] = id, ["filter"] = "{\"filter\":\"unsubscribe\"}" }));
            Assert.Contains("<tr data-id=\"" + id + "\">\r\n                            <td class=\"filterField\"><input style=\"margin-left: 30px; width: 250px;\" type=\"text\" value=\"unsubscribe\" class=\"filter stylish\">", Show(browser));
            Assert.Contains("[\"ok\"]", Post("deletefilter", new Dictionary<string, string> { ["id"] = id }));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblemailfilters"));
        }

        // jQuery as far as the page's scripts call it on the tables' rows: order holds the rows ({ id, boxes }) of the table at hand, a row's
        // element is { r, link }; handlers are kept by selector, event and delegate; posts go to the site, their answers to the callback
        const string JQuery = @"var handlers = {}, posts = [], alerts = [], cells = {}, later = 0, tables = null, order = [], document = 'document';
function alert(m) { alerts.push(m); } function setTimeout() { later++; } function MakeConfigtablesArray(s, a, o) { tables = [s, a, o]; }
function row(r) {
    var b = r && r.boxes || {};
    return { length: r ? 1 : 0, r: r, text: function () { return r.id; }, closest: function () { return row(r); }, children: function () { return row(r); },
        prev: function () { return row(order[order.indexOf(r) - 1]); }, next: function () { return row(order[order.indexOf(r) + 1]); },
        insertBefore: function (o) { order.splice(order.indexOf(r), 1); order.splice(order.indexOf(o.r), 0, r); },
        insertAfter: function (o) { order.splice(order.indexOf(r), 1); order.splice(order.indexOf(o.r) + 1, 0, r); },
        find: function (s) { return { val: function () { return b[s]; }, prop: function () { return b[s]; },
            html: function (h) { cells[s] = h; }, empty: function () { cells[s] = ''; }, text: function (t) { cells[s] = t; } }; } };
}
function $(x) {
    if (typeof x == 'function') return x();
    if (typeof x != 'string') { var e = row(x.r); e.hasClass = function (c) { return x.link == c; }; return e; }
    if (x == '<div/>') return { text: function (t) { return { html: function () { return t; } }; }, html: function (h) { return { text: function () { return h; } }; } };
    var w = { on: function (e, s, f) { handlers[x + ' ' + e + ' ' + s] = f; return w; },
        map: function (f) { var a = order.map(function (r) { return f.call({ r: r }); }); return { get: function () { return a; } }; },
        filter: function (f) { var m = order.filter(function (r) { return f.call({ r: r }); });
            return { parent: function () { return { each: function (g) { m.forEach(function (r) { g.call({ r: r }); }); } }; } }; } };
    ['change', 'click', 'blur'].forEach(function (e) { w[e] = function (f) { handlers[x + ' ' + e] = f; return w; }; });
    return w;
}
$.post = function (url, data, cb) {
    if (typeof data == 'function') { cb = data; data = {}; }
    posts.push(url);
    cb(post(url, Object.keys(data).map(function (k) { return encodeURIComponent(k) + '=' + encodeURIComponent(data[k]); }).join('&')));
};
$.each = function (a, f) { for (var i = 0; i < a.length; i++) f.call(a[i], i, a[i]); };";

        /// <summary>One of the page's scripts (the one holding the text given) run in Jint on the rows given (JSON), its posts sent by the session.</summary>
        Jint.Engine Run(HttpClient browser, string holding, string rows)
        {
            var js = new Jint.Engine();
            js.SetValue("post", new Func<string, string, string>((url, body) => browser.PostAsync(site.Url("/configuration/HelpdeskEmail/" + url),
                new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded")).Result.Content.ReadAsStringAsync().Result));
            js.Execute(JQuery + "\norder = " + rows + ";");
            js.Execute(Regex.Match(Show(browser), "<script type=\"text/javascript\">((?:(?!</script>)[\\s\\S])*?" + Regex.Escape(holding) + "(?:(?!</script>)[\\s\\S])*)</script>").Groups[1].Value);
            return js;
        }

        // the rules', templates' and auto-close rules' rows did nothing: the page binds its four tables with MakeConfigtablesArray, whose
        // checkbox (CHK<table id>) and delete link (its rel) post with the row's axis cells
        [Fact]
        public void TheTablesAreBoundAsConfigurationTablesWhoseBoxesAndDeleteLinksPost()
        {
            var browser = Admin();
            site.Execute("INSERT INTO htblspecialrules (name, description, sortorder, stopdispatching, enabled) VALUES ('Bound95', 'Mails', 95, 0, 1)");
            string id = site.Scalar("SELECT ruleid FROM htblspecialrules WHERE name = 'Bound95'").ToString();
            var js = Run(browser, "var emailprefix", "[]");
            Assert.Equal("table.configtable,HelpdeskEmailActions.aspx", js.Evaluate("tables.slice(0, 2).join()").ToString());
            string html = Show(browser);
            foreach (string table in new[] { "emailaccounts", "tbltemplates", "tbldispatching", "tblautomaticclose" }) Assert.Contains("<table id=\"" + table + "\" class=\"configtable\"", html);
            string Post(string query) => browser.PostAsync(site.Url(Actions + "?action=" + query), new StringContent("")).Result.Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", Post("CHKtbldispatching&ruleid=" + id + "&name=Bound95&description=Mails&enabled=0"));
            Assert.Equal(false, site.Scalar("SELECT enabled FROM htblspecialrules WHERE ruleid = " + id));
            Assert.Contains("\"Error\":false", Post("deleterule&ruleid=" + id + "&name=Bound95&description=Mails"));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblspecialrules WHERE ruleid = " + id));
        }

        // a rule's arrows posted nothing: up swaps it with the rule above (dispatchingsort), which the page then lists first; the first rule's up posts nothing
        [Fact]
        public void ARulesArrowMovesItUpAndTheFirstRuleMovesNoFurther()
        {
            var browser = Admin();
            site.Execute("INSERT INTO htblspecialrules (name, description, sortorder, stopdispatching, enabled) VALUES ('First95', '', 901, 0, 1), ('Second95', '', 902, 0, 1)");
            try
            {
                var ids = Regex.Matches(Show(browser), "axis=\"ruleid\">(\\d+)</td>");
                var js = Run(browser, "dispatchingsort", "[" + string.Join(",", ids.Cast<Match>().Select(m => "{ id: '" + m.Groups[1].Value + "' }")) + "]");
                js.Execute("handlers['#tbldispatching click a.up, a.down'].call({ r: order[order.length - 1], link: 'up' });");
                Assert.Equal("HelpdeskEmailActions.aspx?action=dispatchingsort", js.Evaluate("posts.join()").ToString());
                string html = Show(browser);
                Assert.True(html.IndexOf(">Second95</td>") < html.IndexOf(">First95</td>"));
                js.Execute("handlers['#tbldispatching click a.up, a.down'].call({ r: order[0], link: 'up' });");
                Assert.Equal("1", js.Evaluate("posts.length").ToString());
            }
            finally { site.Execute("DELETE FROM htblspecialrules WHERE name LIKE '%95'"); }
        }

        // an auto-close rule's boxes posted nothing: a change posts its row (autoclosechange); a time that is no number is refused and shown
        [Fact]
        public void AnAutoCloseRulesBoxesSaveItsRowAndATimeThatIsNoNumberIsRefused()
        {
            var browser = Admin();
            site.Execute("INSERT INTO htblautomaticclose (time1, time2, time3, day1, day2, day3, mail1, mail2) VALUES (14, 7, 1, 1, 1, 1, 0, 0)");
            string id = site.Scalar("SELECT MAX(autocloseid) FROM htblautomaticclose").ToString();
            site.Execute("INSERT INTO htblautomaticcloseticketstates VALUES (" + id + ", 2); INSERT INTO htblautomaticclosetickettypes VALUES (" + id + ", 1)");
            try
            {
                string Change(string time1) => // the first time's box typed in, then left
                    "order[0].boxes['.actime1'] = '" + time1 + "'; handlers['#tblautomaticclose tbody change input, select'].call({ r: order[0] });";
                var js = Run(browser, "autoclosechange", "[{ id: '" + id + "', boxes: { '.acday1': '0', '.actime2': '7', '.acday2': '1', '.actime3': '1', '.acday3': '1', '.acmail1': true, '.acmail2': false } }]");
                js.Execute(Change("abc"));
                Assert.Equal("Input string was not in a correct format.", js.Evaluate("alerts.join()").ToString());
                Assert.Equal(14, site.Scalar("SELECT time1 FROM htblautomaticclose WHERE autocloseid = " + id));
                js.Execute(Change("12"));
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblautomaticclose WHERE autocloseid = " + id + " AND time1 = 12 AND day1 = 0 AND mail1 = 1 AND mail2 = 0"));
            }
            finally { site.Execute("DELETE FROM htblautomaticcloseticketstates WHERE autocloseid = " + id + "; DELETE FROM htblautomaticclosetickettypes WHERE autocloseid = " + id + "; DELETE FROM htblautomaticclose WHERE autocloseid = " + id); }
        }

        // an account's Incoming, Outgoing and Last check spun for ever: testemailaccounts fills them (an error, or a spinner asked again while not tried)
        [Fact]
        public void AnAccountsStatesFillItsIncomingOutgoingAndLastCheck()
        {
            var browser = Admin();
            Assert.Contains("\"Error\":false", AddAccount(browser, "states95@example.test"));
            string id = site.Scalar("SELECT accountid FROM htblemailaccounts").ToString();
            site.Execute("UPDATE tsysASServers SET mailserver = 1; UPDATE htblemailaccounts SET lasttried = '2026-12-01 10:00:00', errorincoming = 6, erroroutgoing = 0");
            try
            {
                var js = Run(browser, "testemailaccounts", "[{ id: '" + id + "' }]");
                Assert.Contains("&nbsp;Login error.</span>", js.Evaluate("cells['td:nth-child(4)']").ToString());
                Assert.Contains("images/tick.png", js.Evaluate("cells['td:nth-child(5)']").ToString());
                Assert.Equal("12/01/2026 10:00:00", js.Evaluate("cells['td:nth-child(6)']").ToString());
                Assert.Equal("0", js.Evaluate("later").ToString());
                site.Execute("UPDATE htblemailaccounts SET lasttried = NULL, errorincoming = 0");
                js = Run(browser, "testemailaccounts", "[{ id: '" + id + "' }]");
                Assert.Contains("img/spinnerSmall.gif", js.Evaluate("cells['td:nth-child(6)']").ToString());
                Assert.Equal("1", js.Evaluate("later").ToString());
            }
            finally { site.Execute("UPDATE tsysASServers SET mailserver = 0; UPDATE htblemailaccounts SET lasttried = NULL, errorincoming = 0"); }
        }

        [Fact]
        public void ActionsRefuseASecondAccountOfAnAddressAndASettingThatIsNoColumnName()
        {
            var browser = Admin();
            Assert.Contains("\"Error\":false", AddAccount(browser, "desk@example.test"));
            string answer = AddAccount(browser, "DESK@example.test");
            Assert.Contains("\"Error\":true", answer);
            Assert.Contains("already in use by another E-mail account.", answer);
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblemailaccounts"));

            answer = Save(browser, "emailprefix='x',timeout", "{\"timeout\":\"1\"}");
            Assert.Contains("\"Emsg\":\"Invalid setting.\"", answer);
            Assert.Equal(100, site.Scalar("SELECT timeout FROM htblemailsetup"));
        }
    }
}
