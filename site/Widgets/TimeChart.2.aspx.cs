/*
 * Builds the settings form of a time chart widget by filling the chart type, report and legend
 * position lists with translated labels and setting a default time range of the last 30. On the
 * first request it tries to restore saved selections through OPTMediumSelectsWidgetRead and, if
 * that succeeds, runs untangleReport on the restored report. untangleReport and the switch at the
 * end of Page_Load both set whether the Totals and Averages checkboxes are enabled, and which
 * chart type is selected, from the lowercased report value.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;
using GARTATRO.Widgets.TimeChart;

public partial class Widgets_TimeChart : LsWidget
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;
        
        // The item values are the strings that the later switches compare in lowercase; only the
        // labels pass through Tr.Do.
        charttype.Items.Add(new ListItem(Tr.Do("Bar"), "bar"));
        charttype.Items.Add(new ListItem(Tr.Do("Line"), "line"));
        charttype.Items.Add(new ListItem(Tr.Do("Pie"), "pie"));

        report.Items.Add(new ListItem(Tr.Do("Assets"), "Asset"));
        report.Items.Add(new ListItem(Tr.Do("Software Assets"), "SoftwareAsset"));
        report.Items.Add(new ListItem(Tr.Do("SW Options"), "SoftwareTitles"));
        // The Licences report is offered whenever the ENABLELICENSEINFORMATION setting has any
        // non-empty value.
        if (!string.IsNullOrEmpty(GARTATRO.General.GlobalConfig("ENABLELICENSEINFORMATION"))) report.Items.Add(new ListItem(Tr.Do("Licences"), "Licences"));
        report.Items.Add(new ListItem(Tr.Do("Asset Options"), "AssetTitles"));
        report.Items.Add(new ListItem(Tr.Do("Scans"), "Scans"));
        report.Items.Add(new ListItem(Tr.Do("Failed Scans"), "FailedScans"));

        chkAverages.Text = Tr.Do("Average of Totals");
        chkTotals.Text = Tr.Do("Totals");
        chkShowlegend.Text = Tr.Do("Show Legend");

        drplegendposition.Items.Add(new ListItem(Tr.Do("Below chart"), "below"));
        drplegendposition.Items.Add(new ListItem(Tr.Do("At bottom-right"), "insideGrid"));

        ((TimeRangePickerControl)WidgetForm.FindControl("timeRangePickerControl")).SetTimeRange(TimeRangeType.LAST_30, "0");
        SetDefaultData();
        
        // defaultloaded is passed by ref, but its value afterwards is not used here.
        bool defaultloaded = false;
        if (!Page.IsPostBack)
        {
            // When the read returns true, the restored report value is passed as preselected, so
            // it equals report.SelectedValue and untangleReport disables both checkboxes.
            if (OPTMediumSelectsWidgetRead(new Guid("567b2351-f93e-42f5-8e06-0ecd33bcdd05"),ref defaultloaded,"report;starttimecombobox;chkTotals;chkAverages"))
            {
                untangleReport(report.SelectedValue);
            }
        }
        charttype.ApplyStyleSheetSkin(Page);
        report.ApplyStyleSheetSkin(Page);
        chkTotals.ApplyStyleSheetSkin(Page);
        chkAverages.ApplyStyleSheetSkin(Page);
        chkShowlegend.ApplyStyleSheetSkin(Page);
        drplegendposition.ApplyStyleSheetSkin(Page);
        save.ApplyStyleSheetSkin(Page);

        // This switch runs after untangleReport on every load. For example, a restored "Scans"
        // report is re-enabled here and set to "line".
        switch (report.SelectedValue.ToLower())
        {
            case "assets":
            case "softwareassets":
            case "failedscans":
                chkTotals.Enabled = false;
                chkAverages.Enabled = false;
                charttype.SelectedValue = "bar";
                break;
            case "scans":
            case "asset":
            case "licences":
            case "assettitles":
            case "softwaretitles":
                chkTotals.Enabled = true;
                chkAverages.Enabled = true;
                charttype.SelectedValue = "line";
                break;
            default:
                break;
        }
    }
   
    protected void untangleReport(string preselected)
    {
        // Reports not listed here leave the checkbox state as it was.
        switch (report.SelectedValue.ToLower())
        {
            case "assets":
            case "softwareassets":
            case "failedscans":
                chkTotals.Enabled = false;
                chkAverages.Enabled = false;
                break;
            case "assets_pastyear":
            case "scans":
            case "licences":
                chkTotals.Enabled = true;
                chkAverages.Enabled = true;
                break;
            default:
                break;
        }
        
        // If preselected is null, the checkboxes are disabled only on a first request. On a
        // postback, the first switch decides.
        if (!string.IsNullOrEmpty(preselected))
        {
            if (report.SelectedValue.ToLower() == preselected.ToLower())
            {
                chkTotals.Enabled = false;
                chkAverages.Enabled = false;
            }
        }
        else if (!Page.IsPostBack)
        {
            chkTotals.Enabled = false;
            chkAverages.Enabled = false;   
        }

        // Reports not listed here keep the chart type that is already selected.
        switch (report.SelectedValue.ToLower())
        {
            case "assets":
            case "softwareassets":
            case "failedscans":
                charttype.SelectedValue = "bar";
                break;
            case "scans":
            case "asset":
            case "licences":
            case "assettitles":
            case "softwaretitles":
                charttype.SelectedValue = "line";
                break;
            default:
                break;
        }
    }

    #region Unused
   
   

   
    
    protected void report_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Passing null on a postback leaves checkbox enablement to the first switch in
        // untangleReport.
        untangleReport(null);
       
    }
   
    #endregion
}
