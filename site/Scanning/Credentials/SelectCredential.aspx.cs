/*
 * Code-behind for a credential selection page: load checks the scanning-credentials permission,
 * then fills three tables the markup reads (results from a CF loader, IP ranges from the database,
 * cached scan servers), and GetType turns a stored type code into a label.
 */
using System;
using System.Data;

using GARTATRO;
using GARTATRO.Enums;

public partial class Configuration_Credentials_SelectCredential : NoViewStatePage
{
    // the result DataTable.
    public DataTable Result;
    public DataTable IPranges;
    public DataTable ScanServers;
    protected System.Web.UI.HtmlControls.HtmlForm Form1; // its designer file stands nowhere

    #region Page_Load

    protected void Page_Load(object sender, System.EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessScanningCredentials);

        Result = GARTATRO.CF.Credentialsactions.SelectLoad(sender, e);
        // Keeps ranges whose start and end exceed three characters, ordered numerically by
        // Ipstart's first then second dotted octet, so 10.2.x sorts before 10.10.x.
        IPranges = DB.ExecuteDataset("SELECT Servername, Ipstart, Ipend, IprangeID FROM tsysIPScanRanges WHERE LEN(Ipstart) > 3 AND LEN(Ipend) > 3 ORDER BY CAST(SUBSTRING(tsysIPScanRanges.Ipstart, 1, CHARINDEX('.', tsysIPScanRanges.Ipstart) - 1) AS INT), CAST(SUBSTRING(tsysIPScanRanges.Ipstart, \n" +
                                     "                                             CHARINDEX('.', tsysIPScanRanges.Ipstart) + 1, CHARINDEX('.', SUBSTRING(tsysIPScanRanges.Ipstart, CHARINDEX('.', tsysIPScanRanges.Ipstart) + 1, \n" +
                                     "                                             LEN(tsysIPScanRanges.Ipstart))) - 1) AS INT)");
        ScanServers = DB.GetDataFromCache(false, 30, "web60scanServers", "SELECT * FROM tsysASServers ORDER BY Servername");
    }

    #endregion

    /// <summary>
    /// Codes 2 and 5 both give "SNMP"; codes outside 1 to 6 give "error", and a null type throws on
    /// ToString.
    /// </summary>
    public string GetType(Object type)
    {
        switch (type.ToString())
        {
            case "1": return "Windows";
            case "2": return "SNMP";
            case "5": return "SNMP";
            case "3": return "SSH";
            case "4": return "VMware";
            case "6": return "SSH certificate";
            default: return "error";

        }
    }
}
