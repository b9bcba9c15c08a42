using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The last cache pages ~/Cache/Agent, Client, CustomField, KBCategory and Team.aspx in ~/Cache/Cache.master, on the
    /// running site: their markup written as the other cache pages', their code-behinds list what each controller caches.</summary>
    [Collection("site")]
    public class HelpdeskCacheTests
    {
        readonly Site site;
        public HelpdeskCacheTests(Site site) { this.site = site; }

        [Fact]
        public void CachePagesListTheCachedClientsAndTeamsAndSayWhatIsNotFound()
        {
            var browser = site.Admin();
            string clients = site.Html(browser, "/Cache/Client.aspx");
            Assert.Contains("*** Client ***   </br>ClientID : 1</br>Name : Built-in admin</br>", clients);
            Assert.Contains("<li><a href=\"/Cache/Team.aspx\">Teams</a></li>", clients); // the master's menu
            Assert.Contains("TeamID : 1</br>Name : Helpdesk</br>", site.Html(browser, "/Cache/Team.aspx?id=1"));
            foreach (string page in new[] { "Agent", "Client", "CustomField", "KBCategory", "Team" })
                Assert.StartsWith("Item not found", site.Html(browser, "/Cache/" + page + ".aspx?id=99999").TrimStart());
        }
    }
}
