/*
 * Serves ActivexActions.aspx on top of the software_ActiveX_ActivexActions page class. The
 * constructor records the .aspx and .aspx.cs paths as file dependencies once for the type.
 * FrameworkInitialize builds a form holding a GUID label, a required GUID text box, a remark label
 * and a remark text box, then routes page rendering through __Render__control1. That method writes
 * no-cache headers on every request and renders the form only on a non-postback request whose
 * "action" value is "frmaddactivex". Page Inspector trace hooks are looked up by reflection into
 * static fields, and each hook call is skipped when its method was not found.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// software_authorization_activexactions_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class software_authorization_activexactions_aspx : global::software_ActiveX_ActivexActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so it is shared by every instance; it is set after the dependency list is
        /// stored. Two instances constructed at the same moment can both run the block, and the
        /// later assignment simply replaces the earlier one.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Wrapped dependency list for the .aspx and .aspx.cs files, built once in the constructor
        /// and attached to each instance in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// Initializes a new instance of the software_authorization_activexactions_aspx class.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public software_authorization_activexactions_aspx() {
            // The virtual path is set first, before the one-time block asks for wrapped file
            // dependencies.
            this.AppRelativeVirtualPath = "~/Software/Authorization/ActivexActions.aspx";
            if ((global::ASP.software_authorization_activexactions_aspx.@__initialized == false)) {
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/Software/Authorization/ActivexActions.aspx";
                dependencies[1] = "~/Software/Authorization/ActivexActions.aspx.cs";
                global::ASP.software_authorization_activexactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.software_authorization_activexactions_aspx.@__initialized = true;
            }
            // This runs outside the one-time block, so every new page instance sets its
            // ScriptTimeout.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Control builder for __control2.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control2() {
            // Trace arrays used throughout hold the control in slot 0, leave slot 1 null, and pass
            // slots 2 to 4 to SetTraceData unchanged; the call does nothing when the helper was
            // not loaded.
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl();
            global::System.Object[] @__parameters = new object[5];
            @__parameters[0] = @__ctrl;
            @__parameters[2] = 515;
            @__parameters[3] = 77;
            @__parameters[4] = true;
            __PageInspector_SetTraceData(@__parameters);
            // Markup emitted before the GUID box, ending with the "Active-X GUID:" label.
            @__ctrl.Text = "\r\n       \r\n       <label style=\"width:100px;\">Active-X GUID:</label>\r\n       ";
            return @__ctrl;
        }


        /// <summary>
        /// Type.GetType is called with throwOnError false, so a missing tracing assembly yields
        /// null instead of an exception. GetMethod also returns null for an unknown name, so
        /// callers must handle null either way.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            Type __halType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if (__halType != null) {
                return __halType.GetMethod(helperName);
            }
            return null;
        }
        /// <summary>
        /// The helper is static, so it is invoked with a null target; when the lookup failed, the
        /// call is skipped and rendering continues untraced.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if (__PageInspector_SetTraceDataMethod != null) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Opens a traced span of output; each call is paired with a later
        /// __PageInspector_EndRenderTracing on the same writer.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if (__PageInspector_BeginRenderTracingMethod != null) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if (__PageInspector_EndRenderTracingMethod != null) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Control builder for guid.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControlguid() {
            // The new box is stored in the inherited guid field before it is configured, so page
            // code reading guid gets this same instance.
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.guid = @__ctrl;
            ((global::System.Web.UI.WebControls.TextBox)(@__ctrl)).ApplyStyleSheetSkin(this);
            // The "required" CSS class is the only setting that differs from the remark box apart
            // from the ID.
            @__ctrl.CssClass = "required";
            @__ctrl.ID = "guid";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:260px;");
            global::System.Object[] @__parameters = new object[5];
            @__parameters[0] = @__ctrl;
            @__parameters[2] = 592;
            @__parameters[3] = 93;
            @__parameters[4] = false;
            __PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Control builder for __control3.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control3() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl();
            global::System.Object[] @__parameters = new object[5];
            @__parameters[0] = @__ctrl;
            @__parameters[2] = 685;
            @__parameters[3] = 89;
            @__parameters[4] = true;
            __PageInspector_SetTraceData(@__parameters);
            @__ctrl.Text = "\r\n       <br class=\"clear\"/>\r\n       <label style=\"width:100px;\">Remark:</label>\r\n       ";
            return @__ctrl;
        }
        
        /// <summary>
        /// Control builder for remark.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControlremark() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            // Stored in the inherited remark field so page code reads the same instance that is
            // rendered.
            this.remark = @__ctrl;
            ((global::System.Web.UI.WebControls.TextBox)(@__ctrl)).ApplyStyleSheetSkin(this);
            @__ctrl.ID = "remark";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:260px;");
            global::System.Object[] @__parameters = new object[5];
            @__parameters[0] = @__ctrl;
            @__parameters[2] = 774;
            @__parameters[3] = 75;
            @__parameters[4] = false;
            __PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Control builder for __control4.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control4() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl();
            global::System.Object[] @__parameters = new object[5];
            @__parameters[0] = @__ctrl;
            @__parameters[2] = 849;
            @__parameters[3] = 7;
            @__parameters[4] = true;
            __PageInspector_SetTraceData(@__parameters);
            @__ctrl.Text = "\r\n\r\n   ";
            return @__ctrl;
        }
        
        /// <summary>
        /// Control builder for Form1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm1() {
            // The form is assigned to Form1, and then its five children are built and added in
            // order. The order of AddParsedSubObject calls is the render order: GUID label, GUID
            // box, line break and remark label, remark box, trailing whitespace.
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            global::System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            global::System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.@__BuildControlguid();
            global::System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control3();
            global::System.Web.UI.WebControls.TextBox @__ctrl4;
            @__ctrl4 = this.@__BuildControlremark();
            global::System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control4();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(@__ctrl5);
            global::System.Object[] @__parameters = new object[5];
            @__parameters[0] = @__ctrl;
            @__parameters[2] = 460;
            @__parameters[3] = 403;
            @__parameters[4] = false;
            __PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Control Tree Builder method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.software_authorization_activexactions_aspx @__ctrl) {
            // Page-level settings are applied before any control is built: UTF-8 response, no view
            // state and no event validation. InitializeCulture runs before the form is built.
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlForm1();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // With a render delegate set, the page renders only through __Render__control1. The
            // form appears only where that method calls RenderControl, not automatically as a
            // child.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// parameterContainer is this page, whose only parsed child is the form, so Controls[0] is
        /// Form1.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            global::System.Object[] @__renderParameters = new object[5];
            @__renderParameters[0] = @__w;
            @__renderParameters[1] = "/Software/Authorization/ActivexActions.aspx";
            @__renderParameters[2] = 268;
            @__renderParameters[3] = 187;
            @__renderParameters[4] = false;
            __PageInspector_BeginRenderTracing(@__renderParameters);

            // These three no-cache headers are written on every render, whether or not the form is
            // shown.
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            this.Response.Expires = -1;
            // The "action" value is compared with == (ordinal, case-sensitive), and a missing
            // value is null, which fails the test. For example, a first request with
            // action=frmaddactivex renders the form; action=FrmAddActiveX, a missing action, or a
            // postback renders no body, only the headers.
            if (((this.IsPostBack == false) 
                        && (this.Request["action"] == "frmaddactivex"))) {
                
                global::System.Object[] @__parameters = new object[1];
                @__parameters[0] = __w;
                // Tracing is closed before the form renders so the form's own trace data stands
                // apart, then reopened for the newline that follows.
                __PageInspector_EndRenderTracing(@__parameters);
                parameterContainer.Controls[0].RenderControl(__w);
                global::System.Object[] @__renderParameters1 = new object[5];
                @__renderParameters1[0] = __w;
                @__renderParameters1[1] = "/Software/Authorization/ActivexActions.aspx";
                @__renderParameters1[2] = 863;
                @__renderParameters1[3] = 2;
                @__renderParameters1[4] = true;
                __PageInspector_BeginRenderTracing(@__renderParameters1);
__w.Write("\r\n");

                global::System.Object[] @__parameters1 = new object[1];
                @__parameters1[0] = __w;
                __PageInspector_EndRenderTracing(@__parameters1);
                global::System.Object[] @__renderParameters2 = new object[5];
                @__renderParameters2[0] = __w;
                @__renderParameters2[1] = "/Software/Authorization/ActivexActions.aspx";
                @__renderParameters2[2] = 865;
                @__renderParameters2[3] = 7;
                @__renderParameters2[4] = false;
                __PageInspector_BeginRenderTracing(@__renderParameters2);
            }
            // This final call closes whichever span was opened last, so it balances the Begin call
            // in both branches.
            global::System.Object[] @__parameters2 = new object[1];
            @__parameters2[0] = __w;
            __PageInspector_EndRenderTracing(@__parameters2);
        }
        
        /// <summary>
        /// FrameworkInitialize method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Order matters: the base setup runs first, then the control tree is built, then the
            // shared dependencies are attached. ValidateInput then marks the request collections
            // for validation when they are next read.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.software_authorization_activexactions_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// GetTypeHashCode method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant for this page type.
            return -558735442;
        }
        
        /// <summary>
        /// ProcessRequest method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Adds nothing; the request is handled entirely by the base page.
            base.ProcessRequest(context);
        }


        /// <summary>
        /// These static fields are filled at type initialization by __PageInspector_LoadHelper. Any
        /// of them may be null, which turns the matching tracing call into a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
