/*
 * Answers a request with JavaScript (text/javascript, UTF-8) that drives the client master page's
 * header lists. FrameworkInitialize calls __BuildControlTree, which sets the response type,
 * encoding and culture and installs __Render__control1 as the render delegate; it then registers
 * the page file as a dependency and turns on request validation. Rendering writes the script piece
 * by piece, splicing in the path prefix, translated labels, the current user's id and date
 * formats, and offsets chosen by the customheader request value. Whether the user is an agent
 * decides the body of refreshcache. Tracing calls bracket the pieces and act only when a Page
 * Inspector helper type can be loaded.
 */
namespace ASP {
    
    
    /// <summary>
    /// Page class for ~/js/Client.master.js.aspx. Through IReadOnlySessionState the request gets
    /// read-only session state. User.Current() and the other calls made while rendering can read
    /// session data, and ASP.NET does not take the session's exclusive lock. Because of that,
    /// loading this script neither waits behind nor holds up another request of the same session
    /// that writes to it.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScope()]
    public class js_client_master_js_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor call once __fileDependencies has been filled, so later
        /// instances skip building the dependency array. Being static, it keeps its value for as
        /// long as the class stays loaded, across all requests.
        /// </summary>
        private static bool __initialized;

        private static object __stringResource;
        
        /// <summary>
        /// The wrapped dependency list for the page file, built once in the constructor.
        /// FrameworkInitialize hands the same object to AddWrappedFileDependencies on every
        /// request. The page's own file is its single entry.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// ASP.NET creates a new page instance for each request, so this runs once per request. It
        /// records the page's app-relative path and builds the shared dependency list only when
        /// __initialized is still false. It then raises the request's script timeout, which happens
        /// on every construction.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public js_client_master_js_aspx() {
            string[] dependencies;
            // The same app-relative path is used just below as the single file dependency, so the
            // page depends only on itself.
            this.AppRelativeVirtualPath = "~/js/Client.master.js.aspx";
            // Only the first instance reaches the block. Later ones find __initialized true and
            // reuse the static list exactly as it was first built.
            if ((ASP.js_client_master_js_aspx.__initialized == false)) {
                // A one-element array: the page watches only its own file, not any master or user
                // control.
                dependencies = new string[1];
                dependencies[0] = "~/js/Client.master.js.aspx";
                // GetWrappedFileDependencies turns the virtual paths into the object form that
                // AddWrappedFileDependencies accepts. Keeping it in a static field means the
                // conversion is not repeated for each request.
                ASP.js_client_master_js_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.js_client_master_js_aspx.__initialized = true;
            }
            // ScriptTimeout is counted in seconds. 30,000,000 s is about 347 days (30,000,000 /
            // 86,400 ≈ 347.2), so in practice the request is given no time limit. Unlike the
            // dependency list, this is assigned on every construction.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Typed view of the request's profile: Context.Profile cast to DefaultProfile. The cast
        /// throws InvalidCastException if the configured profile object is of another type, so a
        /// change of profile configuration affects this member.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops ASP.NET from wiring Page_Load and similar methods by name. All of
        /// this page's output comes from the render delegate set in __BuildControlTree.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Typed access to the application object handling the request, cast to the site's
        /// global_asax class so that its members can be reached without a cast at each use.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Configures the page object itself (it receives this as __ctrl) before any output. It
        /// sets the content type, encoding and culture, and then replaces normal child-control
        /// rendering with __Render__control1. FrameworkInitialize calls it before the dependencies
        /// are added and before input validation is enabled.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(js_client_master_js_aspx @__ctrl) {
            // The response is script, not HTML. The text/javascript type lets the browser run it
            // when the master page includes it.
            @__ctrl.ContentType = "text/javascript";
            // The translated labels and user date formats written into the script may hold
            // non-ASCII text. UTF-8 can encode all of it, and the charset travels with the content
            // type.
            @__ctrl.ResponseEncoding = "utf-8";
            // The page writes no form or input controls, only script text, so neither view state
            // nor event validation has anything to protect.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // Called here, inside FrameworkInitialize, so that any culture it sets is in force
            // before __Render__control1 writes translated text and formats.
            this.InitializeCulture();
            // With a render method delegate set, Page rendering calls __Render__control1 with the
            // response's HtmlTextWriter instead of rendering child controls. The page has none, so
            // everything in the response comes from that method.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole script in order. Each write is either a literal string or a server
        /// value: PathPrefix(), a Tr.Do translation, a user value or a customheader offset. The
        /// JavaScript only parses once they are joined, because most literals end inside an open
        /// quote or expression that the next value fills and the following literal closes. Adding,
        /// moving or removing a piece means keeping those quotes and parentheses paired across the
        /// writes.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 1 "/js/Client.master.js.aspx"
            
            #line default
            #line hidden
            
