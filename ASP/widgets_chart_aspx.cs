/*
 * Builds and renders a chart widget page on ASP.NET Web Forms. FrameworkInitialize calls
 * __BuildControlTree, which creates a settings form of eight inputs and a DataGrid, stores each
 * new control in a member of the Controls_chart base, and attaches two render delegates. At render
 * time __Render__control1 sets no-cache headers and writes jqPlot plugin script tags. When error
 * is empty it also writes a jQuery ready block whose chart options branch on charttypeselected,
 * then the widget markup around the form and either the error text or the chart and data-table
 * holders. Children are rendered by index in their parent's Controls collection, so the order of
 * the AddParsedSubObject calls fixes what each index means. Every build and render step also goes
 * through three tracing wrappers, which call helper methods found by reflection once per type and
 * do nothing when the helper type cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Linq;
    
    
    
    /// <summary>
    /// Page handler for ~/Widgets/Chart.aspx. It adds a control tree and custom rendering on top of
    /// Controls_chart, whose members it fills: charttype, report, txtshowtop, txtheight,
    /// chkdatatable, chkShowlegend, drplegendposition, save, WidgetForm and tabledata. At render it
    /// reads other inherited members: error, title, legendposition, chartdata, charttypeselected,
    /// ticks, legend, chartoptions, showlegend, height, showdata and TabControlID.
    /// IRequiresSessionState gives the handler read-write session access. The static fields are
    /// shared by every instance in the application domain.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_chart_aspx : global::Controls_chart, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        #line hidden
        
        /// <summary>
        /// Becomes true once the first instance has stored __fileDependencies. It is static, so
        /// every later construction in the application domain skips the dependency setup.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Handed to the base class through SetStringResourcePointer in FrameworkInitialize, with
        /// offset 0.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the page's two dependency paths. It is built once by the first
        /// constructor and attached to each instance by AddWrappedFileDependencies in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the page's app-relative path and builds the shared dependency list on first
        /// construction only. It then sets the script timeout, which happens on every construction.
        /// Any instance method, FrameworkInitialize included, runs after this, so
        /// __fileDependencies is already set when it is read there.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_chart_aspx() {
            string[] dependencies;
            // Assigned first, on every instance, so that later code that resolves app-relative
            // URLs against this page sees ~/Widgets/Chart.aspx as the page's location.
            this.AppRelativeVirtualPath = "~/Widgets/Chart.aspx";
            // Only the first construction does this work; every later instance reuses the stored
            // static value rather than rebuilding the array.
            if ((widgets_chart_aspx.@__initialized == false)) {
                // Two paths: the markup file and its code file. The list ties the page to both of
                // them.
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/Chart.aspx";
                dependencies[1] = "~/Widgets/chart.aspx.cs";
                // GetWrappedFileDependencies turns the plain path array into the object that
                // AddWrappedFileDependencies accepts. Keeping it in a static field means the
                // conversion runs once, not once per request.
                widgets_chart_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after the list is stored. Within a thread, the flag is never true while
                // __fileDependencies is still unassigned.
                widgets_chart_aspx.@__initialized = true;
            }
            // Runs on every construction, not just the first. ScriptTimeout is measured in
            // seconds, so 30000000 is about 347 days (30,000,000 / 86,400 ≈ 347.2).
            this.Server.ScriptTimeout = 30000000;
        }
        
        #line 51 "/Widgets/chart.aspx.cs"
        /// <summary>
        /// Creates the chart-type RadioButtonList and stores it in charttype before any property is
        /// set. It returns the list to __BuildControlWidgetForm, which adds it first, making it
        /// Controls[0] of the form. No items are created here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RadioButtonList @__BuildControlcharttype() {
            System.Web.UI.WebControls.RadioButtonList @__ctrl;
            
            #line 51 "/Widgets/chart.aspx.cs"
            // A new control on each call. Since __BuildControlTree runs once per page instance,
            // each request gets its own list.
            @__ctrl = new System.Web.UI.WebControls.RadioButtonList();
            
            #line 52 "/Widgets/chart.aspx.cs"
            // Stored in the inherited member at once, so the base class reaches the same instance
            // that the form will render.
            this.@charttype = @__ctrl;
            
            #line 53 "/Widgets/chart.aspx.cs"
            // The theme skin is applied before ID and layout are set, so the values assigned below
            // take precedence over any the skin supplies.
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 54 "/Widgets/chart.aspx.cs"
            @__ctrl.ID = "charttype";
            
            #line 55 "/Widgets/chart.aspx.cs"
            // Horizontal direction fills rows left to right instead of columns top to bottom.
            @__ctrl.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
            
            #line 56 "/Widgets/chart.aspx.cs"
            // Fixed width of 300 pixels, independent of the widget's size.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(300, System.Web.UI.WebControls.UnitType.Pixel);
            
            #line 57 "/Widgets/chart.aspx.cs"
            // With horizontal direction and 4 columns, items wrap after every fourth. For example,
            // six items give one row of four and a second row of two.
            @__ctrl.RepeatColumns = 4;
            
            #line 51 "/Widgets/chart.aspx.cs"
            // Hands the control and constant position data to the tracing helper. If the helper
            // type was not found, the call does nothing.
            this.__PageInspector_SetTraceData(@__ctrl, new System.Object[] {
                        @__ctrl, 
                        null, 
                        ((int)(9789)), 
                        ((int)(146)), 
                        ((bool)(false))});
            // Returning the control does not place it on the page; only the caller's
            // AddParsedSubObject puts it into the tree.
            return @__ctrl;
        }
        
        /// <summary>
        /// Finds a public static helper method by name on the tracing type. Type.GetType is called
        /// with throwOnError false and ignoreCase false, so an assembly or type that cannot be
        /// resolved yields null instead of an exception. GetMethod likewise returns null when no
        /// public method has the name. The three static MethodInfo fields take their values from
        /// here, and each wrapper treats null as "tracing off".
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helpers = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microso" +
                    "ft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, P" +
                    "ublicKeyToken=b03f5f7f11d50a3a", false, false);
            // A null type means the helper assembly could not be resolved in this application, and
            // the result is null as well.
            if ((helpers != null)) {
                return helpers.GetMethod(helperName);
            }
            else {
                return null;
            }
        }
        
        /// <summary>
        /// Forwards parameters to the reflected SetTraceData as a static call, which is why the
        /// Invoke target is null. The full argument list travels in parameters, whose first element
        /// is the control itself. Invoke throws if the reflected method's parameter list does not
        /// match the array's count or types.
        /// </summary>
        private void __PageInspector_SetTraceData(object __target, object[] parameters) {
            // The MethodInfo is resolved once per type. When tracing is off, each call costs one
            // null comparison and no reflection.
            if ((widgets_chart_aspx.__PageInspector_SetTraceDataMethod != null)) {
                widgets_chart_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Opens a tracing span before a chunk of output. In the render methods, Begin and End
        /// calls alternate around each literal, each expression and each child render. It has the
        /// same null guard as __PageInspector_SetTraceData.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(System.Web.UI.HtmlTextWriter __ctrl, object[] parameters) {
            if ((widgets_chart_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                widgets_chart_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the current span. Callers pass only the writer in parameters.
        /// </summary>
        private void __PageInspector_EndRenderTracing(System.Web.UI.HtmlTextWriter __ctrl, object[] parameters) {
            if ((widgets_chart_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                widgets_chart_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        #line 164 "/Widgets/chart.aspx.cs"
        /// <summary>
        /// Builds the report DropDownList with no items, then returns it to become Controls[1] of
        /// the form. View state is disabled in __BuildControlTree, so any items added to it
        /// elsewhere are not restored from view state on a postback.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlreport() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            
            #line 164 "/Widgets/chart.aspx.cs"
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            
            #line 165 "/Widgets/chart.aspx.cs"
            // Stored before the skin and ID are applied, the same order every builder here
            // follows.
            this.@report = @__ctrl;
            
            #line 166 "/Widgets/chart.aspx.cs"
            // The skin goes on before the ID is assigned, as in the other builders.
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 167 "/Widgets/chart.aspx.cs"
            @__ctrl.ID = "report";
            
            #line 164 "/Widgets/chart.aspx.cs"
            // Trace call for the report list, made after all its properties are set.
            this.__PageInspector_SetTraceData(@__ctrl, new System.Object[] {
                        @__ctrl, 
                        null, 
                        ((int)(10043)), 
                        ((int)(65)), 
                        ((bool)(false))});
            return @__ctrl;
        }
        
        #line 184 "/Widgets/chart.aspx.cs"
        /// <summary>
        /// Builds the TextBox for the "Show top" row and returns it as Controls[2] of the form. Its
        /// width is set both as a Width property and as a raw style attribute.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtshowtop() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            
            #line 184 "/Widgets/chart.aspx.cs"
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            
            #line 185 "/Widgets/chart.aspx.cs"
            this.@txtshowtop = @__ctrl;
            
            #line 186 "/Widgets/chart.aspx.cs"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 187 "/Widgets/chart.aspx.cs"
            // A percentage Width, relative to the table cell that __RenderWidgetForm wraps around
            // the box.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            
            #line 189 "/Widgets/chart.aspx.cs"
            @__ctrl.ID = "txtshowtop";
            
            #line 191 "/Widgets/chart.aspx.cs"
            // A raw style attribute, written into the markup as given, in addition to the Width
            // property set above.
            @__ctrl.Attributes["style"] = "width:40px;";
            
            #line 193 "/Widgets/chart.aspx.cs"
            // Two class names, number and required, set through the Attributes collection rather
            // than through CssClass.
            @__ctrl.Attributes["Class"] = "number required";
            
            #line 184 "/Widgets/chart.aspx.cs"
            this.__PageInspector_SetTraceData(@__ctrl, new System.Object[] {
                        @__ctrl, 
                        null, 
                        ((int)(10204)), 
                        ((int)(115)), 
                        ((bool)(false))});
            return @__ctrl;
        }
        
        #line 195 "/Widgets/chart.aspx.cs"
        /// <summary>
        /// Builds the height TextBox and returns it as Controls[3] of the form. In the form's
        /// markup it is followed by the GARTATRO.Tr.Do result for "auto/px" in parentheses. It
        /// repeats the width setup of txtshowtop but has no class attribute.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtheight() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            
            #line 195 "/Widgets/chart.aspx.cs"
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            
            #line 196 "/Widgets/chart.aspx.cs"
            this.@txtheight = @__ctrl;
            
            #line 197 "/Widgets/chart.aspx.cs"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 198 "/Widgets/chart.aspx.cs"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            
            #line 199 "/Widgets/chart.aspx.cs"
            @__ctrl.ID = "txtheight";
            
            #line 200 "/Widgets/chart.aspx.cs"
            // Same raw 40px style as txtshowtop, so both boxes in neighbouring rows get the same
            // width setting.
            @__ctrl.Attributes["style"] = "width:40px;";
            
            #line 195 "/Widgets/chart.aspx.cs"
            this.__PageInspector_SetTraceData(@__ctrl, new System.Object[] {
                        @__ctrl, 
                        null, 
                        ((int)(10413)), 
                        ((int)(91)), 
                        ((bool)(false))});
            return @__ctrl;
        }
        
        #line 208 "/Widgets/chart.aspx.cs"
        /// <summary>
        /// Builds the data-table CheckBox and returns it as Controls[4] of the form. Its caption is
        /// the literal "Show data table", set directly. The row labels in __RenderWidgetForm pass
        /// through GARTATRO.Tr.Do instead.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkdatatable() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            
            #line 208 "/Widgets/chart.aspx.cs"
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            
            #line 209 "/Widgets/chart.aspx.cs"
            this.@chkdatatable = @__ctrl;
            
            #line 210 "/Widgets/chart.aspx.cs"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 211 "/Widgets/chart.aspx.cs"
            // CheckBox renders its input first and this caption as a label after it. The label
            // click handler in the chart script relies on that order.
            @__ctrl.Text = "Show data table";
            
            #line 212 "/Widgets/chart.aspx.cs"
            @__ctrl.ID = "chkdatatable";
            
            #line 208 "/Widgets/chart.aspx.cs"
            this.__PageInspector_SetTraceData(@__ctrl, new System.Object[] {
                        @__ctrl, 
                        null, 
                        ((int)(10597)), 
                        ((int)(71)), 
                        ((bool)(false))});
            return @__ctrl;
        }
        
        #line 215 "/Widgets/chart.aspx.cs"
        /// <summary>
        /// Builds the legend CheckBox and returns it as Controls[5] of the form. __RenderWidgetForm
        /// writes it in the same table cell as drplegendposition.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkShowlegend() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            
            #line 215 "/Widgets/chart.aspx.cs"
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            
            #line 216 "/Widgets/chart.aspx.cs"
            this.@chkShowlegend = @__ctrl;
            
            #line 217 "/Widgets/chart.aspx.cs"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 218 "/Widgets/chart.aspx.cs"
            // Literal caption, like the data-table checkbox, placed after the input as a label.
            @__ctrl.Text = "Show legend";
            
            #line 219 "/Widgets/chart.aspx.cs"
            @__ctrl.ID = "chkShowlegend";
            
            #line 215 "/Widgets/chart.aspx.cs"
            this.__PageInspector_SetTraceData(@__ctrl, new System.Object[] {
                        @__ctrl, 
                        null, 
                        ((int)(10730)), 
                        ((int)(68)), 
                        ((bool)(false))});
            return @__ctrl;
        }
        
        #line 222 "/Widgets/chart.aspx.cs"
        /// <summary>
        /// First legend-position item: value "nw", text "Top-Left". __BuildControl__control3 to
        /// __BuildControl__control10 give the eight compass codes clockwise from the top-left: nw,
        /// n, ne, e, se, s, sw, w. jqPlot accepts these same codes as legend locations.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control3() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            
            #line 223 "/Widgets/chart.aspx.cs"
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            
            #line 224 "/Widgets/chart.aspx.cs"
            // The value, not the text, is what the list posts back. The text is only the caption
            // shown in the menu.
            @__ctrl.Value = "nw";
            
            #line 225 "/Widgets/chart.aspx.cs"
            @__ctrl.Text = "Top-Left";
            return @__ctrl;
        }
        
        #line 227 "/Widgets/chart.aspx.cs"
        /// <summary>
        /// Second item, "n" for the top edge.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control4() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            
            #line 228 "/Widgets/chart.aspx.cs"
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            
            #line 229 "/Widgets/chart.aspx.cs"
            @__ctrl.Value = "n";
            
            #line 230 "/Widgets/chart.aspx.cs"
            @__ctrl.Text = "Top";
            return @__ctrl;
        }
        
        #line 232 "/Widgets/chart.aspx.cs"
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control5() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            
            #line 233 "/Widgets/chart.aspx.cs"
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            
            #line 234 "/Widgets/chart.aspx.cs"
            @__ctrl.Value = "ne";
            
            #line 235 "/Widgets/chart.aspx.cs"
            @__ctrl.Text = "Top-Right";
            return @__ctrl;
        }
        
        #line 237 "/Widgets/chart.aspx.cs"
        /// <summary>
        /// Fourth item, "e", the right edge. It is the only east-side code that is neither a corner
        /// nor the default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            
            #line 238 "/Widgets/chart.aspx.cs"
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            
            #line 239 "/Widgets/chart.aspx.cs"
            @__ctrl.Value = "e";
            
            #line 240 "/Widgets/chart.aspx.cs"
            @__ctrl.Text = "Right";
            return @__ctrl;
        }
        
        #line 242 "/Widgets/chart.aspx.cs"
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control7() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            
            #line 243 "/Widgets/chart.aspx.cs"
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            
            #line 244 "/Widgets/chart.aspx.cs"
            @__ctrl.Value = "se";
            
            #line 245 "/Widgets/chart.aspx.cs"
            @__ctrl.Text = "Bottom-Right";
            return @__ctrl;
        }
        
        #line 247 "/Widgets/chart.aspx.cs"
        /// <summary>
        /// Sixth item, "s", the bottom edge.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control8() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            
            #line 248 "/Widgets/chart.aspx.cs"
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            
            #line 249 "/Widgets/chart.aspx.cs"
            @__ctrl.Value = "s";
            
            #line 250 "/Widgets/chart.aspx.cs"
            @__ctrl.Text = "Bottom";
            return @__ctrl;
        }
        
        #line 252 "/Widgets/chart.aspx.cs"
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control9() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            
            #line 253 "/Widgets/chart.aspx.cs"
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            
            #line 254 "/Widgets/chart.aspx.cs"
            @__ctrl.Value = "sw";
            
            #line 255 "/Widgets/chart.aspx.cs"
            @__ctrl.Text = "Bottom-Left";
            return @__ctrl;
        }
        
        #line 257 "/Widgets/chart.aspx.cs"
        /// <summary>
        /// Last item, "w", the left edge, which brings the clockwise order back next to "nw".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control10() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            
            #line 258 "/Widgets/chart.aspx.cs"
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            
            #line 259 "/Widgets/chart.aspx.cs"
            @__ctrl.Value = "w";
            
            #line 260 "/Widgets/chart.aspx.cs"
            @__ctrl.Text = "Left";
            return @__ctrl;
        }
        
        #line 221 "/Widgets/chart.aspx.cs"
        /// <summary>
        /// Fills the item collection passed in by __BuildControldrplegendposition. Add appends, so
        /// the menu order is exactly the call order here. No item is marked Selected, so the
        /// DropDownList shows the first item, "nw" (Top-Left), until something else selects a
        /// value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control2(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl3;
            ListItem @__ctrl4;
            ListItem @__ctrl5;
            ListItem @__ctrl6;
            ListItem @__ctrl7;
            ListItem @__ctrl8;
            ListItem @__ctrl9;
            ListItem @__ctrl10;
            
            #line 222 "/Widgets/chart.aspx.cs"
            // Each item is built and then appended in turn. Swapping two build-and-add pairs would
            // reorder the menu but leave every value unchanged.
            @__ctrl3 = this.@__BuildControl__control3();
            
            #line 221 "/Widgets/chart.aspx.cs"
            // Items go into the list's ListItemCollection, not into any Controls collection, so
            // they never count in the child indexes used by the render methods.
            @__ctrl.Add(@__ctrl3);
            
            #line 227 "/Widgets/chart.aspx.cs"
            @__ctrl4 = this.@__BuildControl__control4();
            
            #line 221 "/Widgets/chart.aspx.cs"
            @__ctrl.Add(@__ctrl4);
            
            #line 232 "/Widgets/chart.aspx.cs"
            @__ctrl5 = this.@__BuildControl__control5();
            
            #line 221 "/Widgets/chart.aspx.cs"
            @__ctrl.Add(@__ctrl5);
            
            #line 237 "/Widgets/chart.aspx.cs"
            @__ctrl6 = this.@__BuildControl__control6();
            
            #line 221 "/Widgets/chart.aspx.cs"
            @__ctrl.Add(@__ctrl6);
            
            #line 242 "/Widgets/chart.aspx.cs"
            @__ctrl7 = this.@__BuildControl__control7();
            
            #line 221 "/Widgets/chart.aspx.cs"
            @__ctrl.Add(@__ctrl7);
            
            #line 247 "/Widgets/chart.aspx.cs"
            @__ctrl8 = this.@__BuildControl__control8();
            
            #line 221 "/Widgets/chart.aspx.cs"
            @__ctrl.Add(@__ctrl8);
            
            #line 252 "/Widgets/chart.aspx.cs"
            @__ctrl9 = this.@__BuildControl__control9();
            
            #line 221 "/Widgets/chart.aspx.cs"
            @__ctrl.Add(@__ctrl9);
            
            #line 257 "/Widgets/chart.aspx.cs"
            @__ctrl10 = this.@__BuildControl__control10();
            
            #line 221 "/Widgets/chart.aspx.cs"
            @__ctrl.Add(@__ctrl10);
        }
        
        #line 263 "/Widgets/chart.aspx.cs"
        /// <summary>
        /// Builds the legend-position DropDownList and returns it as Controls[6] of the form. Its
        /// items are filled after the ID and skin are set.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControldrplegendposition() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            
            #line 263 "/Widgets/chart.aspx.cs"
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            
            #line 264 "/Widgets/chart.aspx.cs"
            this.@drplegendposition = @__ctrl;
            
            #line 265 "/Widgets/chart.aspx.cs"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 266 "/Widgets/chart.aspx.cs"
            @__ctrl.ID = "drplegendposition";
            
            #line 221 "/Widgets/chart.aspx.cs"
            // Passes the list's own Items collection, so the eight ListItems belong to this
            // DropDownList. Only the list itself is later added to the form.
            this.@__BuildControl__control2(@__ctrl.Items);
            
            #line 263 "/Widgets/chart.aspx.cs"
            this.__PageInspector_SetTraceData(@__ctrl, new System.Object[] {
                        @__ctrl, 
                        null, 
                        ((int)(10810)), 
                        ((int)(814)), 
                        ((bool)(false))});
            return @__ctrl;
        }
        
        #line 317 "/Widgets/chart.aspx.cs"
        /// <summary>
        /// Builds the submit Button and returns it as Controls[7] of the form, the last child.
        /// Because it sits inside WidgetForm, clicking it posts that form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlsave() {
            System.Web.UI.WebControls.Button @__ctrl;
            
            #line 317 "/Widgets/chart.aspx.cs"
            @__ctrl = new System.Web.UI.WebControls.Button();
            
            #line 318 "/Widgets/chart.aspx.cs"
            this.@save = @__ctrl;
            
            #line 319 "/Widgets/chart.aspx.cs"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 320 "/Widgets/chart.aspx.cs"
            // Two CSS classes in one string, separated by a space: widgetssavebutton and
            // chartSubmit.
            @__ctrl.CssClass = "widgetssavebutton chartSubmit";
            
            #line 321 "/Widgets/chart.aspx.cs"
            @__ctrl.ID = "save";
            
            #line 317 "/Widgets/chart.aspx.cs"
            this.__PageInspector_SetTraceData(@__ctrl, new System.Object[] {
                        @__ctrl, 
                        null, 
                        ((int)(11695)), 
                        ((int)(79)), 
                        ((bool)(false))});
            return @__ctrl;
        }
        
        #line 179 "/Widgets/chart.aspx.cs"
        /// <summary>
        /// Builds the settings form. It creates the HtmlForm and stores it in WidgetForm, then
        /// builds and adds the eight inputs, and last attaches __RenderWidgetForm. The add order
        /// fixes the indexes that __RenderWidgetForm uses: 0 charttype, 1 report, 2 txtshowtop, 3
        /// txtheight, 4 chkdatatable, 5 chkShowlegend, 6 drplegendposition, 7 save. The form is
        /// returned to __BuildControlTree, which makes it the page's first child.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlWidgetForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
            #line 179 "/Widgets/chart.aspx.cs"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 180 "/Widgets/chart.aspx.cs"
            this.@WidgetForm = @__ctrl;
            
            #line 181 "/Widgets/chart.aspx.cs"
            // Set as a raw class attribute, because HtmlForm has no CssClass property.
            @__ctrl.Attributes["class"] = "frmwidget";
            
            #line 182 "/Widgets/chart.aspx.cs"
            @__ctrl.ID = "WidgetForm";
            
            #line 183 "/Widgets/chart.aspx.cs"
            // The target attribute sends the form's response to the window or frame named
            // frmwidget instead of replacing the current document.
            @__ctrl.Target = "frmwidget";
            
            #line 51 "/Widgets/chart.aspx.cs"
            System.Web.UI.WebControls.RadioButtonList @__ctrl11;
            // Each child is built just before it is added. Building two children and adding them
            // in a different order would shift the indexes in __RenderWidgetForm.
            @__ctrl11 = this.@__BuildControlcharttype();
            
            #line 179 "/Widgets/chart.aspx.cs"
            // AddParsedSubObject through IParserAccessor is how the form receives its children.
            // Each call appends one child to the form's Controls collection.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 59 "/Widgets/chart.aspx.cs"
            @__parser.AddParsedSubObject(@__ctrl11);
            
            #line 164 "/Widgets/chart.aspx.cs"
            System.Web.UI.WebControls.DropDownList @__ctrl12;
            @__ctrl12 = this.@__BuildControlreport();
            
            #line 179 "/Widgets/chart.aspx.cs"
            @__parser.AddParsedSubObject(@__ctrl12);
            
            #line 184 "/Widgets/chart.aspx.cs"
            System.Web.UI.WebControls.TextBox @__ctrl13;
            @__ctrl13 = this.@__BuildControltxtshowtop();
            
            #line 179 "/Widgets/chart.aspx.cs"
            @__parser.AddParsedSubObject(@__ctrl13);
            
            #line 195 "/Widgets/chart.aspx.cs"
            System.Web.UI.WebControls.TextBox @__ctrl14;
            @__ctrl14 = this.@__BuildControltxtheight();
            
            #line 179 "/Widgets/chart.aspx.cs"
            @__parser.AddParsedSubObject(@__ctrl14);
            
            #line 208 "/Widgets/chart.aspx.cs"
            System.Web.UI.WebControls.CheckBox @__ctrl15;
            @__ctrl15 = this.@__BuildControlchkdatatable();
            
            #line 179 "/Widgets/chart.aspx.cs"
            @__parser.AddParsedSubObject(@__ctrl15);
            
            #line 215 "/Widgets/chart.aspx.cs"
            System.Web.UI.WebControls.CheckBox @__ctrl16;
            @__ctrl16 = this.@__BuildControlchkShowlegend();
            
            #line 179 "/Widgets/chart.aspx.cs"
            @__parser.AddParsedSubObject(@__ctrl16);
            
            #line 263 "/Widgets/chart.aspx.cs"
            System.Web.UI.WebControls.DropDownList @__ctrl17;
            @__ctrl17 = this.@__BuildControldrplegendposition();
            
            #line 179 "/Widgets/chart.aspx.cs"
            @__parser.AddParsedSubObject(@__ctrl17);
            
            #line 317 "/Widgets/chart.aspx.cs"
            System.Web.UI.WebControls.Button @__ctrl18;
            // save is built and added last, so it is Controls[7]. Any child inserted after it
            // would get index 8, which __RenderWidgetForm never renders.
            @__ctrl18 = this.@__BuildControlsave();
            
            #line 179 "/Widgets/chart.aspx.cs"
            @__parser.AddParsedSubObject(@__ctrl18);
            
            #line 179 "/Widgets/chart.aspx.cs"
            // Replaces the form's default rendering of its children. From here on, only
            // __RenderWidgetForm decides what is written and where each child appears, so a child
            // added above but not named there does not show.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderWidgetForm));
            
            #line 179 "/Widgets/chart.aspx.cs"
            // Trace call for the whole form, made after all its children are attached.
            this.__PageInspector_SetTraceData(@__ctrl, new System.Object[] {
                        @__ctrl, 
                        null, 
                        ((int)(9551)), 
                        ((int)(74)), 
                        ((bool)(false))});
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form's inner HTML: a hidden div.editpanel holding a table whose rows pair a
        /// colon-terminated label with one or more children, with the save button after the table.
        /// Labels are GARTATRO.Tr.Do results requested with the Html encoding option.
        /// parameterContainer is the form, so Controls[n] is the nth child added in
        /// __BuildControlWidgetForm. Adding, removing or reordering children there changes what
        /// each index here renders.
        /// </summary>
        private void __RenderWidgetForm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(9625)), 
                        ((int)(121)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // The panel is written with display: none, so none of the settings are visible when
            // the page first loads. The table spans the full width, and the label column is 68
            // pixels wide.
            __w.Write("\r\n    <div class=\"editpanel\" style=\"display: none\">\r\n      <table width=\"10" +
                    "0%\">\r\n        <tr>\r\n          <td width=\"68\"> ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(9746)), 
                        ((int)(21)), 
                        ((bool)(false))});
            #line 123 "/Widgets/chart.aspx.cs"
            // First label: the Tr.Do result for "Chart", requested with the Html encoding option.
            __w.Write(GARTATRO.Tr.Do("Chart", GARTATRO.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(9767)), 
                        ((int)(22)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // A colon ends the label cell, and the next cell opens for the control.
            __w.Write(":</td>\r\n          <td>");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            #line 126 "/Widgets/chart.aspx.cs"
            // Controls[0]: the charttype radio list.
            parameterContainer.Controls[0].RenderControl(__w);
            
            #line default
            #line hidden
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(9935)), 
                        ((int)(64)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n          <td>");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(9999)), 
                        ((int)(22)), 
                        ((bool)(false))});
            #line 130 "/Widgets/chart.aspx.cs"
            // Label for the second row: the Tr.Do result for "Report".
            __w.Write(GARTATRO.Tr.Do("Report", GARTATRO.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(10021)), 
                        ((int)(22)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write(":</td>\r\n          <td>");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            #line 134 "/Widgets/chart.aspx.cs"
            // Controls[1]: the report drop-down.
            parameterContainer.Controls[1].RenderControl(__w);
            
            #line default
            #line hidden
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(10108)), 
                        ((int)(50)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("</td>\r\n        </tr>\r\n        <tr>\r\n          <td>");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(10158)), 
                        ((int)(24)), 
                        ((bool)(false))});
            #line 137 "/Widgets/chart.aspx.cs"
            // Label for the third row: the Tr.Do result for "Show top".
            __w.Write(GARTATRO.Tr.Do("Show top", GARTATRO.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(10182)), 
                        ((int)(22)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write(":</td>\r\n          <td>");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            #line 141 "/Widgets/chart.aspx.cs"
            // Controls[2]: txtshowtop.
            parameterContainer.Controls[2].RenderControl(__w);
            
            #line default
            #line hidden
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(10319)), 
                        ((int)(50)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("</td>\r\n        </tr>\r\n        <tr>\r\n          <td>");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(10369)), 
                        ((int)(22)), 
                        ((bool)(false))});
            #line 144 "/Widgets/chart.aspx.cs"
            // Label for the fourth row: the Tr.Do result for "Height".
            __w.Write(GARTATRO.Tr.Do("Height", GARTATRO.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(10391)), 
                        ((int)(22)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write(":</td>\r\n          <td>");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            #line 148 "/Widgets/chart.aspx.cs"
            // Controls[3]: txtheight. A non-breaking space and an opening parenthesis come next.
            parameterContainer.Controls[3].RenderControl(__w);
            
            #line default
            #line hidden
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(10504)), 
                        ((int)(7)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("&nbsp;(");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(10511)), 
                        ((int)(23)), 
                        ((bool)(false))});
            #line 148 "/Widgets/chart.aspx.cs"
            // Hint text inside the parentheses: the Tr.Do result for "auto/px", with the same Html
            // encoding.
            __w.Write(GARTATRO.Tr.Do("auto/px", GARTATRO.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(10534)), 
                        ((int)(63)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // The next row has a single cell spanning both columns and no label.
            __w.Write(")</td>\r\n        </tr>\r\n        <tr>\r\n          <td colspan=\"2\">");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            #line 152 "/Widgets/chart.aspx.cs"
            // Controls[4]: chkdatatable, alone in its full-width row.
            parameterContainer.Controls[4].RenderControl(__w);
            
            #line default
            #line hidden
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(10668)), 
                        ((int)(62)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // One more full-width row, for the two legend controls.
            __w.Write("</td>\r\n        </tr>\r\n        <tr>\r\n          <td colspan=\"2\">");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            #line 155 "/Widgets/chart.aspx.cs"
            // Controls[5]: chkShowlegend, followed only by whitespace and then the position list
            // in the same cell.
            parameterContainer.Controls[5].RenderControl(__w);
            
            #line default
            #line hidden
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(10798)), 
                        ((int)(12)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\r\n          ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            #line 156 "/Widgets/chart.aspx.cs"
            // Controls[6]: drplegendposition, on the same line as the legend checkbox.
            parameterContainer.Controls[6].RenderControl(__w);
            
            #line default
            #line hidden
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(11624)), 
                        ((int)(71)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // Closes the table. The save button follows outside the table but still inside the
            // hidden panel.
            __w.Write("\r\n          </td>\r\n        </tr>\r\n      </table>\r\n     \r\n      \r\n      ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            #line 162 "/Widgets/chart.aspx.cs"
            // Controls[7]: the save button.
            parameterContainer.Controls[7].RenderControl(__w);
            
            #line default
            #line hidden
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(11774)), 
                        ((int)(40)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // Closes the editpanel div, which ends the form's content.
            __w.Write("\r\n      \r\n      \r\n\r\n      </div>\r\n      ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(11814)), 
                        ((int)(7)), 
                        ((bool)(false))});
        }
        
        #line 44 "/Widgets/chart.aspx.cs"
        /// <summary>
        /// Builds the DataGrid that lists the chart's data. It is not part of the form:
        /// __BuildControlTree adds it as the page's second child. __Render__control1 writes it only
        /// when error is empty and showdata is true.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DataGrid @__BuildControltabledata() {
            System.Web.UI.WebControls.DataGrid @__ctrl;
            
            #line 44 "/Widgets/chart.aspx.cs"
            @__ctrl = new System.Web.UI.WebControls.DataGrid();
            
            #line 45 "/Widgets/chart.aspx.cs"
            this.@tabledata = @__ctrl;
            
            #line 46 "/Widgets/chart.aspx.cs"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 47 "/Widgets/chart.aspx.cs"
            @__ctrl.ID = "tabledata";
            
            #line 48 "/Widgets/chart.aspx.cs"
            // A single CSS class, configtable, plus a full-width setting on the next line.
            @__ctrl.CssClass = "configtable";
            
            #line 49 "/Widgets/chart.aspx.cs"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            
            #line 44 "/Widgets/chart.aspx.cs"
            // Trace call for the grid, made after its properties are set.
            this.__PageInspector_SetTraceData(@__ctrl, new System.Object[] {
                        @__ctrl, 
                        null, 
                        ((int)(12106)), 
                        ((int)(96)), 
                        ((bool)(false))});
            return @__ctrl;
        }
        
        /// <summary>
        /// Sets page-wide options first, then builds the page's two top-level children in order:
        /// the form, as Controls[0], and the DataGrid, as Controls[1]. Last, it installs
        /// __Render__control1 as the page's render method. FrameworkInitialize calls it once per
        /// instance, passing the page itself.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(widgets_chart_aspx @__ctrl) {
            
            #line 6 "/Widgets/Chart.aspx.cs"
            // The response body is encoded as UTF-8.
            @__ctrl.ResponseEncoding = "utf-8";
            
            #line 8 "/Widgets/Chart.aspx.cs"
            // With view state off, control values after a postback come only from the posted form
            // fields. Anything set in code, such as list items, is not carried to the next
            // request.
            @__ctrl.EnableViewState = false;
            
            #line 9 "/Widgets/Chart.aspx.cs"
            // Event validation is off, so posted values for controls such as the drop-downs are
            // not checked against what was rendered.
            @__ctrl.EnableEventValidation = false;
            
            #line 10 "/Widgets/Chart.aspx.cs"
            // Called before any control is created, so the culture it sets is in effect for the
            // rest of the request, the render methods included.
            this.InitializeCulture();
            
            #line 179 "/Widgets/chart.aspx.cs"
            System.Web.UI.HtmlControls.HtmlForm @__ctrl19;
            // The form is built and added first, which makes it Controls[0] in __Render__control1.
            @__ctrl19 = this.@__BuildControlWidgetForm();
            
            #line 11 "/Widgets/chart.aspx.cs"
            // The same parser interface as for the form, now used on the page: children are
            // appended in call order.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 161 "/Widgets/Chart.aspx.cs"
            @__parser.AddParsedSubObject(@__ctrl19);
            
            #line 44 "/Widgets/chart.aspx.cs"
            System.Web.UI.WebControls.DataGrid @__ctrl20;
            @__ctrl20 = this.@__BuildControltabledata();
            
            #line 11 "/Widgets/chart.aspx.cs"
            // The grid is added second and becomes Controls[1] of the page.
            @__parser.AddParsedSubObject(@__ctrl20);
            
            #line 13 "/Widgets/chart.aspx.cs"
            // The page now renders through __Render__control1 rather than writing its children in
            // order. The form and grid appear only where that method renders them.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole page: cache headers, plugin script tags, the chart script when error is
        /// empty, then the widget container. The script and markup find each other through ids
        /// built from TabControlID: WTitle{id} for the title, chart{id} for the plot target,
        /// widget{id} for the container and dataTable{id} for the grid holder. A global variable
        /// plot{id} holds the chart. For example, with TabControlID 7 the plot draws into div
        /// chart7 and is kept in plot7.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(318)), 
                        ((int)(119)), 
                        ((bool)(false))});
            #line 16 "/Widgets/chart.aspx.cs"
            this.Response.CacheControl = "no-cache";
            
            #line 17 "/Widgets/chart.aspx.cs"
            this.Response.AddHeader("Pragma", "no-cache");
            
            #line 18 "/Widgets/chart.aspx.cs"
            this.Response.Expires = -1;
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(437)), 
                        ((int)(348)), 
                        ((bool)(true))});
            #line 23 "/Widgets/chart.aspx.cs"
            // Five jqPlot plugins: pie and bar renderers, category axis, point labels and
            // highlighter, which the options below rely on. Replace rewrites every src="jqplot/
            // prefix. For example, if PathPrefix() returned "/app/", the pie plugin would load
            // from /app/Widgets/jqplot/plugins/jqplot.pieRenderer.min.js.
            __w.Write("\r\n<script type=\"text/javascript\" src=\"jqplot/plugins/jqplot.pieRenderer.min.js\"></script>\r\n<script type=\"text/javascript\" src=\"jqplot/plugins/jqplot.barRenderer.min.js\"></script>\r\n<script type=\"text/javascript\" src=\"jqplot/plugins/jqplot.categoryAxisRenderer.min.js\"></script>\r\n<script type=\"text/javascript\" src=\"jqplot/plugins/jqplot.pointLabels.min.js\"></script>\r\n<script type=\"text/javascript\" src=\"jqplot/plugins/jqplot.highlighter.min.js\"></script>\r\n".Replace("src=\"jqplot/", "src=\"" + GARTATRO.General.PathPrefix() + "Widgets/jqplot/")); // the widget stands in the main page: its plugins asked from the site's root
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(785)), 
                        ((int)(26)), 
                        ((bool)(false))});
            #line default
            #line hidden
            #line 56 "/Widgets/Chart.aspx"
// The whole ready script is written only when error equals the empty string. A null error or any
// message skips it, and the branch near the end writes the message instead.
if (error == "") {
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(811)), 
                        ((int)(98)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // The script runs on jQuery's document ready and starts by setting the widget's title
            // text.
            __w.Write("\r\n<script type=\"text/javascript\">    \r\n   \r\n    $(document).ready(function() {" +
                    "\r\n        $(\'#WTitle");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(909)), 
                        ((int)(19)), 
                        ((bool)(false))});
            #line 58 "/Widgets/chart.aspx.cs"
            // TabControlID completes the id WTitle{id}. It is written unencoded, so it must be
            // plain id characters.
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(928)), 
                        ((int)(30)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // The lookup uses window.top.document as its context, so the title element is found in
            // the top-level window's document, not in this page's.
            __w.Write("\', window.top.document).text(\"");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(958)), 
                        ((int)(55)), 
                        ((bool)(false))});
            #line 59 "/Widgets/chart.aspx.cs"
            // The label comes from Tr.Do with the Javascript encoding option, because it lands
            // inside a double-quoted JS string.
            __w.Write(GARTATRO.Tr.Do("Chart", GARTATRO.Tr.TranslationEncoding.Javascript));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(1013)), 
                        ((int)(2)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write(": ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(1015)), 
                        ((int)(48)), 
                        ((bool)(false))});
            #line 59 "/Widgets/chart.aspx.cs"
            // title goes through JavaScriptStringEncode, so quotes or line breaks in it cannot end
            // the JS string early.
            __w.Write(HttpUtility.JavaScriptStringEncode(title));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(1063)), 
                        ((int)(108)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // Caps the chart's height to the viewport: winhei is the window height less 70 pixels,
            // and a chart div at least that tall is set to winhei. For example, a 600 px window
            // gives winhei 530, so a 700 px div becomes 530 px while a 400 px div is left alone.
            // With >=, a div of exactly 530 is also set, to the same value.
            __w.Write("\");\r\n\r\n        //CHECK height > window\r\n        var winhei = $(window).height" +
                    "() - 70;\r\n        if ($(\'#chart");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(1171)), 
                        ((int)(19)), 
                        ((bool)(false))});
            #line 62 "/Widgets/chart.aspx.cs"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(1190)), 
                        ((int)(32)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\').height() >= winhei) $(\'#chart");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(1222)), 
                        ((int)(19)), 
                        ((bool)(false))});
            #line 63 "/Widgets/chart.aspx.cs"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(1241)), 
                        ((int)(134)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\').height(winhei);\r\n\r\n        //if window is not too small -> show legend in e" +
                    "ast. otherwise show in south\r\n        var showlegend = \"");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(1375)), 
                        ((int)(20)), 
                        ((bool)(false))});
            #line 65 "/Widgets/chart.aspx.cs"
            // The JS variable showlegend is a string holding legendposition, HTML-encoded, and it
            // is later passed as the legend's location. It is unrelated to the server-side bool
            // showlegend tested further down, which only decides legend.show.
            __w.Write(HttpUtility.HtmlEncode(legendposition));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(1395)), 
                        ((int)(27)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\";\r\n        // if($(\'#chart");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(1422)), 
                        ((int)(19)), 
                        ((bool)(false))});
            #line 67 "/Widgets/chart.aspx.cs"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(1441)), 
                        ((int)(1609)), 
                        ((bool)(true))});
            #line default
            #line hidden
            #line 68 "/Widgets/chart.aspx.cs"
__w.Write("').width() < 400) showlegend = \"s\";\r\n\r\n        var data = [");
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(3050)), 
                        ((int)(24)), 
                        ((bool)(false))});
            #line 123 "/Widgets/Chart.aspx"
            // Only the first string of chartdata is written, verbatim, between the brackets of var
            // data = [...], so it must already be JavaScript array content. Enumerable.First
            // throws InvalidOperationException when chartdata is empty and ArgumentNullException
            // when it is null, which would stop the output partway through the script.
            __w.Write(Enumerable.First<string>(chartdata));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(3074)), 
                        ((int)(13)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // Closes the data array literal.
            __w.Write("]; \r\n        ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(3087)), 
                        ((int)(61)), 
                        ((bool)(false))});
            #line default
            #line hidden
            #line 124 "/Widgets/Chart.aspx"
 // The JS variables ticks and legend are declared only for non-pie charts. Both are referenced
 // only in the non-pie branches below (the axes blocks and the legend labels), so pie output never
 // names an undeclared variable. ToLower makes the test case-insensitive: "Pie" and "PIE" both
 // count as pie.
 if (charttypeselected.ToLower() != "pie") {
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(3148)), 
                        ((int)(22)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\r\n        var ticks = ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(3170)), 
                        ((int)(12)), 
                        ((bool)(false))});
            #line 125 "/Widgets/Chart.aspx"
            // Written as-is, so ticks must already be a JavaScript expression, such as an array
            // literal of category names.
            __w.Write(ticks);
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(3182)), 
                        ((int)(24)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write(";\r\n        var legend = ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(3206)), 
                        ((int)(13)), 
                        ((bool)(false))});
            #line 126 "/Widgets/Chart.aspx"
            // legend is also written verbatim and must be a JavaScript expression. The legend
            // labels option reads it later.
            __w.Write(legend);
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(3219)), 
                        ((int)(11)), 
                        ((bool)(true))});
            #line default
            #line hidden
            #line 126 "/Widgets/Chart.aspx"
 
            __w.Write(";\r\n        ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(3230)), 
                        ((int)(6)), 
                        ((bool)(false))});
            #line default
            #line hidden
            #line 127 "/Widgets/Chart.aspx"
 }
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(3236)), 
                        ((int)(24)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // The plot object is stored in a global named plot followed by TabControlID, so the
            // resize handler further down can call replot on it.
            __w.Write("\r\n\r\n            var plot");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(3260)), 
                        ((int)(19)), 
                        ((bool)(false))});
            #line 129 "/Widgets/chart.aspx.cs"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(3279)), 
                        ((int)(23)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // jqplot takes the target div id chart{id}, the data array and the options object. The
            // div is written near the end of this method, inside the ready handler's reach.
            __w.Write(" = jQuery.jqplot(\'chart");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(3302)), 
                        ((int)(19)), 
                        ((bool)(false))});
            #line 130 "/Widgets/chart.aspx.cs"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(3321)), 
                        ((int)(66)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // Opens the options object literal that the following branches fill in.
            __w.Write("\',\r\n                data,\r\n                {\r\n                    ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(3387)), 
                        ((int)(46)), 
                        ((bool)(false))});
            #line 133 "/Widgets/Chart.aspx"
 // Pie only: the grid padding is zero on all four sides, so the pie can use the full area.
 if (charttypeselected.ToLower() == "pie") {
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(3433)), 
                        ((int)(98)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\r\n                    gridPadding: { top: 0, right: 0, bottom: 0, left: 0 },\r\n       " +
                    "             ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(3531)), 
                        ((int)(5)), 
                        ((bool)(false))});
            #line 135 "/Widgets/Chart.aspx"
 }
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(3536)), 
                        ((int)(584)), 
                        ((bool)(true))});
            #line 136 "/Widgets/chart.aspx.cs"
// Options shared by every chart type: animation, and a highlighter that is shown with sizeAdjust
// 7.5. The tooltip location is chosen next.
__w.Write("\r\n                    animate: true,\r\n                    highlighter: {\r\n                        show: true,\r\n                        sizeAdjust: 7.5,\r\n                        tooltipLocation: ");
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(4120)), 
                        ((int)(47)), 
                        ((bool)(false))});
            #line default
            #line hidden
            #line 143 "/Widgets/Chart.aspx"
// Tooltip location: "n" for every non-pie type and "s" for pie. Exactly one of the two quoted
// codes is written.
if (charttypeselected.ToLower() != "pie") {
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(4167)), 
                        ((int)(3)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\"n\"");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(4170)), 
                        ((int)(11)), 
                        ((bool)(false))});
            #line 143 "/Widgets/Chart.aspx"
                                              }
            else {
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(4181)), 
                        ((int)(3)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\"s\"");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(4184)), 
                        ((int)(5)), 
                        ((bool)(false))});
            #line 143 "/Widgets/Chart.aspx"
                                                         }
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(4189)), 
                        ((int)(169)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // The highlighter leaves series order unchanged, shows no marker and uses black text.
            __w.Write(",\r\n                        bringSeriesToFront: false,\r\n                        " +
                    "showMarker: false,\r\n                        textColor: \"#000000\"\r\n          " +
                    "              ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(4358)), 
                        ((int)(47)), 
                        ((bool)(false))});
            #line 151 "/Widgets/Chart.aspx"
 // Pie tooltips skip the axis formatters and use their own format string. The comma is written
 // inside this branch because it belongs to this optional entry.
 if (charttypeselected.ToLower() == "pie") {
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(4405)), 
                        ((int)(161)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\r\n                        ,\r\n                        useAxesFormatters: fals" +
                    "e,\r\n                        formatString: \'%s : <b>%P</b> \'\r\n                   " +
                    "     ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(4566)), 
                        ((int)(6)), 
                        ((bool)(false))});
            #line 156 "/Widgets/Chart.aspx"
 }
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(4572)), 
                        ((int)(369)), 
                        ((bool)(true))});
            #line 157 "/Widgets/chart.aspx.cs"
// seriesDefaults starts with shadows off and rendererOptions.fillToZero set to true for every
// chart type. The next branch may add a bar direction inside the same rendererOptions.
__w.Write("\r\n                    },\r\n                    seriesDefaults: {\r\n                        shadow: false,\r\n                        rendererOptions: {\r\n                            fillToZero: true,");
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(4941)), 
                        ((int)(47)), 
                        ((bool)(false))});
            #line default
            #line hidden
            #line 164 "/Widgets/Chart.aspx"
// Only a type that lower-cases to exactly "bar" gets horizontal bars. Any other value writes
// nothing here.
if (charttypeselected.ToLower() == "bar") {
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(4988)), 
                        ((int)(86)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\r\n                            barDirection: \'horizontal\'\r\n                    " +
                    "        ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(5074)), 
                        ((int)(7)), 
                        ((bool)(false))});
            #line 166 "/Widgets/Chart.aspx"
 }
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(5081)), 
                        ((int)(107)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // Point labels are turned on for all series.
            __w.Write("\r\n                        },\r\n                        pointLabels: { show: " +
                    "true }\r\n                        ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(5188)), 
                        ((int)(19)), 
                        ((bool)(false))});
            #line 169 "/Widgets/Chart.aspx"
 // chartoptions follows pointLabels: { show: true } with no comma of its own, so it must be empty
 // or begin with a comma to keep the object literal valid. It is written unencoded.
 __w.Write(chartoptions);
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(5207)), 
                        ((int)(26)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\r\n                        ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(5233)), 
                        ((int)(47)), 
                        ((bool)(false))});
            #line 170 "/Widgets/Chart.aspx"
 // Pie adds a rendererOptions entry with data labels shown, a slice margin of 2 and a start angle
 // of -90.
 if (charttypeselected.ToLower() == "pie") {
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(5280)), 
                        ((int)(292)), 
                        ((bool)(true))});
            #line default
            #line hidden
            #line 171 "/Widgets/chart.aspx.cs"
__w.Write(",\r\n                        rendererOptions: {\r\n                            showDataLabels: true,\r\n                            sliceMargin: 2,\r\n                            startAngle: -90\r\n                        }");
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(5572)), 
                        ((int)(6)), 
                        ((bool)(false))});
            #line default
            #line hidden
            #line 179 "/Widgets/Chart.aspx"
 }
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(5578)), 
                        ((int)(46)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // Closes seriesDefaults.
            __w.Write("\r\n                    },\r\n                    ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(5624)), 
                        ((int)(87)), 
                        ((bool)(false))});
            #line 182 "/Widgets/Chart.aspx"
 // Axes depend on the type. Pie gets none. Bar puts the category renderer and ticks on the y axis
 // and starts x at 0, matching its horizontal bars. Any other type puts the categories on x and
 // starts y at 0. For example, charttypeselected "Bar" lower-cases to "bar" and takes the middle
 // branch.
 if (charttypeselected.ToLower() != "pie" && charttypeselected.ToLower() != "bar") {
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(5711)), 
                        ((int)(823)), 
                        ((bool)(true))});
            #line default
            #line hidden
            #line 183 "/Widgets/chart.aspx.cs"
__w.Write("\r\n                    axes: {\r\n                        xaxis: {\r\n                            renderer: $.jqplot.CategoryAxisRenderer,\r\n                            ticks: ticks\r\n                        },\r\n                        yaxis: {\r\n                            min: 0\r\n                        }\r\n                    },");
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(6534)), 
                        ((int)(70)), 
                        ((bool)(false))});
            #line default
            #line hidden
            #line 198 "/Widgets/Chart.aspx"
}
            else if (charttypeselected.ToLower() == "bar") {
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(6604)), 
                        ((int)(378)), 
                        ((bool)(true))});
            #line default
            #line hidden
            #line 199 "/Widgets/chart.aspx.cs"
__w.Write("\r\n                    axes: {\r\n                        yaxis: {\r\n                            renderer: $.jqplot.CategoryAxisRenderer,\r\n                            ticks: ticks\r\n                        },\r\n                        xaxis: {\r\n                            min: 0\r\n                        }\r\n                    },");
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(6982)), 
                        ((int)(5)), 
                        ((bool)(false))});
            #line default
            #line hidden
            #line 212 "/Widgets/Chart.aspx"
}
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(6987)), 
                        ((int)(63)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\r\n                    legend: {\r\n                        show: ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(7050)), 
                        ((int)(20)), 
                        ((bool)(false))});
            #line 216 "/Widgets/Chart.aspx"
 // legend.show is the server-side bool showlegend, written as the literal true or false.
 if (showlegend) {
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(7070)), 
                        ((int)(4)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("true");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(7074)), 
                        ((int)(12)), 
                        ((bool)(false))});
            #line 216 "/Widgets/Chart.aspx"
         }   
                else {
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(7086)), 
                        ((int)(5)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("false");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(7091)), 
                        ((int)(7)), 
                        ((bool)(false))});
            #line 216 "/Widgets/Chart.aspx"
                          }
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(7098)), 
                        ((int)(124)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // The legend is drawn inside the grid. Its location is the JS string showlegend set
            // near the top of the script.
            __w.Write(",\r\n                        placement: \"insideGrid\",\r\n                        l" +
                    "ocation: showlegend \r\n                        ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(7222)), 
                        ((int)(47)), 
                        ((bool)(false))});
            #line 220 "/Widgets/Chart.aspx"
 // Only non-pie charts set legend labels, from the legend variable declared earlier under the same
 // condition.
 if (charttypeselected.ToLower() != "pie") {
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(7269)), 
                        ((int)(93)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\r\n                        ,\r\n                        labels: legend\r\n      " +
                    "                  ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(7362)), 
                        ((int)(5)), 
                        ((bool)(false))});
            #line 222 "/Widgets/Chart.aspx"
 }
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(7367)), 
                        ((int)(134)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // Mouse tracking for the highlighter: the existing mousemove handler on the chart div
            // is removed first, so running this script again does not stack handlers.
            __w.Write("\r\n                    }\r\n            });\r\n\r\n                 \r\n\r\n\r\n     " +
                    "   //Capture mouse position for highlighter\r\n        $(\"#chart");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(7501)), 
                        ((int)(19)), 
                        ((bool)(false))});
            #line 231 "/Widgets/chart.aspx.cs"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(7520)), 
                        ((int)(39)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\").off(\"mousemove\");\r\n        $(\"#chart");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(7559)), 
                        ((int)(19)), 
                        ((bool)(false))});
            #line 232 "/Widgets/chart.aspx.cs"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(7578)), 
                        ((int)(341)), 
                        ((bool)(true))});
            #line default
            #line hidden
            #line 233 "/Widgets/chart.aspx.cs"
// The new mousemove handler stores the page coordinates in window.chartMouse on every move.
__w.Write("\").on(\"mousemove\", function (e) {\r\n            window.chartMouse = [e.pageX, e.pageY];\r\n        });\r\n        $(\"#chart");
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(7919)), 
                        ((int)(19)), 
                        ((bool)(false))});
            #line default
            #line hidden
            #line 240 "/Widgets/Chart.aspx"
    __w.Write(TabControlID);
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(7938)), 
                        ((int)(497)), 
                        ((bool)(true))});
            #line default
            #line hidden
            #line 241 "/Widgets/chart.aspx.cs"
// Leaving the chart resets window.chartMouse to null. The next statement starts from the title
// element to find the widget's box.
__w.Write("\").on(\"mouseleave\", function () {\r\n            window.chartMouse = null;\r\n        });\r\n\r\n        $(\"#WTitle");
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(8435)), 
                        ((int)(19)), 
                        ((bool)(false))});
            #line default
            #line hidden
            #line 248 "/Widgets/Chart.aspx"
  __w.Write(TabControlID); 
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(8454)), 
                        ((int)(63)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // When the nearest .drbox ancestor of the title element fires resize, the plot is
            // redrawn with resetAxes, so axis ranges are recomputed for the new size.
            __w.Write("\").closest(\'.drbox\').resize(function(event) {\r\n            plot");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(8517)), 
                        ((int)(19)), 
                        ((bool)(false))});
            #line 250 "/Widgets/chart.aspx.cs"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(8536)), 
                        ((int)(163)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // The block that follows finds the legend table inside the chart div.
            __w.Write(".replot({ resetAxes: true });\r\n        });\r\n\r\n\r\n       \r\n        \r\n        /*" +
                    " handle too big legend (ie9... still propblem) */\r\n        var legendTable =" +
                    " $(\'#chart");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(8699)), 
                        ((int)(19)), 
                        ((bool)(false))});
            #line 258 "/Widgets/chart.aspx.cs"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(8718)), 
                        ((int)(496)), 
                        ((bool)(true))});
            #line default
            #line hidden
            #line 259 "/Widgets/chart.aspx.cs"
