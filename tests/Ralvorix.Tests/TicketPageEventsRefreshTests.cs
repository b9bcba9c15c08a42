using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>A ticket's page, the jobs whose script chunks stood in if (0): its events (added through
    /// HelpdeskActions2's addtask, linked in the calendar, removed), an asset removed, the live refresh (pollticket), a note sent
    /// again, a knowledgebase article made from the ticket, a calendar file's preview, the note's file checks, and a note's writer
    /// from outside the helpdesk added as CC user; each through the page's control, the script's post and the database.</summary>
    [Collection("site")]
    public class TicketPageEventsRefreshTests
    {
        const string Actions = "/helpdesk/HelpdeskActions.aspx?action=";
        readonly Site site;
        public TicketPageEventsRefreshTests(Site site) { this.site = site; }

        string Post(HttpClient browser, string path, Dictionary<string, string> fields = null) =>
            browser.PostAsync(site.Url(path), new FormUrlEncodedContent(fields ?? new Dictionary<string, string>())).Result.Content.ReadAsStringAsync().Result;

        string Poll(HttpClient browser, long tid, int lastnoteid = 0) => Post(browser, Actions + "pollticket", new Dictionary<string, string> { ["tid"] = tid.ToString(),
            ["lastnoteid"] = lastnoteid.ToString(), ["lastscheduleid"] = "0", ["addingnote"] = "0", ["isinternal"] = "false", ["editmode"] = "0" });

        string SendNote(HttpClient browser, long tid, string text, string file, string content)
        {
            var note = new MultipartFormDataContent();
            foreach (var f in new Dictionary<string, string> { ["tid"] = tid.ToString(), ["notetype"] = "1", ["inlineattachments"] = "0", ["templateattachments"] = "0", ["txtmail"] = text })
                note.Add(new StringContent(f.Value), f.Key);
            note.Add(new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(content)), "attachment", file);
            return browser.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=sendmessage"), note).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void AnEventAddedFromTheTicketIsListedAndRemovedThroughItsControl()
        {
            TicketPageStateTests.AsAgent(site, "Toner low", (browser, tid, script) =>
            {
                Assert.Contains("<a href=\"#\" id=\"addevent\">Add event</a>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                Assert.Contains("StandardDialog('/helpdesk/HelpdeskActions2.aspx?action=addtask&tid=' + window.ticketid, 'Add event', ticketAnswer, 'Add', tmprow,undefined, {preSubmitCheck", script);
                string add = "/helpdesk/HelpdeskActions2.aspx?action=addtask&tid=" + tid, agent = site.Scalar("SELECT agentid FROM htblagents WHERE userid = 1").ToString();
                string answer = site.PostBack(browser, add, site.Html(browser, add), new Dictionary<string, string> { ["title"] = "Swap toner", ["description"] = "Tray 2",
                    ["agents"] = agent + ";1", ["date"] = "12/20/2030", ["txtStart"] = "10:00", ["enddate"] = "12/20/2030", ["txtEnd"] = "11:00", ["reminder"] = "15",
                    ["scheduletype"] = "1", ["schedulestate"] = "3" }).Content.ReadAsStringAsync().Result;
                Assert.Contains("\"Error\":false", answer);
                string id = site.Scalar("SELECT scheduleid FROM htblschedule WHERE ticketid = " + tid + " AND title = 'Swap toner' AND date = '2030-12-20 10:00:00'").ToString();
                Assert.Equal(agent, site.Scalar("SELECT agentid FROM htblscheduleagents WHERE scheduleid = " + id).ToString());
                Assert.Equal("3/1", site.Scalar("SELECT (SELECT ticketstateid FROM htblticket WHERE ticketid = " + tid + ") || '/' || COUNT(*) FROM htblhistory WHERE typeid = 8 AND scheduleid = " + id));
                Assert.Contains("<a href=\"#\" class=\"removetask\" data-id=\"" + id + "\">Remove</a>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                Assert.Contains("$.post('HelpdeskActions.aspx?action=removetask&schedid=' + id, ticketAnswer);", script);
                Assert.Contains("\"Error\":false", Post(browser, Actions + "removetask&schedid=" + id));
                Assert.DoesNotContain("Swap toner", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
            });
        }

        [Fact]
        public void AnEventTheCalendarLinksToTheTicketShowsOnItsPageAndInItsLiveRefresh()
        {
            TicketPageStateTests.AsAgent(site, "Scanner offline", (browser, tid, script) =>
            {
                string save = "/Calendar/CalendarActions.aspx?action=scheduleinfo";
                Assert.Contains("\"Error\":false", site.PostBack(browser, save, site.Html(browser, save), new Dictionary<string, string> { ["title"] = "Technician visit", ["typeid"] = "1",
                    ["startdate"] = "11/05/2030", ["starttime"] = "09:00", ["enddate"] = "11/05/2030", ["endtime"] = "10:00", ["reminder"] = "0", ["ticketid"] = tid.ToString() }).Content.ReadAsStringAsync().Result);
                Assert.Matches("<table id=\"ticketevents\"><tr data-id=\"\\d+\">.*Technician visit</a></td><td>11/05/2030 09:00 - 11/05/2030 10:00</td>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                Assert.Contains("\"Lastschedules\":[[", Poll(browser, tid));
                Assert.Contains("$('#ticketevents').append(eventRow(s[0], s[1], s[2], s[3], s[4], s[5], s[6], s[7]));", script);
            });
        }

        [Fact]
        public void AnAssetIsRemovedThroughTheControlBesideIt()
        {
            TicketPageStateTests.AsAgent(site, "Slow disk", (browser, tid, script) =>
            {
                site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain) VALUES ('DEL-PC5', 'DEL-PC5', -1, '192.0.2.55', -1, 'DELDOM')");
                string asset = site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetName = 'DEL-PC5'").ToString();
                Assert.Contains("\"Error\":false", Post(browser, Actions + "addassettoticket&tid=" + tid + "&id=" + asset));
                Assert.Contains("DEL-PC5</a> <a href=\"#\" class=\"delasset\" data-id=\"" + asset + "\">x</a>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                Assert.Contains("$.post('HelpdeskActions.aspx?action=delasset&tid=' + window.ticketid + '&assetid=' + id, ticketAnswer);", script);
                Assert.Contains("\"Error\":false", Post(browser, Actions + "delasset&tid=" + tid + "&assetid=" + asset));
                Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblticketasset WHERE ticketid = " + tid));
                Assert.Contains("<span id=\"ticketassets\"></span>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
            });
        }

        [Fact]
        public void TheLiveRefreshAnswersTheUsersCardAndLastUpdateForAUserOfNoDomainAccount()
        {
            TicketPageStateTests.AsAgent(site, "No dial tone", (browser, tid, script) =>
            {
                site.Execute("INSERT INTO htblusers (name, email, telephone) VALUES ('Ivo Park', 'ivo@example.test', '555-0142')"); // as Add user makes one: no username, no domain
                site.Execute("UPDATE htblticket SET fromuserid = (SELECT MAX(userid) FROM htblusers) WHERE ticketid = " + tid);
                string page = site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid);
                Assert.Contains("<div id=\"ticketediting\"></div><div id=\"addingnotes\"></div><div id=\"lastupdate\"></div><div id=\"ticketclient\"></div>", page);
                string poll = Poll(browser, tid, int.Parse(Regex.Match(page, "window.lastnoteid=(\\d+)").Groups[1].Value));
                Assert.Contains("\"ClientData\":[\"" + site.Scalar("SELECT MAX(userid) FROM htblusers") + "\",\"Ivo Park\",\"\",\"\",\"ivo@example.test\",\"\",\"\",\"\",\"555-0142\"", poll);
                Assert.Contains("last updated on", poll);
                Assert.Contains("helpdesk/HelpdeskActions.aspx?action=pollticket', { tid: window.ticketid, lastnoteid: window.lastnoteid, lastscheduleid: window.lastscheduleid,", script);
                Assert.Contains("$('#lastupdate').html(data.UpdateText);\r\n        if (data.ClientData.length) $('#ticketclient').html(clientCard(data.ClientData));", script);
                Assert.Contains("$('#ticketediting').html(data.EditingUsers == '' ? '' : 'This ticket is being edited by ' + htmlEncode(data.EditingUsers));", script);
            });
        }

        [Fact]
        public void ANoteThatFailedIsSentAgainFromTryResendingNote()
        {
            TicketPageStateTests.AsAgent(site, "Mail bounced", (browser, tid, script) =>
            {
                site.Execute("INSERT INTO htblnotes (ticketid, userid, note, notetype) VALUES (" + tid + ", 1, 'Reboot it', 1)");
                string note = site.Scalar("SELECT MAX(noteid) FROM htblnotes").ToString();
                site.Execute("INSERT INTO htblhistory (ticketid, typeid, userid, noteid, status) VALUES (" + tid + ", 11, 1, " + note + ", 2)"); // its mail not sent
                Assert.Contains("\"Unsentnotes\":[" + note + "]", Poll(browser, tid));
                Assert.Contains("header.append(' <a href=\"#\" class=\"tryresendingnote\" data-nid=\"' + nid + '\">Try resending note</a>');", script);
                Assert.Contains("$.post('HelpdeskActions.aspx?action=tryresending&nid=' + nid, function (data) {", script);
                Assert.Contains("\"Error\":false", Post(browser, Actions + "tryresending&nid=" + note));
                Assert.Contains("\"Unsentnotes\":[]", Poll(browser, tid));
            });
        }

        [Fact]
        public void AKnowledgebaseArticleIsMadeFromTheTicket()
        {
            TicketPageStateTests.AsAgent(site, "Paper jam in tray 3", (browser, tid, script) =>
            {
                Assert.Contains("<a href=\"#\" id=\"kbarticle\">Add knowledgebase article</a>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                Assert.Contains("$(document).on('click', '#kbarticle', function (e) {\r\n    e.preventDefault();\r\n    window.open('/Knowledgebase/Default.aspx?tickart=' + window.ticketid, '_blank');", script);
                Assert.Contains("KnowledgebasePageActions.aspx?action=addknowledgebytick&tick=" + tid, site.Html(browser, "/Knowledgebase/Default.aspx?tickart=" + tid));
                string add = "/Knowledgebase/KnowledgebasePageActions.aspx?action=addknowledgebytick&tick=" + tid;
                Assert.Contains("value=\"Paper jam in tray 3\"", site.Html(browser, add));

                // posted back as the dialog posts it, with a title that holds an apostrophe: the article keeps the title as typed
                string kb = "/Knowledgebase/KnowledgebaseOptions/KnowledgebaseActions.aspx?action=", cats = kb + "addkbcategory";
                site.PostBack(browser, cats, site.Html(browser, cats), new Dictionary<string, string> { ["title"] = "Printers97", ["color"] = "#336699", ["chksm"] = Site.Checksum("Printers97") });
                string catid = site.Scalar("SELECT categoryid FROM htblknowledgebasecategories WHERE name = 'Printers97'").ToString();
                try
                {
                    string answer = site.PostBack(browser, add, site.Html(browser, add), new Dictionary<string, string> { ["category"] = catid, ["title"] = "Tray 3's paper jam", ["text"] = "Open tray 3." })
                        .Content.ReadAsStringAsync().Result;
                    Assert.Contains("\"Error\":false", answer);
                    Assert.Equal("Tray 3's paper jam", site.Scalar("SELECT name FROM htblknowledgebase WHERE categoryid = " + catid));
                }
                finally
                {
                    object kbid = site.Scalar("SELECT kbid FROM htblknowledgebase WHERE categoryid = " + catid);
                    if (kbid != null) Post(browser, "/Knowledgebase/KnowledgebasePageActions.aspx?action=delkbarticle&kbid=" + kbid);
                    Post(browser, kb + "delCat&categoryid=" + catid);
                }
            });
        }

        [Fact]
        public void ACalendarFileIsPreviewedFromItsLinkOnTheTicket()
        {
            TicketPageStateTests.AsAgent(site, "Service visit", (browser, tid, script) =>
            {
                Assert.Contains("\"Error\":false", SendNote(browser, tid, "Invite", "visit.ics",
                    "BEGIN:VCALENDAR\r\nVERSION:2.0\r\nBEGIN:VEVENT\r\nUID:1@lab\r\nDTSTART:20301220T100000Z\r\nDTEND:20301220T110000Z\r\nSUMMARY:Printer service\r\nLOCATION:Room B12\r\nEND:VEVENT\r\nEND:VCALENDAR\r\n"));
                string page = site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid);
                Assert.Contains("<div id=\"attachmentdisplay\"", page);
                string fid = Regex.Match(page, "<a data-fid=\"(\\d+)\"[^>]*>visit.ics</a>").Groups[1].Value;
                Assert.Matches("\"AddedRows\":\\[\\[\"12/20/2030 [^\"]*\",\"12/20/2030 [^\"]*\",\"Printer service\",[^,]*,\"Room B12\"", Post(browser, Actions + "geticalendar&fid=" + fid));
                Assert.Contains("$(document).on('mouseenter', '.notefiles .attach a[data-fid]', function (e) {", script);
                Assert.Contains("else if(imgtxt == \"ics\") {\r\n            $.post('/helpdesk/HelpdeskActions.aspx?action=geticalendar&fid=' + link.attr('data-fid'), function (data) {", script);
            });
        }

        [Fact]
        public void ANoteIsSentOnlyOnceItsFileIsCheckedAndFound()
        {
            TicketPageStateTests.AsAgent(site, "Scan to mail", (browser, tid, script) =>
            {
                Assert.Contains("window.maxFileSize = '102400'", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid)); // kB, web.config's maxRequestLength
                Assert.Contains("noteFileError(function (error) {\r\n        if (!error) $.ajax({ url: url, type: 'POST', data: new FormData(form)", script);
                Assert.Contains("CustomAlert('The file is too big to upload to the webserver. Maximum file size is ' + Math.floor(window.maxFileSize / 1024) + ' MB.', 'File error', 'error');", script);
                Assert.Contains("if (missing.length) CustomAlert('These files can no longer be found: ' + htmlEncode(missing.join(', ')) + '.', 'File error', 'error');", script);
            });
        }

        [Fact]
        public void ANotesWriterFromOutsideTheHelpdeskIsAddedAsCcUser()
        {
            TicketPageStateTests.AsAgent(site, "Floor 3 printer", (browser, tid, script) =>
            {
                site.Execute("INSERT INTO htblusers (name, email) VALUES ('Out Sider', 'outsider@example.test')");
                string user = site.Scalar("SELECT MAX(userid) FROM htblusers").ToString();
                site.Execute("INSERT INTO htblnotes (ticketid, userid, note, notetype) VALUES (" + tid + ", " + user + ", 'Same here', 1)"); // a mail reply from someone not on the ticket
                string note = site.Scalar("SELECT MAX(noteid) FROM htblnotes").ToString();
                Assert.Contains("\"OutsideNotes\":[\"" + note + "\"]", Poll(browser, tid));
                Assert.Contains("$('#cctoadd').val($('#addfromoutsidefrm :checkbox:checked').map(function () { return $(this).attr('data-uid'); }).get().join(','));", script);
                string dialog = Actions + "addfromoutside&id=" + tid;
                string form = site.Html(browser, dialog);
                Assert.Contains("data-uid=\"" + user + "\"", form);
                Assert.Contains("\"Error\":false", site.PostBack(browser, dialog, form, new Dictionary<string, string> { ["cctoadd"] = user }).Content.ReadAsStringAsync().Result);
                Assert.Contains("<span id=\"ccusers\">Out Sider</span>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                Assert.Contains("\"OutsideNotes\":[]", Poll(browser, tid));
            });
        }
    }
}
