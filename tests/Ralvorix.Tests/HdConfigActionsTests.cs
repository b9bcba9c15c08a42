using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk's translation dialogs /configuration/HdConfigActions.aspx (GARTATRO.CF.HdConfigActions), on the running site.</summary>
    [Collection("site")]
    public class HdConfigActionsTests
    {
        const string Dialog = "/configuration/HdConfigActions.aspx?action=alteritemlanguages&type=ticketstate&id=";
        readonly Site site;
        public HdConfigActionsTests(Site site) { this.site = site; }

        [Fact]
        public void AdminTranslatesATicketStateName()
        {
            site.Execute("DELETE FROM htblticketstatesLang WHERE ticketstateid = 2");
            object id = 2; // Open
            var browser = site.Admin();
            string form = site.Html(browser, Dialog + id);
            Assert.Contains("<input type=\"text\" id=\"lang1\" name=\"lang1\" value=\"Open\"/>", form);

            string answer = site.PostBack(browser, Dialog + id, form, new Dictionary<string, string> { ["lang1"] = "Open", ["lang24"] = "Geopend" }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal("Geopend", site.Scalar("SELECT statename FROM htblticketstatesLang WHERE ticketstateid = " + id + " AND [language] = 24"));
            Assert.Equal("Open", site.Scalar("SELECT statename FROM htblticketstates WHERE ticketstateid = 2"));
        }

        [Fact]
        public void ATooLongNameIsRefused()
        {
            object id = 2; // Open
            var browser = site.Admin();
            string form = site.Html(browser, Dialog + id);
            string answer = site.PostBack(browser, Dialog + id, form, new Dictionary<string, string> { ["lang1"] = "Open", ["lang24"] = new string('x', 101) }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":true", answer);
            Assert.Contains("Please enter a shorter title. (Maximum 100 characters)", answer);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblticketstatesLang WHERE statename LIKE 'xxx%'"));
        }

        [Fact]
        public void AnArticlesTranslationsOpenAfterItsLastEditorIsDeleted()
        {
            var browser = site.Admin();
            const string addcat = "/Knowledgebase/KnowledgebaseOptions/KnowledgebaseActions.aspx?action=";
            site.PostBack(browser, addcat + "addkbcategory", site.Html(browser, addcat + "addkbcategory"), new Dictionary<string, string> { ["title"] = "Leavers", ["color"] = "#336699", ["chksm"] = Site.Checksum("Leavers") });
            KnowledgebaseTests.AddArticle(site, browser, site.Scalar("SELECT categoryid FROM htblknowledgebasecategories WHERE name = 'Leavers'").ToString(), "Return a laptop", "<p>Bring it to IT.</p>");
            object kbid = site.Scalar("SELECT kbid FROM htblknowledgebase WHERE name = 'Return a laptop'");
            try
            {
                // edited the next day by an account that was deleted since; the articles' sort reads them again into the cache
                site.Execute("UPDATE htblknowledgebase SET altered = datetime(added, '+1 day'), alteredby = (SELECT MAX(userid) + 1000 FROM htblusers) WHERE kbid = " + kbid);
                Assert.Contains("\"Error\":false", browser.PostAsync(site.Url(addcat + "artsort"), new FormUrlEncodedContent(new Dictionary<string, string> { ["ids"] = kbid.ToString() })).Result.Content.ReadAsStringAsync().Result);
                string dialog = site.Html(browser, "/configuration/HdConfigActions.aspx?action=altertextlanguages&type=kb&id=" + kbid);
                Assert.Contains("<label>Last altered:</label>", dialog);
                Assert.Contains("Return a laptop", dialog);
            }
            finally { browser.PostAsync(site.Url("/Knowledgebase/KnowledgebasePageActions.aspx?action=delkbarticle&kbid=" + kbid), new StringContent("")).Wait(); }
        }
    }
}
