/*
 * Serves a JavaScript file that sets up the jQuery UI date picker. Its captions and its month and
 * day names come from GARTATRO.Tr.Do, and its date format comes from the current user's
 * JDateFormat. A request enters through ProcessRequest. FrameworkInitialize then marks the
 * response as UTF-8 JavaScript without view state and installs __Render__control1 as the only
 * renderer. That renderer writes fixed script text and looked-up values in one fixed order,
 * building a regional settings object under the key "variable" and making it the datepicker
 * default. Static MethodInfo fields, shared by all instances, hold optional Page Inspector trace
 * hooks; every write is wrapped in them, and they do nothing when the helper type cannot be
 * loaded.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.SessionState;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using GARTATRO;
    
    
    /// <summary>
    /// A Page whose output is not HTML but a script body. It implements IReadOnlySessionState, so
    /// the session is available for reading during the request (User.Current() may depend on that).
    /// Because the whole response comes from one render delegate, no markup controls are ever added
    /// to this page.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class js_jquery_ui_datepicker_variable_js_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructed instance once the file dependency list is built, so later
        /// instances skip rebuilding it. It is only written from false to true and never reset for
        /// the life of the type.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped dependency list built once in the constructor and attached to every
        /// request in FrameworkInitialize. Because that list names this page's own virtual path, a
        /// change to the .aspx file is tracked against it.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Resolved once when the type is first used. It stays null when the Page Inspector helper
        /// type or its BeginRenderTracing method cannot be found, and
        /// __PageInspector_BeginRenderTracing checks for exactly that null.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// The matching end hook, resolved the same way. Begin and end are looked up independently,
        /// so in principle one can be null while the other is not; each wrapper checks only its own
        /// field.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Each instance records its app-relative path. The first instance also builds the shared
        /// dependency list, and every instance sets the script timeout for the server.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public js_jquery_ui_datepicker_variable_js_aspx() {
            // Set before anything else so that the framework can resolve the page's own location,
            // including the path handed to GetWrappedFileDependencies just below.
            this.AppRelativeVirtualPath = "~/js/jquery.ui.datepicker-variable.js.aspx";
            // The check and the later assignment are separate steps. If two instances are
            // constructed at the same moment, both may build the list, and the last assignment
            // wins; the resulting contents are the same either way.
            if ((global::ASP.js_jquery_ui_datepicker_variable_js_aspx.@__initialized == false)) {
                string[] dependencies;
                dependencies = new string[] {
                        "~/js/jquery.ui.datepicker-variable.js.aspx"};
                // The array holds one entry, this page's own virtual path. The wrapped result is
                // cached in the static field and reused by every later request.
                global::ASP.js_jquery_ui_datepicker_variable_js_aspx.@__fileDependencies = GetWrappedFileDependencies(dependencies);
                // Flipped only after the dependency field is filled. Any instance that sees true
                // can therefore rely on __fileDependencies already holding the wrapped list.
                global::ASP.js_jquery_ui_datepicker_variable_js_aspx.@__initialized = true;
            }
            // Server.ScriptTimeout is measured in seconds. It is assigned on every construction,
            // not only the first, so each request gets this value.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Exposes the request's profile typed as DefaultProfile. The explicit cast throws
        /// InvalidCastException if Context.Profile is some other profile class; nothing in this
        /// page reads it.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false turns off automatic wiring of methods such as Page_Load. The page's
        /// behaviour therefore rests only on the control tree and the render delegate set up in
        /// __BuildControlTree.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Gives typed access to the running application object. The cast to global_asax fails at
        /// run time if the application instance is of another type; the rendering code here does
        /// not use it.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Called from FrameworkInitialize with this page as __ctrl. It fixes the response headers
        /// and settings, then replaces normal child rendering with __Render__control1, so the
        /// response body is exactly what that method writes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.js_jquery_ui_datepicker_variable_js_aspx @__ctrl) {
            // Browsers loading the URL from a script tag get a JavaScript media type even though
            // the path ends in .aspx.
            this.ContentType = "text/javascript";
            // The translated month and day names may contain non-ASCII letters. Declaring UTF-8
            // keeps them intact, provided the browser decodes the script with the declared
            // charset.
            this.ResponseEncoding = "utf-8";
            // With view state off, no hidden state field is produced. Even if one were, the render
            // delegate writes no form to hold it.
            this.EnableViewState = false;
            // No postback controls exist in this output, so event validation has nothing to
            // register.
            this.EnableEventValidation = false;
            // Runs before the render delegate is installed and therefore before any Tr.Do lookup
            // happens during rendering. If the culture-dependent parts of the request are ever
            // moved, keep this order.
            this.InitializeCulture();
            // After this call, rendering the page invokes __Render__control1 with the response
            // writer instead of walking child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole script in one pass: a small AMD wrapper, then the option object, then
        /// the setDefaults call. Literal chunks and looked-up values alternate strictly. Each
        /// literal ends by opening a single-quoted argument and the next one starts by closing it,
        /// so no chunk can be reordered or dropped without breaking the JavaScript syntax.
        /// parameterContainer is not used.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            #line (1,1)-(3,1) "/js/jquery.ui.datepicker-variable.js.aspx"
            // The object array passes the writer, the source path and three values unchanged to
            // the begin hook. When the hook is absent the array is built and then discarded.
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 195, 30, false });
            
            // Response.Expires counts minutes. Browsers and proxies may therefore reuse this
            // script for 10080 minutes, so a language or date-format change can take that long to
            // reach a client that already cached it. The value is set before any script text is
            // written to the buffered response.
            Response.Expires = 10080;
            
            // Every begin call in this method is followed by an end call with only the writer,
            // before the next begin. The hooks therefore see properly nested, non-overlapping
            // spans.
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            #line (5,1)-(8,53) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 225, 441, true });
            
            // The opening wraps the settings in a factory function. If an AMD define function is
            // present, the factory is registered with a dependency on "../widgets/datepicker".
            // Otherwise it is called at once with the global jQuery.datepicker, which must then
            // already be loaded when this script runs.
            @__w.Write("/* The jQuery UI date picker's texts in the signed-in user's language and date format (\"variable\"). */\r\n( function( factory ) {\r\n\tif ( typeof define === \"function\" && define.amd ) {\r\n\t\tdefine( [ \"../widgets/datepicker\" ], factory );\r\n\t} else {\r\n\t\tfactory( jQuery.datepicker );\r\n\t}\r\n}( function( datepicker ) {\r\n\r\ndatepicker.regional[ \"variable\" ] = {\r\n\tcloseText: htmlEncode('");
            
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (8,55)-(8,60) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 666, 54, false });
            // The looked-up value for "Done" lands between the quotes opened by the previous
            // chunk. If Tr.Do returned X, the emitted line would read closeText: htmlEncode('X'),
            // followed by the next chunk's CRLF. The value must not contain an unescaped single
            // quote, line break or backslash, or the string literal breaks.
            @__w.Write(GARTATRO.Tr.Do("Done", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (9,1)-(10,55) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 720, 28, true });
            // Closes closeText's argument and its property, then starts the prevText property with
            // an open quote for the next value.
            @__w.Write("\'),\r\n\tprevText: htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (10,57)-(10,61) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 748, 54, false });
            // Fills prevText from the key "Prev", called with the same Javascript encoding option
            // as every other Tr.Do call in this method.
            @__w.Write(GARTATRO.Tr.Do("Prev", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (10,64)-(11,55) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 802, 28, true });
            // Closes the quoted prevText value and opens nextText. The pattern close-quote,
            // close-paren, comma, CRLF, tab, new key repeats for each scalar option.
            @__w.Write("\'),\r\n\tnextText: htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (11,57)-(11,61) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 830, 54, false });
            // Fills nextText from the key "Next".
            @__w.Write(GARTATRO.Tr.Do("Next", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (11,64)-(12,32) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 884, 31, true });
            // Ends nextText and opens currentText, the caption jQuery UI uses for its today
            // button.
            @__w.Write("\'),\r\n\tcurrentText: htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (12,34)-(12,41) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 915, 55, false });
            // Fills currentText from the key "Today".
            @__w.Write(GARTATRO.Tr.Do("Today", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (12,44)-(13,33) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 970, 32, true });
            // Starts the monthNames array. jQuery UI indexes it with JavaScript month numbers 0 to
            // 11, so the twelve entries below must stay in calendar order, January first.
            @__w.Write("\'),\r\n\tmonthNames: [ htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (13,35)-(13,42) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1002, 57, false });
            // Entry 0 of monthNames. Every later month follows the same pair: a separator chunk,
            // then one Tr.Do value.
            @__w.Write(GARTATRO.Tr.Do("January", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (13,45)-(13,62) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1059, 16, true });
            // The separator closes one quoted entry and opens the next. With two values A and B
            // the array text reads htmlEncode('A'), htmlEncode('B').
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (13,64)-(13,72) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1075, 58, false });
            // Entry 1, February.
            @__w.Write(GARTATRO.Tr.Do("February", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (13,75)-(13,88) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1133, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (13,90)-(13,97) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1149, 55, false });
            // Entry 2, March.
            @__w.Write(GARTATRO.Tr.Do("March", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (13,100)-(13,113) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1204, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (13,115)-(13,122) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1220, 55, false });
            // Entry 3, April.
            @__w.Write(GARTATRO.Tr.Do("April", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (13,125)-(13,138) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1275, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (13,140)-(13,145) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1291, 53, false });
            // Entry 4, looked up with the key "May". The short-name array below uses the same key,
            // so both arrays receive the same text for May.
            @__w.Write(GARTATRO.Tr.Do("May", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (13,148)-(13,161) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1344, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (13,163)-(13,169) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1360, 54, false });
            // Entry 5, June, the last one on the first line of the array.
            @__w.Write(GARTATRO.Tr.Do("June", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (13,172)-(14,18) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1414, 18, true });
            // Same separator as the others, plus a CRLF and tab that only wrap the array over two
            // lines of script. The comma and quotes still join the June and July entries.
            @__w.Write("\'),\r\n\thtmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (14,20)-(14,26) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1432, 54, false });
            // Entry 6, July, the first value on the second line.
            @__w.Write(GARTATRO.Tr.Do("July", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (14,29)-(14,44) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1486, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (14,46)-(14,54) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1502, 56, false });
            // Entry 7, August.
            @__w.Write(GARTATRO.Tr.Do("August", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (14,57)-(14,72) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1558, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (14,74)-(14,85) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1574, 59, false });
            // Entry 8, September.
            @__w.Write(GARTATRO.Tr.Do("September", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (14,88)-(14,103) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1633, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (14,105)-(14,112) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1649, 57, false });
            // Entry 9, October.
            @__w.Write(GARTATRO.Tr.Do("October", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (14,115)-(14,130) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1706, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (14,132)-(14,140) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1722, 58, false });
            // Entry 10, November.
            @__w.Write(GARTATRO.Tr.Do("November", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (14,143)-(14,158) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1780, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (14,160)-(14,160) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1796, 58, false });
            // Entry 11 and the last month. The following chunk closes the quote, the call and the
            // array, so nothing may be added after this value without a new separator.
            @__w.Write(GARTATRO.Tr.Do("December", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (14,161)-(15,53) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1854, 39, true });
            // Ends monthNames and starts monthNamesShort, which jQuery UI indexes 0 to 11 in the
            // same order as the full names.
            @__w.Write("\') ],\r\n\tmonthNamesShort: [ htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (15,55)-(15,58) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1893, 53, false });
            // Short entry 0, from the key "Jan".
            @__w.Write(GARTATRO.Tr.Do("Jan", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (15,61)-(15,78) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1946, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (15,80)-(15,83) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 1962, 53, false });
            // Short entry 1, "Feb".
            @__w.Write(GARTATRO.Tr.Do("Feb", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (15,86)-(15,99) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2015, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (15,101)-(15,104) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2031, 53, false });
            // Short entry 2, "Mar".
            @__w.Write(GARTATRO.Tr.Do("Mar", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (15,107)-(15,120) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2084, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (15,122)-(15,125) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2100, 53, false });
            // Short entry 3, "Apr".
            @__w.Write(GARTATRO.Tr.Do("Apr", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (15,128)-(15,141) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2153, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (15,143)-(15,146) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2169, 53, false });
            // Short entry 4 reuses the key "May" from the full-name array, as noted above.
            @__w.Write(GARTATRO.Tr.Do("May", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (15,149)-(15,162) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2222, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (15,164)-(15,167) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2238, 53, false });
            // Short entry 5, "Jun". The next separator wraps the array onto a new line, just as in
            // monthNames.
            @__w.Write(GARTATRO.Tr.Do("Jun", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (15,170)-(16,18) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2291, 18, true });
            // Separator with a line wrap, joining the Jun and Jul entries.
            @__w.Write("\'),\r\n\thtmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (16,20)-(16,23) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2309, 53, false });
            // Short entry 6, "Jul".
            @__w.Write(GARTATRO.Tr.Do("Jul", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (16,26)-(16,39) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2362, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (16,41)-(16,44) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2378, 53, false });
            // Short entry 7, "Aug".
            @__w.Write(GARTATRO.Tr.Do("Aug", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (16,47)-(16,60) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2431, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (16,62)-(16,65) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2447, 53, false });
            // Short entry 8, "Sep".
            @__w.Write(GARTATRO.Tr.Do("Sep", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (16,68)-(16,81) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2500, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (16,83)-(16,86) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2516, 53, false });
            // Short entry 9, "Oct".
            @__w.Write(GARTATRO.Tr.Do("Oct", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (16,89)-(16,102) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2569, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (16,104)-(16,104) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2585, 53, false });
            // Short entry 10, "Nov".
            @__w.Write(GARTATRO.Tr.Do("Nov", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (16,105)-(16,118) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2638, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (16,120)-(16,120) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2654, 53, false });
            // Short entry 11 and the last one; the next chunk closes the array.
            @__w.Write(GARTATRO.Tr.Do("Dec", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (16,121)-(17,32) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2707, 32, true });
            // Ends monthNamesShort and starts dayNames. jQuery UI looks these up by the JavaScript
            // day number, where 0 is Sunday, so the order must start with Sunday whatever day the
            // calendar shows first.
            @__w.Write("\') ],\r\n\tdayNames: [ htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (17,34)-(17,40) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2739, 56, false });
            // Day 0, Sunday. It stays at index 0 even though firstDay is set to 1 further down.
            @__w.Write(GARTATRO.Tr.Do("Sunday", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (17,43)-(17,60) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2795, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (17,62)-(17,68) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2811, 56, false });
            // Day 1, Monday. With firstDay 1 the calendar's first column uses this index.
            @__w.Write(GARTATRO.Tr.Do("Monday", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (17,71)-(17,87) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2867, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (17,89)-(17,96) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2883, 57, false });
            // Day 2, Tuesday.
            @__w.Write(GARTATRO.Tr.Do("Tuesday", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (17,99)-(17,115) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2940, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (17,117)-(17,125) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 2956, 59, false });
            // Day 3, Wednesday.
            @__w.Write(GARTATRO.Tr.Do("Wednesday", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (17,128)-(17,145) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3015, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (17,147)-(17,155) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3031, 58, false });
            // Day 4, Thursday.
            @__w.Write(GARTATRO.Tr.Do("Thursday", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (17,158)-(17,175) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3089, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (17,177)-(17,184) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3105, 56, false });
            // Day 5, Friday.
            @__w.Write(GARTATRO.Tr.Do("Friday", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (17,187)-(17,204) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3161, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (17,206)-(17,214) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3177, 58, false });
            // Day 6, Saturday, the seventh and last entry; the next chunk closes the array.
            @__w.Write(GARTATRO.Tr.Do("Saturday", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (17,217)-(18,35) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3235, 37, true });
            // Ends dayNames and starts dayNamesShort, another seven-entry array in the same
            // Sunday-first order.
            @__w.Write("\') ],\r\n\tdayNamesShort: [ htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (18,37)-(18,40) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3272, 53, false });
            // Short day 0, "Sun".
            @__w.Write(GARTATRO.Tr.Do("Sun", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (18,43)-(18,60) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3325, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (18,62)-(18,65) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3341, 53, false });
            // Short day 1, "Mon".
            @__w.Write(GARTATRO.Tr.Do("Mon", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (18,68)-(18,84) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3394, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (18,86)-(18,89) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3410, 53, false });
            // Short day 2, "Tue".
            @__w.Write(GARTATRO.Tr.Do("Tue", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (18,92)-(18,108) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3463, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (18,110)-(18,113) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3479, 53, false });
            // Short day 3, "Wed".
            @__w.Write(GARTATRO.Tr.Do("Wed", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (18,116)-(18,132) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3532, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (18,134)-(18,137) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3548, 53, false });
            // Short day 4, "Thu".
            @__w.Write(GARTATRO.Tr.Do("Thu", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (18,140)-(18,156) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3601, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (18,158)-(18,161) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3617, 53, false });
            // Short day 5, "Fri".
            @__w.Write(GARTATRO.Tr.Do("Fri", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (18,164)-(18,180) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3670, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (18,182)-(19,37) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3686, 53, false });
            // Short day 6, "Sat", the last short day name.
            @__w.Write(GARTATRO.Tr.Do("Sat", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (19,39)-(19,49) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3739, 35, true });
            // Ends dayNamesShort and starts dayNamesMin, the shortest labels, used as the column
            // headings of the calendar grid.
            @__w.Write("\') ],\r\n\tdayNamesMin: [ htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (19,51)-(19,54) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3774, 52, false });
            // Minimal day 0, "Su". With firstDay 1 the grid headings read Mo Tu We Th Fr Sa Su, so
            // this label appears in the last column.
            @__w.Write(GARTATRO.Tr.Do("Su", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (19,57)-(19,74) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3826, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (19,76)-(19,79) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3842, 52, false });
            // Minimal day 1, "Mo", shown in the first column.
            @__w.Write(GARTATRO.Tr.Do("Mo", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (19,82)-(19,98) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3894, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (19,100)-(19,103) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3910, 52, false });
            // Minimal day 2, "Tu".
            @__w.Write(GARTATRO.Tr.Do("Tu", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (19,106)-(19,122) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3962, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (19,124)-(19,127) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 3978, 52, false });
            // Minimal day 3, "We".
            @__w.Write(GARTATRO.Tr.Do("We", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (19,130)-(19,146) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 4030, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (19,148)-(19,151) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 4046, 52, false });
            // Minimal day 4, "Th".
            @__w.Write(GARTATRO.Tr.Do("Th", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (19,154)-(19,170) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 4098, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (19,172)-(19,175) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 4114, 52, false });
            // Minimal day 5, "Fr".
            @__w.Write(GARTATRO.Tr.Do("Fr", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (19,178)-(19,194) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 4166, 16, true });
            @__w.Write("\'), htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (19,196)-(20,30) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 4182, 52, false });
            // Minimal day 6, "Sa", the seventh entry; the next chunk closes the array.
            @__w.Write(GARTATRO.Tr.Do("Sa", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (20,32)-(21,58) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 4234, 32, true });
            // Ends dayNamesMin and opens weekHeader, the caption for the week-number column when
            // that column is shown.
            @__w.Write("\') ],\r\n\tweekHeader: htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (21,60)-(21,64) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 4266, 52, false });
            // Fills weekHeader from the key "Wk".
            @__w.Write(GARTATRO.Tr.Do("Wk", GARTATRO.Tr.TranslationEncoding.Javascript));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (21,67)-(22,56) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 4318, 30, true });
            // Ends weekHeader and opens dateFormat. Unlike every other value in this script, this
            // one comes from user data rather than Tr.Do.
            @__w.Write("\'),\r\n\tdateFormat: htmlEncode(\'");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (22,58)-(22,116) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 4348, 58, false });
            // Writes the current user's JDateFormat after HTML-encoding it on the server. For an
            // input of dd.mm.yy, which has no HTML special characters, the result is unchanged and
            // the emitted line is dateFormat: htmlEncode('dd.mm.yy'),. The value must use jQuery
            // UI format codes for the picker to parse and print dates correctly.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().JDateFormat));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
            
            #line (22,119)-(30,3) "/js/jquery.ui.datepicker-variable.js.aspx"
            @__PageInspector_BeginRenderTracing(new object[] { @__w, "/js/jquery.ui.datepicker-variable.js.aspx", 4406, 200, true });
            // Closes dateFormat and adds fixed options. firstDay 1 starts the week on Monday,
            // isRTL false lays out left to right, and showMonthAfterYear false keeps the month
            // before the year, with an empty yearSuffix. The object is then registered as
            // regional["variable"], passed to setDefaults so later pickers use it, and returned as
            // the factory's result.
            @__w.Write("\'),\r\n\tfirstDay: 1,\r\n\tisRTL: false,\r\n\tshowMonthAfterYear: false,\r\n\tyearSuffix: \"\" };\r\ndatepicker.setDefaults( datepicker.regional[ \"variable\" ] );\r\n\r\nreturn datepicker.regional[ \"variable\" ];\r\n\r\n} ) );");
            // The last end hook closes the final literal span. After this the buffered response
            // holds the complete script.
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Looks up a public method by name on the Page Inspector trace helper type. The second
        /// argument to Type.GetType suppresses exceptions, so a missing assembly or type gives null
        /// instead of throwing. Both static hook fields are filled through this method during type
        /// initialization.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            // The assembly-qualified name includes version, culture and public key token, so only
            // that exact assembly identity matches. Any other assembly leaves helperType null.
            global::System.Type helperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microso" +
                    "ft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, P" +
                    "ublicKeyToken=b03f5f7f11d50a3a", false, false);
            // Without the helper type there is nothing to look up, and the null result below turns
            // both trace wrappers into no-ops.
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            // Reached only when the type could not be loaded. A found type with no matching public
            // method also yields null, through GetMethod.
            return null;
        }
        
        /// <summary>
        /// Invokes the begin hook as a static method, passing the array's elements as its
        /// arguments. When the cached MethodInfo is null, the call returns without doing anything.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            // This null test is the only guard. An exception thrown inside the hook itself
            // propagates out of Invoke, wrapped in TargetInvocationException, and would stop
            // rendering.
            if ((global::ASP.js_jquery_ui_datepicker_variable_js_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.js_jquery_ui_datepicker_variable_js_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Counterpart of the begin wrapper, called with a one-element array holding only the
        /// writer.
        /// </summary>
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.js_jquery_ui_datepicker_variable_js_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.js_jquery_ui_datepicker_variable_js_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Runs early in the page life cycle. The framework's own setup comes first, then the
        /// response settings and render delegate, then the cached file dependencies, then request
        /// validation.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Must come first so that the page's base state exists before __BuildControlTree
            // changes response settings and the render method.
            base.FrameworkInitialize();
            // Installs the script renderer. Without it the page would render its empty control
            // tree and send no script.
            this.@__BuildControlTree(this);
            // Attaches the dependency list the constructor cached in the static field. The same
            // wrapped object is shared by all requests.
            this.AddWrappedFileDependencies(global::ASP.js_jquery_ui_datepicker_variable_js_aspx.@__fileDependencies);
            // Turns on request validation for this request's input collections. Query string, form
            // and cookie values are checked when code reads them, and dangerous-looking input then
            // raises HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns the same constant for every instance; nothing in this class computes it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1804913107;
        }
        
        /// <summary>
        /// Entry point when this class handles a request. It hands straight to Page.ProcessRequest,
        /// which drives FrameworkInitialize and rendering, and so the whole script output.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
