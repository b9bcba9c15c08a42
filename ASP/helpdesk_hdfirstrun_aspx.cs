/*
 * Serves the helpdesk first-run page as an HTTP handler. The constructor records the page's file
 * dependencies once per type. FrameworkInitialize configures the page and builds two child
 * controls, a head holding a title and an X-UA-Compatible meta element, and a custom render method
 * writes all other markup around them. The rendered page loads stylesheets and scripts and opens a
 * dialog backed by HelpdeskActions2.aspx with action hdfirstrun; on success it sends the browser
 * either to PathPrefix plus helpdesk or to a return path held in the hidden field ret. That return
 * path comes from the request value ret, narrowed to a local path by __LocalReturnUrl and then
 * HTML-encoded.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// Implements IHttpHandler but not IRequiresSessionState, so requests to this page run without
    /// session state.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class helpdesk_hdfirstrun_aspx : global::helpdesk_HDFirstrun, System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true once the first instance has computed __fileDependencies. Later instances
        /// reuse the cached static list instead of rebuilding it.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Handed to SetStringResourcePointer with offset 0 during FrameworkInitialize.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependency list for the page markup and its code file. All instances share it,
        /// and FrameworkInitialize adds it to each one.
        /// </summary>
        private static object @__fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public helpdesk_hdfirstrun_aspx() {
            string[] dependencies;
            // Fixes the app-relative path this instance represents. It is set on every
            // construction, unlike the static dependency list below.
            this.AppRelativeVirtualPath = "~/helpdesk/HDFirstrun.aspx";
            // Only the first construction builds the list. It has two entries, the markup file and
            // its code file, which GetWrappedFileDependencies wraps and which are then kept
            // statically for all later requests.
            if ((global::ASP.helpdesk_hdfirstrun_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/helpdesk/HDFirstrun.aspx";
                dependencies[1] = "~/helpdesk/HDFirstrun.aspx.cs";
                global::ASP.helpdesk_hdfirstrun_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.helpdesk_hdfirstrun_aspx.@__initialized = true;
            }
            // Applied on every construction, so each request handled by this page gets this
            // ScriptTimeout value, which HttpServerUtility measures in seconds.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Returns the named public method of the tracing helper type, or null. Type.GetType is
        /// called with throwOnError false, so an assembly that cannot be loaded yields null rather
        /// than an exception, and GetMethod returns null when no public method has that name.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType(@"Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                    return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Passes the array as the argument list of the static helper method, with a null target.
        /// When no helper was found the call does nothing, so rendering never depends on tracing
        /// being present.
        /// </summary>
        private void __PageInspector_SetTraceData(params object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                    __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Same null-guarded forwarding, opening a traced render span. Each call is paired with
        /// __PageInspector_EndRenderTracing once the writer has written its chunk.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(params object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                    __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the span opened by the matching begin call and receives only the writer.
        /// </summary>
        private void __PageInspector_EndRenderTracing(params object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                    __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control4() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("Helpdesk Firstrun - Lansweeper");
            global::System.Object[] @__tempVar = new global::System.Object[5];
            @__tempVar[0] = @__ctrl;
            @__tempVar[2] = 449;
            @__tempVar[3] = 30;
            @__tempVar[4] = true;
            this.__PageInspector_SetTraceData(@__tempVar);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            global::System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.__BuildControl__control4();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Object[] @__tempVar = new global::System.Object[5];
            @__tempVar[0] = @__ctrl;
            @__tempVar[2] = 442;
            @__tempVar[3] = 45;
            @__tempVar[4] = false;
            this.__PageInspector_SetTraceData(@__tempVar);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead __BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.__BuildControl__control3();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Object[] @__tempVar = new global::System.Object[5];
            @__tempVar[0] = @__ctrl;
            @__tempVar[2] = 416;
            @__tempVar[3] = 79;
            @__tempVar[4] = false;
            this.__PageInspector_SetTraceData(@__tempVar);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl __BuildControlmaster_xuaCompatibleMeta() {
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlGenericControl("meta");
            this.master_xuaCompatibleMeta = @__ctrl;
            @__ctrl.ID = "master_xuaCompatibleMeta";
            global::System.Web.UI.IAttributeAccessor @__parser = ((global::System.Web.UI.IAttributeAccessor)(@__ctrl));
            @__parser.SetAttribute("name", "master_xuaCompatibleMeta");
            global::System.Web.UI.IAttributeAccessor @__parser1 = ((global::System.Web.UI.IAttributeAccessor)(@__ctrl));
            @__parser1.SetAttribute("http-equiv", "X-UA-Compatible");
            global::System.Web.UI.IAttributeAccessor @__parser2 = ((global::System.Web.UI.IAttributeAccessor)(@__ctrl));
            @__parser2.SetAttribute("content", "IE=edge,chrome=1");
            global::System.Object[] @__tempVar = new global::System.Object[5];
            @__tempVar[0] = @__ctrl;
            @__tempVar[2] = 496;
            @__tempVar[3] = 141;
            @__tempVar[4] = false;
            this.__PageInspector_SetTraceData(@__tempVar);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.helpdesk_hdfirstrun_aspx __ctrl) {
            // Response encoding, view state and event validation are set on the page before any
            // child exists.
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // Runs before the child controls are built and before the render delegate is attached.
            this.InitializeCulture();
            global::System.Web.UI.HtmlControls.HtmlHead @__rendertarget1;
            // The head is appended first and the meta second, and __Render__control1 reads them
            // back as Controls[0] and Controls[1]. Swapping these two appends swaps where each
            // element appears in the output.
            @__rendertarget1 = this.__BuildControl__control2();
            global::System.Web.UI.IParserAccessor @__parser1;
            @__parser1 = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            @__parser1.AddParsedSubObject(@__rendertarget1);
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__rendertarget2;
            @__rendertarget2 = this.__BuildControlmaster_xuaCompatibleMeta();
            global::System.Web.UI.IParserAccessor @__parser2;
            @__parser2 = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            @__parser2.AddParsedSubObject(@__rendertarget2);
            // Replaces the default child rendering. From here on the page output comes only from
            // __Render__control1, which writes literal markup and calls RenderControl on the two
            // children itself.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Begin and end trace calls bracket every write. The begin array holds the writer, the
            // page path, two fixed numbers and a flag that is true around markup chunks and false
            // around expression values such as ResolveUrl results.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        247,
                        169,
                        true});
            // Writes the doctype and the opening html tag. The head element is left out here
            // because Controls[0] renders it next.
            __w.Write(@"

<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">

<html xmlns=""http://www.w3.org/1999/xhtml"">
");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            // Renders the head built in __BuildControl__control2. The meta element then follows as
            // Controls[1], after the head's closing tag.
            parameterContainer.Controls[0].RenderControl(__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        495,
                        1,
                        true});
            __w.Write(@"
");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            parameterContainer.Controls[1].RenderControl(__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        637,
                        103,
                        true});
            // Starts the content-type meta and the favicon link and leaves the href attribute open
            // for the resolved URL written next. Each later pair of writes closes one attribute
            // value and opens the next.
            __w.Write(@"
<meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
<link rel=""shortcut icon"" href=""");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        740,
                        32,
                        false});
            // ResolveUrl turns the app-relative ~/favicon.ico into a path under the application
            // root. For example, it becomes /app/favicon.ico when the application lives at /app.
            __w.Write(this.ResolveUrl("~/favicon.ico"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        772,
                        70,
                        true});
            __w.Write(@""" type=""image/x-icon"" />
<link rel=""stylesheet"" type=""text/css"" href=""");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        842,
                        60,
                        false});
            // The stylesheet URL carries GARTATRO.General.GetWebversion(false) as its whole query
            // string. With a value v, ~/css/style.aspx? plus v resolves to the application path of
            // style.aspx followed by ? and v. The other ResolveUrl-built asset URLs below follow
            // the same pattern.
            __w.Write(this.ResolveUrl("~/css/style.aspx?" + GARTATRO.General.GetWebversion(false)));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        902,
                        50,
                        true});
            __w.Write(@""" />
<link rel=""stylesheet"" type=""text/css"" href=""");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        952,
                        88,
                        false});
            __w.Write(this.ResolveUrl("~/css/lansweeper/jquery-ui-1.10.1.custom.css?" + GARTATRO.General.GetWebversion(false)));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        1040,
                        18,
                        true});
            __w.Write(@""" />
<script src=""");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        1058,
                        68,
                        false});
            __w.Write(this.ResolveUrl("~/js/jquery-1.9.1.min.js?" + GARTATRO.General.GetWebversion(false)));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        1126,
                        70,
                        true});
            __w.Write(@""" type=""text/javascript"" language=""javascript""></script>
<script src=""");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        1196,
                        26,
                        false});
            // The script URL is PathPrefix() directly followed by the relative path written next.
            // No separator is added between the two.
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        1222,
                        25,
                        true});
            __w.Write("js/jquery.browser.min.js?");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        1247,
                        29,
                        false});
            // The version value here is HTML-encoded before it goes into the src attribute.
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        1276,
                        48,
                        true});
            __w.Write(@""" type=""text/javascript""></script>
<script src=""");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        1324,
                        67,
                        false});
            __w.Write(this.ResolveUrl("~/js/lansweeper.js.aspx?" + GARTATRO.General.GetWebversion(false)));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        1391,
                        70,
                        true});
            __w.Write(@""" type=""text/javascript"" language=""javascript""></script>
<script src=""");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        1461,
                        79,
                        false});
            __w.Write(this.ResolveUrl("~/js/jquery-ui-1.10.1.custom.min.js?" + GARTATRO.General.GetWebversion(false)));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        1540,
                        70,
                        true});
            __w.Write(@""" type=""text/javascript"" language=""javascript""></script>
<script src=""");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        1610,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        1635,
                        125,
                        true});
            // Closes the form-plugin script tag and writes a script tag whose src is built inline
            // from PathPrefix() with servers=0. It then opens the inline ready handler up to the
            // first argument of StandardDialog, whose URL begins with the prefix written next.
            __w.Write(@"js/jquery.form.min.js"" type=""text/javascript""></script>
<script src=""" + GARTATRO.General.PathPrefix() + @"js/main.master.js.aspx?servers=0"" type=""text/javascript""></script>
<script>
    $(document).ready(function () {
        StandardDialog('");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        1760,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        1785,
                        320,
                        true});
            // The dialog callback navigates only when data is truthy. An empty hidden ret sends
            // the browser to PathPrefix() followed by helpdesk, and any other value of ret becomes
            // the new location.
            __w.Write(@"helpdesk/HelpdeskActions2.aspx?action=hdfirstrun', 'Helpdesk first run', function (data) {
            if (data) {
                if ($('#ret').val() == '') window.location = '");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        2105,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        2130,
                        157,
                        true});
            // Closes the ready handler and the script, then opens the body. The hidden ret input
            // written below is the field the callback above reads.
            __w.Write(@"helpdesk';
                else window.location = $('#ret').val();
            }
        }, 'Confirm').parent().find('#dialogOK').off('click'); // its button runs the first run's own script (the account tested, then its Confirm posts)
    });
</script>
<body>
    <div>
        <img src=""");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        2287,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        2312,
                        145,
                        true});
            __w.Write(@"images/lansweeper.png"" alt="""" style=""float: left; margin-left: 12px; margin-top: 6px;""/>
        <input type=""hidden"" id=""ret"" name=""ret"" value=""");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        2457,
                        21,
                        false});
            // Request["ret"] searches the query string, form, cookies and server variables in
            // turn. __LocalReturnUrl reduces the value to a local path or the empty string, and
            // HtmlEncode makes sure a quote in it cannot end the value attribute. For example,
            // /helpdesk/x?a=1&b=2 is written as /helpdesk/x?a=1&amp;b=2, and the browser hands the
            // original string back to .val().
            __w.Write(System.Web.HttpUtility.HtmlEncode(__LocalReturnUrl(Request["ret"])));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HDFirstrun.aspx",
                        2478,
                        246,
                        true});
            // Ends the page with a hidden, initially empty info balloon container and the closing
            // body and html tags. Nothing is rendered after this write.
            __w.Write(@"""/>
    </div>
    <div id=""infoBalloon"" style=""display: none;"">
        <div style=""width: 16px; height: 16px; position: fixed""></div>
        <p style=""padding: 0px 10px; *padding: 10px; font-family: Helvetica;""></p>
    </div>
</body>
</html>
");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The order is base initialisation, then the string resource pointer, then the control
            // tree (which also sets the render delegate), then the static dependency list filled
            // by the constructor.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(@__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
            // ValidateInput enables validation of the form, query string and cookie collections.
            // The check runs when they are read, such as Request["ret"] during rendering, and
            // input it rejects raises an exception instead of being returned.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1369560794;
        }
        
        /// <summary>
        /// Returns url unchanged only when it is a single-slash local path; every other case gives
        /// the empty string, which the page script treats as a request for the helpdesk start.
        /// Traces: null gives empty; helpdesk/x gives empty (no leading slash); //host/x or /\host
        /// gives empty (second character is a slash or backslash); /a followed by a tab gives empty
        /// (control character); /helpdesk/tickets is returned as is.
        /// </summary>
        private static string __LocalReturnUrl(string url) {
            if (url == null || !url.StartsWith("/")) return "";
            if (url.Length > 1 && (url[1] == '/' || url[1] == '\\')) return "";
            foreach (char c in url) {
                if (char.IsControl(c)) return "";
            }
            return url;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Resolved once per type when the static fields initialise. A null here makes the matching
        /// wrapper above a no-op for as long as the type is loaded.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = global::ASP.helpdesk_hdfirstrun_aspx.@__PageInspector_LoadHelper("SetTraceData");

        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = global::ASP.helpdesk_hdfirstrun_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");

        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = global::ASP.helpdesk_hdfirstrun_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
    }
}
