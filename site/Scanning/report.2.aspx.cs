/*
 * Loads a scanning report page by checking the ManageScanning permission and then having a shared
 * loader fill the page's public report fields.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class reporttest : GARTATRO.NoViewStatePage
{
    public string url;
    public string title;
    public string reportname;
    public string dbparams;
    public bool isreadonly;
    public DataTable dschanges;
    public DataTable ScanServers;
    public int licensedAssets;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check runs before the report is loaded.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.ManageScanning);

        // The fields are passed by ref so the loader can assign them directly on this page
        // instance.
        GARTATRO.WS.Reportaspx.Report_Load(sender, e, ref url, ref title, ref reportname, ref dbparams, ref isreadonly, ref dschanges, ref licensedAssets);
    }
}
