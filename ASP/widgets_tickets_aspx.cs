/*
 * Serves the tickets widget page at ~/Widgets/Tickets.aspx as a Web Forms page derived from
 * Widgets_Tickets. FrameworkInitialize builds a small control tree: the page holds one HtmlForm,
 * and the form holds one save Button. Each level gets a render delegate, so __Render__control1 and
 * __RenderWidgetForm write markup around those children. The page render sets no-cache headers and
 * writes CSS and a jQuery startup script. The form render writes a hidden edit panel with a type
 * selector and the save button, then a table with one link per row of data, or a single
 * placeholder row when there are none. Element ids and selectors carry TabControlID as a suffix,
 * so ids written for different TabControlID values stay distinct. Each write is wrapped in
 * begin/end tracing calls; these reach helpers loaded by reflection and do nothing when those
 * helpers cannot be found.
 */
#pragma warning disable 1591

namespace ASP
{
    
    
    /// <summary>
    /// widgets_tickets_aspx class.
    /// </summary>
    /// <remarks>
    /// Generated class.
    /// </remarks>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_tickets_aspx : Widgets_Tickets, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor call, so the file dependency list is built once per type
        /// and then reused by every later instance.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Handed to SetStringResourcePointer in FrameworkInitialize.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped dependency list built in the constructor; FrameworkInitialize attaches
        /// it to each page instance, and the constructor always runs before that call.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Resolved once when the type is initialized. It is null when the tracing helper type or
        /// method cannot be loaded, and then __PageInspector_SetTraceData does nothing.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = global::ASP.widgets_tickets_aspx.@__PageInspector_LoadHelper("SetTraceData");
        
        /// <summary>
        /// Same lookup for the begin-render helper; a null value turns each
        /// __PageInspector_BeginRenderTracing call into a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = global::ASP.widgets_tickets_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Same lookup for the end-render helper used by __PageInspector_EndRenderTracing; a null
        /// value disables it the same way.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = global::ASP.widgets_tickets_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
        
        #line hidden
        
        /// <summary>
        /// Sets the page's virtual path, builds the shared dependency list on first use, and raises
        /// the script timeout on the server object.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_tickets_aspx() {
            this.AppRelativeVirtualPath = "~/Widgets/Tickets.aspx";
            // Because the flag is static, only the first instance to reach this point fills
            // __fileDependencies; later instances skip the block and reuse the stored list.
            if ((global::ASP.widgets_tickets_aspx.@__initialized == false)) {
                // Both the markup file and its code-behind are listed, so either file is
                // registered as a dependency of this page.
                global::ASP.widgets_tickets_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                        "~/Widgets/Tickets.aspx",
                        "~/Widgets/Tickets.aspx.cs"});
                global::ASP.widgets_tickets_aspx.@__initialized = true;
            }
            // Server.ScriptTimeout is measured in seconds; it is assigned here, before
            // FrameworkInitialize or any rendering runs.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Creates the save button and assigns it to the save field before configuring it, so the
        /// field and the control tree hold the same instance; the button is then reported to the
        /// tracing helper.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlsave() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.save = @__ctrl;
            // The stylesheet skin is applied before CssClass and ID are set, so these explicit
            // values replace any the skin set for the same properties.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "widgetssavebutton";
            @__ctrl.ID = "save";
            // Trace entry for a built control. Slot 0 is the control and slot 1 stays null. The
            // remaining slots hold fixed numbers and a flag, passed to the helper unchanged.
            object[] __traceData = new object[5];
            __traceData[0] = @__ctrl;
            __traceData[2] = 2434;
            __traceData[3] = 68;
            __traceData[4] = false;
            // The array reaches the helper only if its method was found at type initialization;
            // otherwise the call has no effect.
            __PageInspector_SetTraceData(__traceData);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the server form, adds the save button as its only parsed child, and routes the
        /// form's rendering through __RenderWidgetForm.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlWidgetForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.WidgetForm = @__ctrl;
            @__ctrl.ID = "WidgetForm";
            // The target attribute sends submissions of this form to a window or frame named
            // frmwidget instead of the current one.
            @__ctrl.Target = "frmwidget";
            System.Web.UI.WebControls.Button __ctrl1;
            // Building the button here, before AddParsedSubObject, means the save field is already
            // set when the form receives it.
            __ctrl1 = @__BuildControlsave();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // AddParsedSubObject makes the button Controls[0] of the form, which is the index
            // __RenderWidgetForm renders. Adding a control ahead of it would change what that call
            // writes.
            __parser.AddParsedSubObject(__ctrl1);
            // With a render delegate set, the form's body comes from __RenderWidgetForm, which has
            // to render the button itself.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderWidgetForm));
            object[] __traceData = new object[5];
            __traceData[0] = @__ctrl;
            __traceData[2] = 1704;
            __traceData[3] = 56;
            __traceData[4] = false;
            __PageInspector_SetTraceData(__traceData);
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form's inner markup: a hidden edit panel with the type selector and the save
        /// button, then the tickets table. parameterContainer is the form, so Controls[0] is the
        /// save button. Inside this method the begin and end tracing calls strictly alternate. They
        /// start with an end and finish with a begin, and the pattern holds across loop iterations
        /// and the empty-table branch; keep that pairing when adding or moving a write.
        /// </summary>
        private void @__RenderWidgetForm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            object[] __traceData = new object[1];
            __traceData[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData);
            object[] __traceData1 = new object[5];
            __traceData1[0] = @__w;
            __traceData1[1] = "/Widgets/Tickets.aspx";
            __traceData1[2] = 1760;
            __traceData1[3] = 138;
            __traceData1[4] = true;
            __PageInspector_BeginRenderTracing(__traceData1);
