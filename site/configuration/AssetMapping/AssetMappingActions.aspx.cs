/*
 * Page load checks the current user for the EditConfiguration permission, then hands the unchanged
 * load event to AssetmappingActions.Load.
 */
using System;
using System.Web.UI.WebControls;
using GARTATRO;
using GARTATRO.Enums;

public partial class configuration_Authorization_AuthorActions : NoViewStatePage
{     
	protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);	
        // Runs only after the permission check above.
        GARTATRO.CF.AssetmappingActions.Load(sender, e);
    }  
}
