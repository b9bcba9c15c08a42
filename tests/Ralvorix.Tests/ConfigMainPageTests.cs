using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The news configuration /configuration/MainPage/Default.aspx (in ~/configuration/Config.master) and its
    /// actions MainPageActions.aspx (GARTATRO.CF.MainPageActions), on the running site.</summary>
    [Collection("site")]
    public class ConfigMainPageTests
    {
        const string Actions = "/configuration/MainPage/MainPageActions.aspx";
        readonly Site site;
        public ConfigMainPageTests(Site site) { this.site = site; }


        long AddNews(string description)
        {
            site.Execute("INSERT INTO htblnews (type, description, text, enabled, sort) VALUES (2, '" + description + "', '<p>text</p>', 1, 1)");
            return (long)site.Scalar("SELECT MAX(newsid) FROM htblnews");
        }

        string Post(HttpClient browser, string action, Dictionary<string, string> fields) =>
            browser.PostAsync(site.Url(Actions + "?action=" + action), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;

        [Fact]
        public void AdminRenamesNewsAndThePageShowsIt()
        {
            long id = AddNews("Backup tonight");
            var browser = site.Admin();

            var page = site.Get(browser, "/configuration/MainPage/Default.aspx");
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("id=\"hdmainpage\">News Page</a>", html); // the configuration menu of Config.master
            Assert.Contains("<td class=\"dummy lock\" axis=\"newsid\">" + id + "</td>\r\n                    <td axis=\"description\">Backup tonight</td>", html);

            // the description cell's edit, as the page's script posts it
            string answer = Post(browser, "tblnews", new Dictionary<string, string> { ["newsid"] = id.ToString(), ["value"] = "Backup at 22:00", ["originalvalue"] = "Backup tonight" });
            Assert.Contains("\"Error\":false", answer);
            Assert.Contains("[\"Backup at 22:00\"]", answer);
            Assert.Equal("Backup at 22:00", site.Scalar("SELECT description FROM htblnews WHERE newsid = " + id));
            Assert.Equal("Backup tonight", site.Scalar("SELECT OldValue FROM tblConfigLog WHERE NewValue = 'Backup at 22:00'"));

            html = site.Get(browser, "/configuration/MainPage/Default.aspx").Content.ReadAsStringAsync().Result;
            Assert.Contains("<td axis=\"description\">Backup at 22:00</td>", html);
        }

        [Fact]
        public void ActionRefusesAnInvalidIdAndAnAnonymousVisitor()
        {
            long id = AddNews("Printer moved");

            // not an id: the action answers its error and changes nothing
            string answer = Post(site.Admin(), "tblnews", new Dictionary<string, string> { ["newsid"] = "x" + id, ["value"] = "Changed", ["originalvalue"] = "Printer moved" });
            Assert.Contains("\"Error\":true", answer);
            Assert.Contains("\"Emsg\":\"Input string was not in a correct format.\"", answer);
            Assert.Contains("[\"Printer moved\"]", answer); // the script puts the original value back

            // no login: sent to the login, nothing changed
            var anonymous = site.Browser().PostAsync(site.Url(Actions + "?action=tblnews"),
                new FormUrlEncodedContent(new Dictionary<string, string> { ["newsid"] = id.ToString(), ["value"] = "Changed" })).Result;
            Assert.Equal(HttpStatusCode.Found, anonymous.StatusCode);
            Assert.EndsWith("/login.aspx", anonymous.Headers.Location.ToString());
            Assert.Equal("Printer moved", site.Scalar("SELECT description FROM htblnews WHERE newsid = " + id));
        }
    }
}