// The edit panel starts hidden with display:none. The table id is widgettable plus TabControlID,
// the same id the startup script in __Render__control1 selects to set the type and the button
// caption.
@__w.Write("\r\n    <div class=\"editpanel\" style=\"display: none; padding: 4px;\">\r\n        <table width=\"100%\" style=\"margin-left: -3px;\" id=\"widgettable");
            object[] __traceData2 = new object[1];
            __traceData2[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData2);
            object[] __traceData3 = new object[5];
            __traceData3[0] = @__w;
            __traceData3[1] = "/Widgets/Tickets.aspx";
            __traceData3[2] = 1898;
            __traceData3[3] = 19;
            __traceData3[4] = false;
            __PageInspector_BeginRenderTracing(__traceData3);
// TabControlID is written as is, directly after the widgettable prefix, to complete the id
// attribute.
@__w.Write(this.TabControlID);
            object[] __traceData4 = new object[1];
            __traceData4[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData4);
            object[] __traceData5 = new object[5];
            __traceData5[0] = @__w;
            __traceData5[1] = "/Widgets/Tickets.aspx";
            __traceData5[2] = 1917;
            __traceData5[3] = 168;
            __traceData5[4] = true;
            __PageInspector_BeginRenderTracing(__traceData5);
// Option values 1 and 2 are the strings that type is compared against. Only type "1" adds the uid
// parameter to ticket links further down.
@__w.Write("\">\r\n            <tr>\r\n                <td>\r\n                    <select id=\"type\" name=\"type\">\r\n                        <option value=\"1\">\r\n                            ");
            object[] __traceData6 = new object[1];
            __traceData6[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData6);
            object[] __traceData7 = new object[5];
            __traceData7[0] = @__w;
            __traceData7[1] = "/Widgets/Tickets.aspx";
            __traceData7[2] = 2085;
            __traceData7[3] = 35;
            __traceData7[4] = false;
            __PageInspector_BeginRenderTracing(__traceData7);
// Option text is the result of GARTATRO.Tr.Do for the phrase, with the Html encoding option and an
// empty argument array.
@__w.Write(GARTATRO.Tr.Do("My assigned tickets", GARTATRO.Tr.TranslationEncoding.Html, new object[] {
                            }));
            object[] __traceData8 = new object[1];
            __traceData8[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData8);
            object[] __traceData9 = new object[5];
            __traceData9[0] = @__w;
            __traceData9[1] = "/Widgets/Tickets.aspx";
            __traceData9[2] = 2120;
            __traceData9[3] = 83;
            __traceData9[4] = true;
            __PageInspector_BeginRenderTracing(__traceData9);
@__w.Write("</option>\r\n                        <option value=\"2\">\r\n                            ");
            object[] __traceData10 = new object[1];
            __traceData10[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData10);
            object[] __traceData11 = new object[5];
            __traceData11[0] = @__w;
            __traceData11[1] = "/Widgets/Tickets.aspx";
            __traceData11[2] = 2203;
            __traceData11[3] = 33;
            __traceData11[4] = false;
            __PageInspector_BeginRenderTracing(__traceData11);
@__w.Write(GARTATRO.Tr.Do("My teams\' tickets", GARTATRO.Tr.TranslationEncoding.Html, new object[] {
                            }));
            object[] __traceData12 = new object[1];
            __traceData12[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData12);
            object[] __traceData13 = new object[5];
            __traceData13[0] = @__w;
            __traceData13[1] = "/Widgets/Tickets.aspx";
            __traceData13[2] = 2236;
            __traceData13[3] = 35;
            __traceData13[4] = true;
            __PageInspector_BeginRenderTracing(__traceData13);
@__w.Write("</option>\r\n                        ");
            object[] __traceData14 = new object[1];
            __traceData14[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData14);
            object[] __traceData15 = new object[5];
            __traceData15[0] = @__w;
            __traceData15[1] = "/Widgets/Tickets.aspx";
            __traceData15[2] = 2317;
            __traceData15[3] = 117;
            __traceData15[4] = true;
            __PageInspector_BeginRenderTracing(__traceData15);
@__w.Write("\r\n                    </select>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n        <br />\r\n        ");
            object[] __traceData16 = new object[1];
            __traceData16[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData16);
            // Renders the save button inside the edit panel, after the selector table and before
            // the panel's closing tag.
            parameterContainer.Controls[0].RenderControl(@__w);
            object[] __traceData17 = new object[5];
            __traceData17[0] = @__w;
            __traceData17[1] = "/Widgets/Tickets.aspx";
            __traceData17[2] = 2502;
            __traceData17[3] = 38;
            __traceData17[4] = true;
            __PageInspector_BeginRenderTracing(__traceData17);
