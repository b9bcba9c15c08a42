/*
 * Renders a dashboard widget that counts tickets per state in a table. Each table row is one group
 * (user, priority, ticket type or source, chosen by the report dropdown), each column is one state
 * from the states table, and totals are added per row and per column. The constructor and
 * FrameworkInitialize build a form holding the report dropdown, a save button and a hidden
 * exclusion field. They hook render delegates: __Render__control1 writes cache headers and client
 * script, then renders the form, whose delegate __RenderWidgetForm writes the edit panel and the
 * summary table. Rendering reads report, states, allstates, result, statesstr, TabControlID and
 * title, and reaches the form's children by position, so the build order fixes the render order.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Page handler for ~/Widgets/StateSummary.aspx. Implementing IRequiresSessionState makes the
    /// runtime give each request read/write session state. All markup comes from the render
    /// delegates below, not from the default child rendering.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_statesummary_aspx : global::Widgets_StateSummary, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by every instance of the page. It is set once the file dependency list has been
        /// built, so later constructions reuse __fileDependencies instead of rebuilding it.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Handed to SetStringResourcePointer in FrameworkInitialize together with offset 0.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Wrapped dependency list for the .aspx and its code file. It is filled once by the first
        /// constructor call and added to every instance in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_statesummary_aspx() {
            string[] dependencies;
            // The path the page reports as its own. The dependency list below names the same .aspx
            // and its .aspx.cs file.
            this.AppRelativeVirtualPath = "~/Widgets/StateSummary.aspx";
            // The static flag is checked before the dependency array is built, so the array and
            // the GetWrappedFileDependencies call run only while the flag is false.
            if ((ASP.widgets_statesummary_aspx.__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/StateSummary.aspx";
                dependencies[1] = "~/Widgets/StateSummary.aspx.cs";
                // The wrapped form is stored in the static field before the flag is set. Any
                // constructor that sees the flag as true can therefore use the stored value.
                ASP.widgets_statesummary_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.widgets_statesummary_aspx.__initialized = true;
            }
            // Sets the request's script timeout, in seconds, every time the page is constructed.
            this.Server.ScriptTimeout = 30000000;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList __BuildControlreport() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.report = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "report";
            // Passes the control and its trace data to the tracing helper. The wrapper ignores the
            // call when the helper method was not resolved.
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 2272, 86, false });
            return @__ctrl;
        }

        /// <summary>
        /// Looks up a public method by name on the tracing helper type. It returns null when the
        /// type cannot be loaded or has no method of that name, and the three static MethodInfo
        /// fields get their values from it once, when the type is initialised.
        /// </summary>
        private static MethodInfo __PageInspector_LoadHelper(string helperName) {
            // With throwOnError set to false, a missing assembly or type makes GetType return null
            // instead of throwing. The page therefore runs whether or not the helper can be
            // loaded.
            Type helperType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", throwOnError: false, ignoreCase: false);
            if (helperType != null) {
                // GetMethod returns null when no public method has this name, so the caller
                // receives null in that case as well.
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the static SetTraceData helper with the given argument array. When the method
        /// was not resolved, nothing happens. Null is passed as the target because the resolved
        /// method is called as a static.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if (__PageInspector_SetTraceDataMethod != null) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Starts a tracing span for the writer and position data passed in. It does nothing when
        /// BeginRenderTracing could not be resolved. Each call in the render methods is followed by
        /// a matching EndRenderTracing.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if (__PageInspector_BeginRenderTracingMethod != null) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the span opened by the latest BeginRenderTracing for the writer. It does nothing
        /// when the helper method is missing.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if (__PageInspector_EndRenderTracingMethod != null) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlsave() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.save = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "widgetssavebutton";
            @__ctrl.ID = "save";
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 3412, 67, false });
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField __BuildControlexcludestates() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.excludestates = @__ctrl;
            @__ctrl.ID = "excludestates";
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 3607, 69, false });
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlWidgetForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.WidgetForm = @__ctrl;
            @__ctrl.ID = "WidgetForm";
            @__ctrl.Target = "frmwidget";

            // The first child added through IParserAccessor becomes Controls[0] of the form.
            // __RenderWidgetForm renders that child in the Report row.
            System.Web.UI.WebControls.DropDownList __ctrl1 = this.__BuildControlreport();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);

            // Added second, so it is Controls[1]. It is rendered in the last row of the edit
            // table.
            System.Web.UI.WebControls.Button __ctrl2 = this.__BuildControlsave();
            __parser.AddParsedSubObject(__ctrl2);

            // Added third, so it is Controls[2]. It is rendered inside the div whose id ends in
            // stateexclude, which the client script searches for its input.
            System.Web.UI.WebControls.HiddenField __ctrl3 = this.__BuildControlexcludestates();
            __parser.AddParsedSubObject(__ctrl3);
            // Replaces the form's default child rendering with __RenderWidgetForm. That method
            // then decides where each child appears among the literal markup.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderWidgetForm));

            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 1915, 56, false });
            return @__ctrl;
        }

        /// <summary>
        /// Writes everything inside the form. First comes the hidden edit panel with the report
        /// dropdown, one exclusion checkbox per row of allstates, the save button and the hidden
        /// field. Then comes the summary table: a header with one column per row of states, one
        /// body row per group in result, and a final totals row. parameterContainer is the form,
        /// whose child controls are taken by index.
        /// </summary>
        private void __RenderWidgetForm(System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            __PageInspector_EndRenderTracing(new object[] { __w });
            // Every literal and expression write in this method is bracketed by a
            // Begin/EndRenderTracing pair. Both calls do nothing when the helper methods are null,
            // so only the __w.Write calls affect the output.
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 1971, 233, true });
            // The edit panel starts with display:none in its inline style. Only the markup is
            // written here; nothing in this method changes that style.
            __w.Write("\r\n    <div class=\"dragbox-content\"  style=\"padding: 0; overflow: auto;\">\r\n        <div class=\"editpanel\" style=\"display: none\">\r\n            <table border=\"0\" cellspacing=\"2\" cellpadding=\"2\">\r\n              <tr>\r\n                <td>");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 2204, 20, false });
            // Passes the Html encoding option to Tr.Do and writes the result without any further
            // encoding.
            __w.Write(GARTATRO.Tr.Do("Report", GARTATRO.Tr.TranslationEncoding.Html));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 2224, 48, true });
            __w.Write(":</td>\r\n                <td>\r\n                  ");
            __PageInspector_EndRenderTracing(new object[] { __w });
            // Controls[0] is the report dropdown, because it was the first child added in
            // __BuildControlWidgetForm.
            parameterContainer.Controls[0].RenderControl(__w);
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 2358, 99, true });
            __w.Write("\r\n                </td>\r\n              </tr>\r\n              <tr>\r\n                <td valign=\"top\">");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 2457, 29, false });
            __w.Write(GARTATRO.Tr.Do("Excluded states", GARTATRO.Tr.TranslationEncoding.Html));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 2486, 61, true });
            __w.Write(":</td>\r\n                <td>\r\n                    <table id=\"");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 2547, 19, false });
            // The table id is TabControlID followed by stateexcl. The change handler in the page
            // script builds its selector from the same TabControlID prefix, so both must keep
            // using that value.
            __w.Write(TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 2566, 37, true });
            __w.Write("stateexcl\">\r\n                        ");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 2603, 70, false });
            // Emits one checkbox and label per row of allstates. The exclusion list covers every
            // row of that table, whatever the summary table below shows.
            foreach (System.Data.DataRow row in allstates.Rows)
            {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 2673, 108, true });
                // The checkbox id is stateexcl plus the HTML-encoded ticketstateid, without the
                // TabControlID prefix. The ready handler finds boxes by this id when it restores
                // the saved exclusions.
                __w.Write("\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" ID=\"stateexcl");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 2781, 26, false });
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["ticketstateid"]));
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 2807, 11, true });
                __w.Write("\" data-id=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 2818, 26, false });
                // data-id repeats the state id. The change handler reads data-id, not the element
                // id, when it rebuilds the comma list.
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["ticketstateid"]));
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 2844, 80, true });
                __w.Write("\"/></td>\r\n                                <td><label class=\"ticketstate\" style=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 2924, 74, false });
                // The id is passed to HelpdeskActions.GetStateStyle as a string with a null second
                // argument. The result is HTML-encoded into the label's style attribute.
                __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.WS.HelpdeskActions.GetStateStyle(row["ticketstateid"].ToString(), null)));
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 2998, 16, true });
                // The label's for attribute matches the checkbox id written above, so clicking the
                // label toggles the box.
                __w.Write("\" for=\"stateexcl");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 3014, 26, false });
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["ticketstateid"]));
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 3040, 2, true });
                __w.Write("\">");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 3042, 120, false });
                // The label text comes from the cache: the Name attribute of the TicketState item
                // whose key is the state id. It is HTML-encoded before writing.
                __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketState, GARTATRO.Enums.TranslationAttribute.Name, row["ticketstateid"].ToString(), null)));
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 3162, 74, true });
                __w.Write("</label></td>\r\n                            </tr>\r\n                        ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 3236, 7, false });
            }
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 3243, 169, true });
            __w.Write("\r\n                    </table>\r\n                </td>\r\n              </tr>\r\n              <tr>\r\n                <td>&nbsp;</td>\r\n                <td>\r\n                  ");
            __PageInspector_EndRenderTracing(new object[] { __w });
            // Controls[1] is the save button, rendered in the last row of the edit table.
            parameterContainer.Controls[1].RenderControl(__w);
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 3479, 95, true });
            __w.Write("      \r\n                </td>\r\n              </tr>\r\n            </table>\r\n            <div id=\"");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 3574, 19, false });
            __w.Write(TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 3593, 14, true });
            // The hidden field is wrapped in a div whose id is TabControlID followed by
            // stateexclude. The script's selector for that div plus a descendant input reaches the
            // field through this wrapper.
            __w.Write("stateexclude\">");
            __PageInspector_EndRenderTracing(new object[] { __w });
            // Controls[2] is the hidden exclusion field.
            parameterContainer.Controls[2].RenderControl(__w);
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 3676, 65, true });
            // The summary table id is statetbl followed by TabControlID. The row-click handler in
            // the page script selects body rows by this id.
            __w.Write("</div>\r\n            \r\n        </div>\r\n        <table id=\"statetbl");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 3741, 19, false });
            __w.Write(TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 3760, 217, true });
            __w.Write("\" class=\"configtable\" style=\"margin-left: 15px; margin-bottom: 10px; margin-top: 15px; border-collapse: collapse;\">\r\n            <thead>\r\n                <tr>\r\n                    <th>&nbsp;</th>\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 3977, 200, false });
            // Collects the state ids in the order of states.Rows. The column-matching loop and the
            // totals array below both depend on this same order.
            List<string> statesarr = new List<string>();
            // Writes one header cell per state, colored by that row's color value. Its count sets
            // how many state columns every body row must fill.
            foreach (System.Data.DataRow row in states.Rows)
            {
                statesarr.Add(row["ticketstateid"].ToString());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 4177, 76, true });
                __w.Write("\r\n                        <th style=\"white-space: nowrap; background-color: ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 4253, 18, false });
                // The color value is HTML-encoded and placed in the background-color style of the
                // header cell.
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["color"]));
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 4271, 132, true });
                // The header link path is written as a literal that starts with /helpdesk, with
                // the state id as the tst query value.
                __w.Write("; background-image: none; color: #ffffff; padding: 2px 5px;filter:none\"><a style=\"color: #ffffff;\" href=\"/helpdesk/Tickets.aspx?tst=");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 4403, 26, false });
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["ticketstateid"]));
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 4429, 2, true });
                __w.Write("\">");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 4431, 120, false });
                // The header text is the cached TicketState name for the id, looked up the same
                // way as in the exclusion labels.
                __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketState, GARTATRO.Enums.TranslationAttribute.Name, row["ticketstateid"].ToString(), null)));
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 4551, 31, true });
                __w.Write("</a></th>\r\n                    ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 4582, 7, false });
            }
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 4589, 52, true });
            // An extra header column after the state columns holds each row's total.
            __w.Write("\r\n                    <th style=\"padding: 2px 5px;\">");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 4641, 19, false });
            __w.Write(GARTATRO.Tr.Do("Total", GARTATRO.Tr.TranslationEncoding.Html));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 4660, 85, true });
            __w.Write("</th>\r\n                </tr>\r\n            </thead>\r\n            <tbody>\r\n            ");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 4745, 631, false });
            // x is the column cursor: the index in statesarr of the next state cell to write for
            // the current row. Each new group resets it to 0, and the padding loops use it to fill
            // the columns that remain.
            int x = 0;
            // One running sum per state column, all starting at 0, so the list has exactly
            // statesarr.Count entries. The totals row walks this list in the same order as
            // states.Rows.
            List<int> statestotalarr = new List<int>();
            for (int s = 0; s < statesarr.Count; s++)
            {
                statestotalarr.Add(0);
            }
            // totalofall is the grand total shown in the totals row. totalofrow is the sum of the
            // current group's cells and is reset when a new group starts.
            int totalofall = 0;
            int totalofrow = 0;
            // These two values form the query parameter of the row-total link
            // (filterfield=filterpriovalue). The switch below sets them for each group. For case
            // 1, filterfield keeps "uid" because only filterpriovalue is reassigned there.
            string filterpriovalue = "0";
            string filterfield = "uid";
            // Walks result in one pass, grouping consecutive rows that share uname into one table
            // row. Example with states [A,B,C] and rows (u1,B,5),(u1,C,2),(u2,A,4): u1 writes A=0,
            // B=5, C=2 and total 7. Row u2 starts a new group, writes A=4, and the final block
            // pads B and C with 0 and writes total 4.
            for (int i = 0; i < result.Rows.Count; i++)
            {
                // A group starts at the first row or whenever uname differs from the previous
                // row's. Only adjacent rows are compared, so rows of one group that are not next
                // to each other produce separate table rows.
                if (i == 0 || result.Rows[i]["uname"].ToString() != result.Rows[i - 1]["uname"].ToString())
                {
                    // Before the new group, fills the previous group's unwritten state columns
                    // with 0 so every row has statesarr.Count cells. This is skipped for i == 0
                    // because no row is open yet.
                    while (i != 0 && x < statesarr.Count)
                    {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 5376, 82, true });
                        __w.Write("\r\n                        <td class=\"stateamount\">0</td>\r\n                        ");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 5458, 83, false });
                        x++;
                    }
                    // Closes the previous group's row with its total cell and </tr>. The cell must
                    // be written before the switch below runs, because filterfield and
                    // filterpriovalue still hold the previous group's values and the switch
                    // overwrites them.
                    if (i != 0)
                    {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 5541, 177, true });
                        __w.Write("\r\n                            <td class=\"stateamount\" style=\"border-left: 2px solid #B6B6B6; color: #5555aa;\">\r\n                                <a style=\"color: #5555aa;\" href=\"");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 5718, 27, false });
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 5745, 22, true });
                        __w.Write("helpdesk/Tickets.aspx?");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 5767, 18, false });
                        __w.Write(filterfield);
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 5785, 1, true });
                        __w.Write("=");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 5786, 13, false });
                        __w.Write(filterpriovalue);
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 5799, 2, true });
                        __w.Write("\">");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 5801, 15, false });
                        __w.Write(totalofrow);
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 5816, 92, true });
                        __w.Write("</a>\r\n                            </td>\r\n                        </tr>\r\n                    ");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 5908, 80, false });
                    }
                    // Resets the per-row sum and the column cursor for the group that starts at
                    // row i.
                    totalofrow = 0;
                    x = 0;
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 5988, 211, true });
                    // Opens the new table row. Its first cell holds an inner table in which the
                    // switch writes the group's label cells.
                    __w.Write("\r\n                    <tr>\r\n                        <td>\r\n                            <table style=\"*width: 100px; *min-width: 100px;\">\r\n                                <tr>\r\n                                    ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 6199, 363, false });
                    // The grouping type comes from the report dropdown's selected value and is the
                    // same for the whole render. A value other than "1" to "4" writes no label
                    // cells and leaves the filter at uid=0, or at the values of the previous
                    // group.
                    switch (report.SelectedValue)
                    {
                        case "1":
                            // An empty username marks the group as unassigned: it writes a blank
                            // cell and the Tr.Do result for "Unassigned", and sets the filter
                            // value to "0".
                            if (result.Rows[i]["username"].ToString() == "")
                            {
                                __PageInspector_EndRenderTracing(new object[] { __w });
                                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 6562, 171, true });
                                __w.Write("\r\n                                                    <td style=\"border: none;\">&nbsp;</td>\r\n                                                    <td style=\"border: none;\">");
                                __PageInspector_EndRenderTracing(new object[] { __w });
                                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 6733, 26, false });
                                __w.Write(GARTATRO.Tr.Do("Unassigned", GARTATRO.Tr.TranslationEncoding.Html));
                                __PageInspector_EndRenderTracing(new object[] { __w });
                                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 6759, 55, true });
                                __w.Write("</td>\r\n                                                ");
                                __PageInspector_EndRenderTracing(new object[] { __w });
                                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 6814, 125, false });
                                // With filterfield still "uid", this row's total link filters on
                                // uid=0.
                                filterpriovalue = "0";
                            }
                            else
                            {
                                __PageInspector_EndRenderTracing(new object[] { __w });
                                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 6939, 90, true });
                                __w.Write("\r\n                                                    <td style=\"border: none;\"><img src=\"");
                                __PageInspector_EndRenderTracing(new object[] { __w });
                                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 7029, 25, false });
                                __w.Write(GARTATRO.General.PathPrefix());
                                __PageInspector_EndRenderTracing(new object[] { __w });
                                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 7054, 20, true });
                                __w.Write("Thumbnail.aspx?user=");
                                __PageInspector_EndRenderTracing(new object[] { __w });
                                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 7074, 67, false });
                                // username and userdomain are URL-encoded into the thumbnail
                                // query. The literal separators are written as &amp; so they stay
                                // valid inside the attribute.
                                __w.Write(System.Web.HttpUtility.UrlEncode(result.Rows[i]["username"].ToString()));
                                __PageInspector_EndRenderTracing(new object[] { __w });
                                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 7141, 12, true });
                                __w.Write("&amp;domain=");
                                __PageInspector_EndRenderTracing(new object[] { __w });
                                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 7153, 69, false });
                                __w.Write(System.Web.HttpUtility.UrlEncode(result.Rows[i]["userdomain"].ToString()));
                                __PageInspector_EndRenderTracing(new object[] { __w });
                                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 7222, 12, true });
                                __w.Write("&amp;size=20");
                                __PageInspector_EndRenderTracing(new object[] { __w });
                                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 7234, 359, false });
                                // Appends an imageversion parameter only when the application-wide
                                // UserThumbnailVersions dictionary exists and has a key formed as
                                // userdomain, a backslash, then username. For example, domain X
                                // and user bob give the key X\bob.
                                if (Application["UserThumbnailVersions"] != null && ((Dictionary<string, int>)Application["UserThumbnailVersions"]).ContainsKey(result.Rows[i]["userdomain"] + @"\" + result.Rows[i]["username"]))
                                {
                                    Response.Write("&imageversion=" + ((Dictionary<string, int>)Application["UserThumbnailVersions"])[result.Rows[i]["userdomain"] + @"\" + result.Rows[i]["username"]]);
                                }
                                __PageInspector_EndRenderTracing(new object[] { __w });
                                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 7593, 209, true });
                                __w.Write("\" alt=\"\" width=\"20\" height=\"20\" align=\"absbottom\" class=\"avatar\"/></td>\r\n                                                    <td style=\"border: none;\">\r\n                                                        ");
                                __PageInspector_EndRenderTracing(new object[] { __w });
                                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 7802, 246, false });
                                // Users get a profile link only when the current user has the
                                // AccessAssetManagement permission and the row is not the pair
                                // "Unauthenticated" in domain "..". Every other case falls through
                                // to a plain span.
                                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) && !(result.Rows[i]["username"].ToString() == "Unauthenticated" && result.Rows[i]["userdomain"].ToString() == ".."))
                                {
                                    __PageInspector_EndRenderTracing(new object[] { __w });
                                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8048, 98, true });
                                    // The rel value is u||domain||username, with both parts
                                    // HTML-encoded.
                                    __w.Write("\r\n                                                            <a class=\"popup clientname\" rel=\"u||");
                                    __PageInspector_EndRenderTracing(new object[] { __w });
                                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8146, 33, false });
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(result.Rows[i]["userdomain"]));
                                    __PageInspector_EndRenderTracing(new object[] { __w });
                                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8179, 2, true });
                                    __w.Write("||");
                                    __PageInspector_EndRenderTracing(new object[] { __w });
                                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8181, 31, false });
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(result.Rows[i]["username"]));
                                    __PageInspector_EndRenderTracing(new object[] { __w });
                                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8212, 32, true });
                                    __w.Write("\" style=\"color: #0084B4;\" href=\"");
                                    __PageInspector_EndRenderTracing(new object[] { __w });
                                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8244, 27, false });
                                    __w.Write(GARTATRO.General.PathPrefix());
                                    __PageInspector_EndRenderTracing(new object[] { __w });
                                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8271, 19, true });
                                    __w.Write("user.aspx?username=");
                                    __PageInspector_EndRenderTracing(new object[] { __w });
                                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8290, 31, false });
                                    // The profile URL passes username and userdomain URL-encoded,
                                    // and uses &amp; between them.
                                    __w.Write(System.Web.HttpUtility.UrlEncode(result.Rows[i]["username"].ToString()));
                                    __PageInspector_EndRenderTracing(new object[] { __w });
                                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8321, 16, true });
                                    __w.Write("&amp;userdomain=");
                                    __PageInspector_EndRenderTracing(new object[] { __w });
                                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8337, 33, false });
                                    __w.Write(System.Web.HttpUtility.UrlEncode(result.Rows[i]["userdomain"].ToString()));
                                    __PageInspector_EndRenderTracing(new object[] { __w });
                                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8370, 2, true });
                                    __w.Write("\">");
                                    __PageInspector_EndRenderTracing(new object[] { __w });
                                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8372, 28, false });
                                    // The link text is uname, HTML-encoded. uname is also the
                                    // grouping key compared in the loop condition.
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(result.Rows[i]["uname"]));
                                    __PageInspector_EndRenderTracing(new object[] { __w });
                                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8400, 62, true });
                                    __w.Write("</a>\r\n                                                        ");
                                    __PageInspector_EndRenderTracing(new object[] { __w });
                                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8462, 71, false });
                                }
                                else
                                {
                                    __PageInspector_EndRenderTracing(new object[] { __w });
                                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8533, 101, true });
                                    // The fallback renders a span whose rel is hdu||userid instead
                                    // of a link.
                                    __w.Write("\r\n                                                            <span class=\"popup\" href=\"#\" rel=\"hdu||");
                                    __PageInspector_EndRenderTracing(new object[] { __w });
                                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8634, 29, false });
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(result.Rows[i]["userid"]));
                                    __PageInspector_EndRenderTracing(new object[] { __w });
                                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8663, 86, true });
                                    __w.Write("\" style=\"font-weight: bold; cursor: pointer; margin-left: 10px; white-space: nowrap;\">");
                                    __PageInspector_EndRenderTracing(new object[] { __w });
                                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8749, 28, false });
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(result.Rows[i]["uname"]));
                                    __PageInspector_EndRenderTracing(new object[] { __w });
                                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8777, 65, true });
                                    __w.Write("</span>\r\n                                                        ");
                                    __PageInspector_EndRenderTracing(new object[] { __w });
                                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8842, 7, false });
                                }
                                __PageInspector_EndRenderTracing(new object[] { __w });
                                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8849, 109, true });
                                __w.Write("\r\n                                                    </td>\r\n                                                ");
                                __PageInspector_EndRenderTracing(new object[] { __w });
                                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 8958, 299, false });
                                // For a named user, the group's filter value becomes the userid,
                                // so the total link reads uid=userid.
                                filterpriovalue = result.Rows[i]["userid"].ToString();
                            }
                            break;
                        // Priority grouping shows a bar image and a link colored by the row's
                        // color value. It switches the filter to prio=priority.
                        case "2":
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 9257, 147, true });
                            __w.Write("\r\n                                                <td style=\"border: none;\">\r\n                                                    <img alt=\"\" src=\"");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 9404, 25, false });
                            __w.Write(GARTATRO.General.PathPrefix());
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 9429, 246, true });
                            __w.Write("images/bar.png\"/>\r\n                                                </td>\r\n                                                <td style=\"border: none;\">\r\n                                                    <span style=\"float: left;\"><a style=\"color: ");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 9675, 30, false });
                            __w.Write(System.Web.HttpUtility.HtmlEncode(result.Rows[i]["color"]));
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 9705, 28, true });
                            __w.Write("; font-weight: bold;\" href=\"");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 9733, 27, false });
                            __w.Write(GARTATRO.General.PathPrefix());
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 9760, 27, true });
                            __w.Write("helpdesk/Tickets.aspx?prio=");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 9787, 44, false });
                            // The priority value is written into the href as is, without URL or
                            // HTML encoding.
                            __w.Write(result.Rows[i]["priority"].ToString());
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 9831, 2, true });
                            __w.Write("\">");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 9833, 124, false });
                            // The link text is the cached Priority name for this priority value,
                            // HTML-encoded.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Priority, GARTATRO.Enums.TranslationAttribute.Name, result.Rows[i]["priority"].ToString(), null)));
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 9957, 112, true });
                            __w.Write("</a></span>\r\n                                                </td>\r\n                                            ");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 10069, 321, false });
                            filterpriovalue = result.Rows[i]["priority"].ToString();
                            filterfield = "prio";
                            break;
                        // Ticket type grouping shows the row's icon from helpdesk/icons/ and a
                        // link to type=tickettypeid. The link's color and text come from the
                        // cached TicketType item.
                        case "3":
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 10390, 147, true });
                            __w.Write("\r\n                                                <td style=\"border: none;\">\r\n                                                    <img alt=\"\" src=\"");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 10537, 25, false });
                            __w.Write(GARTATRO.General.PathPrefix());
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 10562, 15, true });
                            __w.Write("helpdesk/icons/");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 10577, 29, false });
                            // The icon value is written into the src attribute without encoding.
                            __w.Write(result.Rows[i]["icon"]);
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 10606, 232, true });
                            __w.Write("\"/>\r\n                                                </td>\r\n                                                <td style=\"border: none;\">\r\n                                                    <span style=\"float: left;\"><a style=\"color: ");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 10838, 132, false });
                            // The color is the TicketType item's Color attribute from the cache,
                            // not a column of result. It is HTML-encoded into the inline style.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Color, result.Rows[i]["tickettypeid"].ToString(), null)));
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 10970, 28, true });
                            __w.Write("; font-weight: bold;\" href=\"");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 10998, 27, false });
                            __w.Write(GARTATRO.General.PathPrefix());
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 11025, 27, true });
                            __w.Write("helpdesk/Tickets.aspx?type=");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 11052, 48, false });
                            __w.Write(result.Rows[i]["tickettypeid"].ToString());
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 11100, 2, true });
                            __w.Write("\">");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 11102, 129, false });
                            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Name, result.Rows[i]["tickettypeid"].ToString(), null)));
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 11231, 112, true });
                            __w.Write("</a></span>\r\n                                                </td>\r\n                                            ");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 11343, 325, false });
                            // The type filter uses the tickettypeid column under the name "type".
                            filterpriovalue = result.Rows[i]["tickettypeid"].ToString();
                            filterfield = "type";
                            break;
                        // Source grouping shows the row's icon from images/ and links to
                        // src=sourceid. Its text is the Tr.Do result for uname.
                        case "4":
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 11668, 147, true });
                            __w.Write("\r\n                                                <td style=\"border: none;\">\r\n                                                    <img alt=\"\" src=\"");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 11815, 25, false });
                            __w.Write(GARTATRO.General.PathPrefix());
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 11840, 7, true });
                            __w.Write("images/");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 11847, 29, false });
                            __w.Write(result.Rows[i]["icon"]);
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 11876, 267, true });
                            __w.Write("\"/>\r\n                                                </td>\r\n                                                <td style=\"border: none;\">\r\n                                                    <span style=\"float: left;\"><a style=\"font-weight: bold;\" href=\"");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 12143, 27, false });
                            __w.Write(GARTATRO.General.PathPrefix());
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 12170, 26, true });
                            __w.Write("helpdesk/Tickets.aspx?src=");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 12196, 44, false });
                            __w.Write(result.Rows[i]["sourceid"].ToString());
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 12240, 2, true });
                            __w.Write("\">");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 12242, 48, false });
                            // The label is uname passed through Tr.Do with the Html option and
                            // written without further encoding.
                            __w.Write(GARTATRO.Tr.Do(result.Rows[i]["uname"].ToString(), GARTATRO.Tr.TranslationEncoding.Html));
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 12290, 112, true });
                            __w.Write("</a></span>\r\n                                                </td>\r\n                                            ");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 12402, 261, false });
                            // The source filter uses the sourceid column under the name "src".
                            filterpriovalue = result.Rows[i]["sourceid"].ToString();
                            filterfield = "src";
                            break;
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 12663, 126, true });
                    // Closes the inner label table and its cell. The state cells for this group
                    // follow in the same table row.
                    __w.Write("\r\n                                </tr>\r\n                            </table>\r\n                        </td>\r\n                ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 12789, 200, false });
                }
                // Moves x forward to the column whose state id equals this row's ticketstateid,
                // writing 0 for every column skipped. It writes the row's Total there and stops.
                // If the state is never found, x reaches the end, all remaining cells are zeros,
                // and later rows of the same group write no cells.
                while (x < statesarr.Count)
                {
                    // Ids are compared as strings. A result row whose state is missing from
                    // states, or that comes before the current cursor, never matches.
                    if (result.Rows[i]["ticketstateid"].ToString() == statesarr[x])
                    {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 12989, 113, true });
                        __w.Write("\r\n                        <td class=\"stateamount\">\r\n                            <a style=\"color: #5555aa;\" href=\"");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 13102, 27, false });
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 13129, 26, true });
                        // Each count links to that state and the group's filter, for example
                        // tst=3&prio=2 for the priority grouping.
                        __w.Write("helpdesk/Tickets.aspx?tst=");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 13155, 49, false });
                        __w.Write(result.Rows[i]["ticketstateid"].ToString());
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 13204, 1, true });
                        __w.Write("&");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 13205, 18, false });
                        __w.Write(filterfield);
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 13223, 1, true });
                        __w.Write("=");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 13224, 13, false });
                        __w.Write(filterpriovalue);
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 13237, 2, true });
                        __w.Write("\">");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 13239, 30, false });
                        // The Total column is written as is in the cell text. It is parsed as an
                        // integer for the sums below.
                        __w.Write(result.Rows[i]["Total"]);
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 13269, 61, true });
                        __w.Write("</a>\r\n                        </td>\r\n                        ");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 13330, 312, false });
                        // Int32.Parse throws for a Total that is empty, not numeric or outside the
                        // int range, which aborts the render. Adding to statestotalarr[x] is int
                        // arithmetic with no overflow check.
                        statestotalarr[x] = statestotalarr[x] + Int32.Parse(result.Rows[i]["Total"].ToString());
                        totalofrow = totalofrow + Int32.Parse(result.Rows[i]["Total"].ToString());
                        // Advances past the filled column and breaks out. The next result row then
                        // continues matching from the following state column.
                        x++;
                        break;
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 13642, 79, true });
                    // Zero cell for a state column that has no result row at the cursor.
                    __w.Write("\r\n                        <td class=\"stateamount\">0</td> \r\n                    ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 13721, 205, false });
                    x++;
                }
            }
            // Closes the last group, which the loop leaves open because no later row triggers the
            // group-change branch. When result is empty no body row was opened, so nothing is
            // padded or closed.
            if (result.Rows.Count > 0)
            {
                // Pads the last group's remaining state columns with 0, the same way the
                // group-change branch does for earlier groups.
                while (x < statesarr.Count)
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 13926, 74, true });
                    __w.Write("\r\n                    <td class=\"stateamount\">0</td>\r\n                    ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14000, 44, false });
                    x++;
                }
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14044, 153, true });
                __w.Write("\r\n                <td class=\"stateamount\" style=\"border-left: 2px solid #B6B6B6; color: #5555aa;\">\r\n                    <a style=\"color: #5555aa;\" href=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14197, 27, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14224, 22, true });
                __w.Write("helpdesk/Tickets.aspx?");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14246, 18, false });
                __w.Write(filterfield);
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14264, 1, true });
                __w.Write("=");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14265, 13, false });
                __w.Write(filterpriovalue);
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14278, 2, true });
                __w.Write("\">");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14280, 15, false });
                // totalofrow here is the last group's sum, and the link uses the filter values set
                // by that group's switch branch.
                __w.Write(totalofrow);
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14295, 64, true });
                __w.Write("</a>\r\n                </td>\r\n                </tr>\r\n            ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14359, 7, false });
            }
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14366, 104, true });
            // The final row holds the column totals and the grand total. It is written even when
            // result has no rows, in which case every column shows 0.
            __w.Write("\r\n            <tr style=\"font-weight: bold; border-top: 2px solid #B6B6B6;\">\r\n                <td>&nbsp;");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14470, 21, false });
            __w.Write(GARTATRO.Tr.Do("Total", GARTATRO.Tr.TranslationEncoding.Html));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14491, 23, true });
            __w.Write("</td>\r\n                ");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14514, 121, false });
            // x is reused as an index into states.Rows. statestotalarr was built from states.Rows
            // in the same order, so each sum is paired with its own state id.
            x = 0;
            foreach (int val in statestotalarr)
            {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14635, 106, true });
                __w.Write("\r\n                    <td class=\"stateamount\"><a style=\"color: #5555aa;\" href=\"/helpdesk/Tickets.aspx?tst=");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14741, 43, false });
                // The state id is written into the literal /helpdesk link without encoding.
                __w.Write(states.Rows[x]["ticketstateid"]);
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14784, 2, true });
                __w.Write("\">");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14786, 8, false });
                __w.Write(val);
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14794, 31, true });
                __w.Write("</a></td>\r\n                    ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14825, 81, false });
                // The grand total is the sum of the column totals. It equals the sum of all parsed
                // Total values that were matched to a column.
                totalofall = totalofall + val;
                x = x + 1;
            }
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 14906, 171, true });
            __w.Write("\r\n                <td class=\"stateamount\" style=\"border-left: 2px solid #B6B6B6; color: #5555aa; font-weight: 800;\">\r\n                    <a style=\"color: #5555aa;\" href=\"");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 15077, 27, false });
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 15104, 27, true });
            __w.Write("helpdesk/Tickets.aspx?tsts=");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 15131, 16, false });
            // The grand total link passes statesstr as its tsts value.
            __w.Write(statesstr);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 15147, 2, true });
            __w.Write("\">");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 15149, 20, false });
            __w.Write(totalofall);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 15169, 96, true });
            __w.Write("</a>\r\n                </td>\r\n            </tr>\r\n            </tbody>\r\n        </table>\r\n        ");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 15265, 21, false });
            // Writes the result of AutoRefresh(50) after the summary table, still inside the
            // widget's content div.
            __w.Write(AutoRefresh(50));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 15286, 14, true });
            __w.Write("\r\n    </div>\r\n");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 15300, 7, false });
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(widgets_statesummary_aspx __ctrl) {
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm __ctrl1 = this.__BuildControlWidgetForm();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // The form is the first and only child added to the page, so it is Controls[0] when
            // __Render__control1 renders it.
            __parser.AddParsedSubObject(__ctrl1);
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }

        /// <summary>
        /// Writes the page-level output. It first sets cache headers, then writes a script block
        /// that wires the title, the exclusion checkboxes and row highlighting for this widget, and
        /// finally renders the form. Every selector in the script includes TabControlID, so the
        /// script reaches only this widget's elements.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 415, 119, false });
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 534, 92, true });
            // On document ready, the script sets the text of the element whose id is WTitle
            // followed by TabControlID, looked up in window.top's document rather than this
            // frame's.
            __w.Write("\r\n\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $('#WTitle");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 626, 19, false });
            __w.Write(TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 645, 30, true });
            __w.Write("', window.top.document).text(\"");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 675, 48, false });
            // title is escaped with JavaScriptStringEncode because it lands inside a double-quoted
            // JavaScript string literal.
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(title));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 723, 32, true });
            __w.Write("\");\r\n        var excluded = $('#");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 755, 19, false });
            __w.Write(TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 774, 212, true });
            // Splits the hidden field's value on commas and checks the box with id stateexcl plus
            // each piece. An empty value gives a single empty piece, and the selector '#stateexcl'
            // matches no checkbox, because every box id ends with a state id.
            __w.Write("stateexclude input\').val().split(\',\');\r\n        for (var i = 0; i < excluded.length; i++) {\r\n            $(\'#stateexcl\' + excluded[i]).prop(\'checked\', true);\r\n        }\r\n    });\r\n\r\n    $(document).on(\'change\', \'#");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 986, 19, false });
            __w.Write(TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 1005, 71, true });
            // On any change inside the exclusion table, rebuilds the comma list from the data-id
            // of every checked box in document order and stores it in the hidden field. For
            // example, checked ids 2 and 5 produce "2,5".
            __w.Write("stateexcl input\', function () {\r\n        var exclst = \'\';\r\n        $(\'#");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 1076, 19, false });
            __w.Write(TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 1095, 165, true });
            __w.Write("stateexcl input:checked\').each(function () {\r\n            if (exclst != \'\') exclst += \',\';\r\n            exclst += $(this).attr(\'data-id\');\r\n        });\r\n        $(\'#");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 1260, 19, false });
            __w.Write(TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 1279, 84, true });
            // Clicking a body row of the summary table toggles the statebluebg class. A row that
            // lacks it first clears the class from every body row, so at most one row is
            // highlighted at a time.
            __w.Write("stateexclude input\').val(exclst);\r\n    });\r\n\r\n    $(document).on(\'click\', \'#statetbl");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 1363, 19, false });
            __w.Write(TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 1382, 149, true });
            __w.Write(" tbody tr\', function () {\r\n        if ($(this).hasClass(\'statebluebg\')) $(this).removeClass(\'statebluebg\');\r\n        else {\r\n            $(\'#statetbl");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 1531, 19, false });
            __w.Write(TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 1550, 365, true });
            __w.Write(" tbody tr').removeClass('statebluebg');\r\n            $(this).addClass('statebluebg');\r\n        }\r\n    });\r\n</script>\r\n");
            __PageInspector_EndRenderTracing(new object[] { __w });
            // Controls[0] is the form built in __BuildControlTree. Rendering it runs
            // __RenderWidgetForm.
            parameterContainer.Controls[0].RenderControl(__w);
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/StateSummary.aspx", 15307, 2, true });
            __w.Write("\r\n");
            __PageInspector_EndRenderTracing(new object[] { __w });
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            base.SetStringResourcePointer(ASP.widgets_statesummary_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.widgets_statesummary_aspx.__fileDependencies);
            // ValidateInput marks the request's Form, QueryString and Cookies collections for
            // checking when they are read. Input that ASP.NET treats as potentially dangerous then
            // raises HttpRequestValidationException at the point of access.
            this.Request.ValidateInput();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -2142506838;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }

        // Helper methods for PageInspector. They are hooked up dynamically so
        // that PageInspector does not have to be installed.
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        /// <summary>
        /// Resolved once during type initialisation. It is null when the helper type cannot be
        /// loaded, which turns __PageInspector_BeginRenderTracing into a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Resolved the same way as the other two fields. It is null when EndRenderTracing cannot
        /// be found, so __PageInspector_EndRenderTracing then does nothing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
