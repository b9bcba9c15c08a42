using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Import Tickets /configuration/TicketTransfer/TicketTransfer.aspx and its actions TicketTransferActions.aspx?action=importtickets
    /// (the helpdesk's .csv import), on the running site, as the built-in admin made an agent by the helpdesk's first run.</summary>
    [Collection("site")]
    public class TicketTransferTests
    {
        readonly Site site;
        public TicketTransferTests(Site site) { this.site = site; }

        const string Header = "OLD_TICKET_ID,Subject,Description,Date,UserDisplayname,UserDomain,UserName,UserEmail,AgentDomain,AgentUsername,AgentEmail,Priority,State,Type,Attachments,CCUsers\n";

        /// <summary>The helpdesk's first run (HelpdeskActions2.aspx?action=hdfirstrun) makes the signed-in admin (or user) an agent; undone by <see cref="Unmake"/>.</summary>
        public static void MakeAdminAnAgent(Site site, HttpClient browser, string userid = "1")
        {
            filters = (long)site.Scalar("SELECT COUNT(*) FROM htblcustomticketfilters WHERE userid = 1");
            var form = new MultipartFormDataContent();
            foreach (var f in new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["dsend"] = "xy", ["SMTPserver"] = "smtp.example.test", ["SMTPport"] = "25",
                ["mailserver"] = "pop.example.test", ["serverport"] = "110", ["address"] = "helpdesk@example.test", ["displayname"] = "Helpdesk",
                ["inboxfolders"] = "Inbox", ["archivefolder"] = "a", ["ignoredfolder"] = "i" })
                form.Add(new StringContent(f.Value), f.Key);
            Assert.Contains("\"Error\":false", browser.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=hdfirstrun"), form).Result.Content.ReadAsStringAsync().Result);
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblagents WHERE userid = " + userid + " AND active = 1"));
        }

        static long filters; // the admin's ticket filters before the first run: those it made are removed

        public static void Unmake(Site site)
        {
            site.EndSessions(); // the agent's sessions: their threads would save its tabs again
            foreach (string table in new[] { "htblagentteam", "htblagentconfig", "htblagents", "htblemailaccountsteams", "htblemailaccounts" })
                site.Execute("DELETE FROM " + table);
            if (filters == 0) site.Execute("DELETE FROM htblcustomticketfilters WHERE userid = 1");
            site.Execute("UPDATE tsysASServers SET mailserver = 0");
            site.Execute("UPDATE htblsetup SET firstrun = 1");
        }

        string Import(HttpClient browser, string csv)
        {
            var form = new MultipartFormDataContent();
            form.Add(new ByteArrayContent(Encoding.UTF8.GetBytes(csv)), "importfile", "tickets.csv");
            return browser.PostAsync(site.Url("/configuration/TicketTransfer/TicketTransferActions.aspx?action=importtickets"), form).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void ImportTicketsCreatesTheTicketsOfACsvFileAndRefusesAWrongDateOrNoFile()
        {
            var browser = site.Admin();
            string page = site.Html(browser, "/configuration/TicketTransfer/TicketTransfer.aspx");
            Assert.Contains("data-url=\"/configuration/TicketTransfer/TicketTransferActions.aspx?action=importtickets\"", page);
            MakeAdminAnAgent(site, browser);
            try
            {
                // nothing chosen: the page posts an empty file, the import answers its own error (not a 500)
                Assert.Contains("\"error\":true, \"rowerrors\" : [] , \"message\":\"Filesize has to be between 0MB and", Import(browser, ""));
                // a mistake the import checks for: the date in the user's format (MM/dd/yyyy), nothing imported
                string answer = Import(browser, Header + "7001,Imported scanner fault,Scanner on floor 2 stops,2024-03-01 10:00,Jane Doe,CORP,jdoe,jdoe@example.test,,,,Low,Open,General,-,\n");
                Assert.Contains("\"error\":true, \"rowerrors\" : [{\"rowNumber\": 2,\"message\": \"Incorrect date format (2024-03-01 10:00).\"}]", answer);
                Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblticket WHERE subject = 'Imported scanner fault'"));

                answer = Import(browser, Header + "7001,Imported scanner fault,Scanner on floor 2 stops,03/01/2024 10:00,Jane Doe,CORP,jdoe,jdoe@example.test,,,,Low,Open,General,-,\n");
                Assert.Contains("\"error\":false, \"rowerrors\" : [] , \"message\":\"\", \"success\":1, \"failure\":0", answer);
                long ticket = (long)site.Scalar("SELECT ticketid FROM htblticket WHERE subject = 'Imported scanner fault' AND date = '2024-03-01 10:00:00'");
                Assert.Equal("Jane Doe", site.Scalar("SELECT u.name FROM htblticket t JOIN htblusers u ON u.userid = t.fromuserid WHERE t.ticketid = " + ticket));
                Assert.Equal("Scanner on floor 2 stops", site.Scalar("SELECT note FROM htblnotes WHERE ticketid = " + ticket));
                Assert.Equal("7001", site.Scalar("SELECT data FROM htblticketcustomfield WHERE ticketid = " + ticket));

                // the agent named by its domain and username, its domain holding another agent; a CC the user's address in other letter case
                site.Execute("INSERT INTO htblusers (name, username, userdomain) VALUES ('Zed Agent', 'zed', '..')");
                browser.PostAsync(site.Url("/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=delagent&toagent=1&id=" + site.Scalar("SELECT userid FROM htblusers WHERE username = 'zed'")),
                    new FormUrlEncodedContent(new Dictionary<string, string> { ["teams"] = "1", ["leaders"] = "" })).Wait();
                answer = Import(browser, Header + "7002,Imported scanner fault,Scanner on floor 3 stops,03/02/2024 10:00,Jane Doe,CORP,jdoe,jdoe@example.test,..,zed,,Low,Open,General,-,JDoe@Example.test\n");
                Assert.Contains("\"error\":false", answer);
                Assert.Equal("Zed Agent", site.Scalar("SELECT u.name FROM htblticket t JOIN htblagents a ON a.agentid = t.agentid JOIN htblusers u ON u.userid = a.userid WHERE t.date = '2024-03-02 10:00:00'"));
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblusers WHERE email = 'jdoe@example.test'"));
            }
            finally
            {
                site.Execute("DELETE FROM htblticketuserrelation WHERE ticketid IN (SELECT ticketid FROM htblticket WHERE subject = 'Imported scanner fault')");
                site.Execute("DELETE FROM htblnotes WHERE ticketid IN (SELECT ticketid FROM htblticket WHERE subject = 'Imported scanner fault')");
                site.Execute("DELETE FROM htblticket WHERE subject = 'Imported scanner fault'");
                site.Execute("DELETE FROM htblusers WHERE username = 'zed' OR email = 'JDoe@Example.test' COLLATE BINARY");
                Unmake(site);
            }
        }
    }
}
