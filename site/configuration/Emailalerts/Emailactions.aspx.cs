/*
 * Serves the email actions configuration page: each load first checks the current user for the
 * EditConfiguration permission, then the shared Emailactions.Load call fills the public Result
 * table and AlertID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mail;

public class Configuration_Emailalerts_Emailactions : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{

    public int AlertID;
    public DataTable Result;
    public DataTable dt;
    protected TextBox Mailgroup;
    protected TextBox Members;
    protected HtmlForm frmaddmailreport;
    protected ListView lstreports;
    protected HtmlForm frmAddeventlogalert;
    protected ListView lstAlertDetails;
    protected TextBox Filter;
    protected HtmlForm frmAddfilter;
    protected HtmlForm Form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The role check runs before any alert data is loaded.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        // Both fields are passed by reference so the call can assign them directly.
        GARTATRO.CF.Emailactions.Load(ref Result, ref AlertID);

    }
}
