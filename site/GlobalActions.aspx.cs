/*
 * Page deriving from GARTATRO.NoViewStatePage whose Load event passes sender and arguments
 * unchanged to GARTATRO.WS.GlobalActions.Load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using GARTATRO;
using System.Web.Profile;

public partial class GlobalActions : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState, IReadOnlySessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.WS.GlobalActions.Load(sender, e);
    }
}
