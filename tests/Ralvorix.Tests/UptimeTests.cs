using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>An asset's uptime /AssetUptime.aspx (GARTATRO.CF.AssetUptime over tblUptime) on the running site:
    /// a month (&amp;month, &amp;year back) and a week (&amp;action=week&amp;weeksback) of an asset's on/off events; the asset's
    /// month tab /uptime.aspx?maindet=month executes it for this month.</summary>
    [Collection("site")]
    public class UptimeTests
    {
        readonly Site site;
        public UptimeTests(Site site) { this.site = site; }


        long NewComputer(string name)
        {
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain) VALUES ('" + name + "', '" + name + "', -1, '192.0.2.40', -1, 'TESTDOM')");
            long id = Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = '" + name + "'"));
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) VALUES (" + id + ", 1)");
            return id;
        }

        void Event(long asset, DateTime time, int type) =>
            site.Execute("INSERT INTO tblUptime (assetid, eventtime, eventtype) VALUES (" + asset + ", '" + time.ToString("yyyy-MM-dd HH:mm:ss") + "', " + type + ")");

        string Page(HttpClient browser, string path)
        {
            var page = site.Get(browser, path);
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            return page.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void AMonthShowsTheMinutesOnOfEachDayAndTheAverages()
        {
            var browser = site.Admin();
            long pc = NewComputer("PC-UPTIME");
            int year = DateTime.Now.Year - 1;
            var day = new DateTime(year, 3, 1);
            while (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday) day = day.AddDays(1);
            Event(pc, day.AddHours(8), 1);
            Event(pc, day.AddHours(17), 2);
            site.Execute("INSERT INTO tsysLastScan (assetid, cfgcode, lasttime) VALUES (" + pc + ", '71', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')");
            int weekdays = 0;
            for (var d = new DateTime(year, 3, 1); d.Month == 3; d = d.AddDays(1))
                if (d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday) weekdays++;

            string html = Page(browser, "/AssetUptime.aspx?AssetID=" + pc + "&month=3&year=1");
            Assert.Contains("<p id=\"calendarYear\">March " + year + "</p>", html);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(html, "class=\"assetOn\">09:00</li>"));
            Assert.Equal(30, System.Text.RegularExpressions.Regex.Matches(html, "class=\"assetOn\">00:00</li>").Count);
            Assert.Contains(">0d 9h 0m</li>", html);
            Assert.Contains("font-size: 9px;\">00:17</li>", html); // 540 minutes over 31 days
            Assert.Contains("font-size: 9px;\">00:" + (540 / weekdays).ToString("00") + "</li>", html);

            // the asset's month tab: on since last year, last seen at 02:59 on the 1st of this month
            long seen = NewComputer("PC-UPMONTH");
            var first = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            site.Execute("UPDATE tblAssets SET Lastseen = '" + first.AddMinutes(179).ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE AssetID = " + seen);
            Event(seen, first.AddMonths(-6), 1);
            html = Page(browser, "/uptime.aspx?AssetID=" + seen + "&maindet=month");
            Assert.Contains("<p id=\"calendarYear\">" + first.ToString("MMMM yyyy", System.Globalization.CultureInfo.InvariantCulture) + "</p>", html);
            Assert.Contains("id=\"previousMonth\"", html);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(html, "class=\"assetOn\">03:00</li>"));
            Assert.Contains(">0d 3h 0m</li>", html);
        }

        [Fact]
        public void AnEventOnTheThirteenthIsMarkedOnThatDayOnly()
        {
            var browser = site.Admin();
            long pc = NewComputer("PC-UPMARK");
            var day = new DateTime(DateTime.Now.Year - 1, 3, 13);
            Event(pc, day.AddMinutes(6), 1); // day 12, pixel 3 (2 minutes a pixel): the 2nd (day 1) stays whole at pixel 23
            Event(pc, day.AddHours(10), 2);
            site.Execute("INSERT INTO tsysLastScan (assetid, cfgcode, lasttime) VALUES (" + pc + ", '71', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')");

            string html = Page(browser, "/AssetUptime.aspx?AssetID=" + pc + "&month=3&year=1");
            Assert.Contains("data-date1=\"00:06\" data-date2=\"10:00\"", html);
            Assert.Equal(30, System.Text.RegularExpressions.Regex.Matches(html, "class=\"calendarColor\" width=\"720\"").Count);
        }

        [Fact]
        public void AWeekBackCountsItsEventsAndAnAssetWithoutUptimeHasNoData()
        {
            var browser = site.Admin();
            long pc = NewComputer("PC-UPWEEK");
            var monday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7) - 7);
            Event(pc, monday.AddDays(1).AddHours(10), 4);
            Event(pc, monday.AddDays(1).AddHours(12).AddMinutes(30), 5);
            string lastSeen = WebUtility.UrlEncode(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            string html = Page(browser, "/AssetUptime.aspx?AssetID=" + pc + "&action=week&weeksback=1&lastSeen=" + lastSeen);
            Assert.Contains("class=\"assetOn\">02:30</li>", html);
            Assert.Contains(">0d 2h 30m</li>", html);
            Assert.Contains("00:21</li>", html); // 150 minutes over 7 days
            Assert.Contains("data-wd=\"5\"", html);
            Assert.Contains("00:30</li>", html); // over 5 weekdays

            html = Page(browser, "/AssetUptime.aspx?AssetID=" + NewComputer("PC-NOUPTIME") + "&action=week&weeksback=1");
            Assert.Contains("No data to display for this week yet.", html);
            Assert.DoesNotContain("assetOn", html);
        }
    }
}
