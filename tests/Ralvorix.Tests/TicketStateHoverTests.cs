using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>A ticket's live refresh shows the state and team set in another session, Set personal tells of
    /// it only the other sessions, and a row of the tickets list shows on hover the note that Helpdesk setup's "Show on ticket hover"
    /// names (getdescription), asked once. The served scripts (ticket.js with the ticket page's head, Tickets.js) run in Jint against a
    /// small jQuery stand-in that logs what they draw, their posts going to the site through the session's browser.</summary>
    [Collection("site")]
    public class TicketStateHoverTests
    {
        readonly Site site;
        public TicketStateHoverTests(Site site) { this.site = site; }

        // jQuery as far as the scripts call it: each $(...) logs its calls, keeps what attr and data set, and binds its handlers by event
        // and selector; $.post hands the form to post(url, body), which the test answers from the site
        internal const string JQuery = @"var log = [], handlers = {}, stores = {}, alerts = [], asked = [], none = { '#edittickfrm': 1 };
function q(sel) {
    var store = stores[sel] = stores[sel] || {};
    var p = new Proxy(function () {}, { get: function (t, k) {
        if (k === 'length') return none[sel] ? 0 : 1;
        if (k === '__sel') return sel;
        if (k === 'toString' || k === 'valueOf') return function () { return ''; };
        if (typeof k !== 'string') return undefined;
        if (k === 'on') return function (ev, s, fn) { handlers[ev + ' ' + s] = fn; return p; };
        return function (a, b) {
            log.push(sel + '.' + k + '(' + Array.prototype.slice.call(arguments).join(', ') + ')');
            if ((k === 'attr' || k === 'data') && arguments.length == 1) return store[k + a];
            if ((k === 'attr' || k === 'data') && arguments.length == 2) store[k + a] = b;
            return p;
        };
    } });
    return p;
}
var $ = function (s) { return s && s.__sel ? s : q(typeof s === 'string' ? s : 'document'); };
$.post = function (url, data, cb) {
    if (typeof data === 'function') { cb = data; data = {}; }
    var answer = post(url, Object.keys(data).map(function (k) { return encodeURIComponent(k) + '=' + encodeURIComponent(data[k]); }).join('&'));
    if (cb) cb(answer);
};
$.parseJSON = JSON.parse; $.trim = function (s) { return String(s).trim(); };
$.each = function (a, f) { for (var i = 0; i < a.length; i++) f.call(a[i], i, a[i]); };
$.map = function (a, f) { var r = []; for (var i = 0; i < a.length; i++) { var v = f(a[i], i); if (v != null) r.push(v); } return r; };
var window = this, document = {}, location = {}, setInterval = function () {};
function htmlEncode(s) { return String(s).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/""/g, '&quot;'); }
function CustomAlert(m) { alerts.push(m); }
function CustomConfirmdialog(m, f) { asked.push(m); f(true); }
";

        /// <summary>A page's scripts run for a session: the stand-in, then the given scripts in order.</summary>
        Jint.Engine Run(HttpClient browser, params string[] scripts)
        {
            var js = new Jint.Engine();
            js.SetValue("post", new Func<string, string, string>((url, body) => browser.PostAsync(site.Url(url),
                new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded")).Result.Content.ReadAsStringAsync().Result));
            js.Execute(JQuery);
            foreach (string s in scripts) js.Execute(s);
            return js;
        }

        /// <summary>The ticket page of a session: its head's script (the ticket's id, the user's rights, Isetpersonal), then ticket.js.</summary>
        Jint.Engine TicketPage(HttpClient browser, long tid, string script) =>
            Run(browser, Regex.Match(site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid), "<script type=\"text/javascript\">([^<]*var Isetpersonal[^<]*)</script>").Groups[1].Value, script);

        /// <summary>Another session of the agent, on the same ticket.</summary>
        HttpClient Other()
        {
            var browser = site.Admin();
            browser.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) Chrome/120.0"); // the states' styles read it
            return browser;
        }

        static string Log(Jint.Engine js) => js.Evaluate("log.join('\\n')").ToString();

        [Fact]
        public void TheLiveRefreshShowsTheStateAndTeamSetInAnotherSession()
        {
            try
            {
                TicketPageStateTests.AsAgent(site, "Fan rattles", (browser, tid, script) =>
                {
                    var page = TicketPage(browser, tid, script);
                    // the other session reopens it In progress, as its page's state links post it
                    var other = Other();
                    Assert.Contains("\"Error\":false", other.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=changestates"), new FormUrlEncodedContent(new Dictionary<string, string> {
                        ["Change"] = "{\"" + tid + "\":\"\"}", ["state"] = "3" })).Result.Content.ReadAsStringAsync().Result);
                    page.Execute("pollTicket();");
                    string log = Log(page);
                    Assert.Contains("#ticketstate.attr(style, background-color: #e69a28;", log); // GetStateStyle of In progress
                    Assert.Contains("#ticketstate.html(In progress)", log);
                    Assert.Equal("3", page.Evaluate("window.ticketstateid").ToString());
                    Assert.Contains(".Cteam.css(color, #3c78b4)", log);
                    Assert.Contains(".Cteam.html(Helpdesk)", log);
                });
            }
            finally { site.Execute("UPDATE htblticket SET ticketstateid = 2 WHERE subject = 'Fan rattles'"); } // the widgets count the tickets by state
        }

        [Fact]
        public void SetPersonalTellsOnlyTheOtherSessionsThatTheTicketWasMadePersonal()
        {
            TicketPageStateTests.AsAgent(site, "Pay slip", (browser, tid, script) =>
            {
                var mine = TicketPage(browser, tid, script);
                var theirs = TicketPage(Other(), tid, script);
                // Set personal clicked here, Ok in its question: the ticket is personal, the link turned, no message
                mine.Execute("$('#setpersonalon').attr('id', 'setpersonalon'); handlers['click #setpersonalon, #setpersonaloff'].call($('#setpersonalon'), { preventDefault: function () {} });");
                Assert.Equal("Users will be able to see agent&#39;s names in E-mails. Are you sure you want to change this?", mine.Evaluate("asked.join()").ToString(), ignoreCase: true); // HTML, as the dialog shows it
                Assert.True(Convert.ToBoolean(site.Scalar("SELECT ispersonal FROM htblticket WHERE ticketid = " + tid)));
                Assert.Contains("#setpersonalon.attr(id, setpersonaloff)", Log(mine));
                Assert.Equal("", mine.Evaluate("alerts.join()").ToString());
                // the other session's live refresh tells of it
                theirs.Execute("pollTicket();");
                Assert.Equal("Ticket has been made personal.", theirs.Evaluate("alerts.join()").ToString(), ignoreCase: true);
            });
        }

        [Fact]
        public void ARowsHoverShowsTheTicketsDescriptionAskedOnceAndKeptInTheRow()
        {
            TicketPageStateTests.AsAgent(site, "Noisy fan", (browser, tid, script) =>
            {
                site.Execute("UPDATE htblnotes SET note = 'It hums at <b>night</b>' WHERE notetype = 3 AND ticketid = " + tid);
                string list = site.Html(browser, "/helpdesk/Tickets.aspx?fid=0"); // My tickets
                Assert.Contains("<tr data-descr=\"\" data-id=\"" + tid + "\"", list);
                var page = Run(browser, site.Html(browser, WebUtility.HtmlDecode(Regex.Match(list, "src=\"(/js/Tickets.js.aspx[^\"]*)\"").Groups[1].Value)));
                page.Execute("var row = $('tr'); row.attr('data-id', '" + tid + "'); row.attr('data-descr', ''); var posts = 0, post0 = post; post = function (url, body) { posts++; return post0(url, body); };" +
                    "handlers['mouseenter #ticketstable tr[data-id]'].call(row, { pageX: 40, pageY: 60 });");
                Assert.Equal("1", page.Evaluate("posts").ToString());
                Assert.EndsWith("<hr class=\"descriptionsplitter\"/><br/>It hums at <b>night</b>", page.Evaluate("row.attr('data-descr')").ToString());
                Assert.Matches("<div id=\"tickethover\"/>\\.html\\(<span>.*Built-in admin.*It hums at <b>night</b>\\)\n<div id=\"tickethover\"/>\\.show\\(\\)", Log(page));
                // hovered again (the mouse left it: the box is gone): shown from the row, not asked again
                page.Execute("log = []; handlers['mouseleave #ticketstable tr[data-id]'].call(row); handlers['mouseenter #ticketstable tr[data-id]'].call(row, { pageX: 40, pageY: 60 });");
                Assert.Equal("1", page.Evaluate("posts").ToString());
                Assert.Contains("#tickethover.remove()", Log(page));
                Assert.Contains("It hums at <b>night</b>)\n<div id=\"tickethover\"/>.show()", Log(page));
            });
        }

        [Fact]
        public void TheHoverShowsTheNoteHelpdeskSetupNamesAsTheReaderMayReadIt()
        {
            var noa = site.SignIn("noa", "noa-pass");
            TicketPageStateTests.AsAgent(site, "Broken hinge", (browser, tid, script) =>
            {
                site.Execute("UPDATE htblticket SET fromuserid = (SELECT userid FROM htblusers WHERE username = 'noa') WHERE ticketid = " + tid);
                site.Execute("INSERT INTO htblnotes (ticketid, userid, note, notetype) VALUES (" + tid + ", 1, 'Send a photo', 1), (" + tid + ", 1, 'Order a hinge', 2)");
                Func<HttpClient, string> hover = b => b.PostAsync(site.Url("/helpdesk/HelpdeskActions.aspx?action=getdescription"),
                    new FormUrlEncodedContent(new Dictionary<string, string> { ["tid"] = tid.ToString() })).Result.Content.ReadAsStringAsync().Result;
                Func<string, string> setting = value => browser.PostAsync(site.Url("/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx?action=editsetting"), new FormUrlEncodedContent(new Dictionary<string, string> {
                    ["field"] = "ticketshover", ["type"] = "1", ["value"] = "{\"ticketshover\":\"" + value + "\"}", ["description"] = "ticketshover" })).Result.Content.ReadAsStringAsync().Result;
                try
                {
                    Assert.Contains("<br/>Text\"]]", hover(browser)); // Ticket description
                    Assert.Contains("\"Error\":false", setting("2")); // Last internal note: the agent reads it, the ticket's user the last public one
                    Assert.Contains("<br/>Order a hinge\"]]", hover(browser));
                    Assert.Contains("<br/>Send a photo\"]]", hover(noa));
                    Assert.Contains("\"Error\":false", setting("1")); // Last public note
                    Assert.Contains("<br/>Send a photo\"]]", hover(browser));
                }
                finally { setting("0"); }
            });
        }
    }
}