// The legend table gets overflow: auto, then labels inside widget{id} are selected.
__w.Write("').find('table.jqplot-table-legend');\r\n        legendTable.css({ 'overflow': 'auto' });\r\n        $('#widget");
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(9214)), 
                        ((int)(18)), 
                        ((bool)(false))});
            #line default
            #line hidden
            #line 260 "/Widgets/Chart.aspx"
    __w.Write(TabControlID); 
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(9232)), 
                        ((int)(69)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // Labels inside the widget lose their for attribute. A handler delegated from document
            // then makes a click on such a label click and focus the element just before it.
            // Delegation from document also covers labels written after this script runs. prev()
            // relies on each input sitting directly before its label, which is how CheckBox and
            // RadioButtonList write them.
            __w.Write(" label\').removeAttr(\'for\');\r\n        $(document).on(\'click\', \'#widget");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(9301)), 
                        ((int)(18)), 
                        ((bool)(false))});
            #line default
            #line hidden
            #line 261 "/Widgets/Chart.aspx"
             __w.Write(TabControlID);
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(9319)), 
                        ((int)(158)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // Closes the click handler, the ready function and the script element.
            __w.Write(" label\', function() {\r\n            $(this).prev().trigger(\'click\');\r\n      " +
                    "      $(this).prev().trigger(\'focus\');\r\n        });        \r\n\r\n    });\r\n</scr" +
                    "ipt>\r\n");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(9477)), 
                        ((int)(7)), 
                        ((bool)(false))});
            #line default
            #line hidden
            #line 267 "/Widgets/Chart.aspx"
} 
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(9484)), 
                        ((int)(43)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // Widget container div widget{id}. Its first content is the settings form.
            __w.Write("\r\n\r\n<div class=\"dragbox-content\" id=\"widget");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(9527)), 
                        ((int)(18)), 
                        ((bool)(false))});
            #line 271 "/Widgets/Chart.aspx"
                       __w.Write(TabControlID);
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(9545)), 
                        ((int)(6)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\">\r\n  ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            #line 273 "/Widgets/Chart.aspx.cs"
            // Controls[0] of the page is WidgetForm, written through __RenderWidgetForm.
            parameterContainer.Controls[0].RenderControl(__w);
            
            #line default
            #line hidden
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(11821)), 
                        ((int)(6)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\r\n\r\n  ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(11827)), 
                        ((int)(30)), 
                        ((bool)(false))});
            #line default
            #line hidden
            #line 276 "/Widgets/Chart.aspx"
