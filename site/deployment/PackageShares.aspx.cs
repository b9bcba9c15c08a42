using System.Web.UI;
using System.Web.UI.WebControls;

using GARTATRO;

public partial class deployment_PackageShares : System.Web.UI.Page
{
    // written (the class stood empty): what the page's markup renders, loaded by GARTATRO.CF.PackageShares.Load
    public System.Data.DataTable IprangeLocations;
    public System.Data.DataRow PackageShare;
    public System.Data.DataRow Settings;
    public bool hasherror;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.Deployment);
        GARTATRO.CF.PackageShares.Load(ref IprangeLocations, ref PackageShare, ref Settings, ref hasherror);
    }
}
