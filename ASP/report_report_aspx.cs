/*
 * Serves the report page. It lays out a page on the Reports.master layout and fills both content
 * areas. The head holds a script that fetches report rows as JSON and draws them into a table, and
 * the body holds the title, a row-count selector and links to refresh and deploy. The constructor
 * records the page path and, the first time it runs, the files the page depends on;
 * FrameworkInitialize then builds the control tree, which registers two content templates whose
 * render methods write markup straight to the HtmlTextWriter. Most branches in that markup are
 * chosen on the server from Request["det"], the current user's permissions and the licence, so the
 * script a browser receives differs by report and by user. Every write sits inside Page Inspector
 * tracing calls, and these do nothing when the tracing helper type cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Linq;
    using System.Diagnostics;
    using System.Text;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Hosting;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using GARTATRO;
    using Enums = GARTATRO.Enums;
    
    
    /// <summary>
    /// Page handler for ~/Report/report.aspx. The members title, reportname, dbparams and
    /// licensedAssets are used below but not declared here, so they come from the base class
    /// reporttest. IRequiresSessionState makes ASP.NET load read-write session state before the
    /// page runs.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class report_report_aspx : global::reporttest, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so all instances share it. The first constructor call sets it, and from then on
        /// the dependency list is not built again.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped list of the six dependency paths. The constructor builds it once, and
        /// every FrameworkInitialize call hands it to AddWrappedFileDependencies.
        /// </summary>
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public report_report_aspx() {
            string[] dependencies;
            // Sets the virtual path this page serves. The same path is also the first entry of the
            // dependency list below.
            this.AppRelativeVirtualPath = "~/Report/report.aspx";
            if ((@__initialized == false)) {
                dependencies = new string[6];
                dependencies[0] = "~/Report/report.aspx";
                dependencies[1] = "~/main.master";
                dependencies[2] = "~/main.master.cs";
                dependencies[3] = "~/Report/Reports.master";
                dependencies[4] = "~/Report/Reports.master.cs";
                dependencies[5] = "~/Report/report.aspx.cs";
                // Lists the page's own markup and code file plus both master pages and their code
                // files. ASP.NET watches every listed file to tell when this page is out of date.
                @__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                @__initialized = true;
            }
            // HttpServerUtility.ScriptTimeout is measured in seconds, so 30000000 lets a request
            // run for about 347 days before ASP.NET stops it. ASP.NET applies this limit only when
            // debugging is off.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Runs when the master page builds the HeadContent template. It adds no child controls; it
        /// points the container's rendering at __RenderContent1, so nothing is written until render
        /// time.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Writes the &lt;title&gt; and the whole inline script. Literal text and server values
        /// alternate. Each server-side if below decides which JavaScript fragments are sent, so the
        /// browser sees only the chosen fragments and never the conditions.
        /// </summary>
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Each write sits between a Begin and End tracing pair. The argument arrays pass
            // unchanged to the tracing helper, and when that helper is absent both calls return at
            // once.
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 498, 13, true});
@__w.Write("\r\n    <title>");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 511, 11, false});
// The title is HTML-encoded, so characters such as < and & in a report title appear as text in the
// browser tab.
@__w.Write(System.Web.HttpUtility.HtmlEncode(title));

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 522, 436, true});

            @__w.Write("</title>\r\n    <script type=\"text/javascript\">\r\n        window.reportpage = 1;\r\n        $(document).ready(function () {\r\n//            ");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 958, 34, false});
                        
            if (Request["det"] == "all") {

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 992, 149, true});
@__w.Write("\r\n//                window.progressbar = $( \"#progressbar\" ).progressbar({\r\n//                    value: false\r\n//                });\r\n//            ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 1141, 7, false});

            }

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 1148, 3024, true});

            // Changing the row-count select resets window.reportpage to 1, so a new page size
            // always starts from the first page. The call passes refresh false, so no &cache=0 is
            // added.
            @__w.Write("\r\n            $('#top').change(function () { window.reportpage = 1; Getreport(false, false); });\r\n            ");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 4172, 67, false});

            // Chooses what runs on document ready. When AboveAssetLimit returns true for
            // licensedAssets, the page only shows a dialog that links to the configuration page
            // and never calls Getreport, so no rows load. Otherwise the table is filled at once
            // with Getreport(true, false).
            if (GARTATRO.User.Current().License.AboveAssetLimit(licensedAssets)) {
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 4239, 302, true});

                @__w.Write("\r\n                    StandardDialog(\"<div>There are more assets than the licence allows: reports are not shown. Click <a href='");

                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 4541, 25, false});
@__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 4566, 101, true});
@__w.Write("configuration/Default.aspx'> here </a></div>\" , 'Maximum asset count', '');    \r\n                    ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 4667, 10, false});

            } else {

                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 4677, 631, true});

                @__w.Write("\r\n                    Getreport(true, false);\r\n            ");

                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 5308, 6, false});

            }

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 5314, 1011, true});

            @__w.Write("\r\n        });\r\n");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 6325, 47, false});

            // For det=all, a delegated click handler is emitted for .delreport links. After
            // CustomConfirm, it posts remove=<link id> to totalreport.aspx and reloads the table
            // with refresh true. Because the handler is bound through $(document).on, it still
            // works after Getreport replaces the table HTML. Other reports get RemoveFromTotal
            // instead, which calls the same endpoint by GET and then reloads the page.
            if (Request["det"] == "all") {

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 6372, 365, true});

            @__w.Write("\r\n        $(document).on('click', '.delreport', function () {\r\n            var element = this;\r\n            CustomConfirm('Delete this report?', function (ok) {\r\n                if (ok) $.post(\"");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 6737, 27, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 6764, 1028, true});

            @__w.Write("totalreport.aspx?remove=\" + encodeURIComponent(element.id), '', function () { Getreport(false, true); });\r\n            });\r\n            return false;\r\n        });\r\n");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 7792, 40, false});

            } else {

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 7832, 335, true});

            @__w.Write("\r\n        function RemoveFromTotal(element) {\r\n            $.get(\"");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 8167, 26, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 8193, 106, true});
@__w.Write("totalreport.aspx?remove=\" + element.id, '', function () {\r\n                            window.location = \"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 8299, 25, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 8324, 262, true});

            // Appending window.location.search keeps det and every other query value, so the
            // reloaded page shows the same report with the same parameters.
            @__w.Write("Report/report.aspx\" + window.location.search;\r\n            });\r\n        }\r\n");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 8586, 7, false});

            }

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 8593, 118, true});
// Sizes the extra-items panel once, at load time. For example, a 900 px window gives 900 - 409 =
// 491 px. Nothing in this script recalculates it when the window is resized.
@__w.Write("\r\n\r\n            $('#reportOptionsExtraItemsContent').css('height', $(window).height() - 409 + 'px');\r\n\r\n//            ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 8711, 48, false});

            if (Request["det"] == "web50deploymentLogs") {

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 8759, 142, true});
@__w.Write("\r\n//                setInterval(function () {\r\n//                    Getreport(false,false);\r\n//                },\"5000\");    \r\n//            ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 8901, 5, false});

            }

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 8906, 597, true});

            // CompareStatus ranks two image src strings. nok.png scores 2, ok.png scores 1 and
            // anything else scores 0, and the result is a - b. So nok against ok gives 1, ok
            // against nok gives -1, and two unknown images give 0. The case labels include the
            // server's PathPrefix, so a src must match the full prefixed path to score at all.
            @__w.Write("\r\n        function CompareStatus(srca, srcb) {\r\n            var a = 0, b = 0;\r\n            switch (srca) {\r\n                    case \"");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 9503, 26, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 9529, 110, true});
@__w.Write("images/nok.png\":\r\n                        a = 2;  \r\n                        break;\r\n                    case \"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 9639, 26, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 9665, 311, true});

            @__w.Write("images/ok.png\":\r\n                        a = 1;\r\n                        break;\r\n            }\r\n            switch (srcb) {\r\n                    case \"");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 9976, 26, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 10002, 110, true});
@__w.Write("images/nok.png\":\r\n                        b = 2;  \r\n                        break;\r\n                    case \"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 10112, 26, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 10138, 2590, true});

            // Getreport builds the JSON URL from the report name, the dbparams text, the #top page
            // size and window.reportpage. When refresh is true it adds &cache=0.
            @__w.Write("images/ok.png\":\r\n                        b = 1;\r\n                        break;\r\n            }\r\n            return a - b;\r\n        }\r\n\r\n        function Getreport(first, refresh) {\r\n            $.getJSON(\"");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 12728, 27, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 12755, 20, true});
@__w.Write("ReportJson.aspx?det=");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 12775, 34, false});
// The name is URL-encoded for the query string and then HTML-encoded. For example, 'Disk usage'
// becomes 'Disk+usage' and HtmlEncode leaves it unchanged. An & in a name is already %26 by the
// time HtmlEncode runs.
@__w.Write(System.Web.HttpUtility.HtmlEncode(Server.UrlEncode(reportname)));

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 12809, 13, false});
// Nothing is written between the det value and dbparams, so any & separator must come from
// dbparams itself. JavaScriptStringEncode escapes quotes, backslashes and control characters, so
// the value stays inside the double-quoted script string.
@__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(dbparams));

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 12822, 2581, true});

            // When data.Error is set, only the message is shown and the table keeps its old
            // contents. hasicon is true when the first column is named icon in any letter case,
            // for example 'Icon'. It later stops the default row image from being added.
            @__w.Write("&top=\" + $('#top').val() + \"&page=\" + window.reportpage + (refresh ? \"&cache=0\" : \"\"), function (data) {\r\n                if (data.Error) {\r\n                    $('#reportcount').text(data.Emsg);\r\n                    return;\r\n                }\r\n                window.hasicon = data.Columns.length > 0 && data.Columns[0].toLowerCase() == \"icon\";\r\n                var head = \"<tr><th></th>\";\r\n                for (var i = 0; i < data.Columns.length; i++) {");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 15403, 33, false});

            // On the report list, header cells get no inline width; on other reports they get
            // min-width 0. In both cases the cells show the column names exactly as they arrive in
            // data.Columns.
            if (Request["det"] == "all") {

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 15436, 132, true});
@__w.Write("\r\n                            head += (\"<th>\" + data.Columns[i] + \"</th>\");\r\n                         \r\n                            ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 15568, 12, false});

            } else {

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 15580, 129, true});
@__w.Write("\r\n                            head += (\"<th style='min-width: 0px;'>\" + data.Columns[i] + \"</th>\");\r\n                            ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 15709, 7, false});

            }

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 15716, 1257, true});

            @__w.Write("\r\n                }\r\n                ");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 16973, 88, false});

            // The header gets an extra empty cell above the edit and delete column only when
            // det=all and the user holds EditReports. The same condition appears at the filter row
            // and at both body-row cells. All four must stay identical, or the edit and delete
            // cells shift under the wrong headings.
            if (Request["det"] == "all" && GARTATRO.User.Current().IsInRole(Enums.Permission.EditReports)) {

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 17061, 112, true});
@__w.Write("\r\n                    head += \"<th></th><th style='width: 100%;'></th></tr><tr><th></th>\";\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 17173, 12, false});

            } else {

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 17185, 103, true});
@__w.Write("\r\n                    head += \"<th style='width: 100%;'></th></tr><tr><th></th>\";\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 17288, 28, false});

            }

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 17316, 1053, true});

            // The second header row holds one text input per column, each named after its column
            // and given the filter class.
            @__w.Write("\r\n                for (var i = 0; i < data.Columns.length; i++) {\r\n                    head += \"<th><input type='text' class='filter' name='\" + data.Columns[i] + \"' /></th>\";\r\n                }\r\n                ");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 18369, 88, false});

            if (Request["det"] == "all" && GARTATRO.User.Current().IsInRole(Enums.Permission.EditReports)) {

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 18457, 99, true});
@__w.Write("\r\n                    head += \"<th></th><th style='width: 100%;'></th></tr>\";\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 18556, 12, false});

            } else {

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 18568, 90, true});
@__w.Write("\r\n                    head += \"<th style='width: 100%;'></th></tr>\";\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 18658, 6, false});

            }

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 18664, 547, true});

            @__w.Write("\r\n                window.candeploy = \"");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 19211, 138, false});

// Writes a C# bool, whose text is True or False, so the script's comparison with "True" turns it
// into a JavaScript boolean. It is true only for users with the Deployment permission. For
// det=web50deploymentLogs it also needs IsGroup to accept that name, so a non-group
// web50deploymentLogs report gives False whatever the permission.
__w.Write((Request["det"] != "web50deploymentLogs" || GARTATRO.General.IsGroup(Request["det"])) && GARTATRO.User.Current().IsInRole(Enums.Permission.Deployment));

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 19349, 784, true});

            // Each element of data.AddedRows is one row array. Every row array becomes one <tr>.
            @__w.Write("\" == \"True\";\r\n                var body = \"\";\r\n                for (var j = 0; j < data.AddedRows.length; j++) {\r\n                    body += \"<tr>\";\r\n");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 20133, 33, false});

            if (Request["det"] == "all") {

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 20166, 270, true});

            @__w.Write("");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 20436, 7, false});

            }

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 20443, 1119, true});

            @__w.Write("");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 21562, 88, false});

            // Editors on the report list get an edit link that passes the row's value at index 1
            // as det to editreport.aspx. Everyone else gets a small report image, unless the first
            // column already holds an icon.
            if (Request["det"] == "all" && GARTATRO.User.Current().IsInRole(Enums.Permission.EditReports)) {

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 21650, 64, true});
@__w.Write("\r\n                    body += \"<td><a title='edit report' href='");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 21714, 27, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 21741, 56, true});
@__w.Write("editreport.aspx?det=\"+data.AddedRows[j][1]+\"'><img src='");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 21797, 27, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 21824, 94, true});
@__w.Write("images/report_edit.png'' width='16' height='16' border='0' /></a></td>\";\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 21918, 12, false});

            } else {

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 21930, 90, true});
@__w.Write(" \r\n                    if (!window.hasicon) body += \"<td><img width='10' height='10' src='");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 22020, 27, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 22047, 89, true});
@__w.Write("images/repsm.gif' style='margin-top:2px;margin-bottom:2px;'></td>\";\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 22136, 6, false});

            }

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 22142, 1424, true});

            // Every value in the row, including the one at index 1, becomes its own cell in array
            // order.
            @__w.Write("\r\n                    for (var c = 0; c < data.AddedRows[j].length; c++) {\r\n                        body += \"<td>\" + data.AddedRows[j][c] + \"</td>\";\r\n                    }\r\n                    ");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 23566, 88, false});

            if (Request["det"] == "all" && GARTATRO.User.Current().IsInRole(Enums.Permission.EditReports)) {
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 23654, 127, true});
// The delete link's id is the same row value used for the edit link. The .delreport handler
// emitted earlier reads it back through element.id.
@__w.Write("\r\n                    body += \"<td><a href='#' title='delete report' class='delreport' id='\"+data.AddedRows[j][1]+\"'><img src='");
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 23781, 26, false});
@__w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 23807, 53, true});
@__w.Write("images/delete.png'/></a></td>\";\r\n                    ");
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 23860, 6, false});

            }

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 23866, 1584, true});

            // The whole table is rebuilt by one html() call, so any text typed into the filter
            // inputs is lost. data.Emsg is shown in #reportcount on success as well as on error.
            @__w.Write("\r\n                    body += \"<td></td></tr>\";\r\n                }\r\n                $('#reporttable').html(\"<thead>\" + head + \"</thead><tbody>\" + body + \"</tbody>\");\r\n                $('#reportcount').text(data.Emsg);\r\n            });\r\n        }\r\n\r\n        // the path prefix where the lost parts of the script used it\r\n        var pathprefixes = [\"");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 25450, 27, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 25477, 547, true});

            @__w.Write("\", \"");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 26024, 27, false});

            __w.Write(GARTATRO.General.PathPrefix());

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 26051, 1237, true});

            @__w.Write("\"];\r\n");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 27288, 134, false});

            // The null check must come first. Casting a null Application value to int throws, and
            // && stops before reaching the cast. A value of 0 or more marks the totals as
            // refreshing. A value of -1 or below, or no entry at all, leaves
            // window.refreshingtotals unset. A non-int entry throws InvalidCastException here.
            if (Request["det"] == "all" && Application["refreshingReportTotals"] != null && (int)Application["refreshingReportTotals"] > -1) {

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 27422, 380, true});

            @__w.Write("        window.refreshingtotals = true;\r\n");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 27802, 7, false});

            }

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 27809, 1479, true});

            // This push adds five PathPrefix() values. Counting the two in the literal above, the
            // three pushed after SetAssetStatus and the one at the end of the script, the array
            // ends up with eleven entries.
            @__w.Write("        pathprefixes.push(\"");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 29288, 27, false});

            __w.Write(GARTATRO.General.PathPrefix());

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 29315, 338, true});

            @__w.Write("\", \"");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 29653, 27, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 29680, 590, true});

            @__w.Write("\", \"");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 30270, 27, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 30297, 372, true});

            @__w.Write("\", \"");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 30669, 27, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 30696, 698, true});

            @__w.Write("\", \"");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 31394, 26, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 31420, 257, true});

            // SetAssetStatus uses a JavaScript switch, which compares with ===. So status must be
            // a number: the string "1" falls through to the neutral image.
            @__w.Write("\");\r\n        function SetAssetStatus($asset, status) {\r\n            switch (status) {\r\n                        case 1: //online\r\n                           $($asset).attr(\"src\", \"");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 31677, 26, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 31703, 147, true});
@__w.Write("images/ok.png\");\r\n                            break;\r\n                        case 2: //offline\r\n                           $($asset).attr(\"src\", \"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 31850, 26, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 31876, 149, true});
@__w.Write("images/nok.png\");\r\n                            break;\r\n                        case 3: //vproAMT\r\n                            $($asset).attr(\"src\", \"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 32025, 26, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 32051, 158, true});
@__w.Write("images/orange.png\");\r\n                            break;\r\n                        default: //neutral response\r\n                        $($asset).attr(\"src\", \"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 32209, 26, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 32235, 2408, true});

            @__w.Write("images/neutral.png\");\r\n            }\r\n        }\r\n        pathprefixes.push(\"");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 34643, 26, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 34669, 3077, true});

            @__w.Write("\", \"");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 37746, 26, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 37772, 1006, true});

            @__w.Write("\", \"");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 38778, 26, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 38804, 2673, true});

            @__w.Write("\");\r\n\r\n        function Deploy() {\r\n            ");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 41477, 191, false});

            // The server decides what Deploy() does. A freeware edition or an expired key makes it
            // show only a licence warning, and none of the share or dialog code below is sent to
            // the browser.
            if (GARTATRO.User.Current().License.Edition == LicenseType.Freeware || GARTATRO.User.Current().License.Status == LicenseStatus.ExpiredKey || GARTATRO.User.Current().License.Status == LicenseStatus.ExpiredKey) {

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 41668, 281, true});

                @__w.Write("\r\n                CustomAlert(\"Deployment is not part of this licence.\", \"Deployment\", \"warning\");\r\n            ");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 41949, 10, false});

            } else {

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 41959, 22, true});
@__w.Write("\r\n                if(\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 41981, 40, false});
 // IsShareFilledIn's bool is written as True or False and compared in the script. When no package
 // share is set, Deploy() shows a dialog that links to packageshares.aspx instead.
 __w.Write(GARTATRO.CF.DeploymentActions.IsShareFilledIn()); 
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 42021, 400, true});

                    @__w.Write("\" == \"True\") {");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 42421, 41, false});

                     // For an asset group, the schedule dialog opens with source=group and the
                     // @assetgroupid request value as groupID. If that value is absent, UrlEncode
                     // returns null, nothing is written and groupID stays empty. For a non-group
                     // det=web50deploymentLogs, neither branch runs, so with a share configured
                     // Deploy() does nothing.
                     if (General.IsGroup(Request["det"])) {

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 42462, 34, true});
@__w.Write("\r\n                StandardDialog(\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 42496, 25, false});

                		__w.Write(GARTATRO.General.PathPrefix());

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 42521, 70, true});
@__w.Write("deployment/ScheduleActions.aspx?action=addConfig&source=group&groupID=");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 42591, 52, false});

                		__w.Write(System.Web.HttpUtility.UrlEncode(Request["@assetgroupid"]));

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 42643, 651, true});
                                @__w.Write("\", \"Deploy\", \"\");\r\n                ");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 43294, 948, false});

                    }
                    else if (Request["det"] != "web50deploymentLogs")
                    {
                        // Tracks whether a separator is needed, so the list never starts with ;-;.
                        bool first = true;
                        // Request.Params merges the query string, form, cookies and server
                        // variables, so an @ key from any of these sources is collected.
                        var keys = Request.Params.AllKeys.ToList();
                        StringBuilder paraList = new StringBuilder();
                        foreach (var key in keys)
                        {
                            // A query part with no =, such as ?abc, gives a null key, which is
                            // skipped. IndexOf('@') == 0 means the key starts with @, so '@a'
                            // qualifies and 'a@b' does not.
                            if (key != null && key.IndexOf('@') == 0)
                            {
                                var value = Request[key];
                                // Pairs are joined with ;-;. For example, ?det=x&@a=1&@b=2 gives
                                // @a=1;-;@b=2. A key repeated in the query string yields its
                                // values joined by commas, such as @a=1,3.
                                paraList.Append(first ? key + "=" + value : ";-;" + key + "=" + value);
                                first = false;
                            }
                        }
                        // The whole list is encoded as one value. @a=1;-;@b=2 becomes
                        // %40a%3d1%3b-%3b%40b%3d2, so ScheduleActions.aspx receives it as a single
                        // params parameter.
                        var encodedparams = System.Web.HttpUtility.UrlEncode(paraList.ToString());

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 44242, 38, true});
@__w.Write("\r\n                    StandardDialog(\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 44280, 25, false});
 __w.Write(GARTATRO.General.PathPrefix()); 
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 44305, 56, true});
@__w.Write("deployment/ScheduleActions.aspx?action=addConfig&report=");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 44361, 42, false});
 // det is URL-encoded as the report name. When there are no @ keys, params= is left empty.
 __w.Write(System.Web.HttpUtility.UrlEncode(Request["det"])); 
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 44403, 22, true});
@__w.Write("&source=report&params=");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 44425, 16, false});
 __w.Write(encodedparams); 
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 44441, 684, true});
                                @__w.Write("\", \"Deploy\", \"\");\r\n                ");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 45125, 5, false});

                }

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 45130, 259, true});

                // This is the client-side else of the share check. It runs when IsShareFilledIn
                // wrote False.
                @__w.Write("\r\n                } else {\r\n                    StandardDialog(\"No package share is set up. Click <a href='");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 45389, 25, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 45414, 117, true});
@__w.Write("deployment/packageshares.aspx'>here</a> to enter the details.\",\"Warning\",\"warning\");\r\n                }\r\n            ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 45531, 6, false});

            }

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 45537, 294, true});

                // ClearLogs clears the logs for the server named in the @serverName request value.
                // It then reloads the table with refresh true, so ReportJson.aspx receives
                // cache=0.
                @__w.Write("\r\n        }\r\n\r\n        function ClearLogs() {\r\n            $.get(\"");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 45831, 25, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 45856, 62, true});
@__w.Write("deployment/DeploymentActions.aspx?action=clearLogs&servername=");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 45918, 50, false});

                    	__w.Write(System.Web.HttpUtility.UrlEncode(Request["@serverName"]));

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 45968, 436, true});

                    	@__w.Write("\", function () { Getreport(false, true); });\r\n        }\r\n        pathprefixes.push(\"");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 46404, 27, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 46431, 689, true});

            @__w.Write("\");\r\n    </script>\r\n");

            __PageInspector_EndRenderTracing(new object[] {@__w});
        }
        
        /// <summary>
        /// Looks up a static method on the Page Inspector TraceHelpers type by name. Type.GetType
        /// with throwOnError false returns null when that assembly cannot be loaded, and GetMethod
        /// returns null for an unknown name. In either case the caller gets null.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            
            Type helpers = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpers != null)) {
                return helpers.GetMethod(helperName);
            }
            return null;
        }

        /// <summary>
        /// Resolved once, when the type is initialised. If it is null, every Begin tracing call
        /// does nothing for the rest of the process.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");

        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");

        /// <summary>
        /// Invokes the helper as a static method, with a null target and the caller's argument
        /// array. When the helper was not found, the call returns without doing anything.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((@__PageInspector_BeginRenderTracingMethod != null)) {
                @__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((@__PageInspector_EndRenderTracingMethod != null)) {
                @__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Serves the MainContent template in the same way as the head template: the body is
        /// written at render time by __RenderContent2 rather than built from child controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Writes the visible page: the title heading, #reportcount (filled by Getreport), the #top
        /// row-count select, a hidden loading image, refresh and deploy links, and the empty
        /// #reporttable that Getreport fills.
        /// </summary>
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 47213, 62, true});
@__w.Write("\r\n    \r\n    <div id=\"reptitle\">\r\n        <span id=\"titletext\">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 47275, 11, false});
 __w.Write(System.Web.HttpUtility.HtmlEncode(title)); 
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 47286, 326, true});

            @__w.Write("</span>\r\n        </div>\r\n        <div id=\"reportoptions\">\r\n            <span id=\"reportcount\"></span>\r\n            <select id=\"top\">\r\n                <option value=\"100\">100</option>\r\n                <option");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 47612, 33, false});
 // Only the report list preselects 500. On other reports no option is marked, so the browser shows
 // the first option, 100, and Getreport sends top=100.
 if (Request["det"] == "all") { 
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 47645, 21, true});
@__w.Write(" selected=\"selected\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 47666, 7, false});
 } 
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 47673, 254, true});
// The All option just sends 1000000 as top.
@__w.Write(" value=\"500\">500</option>\r\n                <option value=\"1000\">1000</option>\r\n                <option value=\"1000000\">All</option>\r\n            </select>\r\n        </div>\r\n        <div style=\"position: fixed; left: 50%; top: 37px; background-image: url('");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 47927, 27, false});

            __w.Write(GARTATRO.General.PathPrefix());

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 47954, 338, true});

            // The refresh link calls Getreport(false, true), so ReportJson.aspx is asked with
            // cache=0.
            @__w.Write("images/loading.gif'); display: none;\" id=\"loading\"></div>\r\n    </div>\r\n    <div id=\"reportOptionsExtraItemsContent\">\r\n        <a href=\"javascript:Getreport(false, true);\"><img src=\"");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 48292, 27, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 48319, 370, true});

            @__w.Write("images/refresh.png\" alt=\"refresh\" /></a>\r\n        <a href=\"javascript:Deploy();\"><img src=\"");

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 48689, 27, false});
@__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Report/report.aspx", 48716, 274, true});

            @__w.Write("images/deploy.png\" alt=\"deploy\" /></a>\r\n    </div>\r\n    <table id=\"reporttable\" class=\"reporttable\"></table>\r\n");

            __PageInspector_EndRenderTracing(new object[] {@__w});
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(report_report_aspx @__ctrl) {
            // The page title property starts empty; the <title> tag is written by
            // __RenderContent1.
            @__ctrl.Title = "";
            @__ctrl.MasterPageFile = "~/Report/Reports.master";
            @__ctrl.ResponseEncoding = "utf-8";
            // View state and event validation are both off, so postbacks carry no view state and
            // are not checked against the rendered controls.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // InitializeCulture runs before the content templates are added, so the culture is
            // already set when the render code runs.
            this.InitializeCulture();
            // ASP.NET puts each template into the master page's ContentPlaceHolder with the same
            // ID, so these two names must match IDs in the master chain.
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent2));
            // The two line breaks are added as literal children of the page.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        /// <summary>
        /// Runs after the constructor, so the static dependency list already exists. The base call
        /// comes first, then the control tree is built, then the dependencies are attached.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Passes the static __stringResource field and offset 0 to SetStringResourcePointer.
            this.SetStringResourcePointer(@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed value, so every instance of this page reports the same type hash.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -2138993553;
        }
        
        /// <summary>
        /// Hands the request to Page.ProcessRequest, which runs the page life cycle, including
        /// FrameworkInitialize and rendering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
