/*
 * Serves the progress page shown after setup, which reports how the first scans are going. Any
 * request whose action value is not getdata, including one with no action at all, gets an HTML
 * fragment. That fragment holds a script that polls this same page once a second with
 * action=getdata and fills the server, count and recent-target fields from the JSON reply. A
 * getdata request gets no markup from the render method here. FrameworkInitialize routes all
 * rendering to __Render__control1, and each slice written there sits between Begin/End tracing
 * calls that do nothing unless the trace helper type loads.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlServerCe;

namespace ASP
{
/// <summary>
/// Handles ~/firstrunscan.aspx as an IHttpHandler with scanstatus as its base, and ProcessRequest
/// passes straight through to that base.
/// </summary>
[global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
public class firstrunscan_aspx : global::scanstatus, System.Web.IHttpHandler
{
    /// <summary>
    /// Set by the first constructor run, so the dependency list below is built once for the type
    /// and then reused by every later instance.
    /// </summary>
    private static bool __initialized;
    
    private static object __stringResource;
    
    /// <summary>
    /// Holds the wrapped form of the .aspx and .aspx.cs paths, filled once in the constructor and
    /// added to each instance in FrameworkInitialize.
    /// </summary>
    private static object __fileDependencies;
    
    /// <summary>
    /// Resolved once when the type initializes, and null when the trace helper type cannot be
    /// found, which turns every BeginRenderTracing call into a no-op.
    /// </summary>
    private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
    
    private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public firstrunscan_aspx()
    {
        // Only the first instance records the file dependencies, but every instance sets a script
        // timeout of 30000000 seconds.
        this.AppRelativeVirtualPath = "~/firstrunscan.aspx";
        if ((global::ASP.firstrunscan_aspx.__initialized == false))
        {
            string[] fileDependencies = new string[] {
                    "~/firstrunscan.aspx",
                    "~/firstrunscan.aspx.cs"};
            global::ASP.firstrunscan_aspx.__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
            global::ASP.firstrunscan_aspx.__initialized = true;
        }
        this.Server.ScriptTimeout = 30000000;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private void __BuildControlTree(global::ASP.firstrunscan_aspx __ctrl)
    {
        // Runs from FrameworkInitialize on this same instance. It fixes UTF-8 output, turns off
        // view state and event validation, and replaces child-control rendering with
        // __Render__control1.
        __ctrl.ResponseEncoding = "utf-8";
        __ctrl.EnableViewState = false;
        __ctrl.EnableEventValidation = false;
		this.InitializeCulture();
        __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
    }
    
    private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
    {
        __PageInspector_BeginRenderTracing(__w,@"/firstrunscan.aspx",234,162,false);

        // Disable caching 
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;
        // Request[...] searches the query string, form, cookies and server variables, and a
        // missing key yields null, which differs from getdata. So a plain visit renders the page,
        // and only an explicit action=getdata skips all markup here.
        if (Request["action"] != "getdata")
        {
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/firstrunscan.aspx",396,168,true);
            // Polls every 1000 ms with no stop condition for as long as the page stays open.
            // PathPrefix output is written directly in front of firstrunscan.aspx to form the poll
            // URL.
            __w.Write(@"
<script type=""text/javascript"">

    //get serverdata

    setInterval(refresh, 1000);


    function refresh() {


        // CustomAlert(""getdata"");

        $.get(""");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/firstrunscan.aspx",564,26,false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/firstrunscan.aspx",590,2348,true);
            // The reply may arrive as a string or as parsed JSON, hence the typeof check. Each
            // lastscans entry is set as text on a detached div and read back as HTML, so targets
            // are escaped before being joined with <br />. Isrunning false appends (unavailable)
            // to the server name.
            __w.Write("firstrunscan.aspx?action=getdata\", function (data) {\r\n            var info = typeof data == \"string\" ? JSON.parse(data) : data;\r\n            $(\"#scanserver\").text(info.Scanserver + (info.Isrunning ? \"\" : \" (unavailable)\"));\r\n            $(\"#scancompl\").text(info.TotalScans);\r\n            $(\"#scanproc\").text(info.Totalscanproc);\r\n            $(\"#scanque\").text(info.Totalscanqueue);\r\n            var last = \"\";\r\n            $.each(info.lastscans, function (i, target) { last += $(\"<div/>\").text(target).html() + \"<br />\"; });\r\n            $(\"#lastscans\").html(last);\r\n        });\r\n    }\r\n</script>\r\n<div id=\"scanprogress\">\r\n    <p>The wizard is done: the first scans run now. <a href=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/firstrunscan.aspx",2938,26,false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/firstrunscan.aspx",2964,1488,true);
            // The same PathPrefix is written before Default.aspx and before each image path, so
            // every link here shares the prefix used for the poll URL.
            __w.Write("Default.aspx\">Go to the start page</a></p>\r\n    <p>Scanning server: <span id=\"scanserver\"></span></p>\r\n        <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" style=\"float: left\">\r\n            <tr>\r\n                <td><img src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/firstrunscan.aspx",4452,25,false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/firstrunscan.aspx",4477,175,true);
            __w.Write(@"images/online.png"" /></td>
                <td>Completed scans:</td>
                <td id=""scancompl""></td>
            </tr>
            <tr>
                <td><img src=""");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/firstrunscan.aspx",4652,25,false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/firstrunscan.aspx",4677,178,true);
            __w.Write(@"images/indicator.gif"" /></td>
                <td>Processing scans:</td>
                <td id=""scanproc""></td>
            </tr>
            <tr>
                <td><img src=""");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/firstrunscan.aspx",4855,25,false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/firstrunscan.aspx",4880,235,true);
            // The empty cells scancompl, scanproc and scanque and the lastscans div are what the
            // polling script fills by id, so renaming any of them stops that update.
            __w.Write("images/queue.png\" /></td>\n                <td>In queue:</td>\n                <td id=\"scanque\"></td>\n" +
                    "            </tr>\n\n        </table>\n        \n    <div id=\"lastscans\" style=\"float: left\">\n" +
                    "        \n        \n\n    </div>\n    \n</div>\n\n\n\n");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/firstrunscan.aspx",5115,7,false);
        }
        __PageInspector_EndRenderTracing(__w);
    }
    /// <summary>
    /// Looks the trace helper type up by assembly-qualified name with throwOnError false, so a
    /// missing assembly yields null instead of an exception. GetMethod likewise returns null for an
    /// unknown helper name.
    /// </summary>
    private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName)
    {
        global::System.Type traceHelpersType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.Visu" +
                "alStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKey" +
                "Token=b03f5f7f11d50a3a", false, false);
        if ((traceHelpersType != null))
        {
            return traceHelpersType.GetMethod(helperName);
        }
        return null;
    }
    
    /// <summary>
    /// Invokes the static helper with a null target and the passed arguments. When the helper was
    /// not found nothing happens, so the page output does not depend on tracing.
    /// </summary>
    private void __PageInspector_BeginRenderTracing(params global::System.Object[] parameters)
    {
        if ((global::ASP.firstrunscan_aspx.__PageInspector_BeginRenderTracingMethod != null))
        {
            global::ASP.firstrunscan_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
        }
    }
    
    private void __PageInspector_EndRenderTracing(params global::System.Object[] parameters)
    {
        if ((global::ASP.firstrunscan_aspx.__PageInspector_EndRenderTracingMethod != null))
        {
            global::ASP.firstrunscan_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
        }
    }
    
    /// <summary>
    /// Order matters here. Base setup runs first, then the control tree installs the render
    /// delegate, and the dependency list built by the constructor is added last.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        this.SetStringResourcePointer(global::ASP.firstrunscan_aspx.__stringResource, 0);
        this.__BuildControlTree(this);
        this.AddWrappedFileDependencies(global::ASP.firstrunscan_aspx.__fileDependencies);
    }
    /// <summary>
    /// Returns a fixed hash value for this page type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetTypeHashCode()
    {
        return -957128423;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override void ProcessRequest(global::System.Web.HttpContext context)
    {
        base.ProcessRequest(context);
    }
}
}
