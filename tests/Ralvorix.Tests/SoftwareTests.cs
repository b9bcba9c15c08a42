using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Software authorization /Software/Authorization/Default.aspx in ~/Software/Software.master and its actions
    /// AuthorActions.aspx (GARTATRO.CF.AuthorActions), on the running site: the software list from tblSoftwareUni/tblSoftware,
    /// approving and denying software.</summary>
    [Collection("site")]
    public class SoftwareTests
    {
        const string Actions = "/Software/Authorization/AuthorActions.aspx";
        readonly Site site;
        public SoftwareTests(Site site) { this.site = site; }


        long AddSoftware(string name, string publisher, int installs)
        {
            site.Execute("INSERT INTO tblSoftwareUni (softwarename, softwarepublisher, approved, ostype, added) VALUES ('" + name + "', '" + publisher + "', 0, '1', '2024-01-01')");
            long softid = (long)site.Scalar("SELECT softid FROM tblSoftwareUni WHERE softwarename = '" + name + "'");
            for (int i = 1; i <= installs; i++) site.Execute("INSERT INTO tblSoftware (assetid, softid) VALUES (" + i + ", " + softid + ")");
            return softid;
        }

        string List(HttpClient browser, string filter = "&sSearch_2=")
        {
            var answer = site.Get(browser, Actions + "?action=getsoftware&sEcho=1&iDisplayLength=10&iDisplayStart=0&sSearch=&sSearch_1=&iSortCol_0=1&sSortDir_0=asc" + filter);
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            return answer.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void AdminSeesTheSoftwareAndApprovesOne()
        {
            var browser = site.Admin();
            long softid = AddSoftware("Notepad Plus", "Don Ho", 2);
            site.Execute("INSERT INTO tblSafeguids (guid, remark) VALUES ('{8856F961-340A-11D0-A96B-00C04FD705A2}', 'Web browser')");

            var page = site.Get(browser, "/Software/Authorization/Default.aspx");
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("<title>Software Authorization | Software</title>", html);
            Assert.Contains("\"sAjaxSource\": \"AuthorActions.aspx?action=getsoftware\"", html);
            Assert.Contains("<table id=\"tblsoftware\"", html);
            Assert.Contains("<td class=\"required\" axis=\"guid\">{8856F961-340A-11D0-A96B-00C04FD705A2}</td>", html);
            Assert.Contains("<td axis=\"Remark\">Web browser</td>", html);

            // the list the page's table asks for: the software, its publisher, its installations, new
            string list = List(browser);
            Assert.Contains("{\"DT_RowId\":\"" + softid + "\",", list);
            Assert.Contains(">Notepad Plus</a>\",\"2\":\"Don Ho\",\"3\":\"2\",", list);
            Assert.Contains("rel='accept' class='approvedaction'><img src='/images/neutral.png' title='New'/>", list);

            var answer = browser.PostAsync(site.Url(Actions + "?action=toggleapproved"),
                new FormUrlEncodedContent(new Dictionary<string, string> { ["rowid"] = softid.ToString(), ["val"] = "accept" })).Result;
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            Assert.Contains("title='Approved'", answer.Content.ReadAsStringAsync().Result);
            Assert.Equal(1L, System.Convert.ToInt64(site.Scalar("SELECT approved FROM tblSoftwareUni WHERE softid = " + softid)));
            Assert.Contains("rel='deny' class='approvedaction'><img src='/images/ok.png' title='Approved'/>", List(browser));
        }

        /// <summary>A title's name and publisher are edited in place: the page's script posts savesoftware with the row's id (DT_RowId),
        /// the value and the other column's, which the save writes too; the answer, the value encoded, stands in the cell.</summary>
        [Fact]
        public void ATitlesNameAndPublisherAreEditedInPlace()
        {
            var browser = site.Admin();
            long softid = AddSoftware("Edit Me Tool", "Old Vendor", 1);
            string page = site.Html(browser, "/Software/Authorization/Default.aspx");
            Assert.Contains("$(\"#tblsoftware\").on(\"click\", \"tbody td:nth-child(2), tbody td:nth-child(3)\", function (e) {", page);
            Assert.Contains("data[name ? \"SoftwarePublisher\" : \"softwareName\"] = row.children().eq(name ? 2 : 1).text();", page);
            Assert.Contains("$.post(\"AuthorActions.aspx?action=savesoftware\", data, function (answer) { cell.html(answer); });", page);

            string Save(string field, string other) => browser.PostAsync(site.Url(Actions + "?action=savesoftware"), new FormUrlEncodedContent(new Dictionary<string, string>
                { ["rowid"] = softid.ToString(), ["value"] = "Edit & Go", [field] = other })).Result.Content.ReadAsStringAsync().Result;
            Assert.Equal("Edit &amp; Go", Save("SoftwarePublisher", "Old Vendor"));
            Assert.Equal("Edit & Go|Old Vendor", site.Scalar("SELECT softwarename || '|' || softwarepublisher FROM tblSoftwareUni WHERE softid = " + softid));
            Save("softwareName", "Edit Me Tool");
            Assert.Equal("Edit Me Tool|Edit & Go", site.Scalar("SELECT softwarename || '|' || softwarepublisher FROM tblSoftwareUni WHERE softid = " + softid));
        }

        [Fact]
        public void DenyAllShownDeniesOnlyTheFilteredSoftware()
        {
            var browser = site.Admin();
            long kept = AddSoftware("Calc Tool", "Good Vendor", 1);
            long denied = AddSoftware("Toolbar Helper", "Adware Inc", 3);

            string list = List(browser, "&sSearch_2=Adware&save=deny");
            Assert.Contains("{\"DT_RowId\":\"" + denied + "\",", list);
            Assert.Contains("title='Not approved'", list);
            Assert.DoesNotContain("Calc Tool", list);
            Assert.Equal(2L, System.Convert.ToInt64(site.Scalar("SELECT approved FROM tblSoftwareUni WHERE softid = " + denied)));
            Assert.Equal(0L, System.Convert.ToInt64(site.Scalar("SELECT approved FROM tblSoftwareUni WHERE softid = " + kept)));
        }
    }
}
