/*
 * Serves a stylesheet for the client master page. Each request writes a UTF-8 byte order mark,
 * sets a text/css header and an expiry, then writes fixed CSS followed by one of two blocks chosen
 * by the customheader request value. The constructor builds the page's file dependency list once
 * per type into static fields. FrameworkInitialize, which runs after construction, attaches that
 * list and installs the render delegate that produces all output. Each written block is wrapped in
 * tracing calls that do nothing when the tracing helper type cannot be loaded.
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
    ///css_client_master_css_aspx 的派生类
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class css_client_master_css_aspx : global::System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor that runs, so the dependency list is built once per type
        /// and later instances skip that branch.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;

        
        /// <summary>
        /// Shared by all instances. FrameworkInitialize reads it, so the constructor must fill it
        /// first.
        /// </summary>
        private static object @__fileDependencies;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public css_client_master_css_aspx() {
            string[] dependencies;
            // The page's own virtual path, which is also the only file it depends on.
            this.AppRelativeVirtualPath = "~/css/Client.master.css.aspx";
            if ((ASP.css_client_master_css_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/css/Client.master.css.aspx";
                ASP.css_client_master_css_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.css_client_master_css_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Typed view of the request's profile. The explicit cast throws InvalidCastException if
        /// the context holds a profile of another type.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// Returning false turns off automatic hookup of handlers such as Page_Load, so the render
        /// delegate is the only place output comes from.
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
        private void @__BuildControlTree(global::ASP.css_client_master_css_aspx @__ctrl) {
            // UTF-8 output matches the byte order mark that the render method writes first.
            this.ResponseEncoding = "utf-8";
            // View state and event validation are off because the rendered text contains no form
            // or posting controls.
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            // From here on, rendering the page calls __Render__control1 with the response writer
            // instead of rendering a child control collection.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        /// <summary>
        /// Writes the BOM, sets the headers, writes the base rules, then writes exactly one of two
        /// conditional blocks. Each step sits inside a Begin/End tracing pair whose last flag is
        /// true around literal text and false around code.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/Client.master.css.aspx", 0, 1, true });
            @__w.Write("\uFEFF");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/Client.master.css.aspx", 183, 102, false });
            
            #line 1 "D:\work\99.Mine\LansweeperClientView\css\Client.master.css.aspx"

// The headers are added after the BOM is written. This relies on the response not having been
// flushed yet.
System.Web.HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
// Expires is measured in minutes, so 7 * 24 * 60 gives 10080.
Response.Expires = 7 * 24 * 60; //7 days


            
            #line default
            #line hidden
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/Client.master.css.aspx", 285, 444, true });
            // Base rules for every request. The 70px .grtop height here is replaced by the default
            // block below, because with equal specificity the later rule wins.
            @__w.Write("/* The client (help desk portal) master's style */\r\nbody {\r\n    margin: 0;\r\n    font-family: Arial, Helvetica, sans-serif;\r\n    font-size: 12px;\r\n    color: #333333;\r\n    background-color: #f4f4f4;\r\n}\r\na {\r\n    color: #2b6ca3;\r\n    text-decoration: none;\r\n}\r\n#clientcontent {\r\n    margin: 10px auto;\r\n    padding: 10px;\r\n    max-width: 1000px;\r\n    background-color: #ffffff;\r\n}\r\n.grtop {\r\n    height: 70px;\r\n    background-color: #3a3a3a;\r\n    color: #ffffff;\r\n}\r\n/* the header's lists (an agent's), under its icons: their arrows are placed by Client.master.js */\r\n#notificationsdiv, #unassignedticketsdiv, #emailservererrorsdiv, #eventremindersdiv {\r\n    top: 44px;\r\n    right: 5px;\r\n    width: 420px;\r\n    max-height: 500px;\r\n    overflow-y: auto;\r\n    padding: 5px;\r\n    background-color: #ffffff;\r\n    border: 1px solid #b6b6b6;\r\n}\r\n.notificationhistoryid {\r\n    display: none;\r\n}");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/Client.master.css.aspx", 729, 42, false });
            
            #line 15 "D:\work\99.Mine\LansweeperClientView\css\Client.master.css.aspx"
 // Request[...] looks through the query string, form, cookies and server variables. Only the exact
 // string "1" selects the custom header block; a missing value (null) or any other text goes to
 // the else block.
 if (Request["customheader"] == "1") { 
            
            #line default
            #line hidden
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/Client.master.css.aspx", 771, 338, true });
            // Custom header variant. It adds only the #customheader rule, so .grtop keeps its 70px
            // height.
            @__w.Write("    /* a custom header stands above the menu bar */\r\n    #customheader {\r\n        display: block;\r\n        height: 32px;\r\n        overflow: hidden;\r\n    }");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/Client.master.css.aspx", 1109, 14, false });
            
            #line 20 "D:\work\99.Mine\LansweeperClientView\css\Client.master.css.aspx"
 } else { 
            
            #line default
            #line hidden
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/Client.master.css.aspx", 1123, 240, true });
            // Default variant. It redefines .grtop as 40px and adds hover, snooze-select and
            // error-list rules. It uses bare \n line breaks, which CSS treats the same as \r\n.
            @__w.Write("\n    .grtop {height: 40px;} \n    #userdetails:hover \n    {\n        background: #575757;\n    }\n    .snoozeselect option {\n        margin-left: 3px;\n        padding: 0px;\n    }\n    #emailservererrorsdiv span {\n        min-width: 400px;\n    }\n");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/Client.master.css.aspx", 1363, 7, false });
            
            #line 28 "D:\work\99.Mine\LansweeperClientView\css\Client.master.css.aspx"
 } 
            
            #line default
            #line hidden
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
        }

        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            // throwOnError is false, so a missing assembly returns null instead of throwing.
            // ignoreCase is false, so the name must match exactly.
            System.Type type = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((type != null)) {
                return type.GetMethod(helperName);
            }
            return null;
        }
        /// <summary>
        /// Passes the writer and position arguments to the helper through reflection. It does
        /// nothing when the helper is null.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((ASP.css_client_master_css_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                ASP.css_client_master_css_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((ASP.css_client_master_css_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                ASP.css_client_master_css_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base setup has to run before the control tree is built.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // Attaches the dependency list that the constructor filled in.
            this.AddWrappedFileDependencies(ASP.css_client_master_css_aspx.@__fileDependencies);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 369184611;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Static initializers run before any instance exists, so each helper is looked up once per
        /// type and stays null for the process if it is absent.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = ASP.css_client_master_css_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = ASP.css_client_master_css_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
    }
}
