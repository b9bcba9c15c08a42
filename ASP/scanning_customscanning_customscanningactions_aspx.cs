/*
 * Builds and renders a page that, on a first (non-postback) request, shows one of two small forms
 * chosen by an "action" request value. One form takes a file name with an Enabled checkbox; the
 * other takes a registry root key, path, value and Enabled checkbox. The constructor records the
 * page's file dependencies once in static fields. FrameworkInitialize then builds the control
 * tree, adds both forms as the page's only children in a fixed order, and installs a render
 * delegate that picks one child by index. Each built control and render section is reported to an
 * optional tracing helper found by reflection, and all tracing calls do nothing when it cannot be
 * found.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Inherits from Scanning_CustomScanning_CustomScanningActions, whose fields txtfilename,
    /// fEnabled, Rrootkey, txtRegpath, txtRegvalue, REnabled and Form1 are assigned by the builders
    /// below. IRequiresSessionState gives the page read/write session access, and IHttpHandler
    /// makes ProcessRequest its entry point.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class scanning_customscanning_customscanningactions_aspx : global::Scanning_CustomScanning_CustomScanningActions, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances of the page type. It stays false until the first constructor run
        /// has computed the dependency list, so later instances skip that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// The wrapped dependency list, built once in the constructor and attached to every
        /// instance in FrameworkInitialize. It stays null until the first constructor has run.
        /// </summary>
        private static System.Object @__fileDependencies;
        
        /// <summary>
        /// Static initializers run once per type, so each lookup happens once. Each of the three
        /// fields ends up holding either the resolved helper method or null.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

        /// <summary>
        /// Sets the virtual path on every instance. Only on the first construction does it fill the
        /// shared dependency list, which names the markup file and its code-behind file.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public scanning_customscanning_customscanningactions_aspx() {
            string[] dependencies;
            base.AppRelativeVirtualPath = "~/Scanning/CustomScanning/CustomScanningActions.aspx";
            if ((global::ASP.scanning_customscanning_customscanningactions_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Scanning/CustomScanning/CustomScanningActions.aspx";
                dependencies[1] = "~/Scanning/CustomScanning/CustomScanningActions.aspx.cs";
                global::ASP.scanning_customscanning_customscanningactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.scanning_customscanning_customscanningactions_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 lets one request run for about 347 days
            // (30000000 / 86400 ≈ 347.2).
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Literal markup for the "Filename:" label ahead of the file name box. Each control
        /// builder ends the same way: it passes a five-slot array to the tracing helper, with slot
        /// 0 the control, slots 2 to 4 fixed values, and slot 1 left null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control3() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
    <label style=""width:80px;"">Filename:</label>
    ");

            object[] __parameters = new object[5];
            __parameters[0] = (object)@__ctrl;
            __parameters[2] = 510;
            __parameters[3] = 54;
            __parameters[4] = true;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Resolves a public static method by name on a tracing helper type given by
        /// assembly-qualified name. Type.GetType returns null when the type cannot be found, and
        /// GetMethod returns null for an unknown name, so the result may be null and each wrapper
        /// below checks for that.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type type = System.Type.GetType( "Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
            return ((type != null) ? type.GetMethod(helperName) : null);
        }
        
        /// <summary>
        /// Invokes the resolved helper as a static method (null target) with the given array. When
        /// resolution failed the call is skipped, so building and rendering go on without the
        /// helper.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Same guarded call, opening a render section that __Render__control1 later closes with
        /// __PageInspector_EndRenderTracing.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Same guarded call, closing the render section most recently opened.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Builds the file name box and stores it in txtfilename so page code can read the entered
        /// text. The skin is applied before ID, CssClass and style are set, so those explicit
        /// values are written last and take effect over any skin values.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtfilename() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtfilename = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtfilename";
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:300px;");
            object[] __parameters = new object[5];
            __parameters[0] = (object)@__ctrl;
            __parameters[2] = 564;
            __parameters[3] = 100;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Markup that clears the float and adds an empty 78px-wide label before the checkbox that
        /// follows.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"   <br class=""clear""/><label style=""width:78px;"">&nbsp;</label>");

            object[] __parameters = new object[5];
            __parameters[0] = (object)@__ctrl;
            __parameters[2] = 664;
            __parameters[3] = 63;
            __parameters[4] = true;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// The file entry's Enabled checkbox starts checked. This default is set each time the tree
        /// is built, which happens on every request.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlfEnabled() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.fEnabled = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "fEnabled";
            @__ctrl.Text = "Enabled";
            @__ctrl.Checked = true;
            object[] __parameters = new object[5];
            __parameters[0] = (object)@__ctrl;
            __parameters[2] = 727;
            __parameters[3] = 74;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closing markup after fEnabled, the last child of the file form.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control5() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"<br  class=""clearall""/>
");

            object[] __parameters = new object[5];
            __parameters[0] = (object)@__ctrl;
            __parameters[2] = 801;
            __parameters[3] = 24;
            __parameters[4] = true;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the file form, adding its children in markup order: label, txtfilename, spacer,
        /// fEnabled and closing break. This form has no ID and is not kept in a field. The render
        /// method reaches it only as the page's child at index 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");

            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.TextBox @__ctrl4;
            @__ctrl4 = this.@__BuildControltxtfilename();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.CheckBox @__ctrl6;
            @__ctrl6 = this.@__BuildControlfEnabled();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.LiteralControl @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl7);
            object[] __parameters = new object[5];
            __parameters[0] = (object)@__ctrl;
            __parameters[2] = 466;
            __parameters[3] = 366;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Leading whitespace plus the "Rootkey:" label, the first child of the registry form.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control6() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
    
    
    <label style=""width:70px;"">Rootkey:</label>
    ");

            object[] __parameters = new object[5];
            __parameters[0] = (object)@__ctrl;
            __parameters[2] = 1062;
            __parameters[3] = 63;
            __parameters[4] = true;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Each of the five root key items uses the same string for Value and Text, so the selected
        /// value is the hive name itself, for example "HKEY_USERS".
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control8() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "HKEY_LOCAL_MACHINE";
            @__ctrl.Text = "HKEY_LOCAL_MACHINE";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control9() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "HKEY_CURRENT_USER";
            @__ctrl.Text = "HKEY_CURRENT_USER";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control10() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "HKEY_USERS";
            @__ctrl.Text = "HKEY_USERS";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control11() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "HKEY_CURRENT_CONFIG";
            @__ctrl.Text = "HKEY_CURRENT_CONFIG";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control12() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "HKEY_CLASSES_ROOT";
            @__ctrl.Text = "HKEY_CLASSES_ROOT";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the five root key items in a fixed order, making HKEY_LOCAL_MACHINE item 0. A
        /// DropDownList with items and no explicit selection selects item 0, so that hive is the
        /// default.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control7(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl8;
            @__ctrl8 = this.@__BuildControl__control8();
            @__ctrl.Add(@__ctrl8);
            System.Web.UI.WebControls.ListItem @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control9();
            @__ctrl.Add(@__ctrl9);
            System.Web.UI.WebControls.ListItem @__ctrl10;
            @__ctrl10 = this.@__BuildControl__control10();
            @__ctrl.Add(@__ctrl10);
            System.Web.UI.WebControls.ListItem @__ctrl11;
            @__ctrl11 = this.@__BuildControl__control11();
            @__ctrl.Add(@__ctrl11);
            System.Web.UI.WebControls.ListItem @__ctrl12;
            @__ctrl12 = this.@__BuildControl__control12();
            @__ctrl.Add(@__ctrl12);
        }
        
        /// <summary>
        /// Builds the root key drop-down and stores it in Rrootkey. It sets ID and width first,
        /// then fills its Items collection through __BuildControl__control7.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlRrootkey() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.Rrootkey = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Rrootkey";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:180px;");
            __BuildControl__control7(@__ctrl.Items);
            object[] __parameters = new object[5];
            __parameters[0] = (object)@__ctrl;
            __parameters[2] = 1125;
            __parameters[3] = 490;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Line break plus the "Regpath:" label.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control13() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
    
    
    <br class=""clear""/>
    <label style=""width:70px;"">Regpath:</label>
    ");

            object[] __parameters = new object[5];
            __parameters[0] = (object)@__ctrl;
            __parameters[2] = 1615;
            __parameters[3] = 87;
            __parameters[4] = true;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Registry path box, stored in txtRegpath. It carries the "required" CSS class like the
        /// file name box and is wider (340px against 300px).
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtRegpath() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtRegpath = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtRegpath";
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:340px;");
            object[] __parameters = new object[5];
            __parameters[0] = (object)@__ctrl;
            __parameters[2] = 1702;
            __parameters[3] = 100;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Line break plus the "Regvalue:" label.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control14() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
    <br class=""clear""/>
    <label style=""width:70px;"">Regvalue:</label>
    ");

            object[] __parameters = new object[5];
            __parameters[0] = (object)@__ctrl;
            __parameters[2] = 1802;
            __parameters[3] = 78;
            __parameters[4] = true;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Registry value box, stored in txtRegvalue. Unlike the path box, it gets no "required"
        /// class.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtRegvalue() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtRegvalue = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtRegvalue";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:340px;");
            object[] __parameters = new object[5];
            __parameters[0] = (object)@__ctrl;
            __parameters[2] = 1880;
            __parameters[3] = 80;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Line break and an empty 68px-wide label placed before the registry Enabled checkbox.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control15() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"   
    <br class=""clear""/>
    <label style=""width:68px;"">&nbsp;</label>");

            object[] __parameters = new object[5];
            __parameters[0] = (object)@__ctrl;
            __parameters[2] = 1960;
            __parameters[3] = 73;
            __parameters[4] = true;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Registry entry's Enabled checkbox, stored in REnabled and checked by default like
        /// fEnabled.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlREnabled() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.REnabled = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "REnabled";
            @__ctrl.Text = "Enabled";
            @__ctrl.Checked = true;
            object[] __parameters = new object[5];
            __parameters[0] = (object)@__ctrl;
            __parameters[2] = 2033;
            __parameters[3] = 74;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Trailing whitespace literal closing the registry form's content.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control16() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
    
");

            object[] __parameters = new object[5];
            __parameters[0] = (object)@__ctrl;
            __parameters[2] = 2107;
            __parameters[3] = 6;
            __parameters[4] = true;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the registry form, stores it in Form1 and gives it the ID "Form1". Its children
        /// follow markup order: root key label and drop-down, path label and box, value label and
        /// box, spacer, REnabled and trailing text. This form becomes the page's child at index 1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");

            System.Web.UI.LiteralControl @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control6();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.WebControls.DropDownList @__ctrl7;
            @__ctrl7 = this.@__BuildControlRrootkey();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.LiteralControl @__ctrl13;
            @__ctrl13 = this.@__BuildControl__control13();
            @__parser.AddParsedSubObject(@__ctrl13);
            System.Web.UI.WebControls.TextBox @__ctrl14;
            @__ctrl14 = this.@__BuildControltxtRegpath();
            @__parser.AddParsedSubObject(@__ctrl14);
            System.Web.UI.LiteralControl @__ctrl15;
            @__ctrl15 = this.@__BuildControl__control14();
            @__parser.AddParsedSubObject(@__ctrl15);
            System.Web.UI.WebControls.TextBox @__ctrl16;
            @__ctrl16 = this.@__BuildControltxtRegvalue();
            @__parser.AddParsedSubObject(@__ctrl16);
            System.Web.UI.LiteralControl @__ctrl17;
            @__ctrl17 = this.@__BuildControl__control15();
            @__parser.AddParsedSubObject(@__ctrl17);
            System.Web.UI.WebControls.CheckBox @__ctrl18;
            @__ctrl18 = this.@__BuildControlREnabled();
            @__parser.AddParsedSubObject(@__ctrl18);
            System.Web.UI.LiteralControl @__ctrl19;
            @__ctrl19 = this.@__BuildControl__control16();
            @__parser.AddParsedSubObject(@__ctrl19);
            object[] __parameters = new object[5];
            __parameters[0] = (object)@__ctrl;
            __parameters[2] = 1007;
            __parameters[3] = 1113;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Sets page options before any control is built: UTF-8 response encoding, view state off,
        /// event validation off, then InitializeCulture. The file form is added first and the
        /// registry form second, which fixes Controls[0] and Controls[1] as read by
        /// __Render__control1. Swapping these two calls would show the wrong form for each action.
        /// The render delegate then replaces default child rendering, so only what
        /// __Render__control1 writes reaches the response.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.scanning_customscanning_customscanningactions_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();

            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl4;
            @__ctrl4 = this.@__BuildControlForm1();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            object[] __parameters = new object[5];
            __parameters[0] = (object)@__w;
            __parameters[1] = "/Scanning/CustomScanning/CustomScanningActions.aspx";
            __parameters[2] = 280;
            __parameters[3] = 185;
            __parameters[4] = false;
            // Tracing sections bracket literal output. This opening section is closed just before
            // a child form renders, a new section opens after each child, and the final close at
            // the bottom ends whichever section is open, including this one when neither action
            // matches.
            this.__PageInspector_BeginRenderTracing(__parameters);
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            this.Response.Expires = -1;
            if (!this.IsPostBack && Request["action"] == "frmaddTsysfiles")
            {
                __parameters = new object[1]; __parameters[0] = (object)@__w; __PageInspector_EndRenderTracing(__parameters);
                // Controls[0] is the file form, added first in __BuildControlTree.
                parameterContainer.Controls[0].RenderControl(@__w);
                __parameters = new object[5]; __parameters[0] = (object)@__w; __parameters[1] = "/Scanning/CustomScanning/CustomScanningActions.aspx"; __parameters[2] = 832; __parameters[3] = 89; __parameters[4] = true; __PageInspector_BeginRenderTracing(__parameters);
                // Literal hint listing the three path parameters accepted in the file name.
                __w.Write(" <br />\n<strong>Parameters:</strong> %windir%, %programfiles%, %programfiles(x86)%<br />\n");
                __parameters = new object[1]; __parameters[0] = (object)@__w; __PageInspector_EndRenderTracing(__parameters);
                __parameters = new object[5]; __parameters[0] = (object)@__w; __parameters[1] = "/Scanning/CustomScanning/CustomScanningActions.aspx"; __parameters[2] = 921; __parameters[3] = 80; __parameters[4] = false; __PageInspector_BeginRenderTracing(__parameters);
            }
            else if (!this.IsPostBack && Request["action"] == "frmaddTsysregistry")
            {
                __parameters = new object[1]; __parameters[0] = (object)@__w; __PageInspector_EndRenderTracing(__parameters);
                // Controls[1] is the registry form held in Form1, added second in
                // __BuildControlTree.
                parameterContainer.Controls[1].RenderControl(@__w);
                __parameters = new object[5]; __parameters[0] = (object)@__w; __parameters[1] = "/Scanning/CustomScanning/CustomScanningActions.aspx"; __parameters[2] = 2120; __parameters[3] = 8; __parameters[4] = true; __PageInspector_BeginRenderTracing(__parameters);
                __w.Write("\n  \n\n  \n");
                __parameters = new object[1]; __parameters[0] = (object)@__w; __PageInspector_EndRenderTracing(__parameters);
                __parameters = new object[5]; __parameters[0] = (object)@__w; __parameters[1] = "/Scanning/CustomScanning/CustomScanningActions.aspx"; __parameters[2] = 2128; __parameters[3] = 6; __parameters[4] = false; __PageInspector_BeginRenderTracing(__parameters);
            }
            // Final close that pairs with the last opened section in every path through the
            // method.
            object[] __PIParameters = new object[1];
            __PIParameters[0] = (object)@__w;
            __PageInspector_EndRenderTracing(__PIParameters);
        }
        
        /// <summary>
        /// The Page pipeline calls this during ProcessRequest, after the constructor has filled the
        /// shared dependency list. It builds this instance's control tree and then attaches that
        /// list.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.scanning_customscanning_customscanningactions_aspx.@__fileDependencies);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 112372210;
        }
        
        /// <summary>
        /// Hands the request to the Page pipeline, which runs FrameworkInitialize and later renders
        /// through the delegate set in __BuildControlTree.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
