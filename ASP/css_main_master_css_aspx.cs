/*
 * Serves the main master stylesheet: one render delegate writes a byte-order mark, sets a text/css
 * content type and a one-week expiry, then writes fixed CSS. That CSS covers the top bar, the user
 * details panel, notifications and a loading indicator. No output depends on request values; the
 * only runtime value is the image path prefix. The constructor stores the page's own file
 * dependency once per type, and FrameworkInitialize installs the delegate and adds that dependency
 * before processing.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class css_main_master_css_aspx : global::System.Web.UI.Page, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        #region 字段
        
        /// <summary>
        /// Becomes true after the first instance stores the dependency list, so the setup is
        /// skipped afterwards.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        /// <summary>
        /// Null when the tracing helper can't be found, which makes the tracing wrappers do
        /// nothing.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        #endregion
        
        #region 构造函数
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public css_main_master_css_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/css/main.master.css.aspx";
            // Only the first instance builds this one-element array holding the page's own path.
            if ((global::ASP.css_main_master_css_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/css/main.master.css.aspx";
                global::ASP.css_main_master_css_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.css_main_master_css_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 is about 347 days.
            this.Server.ScriptTimeout = 30000000;
        }
        #endregion
        
        #region 属性
        /// <summary>
        /// Casts the context profile; a different configured profile type makes the cast throw.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// False: page events are not bound to handlers by method name.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        #endregion
        
        #region 方法
        /// <summary>
        /// Sets page options and installs the render delegate; FrameworkInitialize calls it first.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.css_main_master_css_aspx @__ctrl) {
            
            #line 1 "~/css/main.master.css.aspx"
            @__ctrl.ResponseEncoding = "utf-8";
            
            #line default
            #line hidden
            
            #line 1 "~/css/main.master.css.aspx"
            // No form is rendered, so view state and event validation are turned off.
            @__ctrl.EnableViewState = false;
            
            #line default
            #line hidden
            
            #line 1 "~/css/main.master.css.aspx"
            @__ctrl.EnableEventValidation = false;
            
            #line default
            #line hidden
            
            #line 1 "~/css/main.master.css.aspx"
            this.InitializeCulture();
            
            #line default
            #line hidden
            // The render delegate writes all output, because the page has no child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Writes a byte-order mark character ahead of a blank line, so the CSS text starts on
            // the following line.
            __w.Write("\uFEFF");
            __w.Write("\r\n");
            
            #line 4 "~/css/main.master.css.aspx"
            // Adds the header after the first writes; it only takes effect if the response hasn't
            // been flushed yet.
            System.Web.HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            
            #line default
            #line hidden
            
            #line 5 "~/css/main.master.css.aspx"
            // 10080 minutes equals 7 days of client caching.
            Response.Expires = 10080;
            
            #line default
            #line hidden
            @__w.Write("/* The main master's style: the top bar and its menus */\r\n#topbar {\r\n    height: 38px;\r\n    background-color: #3a3a3a;\r\n    color: #ffffff;\r\n}\r\n#userdetailsdiv {\r\n    display: none;\r\n    position: absolute;\r\n    right: 0;\r\n    background-color: #ffffff;\r\n    border: 1px solid #b6b6b6;\r\n    z-index: 100;\r\n}\r\n#notifications > a {\r\n    display: inline-block;\r\n    padding: 0 8px;\r\n}\r\n.buildingindex {\r\n    display: none;\r\n    padding-left: 20px;\r\n    background: url(\"");
            
            #line 12 "~/css/main.master.css.aspx"
            // The prefix goes in front of images/loading.gif, so the url resolves from
            // PathPrefix's value rather than relative to this stylesheet.
            __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/loading.gif\") no-repeat left center;\r\n}\r\n.rightmenuitemarrow {\r\n    position: absolute;\r\n}");
        }
        #endregion
        
        #region 帮助程序
        /// <summary>
        /// Returns null when the helper type can't be found; GetMethod also gives null for an
        /// unknown name.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            global::System.Type helperType = global::System.Type.GetType(@"Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the static helper only when it was resolved; otherwise it does nothing.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.css_main_master_css_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.css_main_master_css_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.css_main_master_css_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.css_main_master_css_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        #endregion
        #region ASP.NET生成的代码
        /// <summary>
        /// Base setup runs first, then the page options and render delegate, then the dependency
        /// stored by the constructor.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.css_main_master_css_aspx.@__fileDependencies);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 369184611;
        }
        
        /// <summary>
        /// Hands off to Page.ProcessRequest, which runs the lifecycle and ends in the render
        /// delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        #endregion
    }
}
