/*
 * Serves the follow-up widget as an HTTP handler. It builds a form that holds a single save
 * button, then renders an inline script and stylesheet followed by that form, and the form's own
 * render routine writes a settings panel and a table of ticket rows. Rendering reads TabControlID,
 * title, report, options, height and tickets, none of which are declared here, so they must hold
 * values before output starts. The constructor runs first and records the page's file dependencies
 * once per type. FrameworkInitialize then builds the control tree and hooks both render delegates,
 * and ProcessRequest drives that lifecycle through the base page. Every piece of markup sits
 * between optional tracing calls, which do nothing when the tracing helper type cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.Common;
    using System.Resources;
    using System.Security.Cryptography;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using GARTATRO;
    
    
    /// <summary>
    ///widgets_followup_aspx
    ///</summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_followup_aspx : global::Widgets_FollowUp, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor call so the dependency list is built only once for the
        /// type, and later instances reuse the stored value. Nothing resets it, so the list stays
        /// as first computed for as long as the type is loaded.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Passed to SetStringResourcePointer in FrameworkInitialize, together with an offset of 0.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped dependency list built in the constructor, which FrameworkInitialize
        /// hands to AddWrappedFileDependencies on every request. It is always set by then, because
        /// a page instance is constructed before its FrameworkInitialize runs.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Resolved once, when the type's static fields are initialized. It is null when either the
        /// helper type or a public method named SetTraceData cannot be found, and that turns the
        /// matching wrapper below into a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        /// <summary>
        /// Same lookup for the method that opens a traced output segment; when it is null, every
        /// BeginRenderTracing wrapper call does nothing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Same lookup for the method that closes a segment; when it is null, every
        /// EndRenderTracing wrapper call does nothing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Sets the app-relative virtual path on every instance, but builds the dependency list
        /// only while the static flag is still false. The script timeout is assigned outside that
        /// guard, so each new page instance applies it again.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_followup_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/FollowUp.aspx";
            // The flag and the static field are plain static members with no locking around them.
            // Two instances constructed at the same moment could both enter this block, and each
            // would write an equivalent list.
            if ((widgets_followup_aspx.@__initialized == false)) {
                dependencies = new string[2];
                // The page markup and its code-behind file are the two paths registered as
                // dependencies of the page. The array length of 2 must grow if another path is
                // added here.
                dependencies[0] = "~/Widgets/FollowUp.aspx";
                dependencies[1] = "~/Widgets/FollowUp.aspx.cs";
                // The list is wrapped once and cached in the static field, so FrameworkInitialize
                // can pass it along without rebuilding it for each request.
                widgets_followup_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                widgets_followup_aspx.@__initialized = true;
            }
            // Server.ScriptTimeout is measured in seconds. Here it is set to 30000000 on the
            // current request's server object each time an instance is created.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Creates the save button and stores it in the inherited save member so other page code
        /// can reach it. It returns the button for the form builder, which adds it as the form's
        /// only child. ApplyStyleSheetSkin runs before CssClass and ID are assigned, so those two
        /// assignments take effect over any values the skin sets for the same properties.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlsave() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.save = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            // The CSS class is the only styling hook the button gets here; its position comes from
            // where __RenderWidgetForm renders it.
            @__ctrl.CssClass = "widgetssavebutton";
            @__ctrl.ID = "save";
            // Trace payload layout: slot 0 is the control, slot 1 stays null, slots 2 and 3 carry
            // two numbers and slot 4 is false. The array goes to the helper unchanged, so the slot
            // order has to match what the helper method takes.
            object[] __parameterArray28 = new object[5];
            __parameterArray28[0] = @__ctrl;
            __parameterArray28[2] = 4006;
            __parameterArray28[3] = 67;
            __parameterArray28[4] = false;
            this.__PageInspector_SetTraceData(__parameterArray28);
            return @__ctrl;
        }
        
        /// <summary>
        /// Looks up the tracing helper type by its assembly-qualified name, with throwOnError and
        /// ignoreCase both false, so a missing assembly yields null instead of an exception. When
        /// the type exists, GetMethod returns its public method of the given name, or null if there
        /// is none. Each of the three static MethodInfo fields calls this once during type
        /// initialization.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperType = Type.GetType(("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.Vis" +
                        "ualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicK" +
                        "eyToken=b03f5f7f11d50a3a"), false, false);
            // Without this check, GetMethod would be called on a null type and the static
            // initializer would throw, which would make every request to this page fail.
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the static helper method with the given argument array when it was found; a null
        /// target is passed because the method is static. When it was not found, the call returns
        /// without doing anything, so building and rendering the page never depend on the helper
        /// being present.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((widgets_followup_aspx.__PageInspector_SetTraceDataMethod != null)) {
                widgets_followup_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Opens a traced segment before a piece of output is written. Callers pass the writer, the
        /// page path, two numbers and a flag that is true for literal markup and false for values
        /// written from expressions or control flow. Each call's first number equals the previous
        /// call's first number plus its second, for example 1682 + 198 = 1880 and then 1880 + 19 =
        /// 1899.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((widgets_followup_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                widgets_followup_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the segment opened by the preceding BeginRenderTracing call on the same writer;
        /// the render methods pair every Begin with the End that follows its Write.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((widgets_followup_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                widgets_followup_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Builds the form: it creates the HtmlForm, stores it in the inherited WidgetForm member,
        /// builds the save button and attaches it as the form's first and only parsed child. It
        /// then replaces the form's child rendering with __RenderWidgetForm. That render method
        /// reaches the button as Controls[0], so adding another child ahead of it would make the
        /// wrong control render in that slot.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlWidgetForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.WidgetForm = @__ctrl;
            @__ctrl.ID = "WidgetForm";
            // With a Target set, the browser submits the form into the window or frame named
            // frmwidget rather than replacing the current page.
            @__ctrl.Target = "frmwidget";
            System.Web.UI.WebControls.Button __ctrl1;
            __ctrl1 = this.@__BuildControlsave();
            // AddParsedSubObject attaches the button to the form's Controls collection, where it
            // becomes index 0 because nothing else has been added.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            // Once a render delegate is set, the form emits its children only through that
            // delegate, so the button appears exactly where __RenderWidgetForm calls RenderControl
            // and nowhere else.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderWidgetForm));
            object[] __parameterArray29 = new object[5];
            __parameterArray29[0] = @__ctrl;
            __parameterArray29[2] = 1626;
            __parameterArray29[3] = 56;
            __parameterArray29[4] = false;
            // Same trace payload layout as for the button, with the form in slot 0.
            this.__PageInspector_SetTraceData(__parameterArray29);
            return @__ctrl;
        }

        /// <summary>
        /// Writes the form's inner markup. First comes a hidden edit panel with a report selector,
        /// three option checkboxes, a height field and the save button. After it comes a scrolling
        /// table with one row per ticket, and finally the AutoRefresh output. When the tickets
        /// table has no rows, the tbody is simply left empty and the rest renders as usual.
        /// </summary>
        private void @__RenderWidgetForm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        1682,
                        198,
                        true});
            // The edit panel starts hidden with display none. Its table id is finished by the
            // TabControlID written next, so each widget instance gets its own id; for example, a
            // TabControlID of 7 gives followupwidgettbl7.
            @__w.Write("\r\n    <div class=\"dragbox-content\"  style=\"padding: 0;\">\r\n\r\n        <div class=\"editpanel" +
                    "\" style=\"display: none\">\r\n            <table border=\"0\" cellspacing=\"2\" cellpadding=\"2" +
                    "\" id=\"followupwidgettbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        1880,
                        19,
                        false});
            // This suffix must match the one in the click-handler selector of the page script, or
            // clicks on labels in this panel stop toggling their checkboxes.
            @__w.Write(TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        1899,
                        57,
                        true});
            @__w.Write("\">\r\n                <tr>\r\n                    <td><label>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        1956,
                        21,
                        false});
            // The caption is whatever Tr.Do returns for the text Report with
            // TranslationEncoding.None and an empty argument array. Every visible caption below
            // uses the same call shape.
            @__w.Write(global::GARTATRO.Tr.Do("Report", global::GARTATRO.Tr.TranslationEncoding.None, new object[0]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        1977,
                        164,
                        true});
            // The select is submitted under the name whichfollowups, and its option values 1 and 2
            // are the same numbers the report checks below compare against.
            @__w.Write(":</label></td>\r\n                    <td>\r\n                        <select id=\"w" +
                    "hichfollowups\" name=\"whichfollowups\">\r\n                            <option" +
                    " value=\"1\" ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        2141,
                        22,
                        false});
            // Only report values 1 and 2 mark an option as selected. For report 1 the first option
            // is preselected; for any value other than 1 or 2 neither option carries the
            // attribute, so the browser shows the first option.
            if ((report == 1)) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            2163,
                            19,
                            true});
                @__w.Write("selected=\"selected\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            2182,
                            6,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        2188,
                        1,
                        true});
            @__w.Write(">");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        2189,
                        31,
                        false});
            // Caption for the option with value 1.
            @__w.Write(global::GARTATRO.Tr.Do("Team follow ups", global::GARTATRO.Tr.TranslationEncoding.None, new object[0]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        2220,
                        57,
                        true});
            @__w.Write("</option>\r\n                            <option value=\"2\" ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        2277,
                        22,
                        false});
            // Same test for the second option. At most one option ever gets the attribute, because
            // report cannot equal both 1 and 2.
            if ((report == 2)) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            2299,
                            19,
                            true});
                @__w.Write("selected=\"selected\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            2318,
                            6,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        2324,
                        1,
                        true});
            @__w.Write(">");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        2325,
                        29,
                        false});
            // Caption for the option with value 2.
            @__w.Write(global::GARTATRO.Tr.Do("My follow ups", global::GARTATRO.Tr.TranslationEncoding.None, new object[0]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        2354,
                        162,
                        true});
            @__w.Write("</option>\r\n                        </select>\r\n                    </td>\r\n          " +
                    "      </tr>\r\n                <tr>\r\n                    <td valign=\"top\"><label>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        2516,
                        19,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Show", global::GARTATRO.Tr.TranslationEncoding.None, new object[0]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        2535,
                        192,
                        true});
            // The checkboxes submit under the names show1 to show3, and the browser sends a box
            // only when it is checked, so an unchecked box adds nothing to the post.
            @__w.Write(":</label></td>\r\n                    <td>\r\n                        <table>\r\n   " +
                    "                         <tr>\r\n                                <td><input typ" +
                    "e=\"checkbox\" id=\"show1\" name=\"show1\" ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        2727,
                        28,
                        false});
            // options is read one character per checkbox: position 0 for show1, 1 for show2 and 2
            // for show3, and only the character 1 checks a box. For options 101, the first and
            // third boxes render checked and the second does not. A value shorter than three
            // characters throws IndexOutOfRangeException at this test or at one of the next two.
            if ((options[0] == '1')) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            2755,
                            17,
                            true});
                @__w.Write("checked=\"checked\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            2772,
                            6,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        2778,
                        52,
                        true});
            // Each label sits in the cell right after its checkbox's cell, which is the layout the
            // page script's click handler walks to find the input.
            @__w.Write("/></td>\r\n                                <td><label>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        2830,
                        24,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Dateless", global::GARTATRO.Tr.TranslationEncoding.None, new object[0]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        2854,
                        167,
                        true});
            @__w.Write("</label></td>\r\n                            </tr>\r\n                            <tr>" +
                    "\r\n                                <td><input type=\"checkbox\" id=\"show2\" name=\"sh" +
                    "ow2\" ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        3021,
                        28,
                        false});
            // Second character of options controls the show2 box.
            if ((options[1] == '1')) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            3049,
                            17,
                            true});
                @__w.Write("checked=\"checked\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            3066,
                            6,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        3072,
                        52,
                        true});
            @__w.Write("/></td>\r\n                                <td><label>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        3124,
                        24,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Overtime", global::GARTATRO.Tr.TranslationEncoding.None, new object[0]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        3148,
                        7,
                        true});
            // &amp; is the HTML-escaped ampersand, so the label shows a literal & between the two
            // captions on either side.
            @__w.Write(" &amp; ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        3155,
                        21,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("today", global::GARTATRO.Tr.TranslationEncoding.None, new object[0]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        3176,
                        180,
                        true});
            @__w.Write("</label></td>\r\n                            </tr>\r\n                            <tr>" +
                    "\r\n                                <td valign=\"top\"><input type=\"checkbox\" id=\"s" +
                    "how3\" name=\"show3\" ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        3356,
                        28,
                        false});
            // Third character of options controls the show3 box; any character other than 1, such
            // as 0, leaves it unchecked.
            if ((options[2] == '1')) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            3384,
                            17,
                            true});
                @__w.Write("checked=\"checked\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            3401,
                            6,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        3407,
                        52,
                        true});
            @__w.Write("/></td>\r\n                                <td><label>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        3459,
                        32,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("In 1 day or more", global::GARTATRO.Tr.TranslationEncoding.None, new object[0]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        3491,
                        187,
                        true});
            // Closes the checkbox table and its row, then opens the height row.
            @__w.Write("</label></td>\r\n                            </tr>\r\n                        </table>\r" +
                    "\n                    </td>\r\n                </tr>\r\n                <tr>\r\n       " +
                    "             <td><label>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        3678,
                        21,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Height", global::GARTATRO.Tr.TranslationEncoding.None, new object[0]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        3699,
                        144,
                        true});
            // The height value is written into this text box's value attribute and again into the
            // list container's CSS height further down. For a height of 300, the box shows 300 and
            // the container becomes 300px tall.
            @__w.Write(":</label></td>\r\n                    <td><input type=\"text\" id=\"followupheight\"" +
                    " name=\"followupheight\" class=\"number\" style=\"width: 50px;\" value=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        3843,
                        13,
                        false});
            @__w.Write(height);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        3856,
                        150,
                        true});
            // The empty first cell keeps the save button aligned under the input column instead of
            // the label column.
            @__w.Write("\"/>&nbsp;px</td>\r\n                </tr>\r\n                <tr>\r\n                   "+
                    " <td>&nbsp;</td>\r\n                    <td>\r\n                        ");
            // The traced segment is closed before the child renders, so the button's own output
            // falls outside any open segment; a new one opens right after it.
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // Controls[0] is the save button attached in __BuildControlWidgetForm. It renders in
            // the last row of the settings table.
            parameterContainer.Controls[0].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        4073,
                        177,
                        true});
            // Closes the edit panel and opens the visible list. That div scrolls vertically and
            // hides horizontal overflow, and its height value is completed from height.
            @__w.Write("      \r\n                    </td>\r\n                </tr>\r\n            </table>\r\n" +
                    "        </div>\r\n\r\n        <div style=\"float: left; overflow-y: auto; overflow-x: h" +
                    "idden; height: ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        4250,
                        13,
                        false});
            @__w.Write(height);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        4263,
                        54,
                        true});
            // The list table id followuptbl plus TabControlID is the exact id every rule in the
            // page's style block is scoped to.
            @__w.Write("px; width: 100%;\">\r\n            <table id=\"followuptbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        4317,
                        19,
                        false});
            @__w.Write(TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        4336,
                        106,
                        true});
            // Fixed table layout sizes the columns from the table width rather than from cell
            // contents, so a long subject wraps instead of widening the widget.
            @__w.Write("\" style=\"width: 100%; margin-top:5px; table-layout:fixed;\">\r\n                <tbo" +
                    "dy>\r\n                    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        4442,
                        66,
                        false});
            // Emits one table row per DataRow. Each row must have ticketid, flagcolor, subject and
            // fld columns, because they are read by name and a missing column makes the indexer
            // throw ArgumentException.
            foreach (System.Data.DataRow row in tickets.Rows) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            4508,
                            54,
                            true});
                // The rel attribute joins the fixed text hdi, two pipe characters and the ticket
                // id, giving hdi||42 for ticket 42; data-tid carries the bare id.
                @__w.Write("\r\n                        <tr class=\"popup\" rel=\"hdi||");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            4562,
                            23,
                            false});
                // HtmlTextWriter.Write(object) writes the value's string form. The ticket id
                // appears four times per row: in rel, in data-tid, in the link query and in the
                // heading.
                @__w.Write(row["ticketid"]);
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            4585,
                            12,
                            true});
                @__w.Write("\" data-tid=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            4597,
                            23,
                            false});
                @__w.Write(row["ticketid"]);
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            4620,
                            134,
                            true});
                // The whole row content is wrapped in one link, so clicking anywhere in the row
                // follows it.
                @__w.Write("\">\r\n                            <td width=\"100%\" style=\"border-bottom: 1px solid #" +
                        "D3D3D3;\">\r\n                                <a href=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            4754,
                            25,
                            false});
                // The link target is the PathPrefix result followed by helpdesk/ticket.aspx?tid=
                // and the id. For example, a prefix of / and ticket 42 give
                // /helpdesk/ticket.aspx?tid=42.
                @__w.Write(global::GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            4779,
                            25,
                            true});
                @__w.Write("helpdesk/ticket.aspx?tid=");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            4804,
                            23,
                            false});
                @__w.Write(row["ticketid"]);
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            4827,
                            213,
                            true});
                @__w.Write("\" style=\"color: black;\">\r\n                                    <table>" +
                        "\r\n                                        <tr>\r\n                             " +
                        "               <td valign=\"top\"><img style=\"margin-top: 1px;\" src=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            5040,
                            25,
                            false});
                @__w.Write(global::GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            5065,
                            12,
                            true});
                // The flag image path uses the same prefix, then images/flag_, the flagcolor value
                // and .png; a flagcolor of red gives images/flag_red.png.
                @__w.Write("images/flag_");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            5077,
                            24,
                            false});
                @__w.Write(row["flagcolor"]);
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            5101,
                            122,
                            true});
                // The image has empty alt text. The heading begins with # so the id reads as, for
                // example, #42 followed by a colon and the subject.
                @__w.Write(".png\" alt=\"\"></td>\r\n                                            <td>\r\n   " +
                        "                                             <b>#");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            5223,
                            23,
                            false});
                @__w.Write(row["ticketid"]);
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            5246,
                            2,
                            true});
                @__w.Write(": ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            5248,
                            22,
                            false});
                // Convert.ToString turns a DBNull subject into an empty string. The result is
                // HTML-encoded before writing, so markup characters in the subject show as text
                // rather than being parsed.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(row["subject"])));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            5270,
                            54,
                            true});
                @__w.Write("</b>\r\n                                                ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            5324,
                            50,
                            false});
                // Rows whose flagcolor text is exactly blue get no date line. The comparison is
                // case-sensitive, so Blue still gets one, and a DBNull flagcolor becomes an empty
                // string here and also gets the line.
                if ((row["flagcolor"].ToString() != "blue")) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/FollowUp.aspx",
                                5374,
                                113,
                                true});
                    // The line break puts the date part on its own line under the bold heading.
                    @__w.Write("\r\n                                                    <br/>\r\n          " +
                            "                                          ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/FollowUp.aspx",
                                5487,
                                41,
                                false});
                    // The fld value is compared as text first, so exactly 0 prints the today
                    // caption without parsing; text such as 00 or -0 does not match and goes to
                    // the branch below.
                    if ((row["fld"].ToString() == "0")) {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Widgets/FollowUp.aspx",
                                    5528,
                                    6,
                                    true});
                        @__w.Write("<span>");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Widgets/FollowUp.aspx",
                                    5534,
                                    21,
                                    false});
                        @__w.Write(global::GARTATRO.Tr.Do("today", global::GARTATRO.Tr.TranslationEncoding.None, new object[0]));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Widgets/FollowUp.aspx",
                                    5555,
                                    7,
                                    true});
                        @__w.Write("</span>");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Widgets/FollowUp.aspx",
                                    5562,
                                    71,
                                    false});
                    }
                    else {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Widgets/FollowUp.aspx",
                                    5633,
                                    6,
                                    true});
                        // The span's opening tag is left open so the optional style attribute can
                        // be added before the closing > below.
                        @__w.Write("<span ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Widgets/FollowUp.aspx",
                                    5639,
                                    48,
                                    false});
                        // Any other fld value is parsed as an int, and a negative result colours
                        // the span red. Text that is not an integer, including the empty string a
                        // DBNull gives, throws FormatException, and the exception leaves this
                        // method with the page only partly written.
                        if ((int.Parse(row["fld"].ToString()) < 0)) {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/Widgets/FollowUp.aspx",
                                        5687,
                                        23,
                                        true});
                            @__w.Write("style=\"color: #ff0000;\"");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/Widgets/FollowUp.aspx",
                                        5710,
                                        6,
                                        false});
                        }
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Widgets/FollowUp.aspx",
                                    5716,
                                    1,
                                    true});
                        @__w.Write(">");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Widgets/FollowUp.aspx",
                                    5717,
                                    52,
                                    false});
                        // The number is written as stored, followed by a space and the days
                        // caption. For example, an fld of -3 renders -3 days in red, and 5 renders
                        // 5 days in the default colour.
                        @__w.Write(row["fld"].ToString() + " " + global::GARTATRO.Tr.Do("days", global::GARTATRO.Tr.TranslationEncoding.None, new object[0]));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Widgets/FollowUp.aspx",
                                    5769,
                                    7,
                                    true});
                        @__w.Write("</span>");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Widgets/FollowUp.aspx",
                                    5776,
                                    62,
                                    false});
                    }
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            5838,
                            270,
                            true});
                // Closes the inner layout table, the link, the cell and the row for this ticket
                // before the next iteration.
                @__w.Write("\r\n                                            </td>\r\n                                        </tr>\r\n                                    </table>\r\n                                </a>\r\n                            </td>\r\n                        </tr>\r\n                    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/FollowUp.aspx",
                            6108,
                            6,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        6114,
                        82,
                        true});
            // Closes the tbody, the list table, the scroll container and the dragbox-content div
            // that opened the form body.
            @__w.Write("\r\n                </tbody>\r\n            </table>\r\n        </div>\r\n    </div>\r\n" +
                    "    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        6196,
                        22,
                        false});
            // Writes whatever AutoRefresh returns for the argument 100, placed after the list and
            // still inside the form.
            @__w.Write(this.AutoRefresh(100));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        6218,
                        2,
                        true});
            @__w.Write("\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        6220,
                        7,
                        false});
        }

        /// <summary>
        /// Configures the page and builds its control tree. Response encoding is set to UTF-8, view
        /// state and event validation are turned off, and InitializeCulture runs before any control
        /// is created. The form then becomes the page's first parsed child, and the page's render
        /// delegate is set so the script and style blocks come before that form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(widgets_followup_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // Calling InitializeCulture here, before the form and button exist, means
            // culture-dependent work during control construction already sees the page's culture
            // settings.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            __ctrl1 = this.@__BuildControlWidgetForm();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The form lands at index 0 of the page's Controls collection, which is the index
            // __Render__control1 renders from.
            @__parser.AddParsedSubObject(__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes an inline script and stylesheet keyed to TabControlID, then renders the form. On
        /// document ready, the script sets the widget title element's text to the title followed by
        /// the ticket count in parentheses; for example, a title of Follow ups with 4 rows shows
        /// Follow ups (4). It also rebinds the label click handler for the edit panel.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        282,
                        92,
                        true});
            // The title element id is WTitle plus TabControlID, so the script changes only this
            // widget's heading.
            @__w.Write("\r\n\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n       " +
                    " $(\'#WTitle");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        374,
                        19,
                        false});
            @__w.Write(TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        393,
                        9,
                        true});
            @__w.Write("\').text(\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        402,
                        12,
                        false});
            @__w.Write(title);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        414,
                        2,
                        true});
            @__w.Write(" (");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        416,
                        25,
                        false});
            // Rows.Count comes from the same tickets table the form body iterates in this request,
            // so the count matches the number of rows rendered below.
            @__w.Write(tickets.Rows.Count);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        441,
                        63,
                        true});
            // Calling off with the same event and selector removes a handler bound by an earlier
            // load of this markup, and on then adds it again. Repeated loads into one document
            // therefore leave one delegated handler per widget id instead of stacking several.
            @__w.Write(")\");\r\n    });\r\n    $(document).off(\'click\', \'#followupwidgettbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        504,
                        19,
                        false});
            @__w.Write(TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        523,
                        58,
                        true});
            @__w.Write(" label\');\r\n    $(document).on(\'click\', \'#followupwidgettbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        581,
                        19,
                        false});
            @__w.Write(TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        600,
                        150,
                        true});
            // The handler goes from the clicked label to its cell, then to the previous cell, and
            // triggers click on the input found there, which toggles the checkbox beside the
            // label. It relies on each label and its checkbox sitting in adjacent cells, as the
            // form body lays them out.
            @__w.Write(" label\', function () {\r\n        $(this).parent().prev().find(\'input\').trigger(\'cl" +
                    "ick\');\r\n    });\r\n</script>\r\n<style type=\"text/css\">\r\n    #followuptbl");
            // Each style rule is prefixed with followuptbl plus TabControlID, so the rules apply
            // only to this widget's list table and not to other widget instances on the same page.
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        750,
                        19,
                        false});
            @__w.Write(TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        769,
                        176,
                        true});
            @__w.Write(" p\r\n    {\r\n        border-bottom: 1px solid #D3D3D3;\r\n        font-size: 13px" +
                    ";\r\n        font-weight: bold;\r\n        margin: 0;\r\n        padding: 5px;\r\n    " +
                    "}\r\n\r\n    #followuptbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        945,
                        19,
                        false});
            @__w.Write(TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        964,
                        55,
                        true});
            @__w.Write(" \r\n    {\r\n        width: 100%;\r\n    }\r\n    #followuptbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        1019,
                        19,
                        false});
            @__w.Write(TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        1038,
                        135,
                        true});
            // Targets the first span directly inside each row link; the date-line span comes after
            // the heading text inside a nested cell, not directly under the link.
            @__w.Write("  a > span:first-child\r\n    {\r\n        padding-top: 5px;\r\n        padding-bott" +
                    "om: 10px;\r\n        width: 140px;\r\n    }\r\n    #followuptbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        1173,
                        19,
                        false});
            @__w.Write(TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        1192,
                        88,
                        true});
            @__w.Write("  tbody tr td:first-child img\r\n    {\r\n        margin-left: 3px;\r\n    }\r\n    #fo" +
                    "llowuptbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        1280,
                        19,
                        false});
            @__w.Write(TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        1299,
                        236,
                        true});
            // Hovered links lose their underline and text selection is turned off, with the
            // prefixed forms listed so older browser engines apply it too.
            @__w.Write("  a:hover\r\n    {\r\n        text-decoration: none;\r\n        -webkit-user-se" +
                    "lect: none;\r\n        -khtml-user-select: none;\r\n        -moz-user-select: non" +
                    "e;\r\n        -o-user-select: none;\r\n        user-select: none;\r\n    }\r\n    #fol" +
                    "lowuptbl");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        1535,
                        19,
                        false});
            @__w.Write(TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/FollowUp.aspx",
                        1554,
                        72,
                        true});
            // Hovered rows get a light grey background; this is the last rule before the style
            // block closes.
            @__w.Write("  tr:hover\r\n    {\r\n        background-color: #f5f5f5;\r\n    }\r\n</style>\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // Controls[0] is the form attached in __BuildControlTree. It renders after the style
            // block, and its own delegate writes the widget body.
            parameterContainer.Controls[0].RenderControl(@__w);
        }
        
        /// <summary>
        /// Runs the base initialisation, points the page at the string resource, builds the control
        /// tree, registers the file dependencies cached by the constructor and then calls
        /// Request.ValidateInput. The tree must exist before the rest of the page lifecycle
        /// continues, because both render delegates are attached while it is built.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(widgets_followup_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(widgets_followup_aspx.@__fileDependencies);
            // ValidateInput marks the request's input collections for validation, which takes
            // place when those collections are read later in the request.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed constant for this page type, so every instance reports the same value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -103477885;
        }
        
        /// <summary>
        /// Hands the request to the base page, which runs the page lifecycle, including
        /// FrameworkInitialize and the render delegates set up above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
