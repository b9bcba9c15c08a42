/*
 * Renders a fixed informational page about web console permissions at ~/WebrolesChanges.aspx. It
 * writes static paragraphs with two links whose targets begin with the PathPrefix value from
 * GARTATRO.General. The page adds no child controls: its render delegate writes three literal
 * segments and two prefixes. Each segment is bracketed by begin and end tracing calls, which do
 * nothing when the tracing helper type cannot be loaded. Dependency registration, script timeout
 * and request validation are set up in the constructor and FrameworkInitialize before rendering.
 */
namespace ASP {
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class webroleschanges_aspx : global::WebrolesChanges, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time assignment of __fileDependencies in the constructor, so the wrapped
        /// list is built once and shared.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public webroleschanges_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/WebrolesChanges.aspx";
            // Only the first instance builds the dependency list for the .aspx and its
            // code-behind. Later instances reuse the cached static value.
            if ((ASP.webroleschanges_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/WebrolesChanges.aspx";
                dependencies[1] = "~/WebrolesChanges.aspx.cs";
                ASP.webroleschanges_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.webroleschanges_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30,000,000 is about 347 days.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.webroleschanges_aspx @__ctrl) {
            // View state and event validation are disabled, and no child controls are added, so
            // all output comes from the render delegate.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the page text in order. Each Begin is closed by the End that follows it, and the
        /// array indexes passed to the helper are kept as they are.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            object[] tracedata;
            tracedata = new object[5];
            tracedata[0] = @__w;
            tracedata[1] = "/WebrolesChanges.aspx";
            tracedata[2] = 222;
            tracedata[3] = 150;
            tracedata[4] = true;
            this.@__PageInspector_BeginRenderTracing(tracedata);
            @__w.Write("\n\n<p>\n    Welcome to Ralvorix 6.0!\n</p>\n<p>\n    You\'ll notice we\'ve made some" +
                    " changes to website permissions. \n    A single field, located <a href=\"");
            object[] tracedata1;
            tracedata1 = new object[1];
            tracedata1[0] = @__w;
            this.@__PageInspector_EndRenderTracing(tracedata1);
            object[] tracedata2;
            tracedata2 = new object[5];
            tracedata2[0] = @__w;
            tracedata2[1] = "/WebrolesChanges.aspx";
            tracedata2[2] = 372;
            tracedata2[3] = 25;
            tracedata2[4] = false;
            this.@__PageInspector_BeginRenderTracing(tracedata2);
            // The first link's href is PathPrefix followed by configuration/WebUsers/.
            @__w.Write(GARTATRO.General.PathPrefix());
            object[] tracedata3;
            tracedata3 = new object[1];
            tracedata3[0] = @__w;
            this.@__PageInspector_EndRenderTracing(tracedata3);
            object[] tracedata4;
            tracedata4 = new object[5];
            tracedata4[0] = @__w;
            tracedata4[1] = "/WebrolesChanges.aspx";
            tracedata4[2] = 397;
            tracedata4[3] = 135;
            tracedata4[4] = true;
            this.@__PageInspector_BeginRenderTracing(tracedata4);
            @__w.Write("configuration/WebUsers/\" target=\"_blank\">here</a>, now controls basic acce" +
                    "ss to the Ralvorix web console. \n    In addition, <a href=\"");
            object[] tracedata5;
            tracedata5 = new object[1];
            tracedata5[0] = @__w;
            this.@__PageInspector_EndRenderTracing(tracedata5);
            object[] tracedata6;
            tracedata6 = new object[5];
            tracedata6[0] = @__w;
            tracedata6[1] = "/WebrolesChanges.aspx";
            tracedata6[2] = 532;
            tracedata6[3] = 25;
            tracedata6[4] = false;
            this.@__PageInspector_BeginRenderTracing(tracedata6);
            // The second link's href is PathPrefix followed by configuration/HelpdeskUsers/.
            @__w.Write(GARTATRO.General.PathPrefix());
            object[] tracedata7;
            tracedata7 = new object[1];
            tracedata7[0] = @__w;
            this.@__PageInspector_EndRenderTracing(tracedata7);
            object[] tracedata8;
            tracedata8 = new object[5];
            tracedata8[0] = @__w;
            tracedata8[1] = "/WebrolesChanges.aspx";
            tracedata8[2] = 557;
            tracedata8[3] = 316;
            tracedata8[4] = true;
            this.@__PageInspector_BeginRenderTracing(tracedata8);
            @__w.Write("configuration/HelpdeskUsers/\" target=\"_blank\">User roles</a>, each with its permissions and its members " +
                    "(Windows accounts and groups), now control what each user can see and do.\n</p>\n");
            object[] tracedata9;
            tracedata9 = new object[1];
            tracedata9[0] = @__w;
            // Closes the last Begin, leaving no tracing segment open when rendering ends.
            this.@__PageInspector_EndRenderTracing(tracedata9);
        }
        
        /// <summary>
        /// Returns null instead of throwing when the helper type cannot be resolved, which disables
        /// both tracing wrappers.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type helper;
            helper = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft." +
                    "VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, Publi" +
                    "cKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helper != null)) {
                return helper.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Calls the static Begin helper only when it was found. The array elements become its
        /// arguments.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((ASP.webroleschanges_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                ASP.webroleschanges_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((ASP.webroleschanges_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                ASP.webroleschanges_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.webroleschanges_aspx.@__fileDependencies);
            // Request validation is turned on, though the render method shown reads no request
            // values.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1252864441;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Runs the base Page lifecycle, which ends by invoking the render delegate installed
            // in __BuildControlTree.
            base.ProcessRequest(context);
        }
        /// <summary>
        /// Resolved once at type initialization, and null when the helper is missing.
        /// </summary>
        static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = ASP.webroleschanges_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = ASP.webroleschanges_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
    }
}
