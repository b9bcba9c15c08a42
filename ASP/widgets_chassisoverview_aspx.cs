/*
 * Serves a page fragment that checks the current user's permission, reads rows from the database
 * call named "web50chassis", and writes one floated div per row. Each div holds an icon, a link
 * into the report page filtered by that row's chassis, and the row's Total in bold. The
 * constructor builds the page's file-dependency list once, guarded by the static flag.
 * FrameworkInitialize then calls __BuildControlTree, which hands all rendering to
 * __Render__control1. The tracing helper methods are looked up by reflection when the type is
 * first initialised.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace ASP
{
    public class widgets_chassisoverview_aspx : global::System.Web.UI.Page, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler
    {

        /// <summary>
        /// Set after the first constructor run so the dependency array is built once and then
        /// shared by every instance through __fileDependencies.
        /// </summary>
        private static bool __initialized;

        private static object __stringResource;

        private static object __fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public widgets_chassisoverview_aspx()
        {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/ChassisOverview.aspx";
            if ((global::ASP.widgets_chassisoverview_aspx.__initialized == false))
            {
                dependencies = new string[1];
                dependencies[0] = "~/Widgets/ChassisOverview.aspx";
                global::ASP.widgets_chassisoverview_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_chassisoverview_aspx.__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }

        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// Returning false means handlers such as Page_Load are not bound by name, so the page's
        /// work happens only in the render method.
        /// </summary>
        protected override bool SupportAutoEvents
        {
            get
            {
                return false;
            }
        }

        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.widgets_chassisoverview_aspx @__ctrl)
        {
            // The output is UTF-8 HTML. View state and event validation are off, and the fragment
            // this page renders contains no form or postback controls.
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // With a render delegate set, the page's whole output is whatever __Render__control1
            // writes.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer)
        {

            #line 8 "ralvorix/Widgets/ChassisOverview.aspx"
 
    // Together, these three settings tell browsers and proxies not to reuse an earlier copy, so
    // the counts are read again on each load.
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;

    var user = GARTATRO.User.Current();
    // This runs before the query, so the permission check happens before any data is read.
    user.CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);

    // The result is used through its Rows, and each row is read by the columns image, chassis,
    // chassistype and Total.
    var data = GARTATRO.DB.ExecuteObject("web50chassis", true);

#line default
#line hidden


#line 21 "ralvorix/Widgets/ChassisOverview.aspx"
 __w.Write("\r\n<div class=\"dragbox-content\">\r\n    ");

#line default
#line hidden


#line 23 "ralvorix/Widgets/ChassisOverview.aspx"
 // With zero rows, only the empty dragbox-content div is written.
 if(data.Rows.Count != 0) { 

#line default
#line hidden


#line 24 "ralvorix/Widgets/ChassisOverview.aspx"
     foreach (DataRow row in data.Rows) { 

#line default
#line hidden
            // Each icon is drawn at 10 by 10 pixels, and its file name comes from the row's image
            // column, HTML-encoded inside src.
            __w.Write("\r\n            <div style=\"float: left;padding-left:2px;padding-right:4px;\">\r\n                <img src=\"");


            
            #line 27 "ralvorix/Widgets/ChassisOverview.aspx"
                              // Every image and link path starts with PathPrefix, followed by a
                              // relative part such as images/ or Report/report.aspx.
                              @__w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
            __w.Write("images/");


            
            #line 27 "ralvorix/Widgets/ChassisOverview.aspx"
                                                                  @__w.Write(HttpUtility.HtmlEncode(row["image"]));

            
            #line default
            #line hidden
            __w.Write("\" width=\"10\" height=\"10\" />\r\n                ");


            
            #line 28 "ralvorix/Widgets/ChassisOverview.aspx"
                     // The match ignores case, so a chassis of "Not Scanned" lowercases to "not
                     // scanned". That row gets the fixed link with @chassis=0 instead of its
                     // chassistype.
                     if (row["chassis"].ToString().ToLowerInvariant() == "not scanned")
                    { 

            
            #line default
            #line hidden
            __w.Write("<a href=\"");


            
            #line 29 "ralvorix/Widgets/ChassisOverview.aspx"
                                                                                                  @__w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
            __w.Write("Report/report.aspx?det=Web50GetChassis&amp;@chassis=0&amp;title=Computers with chassis not scanned\">Not scanned</a>");

            
            #line 29 "ralvorix/Widgets/ChassisOverview.aspx"
                                                                                                                                                                   }
                    else
                    {
                        
            #line default
            #line hidden
            __w.Write("<a href=\"");


            
            #line 32 "ralvorix/Widgets/ChassisOverview.aspx"
                                                                                   @__w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
            __w.Write("Report/report.aspx?det=Web50GetChassis&amp;@chassis=");


            
            #line 32 "ralvorix/Widgets/ChassisOverview.aspx"
                                                                                                                                              // In this branch the filter value comes from
                                                                                                                                              // chassistype, while the title and the link text
                                                                                                                                              // come from chassis. For example, chassistype 3 with
                                                                                                                                              // chassis Desktop gives @chassis=3 and the title
                                                                                                                                              // "Computers with chassis Desktop".
                                                                                                                                              @__w.Write(HttpUtility.HtmlEncode(row["chassistype"]));

            
            #line default
            #line hidden
            __w.Write("&amp;title=Computers with chassis ");


            
            #line 32 "ralvorix/Widgets/ChassisOverview.aspx"
                                                                                                                                                                                              // The title is URL-encoded because it sits in the
                                                                                                                                                                                              // query string, while the visible link text below is
                                                                                                                                                                                              // HTML-encoded.
                                                                                                                                                                                              @__w.Write(HttpUtility.UrlEncode(row["chassis"].ToString()));

            
            #line default
            #line hidden
            __w.Write("\">");


            
            #line 32 "ralvorix/Widgets/ChassisOverview.aspx"
                                                                                                                                                                                                                                               @__w.Write(HttpUtility.HtmlEncode(row["chassis"]));

            
            #line default
            #line hidden
            __w.Write("</a>\r\n                ");


            
            #line 33 "ralvorix/Widgets/ChassisOverview.aspx"
                    }

            
            #line default
            #line hidden
            // Both branches meet here, so every row ends with ": " followed by its Total in bold.
            __w.Write(": <b>");


            
            #line 34 "ralvorix/Widgets/ChassisOverview.aspx"
                     @__w.Write(HttpUtility.HtmlEncode(row["Total"]));

            
            #line default
            #line hidden
            __w.Write("</b>\r\n            </div>\r\n        ");


            
            #line 36 "ralvorix/Widgets/ChassisOverview.aspx"
     }
                   
}

            
            #line default
            #line hidden
            // This closes the dragbox-content div in both the empty and the non-empty case.
            __w.Write("\r\n</div>");


        }

        /// <summary>
        /// Because GetType is called with throwOnError set to false, a helper type that cannot be
        /// loaded yields null here rather than an exception.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName)
        {
            Type helperType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if (helperType != null)
	        {
                return helperType.GetMethod(helperName);
	        }
            return null;
        }

        private void __PageInspector_BeginRenderTracing(object[] parameters)
        {
            // A null method means the helper was not found, and the call then does nothing.
            if (__PageInspector_BeginRenderTracingMethod != null)
            {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Resolved once during static initialisation and shared by all instances, like the End
        /// counterpart below.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        private void __PageInspector_EndRenderTracing(object[] parameters)
        {
            if (__PageInspector_EndRenderTracingMethod != null)
            {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            // The order matters here: base setup runs first, then the control tree sets the render
            // delegate, and then the shared file dependency is attached.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.widgets_chassisoverview_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_chassisoverview_aspx.@__fileDependencies);
            // This turns on request validation, so form, query-string and cookie values are
            // checked when they are first read.
            this.Request.ValidateInput();
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode()
        {
            // Returns a fixed constant rather than computing a hash, so the value stays the same
            // for this page type.
            return -1225848638;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
