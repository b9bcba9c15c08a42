/*
 * Renders the calendar event dialog's client script and a description-limit message, but only on a
 * first, non-postback request whose action is scheduleinfo or cloneevent. The single render method
 * first sets no-cache response headers. If an id is supplied, it looks up that event to decide
 * whether the dialog opens editable. It then writes one long jQuery script, built from fixed text
 * pieces interleaved with Tr.Do results, the path prefix and the current user's date settings.
 * Most writes sit inside a begin/end page-inspector tracing pair. After the script and the div it
 * renders the first child control of the supplied container.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using GARTATRO;
    using GARTATRO.Controllers;
    using GARTATRO.Models;
    
    
    public partial class calendar_calendaractions_aspx : global::Calendar_CalendarActions, System.Web.IHttpHandler {
        
        #line hidden

        /// <summary>
        /// Writes the dialog content into __w. parameterContainer must hold at least one child
        /// control, because its first child is rendered near the end. On a postback, or with any
        /// other action, only the tracing calls run and nothing visible is written. The script is
        /// produced by consecutive Write calls whose pieces open and close each other's quotes and
        /// braces, so their order is the order of the script text; moving one call breaks the
        /// script.
        /// </summary>
        void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 49 ".\Calendar\CalendarActions.aspx"
             // Opens a tracing bracket before any branch is taken. Which End closes it depends on
             // the path. When both conditions hold, it is closed by the End just inside the inner
             // if. When they fail, control jumps to the final End of the method, which then closes
             // this bracket instead. Moving either call out of its scope would leave one of the
             // two paths unbalanced.
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 461, 446, false}); 
        // Buffering, no-cache and an Expires value already in the past keep the browser from
        // reusing an earlier copy of this dialog. That matters because the script depends on the
        // current event's editability and the current user's settings. Expires counts minutes, so
        // -1 puts expiry one minute before the response.
        Response.BufferOutput = true;
        Response.CacheControl = "no-cache";
        Response.Expires = -1;
        // Output is produced only on the first request. A postback skips everything up to the two
        // closing braces at the end of the method.
        if (!this.IsPostBack)
        {
            // The Request indexer searches the query string, form, cookies and server variables in
            // turn, so action may arrive through any of them. The comparison is exact and
            // case-sensitive, so a value such as ScheduleInfo writes no dialog content.
            if (Request["action"] == "scheduleinfo" || Request["action"] == "cloneevent")
            {
                // Starts true so that a request without an id gets a dialog with its OK button
                // visible. Only a present id can turn it false.
                bool isRequiredReason = true;
                if (Request["id"] != null)
                {
                    // A non-numeric id makes Int32.Parse throw FormatException, and a value
                    // outside the Int32 range throws OverflowException; either aborts the render.
                    // The event from EventController's cached lookup is passed straight to
                    // IsEventEditable, with no null check in between.
                    Event ev = EventController.GetCachedEvent(Int32.Parse(Request["id"]));
                    // The result picks a later branch. When it is false, the emitted script hides
                    // the OK button and relabels Cancel, so the user can only close the dialog
                    // until enableEdit runs.
                    isRequiredReason = EventController.IsEventEditable(ev);
                }
            
            #line default
            #line hidden
             // Closes the opening bracket on the path where both conditions held. Every later
             // bracket in this method is opened and closed inside the two if blocks.
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 61 ".\Calendar\CalendarActions.aspx"
             // Each Begin call is passed true where its segment writes fixed text and false where
             // it runs code or writes a computed value. Keep that pattern if segments are added.
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 907, 322, true}); 
            // Opens the script block and the document-ready handler. The delete handler's confirm
            // message is left open with a single quote. The next write supplies the message, and
            // the write after that closes the quote.
            __w.Write("\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $('#deleteevent').click(function () {\r\n            if (confirm('");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 131 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 1229, 62, false}); 
            // The Javascript option is passed because this value lands inside a single-quoted
            // script literal. Every Tr.Do call in this method that writes into the script passes
            // the same option; only the description-limit text passes Html.
            __w.Write(Tr.Do("Are you sure", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 131 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 1291, 444, true}); 
            // Finishes the delete handler: after confirmation it posts deleteevent with the value
            // of the hidden #eventid field and redraws the calendar when the post succeeds.
            // Returning false stops the link's default navigation. The all-day checkbox then hides
            // the time inputs when checked. The repeat checkbox shows the repeat options and
            // refreshes the summary. Any repeat option change reruns both helpers. The last part
            // opens the start-date picker's options.
            __w.Write("')) {\r\n                $.post('CalendarActions.aspx?action=deleteevent&id=' + $('#eventid').val(), function () { renderCalendar(); });\r\n            }\r\n            return false;\r\n        });\r\n        $('#allday').change(function () { $('#starttime, #endtime').toggle(!this.checked); });\r\n        $('#repeat').change(function () { $('#repeatoptions').toggle(this.checked); summary(); });\r\n        $('#repeatoptions :input').change(function () { repeattypeChange(); summary(); });\r\n        $(\"#startdate\").datepicker({ dateFormat: '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 174 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 1735, 36, false}); 
            // The current user's date format becomes the datepicker dateFormat. The same value is
            // written again for the start/end comparison and the end-date picker further down, so
            // all three parse and display dates alike.
            __w.Write(GARTATRO.User.Current().JDateFormat);
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 174 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 1771, 14, true}); 
            // Closes the dateFormat string and opens the firstDay string; the next write fills it
            // in.
            __w.Write("', firstDay: '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 174 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 1785, 39, false}); 
            // The first-day-of-week value is written between quotes, so the picker receives it as
            // a string rather than a number.
            __w.Write(GARTATRO.User.Current().Firstdayofweek);
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 196 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 1824, 573, true}); 
            // The repeat end-date picker copies its format from the start-date picker instead of
            // repeating the server value, so it relies on #startdate having been set up just
            // before. The keyup check shows the limit message once the text exceeds 1000
            // characters: 1000 characters keep it hidden, 1001 show it, and typing is not blocked.
            // repeattypeChange and summary run once so the initial field values are reflected
            // before any change event.
            __w.Write("' });\r\n        $('#repeatenddate').datepicker({ dateFormat: $('#startdate').datepicker('option', 'dateFormat') });\r\n        $('#description').keyup(function () { $('#descriptionlimit').toggle($(this).val().length > 1000); });\r\n        repeattypeChange();\r\n        summary();\r\n");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 209 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 2397, 18, false}); 
            
            #line 209 ".\Calendar\CalendarActions.aspx"
             
            // The extra script is emitted only when the event was found not editable. It is placed
            // inside the ready handler, after the shared setup calls.
            if (!isRequiredReason)
            {
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 211 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 2415, 100, true}); 
            // Hides the OK button and relabels Cancel with the text from the next write.
            // enableEdit, defined later in this script, undoes both.
            __w.Write(" \r\n            $(\"#dialogOK\").hide();\r\n            $(\"#dialogCancel\").find(\".ui-button-text\").text('");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 212 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 2515, 52, false}); 
            // Written into a single-quoted literal passed to .text(), so the button shows it as
            // plain text.
            __w.Write(Tr.Do("Ok", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 212 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 2567, 13, true}); 
            __w.Write("');\r\n        ");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 212 ".\Calendar\CalendarActions.aspx"
             // This bracket covers only the closing brace of the editability branch; both paths
             // through that branch continue with the same script text.
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 2580, 5, false}); 
            
            #line 213 ".\Calendar\CalendarActions.aspx"
            }
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 214 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 2585, 1305, true}); 
            // Closes the ready handler. repeatbyChange shows the weekday-of-month row when
            // #repeatby1 is checked and the day-of-month row otherwise, so exactly one of the two
            // is visible. repeattypeChange starts with the days label, the default for any repeat
            // type value other than 2, 3 or 4.
            __w.Write("    });\r\n\r\n    function repeatbyChange() {\r\n        var byweekday = $('#repeatby1').prop('checked');\r\n        $('#monthweekdaytr').toggle(byweekday);\r\n        $('#monthdaytr').toggle(!byweekday);\r\n    }\r\n\r\n    function repeattypeChange() {\r\n        var rt = '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 326 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 3890, 53, false}); 
            __w.Write(Tr.Do("days", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 326 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 3943, 71, true}); 
            // Each case of repeattypeChange replaces the label shown next to the repeat amount and
            // toggles the rows that belong to that repeat type.
            __w.Write("';\r\n        switch ($('#repeattype').val()) {\r\n        case '2': rt = '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 327 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 4014, 54, false}); 
            __w.Write(Tr.Do("weeks", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 327 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 4068, 170, true}); 
            // Weekly, value 2, shows the weekday checkboxes and the amount row and hides both
            // monthly rows; the monthly case follows.
            __w.Write("'; $('#weekdayslist').show(); $('#repeatbytr').hide(); $('#repeatamounttr').show(); $('#monthdaytr').hide(); $('#monthweekdaytr').hide(); break;\r\n        case '3': rt = '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 328 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 4238, 55, false}); 
            __w.Write(Tr.Do("months", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 328 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 4293, 134, true}); 
            // Monthly, value 3, hides the weekday list, shows the repeat-by choice and leaves the
            // two month rows to repeatbyChange, so they always match the selected radio.
            __w.Write("'; $('#weekdayslist').hide(); $('#repeatbytr').show(); $('#repeatamounttr').show(); repeatbyChange(); break;\r\n        case '4': rt = '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 329 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 4427, 54, false}); 
            __w.Write(Tr.Do("years", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 329 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 4481, 1353, true}); 
            // Value 4 and the default case hide the weekday list and all monthly rows, leaving
            // only the amount row; the label is applied after the switch. summary then starts. The
            // amount is compared to '1' as a string, so '01' or ' 1' take the plural branch.
            __w.Write("'; $('#weekdayslist').hide(); $('#repeatbytr').hide(); $('#repeatamounttr').show(); $('#monthdaytr').hide(); $('#monthweekdaytr').hide(); break;\r\n        default: $('#weekdayslist').hide(); $('#repeatbytr').hide(); $('#repeatamounttr').show(); $('#monthdaytr').hide(); $('#monthweekdaytr').hide(); break;\r\n        }\r\n        $('#amountlabel').text(rt);\r\n    }\r\n\r\n    function summary() {\r\n        var summary;\r\n        if ($('#amount').val() == '1') {\r\n            switch ($('#repeattype').val()) {\r\n            case '2': summary = '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 337 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 5834, 59, false}); 
            // With an amount of 1, each type gets a single phrase, followed by a space so that
            // later parts can be appended.
            __w.Write(Tr.Do("Weekly on", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 337 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 5893, 45, true}); 
            __w.Write(" '; break;\r\n            case '3': summary = '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 338 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 5938, 57, false}); 
            __w.Write(Tr.Do("Monthly", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 338 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 5995, 45, true}); 
            __w.Write(" '; break;\r\n            case '4': summary = '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 339 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 6040, 56, false}); 
            __w.Write(Tr.Do("Yearly", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 339 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 6096, 44, true}); 
            // Any repeat type other than 2, 3 or 4 gets the daily wording, here and in the plural
            // branch below.
            __w.Write(" '; break;\r\n            default: summary = '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 340 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 6140, 55, false}); 
            __w.Write(Tr.Do("Daily", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 340 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 6195, 77, true}); 
            // For any amount other than '1', including an empty field, the summary is built from
            // the Every text, the amount and a unit. For example, amount 3 with type 2 gives the
            // Every text, ' 3 ' and the weeks-on text, and the checked weekdays are appended after
            // that.
            __w.Write(" '; break;\r\n            }\r\n        }\r\n        else {\r\n            summary = '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 345 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 6272, 55, false}); 
            __w.Write(Tr.Do("Every", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 345 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 6327, 113, true}); 
            __w.Write(" ' + $('#amount').val() + ' ';\r\n            switch ($('#repeattype').val()) {\r\n            case '2': summary += '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 347 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 6440, 58, false}); 
            // The weekly unit ends with the on-phrase because the weekday names or the all-days
            // text always follow for type 2.
            __w.Write(Tr.Do("weeks on", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 347 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 6498, 46, true}); 
            __w.Write(" '; break;\r\n            case '3': summary += '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 348 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 6544, 56, false}); 
            __w.Write(Tr.Do("months", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 348 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 6600, 46, true}); 
            __w.Write(" '; break;\r\n            case '4': summary += '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 349 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 6646, 55, false}); 
            __w.Write(Tr.Do("years", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 349 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 6701, 45, true}); 
            __w.Write(" '; break;\r\n            default: summary += '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 350 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 6746, 54, false}); 
            __w.Write(Tr.Do("days", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 350 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 6800, 363, true}); 
            // For weekly repeats, the checked boxes in #weekdayslist are walked in document order,
            // joined with ', ' and counted. The case labels map weekday1 to weekday7 onto Monday
            // to Sunday; an id outside those seven still adds a separator and is counted.
            __w.Write(" '; break;\r\n            }\r\n        }\r\n        if ($('#repeattype').val() == '2') {\r\n            var weekdays = '', dayscount = 0;\r\n            $('#weekdayslist input:checked').each(function () {\r\n                if (weekdays != '') weekdays += ', ';\r\n                switch (this.id) {\r\n                case 'weekday1': weekdays += '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 364 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 7163, 56, false}); 
            __w.Write(Tr.Do("Monday", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 364 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 7219, 57, true}); 
            __w.Write("'; break;\r\n                case 'weekday2': weekdays += '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 365 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 7276, 57, false}); 
            __w.Write(Tr.Do("Tuesday", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 365 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 7333, 57, true}); 
            __w.Write("'; break;\r\n                case 'weekday3': weekdays += '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 366 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 7390, 59, false}); 
            __w.Write(Tr.Do("Wednesday", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 366 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 7449, 57, true}); 
            __w.Write("'; break;\r\n                case 'weekday4': weekdays += '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 367 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 7506, 58, false}); 
            __w.Write(Tr.Do("Thursday", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 367 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 7564, 57, true}); 
            __w.Write("'; break;\r\n                case 'weekday5': weekdays += '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 368 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 7621, 56, false}); 
            __w.Write(Tr.Do("Friday", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 368 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 7677, 57, true}); 
            __w.Write("'; break;\r\n                case 'weekday6': weekdays += '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 369 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 7734, 58, false}); 
            __w.Write(Tr.Do("Saturday", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 369 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 7792, 57, true}); 
            __w.Write("'; break;\r\n                case 'weekday7': weekdays += '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 370 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 7849, 56, false}); 
            __w.Write(Tr.Do("Sunday", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 370 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 7905, 139, true}); 
            // Both no box checked and all seven checked produce the all-days wording. Monday and
            // Friday checked give the two names joined by a comma, while seven checked boxes give
            // the all-days text instead of a seven-name list.
            __w.Write("'; break;\r\n                }\r\n                dayscount++;\r\n            });\r\n            if (weekdays == '' || dayscount == 7) summary += '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 374 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 8044, 58, false}); 
            __w.Write(Tr.Do("all days", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 374 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 8102, 192, true}); 
            // The separator space after the weekday part keeps the ending clause apart. Monthly
            // repeats branch on #repeatby1, while yearly and daily repeats add nothing here.
            __w.Write(" ';\r\n            else summary += weekdays + ' ';\r\n        }\r\n        else if ($('#repeattype').val() == '3') {\r\n            if ($('#repeatby1').prop('checked')) {\r\n                summary += '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 379 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 8294, 57, false}); 
            __w.Write(Tr.Do("on the ", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 379 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 8351, 164, true}); 
            // With repeat-by-weekday, the visible texts of the selected #monthweekday and
            // #monthweekdayday options are appended, not their values.
            __w.Write("' + $('#monthweekday option:selected').text() + ' ' + $('#monthweekdayday option:selected').text();\r\n            }\r\n            else {\r\n                summary += '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 382 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 8515, 56, false}); 
            __w.Write(Tr.Do("on day", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 382 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 8571, 143, true}); 
            // Otherwise the day number from #monthday is appended. The ending clause depends on
            // the checked radio: #ends2 appends the occurrence count and the times word, #ends3
            // appends until and the end date, and any other choice adds no ending.
            __w.Write(" ' + $('#monthday').val();\r\n            }\r\n        }\r\n\r\n        if ($('#ends2').prop('checked')) summary += ', ' + $('#occurrences').val() + ' ");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 386 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 8714, 55, false}); 
            __w.Write(Tr.Do("times", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 386 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 8769, 64, true}); 
            __w.Write("';\r\n        else if ($('#ends3').prop('checked')) summary += ', ");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 387 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 8833, 55, false}); 
            __w.Write(Tr.Do("until", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 387 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 8888, 272, true}); 
            // The finished text replaces #repeatsummary. Each delegated handler that follows is
            // first removed with off and then added with on, because handlers bound to document
            // outlive the dialog content. Without the off call, rendering the dialog again would
            // attach a second copy, and one click would open two selection dialogs.
            __w.Write(" ' + $('#repeatenddate').val();\r\n        $('#repeatsummary').text(summary);\r\n    }\r\n\r\n    $(document).off('click', '#selectticket, #changescheduleticket');\r\n    $(document).on('click', '#selectticket, #changescheduleticket', function () {\r\n        StandardDialog('");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 436 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 9160, 25, false}); 
            // General.PathPrefix is written before each path this script builds, for both page
            // URLs and image sources.
            __w.Write(General.PathPrefix());
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 436 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 9185, 62, true}); 
            __w.Write("helpdesk/HelpdeskActions2.aspx?action=selectticketforevent', '");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 436 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 9247, 63, false}); 
            // The selection dialog's title is written into the second StandardDialog argument.
            __w.Write(Tr.Do("Select ticket", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 436 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 9310, 187, true}); 
            // The callback receives a string and parses it as JSON. When its Error member is
            // truthy, Emsg is shown through CustomAlert and #scheduleticket is left unchanged.
            // Otherwise the first cell of the first added row is taken as the ticket id.
            __w.Write("', function (data) {\r\n            data = JSON.parse(data);\r\n            if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');\r\n            else {\r\n                var row = '<a href=\"");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 441 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 9497, 25, false}); 
            __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 441 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 9522, 55, true}); 
            // The ticket id from data.AddedRows[0][0] appears three times: in the link URL, as the
            // link text, and as the value of a hidden input named ticketid, which is submitted
            // with any form that contains it.
            __w.Write("helpdesk/Ticket.aspx?tid=\' + data.AddedRows[0][0] + \'\" ");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 441 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 9577, 67, false}); 
            
            #line 441 ".\Calendar\CalendarActions.aspx"
             
                // Without an id parameter the ticket link gets target="_blank"; with one, it opens
                // in the same window.
                if (Request["id"] == null)
                {
                    Response.Write("target=\"_blank\"");
                }
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 445 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 9644, 260, true}); 
            // After the link, the row gets Remove and Change buttons. Because
            // #changescheduleticket shares the select handler, Change reopens the same selection
            // dialog and replaces the whole row on success.
            __w.Write(">#' + data.AddedRows[0][0] + '</a><input type=\"hidden\" id=\"ticketid\" name=\"ticketid\" value=\"' + data.AddedRows[0][0] + '\"/> ';\r\n                row += '<a href=\"#\" id=\"removescheduleticket\" class=\"btn\" style=\"margin-top: 5px;\"><img align=\"absbottom\" alt=\"\" src=\"");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 459 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 9904, 25, false}); 
            __w.Write(General.PathPrefix());
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 459 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 9929, 199, true}); 
            __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/>&nbsp;Remove</a>\';\r\n                row += \'<a href=\"#\" id=\"changescheduleticket\" class=\"btn\" style=\"margin-top: 5px;\"><img align=\"absbottom\" alt=\"\" src=\"");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 460 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 10128, 25, false}); 
            __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 460 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 10153, 491, true}); 
            // Remove puts a single Select ticket button back into #scheduleticket, which also
            // drops the hidden ticketid input along with the link.
            __w.Write("images/edit16.png\" width=\"16\" height=\"16\"/>&nbsp;Change</a>';\r\n                $('#scheduleticket').html(row);\r\n            }\r\n        });\r\n        return false;\r\n    });\r\n\r\n    $(document).off('click', '#removescheduleticket');\r\n    $(document).on('click', '#removescheduleticket', function () {\r\n        $('#scheduleticket').html('<a href=\"#\" id=\"selectticket\" class=\"btn\"><img align=\"absbottom\" alt=\"\" src=\"");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 470 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 10644, 25, false}); 
            __w.Write(General.PathPrefix());
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 470 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 10669, 1287, true}); 
            // When the start date changes, both fields are parsed with the user's date format and
            // compared as dates, not as text.
            __w.Write("images/add16.png\" width=\"16\" height=\"16\"/>&nbsp;Select ticket</a>');\r\n        return false;\r\n    });\r\n\r\n    $(document).off('change', '#startdate');\r\n    $(document).on('change', '#startdate', function () {\r\n        if (jQuery.datepicker.parseDate('");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 509 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 11956, 36, false}); 
            __w.Write(GARTATRO.User.Current().JDateFormat);
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 509 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 11992, 57, true}); 
            __w.Write("\', $(\'#startdate\').val()) > jQuery.datepicker.parseDate(\'");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 509 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 12049, 36, false}); 
            __w.Write(GARTATRO.User.Current().JDateFormat);
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 509 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 12085, 135, true}); 
            // If the start now lies after the end, the end date is set equal to the start. For
            // example, moving the start to the 12th while the end is the 10th makes both the 12th;
            // an equal or earlier start leaves the end alone. The end-date picker is then set up
            // with the same format and first day.
            __w.Write("\', $(\'#enddate\').val())) {\r\n            $(\'#enddate\').val($(\'#startdate\').val());\r\n            $(\"#enddate\").datepicker({ dateFormat: \'");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 511 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 12220, 36, false}); 
            __w.Write(GARTATRO.User.Current().JDateFormat);
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 511 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 12256, 14, true}); 
            __w.Write("\', firstDay: \'");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 511 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 12270, 39, false}); 
            __w.Write(GARTATRO.User.Current().Firstdayofweek);
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 575 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 12309, 8162, true}); 
            // The make-creator handler reads the event id from #eventid at click time and requests
            // makemecreator with a GET. The clicked element is kept in dit so the callback can
            // remove it later.
            __w.Write("' });\r\n        }\r\n    });\r\n\r\n    $(document).off('click', '#makemecreator');\r\n    $(document).on('click', '#makemecreator', function () {\r\n        var dit = $(this);\r\n        var eventid = $('#eventid').val();\r\n        $.get(\"");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 723 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 20471, 25, false}); 
            __w.Write(General.PathPrefix());
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 723 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 20496, 211, true}); 
            // Only after the calendar has redrawn does the callback remove the button, write the
            // current user's name into #creatorCell, restore editing and call
            // removeEventNotification for the same event id.
            __w.Write("Calendar/CalendarActions.aspx?action=makemecreator&eventid=\" + eventid, function () {\r\n            renderCalendar(undefined, function () {\r\n                dit.remove();\r\n                $(\"#creatorCell\").text(\"");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 726 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 20707, 34, false}); 
            
            #line 726 ".\Calendar\CalendarActions.aspx"
             // The display name is HTML-encoded on the server before it is placed inside the
             // double-quoted script string passed to .text().
             __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current( ).Displayname));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 20741, 246, true}); 
            // enableEdit reverses what the non-editable branch set up: it shows OK again and
            // restores the Cancel label.
            __w.Write("\");\r\n                enableEdit();\r\n                removeEventNotification(eventid);\r\n            });\r\n        });\r\n    });\r\n\r\n    function enableEdit() {\r\n        $(\"#dialogOK\").show();\r\n        $(\"#dialogCancel\").find(\".ui-button-text\").text(\'");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 737 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 20987, 56, false}); 
            __w.Write(Tr.Do("Cancel", Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 737 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 21043, 1546, true}); 
            // Closes the script. The description-limit div starts hidden, and only the keyup
            // handler above toggles it.
            __w.Write("');\r\n    }\r\n</script>\r\n<div id=\"descriptionlimit\" class=\"error\" style=\"display: none;\">");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 783 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 22589, 75, false}); 
            // This text goes into HTML element content instead of a script literal, so the Html
            // option is passed.
            __w.Write(Tr.Do("Description has reached its limit. (Maximum 1000 characters)", Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 783 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 22664, 897, true}); 
            __w.Write("</div>");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
            
            #line 813 ".\Calendar\CalendarActions.aspx"
            
            // Renders the container's first child directly into __w, outside any tracing bracket,
            // after the script and the message. An empty Controls collection throws
            // ArgumentOutOfRangeException here.
            parameterContainer.Controls[0].RenderControl(__w);

            
            #line default
            #line hidden
            
            #line 810 ".\Calendar\CalendarActions.aspx"
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 77371, 2, true}); 
            __w.Write("\r\n");
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
             // This last bracket spans the closing braces of both if blocks, and its End sits
             // outside them. On the full path the End pairs with this Begin. On the skipped path
             // it pairs with the Begin at the top of the method. Either way, one End runs for each
             // Begin.
             __PageInspector_BeginRenderTracing( new object[] {__w, "/Calendar/CalendarActions.aspx", 77373, 7, false}); 
            
            #line 819 ".\Calendar\CalendarActions.aspx"
                }
            
            #line 820 ".\Calendar\CalendarActions.aspx"
            }
            
            #line default
            #line hidden
             __PageInspector_EndRenderTracing( new object[] { __w}); 
        }
    }
}
