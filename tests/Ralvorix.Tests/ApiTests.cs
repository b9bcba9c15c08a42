using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk API's configuration /configuration/Api/HelpdeskApi.aspx (in ~/configuration/Config.master) with its
    /// actions ApiActions.aspx (GARTATRO.WS.ApiKeys), and the API /api.aspx (GARTATRO.WS.Api), on the running site.</summary>
    [Collection("site")]
    public class ApiTests
    {
        const string Actions = "/configuration/Api/ApiActions.aspx";
        readonly Site site;
        public ApiTests(Site site) { this.site = site; }



        [Fact]
        public void AdminAddsAnApiKeyAndTheFreeVersionsApiRefusesIt()
        {
            var browser = site.Admin();
            // the add dialog, with a new key filled in, posted back as the dialog posts it
            const string add = Actions + "?action=addapikey";
            string form = site.Html(browser, add);
            Assert.Contains("name=\"description\"", form);
            string key = Regex.Match(form, "name=\"apikey\"[^>]*value=\"([0-9a-f-]{36})\"").Groups[1].Value;
            Assert.NotEqual("", key);
            string answer = site.PostBack(browser, add, form, new Dictionary<string, string> { ["description"] = "Monitoring tool", ["apikey"] = key }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            long id = (long)site.Scalar("SELECT keyid FROM tsysApiKeys WHERE [key] = '" + key + "'");
            Assert.Contains("[\"Monitoring tool\",\"" + key + "\",\"" + id + "\"]", answer);
            Assert.Equal("Monitoring tool", site.Scalar("SELECT description FROM tsysApiKeys WHERE keyid = " + id));

            string html = site.Html(browser, "/configuration/Api/HelpdeskApi.aspx");
            Assert.Contains("<div class=\"configbartop\">API keys</div>", html);
            Assert.Contains("<td class=\"lock\">Monitoring tool</td>", html);
            Assert.Contains("<td class=\"lock\" axis=\"key\">" + key + "</td>", html);
            // the free version: the page says so, and the API, called without signing in, refuses even a stored key
            Assert.Contains("only available in the professional version or higher", html);
            long tickets = (long)site.Scalar("SELECT COUNT(*) FROM htblticket");
            var api = site.Get(site.Browser(), "/api.aspx?Action=AddTicket&Key=" + key + "&Subject=Printer&Description=jammed&Username=admin");
            Assert.Equal(HttpStatusCode.OK, api.StatusCode);
            Assert.Equal("{\"Success\": false, \"Message\": \"Only available in professional version or higher.\"}", api.Content.ReadAsStringAsync().Result);
            Assert.Equal(tickets, (long)site.Scalar("SELECT COUNT(*) FROM htblticket"));
            // the delete link's post (keyid alone, as the page's script sends it) deletes the key; a plain GET of it does not
            site.Get(browser, Actions + "?action=deleteapikey&keyid=" + id);
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysApiKeys WHERE keyid = " + id));
            string deleted = browser.PostAsync(site.Url(Actions + "?action=deleteapikey"), new FormUrlEncodedContent(new Dictionary<string, string> { ["keyid"] = id.ToString() })).Result.Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", deleted);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysApiKeys WHERE keyid = " + id));
        }
    }
}
