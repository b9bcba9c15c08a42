/*
 * Code-behind for a single report widget. It checks the WebsiteAccess permission, then passes the
 * form, its report fields and the report, height and top controls by reference to
 * GARTATRO.Widgets.OneReport.Load. It then labels the save button through GARTATRO.Tr.Do.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
public class Controls_onereport : GARTATRO.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// errormessage starts empty, while the other report fields keep the C# defaults (null, 0,
    /// false) unless OneReport.Load assigns them.
    /// </summary>
    public string errormessage = "";
    public int count;
    public System.Data.DataTable dschanges;
    public bool hasassetid;
    public bool hasthestate;
    public string height;
    public System.Data.DataTable result;
    public string title;
    public int top;

    protected DropDownList report;
    protected TextBox txtheight;
    protected TextBox txtTop;
    protected Button save;
    protected HtmlForm WidgetForm;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
        GARTATRO.Widgets.OneReport.Load(sender, e, ref WidgetForm, ref this.count, ref this.dschanges, ref this.errormessage, ref this.hasassetid, ref this.hasthestate, ref this.height, ref this.result, ref this.title, ref report, ref txtheight, ref txtTop, ref this.top);
        save.Text = GARTATRO.Tr.Do("Save Settings");
    }
}
