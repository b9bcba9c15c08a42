/*
 * Renders the Windows OS widget. It sets no-cache headers and calls CheckRoleRedirect with
 * WebsiteAccess, then runs one SQL query that counts assets per OS name and service pack. For each
 * result row it writes a 160px floating box containing an icon, a link to the report page filtered
 * by that OS and service pack, the name with an optional " SP" suffix, and the count. When the
 * query returns no rows, no markup is written at all. Construction, FrameworkInitialize, the
 * render delegate and the optional Page Inspector tracing follow the same pattern as the other
 * widget pages.
 */
using System;
using System.Data;

namespace ASP
{
    /// <summary>
    /// Request handler for ~/Widgets/WindowsOS.aspx, deriving directly from Page with read-only
    /// session access.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScope()]
    public class widgets_windowsos_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
    {
        /// <summary>
        /// Guards the one-time setup of __fileDependencies in the constructor; being static, it is
        /// shared by all instances.
        /// </summary>
        private static bool __initialized;
        
        private static object __stringResource;
        
        /// <summary>
        /// Built once from the page's virtual path, then registered on every FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            // Runs before the string resource, control tree and dependencies are applied to the
            // page.
            base.FrameworkInitialize();
            SetStringResourcePointer(__stringResource, 0);
            __BuildControlTree(this);
            AddWrappedFileDependencies(__fileDependencies);
            // Request validation is enabled lazily, so form, query and cookie values are checked
            // when they are read.
            Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode()
        {
            // Fixed per-type constant returned unchanged.
            return 492426376;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public widgets_windowsos_aspx()
        {
            // Assigned before the dependency array below, which reuses the same path.
            this.AppRelativeVirtualPath = "~/Widgets/WindowsOS.aspx";
            if ((global::ASP.widgets_windowsos_aspx.__initialized == false))
            {
                string[] dependencies = new string[1];
                dependencies[0] = "~/Widgets/WindowsOS.aspx";
                global::ASP.widgets_windowsos_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_windowsos_aspx.__initialized = true;
            }
            // Seconds, set on each construction: 30,000,000 s is about 347 days.
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops the page from auto-wiring Page_Load-style handlers, so all output
        /// comes from the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents
        {
            get
            {
                return false;
            }
        }
        
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(widgets_windowsos_aspx __ctrl)
        {
            // Content type and encoding are set on the page itself, before rendering, so they
            // apply to the whole response.
            __ctrl.ContentType = "text/html";
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // Makes __Render__control1 produce the page body in place of child controls.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            // Arguments are writer, source path, start offset, length and a literal flag. The
            // first code chunk spans 265 + 1127 = 1392, where the next literal chunk begins.
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/Widgets/WindowsOS.aspx",
                    265,
                    1127,
                    false});
            // Headers are set before any markup is written, so the widget is fetched fresh each
            // time.
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            this.Response.Expires = -1;
            // Runs before the query and before any markup, so whatever it does to the response
            // happens ahead of the output.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
            // The inner query joins assets to tsysOS on OScode, so assets with no matching tsysOS
            // row are not counted. It keeps only assets with Assettype -1 and custom State 1, and
            // groups them by COALESCE(SP, 0) and OS name, taking MAX(OScode) as OS and
            // COUNT(AssetID) as Total. Two assets with the same name and SP 1 but codes 'A' and
            // 'B' become one row with OS 'B' and Total 2. The outer query looks the code up again
            // for the display name (falling back to 'Win ' + code) and the image (falling back to
            // 'seven10.png'). Rows are sorted by Sortorder, with unmatched codes last as 9999.
            System.Data.DataTable dt = GARTATRO.DB.ExecuteDataset("SELECT OSCount.OS, OSCount.Servicepack, OSCount.Total, COALESCE (tsysOS.OSname, \'Win \' + OSCount.OS) AS Osname, COALESCE (tsysOS.Image, \'seven10.png\') AS image \r\n                                        FROM (SELECT COALESCE (tblAssets.SP, 0) AS Servicepack, MAX(COALESCE (tblAssets.OScode, \'0\')) AS OS, COUNT(tblAssets.AssetID) AS Total FROM tblAssets \r\n                                        INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID INNER JOIN tsysOS ON tsysOS.OScode = tblassets.OScode WHERE (tblAssets.Assettype = - 1) \r\n                                        AND (tblAssetCustom.State = 1) GROUP BY COALESCE (tblAssets.SP, 0), COALESCE (tsysOS.OSname, \'0\')) OSCount \r\n                                        LEFT OUTER JOIN tsysOS ON OSCount.OS = tsysOS.OScode ORDER BY COALESCE (tsysOS.Sortorder, 9999)");
            // With zero rows, even the dragbox-content wrapper is skipped; only the final tracing
            // call remains.
            if ((dt.Rows.Count != 0))
            {
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/WindowsOS.aspx",
                        1392,
                        269,
                        true});
                __w.Write("\r\n<div class=\"dragbox-content\">");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/WindowsOS.aspx",
                        1661,
                        78,
                        false});
                // One floating box per OS name and service pack combination, in query order.
                foreach (DataRow row in dt.Rows)
                {
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/WindowsOS.aspx",
                            1739,
                            171,
                            true});
                    __w.Write("\r\n                                    <div style=\"width: 160px; float:left; white-space: nowra" +
                            "p; margin-right: 10px;\">\r\n                                         <img src=\"");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/WindowsOS.aspx",
                            1910,
                            25,
                            false});
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/WindowsOS.aspx",
                            1935,
                            7,
                            true});
                    __w.Write("images/");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/WindowsOS.aspx",
                            1942,
                            21,
                            false});
                    // The image column is HTML-encoded into the src attribute after PathPrefix() +
                    // "images/".
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["image"]));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/WindowsOS.aspx",
                            1963,
                            122,
                            true});
                    __w.Write("\" width=\"10\" height=\"10\" hspace=\"2\" vspace=\"2\" style=\"float: left;\" />\r\n       " +
                            "                                           ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/WindowsOS.aspx",
                            2085,
                            128,
                            false});
                    // The comparison ignores case through ToLowerInvariant: an OS name of "Not
                    // Scanned" takes the else branch, whose link has fixed parameters.
                    if ((row["OSName"].ToString().ToLowerInvariant() != "not scanned"))
                    {
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/WindowsOS.aspx",
                                2213,
                                30,
                                true});
                        __w.Write("<a style=\"float: left;\" href=\"");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/WindowsOS.aspx",
                                2243,
                                25,
                                false});
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/WindowsOS.aspx",
                                2268,
                                78,
                                true});
                        // &amp; separates the query parameters because the URL sits inside an HTML
                        // attribute. The OS name is URL-encoded twice: once to complete the title
                        // text and once as the @OS value.
                        __w.Write("Report/report.aspx?det=Web50GetOSSP&amp;title=Computers with operating system" +
                                " ");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/WindowsOS.aspx",
                                2346,
                                56,
                                false});
                        __w.Write(System.Web.HttpUtility.UrlEncode(row["OSName"].ToString()));
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/WindowsOS.aspx",
                                2402,
                                9,
                                true});
                        __w.Write("&amp;@OS=");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/WindowsOS.aspx",
                                2411,
                                56,
                                false});
                        __w.Write(System.Web.HttpUtility.UrlEncode(row["OSName"].ToString()));
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/WindowsOS.aspx",
                                2467,
                                9,
                                true});
                        __w.Write("&amp;@SP=");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/WindowsOS.aspx",
                                2476,
                                61,
                                false});
                        // The service pack value becomes @SP; when it is 0, for example, the link
                        // ends with @SP=0.
                        __w.Write(System.Web.HttpUtility.UrlEncode(row["Servicepack"].ToString()));
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/WindowsOS.aspx",
                                2537,
                                2,
                                true});
                        __w.Write("\">");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/WindowsOS.aspx",
                                2539,
                                121,
                                false});
                    }
                    else
                    {
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/WindowsOS.aspx",
                                2660,
                                30,
                                true});
                        __w.Write("<a style=\"float: left;\" href=\"");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/WindowsOS.aspx",
                                2690,
                                25,
                                false});
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/WindowsOS.aspx",
                                2715,
                                169,
                                true});
                        // Fixed link for the not-scanned row: the title, @OS=Not%20scanned and
                        // @SP=0, none of which depend on the row data.
                        __w.Write("Report/report.aspx?det=Web50GetOSSP&amp;title=Computers with operating system" +
                                " not scanned&amp;@OS=Not%20scanned&amp;@SP=0\">\r\n                         " +
                                "                   ");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/WindowsOS.aspx",
                                2884,
                                6,
                                false});
                    }
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/WindowsOS.aspx",
                            2890,
                            22,
                            false});
                    // Both branches share this HTML-encoded name as the link text.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["OSName"]));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/WindowsOS.aspx",
                            2912,
                            167,
                            false});
                    // The suffix is written only when Servicepack is neither "0" nor empty: a
                    // value of 2 appends " SP2", while a DBNull value, whose ToString() is "",
                    // appends nothing.
                    if (((row["Servicepack"].ToString() != "0") 
                                && (row["Servicepack"].ToString() != "")))
                    {
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/WindowsOS.aspx",
                                3079,
                                3,
                                true});
                        __w.Write(" SP");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/WindowsOS.aspx",
                                3082,
                                27,
                                false});
                        __w.Write(System.Web.HttpUtility.HtmlEncode(row["Servicepack"]));
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/WindowsOS.aspx",
                                3109,
                                6,
                                false});
                    }
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/WindowsOS.aspx",
                            3115,
                            82,
                            true});
                    // Closes the anchor opened in either branch, then places the count in bold,
                    // floated right.
                    __w.Write(" :</a> <b style=\"float: right;\">\r\n                                 " +
                            "               ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/WindowsOS.aspx",
                            3197,
                            21,
                            false});
                    // Total is the COUNT from the query, HTML-encoded.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["Total"]));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/WindowsOS.aspx",
                            3218,
                            90,
                            true});
                    __w.Write("</b>&nbsp;\r\n\r\n                                    </div>\r\n               " +
                            "                 ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/WindowsOS.aspx",
                            3308,
                            7,
                            false});
                }
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/WindowsOS.aspx",
                        3315,
                        278,
                        true});
                // The clearing br ends the floats of all the boxes before the wrapper div closes.
                __w.Write("\r\n<br class=\"clear\" />\r\n</div>");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/WindowsOS.aspx",
                        3593,
                        5,
                        false});
            }
            // Closes the tracing chunk left open by whichever branch ran last, including the
            // empty-result path.
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
        }
        
        /// <summary>
        /// Loads the tracing helper type without throwing; a missing assembly or method name yields
        /// null, and tracing is then skipped.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName)
        {
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers" +
                    ", Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=" +
                    "neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null))
            {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Resolved once when the type is initialized; when null, every Begin call below does
        /// nothing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Also resolved once; when null, End calls are skipped.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        private void __PageInspector_BeginRenderTracing(object[] parameters)
        {
            if ((global::ASP.widgets_windowsos_aspx.__PageInspector_BeginRenderTracingMethod != null))
            {
                // Static helper, so it is invoked with a null target and the caller's argument
                // array.
                global::ASP.widgets_windowsos_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters)
        {
            if ((global::ASP.widgets_windowsos_aspx.__PageInspector_EndRenderTracingMethod != null))
            {
                // Invoked the same way, with an array holding only the writer.
                global::ASP.widgets_windowsos_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
    }
}
