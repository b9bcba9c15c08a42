using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The tickets list's bulk bar (#ticketactions on /helpdesk/Tickets.aspx) and the branches of Tickets.js's '#ticketactions a' that
    /// no link started before: Assign to me, Open in tabs, Export, Add asset, Custom SLA, Remove SLA, Subscribe agent to tickets and Follow up,
    /// each posted as the script posts it, as the built-in admin made an agent by the helpdesk's first run.</summary>
    [Collection("site")]
    public class TicketListBarTests
    {
        readonly Site site;
        public TicketListBarTests(Site site) { this.site = site; }

        long NewTicket(string subject)
        {
            site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam, date) VALUES ('" + subject + "', 1, 2, 1, 1, 1, 0, '2026-01-01')");
            long tid = (long)site.Scalar("SELECT MAX(ticketid) FROM htblticket");
            site.Execute("INSERT INTO htblticketteam (ticketid, teamid) VALUES (" + tid + ", 1)");
            return tid;
        }

        string Post(HttpClient browser, string path, Dictionary<string, string> fields) =>
            browser.PostAsync(site.Url("/helpdesk/HelpdeskActions.aspx?action=" + path), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;

        // the bar's links, and the script's branch each starts
        void Bar(HttpClient browser, string link, string branch)
        {
            string list = site.Html(browser, "/helpdesk/Tickets.aspx?fid=1");
            Assert.Contains(link, list);
            Assert.Contains(branch, site.Html(browser, "/js/Tickets.js.aspx?otheragentstates=0"));
        }

        void AsAgent(System.Action<HttpClient, long, long> job)
        {
            var browser = site.Admin();
            browser.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64; rv:115.0) Gecko/20100101 Firefox/115.0"); // the list's styles read it
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            long a = NewTicket("Bar one"), b = NewTicket("Bar two");
            try { job(browser, a, b); }
            finally
            {
                foreach (string table in new[] { "htblticketteam", "htblticketasset", "htblticketsubscribers", "htblhistory" })
                    site.Execute("DELETE FROM " + table + " WHERE ticketid IN (" + a + "," + b + ")");
                site.Execute("DELETE FROM htblticket WHERE ticketid IN (" + a + "," + b + ")");
                TicketTransferTests.Unmake(site);
            }
        }

        static string Both(long a, long b) => "{\"" + a + "\":\"" + a + "\",\"" + b + "\":\"" + b + "\"}";

        [Fact]
        public void ExportGivesTheTickedTicketsAsACsvFile() => AsAgent((browser, a, b) =>
        {
            Bar(browser, "<a id=\"exporttickets\" href=\"#\">Export</a>", "window.location = '/helpdesk/HelpdeskActions.aspx?action=exporttickets&tickets=' + ids;");
            var answer = site.Get(browser, "/helpdesk/HelpdeskActions.aspx?action=exporttickets&tickets=" + a + "," + b);
            Assert.Equal("attachment; filename=Tickets.csv", answer.Content.Headers.ContentDisposition.ToString());
            string csv = answer.Content.ReadAsStringAsync().Result;
            Assert.StartsWith("ID,Subject,Date,User,Agent,State,Type,Priority\r\n\"" + a + "\",\"Bar one\",", csv);
            Assert.Contains("\"Built-in admin\",\"\",\"Open\",\"General\",\"Low\"\r\n\"" + b + "\",\"Bar two\",", csv);
        });

        [Fact]
        public void AssignToMeGivesTheTicketsToTheAgentSignedIn() => AsAgent((browser, a, b) =>
        {
            Bar(browser, "<a id=\"assigntome\" href=\"#\">Assign to me</a>", "StandardDialog('/helpdesk/HelpdeskActions.aspx?action=assigntickets&me=1', 'Assign ' + teller + ' ticket(s) to me', ticketsdone, 'Assign', tmprow);");
            string me = site.Scalar("SELECT agentid FROM htblagents WHERE userid = 1").ToString();
            Assert.Contains("name=\"agentid\" value=\"" + me + "\"", site.Html(browser, "/helpdesk/HelpdeskActions.aspx?action=assigntickets&me=1"));
            Post(browser, "assigntickets&me=1", new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["agentid"] = me, ["subscr"] = "1", ["subscr2"] = "0", ["Assign"] = Both(a, b) });
            Assert.Equal(2L, site.Scalar("SELECT COUNT(*) FROM htblticket WHERE agentid = " + me + " AND ticketid IN (" + a + "," + b + ")"));
        });

        [Fact]
        public void OpenInTabsOpensEachTickedTicket() => AsAgent((browser, a, b) =>
            Bar(browser, "<a id=\"opentickets\" href=\"#\">Open in tabs</a>", "window.open('/helpdesk/Ticket.aspx?tid=' + $(this).attr('data-id'));"));

        [Fact]
        public void AddAssetLinksThePickedAssetToEachTicket() => AsAgent((browser, a, b) =>
        {
            Bar(browser, "<a id=\"addasset\" href=\"#\">Add asset</a>", "$(document).one('ajaxStop', function () { pickList($('#addassetfrm #selectagent'), 1); });"); // the master's picker: getassets&tid=-1
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain) VALUES ('BAR-PC1', 'BAR-PC1', -1, 'CORP')");
            try
            {
                string asset = site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetName = 'BAR-PC1'").ToString();
                Assert.Contains("\"" + asset + "\"", Post(browser, "getassets&tid=-1", new Dictionary<string, string> { ["s"] = "BAR-PC1", ["page"] = "1", ["length"] = "15" }));
                Post(browser, "addasset&tid=-1", new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["agentid"] = "[\"" + asset + "\"]", ["Add"] = Both(a, b) });
                Assert.Equal(2L, site.Scalar("SELECT COUNT(*) FROM htblticketasset WHERE assetid = " + asset + " AND ticketid IN (" + a + "," + b + ")"));
            }
            finally { site.Execute("DELETE FROM tblAssets WHERE AssetName = 'BAR-PC1'"); }
        });

        [Fact]
        public void ACustomSlaIsSetOnTheTicketsAndRemovedAgain() => AsAgent((browser, a, b) =>
        {
            Bar(browser, "<a id=\"addcustomsla\" href=\"#\">Custom SLA</a> <a id=\"removesla\" href=\"#\">Remove SLA</a>", "$.post('/helpdesk/HelpdeskActions.aspx?action=removesla', { ticks: strids }, ticketsdone);");
            Assert.Contains("\"Error\":false", Post(browser, "customsla", new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["slaname"] = "Rush", ["hours"] = "0", ["sladay1"] = "0",
                ["slahour1"] = "4", ["slaminute1"] = "0", ["sladay2"] = "1", ["slahour2"] = "0", ["slaminute2"] = "0", ["nowdate"] = "on", ["Ok"] = Both(a, b) }));
            Assert.Equal(2L, site.Scalar("SELECT COUNT(*) FROM htblticket WHERE slaname = 'Rush' AND ticketid IN (" + a + "," + b + ")"));
            Assert.Contains("\"Error\":false", Post(browser, "removesla", new Dictionary<string, string> { ["ticks"] = a.ToString() }));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblticket WHERE slaname = 'Rush' AND ticketid IN (" + a + "," + b + ")"));
        });

        [Fact]
        public void SubscribeAgentToTicketsAddsThePickedAgentOfItsType() => AsAgent((browser, a, b) =>
        {
            Bar(browser, "<a class=\"subscribeagents\" data-type=\"2\" href=\"#\">Limited to internal notes</a>", "StandardDialog('/helpdesk/HelpdeskActions.aspx?action=addmultiplesubscription&id=0&type=' + $(this).attr('data-type')");
            string me = site.Scalar("SELECT agentid FROM htblagents WHERE userid = 1").ToString();
            Assert.Contains("data-aid=\"" + me + "\"", site.Html(browser, "/helpdesk/HelpdeskActions.aspx?action=addmultiplesubscription&id=0&type=2"));
            Post(browser, "addmultiplesubscription&id=0&type=2", new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["agentid"] = me, ["Ok"] = Both(a, b) });
            Assert.Equal(2L, site.Scalar("SELECT COUNT(*) FROM htblticketsubscribers WHERE agentid = " + me + " AND type = 2 AND ticketid IN (" + a + "," + b + ")"));
        });

        [Fact]
        public void FollowUpSetsTheTicketsFollowUpDateAndNoneClearsIt() => AsAgent((browser, a, b) =>
        {
            // the script posted ids, which addmultifollowup doesn't read (ticks)
            Bar(browser, "<a class=\"followupedit\" data-length=\"7\" href=\"#\">7 days</a>", "$.post('/helpdesk/HelpdeskActions.aspx?action=addmultifollowup', { ticks: strids, length: element.attr('data-length') }, ticketsdone);");
            Assert.Contains("\"Error\":false", Post(browser, "addmultifollowup", new Dictionary<string, string> { ["ticks"] = a + "|" + b, ["length"] = "7" }));
            Assert.Equal(2L, site.Scalar("SELECT COUNT(*) FROM htblticket WHERE flagged = 1 AND date(flaggeddate) = date('now', 'localtime', '+7 days') AND ticketid IN (" + a + "," + b + ")"));
            Post(browser, "addmulticustomfollowup", new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["custfol"] = "3", ["Ok"] = "{\"" + b + "\":\"" + b + "\"}" });
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblticket WHERE date(flaggeddate) = date('now', 'localtime', '+3 days') AND ticketid = " + b));
            Post(browser, "addmultifollowup", new Dictionary<string, string> { ["ticks"] = a.ToString(), ["length"] = "-3" });
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblticket WHERE flagged = 1 AND ticketid = " + a));
        });
    }
}
