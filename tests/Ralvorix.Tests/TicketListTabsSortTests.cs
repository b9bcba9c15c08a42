using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The ticket list's custom filters as the merged Tickets.js saves them: a tab opened by a source link (?src=), saved through
    /// Add custom tickets filter with the filter the page holds, lists that source's tickets only (the saved filter keeps sources under 6).</summary>
    [Collection("site")]
    public class TicketListTabsSortTests
    {
        readonly Site site;
        public TicketListTabsSortTests(Site site) { this.site = site; }

        long NewTicket(string subject, int source)
        {
            site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam) VALUES ('" + subject + "', 1, 2, 1, 1, " + source + ", 0)");
            long tid = (long)site.Scalar("SELECT MAX(ticketid) FROM htblticket");
            site.Execute("INSERT INTO htblnotes (ticketid, userid, note, notetype) VALUES (" + tid + ", 1, 'Text', 3)");
            site.Execute("INSERT INTO htblhistory (ticketid, typeid, userid, noteid) SELECT ticketid, 13, userid, noteid FROM htblnotes WHERE ticketid = " + tid);
            site.Execute("UPDATE htblticket SET histid = (SELECT MAX(histid) FROM htblhistory) WHERE ticketid = " + tid);
            site.Execute("INSERT INTO htblticketteam (ticketid, teamid) VALUES (" + tid + ", 1)");
            return tid;
        }

        [Fact]
        public void ASourceTabSavedAsACustomFilterListsThatSourceOnly()
        {
            var browser = site.Admin();
            browser.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64; rv:115.0) Gecko/20100101 Firefox/115.0");
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            long phone = NewTicket("Phoned in printer fault", 4), portal = NewTicket("Portal printer fault", 1);
            try
            {
                string path = site.Get(browser, "/helpdesk/Tickets.aspx?src=4").Headers.Location.ToString(), tab = Regex.Match(path, "fid=(\\d+)").Groups[1].Value;
                string page = site.Html(browser, path);
                Assert.Contains("data-id=\"" + phone + "\"", page);
                Assert.DoesNotContain("data-id=\"" + portal + "\"", page);
                var form = new MultipartFormDataContent { { new StringContent(""), "__VIEWSTATE" }, { new StringContent("0"), "overwritefilter" }, { new StringContent("Phoned in"), "title" },
                    { new StringContent(WebUtility.HtmlDecode(Regex.Match(page, "id=\"filterlinks\" data-filter=\"([^\"]*)\"").Groups[1].Value)), "Save" } };
                Assert.Contains("\"Phoned in\"]]", browser.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=addcustomfilter&fid=" + tab), form).Result.Content.ReadAsStringAsync().Result);
                page = site.Html(browser, "/helpdesk/Tickets.aspx?fid=" + tab);
                Assert.Contains(">Phoned in</h2>", page);
                Assert.Contains("data-id=\"" + phone + "\"", page);
                Assert.DoesNotContain("data-id=\"" + portal + "\"", page);
            }
            finally
            {
                site.Execute("DELETE FROM htblcustomticketfilteritems WHERE filterid IN (SELECT filterid FROM htblcustomticketfilters WHERE title = 'Phoned in')");
                site.Execute("DELETE FROM htblcustomticketfilters WHERE title = 'Phoned in'");
                foreach (string table in new[] { "htblticketteam", "htblhistory", "htblnotes", "htblticket" })
                    site.Execute("DELETE FROM " + table + " WHERE ticketid IN (" + phone + ", " + portal + ")");
                TicketTransferTests.Unmake(site);
            }
        }
    }
}
