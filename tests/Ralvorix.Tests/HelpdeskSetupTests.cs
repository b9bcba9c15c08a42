using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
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

        // a dialog's form (GET ?action=<action>) posted back with the given fields
        string Add(HttpClient browser, string action, Dictionary<string, string> fields) =>
            site.PostBack(browser, Actions + "?action=" + action, site.Html(browser, Actions + "?action=" + action), fields).Content.ReadAsStringAsync().Result;

        // the option selected in a row's select (its class, e.g. an SLA's slahour1)
        static string Selected(string html, string attributes) =>
            Regex.Match(html, "<select " + Regex.Escape(attributes) + ">(?:(?!</select>).)*?<option value=\"([^\"]*)\" selected").Groups[1].Value;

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
                string sla = site.Scalar("SELECT slaid FROM htblsla WHERE name = 'Silver'").ToString();
                Assert.Equal("4", Selected(html, "data-id=\"" + sla + "\" class=\"slahour1\""));
                Assert.Equal("2", Selected(html, "data-id=\"" + sla + "\" class=\"sladay2\""));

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
        public void AnSlasTargetsAndUsersOpenFilledFromItsRowAndAreChanged()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO htblusers (name, email, username, userdomain) VALUES ('Sla User', 'sla@example.test', 'slauser', 'CORP')");
            try
            {
                // the Add SLA dialog's Add user: the user picker of New ticket, whose users are found by the page's search (getclients)
                Assert.Contains("StandardDialog('/helpdesk/HelpdeskActions.aspx?action=selectclient', 'Select user'", site.Html(browser, Actions + "?action=addsla"));
                Assert.Contains("\"sla@example.test\"", browser.PostAsync(site.Url("/helpdesk/HelpdeskActions.aspx?action=getclients"),
                    new FormUrlEncodedContent(new Dictionary<string, string> { ["s"] = "sla user", ["page"] = "1", ["length"] = "15" })).Result.Content.ReadAsStringAsync().Result);
                string user = site.Scalar("SELECT userid FROM htblusers WHERE name = 'Sla User'").ToString();
                Assert.Contains("\"Error\":false", Add(browser, "addsla", new Dictionary<string, string> { ["name"] = "Gold", ["hours"] = "0", ["enabled"] = "on",
                    ["hours1"] = "1", ["minutes1"] = "0", ["hours2"] = "0", ["minutes2"] = "0", ["days1"] = "1", ["days2"] = "2", ["selectedslatypes"] = "",
                    ["selectedslapriorities"] = "", ["selectedslasources"] = "", ["selectedslaclients"] = user, ["selectedslacompanies"] = "", ["selectedsladeps"] = "" }));
                string sla = site.Scalar("SELECT slaid FROM htblsla WHERE name = 'Gold'").ToString();
                Assert.Contains("<a href=\"#\" data-id=\"" + sla + "\" class=\"slatargets btn\">", Show(browser)); // its row's Show targets

                // its targets changed as the targets' form posts them, and opened filled
                var id = new Dictionary<string, string> { ["id"] = sla };
                Assert.Contains("\"Error\":false", Post(browser, "editslaprios", new Dictionary<string, string>(id) { ["prios"] = "3" }));
                Assert.Contains("\"Error\":false", Post(browser, "editslasources", new Dictionary<string, string>(id) { ["srcs"] = "2" }));
                Assert.Contains("\"Error\":false", Post(browser, "editslacompanies", new Dictionary<string, string>(id) { ["teller"] = "2", ["companies[1]"] = "Contoso", ["companies[2]"] = "Fabrikam" }));
                Assert.Contains("\"Error\":false", Post(browser, "editsladeps", new Dictionary<string, string>(id) { ["teller"] = "1", ["deps[1]"] = "Sales" }));
                Assert.Contains("\"Error\":false", Post(browser, "delslaclient", new Dictionary<string, string>(id) { ["uid"] = user }));
                Assert.Contains("\"Error\":false", Post(browser, "addslaclient", new Dictionary<string, string>(id) { ["uid"] = "1" }));
                string targets = site.Html(browser, Actions + "?action=getslatargets&id=" + sla);
                Assert.Contains("<input type=\"checkbox\" id=\"allslatypes" + sla + "\" checked=\"checked\"/>", targets);
                Assert.Contains("class=\"slaprio\" data-id=\"3\" checked=\"checked\"/>", targets);
                Assert.Contains("class=\"slasource\" data-id=\"2\" checked=\"checked\"/>", targets);
                Assert.Contains("class=\"required slacompany\" value=\"Fabrikam\"/>", targets);
                Assert.Contains("class=\"required sladepartment\" value=\"Sales\"/>", targets);
                Assert.Contains("<tr data-id=\"1\">", targets);
                Assert.DoesNotContain("Sla User", targets);
                // the page's script posts what the form's controls hold
                string page = Show(browser);
                Assert.Contains("slatype: [\"editslatypes\", \"types\"], slaprio: [\"editslaprios\", \"prios\"], slasource: [\"editslasources\", \"srcs\"]", page);
                Assert.Contains("$.post(actions + \"?action=addslaclient\", { id: form.data(\"slaid\"), uid: r[0] }, saved);", page);
            }
            finally
            {
                foreach (string table in new[] { "htblsla", "htblslausers", "htblslapriorities", "htblslasource", "htblslacompanies", "htblsladepartments" })
                    site.Execute("DELETE FROM " + table);
                site.Execute("DELETE FROM htblusers WHERE name = 'Sla User'");
            }
        }

        [Fact]
        public void AnSlasTimesAndOrderAreChangedInItsRowAndKept()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO htblsla (name, hours, initial, resolved, sortorder, enabled) VALUES ('First', 0, '1900-01-01 04:00:00', '1900-01-02 00:00:00', 1, 1), " +
                "('Second', 0, '1900-01-01 04:00:00', '1900-01-02 00:00:00', 2, 1)");
            try
            {
                string first = site.Scalar("SELECT slaid FROM htblsla WHERE name = 'First'").ToString(), second = site.Scalar("SELECT slaid FROM htblsla WHERE name = 'Second'").ToString();
                Assert.Contains("<a href=\"#\" class=\"down\" title=\"Down\">", Show(browser));
                Assert.Contains("\"Error\":false", Post(browser, "editslatimes", new Dictionary<string, string> { ["id"] = first, ["day1"] = "0", ["hour1"] = "2",
                    ["minute1"] = "30", ["day2"] = "3", ["hour2"] = "0", ["minute2"] = "0" }));
                string refused = Post(browser, "editslatimes", new Dictionary<string, string> { ["id"] = second, ["day1"] = "5", ["hour1"] = "0",
                    ["minute1"] = "0", ["day2"] = "1", ["hour2"] = "0", ["minute2"] = "0" }); // the initial response past the resolve: the times as they were
                Assert.Contains("\"AddedRows\":[[\"0\",\"4\",\"0\",\"1\",\"0\",\"0\"]]", refused);
                Assert.Contains("The initial response time needs to be smaller than the resolve time.", refused);
                Assert.Contains("\"Error\":false", Post(browser, "slasort", new Dictionary<string, string> { ["ids"] = second + "," + first }));

                string html = Show(browser);
                Assert.Equal("2", Selected(html, "data-id=\"" + first + "\" class=\"slahour1\""));
                Assert.Equal("30", Selected(html, "data-id=\"" + first + "\" class=\"slaminute1\""));
                Assert.Equal("3", Selected(html, "data-id=\"" + first + "\" class=\"sladay2\""));
                Assert.Equal("0", Selected(html, "data-id=\"" + second + "\" class=\"sladay1\""));
                Assert.True(html.IndexOf("<td axis=\"name\">Second</td>") < html.IndexOf("<td axis=\"name\">First</td>"));
            }
            finally
            {
                site.Execute("DELETE FROM htblsla");
            }
        }

        [Fact]
        public void AnEventTypeIsAddedRenamedAndOfferedInTheCalendarsEventDialog()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                browser = site.Admin();
                Assert.Contains("href=\"HelpdeskSetupActions.aspx?action=addscheduletype\">Add event type</a>", Show(browser));
                Assert.Contains("<input type=\"hidden\" id=\"chksm\" name=\"chksm\"/>", site.Html(browser, Actions + "?action=addscheduletype"));
                Assert.Contains("\"Error\":false", Add(browser, "addscheduletype", new Dictionary<string, string> { ["name"] = "Maintenance", ["color"] = "#aa3300", ["chksm"] = Site.Checksum("Maintenance") }));
                string type = site.Scalar("SELECT typeid FROM htblscheduletypes WHERE name = 'Maintenance'").ToString();
                Assert.Contains("\"Error\":false", Post(browser, "tblscheduletypes", new Dictionary<string, string> { ["typeid"] = type, ["value"] = "Maintenance window" }));
                string html = Show(browser);
                Assert.Contains("<td axis=\"name\">Maintenance window</td><td class=\"dummy\" axis=\"typeid\" style=\"display: none;\">" + type + "</td>", html);
                Assert.Contains("data-id=\"" + type + "\" class=\"schedulecolor stylish\" style=\"background-color: #aa3300;", html);
                Assert.Contains("<option value=\"" + type + "\">Maintenance window</option>", site.Html(browser, "/Calendar/CalendarActions.aspx?action=scheduleinfo"));

                Assert.Contains("\"Error\":false", Post(browser, "deletescheduletype&typeid=" + type + "&name=Maintenance%20window", new Dictionary<string, string>()));
                Assert.DoesNotContain("Maintenance window", Show(browser));
            }
            finally
            {
                site.Execute("DELETE FROM htblscheduletypes WHERE typeid > 1");
                TicketTransferTests.Unmake(site);
            }
        }

        [Fact]
        public void ExclusionsAreAddedThroughTheirDialogsListedAndDeleted()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO htblusers (name) VALUES ('Excluded Agent'); INSERT INTO htblagents (userid, active) SELECT MAX(userid), 1 FROM htblusers");
            try
            {
                string agent = site.Scalar("SELECT agentid FROM htblagents WHERE userid = (SELECT userid FROM htblusers WHERE name = 'Excluded Agent')").ToString();
                Assert.Contains("<dd data-aid=\"" + agent + "\">", site.Html(browser, Actions + "?action=addagentexclusion"));
                Assert.Contains("\"Error\":false", Add(browser, "addagentexclusion", new Dictionary<string, string> { ["agentid"] = agent, ["agentname"] = "Excluded Agent" }));
                Assert.Contains("<input type=\"hidden\" id=\"itemid\" name=\"itemid\"/>", site.Html(browser, Actions + "?action=addexclusion")); // the item picked, which the save reads
                Assert.Contains("\"Error\":false", Add(browser, "addexclusion", new Dictionary<string, string> { ["selectedtype"] = "5", ["itemid"] = "3", ["itemname"] = "High" }));
                string html = Show(browser);
                Assert.Contains("<tr><td>Excluded Agent</td><td class=\"dummy\" axis=\"exclusionid\"", html);
                Assert.Contains("<tr><td>Ticket priority</td><td>High</td><td class=\"dummy\" axis=\"exclusionid\"", html);

                foreach (var id in new[] { "1", "5" })
                    Assert.Contains("\"Error\":false", Post(browser, "deleteexclusion&exclusionid=" + site.Scalar("SELECT assignexclusionid FROM htblassignexclusions WHERE type = " + id), new Dictionary<string, string>()));
                html = Show(browser);
                Assert.DoesNotContain("Excluded Agent", html);
                Assert.DoesNotContain("<td>Ticket priority</td>", html);
            }
            finally
            {
                site.Execute("DELETE FROM htblassignexclusions; DELETE FROM htblagents WHERE userid = (SELECT userid FROM htblusers WHERE name = 'Excluded Agent'); DELETE FROM htblusers WHERE name = 'Excluded Agent'");
            }
        }

        [Fact]
        public void ADeadlineIsAddedEditedInItsRowAndDeleted()
        {
            var browser = site.Admin();
            try
            {
                string form = site.Html(browser, Actions + "?action=adddeadline");
                Assert.Contains("<input type=\"text\" id=\"time\" name=\"time\" class=\"required digits\"", form);
                Assert.Matches("<img id=\"previmg\" alt=\"\" src=\"/helpdesk/icons/\\w+\\.png\"", form); // the folder's placeholder icons
                Assert.Contains("\"Error\":false", Add(browser, "adddeadline", new Dictionary<string, string> { ["description"] = "Due soon", ["time"] = "2", ["deadlinetype"] = "60", ["image"] = "orange.png" }));
                string deadline = site.Scalar("SELECT deadlineid FROM htbldeadlines WHERE description = 'Due soon'").ToString();
                Assert.Equal("120", site.Scalar("SELECT [time] FROM htbldeadlines").ToString()); // minutes
                Assert.Contains("<td axis=\"time\">2</td>", Show(browser)); // in its unit, hours
                // the time edited in place (in its unit), then its unit
                Assert.Contains("\"Error\":false", Post(browser, "tbldeadlines", new Dictionary<string, string> { ["deadlineid"] = deadline, ["description"] = "Due soon", ["value"] = "3" }));
                Assert.Contains("\"Error\":false", Post(browser, "tbldeadlines", new Dictionary<string, string> { ["deadlineid"] = deadline, ["time"] = "3", ["value"] = "Due soon today" })); // the description, with the row's time
                Assert.Equal("Due soon today|180", site.Scalar("SELECT description || '|' || [time] FROM htbldeadlines"));
                Assert.Contains("\"Error\":false", Post(browser, "SELECTtbldeadlines", new Dictionary<string, string> { ["deadlineid"] = deadline, ["time"] = "3", ["deadlinetype"] = "1440" }));
                string html = Show(browser);
                Assert.Contains("<td axis=\"time\">3</td>", html);
                Assert.Equal("1440", Selected(html, "name=\"deadlinetype\" title=\"deadlinetype\""));

                Assert.Contains("\"Error\":false", Post(browser, "deletedeadline&deadlineid=" + deadline, new Dictionary<string, string>()));
                Assert.DoesNotContain("Due soon", Show(browser));
            }
            finally
            {
                site.Execute("DELETE FROM htbldeadlines");
            }
        }

        [Fact]
        public void RelationsShownToUsersAreAddedListedAndHidden()
        {
            var browser = site.Admin();
            try
            {
                Assert.Contains("<li data-id=\"3\">", site.Html(browser, Actions + "?action=addshownrelations"));
                Assert.Contains("\"Error\":false", Add(browser, "addshownrelations", new Dictionary<string, string> { ["showthese"] = "1;3" }));
                string html = Show(browser);
                Assert.Contains("<td>Connected to</td><td class=\"dummy\" axis=\"relationtypeid\" style=\"display: none;\">1</td>", html);
                Assert.Contains("<td>Used by</td>", html);
                Assert.Contains("\"Error\":false", Post(browser, "deletedisplayrelation&relationtypeid=3", new Dictionary<string, string>()));
                Assert.DoesNotContain("<td>Used by</td>", Show(browser));
                Assert.Contains("\"Error\":false", Post(browser, "hideallrelations", new Dictionary<string, string>()));
                Assert.DoesNotContain("<td>Connected to</td>", Show(browser));
            }
            finally
            {
                site.Execute("DELETE FROM htblshownclientrelations");
            }
        }

        // a setting of General as the page's saveSetting posts it (editsetting: a box's type 2, the others' 1); its answer
        string Setting(HttpClient browser, string field, string value) =>
            Post(browser, "editsetting", new Dictionary<string, string> { ["field"] = field, ["type"] = value == "on" || value == "off" ? "2" : "1",
                ["value"] = "{\"" + field + "\":\"" + value + "\"}", ["description"] = field });

        [Fact]
        public void GeneralDrawsTheOtherSettingsAndSavesEachThroughEditsetting()
        {
            var browser = site.Admin();
            string html = Show(browser);
            Assert.Contains("<input type=\"checkbox\" id=\"shortcuts\" name=\"shortcuts\" data-description=\"Enable keyboard shortcuts\" checked='checked'", html);
            Assert.Contains("<input type=\"number\" id=\"pasteventsdeletion\" name=\"pasteventsdeletion\" data-description=\"Delete past events after x days (-1: never)\" onchange=\"saveSetting(this)\" required=\"required\" value=\"180\"/>", html);
            Assert.Contains("<option value=\"0\" selected=\"selected\">Ticket description</option>", html);
            try
            {
                // a box; the hover's list (editsetting's own branch); a number; allowkblinks (in htblsetup, where the ticket reads it); the folder's password (encrypted)
                foreach (var s in new[] { "shortcuts=off", "ticketshover=2", "pasteventsdeletion=30", "allowkblinks=off", "attfolderpass=S3cret" })
                    Assert.Contains("\"Error\":false", Setting(browser, s.Split('=')[0], s.Split('=')[1]));
                html = Show(browser);
                Assert.Contains("data-description=\"Enable keyboard shortcuts\"  onclick", html);
                Assert.Contains("<option value=\"2\" selected=\"selected\">Last internal note</option>", html);
                Assert.Contains("onchange=\"saveSetting(this)\" required=\"required\" value=\"30\"/>", html);
                Assert.Contains("data-description=\"Allow knowledgebase links in notes\"  onclick", html);
                Assert.Contains("name=\"attfolderpass\" data-description=\"Attachments folder password\" onchange=\"saveSetting(this)\" value=\"*****\"/>", html);
                Assert.NotEqual("S3cret", site.Scalar("SELECT attfolderpass FROM htblsetup"));
            }
            finally
            {
                foreach (var s in new[] { "shortcuts=on", "ticketshover=0", "pasteventsdeletion=180", "allowkblinks=on", "attfolderpass=" })
                    Setting(browser, s.Split('=')[0], s.Split('=')[1]);
            }
        }

        // New ticket's form sent as its script sends it (its hidden fields) with a subject, the type and a description; the new ticket's agent
        string NewTicketsAgent(HttpClient browser)
        {
            var form = new MultipartFormDataContent { { new StringContent("Auto assign"), "tsubject" }, { new StringContent("1"), "ttype" }, { new StringContent("It blinks."), "tdescription" } };
            foreach (Match m in Regex.Matches(site.Html(browser, "/helpdesk/NewTicket.aspx"), "<input type=\"hidden\"[^>]* name=\"([^\"]*)\"(?: value=\"([^\"]*)\")?"))
                form.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
            string id = Regex.Match(browser.PostAsync(site.Url("/helpdesk/HelpdeskActions.aspx?action=savenewticket"), form).Result.Content.ReadAsStringAsync().Result, "\"Error\":false,\"Emsg\":\"(\\d+)\"").Groups[1].Value;
            return site.Scalar("SELECT agentid FROM htblticket WHERE ticketid = " + id).ToString();
        }

        [Fact]
        public void AutoAssignGivesANewTicketItsTypesAgentSkippingAnExclusion()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            string agent = site.Scalar("SELECT agentid FROM htblagents WHERE userid = 1").ToString();
            site.Execute("UPDATE htbltickettypes SET agentid = " + agent); // General's agent, as Ticket content sets it
            try
            {
                browser = site.Admin();
                Assert.Contains("<option value=\"1\" selected=\"selected\">Manual</option><option value=\"2\">Default agent</option>", Show(browser));
                Assert.Contains("\"Error\":false", Setting(browser, "autoassign", "on"));
                Assert.Contains("\"Error\":false", Setting(browser, "assigntype", "2"));
                Assert.Equal(agent, NewTicketsAgent(browser));
                Assert.Contains("\"Error\":false", Add(browser, "addexclusion", new Dictionary<string, string> { ["selectedtype"] = "3", ["itemid"] = "1", ["itemname"] = "General" }));
                Assert.Equal("", NewTicketsAgent(browser));
            }
            finally
            {
                Setting(browser, "autoassign", "off");
                Setting(browser, "assigntype", "1");
                site.Execute("DELETE FROM htblassignexclusions; UPDATE htbltickettypes SET agentid = NULL; DELETE FROM htblticket WHERE subject = 'Auto assign'");
                TicketTransferTests.Unmake(site);
            }
        }

        [Fact]
        public void AnEventTypesAgentIsAvailableAndDefaultReadBackAfterAReload()
        {
            var browser = site.Admin();
            Assert.Contains("\"Error\":false", Add(browser, "addscheduletype", new Dictionary<string, string> { ["name"] = "Visit", ["color"] = "#aa3300", ["chksm"] = Site.Checksum("Visit") }));
            string type = site.Scalar("SELECT typeid FROM htblscheduletypes WHERE name = 'Visit'").ToString();
            try
            {
                Post(browser, "CHKtblscheduletypes", new Dictionary<string, string> { ["typeid"] = "1", ["agentavailable"] = "1" }); // Appointment's box
                Assert.Matches(new Regex("<td axis=\"name\">Appointment</td>(?:(?!</tr>).)*title=\"agentavailable\" checked='checked'", RegexOptions.Singleline), Show(browser));
                Assert.Contains("\"Error\":false", Post(browser, "setscheduletypedefault", new Dictionary<string, string> { ["id"] = type }));
                string html = Show(browser);
                Assert.Contains("title=\"default\" rel=\"" + type + "\" checked='checked'/>", html);
                Assert.Contains("title=\"default\" rel=\"1\" />", html); // Appointment is no longer the default
            }
            finally
            {
                Post(browser, "CHKtblscheduletypes", new Dictionary<string, string> { ["typeid"] = "1", ["agentavailable"] = "0" });
                Post(browser, "setscheduletypedefault", new Dictionary<string, string> { ["id"] = "1" });
                Post(browser, "deletescheduletype&typeid=" + type + "&name=Visit", new Dictionary<string, string>());
            }
        }

        [Fact]
        public void TheCalendarsNewEventDialogPreselectsTheDefaultEventType()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            browser = site.Admin();
            Assert.Contains("\"Error\":false", Add(browser, "addscheduletype", new Dictionary<string, string> { ["name"] = "Visit", ["color"] = "#aa3300", ["chksm"] = Site.Checksum("Visit") }));
            string type = site.Scalar("SELECT typeid FROM htblscheduletypes WHERE name = 'Visit'").ToString();
            try
            {
                Assert.Contains("<option value=\"1\" selected=\"selected\">Appointment</option>", site.Html(browser, "/Calendar/CalendarActions.aspx?action=scheduleinfo"));
                Post(browser, "setscheduletypedefault", new Dictionary<string, string> { ["id"] = type });
                Assert.Contains("<option value=\"" + type + "\" selected=\"selected\">Visit</option>", site.Html(browser, "/Calendar/CalendarActions.aspx?action=scheduleinfo"));
            }
            finally
            {
                Post(browser, "setscheduletypedefault", new Dictionary<string, string> { ["id"] = "1" });
                Post(browser, "deletescheduletype&typeid=" + type + "&name=Visit", new Dictionary<string, string>());
                TicketTransferTests.Unmake(site);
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
