/*
 * Renders a small RSS search widget: a form with a search box prefilled from the query-string
 * value "s", a Search button and an empty results area, preceded by a jQuery script that posts the
 * form back to this same page and shows either "No feed" or the first cell of the returned
 * AddedRows. FrameworkInitialize builds the control tree on each request and attaches render
 * delegates to the page and to its single form. Rendering therefore runs through
 * __Render__control1, which writes the script and then renders the form via __Renderfrmrsssearch.
 * Script and form are written only when the request is not a postback. Each output chunk is
 * bracketed by optional tracing calls that find a helper type by reflection and do nothing when it
 * is absent, while static fields hold the file dependencies and the three helper methods shared by
 * all instances.
 */
namespace ASP {
    using System;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_rss_search_aspx : Widgets_RSS_search, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set after the first constructor run so the dependency list is built once per type and
        /// then reused by every later instance.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the .aspx file and its code-behind file, filled on first construction
        /// and read in FrameworkInitialize; it stays null until a constructor has run.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_rss_search_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/RSS_search.aspx";
            if ((ASP.widgets_rss_search_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/RSS_search.aspx";
                dependencies[1] = "~/Widgets/RSS_search.aspx.cs";
                ASP.widgets_rss_search_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.widgets_rss_search_aspx.@__initialized = true;
            }
            // Server.ScriptTimeout is measured in seconds; it is assigned on every construction,
            // not only the first.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// These static initializers resolve the three tracing methods once, when the type is
        /// initialized; each is null when the helper type or method can't be found, and the
        /// wrappers below then skip the call.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = ASP.widgets_rss_search_aspx.@__PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = ASP.widgets_rss_search_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = ASP.widgets_rss_search_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmrsssearch() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            this.frmrsssearch = @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            @__ctrl.ID = "frmrsssearch";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderfrmrsssearch));
            this.@__PageInspector_SetTraceData(new object[5] {
                        @__ctrl,
                        null,
                        5069,
                        39,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form body as literal markup; the hidden selectedrss field is filled by the
        /// client script before the form is serialized, so a posted search carries the text under
        /// both rsssearchtext and selectedrss.
        /// </summary>
        private void @__Renderfrmrsssearch(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.@__PageInspector_EndRenderTracing(new object[1] {
                        @__w});
            this.@__PageInspector_BeginRenderTracing(new object[5] {
                        @__w,
                        "/Widgets/RSS_search.aspx",
                        5108,
                        228,
                        true});
            @__w.Write("\n");
            @__w.Write("    <input type=\"hidden\" id=\"selectedrss\" name=\"selectedrss\"/>\n");
            @__w.Write("    <table cellspacing=\"0\" cellpadding=\"0\" style=\"margin-top: 5px;\">\n");
            @__w.Write("        <tr>\n");
            @__w.Write("            <td><input id=\"rsssearchtext\" name=\"rsssearchtext\" type=\"text\" value=\"");
            this.@__PageInspector_EndRenderTracing(new object[1] {
                        @__w});
            this.@__PageInspector_BeginRenderTracing(new object[5] {
                        @__w,
                        "/Widgets/RSS_search.aspx",
                        5336,
                        18,
                        false});
            // Request["s"] is HTML-encoded so quotes and angle brackets in the query can't end the
            // value attribute; a missing parameter makes HtmlEncode return null, which writes
            // nothing and leaves the value empty.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Request["s"]));
            this.@__PageInspector_EndRenderTracing(new object[1] {
                        @__w});
            this.@__PageInspector_BeginRenderTracing(new object[5] {
                        @__w,
                        "/Widgets/RSS_search.aspx",
                        5354,
                        282,
                        true});
            // The results div starts empty and is filled only by the script's post callback.
            @__w.Write("\"/></td>\n            <td><input type=\"button\" id=\"rsssearch\" value=\"Search\"/></td>\n        </tr>\n    </table>\n    <div id=\"rssresults\"></div>\n");
            this.@__PageInspector_EndRenderTracing(new object[1] {
                        @__w});
            this.@__PageInspector_BeginRenderTracing(new object[5] {
                        @__w,
                        "/Widgets/RSS_search.aspx",
                        5636,
                        7,
                        false});
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.widgets_rss_search_aspx @__ctrl) {
            // Page settings applied before the tree is built: UTF-8 response encoding, with view
            // state and event validation turned off.
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlfrmrsssearch();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Adding the form as a parsed child makes it Controls[0] of the page, which
            // __Render__control1 relies on when it renders parameterContainer.Controls[0].
            @__parser.AddParsedSubObject(@__ctrl1);
            // With a render delegate set, the page renders through __Render__control1 rather than
            // rendering its children in order.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.@__PageInspector_BeginRenderTracing(new object[5] {
                        @__w,
                        "/Widgets/RSS_search.aspx",
                        246,
                        22,
                        false});
            // When IsPostBack is true, this method writes none of the script, the form or the
            // blank lines; only a first request gets them.
            if ((this.IsPostBack == false)) {
                this.@__PageInspector_EndRenderTracing(new object[1] {
                        @__w});
                this.@__PageInspector_BeginRenderTracing(new object[5] {
                        @__w,
                        "/Widgets/RSS_search.aspx",
                        268,
                        830,
                        true});
                @__w.Write("<script type=\"text/javascript\">\n    var rsssearchpage = '");
                this.@__PageInspector_EndRenderTracing(new object[1] {
                        @__w});
                this.@__PageInspector_BeginRenderTracing(new object[5] {
                        @__w,
                        "/Widgets/RSS_search.aspx",
                        1098,
                        25,
                        false});
                // The PathPrefix output is placed before the relative page path to form the URL
                // the click handler posts to; if it returned "/app/", rsssearchpage would be
                // "/app/Widgets/RSS_search.aspx".
                @__w.Write(GARTATRO.General.PathPrefix());
                this.@__PageInspector_EndRenderTracing(new object[1] {
                        @__w});
                this.@__PageInspector_BeginRenderTracing(new object[5] {
                        @__w,
                        "/Widgets/RSS_search.aspx",
                        1123,
                        3429,
                        true});
                // The click handler copies the box text into selectedrss, posts the serialized
                // form and parses the reply as JSON: a truthy data.Error shows "No feed",
                // otherwise the first cell of the first AddedRows row is shown via .text, so it is
                // not parsed as HTML. The handler is bound on document, so it works even though
                // the button is written after this script.
                @__w.Write("Widgets/RSS_search.aspx';\n    $(document).on(\"click\", \"#rsssearch\", function () {\n        $(\"#selectedrss\").val($(\"#rsssearchtext\").val());\n        $.post(rsssearchpage, $(\"#frmrsssearch\").serialize(), function (ret) {\n            var data = $.parseJSON(ret);\n            $(\"#rssresults\").text(data.Error ? \"No feed\" : data.AddedRows[0][0]);\n        });\n    });\n    $(document).ready(function () {\n    ");
                this.@__PageInspector_EndRenderTracing(new object[1] {
                        @__w});
                this.@__PageInspector_BeginRenderTracing(new object[5] {
                        @__w,
                        "/Widgets/RSS_search.aspx",
                        4552,
                        29,
                        false});
                // A non-empty "s" makes the ready handler click Search automatically, so a request
                // with ?s=term runs the search on load; an empty or missing value leaves the box
                // for manual use.
                if (!string.IsNullOrEmpty(Request["s"])) {
                    this.@__PageInspector_EndRenderTracing(new object[1] {
                        @__w});
                    this.@__PageInspector_BeginRenderTracing(new object[5] {
                        @__w,
                        "/Widgets/RSS_search.aspx",
                        4581,
                        43,
                        true});
                    @__w.Write("\n");
                    @__w.Write("    $(\"#rsssearch\").trigger(\"click\");\n");
                    @__w.Write("    ");
                    this.@__PageInspector_EndRenderTracing(new object[1] {
                        @__w});
                    this.@__PageInspector_BeginRenderTracing(new object[5] {
                        @__w,
                        "/Widgets/RSS_search.aspx",
                        4624,
                        7,
                        false});
                }
                this.@__PageInspector_EndRenderTracing(new object[1] {
                        @__w});
                this.@__PageInspector_BeginRenderTracing(new object[5] {
                        @__w,
                        "/Widgets/RSS_search.aspx",
                        4631,
                        438,
                        true});
                @__w.Write("});\n</script>\n");
                this.@__PageInspector_EndRenderTracing(new object[1] {
                        @__w});
                // Renders the form through its own delegate, placing it between the script and the
                // trailing newlines.
                parameterContainer.Controls[0].RenderControl(@__w);
                this.@__PageInspector_BeginRenderTracing(new object[5] {
                        @__w,
                        "/Widgets/RSS_search.aspx",
                        5643,
                        2,
                        true});
                @__w.Write("\n\n");
                this.@__PageInspector_EndRenderTracing(new object[1] {
                        @__w});
                this.@__PageInspector_BeginRenderTracing(new object[5] {
                        @__w,
                        "/Widgets/RSS_search.aspx",
                        5645,
                        7,
                        false});
            }
            this.@__PageInspector_EndRenderTracing(new object[1] {
                        @__w});
        }

        /// <summary>
        /// Looks the helper type up by assembly-qualified name with throwOnError false, so when
        /// that assembly can't be loaded the result is null; GetMethod also returns null for an
        /// unknown name.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", throwOnError: false);
            if (helperType != null) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }

        /// <summary>
        /// Invokes the static helper with a null target only when it was resolved; otherwise the
        /// call does nothing, so the rendered output is the same with or without tracing.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if (__PageInspector_SetTraceDataMethod != null) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if (__PageInspector_BeginRenderTracingMethod != null) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if (__PageInspector_EndRenderTracingMethod != null) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Order matters here: base setup first, then the control tree, then the file
            // dependencies, and request validation last.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.widgets_rss_search_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            // Reads the static list filled by the constructor, which has already run by the time
            // the page is initialized.
            this.AddWrappedFileDependencies(ASP.widgets_rss_search_aspx.@__fileDependencies);
            // ValidateInput turns on request validation for the form, query string and cookies, so
            // later reads such as Request["s"] throw when they contain markup that validation
            // rejects.
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed value identifying this page type, returned unchanged for every instance.
            return 90998518;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Adds no behaviour of its own; the whole page lifecycle, including
            // FrameworkInitialize and rendering, runs in the base call.
            base.ProcessRequest(context);
        }
    }
}