// The tickets table id is tickettbl plus TabControlID, matching the selectors in the style block
// written by __Render__control1.
@__w.Write("\r\n    </div>\r\n    <table id=\"tickettbl");
            object[] __traceData18 = new object[1];
            __traceData18[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData18);
            object[] __traceData19 = new object[5];
            __traceData19[0] = @__w;
            __traceData19[1] = "/Widgets/Tickets.aspx";
            __traceData19[2] = 2540;
            __traceData19[3] = 19;
            __traceData19[4] = false;
            __PageInspector_BeginRenderTracing(__traceData19);
@__w.Write(this.TabControlID);
            object[] __traceData20 = new object[1];
            __traceData20[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData20);
            object[] __traceData21 = new object[5];
            __traceData21[0] = @__w;
            __traceData21[1] = "/Widgets/Tickets.aspx";
            __traceData21[2] = 2559;
            __traceData21[3] = 33;
            __traceData21[4] = true;
            __PageInspector_BeginRenderTracing(__traceData21);
@__w.Write("\">\r\n        <tbody>\r\n            ");
            object[] __traceData22 = new object[1];
            __traceData22[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData22);
            object[] __traceData23 = new object[5];
            __traceData23[0] = @__w;
            __traceData23[1] = "/Widgets/Tickets.aspx";
            __traceData23[2] = 2592;
            __traceData23[3] = 57;
            __traceData23[4] = false;
            __PageInspector_BeginRenderTracing(__traceData23);

            // Writes one linked row per DataRow in data. data must not be null. Each row needs
            // ticketstateid, color, statename and amount columns; a missing column makes the
            // DataRow indexer throw partway through rendering, after earlier rows are already
            // written.
            foreach (System.Data.DataRow row in data.Rows) {
                object[] __traceData24 = new object[1];
                __traceData24[0] = @__w;
                __PageInspector_EndRenderTracing(__traceData24);
                object[] __traceData25 = new object[5];
                __traceData25[0] = @__w;
                __traceData25[1] = "/Widgets/Tickets.aspx";
                __traceData25[2] = 2649;
                __traceData25[3] = 84;
                __traceData25[4] = true;
                __PageInspector_BeginRenderTracing(__traceData25);
// Opens the row, cell and anchor; the href value is assembled from the next several writes.
@__w.Write("\r\n            <tr>\r\n                <td valign=\"top\">\r\n                    <a href=\"");
                object[] __traceData26 = new object[1];
                __traceData26[0] = @__w;
                __PageInspector_EndRenderTracing(__traceData26);
                object[] __traceData27 = new object[5];
                __traceData27[0] = @__w;
                __traceData27[1] = "/Widgets/Tickets.aspx";
                __traceData27[2] = 2733;
                __traceData27[3] = 25;
                __traceData27[4] = false;
                __PageInspector_BeginRenderTracing(__traceData27);
// The href starts with the output of GARTATRO.General.PathPrefix(), and helpdesk/Tickets.aspx is
// appended directly with no separator added here.
@__w.Write(GARTATRO.General.PathPrefix());
                object[] __traceData28 = new object[1];
                __traceData28[0] = @__w;
                __PageInspector_EndRenderTracing(__traceData28);
                object[] __traceData29 = new object[5];
                __traceData29[0] = @__w;
                __traceData29[1] = "/Widgets/Tickets.aspx";
                __traceData29[2] = 2758;
                __traceData29[3] = 26;
                __traceData29[4] = true;
                __PageInspector_BeginRenderTracing(__traceData29);
@__w.Write("helpdesk/Tickets.aspx?tst=");
                object[] __traceData30 = new object[1];
                __traceData30[0] = @__w;
                __PageInspector_EndRenderTracing(__traceData30);
                object[] __traceData31 = new object[5];
                __traceData31[0] = @__w;
                __traceData31[1] = "/Widgets/Tickets.aspx";
                __traceData31[2] = 2784;
                __traceData31[3] = 26;
                __traceData31[4] = false;
                __PageInspector_BeginRenderTracing(__traceData31);
// ticketstateid is HTML-encoded before it becomes the value of the tst query parameter.
@__w.Write(System.Web.HttpUtility.HtmlEncode(row["ticketstateid"]));
                object[] __traceData32 = new object[1];
                __traceData32[0] = @__w;
                __PageInspector_EndRenderTracing(__traceData32);
                object[] __traceData33 = new object[5];
                __traceData33[0] = @__w;
                __traceData33[1] = "/Widgets/Tickets.aspx";
                __traceData33[2] = 2810;
                __traceData33[3] = 62;
                __traceData33[4] = false;
                __PageInspector_BeginRenderTracing(__traceData33);
// Example: if type is "1", UserID is 42 and ticketstateid is 3, the href ends in
// helpdesk/Tickets.aspx?tst=3&uid=42. If type is "2" or anything else, nothing is added and it
// ends in tst=3.
@__w.Write(type == "1" ? "&uid=" + GARTATRO.User.Current().UserID : "");
                object[] __traceData34 = new object[1];
                __traceData34[0] = @__w;
                __PageInspector_EndRenderTracing(__traceData34);
                object[] __traceData35 = new object[5];
                __traceData35[0] = @__w;
                __traceData35[1] = "/Widgets/Tickets.aspx";
                __traceData35[2] = 2872;
                __traceData35[3] = 178;
                __traceData35[4] = true;
                __PageInspector_BeginRenderTracing(__traceData35);
// Closes the href and opens the state badge, whose style attribute begins with the row's color
// value.
@__w.Write("\"\r\n                        style=\"display: inline-block; width: 95%; padding: 5px;\">\r\n                        <div>\r\n                            <span class=\"ticketstate\" style=\"");
                object[] __traceData36 = new object[1];
                __traceData36[0] = @__w;
                __PageInspector_EndRenderTracing(__traceData36);
                object[] __traceData37 = new object[5];
                __traceData37[0] = @__w;
                __traceData37[1] = "/Widgets/Tickets.aspx";
                __traceData37[2] = 3050;
                __traceData37[3] = 18;
                __traceData37[4] = false;
                __PageInspector_BeginRenderTracing(__traceData37);
// The color value is written at the start of the style attribute, and the next write begins with
// padding-top. For those later declarations to apply, the value must be one or more complete CSS
// declarations ending in a semicolon, such as background-color: red;
@__w.Write(row["color"]);
                object[] __traceData38 = new object[1];
                __traceData38[0] = @__w;
                __PageInspector_EndRenderTracing(__traceData38);
                object[] __traceData39 = new object[5];
                __traceData39[0] = @__w;
                __traceData39[1] = "/Widgets/Tickets.aspx";
                __traceData39[2] = 3068;
                __traceData39[3] = 54;
                __traceData39[4] = true;
                __PageInspector_BeginRenderTracing(__traceData39);
@__w.Write(" padding-top: 1px; padding-bottom: 1px; float: left;\">");
                object[] __traceData40 = new object[1];
                __traceData40[0] = @__w;
                __PageInspector_EndRenderTracing(__traceData40);
                object[] __traceData41 = new object[5];
                __traceData41[0] = @__w;
                __traceData41[1] = "/Widgets/Tickets.aspx";
                __traceData41[2] = 3122;
                __traceData41[3] = 22;
                __traceData41[4] = false;
                __PageInspector_BeginRenderTracing(__traceData41);
// The state name is HTML-encoded as element text; the amount written afterwards is the value's own
// string form.
@__w.Write(System.Web.HttpUtility.HtmlEncode(row["statename"]));
                object[] __traceData42 = new object[1];
                __traceData42[0] = @__w;
                __PageInspector_EndRenderTracing(__traceData42);
                object[] __traceData43 = new object[5];
                __traceData43[0] = @__w;
                __traceData43[1] = "/Widgets/Tickets.aspx";
                __traceData43[2] = 3144;
                __traceData43[3] = 104;
                __traceData43[4] = true;
                __PageInspector_BeginRenderTracing(__traceData43);
@__w.Write("</span>\r\n                            <span style=\"float: right; padding-right: 5px; font-weight: bold;\">");
                object[] __traceData44 = new object[1];
                __traceData44[0] = @__w;
                __PageInspector_EndRenderTracing(__traceData44);
                object[] __traceData45 = new object[5];
                __traceData45[0] = @__w;
                __traceData45[1] = "/Widgets/Tickets.aspx";
                __traceData45[2] = 3248;
                __traceData45[3] = 19;
                __traceData45[4] = false;
                __PageInspector_BeginRenderTracing(__traceData45);
@__w.Write(row["amount"]);
                object[] __traceData46 = new object[1];
                __traceData46[0] = @__w;
                __PageInspector_EndRenderTracing(__traceData46);
                object[] __traceData47 = new object[5];
                __traceData47[0] = @__w;
                __traceData47[1] = "/Widgets/Tickets.aspx";
                __traceData47[2] = 3267;
                __traceData47[3] = 121;
                __traceData47[4] = true;
                __PageInspector_BeginRenderTracing(__traceData47);
// Closes the amount span, the div, the anchor, the cell and the row for this ticket.
@__w.Write("</span>\r\n                        </div>\r\n                    </a>\r\n                </td>\r\n            </tr>\r\n            ");
                object[] __traceData48 = new object[1];
                __traceData48[0] = @__w;
                __PageInspector_EndRenderTracing(__traceData48);
                object[] __traceData49 = new object[5];
                __traceData49[0] = @__w;
                __traceData49[1] = "/Widgets/Tickets.aspx";
                __traceData49[2] = 3388;
                __traceData49[3] = 70;
                __traceData49[4] = false;
                // This begin call is closed either by the next iteration's first end call or,
                // after the last row, by the end call that follows the if block.
                __PageInspector_BeginRenderTracing(__traceData49);
            }
            // Checked after the loop, so the placeholder row appears only when the loop wrote
            // nothing. With three rows the loop writes three links and this block is skipped.
            if ((data.Rows.Count == 0)) {
                object[] __traceData50 = new object[1];
                __traceData50[0] = @__w;
                __PageInspector_EndRenderTracing(__traceData50);
                object[] __traceData51 = new object[5];
                __traceData51[0] = @__w;
                __traceData51[1] = "/Widgets/Tickets.aspx";
                __traceData51[2] = 3458;
                __traceData51[3] = 62;
                __traceData51[4] = true;
                __PageInspector_BeginRenderTracing(__traceData51);
@__w.Write("\r\n            <tr>\r\n                <td>\r\n                    ");
                object[] __traceData52 = new object[1];
                __traceData52[0] = @__w;
                __PageInspector_EndRenderTracing(__traceData52);
                object[] __traceData53 = new object[5];
                __traceData53[0] = @__w;
                __traceData53[1] = "/Widgets/Tickets.aspx";
                __traceData53[2] = 3520;
                __traceData53[3] = 25;
                __traceData53[4] = false;
                __PageInspector_BeginRenderTracing(__traceData53);
// The message is the result of GARTATRO.Tr.Do with the Html option, followed by a literal period.
@__w.Write(GARTATRO.Tr.Do("No tickets", GARTATRO.Tr.TranslationEncoding.Html, new object[] {
                            }));
                object[] __traceData54 = new object[1];
                __traceData54[0] = @__w;
                __PageInspector_EndRenderTracing(__traceData54);
                object[] __traceData55 = new object[5];
                __traceData55[0] = @__w;
                __traceData55[1] = "/Widgets/Tickets.aspx";
                __traceData55[2] = 3545;
                __traceData55[3] = 57;
                __traceData55[4] = true;
                __PageInspector_BeginRenderTracing(__traceData55);
@__w.Write(".\r\n                </td>\r\n            </tr>\r\n            ");
                object[] __traceData56 = new object[1];
                __traceData56[0] = @__w;
                __PageInspector_EndRenderTracing(__traceData56);
                object[] __traceData57 = new object[5];
                __traceData57[0] = @__w;
                __traceData57[1] = "/Widgets/Tickets.aspx";
                __traceData57[2] = 3602;
                __traceData57[3] = 7;
                __traceData57[4] = false;
                __PageInspector_BeginRenderTracing(__traceData57);
            }
            // Reached on both paths, so the tbody and table closing tags are written whether or
            // not any rows exist.
            object[] __traceData58 = new object[1];
            __traceData58[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData58);
            object[] __traceData59 = new object[5];
            __traceData59[0] = @__w;
            __traceData59[1] = "/Widgets/Tickets.aspx";
            __traceData59[2] = 3609;
            __traceData59[3] = 38;
            __traceData59[4] = true;
            __PageInspector_BeginRenderTracing(__traceData59);
