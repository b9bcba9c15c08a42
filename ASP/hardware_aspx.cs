/*
 * Defines an ASP.NET Web Forms page whose content sections write fixed markup and run a permission
 * check through render delegates, with tracing calls around each piece of output. The constructor
 * sets the page's virtual path. Once per app domain, guarded by a static flag, it also records the
 * page and master files it depends on. Each content-build method attaches a render delegate to a
 * placeholder control. The render delegate brackets each write or call with begin and end tracing
 * calls that do nothing when no helper method is set. Typed properties recast the context's
 * profile, application instance and master page.
 */
namespace ASP
{
    /// <summary>
    /// hardware_aspx class.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Property <c>AppRelativeVirtualPath</c> is set to the static value <c>~/hardware.aspx</c>
    /// </para>
    /// <para>
    /// Information about file dependencies is provided by the static field <c>__fileDependencies</c>.
    /// </para>
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class hardware_aspx : global::System.Web.UI.Page, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public hardware_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/hardware.aspx";
            // The flag is static, so only the first instance builds the dependency list and later
            // instances reuse the stored result.
            if ((global::ASP.hardware_aspx.@__initialized == false)) {
                // The five entries are the page itself, both master pages and their code-behind
                // files.
                dependencies = new string[5];
                dependencies[0] = "~/hardware.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                global::ASP.hardware_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.hardware_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30,000,000 lets a request run about 347 days
            // (30,000,000 / 86,400) before the server stops it.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Profile property.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                // The explicit cast throws InvalidCastException when the context profile is not a
                // DefaultProfile, and a null profile comes back as null.
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// SupportAutoEvents is false.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                // Returning false turns off automatic hookup of handlers by name, such as
                // Page_Load, for this page.
                return false;
            }
        }
        
        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Master property.
        /// </summary>
        public new global::ASP.asset_master Master {
            get {
                // The cast throws when the page's master is not an asset_master, so changing the
                // master page type breaks this accessor.
                return ((global::ASP.asset_master)(base.Master));
            }
        }
        
        #region Content Sections
        
        /// <summary>
        /// Builds a tree of controls which represents the markup specified in the source file.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            // Rendering is delegated to __RenderContent1, so this section's output is written when
            // the placeholder renders rather than built as child controls.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        private void @__RenderContent1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            // The helper receives the writer, the source path, two position values and a flag
            // unchanged, and each begin call is paired with an end call after the output.
            this.@__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/hardware.aspx",
                        420,
                        6,
                        true});
            @__w.Write("\r\n    ");
            this.@__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/hardware.aspx",
                        426,
                        77,
                        false});
#line 426 "/hardware.aspx"
// This runs mid-render, after the leading whitespace is written and before the title and style
// markup, so its effects happen while output is already being produced.
GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);

#line default
#line hidden
            this.@__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/hardware.aspx",
                        503,
                        286,
                        true});
            @__w.Write("\r\n    <title>Hardware</title>\r\n    <style type=\"text/css\">\r\n        .hwsection { margin-bottom: 10px; }\r\n    </style>\r\n");
            this.@__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        /// <summary>
        /// Loads a helper dll used by Page Inspector and retrieves one of its methods.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            // With throwOnError false, Type.GetType returns null when the assembly or type cannot
            // be loaded, so missing tracing support gives null instead of an exception.
            global::System.Type helpersType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.Visual" +
                    "Studio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyTo" +
                    "ken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                // GetMethod can also return null when no public method has that name.
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            // The method is invoked as static with no target, and when it is null the call is
            // skipped so only the markup is written.
            if ((global::ASP.hardware_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.hardware_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.hardware_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.hardware_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Builds a tree of controls which represents the markup specified in the source file.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            // This uses the same delegate pattern as the first content section, pointing at the
            // second render method.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        #endregion
    }
}
