using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Jint;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The masters' header lists as their scripts draw them from ~/helpdesk/RefreshCache.aspx, run in Jint on what the running
    /// site serves: the agent's notifications (main.master.js's and Client.master.js's refreshcache, the change in the words that
    /// main.master.js's historyType.names gives both masters) and the main master's mail servers' globe and list.</summary>
    [Collection("site")]
    public class MastersHeaderListsTests
    {
        readonly Site site;
        public MastersHeaderListsTests(Site site) { this.site = site; }

        // jQuery as the lists' code calls it: $.each and $.map walk an object in its keys' order, an array in its own; an element built from
        // markup collects what is appended to it, a list ($('#...')) records what it is given and whether it is shown
        const string Stubs = @"var drawn = {}, shown = {};
            function htmlEncode(s) { return String(s == null ? '' : s).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/""/g, '&quot;'); }
            function $(s) {
                var e = { h: s.charAt(0) == '<' ? s : '' };
                e.append = function (x) { if (typeof x == 'string') e.h += x; else (drawn[s] = drawn[s] || []).push(x.h); return e; };
                e.text = function (t) { e.h = htmlEncode(t); return e; };
                e.html = function (x) { if (x === undefined) return e.h; drawn[s] = x; return e; };
                e.show = function () { shown[s] = true; return e; };
                e.hide = function () { shown[s] = false; return e; };
                e.empty = e.find = e.attr = function () { return e; };
                return e;
            }
            $.each = function (o, f) { for (var k in o) if (f.call(o[k], Array.isArray(o) ? +k : k, o[k]) === false) break; return o; };
            $.map = function (o, f) { var r = []; for (var k in o) { var v = f(o[k], k); if (v != null) r.push(v); } return r; };
            $.format = { date: function (d) { return d; } };";

        string MainScript(HttpClient browser, string page) =>
            site.Html(browser, WebUtility.HtmlDecode(Regex.Match(page, "src=\"(/js/main\\.master\\.js\\.aspx\\?[^\"]*)\"").Groups[1].Value));

        [Fact]
        public void BothMastersListTheNotificationsNewestFirstAfterARefreshEachChangeInWords()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                site.PostBack(browser, "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addclient", site.Html(browser, "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addclient"),
                    new Dictionary<string, string> { ["name"] = "Noa Bell", ["email"] = "noa@example.test", ["chksm"] = Site.Checksum("Noa Bellnoa@example.test") });
                site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam, agentid) SELECT s, 1, 3, 1, (SELECT userid FROM htblusers WHERE name = 'Noa Bell'), 1, 0, " +
                    "(SELECT agentid FROM htblagents WHERE userid = 1) FROM (SELECT 'mh printer jammed' AS s UNION SELECT 'mh screen flickers')");
                // Noa's changes: the status of the first an hour ago, then the subscription of the second now (the newer one has the higher history id)
                site.Execute("INSERT INTO htblhistory (ticketid, typeid, userid, ticketstateid, [date]) SELECT ticketid, 1, fromuserid, 3, datetime('now', 'localtime', '-1 hour') FROM htblticket WHERE subject = 'mh printer jammed'");
                site.Execute("INSERT INTO htblhistory (ticketid, typeid, userid, agentid2, [date]) SELECT ticketid, 33, fromuserid, agentid, datetime('now', 'localtime') FROM htblticket WHERE subject = 'mh screen flickers'");
                browser = site.Admin(); // a new session: its cache is filled in the background as it starts
                string cache = site.Html(browser, "/helpdesk/RefreshCache.aspx");
                for (int waited = 0; waited < 70 && !(cache.Contains("mh printer jammed") && cache.Contains("mh screen flickers")); waited++, cache = site.Html(browser, "/helpdesk/RefreshCache.aspx"))
                    Thread.Sleep(1000);
                Assert.Contains("\"NotificationCount\":2", cache);

                string main = MainScript(browser, site.Html(browser, "/Assets.aspx"));
                foreach (string name in new[] { "25: 'Ticket user altered'", "26: 'Ticket SLA changed'", "27: 'Ticket SLA time increased'", "28: 'Custom SLA added'",
                    "33: 'Subscriber type altered'", "34: 'Subscriber removed'", "16: 'Custom field added'", "29: 'SLA removed'", "1: 'Status changed'" })
                    Assert.Contains(name, main);
                // each master's refreshcache draws the rows (the client master's script as its head links it for an agent)
                foreach (string script in new[] { main, site.Html(browser, "/js/Client.master.js.aspx?customheader=0") })
                {
                    var js = new Engine();
                    js.Execute(Stubs);
                    js.Execute(Regex.Match(main, "var historyType = [\\s\\S]*$").Value);
                    js.Execute("var data = " + cache + ";");
                    js.Execute(Regex.Match(script, "\\$\\('#notificationsdiv tbody'\\)\\.empty\\(\\);[\\s\\S]*?\\n\\s*\\}\\);").Value);
                    js.Execute("var rows = drawn[Object.keys(drawn)[0]];");
                    Assert.Equal(2, js.Evaluate("rows.length").AsNumber());
                    Assert.Matches("mh screen flickers[\\s\\S]*Subscriber type altered", js.Evaluate("rows[0]").ToString());
                    Assert.Matches("mh printer jammed[\\s\\S]*Status changed", js.Evaluate("rows[1]").ToString());
                }
            }
            finally
            {
                site.Execute("DELETE FROM htblhistory WHERE ticketid IN (SELECT ticketid FROM htblticket WHERE subject LIKE 'mh %')");
                site.Execute("DELETE FROM htblticket WHERE subject LIKE 'mh %'; DELETE FROM htblusers WHERE name = 'Noa Bell'");
                TicketTransferTests.Unmake(site);
            }
        }

        [Fact]
        public void TheMainMasterDrawsTheMailServersGlobeAndItsListAsClientMasterDoes()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                // no scanning server picked to fetch the mail: the first run's account is in error (state 2), read again as an account is changed
                site.Execute("UPDATE tsysASServers SET mailserver = 0");
                string account = site.Scalar("SELECT accountid FROM htblemailaccounts").ToString();
                Assert.Contains("\"Error\":false", browser.PostAsync(site.Url("/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=changedefaultaccount&accountid=" + account), new StringContent("")).Result.Content.ReadAsStringAsync().Result);
                string page = site.Html(browser, "/Assets.aspx");
                Assert.Contains("<div id=\"mailservererrors\" style=\"display: none;\"><a href=\"#\"><img alt=\"Mail servers\" src=\"/images/globe--exclamation.png\" /></a></div>", page);
                Assert.Contains("<div id=\"mailservererrorsdiv\" style=\"display: none;\"><p>Mail servers:</p><table><tbody></tbody></table></div>", page);
                string script = MainScript(browser, page);
                Assert.Contains("$(document).on('click', '#mailservererrors > a', function (e) {\r\n    e.preventDefault();\r\n    $('#mailservererrorsdiv').toggle();", script);

                var js = new Engine();
                js.Execute(Stubs);
                js.Execute("var data = " + site.Html(browser, "/helpdesk/RefreshCache.aspx") + ";");
                js.Execute(Regex.Match(script, "var mailrows = ''[\\s\\S]*?\\$\\('#mailservererrors'\\)\\.hide\\(\\);").Value);
                Assert.True(js.Evaluate("shown['#mailservererrors']").AsBoolean());
                string list = js.Evaluate("drawn['#mailservererrorsdiv tbody']").ToString();
                Assert.Contains("<b style=\"white-space: nowrap;\">Helpdesk</b>&nbsp;(helpdesk@example.test)<br/>", list);
                Assert.Contains("&nbsp;No mailing server selected.", list);

                // a server picked that tried the account: its incoming error (htblemailaccounts.errorincoming 6) is listed (state 1)
                site.Execute("UPDATE tsysASServers SET mailserver = 1");
                site.Execute("UPDATE htblemailaccounts SET lasttried = '2026-12-01 10:00:00', errorincoming = 6");
                browser.PostAsync(site.Url("/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=changedefaultaccount&accountid=" + account), new StringContent("")).Wait();
                js.Execute("var data = " + site.Html(browser, "/helpdesk/RefreshCache.aspx") + ";");
                js.Execute(Regex.Match(script, "var mailrows = ''[\\s\\S]*?\\$\\('#mailservererrors'\\)\\.hide\\(\\);").Value);
                Assert.Contains("Login error.", js.Evaluate("drawn['#mailservererrorsdiv tbody']").ToString());
            }
            finally
            {
                site.Execute("UPDATE tsysASServers SET mailserver = 0");
                site.Execute("UPDATE htblemailaccounts SET lasttried = NULL, errorincoming = 0");
                TicketTransferTests.Unmake(site);
                site.Admin().PostAsync(site.Url("/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=changedefaultaccount&accountid=0"), new StringContent("")).Wait(); // no account left to list
            }
        }

        [Fact]
        public void OpeningEitherMastersBellListMarksItsNotificationsSeen()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                site.PostBack(browser, "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addclient", site.Html(browser, "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addclient"),
                    new Dictionary<string, string> { ["name"] = "Noa Bell", ["email"] = "noa@example.test", ["chksm"] = Site.Checksum("Noa Bellnoa@example.test") });
                site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam, agentid) SELECT 'mh seen bell', 1, 3, 1, " +
                    "(SELECT userid FROM htblusers WHERE name = 'Noa Bell'), 1, 0, (SELECT agentid FROM htblagents WHERE userid = 1)");
                // Noa's change a minute ago on the agent's ticket (its history row names the ticket's agent, whose notificationschecked IsNew reads)
                site.Execute("INSERT INTO htblhistory (ticketid, typeid, userid, agentid, ticketstateid, [date]) SELECT ticketid, 1, fromuserid, agentid, 3, datetime('now', 'localtime', '-1 minute') FROM htblticket WHERE subject = 'mh seen bell'");
                Func<string> isNew = () => // a new session's cache, filled in the background as it starts
                {
                    var fresh = site.Admin();
                    for (int waited = 0; waited < 70; waited++, Thread.Sleep(1000))
                    {
                        var seen = Regex.Match(site.Html(fresh, "/helpdesk/RefreshCache.aspx"), "\"Subject\":\"mh seen bell\",\"UserID\":\\d+,\"IsNew\":(\\w+)");
                        if (seen.Success) return seen.Groups[1].Value;
                    }
                    return "";
                };
                Assert.Equal("true", isNew());
                // each master's bell handler as served, clicked open in Jint: its $.post asks the site in the agent's session
                var handlers = new[] { "#notifications > a", "a.notifications" };
                var scripts = new[] { Regex.Match(MainScript(browser, site.Html(browser, "/Assets.aspx")), "// the bell opens the notifications \\(agents\\)[\\s\\S]*?\\n\\}\\);").Value,
                    Regex.Match(site.Html(browser, "/js/Client.master.js.aspx?customheader=0"), "\\$\\(document\\)\\.on\\('click', 'a\\.notifications[\\s\\S]*?\\n\\}\\);").Value };
                for (int i = 0; i < 2; i++)
                {
                    site.Execute("UPDATE htblagents SET notificationschecked = NULL");
                    var js = new Engine();
                    js.SetValue("site", new Action<string>(url => browser.PostAsync(site.Url(url), new StringContent("")).Wait()));
                    js.Execute("var document = {}, handlers = {}, open = {}; function El(sel) { this.sel = sel; }" +
                        "El.prototype = { on: function (ev, sel, f) { sel.split(', ').forEach(function (x) { handlers[x] = f; }); }, toggle: function () { open[this.sel] = !open[this.sel]; }, not: function () { return this; }, hide: function () {}," +
                        " is: function (q) { return !!open[this.sel] && (q == ':visible' || q == this.sel + ':visible'); }, parent: function () { return { attr: function () { return 'notifications'; } }; } };" +
                        "function $(s) { return s instanceof El ? s : new El(s); } $.post = function (url) { site(url); };");
                    js.Execute(scripts[i]);
                    js.Execute("handlers['" + handlers[i] + "'].call(new El('a'), { preventDefault: function () {} });");
                    Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblagents WHERE userid = 1 AND notificationschecked > (SELECT [date] FROM htblhistory WHERE ticketid = (SELECT ticketid FROM htblticket WHERE subject = 'mh seen bell'))"));
                }
                Assert.Equal("false", isNew()); // its bell drawn grey
            }
            finally
            {
                site.Execute("DELETE FROM htblhistory WHERE ticketid IN (SELECT ticketid FROM htblticket WHERE subject LIKE 'mh %')");
                site.Execute("DELETE FROM htblticket WHERE subject LIKE 'mh %'; DELETE FROM htblusers WHERE name = 'Noa Bell'");
                TicketTransferTests.Unmake(site);
            }
        }
    }
}
