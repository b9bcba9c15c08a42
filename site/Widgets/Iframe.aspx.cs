/*
 * Serves as the code-behind for an iframe widget page: it checks a permission, then passes its
 * form and public settings fields by reference so a shared loader can replace them.
 */
using GARTATRO;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class Widgets_Site : BaseControl
{
    protected Button save;
    protected HtmlForm WidgetForm;

    public string url = "";
    public int height = 300;
    public string title = "Iframe";
    public string[] URLs = new string[7];
    public bool dailyURL = false;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check runs before any widget settings are loaded.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
        GARTATRO.Widgets.Iframe.Load(sender, e, ref WidgetForm, ref url, ref height, ref title, ref URLs, ref dailyURL);
        save.Text = Tr.Do("Save Settings");
    }
}
