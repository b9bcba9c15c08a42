using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>A ticket's page as an agent: spam, close with a reason and reopen, delete, a note's files, time worked, personal and
    /// the history, each as its control (page) and script (~/js/ticket.js.aspx) post it to the helpdesk's actions.</summary>
    [Collection("site")]
    public class TicketPageStateTests
    {
        readonly Site site;
        public TicketPageStateTests(Site site) { this.site = site; }

        internal static long NewTicket(Site site, string subject)
        {
            site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam) VALUES ('" + subject + "', 1, 2, 1, 1, 1, 0)");
            long tid = (long)site.Scalar("SELECT MAX(ticketid) FROM htblticket");
            site.Execute("INSERT INTO htblnotes (ticketid, userid, note, notetype) VALUES (" + tid + ", 1, 'Text', 3)");
            site.Execute("INSERT INTO htblhistory (ticketid, typeid, userid, noteid) SELECT ticketid, 13, userid, noteid FROM htblnotes WHERE ticketid = " + tid);
            site.Execute("UPDATE htblticket SET histid = (SELECT MAX(histid) FROM htblhistory) WHERE ticketid = " + tid);
            site.Execute("INSERT INTO htblticketteam (ticketid, teamid) VALUES (" + tid + ", 1)");
            return tid;
        }

        void AsAgent(string subject, Action<HttpClient, long, string> job) => AsAgent(site, subject, job);

        /// <summary>Runs a job as an agent (the built-in admin made one by the helpdesk's first run, undone after) on a new ticket.</summary>
        internal static void AsAgent(Site site, string subject, Action<HttpClient, long, string> job)
        {
            var browser = site.Admin();
            browser.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) Chrome/120.0"); // the states' styles read it
            long filters = (long)site.Scalar("SELECT COUNT(*) FROM htblcustomticketfilters WHERE userid = 1");
            try
            {
                var first = new MultipartFormDataContent { { new StringContent(""), "__VIEWSTATE" }, { new StringContent("x"), "dsend" } };
                Assert.Contains("\"Error\":false", browser.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=hdfirstrun"), first).Result.Content.ReadAsStringAsync().Result);
                job(browser, NewTicket(site, subject), site.Html(browser, "/js/ticket.js.aspx?access=1&tid=1"));
            }
            finally
            {
                site.Execute("DELETE FROM htblagentteam");
                site.Execute("DELETE FROM htblagentconfig");
                site.Execute("DELETE FROM htblagents");
                if (filters == 0) site.Execute("DELETE FROM htblcustomticketfilters WHERE userid = 1");
                site.Execute("UPDATE htblsetup SET firstrun = 1");
            }
        }

        string Post(HttpClient browser, string path, HttpContent form) => browser.PostAsync(site.Url(path), form).Result.Content.ReadAsStringAsync().Result;

        string Post(HttpClient browser, string path, Dictionary<string, string> fields = null) => Post(browser, path, new FormUrlEncodedContent(fields ?? new Dictionary<string, string>()));

        [Fact]
        public void ATicketMarkedSpamIsMarkedNotSpamFromItsPage()
        {
            AsAgent("Cheap pills", (browser, tid, script) =>
            {
                Assert.Contains("<a href=\"#\" id=\"declarespam\">Mark as spam</a>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                Assert.Contains("$(document).on('click', '#declarespam', function (e) {", script);
                Assert.Contains("$.post('/helpdesk/HelpdeskActions2.aspx?action=declarespam&tid=' + window.ticketid", script);
                Assert.Contains("\"Error\":false", Post(browser, "/helpdesk/HelpdeskActions2.aspx?action=declarespam&tid=" + tid));
                Assert.Equal("1/1", site.Scalar("SELECT spam || '/' || ticketstateid FROM htblticket WHERE ticketid = " + tid));
                Assert.Contains("<a href=\"#\" id=\"notspam\">", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                Assert.Contains("$.post('/helpdesk/HelpdeskActions.aspx?action=despamify&tid=' + window.ticketid, ticketAnswer);", script);
                Assert.Contains("\"Error\":false", Post(browser, "/helpdesk/HelpdeskActions.aspx?action=despamify&tid=" + tid));
                Assert.Equal("0/2", site.Scalar("SELECT spam || '/' || ticketstateid FROM htblticket WHERE ticketid = " + tid));
            });
        }

        [Fact]
        public void ATicketClosedWithAReasonIsReopenedInTheDefaultState()
        {
            AsAgent("VPN drops", (browser, tid, script) =>
            {
                Assert.Contains("<input type=\"text\" id=\"closereason\" placeholder=\"Reason\" /> <a href=\"#\" id=\"closeticket2\">Close ticket</a>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                Assert.Contains("helpdesk/HelpdeskActions2.aspx?action=closeticket', { id: window.ticketid, reason: $('#closereason').val() == '' ? '' : ': ' + htmlEncode($('#closereason').val()) }", script);
                Assert.Contains("\"Error\":false", Post(browser, "/helpdesk/HelpdeskActions2.aspx?action=closeticket", new Dictionary<string, string> { ["id"] = tid.ToString(), ["reason"] = ": Router updated" }));
                Assert.Equal("1", site.Scalar("SELECT ticketstateid FROM htblticket WHERE ticketid = " + tid).ToString());
                Assert.Equal("<b>Ticket closed</b>: Router updated", site.Scalar("SELECT note FROM htblnotes WHERE ticketid = " + tid + " ORDER BY noteid DESC LIMIT 1"));
                // closed: the note form goes, Reopen ticket posts the default state through changestates
                string page = site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid);
                Assert.DoesNotContain("id=\"frmaddnote\"", page);
                Assert.Contains("<a href=\"#\" id=\"reopenticket\" data-state=\"2\">Reopen ticket</a>", page);
                Assert.Contains("helpdesk/HelpdeskActions2.aspx?action=changestates', { Change: JSON.stringify(tmprow), state: $(this).attr('data-state') }", script);
                Assert.Contains("\"Error\":false", Post(browser, "/helpdesk/HelpdeskActions2.aspx?action=changestates", new Dictionary<string, string> { ["Change"] = "{\"" + tid + "\":\"\"}", ["state"] = "2" }));
                Assert.Equal("2", site.Scalar("SELECT ticketstateid FROM htblticket WHERE ticketid = " + tid).ToString());
                Assert.Contains("id=\"frmaddnote\"", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
            });
        }

        [Fact]
        public void ATicketIsDeletedFromItsPage()
        {
            AsAgent("Old laptop", (browser, tid, script) =>
            {
                Assert.Contains("<a href=\"#\" id=\"deleteticket\">Delete ticket</a>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                Assert.Contains("$(document).on('click', '#deleteticket', function (e) {", script);
                Assert.Contains("$.post('/helpdesk/HelpdeskActions.aspx?action=deletetickets&ids=' + window.ticketid", script);
                Assert.Contains("\"Error\":false", Post(browser, "/helpdesk/HelpdeskActions.aspx?action=deletetickets&ids=" + tid));
                Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblticket WHERE ticketid = " + tid));
                Assert.Contains("This ticket has been deleted", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
            });
        }

        [Fact]
        public void ANotesFileIsListedDownloadedAndDeleted()
        {
            AsAgent("Printer jammed", (browser, tid, script) =>
            {
                var form = new MultipartFormDataContent();
                foreach (var f in new Dictionary<string, string> { ["tid"] = tid.ToString(), ["notetype"] = "1", ["inlineattachments"] = "0", ["templateattachments"] = "0", ["txtmail"] = "Log attached" })
                    form.Add(new StringContent(f.Value), f.Key);
                form.Add(new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes("tray 2 jam")), "attachment", "trayjam.log");
                Assert.Contains("\"Error\":false", Post(browser, "/helpdesk/HelpdeskActions2.aspx?action=sendmessage", form));
                string page = site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid);
                var link = Regex.Match(page, "href=\"(HelpdeskActions.aspx\\?action=getattachement&amp;fileuid=[^\"]+)\">trayjam.log</a> <a class=\"delAttachment\" href=\"#\" data-id=\"(\\d+)\"");
                Assert.True(link.Success);
                Assert.Equal("tray 2 jam", site.Html(browser, "/helpdesk/" + link.Groups[1].Value.Replace("&amp;", "&")));
                Assert.Contains("helpdesk/HelpdeskActions.aspx?action=deletesingleattachment&attachmentid=' + attachmentElement.data('id');", script);
                Assert.Contains("\"Error\":false", Post(browser, "/helpdesk/HelpdeskActions.aspx?action=deletesingleattachment&attachmentid=" + link.Groups[2].Value));
                Assert.DoesNotContain(">trayjam.log</a>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
            });
        }

        [Fact]
        public void TimeWorkedOnANoteIsShownOnItAndOnTheTicket()
        {
            AsAgent("Slow PC", (browser, tid, script) =>
            {
                site.Execute("INSERT INTO htblnotes (ticketid, userid, note, notetype) VALUES (" + tid + ", 1, 'Cleaned it', 1)");
                string nid = site.Scalar("SELECT MAX(noteid) FROM htblnotes").ToString();
                Assert.Contains("class=\"settimeworked\" data-nid=\"" + nid + "\"", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                Assert.Contains("helpdesk/HelpdeskActions.aspx?action=settimeworked&id=' + window.ticketid + '&nid=' + $(this).attr('data-nid'), ('Set time worked on'), reloadTicket, '", script); // its button's Ok (the translations keep the first spelling asked for: OK where the helpdesk's inactive agent message asked first)
                var form = new MultipartFormDataContent { { new StringContent(""), "__VIEWSTATE" }, { new StringContent("0"), "days" }, { new StringContent("1"), "hours" }, { new StringContent("30"), "minutes" } };
                Assert.Contains("\"Error\":false", Post(browser, "/helpdesk/HelpdeskActions.aspx?action=settimeworked&id=" + tid + "&nid=" + nid, form));
                string page = site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid);
                Assert.Contains("<div class=\"notetimeworked\"><b>Worked on:</b> 1&nbsp;hours 30&nbsp;minutes (Built-in admin)</div>", page, StringComparison.OrdinalIgnoreCase); // 'hours' as the translations hold it ('Hours' once a dialog asked for that first)
                Assert.Contains("<b>Time worked on:</b> 1&nbsp;hours&nbsp;30&nbsp;minutes", page, StringComparison.OrdinalIgnoreCase);
            });
        }

        [Fact]
        public void ATicketIsMadePersonalAndItsHistoryShowsIt()
        {
            AsAgent("Private matter", (browser, tid, script) =>
            {
                Assert.Contains("<a href=\"#\" id=\"setpersonalon\"><span>Set personal</span></a>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid), StringComparison.OrdinalIgnoreCase); // the translations keep the first spelling asked for
                Assert.Contains("helpdesk/HelpdeskActions.aspx?action=setpersonal&ids=' + window.ticketid + '&type=' + (element.attr('id') == 'setpersonalon' ? 1 : 0)", script);
                Assert.Contains("\"Error\":false", Post(browser, "/helpdesk/HelpdeskActions.aspx?action=setpersonal&ids=" + tid + "&type=1"));
                Assert.Contains("<a href=\"#\" id=\"setpersonaloff\"><span>Unset personal</span></a>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid), StringComparison.OrdinalIgnoreCase);
                // the history link draws what gettickethistory answers, its types named
                Assert.Contains("$(document).on('click', '#showhistory', function (e) {", script);
                Assert.Contains("historyType.names[dat[i][0]]", script); // the types' words, as main.master.js writes them for both masters
                Assert.Contains(" 42: 'Set personal',", site.Html(browser, "/js/main.master.js.aspx?servers=0"), StringComparison.OrdinalIgnoreCase);
                string history = Post(browser, "/helpdesk/HelpdeskActions.aspx?action=gettickethistory&tid=" + tid);
                Assert.Matches("\\[\"42\",\"Built-in admin\",", history);
                Assert.Matches("\\[\"13\",", history);
            });
        }

        [Fact]
        public void ATicketsHistoryListsItsSlaTimeChangeBesideItsNote()
        {
            AsAgent("Slow printer", (browser, tid, script) =>
            {
                // an SLA, then Alter SLA with a new time (1 day): the newest history row's action is that time, a date's text
                const string actions = "/helpdesk/HelpdeskActions.aspx?action=";
                string row = "{\"" + tid + "\":\"\"}";
                Func<string, Dictionary<string, string>, string> dialog = (action, fields) => site.PostBack(browser, actions + action, site.Html(browser, actions + action), fields).Content.ReadAsStringAsync().Result;
                Assert.Contains("\"Error\":false", dialog("customsla&id=" + tid + "&one=1", new Dictionary<string, string> { ["slaname"] = "Rush", ["hours"] = "0",
                    ["sladay1"] = "0", ["slahour1"] = "4", ["slaminute1"] = "0", ["sladay2"] = "1", ["slahour2"] = "0", ["slaminute2"] = "0", ["Ok"] = row }));
                Assert.Contains("\"Error\":false", dialog("changesla&id=" + tid, new Dictionary<string, string> { ["sladay"] = "1", ["slahour"] = "0", ["slaminute"] = "0", ["Alter"] = row }));
                string history = Post(browser, actions + "gettickethistory&tid=" + tid);
                Assert.Contains("\"Error\":false", history);
                Assert.Matches("\\[\"27\",", history); // Ticket SLA time increased
                Assert.Matches("\\[\"13\",", history); // the ticket's first note (its action the note's id)
            });
        }

        [Fact]
        public void ATicketsHistoryWritesANoteThatChangedItsStateWithoutTheNotesId()
        {
            AsAgent("Cartridge empty", (browser, tid, script) =>
            {
                // a public note that sets Awaiting user, its mail not sent (status 2: the row's resend link)
                var note = new MultipartFormDataContent();
                foreach (var f in new Dictionary<string, string> { ["tid"] = tid.ToString(), ["notetype"] = "1", ["inlineattachments"] = "0", ["templateattachments"] = "0",
                    ["txtmail"] = "Please refill", ["notestatechange"] = "4" })
                    note.Add(new StringContent(f.Value), f.Key);
                Assert.Contains("\"Error\":false", Post(browser, "/helpdesk/HelpdeskActions2.aspx?action=sendmessage", note));
                string nid = site.Scalar("SELECT MAX(noteid) FROM htblnotes").ToString();
                site.Execute("UPDATE htblhistory SET status = 2 WHERE typeid = 30 AND noteid = " + nid);
                // the History link's rows (updateHistory) in Jint, the main master's type names before it
                var js = new Jint.Engine();
                js.SetValue("post", new Func<string, string, string>((url, body) => Post(browser, url, new StringContent(body, System.Text.Encoding.UTF8, "application/x-www-form-urlencoded"))));
                js.Execute(TicketStateHoverTests.JQuery);
                js.Execute(Regex.Match(site.Html(browser, System.Net.WebUtility.HtmlDecode(Regex.Match(site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid),
                    "src=\"(/js/main\\.master\\.js\\.aspx\\?[^\"]*)\"").Groups[1].Value)), "var historyType = [\\s\\S]*$").Value);
                js.Execute("window.ticketid = " + tid + ";");
                js.Execute(script);
                js.Execute("updateHistory();");
                string rows = js.Evaluate("log.join('\\n')").ToString();
                Assert.Contains("<td>Note added and state changed: Awaiting user <br/>by <b>Built-in admin</b></td>", rows, StringComparison.OrdinalIgnoreCase);
                Assert.Contains("<a href=\"#\" class=\"tryresendingnote\" data-nid=\"" + nid + "\">", rows);
                Assert.Contains("<td>Ticket created<br/>", rows, StringComparison.OrdinalIgnoreCase); // the first note's row: no id either
            });
        }
    }
}
