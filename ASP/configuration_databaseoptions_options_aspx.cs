/*
 * Builds and renders a server options page on the ASP.NET Web Forms pipeline. The constructor
 * records the page path and, once per type, its file dependencies. FrameworkInitialize then builds
 * a fixed control tree: the litData literal, a form of asset, user, history and service option
 * checkboxes and text boxes, and a second form holding the grdresult grid. Rendering is handed to
 * __Render__control1, which chooses one branch from the request's action, sqltext and DELCOMPDAYS
 * values and writes only that part. Every built control and written fragment is reported to
 * tracing helpers found by reflection, which do nothing when their type cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;


    /// <summary>
    /// Serves the options page as an IHttpHandler. Request processing runs through the inherited
    /// page pipeline, which calls FrameworkInitialize to build the controls and later invokes the
    /// render delegate set while that tree is built.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScope()]
    public class configuration_databaseoptions_options_aspx : Configuration_ScanningMethods_Options, System.Web.IHttpHandler {
        
        /// <summary>
        /// Gates the one-time dependency setup in the constructor. It is static, so every instance
        /// of the page shares it, and once set it stays true for the life of the application
        /// domain.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Passed to SetStringResourcePointer with offset 0 during FrameworkInitialize, on every
        /// instance.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Holds the wrapped form of the two dependency paths built by the first constructor call.
        /// FrameworkInitialize passes this same shared object to AddWrappedFileDependencies on each
        /// instance.
        /// </summary>
        private static object __fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_databaseoptions_options_aspx() {
            string[] dependencies;
            // Same path as the first dependency entry below. It is set on every instance before
            // any control exists.
            this.AppRelativeVirtualPath = "~/configuration/DatabaseOptions/Options.aspx";
            // Only the first instance builds the dependency list. Later instances skip to the
            // timeout and reuse the static __fileDependencies value.
            if ((ASP.configuration_databaseoptions_options_aspx.@__initialized == false)) {
                // Two entries: the page markup path and its code file path.
                dependencies = new string[2];
                dependencies[0] = "~/configuration/DatabaseOptions/Options.aspx";
                dependencies[1] = "~/configuration/DatabaseOptions/Options.aspx.cs";
                // Converts the virtual paths into the form that AddWrappedFileDependencies accepts
                // in FrameworkInitialize.
                ASP.configuration_databaseoptions_options_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after the wrapped list is stored, so the first instance that runs this
                // block leaves both static fields filled.
                ASP.configuration_databaseoptions_options_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds. 30000000 / 86400 ≈ 347.2, so a request may run for
            // about 347 days before it is timed out. Unlike the dependency setup, this runs on
            // every instance.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Creates the top-level litData literal with no Text. It renders empty unless Text is
        /// assigned before rendering. It is the only output for action=assetimports.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Literal @__BuildControllitData() {
            System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Literal();
            // Stores the control in the page field before returning, so other page code can reach
            // it by name. Every named builder below follows the same pattern.
            this.litData = @__ctrl;
            @__ctrl.ID = "litData";
            // Reports the control to the tracing helper. This is a no-op when the helper method
            // was not resolved.
            this.__PageInspector_SetTraceData(@__ctrl, null, 477, 55, false);
            return @__ctrl;
        }
        
        /// <summary>
        /// Looks up a public static method by name on the tracing helper type. Type.GetType with
        /// throwOnError false returns null when the assembly or type cannot be loaded, so this
        /// returns null instead of throwing. GetMethod also returns null when no public method has
        /// that name.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperType;
            helperType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false);
            if ((helperType != null)) {
                // GetMethod throws AmbiguousMatchException if the helper type has more than one
                // public overload with this name.
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Forwards to the helper's SetTraceData with a null target, because the helper method is
        /// static. When the lookup failed, the field is null and the call is skipped, so control
        /// building works the same with or without the helper.
        /// </summary>
        private void __PageInspector_SetTraceData(object instance, string sourceFilePath, int position, int length, bool isLiteral) {
            if ((ASP.configuration_databaseoptions_options_aspx.__PageInspector_SetTraceDataMethod != null)) {
                // Arguments are boxed into an object array in the helper's parameter order:
                // control instance, source path (always null from the builders here), position,
                // length and the literal flag.
                ASP.configuration_databaseoptions_options_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, new object[] {
                            instance,
                            sourceFilePath,
                            position,
                            length,
                            isLiteral});
            }
        }
        
        /// <summary>
        /// Opens a tracing span for output written to the writer. In the render method the last
        /// flag is true where literal markup is written and false where code or an encoded
        /// expression follows.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(System.Web.UI.HtmlTextWriter writer, string sourceFilePath, int startLine, int documentLength, bool lineFeedLocation) {
            if ((ASP.configuration_databaseoptions_options_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                ASP.configuration_databaseoptions_options_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, new object[] {
                            writer,
                            sourceFilePath,
                            startLine,
                            documentLength,
                            lineFeedLocation});
            }
        }
        
        /// <summary>
        /// Closes the span opened by the previous BeginRenderTracing. The render method calls it
        /// before each child control renders and before it switches between literal and code spans,
        /// so Begin and End stay paired.
        /// </summary>
        private void __PageInspector_EndRenderTracing(System.Web.UI.HtmlTextWriter writer) {
            if ((ASP.configuration_databaseoptions_options_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                ASP.configuration_databaseoptions_options_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, new object[] {
                            writer});
            }
        }

        /// <summary>
        /// Literal markup that opens the outer div and the Assets fieldset. It is the first child
        /// of frmServerOptions, so it must stay ahead of MAKEACTIVE in the add order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n            <div>\r\n                <fieldset>\r\n                    <legend>Assets" +
                    "</legend>\r\n                    ");
            this.__PageInspector_SetTraceData(@__ctrl, null, 4201, 114, true);
            return @__ctrl;
        }

        /// <summary>
        /// Checkbox MAKEACTIVE for reactivating non-active assets on rescan. ApplyStyleSheetSkin
        /// runs before ID and Text are assigned, so the values set here replace any the skin
        /// supplies.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlMAKEACTIVE() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.MAKEACTIVE = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "MAKEACTIVE";
            @__ctrl.Text = "Automatically make non-active assets active when they are rescanned";
            this.__PageInspector_SetTraceData(@__ctrl, null, 4315, 121, false);
            return @__ctrl;
        }

        /// <summary>
        /// Line break and divider div between MAKEACTIVE and the NACOMP row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control3() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                    <br class=\"clear\"/>\r\n\r\n                          <div s" +
                    "tyle=\"width: 100%\" class=\"stippel\"></div>\r\n                     ");
            this.__PageInspector_SetTraceData(@__ctrl, null, 4436, 141, true);
            return @__ctrl;
        }

        /// <summary>
        /// NACOMP and the text box NACOMPDAYS form one row. CssClass "OR" is written as a class
        /// attribute on the checkbox's rendered markup; nothing in this class reads it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlNACOMP() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.NACOMP = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "OR";
            @__ctrl.ID = "NACOMP";
            @__ctrl.Text = "Set computers to non-active if not seen in the last";
            this.__PageInspector_SetTraceData(@__ctrl, null, 4577, 116, false);
            return @__ctrl;
        }

        /// <summary>
        /// Day count for the NACOMP row. The classes "digits required" are only emitted into the
        /// markup; no server-side check of the value is made here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlNACOMPDAYS() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.NACOMPDAYS = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "NACOMPDAYS";
            @__ctrl.CssClass = "digits required";
            this.__PageInspector_SetTraceData(@__ctrl, null, 4693, 86, false);
            return @__ctrl;
        }

        /// <summary>
        /// Closes the NACOMP row with a days label and a line break.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(" <label>days</label>\r\n                    <br class=\"clear\"/>\r\n    " +
                    "                ");
            this.__PageInspector_SetTraceData(@__ctrl, null, 4779, 83, true);
            return @__ctrl;
        }

        /// <summary>
        /// Checkbox DELCOMP, paired with DELCOMPDAYS for deleting computers not seen within the
        /// given number of days.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlDELCOMP() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.DELCOMP = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "OR";
            @__ctrl.ID = "DELCOMP";
            @__ctrl.Text = "Permanently delete computers not seen in the last";
            this.__PageInspector_SetTraceData(@__ctrl, null, 4862, 115, false);
            return @__ctrl;
        }

        /// <summary>
        /// Neither the page nor the form is a naming container, so this text box posts under the
        /// name DELCOMPDAYS. The render method treats any request carrying that value as a
        /// submission and does not render the options form for it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlDELCOMPDAYS() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.DELCOMPDAYS = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "DELCOMPDAYS";
            @__ctrl.CssClass = "digits required";
            this.__PageInspector_SetTraceData(@__ctrl, null, 4977, 86, false);
            return @__ctrl;
        }

        /// <summary>
        /// Days label, line break and two divider divs that separate the age-based rows from the
        /// directory rows.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control5() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(" <label>days</label>\r\n                    <br class=\"clear\"/>" +
                    "\r\n                    <div style=\"width: 100%\" class=\"stippel\"></div" +
                    ">\r\n                    \r\n                     <div style=\"width: 1" +
                    "00%\" class=\"stippel\"></div>\r\n                    ");
            this.__PageInspector_SetTraceData(@__ctrl, null, 5063, 244, true);
            return @__ctrl;
        }

        /// <summary>
        /// Checkbox RMADCOMP, for removing computers not found in the directory from all tables.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlRMADCOMP() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.RMADCOMP = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "OR";
            @__ctrl.ID = "RMADCOMP";
            @__ctrl.Text = "Remove computers not found in active directory from all tables";
            this.__PageInspector_SetTraceData(@__ctrl, null, 5307, 128, false);
            return @__ctrl;
        }

        /// <summary>
        /// Line break between RMADCOMP and NAADCOMP.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control6() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                    <br class=\"clear\"/>\r\n                    ");
            this.__PageInspector_SetTraceData(@__ctrl, null, 5435, 63, true);
            return @__ctrl;
        }

        /// <summary>
        /// Checkbox NAADCOMP. It shares class "OR" with RMADCOMP, NACOMP, DELCOMP, RMDICOMP and
        /// NADICOMP.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlNAADCOMP() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.NAADCOMP = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "NAADCOMP";
            @__ctrl.CssClass = "OR";
            @__ctrl.Text = "Set computers to non-active if not found in active directory";
            this.__PageInspector_SetTraceData(@__ctrl, null, 5498, 127, false);
            return @__ctrl;
        }

        /// <summary>
        /// Divider divs between the not-found pair and the disabled pair of checkboxes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control7() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                    <br class=\"clear\"/>\r\n                    <div sty" +
                    "le=\"width: 100%\" class=\"stippel\"></div>\r\n                    \r\n      " +
                    "              \r\n\r\n                    <div style=\"width: 100%\" cl" +
                    "ass=\"stippel\"></div>\r\n                    ");
            this.__PageInspector_SetTraceData(@__ctrl, null, 5625, 247, true);
            return @__ctrl;
        }

        /// <summary>
        /// Checkbox RMDICOMP, for removing computers disabled in the directory from all tables.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlRMDICOMP() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.RMDICOMP = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "RMDICOMP";
            @__ctrl.CssClass = "OR";
            @__ctrl.Text = "Remove computers disabled in active directory from all tables";
            this.__PageInspector_SetTraceData(@__ctrl, null, 5872, 128, false);
            return @__ctrl;
        }

        /// <summary>
        /// Line break between RMDICOMP and NADICOMP.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control8() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                    <br class=\"clear\"/>\r\n                    ");
            this.__PageInspector_SetTraceData(@__ctrl, null, 6000, 63, true);
            return @__ctrl;
        }

        /// <summary>
        /// Checkbox NADICOMP, for marking directory-disabled computers as non-active.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlNADICOMP() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.NADICOMP = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "NADICOMP";
            @__ctrl.CssClass = "OR";
            @__ctrl.Text = "Set computers to non-active if disabled in active directory";
            this.__PageInspector_SetTraceData(@__ctrl, null, 6063, 126, false);
            return @__ctrl;
        }

        /// <summary>
        /// Line break and divider before REFRADCOMP.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control9() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                    <br class=\"clear\"/>\r\n                    <div sty" +
                    "le=\"width: 100%\" class=\"stippel\"></div>\r\n                                " +
                    "        ");
            this.__PageInspector_SetTraceData(@__ctrl, null, 6189, 152, true);
            return @__ctrl;
        }

        /// <summary>
        /// Checkbox REFRADCOMP, for refreshing directory computer details. Unlike the checkboxes
        /// just above it, it gets no CssClass.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlREFRADCOMP() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.REFRADCOMP = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "REFRADCOMP";
            @__ctrl.Text = "Refresh active directory computer details (OU,description,... )";
            this.__PageInspector_SetTraceData(@__ctrl, null, 6341, 117, false);
            return @__ctrl;
        }

        /// <summary>
        /// Closes the Assets fieldset and opens the Users fieldset.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control10() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                    <br class=\"clear\"/>\r\n\r\n                </field" +
                    "set>\r\n                <fieldset>\r\n                    <legend>Users<" +
                    "/legend>\r\n                     ");
            this.__PageInspector_SetTraceData(@__ctrl, null, 6458, 167, true);
            return @__ctrl;
        }

        /// <summary>
        /// Checkbox RMADUSER, for removing directory users that are no longer found.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlRMADUSER() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.RMADUSER = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "RMADUSER";
            @__ctrl.Text = "Remove active directory users not found in active directory";
            this.__PageInspector_SetTraceData(@__ctrl, null, 6625, 111, false);
            return @__ctrl;
        }

        /// <summary>
        /// Line break between RMADUSER and RMDIUSER.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control11() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                    <br class=\"clear\"/>\r\n                    ");
            this.__PageInspector_SetTraceData(@__ctrl, null, 6736, 63, true);
            return @__ctrl;
        }

        /// <summary>
        /// Checkbox RMDIUSER, for removing directory users that are disabled.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlRMDIUSER() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.RMDIUSER = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "RMDIUSER";
            @__ctrl.Text = "Remove active directory users disabled in active directory";
            this.__PageInspector_SetTraceData(@__ctrl, null, 6799, 110, false);
            return @__ctrl;
        }

        /// <summary>
        /// Line break and whitespace before REFRADUSERS.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control12() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                    <br class=\"clear\"/>\r\n                    \r\n                   " +
                    " ");
            this.__PageInspector_SetTraceData(@__ctrl, null, 6909, 85, true);
            return @__ctrl;
        }

        /// <summary>
        /// Checkbox REFRADUSERS, for refreshing directory user details.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlREFRADUSERS() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.REFRADUSERS = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "REFRADUSERS";
            @__ctrl.Text = "Refresh active directory user details (Department, telephone,... )";
            this.__PageInspector_SetTraceData(@__ctrl, null, 6994, 121, false);
            return @__ctrl;
        }

        /// <summary>
        /// Closes the Users fieldset and opens the History fieldset.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control13() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                    <br class=\"clear\"/>\r\n\r\n                </field" +
                    "set>\r\n                <fieldset>\r\n                    <legend>History</" +
                    "legend>\r\n                                        ");
            this.__PageInspector_SetTraceData(@__ctrl, null, 7115, 188, true);
            return @__ctrl;
        }

        /// <summary>
        /// Checkbox DELHIST, paired with DELHISTDAYS for deleting history rows older than the given
        /// number of days.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlDELHIST() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.DELHIST = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "DELHIST";
            @__ctrl.Text = "delete history from all history tables after";
            this.__PageInspector_SetTraceData(@__ctrl, null, 7303, 95, false);
            return @__ctrl;
        }

        /// <summary>
        /// Day count for DELHIST, marked with the same "digits required" classes as the other day
        /// fields.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlDELHISTDAYS() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.DELHISTDAYS = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "digits required";
            @__ctrl.ID = "DELHISTDAYS";
            this.__PageInspector_SetTraceData(@__ctrl, null, 7398, 86, false);
            return @__ctrl;
        }

        /// <summary>
        /// Days label for DELHIST, then the label for the event log retention field that follows.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control14() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(" <label>days</label>\r\n                    <br class=\"clear\"/>\r\n   " +
                    "     \r\n        \r\n                    <label>Delete eventlog entri" +
                    "es after </label>");
            this.__PageInspector_SetTraceData(@__ctrl, null, 7484, 148, true);
            return @__ctrl;
        }

        /// <summary>
        /// DELEVENTDAYS has no checkbox, so the value in this box is the only setting for event log
        /// retention.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlDELEVENTDAYS() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.DELEVENTDAYS = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "DELEVENTDAYS";
            @__ctrl.CssClass = "digits required";
            this.__PageInspector_SetTraceData(@__ctrl, null, 7632, 87, false);
            return @__ctrl;
        }

        /// <summary>
        /// Days label, then the label for system error log retention.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control15() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("<label>days</label>\r\n                    <br class=\"clear\" />\r\n    " +
                    "                <label>Delete system errorlog entries after </la" +
                    "bel>");
            this.__PageInspector_SetTraceData(@__ctrl, null, 7719, 135, true);
            return @__ctrl;
        }

        /// <summary>
        /// Day count for system error log retention, again with no enabling checkbox.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlDELSYSLOGDAYS() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.DELSYSLOGDAYS = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "DELSYSLOGDAYS";
            @__ctrl.CssClass = "digits required";
            this.__PageInspector_SetTraceData(@__ctrl, null, 7854, 88, false);
            return @__ctrl;
        }

        /// <summary>
        /// Days label, then the label for logon information retention.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control16() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("<label>days</label>\r\n                    <br class=\"clear\" />\r\n    " +
                    "                <label>Delete logon information after </label>");
            this.__PageInspector_SetTraceData(@__ctrl, null, 7942, 129, true);
            return @__ctrl;
        }

        /// <summary>
        /// Day count for logon information retention.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlDELLOGONINFO() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.DELLOGONINFO = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "DELLOGONINFO";
            @__ctrl.CssClass = "digits required";
            this.__PageInspector_SetTraceData(@__ctrl, null, 8071, 87, false);
            return @__ctrl;
        }

        /// <summary>
        /// Closes the History fieldset and opens Service options with the listen port label.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control17() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("<label>days</label>\r\n                    <br class=\"clear\" />\r\n    " +
                    "            </fieldset>\r\n\r\n                    \r\n\r\n                 " +
                    "    <fieldset>\r\n                    <legend>Service options:</legend>" +
                    "\r\n\r\n                    <label>Listen port:</label>\r\n                " +
                    "    ");
            this.__PageInspector_SetTraceData(@__ctrl, null, 8158, 277, true);
            return @__ctrl;
        }

        /// <summary>
        /// Listenport uses "digits stylish" without "required", unlike the day fields above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlListenport() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.Listenport = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Listenport";
            @__ctrl.CssClass = "digits stylish";
            this.__PageInspector_SetTraceData(@__ctrl, null, 8435, 84, false);
            return @__ctrl;
        }

        /// <summary>
        /// Line break and the label for ConcurrentThreads, shown as Computer Threads.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control18() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                    <br class=\"clear\" />\r\n        \r\n               " +
                    "     <label>Computer Threads:</label>\r\n                    ");
            this.__PageInspector_SetTraceData(@__ctrl, null, 8519, 128, true);
            return @__ctrl;
        }

        /// <summary>
        /// Text box ConcurrentThreads, labelled Computer Threads on the page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlConcurrentThreads() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.ConcurrentThreads = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ConcurrentThreads";
            @__ctrl.CssClass = "digits stylish";
            this.__PageInspector_SetTraceData(@__ctrl, null, 8647, 91, false);
            return @__ctrl;
        }

        /// <summary>
        /// Line break and the IP Threads label.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control19() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                    <br class=\"clear\" />\r\n\r\n                    <l" +
                    "abel>IP Threads:</label>\r\n                    ");
            this.__PageInspector_SetTraceData(@__ctrl, null, 8738, 114, true);
            return @__ctrl;
        }

        /// <summary>
        /// Text box IPscanThreads, the last input in the form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlIPscanThreads() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.IPscanThreads = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "IPscanThreads";
            @__ctrl.CssClass = "digits stylish";
            this.__PageInspector_SetTraceData(@__ctrl, null, 8852, 87, false);
            return @__ctrl;
        }

        /// <summary>
        /// Closes the Service options fieldset and the outer div opened by the first literal.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control20() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                    <br class=\"clear\" />\r\n                </fieldset>\r\n                   \r\n                    \r\n\r\n        \r\n\r\n\r\n                \r\n\r\n \r\n               \r\n            </div>\r\n        ");
            this.__PageInspector_SetTraceData(@__ctrl, null, 8939, 200, true);
            return @__ctrl;
        }

        /// <summary>
        /// Builds the options form and appends its 40 children in markup order through
        /// IParserAccessor.AddParsedSubObject. The order of these calls is the render order, so
        /// moving a pair changes the page layout. The form becomes the page's second top-level
        /// child.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmServerOptions() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmServerOptions = @__ctrl;
            @__ctrl.ID = "frmServerOptions";
            // Each child is built and then added at once. Because building also sets the page
            // field, every option control exists even on requests where this form is not rendered.
            System.Web.UI.LiteralControl @__ctrl2 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.CheckBox @__ctrl3 = this.@__BuildControlMAKEACTIVE();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.LiteralControl @__ctrl4 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.CheckBox @__ctrl5 = this.@__BuildControlNACOMP();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.TextBox @__ctrl6 = this.@__BuildControlNACOMPDAYS();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.LiteralControl @__ctrl7 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.CheckBox @__ctrl8 = this.@__BuildControlDELCOMP();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.WebControls.TextBox @__ctrl9 = this.@__BuildControlDELCOMPDAYS();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.LiteralControl @__ctrl10 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.WebControls.CheckBox @__ctrl11 = this.@__BuildControlRMADCOMP();
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.LiteralControl @__ctrl12 = this.@__BuildControl__control6();
            @__parser.AddParsedSubObject(@__ctrl12);
            System.Web.UI.WebControls.CheckBox @__ctrl13 = this.@__BuildControlNAADCOMP();
            @__parser.AddParsedSubObject(@__ctrl13);
            System.Web.UI.LiteralControl @__ctrl14 = this.@__BuildControl__control7();
            @__parser.AddParsedSubObject(@__ctrl14);
            System.Web.UI.WebControls.CheckBox @__ctrl15 = this.@__BuildControlRMDICOMP();
            @__parser.AddParsedSubObject(@__ctrl15);
            System.Web.UI.LiteralControl @__ctrl16 = this.@__BuildControl__control8();
            @__parser.AddParsedSubObject(@__ctrl16);
            System.Web.UI.WebControls.CheckBox @__ctrl17 = this.@__BuildControlNADICOMP();
            @__parser.AddParsedSubObject(@__ctrl17);
            System.Web.UI.LiteralControl @__ctrl18 = this.@__BuildControl__control9();
            @__parser.AddParsedSubObject(@__ctrl18);
            System.Web.UI.WebControls.CheckBox @__ctrl19 = this.@__BuildControlREFRADCOMP();
            @__parser.AddParsedSubObject(@__ctrl19);
            System.Web.UI.LiteralControl @__ctrl20 = this.@__BuildControl__control10();
            @__parser.AddParsedSubObject(@__ctrl20);
            System.Web.UI.WebControls.CheckBox @__ctrl21 = this.@__BuildControlRMADUSER();
            @__parser.AddParsedSubObject(@__ctrl21);
            System.Web.UI.LiteralControl @__ctrl22 = this.@__BuildControl__control11();
            @__parser.AddParsedSubObject(@__ctrl22);
            System.Web.UI.WebControls.CheckBox @__ctrl23 = this.@__BuildControlRMDIUSER();
            @__parser.AddParsedSubObject(@__ctrl23);
            System.Web.UI.LiteralControl @__ctrl24 = this.@__BuildControl__control12();
            @__parser.AddParsedSubObject(@__ctrl24);
            System.Web.UI.WebControls.CheckBox @__ctrl25 = this.@__BuildControlREFRADUSERS();
            @__parser.AddParsedSubObject(@__ctrl25);
            System.Web.UI.LiteralControl @__ctrl26 = this.@__BuildControl__control13();
            @__parser.AddParsedSubObject(@__ctrl26);
            System.Web.UI.WebControls.CheckBox @__ctrl27 = this.@__BuildControlDELHIST();
            @__parser.AddParsedSubObject(@__ctrl27);
            System.Web.UI.WebControls.TextBox @__ctrl28 = this.@__BuildControlDELHISTDAYS();
            @__parser.AddParsedSubObject(@__ctrl28);
            System.Web.UI.LiteralControl @__ctrl29 = this.@__BuildControl__control14();
            @__parser.AddParsedSubObject(@__ctrl29);
            System.Web.UI.WebControls.TextBox @__ctrl30 = this.@__BuildControlDELEVENTDAYS();
            @__parser.AddParsedSubObject(@__ctrl30);
            System.Web.UI.LiteralControl @__ctrl31 = this.@__BuildControl__control15();
            @__parser.AddParsedSubObject(@__ctrl31);
            System.Web.UI.WebControls.TextBox @__ctrl32 = this.@__BuildControlDELSYSLOGDAYS();
            @__parser.AddParsedSubObject(@__ctrl32);
            System.Web.UI.LiteralControl @__ctrl33 = this.@__BuildControl__control16();
            @__parser.AddParsedSubObject(@__ctrl33);
            System.Web.UI.WebControls.TextBox @__ctrl34 = this.@__BuildControlDELLOGONINFO();
            @__parser.AddParsedSubObject(@__ctrl34);
            System.Web.UI.LiteralControl @__ctrl35 = this.@__BuildControl__control17();
            @__parser.AddParsedSubObject(@__ctrl35);
            System.Web.UI.WebControls.TextBox @__ctrl36 = this.@__BuildControlListenport();
            @__parser.AddParsedSubObject(@__ctrl36);
            System.Web.UI.LiteralControl @__ctrl37 = this.@__BuildControl__control18();
            @__parser.AddParsedSubObject(@__ctrl37);
            System.Web.UI.WebControls.TextBox @__ctrl38 = this.@__BuildControlConcurrentThreads();
            @__parser.AddParsedSubObject(@__ctrl38);
            System.Web.UI.LiteralControl @__ctrl39 = this.@__BuildControl__control19();
            @__parser.AddParsedSubObject(@__ctrl39);
            System.Web.UI.WebControls.TextBox @__ctrl40 = this.@__BuildControlIPscanThreads();
            @__parser.AddParsedSubObject(@__ctrl40);
            System.Web.UI.LiteralControl @__ctrl41 = this.@__BuildControl__control20();
            @__parser.AddParsedSubObject(@__ctrl41);
            // Traces the form as a whole once all of its children are attached.
            this.__PageInspector_SetTraceData(@__ctrl, null, 4158, 4988, false);
            return @__ctrl;
        }

        /// <summary>
        /// Whitespace before the grid in the second form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control22() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n        ");
            this.__PageInspector_SetTraceData(@__ctrl, null, 9279, 10, true);
            return @__ctrl;
        }

        /// <summary>
        /// Creates grdresult with no columns or data source. The render method shows its form only
        /// when grdresult.Rows.Count is not zero, so the form stays hidden until rows are bound.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.GridView @__BuildControlgrdresult() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.grdresult = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "grdresult";
            this.__PageInspector_SetTraceData(@__ctrl, null, 9289, 59, false);
            return @__ctrl;
        }

        /// <summary>
        /// Whitespace after the grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control23() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n        ");
            this.__PageInspector_SetTraceData(@__ctrl, null, 9348, 10, true);
            return @__ctrl;
        }
        
        /// <summary>
        /// Second form, holding only grdresult between whitespace. It gets no ID and is not stored
        /// in a field, so the render method reaches it only by position, Controls[2].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControl__control21() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            System.Web.UI.LiteralControl @__ctrl2 = this.@__BuildControl__control22();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.GridView @__ctrl3 = this.@__BuildControlgrdresult();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.LiteralControl @__ctrl4 = this.@__BuildControl__control23();
            @__parser.AddParsedSubObject(@__ctrl4);
            this.__PageInspector_SetTraceData(@__ctrl, null, 9258, 107, false);
            return @__ctrl;
        }

        /// <summary>
        /// Configures the page, then adds three top-level children in a fixed order: litData at
        /// index 0, frmServerOptions at 1 and the grid form at 2. __Render__control1 looks up these
        /// positions in parameterContainer.Controls, so adding or reordering a top-level child
        /// changes what each branch renders.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(configuration_databaseoptions_options_aspx @__ctrl) {
            // UTF-8 response encoding applies to every branch, including the bare table fragments.
            this.ResponseEncoding = "utf-8";
            // With view state off, control values set in code on one request are not carried to
            // the next through the hidden view state field.
            @__ctrl.EnableViewState = false;
            // With event validation off, posted values are not checked against the values the page
            // rendered.
            @__ctrl.EnableEventValidation = false;
            // Culture setup runs before any child control is created.
            this.InitializeCulture();
            System.Web.UI.WebControls.Literal @__ctrl1 = this.@__BuildControllitData();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlfrmServerOptions();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl3 = this.@__BuildControl__control21();
            @__parser.AddParsedSubObject(@__ctrl3);
            // Replaces default child rendering. The framework calls __Render__control1 with this
            // page as parameterContainer, and only the children that method renders explicitly
            // reach the output.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the response body by taking one branch per request. Each branch renders at most
        /// one of the two forms, which keeps the page within the Web Forms rule of one rendered
        /// server form.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 299, 172, false);

            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            this.Response.Expires = -1;


            // Request["action"] searches the query string, form, cookies and server variables in
            // turn. The == comparison is ordinal and case-sensitive, so action=AssetImports falls
            // through to the later branches.
            if ((this.Request["action"] == "assetimports"))
            {
                this.__PageInspector_EndRenderTracing(__w);
                // Renders only litData (index 0), followed by a line break; neither form appears.
                parameterContainer.Controls[0].RenderControl(__w);
                this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 532, 2, true);
 
                __w.Write("\r\n");
                this.__PageInspector_EndRenderTracing(__w);
                this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 534, 137, false);
            } else
            {
                // action=getsizes returns a bare HTML table fragment with no form.
                if ((this.Request["action"] == "getsizes"))
                {
                    // The application entry must exist and hold a bool. The unboxing cast throws
                    // NullReferenceException when the entry is absent and InvalidCastException
                    // when it holds another type.
                    if ((bool)HttpContext.Current.Application["IsSqlServer"])
                    {
                        this.__PageInspector_EndRenderTracing(__w);
                        this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 671, 302, true);
                        // Six-column header: icon, table name, row count and four space figures.
                        __w.Write("\r\n<table border=\"0\" cellspacing=\"0\" cellpadding=\"2\" class=\"configtable\">\r\n<thead>\r\n  <tr>\r\n    <th>&nbsp;</th>\r\n    <th>Table</th>\r\n    <th>Total Rows</th>\r\n    <th>Reserved KB</th>\r\n    <th>Data Size</th>\r\n    <th>Index Size</th>\r\n    <th>Unused Size</th>\r\n  </tr>\r\n</thead>");
                        this.__PageInspector_EndRenderTracing(__w);
                        this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 973, 65, false);
                        // One table row per DataRow. Each of the columns Table Name, Total Rows,
                        // Reserved KB, Data Size, Index Size and Unused Size must exist, or the
                        // DataRow indexer throws ArgumentException. An empty Rows collection
                        // yields just the header.
                        foreach (DataRow row in DsTableSpace.Rows)
                        {
                            this.__PageInspector_EndRenderTracing(__w);
                            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 1038, 92, true);
 
                            __w.Write("\r\n  <tr>\r\n    <td><img src=\"../../images/table.png\" width=\"16\" heigh" +
                                    "t=\"16\" /></td>\r\n    <td>");
                            this.__PageInspector_EndRenderTracing(__w);
                            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 1130, 25, false);
                            // HtmlEncode(object) encodes the value's string form. A DBNull cell
                            // converts to empty text and so produces an empty cell; markup
                            // characters in a name are escaped.
                            __w.Write(HttpUtility.HtmlEncode(row["Table Name"]));
                            this.__PageInspector_EndRenderTracing(__w);
                            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 1155, 54, true);
                            __w.Write("</td>\r\n    <td align=\"right\" style=\"text-align:right\">");
                            this.__PageInspector_EndRenderTracing(__w);
                            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 1209, 25, false);
                            __w.Write(HttpUtility.HtmlEncode(row["Total Rows"]));
                            this.__PageInspector_EndRenderTracing(__w);
                            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 1234, 54, true);
                            __w.Write("</td>\r\n    <td align=\"right\" style=\"text-align:right\">");
                            this.__PageInspector_EndRenderTracing(__w);
                            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 1288, 26, false);
                            // The space figures are written as their stored string form; no unit
                            // conversion or number formatting is applied here.
                            __w.Write(HttpUtility.HtmlEncode(row["Reserved KB"]));
                            this.__PageInspector_EndRenderTracing(__w);
                            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 1314, 54, true);
                            __w.Write("</td>\r\n    <td align=\"right\" style=\"text-align:right\">");
                            this.__PageInspector_EndRenderTracing(__w);
                            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 1368, 24, false);
                            __w.Write(HttpUtility.HtmlEncode(row["Data Size"]));
                            this.__PageInspector_EndRenderTracing(__w);
                            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 1392, 54, true);
                            __w.Write("</td>\r\n    <td align=\"right\" style=\"text-align:right\">");
                            this.__PageInspector_EndRenderTracing(__w);
                            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 1446, 25, false);
                            __w.Write(HttpUtility.HtmlEncode(row["Index Size"]));
                            this.__PageInspector_EndRenderTracing(__w);
                            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 1471, 54, true);
                            __w.Write("</td>\r\n    <td align=\"right\" style=\"text-align:right\">");
                            this.__PageInspector_EndRenderTracing(__w);
                            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 1525, 26, false);
                            __w.Write(HttpUtility.HtmlEncode(row["Unused Size"]));
                            this.__PageInspector_EndRenderTracing(__w);
                            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 1551, 14, true);
                            __w.Write("</td>\r\n  </tr>");
                            this.__PageInspector_EndRenderTracing(__w);
                            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 1565, 6, false);
                        }

                        this.__PageInspector_EndRenderTracing(__w);
                        {
                            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 1571, 12, true);
                            // Closes the table. The nested begin and end calls only keep the
                            // tracing spans paired.
                            __w.Write("\r\n</table>\r\n");
                            {
                                this.__PageInspector_EndRenderTracing(__w);
                                {
                                    this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 1583, 11, false);
                                }
                            }
                            
                        }
                        
                    }
                    else
                    {
                        this.__PageInspector_EndRenderTracing(__w);
                        this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 1594, 193, true);
 
                        // Other databases get a two-column table with the name and row count only.
                        __w.Write("\r\n    <table border=\"0\" cellspacing=\"0\" cellpadding=\"2\" class=\"configtable\">\r\n    <thead>\r\n  <tr>\r\n    <th>&nbsp;</th>\r\n    <th>Table</th>\r\n    <th>Total Rows</th>\r\n  </tr>\r\n  </thead>\r\n       ");
                        this.__PageInspector_EndRenderTracing(__w);
                        this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 1787, 59, false);
                        // Rows follow Size's enumeration order; this loop does not sort them. An
                        // empty Size yields just the header.
                        foreach (KeyValuePair<string, long> kvp in Size)
                        {
                            this.__PageInspector_EndRenderTracing(__w);
                            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 1846, 134, true);
                            __w.Write("\r\n           \r\n             <tr>\r\n             <td><img src=\"../" +
                                    "../images/table.png\" width=\"16\" height=\"16\" /></td>\r\n  " +
                                    "           <td>");
                            this.__PageInspector_EndRenderTracing(__w);
                            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 1980, 11, false);
                            __w.Write(HttpUtility.HtmlEncode(kvp.Key));
                            this.__PageInspector_EndRenderTracing(__w);
                            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 1991, 24, true);
                            __w.Write("</td>\r\n             <td>");
                            this.__PageInspector_EndRenderTracing(__w);
                            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 2015, 13, false);
                            // The long count is encoded through its string form, so 12345 is
                            // written as 12345 with no grouping separators.
                            __w.Write(HttpUtility.HtmlEncode(kvp.Value));
                            this.__PageInspector_EndRenderTracing(__w);
                            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 2028, 47, true);
                            __w.Write("</td>\r\n             </tr>\r\n           \r\n       ");
                            this.__PageInspector_EndRenderTracing(__w);
                            this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 2075, 5, false);
                        }

                        this.__PageInspector_EndRenderTracing(__w);
                        this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 2080, 14, true);
 
                        // Closes the table for the other databases, mirroring the SQL Server
                        // branch.
                        __w.Write("\r\n\r\n</table>\r\n");
                        this.__PageInspector_EndRenderTracing(__w);
                        this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 2094, 116, false);
                    }
                    
                }
                else if (((this.IsPostBack == false) 
                            && (this.Request["sqltext"] == null) 
                            && (this.Request["DELCOMPDAYS"] == null)))
                {
                    // Reached on a request that is not a post back and carries neither sqltext nor
                    // DELCOMPDAYS, for example a plain GET for the page or one with an unknown
                    // action. A post back, any sqltext value or any DELCOMPDAYS value skips the
                    // options form.
                    this.__PageInspector_EndRenderTracing(__w);
                    this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 2210, 1948, true);
                    // Header bar written ahead of the form.
                    __w.Write("\r\n<div class=\"configbartop\">Server options</div>\r\n        ");
                    this.__PageInspector_EndRenderTracing(__w);
                    // Renders frmServerOptions (index 1), and with it all of its option controls.
                    parameterContainer.Controls[1].RenderControl(__w);
                    this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 9146, 20, true);
 
                    __w.Write("\r\n        \r\n        ");
                    this.__PageInspector_EndRenderTracing(__w);
                    this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 9166, 80, false);
                }
                else if (((this.Request["sqltext"] != null) 
                            && (this.grdresult.Rows.Count != 0)))
                {
                    // Reached only when sqltext is present and grdresult holds at least one row. A
                    // sqltext request with no bound rows renders nothing after the headers.
                    this.__PageInspector_EndRenderTracing(__w);
                    // Renders the grid form (index 2).
                    parameterContainer.Controls[2].RenderControl(__w);
                    this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 9365, 12, true);
 
                    __w.Write("\r\n        \r\n");
                    this.__PageInspector_EndRenderTracing(__w);
                    this.__PageInspector_BeginRenderTracing(__w, "/configuration/DatabaseOptions/Options.aspx", 9377, 7, false);
                }
                
            }
            
            // Closes the last open span. A request that matches no branch, for example a post back
            // carrying DELCOMPDAYS but no sqltext, gets an empty body and only the no-cache
            // headers.
            this.__PageInspector_EndRenderTracing(__w);

        }
        
        /// <summary>
        /// Called early in page processing. The base runs first, then the string resource pointer
        /// is set, the control tree is built and the dependencies recorded by the first constructor
        /// are registered. Every request therefore gets fresh controls, while the dependency object
        /// is shared.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.configuration_databaseoptions_options_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.configuration_databaseoptions_options_aspx.@__fileDependencies);
        }

        /// <summary>
        /// Returns a constant, so every instance reports the same type hash.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -2138818507;
        }

        /// <summary>
        /// Delegates to the base page pipeline, which runs FrameworkInitialize, the page events and
        /// rendering in turn.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Resolved once when the type is initialized, which completes before any instance member
        /// can run, so the fields' position after the methods does not matter. Each holds null when
        /// the helper is unavailable, and that turns its wrapper into a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        /// <summary>
        /// Used by __PageInspector_BeginRenderTracing; null disables span opening.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Used by __PageInspector_EndRenderTracing; null disables span closing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
