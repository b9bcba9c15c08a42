using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Creating a helpdesk ticket: ~/helpdesk/NewTicket.aspx (GARTATRO.WS.NewTicket) in ~/helpdesk/helpdesk.master,
    /// its form posted to ~/helpdesk/HelpdeskActions.aspx?action=savenewticket (GARTATRO.WS.HelpdeskActions), on the
    /// running site, as the built-in admin (a user of the portal, no agent; made an agent for the dialogs of the agent's options).</summary>
    [Collection("site")]
    public class NewTicketTests
    {
        const string Actions = "/helpdesk/HelpdeskActions.aspx?action=";
        readonly Site site;
        public NewTicketTests(Site site) { this.site = site; }

        /// <summary>Runs a job with the admin an agent (the helpdesk's first run), given its agent id; leaves the helpdesk without agents.</summary>
        void AsAgent(Action<HttpClient, string> job)
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try { job(browser, site.Scalar("SELECT agentid FROM htblagents WHERE userid = 1").ToString()); }
            finally { TicketTransferTests.Unmake(site); }
        }

        /// <summary>A dialog's answer to its form posted with the given fields, as StandardDialog posts it.</summary>
        string Dialog(HttpClient browser, string action, Dictionary<string, string> fields)
        {
            fields["__VIEWSTATE"] = "";
            return site.PostBack(browser, Actions + action, "", fields).Content.ReadAsStringAsync().Result;
        }

        /// <summary>New ticket's form sent with the given fields besides a subject, type and description; the new ticket's id.</summary>
        string Created(HttpClient browser, string form, Dictionary<string, string> values)
        {
            values["tsubject"] = "Dock flickers";
            values["ttype"] = "1";
            values["tdescription"] = "It blinks.";
            string id = Regex.Match(Send(browser, form, values), "\"Error\":false,\"Emsg\":\"(\\d+)\"").Groups[1].Value;
            Assert.NotEqual("", id);
            return id;
        }


        /// <summary>Posts the form as its script does (multipart): the fields it serves, with the given values.</summary>
        string Send(HttpClient browser, string form, Dictionary<string, string> values)
        {
            var content = new MultipartFormDataContent();
            foreach (Match m in Regex.Matches(form, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                string name = Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value;
                var value = Regex.Match(m.Value, "value=\"([^\"]*)\"");
                if (!values.ContainsKey(name)) content.Add(new StringContent(WebUtility.HtmlDecode(value.Success ? value.Groups[1].Value : "")), name);
            }
            foreach (var v in values) content.Add(new StringContent(v.Value), v.Key);
            string action = WebUtility.HtmlDecode(Regex.Match(form, "<form id=\"newticketfrm\"[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            var answer = browser.PostAsync(site.Url(action), content).Result;
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            return answer.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void BuiltInAdminCreatesATicket()
        {
            var browser = site.Admin();
            var page = site.Get(browser, "/helpdesk/NewTicket.aspx");
            string form = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("action=\"/helpdesk/HelpdeskActions.aspx?action=savenewticket\"", form);
            Assert.Contains("name=\"tsubject\"", form);
            Assert.Contains("name=\"tdescription\"", form);
            Assert.Contains(">General</option>", form); // the enabled ticket types
            Assert.Contains("selected=\"selected\" data-content=\"<span style='color: #e69a28;'>Medium</span>\" >Medium</option>", form);
            Assert.Contains(">Portal</option>", form); // the sources

            long userid = (long)site.Scalar("SELECT userid FROM htblusers WHERE userdomain = '..' AND username = 'Unauthenticated'");
            long open = (long)site.Scalar("SELECT COUNT(*) FROM htblticket WHERE fromuserid = " + userid + " AND ticketstateid <> 1 AND spam <> 1");
            string json = Send(browser, form, new Dictionary<string, string>
            {
                ["tsubject"] = "Printer on fire", ["ttype"] = "1", ["tpriority"] = "3", ["sourceselect"] = "1",
                ["tdescription"] = "It <b>smokes</b>.<script>alert(1)</script>"
            });
            string id = Regex.Match(json, "\"Error\":false,\"Emsg\":\"(\\d+)\"").Groups[1].Value;
            Assert.NotEqual("", id);

            // the ticket: the portal user's, open (state 2), with the default priority (type General sets no initial priority)
            Assert.Equal("Printer on fire|2|2|" + userid + "|1", site.Scalar("SELECT subject || '|' || ticketstateid || '|' || priority || '|' || fromuserid || '|' || tickettypeid FROM htblticket WHERE ticketid = " + id));
            // its first note (the description, sanitized) and the history row that points at it
            Assert.Equal("It <b>smokes</b>.", site.Scalar("SELECT note FROM htblnotes WHERE notetype = 3 AND ticketid = " + id));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblhistory h JOIN htblnotes n ON h.noteid = n.noteid WHERE h.typeid = 13 AND h.ticketid = " + id + " AND n.ticketid = " + id));

            string start = site.Get(browser, "/helpdesk/Default.aspx").Content.ReadAsStringAsync().Result;
            Assert.Contains("Tickets.aspx?tst=-1\">My open tickets</a></td>\r\n                        <td>(" + (open + 1) + ")</td>", start);
        }

        [Fact]
        public void AnEmptySubjectIsRefused()
        {
            var browser = site.Admin();
            string form = site.Get(browser, "/helpdesk/NewTicket.aspx").Content.ReadAsStringAsync().Result;
            long tickets = (long)site.Scalar("SELECT COUNT(*) FROM htblticket");
            string json = Send(browser, form, new Dictionary<string, string> { ["tsubject"] = "  ", ["ttype"] = "1", ["tdescription"] = "Something" });
            Assert.Contains("\"Error\":true,\"Emsg\":\"Ticket title and/or note can not be empty.\"", json);
            Assert.Equal(tickets, (long)site.Scalar("SELECT COUNT(*) FROM htblticket"));
        }

        [Fact]
        public void SelectAgentAssignsTheTicketToTheAgentPicked()
        {
            AsAgent((browser, me) =>
            {
                string form = site.Html(browser, "/helpdesk/NewTicket.aspx");
                Assert.Contains("StandardDialog('/helpdesk/HelpdeskActions.aspx?action=assignnewticket', 'Select agent', function (data) {", form);
                // the dialog's agents (frmSelectSubscriber), the one clicked put in its agentid by the helpdesk master's script, which New ticket loads
                Assert.Contains("<dd data-aid=\"" + me + "\"", site.Html(browser, Actions + "assignnewticket"));
                Assert.Contains("$(document).on('click', '#frmAssignTicket dd, #frmSelectSubscriber dd, #frmAddSubscription dd', function () {", site.Html(browser, "/js/helpdesk.master.js.aspx"));
                Assert.Contains("\"AddedRows\":[[\"" + me + "\",\"Built-in admin\"", Dialog(browser, "assignnewticket", new Dictionary<string, string> { ["agentid"] = me }));
                string id = Created(browser, form, new Dictionary<string, string> { ["agentassign"] = me });
                Assert.Equal(me, site.Scalar("SELECT agentid FROM htblticket WHERE ticketid = " + id).ToString());
            });
        }

        [Fact]
        public void ASubscriberIsAddedWithTheTypePicked()
        {
            AsAgent((browser, me) =>
            {
                string form = site.Html(browser, "/helpdesk/NewTicket.aspx");
                Assert.Contains("data-type=\"3\" class=\"subscriptionitempop\"", site.Html(browser, Actions + "selectsubscriber"));
                Assert.Contains("$('#subscr').val($(this).attr('data-type'));", site.Html(browser, "/js/helpdesk.master.js.aspx")); // the type clicked
                Assert.Contains("[[\"" + me + "\",\"Built-in admin\",\"Unauthenticated\",\"..\",\"3\"", Dialog(browser, "selectsubscriber", new Dictionary<string, string> { ["agentid"] = me, ["subscr"] = "3" }));
                string id = Created(browser, form, new Dictionary<string, string> { ["subscribers"] = me + "|3" });
                Assert.Equal("3", site.Scalar("SELECT type FROM htblticketsubscribers WHERE ticketid = " + id + " AND agentid = " + me).ToString());
                site.Execute("DELETE FROM htblticketsubscribers WHERE ticketid = " + id);
            });
        }

        [Fact]
        public void AnAssetOfTheUserConcerningIsPickedAndLinkedToTheTicket()
        {
            AsAgent((browser, me) =>
            {
                site.Execute("INSERT INTO htblusers (name, email, username, userdomain) VALUES ('Ivy Desk', 'ivy@example.test', 'ivy', 'NTDOM')");
                site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain) VALUES ('NT-PC7', 'NT-PC7', -1, '192.0.2.77', -1, 'NTDOM')");
                string user = site.Scalar("SELECT userid FROM htblusers WHERE username = 'ivy'").ToString(), asset = site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetName = 'NT-PC7'").ToString();
                site.Execute("INSERT INTO tblCPlogoninfo (assetid, domain, username) VALUES (" + asset + ", 'NTDOM', 'ivy')");
                string form = site.Html(browser, "/helpdesk/NewTicket.aspx");
                // the dialog's list of all assets is filled as it opens; a click in it does not open Select agent (the page's link of the list's id)
                Assert.Contains("e.preventDefault();\r\n        $(document).one('ajaxStop', function () { pickList($('#addassetnewticketfrm #selectagent'), 1); });", form);
                Assert.Contains("d.on('click', 'a#selectagent', function (e) {", form);
                // the user's logged on (and related) assets, data-aid, are picked as the master's picker picks the list's
                Assert.Contains(" data-aid=\"" + asset + "\"><img", site.Html(browser, Actions + "addassetnewticket&tid=0&cid=" + user));
                string master = site.Html(browser, "/js/helpdesk.master.js.aspx");
                Assert.Contains("'#selectthclient dd, #selectagent dd[data-id], #selectuserasset dd, #selectloggedon dd, #removeccclientfrm li'", master);
                Assert.Contains("id = $(this).attr('data-id') || $(this).attr('data-aid')", master);
                Assert.Contains("[[\"" + asset + "\",\"NT-PC7\"", Dialog(browser, "addassetnewticket&tid=0&cid=" + user, new Dictionary<string, string> { ["agentid"] = "[\"" + asset + "\"]" }));
                string id = Created(browser, form, new Dictionary<string, string> { ["clientconcerning"] = user, ["assetsconcerning"] = asset });
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblticketasset WHERE ticketid = " + id + " AND assetid = " + asset));
            });
        }

        [Fact]
        public void ATemplatePickedIsAddedToTheDescription()
        {
            AsAgent((browser, me) =>
            {
                string form = site.Html(browser, "/helpdesk/NewTicket.aspx");
                // the description's editor, whose toolbar gets Template; the dialog shows its category's templates; the one clicked (master's script) is added
                Assert.Contains("$('#tdescription').cleditor();", form);
                Assert.Contains("$(document).one('ajaxStop', function () { $('#templatecategoryselect').trigger('change'); });", form);
                Assert.Contains("$('#tdescription').val($('#tdescription').val() + data.AddedRows[0][0]);\r\n                $('#tdescription').cleditor()[0].updateFrame();", form);
                Assert.Contains("$(document).on('click', '#templatelist li, #allcatslist li', function () {", site.Html(browser, "/js/helpdesk.master.js.aspx"));
                site.PostBack(browser, Actions + "addnewtemplate", site.Html(browser, Actions + "addnewtemplate"), new Dictionary<string, string> { ["name"] = "Dock reset", ["text"] = "Unplug the dock, %USERNAME%.", ["category"] = "1" });
                string template = site.Scalar("SELECT templateid FROM htbltemplates WHERE name = 'Dock reset'").ToString();
                Assert.Contains("\"AddedRows\":[[\"Unplug the dock, Built-in admin.\"]", Dialog(browser, "selecttemplate&new=1&clientid=1", new Dictionary<string, string> { ["templateid"] = template }));
                browser.PostAsync(site.Url(Actions + "deltemplate&tempid=" + template), new StringContent("")).Wait();
            });
        }

        [Fact]
        public void TheAssetDialogsTabsShowTheirListsAndAllAssetsPagesItsOwn()
        {
            AsAgent((browser, me) =>
            {
                site.Execute("INSERT INTO htblusers (name, email, username, userdomain) VALUES ('Ada Tab', 'ada@example.test', 'ada', 'TABDOM')");
                string user = site.Scalar("SELECT userid FROM htblusers WHERE username = 'ada'").ToString();
                site.Execute("INSERT INTO tblCPlogoninfo (assetid, domain, username) VALUES (1, 'TABDOM', 'ada')");
                site.Execute("INSERT INTO tblAssetUserRelations (assetid, type, userdomain, username) VALUES (1, 1, 'TABDOM', 'ada'); INSERT INTO htblshownclientrelations (relationtypeid) VALUES (1)");
                // New ticket's and the ticket page's dialogs: the all-assets list stands in its tab (#allpossibleassets), which the other tabs hide
                foreach (string action in new[] { "addassetnewticket&tid=0&cid=" + user, "addasset&tid=0&cid=" + user })
                    Assert.Contains("forward_enabled.png\" style=\"margin-left: -1px; margin-right: 5px;\"/></a>\r\n        </div>\r\n    <dl id=\"selectagent\">\r\n    </dl>\r\n</div>", site.Html(browser, Actions + action));
                Assert.Contains("onclick=\"$('#alluserassets').show(); $('#selectloggedon').parent().hide(); $('#allpossibleassets').hide();\"", site.Html(browser, Actions + "addassetnewticket&tid=0&cid=" + user));
                // its paging reads the page of that list, not of the user's lists before it
                Assert.Contains("var dl = $(this).closest('form').find('#selectthclient, dl#selectagent');", site.Html(browser, "/js/helpdesk.master.js.aspx"));
                site.Execute("DELETE FROM tblCPlogoninfo WHERE username = 'ada'; DELETE FROM tblAssetUserRelations WHERE username = 'ada'; DELETE FROM htblshownclientrelations");
            });
        }

        [Fact]
        public void PicksOfEarlierSearchesAndPagesAreKeptUntilOk()
        {
            var browser = site.Admin();
            string master = site.Html(browser, "/js/helpdesk.master.js.aspx");
            // a click adds its row to the picks kept on the form (one for single=1), a page listed shows those it holds
            Assert.Contains("picks = $.inArray(id, picks) != -1 ? $.grep(picks, function (p) { return p != id; }) : /single=1/.test(form.attr('action')) ? [id] : picks.concat(id);", master);
            Assert.Contains("        pickShown(dl.closest('form'));", master);
            Assert.Contains("form.find('#clientid, #clients').val(picks.join(','));", master);
            site.Execute("INSERT INTO htblusers (name, email) VALUES ('Oskar Lind', 'oskar@example.test'), ('Mirela Stoica', 'mirela@example.test')");
            string oskar = site.Scalar("SELECT userid FROM htblusers WHERE name = 'Oskar Lind'").ToString(), mirela = site.Scalar("SELECT userid FROM htblusers WHERE name = 'Mirela Stoica'").ToString();
            string answer = Dialog(browser, "selectclient", new Dictionary<string, string> { ["clientid"] = oskar + "," + mirela, ["adclientid"] = "" }); // both users picked are answered
            Assert.Contains("[[\"" + oskar + "\",\"Oskar Lind\"", answer);
            Assert.Contains("[\"" + mirela + "\",\"Mirela Stoica\"", answer);
        }

        [Fact]
        public void TheAgentAndAssetSearchBoxesFilterTheirLists()
        {
            AsAgent((browser, me) =>
            {
                Assert.Contains("<div id=\"usersearch\">\r\n        <input id=\"usertxt\" type=\"text\"/>\r\n    </div>\r\n    <dl id=\"selectsub\">", site.Html(browser, Actions + "assignnewticket"));
                string master = site.Html(browser, "/js/helpdesk.master.js.aspx");
                Assert.Contains("$(document).on('keyup', '#usertxt, #userassetfilter, #loggedonassetfilter', function () {", master);
                Assert.Contains("$(this).parent().nextAll('dl').children('dd').each(function () { $(this).toggle($(this).text().toLowerCase().indexOf(s) != -1); });", master);
            });
        }

        [Fact]
        public void AddUserAddsTheUserInADialogAndPicksThem()
        {
            AsAgent((browser, me) =>
            {
                Assert.Contains("<a id=\"addclient\" href=\"/configuration/helpdeskusers/HelpdeskUsersActions.aspx?action=addclient\"", site.Html(browser, Actions + "selectclient"));
                Assert.Contains("StandardDialog($(this).attr('href'), $(this).attr('title'), function (data) {", site.Html(browser, "/js/helpdesk.master.js.aspx"));
                string path = "/configuration/helpdeskusers/HelpdeskUsersActions.aspx?action=addclient";
                string answer = site.PostBack(browser, path, site.Html(browser, path), new Dictionary<string, string> { ["name"] = "Petra Nowak", ["email"] = "petra@example.test", ["chksm"] = Site.Checksum("Petra Nowakpetra@example.test") }).Content.ReadAsStringAsync().Result;
                string id = site.Scalar("SELECT userid FROM htblusers WHERE email = 'petra@example.test'").ToString();
                Assert.Contains("\"AddedRows\":[[\"" + id + "\",\"Petra Nowak\",\"petra@example.test\"", answer); // the row the picker lists and picks
            });
        }

        [Fact]
        public void TemplatesAreAddedEditedAndDeletedFromTheInsertTemplateDialog()
        {
            AsAgent((browser, me) =>
            {
                site.PostBack(browser, "/configuration/TicketContent/TicketContentActions.aspx?action=addtemplatecategory", "", new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["name"] = "Docks" });
                string category = site.Scalar("SELECT categoryid FROM htbltemplatecategories WHERE name = 'Docks'").ToString();
                string master = site.Html(browser, "/js/helpdesk.master.js.aspx");
                foreach (string link in new[] { "'#newticktemplate'", "'#templatelist a.edittemplate'", "'#templatelist a.deletetemplate'", "'#templatelist a.altertextlanguages'" })
                    Assert.Contains("$(document).on('click', " + link + ", function (e) {", master);
                Assert.DoesNotContain("a.altertextlanguages", site.Html(browser, "/js/ticket.js.aspx?access=1&tid=1")); // bound once, on the ticket page too
                Assert.Contains("\"Error\":false", Dialog(browser, "addnewtemplate", new Dictionary<string, string> { ["name"] = "Dock swap", ["text"] = "Swap it.", ["category"] = category, ["inlineattachments"] = "0" }));
                string template = site.Scalar("SELECT templateid FROM htbltemplates WHERE name = 'Dock swap'").ToString();
                Assert.Contains("\"Error\":false", Dialog(browser, "edittemplate&id=" + template, new Dictionary<string, string> { ["name"] = "Dock swap 2", ["templatetext"] = "Swap it twice.",
                    ["templatecategory"] = category, ["inlineattachmentste"] = "0", ["filestodelete"] = "" }));
                Assert.Equal("Dock swap 2", site.Scalar("SELECT name FROM htbltemplates WHERE templateid = " + template));
                browser.PostAsync(site.Url(Actions + "deltemplate&tempid=" + template), new StringContent("")).Wait();
                Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htbltemplates WHERE templateid = " + template));
            });
        }

        [Fact]
        public void AgentInitiatedShowsTheAgentAsSelectAgentDoes()
        {
            AsAgent((browser, me) =>
            {
                Assert.Contains("$('#agentassign').val('" + me + "');\r\n            $('#agentselectdiv').hide();\r\n            $('#agentselecteddiv').html('<a class=\"delassigned\" href=\"#\">x</a><img alt=\"\" src=\"/images/agent.png\"",
                    site.Html(browser, "/helpdesk/NewTicket.aspx"));
                Assert.Contains("<span>' + $('<div/>').text('Built-in admin').html() + '</span>');", site.Html(browser, "/helpdesk/NewTicket.aspx"));
            });
        }

        /// <summary>Runs a job with deadlines used (editsetting, as Helpdesk setup's General saves it), a new ticket's deadline
        /// standard minutes ahead, and three deadlines: more than a day left green.png, more than an hour orange.png, else red.png.</summary>
        internal static void WithDeadlines(Site site, HttpClient browser, int standard, Action job)
        {
            Func<string, string, string, string> setting = (field, type, value) => browser.PostAsync(site.Url("/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx?action=editsetting"),
                new FormUrlEncodedContent(new Dictionary<string, string> { ["field"] = field, ["type"] = type, ["value"] = "{\"" + field + "\":\"" + value + "\"}" })).Result.Content.ReadAsStringAsync().Result;
            site.Execute("INSERT INTO htbldeadlines (description, image, [time]) VALUES ('Plenty of time', 'green.png', 1440), ('Due today', 'orange.png', 60), ('Overdue', 'red.png', 0)");
            try
            {
                Assert.Contains("\"Error\":false", setting("standarddeadline", "1", standard.ToString()));
                Assert.Contains("\"Error\":false", setting("usedeadlines", "2", "on"));
                job();
            }
            finally
            {
                setting("standarddeadline", "1", "0");
                setting("usedeadlines", "2", "off");
                site.Execute("DELETE FROM htbldeadlines");
            }
        }

        [Fact]
        public void ANewTicketGetsTheStandardDeadlineAndItsPageShowsItsImage()
        {
            var browser = site.Admin();
            WithDeadlines(site, browser, 2880, () =>
            {
                string id = Created(browser, site.Html(browser, "/helpdesk/NewTicket.aspx"), new Dictionary<string, string>());
                Assert.InRange((double)site.Scalar("SELECT (julianday(deadline) - julianday(date)) * 24 FROM htblticket WHERE ticketid = " + id), 47.9, 48.1); // two days on
                Assert.Contains("<img id=\"ticketdeadline\" alt=\"\" width=\"16\" height=\"16\" src=\"/helpdesk/icons/green.png\" title=\"Deadline: ", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + id));
            });
        }
    }
}
