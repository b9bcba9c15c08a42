using System;
using System.Web;
using System.Web.Security;

/// <summary>
/// Controls any interaction involving a HelpdeskUser such as changing its ticket types.
/// </summary>
public partial class configuration_HelpdeskUsers_HelpdeskUsersActions : LsConfigPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        checkAccessAgent(enumAdminAreas.Helpdesk, enumActions.Change);
    }
}
