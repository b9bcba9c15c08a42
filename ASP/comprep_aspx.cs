/*
 * Serves the comprep page inside asset.master. It puts a single newline into the assethead region
 * and renders the assetdetail region itself. The render method calls CheckRoleRedirect for
 * asset-management permission and writes a button that opens a printable reportdet.aspx report for
 * the requested assetid in a new window. It then runs reportdet.aspx for the same asset with
 * Server.Execute, so that report's output appears below the button. The constructor stores the
 * file dependency list once per type, FrameworkInitialize attaches it after building the control
 * tree, and Page Inspector trace calls wrap each step but do nothing when the tracing assembly is
 * absent.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;

namespace ASP
{
    /// <summary>
    /// IReadOnlySessionState gives this handler read-only access to session state.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class comprep_aspx : global::System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// SetTraceData serves the literal control built for the assethead region. All three
        /// helpers stay null when the tracing type cannot be loaded.
        /// </summary>
        static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod =__PageInspector_LoadHelper("SetTraceData");
        
        static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public comprep_aspx() {
            this.AppRelativeVirtualPath = "~/comprep.aspx";
            // Only the first instance stores the dependency list, which names the page and both
            // master pages with their code files.
            if ((global::ASP.comprep_aspx.@__initialized == false)) {
                global::ASP.comprep_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                            "~/comprep.aspx",
                            "~/asset.master",
                            "~/asset.master.cs",
                            "~/main.master",
                            "~/main.master.cs"});
                global::ASP.comprep_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so this allows the request a very large time limit.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Typed view of the request's profile; the cast throws if the profile is not a
        /// DefaultProfile.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops handlers such as Page_Load from being wired up automatically; this
        /// page does its work while rendering instead.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Typed view of the application instance; the cast throws for any application type other
        /// than global_asax.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control2() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("\n");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        null, 330, 1, true});
            return @__ctrl;
        }
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            Type traceHelpersType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
            if (traceHelpersType != null) {
                return traceHelpersType.GetMethod(helperName);
            }
            return null;
        }
        private void __PageInspector_SetTraceData(object[] parameters) {
            if (__PageInspector_SetTraceDataMethod != null) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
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
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.LiteralControl @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control2();
            // Adds the literal as a parsed child of the content control, where it is the region's
            // only content.
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            // Hands rendering of the assetdetail region to __RenderContent2 instead of child
            // controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Writes the assetdetail region in a fixed order: permission check, print button, then the
        /// executed report. Anything written before Server.Execute appears above the embedded
        /// report.
        /// </summary>
        private void @__RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/comprep.aspx", 423, 1, true});
            @__w.Write("\n");
            __PageInspector_EndRenderTracing(new object[] {
                        @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/comprep.aspx", 424, 75, false});
            
            // Runs during rendering, after the leading newline is written and before any link or
            // report output.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
            
            __PageInspector_EndRenderTracing(new object[] {
                        @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/comprep.aspx", 499, 70, true});
            @__w.Write("\n<div style=\"padding:8px\"><a class=\"btn\" href=\"reportdet.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                        @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/comprep.aspx", 569, 46, false});
            // The assetid value is URL-encoded, so a b becomes a+b. A missing assetid gives null,
            // which writes nothing and leaves AssetID empty in the link.
            @__w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                        @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/comprep.aspx", 615, 41, true});
            // The ampersand is HTML-escaped, so the browser follows the link with print=1 added
            // and opens it in a new tab.
            @__w.Write("&amp;print=1\" target=\"_blank\" ><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/comprep.aspx", 656, 25, false});
            // PathPrefix goes in front of the relative image path so the icon resolves from this
            // page.
            @__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/comprep.aspx", 681, 108, true});
            @__w.Write("images/printers.png\" width=\"16\" height=\"16\" align=\"absbottom\" />&nbsp;View pri" +
                    "ntable report </a></div>     \n");
            __PageInspector_EndRenderTracing(new object[] {
                        @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/comprep.aspx", 789, 91, false});
            
            // Runs reportdet.aspx within the same request and writes its output into the current
            // response at this point. A missing assetid yields reportdet.aspx?AssetID= with an
            // empty value.
            Server.Execute("reportdet.aspx?" + "AssetID=" + HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.comprep_aspx @__ctrl) {
            // App-relative master path; both content templates below fill placeholders of this
            // master.
            @__ctrl.MasterPageFile = "~/asset.master";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // The assethead and assetdetail names must match the placeholders in the master.
            this.AddContentTemplate("assethead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // Base initialization runs first, then the tree is built, then the dependency list
            // from the constructor is attached.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.comprep_aspx.@__fileDependencies);
            // Turns on request validation, so the assetid query value is checked when it is read.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 693870670;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
