using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>A ticket's page /helpdesk/ticket.aspx?tid= (GARTATRO.WS.Ticket.Load) in ~/helpdesk/helpdesk.master, and adding a note
    /// as the page posts it (HelpdeskActions2.aspx?action=sendmessage: GARTATRO.WS.HelpdeskActions2.AddNote), on the running site.</summary>
    [Collection("site")]
    public class TicketTests
    {
        readonly Site site;
        public TicketTests(Site site) { this.site = site; }


        // a ticket as the helpdesk makes one: the ticket, its description (the first note, type 3), its creation in the history
        long NewTicket(string subject, string description, long userid)
        {
            site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam) VALUES ('" + subject + "', 1, 2, 1, " + userid + ", 1, 0)");
            long tid = (long)site.Scalar("SELECT MAX(ticketid) FROM htblticket");
            site.Execute("INSERT INTO htblnotes (ticketid, userid, note, notetype) VALUES (" + tid + ", " + userid + ", '" + description + "', 3)");
            site.Execute("INSERT INTO htblhistory (ticketid, typeid, userid, noteid) SELECT ticketid, 13, userid, noteid FROM htblnotes WHERE ticketid = " + tid);
            site.Execute("UPDATE htblticket SET histid = (SELECT MAX(histid) FROM htblhistory) WHERE ticketid = " + tid);
            return tid;
        }

        string AddNote(HttpClient browser, long tid, string text)
        {
            var form = new MultipartFormDataContent();
            foreach (var f in new Dictionary<string, string> { ["tid"] = tid.ToString(), ["notetype"] = "1", ["inlineattachments"] = "0", ["templateattachments"] = "0", ["txtmail"] = text })
                form.Add(new StringContent(f.Value), f.Key);
            var answer = browser.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=sendmessage"), form).Result;
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            return answer.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void AdminSeesItsTicketAndAddsANote()
        {
            var browser = site.Admin();
            long userid = (long)site.Scalar("SELECT userid FROM htblusers WHERE userdomain = '..' AND username = 'Unauthenticated'");
            long tid = NewTicket("Printer jammed", "Paper stuck in tray 2", userid);

            var page = site.Get(browser, "/helpdesk/ticket.aspx?tid=" + tid);
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("<title>#" + tid + ": Printer jammed</title>", html);
            Assert.Contains("<h2 id=\"ticketsubject\">#" + tid + ": Printer jammed</h2>", html);
            Assert.Contains(">Open</span>", html); // ticket state 2
            Assert.Contains("<div id=\"ticketdescription\" class=\"notetext\">Paper stuck in tray 2</div>", html);
            Assert.Contains("name=\"txtmail\"", html);

            Assert.Contains("\"Error\":false", AddNote(browser, tid, "Tried tray 1, works"));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblnotes WHERE ticketid = " + tid + " AND notetype = 1 AND userid = " + userid + " AND note = 'Tried tray 1, works'"));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblhistory WHERE ticketid = " + tid + " AND typeid = 11"));

            html = site.Get(browser, "/helpdesk/ticket.aspx?tid=" + tid).Content.ReadAsStringAsync().Result;
            Assert.Matches("class=\"notetext\" data-noteid=\"\\d+\">Tried tray 1, works</div>", html);
        }

        [Fact]
        public void ANoteOnAClosedTicketAddsNoSecondTicketClosedNote()
        {
            var browser = site.Admin();
            long userid = (long)site.Scalar("SELECT userid FROM htblusers WHERE userdomain = '..' AND username = 'Unauthenticated'");
            long tid = NewTicket("Mouse replaced", "The old one broke", userid);
            site.Execute("UPDATE htblticket SET ticketstateid = 1 WHERE ticketid = " + tid); // closed by another agent while this page stood open
            Assert.Contains("\"Error\":false", AddNote(browser, tid, "Thanks, it works"));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblnotes WHERE ticketid = " + tid + " AND note LIKE '%Ticket closed%'"));
        }

        [Fact]
        public void AUserAddsANoteWithAFileAndClosesTheirTicketWhereClientcloseAllows()
        {
            var noa = site.SignIn("noa", "noa-pass");
            long tid = NewTicket("Scanner offline", "No light", (long)site.Scalar("SELECT userid FROM htblusers WHERE username = 'noa'"));
            string html = site.Html(noa, "/helpdesk/ticket.aspx?tid=" + tid);
            Assert.Contains("name=\"txtmail\"", html);
            Assert.Contains("<a href=\"#\" id=\"closeticket\">Close ticket</a>", html);

            // the note form with a file, as the page posts it
            var form = new MultipartFormDataContent();
            foreach (var f in new Dictionary<string, string> { ["tid"] = tid.ToString(), ["notetype"] = "1", ["inlineattachments"] = "0", ["templateattachments"] = "0", ["txtmail"] = "Rebooted it" })
                form.Add(new StringContent(f.Value), f.Key);
            form.Add(new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes("log")), "attachment", "scanner.log");
            Assert.Contains("\"Error\":false", noa.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=sendmessage"), form).Result.Content.ReadAsStringAsync().Result);
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblnotes JOIN htblattachements ON htblattachements.noteid = htblnotes.noteid WHERE ticketid = " + tid + " AND note = 'Rebooted it' AND filename = 'scanner.log'"));

            // Helpdesk setup's clientclose: off, the user gets no Close ticket and the action closes nothing; on, it closes
            var admin = site.Admin();
            string setting = "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx?action=editsetting";
            var closing = new Dictionary<string, string> { ["id"] = tid.ToString(), ["reason"] = "" };
            try
            {
                admin.PostAsync(site.Url(setting), new FormUrlEncodedContent(new Dictionary<string, string> { ["field"] = "clientclose", ["type"] = "2", ["value"] = "{\"clientclose\":\"off\"}" })).Wait();
                Assert.DoesNotContain("id=\"closeticket\"", site.Html(noa, "/helpdesk/ticket.aspx?tid=" + tid));
                noa.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=closeticket"), new FormUrlEncodedContent(closing)).Wait();
                Assert.Equal(2L, System.Convert.ToInt64(site.Scalar("SELECT ticketstateid FROM htblticket WHERE ticketid = " + tid)));
            }
            finally
            {
                admin.PostAsync(site.Url(setting), new FormUrlEncodedContent(new Dictionary<string, string> { ["field"] = "clientclose", ["type"] = "2", ["value"] = "{\"clientclose\":\"on\"}" })).Wait();
            }
            noa.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=closeticket"), new FormUrlEncodedContent(closing)).Wait();
            Assert.Equal(1L, System.Convert.ToInt64(site.Scalar("SELECT ticketstateid FROM htblticket WHERE ticketid = " + tid)));
        }

        [Fact]
        public void AnAgentSubscribedInternalOnlyRepliesPubliclyOnTheirOwnTicket()
        {
            site.SignIn("noa", "noa-pass");
            long userid = (long)site.Scalar("SELECT userid FROM htblusers WHERE username = 'noa'");
            long tid = NewTicket("Badge reader dead", "No beep", userid);
            site.Execute("INSERT INTO htblagents (userid, active) VALUES (" + userid + ", 1)"); // an agent in no team, the ticket's team 1
            try
            {
                site.Execute("INSERT INTO htblticketteam (ticketid, teamid) VALUES (" + tid + ", 1)");
                site.Execute("INSERT INTO htblticketsubscribers (agentid, ticketid, type) SELECT agentid, " + tid + ", 2 FROM htblagents WHERE userid = " + userid);
                Assert.Contains("\"Error\":false", AddNote(site.SignIn("noa", "noa-pass"), tid, "Still no beep"));
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblnotes WHERE ticketid = " + tid + " AND notetype = 1 AND note = 'Still no beep'"));
            }
            finally
            {
                site.Execute("DELETE FROM htblticketsubscribers WHERE ticketid = " + tid);
                site.Execute("DELETE FROM htblagents WHERE userid = " + userid);
            }
        }

        [Fact]
        public void AnAgentGetsTheLinksThatOpenTheNoteTypeAndPriorityDialogs()
        {
            var browser = site.Admin();
            long userid = (long)site.Scalar("SELECT userid FROM htblusers WHERE userdomain = '..' AND username = 'Unauthenticated'");
            long tid = NewTicket("Monitor flickers", "Cable loose", userid);
            Assert.Contains("\"Error\":false", AddNote(browser, tid, "Replaced the cable"));
            string note = site.Scalar("SELECT noteid FROM htblnotes WHERE notetype = 1 AND ticketid = " + tid).ToString();
            // the user edits his own note; only an agent alters the type and priority
            string html = site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid);
            Assert.Contains("class=\"editnote\" data-id=\"" + note + "\"", html);
            Assert.DoesNotContain("id=\"changepriority\"", html);
            long filters = (long)site.Scalar("SELECT COUNT(*) FROM htblcustomticketfilters WHERE userid = 1");
            try
            {
                var first = new MultipartFormDataContent { { new StringContent(""), "__VIEWSTATE" }, { new StringContent("x"), "dsend" } };
                Assert.Contains("\"Error\":false", browser.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=hdfirstrun"), first).Result.Content.ReadAsStringAsync().Result);
                html = site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid);
                Assert.Contains("class=\"editnote\" data-id=\"" + note + "\"", html);
                Assert.Contains("<a href=\"#\" id=\"changetype\">", html);
                Assert.Contains("<a href=\"#\" id=\"changepriority\">", html);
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
        public void ATicketsPageListsTheAssetsItHasNow()
        {
            // an agent's ticket page: its assets came from the application's cache of the ticket's assets, kept after an asset was deleted
            var browser = site.Admin();
            long userid = (long)site.Scalar("SELECT userid FROM htblusers WHERE userdomain = '..' AND username = 'Unauthenticated'");
            long tid = NewTicket("Laptop gone", "Stolen from the car", userid);
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, LocationID) VALUES ('TT-LAPTOP1', 'TT-LAPTOP1', -1, -1)");
            string asset = site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetName = 'TT-LAPTOP1'").ToString();
            site.Execute("INSERT INTO htblticketasset (ticketid, assetid) VALUES (" + tid + ", " + asset + ")");
            try
            {
                TicketTransferTests.MakeAdminAnAgent(site, browser);
                Assert.Contains("<span id=\"ticketassets\"><a href=\"../asset.aspx?AssetID=" + asset + "\">TT-LAPTOP1</a> <a href=\"#\" class=\"delasset\" data-id=\"" + asset + "\">x</a></span>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));

                // the asset deleted from its edit page (AssetActions.aspx?action=delete)
                var answer = browser.PostAsync(site.Url("/AssetActions.aspx?action=delete"), new FormUrlEncodedContent(new Dictionary<string, string> { ["assetid"] = asset })).Result;
                Assert.Contains("\"Error\":false", answer.Content.ReadAsStringAsync().Result);
                Assert.Contains("<span id=\"ticketassets\"></span>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
            }
            finally
            {
                TicketTransferTests.Unmake(site);
            }
        }

        [Fact]
        public void AnotherUsersTicketAndAnUnknownIdAreRefused()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO htblusers (name, email) VALUES ('Someone Else', 'else@example.test')");
            long other = (long)site.Scalar("SELECT MAX(userid) FROM htblusers");
            long tid = NewTicket("Not yours", "Private matter", other);

            var page = site.Get(browser, "/helpdesk/ticket.aspx?tid=" + tid);
            Assert.Equal(HttpStatusCode.Found, page.StatusCode);
            Assert.EndsWith("/helpdesk/Tickets.aspx?notAllowed=true", page.Headers.Location.ToString());
            Assert.Contains("\"Emsg\":\"Access denied.\"", AddNote(browser, tid, "sneaking in"));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblnotes WHERE ticketid = " + tid));

            page = site.Get(browser, "/helpdesk/ticket.aspx?tid=" + (tid + 1000));
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("<div id=\"innerticket\"><p>Not found</p></div>", page.Content.ReadAsStringAsync().Result);
        }
    }
}
