using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Configuration > Asset pages (~/configuration/AssetPages/Default.aspx): the Action path, WOL port and QR code hostname
    /// boxes under the asset actions, saved by AssetpagesActions.aspx?action=save (GARTATRO.CF.AssetpagesActions.savesettings).</summary>
    [Collection("site")]
    public class AssetPagesSettingsTests
    {
        const string Page = "/configuration/AssetPages/Default.aspx";
        readonly Site site;
        public AssetPagesSettingsTests(Site site) { this.site = site; }

        [Fact]
        public void AWolPortChangedInItsBoxIsSavedAndReadAfterAReload()
        {
            var browser = site.Admin();
            object port = site.Scalar("SELECT wolport FROM tsysconfig");
            try
            {
                // the page's own script, run as the browser runs it: the box changed to 7 (then Tab), and what it posts
                string script = Regex.Match(site.Html(browser, Page), "<script type=\"text/javascript\">((?:(?!</script>)[\\s\\S])*?function checksum[\\s\\S]*?)</script>").Groups[1].Value;
                var js = new Jint.Engine();
                js.Execute("var handlers = [], posted = null, document = {};" +
                    "function $(x) { if (typeof x == 'function') return x(); return { on: function (e, s, h) { handlers.push({ e: e, s: s, h: h }); }, val: function () { return x.value; } }; }" +
                    "$.post = function (url, data) { posted = { url: url, data: data }; }; $.each = function (a, f) { for (var i = 0; i < a.length; i++) f(i, a[i]); };" +
                    "function MakeConfigtablesArray() {}");
                js.Execute(script);
                js.Execute("handlers.forEach(function (b) { if (/change/.test(b.e) && b.s.split(/, */).indexOf('#txtwolport') > -1) b.h.call({ id: 'txtwolport', value: '7' }); });");
                Assert.Equal("AssetpagesActions.aspx?action=save", js.Evaluate("posted && posted.url").ToString());
                var fields = new Dictionary<string, string> { ["id"] = js.Evaluate("posted.data.id").ToString(), ["val"] = js.Evaluate("posted.data.val").ToString() };
                browser.PostAsync(site.Url("/configuration/AssetPages/" + js.Evaluate("posted.url")), new FormUrlEncodedContent(fields)).Wait();
                Assert.Contains("<input type=\"text\" id=\"txtwolport\" value=\"7\"/>", site.Html(browser, Page));
            }
            finally { site.Execute("UPDATE tsysconfig SET wolport = " + port); }
        }

        /// <summary>An action's row offers the icons of ~/actions in a select titled Icon, which ConfigTable.js posts as SELECTedittsysactions
        /// (its table's id) with the row's axis cells; the icon picked is saved and shown after a reload.</summary>
        [Fact]
        public void AnActionsIconIsPickedInItsRow()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysactions (Description, Action, Icon, Sortorder, Enabled) VALUES ('Icon sweep', 'ping {computer}', 'gone16.png', 5, 1)");
            long id = (long)site.Scalar("SELECT actionid FROM tsysactions WHERE description = 'Icon sweep'");
            try
            {
                string row = Regex.Match(site.Html(browser, Page), "<tr>\\s*<td><img [^>]*actions/gone16.png\"[\\s\\S]*?</tr>").Value;
                Assert.Matches("<td><select name=\"Icon\" title=\"Icon\">.*<option value=\"ping16.png\" >ping16.png</option>", row);
                var fields = new Dictionary<string, string> { ["Icon"] = "ping16.png" };
                foreach (Match cell in Regex.Matches(row, "<td[^>]* axis=\"(\\w+)\">([^<]*)</td>")) fields[cell.Groups[1].Value] = cell.Groups[2].Value;
                Assert.Equal(id.ToString(), fields["actionid"]);
                browser.PostAsync(site.Url("/configuration/AssetPages/AssetpagesActions.aspx?action=SELECTedittsysactions"), new FormUrlEncodedContent(fields)).Wait();
                Assert.Equal("ping16.png", site.Scalar("SELECT icon FROM tsysactions WHERE actionid = " + id));
                Assert.Contains("<option value=\"ping16.png\" selected>ping16.png</option>", site.Html(browser, Page));
            }
            finally { site.Execute("DELETE FROM tsysactions WHERE actionid = " + id); }
        }

        // the list's Render as Hyperlink box of an action's row ticked or unticked, posted as ConfigTable.js posts a row's box (CHK<table id>,
        // its title and 1 or 0, the row's axis cells); the answer and the row drawn after a reload
        string TickHyperlink(HttpClient browser, string description, string tick, out string row)
        {
            string Row() => Regex.Match(site.Html(browser, Page), "<tr>\\s*<td><img [^>]*></td>\\s*<td axis=\"Description\">" + description + "</td>[\\s\\S]*?</tr>").Value;
            var fields = new Dictionary<string, string>();
            foreach (Match cell in Regex.Matches(Row(), "<td[^>]* axis=\"(\\w+)\">([^<]*)</td>")) fields[cell.Groups[1].Value] = System.Net.WebUtility.HtmlDecode(cell.Groups[2].Value);
            fields[Regex.Match(Row(), "<input type=\"checkbox\" name=\"\\w+\" class=\"hyperlinkCheck\" title=\"(\\w+)\"").Groups[1].Value] = tick;
            string answer = browser.PostAsync(site.Url("/configuration/AssetPages/AssetpagesActions.aspx?action=CHKedittsysactions"), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;
            row = Row();
            return answer;
        }

        /// <summary>An action's row draws its Render as Hyperlink box (class hyperlinkCheck, title ishyperlink, as the add answer draws it), whose
        /// change is saved in tsysactions.ishyperlink and drawn so after a reload.</summary>
        [Fact]
        public void AnActionsHyperlinkBoxIsTickedAndUntickedInItsRow()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysactions (Description, Action, Icon, Sortorder, Enabled) VALUES ('Link sweep', 'http://sweep.example.test/', 'ping16.png', 5, 1)");
            try
            {
                Assert.Contains("\"Error\":false", TickHyperlink(browser, "Link sweep", "1", out string row));
                Assert.Equal(true, site.Scalar("SELECT ishyperlink FROM tsysactions WHERE description = 'Link sweep'"));
                Assert.Contains("class=\"hyperlinkCheck\" title=\"ishyperlink\" checked='checked'/>", row);
                TickHyperlink(browser, "Link sweep", "0", out row);
                Assert.Contains("class=\"hyperlinkCheck\" title=\"ishyperlink\" />", row);
            }
            finally { site.Execute("DELETE FROM tsysactions WHERE description = 'Link sweep'"); }
        }

        /// <summary>Add asset action with a description that an action holds is refused with the page's message (the unique key that its
        /// SqlCeException 25016 branch rests on), and only the first is stored.</summary>
        [Fact]
        public void AnAddedActionsTakenDescriptionIsRefused()
        {
            var browser = site.Admin();
            const string actions = "/configuration/AssetPages/AssetpagesActions.aspx?action=addassetaction";
            string form = site.Html(browser, actions);
            string Add() => site.PostBack(browser, actions, form, new Dictionary<string, string>
                { ["description"] = "Open portal", ["action"] = "http://portal.example.test/", ["Icon"] = "ping16.png", ["sortorder"] = "7", ["enabled"] = "on", ["chksm"] = Site.Checksum("Open portalhttp://portal.example.test/7") }).Content.ReadAsStringAsync().Result;
            try
            {
                Assert.Contains("\"Error\":false", Add());
                Assert.Contains("This Description exists!", Add());
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysactions WHERE description = 'Open portal'"));
            }
            finally { site.Execute("DELETE FROM tsysactions WHERE description = 'Open portal'"); }
        }

        /// <summary>A command holding a space is no URL: its box ticked is refused with the actions' message and stays unticked.</summary>
        [Fact]
        public void AHyperlinkBoxIsRefusedForACommandHoldingASpace()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysactions (Description, Action, Icon, Sortorder, Enabled) VALUES ('Space sweep', 'ping {ipaddress}', 'ping16.png', 5, 1)");
            try
            {
                Assert.Contains("\"Emsg\":\"Action should be a URL when the 'hyperlink' option is checked.\"", TickHyperlink(browser, "Space sweep", "1", out string row));
                Assert.Equal(false, site.Scalar("SELECT ishyperlink FROM tsysactions WHERE description = 'Space sweep'"));
                Assert.Contains("class=\"hyperlinkCheck\" title=\"ishyperlink\" />", row);
            }
            finally { site.Execute("DELETE FROM tsysactions WHERE description = 'Space sweep'"); }
        }
    }
}
