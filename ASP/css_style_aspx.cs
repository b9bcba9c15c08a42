/*
 * Serves the site's general stylesheet. Each request writes a UTF-8 byte order mark, adds a
 * text/css header and a 10080-minute expiry, then writes fixed CSS blocks in order. Several icon
 * rules build their image URLs at request time by writing General.PathPrefix() between two
 * literals. The constructor fills a per-type static dependency list once, and FrameworkInitialize
 * installs the render delegate and attaches that list. Tracing calls wrap every block and do
 * nothing when the helper type cannot be loaded.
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
    ///css_style_aspx 的派生类
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class css_style_aspx : global::System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Only the first constructor that finds this false builds the shared dependency list.
        /// Every later one reuses it.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;

        
        /// <summary>
        /// Filled by the constructor and read by FrameworkInitialize, so the constructor has to run
        /// first.
        /// </summary>
        private static object @__fileDependencies;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public css_style_aspx() {
            string[] dependencies;
            // The same virtual path is used as the page's only file dependency.
            this.AppRelativeVirtualPath = "~/css/style.aspx";
            if ((ASP.css_style_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/css/style.aspx";
                ASP.css_style_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.css_style_aspx.@__initialized = true;
            }
            // Set on each new instance; the value is in seconds.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// The explicit cast throws InvalidCastException when the context's profile is not a
        /// DefaultProfile.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// False means no automatic wiring of handlers like Page_Load, so the render delegate alone
        /// writes output.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }

        /// <summary>
        /// The cast fails if the running application instance is not of this class.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.css_style_aspx @__ctrl) {
            // UTF-8 matches the byte order mark written at the start of rendering.
            this.ResponseEncoding = "utf-8";
            // No view state or event validation is needed, because the output holds no form or
            // controls that post back.
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            // After this call, rendering the page runs __Render__control1 in place of rendering
            // child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        /// <summary>
        /// Writes the stylesheet as a fixed sequence of literal and code pieces. The last tracing
        /// flag is true for literal pieces and false for code pieces. Rules split across writes,
        /// such as each url(" with its prefix, only form valid CSS when written in this order.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/style.aspx", 0, 1, true });
            @__w.Write("\uFEFF");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/style.aspx", 212, 104, false });
            
            #line 1 "D:\work\99.Mine\LansweeperClientView\css\style.aspx"

// Adding the header after the BOM depends on the response still being unflushed at this point.
System.Web.HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
// Expires is counted in minutes: 7 * 24 * 60 = 10080.
Response.Expires = 7 * 24 * 60; //7 days


            
            #line default
            #line hidden
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/style.aspx", 316, 25303, true });
            @__w.Write("/* The site's general style */\r\nbody {\r\n    margin: 0;\r\n    font-family: Arial, Helvetica, sans-serif;\r\n    font-size: 12px;\r\n    color: #333333;\r\n}\r\na, a:visited {\r\n    color: #2b6ca3;\r\n    text-decoration: none;\r\n}\r\na:hover {\r\n    text-decoration: underline;\r\n}\r\nimg {\r\n    border: none;\r\n}\r\n.hidden {\r\n    display: none;\r\n}\r\n.btn {\r\n    cursor: pointer;\r\n}");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/style.aspx", 26083, 4594, true });
            // tr.dummy has specificity (0,1,1) and #scanningtargets tr.dummy has (1,1,1), so the
            // ID rule's table-row wins wherever it applies. .DoulbeClickTable tr.dummy, at
            // (0,2,1), also wins over the hiding rule. The same holds for #groupsTbl td.dummy
            // against td.dummy, which restores table-cell.
            @__w.Write("/* tables of lists and configuration screens */\r\ntable.configtable, table.list {\r\n    width: 100%;\r\n    border-collapse: collapse;\r\n}\r\ntable.configtable th, table.list th {\r\n    text-align: left;\r\n    padding: 4px 6px;\r\n    background-color: #eeeeee;\r\n    border-bottom: 1px solid #cccccc;\r\n}\r\ntable.configtable td, table.list td {\r\n    padding: 4px 6px;\r\n    border-bottom: 1px solid #eeeeee;\r\n}\r\n.configbar, .configbartop {\r\n    padding: 6px 0;\r\n}\r\n/* a table's template row (the empty row that an added row copies) and its hidden cells (the ids that its actions are posted) */\r\ntr.dummy, td.dummy, th.dummy, td.nodisplay {\r\n    display: none;\r\n}\r\n/* but the scanning targets page's lists name their columns in a tr.dummy, and the domain controllers' last one adds one */\r\n.DoulbeClickTable tr.dummy, #scanningtargets tr.dummy, #scanningexclusions tr.dummy, #eventsources tr.dummy {\r\n    display: table-row;\r\n}\r\n/* and the asset groups' lists mark their count and id cells td.dummy under heads of their own */\r\n#groupsTbl td.dummy, #dynAssetGroupTbl td.dummy {\r\n    display: table-cell;\r\n}");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/style.aspx", 30783, 20460, true });
            // The credential icons are chosen by an exact match on the title attribute. An element
            // with any other title still gets the 16x16 inline box but no background image.
            @__w.Write("/* the credential types' icons */\r\n.credentialType {\r\n    display: inline-block;\r\n    width: 16px;\r\n    height: 16px;\r\n}\r\n.credentialType[title=\"Windows\"]{background: url(\"");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/style.aspx", 51243, 27, false });
            // The prefix is written directly before "images/Windows16.png", so any slash between
            // the two must come from the prefix.
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/style.aspx", 51270, 90, true });
            // Closes the Windows rule and opens the SNMP rule's url(". Each following write pair
            // repeats this prefix-then-image pattern.
            @__w.Write("images/Windows16.png\") no-repeat center;}\r\n.credentialType[title=\"SNMP\"]{background: url(\"");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/style.aspx", 51360, 27, false });
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/style.aspx", 51387, 86, true });
            @__w.Write("images/SNMP16.png\") no-repeat center;}\r\n.credentialType[title=\"SSH\"]{background: url(\"");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/style.aspx", 51473, 27, false });
            // Fills in the SSH icon's URL. Like each prefix write here, it calls PathPrefix again
            // instead of reusing an earlier result.
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/style.aspx", 51500, 88, true });
            @__w.Write("images/SSH16.png\") no-repeat center;}\r\n.credentialType[title=\"VMware\"]{background: url(\"");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/style.aspx", 51588, 27, false });
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/style.aspx", 51615, 99, true });
            // Closes the VMware rule and opens the SSHCertificate rule. That title needs the full
            // exact string "SSHCertificate", so the shorter "SSH" rule does not match it.
            @__w.Write("images/VMware16.png\") no-repeat center;}\r\n.credentialType[title=\"SSHCertificate\"]{background: url(\"");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/style.aspx", 51714, 27, false });
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/style.aspx", 51741, 22318, true });
            // Closes the last credential rule and starts the notification rules. The literal ends
            // inside the url(' of .dismissevent, and the next write fills in its prefix.
            @__w.Write("images/SSHCertificate16.png\") no-repeat center;}\r\n\r\n/* the notifications and reminders of the top menu */\r\n.notificationcheck {\r\n    cursor: pointer;\r\n}\r\n.snoozeevent {\r\n    margin-top: 4px;\r\n}\r\n.dismissevent {\r\n    padding-left: 14px;\r\n    background: url('");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/style.aspx", 74059, 25, false });
            // Prefix for the tick icon shown by .dismissevent.
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/style.aspx", 74084, 151, true });
            // Finishes .dismissevent with a 12px scaled background and opens the url(' of the
            // cross icon for b elements inside .snoozeevent.
            @__w.Write("images/tick.png') no-repeat;\r\n        background-size: 12px; \r\n    }\r\n    .snoozeevent b\r\n    {\r\n        padding-left: 14px;\r\n        background: url('");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/style.aspx", 74235, 25, false });
            // Prefix for the cross icon of .snoozeevent b.
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/style.aspx", 74260, 10975, true });
            // Closes the .snoozeevent b rule. The indented closing brace has no effect on how the
            // CSS is read.
            @__w.Write("images/cross.png') no-repeat;\r\n        background-size: 12px;\r\n    }");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/style.aspx", 85339, 346, true });
            // Sets a 12px font size on .ui-dialog boxes.
            @__w.Write("/* dialogs */\r\n.ui-dialog {\r\n    font-size: 12px;\r\n}");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/css/style.aspx", 85700, 3809, true });
            // .message gives a padded, bordered box, and .error sets red text. The two rules are
            // independent.
            @__w.Write("/* messages */\r\n.message {\r\n    padding: 8px;\r\n    border: 1px solid #cccccc;\r\n    background-color: #ffffee;\r\n}\r\n.error {\r\n    color: #cc0000;\r\n}");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
        }

        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            // A missing type or method gives null instead of an exception, because throwOnError is
            // false. ignoreCase is false, so names must match exactly.
            System.Type type = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((type != null)) {
                return type.GetMethod(helperName);
            }
            return null;
        }
        /// <summary>
        /// Forwards the writer and position arguments to the helper through reflection, and only
        /// when the helper was found. Otherwise rendering goes on without tracing.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((ASP.css_style_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                ASP.css_style_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((ASP.css_style_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                ASP.css_style_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base setup runs before the control tree, which sets the encoding and the render
            // delegate.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // Attaches the dependency list stored by the constructor.
            this.AddWrappedFileDependencies(ASP.css_style_aspx.@__fileDependencies);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -991234705;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Initialized once with the type, before any instance exists. A null here turns off
        /// tracing for the whole process.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = ASP.css_style_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = ASP.css_style_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
    }
}
