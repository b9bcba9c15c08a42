using System;
using System.Web;
using System.Web.UI;
using GARTATRO;
using GARTATRO.Enums;

public partial class Configuration_Default : NoViewStatePage
{
	/// <summary>
	/// These public fields start at their defaults and are filled only by the single by-reference
	/// Load call in Page_Load.
	/// </summary>
	public bool FreeOrTrial;
	public string LicenseEdition;
	public LicenseStatus LicenseStatus;
	public string Validuntil;
	public System.Data.DataTable Dsservices;
	public string Serviceversion;
	public bool Updates;
	public string Webversion;

	public System.Data.DataTable agentlicenses;
	public System.Data.DataTable standardlicense;
	public System.Data.DataTable apikeys;
	public bool standardused;
	public int activeagents;

	public bool agenttrial;
	public string agenttrialvalidto;

	public int trialleft;

	protected void Page_Load(object sender, EventArgs e)
	{
		// The permission check comes first, so the Load call below runs only after it returns.
		GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);
		// Each field is passed by ref, so this call writes its results straight into them; the
		// arguments must match the order of Load's parameters.
		GARTATRO.CF.Default.Load(ref FreeOrTrial, ref Dsservices, ref LicenseEdition, ref LicenseStatus, ref Serviceversion, ref Validuntil, ref Webversion, ref Updates, ref agentlicenses, ref standardlicense, ref standardused, ref apikeys, ref activeagents, ref agenttrial, ref agenttrialvalidto, ref trialleft);
	}
}