// Error branch: the error text is written unencoded inside span.rred. Otherwise the chart div and
// the data-table holder are written.
if (error != "") {
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(11857)), 
                        ((int)(23)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\r\n  <span class=\"rred\">");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(11880)), 
                        ((int)(12)), 
                        ((bool)(false))});
            #line 278 "/Widgets/Chart.aspx"
// Written as-is, so error must already be valid HTML text.
__w.Write(error);
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(11892)), 
                        ((int)(11)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("</span>\r\n  ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(11903)), 
                        ((int)(12)), 
                        ((bool)(false))});
            #line 279 "/Widgets/Chart.aspx"
 }
            else {
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(11915)), 
                        ((int)(18)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\r\n  <div id=\"chart");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(11933)), 
                        ((int)(18)), 
                        ((bool)(false))});
            #line 281 "/Widgets/Chart.aspx"
              // The id chart{id} matches the target named in the jqplot call, so both must use the
              // same TabControlID.
              __w.Write(TabControlID);
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(11951)), 
                        ((int)(28)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\" style=\"width:100%; height:");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(11979)), 
                        ((int)(11)), 
                        ((bool)(false))});
            #line 281 "/Widgets/Chart.aspx"
                                                           // height is written directly before "px", so it must
                                                           // be a bare number. For example, 350 gives
                                                           // height:350px. The min-height of 200px keeps a
                                                           // value such as 120 from making the chart shorter
                                                           // than 200 px.
                                                           __w.Write(height);
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(11990)), 
                        ((int)(53)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("px; min-height: 200px;\"> </div>\r\n  <div id=\"dataTable");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(12043)), 
                        ((int)(18)), 
                        ((bool)(false))});
            #line 282 "/Widgets/Chart.aspx"
              // Holder dataTable{id}. It is written even when the grid inside it is not.
              __w.Write(TabControlID);
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(12061)), 
                        ((int)(8)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\">\r\n    ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(12069)), 
                        ((int)(31)), 
                        ((bool)(false))});
            #line 283 "/Widgets/Chart.aspx"
    // The DataGrid, page child 1, is written only when showdata is true; otherwise the holder
    // stays empty. It is never written in the error branch.
    if (showdata) {
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            #line 283 "/Widgets/Chart.aspx"
            parameterContainer.Controls[1].RenderControl(__w);
            
            #line default
            #line hidden
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(12202)), 
                        ((int)(6)), 
                        ((bool)(true))});
            #line default
            #line hidden
            __w.Write("\r\n    ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(12208)), 
                        ((int)(7)), 
                        ((bool)(false))});
            #line 284 "/Widgets/Chart.aspx"
    }
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(12215)), 
                        ((int)(14)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // Closes dataTable{id}, and the chart branch ends.
            __w.Write("\r\n  </div>\r\n  ");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(12229)), 
                        ((int)(6)), 
                        ((bool)(false))});
            #line 286 "/Widgets/Chart.aspx"
 } 
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(__w, new System.Object[] {
                        __w, 
                        "/Widgets/Chart.aspx", 
                        ((int)(12235)), 
                        ((int)(12)), 
                        ((bool)(true))});
            #line default
            #line hidden
            // Closes widget{id}, the last output of the page.
            __w.Write("\r\n\r\n</div>\r\n");
            this.__PageInspector_EndRenderTracing(__w, new System.Object[] {
                        __w});
        }
        
        #line 289 "/Widgets/chart.aspx.cs"
        /// <summary>
        /// Runs once per instance when the page starts processing. It performs base setup, then
        /// sets the string resource, builds the control tree, adds the file dependencies, and last
        /// turns on request validation. Because the tree is built here, every control exists before
        /// any page event handler runs.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base class sets up first, so the tree below is built on an initialized page.
            base.FrameworkInitialize();
            // Gives the base class the shared static string resource, at offset 0.
            base.SetStringResourcePointer(widgets_chart_aspx.@__stringResource, 0);
            
            #line 10 "/Widgets/chart.aspx.cs"
            // Passes the page itself as the root. __BuildControlTree sets options on it and adds
            // its two children.
            this.@__BuildControlTree(this);
            
            #line default
            #line hidden
            // Attaches the list the constructor built once, so every instance reports the same two
            // dependencies.
            this.AddWrappedFileDependencies(widgets_chart_aspx.@__fileDependencies);
            // Turns on request validation. After this, reading Form, QueryString or Cookies values
            // that contain markup-like input throws HttpRequestValidationException. It is called
            // after the tree is built but before any control reads posted data.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns the same fixed number for this page type on every instance and request.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 973237436;
        }
        
        /// <summary>
        /// Entry point for each request to this handler. It passes the context to the base class's
        /// ProcessRequest unchanged.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Static initializers run before these fields are first used. Each one holds the reflected
        /// helper or null, and the wrappers above test for null before calling Invoke.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = widgets_chart_aspx.__PageInspector_LoadHelper("SetTraceData");
        
        /// <summary>
        /// Helper for opening a render span, or null when the helper type is missing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = widgets_chart_aspx.__PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Helper for closing a render span, resolved by the same lookup.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = widgets_chart_aspx.__PageInspector_LoadHelper("EndRenderTracing");
    }
}
