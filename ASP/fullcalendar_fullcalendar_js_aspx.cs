/*
 * Serves a JavaScript response made of the minified calendar library read from disk, followed by
 * script that sets the list view's button text and one-year visible range and defines the
 * eventDetails and eventTitle helpers. Translated labels are spliced into that script through
 * GARTATRO.Tr.Do. The constructor computes the file dependency list once per type and stores it in
 * static fields. FrameworkInitialize then sets the response headers and registers
 * __Render__control1 as the render delegate, which writes every chunk. Each chunk is wrapped in
 * tracing calls, and these do nothing when the tracing helper type cannot be loaded.
 */
#pragma warning disable 1591
namespace ASP
{
    #line 1 "..\..\fullcalendar\fullcalendar.js.aspx"
    
    
    #line 1 "..\..\fullcalendar\fullcalendar.js.aspx"
    using System;
    
    #line default
    #line hidden
    
    #line 2 "..\..\fullcalendar\fullcalendar.js.aspx"
    using System.Diagnostics;
    
    #line default
    #line hidden
    using System.Web;
    using System.Reflection;
    
    #line 3 "..\..\fullcalendar\fullcalendar.js.aspx"
    using GARTATRO;
    
    #line default
    #line hidden
    
    #line 4 "..\..\fullcalendar\fullcalendar.js.aspx"
    
    #line default
    #line hidden
    
    #line 5 "..\..\fullcalendar\fullcalendar.js.aspx"
    
    #line default
    #line hidden
    using System.Web.SessionState;

    using System.Web.Caching;
    using System.Web.Compilation;
    using System.Web.Configuration;
    using System.Web.DynamicData;
    using System.Web.Hosting;

    using System.Web.Profile;
    using System.Web.Security;


    using System.Web.Routing;

using System.Web.UI;
    
    #line 195 "..\..\fullcalendar\fullcalendar.js.aspx"
    
    #line default
    #line hidden
    
    #line 196 "..\..\fullcalendar\fullcalendar.js.aspx"
    using System.Web.UI.WebControls;
    
    #line 1 "..\..\fullcalendar\fullcalendar.js.aspx"
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class fullcalendar_fullcalendar_js_aspx : global::System.Web.UI.Page, 
        System.Web.SessionState.IReadOnlySessionState, 
        System.Web.SessionState.IRequiresSessionState, 
        System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances, so only the first construction in the process builds the
        /// dependency list; later instances reuse __fileDependencies.
        /// </summary>
        static bool __initialized = false;
        
        static object __stringResource;
        
        /// <summary>
        /// Holds the wrapped dependency list for the page's own file, filled once by the
        /// constructor and attached to every instance in FrameworkInitialize.
        /// </summary>
        static object __fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public fullcalendar_fullcalendar_js_aspx() {
            string[] dependencies;
            ((global::System.Web.UI.Page)(this)).AppRelativeVirtualPath = "~/fullcalendar/fullcalendar.js.aspx";
            // The flag is set only after __fileDependencies is assigned, so a constructor that
            // sees true finds the list already stored.
            if ((global::ASP.fullcalendar_fullcalendar_js_aspx.__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/fullcalendar/fullcalendar.js.aspx";
                global::ASP.fullcalendar_fullcalendar_js_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.fullcalendar_fullcalendar_js_aspx.__initialized = true;
            }
            // ScriptTimeout is in seconds and is set on every construction, so a slow file read or
            // write is not cut short by the usual request time limit.
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false means methods such as Page_Load are not wired to page events by name, so
        /// nothing runs besides the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.fullcalendar_fullcalendar_js_aspx __ctrl) {
            // The browser must treat the body as script, and utf-8 lets translated labels with
            // non-ASCII characters reach it intact.
            __ctrl.ContentType = "text/javascript";
            __ctrl.ResponseEncoding = "utf-8";
            // No form or postback is produced, so view state and event validation would only add
            // overhead to a script response.
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // Culture setup runs while the control tree is built, before any rendering happens.
            this.InitializeCulture();
            // The delegate replaces child-control rendering, so the response body is exactly what
            // __Render__control1 writes, in its order.
            __ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Writes alternate between literal script and translated labels, and each literal leaves a
        /// quote open that the next literal closes, so every label lands inside a script string.
        /// The JavaScript encoding option is passed for that reason, and changing the order of
        /// these writes would break the script's quoting.
        /// </summary>
        private void __Render__control1(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/fullcalendar/fullcalendar.js.aspx",
                        195,
                        29,
                        false});
            #line 195 "..\..\fullcalendar\fullcalendar.js.aspx"
            
