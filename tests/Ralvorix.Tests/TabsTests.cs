using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The start page's dashboard tabs and widgets: ~/AddTabs.aspx, ~/EditTab.aspx, ~/RemoveTab.aspx, ~/WidgetHandler.ashx.</summary>
    [Collection("site")]
    public class TabsTests
    {
        readonly Site site;
        public TabsTests(Site site) { this.site = site; }



        string AddTab(HttpClient browser, string name, string chksm)
        {
            string form = site.Get(browser, "/AddTabs.aspx").Content.ReadAsStringAsync().Result;
            Assert.Contains("name=\"txtTabs\"", form);
            return site.PostBack(browser, "/AddTabs.aspx", form, new Dictionary<string, string> { ["txtTabs"] = name, ["chksm"] = chksm })
                .Content.ReadAsStringAsync().Result.Trim();
        }

        string Text(HttpClient browser, string path) => site.Get(browser, path).Content.ReadAsStringAsync().Result;

        [Fact]
        public void AdminAddsRenamesAndRemovesATabWithItsWidgets()
        {
            var browser = site.Admin();
            string tab = AddTab(browser, "Servers room", Site.Checksum("Servers room"));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysWebTabs WHERE TabID = " + tab + " AND TabName = 'Servers room'"));
            Assert.Contains("Servers room</a>", Text(browser, "/Default.aspx"));

            string edit = Text(browser, "/EditTab.aspx?tabID=" + tab);
            Assert.Contains("value=\"Servers room\"", edit);
            var renamed = site.PostBack(browser, "/EditTab.aspx?tabID=" + tab, edit, new Dictionary<string, string> { ["txtTabs"] = "Server room" });
            Assert.Equal("Server room", renamed.Content.ReadAsStringAsync().Result.Trim());
            Assert.Equal("Server room", site.Scalar("SELECT TabName FROM tsysWebTabs WHERE TabID = " + tab));

            // widgets added to the tab (Asset overview, Bookmarks of tsysWebControls), one moved, one deleted
            string added = Text(browser, "/WidgetHandler.ashx?MethodName=GetWidgets&ID=12&tabID=" + tab + "&column=1");
            Assert.Contains("|Asset overview|", added);
            string widget = added.Split('|')[0];
            string second = Text(browser, "/WidgetHandler.ashx?MethodName=GetWidgets&ID=22&tabID=" + tab + "&column=2").Split('|')[0];
            Text(browser, "/WidgetHandler.ashx?MethodName=Sort&ID=" + second + "&row=2&column=3");
            Assert.Equal(3L, site.Scalar("SELECT CAST(ColumnID AS INTEGER) FROM tsysWebTabControls WHERE TabControlID = " + second));
            string page = Text(browser, "/Default.aspx?tabID=" + tab);
            Assert.Contains("<span id='WTitle" + widget + "'> Asset overview </span>", page);
            Assert.Contains("<span id='WTitle" + second + "'> Bookmarks </span>", page);
            Text(browser, "/WidgetHandler.ashx?MethodName=DeleteWidgets&ID=" + second);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysWebTabControls WHERE TabControlID = " + second));
            Assert.Equal("0 | No Widget found", Text(browser, "/WidgetHandler.ashx?MethodName=GetWidgets&ID=999&tabID=" + tab + "&column=1"));

            var removed = browser.PostAsync(site.Url("/RemoveTab.aspx"), new FormUrlEncodedContent(new Dictionary<string, string> { ["tabID"] = tab })).Result;
            Assert.Equal("saving...saved", removed.Content.ReadAsStringAsync().Result.Trim());
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysWebTabs WHERE TabID = " + tab));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysWebTabControls WHERE TabID = " + tab));
            Assert.DoesNotContain("Server room</a>", Text(browser, "/Default.aspx"));
        }

        [Fact]
        public void ANewTabsPageRunsTheDashboardScriptAndADraggedTabBarIsSaved()
        {
            var browser = site.Admin();
            string tab = AddTab(browser, "Racks", Site.Checksum("Racks"));
            try
            {
                // a tab without widgets: the page's script parses (its loader stands there as a string) and sets ~/js/TabsV.min.js going
                string page = Text(browser, "/Default.aspx?tabID=" + tab);
                Assert.Contains("window.Loadertext = '<img", page);
                Assert.Contains("initTabButtons();", page);
                string script = site.Html(browser, "/js/TabsV.min.js");
                foreach (string member in new[] { "initTabButtons", "AddWidgetsToggle", "WidgetLoaded", "DeleteWidget", "EditWidget", "DeleteTab", "ConfigTable" })
                    Assert.Contains("function " + member + "(", script);

                // the new tab dragged to the front: ConfigTable posts the tab bar's ids (li#tabidN) in their new order
                var ids = Regex.Matches(page, "<li id=\"tabid(\\d+)\">").Cast<Match>().Select(m => m.Groups[1].Value).Where(id => id != tab).ToList();
                ids.Insert(0, tab);
                var saved = browser.PostAsync(site.Url("/WidgetHandler.ashx?MethodName=ChangeTabOrder"),
                    new FormUrlEncodedContent(new Dictionary<string, string> { ["order"] = string.Join(",", ids) })).Result;
                Assert.Contains("\"Error\":false", saved.Content.ReadAsStringAsync().Result);
                Assert.Equal(tab, Regex.Match(Text(browser, "/Default.aspx"), "<li id=\"tabid(\\d+)\">").Groups[1].Value);
            }
            finally
            {
                browser.PostAsync(site.Url("/RemoveTab.aspx"), new FormUrlEncodedContent(new Dictionary<string, string> { ["tabID"] = tab })).Wait();
            }
        }

        [Fact]
        public void AnEmptyNameOrAWrongChecksumAddsNoTabAndAnotherPagesTabIsNotRemoved()
        {
            var browser = site.Admin();
            long before = (long)site.Scalar("SELECT COUNT(*) FROM tsysWebTabs");
            Assert.Equal("0", AddTab(browser, "", ""));
            Assert.Equal("0", AddTab(browser, "Forged", "123"));
            Assert.Equal(before, site.Scalar("SELECT COUNT(*) FROM tsysWebTabs"));

            site.Execute("INSERT INTO tsysWebTabs (TabName, PageID, TemplateID, Sortorder, GlobalTabs) VALUES ('Someone elses', 999, 6, 1, 0)");
            long other = (long)site.Scalar("SELECT MAX(TabID) FROM tsysWebTabs");
            browser.PostAsync(site.Url("/RemoveTab.aspx"), new FormUrlEncodedContent(new Dictionary<string, string> { ["tabID"] = other.ToString() })).Wait();
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysWebTabs WHERE TabID = " + other));
            site.Execute("DELETE FROM tsysWebTabs WHERE TabID = " + other);
        }

        [Fact]
        public void AnotherPagesTabIsNotRenamedAndItsWidgetIsNotDeleted()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysWebTabs (TabName, PageID, TemplateID, Sortorder, GlobalTabs) VALUES ('Their tab', 999, 6, 1, 0)");
            long other = (long)site.Scalar("SELECT MAX(TabID) FROM tsysWebTabs");
            site.Execute("INSERT INTO tsysWebTabControls (TabID, ControlID, ColumnID, RowID) VALUES (" + other + ", 22, 1, 1)");
            long widget = (long)site.Scalar("SELECT MAX(TabControlID) FROM tsysWebTabControls");

            site.PostBack(browser, "/EditTab.aspx?tabID=" + other, Text(browser, "/EditTab.aspx?tabID=" + other), new Dictionary<string, string> { ["txtTabs"] = "My tab" });
            Text(browser, "/WidgetHandler.ashx?MethodName=DeleteWidgets&ID=" + widget);
            Assert.Equal("Their tab", site.Scalar("SELECT TabName FROM tsysWebTabs WHERE TabID = " + other));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysWebTabControls WHERE TabControlID = " + widget));
            site.Execute("DELETE FROM tsysWebTabs WHERE TabID = " + other);
        }
    }
}
