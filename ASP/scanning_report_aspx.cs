/*
 * Serves the Scanning report page: it shows one report, or the list of all reports when the det
 * request value is "all", in a table that the browser fills by script. On each request the server
 * writes head markup and a script block through __RenderContent1, and the page body through
 * __RenderContent2. Server-side if statements decide which JavaScript text is written at all,
 * based on det, the user's permissions and the licence. The browser then loads rows from
 * ReportJson.aspx, builds a filter row, pings assets, fetches per-report totals for the list of
 * all reports, and opens a deployment dialog. The constructor records the file dependencies once
 * for the type, and FrameworkInitialize builds the control tree that attaches both render methods.
 * Every chunk of output is wrapped in optional tracing calls, which do nothing when the tracing
 * helper type cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data.SqlClient;
    using System.Data.OleDb;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using GARTATRO;
    using GARTATRO.Enums;
    
    /// <summary>
    /// The class derives from reporttest, which supplies title, reportname, dbparams and
    /// licensedAssets; none of these is declared in this class. IRequiresSessionState gives the
    /// handler read-write access to session state for the whole request.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class scanning_report_aspx : global::reporttest, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {

        /// <summary>
        /// Static, so only the first instance of the page builds the shared dependency list; every
        /// later constructor sees true and skips that work.
        /// </summary>
        private static bool @__initialized;

        private static object @__stringResource;

        /// <summary>
        /// Holds the wrapped dependency list shared by all instances. The constructor fills it, and
        /// FrameworkInitialize passes it to AddWrappedFileDependencies. This works because the
        /// constructor always runs before FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public scanning_report_aspx() {
            string[] dependencies;
            // This is the app-relative path of the markup this class renders. The tracing calls
            // refer to the same file as /Scanning/report.aspx.
            this.AppRelativeVirtualPath = "~/Scanning/report.aspx";
            // The dependency list is built on first construction only. It names the page, both
            // master pages with their code files, and the page's own code file, six entries in
            // all, in the order the array lists them.
            if ((global::ASP.scanning_report_aspx.@__initialized == false)) {
                dependencies = new string[6];
                dependencies[0] = "~/Scanning/report.aspx";
                dependencies[1] = "~/main.master";
                dependencies[2] = "~/main.master.cs";
                dependencies[3] = "~/Scanning/Scanning.master";
                dependencies[4] = "~/Scanning/Scanning.master.cs";
                dependencies[5] = "~/Scanning/report.aspx.cs";
                global::ASP.scanning_report_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.scanning_report_aspx.@__initialized = true;
            }
            // ScriptTimeout counts seconds, so 30,000,000 lets a request run for roughly 347 days
            // before the runtime may stop it. The setting is made on every construction, not only
            // the first.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            // The content control's normal child rendering is replaced by __RenderContent1. The
            // HeadContent region is therefore written directly by that method each time the page
            // renders.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Writes the HeadContent region: the page title, the CSS for the sort icons and the whole
        /// script block. The C# if statements in this method run on the server and choose which
        /// JavaScript text is sent. A branch not taken leaves no trace of its script in the
        /// browser, so the script's behaviour depends on det and the user at render time.
        /// </summary>
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Each chunk of output sits between a Begin and an End tracing call. The Begin call
            // passes the writer, the markup path, a start offset, a length, and a flag that is
            // true for literal markup and false for code expressions. The spans run back to back:
            // 462 + 13 = 475, which is the start of the next span. Any new write should get the
            // same pair of calls around it.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        462,
                        13,
                        true});
            __w.Write("\r\n    <title>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        475,
                        11,
                        false});
            // The base class's title lands inside the title element, so it is HTML-encoded; the
            // same value is encoded again for #titletext in __RenderContent2.
            __w.Write(HttpUtility.HtmlEncode(title));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        486,
                        445,
                        true});
            // Every image URL in this method is built as PathPrefix() followed by a relative path,
            // such as images/sort_both.png. The ping icons in pingOrder and pingassets use the
            // same prefix, so their src values match exactly.
            __w.Write("</title>\r\n    <style type=\"text/css\">\r\n        .sorting\r\n        {\r\n            background: url(\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        931,
                        27,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        958,
                        2069,
                        true});
            __w.Write("images/sort_both.png\") no-repeat scroll right center transparent;\r\n        }\r\n        .sorting_asc\r\n        {\r\n            background: url(\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        3027,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        3053,
                        263,
                        true});
            __w.Write("images/sort_asc.png\") no-repeat scroll right center transparent;\r\n        }\r\n        .sorting_desc_disabled\r\n        {\r\n            background: url(\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        3316,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        3342,
                        141,
                        true});
            __w.Write("images/sort_desc.png\") no-repeat scroll right center transparent;\r\n        }\r\n        .sorting_desc\r\n        {\r\n            background: url(\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        3483,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        3509,
                        2428,
                        true});
            // The script opens by declaring reportname, a browser-side variable that is separate
            // from the base class's reportname used in the Getreport URL.
            __w.Write("images/sort_desc.png\") no-repeat scroll right center transparent;\r\n        }\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n    var reportname = \"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        5937,
                        21,
                        false});
            // The det request value, HTML-encoded, becomes the script's reportname. Only the
            // single-report Delete link reads it later, as its id.
            __w.Write(HttpUtility.HtmlEncode(Request["det"]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        5958,
                        1279,
                        true});
            __w.Write("\";\r\n    $(function () {\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        7237,
                        34,
                        false});
            // Only the list of all reports gets a jQuery UI progress bar. The matching
            // #progressbar div is also written only for det=all, in __RenderContent2, and
            // gettotals moves the bar only when window.progressbar is set.
            if ((Request["det"] == "all")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            7271,
                            129,
                            true});
                __w.Write("\r\n            window.progressbar = $( \"#progressbar\" ).progressbar({\r\n                value: false\r\n            });\r\n            ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            7400,
                            39,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        7439,
                        2795,
                        true});
            // Both action links start in the title bar. #deploylink starts hidden, and Getreport
            // later toggles it with window.candeploy and #pinglink with whether the reply has an
            // AssetID column. Filter keyups and clicks on the last header cell are delegated
            // through #reporthead, because Getreport replaces that element's HTML on every load.
            __w.Write("\r\n        // the title bar's actions: Ping (the rows' assets) and Deploy Package (shown where the user may deploy)\r\n        $('#totalrows').after(' <a href=\"#\" id=\"pinglink\">Ping</a> <a href=\"#\" id=\"deploylink\" style=\"display: none;\">Deploy Package</a>');\r\n        $('#top').change(function () { Getreport(); });\r\n        $('#reporthead').on('keyup', '.filtercol', filterRows);\r\n        $('#reporthead').on('click', 'tr:first th:last', sortByPing);\r\n        ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        10234,
                        67,
                        false});
            // AboveAssetLimit is given the base class's licensedAssets. When it returns true, a
            // licence alert that links to configuration/Default.aspx is written into the ready
            // handler. Otherwise only whitespace is written, and no alert code reaches the
            // browser.
            if (GARTATRO.User.Current().License.AboveAssetLimit(licensedAssets)) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            10301,
                            295,
                            true});
                __w.Write("\r\n                CustomAlert(\"<div>You have more assets than your licence allows. Click <a href='");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            10596,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            10621,
                            97,
                            true});
                __w.Write("configuration/Default.aspx\'> here </a></div>\" , \'Maximum asset count\', \'\');    \r\n                ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            10718,
                            10,
                            false});
            }
            else {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            10728,
                            555,
                            true});
                __w.Write("\r\n        ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            11283,
                            6,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        11289,
                        714,
                        true});
            // The first load of rows runs as soon as the DOM is ready, after the handlers above
            // have been bound, so the controls work once the table appears.
            __w.Write("\r\n        Getreport();\r\n        ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        12003,
                        47,
                        false});
            // One of two delete handlers is written, chosen on the server. In the list of all
            // reports, each row's link id is the raw report value, which is encoded at post time,
            // and a successful post reloads the list in place. On a single report, a Delete link
            // is added to the title with the report name encoded into its id. There a successful
            // post sends the browser to the list of all reports, since the report shown no longer
            // exists.
            if ((Request["det"] == "all")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            12050,
                            365,
                            true});
                __w.Write("\r\n        // a report's delete link in the list of all reports\r\n        $(document).on('click', '.delreport', function () {\r\n            var element = this;\r\n            CustomConfirm('Delete this report?', function (ok) {\r\n                if (ok) $.post(\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            12415,
                            27,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            12442,
                            1028,
                            true});
                __w.Write("totalreport.aspx?remove=\" + encodeURIComponent(element.id), '', function () { Getreport(); });\r\n            });\r\n            return false;\r\n        });\r\n        ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            13470,
                            40,
                            false});
            }
            else {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            13510,
                            335,
                            true});
                // The id here already holds encodeURIComponent(reportname), so the post that
                // follows adds it to remove= without encoding it again. Both handlers therefore
                // send the name encoded exactly once.
                __w.Write("\r\n        // this report's delete link: back to the list of all reports\r\n        $('#titletext').append(' <a href=\"#\" class=\"delreport\" title=\"delete report\" id=\"' + encodeURIComponent(reportname) + '\">Delete</a>');\r\n        $(document).on('click', '.delreport', function () {\r\n            var element = this;\r\n            CustomConfirm('Delete this report?', function (ok) {\r\n                if (ok) $.post(\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            13845,
                            26,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            13871,
                            106,
                            true});
                __w.Write("totalreport.aspx?remove=\" + element.id, \'\', function () {\r\n                            window.location = \"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            13977,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            14002,
                            262,
                            true});
                __w.Write("Scanning/report.aspx?det=all\";\r\n                        });\r\n            });\r\n            return false;\r\n        });\r\n        ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            14264,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        14271,
                        20,
                        true});
            __w.Write("\r\n\r\n\r\n//            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        14291,
                        48,
                        false});
            if ((Request["det"] == "web50deploymentLogs")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            14339,
                            142,
                            true});
                __w.Write("\r\n//                setInterval(function () {\r\n//                    Getreport(false,false);\r\n//                },\"5000\");    \r\n//            ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            14481,
                            5,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        14486,
                        597,
                        true});
            // pingOrder ranks a ping icon by its src: nok.png scores 2, ok.png scores 1, and
            // anything else scores 0, including neutral, orange, the spinner and a missing icon.
            // It returns a - b. So an ok row compared with a nok row gives 1 - 2 = -1 and sorts
            // first, and rows with any other icon sort before both. A src must equal PathPrefix()
            // plus the path exactly to be recognised.
            __w.Write("\r\n    });\r\n    // the order of the rows' ping answers: online, offline, vPro, none\r\n    function pingOrder(x, y) {\r\n        var a = 0, b = 0;\r\n        switch (x) {\r\n                    case \"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        15083,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        15109,
                        110,
                        true});
            __w.Write("images/nok.png\":\r\n                        a = 2;  \r\n                        break;\r\n                    case \"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        15219,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        15245,
                        311,
                        true});
            __w.Write("images/ok.png\":\r\n                        a = 1;\r\n                        break;\r\n        }\r\n        switch (y) {\r\n                    case \"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        15556,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        15582,
                        110,
                        true});
            __w.Write("images/nok.png\":\r\n                        b = 2;  \r\n                        break;\r\n                    case \"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        15692,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        15718,
                        2591,
                        true});
            // sortByPing re-appends the existing tr elements in their new order. Appending an
            // element that is already in the DOM moves it, so data-assetid and the icons stay with
            // their rows. Getreport shows #progress and always asks for page 1, with as many rows
            // as #top selects.
            __w.Write("images/ok.png\":\r\n                        b = 1;\r\n                        break;\r\n        }\r\n        return a - b;\r\n    }\r\n    function sortByPing() {\r\n        $('#reportbody').append($('#reportbody tr').get().sort(function (r1, r2) { return pingOrder($(r1).find('.pinger').attr('src'), $(r2).find('.pinger').attr('src')); }));\r\n    }\r\n    // the report's rows: ReportJson.aspx with the page's number of rows (#top)\r\n    function Getreport() {\r\n        $('#progress').show();\r\n        $.getJSON(\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        18309,
                        27,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        18336,
                        20,
                        true});
            __w.Write("ReportJson.aspx?det=");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        18356,
                        34,
                        false});
            // The base class's reportname is URL-encoded for the query string and then
            // HTML-encoded. dbparams follows immediately, with no separator written here. It
            // passes through JavaScriptStringEncode because it sits inside the double-quoted
            // script string.
            __w.Write(HttpUtility.HtmlEncode(Server.UrlEncode(reportname)));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        18390,
                        14,
                        false});
            __w.Write(HttpUtility.JavaScriptStringEncode(dbparams));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        18404,
                        2581,
                        true});
            // The JSON reply is read as Error and Emsg, a message shown in #totalrows and put in
            // parentheses on success. Columns holds the header names, and AddedRows holds arrays
            // of cell values in column order. assetcol is the index of the AssetID column, or -1
            // when the report has none; that value decides data-assetid, the Ping link and the
            // ping icons. The leading empty th sits above each row's icon or edit cell.
            __w.Write("&top=\" + $('#top').val() + \"&page=1\", function (data) {\r\n            $('#progress').hide();\r\n            if (data.Error) { $('#totalrows').text(data.Emsg); return; }\r\n            $('#totalrows').text('(' + data.Emsg + ')');\r\n            var head = \"<tr><th></th>\", body = \"\", assetcol = $.inArray('AssetID', data.Columns);\r\n            for (var i = 0; i < data.Columns.length; i++) {\r\n                            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        20985,
                        33,
                        false});
            // The header cells differ only in style. On a single report each one gets min-width
            // 0px, while the list of all reports keeps the stylesheet's width.
            if ((Request["det"] == "all")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            21018,
                            132,
                            true});
                __w.Write("\r\n                            head += (\"<th>\" + data.Columns[i] + \"</th>\");\r\n                         \r\n                            ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            21150,
                            12,
                            false});
            }
            else {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            21162,
                            129,
                            true});
                __w.Write("\r\n                            head += (\"<th style=\'min-width: 0px;\'>\" + data.Columns[i] + \"</th>\");\r\n                            ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            21291,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        21298,
                        1257,
                        true});
            __w.Write("\r\n            }\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        22555,
                        88,
                        false});
            // Editors on the list of all reports get an extra blank header cell above their delete
            // column. Every variant closes the first header row with a width 100% cell above the
            // last cell of each row, then opens the filter row with a blank cell for the icon or
            // edit column.
            if (((Request["det"] == "all") 
                        && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditReports))) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            22643,
                            112,
                            true});
                __w.Write("\r\n                    head += \"<th></th><th style=\'width: 100%;\'></th></tr><tr><th></th>\";\r\n                    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            22755,
                            12,
                            false});
            }
            else {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            22767,
                            103,
                            true});
                __w.Write("\r\n                    head += \"<th style=\'width: 100%;\'></th></tr><tr><th></th>\";\r\n                    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            22870,
                            28,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        22898,
                        1053,
                        true});
            // There is one filter input per data column. filterRows matches inputs to cells by
            // position: texts[i] is compared with the cell after the first, because slice(1) skips
            // the icon or edit cell. For example, typing "srv" in the second input hides every row
            // whose third cell lacks "srv", ignoring case.
            __w.Write("\r\n            for (var i = 0; i < data.Columns.length; i++) head += \"<th><input type='text' class='filtercol' size='8'/></th>\";\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        23951,
                        88,
                        false});
            // The filter row ends the same way as the first header row, so both header rows have
            // as many cells as each body row.
            if (((Request["det"] == "all") 
                        && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditReports))) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            24039,
                            99,
                            true});
                __w.Write("\r\n                    head += \"<th></th><th style=\'width: 100%;\'></th></tr>\";\r\n                    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            24138,
                            12,
                            false});
            }
            else {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            24150,
                            90,
                            true});
                __w.Write("\r\n                    head += \"<th style=\'width: 100%;\'></th></tr>\";\r\n                    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            24240,
                            6,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        24246,
                        546,
                        true});
            // The server writes a C# bool here, which prints as True or False, and the script
            // compares it with "True". The value therefore becomes a real JavaScript boolean, and
            // Getreport passes it to toggle for #deploylink.
            __w.Write("\r\n            window.candeploy = \"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        24792,
                        138,
                        false});
            // The result is true only for users with the Deployment permission. Even then, det
            // must not be web50deploymentLogs unless IsGroup accepts it. For example,
            // det=web50deploymentLogs with IsGroup false gives False, so the Deploy link stays
            // hidden.
            __w.Write((((Request["det"] != "web50deploymentLogs") || GARTATRO.General.IsGroup(Request["det"]))
                            && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.Deployment)));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        24930,
                        756,
                        true});
            __w.Write("\" == \"True\";\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        25686,
                        33,
                        false});
            // The list of all reports keeps the reply for gettotals and clears totalss. Because
            // totalss is cleared on every load, the check further down always starts a fresh round
            // of totals, including when a #top change or a delete reloads the list.
            if ((Request["det"] == "all")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            25719,
                            270,
                            true});
                __w.Write("\r\n            window.reportdata = data;\r\n            window.totalss = undefined;\r\n            ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            25989,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        25996,
                        1119,
                        true});
            // A row gets data-assetid only when an AssetID column exists. pingassets reads the
            // value back through closest('tr'), and the ping icons are added only to rows that
            // carry it.
            __w.Write("\r\n            for (var j = 0; j < data.AddedRows.length; j++) {\r\n                body += \"<tr\" + (assetcol >= 0 ? \" data-assetid='\" + data.AddedRows[j][assetcol] + \"'\" : \"\") + \">\";\r\n                    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        27115,
                        88,
                        false});
            // For editors on the list of all reports, the first cell links to editreport.aspx with
            // the row's value at index 1. The delete link's id and gettotals use the same value as
            // the report's key.
            if (((Request["det"] == "all") 
                        && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditReports))) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            27203,
                            64,
                            true});
                __w.Write("\r\n                    body += \"<td><a title=\'edit report\' href=\'");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            27267,
                            26,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            27293,
                            56,
                            true});
                __w.Write("editreport.aspx?det=\"+data.AddedRows[j][1]+\"\'><img src=\'");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            27349,
                            26,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            27375,
                            94,
                            true});
                __w.Write("images/report_edit.png\'\' width=\'16\' height=\'16\' border=\'0\' /></a></td>\";\r\n                    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            27469,
                            12,
                            false});
            }
            else {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            27481,
                            90,
                            true});
                // For other users, a small report icon fills the first cell unless window.hasicon
                // is truthy, in which case the row starts directly with its data cells.
                __w.Write(" \r\n                    if (!window.hasicon) body += \"<td><img width=\'10\' height=\'10\' src=\'");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            27571,
                            26,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            27597,
                            89,
                            true});
                __w.Write("images/repsm.gif\' style=\'margin-top:2px;margin-bottom:2px;\'></td>\";\r\n                    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            27686,
                            6,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        27692,
                        1424,
                        true});
            // Every value in the row becomes a cell as it is, in column order, so cell k + 1 lines
            // up with Columns[k] and with filter input k.
            __w.Write("\r\n                for (var k = 0; k < data.AddedRows[j].length; k++) body += \"<td>\" + data.AddedRows[j][k] + \"</td>\";\r\n                    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        29116,
                        88,
                        false});
            // Editors on the list of all reports get a delete cell whose link id is the raw value
            // at index 1. The delegated .delreport handler encodes it when it posts.
            if (((Request["det"] == "all") 
                        && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditReports))) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            29204,
                            127,
                            true});
                __w.Write("\r\n                    body += \"<td><a href=\'#\' title=\'delete report\' class=\'delreport\' id=\'\"+data.AddedRows[j][1]+\"\'><img src=\'");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            29331,
                            26,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            29357,
                            53,
                            true});
                __w.Write("images/delete.png\'/></a></td>\";\r\n                    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            29410,
                            6,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        29416,
                        1584,
                        true});
            // Each row ends with a td.total cell. In the list of all reports gettotals fills it
            // with a count, and in rows with an asset it is replaced by a neutral ping icon, so
            // the last column serves both purposes. head and body replace the table's HTML
            // wholesale, which is why the handlers above are delegated.
            __w.Write("\r\n                body += \"<td class='total'></td></tr>\";\r\n            }\r\n            $('#reporthead').html(head);\r\n            $('#reportbody').html(body);\r\n            $('#deploylink').toggle(window.candeploy);\r\n            $('#pinglink').toggle(assetcol >= 0);\r\n            $('#reportbody tr[data-assetid]').each(function () { $(this).find('td:last').html(\"<img class='pinger' width='10' height='10' alt='' src='");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        31000,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        31026,
                        547,
                        true});
            // The last cell of the first header row gets the two-way sort icon and a tooltip. A
            // click on that cell runs sortByPing through the handler delegated from #reporthead.
            __w.Write("images/neutral.png'/>\"); });\r\n            $('#reporthead tr:first th:last').attr('title', 'Sort by the ping').css('background-image', \"url('");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        31573,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        31599,
                        1237,
                        true});
            __w.Write("images/sort_both.png')\");\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        32836,
                        34,
                        false});
            // gettotals reads window.reportdata, which is assigned earlier in this same callback,
            // so the call must stay after that assignment.
            if ((Request["det"] == "all")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            32870,
                            119,
                            true});
                __w.Write("\r\n            //start getting totals if det=all\r\n            if(window.totalss == undefined) gettotals();\r\n            ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            32989,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        32996,
                        1062,
                        true});
            // filterRows reads all filter texts, lower-cased, and shows a row only when every
            // non-empty text appears in its matching cell. An empty input matches every row, so
            // clearing all inputs shows the whole table again.
            __w.Write("\r\n        });\r\n    }\r\n    // the filter row's inputs: the rows that hold their texts\r\n    function filterRows() {\r\n        var texts = $('.filtercol').map(function () { return $(this).val().toLowerCase(); }).get();\r\n        $('#reportbody tr').each(function () {\r\n            var row = $(this), show = true;\r\n            row.find('td').slice(1).each(function (i) { if (texts[i] && $(this).text().toLowerCase().indexOf(texts[i]) < 0) show = false; });\r\n            row.toggle(show);\r\n        });\r\n    }\r\n    // Ping: each row's asset's answer to a ping (ping.aspx)\r\n    function pingassets() {\r\n        $('#pinglink').html('<img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        34058,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        34083,
                        330,
                        true});
            // pingassets replaces the Ping link with a spinner, then sets each .pinger icon to the
            // spinner before sending its request. Only rows that received an icon in Getreport,
            // those with data-assetid, are pinged.
            __w.Write("images/indicator.gif\" alt=\"\"/>');\r\n        $('.pinger').each(function () {\r\n            var $asset = this;\r\n            $($asset).attr(\"src\", \"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        34413,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        34438,
                        550,
                        true});
            __w.Write("images/indicator.gif\");\r\n            $.getJSON(\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        34988,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        35014,
                        348,
                        true});
            // Each asset's request goes to ping.aspx with its row's data-assetid. Every answer
            // restores the Ping link label, so the spinner there goes away at the first reply, not
            // the last.
            __w.Write("ping.aspx?AssetID=\" + $(this).closest('tr').attr('data-assetid'), function (answer) {\r\n                    $('#pinglink').html('<img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        35362,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        35388,
                        597,
                        true});
            // answer.Status picks the icon: 0 keeps the spinner, 1 gives ok.png, 2 gives nok.png,
            // 3 gives orange.png, and anything else gives neutral.png. pingOrder only tells ok and
            // nok apart from the rest.
            __w.Write("actions/tester.png\" alt=\"\"/> Ping');\r\n                    switch (answer.Status) {\r\n                        case 0: //no answer yet\r\n                            $($asset).attr(\"src\", \"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        35985,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        36011,
                        257,
                        true});
            __w.Write("images/indicator.gif\");\r\n                            break;\r\n                        case 1: //online\r\n                            $($asset).attr(\"src\", \"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        36268,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        36294,
                        147,
                        true});
            __w.Write("images/ok.png\");\r\n                            break;\r\n                        case 2: //offline\r\n                           $($asset).attr(\"src\", \"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        36441,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        36467,
                        149,
                        true});
            __w.Write("images/nok.png\");\r\n                            break;\r\n                        case 3: //vproAMT\r\n                            $($asset).attr(\"src\", \"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        36616,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        36642,
                        158,
                        true});
            __w.Write("images/orange.png\");\r\n                            break;\r\n                        default: //neutral response\r\n                        $($asset).attr(\"src\", \"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        36800,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        36826,
                        2408,
                        true});
            // gettotals sends one totalreport.aspx request per stored row, with row[1] as report=.
            // Each answer's Status goes into the total cell of the row at the same index j, so it
            // relies on the rows still being in the order Getreport drew them. totalss counts the
            // answers and drives the bar: 3 of 12 answered gives 3 * 100 / 12 = 25. With no rows,
            // $.each makes no request and no division happens.
            __w.Write("images/neutral.png\");\r\n                    }\r\n                });\r\n        });\r\n    }\r\n    $(document).on('click', '#pinglink', function () { pingassets(); return false; });\r\n    // the totals of the reports (det=all): each report's count from totalreport.aspx\r\n    function gettotals() {\r\n        window.totalss = 0;\r\n        var rows = window.reportdata.AddedRows;\r\n        $.each(rows, function (j, row) {\r\n            $.getJSON(\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        39234,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        39260,
                        3286,
                        true});
            // gettotals uses the URL-encoded report value in report=, matching how the delete
            // handlers send remove=.
            __w.Write("totalreport.aspx?report=\" + encodeURIComponent(row[1]), function (answer) {\r\n                $('#reportbody tr').eq(j).find('td.total').text(answer.Status);\r\n                window.totalss++;\r\n                if (window.progressbar) window.progressbar.progressbar('value', window.totalss * 100 / rows.length);\r\n            });\r\n        });\r\n    }\r\n    // Deploy Package: a deployment schedule of this report's or group's assets\r\n    var deploymentPage = \"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        42546,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        42572,
                        2669,
                        true});
            // The click handler cancels the link's default navigation first; what it does next is
            // fixed on the server by the licence and share checks below.
            __w.Write("deployment/ScheduleActions.aspx\";\r\n        $(document).on('click', '#deploylink', function (e) {\r\n            e.preventDefault();\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        45241,
                        191,
                        false});
            // The licence branch is decided at render time. For a Freeware edition, or a Banned or
            // ExpiredKey status, the handler only shows a deployment warning. Otherwise it checks
            // the package share and may open the scheduling dialog.
            if (((GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware) 
                        || ((GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.Banned) 
                        || (GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.ExpiredKey)))) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            45432,
                            279,
                            true});
                __w.Write("\r\n                CustomAlert(\"Deployment is not part of this licence.\", \"Deployment\", \"warning\");\r\n            ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            45711,
                            10,
                            false});
            }
            else {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            45721,
                            22,
                            true});
                __w.Write("\r\n                if(\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            45743,
                            40,
                            false});
                // The result of IsShareFilledIn() is written as text, lower-cased, and compared
                // with "true", so it passes whether it prints as True or true. Any other text runs
                // the else branch, which points the user to packageshares.aspx.
                __w.Write(GARTATRO.CF.DeploymentActions.IsShareFilledIn());
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            45783,
                            400,
                            true});
                __w.Write("\".toLowerCase() == \"true\") {\r\n            ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            46183,
                            41,
                            false});
                // For a group, the dialog opens ScheduleActions.aspx with source=group. The
                // @assetgroupid request value is URL-encoded as groupID, and the det value is not
                // sent.
                if (GARTATRO.General.IsGroup(Request["det"])) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Scanning/report.aspx",
                                46224,
                                34,
                                true});
                    __w.Write("\r\n                StandardDialog(\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Scanning/report.aspx",
                                46258,
                                25,
                                false});
                    __w.Write(GARTATRO.General.PathPrefix());
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Scanning/report.aspx",
                                46283,
                                70,
                                true});
                    __w.Write("deployment/ScheduleActions.aspx?action=addConfig&source=group&groupID=");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Scanning/report.aspx",
                                46353,
                                52,
                                false});
                    __w.Write(HttpUtility.UrlEncode(Request["@assetgroupid"]));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Scanning/report.aspx",
                                46405,
                                651,
                                true});
                    __w.Write("\", \"Deploy Package\", function () {});\r\n            ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Scanning/report.aspx",
                                47056,
                                948,
                                false});
                }
                else {
                    // For a report other than web50deploymentLogs, the request values whose keys
                    // start with @ are forwarded. When det is web50deploymentLogs and not a group,
                    // nothing is written here. The click then does nothing once the share check
                    // passes.
                    if ((Request["det"] != "web50deploymentLogs")) {
                        bool first = true;
                        // Request.Params merges the query string, form, cookies and server
                        // variables, so a matching key from any of these is forwarded.
                        List<string> myparams = Request.Params.AllKeys.ToList();
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        foreach(string k in myparams) {
                            // A key can be null, for example for a bare query item with no equals
                            // sign, hence the check. IndexOf('@') == 0 keeps only keys that begin
                            // with @.
                            if (((k != null) 
                                        && (k.IndexOf('@') == 0))) {
                                string p = Request[k];
                                // Pairs are written as key=value and joined by ;-;, with no
                                // separator before the first. For example, @a=1 and @b=x give
                                // "@a=1;-;@b=x".
                                sb.Append((first ? (k + ("=" + p)) : (";-;" + (k + ("=" + p)))));
                                first = false;
                            }
                        }
                        // The whole joined string is URL-encoded as a single value, so its = and ;
                        // characters reach ScheduleActions.aspx inside params= rather than as
                        // separate query items.
                        String paramstring = HttpUtility.UrlEncode(sb.ToString());
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/Scanning/report.aspx",
                                    48004,
                                    38,
                                    true});
                        __w.Write("\r\n                    StandardDialog(\"");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/Scanning/report.aspx",
                                    48042,
                                    25,
                                    false});
                        __w.Write(GARTATRO.General.PathPrefix());
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/Scanning/report.aspx",
                                    48067,
                                    56,
                                    true});
                        __w.Write("deployment/ScheduleActions.aspx?action=addConfig&report=");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/Scanning/report.aspx",
                                    48123,
                                    42,
                                    false});
                        // The report name goes URL-encoded as report=, with source=report, where
                        // the group branch sends source=group.
                        __w.Write(HttpUtility.UrlEncode(Request["det"]));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/Scanning/report.aspx",
                                    48165,
                                    22,
                                    true});
                        __w.Write("&source=report&params=");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/Scanning/report.aspx",
                                    48187,
                                    16,
                                    false});
                        __w.Write(paramstring);
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/Scanning/report.aspx",
                                    48203,
                                    684,
                                    true});
                        __w.Write("\", \"Deploy Package\", function () {});\r\n            ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/Scanning/report.aspx",
                                    48887,
                                    5,
                                    false});
                    }
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            48892,
                            259,
                            true});
                // This is the else of the share check. It runs whenever the printed share result
                // is not "true", whatever det is.
                __w.Write("\r\n                } else {\r\n                    CustomAlert(\"No package share is set up. Click <a href='");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            49151,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            49176,
                            117,
                            true});
                __w.Write("deployment/packageshares.aspx\'>here</a> to enter the details.\",\"Warning\",\"warning\");\r\n                }\r\n            ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            49293,
                            6,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        49299,
                        30,
                        true});
            // These closing lines end the #deploylink click handler and the script element,
            // whichever branches were written above.
            __w.Write("\r\n        });\r\n    </script>\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
        }
        
        /// <summary>
        /// Looks up a public method by name on a type given by its assembly-qualified name.
        /// Type.GetType with throwOnError false returns null when the type or its assembly cannot
        /// be loaded, and this method then returns null. GetMethod also returns null for an unknown
        /// name. In either case the tracing wrappers below become no-ops.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            Type scanningreport_aspx_IsAssignableFrom = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.V" +
                    "isualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, Public" +
                    "KeyToken=b03f5f7f11d50a3a", false, false);
            if ((scanningreport_aspx_IsAssignableFrom != null)) {
                return scanningreport_aspx_IsAssignableFrom.GetMethod(helperName);
            }
            return null;
        }

        /// <summary>
        /// Both methods are resolved once, when the class is first used. The wrappers read these
        /// fields instead of using reflection on every write.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = global::ASP.scanning_report_aspx.__PageInspector_LoadHelper("BeginRenderTracing");

        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = global::ASP.scanning_report_aspx.__PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Invokes the tracing method with the writer, path, offset, length and literal flag, or
        /// does nothing when the method was not found. Invoke gets null as its target because it
        /// calls the method without an instance.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
			if(__PageInspector_BeginRenderTracingMethod != null) {
				__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
			}
}
        
        /// <summary>
        /// The End call gets only the writer, closing the span that the latest Begin call opened.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
			if(__PageInspector_EndRenderTracingMethod != null) {
				__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
			}
}
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            // The MainContent control is rendered by __RenderContent2 in place of its children,
            // the same way HeadContent uses __RenderContent1.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Writes the MainContent region: the hidden #progress spinner that Getreport shows and
        /// hides, and the progress bar target for the list of all reports. It also writes the title
        /// bar with #titletext, #totalrows and the #top selector, plus an empty table whose thead
        /// and tbody Getreport fills. The ids written here are the ones the script in
        /// __RenderContent1 looks up.
        /// </summary>
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        49422,
                        420,
                        true});
            __w.Write("\r\n    <div id=\"progress\" style=\"display: none;\"><img style='float: left;' src='");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        49842,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        49868,
                        100,
                        true});
            __w.Write("images/loading.gif\' /><div style=\'float: left;\'>\r\n            Processing ...</div>\r\n    </div>\r\n    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        49968,
                        42,
                        false});
            // The #progressbar div is written only for det=all, matching the script that creates
            // the progress bar only in the same case.
            if ((Request["det"] == "all")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            50010,
                            378,
                            true});
                __w.Write("\r\n    <div id=\"progressbar\"></div>");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            50388,
                            6,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        50394,
                        70,
                        true});
            __w.Write("\r\n    <div id=\"reptitle\">\r\n        <span id=\"titletext\">\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        50464,
                        11,
                        false});
            // The title is encoded again here, since it is written into page markup inside
            // #titletext, where the single-report Delete link is appended.
            __w.Write(HttpUtility.HtmlEncode(title));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        50475,
                        327,
                        true});
            // #top offers 100, 500, 1000 and All, where All is sent to ReportJson.aspx as
            // top=1000000. Changing the selection calls Getreport, which reloads page 1 with the
            // new count.
            __w.Write("\r\n        </span> <span id=\"totalrows\"></span>\r\n        <div style=\"float: right;\">\r\n            <select id=\"top\">\r\n                <option value=\"100\">100</option>\r\n                <option");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        50802,
                        33,
                        false});
            // For det=all, 500 is pre-selected. Otherwise no option carries selected, so the
            // browser starts on the first option, 100, and Getreport's first request uses top=100.
            if ((Request["det"] == "all")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            50835,
                            21,
                            true});
                __w.Write(" selected=\"selected\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Scanning/report.aspx",
                            50856,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        50863,
                        254,
                        true});
            __w.Write(" value=\"500\">500</option>\r\n                <option value=\"1000\">1000</option>\r\n                <option value=\"1000000\">All</option>\r\n            </select>\r\n        </div>\r\n        <div style=\"position: fixed; left: 50%; top: 37px; background-image: url(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        51117,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        51142,
                        338,
                        true});
            __w.Write("images/table_header_gradient_1.png');\"></div>\r\n    </div>\r\n    <a href=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        51480,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        51505,
                        370,
                        true});
            // The All reports link leads to this same page with det=all, the state in which the
            // list branches above are written.
            __w.Write("Scanning/report.aspx?det=all\">All reports</a> <img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        51875,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Scanning/report.aspx",
                        51900,
                        274,
                        true});
            // thead and tbody start empty; Getreport replaces their HTML with the header rows and
            // body rows on each load.
            __w.Write("images/repsm.gif\" alt=\"\" />\r\n    <table id=\"reporttable\" border=\"0\" cellspacing=\"0\" cellpadding=\"2\"><thead id=\"reporthead\"></thead><tbody id=\"reportbody\"></tbody></table>\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.scanning_report_aspx @__ctrl) {
            // Sets the page settings before the content templates are added: a blank Title, the
            // Scanning master page and UTF-8 output. View state and event validation are turned
            // off for this page.
            @__ctrl.Title = "";
            @__ctrl.MasterPageFile = "~/Scanning/Scanning.master";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // InitializeCulture runs here, before the content templates are attached and before
            // anything is rendered.
            this.InitializeCulture();
            // Each template is keyed by a content placeholder ID, HeadContent or MainContent. When
            // instantiated, the builder calls the matching __BuildControlContent method, which
            // sets that control's render delegate.
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The two literal controls hold the line breaks that lie outside the content regions.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.scanning_report_aspx.@__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns the same fixed value for every instance as the type hash that the page
            // framework asks for.
            return 1064018300;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the request to the base class's ProcessRequest, with no work of its own.
            base.ProcessRequest(context);
        }
    }
}
