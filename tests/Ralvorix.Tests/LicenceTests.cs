using System.Collections.Generic;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The licence page /Configuration/Default.aspx (in ~/configuration/Config.master, GARTATRO.CF.Default), its key
    /// dialogs LicenseSaveKey.aspx and HelpdeskLicensesActions.aspx, and updateConfig.aspx, on the running site.</summary>
    [Collection("site")]
    public class LicenceTests
    {
        readonly Site site;
        public LicenceTests(Site site) { this.site = site; }

        [Fact]
        public void TheFreeVersionRefusesEveryKey()
        {
            var browser = site.Admin();
            string html = site.Html(browser, "/Configuration/Default.aspx");
            Assert.Contains("<b>Free version - up to 100 assets</b>", html);
            Assert.Contains("Doesn't expire", html);

            foreach (string dialog in new[] { "/configuration/LicenseSaveKey.aspx", "/configuration/HelpdeskLicensesActions.aspx?action=addagentlicense" })
            {
                string form = site.Html(browser, dialog);
                Assert.Contains("name=\"licensekey\"", form);
                string answer = site.PostBack(browser, dialog, form, new Dictionary<string, string> { ["licensekey"] = "RVX-1234-5678-ABCD" }).Content.ReadAsStringAsync().Result;
                Assert.Contains("\"Error\":true,\"Emsg\":\"Invalid key.\"", answer);
            }
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysconfig WHERE licensekey = 'RVX-1234-5678-ABCD'"));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblagentlicenses WHERE [key] = 'RVX-1234-5678-ABCD'"));
            Assert.DoesNotContain("RVX-1234", site.Html(browser, "/Configuration/Default.aspx"));
        }

        [Fact]
        public void TheKeyDialogsOpenInPopEditFormWhichPostsTheTypedKeyAndShowsTheRefusal()
        {
            var browser = site.Admin();
            // loaded into the page's own form, the dialog's form was dropped and an empty body posted: popEditForm's dialog keeps it,
            // checks its required key and posts it to the form's action, and the answer's message is shown
            string page = site.Html(browser, "/Configuration/Default.aspx");
            Assert.Contains("popEditForm(url, 'License key', function (data) { var ret = $.parseJSON(data); if (ret.Error) popAlertError(ret.Emsg); else location.reload(); });", page);
            Assert.Contains("$('#addagentlicense, .editagentlicense').click(function () { licensedialog(this.href); return false; });", page);
            Assert.DoesNotContain("$('#licensedialog form')", page);

            foreach (string dialog in new[] { "/configuration/LicenseSaveKey.aspx", "/configuration/HelpdeskLicensesActions.aspx?action=addagentlicense" })
            {
                string form = site.Html(browser, dialog);
                Assert.Matches("<textarea[^>]*name=\"licensekey\"[^>]*class=\"required\"", form);
                string action = System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Match(form, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
                string answer = site.PostBack(browser, "/configuration/" + action, form, new Dictionary<string, string> { ["licensekey"] = "" }).Content.ReadAsStringAsync().Result;
                Assert.Contains("\"Error\":true,\"Emsg\":\"Invalid key.\"", answer); // the empty key too, where the dialog's check is passed by
            }
        }

        [Fact]
        public void AdminTurnsTheUpdateCheckOffAndDeletesAnAgentLicence()
        {
            site.Execute("UPDATE tsysconfig SET UpdateCheck = 1; INSERT INTO htblagentlicenses ([key]) VALUES ('agent-key-16')");
            var browser = site.Admin();
            site.Html(browser, "/configuration/updateConfig.aspx?action=update&value=false&description=Automatically+check+for+updates");
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysconfig WHERE UpdateCheck = 1"));
            Assert.Contains("data-description=\"Automatically check for updates once a week\"  >", site.Html(browser, "/Configuration/Default.aspx"));

            object id = site.Scalar("SELECT licenseid FROM htblagentlicenses WHERE [key] = 'agent-key-16'");
            Assert.Contains("\"Error\":false", site.Html(browser, "/configuration/HelpdeskLicensesActions.aspx?action=deletekey&id=" + id));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblagentlicenses WHERE [key] = 'agent-key-16'"));
        }
    }
}
