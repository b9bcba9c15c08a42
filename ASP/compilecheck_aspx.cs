/*
 * Page handler for ~/Compilecheck.aspx. Its markup is a single literal control holding a newline
 * followed by OK, and that control is added to the page during FrameworkInitialize. The
 * constructor registers the .aspx and its code-behind as file dependencies once per AppDomain and
 * raises the script timeout. FrameworkInitialize then builds the control tree and attaches those
 * cached dependencies. A tracing helper method is looked up by reflection when the type is
 * initialized, and if it cannot be found every tracing call is skipped.
 */
namespace ASP {
    using System.Diagnostics;
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class compilecheck_aspx : global::Compilecheck, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time dependency setup in the constructor. It becomes true only after the
        /// first instance has filled __fileDependencies.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public compilecheck_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Compilecheck.aspx";
            if ((ASP.compilecheck_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Compilecheck.aspx";
                dependencies[1] = "~/Compilecheck.aspx.cs";
                // The wrapped list is kept in a static field, so every later instance reuses it
                // through AddWrappedFileDependencies in FrameworkInitialize.
                ASP.compilecheck_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.compilecheck_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30,000,000 is roughly 347 days. It is set
            // on every instance, not only the first.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\nOK");
            object[] tracingData;
            tracingData = new object[5];
            tracingData[0] = @__ctrl;
            tracingData[2] = 104;
            tracingData[3] = 3;
            tracingData[4] = true;
            // Hands the new control to the tracing helper with index 1 left null. Nothing happens
            // if the helper was not found.
            this.@__PageInspector_SetTraceData(tracingData);
            return @__ctrl;
        }
        
        /// <summary>
        /// Type.GetType is called with throwOnError false, so a missing helper type gives null
        /// instead of an exception. GetMethod likewise returns null when no public method has that
        /// name.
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
        
        private void @__PageInspector_SetTraceData(object[] parameters) {
            if ((ASP.compilecheck_aspx.@__PageInspector_SetTraceDataMethod != null)) {
                ASP.compilecheck_aspx.@__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.compilecheck_aspx @__ctrl) {
            InitializeCulture();
            System.Web.UI.LiteralControl @__ctrl1 = @__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.compilecheck_aspx.@__fileDependencies);
            // Enables request validation, so later reads of form, query string and cookie values
            // are checked as they happen.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1236230536;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        /// <summary>
        /// Resolved once when the type is initialized and shared by all instances. It stays null
        /// when the helper is absent, which turns SetTraceData calls into no-ops.
        /// </summary>
        static System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = ASP.compilecheck_aspx.@__PageInspector_LoadHelper("SetTraceData");
    }
}
