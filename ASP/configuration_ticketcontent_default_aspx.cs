/*
 * Builds the page for "~/configuration/TicketContent/Default.aspx". It derives from
 * configuration_TicketContent_Default and serves requests as an HTTP handler that requires session
 * state. The constructor sets the page's virtual path, caches its file dependencies once per
 * application domain in static fields, and raises the script timeout on every instance.
 * __BuildControlContent1 makes __RenderContent1 the render method of a content control. That
 * method writes the head markup, the stylesheet and script links, and inline jQuery handlers that
 * post edits to the URL held in the #ticketcontent element's data-actions attribute. Every write
 * is bracketed by Page Inspector tracing calls, which do nothing when the tracing helper type
 * cannot be loaded.
 */
namespace ASP {
    
    /// <summary>
    /// configuration_ticketcontent_default_aspx 的封裝類別
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class configuration_ticketcontent_default_aspx: global::configuration_TicketContent_Default, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true once a constructor has built and stored the dependency list, so later
        /// instances skip that work. Being static, it is shared by every instance in the
        /// application domain.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the object returned by GetWrappedFileDependencies for the five paths listed in the
        /// constructor. It is written once while __initialized is false and then shared by all
        /// instances.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Runs for every instance of the page. Only the first run in an application domain builds
        /// the dependency list. The path and the script timeout are set on every run.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_ticketcontent_default_aspx() {
            string[] dependencies;
            // This assignment sits outside the one-time block, so each instance carries its own
            // app-relative path, not only the first one built.
            this.AppRelativeVirtualPath = "~/configuration/TicketContent/Default.aspx";
            // Only the first constructor run sees false here. Later runs reuse the object stored
            // in __fileDependencies instead of rebuilding it.
            if ((global::ASP.configuration_ticketcontent_default_aspx.@__initialized == false)) {
                // The array size must match the number of paths assigned below. Adding a
                // dependency means growing it, or the extra assignment throws
                // IndexOutOfRangeException.
                dependencies = new string[5];
                // The five entries are the page, both master pages it is nested in (Config.master
                // and main.master), and the code files of main.master and of the page.
                dependencies[0] = "~/configuration/TicketContent/Default.aspx";
                dependencies[1] = "~/configuration/Config.master";
                dependencies[2] = "~/main.master";
                dependencies[3] = "~/main.master.cs";
                dependencies[4] = "~/configuration/TicketContent/Default.aspx.cs";
                // GetWrappedFileDependencies, a TemplateControl method, turns the virtual paths
                // into the object kept in the static field. The flag is set only after the value
                // is stored.
                global::ASP.configuration_ticketcontent_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_ticketcontent_default_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30,000,000 is about 347 days (30,000,000 /
            // 86,400 ≈ 347.2). It is set on each instance, after the one-time block.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Receives the content control this page fills. Instead of adding child controls, it hands
        /// the control a delegate, so the control's children are rendered by calling
        /// __RenderContent1 with the writer.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__RenderContent1));
        }
        
        /// <summary>
        /// Writes the head content straight to __w in a fixed order, alternating literal markup
        /// with values computed at render time. Many URLs are split across writes: a literal ends
        /// with src=" or href=", the next write adds PathPrefix(), and the literal after that
        /// supplies the rest of the path and the closing quote. Reordering or dropping any write
        /// breaks the markup.
        /// </summary>
        private void __RenderContent1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            global::System.Object[] tracingParameters;
            // The five tracing values are the writer, the page path, a start, a length and a flag.
            // Spans are consecutive: 551 + 117 = 668, which is the start of the next span, and 668
            // + 25 = 693 after that. The flag is true for fixed text and false for computed values
            // such as PathPrefix().
            tracingParameters = new object[5];
            tracingParameters[0] = @__w;
            tracingParameters[1] = "/configuration/TicketContent/Default.aspx";
            tracingParameters[2] = 551;
            tracingParameters[3] = 117;
            tracingParameters[4] = true;
            // Every Begin call is matched by an End call after its write. Both go through the
            // helpers further down, which skip the call entirely when no tracing method was
            // loaded, so rendering is the same either way.
            this.__PageInspector_BeginRenderTracing(tracingParameters);
            // Writes the page title, then opens a stylesheet link whose href is left open. The
            // next two writes finish it with PathPrefix() followed by
            // "css/colorpicker/colorpicker.css".
            @__w.Write("\r\n    <title>Ticket Content | Configuration</title>\r\n    <link rel=\"stylesheet" +
                    "\" media=\"screen\" type=\"text/css\" href=\"");
            // The End call takes only the writer, in contrast to the five values passed to Begin.
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        668,
                        25,
                        false});
            // PathPrefix() is written without encoding between two literal pieces of one URL. If
            // it returned "/app/", for example, the href would read
            // "/app/css/colorpicker/colorpicker.css".
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        693,
                        54,
                        true});
            // Closes the stylesheet link and opens a script tag whose src is built the same way:
            // prefix first, then the path.
            @__w.Write("css/colorpicker/colorpicker.css\" />\r\n    <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        747,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        772,
                        28,
                        true});
            // Ends with "?", so the value written next becomes the script URL's query string.
            @__w.Write("js/jquery.MultiFile.js.aspx?");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        800,
                        29,
                        false});
            // The result of GetWebversion(false) is HTML-encoded before it is written after
            // "jquery.MultiFile.js.aspx?". The script URL therefore changes with whatever that
            // call returns, and characters such as & or a double quote are written as entities
            // rather than ending the src attribute.
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::GARTATRO.General.GetWebversion(false)));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        829,
                        76,
                        true});
            // Closes the MultiFile script tag and opens the ConfigTable.js script tag. Its src
            // again needs the prefix that is written next.
            @__w.Write("\" type=\"text/javascript\"></script>\r\n    <script type=\"text/javascript\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        905,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // This span starts at 930 and runs for 7341, ending at 8271, which is where the next
            // Begin call starts. It covers the whole long literal below.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        930,
                        7341,
                        true});
            // Finishes the ConfigTable.js tag and writes the colorpicker.js tag with PathPrefix()
            // concatenated inside the same literal. It then writes an inline script. checksum
            // joins the character codes of its input, divides by 15 and strips "." and ",". For
            // "ab", the codes 97 and 98 give "9798", 9798 / 15 = 653.2, and the result is "6532".
            // Results longer than 10 characters are cut to 10. An empty input yields NaN, so the
            // empty digit string is returned.
            @__w.Write("js/ConfigTable.js\" type=\"text/javascript\"></script>\r\n" +
                    "    <script type=\"text/javascript\" src=\"" + global::GARTATRO.General.PathPrefix() + "js/colorpicker/colorpicker.js\"></script>\r\n" +
                    "    <script type=\"text/javascript\">\r\n" +
                    "    function checksum(value) {\r\n" +
                    "        var digits = '';\r\n" +
                    "        for (var i = 0; i < value.length; i++) digits += value.charCodeAt(i);\r\n" +
                    "        var number = parseFloat(digits) / 15;\r\n" +
                    "        var sum = (isFinite(number) ? String(number).toUpperCase() : digits).replace(/[.,]/g, '');\r\n" +
                    "        return sum.length > 10 ? sum.substring(0, 10) : sum;\r\n" +
                    "    }\r\n" +
                    "    $(function () {\r\n" +
                    "        var actions = $('#ticketcontent').data('actions');\r\n" +
                    "        function answer(text) { var result = JSON.parse(text); if (result.Error) alert(result.Emsg); return result; }\r\n" +
                    "        function rename(table, idname, namefield, extra) {\r\n" +
                    "            $(document).on('click', table + ' td[axis=' + namefield + ']', function () {\r\n" +
                    "                var cell = $(this), row = cell.closest('tr'), original = cell.text();\r\n" +
                    "                var value = prompt('Name', original);\r\n" +
                    "                if (value === null || value === original) return;\r\n" +
                    "                var fields = { value: value, originalvalue: original };\r\n" +
                    "                fields[idname] = row.find('td[axis=' + idname + ']').text();\r\n" +
                    "                fields[namefield] = value;\r\n" +
                    "                if (extra) extra(row, fields);\r\n" +
                    "                $.post(actions + '?action=' + table.substring(1), fields, function (text) { cell.text(answer(text).AddedRows[0][0]); });\r\n" +
                    "            });\r\n" +
                    "        }\r\n" +
                    "        rename('#tblticketstates', 'ticketstateid', 'statename', function (row, fields) { fields.description = row.find('td[axis=description]').text(); });\r\n" +
                    "        rename('#tblpriorities', 'priority', 'name');\r\n" +
                    "        // a state's or a priority's colour (the input's data-type, statecolor or prioritycolor, and data-id) picked in the colour picker\r\n" +
                    "        $('input.colorSelect[data-type]').ColorPicker({ onSubmit: function (hsb, hex, rgb, el) {\r\n" +
                    "            $.post(actions + '?action=' + $(el).data('type'), { id: $(el).data('id'), color: '#' + hex }, function (text) { if (text == 'ok') $(el).css('background-color', '#' + hex); else alert(text); });\r\n" +
                    "        } });\r\n" +
                    "        // the Default radio posts as ConfigTable.js's checkboxes do: CHK<table id>, the row's id and its title field\r\n" +
                    "        $(document).on('change', '#tblticketstates .statedefault', function () {\r\n" +
                    "            $.post(actions + '?action=CHKtblticketstates', { ticketstateid: $(this).closest('tr').find('td[axis=ticketstateid]').text(), statedefault: 1 }, answer);\r\n" +
                    "        });\r\n" +
                    "        // the state shown to users instead posts as ConfigTable.js's selects do: SELECT<table id>, the row's id and its title field; a refusal (an error status) is shown\r\n" +
                    "        $(document).on('change', '#tblticketstates select[title]', function () {\r\n" +
                    "            $.post(actions + '?action=SELECTtblticketstates', { ticketstateid: $(this).closest('tr').find('td[axis=ticketstateid]').text(), differentstate: this.value }).fail(function (xhr) { popAlertError(xhr.responseText); });\r\n" +
                    "        });\r\n" +
                    "        // a state or priority moved up: its sortorder and the one above it swapped (statesortchange, prioritysortchange: id, oid, sort, sort2)\r\n" +
                    "        $(document).on('click', 'a.moveup', function (e) {\r\n" +
                    "            e.preventDefault();\r\n" +
                    "            var link = $(this), row = link.closest('tr'), above = row.prev('tr'), other = above.find('a.moveup');\r\n" +
                    "            if (!above.length) return;\r\n" +
                    "            $.post(actions + '?action=' + link.data('action'), { id: row.children('td.dummy').text(), oid: above.children('td.dummy').text(), sort: link.attr('data-sort'), sort2: other.attr('data-sort') }, function (text) {\r\n" +
                    "                if (answer(text).Error) return;\r\n" +
                    "                var sort = link.attr('data-sort'); link.attr('data-sort', other.attr('data-sort')); other.attr('data-sort', sort); row.insertBefore(above);\r\n" +
                    "            });\r\n" +
                    "        });\r\n" +
                    "        // the defaults of htblsetup: ticket type and priority (selectchange: type, val), source (setdefsource: sid)\r\n" +
                    "        $(document).on('change', 'select.defaultsetting', function () {\r\n" +
                    "            var setting = $(this).data('type');\r\n" +
                    "            $.post(actions + '?action=' + (setting == 'defaultsourceid' ? 'setdefsource' : 'selectchange'), { type: setting, val: this.value, sid: this.value }, answer);\r\n" +
                    "        });\r\n" +
                    "        $(document).on('click', 'a.delitem', function (e) {\r\n" +
                    "            e.preventDefault();\r\n" +
                    "            var row = $(this).closest('tr'), fields = {};\r\n" +
                    "            row.find('td[axis]').each(function () { fields[$(this).attr('axis')] = $(this).text(); });\r\n" +
                    "            if (!confirm('Delete ' + $(this).data('name') + '?')) return;\r\n" +
                    "            $.post(actions + '?action=' + $(this).data('action'), fields, function (text) { if (!answer(text).Error) row.remove(); });\r\n" +
                    "        });\r\n" +
                    "        $(document).on('click', 'a.additem', function (e) {\r\n" +
                    "            e.preventDefault();\r\n" +
                    "            var box = $(this).closest('.addbox'), fields = { __EVENTTARGET: '' };\r\n" +
                    "            box.find('input').each(function () { fields[this.name] = this.type == 'checkbox' ? (this.checked ? 'on' : '') : $(this).val(); });\r\n" +
                    "            fields.chksm = checksum(box.data('action') == 'addpriority' ? fields.priority : fields.statename + fields.description);\r\n" +
                    "            $.post(actions + '?action=' + box.data('action'), fields, function (text) { if (!answer(text).Error) location.reload(); });\r\n" +
                    "        });\r\n" +
                    "    });\r\n" +
                    "    </script>\r\n" +
                    "    <script type=\"text/plain\">\r\n" +
                    "");
            // Closes the 930 to 8271 span; the next Begin call starts exactly at 8271.
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        8271,
                        25,
                        false});
            // From here on, the prefix and literal writes all land inside the text/plain script
            // element opened at the end of the long literal above.
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // This span runs from 8296 for 5202 to 13498, the start of the next Begin call, which
            // keeps the spans contiguous.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        8296,
                        5202,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 7341, 5202 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        13498,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // This span runs from 13523 for 963 to 14486, where the next traced write begins.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        13523,
                        963,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 12543, 963 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        14486,
                        26,
                        false});
            // This prefix span has length 26 rather than 25, and the next span starts at 14486 +
            // 26 = 14512.
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        14512,
                        590,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 13506, 590 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        15102,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        15127,
                        267,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 14096, 267 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        15394,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        15419,
                        1534,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 14363, 1534 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        16953,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        16978,
                        311,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 15897, 311 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        17289,
                        32,
                        false});
            // Writes the translation of "Edit template" from Tr.Do using the HTMLAttribute
            // encoding, so the text is meant to sit inside an attribute value. Like the other
            // computed values, it is traced with the flag set to false.
            @__w.Write(global::GARTATRO.Tr.Do("Edit template", global::GARTATRO.Tr.TranslationEncoding.HTMLAttribute));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        17321,
                        459,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 16208, 459 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        17780,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // This span runs from 17805 for 1281 to 19086, where the next prefix write begins.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        17805,
                        1281,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 16667, 1281 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        19086,
                        26,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        19112,
                        195,
                        true});
            // Continues a script fragment that toggles a "Hide values" link. One branch swaps the
            // link to the collapse.gif image and shows the element two siblings after it; the else
            // branch opens an img tag whose src starts with the prefix written next.
            @__w.Write("images/collapse.gif\" alt=\"\" width=\"9\" height=\"9\"/>&nbsp; Hide values');\r\n" +
                    "                $(this).next().next().show();\r\n            }\r\n            else {\r\n" +
                    "                $(this).html('<img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        19307,
                        26,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        19333,
                        310,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 17948, 310 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        19643,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        19668,
                        675,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 18258, 675 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        20343,
                        27,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        20370,
                        193,
                        true});
            // Builds an image path from the fourth column of a returned row with "#" removed. A
            // colour of "#FF0000" gives "images/dynamic/FF0000.png" after the prefix written just
            // before. It then starts a right-floated removevalue link whose image src also needs
            // the prefix.
            @__w.Write("images/dynamic/' + data.AddedRows[i][3].replace(\'#\', \'\') + \'.png\"/>" +
                    "</div>\';\r\n                        div += \'<a href=\"#\" style=\"float: r" +
                    "ight; margin-right: 10px;\" class=\"removevalue\"><img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        20563,
                        26,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        20589,
                        1340,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 18933, 1340 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        21929,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        21954,
                        821,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 20273, 821 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        22775,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // This span runs from 22800 for 619 to 23419, the next start.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        22800,
                        619,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 21094, 619 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        23419,
                        26,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        23445,
                        426,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 21713, 426 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        23871,
                        26,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        23897,
                        300,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 22139, 300 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        24197,
                        26,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        24223,
                        422,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 22439, 422 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        24645,
                        26,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        24671,
                        1479,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 22861, 1479 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        26150,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        26175,
                        250,
                        true});
            // Completes a post URL begun by the prefix write above it, calling setcustomfieldcolor
            // with the rel attribute of #metrocolorselect as id and the clicked element's
            // data-color and data-color2. It then opens an img tag in customcol whose src takes
            // the next prefix write.
            @__w.Write("configuration/TicketContent/TicketContentActions.aspx?action=setcustomfieldcolor', " +
                    "{ id: $('#metrocolorselect').attr('rel'), color: $(this).attr('data-color'), " +
                    "color2: $(this).attr('data-color2') });\r\n                customcol.html('<img alt=\"\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        26425,
                        27,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        26452,
                        761,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 24340, 761 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        27213,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        27238,
                        518,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 25101, 518 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        27756,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        27781,
                        763,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 25619, 763 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        28544,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        28569,
                        1416,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 26382, 1416 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        29985,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        30010,
                        1425,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 27798, 1425 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        31435,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        31460,
                        1433,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 29223, 1433 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        32893,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // The longest span in this stretch runs from 32918 for 2443 to 35361, where the next
            // Begin call starts.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        32918,
                        2443,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 30656, 2443 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        35361,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        35386,
                        644,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 33099, 644 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        36030,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        36055,
                        1181,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 33743, 1181 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        37236,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        37261,
                        946,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 34924, 946 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        38207,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        38232,
                        1278,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 35870, 1278 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        39510,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        39535,
                        994,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 37148, 994 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        40529,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        40554,
                        983,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 38142, 983 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        41537,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        41562,
                        770,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 39125, 770 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        42332,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // This span runs from 42357 for 2023 to 44380, the start of the method's final prefix
            // write.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        42357,
                        2023,
                        true});
            // lost: the custom fields', types' and templates' script (chunk 39895, 2023 bytes)
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        44380,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // The last span starts at 44405 with length 278, after 44380 + 25.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/TicketContent/Default.aspx",
                        44405,
                        278,
                        true});
            // Closes the text/plain script element opened at the end of the long literal. This is
            // the last write, so the content control's output ends here.
            @__w.Write("\r\n    </script>\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        /// <summary>
        /// Looks up the tracing helper type by its assembly-qualified name with throwOnError false,
        /// so a missing assembly gives null instead of an exception. It then returns the public
        /// method named helperName, or null when there is no such type. GetMethod also returns null
        /// when no public method has that name.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            global::System.Type helperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the cached Begin method as a static method (null target), with the five array
        /// elements as its arguments. When the method is null the call does nothing, which is what
        /// lets rendering go on without the tracing assembly.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.configuration_ticketcontent_default_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.configuration_ticketcontent_default_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Same pattern as the Begin helper, but the array carries only the writer. Both rely on
        /// static method references shared by all instances.
        /// </summary>
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.configuration_ticketcontent_default_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.configuration_ticketcontent_default_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Follows the same pattern as __BuildControlContent1 for a second content control, giving
        /// it __RenderContent2 as its render method, so that control's children are rendered by
        /// that method instead of its own child controls.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__RenderContent2));
        }
    }
}
