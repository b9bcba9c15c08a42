/*
 * Renders the access-denied page for the current user through __Render__control1, which writes
 * static HTML in slices between tracing calls that do nothing unless the trace helper type loads.
 * Along the way it takes a lock held in the cache and drops this session's entry from the
 * LoginReturn dictionary. It shows a redirect link only to users holding WebsiteAccess and a login
 * link to everyone. It also shows the user name and a reason chosen from the permission,
 * permissions and nowebsiteaccess request values. The authentication type is shown only for
 * authenticated requests. Input validation is switched on in FrameworkInitialize, before any of
 * those request values are read.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Threading;

namespace ASP
{
/// <summary>
/// Page handler for ~/noaccess.aspx. IRequiresSessionState gives it read-write session state, which
/// the render step uses through Session.SessionID.
/// </summary>
[global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
public class noaccess_aspx : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
{
    /// <summary>
    /// Set by the first constructor run, so the dependency list is built once for the type and
    /// reused by later instances.
    /// </summary>
    private static bool __initialized;
    
    /// <summary>
    /// Holds the wrapped form of the single .aspx path, filled once in the constructor and added to
    /// every instance in FrameworkInitialize.
    /// </summary>
    private static object __fileDependencies;
    
    /// <summary>
    /// Null when the trace helper type cannot be loaded, which makes every BeginRenderTracing call
    /// below do nothing.
    /// </summary>
    private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
    
    private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public noaccess_aspx()
    {
        // Only the first instance builds the dependency list, but each instance sets a script
        // timeout of 30000000 seconds.
        this.AppRelativeVirtualPath = "~/noaccess.aspx";
        if ((global::ASP.noaccess_aspx.__initialized == false))
        {
            string[] fileDependencies = new string[] {
                    "~/noaccess.aspx"};
            global::ASP.noaccess_aspx.__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
            global::ASP.noaccess_aspx.__initialized = true;
        }
        this.Server.ScriptTimeout = 30000000;
    }
    
    /// <summary>
    /// Typed view of the request's profile. The cast assumes Context.Profile is a DefaultProfile
    /// and throws InvalidCastException otherwise.
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// Returning false stops the page from binding methods such as Page_Load by name, so only
    /// handlers attached explicitly would run.
    /// </summary>
    protected override bool SupportAutoEvents
    {
        get
        {
            return false;
        }
    }
    
    /// <summary>
    /// Casts the running application object to global_asax, which works only while that class is
    /// the application type.
    /// </summary>
    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private void __BuildControlTree(global::ASP.noaccess_aspx __ctrl)
    {
        // Sets the text/html content type and the UTF-8 encoding that the meta tag in the head
        // also declares. It then disables view state and event validation and hands rendering to
        // __Render__control1.
        __ctrl.ContentType = "text/html";
        __ctrl.ResponseEncoding = "utf-8";
        __ctrl.EnableViewState = false;
        __ctrl.EnableEventValidation = false;
        this.InitializeCulture();
        __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
    }
    
    private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
    {
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",266,332,true);
        __w.Write("<!DOCTYPE html>\n<html>\n<head>\n    <meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />\n    <title>No access</title>\n    <link href=\"");
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",598,88,false);
        // ResolveUrl turns the ~ path into one based on the application root. The value of
        // GetWebversion(false) becomes the query string, so the stylesheet URL changes whenever
        // that value changes.
        __w.Write(this.ResolveUrl("~/css/ralvorix/jquery-ui-1.10.1.custom.css?" + GARTATRO.General.GetWebversion(false)));
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",686,654,true);
        __w.Write("\" rel=\"stylesheet\" type=\"text/css\" />\n</head>\n<body>\n<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" align=\"center\" style=\"margin-top: 60px;\">\n  <tr>\n    <td>\n");
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",1340,354,false);
        // The lock object and the dictionary both come from the cache. Monitor.Enter with the ref
        // flag lets the finally block release the lock only if it was really taken, even when an
        // exception follows. Any other code that changes the LoginReturn dictionary has to take
        // this same LoginReturn_lock object for the check and removal here to stay consistent.
        bool __lock0 = false; object __lockObj0 = null; try { System.Threading.Monitor.Enter(__lockObj0 = GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.LoginReturn_lock), ref __lock0); 
            // ContainsKey guards the Remove, so a session id with no entry leaves the dictionary
            // unchanged. The dictionary is fetched from the cache once for the check and once for
            // the removal, both inside the lock.
            if (((System.Collections.Generic.Dictionary<string, string>)(GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.LoginReturn))).ContainsKey(Session.SessionID))
            {
                ((System.Collections.Generic.Dictionary<string, string>)(GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.LoginReturn))).Remove(Session.SessionID);
            }
			
        } finally { if (__lock0) System.Threading.Monitor.Exit(__lockObj0); }
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",1694,145,true);
        __w.Write("\n    <table border=\"0\" cellspacing=\"0\" cellpadding=\"8\" style=\"background-color:#FFFFFF;border:#CCC 1px" +
                " solid;\">\n      <tr>\n        <td><img src=\"");
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",1839,25,false);
        __w.Write(GARTATRO.General.PathPrefix());
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",1864,156,true);
        __w.Write("images/ralvorix.png\" width=\"124\" height=\"26\" hspace=\"0\" vspace=\"4\" border=\"0\" />" +
                "\n            <span style=\"float: right;margin-top: 4px;\">\n                ");
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",2020,63,false);
        // The Redirect me link back to Default.aspx appears only when the current user holds
        // WebsiteAccess. A user without it sees only the login link written after this block.
        if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.WebsiteAccess))
        {
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",2083,30,true);
            __w.Write("\n                    <a href=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",2113,25,false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",2138,71,true);
            __w.Write("Default.aspx\" class=\"returnToLogin\">\n                        <img src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",2209,25,false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",2234,154,true);
            __w.Write("images/return_arrow.png\" width=\"12\" height=\"12\" style=\"margin-right: 3px;\"/>" +
                    "\n                        Redirect me\n                    </a>\n      " +
                    "          ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",2388,5,false);
        }
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",2393,48,true);
        // The Return to login link is written on every request, whatever the user's permissions.
        __w.Write("\n                <br/>\n                <a href=\"");
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",2441,25,false);
        __w.Write(GARTATRO.General.PathPrefix());
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",2466,65,true);
        __w.Write("login.aspx\" class=\"returnToLogin\">\n                    <img src=\"");
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",2531,25,false);
        __w.Write(GARTATRO.General.PathPrefix());
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",2556,192,true);
        __w.Write(@"images/return_arrow.png"" width=""12"" height=""12"" style=""margin-right: 3px;""/>
                    Return to login
                </a>
            </span>
            <br />
            <br />
");
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",2748,35,false);
        // Only presence is tested. failed with any value, even an empty one as in ?failed=, shows
        // the message, while leaving the key out hides it.
        if ((Request["failed"] != null))
        {
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",2783,73,true);
            __w.Write("<span class=\"rred\">You have no access to this webpage.</span><br/><br />\n");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",2856,7,false);
        }
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",2863,78,true);
        __w.Write(@"

<table border=""0"" cellspacing=""0"" cellpadding=""2"">
  <tr>
    <td><img src=""");
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",2941,25,false);
        __w.Write(GARTATRO.General.PathPrefix());
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",2966,92,true);
        __w.Write(@"images/user.png"" width=""16"" height=""16"" /></td>
    <td><strong>User:</strong></td>
    <td>");
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",3058,337,false);
        __w.Write(HttpUtility.HtmlEncode((Request.IsAuthenticated ? ((Request.ServerVariables["AUTH_USER"] == "..\\Unauthenticated") ? "Built-in admin" : Request.ServerVariables["AUTH_USER"]) : ((GARTATRO.User.Current().UserDomain + "\\" + GARTATRO.User.Current().UserName) == "..\\Unauthenticated") ? "Built-in admin" : (GARTATRO.User.Current().UserDomain + "\\" + GARTATRO.User.Current().UserName))));
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",3395,39,true);
        __w.Write("</td>\n  </tr>\n  <tr>\n    <td><img src=\"");
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",3434,25,false);
        __w.Write(GARTATRO.General.PathPrefix());
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",3459,103,true);
        __w.Write("images/evinformation.png\" width=\"16\" height=\"16\" /></td>\n    <td><strong>R" +
                "eason:</strong></td>\n    <td>");
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",3562,489,false);
        // The reason follows a precedence order. A non-empty permission wins over a non-empty
        // permissions, and nowebsiteaccess counts only when it is exactly true. With none of these
        // the cell stays empty. For example, permission=X together with nowebsiteaccess=true
        // yields only the single-permission sentence.
        if ((!string.IsNullOrEmpty(Request["permission"])))
        {
            Response.Write("You are missing the following permission:");
        }
        else
        {
            if ((!string.IsNullOrEmpty(Request["permissions"])))
            {
                Response.Write("You are missing one of the following permissions:");
            }
            else
            {
                if ((Request["nowebsiteaccess"] == "true"))
                {
                    Response.Write("You have no rights granted to access this website");
                }
            }
        }
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",4051,16,true);
        __w.Write("</td>\n  </tr>\n  ");
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",4067,103,false);
        // The extra row appears when either value is non-empty. Both values are encoded and
        // written back to back with no separator, so permission=A with permissions=B,C shows AB,C.
        if (((!string.IsNullOrEmpty(Request["permission"])) 
                    || (!string.IsNullOrEmpty(Request["permissions"]))))
        {
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",4170,76,true);
            __w.Write("\n  <tr>\n    <td></td>\n    <td></td>\n    <td><span style=\'font-styl" +
                    "e:italic\'>");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",4246,27,false);
            __w.Write(HttpUtility.HtmlEncode(Request["permission"]));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",4273,28,false);
            __w.Write(HttpUtility.HtmlEncode(Request["permissions"]));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",4301,23,true);
            __w.Write("</span></td>\n  </tr>\n  ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",4324,37,false);
        }
        // The Logon row appears only for authenticated requests and shows the HTML-encoded
        // AUTH_TYPE server variable.
        if (Request.IsAuthenticated)
        {
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",4361,26,true);
            __w.Write("\n  <tr>\n    <td><img src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",4387,25,false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",4412,93,true);
            __w.Write("images/lock.png\" width=\"16\" height=\"16\" /></td>\n    <td><strong>Logon:</s" +
                    "trong></td>\n    <td>");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",4505,43,false);
            __w.Write(HttpUtility.HtmlEncode(Request.ServerVariables["AUTH_TYPE"]));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",4548,16,true);
            __w.Write("</td>\n  </tr>\n  ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",4564,5,false);
        }
        __PageInspector_EndRenderTracing(__w);
        __PageInspector_BeginRenderTracing(__w,@"/noaccess.aspx",4569,156,true);
        __w.Write(@"
</table><br />
</td>
      </tr>
    </table></td>
  </tr>
</table>
<br />
        <br />
        <br />
        <br />
        <br />
    </body>
</html>
");
        __PageInspector_EndRenderTracing(__w);
    }
    /// <summary>
    /// Resolves the trace helper type by assembly-qualified name without throwing, returning null
    /// when either the type or the named method is absent.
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
    /// Calls the static helper with a null target and does nothing when it was not found, so
    /// rendering never depends on tracing.
    /// </summary>
    private void __PageInspector_BeginRenderTracing(params global::System.Object[] parameters)
    {
        if ((global::ASP.noaccess_aspx.__PageInspector_BeginRenderTracingMethod != null))
        {
            global::ASP.noaccess_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
        }
    }
    
    private void __PageInspector_EndRenderTracing(params global::System.Object[] parameters)
    {
        if ((global::ASP.noaccess_aspx.__PageInspector_EndRenderTracingMethod != null))
        {
            global::ASP.noaccess_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
        }
    }
    
    /// <summary>
    /// Request.ValidateInput only marks Form, QueryString and Cookies for checking. The check
    /// happens when they are next read, and input that looks like markup then raises
    /// HttpRequestValidationException. Because this runs before rendering, every Request[...] read
    /// in the render step is covered.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        this.__BuildControlTree(this);
        this.AddWrappedFileDependencies(global::ASP.noaccess_aspx.__fileDependencies);
        Request.ValidateInput();
    }
    /// <summary>
    /// Returns a fixed hash value for this page type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetTypeHashCode()
    {
        return 1048835038;
    }
    /// <summary>
    /// Adds nothing to the base handler, so the inherited pipeline processes the request and ends
    /// in the render delegate.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override void ProcessRequest(global::System.Web.HttpContext context)
    {
        base.ProcessRequest(context);
    }
}
}
