using System;
using System.Web.UI.WebControls;
using GARTATRO;
using LS.CustomForm;
using GARTATRO.Enums;

public partial class configuration_Authorization_AuthorActions : NoViewStatePage
{     
	protected void Page_Load(object sender, EventArgs e)
    {
        User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AssetInfo);	
        GARTATRO.CF.AssetmappingActions.Load(sender, e);
    }  
}
