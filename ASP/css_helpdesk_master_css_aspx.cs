/*
 * Serves a stylesheet for the helpdesk layout: the page builds no child controls and instead
 * installs one render delegate. That delegate sets a text/css content type and a one-week expiry,
 * then writes fixed CSS text mixed with values that depend on the request. When the request value
 * customheader or aa equals "1", the content area and fixed bars move 32 pixels further down (for
 * example 134px instead of 102px). The value aa alone also changes the top bar and the badge
 * placement, and agent changes the custom-filter dropdown. The constructor stores the page's file
 * dependency once per type in static fields, and FrameworkInitialize installs the delegate before
 * the request is processed.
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
    public class css_helpdesk_master_css_aspx : global::System.Web.UI.Page, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        #region 字段
        
        /// <summary>
        /// Guards the one-time setup in the constructor. It becomes true once the dependency list
        /// is first stored, so later instances reuse __fileDependencies.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped dependency on this page's own .aspx path. It is shared by all
        /// instances and added to each instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Resolved once when the type loads. It is null when the tracing helper type can't be
        /// found, and then the tracing wrappers below do nothing.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        #endregion
        
        #region 构造函数
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public css_helpdesk_master_css_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/css/helpdesk.master.css.aspx";
            // Only the first instance builds the array, and the array holds just this page's own
            // virtual path.
            if ((global::ASP.css_helpdesk_master_css_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/css/helpdesk.master.css.aspx";
                global::ASP.css_helpdesk_master_css_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.css_helpdesk_master_css_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30000000 allows about 347 days per request.
            this.Server.ScriptTimeout = 30000000;
        }
        #endregion
        
        #region 属性
        /// <summary>
        /// Casts the context profile to DefaultProfile; a different configured profile type makes
        /// the cast throw.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false means handlers are not bound to page events by method name.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Casts to the application's global_asax type; the cast fails if the running application
        /// object is another type.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        #endregion
        
        #region 方法
        /// <summary>
        /// Sets page options and installs the render delegate; FrameworkInitialize calls it before
        /// any rendering.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.css_helpdesk_master_css_aspx @__ctrl) {
            
            #line 1 "~/css/helpdesk.master.css.aspx"
            @__ctrl.ResponseEncoding = "utf-8";
            
            #line default
            #line hidden
            
            #line 1 "~/css/helpdesk.master.css.aspx"
            // The output is CSS with no form, so view state and event validation are switched off.
            @__ctrl.EnableViewState = false;
            
            #line default
            #line hidden
            
            #line 1 "~/css/helpdesk.master.css.aspx"
            @__ctrl.EnableEventValidation = false;
            
            #line default
            #line hidden
            
            #line 1 "~/css/helpdesk.master.css.aspx"
            this.InitializeCulture();
            
            #line default
            #line hidden
            // All output comes from __Render__control1, because the page adds no child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the stylesheet straight to the writer; parameterContainer is not read.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 4 "~/css/helpdesk.master.css.aspx"
            // Marks the response as CSS so browsers apply it as a stylesheet. It has to be set
            // before the body is flushed.
            System.Web.HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            
            #line default
            #line hidden
            
            #line 5 "~/css/helpdesk.master.css.aspx"
            // Expires is in minutes, so 10080 lets clients cache the sheet for 7 days.
            Response.Expires = 10080;
            
            #line default
            #line hidden
            __w.Write("\r\n\r\na {\r\n    border:none;\r\n    outline:none;\r\n}\r\n\r\n\r\n#hdcontent \r\n{\r\n    ");
            
            #line 61 "~/css/helpdesk.master.css.aspx"
            // Request looks through the query string, form, cookies and server variables. A
            // missing key gives null, which is not "1", so the else branch writes the default
            // 102px. With customheader=1 or aa=1 the margin becomes 134px.
            if (Request["customheader"] == "1" || Request["aa"] == "1") { 
            
            #line default
            #line hidden
            __w.Write("\r\n        margin-top: 134px;\r\n    ");
            
            #line 64 "~/css/helpdesk.master.css.aspx"
             } else { 
            
            #line default
            #line hidden
            __w.Write("\r\n        margin-top: 102px;\r\n    ");
            
            #line 67 "~/css/helpdesk.master.css.aspx"
             } 
            
            #line default
            #line hidden
            __w.Write("\r\n    height: 100%;\r\n    margin-left: 201px;\r\n    overflow: auto;\r\n}\r\n            \r\n#hdMenuLeft \r\n{\r\n    border-right: 1px solid #B6B6B6;\r\n    height: 100%;\r\n    left: 0;\r\n    position: fixed;\r\n    ");
            
            #line 82 "~/css/helpdesk.master.css.aspx"
            // Uses the same test as the content margin, so the left menu's top (134px or 102px)
            // lines up with the content.
            if (Request["customheader"] == "1" || Request["aa"] == "1") { 
            
            #line default
            #line hidden
            __w.Write("\r\n        top: 134px;\r\n    ");
            
            #line 85 "~/css/helpdesk.master.css.aspx"
             } else { 
            
            #line default
            #line hidden
            __w.Write("\r\n        top: 102px;\r\n    ");
            
            #line 88 "~/css/helpdesk.master.css.aspx"
             } 
            
            #line default
            #line hidden
            __w.Write("\r\n    width: 200px;\r\n    background-color: #ffffff;\r\n    z-index: 80;\r\n}\r\n            \r\n#MainContent_hdmenubar\r\n{\r\n    ");
            
            #line 103 "~/css/helpdesk.master.css.aspx"
            // The menu bar follows the same rule: 70px or 38px, again 32px apart.
            if (Request["customheader"] == "1" || Request["aa"] == "1") { 
            
            #line default
            #line hidden
            __w.Write("\r\n        top: 70px;\r\n    ");
            
            #line 106 "~/css/helpdesk.master.css.aspx"
             } else { 
            
            #line default
            #line hidden
            __w.Write("\r\n        top: 38px; \r\n    ");
            
            #line 109 "~/css/helpdesk.master.css.aspx"
             } 
            
            #line default
            #line hidden
            __w.Write("\r\n        height: 25px;\r\n}\r\n\r\n#fastactionsbar \r\n{\r\n    height: 35px; \r\n    width: 100%; \r\n    box-shadow: -1px 1px 2px 0 #CCCCCC;\r\n    *border-bottom: dotted 1px #cccccc;\r\n    position: fixed;\r\n    ");
            
            #line 127 "~/css/helpdesk.master.css.aspx"
            // The fast-actions bar gets 98px or 66px. The 32px shift lines up only if all four of
            // these tests agree.
            if (Request["customheader"] == "1" || Request["aa"] == "1") { 
            
            #line default
            #line hidden
            __w.Write("\r\n        top: 98px;\r\n    ");
            
            #line 130 "~/css/helpdesk.master.css.aspx"
             } else { 
            
            #line default
            #line hidden
            __w.Write("\r\n        top: 66px;\r\n    ");
            
            #line 133 "~/css/helpdesk.master.css.aspx"
             } 
            
            #line default
            #line hidden
            @__w.Write("\r\n}\r\n\r\n.hdmenuitem\r\n{\r\n    display: block;\r\n    padding: 6px 10px;\r\n}\r\n\r\n.hdmenuitem.selected\r\n{\r\n    background-color: #e8eef5;\r\n}\r\n\r\n#hdtopbar\r\n{\r\n    position: fixed;\r\n    width: 100%;");
            // Only aa turns the top bar into a 41px white bar. customheader=1 alone keeps the 23px
            // version even though it moves the content down.
            if (Request["aa"] == "1") {
                __w.Write("\r\n        background-color: #ffffff;\r\n        z-index: 90;\r\n        height: 41px;\r\n    ");
            } else {
                __w.Write("\r\n        z-index: 90;\r\n        background-image: none;\r\n        height: 23px;\r\n    ");
            }
            __w.Write("\r\n\r\n    left: 0px;\r\n}\r\n                 \r\n.newmessagesdiv\r\n{\r\n    position: absolute;\r\n    ");
            
            #line 215 "~/css/helpdesk.master.css.aspx"
            // Placement of the new-messages badge also depends on aa alone, not on customheader.
            if (Request["aa"] == "1") { 
            
            #line default
            #line hidden
            __w.Write("\r\n        right: -8px;\r\n        top: 10px;\r\n    ");
            
            #line 218 "~/css/helpdesk.master.css.aspx"
             } else { 
            
            #line default
            #line hidden
            __w.Write("\r\n        right: -5px;\r\n        top: 18px;  \r\n    ");
            
            #line 221 "~/css/helpdesk.master.css.aspx"
             } 
            
            #line default
            #line hidden
            @__w.Write("}\r\n\r\n.newmessagesdiv span\r\n{\r\n    display: inline-block;\r\n    min-width: 14px;\r\n    padding: 0 3px;\r\n    border-radius: 7px;\r\n    background-color: #cc0000;\r\n    color: #ffffff;\r\n    text-align: center;\r\n}\r\n\r\n.refreshtickets\r\n{\r\n    padding-left: 18px;\r\n    background: url(\"");
            // Puts PathPrefix's return value in front of the image path, so the url resolves from
            // that prefix rather than relative to the stylesheet's location.
            __w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/arrow_refresh.png\") no-repeat left center;\r\n}\r\n\r\n#selectcustomfilter\r\n{\r\n    position: relative;");
            
            #line 334 "~/css/helpdesk.master.css.aspx"
        // Only agent=1 gives the filter selector a pointer cursor.
        if (Request["agent"] == "1") { 
            
            #line default
            #line hidden
            __w.Write("\r\n\t\tcursor: pointer;\r\n\t");
            
            #line 336 "~/css/helpdesk.master.css.aspx"
         } 
            
            #line default
            #line hidden
            __w.Write("\r\n}\r\n\r\n#selectcustomfilter > div\r\n{\r\n    position: absolute; \r\n    top: 26px; \r\n    left: 291px; \r\n    ");
            
            #line 349 "~/css/helpdesk.master.css.aspx"
         // Any value other than "1", including a missing key, sets left to 164px inside the same
         // rule, after the 291px default.
         if (Request["agent"] != "1") { 
            
            #line default
            #line hidden
            __w.Write("left: 164px;");
            
            #line 349 "~/css/helpdesk.master.css.aspx"
                                           } 
            
            #line default
            #line hidden
            __w.Write("\r\n    background-color: white; \r\n    padding: 5px;\r\n    border-radius: 0px 0px 5px 5px;\r\n    box-shadow: 0 4px 8px #888888;\r\n    border: solid 1px #b6b6b6; \r\n    border-top: none;\r\n}\r\n\r\n");
            
            #line 368 "~/css/helpdesk.master.css.aspx"
         // For non-agents, a separate rule with !important keeps the 164px left over competing
         // rules.
         if (Request["agent"] != "1") { 
            
            #line default
            #line hidden
            __w.Write("\r\n\t#selectcustomfilter > div\r\n\t{\r\n\t\tleft: 164px !important;\r\n\t}\r\n");
            
            #line 373 "~/css/helpdesk.master.css.aspx"
         } 
            
            #line default
            #line hidden
            // Ends the stylesheet; nothing is written after the ticket list rules.
            @__w.Write("\r\n.ticketlist\r\n{\r\n    width: 100%;\r\n    border-collapse: collapse;\r\n}\r\n\r\n.ticketlist td\r\n{\r\n    padding: 4px;\r\n    border-bottom: 1px solid #eeeeee;\r\n}");
        }
        #endregion
        
        #region 帮助程序
        /// <summary>
        /// Finds the helper type by its assembly-qualified name without throwing. It returns null
        /// when the type isn't found, and GetMethod gives null for a missing method name.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            global::System.Type helperType = global::System.Type.GetType(@"Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Calls the static helper with the given arguments only if it was resolved; otherwise it
        /// does nothing.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.css_helpdesk_master_css_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.css_helpdesk_master_css_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.css_helpdesk_master_css_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.css_helpdesk_master_css_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        #endregion
        #region ASP.NET生成的代码
        /// <summary>
        /// The order matters: base setup runs first, then page options and the render delegate,
        /// then the file dependency the constructor stored.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.css_helpdesk_master_css_aspx.@__fileDependencies);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 625986352;
        }
        
        /// <summary>
        /// Passes straight to Page.ProcessRequest, which runs the page lifecycle and ends in the
        /// render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        #endregion
    }
}
