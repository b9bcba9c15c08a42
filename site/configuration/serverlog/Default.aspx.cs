/*
 * Server log configuration page: it checks the current user's EditConfiguration permission, then
 * has one shared loader fill the server table, scan server and result table.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using GARTATRO;
using GARTATRO.Enums;

public partial class configuration_SystemErrors_Default : GARTATRO.NoViewStatePage { 
    #region Properties
    public DataTable Result;
  // variables for servers page
    public DataTable Servers;
    public string Scanserver;
    #endregion

    #region Page load funcions
    protected void Page_Load(object sender, EventArgs e) {
        // The role check runs before any data is loaded.
        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);
        // The three fields are passed by ref so the loader can assign them directly; until then
        // they keep their default null.
        GARTATRO.CF.ServerLog.Load(ref Servers, ref Scanserver, ref Result);
    }
    #endregion
}
