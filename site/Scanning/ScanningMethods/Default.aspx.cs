/*
 * Serves the scanning-methods page: after a permission check, one call to
 * GARTATRO.CF.ScanningMethods.Load fills the public fields, and GetType turns scan type codes into
 * labels.
 */
using System;
using GARTATRO;

public partial class Scanning_ScanningMethods_ScanServer : GARTATRO.NoViewStatePage
{
    public System.Data.DataTable OUfilter;
    public string Scanserver;
    public System.Data.DataTable ServerDetails;
    public System.Data.DataTable Servers;
    public System.Data.DataTable Sitefilter;
    public System.Data.DataTable ReportScan;
    public int licensedAssets;
    public System.Data.DataTable DomainControllers;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessScanningTargets);
        // Each field is passed by ref so Load can assign it directly; arguments bind by position,
        // so their order must match Load's parameters.
        GARTATRO.CF.ScanningMethods.Load(
            ref Scanserver,
            ref ServerDetails,
            ref OUfilter,
            ref Sitefilter,
            ref Servers,
            ref ReportScan,
            ref licensedAssets,
            ref DomainControllers
        );
    }

    public string GetType(object type)
    {
        // Matching on the string form means an int 4 and the string "4" both give VMware; codes 2
        // and 5 both give SNMP, and any other code gives "error".
        switch (type.ToString())
        {
            case "1":
                return "Windows";
            case "2":
                return "SNMP";
            case "3":
                return "SSH";
            case "4":
                return "VMware";
            case "5":
                return "SNMP";
            case "6":
                return "SSHCertificate";
            default:
                return "error";
        }
    }
}
