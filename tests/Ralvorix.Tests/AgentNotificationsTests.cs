using System;
using System.Threading;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The agent's notifications (the bell) and new tickets (the star) on every page of ~/main.master, on the running site: the
    /// master holds both, its script ~/js/main.master.js.aspx fills them from ~/helpdesk/RefreshCache.aspx with the date formatter the
    /// page links (jquery-dateformat's $.format).</summary>
    [Collection("site")]
    public class AgentNotificationsTests
    {
        readonly Site site;
        public AgentNotificationsTests(Site site) { this.site = site; }

        [Fact]
        public void AgentsPagesListTheNotificationsAndNewTicketsOfTheCache()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                // a user (added through the helpdesk users' dialog, so the cache knows its name) adds to the agent's ticket; another ticket has no agent
                string form = site.Html(browser, "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addclient");
                site.PostBack(browser, "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addclient", form,
                    new Dictionary<string, string> { ["name"] = "Noa Bell", ["email"] = "noa@example.test", ["chksm"] = Site.Checksum("Noa Bellnoa@example.test") });
                long user = (long)site.Scalar("SELECT userid FROM htblusers WHERE name = 'Noa Bell'");
                site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam, agentid) VALUES ('nb printer jammed', 1, 3, 1, " + user + ", 1, 0, (SELECT agentid FROM htblagents WHERE userid = 1))");
                site.Execute("INSERT INTO htblhistory (ticketid, typeid, userid, [date]) SELECT ticketid, 1, " + user + ", datetime('now', 'localtime') FROM htblticket WHERE subject = 'nb printer jammed'");
                site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam) VALUES ('nb screen flickers', 2, 2, 1, " + user + ", 1, 0)");
                site.Execute("INSERT INTO htblticketteam (teamid, ticketid) SELECT 1, ticketid FROM htblticket WHERE subject = 'nb screen flickers'");
                browser = site.Admin(); // an agent's session: its cache filled as it starts (then every minute)

                // the master: the bell and its list, the star and its list
                string page = site.Html(browser, "/Assets.aspx");
                Assert.Contains("<div id=\"notifications\"><a href=\"#\">", page);
                Assert.Contains("<div id=\"newtickets\"><a href=\"#\"><img alt=\"New tickets\" src=\"/images/star_grey.png\" /></a><table style=\"display: none;\"><tbody></tbody></table></div>", page);
                Assert.Contains("<div id=\"notificationsdiv\" style=\"display: none;\"><table><tbody></tbody></table></div>", page);
                // the script formats the dates with what the linked jquery-dateformat defines, and lists the others' notifications
                Assert.Contains("js/jquery.dateFormat.js", page);
                Assert.Contains("$.format = DateFormat.format;", site.Html(browser, "/js/jquery.dateFormat.js"));
                string script = site.Html(browser, "/js/main.master.js.aspx?canconfigure=1&agent=1&uid=1&servers=1&webversion=1.0");
                Assert.DoesNotContain("$.dateFormat", script);
                Assert.Contains("lastdate == '' ? $.format.date(this.Date, \"MM'/'dd'/'yyyy HH:mm:ss\")", script);
                Assert.Contains("'<div style=\"font-size: 11px; margin-top: 5px;\">@' + $.format.date(this.Date, \"MM'/'dd'/'yyyy HH:mm:ss\")", script);
                Assert.Contains("if (this.UserID == 1) return;", script);
                Assert.Contains("'<\\/b> ' + htmlEncode(this.Subject) + '<div>' + makeTicketHistoryItem(this.TypeID, this.Action, this.ActionName, this.Type, this.IconColor, '', '', this.RuleName)", script);
                // the change in words: the page's own notificationsInit and the script's rows call what the script defines for both masters
                Assert.Contains("text += makeTicketHistoryItem(noti.TypeID, noti.Action, noti.ActionName, noti.Type, noti.IconColor, '', '', noti.RuleName);", page);
                Assert.Contains("var historyType = { StatusChanged: 1,", script);
                Assert.Contains(" names: { 1: 'Status changed',", script);
                Assert.Contains("function makeTicketHistoryItem(typeid, action, actionname, type, color, a, b, rulename) {", script);
                Assert.Contains("$('#newtickets table').toggle();", script);
                // what the script reads: the user's notification with its subject, the new ticket
                string cache = site.Html(browser, "/helpdesk/RefreshCache.aspx");
                Assert.Matches("\"Name\":\"Noa Bell\",\"Date\":\"[-0-9T:]+\",[^}]*\"Subject\":\"nb printer jammed\",\"UserID\":" + user + ",", cache);
                Assert.Matches("\"Subject\":\"nb screen flickers\",\"Date\":\"[-0-9T:]+\"", cache);
            }
            finally
            {
                site.Execute("DELETE FROM htblhistory WHERE ticketid IN (SELECT ticketid FROM htblticket WHERE subject LIKE 'nb %')");
                site.Execute("DELETE FROM htblticketteam WHERE ticketid IN (SELECT ticketid FROM htblticket WHERE subject LIKE 'nb %')");
                site.Execute("DELETE FROM htblticket WHERE subject LIKE 'nb %'");
                site.Execute("DELETE FROM htblusers WHERE name = 'Noa Bell'");
                TicketTransferTests.Unmake(site);
            }
        }

        /// <summary>Alter ticket priority takes the ticket's row out of the bell's list at once: ticket.js's callback calls
        /// removeTicketNotification, which looks the row up by its ticket (data-tid), and the rows that the master script's refresh
        /// draws carry their ticket so, as the master's own rows (Main.master's notificationsInit) do.</summary>
        [Fact]
        public void ARefreshedNotificationCarriesItsTicketForAlterTicketPriorityToRemove()
        {
            var browser = site.Admin();
            string master = site.Html(browser, "/js/main.master.js.aspx?canconfigure=1&agent=1&uid=1&servers=1&webversion=1.0");
            string ticket = site.Html(browser, "/js/ticket.js.aspx?access=1&tid=1");
            Assert.Contains("removeTicketNotification(window.ticketid);", ticket);
            // the row drawn for a notification (history 9) of ticket 7, and what the callback removes for ticket 7
            var js = new Jint.Engine().Execute("var notification = { HistoryID: 9, TicketID: 7 }, tid = 7;");
            string row = js.Evaluate("(function () { return " + Regex.Match(master, "row = \\$\\((.*?)\\);\r\n").Groups[1].Value + "; }).call(notification)").ToString();
            Assert.StartsWith("<tr class=\"notification\" data-id=\"9\" data-tid=\"7\">", row);
            Assert.Equal("#notificationsdiv tr[data-tid=\"7\"]", js.Evaluate(Regex.Match(ticket, "\\$\\(('#notificationsdiv tr\\[data-tid=.*?)\\)\\.remove\\(\\)").Groups[1].Value).ToString());
        }

        /// <summary>The agent's due event reminders and the changes of its events by others (RefreshCache.aspx's EventReminders:
        /// EventNotification, the event under Event, a user only for a change) in the master's list, snoozed, dismissed or cleared.</summary>
        [Fact]
        public void AgentsPagesListTheDueEventRemindersAndOthersChangesToSnoozeDismissOrClear()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            string[] ids = { "0", "0" };
            try
            {
                browser = site.Admin(); // signed in again: now an agent
                DateTime start = DateTime.Now.AddHours(-1);
                var fields = new Dictionary<string, string> { ["typeid"] = "1", ["reminder"] = "15", ["agents"] = site.Scalar("SELECT agentid FROM htblagents WHERE userid = 1").ToString(),
                    ["startdate"] = start.ToString("MM/dd/yyyy"), ["starttime"] = start.ToString("HH:mm"), ["enddate"] = start.ToString("MM/dd/yyyy"), ["endtime"] = start.ToString("HH:mm") };
                var calendar = new CalendarActionsTests(site);
                for (int i = 0; i < 2; i++)
                {
                    fields["title"] = "er event " + i;
                    Assert.Contains("\"Error\":false", calendar.Save(browser, fields));
                    ids[i] = site.Scalar("SELECT MAX(scheduleid) FROM htblschedule").ToString();
                }
                // a helpdesk user changed the first one's description (htblscheduleinfo), read into the events' cache as it is saved again
                site.Execute("INSERT INTO htblusers (name) VALUES ('Era Lane'); INSERT INTO htblscheduleinfo (infotype, scheduleid, userid) SELECT 6, " + ids[0] + ", MAX(userid) FROM htblusers");
                fields["id"] = ids[0]; fields["title"] = "er event 0";
                Assert.Contains("\"Error\":false", calendar.Save(browser, fields));
                browser = site.Admin(); // a new session: its helpdesk cache holds them

                Assert.Contains("<div id=\"eventreminders\" style=\"display: none;\"><a href=\"#\"><img alt=\"Events\" src=\"/images/date.png\" /><span></span></a><table style=\"display: none;\"><tbody></tbody></table></div>", site.Html(browser, "/Assets.aspx"));
                string cache = site.Html(browser, "/helpdesk/RefreshCache.aspx");
                Assert.Matches("\"Event\":{\"EventID\":" + ids[1] + ",\"Title\":\"er event 1\"[^}]*},\"ReminderTypes\":\\[0\\],\"User\":null,\"DueString\":\"1 hours, [0-9]+ minutes overdue\"", cache);
                Assert.Matches("\"EventID\":" + ids[0] + ",[^}]*},\"ReminderTypes\":\\[6\\],\"User\":{[^}]*\"Name\":\"Era Lane\"[^}]*},\"DueString\":null,\"ReminderTypeString\":\"Description altered\",\"ChangeDate\":\"[-0-9T:.]+\"", cache);
                // the script reads the event, writes a reminder's due text or a change's user, and posts as the Tasks widget does
                string script = site.Html(browser, "/js/main.master.js.aspx?canconfigure=1&agent=1&uid=1&servers=1&webversion=1.0");
                Assert.Contains("var ev = data.EventReminders[j].Event, reminder = data.EventReminders[j].ReminderTypes.indexOf(0) > -1;", script);
                Assert.Contains("href=\"/Calendar/Default.aspx?reid=' + ev.EventID + '&edit=1\"><b>' + htmlEncode(ev.Title)", script);
                Assert.Contains("if (reminder) event += '<div>' + htmlEncode(data.EventReminders[j].DueString) + '<\\/div>';\r\n                        else {", script);
                Assert.Contains("action=snoozeevent', { eid: row.attr('data-id'), min: row.find('.snoozeselect').val() }", script);
                Assert.Contains("? 'HelpdeskActions.aspx?action=dismissevent' : 'HelpdeskActions2.aspx?action=checkevent'), { eid: $(this).closest('tr').attr('data-id') }", script);
                // the session's background refresh (its first one at the session's start) may put back a list read before the posts: the agent clicks again
                string refreshed = "";
                for (int attempt = 0; attempt < 10 && !refreshed.Contains("\"EventReminders\":[]"); attempt++, Thread.Sleep(1000))
                {
                    foreach (string post in new[] { "HelpdeskActions2.aspx?action=snoozeevent&min=5&eid=" + ids[0], "HelpdeskActions.aspx?action=dismissevent&eid=" + ids[1], "HelpdeskActions2.aspx?action=checkevent&eid=" + ids[0] })
                        Assert.Contains("\"Error\":false", browser.PostAsync(site.Url("/helpdesk/" + post), new StringContent("")).Result.Content.ReadAsStringAsync().Result);
                    refreshed = site.Html(browser, "/helpdesk/RefreshCache.aspx");
                }
                Assert.Contains("\"EventReminders\":[]", refreshed);
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htbleventreminders WHERE eventid = " + ids[0] + " AND checked = 0 AND nextreminder > datetime('now', 'localtime')"));
            }
            finally
            {
                foreach (string id in ids)
                {
                    browser.PostAsync(site.Url("/Calendar/CalendarActions.aspx?action=deleteevent&id=" + id), new StringContent("")).Wait(); // out of the cache too
                    foreach (string table in new[] { "htbleventreminders", "htblscheduleinfo", "htblscheduleagents", "htblschedule" })
                        site.Execute("DELETE FROM " + table + " WHERE " + (table == "htbleventreminders" ? "eventid" : "scheduleid") + " = " + id);
                }
                site.Execute("DELETE FROM htbleventinfochecks; DELETE FROM htblusers WHERE name = 'Era Lane'");
                TicketTransferTests.Unmake(site);
            }
        }
    }
}
