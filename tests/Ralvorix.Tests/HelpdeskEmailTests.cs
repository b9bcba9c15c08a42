using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk e-mail configuration /configuration/HelpdeskEmail/Default.aspx (in ~/configuration/Config.master)
    /// and its actions HelpdeskEmailActions.aspx (GARTATRO.CF.HelpdeskEmailActions), on the running site. No mail is sent:
    /// the mailbox added points at 127.0.0.1.</summary>
    [Collection("site")]
    public class HelpdeskEmailTests
    {
        const string Page = "/configuration/HelpdeskEmail/Default.aspx";
        const string Actions = "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx";
        readonly Site site;
        public HelpdeskEmailTests(Site site) { this.site = site; }

        HttpClient Admin()
        {
            site.Execute("UPDATE tsysconfig SET Firstrun = 0");
            site.Execute("DELETE FROM htblemailaccounts");
            site.Execute("UPDATE htblemailsetup SET emailprefix = '', footer = ''");
            var browser = site.Browser();
            string login = site.Get(browser, "/login.aspx").Content.ReadAsStringAsync().Result;
            var answer = site.PostBack(browser, "/login.aspx", login, new Dictionary<string, string> { ["NameTextBox"] = "", ["defaultuser"] = "Built-in Admin" });
            Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
            return browser;
        }

        string Show(HttpClient browser)
        {
            var page = site.Get(browser, Page);
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            return page.Content.ReadAsStringAsync().Result;
        }

        // one setting, as the page's script posts it (a text field: its value in JSON; the footer: url-encoded)
        string Save(HttpClient browser, string field, string value) =>
            browser.PostAsync(site.Url(Actions + "?action=editsetting"), new FormUrlEncodedContent(new Dictionary<string, string> { ["field"] = field, ["value"] = value, ["type"] = "1" }))
                .Result.Content.ReadAsStringAsync().Result;

        // the add form as the actions serve it, posted back with a mailbox on this machine
        string AddAccount(HttpClient browser, string address)
        {
            string form = site.Get(browser, Actions + "?action=addemailaccount").Content.ReadAsStringAsync().Result;
            Assert.Contains("id=\"addemailaccountfrm\"", form);
            return site.PostBack(browser, Actions + "?action=addemailaccount", form, new Dictionary<string, string>
            {
                ["displayname"] = "Service desk", ["address"] = address, ["protocol"] = "2", ["mailserver"] = "127.0.0.1", ["serverport"] = "1143", ["ssl"] = "0",
                ["inboxfolders"] = "INBOX", ["archivefolder"] = "Archive", ["ignoredfolder"] = "Ignored",
                ["protocol2"] = "1", ["SMTPserver"] = "127.0.0.1", ["SMTPport"] = "1025", ["ssl2"] = "0", ["authentication2"] = "on", ["username2"] = "desk", ["password2"] = "secret",
            }).Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void AdminChangesTheEmailSettingsAndThePageShowsThem()
        {
            var browser = Admin();
            string html = Show(browser);
            Assert.Contains("id=\"hdemail\">E-mail Settings</a>", html); // the configuration menu of Config.master
            Assert.Contains("id=\"emailprefix\" name=\"emailprefix\" class=\"stylish\" value=\"\"", html);
            Assert.Contains("id=\"timeout\" name=\"timeout\" class=\"stylish\" style=\"width: 50px;\" value=\"100\"", html);

            Assert.Contains("\"Error\":false", Save(browser, "emailprefix", "{\"emailprefix\":\" Desk \"}"));
            Assert.Contains("\"Error\":false", Save(browser, "footer", WebUtility.UrlEncode("<b>Your desk</b><script>alert(1)</script>")));
            Assert.Equal("Desk", site.Scalar("SELECT emailprefix FROM htblemailsetup"));
            Assert.Equal("<b>Your desk</b>", site.Scalar("SELECT footer FROM htblemailsetup"));
            Assert.Equal("Desk", site.Scalar("SELECT NewValue FROM tblConfigLog WHERE Description = 'Altered ''E-mail prefix'' textbox. (E-mail settings)' ORDER BY ConfigLogID DESC"));

            Assert.Contains("\"Error\":false", AddAccount(browser, "desk@example.test"));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblemailaccounts WHERE address = 'desk@example.test' AND incomingmailserver = '127.0.0.1' AND serverport = 1143 AND smtpserver = '127.0.0.1' AND smtpport = 1025 AND [default] = 1"));
            string password = (string)site.Scalar("SELECT passwordoutgoing FROM htblemailaccounts");
            Assert.NotEqual("", password);
            Assert.NotEqual("secret", password); // stored encrypted

            html = Show(browser);
            Assert.Contains("value=\"Desk\"", html);
            Assert.Contains("var emailprefix = 'Desk';", html);
            Assert.Contains("contenteditable=\"true\" style=\"border: solid 1px #ccc; min-height: 60px; padding: 5px;\"><b>Your desk</b></div>", html);
            Assert.Contains("<td axis=\"displayname\">Service desk</td>", html);
            Assert.Contains(">Service desk</option>", html);
        }

        // Incoming mail's Add filter (a.addfilter data-type) had no script: it now stores an empty filter and adds its row, whose field and link save and delete it
        [Fact]
        public void AddFilterStoresAFilterThatItsRowSavesAndDeletes()
        {
            var browser = Admin();
            site.Execute("DELETE FROM htblemailfilters");
            string html = Show(browser);
            Assert.Contains("<a class=\"btn addfilter\" data-type=\"3\"", html);
            Assert.Contains("$.post(actions + 'addfilter', { type: $(this).data('type') }", html);
            Assert.Contains("$(document).on('change', 'td.filterField input.filter', function () { $.post(actions + 'editfilter', { id: $(this).closest('tr').data('id'), filter: JSON.stringify({ filter: $(this).val() }) }", html);
            Assert.Contains("$.post(actions + 'deletefilter', { id: row.data('id') }", html);

            string Post(string action, Dictionary<string, string> fields) =>
                browser.PostAsync(site.Url(Actions + "?action=" + action), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;
            string added = Post("addfilter", new Dictionary<string, string> { ["type"] = "3" });
            string id = site.Scalar("SELECT MAX(filterid) FROM htblemailfilters WHERE type = 3").ToString();
            Assert.Contains("\"AddedRows\":[[\"" + id + "\"]]", added);
            Assert.Contains("\"Error\":false", Post("editfilter", new Dictionary<string, string> { ["id"] = id, ["filter"] = "{\"filter\":\"unsubscribe\"}" }));
            Assert.Contains("<tr data-id=\"" + id + "\">\r\n                            <td class=\"filterField\"><input style=\"margin-left: 30px; width: 250px;\" type=\"text\" value=\"unsubscribe\" class=\"filter stylish\">", Show(browser));
            Assert.Contains("[\"ok\"]", Post("deletefilter", new Dictionary<string, string> { ["id"] = id }));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblemailfilters"));
        }

        [Fact]
        public void ActionsRefuseASecondAccountOfAnAddressAndASettingThatIsNoColumnName()
        {
            var browser = Admin();
            Assert.Contains("\"Error\":false", AddAccount(browser, "desk@example.test"));
            string answer = AddAccount(browser, "DESK@example.test");
            Assert.Contains("\"Error\":true", answer);
            Assert.Contains("already in use by another E-mail account.", answer);
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblemailaccounts"));

            answer = Save(browser, "emailprefix='x',timeout", "{\"timeout\":\"1\"}");
            Assert.Contains("\"Emsg\":\"Invalid setting.\"", answer);
            Assert.Equal(100, site.Scalar("SELECT timeout FROM htblemailsetup"));
        }
    }
}
