/// <summary>
/// On page load, checks the current user for the scanning-targets permission, then has a shared
/// loader fill two public data tables; session state is requested read-only.
/// </summary>
public class Scanning_ScanningMethods_IpRangeSchedule : global::GARTATRO.NoViewStatePage, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState {
    
    protected global::System.Web.UI.HtmlControls.HtmlForm frmEditIpRangeSchedule;
    
    protected void Page_Load(object sender, System.EventArgs e) {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessScanningTargets);
        // Both tables go by ref, so the loader may replace them; each starts as an empty table, so
        // neither is null beforehand.
        GARTATRO.CF.ScanningServerActions.LoadOptions(sender, e, ref OptionInformations, ref SiteInformation);
    }
    public System.Data.DataTable OptionInformations = new System.Data.DataTable();
    public System.Data.DataTable SiteInformation = new System.Data.DataTable();
}
