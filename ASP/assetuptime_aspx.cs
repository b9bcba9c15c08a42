/*
 * Renders an asset uptime calendar as HTML. It is either a seven-row week view, when the action
 * request value is "week", or a month view with one row per data row. The data comes from
 * day-by-column status codes, per-day minutes-on and a keyed date list held by the AssetUptime
 * base class. The constructor builds the page's file dependencies once per type;
 * FrameworkInitialize applies page options and installs __Render__control1 as the render delegate,
 * which writes all markup. Each day row is cut into one column per minutesPerPixel minutes, and
 * columns merge into colored runs that break at column 0 and wherever the date list holds a key
 * for that row and column. Totals and daily averages of minutes on follow the rows, and Page
 * Inspector tracing helpers are resolved by reflection, with wrappers that do nothing when the
 * helpers are not found.
 */
namespace ASP {
    using System;
    using System.Globalization;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// Page class derived from AssetUptime, which supplies the members read during rendering
    /// (DsDateList, DsUptimeData, DsMinutesOn, minutesPerPixel, heightCalendarrows, daysbefore,
    /// weekdays, weekdaysontotal); IRequiresSessionState makes ASP.NET give each request read-write
    /// session access.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class assetuptime_aspx : global::AssetUptime, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// BuildControlTree方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(assetuptime_aspx __ctrl) {
            
            #line 1 "T:\PostbackSites\dac\AssetUptime.aspx"
            // Response text is sent as UTF-8; weekday and month names written later come from
            // culture-dependent date formats and can contain non-ASCII characters.
            this.ResponseEncoding = "utf-8";
            
            #line default
            #line hidden
            
            #line 1 "T:\PostbackSites\dac\AssetUptime.aspx"
            // View state is off; the page writes its markup straight from the render delegate and
            // keeps no control state in the output.
            this.EnableViewState = false;
            
            #line default
            #line hidden
            
            #line 1 "T:\PostbackSites\dac\AssetUptime.aspx"
            // Event validation is off, so postbacks to this page are not checked against values
            // registered during rendering.
            this.EnableEventValidation = false;
            
            #line default
            #line hidden
            // Culture setup runs before the render delegate is installed, so the later "MMMM",
            // "ddd" and "MMM" formats follow whatever culture InitializeCulture establishes.
            this.InitializeCulture();
            // Installs __Render__control1 as the page's render method; the whole page markup is
            // written by that delegate rather than by child controls.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// __Render__control1方法。
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 288 "T:\PostbackSites\dac\AssetUptime.aspx"
  
    // weared selects the view: it is true only when the action value equals "week" exactly, giving
    // seven rows; any other value, or none, gives the month view with one row per DsUptimeData
    // row.
    bool weared = (Request["action"] == "week");

    // The && chain stops at weared, so in the month view DsMinutesOn is not indexed here; in the
    // week view it needs at least seven entries. The marker is written when all seven days have
    // zero minutes on, the first cell is -1 and daysbefore is set.
    if(weared && DsMinutesOn[0] == 0 && DsMinutesOn[1] == 0 && DsMinutesOn[2] == 0 && DsMinutesOn[3] == 0 && DsMinutesOn[4] == 0 && DsMinutesOn[5] == 0 && DsMinutesOn[6] == 0 && DsUptimeData[0,0] == -1 && daysbefore)
    {
    
            
            #line default
            #line hidden
            // The hidden showdaysbefore marker precedes everything else, so it can be followed by
            // the calendar or by a no-data message.
            __w.Write("\n            <input type=\"hidden\" id=\"showdaysbefore\" value=\"1\"/>\n        ");
            
            #line 293 "T:\PostbackSites\dac\AssetUptime.aspx"
    }

