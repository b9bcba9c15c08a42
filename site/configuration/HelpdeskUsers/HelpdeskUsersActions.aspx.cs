/*
 * Page whose load event passes its two public tables by reference to
 * GARTATRO.CF.HelpdeskUsersActions.Load, along with the sender and event arguments.
 */
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.Compilation;
using System.Data;


public partial class configuration_HelpdeskUsers_HelpdeskUsersActions : GARTATRO.NoViewStatePage {
	public DataTable data = new DataTable();
	public DataTable userdoms = new DataTable();

	#region profile
	protected new ASP.global_asax ApplicationInstance {
		get { return (ASP.global_asax)this.Context.ApplicationInstance; }
	}

	protected new System.Web.Profile.DefaultProfile Profile {
		get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
	}

	#endregion

	protected void Page_Load(object sender, System.EventArgs e) {
		// Because of ref, the helper may assign new tables to these fields; the initializers mean
		// they start as empty tables rather than null.
		GARTATRO.CF.HelpdeskUsersActions.Load(sender, e, ref data, ref userdoms);
	}
}
