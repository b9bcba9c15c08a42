/*
 * Renders the uptime page into two content regions of ~/asset.master: one method writes CSS and a
 * browser script, the other writes the week or month calendar markup. Both read scale and
 * row-height members and the DsAsset table of the base uptime class, so CSS sizes and
 * AssetUptime.aspx query strings stay in step. The maindet request value picks the view: "month"
 * executes AssetUptime.aspx during rendering, and any other value leaves an empty week frame that
 * the script fills by GET when the document is ready. Each piece of output is wrapped by tracing
 * calls that do nothing when their helper type cannot be loaded.
 */
#pragma warning disable 1591

namespace ASP {
    
    /// <summary>
    /// Derives from the uptime class, whose members the render methods read. Implementing
    /// IRequiresSessionState makes the runtime give this handler read-write session access for each
    /// request it serves.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class uptime_aspx : global::uptime, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Set once the dependency list below has been built, so later instances in the same
        /// process reuse that list. It is static, so one value is shared by every request this type
        /// handles.
        /// </summary>
        private static bool @__initialized;
        

        /// <summary>
        /// Wrapped list of the markup, master and code files the page depends on. The first
        /// constructor builds it, and FrameworkInitialize passes it to AddWrappedFileDependencies
        /// on each instance.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the page's app-relative path, builds the shared dependency list on first use and
        /// raises the script timeout. Each request gets a new page instance, so this runs once per
        /// request, but the list is built only when the static flag is still false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public uptime_aspx() {
            // Fixes the page's own app-relative path, which resolution of relative and ~ paths
            // within the page starts from.
            this.AppRelativeVirtualPath = "~/uptime.aspx";
            // The check and the set are not under a lock, so two first requests arriving together
            // may both build the list. Both builds name the same files, so the later assignment
            // replaces the earlier one with an equal list.
            if ((global::ASP.uptime_aspx.@__initialized == false)) {
                // Names this page, both master pages with their code files, and this page's code
                // file; these are the files the runtime watches on behalf of this page.
                global::ASP.uptime_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                        "~/uptime.aspx",
                        "~/asset.master",
                        "~/asset.master.cs",
                        "~/main.master",
                        "~/main.master.cs",
                        "~/uptime.aspx.cs"});
                // The flag is set only after the list has been assigned, so an instance that sees
                // true on the same thread also finds the list in place.
                global::ASP.uptime_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30000000 lets a request run for about 347
            // days before it is ended; ASP.NET applies this limit only when debug compilation is
            // off.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Installs __RenderContent1 as the render delegate of the assethead placeholder's
        /// container, so that container's output comes from that method rather than from child
        /// controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Writes the head content: CSS whose sizes come from heightCalendarrows, minutesPerPixel
        /// and minutesPerPixelMonth, then a script that loads calendars from AssetUptime.aspx. The
        /// output is assembled from literal pieces and server values in strict order, and each
        /// value lands in the middle of a CSS rule or a JavaScript string, so moving or dropping
        /// one Write breaks the rule or string around it.
        /// </summary>
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Each Begin/End pair wraps one piece of output. The final boolean is true when the
            // piece is literal text and false when it is a server expression or code block, as
            // every pair below shows.
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                357, 
                1800, 
                true});
            
            #line 12 "E:\MYRUN\.\uptime.aspx"
    // Opens the style block; the paragraph rule is left open on padding-top so that the next Write
    // supplies its number.
    @__w.Write("\r\n    <style type=\"text/css\">\r\n        #calendarGradientMap, #calendarWeekGradientMap, #calendarHours, #calendarWeekHours {\r\n            list-style: none;\r\n            margin: 0;\r\n            padding: 0;\r\n            position: relative;\r\n        }\r\n        #calendarGradientMap li, #calendarWeekGradientMap li, #calendarHours li, #calendarWeekHours li {\r\n            display: inline-block;\r\n            vertical-align: top;\r\n        }\r\n        #calendarGradientMap li p, #calendarWeekGradientMap li p {\r\n            margin: 0;\r\n            padding-top: ");
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                2157, 
                35, 
                false});
            // Paragraph top padding is the row height minus 5, divided by 3; with
            // heightCalendarrows at 20 that gives (20 - 5) / 3 = 5, which the following literal
            // turns into 5px.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((heightCalendarrows - 5) / 3)));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                2192, 
                272, 
                true});
            
            #line default
            #line hidden
            
            #line 12 "E:\MYRUN\.\uptime.aspx"
     // Closes the paragraph rule with px and opens the div rule, again leaving padding-top for a
     // computed value.
     @__w.Write("px;\r\n        }\r\n        #calendarGradientMap li div, #calendarWeekGradientMap li div {\r\n            width: 75px;\r\n            padding-top: ");
            
            #line default
            #line hidden
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                2464, 
                36, 
                false});
            // Div top padding is the row height minus 10, divided by 5; for heightCalendarrows 20
            // that is (20 - 10) / 5 = 2, written as 2px.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((heightCalendarrows - 10) / 5)));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                2500, 
                232, 
                true});
            
            #line default
            #line hidden
            // Ends at margin-left of #calendarHours, whose value the minutesPerPixel chain below
            // writes, so exactly one branch emits text before the next literal closes the rule.
            @__w.Write("px;\r\n        }\r\n        #calendarGradientMap li {\r\n            white-space: now" +
                    "rap;\r\n           \r\n            \r\n        }\r\n        #calendarHours {" +
                    "\r\n            margin-bottom: 1px;\r\n            white-space: no-wrap;\r\n    " +
                    "        margin-left: ");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                2732, 
                31, 
                false});
            
            #line 32 "E:\MYRUN\.\uptime.aspx"
             // Picks the left margin of the week hour header from minutesPerPixel: 1 gives 221px,
             // 2 gives 160px, 3 gives 140px, 4 gives 131px, and any other value, zero included,
             // gives 124px. The branches only choose which literal is written; nothing else
             // happens in them.
             if(minutesPerPixel == 1)
            {
        
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                2763, 
                5, 
                true});
            
            #line default
            #line hidden
            // Widest margin, for one minute per pixel; the margin shrinks as minutesPerPixel
            // grows, just as the hour label widths of 120 / minutesPerPixel do in the detail
            // region.
            @__w.Write("221px");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                2768, 
                66, 
                false});
            
            #line default
            #line hidden
            
            #line 34 "E:\MYRUN\.\uptime.aspx"
                 
            }
            else if(minutesPerPixel == 2)
            {

            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                2834, 
                5, 
                true});
            
            #line default
            #line hidden
            @__w.Write("160px");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                2839, 
                66, 
                false});
            
            #line default
            #line hidden
            
            #line 36 "E:\MYRUN\.\uptime.aspx"
                 
            }
            else if(minutesPerPixel == 3)
            {

            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                2905, 
                6, 
                true});
            
            #line default
            #line hidden
            @__w.Write("140px;");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                2911, 
                66, 
                false});
            
            #line default
            #line hidden
            
            #line 38 "E:\MYRUN\.\uptime.aspx"
                 
            }
            else if(minutesPerPixel == 4)
            {

            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                2977, 
                6, 
                true});
            
            #line default
            #line hidden
            @__w.Write("131px;");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                2983, 
                41, 
                false});
            
            #line default
            #line hidden
            
            #line 40 "E:\MYRUN\.\uptime.aspx"
                 
        }
            else {

            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                3024, 
                6, 
                true});
            
            #line default
            #line hidden
            // Fallback margin for any minutesPerPixel outside 1 to 4.
            @__w.Write("124px;");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                3030, 
                31, 
                false});
            
            #line default
            #line hidden
            
            #line 42 "E:\MYRUN\.\uptime.aspx"
                 
            }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                3061, 
                420, 
                true});
            
            #line default
            #line hidden
            
            #line 44 "E:\MYRUN\.\uptime.aspx"
 // Closes the #calendarHours rule and styles the hour labels, then leaves margin-left of
 // #calendarWeekHours open for the minutesPerPixelMonth chain.
 @__w.Write(";\r\n        }\r\n        #calendarHours li p, #calendarWeekHours li p {\r\n            margin: 0;\r\n            font-size: 9px;\r\n        }\r\n        #calendarWeekGradientMap li {\r\n            white-space: nowrap;\r\n        }\r\n        #calendarWeekHours {\r\n            margin-bottom: 1px;\r\n            white-space: nowrap;\r\n            margin-left: ");
            
            #line default
            #line hidden
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                3481, 
                36, 
                false});
            
            #line 68 "E:\MYRUN\.\uptime.aspx"
             // Margin for #calendarWeekHours is chosen from minutesPerPixelMonth, not
             // minutesPerPixel: 1 gives 200px, 2 gives 139px, 3 gives 119px, 4 gives 110px and
             // anything else 103px. Supporting another scale means editing this chain, the
             // #calendarYear chain below and the #calendarHours chain above together.
             if(minutesPerPixelMonth == 1)
            {

            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                3517, 
                5, 
                true});
            
            #line default
            #line hidden
            @__w.Write("200px");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                3522, 
                71, 
                false});
            
            #line default
            #line hidden
            
            #line 71 "E:\MYRUN\.\uptime.aspx"
                 
            }
            else if(minutesPerPixelMonth == 2)
            {

            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                3593, 
                5, 
                true});
            
            #line default
            #line hidden
            @__w.Write("139px");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                3598, 
                71, 
                false});
            
            #line default
            #line hidden
            
            #line 73 "E:\MYRUN\.\uptime.aspx"
                 
            }
            else if(minutesPerPixelMonth == 3)
            {

            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                3669, 
                5, 
                true});
            
            #line default
            #line hidden
            @__w.Write("119px");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                3674, 
                71, 
                false});
            
            #line default
            #line hidden
            
            #line 75 "E:\MYRUN\.\uptime.aspx"
                 
            }
            else if(minutesPerPixelMonth == 4)
            {

            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                3745, 
                5, 
                true});
            
            #line default
            #line hidden
            @__w.Write("110px");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                3750, 
                41, 
                false});
            
            #line default
            #line hidden
            
            #line 77 "E:\MYRUN\.\uptime.aspx"
                 
        }
            else {

            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                3791, 
                5, 
                true});
            
            #line default
            #line hidden
            // Fallback margin for any minutesPerPixelMonth outside 1 to 4, zero and negative
            // values included.
            @__w.Write("103px");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                3796, 
                31, 
                false});
            
            #line default
            #line hidden
            
            #line 79 "E:\MYRUN\.\uptime.aspx"
                 
            }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                3827, 
                140, 
                true});
            
            #line default
            #line hidden
            // Starts the #calendarYear rule, placed absolutely 35px above its positioned parent
            // and set in bold, with left to be filled in by the next chain.
            @__w.Write("\n        }\n        #calendarYear {\n            position: absolute;\n            " +
                    "top: -35px;\n            font-weight: bold;\n            left: ");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                3967, 
                35, 
                false});
            
            #line 102 "E:\MYRUN\.\uptime.aspx"
             // Horizontal offset of the year label, again keyed on minutesPerPixelMonth: 1 gives
             // 730px, 2 gives 400px, 3 gives 285px, 4 gives 235px and any other value 200px.
             if(minutesPerPixelMonth == 1)
            {

            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                4002, 
                5, 
                true});
            
            #line default
            #line hidden
            @__w.Write("730px");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                4007, 
                62, 
                false});
            
            #line default
            #line hidden
            
            #line 105 "E:\MYRUN\.\uptime.aspx"
                 
            }
            else if(minutesPerPixelMonth == 2)
            {

            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                4069, 
                5, 
                true});
            
            #line default
            #line hidden
            @__w.Write("400px");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                4074, 
                62, 
                false});
            
            #line default
            #line hidden
            
            #line 107 "E:\MYRUN\.\uptime.aspx"
                 
            }
            else if(minutesPerPixelMonth == 3)
            {

            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                4136, 
                5, 
                true});
            
            #line default
            #line hidden
            @__w.Write("285px");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                4141, 
                62, 
                false});
            
            #line default
            #line hidden
            
            #line 109 "E:\MYRUN\.\uptime.aspx"
                 
            }
            else if(minutesPerPixelMonth == 4)
            {

            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                4203, 
                5, 
                true});
            
            #line default
            #line hidden
            @__w.Write("235px");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                4208, 
                33, 
                false});
            
            #line default
            #line hidden
            
            #line 111 "E:\MYRUN\.\uptime.aspx"
                 
            }
            else {

            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                4241, 
                5, 
                true});
            
            #line default
            #line hidden
            // Fallback year offset for any minutesPerPixelMonth outside 1 to 4.
            @__w.Write("200px");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                4246, 
                23, 
                false});
            
            #line default
            #line hidden
            
            #line 113 "E:\MYRUN\.\uptime.aspx"
                 
            }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                4269, 
                282, 
                true});
            
            #line default
            #line hidden
            
            #line 115 "E:\MYRUN\.\uptime.aspx"
 // Ends the CSS and opens the script; the server month is written straight after var month = so
 // that browsing starts from the current month.
 @__w.Write(";\r\n        }\r\n        .assetOn {\r\n            padding-left: 4px;\r\n            font-size: 9px;\r\n        }\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        // the month calendar: ~/AssetUptime.aspx renders a month (its #previousMonth and #nextMonth browse); the week\r\n        // calendar: it renders a week (action=week, weeksBack), browsed by #previousWeek and #nextWeek\r\n        var month = ");
            
            #line default
            #line hidden
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                4551, 
                25, 
                false});
            // DateTime.Now reads the server's local clock, so near a month boundary the starting
            // month can differ from the visitor's own calendar. For a request made in March the
            // script reads var month = 3.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(System.DateTime.Now.Month));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                4576, 
                3163, 
                true});
            
            #line default
            #line hidden
            
            #line 115 "E:\MYRUN\.\uptime.aspx"
                            // Defines the browser state and click handlers. month runs from 1 to
                            // 12 and yearsBack counts whole years behind: previous from month 1
                            // sets 12 and raises yearsBack by one, and next from 12 sets 1 and
                            // lowers it. Next is refused while yearsBack is 0 and month equals
                            // thisMonth, and next week while weeksBack is 0, so neither calendar
                            // moves past the present. thisMonth is declared further down but has
                            // its value before any click, because the whole script runs first.
                            // Binding on document makes the handlers also fire for buttons
                            // inserted later.
                            @__w.Write(", yearsBack = 0, previousmonth = 0, weeksBack = 0;\r\n        function showMonth(html) {\r\n            $('#calendarMonth').html(html);\r\n        }\r\n        $(document).on('click', '#previousMonth', function (e) {\r\n            e.preventDefault();\r\n            month--;\r\n            if (month < 1) { month = 12; yearsBack++; }\r\n            loadMonth();\r\n        });\r\n        $(document).on('click', '#nextMonth', function (e) {\r\n            e.preventDefault();\r\n            if (yearsBack == 0 && month == thisMonth) return;\r\n            month++;\r\n            if (month > 12) { month = 1; yearsBack--; }\r\n            loadMonth();\r\n        });\r\n        $(document).on('click', '#previousWeek', function (e) {\r\n            e.preventDefault();\r\n            weeksBack++;\r\n            changeCalendarWeek();\r\n        });\r\n        $(document).on('click', '#nextWeek', function (e) {\r\n            e.preventDefault();\r\n            if (weeksBack == 0) return;\r\n            weeksBack--;\r\n            changeCalendarWeek();\r\n        });\r\n        var thisMonth = ");
            
            #line default
            #line hidden
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                7739, 
                25, 
                false});
            // thisMonth holds the same server month and never changes in the browser; it marks
            // where #nextMonth stops and the month that loadMonth hands to currentMonth.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(System.DateTime.Now.Month));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                7764, 
                115, 
                true});
            
            #line default
            #line hidden
            // Resets yearsBack and previousmonth after thisMonth is set, then begins monthHtml, a
            // table whose width is the next value written.
            @__w.Write(";\r\n                yearsBack = 0;\r\n                previousmonth = 0;\r\n   " +
                    "             var monthHtml = \'<table width=\"");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                7879, 
                39, 
                false});
            // The month view is one pixel per minutesPerPixelMonth minutes of a 1440-minute day,
            // plus 75 pixels; with minutesPerPixelMonth 2 that is 720 + 75 = 795.
            // minutesPerPixelMonth must not be zero here.
            @__w.Write(System.Web.HttpUtility.HtmlEncode((1440 / minutesPerPixelMonth + 75)));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                7918, 
                570, 
                true});
            
            #line default
            #line hidden
            
            #line 158 "E:\MYRUN\.\uptime.aspx"
              // currentMonth resets the browsing state to the present month, shows monthHtml
              // around a div of the same width holding a spinner, and then replaces that with the
              // AssetUptime.aspx response.
              @__w.Write("\"><tr><td align=\"center\">';\r\n        function currentMonth() {\r\n            month = thisMonth;\r\n            yearsBack = 0;\r\n            showMonth(monthHtml + '<div style=\"width: ");
            
            #line default
            #line hidden
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                8488, 
                39, 
                false});
            // Same width as the table above, so the spinner box takes the space the month view
            // will fill: 795 pixels for minutesPerPixelMonth 2.
            @__w.Write(System.Web.HttpUtility.HtmlEncode((1440 / minutesPerPixelMonth + 75)));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                8527, 
                396, 
                true});
            
            #line default
            #line hidden
            
            #line 158 "E:\MYRUN\.\uptime.aspx"
                                                                        @__w.Write("px;\"><img src=\"");
            
            #line default
            #line hidden
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                8923, 
                25, 
                false});
            // The prefix from GARTATRO.General.PathPrefix() goes in front of every site-relative
            // path the page writes, images and AssetUptime.aspx alike.
            @__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                8948, 
                50, 
                true});
            
            #line default
            #line hidden
            // The spinner stays until the GET completes. showMonth gets the data only from the
            // success callback of $.get, so a failed request leaves the spinner in place.
            @__w.Write("img/spinnerLarge.gif\"/>\');\r\n                $.get(\'");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                8998, 
                25, 
                false});
            @__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                9023, 
                25, 
                true});
            
            #line default
            #line hidden
            // The query names used here (AssetID, action, month, minpix, height, lastSeen) are
            // what AssetUptime.aspx is sent. This current-month request sends no year value, while
            // loadMonth adds year=yearsBack.
            @__w.Write("AssetUptime.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                9048, 
                25, 
                false});
            // AssetID is read through Request, which looks in the query string, then form, cookies
            // and server variables. The value is HTML-encoded before it is placed inside the
            // JavaScript string.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Request["AssetID"]));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                9073, 
                45, 
                true});
            
            #line default
            #line hidden
            // month is joined in by the browser when the call runs, while minpix closes the string
            // so that the server value written next becomes a script number added to it; for
            // minutesPerPixelMonth 2 the URL gets minpix=2.
            @__w.Write("&action=month&month=\' + month + \'&minpix=\' + ");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                9118, 
                27, 
                false});
            @__w.Write(System.Web.HttpUtility.HtmlEncode(minutesPerPixelMonth));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                9145, 
                12, 
                true});
            
            #line default
            #line hidden
            // Reopens the string with &height=, whose value is written next as it is, and lastSeen
            // follows in the same way.
            @__w.Write(" + \'&height=");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                9157, 
                30, 
                false});
            // heightCalendarrowsMonth sets the row height for the month view only; the week
            // requests use heightCalendarrows.
            @__w.Write(heightCalendarrowsMonth);
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                9187, 
                10, 
                true});
            
            #line default
            #line hidden
            @__w.Write("&lastSeen=");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                9197, 
                32, 
                false});
            // Lastseen comes from the first row of DsAsset, so the table must hold at least one
            // row or this indexer throws. The value is written in its default string form, and a
            // DBNull value writes nothing.
            @__w.Write(DsAsset.Rows[0]["Lastseen"]);
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                9229, 
                1278, 
                true});
            
            #line default
            #line hidden
            
            #line 179 "E:\MYRUN\.\uptime.aspx"
              // loadMonth hands off to currentMonth when the browsed month is the present one.
              // Otherwise it shows #calendarWeekLoader and requests the browsed month with
              // year=yearsBack; for month 11 with yearsBack 1 the request carries month=11&year=1.
              @__w.Write("', function (data) { showMonth(data); });\r\n        }\r\n        function loadMonth() {\r\n            if (yearsBack == 0 && month == thisMonth) { currentMonth(); return; }\r\n            $('#calendarWeekLoader').show();\r\n            $.get('");
            
            #line default
            #line hidden
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                10507, 
                25, 
                false});
            @__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                10532, 
                25, 
                true});
            
            #line default
            #line hidden
            @__w.Write("AssetUptime.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                10557, 
                25, 
                false});
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Request["AssetID"]));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                10582, 
                68, 
                true});
            
            #line default
            #line hidden
            // Unlike currentMonth, this request includes year=' + yearsBack + ', so the number of
            // whole years being browsed back reaches the server.
            @__w.Write("&action=month&month=\' + month + \'&year=\' + yearsBack + \'&minpix=\' + ");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                10650, 
                27, 
                false});
            @__w.Write(System.Web.HttpUtility.HtmlEncode(minutesPerPixelMonth));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                10677, 
                12, 
                true});
            
            #line default
            #line hidden
            @__w.Write(" + \'&height=");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                10689, 
                30, 
                false});
            @__w.Write(heightCalendarrowsMonth);
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                10719, 
                10, 
                true});
            
            #line default
            #line hidden
            @__w.Write("&lastSeen=");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                10729, 
                32, 
                false});
            @__w.Write(DsAsset.Rows[0]["Lastseen"]);
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                10761, 
                482, 
                true});
            
            #line default
            #line hidden
            
            #line 191 "E:\MYRUN\.\uptime.aspx"
              // Ends loadMonth and opens the document-ready handler, whose body depends on the
              // maindet test that follows.
              @__w.Write("', function (data) { showMonth(data); });\r\n        }\r\n        $(function () {\r\n            ");
            
            #line default
            #line hidden
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                11243, 
                53, 
                false});
            
            #line 222 "E:\MYRUN\.\uptime.aspx"
             // Any maindet other than exactly "month" emits a call to changeCalendarWeek. An
             // absent value counts, since null is not equal to "month", and the comparison is
             // case-sensitive, so "Month" also gets the week view. This is the same split as the
             // branch in __RenderContent2 that writes the week markup.
             if(Request["maindet"] != "month")
            {

            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                11296, 
                51, 
                true});
            
            #line default
            #line hidden
            // The call sits inside the ready handler, so it runs only after #calendarWeekData and
            // #calendarLoader exist in the page.
            @__w.Write("\r\n                changeCalendarWeek();\r\n            ");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                11347, 
                7, 
                false});
            
            #line 227 "E:\MYRUN\.\uptime.aspx"
             
            }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                11354, 
                584, 
                true});
            
            #line default
            #line hidden
            
            #line 228 "E:\MYRUN\.\uptime.aspx"
 // Closes the ready handler and defines changeCalendarWeek, which shows #calendarLoader before the
 // GET starts; only the success callback hides it, so a failed request leaves the loader showing.
 @__w.Write("\r\n        });\r\n        function changeCalendarWeek() {\r\n            $('#calendarLoader').show();\r\n            $.get('");
            
            #line default
            #line hidden
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                11938, 
                25, 
                false});
            @__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                11963, 
                25, 
                true});
            
            #line default
            #line hidden
            @__w.Write("AssetUptime.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                11988, 
                25, 
                false});
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Request["AssetID"]));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                12013, 
                48, 
                true});
            
            #line default
            #line hidden
            // weeksBack is joined in by the browser, while the minpix value is written by the
            // server straight into the string. This differs from the month requests, where minpix
            // is added as a script expression.
            @__w.Write("&action=week&weeksback=\' + weeksBack + \'&minpix=");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                12061, 
                22, 
                false});
            // The week request uses minutesPerPixel, the same value that sizes the hour header in
            // __RenderContent2, so the returned data and the header columns share one scale.
            @__w.Write(minutesPerPixel);
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                12083, 
                8, 
                true});
            
            #line default
            #line hidden
            @__w.Write("&height=");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                12091, 
                25, 
                false});
            // Row height for the week data; the height of #calendarWeek is also derived from it,
            // both in the first render and after each load.
            @__w.Write(heightCalendarrows);
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                12116, 
                10, 
                true});
            
            #line default
            #line hidden
            @__w.Write("&lastSeen=");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                12126, 
                32, 
                false});
            // Same Lastseen value as the month requests; an empty DsAsset throws here as well.
            @__w.Write(DsAsset.Rows[0]["Lastseen"]);
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                12158, 
                1018, 
                true});
            
            #line default
            #line hidden
            
            #line 273 "E:\MYRUN\.\uptime.aspx"
              // On response the loader is hidden, the week HTML replaces #calendarWeekData and the
              // two buttons are toggled. Previous shows when the response has #showdaysbefore or
              // any li whose data-stat is not -1. Next shows only when weeksBack is above 0, the
              // same condition the #nextWeek handler enforces.
              @__w.Write("', function (data) {\r\n                $('#calendarLoader').hide();\r\n                $('#calendarWeekData').html(data);\r\n                // an empty week of an asset with days before it, or a week with data: there is a week before to show\r\n                $('#previousWeek').toggle($('#showdaysbefore').length > 0 || $('#calendarWeekData li[data-stat]').not('[data-stat=\"-1\"]').length > 0);\r\n                $('#nextWeek').toggle(weeksBack > 0);\r\n                $('#calendarWeek').css('height', '");
            
            #line default
            #line hidden
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                13176, 
                36, 
                false});
            // After a load the container height is 90 + 8 × heightCalendarrows pixels: 250px for a
            // row height of 20, against 95 + 7 × 20 = 235px in the initial markup.
            @__w.Write((90 + heightCalendarrows * 8));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                13212, 
                991, 
                true});
            
            #line default
            #line hidden
            
            #line 281 "E:\MYRUN\.\uptime.aspx"
              // Closes the callback, the function and the script block; nothing follows in the
              // head region.
              @__w.Write("px');\r\n            });\r\n        }\r\n    </script>\r\n");
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
        }
        
        /// <summary>
        /// Looks up a public method of the tracing helper type by name. Type.GetType with
        /// throwOnError false yields null when the type or its assembly cannot be loaded, and this
        /// method then returns null, which makes every tracing call a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName)
        {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microso" +
                    "ft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, P" +
                    "ublicKeyToken=b03f5f7f11d50a3a", throwOnError: false);
            if (helperType != null)
            {
                // GetMethod by name alone returns null when no public method has that name and
                // throws AmbiguousMatchException when more than one does.
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Forwards one begin marker to the helper when it was found; the null target means the
        /// method is invoked as a static method.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters)
        {
            if (__PageInspector_BeginRenderTracingMethod != null)
            {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Counterpart of the begin call: in both render methods each begin is followed by an end
        /// on the same writer before the next begin.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters)
        {
            if (__PageInspector_EndRenderTracingMethod != null)
            {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Installs __RenderContent2 as the render delegate for the assetdetail placeholder's
        /// container.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Writes the detail content. For users with AccessAssetManagement it emits the week and
        /// month switch links and then either the month calendar, produced on the server by
        /// executing AssetUptime.aspx, or the empty week frame that the head script fills. Users
        /// without that permission get only the leading line break.
        /// </summary>
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                14295, 
                5, 
                true});
            @__w.Write("\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                14300, 
                73, 
                false});
            
            #line 296 "E:\MYRUN\.\uptime.aspx"
     // Everything down to the closing brace at the end of the method, the offscreen hiddendiv
     // included, is written only for users in this role; GARTATRO.User.Current() has to return a
     // user object for the check to run.
     if(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement))
    {

        
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                14373, 
                261, 
                true});
            
            #line default
            #line hidden
            
            #line 298 "E:\MYRUN\.\uptime.aspx"
     // Starts the nested tables holding the two view links, each one an icon followed by a link
     // back to this page.
     @__w.Write("\r\n    <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n    <tr><td>\r\n    <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n      <tr>\r\n        <td><table border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\r\n          <tr>\r\n            <td align=\"left\" valign=\"middle\"><img src=\"");
            
            #line default
            #line hidden
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                14634, 
                25, 
                false});
            @__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                14659, 
                85, 
                true});
            
            #line default
            #line hidden
            @__w.Write("images/book_open.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /" +
                    "><a href=\"");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                14744, 
                25, 
                false});
            @__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                14769, 
                20, 
                true});
            
            #line default
            #line hidden
            @__w.Write("uptime.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                14789, 
                48, 
                false});
            // The asset id is URL-encoded here because it sits in an href query string, whereas
            // the script HTML-encodes it. assetid and AssetID fetch the same value because query
            // string keys are matched without regard to case.
            @__w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                14837, 
                50, 
                true});
            
            #line default
            #line hidden
            // &amp; is the HTML form of & inside an attribute, so the browser requests
            // maindet=week&Title=Uptime : Week; the class attribute stays open for the test that
            // follows.
            @__w.Write("&amp;maindet=week&amp;Title=Uptime : Week\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                14887, 
                39, 
                false});
            
            #line default
            #line hidden
            
            #line 301 "E:\MYRUN\.\uptime.aspx"
 // Marks the week link with the seltext class only when maindet is exactly "week". When maindet is
 // absent neither link gets the class, although the week calendar is still shown below.
 if(Request["maindet"] == "week") { 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                14926, 
                7, 
                true});
            
            #line default
            #line hidden
            @__w.Write("seltext");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                14933, 
                6, 
                false});
            
            #line default
            #line hidden
            
            #line 301 "E:\MYRUN\.\uptime.aspx"
                             }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                14939, 
                80, 
                true});
            
            #line default
            #line hidden
            @__w.Write("\">Week Calendar</a></td>\r\n            <td align=\"left\" valign=\"middle\"><img " +
                    "src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                15019, 
                25, 
                false});
            @__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                15044, 
                80, 
                true});
            
            #line default
            #line hidden
            @__w.Write("images/book.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a hr" +
                    "ef=\"");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                15124, 
                25, 
                false});
            @__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                15149, 
                20, 
                true});
            
            #line default
            #line hidden
            @__w.Write("uptime.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                15169, 
                48, 
                false});
            @__w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                15217, 
                52, 
                true});
            
            #line default
            #line hidden
            // The month link carries maindet=month, which both the ready handler in the head
            // script and the branch below test to switch to the month view.
            @__w.Write("&amp;maindet=month&amp;Title=Uptime : Month\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                15269, 
                40, 
                false});
            
            #line default
            #line hidden
            
            #line 305 "E:\MYRUN\.\uptime.aspx"
 // Same exact test for the month link, so at most one of the two links carries seltext.
 if(Request["maindet"] == "month") { 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                15309, 
                7, 
                true});
            
            #line default
            #line hidden
            @__w.Write("seltext");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                15316, 
                6, 
                false});
            
            #line default
            #line hidden
            
            #line 305 "E:\MYRUN\.\uptime.aspx"
                           }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                15322, 
                121, 
                true});
            
            #line default
            #line hidden
            @__w.Write("\">Month Calendar</a></td>\r\n          </tr>\r\n        </table></td>\r\n      </" +
                    "tr>\r\n    </table>\r\n    </td></tr>\r\n    </table>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                15443, 
                46, 
                false});
            
            #line 313 "E:\MYRUN\.\uptime.aspx"
     // Chooses the body: "month" renders the month table and runs AssetUptime.aspx inline, and
     // every other value, null included, renders the week frame, which matches the ready-handler
     // test in the head script.
     if(Request["maindet"] == "month")    
    {

            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                15489, 
                1995, 
                true});
            
            #line default
            #line hidden
            
            #line 315 "E:\MYRUN\.\uptime.aspx"
         // Month frame with a legend image; the td with id calendarMonth is the element showMonth
         // replaces from the script, so that id has to stay as written.
         @__w.Write("\r\n        <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n            <tr>\r\n                <td>\r\n                    <table border=\"0\" cellspacing=\"0\" cellpadding=\"2\" style=\"position: relative; margin-top: 40px;\">\r\n                        <tr>\r\n                            <td class=\"tblcell\">Month calendar <img id=\"calendarMonthLegend\" width=\"10\" height=\"10\" src=\"");
            
            #line default
            #line hidden
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                17484, 
                25, 
                false});
            @__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                17509, 
                586, 
                true});
            
            #line default
            #line hidden
            
            #line 330 "E:\MYRUN\.\uptime.aspx"
               @__w.Write("images/green_gradient.png\"/> asset on</td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td id=\"calendarMonth\" style=\"position: relative;\">\r\n                                ");
            
            #line default
            #line hidden
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                18095, 
                245, 
                false});
            
            #line 348 "E:\MYRUN\.\uptime.aspx"
                                        // Runs AssetUptime.aspx within the same request, passing
                                        // the current server month, the month scale and row
                                        // height, and the URL-encoded Lastseen from DsAsset's
                                        // first row. Server.Execute writes that page's output into
                                        // the current response, which gives the month view without
                                        // a browser round trip; later browsing replaces it through
                                        // showMonth.
                                        Server.Execute(GARTATRO.General.PathPrefix() + "AssetUptime.aspx?AssetID=" +Request["AssetID"] + "&month=" + System.DateTime.Now.Month + "&minpix=" + minutesPerPixelMonth + "&height=" + heightCalendarrowsMonth + "&lastSeen=" + System.Web.HttpUtility.UrlEncode(DsAsset.Rows[0]["Lastseen"].ToString()));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                18340, 
                155, 
                true});
            
            #line default
            #line hidden
            // Closes the month tables; the else branch starts straight after.
            @__w.Write("\r\n                            </td>\r\n                        </tr>\r\n          " +
                    "          </table>\r\n                </td>\r\n            </tr>\r\n        </" +
                    "table>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                18495, 
                22, 
                false});
            
            #line 353 "E:\MYRUN\.\uptime.aspx"
     
     }
     else {
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                18517, 
                1995, 
                true});
            
            #line default
            #line hidden
            
            #line 356 "E:\MYRUN\.\uptime.aspx"
       // Week frame: a legend, then the #calendarWeek container with the browse buttons, the hour
       // header, the empty #calendarWeekData and the loader image.
       @__w.Write("\r\n        <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n            <tr>\r\n                <td>\r\n                    <table border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\r\n                        <tr>\r\n                            <td class=\"tblcell\">Week calendar <img id=\"calendarWeekLegend\" width=\"10\" height=\"10\" src=\"");
            
            #line default
            #line hidden
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                20512, 
                25, 
                false});
            @__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                20537, 
                532, 
                true});
            
            #line default
            #line hidden
            
            #line 362 "E:\MYRUN\.\uptime.aspx"
                      @__w.Write("images/green_gradient.png\"/> asset on</td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td>\r\n                             <div id=\"calendarWeek\" style=\"position: relative; height: ");
            
            #line default
            #line hidden
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                21069, 
                36, 
                false});
            // Starting height of #calendarWeek is 95 + 7 × heightCalendarrows pixels, 235px for a
            // row height of 20; changeCalendarWeek resets it to 90 + 8 × heightCalendarrows once
            // data arrives.
            @__w.Write((95 + heightCalendarrows * 7));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                21105, 
                395, 
                true});
            
            #line default
            #line hidden
            
            #line 366 "E:\MYRUN\.\uptime.aspx"
            // previousWeek is visible from the start, so the first week can be left before any
            // data loads; its click handler is bound on document in the head script.
            @__w.Write("px;\">\r\n                                <div id=\"calendarWeekBrowse\">\r\n                                    <a href=\"#\" id=\"previousWeek\" class=\"btn\" title=\"Previous week\"><img width=\"12\" height=\"12\" align=\"middle\" src=\"");
            
            #line default
            #line hidden
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                21500, 
                25, 
                false});
            @__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                21525, 
                273, 
                true});
            
            #line default
            #line hidden
            
            #line 368 "E:\MYRUN\.\uptime.aspx"
             // nextWeek starts hidden because weeksBack begins at 0, and only the toggle after a
             // load shows it again.
             @__w.Write("css/images/back_enabled.png\"></a>\r\n                                    <a href=\"#\" id=\"nextWeek\" class=\"btn\" style=\"display: none;\" title=\"Next week\"><img width=\"12\" height=\"12\" align=\"middle\" src=\"");
            
            #line default
            #line hidden
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                21798, 
                25, 
                false});
            @__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                21823, 
                297, 
                true});
            
            #line default
            #line hidden
            
            #line 369 "E:\MYRUN\.\uptime.aspx"
             // Opens #calendarHours, whose left margin comes from the minutesPerPixel chain in the
             // CSS; each li stands for two hours of the day.
             @__w.Write("css/images/forward_enabled.png\"></a>\r\n                                </div>\r\n                                <ul id=\"calendarHours\">\r\n                                            <li style=\"width: ");
            
            #line default
            #line hidden
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                22120, 
                34, 
                false});
            // A two-hour label is 120 / minutesPerPixel pixels wide, with a small adjustment per
            // label; at minutesPerPixel 2 this first one is 60 - 1 = 59px. minutesPerPixel must
            // not be zero here.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((120 / minutesPerPixel) - 1)));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                22154, 
                93, 
                true});
            
            #line default
            #line hidden
            @__w.Write("px\"><p>2<sup>00</sup></p></li>\r\n                                            <" +
                    "li style=\"width: ");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                22247, 
                30, 
                false});
            // Unadjusted width: 60px at minutesPerPixel 2, 120px at 1.
            @__w.Write(System.Web.HttpUtility.HtmlEncode((120 / minutesPerPixel)));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                22277, 
                93, 
                true});
            
            #line default
            #line hidden
            @__w.Write("px\"><p>4<sup>00</sup></p></li>\r\n                                      " +
                    "      <li style=\"width: ");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                22370, 
                30, 
                false});
            @__w.Write(System.Web.HttpUtility.HtmlEncode((120 / minutesPerPixel)));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                22400, 
                93, 
                true});
            
            #line default
            #line hidden
            @__w.Write("px\"><p>6<sup>00</sup></p></li>\r\n                                      " +
                    "      <li style=\"width: ");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                22493, 
                34, 
                false});
            // Label 8 is two pixels narrower, 58px at minutesPerPixel 2.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((120 / minutesPerPixel) - 2)));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                22527, 
                93, 
                true});
            
            #line default
            #line hidden
            @__w.Write("px\"><p>8<sup>00</sup></p></li>\r\n                                      " +
                    "      <li style=\"width: ");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                22620, 
                30, 
                false});
            @__w.Write(System.Web.HttpUtility.HtmlEncode((120 / minutesPerPixel)));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                22650, 
                94, 
                true});
            
            #line default
            #line hidden
            @__w.Write("px\"><p>10<sup>00</sup></p></li>\r\n                                      " +
                    "      <li style=\"width: ");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                22744, 
                34, 
                false});
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((120 / minutesPerPixel) - 1)));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                22778, 
                94, 
                true});
            
            #line default
            #line hidden
            @__w.Write("px\"><p>12<sup>00</sup></p></li>\r\n                                      " +
                    "      <li style=\"width: ");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                22872, 
                30, 
                false});
            @__w.Write(System.Web.HttpUtility.HtmlEncode((120 / minutesPerPixel)));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                22902, 
                94, 
                true});
            
            #line default
            #line hidden
            @__w.Write("px\"><p>14<sup>00</sup></p></li>\r\n                                      " +
                    "      <li style=\"width: ");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                22996, 
                34, 
                false});
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((120 / minutesPerPixel) - 1)));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                23030, 
                94, 
                true});
            
            #line default
            #line hidden
            @__w.Write("px\"><p>16<sup>00</sup></p></li>\r\n                                      " +
                    "      <li style=\"width: ");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                23124, 
                34, 
                false});
            // Label 18 is one pixel wider, 61px at minutesPerPixel 2.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((120 / minutesPerPixel) + 1)));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                23158, 
                94, 
                true});
            
            #line default
            #line hidden
            @__w.Write("px\"><p>18<sup>00</sup></p></li>\r\n                                      " +
                    "      <li style=\"width: ");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                23252, 
                30, 
                false});
            @__w.Write(System.Web.HttpUtility.HtmlEncode((120 / minutesPerPixel)));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                23282, 
                94, 
                true});
            
            #line default
            #line hidden
            @__w.Write("px\"><p>20<sup>00</sup></p></li>\r\n                                      " +
                    "      <li style=\"width: ");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                23376, 
                34, 
                false});
            // The last label, 22, is five pixels wider. The adjustments over the eleven labels are
            // -1, 0, 0, -2, 0, -1, 0, -1, +1, 0 and +5, adding up to +1, so at minutesPerPixel 2
            // the labels span 11 × 60 + 1 = 661 pixels.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((120 / minutesPerPixel) + 5)));
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                23410, 
                588, 
                true});
            
            #line default
            #line hidden
            
            #line 385 "E:\MYRUN\.\uptime.aspx"
                                     // After the labels comes an Asset on caption, then the empty
                                     // #calendarWeekData that changeCalendarWeek fills and the
                                     // #calendarLoader image it hides on response.
                                     @__w.Write("px\"><p>22<sup>00</sup></p></li>\r\n                                            <li><p>Asset on</p></li>\r\n                                </ul>\r\n                                <div id=\"calendarWeekData\"></div>\r\n                                <img id=\"calendarLoader\" src=\"");
            
            #line default
            #line hidden
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                23998, 
                25, 
                false});
            @__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                24023, 
                220, 
                true});
            
            #line default
            #line hidden
            // Closes the week frame and the else branch.
            @__w.Write("images/loading.gif\"/>\r\n                             </div>\r\n                 " +
                    "           </td>\r\n                        </tr>\r\n                    </tabl" +
                    "e>\r\n                </td>\r\n            </tr>      \r\n        </table>  \r\n  " +
                    "  ");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                24243, 
                7, 
                false});
            
            #line 399 "E:\MYRUN\.\uptime.aspx"
     }
    
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                24250, 
                80, 
                true});
            
            #line default
            #line hidden
            // An empty div placed 9999px to the left of its container, still inside the permission
            // block; nothing in these render methods writes to it.
            @__w.Write("\r\n\r\n    <div id=\"hiddendiv\" style=\"position: absolute; left: -9999px;\"></div>" +
                    "\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                @__w, 
                "/uptime.aspx", 
                24330, 
                7, 
                false});
            
            #line 403 "E:\MYRUN\.\uptime.aspx"
    }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                @__w});
        }
        
        /// <summary>
        /// Attaches the page to ~/asset.master with view state and event validation off, maps the
        /// assethead and assetdetail placeholders to the two builders above, and adds two
        /// line-break literals.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.uptime_aspx @__ctrl) {
            @__ctrl.Title = "";
            @__ctrl.MasterPageFile = "~/asset.master";
            @__ctrl.EnableViewState = false;
            // With event validation off, postback and callback arguments are not checked against
            // values registered during rendering.
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // The names have to match ContentPlaceHolder ids in the master page; a name with no
            // matching placeholder is reported as an error when the page is built.
            this.AddContentTemplate("assethead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        /// <summary>
        /// Builds the control tree, registers the file dependencies from the constructor and turns
        /// on request validation, in that order, before the rest of the page life cycle runs.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.uptime_aspx.@__fileDependencies);
            // ValidateInput turns on validation of Form, QueryString and Cookies, which is applied
            // when those collections are first read, so the Request reads in the render methods
            // are checked.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value that identifies this page type to the runtime.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1455148862;
        }
        
        /// <summary>
        /// Passes the request to the Page pipeline unchanged; FrameworkInitialize and both render
        /// methods run from within it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }

        /// <summary>
        /// Resolved once when the type is initialized. Both fields stay null when the tracing
        /// assembly is absent, and the begin and end wrappers then skip every call.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");
    }
    
}

#pragma warning restore 1591
