// licensecalc, the code-behind of ~/Software/licenses/licensecalc.aspx (software licence compliance), which no file of the
// first commit holds: ASP.software_licenses_licensecalc_aspx derives from it and renders dscomputers (per licence: its
// software, the number installed, the number licensed, what is missing and its price). Written as its twin licensecalcos
// (the operating systems' licences) is: the rows come from the named query web50licenses (tsysDBObjects).
public class licensecalc : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public System.Data.DataTable dscomputers;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.ViewLicenseCompliance);
        dscomputers = GARTATRO.DB.ExecuteObject("web50licenses", true, new System.Data.IDbDataParameter[0]);
    }
}
