using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The cache pages ~/Cache/*.aspx in ~/Cache/Cache.master (shown where appSetting ShowHiddenCache is 1),
    /// on the running site: each lists what GARTATRO.Controllers.CacheController holds, filled at the start.</summary>
    [Collection("site")]
    public class CacheTests
    {
        readonly Site site;
        public CacheTests(Site site) { this.site = site; }


        string Page(HttpClient browser, string path)
        {
            var page = site.Get(browser, path);
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Contains("<li><a href=\"/Cache/State.aspx\">States</a></li>", html); // the master's menu
            return html;
        }

        [Fact]
        public void CachePagesListTheCachedItemsOfAFreshInstall()
        {
            var browser = site.Admin();
            string states = Page(browser, "/Cache/State.aspx");
            foreach (string name in new[] { "Closed", "Open", "In progress", "Awaiting user" })
                Assert.Contains("</br>Name : " + name + "</br>", states);
            Assert.Contains("*** State ***  </br>StateID : 1</br>Name : Closed</br>", Page(browser, "/Cache/State.aspx?id=1"));
            Assert.EndsWith("Item not found", Page(browser, "/Cache/State.aspx?id=99").TrimEnd());

            foreach (string name in new[] { "Low", "Medium", "High" })
                Assert.Contains("</br>Name : " + name + "</br>", Page(browser, "/Cache/Priority.aspx"));
            Assert.Contains("TicketTypeID : 1</br>Name : General</br>", Page(browser, "/Cache/TicketType.aspx"));
            Assert.Contains("SourceID : 1</br>Name : Portal</br>", Page(browser, "/Cache/Source.aspx"));
            Assert.Contains("EventTypeID : 1</br>Name : Appointment</br>", Page(browser, "/Cache/EventType.aspx"));
            Assert.Contains("ReportID : 1</br>Title : My teammates</br>", Page(browser, "/Cache/HDReport.aspx"));
            foreach (string page in new[] { "Shortcut", "News", "Event", "KBArticle", "CredentialMapping" }) Page(browser, "/Cache/" + page + ".aspx");
        }

        [Fact]
        public void NewsPageShowsANewsItemOnceTheCacheIsRefilledFromTheDatabase()
        {
            site.Execute("INSERT INTO htblnews (type, description, text, enabled, sort) VALUES (2, 'Server move', '<p>text</p>', 1, 1)");
            long id = (long)site.Scalar("SELECT MAX(newsid) FROM htblnews");
            var browser = site.Admin();

            // in the database only: the cache, filled at the start, does not hold it
            Assert.EndsWith("Item not found", Page(browser, "/Cache/News.aspx?id=" + id).TrimEnd());

            // the News Page's edit refills the item from the database (NewsController.UpdateNews)
            string answer = browser.PostAsync(site.Url("/configuration/MainPage/MainPageActions.aspx?action=tblnews"), new FormUrlEncodedContent(
                new Dictionary<string, string> { ["newsid"] = id.ToString(), ["value"] = "Server moved", ["originalvalue"] = "Server move" })).Result.Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            string news = Page(browser, "/Cache/News.aspx?id=" + id);
            Assert.Contains("NewsID : " + id + "</br>Type : 2</br>Text : &lt;p&gt;text&lt;/p&gt;</br>Description : Server moved</br>Enabled : True</br>", news);
            Assert.Contains("Description : Server moved</br>", Page(browser, "/Cache/News.aspx"));
        }
    }
}
