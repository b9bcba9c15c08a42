/*
 * Builds and renders a user control that hosts a visual SQL query builder: a hidden field, a
 * ScriptManager, the query-builder surface with its navigation bar, canvas, grid and status bar,
 * an UpdatePanel, Save, Execute and Save As buttons, a SQL editor and an object tree.
 * FrameworkInitialize runs once per instance, calls __BuildControlTree, and that calls one builder
 * per child in a fixed order and adds each to the control's child collection. It then installs
 * __Render__control1, which writes the surrounding HTML and reads the children back by position,
 * so the build order and render order must stay in step. Page Inspector tracing hooks are looked
 * up by reflection once per type and do nothing when the helper type cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control;
    
    
    /// <summary>
    /// Derives from QueryBuilderReport, which declares the fields assigned here (dBobjName,
    /// ScriptManager1, Save and so on) and the event handlers wired up below; this class only
    /// creates and configures the children and lays them out in HTML.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class querybuilderreport_ascx : global::QueryBuilderReport {
        
        /// <summary>
        /// Type-wide flag that the constructor sets to true when the first instance is built; it
        /// then stays true for every later instance in the same app domain.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Static string-resource handle shared by all instances; FrameworkInitialize passes it to
        /// SetStringResourcePointer with offset 0 before the child tree is built.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Only records the app-relative virtual path; the children are not created here but in
        /// FrameworkInitialize, so the typed fields stay null until that runs.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public querybuilderreport_ascx() {
            this.AppRelativeVirtualPath = "~/QueryBuilderReport.ascx";
            // The check and the set are not locked, so two threads constructing instances at the
            // same moment may both enter; this does no harm because the body only ever stores
            // true.
            if ((global::ASP.querybuilderreport_ascx.@__initialized == false)) {
                global::ASP.querybuilderreport_ascx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Creates the hidden field, stores it in the inherited dBobjName field so the code-behind
        /// can read and write its value, gives it a fixed ID and reports it to tracing;
        /// __BuildControlTree adds the returned control as child index 0.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HiddenField @__BuildControldBobjName() {
            global::System.Web.UI.WebControls.HiddenField @__ctrl;
            
#line 283 "QueryBuilderReport.ascx"
            @__ctrl = new global::System.Web.UI.WebControls.HiddenField();
            
#line default
#line hidden
            
#line 283 "QueryBuilderReport.ascx"
            // The field is assigned before the ID is set, so the code-behind sees the same
            // instance that is later added to the tree and rendered.
            this.dBobjName = @__ctrl;
            
#line default
#line hidden
            
#line 283 "QueryBuilderReport.ascx"
            // A fixed ID gives the field a stable name across requests, so the value posted back
            // by the browser is matched to this field on the next postback.
            @__ctrl.ID = "dBobjName";
            
#line default
#line hidden
            
#line 283 "QueryBuilderReport.ascx"
            // Hands the new control to the Page Inspector trace helper; when the helper was not
            // found at type load this call does nothing and the control is built the same way.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        283, 
                        48, 
                        false
                    });
            
#line default
#line hidden
            // Returned rather than added here; adding it to the parent is left to
            // __BuildControlTree so that all children are added in one place and in one order.
            return @__ctrl;
        }
        
        /// <summary>
        /// Looks up a static helper method by name on the Page Inspector trace helper type and
        /// returns null when that type or method is unavailable, so callers need only a null check.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // Passing false for throwOnError makes Type.GetType return null instead of throwing
            // when the assembly cannot be loaded; the second false keeps the type-name match
            // case-sensitive.
            System.Type traceHelpers = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers," +
                    " Microsoft.VisualStudio.Web.PageInspector.Tracing," +
                    " Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if (traceHelpers != null) {
                // GetMethod returns null when the type has no public method with this name, and
                // that null flows back to the cached field.
                return traceHelpers.GetMethod(helperName);
            }
            // Reached whenever the helper type is missing, which leaves every tracing wrapper
            // below a no-op.
            return null;
        }

        /// <summary>
        /// Static initializer, so the reflection lookup happens once per type rather than once per
        /// instance or per call; the cached MethodInfo (or null) is then shared by all instances.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

        /// <summary>
        /// Forwards the argument array to the cached helper; each element of the array becomes one
        /// argument of the helper call.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if (__PageInspector_SetTraceDataMethod != null) {
                // The target is null because the helper is a static method; Invoke spreads the
                // parameters array over the helper's own parameter list.
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Cached once per type like the SetTraceData lookup; used to open a traced region before
        /// each block of literal HTML.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        /// <summary>
        /// Called before each literal HTML write in __Render__control1 and paired with
        /// __PageInspector_EndRenderTracing right after it.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if (__PageInspector_BeginRenderTracingMethod != null) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Cached once per type; closes the region opened by the matching BeginRenderTracing call.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

        /// <summary>
        /// Takes only the writer; each call closes the most recent traced region opened for that
        /// writer.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if (__PageInspector_EndRenderTracingMethod != null) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Creates the page-level ScriptManager that UpdatePanel1 depends on; ASP.NET allows only
        /// one ScriptManager per page, so hosting this control on a page that already has one
        /// raises an error.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.ScriptManager @__BuildControlScriptManager1() {
            global::System.Web.UI.ScriptManager @__ctrl;

            #line 332 "QueryBuilderReport.ascx"
            @__ctrl = new global::System.Web.UI.ScriptManager();
            
            #line default
            #line hidden
                        
            #line 332 "QueryBuilderReport.ascx"
            // Stored in the inherited ScriptManager1 field before the ID is set, so code-behind
            // can reach it once the tree is built.
            this.ScriptManager1 = @__ctrl;
            
            #line default
            #line hidden
                        
            #line 332 "QueryBuilderReport.ascx"
            // The ScriptManager is added as child index 1, before UpdatePanel1 at index 7, so it
            // is already in the tree when the panel needs it.
            @__ctrl.ID = "ScriptManager1";
            
            #line default
            #line hidden
                        
            #line 332 "QueryBuilderReport.ascx"
            __PageInspector_SetTraceData(new object[] {
                        ((object)(@__ctrl)),
                        null,
                        332, 
                        80, 
                        false});
            
            #line default
            #line hidden
            return @__ctrl;
        }        
        
        /// <summary>
        /// Creates the main query-builder surface, applies the page's stylesheet skin, sets its ID
        /// and options, and wires its Init, SqlError and SQLUpdated events to handlers inherited
        /// from QueryBuilderReport; it becomes child index 2.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.QueryBuilderControl @__BuildControlQueryBuilderControl1() {
            global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.QueryBuilderControl @__ctrl;
            
#line 551 "QueryBuilderReport.ascx"
            @__ctrl = new global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.QueryBuilderControl();
            
#line default
#line hidden
            
#line 551 "QueryBuilderReport.ascx"
            // Assigned to the inherited field first so the event handlers wired below can reach
            // the same instance through QueryBuilderControl1.
            this.QueryBuilderControl1 = @__ctrl;
            
#line default
#line hidden
            
#line 551 "QueryBuilderReport.ascx"
            ((global::System.Web.UI.Control)(@__ctrl)).ApplyStyleSheetSkin(this.Page);
            
#line default
#line hidden
            
#line 551 "QueryBuilderReport.ascx"
            ((global::System.Web.UI.Control)(@__ctrl)).ID = "QueryBuilderControl1";
            
#line default
#line hidden
            
#line 551 "QueryBuilderReport.ascx"
            // The language and the options below are set after ApplyStyleSheetSkin, so these
            // explicit values take precedence over any skin values for the same properties.
            @__ctrl.Language = "en";
            
#line default
#line hidden
            
#line 551 "QueryBuilderReport.ascx"
            // Setting on the query-builder control itself, applied once when the control is built
            // and not changed anywhere in this class.
            @__ctrl.MultipleQueriesPerSession = true;
            
#line default
#line hidden
            
#line 551 "QueryBuilderReport.ascx"
            // Configured through the nested QueryBuilder object rather than on the control, so the
            // QueryBuilder instance must already exist right after construction.
            @__ctrl.QueryBuilder.QueryStructureTreeOptions.TreeVisible = true;
            
#line default
#line hidden
            
#line 551 "QueryBuilderReport.ascx"
            // Subscribed before the control is added to the tree, so the handler is already
            // attached when the control's Init runs during the page lifecycle.
            @__ctrl.Init += new System.EventHandler(this.QueryBuilderControl1_Init);
            
#line default
#line hidden
            
#line 551 "QueryBuilderReport.ascx"
            // Errors raised by the query builder while handling SQL are routed to the inherited
            // queryBuilder1_SqlError handler; the handler name differs from the control's field
            // name, so search for both when renaming.
            @__ctrl.SqlError += new ActiveDatabaseSoftware.ActiveQueryBuilder.SqlErrorEvenHandler(this.queryBuilder1_SqlError);
            
#line default
#line hidden
            
#line 551 "QueryBuilderReport.ascx"
            // Each SQLUpdated event from the builder calls the inherited
            // QueryBuilderControl1_OnSQLUpdated handler.
            @__ctrl.SQLUpdated += new System.EventHandler(this.QueryBuilderControl1_OnSQLUpdated);
            
#line default
#line hidden
            
#line 551 "QueryBuilderReport.ascx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        551, 
                        342, 
                        false
                    });
            
#line default
#line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the sub-query navigation bar with the same steps as the other children: create,
        /// store in the inherited field, apply skin, set the ID, trace; it becomes child index 3
        /// and renders inside the "center" div.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.SubQueryNavigationBar @__BuildControlSubQueryNavigationBar1() {
            global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.SubQueryNavigationBar @__ctrl;
            
#line 1088 "QueryBuilderReport.ascx"
            // A new instance is made on every request, since FrameworkInitialize runs for each new
            // instance of this control.
            @__ctrl = new global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.SubQueryNavigationBar();
            
#line default
#line hidden
            
#line 1088 "QueryBuilderReport.ascx"
            this.SubQueryNavigationBar1 = @__ctrl;
            
#line default
#line hidden
            
#line 1088 "QueryBuilderReport.ascx"
            ((global::System.Web.UI.Control)(@__ctrl)).ApplyStyleSheetSkin(this.Page);
            
#line default
#line hidden
            
#line 1088 "QueryBuilderReport.ascx"
            ((global::System.Web.UI.Control)(@__ctrl)).ID = "SubQueryNavigationBar1";
            
#line default
#line hidden
            
#line 1088 "QueryBuilderReport.ascx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1088, 
                        72, 
                        false
                    });
            
#line default
#line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the query canvas; it becomes child index 4 and is rendered inside the
        /// "DropoffCanvas" wrapper div written just before it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.Canvas @__BuildControlCanvas1() {
            global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.Canvas @__ctrl;
            
#line 1231 "QueryBuilderReport.ascx"
            @__ctrl = new global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.Canvas();
            
#line default
#line hidden
            
#line 1231 "QueryBuilderReport.ascx"
            // Stored in the inherited Canvas1 field so the code-behind can address the canvas
            // directly.
            this.Canvas1 = @__ctrl;
            
#line default
#line hidden
            
#line 1231 "QueryBuilderReport.ascx"
            ((global::System.Web.UI.Control)(@__ctrl)).ApplyStyleSheetSkin(this.Page);
            
#line default
#line hidden
            
#line 1231 "QueryBuilderReport.ascx"
            ((global::System.Web.UI.Control)(@__ctrl)).ID = "Canvas1";
            
#line default
#line hidden
            
#line 1231 "QueryBuilderReport.ascx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1231, 
                        42, 
                        false
                    });
            
#line default
#line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the grid shown under the canvas; it becomes child index 5.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.Grid @__BuildControlGrid1() {
            global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.Grid @__ctrl;
            
#line 1301 "QueryBuilderReport.ascx"
            @__ctrl = new global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.Grid();
            
#line default
#line hidden
            
#line 1301 "QueryBuilderReport.ascx"
            // Skin is applied before the ID here as for the other controls, so the page's
            // stylesheet theme supplies defaults that later property settings can override.
            this.Grid1 = @__ctrl;
            
#line default
#line hidden
            
#line 1301 "QueryBuilderReport.ascx"
            ((global::System.Web.UI.Control)(@__ctrl)).ApplyStyleSheetSkin(this.Page);
            
#line default
#line hidden
            
#line 1301 "QueryBuilderReport.ascx"
            ((global::System.Web.UI.Control)(@__ctrl)).ID = "Grid1";
            
#line default
#line hidden
            
#line 1301 "QueryBuilderReport.ascx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1301, 
                        38, 
                        false
                    });
            
#line default
#line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the status bar; it becomes child index 6 and renders directly after the grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.StatusBar @__BuildControlstatbar() {
            global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.StatusBar @__ctrl;
            
#line 1344 "QueryBuilderReport.ascx"
            @__ctrl = new global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.StatusBar();
            
#line default
#line hidden
            
#line 1344 "QueryBuilderReport.ascx"
            // The lower-case field name matches the ID set below, and both must stay in step for
            // markup lookups by ID to reach this instance.
            this.statbar = @__ctrl;
            
#line default
#line hidden
            
#line 1344 "QueryBuilderReport.ascx"
            ((global::System.Web.UI.Control)(@__ctrl)).ApplyStyleSheetSkin(this.Page);
            
#line default
#line hidden
            
#line 1344 "QueryBuilderReport.ascx"
            ((global::System.Web.UI.Control)(@__ctrl)).ID = "statbar";
            
#line default
#line hidden
            
#line 1344 "QueryBuilderReport.ascx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1344, 
                        45, 
                        false
                    });
            
#line default
#line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Builds the async postback trigger that ties the Save button's Click event to
        /// UpdatePanel1, so clicking Save sends a partial-page postback that refreshes that panel
        /// instead of reloading the whole page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.AsyncPostBackTrigger @__BuildControl__control3() {
            global::System.Web.UI.AsyncPostBackTrigger @__ctrl;
            // A trigger is not a control, so unlike the builders above it is neither given an ID
            // nor reported to tracing.
            @__ctrl = new global::System.Web.UI.AsyncPostBackTrigger();

            
            #line 1406 "QueryBuilderReport.ascx"
            // Resolved by ID at runtime, so this string must match the ID given to the Save
            // button; renaming that button without updating this value breaks the trigger.
            @__ctrl.ControlID = "Save";

            #line default
            #line hidden

            
            #line 1406 "QueryBuilderReport.ascx"
            // Must name an event that the Save button exposes; Click is the event its SaveQuery
            // handler is attached to.
            @__ctrl.EventName = "Click";

            #line default
            #line hidden

            return @__ctrl;
        }        
        
        /// <summary>
        /// Fills the given trigger collection with the single Save trigger; UpdatePanel1's builder
        /// passes in its own Triggers collection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control2(System.Web.UI.UpdatePanelTriggerCollection @__ctrl) {
            System.Web.UI.AsyncPostBackTrigger @__ctrl1 = @__BuildControl__control3();
            // Only one trigger is added, so the Execute and Save As buttons are not triggers of
            // UpdatePanel1.
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Creates UpdatePanel1, stores it in the inherited field, sets its ID and registers its
        /// triggers before handing it back; it becomes child index 7.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.UpdatePanel @__BuildControlUpdatePanel1() {
            global::System.Web.UI.UpdatePanel @__ctrl;
            
#line 1406 "QueryBuilderReport.ascx"
            @__ctrl = new global::System.Web.UI.UpdatePanel();
            
#line default
#line hidden
            
#line 1406 "QueryBuilderReport.ascx"
            this.UpdatePanel1 = @__ctrl;
            
#line default
#line hidden
            
#line 1406 "QueryBuilderReport.ascx"
            @__ctrl.ID = "UpdatePanel1";
            
#line default
#line hidden
            
#line 1406 "QueryBuilderReport.ascx"
            // Triggers are filled in while the panel is being built, so they are in place before
            // the panel joins the tree and takes part in the page lifecycle.
            this.@__BuildControl__control2(@__ctrl.Triggers);
            
#line default
#line hidden
            
#line 1406 "QueryBuilderReport.ascx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1406, 
                        177, 
                        false
                    });
            
#line default
#line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the Save button, wires its Click to the inherited SaveQuery handler and returns
        /// it as child index 8.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlSave() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            
#line 1600 "QueryBuilderReport.ascx"
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            
#line default
#line hidden
            
#line 1600 "QueryBuilderReport.ascx"
            this.Save = @__ctrl;
            
#line default
#line hidden
            
#line 1600 "QueryBuilderReport.ascx"
            // Stylesheet skin first, then ID, text and handler, so the explicit Text below is not
            // replaced by a skin value.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
#line default
#line hidden
            
#line 1600 "QueryBuilderReport.ascx"
            // Must stay "Save": the async postback trigger built for UpdatePanel1 refers to the
            // button by this exact ID.
            @__ctrl.ID = "Save";
            
#line default
#line hidden
            
#line 1600 "QueryBuilderReport.ascx"
            @__ctrl.Text = "Save";
            
#line default
#line hidden
            
#line 1600 "QueryBuilderReport.ascx"
            // The handler runs during the postback caused by this button, which the trigger turns
            // into an asynchronous one.
            @__ctrl.Click += new System.EventHandler(this.SaveQuery);
            
#line default
#line hidden
            
#line 1600 "QueryBuilderReport.ascx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1600, 
                        70, 
                        false
                    });
            
#line default
#line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the Execute button and wires its Click to the inherited ExecuteQuery handler; it
        /// becomes child index 9 and is not listed among UpdatePanel1's triggers.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlExecute() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            
#line 1683 "QueryBuilderReport.ascx"
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            
#line default
#line hidden
            
#line 1683 "QueryBuilderReport.ascx"
            this.Execute = @__ctrl;
            
#line default
#line hidden
            
#line 1683 "QueryBuilderReport.ascx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
#line default
#line hidden
            
#line 1683 "QueryBuilderReport.ascx"
            @__ctrl.ID = "Execute";
            
#line default
#line hidden
            
#line 1683 "QueryBuilderReport.ascx"
            // Display text and ID are the same string here but serve different purposes: the ID
            // identifies the control on postback, the text is only its label.
            @__ctrl.Text = "Execute";
            
#line default
#line hidden
            
#line 1683 "QueryBuilderReport.ascx"
            // Attached at build time, so the handler is in place before postback events are raised
            // for the button.
            @__ctrl.Click += new System.EventHandler(this.ExecuteQuery);
            
#line default
#line hidden
            
#line 1683 "QueryBuilderReport.ascx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1683, 
                        79, 
                        false
                    });
            
#line default
#line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the Save As button with Click wired to the inherited SaveQueryAs handler; it
        /// becomes child index 10.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlSaveAs() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            
#line 1775 "QueryBuilderReport.ascx"
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            
#line default
#line hidden
            
#line 1775 "QueryBuilderReport.ascx"
            this.SaveAs = @__ctrl;
            
#line default
#line hidden
            
#line 1775 "QueryBuilderReport.ascx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
#line default
#line hidden
            
#line 1775 "QueryBuilderReport.ascx"
            @__ctrl.ID = "SaveAs";
            
#line default
#line hidden
            
#line 1775 "QueryBuilderReport.ascx"
            // Display text differs from the ID "SaveAs"; only the ID is used to identify the
            // button on postback.
            @__ctrl.Text = "Save As";
            
#line default
#line hidden
            
#line 1775 "QueryBuilderReport.ascx"
            @__ctrl.Click += new System.EventHandler(this.SaveQueryAs);
            
#line default
#line hidden
            
#line 1775 "QueryBuilderReport.ascx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1775, 
                        77, 
                        false
                    });
            
#line default
#line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the SQL text editor, stores it in SQLEditor1 and stretches it to the full width
        /// of its container; it becomes child index 11.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.SqlEditor @__BuildControlSQLEditor1() {
            global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.SqlEditor @__ctrl;
            
#line 1971 "QueryBuilderReport.ascx"
            @__ctrl = new global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.SqlEditor();
            
#line default
#line hidden
            
#line 1971 "QueryBuilderReport.ascx"
            // Stored in the inherited SQLEditor1 field; note the upper-case "SQL" in both the
            // field name and the ID.
            this.SQLEditor1 = @__ctrl;
            
#line default
#line hidden
            
#line 1971 "QueryBuilderReport.ascx"
            ((global::System.Web.UI.Control)(@__ctrl)).ApplyStyleSheetSkin(this.Page);
            
#line default
#line hidden
            
#line 1971 "QueryBuilderReport.ascx"
            ((global::System.Web.UI.Control)(@__ctrl)).ID = "SQLEditor1";
            
#line default
#line hidden
            
#line 1971 "QueryBuilderReport.ascx"
            ((global::System.Web.UI.WebControls.WebControl)(@__ctrl)).Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            
#line default
#line hidden
            
#line 1971 "QueryBuilderReport.ascx"
            // Tracing is reported after the width is set, so the traced control already carries
            // all its settings.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1971, 
                        75, 
                        false
                    });
            
#line default
#line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the database object tree with fixed paging, grouping and sorting settings; it
        /// becomes child index 12 and the last child, rendered inside the fixed-position "boom"
        /// div.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.ObjectTree @__BuildControlObjectTree1() {
            global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.ObjectTree @__ctrl;
            
#line 2190 "QueryBuilderReport.ascx"
            @__ctrl = new global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.ObjectTree();
            
#line default
#line hidden
            
#line 2190 "QueryBuilderReport.ascx"
            this.ObjectTree1 = @__ctrl;
            
#line default
#line hidden
            
#line 2190 "QueryBuilderReport.ascx"
            ((global::System.Web.UI.Control)(@__ctrl)).ApplyStyleSheetSkin(this.Page);
            
#line default
#line hidden
            
#line 2190 "QueryBuilderReport.ascx"
            ((global::System.Web.UI.Control)(@__ctrl)).ID = "ObjectTree1";
            
#line default
#line hidden
            
#line 2190 "QueryBuilderReport.ascx"
            // Fixed value applied at build time; the tree's paging behaviour comes from this
            // setting and the preloaded-page count set below.
            @__ctrl.ItemsPerPage = 999;
            
#line default
#line hidden
            
#line 2190 "QueryBuilderReport.ascx"
            // Objects in the tree are grouped by category; together with the alphabetical sorting
            // below this fixes how the tree lists database objects.
            @__ctrl.GroupingType = ActiveDatabaseSoftware.ActiveQueryBuilder.ObjectsGroupingType.ByCategory;
            
#line default
#line hidden
            
#line 2190 "QueryBuilderReport.ascx"
            @__ctrl.PreloadedPagesCount = 900;
            
#line default
#line hidden
            
#line 2190 "QueryBuilderReport.ascx"
            // Sorting is set after grouping, but both are plain property assignments, so their
            // order here has no effect.
            @__ctrl.SortingType = ActiveDatabaseSoftware.ActiveQueryBuilder.ObjectsSortingType.Alphabetical;
            
#line default
#line hidden
            
#line 2190 "QueryBuilderReport.ascx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        2190, 
                        136, 
                        false
                    });
            
#line default
#line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Calls each builder in turn and adds the result to the control, giving 13 children at
        /// indices 0 to 12 in this order: dBobjName, ScriptManager1, QueryBuilderControl1,
        /// SubQueryNavigationBar1, Canvas1, Grid1, statbar, UpdatePanel1, Save, Execute, SaveAs,
        /// SQLEditor1, ObjectTree1; finally it installs the render delegate, which reads them back
        /// by those same indices.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(querybuilderreport_ascx @__ctrl) {
            
#line 283 "QueryBuilderReport.ascx"
            global::System.Web.UI.WebControls.HiddenField @__ctrl1 = this.@__BuildControldBobjName();
            
#line default
#line hidden
            // AddParsedSubObject is implemented explicitly on the IParserAccessor interface, so
            // the control is cast once and the same accessor is reused for all children.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
#line 283 "QueryBuilderReport.ascx"
            // First child added, so it is Controls[0] and the first thing the render delegate
            // writes.
            @__parser.AddParsedSubObject(@__ctrl1);
            
#line default
#line hidden
            
#line 332 "QueryBuilderReport.ascx"
            global::System.Web.UI.ScriptManager @__ctrl2 = this.@__BuildControlScriptManager1();
            
#line default
#line hidden
            
#line 332 "QueryBuilderReport.ascx"
            // Index 1: the render delegate writes only a newline between the hidden field and the
            // ScriptManager.
            @__parser.AddParsedSubObject(@__ctrl2);
            
#line default
#line hidden
            
#line 551 "QueryBuilderReport.ascx"
            global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.QueryBuilderControl @__ctrl3 = this.@__BuildControlQueryBuilderControl1();
            
#line default
#line hidden
            
#line 551 "QueryBuilderReport.ascx"
            // Index 2: rendered after the inline script block, so that script is already on the
            // page when the builder's markup follows.
            @__parser.AddParsedSubObject(@__ctrl3);
            
#line default
#line hidden
            
#line 1088 "QueryBuilderReport.ascx"
            global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.SubQueryNavigationBar @__ctrl4 = this.@__BuildControlSubQueryNavigationBar1();
            
#line default
#line hidden
            
#line 1088 "QueryBuilderReport.ascx"
            // Index 3, rendered as the first control inside the "center" div.
            @__parser.AddParsedSubObject(@__ctrl4);
            
#line default
#line hidden
            
#line 1231 "QueryBuilderReport.ascx"
            global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.Canvas @__ctrl5 = this.@__BuildControlCanvas1();
            
#line default
#line hidden
            
#line 1231 "QueryBuilderReport.ascx"
            // Index 4, rendered inside the "DropoffCanvas" wrapper.
            @__parser.AddParsedSubObject(@__ctrl5);
            
#line default
#line hidden
            
#line 1301 "QueryBuilderReport.ascx"
            global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.Grid @__ctrl6 = this.@__BuildControlGrid1();
            
#line default
#line hidden
            
#line 1301 "QueryBuilderReport.ascx"
            // Index 5, rendered right after the wrapper closes.
            @__parser.AddParsedSubObject(@__ctrl6);
            
#line default
#line hidden
            
#line 1344 "QueryBuilderReport.ascx"
            global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.StatusBar @__ctrl7 = this.@__BuildControlstatbar();
            
#line default
#line hidden
            
#line 1344 "QueryBuilderReport.ascx"
            // Index 6; inserting a new child before this point would shift the index of every
            // later child and the render delegate would write them in the wrong places.
            @__parser.AddParsedSubObject(@__ctrl7);
            
#line default
#line hidden
            
#line 1406 "QueryBuilderReport.ascx"
            global::System.Web.UI.UpdatePanel @__ctrl8 = this.@__BuildControlUpdatePanel1();
            
#line default
#line hidden
            
#line 1406 "QueryBuilderReport.ascx"
            // Index 7; the panel joins the tree after the ScriptManager at index 1.
            @__parser.AddParsedSubObject(@__ctrl8);
            
#line default
#line hidden
            
#line 1600 "QueryBuilderReport.ascx"
            global::System.Web.UI.WebControls.Button @__ctrl9 = this.@__BuildControlSave();
            
#line default
#line hidden
            
#line 1600 "QueryBuilderReport.ascx"
            // Index 8; its ID is the one the UpdatePanel trigger names.
            @__parser.AddParsedSubObject(@__ctrl9);
            
#line default
#line hidden
            
#line 1683 "QueryBuilderReport.ascx"
            global::System.Web.UI.WebControls.Button @__ctrl10 = this.@__BuildControlExecute();
            
#line default
#line hidden
            
#line 1683 "QueryBuilderReport.ascx"
            // Index 9.
            @__parser.AddParsedSubObject(@__ctrl10);
            
#line default
#line hidden
            
#line 1775 "QueryBuilderReport.ascx"
            global::System.Web.UI.WebControls.Button @__ctrl11 = this.@__BuildControlSaveAs();
            
#line default
#line hidden
            
#line 1775 "QueryBuilderReport.ascx"
            // Index 10.
            @__parser.AddParsedSubObject(@__ctrl11);
            
#line default
#line hidden
            
#line 1971 "QueryBuilderReport.ascx"
            global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.SqlEditor @__ctrl12 = this.@__BuildControlSQLEditor1();
            
#line default
#line hidden
            
#line 1971 "QueryBuilderReport.ascx"
            // Index 11, the last child inside the "center" div.
            @__parser.AddParsedSubObject(@__ctrl12);
            
#line default
#line hidden
            
#line 2190 "QueryBuilderReport.ascx"
            global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.ObjectTree @__ctrl13 = this.@__BuildControlObjectTree1();
            
#line default
#line hidden
            
#line 2190 "QueryBuilderReport.ascx"
            // Index 12, the only child rendered inside the fixed right-hand div.
            @__parser.AddParsedSubObject(@__ctrl13);
            
#line default
#line hidden
            // With a render delegate set, child rendering goes through __Render__control1 rather
            // than writing each child in turn, so the literal HTML between children comes only
            // from that method.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the children of parameterContainer by index with fixed HTML between them; each
        /// literal write is bracketed by Begin/EndRenderTracing, which do nothing when the trace
        /// helpers are missing.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Hidden field first, ahead of any markup.
            parameterContainer.Controls[0].RenderControl(@__w);
            
            #line 331 "QueryBuilderReport.ascx"
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/QueryBuilderReport.ascx",
                        331, 
                        1, 
                        true
                    });
            
            #line default
            #line hidden
            // Only a newline separates the hidden field from the ScriptManager's output.
            @__w.Write("\n");
            
            #line 331 "QueryBuilderReport.ascx"
            __PageInspector_EndRenderTracing(new object[] {
                        @__w
                    });
            
            #line default
            #line hidden
            
            #line 331 "QueryBuilderReport.ascx"
            // The ScriptManager renders before the script block below and before every other
            // visible control.
            parameterContainer.Controls[1].RenderControl(@__w);
            
            #line default
            #line hidden
            
            #line 412 "QueryBuilderReport.ascx"
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/QueryBuilderReport.ascx",
                        412, 
                        111, 
                        true
                    });
            
            #line default
            #line hidden
            // Adds a script tag that loads js/jquery.browser.min.js and then opens an inline
            // script element whose body comes from the next write.
            @__w.Write("\n  <script src=\"js/jquery.browser.min.js\" type=\"text/javascript\"></script>\n<script type" +
                    "=\"text/javascript\">\n    ");
            
            #line 412 "QueryBuilderReport.ascx"
            __PageInspector_EndRenderTracing(new object[] {
                        @__w
                    });
            
            #line default
            #line hidden
            
            #line 523 "QueryBuilderReport.ascx"
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/QueryBuilderReport.ascx",
                        523, 
                        16, 
                        false
                    });
            
            #line default
            #line hidden
            
            #line 523 "QueryBuilderReport.ascx"
            // The javascript member is written without HTML encoding straight into the open script
            // element, so it must be valid script text and must not contain a closing script tag.
            @__w.Write(this.javascript);
            
            #line default
            #line hidden
            
            #line 523 "QueryBuilderReport.ascx"
            __PageInspector_EndRenderTracing(new object[] {
                        @__w
                    });
            
            #line default
            #line hidden
            
            #line 539 "QueryBuilderReport.ascx"
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/QueryBuilderReport.ascx",
                        539, 
                        12, 
                        true
                    });
            
            #line default
            #line hidden
            // Closes the inline script element opened above.
            @__w.Write("\n\n</script>\n");
            
            #line 539 "QueryBuilderReport.ascx"
            __PageInspector_EndRenderTracing(new object[] {
                        @__w
                    });
            
            #line default
            #line hidden
            
            #line 551 "QueryBuilderReport.ascx"
            // The query builder control renders after the inline script, before the layout divs.
            parameterContainer.Controls[2].RenderControl(@__w);
            
            #line default
            #line hidden
            
            #line 893 "QueryBuilderReport.ascx"
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/QueryBuilderReport.ascx",
                        893, 
                        195, 
                        true
                    });
            
            #line default
            #line hidden
            // Opens the page layout: "all", an empty "header", "content-container", "qb-ui" and
            // "center"; "center" has 200px of right padding, which keeps its content clear of the
            // fixed right-hand div opened later.
            @__w.Write("\n       \n   <div id=\"all\">\n\t<div class=\"header\">\n\t</div>\n\t<div id=\"content-conta" +
                    "iner\">\n\t   \n\t\t<div id=\"qb-ui\" >\n\t\t\t\n\t\t\t<div id=\"center\" style=\"margin-left: 0px; pad" +
                    "ding-right: 200px;\">\n\t\t        ");
            
            #line 893 "QueryBuilderReport.ascx"
            __PageInspector_EndRenderTracing(new object[] {
                        @__w
                    });
            
            #line default
            #line hidden
            
            #line 1088 "QueryBuilderReport.ascx"
            // The navigation bar is the first control inside "center".
            parameterContainer.Controls[3].RenderControl(@__w);
            
            #line default
            #line hidden
            
            #line 1160 "QueryBuilderReport.ascx"
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/QueryBuilderReport.ascx",
                        1160, 
                        71, 
                        true
                    });
            
            #line default
            #line hidden
            // Opens the "DropoffCanvas" div at full width to wrap the canvas.
            @__w.Write("\n                <div id=\"DropoffCanvas\" style=\"width: 100%;\">\n\t\t\t\t    ");
            
            #line 1160 "QueryBuilderReport.ascx"
            __PageInspector_EndRenderTracing(new object[] {
                        @__w
                    });
            
            #line default
            #line hidden
            
            #line 1231 "QueryBuilderReport.ascx"
            // Canvas renders inside the full-width wrapper.
            parameterContainer.Controls[4].RenderControl(@__w);
            
            #line default
            #line hidden
            
            #line 1273 "QueryBuilderReport.ascx"
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/QueryBuilderReport.ascx",
                        1273, 
                        28, 
                        true
                    });
            
            #line default
            #line hidden
            // Closes "DropoffCanvas"; the grid that follows sits outside it but still inside
            // "center".
            @__w.Write("\n                </div>\n\t\t\t\t");
            
            #line 1273 "QueryBuilderReport.ascx"
            __PageInspector_EndRenderTracing(new object[] {
                        @__w
                    });
            
            #line default
            #line hidden
            
            #line 1301 "QueryBuilderReport.ascx"
            // Grid under the canvas.
            parameterContainer.Controls[5].RenderControl(@__w);
            
            #line default
            #line hidden
            
            #line 1339 "QueryBuilderReport.ascx"
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/QueryBuilderReport.ascx",
                        1339, 
                        5, 
                        true
                    });
            
            #line default
            #line hidden
            // Whitespace only between the grid and the status bar.
            @__w.Write("\n\t\t\t\t");
            
            #line 1339 "QueryBuilderReport.ascx"
            __PageInspector_EndRenderTracing(new object[] {
                        @__w
                    });
            
            #line default
            #line hidden
            
            #line 1344 "QueryBuilderReport.ascx"
            // Status bar directly after the grid.
            parameterContainer.Controls[6].RenderControl(@__w);
            
            #line default
            #line hidden
            
            #line 1389 "QueryBuilderReport.ascx"
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/QueryBuilderReport.ascx",
                        1389, 
                        17, 
                        true
                    });
            
            #line default
            #line hidden
            @__w.Write("\n                ");
            
            #line 1389 "QueryBuilderReport.ascx"
            __PageInspector_EndRenderTracing(new object[] {
                        @__w
                    });
            
            #line default
            #line hidden
            
            #line 1406 "QueryBuilderReport.ascx"
            // UpdatePanel1 renders before the buttons; the Save button sits outside it and reaches
            // it only through the trigger.
            parameterContainer.Controls[7].RenderControl(@__w);
            
            #line default
            #line hidden
            
            #line 1583 "QueryBuilderReport.ascx"
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/QueryBuilderReport.ascx",
                        1583, 
                        17, 
                        true
                    });
            
            #line default
            #line hidden
            @__w.Write("\n\t\n\t\n            ");
            
            #line 1583 "QueryBuilderReport.ascx"
            __PageInspector_EndRenderTracing(new object[] {
                        @__w
                    });
            
            #line default
            #line hidden
            
            #line 1600 "QueryBuilderReport.ascx"
            // Save button.
            parameterContainer.Controls[8].RenderControl(@__w);
            
            #line default
            #line hidden
            
            #line 1670 "QueryBuilderReport.ascx"
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/QueryBuilderReport.ascx",
                        1670, 
                        13, 
                        true
                    });
            
            #line default
            #line hidden
            @__w.Write("\n            ");
            
            #line 1670 "QueryBuilderReport.ascx"
            __PageInspector_EndRenderTracing(new object[] {
                        @__w
                    });
            
            #line default
            #line hidden
            
            #line 1683 "QueryBuilderReport.ascx"
            // Execute button, separated from Save only by whitespace.
            parameterContainer.Controls[9].RenderControl(@__w);
            
            #line default
            #line hidden
            
            #line 1762 "QueryBuilderReport.ascx"
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/QueryBuilderReport.ascx",
                        1762, 
                        13, 
                        true
                    });
            
            #line default
            #line hidden
            @__w.Write("\n            ");
            
            #line 1762 "QueryBuilderReport.ascx"
            __PageInspector_EndRenderTracing(new object[] {
                        @__w
                    });
            
            #line default
            #line hidden
            
            #line 1775 "QueryBuilderReport.ascx"
            // Save As button.
            parameterContainer.Controls[10].RenderControl(@__w);
            
            #line default
            #line hidden
            
            #line 1852 "QueryBuilderReport.ascx"
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/QueryBuilderReport.ascx",
                        1852, 
                        119, 
                        true
                    });
            
            #line default
            #line hidden
            @__w.Write("\n                \n                \n                \n                \n                \n\n    " +
                    "           \n                ");
            
            #line 1852 "QueryBuilderReport.ascx"
            __PageInspector_EndRenderTracing(new object[] {
                        @__w
                    });
            
            #line default
            #line hidden
            
            #line 1971 "QueryBuilderReport.ascx"
            // SQL editor, the last control inside "center", at full width.
            parameterContainer.Controls[11].RenderControl(@__w);
            
            #line default
            #line hidden
            
            #line 2046 "QueryBuilderReport.ascx"
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/QueryBuilderReport.ascx",
                        2046, 
                        144, 
                        true
                    });
            
            #line default
            #line hidden
            // Closes "center" and opens "boom", fixed to the top right of the viewport with top
            // padding, to hold the object tree.
            @__w.Write("\n               \n\t\t\t</div>\n           \n             <div id=\"boom\" style=\"positi" +
                    "on: fixed; padding-top: 40px;top:0; right: 0;\">\n                ");
            
            #line 2046 "QueryBuilderReport.ascx"
            __PageInspector_EndRenderTracing(new object[] {
                        @__w
                    });
            
            #line default
            #line hidden
            
            #line 2190 "QueryBuilderReport.ascx"
            // Object tree, the only control inside "boom".
            parameterContainer.Controls[12].RenderControl(@__w);
            
            #line default
            #line hidden
            
            #line 2326 "QueryBuilderReport.ascx"
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/QueryBuilderReport.ascx",
                        2326, 
                        50, 
                        true
                    });
            
            #line default
            #line hidden
            // Closes the four divs still open: "boom", "qb-ui", "content-container" and "all";
            // "header", "DropoffCanvas" and "center" were closed earlier, so the markup is
            // balanced.
            @__w.Write("\n             </div>\n\t\t</div>\n\n\t</div>\n\t\n\t\n</div>\n");
            
            #line 2326 "QueryBuilderReport.ascx"
            __PageInspector_EndRenderTracing(new object[] {
                        @__w
                    });
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the child tree once per instance, before the control's Init, so every child
        /// exists and has its handlers attached before any lifecycle event reaches it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base class runs its own setup first; building the tree before it could leave its
            // setup acting on a control that already has children.
            base.FrameworkInitialize();
            // Hands the shared string-resource handle to the control before the tree is built, so
            // it is in place before any child is created or rendered.
            this.SetStringResourcePointer(global::ASP.querybuilderreport_ascx.@__stringResource, 0);
            // Passes this instance so the children and the render delegate are attached to this
            // control itself.
            this.@__BuildControlTree(this);
        }
    }
}
