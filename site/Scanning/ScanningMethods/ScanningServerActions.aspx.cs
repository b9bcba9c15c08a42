/*
 * Code-behind for a scanning-target page: on each load it checks the current user against the
 * AccessScanningTargets permission, asks ScanningServerActions.Load to fill the page's data
 * fields, and then records the requested action. The public fields get their values only through
 * Load's ref parameters and the request, so they are set only after Page_Load has run.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO;
using GARTATRO.CF;
using GARTATRO.Enums;

public partial class Scanning_ScanningMethods_ScanningServerActions : GARTATRO.NoViewStatePage
{
    #region Controls

    protected FileUpload FileText;
    protected Button btnOK;
    protected HtmlForm frmUploadScanningText;
    protected TextBox exclude;
    protected HtmlForm Form4;
    protected FileUpload FileUpload;
    protected HtmlForm importForm;
    protected TextBox excludewindows;
    protected HtmlForm Form6;
    protected TextBox Target;
    protected TextBox DomDNS;
    protected TextBox Adsi;
    protected TextBox DomNetbios;
    protected TextBox WorkgroupTxt;
    protected TextBox txtIpStart;
    protected TextBox txtIpend;
    protected TextBox txtPingTimeout;
    protected CheckBox chPing;
    protected CheckBox savePingedId;
    protected CheckBox chWindows;
    protected CheckBox chNewWindowsOnly;
    protected CheckBox chNoSSH;
    protected TextBox SSHPort;
    protected TextBox SIPPort;
    protected CheckBox chMon;
    protected CheckBox chTue;
    protected CheckBox chWed;
    protected CheckBox chThu;
    protected CheckBox chFri;
    protected CheckBox chSat;
    protected CheckBox chSun;
    protected CheckBox chRecur;
    protected HtmlInputText txtRecurr;
    protected CheckBox DNSCheck;
    protected CheckBox enabledcheck;
    protected HtmlForm addscanningtargetfrm;
    protected HtmlForm acteditscantargetFrm;
    protected HtmlForm editExclusionfrm;
    protected HtmlForm delExcludefrm;

    #endregion

    #region Fields

    /// <summary>
    /// Raw "action" value from the request; null when the request does not carry one.
    /// </summary>
    public string Action;
    public DataTable AssetTypes;
    public DataTable assetGroups;
    public DataTable Reports;
    public DataRow CurrentInformation;
    public DataTable OUFilters;
    public DataTable SiteFilters;
    public DataRow CurrentDomainController;

    #endregion

    #region Properties

    /// <summary>
    /// Hides the inherited Profile with a typed view of Context.Profile; the cast throws if the
    /// profile is of another type.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    /// <summary>
    /// Typed view of the running application object; like Profile, the cast throws if the instance
    /// is not global_asax.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    #endregion

    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check is made before any data is loaded or the action is read.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessScanningTargets);
        // Every argument is passed by ref, so Load assigns the page's fields directly instead of
        // returning them.
        ScanningServerActions.Load(
            ref AssetTypes,
            ref assetGroups,
            ref Reports,
            ref CurrentInformation,
            ref OUFilters,
            ref SiteFilters,
            ref CurrentDomainController
        );
        // The Request indexer searches the query string, form, cookies and server variables in
        // turn, so the action may come from any of them.
        Action = Request["action"];
    }
    #endregion
}
