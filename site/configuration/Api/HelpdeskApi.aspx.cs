/*
 * On load, checks the current user for the EditConfiguration permission, then fills the public
 * apikeys table through a ref argument.
 */
using System;

public class configuration_Api_HelpdeskApi : GARTATRO.NoViewStatePage {
    public System.Data.DataTable apikeys;

    protected void Page_Load(object sender, EventArgs e) {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        GARTATRO.WS.ApiKeys.Load(ref apikeys);
    }
}
