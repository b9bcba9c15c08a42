using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class configuration_Credentials_credentialsactions : GARTATRO.NoViewStatePage
{
    public DataTable Credentials;
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.CredentialsModify);
        if ((!Page.IsPostBack && (Request["action"] == "editcred")))
        {
            Credentials = GARTATRO.CF.Credentialsactions.Loadcreddetails(int.Parse(Request.QueryString["id"]));
        }
        GARTATRO.CF.Credentialsactions.Load(sender, e);
    }
}
