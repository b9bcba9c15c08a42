/*
 * Serves the ticket page's stylesheet. Construction records a static dependency on the page's own
 * file, and FrameworkInitialize installs a render delegate and attaches that dependency. On
 * render, the page declares a CSS content type with a seven-day expiry, then writes fixed CSS.
 * General.PathPrefix() is placed in front of the arrow_refresh.png and add.png icon URLs. Every
 * output piece sits between tracing calls that do nothing when the tracing helper type cannot be
 * found.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Read-only session access lets concurrent requests for this stylesheet avoid the exclusive
    /// session lock; no session value is read.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class css_ticket_css_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time build of __fileDependencies; instances created after the first skip
        /// it.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Shared by all instances and added to each one during FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public css_ticket_css_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/css/ticket.css.aspx";
            if ((global::ASP.css_ticket_css_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/css/ticket.css.aspx";
                global::ASP.css_ticket_css_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.css_ticket_css_aspx.@__initialized = true;
            }
            // The value is in seconds, about 347 days, and is applied on every construction.
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// False disables name-based wiring of page event handlers; the render delegate produces
        /// all output.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                // Throws InvalidCastException if the current application object is not a
                // global_asax.
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.css_ticket_css_aspx @__ctrl) {
            // Sets UTF-8 output and turns off view state and event validation. The culture is set
            // before rendering. The delegate routes rendering to __Render__control1.
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes six pieces in order: a fixed run ending in url(', the prefix, a fixed run ending
        /// in url(', the prefix, and two fixed runs. Each begin trace receives the writer, the
        /// path, two position numbers and a literal flag.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            object[] @__tracingData;
            @__tracingData = new object[5];
            @__tracingData[0] = @__w;
            @__tracingData[1] = "/css/ticket.css.aspx";
            @__tracingData[2] = 285;
            @__tracingData[3] = 104;
            @__tracingData[4] = false;
            this.@__PageInspector_BeginRenderTracing(@__tracingData);
            // Declares the body as CSS so browsers apply it as a stylesheet.
            global::System.Web.HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            // Expires is in minutes: 10080 equals seven days of client caching.
            this.Response.Expires = 10080;
            @__tracingData = new object[1];
            @__tracingData[0] = @__w;
            this.@__PageInspector_EndRenderTracing(@__tracingData);
            @__tracingData = new object[5];
            @__tracingData[0] = @__w;
            @__tracingData[1] = "/css/ticket.css.aspx";
            @__tracingData[2] = 389;
            @__tracingData[3] = 700;
            @__tracingData[4] = true;
            this.@__PageInspector_BeginRenderTracing(@__tracingData);
            @__w.Write("/* The ticket page's style */\r\n#ticketcontent {\r\n    padding: 10px;\r\n}\r\n.ticketnote {\r\n    margin-bottom: 10px;\r\n    padding: 8px;\r\n    border: 1px solid #dddddd;\r\n}\r\n.ticketnote.internal {\r\n    background-color: #fffbe6;\r\n}\r\na.refresh {\r\n    background: url('");
            @__tracingData = new object[1];
            @__tracingData[0] = @__w;
            this.@__PageInspector_EndRenderTracing(@__tracingData);
            @__tracingData = new object[5];
            @__tracingData[0] = @__w;
            @__tracingData[1] = "/css/ticket.css.aspx";
            @__tracingData[2] = 1089;
            @__tracingData[3] = 25;
            @__tracingData[4] = false;
            this.@__PageInspector_BeginRenderTracing(@__tracingData);
            // Written with no separator, so "images/arrow_refresh.png" is appended directly to
            // whatever the prefix returns.
            @__w.Write(global::GARTATRO.General.PathPrefix());
            @__tracingData = new object[1];
            @__tracingData[0] = @__w;
            this.@__PageInspector_EndRenderTracing(@__tracingData);
            @__tracingData = new object[5];
            @__tracingData[0] = @__w;
            @__tracingData[1] = "/css/ticket.css.aspx";
            @__tracingData[2] = 1114;
            @__tracingData[3] = 123;
            @__tracingData[4] = true;
            this.@__PageInspector_BeginRenderTracing(@__tracingData);
            @__w.Write("images/arrow_refresh.png\') no-repeat left;\r\n    padding-left: 16px;\r\n}\r\n       " +
                    "\r\na.add {\r\n          \r\n    background: url(\'");
            @__tracingData = new object[1];
            @__tracingData[0] = @__w;
            this.@__PageInspector_EndRenderTracing(@__tracingData);
            @__tracingData = new object[5];
            @__tracingData[0] = @__w;
            @__tracingData[1] = "/css/ticket.css.aspx";
            @__tracingData[2] = 1237;
            @__tracingData[3] = 25;
            @__tracingData[4] = false;
            this.@__PageInspector_BeginRenderTracing(@__tracingData);
            // The same prefix starts the add.png path for a.add links.
            @__w.Write(global::GARTATRO.General.PathPrefix());
            @__tracingData = new object[1];
            @__tracingData[0] = @__w;
            this.@__PageInspector_EndRenderTracing(@__tracingData);
            @__tracingData = new object[5];
            @__tracingData[0] = @__w;
            @__tracingData[1] = "/css/ticket.css.aspx";
            @__tracingData[2] = 1262;
            @__tracingData[3] = 17528;
            @__tracingData[4] = true;
            this.@__PageInspector_BeginRenderTracing(@__tracingData);
            @__w.Write("images/add.png') no-repeat left;\r\n    padding-left: 16px;\r\n}\r\n.ticketproperties td {\r\n    padding: 3px 6px;\r\n}");
            @__tracingData = new object[1];
            @__tracingData[0] = @__w;
            this.@__PageInspector_EndRenderTracing(@__tracingData);
            @__tracingData = new object[5];
            @__tracingData[0] = @__w;
            @__tracingData[1] = "/css/ticket.css.aspx";
            @__tracingData[2] = 18877;
            @__tracingData[3] = 448;
            @__tracingData[4] = true;
            this.@__PageInspector_BeginRenderTracing(@__tracingData);
            // Written as its own piece after the properties rules, with its own tracing pair;
            // nothing is written between the two runs.
            @__w.Write(".ticketattachment {\r\n    display: inline-block;\r\n    margin-right: 8px;\r\n}");
            @__tracingData = new object[1];
            @__tracingData[0] = @__w;
            this.@__PageInspector_EndRenderTracing(@__tracingData);
        }
        
        /// <summary>
        /// Returns null when the helper type cannot be resolved (throwOnError is false) or when it
        /// has no public method by that name.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            global::System.Type helpers;
            helpers = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualSt" +
                    "udio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken" +
                    "=b03f5f7f11d50a3a", false, false);
            if ((helpers != null)) {
                return helpers.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Does nothing when the begin helper was not found; otherwise it invokes the helper
        /// statically with the given arguments.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.css_ticket_css_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.css_ticket_css_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Same null check for the end helper, which receives a one-element array holding the
        /// writer.
        /// </summary>
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.css_ticket_css_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.css_ticket_css_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Runs after the constructor has filled the shared dependency list. Base
            // initialization, then the control tree, then the dependencies keeps the delegate in
            // place before any render.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.css_ticket_css_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Both lookups happen once, when the type is initialized, and are cached for all requests.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed value for this page type, distinct from the knowledgebase page's value.
            return -1252864441;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Forwards to the base page pipeline, which builds, renders and completes the
            // response.
            base.ProcessRequest(context);
        }
    }
}
