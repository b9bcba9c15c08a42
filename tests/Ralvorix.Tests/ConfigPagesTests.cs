using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Configuration pages of build/site.configb-pages.props on the running site: database replication, asset pages,
    /// the server options' actions, the helpdesk header's preview, the asset types' JSON and a scanning target's schedule.</summary>
    [Collection("site")]
    public class ConfigPagesTests
    {
        const string Replication = "/configuration/DatabaseReplication/";
        readonly Site site;
        public ConfigPagesTests(Site site) { this.site = site; }

        string Post(HttpClient browser, string path, Dictionary<string, string> fields) =>
            browser.PostAsync(site.Url(path), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;

        [Fact]
        public void ARemoteDatabaseIsListedEditedScannedAndDeleted()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysSchedule (ScheduleName, ExecutionMode, StartTime, Interval, WeekDays, MonthDays) VALUES ('Replicate nightly', 'Daily', '2026-01-01 02:00:00', 0, 0, 0)");
            long schedule = (long)site.Scalar("SELECT MAX(ScheduleID) FROM tsysSchedule");
            site.Execute("INSERT INTO tsysRemoteDatabases (Description, Enabled, [IP/DNS], Password, Port, ScheduleID) VALUES ('Branch office', 1, 'db.branch.example', 'x', 1433, " + schedule + ")");
            long id = (long)site.Scalar("SELECT MAX(RemoteDatabaseID) FROM tsysRemoteDatabases");
            string html = site.Html(browser, Replication + "Default.aspx");
            Assert.Contains("<td class=\"lock\" axis=\"IPDNS\">db.branch.example</td>", html);
            Assert.Contains(">Replicate nightly</a>", html);
            Assert.Contains("<span>Replicate nightly</span>", site.Html(browser, Replication + "ShowSchedule.aspx?id=" + schedule));

            string actions = Replication + "RemoteDatabaseActions.aspx?action=editRemoteDatabase&id=" + id;
            string form = site.Html(browser, actions);
            Assert.Contains("value=\"db.branch.example\"", form);
            var fields = new Dictionary<string, string> { ["IPDNS"] = "db2.branch.example", ["port"] = "14x3", ["description"] = "Branch office", ["password"] = "pw", ["schedule"] = schedule.ToString(), ["id"] = id.ToString() };
            Assert.Contains("\"Emsg\":\"The port was not numeric\"", site.PostBack(browser, actions, form, fields).Content.ReadAsStringAsync().Result);
            fields["port"] = "1434";
            site.PostBack(browser, actions, form, fields);
            Assert.Equal("db2.branch.example", site.Scalar("SELECT [IP/DNS] FROM tsysRemoteDatabases WHERE RemoteDatabaseID = " + id));
            Assert.Equal(false, site.Scalar("SELECT Enabled FROM tsysRemoteDatabases WHERE RemoteDatabaseID = " + id)); // the box was not ticked

            site.Html(browser, Replication + "RemoteDatabaseActions.aspx?action=scannow&ID=" + id);
            Assert.Equal(true, site.Scalar("SELECT RunNow FROM tsysRemoteDatabases WHERE RemoteDatabaseID = " + id));
            site.Html(browser, Replication + "RemoteDatabaseActions.aspx?action=actDelRemoteDatabase&id=" + id);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysRemoteDatabases WHERE RemoteDatabaseID = " + id));
        }

        [Fact]
        public void AnAssetStateIsAddedOnceOnTheAssetPagesConfiguration()
        {
            var browser = site.Admin();
            const string actions = "/configuration/AssetPages/AssetpagesActions.aspx?action=addassetstate";
            string form = site.Html(browser, actions);
            var fields = new Dictionary<string, string> { ["statename"] = "In repair", ["chksm"] = Site.Checksum("In repair") };
            Assert.Contains("\"Error\":false", site.PostBack(browser, actions, form, fields).Content.ReadAsStringAsync().Result);
            Assert.Contains("<td axis=\"Statename\">In repair</td>", site.Html(browser, "/configuration/AssetPages/Default.aspx"));
            Assert.Contains("This State name already exists!", site.PostBack(browser, actions, form, fields).Content.ReadAsStringAsync().Result);
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tblState WHERE Statename = 'In repair'"));
        }

        [Fact]
        public void TheProxyPasswordOfAnotherKeyIsReported()
        {
            var browser = site.Admin();
            const string actions = "/Configuration/ServerOptions/ServerOptionsActions.aspx?action=testproxypasshash&server=localhost";
            site.Execute("UPDATE tsysASServers SET enableproxy = 1, proxypassword = 'old', proxypasswordkeyhash = 12345 WHERE servername = 'localhost'");
            Assert.Contains("\"Emsg\":\"0\"", site.Html(browser, actions));
            site.Execute("UPDATE tsysASServers SET enableproxy = 0, proxypassword = '', proxypasswordkeyhash = NULL WHERE servername = 'localhost'");
            Assert.Contains("\"Emsg\":\"1\"", site.Html(browser, actions));
        }

        [Fact]
        public void SmallPagesAnswerWithTheirData()
        {
            var browser = site.Admin();
            string header = site.Html(browser, "/configuration/HelpdeskLook/HeaderExample.aspx");
            Assert.Contains("<div id=\"examplebar\"", header);
            Assert.Contains("$(document).on('mouseover', '.selectabletab'", header);

            site.Execute("INSERT INTO tsysOIDlookup (itemtype, model, oid) VALUES (16, 'LaserWriter', '1.3.6.1.4.1.99')");
            Assert.Contains("\"aaData\": [[\"1.3.6.1.4.1.99\",\"LaserWriter\",", site.Html(browser, "/Configuration/AssetMapping/getJson.aspx"));

            site.Execute("INSERT INTO tsysIPScanRanges (ipstart, ipend, day2, day2time) VALUES ('192.0.2.1', '192.0.2.9', 1, '2026-01-01 21:30:00')");
            long range = (long)site.Scalar("SELECT MAX(IprangeID) FROM tsysIPScanRanges");
            string schedule = site.Html(browser, "/Scanning/ScanningMethods/IpRangeSchedule.aspx?type=IPrange&IprangeID=" + range);
            Assert.Contains("<input type=\"checkbox\" name=\"day2\" checked=\"checked\"/>Tuesday</label>", schedule);
            Assert.Contains("name=\"day2time\" class=\"stylish\" value=\"21:30\"", schedule);
            Assert.Contains("test", site.Html(browser, "/customdata/banner.aspx"));
        }
    }
}
