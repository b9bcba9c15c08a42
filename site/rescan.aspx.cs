/*
 * Checks the rescan permission for the current user before passing loading to the rescan handler.
 */
using System;

public partial class Rescan : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.Rescan);
        GARTATRO.WS.Rescan.Load(sender, e);
    }
}
