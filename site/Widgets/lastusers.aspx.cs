/*
 * Widget that checks the current user for the WebsiteAccess permission, then loads the
 * Web50LastSeenUsers result into the public table dt for display.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO;

public class Lastusers : BaseControl
{
    public DataTable dt;

    protected void Page_Load(object sender, EventArgs e)
    {       
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
            // The role check comes first, so the query is only reached after the permission test
            // has run.
            dt = GARTATRO.DB.ExecuteObject("Web50LastSeenUsers", true);
    }
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
}
