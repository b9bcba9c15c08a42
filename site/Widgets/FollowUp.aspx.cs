/*
 * Backs a follow-up widget: Page_Load runs an agent check first, then lets a shared loader fill
 * the page's fields before translating the save button's caption.
 */
using System;
using System.Data;

public class Widgets_FollowUp : GARTATRO.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    public string title = "Follow ups";
    public DataTable tickets;
    public string options;
    public int report = 1;
    public int height;

    protected System.Web.UI.WebControls.Button save;
    protected System.Web.UI.HtmlControls.HtmlForm WidgetForm;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckAgentRedirect();

        // Passed by ref, so the loader receives the defaults above and may overwrite them; tickets
        // and options start null and height starts at zero.
        GARTATRO.Widgets.FollowUp.Load(sender, e, ref WidgetForm, ref title, ref options, ref tickets, ref height, ref report);

        save.Text = GARTATRO.Tr.Do("Save Settings");
    }
}
