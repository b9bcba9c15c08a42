/*
 * Builds the data for a time-based chart widget. Load either stores the posted form settings as an
 * XML state on the current page handler or loads the saved state, and then always calls
 * generateTimeChart. generateTimeChart lists the chart reports that the user's roles allow and
 * puts the state back into the form controls. It turns the selected time range into a start and
 * end moment and runs the report's stored SQL once, only to learn how many columns it returns.
 * From that count it wraps the SQL in a grouping query, with hour, day, month or year buckets
 * chosen by the range length and optionally folded into totals or averages. It then reshapes the
 * rows into the data dictionary, keyed by bucket label and then by series name, and reports every
 * outcome, failures included, through the ref parameters.
 */
using ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control;
using ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Server;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

/*
 * All the TimeChart logic is in here.
 * It gets the report and times, checks for all the cases, and shows the data according to the situation.
 */
namespace GARTATRO.Widgets
{
    public static class TimeChart
    {
        /// <summary>
        /// Saved in the state as its int value and read back with a cast, so the order of members
        /// decides what a stored number means. Custom takes its dates from the state, while every
        /// other member is recomputed from the clock each time the chart is generated.
        /// </summary>
        public enum TimeRange
        {
            Custom,
            Last24Hours,
            Today,
            Yesterday,
            ThisWeek,
            Last7Days,
            ThisMonth,
            Last30Days,
            ThisYear,
            Last12Months,
            PreviousYear,
            Last5Years
        }

        /// <summary>
        /// Needs the current HTTP handler to be a BaseControl, because the cast below fails
        /// otherwise. On a save request the settings come from Request fields and the checkbox
        /// controls. Otherwise the state is loaded. Either way generateTimeChart then reads
        /// everything back from the state, so the values assigned here to timeRange, startdate and
        /// enddate are computed again there.
        /// </summary>
        public static void Load(ref HtmlForm widgetForm, ref string myCount, ref string myUrl, 
            ref string chartoptions, ref string charttypeselected, ref Dictionary<string, Dictionary<string, double>> data, 
            ref string error, ref int height, ref string legendposition, ref bool showdata, ref bool showlegend, ref string title, 
            ref CheckBox chkShowlegend, ref DropDownList drplegendposition, ref DropDownList report, ref TextBox txtheight, 
            ref RadioButtonList charttype, ref DateTime startdate, ref DateTime enddate, ref TimeRange timeRange,
            ref CheckBox chkAverages, ref CheckBox chkTotals, ref int labelAngle)
        {
            HttpContext context = HttpContext.Current;
            BaseControl baseControl = (BaseControl)HttpContext.Current.CurrentHandler;
            widgetForm.Action = baseControl.FormAction;
            // The chart-type list is cleared and rebuilt on every call, so Column and Line are its
            // only values. Each item's text is an HTML image tag followed by the translated label.
            charttype.Items.Clear();
            charttype.Items.Add(new ListItem("<img src=\"" + General.PathPrefix() + "images/chart_column.png\" width=\"16\" height=\"16\" /> " + Tr.Do("Column", Tr.TranslationEncoding.Html), "Column"));
            charttype.Items.Add(new ListItem("<img src=\"" + General.PathPrefix() + "images/chart_line.png\" width=\"16\" height=\"16\" /> " + Tr.Do("Line", Tr.TranslationEncoding.Html), "Line"));

            if (baseControl.IsSaveState())
            {
                // Selected time-range.
                timeRange = context.Request["standardTimeRange"] != null ? (TimeRange)int.Parse(context.Request["standardTimeRange"]) : TimeRange.Custom;

                // If the time-range is custom, we'll try parsing both dates.
                if (timeRange == TimeRange.Custom)
                {
                    // Only a Custom range takes its dates from the request, and they must match
                    // the user's DateFormat exactly for ParseExact to succeed.
                    try
                    {
                        startdate = DateTime.ParseExact(context.Request["startdate"], User.Current().DateFormat, CultureInfo.InvariantCulture);
                        // The end moves to the last tick of its day, so the picked end day is
                        // included in full. For example, an end day parsed as 00:00 becomes 00:00
                        // plus one day minus one tick, which is 23:59:59.9999999 of the same day.
                        enddate = DateTime.ParseExact(context.Request["enddate"], User.Current().DateFormat, CultureInfo.InvariantCulture).AddDays(1).AddTicks(-1);
                    }
                    catch (FormatException)
                    {
                        // MinValue on both dates marks the range as unusable. They are saved like
                        // this, read back in generateTimeChart, and there produce the
                        // invalid-dates error instead of a query.
                        startdate = DateTime.MinValue;
                        enddate = DateTime.MinValue;
                    }
                }

                // The state is rebuilt from scratch on each save, so an element not added here is
                // gone afterwards. generateTimeChart reads chartreport, charttype, txtheight,
                // showlegend and legendposition with no fallback, and only timerange, average and
                // totals have defaults.
                baseControl.State = new XElement("bc.State", "");
                baseControl.State.Add(new XElement("chartreport", context.Request["report"]));
                baseControl.State.Add(new XElement("charttype", context.Request["charttype"]));
                baseControl.State.Add(new XElement("txtheight", context.Request["txtheight"]));
                // Dates are written with the invariant culture so that DateTime.Parse with the
                // same culture reads them back in generateTimeChart. For non-custom ranges the
                // stored dates are ignored, because those ranges are recomputed from the clock.
                baseControl.State.Add(new XElement("startdate", startdate.ToString(CultureInfo.InvariantCulture)));
                baseControl.State.Add(new XElement("enddate", enddate.ToString(CultureInfo.InvariantCulture)));
                baseControl.State.Add(new XElement("timerange", (int)timeRange));
                baseControl.State.Add(new XElement("showlegend", chkShowlegend.Checked));
                baseControl.State.Add(new XElement("average", chkAverages.Checked));
                baseControl.State.Add(new XElement("totals", chkTotals.Checked));
                baseControl.State.Add(new XElement("legendposition", HttpContext.Current.Request["drplegendposition"]));
                baseControl.SaveState();
            }
            else
            {
                // No request values are read on this path. If State is still null afterwards,
                // generateTimeChart shows the select-a-report prompt with default control values.
                baseControl.LoadState();
            }
            // Runs after both branches, so the chart is always built from the state and never
            // straight from the posted fields.
            generateTimeChart(ref chartoptions, ref charttypeselected, ref data, ref error, ref height, ref legendposition, ref showdata, ref showlegend, ref title, ref chkShowlegend, ref drplegendposition, ref report, ref txtheight, ref charttype, ref startdate, ref enddate, ref timeRange, ref chkAverages, ref chkTotals, ref labelAngle);
        }

