/*
 * Renders the helpdesk news widget as an HTML fragment. It writes a jQuery snippet that sets the
 * text of the "WTitle" + TabControlID element in the top window, then either a table of the
 * enabled news items or a "No news" paragraph, and for users in the EditConfiguration role a link
 * to the configuration main page. The constructor records the .aspx file dependency once per type.
 * FrameworkInitialize calls __BuildControlTree, which hands rendering to __Render__control1, and
 * that method writes the markup in one pass. Each chunk of output is bracketed by Page Inspector
 * tracing calls, which do nothing when the tracing helpers cannot be loaded.
 */
using GARTATRO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;

namespace ASP
{
    /// <summary>
    /// Request handler for ~/Widgets/HelpdeskNews.aspx, built on BaseControl. IReadOnlySessionState
    /// gives it session access without taking the session write lock.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScope()]
    public class widgets_helpdesknews_aspx : BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
    {
        /// <summary>
        /// Static, so the dependency setup in the constructor runs for the first instance only and
        /// later instances reuse __fileDependencies.
        /// </summary>
        private static bool __initialized;
        
        private static object __stringResource;
        
        /// <summary>
        /// Wrapped dependency list built once from the page's own virtual path in the constructor,
        /// then registered again on every FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            // Base initialization must run first, so that the string resource, render delegate and
            // dependencies below are applied to an initialized page.
            base.FrameworkInitialize();
            SetStringResourcePointer(__stringResource, 0);
            // Sets the response options and installs __Render__control1 as the render delegate;
            // without this call the page would write nothing.
            __BuildControlTree(this);
            AddWrappedFileDependencies(__fileDependencies);
            // Request.ValidateInput marks the form, query string and cookie collections for
            // request validation, so values are checked when code reads them.
            Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode()
        {
            // Fixed constant for this page type; it is returned unchanged on every call.
            return -2139407452;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public widgets_helpdesknews_aspx()
        {
            // Set before the dependency array below, which uses the same virtual path.
            this.AppRelativeVirtualPath = "~/Widgets/HelpdeskNews.aspx";
            if ((global::ASP.widgets_helpdesknews_aspx.__initialized == false))
            {
                string[] dependencies = new string[1];
                dependencies[0] = "~/Widgets/HelpdeskNews.aspx";
                // The wrapped form is what FrameworkInitialize later passes to
                // AddWrappedFileDependencies.
                global::ASP.widgets_helpdesknews_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_helpdesknews_aspx.__initialized = true;
            }
            // ScriptTimeout is in seconds and is set on every construction: 30,000,000 s / 86,400
            // ≈ 347 days.
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                // A direct cast, so a Context.Profile of any other type throws
                // InvalidCastException rather than returning null.
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected global_asax ApplicationInstance
        {
            get
            {
                // A direct cast as well: it throws if the application instance is not global_asax.
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(widgets_helpdesknews_aspx __ctrl)
        {
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            // View state and event validation are both off, so the output carries neither a
            // view-state field nor event-validation data.
            __ctrl.EnableEventValidation = false;
            // Culture is initialized before the render delegate is installed, so culture-dependent
            // calls made during rendering see it.
            this.InitializeCulture();
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            // Each Begin call passes the writer, the source path, a start offset and length within
            // that file, and whether the chunk is literal text (true) or code (false). The offsets
            // chain: 498 + 119 = 617, the start of the next chunk.
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/Widgets/HelpdeskNews.aspx",
                    498,
                    119,
                    false});
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            this.Response.Expires = -1;
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/Widgets/HelpdeskNews.aspx",
                    617,
                    92,
                    true});
            // Opens a document-ready handler. The next two writes finish the selector as '#WTitle'
            // + TabControlID and search window.top.document, so the element is looked up in the
            // top window's document.
            __w.Write("\r\n<script type=\"text/javascript\">\r\n\r\n    $(document).ready(function () {\r\n        $(\'#WTitle");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/Widgets/HelpdeskNews.aspx",
                    709,
                    19,
                    false});
            // TabControlID is written as is, inside the single-quoted jQuery selector string.
            __w.Write(this.TabControlID);
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/Widgets/HelpdeskNews.aspx",
                    728,
                    30,
                    true});
            __w.Write("\', window.top.document).text(\'");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/Widgets/HelpdeskNews.aspx",
                    758,
                    54,
                    false});
            // Javascript encoding is chosen because this value lands inside a single-quoted string
            // argument to .text().
            __w.Write(GARTATRO.Tr.Do("News", GARTATRO.Tr.TranslationEncoding.Javascript));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/Widgets/HelpdeskNews.aspx",
                    812,
                    66,
                    true});
            __w.Write("\');\r\n    });\r\n    \r\n</script>\r\n<div class=\"dragbox-content\">\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/Widgets/HelpdeskNews.aspx",
                    878,
                    215,
                    false});
            // Takes the dictionary returned by GetClonedCachedNews and keeps only entries whose
            // Enabled is true, with their keys unchanged. Rendering works from this filtered copy.
            Dictionary<global::System.Int32, global::GARTATRO.Models.News> news = GARTATRO.Controllers.NewsController.GetClonedCachedNews().AsEnumerable().Where(delegate(KeyValuePair<int, GARTATRO.Models.News> row)
                    {
                        return row.Value.Enabled;
                    }).ToDictionary(p => p.Key, p => p.Value);
            // The count after filtering chooses the branch: if three cached items are all
            // disabled, news is empty and the "No news" paragraph is written instead of the table.
            if ((news.Values.Count > 0))
            {
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/HelpdeskNews.aspx",
                        1093,
                        169,
                        true});
                __w.Write("\r\n        <div id=\"news\" style=\"overflow: auto; line-height: normal;\">\r" +
                        "\n            <div>\r\n                <table>\r\n                    <tbody>\r" +
                        "\n                        ");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/HelpdeskNews.aspx",
                        1262,
                        68,
                        false});
                // One table row per enabled item: an icon cell followed by a full-width text cell.
                foreach (GARTATRO.Models.News n in news.Values)
                {
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/HelpdeskNews.aspx",
                            1330,
                            135,
                            true});
                    __w.Write("\r\n                                <tr>\r\n                                " +
                            "    <td valign=\"top\">\r\n                                        ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/HelpdeskNews.aspx",
                            1465,
                            26,
                            false});
                    // Items of Type 5 get an empty icon cell. Any other Type picks the image by
                    // number: Type 2 gives PathPrefix() + "images/p2.png".
                    if ((n.Type != 5))
                    {
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/HelpdeskNews.aspx",
                                1491,
                                63,
                                true});
                        __w.Write("\r\n                                            <img alt=\"\" src=\"");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/HelpdeskNews.aspx",
                                1554,
                                25,
                                false});
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/HelpdeskNews.aspx",
                                1579,
                                8,
                                true});
                        __w.Write("images/p");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/HelpdeskNews.aspx",
                                1587,
                                15,
                                false});
                        __w.Write(System.Web.HttpUtility.HtmlEncode(n.Type));
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/HelpdeskNews.aspx",
                                1602,
                                49,
                                true});
                        __w.Write(".png\"/>\r\n                                        ");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Widgets/HelpdeskNews.aspx",
                                1651,
                                7,
                                false});
                    }
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/HelpdeskNews.aspx",
                            1658,
                            98,
                            true});
                    __w.Write("\r\n                                    </td>\r\n                  " +
                            "                  <td width=\"100%\">");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/HelpdeskNews.aspx",
                            1756,
                            80,
                            false});
                    // The text is chosen by the current user's Lang and written as markup, not
                    // encoded. HtmlSanitizer.SanitizeHtml filters that markup before it reaches
                    // the writer.
                    __w.Write(Vereyon.Web.HtmlSanitizer.SanitizeHtml(n.GetTextTranslation(GARTATRO.User.Current().Lang)));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/HelpdeskNews.aspx",
                            1836,
                            70,
                            true});
                    __w.Write("</td>\r\n                                </tr>\r\n                       " +
                            " ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Widgets/HelpdeskNews.aspx",
                            1906,
                            7,
                            false});
                }
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/HelpdeskNews.aspx",
                        1913,
                        100,
                        true});
                // Closes the tbody, table and both divs opened before the loop.
                __w.Write("\r\n                    </tbody>\r\n                </table>\r\n            </di" +
                        "v>\r\n        </div>  \r\n    ");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/HelpdeskNews.aspx",
                        2013,
                        40,
                        false});
            }
            else
            {
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/HelpdeskNews.aspx",
                        2053,
                        13,
                        true});
                __w.Write("\r\n        <p>");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/HelpdeskNews.aspx",
                        2066,
                        22,
                        false});
                // HTML encoding here, unlike the title script above, because this text is element
                // content.
                __w.Write(GARTATRO.Tr.Do("No news", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/HelpdeskNews.aspx",
                        2088,
                        11,
                        true});
                __w.Write(".</p>\r\n    ");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/HelpdeskNews.aspx",
                        2099,
                        86,
                        false});
            }
            // Checked separately from the news branch, so editors see the config link whether or
            // not there is any news.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration))
            {
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/HelpdeskNews.aspx",
                        2185,
                        71,
                        true});
                __w.Write("\r\n        <div style=\"float: right\">\r\n            <a class=\"sml\" href=\"");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/HelpdeskNews.aspx",
                        2256,
                        25,
                        false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/HelpdeskNews.aspx",
                        2281,
                        56,
                        true});
                // The link target is PathPrefix() + "configuration/MainPage".
                __w.Write("configuration/MainPage\">config</a>\r\n        </div>\r\n    ");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Widgets/HelpdeskNews.aspx",
                        2337,
                        5,
                        false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/Widgets/HelpdeskNews.aspx",
                    2342,
                    8,
                    true});
            // Closes the dragbox-content div that was opened before the news branch.
            __w.Write("\r\n</div>");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
        }
        
        /// <summary>
        /// Type.GetType with throwOnError false returns null when the tracing assembly cannot be
        /// loaded, and GetMethod returns null for an unknown name. In either case the caller gets
        /// null and tracing is skipped.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName)
        {
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers" +
                    ", Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=" +
                    "neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null))
            {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Static initializers run once per type; a null result turns every matching Begin call
        /// into a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Resolved the same way; when null, every End call does nothing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        private void __PageInspector_BeginRenderTracing(object[] parameters)
        {
            if ((global::ASP.widgets_helpdesknews_aspx.__PageInspector_BeginRenderTracingMethod != null))
            {
                // Invoked with a null target, as the helper methods are static; the parameter
                // array is passed through unchanged.
                global::ASP.widgets_helpdesknews_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters)
        {
            if ((global::ASP.widgets_helpdesknews_aspx.__PageInspector_EndRenderTracingMethod != null))
            {
                // Same pattern: the writer-only array is handed to the static EndRenderTracing
                // helper.
                global::ASP.widgets_helpdesknews_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
    }
}
