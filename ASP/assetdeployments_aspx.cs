/*
 * Renders an HTML table of deployment records inside the assetdetail region of asset.master. The
 * constructor stores the page's file dependencies once per type, and FrameworkInitialize builds
 * the control tree and attaches that shared list. The content template hands all rendering of the
 * region to __RenderContent1. That method walks the Deployments DataTable, which the base class's
 * Page_Load fills before rendering, and writes one row per record, with failed records in red and
 * marked by a minus icon. Each output step is wrapped in Page Inspector trace calls, which do
 * nothing when the tracing assembly cannot be loaded.
 */
using System;
namespace ASP
{
    using GARTATRO;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    
    
    /// <summary>
    /// Serves the page as an HTTP handler with read-write session state, and inherits Deployments
    /// and Page_Load from AssetDeployments_CodeBehind.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class assetdeployments_aspx : global::AssetDeployments_CodeBehind, System.Web.IHttpHandler, IRequiresSessionState {
        
        /// <summary>
        /// Resolved once, when the type is first used. It is null when the tracing type or method
        /// cannot be found, and then every begin-trace call does nothing.
        /// </summary>
        static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// End counterpart of the begin helper; in the render method each begin call is closed by
        /// one end call on the same writer.
        /// </summary>
        static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Guards the one-time build of __fileDependencies and is set only after the list has been
        /// stored.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Dependency list shared by all instances of the page and attached to each request in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public assetdeployments_aspx() {
            base.AppRelativeVirtualPath = "~/AssetDeployments.aspx";
            // Only the first instance builds the list and later instances reuse it. The
            // constructor has to run before FrameworkInitialize reads the list.
            if ((global::ASP.assetdeployments_aspx.@__initialized == false)) {
                // Lists the page, its code-behind and both master pages with their code files as
                // dependencies of this page.
                global::ASP.assetdeployments_aspx.@__fileDependencies = base.GetWrappedFileDependencies(new string[] {
                            "~/AssetDeployments.aspx",
                            "~/AssetDeployments.aspx.cs",
                            "~/asset.master",
                            "~/asset.master.cs",
                            "~/main.master",
                            "~/main.master.cs"});
                global::ASP.assetdeployments_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so this gives the request a very large time
            // limit.
            base.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            // Replaces the content control's normal child rendering with __RenderContent1, so the
            // region's markup comes only from that method.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Writes the header row, then one row per record in Deployments, then closes the table.
        /// With zero rows, only the header and the closing tags are written. If Deployments is
        /// null, the foreach throws a NullReferenceException.
        /// </summary>
        private void @__RenderContent1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            // The path, the two numbers and the flag are passed unchanged to the tracing helper,
            // and each begin call is paired with an end call on the same writer.
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/AssetDeployments.aspx", 381, 1155, true});
            // The header has ten cells, matching the ten cells written for each data row below; a
            // new column has to be added in both places.
            @__w.Write("\r\n    <div>\r\n        <table id=\"assetdeployments\" width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\r\n            <tr>\r\n                <td class=\"tblcell\" style=\"white-space: nowrap\">&nbsp;</td>\r\n                <td class=\"tblcell\" style=\"white-space: nowrap\">Date</td>\r\n                <td class=\"tblcell\" style=\"white-space: nowrap\">Package</td>\r\n                <td class=\"tblcell\" style=\"white-space: nowrap\">Executed by</td>\r\n                <td class=\"tblcell\">Error message</td>\r\n                <td class=\"tblcell\" style=\"white-space: nowrap\">Last step</td>\r\n                <td class=\"tblcell\" style=\"white-space: nowrap\">Error code</td>\r\n                <td class=\"tblcell\" style=\"white-space: nowrap\">Scanning server</td>\r\n                <td class=\"tblcell\" style=\"white-space: nowrap\">Version</td>\r\n                <td class=\"tblcell\" width=\"100%\">&nbsp;</td>\r\n            </tr>\r\n            ");
            __PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // This begin call stays open across the loop. It is closed by the end call at the top
            // of the first iteration, or by the end call after the loop when the table has no
            // rows.
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/AssetDeployments.aspx", 1536, 54, false});
            // Rows are written in the table's own order; nothing here sorts or filters them.
            foreach (System.Data.DataRow Row in Deployments.Rows) {
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 1590, 26, true});
                @__w.Write("\r\n                    <tr ");
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 1616, 98, false});
                
                // Success is read as text and then parsed. A cell whose text is not True or False
                // makes bool.Parse throw a FormatException; this includes DBNull, which prints as
                // empty text. Failed rows get an inline red colour on the tr element.
                if (!bool.Parse(Row["Success"].ToString())) {
                    this.Response.Write("style='color:red'");
                }
                
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 1714, 52, true});
                @__w.Write(">\r\n                        <td class=\"stippel\"><img ");
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 1766, 253, false});
                
                // The same parse of Success picks the icon. True gives tick.png at 14px, and False
                // gives minus.png at 10px, so a failed record shows red text with a minus.
                if (bool.Parse(Row["Success"].ToString())) {
                    this.Response.Write("src='images/tick.png' style='margin: auto; display: block; width: 14px'");
                }
                else {
                    this.Response.Write("src='images/minus.png' style='margin: auto; display: block; width: 10px;'");
                }
                
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 2019, 83, true});
                @__w.Write("/></td>\r\n                        <td class=\"lef\" style=\"white-space: nowrap\"><span>");
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 2102, 79, false});
                // Added must hold a DateTime, and the cast throws an InvalidCastException on
                // DBNull. The value is formatted with the current user's DateTimeFormat pattern
                // string.
                @__w.Write(((System.DateTime)(Row["Added"])).ToString(GARTATRO.User.Current().DateTimeFormat));
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 2181, 125, true});
                // Opens the package cell's link to the deployment page for this record's package.
                @__w.Write("</span></td>\r\n                        <td class=\"lef\" style=\"white-space: nowrap\"><a href=" +
                        "\"deployment/default.aspx?packageID=");
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 2306, 28, false});
                // The PackageID value goes straight after the query key, so a PackageID of 42
                // yields deployment/default.aspx?packageID=42.
                @__w.Write(Row["PackageID"]);
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 2334, 29, true});
                @__w.Write("\" class=\"darkBlueText\"><span>");
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 2363, 30, false});
                // HtmlEncode takes the cell object and turns a DBNull cell into empty text, so a
                // missing name renders as an empty link.
                @__w.Write(HttpUtility.HtmlEncode(Row["PackageName"]));
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 2393, 92, true});
                @__w.Write("</span></a></td>\r\n                        <td class=\"lef\" style=\"white-space: nowrap\"><span" +
                        ">");
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 2485, 27, false});
                // The Executor value fills the Executed by column.
                @__w.Write(HttpUtility.HtmlEncode(Row["Executor"]));
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 2512, 61, true});
                // This is the only data cell without nowrap, so long error messages can wrap while
                // the other columns stay on one line.
                @__w.Write("</span></td>\r\n                        <td class=\"lef\" ><span>");
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 2573, 31, false});
                // The error text is HTML-encoded like the other text cells; a DBNull value renders
                // as an empty cell.
                @__w.Write(HttpUtility.HtmlEncode(Row["Errormessage"]));
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 2604, 88, true});
                @__w.Write("</span></td>\r\n                        <td class=\"lef\" style=\"white-space: nowrap\"><span" +
                        ">");
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 2692, 27, false});
                // LastStep fills the Last step column.
                @__w.Write(HttpUtility.HtmlEncode(Row["LastStep"]));
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 2719, 88, true});
                @__w.Write("</span></td>\r\n                        <td class=\"lef\" style=\"white-space: nowrap\"><span" +
                        ">");
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 2807, 28, false});
                // Errorcode fills the Error code column and is written as encoded text whatever
                // its stored type.
                @__w.Write(HttpUtility.HtmlEncode(Row["Errorcode"]));
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 2835, 88, true});
                @__w.Write("</span></td>\r\n                        <td class=\"lef\" style=\"white-space: nowrap\"><span" +
                        ">");
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 2923, 29, false});
                // ServerName fills the Scanning server column.
                @__w.Write(HttpUtility.HtmlEncode(Row["ServerName"]));
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 2952, 88, true});
                @__w.Write("</span></td>\r\n                        <td class=\"lef\" style=\"white-space: nowrap\"><span" +
                        ">");
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 3040, 26, false});
                // Version fills the Version column.
                @__w.Write(HttpUtility.HtmlEncode(Row["Version"]));
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 3066, 100, true});
                // Closes the row with the empty tenth cell, which lines up under the 100% filler
                // cell of the header.
                @__w.Write("</span></td>\r\n                        <td class=\"lef\"></td>\r\n                    </" +
                        "tr>\r\n            ");
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                // Opened at the end of each iteration and closed either at the top of the next
                // iteration or after the loop.
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w, 
                            "/AssetDeployments.aspx", 3166, 6, false});
            }
            // Closes whichever begin call the loop left open.
            __PageInspector_EndRenderTracing(new object[] {
                        @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/AssetDeployments.aspx", 3172, 36, true});
            // Closes the table and the div opened before the header row.
            @__w.Write("\r\n        </table>    \r\n    </div>\r\n");
            __PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        /// <summary>
        /// Looks up the tracing type by its assembly-qualified name. Type.GetType returns null
        /// instead of throwing when it cannot load the type, and GetMethod returns null for an
        /// unknown name, so callers must check for null.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            Type traceHelpersType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
            if (traceHelpersType != null) {
                return traceHelpersType.GetMethod(helperName);
            }
            return null;
        }
        /// <summary>
        /// Invokes the static tracing method with the array as its argument list, and does nothing
        /// when the method was not found.
        /// </summary>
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
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.assetdeployments_aspx @__ctrl) {
            // Attaches the page to asset.master; the content template registered below fills that
            // master's assetdetail placeholder.
            @__ctrl.MasterPageFile = "asset.master";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // Culture is set up after the page properties and before the content template is
            // registered.
            this.InitializeCulture();
            // Registers __BuildControlContent1 as the builder for the assetdetail region, and that
            // builder installs the render delegate.
            base.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // Base initialization runs first, then the control tree is built, then the dependency
            // list stored by the constructor is attached.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            base.AddWrappedFileDependencies(global::ASP.assetdeployments_aspx.@__fileDependencies);
            // Turns on request validation, so the form, query string and cookie values are checked
            // when they are read.
            base.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Fixed value returned as this page type's hash code.
            return 1685150878;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Leaves all request handling, including initialization and the page lifecycle, to the
            // base page.
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
