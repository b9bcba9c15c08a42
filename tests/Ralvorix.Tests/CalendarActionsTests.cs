using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The calendar's actions /Calendar/CalendarActions.aspx (GARTATRO.WS.CalendarActions) on the running site, as the built-in
    /// admin made an agent by the helpdesk's first run: the event dialog (?action=scheduleinfo), its save posted back, the events feed;
    /// a filter of the calendar saved through its action (?action=changeteamfilter), which the feed follows; the calendar page opened by a link to an event;
    /// and the calendar's script /fullcalendar/fullcalendar.js.aspx.</summary>
    [Collection("site")]
    public class CalendarActionsTests
    {
        readonly Site site;
        public CalendarActionsTests(Site site) { this.site = site; }

        /// <summary>Saves a new event of the built-in admin's agent through the dialog's post: its id.</summary>
        string Add(HttpClient browser, Dictionary<string, string> fields)
        {
            fields["agents"] = site.Scalar("SELECT agentid FROM htblagents WHERE userid = 1").ToString();
            return Regex.Match(Save(browser, fields), "\"ReturnValue\":\"(\\d+)\"").Groups[1].Value;
        }

        /// <summary>Deletes the event (out of the cache too) and undoes the admin's agent.</summary>
        void Delete(HttpClient browser, string id)
        {
            browser.PostAsync(site.Url("/Calendar/CalendarActions.aspx?action=deleteevent&id=" + id), new StringContent("")).Wait();
            foreach (string table in new[] { "htblscheduleagents", "htblschedule" })
                site.Execute("DELETE FROM " + table + " WHERE scheduleid = " + id);
            TicketTransferTests.Unmake(site);
        }

        internal string Save(HttpClient browser, Dictionary<string, string> fields)
        {
            var form = new MultipartFormDataContent();
            form.Add(new StringContent(""), "__VIEWSTATE");
            foreach (var f in fields) form.Add(new StringContent(f.Value), f.Key);
            return browser.PostAsync(site.Url("/Calendar/CalendarActions.aspx?action=scheduleinfo"), form).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void FullcalendarScriptIsTheLibraryWithTheHelpdesksTexts()
        {
            var page = site.Get(site.Admin(), "/fullcalendar/fullcalendar.js.aspx");
            Assert.Equal("text/javascript", page.Content.Headers.ContentType.MediaType);
            string script = page.Content.ReadAsStringAsync().Result;
            Assert.Contains("_t.listYear={type:\"list\",duration:{year:1},defaults:{listDayAltFormat:\"dddd\"}},Wt});\r\n$.fullCalendar.views.list.defaults.buttonText = 'All upcoming / running events';", script);
            Assert.Contains("if (event.teams) details.push(\"Teams: \" + event.teams);", script);
        }

        [Fact]
        public void AnAgentAddsAWeeklyEventThatTheFeedRepeatsAndAnEndBeforeTheStartIsRefused()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                browser = site.Admin(); // signed in again: now an agent
                string agent = site.Scalar("SELECT agentid FROM htblagents WHERE userid = 1").ToString();
                string dialog = site.Html(browser, "/Calendar/CalendarActions.aspx?action=scheduleinfo");
                Assert.Contains("<form method=\"post\" action=\"CalendarActions.aspx?action=scheduleinfo\" enctype=\"multipart/form-data\" id=\"scheduleinfofrm\">", dialog);
                Assert.Contains("<option value=\"1\" selected=\"selected\">Appointment</option>", dialog); // the default type

                var fields = new Dictionary<string, string> { ["title"] = "Weekly standup", ["typeid"] = "1", ["startdate"] = "03/04/2024", ["starttime"] = "09:00",
                    ["enddate"] = "03/03/2024", ["endtime"] = "09:15", ["agents"] = agent, ["repeat"] = "on", ["repeattype"] = "2", ["amount"] = "1", ["weekday1"] = "on", ["ends"] = "1" };
                Assert.Contains("\"Error\":true,\"Emsg\":\"The end date can not be before the start date.\"", Save(browser, fields));
                Assert.Contains("data = JSON.parse(data);\n                if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');", site.Html(browser, "/Calendar/Default.aspx")); // the dialog's callback shows it
                Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblschedule WHERE title = 'Weekly standup'"));

                fields["enddate"] = "03/04/2024";
                Assert.Contains("\"Error\":false", Save(browser, fields));
                Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblschedule s JOIN htblschedulerepeat r ON r.scheduleid = s.scheduleid JOIN htblscheduleagents a ON a.scheduleid = s.scheduleid " +
                    "WHERE s.title = 'Weekly standup' AND s.date = '2024-03-04 09:00:00' AND s.createdby = " + agent + " AND r.repeattype = 2 AND r.weekdays = '1000000' AND a.agentid = " + agent));

                string feed = site.Html(browser, "/Calendar/CalendarActions.aspx?action=getevents&start=2024-03-01&end=2024-03-15");
                Assert.Contains("\"start\": \"3/4/2024 9:00:00 AM\"", feed);
                Assert.Contains("\"start\": \"3/11/2024 9:00:00 AM\"", feed);
                Assert.Contains("\"agents\": \"Built-in admin\"", feed);
                Assert.Contains("\"summary\": \"Weekly on Monday\"", feed);
                Assert.Equal("[]", site.Html(browser, "/Calendar/CalendarActions.aspx?action=getevents&start=2024-02-01&end=2024-03-01"));
            }
            finally
            {
                long id = (long)(site.Scalar("SELECT MAX(scheduleid) FROM htblschedule WHERE title = 'Weekly standup'") ?? 0L);
                browser.PostAsync(site.Url("/Calendar/CalendarActions.aspx?action=deleteevent&id=" + id), new StringContent("")).Wait(); // out of the cache too
                foreach (string table in new[] { "htblschedulerepeat", "htblscheduleagents", "htblschedule" })
                    site.Execute("DELETE FROM " + table + " WHERE scheduleid = " + id);
                TicketTransferTests.Unmake(site);
            }
        }

        [Fact]
        public void AnAllDayEventIsSentToTheCalendarEndingAfterItsLastDayAndItsDialogShowsItsLastDay()
        {
            // fullcalendar drops an all-day event's times and reads its end as exclusive: the feed's end is the day after the last day
            TicketTransferTests.MakeAdminAnAgent(site, site.Admin());
            var browser = site.Admin();
            var fields = new Dictionary<string, string> { ["title"] = "Inventory days", ["typeid"] = "1", ["startdate"] = "05/10/2024", ["starttime"] = "",
                ["enddate"] = "05/12/2024", ["endtime"] = "", ["allday"] = "on" };
            string id = Add(browser, fields);
            try
            {
                string feed = site.Html(browser, "/Calendar/CalendarActions.aspx?action=getevents&start=2024-05-01&end=2024-06-01");
                Assert.Matches("\"start\": \"5/10/2024 12:00:00 AM\",[^}]*\"end\": \"5/13/2024 12:00:00 AM\",\\s*\"allDay\": true", feed);
                string dialog = site.Html(browser, "/Calendar/CalendarActions.aspx?action=scheduleinfo&id=" + id);
                Assert.Contains("id=\"enddate\" name=\"enddate\" value=\"05/12/2024\"", dialog);
            }
            finally { Delete(browser, id); }
        }

        [Fact]
        public void AReminderOrEventLinkShowsTheCalendarAtTheEventsDateWithItsDialogOpen()
        {
            // the Tasks widget's and the masters' reminders link to ?reid=<id>[&edit=1]; calendar_calendar reads it into currentReminder, ?eid= into currentEvent
            TicketTransferTests.MakeAdminAnAgent(site, site.Admin());
            var browser = site.Admin();
            var day = System.DateTime.Today.AddDays(-3);
            string date = day.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            var fields = new Dictionary<string, string> { ["title"] = "Vendor visit", ["typeid"] = "1", ["startdate"] = date, ["starttime"] = "10:00",
                ["enddate"] = date, ["endtime"] = "11:00", ["reminder"] = "15" };
            string id = Add(browser, fields);
            try
            {
                browser = site.Admin(); // signed in again: the due reminder is in the user's cache
                string opened = "<div id=\"calendar\" data-view=\"agendaWeek\" data-date=\"" + day.ToString("yyyy-MM-dd") + "\" data-event=\"" + id + "\">";
                string page = site.Html(browser, "/Calendar/Default.aspx?reid=" + id + "&edit=1");
                Assert.Contains(opened, page);
                Assert.Contains("defaultDate: $('#calendar').data('date'),", page);
                Assert.Contains("if ($('#calendar').data('event')) eventDialog('&id=' + $('#calendar').data('event'));", page);
                Assert.Contains(opened, site.Html(browser, "/Calendar/Default.aspx?eid=" + id));
            }
            finally { Delete(browser, id); }
        }

        [Fact]
        public void TheEventDialogUnbindsEachHandlerItBindsOnTheDocument()
        {
            // the dialog is loaded into the calendar page each time it opens: a handler bound on the document without .off first
            // runs once more for each opening (Select ticket asked selectticketforevent as many times, opening as many dialogs)
            TicketTransferTests.MakeAdminAnAgent(site, site.Admin());
            try
            {
                // and the Select ticket dialog that it opens (its filter, next and previous page asked selectmergeable once more each time)
                foreach (string path in new[] { "/Calendar/CalendarActions.aspx?action=scheduleinfo", "/helpdesk/HelpdeskActions2.aspx?action=selectticketforevent" })
                {
                    string dialog = site.Html(site.Admin(), path);
                    var bound = Regex.Matches(dialog, @"\$\(document\)\.on\(('[^']*', '[^']*')");
                    Assert.Equal(4, bound.Count); // Select ticket / Change, Remove, the start date, Make me creator; a ticket picked, the filter, next, previous
                    foreach (Match on in bound)
                        Assert.Contains("$(document).off(" + on.Groups[1].Value + ");\r\n    $(document).on(" + on.Groups[1].Value, dialog);
                }
            }
            finally { TicketTransferTests.Unmake(site); }
        }

        [Fact]
        public void AnEventTypeFilterEndingInACommaIsSavedAndHoldsAfterSigningInAgain()
        {
            TicketTransferTests.MakeAdminAnAgent(site, site.Admin());
            try
            {
                var filter = new FormUrlEncodedContent(new Dictionary<string, string> { ["disabledIDs"] = "1," });
                Assert.Equal(HttpStatusCode.OK, site.Admin().PostAsync(site.Url("/Calendar/CalendarActions.aspx?action=changeeventtypefilter"), filter).Result.StatusCode);
                Assert.Contains("<input type=\"checkbox\" class=\"eventtype\" value=\"1\" />", site.Html(site.Admin(), "/Calendar/Default.aspx")); // signed in again: read from htblcalendarsettings
            }
            finally
            {
                site.Execute("DELETE FROM htblcalendarsettings");
                TicketTransferTests.Unmake(site);
            }
        }

        [Fact]
        public void ATeamFilterSavedThroughItsActionLeavesOutTheOtherEventsAndHoldsAfterSigningInAgain()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                browser = site.Admin();
                string agent = site.Scalar("SELECT agentid FROM htblagents WHERE userid = 1").ToString();
                // the agent the first run made is in the agents' cache at once: the page lists it
                Assert.Contains("<input type=\"checkbox\" class=\"agentfilter\" value=\"" + agent + "\" />", site.Html(browser, "/Calendar/Default.aspx"));
                var fields = new Dictionary<string, string> { ["title"] = "Standup of the agent", ["typeid"] = "1", ["startdate"] = "03/04/2024", ["starttime"] = "09:00",
                    ["enddate"] = "03/04/2024", ["endtime"] = "10:00", ["agents"] = agent };
                Assert.Contains("\"Error\":false", Save(browser, fields));
                fields["title"] = "Meeting of the team"; fields["agents"] = ""; fields["teams"] = "1";
                Assert.Contains("\"Error\":false", Save(browser, fields));
                const string feed = "/Calendar/CalendarActions.aspx?action=getevents&start=2024-03-01&end=2024-03-08";
                Assert.Contains("Standup of the agent", site.Html(browser, feed));

                var filter = new FormUrlEncodedContent(new Dictionary<string, string> { ["teamIDs"] = "1" });
                Assert.Equal(HttpStatusCode.OK, browser.PostAsync(site.Url("/Calendar/CalendarActions.aspx?action=changeteamfilter"), filter).Result.StatusCode);
                Assert.Equal("1", site.Scalar("SELECT TeamFilter FROM htblcalendarsettings WHERE userid = 1"));
                Assert.DoesNotContain("Standup of the agent", site.Html(browser, feed));

                browser = site.Admin(); // signed in again: the filter is read from htblcalendarsettings
                string events = site.Html(browser, feed);
                Assert.Contains("Meeting of the team", events);
                Assert.DoesNotContain("Standup of the agent", events);
                Assert.Contains("<input type=\"checkbox\" class=\"teamfilter\" value=\"1\" checked=\"checked\" /> Helpdesk", site.Html(browser, "/Calendar/Default.aspx"));
            }
            finally
            {
                foreach (string title in new[] { "Standup of the agent", "Meeting of the team" })
                {
                    object id = site.Scalar("SELECT IFNULL(MAX(scheduleid), 0) FROM htblschedule WHERE title = '" + title + "'");
                    browser.PostAsync(site.Url("/Calendar/CalendarActions.aspx?action=deleteevent&id=" + id), new StringContent("")).Wait();
                    foreach (string table in new[] { "htblscheduleagents", "htblscheduleteams", "htblschedule" })
                        site.Execute("DELETE FROM " + table + " WHERE scheduleid = " + id);
                }
                site.Execute("DELETE FROM htblcalendarsettings");
                TicketTransferTests.Unmake(site);
            }
        }
    }
}