        /// <summary>
        /// Every exception ends in the catch at the bottom and becomes the error text, so callers
        /// see failure only through error. data is replaced only once both queries have run. Any
        /// earlier exit or exception leaves the caller's data as it was.
        /// </summary>
        private static void generateTimeChart(ref string chartoptions, ref string charttypeselected, ref Dictionary<string, Dictionary<string, double>> data, ref string error, ref int height, ref string legendposition, ref bool showdata, ref bool showlegend, ref string title, ref CheckBox chkShowlegend, ref DropDownList drplegendposition, ref DropDownList report, ref TextBox txtheight, ref RadioButtonList charttype, ref DateTime startdate, ref DateTime enddate, ref TimeRange timeRange, ref CheckBox chkAverages, ref CheckBox chkTotals, ref int labelAngle)
        {
            try
            {
                DataTable reportTable = new DataTable();
                string query;
                DataTable timeChartsTable = new DataTable();

                // The offered reports depend on two rights. Agents with asset-management access
                // see every object whose name contains timechart. Asset-management users who are
                // not agents get the same list minus names containing timechartHD. Agents without
                // asset-management access get only timechartHD names. Anyone else gets an empty
                // table.
                if ((User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement)) && (User.Current().IsAgent()))
                {
                    timeChartsTable = DB.ExecuteDataset("SELECT DBobjName, Displayname FROM tsysDBobjects WHERE DBobjName LIKE '%timechart%' order by Displayname asc", true);
                }
                else if (User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement))
                {
                    timeChartsTable = DB.ExecuteDataset("SELECT DBobjName, Displayname FROM tsysDBobjects WHERE DBobjName LIKE '%timechart%' AND DBobjName NOT LIKE '%timechartHD%' order by Displayname asc", true);
                }
                else if (User.Current().IsAgent())
                {
                    timeChartsTable = DB.ExecuteDataset("SELECT DBobjName, Displayname FROM tsysDBobjects WHERE DBobjName LIKE '%timechartHD%' order by Displayname asc", true);
                }

