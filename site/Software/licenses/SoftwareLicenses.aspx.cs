/*
 * Page code-behind that, on each load, checks the current user against the EditLicenseCompliance
 * permission and only then loads software license data into a table the page exposes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;
using System.Web.Profile;
using System.Data;
using GARTATRO.CF;
using GARTATRO.Enums;
using GARTATRO.Exceptions;


public partial class Software_licenses_SoftwareLicenses : NoViewStatePage
{
    /// <summary>
    /// Null until Page_Load runs.
    /// </summary>
    public DataTable TblLicenses;

    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditLicenseCompliance);
        // Passed by ref, so the loader can assign a new table to the field.
        LicenseTracking.LoadSoftwareLicences(ref TblLicenses);
    }
}
