using System;
using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>A user made an agent with a team (Helpdesk users), a domain controller edited and deleted (Scanning targets), and
    /// "Your settings" opened in a dialog of the page, its date format used on the next page.</summary>
    [Collection("site")]
    public class AgentsDomainControllersSettingsTests
    {
        readonly Site site;
        public AgentsDomainControllersSettingsTests(Site site) { this.site = site; }

        string Post(HttpClient browser, string path, Dictionary<string, string> fields) =>
            browser.PostAsync(site.Url(path), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;

        [Fact]
        public void AUserIsMadeAnAgentWithItsTeamAndAnAgentsTeamsAreSaved()
        {
            const string actions = "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx";
            string name = "Ag" + Guid.NewGuid().ToString("N").Substring(0, 8);
            site.Execute("INSERT INTO htblusers (name, email) VALUES ('" + name + "', '" + name + "@example.test')");
            long id = (long)site.Scalar("SELECT userid FROM htblusers WHERE name = '" + name + "'");
            object email = site.Scalar("SELECT email FROM htblusers WHERE userid = 1");
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                // the list's link and the page's script, which fills the dialogs' hidden teams and leaders from their boxes as they are posted
                Assert.Contains("<a href=\"#\" class=\"makeagent\">Make agent</a>", site.Html(browser, "/configuration/HelpdeskUsers/CurrentUsers.aspx?page=0&name=" + name));
                Assert.Contains("form.find('#teams').val(ids(form.find('input.team:checked')));", site.Html(browser, "/configuration/HelpdeskUsers/Default.aspx"));

                // Make agent: its dialog (teams, role), whose answer delagent takes with toagent=1; no agent licence: an inactive agent
                string path = actions + "?action=selectteams&type=promote&uid=" + id, form = site.Html(browser, path);
                Assert.Contains("<input type=\"checkbox\" value=\"1\" class=\"team\"", form);
                Assert.Contains("<select id=\"agentrole\" name=\"agentrole\" class=\"stylish\">", form);
                string answer = site.PostBack(browser, path, form, new Dictionary<string, string> { ["teams"] = "1", ["leaders"] = "1", ["agentrole"] = "1" }).Content.ReadAsStringAsync().Result;
                Assert.Contains("\"AddedRows\":[[\"1\",\"1\"]]", answer);
                Assert.Contains("\"Error\":false", Post(browser, actions + "?action=delagent&toagent=1&id=" + id, new Dictionary<string, string> { ["teams"] = "1", ["leaders"] = "1" }));
                Assert.Equal("0|1|2", site.Scalar("SELECT a.active || '|' || t.teamid || '|' || t.webroleid FROM htblagents a JOIN htblagentteam t ON t.agentid = a.agentid WHERE a.userid = " + id));

                // an (active) agent's Edit user: its teams and leaders saved as the script sends them (here no longer the team's leader)
                path = actions + "?action=editclientdata&id=1";
                form = site.Html(browser, path);
                answer = site.PostBack(browser, path, form, new Dictionary<string, string> { ["displayname"] = "Built-in admin", ["email"] = "admin@example.test", ["teams"] = "1", ["leaders"] = "" }).Content.ReadAsStringAsync().Result;
                Assert.Contains("\"Error\":false", answer);
                Assert.Equal("1|1", site.Scalar("SELECT teamid || '|' || webroleid FROM htblagentteam WHERE agentid = (SELECT agentid FROM htblagents WHERE userid = 1)"));
            }
            finally
            {
                Post(browser, actions + "?action=delagent&id=" + id, new Dictionary<string, string>());
                TicketTransferTests.Unmake(site);
                site.Execute("UPDATE htblusers SET email = " + (email is string ? "'" + email + "'" : "NULL") + " WHERE userid = 1");
            }
        }

        [Fact]
        public void ADomainControllerIsEditedAndDeletedAsItsRowsLinksSendIt()
        {
            const string actions = "/Scanning/ScanningMethods/ScanningServerActions.aspx";
            site.Execute("INSERT INTO tsysDomainControllers (DomainControllerDns, DomainNetbios, ServerName) VALUES ('dc1.corp.example', 'CORP46', 'localhost')");
            long id = (long)site.Scalar("SELECT MAX(DomainControllerID) FROM tsysDomainControllers");
            try
            {
                var browser = site.Admin();
                string page = site.Html(browser, "/Scanning/ScanningMethods/Default.aspx");
                Assert.Contains("ScanningServerActions.aspx?action=EditPreferredDomainController&id=\" + escape(index);", page);
                Assert.Contains("$(\"a[rel=delPrefDomainController]\").live('click',function () {", page);
                Assert.Contains("ScanningServerActions.aspx?action=delPrefDomainController&id=\" + escape(index)", page);

                // the edit dialog holds the row's id (not its DNS name), and its Ok saves under that id
                string path = actions + "?action=EditPreferredDomainController&id=" + id, form = site.Html(browser, path);
                Assert.Contains("<input type=\"hidden\" name=\"id\" value=\"" + id + "\"/>", form);
                string answer = site.PostBack(browser, path, form, new Dictionary<string, string> { ["dns"] = "dc1.corpnet.example", ["netbios"] = "CORPNET46" }).Content.ReadAsStringAsync().Result;
                Assert.Contains("\"AddedRows\":[[\"" + id + "\",\"dc1.corpnet.example\",\"CORPNET46\"", answer);
                Assert.Equal("dc1.corpnet.example|CORPNET46", site.Scalar("SELECT DomainControllerDns || '|' || DomainNetbios FROM tsysDomainControllers WHERE DomainControllerID = " + id));

                browser.PostAsync(site.Url(actions + "?action=delPrefDomainController&id=" + id + "&dns=dc1.corpnet.example"), null).Wait();
                Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysDomainControllers WHERE DomainControllerID = " + id));
            }
            finally
            {
                site.Execute("DELETE FROM tsysDomainControllers WHERE DomainControllerID = " + id);
            }
        }

        [Fact]
        public void YourSettingsOpensInADialogAndItsDateFormatIsUsedOnTheNextPage()
        {
            site.Execute("INSERT INTO tblAssets (AssetName, Assettype, Lastseen) VALUES ('us46-pc', -1, '2090-05-01 08:30:00')");
            site.Execute("UPDATE tsysWebUsers SET DateFormat = 'MM/dd/yyyy' WHERE PageID = 1");
            try
            {
                var browser = site.Admin();
                string start = site.Html(browser, "/Default.aspx");
                Assert.Contains("<a href=\"/usersettings.aspx\" onclick=\"Standardpopup(this.href, this.textContent); return false;\">Your settings</a>", start);
                string widget = "/Widgets/LastAssets.aspx?TabControlID=" + System.Text.RegularExpressions.Regex.Match(start, @"\$\.get\('Widgets/LastAssets\.aspx', \{ TabControlID : (\d+)").Groups[1].Value;
                Assert.Contains("05/01/2090 08:30:00", site.Html(browser, widget));

                // a select changed in the dialog: its script posts the form, then the page reloads
                string form = site.Html(browser, "/usersettings.aspx");
                site.PostBack(browser, "/usersettings.aspx", form, new Dictionary<string, string> { ["dateformat"] = "3", ["firstdayoftheweek"] = "0", ["language"] = "1", ["sortascending"] = "0" });
                Assert.Contains("2090-05-01 08:30:00", site.Html(browser, widget));
            }
            finally
            {
                site.Execute("UPDATE tsysWebUsers SET DateFormat = 'MM/dd/yyyy', sortascending = 0 WHERE PageID = 1");
                site.Execute("UPDATE htblusers SET firstdayofweek = 1 WHERE userid = 1");
                site.Execute("DELETE FROM tblAssets WHERE AssetName = 'us46-pc'");
            }
        }
    }
}
