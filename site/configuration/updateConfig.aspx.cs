/*
 * Backs a configuration update page: after the edit-configuration permission check, a Load routine
 * receives the server table and two flags by reference.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Configuration_updateConfig : GARTATRO.NoViewStatePage
{
    public bool multipleServers;
    public bool customReports;
    /// <summary>
    /// Starts as an empty table; Load gets it by ref, so it may fill this instance or replace it
    /// outright.
    /// </summary>
    public DataTable scanservers = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        GARTATRO.CF.UpdateConfig.Load(ref scanservers, ref multipleServers, ref customReports);
    }
}
