/*
 * Renders a software license compliance page inside a master page: a head section with a
 * stylesheet, scripts and a row-toggling script, then a main section with a license table and a
 * totals row. FrameworkInitialize builds the control tree, which registers two content templates.
 * Their builders install __RenderContent1 and __RenderContent2 as render delegates, so when the
 * content containers render, those methods write HTML straight to the writer. Data comes from the
 * inherited dscomputers table, walked once in stored order: a summary row is written each time the
 * licenseidid value changes, and a hidden detail row is written for every data row. Each written
 * chunk sits between Begin/End tracing calls, which do nothing unless the tracing helper was found
 * when the type was first loaded. The dependency list is built by the first constructor call and
 * kept in static fields that all instances share.
 */
namespace ASP {
    using System;
    using System.Security;
    using System.Security.Permissions;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Compilation;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// software_licenses_licensecalc_aspx
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class software_licenses_licensecalc_aspx : licensecalc, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag that the first constructor call sets once the dependency list is stored, so
        /// later instances skip that work. It stays true for as long as the type is loaded, because
        /// nothing shown resets it.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped form of the six dependency paths built in the constructor.
        /// FrameworkInitialize attaches this one shared value to every instance, so it has to be
        /// set before any instance reaches that method.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// software_licenses_licensecalc_aspx Constructor
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public software_licenses_licensecalc_aspx() {
            string[] dependencies;
            // Sets the app-relative path of this page on every instance. The same path is also the
            // first entry in the dependency list below.
            this.AppRelativeVirtualPath = "~/Software/licenses/licensecalc.aspx";
            // Only an instance that finds the flag false builds the list. Once the flag is set,
            // new instances reuse the stored value without touching the array again.
            if ((software_licenses_licensecalc_aspx.@__initialized == false)) {
                                // The list names the page and its code file, the Software master
                                // page and its code file (the master set in __BuildControlTree),
                                // and main.master with its code file.
                                dependencies = new string[6];
                dependencies[0] = "~/Software/licenses/licensecalc.aspx";
                dependencies[1] = "~/main.master";
                dependencies[2] = "~/main.master.cs";
                dependencies[3] = "~/Software/Software.master";
                dependencies[4] = "~/Software/Software.master.cs";
                dependencies[5] = "~/Software/licenses/licensecalc.aspx.cs";
                // GetWrappedFileDependencies converts the path array into the object that
                // AddWrappedFileDependencies accepts later in FrameworkInitialize. Both calls work
                // on the same stored static value.
                software_licenses_licensecalc_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after the wrapped list has been assigned, so on this path the flag
                // turns true only once the field holds a value.
                software_licenses_licensecalc_aspx.@__initialized = true;
            }
            // Sets the request's script timeout, measured in seconds, on every construction rather
            // than only the first. Because it is set before the page runs, it is in effect for the
            // whole request, including the row loop in __RenderContent2.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Build Control Tree Methods
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            // Runs when the HeadContent template is instantiated into its container. Instead of
            // adding child controls, it gives rendering of that container to __RenderContent1, so
            // the head markup is written directly to the output when the container renders.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Render Methods
        /// </summary>
        private void @__RenderContent1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            #pragma warning disable 219 // disable warning message "csc: warning CS0219: The variable __ctrl is assigned but its value is never used"
            System.Web.UI.Control @__ctrl = parameterContainer;
            #pragma warning restore 219 // restore warning message "csc: warning CS0219: The variable __ctrl is assigned but its value is never used"
            // Every written chunk sits between a BeginRenderTracing and an EndRenderTracing call.
            // The arguments go unchanged to the helper method, and both calls do nothing when the
            // helper could not be resolved.
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        404,
                        77,
                        true});
            // Starts the head content with the page title, then begins a stylesheet link whose
            // href continues with the PathPrefix value followed by drilldown.css.
            @__w.Write("\r\n    <title>Software license compliance | Software</title>\r\n    <link href=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        481,
                        25,
                        false});
            // The PathPrefix result is written raw, with no encoding, directly in front of each
            // relative asset path (drilldown.css, forms.js and the images folder). Every asset URL
            // on the page therefore starts from the same base.
            @__w.Write(global::GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        506,
                        554,
                        true});
            // Ends the stylesheet link and starts the script tag that loads forms.js. It loads
            // before the inline script that follows.
            @__w.Write("drilldown.css\" rel=\"stylesheet\" type=\"text/css\" />\r\n    <script language=\"javascript\" src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        1060,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        1085,
                        452,
                        true});
            // Begins the inline click(obj) function, which takes the table row two levels above
            // the clicked element. If that row has class 'ne', the class every summary row starts
            // with, the row becomes 'act' and every sibling row loses its class. In each sibling,
            // collapserow images reset to expand.gif, and the row after that sibling gets class
            // det_r.
            @__w.Write("forms.js\" type=\"text/javascript\"></script>\r\n    <script language=\"javascript\" type=\"text/javascript\">\r\n        function click(obj) {\r\n            var tr = $(obj).parent().parent('tr');\r\n            var det = tr.attr('class') == 'ne';\r\n            if (det) {\r\n                tr.attr('class', 'act').siblings('tr').each(function (index) {\r\n                    $(this).attr('class', '');\r\n                    $('.collapserow', this).attr('src', '");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        1537,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        1562,
                        330,
                        true});
            // Still in the 'ne' branch: collapserow images inside the clicked row switch to
            // collapse.gif. The image path is rebuilt as the prefix plus images/, the same way as
            // every other asset URL here.
            @__w.Write("images/expand.gif');\r\n                    $(this).next().addClass(\"det_r\");\r\n                });\r\n                $('.collapserow', tr).attr('src', '");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        1892,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        1917,
                        69,
                        true});
            // After the clicked row's collapserow images change, every expandrow image on the page
            // resets to expand.gif. This selector has no row context, unlike the collapserow one
            // before it, so it also reaches the icon in each summary row's first cell.
            @__w.Write("images/collapse.gif\');\r\n                $(\'.expandrow\').attr(\'src\', \'");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        1986,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        2011,
                        342,
                        true});
            // Else branch, for a row not marked 'ne' (for example one the first branch made
            // 'act'): the row goes back to 'ne', its own expandrow images go to expand.gif, and
            // every collapserow image on the page is set to expand.gif as well.
            @__w.Write("images/expand.gif');\r\n            } else {\r\n                tr.attr('class', 'ne');\r\n                $('.expandrow', tr).attr('src', '");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        2353,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        2378,
                        69,
                        true});
            @__w.Write("images/expand.gif\');\r\n                $(\'.collapserow\').attr(\'src\', \'");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        2447,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        2472,
                        391,
                        true});
            // Closes the click function and the script block. This is the last chunk of the head
            // content.
            @__w.Write("images/expand.gif');\r\n            }\r\n        }\r\n    </script>\r\n");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        /// <summary>
        /// Looks up a public tracing method by name on the PageInspector TraceHelpers type.
        /// Type.GetType is called with throwOnError and ignoreCase both false, so an assembly that
        /// can't be loaded yields null instead of an exception, and this method then returns null
        /// too. GetMethod also returns null when no public method has the given name.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(System.String helperName) {
            System.Type traceHelpersType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microso" +
                    "ft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, P" +
                    "ublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((traceHelpersType != null)) {
                return traceHelpersType.GetMethod(helperName);
            }
            else {
                return null;
            }
        }
        /// <summary>
        /// Passes one chunk's tracing arguments to the cached BeginRenderTracing method. The Invoke
        /// target is null because the helper is a static method. When the lookup failed the field
        /// is null and the call is skipped, so the HTML written does not depend on the helper being
        /// present.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(System.Object[] parameters) {
            if ((@__PageInspector_BeginRenderTracingMethod != null)) {
                @__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        /// <summary>
        /// Counterpart to the begin call and is given only the writer. In both render methods, each
        /// begin is matched by one of these before the next begin, even where an if/else or the
        /// loop body joins back up.
        /// </summary>
        private void @__PageInspector_EndRenderTracing(System.Object[] parameters) {
            if ((@__PageInspector_EndRenderTracingMethod != null)) {
                @__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Build Control Tree Methods
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            // Same pattern as the head template: when MainContent is instantiated, its container
            // is told to render through __RenderContent2, which writes the filter box, the license
            // table and the totals.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Render Methods
        /// </summary>
        private void @__RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            #pragma warning disable 219 // disable warning message "csc: warning CS0219: The variable __ctrl is assigned but its value is never used"
            System.Web.UI.Control @__ctrl = parameterContainer;
            #pragma warning restore 219 // restore warning message "csc: warning CS0219: The variable __ctrl is assigned but its value is never used"
            // Loop state: i counts loop passes; missingtotal and pricetotal build the totals row;
            // previousid holds the last licenseidid seen so a summary row is written only when it
            // changes; htag marks a license with a positive missing count so its name can be
            // wrapped in a red span.
            int i;
            int missingtotal;
            decimal pricetotal;
            string previousid;
            bool htag;
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        2956,
                        416,
                        true});
            // Opens the main panel and the filter box. Each keyup in filterinput calls tableFilter
            // with the input element, the class 'ne' that summary rows carry, and an empty string.
            @__w.Write("\r\n    <div class=\"huge\">\r\n        <h2 class=\"huge\">Software licenses</h2>\r\n        <div class=\"hugecontent\">\r\n        <div id=\"filterbox\"><span id=\"filter\"><input name=\"filterinput\" type=\"text\" id=\"filterinput\" onkeyup=\"tableFilter(this,'ne', '')\" size=\"30\" /></span><img src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        3372,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        3397,
                        430,
                        true});
            // Writes the filter icon, then a small toolbar table whose centred cell shows the row
            // count of dscomputers.
            @__w.Write("images/filter.png\" alt=\"\" width=\"14\" height=\"14\" align=\"absbottom\" class=\"liicon\"/></div>\r\n        <table class=\"table3\" style=\"width:100%;\"><tr><td align=\"right\"><strong></strong></td><td align=\"center\" class=\"rightalignedtd\">");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        3827,
                        27,
                        false});
            // Rows.Count counts data rows, not licenses. One license can cover several consecutive
            // rows, as the grouping loop below shows, so three rows across two licenses display 3
            // here. An empty table displays 0.
            @__w.Write(this.dscomputers.Rows.Count);
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        3854,
                        354,
                        true});
            // Export link to exportlicenses.aspx with type=software, opened in a new window. Its
            // URL and its icon both start from the PathPrefix value.
            @__w.Write("</td><td class=\"leftalignedtd\"></td><td align=\"right\" class=\"rightalignedtd\">\r\n            <a class=\"submenu\" target=\"_blank\" href=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        4208,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        4233,
                        69,
                        true});
            @__w.Write("exportlicenses.aspx?type=software\" title=\"Export to Excel\"><img src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        4302,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        4327,
                        633,
                        true});
            // Closes the toolbar table and opens the licensecalc table. The first header cell
            // shows an expand icon above the column that holds each row's toggle icon.
            @__w.Write("images/open.gif\" height=\"12px\" align=\"top\" class=\"liicon\" border=\"0\"/>&nbsp;</a></td></tr></table>\r\n        <table class=\"ls-overview\" id=\"licensecalc\" width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n          <tr>\r\n            <th width=\"12\"><img alt=\"\" src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        4960,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        4985,
                        1365,
                        true});
            // Twelve header columns. Each summary row below writes its cells in the same order:
            // toggle icon, status icon, license, license type, installed, licensed, price per
            // license, missing, price missing, owner, contact, and a blank cell.
            @__w.Write("images/expand.gif\"/></th>\r\n            <th scope=\"col\" style=\"width: 10px;white-space: nowrap\"></th>\r\n            <th scope=\"col\" style=\"width: 500px;white-space: nowrap\">License</th>\r\n            <th scope=\"col\" style=\"width: 150px;white-space: nowrap\">License type</th>\r\n            <th align=\"right\" scope=\"col\" style=\"width: 70px;white-space: nowrap\">Installed</th>\r\n            <th align=\"right\" scope=\"col\" style=\"width: 70px;white-space: nowrap\">Licensed</th>\r\n            <th align=\"right\" scope=\"col\" style=\"width: 100px;white-space: nowrap\">Price per license</th>\r\n            <th align=\"right\" scope=\"col\" style=\"width: 70px;white-space: nowrap\">Missing</th>\r\n            <th align=\"right\" scope=\"col\" style=\"width: 100px;white-space: nowrap\">Price missing</th>\r\n            <th align=\"left\" scope=\"col\" style=\"width: 100px;white-space: nowrap\">Owner</th>\r\n            <th align=\"left\" scope=\"col\" style=\"width: 100px;white-space: nowrap\">Contact</th>\r\n            <th align=\"left\" scope=\"col\" style=\"width: 10px;white-space: nowrap\">&nbsp;</th>\r\n          </tr>\r\n");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        6350,
                        389,
                        false});
            // Totals start at zero and previousid at the text "0". The first row therefore gets a
            // summary row unless its own licenseidid text is also "0".
            i = 1;
            missingtotal = 0;
            pricetotal = ((decimal)(0));
            previousid = "0";
            // Walks the table once in its stored order. Rows must already be grouped by
            // licenseidid for each license to get exactly one summary row. With ids 5, 5, 7 the
            // loop writes a summary row for the first 5, none for the second, and one for 7, while
            // all three rows get a detail row.
            foreach (System.Data.DataRow drc in this.dscomputers.Rows) {
                // Compares the text form of the column. A DBNull id turns into an empty string,
                // which differs from both "0" and any real id.
                if ((previousid != drc["licenseidid"].ToString())) {
                    // Closes the tracing chunk that was opened either before the loop or at the
                    // end of the previous pass.
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                6739,
                                126,
                                true});
                    // Summary row with class 'ne', the class the click script and the filter call
                    // look for. Its first cell holds the expandrow icon that the click script
                    // swaps.
                    @__w.Write("\r\n                        <tr class=\"ne\">\r\n                          <td><img class=\"expandrow\" alt=\"\" align=\"absbottom\" src=\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                6865,
                                25,
                                false});
                    @__w.Write(global::GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                6890,
                                53,
                                true});
                    @__w.Write("images/expand.gif\"/></td>\r\n                          ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                6943,
                                24,
                                false});
                    // Reset for each summary row, so the red-span decision depends only on this
                    // row's missing value.
                    htag = false;
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                6967,
                                120,
                                true});
                    @__w.Write("\r\n                          <td width=\"10\" align=\"center\" valign=\"middle\" class=\"stippel\">\r\n                            ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                7087,
                                90,
                                false});
                    // DBNull turns into an empty string through ToString. This branch therefore
                    // covers both a missing value and an empty one, and shows the ok icon without
                    // trying a numeric conversion.
                    if (string.IsNullOrEmpty(drc["missing"].ToString())) {
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    7177,
                                    44,
                                    true});
                        @__w.Write("\r\n                                <img src=\"");
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    7221,
                                    25,
                                    false});
                        @__w.Write(global::GARTATRO.General.PathPrefix());
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    7246,
                                    80,
                                    true});
                        @__w.Write("images/ok.png\" width=\"10\" height=\"10\" hspace=\"1\"/>\r\n                            ");
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    7326,
                                    159,
                                    false});
                    }
                    else {
                        // A zero or negative missing count also shows the ok icon. For example, -2
                        // (two more licenses than installs) shows ok.png, while 3 goes to the else
                        // branch and shows nok.png.
                        if ((global::System.Convert.ToInt32(drc["missing"]) <= 0)) {
                            @__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            @__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/Software/licenses/licensecalc.aspx",
                                        7485,
                                        48,
                                        true});
                            @__w.Write("\r\n                                    <img src=\"");
                            @__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            @__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/Software/licenses/licensecalc.aspx",
                                        7533,
                                        25,
                                        false});
                            @__w.Write(global::GARTATRO.General.PathPrefix());
                            @__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            @__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/Software/licenses/licensecalc.aspx",
                                        7558,
                                        84,
                                        true});
                            @__w.Write("images/ok.png\" width=\"10\" height=\"10\" hspace=\"1\"/>\r\n                                ");
                            @__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            @__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/Software/licenses/licensecalc.aspx",
                                        7642,
                                        66,
                                        false});
                        }
                        else {
                            // Only a positive missing count sets htag, and htag is what wraps the
                            // license name below in a rred span.
                            htag = true;
                            @__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            @__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/Software/licenses/licensecalc.aspx",
                                        7708,
                                        48,
                                        true});
                            @__w.Write("\r\n                                    <img src=\"");
                            @__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            @__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/Software/licenses/licensecalc.aspx",
                                        7756,
                                        25,
                                        false});
                            @__w.Write(global::GARTATRO.General.PathPrefix());
                            @__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            @__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/Software/licenses/licensecalc.aspx",
                                        7781,
                                        85,
                                        true});
                            @__w.Write("images/nok.png\" width=\"10\" height=\"10\" hspace=\"1\"/>\r\n                                ");
                            @__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            @__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/Software/licenses/licensecalc.aspx",
                                        7866,
                                        42,
                                        false});
                        }
                    }
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                7908,
                                117,
                                true});
                    // Closes the status cell and opens the bold license-name cell.
                    @__w.Write("\r\n                          </td>\r\n                          <td class=\"stippel\" style=\"white-space: nowrap\"><strong>");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                8025,
                                51,
                                false});
                    // The opening and closing span tags come from two separate checks of htag,
                    // placed around the name. Both checks must test the same flag for the markup
                    // to stay balanced.
                    if (htag) {
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    8076,
                                    19,
                                    true});
                        @__w.Write("<span class=\"rred\">");
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    8095,
                                    5,
                                    false});
                    }
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                8100,
                                23,
                                false});
                    // The license name is HTML-encoded before it is written. HtmlEncode(object)
                    // encodes the string form of the value, so a DBNull name writes nothing.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(drc["license"]));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                8123,
                                51,
                                false});
                    if (htag) {
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    8174,
                                    7,
                                    true});
                        @__w.Write("</span>");
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    8181,
                                    5,
                                    false});
                    }
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                8186,
                                99,
                                true});
                    @__w.Write("</strong></td>\r\n                          <td align=\"left\" class=\"lef\" style=\"white-space: nowrap\">");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                8285,
                                31,
                                false});
                    // The license type name is encoded the same way and written into the fourth
                    // column.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(drc["licensetypename"]));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                8316,
                                121,
                                true});
                    @__w.Write("</td>\r\n                          <td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">\r\n                            ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                8437,
                                83,
                                false});
                    // An empty install count, including DBNull, is shown as a literal 0. Any other
                    // value is written encoded as it stands.
                    if ((drc["number in use"].ToString() == "")) {
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    8520,
                                    61,
                                    true});
                        @__w.Write("\r\n                            0\r\n                            ");
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    8581,
                                    77,
                                    false});
                    }
                    else {
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    8688,
                                    29,
                                    false});
                        // Non-empty install count, written in the text form the data row holds.
                        @__w.Write(global::System.Web.HttpUtility.HtmlEncode(drc["number in use"]));
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    8717,
                                    30,
                                    true});
                        @__w.Write("\r\n                            ");
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    8747,
                                    6,
                                    false});
                    }
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                8753,
                                91,
                                true});
                    @__w.Write("</td>\r\n                          <td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                8844,
                                26,
                                false});
                    // The licensed count has no empty fallback, so a DBNull value produces an
                    // empty cell rather than 0.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(drc["nrlicenses"]));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                8870,
                                91,
                                true});
                    @__w.Write("</td>\r\n                          <td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                8961,
                                70,
                                false});
                    // The price per license is read as text, parsed as a double and rewritten with
                    // the "C" currency format. Parsing and formatting both use the current
                    // culture, so a stored 12.5 shows as that culture's currency form of 12.50.
                    @__w.Write(double.Parse(drc["Priceperlicense"].ToString()).ToString("C"));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                9031,
                                121,
                                true});
                    @__w.Write("</td>\r\n                          <td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">\r\n                            ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                9152,
                                77,
                                false});
                    // Missing cell: an empty value shows 0, a positive count shows in red and a
                    // zero or negative count in green, and the count itself is HTML-encoded. For
                    // example, 3 shows a red 3 and -2 a green -2.
                    if ((drc["missing"].ToString() == "")) {
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    9229,
                                    31,
                                    true});
                        @__w.Write("0\r\n                            ");
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    9260,
                                    189,
                                    false});
                    }
                    else {
                        if ((global::System.Convert.ToInt32(drc["missing"]) > 0)) {
                            @__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            @__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/Software/licenses/licensecalc.aspx",
                                        9449,
                                        52,
                                        true});
                            @__w.Write("\r\n                            <font color=\"#FF0000\">");
                            @__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            @__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/Software/licenses/licensecalc.aspx",
                                        9501,
                                        23,
                                        false});
                            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(drc["missing"]));
                            @__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            @__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/Software/licenses/licensecalc.aspx",
                                        9524,
                                        37,
                                        true});
                            @__w.Write("</font>\r\n                            ");
                            @__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            @__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/Software/licenses/licensecalc.aspx",
                                        9561,
                                        77,
                                        false});
                        }
                        else {
                            @__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            @__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/Software/licenses/licensecalc.aspx",
                                        9638,
                                        52,
                                        true});
                            @__w.Write("\r\n                            <font color=\"#00CC00\">");
                            @__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            @__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/Software/licenses/licensecalc.aspx",
                                        9690,
                                        23,
                                        false});
                            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(drc["missing"]));
                            @__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            @__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/Software/licenses/licensecalc.aspx",
                                        9713,
                                        37,
                                        true});
                            @__w.Write("</font>\r\n                            ");
                            @__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            @__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/Software/licenses/licensecalc.aspx",
                                        9750,
                                        42,
                                        false});
                        }
                    }
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                9792,
                                33,
                                true});
                    @__w.Write("</td>\r\n                          ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                9825,
                                358,
                                false});
                    // Adds only positive missing counts and skips DBNull, so a surplus on one
                    // license never lowers the total. If three summary rows have missing values 3,
                    // -2 and 4, missingtotal becomes 7. This sits inside the summary-row branch,
                    // so each license is counted once however many detail rows it has.
                    if (((drc["missing"] != global::System.DBNull.Value) 
                                && (global::System.Convert.ToInt32(drc["missing"]) > 0))) {
                        missingtotal = (missingtotal + global::System.Convert.ToInt32(drc["missing"]));
                    }
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                10183,
                                116,
                                true});
                    @__w.Write("\r\n                          <td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">\r\n                            ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                10299,
                                75,
                                false});
                    // Price-missing cell: a non-empty price is parsed and shown as red currency.
                    // An empty price shows a zero amount in the same currency format.
                    if ((drc["price"].ToString() != "")) {
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    10374,
                                    52,
                                    true});
                        @__w.Write("\r\n                            <font color=\"#FF0000\">");
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    10426,
                                    60,
                                    false});
                        // Same parse-and-format pattern as the price per license, in the current
                        // culture.
                        @__w.Write(double.Parse(drc["price"].ToString()).ToString("C"));
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    10486,
                                    37,
                                    true});
                        @__w.Write("</font>\r\n                            ");
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    10523,
                                    77,
                                    false});
                    }
                    else {
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    10630,
                                    22,
                                    false});
                        // Formats decimal zero as currency so that the empty case matches the
                        // layout of the priced rows.
                        @__w.Write(((decimal)(0)).ToString("C"));
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    10652,
                                    30,
                                    true});
                        @__w.Write("\r\n                            ");
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Software/licenses/licensecalc.aspx",
                                    10682,
                                    6,
                                    false});
                    }
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                10688,
                                90,
                                true});
                    @__w.Write("</td>\r\n                          <td align=\"left\" class=\"lef\" style=\"white-space: nowrap\">");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                10778,
                                28,
                                false});
                    // Owner and contact (next cell) are encoded and written as plain text.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(drc["LicenseOwner"]));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                10806,
                                90,
                                true});
                    @__w.Write("</td>\r\n                          <td align=\"left\" class=\"lef\" style=\"white-space: nowrap\">");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                10896,
                                30,
                                false});
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(drc["LicenseContact"]));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                10926,
                                130,
                                true});
                    // Closes the contact cell and writes the blank twelfth cell that matches the
                    // last header column.
                    @__w.Write("</td>\r\n                          <td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">&nbsp;</td>\r\n                          ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                11056,
                                200,
                                false});
                    // Adds this row's price to the decimal running total when the price is not
                    // empty. Like missingtotal, this runs once per license, so prices 30 and 45.5
                    // on two summary rows give a pricetotal of 75.5.
                    if ((drc["price"].ToString() != "")) {
                        pricetotal = (pricetotal 
                                    + global::System.Convert.ToDecimal(drc["price"]));
                    }
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                11256,
                                57,
                                true});
                    // Closes the summary row. The detail row that follows is written whether or
                    // not a summary row came first.
                    @__w.Write("\r\n                        </tr>\r\n                        ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                11313,
                                6,
                                false});
                }
                // Closes whichever chunk was open: the one from the summary branch, or the one
                // left open at the end of the previous pass when this row repeated the last id.
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Software/licenses/licensecalc.aspx",
                            11319,
                            377,
                            true});
                // Detail row written for every data row, including one that just produced a
                // summary row. It starts hidden with class det_r and holds one blank cell plus a
                // cell spanning ten columns that contains a nested table.
                @__w.Write("\r\n                        <tr style=\"display: none\" class=\"det_r\">\r\n                          <td align=\"right\"></td>\r\n                          <td colspan=\"10\"><table class=\"ls-overview\" width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n                            <tr>\r\n                              <td><img src=\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Software/licenses/licensecalc.aspx",
                            11696,
                            25,
                            false});
                @__w.Write(global::GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Software/licenses/licensecalc.aspx",
                            11721,
                            85,
                            true});
                // A small software icon followed by the cell for the row's software details.
                @__w.Write("images/softsm.gif\" width=\"10\" height=\"10\" /></td>\r\n                              <td>");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Software/licenses/licensecalc.aspx",
                            11806,
                            87,
                            false});
                // A row with a software name gets two report links. A row without one shows a grey
                // note saying that no installed software was found.
                if ((drc["softwarename"].ToString() != "")) {
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                11893,
                                43,
                                true});
                    @__w.Write("\r\n                                <a href=\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                11936,
                                25,
                                false});
                    @__w.Write(global::GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                11961,
                                62,
                                true});
                    // The first link opens report.aspx with det=Web50FindSoftwareFullVersion. Its
                    // query values come from the row's name and version, and the &amp; inside the
                    // attribute reaches the browser as &.
                    @__w.Write("Report/report.aspx?det=Web50FindSoftwareFullVersion&amp;@soft=");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12023,
                                62,
                                false});
                    // Name and version are URL-encoded, so spaces, ampersands and other symbols in
                    // these values do not break the query string.
                    @__w.Write(global::System.Web.HttpUtility.UrlEncode(drc["softwarename"].ToString()));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12085,
                                8,
                                true});
                    @__w.Write("&amp;@v=");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12093,
                                65,
                                false});
                    @__w.Write(global::System.Web.HttpUtility.UrlEncode(drc["softwareversion"].ToString()));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12158,
                                31,
                                true});
                    // The title value joins the URL-encoded name, a literal %20 and the version.
                    // Here the version goes through HtmlEncode rather than UrlEncode, so a version
                    // such as 2.0 is written unchanged.
                    @__w.Write("&amp;title=Software report for ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12189,
                                62,
                                false});
                    @__w.Write(global::System.Web.HttpUtility.UrlEncode(drc["softwarename"].ToString()));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12251,
                                3,
                                true});
                    @__w.Write("%20");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12254,
                                31,
                                false});
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(drc["softwareversion"]));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12285,
                                2,
                                true});
                    @__w.Write("\">");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12287,
                                28,
                                false});
                    // Link text is the name and the version, each HTML-encoded and separated by
                    // one space.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(drc["softwarename"]));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12315,
                                1,
                                true});
                    @__w.Write(" ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12316,
                                31,
                                false});
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(drc["softwareversion"]));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12347,
                                16,
                                true});
                    @__w.Write("</a> - <a href=\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12363,
                                25,
                                false});
                    @__w.Write(global::GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12388,
                                67,
                                true});
                    // The second link opens the publisher report, using the URL-encoded publisher
                    // both as the @publisher value and inside the title.
                    @__w.Write("Report/report.aspx?det=Web50FindSoftwareByPublisher&amp;@publisher=");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12455,
                                67,
                                false});
                    @__w.Write(global::System.Web.HttpUtility.UrlEncode(drc["softwarepublisher"].ToString()));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12522,
                                33,
                                true});
                    @__w.Write("&amp;title=Software by publisher ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12555,
                                67,
                                false});
                    @__w.Write(global::System.Web.HttpUtility.UrlEncode(drc["softwarepublisher"].ToString()));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12622,
                                2,
                                true});
                    @__w.Write("\">");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12624,
                                33,
                                false});
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(drc["softwarepublisher"]));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12657,
                                6,
                                true});
                    @__w.Write("</a> (");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12663,
                                24,
                                false});
                    // Subtotal value shown in parentheses after the publisher link, encoded like
                    // the other cell values.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(drc["subtotal"]));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12687,
                                35,
                                true});
                    @__w.Write(")\r\n                                ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12722,
                                78,
                                false});
                }
                else {
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12800,
                                120,
                                true});
                    // Shown when softwarename is empty or DBNull. The row still takes part in the
                    // grouping and in the totals through its summary row.
                    @__w.Write("\r\n                                <span class=\"lgr\">No installed software found</span>\r\n                                ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Software/licenses/licensecalc.aspx",
                                12920,
                                6,
                                false});
                }
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Software/licenses/licensecalc.aspx",
                            12926,
                            138,
                            true});
                // Closes the nested table, its cell and the detail row.
                @__w.Write("</td>\r\n                            </tr>\r\n                          </table></td>\r\n                        </tr>\r\n                        ");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Software/licenses/licensecalc.aspx",
                            13064,
                            129,
                            false});
                // Advances the pass counter and records this row's licenseidid. The update has to
                // come after both rows are written, so that the next row's comparison sees the id
                // of the row that just finished.
                i = (i + 1);
                previousid = drc["licenseidid"].ToString();
            }
            // Closes the last chunk opened inside the loop, or the one opened before the loop when
            // the table has no rows. An empty table renders only the header and a totals row
            // showing 0 and a zero currency amount.
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        13193,
                        494,
                        true});
            // Totals row with class ls-last-child. After the Total heading in the third column,
            // four empty cells skip the type, installed, licensed and price-per-license columns,
            // so missingtotal lands under Missing.
            @__w.Write("\r\n                        <tr class=\"ls-last-child\">\r\n                          <td><br /></td>\r\n                          <th scope=\"row\">&nbsp;</th>\r\n                          <th align=\"right\" scope=\"row\" class=\"lef\">Total</th>\r\n                          <td></td><td></td><td></td><td></td>\r\n                          <td align=\"right\" class=\"lef\" id=\"missingtotal\">");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        13687,
                        29,
                        false});
            // A nonzero missing total is shown in bold red, otherwise a bold 0. Because only
            // positive counts were added, the total is nonzero when some license has a positive
            // missing count.
            if ((missingtotal != 0)) {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Software/licenses/licensecalc.aspx",
                            13716,
                            55,
                            true});
                @__w.Write("\r\n                            <b><font color=\"#FF0000\">");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Software/licenses/licensecalc.aspx",
                            13771,
                            17,
                            false});
                // HtmlEncode(object) writes the integer's string form, so 7 is written as 7.
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(missingtotal));
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Software/licenses/licensecalc.aspx",
                            13788,
                            39,
                            true});
                @__w.Write("</font></b>\r\n                          ");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Software/licenses/licensecalc.aspx",
                            13827,
                            72,
                            false});
            }
            else {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Software/licenses/licensecalc.aspx",
                            13899,
                            8,
                            true});
                @__w.Write("<b>0</b>");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Software/licenses/licensecalc.aspx",
                            13907,
                            7,
                            false});
            }
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        13914,
                        149,
                        true});
            // Closes the missing-total cell and opens the price-total cell under Price missing.
            @__w.Write("\r\n                          </td>\r\n                          <td align=\"right\" class=\"som\" style=\"white-space: nowrap\">\r\n                            ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        14063,
                        27,
                        false});
            // A nonzero price total is shown in bold red, and zero in bold only. Both paths format
            // the number the same way.
            if ((pricetotal != ((decimal)(0)))) {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Software/licenses/licensecalc.aspx",
                            14090,
                            55,
                            true});
                @__w.Write("\r\n                            <b><font color=\"#FF0000\">");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Software/licenses/licensecalc.aspx",
                            14145,
                            54,
                            false});
                // pricetotal is turned into text and parsed back as a double before currency
                // formatting, with the current culture on both steps. For example, 75.5 shows as
                // the culture's currency form of 75.50.
                @__w.Write(double.Parse(pricetotal.ToString()).ToString("C"));
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Software/licenses/licensecalc.aspx",
                            14199,
                            41,
                            true});
                @__w.Write("</font></b>\r\n                            ");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Software/licenses/licensecalc.aspx",
                            14240,
                            75,
                            false});
            }
            else {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Software/licenses/licensecalc.aspx",
                            14315,
                            3,
                            true});
                @__w.Write("<b>");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Software/licenses/licensecalc.aspx",
                            14318,
                            54,
                            false});
                @__w.Write(double.Parse(pricetotal.ToString()).ToString("C"));
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Software/licenses/licensecalc.aspx",
                            14372,
                            4,
                            true});
                @__w.Write("</b>");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Software/licenses/licensecalc.aspx",
                            14376,
                            7,
                            false});
            }
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Software/licenses/licensecalc.aspx",
                        14383,
                        497,
                        true});
            // A filler cell spans the last three columns (owner, contact and the blank column),
            // then the table and both enclosing panels are closed.
            @__w.Write("</td>\r\n                          <td colspan=\"3\" class=\"som\">&nbsp;</td>\r\n                        </tr>\r\n        </table>\r\n        </div>\r\n    </div>\r\n");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        /// <summary>
        /// BuildControlTree Method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(software_licenses_licensecalc_aspx @__ctrl) {
            #pragma warning disable 219 // disable warning message "csc: warning CS0219: The variable __ctrl is assigned but its value is never used"
            // Used at the end of the method to add the page's own parsed child.
            System.Web.UI.IParserAccessor @__parser;
            #pragma warning restore 219 // restore warning message "csc: warning CS0219: The variable __ctrl is assigned but its value is never used"
            // Page settings applied in code: HTML content type, the Software master page, UTF-8
            // responses, and view state and event validation turned off. MasterPageFile only takes
            // effect if it is set before the page's PreInit stage ends, and this method runs
            // earlier than that.
            @__ctrl.ContentType = "text/html";
            @__ctrl.MasterPageFile = "~/Software/Software.master";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // Gives the page its hook for setting culture early. The currency and number
            // formatting in __RenderContent2 uses whatever culture is current at render time.
            this.InitializeCulture();
            // The names HeadContent and MainContent must match content placeholder IDs in the
            // master page. Each builder passed here is the method that installs the matching
            // render delegate.
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1)); // Control Tree Code
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent2)); // Control Tree Code
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // Adds a single line-break literal as the page's only direct child outside the two
            // content templates.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n"));
        }
        
        /// <summary>
        /// Framework Initialize.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Base initialization runs first. Then the control tree is built, the shared
            // dependency list is attached, and input validation is switched on for this request.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // Attaches the static list that the constructor built. The constructor always runs
            // before FrameworkInitialize on an instance, so the field has been set by this point.
            this.AddWrappedFileDependencies(software_licenses_licensecalc_aspx.@__fileDependencies);
            // ValidateInput marks the form, query string and cookie collections, so their values
            // are checked for potentially dangerous input when they are first read.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// GetTypeHashCode Method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value for this page type. It does not depend on any instance state.
            return -1417894470;
        }
        
        /// <summary>
        /// Hands the request to the base page handler. The base handler runs the page life cycle,
        /// during which the content containers render through the two render delegates.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Resolved once, when the type is initialized and before any instance is built. It stays
        /// null when the helper type or method is unavailable, which turns every begin call into a
        /// no-op.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Resolved the same way as the begin method. A null value here makes every end call a
        /// no-op, independently of the begin field.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");
    }
}
