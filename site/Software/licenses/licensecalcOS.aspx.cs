/*
 * Loads the operating system license compliance page: checks the current user's permission, fills
 * a public table from a named database routine, then sets the title.
 */
using System;
public class licensecalcos : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
	public System.Data.DataTable dscomputers;
		    	
    protected new System.Web.Profile.DefaultProfile Profile
	{
		get
		{
			return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
		}
	}
    
    protected new ASP.global_asax ApplicationInstance
	{
		get
		{
			return ((ASP.global_asax)(this.Context.ApplicationInstance));
		}
	}
	
	protected void Page_Load(object sender, EventArgs e)
	{
		// Runs before the query, so the data is fetched only after this check returns.
		GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.ViewLicenseCompliance);
		// Passes an empty parameter array, so the routine is called without arguments.
		dscomputers = GARTATRO.DB.ExecuteObject("web50OSlicenses", true, new System.Data.IDbDataParameter[0]);
		this.Page.Header.Title = "Operating system license compliance | Software";
	}
}
