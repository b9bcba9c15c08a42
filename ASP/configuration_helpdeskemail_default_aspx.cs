/*
 * Writes the head content of the helpdesk e-mail settings page: the title, the links to the
 * multi-select script and stylesheet, page styles, and the scripts that post each settings change
 * to HelpdeskEmailActions.aspx and poll the result of testing each mail account. The constructor
 * records the page's path on every instance and builds the list of files the page depends on only
 * for the first instance. A content builder attaches the render method to its control, and that
 * method writes fixed text and computed values (path prefix, resolved URL, encoded e-mail prefix,
 * translated message) strictly in page order. Each write sits between a begin and an end tracing
 * call, which do nothing while the tracing helper's method is null.
 */
namespace ASP {
    using System;

    [System.Runtime.CompilerServices.CompilerGlobalScope()]
    public partial class configuration_helpdeskemail_default_aspx : global::configuration_HelpdeskEmail_Default, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by every instance: stays false until a constructor has stored the dependency
        /// list, after which later instances skip building it.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// The wrapped list of the five files named in the constructor, kept in one static field
        /// for all instances of the page.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Runs for each new handler instance. The page path and the script timeout are set every
        /// time, but the dependency list is built only while __initialized is still false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public configuration_helpdeskemail_default_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/configuration/HelpdeskEmail/Default.aspx";
            if ((global::ASP.configuration_helpdeskemail_default_aspx.@__initialized == false)) {
                // The page's markup and code files, both master pages and the code of main.master;
                // the array is sized for exactly these five entries.
                dependencies = new string[5];
                dependencies[0] = "~/configuration/HelpdeskEmail/Default.aspx";
                dependencies[1] = "~/configuration/Config.master";
                dependencies[2] = "~/main.master";
                dependencies[3] = "~/main.master.cs";
                dependencies[4] = "~/configuration/HelpdeskEmail/Default.aspx.cs";
                // The flag is set only after GetWrappedFileDependencies returns and the list is
                // stored, so an exception here leaves it false and the next instance builds the
                // list again.
                global::ASP.configuration_helpdeskemail_default_aspx.@__fileDependencies = ((object)(this.GetWrappedFileDependencies(dependencies)));
                global::ASP.configuration_helpdeskemail_default_aspx.@__initialized = true;
            }
            // HttpServerUtility.ScriptTimeout is counted in seconds. Because this sits outside the
            // one-time block, every instance sets it again for the request it handles.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Makes the given control produce its output through __RenderContent1 when it renders,
        /// instead of rendering child controls, so the head content below is written wherever that
        /// control sits in the master page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }

