/*
 * Dashboard configuration page whose load checks the current user for the EditConfiguration
 * permission, then fills three public tables through one shared loader.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using GARTATRO;

public partial class configuration_Dashboard_Default : GARTATRO.NoViewStatePage
{
    public DataTable Advancedsettings;
    public DataTable Pages;
    public DataTable Reportpages;

	protected void Page_Load(object sender, EventArgs e)
	{
		GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        // Passed by ref so the loader can assign the tables to these fields, which stay null until
        // this call.
        GARTATRO.CF.Dashboard.Load(ref this.Advancedsettings, ref this.Pages, ref this.Reportpages);
	}
}
