using System;

public partial class Rescan : LS.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.RescanAsset);
        LS.WS.Rescan.Load(sender, e);
    }
}
