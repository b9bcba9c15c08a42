using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>A ticket's page, the jobs of ticket.js's chunks that still stood in if (0): what the live refresh (pollticket)
    /// answers besides the notes and events (the agent, type, priority, follow up, subscribers, CC users, a note edited, the ticket
    /// made personal), a CC user's removal, a note added meanwhile with its links, Assign to me, Go to top and a note whose sending
    /// fails; each through the page's control, the script and the action's answer.</summary>
    [Collection("site")]
    public class TicketPageLiveRefreshTests
    {
        const string Actions = "/helpdesk/HelpdeskActions.aspx?action=";
        readonly Site site;
        public TicketPageLiveRefreshTests(Site site) { this.site = site; }

        string Post(HttpClient browser, string path, Dictionary<string, string> fields = null) =>
            browser.PostAsync(site.Url(path), new FormUrlEncodedContent(fields ?? new Dictionary<string, string>())).Result.Content.ReadAsStringAsync().Result;

        string Poll(HttpClient browser, long tid, string lastnoteid = "0") => Post(browser, Actions + "pollticket", new Dictionary<string, string> { ["tid"] = tid.ToString(),
            ["lastnoteid"] = lastnoteid, ["lastscheduleid"] = "0", ["addingnote"] = "0", ["isinternal"] = "false", ["editmode"] = "0" });

        [Fact]
        public void TheLiveRefreshShowsTheAgentTypePriorityAndFollowUpSetMeanwhile()
        {
            try
            {
                TicketPageStateTests.AsAgent(site, "Fan noise", (browser, tid, script) =>
                {
                    Assert.Contains("<div id=\"ticketflag\"></div>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                    string me = site.Scalar("SELECT agentid FROM htblagents WHERE userid = 1").ToString();
                    site.Execute("UPDATE htblticket SET agentid = " + me + ", priority = 3 WHERE ticketid = " + tid); // as another agent's page sets them
                    Assert.Contains("\"Error\":false", Post(browser, Actions + "addfollowup&id=" + tid + "&length=7"));
                    string poll = Poll(browser, tid);
                    Assert.Matches("\"AgentImg\":\"\\w+\\.png\"", poll);
                    Assert.Matches("\"TicketData\":\\[\"Built-in admin\",.*,\"General\",\"blank.png\",.*,\"High\"\\]", poll);
                    Assert.Contains("\"Flag\":\"7|orange\"", poll);
                    Assert.Contains("if (data.TicketData[0] != '') $('.Cagent').html('<img alt=\"\" src=\"/images/' + data.AgentImg + '\"", script);
                    Assert.Contains("else if (!$('#ticketagent > #pickup').length) {", script);
                    Assert.Contains("$('#tickettype').html('<img alt=\"\" width=\"16\" height=\"16\"/> ' + data.TicketData[6]).children('img').attr('src', '/helpdesk/icons/' + data.TicketData[7]);", script);
                    Assert.Contains("$('link[rel=\"shortcut icon\"]').attr('href', '/helpdesk/icons/' + data.TicketData[7]);", script);
                    Assert.Contains("$('#ticketpriority').css('color', data.TicketData[10]).html(data.TicketData[11])", script);
                    Assert.Contains("$('#ticketflag').html(data.Flag == '' ? '' : '<img src=\"/images/flag_' + data.Flag.split('|')[1] + '.png\"", script);
                });
            }
            finally { site.Execute("UPDATE htblticket SET flagged = 0, agentid = NULL WHERE subject = 'Fan noise'"); } // the widgets count the follow ups and agents' tickets
        }

        [Fact]
        public void TheLiveRefreshRedrawsTheSubscribersAndCcUsersWhomTheirXRemoves()
        {
            try
            {
                TicketPageStateTests.AsAgent(site, "Toner smear", (browser, tid, script) =>
                {
                    site.Execute("INSERT INTO htblusers (username, userdomain, name, email, telephone, mobile, department) VALUES ('cydc', 'LAB', 'Cyd Copy', 'cyd@lab.test', '555-0101', '555-0102', 'Finance')");
                    string cyd = site.Scalar("SELECT MAX(userid) FROM htblusers").ToString();
                    site.Execute("INSERT INTO htblticketuserrelation (ticketid, type, userid) VALUES (" + tid + ", 1, " + cyd + ")");
                    Assert.Contains("\"Error\":false", Post(browser, Actions + "subscribeself", new Dictionary<string, string> { ["ticks"] = tid.ToString() }));
                    string poll = Poll(browser, tid), row = site.Scalar("SELECT subscriberid FROM htblticketsubscribers WHERE ticketid = " + tid).ToString();
                    Assert.Contains("\"Subscribers\":[[\"" + row + "\",\"1\",\"Built-in admin\"", poll);
                    Assert.Contains("\"CCusers\":[[\"" + cyd + "\",\"Cyd Copy\",\"cydc\",\"LAB\",\"cyd@lab.test\",\"\",\"\",\"Finance\",\"555-0101\",\"555-0102\"", poll);
                    Assert.Contains("$('#ticketsubscribers').html($.map(data.Subscribers, function (value) {", script);
                    Assert.Contains("(value[1] != '1' ? 'opacity: 0.25; filter: alpha(opacity=25);' : '') + '\" data-type=\"1\" class=\"subscriptionitem\">", script);
                    Assert.Contains("$('#ccusers').html($.map(data.CCusers, ccUser).join(''));", script);
                    Assert.Contains("<img src=\"/images/tel2.gif\" width=\"18\" height=\"15\" /></td><td>' + value[8] + '</td></tr>';", script); // the telephone, not the department
                    Assert.Contains("cchtml += '<a class=\"deleteccuser\" href=\"/helpdesk/HelpdeskActions.aspx?action=deleteccuser&tid=' + window.ticketid + '&uid=' + value[0] + '\">", script);
                    Assert.Contains("$(document).on('click', '.deleteccuser', function (e) {\r\n    e.preventDefault();\r\n    var url = $(this).attr('href');", script);
                    Assert.Contains("\"Error\":false", Post(browser, Actions + "deleteccuser&tid=" + tid + "&uid=" + cyd));
                    Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblticketuserrelation WHERE ticketid = " + tid));
                    Assert.Contains("\"CCusers\":[]", Poll(browser, tid));
                });
            }
            finally { site.Execute("DELETE FROM htblticketsubscribers"); }
        }

        [Fact]
        public void ANoteEditedOrAddedMeanwhileShowsItsHistoryEditAndTimeLinks()
        {
            TicketPageStateTests.AsAgent(site, "Paper curls", (browser, tid, script) =>
            {
                site.Execute("INSERT INTO htblnotes (ticketid, userid, note, notetype) VALUES (" + tid + ", 1, 'Use tray 2', 1)");
                string note = site.Scalar("SELECT MAX(noteid) FROM htblnotes").ToString(), edit = Actions + "editnote&id=" + note;
                Assert.Matches("\"Lastnotes\":\\[\\[\"" + note + "\",\"1\",\"Use tray 2\",(\"[^\"]*\",){8}\"1\"", Poll(browser, tid, (int.Parse(note) - 1).ToString())); // [11]: the user may edit it
                Assert.Contains("(n[11] == '1' ? ' <a href=\"#\" class=\"editnote\" data-id=\"' + n[0] + '\">", script);
                Assert.Contains("(window.isagent ? timeWorkedLink(n[0], data.TimeWorked == 1) : '')", script);
                Assert.Contains("return ' <a href=\"#\" class=\"settimeworked\" data-nid=\"' + nid + '\"' + (shown ? '' : ' style=\"display: none;\"')", script);
                Assert.Contains("\"Error\":false", site.PostBack(browser, edit, site.Html(browser, edit), new Dictionary<string, string> { ["text"] = "Use tray 3" }).Content.ReadAsStringAsync().Result);
                Assert.Matches("\"EditedNotes\":\\[\\[\"" + note + "\",\"Use tray 3", Poll(browser, tid, note));
                Assert.Contains("$('#notenr' + e[0] + ' .notetext').html(e[1]);", script);
                Assert.Contains("$('#notenr' + e[0] + ' .noteheader > span').first().after(' <a href=\"#\" class=\"editnotehistory\" data-id=\"' + e[0] + '\"", script);
            });
        }

        [Fact]
        public void TheTicketMadePersonalMeanwhileIsShownSo()
        {
            TicketPageStateTests.AsAgent(site, "Salary slip", (browser, tid, script) =>
            {
                Assert.Contains("\"Ispersonal\":0", Poll(browser, tid));
                Assert.Contains("\"Error\":false", Post(browser, Actions + "setpersonal&ids=" + tid + "&type=1"));
                Assert.Contains("\"Ispersonal\":1", Poll(browser, tid));
                Assert.Contains("if (window.isagent) setPersonal(data.Ispersonal == 1);", script);
            });
        }

        [Fact]
        public void AssignToMeOpensTheAssignDialogWithTheAgentSignedIn()
        {
            try
            {
                TicketPageStateTests.AsAgent(site, "Docking station", (browser, tid, script) =>
                {
                    Assert.Contains("<a href=\"#\" id=\"assigntome\">Assign to me</a>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid), StringComparison.OrdinalIgnoreCase);
                    Assert.Contains("$(document).on('click', '#assigntome', function (e) {", script);
                    Assert.Matches("StandardDialog\\('/helpdesk/HelpdeskActions.aspx\\?action=assigntickets&me=1&id=' \\+ window.ticketid, '[^']+', savedTicket, 'Assign', tmprow\\);", script);
                    string dialog = Actions + "assigntickets&me=1&id=" + tid, me = site.Scalar("SELECT agentid FROM htblagents WHERE userid = 1").ToString(), form = site.Html(browser, dialog);
                    Assert.Contains("name=\"agentid\" value=\"" + me + "\"", form);
                    Assert.Contains("\"Error\":false", site.PostBack(browser, dialog, form, new Dictionary<string, string> { ["subscr"] = "0", ["Assign"] = "{\"" + tid + "\":\"\"}" }).Content.ReadAsStringAsync().Result);
                    Assert.Equal(me, site.Scalar("SELECT agentid FROM htblticket WHERE ticketid = " + tid).ToString());
                });
            }
            finally
            {
                site.Execute("DELETE FROM htblticketsubscribers");
                site.Execute("UPDATE htblticket SET agentid = NULL WHERE subject = 'Docking station'");
            }
        }

        [Fact]
        public void GoToTopAtTheNotesFootLeadsBackToThePagesTop()
        {
            TicketPageStateTests.AsAgent(site, "Slow login", (browser, tid, script) =>
            {
                Assert.Contains("<div id=\"notes\">", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                Assert.Contains("$('#notes').after($('<a href=\"#\" class=\"gototop\"/>').html('<img src=\"/images/arrowtop.png\" alt=\"\" width=\"16\" height=\"16\"\\/> ' + $('<div/>').text('Go to top').html()));", script, StringComparison.OrdinalIgnoreCase);
                Assert.Contains("$(document).on('click', '.gototop', function (e) {\r\n    e.preventDefault();\r\n    window.scrollTo(0, 0);", script);
            });
        }

        [Fact]
        public void ANoteWhoseSendingIsAnsweredWithNoAnswerSaysSo()
        {
            TicketPageStateTests.AsAgent(site, "Slow logoff", (browser, tid, script) =>
            {
                Assert.Contains("formaction=\"/helpdesk/HelpdeskActions2.aspx?action=sendmessage\"", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                Assert.Contains("if (ret.Error) CustomAlert(ret.Emsg, 'Error', 'error'); else location.reload();\r\n            }, error: unexpectedError });", script);
                Assert.Contains("if (xhr.status != 401) CustomAlert(!xhr.responseText || /<html/i.test(xhr.responseText) ? 'Unexpected error occurred' : xhr.responseText, 'Error', 'error');", script, StringComparison.OrdinalIgnoreCase);
            });
        }
    }
}
