using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk's general settings /configuration/HelpdeskSetup/Default.aspx (in ~/configuration/Config.master)
    /// and its actions HelpdeskSetupActions.aspx (GARTATRO.CF.HelpdeskSetupActions), on the running site.</summary>
    [Collection("site")]
    public class HelpdeskSetupTests
    {
        const string Page = "/configuration/HelpdeskSetup/Default.aspx";
        const string Actions = "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx";
        static readonly string[] Days = { "mon", "tue", "wed", "thu", "fri", "sat", "sun" };
        readonly Site site;
        public HelpdeskSetupTests(Site site) { this.site = site; }


        string Show(HttpClient browser)
        {
            var page = site.Get(browser, Page);
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            return page.Content.ReadAsStringAsync().Result;
        }

        string Post(HttpClient browser, string action, Dictionary<string, string> fields) =>
            browser.PostAsync(site.Url(Actions + "?action=" + action), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;

        // the business hours as the page's script posts them (jQuery: hours[business<day>], hours[business<day>2], hours[nowork<day>])
        string SetHours(HttpClient browser, string from, string to, string saturdayOff)
        {
            var fields = new Dictionary<string, string>();
            foreach (var d in Days)
            {
                fields["hours[business" + d + "]"] = from;
                fields["hours[business" + d + "2]"] = to;
                fields["hours[nowork" + d + "]"] = d == "sat" ? saturdayOff : "0";
            }
            return Post(browser, "setbusinesshours", fields);
        }

        [Fact]
        public void AdminSavesASettingAndTheBusinessHoursAndThePageShowsThem()
        {
            var browser = site.Admin();
            string html = Show(browser);
            Assert.Contains("id=\"hdsetup\">General Settings</a>", html); // the configuration menu of Config.master
            Assert.Contains("name=\"businessmon\" value=\"08:00\"", html);
            Assert.Contains("name=\"businessmon2\" value=\"17:00\"", html);

            try
            {
                // a checkbox of htblsetup, as the page posts it
                Assert.Contains("\"Error\":false", Post(browser, "editsetting", new Dictionary<string, string>
                    { ["field"] = "showpriority", ["type"] = "2", ["value"] = "{\"showpriority\":\"off\"}", ["description"] = "Show priority to clients" }));
                Assert.Equal(false, site.Scalar("SELECT showpriority FROM htblsetup"));
                Assert.Contains("name=\"showpriority\" data-description=\"Show priority to clients\"  onclick", Show(browser));

                Assert.Contains("\"Error\":false", SetHours(browser, "09:30", "18:00", "0"));
                Assert.Equal("09:30", string.Format("{0:HH:mm}", site.Scalar("SELECT mon FROM htblbusinesshours"))); // a datetime, as the column is
                Assert.Equal(false, site.Scalar("SELECT satnot FROM htblbusinesshours"));
                html = Show(browser); // from Application["businesshours"], which the action refreshed
                Assert.Contains("name=\"businessfri\" value=\"09:30\"", html);
                Assert.Contains("name=\"businesssat2\" value=\"18:00\"", html);
                Assert.Contains("name=\"noworksat\" />", html);
            }
            finally
            {
                SetHours(browser, "08:00", "17:00", "1");
                Post(browser, "editsetting", new Dictionary<string, string> { ["field"] = "showpriority", ["type"] = "2", ["value"] = "{\"showpriority\":\"on\"}" });
            }
        }

        [Fact]
        public void AnSlaIsAddedThroughItsDialogListedAppliedToATicketAndDeleted()
        {
            var browser = site.Admin();
            Assert.Contains("href=\"HelpdeskSetupActions.aspx?action=addsla\">Add SLA</a>", Show(browser));
            string form = site.Html(browser, Actions + "?action=addsla"); // the dialog: its form and the script that fills what the save reads
            Assert.Contains("name=\"name\" class=\"required\"", form);
            Assert.Contains("$.each({ days1: $('#targethours1').val(), days2: $('#targethours2').val(), selectedslatypes:", form);
            try
            {
                string answer = site.PostBack(browser, Actions + "?action=addsla", form, new Dictionary<string, string> { ["name"] = "Silver", ["hours"] = "0",
                    ["enabled"] = "on", ["targethours1"] = "1", ["hours1"] = "4", ["minutes1"] = "0", ["targethours2"] = "2", ["hours2"] = "0", ["minutes2"] = "0",
                    ["days1"] = "1", ["days2"] = "2", ["selectedslatypes"] = "", ["selectedslapriorities"] = "", ["selectedslasources"] = "",
                    ["selectedslaclients"] = "", ["selectedslacompanies"] = "", ["selectedsladeps"] = "" }).Content.ReadAsStringAsync().Result;
                Assert.Contains("\"Error\":false", answer);
                string html = Show(browser);
                Assert.Contains("<td axis=\"name\">Silver</td>", html);
                Assert.Contains("<td>1 days 4 hours 0 minutes</td><td>2 days 0 hours 0 minutes</td>", html);

                // a ticket's priority altered with Recalculate SLA gets it, which its Alter SLA dialog then shows
                TicketPageStateTests.AsAgent(site, "SLA ticket", (agent, tid, script) =>
                {
                    Assert.Contains("This ticket does not have an SLA.", site.Html(agent, "/helpdesk/HelpdeskActions.aspx?action=changesla&id=" + tid + "&one=1"));
                    agent.PostAsync(site.Url("/helpdesk/HelpdeskActions.aspx?action=changepriorities&tid=" + tid), new FormUrlEncodedContent(new Dictionary<string, string>
                        { ["__VIEWSTATE"] = "", ["recalculatesla"] = "on", ["nowdate"] = "on", ["priority"] = "1", ["Alter"] = "{\"" + tid + "\":\"\"}" })).Wait();
                    Assert.Equal("Silver", site.Scalar("SELECT slaname FROM htblticket WHERE ticketid = " + tid));
                    Assert.DoesNotContain("This ticket does not have an SLA.", site.Html(agent, "/helpdesk/HelpdeskActions.aspx?action=changesla&id=" + tid + "&one=1"));
                });

                Assert.Contains("\"Error\":false", Post(browser, "deletesla&slaid=" + site.Scalar("SELECT slaid FROM htblsla WHERE name = 'Silver'"), new Dictionary<string, string>()));
                Assert.DoesNotContain("Silver", Show(browser));
            }
            finally
            {
                site.Execute("DELETE FROM htblsla");
            }
        }

        [Fact]
        public void BusinessHoursInAWrongFormatAreRefused()
        {
            var browser = site.Admin();
            string answer = SetHours(browser, "25:00", "17:00", "1");
            Assert.Contains("\"Error\":true", answer);
            Assert.Contains("Please enter a correct time format.", answer);
            Assert.Contains("name=\"businessmon\" value=\"08:00\"", Show(browser));
        }
    }
}
