using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk users configuration /configuration/HelpdeskUsers/Default.aspx (in ~/configuration/Config.master, its list
    /// CurrentUsers.aspx) and its actions HelpdeskUsersActions.aspx (GARTATRO.CF.HelpdeskUsersActions), on the running site.</summary>
    [Collection("site")]
    public class HelpdeskUsersTests
    {
        const string Actions = "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx";
        readonly Site site;
        public HelpdeskUsersTests(Site site) { this.site = site; }


        string Page(HttpClient browser, string path)
        {
            var page = site.Get(browser, path);
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            return page.Content.ReadAsStringAsync().Result;
        }

        string Post(HttpClient browser, string query, Dictionary<string, string> fields) =>
            browser.PostAsync(site.Url(Actions + "?" + query), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;

        long NewUser(string name)
        {
            site.Execute("INSERT INTO htblusers (name, email) VALUES ('" + name + "', '" + name.ToLowerInvariant() + "@example.test')");
            return (long)site.Scalar("SELECT userid FROM htblusers WHERE name = '" + name + "'");
        }

        [Fact]
        public void AdminSeesTheUsersAndEditsOne()
        {
            string name = "Roe" + Guid.NewGuid().ToString("N").Substring(0, 8);
            long id = NewUser(name);
            var browser = site.Admin();
            Assert.Contains("<td axis=\"name\">" + name + "</td>", Page(browser, "/configuration/HelpdeskUsers/Default.aspx"));

            // the edit dialog, and its form posted back as the page posts it
            string query = "action=editclientdata&id=" + id;
            var dialog = site.Get(browser, Actions + "?" + query);
            Assert.Equal(HttpStatusCode.OK, dialog.StatusCode);
            string form = dialog.Content.ReadAsStringAsync().Result;
            Assert.Contains("value=\"" + name + "\"", form);
            var answer = site.PostBack(browser, Actions + "?" + query, form, new Dictionary<string, string> { ["displayname"] = "Jane " + name,
                ["email"] = "jane." + name.ToLowerInvariant() + "@example.test", ["emaillock"] = "on", ["department"] = "IT", ["info"] = "", ["teams"] = "", ["leaders"] = "" });
            string json = answer.Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", json);
            Assert.Equal("Jane " + name, site.Scalar("SELECT name FROM htblusers WHERE userid = " + id));
            Assert.Equal("jane." + name.ToLowerInvariant() + "@example.test", site.Scalar("SELECT email FROM htblusers WHERE userid = " + id));
            Assert.Equal("IT", site.Scalar("SELECT department FROM htblusers WHERE userid = " + id));
            Assert.Contains("<td axis=\"name\">Jane " + name + "</td>", Page(browser, "/configuration/HelpdeskUsers/Default.aspx"));

            // an empty e-mail is refused (no AD account to take it from)
            answer = site.PostBack(browser, Actions + "?" + query, form, new Dictionary<string, string> { ["displayname"] = "Jane " + name, ["email"] = "", ["teams"] = "", ["leaders"] = "" });
            Assert.Contains("\"Error\":true,\"Emsg\":\"E-mail must be filled in.\"", answer.Content.ReadAsStringAsync().Result);
            Assert.Equal("jane." + name.ToLowerInvariant() + "@example.test", site.Scalar("SELECT email FROM htblusers WHERE userid = " + id));
        }

        [Fact]
        public void AdminAddsAUserThroughTheAddUserDialog()
        {
            string name = "Lee" + Guid.NewGuid().ToString("N").Substring(0, 8), email = name.ToLowerInvariant() + "@example.test";
            var browser = site.Admin();
            string form = Page(browser, Actions + "?action=addclient");
            Assert.Contains("name=\"company\"", form);
            var answer = site.PostBack(browser, Actions + "?action=addclient", form, new Dictionary<string, string> { ["name"] = name, ["email"] = email,
                ["company"] = "Acme", ["telephone"] = "555 0100", ["chksm"] = Site.Checksum(name + email) });
            Assert.Contains("\"Error\":false", answer.Content.ReadAsStringAsync().Result);
            Assert.Equal("Acme", site.Scalar("SELECT company FROM htblusers WHERE name = '" + name + "' AND email = '" + email + "' AND telephone = '555 0100'"));
            Assert.Contains("<td axis=\"name\">" + name + "</td>", Page(browser, "/configuration/HelpdeskUsers/Default.aspx"));

            // an e-mail that an AD user's directory entry holds is in use: refused, nobody added
            string ad = "ad" + name.ToLowerInvariant(), adEmail = ad + "@lab.test";
            site.Execute("INSERT INTO htblusers (username, userdomain, name) VALUES ('" + ad + "', 'LAB', '" + ad + "')");
            site.Execute("INSERT INTO tblADusers (username, userdomain, email) VALUES ('" + ad + "', 'LAB', '" + adEmail + "')");
            answer = site.PostBack(browser, Actions + "?action=addclient", Page(browser, Actions + "?action=addclient"), new Dictionary<string, string> { ["name"] = "Dup " + name,
                ["email"] = adEmail, ["chksm"] = Site.Checksum("Dup " + name + adEmail) });
            Assert.Contains("\"Emsg\":\"This email is already in use!\"", answer.Content.ReadAsStringAsync().Result);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblusers WHERE name = 'Dup " + name + "'"));
        }

        [Fact]
        public void AddUsersFieldsRefuseTheSignsThatFailItsPost()
        {
            var browser = site.Admin();
            // a field holding < or > fails the request's validation (500): each field names the check that refuses them first, as the first
            // commit's copy of the form (HelpdeskActions' addclientfrm) does
            string form = Page(browser, Actions + "?action=addclient");
            Assert.Contains("class=\"required nospecialsigns\" id=\"name\"", form);
            Assert.Contains("class=\"required email nospecialsigns\" id=\"email\"", form);
            foreach (string field in new[] { "description", "address", "telephone", "mobile", "fax", "company", "department", "info" })
                Assert.Contains("id=\"" + field + "\" name=\"" + field + "\" class=\"nospecialsigns\"", form);
            Assert.Equal(HttpStatusCode.InternalServerError, site.PostBack(browser, Actions + "?action=addclient", form, new Dictionary<string, string>
                { ["name"] = "Kim Sign", ["email"] = "kim.sign@example.test", ["telephone"] = "<b>555-0101</b>", ["chksm"] = Site.Checksum("Kim Signkim.sign@example.test") }).StatusCode);
        }

        [Fact]
        public void AUsersRequestedEmailIsListedWithItsLinksAndRefused()
        {
            string name = "Ask" + Guid.NewGuid().ToString("N").Substring(0, 8), email = "asked." + name.ToLowerInvariant() + "@example.test";
            long id = NewUser(name);
            site.Execute("INSERT INTO htblemailverification (userid, email) VALUES (" + id + ", '" + email + "')");
            var browser = site.Admin();
            string list = "/configuration/HelpdeskUsers/CurrentUsers.aspx?page=0&name=" + name;
            // the list's row carries the address asked for, which the page's script posts on accept or refuse
            Assert.Contains("<a href=\"#\" class=\"emailrequest\" data-accept=\"0\" data-email=\"" + email + "\">refuse</a>", Page(browser, list));
            Post(browser, "action=deleteemailrequest", new Dictionary<string, string> { ["userid"] = id.ToString(), ["email"] = email });
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblemailverification WHERE userid = " + id));
            Assert.DoesNotContain(email, Page(browser, list));
        }

        [Fact]
        public void PromotingAUserToAgentIsRefusedByTheLicence()
        {
            long id = NewUser("Poe" + Guid.NewGuid().ToString("N").Substring(0, 8));
            var browser = site.Admin();
            try
            {
                // no agent licence: the user becomes an inactive agent, and activating it is refused
                string answer = Post(browser, "action=delagent&toagent=1&id=" + id, new Dictionary<string, string> { ["teams"] = "1", ["leaders"] = "" });
                Assert.Contains("\"Error\":false,\"Emsg\":\"False\"", answer);
                Assert.Equal(false, site.Scalar("SELECT active FROM htblagents WHERE userid = " + id));
                answer = Post(browser, "action=agentactivity&active=1&id=" + id, new Dictionary<string, string> { ["__EVENTTARGET"] = "" });
                Assert.Contains("\"Error\":true,\"Emsg\":\"You do not have enough licenses to activate another agent.\"", answer);
                Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblagents WHERE active = 1"));
            }
            finally
            {
                Post(browser, "action=delagent&id=" + id, new Dictionary<string, string>()); // back to a user, in the agents' cache too
                site.Execute("DELETE FROM htblagentconfig WHERE agentid IN (SELECT agentid FROM htblagents WHERE userid = " + id + ")");
                site.Execute("DELETE FROM htblagentteam WHERE agentid IN (SELECT agentid FROM htblagents WHERE userid = " + id + ")");
                site.Execute("DELETE FROM htblagents WHERE userid = " + id);
            }
        }

        /// <summary>A picture of one colour chosen in Add User's upload frame, posted as the frame posts it; its bytes.</summary>
        byte[] ChoosePicture(HttpClient browser, Color colour)
        {
            byte[] chosen;
            using (var picture = new Bitmap(120, 160))
            using (var file = new MemoryStream())
            {
                using (var g = Graphics.FromImage(picture)) g.Clear(colour);
                picture.Save(file, ImageFormat.Png);
                chosen = file.ToArray();
            }
            var form = new MultipartFormDataContent { { new StringContent(""), "__VIEWSTATE" }, { new ByteArrayContent(chosen), "FileText", "photo.png" } };
            Assert.Contains("window.parent.closeIframex('1')", browser.PostAsync(site.Url(Actions + "?action=uploadhduserimage"), form).Result.Content.ReadAsStringAsync().Result);
            return chosen;
        }

        [Fact]
        public void AnAgentSeesThePictureChosenInAddUserBeforeTheUserIsSaved()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser); // the picture's upload and preview are an agent's
            try
            {
                // the dialog's frame posts its form with the file; the page then shows ?action=tempuserpic, the picture cut to 100 x 100
                Assert.Contains("name=\"FileText\"", Page(browser, Actions + "?action=uploadhduserimage"));
                ChoosePicture(browser, Color.Green);
                var preview = site.Get(browser, Actions + "?action=tempuserpic");
                Assert.Equal(HttpStatusCode.OK, preview.StatusCode);
                using (var shown = new Bitmap(preview.Content.ReadAsStreamAsync().Result))
                {
                    Assert.Equal(new Size(100, 100), shown.Size);
                    Color middle = shown.GetPixel(50, 50);
                    Assert.True(middle.G > 100 && middle.R < 40 && middle.B < 40, middle.ToString());
                }
            }
            finally
            {
                TicketTransferTests.Unmake(site);
            }
        }

        [Fact]
        public void AUserAddedWithoutChoosingAPictureHasNoneAndOneChosenInItsDialogIsKept()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser); // the picture's upload is an agent's
            try
            {
                var random = new Random();
                long Add(string form)
                {
                    string name = "Pic" + Guid.NewGuid().ToString("N").Substring(0, 8), email = name.ToLowerInvariant() + "@example.test";
                    var answer = site.PostBack(browser, Actions + "?action=addclient", form, new Dictionary<string, string> { ["name"] = name, ["email"] = email, ["chksm"] = Site.Checksum(name + email) });
                    Assert.Contains("\"Error\":false", answer.Content.ReadAsStringAsync().Result);
                    return (long)site.Scalar("SELECT userid FROM htblusers WHERE name = '" + name + "'");
                }
                byte[] Picture(long id)
                {
                    var picture = site.Get(browser, "/helpdesk/pictures/" + id + ".jpg");
                    return picture.StatusCode == HttpStatusCode.OK ? picture.Content.ReadAsByteArrayAsync().Result : null;
                }
                // a picture chosen in Add User, the dialog then cancelled: the next Add User's dialog drops it, and the user saved has none
                Page(browser, Actions + "?action=addclient");
                byte[] cancelled = ChoosePicture(browser, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                Assert.NotEqual(cancelled, Picture(Add(Page(browser, Actions + "?action=addclient"))));
                // one chosen in the dialog is the user's
                string dialog = Page(browser, Actions + "?action=addclient");
                byte[] chosen = ChoosePicture(browser, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                Assert.Equal(chosen, Picture(Add(dialog)));
            }
            finally
            {
                TicketTransferTests.Unmake(site);
            }
        }

        // jQuery as far as the page's head script calls it: a selector's element keeps its attributes (nodes[selector]), a plain object
        // stands for the element a handler gets (its row in row), a field named in a selector keeps its value in fields, which serialize
        // sends; handlers are kept by event and selector, the dialogs' callbacks and buttons kept, the posts sent to the site
        const string JQuery = @"var handlers = {}, nodes = {}, fields = { page: '0', sort: '0', order: 'asc', name: '' }, alerts = [], asked = [], loads = [], dialogs = [], buttons = null, chosen = null, document = { addEventListener: function () {} };
function node(n) {
    var p = new Proxy(function () {}, { get: function (t, k) {
        if (k === 'length') return 1;
        if (k === '__node') return n;
        if (k === '0') return { files: chosen ? [chosen] : [] };
        if (k === 'on') return function (e, s, f) { handlers[e + ' ' + s] = f; return p; };
        if (k === 'click') return function (f) { handlers['click ' + n.sel] = f; return p; };
        if (k === 'ready') return function (f) { f(); return p; };
        if (k === 'closest') return function () { return node(n.row || n); };
        if (k === 'find') return function (s) { return node(n[s] || {}); };
        if (k === 'attr') return function (a, v) { if (v === undefined) return n[a]; n[a] = v; return p; };
        if (k === 'val') return function (v) { if (v === undefined) return n.field ? fields[n.field] : n.value; if (n.field) fields[n.field] = String(v); else n.value = v; return p; };
        if (k === 'text') return function (v) { if (v === undefined) return n.text || ''; n.text = v; return p; };
        if (k === 'html') return function (v) { return v === undefined ? n.text || '' : p; };
        if (k === 'serialize') return function () { return Object.keys(fields).map(function (f) { return f + '=' + encodeURIComponent(fields[f]); }).join('&'); };
        if (k === 'load') return function (url) { loads.push(url); return p; };
        if (k === 'dialog') return function (o) { if (o && o.buttons) buttons = o.buttons; return p; };
        return function () { return p; };
    } });
    return p;
}
var $ = function (s) {
    if (typeof s === 'function') return s();
    if (s && s.__node) return s;
    if (typeof s !== 'string') return node(s || {});
    var field = /\[name=(\w+)\]$/.exec(s);
    return node(nodes[s] = nodes[s] || { sel: s, field: field && field[1] });
};
$.post = function (url, data, cb) { var a = post(url, data ? Object.keys(data).map(function (k) { return k + '=' + encodeURIComponent(data[k]); }).join('&') : ''); if (cb) cb(a); };
$.ajax = function (o) { o.success(postFile(o.url, o.data.parts[0][0], o.data.parts[0][1].name, o.data.parts[0][1].content)); };
$.map = function (a, f) { return a.map(function (x, i) { return f(x, i); }); };
function FormData() { this.parts = []; } FormData.prototype.append = function (n, f) { this.parts.push([n, f]); };
function File(a, name) { this.name = name; this.content = ''; }
function popAlertError(m) { alerts.push(m); }
function popAlertQuestion(url, title, cb) { asked.push(title); $.post(url, null, cb); }
function StandardDialog(url, title, cb) { dialogs.push({ url: url, done: cb }); return node({}); }
";

        /// <summary>Helpdesk users' head script (its dialogs, the users list's controls), run in Jint for the browser's session: its posts go to
        /// the site (a path as the page's own, relative to the page's folder), a file as the browser sends a FormData's.</summary>
        Jint.Engine PageScript(HttpClient browser)
        {
            var js = new Jint.Engine();
            Func<string, string> url = u => site.Url(u.StartsWith("/") ? u : "/configuration/HelpdeskUsers/" + u);
            js.SetValue("post", new Func<string, string, string>((u, body) => browser.PostAsync(url(u),
                new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded")).Result.Content.ReadAsStringAsync().Result));
            js.SetValue("postFile", new Func<string, string, string, string, string>((u, field, name, content) => browser.PostAsync(url(u),
                new MultipartFormDataContent { { new ByteArrayContent(Encoding.UTF8.GetBytes(content)), field, name } }).Result.Content.ReadAsStringAsync().Result));
            js.Execute(JQuery);
            string page = Page(browser, "/configuration/HelpdeskUsers/Default.aspx");
            js.Execute(Regex.Match(page, "<script type=\"text/javascript\">((?:(?!</script>)[\\s\\S])*?function RefreshUsers[\\s\\S]*?)</script>").Groups[1].Value);
            js.Execute("nodes['#importcsvfrm'] = { 'data-url': '" + Regex.Match(page, "id=\"importcsvfrm\" data-url=\"([^\"]*)\"").Groups[1].Value + "' };");
            return js;
        }

        /// <summary>A row's handler of the list run on the user's row (the element's fields given), as its click or change calls it.</summary>
        static void Fire(Jint.Engine js, string handler, long userid, string element = "{}", string name = "") =>
            js.Execute("var e = " + element + "; e.row = { 'data-userid': '" + userid + "', 'td[axis=name]': { text: '" + name + "' } };" +
                "handlers['" + handler + "'].call(e, { preventDefault: function () {} });");

        static string Alerts(Jint.Engine js) => js.Evaluate("alerts.join('|')").ToString();

        /// <summary>The list as the script last loaded it (its url), as the browser loads it.</summary>
        string Loaded(HttpClient browser, Jint.Engine js) => Page(browser, js.Evaluate("loads[loads.length - 1]").ToString());

        [Fact]
        public void AnAgentsActiveBoxIsPostedTheLicenceRefusingASecondActiveAgent()
        {
            long id = NewUser("Act" + Guid.NewGuid().ToString("N").Substring(0, 8));
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                Post(browser, "action=delagent&toagent=1&id=" + id, new Dictionary<string, string> { ["teams"] = "1", ["leaders"] = "" }); // an inactive agent: no licence
                Assert.Contains("<input type=\"checkbox\" class=\"agentactive\" title=\"Active\" />", Page(browser, "/configuration/HelpdeskUsers/CurrentUsers.aspx?page=0&name=" + site.Scalar("SELECT name FROM htblusers WHERE userid = " + id)));
                var js = PageScript(browser);
                // its box ticked: the free licence's one agent is the admin, the refusal shown and the list drawn again (the box unticked)
                Fire(js, "change input.agentactive", id, "{ checked: true }");
                Assert.Equal("You do not have enough licenses to activate another agent.", Alerts(js));
                Assert.Equal(false, site.Scalar("SELECT active FROM htblagents WHERE userid = " + id));
                Assert.Contains("<input type=\"checkbox\" class=\"agentactive\" title=\"Active\" checked=\"checked\" />", Loaded(browser, js)); // the admin's
                // the admin's box unticked: no longer active
                Fire(js, "change input.agentactive", 1, "{ checked: false }");
                Assert.Equal(false, site.Scalar("SELECT active FROM htblagents WHERE userid = 1"));
                Assert.Equal("You do not have enough licenses to activate another agent.", Alerts(js));
            }
            finally
            {
                TicketTransferTests.Unmake(site);
                site.Execute("DELETE FROM htblusers WHERE userid = " + id);
            }
        }

        [Fact]
        public void AUsersRoleIsChangedFromItsRow()
        {
            string name = "Rol" + Guid.NewGuid().ToString("N").Substring(0, 8);
            long id = NewUser(name);
            var browser = site.Admin();
            Assert.Contains("<select class=\"userrole\" name=\"permissionselect\"><option value=\"0\">None</option><option value=\"1\">Administrator</option>",
                Page(browser, "/configuration/HelpdeskUsers/CurrentUsers.aspx?page=0&name=" + name));
            var js = PageScript(browser);
            js.Execute("fields.name = '" + name + "';"); // the list as the name typed above it filters it
            Fire(js, "change select.userrole", id, "{ value: '1' }");
            Assert.Equal("1", site.Scalar("SELECT roleid FROM htblusers WHERE userid = " + id).ToString());
            Assert.Contains("<option value=\"1\" selected=\"selected\">Administrator</option>", Loaded(browser, js));
            Fire(js, "change select.userrole", id, "{ value: '0' }");
            Assert.Equal(DBNull.Value, site.Scalar("SELECT roleid FROM htblusers WHERE userid = " + id));
            Assert.Equal("", Alerts(js));
        }

        [Fact]
        public void AnAgentIsMadeAUserOnceItsTicketsAreTransferredToAnotherAgent()
        {
            string name = "Mu" + Guid.NewGuid().ToString("N").Substring(0, 8);
            long id = NewUser(name), tid = 0;
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                Post(browser, "action=delagent&toagent=1&id=" + id, new Dictionary<string, string> { ["teams"] = "1", ["leaders"] = "" });
                long agent = (long)site.Scalar("SELECT agentid FROM htblagents WHERE userid = " + id);
                tid = TicketPageStateTests.NewTicket(site, name);
                site.Execute("UPDATE htblticket SET agentid = " + agent + " WHERE ticketid = " + tid);
                var js = PageScript(browser);
                js.Execute("fields.name = '" + name + "';"); // the list as the name typed above it filters it
                // Make user, asked first: refused while the agent has a ticket
                Fire(js, "click a.makeuser", id, "{}", name);
                Assert.Equal("Make " + name + " a user", js.Evaluate("asked[0]").ToString());
                Assert.Equal("This agent still has some tickets.", Alerts(js));
                // the admin's Transfer from agent: its dialog lists the agent, whose ticket its Ok hands over to the admin
                Fire(js, "click a.transferfromagent", 1, "{ title: 'Transfer from agent' }");
                string path = "/configuration/HelpdeskUsers/" + js.Evaluate("dialogs[0].url"), form = Page(browser, path);
                Assert.Contains("<option value=\"" + agent + "\">", form);
                string answer = site.PostBack(browser, path, form, new Dictionary<string, string> { ["agentselect"] = agent.ToString() }).Content.ReadAsStringAsync().Result;
                js.SetValue("answer", answer);
                js.Execute("dialogs[0].done(answer);");
                Assert.Equal("1", site.Scalar("SELECT a.userid FROM htblticket t JOIN htblagents a ON a.agentid = t.agentid WHERE t.ticketid = " + tid).ToString());
                Fire(js, "click a.makeuser", id, "{}", name);
                Assert.Equal("This agent still has some tickets.", Alerts(js));
                Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblagents WHERE userid = " + id));
                Assert.Contains("<a href=\"#\" class=\"makeagent\">Make agent</a>", Loaded(browser, js));
            }
            finally
            {
                foreach (string table in new[] { "htblnotes", "htblhistory", "htblticketteam", "htblticket" })
                    site.Execute("DELETE FROM " + table + " WHERE ticketid = " + tid);
                TicketTransferTests.Unmake(site);
                site.Execute("DELETE FROM htblusers WHERE userid = " + id);
            }
        }

        [Fact]
        public void AUserIsDeletedFromItsRowUnlessItHasTickets()
        {
            string name = "Del" + Guid.NewGuid().ToString("N").Substring(0, 8);
            long id = NewUser(name), tid = TicketPageStateTests.NewTicket(site, name);
            site.Execute("UPDATE htblticket SET fromuserid = " + id + " WHERE ticketid = " + tid);
            var browser = site.Admin();
            try
            {
                var js = PageScript(browser);
                js.Execute("fields.name = '" + name + "';"); // the list as the name typed above it filters it
                Fire(js, "click a.deluser", id, "{}", name);
                Assert.Equal("Delete user " + name, js.Evaluate("asked[0]").ToString());
                Assert.Equal("Transfer this user's data to a different user first.", Alerts(js));
                site.Execute("UPDATE htblticket SET fromuserid = 1 WHERE ticketid = " + tid);
                Fire(js, "click a.deluser", id, "{}", name);
                Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblusers WHERE userid = " + id));
                Assert.DoesNotContain("<tr data-userid=\"" + id + "\">", Loaded(browser, js));
            }
            finally
            {
                foreach (string table in new[] { "htblnotes", "htblhistory", "htblticketteam", "htblticket" })
                    site.Execute("DELETE FROM " + table + " WHERE ticketid = " + tid);
                site.Execute("DELETE FROM htblusers WHERE userid = " + id);
            }
        }

        [Fact]
        public void UsersAreImportedFromACsvFileAndAnotherFileIsRefused()
        {
            string name = "Csv" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var browser = site.Admin();
            try
            {
                var js = PageScript(browser);
                js.Execute("fields.name = '" + name + "';"); // the list as the name typed above it filters it
                js.Execute("handlers['click #importcsvlink'].call({ title: 'Import from CSV' }, { preventDefault: function () {} });");
                js.Execute("chosen = { name: 'users.txt', content: 'Name' }; buttons.Import.call({});");
                Assert.Equal("Only file extension .csv allowed.", Alerts(js));
                js.Execute("chosen = { name: 'users.csv', content: 'Name,Email,Picture,Description,Address,Telephone,Mobile,Fax,Company,Department,Info\\n" + name + "," + name + "@example.test,,,,555-0101,,,Acme,IT,\\n' }; buttons.Import.call({});");
                Assert.Equal("Only file extension .csv allowed.", Alerts(js));
                Assert.Equal("Acme", site.Scalar("SELECT company FROM htblusers WHERE name = '" + name + "' AND telephone = '555-0101'"));
                Assert.Contains("<td axis=\"name\">" + name + "</td>", Loaded(browser, js));
            }
            finally { site.Execute("DELETE FROM htblusers WHERE name = '" + name + "'"); }
        }

        [Fact]
        public void TheListIsPagedSortedAndFiltered()
        {
            string name = "Pg" + Guid.NewGuid().ToString("N").Substring(0, 8);
            site.Execute("WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 100) INSERT INTO htblusers (name, email) SELECT '" + name + " ' || substr('00' || i, -3), '" + name + "' || i || '@example.test' FROM n");
            var browser = site.Admin();
            try
            {
                var js = PageScript(browser);
                // the name typed above the list: its first page of 100, and a link to the second
                js.Execute("fields.name = '" + name + "';");
                js.Execute("handlers['change #usersfilter :input, #tblusers tr.filter :input'].call({});");
                string list = Loaded(browser, js);
                Assert.Equal(100, Regex.Matches(list, "<td axis=\"name\">" + name).Count);
                Assert.Contains("<a href=\"#\" class=\"userspage\" data-page=\"1\">2</a>", list);
                js.Execute("handlers['click a.userspage'].call({ 'data-page': '1' }, { preventDefault: function () {} });");
                Assert.Contains("<td axis=\"name\">" + name + " 100</td>", Loaded(browser, js));
                // sorted by name, then again the other way: the last first, back on the first page
                js.Execute("handlers['click a.sortusers'].call({ 'data-sort': '2' }, { preventDefault: function () {} });");
                js.Execute("handlers['click a.sortusers'].call({ 'data-sort': '2' }, { preventDefault: function () {} });");
                Assert.StartsWith("<td axis=\"name\">" + name + " 100</td>", Regex.Match(Loaded(browser, js), "<td axis=\"name\">.*").Value);
                // the list's own filter row: an e-mail
                js.Execute("fields.email = '" + name + "7@'; handlers['change #usersfilter :input, #tblusers tr.filter :input'].call({});");
                Assert.Single(Regex.Matches(Loaded(browser, js), "<td axis=\"name\">"));
            }
            finally { site.Execute("DELETE FROM htblusers WHERE name LIKE '" + name + "%'"); }
        }
    }
}
