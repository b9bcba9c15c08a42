/*
 * Renders a page fragment that lists manufacturers as an HTML table, with one row per vendor
 * holding a link to a per-vendor report and a total. FrameworkInitialize builds the control tree,
 * which sends all output through a single render delegate. On each request that delegate turns off
 * client caching, checks WebsiteAccess permission, runs one named database query and writes each
 * returned row. The static fields are shared by every instance: file dependencies are computed by
 * the first constructed page and reused after that.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScope()]
    public class widgets_manufactureroverview_aspx : Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Computes the wrapped file dependency list only while the static flag is false, then sets
        /// the flag, so later instances reuse the stored value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public widgets_manufactureroverview_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/ManufacturerOverview.aspx";
            if ((global::ASP.widgets_manufactureroverview_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/Widgets/ManufacturerOverview.aspx";
                global::ASP.widgets_manufactureroverview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_manufactureroverview_aspx.@__initialized = true;
            }
            // The script timeout is a value in seconds, so requests for this page get 30000000
            // seconds before the runtime stops them.
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops handlers such as Page_Load from being wired automatically by name,
        /// so nothing but the render delegate produces output.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Sets the response metadata and turns off view state and event validation before the
        /// render delegate is attached.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.widgets_manufactureroverview_aspx @__ctrl) {
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.@InitializeCulture();
            // Once this delegate is set, rendering calls __Render__control1 in place of rendering
            // child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole response, and each call runs the permission check and the query again.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
             // Caching is disabled so the browser asks again on every load and the list reflects
             // the current data.
             Response.CacheControl="no-cache"; Response.AddHeader("Pragma","no-cache"); Response.Expires=-1; GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess); 
            // Expects the returned table to have Vendor and Total columns; when it has no rows,
            // the output is an empty table inside the div.
            System.Data.DataTable assets=GARTATRO.DB.ExecuteObject("web50manufactureroverview", true, new System.Data.IDbDataParameter[0]);
            @__w.Write("\r\n<div class=\"dragbox-content\">\r\n    <table class=\"widget2table\" width=\"100%\" border=\"0\" cellpadding=\"0\"" +
                    " cellspacing=\"0\">\r\n        ");
    foreach (System.Data.DataRow manufacturerRow in assets.Rows) {

            @__w.Write("\r\n            <tr>\r\n               <td width=\"20\" align=\"left\" ><img src=\"images/vendo" +
                    "r.png\" width=\"16\" height=\"16\" hspace=\"2\" /></td>\r\n              <td align=\"left" +
                    "\" ><a href=\"");
              @__w.Write(GARTATRO.General.PathPrefix()); 
            @__w.Write("Report/report.aspx?det=web50getbymanufacturer&amp;title=Assets from ");
                                                                                                     // The vendor is URL-encoded in both the title and
                                                                                                     // the parameter, so a vendor "A & B" becomes
                                                                                                     // "A+%26+B" and its ampersand cannot split the query
                                                                                                     // string.
                                                                                                     @__w.Write(HttpUtility.UrlEncode(manufacturerRow["Vendor"].ToString())); 
            @__w.Write("&amp;@manufacturer=");
                                                                                                                                                                             @__w.Write(HttpUtility.UrlEncode(manufacturerRow["Vendor"].ToString())); 
            @__w.Write("\">");
                                                                                                                                                                                                                                                                                          // DBNull.ToString() returns an empty string, so a
                                                                                                                                                                                                                                                                                          // null vendor also shows as "Unknown", while its
                                                                                                                                                                                                                                                                                          // link still carries an empty manufacturer value.
                                                                                                                                                                                                                                                                                          if (manufacturerRow["Vendor"].ToString() != "") { @__w.Write(System.Web.HttpUtility.HtmlEncode((manufacturerRow["Vendor"]))); } else { @__w.Write("Unknown"); } 
            @__w.Write("</a></td>\r\n                <td align=\"right\" width=\"50\" >");
                     // HtmlEncode is given the raw cell object, so a null Total renders as empty
                     // text.
                     @__w.Write(System.Web.HttpUtility.HtmlEncode((manufacturerRow["Total"]))); 
            @__w.Write("</td>\r\n            </tr>\r\n        ");
    }

            @__w.Write("\r\n    </table>\r\n</div>");
        }

        /// <summary>
        /// Passing false for throwOnError makes Type.GetType return null when the tracing assembly
        /// can't be loaded, and this helper then returns null as well.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Does nothing when the helper method was not found, so rendering does not depend on the
        /// tracing assembly.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.widgets_manufactureroverview_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.widgets_manufactureroverview_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.widgets_manufactureroverview_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.widgets_manufactureroverview_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// The string resource pointer is set before the tree is built, and the tree is built
        /// before the dependencies are added and input validation is enabled.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.widgets_manufactureroverview_aspx.@__stringResource, 0);
            @__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_manufactureroverview_aspx.@__fileDependencies);
            // Enables request validation, so form, query string and cookie values are checked when
            // they are read.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -991234705;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Shared by all instances and set by the first constructor call that finds it false.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        /// <summary>
        /// Resolved once when the type initializes, and stays null when the tracing helper type is
        /// absent.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = global::ASP.widgets_manufactureroverview_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = global::ASP.widgets_manufactureroverview_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
    }
}
