/*
 * Loads Windows license data into a public table on page load, after a permission check on the
 * current user.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using GARTATRO;
using System.Data.SqlClient;

public partial class Software_licenses_WindowsLicenses : GARTATRO.NoViewStatePage
{

    public DataTable Tbloslicenses;


    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.ViewLicenseCompliance);
        
        // Passed by ref so the call can assign the field itself.
        GARTATRO.CF.LicenseTracking.LoadWindowsLicences(ref Tbloslicenses);
    }
}
