/*
 * Runs the SQL Server license calculation procedure for the current web user on each page load and
 * keeps three of its result tables in protected fields for the page markup to read.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bvba.LansweeperWebService.Components;

public partial class licensecalsSQL : GARTATRO.NoViewStatePage
{
    protected DataTable licenseTypes;
    protected DataTable dscomputers;
    protected DataTable missingLicenses;

    protected void Page_Load(object sender, EventArgs e)
    {
        // A null user name becomes empty, and single quotes are doubled so the name stays inside
        // the quoted SQL literal.
        string ls_StrReportStart = "exec Web1DcalculateNewSOFTlic @id ='SQLServerTab',@UserName='" + (GARTATRO.General.GetCurrentWebUserName() ?? "").Replace("'", "''") + "'";
        System.Data.DataSet AD_Query = bvba_BvbaConnector.ExecuteStoreProcedureReturnDS(ls_StrReportStart, "LSServiceConnection");

        // Tables are looked up by name; a missing name yields null for that field.
        missingLicenses = AD_Query.Tables["Table1"];
        licenseTypes = AD_Query.Tables["Table2"];
        dscomputers = AD_Query.Tables["Table3"];
    }

}
