/*
 * Checks admin access on page load, then reads the current user's license into two protected
 * properties: its status, and whether the edition is Free or Trial.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using GARTATRO;

public partial class Configuration_Default : System.Web.UI.Page
{
    protected LicenseStatus LicenseStatus { get; private set; }
    protected bool FreeOrTrial { get; private set; }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before any license value is read.
        DA.check_admin();

        GARTATRO.User Current_user = GARTATRO.User.Current();
  
        GARTATRO.License Lic = Current_user.License;

        LicenseStatus = Lic.Status;
        // True for either the Free or the Trial edition; any other edition gives false.
        FreeOrTrial = GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Free || GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Trial;
    }
}
