/*
 * Renders an HTML fragment for editing per-language values of one configuration entry. The action
 * query value picks which of two multipart post forms is emitted, and the response may also
 * contain neither. Construction stores the page's file dependencies once, behind a static flag.
 * FrameworkInitialize builds both forms as child controls in a fixed order, and the page-level
 * render delegate writes a style block, a jQuery script and then at most one form, chosen by its
 * index in Controls. Both form renderers read the enabled languages from the language cache and
 * fill fields from the base page's cols captions and langdata values. Every written chunk is
 * wrapped in tracing calls that do nothing unless the TraceHelpers type can be loaded.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Data.Sql;
    using System.Linq;
    using System.Resources;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// configuration_hdconfigactions_aspx
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_hdconfigactions_aspx : global::hdconfig_HdConfigActions, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set to true by the first constructor to run, after it has stored the dependency list.
        /// Instances built later see true and skip that block, so the path array and the wrapping
        /// call happen once per application domain rather than once per request.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped form of the two dependency paths, as returned by
        /// GetWrappedFileDependencies in the constructor. FrameworkInitialize passes it to
        /// AddWrappedFileDependencies. The constructor always runs before FrameworkInitialize on
        /// the same instance, so the value is already set when it is read there.
        /// </summary>
        private static object @__fileDependencies;
        
        private static System.Func<System.Collections.Generic.KeyValuePair<int, GARTATRO.Models.LanguageModel>, bool> @__Lambda0;
        
        private static System.Func<System.Collections.Generic.KeyValuePair<int, GARTATRO.Models.LanguageModel>, bool> @__Lambda1;
        
        private static System.Func<System.Collections.Generic.KeyValuePair<int, GARTATRO.Models.LanguageModel>, bool> @__Lambda2;
        
        private static System.Func<System.Collections.Generic.KeyValuePair<int, GARTATRO.Models.LanguageModel>, bool> @__Lambda3;
        
        private static System.Func<System.Collections.Generic.KeyValuePair<int, GARTATRO.Models.LanguageModel>, bool> @__Lambda4;
        
        /// <summary>
        /// Runs once per request because each request gets a new page instance. It sets the virtual
        /// path, fills the shared dependency list on the first construction only, and raises the
        /// script timeout before any lifecycle stage runs.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_hdconfigactions_aspx() {
            string[] dependencies;
            // Ties this handler to its markup file's app-relative path. ASP.NET uses this path
            // when it resolves relative URLs and when it matches the instance to its dependency
            // entries.
            this.AppRelativeVirtualPath = "~/configuration/HdConfigActions.aspx";
            if ((global::ASP.configuration_hdconfigactions_aspx.@__initialized == false)) {
                                // Lists the markup file and its code file. Changing either one
                                // makes ASP.NET treat the page as out of date, so both must stay
                                // listed if the files are renamed or split.
                                dependencies = new string[2];
                dependencies[0] = "~/configuration/HdConfigActions.aspx";
                dependencies[1] = "~/configuration/HdConfigActions.aspx.cs";
                global::ASP.configuration_hdconfigactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_hdconfigactions_aspx.@__initialized = true;
            }
            // Server.ScriptTimeout is measured in seconds. It is assigned on every construction,
            // not only inside the one-time block, so each request's handler gets the same limit.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Creates the form that wraps the per-row language editor and stores it in the inherited
        /// alteritemlanguagesfrm field, so code on the base page can reach it. Its content is not
        /// built from child controls: the render delegate writes it all when the form renders.
        /// __BuildControlTree adds this form first, so it becomes Controls[0].
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlalteritemlanguagesfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.alteritemlanguagesfrm = @__ctrl;
            @__ctrl.ID = "alteritemlanguagesfrm";
            @__ctrl.Method = "post";
            // Multipart encoding makes the browser post each field as its own part. The text
            // inputs and textareas named lang{id}, lang{id}x and lang{id}xx arrive that way,
            // together with the hidden id and type fields written at the end of the form body.
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // Replaces the form's child rendering with __Renderalteritemlanguagesfrm. When the
            // form renders, that method writes the whole inner markup into the same writer that
            // HtmlForm uses for its own tag.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderalteritemlanguagesfrm));
            // Five slots are passed to the trace helper. Slot 1 is left null, and the numbers are
            // passed on unchanged. If the helper type did not load, __PageInspector_SetTraceData
            // ignores the array.
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 1350;
            parameters[3] = 115;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        /// <summary>
        /// Writes the body of the item-languages form: an optional language dropdown, then one
        /// table row per enabled language with a label, inputs for up to three columns, and finally
        /// the hidden id and type fields. Column captions come from cols and existing values from
        /// langdata, both read from the base page, and cols must have at least one entry because
        /// cols[0] is read unguarded. Each literal or expression is wrapped in its own
        /// BeginRenderTracing and EndRenderTracing pair, which costs only an array allocation and a
        /// null check when no helper is loaded.
        /// </summary>
        private void @__Renderalteritemlanguagesfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Counts the textarea columns written so far across rows. Row visibility depends on
            // it, so its value when a row starts reflects only the rows already written.
            int langcount;
            object[] parameters = new object[1];
            parameters[0] = __w;
            this.__PageInspector_EndRenderTracing(parameters);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        1465,
                        10,
                        true});
            __w.Write("\r\n        ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        1475,
                        164,
                        false});
            // The dropdown appears only when some column is edited in a textarea. The Count checks
            // run first, so cols[1] and cols[2] are never indexed past the end. For example, cols
            // = {"Name", "Text"} has Count 2 and cols[1] == "Text", so the select is written. With
            // cols = {"Name", "Value"} both tests fail, no dropdown appears and every row stays
            // visible, because langcount never grows.
            if (cols.Count > 1 && (cols[1] == "Text" || cols[1] == "First message") || cols.Count > 2 && (cols[2] == "Text" || cols[2] == "Second message")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            1639,
                            298,
                            true});
                // The select's id is "languages". The script written in __Render__control1 binds
                // to change on #languages and shows row trlang{value}, so the option values must
                // equal the row id suffixes.
                __w.Write("\r\n            <table>\r\n                <tr>\r\n                    <td><label for=\"languages\">Language:</label></td>\r\n                    <td>\r\n                        <select id=\"languages\" name=\"languages\">");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            1937,
                            170,
                            false});
                // The cache entry must hold a Dictionary<int, LanguageModel>, or the cast throws
                // InvalidCastException. Only entries with Enabled set are listed, in the
                // dictionary's enumeration order. The same filter is used for the table rows
                // below, so each option has a matching row.
                foreach (var l in ((Dictionary<int, GARTATRO.Models.LanguageModel>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Languages)).Where(x => x.Value.Enabled)) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                2107,
                                49,
                                true});
                    __w.Write("\r\n                                <option value=\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                2156,
                                15,
                                false});
                    // The option value is the numeric language key and the text is its Name. Both
                    // are HTML-encoded before writing, so a name containing quotes or angle
                    // brackets cannot break the attribute or element.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                2171,
                                2,
                                true});
                    __w.Write("\">");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                2173,
                                22,
                                false});
                    __w.Write(System.Web.HttpUtility.HtmlEncode(l.Value.Name));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                2195,
                                39,
                                true});
                    __w.Write("</option>\r\n                            ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                2234,
                                7,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            2241,
                            162,
                            true});
                // Closes the dropdown table. The empty cell with width 100% pushes the label and
                // select to the left edge of the popup.
                __w.Write("\r\n                        </select>\r\n                    </td>\r\n                    <td width=\"100%\"></td>\r\n                </tr>\r\n            </table> \r\n        ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            2403,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        2410,
                        136,
                        true});
            // Opens the editor table, whose header row is written cell by cell below. Its columns
            // must line up with the cells each body row writes under the same cols and type
            // conditions.
            __w.Write("\r\n        <table cellpadding=\"2\" cellspacing=\"2\" id=\"itemlanguagestbl\">\r\n            <thead>\r\n                <tr>\r\n                    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        2546,
                        75,
                        false});
            // An empty header cell is written for any type other than autoclosemessage, including
            // when type is absent. For autoclosemessage the header starts directly with the
            // caption cells.
            if (Request["type"] == null || Request["type"] != "autoclosemessage") {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            2621,
                            9,
                            true});
                __w.Write("<th></th>");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            2630,
                            56,
                            false});
            }
            // The caption "dummy" in cols[0] suppresses the first column completely. Both this
            // header cell and each row's label and input cells are skipped, so that column
            // produces no lang{id} field.
            if (cols[0] != "dummy") {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            2686,
                            4,
                            true});
                __w.Write("<th>");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            2690,
                            14,
                            false});
                // Captions are HTML-encoded before writing, so they show as text even if they
                // contain markup characters.
                __w.Write(System.Web.HttpUtility.HtmlEncode(cols[0]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            2704,
                            5,
                            true});
                __w.Write("</th>");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            2709,
                            52,
                            false});
            }
            // A second header cell is written only when cols has at least two entries. This
            // matches the row cell written under the same test further down.
            if (cols.Count > 1) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            2761,
                            4,
                            true});
                __w.Write("<th>");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            2765,
                            14,
                            false});
                __w.Write(System.Web.HttpUtility.HtmlEncode(cols[1]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            2779,
                            5,
                            true});
                __w.Write("</th>");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            2784,
                            53,
                            false});
            }
            // A third header cell is written only when cols has three or more entries. Captions
            // beyond index 2 are never written by this form.
            if (cols.Count > 2) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            2837,
                            4,
                            true});
                __w.Write("<th>");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            2841,
                            14,
                            false});
                __w.Write(System.Web.HttpUtility.HtmlEncode(cols[2]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            2855,
                            5,
                            true});
                __w.Write("</th>");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            2860,
                            6,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        2866,
                        84,
                        true});
            __w.Write("\r\n                </tr>\r\n            </thead>\r\n            <tbody>\r\n                ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        2950,
                        193,
                        false});
            // Resets the counter before the row loop. The loop uses the same enabled-language
            // filter as the dropdown, so row ids and option values come from the same key set.
            langcount = 0;
            foreach (var l in ((Dictionary<int, GARTATRO.Models.LanguageModel>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Languages)).Where(x => x.Value.Enabled)) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            3143,
                            36,
                            true});
                // Each row gets the id trlang{key}. The dropdown script shows the row whose id
                // matches the chosen key, which is how hidden rows are revealed.
                __w.Write("\r\n                    <tr id=\"trlang");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            3179,
                            15,
                            false});
                __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            3194,
                            2,
                            true});
                __w.Write("\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            3196,
                            21,
                            false});
                // Rows are hidden once more than one textarea column has been written. For cols =
                // {"Name", "Text"}: row one sees 0 and is shown, then the count becomes 1; row two
                // sees 1 and is shown, then 2; row three sees 2 and is hidden. With both "First
                // message" and "Second message", row one raises the count to 2, so every later row
                // starts hidden.
                if (langcount > 1) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                3217,
                                22,
                                true});
                    __w.Write("style=\"display: none;\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                3239,
                                6,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            3245,
                            27,
                            true});
                __w.Write(">\r\n                        ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            3272,
                            55,
                            false});
                // Writes the label and the single-line input for the first column unless its
                // caption is "dummy". The label's for attribute and the input id are both
                // lang{key}, which links them.
                if (cols[0] != "dummy") {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                3327,
                                50,
                                true});
                    __w.Write("\r\n                            <td><label for=\"lang");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                3377,
                                15,
                                false});
                    __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                3392,
                                2,
                                true});
                    __w.Write("\">");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                3394,
                                22,
                                false});
                    __w.Write(System.Web.HttpUtility.HtmlEncode(l.Value.Name));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                3416,
                                114,
                                true});
                    // The input name lang{key} carries no suffix. The posted field for the first
                    // column is therefore the bare language key, for example lang3 for key 3.
                    __w.Write("&nbsp;</label></td>\r\n                            <td>\r\n                                <input type=\"text\" id=\"lang");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                3530,
                                15,
                                false});
                    __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                3545,
                                12,
                                true});
                    __w.Write("\" name=\"lang");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                3557,
                                15,
                                false});
                    __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                3572,
                                9,
                                true});
                    __w.Write("\" value=\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                3581,
                                66,
                                false});
                    // Prefills from element 0 of the language's langdata entry, or writes an empty
                    // value when langdata has no entry for that key. An existing entry must have
                    // an element at index 0, or the indexer throws.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(langdata.ContainsKey(l.Key) ? langdata[l.Key][0] : ""));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                3647,
                                64,
                                true});
                    __w.Write("\"/>\r\n                            </td>\r\n                        ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                3711,
                                77,
                                false});
                }
                // Writes the second-column cell when cols has at least two captions. Its field
                // names end in a single x, which separates them from the first column.
                if (cols.Count > 1) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                3788,
                                68,
                                true});
                    __w.Write("\r\n                            <td>\r\n                                ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                3856,
                                142,
                                false});
                    // A textarea is used when the second caption is "Text" or "First message".
                    // Each such row raises langcount, which hides the following rows as described
                    // above the row tag.
                    if (cols[1] == "Text" || cols[1] == "First message") {
                        langcount++;
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/HdConfigActions.aspx",
                                    3998,
                                    111,
                                    true});
                        // The textarea id and name are lang{key}x, for example lang3x for key 3.
                        // It is filled from langdata element 1, so an existing entry must have at
                        // least two elements.
                        __w.Write("\r\n                                    <textarea rows=\"10\" cols=\"50\" style=\"resize: none;\" class=\"text\" id=\"lang");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/HdConfigActions.aspx",
                                    4109,
                                    16,
                                    false});
                        __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/HdConfigActions.aspx",
                                    4125,
                                    13,
                                    true});
                        __w.Write("x\" name=\"lang");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/HdConfigActions.aspx",
                                    4138,
                                    16,
                                    false});
                        __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/HdConfigActions.aspx",
                                    4154,
                                    3,
                                    true});
                        __w.Write("x\">");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/HdConfigActions.aspx",
                                    4157,
                                    65,
                                    false});
                        // Textarea content is HTML-encoded between the tags. Line breaks in the
                        // stored text are kept, and markup in it shows as literal text.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(langdata.ContainsKey(l.Key) ? langdata[l.Key][1] : ""));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/HdConfigActions.aspx",
                                    4222,
                                    49,
                                    true});
                        __w.Write("</textarea>\r\n                                    ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/HdConfigActions.aspx",
                                    4271,
                                    86,
                                    false});
                        // For autoclosemessage a line break follows the textarea. That type is
                        // also the one that gets no leading empty header cell.
                        if (Request["type"] == "autoclosemessage") {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/HdConfigActions.aspx",
                                        4357,
                                        272,
                                        true});
                            __w.Write("<br/>");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/HdConfigActions.aspx",
                                        4629,
                                        83,
                                        false});
                        }
                    }
                    else {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/HdConfigActions.aspx",
                                    4712,
                                    65,
                                    true});
                        // Any other second caption gets a single-line input with the same
                        // lang{key}x name. The posted field name therefore does not depend on
                        // whether a textarea or an input was written.
                        __w.Write("\r\n                                    <input type=\"text\" id=\"lang");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/HdConfigActions.aspx",
                                    4777,
                                    16,
                                    false});
                        __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/HdConfigActions.aspx",
                                    4793,
                                    13,
                                    true});
                        __w.Write("x\" name=\"lang");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/HdConfigActions.aspx",
                                    4806,
                                    15,
                                    false});
                        __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/HdConfigActions.aspx",
                                    4821,
                                    10,
                                    true});
                        __w.Write("x\" value=\"");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/HdConfigActions.aspx",
                                    4831,
                                    68,
                                    false});
                        __w.Write(System.Web.HttpUtility.HtmlEncode(langdata.ContainsKey(l.Key) ? langdata[l.Key][1] : ""));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/HdConfigActions.aspx",
                                    4899,
                                    37,
                                    true});
                        __w.Write("\"/>\r\n                                ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/HdConfigActions.aspx",
                                    4936,
                                    7,
                                    false});
                    }
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                4943,
                                67,
                                true});
                    __w.Write("  \r\n                            </td>\r\n                            ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                5010,
                                55,
                                false});
                    // Writes the third-column cell when cols has three or more captions. It sits
                    // inside the second-column block, so it is never reached when Count is 1.
                    if (cols.Count > 2) {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/HdConfigActions.aspx",
                                    5065,
                                    76,
                                    true});
                        __w.Write("\r\n                                <td>\r\n                                    ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/HdConfigActions.aspx",
                                    5141,
                                    151,
                                    false});
                        // A textarea is used for the third column when its caption is "Text" or
                        // "Second message", and langcount rises again. A row with both message
                        // columns therefore adds 2.
                        if (cols[2] == "Text" || cols[2] == "Second message") {
                            langcount++;
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/HdConfigActions.aspx",
                                        5292,
                                        115,
                                        true});
                            __w.Write("\r\n                                        <textarea rows=\"10\" cols=\"50\" style=\"resize: none;\" class=\"text\" id=\"lang");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/HdConfigActions.aspx",
                                        5407,
                                        16,
                                        false});
                            // The id and name use the xx suffix, for example lang3xx. The value
                            // comes from langdata element 2, which must exist for any key present
                            // in langdata.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/HdConfigActions.aspx",
                                        5423,
                                        14,
                                        true});
                            __w.Write("xx\" name=\"lang");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/HdConfigActions.aspx",
                                        5437,
                                        16,
                                        false});
                            __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/HdConfigActions.aspx",
                                        5453,
                                        4,
                                        true});
                            __w.Write("xx\">");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/HdConfigActions.aspx",
                                        5457,
                                        65,
                                        false});
                            __w.Write(System.Web.HttpUtility.HtmlEncode(langdata.ContainsKey(l.Key) ? langdata[l.Key][2] : ""));
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/HdConfigActions.aspx",
                                        5522,
                                        53,
                                        true});
                            __w.Write("</textarea>\r\n                                        ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/HdConfigActions.aspx",
                                        5575,
                                        90,
                                        false});
                            if (Request["type"] == "autoclosemessage") {
                                this.__PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                this.__PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            "/configuration/HdConfigActions.aspx",
                                            5665,
                                            280,
                                            true});
                                __w.Write("<br/>");
                                this.__PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                this.__PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            "/configuration/HdConfigActions.aspx",
                                            5945,
                                            91,
                                            false});
                            }
                        }
                        else {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/HdConfigActions.aspx",
                                        6036,
                                        69,
                                        true});
                            // Any other third caption gets a single-line input named lang{key}xx,
                            // prefilled from the same langdata element 2.
                            __w.Write("\r\n                                        <input type=\"text\" id=\"lang");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/HdConfigActions.aspx",
                                        6105,
                                        16,
                                        false});
                            __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/HdConfigActions.aspx",
                                        6121,
                                        14,
                                        true});
                            __w.Write("xx\" name=\"lang");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/HdConfigActions.aspx",
                                        6135,
                                        16,
                                        false});
                            __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/HdConfigActions.aspx",
                                        6151,
                                        11,
                                        true});
                            __w.Write("xx\" value=\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/HdConfigActions.aspx",
                                        6162,
                                        68,
                                        false});
                            __w.Write(System.Web.HttpUtility.HtmlEncode(langdata.ContainsKey(l.Key) ? langdata[l.Key][2] : ""));
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/HdConfigActions.aspx",
                                        6230,
                                        41,
                                        true});
                            __w.Write("\"/>\r\n                                    ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/HdConfigActions.aspx",
                                        6271,
                                        7,
                                        false});
                        }
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/HdConfigActions.aspx",
                                    6278,
                                    70,
                                    true});
                        __w.Write(" \r\n                                </td>\r\n                            ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/HdConfigActions.aspx",
                                    6348,
                                    35,
                                    false});
                    }
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            6383,
                            45,
                            true});
                __w.Write("\r\n                    </tr>\r\n                ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            6428,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        6435,
                        96,
                        true});
            // Echoes the request's id and type into hidden fields, so a post of this form carries
            // them back. HttpUtility.HtmlEncode returns null for a null string, and writing null
            // adds nothing, so an absent value yields an empty attribute.
            __w.Write("\r\n            </tbody>\r\n        </table>\r\n        <input type=\"hidden\" id=\"id\" name=\"id\" value=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        6531,
                        20,
                        false});
            __w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        6551,
                        63,
                        true});
            __w.Write("\"/>\r\n        <input type=\"hidden\" id=\"type\" name=\"type\" value=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        6614,
                        22,
                        false});
            __w.Write(System.Web.HttpUtility.HtmlEncode(Request["type"]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        6636,
                        9,
                        true});
            __w.Write("\"/>\r\n    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        6645,
                        7,
                        false});
        }
        
        /// <summary>
        /// Each helper is looked up once, when the class is initialised. A null here means tracing
        /// is off, and the three wrapper methods check for it before every call.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        /// <summary>
        /// Resolves a public method on the TraceHelpers type by name. It returns null when the type
        /// cannot be loaded, and GetMethod also returns null when no method has that name.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // Passing false for throwOnError makes Type.GetType return null instead of throwing
            // when the named assembly is absent. Without it, class initialisation would fail and
            // the page could not be constructed at all.
            System.Type helperType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false);
            if (helperType != null) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Forwards the array to the static SetTraceData helper when it was found. Invoke gets a
        /// null target because the helper methods are static.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if (__PageInspector_SetTraceDataMethod != null) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Forwards the writer and the bracket data to BeginRenderTracing when it was found. Every
        /// written chunk is preceded by one of these calls.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if (__PageInspector_BeginRenderTracingMethod != null) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Forwards the writer to EndRenderTracing when it was found. It is called after each chunk
        /// and before the next Begin, so the calls alternate.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if (__PageInspector_EndRenderTracingMethod != null) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Builds the text-languages form with the same post method, encoding and class as the item
        /// form, but with its own id and render method. __BuildControlTree adds it second, so it
        /// becomes Controls[1].
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlaltertextlanguagesfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.altertextlanguagesfrm = @__ctrl;
            @__ctrl.ID = "altertextlanguagesfrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderaltertextlanguagesfrm));
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 11601;
            parameters[3] = 115;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        /// <summary>
        /// Writes the body of the text-languages form: a language dropdown, optional created and
        /// last-altered lines for the kb type, then one hidden table per enabled language holding
        /// one to three labelled fields, and finally the hidden id and type fields. The script in
        /// __Render__control1 shows one table at a time. It reads cols[0] and cols[cols.Count - 1],
        /// so cols must have at least one entry.
        /// </summary>
        private void @__Renderaltertextlanguagesfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            GARTATRO.Models.KBArticle kbarticle;
            GARTATRO.Models.Client client1;
            GARTATRO.Models.Client client2;
            object[] parameters = new object[1];
            parameters[0] = __w;
            this.__PageInspector_EndRenderTracing(parameters);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        11716,
                        275,
                        true});
            // Unlike the item form, this form writes the dropdown unconditionally. Its option
            // values are language keys, which SetEditor turns into the table id item{key}.
            __w.Write("\r\n            <table>\r\n                <tr>\r\n                    <td><label for=\"languages\">Language:</label></td>\r\n                    <td>\r\n                        <select id=\"languages\" name=\"languages\">");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        11991,
                        166,
                        false});
            foreach (var l in ((Dictionary<int, GARTATRO.Models.LanguageModel>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Languages)).Where(x => x.Value.Enabled)) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            12157,
                            45,
                            true});
                __w.Write("\r\n                            <option value=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            12202,
                            15,
                            false});
                __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            12217,
                            2,
                            true});
                __w.Write("\">");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            12219,
                            22,
                            false});
                __w.Write(System.Web.HttpUtility.HtmlEncode(l.Value.Name));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            12241,
                            35,
                            true});
                __w.Write("</option>\r\n                        ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            12276,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        12283,
                        141,
                        true});
            __w.Write("\r\n                    </select>\r\n                </td>\r\n                <td width=\"100%\"></td>\r\n            </tr>\r\n        </table>\r\n        ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        12424,
                        45,
                        false});
            // Only the kb type gets the audit lines. Any other type skips straight to the
            // per-language tables.
            if (Request["type"] == "kb")
            {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            12469,
                            39,
                            true});
                __w.Write("\r\n            <table>\r\n                ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            12508,
                            243,
                            false});
                // int.Parse requires a numeric id in the request. A missing id throws
                // ArgumentNullException and a non-numeric one throws FormatException. The returned
                // article is then dereferenced, so the id must name an article the cache can
                // supply.
                kbarticle = GARTATRO.Controllers.KBArticleController.GetCachedArticle(int.Parse(Request["id"]));
                client1 = (GARTATRO.Controllers.ClientController.GetCachedClient(kbarticle.CreatedBy));
                // The created line is written only when the creator's client record is found. If
                // it is not found, the whole line, including the date, is omitted.
                if (client1 != null) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                12751,
                                170,
                                true});
                    __w.Write("\r\n                    <tr>\r\n                        <td><label>Created:</label></td>\r\n                        <td>\r\n                        \r\n                            ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                12921,
                                43,
                                false});
                    // Writes the creator's name HTML-encoded. An empty name gives an empty string,
                    // so only the date in parentheses remains visible.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(client1.Name == "" ? "" : client1.Name));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                12964,
                                7,
                                true});
                    __w.Write("&nbsp;(");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                12971,
                                63,
                                false});
                    // The timestamp is formatted with the current user's DateTimeFormat string and
                    // written as returned by DateTime.ToString, without HTML encoding.
                    __w.Write(kbarticle.Added.ToString(GARTATRO.User.Current().DateTimeFormat));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                13034,
                                77,
                                true});
                    __w.Write(")\r\n                        </td>\r\n                    </tr>\r\n                ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                13111,
                                156,
                                false});
                }
                // The last-altered line appears only when Altered differs from Added and also
                // differs from what Utils.FixDbNull<DateTime> returns for null. An article whose
                // two timestamps are equal gets no line.
                if (!(kbarticle.Added.CompareTo(kbarticle.Altered) == 0) && (kbarticle.Altered != GARTATRO.Utils.FixDbNull<DateTime>(null))) 
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                13267,
                                149,
                                true});
                    __w.Write("\r\n                    <tr>\r\n                        <td><label>Last altered:</label></td>\r\n                        <td>\r\n                            ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                13416,
                                75,
                                false});
                    // Looks up the client who last altered the article. Unlike the creator lookup,
                    // this result is checked inline, so the line is still written when no client
                    // is found.
                    client2 = (GARTATRO.Controllers.ClientController.GetCachedClient(kbarticle.AlteredBy));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                13521,
                                45,
                                false});
                    // A missing client or an empty name writes nothing before the date. For
                    // example, with no client found, the cell reads only the parenthesised altered
                    // timestamp.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(client2 == null || client2.Name == "" ? "" : client2.Name));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                13566,
                                7,
                                true});
                    __w.Write("&nbsp;(");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                13573,
                                65,
                                false});
                    __w.Write(kbarticle.Altered.ToString(GARTATRO.User.Current().DateTimeFormat));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                13638,
                                79,
                                true});
                    __w.Write(")\r\n                        </td>\r\n                    </tr>  \r\n                ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                13717,
                                7,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            13724,
                            32,
                            true});
                __w.Write("\r\n            </table>\r\n        ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            13756,
                            167,
                            false});
            }
            // Writes one table per enabled language, all in the same form. Each table holds that
            // language's fields, so the posted data contains every language's values, not only the
            // visible one.
            foreach (var l in ((Dictionary<int, GARTATRO.Models.LanguageModel>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Languages)).Where(x => x.Value.Enabled)) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            13923,
                            61,
                            true});
                // The table id is item{key}, and every table starts hidden with the class
                // difflangtables. SetEditor hides the class as a group and shows a single id, and
                // the script shows item1 on load.
                __w.Write("\r\n            <table cellpadding=\"1\" cellspacing=\"1\" id=\"item");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            13984,
                            15,
                            false});
                __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            13999,
                            70,
                            true});
                __w.Write("\" style=\"display: none;\" class=\"difflangtables\">\r\n                <tr ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            14069,
                            46,
                            false});
                // For emailtemplatein the first-caption row is written with display none. Its
                // input is still posted, but SetEditor then skips focusing the textarea.
                if (Request["type"] == "emailtemplatein") {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                14115,
                                22,
                                true});
                    __w.Write("style=\"display: none;\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                14137,
                                6,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            14143,
                            56,
                            true});
                __w.Write(">\r\n                    <td valign=\"top\"><label for=\"lang");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            14199,
                            15,
                            false});
                __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            14214,
                            2,
                            true});
                __w.Write("\">");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            14216,
                            14,
                            false});
                // The first row's label is cols[0] followed by a colon. The input beside it is
                // named lang{key}, without a suffix, like the first column of the item form.
                __w.Write(System.Web.HttpUtility.HtmlEncode(cols[0]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            14230,
                            115,
                            true});
                __w.Write(":</label></td>\r\n                    <td>\r\n                        <input type=\"text\" style=\"width: 500px;\" id=\"lang");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            14345,
                            15,
                            false});
                __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            14360,
                            12,
                            true});
                __w.Write("\" name=\"lang");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            14372,
                            15,
                            false});
                __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            14387,
                            9,
                            true});
                __w.Write("\" value=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            14396,
                            198,
                            false});
                // For kb the value is the article's name translation for this key, cast to the
                // Language enum, and the article is fetched from the cache again for each
                // language. For other types it is langdata element 0, or empty when the key has no
                // entry.
                __w.Write(System.Web.HttpUtility.HtmlEncode(Request["type"] == "kb" ? GARTATRO.Controllers.KBArticleController.GetCachedArticle(int.Parse(Request["id"])).GetNameTranslation((GARTATRO.Enums.Language)l.Key) : (langdata.ContainsKey(l.Key) ? langdata[l.Key][0] : "")));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            14594,
                            71,
                            true});
                __w.Write("\"/>\r\n                    </td>\r\n                </tr>\r\n                ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            14665,
                            43,
                            false});
                // The middle row appears only with three or more captions. It takes cols[1] as its
                // label and names its input lang{key}x, which leaves the xx suffix for the
                // textarea below.
                if (cols.Count > 2) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                14708,
                                85,
                                true});
                    __w.Write("\r\n                    <tr>\r\n                        <td valign=\"top\"><label for=\"lang");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                14793,
                                15,
                                false});
                    __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                14808,
                                2,
                                true});
                    __w.Write("\">");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                14810,
                                14,
                                false});
                    __w.Write(System.Web.HttpUtility.HtmlEncode(cols[1]));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                14824,
                                123,
                                true});
                    __w.Write(":</label></td>\r\n                        <td>\r\n                            <input style=\"width: 500px;\" type=\"text\" id=\"lang");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                14947,
                                15,
                                false});
                    __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                14962,
                                13,
                                true});
                    __w.Write("x\" name=\"lang");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                14975,
                                15,
                                false});
                    __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                14990,
                                10,
                                true});
                    __w.Write("x\" value=\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                15000,
                                66,
                                false});
                    // The middle value always comes from langdata element 1, even for kb. It is
                    // empty when the key has no langdata entry.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(langdata.ContainsKey(l.Key) ? langdata[l.Key][1] : ""));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                15066,
                                79,
                                true});
                    __w.Write("\"/>\r\n                        </td>\r\n                    </tr>\r\n                ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                15145,
                                7,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            15152,
                            68,
                            true});
                __w.Write("\r\n                <tr>\r\n                    <td valign=\"top\"><label>");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            15220,
                            25,
                            false});
                // The textarea row's label is the last caption. With Count 2 that is cols[1]; with
                // Count 3 it is cols[2]; with Count 1 it is cols[0], the same caption as the first
                // row.
                __w.Write(System.Web.HttpUtility.HtmlEncode(cols[cols.Count - 1]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            15245,
                            162,
                            true});
                __w.Write(":</label></td>\r\n                    <td style=\"width: 900px;\">\r\n                        <textarea rows=\"10\" cols=\"170\" style=\"resize: none;\" class=\"text\" id=\"lang");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            15407,
                            15,
                            false});
                __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            15422,
                            1,
                            true});
                __w.Write("x");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            15423,
                            32,
                            false});
                // A second x is added only when there are three or more captions. So cols of Count
                // 2 gives id lang5x for key 5, and Count 3 gives lang5xx. This matches the xxx
                // script variable, so SetEditor's focus call finds the textarea.
                __w.Write(System.Web.HttpUtility.HtmlEncode(cols.Count > 2 ? "x" : ""));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            15455,
                            12,
                            true});
                __w.Write("\" name=\"lang");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            15467,
                            15,
                            false});
                __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            15482,
                            1,
                            true});
                __w.Write("x");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            15483,
                            32,
                            false});
                __w.Write(System.Web.HttpUtility.HtmlEncode(cols.Count > 2 ? "x" : ""));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            15515,
                            2,
                            true});
                __w.Write("\">");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            15517,
                            213,
                            false});
                // For kb the content is the article's message translation for this key. Otherwise
                // it is langdata element cols.Count - 1, which is index 1 for two captions and
                // index 2 for three. An existing entry must be long enough for that index.
                __w.Write(System.Web.HttpUtility.HtmlEncode(Request["type"] == "kb" ? GARTATRO.Controllers.KBArticleController.GetCachedArticle(int.Parse(Request["id"])).GetMessageTranslation((GARTATRO.Enums.Language)l.Key) : (langdata.ContainsKey(l.Key) ? langdata[l.Key][cols.Count - 1] : "")));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            15730,
                            93,
                            true});
                __w.Write("</textarea>\r\n                    </td>\r\n                </tr>\r\n            </table>\r\n        ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            15823,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        15830,
                        56,
                        true});
            __w.Write("\r\n        <input type=\"hidden\" id=\"id\" name=\"id\" value=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        15886,
                        20,
                        false});
            // Echoes id and type into hidden fields, exactly as the item form does. A null value
            // writes nothing, which leaves the attribute empty.
            __w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        15906,
                        63,
                        true});
            __w.Write("\"/>\r\n        <input type=\"hidden\" id=\"type\" name=\"type\" value=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        15969,
                        22,
                        false});
            __w.Write(System.Web.HttpUtility.HtmlEncode(Request["type"]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        15991,
                        9,
                        true});
            __w.Write("\"/>\r\n    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        16000,
                        7,
                        false});
        }
        
        /// <summary>
        /// Configures the page and attaches both forms before any render. The add order fixes their
        /// indexes: the item form is Controls[0] and the text form is Controls[1], and
        /// __Render__control1 relies on both indexes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(configuration_hdconfigactions_aspx @__ctrl) {
            // Responses are sent as UTF-8. View state is off, so neither form carries a
            // __VIEWSTATE field, and with event validation off, posted values are not checked
            // against a list recorded during render.
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // Runs before the forms are built, so any culture it sets already applies while they
            // are created.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlalteritemlanguagesfrm();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControlaltertextlanguagesfrm();
            @__parser.AddParsedSubObject(@__ctrl2);
            // Rendering goes through __Render__control1 instead of writing each child in order.
            // Children appear only where that method calls RenderControl on them, which lets each
            // form render conditionally.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Chooses what the response contains. On a first request it writes the style block and,
        /// for a known action, one script and form pair. On a post back it writes neither. An
        /// unknown or absent action gets only the style block.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HdConfigActions.aspx",
                        431,
                        23,
                        false});
            // The style block is written on every non-post-back request, including ones with no
            // recognised action. It sets text inputs in both forms to 300 pixels wide.
            if (!IsPostBack)
            {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            454,
                            133,
                            true});
                __w.Write("\r\n<style type=\"text/css\">\r\n    #alteritemlanguagesfrm input, #altertextlanguagesfrm input {\r\n        width: 300px;\r\n    }\r\n</style>\r\n");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            587,
                            77,
                            false});
            }
            // The alteritemlanguages action renders the item form. Its script reveals the table
            // row whose id matches the dropdown value.
            if (!IsPostBack && Request["action"] == "alteritemlanguages") {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            664,
                            686,
                            true});
                // The handler is bound on document with delegation, so it survives the fragment
                // being replaced. Calling off first removes a handler left by an earlier load of
                // this fragment into the same page; without it, each load would add one more
                // handler.
                __w.Write("<script type=\"text/javascript\">\r\n        $(document).off('change', '#languages');\r\n        $(document).on('change', '#languages', function () {\r\n            $('#trlang' + $(this).val()).show();\r\n        });\r\n    </script>\r\n    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                // Renders the item form through its index. If the add order in __BuildControlTree
                // changes, this would render the wrong form.
                parameterContainer.Controls[0].RenderControl(__w);
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            6652,
                            6,
                            true});
                __w.Write("    \r\n");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            6658,
                            77,
                            false});
            }
            else if (!IsPostBack && Request["action"] == "altertextlanguages") {
                // The altertextlanguages action renders the text form. Its script keeps one
                // language table visible at a time and focuses that language's textarea.
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            6735,
                            317,
                            true});
                // xxx holds the suffix of the textarea id: "x" by default and "xx" when cols has
                // three or more captions. This mirrors the suffix logic in the text form.
                __w.Write("<script type=\"text/javascript\">\r\n        var xxx = 'x';\r\n        ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            7052,
                            25,
                            false});
                if (cols.Count > 2)
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                7077,
                                11,
                                true});
                    __w.Write("xxx = 'xx';");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                7088,
                                66,
                                false});
                }
                if (Request["type"] == "kb") {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                7154,
                                477,
                                true});
                    
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                7631,
                                247,
                                false});
                }
                // Writes one hide call per enabled language other than key 1, using the same
                // cached dictionary and filter as the form. Together with the show call that
                // follows, this leaves only table item1 visible when the fragment loads.
                foreach (var l in ((Dictionary<int, GARTATRO.Models.LanguageModel>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Languages)).Where(x => x.Value.Enabled))
                {
                    // Key 1 is skipped because its table is the one shown next. If key 1 is
                    // disabled or absent, $('#item1') matches nothing and no table is visible
                    // until the dropdown changes.
                    if (l.Key == 1)
                    {
                        continue;
                    }
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                7878,
                                30,
                                true});
                    __w.Write("\r\n                    $('#item");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                7908,
                                15,
                                false});
                    // The key is HTML-encoded into a single-quoted script string. For an integer
                    // key this is just its digits, for example $('#item4').hide();.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(l.Key));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                7923,
                                766,
                                true});
                    __w.Write("').hide();");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                8689,
                                46,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            8735,
                            567,
                            true});
                // SetEditor hides every difflangtables table and then shows the chosen one. Only
                // item{lang} is visible afterwards, whichever table was shown before.
                __w.Write("\r\n        $('#item1').show();\r\n        function SetEditor(lang) {\r\n            $('.difflangtables').hide();\r\n            $('#item' + lang).show();");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            9302,
                            46,
                            false});
                // Focus is skipped for emailtemplatein. Otherwise it targets the textarea: for
                // lang 4 and xxx 'xx' the selector is #lang4xx.
                if (Request["type"] != "emailtemplatein") {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                9348,
                                2047,
                                true});
                    __w.Write("\r\n            $('#lang' + lang + xxx).focus();");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HdConfigActions.aspx",
                                11395,
                                6,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            11401,
                            200,
                            true});
                // The change handler passes the selected value straight to SetEditor. As with the
                // item script, off runs before on so repeated loads do not stack handlers.
                __w.Write("\r\n        }\r\n\r\n        $(document).off('change', '#languages');\r\n        $(document).on('change', '#languages', function () {\r\n            SetEditor($(this).val());\r\n        });\r\n    </script>\r\n\r\n    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                // Renders the text form by its index, which must stay the second form added in
                // __BuildControlTree.
                parameterContainer.Controls[1].RenderControl(__w);
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            16007,
                            3,
                            true});
                __w.Write(" \r\n");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HdConfigActions.aspx",
                            16010,
                            7,
                            false});
            }
            // Closes the last open trace bracket before rendering returns. On a post back this is
            // the only call after the opening Begin.
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
        }
        
        /// <summary>
        /// Runs the base set-up first, then builds the control tree, then registers the file
        /// dependencies stored by the constructor. The tree must exist before rendering, and the
        /// dependency list is already set because construction came first.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
                        this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_hdconfigactions_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed value that ASP.NET uses to identify this page type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 879648300;
        }
        
        /// <summary>
        /// Hands the request straight to the base page, which runs the normal page lifecycle,
        /// including the render delegate set in __BuildControlTree.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
