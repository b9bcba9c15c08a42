/*
 * On each page load, checks the current user for the EditConfiguration permission, then calls
 * HelpdeskLookActions.Load.
 */
using System;
using GARTATRO;
using GARTATRO.CF;
using System.Web;

public partial class configuration_HelpdeskLook_HelpdeskLookActions : GARTATRO.NoViewStatePage
{

    protected void Page_Load(object sender, EventArgs e)
    {
		// Verify if user has required roles
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        // Keep this call after the role check.
        GARTATRO.CF.HelpdeskLookActions.Load();

    }



}
