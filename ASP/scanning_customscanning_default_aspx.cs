/*
 * Renders the custom scanning configuration page inside the Scanning master page: a file-scan
 * table built from TsysFiles and a registry-scan table built from TsysRegistry.
 * FrameworkInitialize builds the control tree, which fills the HeadContent and MainContent slots
 * with render delegates. When the master renders those slots, __RenderContent1 writes no-cache
 * headers and a script, and __RenderContent2 turns each data row into table HTML. The script adds
 * a checksum to the add forms and binds both tables to CustomScanningActions.aspx, which the add,
 * export and table actions all point to. Each written chunk is wrapped in tracing calls, which do
 * nothing unless the tracing helper type can be loaded.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace ASP {
    /// <summary>
    /// The page class. It inherits the row tables and ConvertChecked from its base, and
    /// implementing IRequiresSessionState gives each request read and write access to session
    /// state.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class scanning_customscanning_default_aspx : Scanning_CustomScanning_Default, System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor to run, so the dependency list is built only once per
        /// AppDomain and then shared by every later instance.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;

        /// <summary>
        /// The wrapped list of six file dependencies. The constructor fills it once, and
        /// FrameworkInitialize passes it to each instance.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public scanning_customscanning_default_aspx() {
            this.AppRelativeVirtualPath = "~/Scanning/CustomScanning/Default.aspx";
            if ((global::ASP.scanning_customscanning_default_aspx.@__initialized == false)) {
                global::ASP.scanning_customscanning_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                            "~/Scanning/CustomScanning/Default.aspx",
                            "~/main.master",
                            "~/main.master.cs",
                            "~/Scanning/Scanning.master",
                            "~/Scanning/Scanning.master.cs",
                            "~/Scanning/CustomScanning/Default.aspx.cs"});
                global::ASP.scanning_customscanning_default_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so this caps the request's run time at 30,000,000
            // seconds rather than the usual default.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Used as the build method of the HeadContent template. It adds no child controls and only
        /// sets a render delegate, so the container's output comes entirely from __RenderContent1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {

            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }

        /// <summary>
        /// Writes the head slot. The cache headers come first, then the script, whose prefix and
        /// actions strings are assembled from literal parts around PathPrefix.
        /// </summary>
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 429, 6, true);
            __w.Write("\r\n    ");



__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 435, 119, false);

        // These three settings ask browsers and proxies not to reuse a cached copy, so the tables
        // are rebuilt from current rows on every visit. Expires = -1 marks the response as already
        // expired.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 554, 2106, true);
            // The script's checksum concatenates the character codes, divides the result by 15,
            // strips '.' and ',' and keeps at most 10 characters. Example: "ab" gives codes 97 and
            // 98, so "9798", then 9798/15 = 653.2, which becomes "6532". A large number gives
            // exponent form, for example "8.23E+28" becomes "823E+28". Past the double range the
            // quotient is Infinity, so the raw digit string is used instead, cut to 10 characters.
            @__w.Write("\n    <script type=\"text/javascript\">\n    // the file and registry scans: the add dialogs of CustomScanningActions.aspx (with the checksum its actions check)\n    // and the two tables\n    function checksum(value) {\n        var digits = '';\n        for (var i = 0; i < value.length; i++) digits += value.charCodeAt(i);\n        var number = parseFloat(digits) / 15;\n        var sum = (isFinite(number) ? String(number).toUpperCase() : digits).replace(/[.,]/g, '');\n        return sum.length > 10 ? sum.substring(0, 10) : sum;\n    }\n    var prefix = '");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 2660, 25, false);
            // The script's prefix variable receives the same PathPrefix value used for the page's
            // image and link URLs.
            __w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 2685, 888, true);
            // On every input or change in a popup form, the old hidden chksm field is removed
            // before a new one is appended, so the form never carries more than one. A missing
            // field counts as '' through the || ''. The file form is detected by a txtfilename
            // element; any other form is hashed as regpath followed by regvalue.
            @__w.Write("';\n    $(function () {\n        // the add links (a.AddForm) open their form in ConfigTable.js's dialog (popEditForm), whose Ok posts it and reloads the page: chksm,\n        // the checksum of what the action checks (the file name, or the registry path and value), is kept as the form is filled in,\n        // and Enter in the file's one box is the dialog's Ok\n        $(document).on('input change', '.frmConfigPopup :input', function () {\n            var form = $(this).closest('form'), v = function (id) { return form.find('[id$=' + id + ']').val() || ''; };\n            form.find('[name=chksm]').remove();\n            $('<input type=\"hidden\" name=\"chksm\"/>').val(checksum(form.find('[id$=txtfilename]').length ? v('txtfilename') : v('txtRegpath') + v('txtRegvalue'))).appendTo(form);\n        }).on('submit', '.frmConfigPopup', function () {\n            $(this).closest('.ui-dialog').find('.ui-dialog-buttonpane button:first').click();\n            return false;\n        });\n        var actions = '");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 3573, 25, false);
            // The actions URL is PathPrefix plus the page path, so the table actions reach
            // CustomScanningActions.aspx from any base path.
            __w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 3598, 320, true);
            // MakeConfigtablesArray receives every tbody under a .scantable, which covers both
            // tables below, and its result is kept in window.tables.
            @__w.Write("Scanning/CustomScanning/CustomScanningActions.aspx';\n        // the tables as ConfigTable.js binds configuration tables: a path or value cell edited in place (editTsysfiles, editTsysregistry),\n        // the enabled boxes (CHK...), the rootkeys (SELECT...) and the delete links, each with the row's axis cells\n        window.tables = MakeConfigtablesArray('.scantable > tbody', actions);\n    });\n    </script>\n");

__PageInspector_EndRenderTracing(__w);
        }

        /// <summary>
        /// Looks up a static method on the TraceHelpers type by name. Type.GetType is called with
        /// throwOnError false, so a missing assembly gives null, and a missing method gives null
        /// from GetMethod. Either way the tracing wrappers become no-ops.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            Type helperType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, " +
                "Microsoft.VisualStudio.Web.PageInspector.Tracing, " +
                "Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            return (helperType == null) ? null : helperType.GetMethod(helperName);
        }

        /// <summary>
        /// Resolved once when the type is initialised. A null result leaves every
        /// BeginRenderTracing call doing nothing.
        /// </summary>
        private static readonly System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = scanning_customscanning_default_aspx.__PageInspector_LoadHelper("BeginRenderTracing");

        private static readonly System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = scanning_customscanning_default_aspx.__PageInspector_LoadHelper("EndRenderTracing");

        /// <summary>
        /// Passes its arguments through unchanged: the writer, the page path and three further
        /// values that each call site supplies. The helper is invoked as a static method, hence the
        /// null target.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(params object[] parameters) {
            if (scanning_customscanning_default_aspx.__PageInspector_BeginRenderTracingMethod != null) {
                scanning_customscanning_default_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// The counterpart of BeginRenderTracing. Each chunk written in the render methods sits
        /// between one Begin call and one End call.
        /// </summary>
        private void __PageInspector_EndRenderTracing(params object[] parameters) {
            if (scanning_customscanning_default_aspx.__PageInspector_EndRenderTracingMethod != null) {
                scanning_customscanning_default_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Build method for the MainContent template. As with HeadContent, it only sets the render
        /// delegate, here __RenderContent2.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {

            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }

        /// <summary>
        /// Writes the main slot in document order: the file block, its rows and a template row,
        /// then the registry block, its rows and a template row. A null TsysFiles or TsysRegistry
        /// throws NullReferenceException at its foreach. An empty table writes only the template
        /// row.
        /// </summary>
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 4011, 167, true);
            __w.Write("\r\n<div class=\"configbartop\">File Scanning <a href=\"http://www.help.example/kb/" +
                    "19/report-based-on-file-information.html\" class=\"onlinehelp\" target=\"_blank\"><im" +
                    "g src=\"");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 4178, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 4203, 247, true);
            __w.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right:2px;\"/>Onl" +
                    "ine Help</a></div>     \r\n <div class=\"config\">\r\n<div id=\"ScanServerBlock\">\r\n   " +
                    " <div class=\"configblock\"> \r\n        <div class=\"scanblockcontent\"><br />\r\n   " +
                    "       <a href=\"");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 4450, 26, false);
            __w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 4476, 150, true);
            __w.Write("Scanning/CustomScanning/CustomScanningActions.aspx?action=frmaddTsysfiles\" title=\"Add" +
                    " file to scan\" class=\"btn AddForm\" rel=\"editTsysfiles\"><img src=\"");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 4626, 26, false);
            __w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 4652, 228, true);
            // The export link is relative with no PathPrefix, so it resolves against the page's
            // own folder, Scanning/CustomScanning. It opens in a new window with
            // action=exportfilesTSV.
            __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add File S" +
                    "can</a>&nbsp;<a href=\"CustomScanningActions.aspx?action=exportfilesTSV\" title=\"Export" +
                    " files.tsv for Lspush\" class=\"btn\"  target=\"_blank\"><img src=\"");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 4880, 26, false);
            __w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 4906, 599, true);
            // The table id editTsysfiles matches the rel of the add link above, which ties the add
            // form to this table. The header has six columns, matching the six cells of each row.
            @__w.Write("images/export.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Export Files</a>\n          <table id=\"editTsysfiles\" class=\"scantable\">\n                <thead>\n                  <tr><th></th><th>Enabled</th><th>File</th><th>Report</th><th class=\"dummy\">VersionID</th><th>Delete</th></tr>\n                </thead>\n                <tbody>\n                  ");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 5505, 67, false);

                    // One table row per TsysFiles row, in the DataTable's current row order.
                    foreach (DataRow Row in TsysFiles.Rows) {

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 5572, 72, true);
            __w.Write("\r\n                        <tr>\r\n                          <td><img src=\"");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 5644, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 5669, 120, true);
            __w.Write("images/file.png\" width=\"16\" height=\"16\" /></td>\r\n                            " +
                    "<td><input title=\"Enabled\" type=\"checkbox\" ");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 5789, 47, false);
            // ConvertChecked receives the Enabled value as a string, and whatever it returns is
            // written inside the checkbox tag as attribute text.
            __w.Write(ConvertChecked(Row["Enabled"].ToString()));

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 5836, 78, true);
            // The axis attribute names the column a cell belongs to, Searchfile here. The script's
            // table binding reads these as the row's axis cells.
            __w.Write(" /></td>\r\n                            <td class=\"required\"  axis=\"Searchfile\">");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 5914, 33, false);
            // The file name is HTML-encoded so that characters such as < or & appear as text
            // rather than markup.
            __w.Write(HttpUtility.HtmlEncode(Row["Searchfile"].ToString()));

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 5947, 80, true);
            __w.Write("</td>\r\n                            <td class=\"lock\"><a class=\"filereport\" hre" +
                    "f=\"");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 6027, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 6052, 55, true);
            // &amp; is written literally because the query string sits inside an HTML attribute,
            // and the browser turns it back into & before requesting the URL.
            __w.Write("Report/report.aspx?det=web50singlefilereport&amp;@name=");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 6107, 59, false);
            // The report's @name parameter takes decodedname, not Searchfile. Each value is
            // URL-encoded for the query string and then HTML-encoded for the attribute.
            __w.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(Row["decodedname"].ToString())));

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 6166, 32, true);
            __w.Write("&amp;title=Scan%20for%20file:%20");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 6198, 58, false);
            // The title parameter repeats Searchfile after the literal "Scan%20for%20file:%20", so
            // the report title shows the name as entered.
            __w.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(Row["Searchfile"].ToString())));

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 6256, 82, true);
            __w.Write("\">Report</a></td>\r\n                            <td class=\"dummy\" axis=\"" +
                    "VersionID\">");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 6338, 32, false);
            // VersionID goes into a cell of class dummy, which carries the row's id through its
            // axis attribute.
            __w.Write(HttpUtility.HtmlEncode(Row["VersionID"].ToString()));

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 6370, 140, true);
            // The rel delTsysfiles on each delete link identifies which table's delete action the
            // link belongs to.
            __w.Write("</td>\r\n                            <td style=\"text-align: center;\"><a href=\"#\"" +
                    " rel=\"delTsysfiles\" class=\"table-action-deletelink\"><img src=\"");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 6510, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 6535, 83, true);
            __w.Write("images/delete16.png\" /></a></td>\r\n                        </tr>\r\n               " +
                    "   ");

__PageInspector_EndRenderTracing(__w);
// Closes the loop opened before the row markup, so everything between the two is repeated once per
// row.
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 6618, 6, false);
                    }

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 6624, 75, true);
            // A template row follows the data rows. It has the same six cells, an empty Searchfile
            // and VersionID, a checked Enabled box and class dummy on the row itself.
            __w.Write("\r\n                  <tr class=\"dummy\">\r\n                    <td ><img src=\"");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 6699, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 6724, 442, true);
            @__w.Write("images/file.png\" width=\"16\" height=\"16\" /></td>\n                    <td><input title=\"Enabled\" type=\"checkbox\" checked=\"checked\" /></td>\n                    <td class=\"required\" axis=\"Searchfile\"></td>\n                    <td class=\"lock\"></td>\n                    <td class=\"dummy\" axis=\"VersionID\"></td>\n                    <td style=\"text-align: center;\"><a href=\"#\" rel=\"delTsysfiles\" class=\"table-action-deletelink\"><img src=\"");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 7166, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 7191, 381, true);
            // Ends the file block and starts the registry block with its own help link and content
            // area.
            @__w.Write("images/delete16.png\" /></a></td>\n                  </tr>\n                </tbody>\n            </table>\n        </div>\n    </div>\n    <div class=\"configblock\">\n        <div class=\"configbartop\">Registry Scanning <a href=\"http://www.help.example/kb/19/report-based-on-registry-keys.html\" class=\"onlinehelp\" target=\"_blank\"><img src=\"");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 7572, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 7597, 168, true);
            __w.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right:2px;\"/>Onl" +
                    "ine Help</a></div>   \r\n        <div class=\"scanblockcontent\">            \r\n " +
                    "         <a href=\"");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 7765, 26, false);
            __w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 7791, 1123, true);
            // The registry block mirrors the file block. The add link's rel editTsysregistry
            // matches this table's id, and the export link is again relative to the page's folder.
            // Here there are eight columns, adding Rootkey, Regpath and Regvalue.
            @__w.Write("Scanning/CustomScanning/CustomScanningActions.aspx?action=frmaddTsysregistry\" title=\"Add registry key to scan\" class=\"btn AddForm\" rel=\"editTsysregistry\">Add Registry Scan</a>&nbsp;<a href=\"CustomScanningActions.aspx?action=exportregistryTSV\" title=\"Export registry.tsv for Lspush\" class=\"btn\" target=\"_blank\">Export Registry Keys</a>\n          <table id=\"editTsysregistry\" class=\"scantable\">\n                <thead>\n                  <tr><th></th><th>Enabled</th><th>Rootkey</th><th>Regpath</th><th>Regvalue</th><th>Report</th><th class=\"dummy\">RegID</th><th>Delete</th></tr>\n                </thead>\n                <tbody>\n                  ");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 8914, 70, false);

                    // One table row per TsysRegistry row.
                    foreach (DataRow Row in TsysRegistry.Rows) {

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 8984, 73, true);
            __w.Write("\r\n                        <tr>\r\n                          <td ><img src=\"");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 9057, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 9082, 151, true);
            __w.Write("images/registry.png\" width=\"16\" height=\"16\" /></td>\r\n                        " +
                    "    <td style=\"text-align: center\"><input title=\"Enabled\" type=\"checkbox\" ");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 9233, 47, false);
            __w.Write(ConvertChecked(Row["Enabled"].ToString()));

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 9280, 187, true);
            // Rootkey is an in-row select with five fixed options rather than a text cell, so
            // edits can only choose among these five keys.
            __w.Write(" /></td>\r\n                            <td><select title=\"Rootkey\" name=\"Rootkey\" style=\"width:150px;font-size:1" +
                    "1px;\">\r\n\t                                <option value=\"HKEY_LOCAL_MACHINE\" ");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 9467, 59, false);

                                // The comparison is exact and case-sensitive. "hkey_local_machine"
                                // matches no option, so none is marked selected and the browser
                                // shows the first one, HKEY_LOCAL_MACHINE.
                                if (Row["Rootkey"].ToString()=="HKEY_LOCAL_MACHINE") { 

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 9526, 20, true);
            __w.Write(" selected='selected'");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 9546, 5, false);
                                } 

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 9551, 97, true);
            __w.Write(">HKEY_LOCAL_MACHINE</option>\r\n\t                                <option value=\"" +
                    "HKEY_CURRENT_USER\" ");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 9648, 58, false);

                                // Each option gets its own test, so at most one option carries
                                // selected, and only when Rootkey equals its value exactly.
                                if (Row["Rootkey"].ToString()=="HKEY_CURRENT_USER") { 

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 9706, 20, true);
            __w.Write(" selected='selected'");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 9726, 5, false);
                                } 

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 9731, 90, true);
            __w.Write(" >HKEY_CURRENT_USER</option>\r\n\t                                <option value" +
                    "=\"HKEY_USERS\" ");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 9821, 51, false);

                                if (Row["Rootkey"].ToString()=="HKEY_USERS") { 

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 9872, 20, true);
            __w.Write(" selected='selected'");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 9892, 5, false);
                                } 

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 9897, 92, true);
            __w.Write(" >HKEY_USERS</option>\r\n\t                                <option value=\"HKEY" +
                    "_CURRENT_CONFIG\" ");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 9989, 60, false);

                                if (Row["Rootkey"].ToString()=="HKEY_CURRENT_CONFIG") { 

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10049, 20, true);
            __w.Write(" selected='selected'");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10069, 5, false);
                                } 

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10074, 99, true);
            __w.Write(" >HKEY_CURRENT_CONFIG</option>\r\n\t                                <option valu" +
                    "e=\"HKEY_CLASSES_ROOT\" ");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10173, 58, false);

                                if (Row["Rootkey"].ToString()=="HKEY_CLASSES_ROOT") { 

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10231, 20, true);
            __w.Write(" selected='selected'");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10251, 5, false);
                                } 

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10256, 173, true);
            __w.Write(" >HKEY_CLASSES_ROOT</option>\r\n                                </select>\r\n     " +
                    "                       </td>\r\n                            <td class=\"required" +
                    "\"  axis=\"RegPath\">");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10429, 30, false);
            // RegPath is HTML-encoded into a required cell whose axis RegPath matches the column
            // name used by the table binding.
            __w.Write(HttpUtility.HtmlEncode(Row["RegPath"].ToString()));

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10459, 56, true);
            __w.Write("</td>\r\n                            <td  axis=\"Regvalue\">");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10515, 31, false);
            // Regvalue has no required class, unlike RegPath.
            __w.Write(HttpUtility.HtmlEncode(Row["Regvalue"].ToString()));

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10546, 84, true);
            __w.Write("</td>\r\n                            <td class=\"lock\"><a class=\"registryreport" +
                    "\" href=\"");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10630, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10655, 58, true);
            // The @regkey parameter is built from three pieces: the encoded Rootkey, a literal
            // backslash and the encoded RegPath.
            __w.Write("Report/report.aspx?det=web50registrysinglekey&amp;@regkey=");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10713, 55, false);
            __w.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(Row["Rootkey"].ToString())));

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10768, 1, true);
            // The separator is written unencoded, while backslashes inside RegPath are
            // URL-encoded. HKEY_LOCAL_MACHINE with SOFTWARE\X gives
            // HKEY_LOCAL_MACHINE\SOFTWARE%5cX.
            __w.Write("\\");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10769, 55, false);
            __w.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(Row["RegPath"].ToString())));

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10824, 9, true);
            // The @vn parameter carries the value name, so the report covers a single value under
            // the key.
            __w.Write("&amp;@vn=");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10833, 56, false);
            __w.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(Row["Regvalue"].ToString())));

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10889, 36, true);
            // The title repeats RegPath and Regvalue after fixed URL-encoded text, but it leaves
            // out Rootkey.
            __w.Write("&amp;title=Registry%20key%20scan:%20");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10925, 55, false);
            __w.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(Row["RegPath"].ToString())));

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10980, 14, true);
            __w.Write(",%20valuename=");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 10994, 56, false);
            __w.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(Row["Regvalue"].ToString())));

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 11050, 78, true);
            __w.Write("\">Report</a></td>\r\n                            <td class=\"dummy\" axis=\"Re" +
                    "gID\">");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 11128, 28, false);
            // RegID sits in the hidden-style dummy cell, just as VersionID does in the file table.
            __w.Write(HttpUtility.HtmlEncode(Row["RegID"].ToString()));

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 11156, 143, true);
            __w.Write("</td>\r\n                            <td style=\"text-align: center;\"><a href=\"#" +
                    "\" rel=\"delTsysregistry\" class=\"table-action-deletelink\"><img src=\"");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 11299, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 11324, 83, true);
            __w.Write("images/delete16.png\" /></a></td>\r\n                        </tr>\r\n               " +
                    "   ");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 11407, 6, false);
                    }

// The loop ends here. What follows is written once, after all registry rows.
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 11413, 115, true);
            // The registry template row has the same eight cells as a data row: a checked Enabled
            // box, the Rootkey select with no option pre-selected, and empty RegPath, Regvalue and
            // RegID cells.
            __w.Write("\r\n                         <tr class=\"dummy\">\r\n                           <td sty" +
                    "le=\"text-align: center\"><img src=\"");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 11528, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 11553, 1165, true);
            @__w.Write("images/registry.png\" width=\"16\" height=\"16\" /></td>\n                           <td style=\"text-align: center\"><input title=\"Enabled\" type=\"checkbox\" checked=\"checked\" /></td>\n                           <td><select title=\"Rootkey\" name=\"Rootkey\" style=\"width:150px;font-size:11px;\">\n                                <option value=\"HKEY_LOCAL_MACHINE\">HKEY_LOCAL_MACHINE</option>\n                                <option value=\"HKEY_CURRENT_USER\">HKEY_CURRENT_USER</option>\n                                <option value=\"HKEY_USERS\">HKEY_USERS</option>\n                                <option value=\"HKEY_CURRENT_CONFIG\">HKEY_CURRENT_CONFIG</option>\n                                <option value=\"HKEY_CLASSES_ROOT\">HKEY_CLASSES_ROOT</option>\n                           </select></td>\n                           <td class=\"required\" axis=\"RegPath\"></td>\n                           <td axis=\"Regvalue\"></td>\n                           <td class=\"lock\"></td>\n                           <td class=\"dummy\" axis=\"RegID\"></td>\n                           <td style=\"text-align: center;\"><a href=\"#\" rel=\"delTsysregistry\" class=\"table-action-deletelink\"><img src=\"");

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 12718, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/Scanning/CustomScanning/Default.aspx", 12743, 202, true);
            // Closes the registry table and both container divs opened at the start of the main
            // slot.
            __w.Write("images/delete16.png\" /></a></td>\r\n                        </tr>\r\n                  " +
                    "\r\n                  \r\n\r\n                </tbody>\r\n            </table>\r\n\r\n  " +
                    "      </div>\r\n    </div>\r\n</div>\r\n</div> \r\n");

__PageInspector_EndRenderTracing(__w);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.scanning_customscanning_default_aspx @__ctrl) {
            @__ctrl.Title = "";
            @__ctrl.MasterPageFile = "~/Scanning/Scanning.master";
            @__ctrl.ResponseEncoding = "utf-8";
            // With view state and event validation both off, the page keeps no state between posts
            // and does not check posted values against the rendered controls.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // The names HeadContent and MainContent must match ContentPlaceHolder ids in the
            // master page chain, or the master has no slot for these templates.
            this.AddContentTemplate("HeadContent", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.scanning_customscanning_default_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.scanning_customscanning_default_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value identifying this page type. Any override must keep it constant
            // for the type.
            return -604638381;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
