/*
 * Serves an HTML fragment that lists asset types in a table, one row per type, each with an icon,
 * a link to a report filtered by that type, and a count. FrameworkInitialize calls
 * __BuildControlTree, which installs __Render__control1 as the render delegate. At render time
 * that method sets no-cache headers, checks the current user's access, loads a DataTable and
 * writes the markup straight to the writer. Every block of output is wrapped in begin/end tracing
 * calls, which do nothing unless a tracing helper type can be loaded by reflection.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace ASP
{
    /// <summary>
    /// Page handler for "~/Widgets/AssetOverview.aspx". It declares that it needs read-only session
    /// state, and its whole response comes from one render method rather than from child controls.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScope]
    public class widgets_assetoverview_aspx : global::System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
    {
        
        /// <summary>
        /// Shared by all instances. It is set once the dependency list has been built, so later
        /// constructions reuse __fileDependencies instead of rebuilding it.
        /// </summary>
        private static bool __initialized;
        
        private static object __stringResource;
        
        /// <summary>
        /// Filled during the first construction and read in FrameworkInitialize, which runs after
        /// the constructor, so it is already set when it is used.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public widgets_assetoverview_aspx()
        {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/AssetOverview.aspx";
            if ((global::ASP.widgets_assetoverview_aspx.__initialized == false))
            {
                dependencies = new string[1];
                dependencies[0] = "~/Widgets/AssetOverview.aspx";
                global::ASP.widgets_assetoverview_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_assetoverview_aspx.__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Typed view of the request's profile. The cast throws if Context.Profile holds some other
        /// profile type.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops handlers such as Page_Load from being wired up by name. The only
        /// page logic here runs through the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Typed access to the application object. The cast throws if the running application
        /// instance is not global_asax.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(global::ASP.widgets_assetoverview_aspx __ctrl)
        {
            // The output has no form or server controls, so view state and event validation have
            // nothing to track and are switched off.
            this.ContentType = "text/html";
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            // Output now comes from __Render__control1 instead of child rendering. Without this
            // the page has no children and writes no body.
            __ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        private void __Render__control1(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer)
        {
            System.Data.DataTable t;

            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 265, 298, false });


            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;

            // Runs before the data load and before any markup is written, so nothing is queried or
            // output for this widget until the check has returned.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
            // Loads rows through the cache helper with an empty parameter array. The row indexers
            // below read Assettypeicon10, AssetTypename, AssetType and Total; if any of these
            // columns is missing from the result, the indexer throws.
            t = GARTATRO.DB.GetDataFromCache(true, 30, "web50assetoverview", "web50assetoverview", new System.Data.IDbDataParameter[0]);

            __PageInspector_EndRenderTracing(new object[] { __w });
            
     
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 563, 133, true });
            __w.Write("\r\n<div class=\"dragbox-content\">\r\n    <table  class=\"widget2table\"  width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n        ");
            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 696, 60, false });

            					// Writes one table row per data row. With zero rows the table is
            					// written empty, and the config link check below still runs.
            					foreach(DataRow item in t.Rows) {
								
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 756, 75, true });
            __w.Write("\r\n            <tr>\r\n                <td width=\"15\" align=\"left\" ><img src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 831, 25, false });
__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 856, 7, true });
__w.Write("images/");
            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 863, 31, false });
// The icon file name is appended to PathPrefix() + "images/" and HTML-encoded so that it stays
// inside the src attribute's quotes.
__w.Write(System.Web.HttpUtility.HtmlEncode(item["Assettypeicon10"]));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 894, 88, true });
__w.Write("\" width=\"10\" height=\"10\" hspace=\"2\" /></td>\r\n                <td align=\"left\" ><a href=\"");
            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 982, 25, false });
__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 1007, 58, true });
// The literal "&amp;" becomes "&" once the browser decodes the attribute, which separates the
// query parameters. The parameter after det is named "@devicetype", with the at sign kept in its
// name.
__w.Write("Report/report.aspx?det=Web50getdevicebytype&amp;title=All+");
            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 1065, 58, false });
// Spaces are turned into '+' before encoding, so they decode back to spaces in the query string.
// For example, "Laptop Computer" gives title=All+Laptop+Computer+items.
__w.Write(System.Web.HttpUtility.HtmlEncode(item["AssetTypename"].ToString().Replace(' ', '+')));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 1123, 23, true });
__w.Write("+items&amp;@devicetype=");
            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 1146, 25, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(item["AssetType"]));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 1171, 2, true });
__w.Write("\">");
            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 1173, 29, false });
// The visible link text uses the original name with its spaces, HTML-encoded.
__w.Write(System.Web.HttpUtility.HtmlEncode(item["AssetTypename"]));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 1202, 57, true });
__w.Write("</a></td>\r\n                <td align=\"right\" width=\"50\" >");
            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 1259, 21, false });
// HtmlEncode on an object first converts the value to a string, so a DBNull count prints as empty
// text.
__w.Write(System.Web.HttpUtility.HtmlEncode(item["Total"]));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 1280, 34, true });
__w.Write("</td>\r\n            </tr>\r\n        ");
            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 1314, 6, false });
}
            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 1320, 20, true });
__w.Write("\r\n    </table>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] { __w });
            
  __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 1340, 74, false });
 // The config link is written only when IsInRole(EditConfiguration) returns true. Other users see
 // only the table.
 if(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration)) { 
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 1414, 34, true });
__w.Write("<div style=\"float:right\"><a href=\"");
            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 1448, 25, false });
__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 1473, 57, true });
__w.Write("Configuration/AssetMapping/\" class=\"sml\">config</a></div>");
            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 1530, 7, false });
} 
            __PageInspector_EndRenderTracing(new object[] { __w });

            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/AssetOverview.aspx", 1537, 8, true });
// Closes the dragbox-content div that was opened before the table.
__w.Write("\r\n</div>");
            __PageInspector_EndRenderTracing(new object[] { __w });

        }
        
        /// <summary>
        /// Looks the helper type up by assembly-qualified name with throwOnError false. If that
        /// assembly cannot be loaded, the lookup returns null instead of throwing, and both tracing
        /// MethodInfo fields stay null.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName)
        {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if (helperType != null)
            {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Does nothing when the helper method was not found. Otherwise it invokes the static
        /// method and passes the parameter array unchanged.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters)
        {
            if (__PageInspector_BeginRenderTracingMethod != null)
            {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Mirrors the begin call. Each begin in the render method is paired with one end that
        /// receives the same writer.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters)
        {
            if (__PageInspector_EndRenderTracingMethod != null)
            {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // Order matters here. The render delegate must be installed before the page renders,
            // and the dependencies read are the ones the constructor stored in the static field.
            this.SetStringResourcePointer(global::ASP.widgets_assetoverview_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_assetoverview_aspx.__fileDependencies);
            // Turns on request validation for form, query string and cookie values. The checks run
            // when those collections are read, not at this call.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode()
        {
            // Returns the same fixed value for every instance.
            return 1654595560;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context)
        {
            // Delegates straight to the base page pipeline, which calls FrameworkInitialize and
            // then renders.
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Static initializers run once for the type. The reflection lookup therefore happens a
        /// single time per application domain, not once per request.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