@__w.Write("\r\n        </tbody>\r\n    </table>\r\n    ");
            object[] __traceData60 = new object[1];
            __traceData60[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData60);
            object[] __traceData61 = new object[5];
            __traceData61[0] = @__w;
            __traceData61[1] = "/Widgets/Tickets.aspx";
            __traceData61[2] = 3647;
            __traceData61[3] = 7;
            __traceData61[4] = false;
            // The method ends on a begin call with no matching end inside it.
            __PageInspector_BeginRenderTracing(__traceData61);
        }
        
        /// <summary>
        /// Applies page settings, then builds the form and the button and attaches the page render
        /// delegate. FrameworkInitialize calls it, and the tree must be complete before rendering
        /// starts.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.widgets_tickets_aspx @__ctrl) {
            // Output is declared as HTML in UTF-8, with view state and event validation switched
            // off for this page.
            this.ContentType = "text/html";
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            // InitializeCulture runs before the form and button are created.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            // Building the form also builds the save button inside it, so the whole tree exists
            // once this call returns.
            __ctrl1 = @__BuildControlWidgetForm();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The form becomes the page's only parsed child, which __Render__control1 relies on
            // when it renders Controls[0].
            __parser.AddParsedSubObject(__ctrl1);
            // The page's own markup comes from __Render__control1 instead of the default rendering
            // of its children.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the page-level output in order: cache headers, a style block, a startup script,
        /// and then a wrapper div. The div holds an empty form, the server form and the AutoRefresh
        /// output.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            object[] __traceData = new object[5];
            __traceData[0] = @__w;
            __traceData[1] = "/Widgets/Tickets.aspx";
            __traceData[2] = 308;
            __traceData[3] = 119;
            __traceData[4] = false;
            __PageInspector_BeginRenderTracing(__traceData);

            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            this.Response.Expires = -1;
            object[] __traceData1 = new object[1];
            __traceData1[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData1);
            object[] __traceData2 = new object[5];
            __traceData2[0] = @__w;
            __traceData2[1] = "/Widgets/Tickets.aspx";
            __traceData2[2] = 427;
            __traceData2[3] = 41;
            __traceData2[4] = true;
            __PageInspector_BeginRenderTracing(__traceData2);
