/*
 * Handles page load by running the current user's role check for EditConfiguration, then passing
 * the load event to ServerOptionsActions.Load.
 */
using System;
using GARTATRO.Enums;

public class configuration_ServerOptions_ServerOptionsActions : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);

        GARTATRO.CF.ServerOptionsActions.Load(sender, e);
    }
}