                // Report not yet selected.
                if (((BaseControl)HttpContext.Current.CurrentHandler).State == null)
                {
                    // With no state the method only binds the list and sets defaults. No report
                    // query runs, and data is left untouched.
                    error = Tr.Do("Please select a report to show.", Tr.TranslationEncoding.Html);

                    // Fill in the report drop-down.
                    report.DataSource = timeChartsTable;
                    report.DataTextField = "DisplayName";
                    report.DataValueField = "DBObjName";
                    report.DataBind();

                    // Give the drop-downs and such their default values.
                    txtheight.Text = "auto";
                    charttype.SelectedValue = "Column";
                    drplegendposition.SelectedValue = "ne";

                    // Default time range.
                    timeRange = TimeRange.Today;

                    chkShowlegend.Checked = true;
                }
                else if (timeChartsTable.Rows.Count > 0)
                {
                    // Apply the current state from the xml.
                    string state = ((BaseControl)HttpContext.Current.CurrentHandler).State.Element("chartreport").Value;

                    // Fill in the report drop-down.
                    report.DataSource = timeChartsTable;
                    report.DataTextField = "DisplayName";
                    report.DataValueField = "DbObjName";
                    report.DataBind();

                    // Apply saved settings.
                    report.SelectedValue = state;
                    // A missing charttype or other unguarded element makes Element return null, so
                    // reading Value throws and the outer catch turns that into the error text.
                    charttypeselected = ((BaseControl)HttpContext.Current.CurrentHandler).State.Element("charttype").Value;
                    charttype.SelectedValue = charttypeselected;
                    txtheight.Text = ((BaseControl)HttpContext.Current.CurrentHandler).State.Element("txtheight").Value;
                    // XElement wrote the checkbox value in XML form as true or false, which
                    // bool.Parse accepts because it ignores case.
                    showlegend = bool.Parse(((BaseControl)HttpContext.Current.CurrentHandler).State.Element("showlegend").Value);
                    legendposition = ((BaseControl)HttpContext.Current.CurrentHandler).State.Element("legendposition").Value;

                    chkShowlegend.Checked = showlegend;
                    drplegendposition.SelectedValue = legendposition;

                    // Some states won't have these time-range variables (yet), we'll default just in case.
                    try
                    {
                        // If any of the three elements is missing, reading Value throws and the
                        // catch resets all three together, even values that were already read. An
                        // int that matches no enum member is still cast, and it reaches the switch
                        // default below.
                        timeRange = (TimeRange)int.Parse(((BaseControl)HttpContext.Current.CurrentHandler).State.Element("timerange").Value);
                        chkAverages.Checked = bool.Parse(((BaseControl)HttpContext.Current.CurrentHandler).State.Element("average").Value);
                        chkTotals.Checked = bool.Parse(((BaseControl)HttpContext.Current.CurrentHandler).State.Element("totals").Value);
                    }
                    catch
                    {
                        timeRange = TimeRange.Today;
                        chkAverages.Checked = false;
                        chkTotals.Checked = false;
                    }

                    // Set the options depending on charttype.
                    if (charttypeselected.ToLower() == "column")
                    {
                        // A jqPlot options fragment that carries its own leading comma and selects
                        // the bar renderer for column charts. Line charts add nothing.
                        chartoptions = ",renderer:$.jqplot.BarRenderer";
                    }
                    else
                    {
                        chartoptions = "";
                    }

                    // Set the height of the chart.
                    try
                    {
                        // Both auto and any text that int.Parse rejects end with a height of 300.
                        if (txtheight.Text.ToLowerInvariant() == "auto")
                        {
                            height = 300;
                        }
                        else
                        {
                            height = int.Parse(txtheight.Text);
                        }
                    }
                    catch (Exception)
                    {
                        height = 300;
                    }

                    // Tables for the chart, with data we'll need.
                    DataTable table;

                    // Today's date, we'll need this a lot.
                    DateTime currentday = DateTime.Today;
                    // currentday is midnight today, and currentday24 is the current moment. Only
                    // Last24Hours and the default case use the moment.
                    DateTime currentday24 = DateTime.Now;

                    // Now that we have our state, we'll check the selected time-range.
                    // Now all of the cases for a time-range selection.
                    switch (timeRange)
                    {
                        // The dates come back from the state exactly as Load wrote them. A failed
                        // parse, or a MinValue that was saved, leaves both at MinValue, and the
                        // check after the switch then rejects the range.
                        case TimeRange.Custom:
                            // First we try to get both settings, if these don't exist, we set them as minvalue.
                            try
                            {
                                startdate = DateTime.Parse(((BaseControl)HttpContext.Current.CurrentHandler).State.Element("startdate").Value, CultureInfo.InvariantCulture);
                                enddate = DateTime.Parse(((BaseControl)HttpContext.Current.CurrentHandler).State.Element("enddate").Value, CultureInfo.InvariantCulture);
                            }
                            catch (FormatException)
                            {
                                startdate = DateTime.MinValue;
                                enddate = DateTime.MinValue;
                            }
                            break;
                        case TimeRange.Last24Hours:
                            // Cuts the clock back to a whole hour and then goes 23 hours further
                            // back. For example, at 14:37:25.3 the start becomes 15:00:00 on the
                            // previous day. The last AddTicks drops the fraction of a second.
                            startdate = currentday24.AddHours(-23).AddMinutes(currentday24.Minute * -1).AddSeconds(currentday24.Second * -1).AddTicks(-(currentday24.Ticks % TimeSpan.TicksPerSecond));
                            // The end is the last second of the current hour, so 14:37:25.3 gives
                            // 14:59:59. The span is just under 24 hours, so the data is grouped
                            // into hourly buckets, and the result has 24 hour labels from 15:00 to
                            // 14:00.
                            enddate = currentday24.AddMinutes(currentday24.Minute * -1).AddSeconds(currentday24.Second * -1).AddHours(1).AddSeconds(-1).AddTicks(-(currentday24.Ticks % TimeSpan.TicksPerSecond));
                            break;
                        case TimeRange.Today:
                            startdate = currentday;
                            // From midnight to the last tick of today. diff is one tick short of a
                            // day, so the chart uses hourly buckets.
                            enddate = currentday.AddDays(1).AddTicks(-1);
                            break;
                        case TimeRange.Yesterday:
                            startdate = currentday.AddDays(-1);
                            enddate = currentday.AddTicks(-1);
                            break;
                        case TimeRange.ThisWeek:
                            // Renumbers weekdays so that Monday is 0 and Sunday is 6. On a
                            // Wednesday, DayOfWeek 3 gives (3+6)%7 = 2, so the start is two days
                            // back on Monday. The end is today plus 5 days, which is next Monday,
                            // minus one tick, so it is the end of Sunday.
                            int currentday7 = (Convert.ToInt32(currentday.DayOfWeek) + 6) % 7;
                            startdate = currentday.AddDays(-currentday7);
                            enddate = currentday.AddDays(7 - currentday7).AddTicks(-1);
                            break;
                        case TimeRange.Last7Days:
                            // Six days back plus all of today makes seven whole days. That falls
                            // between the one-day and 31-day limits, so the chart is drawn per
                            // day.
                            startdate = currentday.AddDays(-6);
                            enddate = currentday.AddDays(1).AddTicks(-1);
                            break;
                        case TimeRange.ThisMonth:
                            // currentday30 is the number of days since the 1st. On the 15th of a
                            // 30-day month it is 14, so the start is the 1st. The end is today
                            // plus 30-1-14 = 15 days, which is the 30th, then one day forward
                            // minus one tick, which is the end of the 30th.
                            int currentday30 = currentday.Day - 1;
                            startdate = currentday.AddDays(-currentday30);
                            enddate = currentday.AddDays(DateTime.DaysInMonth(currentday.Year, currentday.Month) - 1 - currentday30).AddDays(1).AddTicks(-1);
                            break;
                        case TimeRange.Last30Days:
                            // Thirty whole days. diff stays just under 30 days, below the 31-day
                            // limit, so the chart shows daily buckets.
                            startdate = currentday.AddDays(-29);
                            enddate = currentday.AddDays(1).AddTicks(-1);
                            break;
                        case TimeRange.ThisYear:
                            // The whole calendar year. It spans more than 31 days, but enddate is
                            // still before startdate plus one year, so the chart shows months.
                            startdate = new DateTime(currentday.Year, 1, 1);
                            enddate = new DateTime(currentday.Year, 12, 31).AddDays(1).AddTicks(-1);
                            break;
                        case TimeRange.Last12Months:
                            // The start is the 1st of the month eleven months back, and the end is
                            // the last tick of the current month. For example, in a February the
                            // start is March 1 of the year before and the end is the end of
                            // February. enddate then falls before startdate.AddYears(1), so the
                            // chart shows twelve month buckets.
                            startdate = new DateTime(currentday.Year, currentday.Month, 1).AddMonths(-11);
                            enddate = currentday.AddDays(DateTime.DaysInMonth(currentday.Year, currentday.Month) - currentday.Day).AddDays(1).AddTicks(-1);
                            break;
                        case TimeRange.PreviousYear:
                            startdate = new DateTime(currentday.Year - 1, 1, 1);
                            // The whole of last calendar year, which is grouped by month like
                            // ThisYear.
                            enddate = new DateTime(currentday.Year - 1, 12, 31).AddDays(1).AddTicks(-1);
                            break;
                        case TimeRange.Last5Years:
                            // Five calendar years, the current one included. The range is longer
                            // than a year, so the chart is grouped by year.
                            startdate = new DateTime(currentday.Year - 4, 1, 1);
                            enddate = new DateTime(currentday.Year, 12, 31).AddDays(1).AddTicks(-1);
                            break;
                        default:
                            // A zero-length range at the current moment, which gives a single
                            // hourly bucket.
                            startdate = currentday24;
                            enddate = currentday24;
                            break;
                    }

                    // Single quotes are doubled so that the report name stays one literal inside
                    // the DataTable filter expression. Column names in the filter and in the row
                    // indexer match regardless of case, so DbObjName and DisplayName find the
                    // DBobjName and Displayname columns.
                    var reportRow = timeChartsTable.Select("DbObjName='" + state.Replace("'", "''") + "'").FirstOrDefault();
                    if (reportRow == null)
                    {
                        // Thrown as CustomException so that the outer catch shows this message
                        // without writing to the error log.
                        throw new GARTATRO.Exceptions.CustomException("This timechart no longer exists.", "");
                    }
                    // The title is the display name without its first 11 characters. A shorter
                    // name makes Remove throw, and the outer catch reports that.
                    title = reportRow["DisplayName"].ToString().Remove(0, 11);

                    // Both dates are MinValue only for a Custom range whose dates failed to parse.
                    if (startdate != DateTime.MinValue || enddate != DateTime.MinValue)
                    {
                        query = "SELECT [Query] FROM tsysDBobjects WHERE DBobjName=@p1";
                        IDbDataParameter[] myParamArray = new IDbDataParameter[1];
                        myParamArray[0] = DB.NewDBParameter("@p1", state);
                        // query2 is the report's own SQL from the Query column of its row. Here it
                        // runs unwrapped only to learn its column count, and it is then nested as
                        // the results subquery.
                        var query2 = DB.ExecuteScalar(query, myParamArray).ToString();

                        if (User.Current().IsAgent())
                        {
                            // Agents run it with their AgentID, a team-restriction flag (1 when
                            // they hold AccessAllTickets, otherwise 0) and the range dates, which
                            // the stored SQL may refer to.
                            table = DB.ExecuteDataset((string)query2, true, DB.NewDBParameter("@aid", User.Current().AgentID), DB.NewDBParameter("@teamrestriction", User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets) ? 1 : 0), DB.NewDBParameter("@startdate", startdate), DB.NewDBParameter("@enddate", enddate));
                        }
                        else
                        {
                            // Non-agents run it through ExecuteReport with no parameters. Any
                            // error text from this run is written to error, and the ExecuteReport
                            // call for the second run writes error again.
                            table = DB.ExecuteReport((string)query2, out error, false, new IDbDataParameter[0]);
                        }


                        // Every bucket choice below compares diff in ticks at 100 ns per tick.
                        // 864000000000 ticks is 24 hours, and 26784000000000 is 31 days. Longer
                        // spans use months while enddate is before startdate plus one year, and
                        // years otherwise.
                        TimeSpan diff = enddate - startdate;
                        query = "";

                        // A one-column report is treated as holding only Date, and each bucket
                        // counts its rows. dateadd with datediff from 0 cuts Date back to the
                        // start of its hour, day, month or year. The switch on state has only a
                        // default, so every report takes the same path.
                        if (table.Columns.Count == 1)
                        {
                            switch (state)
                            {
                                default:
                                    if (diff.Ticks <= 864000000000)
                                    {
                                        query = "SELECT dateadd(hour, datediff(hour,0, results.Date),0) AS resultDate , COUNT(dateadd(hour, datediff(hour,0, results.Date),0)) AS Amount FROM  (" + query2 + ") AS results WHERE results.Date BETWEEN @startdate AND @enddate GROUP BY dateadd(hour, datediff(hour,0, results.Date),0)";
                                    }
                                    else if (diff.Ticks > 864000000000 && diff.Ticks <= 26784000000000)
                                    {
                                        query = "SELECT dateadd(DAY,0, datediff(day,0, results.Date)) AS resultDate , COUNT(dateadd(DAY,0, datediff(day,0, results.Date))) AS Amount FROM  (" + query2 + ") AS results WHERE results.Date BETWEEN @startdate AND @enddate GROUP BY dateadd(DAY,0, datediff(day,0, results.Date))";
                                    }
                                    else if (diff.Ticks > 26784000000000 && enddate < startdate.AddYears(1))
                                    {
                                        query = "SELECT dateadd(month, datediff(month,0, results.Date),0) AS resultDate , COUNT(dateadd(month, datediff(month,0, results.Date),0)) AS Amount FROM  (" + query2 + ") AS results WHERE results.Date BETWEEN @startdate AND @enddate GROUP BY dateadd(month, datediff(month,0, results.Date),0)";
                                    }
                                    else
                                    {
                                        query = "SELECT dateadd(year, datediff(year,0, results.Date),0) AS resultDate , COUNT(dateadd(year, datediff(year,0, results.Date),0)) AS Amount FROM  (" + query2 + ") AS results WHERE results.Date BETWEEN @startdate AND @enddate GROUP BY dateadd(year, datediff(year,0, results.Date),0)";
                                    }

                                    // Totals folds all the buckets into one row holding their sum.
                                    if (chkTotals.Checked)
                                    {
                                        query = "SELECT SUM(Amount) AS Amount FROM (" + query + ") AS Totals";
                                    }

                                    // Averages wraps whatever query exists at this point, so with
                                    // totals also set it averages the output of the totals query.
                                    if (chkAverages.Checked)
                                    {
                                        query = "SELECT AVG(Amount) AS Average FROM (" + query + ") AS Averages";
                                    }

                                    break;
                            }
                        }
                        else if (table.Columns.Count == 2)
                        {
                            switch (state)
                            {
                                default:
                                    if (diff.Ticks < 864000000000)
                                    {
                                        query = "SELECT dateadd(hour, datediff(hour,0, results.Date),0) AS resultDate, results.Name, COUNT(dateadd(hour, datediff(hour,0, results.Date),0)) AS Amount FROM  (" + query2 + ") AS results WHERE results.Date BETWEEN @startdate AND @enddate GROUP BY dateadd(hour, datediff(hour,0, results.Date),0), results.Name";
                                    }
                                    else if (diff.Ticks >= 864000000000 && diff.Ticks < 26784000000000)
                                    {
                                        query = "SELECT dateadd(DAY,0, datediff(day,0, results.Date)) AS resultDate, results.Name, COUNT(dateadd(DAY,0, datediff(day,0, results.Date))) AS Amount FROM  (" + query2 + ") AS results WHERE results.Date BETWEEN @startdate AND @enddate GROUP BY dateadd(DAY,0, datediff(day,0, results.Date)), results.Name";
                                    }
                                    else if (diff.Ticks >= 26784000000000 && enddate < startdate.AddYears(1))
                                    {
                                        query = "SELECT dateadd(month, datediff(month,0, results.Date),0) AS resultDate, results.Name , COUNT(dateadd(month, datediff(month,0, results.Date),0)) AS Amount FROM  (" + query2 + ") AS results WHERE results.Date BETWEEN @startdate AND @enddate GROUP BY dateadd(month, datediff(month,0, results.Date),0) , results.Name";
                                    }
                                    else
                                    {
                                        query = "SELECT dateadd(year, datediff(year,0, results.Date),0) AS resultDate, results.Name, COUNT(dateadd(year, datediff(year,0, results.Date),0)) AS Amount FROM  (" + query2 + ") AS results WHERE results.Date BETWEEN @startdate AND @enddate GROUP BY dateadd(year, datediff(year,0, results.Date),0), results.Name";
                                    }

                                    if (chkTotals.Checked)
                                    {
                                        // Totals drops the time buckets and keeps one summed
                                        // Amount per Name, which yields Name and Amount columns.
                                        query = "SELECT Name, SUM(Amount) AS Amount FROM (" + query + ") AS Totals GROUP BY Name";
                                    }

                                    // With both boxes checked, the per-name totals are averaged
                                    // into one value. With averages alone, names are averaged
                                    // within each bucket, which yields resultDate and Average.
                                    if (chkAverages.Checked && chkTotals.Checked)
                                    {
                                        query = "SELECT AVG(Amount) AS Average FROM (" + query + ") AS Averages";
                                    }
                                    else if (chkAverages.Checked)
                                    {
                                        query = "SELECT [resultDate], AVG(Amount) AS Average FROM (" + query + ") AS Averages GROUP BY [resultDate]";
                                    }
                                    break;
                            }
                        }
                        else if (table.Columns.Count == 3)
                        {
                            switch (state)
                            {
                                default:
                                    if (diff.Ticks < 864000000000)
                                    {
                                        query = "SELECT dateadd(hour, datediff(hour,0, results.Date),0) AS resultDate, results.Name, AVG(results.Value) As Amount FROM  (" + query2 + ") AS results WHERE results.Date BETWEEN @startdate AND @enddate GROUP BY dateadd(hour, datediff(hour,0, results.Date),0), results.Name";
                                    }
                                    else if (diff.Ticks >= 864000000000 && diff.Ticks < 26784000000000)
                                    {
                                        query = "SELECT dateadd(DAY,0, datediff(day,0, results.Date)) AS resultDate, results.Name, AVG(results.Value) As Amount FROM  (" + query2 + ") AS results WHERE results.Date BETWEEN @startdate AND @enddate GROUP BY dateadd(DAY,0, datediff(day,0, results.Date)), results.Name";
                                    }
                                    else if (diff.Ticks >= 26784000000000 && enddate < startdate.AddYears(1))
                                    {
                                        query = "SELECT dateadd(month, datediff(month,0, results.Date),0) AS resultDate, results.Name , AVG(results.Value) As Amount FROM  (" + query2 + ") AS results WHERE results.Date BETWEEN @startdate AND @enddate GROUP BY dateadd(month, datediff(month,0, results.Date),0) , results.Name";
                                    }
                                    else
                                    {
                                        query = "SELECT dateadd(year, datediff(year,0, results.Date),0) AS resultDate, results.Name, AVG(results.Value) As Amount FROM  (" + query2 + ") AS results WHERE results.Date BETWEEN @startdate AND @enddate GROUP BY dateadd(year, datediff(year,0, results.Date),0), results.Name";
                                    }

                                    if (chkTotals.Checked)
                                    {
                                        query = "SELECT Name, SUM(Amount) AS Amount FROM (" + query + ") AS Totals GROUP BY Name";
                                    }

                                    if (chkAverages.Checked && chkTotals.Checked)
                                    {
                                        query = "SELECT AVG(Amount) AS Average FROM (" + query + ") AS Averages";
                                    }
                                    else if (chkAverages.Checked)
                                    {
                                        query = "SELECT [resultDate], AVG(Amount) AS Average FROM (" + query + ") AS Averages GROUP BY [resultDate]";
                                    }
                                    break;
                            }
                        }

                        if (User.Current().IsAgent())
                        {
                            // The second run always passes @startdate and @enddate, because the
                            // WHERE clause on results.Date refers to them. Agents also get the
                            // same id and team-restriction parameters as in the first run.
                            reportTable = DB.ExecuteDataset((string)query, true, DB.NewDBParameter("@aid", User.Current().AgentID), DB.NewDBParameter("@teamrestriction", User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets) ? 1 : 0), DB.NewDBParameter("@startdate", startdate), DB.NewDBParameter("@enddate", enddate));
                        }
                        else
                        {
                            reportTable = DB.ExecuteReport((string)query, out error, false, new IDbDataParameter[] { DB.NewDBParameter("@startdate", startdate), DB.NewDBParameter("@enddate", enddate) });
                        }