// Each selector is #tickettbl followed by TabControlID, so a rule matches only the table whose id
// carries the same suffix; with TabControlID 7 the selector reads #tickettbl7.
@__w.Write("\r\n<style type=\"text/css\">\r\n    #tickettbl");
            object[] __traceData3 = new object[1];
            __traceData3[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData3);
            object[] __traceData4 = new object[5];
            __traceData4[0] = @__w;
            __traceData4[1] = "/Widgets/Tickets.aspx";
            __traceData4[2] = 468;
            __traceData4[3] = 19;
            __traceData4[4] = false;
            __PageInspector_BeginRenderTracing(__traceData4);
// The same TabControlID value is written into every selector and id on the page, so all of them
// must agree for the styles and script to find their elements.
@__w.Write(this.TabControlID);
            object[] __traceData5 = new object[1];
            __traceData5[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData5);
            object[] __traceData6 = new object[5];
            __traceData6[0] = @__w;
            __traceData6[1] = "/Widgets/Tickets.aspx";
            __traceData6[2] = 487;
            __traceData6[3] = 55;
            __traceData6[4] = true;
            __PageInspector_BeginRenderTracing(__traceData6);
@__w.Write("\r\n    {\r\n        width: 100%;   \r\n    }\r\n    #tickettbl");
            object[] __traceData7 = new object[1];
            __traceData7[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData7);
            object[] __traceData8 = new object[5];
            __traceData8[0] = @__w;
            __traceData8[1] = "/Widgets/Tickets.aspx";
            __traceData8[2] = 542;
            __traceData8[3] = 19;
            __traceData8[4] = false;
            __PageInspector_BeginRenderTracing(__traceData8);
