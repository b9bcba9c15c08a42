/*
 * Code-behind for a widget page. On each load it first runs the current user's agent check, then
 * sets the save button's translated caption. It then passes every designer control and every
 * public result field by reference to GARTATRO.Widgets.AgentTracker.Load, and finally sets
 * translated captions on three checkboxes. Because the fields are passed by ref, Load can assign
 * or replace any of them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GARTATRO;

public partial class Widgets_AgentTracker : GARTATRO.BaseControl
{
    /// <summary>
    /// Casts the request's profile to DefaultProfile; the cast throws InvalidCastException if the
    /// context holds another profile type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }

    /// <summary>
    /// Same cast pattern for the application instance; a non-global_asax instance makes it throw.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }

    /// <summary>
    /// These fields start null, except error and chartoptions, which start empty; Load receives
    /// each by ref and may assign them.
    /// </summary>
    public List<DataTable> data;
    public string error = "";
    public List<List<string>> chartdata;
    public List<string> legend;
    public List<string> ticks;
    public List<DataTable> agentdata;
    public List<DataTable> subscriptions;
    public List<int> avgwork;
    public List<string> agentslist;
    public List<DataTable> tabledata;
    public List<Tuple<string, string>> mostworkedon;
    public List<Tuple<string, string>> leastworkedon;
    public List<Tuple<string, string>> bestresponse;
    public List<Tuple<string, string>> worstresponse;
    public List<int> avgresponse;
    public List<int> avgresolution;
    public List<int> slapercentage;
    public string chartoptions = "";
    public string date1;
    public string date2;
    public string datestart;
    public string dateend;
    public bool today;


    protected void Page_Load(object sender, EventArgs e)
    {
        // The user check runs before any control or field is touched.
        GARTATRO.User.Current().CheckAgentRedirect();
        save.Text = GARTATRO.Tr.Do("Save Settings", GARTATRO.Tr.TranslationEncoding.None);
        
        // Argument order must match Load's parameter list. Swapping two refs of the same type,
        // such as the DropDownLists or the date strings, still compiles but binds the wrong
        // control or field.
        GARTATRO.Widgets.AgentTracker.Load(ref WidgetForm, ref selectteams, ref selectagent, ref selectagent2, ref selectreport, ref charttype, ref chkdatatable, ref chkShowlegend, ref drplegendposition, ref error, ref data, ref chartoptions, ref chartdata, ref legend, ref ticks, ref datestart, ref dateend, ref txtrange1, ref txtrange2, ref chkagentdata, ref agentdata, ref today, ref subscriptions, ref avgwork, ref agentslist, ref tabledata, ref mostworkedon, ref leastworkedon, ref avgresponse,ref rangeselect,ref rangeTypeAT1,ref rangeTypeAT2,ref bestresponse, ref worstresponse, ref avgresolution, ref slapercentage, ref date1, ref date2);
        
        // These captions are set after Load, so they override any Text that Load assigns to these
        // checkboxes.
        chkdatatable.Text = GARTATRO.Tr.Do("Show data table", GARTATRO.Tr.TranslationEncoding.None);
        chkShowlegend.Text = GARTATRO.Tr.Do("Show legend", GARTATRO.Tr.TranslationEncoding.None);
        chkagentdata.Text = GARTATRO.Tr.Do("Show agent data", GARTATRO.Tr.TranslationEncoding.None);
    }
}
