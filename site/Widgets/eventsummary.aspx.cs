/*
 * Code-behind for an event summary widget. It checks the WebsiteAccess permission first, then
 * hands the form, its settings fields and the three input controls by reference to
 * GARTATRO.Widgets.EventSummary.Load. Last, it labels the save button through GARTATRO.Tr.Do.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GARTATRO;

public class Controls_eventsummary : GARTATRO.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    public string displaydomainrole = "";

    public int dayss;
    public string domain;
    public System.Data.DataTable result;
    public int thedomainrole;

    protected TextBox txtdomain;
    protected DropDownList domainrole;
    protected TextBox days;
    protected Button save;
    protected HtmlForm WidgetForm;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
        // Every argument is passed by ref, so the callee may replace any of these fields or
        // controls, WidgetForm included, before save.Text is set.
        GARTATRO.Widgets.EventSummary.Load(sender, e, ref WidgetForm, ref this.dayss, ref this.displaydomainrole, ref this.domain, ref this.result, ref this.thedomainrole, ref txtdomain, ref days, ref domainrole);
        save.Text = GARTATRO.Tr.Do("Save Settings");

    }

}
