/*
 * Renders the News section of a configuration page in two parts: a head block of jQuery handlers
 * and a main block whose #tblnews table shows one row per entry in dtNews. Each row has its type,
 * id, description, order arrows, enabled checkbox, and edit, translation and delete links.
 * FrameworkInitialize places the page on Config.master and binds the HeadContent and MainContent
 * templates to __RenderContent1 and __RenderContent2, which write markup straight to the
 * HtmlTextWriter. Every write sits inside a Begin/End pair of optional Page Inspector tracing
 * calls, resolved once by reflection into static fields. The client script reads the newsid and
 * description cells the server writes and posts changes to MainPageActions.aspx, so both halves
 * must agree on class names, axis attributes and type codes.
 */
namespace ASP {
    using System;
    
    
    /// <summary>
    /// Handles requests for ~/configuration/MainPage/Default.aspx; deriving from
    /// configuration_MainPage_Default gives the render methods access to dtNews, and
    /// IRequiresSessionState makes ASP.NET load read/write session state before the request is
    /// processed.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_mainpage_default_aspx : global::configuration_MainPage_Default, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor run, after __fileDependencies is filled, so the dependency
        /// list is built once per type and not once per request.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Handed to SetStringResourcePointer, with offset 0, on each FrameworkInitialize call.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Wrapped list of the five files this page depends on; shared by all instances and
        /// attached to each one in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// Resolved once, when the type is first initialized; null when the tracing helper type or
        /// method cannot be found, and then every BeginRenderTracing call returns at once.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Resolved separately from the Begin method, so each of the two can be null on its own and
        /// each wrapper checks only its own field.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Sets this instance's app-relative path, fills the shared dependency list on the first
        /// construction only, and sets the script timeout on the current Server object for every
        /// instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_mainpage_default_aspx() {
            string[] dependencies;
            // Set per instance, before the one-time block, because each page object needs its own
            // path.
            this.AppRelativeVirtualPath = "~/configuration/MainPage/Default.aspx";
            // Only the first construction finds the flag false; later instances skip the block and
            // reuse the static list.
            if ((global::ASP.configuration_mainpage_default_aspx.__initialized == false)) {
                // The five entries are the page, its master Config.master, main.master with its
                // code file, and this page's code file; listing them lets ASP.NET notice a change
                // to any of these files.
                dependencies = new string[5];
                dependencies[0] = "~/configuration/MainPage/Default.aspx";
                dependencies[1] = "~/configuration/Config.master";
                dependencies[2] = "~/main.master";
                dependencies[3] = "~/main.master.cs";
                dependencies[4] = "~/configuration/MainPage/Default.aspx.cs";
                // Stored in the wrapped form that AddWrappedFileDependencies takes in
                // FrameworkInitialize; the flag is set only after this, so the field is filled
                // before the flag reports it.
                global::ASP.configuration_mainpage_default_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_mainpage_default_aspx.__initialized = true;
            }
            // Placed outside the one-time block, so it is applied on every construction.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Builds the HeadContent template; it adds no child controls and only sets a render
        /// delegate, so the placeholder's whole output comes from __RenderContent1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent1(System.Web.UI.Control __ctrl) {
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent1));
        }
        
        /// <summary>
        /// Writes one script block holding a single jQuery ready callback. That callback registers
        /// delegated handlers on document, so they also fire for rows added to #tblnews after the
        /// page loads. Each literal chunk and each PathPrefix() call is wrapped in its own
        /// BeginRenderTracing/EndRenderTracing pair. Those pairs must stay balanced and in this
        /// order when text is added or moved.
        /// </summary>
        private void __RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Each Begin argument array holds the writer, the page's virtual path, two integers
            // and a flag; the array is passed unchanged to the reflected helper, so its shape must
            // match that helper's parameters.
            object[] __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    455,
                    860,
                    true};
            // When the tracing method is missing this call does nothing, and the writes still run
            // in the same order.
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            // Type change handler: posts the new type with the row's newsid and description to
            // actions?action=SELECTtblnews, then swaps the row's first image. It uses the same
            // code-to-icon map as the server loop in __RenderContent2: type 4 gives
            // evinformation.png, and type 2 falls through to error2.gif. The src string is left
            // open here, and the next writes append the prefix and images/.
            __w.Write("\r\n    <script type=\"text/javascript\">\r\n    $(function () {\r\n        $(document).on('change', '.newstypechange', function () {\r\n            var row = $(this).closest('tr'), type = $(this).val();\r\n            $.post(actions + '?action=SELECTtblnews', { type: type, newsid: row.find('td[axis=newsid]').text(), description: row.find('td[axis=description]').text() });\r\n            var icon = type == 1 ? 'bugsmall.gif' : type == 4 ? 'evinformation.png' : type == 5 ? 'blank.png' : 'error2.gif';\r\n            row.find('img:first').attr('src', '");
            object[] __pageInspectorParameters1 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters1);
            object[] __pageInspectorParameters2 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    1315,
                    25,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters2);
            // The prefix is joined directly to the literal that follows, images/ plus the icon
            // name, with no separator added here.
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorParameters3 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters3);
            object[] __pageInspectorParameters4 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    1340,
                    192,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters4);
            // Edit handler: builds the editnews URL from the prefix and the link's rel attribute,
            // which the server fills with the row's encoded newsid, and opens it in StandardDialog
            // titled Edit news.
            __w.Write("images/\' + icon);\r\n        });\r\n\r\n        $(document).on(\'click\', \'.editnews\'" +
                    ", function (e) {\r\n            e.preventDefault();\r\n            var element = $" +
                    "(this);\r\n            StandardDialog(\'");
            object[] __pageInspectorParameters5 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters5);
            object[] __pageInspectorParameters6 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    1532,
                    25,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters6);
            // Same prefix as in the other URLs; the literal that follows continues the
            // StandardDialog URL string.
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorParameters7 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters7);
            object[] __pageInspectorParameters8 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    1557,
                    656,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters8);
            // The enable checkbox posts newsenabling as 1 or 0 from this.checked to
            // action=CHKtblnews. The sort handler moves the row before its previous sibling or
            // after its next one, but only when that sibling is visible; at either end nothing
            // moves, yet the order is still posted. With rows 3,1,2, up on row 1 sends "1,3,2".
            // actions is declared with var later in this callback; hoisting makes it known to
            // every handler, and it is assigned before any event can fire.
            __w.Write("configuration/MainPage/MainPageActions.aspx?action=editnews&id=' + element.attr('rel'), 'Edit news');\r\n        });\r\n\r\n        $(document).on('change', 'input[name=newsenabling]', function () {\r\n            $.post(actions + '?action=CHKtblnews', { newsid: $(this).closest('tr').find('td[axis=newsid]').text(), newsenabling: this.checked ? 1 : 0 });\r\n        });\r\n\r\n        $(document).on('click', '#tblnews a.up, #tblnews a.down', function (e) {\r\n            e.preventDefault();\r\n            var row = $(this).closest('tr');\r\n            if ($(this).hasClass('up')) row.prev(':visible').before(row); else row.next(':visible').after(row);\r\n            var ids = $('#tblnews tbody tr:visible td[axis=newsid]').map(function () { return $(this).text(); }).get().join(',');\r\n            $.post(actions + '?action=newssort', { ids: ids });\r\n        });\r\n\r\n        var actions = '");
            object[] __pageInspectorParameters9 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters9);
            object[] __pageInspectorParameters10 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    2213,
                    25,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters10);
            // The actions base URL is built from this prefix; every $.post in the head script
            // except delete starts from it.
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorParameters11 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters11);
            object[] __pageInspectorParameters12 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    2238,
                    2233,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters12);
            // Clicking a description cell prompts for a new value; Cancel (null) or the same text
            // ends without a request. Otherwise newsid, value and originalvalue go to
            // action=tblnews. The reply is parsed as JSON, Emsg is alerted when Error is set, and
            // AddedRows[0][0] is always written back into the cell, so the reply needs that
            // element even on error. Delete asks for confirmation, posts newsid and description to
            // the link's own href, and removes the row only in the success callback.
            __w.Write("configuration/MainPage/MainPageActions.aspx';\r\n\r\n        $(document).on('click', '#tblnews td[axis=description]', function () {\r\n            var cell = $(this), row = cell.closest('tr'), original = cell.text();\r\n            var value = prompt('Description', original);\r\n            if (value === null || value === original) return;\r\n            $.post(actions + '?action=tblnews', { newsid: row.find('td[axis=newsid]').text(), value: value, originalvalue: original }, function (answer) {\r\n                var result = JSON.parse(answer);\r\n                if (result.Error) alert(result.Emsg);\r\n                cell.text(result.AddedRows[0][0]);\r\n            });\r\n        });\r\n\r\n        $(document).on('click', '#tblnews a.table-action-deletelink', function (e) {\r\n            e.preventDefault();\r\n            var row = $(this).closest('tr');\r\n            if (!confirm('Delete this news?')) return;\r\n            $.post(this.href, { newsid: row.find('td[axis=newsid]').text(), description: row.find('td[axis=description]').text() }, function () { row.remove(); });\r\n        });\r\n\r\n        $(document).on('click', 'a.AddForm', function (e) {\r\n            e.preventDefault();\r\n            StandardDialog(this.href, this.title);\r\n        });\r\n\r\n        $(document).on('click', '#tblnews a.altertextlanguages', function (e) {\r\n            e.preventDefault();\r\n            StandardDialog('");
            object[] __pageInspectorParameters13 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters13);
            object[] __pageInspectorParameters14 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    4471,
                    25,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters14);
            // Prefix for the translation dialog URL, which goes to HdConfigActions.aspx instead of
            // the page's own actions URL.
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorParameters15 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters15);
            object[] __pageInspectorParameters16 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    4496,
                    566,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters16);
            // Translation handler: type and id come from the link's data-type and data-id, which
            // the server writes as "news" and the row's newsid. The script block and the ready
            // callback close here.
            __w.Write("configuration/HdConfigActions.aspx?action=altertextlanguages&type=' + $(this).data('type') + '&id=' + $(this).data('id'), 'Translations');\r\n        });\r\n    });\r\n    </script>\r\n");
            object[] __pageInspectorParameters17 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters17);
        }
        
        /// <summary>
        /// Looks up a public method by name on the Page Inspector TraceHelpers type and returns
        /// null when the type cannot be loaded.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // throwOnError is false, so a missing assembly yields null instead of an exception;
            // ignoreCase is false, so the type name must match exactly.
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microso" +
                    "ft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, P" +
                    "ublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                // GetMethod returns null when no public method has this name, and the wrappers
                // treat that the same as a missing type.
                return helperType.GetMethod(helperName);
            }
            // A null here disables that half of the tracing for the life of the type, because the
            // static fields are never set again.
            return null;
        }
        
        /// <summary>
        /// Forwards the argument array to the resolved method by reflection, or does nothing when
        /// the lookup gave null.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.configuration_mainpage_default_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                // The target is null because the helper method is called as static; the array's
                // elements become its arguments in order.
                global::ASP.configuration_mainpage_default_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Takes only the writer, so each End is matched to a Begin purely by call order.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.configuration_mainpage_default_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.configuration_mainpage_default_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent2(System.Web.UI.Control __ctrl) {
            // Same pattern as the head template: all MainContent output comes from
            // __RenderContent2.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent2));
        }
        
        /// <summary>
        /// Writes the News heading, the Add news button, a help icon and the #tblnews table: one
        /// row per DataRow in dtNews, then a hidden template row. dtNews and its Rows must be
        /// non-null by render time, or the foreach throws NullReferenceException. With no rows the
        /// header and the template row are still written.
        /// </summary>
        private void __RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            object[] __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    5155,
                    57,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            // The Add news anchor's href starts here and is completed by the prefix and the action
            // path that follow.
            __w.Write("\r\n    <div class=\"configbartop\">News</div>\r\n    <a href=\"");
            object[] __pageInspectorParameters1 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters1);
            object[] __pageInspectorParameters2 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    5212,
                    25,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters2);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorParameters3 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters3);
            object[] __pageInspectorParameters4 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    5237,
                    121,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters4);
            // Class AddForm and title "Add news" are what the head script's AddForm handler uses
            // to open this href in StandardDialog.
            __w.Write("configuration/MainPage/MainPageActions.aspx?action=addnews\" rel=\"tblnews\" clas" +
                    "s=\"btn AddForm\" title=\"Add news\"><img src=\"");
            object[] __pageInspectorParameters5 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters5);
            object[] __pageInspectorParameters6 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    5358,
                    25,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters6);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorParameters7 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters7);
            object[] __pageInspectorParameters8 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    5383,
                    165,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters8);
            // Plus icon and link text; the help image that follows gets its own prefixed src.
            __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px;\"/>&nbsp" +
                    ";Add news</a>\r\n    <img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"curs" +
                    "or: help;\" src=\"");
            object[] __pageInspectorParameters9 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters9);
            object[] __pageInspectorParameters10 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    5548,
                    25,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters10);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorParameters11 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters11);
            object[] __pageInspectorParameters12 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    5573,
                    754,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters12);
            // Nine header cells; every data row and the template row also write nine cells, while
            // the client script finds cells by axis attribute, not by position.
            __w.Write("images/info.png\" title=\"The news shown on the start page: its type, its short description (click to edit) and whether it is shown.\" />\r\n    <table id=\"tblnews\" class=\"configtable\" width=\"100%\">\r\n        <thead>\r\n            <tr>\r\n                <th></th><th>Type</th><th class=\"dummy\">ID</th><th>Description</th><th>Order</th><th>Enabled</th><th></th><th></th><th></th>\r\n            </tr>\r\n        </thead>\r\n        <tbody>\r\n            ");
            object[] __pageInspectorParameters13 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters13);
            object[] __pageInspectorParameters14 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    6327,
                    579,
                    false};
            // This Begin is closed by the End at the top of the first loop pass or, when dtNews
            // has no rows, by the End right after the loop.
            __PageInspector_BeginRenderTracing(__pageInspectorParameters14);
            
            // Each pass writes one complete tr. Field values go through HtmlEncode, while the type
            // code only chooses the icon name and the selected option and is never written itself.
            foreach (System.Data.DataRow dr in dtNews.Rows) {
                // Codes 1, 4 and 5 get their own images; any other value, including 2 and a DBNull
                // that ToString turns into "", keeps error2.gif. The head script's change handler
                // repeats this map, so a new code must be added in both places.
                string icon = "error2.gif";
                switch (dr["type"].ToString()) {
                    case "1":
                        icon = "bugsmall.gif";
                        break;
                    case "4":
                        icon = "evinformation.png";
                        break;
                    case "5":
                        icon = "blank.png";
                        break;
                }

            // On the first pass this closes the Begin opened before the loop; on later passes it
            // closes the one left open at the end of the previous pass.
            object[] __pageInspectorParameters15 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters15);
            object[] __pageInspectorParameters16 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    6906,
                    65,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters16);
            // Starts the row and the src of its first image, which is the only img the type change
            // handler replaces.
            __w.Write("\r\n                <tr>\r\n                    <td><img alt=\"\" src=\"");
            object[] __pageInspectorParameters17 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters17);
            object[] __pageInspectorParameters18 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    6971,
                    25,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters18);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorParameters19 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters19);
            object[] __pageInspectorParameters20 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    6996,
                    7,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters20);
            __w.Write("images/");
            object[] __pageInspectorParameters21 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters21);
            object[] __pageInspectorParameters22 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7003,
                    11,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters22);
            // icon can only be one of the fixed names above, yet it is encoded like every other
            // value written into the row.
            __w.Write(System.Web.HttpUtility.HtmlEncode(icon));
            object[] __pageInspectorParameters23 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters23);
            object[] __pageInspectorParameters24 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7014,
                    175,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters24);
            // The select offers codes 1, 2, 4 and 5; a row with any other type has no selected
            // option, so the browser shows the first one, Error, while the icon is error2.gif.
            __w.Write("\" width=\"16\" height=\"16\"/></td>\r\n                    <td>\r\n                      " +
                    "  <select class=\"newstypechange\" title=\"type\">\r\n                            " +
                    "<option value=\"1\" ");
            object[] __pageInspectorParameters25 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters25);
            object[] __pageInspectorParameters26 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7189,
                    40,
                    false};
            // The pairs stay balanced in both branches. When the test holds, this Begin is closed
            // inside the block, a second pair wraps selected="selected", and the Begin opened
            // before the brace is closed by the End after it. When the test fails, this Begin is
            // closed directly by that End.
            __PageInspector_BeginRenderTracing(__pageInspectorParameters26);
            
                                // The type is compared as text: an int 1 or a string "1" matches,
                                // but "01" or " 1" does not.
                                if (dr["type"].ToString() == "1")
                                {

            object[] __pageInspectorParameters27 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters27);
            object[] __pageInspectorParameters28 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7229,
                    19,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters28);
            __w.Write("selected=\"selected\"");
            object[] __pageInspectorParameters29 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters29);
            object[] __pageInspectorParameters30 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7248,
                    7,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters30);
            
                                }

            object[] __pageInspectorParameters31 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters31);
            object[] __pageInspectorParameters32 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7255,
                    63,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters32);
            // Ends the Error option and opens the Warning option, code 2.
            __w.Write(">Error</option>\r\n                            <option value=\"2\" ");
            object[] __pageInspectorParameters33 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters33);
            object[] __pageInspectorParameters34 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7318,
                    40,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters34);
            
                                // Code 2 has its own option here but no image of its own in the
                                // icon map above.
                                if (dr["type"].ToString() == "2")
                                {

            object[] __pageInspectorParameters35 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters35);
            object[] __pageInspectorParameters36 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7358,
                    19,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters36);
            __w.Write("selected=\"selected\"");
            object[] __pageInspectorParameters37 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters37);
            object[] __pageInspectorParameters38 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7377,
                    7,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters38);
            
                                }

            object[] __pageInspectorParameters39 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters39);
            object[] __pageInspectorParameters40 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7384,
                    65,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters40);
            // Ends the Warning option and opens the Information option, code 4.
            __w.Write(">Warning</option>\r\n                            <option value=\"4\" ");
            object[] __pageInspectorParameters41 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters41);
            object[] __pageInspectorParameters42 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7449,
                    40,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters42);
            
                                // Matches the code that gives evinformation.png in both icon maps.
                                if (dr["type"].ToString() == "4")
                                {

            object[] __pageInspectorParameters43 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters43);
            object[] __pageInspectorParameters44 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7489,
                    19,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters44);
            __w.Write("selected=\"selected\"");
            object[] __pageInspectorParameters45 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters45);
            object[] __pageInspectorParameters46 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7508,
                    7,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters46);
            
                                }

            object[] __pageInspectorParameters47 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters47);
            object[] __pageInspectorParameters48 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7515,
                    69,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters48);
            // Ends the Information option and opens the Other option, code 5.
            __w.Write(">Information</option>\r\n                            <option value=\"5\" ");
            object[] __pageInspectorParameters49 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters49);
            object[] __pageInspectorParameters50 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7584,
                    40,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters50);
            
                                // Code 5 is the one that uses blank.png in both icon maps.
                                if (dr["type"].ToString() == "5")
                                {

            object[] __pageInspectorParameters51 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters51);
            object[] __pageInspectorParameters52 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7624,
                    19,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters52);
            __w.Write("selected=\"selected\"");
            object[] __pageInspectorParameters53 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters53);
            object[] __pageInspectorParameters54 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7643,
                    7,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters54);
            
                                }

            object[] __pageInspectorParameters55 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters55);
            object[] __pageInspectorParameters56 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7650,
                    136,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters56);
            // This cell has axis="newsid"; every client post reads the row's id from its text.
            __w.Write(">Other</option>\r\n                        </select>\r\n                    </t" +
                    "d>\r\n                    <td class=\"dummy lock\" axis=\"newsid\">");
            // The first array variable is reused for every later Begin and End, since each array
            // is only passed once and then dropped.
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7786,
                    18,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            // Encodes the value's string form; jQuery's .text() reads the decoded text back, so
            // the id the script posts equals the stored one.
            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["newsid"]));
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7804,
                    50,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            // The description cell's axis attribute is what the edit-on-click and delete handlers
            // select on.
            __w.Write("</td>\r\n                    <td axis=\"description\">");
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7854,
                    24,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            // The cell holds the encoded description; the prompt handler compares the decoded cell
            // text with the user's input, so an unchanged value is detected exactly.
            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["description"]));
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    7878,
                    126,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            // Order column: the down arrow comes first, then the up arrow; their classes down and
            // up are the ones the sort handler tests.
            __w.Write("</td>\r\n                    <td class=\"lock\">\r\n                        <a href=\"#\"" +
                    " class=\"down\" style=\"float: left;\"><img src=\"");
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    8004,
                    26,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            __w.Write(GARTATRO.General.PathPrefix());
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    8030,
                    140,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            // The up link carries class up, which makes the sort handler move the row before its
            // previous visible sibling.
            __w.Write("img/ContextMenu/arrow_down.png\" width=\"16\" height=\"16\"/></a>\r\n              " +
                    "          <a href=\"#\" class=\"up\" style=\"float: left;\"><img src=\"");
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    8170,
                    26,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            __w.Write(GARTATRO.General.PathPrefix());
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    8196,
                    175,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            // The checkbox name newsenabling is the selector the head script's change handler
            // uses.
            __w.Write("img/ContextMenu/arrow_up.png\" width=\"16\" height=\"16\"/></a>\r\n               " +
                    "     </td>\r\n                    <td><input type=\"checkbox\" name=\"newsenabli" +
                    "ng\" title=\"newsenabling\" ");
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    8371,
                    47,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            
                        // bool.Parse accepts "True" or "False" in any case, with surrounding
                        // whitespace. A value whose text is "1", "0" or "" (DBNull) throws
                        // FormatException and stops the page render.
                        if (bool.Parse(dr["enabled"].ToString()))
                        {

            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    8418,
                    17,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            // Written only for enabled rows; without it the checkbox renders unchecked.
            __w.Write("checked=\"checked\"");
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    8435,
                    5,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            
                        }

            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    8440,
                    80,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            // rel on the edit link gets the encoded newsid, which the edit handler appends as id
            // to the editnews URL.
            __w.Write("/></td>\r\n                    <td class=\"lock\"><a href=\"#\" class=\"editnews" +
                    "\" rel=\"");
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    8520,
                    19,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            // The same newsid appears three times per row: in the id cell, in rel and in data-id.
            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["newsid"]));
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    8539,
                    19,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            __w.Write("\"><img alt=\"\" src=\"");
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    8558,
                    25,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            __w.Write(GARTATRO.General.PathPrefix());
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    8583,
                    154,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            // data-type is always "news" on this page; the translation handler sends it as the
            // type parameter.
            __w.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\r\n                    <td" +
                    " class=\"lock\"><a href=\"#\" class=\"altertextlanguages\" data-type=\"news\" data-i" +
                    "d=\"");
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    8737,
                    19,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            // data-id gets the encoded newsid; jQuery's .data() may turn a numeric text into a
            // number before it is joined into the URL, but the URL text stays the same.
            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["newsid"]));
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    8756,
                    23,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            __w.Write("\"><img alt=\"lang\" src=\"");
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    8779,
                    25,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            __w.Write(GARTATRO.General.PathPrefix());
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    8804,
                    131,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            // Delete link: the handler posts to this.href, so the URL written here decides where
            // the delete request goes.
            __w.Write("images/translate.png\" width=\"16\" height=\"16\"/></a></td>\r\n                   " +
                    " <td class=\"lock\" style=\"text-align: center;\"><a href=\"");
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    8935,
                    25,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            __w.Write(GARTATRO.General.PathPrefix());
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    8960,
                    129,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            // Class table-action-deletelink is the selector of the delete handler; rel names the
            // action.
            __w.Write("configuration/MainPage/MainPageActions.aspx?action=deletenews\" rel=\"deletenew" +
                    "s\" class=\"table-action-deletelink\"><img alt=\"\" src=\"");
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    9089,
                    25,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            __w.Write(GARTATRO.General.PathPrefix());
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    9114,
                    93,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            // Ends the row; the Begin that follows is left open across the end of the pass.
            __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr" +
                    ">  \r\n            ");
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    9207,
                    7,
                    false};
            // Closed by the End at the top of the next pass or, after the last row, by the End
            // right below the loop.
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            }
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    9214,
                    439,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            // Hidden template row: eight empty cells and a delete link, nine cells like the
            // header. display:none keeps it out of the script's :visible queries, so it is never
            // moved or listed in the posted order.
            __w.Write("\r\n            <tr class=\"template\" style=\"display: none;\">\r\n                <td></td><td></td><td class=\"dummy lock\"></td><td></td><td class=\"lock\"></td><td></td><td class=\"lock\"></td><td class=\"lock\"></td>\r\n                <td class=\"lock\" style=\"text-align: center;\"><a href=\"");
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    9653,
                    25,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            __w.Write(GARTATRO.General.PathPrefix());
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    9678,
                    129,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            // Same deletenews URL as in the data rows, so a row built from the template deletes
            // through the same handler.
            __w.Write("configuration/MainPage/MainPageActions.aspx?action=deletenews\" rel=\"deletenew" +
                    "s\" class=\"table-action-deletelink\"><img alt=\"\" src=\"");
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    9807,
                    25,
                    false};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            __w.Write(GARTATRO.General.PathPrefix());
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
            __pageInspectorParameters0 = new object[] {
                    __w,
                    @"/configuration/MainPage/Default.aspx",
                    9832,
                    133,
                    true};
            __PageInspector_BeginRenderTracing(__pageInspectorParameters0);
            // Closes the template row, tbody and table, then adds a clearing break.
            __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n            </tr>" +
                    "\r\n        </tbody>\r\n    </table>\r\n    <br class=\"clear\" />\r\n");
            __pageInspectorParameters0 = new object[] {
                    __w};
            __PageInspector_EndRenderTracing(__pageInspectorParameters0);
        }
        
        /// <summary>
        /// Sets page options, culture and both content templates on the page itself; called once
        /// per instance from FrameworkInitialize, before rendering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(configuration_mainpage_default_aspx __ctrl) {
            // Empty title; the master page decides what the browser shows.
            __ctrl.Title = "";
            // The master must expose placeholders named HeadContent and MainContent, or the
            // content templates registered below cannot be placed.
            __ctrl.MasterPageFile = "~/configuration/Config.master";
            // Response text is encoded as UTF-8, so descriptions in any language render as
            // written.
            __ctrl.ResponseEncoding = "utf-8";
            // No view state: the table is rebuilt from dtNews on every request, and edits go out
            // as separate $.post calls, not as postbacks.
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // Culture is set before the templates are attached, so any culture-dependent
            // formatting during render uses it.
            this.InitializeCulture();
            // The key names the master placeholder; the builder runs when the master instantiates
            // its templates, later in the page life cycle.
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(this.__BuildControlContent1));
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(this.__BuildControlContent2));
            // The page itself receives the parsed literals through its IParserAccessor interface.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // Only whitespace lies outside the content regions, which is all a page with a master
            // may hold there.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        /// <summary>
        /// Runs as the page object is set up. The base setup runs first, then the string resource
        /// pointer, the control tree and last the shared file dependencies. The master and
        /// templates set in the tree are resolved later in the life cycle.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Uses the shared static field, so every instance points at the same resource.
            this.SetStringResourcePointer(global::ASP.configuration_mainpage_default_aspx.__stringResource, 0);
            // Passes the page as the root control, so the options and templates are set on this
            // instance.
            this.__BuildControlTree(this);
            // Attaches the list the first constructor built; every later instance reuses it
            // unchanged.
            this.AddWrappedFileDependencies(global::ASP.configuration_mainpage_default_aspx.__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed value that ignores instance state, so every instance of this page type
            // reports the same code.
            return 635902562;
        }
        
        /// <summary>
        /// Delegates the whole request to the Page pipeline; the override adds no behaviour of its
        /// own.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // The base call runs the full life cycle, including FrameworkInitialize and both
            // render methods.
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
