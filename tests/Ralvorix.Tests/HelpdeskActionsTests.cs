using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk's actions page /helpdesk/HelpdeskActions.aspx (ASP.helpdesk_helpdeskactions_aspx on
    /// GARTATRO.WS.HelpdeskActions): the dialog forms its actions draw and the saves they post back, on the running site, as
    /// the built-in admin made an agent by the helpdesk's first run, on a ticket made on the new ticket page.</summary>
    [Collection("site")]
    public class HelpdeskActionsTests
    {
        const string Actions = "/helpdesk/HelpdeskActions.aspx?action=";
        readonly Site site;
        public HelpdeskActionsTests(Site site) { this.site = site; }


        /// <summary>Runs a test with the admin an agent (HelpdeskActions2.aspx?action=hdfirstrun, no mail account) and a new
        /// ticket of a new user; leaves the helpdesk without agents, as a fresh install has it.</summary>
        void AsAgent(Action<HttpClient, string, long> test)
        {
            var browser = site.Admin();
            long filters = (long)site.Scalar("SELECT COUNT(*) FROM htblcustomticketfilters WHERE userid = 1");
            try
            {
                var first = new MultipartFormDataContent { { new StringContent(""), "__VIEWSTATE" }, { new StringContent("x"), "dsend" } };
                Assert.Contains("\"Error\":false", browser.PostAsync(site.Url("/helpdesk/HelpdeskActions2.aspx?action=hdfirstrun"), first).Result.Content.ReadAsStringAsync().Result);

                string name = "Kim" + Guid.NewGuid().ToString("N").Substring(0, 8);
                site.Execute("INSERT INTO htblusers (name, email) VALUES ('" + name + "', '" + name + "@example.test')");
                long user = (long)site.Scalar("SELECT userid FROM htblusers WHERE name = '" + name + "'");
                string form = site.Html(browser, "/helpdesk/NewTicket.aspx");
                var answer = site.PostBack(browser, Actions + "savenewticket", form, new Dictionary<string, string> { ["tsubject"] = "Printer on fire",
                    ["ttype"] = "1", ["tpriority"] = "3", ["sourceselect"] = "1", ["tdescription"] = "It smokes" });
                string ticket = Regex.Match(answer.Content.ReadAsStringAsync().Result, "\"Error\":false,\"Emsg\":\"(\\d+)\"").Groups[1].Value;
                Assert.NotEqual("", ticket);
                site.Execute("UPDATE htblticket SET fromuserid = " + user + " WHERE ticketid = " + ticket); // the new user's ticket (type General asks no user)
                test(browser, ticket, user);
            }
            finally
            {
                site.Execute("DELETE FROM htblagentteam");
                site.Execute("DELETE FROM htblagentconfig");
                site.Execute("DELETE FROM htblagents");
                if (filters == 0) site.Execute("DELETE FROM htblcustomticketfilters WHERE userid = 1");
                site.Execute("UPDATE htblsetup SET firstrun = 1");
            }
        }

        [Fact]
        public void EachDialogAnswersWithItsForm()
        {
            AsAgent((browser, t, user) =>
            {
                string note = site.Scalar("SELECT noteid FROM htblnotes WHERE notetype = 3 AND ticketid = " + t).ToString();
                string filter = site.Scalar("SELECT MIN(filterid) FROM htblcustomticketfilters WHERE userid = 1").ToString(); // the agent's tabs
                // the action, its form and a field of it that the action's save reads (or the script looks up)
                var dialogs = new[]
                {
                    new[] { "assigntickets&me=1&id=" + t, "frmAssignTicket", "name=\"subscr2\"" },
                    new[] { "changetypes&tid=" + t, "frmchangetypes", "&nbsp;General" },
                    new[] { "changepriorities&tid=" + t, "frmchangepriorities", ">Medium<" },
                    new[] { "renamefiler&fid=" + filter, "frmrenamefilter", "name=\"" },
                    new[] { "addasset&tid=" + t + "&cid=" + user, "addassetfrm", "id=\"allpossibleassets\"" },
                    new[] { "savefrmticket&id=" + t, "edittickfrm", "name=\"deletedCustomFields\"" },
                    new[] { "selectknowledge&new=1", "selectknowledgefrm", "name=\"kbid\"" },
                    new[] { "editnote&id=" + note, "editnotefrm", ">It smokes</textarea>" },
                    new[] { "edittickclient&tid=" + t, "frmedittickclient", "name=\"delimg\"" },
                    new[] { "editdescriptionhistory&id=" + t, "editnotehistoryfrm", "not been altered" },
                    new[] { "changesla&id=" + t + "&one=1", "changeslafrm", "missingsla" },
                    new[] { "customsla&id=" + t + "&one=1", "customslafrm", "name=\"nowdate\"" },
                    new[] { "getticketcustfields&tid=" + t, "customfieldselect", "name=\"fieldid\"" },
                    new[] { "duplicateticket&id=" + t, "duplicateticketfrm", "name=\"clientforcopydata\" value=\"" + user + "\"" },
                    new[] { "addfromoutside&id=" + t, "addfromoutsidefrm", "name=\"cctoadd\"" },
                    new[] { "addassetnewticket&cid=" + user, "addassetnewticketfrm", "id=\"allpossibleassets\"" },
                    new[] { "selectclient&tid=" + t + "&single=1", "selectclientfrm", "id=\"selectthclient\"" },
                    new[] { "removeccclient&tid=" + t, "removeccclientfrm", "<form" },
                    new[] { "selectsubscriber&id=" + t, "frmSelectSubscriber", "name=\"subscr\"" },
                    new[] { "submitemail", "submitemailfrm", "name=\"language\"" },
                    new[] { "selecttemplate&new=1&clientid=" + user, "selecttemplatefrm", "name=\"clientid\"" },
                    new[] { "changefooter", "changefooterfrm", "name=\"footertext\"" },
                    new[] { "addsubscription&type=1&id=" + t, "frmAddSubscription", "name=\"agentid\"" },
                    new[] { "addcustomfollowup&id=" + t, "frmAddCustomFollowup", "<form" },
                    new[] { "addnewtemplate", "addtemplatefrm", "name=\"inlineattachments\"" },
                    new[] { "addccclient&tid=" + t, "selectclientfrm", "name=\"clientid\"" },
                    new[] { "addclient", "addclientfrm", "name=\"email\"" },
                    new[] { "changeteams&tid=" + t, "frmChangeteams", "name=\"teamid\"" },
                    new[] { "editdescription&id=" + t, "frmEditDescription", "value=\"Printer on fire\"" },
                    new[] { "editsubjecthistory&id=" + t, "editsubjecthistoryfrm", "not been altered" },
                    new[] { "settimeworked&id=" + t + "&nid=" + note, "settimeworkedfrm", "name=\"days\"" },
                    new[] { "selectcustomfields&current=124", "selectcustomfieldsfrm", "name=\"selectedcustomfields\" value=\"124\"" },
                };
                foreach (var d in dialogs)
                {
                    string html = site.Html(browser, Actions + d[0]);
                    Assert.True(html.Contains("id=\"" + d[1] + "\"") && html.Contains(d[2]), d[0] + ": " + html);
                    Assert.Single(Regex.Matches(html, "<form")); // only the action's form
                }
                // a ticket without a team: its edit form offers the teams all the same
                site.Execute("DELETE FROM htblticketteam WHERE ticketid = " + t);
                Assert.Contains("<select id=\"team\" name=\"team\"", site.Html(browser, Actions + "savefrmticket&id=" + t));
                // an agent with a picture of his own: the subscriber picker shows it by his user name and domain
                site.Execute("UPDATE htblusers SET img = 'admin.jpg' WHERE userid = 1");
                var subscribers = site.Get(browser, Actions + "selectsubscriber&id=" + t).Content.ReadAsStringAsync().Result;
                site.Execute("UPDATE htblusers SET img = '' WHERE userid = 1");
                Assert.Contains("Thumbnail.aspx?user=Unauthenticated&domain=..&amp;size=25", subscribers);
            });
        }

        [Fact]
        public void DialogsSaveWhatTheyPost()
        {
            AsAgent((browser, t, user) =>
            {
                string note = site.Scalar("SELECT noteid FROM htblnotes WHERE notetype = 3 AND ticketid = " + t).ToString();
                string Save(string action, Dictionary<string, string> fields)
                {
                    var answer = site.PostBack(browser, Actions + action, site.Html(browser, Actions + action), fields);
                    Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
                    return answer.Content.ReadAsStringAsync().Result;
                }

                // a note's text, its former text kept for the note's history dialog
                Assert.Contains("\"Error\":false", Save("editnote&id=" + note, new Dictionary<string, string> { ["text"] = "It burns" }));
                Assert.Equal("It burns", site.Scalar("SELECT note FROM htblnotes WHERE noteid = " + note));
                Assert.Contains("It smokes", site.Html(browser, Actions + "editnotehistory&id=" + note));

                // the time worked on a note
                Assert.Contains("\"Error\":false", Save("settimeworked&id=" + t + "&nid=" + note, new Dictionary<string, string> { ["days"] = "0", ["hours"] = "1", ["minutes"] = "30" }));
                Assert.Equal(90L, site.Scalar("SELECT CAST(timeworked AS int) FROM htblnotes WHERE noteid = " + note));

                // the ticket's user (its e-mail locked against scanning), and an empty e-mail refused (no AD account to take it from)
                string json = Save("edittickclient&tid=" + t, new Dictionary<string, string> { ["displayname"] = "Kim Doe", ["email"] = "kim.doe@example.test", ["emaillock"] = "on", ["telephone"] = "555" });
                Assert.Contains("\"Error\":false", json);
                Assert.Equal("Kim Doe|kim.doe@example.test|555", site.Scalar("SELECT name || '|' || email || '|' || telephone FROM htblusers WHERE userid = " + user));
                json = Save("edittickclient&tid=" + t, new Dictionary<string, string> { ["displayname"] = "Kim Doe", ["email"] = "" });
                Assert.Contains("\"Error\":true,\"Emsg\":\"E-mail must be filled in.\"", json);
                Assert.Equal("kim.doe@example.test", site.Scalar("SELECT email FROM htblusers WHERE userid = " + user));

                // the ticket assigned to the agent himself (the form holds his id), its priority changed in its edit form, a custom SLA
                string ids = "{\"" + t + "\":\"" + t + "\"}";
                Assert.Contains("\"Error\":false", Save("assigntickets&me=1&id=" + t, new Dictionary<string, string> { ["Assign"] = ids }));
                Assert.Equal(site.Scalar("SELECT agentid FROM htblagents WHERE userid = 1").ToString(), site.Scalar("SELECT agentid FROM htblticket WHERE ticketid = " + t).ToString());
                Assert.Contains("\"Error\":false", Save("savefrmticket&id=" + t, new Dictionary<string, string> { ["ttype"] = "1", ["state"] = "2", ["priority"] = "1", ["team"] = "1" }));
                Assert.Equal("1", site.Scalar("SELECT priority FROM htblticket WHERE ticketid = " + t).ToString());
                Assert.Contains("\"Error\":false", Save("customsla&id=" + t + "&one=1", new Dictionary<string, string> { ["slaname"] = "Rush", ["hours"] = "0", ["sladay1"] = "0",
                    ["slahour1"] = "4", ["slaminute1"] = "0", ["sladay2"] = "1", ["slahour2"] = "0", ["slaminute2"] = "0", ["nowdate"] = "on", ["Ok"] = ids }));
                Assert.Equal("Rush", site.Scalar("SELECT slaname FROM htblticket WHERE ticketid = " + t));
                // in business hours (Monday 8 to 17) from the ticket's date, Monday 9:00: an hour's initial response is due at 10:00 that day
                site.Execute("UPDATE htblticket SET date = '2024-01-08 09:00:00' WHERE ticketid = " + t);
                Assert.Contains("\"Error\":false", Save("customsla&id=" + t + "&one=1", new Dictionary<string, string> { ["slaname"] = "Office", ["hours"] = "1", ["sladay1"] = "0",
                    ["slahour1"] = "1", ["slaminute1"] = "0", ["sladay2"] = "1", ["slahour2"] = "0", ["slaminute2"] = "0", ["Ok"] = ids }));
                Assert.Equal("2024-01-08 10:00", site.Scalar("SELECT strftime('%Y-%m-%d %H:%M', slainitial) FROM htblticket WHERE ticketid = " + t));

                // the ticket's type altered to one that no team is linked to, with Adjust agent team ticked: altered, its team kept
                site.Execute("DELETE FROM htbltickettypeteams WHERE tickettypeid = 1");
                try { Assert.Contains("\"Error\":false", Save("changetypes&tid=" + t, new Dictionary<string, string> { ["typeid"] = "1", ["adjustteam"] = "on", ["Alter"] = ids })); }
                finally { site.Execute("INSERT INTO htbltickettypeteams (tickettypeid, teamid) VALUES (1, 1)"); }
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblticketteam WHERE ticketid = " + t));

                // a template, then its edit dialog
                string name = "Reboot " + t;
                Assert.Contains("\"Error\":false", Save("addnewtemplate", new Dictionary<string, string> { ["name"] = name, ["text"] = "Please reboot.", ["category"] = "1" }));
                string template = site.Scalar("SELECT templateid FROM htbltemplates WHERE name = '" + name + "'").ToString();
                Assert.Contains(">Please reboot.</textarea>", site.Html(browser, Actions + "edittemplate&id=" + template));
                // its deletion takes its files, not those of a template whose id ends in its own (11 for 1)
                string files = System.IO.Path.Combine(Site.Root, "out", "site", "helpdesk", "templatefiles");
                System.IO.Directory.CreateDirectory(files);
                System.IO.File.WriteAllText(System.IO.Path.Combine(files, template + "_a.txt"), "a");
                System.IO.File.WriteAllText(System.IO.Path.Combine(files, "1" + template + "_b.txt"), "b");
                browser.PostAsync(site.Url(Actions + "deltemplate&tempid=" + template), new StringContent("")).Wait(); // through the site: the cache lists it no more
                Assert.False(System.IO.File.Exists(System.IO.Path.Combine(files, template + "_a.txt")));
                Assert.True(System.IO.File.Exists(System.IO.Path.Combine(files, "1" + template + "_b.txt")));
                System.IO.File.Delete(System.IO.Path.Combine(files, "1" + template + "_b.txt"));

                // the custom fields of a ticket type, as the new ticket page asks for them (?action=getcustfields)
                site.Execute("INSERT INTO htblcustomfields (name, type, labeltext, defvalue) VALUES ('Room " + t + "', 1, 'Room number', 'B12')");
                string field = site.Scalar("SELECT fieldid FROM htblcustomfields WHERE name = 'Room " + t + "'").ToString();
                site.Execute("INSERT INTO htbltickettypecustomfield (tickettypeid, fieldid, orderindex) VALUES (1, " + field + ", 1)");
                try
                {
                    string rows = site.Html(browser, Actions + "getcustfields&typeid=1&ticketid=0"); // rows, inside the new ticket page's form
                    Assert.Contains("<input type=\"text\" id=\"c_" + field + "\" name=\"c_" + field + "\" value=\"B12\" />", rows);
                    Assert.DoesNotContain("<form", rows);
                }
                finally { site.Execute("DELETE FROM htbltickettypecustomfield WHERE fieldid = " + field); site.Execute("DELETE FROM htblcustomfields WHERE fieldid = " + field); }
            });
        }

        [Fact]
        public void GettingStartedSavesTheLanguageOnTheUsersOwnRow()
        {
            // the helpdesk master's Getting Started dialog (?action=submitemail) as a signed-in user posts it: an e-mail and a language
            var noa = site.SignIn("noa", "noa-pass");
            string user = site.Scalar("SELECT userid FROM htblusers WHERE username = 'noa'").ToString();
            object email = site.Scalar("SELECT email FROM htblusers WHERE userid = " + user), locked = site.Scalar("SELECT emailLock FROM htblusers WHERE userid = " + user);
            site.Execute("UPDATE htblusers SET language = 2 WHERE userid = " + user);
            try
            {
                var answer = site.PostBack(noa, Actions + "submitemail", site.Html(noa, Actions + "submitemail"),
                    new Dictionary<string, string> { ["email"] = "noa" + user + "@example.test", ["language"] = "1" });
                Assert.Contains("\"Error\":false", answer.Content.ReadAsStringAsync().Result);
                Assert.Equal("1", site.Scalar("SELECT language FROM htblusers WHERE userid = " + user).ToString());
            }
            finally
            {
                site.Execute("UPDATE htblusers SET language = 1, email = " + (email is System.DBNull ? "NULL" : "'" + email + "'") + ", emailLock = " + (locked is System.DBNull ? "NULL" : locked) + " WHERE userid = " + user);
            }
        }

        [Fact]
        public void EditTicketSavesATypesFieldFromItsForm()
        {
            AsAgent((browser, t, user) =>
            {
                // a Combobox field Floor of the ticket's type General
                site.Execute("INSERT INTO htblcustomfields (name, type) VALUES ('Floor " + t + "', 4)");
                string field = site.Scalar("SELECT fieldid FROM htblcustomfields WHERE name = 'Floor " + t + "'").ToString();
                site.Execute("INSERT INTO htblcustomfieldvalues (fieldid, value) VALUES (" + field + ", 'Ground'), (" + field + ", 'First')");
                site.Execute("INSERT INTO htbltickettypecustomfield (tickettypeid, fieldid, orderindex) VALUES (1, " + field + ", 1)");
                string Data() => site.Scalar("SELECT data FROM htblticketcustomfield WHERE ticketid = " + t + " AND fieldid = " + field).ToString();
                string types = "/configuration/TicketContent/TicketContentActions.aspx?action=", type = "Hardware " + t;
                browser.PostAsync(site.Url(types + "addtickettype"), new FormUrlEncodedContent(new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["typename"] = type, ["icon"] = "",
                    ["defteam"] = "1", ["defagent"] = "0", ["defnotetype"] = "1", ["initialdescription"] = "0", ["extraticketoptions"] = "0", ["chksm"] = Site.Checksum(type) })).Wait();
                type = site.Scalar("SELECT tickettypeid FROM htbltickettypes WHERE typename = '" + type + "'").ToString();
                try
                {
                    // Edit Ticket's Ok (StandardDialog) posts its form: its hidden fields as served, its selects, the value picked
                    string Save(string value, string ttype = "1") => site.PostBack(browser, Actions + "savefrmticket&id=" + t, site.Html(browser, Actions + "savefrmticket&id=" + t), new Dictionary<string, string> {
                        ["ttype"] = ttype, ["state"] = "2", ["priority"] = "3", ["team"] = "1", ["c_" + field] = value }).Content.ReadAsStringAsync().Result;
                    Assert.Contains("\"Error\":false", Save("First"));
                    Assert.Equal("First|3", Data() + "|" + site.Scalar("SELECT priority FROM htblticket WHERE ticketid = " + t));
                    Assert.Contains("<option selected=\"selected\">First</option>", site.Html(browser, Actions + "savefrmticket&id=" + t));
                    Assert.Contains("\"Error\":false", Save("")); // emptied: stored empty
                    Assert.Equal("", Data());
                    // the form lists the field of the type it was opened with; the type picked in it has none: saved with that type
                    Assert.Contains("\"Error\":false", Save("Ground", type));
                    Assert.Equal(type, site.Scalar("SELECT tickettypeid FROM htblticket WHERE ticketid = " + t).ToString());
                }
                finally
                {
                    browser.PostAsync(site.Url(types + "deltickettype&id=" + type), new FormUrlEncodedContent(new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["newid"] = "1" })).Wait();
                    site.Execute("DELETE FROM htbltickettypecustomfield WHERE fieldid = " + field);
                    site.Execute("DELETE FROM htblcustomfieldvalues WHERE fieldid = " + field);
                    site.Execute("DELETE FROM htblcustomfields WHERE fieldid = " + field);
                }
            });
        }
    }
}
