using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Scanning targets' domain controllers added from the list's last row, the RSS widget's CDATA descriptions (stubs/Yql) and a
    /// widget dropped on a new dashboard tab.</summary>
    [Collection("site")]
    public class DomainControllersFeedsTabsTests
    {
        readonly Site site;
        public DomainControllersFeedsTabsTests(Site site) { this.site = site; }

        /// <summary>A new tab of the admin's dashboard, as Add New Tab's dialog makes it.</summary>
        string Tab(HttpClient browser, string name) =>
            site.PostBack(browser, "/AddTabs.aspx", site.Html(browser, "/AddTabs.aspx"), new Dictionary<string, string> { ["txtTabs"] = name, ["chksm"] = Site.Checksum(name) })
                .Content.ReadAsStringAsync().Result.Trim();

        void RemoveTab(HttpClient browser, string tab) =>
            browser.PostAsync(site.Url("/RemoveTab.aspx"), new FormUrlEncodedContent(new Dictionary<string, string> { ["tabID"] = tab })).Wait();

        [Fact]
        public void TheDomainControllersLastRowOpensTheAddDialogWhoseAnswerIsListed()
        {
            const string add = "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=AddPreferredDomainController&Servername=localhost";
            var browser = site.Admin();
            try
            {
                // the row (id -1) opens the dialog in popEditForm and puts the answer's row above it; the answer's edit link works as the listed ones'
                string page = site.Html(browser, "/Scanning/ScanningMethods/Default.aspx");
                string row = Regex.Match(page, @"\$\("".DoulbeClickTable tr.dummy:last""\).click\(function \(e\) \{[\s\S]*?\n                    \}\);").Value;
                Assert.Contains("popEditForm(\"" + add + "\", \"Add domain controller\"", row);
                Assert.Contains("row.before(", row);
                Assert.Contains("$(\".editPrefDomainController\").live('click',function () {", page);

                string form = site.Html(browser, add);
                Assert.Contains("<input type=\"hidden\" name=\"servername\" value=\"localhost\"/>", form);
                string answer = site.PostBack(browser, add, form, new Dictionary<string, string> { ["dns"] = "dc7.h7.example", ["netbios"] = "H7CORP" }).Content.ReadAsStringAsync().Result;
                long id = (long)site.Scalar("SELECT DomainControllerID FROM tsysDomainControllers WHERE DomainNetbios = 'H7CORP' AND ServerName = 'localhost'");
                Assert.Contains("\"AddedRows\":[[\"" + id + "\",\"dc7.h7.example\",\"H7CORP\",\"<a href='#' class='editPrefDomainController'>", answer);
                Assert.Contains("<a href='#' rel='delPrefDomainController' class='table-action-deletelink'>", answer); // as the page's delete handler finds its links
                Assert.Contains("<td class=\"lock\" axis=\"dns\">dc7.h7.example</td>", site.Html(browser, "/Scanning/ScanningMethods/Default.aspx"));

                answer = site.PostBack(browser, add, form, new Dictionary<string, string> { ["dns"] = "dc8.h7.example", ["netbios"] = "H7CORP" }).Content.ReadAsStringAsync().Result;
                Assert.Contains("\"Emsg\":\"A Domain Controller with this netbios already exists.\"", answer);
            }
            finally
            {
                site.Execute("DELETE FROM tsysDomainControllers WHERE DomainNetbios = 'H7CORP'");
            }
        }

        [Fact]
        public void RssWidgetReadsACDataDescriptionAsItsTextInEveryLayout()
        {
            // a feed of this machine whose first item's description is a CDATA section
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            byte[] rss = Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>H7 news</title><link>http://127.0.0.1/</link><item><title>Lab</title>" +
                "<link>http://127.0.0.1/lab</link><description><![CDATA[<p>New lab <img src=\"http://127.0.0.1/one.png\"/> <img src=\"http://127.0.0.1/two.png\"/></p>]]></description></item><item><title>Plain</title><link>http://127.0.0.1/plain</link>" +
                "<description>Plain text</description></item></channel></rss>");
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            new Thread(() =>
            {
                try { while (true) { var c = listener.GetContext(); c.Response.OutputStream.Write(rss, 0, rss.Length); c.Response.Close(); } } catch { }
            }) { IsBackground = true }.Start();

            var browser = site.Admin();
            string tab = Tab(browser, "H7 feeds");
            try
            {
                string id = site.Html(browser, "/WidgetHandler.ashx?MethodName=GetWidgets&ID=46&tabID=" + tab + "&column=1").Split('|')[0], path = "/Widgets/RSS.aspx?TabControlID=" + id;
                foreach (string layout in new[] { "1", "2", "3", "4", "5" })
                {
                    site.PostBack(browser, path + "&savestate=1", site.Html(browser, path), new Dictionary<string, string> { ["FeedUrl"] = url, ["FeedCount"] = "5", ["layout"] = layout, ["refresh"] = "30" });
                    // the widget's Getdata run on what yql.ashx answers, with the jQuery calls it makes (the box's html kept)
                    string widget = site.Html(browser, path);
                    var js = new Jint.Engine();
                    js.SetValue("answer", site.Html(browser, WebUtility.HtmlDecode(Regex.Match(widget, "var gurl = \"([^\"]*)\"").Groups[1].Value)));
                    js.Execute("var shown = {}; function $(s) { return { html: function (h) { shown[s] = h; }, append: function (h) { shown[s] = h; }, text: function (h) { shown[s] = h; } }; }" +
                        "$.ajaxSetup = function () {}; $.getJSON = function (url, callback) { callback(JSON.parse(answer)); }; function htmlDecode(v) { return v == null ? '' : String(v); }");
                    js.Execute(Regex.Match(widget, "function Getdata" + id + "\\(\\) \\{[\\s\\S]*?(?=</script>)").Value + "Getdata" + id + "();");
                    string box = js.Evaluate("shown['#RSSfeed" + id + "']").ToString();
                    Assert.DoesNotContain("[object Object]", box);
                    Assert.Contains(layout == "1" || layout == "2" ? "&lt;p&gt;New lab &lt;img" : "New lab", box);
                    if (layout == "4") Assert.Contains("<img src='http://127.0.0.1/one.png' width='24' height='24' border='0'>", box); // First Image: its image only
                    if (layout == "4") Assert.DoesNotContain("two.png", box);
                }
            }
            finally
            {
                RemoveTab(browser, tab);
                listener.Close();
            }
        }

        [Fact]
        public void AWidgetIsDroppedOnANewTabsEmptyColumn()
        {
            var browser = site.Admin();
            string tab = Tab(browser, "H7 empty");
            try
            {
                // the new tab's columns stand empty: the page's style gives them a height, or the drag (jQuery UI's sortable) has nothing to drop on
                string page = site.Html(browser, "/Default.aspx?tabID=" + tab);
                Assert.Contains("class=\"column\" xml:lang=\"1\"", page);
                Assert.Contains("NumberOfWidgets = 0;", page);
                Assert.True(int.Parse("0" + Regex.Match(page, @"\.column \{ min-height: (\d+)px; \}").Groups[1].Value) >= 100);

                // the drop: ReceiveWidget's GetWidgets, and the tab shows the widget
                string added = site.Html(browser, "/WidgetHandler.ashx?MethodName=GetWidgets&ID=22&tabID=" + tab + "&column=1");
                Assert.Contains("<span id='WTitle" + added.Split('|')[0] + "'> Bookmarks </span>", site.Html(browser, "/Default.aspx?tabID=" + tab));
            }
            finally
            {
                RemoveTab(browser, tab);
            }
        }
    }
}
