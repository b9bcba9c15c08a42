/*
 * Checks the caller's scanning-target permission, then fills the page's public fields with
 * scanning queue data on each request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;

public partial class Scanning_ScanningQueue_Default : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public System.Data.DataTable Ipscanp;
    public int Ipscanproc;
    public string Scanserver;
    public System.Data.DataRow Serverinfo;
    public System.Data.DataTable Servers;
    public System.Data.DataTable Windowsscanning;
    public int Windowsscanproc;
    public string license;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The check comes first so that the queue data is loaded only after it returns.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessScanningTargets);
        // All eight public fields are passed by reference, so this one call fills them.
        GARTATRO.CF.ScanningQueue.Load(ref Ipscanp, ref Ipscanproc, ref Scanserver, ref Serverinfo, ref Servers, ref Windowsscanning, ref Windowsscanproc, ref license);
    }
}
