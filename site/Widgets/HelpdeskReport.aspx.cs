/*
 * Code-behind for a helpdesk report widget that first runs the current user's agent check, then
 * passes every display field and input control by reference to
 * GARTATRO.Widgets.HelpdeskReport.Load. Load fills the public fields such as count, result and
 * errormessage through those refs, and the save button text comes from GARTATRO.Tr.Do.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Web.Services;
using GARTATRO;
using GARTATRO.Widgets;

public class Widgets_HelpdeskReport : BaseControl
{
    public int count;
    public DataTable dschanges;
    /// <summary>
    /// Starts as an empty string rather than null, so it stays printable if Load leaves it
    /// unchanged.
    /// </summary>
    public string errormessage ="";
    public bool hasassetid;
    public bool hasthestate;
    public string height;
    public DataTable result;
    public string title;
    public int top;
    protected DropDownList report;
    protected TextBox txtheight;
    protected TextBox txtTop;
    protected Button save;
    protected HtmlForm WidgetForm;

    protected void Page_Load(object sender, EventArgs e)
    {
        save.Text = GARTATRO.Tr.Do("Save Settings");

        // The agent check runs before Load, so no report data is gathered until it has passed.
        GARTATRO.User.Current().CheckAgentRedirect();
        GARTATRO.Widgets.HelpdeskReport.Load(sender, e, ref WidgetForm, ref count, ref dschanges, ref errormessage, ref hasassetid, ref hasthestate, ref height, ref result, ref title, ref report, ref txtheight, ref txtTop, ref top);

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
