using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The website users page's website access (/configuration/WebUsers/Default.aspx): saved, reset and saved again, its
    /// "Access to everyone" is the page's one span, which Reset shows and Save hides.</summary>
    [Collection("site")]
    public class WebsiteAccessResetTests
    {
        const string Page = "/configuration/WebUsers/Default.aspx";
        const string Actions = "/configuration/WebUsers/WebUserActions.aspx?action=";
        readonly Site site;
        public WebsiteAccessResetTests(Site site) { this.site = site; }

        string Everyone(string html)
        {
            Assert.Single(Regex.Matches(html, "id=\"webaccesseveryone\"")); // Reset shows this one, adds none
            return Regex.Match(html, "<span id=\"webaccesseveryone\" style=\"[^\"]*\"").Value;
        }

        [Fact]
        public void TheWebsiteAccessIsSavedResetAndSavedAgainWithOneAccessToEveryone()
        {
            var browser = site.Admin();
            try
            {
                string html = site.Html(browser, Page);
                Assert.Contains("$('#webaccesseveryone').show();", html);
                foreach (string group in new[] { "CONTOSO\\Helpdesk", "CONTOSO\\Ops" })
                {
                    string form = site.Html(browser, Actions + "changewebsiteaccess");
                    site.PostBack(browser, Actions + "changewebsiteaccess", form, new Dictionary<string, string> { ["selectedgroups"] = group });
                    html = site.Html(browser, Page);
                    Assert.Contains("<li title=\"" + group + "\">", html);
                    Assert.Contains("display: none;", Everyone(html));
                    Assert.Contains("\"Error\":false", site.Html(browser, Actions + "clearwebsiteaccess"));
                    Assert.DoesNotContain("display: none;", Everyone(site.Html(browser, Page)));
                }
            }
            finally { site.Execute("UPDATE tsysconfig SET websiteaccess = ''"); }
        }
    }
}
