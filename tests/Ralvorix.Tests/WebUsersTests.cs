using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The website's users and roles: /configuration/WebUsers/Default.aspx (in ~/configuration/Config.master) and its
    /// actions WebUserActions.aspx (GARTATRO.CF.WebUserActions), and the web roles' actions
    /// ~/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx (GARTATRO.CF.HelpdeskUsersActions), on the running site.</summary>
    [Collection("site")]
    public class WebUsersTests
    {
        const string Roles = "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx";
        readonly Site site;
        public WebUsersTests(Site site) { this.site = site; }


        string Page(HttpClient browser, string path)
        {
            var page = site.Get(browser, path);
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            return page.Content.ReadAsStringAsync().Result;
        }

        /// <summary>A role dialog fetched and posted back as the page posts it.</summary>
        string Dialog(HttpClient browser, string query, Dictionary<string, string> fields)
        {
            string form = Page(browser, Roles + query);
            return site.PostBack(browser, Roles + query, form, fields).Content.ReadAsStringAsync().Result;
        }


        string Permissions(long role) =>
            (string)site.Scalar("SELECT group_concat(PermissionID) FROM (SELECT PermissionID FROM tsysRolePermissions WHERE RoleID = " + role + " ORDER BY PermissionID)");

        [Fact]
        public void AdminSeesTheWebUsersAndAddsARoleItsMembersAndPermissions()
        {
            var browser = site.Admin();
            string html = Page(browser, "/configuration/WebUsers/Default.aspx");
            Assert.Contains("<div class=\"configbartop\">WebServer Security</div>", html);
            Assert.Contains("<span>Built-in Admin</span>", html);
            Assert.Contains("Website Access, Access Asset Management, Access Scanning Targets", html); // the Administrator role's permissions

            // a new role with two permissions, as the add dialog posts it
            Assert.Contains("name=\"permission_5\"", Page(browser, Roles + "?action=addpermission"));
            string answer = Dialog(browser, "?action=addpermission", new Dictionary<string, string> {
                ["name"] = "Auditors", ["chksm"] = Site.Checksum("Auditors"), ["permission_0"] = "on", ["permission_5"] = "on" });
            Assert.Contains("\"Error\":false", answer);
            long id = (long)site.Scalar("SELECT RoleID FROM tsysRoles WHERE Name = 'Auditors'");
            Assert.Contains("[\"Auditors\",\"" + id + "\"", answer);
            Assert.Equal("0,5", Permissions(id));

            // its members: Windows accounts and groups by name
            answer = Dialog(browser, "?action=changemembers&id=" + id, new Dictionary<string, string> { ["selectedgroups"] = "CONTOSO\\jdoe|||CONTOSO\\Auditors" });
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal("CONTOSO\\Auditors|CONTOSO\\jdoe", site.Scalar("SELECT group_concat(Member, '|') FROM (SELECT Member FROM tsysRoleMembers WHERE RoleID = " + id + " ORDER BY Member)"));
            Assert.Contains("<option title=\"CONTOSO\\jdoe\" value=\"CONTOSO\\jdoe\">", Page(browser, Roles + "?action=changemembers&id=" + id));

            // renamed, one permission taken away and another given
            answer = Dialog(browser, "?action=changepermission&id=" + id, new Dictionary<string, string> {
                ["name"] = "Auditors 2", ["chksm"] = Site.Checksum("Auditors 2"), ["permission_5"] = "on", ["permission_7"] = "on" });
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal("Auditors 2", site.Scalar("SELECT Name FROM tsysRoles WHERE RoleID = " + id));
            Assert.Equal("5,7", Permissions(id));
            html = Page(browser, Roles + "?action=changepermission&id=" + id);
            Assert.Contains("value=\"Auditors 2\"", html);
            Assert.Contains("name=\"permission_7\" id=\"permission_7\" checked=\"checked\"", html);
            Assert.DoesNotContain("name=\"permission_0\" id=\"permission_0\" checked", html);
        }

        [Fact]
        public void TheBuiltInAdminCannotShutItsOwnLoginNorAddARoleWithoutAName()
        {
            var browser = site.Admin();
            // the built-in admin may not turn the built-in admin login off: it would lock itself out
            string answer = Page(browser, "/configuration/WebUsers/WebUserActions.aspx?action=customlogin&adm=0");
            Assert.Contains("\"Error\":true", answer);
            Assert.Contains("\"Emsg\":\"ex1\"", answer);
            Assert.Equal(1L, System.Convert.ToInt64(site.Scalar("SELECT adminlogin FROM tsysconfig")));

            // a role without a name, or whose name doesn't match its checksum, is not added
            long before = (long)site.Scalar("SELECT COUNT(*) FROM tsysRoles");
            answer = Dialog(browser, "?action=addpermission", new Dictionary<string, string> { ["name"] = "", ["chksm"] = "", ["permission_0"] = "on" });
            Assert.Contains("\"Error\":false,\"Emsg\":\"\",\"AddedRows\":[]", answer);
            answer = Dialog(browser, "?action=addpermission", new Dictionary<string, string> { ["name"] = "Forged", ["chksm"] = Site.Checksum("Other"), ["permission_0"] = "on" });
            Assert.Contains("\"AddedRows\":[]", answer);
            Assert.Equal(before, (long)site.Scalar("SELECT COUNT(*) FROM tsysRoles"));

            // and nobody signed in is sent to the login
            Assert.Equal(HttpStatusCode.Found, site.Get(site.Browser(), "/configuration/WebUsers/Default.aspx").StatusCode);
        }

        [Fact]
        public void AdminGivesTheWebsiteAccessToAGroupAndResetsIt()
        {
            var browser = site.Admin();
            const string Actions = "/configuration/WebUsers/WebUserActions.aspx?action=";
            // the page's Edit asks the website access form (accessroles.aspx?userslist stands nowhere) and shows it in fancybox
            Assert.Contains("$.get('WebUserActions.aspx', 'action=changewebsiteaccess', function(data) {", Page(browser, "/configuration/WebUsers/Default.aspx"));
            string form = Page(browser, Actions + "changewebsiteaccess");
            Assert.Contains("<select multiple=\"multiple\" id=\"currentgroups\">", form);
            Assert.Contains("<input type=\"hidden\" id=\"selectedgroups\" name=\"selectedgroups\" />", form);
            string answer = site.PostBack(browser, Actions + "changewebsiteaccess", form, new Dictionary<string, string> { ["selectedgroups"] = "CONTOSO\\IT staff,CONTOSO\\jdoe" })
                .Content.ReadAsStringAsync().Result;
            Assert.Contains("\"AddedRows\":[[\"CONTOSO\\\\IT staff\"],[\"CONTOSO\\\\jdoe\"]]", answer);
            string html = Page(browser, "/configuration/WebUsers/Default.aspx");
            Assert.Contains("<li title=\"CONTOSO\\jdoe\">CONTOSO\\jdoe</li>", html);
            Assert.Contains("<option title=\"CONTOSO\\IT staff\" value=\"CONTOSO\\IT staff\"", Page(browser, Actions + "changewebsiteaccess"));

            Assert.Contains("\"Error\":false", Page(browser, Actions + "clearwebsiteaccess"));
            Assert.DoesNotContain("<li title=\"CONTOSO\\jdoe\">", Page(browser, "/configuration/WebUsers/Default.aspx"));
        }

        [Fact]
        public void TheCustomLoginLayoutIsSavedAsEachSettingChangesAndShownAfterAReload()
        {
            var browser = site.Admin();
            // the page's script posts each checkbox (0/1), field and the position select by its column's name as it changes; Reset posts an empty logo
            string html = Page(browser, "/configuration/WebUsers/Default.aspx");
            Assert.Contains("$(':input[name^=showlogin], :input[name^=login]').change(function () {", html);
            Assert.Contains("saveloginlayout('loginlogo', '');", html);
            Assert.Contains("$.post('WebUserActions.aspx?action=loginlayout', { name: name, value: value }", html);
            string Save(string name, string value) => browser.PostAsync(site.Url("/configuration/WebUsers/WebUserActions.aspx?action=loginlayout"),
                new FormUrlEncodedContent(new Dictionary<string, string> { ["name"] = name, ["value"] = value })).Result.Content.ReadAsStringAsync().Result;
            site.Execute("UPDATE TsysCustomLayout SET loginlogo = 'acme.png'");
            try
            {
                foreach (var setting in new[] { ("showloginheader", "1"), ("loginheadercolor", "#336699"), ("loginlogo", ""), ("showloginmessage", "1"),
                    ("loginmessage", "Welcome <b>all</b>"), ("loginmessagecolor", "#aa0000"), ("loginmessageposition", "2") })
                    Assert.Contains("\"Error\":false", Save(setting.Item1, setting.Item2));
                // a name that is no column of the layout is refused
                Assert.Contains("\"Error\":true,\"Emsg\":\"Unknown layout setting.\"", Save("loginlogo = 'x', loginmessage", "x"));
                html = Page(browser, "/configuration/WebUsers/Default.aspx");
                Assert.Contains("id=\"showloginheader\", checked=\"checked\"", html);
                Assert.Contains("id=\"showloginmessage\", checked=\"checked\"", html);
                Assert.DoesNotContain("id=\"showloginfooter\", checked", html);
                Assert.Contains("<tr><td></td><td>#336699</td></tr>", html); // header image, header colour
                Assert.DoesNotContain("acme.png", html); // the logo reset
                Assert.Contains(">Welcome <b>all</b></textarea>", html);
                Assert.Contains("id=\"loginmessagecolor\" value=\"#aa0000\"", html);
                Assert.Contains("<option value=\"2\" selected=\"selected\"", html);
            }
            finally
            {
                site.Execute("UPDATE TsysCustomLayout SET loginlogo = '', showloginheader = 0, loginheadercolor = '', showloginmessage = 0, loginmessage = '', loginmessagecolor = '', loginmessageposition = 0");
            }
        }

        [Fact]
        public void TheLoginPopupMessageIsSavedAsItChangesAndShownToAUserEnteringTheSite()
        {
            var browser = site.Admin();
            // the page's script posts the checkbox (0/1) and the page chosen of customdata/ together as either changes
            string html = Page(browser, "/configuration/WebUsers/Default.aspx");
            Assert.Contains("$('input[name=showbanner], #banner').change(function () {", html);
            Assert.Contains("$.post('WebUserActions.aspx?action=setbanner', { showbanner: $('input[name=showbanner]').is(':checked') ? 1 : 0, banner: $('#banner').val() },", html);
            string Save(string show) => browser.PostAsync(site.Url("/configuration/WebUsers/WebUserActions.aspx?action=setbanner"),
                new FormUrlEncodedContent(new Dictionary<string, string> { ["showbanner"] = show, ["banner"] = "banner.aspx" })).Result.Content.ReadAsStringAsync().Result;
            try
            {
                Assert.Contains("\"Error\":false", Save("1"));
                html = Page(browser, "/configuration/WebUsers/Default.aspx");
                Assert.Contains("name=\"showbanner\" type=\"checkbox\" , checked=\"checked\"", html);
                Assert.Contains("<option value=\"banner.aspx\" selected=\"selected\">banner.aspx</option>", html);
                // a user entering the site gets the page from the main master, once a session (AssetActions.aspx?action=bannershown after its Ok)
                var user = site.Admin();
                html = Page(user, "/Default.aspx");
                Assert.Contains("window.bannershown = 'True' === 'True';", html);
                Assert.Contains("window.banner = 'banner.aspx';", html);
                Assert.Contains("if (window.banner && window.bannershown) {", Page(user, "/js/main.master.js.aspx?servers=0"));
                user.PostAsync(site.Url("/AssetActions.aspx?action=bannershown"), new StringContent("")).Wait();
                Assert.Contains("window.bannershown = 'False' === 'True';", Page(user, "/Default.aspx"));
                // unticked: not shown
                Assert.Contains("\"Error\":false", Save("0"));
                Assert.Contains("name=\"showbanner\" type=\"checkbox\" , />", Page(browser, "/configuration/WebUsers/Default.aspx"));
                html = Page(site.Admin(), "/Default.aspx");
                Assert.Contains("window.bannershown = 'False' === 'True';", html);
                Assert.Contains("window.banner = '';", html);
            }
            finally
            {
                Save("0");
            }
        }
    }
}
