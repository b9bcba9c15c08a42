/*
 * Renders one HTML fragment, chosen by the request's action value, for a page that manages
 * schedules and the deployments bound to them. loadSchedules writes the schedule table and its
 * script. addSchedule and editSchedule write the picker setup, filled from CurrentSchedule on
 * edit, around the first child control. loadConfigs writes the deployment table from Configs, and
 * loadConfigServers nests that same fragment by executing the page again. addConfig, editConfig
 * and addAssets write dialogs around the second and third child controls, and showLastExecuted
 * lists Executions. The emitted scripts call this same page with further actions, such as
 * delSchedule, scheduleTbl, chkconfigTbl and delConfig, so the page is both the fragment source
 * and the endpoint its own scripts post to.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Data;
    
    public partial class deployment_scheduleactions_aspx : global::deployment_ScheduleActions, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Writes the response body through __w and, in the loops, also through Response.Write.
        /// parameterContainer's child controls are taken by position: index 0 is rendered in the
        /// schedule dialog, 1 in the deployment dialog and 2 in the asset dialog. Reordering those
        /// children changes which form each dialog shows.
        /// </summary>
        private void __Render__control1(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            // Paired with the end call at the bottom of the method. Every branch falls through to
            // that call, including an action that matches no branch and so writes nothing between
            // the two calls.
            __PageInspector_BeginRenderTracing(new object[] { __w, "/deployment/ScheduleActions.aspx", 420, 48, false });

            // The first branches compare the action exactly, so the case matters. The last two
            // lower-case it first, which means showLastExecuted and addAssets also match in any
            // casing.
            if (Request["action"] == "loadSchedules")
            {
                __w.Write("\r\n\r\n\r\n\r\n");
                // The delete handler reads the schedule's ID from the hidden ScheduleID cell of
                // the clicked row. It posts delSchedule and parses the reply as JSON. A Cascade
                // reply asks first, then calls the action the reply names and reloads the page.
                // Any other reply only reloads the schedule box with a fresh list.
                __w.Write("<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $(\"#scheduleTbl\").on(\"click\", \".table-action-deletelink\", function () {\r\n            var id = $(this).closest(\"tr\").find(\"td[axis=ScheduleID]\").text();\r\n            $.post(\"");
                // ResolveUrl("~/") yields the application root with a trailing slash, so the
                // literal paths appended after it stay relative to that root. For an application
                // mounted at /app the URL becomes /app/deployment/ScheduleActions.aspx. The value
                // is HTML-encoded because it lands inside markup and script text.
                __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                __w.Write("deployment/ScheduleActions.aspx?action=delSchedule&ScheduleID=\" + id, function (data) {\r\n" +
                        "                // a schedule that deployments use: the answer asks whether they go with it (cascadeSchedules)\r\n" +
                        "                var answer = $.parseJSON(data);\r\n" +
                        "                if (answer.ErrorType == \"Cascade\") CustomConfirm(answer.Emsg, function (ok) {\r\n" +
                        "                    if (ok) $.get(\"ScheduleActions.aspx\", { action: answer.Action, id: id }, function () { location.reload(); });\r\n" +
                        "                });\r\n" +
                        "                else $(\"#scheduleBox\").load(\"");
                __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                // The in-place editor and the Edit link find cells by position and by axis. The
                // row renders nine cells: icon 0, Name 1, ScheduleID 2, StartTime 3, mode 4,
                // execution 5, interval 6, empty 7, delete 8. Index 7 is therefore the empty cell
                // that receives the Edit link. A cell added before it shifts that index. The
                // rename callback shows the first value of the first added row in the JSON reply.
                __w.Write("deployment/ScheduleActions.aspx?action=loadSchedules\");\r\n            }, \"text\");\r\n            return false;\r\n        });\r\n" +
                        "        // a schedule's name (the one axis cell without .lock) is edited in place: scheduleTbl with its ScheduleID and value;\r\n" +
                        "        // the empty cell before the delete link opens the schedule's edit (editSchedule), whose save lists the schedules again\r\n" +
                        "        $(\"#scheduleTbl tbody tr:not(.dummy)\").each(function () {\r\n" +
                        "            var id = $(this).find(\"td[axis=ScheduleID]\").text();\r\n" +
                        "            $(this).children(\"td\").eq(7).html('<a href=\"#\" class=\"editSchedule\">Edit</a>');\r\n" +
                        "            $(this).find(\"td[axis=Name]\").editable(\"ScheduleActions.aspx?action=scheduleTbl\", { submitdata: { ScheduleID: id }, onblur: \"submit\",\r\n" +
                        "                callback: function (data) { $(this).text($.parseJSON(data).AddedRows[0][0]); } });\r\n" +
                        "        });\r\n" +
                        "        $(\"#scheduleTbl\").on(\"click\", \".editSchedule\", function () {\r\n" +
                        "            StandardDialog(\"ScheduleActions.aspx?action=editSchedule&scheduleID=\" + $(this).closest(\"tr\").find(\"td[axis=ScheduleID]\").text(), \"Edit Schedule\", function (data) {\r\n" +
                        "                var answer = $.parseJSON(data);\r\n" +
                        "                if (answer.Error) CustomAlert(answer.Emsg, \"Error\", \"error\");\r\n" +
                        "                else $(\"#scheduleBox\").load(\"ScheduleActions.aspx?action=loadSchedules\");\r\n" +
                        "            }, \"Save\");\r\n" +
                        "            return false;\r\n" +
                        "        });\r\n        $(\".AddForm\").on(\"click\", function () {\r\n            $(\"#scheduleBox\").load(\"");
                // The Add Schedule button refreshes the list as it is clicked. Its handler returns
                // true, so the click is not cancelled here, unlike the delete and edit handlers,
                // which return false.
                __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                __w.Write("deployment/ScheduleActions.aspx?action=loadSchedules\");\r\n            " +
                        "return true;\r\n        });\r\n        \r\n    });\r\n</script>\r\n    <div>" +
                        "\r\n        <a rel=\"scheduleTbl\" class=\"AddForm btn\" title=\"Add Schedule\" href=" +
                        "\"");
                __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                __w.Write("deployment/ScheduleActions.aspx?action=addSchedule\">\r\n            <img class=" +
                        "\"icon\" src=\"");
                __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                // Nine header cells match the nine cells each row writes below. The ID column
                // carries class dummy, like the ID cell, and the scripts locate that cell by its
                // axis attribute rather than by header text.
                __w.Write("images/plus.png\" />&nbsp;Add Schedule</a>\r\n    </div>\r\n    <table id=\"scheduleTbl\" cellspacing=\"0\" cellpadding=\"0\" class=\"tablelayout\">\r\n        <thead>\r\n            <tr><th width=\"16px\"></th><th>Name</th><th class=\"dummy\">ID</th><th>Start time</th><th>Mode</th><th>Execution</th><th>Interval</th><th></th><th width=\"16px\"></th></tr>\r\n        </thead>\r\n        <tbody>");
 
                // Each DataRow of Schedules must carry ScheduleName, ScheduleID, StartTime,
                // ExecutionMode, WeekDays, MonthDays and Interval. A row with no schedules gives a
                // table holding only the empty row written after the loop.
                foreach (DataRow row in Schedules.Rows) { 
                    __w.Write("\r\n            <tr>\r\n                <td>\r\n                    <img src=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                    __w.Write("images/clock_yellow.png\" />\r\n                </td>\r\n                <td axis" +
                            "=\"Name\">");
                    // The name cell is the one axis cell without class lock, which is the cell the
                    // editable setup targets. Its text is HTML-encoded, so markup in a name shows
                    // as text.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["ScheduleName"]));
                    __w.Write("</td>\r\n                <td class=\"dummy\" axis=\"ScheduleID\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["ScheduleID"]));
                    __w.Write("</td>\r\n                <td axis=\"StartTime\" class=\"lock\">");
                    // StartTime is cast straight to DateTime, so the column must hold a date. It
                    // is formatted with the current user's DateTimeFormat, the same pattern the
                    // Execution column and the edit dialog use.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(((DateTime)row["StartTime"]).ToString(GARTATRO.User.Current().DateTimeFormat)));
                    __w.Write("</td>\r\n                <td axis=\"ExecutionMode\" class=\"lock\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["ExecutionMode"]));
                    __w.Write("</td>\r\n                <td axis=\"Execution\" class=\"lock\">\r\n                 " +
                            "   ");

                    // The Execution cell text depends on the mode, which is compared exactly.
                    // Weekly and Monthly turn their bitmask into day names or numbers and write
                    // nothing when that text is empty. Daily writes a fixed phrase. A mode outside
                    // these five leaves the cell empty.
                    if (row["ExecutionMode"].ToString() == "Weekly") {
                        String days = WeekIntToString(int.Parse(row["WeekDays"].ToString()));
                        if(days != "") {
                            Response.Write("Every " + days);
                        }
                    }
                    else if (row["ExecutionMode"].ToString() == "Daily") {
                        Response.Write("Everyday");
                    }
                    else if (row["ExecutionMode"].ToString() == "Monthly") {
                        String days = MonthIntToString(int.Parse(row["MonthDays"].ToString()));
                        if(days != "") {
                            Response.Write("Every " + days);
                        }
                    }
                    else if(row["ExecutionMode"].ToString() == "Interval") {
                        // Interval and Once show only the date part. The formatted start is split
                        // at spaces and the text before the first space is kept, which is the date
                        // when the user's pattern puts the date first and has no space inside it.
                        Response.Write("Starts on " + ((DateTime)row["StartTime"]).ToString(GARTATRO.User.Current().DateTimeFormat).Split(' ')[0]);
                    }
                    else if (row["ExecutionMode"].ToString() == "Once") {
                        Response.Write("On " + ((DateTime)row["StartTime"]).ToString(GARTATRO.User.Current().DateTimeFormat).Split(' ')[0]);
                    }

                    __w.Write("\r\n                </td>\r\n                <td axis=\"Interval\" class=\"lock\">" +
                            "\r\n                    ");

                    // A Once schedule, or an Interval of "0", shows None. For Daily, Weekly and
                    // Monthly the ticks become a TimeSpan and only its Hours component (0 to 23)
                    // is shown. For example, 108,000,000,000 ticks is three hours and gives "Every
                    // 3 hours", while exactly 24 hours has Hours 0 and shows None.
                    if(row["ExecutionMode"].ToString() != "Once" && row["Interval"].ToString() != "0") {
                        if(row["ExecutionMode"].ToString() != "Interval") {
                            long ticks = long.Parse(row["Interval"].ToString());
                            TimeSpan time = new TimeSpan(ticks);
                            int timeInHour = time.Hours;
                            if(timeInHour != 0) {
                            Response.Write("Every " + timeInHour + " hours");
                        } else {
                            Response.Write("None");
                        }
                    } else  {
                            // An Interval-mode schedule uses IntervalTicksToString for the whole
                            // span, not just the hours component used by the other modes.
                            String time = IntervalTicksToString(long.Parse(row["Interval"].ToString()));
                            Response.Write("Every " + time);
                        }
                        
                    } else {
                        Response.Write("None");
                    }

                    __w.Write("\r\n                </td>\r\n                <td>\r\n                </td>\r\n      " +
                            "          <td>\r\n                    <a href=\"#\" rel=\"delSchedule\" class=\"table" +
                            "-action-deletelink\">\r\n                        <img src=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                    __w.Write("images/delete16.png\" class=\"left icon2\" /></a>\r\n                </td>\r\n    " +
                            "        </tr>\r\n            ");
                }

                // The row of class dummy has empty cells apart from the icon and the delete link.
                // The per-row setup in the script skips it through tr:not(.dummy), so it gets
                // neither the Edit link nor an in-place editor.
                __w.Write("\r\n            <tr class=\"dummy\">\r\n                <td>\r\n                    <img" +
                        " src=\"");
                __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                __w.Write("images/clock_yellow.png\" />\r\n                </td>\r\n                <td></td><td class=\"dummy\"></td><td></td><td></td><td></td><td></td><td></td>\r\n                <td>\r\n                    <a href=\"#\" rel=\"delSchedule\" class=\"table-action-deletelink\">\r\n                        <img src=\"");
                __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                __w.Write("images/delete16.png\" class=\"left icon2\" /></a>\r\n                </td>\r\n    " +
                        "        </tr>\r\n        </tbody>\r\n    </table>\r\n");
            }
            else if (Request["action"] == "addSchedule" || Request["action"] == "editSchedule")
            {
                // Only the first request writes the dialog scripts and the form. On a postback
                // this branch writes nothing.
                if (!IsPostBack) {
                    __w.Write("\r\n    <script type=\"text/javascript\" src=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                    __w.Write("js/jquery-ui.multidatespicker.js\"></script>\r\n    <script type=\"text/javascript" +
                            "\" src=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                    // The timepicker script is served through an .aspx URL whose query string
                    // carries GetWebversion(false). That URL changes whenever the value does, so
                    // browsers fetch the script again.
                    __w.Write("js/jquery-ui-timepicker-addon.js.aspx?");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
                    __w.Write("\"></script>\r\n    <script type=\"text/javascript\">\r\n        \r\n        $(doc" +
                            "ument).ready(function () {\r\n\r\n            initDatePicker();\r\n            in" +
                            "itMonthDayPicker();\r\n         \r\n            ");
                    // The ready handler runs the two picker initialisers first. On edit it then
                    // calls the four setters below to load the stored schedule. On add it selects
                    // the once radio buttons and disables the interval inputs instead.
                    if(Request["action"] == "editSchedule") {
                        __w.Write("\r\n            setWeekdays();          //Set weekdayHdn values\r\n            s" +
                                "etDailyIntervals();    //Set interval radiobuttons\r\n            setCalendarDay" +
                                "s();      //Set days in calender\r\n            setStartTime();         //Set st" +
                                "artDate\r\n            ");
                    }
                    else {
                        __w.Write("\r\n            setLinkedRadioButtons($(\".onceRbtn\")); \r\n            $(\'input[name=" +
                                "\"interval\"]\').prop(\'disabled\', true);\r\n            $(\'input[name=\"interval\"]" +
                                "\').addClass(\"disabled\");\r\n            ");
                    }
                    __w.Write("\r\n        });\r\n");
            
                    // The setter functions are written under the same condition as their calls
                    // above. Writing one without the other would leave the ready handler calling
                    // an undefined function.
                    if(Request["action"] == "editSchedule") {
                        __w.Write("\r\n        function setStartTime() {\r\n            $(\'#datepicker\').datepicker({ d" +
                                "ateFormat: \'");
                        __w.Write(GARTATRO.User.Current().JDateFormat);
                        __w.Write("\', firstDay: \'");
                        __w.Write(GARTATRO.User.Current().Firstdayofweek);
                        __w.Write("\' });\r\n            var date = new moment(\"");
                        // The schedule start is written in the .NET DateTimeFormat and parsed by
                        // moment with the user's moment pattern. That pattern has every "d"
                        // replaced by "D", because moment reads D as day of month and d as
                        // weekday. For example, "dd.MM" becomes "DD.MM". The same pattern then
                        // formats the picker's value.
                        __w.Write(((DateTime)CurrentSchedule["StartTime"]).ToString(GARTATRO.User.Current().DateTimeFormat));
                        __w.Write("\", \"");
                        __w.Write(GARTATRO.User.Current().GetJMoment(GARTATRO.Enums.DateTimeFormats.DateTime, true, true, false).Replace("d", "D"));
                        __w.Write("\");\r\n            $(\'#datepicker\').val(date.format(\"");
                        __w.Write(GARTATRO.User.Current().GetJMoment(GARTATRO.Enums.DateTimeFormats.DateTime, true, true, false).Replace("d", "D"));
                        __w.Write("\"));\r\n            $(\"#ui-datepicker-div\").addClass(\"timepicker\");         //C" +
                                "lass for styling \r\n        }\r\n\r\n        function setWeekdays() {\r\n            " +
                                "");
                        List<int> numbers = new List<int>();
                        // WeekDays holds the weekdays as a bitmask. bitIntToNumbers turns its set
                        // bits into numbers, and these are joined with " ," into the hidden
                        // weekDaysHdn field. Two numbers 1 and 3 give "1 ,3". A mask of 0 gives an
                        // empty field.
                        int weekDayBits = int.Parse(CurrentSchedule["WeekDays"].ToString());
                        numbers = bitIntToNumbers(weekDayBits);

                        __w.Write("\r\n            \r\n            $(\"#weekDaysHdn\").val(\"");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(string.Join(" ,", numbers.ToArray())));
                        __w.Write("\");\r\n        }\r\n        \r\n        function setDailyIntervals() {\r\n            ");

                        // Only the Hours component of the stored interval decides the radio
                        // buttons below, as in the list's Interval column. A span of exactly 24
                        // hours reads as 0 and selects the once option.
                        long intervalInTicks = long.Parse(CurrentSchedule["Interval"].ToString());
                        TimeSpan ts = new TimeSpan(intervalInTicks);
                        int time = ts.Hours;

                        __w.Write("\r\n            switch (\"");
                        // The mode is written into a JavaScript switch. Daily, Weekly and Monthly
                        // pick the multi radio button and set their own hour drop-down when time
                        // is nonzero, and the once radio button otherwise. Interval, Once and any
                        // other mode reach the default case.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentSchedule["ExecutionMode"]));
                        __w.Write("\") {\r\n            case \"Daily\":\r\n                ");
                        if(time == 0) {
                            __w.Write("\r\n                setLinkedRadioButtons($(\".onceRbtn\")); \r\n                ");
                        } else {
                            __w.Write("\r\n                setLinkedRadioButtons($(\".multiRbtn[ref=\'DayInterval\'], .onceR" +
                                    "btn:not(.dayInterval)\"));\r\n                $(\"select[name=\'DayInterval\']\").val" +
                                    "(");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(time));
                            __w.Write(");\r\n                ");
                        }
                        __w.Write("\r\n                break;\r\n            case \"Weekly\":\r\n                ");
                        if(time == 0) {
                            __w.Write("\r\n                setLinkedRadioButtons($(\".onceRbtn\")); \r\n                ");
                        } else {
                            __w.Write("\r\n                setLinkedRadioButtons($(\".multiRbtn[ref=\'WeekInterval\'], .onc" +
                                    "eRbtn:not(.weekInterval)\"));\r\n                $(\"select[name=\'WeekInterval\']" +
                                    "\").val(");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(time));
                            __w.Write(");\r\n                ");
                        }
                        __w.Write("\r\n                break;\r\n            case \"Monthly\":\r\n                ");
                        if(time == 0) {
                            __w.Write("\r\n                setLinkedRadioButtons($(\".onceRbtn\")); \r\n                ");
                        } else {
                            __w.Write("\r\n                setLinkedRadioButtons($(\".multiRbtn[ref=\'MonthInterval\'], .o" +
                                    "nceRbtn:not(.monthInterval)\"));\r\n                $(\"select[name=\'MonthInterva" +
                                    "l\']\").val(");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(time));
                            __w.Write(");\r\n                ");
                        }
                        __w.Write("\r\n                break;\r\n            default:\r\n                setLinkedRa" +
                                "dioButtons($(\".onceRbtn\"));  \r\n            }  \r\n        }\r\n        \r\n        f" +
                                "unction setCalendarDays() {\r\n            var days = new Array();\r\n            " +
                                "");
                        // MonthDays is a bitmask of month days. Each number becomes a JavaScript
                        // Date in one fixed month and year, so only its day of month matters to
                        // the multi-date picker. The numbers are also joined into daysHdn. The
                        // addDates call is skipped when there are no days.
                        List<int> days = bitIntToNumbers(int.Parse(CurrentSchedule["MonthDays"].ToString()));
                        foreach(int day in days) { 
                            __w.Write("\r\n            days.push(new Date(\'03/\'+");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(day));
                            __w.Write("+\'/2015\'));\r\n            ");
                        } 
                        __w.Write("\r\n            \r\n            $(\"#daysHdn\").val(\"");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(string.Join(" ,", days.ToArray())));
                        __w.Write("\");\r\n            \r\n            if(days.length != 0){\r\n                $(\'#" +
                                "dayPicker\').multiDatesPicker(\'addDates\', days);\r\n            }\r\n        }\r\n    " +
                                "    \r\n        ");
                    } 
                    __w.Write("\r\n    \r\n        function initDatePicker() {\r\n            var format = \"");
                    // the user's DateTimeFormat (its date, then HH:mm:ss), which the save parses, in the pickers' tokens: the date part as
                    // jQuery UI's (JDateFormat), the time part by the timepicker add-on this dialog links (the .NET pattern had been handed on);
                    // the default start with a two-digit day (DD, as setStartTime's), which the save's dd needs
                    __w.Write(GARTATRO.User.Current().JDateFormat);
                    // The date part uses the user's jQuery UI pattern and the time part is fixed
                    // at HH:mm:ss. The week start comes from the user's Firstdayofweek.
                    __w.Write("\";\r\n            $(\"#datepicker\").datetimepicker({ dateFormat: format, timeFormat: \"HH:mm:ss\", firstDay: '");
                    __w.Write(GARTATRO.User.Current().Firstdayofweek);
                    __w.Write("\'\r\n            });\r\n            var date = new moment(\"");
                    // A new schedule starts one day from now at the current server-local time.
                    // moment parses that text with the user's pattern and formats it back with the
                    // same pattern, so the picker holds the text in that pattern.
                    __w.Write(DateTime.Now.AddDays(1).ToString(GARTATRO.User.Current().DateTimeFormat));
                    __w.Write("\", \"");
                    __w.Write(GARTATRO.User.Current().GetJMoment(GARTATRO.Enums.DateTimeFormats.DateTime, true, true, false).Replace("d", "D"));
                    __w.Write("\");\r\n            $(\'#datepicker\').val(date.format(\"");
                    __w.Write(GARTATRO.User.Current().GetJMoment(GARTATRO.Enums.DateTimeFormats.DateTime, true, true, false).Replace("d", "D"));
                    __w.Write("\"));\r\n        }\r\n        function initMonthDayPicker() {\r\n            $(\"#dayPicker\").multiDatesPicker();\r\n        }\r\n    </script>\r\n<div id=\"scheduleDialog\">\r\n");
                    // The schedule form is child control 0. It is rendered inside #scheduleDialog,
                    // after the scripts that set up its pickers.
                    parameterContainer.Controls[0].RenderControl(__w);
                    __w.Write("\r\n</div>\r\n");
                }
            }
            else if(Request["action"] == "loadConfigServers")
            {
                __w.Write("\r\n    <div id=\"configServers\">\r\n");
                // Server.Execute runs this page again for action=loadConfigs and writes that
                // output into the current response. The deployment table therefore lands inside
                // the configServers div, and both actions share one rendering of it.
                Server.Execute("ScheduleActions.aspx?action=loadConfigs"); 
                __w.Write("</div>\r\n    ");
            }
            else if(Request["action"] == "loadConfigs") {
                // configRow and configCells address cells by index, matching the twenty cells each
                // row writes: PackageID 1, package name 2, ConfigID 3, schedule 6, Enabled 15,
                // RunMode 16. The empty cells 14, 17, 18 and 19 receive the checkbox and the
                // links. Moving or adding a column must shift all these indexes together.
                __w.Write("\r\n" +
                        "    <script type=\"text/javascript\">\r\n" +
                        "        // a configuration's row: its ID, package, schedule and run mode (its cells), which each action sends\r\n" +
                        "        function configRow(el) {\r\n" +
                        "            var tr = $(el).closest(\"tr\"), td = tr.children(\"td\");\r\n" +
                        "            return { tr: tr, ID: td.eq(3).text(), PackageID: td.eq(1).text(), package: td.eq(2).text(), schedule: td.eq(6).text(), RunMode: td.eq(16).text() };\r\n" +
                        "        }\r\n" +
                        "        // the rows' empty cells: the enabled box (from the Enabled cell), run now, edit and delete\r\n" +
                        "        function configCells() {\r\n" +
                        "            $(\"#configTbl tbody tr\").each(function () {\r\n" +
                        "                var td = $(this).children(\"td\");\r\n" +
                        "                td.eq(14).html('<input type=\"checkbox\" class=\"enabledChk\"' + (td.eq(15).text() == \"True\" ? ' checked=\"checked\"' : '') + '/>');\r\n" +
                        "                td.eq(17).html('<a href=\"#\" class=\"runConfig\">Run now</a>');\r\n" +
                        "                td.eq(18).html('<a href=\"#\" class=\"editConfig\">Edit</a>');\r\n" +
                        "                td.eq(19).html('<a href=\"#\" class=\"table-action-deletelink\">Delete</a>');\r\n" +
                        "            });\r\n" +
                        "        }\r\n" +
                        "        // the list: the add link opens the add form where the deployment share is filled in; a row is deleted (delConfig) after\r\n" +
                        "        // question, where there is one; changed runs after each change\r\n" +
                        "        function configList(settings, question, changed) {\r\n" +
                        "            configList.changed = changed;\r\n" +
                        "            configCells();\r\n" +
                        "            $(\".addConfig\").on(\"click\", function () {\r\n" +
                        "                if (settings.shareFilled == \"true\") StandardDialog(settings.add, \"Add Deployment\", changed);\r\n" +
                        "                else CustomAlert(\"Click <a href='\" + settings.shares + \"'>here</a> to enter the details.\", \"Warning\", \"warning\");\r\n" +
                        "                return false;\r\n" +
                        "            });\r\n" +
                        "            $(\"#configBox\").on(\"click\", \".table-action-deletelink\", function () {\r\n" +
                        "                var r = configRow(this);\r\n" +
                        "                if (!question || confirm(question)) $.get(settings.actions, { action: \"delConfig\", ID: r.ID, package: r.package, schedule: r.schedule }, changed);\r\n" +
                        "                return false;\r\n" +
                        "            });\r\n" +
                        "        }\r\n" +
                        "        $(document).ready(function () {\r\n" +
                        "            configList({\r\n" +
                        "                actions: \"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("deployment/ScheduleActions.aspx\",\r\n" +
                        "                add: \"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("deployment/ScheduleActions.aspx?action=addConfig\",\r\n" +
                        "                shares: \"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("deployment/packageshares.aspx\",\r\n" +
                        "                shareFilled: \"");
                // The value of IsShareFilledIn is written into a script string and lower-cased in
                // the browser before it is compared with "true". A .NET bool writes as "True", so
                // this lower-casing is what makes the comparison match.
                __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.CF.DeploymentActions.IsShareFilledIn()));
                __w.Write("\".toLowerCase()\r\n                    },\"\",function() {\r\n                " +
                        "        $(\"#configBox\").load(\"");
                __w.Write(GARTATRO.General.PathPrefix());
                // The question passed is empty, and an empty string is falsy, so deletions run
                // without a confirm box. The changed callback reloads only #configBox's children
                // from a fresh loadConfigs fragment and then refills the cells with configCells. A
                // string reply containing "Error":true raises the message it carries.
                __w.Write("deployment/ScheduleActions.aspx?action=loadConfigs #configBox > *\", configCells);\r\n" +
                        "                        var answer = arguments[0];\r\n" +
                        "                        if (typeof answer == \"string\" && answer.indexOf('\"Error\":true') >= 0) {\r\n" +
                        "                            CustomAlert($.parseJSON(answer).Emsg, \"Warning\", \"warning\");\r\n" +
                        "                        } else {");
                // Freeware, or an expired key, writes only a script comment here, so no share
                // warning follows a change. Otherwise a share that is not filled in raises the
                // warning with the link to the share page.
                if(GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware || GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.ExpiredKey || GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.ExpiredKey) {
                    __w.Write("\r\n                            // no deployment share is asked for without a licence\r\n");
                }
                else {
                    __w.Write("\r\n                            if (\"");
                    __w.Write(GARTATRO.CF.DeploymentActions.IsShareFilledIn());
                    __w.Write("\".toLowerCase() != \"true\") {\r\n" +
                            "                                CustomAlert(\"Click <a href='");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                    __w.Write("deployment/packageshares.aspx'>here</a> to enter the details.\", \"Warning\", \"warning\");\r\n" +
                            "                            }\r\n                            ");
                }
                __w.Write("\r\n                        }\r\n                    });\r\n\r\n                  " +
                        "  ");
                // Under the same licence test, every click handler bound to .addConfig is removed,
                // including the one configList attached. The add link then leaves only the
                // document-level handler written next.
                if(GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware || GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.ExpiredKey || GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.ExpiredKey) {
                    __w.Write("$(\".addConfig\").off();");
                }
                __w.Write("\r\n                    $(document).on(\"click\", \".addConfig\", function (event) {\r\n" +
                        "                        event.preventDefault();\r\n                        ");
                // Freeware gets its own alert and returns before the expired-licence alert, so
                // that user sees only the freeware message.
                if(GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware) {
                    __w.Write("CustomAlert(\"Deployment is not available in the freeware edition.\", \"License required\", \"warning\");\r\n" +
                            "                        return;\r\n");
                }
                __w.Write("                        CustomAlert(\"The licence has expired: deployments can't be added.\", \"License required\", \"warning\");\r\n" +
                        "                    });\r\n" +
                        "                    // the enabled box (chkconfigTbl) and the row's icon: a schedule's stopwatch or the after-scanning magnifier\r\n" +
                        "                    $(\"#configBox\").on(\"change\", \".enabledChk\", function () {\r\n" +
                        "                        var r = configRow(this), enabled = this.checked, scan = r.schedule == \"After Scanning\";\r\n" +
                        "                        $.get(\"");
                __w.Write(GARTATRO.General.PathPrefix());
                // A checkbox change sends chkconfigTbl with 1 or 0 and updates the row without a
                // reload: the disabledRow class, the hidden Enabled cell and the icon. The icon is
                // one of four: stopwatch or magnifier when enabled, and their disabled images
                // otherwise. The "After Scanning" text it tests is the one the Schedule cell
                // writes for after-scan deployments.
                __w.Write("deployment/ScheduleActions.aspx\", { action: \"chkconfigTbl\", ID: r.ID, enabled: enabled ? 1 : 0, package: r.package, schedule: r.schedule });\r\n" +
                        "                        r.tr.toggleClass(\"disabledRow\", !enabled).children(\"td\").eq(15).text(enabled ? \"True\" : \"False\");\r\n" +
                        "                        var img = r.tr.find(\"img[src^='");
                __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                __w.Write("images/']\").first();\r\n" +
                        "                        if (enabled) {\r\n" +
                        "                            if (!scan) {\r\n" +
                        "                                img.attr(\"src\", \"");
                __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                __w.Write("images/stopwatch.png\");\r\n                            }else{\r\n" +
                        "                                img.attr(\"src\", \"");
                __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                __w.Write("images/magnifier.png\");\r\n" +
                        "                            }\r\n" +
                        "                        } else {\r\n" +
                        "                            if (!scan) {\r\n" +
                        "                                img.attr(\"src\", \"");
                __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                __w.Write("images/stopwatch_disabled.png\");\r\n                            }else{\r\n" +
                        "                                img.attr(\"src\", \"");
                __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                __w.Write("images/noMagnifier.png\");\r\n" +
                        "                            }\r\n" +
                        "                        }\r\n" +
                        "                    });\r\n" +
                        "                    // the last executions of each scanning server (showLastExecuted)\r\n" +
                        "                    $(\"#configBox\").on(\"click\", \".showLastExecuted\", function () {\r\n" +
                        "                        Standardpopup(\"");
                __w.Write(GARTATRO.General.PathPrefix());
                // The popup requests showLastExecuted with the row's ConfigID, which the branch
                // near the end of this method renders.
                __w.Write("deployment/ScheduleActions.aspx?action=showLastExecuted&ConfigID=\" + configRow(this).ID, \"Last executed\");\r\n" +
                        "                        return false;\r\n" +
                        "                    });\r\n" +
                        "                    // edit (editConfig) and run now (the add form of source=config) where the deployment share is filled in\r\n" +
                        "                    $(\"#configBox\").on(\"click\", \".editConfig, .runConfig\", function () {\r\n" +
                        "                        var r = configRow(this), edit = $(this).is(\".editConfig\");\r\n" +
                        "                        if (\"");
                __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.CF.DeploymentActions.IsShareFilledIn()));
                __w.Write("\".toLowerCase() == \"true\"){\r\n                            StandardDialog(\"");
                __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                // Edit opens editConfig for the row. Run now opens the add form with source=config
                // and the row's package ID and run mode, passed as RunMod, which the addConfig
                // branch reads to decide whether to show the run mode row. Both dialogs run
                // configList.changed afterwards.
                __w.Write("deployment/ScheduleActions.aspx?action=\" + (edit ? \"editConfig&configID=\" + r.ID : \"addConfig&source=config&configID=\" + r.ID + \"&packageID=\" + r.PackageID + \"&RunMod=\" + r.RunMode), edit ? \"Edit Deployment\" : \"Run now\", configList.changed);\r\n" +
                        "                        } else {\r\n" +
                        "                            CustomAlert(\"Click <a href='");
                __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                __w.Write("deployment/packageshares.aspx'>here</a> to enter the details.\", \"Warning\", \"warning\");\r\n" +
                        "                        }\r\n" +
                        "                        return false;\r\n" +
                        "                    });\r\n" +
                        "                });\r\n" +
                        "    </script>\r\n" +
                        "    <a class=\"addConfig AddForm btn\" rel=\"configTbl\" title=\"Add Deployment\" href=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("deployment/ScheduleActions.aspx?action=addConfig\">\r\n                    <img " +
                        "class=\"icon\" src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("images/plus.png\" />&nbsp;Add Deployment</a>\r\n" +
                        "    <div id=\"configBox\">\r\n" +
                        "        <table id=\"configTbl\" cellspacing=\"0\" cellpadding=\"0\" class=\"tablelayout\">\r\n" +
                        "            <thead>\r\n" +
                        "                <tr><th></th><th class=\"dummy\">Package ID</th><th>Package</th><th class=\"dummy\">ID</th><th>Assets</th><th>Collection</th><th>Schedule</th><th>Wake on lan</th><th>Boot time</th><th>Last executed</th><th>Creator</th><th>Created</th><th>Modifier</th><th>Modified</th><th></th><th class=\"dummy\">Enabled</th><th class=\"dummy\">Run mode</th><th></th><th></th><th></th></tr>\r\n" +
                        "            </thead>\r\n" +
                        "            <tbody>");
            
                // Each DataRow of Configs must carry Enabled, DeployAfterScan, PackageID,
                // PackageName, ConfigID, LinkType, ScheduleName, WOL, WOLTime, Creator,
                // CreationDate, Modifier, ModificationDate and RunMode, plus Reporttitle or
                // AssetGroup depending on LinkType.
                foreach (DataRow row in Configs.Rows) { 
                    __w.Write("\r\n                    <tr ");
                    // A disabled deployment's row is marked with the disabledRow class, the same
                    // class the checkbox handler toggles on the client.
                    if(!bool.Parse(row["Enabled"].ToString())) { Response.Write("class=\"disabled" +
                        "Row\""); } 
                    __w.Write(">\r\n                        <td>");
                    // The icon is chosen from Enabled and DeployAfterScan: stopwatch for enabled
                    // and scheduled, magnifier for enabled and after-scan, and their disabled
                    // images for the two disabled cases. The client handler repeats this same
                    // choice.
                    if((bool)row["Enabled"]) {
                        if(!(bool)row["DeployAfterScan"]) {
                            __w.Write("<img src=\"");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                            __w.Write("images/stopwatch.png\" />");
                        }
                        else {
                            __w.Write("<img src=\"");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                            __w.Write("images/magnifier.png\" />");
                        }
                    }
                    else if(!(bool)row["DeployAfterScan"]) {
                        __w.Write("<img src=\"");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                        __w.Write("images/stopwatch_disabled.png\" />");
                    }
                    else {
                        __w.Write("<img src=\"");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                        __w.Write("images/noMagnifier.png\" />");
                    }
                    __w.Write("</td>\r\n                        <td class=\"dummy\" axis=\"PackageID\" >");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["PackageID"]));
                    __w.Write("</td>\r\n                        <td axis=\"Package\" class=\"lock\" style=\"max-wi" +
                            "dth: 250px;text-overflow: ellipsis; overflow: hidden\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["PackageName"]));
                    __w.Write("</td>\r\n                        <td axis=\"ID\" class=\"dummy\" >");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["ConfigID"]));
                    __w.Write("</td>\r\n                        ");
                    // The Assets cell text depends on LinkType. 0 gives the report title, 1 the
                    // asset group, and 2 the names in SelectedAssets for this ConfigID joined with
                    // ", ". Any other LinkType leaves it empty. The text fills both the tooltip
                    // and the cell, which is cut with an ellipsis at 200px.
                    String lowerCaseDescription = "";
                    if((int)row["LinkType"] == 0) {
                        lowerCaseDescription = row["Reporttitle"].ToString();
                    }
                    else if ((int)row["LinkType"] == 1) {
                        lowerCaseDescription = row["AssetGroup"].ToString();
                    }
                    else if ((int)row["LinkType"] == 2) {
                        lowerCaseDescription = String.Join(", ", SelectedAssets[int.Parse(row["ConfigID"].ToString())]);
                    }
                    __w.Write("\r\n                        <td class=\"lock\" style=\"max-width: 200px; overflow" +
                            ": hidden; text-overflow: ellipsis;\"><span title=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(lowerCaseDescription));
                    __w.Write("\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(lowerCaseDescription));
                    __w.Write("</span></td>\r\n                        <td axis=\"AssetCollection\" class=\"lock" +
                            "\">");
                    // The Collection cell uses the same LinkType mapping, 0 to 2, as the Assets
                    // cell above.
                    if((int)row["LinkType"]==0) {  Response.Write("Report");  }  else if((int)row["LinkType"]==1) { Response.Write("Group"); } else if ((int)row["LinkType"] == 2) { Response.Write("Selection"); } 
                    __w.Write("</td>\r\n                        <td axis=\"Schedule\" class=\"lock\">");
                    // After-scan deployments show "After Scanning" in place of a schedule name.
                    // configRow reads this cell as schedule, and the checkbox handler compares it
                    // with that exact text, so both must stay identical.
                    if(!(bool)row["DeployAfterScan"]) { Response.Write(System.Web.HttpUtility.HtmlEncode(row["ScheduleName"])); } else { Response.Write("After Scanning"); } 
                    __w.Write("</td>\r\n                        <td axis=\"WakeOnLan\" class=\"lock\">");
                    // WOL is compared with "true" after lower-casing, so a bool's "True" and a
                    // string "true" both give Yes.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["WOL"].ToString().ToLower()=="true"? "Yes":"No"));
                    __w.Write("</td>\r\n                        <td axis=\"WakeOnLanTime\" class=\"lock\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["WOLTime"]));
                    __w.Write(" ");
                    // A null WOLTime writes as empty text and omits the "min" unit, leaving the
                    // cell blank apart from a space.
                    if(row["WOLTime"] != DBNull.Value) { Response.Write("min"); } 
                    __w.Write("</td>\r\n                        <td class=\"lock\">");
                         
                    // With exactly one scanning server, the cell shows Execution for this
                    // ConfigID, or "Not Executed" when that value is DateTime.MinValue. With more
                    // than one server it shows a link whose class the script opens as the
                    // per-server list. With none it shows "Error".
                    if(ScanningServers.Rows.Count == 1) {
                        if(Execution[row["ConfigID"].ToString()] != DateTime.MinValue) {
                            Response.Write(System.Web.HttpUtility.HtmlEncode(Execution[row["ConfigID"].ToString()].ToString(GARTATRO.User.Current().DateTimeFormat)));
                        }else {
                            Response.Write("Not Executed");
                        }
                    } else if (ScanningServers.Rows.Count > 1) { 
                        Response.Write("<a style='color:#0084B4' class='showLastExecuted' href='#'><img src='" + ResolveUrl("~/") + "images/list.png' style='display: inline-block;margin:0px 3px;'/><span style='vertical-align: bottom;'>Show List</span></a>");
                    } else {
                        Response.Write("Error");
                    }
                    
                    __w.Write("\r\n                        </td>\r\n                        <td axis=\"Creator\" c" +
                            "lass=\"lock\" >");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["Creator"]));
                    __w.Write("</td>\r\n                        <td axis=\"CreationDate\" class=\"lock\" >");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(((DateTime)row["CreationDate"]).ToString(GARTATRO.User.Current().DateTimeFormat)));
                    __w.Write("</td>\r\n                        <td axis=\"Modifier\" class=\"lock\" >");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["Modifier"].ToString()));
                    __w.Write("</td>\r\n                        <td axis=\"ModificationDate\" class=\"lock\" >");
                    // ModificationDate is formatted only when its text is not empty. A null value
                    // converts to empty text, so deployments never modified leave the cell blank.
                    if(row["ModificationDate"].ToString() != "") { Response.Write(System.Web.HttpUtility.HtmlEncode(((DateTime)row["ModificationDate"]).ToString(GARTATRO.User.Current().DateTimeFormat))); } 
                    __w.Write("</td>\r\n                        <td></td>\r\n                        <td class" +
                            "=\"dummy\">");
                    // Enabled writes as "True" or "False", which configCells compares with "True"
                    // to tick the checkbox, and which the change handler rewrites.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["Enabled"]));
                    __w.Write("</td>\r\n                        <td class=\"dummy\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["RunMode"]));
                    __w.Write("</td>\r\n                        <td></td>\r\n                        <td></td>\r\n     " +
                            "                   <td></td>\r\n                    </tr>\r\n                  " +
                            "  ");
                } 
                __w.Write("\r\n            </tbody>\r\n        </table>\r\n    </div>\r\n");
                __w.Write("\r\n           ");
            }
            else if(Request["action"] == "addConfig" || Request["action"] == "editConfig")
            {
                if(!IsPostBack) {
                    // The one dialog serves both adding and editing. isEdit decides what the ready
                    // handler shows and whether the package drop-down looks up its run mode at
                    // once.
                    bool isEdit = Request["action"] == "editConfig";

                    __w.Write("\r\n        <script type=\"text/javascript\">\r\n            $(document).ready(fu" +
                            "nction() {\r\n                $(\".numeric\").numeric();\r\n                $" +
                            "(\".numeric\").spinner();\r\n                \r\n                ");
                    // The boot time spinner starts disabled when adding, or when the edited
                    // deployment has WOL off.
                    if(!isEdit || (isEdit && !bool.Parse(CurrentConfig["WOL"].ToString()))) {
                        __w.Write("\r\n                $(\"#bootTimeSpn\").spinner(\"disable\");\r\n                ");
                    }
                    // Adding starts with the asset group selector. Editing shows the selector for
                    // the stored LinkType: 0 the report list, 1 the group list, 2 the asset box
                    // with the table of selected assets.
                    if(!isEdit) {
                        __w.Write("\r\n                $(\"#assetGroupDrp\").show();\r\n                ");
                    } else if (isEdit) {
                        if(CurrentConfig["LinkType"].ToString() == "0") {
                            __w.Write("\r\n                $(\"#reportDrp\").show();\r\n                ");
                        }
                        else if(CurrentConfig["LinkType"].ToString() == "1") {
                            __w.Write("\r\n                $(\"#assetGroupDrp\").show();\r\n                ");
                        }
                        else if(CurrentConfig["LinkType"].ToString() == "2") {
                            __w.Write("\r\n                $(\"#assetsbox\").show();\r\n                $(\"#selectedAssetsBox" +
                                    "\").show();\r\n                ");
                        }
                    }
                    // The run mode row is hidden when the run mode is already fixed. When opened
                    // from a package or a deployment, the RunMod value in the request decides:
                    // anything but -1 hides the row. Otherwise the first package's RunMode
                    // decides, and an empty package list keeps the row visible.
                    if(Request["source"] == "package" || Request["source"] == "config") {
                        if(int.Parse(Request["RunMod"]) != -1) {
                            __w.Write("\r\n                $(\".runModeRow\").hide();\r\n                ");
                        }
                    } else if(Packages.Rows.Count != 0 && int.Parse(Packages.Rows[0]["RunMode"].ToString()) != -1) {
                        __w.Write("\r\n                $(\".runModeRow\").hide();\r\n                ");
                    }
                    __w.Write("\r\n                $(\".info\").tooltip();\r\n            });\r\n            \r\n     " +
                            "       var ready = true;\r\n            \r\n            $(\"#addAssetsBtn\").on(\'cl" +
                            "ick\', function () {\r\n                StandardAppendDialog(\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                    __w.Write("deployment/ScheduleActions.aspx?action=addAssets\");\r\n            });\r\n            var prefix = \"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("\";\r\n            var root = \"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(ResolveUrl("~/")));
                    // On edit, the handler is followed by .change(), so the run mode lookup runs
                    // for the stored package as soon as the dialog opens.
                    __w.Write("\";\r\n" +
                            "            // the assets' radio buttons show the selector they name (ref), the selected assets their table\r\n" +
                            "            $(function () {\r\n" +
                            "                $(\"input[name=assetType]\").on(\"change\", function () {\r\n" +
                            "                    $(\".assetSelector\").hide();\r\n" +
                            "                    $(\"#\" + $(this).attr(\"ref\")).show();\r\n" +
                            "                    $(\"#selectedAssetsBox\").toggle(this.value == \"2\");\r\n" +
                            "                });\r\n" +
                            "                // the Run mode row follows the package picked: shown where it asks for its run mode on deployment (-1); an edited\r\n" +
                            "                // deployment's own package as the dialog opens (the render's rule reads the first package)\r\n" +
                            "                $(\"#packageDrp\").on(\"change\", function () {\r\n" +
                            "                    $.post(prefix + \"deployment/DeploymentActions.aspx?action=getpackagerunmode\", { PackageID: $(this).val() }, function (runMode) {\r\n" +
                            "                        $(\".runModeRow\").toggle($.trim(runMode) == \"-1\");\r\n" +
                            "                    });\r\n" +
                            "                })" + (isEdit ? ".change()" : "") + ";\r\n" +
                            "            });\r\n" +
                            "            // a dialog over the configuration's dialog, which stays open (the asset picker)\r\n" +
                            "            function StandardAppendDialog(url) {\r\n" +
                            "                return Standardpopup(url, \"Add assets\");\r\n" +
                            "            }\r\n" +
                            "        </script>\r\n        <div id=\"configDialog\">\r\n");
                    // The deployment form is child control 1.
                    parameterContainer.Controls[1].RenderControl(__w);
                    __w.Write("\r\n        </div>  \r\n    ");
                }
            }
            else if(Request["action"].ToLower() == "showlastexecuted") {
                __w.Write("\r\n    <form>\r\n        <table style=\"border-collapse: collapse; width:100%\">\r\n            ");
                foreach(String config in Executions.Keys) { 
                    __w.Write("\r\n                <tr><td style=\"border-bottom: 1px dashed rgb(214, 214, 214); padd" +
                            "ing: 3px\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(config));
                    __w.Write("</td><td style=\"border-bottom: 1px dashed rgb(214, 214, 214); padding: 3px\">");
                    // DateTime.MinValue marks a deployment that has not been executed, the same
                    // rule the single-server cell in the table uses.
                    if(Executions[config] == DateTime.MinValue) {
                        Response.Write("Not Executed");
                    } else {
                        Response.Write(Executions[config].ToString(GARTATRO.User.Current().DateTimeFormat));
                    } 
                    __w.Write("</td></tr>    \r\n            ");
                } 
                __w.Write("\r\n        </table>\r\n    </form>\r\n    ");
            } else if(Request["action"].ToLower() == "addassets") {
                // The asset picker is child control 2. It is opened by the Add assets button
                // through StandardAppendDialog, over the deployment dialog.
                if(!IsPostBack) {
                    __w.Write("\r\n    <div id=\"addAssetsDialog\">\r\n");
                    parameterContainer.Controls[2].RenderControl(__w);
                    __w.Write("\r\n    </div>\r\n");
                }
            }
            // Closes the render tracing that the method opened. It is reached after every branch,
            // and also when no branch matched.
            __PageInspector_EndRenderTracing(new object[] { __w });
        }
    }
}

#pragma warning restore 1591