	// Expires is in minutes, so 1440 lets clients cache the script for one day (24 × 60).
	Response.Expires = 1440;
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/fullcalendar/fullcalendar.js.aspx",
                        224,
                        179907,
                        true});
            #line 224 "..\..\fullcalendar\fullcalendar.js.aspx"
         // The whole library file is read on every request, with its app-relative path resolved
         // through MapPath; File.ReadAllText throws if the file is missing. The write then opens
         // the single-quoted buttonText string.
         __w.Write(System.IO.File.ReadAllText(this.Server.MapPath("~/fullcalendar/fullcalendar.min.js"))); __w.Write("\r\n$.fullCalendar.views.list.defaults.buttonText = '");

            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/fullcalendar/fullcalendar.js.aspx",
                        180131,
                        44,
                        false});
            #line 224 "..\..\fullcalendar\fullcalendar.js.aspx"
                                            // This label fills the single-quoted buttonText string
                                            // opened by the previous write.
                                            __w.Write(GARTATRO.Tr.Do("All upcoming / running events", GARTATRO.Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/fullcalendar/fullcalendar.js.aspx",
                        180175,
                        3155,
                        true});
            #line 224 "..\..\fullcalendar\fullcalendar.js.aspx"
                                                                // The visible range runs from the start of today to
                                                                // one year later, and clone keeps the passed-in date
                                                                // unchanged. eventDetails collects agents, then
                                                                // teams, then the ticket, in that order, and the
                                                                // write ends inside an open double quote for the
                                                                // Teams label.
                                                                __w.Write("';\r\n$.fullCalendar.views.list.defaults.visibleRange = function (now) { return { start: now.clone().startOf('day'), end: now.clone().add(1, 'years') }; };\r\n\r\n// an event's details (its agents, teams and ticket) and title, as the calendar shows them\r\n$.fullCalendar.eventDetails = function (event) {\r\n    var details = [];\r\n    if (event.agents) details.push(event.agents);\r\n    if (event.teams) details.push(\"");

            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/fullcalendar/fullcalendar.js.aspx",
                        183330,
                        54,
                        false});
            #line 224 "..\..\fullcalendar\fullcalendar.js.aspx"
                                                                                                 __w.Write(GARTATRO.Tr.Do("Teams", GARTATRO.Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/fullcalendar/fullcalendar.js.aspx",
                        183384,
                        2826,
                        true});
            #line 224 "..\..\fullcalendar\fullcalendar.js.aspx"
                                                                                                                 // This closes the Teams string and adds ": " plus
                                                                                                                 // the team names, then opens the quote for the
                                                                                                                 // Ticket label.
                                                                                                                 __w.Write(": \" + event.teams);\r\n    if (event.ticketid) details.push(\"");

            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/fullcalendar/fullcalendar.js.aspx",
                        186210,
                        55,
                        false});
            #line 224 "..\..\fullcalendar\fullcalendar.js.aspx"
                                                                                                                                 __w.Write(GARTATRO.Tr.Do("Ticket", GARTATRO.Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/fullcalendar/fullcalendar.js.aspx",
                        186265,
                        346,
                        true});
            #line 224 "..\..\fullcalendar\fullcalendar.js.aspx"
                                                                                                                                     // For agents "A", teams "T1", ticketid 42 and
                                                                                                                                     // subject "Login", eventDetails returns "A, Teams:
                                                                                                                                     // T1, Ticket #42: Login", with the labels
                                                                                                                                     // translated. Empty or missing fields are skipped,
                                                                                                                                     // so an event with none of them yields "". The write
                                                                                                                                     // then opens the quote for eventTitle's Ticket
                                                                                                                                     // label.
                                                                                                                                     __w.Write(" #\" + event.ticketid + (event.subject ? \": \" + event.subject : \"\"));\r\n    return details.join(', ');\r\n};\r\n$.fullCalendar.eventTitle = function (event) {\r\n    return event.ticketid ? \"");

            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/fullcalendar/fullcalendar.js.aspx",
                        186611,
                        55,
                        false});
            #line 224 "..\..\fullcalendar\fullcalendar.js.aspx"
                                                                                                                                                                           __w.Write(GARTATRO.Tr.Do("Ticket", GARTATRO.Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/fullcalendar/fullcalendar.js.aspx",
                        186666,
                        2873,
                        true});
            #line 224 "..\..\fullcalendar\fullcalendar.js.aspx"
                                                                                                                                                                                    // With ticketid 7 and title "X", eventTitle gives
                                                                                                                                                                                    // "Ticket #7: X"; without a ticketid it returns the
                                                                                                                                                                                    // title unchanged.
                                                                                                                                                                                    __w.Write(" #\" + event.ticketid + \": \" + event.title : event.title;\r\n};\r\n");

            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
        }
        
        /// <summary>
        /// Resolved once when the type is initialised and null when the helper is unavailable,
        /// which turns every begin-tracing call into a no-op.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = global::ASP.fullcalendar_fullcalendar_js_aspx.__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = global::ASP.fullcalendar_fullcalendar_js_aspx.__PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Loads the tracing helper type by assembly-qualified name. throwOnError is false, so a
        /// missing assembly yields null instead of an exception, and ignoreCase is false.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            global::System.Type type = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microso" +
                    "ft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, P" +
                    "ublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((type != null)) {
                // GetMethod returns null when no public method has this name, which also disables
                // tracing.
                return type.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.fullcalendar_fullcalendar_js_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                // Invoked with a null target because the helper method is static; the parameters
                // array is passed through unchanged.
                global::ASP.fullcalendar_fullcalendar_js_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.fullcalendar_fullcalendar_js_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                // Mirrors the begin call and receives only the writer, closing the span the
                // preceding begin call opened.
                global::ASP.fullcalendar_fullcalendar_js_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base setup runs first, then the tree build that sets headers and the render
            // delegate, then dependencies are attached, and request validation is enabled last.
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.fullcalendar_fullcalendar_js_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed value is returned for this page type.
            return -1618563296;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // No request-specific work happens here; the base page pipeline drives initialisation
            // and the render delegate.
            base.ProcessRequest(context);
        }
    }
}

namespace __ASP {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    #line 1 "..\..\fullcalendar\fullcalendar.js.aspx"
    /// <summary>
    /// The private constructor blocks instances of the factory itself; its static method returns a
    /// new page object on each call.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    internal class FastObjectFactory_app_web_aizxyy4e {
        
        private FastObjectFactory_app_web_aizxyy4e() {
        }
        
        private static object Create_ASP_fullcalendar_fullcalendar_js_aspx() {
            return new global::ASP.fullcalendar_fullcalendar_js_aspx();
        }
    }
}
#pragma warning restore 1591
