using System;
using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>A ticket's page, the agent's jobs: the page's controls, the script (~/js/ticket.js.aspx) that binds them,
    /// and what it posts to HelpdeskActions(2).aspx, as the browser posts it.</summary>
    [Collection("site")]
    public class TicketPageAssignTests
    {
        const string Actions = "/helpdesk/HelpdeskActions.aspx?action=";
        readonly Site site;
        public TicketPageAssignTests(Site site) { this.site = site; }

        /// <summary>Runs a job with two agents: the built-in admin (the helpdesk's first run) and Dana, inactive as Make agent leaves her
        /// with no agent licence (the licence check stays in force), and a ticket; leaves the helpdesk without agents.</summary>
        void WithTwoAgents(Action<HttpClient, long, string, string> job)
        {
            var browser = site.Admin();
            long filters = (long)site.Scalar("SELECT COUNT(*) FROM htblcustomticketfilters WHERE userid = 1");
            try
            {
                Assert.Contains("\"Error\":false", Post(browser, "/helpdesk/HelpdeskActions2.aspx?action=hdfirstrun", "dsend", "x"));
                site.Execute("INSERT INTO htblusers (username, userdomain, name) VALUES ('dana', 'LAB', 'Dana Smith')");
                site.Execute("INSERT INTO htblagents (userid, active) SELECT MAX(userid), 0 FROM htblusers");
                job(browser, NewTicket("Mouse broken"), site.Scalar("SELECT agentid FROM htblagents WHERE userid = 1").ToString(), site.Scalar("SELECT MAX(agentid) FROM htblagents").ToString());
            }
            finally
            {
                site.Execute("DELETE FROM htblagentteam");
                site.Execute("DELETE FROM htblagentconfig");
                site.Execute("DELETE FROM htblagents");
                site.Execute("DELETE FROM htblticketsubscribers");
                if (filters == 0) site.Execute("DELETE FROM htblcustomticketfilters WHERE userid = 1");
                site.Execute("UPDATE htblsetup SET firstrun = 1");
            }
        }

        // a ticket as the helpdesk makes one: its description (the first note), its creation in the history, its team
        long NewTicket(string subject)
        {
            site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam) VALUES ('" + subject + "', 1, 2, 1, 1, 1, 0)");
            long tid = (long)site.Scalar("SELECT MAX(ticketid) FROM htblticket");
            site.Execute("INSERT INTO htblnotes (ticketid, userid, note, notetype) VALUES (" + tid + ", 1, 'Left button', 3)");
            site.Execute("INSERT INTO htblhistory (ticketid, typeid, userid, noteid) SELECT ticketid, 13, userid, noteid FROM htblnotes WHERE ticketid = " + tid);
            site.Execute("UPDATE htblticket SET histid = (SELECT MAX(histid) FROM htblhistory) WHERE ticketid = " + tid);
            site.Execute("INSERT INTO htblticketteam (ticketid, teamid) VALUES (" + tid + ", 1)");
            return tid;
        }

        // a post as a dialog's form or the script sends it (a postback: __VIEWSTATE)
        string Post(HttpClient browser, string path, params string[] fields)
        {
            var form = new Dictionary<string, string> { ["__VIEWSTATE"] = "" };
            for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
            return browser.PostAsync(site.Url(path), new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        string Script(HttpClient browser, long tid) => site.Html(browser, "/js/ticket.js.aspx?access=1&tid=" + tid);

        [Fact]
        public void AssignOffersTheSubscriptionTheAssigningAgentKeeps()
        {
            WithTwoAgents((browser, tid, me, dana) =>
            {
                string dialog = site.Html(browser, Actions + "assigntickets&id=" + tid); // as the team dialog offers it: Secondary agent, chosen, to Don't subscribe
                foreach (string type in new[] { "1\" class=\"subscriptionitempop\" style=\"color: #fff;", "2\" class=\"subscriptionitempop\">", "3\" class=\"subscriptionitempop\">", "0\" class=\"subscriptionitempop\">" })
                    Assert.Contains("<td data-type=\"" + type, dialog);
                site.Execute("INSERT INTO htblticketsubscribers (ticketid, agentid, type) VALUES (" + tid + ", " + me + ", 3)");
                site.Execute("UPDATE htblticket SET agentid = " + dana + " WHERE ticketid = " + tid);
                Assert.Contains("\"Error\":false", Post(browser, Actions + "assigntickets&id=" + tid, "agentid", dana, "subscr", "3", "subscr2", "0", "Assign", "{\"" + tid + "\":\"\"}"));
                Assert.Equal("3", site.Scalar("SELECT type FROM htblticketsubscribers WHERE ticketid = " + tid + " AND agentid = " + me).ToString());
            });
        }

        [Fact]
        public void PickUpAsksWhoIsAssignedThenAssignsTheAgentWithTheTicketUnderAssign()
        {
            WithTwoAgents((browser, tid, me, dana) =>
            {
                Assert.Contains("<a href=\"#\" id=\"pickup\">Pick up</a>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                string script = Script(browser, tid);
                Assert.Contains("$(document).on('click', '#pickup', function (e) {\r\n    e.preventDefault();\r\n    $.post('/helpdesk/HelpdeskActions.aspx?action=checkticketagent&id=' + window.ticketid", script);
                Assert.Contains("$.post('/helpdesk/HelpdeskActions.aspx?action=assigntickets', '__VIEWSTATE=&subscr=0&subscr2=0&agentid=" + me + "&Assign=' + encodeURIComponent('{\"' + window.ticketid + '\":\"\"}'), reloadTicket);", script);

                site.Execute("UPDATE htblticket SET agentid = " + dana + " WHERE ticketid = " + tid);
                Assert.Contains("\"AddedRows\":[[\"Dana Smith\"", Post(browser, Actions + "checkticketagent&id=" + tid)); // asked: Dana is assigned
                Assert.Contains("\"Error\":false", Post(browser, Actions + "assigntickets", "subscr", "0", "subscr2", "0", "agentid", me, "Assign", "{\"" + tid + "\":\"\"}"));
                Assert.Equal(me, site.Scalar("SELECT agentid FROM htblticket WHERE ticketid = " + tid).ToString());
            });
        }

        [Fact]
        public void AssignTicketGivesItToTheAgentPickedAndUnassignTakesItBack()
        {
            WithTwoAgents((browser, tid, me, dana) =>
            {
                string script = Script(browser, tid);
                Assert.Contains("StandardDialog('/helpdesk/HelpdeskActions.aspx?action=assigntickets&id=' + window.ticketid, 'Assign Ticket', function (data) {", script);
                string master = site.Html(browser, "/js/helpdesk.master.js.aspx");
                Assert.Contains("form.find('#agentid').val(form.find('dd.selectedteam')", master); // the agent picked goes into agentid
                Assert.Contains("'#selectthclient dd, #selectagent dd[data-id], #selectuserasset dd, #selectloggedon dd, #removeccclientfrm li'", master); // the user and asset pickers leave it be
                string dialog = site.Html(browser, Actions + "assigntickets&id=" + tid); // the active agents: Dana, inactive, is not offered
                Assert.Contains("<dd data-aid=\"" + me + "\">", dialog);
                Assert.DoesNotContain("Dana Smith", dialog);

                Assert.Contains("\"Error\":false", Post(browser, Actions + "assigntickets&id=" + tid, "agentid", me, "subscr", "1", "subscr2", "0", "Assign", "{\"" + tid + "\":\"\"}"));
                Assert.Equal(me, site.Scalar("SELECT agentid FROM htblticket WHERE ticketid = " + tid).ToString());
                Assert.DoesNotContain("id=\"pickup\"", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));

                Assert.Contains("$.post('/helpdesk/HelpdeskActions.aspx?action=unassign&id=' + window.ticketid, reloadTicket);", script);
                Assert.Contains("\"Error\":false", Post(browser, Actions + "unassign&id=" + tid));
                Assert.Equal(DBNull.Value, site.Scalar("SELECT agentid FROM htblticket WHERE ticketid = " + tid));
                Assert.Equal(me, site.Scalar("SELECT agentid2 FROM htblhistory WHERE ticketid = " + tid + " ORDER BY histid DESC LIMIT 1").ToString());
            });
        }

        [Fact]
        public void AlterTeamPutsTheTicketInTheTeamPicked()
        {
            WithTwoAgents((browser, tid, me, dana) =>
            {
                site.Execute("DELETE FROM htblticketteam WHERE ticketid = " + tid); // a ticket in no team (as imported)
                string script = Script(browser, tid);
                Assert.Contains("$('#teamid').val($(this).attr('data-tid'));", script);
                Assert.Contains("helpdesk/HelpdeskActions.aspx?action=maychangeteam&ids=' + window.ticketid, function (data) {", script);
                Assert.Contains("\"Error\":false", Post(browser, Actions + "maychangeteam&ids=" + tid));
                Assert.Contains("\"Error\":false", Post(browser, Actions + "changeteams&tid=" + tid, "teamid", "1", "subscr", "3", "Ok", "{\"" + tid + "\":\"\"}"));
                Assert.Equal("1", site.Scalar("SELECT teamid FROM htblticketteam WHERE ticketid = " + tid).ToString());
                Assert.Equal("3", site.Scalar("SELECT type FROM htblticketsubscribers WHERE ticketid = " + tid + " AND agentid = " + me).ToString());
            });
        }

        [Fact]
        public void EditTicketSavesTheAgentAndSubscribersItsFormHolds()
        {
            WithTwoAgents((browser, tid, me, dana) =>
            {
                string script = Script(browser, tid);
                Assert.Contains("StandardDialog('/helpdesk/HelpdeskActions.aspx?action=savefrmticket&id=' + window.ticketid, 'Edit Ticket', reloadTicket, 'Save');", script);
                Assert.Contains("$('#editfrmsubscribers').val(rows.filter(':visible')", script);
                string Save(string agent, string subscribers, string removed) => Post(browser, Actions + "savefrmticket&id=" + tid, "tid", tid.ToString(), "state", "3",
                    "agent", agent, "editfrmsubscribers", subscribers, "editfrmsubscribersremove", removed, "customfields", "", "customfieldsIndependant", "", "deletedCustomFields", "");

                Assert.Contains("\"Error\":false", Save(me, me + "|2", ""));
                Assert.Equal(me + "|3", site.Scalar("SELECT agentid || '|' || ticketstateid FROM htblticket WHERE ticketid = " + tid));
                Assert.Equal("2", site.Scalar("SELECT type FROM htblticketsubscribers WHERE ticketid = " + tid + " AND agentid = " + me).ToString());
                Assert.Contains("\"Error\":false", Save("-1", "", me)); // x unassigns, a row removed
                Assert.Equal(DBNull.Value, site.Scalar("SELECT agentid FROM htblticket WHERE ticketid = " + tid));
                Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblticketsubscribers WHERE ticketid = " + tid));
            });
        }

        [Fact]
        public void ASubscriberIsAddedRetypedAndRemovedByItsRow()
        {
            WithTwoAgents((browser, tid, me, dana) =>
            {
                Assert.Contains("StandardDialog('/helpdesk/HelpdeskActions.aspx?action=addsubscription&type=' + $(this).attr('data-type') + '&id='+strids, 'Subscribe agent to ticket: ' + title, reloadTicket);", Script(browser, tid));
                Assert.Contains("<dd data-aid=\"" + me + "\"", site.Html(browser, Actions + "addsubscription&type=1&id=" + tid));
                Assert.Contains("\"Error\":false", Post(browser, Actions + "addsubscription&type=1&id=" + tid, "agentid", me));
                string row = site.Scalar("SELECT subscriberid FROM htblticketsubscribers WHERE ticketid = " + tid).ToString(); // schema.sql: each row its id
                Assert.Contains("<tr data-id=\"" + row + "\"><td>" + site.Scalar("SELECT name FROM htblusers WHERE userid = 1") + "</td><td><b>Secondary agent</b></td>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));

                Assert.Contains("\"Error\":false", Post(browser, Actions + "altersubscription", "id", row, "type", "3"));
                Assert.Equal("3", site.Scalar("SELECT type FROM htblticketsubscribers WHERE subscriberid = " + row).ToString());
                Assert.Contains("\"Error\":false", Post(browser, Actions + "altersubscription", "id", row, "type", "0"));
                Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblticketsubscribers WHERE ticketid = " + tid));
            });
        }

        [Fact]
        public void TheSubjectAndDescriptionEditedTheTicketsPageStillOpens()
        {
            WithTwoAgents((browser, tid, me, dana) =>
            {
                Assert.Contains("StandardDialog('/helpdesk/HelpdeskActions.aspx?action=editdescription&id=' + window.ticketid, 'Edit ticket subject/description', reloadTicket, 'Save');", Script(browser, tid));
                Assert.Contains("\"Error\":false", Post(browser, Actions + "editdescription&id=" + tid, "id", tid.ToString(), "subject", "Mouse double-clicks", "text", "It clicks twice"));
                string page = site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid); // htbloldticketdata.changed: the date of the edit
                Assert.Contains("Mouse double-clicks</h2>", page);
                Assert.Contains("It clicks twice<div style=\"margin-top: 10px; margin-bottom: 0px;\"><b>Last Edit By: </b>", page);
            });
        }

        [Fact]
        public void MergeListsTheOtherTicketsAndMergesThePickedIntoThisOne()
        {
            WithTwoAgents((browser, tid, me, dana) =>
            {
                long other = NewTicket("Mouse slow");
                Assert.Contains("$(this).find('li.selectedticket').each(function () { tickets[$(this).attr('data-tid')] = ''; });", Script(browser, tid));
                Assert.Contains("$('#mergetickets').empty().append($.map(JSON.parse(data).AddedRows", site.Html(browser, "/helpdesk/HelpdeskActions2.aspx?action=merge&id=" + tid));
                Assert.Contains("[\"" + other + "\",\"Mouse slow\"]", Post(browser, Actions + "selectmergeable&page=1", "filter", "", "tid", tid.ToString()));

                Assert.Contains("\"Error\":false", Post(browser, "/helpdesk/HelpdeskActions2.aspx?action=merge&id=" + tid, "parentid", tid.ToString(), "mergestatus", "-1", "Merge", "{\"" + tid + "\":\"\",\"" + other + "\":\"\"}"));
                Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblticket WHERE ticketid = " + other));
                Assert.Equal(tid.ToString(), site.Scalar("SELECT newtid FROM htblticketmerges WHERE oldtid = " + other).ToString());
                Assert.Contains("Merged with ticket #" + other + ": Mouse slow", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
            });
        }
    }
}