@__w.Write(this.TabControlID);
            object[] __traceData9 = new object[1];
            __traceData9[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData9);
            object[] __traceData10 = new object[5];
            __traceData10[0] = @__w;
            __traceData10[1] = "/Widgets/Tickets.aspx";
            __traceData10[2] = 561;
            __traceData10[3] = 57;
            __traceData10[4] = true;
            __PageInspector_BeginRenderTracing(__traceData10);
@__w.Write(" a \r\n    {\r\n        color: black; \r\n    }\r\n    #tickettbl");
            object[] __traceData11 = new object[1];
            __traceData11[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData11);
            object[] __traceData12 = new object[5];
            __traceData12[0] = @__w;
            __traceData12[1] = "/Widgets/Tickets.aspx";
            __traceData12[2] = 618;
            __traceData12[3] = 19;
            __traceData12[4] = false;
            __PageInspector_BeginRenderTracing(__traceData12);
@__w.Write(this.TabControlID);
            object[] __traceData13 = new object[1];
            __traceData13[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData13);
            object[] __traceData14 = new object[5];
            __traceData14[0] = @__w;
            __traceData14[1] = "/Widgets/Tickets.aspx";
            __traceData14[2] = 637;
            __traceData14[3] = 132;
            __traceData14[4] = true;
            __PageInspector_BeginRenderTracing(__traceData14);
@__w.Write(" a > span:first-child\r\n    {\r\n        padding-top: 5px;\r\n        padding-bottom: 10px;\r\n        width: 140px;\r\n    }\r\n    #tickettbl");
            object[] __traceData15 = new object[1];
            __traceData15[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData15);
            object[] __traceData16 = new object[5];
            __traceData16[0] = @__w;
            __traceData16[1] = "/Widgets/Tickets.aspx";
            __traceData16[2] = 769;
            __traceData16[3] = 19;
            __traceData16[4] = false;
            __PageInspector_BeginRenderTracing(__traceData16);
@__w.Write(this.TabControlID);
            object[] __traceData17 = new object[1];
            __traceData17[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData17);
            object[] __traceData18 = new object[5];
            __traceData18[0] = @__w;
            __traceData18[1] = "/Widgets/Tickets.aspx";
            __traceData18[2] = 788;
            __traceData18[3] = 80;
            __traceData18[4] = true;
            __PageInspector_BeginRenderTracing(__traceData18);
@__w.Write(" a:hover\r\n    {\r\n        background-color: whitesmoke;   \r\n    }\r\n    #tickettbl");
            object[] __traceData19 = new object[1];
            __traceData19[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData19);
            object[] __traceData20 = new object[5];
            __traceData20[0] = @__w;
            __traceData20[1] = "/Widgets/Tickets.aspx";
            __traceData20[2] = 868;
            __traceData20[3] = 19;
            __traceData20[4] = false;
            __PageInspector_BeginRenderTracing(__traceData20);
@__w.Write(this.TabControlID);
            object[] __traceData21 = new object[1];
            __traceData21[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData21);
            object[] __traceData22 = new object[5];
            __traceData22[0] = @__w;
            __traceData22[1] = "/Widgets/Tickets.aspx";
            __traceData22[2] = 887;
            __traceData22[3] = 85;
            __traceData22[4] = true;
            __PageInspector_BeginRenderTracing(__traceData22);
@__w.Write(" tbody tr td:first-child img\r\n    {\r\n        margin-right: 6px;\r\n    }\r\n    tickettbl");
            object[] __traceData23 = new object[1];
            __traceData23[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData23);
            object[] __traceData24 = new object[5];
            __traceData24[0] = @__w;
            __traceData24[1] = "/Widgets/Tickets.aspx";
            __traceData24[2] = 972;
            __traceData24[3] = 19;
            __traceData24[4] = false;
            __PageInspector_BeginRenderTracing(__traceData24);
@__w.Write(this.TabControlID);
            object[] __traceData25 = new object[1];
            __traceData25[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData25);
            object[] __traceData26 = new object[5];
            __traceData26[0] = @__w;
            __traceData26[1] = "/Widgets/Tickets.aspx";
            __traceData26[2] = 991;
            __traceData26[3] = 319;
            __traceData26[4] = true;
            __PageInspector_BeginRenderTracing(__traceData26);
