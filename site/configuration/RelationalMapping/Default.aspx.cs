/*
 * Code-behind for the relation-types page. On load it checks the current user's website access,
 * then fills relationTypes through CF.RelationalMapping.Load; the page's render method then
 * iterates that table.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using GARTATRO;

public class configuration_RelationalMapping_Default : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Public so the render code can read it. It stays null until Page_Load assigns it.
    /// </summary>
    public System.Data.DataTable relationTypes;

    protected DefaultProfile Profile
    {
        get
        {
            return (global::System.Web.Profile.DefaultProfile)base.Context.Profile;
        }
    }

    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return (global::ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        // Passed by ref, so Load can replace the table instance, not only add rows to it.
        GARTATRO.CF.RelationalMapping.Load(ref relationTypes);
    }

}