	// An empty DsDateList skips the whole calendar and falls to the week or month no-data message
	// at the end; every DsDateList[0] read below relies on this guard.
	if (DsDateList.Count > 0)
	{
		// firsthour, firstday, firstdaynumber and secondday feed the data-date and data-day
		// attributes; the text "?" marks an unknown value and is also tested later as a flag.
		// These variables live outside the row loop, so a value set in one row carries into the
		// next.
		string firsthour = "?";
		// firstday starts as the time of day of the first entry, formatted HH:mm, and secondday as
		// that entry's day of month.
		string firstday = DsDateList[0].Value.ToString("HH:mm");
		string firstdaynumber = "?";
		string secondday = DsDateList[0].Value.Day.ToString(CultureInfo.InvariantCulture);
		// i collects the minutes-on of every rendered row for the totals and averages printed
		// after the rows.
		int i = 0;
		int maxpixelwidth = 0;
        // maxpixelwidth is a fixed lookup for scales of 1 to 5 minutes per pixel; any other
        // minutesPerPixel leaves it at 0, and that 0 is written as the width.
        switch (minutesPerPixel)
		{
		    case 1: maxpixelwidth = 1630; break;
            case 2: maxpixelwidth = 895; break;
            case 3: maxpixelwidth = 645; break;
            case 4: maxpixelwidth = 530; break;
            case 5: maxpixelwidth = 455; break;
        }
        // minpixelwidth places the summary figures; for every scale the week value is 21 px larger
        // than the month value, the same as the gap between the week and month left offsets of the
        // hour lines (100 versus 79). With 2 minutes per pixel the month view uses 809 and the
        // week view 830.
        int minpixelwidth = 0;
        switch (minutesPerPixel)
        {
            case 1: minpixelwidth = !weared ? 1529 : 1550; break;
            case 2: minpixelwidth = !weared ? 809 : 830; break;
            case 3: minpixelwidth = !weared ? 569 : 590; break;
            case 4: minpixelwidth = !weared ? 449 : 470; break;
            case 5: minpixelwidth = !weared ? 377 : 398; break;
        }

        // Only the month view writes the header block: month caption, loader image, previous and
        // next links, the hour scale, and the two opening divs that are closed after the summary.
        if(!weared)
        {
    
            
            #line default
            #line hidden
            __w.Write("\n            <div id=\"uptimeWeekData\">\n                     \n                <p id=\"calendarYear\">");
            
            #line 322 "T:\PostbackSites\dac\AssetUptime.aspx"
                    // The caption takes its year from the first DsDateList entry and its month
                    // from the month request value; int.Parse throws when that value is missing or
                    // not a number. For month 3 the caption is the current culture's name for
                    // March followed by the four-digit year.
                    __w.Write(HttpUtility.HtmlEncode(new DateTime(int.Parse(DsDateList[0].Value.ToString("yyyy")), int.Parse(Request["month"]), 1, 0,0,0).ToString("MMMM yyyy")));
            
            #line default
            #line hidden
            __w.Write("</p>\n\n                <img style=\"position: absolute; top: -11px; left: 20px; padding: 2px 6px;\" id=\"calendarWeekLoader\" src=\"");
            
            #line 324 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                              // The path prefix from GARTATRO.General is written
                                                                                                              // without encoding in front of each image path, here
                                                                                                              // and below.
                                                                                                              __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/loading.gif\"/>\n\n                <div id=\"calendarWeekBrowse\">                     \n                    ");
            
            #line 326 "T:\PostbackSites\dac\AssetUptime.aspx"
                     // The previous-month link appears only when daysbefore is set or the first
                     // data cell is not -1; the next-month link below is written in every case.
                     if(daysbefore || DsUptimeData[0,0] != -1)
                    {
                    
            
            #line default
            #line hidden
            __w.Write("\n                        <a href=\"#\" id=\"previousMonth\" class=\"btn\" style=\"position: absolute; top: -7px; left: 2px; padding: 2px 6px; color: #0084B4;\" title=\"Previous month\"><img width=\"12\" height=\"12\" align=\"middle\" src=\"");
            
            #line 328 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                                                                                                                                                                                                                       __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("css\\images\\back_enabled.png\"></a>\n                    ");
            
            #line 329 "T:\PostbackSites\dac\AssetUptime.aspx"
                    }
            
            #line default
            #line hidden
            __w.Write(" \n                    <a href=\"#\" id=\"nextMonth\" class=\"btn\" style=\"position: absolute; top: -7px; left: 58px; padding: 2px 6px; color: #0084B4;\" title=\"Next month\"><img width=\"12\" height=\"12\" align=\"middle\" src=\"");
            
            #line 330 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                                                                                                                                                                                                            __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("css\\images\\forward_enabled.png\"></a>\n                </div>  \n                        \n                <ul id=\"calendarWeekHours\" style=\"width: ");
            
            #line 333 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                   // The hour scale uses the same width as each day
                                                   // row.
                                                   __w.Write(HttpUtility.HtmlEncode(maxpixelwidth));
            
            #line default
            #line hidden
            __w.Write("\">         \n                    <li style=\"width: ");
            
            #line 334 "T:\PostbackSites\dac\AssetUptime.aspx"
                               // Each label cell covers two hours, 120 minutes, so its width is
                               // 120 divided by minutesPerPixel with integer division, nudged by a
                               // few pixels per cell; with 2 minutes per pixel this first cell is
                               // 59 px and the 22:00 cell 65 px. The labels start at 2:00.
                               __w.Write(HttpUtility.HtmlEncode(120/minutesPerPixel-1));
            
            #line default
            #line hidden
            __w.Write("px\"><p>2<sup>00</sup></p></li>\n                        <li style=\"width: ");
            
            #line 335 "T:\PostbackSites\dac\AssetUptime.aspx"
                               __w.Write(HttpUtility.HtmlEncode(120/minutesPerPixel));
            
            #line default
            #line hidden
            __w.Write("px\"><p>4<sup>00</sup></p></li>\n                        <li style=\"width: ");
            
            #line 336 "T:\PostbackSites\dac\AssetUptime.aspx"
                               __w.Write(HttpUtility.HtmlEncode(120/minutesPerPixel));
            
            #line default
            #line hidden
            __w.Write("px\"><p>6<sup>00</sup></p></li>\n                        <li style=\"width: ");
            
            #line 337 "T:\PostbackSites\dac\AssetUptime.aspx"
                               __w.Write(HttpUtility.HtmlEncode(120/minutesPerPixel-2));
            
            #line default
            #line hidden
            __w.Write("px\"><p>8<sup>00</sup></p></li>\n                        <li style=\"width: ");
            
            #line 338 "T:\PostbackSites\dac\AssetUptime.aspx"
                               __w.Write(HttpUtility.HtmlEncode(120/minutesPerPixel));
            
            #line default
            #line hidden
            __w.Write("px\"><p>10<sup>00</sup></p></li>\n                        <li style=\"width: ");
            
            #line 339 "T:\PostbackSites\dac\AssetUptime.aspx"
                               __w.Write(HttpUtility.HtmlEncode(120/minutesPerPixel-1));
            
            #line default
            #line hidden
            __w.Write("px\"><p>12<sup>00</sup></p></li>\n                        <li style=\"width: ");
            
            #line 340 "T:\PostbackSites\dac\AssetUptime.aspx"
                               __w.Write(HttpUtility.HtmlEncode(120/minutesPerPixel));
            
            #line default
            #line hidden
            __w.Write("px\"><p>14<sup>00</sup></p></li>\n                        <li style=\"width: ");
            
            #line 341 "T:\PostbackSites\dac\AssetUptime.aspx"
                               __w.Write(HttpUtility.HtmlEncode(120/minutesPerPixel-1));
            
            #line default
            #line hidden
            __w.Write("px\"><p>16<sup>00</sup></p></li>\n                        <li style=\"width: ");
            
            #line 342 "T:\PostbackSites\dac\AssetUptime.aspx"
                               __w.Write(HttpUtility.HtmlEncode(120/minutesPerPixel+1));
            
            #line default
            #line hidden
            __w.Write("px\"><p>18<sup>00</sup></p></li>\n                        <li style=\"width: ");
            
            #line 343 "T:\PostbackSites\dac\AssetUptime.aspx"
                               __w.Write(HttpUtility.HtmlEncode(120/minutesPerPixel));
            
            #line default
            #line hidden
            __w.Write("px\"><p>20<sup>00</sup></p></li>\n                        <li style=\"width: ");
            
            #line 344 "T:\PostbackSites\dac\AssetUptime.aspx"
                               __w.Write(HttpUtility.HtmlEncode(120/minutesPerPixel+5));
            
            #line default
            #line hidden
            // After the last hour cell comes the Asset on column heading; the
            // calendarWeekLoadingData div opened here wraps all day rows and the summary of the
            // month view.
            __w.Write("px\"><p>22<sup>00</sup></p></li>\n                        <li><p style=\"padding: 4px; margin-top: -4px;\">Asset on</p></li>\n                </ul>\n        \n                <div id=\"calendarWeekLoadingData\">\n        ");
            
            #line 348 "T:\PostbackSites\dac\AssetUptime.aspx"
        }
        // consecutive counts grey run starts in a row and is never reset between rows; a colored
        // run sets it back to 0. Once it reaches 2, the data-date attributes show "?" instead of
        // times. Example: three grey runs in a row give 1, 2, 3, so the second and third show "?".
        int consecutive = 0;
         
