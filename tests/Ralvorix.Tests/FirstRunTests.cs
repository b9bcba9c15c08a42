using System.Collections.Generic;
using System.Net;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The first-run wizard of a fresh install: /firstrun.aspx, its form wizard.aspx (GARTATRO.WS.Wizard), on the running site.</summary>
    [Collection("site")]
    public class FirstRunTests
    {
        readonly Site site;
        public FirstRunTests(Site site) { this.site = site; }

        [Fact]
        public void WizardSavesTheScanningSetupAndEndsTheFirstRun()
        {
            site.Execute("UPDATE tsysconfig SET Firstrun = 1");
            try
            {
                var browser = site.Browser();
                Assert.Equal(HttpStatusCode.Found, site.Get(browser, "/login.aspx").StatusCode); // a fresh install logs the admin in at once
                var start = site.Get(browser, "/Default.aspx");
                Assert.EndsWith("/firstrun.aspx", start.Headers.Location.ToString());
                var firstrun = site.Get(browser, "/firstrun.aspx");
                Assert.Equal(HttpStatusCode.OK, firstrun.StatusCode);
                Assert.Contains("js/FirstRun.js.aspx", firstrun.Content.ReadAsStringAsync().Result);

                string form = site.Get(browser, "/wizard.aspx").Content.ReadAsStringAsync().Result;
                Assert.Contains("id=\"frmwizard\"", form);
                var answer = site.PostBack(browser, "/wizard.aspx", form, new Dictionary<string, string>
                {
                    ["IPstart"] = "10.20.30.1", ["IPend"] = "10.20.30.254", ["ScanIP"] = "on", ["ScanDom"] = "on",
                    ["WinUsername"] = @".\scanuser", ["WinPass"] = "secret", ["SNMPcom"] = "private",
                    ["SSHUsername"] = "sshuser", ["SSHPass"] = "secret", ["VMwareUsername"] = "vmuser", ["dateformat"] = "3"
                });
                Assert.Equal(HttpStatusCode.OK, answer.StatusCode);

                Assert.Equal(0, System.Convert.ToInt32(site.Scalar("SELECT Firstrun FROM tsysconfig")));
                Assert.Equal(@".\scanuser", site.Scalar("SELECT username FROM tsysCredentials WHERE globalkey = 1 AND credtype = 1"));
                Assert.Equal("sshuser", site.Scalar("SELECT username FROM tsysCredentials WHERE globalkey = 1 AND credtype = 3"));
                Assert.NotEqual("", site.Scalar("SELECT [password] FROM tsysCredentials WHERE globalkey = 1 AND credtype = 2"));
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysIPScanRanges WHERE ipstart = '10.20.30.1' AND ipend = '10.20.30.254' AND enabled = 1"));
                // Windows scanning (ScanDom) on a machine in no domain: its workgroup is a target, enabled (the wizard's INSERT names no Enabled)
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysASWorkgroups WHERE workgroup = 'WORKGROUP' AND enabled = 1"));
                Assert.Equal("yyyy-MM-dd", site.Scalar("SELECT DateFormat FROM tsysWebUsers WHERE PageID = 1"));

                // the script's next step: the scan progress of the scanning server
                Assert.Contains("\"Scanserver\":\"localhost\"", site.Get(browser, "/firstrunscan.aspx?action=getdata").Content.ReadAsStringAsync().Result);
                Assert.Equal(HttpStatusCode.OK, site.Get(browser, "/Default.aspx").StatusCode); // the next visit is the start page
            }
            finally
            {
                site.Execute("UPDATE tsysconfig SET Firstrun = 0");
                site.Execute("UPDATE tsysWebUsers SET DateFormat = 'MM/dd/yyyy' WHERE PageID = 1");
            }
        }
    }
}
