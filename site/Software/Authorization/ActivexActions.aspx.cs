/*
 * Page class behind ActivexActions.aspx. It declares the guid, remark and Form1 fields that the
 * derived page fills while building controls. On load it checks the EditConfiguration permission,
 * then hands the event to ActiveX_ActivexActions.Load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class software_ActiveX_ActivexActions : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    protected TextBox guid;
    protected TextBox remark;
    protected HtmlForm Form1;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check runs before the load handler, with the same sender and e passed on
        // unchanged.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        GARTATRO.CF.ActiveX_ActivexActions.Load(sender, e);
    }
}
