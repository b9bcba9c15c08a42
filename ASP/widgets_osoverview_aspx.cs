 /*
  * Renders an HTML fragment that lists operating systems with their counts. After a permission
  * check, it runs the named query "web50OSOverview" through GARTATRO.DB and writes one table row
  * for each returned row. Each row holds a link to a report filtered on that row's Description,
  * with the Total on the right. The constructor records the file dependencies once in static
  * fields. FrameworkInitialize then sets the response settings and registers __Render__control1 as
  * the render delegate, so all output comes from that method at render time. Each write is wrapped
  * in tracing calls that run only when the Page Inspector helper type can be loaded.
  */
 using System;

using System.Data;

using System.Web; 

namespace ASP
{
  [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
  public class widgets_osoverview_aspx : global::System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
    
    /// <summary>
    /// Static, so it is shared by every instance; once set, later constructors skip building the
    /// dependency list.
    /// </summary>
    private static bool @__initialized;
    
    private static object @__stringResource;
    
    /// <summary>
    /// Filled by the first constructor and added to each instance's dependencies in
    /// FrameworkInitialize.
    /// </summary>
    private static object @__fileDependencies;
    
    [System.Diagnostics.DebuggerNonUserCode()]
    public widgets_osoverview_aspx() {
        string[] dependencies;
        this.AppRelativeVirtualPath = "~/Widgets/OSOverview.aspx";
        if ((global::ASP.widgets_osoverview_aspx.@__initialized == false)) {
            dependencies = new string[1];
            dependencies[0] = "~/Widgets/OSOverview.aspx";
            global::ASP.widgets_osoverview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
            global::ASP.widgets_osoverview_aspx.@__initialized = true;
        }
        // ScriptTimeout is in seconds; this large value lets the query and rendering run without
        // the usual timeout.
        this.@Server.ScriptTimeout = 30000000;
    }
    
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// Returning false stops Page_Load-style handlers from being wired automatically; all work
    /// happens in the render delegate.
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
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private void @__BuildControlTree(global::ASP.widgets_osoverview_aspx @__ctrl) {
        @__ctrl.ContentType = "text/html";
        @__ctrl.ResponseEncoding = "utf-8";
        // The output is plain written HTML with no postback controls, so view state and event
        // validation are turned off.
        @__ctrl.EnableViewState = false;
        @__ctrl.EnableEventValidation = false;
        this.@InitializeCulture();
        // From here on, rendering the page calls __Render__control1 instead of rendering child
        // controls.
        @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
    }
    
    private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {


// Each Begin call gets the writer, the source path, two position numbers and an async flag; each
// End call gets only the writer.
object[] __pullTraceParameters = new object[] {
    @__w, /*renderContext*/
    "/Widgets/OSOverview.aspx", /*sourceFilePath*/
    264, /*lineNumber*/
    266, /*colNumber*/
    false /*isAsync*/
};
            __PageInspector_BeginRenderTracing(__pullTraceParameters);
Response.CacheControl = "no-cache";
Response.AddHeader("Pragma", "no-cache");
Response.Expires = -1;
// Runs before the query, so no data is read or written for a user who fails the check.
GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
DataTable dt;
dt= GARTATRO.DB.ExecuteObject("web50OSOverview", true);

object[] pushTracingParameters1 = new object[] {
    @__w /*renderContext*/
};
            __PageInspector_EndRenderTracing(pushTracingParameters1);
            object[] __pullTraceParametersDiv = new object[] {
    @__w, /*renderContext*/
    "/Widgets/OSOverview.aspx", /*sourceFilePath*/
    530, /*lineNumber*/
    110, /*colNumber*/
    true /*isAsync*/
};
            __PageInspector_BeginRenderTracing(__pullTraceParametersDiv);
__w.Write("\r\n<div class=\"dragbox-content\">\r\n    <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\r\n        ");

object[] pushTracingParametersDiv = new object[] {
    @__w /*renderContext*/
};
            __PageInspector_EndRenderTracing(pushTracingParametersDiv);
            object[] __pullTraceParameters1 = new object[] {
    @__w, /*renderContext*/
    "/Widgets/OSOverview.aspx", /*sourceFilePath*/
    640, /*lineNumber*/
    60, /*colNumber*/
    false /*isAsync*/
};
            __PageInspector_BeginRenderTracing(__pullTraceParameters1);

// With no rows, only the opening and closing table tags are written.
foreach (DataRow r in dt.Rows) { 

object[] pushTracingParameters2 = new object[] {
    @__w /*renderContext*/
};
            __PageInspector_EndRenderTracing(pushTracingParameters2);
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 700, 228, true });
__w.Write("\r\n            <tr>\r\n               <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/winsm.gif\" " +
"width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>\r\n              <td align" +
"=\"left\" valign=\"top\" class=\"stippel\"><a href=\"");
            __PageInspector_EndRenderTracing(new object[] { @__w });
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 928, 25, false });
// The prefix makes the report link resolve from the site root rather than from the Widgets folder.
__w.Write(GARTATRO.General.PathPrefix());

