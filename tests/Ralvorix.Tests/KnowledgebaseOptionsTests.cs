using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Text;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The knowledgebase options /Knowledgebase/KnowledgebaseOptions/Default.aspx (code-behind Knowledgebase_Knowledgebase_Default)
    /// in KnowledgebaseOptions.master: the categories of the database, renamed and deleted through KnowledgebaseActions.aspx
    /// (GARTATRO.CF.KnowledgebaseActions) as the page's script posts, on the running site.</summary>
    [Collection("site")]
    public class KnowledgebaseOptionsTests
    {
        const string Page = "/Knowledgebase/KnowledgebaseOptions/Default.aspx";
        const string Actions = "/Knowledgebase/KnowledgebaseOptions/KnowledgebaseActions.aspx?action=";
        readonly Site site;
        public KnowledgebaseOptionsTests(Site site) { this.site = site; }


        string Html(HttpClient browser)
        {
            var page = site.Get(browser, Page);
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            return page.Content.ReadAsStringAsync().Result;
        }

        string Post(HttpClient browser, string action, Dictionary<string, string> fields) =>
            browser.PostAsync(site.Url(Actions + action), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;

        /// <summary>A category added through the actions' add dialog (as KnowledgebaseTests adds one), its user access then set
        /// as the page's checkbox posts it.</summary>
        long Category(HttpClient browser, string name, int useraccess)
        {
            string add = Actions + "addkbcategory";
            string form = site.Get(browser, add).Content.ReadAsStringAsync().Result;
            var digits = new StringBuilder();
            foreach (char c in name) digits.Append(((int)c).ToString(CultureInfo.InvariantCulture));
            string sum = (double.Parse(digits.ToString(), CultureInfo.InvariantCulture) / 15).ToString("R", CultureInfo.InvariantCulture).Replace(".", "");
            string answer = site.PostBack(browser, add, form, new Dictionary<string, string> { ["title"] = name, ["color"] = "#336699", ["chksm"] = sum.Length > 10 ? sum.Substring(0, 10) : sum })
                .Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            long id = (long)site.Scalar("SELECT categoryid FROM htblknowledgebasecategories WHERE name = '" + name + "'");
            Assert.Contains("\"Error\":false", Post(browser, "CHKeditcategories", new Dictionary<string, string> { ["categoryid"] = id.ToString(), ["useraccess"] = useraccess.ToString() }));
            Assert.Equal(useraccess, System.Convert.ToInt32(site.Scalar("SELECT useraccess FROM htblknowledgebasecategories WHERE categoryid = " + id)));
            return id;
        }

        [Fact]
        public void AdminSeesRenamesAndDeletesCategories()
        {
            var browser = site.Admin();
            long id = Category(browser, "Printers", 0);
            string html = Html(browser);
            Assert.Contains("<tr data-id=\"" + id + "\">", html);
            Assert.Contains("<td class=\"catname\">Printers</td>", html);
            Assert.Contains("<td><input type=\"checkbox\" class=\"useraccess\"/></td>", html);

            Assert.Contains("\"Error\":false", Post(browser, "editcategories", new Dictionary<string, string> { ["categoryid"] = id.ToString(), ["value"] = "Printers & scanners", ["originalvalue"] = "Printers" }));
            Assert.Equal("Printers & scanners", site.Scalar("SELECT name FROM htblknowledgebasecategories WHERE categoryid = " + id));
            Assert.Contains("<td class=\"catname\">Printers &amp; scanners</td>", Html(browser));

            Assert.Contains("\"Error\":false", Post(browser, "delCat&categoryid=" + id, new Dictionary<string, string>()));
            Assert.Equal(0L, (long)site.Scalar("SELECT COUNT(*) FROM htblknowledgebasecategories WHERE categoryid = " + id));
            Assert.DoesNotContain("<tr data-id=\"" + id + "\">", Html(browser));
        }

        [Fact]
        public void TakenNamesAndCategoriesWithArticlesAreRefused()
        {
            var browser = site.Admin();
            long mail = Category(browser, "Mail", 1);
            long phones = Category(browser, "Phones", 1);
            site.Execute("INSERT INTO htblknowledgebase (name, message, categoryid, sortorder) VALUES ('Voicemail', '', " + phones + ", 1)");

            string answer = Post(browser, "editcategories", new Dictionary<string, string> { ["categoryid"] = phones.ToString(), ["value"] = "Mail", ["originalvalue"] = "Phones" });
            Assert.Contains("\"Error\":true", answer);
            Assert.Contains("This title is already in use.", answer);
            Assert.Equal("Phones", site.Scalar("SELECT name FROM htblknowledgebasecategories WHERE categoryid = " + phones));

            answer = Post(browser, "delCat&categoryid=" + phones, new Dictionary<string, string>());
            Assert.Contains("\"Error\":true", answer);
            Assert.Contains("There are still articles in this category.", answer);
            Assert.Equal(1L, (long)site.Scalar("SELECT COUNT(*) FROM htblknowledgebasecategories WHERE categoryid = " + phones));
            Assert.Contains("<td class=\"catname\">Phones</td>", Html(browser));

            site.Execute("DELETE FROM htblknowledgebase WHERE categoryid = " + phones);
            foreach (long id in new[] { mail, phones })
                Assert.Contains("\"Error\":false", Post(browser, "delCat&categoryid=" + id, new Dictionary<string, string>()));
        }
    }
}