        DateTime currentDisplayWeek;
        // currentDisplayWeek is the first day shown. In the month view it is the first of the
        // requested month in the current year. In the week view it is the value
        // GARTATRO.General.StartOfWeek returns for now and Monday, moved back seven days per
        // weeksback; weeksback 2 subtracts 14 days, and a negative value moves forward.
        if(!weared)
        { 
            currentDisplayWeek = new DateTime(DateTime.Now.Year, int.Parse(Request["month"]), 1, 0, 0, 0);
        }
        else
        {
            currentDisplayWeek = GARTATRO.General.StartOfWeek(DateTime.Now,DayOfWeek.Monday);
            currentDisplayWeek = currentDisplayWeek.Add(new TimeSpan(0,0,0,0));
            currentDisplayWeek = currentDisplayWeek.Subtract(new TimeSpan((Request["weeksback"] != null ? int.Parse(Request["weeksback"]) : 0)*7,0,0,0));
        }
        // Only day numbers are compared: when the first shown day differs from the day of the
        // first DsDateList entry, firstday becomes "?". Example: a view starting on day 14 with
        // its first entry on day 16 sets "?", and the row loop restores the time once it reaches
        // day 16.
        if(currentDisplayWeek.Day != int.Parse(DsDateList[0].Value.Day.ToString(CultureInfo.InvariantCulture)))
        {
            firstday = "?";
        }

