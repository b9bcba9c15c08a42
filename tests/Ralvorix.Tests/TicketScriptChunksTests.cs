using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>A ticket's page, the jobs of ticket.js's first-commit chunks that stood in if (0): each control's handler run in Jint as
    /// the page runs it (TicketStateHoverTests' jQuery stand-in), its dialog answered by the helpdesk's action.</summary>
    [Collection("site")]
    public class TicketScriptChunksTests
    {
        readonly Site site;
        public TicketScriptChunksTests(Site site) { this.site = site; }

        Jint.Engine Run(HttpClient browser, long tid, string script)
        {
            var js = new Jint.Engine();
            js.SetValue("post", new Func<string, string, string>((url, body) => browser.PostAsync(site.Url(url),
                new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded")).Result.Content.ReadAsStringAsync().Result));
            js.SetValue("postForm", new Func<string, string, string, string>((url, field, value) => browser.PostAsync(site.Url(url),
                new FormUrlEncodedContent(new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["priority"] = "3", [field] = value })).Result.Content.ReadAsStringAsync().Result));
            js.Execute(TicketStateHoverTests.JQuery);
            // .attr({ ... }) sets, as jQuery's does (the stand-in reads one argument as a name)
            js.Execute("var q0 = q; q = function (sel) { var p = q0(sel), attr = p.attr; return new Proxy(p, { get: function (t, k) { return k !== 'attr' ? p[k] : " +
                "function (a) { var r = attr.apply(null, arguments); return typeof a === 'object' ? p : r; }; } }); };");
            // the main master's history type names, which the History's rows read
            js.Execute(Regex.Match(site.Html(browser, WebUtility.HtmlDecode(Regex.Match(site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid),
                "src=\"(/js/main\\.master\\.js\\.aspx\\?[^\"]*)\"").Groups[1].Value)), "var historyType = [\\s\\S]*$").Value);
            // the main master's dialog: its button posts the form (here: the priority High) with the tickets under the button's name
            js.Execute("var dialogs = []; function StandardDialog(url, title, done, button, tmprow) { dialogs.push(title); done(postForm(url, button, JSON.stringify(tmprow))); }");
            js.Execute("window.ticketid = " + tid + ";");
            js.Execute(script);
            return js;
        }

        [Fact]
        public void AlterTicketPriorityShowsTheNewPriorityAtOnceAndTheHistoryAnew()
        {
            TicketPageStateTests.AsAgent(site, "Loud fan", (browser, tid, script) =>
            {
                var js = Run(browser, tid, script);
                js.Execute("handlers['click #changepriority']();");
                Assert.Equal("3", site.Scalar("SELECT priority FROM htblticket WHERE ticketid = " + tid).ToString());
                string log = js.Evaluate("log.join('\\n')").ToString();
                Assert.Contains("#ticketpriority.html(High)", log);
                Assert.Contains("#ticketpriority.attr(title, Priority: High)", log);
                Assert.Contains("#notificationsdiv tr[data-tid=\"" + tid + "\"].remove()", log);
                Assert.Contains("#tickethistory.empty()", log); // updateHistory's rows
            });
        }
            [Fact]
        public void ANoteAddedMeanwhileLinksItsWriterAndShowsTheTicketIsPersonal()
        {
            TicketPageStateTests.AsAgent(site, "Cold office", (browser, tid, script) =>
            {
                site.Execute("INSERT INTO htblusers (username, userdomain, name, email) VALUES ('cydn', 'LAB', 'Cyd Note', 'cydn@lab.test')");
                string cyd = site.Scalar("SELECT MAX(userid) FROM htblusers").ToString();
                site.Execute("INSERT INTO htblnotes (ticketid, userid, note, notetype) VALUES (" + tid + ", " + cyd + ", 'Still cold', 1)");
                site.Execute("INSERT INTO htblusers (username, userdomain, name, email) VALUES ('', '', 'Hal Desk', 'hal@lab.test')");
                string hal = site.Scalar("SELECT MAX(userid) FROM htblusers").ToString();
                site.Execute("INSERT INTO htblnotes (ticketid, userid, note, notetype) VALUES (" + tid + ", " + hal + ", 'Heater ordered', 2)");
                string nid = site.Scalar("SELECT MAX(noteid) FROM htblnotes").ToString();
                var js = Run(browser, tid, script);
                js.Execute("window.lastnoteid = " + (int.Parse(nid) - 2) + "; window.lastscheduleid = 0; window.isagent = true; none['#notenr" + (int.Parse(nid) - 1) + "'] = none['#notenr" + nid + "'] = 1; pollTicket();"); // the notes not on the page yet
                string log = js.Evaluate("log.join('\\n')").ToString(), personal = "<img class=\"ticketispersonal\" alt=\"\" src=\"/images/imessage-32.png\" width=\"32\" height=\"32\" style=\"display: none;\" title=\"Ticket is personal\"/> ";
                // the public note of a domain user: their user page; the internal note of a user outside the domain: the list of their tickets
                Assert.Contains("<div class=\"noteheader\">" + personal + "<a style=\"font-weight: bold;\" href=\"/user.aspx?username=cydn&userdomain=LAB\" class=\"popup\" rel=\"u||LAB||cydn\">Cyd Note</a> <a href=\"#\" class=\"settimeworked\" data-nid=\"" + (int.Parse(nid) - 1) + "\" style=\"display: none;\"", log, StringComparison.OrdinalIgnoreCase);
                Assert.Contains("<div class=\"internalnote\"><div class=\"noteheader\">" + personal.Substring(0, personal.IndexOf("title")), log);
                Assert.Contains("\"/> <a href=\"/helpdesk/Tickets.aspx?uid=" + hal + "\" style=\"font-weight: bold;\">Hal Desk</a> <a href=\"#\" class=\"settimeworked\" data-nid=\"" + nid + "\"", log);
                // the page's own notes: the same picture, shown once the ticket is made personal
                browser.PostAsync(site.Url("/helpdesk/HelpdeskActions.aspx?action=setpersonal&ids=" + tid + "&type=1"), new StringContent("")).Wait();
                Assert.Contains("<div class=\"noteheader\">" + personal.Replace(" style=\"display: none;\"", ""), site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid), StringComparison.OrdinalIgnoreCase);
            });
        }
    }
}