// The script runs on document ready. It looks up WTitle plus TabControlID in window.top.document,
// so the element it changes has to exist in the top-level window.
@__w.Write(" a:hover span\r\n    {\r\n        text-decoration: none;\r\n    }\r\n</style>\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $('#WTitle");
            object[] __traceData27 = new object[1];
            __traceData27[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData27);
            object[] __traceData28 = new object[5];
            __traceData28[0] = @__w;
            __traceData28[1] = "/Widgets/Tickets.aspx";
            __traceData28[2] = 1310;
            __traceData28[3] = 19;
            __traceData28[4] = false;
            __PageInspector_BeginRenderTracing(__traceData28);
@__w.Write(this.TabControlID);
            object[] __traceData29 = new object[1];
            __traceData29[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData29);
            object[] __traceData30 = new object[5];
            __traceData30[0] = @__w;
            __traceData30[1] = "/Widgets/Tickets.aspx";
            __traceData30[2] = 1329;
            __traceData30[3] = 30;
            __traceData30[4] = true;
            __PageInspector_BeginRenderTracing(__traceData30);
// The second argument to jQuery, window.top.document, makes the lookup run in the top-level
// window's document instead of this page's.
@__w.Write("\', window.top.document).html(\"");
            object[] __traceData31 = new object[1];
            __traceData31[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData31);
            object[] __traceData32 = new object[5];
            __traceData32[0] = @__w;
            __traceData32[1] = "/Widgets/Tickets.aspx";
            __traceData32[2] = 1359;
            __traceData32[3] = 31;
            __traceData32[4] = false;
            __PageInspector_BeginRenderTracing(__traceData32);
// title passes through GARTATRO.Strings.CamelCase and is placed inside a double-quoted JavaScript
// string that is handed to .html().
@__w.Write(GARTATRO.Strings.CamelCase(title));
            object[] __traceData33 = new object[1];
            __traceData33[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData33);
            object[] __traceData34 = new object[5];
            __traceData34[0] = @__w;
            __traceData34[1] = "/Widgets/Tickets.aspx";
            __traceData34[2] = 1390;
            __traceData34[3] = 28;
            __traceData34[4] = true;
            __PageInspector_BeginRenderTracing(__traceData34);
@__w.Write("\");\r\n        $(\'#widgettable");
            object[] __traceData35 = new object[1];
            __traceData35[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData35);
            object[] __traceData36 = new object[5];
            __traceData36[0] = @__w;
            __traceData36[1] = "/Widgets/Tickets.aspx";
            __traceData36[2] = 1418;
            __traceData36[3] = 19;
            __traceData36[4] = false;
            __PageInspector_BeginRenderTracing(__traceData36);
@__w.Write(this.TabControlID);
            object[] __traceData37 = new object[1];
            __traceData37[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData37);
            object[] __traceData38 = new object[5];
            __traceData38[0] = @__w;
            __traceData38[1] = "/Widgets/Tickets.aspx";
            __traceData38[2] = 1437;
            __traceData38[3] = 14;
            __traceData38[4] = true;
            __PageInspector_BeginRenderTracing(__traceData38);
// Selects the current type in this instance's dropdown; with TabControlID 7 and type 2 the written
// line is $('#widgettable7 #type').val('2');
@__w.Write(" #type\').val(\'");
            object[] __traceData39 = new object[1];
            __traceData39[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData39);
            object[] __traceData40 = new object[5];
            __traceData40[0] = @__w;
            __traceData40[1] = "/Widgets/Tickets.aspx";
            __traceData40[2] = 1451;
            __traceData40[3] = 11;
            __traceData40[4] = false;
            __PageInspector_BeginRenderTracing(__traceData40);
// type is written between single quotes as the value of the select, so it matches an option only
// when it equals "1" or "2".
@__w.Write(type);
            object[] __traceData41 = new object[1];
            __traceData41[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData41);
            object[] __traceData42 = new object[5];
            __traceData42[0] = @__w;
            __traceData42[1] = "/Widgets/Tickets.aspx";
            __traceData42[2] = 1462;
            __traceData42[3] = 28;
            __traceData42[4] = true;
            __PageInspector_BeginRenderTracing(__traceData42);
@__w.Write("\');\r\n        $(\'#widgettable");
            object[] __traceData43 = new object[1];
            __traceData43[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData43);
            object[] __traceData44 = new object[5];
            __traceData44[0] = @__w;
            __traceData44[1] = "/Widgets/Tickets.aspx";
            __traceData44[2] = 1490;
            __traceData44[3] = 19;
            __traceData44[4] = false;
            __PageInspector_BeginRenderTracing(__traceData44);
@__w.Write(this.TabControlID);
            object[] __traceData45 = new object[1];
            __traceData45[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData45);
            object[] __traceData46 = new object[5];
            __traceData46[0] = @__w;
            __traceData46[1] = "/Widgets/Tickets.aspx";
            __traceData46[2] = 1509;
            __traceData46[3] = 41;
            __traceData46[4] = true;
            __PageInspector_BeginRenderTracing(__traceData46);