        // One pass per day row: DsUptimeData.GetLength(0) rows in the month view and always 7 in
        // the week view, so DsUptimeData needs at least seven rows for the week view. Its second
        // dimension is indexed by column and must hold 1440 / minutesPerPixel entries.
        for (int c = 0; c < (!weared ? DsUptimeData.GetLength(0) : 7); c++)
        {
            // Per-row run state: otherday flags a run whose matched entry and the entry after it
            // fall on different days, widthgradiant counts the columns of the open run, and isOn
            // stays true only until the first run boundary after column 0.
            int otherday = 0;
            int widthgradiant = 1;
            bool isOn = true;

            int yearback = 0;
            try
            {
                // A missing or non-numeric year value leaves yearback at 0; yearback shifts only
                // the month-view row dates, moving them back by that many years.
                int.TryParse(Request["year"], out yearback);
            }
            catch { }
    
            
            #line default
            #line hidden
            
            #line 378 "T:\PostbackSites\dac\AssetUptime.aspx"
         
            
            #line default
            #line hidden
            __w.Write("             \n        <ul id=\"");
            
            #line 379 "T:\PostbackSites\dac\AssetUptime.aspx"
            // Week-view rows get the id calendarGradientMap and month-view rows
            // calendarWeekGradientMap; the same id repeats on every row.
            __w.Write(HttpUtility.HtmlEncode(weared ? "calendarGradientMap" : "calendarWeekGradientMap"));
            
            #line default
            #line hidden
            __w.Write("\" style=\"width: ");
            
            #line 379 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                       // Every row has the same width as the hour scale and
                                                                                       // the row height from heightCalendarrows.
                                                                                       __w.Write(HttpUtility.HtmlEncode(maxpixelwidth));
            
            #line default
            #line hidden
            __w.Write("px; height: ");
            
            #line 379 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                               __w.Write(HttpUtility.HtmlEncode(heightCalendarrows));
            
            #line default
            #line hidden
            __w.Write("px\">\n            ");
            
            #line 380 "T:\PostbackSites\dac\AssetUptime.aspx"
             
            DateTime rowday;
            if(!weared)
            {
                // Month row c shows day c + 1 of the requested month, so row 0 is the 1st; a row
                // count greater than the month's length makes the DateTime constructor throw
                // ArgumentOutOfRangeException.
                rowday = new DateTime(DateTime.Now.Year - yearback, int.Parse(Request["month"]), c + 1, 0, 0, 0);
            }
            else
            {
                // Week row c is the week start plus c days, moved back by the same weeksback
                // offset as currentDisplayWeek, so row 0 is the first day of the shown week and
                // row 6 its last.
                rowday = GARTATRO.General.StartOfWeek(DateTime.Now,DayOfWeek.Monday);
                rowday = rowday.Add(new TimeSpan(c,0,0,0));
                rowday = rowday.Subtract(new TimeSpan((Request["weeksback"] != null ? int.Parse(Request["weeksback"]) : 0)*7,0,0,0));
            }
            // While firstday is "?", the first entry's time comes back once a row after the first
            // shown day reaches the first entry's day of month. Example: view starting on day 14,
            // entry on day 16; row 15 leaves "?", and row 16 restores the entry's HH:mm.
            if (firstday == "?" && rowday.Day > currentDisplayWeek.Day)
            {
                if (int.Parse(rowday.Day.ToString(CultureInfo.InvariantCulture)) >= int.Parse(DsDateList[0].Value.Day.ToString(CultureInfo.InvariantCulture)))
                {
                    firstday = DsDateList[0].Value.ToString("HH:mm");
                }
            }
            
            #line default
            #line hidden
            __w.Write("\n            <li>\n                <div>\n                    <p style=\"padding-top: ");
            
            #line 401 "T:\PostbackSites\dac\AssetUptime.aspx"
                                       // The weekday label is pushed down by a quarter of the row
                                       // height minus 3; a 40 px row gives 7 px.
                                       __w.Write(HttpUtility.HtmlEncode(heightCalendarrows/4-3));
            
            #line default
            #line hidden
            __w.Write("px; width: 20px; float: left;\">");
            
            #line 401 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                                                // Each row label is the abbreviated weekday name in
                                                                                                                                                // the current culture, a comma, then the two-digit
                                                                                                                                                // day of month.
                                                                                                                                                __w.Write(HttpUtility.HtmlEncode(rowday.ToString("ddd")));
            
            #line default
            #line hidden
            __w.Write(",</p> \n                    <p style=\"width: 10px; float: left; padding-top: 2px;\">");
            
            #line 402 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                       __w.Write(HttpUtility.HtmlEncode(rowday.ToString("dd")));
            
            #line default
            #line hidden
            __w.Write("</p> \n                    ");
            
            #line 403 "T:\PostbackSites\dac\AssetUptime.aspx"
                     // The week view adds the month abbreviation and the year, since its seven
                     // consecutive days can span two months or two years.
                     if (weared)
                    {
                    
            
            #line default
            #line hidden
            __w.Write("\n                        <p style=\"width: 15px; float: left;\">");
            
            #line 405 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                __w.Write(HttpUtility.HtmlEncode(rowday.ToString("MMM")));
            
            #line default
            #line hidden
            __w.Write("</p> \n                        <p style=\"width: 15px; float: left;\">");
            
            #line 406 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                               __w.Write(HttpUtility.HtmlEncode(rowday.ToString("yyyy")));
            
            #line default
            #line hidden
            __w.Write("</p>\n                    ");
            
            #line 407 "T:\PostbackSites\dac\AssetUptime.aspx"
                    }
            
            #line default
            #line hidden
            __w.Write("\n                </div>\n            </li>\n        ");
            
            #line 410 "T:\PostbackSites\dac\AssetUptime.aspx"
         
            // color holds the image of the run currently open, chosen at the run's first column;
            // privacy records whether the current column matched a DsDateList key.
            string color = "";
            bool privacy = false;
            // Each row has 1440 / minutesPerPixel columns, one per minutesPerPixel minutes of the
            // day; with 2 minutes per pixel that is 720 columns, r from 0 to 719.
            for (int r = 0; r < 1440 / minutesPerPixel; r++)
            {
                privacy = false;
                // Linear search for a key of the form row_column, such as "3_120" for row 3,
                // column 120. On a match, the matched entry supplies firsthour and firstdaynumber,
                // and the entry after it supplies firstday and secondday. The scan repeats for
                // every column, so work grows with columns times entries.
                for (int j2 = 0; j2 < DsDateList.Count; j2++)
                {
                    if (DsDateList[j2].Key == c.ToString(CultureInfo.InvariantCulture) + "_" + r.ToString(CultureInfo.InvariantCulture))
                    {
                        privacy = true;
                        firsthour = DsDateList[j2].Value.ToString("HH:mm");
                        firstdaynumber = DsDateList[j2].Value.Day.ToString(CultureInfo.InvariantCulture);

                        // The last entry has no successor, so both next values become "?" and
                        // otherday stays 0.
                        if (j2 == DsDateList.Count - 1)
                        {
                            firstday = "?";
                            secondday = "?";
                            break;
                        }

                        firstday = DsDateList[j2 + 1].Value.ToString("HH:mm");
                        secondday = DsDateList[j2 + 1].Value.Day.ToString(CultureInfo.InvariantCulture);

                        // When the matched entry and its successor share a day of month, otherday
                        // stays 0; otherwise it becomes 1 for the run starting here.
                        if (DsDateList[j2].Value.Day == DsDateList[j2 + 1].Value.Day) { break; }
                       
                        otherday = 1;
                        break;
                    }
                }

                // A column without a match marks firstday unknown once the row's day of month is
                // greater than the day of month of the last DsDateList entry.
                if (!privacy)
                {
                    if (int.Parse(rowday.Day.ToString(CultureInfo.InvariantCulture)) > int.Parse(DsDateList[DsDateList.Count - 1].Value.Day.ToString(CultureInfo.InvariantCulture)))
                    {
                        firstday = "?";
                    }
                }

                // A run boundary is column 0 or any matched column. At a boundary after column 0,
                // the open run is closed with an image widthgradiant pixels wide in the run's
                // color, and then a new list item opens. Other columns only widen the open run.
                // The item opened at column 0 stays open until the next boundary or the last
                // column.
                if (privacy || r == 0)
                {
                    if (r != 0)
                    {
                        // From the first boundary after column 0 onward, data-date1 may carry
                        // firsthour; the item opened at column 0 always shows "?" there.
                        isOn = false;
                        
            
            #line default
            #line hidden
            __w.Write(" \n                        <img class=\"calendarColor\" width=\"");
            
            #line 462 "T:\PostbackSites\dac\AssetUptime.aspx"
                                            __w.Write(HttpUtility.HtmlEncode(widthgradiant));
            
            #line default
            #line hidden
            __w.Write("\" height=\"");
            
            #line 462 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                            __w.Write(HttpUtility.HtmlEncode(heightCalendarrows));
            
            #line default
            #line hidden
            __w.Write("\" style=\"float: left;\" src=\"");
            
            #line 462 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                              __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/");
            
            #line 462 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                                           __w.Write(HttpUtility.HtmlEncode(color));
            
            #line default
            #line hidden
            __w.Write("\"/></li> \n                    ");
            
            #line 463 "T:\PostbackSites\dac\AssetUptime.aspx"
                    }
                    // The new run starts one column wide.
                    widthgradiant = 1;
                    // When the first entry's timestamp, as invariant text, equals the StartOfWeek
                    // value for now and Monday as invariant text, every run is grey regardless of
                    // its data code and still counts toward consecutive.
                    if (DsDateList[0].Value.ToString(CultureInfo.InvariantCulture) == GARTATRO.General.StartOfWeek(DateTime.Now, DayOfWeek.Monday).ToString(CultureInfo.InvariantCulture))
                    {
                        color = "grey_gradient.png";
                        consecutive++;
                    }
                    else
                    {
                        // Data codes map to images: 1 and 4 green, 2 blue, 3 pink, 5 red; these
                        // reset consecutive to 0. Any other code, including -1, is grey and
                        // increments consecutive.
                        switch (DsUptimeData[c, r])
                        {
                            case 1:
                                color = "green_gradient.png";
                                consecutive = 0;
                                break;
                            case 2:
                                color = "blue_gradient.png";
                                consecutive = 0;
                                break;
                            case 3:
                                color = "pink_gradient.png";
                                consecutive = 0;
                                break;
                            case 4:
                                color = "green_gradient.png"; 
                                consecutive = 0;
                                break;
                            case 5:
                                color = "red_gradient.png";
                                consecutive = 0;
                                break;
                            default:
                                color = "grey_gradient.png";
                                consecutive++;
                                break;
                        }
                    }
                    
            
            #line default
            #line hidden
            __w.Write("\n                    <li data-stat=\"");
            
            #line 501 "T:\PostbackSites\dac\AssetUptime.aspx"
                               // data-stat carries the raw code of the run's first column only;
                               // later columns of the run do not change it.
                               __w.Write(HttpUtility.HtmlEncode(DsUptimeData[c, r]));
            
            #line default
            #line hidden
            __w.Write("\" data-date1=\"");
            
            #line 501 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                       // data-date1 shows firsthour only after the first
                                                       // boundary of the row and while consecutive is below
                                                       // 2; data-date2 below applies only the consecutive
                                                       // test.
                                                       __w.Write(HttpUtility.HtmlEncode((consecutive < 2 && !isOn ? firsthour : "?")));
            
            #line default
            #line hidden
            __w.Write("\" data-date2=\"");
            
            #line 501 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                       __w.Write(HttpUtility.HtmlEncode((consecutive < 2 ? firstday : "?")));
            
            #line default
            #line hidden
            __w.Write("\" data-day1=\"");
            
            #line 501 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                                                                         // The day numbers are written whatever the value of
                                                                                                                                                                         // consecutive.
                                                                                                                                                                         __w.Write(HttpUtility.HtmlEncode(firstdaynumber));
            
            #line default
            #line hidden
            __w.Write("\" data-day2=\"");
            
            #line 501 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                                                                                                                        __w.Write(HttpUtility.HtmlEncode(secondday));
            
            #line default
            #line hidden
            __w.Write("\" data-otherday=\"");
            
            #line 501 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                                                                                                                                                                      __w.Write(HttpUtility.HtmlEncode(otherday));
            
            #line default
            #line hidden
            __w.Write("\">                          \n                ");
            
            #line 502 "T:\PostbackSites\dac\AssetUptime.aspx"
                    }
            else
            {
                // A column that is not a boundary widens the open run by one pixel.
                widthgradiant++;
            }

            
            #line default
            #line hidden
            
            #line 509 "T:\PostbackSites\dac\AssetUptime.aspx"
            // The last column of the row closes the open run. When firstday is "?" and the current
            // period is shown, the run is split: a 1 px image closes the open item, and a second
            // item holds the other widthgradiant - 1 columns. The current period is the week view
            // with weeksback absent or 0, or the month view whose month equals the current month
            // number. Example: an open run of 10 columns becomes 1 px plus 9 px.
            if (r == 1440 / minutesPerPixel - 1)
            {
                if (firstday == "?" && !((weared && Request["weeksback"] != null && int.Parse(Request["weeksback"])  != 0) || (!weared && (Request["month"] != null && int.Parse(Request["month"]) != DateTime.Now.Month))))
                {

                    
            
            #line default
            #line hidden
            __w.Write("\n                        <img class=\"calendarColor\" width=\"1\" height=\"");
            
            #line 514 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                           __w.Write(HttpUtility.HtmlEncode(heightCalendarrows));
            
            #line default
            #line hidden
            __w.Write("\" style=\"float: left;\" src=\"");
            
            #line 514 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                           __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/");
            
            #line 514 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                        __w.Write(HttpUtility.HtmlEncode(color));
            
            #line default
            #line hidden
            __w.Write("\"/></li>\n                        <li data-stat=\"");
            
            #line 515 "T:\PostbackSites\dac\AssetUptime.aspx"
                                   __w.Write(HttpUtility.HtmlEncode(DsUptimeData[c, r]));
            
            #line default
            #line hidden
            __w.Write("\" data-date1=\"");
            
            #line 515 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                              // In the split item, data-date1 drops the isOn test
                                                              // and depends only on consecutive, while data-date2
                                                              // is fixed to "?" and both day values to 0.
                                                              __w.Write(HttpUtility.HtmlEncode((consecutive < 2 ? firsthour : "?")));
            
            #line default
            #line hidden
            __w.Write("\" data-date2=\"?\" data-day1=\"0\" data-day2=\"0\" data-otherday=\"");
            
            #line 515 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                                                    __w.Write(HttpUtility.HtmlEncode(otherday));
            
            #line default
            #line hidden
            __w.Write("\">\n                            <img class=\"calendarColor\" width=\"");
            
            #line 516 "T:\PostbackSites\dac\AssetUptime.aspx"
                                            __w.Write(HttpUtility.HtmlEncode((widthgradiant - 1)));
            
            #line default
            #line hidden
            __w.Write("\" height=\"");
            
            #line 516 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                __w.Write(HttpUtility.HtmlEncode(heightCalendarrows));
            
            #line default
            #line hidden
            __w.Write("\" style=\"float: left;\" src=\"");
            
            #line 516 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                              __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/");
            
            #line 516 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                           __w.Write(HttpUtility.HtmlEncode(color));
            
            #line default
            #line hidden
            __w.Write("\"/>\n                        </li>\n                    ");
            
            #line 518 "T:\PostbackSites\dac\AssetUptime.aspx"
                    // continue skips the normal closing image below; since this is the last
                    // column, the column loop then ends.
                    continue;
                }
                    
            
            #line default
            #line hidden
            // Normal close at the last column: one image spanning the whole open run, followed by
            // the closing list tag.
            __w.Write("\n                        <img class=\"calendarColor\" width=\"");
            
            #line 521 "T:\PostbackSites\dac\AssetUptime.aspx"
                                        __w.Write(HttpUtility.HtmlEncode(widthgradiant));
            
            #line default
            #line hidden
            __w.Write("\" height=\"");
            
            #line 521 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                        __w.Write(HttpUtility.HtmlEncode(heightCalendarrows));
            
            #line default
            #line hidden
            __w.Write("\" style=\"float: left;\" src=\"");
            
            #line 521 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                          __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/");
            
            #line 521 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                       __w.Write(HttpUtility.HtmlEncode(color));
            
            #line default
            #line hidden
            __w.Write("\"/></li>");
            
            #line 521 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                                                                     
                }
            }
            // Hour grid lines: k steps by 60 / minutesPerPixel columns from 0 through 1440 /
            // minutesPerPixel, giving 25 lines for each scale from 1 to 5. Each line is placed
            // absolutely at k plus 100 px in the week view or 79 px in the month view; with 2
            // minutes per pixel the 12:00 line of the month view sits at 360 + 79 = 439 px.
            for (int k = 0; k < 1440 / minutesPerPixel + 1; k += 60 / minutesPerPixel)
            {
                
            
            #line default
            #line hidden
            __w.Write("\n            <li style = \"position: absolute; left: ");
            
            #line 525 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                       __w.Write(HttpUtility.HtmlEncode((k + (weared ? 100 : 79))));
            
            #line default
            #line hidden
            __w.Write("px;\"  class=\"calendarBlackline\"><img height=\"");
            
            #line 525 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                 __w.Write(HttpUtility.HtmlEncode(heightCalendarrows));
            
            #line default
            #line hidden
            __w.Write("\" width=\"1\" src=\"");
            
            #line 525 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                                            __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/grey_line.png\"/></li>\n        ");
            
            #line 526 "T:\PostbackSites\dac\AssetUptime.aspx"
            }
            // i accumulates this row's minutes-on before the row's own total is printed.
            i += DsMinutesOn[c];
            // Values from 1440 to 1499 minutes give 24 whole hours, which a DateTime cannot hold,
            // so the text 24:00 is written directly.
            if (Math.Floor(DsMinutesOn[c] / 60.0) == 24)
            {
                
            
            #line default
            #line hidden
            __w.Write("\n                <li class=\"assetOn\">24:00</li>\n            ");
            
            #line 530 "T:\PostbackSites\dac\AssetUptime.aspx"
            }
            else
            {
                // Other values go through a DateTime on a fixed date only to format HH:mm; 605
                // minutes gives hour 10 and minute 5, shown as 10:05. The constructor accepts
                // hours 0 to 23 only, so this branch expects values below 1440.
                DateTime TMPTime = new DateTime(2000, 1, 1, (int)Math.Floor(DsMinutesOn[c] / 60.0), (int)Math.Round(DsMinutesOn[c] % 60.0), 0);
                
            
            #line default
            #line hidden
            __w.Write("\n        <li class=\"assetOn\">");
            
            #line 532 "T:\PostbackSites\dac\AssetUptime.aspx"
                         __w.Write(HttpUtility.HtmlEncode(TMPTime.ToString("HH:mm")));
            
            #line default
            #line hidden
            __w.Write("</li>\n        ");
            
            #line 533 "T:\PostbackSites\dac\AssetUptime.aspx"
            }
            
            #line default
            #line hidden
            __w.Write("\n        </ul>\n    ");
            
            #line 535 "T:\PostbackSites\dac\AssetUptime.aspx"
        }
        // Week summary: three rows showing the total time on, the daily average over seven days
        // and the daily average over weekdays.
        if (weared)
        {
        
            
            #line default
            #line hidden
            __w.Write("                 \n        <ul id=\"calendarGradientMap\" style=\"width: ");
            
            #line 538 "T:\PostbackSites\dac\AssetUptime.aspx"
                                               __w.Write(HttpUtility.HtmlEncode(maxpixelwidth));
            
            #line default
            #line hidden
            __w.Write("px; position: relative;\">\n            <li><div style=\"padding-left: 10px;\">Asset on total</div></li>\n            ");
            
            #line 540 "T:\PostbackSites\dac\AssetUptime.aspx"
            
                // Splits i minutes into days, hours and minutes: 4000 minutes gives 2 days (2880),
                // 18 hours (1080) and 40 minutes, written as 2d 18h 40m.
                int daystotal = (int)(Math.Floor((double)i / 60 / 24));
                int hourstotal = (int)(Math.Floor((double)(i - daystotal * 60 * 24) / 60));
                int minutestotal = (int)(Math.Floor((double)(i - daystotal * 60 * 24 - hourstotal * 60)));

            
            #line default
            #line hidden
            __w.Write("\n            <li style=\"position: absolute; left: ");
            
            #line 544 "T:\PostbackSites\dac\AssetUptime.aspx"
                                       __w.Write(HttpUtility.HtmlEncode(minpixelwidth));
            
            #line default
            #line hidden
            __w.Write("px; top: ");
            
            #line 544 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                         // Summary figures sit a tenth of the row height from
                                                         // the top; a 40 px row gives 4 px.
                                                         __w.Write(HttpUtility.HtmlEncode(heightCalendarrows/10));
            
            #line default
            #line hidden
            __w.Write("px; font-size: 9px;\">");
            
            #line 544 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                   __w.Write(HttpUtility.HtmlEncode(daystotal));
            
            #line default
            #line hidden
            __w.Write("d ");
            
            #line 544 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                                                    __w.Write(HttpUtility.HtmlEncode(hourstotal));
            
            #line default
            #line hidden
            __w.Write("h ");
            
            #line 544 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                                                                                        __w.Write(HttpUtility.HtmlEncode(minutestotal));
            
            #line default
            #line hidden
            __w.Write("m</li>\n        </ul>\n        <ul id=\"calendarGradientMap\" style=\"width: ");
            
            #line 546 "T:\PostbackSites\dac\AssetUptime.aspx"
                                               __w.Write(HttpUtility.HtmlEncode(maxpixelwidth));
            
            #line default
            #line hidden
            __w.Write("px; position: relative; border-top: none; *margin-top: -8px;\">\n            <li><div style=\"padding-left: 10px; *padding-top: 7px; padding-bottom: 2px; width: 120px;\">Daily average on this week</div></li>\n            ");
            
            #line 548 "T:\PostbackSites\dac\AssetUptime.aspx"
             
                // The daily average always divides by 7, whatever number of rows had data, using
                // integer division: i = 4000 gives 571 minutes per day, split into 9 hours and 31
                // minutes and shown as 09:31.
                hourstotal = (int)(Math.Floor((double)(i / 7 / 60)));
                minutestotal = (int)(Math.Floor((double)(i / 7 - hourstotal * 60)));

            
            #line default
            #line hidden
            __w.Write("\n            <li style=\"position: absolute; left: ");
            
            #line 551 "T:\PostbackSites\dac\AssetUptime.aspx"
                                       __w.Write(HttpUtility.HtmlEncode(minpixelwidth));
            
            #line default
            #line hidden
            __w.Write("px; top: ");
            
            #line 551 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                         __w.Write(HttpUtility.HtmlEncode(heightCalendarrows/10));
            
            #line default
            #line hidden
            __w.Write("px; font-size: 9px; *top:");
            
            #line 551 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                              __w.Write(HttpUtility.HtmlEncode(heightCalendarrows/3));
            
            #line default
            #line hidden
            __w.Write("px;\">");
            
            #line 551 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                                         // Values below 10 get a leading zero, so the hour
                                                                                                                                         // and minute parts print as two digits.
                                                                                                                                         __w.Write(HttpUtility.HtmlEncode(hourstotal < 10 ? "0" + hourstotal.ToString(CultureInfo.InvariantCulture) : hourstotal.ToString(CultureInfo.InvariantCulture)));
            
            #line default
            #line hidden
            __w.Write(":");
            
            #line 551 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                                                                                                          __w.Write(HttpUtility.HtmlEncode(minutestotal < 10 ? "0" + minutestotal.ToString(CultureInfo.InvariantCulture) : minutestotal.ToString(CultureInfo.InvariantCulture)));
            
            #line default
            #line hidden
            __w.Write("</li>\n        </ul>\n        <ul id=\"calendarGradientMap\" class=\"last-child\" style=\"width: ");
            
            #line 553 "T:\PostbackSites\dac\AssetUptime.aspx"
                                               __w.Write(HttpUtility.HtmlEncode(maxpixelwidth));
            
            #line default
            #line hidden
            __w.Write("px; position: relative; border-top: none; *margin-top: -8px;\">\n            <li><div style=\"padding-left: 10px; *padding-top: 7px; padding-bottom: 2px; width: 170px;\">Daily average weekdays on this week</div></li>\n            ");
            
            #line 555 "T:\PostbackSites\dac\AssetUptime.aspx"
             
                // Weekday average: weekdaysontotal divided by weekdays, split into whole hours
                // (daypercy) and leftover minutes (daypercm); 2500 minutes over 5 weekdays is 500,
                // shown as 08:20.
                int daypercy = (int)(Math.Floor((double)(weekdaysontotal / weekdays / 60)));
                int daypercm = (int)(Math.Floor((double)(weekdaysontotal / weekdays - daypercy * 60)));

            
            #line default
            #line hidden
            __w.Write("\n            <li data-wd=\"");
            
            #line 558 "T:\PostbackSites\dac\AssetUptime.aspx"
                               // data-wd exposes the weekday count used as the divisor above.
                               __w.Write(HttpUtility.HtmlEncode(weekdays));
            
            #line default
            #line hidden
            __w.Write("\" style=\"position: absolute; left: ");
            
            #line 558 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                     __w.Write(HttpUtility.HtmlEncode(minpixelwidth));
            
            #line default
            #line hidden
            __w.Write("px; top: ");
            
            #line 558 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                 __w.Write(HttpUtility.HtmlEncode(heightCalendarrows/10));
            
            #line default
            #line hidden
            __w.Write("px; font-size: 9px; *top:");
            
            #line 558 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                                      __w.Write(HttpUtility.HtmlEncode(heightCalendarrows/3));
            
            #line default
            #line hidden
            __w.Write("px;\">");
            
            #line 558 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                                                                   __w.Write(HttpUtility.HtmlEncode(daypercy < 10 ? "0" + daypercy.ToString(CultureInfo.InvariantCulture) : daypercy.ToString(CultureInfo.InvariantCulture)));
            
            #line default
            #line hidden
            __w.Write(":");
            
            #line 558 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                                                                                                                            __w.Write(HttpUtility.HtmlEncode(daypercm < 10 ? "0" + daypercm.ToString(CultureInfo.InvariantCulture) : daypercm.ToString(CultureInfo.InvariantCulture)));
            
            #line default
            #line hidden
            __w.Write("</li>\n        </ul>\n        ");
            
            #line 560 "T:\PostbackSites\dac\AssetUptime.aspx"
        }
        else
        {
    
            
            #line default
            #line hidden
            // Month summary: the same three rows as the week view, but the daily average divides
            // by the month's row count instead of 7.
            __w.Write("\n                    <ul id=\"calendarWeekGradientMap\" style=\"position: relative; width: ");
            
            #line 563 "T:\PostbackSites\dac\AssetUptime.aspx"
                              __w.Write(HttpUtility.HtmlEncode(maxpixelwidth));
            
            #line default
            #line hidden
            __w.Write("px; padding-top: 2px; padding-bottom: 2px;\">\n                        <li><div style=\"padding-left: 10px;\">Asset on total</div></li>\n                        ");
            
            #line 565 "T:\PostbackSites\dac\AssetUptime.aspx"
            
                // Same split of i into days, hours and minutes as in the week summary.
                int daystotal = (int)(Math.Floor((double)i / 60 / 24));
                int hourstotal = (int)(Math.Floor((double)(i - daystotal * 60 * 24) / 60));
                int minutestotal = (int)(Math.Floor((double)(i - daystotal * 60 * 24 - hourstotal * 60)));

            
            #line default
            #line hidden
            __w.Write("\n                        <li style=\"position: absolute; left: ");
            
            #line 569 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                       __w.Write(HttpUtility.HtmlEncode(minpixelwidth));
            
            #line default
            #line hidden
            __w.Write("px; top: ");
            
            #line 569 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                     __w.Write(HttpUtility.HtmlEncode(heightCalendarrows/10));
            
            #line default
            #line hidden
            __w.Write("px; font-size: 9px;\">");
            
            #line 569 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                               __w.Write(HttpUtility.HtmlEncode(daystotal));
            
            #line default
            #line hidden
            __w.Write("d ");
            
            #line 569 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                                                __w.Write(HttpUtility.HtmlEncode(hourstotal));
            
            #line default
            #line hidden
            __w.Write("h ");
            
            #line 569 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                                                                                    __w.Write(HttpUtility.HtmlEncode(minutestotal));
            
            #line default
            #line hidden
            __w.Write("m</li>\n                    </ul>\n                    <ul id=\"calendarWeekGradientMap\" style=\"position: relative; border-top: none; width: ");
            
            #line 571 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                     __w.Write(HttpUtility.HtmlEncode(maxpixelwidth));
            
            #line default
            #line hidden
            __w.Write("px; padding-top: 2px; padding-bottom: 2px;\">\n                        <li><div style=\"padding-left: 10px; width: 120px;\">Daily average on this month</div></li>\n                        ");
            
            #line 573 "T:\PostbackSites\dac\AssetUptime.aspx"
                        // daysinbigstyle holds whole hours and hoursinbigstyle the leftover
                        // minutes of the per-row average; 12400 minutes over 31 rows gives 400,
                        // written as 06:40.
                        int daysinbigstyle = (int)(Math.Floor((double)(i / DsUptimeData.GetLength(0) / 60)));
                        int hoursinbigstyle = (int)(Math.Floor((double)(i / DsUptimeData.GetLength(0) - daysinbigstyle * 60)));

                        
            
            #line default
            #line hidden
            __w.Write("\n                        <li style=\"position: absolute; left: ");
            
            #line 576 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                       __w.Write(HttpUtility.HtmlEncode(minpixelwidth));
            
            #line default
            #line hidden
            __w.Write("px; top: ");
            
            #line 576 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                     __w.Write(HttpUtility.HtmlEncode(heightCalendarrows/10));
            
            #line default
            #line hidden
            __w.Write("px; font-size: 9px;\">");
            
            #line 576 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                               __w.Write(HttpUtility.HtmlEncode(daysinbigstyle < 10 ? "0" + daysinbigstyle.ToString(CultureInfo.InvariantCulture) : daysinbigstyle.ToString(CultureInfo.InvariantCulture)));
            
            #line default
            #line hidden
            __w.Write(":");
            
            #line 576 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                                                                              __w.Write(HttpUtility.HtmlEncode(hoursinbigstyle < 10 ? "0" + hoursinbigstyle.ToString(CultureInfo.InvariantCulture) : hoursinbigstyle.ToString(CultureInfo.InvariantCulture)));
            
            #line default
            #line hidden
            __w.Write("</li>\n                    </ul>\n                    <ul id=\"calendarWeekGradientMap\" class=\"last-child\" style=\"position: relative; border-top: none; width: ");
            
            #line 578 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                          __w.Write(HttpUtility.HtmlEncode(maxpixelwidth));
            
            #line default
            #line hidden
            __w.Write("px; padding-top: 2px; padding-bottom: 2px;\">\n                        <li><div style=\"padding-left: 10px; width: 170px;\">Daily average weekdays on this month</div></li>\n                        ");
            
            #line 580 "T:\PostbackSites\dac\AssetUptime.aspx"
                        // Same hour and minute split of the weekday average as in the week view,
                        // with two-digit padding below.
                        int daysinsmallstyle = (int)(Math.Floor((double)(weekdaysontotal / weekdays / 60)));
                        int hoursinsmallstyle = (int)(Math.Floor((double)(weekdaysontotal / weekdays - daysinsmallstyle * 60)));

                        
            
            #line default
            #line hidden
            __w.Write("\n                        <li style=\"position: absolute; left: ");
            
            #line 583 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                       __w.Write(HttpUtility.HtmlEncode(minpixelwidth));
            
            #line default
            #line hidden
            __w.Write("px; top: ");
            
            #line 583 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                     __w.Write(HttpUtility.HtmlEncode(heightCalendarrows/10));
            
            #line default
            #line hidden
            __w.Write("px; font-size: 9px;\">");
            
            #line 583 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                               __w.Write(HttpUtility.HtmlEncode(daysinsmallstyle < 10 ? "0" + daysinsmallstyle.ToString(CultureInfo.InvariantCulture) : daysinsmallstyle.ToString(CultureInfo.InvariantCulture)));
            
            #line default
            #line hidden
            __w.Write(":");
            
            #line 583 "T:\PostbackSites\dac\AssetUptime.aspx"
                                                                                                                                                                             __w.Write(HttpUtility.HtmlEncode(hoursinsmallstyle < 10 ? "0" + hoursinsmallstyle.ToString(CultureInfo.InvariantCulture) : hoursinsmallstyle.ToString(CultureInfo.InvariantCulture)));
            
            #line default
            #line hidden
            __w.Write("</li>\n                    </ul>\n        ");
            
            #line 585 "T:\PostbackSites\dac\AssetUptime.aspx"
        }
        // Closes the uptimeWeekData and calendarWeekLoadingData divs opened in the month-view
        // header.
        if (!weared)
        {
        
            
            #line default
            #line hidden
            __w.Write("\n            </div>\n            </div>\n        ");
            
            #line 589 "T:\PostbackSites\dac\AssetUptime.aspx"
        }
        
            
            #line default
            #line hidden
            
