/*
 * Renders an HTML table of scan configurations for one asset, named by the AssetID request value,
 * after a permission check. The render method calls the scanning-targets role check first. It then
 * fetches rows from the database with the asset as @comp and writes one table row per result: a
 * status icon, configuration name, wait days, last scan time and scan time. Session state is
 * read-only here. Every markup chunk and code block is wrapped in optional tracing calls that do
 * nothing when the tracing type is absent.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Diagnostics;
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class scannedpc_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Returns null instead of throwing when the tracing type cannot be loaded, because both
        /// throwOnError and ignoreCase are false. The wrapper methods below rely on that null to
        /// skip tracing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            Type helpersType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Both method handles are resolved once, when the class is first used, and are shared by
        /// all requests. Either handle may be null.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = ASP.scannedpc_aspx.__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = ASP.scannedpc_aspx.__PageInspector_LoadHelper("EndRenderTracing");
        
        private static bool __initialized;
        
        private static object __stringResource;
        
        private static object __fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public scannedpc_aspx() {
            this.AppRelativeVirtualPath = "~/scannedpc.aspx";
            // Only the first instance builds the dependency list, and every later instance reuses
            // the static value.
            if ((ASP.scannedpc_aspx.__initialized == false)) {
                ASP.scannedpc_aspx.__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                            "~/scannedpc.aspx"});
                ASP.scannedpc_aspx.__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 allows about 347 days before the request is
            // cut off.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Casts the context's profile to DefaultProfile, so a configured profile of another type
        /// throws InvalidCastException on access.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops handlers such as Page_Load from being wired up by name, so the
        /// page does only what its render method does.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Casts the running application object to global_asax; any other type throws
        /// InvalidCastException here.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(ASP.scannedpc_aspx __ctrl) {
            // The table goes out as UTF-8 HTML with view state and event validation turned off.
            __ctrl.ContentType = "text/html";
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // Rendering is routed through __Render__control1 instead of child controls, so the
            // page output is exactly what that method writes.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Each traced block passes the writer, the page path, two position numbers and a flag
            // to the tracer. The flag differs between literal markup chunks and code blocks.
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 261, 77, false});
// The permission check runs before any markup is written, so its effect on the response comes
// before the table starts.
GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessScanningTargets);
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 338, 68, true});
            __w.Write("\n<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"sml\">\n    ");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 406, 159, false});
// AssetID is read from the combined request collections and passed as @comp. Each returned row
// becomes one table row, and an empty result leaves only the header row between the table tags.
System.Data.DataTable lasttimeDt = GARTATRO.DB.ExecuteObject("web50lastscancomp", true, GARTATRO.DB.NewDBParameter("@comp", Request["AssetID"]));
int linkCount = 0;
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 565, 438, true});
            __w.Write("\n    <tr>\n        <td class=\"tblcell\">&nbsp;</td>\n        <td class=\"tblcell\">Scan</td>\n        <td class=\"tblcell\" align=\"right\">Wait days</td>\n        <td class=\"tblcell\" align=\"right\">Last scanned</td>\n        <td class=\"tblcell\" align=\"right\">Scan time</td>\n    </tr>\n    ");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1003, 59, false});
foreach (DataRow drow in lasttimeDt.Rows) {
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1062, 77, true});
            __w.Write("\n    <tr>\n        <td width=\"16\" align=\"center\" valign=\"middle\">\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1139, 61, false});
// A last-scan value that converts to an empty string, as a database null does, shows nok.png. Any
// other value shows clock.png. Both image paths start with the prefix from PathPrefix.
if (drow["Lasttime"].ToString() == "") {
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1200, 23, true});
            __w.Write("\n            <img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1223, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1248, 31, true});
            __w.Write("images/nok.png\" />\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1279, 43, false});
} else {
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1322, 23, true});
            __w.Write("\n            <img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1345, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1370, 33, true});
            __w.Write("images/clock.png\" />\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1403, 6, false});
}
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1409, 53, true});
            __w.Write("\n        </td>\n        <td align=\"left\">\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1462, 43, false});
// The configuration name goes through MakeTextok and is then HTML-encoded, so characters such as <
// or & show up as text, not markup.
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.MakeTextok(drow["CFGname"])));
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1505, 60, true});
            __w.Write("&nbsp;\n        </td>\n        <td align=\"right\">\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1565, 24, false});
// Wait days are written HTML-encoded as stored, followed by a non-breaking space.
__w.Write(System.Web.HttpUtility.HtmlEncode(drow["Waitdays"]));
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1589, 60, true});
            __w.Write("&nbsp;\n        </td>\n        <td align=\"right\">\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1649, 26, false});
// If encoding or writing the last-scan time throws, the cell gets a non-breaking space instead, so
// one bad value does not abort the table. The lower-case column name still resolves because
// DataRow column lookup falls back to a case-insensitive match.
try {
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1688, 24, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(drow["lasttime"]));
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1712, 19, true});
            __w.Write("&nbsp;\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1731, 44, false});
} catch {
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1775, 32, true});
            __w.Write("\n            &nbsp;\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1807, 6, false});
}
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1813, 54, true});
            __w.Write("\n        </td>\n        <td align=\"right\">\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1867, 26, false});
// Scan time is converted to a double and formatted with N2, which gives two decimals with group
// separators in the current culture. Under en-US, for example, 1234.5 becomes 1,234.50. A null or
// non-numeric value makes the conversion throw, and the catch writes a blank cell.
try {
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1906, 57, false});
__w.Write(System.Convert.ToDouble(drow["Scantime"]).ToString("N2"));
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1963, 13, true});
            __w.Write("\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 1976, 44, false});
} catch {
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 2020, 32, true});
            __w.Write("\n            &nbsp;\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 2052, 6, false});
}
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 2058, 29, true});
            __w.Write("\n        </td>\n    </tr>\n    ");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 2087, 26, false});
linkCount++;
}
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/scannedpc.aspx", 2113, 10, true});
            // The closing tag is written after the loop in every case, including when no rows came
            // back.
            __w.Write("\n</table>\n");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
        }

        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            // Invocation is skipped when the helper was not found, so tracing costs only a null
            // check where that type is absent.
            if ((ASP.scannedpc_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                ASP.scannedpc_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((ASP.scannedpc_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                ASP.scannedpc_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.scannedpc_aspx.__fileDependencies);
            // ValidateInput turns on checks of form, query string and cookie values as they are
            // read. As a result, an AssetID containing markup-like input throws
            // HttpRequestValidationException when the render method reads it.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -950543551;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
