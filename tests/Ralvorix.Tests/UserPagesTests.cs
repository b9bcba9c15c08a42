using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The user pages configuration /configuration/UserPages/Default.aspx (in ~/configuration/Config.master) and its
    /// actions UserpagesActions.aspx (GARTATRO.CF.UserpagesActions), on the running site.</summary>
    [Collection("site")]
    public class UserPagesTests
    {
        const string Actions = "/configuration/UserPages/UserpagesActions.aspx";
        readonly Site site;
        public UserPagesTests(Site site) { this.site = site; }


        string Get(HttpClient browser, string query) => site.Get(browser, Actions + "?" + query).Content.ReadAsStringAsync().Result;

        [Fact]
        public void AdminChangesAUserActionAndThePageShowsIt()
        {
            site.Execute("DELETE FROM tsysuseractions WHERE description LIKE 'Ping%'");
            site.Execute("INSERT INTO tsysuseractions (action, description, icon, sortorder, enabled, confirmation, advanced) VALUES ('ping {computer}', 'Ping it', 'ping.png', 10, 1, 0, 0)");
            var browser = site.Admin();

            var page = site.Get(browser, "/configuration/UserPages/Default.aspx");
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("id=\"userpages\">User Pages</a>", html); // the configuration menu of Config.master
            Assert.Contains("<td axis=\"Description\">Ping it</td>", html);

            // the action and sort order, as the page's script sends them, and the Confirmation checkbox
            string answer = Get(browser, "action=editTsysuseractions&Description=Ping+it&aAction=ping+-t+{computer}&Sortorder=5");
            Assert.Contains("\"Error\":false", answer);
            answer = Get(browser, "action=CHKeditTsysuseractions&Description=Ping+it&confirmation=1");
            Assert.Equal("ping -t {computer}", site.Scalar("SELECT action FROM tsysuseractions WHERE description = 'Ping it'"));
            Assert.Equal(5L, System.Convert.ToInt64(site.Scalar("SELECT sortorder FROM tsysuseractions WHERE description = 'Ping it'")));
            Assert.Equal(1L, System.Convert.ToInt64(site.Scalar("SELECT confirmation FROM tsysuseractions WHERE description = 'Ping it'")));

            html = site.Get(browser, "/configuration/UserPages/Default.aspx").Content.ReadAsStringAsync().Result;
            Assert.Contains("<td axis=\"aAction\">ping -t {computer}</td>", html);
            Assert.Contains("<input type=\"checkbox\" title=\"Confirmation\" checked='checked'/>", html);
        }

        [Fact]
        public void AddUserActionOpensItsFormInADialogThatSendsTheChecksum()
        {
            site.Execute("DELETE FROM tsysuseractions WHERE description = 'Wake it'");
            var browser = site.Admin();
            string page = site.Html(browser, "/configuration/UserPages/Default.aspx");
            Assert.Contains("?action=adduseraction\" class=\"AddForm\" title=\"Add user action\">", page); // popEditForm, reloaded after the save
            Assert.Contains("checksum(v('Description') + v('aAction') + v('Sortorder') + v('Domain') + v('AdminName'))", page);

            string add = Actions + "?action=adduseraction", form = site.Html(browser, add);
            Assert.DoesNotContain("type=\"submit\"", form); // the dialog's Ok posts the form, not the form itself
            string answer = site.PostBack(browser, add, form, new Dictionary<string, string> { ["Description"] = "Wake it", ["aAction"] = "wol {computer}",
                ["Sortorder"] = "3", ["Enabled"] = "on", ["chksm"] = Site.Checksum("Wake itwol {computer}3") }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Contains("<td axis=\"aAction\">wol {computer}</td>", site.Html(browser, "/configuration/UserPages/Default.aspx"));
        }

        [Fact]
        public void AnAdministratorIsAddedEditedAndDeletedFromThePage()
        {
            site.Execute("DELETE FROM tsysadmins");
            var browser = site.Admin();
            string page = site.Html(browser, "/configuration/UserPages/Default.aspx");
            Assert.Contains("?action=actallowedadminadd\" class=\"AddForm\" title=\"Add administrator\">", page);
            Assert.Contains("edit(useractions + '?action=actallowedadminadd&id=' + $(this).attr('rel'), this.title)", page); // a row's edit link
            Assert.Contains("{ action: 'deladmin', IDdom: $(this).attr('rel') }", page); // and its delete link

            string add = Actions + "?action=actallowedadminadd";
            site.PostBack(browser, add, site.Html(browser, add), new Dictionary<string, string> { ["Domain"] = "LAB", ["AdminName"] = "jdoe", ["chksm"] = Site.Checksum("LABjdoe") });
            string id = site.Scalar("SELECT ID FROM tsysadmins WHERE AdminName = 'jdoe'").ToString();
            Assert.Contains("<a href=\"#\" class=\"editadmin\" rel=\"" + id + "\"", Get(browser, "action=getallowedadmins"));

            string edit = add + "&id=" + id, form = site.Html(browser, edit);
            Assert.Contains("value=\"jdoe\"", form);
            site.PostBack(browser, edit, form, new Dictionary<string, string> { ["Domain"] = "LAB", ["AdminName"] = "jsmith", ["chksm"] = Site.Checksum("LABjsmith") });
            Assert.Equal("jsmith", site.Scalar("SELECT AdminName FROM tsysadmins WHERE ID = " + id));
            Get(browser, "action=deladmin&IDdom=" + id);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysadmins"));
        }

        [Fact]
        public void RenamingToAnExistingDescriptionIsRefused()
        {
            site.Execute("DELETE FROM tsysuseractions WHERE description LIKE 'Ping%'");
            site.Execute("INSERT INTO tsysuseractions (action, description, sortorder, enabled) VALUES ('ping a', 'Ping A', 1, 1), ('ping b', 'Ping B', 2, 1)");

            string answer = Get(site.Admin(), "action=editTsysuseractions&value=Ping+A&originalvalue=Ping+B&aAction=ping+b&Sortorder=2");
            Assert.Contains("\"Error\":true", answer);
            Assert.Contains("This Description already exists!", answer);
            Assert.Contains("[\"Ping B\"]", answer); // the script puts the original value back
            Assert.Equal(2L, System.Convert.ToInt64(site.Scalar("SELECT COUNT(*) FROM tsysuseractions WHERE description IN ('Ping A', 'Ping B')")));
        }
    }
}