                        // Data for our chart, we'll initialize this here for when the switch wants to add it.
                        data = new Dictionary<string, Dictionary<string, double>>();

                        // Non-dates (not timecharts) will just use their query.
                        if (reportTable.Columns[0].ColumnName == "resultDate")
                        {
                            // The distinct names of the second column serve as the series names
                            // when there are three columns.
                            List<string> groupnames = reportTable.AsEnumerable().Select(b => b[1].ToString()).Distinct().ToList();
                            // Uses the same day and 31-day limits as the grouping SQL, so each
                            // loop step matches the bucket size the query produced.
                            if (diff.Ticks < 864000000000)
                            {
                                // Hours
                                for (DateTime date = startdate; date <= enddate; date = date.AddHours(1))
                                {
                                    Dictionary<string, double> names = new Dictionary<string, double>();

                                    // Three columns means resultDate, Name and Amount, with one
                                    // series per name. Two columns means resultDate with Amount or
                                    // Average, which goes into a single series named Count.
                                    if (reportTable.Columns.Count == 3)
                                    {
                                        foreach (string dogname in groupnames)
                                        {
                                            IEnumerable<double> values = reportTable.AsEnumerable().Where(b => (DateTime)b[0] == date && b[1].ToString() == dogname).Select(b => double.Parse(b[2].ToString()));
                                            // GROUP BY yields at most one row per bucket and name,
                                            // so First takes it, and a missing bucket becomes 0.
                                            double amount = values.Count() != 0 ? values.First() : 0;

                                            names.Add(dogname, amount);
                                        }
                                    }
                                    else if (reportTable.Columns.Count == 2)
                                    {
                                        IEnumerable<double> values = reportTable.AsEnumerable().Where(b => (DateTime)b[0] == date).Select(b => double.Parse(b[1].ToString()));
                                        double amount = values.Count() != 0 ? values.First() : 0;

                                        names.Add("Count", amount);
                                    }

                                    // HH:mm labels stay distinct because the hourly range is
                                    // shorter than 24 hours.
                                    data.Add(date.ToString("HH:mm"), names);
                                }
                            }
                            else if (diff.Ticks >= 864000000000 && diff.Ticks < 26784000000000)
                            {
                                // Days
                                for (DateTime date = startdate; date <= enddate; date = date.AddDays(1))
                                {
                                    Dictionary<string, double> names = new Dictionary<string, double>();

                                    if (reportTable.Columns.Count == 3)
                                    {
                                        foreach (string dogname in groupnames)
                                        {
                                            IEnumerable<double> values = reportTable.AsEnumerable().Where(b => (DateTime)b[0] == date && b[1].ToString() == dogname).Select(b => double.Parse(b[2].ToString()));
                                            double amount = values.Count() != 0 ? values.First() : 0;

                                            names.Add(dogname, amount);
                                        }
                                    }
                                    else if (reportTable.Columns.Count == 2)
                                    {
                                        IEnumerable<double> values = reportTable.AsEnumerable().Where(b => (DateTime)b[0] == date).Select(b => double.Parse(b[1].ToString()));
                                        double amount = values.Count() != 0 ? values.First() : 0;

                                        names.Add("Count", amount);
                                    }

                                    // This week is labelled by weekday name. Every other daily
                                    // range uses the user's date format.
                                    if(timeRange == TimeRange.ThisWeek)
                                    {
                                        data.Add(date.DayOfWeek.ToString(), names);
                                    } else
                                    {
                                        data.Add(date.ToString(User.Current().DateFormat), names);
                                    }
                                }
                            }
                            else if (diff.Ticks >= 26784000000000 && enddate < startdate.AddYears(1))
                            {
                                // Months
                                for (DateTime date = startdate; date <= enddate; date = date.AddMonths(1))
                                {
                                    Dictionary<string, double> names = new Dictionary<string, double>();

                                    if (reportTable.Columns.Count == 3)
                                    {
                                        foreach (string dogname in groupnames)
                                        {
                                            IEnumerable<double> values = reportTable.AsEnumerable().Where(b => (DateTime)b[0] == date && b[1].ToString() == dogname).Select(b => double.Parse(b[2].ToString()));
                                            double amount = values.Count() != 0 ? values.First() : 0;

                                            names.Add(dogname, amount);
                                        }
                                    }
                                    else if (reportTable.Columns.Count == 2)
                                    {
                                        IEnumerable<double> values = reportTable.AsEnumerable().Where(b => (DateTime)b[0] == date).Select(b => double.Parse(b[1].ToString()));
                                        double amount = values.Count() != 0 ? values.First() : 0;

                                        names.Add("Count", amount);
                                    }

                                    // Labels show only the month abbreviation. The monthly range
                                    // is under a year, so the labels do not repeat.
                                    data.Add(date.ToString("MMM"), names);
                                }
                            }
                            else
                            {
                                // Years
                                for (DateTime date = startdate; date <= enddate; date = date.AddYears(1))
                                {
                                    Dictionary<string, double> names = new Dictionary<string, double>();

                                    if (reportTable.Columns.Count == 3)
                                    {
                                        foreach (string dogname in groupnames)
                                        {
                                            // Years match on the Year alone rather than on exact
                                            // equality, so a start date other than January 1 still
                                            // finds its buckets.
                                            IEnumerable<double> values = reportTable.AsEnumerable().Where(b => b[1].ToString() == dogname && ((DateTime)b[0]).Year == date.Year).Select(b => double.Parse(b[2].ToString()));
                                            double amount = values.Count() != 0 ? values.First() : 0;

                                            names.Add(dogname, amount);
                                        }
                                    }
                                    else if (reportTable.Columns.Count == 2)
                                    {
                                        IEnumerable<double> values = reportTable.AsEnumerable().Where(b => ((DateTime)b[0]).Year == date.Year).Select(b => double.Parse(b[1].ToString()));
                                        double amount = values.Count() != 0 ? values.First() : 0;

                                        // The single series is named Amount here, while the
                                        // hourly, daily and monthly layouts use Count.
                                        names.Add("Amount", amount);
                                    }

                                    data.Add(date.ToString("yyyy"), names);
                                }
                            }
                        }
                        else if (reportTable.Columns.Count == 2)
                        {
                            // This layout comes from the Name and Amount output of totals. It
                            // makes one entry, keyed by the date range, that holds one value per
                            // name.
                            Dictionary<string, double> names = new Dictionary<string, double>();

                            List<string> groupnames = reportTable.AsEnumerable().Select(b => b[0].ToString()).Distinct().ToList();
                            foreach (string dogname in groupnames)
                            {
                                IEnumerable<double> values = reportTable.AsEnumerable().Where(b => b[0].ToString() == dogname).Select(b => double.Parse(b[1].ToString()));
                                double amount = values.Count() != 0 ? values.First() : 0;

                                names.Add(dogname, amount);
                            }

                            // When the start and end format to the same text in the user's format,
                            // the key is that one date. Otherwise it is the start, a dash, and the
                            // end.
                            string datekey = startdate.ToString(User.Current().DateFormat) == enddate.ToString(User.Current().DateFormat) ? startdate.ToString(User.Current().DateFormat) : startdate.ToString(User.Current().DateFormat) + " - " + enddate.ToString(User.Current().DateFormat);

                            data.Add(datekey, names);

                            // Set to -360 for the single-entry layouts, here and in the one-value
                            // layout below.
                            labelAngle = -360;
                        }
                        else if (reportTable.Columns.Count == 1)
                        {
                            Dictionary<string, double> names = new Dictionary<string, double>();

                            // A NULL result becomes an empty string and is skipped, which leaves
                            // data empty. An empty table makes First throw, and the outer catch
                            // turns that into the error text.
                            if (reportTable.AsEnumerable().First()[0].ToString() != "")
                            {
                                double amount = double.Parse(reportTable.AsEnumerable().First()[0].ToString());

                                // This layout appears only when totals or averages is checked, so
                                // one of the three labels always applies.
                                if (chkAverages.Checked && chkTotals.Checked)
                                {
                                    names.Add("Average of Totals", amount);
                                }
                                else if (chkAverages.Checked)
                                {
                                    names.Add("Average", amount);
                                }
                                else if (chkTotals.Checked)
                                {
                                    names.Add("Total", amount);
                                }

                                string datekey = startdate.ToString(User.Current().DateFormat) == enddate.ToString(User.Current().DateFormat) ? startdate.ToString(User.Current().DateFormat) : startdate.ToString(User.Current().DateFormat) + " - " + enddate.ToString(User.Current().DateFormat);

                                data.Add(datekey, names);

                                labelAngle = -360;
                            }
                        }
                    }
                    else
                    {
                        // Reached only for a Custom range that failed to parse. It returns before
                        // any query runs, so data keeps its earlier value.
                        error = Tr.Do("Start and/or enddate are invalid", Tr.TranslationEncoding.Html) + ".";
                        return;
                    }

                    // An empty result hides the legend. For time series, data still holds the
                    // zero-filled buckets built above.
                    if (reportTable.Rows.Count == 0)
                    {
                        showlegend = false;
                        return;
                    }

                    DataTable copyDT = reportTable.AsEnumerable().CopyToDataTable<DataRow>();
                }
                else
                {
                    // Reached when a state exists but the user's roles leave no report in the
                    // list.
                    error = Tr.Do("No time chart reports available", Tr.TranslationEncoding.Html);
                }
            }
            catch (Exception ex)
            {
                // CustomException messages go to the user unlogged. Every other exception is
                // logged to file first, and in both cases the message becomes the error text.
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                error = ex.Message;
            }
        }
    }
}
