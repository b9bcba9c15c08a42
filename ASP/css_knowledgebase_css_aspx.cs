/*
 * Serves the knowledgebase stylesheet as a page. Its render step declares a CSS content type with
 * a seven-day expiry, then writes fixed CSS text with the result of General.PathPrefix() inserted
 * in front of each images/file.gif URL. FrameworkInitialize installs __Render__control1 as the
 * render delegate and attaches a file-dependency list that the first constructed instance stores
 * in static state. Each piece of output sits between optional begin and end tracing calls, which
 * do nothing when the tracing helper type cannot be loaded. A second namespace holds a factory
 * whose static methods each create one of the stylesheet pages.
 */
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
    /// Implementing IReadOnlySessionState gives the handler read-only access to session state, so
    /// it takes no exclusive session lock. Nothing in this class reads a session value.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class css_knowledgebase_css_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set after the dependency list is first built, so later instances reuse
        /// __fileDependencies instead of rebuilding it.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependency list on this page's own .aspx file. All instances share it, and
        /// FrameworkInitialize adds it to each one.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public css_knowledgebase_css_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/css/Knowledgebase.css.aspx";
            if ((global::ASP.css_knowledgebase_css_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/css/Knowledgebase.css.aspx";
                global::ASP.css_knowledgebase_css_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.css_knowledgebase_css_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30000000 allows about 347 days (30000000 /
            // 86400) per request. It is set on every construction, not only the first.
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false keeps the framework from wiring handlers such as Page_Load by their
        /// names, so all output comes from the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Casts the running application object to global_asax. The cast throws
        /// InvalidCastException if the application is of another type.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.css_knowledgebase_css_aspx @__ctrl) {
            // Output is encoded as UTF-8, and view state and event validation are off.
            // InitializeCulture runs here, before any rendering. The delegate makes rendering call
            // __Render__control1 instead of rendering child controls.
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the stylesheet in alternating fixed and computed pieces. Three fixed runs end
        /// with an opening url(", and each is followed by General.PathPrefix(), whose text becomes
        /// the start of that image path. Each begin call receives the writer, the page path, two
        /// position numbers and a literal flag; each end call receives only the writer.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            object[] @__tracingData;
            @__tracingData = new object[5];
            @__tracingData[0] = @__w;
            @__tracingData[1] = "/css/Knowledgebase.css.aspx";
            @__tracingData[2] = 250;
            @__tracingData[3] = 104;
            @__tracingData[4] = false;
            this.@__PageInspector_BeginRenderTracing(@__tracingData);
            // Marks the body as CSS, so browsers apply the text as a stylesheet rather than as
            // HTML.
            global::System.Web.HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            // Expires is given in minutes: 10080 = 7 × 24 × 60, so clients may cache the
            // stylesheet for seven days.
            this.Response.Expires = 10080;
            @__tracingData = new object[1];
            @__tracingData[0] = @__w;
            this.@__PageInspector_EndRenderTracing(@__tracingData);
            @__tracingData = new object[5];
            @__tracingData[0] = @__w;
            @__tracingData[1] = "/css/Knowledgebase.css.aspx";
            @__tracingData[2] = 354;
            @__tracingData[3] = 3647;
            @__tracingData[4] = true;
            this.@__PageInspector_BeginRenderTracing(@__tracingData);
            @__w.Write("/* The knowledgebase's style */\r\n.kbCategories {\r\n    padding: 5px;\r\n}\r\n.kbCategoriesItem {\r\n    margin-bottom: 10px;\r\n}\r\n.kbCategoriesItem h3 {\r\n    margin: 0 0 5px 0;\r\n    font-size: 14px;\r\n}\r\n.kbPost {\r\n    background: url(\"");
            @__tracingData = new object[1];
            @__tracingData[0] = @__w;
            this.@__PageInspector_EndRenderTracing(@__tracingData);
            @__tracingData = new object[5];
            @__tracingData[0] = @__w;
            @__tracingData[1] = "/css/Knowledgebase.css.aspx";
            @__tracingData[2] = 4001;
            @__tracingData[3] = 25;
            @__tracingData[4] = false;
            this.@__PageInspector_BeginRenderTracing(@__tracingData);
            // No separator is added between the prefix and "images/". For example, a prefix of
            // "/app/" yields url("/app/images/file.gif"), while one without a trailing slash joins
            // directly to "images".
            @__w.Write(global::GARTATRO.General.PathPrefix());
            @__tracingData = new object[1];
            @__tracingData[0] = @__w;
            this.@__PageInspector_EndRenderTracing(@__tracingData);
            @__tracingData = new object[5];
            @__tracingData[0] = @__w;
            @__tracingData[1] = "/css/Knowledgebase.css.aspx";
            @__tracingData[2] = 4026;
            @__tracingData[3] = 189;
            @__tracingData[4] = true;
            this.@__PageInspector_BeginRenderTracing(@__tracingData);
            // Posts nested inside a category item reuse the same icon, placed 17px down instead of
            // 12px.
            @__w.Write("images/file.gif\") no-repeat scroll 8px 12px transparent;\r\n    padding-left: 25px;" +
                    "\r\n    margin-left: 10px;\r\n    padding-bottom: 10px;\r\n}\r\n\r\n.kbCategoriesIte" +
                    "m .kbPost {\r\n    background: url(\"");
            @__tracingData = new object[1];
            @__tracingData[0] = @__w;
            this.@__PageInspector_EndRenderTracing(@__tracingData);
            @__tracingData = new object[5];
            @__tracingData[0] = @__w;
            @__tracingData[1] = "/css/Knowledgebase.css.aspx";
            @__tracingData[2] = 4215;
            @__tracingData[3] = 25;
            @__tracingData[4] = false;
            this.@__PageInspector_BeginRenderTracing(@__tracingData);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            @__tracingData = new object[1];
            @__tracingData[0] = @__w;
            this.@__PageInspector_EndRenderTracing(@__tracingData);
            @__tracingData = new object[5];
            @__tracingData[0] = @__w;
            @__tracingData[1] = "/css/Knowledgebase.css.aspx";
            @__tracingData[2] = 4240;
            @__tracingData[3] = 105;
            @__tracingData[4] = true;
            this.@__PageInspector_BeginRenderTracing(@__tracingData);
            @__w.Write("images/file.gif\") no-repeat scroll 8px 17px transparent;\r\n}\r\n        \r\n.kbPostB" +
                    "\r\n{\r\n    background: url(\"");
            @__tracingData = new object[1];
            @__tracingData[0] = @__w;
            this.@__PageInspector_EndRenderTracing(@__tracingData);
            @__tracingData = new object[5];
            @__tracingData[0] = @__w;
            @__tracingData[1] = "/css/Knowledgebase.css.aspx";
            @__tracingData[2] = 4345;
            @__tracingData[3] = 25;
            @__tracingData[4] = false;
            this.@__PageInspector_BeginRenderTracing(@__tracingData);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            @__tracingData = new object[1];
            @__tracingData[0] = @__w;
            this.@__PageInspector_EndRenderTracing(@__tracingData);
            @__tracingData = new object[5];
            @__tracingData[0] = @__w;
            @__tracingData[1] = "/css/Knowledgebase.css.aspx";
            @__tracingData[2] = 4370;
            @__tracingData[3] = 2669;
            @__tracingData[4] = true;
            this.@__PageInspector_BeginRenderTracing(@__tracingData);
            // The last fixed run holds no URL, so no prefix follows it.
            @__w.Write("images/file.gif\") no-repeat scroll 8px 12px transparent;\r\n    font-weight: bold;\r\n}\r\n.kbArticle {\r\n    padding: 10px;\r\n}\r\n.kbArticle .kbContent {\r\n    margin-top: 10px;\r\n    line-height: 1.5em;\r\n}");
            @__tracingData = new object[1];
            @__tracingData[0] = @__w;
            this.@__PageInspector_EndRenderTracing(@__tracingData);
        }
        
        /// <summary>
        /// Looks up the tracing helper type by its assembly-qualified name, with throwOnError and
        /// ignoreCase both false. It returns null when the type is absent, and GetMethod also
        /// returns null when no public method has that name.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            global::System.Type helpers;
            helpers = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualSt" +
                    "udio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken" +
                    "=b03f5f7f11d50a3a", false, false);
            if ((helpers != null)) {
                return helpers.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// A null MethodInfo means tracing is unavailable, and the call does nothing. Passing a
        /// null target to Invoke calls the helper as a static method.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.css_knowledgebase_css_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.css_knowledgebase_css_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.css_knowledgebase_css_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.css_knowledgebase_css_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base setup runs first, then the render delegate is installed, then the shared
            // dependency list is attached. The constructor, which runs earlier, has already filled
            // that list.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.css_knowledgebase_css_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Static initializers run once per type before first use, so the reflection lookups happen
        /// once, not on every request.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value for this page type; the ticket stylesheet page returns a
            // different constant.
            return 369184611;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    /// <summary>
    /// The private constructor leaves only the static methods usable. Each one returns a new
    /// instance of one stylesheet page, typed as object, on every call.
    /// </summary>
    internal class FastObjectFactory_app_web_lzm41bur {
        
        private FastObjectFactory_app_web_lzm41bur() {
        }
        
        private static object Create_ASP_css_style_aspx() {
            return new global::ASP.css_style_aspx();
        }
        
        private static object Create_ASP_css_client_master_css_aspx() {
            return new global::ASP.css_client_master_css_aspx();
        }
        
        private static object Create_ASP_css_newticket_css_aspx() {
            return new global::ASP.css_newticket_css_aspx();
        }
        
        private static object Create_ASP_css_helpdesk_master_css_aspx() {
            return new global::ASP.css_helpdesk_master_css_aspx();
        }
        
        private static object Create_ASP_css_main_master_css_aspx() {
            return new global::ASP.css_main_master_css_aspx();
        }
        
        private static object Create_ASP_css_knowledgebase_css_aspx() {
            return new global::ASP.css_knowledgebase_css_aspx();
        }
        
        private static object Create_ASP_css_ticket_css_aspx() {
            return new global::ASP.css_ticket_css_aspx();
        }
    }
}