// From the table, parent() is the edit panel, and the input inside it is the save button rendered
// by __RenderWidgetForm, so this sets the button's caption.
@__w.Write("\').parent().find(\'input\').attr(\'value\', \'");
            object[] __traceData47 = new object[1];
            __traceData47[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData47);
            object[] __traceData48 = new object[5];
            __traceData48[0] = @__w;
            __traceData48[1] = "/Widgets/Tickets.aspx";
            __traceData48[2] = 1550;
            __traceData48[3] = 63;
            __traceData48[4] = false;
            __PageInspector_BeginRenderTracing(__traceData48);
// The HTMLAttribute option is used here, where the result becomes an attribute value; the option
// and placeholder texts in the form render use the Html option.
@__w.Write(GARTATRO.Tr.Do("Save Settings", GARTATRO.Tr.TranslationEncoding.HTMLAttribute, new object[] {
                        }));
            object[] __traceData49 = new object[1];
            __traceData49[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData49);
            object[] __traceData50 = new object[5];
            __traceData50[0] = @__w;
            __traceData50[1] = "/Widgets/Tickets.aspx";
            __traceData50[2] = 1613;
            __traceData50[3] = 91;
            __traceData50[4] = true;
            __PageInspector_BeginRenderTracing(__traceData50);
// The wrapper div opens with an empty form element written as literal markup, ahead of the server
// form.
@__w.Write("\');\r\n    });\r\n    \r\n</script>\r\n<div class=\"dragbox-content\">\r\n    <form>\r\n    </form>\r\n    ");
            object[] __traceData51 = new object[1];
            __traceData51[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData51);
            // Controls[0] is the form built in __BuildControlTree, so this writes the form element
            // with the markup from __RenderWidgetForm inside it.
            parameterContainer.Controls[0].RenderControl(@__w);
            object[] __traceData52 = new object[5];
            __traceData52[0] = @__w;
            __traceData52[1] = "/Widgets/Tickets.aspx";
            __traceData52[2] = 3654;
            __traceData52[3] = 6;
            __traceData52[4] = true;
            __PageInspector_BeginRenderTracing(__traceData52);
@__w.Write("\r\n    ");
            object[] __traceData53 = new object[1];
            __traceData53[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData53);
            object[] __traceData54 = new object[5];
            __traceData54[0] = @__w;
            __traceData54[1] = "/Widgets/Tickets.aspx";
            __traceData54[2] = 3660;
            __traceData54[3] = 21;
            __traceData54[4] = false;
            __PageInspector_BeginRenderTracing(__traceData54);
// Whatever this.AutoRefresh(50) returns is written as is, after the server form and inside the
// wrapper div.
@__w.Write(this.AutoRefresh(50));
            object[] __traceData55 = new object[1];
            __traceData55[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData55);
            object[] __traceData56 = new object[5];
            __traceData56[0] = @__w;
            __traceData56[1] = "/Widgets/Tickets.aspx";
            __traceData56[2] = 3681;
            __traceData56[3] = 10;
            __traceData56[4] = true;
            __PageInspector_BeginRenderTracing(__traceData56);
// Closes the wrapper div; the end call after it closes the last begin call in this method.
@__w.Write("\r\n</div>\r\n");
            object[] __traceData57 = new object[1];
            __traceData57[0] = @__w;
            __PageInspector_EndRenderTracing(__traceData57);
        }
        
        #pragma warning disable 1028

        #region Web Form Designer generated code
        /// <summary>
        /// Runs the base setup, then points the page at the shared string resource, builds the
        /// control tree and attaches the dependency list from the constructor. Request validation
        /// is enabled last. __fileDependencies is always set by then, because construction precedes
        /// this call.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.widgets_tickets_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_tickets_aspx.@__fileDependencies);
            // ValidateInput turns on validation for request collections such as form values, query
            // string and cookies; their values are checked when later code reads them.
            this.Request.ValidateInput();
        }
        #endregion

        #pragma warning restore 1028

        /// <summary>
        /// Returns a fixed constant, the same for every instance of this page type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 638421891;
        }
        
        /// <summary>
        /// Passes straight to the base page, which runs the page lifecycle, including
        /// FrameworkInitialize and the render delegates set above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Finds a public helper method by name on a tracing type named by an assembly-qualified
        /// string. GetType is called with throwOnError and ignoreCase both false, so a missing
        /// assembly or type yields null instead of an exception, and this method then returns null.
        /// When the type is found, GetMethod returns the named public method, or null if there is
        /// none.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, " +
                "Microsoft.VisualStudio.Web.PageInspector.Tracing, " +
                "Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the helper as a static method, with the array spread as its arguments. The array
        /// length must equal the helper's parameter count or Invoke throws; callers here pass
        /// five-element arrays.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.widgets_tickets_aspx.@__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.widgets_tickets_aspx.@__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Callers pass five-element arrays holding the writer, the page path, two numbers and a
        /// flag; when the method is null the call is skipped.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.widgets_tickets_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.widgets_tickets_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Callers pass one-element arrays holding only the writer; when the method is null the
        /// call is skipped.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.widgets_tickets_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.widgets_tickets_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
    }
}

#pragma warning restore 1591
