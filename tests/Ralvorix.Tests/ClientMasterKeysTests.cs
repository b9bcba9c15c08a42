using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk masters' Go to ticket (~/main.master's too), ~/helpdesk/Client.master's Alt shortcuts and the calendar of an agent whose role lacks
    /// Access Asset Management, on the running site.</summary>
    [Collection("site")]
    public class ClientMasterKeysTests
    {
        readonly Site site;
        public ClientMasterKeysTests(Site site) { this.site = site; }

        const string Roles = "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx";

        /// <summary>ivo (the logon stand-in's) as the helpdesk's agent with a role that has every permission but Access Asset Management (made the
        /// agent by the helpdesk's first run, the licence allowing no other), with an event of theirs whose 15 minutes' reminder is due.</summary>
        void AsAgentWithoutAssetAccess(Action<HttpClient, string> job)
        {
            var admin = site.Admin();
            var fields = new Dictionary<string, string> { ["name"] = "Key agents", ["chksm"] = Site.Checksum("Key agents") };
            foreach (long p in new long[] { 0, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 26, 27, 28, 29, 30,
                31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47, 48, 49, 53, 54 })
                fields["permission_" + p] = "on";
            site.PostBack(admin, Roles + "?action=addpermission", site.Html(admin, Roles + "?action=addpermission"), fields);
            string role = site.Scalar("SELECT RoleID FROM tsysRoles WHERE Name = 'Key agents'").ToString();
            site.SignIn("ivo", "ivo-pass");
            string uid = site.Scalar("SELECT userid FROM htblusers WHERE username = 'ivo'").ToString();
            Action giveRole = () => site.PostBack(admin, Roles + "?action=selectteams&type=promote&uid=" + uid, site.Html(admin, Roles + "?action=selectteams&type=promote&uid=" + uid),
                new Dictionary<string, string> { ["agentrole"] = role, ["email"] = "ivo@example.test", ["teams"] = "1", ["leaders"] = "" });
            try
            {
                giveRole();
                TicketTransferTests.MakeAdminAnAgent(site, site.SignIn("ivo", "ivo-pass"), uid);
                giveRole();
                var ivo = site.SignIn("ivo", "ivo-pass");
                DateTime start = DateTime.Now.AddHours(-1);
                string day = start.ToString(site.Scalar("SELECT DateFormat FROM tsysWebUsers WHERE Username LIKE '%\\ivo'").ToString(), System.Globalization.CultureInfo.InvariantCulture);
                Assert.Contains("\"Error\":false", new CalendarActionsTests(site).Save(ivo, new Dictionary<string, string> { ["typeid"] = "1", ["reminder"] = "15",
                    ["agents"] = site.Scalar("SELECT agentid FROM htblagents WHERE userid = " + uid).ToString(), ["title"] = "ck key check", ["startdate"] = day,
                    ["starttime"] = start.ToString("HH:mm"), ["enddate"] = day, ["endtime"] = start.ToString("HH:mm") }));
                string ev = site.Scalar("SELECT scheduleid FROM htblschedule WHERE title = 'ck key check'").ToString();
                job(site.SignIn("ivo", "ivo-pass"), ev); // a new session: its helpdesk cache holds the reminder
                ivo.PostAsync(site.Url("/Calendar/CalendarActions.aspx?action=deleteevent&id=" + ev), new StringContent("")).Wait();
            }
            finally
            {
                foreach (string table in new[] { "htbleventreminders", "htblscheduleagents", "htblschedule" })
                    site.Execute("DELETE FROM " + table + " WHERE " + (table == "htbleventreminders" ? "eventid" : "scheduleid") + " IN (SELECT scheduleid FROM htblschedule WHERE title = 'ck key check')");
                TicketTransferTests.Unmake(site);
                site.Execute("DELETE FROM tsysRolePermissions WHERE RoleID = " + role + "; DELETE FROM tsysRoles WHERE RoleID = " + role);
                site.Execute("DELETE FROM htblusers WHERE username = 'ivo'; DELETE FROM tsysWebUsers WHERE Username LIKE '%\\ivo'");
            }
        }

        /// <summary>A master's keydown handler run as written (Jint), on Alt and htblshortcuts' keys; Go to ticket's dialog answered by answer.</summary>
        static Jint.Engine Keys(string page)
        {
            var js = new Jint.Engine();
            js.Execute("var document = {}, window = { location: '' }, handler, alerts = [], answer; function setTimeout() {}" +
                "function $(s) { return { bind: function (ev, f) { handler = f; }, is: function () { return false; }, trigger: function () {}, find: function () { return []; } }; }" +
                "function StandardDialog(url, title, done) { window.location = ''; done(answer); } function CustomAlert(msg) { alerts.push(msg); }");
            js.Execute(Regex.Match(page, "var shorcutignore = false;[\\s\\S]*?setTimeout\\(function\\(\\) \\{ shorcutignore = false; \\}, 1000\\);\\s*\\}\\);").Value);
            return js;
        }

        string Press(Jint.Engine js, int key) =>
            js.Evaluate("shorcutignore = false; handler({ altKey: true, which: " + site.Scalar("SELECT code FROM htblshortcuts WHERE keyid = " + key) + ", target: {} }); window.location").ToString();

        string Jump(HttpClient browser, string nr) => browser.PostAsync(site.Url("/helpdesk/HelpdeskActions.aspx?action=jumptoticket"),
            new FormUrlEncodedContent(new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["ticknr"] = nr })).Result.Content.ReadAsStringAsync().Result;

        [Fact]
        public void TheStartPagesGoToTicketIsTheMastersDialogOnly()
        {
            var noa = site.SignIn("noa", "noa-pass");
            string page = site.Html(noa, "/helpdesk/Default.aspx");
            Assert.Contains("<a id=\"gototicket\" href=\"#\"", page);
            // the page binds no prompt of its own: the master's script opens the dialog, which checks the number
            Assert.DoesNotContain("prompt(", page);
            string script = site.Html(noa, WebUtility.HtmlDecode(Regex.Match(page, "src=\"(/js/Client\\.master\\.js\\.aspx\\?[^\"]*)\"").Groups[1].Value));
            Assert.Contains("on('mousedown', '#gototicket', function (e) {\r\n    e.preventDefault();\r\n    StandardDialog('/helpdesk/HelpdeskActions.aspx?action=jumptoticket'", script);
        }

        [Fact]
        public void ClientMastersShortcutsOpenTheCalendarTheKnowledgebaseAndGoToTicketsAnswer()
        {
            AsAgentWithoutAssetAccess((ivo, ev) =>
            {
                string page = site.Html(ivo, "/helpdesk/Tickets.aspx");
                Assert.Contains("/css/Client.master.css.aspx", page);
                var js = Keys(page);
                Assert.Equal("/Calendar/Default.aspx", Press(js, 3));
                Assert.Equal("/Knowledgebase/Default.aspx", Press(js, 4));
                js.SetValue("answer", Jump(ivo, "999999"));
                Assert.Equal("", Press(js, 11));
                Assert.Equal("This ticket does not exist.", js.Evaluate("alerts.join()").ToString());
                // both keys' pages open for such an agent in this master
                Assert.Contains("/css/Client.master.css.aspx", site.Html(ivo, "/Knowledgebase/Default.aspx"));
            });
        }

        [Fact]
        public void AnAgentWithoutAssetAccessGetsTheCalendarInTheClientMasterWithTheRemindersEvent()
        {
            AsAgentWithoutAssetAccess((ivo, ev) =>
            {
                // the reminder's row (and the Calendar tab) open the calendar: in Client.master, the event's dialog opened by the page's script,
                // in the dialogs' style
                string page = site.Html(ivo, "/helpdesk/Tickets.aspx");
                Assert.Contains("href=\"/Calendar/Default.aspx\"", page);
                Assert.Matches("class=\"popup eventRow reminder\" data-id=\"" + ev + "\"", page);
                string calendar = site.Html(ivo, "/Calendar/Default.aspx?reid=" + ev + "&edit=1");
                Assert.Contains("/css/Client.master.css.aspx", calendar);
                Assert.Contains("/css/lansweeper/jquery-ui-1.10.1.custom.css", calendar);
                Assert.Contains("data-event=\"" + ev + "\"", calendar);
                Assert.Contains("if ($('#calendar').data('event')) eventDialog('&id=' + $('#calendar').data('event'));", calendar);
            });
        }

        [Fact]
        public void TheMainMastersGoToTicketSaysAMissingNumberIsNoTicket() => TicketPageStateTests.AsAgent(site, "Main jump", (admin, tid, script) =>
        {
            var js = Keys(site.Html(admin, "/helpdesk/Default.aspx")); // the built-in admin, an agent: ~/main.master's handler
            js.SetValue("answer", Jump(admin, "999999"));
            Assert.Equal("", Press(js, 11));
            Assert.Equal("This ticket does not exist.", js.Evaluate("alerts.join()").ToString());
        });
    }
}
