/*
 * Checks an asset-management permission for the current user, then fills six public tables from a
 * single Load call.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;
using GARTATRO.Enums;

public partial class softcomp : NoViewStatePage {

    /// <summary>
    /// Each table starts empty, so the fields are non-null even before Load runs.
    /// </summary>
    public DataTable DsSoftware = new DataTable();
    public DataTable DsSerials = new DataTable();
    public DataTable DsAntivirus = new DataTable();
    public DataTable DsAntivirusSoftware = new DataTable();
    public DataTable DsFeatures = new DataTable();
    public DataTable DsSqlServer = new DataTable();

    protected void Page_Load(object sender, EventArgs e) {
        // The permission check runs before any data is fetched.
        GARTATRO.User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);
        // Passing by ref lets Load replace any of the tables with new instances.
        GARTATRO.WS.Softcomp.Load(ref DsSoftware, ref DsSerials, ref DsAntivirus, ref DsAntivirusSoftware, ref DsFeatures, ref DsSqlServer);
    }

}
