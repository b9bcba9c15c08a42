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

    protected void Page_Load(object sender, EventArgs e)
    {
        User.Current().CheckAgentRedirect();
        save.Text = Tr.Do("Save Settings");
        Widgets.StateSummary.Load(sender, e, ref WidgetForm, ref result, ref title, ref report, ref states, ref excludestates, ref allstates, ref statesstr);
    }
}
