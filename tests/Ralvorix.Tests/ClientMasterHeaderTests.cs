using System;
using System.Threading;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The header of ~/helpdesk/Client.master (the helpdesk of an agent whose role lacks Access Asset Management): its lists
    /// (notifications, new tickets, mail servers, event reminders) drawn by the master, opened, refreshed, cleared, snoozed and
    /// dismissed by its script ~/js/Client.master.js.aspx, and its shortcuts, on the running site.</summary>
    [Collection("site")]
    public class ClientMasterHeaderTests
    {
        readonly Site site;
        public ClientMasterHeaderTests(Site site) { this.site = site; }

        const string Roles = "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx";

        /// <summary>ivo (an account of the logon stand-in) as the helpdesk's agent with the role "Desk agents", which has every permission but
        /// Access Asset Management: given it through Make agent's role dialog, made the agent by the helpdesk's first run (the licence allows no
        /// other), with a new ticket that no agent has, ivo's ticket with a change by Noa (a notification) and a due event reminder.</summary>
        // the session's background refresh (its first run at the session's start) may put back what it read before a post, until its next run a minute later
        string CacheOnceShowing(HttpClient client, string expected)
        {
            string cache = site.Html(client, "/helpdesk/RefreshCache.aspx");
            for (int waited = 0; waited < 70 && !cache.Contains(expected); waited++, cache = site.Html(client, "/helpdesk/RefreshCache.aspx"))
                Thread.Sleep(1000);
            return cache;
        }

        void AsDeskAgent(Action<HttpClient, string, long> job)
        {
            var admin = site.Admin();
            var fields = new Dictionary<string, string> { ["name"] = "Desk agents", ["chksm"] = Site.Checksum("Desk agents") };
            foreach (long p in new long[] { 0, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 26, 27, 28, 29, 30,
                31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47, 48, 49, 53, 54 })
                fields["permission_" + p] = "on";
            site.PostBack(admin, Roles + "?action=addpermission", site.Html(admin, Roles + "?action=addpermission"), fields);
            string role = site.Scalar("SELECT RoleID FROM tsysRoles WHERE Name = 'Desk agents'").ToString();
            site.SignIn("ivo", "ivo-pass");
            string uid = site.Scalar("SELECT userid FROM htblusers WHERE username = 'ivo'").ToString();
            Action giveRole = () => site.PostBack(admin, Roles + "?action=selectteams&type=promote&uid=" + uid, site.Html(admin, Roles + "?action=selectteams&type=promote&uid=" + uid),
                new Dictionary<string, string> { ["agentrole"] = role, ["email"] = "ivo@example.test", ["teams"] = "1", ["leaders"] = "" });
            try
            {
                giveRole();
                TicketTransferTests.MakeAdminAnAgent(site, site.SignIn("ivo", "ivo-pass"), uid); // the first run makes ivo the agent (and an Administrator)
                giveRole();
                long agent = (long)site.Scalar("SELECT agentid FROM htblagents WHERE userid = " + uid);
                site.PostBack(admin, Roles + "?action=addclient", site.Html(admin, Roles + "?action=addclient"), // the cache knows a user added so
                    new Dictionary<string, string> { ["name"] = "Noa Bell", ["email"] = "noa@example.test", ["chksm"] = Site.Checksum("Noa Bellnoa@example.test") });
                site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam, agentid) SELECT 'cm printer jammed', 1, 3, 1, MAX(userid), 1, 0, " + agent + " FROM htblusers");
                site.Execute("INSERT INTO htblhistory (ticketid, typeid, userid, [date]) SELECT ticketid, 1, fromuserid, datetime('now', 'localtime') FROM htblticket WHERE subject = 'cm printer jammed'");
                site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam) SELECT 'cm screen flickers', 2, 2, 1, MAX(userid), 1, 0 FROM htblusers");
                site.Execute("INSERT INTO htblticketteam (teamid, ticketid) SELECT 1, ticketid FROM htblticket WHERE subject = 'cm screen flickers'");
                var ivo = site.SignIn("ivo", "ivo-pass");
                DateTime start = DateTime.Now.AddHours(-1);
                string day = start.ToString(site.Scalar("SELECT DateFormat FROM tsysWebUsers WHERE Username LIKE '%\\ivo'").ToString(), System.Globalization.CultureInfo.InvariantCulture);
                Assert.Contains("\"Error\":false", new CalendarActionsTests(site).Save(ivo, new Dictionary<string, string> { ["typeid"] = "1", ["reminder"] = "15", ["agents"] = agent.ToString(),
                    ["title"] = "cm backup check", ["startdate"] = day, ["starttime"] = start.ToString("HH:mm"), ["enddate"] = day, ["endtime"] = start.ToString("HH:mm") }));
                job(site.SignIn("ivo", "ivo-pass"), uid, agent); // a new session: its helpdesk cache holds them
                ivo.PostAsync(site.Url("/Calendar/CalendarActions.aspx?action=deleteevent&id=" + site.Scalar("SELECT scheduleid FROM htblschedule WHERE title = 'cm backup check'")), new StringContent("")).Wait();
            }
            finally
            {
                foreach (string table in new[] { "htbleventreminders", "htblscheduleagents", "htblschedule" })
                    site.Execute("DELETE FROM " + table + " WHERE " + (table == "htbleventreminders" ? "eventid" : "scheduleid") + " IN (SELECT scheduleid FROM htblschedule WHERE title = 'cm backup check')");
                site.Execute("DELETE FROM htblnotificationschecked");
                site.Execute("DELETE FROM htblhistory WHERE ticketid IN (SELECT ticketid FROM htblticket WHERE subject LIKE 'cm %')");
                site.Execute("DELETE FROM htblticketteam WHERE ticketid IN (SELECT ticketid FROM htblticket WHERE subject LIKE 'cm %')");
                site.Execute("DELETE FROM htblticket WHERE subject LIKE 'cm %'; DELETE FROM htblusers WHERE name = 'Noa Bell'");
                TicketTransferTests.Unmake(site);
                site.Execute("DELETE FROM tsysRolePermissions WHERE RoleID = " + role + "; DELETE FROM tsysRoles WHERE RoleID = " + role);
                site.Execute("DELETE FROM htblusers WHERE username = 'ivo'; DELETE FROM tsysWebUsers WHERE Username LIKE '%\\ivo'");
            }
        }

        /// <summary>The page's own script as its head links it (the user's id, agent, date format in its query).</summary>
        string Script(HttpClient browser, string page) =>
            site.Html(browser, WebUtility.HtmlDecode(Regex.Match(page, "src=\"(/js/Client\\.master\\.js\\.aspx\\?[^\"]*)\"").Groups[1].Value));

        [Fact]
        public void AnAgentWithoutAssetAccessGetsTheHeadersListsThatItsIconsOpen()
        {
            AsDeskAgent((ivo, uid, agent) =>
            {
                string page = site.Html(ivo, "/helpdesk/Tickets.aspx");
                Assert.Contains("/css/Client.master.css.aspx", page);
                // the master draws the lists: the new ticket, the mail servers under the first commit's name (its style's and script's)
                Assert.Matches("id=\"unassignedticketsdiv\">[\\s\\S]*data-tid=\"[0-9]+\">[\\s\\S]*cm screen flickers[\\s\\S]*id=\"notificationsdiv\"", page);
                Assert.Contains("id=\"emailservererrorsdiv\"", page);
                Assert.Contains("id=\"eventremindersdiv\"", page);
                Assert.Contains("#emailservererrorsdiv span", site.Html(ivo, "/css/Client.master.css.aspx?customheader=0"));
                // an icon opens its list (the mail servers' #mailservererrors: #emailservererrorsdiv), the agent's notifications are drawn as it loads
                string script = Script(ivo, page);
                Assert.DoesNotContain("if (0)", script);
                Assert.Contains("$(document).on('click', 'a.notifications, a.unassignedtickets, #mailservererrors > a, a.eventreminders', function (e) {", script);
                Assert.Contains("var list = $('#' + $(this).parent().attr('id').replace(/^mail/, 'email') + 'div');", script);
                Assert.Contains("$(document).ready(function () { notificationsInit(); });", script);
                Assert.Contains("$('#emailservererrorsdiv .rightmenuitemarrow')", script);
            });
        }

        [Fact]
        public void TheListsAreRefreshedFromTheHelpdeskCache()
        {
            AsDeskAgent((ivo, uid, agent) =>
            {
                string page = site.Html(ivo, "/helpdesk/Tickets.aspx");
                string script = Script(ivo, page);
                // every 30 seconds the lists are drawn anew from RefreshCache.aspx, the dates written by the jquery-dateformat the head links
                Assert.Contains("js/jquery.dateFormat.js", page);
                Assert.Contains("$.getJSON('/helpdesk/RefreshCache.aspx', function (data) {", script);
                Assert.Contains("setInterval(refreshcache, 30000);", script);
                Assert.Contains("if (this.UserID != " + uid + ") {", script);
                Assert.Matches("\\$\\.format\\.date\\(this\\.Date, \"[^\"]+\"\\)", script);
                Assert.DoesNotContain("$.dateFormat", script);
                foreach (string list in new[] { "$('#notificationsdiv table tbody').append(tr);", "$('#unassignedticketsdiv').append(table + '<\\/tbody><\\/table><\\/div>');",
                    "$('#emailservererrorsdiv tbody').html(mailrows);", "$('#eventremindersdiv tbody').html(events);" })
                    Assert.Contains(list, script);
                // what the script reads of the cache: the new ticket's priority colour, type and icon, the reminder's event
                string cache = site.Html(ivo, "/helpdesk/RefreshCache.aspx");
                Assert.Matches("\"Subject\":\"cm screen flickers\",\"Date\":\"[-0-9T:]+\",\"Priority\":\\{[^}]*\"Color\":\"#[0-9a-f]+\"[^}]*\\},\"TypeColor\":\"[^\"]*\",\"TypeName\":\"General\",\"Icon\":", cache);
                Assert.Matches("\"Event\":\\{\"EventID\":[0-9]+,\"Title\":\"cm backup check\",\"Start\":\"[-0-9T:]+\"[^}]*\"IsAllDay\":false", cache);
            });
        }

        [Fact]
        public void ListsRowsAreClearedSnoozedAndDismissedThroughTheActionsTheScriptPosts()
        {
            AsDeskAgent((ivo, uid, agent) =>
            {
                string page = site.Html(ivo, "/helpdesk/Tickets.aspx");
                string script = Script(ivo, page);
                string ticket = site.Scalar("SELECT ticketid FROM htblticket WHERE subject = 'cm printer jammed'").ToString();
                string history = site.Scalar("SELECT histid FROM htblhistory WHERE ticketid = " + ticket).ToString();
                string ev = site.Scalar("SELECT MAX(scheduleid) FROM htblschedule").ToString();
                Func<string, string> post = path => ivo.PostAsync(site.Url("/helpdesk/" + path), new StringContent("")).Result.Content.ReadAsStringAsync().Result;

                // a notification's tick posts its history's id, which notificationsInit writes in the row; Clear all posts the rest
                Assert.Contains("<div class=\"notificationhistoryid\">" + history + "<\\/div>", page);
                Assert.Contains("action=checknotification', { ids: row.find('.notificationhistoryid').text() });", script);
                Assert.Contains("\"Error\":false", post("HelpdeskActions2.aspx?action=checknotification&ids=" + history));
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblnotificationschecked WHERE histid = " + history));
                Assert.Contains("$.post('/helpdesk/HelpdeskActions2.aspx?action=clearallnotifications', function () {", script);
                Assert.Contains("\"NotificationCount\":0", CacheOnceShowing(ivo, "\"NotificationCount\":0"));

                // the reminder's row: its snooze time and buttons carry the event (rel), as the script posts them
                Assert.Matches("<select class=\"snoozeselect stylish\"[\\s\\S]*<option value=\"60\">[\\s\\S]*rel=\"" + ev + "\" class=\"snoozeevent btn\"[\\s\\S]*rel=\"" + ev + "\" class=\"dismissevent btn\"", page);
                Assert.Contains("action=snoozeevent', { eid: $(this).attr('rel'), min: $(this).prevAll('select').val() });", script);
                Assert.Contains("action=dismissevent', { eid: $(this).attr('rel') });", script);
                Assert.Contains("action=checkevent', { eid: $(this).attr('data-id') });", script);
                Assert.Contains("\"Error\":false", post("HelpdeskActions2.aspx?action=snoozeevent&eid=" + ev + "&min=60"));
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htbleventreminders WHERE eventid = " + ev + " AND checked = 0 AND nextreminder > datetime('now', 'localtime', '+50 minutes')"));
                Assert.Contains("\"Error\":false", post("HelpdeskActions.aspx?action=dismissevent&eid=" + ev));
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htbleventreminders WHERE eventid = " + ev + " AND checked = 1"));
                Assert.Contains("\"EventReminders\":[]", CacheOnceShowing(ivo, "\"EventReminders\":[]"));

                // an inactive agent's message: its Ok posts inactiveagenterror, and the session shows it no more
                site.Execute("UPDATE htblagents SET active = 0 WHERE agentid = " + agent);
                ivo = site.SignIn("ivo", "ivo-pass");
                Assert.Contains("id=\"inactiveagenterrorlink\"", site.Html(ivo, "/helpdesk/Tickets.aspx"));
                Assert.Contains("$(document).on('click', '#inactiveagenterror > a.btn', function (e) {\r\n    e.preventDefault();\r\n    $.post('/helpdesk/HelpdeskActions2.aspx?action=inactiveagenterror');", script);
                ivo.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=inactiveagenterror"), new StringContent("")).Wait();
                Assert.DoesNotContain("id=\"inactiveagenterror\"", site.Html(ivo, "/helpdesk/Tickets.aspx"));
            });
        }

        [Fact]
        public void ShortcutsFireOnAltAndGoToTicketOpensTheNumberJumptoticketAnswers()
        {
            // Go to ticket's shortcut (keyid 11), on G in a fresh install
            AsDeskAgent((ivo, uid, agent) =>
            {
                string page = site.Html(ivo, "/helpdesk/Tickets.aspx");
                // Alt and G (not Alt's own keydown), as the main master's; the dialog's answer names the ticket in Emsg
                Assert.Contains("$(document).bind('keydown', function (e) {\r\n            if (!shorcutignore && e.altKey && e.which != 18 && !$(e.target).is('input, textarea, select')) {", page);
                Assert.Matches("if \\(e.which == '71'\\) \\{\\s*StandardDialog\\('/helpdesk/HelpdeskActions.aspx\\?action=jumptoticket'[\\s\\S]*?window.location = '/helpdesk/Ticket.aspx\\?tid=' \\+ dat.Emsg;", page);
                string ticket = site.Scalar("SELECT ticketid FROM htblticket WHERE subject = 'cm printer jammed'").ToString();
                var answer = ivo.PostAsync(site.Url("/helpdesk/HelpdeskActions.aspx?action=jumptoticket"), new FormUrlEncodedContent(new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["ticknr"] = "#" + ticket })).Result;
                Assert.Contains("\"Error\":false,\"Emsg\":\"" + ticket + "\"", answer.Content.ReadAsStringAsync().Result);
                // the start page's Go to ticket: one dialog, the master's script's own binding put aside
                string script = Script(ivo, page);
                Assert.Contains("$(document).off('mousedown', '#gototicket').on('mousedown', '#gototicket', function (e) {", script);
                Assert.Contains("window.location = '/helpdesk/Ticket.aspx?tid=' + dat.Emsg;\r\n        }\r\n        else CustomAlert(dat.Emsg, '', 'error');", script);
            });
        }
    }
}
