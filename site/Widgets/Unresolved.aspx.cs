/*
 * Prepares an unresolved-items widget: after the agent check, the page's event arguments, form,
 * two checkboxes, height input, title and data table are passed by ref to the shared Unresolved
 * loader, and the save caption is translated.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;

public class Widgets_Unresolved : GARTATRO.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    public System.Data.DataTable tickets;
    public string title;

    protected HtmlInputCheckBox initial;
    protected HtmlInputCheckBox resolved;
    protected HtmlInputText slawidgetheight;
    protected Button save;
    protected HtmlForm WidgetForm;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckAgentRedirect();

        GARTATRO.Widgets.Unresolved.Load(sender, e, ref WidgetForm, ref this.initial, ref this.resolved, ref this.title, ref this.tickets, ref this.slawidgetheight);

        save.Text = GARTATRO.Tr.Do("Save Settings");
    }
} 
