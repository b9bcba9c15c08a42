using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The site as start.sh runs it, on a fresh database, for all tests of the run.</summary>
    public sealed class Site : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly int Port = int.Parse(Environment.GetEnvironmentVariable("RALVORIX_TEST_PORT") ?? "8093");
        public string Database => Path.Combine(Root, "out", "SQLDATA", "ralvorix.sdf");

        public Site()
        {
            Run("stop");
            if (File.Exists(Database)) File.Delete(Database);
            Run("start");
            // the first request starts the application (Application_Start fills the caches)
            for (int i = 0; i < 120; i++)
            {
                try { using (var c = new HttpClient { Timeout = TimeSpan.FromSeconds(60) }) { c.GetAsync(Url("/login.aspx")).Wait(); return; } }
                catch { Thread.Sleep(1000); }
            }
            throw new Exception("the site did not answer on port " + Port);
        }

        public string Url(string path) => "http://127.0.0.1:" + Port + path;

        /// <summary>A browser: its own cookies (session), redirects not followed so that each answer can be checked.</summary>
        public HttpClient Browser()
        {
            var browser = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { Timeout = TimeSpan.FromSeconds(120) };
            lock (browsers) browsers.Add(browser);
            return browser;
        }

        readonly List<HttpClient> browsers = new List<HttpClient>();

        /// <summary>Logs each browser's session out (UserActions.aspx?action=logout): a session's thread (Global.RefreshSessionVars) refreshes
        /// its user's helpdesk cache each minute and, for an agent, saves the session's tabs as the user's, until the session ends.</summary>
        public void EndSessions()
        {
            lock (browsers)
            {
                foreach (var browser in browsers) browser.GetAsync(Url("/UserActions.aspx?action=logout")).Wait();
                browsers.Clear();
            }
        }

        public HttpResponseMessage Get(HttpClient browser, string path) => browser.GetAsync(Url(path)).Result;

        /// <summary>Posts a Web Forms page back: its hidden fields as served, plus the given fields.</summary>
        public HttpResponseMessage PostBack(HttpClient browser, string path, string page, Dictionary<string, string> fields)
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(page, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                var name = Regex.Match(m.Value, "name=\"([^\"]*)\"");
                var value = Regex.Match(m.Value, "value=\"([^\"]*)\"");
                if (name.Success) form[name.Groups[1].Value] = WebUtility.HtmlDecode(value.Success ? value.Groups[1].Value : "");
            }
            foreach (var f in fields) form[f.Key] = f.Value;
            return browser.PostAsync(Url(path), new FormUrlEncodedContent(form)).Result;
        }

        /// <summary>Posts a dialog's file form (served at formPath) as its upload frame gets it: its hidden fields and the file, to its action.</summary>
        public string PostFile(HttpClient browser, string formPath, string form, string field, string fileName, string content)
        {
            var data = new MultipartFormDataContent();
            foreach (Match m in Regex.Matches(form, "<input[^>]*type=\"hidden\"[^>]*name=\"([^\"]*)\"[^>]*value=\"([^\"]*)\""))
                data.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
            data.Add(new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(content)), field, fileName);
            string action = WebUtility.HtmlDecode(Regex.Match(form, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            return browser.PostAsync(new Uri(new Uri(Url(formPath)), action), data).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>A browser in which the built-in admin has logged in (the first run done).</summary>
        public HttpClient Admin()
        {
            Execute("UPDATE tsysconfig SET Firstrun = 0");
            var browser = Browser();
            string login = Get(browser, "/login.aspx").Content.ReadAsStringAsync().Result;
            var answer = PostBack(browser, "/login.aspx", login, new Dictionary<string, string> { ["NameTextBox"] = "", ["defaultuser"] = "Built-in Admin" });
            Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
            return browser;
        }

        /// <summary>A browser in which an account of this machine (stubs/WindowsLogon/accounts.txt) has signed in at login.aspx.</summary>
        public HttpClient SignIn(string name, string password)
        {
            Execute("UPDATE tsysconfig SET Firstrun = 0");
            var browser = Browser();
            string login = Get(browser, "/login.aspx").Content.ReadAsStringAsync().Result;
            var answer = PostBack(browser, "/login.aspx", login, new Dictionary<string, string> { ["NameTextBox"] = name, ["PasswordTextBox"] = password, ["LoginButton"] = "Login" });
            Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
            return browser;
        }

        /// <summary>A page that must answer 200, as text.</summary>
        public string Html(HttpClient browser, string path)
        {
            var page = Get(browser, path);
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            return page.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The checksum a page's script sends beside a dialog's fields (General.ValidChecksum checks it).</summary>
        public static string Checksum(string value)
        {
            string digits = "";
            foreach (char c in value) digits += ((int)c).ToString(System.Globalization.CultureInfo.InvariantCulture);
            string sum = (double.Parse(digits, System.Globalization.CultureInfo.InvariantCulture) / 15).ToString("R", System.Globalization.CultureInfo.InvariantCulture).Replace(".", "");
            return sum.Length > 10 ? sum.Substring(0, 10) : sum;
        }

        public object Scalar(string sql)
        {
            using (var con = new SqliteConnection("Data Source=" + Database))
            {
                con.Open();
                using (var cmd = new SqliteCommand(sql, con)) return cmd.ExecuteScalar();
            }
        }

        public void Execute(string sql)
        {
            using (var con = new SqliteConnection("Data Source=" + Database))
            {
                con.Open();
                using (var cmd = new SqliteCommand(sql, con)) cmd.ExecuteNonQuery();
            }
        }

        public void Dispose() => Run("stop");

        void Run(string verb)
        {
            var p = Process.Start(new ProcessStartInfo("bash", "start.sh " + verb)
            {
                WorkingDirectory = Root,
                UseShellExecute = false,
                Environment = { ["RALVORIX_PORT"] = Port.ToString() }
            });
            p.WaitForExit();
        }

        static string FindRoot()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Ralvorix.csproj"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }
}
