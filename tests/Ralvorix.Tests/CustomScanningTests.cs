using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The custom scanning /Scanning/CustomScanning/Default.aspx (in ~/Scanning/Scanning.master): the files and registry keys
    /// the scanner collects (tsysFiles, tsysRegistry), added through the dialogs of its actions CustomScanningActions.aspx
    /// (GARTATRO.CF.CustomScanningActions), on the running site.</summary>
    [Collection("site")]
    public class CustomScanningTests
    {
        const string Page = "/Scanning/CustomScanning/Default.aspx";
        const string Actions = "/Scanning/CustomScanning/CustomScanningActions.aspx?action=";
        readonly Site site;
        public CustomScanningTests(Site site) { this.site = site; }




        /// <summary>The add dialog of a registry key, posted back as its form holds it.</summary>
        string AddRegistryKey(HttpClient browser, string rootkey, string regpath, string regvalue, string chksm)
        {
            string form = site.Html(browser, Actions + "frmaddTsysregistry");
            Assert.Contains("<select name=\"Rrootkey\" id=\"Rrootkey\"", form);
            Assert.Contains("name=\"txtRegpath\"", form);
            return site.PostBack(browser, Actions + "frmaddTsysregistry", form, new Dictionary<string, string>
            {
                ["Rrootkey"] = rootkey, ["txtRegpath"] = regpath, ["txtRegvalue"] = regvalue, ["REnabled"] = "on", ["chksm"] = chksm,
            }).Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void AdminAddsAFileScanAndThePageListsTheScans()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysFiles (searchfile, enabled) VALUES ('%windir%\\system32\\lab.dll', 1)");
            site.Execute("INSERT INTO tsysRegistry (rootkey, regpath, regvalue, enabled) VALUES ('HKEY_CURRENT_USER', 'Software\\Lab', 'Edition', 0)");
            string html = site.Html(browser, Page);
            Assert.Contains("<td class=\"required\"  axis=\"Searchfile\">%windir%\\system32\\lab.dll</td>", html);
            Assert.Contains("<option value=\"HKEY_CURRENT_USER\"  selected='selected' >HKEY_CURRENT_USER</option>", html);
            Assert.Contains("<td class=\"required\"  axis=\"RegPath\">Software\\Lab</td>", html);

            string file = "%programfiles%\\Lab\\lab.exe";
            string form = site.Html(browser, Actions + "frmaddTsysfiles");
            Assert.Contains("<input type=\"text\" name=\"txtfilename\" id=\"txtfilename\"", form);
            string answer = site.PostBack(browser, Actions + "frmaddTsysfiles", form, new Dictionary<string, string>
            {
                ["txtfilename"] = file, ["fEnabled"] = "on", ["chksm"] = Site.Checksum(file),
            }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            object id = site.Scalar("SELECT versionid FROM tsysFiles WHERE searchfile = '" + file + "' AND enabled = 1");
            Assert.NotNull(id);
            Assert.Contains("\"" + id + "\"]]", answer);

            html = site.Html(browser, Page);
            Assert.Contains("axis=\"Searchfile\">" + file + "</td>", html);
            Assert.Contains("<td class=\"dummy\" axis=\"VersionID\">" + id + "</td>", html);
        }

        [Fact]
        public void APathOrValueIsEditedInItsCellAsOnTheConfigurationTables()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysFiles (searchfile, enabled) VALUES ('%windir%\\edit\\old.dll', 1)");
            site.Execute("INSERT INTO tsysRegistry (rootkey, regpath, regvalue, enabled) VALUES ('HKEY_LOCAL_MACHINE', 'SOFTWARE\\EditOld', 'Edition', 1)");
            object file = site.Scalar("SELECT versionid FROM tsysFiles WHERE searchfile = '%windir%\\edit\\old.dll'"), key = site.Scalar("SELECT regid FROM tsysRegistry WHERE regpath = 'SOFTWARE\\EditOld'");
            // the page's own script and ConfigTable.js, run as the browser runs them: a cell clicked, a new text typed in its box, the box left
            string script = Regex.Match(site.Html(browser, Page), "<script type=\"text/javascript\">((?:(?!</script>)[\\s\\S])*?function checksum[\\s\\S]*?)</script>").Groups[1].Value;
            var js = CredentialsTests.Script(site, browser, site.Html(browser, "/js/ConfigTable.js.aspx"), script);
            js.Execute("var r = row('editTsysfiles', { Searchfile: '%windir%\\\\edit\\\\old.dll', VersionID: '" + file + "' }); click('td[axis]:not(.lock)', r.d.cells[0]); box.val('%windir%\\\\edit\\\\new.dll'); handlers['blur '].call(box);" +
                "r = row('editTsysregistry', { RegPath: 'SOFTWARE\\\\EditOld', Regvalue: 'Edition', RegID: '" + key + "' }); click('td[axis]:not(.lock)', r.d.cells[0]); box.val('SOFTWARE\\\\EditNew'); handlers['blur '].call(box);");
            string html = site.Html(browser, Page);
            Assert.Contains("axis=\"Searchfile\">%windir%\\edit\\new.dll</td>", html);
            Assert.Contains("axis=\"RegPath\">SOFTWARE\\EditNew</td>", html);
            Assert.Equal("Edition", site.Scalar("SELECT regvalue FROM tsysRegistry WHERE regid = " + key));
        }

        // a jQuery for the page's script and ConfigTable.js run in Jint: $('<div/>').load(url) holds the form served at url (its action, fields and
        // required boxes as jQuery Validate reads them), dialog(o) keeps its buttons; handlers are kept by event and selector, a link's own click ones apart
        const string Dialog = @"
            var window = this, document = {}, handlers = {}, own = [], dialog = null, reloaded = false, location = { reload: function () { reloaded = true; } };
            function Form(html) {
                var form = { action: /<form[^>]*action=""([^""]*)""/.exec(html)[1], fields: [] };
                html.replace(/<(?:input|select)([^>]*)>/g, function (tag, attrs) {
                    var a = function (k) { return (new RegExp(' ' + k + '=""([^""]*)""').exec(attrs) || [])[1]; };
                    form.fields.push({ form: form, name: a('name'), id: a('id') || '', type: a('type'), required: a('class') == 'required', checked: / checked=/.test(attrs), value: a('value') || (a('type') == 'checkbox' ? 'on' : '') });
                });
                return form;
            }
            function Q(a) { this.a = a; this.length = a.length; }
            function $(x) {
                if (typeof x == 'function') return x();
                if (x instanceof Q) return x;
                if (typeof x == 'object') return new Q([x]);
                var input = /^<input[^>]* name=""(\w+)""/.exec(x);
                return new Q(input ? [{ name: input[1], value: '' }] : /^</.test(x) ? [{}] : []);
            }
            Q.prototype = {
                on: function (events, selector, fn) { events.split(' ').forEach(function (e) { handlers[e + ' ' + (fn ? selector : '')] = fn || selector; }); return this; },
                click: function (fn) { own.push(fn); return this; },
                each: function (fn) { this.a.forEach(function (e) { fn.call(e); }); return this; },
                html: function () { return this; },
                load: function (url) { this.a[0].form = Form(site(url, null)); return this; },
                dialog: function (o) { dialog = typeof o == 'object' ? { buttons: o.buttons, box: this } : null; return this; },
                find: function (s) {
                    if (s == 'form') return new Q([this.a[0].form]);
                    var m = /\[(id\$|name)=(\w+)\]/.exec(s);
                    return new Q(this.a[0].fields.filter(function (f) { return m[1] == 'name' ? f.name == m[2] : f.id.slice(-m[2].length) == m[2]; }));
                },
                closest: function () { return new Q([this.a[0].form]); },
                val: function (v) { if (!arguments.length) return this.length ? this.a[0].value : undefined; this.a.forEach(function (e) { e.value = v; }); return this; },
                remove: function () { this.a.forEach(function (e) { e.form.fields.splice(e.form.fields.indexOf(e), 1); }); return this; },
                appendTo: function (q) { var form = q.a[0]; this.a.forEach(function (e) { e.form = form; form.fields.push(e); }); return this; },
                attr: function (k) { return this.a[0][k]; },
                valid: function () { return this.a[0].fields.every(function (f) { return !f.required || f.value; }); },
                triggerHandler: function () {},
                serialize: function () { return this.a[0].fields.filter(function (f) { return f.type != 'checkbox' || f.checked; }).map(function (f) { return encodeURIComponent(f.name) + '=' + encodeURIComponent(f.value); }).join('&'); }
            };
            $.Event = function () { return { isDefaultPrevented: function () { return false; } }; };
            $.post = function (url, data, fn) { var answer = site(url, data); if (fn) fn(answer); return { fail: function () {} }; };
            $.get = function () {}; $.trim = function (s) { return String(s).trim(); }; $.parseJSON = JSON.parse;
            // a click on a link: its own handlers, then (none stopping it) the document's
            function click(link, selector) {
                if (own.some(function (fn) { return fn.call(link, { preventDefault: function () {} }) === false; })) return;
                for (var k in handlers) if (k.indexOf('click ') == 0 && k.indexOf(selector) > -1) handlers[k].call(link, { preventDefault: function () {} });
            }
            // a box filled in as typed: its value, then its input event
            function type(name, value) { var f = dialog.box.a[0].form.fields.filter(function (f) { return f.name == name; })[0]; f.value = value; handlers['input .frmConfigPopup :input'].call(f); }";

        [Fact]
        public void AddRegistryScanOpensItsFormInTheConfigurationDialogWhoseOkSendsIt()
        {
            var browser = site.Admin();
            var js = new Jint.Engine();
            js.SetValue("site", new System.Func<string, string, string>((url, body) =>
            {
                var uri = new System.Uri(new System.Uri(site.Url(Page)), url);
                return (body == null ? browser.GetAsync(uri) : browser.PostAsync(uri, new StringContent(body, System.Text.Encoding.UTF8, "application/x-www-form-urlencoded"))).Result.Content.ReadAsStringAsync().Result;
            }));
            js.Execute(Dialog);
            js.Execute(site.Html(browser, "/js/ConfigTable.js.aspx"));
            js.Execute(Regex.Match(site.Html(browser, Page), "<script type=\"text/javascript\">((?:(?!</script>)[\\s\\S])*?function checksum[\\s\\S]*?)</script>").Groups[1].Value);
            // Add Registry Scan: its form in ConfigTable.js's dialog (popEditForm), filled in as typed; Ok sends it and the page is reloaded
            js.Execute("click({ href: '" + Actions + "frmaddTsysregistry', title: 'Add registry key to scan', rel: 'editTsysregistry' }, 'a.AddForm');");
            Assert.Equal("true", js.Evaluate("dialog != null && typeof dialog.buttons.Ok == 'function'").ToString());
            js.Execute("type('Rrootkey', 'HKEY_CURRENT_USER'); type('txtRegpath', 'SOFTWARE\\\\Dialog'); type('txtRegvalue', 'Build'); dialog.buttons.Ok.call(dialog.box);");
            Assert.Equal("true", js.Evaluate("reloaded && dialog == null").ToString());
            Assert.Equal("HKEY_CURRENT_USER|Build|1", site.Scalar("SELECT rootkey || '|' || regvalue || '|' || enabled FROM tsysRegistry WHERE regpath = 'SOFTWARE\\Dialog'"));
        }

        [Fact]
        public void ARegistryScanWithoutPathOrWithAForgedChecksumIsRefused()
        {
            var browser = site.Admin();
            string answer = AddRegistryKey(browser, "HKEY_LOCAL_MACHINE", "", "Refused", Site.Checksum("Refused"));
            Assert.Contains("\"Error\":true", answer);
            Assert.Contains("\"Emsg\":\"Invalid path selected.\"", answer);
            answer = AddRegistryKey(browser, "HKEY_LOCAL_MACHINE", "SOFTWARE\\Forged", "Refused", Site.Checksum("Other"));
            Assert.Contains("\"AddedRows\":[]", answer);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysRegistry WHERE regvalue = 'Refused'"));

            answer = AddRegistryKey(browser, "HKEY_LOCAL_MACHINE", "SOFTWARE\\Lab", "Build", Site.Checksum("SOFTWARE\\LabBuild"));
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal("HKEY_LOCAL_MACHINE|1", site.Scalar("SELECT rootkey || '|' || enabled FROM tsysRegistry WHERE regpath = 'SOFTWARE\\Lab' AND regvalue = 'Build'"));
        }

        [Fact]
        public void AnAddedRegistryScansReportLinkListsTheAssetsWhereItsValueWasFound()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssets (AssetName, AssetUnique, Assettype) VALUES ('R98-REG', 'R98-REG', -1)");
            site.Execute("INSERT INTO tblRegistry (AssetID, Regkey, Valuename, [Value]) SELECT AssetID, 'HKEY_LOCAL_MACHINE\\SOFTWARE\\R98Added', 'Channel', 'beta' FROM tblAssets WHERE AssetName = 'R98-REG'");
            string answer = AddRegistryKey(browser, "HKEY_LOCAL_MACHINE", "SOFTWARE\\R98Added", "Channel", Site.Checksum("SOFTWARE\\R98AddedChannel"));
            // the answer's row as the page adds it: its Report link names the value as the report reads it (@vn)
            string link = WebUtility.HtmlDecode(Regex.Match(answer.Replace("\\\"", "\"").Replace("\\\\", "\\"), "class=\"registryreport\" href=\"([^\"]*)\"").Groups[1].Value);
            Assert.StartsWith("/Report/report.aspx?det=web50registrysinglekey&", link);
            string rows = ReportTests.LinkRows(site, browser, link);
            Assert.Contains("\"Error\":false,\"Emsg\":\"1\"", rows);
            Assert.Contains(">R98-REG</a>\",\"HKEY_LOCAL_MACHINE\\\\SOFTWARE\\\\R98Added\",\"Channel\",\"beta\"", rows);
        }
    }
}
