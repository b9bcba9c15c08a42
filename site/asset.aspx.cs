/*
 * Builds an asset page by handing its data tables to GARTATRO.WS.Asset.Load on each page load,
 * which receives them by reference together with the master page's asset table and sets the
 * dashboard flag through an out parameter.
 */
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using GARTATRO;

public class asset : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// Each table starts empty, so it is non-null even if Load leaves it unchanged.
    /// </summary>
    public DataTable DsEvents = new DataTable();
    public DataTable DsEvents1comp = new DataTable();
    public DataTable DsGroups = new DataTable();
    public DataTable DsHyperVGuest = new DataTable();
    public DataTable DsMacPartition = new DataTable();
    public DataTable DsSSHvolumes = new DataTable();
    public DataTable DsWhichHyperVHost = new DataTable();
    public DataTable DsWhichVmwareHost = new DataTable();
    public DataTable DsWarranty = new DataTable();
    public DataTable DsUps = new DataTable();
    public DataTable DsAntivirus = new DataTable();
    public DataTable DsAntivirusSoftware = new DataTable();
    /// <summary>
    /// Load sets this through an out parameter on every page load, so the initial false is always
    /// overwritten.
    /// </summary>
    public bool AssetDashboard = false;
    public int Tel = 0;
    public global::System.Globalization.NumberStyles numberStyle;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // The cast requires this page's master to be an assetmaster, or the call throws before
        // Load runs.
        GARTATRO.WS.Asset.Load(sender, e, ref DsEvents, ref DsEvents1comp, ref DsGroups, out AssetDashboard, ref DsWhichVmwareHost,
            ref DsWhichHyperVHost, ref DsSSHvolumes, ref DsMacPartition, ref DsHyperVGuest, ref DsWarranty,
            ref ((assetmaster)Master).DsAsset, ref DsUps, ref DsAntivirus, ref DsAntivirusSoftware);
    }
}
