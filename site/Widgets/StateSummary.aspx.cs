/*
 * Runs the current user's agent redirect check, labels the save button with translated text, then
 * passes the page's controls and data fields by reference to a shared state summary loader.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

using GARTATRO;

public partial class Widgets_StateSummary : BaseControl
{
    public DataTable result;
    public string title;
    public DataTable states;
    public DataTable allstates;
    public string statesstr;
    protected System.Web.UI.HtmlControls.HtmlForm WidgetForm;
    protected DropDownList report;
    protected Button save;
    protected HiddenField excludestates;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckAgentRedirect();
        save.Text = Tr.Do("Save Settings");
        // Because each argument is passed by ref, the loader can replace any of these fields.
        GARTATRO.Widgets.StateSummary.Load(sender, e, ref WidgetForm, ref result, ref title, ref report, ref states, ref excludestates, ref allstates, ref statesstr);
    }
}
