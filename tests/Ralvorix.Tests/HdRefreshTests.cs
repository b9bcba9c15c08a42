using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk's refresh cache /helpdesk/RefreshCache.aspx (the user's JsHelpdeskCache as JSON) and the helpdesk's
    /// first run /helpdesk/HDFirstrun.aspx, whose dialog HelpdeskActions2.aspx?action=hdfirstrun saves the setup and ends the first run.</summary>
    [Collection("site")]
    public class HdRefreshTests
    {
        readonly Site site;
        public HdRefreshTests(Site site) { this.site = site; }


        [Fact]
        public void RefreshCacheServesTheUsersCacheAndAsksForALogin()
        {
            var anonymous = site.Get(site.Browser(), "/helpdesk/RefreshCache.aspx");
            Assert.Equal(HttpStatusCode.Found, anonymous.StatusCode);
            Assert.EndsWith("/login.aspx", anonymous.Headers.Location.ToString());

            var browser = site.Admin();
            string json = "";
            // the scanning servers' list is set by the helpdesk's background loop from tsysASServers (localhost never polled: offline)
            for (int i = 0; i < 30 && !json.Contains("\"ScanServers\":[[\"localhost\",\"0\""); i++)
            {
                if (i > 0) Thread.Sleep(1000);
                var page = site.Get(browser, "/helpdesk/RefreshCache.aspx");
                Assert.Equal(HttpStatusCode.OK, page.StatusCode);
                json = page.Content.ReadAsStringAsync().Result;
            }
            Assert.Contains("\"ScanServers\":[[\"localhost\",\"0\"", json);
            Assert.Contains("\"EventReminders\":[]", json);
            Assert.Contains("\"BuildingIndex\":false", json);
        }

        [Fact]
        public void HelpdeskFirstRunSavesTheMailAccountAndEndsTheFirstRun()
        {
            var browser = site.Admin();
            var page = site.Get(browser, "/helpdesk/HDFirstrun.aspx?ret=/helpdesk/Tickets.aspx");
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Contains("StandardDialog('/helpdesk/HelpdeskActions2.aspx?action=hdfirstrun'", html);
            Assert.Contains("<input type=\"hidden\" id=\"ret\" name=\"ret\" value=\"/helpdesk/Tickets.aspx\"/>", html);

            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblsetup WHERE firstrun = 1"));
            long filters = (long)site.Scalar("SELECT COUNT(*) FROM htblcustomticketfilters WHERE userid = 1");
            string dialog = site.Get(browser, "/helpdesk/HelpdeskActions2.aspx?action=hdfirstrun").Content.ReadAsStringAsync().Result;
            Assert.Contains("id=\"hdfirstrunfrm\"", dialog);
            Assert.Contains("<input type=\"hidden\" id=\"dsend\" name=\"dsend\" value=\"xy\" />", dialog); // not an agent, no mail account
            try
            {
                var form = new MultipartFormDataContent();
                foreach (var f in new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["dsend"] = "xy", ["SMTPserver"] = "smtp.example.test", ["SMTPport"] = "25",
                    ["mailserver"] = "pop.example.test", ["serverport"] = "110", ["address"] = "helpdesk@example.test", ["displayname"] = "Helpdesk",
                    ["inboxfolders"] = "Inbox", ["archivefolder"] = "Helpdesk_archive", ["ignoredfolder"] = "Helpdesk_ignore", ["authentication"] = "on",
                    ["username"] = "hd", ["password"] = "secret" })
                    form.Add(new StringContent(f.Value), f.Key);
                var answer = browser.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=hdfirstrun"), form).Result;
                Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
                Assert.Contains("\"Error\":false", answer.Content.ReadAsStringAsync().Result);

                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblsetup WHERE firstrun = 0"));
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblemailaccounts WHERE SMTPserver = 'smtp.example.test' AND incomingmailserver = 'pop.example.test' AND SMTPport = 25 AND serverport = 110 AND address = 'helpdesk@example.test' AND authentication = 1 AND ssl = 0 AND username = 'hd' AND password <> 'secret'"));
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblagents WHERE userid = 1"));
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysASServers WHERE Servername = 'localhost' AND mailserver = 1"));
            }
            finally
            {
                // leave the helpdesk as a fresh install has it: no agent, no mail account, the first run to do
                site.Execute("DELETE FROM htblagentteam");
                site.Execute("DELETE FROM htblagentconfig");
                site.Execute("DELETE FROM htblagents");
                site.Execute("DELETE FROM htblemailaccountsteams");
                site.Execute("DELETE FROM htblemailaccounts");
                if (filters == 0) site.Execute("DELETE FROM htblcustomticketfilters WHERE userid = 1");
                site.Execute("UPDATE tsysASServers SET mailserver = 0");
                site.Execute("UPDATE htblsetup SET firstrun = 1");
            }
        }
    }
}
