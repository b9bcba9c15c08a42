using System.Collections.Generic;
using System.Net;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>login.aspx through GARTATRO.WS.Login, on the running site.</summary>
    [Collection("site")]
    public class LoginTests
    {
        readonly Site site;
        public LoginTests(Site site) { this.site = site; }

        string OpenLoginPage(System.Net.Http.HttpClient browser)
        {
            site.Execute("UPDATE tsysconfig SET Firstrun = 0");
            var page = site.Get(browser, "/login.aspx");
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            return page.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void BuiltInAdminLogsIn()
        {
            var browser = site.Browser();
            string html = OpenLoginPage(browser);
            Assert.Contains("name=\"NameTextBox\"", html);
            Assert.Contains("name=\"PasswordTextBox\"", html);

            long audited = (long)site.Scalar("SELECT COUNT(*) FROM tblLoginLog WHERE Username = 'Built-in admin' AND Success = 1");
            var answer = site.PostBack(browser, "/login.aspx", html, new Dictionary<string, string> { ["NameTextBox"] = "", ["defaultuser"] = "Built-in Admin" });

            Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
            Assert.EndsWith("Default.aspx", answer.Headers.Location.ToString());
            Assert.Contains(answer.Headers.GetValues("Set-Cookie"), c => c.StartsWith("custauth=username=admin"));
            Assert.Equal(audited + 1, (long)site.Scalar("SELECT COUNT(*) FROM tblLoginLog WHERE Username = 'Built-in admin' AND Success = 1"));
        }

        [Fact]
        public void LogOffEndsTheSession()
        {
            var browser = site.Admin();
            Assert.Equal(HttpStatusCode.OK, site.Get(browser, "/Assets.aspx").StatusCode);
            site.Get(browser, "/UserActions.aspx?action=logout"); // the main master's Log off
            Assert.Equal("/login.aspx", site.Get(browser, "/Assets.aspx").Headers.Location.ToString());
        }

        [Fact]
        public void EmptyNameAndRefusedAccountStayOnTheLoginPage()
        {
            var browser = site.Browser();
            string html = OpenLoginPage(browser);
            var empty = site.PostBack(browser, "/login.aspx", html, new Dictionary<string, string> { ["NameTextBox"] = "", ["PasswordTextBox"] = "", ["LoginButton"] = "Login" });
            Assert.Equal(HttpStatusCode.OK, empty.StatusCode);
            Assert.Contains("Name not filled in!", empty.Content.ReadAsStringAsync().Result);

            html = OpenLoginPage(browser);
            long failures = (long)site.Scalar("SELECT COUNT(*) FROM tblLoginLog WHERE Username LIKE '%nobody' AND Success = 0");
            var refused = site.PostBack(browser, "/login.aspx", html, new Dictionary<string, string> { ["NameTextBox"] = "nobody", ["PasswordTextBox"] = "wrong", ["LoginButton"] = "Login" });
            Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
            string answer = refused.Content.ReadAsStringAsync().Result;
            Assert.Contains("Invalid login credentials!", answer);
            Assert.Contains("1326 : ", answer); // Windows' logon failure: unknown name or wrong password
            Assert.True((long)site.Scalar("SELECT COUNT(*) FROM tblLoginLog WHERE Username LIKE '%nobody' AND Success = 0") > failures);

            // an account of this machine with a wrong password
            html = OpenLoginPage(browser);
            refused = site.PostBack(browser, "/login.aspx", html, new Dictionary<string, string> { ["NameTextBox"] = "noa", ["PasswordTextBox"] = "wrong", ["LoginButton"] = "Login" });
            Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
            answer = refused.Content.ReadAsStringAsync().Result;
            Assert.Contains("Invalid login credentials!", answer);
            Assert.Contains("1326 : ", answer);
        }

        [Fact]
        public void AnAccountOfThisMachineSignsInAndGetsTheRoleItIsGiven()
        {
            const string roles = "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx";
            var admin = site.Admin();
            // a role that may see the assets but not the configuration, as Add Role posts it
            site.PostBack(admin, roles + "?action=addpermission", site.Html(admin, roles + "?action=addpermission"), new Dictionary<string, string> {
                ["name"] = "Asset viewers", ["chksm"] = Site.Checksum("Asset viewers"), ["permission_0"] = "on", ["permission_1"] = "on" });
            long role = (long)site.Scalar("SELECT RoleID FROM tsysRoles WHERE Name = 'Asset viewers'");

            // signed in with its name alone, as this machine's account; no role yet: the main master sends it to the helpdesk
            var eva = site.SignIn("eva", "eva-pass");
            Assert.Equal("/helpdesk", site.Get(eva, "/Assets.aspx").Headers.Location.ToString());
            long id = (long)site.Scalar("SELECT userid FROM htblusers WHERE userdomain = '" + System.Environment.MachineName + "' AND username = 'eva'");

            // Make agent's dialog gives it the role (htblusers.Roleid), which its next sign-in takes
            string path = roles + "?action=selectteams&type=promote&uid=" + id;
            site.PostBack(admin, path, site.Html(admin, path), new Dictionary<string, string> {
                ["agentrole"] = role.ToString(), ["email"] = "eva@example.test", ["teams"] = "1", ["leaders"] = "" });
            eva = site.SignIn("eva", "eva-pass");
            Assert.Equal(HttpStatusCode.OK, site.Get(eva, "/Assets.aspx").StatusCode);
            Assert.StartsWith("/noaccess.aspx", site.Get(eva, "/configuration/HelpdeskUsers/Default.aspx").Headers.Location.ToString());
        }

        [Fact]
        public void FirstRunLogsTheBuiltInAdminInAtOnce()
        {
            site.Execute("UPDATE tsysconfig SET Firstrun = 1");
            var answer = site.Get(site.Browser(), "/login.aspx");
            site.Execute("UPDATE tsysconfig SET Firstrun = 0");
            Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
            Assert.EndsWith("Default.aspx", answer.Headers.Location.ToString());
        }

        [Fact]
        public void AdminLoginSwitchedOffIsRefused()
        {
            site.Execute("UPDATE tsysconfig SET adminlogin = 0");
            try
            {
                var browser = site.Browser();
                string html = OpenLoginPage(browser);
                Assert.DoesNotContain("name=\"defaultuser\"", html);
                var answer = site.PostBack(browser, "/login.aspx", html, new Dictionary<string, string> { ["NameTextBox"] = "admin", ["PasswordTextBox"] = "", ["LoginButton"] = "Login" });
                Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            }
            finally { site.Execute("UPDATE tsysconfig SET adminlogin = 1"); }
        }
    }
}