        /// <summary>
        /// Writes the head in one fixed order, each piece bracketed by a begin and an end tracing
        /// call. Each begin call passes the writer, the page path, two numbers and a flag that is
        /// true for fixed text and false for a computed value. The spans follow on from each other:
        /// 497 plus 103 gives 600, where the next begin call starts, and 600 plus 25 gives 625. Any
        /// text added or moved must keep its begin and end calls paired around it.
        /// </summary>
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Passed unchanged to every begin tracing call so the helper can tell which page each
            // span belongs to.
            string page = "/configuration/HelpdeskEmail/Default.aspx";

            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 497, 103, true });
            // The script tag's src is left open here. It is completed by the path prefix and then
            // by js/jquery.multi-select.js written after it, so the browser requests PathPrefix()
            // followed by that relative path.
            @__w.Write("\r\n    <title>Helpdesk E-mail Settings | Configuration</title>\r\n    <script type=\"text/javascript\" src=\"");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 600, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 625, 87, true });
            @__w.Write("js/jquery.multi-select.js\"></script>\r\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 712, 41, false });
            // The stylesheet URL is built differently from the script's. ResolveUrl turns the
            // application-relative ~/css/multi-select.css into a URL the browser can use from this
            // page, rather than joining it to the path prefix.
            @__w.Write(this.ResolveUrl("~/css/multi-select.css"));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 753, 1110, true });
            @__w.Write("\" />\r\n    <style type=\"text/css\">\r\n        ");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            // This span is opened before the test and closed after the if. When hasherror is true,
            // the span is ended inside the branch, a new one is opened for the CSS rule, and a
            // third span, opened at the end of the branch, is the one closed after it. In both
            // cases every begin call has exactly one end call.
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 1863, 31, false });
            // Only when hasherror is false does the page add the rule that hides the accounts
            // table's password hash column. When it is true, that column stays visible.
            if (!hasherror) {
                @__PageInspector_EndRenderTracing(new object[] { @__w });
                @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 1894, 119, true });
                @__w.Write("\r\n            #emailaccounts .emailaccountsTablePasswordHash {\r\n                display: none;\r\n            }\r\n        ");
                @__PageInspector_EndRenderTracing(new object[] { @__w });
                @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 2013, 5, false });
            }
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 2018, 173, true });
            // Opens a JavaScript string literal in single quotes. The e-mail prefix written next
            // must land between them, and the closing quote begins the following block.
            @__w.Write("\r\n        \r\n        #tbltemplates tr td span {\r\n            padding-bottom: 1px;\r\n        }\r\n    </style>\r\n\r\n    <script type=\"text/javascript\">\r\n        var emailprefix = '");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 2191, 76, false });
            // JavaScriptStringEncode escapes quotes, backslashes and line breaks in the stored
            // prefix, so the value cannot end the literal early. The overload used adds no quotes
            // of its own, which is why the markup supplies them.
            @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(DsSetup["emailprefix"].ToString()));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 2267, 2684, true });
            // Every settings field posts editsetting with its name, a JSON object holding the
            // value, and type 1 for text, select and radio values or type 2 for checkboxes, sent
            // as 'on' or ''. The footer is posted on blur as URI-encoded HTML. answer() shows
            // res.Emsg, decoded from HTML to plain text, only when the reply sets Error. The
            // delete-filter image path inside this literal is joined by C# concatenation, so the
            // path prefix is fixed when the page renders, not in the browser. Reordering a rule
            // sends every listed rule id, so the server receives the whole order, not just the
            // moved pair.
            @__w.Write("';\r\n        $(function () {\r\n            var actions = 'HelpdeskEmailActions.aspx?action=';\r\n            function answer(r) { var res = JSON.parse(r); if (res.Error) alert($('<div/>').html(res.Emsg).text()); }\r\n            function save(field, value, type) {\r\n                var data = {}; data[field] = value;\r\n                $.post(actions + 'editsetting', { field: field, value: JSON.stringify(data), type: type }, answer, 'text');\r\n            }\r\n            $('#timeout, #emailprefix, #threshold, #accepteddomains, #cannotaddclienttext').change(function () { save(this.name, $(this).val(), 1); });\r\n            $('input[name=rejectunknownid], input[name=addnewclient], input[name=footertype], #servername').change(function () { save(this.name, $(this).val(), 1); });\r\n            $('#cannotaddclient, #disableemails').change(function () { save(this.name, this.checked ? 'on' : '', 2); });\r\n            $('#footerhtml').blur(function () { $.post(actions + 'editsetting', { field: 'footer', value: encodeURIComponent($(this).html()), type: 1 }, answer, 'text'); });\r\n            $('#defaultemailaccount').change(function () { $.post(actions + 'changedefaultaccount', { accountid: $(this).val() }, answer, 'text'); });\r\n            $('#emailaccounts .table-action-deletelink').click(function () { $.post($(this).attr('href'), { accountid: $(this).closest('tr').find('td[axis=accountid]').text() }, function (r) { answer(r); location.reload(); }, 'text'); return false; });\r\n            // the incoming mail's filters (#filters<type>: 1 subject, 2 attachment, 3 content, 4 sender): Add filter stores an empty one and adds its row,\r\n            // a row's field saves its regular expression as it changes, its link deletes it (the actions answer \"ok\")\r\n            $('a.addfilter').click(function () {\r\n                var table = $('#filters' + $(this).data('type'));\r\n                $.post(actions + 'addfilter', { type: $(this).data('type') }, function (r) {\r\n                    var res = JSON.parse(r); if (res.Error) return answer(r);\r\n                    table.append('<tr data-id=\"' + res.AddedRows[0][0] + '\"><td class=\"filterField\"><input style=\"margin-left: 30px; width: 250px;\" type=\"text\" value=\"\" class=\"filter stylish\"></td>' +\r\n                        '<td><a href=\"#\" class=\"delfilter\"><img alt=\"\" src=\"" + GARTATRO.General.PathPrefix() + "images/delete16.png\" width=\"16\" height=\"16\"/></a></td></tr>').find('input.filter').last().focus();\r\n                }, 'text');\r\n                return false;\r\n            });\r\n            $(document).on('change', 'td.filterField input.filter', function () { $.post(actions + 'editfilter', { id: $(this).closest('tr').data('id'), filter: JSON.stringify({ filter: $(this).val() }) }, answer, 'text'); });\r\n            $(document).on('click', 'a.delfilter', function () { var row = $(this).closest('tr'); $.post(actions + 'deletefilter', { id: row.data('id') }, function (r) { var res = JSON.parse(r); if (res.AddedRows.length && res.AddedRows[0][0] == 'ok') row.remove(); else answer(r); }, 'text'); return false; });\r\n            // the add links and a template's edit link open their form in ConfigTable.js's dialog; Ok saves it, an error answer is shown,\r\n            // else the page, which lists the new row, is loaded again\r\n            function edit(url, title) { popEditForm(url, title, function (r) { var res = JSON.parse(r); if (res.Error) popAlertError(res.Emsg); else location.reload(); }); }\r\n            $('a.AddForm').click(function () { edit(this.href, this.title); return false; });\r\n            $('#tbltemplates').on('click', 'a.changetemplate', function () { edit(this.href + '&id=' + $(this).closest('tr').find('td[axis=templateid]').text(), $(this).closest('tr').find('td[axis=name]').text()); return false; });\r\n            // an account's and a dispatching rule's edit link (rel: its id) open its form, ?action=editemailaccount&id= and ?action=editrule&id=\r\n            $('#emailaccounts').on('click', 'a.editemailaccount', function () { edit(actions + 'editemailaccount&id=' + $(this).attr('rel'), $(this).closest('tr').find('td[axis=displayname]').text()); return false; });\r\n            $('#tbldispatching').on('click', 'a.editdispatchingrule', function () { edit(actions + 'editrule&id=' + $(this).attr('rel'), $(this).closest('tr').find('td[axis=name]').text()); return false; });\r\n            // the tables' rows, as ConfigTable.js joins a configuration table (one call for the four: each call binds the add links once more): a delete\r\n            // link (rel deleterule, deltemplate, deleteautomaticclose) asks, then posts with the row's axis cells; a name cell is edited in place\r\n            // (action=<table id>); a rule's or a template's checkbox posts CHK<table id> (enabled, stopdispatching, addnotehistory) with the row's axis cells\r\n            MakeConfigtablesArray('table.configtable', 'HelpdeskEmailActions.aspx', '{\"ordering\": false, \"paging\": false, \"searching\": false, \"info\": false}');\r\n            // a rule's arrows move it among the rules, which apply in this order (dispatchingsort: their ids as listed); none moves past the first or the last\r\n            $('#tbldispatching').on('click', 'a.up, a.down', function () {\r\n                var row = $(this).closest('tr'), up = $(this).hasClass('up'), other = up ? row.prev() : row.next(':not(.dummy)');\r\n                if (other.length) {\r\n                    if (up) row.insertBefore(other); else row.insertAfter(other);\r\n                    $.post(actions + 'dispatchingsort', { ids: $('#tbldispatching tr:not(.dummy) td[axis=ruleid]').map(function () { return $(this).text(); }).get().join(',') }, answer, 'text');\r\n                }\r\n                return false;\r\n            });\r\n            // an auto-close rule's times, hours/days and mail boxes post its row (autoclosechange: id, time1-3, day1-3, mail1-2; a time that is no number is refused),\r\n            // not the CHK/SELECT post of ConfigTable.js, which the actions don't hold\r\n            $('#tblautomaticclose tbody').on('change', 'input, select', function () {\r\n                var row = $(this).closest('tr'), data = { id: row.children('td[axis=autocloseid]').text(), mail1: row.find('.acmail1').prop('checked') ? 1 : 0, mail2: row.find('.acmail2').prop('checked') ? 1 : 0 };\r\n                for (var i = 1; i <= 3; i++) { data['time' + i] = row.find('.actime' + i).val(); data['day' + i] = row.find('.acday' + i).val(); }\r\n                $.post(actions + 'autoclosechange', data, answer, 'text');\r\n                return false;\r\n            });\r\n        });\r\n    </script>\r\n    <script type=\"text/plain\" id=\"lostscript\">");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            // The translated message is placed inside a script block of type text/plain with id
            // lostscript. Browsers do not run such a block, so its contents stay text that other
            // script can read by id.
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 4951, 71, false });
            // The TranslationEncoding.Javascript argument asks Tr.Do to return the text encoded
            // for use in JavaScript. The empty object array supplies no format arguments.
            @__w.Write(GARTATRO.Tr.Do("This field is required", GARTATRO.Tr.TranslationEncoding.Javascript, new object[0]));
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 5022, 1640, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 6662, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 6687, 1161, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 7848, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 7873, 1003, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 8876, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 8901, 146, true });
            // Still inside the inert lostscript block: each spinner image path is the path prefix
            // followed by img/spinnerSmall.gif, and the jQuery calls around these paths are text,
            // not running code.
            @__w.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\" style=\"float: left;\"/>');\r\n                    element.parent().prev().prev().prev().html('<img src=\"");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 9047, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 9072, 153, true });
            // Same pattern as the previous fragment, one table cell further back. The path prefix
            // written before this text completes the spinner's src.
            @__w.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\" style=\"float: left;\"/>');\r\n                    element.parent().prev().prev().prev().prev().html('<img src=\"");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 9225, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 9250, 239, true });
            // Also part of the inert block. The check on data.AddedRows[0][1] only takes effect if
            // some other script evaluates this text.
            @__w.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\" style=\"float: left;\"/>');\r\n                    element.parent().parent().effect(\"highlight\", 2000);\r\n                    if (data.AddedRows[0][1] == '1') element.parent().prev().html('<img src=\"");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 9489, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 9514, 2608, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 12122, 25, false });
            // The path prefixes written through this stretch continue to land inside the
            // lostscript block, just before each fragment that follows them.
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 12147, 383, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 12530, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 12555, 420, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 12975, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 13000, 668, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 13668, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 13693, 479, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 14172, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 14197, 4339, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 18536, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 18561, 1245, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 19806, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 19831, 1315, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 21146, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 21171, 705, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 21876, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 21901, 668, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 22569, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 22594, 288, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 22882, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 22907, 505, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 23412, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 23437, 277, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 23714, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 23739, 554, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 24293, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 24318, 263, true });
            // The leading </script> ends the lostscript block, and the script that follows runs as
            // soon as the page loads. testemailaccounts runs once at once. mailstate returns
            // nothing for '-1', a red error with its text escaped through jQuery's text-then-html
            // for a non-empty error, and a tick for ''. For example, ['7','0','a','b','','-1','t']
            // puts a tick in the Incoming cell, leaves Outgoing empty and writes t as the last
            // check.
            @__w.Write("</script>\r\n    <script type=\"text/javascript\">\r\n        // each account's Incoming, Outgoing and Last check, as testemailaccounts answers them: [id, state (0 tried, 1 an error, 2 no scanning server\r\n        // picked for mail, 3 that server down, 4 not tried yet), address, name, the incoming and the outgoing mail's error ('' none, -1 not used), last tried];\r\n        // asked again while one is not tried yet\r\n        $(function () {\r\n            function mailstate(error) {\r\n                return error == '-1' ? '' : error ? '<span style=\"color: red; float: left;\"><img src=\"" + GARTATRO.General.PathPrefix() + "images/everror.png\" width=\"16\" height=\"16\" style=\"float: left;\"/>&nbsp;' + $('<div/>').text(error).html() + '</span>' : '<img src=\"" + GARTATRO.General.PathPrefix() + "images/tick.png\" width=\"16\" height=\"16\"/>';\r\n            }\r\n            (function testemailaccounts() {\r\n                $.post('HelpdeskEmailActions.aspx?action=testemailaccounts', function (r) {\r\n                    var busy = false;\r\n                    $.each(JSON.parse(r).AddedRows, function (i, account) {\r\n                        $('#emailaccounts td[axis=accountid]').filter(function () { return $(this).text() == account[0]; }).parent().each(function () {\r\n                            if (account[1] == '4') {\r\n                                busy = true;\r\n                                $(this).find('td:nth-child(4), td:nth-child(5)').html('<span style=\"color: red; float: left;\"><img src=\"");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 24581, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 24606, 212, true });
            // For an account in state 4, the Last check cell, the sixth column, gets the same red
            // spinner as the Incoming and Outgoing cells. Its src is completed by the path prefix
            // written before this text.
            @__w.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\" style=\"float: left;\"/>&nbsp;</span>');\r\n                                        $(this).find('td:nth-child(6)').html('<span style=\"color: red; float: left;\"><img src=\"");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 24818, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 24843, 3669, true });
            // Accounts in state 2 or 3 have their mail cells emptied and a fixed message shown in
            // the Last check cell. Any other state fills the three cells from indexes 4, 5 and 6.
            // busy is true if at least one account was in state 4, and only then is the test
            // requested again 10000 ms later. The text ends by opening a second text/plain block,
            // which the browser also leaves unrun.
            @__w.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\" style=\"float: left;\"/>&nbsp;</span>');\r\n                            }\r\n                            else if (account[1] == '2' || account[1] == '3') {\r\n                                $(this).find('td:nth-child(4), td:nth-child(5)').empty();\r\n                                $(this).find('td:nth-child(6)').html('<span style=\"color: red; float: left;\"><img src=\"" + GARTATRO.General.PathPrefix() + "images/everror.png\" width=\"16\" height=\"16\" style=\"float: left;\"/>&nbsp;' + (account[1] == '2' ? 'No mailing server selected.' : 'Scanserver down.') + '</span>');\r\n                            }\r\n                            else {\r\n                                $(this).find('td:nth-child(4)').html(mailstate(account[4]));\r\n                                $(this).find('td:nth-child(5)').html(mailstate(account[5]));\r\n                                $(this).find('td:nth-child(6)').text(account[6]);\r\n                            }\r\n                        });\r\n                    });\r\n                    if (busy) setTimeout(testemailaccounts, 10000);\r\n                }, 'text');\r\n            })();\r\n        });\r\n    </script>\r\n    <script type=\"text/plain\">");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 28512, 25, false });
            // The path prefixes from here on are written into that second inert block.
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 28537, 2429, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 30966, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 30991, 313, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 31304, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 31329, 787, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 32116, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 32141, 737, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 32878, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 32903, 715, true });
            @__w.Write("");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 33618, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] { @__w });
            @__PageInspector_BeginRenderTracing(new object[] { @__w, page, 33643, 338, true });
            // Closes the second text/plain block. This is the last write of the head content, so
            // its end tracing call also closes the method's final span.
            @__w.Write("\r\n    </script>\r\n");
            @__PageInspector_EndRenderTracing(new object[] { @__w });
        }

        /// <summary>
        /// Looks the helper type up by its assembly-qualified name with throwOnError false, so a
        /// missing assembly gives null instead of an exception. Type.GetMethod(string) finds only
        /// public methods and returns null when none has that name. Either way the caller gets
        /// null, and the tracing wrappers then skip the call.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            var helperType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", throwOnError: false);
            if (helperType != null) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }

        /// <summary>
        /// Invoke with a null target calls the helper as a static method, and the array's elements
        /// become its arguments in order: the writer, the page path, the two numbers and the flag.
        /// A null method makes every begin call a no-op, so rendering never depends on the helper
        /// being present.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(Object[] parameters) {
            if (@__PageInspector_BeginRenderTracingMethod != null) {
                @__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Receives only the writer, closing the span that the matching begin call opened. Like the
        /// begin wrapper, it does nothing while the method is null.
        /// </summary>
        private void @__PageInspector_EndRenderTracing(Object[] parameters) {
            if (@__PageInspector_EndRenderTracingMethod != null) {
                @__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Does for the second content control what the first builder does, attaching
        /// __RenderContent2 as the method that produces that control's output.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
    }
}
