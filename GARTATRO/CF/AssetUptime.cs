/*
 * Builds a per-asset on/off timeline over one month or one Monday-based week and returns the
 * results through ref parameters. First it picks the window and counts its weekdays up to now.
 * Then it reads the uptime events inside the window, and the latest event before it, which gives
 * the starting state. Each day is split into slots of minuteInterval minutes. Walking the slots in
 * time order, the code advances through the sorted events, records each slot's state, totals the
 * on-minutes and records marker times keyed by day and slot. All this happens only when the
 * last-seen time parses as a date.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Web;

namespace GARTATRO.CF
{
    public static class AssetUptime
    {
        /// <summary>
        /// Only the outputs assigned here come back to the caller. The new lastSeen value reaches
        /// just the local copy, since that parameter is passed by value.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref int[,] dsUptimeData, ref int[] dsMinutesOn, ref List<KeyValuePair<string, DateTime>> dsDateList, int minuteInterval, string lastSeen, ref int[] averageDaysOn, ref int weekdays, ref int weekdaysontotal, ref bool daysbefore)
        {
            var context = HttpContext.Current;
            General.CheckWebsiteAccess();

            weekdays = 0;
            weekdaysontotal = 0;

            DateTime startTime;

            int numberOfDays, hour, minute, day, i, previousStateType;
            // "year" counts back from the current year: 0 means this year and 1 means last year.
            int year = context.Request["year"] == null ? 0 : int.Parse(context.Request["year"]);
            try
            {
                // If the query or ToString fails, the error is swallowed and the lastSeen passed
                // in is kept.
                lastSeen = DB.ExecuteScalar("SELECT TOP 1 Lasttime FROM TsysLastscan WHERE (AssetID = @AID) AND (CFGcode = 71)", DB.NewDBParameter("@AID", context.Request["AssetID"])).ToString();
            }
            catch { }
            //Pass in a certain month
            if (context.Request["month"] != null)
            {
                // The window spans the whole month, so later slots can lie past now.
                numberOfDays = DateTime.DaysInMonth(DateTime.Now.Year - year, int.Parse(context.Request["month"]));
                startTime = new DateTime(DateTime.Now.Year - year, int.Parse(context.Request["month"]), 1);
            }
            else if (context.Request["weeksback"] != null)
            {
                numberOfDays = 7;
                DateTime start = General.StartOfWeek(DateTime.Now, DayOfWeek.Monday);
                // "weeksback" moves the start back a whole number of weeks from this week's
                // Monday. For example, 2 moves it back 14 days.
                DateTime goto_start = start.Subtract(new TimeSpan(int.Parse(context.Request["weeksback"]) * 7, 0, 0, 0));
                startTime = goto_start.Date;
            }
            //Last week
            else
            {
                numberOfDays = 7;
                //Only show results from monday till sunday
                startTime = General.StartOfWeek(DateTime.Now, DayOfWeek.Monday);
            }

            // Counts Monday-to-Friday days whose start is not after now. Days later in the window
            // are left out of weekdays.
            for (int k = 0; k < numberOfDays; k++)
            {
                if (startTime.AddDays(k) > DateTime.Now)
                {
                    break;
                }
                if (startTime.AddDays(k).DayOfWeek != DayOfWeek.Sunday && startTime.AddDays(k).DayOfWeek != DayOfWeek.Saturday)
                {
                    weekdays++;
                }
            }

            DataTable dsEvents = DB.ExecuteDataset("SELECT EventTime, EventType FROM tblUptime WHERE AssetId=@AID AND EventTime BETWEEN @dateStart AND @date ORDER BY EventTime ASC",
                DB.NewDBParameter("@AID", context.Request["AssetID"]), DB.NewDBParameter("@dateStart", startTime), DB.NewDBParameter("@date", DateTime.Now + new TimeSpan(0, 0, 0)));
            
            // daysbefore is only ever set to true here. It reports whether any event exists before
            // the window.
            if (DB.ExecuteDataset("SELECT TOP 1 EventTime FROM tblUptime WHERE AssetId=@AID AND EventTime < @dateStart",
                DB.NewDBParameter("@AID",context.Request["AssetID"]), DB.NewDBParameter("@dateStart", startTime)).Rows.Count > 0)
            {
                daysbefore = true;
            }
            
            // The latest event before the window gives the state at the first slot. With none, the
            // state starts as -1, meaning unknown.
            DataTable dsEventsBefore = DB.ExecuteDataset("SELECT TOP 1 EventTime, EventType FROM tblUptime WHERE AssetId=@AID AND EventTime < @dateStart ORDER BY EventTime DESC",
                DB.NewDBParameter("@AID",context.Request["AssetID"]), DB.NewDBParameter("@dateStart", startTime));
            dsMinutesOn = new int[numberOfDays];
            for (day = 0; day < numberOfDays; day++)
            {
                dsMinutesOn[day] = 0;
            }
            DateTime currentDate = startTime;

            i = 0;
            previousStateType = (dsEventsBefore.Rows.Count == 0 ? -1 : int.Parse(dsEventsBefore.Rows[0]["EventType"].ToString())); //No info? we assume it's off. Else, default to first state.
            // With minuteInterval 15 each day has 1440/15 = 96 slots. The hour and minute loops
            // fill them all only when the interval divides 60 evenly.
            dsUptimeData = new int[numberOfDays, 1440 / minuteInterval];

            dsDateList = new List<KeyValuePair<string, DateTime>>();

            DateTime lastSeenTime;
            // If lastSeen does not parse, the arrays stay at their zero values and dsDateList
            // stays empty. The "0" fallback entry is also not added.
            if (DateTime.TryParse(lastSeen, out lastSeenTime))
            {
                for (day = 0; day < numberOfDays; day++)
                {
                    for (hour = 0; hour < 24; hour++)
                    {
                        for (minute = 0; minute < 60; minute += minuteInterval)
                        {
                            //If last time X is lower than found events for this day, just copy the previous state untill alll events are read.
                            if (i >= dsEvents.Rows.Count)
                            {
                                //Add seen hint to last marker date
                                if (previousStateType != -1 && new DateTime(currentDate.Year, currentDate.Month, currentDate.Day, hour, minute, 0) > lastSeenTime)
                                {
                                    // After the events run out, the first slot past the last-seen
                                    // time gets a marker holding lastSeenTime. From then on the
                                    // state is -1. For example, hour 10 and minute 30 at a
                                    // 15-minute interval on day 2 gives the key "2_42".
                                    dsDateList.Add(new KeyValuePair<string, DateTime>(day.ToString(CultureInfo.InvariantCulture) + "_" + ((hour * 60 / minuteInterval) + (minute / minuteInterval)).ToString(CultureInfo.InvariantCulture), lastSeenTime));
                                    previousStateType = -1;
                                }
                            }
                            else //Update the previousstate tracker if an event happenend on this interval... 
                            {
                                DateTime date = (DateTime)dsEvents.Rows[i]["EventTime"];
                                // At most one event is used per slot. If several events fall in
                                // one interval, the later ones are applied in the following slots.
                                if (date <= new DateTime(currentDate.Year, currentDate.Month, currentDate.Day, hour, minute, 0))
                                {
                                    previousStateType = int.Parse(dsEvents.Rows[i]["EventType"].ToString());
                                    dsDateList.Add(new KeyValuePair<string, DateTime>(day.ToString(CultureInfo.InvariantCulture) + "_" + ((hour * 60 / minuteInterval) + (minute / minuteInterval)).ToString(CultureInfo.InvariantCulture), date));
                                    i++;
                                }
                            }
                            // Every slot stores the current state, whether or not an event was
                            // used in it.
                            dsUptimeData[day, (hour * 60 / minuteInterval) + (minute / minuteInterval)] = previousStateType;
                            // Event types 1 and 4 count as on. Each such slot adds one interval to
                            // the day's total, and on Monday to Friday it also adds to the weekday
                            // total.
                            if (previousStateType == 1 || previousStateType == 4) //For I=1 or 4 ON
                            {
                                dsMinutesOn[day] += minuteInterval;
                                //Reserved for weekday data
                                if (currentDate.DayOfWeek != DayOfWeek.Sunday && currentDate.DayOfWeek != DayOfWeek.Saturday)
                                {
                                    weekdaysontotal += minuteInterval;
                                }
                            }
                        }
                    }
                    // Advancing currentDate by one day keeps slot times, weekday tests and the day
                    // index in step.
                    currentDate = currentDate + (new TimeSpan(1, 0, 0, 0));

                }
                //If no date is set, add one manually
                if (dsDateList.Count == 0)
                {
                    // Makes sure callers get at least one marker, anchored at the window start.
                    dsDateList.Add(new KeyValuePair<string, DateTime>("0", startTime));
                }
            }
        }
        /// <summary>
        /// Returns the same date at 23:59:59.999. StartOfDay below returns it at midnight.
        /// </summary>
        private static DateTime EndOfDay(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, date.Day, 23, 59, 59, 999);
        }

        private static DateTime StartOfDay(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, 0);
        }
    }
}
