/*
 * Renders a calendar-events widget as one HTML fragment: a jQuery script block followed by a table
 * of event entries, written piece by piece to the response writer. The first instance stores the
 * page's file dependencies in static fields, and later instances reuse them. FrameworkInitialize
 * then builds the control tree, which sets response options and sends all rendering to
 * __Render__control1. That method sets no-cache headers and writes click handlers whose selectors
 * share the TabControlID suffix with the container div. For users with the AccessCalendar
 * permission, it writes one row per entry of hdcache.EventReminders, styled by that entry's
 * ReminderTypes. Output segments are wrapped in tracing calls that use helper methods found by
 * reflection, or do nothing when the helper type is absent.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// widgets_tasks_aspx
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_tasks_aspx : global::Widgets_Tasks, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set to true once the first instance has filled __fileDependencies. Later constructors
        /// skip the dependency setup and reuse the stored value.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped dependency list built by the first constructor. FrameworkInitialize
        /// passes it to AddWrappedFileDependencies on every request, so it must be filled before
        /// any instance is initialized.
        /// </summary>
        private static object @__fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public widgets_tasks_aspx() {
            // Sets the app-relative path of the markup this class renders. The same path is the
            // first entry in the dependency list built below.
            this.AppRelativeVirtualPath = "~/Widgets/Tasks.aspx";
            // Only the first construction builds the list; the flag is set after the static field
            // is assigned. The check and the assignment are not synchronized, so two early
            // instances may both build the list; each builds the same two entries.
            if ((global::ASP.widgets_tasks_aspx.@__initialized == false)) {
                string[] dependencies;
                // Two entries: the markup file and the code-behind file that the base class
                // Widgets_Tasks comes from.
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/Tasks.aspx";
                dependencies[1] = "~/Widgets/Tasks.aspx.cs";
				global::ASP.widgets_tasks_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);				
                global::ASP.widgets_tasks_aspx.@__initialized = true;
            }
            // Runs on every construction, not only the first, so every request through this page
            // sets Server.ScriptTimeout (a value in seconds) to this figure.
            this.Server.ScriptTimeout = 30000000;
        }
		
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.widgets_tasks_aspx @__ctrl) {
            // Makes the response declare UTF-8, which the multi-byte text inserted into the markup
            // (titles, user names, strings from GARTATRO.Tr.Do) relies on.
            @__ctrl.ResponseEncoding = "utf-8";
            // View state is off, so the page writes no hidden view-state field. Nothing rendered
            // here reads posted state back; the widget's actions go through separate $.post calls
            // in the script.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
			// InitializeCulture runs while the tree is built, before any render code runs. Any
			// culture it sets is therefore in effect when dates are formatted with the user's
			// formats later.
			this.InitializeCulture();
			// The page has no child controls. Rendering is handed to __Render__control1 through
			// this delegate, so all output below comes from that one method, in the order written.
			this.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
		
        /// <summary>
        /// Writes the whole widget in one pass: cache headers, then the script, then the container
        /// div with the event table or a hidden placeholder, then the AutoRefresh output. Because
        /// markup is written as fragments, an attribute or tag often spans several Write calls, and
        /// any edit must keep each quote and angle bracket balanced across them.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
 // Each Begin call passes the writer, the markup path, two integers and a flag; every End call
 // passes just the writer. In this method the flag is true on segments that write fixed markup and
 // false on segments that run code, and each Begin is paired with the End that follows its
 // segment.
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  350,  119,  false });
            
        #line 350 "Widgets/Tasks.aspx"
   
	    // The three headers tell browsers and proxies not to reuse a stored copy, so each reload
	    // fetches the current reminder list. They are set before any body text is written.
	    Response.CacheControl = "no-cache";
	    Response.AddHeader("Pragma", "no-cache");
	    Response.Expires = -1;

            
        #line default
        #line hidden
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  469,  92,  true });
 // On document ready, the script sets the text of the element with id WTitle plus TabControlID in
 // the top window's document. That element is found through window.top.document, so it lives in
 // the outer page, not in this fragment.
 __w.Write("\r\n\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $(\'#WTitle");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  561,  19,  false });
 // TabControlID is appended to every id and selector in this script and to the container div's id
 // at the end. All of them must use the same value, or the handlers match nothing.
 __w.Write(TabControlID);
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  580,  30,  true });
 __w.Write("\', window.top.document).text(\'");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  610,  65,  false });
 // The heading text is requested with the Javascript encoding option, because it is placed inside
 // a single-quoted JavaScript string literal.
 __w.Write(GARTATRO.Tr.Do("Calendar events", GARTATRO.Tr.TranslationEncoding.Javascript) );
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  675,  60,  true });
 __w.Write("\');\r\n    });\r\n\r\n    $(document).on(\'click\', \'#widgettasksdiv");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  735,  18,  false });
 __w.Write(TabControlID);
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  753,  139,  true });
 // Rows marked removedevent are skipped. For other rows, e.which 2 (middle button) opens the event
 // in a new window and 1 (left button) navigates the current one. Both go to the event with
 // edit=1, using the row's data-id.
 __w.Write(" > div > table > tbody > tr\', function (e) {\r\n        if (!$(this).hasClass(\'removedevent\')) {\r\n            if (e.which == 2) window.open(\'");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  892,  25,  false });
 // PathPrefix is written before each relative URL in this page, so the links resolve against the
 // same base no matter where the widget is hosted.
 __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  917,  124,  true });
 __w.Write("Calendar/Default.aspx?reid=\' + $(this).attr(\'data-id\') + \'&edit=1\');\r\n            else if (e.which == 1) window.location = \'");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  1041,  25,  false });
 __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  1066,  133,  true });
 // The handler that starts here binds to the cells of elements with class taskstbl plus
 // TabControlID. If the row has a data-id, it opens that event; otherwise it opens the new-event
 // form (new=1). This markup writes no taskstbl element, so the handler only acts on such elements
 // if they exist elsewhere in the document.
 __w.Write("Calendar/Default.aspx?reid=\' + $(this).attr(\'data-id\') + \'&edit=1\';\r\n        }\r\n    });\r\n    \r\n    $(document).on(\'click\', \'.taskstbl");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  1199,  19,  false });
 __w.Write(TabControlID);
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  1218,  130,  true });
 // The data-id is read from the clicked cell's parent row, not the cell itself. Every branch also
 // checks e.which, so a click with any other button does nothing.
 __w.Write(" tr td\', function (e) {\r\n        if ($(this).parent().attr(\'data-id\') != undefined) {\r\n            if (e.which == 2) window.open(\'");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  1348,  25,  false });
 __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  1373,  121,  true });
 __w.Write("Calendar/Default.aspx?reid=\' + $(this).parent().attr(\'data-id\'));\r\n            else if (e.which == 1) window.location = \'");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  1494,  25,  false });
 __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  1519,  136,  true });
 __w.Write("Calendar/Default.aspx?reid=\' + $(this).parent().attr(\'data-id\');\r\n        }\r\n        else {\r\n            if (e.which == 2) window.open(\'");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  1655,  25,  false });
 __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  1680,  86,  true });
 __w.Write("Calendar/Default.aspx?new=1\');\r\n            else if (e.which == 1) window.location = \'");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  1766,  25,  false });
 __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  1791,  99,  true });
 __w.Write("Calendar/Default.aspx?new=1\';\r\n        }\r\n    });\r\n\r\n\r\n    $(document).on(\'click\', \'#widgettasksdiv");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  1890,  18,  false });
 __w.Write(TabControlID);
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  1908,  345,  true });
 // Snooze reads the event id from the link's rel attribute and the minutes from the nearest
 // preceding select sibling. It removes the row and recounts before posting, so the row disappears
 // at once; the post's result is not checked. preventDefault stops the link's href="#" from
 // navigating, and stopPropagation stops the row click handler from also firing.
 __w.Write(" .snoozeevent', function (e) {\r\n        e.preventDefault();\r\n        e.stopPropagation();\r\n        var id = $(this).attr('rel');\r\n        var min = $(this).prevAll('select').val();\r\n        $(this).closest('tr.eventRow').remove();\r\n        setEventsAmount();\r\n        $.post('"); 
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  2253,  25,  false });
 __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  2278,  153,  true });
 // The posted fields are eid and min, where min is the chosen option's value in minutes. For
 // example, choosing "2 days" posts min=2880.
 __w.Write("helpdesk/HelpdeskActions2.aspx?action=snoozeevent\', { eid: id, min: min });\r\n        return false;\r\n    });\r\n    $(document).on(\'click\', \'#widgettasksdiv");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  2431,  18,  false });
 __w.Write(TabControlID);
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  2449,  278,  true });
 // Dismiss removes the row, then posts only eid to HelpdeskActions.aspx (the snooze and check
 // actions use HelpdeskActions2.aspx), then recounts. The recount runs right after the post is
 // sent, without waiting for a reply.
 __w.Write(" .dismissevent', function (e) {\r\n        e.preventDefault();\r\n        e.stopPropagation();\r\n        var id = $(this).attr('rel');\r\n        $(this).closest('tr.eventRow').remove();\r\n        $.post('"); 
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  2727,  25,  false });
 __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  2752,  171,  true });
 __w.Write("helpdesk/HelpdeskActions.aspx?action=dismissevent\', { eid: id });\r\n        setEventsAmount();\r\n        return false;\r\n    });\r\n    $(document).on(\'click\', \'#widgettasksdiv");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  2923,  18,  false });
 __w.Write(TabControlID);
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  2941,  24,  true });
 // Clicks on any select or link inside the widget stop bubbling. This keeps choosing a snooze
 // duration or following the title link from also setting off the row-level navigation handler.
 __w.Write(" select, #widgettasksdiv");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  2965,  18,  false });
 __w.Write(TabControlID);
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  2983,  104,  true });
 __w.Write(" a\', function (e) {\r\n        e.stopPropagation();\r\n    });\r\n    $(document).on(\'click\', \'#widgettasksdiv");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  3087,  18,  false });
 __w.Write(TabControlID);
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  3105,  196,  true });
 // The check button carries data-id (the event id) and data-info (the reminder id). Only data-id
 // is posted as eid; after the post is sent, the row is removed and the count is updated.
 __w.Write(" .checkevent\', function (e) {\r\n        e.preventDefault();\r\n        e.stopPropagation();\r\n        var id = $(this).attr(\'data-id\');\r\n        var info = $(this).attr(\'data-info\');\r\n        $.post(\'");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  3301,  25,  false });
 __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  3326,  327,  true });
 // setEventsAmount counts .eventRow elements in this document and writes the number into the span
 // under #eventreminders in the top window. For zero, the || '' turns 0 into an empty string, so
 // the badge shows nothing instead of "0".
 __w.Write("helpdesk/HelpdeskActions2.aspx?action=checkevent', { eid: id });\r\n        $(this).closest('tr.eventRow').remove();\r\n        setEventsAmount();\r\n    });\r\n\r\n    function setEventsAmount() {\r\n        $('#eventreminders span', window.top.document).text($('.eventRow').length || '');\r\n    }\r\n\r\n    $(document).on('click', '#widgettasksdiv"); 
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  3653,  18,  false });
 __w.Write(TabControlID);
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  3671,  194,  true });
 // This handler matches only direct rows of the container's outer table, not rows of the nested
 // tables inside cells. A row with data-id opens that event. A row without one, such as the "No
 // events" row, opens the new-event form. Rows with class removedevent are ignored.
 __w.Write(" > table > tbody > tr\', function (e) {\r\n        if (!$(this).hasClass(\'removedevent\')) {\r\n            if ($(this).attr(\'data-id\') != undefined) {\r\n                if (e.which == 2) window.open(\'");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  3865,  25,  false });
 __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  3890,  116,  true });
 __w.Write("Calendar/Default.aspx?reid=\' + $(this).attr(\'data-id\'));\r\n                else if (e.which == 1) window.location = \'");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  4006,  25,  false });
 __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  4031,  139,  true });
 __w.Write("Calendar/Default.aspx?reid=\' + $(this).attr(\'data-id\');\r\n            }\r\n            else {\r\n                if (e.which == 2) window.open(\'");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  4170,  25,  false });
 __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  4195,  90,  true });
 __w.Write("Calendar/Default.aspx?new=1\');\r\n                else if (e.which == 1) window.location = \'");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  4285,  25,  false });
 __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  4310,  160,  true });
 // The container div's id is widgettasksdiv plus TabControlID, which makes it the root of every
 // #widgettasksdiv selector in the script above.
 __w.Write("Calendar/Default.aspx?new=1\';\r\n            }\r\n        }\r\n    });\r\n</script>\r\n\r\n<div class=\"dragbox-content\">\r\n    <div class=\"widgettasksdiv\" id=\"widgettasksdiv");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  4470,  18,  false });
 __w.Write(TabControlID);
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  4488,  12,  true });
 __w.Write("\">\r\n        ");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  4500,  74,  false });

            
        #line 354 "Widgets/Tasks.aspx"
        // Users without AccessCalendar get only a hidden #eventreminders placeholder instead of
        // the table. The reminder list is read only inside this branch.
        if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessCalendar))
        {
            
        
        #line default
        #line hidden
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  4574,  105,  true });
 // Opens the outer table. Each loop pass writes one direct tbody row, which is what the row click
 // handler above matches.
 __w.Write("\r\n            <table cellpadding=\"0\" style=\"width: 100%;\">\r\n                <tbody>\r\n                    ");
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  4679,  90,  false });

                    
        #line 361 "Widgets/Tasks.aspx"
                    // One table row per reminder entry. If the list is empty, the loop writes
                    // nothing, and the Count check after it adds the "No events" row instead.
                    foreach (GARTATRO.Models.EventNotification e in hdcache.EventReminders)
                    {
                        
        
        #line default
        #line hidden
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  4769,  30,  true });
 __w.Write("\r\n\t                <tr title=\"");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  4799,  59,  false });
 // The title goes into a double-quoted attribute, so it is attribute-encoded here. The visible
 // copies below are HTML-encoded for element content.
 __w.Write(System.Web.HttpUtility.HtmlAttributeEncode(e.Event.Title));
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  4858,  2,  true });
 __w.Write("\" ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  4860,  134,  false });

                        
        #line 363 "Widgets/Tasks.aspx"
                        // A row becomes a clickable "popup eventRow" with data-id and rel only
                        // when its ReminderTypes hold neither Deleted nor DateAltered. Otherwise
                        // it gets "removedevent eventRow" and no data-id. The script skips
                        // removedevent rows, but both kinds keep eventRow, so both count toward
                        // the badge.
                        if (!e.ReminderTypes.Contains(GARTATRO.Enums.EventInfoType.Deleted) && !e.ReminderTypes.Contains(GARTATRO.Enums.EventInfoType.DateAltered))
                        {
                        
        
        #line default
        #line hidden
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  4994,  32,  true });
 __w.Write("class=\"popup eventRow\" data-id=\"");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  5026,  27,  false });
 __w.Write(e.Event.EventID);
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  5053,  12,  true });
 // rel takes the form cal|| followed by the event id; for event 42 it reads cal||42. The data-id
 // written just before is what the click handlers read.
 __w.Write("\" rel=\"cal||");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  5065,  28,  false });
 __w.Write(e.Event.EventID);
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  5093,  1,  true });
 __w.Write("\"");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  5094,  12,  false });

                        
        #line 365 "Widgets/Tasks.aspx"
                        }
                        else
                        {
                        
        
        #line default
        #line hidden
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  5106,  81,  true });
 __w.Write("class=\"removedevent eventRow\" style=\"cursor: default; background-color: #ffffff;\"");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  5187,  6,  false });

                        
        #line 367 "Widgets/Tasks.aspx"
                        }

                        
        
        #line default
        #line hidden
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  5193,  54,  true });
 // The icon file name is built from three parts: PathPrefix, images/date, and a suffix chosen by
 // the next expression, followed by .png.
 __w.Write(">\r\n                        <td valign=\"top\"><img src=\"");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  5247,  25,  false });
 __w.Write(GARTATRO.General.PathPrefix());
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  5272,  11,  true });
 __w.Write("images/date");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  5283,  191,  false });
 // If ReminderTypes lacks Reminder, the suffix is _delete when Deleted is present and _edit
 // otherwise. If Reminder is present, it is _repeat for a repeating event and empty otherwise. For
 // example, a one-off reminder gives images/date.png, and a deleted event gives
 // images/date_delete.png.
 __w.Write(!e.ReminderTypes.Contains(GARTATRO.Enums.EventInfoType.Reminder) ? e.ReminderTypes.Contains(GARTATRO.Enums.EventInfoType.Deleted) ? "_delete" : "_edit" : e.Event.IsRepeating ? "_repeat" : "");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  5474,  139,  true });
 __w.Write(".png\" align=\"absbottom\" width=\"16\" height=\"16\" style=\"padding-top: 1px;\"/></td>\r\n                        <td>\r\n                            ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  5613,  98,  false });

                            
        #line 370 "Widgets/Tasks.aspx"
                            // Entries without the Reminder type get the notice layout: title,
                            // change text, author, start time and a check button. Entries with
                            // Reminder get the link, due text, snooze select and dismiss button in
                            // the else branch.
                            if (!e.ReminderTypes.Contains(GARTATRO.Enums.EventInfoType.Reminder))
                            {
                                
        
        #line default
        #line hidden
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  5711,  83,  true });
 __w.Write("\r\n                                <table>\r\n                                    <tr ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  5794,  132,  false });

                                        
        #line 373 "Widgets/Tasks.aspx"
                                        // The nested row repeats the outer row's removedevent
                                        // class and white background for Deleted or DateAltered
                                        // entries. This nested row is not matched by the row click
                                        // handlers.
                                        if (e.ReminderTypes.Contains(GARTATRO.Enums.EventInfoType.Deleted) || e.ReminderTypes.Contains(GARTATRO.Enums.EventInfoType.DateAltered))
                                        {
                                        
        
        #line default
        #line hidden
               __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  5926,  72,  true });
 __w.Write("class=\"removedevent\" style=\"cursor: default; background-color: #ffffff;\"");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  5998,  5,  false });

                                        
        #line 375 "Widgets/Tasks.aspx"
                                        }

                                        
        
        #line default
        #line hidden
               __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  6003,  326,  true });
 __w.Write(">\r\n                                        <td>\r\n                                            <div style=\"max-width: 307px; white-space: normal;\"><b>"); 
               __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  6329,  25,  false });
 __w.Write(System.Web.HttpUtility.HtmlEncode(e.Event.Title));
               __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  6354,  259,  true });
 __w.Write("</b></div>\r\n                                            <div style=\"max-width: 307px; white-space: normal;\">\r\n                                                <b style=\"color: #334499; font-weight: normal;\">"); 
               __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  6613,  40,  false });
 // TranslateReminderTypes is called directly before ReminderTypeString is read, and its return
 // value is not written. Keep the call ahead of the next write so any effect it has on that
 // property shows in the output.
 e.TranslateReminderTypes(); 
               __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  6707,  32,  false });
 __w.Write(System.Web.HttpUtility.HtmlEncode(e.ReminderTypeString));
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  6739,  1,  true });
 __w.Write(" ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  6740,  18,  false });
 __w.Write(GARTATRO.Tr.Do("by") );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  6758,  1,  true });
 __w.Write(" ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  6759,  67,  false });
 // A missing user is shown as the text returned for "unknown", so a null User never throws here.
 // Either way the value is HTML-encoded.
 __w.Write(System.Web.HttpUtility.HtmlEncode(e.User != null ? e.User.Name : GARTATRO.Tr.Do("unknown") ));
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  6826,  8,  true });
 __w.Write(".       ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  6866,  279,  true });
 __w.Write("</b>\r\n                                                <b style=\"color: #334499; font-weight: normal; font-size: 11px;\">@"); 
               __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  7145,  68,  false });
 // The start time is formatted with the current user's DateTimeFormat and shown after an @ sign.
 __w.Write(e.Event.Start.ToString(GARTATRO.User.Current().DateTimeFormat));
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  7213,  399,  true });
 __w.Write("</b>\r\n                                            </div>\r\n                                        </td>\r\n                                        <td style=\"text-align: right; vertical-align: middle;\">\r\n                                            <b class=\"btn checkevent\" style=\"display: inline-block;\" data-id=\""); 
               __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  7612,  27,  false });
 // The check button's data-id is the event id, which the script posts as eid. data-info carries
 // ReminderID.
 __w.Write(e.Event.EventID);
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  7639,  13,  true });
 __w.Write("\" data-info=\"");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  7652,  24,  false });
 __w.Write(e.ReminderID);
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  7676,  33,  true });
 __w.Write("\" title=\"clear\"><img alt=\"\" src=\"");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  7709,  25,  false });
 __w.Write(GARTATRO.General.PathPrefix());
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  7734,  184,  true });
 __w.Write("images/tick.png\"/></b>\r\n                                        </td>\r\n                                    </tr>\r\n                                </table>\r\n                            ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  7918,  43,  false });

                            
        #line 389 "Widgets/Tasks.aspx"
                            }
                            else
                            {
                                
        
        #line default
        #line hidden
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  7961,  110,  true });
 __w.Write("\r\n                                <div>\r\n                                    <a class=\"stoppropagation\" href=\"");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  8071,  25,  false });
 __w.Write(GARTATRO.General.PathPrefix());
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  8096,  27,  true });
 // The title link opens the event with edit=1. Its clicks are stopped from bubbling by the handler
 // for links inside the widget, so the row handler does not navigate as well.
 __w.Write("Calendar/Default.aspx?reid=");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  8123,  27,  false });
 __w.Write(e.Event.EventID);
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  8150,  121,  true });
 __w.Write("&edit=1\"><b style=\"white-space: nowrap;text-overflow: ellipsis;max-width: 360px;overflow: hidden;display: inline-block;\">");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  8271,  25,  false });
 __w.Write(System.Web.HttpUtility.HtmlEncode(e.Event.Title));
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  8296,  87,  true });
 __w.Write("</b></a>\r\n                                </div>\r\n                                <div>");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  8383,  270,  false });
 // All-day events show only the date in the user's DateFormat, followed by the all-day text in
 // parentheses. Other events show the full DateTimeFormat. For repeating events, a comma and
 // GetRepeatSummary are appended, giving for example the date, then "(all day)", then the repeat
 // summary.
 __w.Write((e.Event.IsAllDay ? e.Event.Start.ToString(GARTATRO.User.Current().DateFormat) + 
                                    " (" + GARTATRO.Tr.Do("all day") + ")" : e.Event.Start.ToString(GARTATRO.User.Current().DateTimeFormat)) + 
                                    (e.Event.IsRepeating ? ", " + e.Event.GetRepeatSummary() : ""));
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  8653,  50,  true });
 __w.Write(" </div>\r\n                                    <div ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  8703,  48,  false });

                                        
        #line 394 "Widgets/Tasks.aspx"
                                        // A start time already past is shown in red. An event
                                        // starting exactly now is neither past here nor future in
                                        // the snooze check below.
                                        if (e.Event.Start < System.DateTime.Now)
                                        {
                                        
        
        #line default
        #line hidden
               __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  8751,  19,  true });
 __w.Write("style=\"color: red;\"");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  8770,  7,  false });

                                        
        #line 396 "Widgets/Tasks.aspx"
                                        }

                                        
        
        #line default
        #line hidden
               __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  8777,  1,  true });
 __w.Write(">");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  8778,  24,  false });
 // DueString is written as it is, with no encoding step here.
 __w.Write(e.DueString);
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  8802,  214,  true });
 __w.Write("</div>\r\n                                    <div>\r\n                                        <select class=\"snoozeselect stylish\" style=\"margin-top: -1px; width: 175px;\">\r\n                                            ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  9016,  97,  false });

                                            
        #line 399 "Widgets/Tasks.aspx"
                                            // The two before-start options (-5 and -10 minutes)
                                            // appear only while the start is still in the future.
                                            // Their negative values are posted as min like any
                                            // other choice.
                                            if (e.Event.Start > System.DateTime.Now)
                                            {
                                            
        
        #line default
        #line hidden
               __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  9113,  161,  true });
 __w.Write("\r\n                                                <optgroup class=\"removableoptgroup\">\r\n                                                    <option value=\"-5\">5 ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  9274,  32,  false });
 __w.Write(GARTATRO.Tr.Do("minutes").ToLower() );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  9306,  1,  true });
 __w.Write(" ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  9307,  28,  false });
 __w.Write(GARTATRO.Tr.Do("before start") );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  9335,  86,  true });
 __w.Write("</option>\r\n                                                    <option value=\"-10\">10 ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  9421,  32,  false });
 __w.Write(GARTATRO.Tr.Do("minutes").ToLower() );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  9453,  1,  true });
 __w.Write(" ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  9454,  28,  false });
 __w.Write(GARTATRO.Tr.Do("before start") );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  9482,  116,  true });
 __w.Write("</option>\r\n                                                </optgroup>\r\n                                            ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  9598,  7,  false });

                                            
        #line 411 "Widgets/Tasks.aspx"
                                            }

                                            
        
        #line default
        #line hidden
               __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  9605,  155,  true });
 // The fixed snooze choices are written in minutes: 5, 10, 15 and 30 here, then 720, 1440, 2880,
 // 4320 and 5760, then 10080 and 20160. For example, 10080 is 7 × 1440, labelled 1 week.
 __w.Write("\r\n                                            <optgroup label=\"--------------------\">\r\n                                                <option value=\"5\">5 ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  9760,  32,  false });
 __w.Write(GARTATRO.Tr.Do("minutes").ToLower() );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  9792,  81,  true });
 __w.Write("</option>\r\n                                                <option value=\"10\">10 ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  9873,  32,  false });
 __w.Write(GARTATRO.Tr.Do("minutes").ToLower() );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  9905,  81,  true });
 __w.Write("</option>\r\n                                                <option value=\"15\">15 ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  9986,  32,  false });
 __w.Write(GARTATRO.Tr.Do("minutes").ToLower() );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  10018,  81,  true });
 __w.Write("</option>\r\n                                                <option value=\"30\">30 ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  10099,  32,  false });
 __w.Write(GARTATRO.Tr.Do("minutes").ToLower() );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  10131,  201,  true });
 __w.Write("</option>\r\n                                            </optgroup>\r\n                                            <optgroup label=\"--------------------\">\r\n                                                ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  10332,  91,  false });

                                                
        #line 425 "Widgets/Tasks.aspx"
                                                // h doubles on each pass (h += h): 1, 2, 4, 8. At 16
                                                // the h < 9 test stops the loop. This gives four
                                                // hour options with values 60, 120, 240 and 480
                                                // minutes.
                                                for (int h = 1; h < 9; h += h)
                                                {
                                                    
        
        #line default
        #line hidden
                __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  10423,  69,  true });
 __w.Write("\r\n                                                    <option value=\"");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  10492,  11,  false });
 __w.Write(h * 60 );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  10503,  2,  true });
 __w.Write("\">");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  10505,  8,  false });
 __w.Write(h );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  10513,  1,  true });
 __w.Write(" ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  10514,  30,  false });
 __w.Write(GARTATRO.Tr.Do("hours").ToLower() );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  10544,  63,  true });
 __w.Write("</option>    \r\n                                                ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  10607,  7,  false });

                                                
        #line 427 "Widgets/Tasks.aspx"
                                                    }

                                                    
        
        #line default
        #line hidden
               __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  10614,  74,  true });
 __w.Write("\r\n                                                <option value=\"720\">0.5 ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  10688,  29,  false });
 __w.Write(GARTATRO.Tr.Do("days").ToLower() );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  10717,  224,  true });
 __w.Write("</option>\r\n                                            </optgroup>\r\n                                            <optgroup label=\"--------------------\">\r\n                                                <option value=\"1440\">1 ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  10941,  28,  false });
 __w.Write(GARTATRO.Tr.Do("day").ToLower() );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  10969,  82,  true });
 __w.Write("</option>\r\n                                                <option value=\"2880\">2 ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  11051,  29,  false });
 __w.Write(GARTATRO.Tr.Do("days").ToLower() );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  11080,  82,  true });
 __w.Write("</option>\r\n                                                <option value=\"4320\">3 ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  11162,  29,  false });
 __w.Write(GARTATRO.Tr.Do("days").ToLower() );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  11191,  82,  true });
 __w.Write("</option>\r\n                                                <option value=\"5760\">4 ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  11273,  29,  false });
 __w.Write(GARTATRO.Tr.Do("days").ToLower() );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  11302,  225,  true });
 __w.Write("</option>\r\n                                            </optgroup>\r\n                                            <optgroup label=\"--------------------\">\r\n                                                <option value=\"10080\">1 ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  11527,  29,  false });
 __w.Write(GARTATRO.Tr.Do("week").ToLower() );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  11556,  83,  true });
 __w.Write("</option>\r\n                                                <option value=\"20160\">2 ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  11639,  30,  false });
 __w.Write(GARTATRO.Tr.Do("weeks").ToLower() );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  11669,  202,  true });
 // Snooze and dismiss links carry the event id in rel and use href="#"; their handlers call
 // preventDefault, so the href never navigates.
 __w.Write("</option>\r\n                                            </optgroup>\r\n                                        </select>\r\n                                        <a style=\"margin-left: 2px;\" href=\"#\" rel=\"");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  11871,  27,  false });
 __w.Write(e.Event.EventID);
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  11898,  58,  true });
 __w.Write("\" class=\"snoozeevent btn\"><b style=\"font-weight: normal;\">");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  11956,  22,  false });
 __w.Write(GARTATRO.Tr.Do("Snooze") );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  11978,  90,  true });
 __w.Write("</b></a>\r\n                                        <a style=\"margin: 0 2px;\" href=\"#\" rel=\"");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  12068,  27,  false });
 __w.Write(e.Event.EventID);
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  12095,  105,  true });
 __w.Write("\" class=\"dismissevent btn\">\r\n                                            <b style=\"font-weight: normal;\">");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  12200,  23,  false });
 __w.Write(GARTATRO.Tr.Do("Dismiss") );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  12223,  124,  true });
 __w.Write("</b>\r\n                                        </a>\r\n                                    </div>\r\n                            ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  12347,  127,  false });

                            
        #line 460 "Widgets/Tasks.aspx"
                            }

                           
        #line 462 "Widgets/Tasks.aspx"
                            // Reminder entries get an extra line break and a blank div after their
                            // controls.
                            if (e.ReminderTypes.Contains(GARTATRO.Enums.EventInfoType.Reminder))
                            {
                                
        
        #line default
        #line hidden
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  12474,  86,  true });
 __w.Write("\r\n                                <br/><div>&nbsp;</div>\r\n                            ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  12560,  7,  false });

                            
        #line 466 "Widgets/Tasks.aspx"
                            }

                            
        
        #line default
        #line hidden
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  12567,  106,  true });
 __w.Write("\r\n                            \r\n                        </td>\r\n                    </tr>\r\n                ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  12673,  87,  false });

                    
        #line 471 "Widgets/Tasks.aspx"
                    }

                    
        #line 473 "Widgets/Tasks.aspx"
                    // Count is checked after the loop, so an empty list still writes a valid tbody
                    // with a single "No events" row. That row has no data-id, so clicking it opens
                    // the new-event form.
                    if (hdcache.EventReminders.Count == 0)
                    {
                        
        
        #line default
        #line hidden
                  __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  12760,  30,  true });
 __w.Write("\r\n                    <tr><td>");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  12790,  28,  false });
 __w.Write(GARTATRO.Tr.Do("No events") );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  12818,  2,  true });
 __w.Write(". ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  12820,  48,  false });
 __w.Write(GARTATRO.Tr.Do("Click here to add a new event") );
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  12868,  31,  true });
 __w.Write(".</td></tr>  \r\n                ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  12899,  7,  false });

                    
        #line 475 "Widgets/Tasks.aspx"
                    }
                    
        
        #line default
        #line hidden
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  12906,  58,  true });
 __w.Write("\r\n                </tbody>\r\n            </table>\r\n        ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  12964,  32,  false });

            
        #line 478 "Widgets/Tasks.aspx"
        }
        else
        {
            
        
        #line default
        #line hidden
         __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  12996,  155,  true });
 // The hidden placeholder keeps the id eventreminders and takes up layout space (visibility
 // hidden, fixed width) without any count.
 __w.Write("\r\n            <div style=\"display: inline-block;margin-top: 8px; margin-right: 11px; width: 20px; visibility: hidden;\" id=\"eventreminders\"></div>\r\n        ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  13151,  7,  false });

        
        #line 480 "Widgets/Tasks.aspx"
        }

        
        
        #line default
        #line hidden
            __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  13158,  20,  true });
 __w.Write("\r\n    </div>\r\n\r\n    ");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  13178,  21,  false });
 // AutoRefresh from the base class is called with 50, and its result is written as the last thing
 // inside the outer div.
 __w.Write(this.AutoRefresh(50));
 __PageInspector_EndRenderTracing(new object[1] { @__w});
 __PageInspector_BeginRenderTracing(new object[5] { @__w,  "/Widgets/Tasks.aspx",  13199,  8,  true });
 __w.Write("\r\n</div>");
 __PageInspector_EndRenderTracing(new object[1] { @__w});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // The base class initializes first. Then the control tree sets the response options
            // and render delegate, and the file dependencies stored by the constructor are
            // attached.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_tasks_aspx.@__fileDependencies);
			// ValidateInput marks the request so the library validates the form, query string and
			// cookie collections when they are first read. Reads after this point are covered.
			this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed value for this page type.
            return -1398663629;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Request handling is left entirely to the base page, which in turn calls
            // FrameworkInitialize and the render delegate.
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Both helper lookups run once, when the type is initialized. If the helper type or method
        /// can't be found, the field stays null and the matching trace calls do nothing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // The type is resolved by its assembly-qualified name, with throwOnError and
            // ignoreCase both false. A missing assembly therefore yields null instead of an
            // exception.
            System.Type t = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if (t != null) {
                return t.GetMethod(helperName);
            }
            return null;
        }
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if (__PageInspector_BeginRenderTracingMethod != null) {
                // The helper is invoked as a static method (null target), with the caller's object
                // array passed as its arguments.
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if (__PageInspector_EndRenderTracingMethod != null) {
                // Same null check as the Begin helper; each segment's End call is skipped on its
                // own when its method was not found.
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
    }
}
#pragma warning restore 1591
