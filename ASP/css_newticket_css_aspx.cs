/*
 * Serves the new ticket form's stylesheet. Each request writes a UTF-8 byte order mark, sets a
 * text/css header and a 10080-minute expiry, then writes fixed CSS in which one image URL is
 * assembled at request time. The constructor fills a per-type static dependency list once.
 * FrameworkInitialize then installs the render delegate and attaches that list. Tracing calls wrap
 * each written block and do nothing when the helper type cannot be loaded.
 */
namespace ASP {
    
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    ///css_newticket_css_aspx 的派生类
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class css_newticket_css_aspx : global::System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time build of the shared dependency list. Only the first constructor to
        /// see it false builds the list.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;

        
        /// <summary>
        /// The dependency list read by every instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public css_newticket_css_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/css/NewTicket.css.aspx";
            if ((ASP.css_newticket_css_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/css/NewTicket.css.aspx";
                ASP.css_newticket_css_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.css_newticket_css_aspx.@__initialized = true;
            }
            // Applies to each new instance; ScriptTimeout is counted in seconds.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// The explicit cast throws InvalidCastException if the request's profile is not a
        /// DefaultProfile.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// With automatic event hookup off, handlers named like Page_Load are not wired, so output
        /// comes only from the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }

        /// <summary>
        /// Typed access to the application object. The cast fails if the context's application
        /// instance is of another class.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.css_newticket_css_aspx @__ctrl) {
            // Matches the byte order mark written at the start of rendering.
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            // Rendering now goes through __Render__control1 alone, instead of through child
            // controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        /// <summary>
        /// The output is built in strict order. The last tracing flag is true around literal text
        /// and false around code.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/NewTicket.css.aspx", 0, 1, true });
            @__w.Write("\uFEFF");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/NewTicket.css.aspx", 213, 104, false });
            
            #line 1 "D:\work\99.Mine\LansweeperClientView\css\NewTicket.css.aspx"

// The header is added after the BOM is written, so it depends on the output not having been
// flushed yet.
System.Web.HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
// The value is in minutes: 7 * 24 * 60 = 10080.
Response.Expires = 7 * 24 * 60; //7 days


            
            #line default
            #line hidden
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/NewTicket.css.aspx", 317, 950, true });
            // This literal ends inside the url(" of .newticketloading. The next two writes finish
            // that rule, so the three writes must stay in this order.
            @__w.Write("/* The new ticket form's style */\r\n#newticketform {\r\n    padding: 10px;\r\n}\r\n#newticketform table {\r\n    width: 100%;\r\n    border-collapse: collapse;\r\n}\r\n#newticketform td {\r\n    padding: 4px;\r\n    vertical-align: top;\r\n}\r\n#newticketform input[type=\"text\"],\r\n#newticketform select,\r\n#newticketform textarea {\r\n    width: 100%;\r\n    box-sizing: border-box;\r\n}\r\n.newticketloading {\r\n    padding-left: 20px;\r\n    background: url(\"");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/NewTicket.css.aspx", 1267, 25, false });
            // The prefix is written with no separator before "images/loading.gif", giving
            // url("<prefix>images/loading.gif"). Any slash between the two must come from the
            // prefix itself.
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/NewTicket.css.aspx", 1292, 2576, true });
            // Closes the url(" opened above and writes the submit and required-field rules.
            @__w.Write("images/loading.gif\") no-repeat left center;\r\n}\r\n.newticketsubmit {\r\n    margin-top: 10px;\r\n}\r\n.required {\r\n    color: #cc0000;\r\n}");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
        }

        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            // A missing type gives null instead of an exception (throwOnError false), and the name
            // must match exactly (ignoreCase false). GetMethod also gives null when no such method
            // exists.
            System.Type type = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((type != null)) {
                return type.GetMethod(helperName);
            }
            return null;
        }
        /// <summary>
        /// Calls the helper through reflection only when it was found. Otherwise tracing is skipped
        /// and rendering goes on.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((ASP.css_newticket_css_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                ASP.css_newticket_css_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((ASP.css_newticket_css_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                ASP.css_newticket_css_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base setup must come first, then the control tree that sets the encoding and
            // render delegate.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // Uses the list the constructor stored, so construction must come before this call.
            this.AddWrappedFileDependencies(ASP.css_newticket_css_aspx.@__fileDependencies);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1252864441;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Runs once, when the type is initialized. A null result turns off tracing for every
        /// instance.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = ASP.css_newticket_css_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = ASP.css_newticket_css_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
    }
}
