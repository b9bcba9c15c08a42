/*
 * Serves a dashboard widget as an HTML fragment listing, per domain, the assets of type -1 whose
 * custom state is 1, split into those with an operating system record (shown as Scanned) and the
 * rest, followed by a totals row. The constructor records the page's file dependency once per type
 * in static fields. FrameworkInitialize then sets the response options and installs a render
 * delegate. At render time __Render__control1 checks a permission, loads grouped counts through a
 * cached query, and writes the table row by row while keeping two running totals. A tracing helper
 * type is looked up by name when the type loads, and its methods are invoked only if it was found.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Web;

namespace ASP {
    
    
    /// <summary>
    /// widgets_domainoverview_aspx
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_domainoverview_aspx : global::System.Web.UI.Page, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        #line hidden

        /// <summary>
        /// Static flag shared by every instance, so the dependency list is built by the first
        /// constructed page and reused afterwards.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped dependency list that FrameworkInitialize attaches to each request's
        /// page.
        /// </summary>
        private static object @__fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public widgets_domainoverview_aspx() {
            this.AppRelativeVirtualPath = "~/Widgets/DomainOverview.aspx";
            // Only the first construction enters this branch; later instances see the flag already
            // set and skip the lookup.
            if ((global::ASP.widgets_domainoverview_aspx.@__initialized == false)) {
                global::ASP.widgets_domainoverview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                        "~/Widgets/DomainOverview.aspx"});
                global::ASP.widgets_domainoverview_aspx.@__initialized = true;
            }
            // Applied on every construction, not only the first, because it sets per-request
            // server state rather than shared static data.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Exposes the context profile under the typed default profile class; the cast is checked
        /// at run time on each access.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false means handler methods such as Page_Load are not wired up automatically
        /// by name, so output comes only from the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Casts the running application object to the typed global_asax class for strongly typed
        /// access.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(global::ASP.widgets_domainoverview_aspx @__ctrl) {
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            // View state and event validation are switched off, which fits a page that only writes
            // read-only output and handles no postbacks.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;

            #line default
            #line hidden
            
            #line 3 "/Widgets/DomainOverview.aspx"
            
            this.InitializeCulture();
            
            #line default
            #line hidden
            
            #line 3 "/Widgets/DomainOverview.aspx"
            // Replaces normal child-control rendering with __Render__control1, so all markup for
            // this page comes from that one method.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Writes the whole widget; if the query returns no rows it writes nothing at all, not even
        /// an empty table.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            
            #line 4 "/Widgets/DomainOverview.aspx"
            
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    // A negative expiry in minutes marks the response as already expired, which together with the
    // two headers above keeps browsers from reusing an old copy.
    Response.Expires = -1;
    // Runs before the query and before any markup is written, so a caller lacking the permission
    // never triggers the database work.
    GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

    // Running totals for the footer row, accumulated inside the row loop below.
    int tgood = 0;
    int tbad = 0;

    // Good counts joined operating system rows, which are null for assets without one, while All
    // counts every asset in the group; for example, 10 assets of which 7 have an OS record gives
    // Good 7 and All 10.
    DataTable dt = GARTATRO.DB.GetDataFromCache(false, 30, "widget50domainoverview", @"SELECT tblAssets.Domain, COUNT(tblOperatingsystem.OSID) AS Good, COUNT(tblAssets.AssetID) AS [All] FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID LEFT OUTER JOIN tblOperatingsystem ON tblAssets.AssetID = tblOperatingsystem.AssetID WHERE (tblAssets.Assettype = - 1) AND (tblAssetCustom.State = 1) GROUP BY tblAssets.Domain ORDER BY tblAssets.Domain");

            
            #line default
            #line hidden
            
            #line 25 "/Widgets/DomainOverview.aspx"
            
    if (dt.Rows.Count > 0)
    {

            
            #line default
            #line hidden
            @__w.Write("\r\n<div class=\"dragbox-content\">\r\n    <table class=\"widget2table\" width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n        <tr>\r\n            <td align=\"left\"><b>Domain</b></td>\r\n            <td align=\"right\"><b>Scanned</b></td>\r\n            <td align=\"right\"><b>Not scanned</b></td>\r\n        </tr>");
            
            #line 33 "/Widgets/DomainOverview.aspx"
            
                    

            
            #line default
            #line hidden
            
            #line 33 "/Widgets/DomainOverview.aspx"
            
        // Each row becomes one table row; rows arrive sorted by domain because of the ORDER BY
        // clause.
        foreach (DataRow row in dt.Rows)
        {

            
            #line default
            #line hidden
            @__w.Write("\r\n        <tr>\r\n            <td align=\"left\">\r\n                <a href=\"");
            
            #line 37 "/Widgets/DomainOverview.aspx"
                     // The link is built from the path prefix plus a report path; the &amp; in the
                     // markup is the HTML-encoded ampersand separating query parameters.
                     @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("Report/report.aspx?det=Web50getdomain&amp;title=Computers in ");
            
            #line 37 "/Widgets/DomainOverview.aspx"
                                                                                                                    // The domain is URL-encoded for use inside the query
                                                                                                                    // string, but the visible link text below is
                                                                                                                    // HTML-encoded instead, since each context needs its
                                                                                                                    // own escaping.
                                                                                                                    @__w.Write(HttpUtility.UrlEncode(GARTATRO.General.MakeTextok(row["Domain"])));
            
            #line default
            #line hidden
            @__w.Write("&amp;@domain=");
            
            #line 37 "/Widgets/DomainOverview.aspx"
                                                                                                                                                                                  @__w.Write(HttpUtility.UrlEncode(GARTATRO.General.MakeTextok(row["Domain"])));
            
            #line default
            #line hidden
            @__w.Write("\">\r\n                    ");
            
            #line 38 "/Widgets/DomainOverview.aspx"
               @__w.Write(HttpUtility.HtmlEncode(GARTATRO.General.MakeTextok(row["Domain"])));
            
            #line default
            #line hidden
            @__w.Write("</a>\r\n            </td>\r\n            <td align=\"right\">\r\n                ");
            
            #line 40 "/Widgets/DomainOverview.aspx"
           // The query aliases are Good and All, but the DataTable column lookup falls back to a
           // case-insensitive match, so "good" and "all" find them.
           @__w.Write((int)row["good"]);
            
            #line default
            #line hidden
            @__w.Write("\r\n                ");
            
            #line 41 "/Widgets/DomainOverview.aspx"
            tgood = tgood + (int)row["good"];
            
            #line default
            #line hidden
            @__w.Write("\r\n            </td>\r\n         \r\n            <td align=\"right\">\r\n                ");
            
            #line 44 "/Widgets/DomainOverview.aspx"
            // Not scanned is All minus Good; with All 10 and Good 7 this branch writes 3 in a red
            // span, and when the difference is 0 the plain literal 0 is written instead.
            if ((int)row["all"] - (int)row["good"] > 0)
              {

            
            #line default
            #line hidden
            @__w.Write("\r\n                <span class=\"rred\">\r\n                    ");
            
            #line 47 "/Widgets/DomainOverview.aspx"
               @__w.Write((int)row["all"] - (int)row["good"]);
            
            #line default
            #line hidden
            @__w.Write("</span>\r\n                ");
            
            #line 49 "/Widgets/DomainOverview.aspx"
            }
              else
              {

            
            #line default
            #line hidden
            
            #line 52 "/Widgets/DomainOverview.aspx"
           @__w.Write(0);
            
            #line default
            #line hidden
            @__w.Write("\r\n                ");
            
            #line 53 "/Widgets/DomainOverview.aspx"
              }
                // Adds this row's difference to the total whichever branch ran; continuing the
                // example, tbad grows by 10 - 7 = 3.
                tbad = tbad + (int)row["all"] - (int)row["good"];
            
            #line default
            #line hidden
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n        ");
            
            #line 57 "/Widgets/DomainOverview.aspx"
        }
        
            
            #line default
            #line hidden
            // Footer row with the sums gathered across all domains.
            @__w.Write("\r\n        <tr>\r\n            <td align=\"left\" class=\"toplijntje\">\r\n                <b>Total</b>\r\n            </td>\r\n            <td align=\"right\" class=\"toplijntje\">\r\n                <b>\r\n                    ");
            
            #line 71 "/Widgets/DomainOverview.aspx"
                     @__w.Write(HttpUtility.HtmlEncode(tgood));
            
            #line default
            #line hidden
            @__w.Write("</b>\r\n            </td>\r\n          \r\n            <td align=\"right\" class=\"toplijntje\">\r\n                <b>\r\n                    ");
            
            #line 75 "/Widgets/DomainOverview.aspx"
            
                      
            // A nonzero not-scanned total is highlighted in red, mirroring the per-row rule above.
            if (tbad != 0)
            {

            
            #line default
            #line hidden
            @__w.Write("\r\n                    <span class=\"rred\">\r\n                        ");
            
            #line 79 "/Widgets/DomainOverview.aspx"
                   @__w.Write(HttpUtility.HtmlEncode(tbad));
            
            #line default
            #line hidden
            @__w.Write("</span>\r\n                    ");
            
            #line 80 "/Widgets/DomainOverview.aspx"
            
            }
            else
            {

            
            #line default
            #line hidden
            
            #line 83 "/Widgets/DomainOverview.aspx"
               @__w.Write(HttpUtility.HtmlEncode(tbad));
            
            #line default
            #line hidden
            @__w.Write("\r\n                    ");
            
            #line 84 "/Widgets/DomainOverview.aspx"
            
            }

            
            #line default
            #line hidden
            @__w.Write("\r\n                </b>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n</div>\r\n");
            
            #line 86 "/Widgets/DomainOverview.aspx"
            
    }

            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Looks up a static method on the tracing helper type; GetType is called with throwOnError
        /// false, so a missing assembly yields null and this returns null.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type helpers = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpers != null)) {
                return helpers.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Both helpers are resolved once, during static initialization of the page type, and
        /// shared by all instances.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Calls the begin helper with a null target, as for a static method, and does nothing when
        /// the lookup found no helper.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.widgets_domainoverview_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.widgets_domainoverview_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Counterpart to the begin call, guarded the same way so tracing stays optional.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.widgets_domainoverview_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.widgets_domainoverview_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// The order matters: the control tree must be built, which installs the render delegate,
        /// before rendering; the shared dependency list is attached per request; input validation
        /// then runs on the current request.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.widgets_domainoverview_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_domainoverview_aspx.@__fileDependencies);
            // Checks the request's form, query string and cookies for potentially dangerous input
            // according to the runtime's request validation rules.
            this.Request.ValidateInput();
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1665821364;
        }

        /// <summary>
        /// Delegates directly to the base page pipeline, which runs initialization and then the
        /// render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
