/*
 * Backs the wizard page: initialisation creates the current user and checks website access, and
 * loading hands off to GARTATRO.WS.Wizard.Load, passing the page's public fields by reference
 * along with several of its controls.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.SessionState;
using System.IO;
using System.Data.SqlClient;
using GARTATRO;
using GARTATRO.Enums;

public partial class Wizard : GARTATRO.NoViewStatePage, IRequiresSessionState
{
    public string ServerName;
    public string DNSDomainName;
    public string NetbiosName;
    public bool IsDomain;
    public string Currentuser;
    /// <summary>
    /// Only IPstart, IPend, ScanIP, ScanDom and lblDomain are passed to Load; the other controls
    /// are not used in this code.
    /// </summary>
    protected TextBox IPstart;
    protected TextBox IPend;
    protected CheckBox ScanIP;
    protected CheckBox ScanDom;
    protected Label lblDomain;
    protected GARTATRO.CustomControls.LsPasswordControl passwordControlWin;
    protected TextBox SNMPcom;
    protected TextBox SSHUsername;
    protected GARTATRO.CustomControls.LsPasswordControl passwordControlSSH;
    protected TextBox VMwareUsername;
    protected GARTATRO.CustomControls.LsPasswordControl passwordControlVMware;
    protected System.Web.UI.WebControls.RadioButtonList dateformat;
    protected System.Web.UI.HtmlControls.HtmlForm frmwizard;

    #region path
    protected void Page_init(object sender, EventArgs e)
    {
        GARTATRO.User.Create();
        GARTATRO.General.CheckWebsiteAccess();
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
       // Ref arguments let Load assign ServerName, DNSDomainName, NetbiosName, IsDomain and
       // Currentuser on the page.
       GARTATRO.WS.Wizard.Load(sender, e, ref ServerName, ref DNSDomainName, ref NetbiosName, ref IsDomain, ref Currentuser, IPstart, IPend, lblDomain, ScanIP, ScanDom);
    }

}
