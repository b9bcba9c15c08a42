using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Scheduled deployments' Add Schedule (~/deployment/ScheduleActions.aspx?action=addSchedule): its Start picker is given
    /// the user's date and time format in the pickers' tokens (jQuery UI's date, the timepicker add-on's time), so the start it writes
    /// is the one the save parses (DateTimeFormat) and the schedule is listed.</summary>
    [Collection("site")]
    public class ScheduleStartPickerTests
    {
        const string Actions = "/deployment/ScheduleActions.aspx";
        readonly Site site;
        public ScheduleStartPickerTests(Site site) { this.site = site; }

        [Fact]
        public void AStartWrittenByTheDatePickerIsSavedAndListed()
        {
            var browser = site.Admin();
            string form = site.Html(browser, Actions + "?action=addSchedule");
            var picker = Regex.Match(form, "var format = \"([^\"]*)\";\\s*\\$\\(\"#datepicker\"\\)\\.datetimepicker\\(\\{ dateFormat: format, timeFormat: \"([^\"]*)\"");
            Assert.True(picker.Success, "no date and time picker");
            Assert.Equal("mm/dd/yy", picker.Groups[1].Value);
            // the default start, tomorrow, has a two-digit day as the save's dd needs
            Assert.Contains("$('#datepicker').val(date.format(\"MM/DD/YYYY HH:mm:ss\"));", form);

            // the 5th picked: the date as jQuery UI writes mm/dd/yy, the time as the add-on writes HH:mm:ss
            string start = new DateTime(2027, 1, 5, 4, 30, 0).ToString(picker.Groups[1].Value.Replace("mm", "MM").Replace("yy", "yyyy") + " " + picker.Groups[2].Value, CultureInfo.InvariantCulture);
            Assert.Equal("01/05/2027 04:30:00", start);
            string answer = site.PostBack(browser, Actions + "?action=addSchedule", form, new Dictionary<string, string>
            {
                ["name"] = "Picked start", ["startTime"] = start, ["executionMode"] = "Once", ["DayExecuteTimes"] = "once",
            }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Matches("<td axis=\"Name\">Picked start</td>[\\s\\S]*?01/05/2027 04:30:00", site.Html(browser, "/deployment/deploymentSchedules.aspx"));
        }

        [Fact]
        public void TheStartPickerOfASecondDialogOnThePageCloses()
        {
            var browser = site.Admin();
            // each open of the dialog runs the MultiDatesPicker that its markup links, so a page's second dialog runs it again
            string form = site.Html(browser, Actions + "?action=addSchedule");
            string script = site.Html(browser, Regex.Match(form, "<script type=\"text/javascript\" src=\"([^\"]*multidatespicker[^\"]*)\"").Groups[1].Value);
            var js = new Jint.Engine(o => o.Constraints.MaxRecursionDepth = 64);
            js.Execute(@"var hidden = 0, window = {}, jQuery = { ui: {}, fn: {}, extend: function (a, b) { for (var k in b) a[k] = b[k]; return a; },
                datepicker: { _curInst: { input: [{}], inline: false }, _hideDatepicker: function () { hidden++; } } };");
            js.Execute(script);
            js.Execute(script);
            // the Start picker is closed (Done, a click beside it, the dialog's Cancel or Save): jQuery UI's own hide runs, once
            js.Execute("jQuery.datepicker._hideDatepicker();");
            Assert.Equal("1", js.Evaluate("hidden").ToString());
        }
    }
}
