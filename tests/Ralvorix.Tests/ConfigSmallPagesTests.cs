using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The server log /configuration/ServerLog/, the translations /configuration/Translations/Translations.aspx and
    /// their actions, /configuration/GetIcons.aspx and the credential dialog /configuration/EditCredentials.aspx, on the running site.</summary>
    [Collection("site")]
    public class ConfigSmallPagesTests
    {
        const string Translations = "/configuration/Translations/TranslationsActions.aspx?";
        readonly Site site;
        public ConfigSmallPagesTests(Site site) { this.site = site; }

        [Fact]
        public void TheServerLogListsTheScanningServersErrors()
        {
            site.Execute("DELETE FROM tsyserrortype WHERE errortype = 16; INSERT INTO tsyserrortype (errorname, errortype) VALUES ('WMI error', 16);" +
                         "INSERT INTO tsyserrors (errortype, errormsg, Scanserver) VALUES (16, 'Access denied on PC-16', 'localhost')");
            string html = site.Html(site.Admin(), "/configuration/ServerLog/");
            Assert.Contains("<td valign=\"top\" >WMI error</td>", html);
            Assert.Contains("<td valign=\"top\" >Access denied on PC-16</td>", html);
        }

        [Fact]
        public void AdminEnablesALanguageAndTranslatesAKey()
        {
            site.Execute("DELETE FROM tsysLanguages WHERE LanguageId = 24; INSERT INTO tsysLanguages (LanguageId, Name, EnglishName, LanguageCode, Supported, Enabled) VALUES (24, 'Nederlands', 'Dutch', 'NLD', 1, 0)");
            File.Delete(Path.Combine(Site.Root, "out", "site", "lang", "lang_NLD.cfg"));
            var browser = site.Admin();
            Assert.Contains("<tr rel=\"NLD\"><td>Nederlands</td>", site.Html(browser, "/configuration/Translations/Translations.aspx"));
            // English lists the texts the site translated (appSetting AddLanguage writes them to its file), the login page's among them
            Assert.Contains("{\"Key\":\"login\",\"Value\":\"Login\",\"Translation\":\"Login\"}", site.Html(browser, Translations + "action=getTranslation&selectedLanguageCode=ENG"));

            site.Html(browser, Translations + "action=enableLanguage&selectedLanguageCode=NLD&languageEnabled=true");
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysLanguages WHERE LanguageCode = 'NLD' AND Enabled = 1"));
            Assert.Contains("<option value=\"NLD\">Nederlands</option>", site.Html(browser, "/configuration/Translations/Translations.aspx"));

            Assert.Contains("\"Error\":false", site.Html(browser, Translations + "action=tblTranslations&selectedLanguageCode=NLD&key=login&value=Aanmelden+hier&originalvalue="));
            Assert.Contains("{\"Key\":\"login\",\"Value\":\"Login\",\"Translation\":\"Aanmelden hier\"}", site.Html(browser, Translations + "action=getTranslation&selectedLanguageCode=NLD"));
            site.Html(browser, Translations + "action=enableLanguage&selectedLanguageCode=NLD&languageEnabled=false");
        }

        [Fact]
        public void ATranslationOutsideTheLanguageFolderIsRefused()
        {
            string answer = site.Html(site.Admin(), Translations + "action=tblTranslations&selectedLanguageCode=../App_Data/x&key=k&value=v&originalvalue=old");
            Assert.Contains("\"Error\":true,\"Emsg\":\"Invalid language code.\",\"AddedRows\":[[\"old\"]]", answer);
            Assert.False(File.Exists(Path.Combine(Site.Root, "out", "site", "App_Data", "x.cfg")));
        }

        [Fact]
        public void GetIconsListsTheActionIcons()
        {
            Assert.Equal("\"{'ping16.png':'ping16.png'}\"", site.Html(site.Admin(), "/configuration/GetIcons.aspx").Trim());
        }

        [Fact]
        public void AdminRenamesACredentialAndChangesItsPassword()
        {
            site.Execute("DELETE FROM tsysCredentials WHERE credname LIKE 'Cred16%'; INSERT INTO tsysCredentials (credname, credtype, username) VALUES ('Cred16', 3, 'root')");
            object id = site.Scalar("SELECT credid FROM tsysCredentials WHERE credname = 'Cred16'");
            var browser = site.Admin();
            string path = "/configuration/EditCredentials.aspx?CredID=" + id;
            string form = site.Html(browser, path);
            Assert.Contains("<span id=\"lblType\">Type: SSH</span>", form);
            Assert.Contains("value=\"Cred16\"", form);

            site.PostBack(browser, path, form, new Dictionary<string, string> { ["name"] = "Cred16 servers", ["login"] = "admin", ["password1"] = "s3cret", ["password2"] = "s3cret" });
            Assert.Equal("admin", site.Scalar("SELECT username FROM tsysCredentials WHERE credname = 'Cred16 servers'"));
            string stored = (string)site.Scalar("SELECT password FROM tsysCredentials WHERE credname = 'Cred16 servers'");
            Assert.False(string.IsNullOrEmpty(stored));
            Assert.DoesNotContain("s3cret", stored);

            // passwords that differ change no password
            site.PostBack(browser, path, form, new Dictionary<string, string> { ["name"] = "Cred16 servers", ["login"] = "admin", ["password1"] = "a", ["password2"] = "b" });
            Assert.Equal(stored, site.Scalar("SELECT password FROM tsysCredentials WHERE credname = 'Cred16 servers'"));
        }
    }
}
