using System;
using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The calendar events widget ~/Widgets/Tasks.aspx?TabControlID=n (the agent's event reminders of its helpdesk cache),
    /// added to a tab of the dashboard through AddTabs.aspx and WidgetHandler.ashx, on the running site.</summary>
    [Collection("site")]
    public class WidgetsTasksTests
    {
        readonly Site site;
        public WidgetsTasksTests(Site site) { this.site = site; }

        [Fact]
        public void CalendarEventsListTheAgentsDueRemindersUntilDismissed()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            string tab = null;
            try
            {
                var agent = site.Admin(); // signed in again: now an agent
                DateTime start = DateTime.Now.AddHours(-1), end = start.AddHours(2);
                var form = new MultipartFormDataContent();
                foreach (var f in new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["title"] = "Tasks backup check", ["typeid"] = "1", ["reminder"] = "15",
                    ["startdate"] = start.ToString("MM/dd/yyyy"), ["starttime"] = start.ToString("HH:mm"), ["enddate"] = end.ToString("MM/dd/yyyy"), ["endtime"] = end.ToString("HH:mm"),
                    ["agents"] = site.Scalar("SELECT agentid FROM htblagents WHERE userid = 1").ToString() })
                    form.Add(new StringContent(f.Value), f.Key);
                Assert.Contains("\"Error\":false", agent.PostAsync(site.Url("/Calendar/CalendarActions.aspx?action=scheduleinfo"), form).Result.Content.ReadAsStringAsync().Result);
                string id = site.Scalar("SELECT MAX(scheduleid) FROM htblschedule WHERE title = 'Tasks backup check'").ToString();

                agent = site.Admin(); // a new session: its helpdesk cache holds the reminder
                string form2 = site.Html(agent, "/AddTabs.aspx");
                tab = site.PostBack(agent, "/AddTabs.aspx", form2, new Dictionary<string, string> { ["txtTabs"] = "Tasks", ["chksm"] = Site.Checksum("Tasks") }).Content.ReadAsStringAsync().Result.Trim();
                string[] added = site.Html(agent, "/WidgetHandler.ashx?MethodName=GetWidgets&ID=38&tabID=" + tab + "&column=1").Split('|');
                Assert.Equal("/Widgets/Tasks.aspx", added[4]);
                string path = added[4] + "?TabControlID=" + added[0];
                string shown = site.Html(agent, path);
                Assert.Contains("<tr title=\"Tasks backup check\" class=\"popup eventRow\" data-id=\"" + id + "\"", shown);
                Assert.Matches(@"<div style=""color: red;"">1 \w+, \d+ minutes overdue</div>", shown);
                Assert.Contains("rel=\"" + id + "\" class=\"dismissevent btn\"", shown);

                Assert.Contains("\"Error\":false", agent.PostAsync(site.Url("/helpdesk/HelpdeskActions.aspx?action=dismissevent"),
                    new FormUrlEncodedContent(new Dictionary<string, string> { ["eid"] = id })).Result.Content.ReadAsStringAsync().Result);
                string after = site.Html(site.Admin(), path);
                Assert.DoesNotContain("Tasks backup check", after);
                Assert.Contains("No events. Click here to add a new event.", after);
            }
            finally
            {
                if (tab != null) browser.PostAsync(site.Url("/RemoveTab.aspx"), new FormUrlEncodedContent(new Dictionary<string, string> { ["tabID"] = tab })).Wait();
                long id = (long)(site.Scalar("SELECT MAX(scheduleid) FROM htblschedule WHERE title = 'Tasks backup check'") ?? 0L);
                site.Admin().PostAsync(site.Url("/Calendar/CalendarActions.aspx?action=deleteevent&id=" + id), new StringContent("")).Wait(); // out of the cache too
                foreach (string table in new[] { "htbleventreminders", "htblscheduleagents", "htblschedule" })
                    site.Execute("DELETE FROM " + table + " WHERE " + (table == "htbleventreminders" ? "eventid" : "scheduleid") + " = " + id);
                TicketTransferTests.Unmake(site);
            }
        }
    }
}
