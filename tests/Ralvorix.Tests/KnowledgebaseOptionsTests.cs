using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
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

        /// <summary>The ids of a list's rows (the page's categories: data-id, a category's articles: kbid) in the order listed, with two swapped,
        /// as the page's script posts a row moved up or down.</summary>
        static string Swapped(string html, string row, long one, long other) =>
            string.Join(",", Regex.Matches(html, row).Cast<Match>().Select(m => m.Groups[1].Value).Select(id => id == one.ToString() ? other.ToString() : id == other.ToString() ? one.ToString() : id));

        [Fact]
        public void ACategoryMovedDownIsListedBelowTheNextAfterAReload()
        {
            var browser = site.Admin();
            long scanners = Category(browser, "Scanners95", 1), monitors = Category(browser, "Monitors95", 1);
            try
            {
                string html = Html(browser);
                // each row's a.down and a.up (as AddKBCategory's row draws them), posted by the page's script
                Assert.Matches("<tr data-id=\"" + scanners + "\">(?:(?!</tr>)[\\s\\S])*<a href=\"#\" class=\"down\">", html);
                Assert.Contains("$(document).on('click', '#kbcategories a.up, #kbcategories a.down, #kbarticles a.up, #kbarticles a.down'", html);
                Assert.Contains("$.post(actions + (cats ? 'catsort' : 'artsort'), { ids: ids.join(',') }", html);
                Assert.True(html.IndexOf("<tr data-id=\"" + scanners + "\">") < html.IndexOf("<tr data-id=\"" + monitors + "\">"));

                Assert.Contains("\"Error\":false", Post(browser, "catsort", new Dictionary<string, string> { ["ids"] = Swapped(html, "<tr data-id=\"(\\d+)\">", scanners, monitors) }));
                html = Html(browser);
                Assert.True(html.IndexOf("<tr data-id=\"" + monitors + "\">") < html.IndexOf("<tr data-id=\"" + scanners + "\">"));
                html = site.Html(browser, "/Knowledgebase/Default.aspx");
                Assert.True(html.IndexOf("<tr data-catid=\"" + monitors + "\">") < html.IndexOf("<tr data-catid=\"" + scanners + "\">"));
            }
            finally
            {
                foreach (long id in new[] { scanners, monitors }) Post(browser, "delCat&categoryid=" + id, new Dictionary<string, string>());
            }
        }

        [Fact]
        public void AnArticleMovedUpIsListedAboveThePreviousOneInItsCategory()
        {
            var browser = site.Admin();
            long cables = Category(browser, "Cables95", 1);
            KnowledgebaseTests.AddArticle(site, browser, cables.ToString(), "HDMI95", "<p>Plug it in.</p>");
            KnowledgebaseTests.AddArticle(site, browser, cables.ToString(), "USB95", "<p>Turn it over.</p>");
            long hdmi = (long)site.Scalar("SELECT kbid FROM htblknowledgebase WHERE name = 'HDMI95'"), usb = (long)site.Scalar("SELECT kbid FROM htblknowledgebase WHERE name = 'USB95'");
            try
            {
                // the category's articles: getkbcategory's table, loaded by the page, its rows' a.up (the first commit's) posted by the page's script
                Assert.Contains("$('#kbarticles').load(actions + 'getkbcategory&id=' + $(this).closest('tr').data('id') + ' #articlestable');", Html(browser));
                string list = site.Html(browser, Actions + "getkbcategory&id=" + cables);
                Assert.Contains("<a href=\"#\" class=\"up\" style=\"float: left;\">", list);
                Assert.True(list.IndexOf(">HDMI95<") < list.IndexOf(">USB95<"));

                Assert.Contains("\"Error\":false", Post(browser, "artsort", new Dictionary<string, string> { ["ids"] = Swapped(list, "<td axis=\"kbid\" class=\"dummy\">(\\d+)</td>", hdmi, usb) }));
                list = site.Html(browser, Actions + "getkbcategory&id=" + cables);
                Assert.True(list.IndexOf(">USB95<") < list.IndexOf(">HDMI95<"));
                list = site.Html(browser, "/Knowledgebase/Default.aspx?catid=" + cables); // Helpdesk setup's article order: Default
                Assert.True(list.IndexOf(">USB95<") < list.IndexOf(">HDMI95<"));
            }
            finally
            {
                foreach (long id in new[] { hdmi, usb })
                    browser.PostAsync(site.Url("/Knowledgebase/KnowledgebasePageActions.aspx?action=delkbarticle&kbid=" + id), new FormUrlEncodedContent(new Dictionary<string, string>())).Wait();
                Post(browser, "delCat&categoryid=" + cables, new Dictionary<string, string>());
            }
        }

        [Fact]
        public void ACategorysListStartsWithItsTeamTable()
        {
            var browser = site.Admin();
            long toner = Category(browser, "Toner95", 1);
            try
            {
                string list = site.Html(browser, Actions + "getkbcategory&id=" + toner);
                Assert.StartsWith("<table class='tablesorter LocationsTable-1' id='teampermissionstable'>", list.TrimStart());
            }
            finally { Post(browser, "delCat&categoryid=" + toner, new Dictionary<string, string>()); }
        }

        [Fact]
        public void ImportArticlesAddsTheArticlesOfACsvFileAndRefusesAFileWithAnUnknownCategory()
        {
            var browser = site.Admin();
            long routers = Category(browser, "Routers95", 1);
            string Import(string csv)
            {
                var form = new MultipartFormDataContent { { new ByteArrayContent(Encoding.UTF8.GetBytes(csv)), "importfile", "articles.csv" } };
                return browser.PostAsync(site.Url("/Knowledgebase/KnowledgebasePageActions.aspx?action=importarticles"), form).Result.Content.ReadAsStringAsync().Result;
            }
            try
            {
                // the menu's Import articles (the first commit's #kbimport), whose page sends the file to importarticles
                Assert.Contains("<a href=\"/Knowledgebase/KnowledgebaseOptions/ImportKnowledgebase.aspx\">Import articles</a>", site.Html(browser, "/Default.aspx"));
                string page = site.Html(browser, "/Knowledgebase/KnowledgebaseOptions/ImportKnowledgebase.aspx");
                Assert.Contains("<div id=\"importfrm\" data-url=\"/Knowledgebase/KnowledgebasePageActions.aspx?action=importarticles\">", page);
                Assert.Contains("form.append('importfile', $('#importfile')[0].files[0]", page);

                string answer = Import("Category,Title,Text,Attachments\nRouters95,Reboot95,Unplug it.,\nFaxes95,Fax95,Restart it.,\n");
                Assert.Contains("\"error\":true", answer);
                Assert.Contains("{\"rowNumber\": 2,\"message\": \"Category 'Faxes95' does not exist. \"}", answer);
                Assert.Equal(0L, (long)site.Scalar("SELECT COUNT(*) FROM htblknowledgebase WHERE categoryid = " + routers));

                answer = Import("Category,Title,Text,Attachments\nRouters95,Reboot95,Unplug it.,\nRouters95,Reset95,\"Hold reset, then wait.\",\n");
                Assert.Contains("\"error\":false", answer);
                Assert.Contains("\"success\":2", answer);
                Assert.Equal("Hold reset, then wait.", site.Scalar("SELECT message FROM htblknowledgebase WHERE name = 'Reset95'"));
                Assert.Matches("<tr data-id=\"" + routers + "\">(?:(?!</tr>)[\\s\\S])*<a href=\"#\" class=\"articles\" title=\"Articles\">2</a>", Html(browser)); // the category's count
            }
            finally
            {
                foreach (var kbid in new[] { "Reboot95", "Reset95" }.Select(n => site.Scalar("SELECT kbid FROM htblknowledgebase WHERE name = '" + n + "'")).Where(id => id != null))
                    browser.PostAsync(site.Url("/Knowledgebase/KnowledgebasePageActions.aspx?action=delkbarticle&kbid=" + kbid), new FormUrlEncodedContent(new Dictionary<string, string>())).Wait();
                Post(browser, "delCat&categoryid=" + routers, new Dictionary<string, string>());
            }
        }

        [Fact]
        public void ImportedAttachmentsAreTakenFromTheKnowledgebaseFilesFolderAlone()
        {
            var browser = site.Admin();
            long printers = Category(browser, "Printers96", 1);
            string folder = System.IO.Path.Combine(Site.Root, "out", "site", "Knowledgebase", "kbfiles"), outside = System.IO.Path.Combine(Site.Root, "out", "toner97.txt");
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "toner96.txt"), "Open the front cover.");
            System.IO.File.WriteAllText(outside, "Open the side cover.");
            string Import(string attachment) => browser.PostAsync(site.Url("/Knowledgebase/KnowledgebasePageActions.aspx?action=importarticles"), new MultipartFormDataContent {
                { new ByteArrayContent(Encoding.UTF8.GetBytes("Category,Title,Text,Attachments\nPrinters96,Toner96,Replace it.," + attachment + "\n")), "importfile", "articles.csv" } }).Result.Content.ReadAsStringAsync().Result;
            try
            {
                Assert.Contains("\"error\":true", Import(outside));
                Assert.Equal(0L, (long)site.Scalar("SELECT COUNT(*) FROM htblknowledgebase WHERE categoryid = " + printers));
                Assert.Contains("\"success\":1", Import("toner96.txt"));
                Assert.Equal("toner96.txt", site.Scalar("SELECT a.filename FROM htblknowledgebaseattachments a INNER JOIN htblknowledgebase k ON k.kbid = a.kbid WHERE k.name = 'Toner96'"));
            }
            finally
            {
                browser.PostAsync(site.Url("/Knowledgebase/KnowledgebasePageActions.aspx?action=delkbarticle&kbid=" + site.Scalar("SELECT kbid FROM htblknowledgebase WHERE name = 'Toner96'")), new FormUrlEncodedContent(new Dictionary<string, string>())).Wait();
                Post(browser, "delCat&categoryid=" + printers, new Dictionary<string, string>());
                System.IO.File.Delete(outside);
            }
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
