/*
 * Page code-behind that runs a role check, loads one credential's details on a first editcred
 * request, then passes every load to a shared handler.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class configuration_Credentials_credentialsactions : GARTATRO.NoViewStatePage
{
    public DataTable Credentials;
    // the page's controls (their designer file stands nowhere)
    protected HtmlForm frmNewCredentials, frmEditCredentials, Form1, importForm;
    protected HtmlGenericControl lblLogin, lblPassword;
    protected HtmlInputText login;
    protected CheckBox chkWinp, ScanSSHLink;
    protected FileUpload FileText;
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessScanningCredentials);
        // Request[] also searches form, cookies and server variables; on postbacks Credentials
        // stays null.
        if ((!Page.IsPostBack && (Request["action"] == "editcred")))
        {
            // int.Parse throws when id is missing or not numeric, e.g. id=abc.
            Credentials = GARTATRO.CF.Credentialsactions.Loadcreddetails(int.Parse(Request.QueryString["id"]));
        }
        // Runs on postbacks too, after Credentials may be set.
        GARTATRO.CF.Credentialsactions.Load(sender, e);
    }
}
