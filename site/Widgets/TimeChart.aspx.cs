/*
 * Sets up the settings form of a time chart widget: the chart-type radio list, translated checkbox
 * labels and a legend-position dropdown are filled, then the form, these controls and the public
 * fields are all passed by ref to the shared TimeChart loader, which can read and reassign them.
 * The save button's caption is translated last.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Collections.Generic;

public class Widgets_TimeChart : GARTATRO.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// These defaults, 300 for Height and empty strings here, are what the loader sees by ref
    /// unless it assigns new values.
    /// </summary>
    public string Chartoptions = "";
    public string Error = "";
    public int Height = 300;

    /// <summary>
    /// Null until the loader assigns it, since no initializer is given.
    /// </summary>
    public Dictionary<string, Dictionary<string, double>> Data;
    public string MyCount;
    public string MyUrl;
    public List<string> Chartdata;
    public string Charttypeselected;
    public string Legendposition;
    public bool Showdata;
    public bool Showlegend;
    public string Title;
    public DateTime startdate;
    public DateTime enddate;
    public GARTATRO.Widgets.TimeChart.TimeRange timeRange;
    public int LabelAngle;

    protected RadioButtonList charttype;
    protected DropDownList report;
    protected CheckBox chkAverages;
    protected CheckBox chkTotals;
    protected CheckBox chkShowlegend;
    protected DropDownList drplegendposition;
    protected TextBox txtheight;
    protected Button save;
    protected HtmlForm WidgetForm;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckAgentRedirect();

        // The label is translated with Html encoding because it follows raw img markup in the same
        // item text; the value stays the untranslated Column or Line.
        charttype.Items.Add(new ListItem("<img src=\"images/chart_column.png\" width=\"16\" height=\"16\" /> " + GARTATRO.Tr.Do("Column", GARTATRO.Tr.TranslationEncoding.Html), "Column"));
        charttype.Items.Add(new ListItem("<img src=\"images/chart_line.png\" width=\"16\" height=\"16\" /> " + GARTATRO.Tr.Do("Line", GARTATRO.Tr.TranslationEncoding.Html), "Line"));
        chkAverages.Text = GARTATRO.Tr.Do("Show Average Results", GARTATRO.Tr.TranslationEncoding.Html);
        chkTotals.Text = GARTATRO.Tr.Do("Show Totals", GARTATRO.Tr.TranslationEncoding.Html);

        // Legend specific stuff
        chkShowlegend.Text = GARTATRO.Tr.Do("Show legend", GARTATRO.Tr.TranslationEncoding.Html);
        // Values are compass codes for the labels, e.g. Top-Right maps to ne and Left to w.
        drplegendposition.Items.Add(new ListItem(GARTATRO.Tr.Do("Top-Left", GARTATRO.Tr.TranslationEncoding.Html), "nw"));
        drplegendposition.Items.Add(new ListItem(GARTATRO.Tr.Do("Top", GARTATRO.Tr.TranslationEncoding.Html), "n"));
        drplegendposition.Items.Add(new ListItem(GARTATRO.Tr.Do("Top-Right", GARTATRO.Tr.TranslationEncoding.Html), "ne"));
        drplegendposition.Items.Add(new ListItem(GARTATRO.Tr.Do("Right", GARTATRO.Tr.TranslationEncoding.Html), "e"));
        drplegendposition.Items.Add(new ListItem(GARTATRO.Tr.Do("Bottom-Right", GARTATRO.Tr.TranslationEncoding.Html), "se"));
        drplegendposition.Items.Add(new ListItem(GARTATRO.Tr.Do("Bottom", GARTATRO.Tr.TranslationEncoding.Html), "s"));
        drplegendposition.Items.Add(new ListItem(GARTATRO.Tr.Do("Bottom-Left", GARTATRO.Tr.TranslationEncoding.Html), "sw"));
        drplegendposition.Items.Add(new ListItem(GARTATRO.Tr.Do("Left", GARTATRO.Tr.TranslationEncoding.Html), "w"));

        // The lists are filled before this call, so the loader finds every item already present in
        // the controls it is given.
        GARTATRO.Widgets.TimeChart.Load(ref WidgetForm, ref this.MyCount, ref this.MyUrl, ref this.Chartoptions, ref this.Charttypeselected, ref this.Data, ref this.Error, ref this.Height, ref this.Legendposition, ref this.Showdata, ref this.Showlegend, ref this.Title, ref chkShowlegend, ref drplegendposition, ref report, ref txtheight, ref charttype, ref this.startdate, ref this.enddate, ref this.timeRange, ref chkAverages, ref chkTotals, ref this.LabelAngle);

        save.Text = GARTATRO.Tr.Do("Save Settings");

    }
} 
