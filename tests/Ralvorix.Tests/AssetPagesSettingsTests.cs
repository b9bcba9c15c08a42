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
    }
}
