/*
 * Builds and renders a deployment-section master page that sits inside "~/main.master".
 * FrameworkInitialize runs __BuildControlTree, which hands the outer master two content templates,
 * "HeadContent" and "MainContent". When the outer master instantiates them,
 * __BuildControlContent1/2 create this page's own placeholders of the same names, fill them from
 * the child page's templates, and attach render delegates. Those delegates write fixed markup
 * around the placeholder: script tags in the head, and a deployment menu with per-server log links
 * around the main content. Every piece of output is wrapped in paired Begin/End tracing calls,
 * which do nothing when the tracing helper type cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    /// <summary>
    /// Master page for the deployment section; it derives from deployment_Deployment, which
    /// supplies ScanServers, HeadContent and MainContent used below. Control-tree building, header
    /// rendering and menu rendering are all driven from FrameworkInitialize and the render
    /// delegates set on the content containers.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class deployment_deployment_master : global::deployment_Deployment {

        /// <summary>
        /// Template the child page supplies for HeadContent; set from ContentTemplates while the
        /// head placeholder is built, and instantiated into it when not null.
        /// </summary>
        private global::System.Web.UI.ITemplate @__Template_HeadContent;

        /// <summary>
        /// Template the child page supplies for MainContent; filled and consumed the same way as
        /// the head template, but with no default content when absent.
        /// </summary>
        private global::System.Web.UI.ITemplate @__Template_MainContent;

        /// <summary>
        /// Type-wide flag that the constructor sets to true on the first instance; only the
        /// constructor reads or writes it in this class.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Static object passed to SetStringResourcePointer in FrameworkInitialize; nothing in this
        /// class assigns it.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Sets the virtual path and registers the placeholder names before the framework builds
        /// the control tree, so child pages can target them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public deployment_deployment_master() {
            // App-relative path ResolveUrl works from; the same path, without "~", is what each
            // BeginRenderTracing call passes as its second argument.
            this.AppRelativeVirtualPath = "~/deployment/Deployment.master";
            if ((deployment_deployment_master.@__initialized == false)) {
                deployment_deployment_master.@__initialized = true;
            }
            // Registered in lower case here, while the controls built later use the IDs
            // "HeadContent" and "MainContent".
            this.ContentPlaceHolders.Add("headcontent");
            this.ContentPlaceHolders.Add("maincontent");
        }

        /// <summary>
        /// Exposes the head template for the framework; the setter writes the backing field, but
        /// __BuildControlHeadContent overwrites that field from ContentTemplates whenever
        /// ContentTemplates is not null, so a set value only survives when it is null.
        /// </summary>
        [global::System.Web.UI.TemplateContainer(typeof(global::System.Web.UI.MasterPage))]
        [global::System.Web.UI.TemplateInstanceAttribute(global::System.Web.UI.TemplateInstance.Single)]
        public virtual global::System.Web.UI.ITemplate Template_HeadContent {
            get {
                return this.@__Template_HeadContent;
            }
            set {
                this.@__Template_HeadContent = value;
            }
        }

        /// <summary>
        /// Same contract as Template_HeadContent: a value set here is replaced in
        /// __BuildControlMainContent whenever ContentTemplates is not null.
        /// </summary>
        [global::System.Web.UI.TemplateContainer(typeof(global::System.Web.UI.MasterPage))]
        [global::System.Web.UI.TemplateInstanceAttribute(global::System.Web.UI.TemplateInstance.Single)]
        public virtual global::System.Web.UI.ITemplate Template_MainContent {
            get {
                return this.@__Template_MainContent;
            }
            set {
                this.@__Template_MainContent = value;
            }
        }

        /// <summary>
        /// Builds the default head content, a whitespace-only literal, used only when no child
        /// template is given for HeadContent.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control2() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n    ");
            // Trace arrays always have five slots: the control or writer, the master path (left
            // null for SetTraceData), two integers and a flag, all passed to the helper unchanged.
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 11956;
            parameters[3] = 6;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        /// <summary>
        /// Finds a static method on the tracing helper type by name; every tracing field below is
        /// filled through this at type initialisation, so a missing helper turns all tracing into
        /// no-ops.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            // throwOnError is false, so a type or assembly that cannot be found yields null
            // instead of an exception; ignoreCase is false, so the type name must match exactly.
            global::System.Type helperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                // GetMethod also returns null when no public method with that name exists, which
                // the callers treat the same as a missing type.
                return helperType.GetMethod(helperName);
            }
            // Null here makes the matching wrapper skip every call for the life of the process,
            // since the result is cached in a static field.
            return null;
        }

        /// <summary>
        /// Looked up once when the type is first used, not per request or per control.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = deployment_deployment_master.@__PageInspector_LoadHelper("SetTraceData");

        /// <summary>
        /// Passes trace data for a built control to the helper; does nothing when the method was
        /// not found.
        /// </summary>
        private void @__PageInspector_SetTraceData(object[] parameters) {
            if ((deployment_deployment_master.@__PageInspector_SetTraceDataMethod != null)) {
                // The null target works because the helper methods are static; any exception they
                // throw reaches this caller wrapped in TargetInvocationException.
                deployment_deployment_master.@__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Cached once per type; null disables all begin-render calls.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = deployment_deployment_master.@__PageInspector_LoadHelper("BeginRenderTracing");

        /// <summary>
        /// Opens a traced render span; each call must be followed by an EndRenderTracing call on
        /// the same writer, and the render methods below keep that pairing on every branch.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((deployment_deployment_master.@__PageInspector_BeginRenderTracingMethod != null)) {
                deployment_deployment_master.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Cached once per type; null disables all end-render calls.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = deployment_deployment_master.@__PageInspector_LoadHelper("EndRenderTracing");

        /// <summary>
        /// Closes the span opened by the most recent BeginRenderTracing; it takes only the writer,
        /// so the five-slot arrays are not reused here.
        /// </summary>
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((deployment_deployment_master.@__PageInspector_EndRenderTracingMethod != null)) {
                deployment_deployment_master.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Creates this page's HeadContent placeholder and fills it either with the child page's
        /// template or with the default whitespace literal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ContentPlaceHolder @__BuildControlHeadContent() {
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ContentPlaceHolder();
            // Publishes the new control through the inherited HeadContent member before any
            // content is added, so code using that member sees the same instance that is rendered.
            this.HeadContent = @__ctrl;
            // TemplateControl is set to this master so the placeholder resolves paths and naming
            // against it.
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "HeadContent";
            // ContentTemplates holds the templates a child page supplied; when there is no child
            // content it is null and the backing field keeps whatever it held before.
            if ((this.ContentTemplates != null)) {
                this.@__Template_HeadContent = ((global::System.Web.UI.ITemplate)(this.ContentTemplates["HeadContent"]));
            }
            // With a child template the content is instantiated into the placeholder; otherwise a
            // literal from __BuildControl__control2 is added, so the placeholder is never left
            // without children.
            if ((this.@__Template_HeadContent != null)) {
                this.InstantiateInContentPlaceHolder(@__ctrl, this.@__Template_HeadContent);
            }
            else {
                global::System.Web.UI.LiteralControl @__ctrl1;
                @__ctrl1 = this.@__BuildControl__control2();
                ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            }
            // Reports the finished placeholder to the tracing helper; this happens after it is
            // filled, so the reported control already holds its children.
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 11900;
            parameters[3] = 87;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        /// <summary>
        /// Template body for the outer master's HeadContent: adds this page's head placeholder as
        /// the container's first child, then swaps normal child rendering for __RenderContent1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl1;
            @__ctrl1 = this.@__BuildControlHeadContent();
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            // Once a render delegate is set, the container's children are no longer rendered
            // automatically, so __RenderContent1 must render the placeholder itself through
            // Controls[0].
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent1));
        }

        /// <summary>
        /// Writes the head section: no-cache headers, five script tags and then the child page's
        /// head content, each write wrapped in a Begin/End tracing pair.
        /// </summary>
        private void @__RenderContent1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            object[] parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/deployment/Deployment.master";
            parameters[2] = 321;
            parameters[3] = 6;
            parameters[4] = true;
            // Each Begin here is matched by the End right after the write; adding output without
            // keeping that pairing leaves a span unclosed.
            this.@__PageInspector_BeginRenderTracing(parameters);
            @__w.Write("\r\n    ");
            object[] parameters1 = new object[1];
            parameters1[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters1);
            object[] parameters2 = new object[5];
            parameters2[0] = @__w;
            parameters2[1] = "/deployment/Deployment.master";
            parameters2[2] = 327;
            parameters2[3] = 119;
            parameters2[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters2);
            // The three cache directives are set while rendering, so they depend on the response
            // headers not yet having been sent when this runs.
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            // An Expires value of -1 minutes places the expiry in the past.
            this.Response.Expires = -1;
            object[] parameters3 = new object[1];
            parameters3[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters3);
            object[] parameters4 = new object[5];
            parameters4[0] = @__w;
            parameters4[1] = "/deployment/Deployment.master";
            parameters4[2] = 446;
            parameters4[3] = 4146;
            parameters4[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters4);
            // Each script URL is written in pieces: open tag, HTML-encoded application root, file
            // name with a trailing "?", then the value from GetWebversion(false) as the query
            // string.
            @__w.Write("\r\n    <script src=\"");
            object[] parameters5 = new object[1];
            parameters5[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters5);
            object[] parameters6 = new object[5];
            parameters6[0] = @__w;
            parameters6[1] = "/deployment/Deployment.master";
            parameters6[2] = 4592;
            parameters6[3] = 21;
            parameters6[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters6);
            // ResolveUrl("~/") gives the application root with a trailing slash, for example
            // "/app/", so the literal that follows ("js/globalize.js?") completes
            // "/app/js/globalize.js?".
            @__w.Write(HttpUtility.HtmlEncode(this.ResolveUrl("~/")));
            object[] parameters7 = new object[1];
            parameters7[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters7);
            object[] parameters8 = new object[5];
            parameters8[0] = @__w;
            parameters8[1] = "/deployment/Deployment.master";
            parameters8[2] = 4613;
            parameters8[3] = 16;
            parameters8[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters8);
            @__w.Write("js/globalize.js?");
            object[] parameters9 = new object[1];
            parameters9[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters9);
            object[] parameters10 = new object[5];
            parameters10[0] = @__w;
            parameters10[1] = "/deployment/Deployment.master";
            parameters10[2] = 4629;
            parameters10[3] = 29;
            parameters10[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters10);
            // The returned value becomes the query string, so the script URL differs whenever that
            // value differs; it is HTML-encoded because it sits inside an attribute.
            @__w.Write(HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            object[] parameters11 = new object[1];
            parameters11[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters11);
            object[] parameters12 = new object[5];
            parameters12[0] = @__w;
            parameters12[1] = "/deployment/Deployment.master";
            parameters12[2] = 4658;
            parameters12[3] = 53;
            parameters12[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters12);
            // Closes the globalize.js tag and opens the next one; the scripts appear in a fixed
            // order: globalize, jeditable, ConfigTable, dataTables extensions, JSON2.
            @__w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            object[] parameters13 = new object[1];
            parameters13[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters13);
            object[] parameters14 = new object[5];
            parameters14[0] = @__w;
            parameters14[1] = "/deployment/Deployment.master";
            parameters14[2] = 4711;
            parameters14[3] = 21;
            parameters14[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters14);
            @__w.Write(HttpUtility.HtmlEncode(this.ResolveUrl("~/")));
            object[] parameters15 = new object[1];
            parameters15[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters15);
            object[] parameters16 = new object[5];
            parameters16[0] = @__w;
            parameters16[1] = "/deployment/Deployment.master";
            parameters16[2] = 4732;
            parameters16[3] = 23;
            parameters16[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters16);
            // Same root-plus-file-plus-query pattern, this time for the jeditable script.
            @__w.Write("js/jquery.jeditable.js?");
            object[] parameters17 = new object[1];
            parameters17[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters17);
            object[] parameters18 = new object[5];
            parameters18[0] = @__w;
            parameters18[1] = "/deployment/Deployment.master";
            parameters18[2] = 4755;
            parameters18[3] = 29;
            parameters18[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters18);
            @__w.Write(HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            object[] parameters19 = new object[1];
            parameters19[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters19);
            object[] parameters20 = new object[5];
            parameters20[0] = @__w;
            parameters20[1] = "/deployment/Deployment.master";
            parameters20[2] = 4784;
            parameters20[3] = 53;
            parameters20[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters20);
            @__w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            object[] parameters21 = new object[1];
            parameters21[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters21);
            object[] parameters22 = new object[5];
            parameters22[0] = @__w;
            parameters22[1] = "/deployment/Deployment.master";
            parameters22[2] = 4837;
            parameters22[3] = 21;
            parameters22[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters22);
            @__w.Write(HttpUtility.HtmlEncode(this.ResolveUrl("~/")));
            object[] parameters23 = new object[1];
            parameters23[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters23);
            object[] parameters24 = new object[5];
            parameters24[0] = @__w;
            parameters24[1] = "/deployment/Deployment.master";
            parameters24[2] = 4858;
            parameters24[3] = 23;
            parameters24[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters24);
            // ConfigTable.js.aspx is requested as a page yet loaded as a script, with the same
            // query suffix as the static files.
            @__w.Write("js/ConfigTable.js.aspx?");
            object[] parameters25 = new object[1];
            parameters25[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters25);
            object[] parameters26 = new object[5];
            parameters26[0] = @__w;
            parameters26[1] = "/deployment/Deployment.master";
            parameters26[2] = 4881;
            parameters26[3] = 29;
            parameters26[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters26);
            @__w.Write(HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            object[] parameters27 = new object[1];
            parameters27[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters27);
            object[] parameters28 = new object[5];
            parameters28[0] = @__w;
            parameters28[1] = "/deployment/Deployment.master";
            parameters28[2] = 4910;
            parameters28[3] = 53;
            parameters28[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters28);
            @__w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            object[] parameters29 = new object[1];
            parameters29[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters29);
            object[] parameters30 = new object[5];
            parameters30[0] = @__w;
            parameters30[1] = "/deployment/Deployment.master";
            parameters30[2] = 4963;
            parameters30[3] = 21;
            parameters30[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters30);
            @__w.Write(HttpUtility.HtmlEncode(this.ResolveUrl("~/")));
            object[] parameters31 = new object[1];
            parameters31[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters31);
            object[] parameters32 = new object[5];
            parameters32[0] = @__w;
            parameters32[1] = "/deployment/Deployment.master";
            parameters32[2] = 4984;
            parameters32[3] = 38;
            parameters32[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters32);
            // Fourth script tag, built the same way.
            @__w.Write("js/jquery.dataTables.Tomextensions.js?");
            object[] parameters33 = new object[1];
            parameters33[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters33);
            object[] parameters34 = new object[5];
            parameters34[0] = @__w;
            parameters34[1] = "/deployment/Deployment.master";
            parameters34[2] = 5022;
            parameters34[3] = 29;
            parameters34[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters34);
            @__w.Write(HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            object[] parameters35 = new object[1];
            parameters35[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters35);
            object[] parameters36 = new object[5];
            parameters36[0] = @__w;
            parameters36[1] = "/deployment/Deployment.master";
            parameters36[2] = 5051;
            parameters36[3] = 53;
            parameters36[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters36);
            @__w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            object[] parameters37 = new object[1];
            parameters37[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters37);
            object[] parameters38 = new object[5];
            parameters38[0] = @__w;
            parameters38[1] = "/deployment/Deployment.master";
            parameters38[2] = 5104;
            parameters38[3] = 21;
            parameters38[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters38);
            @__w.Write(HttpUtility.HtmlEncode(this.ResolveUrl("~/")));
            object[] parameters39 = new object[1];
            parameters39[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters39);
            object[] parameters40 = new object[5];
            parameters40[0] = @__w;
            parameters40[1] = "/deployment/Deployment.master";
            parameters40[2] = 5125;
            parameters40[3] = 12;
            parameters40[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters40);
            // Last script in the head list, followed by the closing tag literal.
            @__w.Write("js/JSON2.js?");
            object[] parameters41 = new object[1];
            parameters41[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters41);
            object[] parameters42 = new object[5];
            parameters42[0] = @__w;
            parameters42[1] = "/deployment/Deployment.master";
            parameters42[2] = 5137;
            parameters42[3] = 29;
            parameters42[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters42);
            @__w.Write(HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            object[] parameters43 = new object[1];
            parameters43[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters43);
            object[] parameters44 = new object[5];
            parameters44[0] = @__w;
            parameters44[1] = "/deployment/Deployment.master";
            parameters44[2] = 5166;
            parameters44[3] = 6734;
            parameters44[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters44);
            // Closes the final script tag; everything written before this point appears ahead of
            // the child page's head content.
            @__w.Write("\" type=\"text/javascript\"></script>\r\n    ");
            object[] parameters45 = new object[1];
            parameters45[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters45);
            // Controls[0] is the placeholder __BuildControlContent1 added, which is the
            // container's only child; child head markup therefore follows all five scripts.
            parameterContainer.Controls[0].RenderControl(@__w);
            object[] parameters46 = new object[5];
            parameters46[0] = @__w;
            parameters46[1] = "/deployment/Deployment.master";
            parameters46[2] = 11987;
            parameters46[3] = 18;
            parameters46[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters46);
            // Trailing whitespace after the placeholder, again inside its own tracing pair.
            @__w.Write("\r\n    \r\n\r\n    \r\n\r\n");
            object[] parameters47 = new object[1];
            parameters47[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters47);
        }

        /// <summary>
        /// Creates this page's MainContent placeholder and instantiates the child page's main
        /// template into it when there is one.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ContentPlaceHolder @__BuildControlMainContent() {
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ContentPlaceHolder();
            // Assigns the inherited MainContent member before instantiation, mirroring the head
            // placeholder.
            this.MainContent = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "MainContent";
            // Same ContentTemplates lookup as for the head section, keyed by "MainContent".
            if ((this.ContentTemplates != null)) {
                this.@__Template_MainContent = ((global::System.Web.UI.ITemplate)(this.ContentTemplates["MainContent"]));
            }
            // Unlike the head placeholder, there is no default content here: without a child
            // template the placeholder stays empty.
            if ((this.@__Template_MainContent != null)) {
                this.InstantiateInContentPlaceHolder(@__ctrl, this.@__Template_MainContent);
            }
            // Reports the placeholder to the tracing helper after it has been filled.
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 15308;
            parameters[3] = 58;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        /// <summary>
        /// Template body for the outer master's MainContent: adds the main placeholder as first
        /// child and sets __RenderContent2 as the render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl1;
            @__ctrl1 = this.@__BuildControlMainContent();
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent2));
        }

        /// <summary>
        /// Writes the deployment menu (three fixed links plus log links per scan server), then the
        /// child page's main content inside a "contentSite" div.
        /// </summary>
        private void @__RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            object[] parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/deployment/Deployment.master";
            parameters[2] = 12098;
            parameters[3] = 548;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Opens the menu markup up to the first image src, whose root URL is written by the
            // next traced step.
            @__w.Write("\r\n<div id=\"deploymentmenu\">\r\n    <table cellspacing=\"0\" cellpadding=\"0\">\r\n        <tr>\r\n            <td class=\"menuheader\">Deployment</td>\r\n        </tr>\r\n        <tr>\r\n            <td><table cellspacing=\"0\" cellpadding=\"2\">\r\n                        <tr>\r\n                            <td width=\"16\"><img src=\"");
            object[] parameters1 = new object[1];
            parameters1[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters1);
            object[] parameters2 = new object[5];
            parameters2[0] = @__w;
            parameters2[1] = "/deployment/Deployment.master";
            parameters2[2] = 12646;
            parameters2[3] = 21;
            parameters2[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters2);
            // Every image and link below starts with the HTML-encoded application root, so menu
            // URLs resolve the same way at any page depth.
            @__w.Write(HttpUtility.HtmlEncode(this.ResolveUrl("~/")));
            object[] parameters3 = new object[1];
            parameters3[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters3);
            object[] parameters4 = new object[5];
            parameters4[0] = @__w;
            parameters4[1] = "/deployment/Deployment.master";
            parameters4[2] = 12667;
            parameters4[3] = 108;
            parameters4[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters4);
            // Finishes the package icon and opens the "installLink" anchor, whose href is again
            // completed by the root URL.
            @__w.Write("images/package.png\" width=\"16\" height=\"16\"/></td>\r\n                            <td class=\"stippel\"><a href=\"");
            object[] parameters5 = new object[1];
            parameters5[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters5);
            object[] parameters6 = new object[5];
            parameters6[0] = @__w;
            parameters6[1] = "/deployment/Deployment.master";
            parameters6[2] = 12775;
            parameters6[3] = 21;
            parameters6[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters6);
            @__w.Write(HttpUtility.HtmlEncode(this.ResolveUrl("~/")));
            object[] parameters7 = new object[1];
            parameters7[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters7);
            object[] parameters8 = new object[5];
            parameters8[0] = @__w;
            parameters8[1] = "/deployment/Deployment.master";
            parameters8[2] = 12796;
            parameters8[3] = 173;
            parameters8[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters8);
            // The installer-packages link points at the deployment folder itself, with no page
            // name after the root.
            @__w.Write("deployment/\" id=\"installLink\">Installer Packages</a></td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td width=\"16\"><img src=\"");
            object[] parameters9 = new object[1];
            parameters9[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters9);
            object[] parameters10 = new object[5];
            parameters10[0] = @__w;
            parameters10[1] = "/deployment/Deployment.master";
            parameters10[2] = 12969;
            parameters10[3] = 21;
            parameters10[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters10);
            @__w.Write(HttpUtility.HtmlEncode(this.ResolveUrl("~/")));
            object[] parameters11 = new object[1];
            parameters11[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters11);
            object[] parameters12 = new object[5];
            parameters12[0] = @__w;
            parameters12[1] = "/deployment/Deployment.master";
            parameters12[2] = 12990;
            parameters12[3] = 113;
            parameters12[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters12);
            // Schedule icon, then the opening of the schedules link.
            @__w.Write("images/clock_yellow.png\" width=\"16\" height=\"16\"/></td>\r\n                            <td class=\"stippel\"><a href=\"");
            object[] parameters13 = new object[1];
            parameters13[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters13);
            object[] parameters14 = new object[5];
            parameters14[0] = @__w;
            parameters14[1] = "/deployment/Deployment.master";
            parameters14[2] = 13103;
            parameters14[3] = 21;
            parameters14[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters14);
            @__w.Write(HttpUtility.HtmlEncode(this.ResolveUrl("~/")));
            object[] parameters15 = new object[1];
            parameters15[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters15);
            object[] parameters16 = new object[5];
            parameters16[0] = @__w;
            parameters16[1] = "/deployment/Deployment.master";
            parameters16[2] = 13124;
            parameters16[3] = 202;
            parameters16[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters16);
            // Scheduled deployments link, then the opening of the next menu row.
            @__w.Write("deployment/deploymentSchedules.aspx\" id=\"schedulesLink\">Scheduled Deployments</a></td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td width=\"16\"><img src=\"");
            object[] parameters17 = new object[1];
            parameters17[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters17);
            object[] parameters18 = new object[5];
            parameters18[0] = @__w;
            parameters18[1] = "/deployment/Deployment.master";
            parameters18[2] = 13326;
            parameters18[3] = 21;
            parameters18[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters18);
            @__w.Write(HttpUtility.HtmlEncode(this.ResolveUrl("~/")));
            object[] parameters19 = new object[1];
            parameters19[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters19);
            object[] parameters20 = new object[5];
            parameters20[0] = @__w;
            parameters20[1] = "/deployment/Deployment.master";
            parameters20[2] = 13347;
            parameters20[3] = 105;
            parameters20[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters20);
            // Lock icon, then the opening of the security-options link.
            @__w.Write("images/lock.png\" width=\"16\" height=\"16\"/></td>\r\n                            <td class=\"stippel\"><a href=\"");
            object[] parameters21 = new object[1];
            parameters21[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters21);
            object[] parameters22 = new object[5];
            parameters22[0] = @__w;
            parameters22[1] = "/deployment/Deployment.master";
            parameters22[2] = 13452;
            parameters22[3] = 21;
            parameters22[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters22);
            @__w.Write(HttpUtility.HtmlEncode(this.ResolveUrl("~/")));
            object[] parameters23 = new object[1];
            parameters23[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters23);
            object[] parameters24 = new object[5];
            parameters24[0] = @__w;
            parameters24[1] = "/deployment/Deployment.master";
            parameters24[2] = 13473;
            parameters24[3] = 129;
            parameters24[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters24);
            // Security options link ends the fixed menu entries; the server log rows that follow
            // depend on ScanServers.
            @__w.Write("deployment/packageShares.aspx\" id=\"sharesLink\">Security Options</a></td>\r\n                        </tr>\r\n                        ");
            object[] parameters25 = new object[1];
            parameters25[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters25);
            object[] parameters26 = new object[5];
            parameters26[0] = @__w;
            parameters26[1] = "/deployment/Deployment.master";
            parameters26[2] = 13602;
            parameters26[3] = 168;
            parameters26[4] = false;
            // This Begin is left open on purpose: it is closed by the first End in the loop, by
            // the End at the start of the else branch, or by the End after the if when the loop
            // runs no times.
            this.@__PageInspector_BeginRenderTracing(parameters26);
            // Exactly one row takes the else branch with the fixed text "Logs"; zero rows write no
            // log links at all, and two or more rows write one link per server, each labelled with
            // its name.
            if ((this.ScanServers.Rows.Count != 1)) {
                // Every pass closes the previous open span first and leaves a new one open at its
                // end. With 2 rows the sequence is Begin, End…Begin, End…Begin, then the End after
                // the if, so the pairs stay balanced for any count.
                foreach (System.Data.DataRow ScanServer in this.ScanServers.Rows) {
                    object[] parameters27 = new object[1];
                    parameters27[0] = @__w;
                    // Closes the span opened before the if on the first pass, or the one left open
                    // at the end of the previous pass after that.
                    this.@__PageInspector_EndRenderTracing(parameters27);
                    object[] parameters28 = new object[5];
                    parameters28[0] = @__w;
                    parameters28[1] = "/deployment/Deployment.master";
                    parameters28[2] = 13770;
                    parameters28[3] = 122;
                    parameters28[4] = true;
                    this.@__PageInspector_BeginRenderTracing(parameters28);
                    @__w.Write("\r\n                            <tr>\r\n                                <td width=\"16\" style=\"vertical-align: top;\"><img src=\"");
                    object[] parameters29 = new object[1];
                    parameters29[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters29);
                    object[] parameters30 = new object[5];
                    parameters30[0] = @__w;
                    parameters30[1] = "/deployment/Deployment.master";
                    parameters30[2] = 13892;
                    parameters30[3] = 21;
                    parameters30[4] = false;
                    this.@__PageInspector_BeginRenderTracing(parameters30);
                    @__w.Write(HttpUtility.HtmlEncode(this.ResolveUrl("~/")));
                    object[] parameters31 = new object[1];
                    parameters31[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters31);
                    object[] parameters32 = new object[5];
                    parameters32[0] = @__w;
                    parameters32[1] = "/deployment/Deployment.master";
                    parameters32[2] = 13913;
                    parameters32[3] = 180;
                    parameters32[4] = true;
                    this.@__PageInspector_BeginRenderTracing(parameters32);
                    // The server-name cell is capped at 120px and cut with an ellipsis, because
                    // each link's visible text here is the full server name.
                    @__w.Write("images/serverlog.png\" width=\"16\" height=\"16\"/></td>\r\n                                <td class=\"stippel\" style=\"max-width: 120px;overflow: hidden;text-overflow: ellipsis\"><a href=\"");
                    object[] parameters33 = new object[1];
                    parameters33[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters33);
                    object[] parameters34 = new object[5];
                    parameters34[0] = @__w;
                    parameters34[1] = "/deployment/Deployment.master";
                    parameters34[2] = 14093;
                    parameters34[3] = 25;
                    parameters34[4] = false;
                    this.@__PageInspector_BeginRenderTracing(parameters34);
                    // PathPrefix() output starts the report href and is written without encoding,
                    // unlike the root URL used for the images.
                    @__w.Write(GARTATRO.General.PathPrefix());
                    object[] parameters35 = new object[1];
                    parameters35[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters35);
                    object[] parameters36 = new object[5];
                    parameters36[0] = @__w;
                    parameters36[1] = "/deployment/Deployment.master";
                    parameters36[2] = 14118;
                    parameters36[3] = 42;
                    parameters36[4] = true;
                    this.@__PageInspector_BeginRenderTracing(parameters36);
                    // Fixed report query; "title" and "@Servername" are appended next from the
                    // current row.
                    @__w.Write("report.aspx?det=web50deploymentLogs&title=");
                    object[] parameters37 = new object[1];
                    parameters37[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters37);
                    object[] parameters38 = new object[5];
                    parameters38[0] = @__w;
                    parameters38[1] = "/deployment/Deployment.master";
                    parameters38[2] = 14160;
                    parameters38[3] = 58;
                    parameters38[4] = false;
                    this.@__PageInspector_BeginRenderTracing(parameters38);
                    // The title is "Logs: " plus the server name, URL-encoded as a whole; for a
                    // server "APP1" this writes "Logs%3a+APP1".
                    @__w.Write(HttpUtility.UrlEncode(string.Concat("Logs: ", ScanServer["ServerName"])));
                    object[] parameters39 = new object[1];
                    parameters39[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters39);
                    object[] parameters40 = new object[5];
                    parameters40[0] = @__w;
                    parameters40[1] = "/deployment/Deployment.master";
                    parameters40[2] = 14218;
                    parameters40[3] = 13;
                    parameters40[4] = true;
                    this.@__PageInspector_BeginRenderTracing(parameters40);
                    // Adds the server-name query parameter; its value is URL-encoded separately on
                    // the next step.
                    @__w.Write("&@Servername=");
                    object[] parameters41 = new object[1];
                    parameters41[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters41);
                    object[] parameters42 = new object[5];
                    parameters42[0] = @__w;
                    parameters42[1] = "/deployment/Deployment.master";
                    parameters42[2] = 14231;
                    parameters42[3] = 61;
                    parameters42[4] = false;
                    this.@__PageInspector_BeginRenderTracing(parameters42);
                    // For "APP1" the href ends "...&title=Logs%3a+APP1&@Servername=APP1".
                    @__w.Write(HttpUtility.UrlEncode(ScanServer["ServerName"].ToString()));
                    object[] parameters43 = new object[1];
                    parameters43[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters43);
                    object[] parameters44 = new object[5];
                    parameters44[0] = @__w;
                    parameters44[1] = "/deployment/Deployment.master";
                    parameters44[2] = 14292;
                    parameters44[3] = 6;
                    parameters44[4] = true;
                    this.@__PageInspector_BeginRenderTracing(parameters44);
                    // The same row's name then builds the anchor id, so the id changes with the
                    // server name.
                    @__w.Write("\" id=\"");
                    object[] parameters45 = new object[1];
                    parameters45[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters45);
                    object[] parameters46 = new object[5];
                    parameters46[0] = @__w;
                    parameters46[1] = "/deployment/Deployment.master";
                    parameters46[2] = 14298;
                    parameters46[3] = 37;
                    parameters46[4] = false;
                    this.@__PageInspector_BeginRenderTracing(parameters46);
                    // The HTML-encoded name followed by the "logs" literal forms the id, giving
                    // "APP1logs" for "APP1".
                    @__w.Write(HttpUtility.HtmlEncode(ScanServer["Servername"].ToString()));
                    object[] parameters47 = new object[1];
                    parameters47[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters47);
                    object[] parameters48 = new object[5];
                    parameters48[0] = @__w;
                    parameters48[1] = "/deployment/Deployment.master";
                    parameters48[2] = 14335;
                    parameters48[3] = 6;
                    parameters48[4] = true;
                    this.@__PageInspector_BeginRenderTracing(parameters48);
                    @__w.Write("logs\">");
                    object[] parameters49 = new object[1];
                    parameters49[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters49);
                    object[] parameters50 = new object[5];
                    parameters50[0] = @__w;
                    parameters50[1] = "/deployment/Deployment.master";
                    parameters50[2] = 14341;
                    parameters50[3] = 26;
                    parameters50[4] = false;
                    this.@__PageInspector_BeginRenderTracing(parameters50);
                    // The link text is the HTML-encoded server name; the object overload of
                    // HtmlEncode is used here, with no ToString call.
                    @__w.Write(HttpUtility.HtmlEncode(ScanServer["ServerName"]));
                    object[] parameters51 = new object[1];
                    parameters51[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters51);
                    object[] parameters52 = new object[5];
                    parameters52[0] = @__w;
                    parameters52[1] = "/deployment/Deployment.master";
                    parameters52[2] = 14367;
                    parameters52[3] = 70;
                    parameters52[4] = true;
                    this.@__PageInspector_BeginRenderTracing(parameters52);
                    // Closes the anchor, cell and row for this server.
                    @__w.Write("</a></td>\r\n                            </tr>\r\n                        ");
                    object[] parameters53 = new object[1];
                    parameters53[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters53);
                    object[] parameters54 = new object[5];
                    parameters54[0] = @__w;
                    parameters54[1] = "/deployment/Deployment.master";
                    parameters54[2] = 14437;
                    parameters54[3] = 64;
                    parameters54[4] = false;
                    // Left open to be closed by the next pass's first End, or by the End after the
                    // if on the last pass.
                    this.@__PageInspector_BeginRenderTracing(parameters54);
                }
            }
            else {
                // Reached only when there is exactly one row, so Rows[0] below is always present;
                // this End closes the span opened before the if.
                object[] parameters55 = new object[1];
                parameters55[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters55);
                object[] parameters56 = new object[5];
                parameters56[0] = @__w;
                parameters56[1] = "/deployment/Deployment.master";
                parameters56[2] = 14501;
                parameters56[3] = 122;
                parameters56[4] = true;
                this.@__PageInspector_BeginRenderTracing(parameters56);
                @__w.Write("\r\n                            <tr>\r\n                                <td width=\"16\" style=\"vertical-align: top;\"><img src=\"");
                object[] parameters57 = new object[1];
                parameters57[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters57);
                object[] parameters58 = new object[5];
                parameters58[0] = @__w;
                parameters58[1] = "/deployment/Deployment.master";
                parameters58[2] = 14623;
                parameters58[3] = 21;
                parameters58[4] = false;
                this.@__PageInspector_BeginRenderTracing(parameters58);
                @__w.Write(HttpUtility.HtmlEncode(this.ResolveUrl("~/")));
                object[] parameters59 = new object[1];
                parameters59[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters59);
                object[] parameters60 = new object[5];
                parameters60[0] = @__w;
                parameters60[1] = "/deployment/Deployment.master";
                parameters60[2] = 14644;
                parameters60[3] = 114;
                parameters60[4] = true;
                this.@__PageInspector_BeginRenderTracing(parameters60);
                // Same row layout as the loop, but without the width cap and ellipsis, since the
                // link text is the short word "Logs".
                @__w.Write("images/serverlog.png\" width=\"16\" height=\"16\"/></td>\r\n                                <td class=\"stippel\"><a href=\"");
                object[] parameters61 = new object[1];
                parameters61[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters61);
                object[] parameters62 = new object[5];
                parameters62[0] = @__w;
                parameters62[1] = "/deployment/Deployment.master";
                parameters62[2] = 14758;
                parameters62[3] = 25;
                parameters62[4] = false;
                this.@__PageInspector_BeginRenderTracing(parameters62);
                @__w.Write(GARTATRO.General.PathPrefix());
                object[] parameters63 = new object[1];
                parameters63[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters63);
                object[] parameters64 = new object[5];
                parameters64[0] = @__w;
                parameters64[1] = "/deployment/Deployment.master";
                parameters64[2] = 14783;
                parameters64[3] = 42;
                parameters64[4] = true;
                this.@__PageInspector_BeginRenderTracing(parameters64);
                @__w.Write("report.aspx?det=web50deploymentLogs&title=");
                object[] parameters65 = new object[1];
                parameters65[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters65);
                object[] parameters66 = new object[5];
                parameters66[0] = @__w;
                parameters66[1] = "/deployment/Deployment.master";
                parameters66[2] = 14825;
                parameters66[3] = 71;
                parameters66[4] = false;
                this.@__PageInspector_BeginRenderTracing(parameters66);
                // Same title and encoding as the loop, taken from the single row.
                @__w.Write(HttpUtility.UrlEncode(string.Concat("Logs: ", this.ScanServers.Rows[0]["ServerName"])));
                object[] parameters67 = new object[1];
                parameters67[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters67);
                object[] parameters68 = new object[5];
                parameters68[0] = @__w;
                parameters68[1] = "/deployment/Deployment.master";
                parameters68[2] = 14896;
                parameters68[3] = 13;
                parameters68[4] = true;
                this.@__PageInspector_BeginRenderTracing(parameters68);
                @__w.Write("&@Servername=");
                object[] parameters69 = new object[1];
                parameters69[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters69);
                object[] parameters70 = new object[5];
                parameters70[0] = @__w;
                parameters70[1] = "/deployment/Deployment.master";
                parameters70[2] = 14909;
                parameters70[3] = 74;
                parameters70[4] = false;
                this.@__PageInspector_BeginRenderTracing(parameters70);
                // Server-name parameter from the single row, URL-encoded.
                @__w.Write(HttpUtility.UrlEncode(this.ScanServers.Rows[0]["ServerName"].ToString()));
                object[] parameters71 = new object[1];
                parameters71[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters71);
                object[] parameters72 = new object[5];
                parameters72[0] = @__w;
                parameters72[1] = "/deployment/Deployment.master";
                parameters72[2] = 14983;
                parameters72[3] = 6;
                parameters72[4] = true;
                this.@__PageInspector_BeginRenderTracing(parameters72);
                @__w.Write("\" id=\"");
                object[] parameters73 = new object[1];
                parameters73[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters73);
                object[] parameters74 = new object[5];
                parameters74[0] = @__w;
                parameters74[1] = "/deployment/Deployment.master";
                parameters74[2] = 14989;
                parameters74[3] = 50;
                parameters74[4] = false;
                this.@__PageInspector_BeginRenderTracing(parameters74);
                // Id built from the single row's name plus "logs", as in the loop.
                @__w.Write(HttpUtility.HtmlEncode(this.ScanServers.Rows[0]["Servername"].ToString()));
                object[] parameters75 = new object[1];
                parameters75[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters75);
                object[] parameters76 = new object[5];
                parameters76[0] = @__w;
                parameters76[1] = "/deployment/Deployment.master";
                parameters76[2] = 15039;
                parameters76[3] = 80;
                parameters76[4] = true;
                this.@__PageInspector_BeginRenderTracing(parameters76);
                // The link text is the fixed word "Logs", not the server name as in the multi-row
                // case.
                @__w.Write("logs\">Logs</a></td>\r\n                            </tr>\r\n                        ");
                object[] parameters77 = new object[1];
                parameters77[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters77);
                object[] parameters78 = new object[5];
                parameters78[0] = @__w;
                parameters78[1] = "/deployment/Deployment.master";
                parameters78[2] = 15119;
                parameters78[3] = 5;
                parameters78[4] = false;
                // Left open and closed by the End right after the if, matching the loop's ending.
                this.@__PageInspector_BeginRenderTracing(parameters78);
            }
            // Closes whichever span is still open: from the else branch, from the last loop pass,
            // or from before the if when there were no rows.
            object[] parameters79 = new object[1];
            parameters79[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters79);
            object[] parameters80 = new object[5];
            parameters80[0] = @__w;
            parameters80[1] = "/deployment/Deployment.master";
            parameters80[2] = 15124;
            parameters80[3] = 184;
            parameters80[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters80);
            // Closes the menu tables and div and opens "contentSite", which wraps the child page's
            // main content.
            @__w.Write("\r\n                        \r\n                    </table></td>\r\n                </tr>\r\n            </table>\r\n          </div>\r\n          <div id=\"contentSite\">\r\n          \r\n            ");
            object[] parameters81 = new object[1];
            parameters81[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters81);
            // Controls[0] is the main placeholder __BuildControlContent2 added, so child content
            // is rendered inside "contentSite" after the menu.
            parameterContainer.Controls[0].RenderControl(@__w);
            object[] parameters82 = new object[5];
            parameters82[0] = @__w;
            parameters82[1] = "/deployment/Deployment.master";
            parameters82[2] = 15366;
            parameters82[3] = 65;
            parameters82[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters82);
            // Adds a "clear" div after the child content and closes "contentSite".
            @__w.Write("\r\n            <div class=\"clear\"></div>    \r\n          </div>\r\n\r\n");
            object[] parameters83 = new object[1];
            parameters83[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters83);
        }

        /// <summary>
        /// Links this page into "~/main.master" and registers the two content templates the outer
        /// master will instantiate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(deployment_deployment_master @__ctrl) {
            // Nests this master inside another one, so the head and main sections appear wherever
            // "~/main.master" places its matching placeholders.
            @__ctrl.MasterPageFile = "~/main.master";
            // View state is turned off for this master.
            @__ctrl.EnableViewState = false;
            // The builders call __BuildControlContent1/2 only when the outer master instantiates
            // the templates, so placeholder creation happens then and not here.
            global::System.Web.UI.ITemplate @__tmp1 = new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1));
            this.AddContentTemplate("HeadContent", @__tmp1);
            global::System.Web.UI.ITemplate @__tmp2 = new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2));
            // Template names must match the placeholder IDs in "~/main.master" for the content to
            // be placed.
            this.AddContentTemplate("MainContent", @__tmp2);
            // Whitespace literals are added directly to this control after the content templates
            // are registered.
            @__ctrl.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            @__ctrl.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }

        /// <summary>
        /// Framework entry point that builds the control tree for each instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Base initialisation runs first, before the string resource pointer is set and the
            // tree is built.
            base.FrameworkInitialize();
            // Supplies the static string resource object with offset 0 before any controls are
            // built.
            this.SetStringResourcePointer(deployment_deployment_master.@__stringResource, 0);
            // Builds the tree on this instance; this registers the content templates that later
            // create both placeholders.
            this.@__BuildControlTree(this);
        }
    }
}