            #line 166 "/js/Client.master.js.aspx"
            // The tracing argument array holds the writer, the page path, a start, a length and a
            // flag. Where spans follow each other, each starts where the previous ends: 262 + 269
            // = 531, the start of the next span. The flag is true before literal text and false
            // before a server expression or statement.
            object[] @__pageInspectorParameters = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                166,
                30,
                false};
            // Does something only if BeginRenderTracing was found when the class loaded. Otherwise
            // the wrapper returns at once and the array is simply dropped.
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters);
            
            #line default
            #line hidden
            // Response.Expires counts minutes: 10080 / 1440 = 7 days. A browser that honours it
            // may reuse this script for a week without asking the server again.
            this.Response.Expires = 10080;
            
            #line 166 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject = new object[] {
                @__w};
            // Every BeginRenderTracing call is matched by an EndRenderTracing call that gets a
            // one-element array holding only the writer.
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject);
            
            #line 262 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters1 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                262,
                269,
                true};
            // Opens the span for the first literal, which carries the script's first handler.
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters1);
            
            #line default
            #line hidden
            
            #line 262 "/js/Client.master.js.aspx"
            // The handler is bound on document with a selector, not on the rows themselves.
            // refreshcache rebuilds the notification and new-ticket rows every 30 seconds, so rows
            // added later still open their ticket without rebinding. The literal stops inside the
            // open quote of window.location; the next write supplies the path prefix and the one
            // after continues with helpdesk/Ticket.aspx.
            @__w.Write("// The client master's script: the header's lists (an agent's notifications, the new tickets that no agent has, the mail servers'\r\n// states, the event reminders) opened under their icons, refreshed from the helpdesk's cache, cleared, snoozed or dismissed.\r\n// a row of the new tickets or of the notifications opens its ticket (but from its clear button)\r\n$(document).on('click', '#unassignedticketsdiv tr[data-tid], #notificationsdiv tr[data-tid]', function (e) {\r\n    if (!$(e.target).closest('.btn').length) window.location = '");
            
            #line 262 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject1 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject1);
            
            #line 267 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters2 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                531,
                25,
                false};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters2);
            
            #line default
            #line hidden
            
            #line 267 "/js/Client.master.js.aspx"
            // Written raw into the JavaScript string. Whatever PathPrefix() returns is joined to
            // helpdesk/ with nothing in between, so any separator has to come from the prefix
            // itself.
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line 267 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject2 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject2);
            
            #line 268 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters3 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                556,
                738,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters3);
            
            #line default
            #line hidden
            
            #line 268 "/js/Client.master.js.aspx"
            // This write joins PathPrefix() into the literal in C#, so it needs no separate traced
            // write. The list id comes from the icon's parent id: mailservererrors becomes
            // emailservererrors through /^mail/, and then emailservererrorsdiv; notifications
            // becomes notificationsdiv unchanged. Hiding the others before toggle means a second
            // click on the same icon closes its list. The notificationschecked post is sent only
            // when the bell's list has just become visible, not when it closes.
            @__w.Write("helpdesk/Ticket.aspx?tid=' + $(this).attr('data-tid');\r\n});\r\n// an icon of the header opens its list (#mailservererrors: #emailservererrorsdiv), the other lists close\r\n$(document).on('click', 'a.notifications, a.unassignedtickets, #mailservererrors > a, a.eventreminders', function (e) {\r\n    e.preventDefault();\r\n    var list = $('#' + $(this).parent().attr('id').replace(/^mail/, 'email') + 'div');\r\n    $('#notificationsdiv, #unassignedticketsdiv, #emailservererrorsdiv, #eventremindersdiv').not(list).hide();\r\n    list.toggle();\r\n    // the bell's list opened: its notifications are seen (notificationschecked: the agent's htblagents.notificationschecked, which IsNew reads)\r\n    if (list.is('#notificationsdiv:visible')) $.post('" + GARTATRO.General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=notificationschecked');\r\n});\r\n// the header's icons stand left of the user's name (userwidth) and gear, each list's arrow under its icon\r\n$(document).ready(placeHeaderLists);\r\nfunction placeHeaderLists() {\r\n    var userwidth = $('#userdetails').prev().outerWidth();\r\n    $('.topbar').css('padding-right', userwidth + 100);\r\n    $('#notificationsdiv .rightmenuitemarrow').css({'right' : userwidth + 161 - (");
            
            #line 268 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject3 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject3);
            
            #line 280 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters4 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                1294,
                46,
                false};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters4);
            
            #line default
            #line hidden
            
            #line 280 "/js/Client.master.js.aspx"
            // Request["customheader"] searches the query string, form, cookies and server
            // variables. Only the exact value "1" gives 0; a missing or any other value gives 10.
            // With userwidth 80 the bell's arrow sits at right 80 + 161 - 10 = 231px, or 241px
            // with customheader=1.
            @__w.Write(Request["customheader"] == "1" ? 0 : 10);
            
            #line 280 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject4 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject4);
            
            #line 280 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters4a = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                1340,
                98,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters4a);
            
            #line default
            #line hidden
            // Closes the bell's arrow rule and opens the new-tickets arrow rule, which waits for
            // its own customheader offset.
            @__w.Write(") + \'px\'});\r\n    $(\'#unassignedticketsdiv .rightmenuitemarrow\').css({\'right\' : userwidth " +
                    "+ 199 - (");
            
            #line 280 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject4a = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject4a);
            
            #line 280 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters5 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                1438,
                46,
                false};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters5);
            
            #line default
            #line hidden
            
            #line 280 "/js/Client.master.js.aspx"
            // New-tickets arrow offset, 20 or 0 by the same test. With userwidth 80: 80 + 199 - 20
            // = 259px, or 279px with customheader=1.
            @__w.Write(Request["customheader"] == "1" ? 0 : 20);
            
            #line 280 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject5 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject5);
            
            #line 280 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters5a = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                1484,
                98,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters5a);
            
            #line default
            #line hidden
            // Closes the new-tickets rule and opens the mail-server arrow rule.
            @__w.Write(") + \'px\'});\r\n    $(\'#emailservererrorsdiv .rightmenuitemarrow\').css({\'right\' : userw" +
                    "idth + 236 - (");
            
            #line 280 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject5a = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject5a);
            
            #line 280 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters6 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                1582,
                46,
                false};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters6);
            
            #line default
            #line hidden
            
            #line 280 "/js/Client.master.js.aspx"
            // Mail-server arrow offset, 14 or 0. With userwidth 80: 80 + 236 - 14 = 302px, or
            // 316px with customheader=1.
            @__w.Write(Request["customheader"] == "1" ? 0 : 14);
            
            #line 280 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject6 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject6);
            
            #line 383 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters7 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                1628,
                801,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters7);
            
            #line default
            #line hidden
            
            #line 383 "/js/Client.master.js.aspx"
            // The reminders arrow takes no customheader offset: with userwidth 80 it is always 80
            // + 122 = 202px, and the top bar's right padding is 80 + 100 = 180px. refreshcache
            // opens with a document.hidden test. Its true branch is filled on the server from here
            // on, and its else branch is written at the end of the function.
            @__w.Write(") + 'px'});\r\n    $('#eventremindersdiv .rightmenuitemarrow').css({'right' : userwidth + 122 + 'px'});\r\n}\r\n// the helpdesk's cache: an agent's lists refreshed (RefreshCache.aspx), a user's session kept open, every 30 seconds\r\nfunction refreshcache() {\r\n    if (!document.hidden) {\r\n");
            
            #line 383 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject7 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject7);
            
            #line 596 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters8 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                2429,
                39,
                false};
            // A false-flag span that opens around the server-side if; its end call falls inside
            // whichever branch runs.
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters8);
            
            #line default
            #line hidden
            
            #line 596 "/js/Client.master.js.aspx"
            // The choice is made on the server, per request. An agent's script carries the whole
            // list-building refresh, while any other user's script carries only a session
            // heartbeat call. The two never appear in the same response.
            if (GARTATRO.User.Current().IsAgent()) {
                
                #line 596 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject8 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject8);
                
                #line 596 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters8a = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    2468,
                    29,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters8a);
                
                #line default
                #line hidden
                // Starts the agent's refresh: a JSON GET whose success callback rebuilds all four
                // lists from one response.
                @__w.Write("\r\n                $.getJSON(\'");
                
                #line 596 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject8a = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject8a);
                
                #line 598 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters9 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    2497,
                    25,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters9);
                
                #line default
                #line hidden
                
                #line 598 "/js/Client.master.js.aspx"
                // Path prefix for the RefreshCache.aspx URL, joined the same way as the ticket
                // link above.
                @__w.Write(GARTATRO.General.PathPrefix());
                
                #line 598 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject9 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject9);
                
                #line 598 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters10 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    2522,
                    278,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters10);
                
                #line default
                #line hidden
                
                #line 598 "/js/Client.master.js.aspx"
                // $.map over the Notifications object collects its values into an array so they
                // can be sorted. The comparator returns 1 when a is older than b, which puts b
                // first: for two items the newer one leads. The UserID test that follows is
                // completed by the next write.
                @__w.Write("helpdesk/RefreshCache.aspx', function (data) {\r\n                    // the agent's notifications, but of its own changes\r\n                    $('#notificationsdiv tbody').empty();\r\n                    var text, lastdate = '';\r\n                    // newest first, as the cache holds them (an object keyed by history id is walked in the ids' order)\r\n                    $.each($.map(data.Notifications, function (n) { return n; }).sort(function (a, b) { return a.Date < b.Date ? 1 : a.Date > b.Date ? -1 : 0; }), function () {\r\n                        if (this.UserID != ");
                
                #line 598 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject10 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject10);
                
                #line 598 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters11 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    2800,
                    31,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters11);
                
                #line default
                #line hidden
                
                #line 598 "/js/Client.master.js.aspx"
                // The current user's id is written as a bare JavaScript token, after passing
                // through HtmlEncode. The script compares with !=, a loose comparison, so a
                // numeric UserID still matches an id that arrives as a string in the JSON.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().UserID));
                
                #line 598 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject11 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject11);
                
                #line 598 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters12 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    2831,
                    1102,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters12);
                
                #line default
                #line hidden
                
                #line 598 "/js/Client.master.js.aspx"
                // Each row carries data-tid, which the first delegated handler reads to open
                // Ticket.aspx. Its popup class and rel value go out unchanged alongside it.
                @__w.Write(") {\r\n                        var tr = $('<tr class=\"popup\" rel=\"hdi||' + this.TicketID + '\" data-tid=\"' + this.TicketID + '\"><td valign=\"top\"><img alt=\"\" src=\"");
                
                #line 598 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject12 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject12);
                
                #line 598 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters13 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    3933,
                    25,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters13);
                
                #line default
                #line hidden
                
                #line 598 "/js/Client.master.js.aspx"
                @__w.Write(GARTATRO.General.PathPrefix());
                
                #line 598 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject13 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject13);
                
                #line 598 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters14 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    3958,
                    152,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters14);
                
                #line default
                #line hidden
                // IsNew picks bell.png or bell_grey.png for the row icon. The icon is styled
                // visibility: hidden, so it keeps its space without showing. The tick image has
                // both classes: btn keeps the row's click handler from navigating, and
                // notificationcheck binds the clear handler written near the end.
                @__w.Write("images/bell\' + (this.IsNew ? \'\' : \'_grey\') + \'.png\" align=\"top\" style=\"m" +
                        "argin: 1px 7px 7px; visibility: hidden;\"\\/><br\\/><img title=\"clear\" alt=\"\" sr" +
                        "c=\"");
                
                #line 598 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject14 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject14);
                
                #line 598 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters15 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    4110,
                    25,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters15);
                
                #line default
                #line hidden
                
                #line 598 "/js/Client.master.js.aspx"
                @__w.Write(GARTATRO.General.PathPrefix());
                
                #line 598 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject15 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject15);
                
                #line 598 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters16 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    4135,
                    213,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters16);
                
                #line default
                #line hidden
                // Closes the icon cell and starts the text cell, whose anchor links to the same
                // ticket as the row.
                @__w.Write("images/tick.png\" class=\"notificationcheck btn\" align=\"top\" style=\"margin: 1p" +
                        "x 7px 7px;\"\\/><\\/td><\\/tr>\');\r\n                        text = \'<td width=\"1" +
                        "00%\"><a class=\"stoppropagation\" style=\"display: block;\" href=\"");
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject16 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject16);
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters17 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    4348,
                    25,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters17);
                
                #line default
                #line hidden
                
                #line 600 "/js/Client.master.js.aspx"
                @__w.Write(GARTATRO.General.PathPrefix());
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject17 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject17);
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters18 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    4373,
                    551,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters18);
                
                #line default
                #line hidden
                
                #line 600 "/js/Client.master.js.aspx"
                // The subject is escaped with htmlEncode. makeTicketHistoryItem is given the
                // history fields, two empty strings and the rule name. HistoryID goes into a
                // notificationhistoryid div, and the clear handler later posts that text as ids. A
                // DispatcherRuleApplied entry gets no "by" part.
                @__w.Write("helpdesk/Ticket.aspx?tid=' + this.TicketID + '\"><div><b class=\"notificationtitle\">#' + this.TicketID + ': ' + htmlEncode(this.Subject) + '<\\/b><\\/div><div>';\r\n                        text += makeTicketHistoryItem(this.TypeID, this.Action, this.ActionName, this.Type, this.IconColor, '', '', this.RuleName);\r\n                        text += '<\\/div><div class=\"notificationhistoryid\">' + this.HistoryID + '<\\/div>';\r\n                        tr.append(text + '<div>' + ((this.TypeID == historyType.DispatcherRuleApplied ? '' : ' ' + htmlEncode('");
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject18 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject18);
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters19 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    4924,
                    52,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters19);
                
                #line default
                #line hidden
                
                #line 600 "/js/Client.master.js.aspx"
                // The translation of "by", requested with Html encoding, lands inside
                // htmlEncode('...') in the script, so it is placed in a single-quoted JavaScript
                // literal.
                @__w.Write(GARTATRO.Tr.Do("by", GARTATRO.Tr.TranslationEncoding.Html));
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject19 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject19);
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters20 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    4976,
                    128,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters20);
                
                #line default
                #line hidden
                // The actor's name is escaped by setting it as text on a detached div and reading
                // its html. The date is formatted with $.format.date and the user's
                // DateTimeFormat, which the next write supplies inside double quotes.
                @__w.Write("\') + \' <b>\' + $(\'<div/>\').text(this.Name).html() + \'<\\/b>\') + \'<\\/div><div style=\"font-size: 11px" +
                        ";\">@\' + (lastdate == \'\' ? $.format.date(this.Date, \"");
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject20 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject20);
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters21 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    5104,
                    37,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters21);
                
                #line default
                #line hidden
                
                #line 600 "/js/Client.master.js.aspx"
                // The current user's DateTimeFormat, written inside the double-quoted argument of
                // $.format.date.
                @__w.Write(GARTATRO.User.Current().DateTimeFormat);
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject21 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject21);
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters22 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    5141,
                    661,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters22);
                
                #line default
                #line hidden
                
                #line 600 "/js/Client.master.js.aspx"
                // data.NotificationCount || '' turns 0 into an empty badge, and toggle(count > 0)
                // hides it then. A count of 3 shows "3". When the count is 0 an empty-state row is
                // appended, whose text comes next.
                @__w.Write("\") : lastdate) + '<\\/div><\\/a><\\/td>') + '<\\/div>');\r\n                        $('#notificationsdiv table tbody').append(tr);\r\n                        }\r\n                    });\r\n                    $('#notifications span').text(data.NotificationCount || '').toggle(data.NotificationCount > 0);\r\n                    if (data.NotificationCount == 0) {\r\n                        $('#notificationsdiv tbody').append('<tr><td style=\"padding-left: 5px\">' + htmlEncode('");
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject22 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject22);
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters23 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    5802,
                    67,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters23);
                
                #line default
                #line hidden
                
                #line 600 "/js/Client.master.js.aspx"
                // Translated "No notifications", placed inside a single-quoted htmlEncode call.
                @__w.Write(GARTATRO.Tr.Do("No notifications", GARTATRO.Tr.TranslationEncoding.Html));
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject23 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject23);
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters24 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    5869,
                    106,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters24);
                
                #line default
                #line hidden
                // Closes the empty-state row and starts setting the bell icon's source.
                @__w.Write("\') + \'.<\\/td><\\/tr>\');\r\n                    }\r\n                    $(\'#no" +
                        "tifications a img\').attr(\'src\', \'");
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject24 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject24);
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters25 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    5975,
                    25,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters25);
                
                #line default
                #line hidden
                
                #line 600 "/js/Client.master.js.aspx"
                @__w.Write(GARTATRO.General.PathPrefix());
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject25 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject25);
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters26 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    6000,
                    464,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters26);
                
                #line default
                #line hidden
                
                #line 600 "/js/Client.master.js.aspx"
                // The bell becomes bell.png when NotificationCount > 0 and bell_grey.png
                // otherwise. In the new-ticket list only the direct div children are removed, so
                // anything else inside #unassignedticketsdiv stays, and the rebuilt table is
                // appended after it. The whole table is built as one string and inserted once.
                @__w.Write("images/bell' + (data.NotificationCount > 0 ? '' : '_grey') + '.png');\r\n\r\n                    // the new tickets that no agent has\r\n                    $('#unassignedticketsdiv > div').remove();\r\n                    var table = '<div><table cellpadding=\"1\" style=\"width: 100%;\"><tbody>';\r\n                    $.each(data.Unassigned, function () {\r\n                        table += '<tr class=\"popup\" rel=\"hdi||' + this.TicketID + '\" data-tid=\"' + this.TicketID + '\"><td valign=\"top\"><img style=\"margin: 1px 7px 7px;\" src=\"");
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject26 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject26);
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters27 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    6464,
                    25,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters27);
                
                #line default
                #line hidden
                
                #line 600 "/js/Client.master.js.aspx"
                @__w.Write(GARTATRO.General.PathPrefix());
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject27 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject27);
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters28 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    6489,
                    170,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters28);
                
                #line default
                #line hidden
                // The star cell closes, and a text cell opens with an anchor to the ticket.
                @__w.Write("images/star.png\" alt=\"New\" width=\"16\" height=\"16\"\\/><\\/td>\';\r\n              " +
                        "          table += \'<td width=\"100%\"><a class=\"stoppropagation\" style=\"displa" +
                        "y: block;\" href=\"");
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject28 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject28);
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters29 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    6659,
                    25,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters29);
                
                #line default
                #line hidden
                
                #line 600 "/js/Client.master.js.aspx"
                @__w.Write(GARTATRO.General.PathPrefix());
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject29 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject29);
                
                #line 600 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters30 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    6684,
                    254,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters30);
                
                #line default
                #line hidden
                // The subject is escaped through a detached div's text and html. The type line is
                // coloured with TypeColor taken straight from the data.
                @__w.Write("helpdesk/Ticket.aspx?tid=\' + this.TicketID + \'\"><b style=\"width: 100%;\">#\' " +
                        "+ this.TicketID + \': \' + $(\'<div/>\').text(this.Subject).html() + \'<\\/b>\';\r\n                        tabl" +
                        "e += \'<div style=\"margin-top: 5px; color:\' + this.TypeColor + \';\"><img align=" +
                        "\"absbottom\" alt=\"\" src=\"");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject30 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject30);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters31 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    6938,
                    25,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters31);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                @__w.Write(GARTATRO.General.PathPrefix());
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject31 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject31);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters32 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    6963,
                    238,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters32);
                
                #line default
                #line hidden
                // The icon file name comes from this.Icon under helpdesk/icons/. The type name is
                // escaped the same way as the subject, and the date is formatted with the user's
                // DateTimeFormat, written next.
                @__w.Write("helpdesk/icons/\' + this.Icon + \'\" width=\"16\" height=\"16\"\\/>&nbsp;\' + $(\'" +
                        "<div/>\').text(this.TypeName).html() + \'<\\/div>\';\r\n                        tab" +
                        "le += \'<div style=\"font-size: 11px; margin-top: 5px;\">@\' + $.format.date(this" +
                        ".Date, \"");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject32 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject32);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters33 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    7201,
                    37,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters33);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // The user's DateTimeFormat again, inside double quotes, for the new ticket's
                // date.
                @__w.Write(GARTATRO.User.Current().DateTimeFormat);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject33 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject33);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters34 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    7238,
                    776,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters34);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // The last cell is a 5px bar, at least 56px high, coloured with Priority.Color.
                // The badge follows the same || '' and toggle rule as the bell: 0 hides it. An
                // empty list gets one row whose text comes next.
                @__w.Write("\") + '<\\/div><\\/a><\\/td>';\r\n                        table += '<td height=\"100%\"><div style=\"min-height: 56px; height: 100%; width: 5px; background-color: ' + this.Priority.Color + ';\"><\\/div><\\/td><\\/tr>';\r\n                    });\r\n                    $('#unassignedtickets span').text(data.UnassignedCount || '').toggle(data.UnassignedCount > 0);\r\n                    if (data.UnassignedCount == 0) {\r\n                        table += '<tr><td>' + htmlEncode('");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject34 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject34);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters35 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    8014,
                    63,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters35);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // Translated "No new tickets", inside a single-quoted htmlEncode call.
                @__w.Write(GARTATRO.Tr.Do("No new tickets", GARTATRO.Tr.TranslationEncoding.Html));
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject35 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject35);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters36 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    8077,
                    204,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters36);
                
                #line default
                #line hidden
                // The table string is closed and appended in one call. Then the star icon's source
                // is set.
                @__w.Write("\') + \'.<\\/td><\\/tr>\';\r\n                    }\r\n                    $(\'#unassign" +
                        "edticketsdiv\').append(table + \'<\\/tbody><\\/table><\\/div>\');\r\n                " +
                        "    $(\'#unassignedtickets > a img\').attr(\'src\', \'");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject36 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject36);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters37 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    8281,
                    25,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters37);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                @__w.Write(GARTATRO.General.PathPrefix());
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject37 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject37);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters38 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    8306,
                    493,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters38);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // star.png when UnassignedCount > 0, star_grey.png otherwise. Each mail server
                // entry is read by index, and entry 1 is its state. Any state other than '0' sets
                // mailerror. Rows with an even index (the 1st, 3rd, 5th…) get the #f6f6f6
                // background.
                @__w.Write("images/star' + (data.UnassignedCount > 0 ? '' : '_grey') + '.png');\r\n\r\n                    // the mail servers, each with its state: 1 an error of its incoming or outgoing mail, 2 no mail server picked, 3 the scanning server down, 4 busy\r\n                    var mailrows = '', mailerror = false;\r\n                    $.each(data.Mailservers, function (i) {\r\n                        if (this[1] != '0') mailerror = true;\r\n                        mailrows += '<tr' + (i % 2 == 0 ? ' style=\"background-color: #f6f6f6;\"' : '') + '><td><img src=\"");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject38 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject38);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters39 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    8799,
                    25,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters39);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                @__w.Write(GARTATRO.General.PathPrefix());
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject39 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject39);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters40 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    8824,
                    527,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters40);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // Entries 3 and 2 are shown, escaped, as the bold name and the part in
                // parentheses. For state '1', each of entries 4 and 5 adds a red line only when it
                // is not empty, and entry 6 supplies its last-tried text.
                @__w.Write("images/globe-green.png\" align=\"absbottom\" width=\"16\" height=\"16\" style=\"padding-top: 1px;\"\\/>&nbsp;<b style=\"white-space: nowrap;\">' + htmlEncode(this[3]) + '<\\/b>&nbsp;(' + htmlEncode(this[2]) + ')<br\\/>';\r\n                        if (this[1] == '1') {\r\n                            if (this[4] != '') mailrows += '<span style=\"color: red; float: left;\"><img src=\"");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject40 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject40);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters41 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    9351,
                    25,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters41);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                @__w.Write(GARTATRO.General.PathPrefix());
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject41 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject41);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters42 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    9376,
                    416,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters42);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // The first error line, for entry 4, then the test for entry 5.
                @__w.Write("images/everror.png\" width=\"16\" height=\"16\" style=\"float: left;\"\\/>&nbsp;Incoming mail error: ' + htmlEncode(this[4]) + '<br\\/>(Last tried:&nbsp;' + htmlEncode(this[6]) + ')<\\/span>';\r\n                            if (this[5] != '') mailrows += '<span style=\"color: red; float: left;\"><img src=\"");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject42 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject42);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters43 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    9792,
                    25,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters43);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                @__w.Write(GARTATRO.General.PathPrefix());
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject43 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject43);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters44 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    9817,
                    442,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters44);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // The line for entry 5. Then the other states: '2' adds one fixed red line.
                @__w.Write("images/everror.png\" width=\"16\" height=\"16\" style=\"float: left;\"\\/>&nbsp;Incoming mail error: ' + htmlEncode(this[5]) + '<br\\/>(Last tried:&nbsp;' + htmlEncode(this[6]) + ')<\\/span>';\r\n                        }\r\n                        else if (this[1] == '2') mailrows += '<span style=\"color: red; float: left;\"><img src=\"");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject44 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject44);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters45 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    10259,
                    25,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters45);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                @__w.Write(GARTATRO.General.PathPrefix());
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject45 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject45);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters46 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    10284,
                    329,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters46);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // State '3' adds its own fixed red line.
                @__w.Write("images/everror.png\" width=\"16\" height=\"16\" style=\"float: left;\"\\/>&nbsp;No mailing server selected.<\\/span>';\r\n                        else if (this[1] == '3') mailrows += '<span style=\"color: red; float: left;\"><img src=\"");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject46 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject46);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters47 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    10613,
                    25,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters47);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                @__w.Write(GARTATRO.General.PathPrefix());
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject47 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject47);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters48 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    10638,
                    318,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters48);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // State '4' shows a small spinner instead of a message.
                @__w.Write("images/everror.png\" width=\"16\" height=\"16\" style=\"float: left;\"\\/>&nbsp;Scanserver down.<\\/span>';\r\n                        else if (this[1] == '4') mailrows += '<span style=\"color: red; float: left;\"><img src=\"");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject48 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject48);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters49 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    10956,
                    25,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters49);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                @__w.Write(GARTATRO.General.PathPrefix());
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject49 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject49);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters50 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    10981,
                    509,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters50);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // Replacing the tbody's html in one call drops the previous refresh's rows. With
                // any error, #mailservererrors copies the CSS display value of #unassignedtickets,
                // so it shows only when the new-ticket icon does, and it gets the exclamation
                // globe icon.
                @__w.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\" style=\"float: left;\"\\/>&nbsp;<\\/span>';\r\n                        mailrows += '<\\/td><\\/tr>';\r\n                    });\r\n                    $('#emailservererrorsdiv tbody').html(mailrows);\r\n                    if (mailerror) $('#mailservererrors').css('display', $('#unassignedtickets').css('display')).find('a img').attr('src', '");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject50 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject50);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters51 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    11490,
                    25,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters51);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                @__w.Write(GARTATRO.General.PathPrefix());
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject51 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject51);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters52 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    11515,
                    1870,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters52);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // With no error, the icon is hidden. For each reminder, reminder is true when its
                // types include 0, and removed is true when they include 5 or 3. nextDateFormat is
                // chosen from IsAllDay, and both candidate formats are written into the script by
                // the server.
                @__w.Write("images/globe--exclamation.png');\r\n                    else $('#mailservererrors').hide();\r\n\r\n                    // the event reminders: a reminder (EventInfoType.Reminder, 0) to snooze or dismiss, a change of the event by another user to clear\r\n                    var events = '';\r\n                    for (var j = 0; j < data.EventReminders.length; j++) {\r\n                        var ev = data.EventReminders[j].Event, types = data.EventReminders[j].ReminderTypes, reminder = types.indexOf(0) > -1;\r\n                        var removed = types.indexOf(5) > -1 || types.indexOf(3) > -1, nextDateFormat; // Deleted, DateAltered: no link\r\n                        if (ev.IsAllDay) {\r\n                            nextDateFormat = '");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject52 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject52);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters53 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    13385,
                    56,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters53);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // The user's date format for all-day events, from GetJMoment, written inside a
                // single-quoted JavaScript string.
                @__w.Write(GARTATRO.User.Current().GetJMoment(GARTATRO.Enums.DateTimeFormats.Date, false, true, false));
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject53 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject53);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters54 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    13441,
                    91,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters54);
                
                #line default
                #line hidden
                // Closes the all-day branch and opens the timed one.
                @__w.Write("\';\r\n                            }else {\r\n                                ne" +
                        "xtDateFormat = \'");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject54 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject54);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters55 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    13532,
                    65,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters55);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // The user's short-time format from GetJMoment, used for timed events.
                @__w.Write(GARTATRO.User.Current().GetJMoment(GARTATRO.Enums.DateTimeFormats.ShortTime, false, true, false));
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject55 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject55);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters56 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    13597,
                    798,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters56);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // The title attribute is htmlEncode'd and then has its double quotes replaced with
                // &quot;, because it sits inside a double-quoted attribute. Removed events get
                // removedevent instead of popup. The row click handler binds only tr.popup, so
                // such rows do not open the calendar.
                @__w.Write("';\r\n                        }\r\n                        var event = '<tr title=\"' + htmlEncode(ev.Title).replace(/\"/g, '&quot;') + '\" class=\"' + (removed ? 'removedevent' : 'popup') + ' eventRow ' + (reminder ? 'reminder' : 'eventInfo') + '\" data-id=\"' + ev.EventID + '\" rel=\"cal||' + ev.EventID + '\"><td valign=\"top\"><img src=\"");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject56 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject56);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters57 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    14395,
                    25,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters57);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                @__w.Write(GARTATRO.General.PathPrefix());
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject57 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject57);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters58 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    14420,
                    691,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters58);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // Icon choice for a change entry: date_delete when its types include 5, otherwise
                // date_edit. For a reminder: date_repeat when IsRepeating, otherwise date.png. The
                // calendar link is opened only when the event is not removed.
                @__w.Write("images/date' + (!reminder ? (types.indexOf(5) > -1 ? '_delete' : '_edit') : ev.IsRepeating ? '_repeat' : '') + '.png\" align=\"absbottom\" width=\"16\" height=\"16\" style=\"padding-top: 1px;\"\\/><\\/td><td style=\"padding-right: 7px; white-space: nowrap;\">';\r\n                        if (!removed) event += '<a class=\"stoppropagation\" style=\"display: inline-block; vertical-align: middle; width: 307px;\" href=\"");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject58 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject58);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters59 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    15111,
                    25,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters59);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                @__w.Write(GARTATRO.General.PathPrefix());
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject59 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject59);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters60 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    15136,
                    738,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters60);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // The link goes to Calendar/Default.aspx with the event id and edit=1. Entries
                // that are not reminders show the title, their start in nextDateFormat and, when
                // all day, a translated note.
                @__w.Write("Calendar/Default.aspx?reid=' + ev.EventID + '&edit=1\">';\r\n                        if (!reminder) {\r\n                            event += '<div style=\"max-width: 307px; white-space: normal;\"><b>' + htmlEncode(ev.Title) + '<\\/b><\\/div><div style=\"max-width: 307px;\">' + new moment(ev.Start).format(nextDateFormat) + (ev.IsAllDay ? ' (' + htmlEncode('");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject60 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject60);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters61 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    15874,
                    57,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters61);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // Translated "all day", inside a single-quoted htmlEncode call.
                @__w.Write(GARTATRO.Tr.Do("all day", GARTATRO.Tr.TranslationEncoding.Html));
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject61 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject61);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters62 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    15931,
                    436,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters62);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // The change line shows the reminder type text, escaped, followed by the
                // translated "by".
                @__w.Write("') + ')' : '') + '<\\/div>';\r\n                            event += '<div style=\"max-width: 307px; white-space: normal;\"><b style=\"color: #334499; font-weight: normal;\">' + htmlEncode(data.EventReminders[j].ReminderTypeString) + ' ' + htmlEncode('");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject62 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject62);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters63 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    16367,
                    52,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters63);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // Translated "by" for the change line.
                @__w.Write(GARTATRO.Tr.Do("by", GARTATRO.Tr.TranslationEncoding.Html));
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject63 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject63);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters64 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    16419,
                    228,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters64);
                
                #line default
                #line hidden
                // The changing user's name is escaped through a detached div. The change date is
                // formatted with moment and the user's short-time format, written next.
                @__w.Write("\') + \' \' + $(\'<div/>\').text(data.EventReminders[j].User.Name).html() + \'.</b>&nbsp;\';\r\n                  " +
                        "              event += \'<b style=\"color: #334499; font-weight: normal; font-s" +
                        "ize: 11px;\">@\' + new moment(data.EventReminders[j].ChangeDate).format(\"");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject64 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject64);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters65 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    16647,
                    64,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters65);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // The short-time format again, this time for the change date rather than the event
                // start.
                @__w.Write(GARTATRO.User.Current().GetJMoment(GARTATRO.Enums.DateTimeFormats.ShortTime, false, true, false));
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject65 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject65);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters66 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    16711,
                    684,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters66);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // The anchor closes only if it was opened. The clear button carries the event id
                // in data-id and the ReminderID in data-info; its handler posts the data-id value
                // as eid.
                @__w.Write("\") + '<\\/b><\\/div>';\r\n                            if (!removed) event += '<\\/a>';\r\n                            event += '<div style=\"text-align: right; width: 70px; vertical-align: middle; display: inline-block\"><b class=\"btn checkevent\" style=\"display: inline-block;\" data-id=\"' + ev.EventID + '\" data-info=\"' + data.EventReminders[j].ReminderID + '\" title=\"clear\"><img alt=\"\" src=\"");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject66 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject66);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters67 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    17395,
                    25,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters67);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                @__w.Write(GARTATRO.General.PathPrefix());
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject67 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject67);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters68 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    17420,
                    540,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters68);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // A reminder shows its title clipped with an ellipsis at 300px, then its start and
                // the all-day note.
                @__w.Write("images/tick.png\"\\/><\\/b><\\/div>';\r\n                        }\r\n                        else {\r\n                            event += '<b style=\"white-space: nowrap; text-overflow: ellipsis; max-width: 300px; overflow: hidden; display: inline-block;\">' + htmlEncode(ev.Title) + '<\\/b><div style=\"max-width: 300px;\">' + new moment(ev.Start).format(nextDateFormat) + (ev.IsAllDay ? ' (' + htmlEncode('");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject68 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject68);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters69 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    17960,
                    57,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters69);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                @__w.Write(GARTATRO.Tr.Do("all day", GARTATRO.Tr.TranslationEncoding.Html));
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject69 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject69);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters70 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    18017,
                    1026,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters70);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // DueString turns red once the start is in the past, since isBefore() with no
                // argument compares with now. The snooze list is copied from the page's
                // #snoozeselect. For a started event its .removableoptgroup is dropped, and
                // outerHTML turns the select into a string that can be joined into the row.
                @__w.Write("') + ')' : '') + '<\\/div><div style=\"max-width: 300px;' + (moment(ev.Start).isBefore() ? ' color: red;' : '') + '\">' + htmlEncode(data.EventReminders[j].DueString) + '<\\/div>';\r\n                            if (!removed) event += '<\\/a>';\r\n                            // the snooze times of the master's #snoozeselect, those before the start only while it is to come\r\n                            var snooze = $('<select class=\"snoozeselect stylish\" style=\"width: 175px; float: left;\"/>').html($('#snoozeselect').html());\r\n                            if (moment(ev.Start).isBefore()) snooze.find('.removableoptgroup').remove();\r\n                            event += '<div style=\"width: 380px;\">' + snooze.prop('outerHTML') + '<div style=\"margin-left: 5px; float: left;\" rel=\"' + ev.EventID + '\" class=\"snoozeevent btn\"><b style=\"font-weight: normal;\">' + htmlEncode('");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject70 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject70);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters71 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    19043,
                    56,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters71);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // Translated "Snooze" label for the snooze button, whose rel carries the event id.
                @__w.Write(GARTATRO.Tr.Do("Snooze", GARTATRO.Tr.TranslationEncoding.Html));
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject71 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject71);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters72 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    19099,
                    305,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters72);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // The Dismiss button also carries the event id in rel; its label comes next.
                @__w.Write("') + '<\\/b><\\/div><div style=\"text-align: right; float: right;\"><div rel=\"' + ev.EventID + '\" class=\"dismissevent btn\"><b style=\"font-weight: normal;\">' + htmlEncode('");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject72 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject72);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters73 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    19404,
                    57,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters73);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                @__w.Write(GARTATRO.Tr.Do("Dismiss", GARTATRO.Tr.TranslationEncoding.Html));
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject73 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject73);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters74 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    19461,
                    1420,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters74);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                // All rows are inserted in one html call, replacing the old ones. setEventsAmount
                // runs after the insertion so that it counts the new rows.
                @__w.Write("') + '<\\/b><\\/div><\\/div><\\/div>';\r\n                        }\r\n                        events += event + '<\\/td><td><div style=\"width: 10px;\">&nbsp;<\\/div><\\/td><\\/tr>';\r\n                    }\r\n                    $('#eventremindersdiv tbody').html(events);\r\n                    setEventsAmount();\r\n                });");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject74 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject74);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters75 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    20881,
                    27,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters75);
                
                #line default
                #line hidden
            }
            else {
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject76 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject76);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters76 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    20908,
                    25,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters76);
                
                #line default
                #line hidden
                // The non-agent body: a plain GET to SessionHeartbeat.ashx, with no callback and
                // no list updates.
                @__w.Write("\r\n                $.get(\'");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject77 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject77);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters77 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    20933,
                    25,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters77);
                
                #line default
                #line hidden
                
                #line 601 "/js/Client.master.js.aspx"
                @__w.Write(GARTATRO.General.PathPrefix());
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject78 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject78);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters78 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    20958,
                    48,
                    true};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters78);
                
                #line default
                #line hidden
                // Ends the heartbeat call; the trailing spaces are harmless in the script.
                @__w.Write("helpdesk/SessionHeartbeat.ashx\'); \r\n            ");
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorResultObject79 = new object[] {
                    @__w};
                this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject79);
                
                #line 601 "/js/Client.master.js.aspx"
                object[] @__pageInspectorParameters79 = new object[] {
                    @__w,
                    "/js/Client.master.js.aspx",
                    21006,
                    7,
                    false};
                this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters79);
                
                #line default
                #line hidden
            }
            
            #line 601 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject81 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject81);
            
            #line 601 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters80 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                21013,
                33,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters80);
            
            #line default
            #line hidden
            // Closes the visible-tab branch. In a hidden tab every user, agent or not, only sends
            // the heartbeat, so the session stays alive while the lists are not refreshed.
            @__w.Write("\r\n        }\r\n        else $.get(\'");
            
            #line 603 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject82 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject82);
            
            #line 603 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters81 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                21046,
                25,
                false};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters81);
            
            #line default
            #line hidden
            
            #line 603 "/js/Client.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line 603 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject83 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject83);
            
            #line 603 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters82 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                21071,
                426,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters82);
            
            #line default
            #line hidden
            
            #line 603 "/js/Client.master.js.aspx"
            // setInterval waits 30000 ms before its first call, so the first refresh comes 30
            // seconds after the script runs. Until then the lists show what notificationsInit
            // draws on ready. setEventsAmount uses visibility rather than display, so a hidden
            // reminders icon keeps its place and the icons beside it do not shift.
            @__w.Write("helpdesk/SessionHeartbeat.ashx');\r\n}\r\n// the lists as the page draws them (the agent's notifications by the master's notificationsInit), refreshed every 30 seconds\r\n$(document).ready(function () { notificationsInit(); });\r\nsetInterval(refreshcache, 30000);\r\n// the count of the event reminders beside their icon, which is hidden without any (as the Tasks widget's setEventsAmount)\r\nfunction setEventsAmount() {\r\n    var count = $('#eventremindersdiv tr.eventRow').length;\r\n    $('#eventreminders span').text(count || '');\r\n    $('#eventreminders').css('visibility', count > 0 ? 'visible' : 'hidden');\r\n}\r\n// a notification seen: the helpdesk forgets it (its history's id), the bell greys with the last one\r\n$(document).on('click', '#notificationsdiv .notificationcheck', function () {\r\n    var row = $(this).closest('tr');\r\n    $.post('");
            
            #line 603 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject84 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject84);
            
            #line 710 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters83 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                21497,
                25,
                false};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters83);
            
            #line default
            #line hidden
            
            #line 710 "/js/Client.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line 710 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject85 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject85);
            
            #line 710 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters84 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                21522,
                655,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters84);
            
            #line default
            #line hidden
            
            #line 710 "/js/Client.master.js.aspx"
            // The posted ids value is the text of the row's notificationhistoryid div. The row is
            // removed at once, without waiting for the response. The count is then taken from the
            // tick buttons left: clearing one of 3 leaves 2, and clearing the last hides the
            // badge.
            @__w.Write("helpdesk/HelpdeskActions2.aspx?action=checknotification', { ids: row.find('.notificationhistoryid').text() });\r\n    row.remove();\r\n    var count = $('#notificationsdiv .notificationcheck').length;\r\n    $('#notifications span').text(count || '').toggle(count > 0);\r\n    if (count == 0) $('#notifications a img').attr('src', '");
            
            #line 710 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject86 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject86);
            
            #line 717 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters85 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                22177,
                25,
                false};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters85);
            
            #line default
            #line hidden
            
            #line 717 "/js/Client.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line 717 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject87 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject87);
            
            #line 717 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters86 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                22202,
                1365,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters86);
            
            #line default
            #line hidden
            
            #line 717 "/js/Client.master.js.aspx"
            // The bell turns grey only when the count reaches 0.
            @__w.Write("images/bell_grey.png');\r\n});\r\n");
            
            #line 717 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject88 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject88);
            
            #line 753 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters87 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                24389,
                1018,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters87);
            
            #line default
            #line hidden
            
            #line 753 "/js/Client.master.js.aspx"
            // The snooze handler posts the event id from the button's rel.
            @__w.Write("// an event reminder snoozed for the time picked or dismissed, a change of an event cleared (posted as the Tasks widget posts them): its row goes\r\n$(document).on('click', '#eventremindersdiv .snoozeevent', function () {\r\n    $.post('");
            
            #line 753 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject89 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject89);
            
            #line 755 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters88 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                25407,
                25,
                false};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters88);
            
            #line default
            #line hidden
            
            #line 755 "/js/Client.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line 755 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject90 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject90);
            
            #line 755 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters89 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                25432,
                543,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters89);
            
            #line default
            #line hidden
            
            #line 755 "/js/Client.master.js.aspx"
            // min is the value of the select that precedes the button among its siblings, so it is
            // the time picked in that row's own copy of #snoozeselect. The row goes immediately
            // and the count is redone. Dismiss posts only the event id.
            @__w.Write("helpdesk/HelpdeskActions2.aspx?action=snoozeevent', { eid: $(this).attr('rel'), min: $(this).prevAll('select').val() });\r\n    $(this).closest('tr').remove();\r\n    setEventsAmount();\r\n});\r\n$(document).on('click', '#eventremindersdiv .dismissevent', function () {\r\n    $.post('");
            
            #line 755 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject91 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject91);
            
            #line 760 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters90 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                25975,
                25,
                false};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters90);
            
            #line default
            #line hidden
            
            #line 760 "/js/Client.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line 760 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject92 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject92);
            
            #line 760 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters91 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                26000,
                355,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters91);
            
            #line default
            #line hidden
            
            #line 760 "/js/Client.master.js.aspx"
            // Dismiss likewise removes its row and recounts without waiting for the server.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=dismissevent', { eid: $(this).attr('rel') });\r\n    $(this).closest('tr').remove();\r\n    setEventsAmount();\r\n});\r\n");
            
            #line 760 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject93 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject93);
            
            #line 769 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters92 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                26809,
                320,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters92);
            
            #line default
            #line hidden
            
            #line 769 "/js/Client.master.js.aspx"
            // The clear button of a change entry posts to HelpdeskActions2.aspx.
            @__w.Write("$(document).on('click', '#eventremindersdiv .checkevent', function () {\r\n    $.post('");
            
            #line 769 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject94 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject94);
            
            #line 792 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters93 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                27129,
                25,
                false};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters93);
            
            #line default
            #line hidden
            
            #line 792 "/js/Client.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line 792 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject95 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject95);
            
            #line 792 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters94 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                27154,
                398,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters94);
            
            #line default
            #line hidden
            
            #line 792 "/js/Client.master.js.aspx"
            // eid is read from data-id, the event id. The reminder row handler skips clicks inside
            // a select or a .btn, so choosing a snooze time or pressing a button does not navigate
            // away.
            @__w.Write("helpdesk/HelpdeskActions2.aspx?action=checkevent', { eid: $(this).attr('data-id') });\r\n    $(this).closest('tr').remove();\r\n    setEventsAmount();\r\n});\r\n// a reminder's row opens its event in the calendar (but from its snooze time and buttons)\r\n$(document).on('click', '#eventremindersdiv tr.popup', function (e) {\r\n    if (!$(e.target).closest('select, .btn').length) window.location = '");
            
            #line 792 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject96 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject96);
            
            #line 815 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters95 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                27552,
                25,
                false};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters95);
            
            #line default
            #line hidden
            
            #line 815 "/js/Client.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line 815 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject97 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject97);
            
            #line 815 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters96 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                27577,
                865,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters96);
            
            #line default
            #line hidden
            
            #line 815 "/js/Client.master.js.aspx"
            // The row link uses the row's data-id with edit=1. Calling off before on for the same
            // event and selector removes a handler bound earlier on document for #gototicket, so a
            // single dialog opens. The handler uses mousedown, whose default is prevented.
            @__w.Write("Calendar/Default.aspx?reid=' + $(this).attr('data-id') + '&edit=1';\r\n});\r\n// Go to ticket (the helpdesk start page's #gototicket): the number asked in a dialog, its ticket opened; bound once, in place of the main master's script's\r\n$(document).off('mousedown', '#gototicket').on('mousedown', '#gototicket', function (e) {\r\n    e.preventDefault();\r\n    StandardDialog('");
            
            #line 815 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject98 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject98);
            
            #line 1120 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters97 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                28442,
                25,
                false};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters97);
            
            #line default
            #line hidden
            
            #line 1120 "/js/Client.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line 1120 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject99 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject99);
            
            #line 1120 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters98 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                28467,
                53,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters98);
            
            #line default
            #line hidden
            // StandardDialog gets the jumptoticket action URL, then a title, then a callback.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=jumptoticket\', \'");
            
            #line 1120 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject100 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject100);
            
            #line 1122 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters99 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                28520,
                65,
                false};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters99);
            
            #line default
            #line hidden
            
            #line 1122 "/js/Client.master.js.aspx"
            // Translated "Go to ticket nr", placed in the single-quoted title argument.
            @__w.Write(GARTATRO.Tr.Do("Go to ticket nr", GARTATRO.Tr.TranslationEncoding.Html));
            
            #line 1122 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject101 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject101);
            
            #line 1122 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters100 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                28585,
                117,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters100);
            
            #line default
            #line hidden
            // The callback receives text and parses it with JSON.parse. When Error is false, Emsg
            // holds the ticket number: {Error:false, Emsg:"42"} opens Ticket.aspx?tid=42.
            // Otherwise Emsg is shown as an error alert.
            @__w.Write("\', function (data) {\r\n        var dat = JSON.parse(data);\r\n        if (!dat.E" +
                    "rror) {\r\n            window.location = \'");
            
            #line 1122 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject102 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject102);
            
            #line 1123 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters101 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                28702,
                25,
                false};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters101);
            
            #line default
            #line hidden
            
            #line 1123 "/js/Client.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line 1123 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject103 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject103);
            
            #line 1123 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters102 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                28727,
                883,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters102);
            
            #line default
            #line hidden
            
            #line 1123 "/js/Client.master.js.aspx"
            // Clear all posts first and changes the list only in the success callback, unlike the
            // single clear, which removes its row at once.
            @__w.Write("helpdesk/Ticket.aspx?tid=' + dat.Emsg;\r\n        }\r\n        else CustomAlert(dat.Emsg, '', 'error');\r\n    });\r\n});\r\n// all notifications seen\r\n$(document).on('click', '#clearallnotifications', function (e) {\r\n    e.preventDefault();\r\n    $.post('");
            
            #line 1123 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject104 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject104);
            
            #line 1124 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters103 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                29610,
                25,
                false};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters103);
            
            #line default
            #line hidden
            
            #line 1124 "/js/Client.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line 1124 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject105 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject105);
            
            #line 1124 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters104 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                29635,
                380,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters104);
            
            #line default
            #line hidden
            
            #line 1124 "/js/Client.master.js.aspx"
            // On success the badge is hidden and the tbody is replaced by one empty-state row.
            @__w.Write("helpdesk/HelpdeskActions2.aspx?action=clearallnotifications', function () {\r\n            $('#notifications span').hide();\r\n            $('#notificationsdiv tbody').html('<tr><td style=\"padding-left: 5px\"><div>");
            
            #line 1124 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject106 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject106);
            
            #line 1129 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters105 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                30015,
                67,
                false};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters105);
            
            #line default
            #line hidden
            
            #line 1129 "/js/Client.master.js.aspx"
            // Translated "No notifications" placed directly in the HTML string, without a
            // client-side htmlEncode call.
            @__w.Write(GARTATRO.Tr.Do("No notifications", GARTATRO.Tr.TranslationEncoding.Html));
            
            #line 1129 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject107 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject107);
            
            #line 1129 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters106 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                30082,
                75,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters106);
            
            #line default
            #line hidden
            // Then the bell's source is set to the grey icon.
            @__w.Write(".</div><\\/td><\\/tr>\');\r\n            $(\'#notifications a img\').attr(\'src\', \'");
            
            #line 1129 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject108 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject108);
            
            #line 1129 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters107 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                30157,
                25,
                false};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters107);
            
            #line default
            #line hidden
            
            #line 1129 "/js/Client.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line 1129 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject109 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject109);
            
            #line 1129 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters108 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                30182,
                776,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters108);
            
            #line default
            #line hidden
            
            #line 1129 "/js/Client.master.js.aspx"
            // The inactive-agent link is bound on document, so it needs no rebinding.
            @__w.Write("images/bell_grey.png');\r\n    });\r\n});\r\n// the inactive agent's message: its link to Helpdesk users, where an agent is made active\r\n$(document).on('click', '#inactiveagenterrorlink', function (e) {\r\n    e.preventDefault();\r\n    window.location = '");
            
            #line 1129 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject110 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject110);
            
            #line 1141 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters109 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                30958,
                25,
                false};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters109);
            
            #line default
            #line hidden
            
            #line 1141 "/js/Client.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line 1141 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject111 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject111);
            
            #line 1141 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters110 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                30983,
                366,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters110);
            
            #line default
            #line hidden
            
            #line 1141 "/js/Client.master.js.aspx"
            // The link goes to the helpdesk users configuration page under the path prefix. The Ok
            // button posts inactiveagenterror and then removes its parent, the message itself.
            @__w.Write("configuration/HelpdeskUsers/Default.aspx';\r\n});\r\n// its Ok: not shown again this session\r\n$(document).on('click', '#inactiveagenterror > a.btn', function (e) {\r\n    e.preventDefault();\r\n    $.post('");
            
            #line 1141 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject112 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject112);
            
            #line 1149 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters111 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                31349,
                25,
                false};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters111);
            
            #line default
            #line hidden
            
            #line 1149 "/js/Client.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line 1149 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject113 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject113);
            
            #line 1149 "/js/Client.master.js.aspx"
            object[] @__pageInspectorParameters112 = new object[] {
                @__w,
                "/js/Client.master.js.aspx",
                31374,
                96,
                true};
            this.__PageInspector_BeginRenderTracing(@__pageInspectorParameters112);
            
            #line default
            #line hidden
            // The message is removed right after the post is sent, without waiting for the
            // response.
            @__w.Write("helpdesk/HelpdeskActions2.aspx?action=inactiveagenterror\');\r\n    $(this).parent" +
                    "().remove();\r\n});");
            
            #line 1149 "/js/Client.master.js.aspx"
            object[] @__pageInspectorResultObject114 = new object[] {
                @__w};
            this.__PageInspector_EndRenderTracing(@__pageInspectorResultObject114);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Looks up a static tracing method by name on the Page Inspector helper type. Returns null
        /// when the type cannot be loaded, so every tracing call in the render method becomes a
        /// no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helpersType;
            // Type.GetType with throwOnError false and ignoreCase false returns null instead of
            // throwing when the assembly or type is missing. The match is case-sensitive.
            helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, " +
                    "Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=n" +
                    "eutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            // GetMethod(name) returns null when no public method of that name exists. It throws
            // AmbiguousMatchException if several overloads share the name.
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Static initializers run once, when the class is first used, so the reflection lookup is
        /// not repeated on each request.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = ASP.js_client_master_js_aspx.__PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Found the same way as the begin method and checked for null separately, so one can be
        /// present while the other is missing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = ASP.js_client_master_js_aspx.__PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Forwards the five-element array (writer, path, start, length, flag) as the helper's
        /// argument list.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((ASP.js_client_master_js_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                // Invoke gets a null target because the helper is static, and the array elements
                // become its parameters.
                ASP.js_client_master_js_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Forwards the one-element array holding only the writer.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((ASP.js_client_master_js_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                ASP.js_client_master_js_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Called by ASP.NET before the page lifecycle runs. The order matters: the base setup
        /// first, then the page's own settings and render delegate, then the file dependency, then
        /// input validation, all before render reads any request value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Sets the content type, encoding, culture and render delegate on this page instance.
            this.@__BuildControlTree(this);
            // Attaches the shared static list built in the constructor, so a change to the page
            // file is tracked for this page.
            this.AddWrappedFileDependencies(ASP.js_client_master_js_aspx.__fileDependencies);
            // Turns on request validation for the input collections. The Request["customheader"]
            // lookups made later while rendering read validated values, and input that fails
            // validation raises HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value for this page type, the same on every request.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1892615788;
        }
        
        /// <summary>
        /// Passes the request straight to Page.ProcessRequest, which runs the lifecycle that ends
        /// in __Render__control1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
