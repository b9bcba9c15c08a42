/*
 * Web page that checks the current user for the scanning-targets permission on load, then passes
 * the load event to a shared CustomScanningActions handler.
 */
using System;
using GARTATRO;

public class Scanning_CustomScanning_CustomScanningActions : GARTATRO.NoViewStatePage
{
    protected System.Web.UI.WebControls.TextBox txtfilename;
    protected System.Web.UI.WebControls.CheckBox fEnabled;
    protected System.Web.UI.WebControls.DropDownList Rrootkey;
    protected System.Web.UI.WebControls.TextBox txtRegpath;
    protected System.Web.UI.WebControls.TextBox txtRegvalue;
    protected System.Web.UI.WebControls.CheckBox REnabled;
    protected System.Web.UI.HtmlControls.HtmlForm Form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check runs before the shared load call, so that handler runs only after
        // the check returns.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessScanningTargets);
        // The page's own sender and arguments are forwarded unchanged.
        GARTATRO.CF.CustomScanningActions.Load(sender, e);
    }
}
