using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>A ticket's page /helpdesk/ticket.aspx as an agent: its SLA, CC users, user, assets, follow up and duplicate links and
    /// the note editor's template and knowledgebase links (ticket.js.aspx binds them to HelpdeskActions.aspx's dialogs), and the
    /// question before an empty note; each dialog's answer posted as the script posts it.</summary>
    [Collection("site")]
    public class TicketPageDialogsTests
    {
        const string Actions = "/helpdesk/HelpdeskActions.aspx?action=";
        readonly Site site;
        public TicketPageDialogsTests(Site site) { this.site = site; }

        /// <summary>Runs a test with the admin an agent (the helpdesk's first run) on a new ticket of a new user; leaves the helpdesk
        /// without agents, as a fresh install has it.</summary>
        void OnTicket(Action<HttpClient, string, long> test)
        {
            var browser = site.Admin();
            long filters = (long)site.Scalar("SELECT COUNT(*) FROM htblcustomticketfilters WHERE userid = 1");
            try
            {
                var first = new MultipartFormDataContent { { new StringContent(""), "__VIEWSTATE" }, { new StringContent("x"), "dsend" } };
                Assert.Contains("\"Error\":false", browser.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=hdfirstrun"), first).Result.Content.ReadAsStringAsync().Result);
                string name = "Ann" + Guid.NewGuid().ToString("N").Substring(0, 8);
                site.Execute("INSERT INTO htblusers (name, email) VALUES ('" + name + "', '" + name + "@example.test')");
                long user = (long)site.Scalar("SELECT userid FROM htblusers WHERE name = '" + name + "'");
                var answer = site.PostBack(browser, Actions + "savenewticket", site.Html(browser, "/helpdesk/NewTicket.aspx"), new Dictionary<string, string> { ["tsubject"] = "Scanner jams",
                    ["ttype"] = "1", ["tpriority"] = "2", ["sourceselect"] = "1", ["tdescription"] = "Paper stuck" });
                string ticket = Regex.Match(answer.Content.ReadAsStringAsync().Result, "\"Error\":false,\"Emsg\":\"(\\d+)\"").Groups[1].Value;
                site.Execute("UPDATE htblticket SET fromuserid = " + user + " WHERE ticketid = " + ticket);
                test(browser, ticket, user);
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

        /// <summary>A dialog's form (its GET) posted back with the given fields, as StandardDialog posts it.</summary>
        string Post(HttpClient browser, string action, Dictionary<string, string> fields) =>
            site.PostBack(browser, Actions + action, site.Html(browser, Actions + action), fields).Content.ReadAsStringAsync().Result;

        string Script(HttpClient browser, string t) => site.Html(browser, "/js/ticket.js.aspx?access=1&tid=" + t);

        [Fact]
        public void ACustomSlaIsSetAlteredAndRemoved()
        {
            OnTicket((browser, t, user) =>
            {
                Assert.Contains("<a href=\"#\" id=\"addcustomsla\">Custom SLA</a>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + t));
                Assert.Contains("\r\n    $(document).on('click', '#increaseslatime', function() {", Script(browser, t));
                string row = "{\"" + t + "\":\"\"}";
                Assert.Contains("\"Error\":false", Post(browser, "customsla&id=" + t + "&one=1", new Dictionary<string, string> { ["slaname"] = "Rush", ["hours"] = "0",
                    ["sladay1"] = "0", ["slahour1"] = "4", ["slaminute1"] = "0", ["sladay2"] = "1", ["slahour2"] = "0", ["slaminute2"] = "0", ["Ok"] = row }));
                Assert.Contains("<span id=\"singleslastatus\">Rush</span>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + t));
                Assert.Contains("\"Error\":false", Post(browser, "changesla&id=" + t + "&one=1", new Dictionary<string, string> { ["sladay"] = "2", ["slahour"] = "0", ["slaminute"] = "0", ["Alter"] = row }));
                Assert.Equal(2L, site.Scalar("SELECT CAST(ROUND(julianday(CASE WHEN resolvecalc = 1 THEN slaresolved ELSE slainitial END) - julianday('now', 'localtime')) AS int) FROM htblticket WHERE ticketid = " + t));
                browser.PostAsync(site.Url(Actions + "removesla&ticks=" + t), new StringContent("")).Wait();
                Assert.Equal("", site.Scalar("SELECT slaname FROM htblticket WHERE ticketid = " + t));
            });
        }

        [Fact]
        public void CcUsersArePickedFromTheUsersFoundAndRemoved()
        {
            OnTicket((browser, t, user) =>
            {
                string picker = site.Html(browser, Actions + "addccclient&tid=" + t);
                Assert.Contains("id=\"txtsearchclient\"", picker);
                // the pickers of every page in the helpdesk master (the ticket's, New ticket's, the tickets list's), in its script
                Assert.Contains("$.post('/helpdesk/HelpdeskActions.aspx?action=' + (assets ? 'getassets&tid=' + (window.ticketid || -1) : 'getclients'), { s: s, page: page, length: 15 }", site.Html(browser, "/js/helpdesk.master.js.aspx"));
                site.Execute("INSERT INTO htblusers (name, email) VALUES ('Cyd Copy', 'cyd@example.test')");
                string found = site.PostBack(browser, Actions + "getclients", "", new Dictionary<string, string> { ["s"] = "Cyd", ["page"] = "1", ["length"] = "15" }).Content.ReadAsStringAsync().Result;
                string cc = Regex.Match(found, "\\[\"(\\d+)\",\"\",\"Cyd Copy\"").Groups[1].Value;
                Assert.Contains("\"Error\":false", Post(browser, "addccclient&tid=" + t, new Dictionary<string, string> { ["clientid"] = cc, ["adclientid"] = "", ["ticketid"] = t }));
                Assert.Contains("<span id=\"ccusers\">Cyd Copy</span>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + t));
                Assert.Contains("data-id=\"" + cc + "\"", site.Html(browser, Actions + "removeccclient&tid=" + t));
                Assert.Contains("\"Error\":false", Post(browser, "removeccclient&tid=" + t, new Dictionary<string, string> { ["clients"] = cc }));
                Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblticketuserrelation WHERE ticketid = " + t));
            });
        }

        [Fact]
        public void TheTicketsUserBecomesTheUserPicked()
        {
            OnTicket((browser, t, user) =>
            {
                Assert.Contains("$.post('HelpdeskActions.aspx?action=changeuser&tid=' + window.ticketid + '&uid=' + ret.AddedRows[0][0], savedTicket);", Script(browser, t));
                site.Execute("INSERT INTO htblusers (name, email) VALUES ('Nia New', 'nia@example.test')");
                string nia = site.Scalar("SELECT userid FROM htblusers WHERE name = 'Nia New'").ToString();
                string picked = Post(browser, "selectclient&tid=" + t + "&single=1", new Dictionary<string, string> { ["clientid"] = nia, ["adclientid"] = "" });
                Assert.Contains("[\"" + nia + "\",\"Nia New\"", picked);
                browser.PostAsync(site.Url(Actions + "changeuser&tid=" + t + "&uid=" + nia), new StringContent("")).Wait();
                Assert.Contains("<b>Nia New</b> nia@example.test", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + t));
            });
        }

        [Fact]
        public void AnAssetPickedIsLinkedToTheTicket()
        {
            OnTicket((browser, t, user) =>
            {
                site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain) VALUES ('TIX-PC9', 'TIX-PC9', -1, '192.0.2.99', -1, 'TIXDOM')");
                string asset = site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetName = 'TIX-PC9'").ToString();
                string found = site.PostBack(browser, Actions + "getassets&tid=" + t, "", new Dictionary<string, string> { ["s"] = "TIX-PC9", ["page"] = "1", ["length"] = "15" }).Content.ReadAsStringAsync().Result;
                Assert.Contains("[\"" + asset + "\",\"TIXDOM\"", found);
                Assert.Contains("\"Error\":false", Post(browser, "addasset&tid=" + t + "&cid=" + user, new Dictionary<string, string> { ["agentid"] = "[\"" + asset + "\"]", ["Add"] = "{\"" + t + "\":\"\"}" }));
                Assert.Contains("<span id=\"ticketassets\"><a href=\"../asset.aspx?AssetID=" + asset + "\">TIX-PC9</a> <a href=\"#\" class=\"delasset\" data-id=\"" + asset + "\">x</a></span>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + t));
            });
        }

        [Fact]
        public void AFollowUpIsSetFromItsLinksAndItsCustomDialog()
        {
            OnTicket((browser, t, user) =>
            {
                Assert.Contains("<a href=\"#\" class=\"followupedit\" data-length=\"7\">7 days</a>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + t));
                Assert.Contains("else $.post('/helpdesk/HelpdeskActions.aspx?action=addfollowup&id=' + window.ticketid + '&length=' + element.attr('data-length'), savedTicket);", Script(browser, t));
                browser.PostAsync(site.Url(Actions + "addfollowup&id=" + t + "&length=-1"), new StringContent("")).Wait();
                Assert.Contains("<b id=\"followup\">No date</b>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + t));
                Assert.Contains("\"Error\":false", Post(browser, "addcustomfollowup&id=" + t, new Dictionary<string, string> { ["custfol"] = "3" }));
                Assert.Equal(3L, site.Scalar("SELECT CAST(julianday(flaggeddate) - julianday(date('now', 'localtime')) AS int) FROM htblticket WHERE ticketid = " + t));
                site.Execute("UPDATE htblticket SET flagged = 0 WHERE ticketid = " + t); // the team's follow ups as before (WidgetsATests counts them)
            });
        }

        [Fact]
        public void ATicketIsDuplicatedAndItsCopyOpened()
        {
            OnTicket((browser, t, user) =>
            {
                Assert.Contains("win.location = '/helpdesk/ticket.aspx?tid=' + ret.Emsg;", Script(browser, t));
                string answer = Post(browser, "duplicateticket&id=" + t, new Dictionary<string, string> { ["subject"] = "Scanner jams again", ["agentforcopy"] = "0",
                    ["type"] = "1", ["state"] = "2", ["priority"] = "2", ["team"] = "1", ["followuptype"] = "-3" });
                string copy = Regex.Match(answer, "\"Error\":false,\"Emsg\":\"(\\d+)\"").Groups[1].Value;
                Assert.Equal(t, site.Scalar("SELECT duplicateid FROM htblticket WHERE ticketid = " + copy).ToString());
                Assert.Contains("Scanner jams again", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + copy));
            });
        }

        [Fact]
        public void ATemplateAndAKnowledgebaseLinkAreInsertedIntoTheNote()
        {
            OnTicket((browser, t, user) =>
            {
                string script = Script(browser, t);
                Assert.Contains("$('#txtmail').cleditor();", script);
                Assert.Contains("$('.cleditorToolbar #inserttemplate').text('Template');", script);
                Assert.Contains("insertNote('<a href=\"' + ret.AddedRows[0][2] + 'Knowledgebase/Default.aspx?kbid=' + ret.AddedRows[0][0]", script);
                Assert.Contains("\"Error\":false", Post(browser, "addnewtemplate", new Dictionary<string, string> { ["name"] = "Greeting", ["text"] = "Hello %USERNAME%", ["category"] = "1" }));
                string template = site.Scalar("SELECT templateid FROM htbltemplates WHERE name = 'Greeting'").ToString();
                string name = site.Scalar("SELECT name FROM htblusers WHERE userid = " + user).ToString();
                // (posted without the dialog's GET: the list has no category for it on a fresh install; deleted after, with its cache entry)
                Assert.Contains("[[\"Hello " + name + "\"]", site.PostBack(browser, Actions + "selecttemplate&new=1&clientid=" + user, "", new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["templateid"] = template }).Content.ReadAsStringAsync().Result);
                browser.PostAsync(site.Url(Actions + "deltemplate&tempid=" + template), new StringContent("")).Wait();
                site.Execute("INSERT INTO htblknowledgebase (name, message, categoryid) VALUES ('Unjam a scanner', 'Lift the lid.', 1)");
                string kb = site.Scalar("SELECT kbid FROM htblknowledgebase WHERE name = 'Unjam a scanner'").ToString();
                Assert.Contains("[[\"" + kb + "\",\"Unjam a scanner\",\"http", site.PostBack(browser, Actions + "selectknowledge&new=1", "", new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["kbid"] = kb }).Content.ReadAsStringAsync().Result);
            });
        }

        [Fact]
        public void AnEmptyNoteIsAskedAboutBeforeItIsSent()
        {
            OnTicket((browser, t, user) =>
            {
                string script = Script(browser, t);
                Assert.Contains("e.preventDefault();\r\n    if (!e.isTrigger && askEmptyNote($(this))) return;", script);
                Assert.Contains("if ($.trim($('<div/>').html(text).text()) != '' || /<img/i.test(text) || $('#frmaddnote :file').val()) return false;\r\n    CustomConfirmdialog(htmlEncode('This message appears to contain no attachments or text') + '.<br/>' + htmlEncode('Are you sure you want to send it?'), function (data) { if (data) button.trigger('click'); });", script);
            });
        }
    }
}
