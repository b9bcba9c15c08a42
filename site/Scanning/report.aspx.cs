/*
 * Checks the current user's permissions on page load, requiring one more permission for a
 * particular det request value, then passes every public field by reference to
 * Reportaspx.Report_Load.
 */
using System;
using System.Web;
using System.Web.SessionState;
using GARTATRO.WS;

public partial class reporttest : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// These fields start unset; whatever Report_Load assigns to them through ref is what they hold
    /// afterwards.
    /// </summary>
    public string url;
    public string title;
    public string reportname;
    public string dbparams;
    public bool isreadonly;
    public System.Data.DataTable dschanges;
    public int licensedAssets;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
        // The indexer checks query string, form, cookies and server variables, and the match is
        // exact and case-sensitive.
        if (System.Web.HttpContext.Current.Request["det"] == "web50scannedlicensekeys")
        {
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
        }

        // Runs after both permission checks, in that order.
        GARTATRO.WS.Reportaspx.Report_Load(sender, e, ref url, ref title, ref reportname, ref dbparams, ref isreadonly, ref dschanges, ref licensedAssets);
    }
}
