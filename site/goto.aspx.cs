/*
 * Serves a goto page: it checks the current user's website access, then passes the request to
 * GARTATRO.WS.Goto.Load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

/// <summary>
/// IReadOnlySessionState gives the page read-only session access, so ASP.NET does not take the
/// exclusive session lock for its requests.
/// </summary>
public class Gotopage : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // This is a per-user check made through the current user, unlike the site-wide check on
        // the scan status page, and it runs before Goto.Load.
        GARTATRO.User.Current().CheckUserWebsiteAccess();

        GARTATRO.WS.Goto.Load(sender,e);
    }

    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
