/*
 * Code-behind for the relation-type actions page. Page_Load checks the current user against the
 * EditConfiguration permission, then passes its own sender and event arguments to
 * CF.RelationalMappingActions.Load. The four TextBox fields and Form1 are the page's declared
 * controls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using GARTATRO;

public class configuration_RelationalMapping_RelationalMappingActions : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    protected global::System.Web.UI.WebControls.TextBox name;

    protected global::System.Web.UI.WebControls.TextBox reversename;

    protected global::System.Web.UI.WebControls.TextBox icon10;

    protected global::System.Web.UI.WebControls.TextBox icon16;

    protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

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
        // The permission check runs first, so the action handler is reached only when
        // CheckRoleRedirect returns normally.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        // Forwards the unchanged event arguments to the handler.
        GARTATRO.CF.RelationalMappingActions.Load(sender, e);
    }

}
