using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Text;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The configuration of the dashboard's report pages /configuration/Dashboard/Default.aspx (in
    /// ~/configuration/Config.master) and its actions Dashboardactions.aspx (GARTATRO.CF.Dashboardactions), on the running site.</summary>
    [Collection("site")]
    public class DashConfigTests
    {
        const string Page = "/configuration/Dashboard/Default.aspx";
        const string Actions = "/configuration/Dashboard/Dashboardactions.aspx";
        readonly Site site;
        public DashConfigTests(Site site) { this.site = site; }


        /// <summary>The checksum the page's script sends beside the new page's name and image (General.ValidChecksum checks it).</summary>

        string AddPage(HttpClient browser, string name, string image, string chksm)
        {
            string form = site.Get(browser, Actions + "?action=addpage").Content.ReadAsStringAsync().Result;
            Assert.Contains("name=\"pagename\"", form);
            return site.PostBack(browser, Actions + "?action=addpage", form,
                new Dictionary<string, string> { ["pagename"] = name, ["pageimage"] = image, ["chksm"] = chksm }).Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void AdminAddsAPageAndThePageListsIt()
        {
            var browser = site.Admin();
            var page = site.Get(browser, Page);
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("id=\"dashboardrep\">Dashboard Reports</a>", html); // the configuration menu of Config.master
            Assert.Contains("axis=\"PageID\">3</td>\r\n        <td valign=\"top\" class=\"lock disabled \" axis=\"Pagename\"  >Hardware</td>", html);
            Assert.Contains("id=\"refreshreports\" name=\"refreshreports\" style=\"width:40px;\" value=\"60\"", html);

            string answer = AddPage(browser, "Printers", "printer.png", Site.Checksum("Printersprinter.png"));
            Assert.Contains("\"Error\":false", answer);
            long id = (long)site.Scalar("SELECT pageid FROM tsyspages WHERE pagename = 'Printers'");
            Assert.True(id > 7);
            Assert.Equal("printer.png", site.Scalar("SELECT [image] FROM tsyspages WHERE pageid = " + id));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tblConfigLog WHERE Description LIKE 'Added new dashboard report page: ''Printers''%'"));

            html = site.Get(browser, Page).Content.ReadAsStringAsync().Result;
            Assert.Contains("axis=\"PageID\">" + id + "</td>\r\n        <td valign=\"top\" class=\"\" axis=\"Pagename\"  >Printers</td>", html);
            Assert.Contains("rel=\"deltsyspages\"", html);
        }

        [Fact]
        public void BuiltInPagesAreNotDeletedAndAForgedPageIsNotAdded()
        {
            var browser = site.Admin();
            var refused = site.Get(browser, Actions + "?action=deltsyspages&PageID=2&pagename=Software");
            Assert.Equal(HttpStatusCode.InternalServerError, refused.StatusCode);
            Assert.Contains("You are not allowed to delete this page!", refused.Content.ReadAsStringAsync().Result);
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsyspages WHERE pageid = 2"));

            // a checksum that is not the name's and image's: nothing added
            string answer = AddPage(browser, "Forged", "dashboardsm.gif", Site.Checksum("Other"));
            Assert.Contains("\"AddedRows\":[]", answer);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsyspages WHERE pagename = 'Forged'"));

            // a page of its own is deleted
            AddPage(browser, "Spare", "dashboardsm.gif", Site.Checksum("Sparedashboardsm.gif"));
            long id = (long)site.Scalar("SELECT pageid FROM tsyspages WHERE pagename = 'Spare'");
            Assert.Equal(HttpStatusCode.OK, site.Get(browser, Actions + "?action=deltsyspages&PageID=" + id + "&pagename=Spare").StatusCode);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsyspages WHERE pageid = " + id));
        }
    }
}
