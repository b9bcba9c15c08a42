using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>A ticket's page as an agent, carried through as the merged page and script join them: the duplicate dialog's ticked CC
    /// users and files, and the ticket's own asset (the one the ticket was made from) added to its assets.</summary>
    [Collection("site")]
    public class TicketPageActionsTests
    {
        const string Actions = "/helpdesk/HelpdeskActions.aspx?action=";
        readonly Site site;
        public TicketPageActionsTests(Site site) { this.site = site; }

        /// <summary>Runs a test with the admin an agent (the helpdesk's first run) on a new ticket; leaves the helpdesk without agents.</summary>
        void OnTicket(Action<HttpClient, string> test)
        {
            var browser = site.Admin();
            long filters = (long)site.Scalar("SELECT COUNT(*) FROM htblcustomticketfilters WHERE userid = 1");
            try
            {
                var first = new MultipartFormDataContent { { new StringContent(""), "__VIEWSTATE" }, { new StringContent("x"), "dsend" } };
                Assert.Contains("\"Error\":false", browser.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=hdfirstrun"), first).Result.Content.ReadAsStringAsync().Result);
                var answer = site.PostBack(browser, Actions + "savenewticket", site.Html(browser, "/helpdesk/NewTicket.aspx"), new Dictionary<string, string> { ["tsubject"] = "Toner low",
                    ["ttype"] = "1", ["tpriority"] = "2", ["sourceselect"] = "1", ["tdescription"] = "Tray 1" });
                test(browser, Regex.Match(answer.Content.ReadAsStringAsync().Result, "\"Error\":false,\"Emsg\":\"(\\d+)\"").Groups[1].Value);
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

        [Fact]
        public void ADuplicateTakesTheCcUsersAndFilesTickedInItsDialog()
        {
            OnTicket((browser, t) =>
            {
                site.Execute("INSERT INTO htblusers (name, email) VALUES ('Dup Cc', 'dupcc@example.test')");
                string cc = site.Scalar("SELECT MAX(userid) FROM htblusers").ToString();
                site.Execute("INSERT INTO htblticketuserrelation (ticketid, userid, type) VALUES (" + t + ", " + cc + ", 1)");
                var note = new MultipartFormDataContent();
                foreach (var f in new Dictionary<string, string> { ["tid"] = t, ["notetype"] = "1", ["inlineattachments"] = "0", ["templateattachments"] = "0", ["txtmail"] = "Log" })
                    note.Add(new StringContent(f.Value), f.Key);
                note.Add(new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes("toner 5%")), "attachment", "toner.log");
                Assert.Contains("\"Error\":false", browser.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=sendmessage"), note).Result.Content.ReadAsStringAsync().Result);
                // the dialog ticks the CC user and the file; the script puts what is ticked into dupccusers and dupattach
                string dialog = site.Html(browser, Actions + "duplicateticket&id=" + t);
                Assert.Contains("type=\"checkbox\" checked=\"checked\" data-uid=\"" + cc + "\"", dialog);
                string file = Regex.Match(dialog, "<input type=\"checkbox\" data-id=\"(\\d+)\" id=\"dupattachid").Groups[1].Value;
                string script = site.Html(browser, "/js/ticket.js.aspx?access=1&tid=" + t);
                Assert.Contains("$('#dupccusers').val($('#dupccuserslist :checkbox:checked').map(function () { return $(this).attr('data-uid'); }).get().join(','));", script);
                Assert.Contains("$('#dupattach').val($('#dupattachtbl :checkbox:checked').map(function () { return $(this).attr('data-id'); }).get().join(','));", script);
                Assert.Contains("$(document).one('ajaxStop', dupChecked);", script);
                string answer = site.PostBack(browser, Actions + "duplicateticket&id=" + t, dialog, new Dictionary<string, string> { ["subject"] = "Toner low again", ["agentforcopy"] = "0",
                    ["type"] = "1", ["state"] = "2", ["priority"] = "2", ["team"] = "1", ["followuptype"] = "-3", ["dupccusers"] = cc, ["dupattach"] = file }).Content.ReadAsStringAsync().Result;
                string copy = Regex.Match(answer, "\"Error\":false,\"Emsg\":\"(\\d+)\"").Groups[1].Value;
                Assert.Contains("<span id=\"ccusers\">Dup Cc</span>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + copy));
                Assert.Equal("toner.log", site.Scalar("SELECT a.filename FROM htblattachements a JOIN htblnotes n ON n.noteid = a.noteid WHERE n.ticketid = " + copy));
            });
        }

        [Fact]
        public void TheTicketsOwnAssetIsAddedToItsAssetsFromItsPage()
        {
            OnTicket((browser, t) =>
            {
                site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain) VALUES ('OWN-PC4', 'OWN-PC4', -1, '192.0.2.44', -1, 'OWNDOM')");
                string asset = site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetName = 'OWN-PC4'").ToString();
                site.Execute("UPDATE htblticket SET assetid = " + asset + " WHERE ticketid = " + t); // as a ticket sent from the asset is made
                Assert.Contains("<a href=\"#\" id=\"addtoassets\">Add OWN-PC4</a>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + t));
                Assert.Contains("$.post('/helpdesk/HelpdeskActions.aspx?action=addassettoticket&tid=' + window.ticketid + '&id=' + window.assetid, Getnewnotes);", site.Html(browser, "/js/ticket.js.aspx?access=1&tid=" + t));
                Assert.Contains("\"Error\":false", browser.PostAsync(site.Url(Actions + "addassettoticket&tid=" + t + "&id=" + asset), new StringContent("")).Result.Content.ReadAsStringAsync().Result);
                string page = site.Html(browser, "/helpdesk/ticket.aspx?tid=" + t);
                Assert.Contains("<span id=\"ticketassets\"><a href=\"../asset.aspx?AssetID=" + asset + "\">OWN-PC4</a> <a href=\"#\" class=\"delasset\" data-id=\"" + asset + "\">x</a></span>", page);
                Assert.DoesNotContain("id=\"addtoassets\"", page);
            });
        }
    }
}
