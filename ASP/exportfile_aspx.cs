/*
 * Serves ExportFile.aspx as a page with no markup of its own: rendering runs one delegate that
 * checks the current user's permission and then passes the request's "type" value to the export
 * routine. The constructor builds the page's file-dependency list once per type and stores it in
 * static fields, and FrameworkInitialize attaches it to each instance after setting UTF-8
 * encoding, turning off view state and event validation, and applying culture. Rendering is
 * wrapped in optional tracing calls whose methods are looked up by reflection when the type loads.
 * If the helper type can't be loaded, those method fields stay null and the wrappers do nothing.
 */
#pragma warning disable 1591

namespace ASP
{
    
    /// <summary>
    ///exportfile_aspx 的类。
    ///</summary>
    /// <remarks>
    ///Auto-generated class.
    ///</remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class exportfile_aspx : System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Set only after __fileDependencies has been assigned, so later instances skip the build
        /// and reuse the shared list.
        /// </summary>
        static bool @__initialized;
        
        /// <summary>
        /// Handed to SetStringResourcePointer with offset 0 in FrameworkInitialize.
        /// </summary>
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public exportfile_aspx() {
            this.AppRelativeVirtualPath = "~/ExportFile.aspx";
            // Only the first instance builds the one-entry dependency array. Every later instance
            // reuses the static result.
            if ((global::ASP.exportfile_aspx.@__initialized == false)) {
                string[] dependencies = new string[1];
                dependencies[0] = "~/ExportFile.aspx";
                global::ASP.exportfile_aspx.@__fileDependencies = GetWrappedFileDependencies(dependencies);
                global::ASP.exportfile_aspx.@__initialized = true;
            }         Server.ScriptTimeout = 30000000;
        }

        #region Properties

        /// <summary> 
        /// Gets the application's <see cref="P:HttpApplication.Profile">Profile</see> object.
        /// </summary>
        /// <value>
        /// An HttpProfile object representing the user's <see cref="P:HttpApplication.Profile">Profile</see> properties.
        /// </value>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                // A direct cast, so a profile object of any other type throws InvalidCastException
                // instead of returning null.
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether the page's events are auto-bound to the associated method.
        /// </summary>
        /// <value>
        /// true if the page's events are auto-bound to the page methods; otherwise, false.
        /// </value>
        protected override bool SupportAutoEvents {
            get {
                // With false, handlers such as Page_Load are not bound by name, so the page's work
                // runs only through the render delegate.
                return false;
            }
        }
        
        /// <summary>
        /// Gets the instance of the <see cref="P:HttpContext.ApplicationInstance">ApplicationInstance</see> <see cref="T:System.Web.HttpApplication">HttpApplication</see> in the HTTP pipeline.
        /// </summary>
        /// <value>
        /// An <see cref="T:System.Web.HttpApplication">HttpApplication</see> that represents the current <see cref="P:HttpContext.ApplicationInstance">ApplicationInstance</see> that is processing a Web request.
        /// </value>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        #endregion
        
        /// <summary>
        /// Resolved once during type initialization. A null here turns
        /// __PageInspector_BeginRenderTracing into a no-op.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.exportfile_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";

            @__ctrl.EnableViewState = false;
            
            @__ctrl.EnableEventValidation = false;
            // Runs after the page settings above and before the render delegate is installed.
            this.InitializeCulture();

            // The delegate replaces normal child rendering, so __Render__control1 is the only code
            // that runs at render time.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            // The writer, the virtual path and the remaining values are passed unchanged to the
            // tracing helper. Begin and end calls bracket the page's only work.
            @__PageInspector_BeginRenderTracing(new object[] {@__w, "/ExportFile.aspx", 168, 120, false});
 // The permission check comes before the export. Request["type"] searches the query string, form,
 // cookies and server variables in turn, and yields null when none has the key.
 GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.BasicActions); GARTATRO.General.ExportFile(Request["type"]);
            @__PageInspector_EndRenderTracing(new object[] {@__w});
        }
        
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // Passing false makes a missing type or assembly return null instead of throwing, so
            // the page runs without tracing.
            global::System.Type helperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((@__PageInspector_BeginRenderTracingMethod != null)) {
                // A null target means the helper is invoked as a static method.
                @__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((@__PageInspector_EndRenderTracingMethod != null)) {
                @__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.exportfile_aspx.@__stringResource, 0);
            // The control tree must be built before dependencies are added and input validation is
            // enabled.
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.exportfile_aspx.@__fileDependencies);
            // Enables request validation, which is applied when the request's collections are
            // read, including by Request["type"].
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 5381;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Hands the request to the standard Page pipeline.
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
