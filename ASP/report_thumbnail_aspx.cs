/*
 * Handles requests for the Report/Thumbnail page, and its rendering consists of a redirect wrapped
 * in optional tracing. The constructor stores the page's file dependency once in shared static
 * state. FrameworkInitialize attaches the render delegate, adds those dependencies and turns on
 * request validation. When the page renders, the delegate sends the browser to
 * GARTATRO.General.PathPrefix() plus "Thumbnail.aspx", keeping the current query string. A factory
 * class in the second namespace builds page instances with plain constructor calls.
 */
namespace ASP {
    #line 13 "/Report/Thumbnail.aspx"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 1 "/Report/Thumbnail.aspx"
    using System.Web.UI.WebControls;
    
    #line default
    #line hidden
    
    #line 2 "/Report/Thumbnail.aspx"
    using System.Web.UI.HtmlControls;
    
    #line default
    #line hidden
    
    #line 3 "/Report/Thumbnail.aspx"
    using System.Data.SqlClient;
    
    #line default
    #line hidden
    
    #line 4 "/Report/Thumbnail.aspx"
    using System.Diagnostics;
    
    #line default
    #line hidden
    
    #line 6 "/Report/Thumbnail.aspx"
    
    #line default
    #line hidden
    
    #line 7 "/Report/Thumbnail.aspx"
    using System.Net.Mail;
    
    #line default
    #line hidden
    
    #line 8 "/Report/Thumbnail.aspx"
    using System.Net.NetworkInformation;
    
    #line default
    #line hidden
    
    #line 9 "/Report/Thumbnail.aspx"
    using System.DirectoryServices;
    
    #line default
    #line hidden
    
    #line 10 "/Report/Thumbnail.aspx"
    
    #line default
    #line hidden
    
    #line 11 "/Report/Thumbnail.aspx"
    
    #line default
    #line hidden
    
    #line 14 "/Report/Thumbnail.aspx"
    using System.Web.Util;
    
    #line default
    #line hidden
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls.WebParts;
    
    
    #line 17 "/Report/Thumbnail.aspx"
    using GARTATRO;
    
    #line default
    #line hidden
    
    
    /// <summary>
    /// Page handler that also asks for session state; its output comes from the render delegate set
    /// in __BuildControlTree.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class report_thumbnail_aspx : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static and shared by every instance: it turns true after the first constructor stores
        /// the dependency list, and later instances then skip rebuilding it.
        /// </summary>
        static bool @__initialized;
        
        static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependency list built from the page's own virtual path, added to each instance
        /// in FrameworkInitialize.
        /// </summary>
        static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public report_thumbnail_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Report/Thumbnail.aspx";
            // Only the first construction builds the list; every later one reuses the stored
            // object.
            if ((global::ASP.report_thumbnail_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/Report/Thumbnail.aspx";
                global::ASP.report_thumbnail_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.report_thumbnail_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds and is assigned again on each construction.
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                // Direct cast, so an InvalidCastException follows if the context's profile is of
                // another type.
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected override bool SupportAutoEvents {
            get {
                // With false, the page does not wire up handler methods by name, so no
                // Page_Load-style method is called automatically.
                return false;
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                // Direct cast; it throws if the running application object is not global_asax.
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        #pragma warning disable 1591
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(report_thumbnail_aspx @__ctrl) {
            
            #line 1 "/Report/Thumbnail.aspx"
            // Runs before the render delegate is attached, as part of building the tree.
            this.InitializeCulture();
            
            #line default
            #line hidden
            // The page renders nothing of its own except what __Render__control1 does.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            object[] beginRenderTracingArgs = new object[5];
            beginRenderTracingArgs[0] = @__w;
            beginRenderTracingArgs[1] = "/Report/Thumbnail.aspx";
            beginRenderTracingArgs[2] = 80;
            beginRenderTracingArgs[3] = 85;
            beginRenderTracingArgs[4] = false;
            // Does nothing when the tracing helper method could not be found.
            this.__PageInspector_BeginRenderTracing(beginRenderTracingArgs);
            
            #line 80 "/Report/Thumbnail.aspx"
 
// For a request to /Report/Thumbnail.aspx?id=7, Url.Query is "?id=7", so the target is
// PathPrefix() + "Thumbnail.aspx?id=7". With no query string, Query is empty and the target ends
// in "Thumbnail.aspx". The one-argument Redirect ends the response.
Response.Redirect(GARTATRO.General.PathPrefix() + "Thumbnail.aspx" + Request.Url.Query);

            
            #line default
            #line hidden
            object[] endRenderTracingArgs = new object[1];
            endRenderTracingArgs[0] = @__w;
            this.__PageInspector_EndRenderTracing(endRenderTracingArgs);
        }
        #pragma warning restore 1591
        
        /// <summary>
        /// Type.GetType with throwOnError false returns null when the helper assembly cannot be
        /// loaded, so this returns null and tracing is switched off.
        /// </summary>
        static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.report_thumbnail_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                // The helper methods are static, so Invoke gets a null target and the argument
                // array as given.
                global::ASP.report_thumbnail_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.report_thumbnail_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.report_thumbnail_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Looked up once, when the type is initialized. Both lookups stay null if the helper type
        /// is absent, and each tracing call then becomes a no-op.
        /// </summary>
        static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = global::ASP.report_thumbnail_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = global::ASP.report_thumbnail_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base setup runs first. The control tree is then built, and the shared
            // dependencies are added to this instance.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.report_thumbnail_aspx.@__fileDependencies);
            // Marks the request so that later reads of form, query string and cookie values are
            // checked for dangerous input.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Fixed value returned for every instance of this page type.
            return 5381;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    ///FastObjectFactory_app_web_b4vuftec - Class is used to instantiate pages
    ///quicker than calling Activator.CreateInstance.  This class is only used when
    ///precompiling with the aspnet_compiler.exe compiler tool and only for Pages/UserControls
    ///with a default public constructor.  
    ///</summary>
    internal class FastObjectFactory_app_web_b4vuftec {
        
        /// <summary>
        /// Private constructor, so the class is used only through its static Create methods.
        /// </summary>
        private FastObjectFactory_app_web_b4vuftec() {
        }
        
        /// <summary>
        ///Create_ASP_report_reports_master - Used to Instantiate the Class quicker than
        ///using Activator.CreateInstance
        ///</summary>
        private static object Create_ASP_report_reports_master() {
            // Returns a new instance typed as object, skipping reflection-based creation.
            return new ASP.report_reports_master();
        }
        
        /// <summary>
        ///Create_ASP_report_thumbnail_aspx - Used to Instantiate the Class quicker than
        ///using Activator.CreateInstance
        ///</summary>
        private static object Create_ASP_report_thumbnail_aspx() {
            // Returns a new Thumbnail page instance typed as object; its constructor runs the
            // one-time dependency setup above.
            return new ASP.report_thumbnail_aspx();
        }
    }
}
