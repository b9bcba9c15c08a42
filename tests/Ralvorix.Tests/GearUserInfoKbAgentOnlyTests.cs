using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The gear's Configured user info (usersettings' #userconfiglnk: HelpdeskActions.aspx?action=userconfig) and Helpdesk
    /// setup's Knowledgebase for agents only on the knowledgebase page itself, on the running site.</summary>
    [Collection("site")]
    public class GearUserInfoKbAgentOnlyTests
    {
        readonly Site site;
        public GearUserInfoKbAgentOnlyTests(Site site) { this.site = site; }

        [Fact]
        public void TheGearsConfiguredUserInfoShowsTheUsersOwnHelpdeskData()
        {
            var noa = site.SignIn("noa", "noa-pass");
            Assert.Contains("StandardDialog('/helpdesk/HelpdeskActions.aspx?action=userconfig', 'Configured user info'", site.Html(noa, "/UserSettings.aspx"));
            try
            {
                // as Helpdesk users' Edit saves them
                site.Execute("UPDATE htblusers SET telephone = '+32 2 555 01 02', company = 'Acme & Sons' WHERE username = 'noa'");
                string html = site.Html(noa, "/helpdesk/HelpdeskActions.aspx?action=userconfig");
                Assert.Contains("<form id=\"userconfigfrm\" class=\"frmConfigPopup\">", html);
                Assert.Contains("Domain:&nbsp;</td><td>" + WebUtility.HtmlEncode(site.Scalar("SELECT userdomain FROM htblusers WHERE username = 'noa'") + "\\noa") + "</td>", html);
                Assert.Contains("Telephone:&nbsp;</td><td>+32 2 555 01 02</td>", html);
                Assert.Contains("Company:&nbsp;</td><td>Acme &amp; Sons</td>", html);
                Assert.DoesNotContain("<input", html); // read only
            }
            finally
            {
                site.Execute("UPDATE htblusers SET telephone = NULL, company = NULL WHERE username = 'noa'");
            }
        }

        [Fact]
        public void KnowledgebaseForAgentsOnlySendsAUserToTheHelpdeskStartPage()
        {
            var admin = site.Admin();
            var noa = site.SignIn("noa", "noa-pass");
            string setting = "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx?action=editsetting";
            System.Func<string, FormUrlEncodedContent> box = value => new FormUrlEncodedContent(new Dictionary<string, string> { ["field"] = "kbagentonly", ["type"] = "2", ["value"] = "{\"kbagentonly\":\"" + value + "\"}" });
            try
            {
                Assert.Contains("\"Error\":false", admin.PostAsync(site.Url(setting), box("on")).Result.Content.ReadAsStringAsync().Result);
                var typed = site.Get(noa, "/Knowledgebase/Default.aspx");
                Assert.Equal(HttpStatusCode.Found, typed.StatusCode);
                Assert.Equal("/helpdesk/Default.aspx", typed.Headers.Location.OriginalString);
            }
            finally
            {
                admin.PostAsync(site.Url(setting), box("off")).Wait();
            }
            Assert.Contains("id=\"kbsearch\"", site.Html(noa, "/Knowledgebase/Default.aspx"));
        }
    }
}
