/*
 * Tickets widget code-behind. On load it checks site access and redirects users who have neither
 * WebsiteAccess permission nor agent status. Otherwise it passes the form, title, type and data to
 * GARTATRO.Widgets.Tickets.Load and sets the save button's label.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;
using System.Web.Profile;

public class Widgets_Tickets : GARTATRO.BaseControl, IReadOnlySessionState, IRequiresSessionState
{
    /// <summary>
    /// These defaults can be replaced, since Tickets.Load receives title, type, data and WidgetForm
    /// by ref.
    /// </summary>
    public string title = GARTATRO.Tr.Do("My tickets", GARTATRO.Tr.TranslationEncoding.Html, new object[] { });
    public string type = "2";
    protected Button save;
    protected HtmlForm WidgetForm;
    public DataTable data;
    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.General.CheckWebsiteAccess();
        // Response.Redirect with one argument ends the request, so Load runs only for users who
        // pass this check.
        if (!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.WebsiteAccess) && !GARTATRO.User.Current().IsAgent())
            Response.Redirect(GARTATRO.General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + GARTATRO.WebUser.GetPermissionDescription(GARTATRO.Enums.Permission.WebsiteAccess) + "%20or%20Agent%20Permissions");

        GARTATRO.Widgets.Tickets.Load(sender, e, ref WidgetForm, ref title, ref type, ref data);
        save.Text = GARTATRO.Tr.Do("Save Settings");
    }
}
