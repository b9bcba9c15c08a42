/*
 * Renders a page for rating software titles and keeping a list of safe ActiveX GUIDs, filling the
 * HeadContent and MainContent templates of the Software.master master page. FrameworkInitialize
 * builds the control tree, which registers two builder methods. Each builder installs a render
 * delegate, so the markup is written as literal strings and expression results straight to the
 * HtmlTextWriter. The software table is filled in the browser from AuthorActions.aspx, while the
 * GUID table is filled from a database query at render time. Every written segment sits between a
 * pair of tracing calls, which do nothing when the tracing helper type cannot be loaded.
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
    /// software_authorization_default_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class software_authorization_default_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by every instance; it turns true once the first constructor has stored the file
        /// dependency list, so later constructors skip that work.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the result of GetWrappedFileDependencies. It stays null until the first
        /// constructor runs, and each FrameworkInitialize then passes it to
        /// AddWrappedFileDependencies.
        /// </summary>
        private static object __fileDependencies;

        /// <summary>
        /// Untitled Property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                // Casts the context's profile to DefaultProfile; the cast throws
                // InvalidCastException if the configured profile object is of another type.
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// SupportAutoEvents Property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected override bool SupportAutoEvents {
            get {
                // Returning false stops ASP.NET from wiring Page_Load-style handlers by method
                // name, so this page's logic lives only in the render code below.
                return false;
            }
        }
        
        /// <summary>
        /// Untitled Property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                // Casts the running application object to global_asax; the cast throws if the
                // application instance is of another type.
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the software_authorization_default_aspx class.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public software_authorization_default_aspx() {
            // Ties the instance to its .aspx path; the tracing calls below pass the same path
            // without the leading tilde.
            this.AppRelativeVirtualPath = "~/Software/Authorization/Default.aspx";
            // The flag is set only after the dependency list is stored, so once it reads true the
            // list has already been filled.
            if ((global::ASP.software_authorization_default_aspx.@__initialized == false)) {
                string[] dependencies;
                // Five entries: the page, Software.master that it names as its master, and
                // main.master, each master with its code file.
                dependencies = new string[5];
                dependencies[0] = "~/Software/Authorization/Default.aspx";
                dependencies[1] = "~/main.master";
                dependencies[2] = "~/main.master.cs";
                dependencies[3] = "~/Software/Software.master";
                dependencies[4] = "~/Software/Software.master.cs";
                global::ASP.software_authorization_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.software_authorization_default_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds and is set on every construction, not only the
            // first.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Control builder for __control1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            // The container gets a render delegate instead of child controls, so all HeadContent
            // markup comes from __RenderContent1 when it renders.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Writes the head markup: a permission check, the title, and the script that drives both
        /// tables.
        /// </summary>
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Elements are the writer, the page path, the segment's position and length in the
            // .aspx file, and true for literal text or false for code. Position plus length gives
            // the next start: 397 + 8 = 405, then 405 + 71 = 476.
            global::System.Object[] @__renderParameters = new object[5];
            @__renderParameters[0] = @__w;
            @__renderParameters[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters[2] = 397;
            @__renderParameters[3] = 8;
            @__renderParameters[4] = true;
            // Begin and end calls come in pairs around each write; each pair gets its own array,
            // and the end call needs only the writer.
            __PageInspector_BeginRenderTracing(@__renderParameters);
__w.Write("\r\n      ");

            global::System.Object[] @__parameters = new object[1];
            @__parameters[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters);
            global::System.Object[] @__renderParameters1 = new object[5];
            @__renderParameters1[0] = __w;
            @__renderParameters1[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters1[2] = 405;
            @__renderParameters1[3] = 71;
            @__renderParameters1[4] = false;
            __PageInspector_BeginRenderTracing(@__renderParameters1);
// Runs as code and writes nothing: the EditLicenseCompliance permission check is called when this
// template renders, before the title and script are written, and its return value is not used.
GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditLicenseCompliance);

            global::System.Object[] @__parameters1 = new object[1];
            @__parameters1[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters1);
            global::System.Object[] @__renderParameters2 = new object[5];
            @__renderParameters2[0] = __w;
            @__renderParameters2[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters2[2] = 476;
            @__renderParameters2[3] = 60;
            @__renderParameters2[4] = true;
            __PageInspector_BeginRenderTracing(@__renderParameters2);
// The visible title comes from this literal element, while __BuildControlTree sets the Title
// property to an empty string.
__w.Write("  \r\n  <title>Software Authorization | Software</title>\r\n    ");

            global::System.Object[] @__parameters2 = new object[1];
            @__parameters2[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters2);
            global::System.Object[] @__renderParameters3 = new object[5];
            @__renderParameters3[0] = __w;
            @__renderParameters3[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters3[2] = 624;
            @__renderParameters3[3] = 3698;
            @__renderParameters3[4] = true;
            __PageInspector_BeginRenderTracing(@__renderParameters3);
// Sets up DataTables with server-side paging from AuthorActions.aspx (action getsoftware) and a
// default ascending sort on column 1, Software. fnServerParams adds save only when it is non-empty
// and clears it at once, so a bulk action goes out with exactly one table request. The draw
// callback rewrites the pager labels with images whose src is split around PathPrefix.
__w.Write("\r\n    <script type=\"text/javascript\">\r\n        $(function () {\r\n            var save = \"\";\r\n            var table = $(\"#tblsoftware\").dataTable({\r\n                \"bServerSide\": true,\r\n                \"sAjaxSource\": \"AuthorActions.aspx?action=getsoftware\",\r\n                \"aaSorting\": [[1, \"asc\"]],\r\n                \"fnServerParams\": function (aoData) { if (save != \"\") { aoData.push({ \"name\": \"save\", \"value\": save }); save = \"\"; } },\r\n                \"fnDrawCallback\": function () {\r\n            $(\"#tblsoftware_previous\").html('<img width=\"12\" height=\"12\" align=\"middle\" style=\"margin-right: 5px; margin-left: -1px;\" src=\"");

            global::System.Object[] @__parameters3 = new object[1];
            @__parameters3[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters3);
            global::System.Object[] @__renderParameters4 = new object[5];
            @__renderParameters4[0] = __w;
            @__renderParameters4[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters4[2] = 4322;
            @__renderParameters4[3] = 26;
            @__renderParameters4[4] = false;
            __PageInspector_BeginRenderTracing(@__renderParameters4);
// PathPrefix is written unencoded into a quoted src inside a JavaScript string, joined directly to
// "css/images/back_enabled.png" with nothing in between.
__w.Write(GARTATRO.General.PathPrefix());

            global::System.Object[] @__parameters4 = new object[1];
            @__parameters4[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters4);
            global::System.Object[] @__renderParameters5 = new object[5];
            @__renderParameters5[0] = __w;
            @__renderParameters5[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters5[2] = 4348;
            @__renderParameters5[3] = 193;
            @__renderParameters5[4] = true;
            __PageInspector_BeginRenderTracing(@__renderParameters5);
// Continues the draw callback; the Next label gets the same prefix-plus-path image.
__w.Write("css/images/back_enabled.png\">&nbsp;Previous\');\r\n            $(\"#tblsoftware_next\").html(\'Next&nbsp;<img width=\"12\" height=\"12\" align=\"middle\" style=\"margin-right: -1px; margin-left: 5px;\" src=\"");

            global::System.Object[] @__parameters5 = new object[1];
            @__parameters5[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters5);
            global::System.Object[] @__renderParameters6 = new object[5];
            @__renderParameters6[0] = __w;
            @__renderParameters6[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters6[2] = 4541;
            @__renderParameters6[3] = 26;
            @__renderParameters6[4] = false;
            __PageInspector_BeginRenderTracing(@__renderParameters6);
// Same prefix again, this time joined to forward_enabled.png.
__w.Write(GARTATRO.General.PathPrefix());

            global::System.Object[] @__parameters6 = new object[1];
            @__parameters6[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters6);
            global::System.Object[] @__renderParameters7 = new object[5];
            @__renderParameters7[0] = __w;
            @__renderParameters7[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters7[2] = 4567;
            @__renderParameters7[3] = 6166;
            @__renderParameters7[4] = true;
            __PageInspector_BeginRenderTracing(@__renderParameters7);
// Footer boxes filter the column named in their rel (1 Software, 2 Publisher). The select always
// filters column 4 with approved, denied, neutral, or empty for all. A bulk link puts its rel in
// save and calls fnDraw(false), which redraws without resetting paging, so save reaches the server
// once. Approve links post rowid and val to their href. For edits, cell.index() is zero-based
// while nth-child is one-based: editing Publisher gives index 2 and name false, so softwareName is
// sent from child 1.
__w.Write("css/images/forward_enabled.png\">');\r\n                }\r\n            });\r\n            $(\"#tblsoftware tfoot input\").keyup(function () { table.fnFilter(this.value, $(this).attr(\"rel\")); });\r\n            $(\"#tblsoftware tfoot select\").change(function () { table.fnFilter(this.value, 4); });\r\n            $(\"a.authorizeall\").click(function (e) {\r\n                e.preventDefault();\r\n                save = $(this).attr(\"rel\");\r\n                table.fnDraw(false);\r\n            });\r\n            $(\"#tblsoftware\").on(\"click\", \"a.approvedaction\", function (e) {\r\n                e.preventDefault();\r\n                var cell = $(this).parent();\r\n                $.post($(this).attr(\"href\"), { rowid: $(this).closest(\"tr\").attr(\"id\"), val: $(this).attr(\"rel\") }, function (data) {\r\n                    cell.html(data);\r\n                }, \"json\");\r\n            });\r\n" +
"            // a title's name and publisher, edited in place as ConfigTable.js edits a cell: savesoftware with the row's id (getsoftware's DT_RowId),\r\n" +
"            // the value and the other column's (it saves both), the answer (the value, encoded) in the cell; the name's own link still opens its report\r\n" +
"            $(\"#tblsoftware\").on(\"click\", \"tbody td:nth-child(2), tbody td:nth-child(3)\", function (e) {\r\n" +
"                var cell = $(this), row = cell.closest(\"tr\"), html = cell.html(), original = cell.text();\r\n" +
"                if (!row.attr(\"id\") || $(e.target).closest(\"a, input\").length) return;\r\n" +
"                var box = $(\"<input type='text'/>\").val(original).appendTo(cell.empty()).focus();\r\n" +
"                box.on(\"keydown\", function (e) {\r\n" +
"                    if (e.which == 13) box.blur();\r\n" +
"                    if (e.which == 27) box.val(original).blur();\r\n" +
"                }).on(\"blur\", function () {\r\n" +
"                    var value = box.val(), name = cell.index() == 1, data = { rowid: row.attr(\"id\"), value: value };\r\n" +
"                    if (value == original) return cell.html(html);\r\n" +
"                    data[name ? \"SoftwarePublisher\" : \"softwareName\"] = row.children().eq(name ? 2 : 1).text();\r\n" +
"                    $.post(\"AuthorActions.aspx?action=savesoftware\", data, function (answer) { cell.html(answer); });\r\n" +
"                });\r\n" +
"            });\r\n" +
"            // the safe ActiveX GUIDs (ActivexActions.aspx): cells edited in place and rows deleted through ConfigTable.js; Add opens its form\r\n" +
"            MakeConfigtablesArray(\"#tblSafeguids\", \"ActivexActions.aspx\");\r\n" +
"            $(\"a.table-action-addlink\").click(function (e) {\r\n" +
"                e.preventDefault();\r\n" +
"                popEditForm($(this).attr(\"rel\") + \"?action=frmaddactivex\", \"Add\", function (data) {\r\n" +
"                    var json = $.parseJSON(data);\r\n" +
"                    if (!json.Error) location.reload(); else popAlertError(json.Emsg);\r\n" +
"                });\r\n" +
"            });\r\n        });\r\n    </script>\r\n");

            // Closes the last HeadContent segment, which ends after the script element.
            global::System.Object[] @__parameters7 = new object[1];
            @__parameters7[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters7);
        }


        /// <summary>
        /// Finds a static method on the tracing helper type by name. It returns null when the type
        /// cannot be loaded, because GetType is called with throwOnError false, and GetMethod also
        /// yields null if the name is absent.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            Type __halType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            // A null type means tracing stays off for the life of the app domain, because the
            // result is cached in static fields.
            if (__halType != null) {
                return __halType.GetMethod(helperName);
            }
            return null;
        }
        /// <summary>
        /// Invokes the cached helper by reflection with a null target, which works because the
        /// method is static. Without a helper the call does nothing and rendering carries on
        /// unchanged.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if (__PageInspector_BeginRenderTracingMethod != null) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Same guard as the begin call; its array holds only the writer.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if (__PageInspector_EndRenderTracingMethod != null) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Control builder for __control2.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            // Same pattern as for HeadContent: MainContent is drawn by __RenderContent2 rather
            // than built from child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Writes the software table shell, then the safe GUID table with one row per database row,
        /// followed by a trailing empty row.
        /// </summary>
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Holds the query result; it is declared at method scope because the query runs
            // partway through the writes.
            global::System.Data.DataTable guids;
            global::System.Object[] @__renderParameters = new object[5];
            @__renderParameters[0] = __w;
            @__renderParameters[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters[2] = 10826;
            @__renderParameters[3] = 192;
            @__renderParameters[4] = true;
            __PageInspector_BeginRenderTracing(@__renderParameters);
// Header bar with a help link that opens in a new window; the img src is completed by the next two
// writes.
__w.Write("\r\n     <div class=\"configbartop\">Software Authorization <a href=\"http://w" +
                    "ww.vendor.example/kb/116/marking-software-and-add-ons-as-authorized.html\" class" +
                    "=\"onlinehelp\" target=\"_blank\"><img src=\"");

            global::System.Object[] @__parameters = new object[1];
            @__parameters[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters);
            global::System.Object[] @__renderParameters1 = new object[5];
            @__renderParameters1[0] = __w;
            @__renderParameters1[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters1[2] = 11018;
            @__renderParameters1[3] = 25;
            @__renderParameters1[4] = false;
            __PageInspector_BeginRenderTracing(@__renderParameters1);
__w.Write(GARTATRO.General.PathPrefix());

            global::System.Object[] @__parameters1 = new object[1];
            @__parameters1[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters1);
            global::System.Object[] @__renderParameters2 = new object[5];
            @__renderParameters2[0] = __w;
            @__renderParameters2[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters2[2] = 11043;
            @__renderParameters2[3] = 2318;
            @__renderParameters2[4] = true;
            __PageInspector_BeginRenderTracing(@__renderParameters2);
// The software table body is left empty, and rows arrive through the Ajax call set up in the head
// script. The three bulk links carry approve, deny and unrate in rel, which the script sends as
// save. The footer inputs' rel values and the select's option values match the filters the script
// applies.
__w.Write("images/help.png\" alt=\"help\" /></a></div>\r\n    <div class=\"configcontent\">\r\n        <div class=\"authorizeactions\">\r\n            <a href=\"#\" class=\"authorizeall\" rel=\"approve\">Approve all shown</a> |\r\n            <a href=\"#\" class=\"authorizeall\" rel=\"deny\">Deny all shown</a> |\r\n            <a href=\"#\" class=\"authorizeall\" rel=\"unrate\">Unrate all shown</a>\r\n        </div>\r\n        <table id=\"tblsoftware\" class=\"display\">\r\n            <thead>\r\n                <tr><th>OS</th><th>Software</th><th>Publisher</th><th>Total</th><th>Approved</th></tr>\r\n            </thead>\r\n            <tbody></tbody>\r\n            <tfoot>\r\n                <tr>\r\n                    <th></th>\r\n                    <th><input type=\"text\" rel=\"1\" /></th>\r\n                    <th><input type=\"text\" rel=\"2\" /></th>\r\n                    <th></th>\r\n                    <th><select><option value=\"\">All</option><option value=\"approved\">Approved</option><option value=\"denied\">Not approved</option><option value=\"neutral\">New</option></select></th>\r\n                </tr>\r\n            </tfoot>\r\n        </table>\r\n    </div>\r\n    <br class=\"clear\"/>\r\n    <div class=\"configbartop\">Safe ActiveX GUIDs <a href=\"#\" class=\"onlinehelp\"><img src=\"");

            global::System.Object[] @__parameters2 = new object[1];
            @__parameters2[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters2);
            global::System.Object[] @__renderParameters3 = new object[5];
            @__renderParameters3[0] = __w;
            @__renderParameters3[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters3[2] = 13361;
            @__renderParameters3[3] = 25;
            @__renderParameters3[4] = false;
            __PageInspector_BeginRenderTracing(@__renderParameters3);
__w.Write(GARTATRO.General.PathPrefix());

            global::System.Object[] @__parameters3 = new object[1];
            @__parameters3[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters3);
            global::System.Object[] @__renderParameters4 = new object[5];
            @__renderParameters4[0] = __w;
            @__renderParameters4[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters4[2] = 13386;
            @__renderParameters4[3] = 359;
            @__renderParameters4[4] = true;
            __PageInspector_BeginRenderTracing(@__renderParameters4);
// The Add link's rel names the handler page; the head script appends ?action=frmaddactivex to it
// to open the add form.
__w.Write("images/help.png\" alt=\"help\" /></a></div>\r\n    <div class=\"configcontent\">\r\n        <a href=\"#\" class=\"table-action-addlink\" rel=\"ActivexActions.aspx\"><img src=\"");

            global::System.Object[] @__parameters4 = new object[1];
            @__parameters4[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters4);
            global::System.Object[] @__renderParameters5 = new object[5];
            @__renderParameters5[0] = __w;
            @__renderParameters5[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters5[2] = 13745;
            @__renderParameters5[3] = 26;
            @__renderParameters5[4] = false;
            __PageInspector_BeginRenderTracing(@__renderParameters5);
__w.Write(GARTATRO.General.PathPrefix());

            global::System.Object[] @__parameters5 = new object[1];
            @__parameters5[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters5);
            global::System.Object[] @__renderParameters6 = new object[5];
            @__renderParameters6[0] = __w;
            @__renderParameters6[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters6[2] = 13771;
            @__renderParameters6[3] = 536;
            @__renderParameters6[4] = true;
            __PageInspector_BeginRenderTracing(@__renderParameters6);
// The four header cells match the four cells written for each data row and for the dummy row.
__w.Write("images/add16.png\" /> Add</a>\r\n        <table id=\"tblSafeguids\" class=\"configtable\">\r\n            <thead>\r\n                <tr><th></th><th>GUID</th><th>Remark</th><th style=\"text-align: center;\">Delete</th></tr>\r\n            </thead>\r\n            <tbody>");

            global::System.Object[] @__parameters6 = new object[1];
            @__parameters6[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters6);
            global::System.Object[] @__renderParameters7 = new object[5];
            @__renderParameters7[0] = __w;
            @__renderParameters7[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters7[2] = 14307;
            @__renderParameters7[3] = 133;
            @__renderParameters7[4] = false;
            __PageInspector_BeginRenderTracing(@__renderParameters7);
// Runs on every render, so the GUID list is read per request. Rows are read by column name, so the
// result must have guid and Remark columns.
guids = GARTATRO.DB.ExecuteDataset("SELECT * FROM tblSafeguids");

// Writes one tr per row. With zero rows the body never runs and only the dummy row below is
// written.
foreach (global::System.Data.DataRow guid in guids.Rows) {

            global::System.Object[] @__parameters7 = new object[1];
            @__parameters7[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters7);
            global::System.Object[] @__renderParameters8 = new object[5];
            @__renderParameters8[0] = __w;
            @__renderParameters8[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters8[2] = 14440;
            @__renderParameters8[3] = 26;
            @__renderParameters8[4] = true;
            __PageInspector_BeginRenderTracing(@__renderParameters8);
// The row id is the GUID itself, so two rows holding the same GUID would share an id.
__w.Write("\r\n                <tr id=\"");

            global::System.Object[] @__parameters8 = new object[1];
            @__parameters8[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters8);
            global::System.Object[] @__renderParameters9 = new object[5];
            @__renderParameters9[0] = __w;
            @__renderParameters9[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters9[2] = 14466;
            @__renderParameters9[3] = 27;
            @__renderParameters9[4] = false;
            __PageInspector_BeginRenderTracing(@__renderParameters9);
// HtmlEncode escapes the double quote, so a stored value cannot end the id attribute early. A
// database null becomes an empty string through DBNull's ToString.
__w.Write(System.Web.HttpUtility.HtmlEncode( guid["guid"].ToString() ));

            global::System.Object[] @__parameters9 = new object[1];
            @__parameters9[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters9);
            global::System.Object[] @__renderParameters10 = new object[5];
            @__renderParameters10[0] = __w;
            @__renderParameters10[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters10[2] = 14493;
            @__renderParameters10[3] = 37;
            @__renderParameters10[4] = true;
            __PageInspector_BeginRenderTracing(@__renderParameters10);
// Leading icon cell; its image path is built from PathPrefix like the others.
__w.Write("\">\r\n                  <td ><img src=\"");

            global::System.Object[] @__parameters10 = new object[1];
            @__parameters10[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters10);
            global::System.Object[] @__renderParameters11 = new object[5];
            @__renderParameters11[0] = __w;
            @__renderParameters11[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters11[2] = 14530;
            @__renderParameters11[3] = 26;
            @__renderParameters11[4] = false;
            __PageInspector_BeginRenderTracing(@__renderParameters11);
__w.Write(GARTATRO.General.PathPrefix());

            global::System.Object[] @__parameters11 = new object[1];
            @__parameters11[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters11);
            global::System.Object[] @__renderParameters12 = new object[5];
            @__renderParameters12[0] = __w;
            @__renderParameters12[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters12[2] = 14556;
            @__renderParameters12[3] = 105;
            @__renderParameters12[4] = true;
            __PageInspector_BeginRenderTracing(@__renderParameters12);
// The GUID cell has class required and axis guid; the axis values match the field names read from
// each row.
__w.Write("images/activex.png\" width=\"16\" height=\"16\" /></td>\r\n                    <t" +
                    "d class=\"required\" axis=\"guid\">");

            global::System.Object[] @__parameters12 = new object[1];
            @__parameters12[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters12);
            global::System.Object[] @__renderParameters13 = new object[5];
            @__renderParameters13[0] = __w;
            @__renderParameters13[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters13[2] = 14661;
            @__renderParameters13[3] = 27;
            @__renderParameters13[4] = false;
            __PageInspector_BeginRenderTracing(@__renderParameters13);
// Same encoded value as the id, written here as the visible cell text.
__w.Write(System.Web.HttpUtility.HtmlEncode( guid["guid"].ToString() ));

            global::System.Object[] @__parameters13 = new object[1];
            @__parameters13[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters13);
            global::System.Object[] @__renderParameters14 = new object[5];
            @__renderParameters14[0] = __w;
            @__renderParameters14[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters14[2] = 14688;
            @__renderParameters14[3] = 45;
            @__renderParameters14[4] = true;
            __PageInspector_BeginRenderTracing(@__renderParameters14);
// Remark cell; unlike the GUID cell it has no required class.
__w.Write("</td>\r\n                    <td axis=\"Remark\">");

            global::System.Object[] @__parameters14 = new object[1];
            @__parameters14[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters14);
            global::System.Object[] @__renderParameters15 = new object[5];
            @__renderParameters15[0] = __w;
            @__renderParameters15[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters15[2] = 14733;
            @__renderParameters15[3] = 29;
            @__renderParameters15[4] = false;
            __PageInspector_BeginRenderTracing(@__renderParameters15);
// A null Remark renders as an empty cell, since DBNull converts to an empty string.
__w.Write(System.Web.HttpUtility.HtmlEncode( guid["Remark"].ToString() ));

            global::System.Object[] @__parameters15 = new object[1];
            @__parameters15[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters15);
            global::System.Object[] @__renderParameters16 = new object[5];
            @__renderParameters16[0] = __w;
            @__renderParameters16[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters16[2] = 14762;
            @__renderParameters16[3] = 136;
            @__renderParameters16[4] = true;
            __PageInspector_BeginRenderTracing(@__renderParameters16);
// Each row's delete link carries rel deltblSafeguid; its href is #, so the link itself goes
// nowhere.
__w.Write("</td>\r\n\r\n                    <td style=\"text-align: center;\"><a href=\"#\" rel=\"de" +
                    "ltblSafeguid\" class=\"table-action-deletelink\"><img src=\"");

            global::System.Object[] @__parameters16 = new object[1];
            @__parameters16[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters16);
            global::System.Object[] @__renderParameters17 = new object[5];
            @__renderParameters17[0] = __w;
            @__renderParameters17[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters17[2] = 14898;
            @__renderParameters17[3] = 26;
            @__renderParameters17[4] = false;
            __PageInspector_BeginRenderTracing(@__renderParameters17);
__w.Write(GARTATRO.General.PathPrefix());

            global::System.Object[] @__parameters17 = new object[1];
            @__parameters17[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters17);
            global::System.Object[] @__renderParameters18 = new object[5];
            @__renderParameters18[0] = __w;
            @__renderParameters18[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters18[2] = 14924;
            @__renderParameters18[3] = 73;
            @__renderParameters18[4] = true;
            __PageInspector_BeginRenderTracing(@__renderParameters18);
// Ends the row; the trailing spaces come before the closing brace segment traced next.
__w.Write("images/delete16.png\" /></a></td>\r\n                </tr>\r\n                ");

            global::System.Object[] @__parameters18 = new object[1];
            @__parameters18[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters18);
            global::System.Object[] @__renderParameters19 = new object[5];
            @__renderParameters19[0] = __w;
            @__renderParameters19[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters19[2] = 14997;
            @__renderParameters19[3] = 6;
            @__renderParameters19[4] = false;
            // This begin call for the six-character brace segment is left open at the end of each
            // pass. The end call at the top of the next pass or the one after the loop closes it.
            __PageInspector_BeginRenderTracing(@__renderParameters19);
}

            // Closes whichever begin call is still open: the brace segment after the last row, or,
            // with no rows, the query segment begun before the loop.
            global::System.Object[] @__parameters19 = new object[1];
            @__parameters19[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters19);
            global::System.Object[] @__renderParameters20 = new object[5];
            @__renderParameters20[0] = __w;
            @__renderParameters20[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters20[2] = 15003;
            @__renderParameters20[3] = 70;
            @__renderParameters20[4] = true;
            __PageInspector_BeginRenderTracing(@__renderParameters20);
// A row with class dummy and no id follows the data rows; its cells carry the same classes and
// axis values as a data row but are empty.
__w.Write("\r\n                <tr class=\"dummy\">\r\n                  <td><img src=\"");

            global::System.Object[] @__parameters20 = new object[1];
            @__parameters20[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters20);
            global::System.Object[] @__renderParameters21 = new object[5];
            @__renderParameters21[0] = __w;
            @__renderParameters21[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters21[2] = 15073;
            @__renderParameters21[3] = 26;
            @__renderParameters21[4] = false;
            __PageInspector_BeginRenderTracing(@__renderParameters21);
__w.Write(GARTATRO.General.PathPrefix());

            global::System.Object[] @__parameters21 = new object[1];
            @__parameters21[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters21);
            global::System.Object[] @__renderParameters22 = new object[5];
            @__renderParameters22[0] = __w;
            @__renderParameters22[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters22[2] = 15099;
            @__renderParameters22[3] = 285;
            @__renderParameters22[4] = true;
            __PageInspector_BeginRenderTracing(@__renderParameters22);
// The dummy row carries the same delete link and rel as the data rows.
__w.Write("images/activex.png\" width=\"16\" height=\"16\" /></td>\r\n                  <td class=\"required\" axis=\"guid\"></td>\r\n                  <td axis=\"Remark\"></td>\r\n                  <td style=\"text-align: center;\"><a href=\"#\" rel=\"deltblSafeguid\" class=\"table-action-deletelink\"><img src=\"");

            global::System.Object[] @__parameters22 = new object[1];
            @__parameters22[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters22);
            global::System.Object[] @__renderParameters23 = new object[5];
            @__renderParameters23[0] = __w;
            @__renderParameters23[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters23[2] = 15384;
            @__renderParameters23[3] = 26;
            @__renderParameters23[4] = false;
            __PageInspector_BeginRenderTracing(@__renderParameters23);
__w.Write(GARTATRO.General.PathPrefix());

            global::System.Object[] @__parameters23 = new object[1];
            @__parameters23[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters23);
            global::System.Object[] @__renderParameters24 = new object[5];
            @__renderParameters24[0] = __w;
            @__renderParameters24[1] = "/Software/Authorization/Default.aspx";
            @__renderParameters24[2] = 15410;
            @__renderParameters24[3] = 161;
            @__renderParameters24[4] = true;
            __PageInspector_BeginRenderTracing(@__renderParameters24);
// Closes the GUID table and its content block; the two clearing breaks end the template.
__w.Write("images/delete16.png\" /></a></td>\r\n                </tr>\r\n            </tbo" +
                    "dy>\r\n        </table>\r\n    </div>\r\n\r\n    <br class=\"clear\"/>\r\n    <br " +
                    "class=\"clear\"/>\r\n");

            // Ends the last MainContent segment.
            global::System.Object[] @__parameters24 = new object[1];
            @__parameters24[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters24);
        }
        
        /// <summary>
        /// Control Tree Builder method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.software_authorization_default_aspx @__ctrl) {
            // Title is left empty; the visible title is the literal element written in
            // HeadContent.
            @__ctrl.Title = "";
            // Setting MasterPageFile during FrameworkInitialize is early enough, since ASP.NET
            // accepts the change only up to PreInit.
            @__ctrl.MasterPageFile = "~/Software/Software.master";
            @__ctrl.ResponseEncoding = "utf-8";
            // View state is off; the tables exchange data through Ajax calls to AuthorActions.aspx
            // and ActivexActions.aspx, not postbacks to this page.
            @__ctrl.EnableViewState = false;
            // Event validation is off, so posted values are not checked against the ones the page
            // rendered.
            @__ctrl.EnableEventValidation = false;
            // Culture is set before the content templates are added, so culture-dependent
            // formatting during rendering uses it.
            this.InitializeCulture();
            // Template names must match ContentPlaceHolder IDs in the master page; a name that
            // matches none makes ASP.NET raise an error when the master is applied.
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            // The only direct child of the page is a newline literal, since a page with a master
            // may hold just whitespace outside its content templates.
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        /// <summary>
        /// FrameworkInitialize method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Base initialization runs first, then the control tree, so the master page and
            // content templates are in place before the page lifecycle begins.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // Registers the dependency set stored by the first constructor; a constructor has
            // always run before this method.
            this.AddWrappedFileDependencies(global::ASP.software_authorization_default_aspx.@__fileDependencies);
            // Marks the form, query string and cookies for validation, which runs when each
            // collection is first read and throws HttpRequestValidationException on input that
            // looks like markup.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// GetTypeHashCode method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Fixed hash for this page type, the same for every instance.
            return -948902190;
        }
        
        /// <summary>
        /// ProcessRequest method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Adds nothing of its own; the base class runs the full page lifecycle for the
            // request.
            base.ProcessRequest(context);
        }


        /// <summary>
        /// Both lookups run once, when the type initializes. A null result turns the matching
        /// tracing calls into no-ops for every request.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        /// <summary>
        /// Begin and end are looked up separately, so either one can be null on its own.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