            #line 590 "T:\PostbackSites\dac\AssetUptime.aspx"
    }
    else if(weared)
    {
        
            
            #line default
            #line hidden
            // Reached when DsDateList is empty; in the week view the showdaysbefore marker may
            // already have been written above this text.
            __w.Write("No data to display for this week yet. ");
            
            #line 593 "T:\PostbackSites\dac\AssetUptime.aspx"
    }
    else
    {
        
            
            #line default
            #line hidden
            // Month-view counterpart of the empty-list message.
            __w.Write("\n             No data to display for this month yet.  \n        ");
            
            #line 597 "T:\PostbackSites\dac\AssetUptime.aspx"
    }

            
            #line default
            #line hidden
        }

        /// <summary>
        /// Looks up a Page Inspector tracing helper by name. Type.GetType with throwOnError false
        /// returns null when the tracing assembly cannot be loaded, and then null is returned here
        /// too; otherwise GetMethod yields the named public method or null.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            Type helpers = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if (helpers != null)
            {
                return helpers.GetMethod(helperName);
            }
            return null;
        }

        /// <summary>
        /// Resolved once when the type is initialized; a null value turns the wrapper below into a
        /// no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        /// <summary>
        /// Invokes the helper as a static method, with a null target, passing the given arguments,
        /// or does nothing when the helper was not found.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(params object[] parameters) {
            if(__PageInspector_BeginRenderTracingMethod != null)
            {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Counterpart of the begin helper, resolved and guarded the same way.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        private void __PageInspector_EndRenderTracing(params object[] parameters) {
            if(__PageInspector_EndRenderTracingMethod != null)
            {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Static flag shared by all instances; it becomes true once the first constructor run has
        /// computed the file dependencies.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped dependency object built once and added to every instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public assetuptime_aspx() {
            string[] dependencies;
            // Each instance records its app-relative path; the dependency list below is built only
            // while the static flag is still false.
            this.AppRelativeVirtualPath = "~/AssetUptime.aspx";
            if ((global::ASP.assetuptime_aspx.@__initialized == false)) {
                // The dependencies are the page markup file and its code-behind file.
                dependencies = new string[2];
                dependencies[0] = "~/AssetUptime.aspx";
                dependencies[1] = "~/AssetUptime.aspx.cs";
                global::ASP.assetuptime_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.assetuptime_aspx.@__initialized = true;
            }
            // The script timeout is set on every construction, before any rendering.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Runs base initialization, then __BuildControlTree, which sets the page options and
            // the render delegate, then attaches the shared dependencies. ValidateInput comes
            // last, so request values read during rendering, such as month, year and weeksback,
            // are validated when they are accessed.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.assetuptime_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns the same constant for every instance.
            return -1221787058;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the request to the base page pipeline, which calls FrameworkInitialize and
            // later renders through the installed delegate.
            base.ProcessRequest(context);
        }
    }
}
