using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk's ticket jobs as the browser does them: the pages stand in ~/main.master's form (aspnetForm), where
    /// the browser drops a form of their own, so their scripts post the master's form.</summary>
    [Collection("site")]
    public class TicketJobsTests
    {
        readonly Site site;
        public TicketJobsTests(Site site) { this.site = site; }

        [Fact]
        public void NewTicketsSendPostsTheMastersFormWithItsAttachment()
        {
            var browser = site.Admin();
            string page = site.Html(browser, "/helpdesk/NewTicket.aspx");
            Assert.DoesNotContain("$('#newticketfrm')", page);
            Assert.Contains("$('#tsubject').closest('form').ajaxSubmit({\r\n                url: '/helpdesk/HelpdeskActions.aspx?action=savenewticket',", page);

            // the master's form as the browser holds it: its hidden fields and the page's fields, the file chosen under Add attachment
            var form = new MultipartFormDataContent();
            foreach (Match m in Regex.Matches(page, "<input type=\"hidden\"[^>]*name=\"([^\"]*)\"[^>]*value=\"([^\"]*)\""))
                form.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
            form.Add(new StringContent("Scanner offline"), "tsubject");
            form.Add(new StringContent("1"), "ttype");
            form.Add(new StringContent("It shows no light."), "tdescription");
            form.Add(new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes("log")), "fileupload", "scanner.txt");
            string json = browser.PostAsync(site.Url("/helpdesk/HelpdeskActions.aspx?action=savenewticket"), form).Result.Content.ReadAsStringAsync().Result;
            string id = Regex.Match(json, "\"Error\":false,\"Emsg\":\"(\\d+)\"").Groups[1].Value;
            Assert.NotEqual("", id);
            Assert.Equal("Scanner offline", site.Scalar("SELECT subject FROM htblticket WHERE ticketid = " + id));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblattachements a JOIN htblnotes n ON a.noteid = n.noteid WHERE n.ticketid = " + id + " AND a.filename = 'scanner.txt'"));
        }

        // a ticket of the built-in admin as the helpdesk makes one: its description (the first note), its creation in the history, its team
        long NewTicket(string subject, int priority)
        {
            site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam) VALUES ('" + subject + "', " + priority + ", 2, 1, 1, 1, 0)");
            long tid = (long)site.Scalar("SELECT MAX(ticketid) FROM htblticket");
            site.Execute("INSERT INTO htblnotes (ticketid, userid, note, notetype) VALUES (" + tid + ", 1, 'Text', 3)");
            site.Execute("INSERT INTO htblhistory (ticketid, typeid, userid, noteid) SELECT ticketid, 13, userid, noteid FROM htblnotes WHERE ticketid = " + tid);
            site.Execute("UPDATE htblticket SET histid = (SELECT MAX(histid) FROM htblhistory) WHERE ticketid = " + tid);
            site.Execute("INSERT INTO htblticketteam (ticketid, teamid) VALUES (" + tid + ", 1)");
            return tid;
        }

        /// <summary>Runs a job as an agent: the built-in admin made one through the helpdesk's first run, undone after.</summary>
        void AsAgent(Action<HttpClient> job)
        {
            var browser = site.Admin();
            long filters = (long)site.Scalar("SELECT COUNT(*) FROM htblcustomticketfilters WHERE userid = 1");
            try
            {
                var first = new MultipartFormDataContent { { new StringContent(""), "__VIEWSTATE" }, { new StringContent("x"), "dsend" } };
                Assert.Contains("\"Error\":false", browser.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=hdfirstrun"), first).Result.Content.ReadAsStringAsync().Result);
                job(browser);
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
        public void AnAgentsNoteSetsTheTicketsNewState()
        {
            AsAgent(browser =>
            {
                long tid = NewTicket("Fan loud", 1);

                string page = site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid);
                Assert.Contains("<select id=\"notestatechange\" name=\"notestatechange\"><option value=\"-1\"></option>", page);
                Assert.Contains("<option value=\"3\">In progress</option>", page);
                var form = new MultipartFormDataContent();
                foreach (var f in new Dictionary<string, string> { ["tid"] = tid.ToString(), ["notetype"] = "1", ["notestatechange"] = "3", ["inlineattachments"] = "0", ["templateattachments"] = "0", ["txtmail"] = "Cleaning it" })
                    form.Add(new StringContent(f.Value), f.Key);
                Assert.Contains("\"Error\":false", browser.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=sendmessage"), form).Result.Content.ReadAsStringAsync().Result);
                Assert.Equal("3", site.Scalar("SELECT ticketstateid FROM htblticket WHERE ticketid = " + tid).ToString());
            });
        }

        [Fact]
        public void AFilterTabsCloseIconClosesItsTab()
        {
            AsAgent(browser =>
            {
                Assert.Contains("<a class=\"closefiltertab\" rel=\"close tab\" href=\"#\" data-id=\"4\">", site.Html(browser, "/helpdesk/Tickets.aspx?fid=1"));
                string script = site.Html(browser, "/js/helpdesk.master.js.aspx?agent=1");
                Assert.Contains("$(document).on('click', '.closefiltertab', function(e) {", script);
                Assert.Contains("$.post('/helpdesk/HelpdeskActions2.aspx?action=closetab&id=' + $(this).data('id')", script);
                browser.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=closetab&id=4"), new StringContent("")).Wait();
                string list = site.Html(browser, "/helpdesk/Tickets.aspx?fid=1");
                Assert.Contains("id=\"filtertab3\"", list);
                Assert.DoesNotContain("id=\"filtertab4\"", list);
            });
        }

        [Fact]
        public void APriorityLinkOpensATabOfThatPriority()
        {
            NewTicket("Urgent badge", 3);
            NewTicket("Calm badge", 1);
            var browser = site.Admin();
            browser.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64; rv:115.0) Gecko/20100101 Firefox/115.0"); // the list's styles read it
            var tab = site.Get(browser, "/helpdesk/Tickets.aspx?prio=3");
            Assert.Equal(HttpStatusCode.Found, tab.StatusCode);
            string list = site.Html(browser, tab.Headers.Location.ToString());
            Assert.Contains("class=\"subject\" title=\"Urgent badge\"", list);
            Assert.DoesNotContain("title=\"Calm badge\"", list);
        }
    }
}
