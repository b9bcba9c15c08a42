using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The scanning credentials page's dialogs and links: a credential added once (its form posts itself, ConfigTable.js's popEditForm
    /// then doesn't), edited, deleted by its row's delete icon, and the global SSH and VMware credentials cleared, on the running site.</summary>
    [Collection("site")]
    public class CredentialsEditDeleteTests
    {
        const string Folder = "/Scanning/Credentials/";
        readonly Site site;
        public CredentialsEditDeleteTests(Site site) { this.site = site; }

        long AddWindowsCredential(HttpClient browser, string name)
        {
            const string add = Folder + "credentialsactions.aspx?action=addcred";
            string answer = site.PostBack(browser, add, site.Html(browser, add),
                new Dictionary<string, string> { ["type"] = "1", ["name"] = name, ["login"] = "zulu_user", ["password"] = "Pa55word!" }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            return (long)site.Scalar("SELECT credid FROM tsysCredentials WHERE credname = '" + name + "'");
        }

        /// <summary>A link's request as popAlertQuestion sends it (a POST without fields).</summary>
        string Ask(HttpClient browser, string path) =>
            browser.PostAsync(site.Url(path), new StringContent("")).Result.Content.ReadAsStringAsync().Result;

        [Fact]
        public void AddFormPostsItselfSoPopEditFormSendsItNoSecondTime()
        {
            var browser = site.Admin();
            Assert.Contains("$(\"#Form1\").submit(function (e) {\r\n        e.preventDefault();\r\n        $.post(addcredactions,", site.Html(browser, Folder + "credentialsactions.aspx?action=addcred"));
            Assert.Contains("form.triggerHandler(submit);\r\n                if (!submit.isDefaultPrevented()) $.post(", site.Html(browser, "/js/ConfigTable.js"));
        }

        [Fact]
        public void CredentialIsEditedAndListedUnderItsNewName()
        {
            var browser = site.Admin();
            long id = AddWindowsCredential(browser, "Bravo");
            string edit = Folder + "credentialsactions.aspx?action=editcred&id=" + id;
            string answer = site.PostBack(browser, edit, site.Html(browser, edit),
                new Dictionary<string, string> { ["name"] = "Bravo two", ["login"] = "yankee_user", ["password"] = "*****", ["credtype"] = "1" }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal("Bravo two|.\\yankee_user", site.Scalar("SELECT credname || '|' || username FROM tsysCredentials WHERE credid = " + id));
            Assert.Contains("<td width=\"120\" class=\"lock\">Bravo two</td>", site.Html(browser, Folder + "Default.aspx"));
        }

        [Fact]
        public void APasswordGivenToABlankCredentialClearsItsBlankFlag()
        {
            var browser = site.Admin();
            const string add = Folder + "credentialsactions.aspx?action=addcred";
            Assert.Contains("\"Error\":false", site.PostBack(browser, add, site.Html(browser, add),
                new Dictionary<string, string> { ["type"] = "1", ["name"] = "Echo", ["login"] = "echo_user", ["password"] = "" }).Content.ReadAsStringAsync().Result);
            long id = (long)site.Scalar("SELECT credid FROM tsysCredentials WHERE credname = 'Echo'");
            Assert.Equal(true, site.Scalar("SELECT blank FROM tsysCredentials WHERE credid = " + id));
            string edit = Folder + "credentialsactions.aspx?action=editcred&id=" + id;
            Assert.Contains("\"Error\":false", site.PostBack(browser, edit, site.Html(browser, edit),
                new Dictionary<string, string> { ["name"] = "Echo", ["login"] = "echo_user", ["password"] = "Pa55word!", ["credtype"] = "1" }).Content.ReadAsStringAsync().Result);
            Assert.Equal(false, site.Scalar("SELECT blank FROM tsysCredentials WHERE credid = " + id));
        }

        [Fact]
        public void DeleteIconDeletesItsRowsCredential()
        {
            var browser = site.Admin();
            long id = AddWindowsCredential(browser, "Charlie");
            string page = site.Html(browser, Folder + "Default.aspx");
            Assert.Contains("<tr id=\"" + id + "\">", page);
            Assert.Contains("popAlertQuestion(link.attr(\"href\") + (link.hasClass(\"clearglob\") ? \"\" : \"&id=\" + link.closest(\"tr\").attr(\"id\"))", page);
            // the link's own href has no id: the delete is refused
            Assert.Contains("\"Error\":true", Ask(browser, Folder + "credentialsactions.aspx?action=delcred"));
            Assert.Contains("\"Error\":false", Ask(browser, Folder + "credentialsactions.aspx?action=delcred&id=" + id));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysCredentials WHERE credid = " + id));
            Assert.DoesNotContain("<tr id=\"" + id + "\">", site.Html(browser, Folder + "Default.aspx"));
        }

        [Fact]
        public void GlobalSshAndVmwareAreClearedByTheirClearLinks()
        {
            var browser = site.Admin();
            site.Execute("UPDATE tsysCredentials SET username = 'root', password = 'x' WHERE credtype IN (3, 4) AND globalkey = 1");
            string page = site.Html(browser, Folder + "Default.aspx");
            Assert.Contains("<a class=\"clearglob\" title=\"Clear credential\" href=\"/Scanning/Credentials/credentialsactions.aspx?action=clearsshcred\">", page);
            Assert.Contains("<a class=\"clearglob\" title=\"Clear credential\" href=\"/Scanning/Credentials/credentialsactions.aspx?action=clearvmwarecred\">", page);
            Ask(browser, Folder + "credentialsactions.aspx?action=clearsshcred");
            Assert.Equal("|", site.Scalar("SELECT username || '|' || password FROM tsysCredentials WHERE credtype = 3 AND globalkey = 1"));
            Assert.Equal("root", site.Scalar("SELECT username FROM tsysCredentials WHERE credtype = 4 AND globalkey = 1"));
            Ask(browser, Folder + "credentialsactions.aspx?action=clearvmwarecred");
            Assert.Equal("", site.Scalar("SELECT username FROM tsysCredentials WHERE credtype = 4 AND globalkey = 1"));
        }
    }
}
