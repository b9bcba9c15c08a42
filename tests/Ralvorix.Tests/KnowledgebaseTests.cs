using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Text;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The knowledgebase /Knowledgebase/Default.aspx (GARTATRO.WS.HelpdeskKnowledgebase) in ~/helpdesk/helpdesk.master,
    /// the article's text /Knowledgebase/KBArticle.aspx, the actions KnowledgebasePageActions.aspx (GARTATRO.WS.KnowledgebasePageActions:
    /// an article added and indexed by KBLucene, the search) and the categories' actions KnowledgebaseOptions/KnowledgebaseActions.aspx
    /// (GARTATRO.CF.KnowledgebaseActions), on the running site.</summary>
    [Collection("site")]
    public class KnowledgebaseTests
    {
        const string Actions = "/Knowledgebase/KnowledgebasePageActions.aspx";
        const string CategoryActions = "/Knowledgebase/KnowledgebaseOptions/KnowledgebaseActions.aspx?action=addkbcategory";
        readonly Site site;
        public KnowledgebaseTests(Site site) { this.site = site; }



        /// <summary>The checksum the category dialog's script sends beside the title (General.ValidChecksum checks it).</summary>
        static string Checksum(string value)
        {
            if (value == "") return "";
            var digits = new StringBuilder();
            foreach (char c in value) digits.Append(((int)c).ToString(CultureInfo.InvariantCulture));
            string sum = (double.Parse(digits.ToString(), CultureInfo.InvariantCulture) / 15).ToString("R", CultureInfo.InvariantCulture).Replace(".", "");
            return sum.Length > 10 ? sum.Substring(0, 10) : sum;
        }

        string AddCategory(HttpClient browser, string title)
        {
            string form = site.Html(browser, CategoryActions);
            Assert.Contains("<input name=\"title\" id=\"title\"", form);
            return site.PostBack(browser, CategoryActions, form, new Dictionary<string, string> { ["title"] = title, ["color"] = "#336699", ["chksm"] = Checksum(title) })
                .Content.ReadAsStringAsync().Result;
        }

        string AddArticle(HttpClient browser, string category, string title, string text) => AddArticle(site, browser, category, title, text);

        /// <summary>The add dialog's form, posted back as its script posts it.</summary>
        internal static string AddArticle(Site site, HttpClient browser, string category, string title, string text)
        {
            string add = Actions + "?action=addknowledge&catid=" + category;
            string form = site.Html(browser, add);
            Assert.Contains("<select id=\"category\" name=\"category\">", form);
            return site.PostBack(browser, add, form, new Dictionary<string, string> { ["category"] = category, ["title"] = title, ["text"] = text })
                .Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void AdminAddsAnArticleFindsItAndReadsIt()
        {
            var browser = site.Admin();
            string answer = AddCategory(browser, "Network");
            Assert.Contains("\"Error\":false", answer);
            long catid = (long)site.Scalar("SELECT categoryid FROM htblknowledgebasecategories WHERE name = 'Network'");
            string html = site.Html(browser, "/Knowledgebase/Default.aspx");
            Assert.Contains("<a href=\"/Knowledgebase/Default.aspx?catid=" + catid + "\" class=\"catlink\">\n                                <span>Network</span> \n                                <span class=\"kbCategoryAmount\">(0)</span>", html.Replace("\r", ""));

            // the word searched for is new in each run: the search index (App_Data/kbs_index) outlives the database
            string word = "tok" + Guid.NewGuid().ToString("N").Substring(0, 8);
            answer = AddArticle(browser, catid.ToString(), "Reset a VPN token", "<p>Open the <b>" + word + "</b> portal and press renew.</p>");
            Assert.Contains("\"Error\":false", answer);
            long kbid = (long)site.Scalar("SELECT kbid FROM htblknowledgebase WHERE name = 'Reset a VPN token'");
            Assert.Contains("[\"Reset a VPN token\",\"" + kbid + "\"]", answer);
            Assert.Equal(catid, Convert.ToInt64(site.Scalar("SELECT categoryid FROM htblknowledgebase WHERE kbid = " + kbid)));

            html = site.Html(browser, "/Knowledgebase/Default.aspx");
            Assert.Contains("<span class=\"kbCategoryAmount\">(1)</span>", html);
            // the controls and the category rows that the page's script looks up (#addknowledge, #kbsearch, #kbcategoriesleft tr)
            Assert.Contains("id=\"addknowledge\"", html);
            Assert.Contains("<input type=\"text\" id=\"kbsearch\"", html);
            Assert.Contains("<tr data-catid=\"" + catid + "\"><td>Network <span class=\"kbCategoryAmount\">(1)</span></td></tr>", html);
            Assert.Contains("<a href=\"/Knowledgebase/Default.aspx?kbid=" + kbid + "\" class=\"kblink\">Reset a VPN token</a>", html);
            html = site.Html(browser, "/Knowledgebase/Default.aspx?catid=" + catid);
            Assert.Contains("<strong style=\"white-space: nowrap;\">Reset a VPN token</strong>", html);

            // the article: its page and its text
            html = site.Html(browser, "/Knowledgebase/Default.aspx?kbid=" + kbid);
            Assert.Contains("id=\"kbheader\">Reset a VPN token</h1>", html);
            Assert.Contains("<p>Open the <b>" + word + "</b> portal and press renew.</p>", html);
            Assert.Contains("<p>Open the <b>" + word + "</b> portal and press renew.</p>", site.Html(browser, "/Knowledgebase/KBArticle.aspx?kbid=" + kbid));

            // the search: the page's search action keeps the words, the page lists what the index finds
            var set = browser.PostAsync(site.Url(Actions + "?action=setkbsearch"), new FormUrlEncodedContent(new Dictionary<string, string> { ["search"] = word })).Result;
            Assert.Equal(HttpStatusCode.OK, set.StatusCode);
            html = site.Html(browser, "/Knowledgebase/Default.aspx?srch=" + word);
            Assert.Contains("<a href=\"/Knowledgebase/Default.aspx?kbid=" + kbid + "\" class=\"kblink\">Reset a VPN token</a>", html);
            Assert.Contains("<span style=\"background:#E1DFE0;\">" + word + "</span>", html);

            browser.PostAsync(site.Url(Actions + "?action=setkbsearch"), new FormUrlEncodedContent(new Dictionary<string, string> { ["search"] = word + "x" })).Wait();
            html = site.Html(browser, "/Knowledgebase/Default.aspx?srch=" + word + "x");
            Assert.Contains("<p>No articles matched your search.</p>", html);
            Assert.DoesNotContain("kbid=" + kbid + "\"", html);

            // the page's edit link: the article's form (by its kbid), posted back renames it
            string edit = Actions + "?action=editkbarticle&kbid=" + kbid;
            string form = site.Html(browser, edit);
            Assert.Contains("<input name=\"name\" id=\"name\" type=\"text\" class=\"required\" value=\"Reset a VPN token\"", form);
            answer = site.PostBack(browser, edit, form, new Dictionary<string, string> { ["name"] = "Renew a VPN token", ["category"] = catid.ToString(), ["text"] = "<p>Open the <b>" + word + "</b> portal.</p>" })
                .Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Contains("id=\"kbheader\">Renew a VPN token</h1>", site.Html(browser, "/Knowledgebase/Default.aspx?kbid=" + kbid));

            // the page's delete link, as its script posts it: the article leaves its category's count and the search
            string deleted = browser.PostAsync(site.Url(Actions + "?action=delkbarticle&kbid=" + kbid), new FormUrlEncodedContent(new Dictionary<string, string>())).Result.Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", deleted);
            Assert.Equal(0L, (long)site.Scalar("SELECT COUNT(*) FROM htblknowledgebase WHERE kbid = " + kbid));
            Assert.Contains("[\"" + catid + "\",\"Network\",\"0\"]", site.Html(browser, Actions + "?action=getkbcatamounts")); // refreshKBAmounts
            browser.PostAsync(site.Url(Actions + "?action=setkbsearch"), new FormUrlEncodedContent(new Dictionary<string, string> { ["search"] = word })).Wait();
            Assert.Contains("<p>No articles matched your search.</p>", site.Html(browser, "/Knowledgebase/Default.aspx?srch=" + word));
        }

        [Fact]
        public void AUsersStartPageSearchFindsTheArticlesInTheKnowledgebase()
        {
            var admin = site.Admin();
            AddCategory(admin, "Printer help");
            long catid = (long)site.Scalar("SELECT categoryid FROM htblknowledgebasecategories WHERE name = 'Printer help'");
            string word = "jam" + Guid.NewGuid().ToString("N").Substring(0, 8);
            AddArticle(admin, catid.ToString(), "Clear a paper jam", "<p>Lift the " + word + " lever.</p>");
            long kbid = (long)site.Scalar("SELECT kbid FROM htblknowledgebase WHERE name = 'Clear a paper jam'");

            // a user's session takes the categories there are as it starts; the start page's search posts the words, then opens srch
            var noa = site.SignIn("noa", "noa-pass");
            string start = site.Html(noa, "/helpdesk/Default.aspx");
            Assert.Contains("$.post('/Knowledgebase/KnowledgebasePageActions.aspx?action=setkbsearch', { search: encodeURIComponent($('#kbsearch').val()) }", start);
            Assert.Contains("window.location = '/Knowledgebase/Default.aspx?srch=' + encodeURIComponent($('#kbsearch').val());", start);
            noa.PostAsync(site.Url(Actions + "?action=setkbsearch"), new FormUrlEncodedContent(new Dictionary<string, string> { ["search"] = Uri.EscapeDataString(word) })).Wait();
            string html = site.Html(noa, "/Knowledgebase/Default.aspx?srch=" + word);
            Assert.Contains("href=\"/css/Client.master.css.aspx", html);
            Assert.Contains("<a href=\"/Knowledgebase/Default.aspx?kbid=" + kbid + "\" class=\"kblink\">Clear a paper jam</a>", html);
        }

        [Fact]
        public void TheMainMastersMenuSearchFindsTheArticlesInTheKnowledgebase()
        {
            var admin = site.Admin();
            AddCategory(admin, "Scanner help");
            long catid = (long)site.Scalar("SELECT categoryid FROM htblknowledgebasecategories WHERE name = 'Scanner help'");
            string word = "feed" + Guid.NewGuid().ToString("N").Substring(0, 8);
            AddArticle(admin, catid.ToString(), "Clean the scanner feed", "<p>Wipe the " + word + " roller.</p>");
            long kbid = (long)site.Scalar("SELECT kbid FROM htblknowledgebase WHERE name = 'Clean the scanner feed'");

            // the menu's box under Knowledgebase, which the master's script binds: it posts the words to setkbsearch, then opens srch
            admin = site.Admin();
            Assert.Contains("<input type=\"text\" id=\"kbsearchinmenu\" name=\"search\"", site.Html(admin, "/Assets.aspx"));
            string script = site.Html(admin, "/js/main.master.js.aspx?canconfigure=1&agent=0&uid=1&servers=1&webversion=1.0");
            Assert.Contains("search: encodeURIComponent($('<div/>').text($('#kbsearchinmenu').val()).html())", script);
            Assert.Contains("window.location = '/Knowledgebase/Default.aspx?srch=' + encodeURIComponent($('#kbsearchinmenu').val());", script);
            admin.PostAsync(site.Url(Actions + "?action=setkbsearch"), new FormUrlEncodedContent(new Dictionary<string, string> { ["search"] = Uri.EscapeDataString(word) })).Wait();
            Assert.Contains("<a href=\"/Knowledgebase/Default.aspx?kbid=" + kbid + "\" class=\"kblink\">Clean the scanner feed</a>", site.Html(admin, "/Knowledgebase/Default.aspx?srch=" + word));
        }

        [Fact]
        public void RefusedCategoriesAndArticlesStoreNothing()
        {
            var browser = site.Admin();
            long categories = (long)site.Scalar("SELECT COUNT(*) FROM htblknowledgebasecategories");
            long articles = (long)site.Scalar("SELECT COUNT(*) FROM htblknowledgebase");

            // a category needs a title
            string answer = AddCategory(browser, "");
            Assert.Contains("\"Error\":false", answer);
            Assert.Contains("\"AddedRows\":[]", answer);
            Assert.Equal(categories, (long)site.Scalar("SELECT COUNT(*) FROM htblknowledgebasecategories"));

            // an article only in a category the user may edit (in the session's kbcategories): none is numbered 9999
            answer = AddArticle(browser, "9999", "Nowhere", "<p>lost</p>");
            Assert.Contains("\"Error\":true", answer);
            Assert.Contains("\"Emsg\":\"You do not have edit rights for this knowledgebase category.\"", answer);
            Assert.Equal(articles, (long)site.Scalar("SELECT COUNT(*) FROM htblknowledgebase"));
        }
    }
}
