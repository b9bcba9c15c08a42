/*
 * Code-behind for a gauges widget page. It first runs the current user's agent check and stores
 * that user's Cache object in hdcache. It then passes its form, gauge numbers, gauge list and
 * hidden fields by reference to GARTATRO.Widgets.Gauges.Load, and finally labels the save button
 * through GARTATRO.Tr.Do.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;


public class Widgets_Tasks : GARTATRO.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// These zero defaults stay only if Gauges.Load leaves the matching ref argument unassigned.
    /// </summary>
    public double angle = 0;
    public double angleChartTwo = 0;
    public int assigned = 0;
    public int intime = 0;
    public double overtime = 0;
    public double unassigned = 0;
    public ArrayList allGauges;
    public GARTATRO.WS.Exclude.JsHelpdeskCache hdcache;

    protected HiddenField hfShowGauges;
    protected HiddenField widgetId;
    protected Button save;
    protected HtmlForm WidgetForm;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckAgentRedirect();
        hdcache = GARTATRO.User.Current().Cache;
        // hdcache is already set when this early return is taken, but the save button label is
        // not.
        if (WidgetForm == null) return; // ~/Widgets/Tasks.aspx (the calendar events) builds no gauges' form

        GARTATRO.Widgets.Gauges.Load(sender, e, ref WidgetForm, ref this.angle, ref this.angleChartTwo, ref this.assigned, ref this.intime, ref this.overtime, ref this.unassigned, ref allGauges, ref hfShowGauges, ref widgetId);

        save.Text = GARTATRO.Tr.Do("Save Settings");

    }

}
