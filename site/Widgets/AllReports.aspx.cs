/*
 * Backs a reports widget: Page_Load checks the user's website-access role, hands the form and
 * fields to a shared loader, then sets the save button's translated caption.
 */
using System;
using System.Data;

public class Widgets_AllReports : GARTATRO.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.Button save;
    protected System.Web.UI.HtmlControls.HtmlForm WidgetForm;

    public DataTable reports = new DataTable();
    public int height = 150;
    public bool empty = true;

	protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);

        // Every argument is passed by ref, so the loader may replace the form, height, table and
        // empty flag; the fields' initial values are only defaults it receives.
        GARTATRO.Widgets.AllReports.Load(sender, e, ref WidgetForm, ref height, ref reports, ref empty);

        save.Text = GARTATRO.Tr.Do("Save Settings");
    }


}
