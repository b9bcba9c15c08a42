using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>An asset's Windows event log /events.aspx?AssetID=..[&amp;source=..] (code-behind events in ~/asset.master), on the running site.</summary>
    [Collection("site")]
    public class EventsTests
    {
        readonly Site site;
        public EventsTests(Site site) { this.site = site; }


        long NewComputer(string name)
        {
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain) VALUES ('" + name + "', '" + name + "', -1, '192.0.2.20', -1, 'TESTDOM')");
            long id = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = '" + name + "'"));
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) VALUES (" + id + ", 1)");
            return id;
        }

        long Id(string table, string column, string value)
        {
            site.Execute("INSERT INTO " + table + " (" + column + ") VALUES ('" + value + "')");
            return System.Convert.ToInt64(site.Scalar("SELECT MAX(rowid) FROM " + table));
        }

        void Event(long asset, long source, int code, int type, string user, string message, string time)
        {
            long file = Id("tblNtlogFile", "logfile", "System"), msg = Id("tblNtlogMessage", "message", message);
            string usr = user == null ? "NULL" : Id("tblNtlogUser", "loguser", user).ToString();
            site.Execute("INSERT INTO tblNtlog (assetid, eventcode, eventtype, logfileid, loguserid, messageid, sourcenameid, timegenerated) VALUES ("
                + asset + ", " + code + ", " + type + ", " + file + ", " + usr + ", " + msg + ", " + source + ", '" + time + "')");
        }

        [Fact]
        public void AdminSeesTheAssetsEventsNewestFirstAndOfOneSource()
        {
            var browser = site.Admin();
            long pc = NewComputer("PC-EVENTS"), other = NewComputer("PC-OTHEREVENTS");
            long power = Id("tblNtlogSource", "sourcename", "Microsoft-Windows-Kernel-Power"), scm = Id("tblNtlogSource", "sourcename", "Service Control Manager");
            Event(pc, power, 41, 1, null, "The system has rebooted without cleanly shutting down first.", "2026-12-01 08:30:00");
            Event(pc, scm, 7036, 3, "TESTDOM\\alice", "The Print Spooler service entered the stopped state.", "2026-12-02 09:15:00");
            Event(other, scm, 7040, 3, null, "A service of another computer changed.", "2026-12-03 10:00:00");

            var page = site.Get(browser, "/events.aspx?AssetID=" + pc);
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("<h1 id=\"assetname\">PC-EVENTS</h1>", html);
            Assert.Contains("Showing Event <strong>1</strong> to <strong>2</strong>", html);
            Assert.Contains("<option value=\"Service Control Manager\">Service Control Manager</option>", html);
            Assert.Contains("<strong>Kernel-Power</strong> Event 41 <strong>System</strong>", html);
            Assert.Contains("images/everrorsm.png", html);
            Assert.Contains("<strong>TESTDOM\\alice</strong>", html);
            int spooler = html.IndexOf("The Print Spooler service entered the stopped state."), reboot = html.IndexOf("The system has rebooted without cleanly shutting down first.");
            Assert.True(spooler > 0 && spooler < reboot, "newest first");
            Assert.DoesNotContain("A service of another computer changed.", html);

            html = site.Get(browser, "/events.aspx?AssetID=" + pc + "&source=" + WebUtility.UrlEncode("Service Control Manager")).Content.ReadAsStringAsync().Result;
            Assert.Contains("<option selected=\"selected\" value=\"Service Control Manager\">", html);
            Assert.Contains("Showing Event <strong>1</strong> to <strong>1</strong>", html);
            Assert.Contains("The Print Spooler service entered the stopped state.", html);
            Assert.DoesNotContain("The system has rebooted", html);
        }

        [Fact]
        public void AnUnknownAssetIsNotFoundAndAPageBeyondTheLastHasNoData()
        {
            var browser = site.Admin();
            var answer = site.Get(browser, "/events.aspx?AssetID=987654");
            Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
            Assert.EndsWith("/AssetNotFound.aspx", answer.Headers.Location.ToString());

            long pc = NewComputer("PC-NOEVENTS");
            string html = site.Get(browser, "/events.aspx?AssetID=" + pc + "&start=50").Content.ReadAsStringAsync().Result;
            Assert.Contains("No data available", html);
            Assert.Contains("<a href=\"events.aspx?AssetID=" + pc + "&amp;source=&amp;start=0\">Previous</a> - Next", html);
        }
    }
}
