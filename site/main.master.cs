/*
 * Master page for asset-management pages. Before content renders, it sends unauthenticated
 * visitors who lack a custom-auth session to the login page and records a return URL. It sends
 * users without the asset-management permission to the helpdesk. It then fills its public fields
 * in one MainMaster.Init call. Page_PreInit repeats the login check and checks the same permission
 * through CheckRoleRedirect.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Data;
using GARTATRO;
using GARTATRO.WS;
using GARTATRO.Models;
using System.Collections.Specialized;

public partial class SiteMaster : System.Web.UI.MasterPage
{
    /// <summary>
    /// These and the fields below are filled by MainMaster.Init through out or ref parameters.
    /// </summary>
    public DataTable dsTabs, dsassetgroups, dsdevices, dsdomains;
    public string webversion;
    public List<Dictionary<string,string>> serviceversions;
    public DataTable dsstates, dsreports;
    /// <summary>
    /// Starts as an empty dictionary, so the ref argument passes Init an existing instance that it
    /// may fill or replace.
    /// </summary>
    public Dictionary<int,HDShortcut> hdshortcuts = new Dictionary<int, HDShortcut>();
    public bool kbenabled;
    public string banner;
    public DataTable dsassetgroupsDynamic, ScanServers, dsiplocation;
    public OrderedDictionary lasttickets;
    public int[] reportamounts;
    public DataTable hdSettings;
    public GARTATRO.WS.Exclude.JsHelpdeskCache hdcache;
    public bool showrolechanges;
    public int assetCount;
    public bool sendData, IISServer, SQLServer;
    #region Properties

    /// <summary> 
    /// Gets the application's <see cref="P:HttpApplication.Profile">Profile</see> object.
    /// </summary>
    /// <value>
    /// An HttpProfile object representing the user's <see cref="P:HttpApplication.Profile">Profile</see> properties.
    /// </value>
    protected System.Web.Profile.DefaultProfile Profile
    {
      get
      {
        return (global::System.Web.Profile.DefaultProfile)Context.Profile;
      }
    }

    /// <summary>
    /// Gets the instance of the <see cref="P:HttpContext.ApplicationInstance">ApplicationInstance</see> <see cref="T:System.Web.HttpApplication">HttpApplication</see> in the HTTP pipeline.
    /// </summary>
    /// <value>
    /// An <see cref="T:System.Web.HttpApplication">HttpApplication</see> that represents the current <see cref="P:HttpContext.ApplicationInstance">ApplicationInstance</see> that is processing a Web request.
    /// </value>
    protected global::ASP.global_asax ApplicationInstance
    {
      get
      {
        return (global::ASP.global_asax)Context.ApplicationInstance;
      }
    }
#endregion
    protected void Page_Init(object sender, EventArgs e)
    {
        System.Web.HttpContext ctx = System.Web.HttpContext.Current;
        // A redirect happens only when the identity is unauthenticated and there is either no
        // Webuser session or no custom auth. For example, an anonymous request with a Webuser
        // session whose user has CustomAuth set passes through.
        if (!ctx.User.Identity.IsAuthenticated)
        {
            if (Session["Webuser"] == null || !User.Current().CustomAuth)
            {
                // The current URL is saved before the redirect so the login page can return to it.
                HelpdeskActions.SetLoginReturn(ctx.Request.Url.AbsoluteUri);
                // Redirect(string) ends the response by aborting the thread, so the later steps
                // don't run for this request.
                System.Web.HttpContext.Current.Response.Redirect(General.PathPrefix() + "login.aspx");
            }
        }

        // Runs even for authenticated users, so logging in is not enough without the
        // asset-management permission.
        if (!User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement))
        {
            Response.Redirect(General.PathPrefix()+"helpdesk");
        }

        Server.ScriptTimeout = 600;
        // Out arguments must be assigned by Init. Ref arguments keep their current values unless
        // Init changes them. Because of the redirects above, Init only runs for requests that
        // passed both checks.
        MainMaster.Init(sender, e, out this.dsTabs, out this.dsdomains, out this.dsdevices, out this.dsassetgroups, ref this.browsercheck, out this.Updatecheck, out this.webversion, out this.serviceversions, ref this.dsstates, ref this.dsreports, ref this.kbenabled, ref this.banner, ref this.dsassetgroupsDynamic, ref this.ScanServers, ref this.lasttickets, ref this.reportamounts, ref this.hdshortcuts, ref this.hdSettings, ref this.hdcache, ref this.showrolechanges, ref this.dsiplocation, ref this.assetCount, ref this.sendData, ref this.IISServer, ref this.SQLServer);
    }
    
    protected void Page_PreInit(object sender, EventArgs e)
    {
        System.Web.HttpContext ctx = System.Web.HttpContext.Current;
        if (!System.Web.HttpContext.Current.User.Identity.IsAuthenticated)
        {
            if (Session["Webuser"] == null || !User.Current().CustomAuth)
            {
                    HelpdeskActions.SetLoginReturn(ctx.Request.Url.AbsoluteUri);
                    ctx.Response.Redirect(General.PathPrefix() + "login.aspx");
            }
        }
        // Runs for every request that reaches this line, whether or not it went through the login
        // branch.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
    }

    /// <summary>
    /// Filled by Init: browsercheck by ref and Updatecheck by out.
    /// </summary>
    public bool Updatecheck, browsercheck;
}
