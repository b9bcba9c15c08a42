/*
 * Renders the helpdesk API key page inside the ~/configuration/Config.master layout. The head
 * content loads scripts and wires jQuery handlers that open, save and delete keys through
 * ApiActions.aspx. The main content shows a license warning when it applies and a table with one
 * row per key. The constructor fills a shared file-dependency list on first construction, and
 * FrameworkInitialize builds a control tree that binds the two content templates to render
 * delegates. Every write in the two render methods sits between tracing calls, which do nothing
 * unless a tracing helper type can be loaded by name when the type initializes.
 */
#pragma warning disable 1591

namespace ASP {
    
    ///<summary>
    ///configuration_api_helpdeskapi_aspx
    ///</summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_api_helpdeskapi_aspx : global::configuration_Api_HelpdeskApi, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set after the first constructor run so the dependency list is built only once; being
        /// static, it is shared by all instances of the page.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Passed to SetStringResourcePointer with offset 0 in FrameworkInitialize;
        /// WriteUTF8ResourceString in __TraceResource reads slices of that resource.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Built once by the constructor and attached to each instance in FrameworkInitialize; its
        /// seven paths are the page, its code file, both master pages and
        /// ~/configuration/Default.aspx with its code file.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_api_helpdeskapi_aspx() {
            string[] dependencies;
            // Set on every instance before the dependency check, since GetWrappedFileDependencies
            // resolves the listed paths relative to the page.
            this.AppRelativeVirtualPath = "~/configuration/Api/HelpdeskApi.aspx";
            // Only the first instance to reach this builds the list; later instances reuse the
            // static field as it stands.
            if ((global::ASP.configuration_api_helpdeskapi_aspx.@__initialized == false)) {
                dependencies = new string[7];
                dependencies[0] = "~/configuration/Api/HelpdeskApi.aspx";
                dependencies[1] = "~/configuration/Config.master";
                dependencies[2] = "~/main.master";
                dependencies[3] = "~/main.master.cs";
                dependencies[4] = "~/configuration/Api/HelpdeskApi.aspx.cs";
                dependencies[5] = "~/configuration/Default.aspx";
                dependencies[6] = "~/configuration/Default.aspx.cs";
                global::ASP.configuration_api_helpdeskapi_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is set after the list is stored, so a constructor that sees it true
                // finds the field already filled.
                global::ASP.configuration_api_helpdeskapi_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds and is set again on every construction, not once per
            // type.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Called when the HeadContent template is instantiated; instead of adding child controls
        /// it sets a render delegate, so the container's output is exactly what __RenderContent1
        /// writes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Writes the head markup: title, stylesheet, four script tags and an inline script. Each
        /// piece is wrapped in a begin and end tracing call, where begin gets writer, page path,
        /// source offset, length and isLiteral, which is true for fixed text and false for the
        /// PathPrefix() expressions.
        /// </summary>
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            object[] parameters;
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/configuration/Api/HelpdeskApi.aspx";
            parameters[2] = 486;
            parameters[3] = 152;
            parameters[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters);
            // The literal stops inside the src attribute, so the next write supplies the prefix
            // and the one after it finishes the path and closes the tag.
            @__w.Write("\r\n   <title>Helpdesk API | Configuration</title>\r\n    <link rel=\"stylesheet\" href=\"../../css/codemirror.css\"/>\r\n    <script type=\"te" +
                    "xt/javascript\" src=\"");
            parameters = new object[1];
            parameters[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/configuration/Api/HelpdeskApi.aspx";
            parameters[2] = 638;
            parameters[3] = 25;
            parameters[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters);
            // Each script src becomes PathPrefix() followed by a path under js/; here the
            // following literal completes it to js/codemirror.js.
            @__w.Write(GARTATRO.General.PathPrefix());
            parameters = new object[1];
            parameters[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/configuration/Api/HelpdeskApi.aspx";
            parameters[2] = 663;
            parameters[3] = 69;
            parameters[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters);
            @__w.Write("js/codemirror.js\"></script>\r\n    <script type=\"text/javascript\" src=\"");
            parameters = new object[1];
            parameters[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/configuration/Api/HelpdeskApi.aspx";
            parameters[2] = 732;
            parameters[3] = 25;
            parameters[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters);
            @__w.Write(GARTATRO.General.PathPrefix());
            parameters = new object[1];
            parameters[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/configuration/Api/HelpdeskApi.aspx";
            parameters[2] = 757;
            parameters[3] = 69;
            parameters[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters);
            @__w.Write("js/javascript.js\"></script>\r\n    <script type=\"text/javascript\" src=\"");
            parameters = new object[1];
            parameters[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/configuration/Api/HelpdeskApi.aspx";
            parameters[2] = 826;
            parameters[3] = 25;
            parameters[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters);
            @__w.Write(GARTATRO.General.PathPrefix());
            parameters = new object[1];
            parameters[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/configuration/Api/HelpdeskApi.aspx";
            parameters[2] = 851;
            parameters[3] = 63;
            parameters[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters);
            @__w.Write("js/http.js\"></script>\r\n    <script type=\"text/javascript\" src=\"");
            parameters = new object[1];
            parameters[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/configuration/Api/HelpdeskApi.aspx";
            parameters[2] = 914;
            parameters[3] = 25;
            parameters[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters);
            @__w.Write(GARTATRO.General.PathPrefix());
            parameters = new object[1];
            parameters[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/configuration/Api/HelpdeskApi.aspx";
            parameters[2] = 939;
            parameters[3] = 1137;
            parameters[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters);
            // Opens the inline script and starts the apiactions string. The prefix written next
            // and the following literal complete it as PathPrefix() plus
            // configuration/Api/ApiActions.aspx, the base URL for every dialog load, save and
            // delete request.
            @__w.Write("js/ConfigTable.js\"></script>\r\n    <script type=\"text/javascript\">\r\n    var apiactions = '");
            parameters = new object[1];
            parameters[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/configuration/Api/HelpdeskApi.aspx";
            parameters[2] = 2076;
            parameters[3] = 25;
            parameters[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters);
            @__w.Write(GARTATRO.General.PathPrefix());
            parameters = new object[1];
            parameters[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/configuration/Api/HelpdeskApi.aspx";
            parameters[2] = 2101;
            parameters[3] = 757;
            parameters[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters);
            // answer parses the JSON reply and alerts Emsg when Error is set. keyDialog stores the
            // full URL in saveurl and loads the returned form into #apikeydialog. Save posts the
            // loaded inputs back to saveurl and reloads on success. Delete asks for confirmation,
            // posts the row's keyid and removes the row. Edit and delete read the id from the
            // td[axis=keyid] cell and are delegated on #tblapikeys, so rows added later respond
            // too.
            @__w.Write("configuration/Api/ApiActions.aspx';\r\n" +
                    "    $(function () {\r\n" +
                    "        function answer(text) { var result = JSON.parse(text); if (result.Error) alert(result.Emsg); return result; }\r\n" +
                    "        var saveurl;\r\n" +
                    "        function keyDialog(e, query) {\r\n" +
                    "            e.preventDefault();\r\n" +
                    "            saveurl = apiactions + query;\r\n" +
                    "            $('#apikeydialog .dialogform').load(saveurl, function () { $('#apikeydialog').show(); });\r\n" +
                    "        }\r\n" +
                    "        $('#addapikey').click(function (e) { keyDialog(e, '?action=addapikey'); });\r\n" +
                    "        $('#tblapikeys').on('click', 'a.editapikey', function (e) { keyDialog(e, '?action=editapikey&id=' + $(this).closest('tr').find('td[axis=keyid]').text()); });\r\n" +
                    "        $('#saveapikey').click(function () {\r\n" +
                    "            // the loaded form stands in the master's form, which drops it: its fields are posted\r\n" +
                    "            $.post(saveurl, $('#apikeydialog .dialogform :input').serialize(), function (text) { if (!answer(text).Error) location.reload(); });\r\n" +
                    "        });\r\n" +
                    "        $('#tblapikeys').on('click', 'a.table-action-deletelink', function (e) {\r\n" +
                    "            e.preventDefault();\r\n" +
                    "            var row = $(this).closest('tr');\r\n" +
                    "            if (!confirm('Delete this API key?')) return;\r\n" +
                    "            $.post(apiactions + '?action=deleteapikey', { keyid: row.find('td[axis=keyid]').text() }, function (text) { if (!answer(text).Error) row.remove(); });\r\n" +
                    "        });\r\n" +
                    "    });\r\n" +
                    "    </script>\r\n");
            parameters = new object[1];
            parameters[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters);
        }
        
        /// <summary>
        /// Uses Type.GetType with throwOnError false, so a missing assembly or type yields null
        /// instead of an exception, and GetMethod also returns null when no public method has that
        /// name. A null here makes the tracing calls below do nothing.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type type = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.Visual" +
                    "Studio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyTok" +
                    "en=b03f5f7f11d50a3a", false, false);
            if ((type != null)) {
                return type.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Calls the helper with no target instance and the caller's array, and only when the
        /// lookup at type initialization found it.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.configuration_api_helpdeskapi_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.configuration_api_helpdeskapi_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.configuration_api_helpdeskapi_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.configuration_api_helpdeskapi_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Builds the same five-element array that __RenderContent1 writes out inline, with the
        /// page path fixed, so callers pass only the writer, offset, length and literal flag.
        /// </summary>
        private void @__BeginTrace(System.Web.UI.HtmlTextWriter @__w, int offset, int length, bool isLiteral) {
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Api/HelpdeskApi.aspx", offset, length, isLiteral });
        }
        
        private void @__EndTrace(System.Web.UI.HtmlTextWriter @__w) {
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
        }
        
        /// <summary>
        /// Begin, write and end run in that order, so each value sits in its own trace span.
        /// </summary>
        private void @__TraceWrite(System.Web.UI.HtmlTextWriter @__w, int offset, int length, bool isLiteral, object value) {
            this.@__BeginTrace(@__w, offset, length, isLiteral);
            @__w.Write(value);
            this.@__EndTrace(@__w);
        }
        
        /// <summary>
        /// Writes length bytes of the page's string resource, starting at resourceOffset, as UTF-8.
        /// The span is always marked as literal.
        /// </summary>
        private void @__TraceResource(System.Web.UI.HtmlTextWriter @__w, int offset, int resourceOffset, int length) {
            this.@__BeginTrace(@__w, offset, length, true);
            this.WriteUTF8ResourceString(@__w, resourceOffset, length, true);
            this.@__EndTrace(@__w);
        }
        
        /// <summary>
        /// Counterpart of __BuildControlContent1 for MainContent, so that container renders through
        /// __RenderContent2.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Writes the header bar, the warning when it applies, the Add link, the hidden dialog and
        /// the key table. A trace span is opened before each if or foreach and reopened at the end
        /// of each pass, so the single EndTrace after the statement always closes exactly one span.
        /// </summary>
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.@__TraceWrite(@__w, 2951, 52, true, "\r\n    <div class=\"configbartop\">API keys</div>\r\n    ");
            this.@__BeginTrace(@__w, 3003, 709, false);
            // && binds tighter than ||, so this reads as: the edition is none of Premium,
            // Enterprise or Trial, or the status is ExpiredKey or InvalidKey. For example, a Trial
            // edition with InvalidKey shows the warning through the second part, while a Premium
            // edition with neither status skips it. Only the warning depends on this; the link and
            // table below are written either way.
            if (GARTATRO.User.Current().License.Edition != GARTATRO.LicenseType.Premium
                && GARTATRO.User.Current().License.Edition != GARTATRO.LicenseType.Enterprise
                && GARTATRO.User.Current().License.Edition != GARTATRO.LicenseType.Trial
                || (GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.ExpiredKey || GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.InvalidKey)) {
                // Closes the span opened before the if. The span begun at the end of this block is
                // the one closed by the EndTrace after it.
                this.@__EndTrace(@__w);
                this.@__TraceWrite(@__w, 3712, 41, true, "\r\n    <p style=\"padding: 10px\"><img src=\"");
                this.@__TraceWrite(@__w, 3753, 25, false, GARTATRO.General.PathPrefix());
                this.@__TraceWrite(@__w, 3778, 263, true, "images/warning.png\"/> The helpdesk API is only available in the professional version or higher.</p>");
                this.@__BeginTrace(@__w, 4041, 5, false);
            }
            this.@__EndTrace(@__w);
            this.@__TraceWrite(@__w, 4046, 15, true, "\r\n    <a href=\"");
            this.@__TraceWrite(@__w, 4061, 25, false, GARTATRO.General.PathPrefix());
            // The Add link's href holds the addapikey action, but the head script's click handler
            // stops navigation and loads that URL into the dialog instead. The dialog stays hidden
            // until the loaded form arrives.
            this.@__TraceWrite(@__w, 4086, 780, true, "configuration/Api/ApiActions.aspx?action=addapikey\" id=\"addapikey\">Add API key</a>\r\n" +
                "    <div id=\"apikeydialog\" style=\"display: none\"><div class=\"dialogform\"></div><input type=\"button\" id=\"saveapikey\" value=\"Save\"/></div>\r\n" +
                "    <div class=\"configcontent\">\r\n    <div>\r\n" +
                "        <table id=\"tblapikeys\" class=\"configtable\">\r\n" +
                "            <tr><th></th><th>Description</th><th>Key</th><th class=\"dummy\">Id</th><th></th><th></th></tr>\r\n" +
                "            <tr class=\"template\" style=\"display: none\">\r\n                <td><img alt=\"\" src=\"");
            this.@__TraceWrite(@__w, 4866, 25, false, GARTATRO.General.PathPrefix());
            // The hidden template row has the same six cells as each data row, with its
            // description, key and keyid cells left empty.
            this.@__TraceWrite(@__w, 4891, 266, true, "images/key.png\"/></td>\r\n                <td class=\"lock\"></td>\r\n" +
                "                <td class=\"lock\" axis=\"key\"></td>\r\n                <td class=\"dummy lock\" axis=\"keyid\"></td>\r\n" +
                "                <td class=\"lock secondlast\"><a href=\"#\" class=\"editapikey\"><img alt=\"\" src=\"");
            this.@__TraceWrite(@__w, 5157, 25, false, GARTATRO.General.PathPrefix());
            this.@__TraceWrite(@__w, 5182, 99, true, "images/edit.png\"/></a></td>\r\n                <td class=\"lock\" style=\"text-align: center;\"><a href=\"");
            this.@__TraceWrite(@__w, 5281, 25, false, GARTATRO.General.PathPrefix());
            // The head script's delete handler stops navigation on this link and posts to
            // apiactions instead, so this href is followed only when the script does not run.
            this.@__TraceWrite(@__w, 5306, 143, true, "configuration/HelpdeskSetup/HelpdeskSetupActions.aspx?action=deleteapikey\" rel=\"deleteapikey\" class=\"table-action-deletelink\"><img alt=\"\" src=\"");
            this.@__TraceWrite(@__w, 5449, 25, false, GARTATRO.General.PathPrefix());
            this.@__TraceWrite(@__w, 5474, 65, true, "images/delete16.png\"/></a></td>\r\n            </tr> \r\n            ");
            this.@__BeginTrace(@__w, 5539, 56, false);
            // apikeys is inherited from configuration_Api_HelpdeskApi. Each DataRow needs
            // description, key and keyid columns, or the indexer throws. An empty table writes
            // only the header and template rows.
            foreach (System.Data.DataRow row in apikeys.Rows) {
                this.@__EndTrace(@__w);
                this.@__TraceWrite(@__w, 5595, 65, true, "\r\n                <tr>\r\n                    <td><img alt=\"\" src=\"");
                this.@__TraceWrite(@__w, 5660, 25, false, GARTATRO.General.PathPrefix());
                this.@__TraceWrite(@__w, 5685, 61, true, "images/key.png\"/></td>\r\n                    <td class=\"lock\">");
                // Convert.ToString turns a DBNull into an empty string, and HtmlEncode makes
                // characters such as < and & in a description show as text rather than markup.
                this.@__TraceWrite(@__w, 5746, 24, false, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(row["description"])));
                this.@__TraceWrite(@__w, 5770, 55, true, "</td>\r\n                    <td class=\"lock\" axis=\"key\">");
                this.@__TraceWrite(@__w, 5825, 16, false, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(row["key"])));
                this.@__TraceWrite(@__w, 5841, 63, true, "</td>\r\n                    <td class=\"dummy lock\" axis=\"keyid\">");
                // This hidden cell is where the edit and delete handlers read the id. Its text is
                // written with no surrounding whitespace, and the handlers send it as it stands.
                this.@__TraceWrite(@__w, 5904, 18, false, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(row["keyid"])));
                this.@__TraceWrite(@__w, 5922, 103, true, "</td>\r\n                    <td class=\"lock secondlast\"><a href=\"#\" class=\"editapikey\"><img alt=\"\" src=\"");
                this.@__TraceWrite(@__w, 6025, 25, false, GARTATRO.General.PathPrefix());
                this.@__TraceWrite(@__w, 6050, 103, true, "images/edit.png\"/></a></td>\r\n                    <td class=\"lock\" style=\"text-align: center;\"><a href=\"");
                this.@__TraceWrite(@__w, 6153, 25, false, GARTATRO.General.PathPrefix());
                this.@__TraceWrite(@__w, 6178, 146, true, "configuration/HelpdeskLicenses/HelpdeskSetupActions.aspx?action=deleteapikey\" rel=\"deleteapikey\" class=\"table-action-deletelink\"><img alt=\"\" src=\"");
                this.@__TraceWrite(@__w, 6324, 25, false, GARTATRO.General.PathPrefix());
                this.@__TraceWrite(@__w, 6349, 70, true, "images/delete16.png\"/></a></td>\r\n                </tr>  \r\n            ");
                // Reopened for the next pass. It is closed either by the EndTrace at the top of
                // that pass or by the one after the loop.
                this.@__BeginTrace(@__w, 6419, 7, false);
            }
            this.@__EndTrace(@__w);
            this.@__TraceWrite(@__w, 6426, 12, true, "\r\n        </table>");
            // Closes the two divs opened before the table.
            this.@__TraceWrite(@__w, 170798, 26, true, "\r\n    </div>\r\n    </div>\r\n");
        }
        
        /// <summary>
        /// Sets page properties and registers the content templates before the master page is
        /// applied; it is called from FrameworkInitialize.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.configuration_api_helpdeskapi_aspx @__ctrl) {
            @__ctrl.Title = "Helpdesk API | Dalnelia";
            @__ctrl.MasterPageFile = "~/configuration/Config.master";
            @__ctrl.ResponseEncoding = "utf-8";
            // With view state and event validation off, the page carries no view state and posted
            // event arguments are not checked against rendered controls. The key form is posted by
            // script to ApiActions.aspx, not back to this page.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // These names must match ContentPlaceHolder IDs in the master page. Each builder calls
            // its __BuildControlContent method when the master instantiates the template.
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent2));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
"));
        }
        
        /// <summary>
        /// Order matters here: the string resource pointer is set before the tree is built, and the
        /// tree, including MasterPageFile, is set up during framework initialization. ValidateInput
        /// then turns on request validation, so form, query string and cookie values are checked
        /// when they are first read.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.configuration_api_helpdeskapi_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_api_helpdeskapi_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value for this page type instead of computing one.
            return -1319863070;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Only delegates to the base page, which runs the full page life cycle, including the
            // render delegates above.
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Static initializers run once per type. If the helper type cannot be loaded, both fields
        /// stay null and all tracing is skipped.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = global::ASP.configuration_api_helpdeskapi_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = global::ASP.configuration_api_helpdeskapi_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
    }
}
#pragma warning restore 1591
