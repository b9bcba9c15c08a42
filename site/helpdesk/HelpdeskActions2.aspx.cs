/*
 * Code-behind for a helpdesk page whose fields cover mail settings (SMTP and incoming server,
 * port, address, folders, SSL, authentication, credentials) and several forms; Page_Load checks
 * the current user's website access, then hands the request to GARTATRO.WS.HelpdeskActions2.Load.
 */
using System;
using System.Web;
using System.Net.Mail;
using GARTATRO;
using System.Web.UI.WebControls;


public partial class helpdesk_HelpdeskActions2 : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlForm customticketsfilterfrm;
    protected System.Web.UI.WebControls.TextBox SMTPserver;
    protected System.Web.UI.WebControls.TextBox SMTPport;
    protected System.Web.UI.WebControls.TextBox mailserver;
    protected System.Web.UI.WebControls.TextBox serverport;
    protected System.Web.UI.WebControls.TextBox address;
    protected System.Web.UI.WebControls.TextBox displayname;
    protected System.Web.UI.WebControls.TextBox inboxfolders;
    protected System.Web.UI.WebControls.TextBox archivefolder;
    protected System.Web.UI.WebControls.TextBox ignoredfolder;
    protected System.Web.UI.WebControls.CheckBox ssl;
    protected System.Web.UI.WebControls.CheckBox authentication;
    protected System.Web.UI.WebControls.TextBox username;
    protected System.Web.UI.WebControls.TextBox password;
    protected System.Web.UI.HtmlControls.HtmlForm hdfirstrunfrm;
    protected System.Web.UI.HtmlControls.HtmlForm frmaddtask;
    protected System.Web.UI.HtmlControls.HtmlForm frmmergetickets;
    protected System.Web.UI.HtmlControls.HtmlForm mergefrm;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before the delegated Load, so the access check comes ahead of any page work.
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        GARTATRO.WS.HelpdeskActions2.Load(sender, e);
    }
}
