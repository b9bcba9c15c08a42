using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The scanning credentials /Scanning/Credentials/Default.aspx (in ~/Scanning/Scanning.master), its actions
    /// credentialsactions.aspx, the mapping dialog SelectCredential.aspx and the mappings list CredentialsMappings.aspx
    /// (GARTATRO.CF.Credentialsactions, CurrentCredentials, CredentialsMappings), on the running site.</summary>
    [Collection("site")]
    public class CredentialsTests
    {
        const string Folder = "/Scanning/Credentials/";
        readonly Site site;
        public CredentialsTests(Site site) { this.site = site; }



        /// <summary>The add dialog's form, posted back as its script posts it.</summary>
        string AddCredential(HttpClient browser, Dictionary<string, string> fields)
        {
            const string add = Folder + "credentialsactions.aspx?action=addcred";
            string form = site.Html(browser, add);
            Assert.Contains("<select id=\"type\" name=\"type\" >", form);
            return site.PostBack(browser, add, form, fields).Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void AdminAddsACredentialAndMapsIt()
        {
            var browser = site.Admin();
            string html = site.Html(browser, Folder + "Default.aspx");
            foreach (string global in new[] { "Global Windows", "Global SNMP", "Global SSH", "Global VMWare" })
                Assert.Contains("<td width=\"120\" class=\"lock\">" + global + "</td>", html);
            Assert.Contains("<p style=\"display: none;\" id=\"countcredentials\">" + site.Scalar("SELECT COUNT(*) FROM tsysCredentials") + "</p>", html);

            string answer = AddCredential(browser, new Dictionary<string, string> { ["type"] = "3", ["name"] = "Linux servers", ["login"] = "root", ["password"] = "S3cret!pw" });
            Assert.Contains("\"Error\":false", answer);
            long id = (long)site.Scalar("SELECT credid FROM tsysCredentials WHERE credname = 'Linux servers'");
            Assert.Contains("[\"" + id + "\",\"SSH\",\"Linux servers\",\"root\"]", answer);
            string stored = (string)site.Scalar("SELECT password FROM tsysCredentials WHERE credid = " + id);
            Assert.False(string.IsNullOrEmpty(stored));
            Assert.DoesNotContain("S3cret", stored); // encrypted (CredentialEncryption), with the key's hash beside it
            Assert.NotEqual(DBNull.Value, site.Scalar("SELECT keyhash FROM tsysCredentials WHERE credid = " + id));

            html = site.Html(browser, Folder + "Default.aspx");
            Assert.Contains("<tr id=\"" + id + "\">", html);
            string row = html.Substring(html.IndexOf("<tr id=\"" + id + "\">"));
            row = row.Substring(0, row.IndexOf("</tr>"));
            Assert.Contains("<td width=\"120\" class=\"lock\">Linux servers</td>", row);
            Assert.Contains("<td width=\"120\" class=\"lock\">root</td>", row);
            Assert.Contains("Not mapped", row);

            // the mapping dialog lists it; mapping it to an IP address, as the dialog posts
            const string select = Folder + "SelectCredential.aspx?action=select&type=mapping&new=1";
            string dialog = site.Html(browser, select);
            Assert.Contains("<li id=\"" + id + "\" class=\"SSH\"", dialog);
            answer = site.PostBack(browser, select, dialog, new Dictionary<string, string> { ["selected"] = "[\"" + id + "\"]", ["mtype"] = "ip", ["newID"] = "10.0.0.5" })
                .Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal("500", site.Scalar("SELECT priority FROM tsysUniqueIPCredentials WHERE ipaddress = '10.0.0.5' AND credid = " + id).ToString());
            // the same mapping again is refused (the mapping is a key)
            answer = site.PostBack(browser, select, dialog, new Dictionary<string, string> { ["selected"] = "[\"" + id + "\"]", ["mtype"] = "ip", ["newID"] = "10.0.0.5" })
                .Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Emsg\":\"This IP address + credential already exists! \\n Please enter a unique IP address + credential.\"", answer);

            string mappings = site.Html(browser, Folder + "CredentialsMappings.aspx");
            Assert.Contains("<td valign=\"top\" class=\"lock\" axis=\"type\">IP Address</td>\r\n                <td valign=\"top\" class=\"lock\" axis=\"DomainName\">10.0.0.5</td>", mappings);
            Assert.Contains("class=\"liText credname" + id + "\">Linux servers</div>", mappings);
            row = site.Html(browser, Folder + "Default.aspx");
            row = row.Substring(row.IndexOf("<tr id=\"" + id + "\">"));
            Assert.DoesNotContain("Not mapped", row.Substring(0, row.IndexOf("</tr>")));

            // the row opens its credential (the edit link with the row's id); the mapping's Credential button opens the dialog with the row's type and id
            Assert.Contains("value=\"Linux servers\"", site.Html(browser, Folder + "credentialsactions.aspx?action=editcred&id=" + id));
            Assert.Contains("href=\"/Scanning/Credentials/SelectCredential.aspx?action=select&type=mapping\"", mappings);
            answer = AddCredential(browser, new Dictionary<string, string> { ["type"] = "3", ["name"] = "Backup servers", ["login"] = "backup", ["password"] = "S3cret!pw" });
            long second = (long)site.Scalar("SELECT credid FROM tsysCredentials WHERE credname = 'Backup servers'");
            string mapped = Folder + "SelectCredential.aspx?action=select&type=mapping&mtype=ip&id=10.0.0.5&currentCred=" + id;
            dialog = site.Html(browser, mapped);
            Assert.DoesNotContain("<li id=\"" + id + "\"", dialog);
            answer = site.PostBack(browser, mapped, dialog, new Dictionary<string, string> { ["selected"] = "[\"" + second + "\"]" }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Contains("class=\"liText credname" + second + "\">Backup servers</div>", site.Html(browser, Folder + "CredentialsMappings.aspx"));
        }

        [Fact]
        public void ListsSortByTheClickedColumnEachWayAsThePageAsks()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysCredentials (Credname, Username, Credtype, GlobalKey) VALUES ('Sort A', 'zed', 3, 0), ('Sort B', 'amy', 3, 0)");
            long a = (long)site.Scalar("SELECT credid FROM tsysCredentials WHERE credname = 'Sort A'"), b = (long)site.Scalar("SELECT credid FROM tsysCredentials WHERE credname = 'Sort B'");
            string page = site.Html(browser, Folder + "Default.aspx");
            Assert.Contains("credentialssort: field == \"user\" ? 4 : 3", page);
            Assert.Contains("mappingssort: field == \"tag\" ? 0 : 1", page);
            Func<string, long, long, bool> before = (html, x, y) => html.IndexOf("<tr id=\"" + x + "\">") < html.IndexOf("<tr id=\"" + y + "\">");
            Assert.True(before(site.Html(browser, Folder + "CurrentCredentials.aspx?page=0&credentialssort=3&credentialsorder=desc"), b, a));
            Assert.True(before(site.Html(browser, Folder + "CurrentCredentials.aspx?page=0&credentialssort=4&credentialsorder=asc"), b, a));
            Assert.True(before(site.Html(browser, Folder + "CurrentCredentials.aspx?page=0&credentialssort=4&credentialsorder=desc"), a, b));
            // the mappings by their network location, as IP numbers (9 before 10)
            const string select = Folder + "SelectCredential.aspx?action=select&type=mapping&new=1";
            foreach (var map in new[] { Tuple.Create("10.0.0.1", a), Tuple.Create("9.0.0.1", b) })
                site.PostBack(browser, select, site.Html(browser, select), new Dictionary<string, string> { ["selected"] = "[\"" + map.Item2 + "\"]", ["mtype"] = "ip", ["newID"] = map.Item1 });
            string mappings = site.Html(browser, Folder + "CredentialsMappings.aspx?page=0&mappingssort=1&mappingsorder=asc");
            Assert.True(mappings.IndexOf(">9.0.0.1<") > 0 && mappings.IndexOf(">9.0.0.1<") < mappings.IndexOf(">10.0.0.1<"));
            foreach (string ip in new[] { "10.0.0.1", "9.0.0.1" })
                site.Get(browser, Folder + "credentialsactions.aspx?action=delMapping&type=IP%20Address&DomainName=" + ip);
            site.Execute("DELETE FROM tsysCredentials WHERE credname LIKE 'Sort %'");
        }

        [Fact]
        public void WindowsLoginsAndMappingsNameTheirChecksBeforeTheyPost()
        {
            var browser = site.Admin();
            // Add new Credential: a Windows login gets the checks of the global Windows credential's edit, which the list links as id=Windows
            Assert.Contains("$(\"#login\").toggleClass(\"windowslogin nospecialsigns\", t == 1);", site.Html(browser, Folder + "credentialsactions.aspx?action=addcred"));
            Assert.Contains("href=\"" + Folder + "credentialsactions.aspx?action=editglobal&id=Windows\"", site.Html(browser, Folder + "CurrentCredentials.aspx"));
            Assert.Contains("$(\"#login\").addClass(\"windowslogin\");$(\"#login\").addClass(\"nospecialsigns\");", site.Html(browser, Folder + "credentialsactions.aspx?action=editglobal&id=Windows"));
            // Add new Credential Map: its Add posts the mapping only once the form passes its checks (the domain's required netbios)
            Assert.Contains("class=\"required netbios\" name=\"newID\"", site.Html(browser, Folder + "SelectCredential.aspx?action=select&type=mapping&new=1"));
            Assert.Contains("\"Add\": function () { if ($(\"#DialogLoader form\").valid()) $.post(url, window.SelectCredentialData(), saved); }", site.Html(browser, Folder + "Default.aspx"));
        }

        [Fact]
        public void ShortSnmpV3PasswordIsRefused()
        {
            var browser = site.Admin();
            string answer = AddCredential(browser, new Dictionary<string, string>
            {
                ["type"] = "5", ["name"] = "Core switches", ["login"] = "snmpuser", ["password"] = "short",
                ["authtype"] = "1", ["privacytype"] = "0", ["password2"] = ""
            });
            Assert.Contains("\"Error\":true", answer);
            Assert.Contains("\"Emsg\":\"Password must be at least 8 bytes\"", answer);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysCredentials WHERE credname = 'Core switches'"));
        }

        [Fact]
        public void ImportButtonsFormRefusesAFileWithABadRowAndImportsTwoCredentials()
        {
            var browser = site.Admin();
            const string dialog = Folder + "credentialsactions.aspx?action=loadimportcredentials";
            Assert.Contains("urlJQ(\"" + dialog + "\"", site.Html(browser, Folder + "Default.aspx"));
            string form = site.Html(browser, dialog);
            const string head = "Credential Name,Username,Password,Credential Type,Authentication type (SNMPv3),Privacy type (SNMPv3),Encryption (SNMPv3),SSH Key (SSH Certificate)";
            Assert.Contains(head.Replace(",", ", "), form);
            string answer = site.PostFile(browser, dialog, form, "FileText", "credentials.csv", head + "\r\nImported A,admin,Pw123456,Windows,,,,\r\nImported B,root,Pw123456,Telnet,,,,\r\n");
            Assert.Contains("\"Error\":true", answer);
            Assert.Contains("<br/>3: Invalid credential type.", answer);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysCredentials WHERE credname LIKE 'Imported %'"));
            answer = site.PostFile(browser, dialog, form, "FileText", "credentials.csv", head + "\r\nImported A,admin,Pw123456,Windows,,,,\r\nImported B,root,Pw654321,SSH,,,,\r\n");
            Assert.Contains("\"Error\":false", answer);
            string html = site.Html(browser, Folder + "Default.aspx");
            Assert.Contains("<td width=\"120\" class=\"lock\">Imported A</td>", html);
            Assert.Contains("<td width=\"120\" class=\"lock\">Imported B</td>", html);
        }
    }
}
