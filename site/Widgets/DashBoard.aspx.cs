/*
 * Code-behind for a dashboard widget page that hands its form, page dropdown and two data tables
 * by reference to GARTATRO.Widgets.DashBoard.Load, then sets the save button text from
 * GARTATRO.Tr.Do. Profile and ApplicationInstance cast the context objects to their typed forms.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Profile;
using System.Data;
using System.Data.Odbc;
using System.Web.Configuration;
using GARTATRO;
using GARTATRO.Widgets;

public class DashBoard : BaseControl
{
    protected DropDownList SelectPage;
    protected Button save;
    protected HtmlForm WidgetForm;
    /// <summary>
    /// Both tables start empty, so Load never receives null through ref, yet may replace them with
    /// its own instances.
    /// </summary>
    public DataTable dspages = new DataTable();
    public DataTable dsreports = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {  
       
       
        GARTATRO.Widgets.DashBoard.Load(sender, e, ref WidgetForm, ref SelectPage, ref dspages, ref dsreports);
        save.Text = GARTATRO.Tr.Do("Save Settings");
    }

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
}
