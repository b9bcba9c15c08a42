/*
 * Serves the ticket list's browser script as a text/javascript response, written piece by piece
 * into the page's HtmlTextWriter by __Render__control1. The constructor builds a dependency list
 * once per type, and FrameworkInitialize registers it on each instance. __BuildControlTree sets
 * the content type and encoding and hands all output to the render delegate. The script mixes
 * fixed JavaScript text with values computed on the server for each request: the GARTATRO path
 * prefix, translated texts, the current user's date format and agent status, and the aa, agent and
 * otheragentstates parameters that pick which JavaScript is written. Around most pieces, a pair of
 * tracing calls invokes a helper found by reflection, and they do nothing when that helper cannot
 * be loaded.
 */
#pragma warning disable 1591

namespace ASP
{
    
    
    /// <summary>
    ///js_tickets_js_aspx 的类
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class js_tickets_js_aspx : global::System.Web.UI.Page, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        /// <summary>
        ///已初始化的不可变元素的静态标记
        ///</summary>
        private static bool __initialized;
        
        private static object __stringResource;
        
        /// <summary>
        ///构建所有为此页面声明的远程文件的文件路径依存关系列表。
        ///</summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// The constructor runs once for each page object created for a request. It fills the
        /// type-wide dependency list only when the static __initialized flag is still false, and it
        /// sets the script timeout on every instance. FrameworkInitialize later reads the shared
        /// list, so this constructor must have run before that list is registered.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public js_tickets_js_aspx() {
            // Sets the path the page reports as its own, which is the .aspx file that holds the
            // script. The same path is the single entry of the dependency list built below.
            this.AppRelativeVirtualPath = "~/js/Tickets.js.aspx";
            // Only the first construction builds the list. Later constructions skip this block and
            // reuse the list already stored in __fileDependencies, so the lookup is paid once per
            // type rather than once per request.
            if ((global::ASP.js_tickets_js_aspx.__initialized == false)) {
                string[] dependencies;
                // The array has one entry: the page depends on its own .aspx file. Adding a
                // dependency means growing this array and adding its path here, before the array
                // is wrapped.
                dependencies = new string[1];
                dependencies[0] = "~/js/Tickets.js.aspx";
                // GetWrappedFileDependencies turns the array of virtual paths into the object that
                // AddWrappedFileDependencies in FrameworkInitialize accepts. The result lives in a
                // static field that every instance of the page shares.
                global::ASP.js_tickets_js_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is set only after the list has been stored, so a later construction
                // that sees true on this path finds the list already assigned.
                global::ASP.js_tickets_js_aspx.__initialized = true;
            }
            // HttpServerUtility.ScriptTimeout is counted in seconds and applies to the current
            // request. It is set here on every construction, so each request gets the same
            // allowance of 30,000,000 seconds.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        ///返回类型化的用户配置文件。
        ///</summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            // Casts the context's profile to DefaultProfile. The cast throws InvalidCastException
            // if the configured profile object is of a class that DefaultProfile does not cover,
            // and it yields null when the context has no profile.
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        ///返回类型化的页面应用程序对象。
        ///</summary>
        protected global::ASP.global_asax ApplicationInstance {
            // Casts the running application object to ASP.global_asax. The cast throws if the
            // application instance is of another type, so this property only works inside an
            // application whose instance has that class.
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        ///返回一个值，该值指示是否自动调用页。
        ///</summary>
        protected override bool SupportAutoEvents {
            // Returning false stops the Page base class from finding and wiring handler methods by
            // their names. As a result, only the render delegate registered in __BuildControlTree
            // produces output.
            get {
                return false;
            }
        }
        
        /// <summary>
        ///构建该类表示的控件树。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(global::ASP.js_tickets_js_aspx __ctrl) {
            // The content type and encoding are set on the page object before anything is written,
            // so the response goes out as a UTF-8 JavaScript resource. The translated texts
            // written later can then hold any character that UTF-8 can encode.
            __ctrl.ContentType = "text/javascript";
            __ctrl.ResponseEncoding = "utf-8";
            // The response is script text with no server form to post back. Turning off view state
            // and event validation keeps the page from tracking state that it never receives
            // again.
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // InitializeCulture runs here, before the render delegate is set and before any text
            // is written. Any culture it sets is therefore in place when __Render__control1
            // starts.
            this.InitializeCulture();
            // The page has no child controls. Registering this delegate makes rendering call
            // __Render__control1 with the page's writer, so that method alone decides every byte
            // of the script.
            __ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__Render__control1));
        }

        #pragma warning disable 169
        /// <summary>
        /// Both tracing methods are looked up once, when the type is first used, and kept in static
        /// fields. If the helper cannot be found they stay null, and every tracing call in
        /// __Render__control1 returns without doing anything.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = global::ASP.js_tickets_js_aspx.__PageInspector_LoadHelper("BeginRenderTracing");

        private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = global::ASP.js_tickets_js_aspx.__PageInspector_LoadHelper("EndRenderTracing");
        #pragma warning restore 169

        /// <summary>
        /// Looks up the helper type by the assembly-qualified name in the string. With throwOnError
        /// false, a missing assembly or type gives null instead of an exception, and ignoreCase
        /// false makes the name match exactly as written.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            global::System.Type helperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            // GetMethod searches the type's public methods for one with the given name and returns
            // null when there is none. The caller stores whatever comes back, null included.
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            // A null here leaves the static field null, which the two wrapper methods below test
            // before each call.
            return null;
        }

        /// <summary>
        /// Calls the static helper with a null target and passes the argument array unchanged. In
        /// __Render__control1 the array holds the writer, the page's path, two numbers and a flag.
        /// The flag is true around fixed text and false around server expressions and code.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.js_tickets_js_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.js_tickets_js_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Ends the section opened by the matching Begin call. __Render__control1 keeps these calls
        /// paired even across its if blocks: a Begin opened before an if is closed inside whichever
        /// branch runs, and a Begin opened inside a branch is closed after it.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.js_tickets_js_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.js_tickets_js_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Writes the whole script in order. Fixed JavaScript text alternates with values computed
        /// on the server, so the order of the Write calls is the order of the script. A chunk that
        /// ends inside a JavaScript string, such as one ending in a single quote, is finished by
        /// the value written next and by the chunk after that. Moving or dropping one Write
        /// therefore breaks the quoting of its neighbours. Each translated text lands inside a
        /// single-quoted JavaScript string, which is why every Tr.Do call names an encoding option.
        /// </summary>
        private void __Render__control1(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            // This local is assigned partway through the render from the otheragentstates request
            // parameter. Its value is then written into both changestates URLs of the
            // close-tickets branch.
            int otheragentstates;
            // Opens a section around the next server statement. The false at the end marks a code
            // section, while the sections around fixed text pass true.
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        166,
                        30,
                        false});
            // Response.Expires is counted in minutes. Here 60 * 24 * 7 gives 10,080 minutes, which
            // is seven days from the response.
            Response.Expires = 60 * 24 * 7;
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        226,
                        1577,
                        true});
            // The script opens with `if (0) {void '`. Everything written from here up to the `'};`
            // at the start of the next literal chunk falls inside that JavaScript string literal,
            // so both halves must change together for the script to keep parsing.
            __w.Write("if (0) {void '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        1803,
                        25,
                        false});
            // The value of GARTATRO.General.PathPrefix() is written without any encoding. Here and
            // at each later use it lands inside a single-quoted JavaScript string or a
            // double-quoted HTML attribute, so the script stays well-formed only while the value
            // holds no quote of that kind.
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        1828,
                        2050,
                        true});
            // Closes the string and block opened before the last prefix and immediately opens
            // another of the same shape. The next prefix therefore sits inside a string again.
            __w.Write("'};\r\nif (0) {void '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        3878,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        3903,
                        270,
                        true});
            // The Pick up handler is bound on document, so links in rows that checkedAdjusted puts
            // in later get it too without being bound again. It first swaps the link for a loading
            // image. hide() keeps the link in the cell, so the later calls on element.parent()
            // still reach that cell.
            __w.Write("'};\r\n// a row's Pick up (a.selfassign, drawn for an unassigned ticket): who is assigned now (checkticketagent) shows in the row and is asked\r\n// about; Ok, or no one assigned, assigns the ticket to the agent signed in (assignone), whom the row then shows\r\n$(document).on('click', 'a.selfassign', function (e) {\r\n    e.preventDefault();\r\n    var element = $(this);\r\n    element.parent().append('<center><img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        4173,
                        27,
                        false});
            // The image source is built from the path prefix followed by images/loading.gif. The
            // prefix is written in the middle of a double-quoted src attribute, which itself sits
            // inside a single-quoted JavaScript string.
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        4200,
                        91,
                        true});
            // The center element appended here is what the No answer later finds with
            // find('center') and removes.
            __w.Write("images/loading.gif\" height=\"24\" width=\"24\"/></center>');\r\n    element.hide();\r\n    $.post('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        4291,
                        25,
                        false});
            // The URL of the agent check starts with the same prefix followed by
            // helpdesk/HelpdeskActions.aspx.
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        4316,
                        248,
                        true});
            // Asks checkticketagent about the ticket in the link's data-id. The reply is parsed as
            // JSON and read as a table. AddedRows[0] is the current assignee's row, with the
            // display name at index 0. An empty AddedRows leaves msg as ''.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=checkticketagent&id=' + element.attr('data-id'), function (data) {\r\n        data = JSON.parse(data);\r\n        var msg = '';\r\n        if (data.AddedRows.length > 0) msg = data.AddedRows[0][0] + ' ' + htmlEncode('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        4564,
                        84,
                        false});
            // The translated text goes inside a single-quoted JavaScript string, which is why the
            // Javascript option is asked for. The browser then passes the string through the
            // script's htmlEncode before it joins the dialog message.
            __w.Write(GARTATRO.Tr.Do("is already assigned to this ticket", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        4648,
                        24,
                        true});
            // Joins the two translated sentences with a full stop and a space. Each sentence goes
            // through htmlEncode on its own, while the name from AddedRows is added to msg as
            // received.
            __w.Write("') + '. ' + htmlEncode('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        4672,
                        73,
                        false});
            // The second sentence is the question. The literal chunk after it adds the question
            // mark inside the string.
            __w.Write(GARTATRO.Tr.Do("Assign yourself instead", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        4745,
                        106,
                        true});
            // The confirmation callback receives a truthy value for Ok. CustomConfirmdialog is
            // called whether or not anyone is assigned, and it gets an empty msg in the second
            // case.
            __w.Write("?');\r\n        CustomConfirmdialog(msg, function(data) {\r\n            if (data) {\r\n                $.post('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        4851,
                        25,
                        false});
            // The prefix again starts the assignone URL, inside the Ok branch of the confirmation.
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        4876,
                        269,
                        true});
            // assignone receives only the ticket id in its query string; no agent is named in this
            // request. On success the whole cell, including the loading image and the hidden link,
            // is replaced by the Assigned to label and the translated me.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=assignone&id=' + element.attr('data-id'), function () {\r\n                    element.parent().html('<b>");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        5145,
                        61,
                        false});
            // This translated label sits between the b tags of the HTML string that replaces the
            // cell.
            __w.Write(GARTATRO.Tr.Do("Assigned to", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        5206,
                        12,
                        true});
            // The C# text `<\\/b>` writes `<\/b>` into the script. Inside a JavaScript string `\/`
            // reads as `/`, so the cell gets a plain </b> while the script text itself never holds
            // the sequence `</`.
            __w.Write("<\\/b> <span>");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        5218,
                        52,
                        false});
            // The translated me goes into the span, so the cell reads as assigned to the user who
            // clicked.
            __w.Write(GARTATRO.Tr.Do("me", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        5270,
                        470,
                        true});
            // On No, only the loading image is removed and the link stays hidden. The prepend that
            // follows runs right after CustomConfirmdialog is called, not after the answer, so the
            // current assignee's name shows in the cell while the question is still open.
            __w.Write("<\\/span>');\r\n                });\r\n            }\r\n            else element.parent().find('center').remove();\r\n        });\r\n        if (data.AddedRows.length > 0) {");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        5740,
                        32,
                        false});
            // Request['aa'] searches the query string, form, cookies and server variables in that
            // order. Only the exact string "1" picks the linked form. A missing parameter gives
            // null, which takes the else branch.
            if (Request["aa"] == "1") {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Tickets.js.aspx",
                            5772,
                            542,
                            true});
                // The link points at user.aspx, with username taken from AddedRows[0][2] and
                // userdomain from AddedRows[0][1], each passed through encodeURIComponent. The
                // display name at index 0 becomes the link text. Example: the row ['A B', 'dom',
                // 'ab'] gives user.aspx?username=ab&userdomain=dom with the text A B.
                __w.Write("\r\n                    element.parent().prepend('<a href=\"" + GARTATRO.General.PathPrefix() + "user.aspx?username=' + encodeURIComponent(data.AddedRows[0][2]) + '&userdomain=' + encodeURIComponent(data.AddedRows[0][1]) + '\">' + data.AddedRows[0][0] + '<\\/a>');\r\n                ");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Tickets.js.aspx",
                            6314,
                            30,
                            false});
            } else {
                // The else branch closes the section opened before the if, just as the if branch
                // does, so exactly one End follows that Begin.
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Tickets.js.aspx",
                            6344,
                            105,
                            true});
                // Without aa=1, the assignee's name is shown in bold and not linked.
                __w.Write("\r\n                    element.parent().prepend('<b>' + data.AddedRows[0][0] + '<\\/b>');\r\n                ");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Tickets.js.aspx",
                            6449,
                            7,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        6456,
                        791,
                        true});
            // Closes the if on AddedRows, the checkticketagent callback and the click handler, in
            // that order.
            __w.Write("}\r\n    });\r\n});\r\n");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        7247,
                        40,
                        false});
            // The agent parameter decides whether this section is written at all. It is compared
            // with the exact string "1", in the same way as aa above.
            if (Request["agent"] == "1")
            {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Tickets.js.aspx",
                            7287,
                            928,
                            true});
                __w.Write("");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Tickets.js.aspx",
                            8215,
                            6,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        8221,
                        4779,
                        true});
            // Starts the bulk action handler. ids holds the data-id of each ticked .checkticket,
            // and the same list goes out in three forms: strids joined with '|', idstr joined with
            // '-', and tmprow mapping each id to itself. Example: ticked ids 12 and 15 give teller
            // 2, strids '12|15', idstr '12-15' and tmprow {12: '12', 15: '15'}. Each branch sends
            // the form its endpoint reads.
            __w.Write("// the bulk actions on the ticked tickets (#ticketactions): each sends the tickets to its action (a dialog's form where it has one),\r\n// then the list is shown anew (checkedAdjusted)\r\nfunction ticketsdone(data) {\r\n    if (data && JSON.parse(data).Error) CustomAlert(JSON.parse(data).Emsg, 'Error', 'error');\r\n    else checkedAdjusted();\r\n}\r\nfunction ShowLoading() {\r\n    $('#ticketstable').css('opacity', 0.5);\r\n}\r\n// the dialogs' lists (types, priorities, teams; the agents and the subscriber type: the helpdesk master's script): the chosen row goes into the form's field\r\n$(document).on('click', '#ttype dd, #selectteam li', function () {\r\n    $(this).addClass('selectedteam').siblings().removeClass('selectedteam');\r\n    $(this).closest('form').find('#agentid, #typeid, #priority, #teamid').val($(this).attr('data-aid') || $(this).attr('data-tid'));\r\n});\r\n$(document).on('click', '#ticketactions a', function (e) {\r\n    e.preventDefault();\r\n    var ids = $('.checkticket:checked').map(function () { return $(this).attr('data-id'); }).get();\r\n    var teller = ids.length, strids = ids.join('|'), idstr = ids.join('-'), tmprow = {};\r\n    $.each(ids, function (i, id) { tmprow[id] = id; });\r\n    if (teller > 0) {\r\n        if ($(this).attr('id') == 'assigntickets') {\r\n            StandardDialog('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        13000,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        13025,
                        54,
                        true});
            // assigntickets opens through StandardDialog. The call receives the action URL, a
            // title made of translated Assign plus the count plus translated ticket(s),
            // ticketsdone, a second translated Assign and tmprow, in that order.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=assigntickets', '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        13079,
                        56,
                        false});
            // This translated word starts the dialog title. The chunk after it closes the string
            // around the browser's teller.
            __w.Write(GARTATRO.Tr.Do("Assign", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        13135,
                        16,
                        true});
            // The browser concatenates teller into the title. With three ticked boxes the title
            // reads Assign 3 ticket(s), using the translated words.
            __w.Write(" ' + teller + ' ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        13151,
                        59,
                        false});
            // The plural text is written inside the title string, just before the string is closed
            // and ticketsdone is passed.
            __w.Write(GARTATRO.Tr.Do("ticket(s)", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        13210,
                        605,
                        true});
            // ticketsdone is passed by name, so the dialog's result reaches the same error check
            // and list refresh that the direct posts use.
            __w.Write("', ticketsdone, '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        13815,
                        56,
                        false});
            // The second translated Assign is the argument just before tmprow.
            __w.Write(GARTATRO.Tr.Do("Assign", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        13871,
                        136,
                        true});
            // Merging needs between 2 and 100 ticked tickets. A teller of 1 shows the one-ticket
            // alert, a teller of 101 or more shows the 100-or-less alert, and only 2 to 100 open
            // the merge dialog. Example: 101 ticked boxes stop at the second alert and send no
            // request.
            __w.Write("', tmprow);\r\n            }\r\n            else if ($(this).attr('id') == 'mergetickets') {\r\n                if (teller == 1) CustomAlert('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        14007,
                        74,
                        false});
            // The alert text sits in a single-quoted JavaScript string, followed by the full stop
            // in the next chunk.
            __w.Write(GARTATRO.Tr.Do("Only one ticket selected", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        14081,
                        5,
                        true});
            // Closes the message string with a full stop and opens the alert title string.
            __w.Write(".', '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        14086,
                        55,
                        false});
            __w.Write(GARTATRO.Tr.Do("Alert", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        14141,
                        65,
                        true});
            // The > 100 test comes after the == 1 test, so any teller from 2 to 100 reaches the
            // merge dialog in the else.
            __w.Write("', 'alert');\r\n                else if(teller > 100) CustomAlert('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        14206,
                        103,
                        false});
            // UCaseFirst receives Tr.Do's result, so it works on the text after the Javascript
            // option has been applied.
            __w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Please select 100 tickets or less", GARTATRO.Tr.TranslationEncoding.Javascript)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        14309,
                        5,
                        true});
            __w.Write(".', '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        14314,
                        55,
                        false});
            __w.Write(GARTATRO.Tr.Do("Alert", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        14369,
                        314,
                        true});
            // The else branch holds the only merge request, reached by a teller from 2 to 100.
            __w.Write("', 'alert');\r\n                else {\r\n                    StandardDialog('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        14683,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        14708,
                        67,
                        true});
            // Merge goes to HelpdeskActions2 with the ids in the query string as idstr. Example:
            // ids 12, 15 and 20 give ids=12-15-20 appended to the dialog's URL.
            __w.Write("helpdesk/HelpdeskActions2.aspx?action=mergetickets&ids=' + idstr, '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        14775,
                        55,
                        false});
            __w.Write(GARTATRO.Tr.Do("Merge", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        14830,
                        16,
                        true});
            __w.Write(" ' + teller + ' ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        14846,
                        57,
                        false});
            // The title reads Merge, the count and tickets, with no singular form, because a
            // teller of 1 never reaches this point.
            __w.Write(GARTATRO.Tr.Do("tickets", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        14903,
                        1081,
                        true});
            // As with assign, ticketsdone receives the dialog's result.
            __w.Write("', ticketsdone, '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        15984,
                        55,
                        false});
            __w.Write(GARTATRO.Tr.Do("Merge", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        16039,
                        123,
                        true});
            // Items for closing and changing state are matched by the closeticketsli class, not by
            // an id. The state to set comes from the clicked item's data-id.
            __w.Write("', tmprow);\r\n                }\r\n            }\r\n            else if ($(this).hasClass('closeticketsli')) {\r\n                ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        16162,
                        62,
                        false});
            // This line runs on the server on every render, whatever the user later clicks.
            // int.Parse throws ArgumentNullException when otheragentstates is missing and
            // FormatException when it is not an integer, and either one ends the response with an
            // error. Example: otheragentstates=1 stores 1.
            otheragentstates = int.Parse(Request["otheragentstates"]);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        16224,
                        206,
                        true});
            // The state is compared with 1 using JavaScript's loose equality, so the attribute
            // string '1' matches. Only state 1 runs the required-fields check; every other state
            // posts changestates straight away.
            __w.Write("\r\n                var state = $(this).attr('data-id');\r\n                if(state == 1){\r\n                        var openRequiredFields;\r\n                        $.ajax({\r\n                            url: \"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        16430,
                        25,
                        false});
            // The required-fields check goes to HelpdeskActions.aspx under the same prefix. This
            // URL sits in a double-quoted string, unlike most of the others.
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        16455,
                        629,
                        true});
            // async: false makes the browser wait for openrequiredfields before the next
            // statement, so openRequiredFields is already set when it is tested. Only a reply that
            // is exactly the text True counts as true. Any other reply, or a failed request that
            // leaves the variable undefined, goes on to change the states.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=openrequiredfields\", type: \"POST\", data: { ticketids: JSON.stringify(tmprow) }, async: false,\r\n                            success: function (data) { openRequiredFields = data == \"True\"; } });\r\n                        if (openRequiredFields) {\r\n                                    CustomAlert(\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        17084,
                        113,
                        false});
            // The blocking message is written into a double-quoted string, because this
            // CustomAlert call opens with a double quote.
            __w.Write(GARTATRO.Tr.Do("These tickets have required fields which must be filled in first", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        17197,
                        105,
                        true});
            // Reached only when no ticket needs its required fields first. The post carries tmprow
            // as JSON under Change, together with the state, and ticketsdone then shows an error
            // or refreshes the list.
            __w.Write(".\", \"Info\",\"Info\");\r\n                                }else{\r\n                                    $.post('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        17302,
                        25,
                        false});
            // The prefix begins the changestates URL on HelpdeskActions2.aspx.
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        17327,
                        59,
                        true});
            // onlyown takes the server-side value of otheragentstates, so the flag is fixed when
            // the script is rendered, not when the user clicks.
            __w.Write("helpdesk/HelpdeskActions2.aspx?action=changestates&onlyown=");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        17386,
                        17,
                        false});
            // HtmlEncode(object) turns the parsed integer into its text, so onlyown gets plain
            // digits. Example: otheragentstates=0 writes onlyown=0.
            __w.Write(global::System.Web.HttpUtility.HtmlEncode(otheragentstates));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        17403,
                        1948,
                        true});
            // Change is tmprow as a JSON string. Example: ids 12 and 15 give
            // Change={"12":"12","15":"15"} together with the chosen state.
            __w.Write("', { Change: JSON.stringify(tmprow), state: state }, ticketsdone);\r\n                        }\r\n                }\r\n                else $.post('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        19351,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        19376,
                        59,
                        true});
            // This is the branch for states other than 1, which posts the same request without the
            // required-fields check.
            __w.Write("helpdesk/HelpdeskActions2.aspx?action=changestates&onlyown=");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        19435,
                        17,
                        false});
            // The same integer is written here, so both changestates URLs carry one onlyown value.
            __w.Write(global::System.Web.HttpUtility.HtmlEncode(otheragentstates));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        19452,
                        1607,
                        true});
            // changetypes uses its own callback instead of ticketsdone. On an Error reply it shows
            // Emsg; otherwise it navigates to Tickets.aspx on the selected tab's fid.
            __w.Write("', { Change: JSON.stringify(tmprow), state: state }, ticketsdone);\r\n            }\r\n            else if ($(this).attr('id') == 'changetypes') {\r\n                StandardDialog('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        21059,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        21084,
                        52,
                        true});
            __w.Write("helpdesk/HelpdeskActions.aspx?action=changetypes', '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        21136,
                        75,
                        false});
            // The dialog title starts with the capitalised translation of Alter, followed by the
            // count and tickets type.
            __w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Alter", GARTATRO.Tr.TranslationEncoding.Javascript)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        21211,
                        16,
                        true});
            __w.Write(" ' + teller + ' ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        21227,
                        62,
                        false});
            __w.Write(GARTATRO.Tr.Do("tickets type", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        21289,
                        608,
                        true});
            // An empty reply is falsy and skips JSON.parse, so it counts as success and leads to
            // the page load. A reply that holds Error is parsed twice, once for the test and once
            // for the message.
            __w.Write("', function (data) {\r\n                    if (data && JSON.parse(data).Error) CustomAlert(JSON.parse(data).Emsg, 'Error', 'error');\r\n                    else location.href = '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        21897,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        21922,
                        1775,
                        true});
            // fid comes from the data-fid of the parent of the .selectedtab element, which is the
            // same lookup savetab and checkedAdjusted use.
            __w.Write("helpdesk/Tickets.aspx?fid=' + $('.selectedtab').parent().attr('data-fid');\r\n                }, '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        23697,
                        75,
                        false});
            __w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Alter", GARTATRO.Tr.TranslationEncoding.Javascript)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        23772,
                        126,
                        true});
            // changepriorities returns to ticketsdone, like most of the dialogs here.
            __w.Write("', tmprow);\r\n            }\r\n            else if ($(this).attr('id') == 'changepriorities') {\r\n                StandardDialog('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        23898,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        23923,
                        57,
                        true});
            __w.Write("helpdesk/HelpdeskActions.aspx?action=changepriorities', '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        23980,
                        75,
                        false});
            __w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Alter", GARTATRO.Tr.TranslationEncoding.Javascript)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        24055,
                        16,
                        true});
            __w.Write(" ' + teller + ' ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        24071,
                        68,
                        false});
            // The translated tickets priorities follows the count in the title.
            __w.Write(GARTATRO.Tr.Do("tickets priorities", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        24139,
                        1169,
                        true});
            __w.Write("', ticketsdone, '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        25308,
                        75,
                        false});
            __w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Alter", GARTATRO.Tr.TranslationEncoding.Javascript)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        25383,
                        461,
                        true});
            // Export navigates the window instead of posting. ids is an array, and concatenating
            // it to a string joins its values with commas. Example: ids 12 and 15 give
            // tickets=12,15.
            __w.Write("', tmprow);\r\n            }\r\n            else if ($(this).attr('id') == 'exporttickets') {\r\n                window.location = '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        25844,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        25869,
                        209,
                        true});
            // Changing teams takes two requests. maychangeteam checks the tickets in strids first,
            // and only a reply without Error opens the changeteams dialog.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=exporttickets&tickets=' + ids;\r\n            }\r\n            else if ($(this).attr('id') == 'changeteams') {\r\n                var element = $(this);\r\n                $.post('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        26078,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        26103,
                        333,
                        true});
            // An empty reply from maychangeteam is falsy, so it counts as allowed and opens the
            // dialog.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=maychangeteam', { ids: strids }, function (data) {\r\n                    if (data && JSON.parse(data).Error) CustomAlert(JSON.parse(data).Emsg, 'Error', 'error');\r\n                    else {\r\n                        StandardDialog('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        26436,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        26461,
                        52,
                        true});
            __w.Write("helpdesk/HelpdeskActions.aspx?action=changeteams', '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        26513,
                        61,
                        false});
            // The title is the translated Change team with no count, unlike the other dialogs.
            __w.Write(GARTATRO.Tr.Do("Change team", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        26574,
                        374,
                        true});
            __w.Write("', ticketsdone, '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        26948,
                        52,
                        false});
            // The translated Ok is the argument just before tmprow.
            __w.Write(GARTATRO.Tr.Do("Ok", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        27000,
                        171,
                        true});
            // Ignoring tickets asks first. The message is built from translated pieces, each
            // passed through htmlEncode, with the count between them.
            __w.Write("', tmprow);\r\n                    }\r\n                });\r\n            }\r\n            else if ($(this).attr('id') == 'spamtickets') {\r\n                var msg = htmlEncode('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        27171,
                        75,
                        false});
            __w.Write(GARTATRO.Tr.Do("You are about to ignore ", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        27246,
                        56,
                        true});
            // strids.split('|').length equals teller here, because strids was joined from the same
            // ids. Example: '12|15' gives 2.
            __w.Write("') + ' ' + strids.split('|').length + ' ' + htmlEncode('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        27302,
                        60,
                        false});
            __w.Write(GARTATRO.Tr.Do("ticket(s)", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        27362,
                        24,
                        true});
            __w.Write("') + '. ' + htmlEncode('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        27386,
                        31,
                        false});
            // This piece asks Tr.Do for the Html option while its neighbours ask for Javascript.
            // It is still written inside a single-quoted JavaScript string and passed to
            // htmlEncode.
            __w.Write(GARTATRO.Tr.Do("Is this correct", GARTATRO.Tr.TranslationEncoding.Html));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        27417,
                        130,
                        true});
            __w.Write("?');\r\n                CustomConfirmdialog(msg, function(data) {\r\n                    if (data) {\r\n                        $.post('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        27547,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        27572,
                        740,
                        true});
            // spamtickets receives strids under ids, and only after Ok. The next branch,
            // unassigntickets, posts to unassignall without asking.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=spamtickets', { ids: strids }, ticketsdone);\r\n                    }\r\n                });\r\n            }\r\n            else if ($(this).attr('id') == 'unassigntickets') {\r\n                $.post('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        28312,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        28337,
                        695,
                        true});
            // subscribeagents items carry a type in data-type. Type 1, type 2 and any other
            // positive value give three different titles. A type of 0 or less, or a missing
            // attribute, does nothing, since undefined > 0 is false.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=unassignall', { ticks: strids }, ticketsdone);\r\n            }\r\n            else if ($(this).hasClass('subscribeagents')) {\r\n                if ($(this).attr('data-type') > 0) {\r\n                    var title;\r\n                    if ($(this).attr('data-type') == '1') title = '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        29032,
                        65,
                        false});
            // The title for type 1 is the translated Secondary agent.
            __w.Write(GARTATRO.Tr.Do("Secondary agent", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        29097,
                        76,
                        true});
            __w.Write("';\r\n                    else if ($(this).attr('data-type') == '2') title = '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        29173,
                        75,
                        false});
            // The title for type 2 is the translated Limited to internal notes.
            __w.Write(GARTATRO.Tr.Do("Limited to internal notes", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        29248,
                        38,
                        true});
            __w.Write("';\r\n                    else title = '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        29286,
                        71,
                        false});
            // Every other positive type, such as 3, gets the translated Can only view tickets.
            __w.Write(GARTATRO.Tr.Do("Can only view tickets", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        29357,
                        40,
                        true});
            __w.Write("';\r\n                    StandardDialog('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        29397,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        29422,
                        103,
                        true});
            // The dialog URL carries id=0 and the type. The tickets travel in tmprow.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=addmultiplesubscription&id=0&type=' + $(this).attr('data-type'), '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        29525,
                        76,
                        false});
            __w.Write(GARTATRO.Tr.Do("Subscribe agent to tickets", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        29601,
                        459,
                        true});
            // The dialog title joins the translated Subscribe agent to tickets, a colon and the
            // title chosen above.
            __w.Write(": ' + title, ticketsdone, '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        30060,
                        52,
                        false});
            __w.Write(GARTATRO.Tr.Do("Ok", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        30112,
                        254,
                        true});
            // followupedit items hold a length. The value '-2' opens the custom follow-up dialog
            // with tmprow; any other value is posted straight to addmultifollowup.
            __w.Write("', tmprow);\r\n                }\r\n            }\r\n            else if ($(this).hasClass('followupedit'))\r\n            {\r\n                var element = $(this);\r\n                if ($(this).attr('data-length') == '-2') {\r\n                    StandardDialog('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        30366,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        30391,
                        63,
                        true});
            __w.Write("helpdesk/HelpdeskActions.aspx?action=addmulticustomfollowup', '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        30454,
                        70,
                        false});
            // The custom follow-up dialog is titled with the translated Add custom follow up.
            __w.Write(GARTATRO.Tr.Do("Add custom follow up", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        30524,
                        1037,
                        true});
            __w.Write("', ticketsdone, '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        31561,
                        52,
                        false});
            __w.Write(GARTATRO.Tr.Do("Ok", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        31613,
                        84,
                        true});
            // Every length except '-2' takes this branch and sends no dialog.
            __w.Write("', tmprow);\r\n                }\r\n                else {\r\n                    $.post('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        31697,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        31722,
                        1338,
                        true});
            // addmultifollowup receives strids as ticks and the item's length as given.
            // opentickets follows, and it counts the ticked boxes again for its question.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=addmultifollowup', { ticks: strids, length: element.attr('data-length') }, ticketsdone);\r\n                }\r\n            }\r\n            else if ($(this).attr('id') == 'opentickets') {\r\n                var conf = htmlEncode('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        33060,
                        79,
                        false});
            __w.Write(GARTATRO.Tr.Do("Are you sure you want to open", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        33139,
                        54,
                        true});
            // The count comes from $('.checkticket:checked').length, which equals teller, and it
            // sits between two htmlEncoded pieces.
            __w.Write(" ') + $(\".checkticket:checked\").length + htmlEncode(' ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        33193,
                        62,
                        false});
            __w.Write(GARTATRO.Tr.Do("tabs at once", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        33255,
                        212,
                        true});
            // After Ok, window.open is called once per ticked box, with that box's data-id as tid,
            // in the order jQuery returns the boxes.
            __w.Write("?');\r\n                CustomConfirmdialog(conf, function(data) {\r\n                    if (data) {\r\n                        $(\".checkticket:checked\").each(function(key) {\r\n                            window.open('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        33467,
                        27,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        33494,
                        278,
                        true});
            // Each opened address is Ticket.aspx under the helpdesk path. subscribeself then posts
            // strids as ticks with no dialog.
            __w.Write("helpdesk/Ticket.aspx?tid=' + $(this).attr('data-id'));\r\n                        });\r\n                    }\r\n                });\r\n            }\r\n            else if ($(this).attr('id') == 'subscribeself') {\r\n                $.post('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        33772,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        33797,
                        651,
                        true});
            // assigntome reuses the assigntickets action, with me=1 added to its URL.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=subscribeself', { ticks: strids }, ticketsdone);\r\n            }\r\n            else if ($(this).attr('id') == 'assigntome') {\r\n                StandardDialog('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        34448,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        34473,
                        59,
                        true});
            // The only difference from the assigntickets branch is me=1 in the query string.
            // tmprow and ticketsdone are passed the same way.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=assigntickets&me=1', '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        34532,
                        56,
                        false});
            __w.Write(GARTATRO.Tr.Do("Assign", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        34588,
                        16,
                        true});
            __w.Write(" ' + teller + ' ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        34604,
                        25,
                        false});
            // The plural text asks for the Html option while the rest of this title asks for
            // Javascript.
            __w.Write(GARTATRO.Tr.Do("ticket(s)", GARTATRO.Tr.TranslationEncoding.Html));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        34629,
                        1,
                        true});
            __w.Write(" ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        34630,
                        55,
                        false});
            // The title ends in the translated to me, after the count and ticket(s).
            __w.Write(GARTATRO.Tr.Do("to me", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        34685,
                        605,
                        true});
            __w.Write("', ticketsdone, '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        35290,
                        56,
                        false});
            __w.Write(GARTATRO.Tr.Do("Assign", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        35346,
                        125,
                        true});
            // The item with id increaseslatime opens the changesla action.
            __w.Write("', tmprow);\r\n            }\r\n            else if ($(this).attr('id') == 'increaseslatime') {\r\n                StandardDialog('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        35471,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        35496,
                        50,
                        true});
            __w.Write("helpdesk/HelpdeskActions.aspx?action=changesla', '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        35546,
                        59,
                        false});
            __w.Write(GARTATRO.Tr.Do("Alter SLA", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        35605,
                        306,
                        true});
            __w.Write("', ticketsdone, '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        35911,
                        75,
                        false});
            __w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Alter", GARTATRO.Tr.TranslationEncoding.Javascript)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        35986,
                        122,
                        true});
            // The item with id addcustomsla opens the customsla action, and ticketsdone receives
            // the result.
            __w.Write("', tmprow);\r\n            }\r\n            else if ($(this).attr('id') == 'addcustomsla') {\r\n                StandardDialog('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        36108,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        36133,
                        50,
                        true});
            __w.Write("helpdesk/HelpdeskActions.aspx?action=customsla', '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        36183,
                        60,
                        false});
            __w.Write(GARTATRO.Tr.Do("Custom SLA", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        36243,
                        257,
                        true});
            __w.Write("', ticketsdone, '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        36500,
                        52,
                        false});
            __w.Write(GARTATRO.Tr.Do("Ok", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        36552,
                        135,
                        true});
            // removesla asks first, then posts strids as ticks.
            __w.Write("', tmprow);\r\n            }\r\n            else if ($(this).attr('id') == 'removesla') {\r\n                CustomConfirmdialog(htmlEncode('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        36687,
                        108,
                        false});
            __w.Write(GARTATRO.Tr.Do("Are you sure you want to remove the SLA from these tickets", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        36795,
                        88,
                        true});
            __w.Write("?'), function(data) {\r\n                    if (data) {\r\n                        $.post('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        36883,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        36908,
                        559,
                        true});
            // $(document).one('ajaxStop') registers a handler that jQuery runs once, the next time
            // no ajax request is pending, and then removes. Because it is registered before
            // StandardDialog, it runs after the dialog's own requests have finished, when
            // #addassetfrm #selectagent can exist for pickList.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=removesla', { ticks: strids }, ticketsdone);\r\n                    }\r\n                });\r\n            }\r\n            else if ($(this).attr('id') == 'addasset') {\r\n                $(document).one('ajaxStop', function () { pickList($('#addassetfrm #selectagent'), 1); });\r\n                StandardDialog('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        37467,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        37492,
                        56,
                        true});
            // tid=-1 stands in the place of a single ticket's id. The tickets travel as tmprow.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=addasset&tid=-1', '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        37548,
                        59,
                        false});
            __w.Write(GARTATRO.Tr.Do("Add asset", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        37607,
                        257,
                        true});
            __w.Write("', ticketsdone, '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        37864,
                        73,
                        false});
            // The button label is the capitalised translation of Add.
            __w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Add", GARTATRO.Tr.TranslationEncoding.Javascript)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        37937,
                        217,
                        true});
            // Turning personal off asks with an empty message. Turning it on shows the warning
            // followed by a question mark.
            __w.Write("', tmprow);\r\n            }\r\n            else if ($(this).attr('id') == 'setpersonalon' || $(this).attr('id') == 'setpersonaloff') {\r\n                var msg = $(this).attr('id') == 'setpersonaloff' ? '' : htmlEncode('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        38154,
                        139,
                        false});
            // The warning text is written inside htmlEncode's single-quoted argument.
            __w.Write(GARTATRO.Tr.Do("Users will be able to see agent's names in E-mails. Are you sure you want to change this", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        38293,
                        175,
                        true});
            __w.Write("') + '?';\r\n                var element = $(this);\r\n                CustomConfirmdialog(msg, function(data) {\r\n                    if (data) {\r\n                        $.post('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        38468,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        38493,
                        729,
                        true});
            // The type sent is 1 for setpersonalon and 0 for setpersonaloff. element keeps the
            // clicked item so the callback can still read its id after the dialog.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=setpersonal', { ids: strids, type: element.attr('id') == 'setpersonalon' ? 1 : 0 }, ticketsdone);\r\n                    }\r\n                });\r\n            }\r\n            else if (0) {\r\n                void '<img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        39222,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        39247,
                        76,
                        true});
            __w.Write("images/imessage-16.png\" align=\"absbottom\"/>&nbsp;<b style=\"color: #aa0000;\">");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        39323,
                        58,
                        false});
            __w.Write(GARTATRO.Tr.Do("personal", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        39381,
                        909,
                        true});
            // deletetickets puts the question and the irreversible note into one message. Each
            // piece goes through htmlEncode, with '? ' between them.
            __w.Write("</b>';\r\n            }\r\n            else if ($(this).attr('id') == 'deletetickets') {\r\n                CustomConfirmdialog(htmlEncode('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        40290,
                        95,
                        false});
            __w.Write(GARTATRO.Tr.Do("Are you sure you want to delete these tickets", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        40385,
                        24,
                        true});
            __w.Write("') + '? ' + htmlEncode('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        40409,
                        77,
                        false});
            __w.Write(GARTATRO.Tr.Do("This action is irreversible", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        40486,
                        175,
                        true});
            // After Ok, ShowLoading dims #ticketstable to opacity 0.5 before the post, and the
            // global deletingtickets is set to 1. ticketsdone then shows the error or fetches the
            // list again.
            __w.Write("!'), function (data) {\r\n                    if (data) {\r\n                        ShowLoading();\r\n                        deletingtickets = 1;\r\n                        $.post('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        40661,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        40686,
                        897,
                        true});
            // removesubscriptions asks first and then posts strids as ids.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=deletetickets', { ids: strids }, ticketsdone);\r\n                    }\r\n                });\r\n            }\r\n            else if ($(this).attr('id') == 'removesubscriptions') {\r\n                CustomConfirmdialog(htmlEncode('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        41583,
                        123,
                        false});
            __w.Write(GARTATRO.Tr.Do("Are you sure you want to remove all your subscriptions from these tickets", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        41706,
                        89,
                        true});
            __w.Write("?'), function (data) {\r\n                    if (data) {\r\n                        $.post('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        41795,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        41820,
                        451,
                        true});
            // This is the else of if (teller > 0). With no box ticked, any action shows the No
            // tickets selected alert and sends nothing.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=removesubscriptions', { ids: strids }, ticketsdone);\r\n                    }\r\n                });\r\n            }\r\n        }\r\n        else CustomAlert(htmlEncode('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        42271,
                        69,
                        false});
            __w.Write(GARTATRO.Tr.Do("No tickets selected", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        42340,
                        6,
                        true});
            __w.Write(".'), '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        42346,
                        55,
                        false});
            __w.Write(GARTATRO.Tr.Do("Alert", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        42401,
                        154,
                        true});
            // checkedAdjusted highlights the ticked rows for 500 milliseconds through jQuery UI's
            // effect, reaching each row three parents up from its box. It then fetches
            // Tickets.aspx for the selected tab.
            __w.Write("', 'alert');\r\n});\r\n        \r\nfunction checkedAdjusted() {\r\n    $('.checkticket:checked').parent().parent().parent().effect('highlight', 500);\r\n    $.get('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        42555,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        42580,
                        2849,
                        true});
            // The fetched page is parsed and only its #ticketslist is copied in. If the page has
            // none, the outerHTML of its #ticketserror is used instead, and listShown runs on the
            // new content. A failed request puts an empty #ticketserror into the list and calls
            // listFailed to fill in the message.
            __w.Write("helpdesk/Tickets.aspx?fid=' + $('.selectedtab').parent().attr('data-fid'), function (data) {\r\n        var page = $($.parseHTML(data));\r\n        $('#ticketslist').html(page.find('#ticketslist').html() || page.find('#ticketserror').prop('outerHTML'));\r\n        listShown();\r\n    }).fail(function () {\r\n        $('#ticketslist').html('<div id=\"ticketserror\" class=\"error\"></div>');\r\n        listFailed();\r\n    });\r\n}\r\n\r\n// the sort: a column's header sorts the tab's list by it, or again the other way (#sortorder); the pages (.ticketspage); the tab keeps\r\n// its sort, order and page (the list's page keeps them on the tab, whose filter, and a saved filter's name, stay as they are)\r\nfunction savetab(changes) {\r\n    $.get('");
            // These two writes go out without tracing sections around them, continuing straight
            // from the previous chunk.
            __w.Write(GARTATRO.General.PathPrefix());
            // savetab sends its changes as query parameters of a GET to the tab's Tickets.aspx and
            // reloads the page when that request answers. Clicking the current sort column flips
            // the order through #sortorder; another column sorts ascending from page 1. The
            // current sort is read from the JSON in #filterlinks' data-filter.
            __w.Write("helpdesk/Tickets.aspx?fid=' + $('.selectedtab').parent().attr('data-fid'), changes, function () { location.reload(); });\r\n}\r\n$(document).on('click', '.ticketspage', function (e) {\r\n    e.preventDefault();\r\n    savetab({ page: $(this).attr('data-page') });\r\n});\r\n$(document).on('click', '#ticketstable th[data-sort]', function () {\r\n    if ($(this).attr('data-sort') == JSON.parse($('#filterlinks').attr('data-filter')).sort) $('#sortorder').click();\r\n    else savetab({ sort: $(this).attr('data-sort'), order: 'ASC', page: 1 });\r\n});\r\n$(document).on('click', '#sortorder', function (e) {\r\n    e.preventDefault();\r\n    if ($(this).attr('data-sortorder') == 'asc') {\r\n        $(this).attr('data-sortorder', 'desc');\r\n        $(this).html('<img alt=\"\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        45429,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        45454,
                        72,
                        true});
            // The icon and title change to show the new order: asc becomes desc with sort_decrease
            // and Sort Z to A, and any other value becomes asc.
            __w.Write("images/sort_decrease.png\" width=\"16\" height=\"16\"/>&nbsp;' + htmlEncode('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        45526,
                        61,
                        false});
            // The translated label is passed through htmlEncode after the image tag.
            __w.Write(GARTATRO.Tr.Do("Sort Z to A", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        45587,
                        130,
                        true});
            __w.Write("'));\r\n    }\r\n    else {\r\n        $(this).attr('data-sortorder', 'asc');\r\n        $(this).html('<img alt=\"\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        45717,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        45742,
                        67,
                        true});
            __w.Write("images/sort_incr.png\"width=\"16\" height=\"16\"/>&nbsp;' + htmlEncode('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        45809,
                        61,
                        false});
            __w.Write(GARTATRO.Tr.Do("Sort A to Z", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        45870,
                        492,
                        true});
            // The order is sent in upper case, as ASC or DESC, always together with page 1.
            __w.Write("'));\r\n    }\r\n    savetab({ order: $(this).attr('data-sortorder').toUpperCase(), page: 1 });\r\n});\r\n$(document).on('mouseenter', '#ticketstable th[data-sort]', function () {\r\n    $(this).css('cursor', 'pointer').attr('title', '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        46362,
                        54,
                        false});
            // Hovering over a sortable header sets the pointer cursor and the translated Sort as
            // its title.
            __w.Write(GARTATRO.Tr.Do("Sort", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        46416,
                        373,
                        true});
            // The red and grey flag handlers are chosen by data-flagged at the moment of the
            // click. Each one flips the attribute first, so the next click on the same flag runs
            // the other handler.
            __w.Write("');\r\n});\r\n// a row's flag (BuildTicketRow's .ticketflag beside its box, for an agent): a red one (flagged) takes the follow up off (addfollowup,\r\n// length -3: None), a grey one flags the ticket for today (0); the list is fetched anew\r\n$(document).on('click', '.ticketflag[data-flagged=\"1\"]', function () {\r\n    $(this).attr('data-flagged', '0').attr('src', '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        46789,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        46814,
                        38,
                        true});
            // The icon changes before the post is answered. A failed request leaves the grey icon
            // in place until ticketsdone refreshes the list.
            __w.Write("images/greyflag10.png');\r\n    $.post('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        46852,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        46877,
                        475,
                        true});
            // Length -3 goes to addfollowup for the single ticket in data-id, and ticketsdone
            // refreshes the list.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=addfollowup', { id: $(this).attr('data-id'), length: -3 }, ticketsdone);\r\n});\r\n$(document).on('click', '.ticketflag[data-flagged=\"0\"]', function () {\r\n    $(this).attr('data-flagged', '1').attr('src', '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        47352,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        47377,
                        37,
                        true});
            // The icon turns red before the request, just as the grey icon does in the other
            // handler.
            __w.Write("images/redflag10.png');\r\n    $.post('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        47414,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        47439,
                        780,
                        true});
            // Length 0 is posted for the ticket in data-id. The hover box is rebuilt on each
            // mouseenter, after any old one is removed, and placed 12 pixels right of and below
            // the pointer. Example: pageX 300 and pageY 200 put it at left 312 and top 212.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=addfollowup', { id: $(this).attr('data-id'), length: 0 }, ticketsdone);\r\n});\r\n// a row's hover: the note that Helpdesk setup's \"Show on ticket hover\" names (HelpdeskActions.aspx?action=getdescription: the\r\n// description, or the last public or internal note that the user may read), asked once and kept in the row's data-descr; it stands\r\n// beside the mouse until the mouse leaves the row\r\n$(document).on('mouseenter', '#ticketstable tr[data-id]', function (e) {\r\n    var row = $(this), hover = $('<div id=\"tickethover\"/>').css({ position: 'absolute', left: e.pageX + 12, top: e.pageY + 12, maxWidth: 500,\r\n        padding: 6, background: '#fff', border: '1px solid #aaa', zIndex: 1000 }).hide();\r\n    $('#tickethover').remove();\r\n    $('body').append(hover);\r\n    if (row.attr('data-descr') != '') hover.html(row.attr('data-descr')).show();\r\n    else if (!row.data('asked')) {\r\n        row.data('asked', 1);\r\n        $.post('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        48219,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        48244,
                        3086,
                        true});
            // Each row asks getdescription once. row.data('asked') is set before the post, so
            // leaving and entering again while the request is out sends no second request. An
            // Error reply or an empty text leaves data-descr empty and shows nothing. The
            // mousemove handler keeps the box 12 pixels from the pointer.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=getdescription', { tid: row.attr('data-id') }, function (data) {\r\n            data = JSON.parse(data);\r\n            if (data.Error || data.AddedRows[0][0] == '') return;\r\n            row.attr('data-descr', data.AddedRows[0][0]);\r\n            hover.html(data.AddedRows[0][0]).show(); // out of the page where the mouse left the row meanwhile\r\n        });\r\n    }\r\n}).on('mousemove', '#ticketstable tr[data-id]', function (e) {\r\n    $('#tickethover').css({ left: e.pageX + 12, top: e.pageY + 12 });\r\n}).on('mouseleave', '#ticketstable tr[data-id]', function () {\r\n    $('#tickethover').remove();\r\n});\r\nif (0) {void '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        51330,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        51355,
                        1064,
                        true});
            // Closes the string opened by the previous chunk around the prefix and opens the next
            // one. The pairs must stay balanced for the rest of the script to parse.
            __w.Write("'};\r\nif (0) {void '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        52419,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        52444,
                        1173,
                        true});
            __w.Write("'};\r\nif (0) {void '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        53617,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        53642,
                        3120,
                        true});
            __w.Write("'};\r\nif (0) {void '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        56762,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        56787,
                        1068,
                        true});
            __w.Write("'};\r\nif (0) {void '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        57855,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        57880,
                        3009,
                        true});
            // A box inside a ul is judged within that list; otherwise it is judged within its
            // table. The .filterselectall found before the list's parent is the control that gets
            // updated.
            __w.Write("'};\r\n// select all: a ticked or unticked box sets its list's Select all / Unselect all\r\n$(document).on('change', '.checkticket', function () {\r\n    if ($(this).closest('ul').length > 0) {\r\n        if ($(this).closest('ul').find('input:checked').length == 0) {\r\n            $(this).closest('ul').parent().prev().find('.filterselectall').html('<img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        60889,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        60914,
                        59,
                        true});
            // With no box ticked, the control shows tick.png, the translated Select all and
            // data-sel '0'.
            __w.Write("images/tick.png\" width=\"14\" height=\"14\"/>').attr('title', '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        60973,
                        60,
                        false});
            __w.Write(GARTATRO.Tr.Do("Select all", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        61033,
                        219,
                        true});
            // With no box left unticked, the control shows tick_red.png, Unselect all and data-sel
            // '1'. A mix of ticked and unticked boxes matches neither test and leaves the control
            // as it was.
            __w.Write("').attr('data-sel', '0');\r\n        }\r\n        else if ($(this).closest('ul').find('input:not(:checked)').length == 0) {\r\n            $(this).closest('ul').parent().prev().find('.filterselectall').html('<img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        61252,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        61277,
                        63,
                        true});
            __w.Write("images/tick_red.png\" width=\"14\" height=\"14\"/>').attr('title', '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        61340,
                        62,
                        false});
            __w.Write(GARTATRO.Tr.Do("Unselect all", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        61402,
                        228,
                        true});
            // The table branch repeats the same two tests for boxes outside any ul.
            __w.Write("').attr('data-sel', '1');\r\n        }\r\n    } else {\r\n        if ($(this).closest('table').find('input:checked').length == 0) {\r\n            $(this).closest('table').parent().prev().find('.filterselectall').html('<img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        61630,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        61655,
                        59,
                        true});
            __w.Write("images/tick.png\" width=\"14\" height=\"14\"/>').attr('title', '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        61714,
                        60,
                        false});
            __w.Write(GARTATRO.Tr.Do("Select all", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        61774,
                        225,
                        true});
            __w.Write("').attr('data-sel', '0');\r\n        }\r\n        else if ($(this).closest('table').find('input:not(:checked)').length == 0) {\r\n            $(this).closest('table').parent().prev().find('.filterselectall').html('<img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        61999,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        62024,
                        63,
                        true});
            __w.Write("images/tick_red.png\" width=\"14\" height=\"14\"/>').attr('title', '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        62087,
                        62,
                        false});
            __w.Write(GARTATRO.Tr.Do("Unselect all", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        62149,
                        475,
                        true});
            // renamefilter opens a dialog for the saved filter in #ticketstitle's data-id. On
            // success the page reloads; on an Error reply Emsg shows in an alert.
            __w.Write("').attr('data-sel', '1');\r\n        }\r\n    }\r\n});\r\n$(document).on('click', '#renamefilter', function (e) {\r\n    e.preventDefault();\r\n    StandardDialog('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        62624,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        62649,
                        94,
                        true});
            // The action name renamefiler and the fid taken from #ticketstitle, not from the
            // selected tab, are both sent as written here.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=renamefiler&fid=' + $('#ticketstitle').attr('data-id'), '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        62743,
                        66,
                        false});
            __w.Write(GARTATRO.Tr.Do("Rename filter", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        62809,
                        595,
                        true});
            // addcustomfilter saves the tab's current filter. The dialog receives the JSON from
            // #filterlinks' data-filter as its last argument.
            __w.Write("', function (data) {\r\n        data = JSON.parse(data);\r\n        if (data.Error) CustomAlert(data.Emsg, 'Alert', 'alert');\r\n        else location.reload();\r\n    });\r\n});\r\n\r\n$(document).on('click', '#addcustomfilter', function (e) {\r\n    e.preventDefault();\r\n    StandardDialog('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        63404,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        63429,
                        108,
                        true});
            // This URL uses HelpdeskActions2 with the selected tab's fid.
            __w.Write("helpdesk/HelpdeskActions2.aspx?action=addcustomfilter&fid=' + $('.selectedtab').parent().attr('data-fid'), '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        63537,
                        78,
                        false});
            __w.Write(GARTATRO.Tr.Do("Add custom tickets filter", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        63615,
                        532,
                        true});
            // On success, AddedRows[0] carries the new filter's id at index 0 and its name at
            // index 1. The title takes both, along with a ?ff= link.
            __w.Write("', function (data) {\r\n        data = JSON.parse(data);\r\n        if (data.Error) CustomAlert(data.Emsg, 'Alert', 'alert');\r\n        else {\r\n            $('#ticketstitle').attr('data-id', data.AddedRows[0][0]).text(data.AddedRows[0][1]).append(' <a href=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        64147,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        64172,
                        83,
                        true});
            __w.Write("helpdesk/Tickets.aspx?ff=' + data.AddedRows[0][0] + '\"><img align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        64255,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        64280,
                        702,
                        true});
            // location.href is assigned before the tab label changes. Assigning it starts the
            // navigation but does not stop the script, so the label line still runs on the current
            // page.
            __w.Write("images/link.png\" alt=\"\"/></a>');\r\n            location.href = location.pathname + '?fid=' + $('.selectedtab').parent().attr('data-fid');\r\n            $('.selectedtab a:first-child').html('<img width=\"16\" height=\"16\" align=\"absbottom\" alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        64982,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        65007,
                        185,
                        true});
            // The tab label shows the new name and the count from #ticketstable's data-amount in
            // brackets.
            __w.Write("images/book-open-bookmark.png\"> ' + data.AddedRows[0][1] + '&nbsp;<span class=\"otherfilteramount\">(' + $('#ticketstable').attr('data-amount') + ')</span>');\r\n            }\r\n        }, '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        65192,
                        54,
                        false});
            // The dialog's button is the translated Save.
            __w.Write(GARTATRO.Tr.Do("Save", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        65246,
                        489,
                        true});
            // On load, newtab=1 anywhere in the query string, after either ? or &, opens this
            // dialog by clicking #addcustomfilter.
            __w.Write("', JSON.parse($('#filterlinks').attr('data-filter')));\r\n});\r\n\r\n// the master's New Tab opens the new tab's custom filter form\r\n$(function () {\r\n    if (/[?&]newtab=1/.test(location.search)) $('#addcustomfilter').click();\r\n});\r\nif (0) {void '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        65735,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        65760,
                        603,
                        true});
            __w.Write("'};\r\nif (0) {void '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        66363,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        66388,
                        488,
                        true});
            __w.Write("'};\r\nif (0) {void '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        66876,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        66901,
                        6040,
                        true});
            __w.Write("'};\r\nif (0) {void '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        72941,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        72966,
                        905,
                        true});
            __w.Write("'};\r\nif (0) {void '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        73871,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        73896,
                        3438,
                        true});
            // A title whose data-id is greater than 0 is a saved filter and gets its ?ff= link. A
            // value of 0, a missing attribute or text that is not a number gets no link.
            __w.Write("'};\r\n// a saved filter's tab: beside its title, the link to the filter (?ff=, which opens it in a tab of its own)\r\n$(function () {\r\n    if ($('#ticketstitle').attr('data-id') > 0) $('#ticketstitle').append(' <a href=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        77334,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        77359,
                        97,
                        true});
            // The link and its image both use the path prefix, inside double-quoted attributes.
            __w.Write("helpdesk/Tickets.aspx?ff=' + $('#ticketstitle').attr('data-id') + '\"><img align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        77456,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        77481,
                        825,
                        true});
            __w.Write("images/link.png\" alt=\"\"/></a>');\r\n});\r\nif (0) {void '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        78306,
                        54,
                        false});
            __w.Write(GARTATRO.Tr.Do("Sort", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        78360,
                        381,
                        true});
            // Any order other than exactly 'DESC' shows as ascending, and that includes a missing
            // order.
            __w.Write("'};\r\n// #sortorder shows the tab's order (listShown: at load and with the list fetched anew)\r\nfunction sortOrderShown() {\r\n        if (JSON.parse($('#filterlinks').attr('data-filter')).order != 'DESC') {\r\n            $('#sortorder').attr('data-sortorder', 'asc');\r\n            $('#sortorder').html('<img align=\"absbottom\" alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        78741,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        78766,
                        68,
                        true});
            // The ascending form sets data-sortorder to asc, the value that #sortorder's click
            // handler tests when it flips the order.
            __w.Write("images/sort_incr.png\" width=\"16\" height=\"16\"/>&nbsp;' + htmlEncode('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        78834,
                        61,
                        false});
            __w.Write(GARTATRO.Tr.Do("Sort A to Z", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        78895,
                        163,
                        true});
            __w.Write("'));\r\n        }\r\n        else {\r\n            $('#sortorder').attr('data-sortorder', 'desc');\r\n            $('#sortorder').html('<img align=\"absbottom\" alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        79058,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        79083,
                        72,
                        true});
            // The descending form shows sort_decrease and Sort Z to A.
            __w.Write("images/sort_decrease.png\" width=\"16\" height=\"16\"/>&nbsp;' + htmlEncode('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        79155,
                        61,
                        false});
            __w.Write(GARTATRO.Tr.Do("Sort Z to A", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        79216,
                        4898,
                        true});
            __w.Write("'));\r\n        }\r\n}\r\nif (0) {void '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        84114,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        84139,
                        1572,
                        true});
            __w.Write("'};\r\nif (0) {void '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        85711,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        85736,
                        97,
                        true});
            __w.Write("helpdesk/Tickets.aspx?ff=' + $('#ticketstitle').attr('data-id') + '\"><img align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        85833,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        85858,
                        636,
                        true});
            // This chunk opens with `void ('`, and the matching close comes two pieces later as
            // `')};`, with the translated texts and a bracket pair written in between.
            __w.Write("'};\r\nif (0) {void ('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        86494,
                        61,
                        false});
            __w.Write(GARTATRO.Tr.Do("All tickets", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        86555,
                        2,
                        true});
            __w.Write(" (");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        86557,
                        58,
                        false});
            __w.Write(GARTATRO.Tr.Do("filtered", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        86615,
                        48,
                        true});
            __w.Write(")');\r\n        $('#ticketstitle').attr('title', '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        86663,
                        61,
                        false});
            __w.Write(GARTATRO.Tr.Do("All tickets", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        86724,
                        2,
                        true});
            __w.Write(" (");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        86726,
                        58,
                        false});
            __w.Write(GARTATRO.Tr.Do("filtered", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        86784,
                        324,
                        true});
            // Ticks or unticks every input in the block after the control's parent, and sets
            // data-sel and the icon to match. The triggered change then runs the change handlers
            // bound to those boxes.
            __w.Write("')};\r\n$(document).on('click', '.filterselectall', function (e) {\r\n    e.preventDefault();\r\n    if ($(this).attr('data-sel') == '0') {\r\n        $(this).parent().next().find('input').prop('checked', true);\r\n        $(this).attr('data-sel', '1');\r\n        $(this).html('<img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        87108,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        87133,
                        63,
                        true});
            __w.Write("images/tick_red.png\" width=\"14\" height=\"14\"/>').attr('title', '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        87196,
                        61,
                        false});
            __w.Write(GARTATRO.Tr.Do("Unselect all", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        87257,
                        174,
                        true});
            // When data-sel is anything but '0', every box is unticked and the control returns to
            // Select all.
            __w.Write("');\r\n    }\r\n    else {\r\n        $(this).parent().next().find('input').prop('checked', false);\r\n        $(this).attr('data-sel', '0');\r\n        $(this).html('<img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        87431,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        87456,
                        59,
                        true});
            __w.Write("images/tick.png\" width=\"14\" height=\"14\"/>').attr('title', '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        87515,
                        59,
                        false});
            __w.Write(GARTATRO.Tr.Do("Select all", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        87574,
                        133,
                        true});
            // The body of setTicketsFavicon is chosen on the server. With agent=1 it swaps the
            // shortcut icon; otherwise the function is written with an empty body.
            __w.Write("');\r\n    }\r\n    $(this).parent().next().find('input:checkbox').trigger('change');\r\n});\r\n    \r\nfunction setTicketsFavicon(img) {\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        87707,
                        40,
                        false});
            // This uses the same exact-string test on agent as the earlier block.
            if (Request["agent"] == "1") {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Tickets.js.aspx",
                            87747,
                            55,
                            true});
                __w.Write("\r\n        $('link[rel=\"shortcut icon\"]').attr('href', '");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Tickets.js.aspx",
                            87802,
                            28,
                            false});
                // ResolveUrl turns ~/images/ into the application's path to its images folder, so
                // img is a file name within that folder.
                __w.Write(this.ResolveUrl("~/images/"));
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Tickets.js.aspx",
                            87830,
                            201,
                            true});
                // After the href changes, the link is cloned, the original is removed and the
                // clone is appended to head, so the icon element in the page is a newly inserted
                // one.
                __w.Write("' + img);\r\n        var link = $('link[rel=\"shortcut icon\"]').clone();\r\n        $('link[rel=\"shortcut icon\"]').remove();\r\n        document.getElementsByTagName('head')[0].appendChild(link.get(0));\r\n    ");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Tickets.js.aspx",
                            88031,
                            7,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        88038,
                        2473,
                        true});
            // Closes setTicketsFavicon for both forms.
            __w.Write("}\r\nif (0) {void '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        90511,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        90536,
                        620,
                        true});
            __w.Write("'};\r\nif (0) {void '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        91156,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        91181,
                        541,
                        true});
            // applyFilter checks in order: the start date, the end date when #datetoon is ticked,
            // that the start is not after the end, and the search length. The first failure shows
            // its message and sends nothing. A date must contain '-' or '/', parse in the user's
            // format, and not fall before 1 January 1970.
            __w.Write("'};\r\n// the helpdesk master's filter panel (#filtersdiv): a section's title opens or closes it; a box, a flag, Enter in the search or user box\r\n// and a changed date apply the tab's filter anew (applyFilter, after its checks; refreshFilter)\r\n$(document).on('click', '#filtersdiv .filtertitle', function (e) {\r\n    e.preventDefault();\r\n    $(this).next().toggle();\r\n});\r\n$(document).on('change', '#filtersdiv input:checkbox, #filtersdiv input:radio', applyFilter);\r\n$(document).on('keypress', '#ticketsearchleft, #userfilter', function (e) {\r\n    if (e.which == 13) {\r\n        e.preventDefault();\r\n        applyFilter();\r\n    }\r\n});\r\nfunction applyFilter() {\r\n    $('#ticketsearcherr').text('');\r\n    try {\r\n    if (($('#datefromfilter').val() || '') != '' && (($('#datefromfilter').val().indexOf('-') == -1 && $('#datefromfilter').val().indexOf('/') == -1) || isNaN(jQuery.datepicker.parseDate('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        91722,
                        36,
                        false});
            // The current user's JDateFormat is written into each parseDate call and into the
            // datepicker setup, so typing and checking use one format. It goes into a
            // single-quoted string without encoding.
            __w.Write(GARTATRO.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        91758,
                        64,
                        true});
            __w.Write("', $('#datefromfilter').val())) || jQuery.datepicker.parseDate('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        91822,
                        36,
                        false});
            __w.Write(GARTATRO.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        91858,
                        71,
                        true});
            // getTime() below 0 means a date before 1 January 1970, and such a date is rejected
            // like one that cannot be parsed.
            __w.Write("', $('#datefromfilter').val()).getTime() < 0)) {\r\n        CustomAlert('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        91929,
                        68,
                        false});
            __w.Write(GARTATRO.Tr.Do("Invalid start date", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        91997,
                        242,
                        true});
            // The end date is checked only while #datetoon is ticked. An unticked box lets any
            // text in #datetofilter pass.
            __w.Write(".', 'Info', 'info');\r\n    }\r\n    else if ($('#datetoon').prop('checked') && $('#datetofilter').val() != '' && (($('#datetofilter').val().indexOf('-') == -1 && $('#datetofilter').val().indexOf('/') == -1) || isNaN(jQuery.datepicker.parseDate('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        92239,
                        36,
                        false});
            __w.Write(GARTATRO.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        92275,
                        62,
                        true});
            __w.Write("', $('#datetofilter').val())) || jQuery.datepicker.parseDate('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        92337,
                        36,
                        false});
            __w.Write(GARTATRO.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        92373,
                        69,
                        true});
            __w.Write("', $('#datetofilter').val()).getTime() < 0)) {\r\n        CustomAlert('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        92442,
                        66,
                        false});
            __w.Write(GARTATRO.Tr.Do("Invalid end date", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        92508,
                        258,
                        true});
            // Both dates are parsed and compared as Date objects. A start after the end stops
            // here, while an equal start and end passes.
            __w.Write(".', 'Info', 'info');\r\n    }\r\n    else if ($('#datefromfilter').val() != '' && $('#datetoon').prop('checked') && $('#datetofilter').val() != '' && (jQuery.datepicker.parseDate('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        92766,
                        36,
                        false});
            __w.Write(GARTATRO.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        92802,
                        62,
                        true});
            __w.Write("', $('#datefromfilter').val()) > jQuery.datepicker.parseDate('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        92864,
                        36,
                        false});
            __w.Write(GARTATRO.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        92900,
                        55,
                        true});
            __w.Write("', $('#datetofilter').val()))) {\r\n        CustomAlert('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        92955,
                        90,
                        false});
            // The ordering message is written into the alert as a translated text, and it appears
            // again in the datepicker's change handler.
            __w.Write(GARTATRO.Tr.Do("Start date should be lower than end date", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        93045,
                        196,
                        true});
            // The wildcards % and * do not count toward the three characters. Example: '%ab*'
            // counts 2 and shows Not enough characters, 'abc' passes, and an empty search passes
            // too.
            __w.Write(".', 'Info', 'info');\r\n    } else {\r\n        if ($('#ticketsearchleft').val().length != 0 && $('#ticketsearchleft').val().replace(/[%*]/g,'').length < 3) {\r\n            $('#ticketsearcherr').text('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        93241,
                        71,
                        false});
            __w.Write(GARTATRO.Tr.Do("Not enough characters", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        93312,
                        1226,
                        true});
            // The changes always carry search; the lists are added only when the panel has
            // .filtersection elements. Each list becomes a JSON object mapping ticked values to
            // '0'. The user box is split on '//', trimmed and stripped of blanks. Example: 'x // y
            // //' gives {"x":"0","y":"0"}. dateto is '' unless #datetoon is ticked.
            __w.Write("');\r\n        }\r\n        else {\r\n            var changes = { search: $('#ticketsearchleft').val() };\r\n            if ($('#filtersdiv .filtersection').length) {\r\n                $.each(['statusfilters', 'typefilters', 'priorityfilters', 'teamfilters', 'sourcefilters', 'agentfilters'], function (i, name) {\r\n                    var items = {};\r\n                    $('#filtersdiv input[data-list=\"' + name + '\"]:checked').each(function () { items[$(this).val()] = '0'; });\r\n                    changes[name] = JSON.stringify(items);\r\n                });\r\n                var clients = {};\r\n                $.each($('#userfilter').val().split('//'), function (i, name) { if ($.trim(name) != '') clients[$.trim(name)] = '0'; });\r\n                changes.clientfilters = JSON.stringify(clients);\r\n                $('#filtersdiv input[data-flag]').each(function () { changes[$(this).attr('data-flag')] = $(this).prop('checked') ? '1' : '0'; });\r\n                changes.flagged = $('#filtersdiv input[name=\"flaggedfilter\"]:checked').val();\r\n                changes.datefrom = $('#datefromfilter').val();\r\n                changes.dateto = $('#datetoon').prop('checked') ? $('#datetofilter').val() : '';\r\n            }\r\n            refreshFilter(changes);\r\n        }\r\n    }\r\n    } catch (err) {\r\n        CustomAlert('");
            // parseDate throws on text it cannot read. The catch turns any exception in the checks
            // above into the Invalid date alert.
            __w.Write(GARTATRO.Tr.Do("Invalid date", GARTATRO.Tr.TranslationEncoding.Javascript));
            // On load, the two date boxes get the datepicker with the user's format. A change to
            // the end date ticks #datetoon when it has a value and unticks it when the box is
            // cleared.
            __w.Write(".', 'Info', 'info');\r\n    }\r\n}\r\n$(function () {\r\n    $('#datefromfilter, #datetofilter').datepicker({ dateFormat: '");
            __w.Write(GARTATRO.User.Current().JDateFormat);
            __w.Write("' }).change(function () {\r\n        if (this.id == 'datetofilter') $('#datetoon').prop('checked', $(this).val() != '');\r\n        try {\r\n        if ($(this).val() != '' && (($(this).val().indexOf('-') == -1 && $(this).val().indexOf('/') == -1) || isNaN(jQuery.datepicker.parseDate('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        94538,
                        36,
                        false});
            __w.Write(GARTATRO.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        94574,
                        51,
                        true});
            __w.Write("', $(this).val())) || jQuery.datepicker.parseDate('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        94625,
                        36,
                        false});
            __w.Write(GARTATRO.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        94661,
                        62,
                        true});
            __w.Write("', $(this).val()).getTime() < 0)) {\r\n            CustomAlert('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        94723,
                        62,
                        false});
            __w.Write(GARTATRO.Tr.Do("Invalid date", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        94785,
                        210,
                        true});
            // A date change applies the filter only while #DialogLoader2 is absent. html() on an
            // empty selection returns undefined, which the === test relies on. When both dates are
            // filled they are compared before applyFilter runs.
            __w.Write(".', 'Info', 'info');\r\n        }\r\n        else if ($('#datefromfilter').val() != '' && $('#datetofilter').val() != '' && $('#DialogLoader2').html() === undefined) {\r\n            if (jQuery.datepicker.parseDate('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        94995,
                        36,
                        false});
            __w.Write(GARTATRO.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        95031,
                        62,
                        true});
            __w.Write("', $('#datefromfilter').val()) > jQuery.datepicker.parseDate('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        95093,
                        36,
                        false});
            __w.Write(GARTATRO.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        95129,
                        62,
                        true});
            __w.Write("', $('#datetofilter').val())) {\r\n                CustomAlert('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        95191,
                        90,
                        false});
            __w.Write(GARTATRO.Tr.Do("Start date should be lower than end date", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        95281,
                        1431,
                        true});
            // With one date empty and no dialog loader present, applyFilter runs and makes its own
            // checks.
            __w.Write(".', 'Info', 'info');\r\n            }\r\n            else applyFilter();\r\n        }\r\n        else if ($('#DialogLoader2').html() === undefined) applyFilter();\r\n        } catch (err) {\r\n            CustomAlert('");
            __w.Write(GARTATRO.Tr.Do("Invalid date", GARTATRO.Tr.TranslationEncoding.Javascript));
            // selectcolumns passes the tab's customfieldsshown value to the dialog in its URL.
            __w.Write(".', 'Info', 'info');\r\n        }\r\n    });\r\n});\r\n$(document).on('click', '#selectcolumns', function (e) {\r\n    e.preventDefault();\r\n    var customfieldsshown = JSON.parse($('#filterlinks').attr('data-filter')).customfieldsshown;\r\n    StandardDialog('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        96712,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        96737,
                        88,
                        true});
            __w.Write("helpdesk/HelpdeskActions.aspx?action=selectcustomfields&current=' + customfieldsshown, '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        96825,
                        69,
                        false});
            __w.Write(GARTATRO.Tr.Do("Select columns shown", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        96894,
                        2373,
                        true});
            // On success, the column list from AddedRows[0][0] goes to refreshFilter as
            // customfieldsshown. In the columns dialog, rel '1' sends a removed field back to the
            // ticket fields and any other rel to the custom fields. Moving up shifts the option
            // above the selection to below it, and at the top prev() is empty so nothing moves.
            // The hidden field gets rel plus value for each shown option, joined by '|': rel 1
            // with value 5 and rel 2 with value 7 give '15|27'.
            __w.Write("', function (data) {\r\n        data = JSON.parse(data);\r\n        if (data.Error) CustomAlert(data.Emsg, 'Alert', 'alert');\r\n        else refreshFilter({ customfieldsshown: data.AddedRows[0][0] });\r\n    });\r\n});\r\n\r\n// the columns dialog: > and < move the selected fields between its lists, the arrows up and down; its hidden field holds the shown ones\r\n$(document).on('click', '#addshownfield, #removeshownfield, #shownfieldup, #shownfielddown', function (e) {\r\n    e.preventDefault();\r\n    var selected = $(this.id == 'addshownfield' ? '#availableticketfields, #availablecustomfields' : '#shownfields').find('option:selected');\r\n    if (this.id == 'addshownfield') selected.appendTo('#shownfields');\r\n    else if (this.id == 'removeshownfield') selected.each(function () { $(this).appendTo($(this).attr('rel') == '1' ? '#availableticketfields' : '#availablecustomfields'); });\r\n    else if (this.id == 'shownfieldup') selected.first().prev().insertAfter(selected.last());\r\n    else selected.last().next().insertBefore(selected.first());\r\n    $('#selectedcustomfields').val($('#shownfields option').map(function () { return $(this).attr('rel') + $(this).val(); }).get().join('|'));\r\n});\r\nif (0) {void '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        99267,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        99292,
                        987,
                        true});
            __w.Write("'};\r\nif (0) {void '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        100279,
                        34,
                        false});
            __w.Write(GARTATRO.Tr.Do("Nothing to display.", GARTATRO.Tr.TranslationEncoding.Html));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        100313,
                        2515,
                        true});
            __w.Write("'};\r\nif (0) {void '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        102828,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        102853,
                        712,
                        true});
            // refreshFilter posts the tab's current filter merged with the changes, and $.extend
            // lets the changes win on shared keys. It reads AddedRows[0]: an id above 0 picks the
            // open bookmark icon and any other id the plain one, while index 1 is the title.
            __w.Write("'};\r\n\r\n// the tab's filter anew with its changes (HelpdeskActions2's refreshsessionfilter: a saved filter of the same items gives the tab its id and title); the list shows it\r\nfunction refreshFilter(changes) {\r\n    $.post('" + GARTATRO.General.PathPrefix() + "helpdesk/HelpdeskActions2.aspx?action=refreshsessionfilter&fid=' + $('.selectedtab').parent().attr('data-fid'), $.extend(JSON.parse($('#filterlinks').attr('data-filter')), changes), function (sfdata) {\r\n        sfdata = JSON.parse(sfdata);\r\n        var img = sfdata.AddedRows[0][0] > 0 ? 'book-open-bookmark.png' : 'bookmark.png';\r\n        ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        103565,
                        39,
                        false});
            // For a user who is not an agent, the server writes a line that overrides img with
            // layers-stack.png; for agents nothing is written here. The choice is made when the
            // script is rendered, for the user of that request.
            if (!GARTATRO.User.Current().IsAgent()) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Tickets.js.aspx",
                            103604,
                            25,
                            true});
                __w.Write("img = \"layers-stack.png\";");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Tickets.js.aspx",
                            103629,
                            6,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        103635,
                        122,
                        true});
            __w.Write("\r\n                        $('.selectedtab a:first-child').html('<img width=\"16\" height=\"16\" align=\"absbottom\" alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        103757,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        103782,
                        178,
                        true});
            // The tab label gets the chosen icon, the title from the reply and the count from
            // data-amount.
            __w.Write("images/' + img + '\">&nbsp;' + sfdata.AddedRows[0][1] + '&nbsp;<span class=\"otherfilteramount\">(' + $('#ticketstable').attr('data-amount') + ')</span>');\r\n                        ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        103960,
                        39,
                        false});
            // Users who are not agents also get their title and its tooltip set to the translated
            // My tickets.
            if (!GARTATRO.User.Current().IsAgent()) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Tickets.js.aspx",
                            103999,
                            25,
                            true});
                __w.Write("$('#ticketstitle').html('");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Tickets.js.aspx",
                            104024,
                            60,
                            false});
                __w.Write(GARTATRO.Tr.Do("My tickets", GARTATRO.Tr.TranslationEncoding.Javascript));
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Tickets.js.aspx",
                            104084,
                            63,
                            true});
                __w.Write("');\r\n                        $('#ticketstitle').attr('title', '");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Tickets.js.aspx",
                            104147,
                            60,
                            false});
                __w.Write(GARTATRO.Tr.Do("My tickets", GARTATRO.Tr.TranslationEncoding.Javascript));
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Tickets.js.aspx",
                            104207,
                            3,
                            true});
                __w.Write("');");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Tickets.js.aspx",
                            104210,
                            6,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        104216,
                        321,
                        true});
            // After the label changes, the page navigates to the same path with the tab's fid, so
            // the list appears through a new page load. A failed post shows the refresh alert
            // instead.
            __w.Write("\r\n        location.href = location.pathname + '?fid=' + $('.selectedtab').parent().attr('data-fid');\r\n    }).fail(function () {\r\n        CustomAlert('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        104537,
                        99,
                        false});
            __w.Write(GARTATRO.Tr.Do("Something went wrong while refreshing your filter", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        104636,
                        260,
                        true});
            // listFailed prepends the database message to #ticketserror. With no such element,
            // jQuery's prepend does nothing, which is why listShown can call it on every showing.
            __w.Write(".', 'Alert', 'alert');\r\n    });\r\n}\r\n// where the list fails (the page's #ticketserror, or no list fetched anew by checkedAdjusted), the database's error under the script's text\r\nfunction listFailed() {\r\n    $('#ticketserror').prepend(htmlEncode('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        104896,
                        108,
                        false});
            __w.Write(GARTATRO.Tr.Do("An error occurred while getting the data from the database", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        105004,
                        1459,
                        true});
            __w.Write("') + '.<br/>');\r\n}\r\nif (0) {void '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        106463,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        106488,
                        2236,
                        true});
            // listShown runs listFailed, then sortOrderShown, then adds Nothing to display. after
            // the table when its data-amount is exactly '0'.
            __w.Write("'};\r\n// the list shown: its failure, or where the tab has no tickets, Nothing to display.\r\nfunction listShown() {\r\n    listFailed();\r\n    sortOrderShown();\r\n    if ($('#ticketstable').attr('data-amount') == '0') $('#ticketstable').after('<p class=\"nothingtodisplay\">");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        108724,
                        34,
                        false});
            __w.Write(GARTATRO.Tr.Do("Nothing to display.", GARTATRO.Tr.TranslationEncoding.Html));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        108758,
                        1591,
                        true});
            // $(listShown) runs it once when the page is ready, and checkedAdjusted runs it again
            // after each fetched list. Delete filter asks first, then posts the filter id from
            // #ticketstitle and the tab's fid.
            __w.Write("</p>');\r\n}\r\n$(listShown);\r\n\r\n// a saved filter's Delete filter (#deletefilter): the filter goes, with the tabs that show it (HelpdeskActions2's delcustomticketfilter), and the\r\n// first tab is shown\r\n$(document).on('click', '#deletefilter', function (e) {\r\n    e.preventDefault();\r\n    CustomConfirmdialog(htmlEncode('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        110349,
                        93,
                        false});
            __w.Write(GARTATRO.Tr.Do("Are you sure you want to delete this filter", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        110442,
                        64,
                        true});
            __w.Write("?'), function(data) {\r\n        if (data) {\r\n            $.post('");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        110506,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        110531,
                        371,
                        true});
            // On success the browser goes to Tickets.aspx with no fid; on an Error reply Emsg
            // shows in an alert.
            __w.Write("helpdesk/HelpdeskActions2.aspx?action=delcustomticketfilter&id=' + $('#ticketstitle').attr('data-id') + '&fid=' + $('.selectedtab').parent().attr('data-fid'), function (data) {\r\n                data = JSON.parse(data);\r\n                if (data.Error) CustomAlert(data.Emsg, 'Alert', 'alert');\r\n                else location.href = '");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        110902,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Tickets.js.aspx",
                        110927,
                        1464,
                        true});
            // Closes the delete filter handler. This is the last text the render writes.
            __w.Write("helpdesk/Tickets.aspx';\r\n            });\r\n        }\r\n    });\r\n});\r\n");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
        }
        
        /// <summary>
        /// FrameworkInitialize runs before the page's lifecycle begins. The order is fixed: base
        /// setup first, then __BuildControlTree with the page itself as the control, then the
        /// shared dependency list from the constructor, then input validation.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The page passes itself as the control, so the content type, encoding and render
            // delegate are set on this instance.
            this.__BuildControlTree(this);
            // Registers the static list built by the first constructor. Each instance adds the
            // same object.
            this.AddWrappedFileDependencies(global::ASP.js_tickets_js_aspx.__fileDependencies);
            // ValidateInput switches on request validation for the request collections, and the
            // check happens when they are read. A Request['aa'], Request['agent'] or
            // Request['otheragentstates'] read during rendering is checked at that moment and may
            // throw HttpRequestValidationException for values that look like markup.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1082790270;
        }
        
        /// <summary>
        /// Hands the request to Page's own processing, which calls FrameworkInitialize and later
        /// renders through the delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
