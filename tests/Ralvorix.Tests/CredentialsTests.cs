using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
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



        // a jQuery for a page's script run in Jint: El is an element (its attributes, text, value, its row's axis cells and, through closest, its tr and
        // table); $(document).on keeps the handlers, a list made sortable its options; posts, loads (the list in loaded) and questions (answered Ok) go to
        // the site; els holds the page's elements that a script looks up by id
        internal const string JQuery = @"
            function El(d) { this.d = d || {}; }
            function Set(a) { this.a = a; this.length = a.length; }
            Set.prototype = { not: function (x) { return new Set(this.a.filter(function (e) { return e !== x; })); }, each: function (fn) { this.a.forEach(function (e) { fn.call(e); }); } };
            El.prototype = { attr: function (k) { return this.d[k]; }, hasClass: function (c) { return this.d['class'] == c; }, closest: function (s) { return this.d[s]; },
                text: function (t) { return arguments.length ? (this.d.text = t, this) : this.d.text; }, val: function (v) { return arguments.length ? (this.d.val = v, this) : this.d.val; },
                find: function (s) { var axis = /axis='(\w+)'/.exec(s)[1]; return this.d.cells.filter(function (c) { return c.d.axis == axis; })[0]; },
                children: function (s) { return new Set(s == 'td[axis]' ? this.d.cells : []); }, on: function (e, s, fn) { handlers[e + ' ' + (fn ? s : '')] = fn || s; return this; },
                ready: function (fn) { fn(); }, sortable: function (o) { if (o == 'serialize') return this.d.serialized; sortable = o; },
                load: function (url, fn) { loaded = site(url, ''); if (fn) fn(); return this; } };
            ['each', 'delegate', 'click', 'change', 'submit', 'empty', 'appendTo', 'focus'].forEach(function (m) { El.prototype[m] = function () { return this; }; });
            var window = this, document = {}, handlers = {}, els = {}, sortable = null, box = null, loaded = null, location = { reload: function () {} };
            function $(x) { return typeof x == 'function' ? x() : x instanceof El ? x : /^</.test(x) ? box = new El() : els[x] || new El(); }
            $.param = function (o) { return Object.keys(o).map(function (k) { return encodeURIComponent(k) + '=' + encodeURIComponent(o[k]); }).join('&'); };
            $.post = function (url, data, fn) { var answer = site(url, typeof data == 'string' ? data : $.param(data || {})); if (fn) fn(answer); };
            $.extend = Object.assign; $.trim = function (s) { return String(s).trim(); }; $.parseJSON = JSON.parse;
            function popAlertQuestion(url, title, fn) { fn(site(url, '')); }
            function popAlertError(message) { throw message; }
            function row(table, axes) { var r = new El({ cells: [] }); for (var k in axes) r.d.cells.push(new El({ axis: k, text: axes[k], tr: r, table: new El({ id: table }) })); return r; }
            function click(sel, el) { for (var k in handlers) if (k.indexOf(sel) > -1) return handlers[k].call(el); throw 'nothing binds ' + sel; }";

        /// <summary>Scripts run in Jint after that jQuery, their posts sent to the site in this browser's session.</summary>
        internal static Jint.Engine Script(Site site, HttpClient browser, params string[] scripts)
        {
            var js = new Jint.Engine();
            js.SetValue("site", new Func<string, string, string>((url, body) => browser.PostAsync(site.Url(url),
                new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded")).Result.Content.ReadAsStringAsync().Result));
            js.Execute(JQuery);
            foreach (string script in scripts) js.Execute(script);
            return js;
        }

        /// <summary>The credentials page's own script, run as the browser runs it, and two new credentials mapped to mapping (the dialog's type mtype).</summary>
        Jint.Engine MappedTwice(HttpClient browser, string prefix, string mtype, string mapping, out long first, out long second)
        {
            site.Execute("INSERT INTO tsysCredentials (Credname, Username, Credtype, GlobalKey) VALUES ('" + prefix + " A', 'a', 3, 0), ('" + prefix + " B', 'b', 3, 0)");
            first = (long)site.Scalar("SELECT credid FROM tsysCredentials WHERE credname = '" + prefix + " A'");
            second = (long)site.Scalar("SELECT credid FROM tsysCredentials WHERE credname = '" + prefix + " B'");
            const string select = Folder + "SelectCredential.aspx?action=select&type=mapping&new=1";
            site.PostBack(browser, select, site.Html(browser, select), new Dictionary<string, string> { ["selected"] = "[\"" + first + "\",\"" + second + "\"]", ["mtype"] = mtype, ["newID"] = mapping });
            return Page(browser);
        }

        /// <summary>The credentials page's own script, run as the browser runs it.</summary>
        Jint.Engine Page(HttpClient browser)
        {
            string page = site.Html(browser, Folder + "Default.aspx");
            return Script(site, browser, Regex.Match(page, "<script type=\"text/javascript\">((?:(?!</script>)[\\s\\S])*?function urlJQ[\\s\\S]*?)</script>").Groups[1].Value);
        }

        [Fact]
        public void AMappingsDeleteIconDeletesTheMapping()
        {
            var browser = site.Admin();
            var js = MappedTwice(browser, "Delmap", "dom", "DELMAP", out long a, out long b);
            Assert.Contains("<td axis=\"id\" class=\"lock nodisplay\">DELMAP</td>", site.Html(browser, Folder + "CredentialsMappings.aspx"));
            js.Execute("click('a.delMapping', new El({ 'class': 'delMapping', href: '" + Folder + "credentialsactions.aspx?action=delMapping', tr: row('mapcredentials', { id: 'DELMAP', type: 'Workgroup or Domain', DomainName: 'DELMAP' }) }))");
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysDomainCredentials WHERE domainname = 'DELMAP'"));
            Assert.DoesNotContain(">DELMAP<", site.Html(browser, Folder + "CredentialsMappings.aspx"));
        }

        [Fact]
        public void ACredentialsRemoveLinkTakesItOffItsMappingOnly()
        {
            var browser = site.Admin();
            var js = MappedTwice(browser, "Remcred", "ip", "10.0.7.7", out long a, out long b);
            js.Execute("click('a.liDelete', new El({ 'class': 'liDelete', rel: '" + a + "', title: 'Remove credential', tr: row('mapcredentials', { id: '10.0.7.7', type: 'IP Address', DomainName: '10.0.7.7' }) }))");
            Assert.Equal(b.ToString(), site.Scalar("SELECT GROUP_CONCAT(credid) FROM tsysUniqueIPCredentials WHERE ipaddress = '10.0.7.7'").ToString());
            string mappings = site.Html(browser, Folder + "CredentialsMappings.aspx");
            Assert.DoesNotContain("credname" + a + "\"", mappings);
            Assert.Contains("credname" + b + "\"", mappings);
            site.Get(browser, Folder + "credentialsactions.aspx?action=delMapping&type=IP%20Address&DomainName=10.0.7.7");
        }

        [Fact]
        public void ACredentialDraggedAboveAnotherIsTriedFirst()
        {
            var browser = site.Admin();
            var js = MappedTwice(browser, "Prior", "dom", "PRIOR", out long a, out long b);
            string mappings = site.Html(browser, Folder + "CredentialsMappings.aspx");
            Assert.True(mappings.IndexOf("<li id=\"1_" + a + "\"") > 0 && mappings.IndexOf("<li id=\"2_" + b + "\"") > 0);
            // B dragged above A: jQuery UI's serialize of the list's li ids in their new order
            js.Execute("sortable.update.call(new El({ serialized: '2[]=" + b + "&1[]=" + a + "', tr: row('mapcredentials', { id: 'PRIOR', type: 'Workgroup or Domain', DomainName: 'PRIOR' }) }))");
            Assert.Equal(b + "," + a, site.Scalar("SELECT GROUP_CONCAT(credid) FROM (SELECT credid FROM tsysDomainCredentials WHERE domainname = 'PRIOR' ORDER BY priority)").ToString());
            mappings = site.Html(browser, Folder + "CredentialsMappings.aspx");
            Assert.True(mappings.IndexOf("<li id=\"1_" + b + "\"") > 0 && mappings.IndexOf("<li id=\"2_" + a + "\"") > 0);
            site.Get(browser, Folder + "credentialsactions.aspx?action=delMapping&type=Workgroup%20or%20Domain&DomainName=PRIOR");
        }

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
            Assert.Contains("credentialssort: { type: 2, user: 4 }[credentialsField] || 3", page);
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
        public void TheCredentialsHeaderCellsSortTheListAndItsFilterRowFiltersIt()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysCredentials (Credname, Username, Credtype, GlobalKey) VALUES ('Filt A', 'zed', 1, 0), ('Filt B', 'amy', 1, 0), ('Filt C', 'amy', 3, 0)");
            var js = Page(browser);
            Func<string> list = () => js.GetValue("loaded").ToString();
            Func<string, string, bool> before = (x, y) => list().IndexOf(">" + x + "<") > 0 && list().IndexOf(">" + x + "<") < list().IndexOf(">" + y + "<");
            // the filter row: the Windows credentials named filt (the type select's empty choice is no filter)
            js.Execute("els['#credentialstypefilter'] = new El({ val: '1' }); els['#credentialsnamefilter'] = new El({ val: 'filt' }); els['#credentialsloginfilter'] = new El({ val: '' });" +
                "click('#CredentialsTable .filtercol', new El())");
            Assert.True(before("Filt A", "Filt B"));
            Assert.DoesNotContain(">Filt C<", list());
            // the Login header cell: by login, the filter kept; again: the other way
            js.Execute("click('th.credentialssort', new El({ text: 'Login' }))");
            Assert.True(before("Filt B", "Filt A"));
            Assert.DoesNotContain(">Filt C<", list());
            js.Execute("click('th.credentialssort', new El({ text: 'Login' }))");
            Assert.True(before("Filt A", "Filt B"));
            // a name that matches nothing: no row, the box keeps it
            js.Execute("els['#credentialstypefilter'].val(''); els['#credentialsnamefilter'].val('no such name'); click('#CredentialsTable .filtercol', new El())");
            Assert.DoesNotContain("<tr id=", list());
            Assert.Contains("id=\"credentialsnamefilter\" value=\"no such name\"", list());
            site.Execute("DELETE FROM tsysCredentials WHERE credname LIKE 'Filt %'");
        }

        [Fact]
        public void TheMappingsHeaderCellsSortTheListAndItsFilterRowFiltersIt()
        {
            var browser = site.Admin();
            var js = MappedTwice(browser, "Mapfilt", "ip", "10.77.0.1", out long a, out long b);
            const string select = Folder + "SelectCredential.aspx?action=select&type=mapping&new=1";
            foreach (var map in new[] { Tuple.Create("ip", "9.77.0.1"), Tuple.Create("dom", "FILT77") })
                site.PostBack(browser, select, site.Html(browser, select), new Dictionary<string, string> { ["selected"] = "[\"" + a + "\"]", ["mtype"] = map.Item1, ["newID"] = map.Item2 });
            Func<string> list = () => js.GetValue("loaded").ToString();
            Func<string, string, bool> before = (x, y) => list().IndexOf(">" + x + "<") > 0 && list().IndexOf(">" + x + "<") < list().IndexOf(">" + y + "<");
            // the filter row: the IP addresses holding 77
            js.Execute("els['#mappingtypefilter'] = new El({ val: '1' }); els['#mappingtargetfilter'] = new El({ val: '77' }); click('#mapcredentials .filtercol', new El())");
            Assert.True(before("9.77.0.1", "10.77.0.1"));
            Assert.DoesNotContain(">FILT77<", list());
            // the Mapping header cell: the other way, the filter kept
            js.Execute("click('th.mappingssort', new El({ text: 'Mapping' }))");
            Assert.True(before("10.77.0.1", "9.77.0.1"));
            Assert.DoesNotContain(">FILT77<", list());
            // the Mapping type header cell, any type: by type, then the other way
            js.Execute("els['#mappingtypefilter'].val('0'); click('th.mappingssort', new El({ text: 'Mapping type' }))");
            Assert.True(before("10.77.0.1", "FILT77"));
            js.Execute("click('th.mappingssort', new El({ text: 'Mapping type' }))");
            Assert.True(before("FILT77", "10.77.0.1"));
            // a mapping that matches nothing: no row
            js.Execute("els['#mappingtargetfilter'].val('zz77'); click('#mapcredentials .filtercol', new El())");
            Assert.DoesNotContain("axis=\"type\"", list());
            foreach (string m in new[] { "IP%20Address&DomainName=10.77.0.1", "IP%20Address&DomainName=9.77.0.1", "Workgroup%20or%20Domain&DomainName=FILT77" })
                site.Get(browser, Folder + "credentialsactions.aspx?action=delMapping&type=" + m);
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
