/*
 * Hosts a chart widget. After an access check, it passes its form controls and all display fields
 * by reference to GARTATRO.Widgets.Chart.Load, which fills them in. The public fields then hold
 * the chart state that Load produced.
 */
using System;

using System.Data;

using System.Collections.Generic;

using System.Web;

public class Controls_chart : GARTATRO.BaseControl   {

    protected System.Web.UI.WebControls.RadioButtonList charttype;
    protected System.Web.UI.WebControls.DropDownList report;
    protected System.Web.UI.WebControls.TextBox txtshowtop;
    protected System.Web.UI.WebControls.TextBox txtheight;
    protected System.Web.UI.WebControls.CheckBox chkdatatable;
    protected System.Web.UI.WebControls.CheckBox chkShowlegend;
    protected System.Web.UI.WebControls.DropDownList drplegendposition;
    protected System.Web.UI.WebControls.Button save;
    protected System.Web.UI.HtmlControls.HtmlForm WidgetForm;
    protected System.Web.UI.WebControls.DataGrid tabledata;

    public string MyCount; 
    public string MyUrl;
    public List<string> chartdata;
    /// <summary>
    /// Because these fields are passed by ref, Load receives these defaults (empty options, empty
    /// error, height 300) as its starting values.
    /// </summary>
    public string chartoptions = "";
    public string charttypeselected;
    public DataTable data;
    public string error = "";
    public int height = 300; 
    public string legend;
    public string legendposition;
    public bool showdata;
    public bool showlegend;
    public string ticks;
    public string title; 

protected void Page_Load(object sender, EventArgs e)
{

    GARTATRO.General.CheckWebsiteAccess();
    // A user passes with either the WebsiteAccess role or agent status. Response.Redirect with one
    // argument ends the request, so Load is not reached for anyone else.
    if (!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.WebsiteAccess) && !GARTATRO.User.Current().IsAgent())
    {
        Response.Redirect(GARTATRO.General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + GARTATRO.WebUser.GetPermissionDescription(GARTATRO.Enums.Permission.WebsiteAccess) + "%20or%20Agent%20Permissions");
    }

    GARTATRO.Widgets.Chart.Load(ref WidgetForm, ref MyCount, ref MyUrl, ref chartdata, ref chartoptions, ref charttypeselected, ref data, ref error, ref height, ref legend, ref legendposition, ref showdata, ref showlegend, ref ticks, ref title, ref chkdatatable, ref chkShowlegend, ref drplegendposition, ref report, ref txtheight, ref charttype, ref tabledata, ref txtshowtop);
    // Set after Load, so this translated caption is the one that renders.
    save.Text = GARTATRO.Tr.Do("Save Settings", GARTATRO.Tr.TranslationEncoding.None);

    } 
}
