using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The other report pages on the running site: the dashboard's report counts /totalreport.aspx
    /// (GARTATRO.WS.TotalReport: a report's total from its query in tsysDBObjects, kept in tsysreports) a ticket's
    /// print preview /helpdesk/PrintPreview.aspx?tid= (GARTATRO.WS.PrintPreview) and a location's map /PrintPreview.aspx?type=location.</summary>
    [Collection("site")]
    public class Reports2Tests
    {
        readonly Site site;
        public Reports2Tests(Site site) { this.site = site; }


        void AddReport(string name, string title, string query)
        {
            site.Execute("INSERT INTO tsysreports (Reportquery, Reporttitle, Total) VALUES ('" + name + "', '" + title + "', 0)");
            site.Execute("INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES ('" + name + "', '" + title + "', '" + query.Replace("'", "''") + "')");
        }

        string Text(HttpClient browser, string path)
        {
            var answer = site.Get(browser, path);
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            return answer.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void TotalReportCountsAReportsRowsAndRemovesIt()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssets (AssetName, AssetUnique, Assettype, IPAddress, [Domain]) VALUES ('PC-TOT-1', 'PC-TOT-1', -1, '10.3.0.1', 'TOTLAB')");
            site.Execute("INSERT INTO tblAssets (AssetName, AssetUnique, Assettype, IPAddress, [Domain]) VALUES ('PC-TOT-2', 'PC-TOT-2', -1, '10.3.0.2', 'TOTLAB')");
            AddReport("web50repTotlab", "Assets of domain TOTLAB",
                "SELECT tblAssets.AssetID, tblAssets.AssetName FROM tblAssets WHERE tblAssets.Domain = 'TOTLAB'");

            Assert.Contains("\"Status\":2", Text(browser, "/totalreport.aspx?report=web50repTotlab"));
            Assert.Equal(2L, System.Convert.ToInt64(site.Scalar("SELECT Total FROM tsysreports WHERE Reportquery = 'web50repTotlab'")));
            Assert.Contains("\"Status\":-1", Text(browser, "/totalreport.aspx?report=web50nosuchtotal")); // DB.GetTotalCountReport: "Report cannot be found."

            Text(browser, "/totalreport.aspx?remove=web50repTotlab");
            Assert.Equal(0L, System.Convert.ToInt64(site.Scalar("SELECT COUNT(*) FROM tsysreports WHERE Reportquery = 'web50repTotlab'")));
            Assert.Equal(0L, System.Convert.ToInt64(site.Scalar("SELECT COUNT(*) FROM tsysDBObjects WHERE DBobjName = 'web50repTotlab'")));
        }

        [Fact]
        public void HelpdeskPrintPreviewPrintsATicketWithItsNotes()
        {
            var browser = site.Admin();
            long userid = (long)site.Scalar("SELECT userid FROM htblusers WHERE userdomain = '..' AND username = 'Unauthenticated'");
            site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam) VALUES ('Toner empty', 1, 2, 1, " + userid + ", 1, 0)");
            long tid = (long)site.Scalar("SELECT MAX(ticketid) FROM htblticket");
            site.Execute("INSERT INTO htblnotes (ticketid, userid, note, notetype) VALUES (" + tid + ", " + userid + ", 'Printer on floor 3 shows no toner', 3)");
            site.Execute("INSERT INTO htblnotes (ticketid, userid, note, notetype) VALUES (" + tid + ", " + userid + ", 'Cartridge ordered', 1)");

            string html = Text(browser, "/helpdesk/PrintPreview.aspx?tid=" + tid);
            Assert.Contains("<h2><span>#" + tid + "&nbsp;</span><span>Toner empty</span></h2>", html);
            Assert.Contains("Printer on floor 3 shows no toner", html);
            Assert.Contains("Cartridge ordered", html);
            Assert.Contains(">Open<", html); // ticket state 2
        }

        [Fact]
        public void LocationPrintPreviewPinsItsAssets()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssets (AssetName, AssetUnique, Assettype, [Description]) VALUES ('Floor 2', 'Floor 2', -1, 'Second floor')");
            long floor = (long)site.Scalar("SELECT MAX(AssetID) FROM tblAssets");
            site.Execute("INSERT INTO tblAssets (AssetName, AssetUnique, Assettype) VALUES ('PC-MAP-4', 'PC-MAP-4', -1)");
            long pc = (long)site.Scalar("SELECT MAX(AssetID) FROM tblAssets");
            site.Execute("INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, [Type], posX, posY) VALUES (" + floor + ", " + pc + ", 14, 120, 80)");

            string html = Text(browser, "/PrintPreview.aspx?type=location&AssetID=" + floor);
            Assert.Contains("var childhtml = '<div data-left=\"120\" data-top=\"80\"", html);
            Assert.Contains("<a class=\"popup\" href=\"asset.aspx?AssetID=" + pc + "\" rel=\"" + pc + "\">PC-MAP-4</a>", html);
            Assert.Contains("$('#map').append(childhtml);", html);
            Assert.Contains("<div id=\"map\"", html);
        }
    }
}