object[] pushTracingParameters3 = new object[] {
    @__w /*renderContext*/
};
            __PageInspector_EndRenderTracing(pushTracingParameters3);
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 953, 76, true });

__w.Write("Report/report.aspx?det=web50getOSbyDescription&amp;title=Operating system : ");

object[] pushTracingParameters4 = new object[] {
    @__w /*renderContext*/
};
            __PageInspector_EndRenderTracing(pushTracingParameters4);
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1029, 81, false });


// The title parameter uses the cleaned Description, while @OS below uses the raw value, so the
// report filters on the exact stored text but shows the cleaned text.
__w.Write(System.Web.HttpUtility.UrlEncode(GARTATRO.General.RemoveJunk(r["Description"].ToString())));

object[] pushTracingParameters5 = new object[] {
    @__w /*renderContext*/
};
            __PageInspector_EndRenderTracing(pushTracingParameters5);
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1110, 9, true });
__w.Write("&amp;@OS=");

object[] pushTracingParameters6 = new object[] {
    @__w /*renderContext*/
};
            __PageInspector_EndRenderTracing(pushTracingParameters6);
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1119, 61, false });
__w.Write(System.Web.HttpUtility.UrlEncode(r["Description"].ToString()));

object[] pushTracingParameters7 = new object[] {
    @__w /*renderContext*/
};
            __PageInspector_EndRenderTracing(pushTracingParameters7);
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1180, 22, true });
__w.Write("\">\r\n                  ");

object[] pushTracingParameters8 = new object[] {
    @__w /*renderContext*/
};
            __PageInspector_EndRenderTracing(pushTracingParameters8);
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1202, 58, false });

// HTML-encoded so that characters in the Description cannot break the link markup.
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.RemoveJunk(r["Description"].ToString())));

object[] pushTracingParameters9 = new object[] {
    @__w /*renderContext*/
};
            __PageInspector_EndRenderTracing(pushTracingParameters9);
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1260, 90, true });
__w.Write("\r\n                </a></td>\r\n              <td align=\"right\" valign=\"top\" class=\"stippel\">");

object[] pushTracingParameters10 = new object[] {
    @__w /*renderContext*/
};
            __PageInspector_EndRenderTracing(pushTracingParameters10);
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1350, 21, false });


// HtmlEncode(object) converts the value to a string first, so a DBNull Total renders as an empty
// cell.
__w.Write(System.Web.HttpUtility.HtmlEncode(r["Total"]));

object[] pushTracingParameters11 = new object[] {
    @__w /*renderContext*/
};
            __PageInspector_EndRenderTracing(pushTracingParameters11);
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1371, 34, true });
__w.Write("</td>\r\n            </tr>\r\n        ");

object[] pushTracingParameters12 = new object[] {
    @__w /*renderContext*/
};
            __PageInspector_EndRenderTracing(pushTracingParameters12);
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1405, 6, false });

} 

object[] pushTracingParameters13 = new object[] {
    @__w /*renderContext*/
};
            __PageInspector_EndRenderTracing(pushTracingParameters13);
            object[] __pullTraceParameters2 = new object[] {
    @__w, /*renderContext*/
    "/Widgets/OSOverview.aspx", /*sourceFilePath*/
    1411, /*lineNumber*/
    22, /*colNumber*/
    true /*isAsync*/
};
            __PageInspector_BeginRenderTracing(__pullTraceParameters2);
__w.Write("\r\n    </table>\r\n</div>");

object[] pushTracingParameters14 = new object[] {
    @__w /*renderContext*/
};
            __PageInspector_EndRenderTracing(pushTracingParameters14);
}


        
        /// <summary>
        /// Type.GetType is called with throwOnError false, so a missing tracing assembly yields
        /// null instead of an exception. In that case, and when GetMethod finds no public method of
        /// that name, the helper returns null.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helpers = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", /* ShouldThrow */ false, /* IgnoreCase */ false);

            if (helpers != null)
            {
                return helpers.GetMethod(helperName);
            }

            return null;
        }

        /// <summary>
        /// Resolved once, when the type is initialized; a null result turns every Begin call into a
        /// no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = 
            __PageInspector_LoadHelper("BeginRenderTracing");

        /// <summary>
        /// The target is null because the helper method is static.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if (__PageInspector_BeginRenderTracingMethod != null) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = 
            __PageInspector_LoadHelper("EndRenderTracing");

        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if (__PageInspector_EndRenderTracingMethod != null) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void @FrameworkInitialize() {
            base.@FrameworkInitialize();
            this.@SetStringResourcePointer(global::ASP.widgets_osoverview_aspx.@__stringResource, (int)(0));
            this.@__BuildControlTree(this);
            this.@AddWrappedFileDependencies(global::ASP.widgets_osoverview_aspx.@__fileDependencies);
            // Turns on request validation, so that later reads of query string or form values are
            // checked.
            this.@Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int @GetTypeHashCode() {
            return 2103191765;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void @ProcessRequest(System.Web.HttpContext context) {
            base.@ProcessRequest(context);
        }
    }
}
