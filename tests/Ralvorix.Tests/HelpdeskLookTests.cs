using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk look configuration /configuration/HelpdeskLook/Default.aspx (in ~/configuration/Config.master)
    /// and its actions HelpdeskLookActions.aspx (GARTATRO.CF.HelpdeskLookActions), on the running site.</summary>
    [Collection("site")]
    public class HelpdeskLookTests
    {
        const string Page = "/configuration/HelpdeskLook/Default.aspx";
        const string Actions = "/configuration/HelpdeskLook/HelpdeskLookActions.aspx?action=editlook";
        readonly Site site;
        public HelpdeskLookTests(Site site) { this.site = site; }


        // one setting, as the page's script posts it
        string Save(HttpClient browser, string id, string value, string description = "") =>
            browser.PostAsync(site.Url(Actions), new FormUrlEncodedContent(new Dictionary<string, string> { ["id"] = id, ["color"] = value, ["description"] = description }))
                .Result.Content.ReadAsStringAsync().Result;

        [Fact]
        public void AdminChangesTheLookAndThePagesShowIt()
        {
            site.Execute("UPDATE htbllook SET name = 'Helpdesk', tabcolor = '#dddddd', customheader = 0");
            var browser = site.Admin();

            var page = site.Get(browser, Page);
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("id=\"hdlook\">Look &amp; Feel</a>", html); // the configuration menu of Config.master
            Assert.Contains("id=\"name\" name=\"name\" value=\"Helpdesk\"", html);
            Assert.Contains("style=\"background-color: #dddddd; color: #dddddd;\" id=\"tabcolor\"", html);
            Assert.Contains("name=\"customheader\" />", html);

            Assert.Contains("\"Error\":false", Save(browser, "name", "Service <desk>"));
            Assert.Contains("\"Error\":false", Save(browser, "tabcolor", "#ff0000"));
            Assert.Contains("\"Error\":false", Save(browser, "customheader", "1", "Use custom header"));
            Assert.Equal("Service <desk>", site.Scalar("SELECT name FROM htbllook"));
            Assert.Equal("#ff0000", site.Scalar("SELECT tabcolor FROM htbllook"));
            Assert.Equal(true, site.Scalar("SELECT customheader FROM htbllook"));
            Assert.Equal("#dddddd", site.Scalar("SELECT OldValue FROM tblConfigLog WHERE Description = 'Altered ''Inactive tab color''. (Helpdesk look)' ORDER BY ConfigLogID DESC"));

            html = site.Get(browser, Page).Content.ReadAsStringAsync().Result;
            Assert.Contains("value=\"Service &lt;desk&gt;\"", html);
            Assert.Contains("style=\"background-color: #ff0000; color: #ff0000;\" id=\"tabcolor\"", html);
            Assert.Contains("name=\"customheader\" checked=\"checked\"/>", html);

            // the helpdesk reads Application["hdlook"], which the action refreshed
            html = site.Get(browser, "/helpdesk/Default.aspx").Content.ReadAsStringAsync().Result;
            Assert.Contains("window.tabcolor = '#ff0000';", html);
            Assert.Contains("helpdesk.master.css.aspx?customheader=1&", html);
        }

        [Fact]
        public void ActionRefusesASettingThatIsNoColumnName()
        {
            site.Execute("UPDATE htbllook SET tabcolor = '#dddddd'");
            string answer = Save(site.Admin(), "tabcolor='red',name", "#ff0000");
            Assert.Contains("\"Error\":true", answer);
            Assert.Contains("\"Emsg\":\"Invalid setting.\"", answer);
            Assert.Equal("#dddddd", site.Scalar("SELECT tabcolor FROM htbllook"));
        }
    }
}
