/*
 * Builds the data behind a chart widget and fills its form controls. Load fills the chart-type and
 * legend-position lists. It then either writes the posted settings into the handler's XML State
 * and saves it, or loads the saved State; both paths call init. init picks the report list by the
 * user's role and agent status, reads the chosen report and settings back from State, fetches and
 * reshapes the rows, and trims them to a top-N count. It then hands them to onepie, onebar or
 * twobar, which serialize labels and values into strings for the chart script. Results leave only
 * through ref parameters, and failures are reported by setting error rather than by throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web;
using System.Xml.Linq;
using System.Data;
using System.Web.UI.WebControls;
using GARTATRO.Exceptions;
using GARTATRO.Controllers;
using System.Web.Script.Serialization;

namespace GARTATRO.Widgets
{
    public static class Chart
    {
        /// <summary>
        /// The option lists are rebuilt on every call, before either state branch runs, so the
        /// SelectedValue assignments made later in init always have items to match. Nearly all the
        /// other ref parameters are written by init, not here.
        /// </summary>
        public static void Load(ref HtmlForm WidgetForm, ref string MyCount, ref string MyUrl,
            ref List<string> chartdata, ref string chartoptions, ref string charttypeselected,
            ref DataTable data, ref string error, ref int height, ref string legend,
            ref string legendposition, ref bool showdata, ref bool showlegend, ref string ticks, 
            ref string title, ref CheckBox chkdatatable, ref CheckBox chkShowlegend, 
            ref DropDownList drplegendposition, ref DropDownList report, ref TextBox txtheight, 
            ref RadioButtonList charttype, ref DataGrid tabledata, ref TextBox txtshowtop)
        {
            // Request["name"] searches the query string, form, cookies and server variables, so
            // each setting may arrive by any of those routes.
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            // The cast throws InvalidCastException if the current handler is not a BaseControl.
            // State, FormAction and the save/load calls all come from this one object.
            BaseControl c = (BaseControl)System.Web.HttpContext.Current.CurrentHandler;

            //For DHTML post forms
            WidgetForm.Action = c.FormAction;

            // Clearing first keeps the list from growing when the control already holds items from
            // an earlier request.
            charttype.Items.Clear();
            // The item text holds an icon tag plus the label, while the value is the plain type
            // name that init later lower-cases and switches on. "Pie", "Bar" and "Column" have
            // their own cases there; "Line" has none and takes the default twobar path with empty
            // chartoptions.
            charttype.Items.Add(new ListItem("<img src=\"" + General.PathPrefix() + "images/chart_pie.png\" width=\"16\" height=\"16\" /> "
                + Tr.Do("Pie"), "Pie"));
            charttype.Items.Add(new ListItem("<img src=\"" + General.PathPrefix() + "images/chart_column.png\" width=\"16\" height=\"16\" /> "
                + Tr.Do("Column"), "Column"));
            charttype.Items.Add(new ListItem("<img src=\"" + General.PathPrefix() + "images/bar.png\" width=\"16\" height=\"16\" /> "
                + Tr.Do("Bar"), "Bar"));
            charttype.Items.Add(new ListItem("<img src=\"" + General.PathPrefix() + "images/chart_line.png\" width=\"16\" height=\"16\" /> "
                + Tr.Do("Line"), "Line"));

            // The values are compass-point codes from "nw" round to "w". init's prompt branch
            // selects "ne" as the default.
            drplegendposition.Items.Clear();
            drplegendposition.Items.Add(new ListItem(
                Tr.Do("Top-Left", Tr.TranslationEncoding.None), "nw"));
            drplegendposition.Items.Add(new ListItem(
                Tr.Do("Top", Tr.TranslationEncoding.None), "n"));
            drplegendposition.Items.Add(new ListItem(
                Tr.Do("Top-Right", Tr.TranslationEncoding.None), "ne"));
            drplegendposition.Items.Add(new ListItem(
                Tr.Do("Right", Tr.TranslationEncoding.None), "e"));
            drplegendposition.Items.Add(new ListItem(
                Tr.Do("Bottom-Right", Tr.TranslationEncoding.None), "se"));
            drplegendposition.Items.Add(new ListItem(
                Tr.Do("Bottom", Tr.TranslationEncoding.None), "s"));
            drplegendposition.Items.Add(new ListItem(
                Tr.Do("Bottom-Left", Tr.TranslationEncoding.None), "sw"));
            drplegendposition.Items.Add(new ListItem(
                Tr.Do("Left", Tr.TranslationEncoding.None), "w"));

            // A new XElement replaces any earlier State, so every setting is rewritten from this
            // request. A setting absent from the request becomes an empty element rather than
            // keeping its old value.
            if (c.IsSaveState())
            {
                // Children are read back by element name in init, so these names must match the
                // ones init asks for.
                c.State = new XElement("bc.State", "");
                c.State.Add(new XElement("chartreport", context.Request["report"]));
                c.State.Add(new XElement("charttype", context.Request["charttype"]));
                c.State.Add(new XElement("txtheight", context.Request["txtheight"]));
                int showtop;
                // A missing or non-integer value stores 100, for example "abc" or "". A value such
                // as "-5" is stored as -5, and init then skips the top-N trim because it only
                // trims when the count is above zero.
                if (!int.TryParse(context.Request["txtshowtop"], out showtop))
                {
                    showtop = 100;
                }
                c.State.Add(new XElement("txtshowtop", showtop));
                // The two checkbox settings come from the controls' Checked state, unlike the
                // other settings, which are read straight from the request.
                c.State.Add(new XElement("showdata", chkdatatable.Checked));
                c.State.Add(new XElement("showlegend", chkShowlegend.Checked));
                c.State.Add(new XElement("legendposition", System.Web.HttpContext.Current.Request["drplegendposition"]));
                // SaveState runs after all children are added and before init, so init reads back
                // exactly the State built here.
                c.SaveState();

                init(ref chartdata, ref chartoptions, 
                    ref charttypeselected, ref data, ref error, 
                    ref height, ref legend, ref legendposition, 
                    ref showdata, ref showlegend, ref ticks, 
                    ref title, ref chkdatatable, ref chkShowlegend, 
                    ref drplegendposition, ref report, ref txtheight, 
                    ref charttype, ref tabledata, ref txtshowtop);
            }
            else
            {
                // init treats a null State as "no report chosen yet" and shows the selection
                // prompt with default settings.
                c.LoadState();
                init(ref chartdata, ref chartoptions, ref charttypeselected, ref data, ref error, ref height, ref legend,
                    ref legendposition, ref showdata, ref showlegend, ref ticks, ref title,
                    ref chkdatatable, ref chkShowlegend, ref drplegendposition, ref report, ref txtheight,
                    ref charttype, ref tabledata, ref txtshowtop);
            }
        }

        /// <summary>
        /// Does all the data work once State is ready. It works through four stages, and each stage
        /// can stop early by setting error and returning. First it chooses the report list, then it
        /// restores the settings from State, then it fetches and reshapes the rows, and finally it
        /// formats them for the chosen chart type and computes the height. Anything thrown and not
        /// caught inside ends in the outer catch, which writes the message to error.
        /// </summary>
        private static void init(ref List<string> chartdata, ref string chartoptions, ref string charttypeselected,
            ref DataTable data, ref string error, ref int height, ref string legend,
            ref string legendposition, ref bool showdata, ref bool showlegend, ref string ticks,
            ref string title, ref CheckBox chkdatatable, ref CheckBox chkShowlegend,
            ref DropDownList drplegendposition, ref DropDownList report, ref TextBox txtheight,
            ref RadioButtonList charttype, ref DataGrid tabledata, ref TextBox txtshowtop)
        {
            try
            {
                BaseControl c = (BaseControl)System.Web.HttpContext.Current.CurrentHandler;
                // An empty table is the starting value, so a user with neither the permission nor
                // agent status reaches the Rows.Count check and gets the "No chart reports"
                // message.
                DataTable datacpy = new DataTable();
                
                #region Get all reports available
                // Users with both rights get both sources merged; UNION also drops duplicate rows.
                // The merged rows are sorted through a DataView, and ToTable returns a sorted
                // copy.
                if (User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) 
                    && User.Current().IsAgent())
                {
                    // The second source aliases its columns to Reportquery and Reporttitle, so
                    // every later binding and lookup works the same whichever table a row came
                    // from.
                    datacpy = DB.ExecuteDataset("SELECT Reportquery, Reporttitle FROM tsysreports WHERE Reporttitle LIKE '%chart:%' UNION\r\n" +
                                                    "SELECT DBobjName AS Reportquery, Displayname AS Reporttitle FROM tsysDBobjects WHERE DBobjName LIKE '%chartHD%' AND DBobjName NOT LIKE '%timechart%'");
                    DataView dv = datacpy.DefaultView;
                    dv.Sort = "Reporttitle ASC";
                    datacpy = dv.ToTable();
                }
                else if (User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement))
                {
                    datacpy = DB.ExecuteDataset("SELECT Reportquery, Reporttitle FROM tsysreports WHERE Reporttitle LIKE '%chart:%' order by reporttitle asc");
                }
                else if (User.Current().IsAgent())
                {
                    datacpy = DB.ExecuteDataset("SELECT DBobjName AS Reportquery, Displayname AS Reporttitle FROM tsysDBobjects WHERE DBobjName LIKE '%chartHD%' AND DBobjName NOT LIKE '%timechart%' order by Displayname asc");
                }
                // This is null when there is no State or when State has no chartreport element. In
                // both cases the later branches either prompt or skip the report processing.
                var reportquery = c.State == null ? null : c.State.Element("chartreport");
                #endregion

                if (datacpy.Rows.Count == 0)
                {
                    error = HttpUtility.HtmlEncode(("No chart reports available in database"));
                }
                else if (c.State == null || (reportquery != null && reportquery.Value.Contains("chartHD") && !User.Current().IsAgent()))
                {
                    error = Tr.Do("Please select a report to show.");
                    report.DataSource = datacpy;
                    report.DataTextField = "Reporttitle";
                    report.DataValueField = "Reportquery";
                    report.DataBind();
                    // The prompt branch fills the controls with defaults: automatic height, top
                    // 100, Pie and "ne". It returns before any data is fetched, so data,
                    // chartdata, ticks and legend keep whatever the caller passed in.
                    txtheight.Text = "auto";
                    txtshowtop.Text = "100";
                    charttype.SelectedValue = "Pie";
                    drplegendposition.SelectedValue = "ne";
                    
                    return;
                }
                else
                {
                    #region Process state
                    // - report
                    // - charttype
                    // - txtheight
                    // - txtshowtop
                    // - showdata
                    // - showlegend
                    // - legendposition

                    if (reportquery != null)
                    {
                        //Get report name first
                        string report_name = reportquery.Value;

                        //Get the chart type
                        if (c.State.Element("charttype") != null)
                        {
                            // Each setting is read only when its element exists; otherwise the
                            // value the caller passed in by ref is kept.
                            charttypeselected = c.State.Element("charttype").Value;
                        }
                        //Show report state
                        if (c.State.Element("showdata") != null)
                        {
                            // bool.Parse accepts only "True" or "False", in any letter case.
                            // Anything else, including an empty element, throws FormatException,
                            // which the outer catch turns into error.
                            showdata = bool.Parse(c.State.Element("showdata").Value);
                        }
                        if (c.State.Element("showlegend") != null)
                        {
                            showlegend = bool.Parse(c.State.Element("showlegend").Value);
                        }
                        if (c.State.Element("legendposition") != null)
                        {
                            legendposition = c.State.Element("legendposition").Value;
                        }
                        // The count starts at 100, and a parse failure is swallowed. An empty or
                        // non-numeric element therefore leaves 100, while a stored "25" gives 25.
                        int topvaluenumber = 100;
                        try
                        {
                            if (c.State.Element("txtshowtop") != null)
                            {
                                topvaluenumber = int.Parse(c.State.Element("txtshowtop").Value);
                            }
                        }
                        catch
                        {}

                        // The controls are refreshed from the restored settings before the report
                        // check, so the form keeps showing the saved choices even when the report
                        // cannot be found.
                        chkShowlegend.Checked = showlegend;
                        chkdatatable.Checked = showdata;
                        // The list already holds the eight codes. A stored value that matches none
                        // of them makes the SelectedValue setter throw, and that ends in the outer
                        // catch.
                        drplegendposition.SelectedValue = legendposition;
                        report.DataSource = datacpy;
                        report.DataTextField = "Reporttitle";
                        report.DataValueField = "Reportquery";
                        report.DataBind();
                        charttype.SelectedValue = charttypeselected;
                        if (c.State.Element("txtheight") != null)
                        {
                            txtheight.Text = c.State.Element("txtheight").Value;
                        }

                        try
                        {
                            if (c.State.Element("txtshowtop") != null)
                            {
                                // The box shows the raw stored text, even when the parse above
                                // fell back to 100.
                                txtshowtop.Text = c.State.Element("txtshowtop").Value;
                            }
                        }
                        catch
                        {
                            txtshowtop.Text = "100";
                        }


                        // The match is exact and ordinal against the list this user was given. A
                        // saved report that is no longer in that list gives "Report cannot be
                        // found." before any query runs.
                        bool reportavailable = datacpy.AsEnumerable()
                            .Any(r => string.Equals(r["Reportquery"].ToString(), report_name, StringComparison.Ordinal));
                        if (!reportavailable)
                        {
                            error = HttpUtility.HtmlEncode("Report cannot be found.");
                            return;
                        }

                        // The list stays empty unless the team restriction below applies. Either
                        // way it is passed as the parameter set for the chart query.
                        var myList = new List<IDbDataParameter>();
                        #region Get the report select
                        // For names containing "chartHD", the query text is read from the object
                        // table and run directly. Every other name goes through ExecuteReport.
                        if (report_name.Contains("chartHD"))
                        {
                            string chartquery = "";
                            try
                            {
                                // A null scalar result makes ToString throw
                                // NullReferenceException. The empty catch swallows that and leaves
                                // chartquery empty, which leads to the not-found error just below.
                                chartquery = DB.ExecuteScalar("SELECT [Query] FROM tsysDBobjects WHERE DBobjName = @p1", true, DB.NewDBParameter("@p1", report_name)).ToString();
                            }
                            catch
                            { }
                            if (string.IsNullOrEmpty(chartquery))
                            {
                                error = HttpUtility.HtmlEncode("Report cannot be found.");
                                return;
                            }

                            string subselect = "";

                            // The restriction applies only to agents without AccessAllTickets, and
                            // only when the query text references "htblticket." columns.
                            if (User.Current().IsAgent() && !User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets) && chartquery.Contains("htblticket."))
                            {
                                int teamcount = 0;
                                // Element 0 of the result is used as an SQL fragment and element 1
                                // as its parameter list. The cast throws if element 1 is not a
                                // List<IDbDataParameter>. The four parameters added after it are
                                // available to both the fragment and the stored query.
                                var helpResult = GARTATRO.WS.HelpdeskActions.GetTeamLimitation(ref teamcount, null);
                                subselect = helpResult[0].ToString();
                                myList = (List<IDbDataParameter>)helpResult[1];
                                myList.Add(DB.NewDBParameter("@uid", User.Current().UserID));
                                myList.Add(DB.NewDBParameter("@aid", User.Current().AgentID));
                                myList.Add(DB.NewDBParameter("@userid", User.Current().UserID));
                                myList.Add(DB.NewDBParameter("@agentid", User.Current().AgentID));
                            }

                            // The placeholder is replaced by the fragment plus a space, or by a
                            // single space when no restriction applies. For example, "...WHERE 1=1
                            // [teamrestriction]" becomes "...WHERE 1=1  " for an unrestricted
                            // user.
                            chartquery = chartquery.Replace("[teamrestriction]", subselect + " ");

                            data = DB.ExecuteDataset(chartquery, true, myList.ToArray());

                            #region Clean
                            // For each id column, the row's matching name column is filled from
                            // the cache; "source" and "day" values are passed through Tr.Do
                            // instead. The query must also return the matching name column
                            // (typename, name, teamname or statename), or the row indexer throws.
                            // Column-name lookups in a DataTable ignore letter case, so the
                            // comparisons and the later removals still work after the rename
                            // below.
                            foreach (DataColumn col in data.Columns)
                            {
                                if (col.ColumnName.ToLower() == "tickettypeid")
                                {
                                    foreach (DataRow d in data.Rows)
                                    {
                                        d["typename"] = CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Name, d["tickettypeid"].ToString());
                                    }
                                }
                                else if (col.ColumnName.ToLower() == "priority")
                                {
                                    foreach (DataRow d in data.Rows)
                                    {
                                        d["name"] = CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Priority, GARTATRO.Enums.TranslationAttribute.Name, d["priority"].ToString());
                                    }
                                }
                                else if (col.ColumnName.ToLower() == "teamid")
                                {
                                    foreach (DataRow d in data.Rows)
                                    {
                                        // Rows without a team id keep the query's own teamname
                                        // text, passed through Tr.Do, instead of a cache lookup.
                                        if (d["teamid"].ToString() != "")
                                        {
                                            d["teamname"] = CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Team, GARTATRO.Enums.TranslationAttribute.Name, d["teamid"].ToString());
                                        }
                                        else
                                        {
                                            d["teamname"] = Tr.Do(d["teamname"].ToString());
                                        }
                                    }
                                }
                                else if (col.ColumnName.ToLower() == "ticketstateid")
                                {
                                    foreach (DataRow d in data.Rows)
                                    {
                                        d["statename"] = CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketState, GARTATRO.Enums.TranslationAttribute.Name, d["ticketstateid"].ToString());
                                    }
                                }
                                else if (col.ColumnName.ToLower() == "source")
                                {
                                    foreach (DataRow d in data.Rows)
                                    {
                                        d["source"] = Tr.Do(d["source"].ToString());
                                    }
                                }
                                else if (col.ColumnName.ToLower() == "day")
                                {
                                    foreach (DataRow d in data.Rows)
                                    {
                                        d["day"] = Tr.Do(d["day"].ToString());
                                    }
                                }
                                // Every column name gets an upper-case first letter, for example
                                // "teamname" becomes "Teamname". This runs after the comparisons
                                // for the same column, so the lower-case checks above still see
                                // the original name.
                                col.ColumnName = col.ColumnName.Substring(0, 1).ToUpper() + col.ColumnName.Substring(1);

                            }

                            // The id columns are removed after their names have been filled, so
                            // they are not charted as value series or shown in the table. Contains
                            // and Remove find them despite the earlier capitalization because the
                            // lookup ignores case.
                            if (data.Columns.Contains("tickettypeid"))
                            {
                                data.Columns.Remove("tickettypeid");
                            }
                            if (data.Columns.Contains("priority"))
                            {
                                data.Columns.Remove("priority");
                            }
                            if (data.Columns.Contains("teamid"))
                            {
                                data.Columns.Remove("teamid");
                            }
                            if (data.Columns.Contains("ticketstateid"))
                            {
                                data.Columns.Remove("ticketstateid");
                            }

                            #endregion
                        }
                        else
                        {
                            // Any non-blank error becomes a CustomException. The outer catch then
                            // replaces error with that message and skips logging.
                            data = DB.ExecuteReport(report_name, out error, false);
                            if (!string.IsNullOrWhiteSpace(error))
                            {
                                throw new CustomException("This report no longer exists.", "");
                            }
                        }
                        #endregion

                        report.DataSource = datacpy;
                        report.DataTextField = "Reporttitle";
                        report.DataValueField = "Reportquery";
                        report.DataBind();

                        #region Get text name and generate table
                        if (String.IsNullOrEmpty(error))
                        {
                            // Two named reports are aggregated in memory. The raw rows, which
                            // carry assigndate and responsedate, are replaced by one row per agent
                            // or per team holding the average response time in minutes.
                            switch (report_name)
                            #region chart across agents per average response-time
                            {
                                case "web50repchartHDAverageResponseTimePerAgent":
                                    // Distinct user names are kept in first-seen order, which
                                    // becomes the order of the chart labels.
                                    List<string> targetagents = data.AsEnumerable().Select(p => p["username"].ToString()).Distinct().ToList();

                                    DataTable collData = new DataTable();
                                    collData.Columns.Add("Agent", typeof(string));
                                    collData.Columns.Add("Average Minutes", typeof(float));

                                    foreach (var targetagent in targetagents)
                                    {
                                        var l = (from a in data.AsEnumerable()
                                                 where a.Field<string>("username") == targetagent
                                                 select new System.Tuple<object, object>(a["assigndate"], a["responsedate"])).ToList();

                                        double sum = 0;
                                        int answered = 0;
                                        foreach (var ll in l)
                                        {
                                            // DBNull prints as an empty string, so rows missing
                                            // either date are skipped and not counted as answered.
                                            if (ll.Item1.ToString() != "" && ll.Item2.ToString() != "")
                                            {
                                                sum += ((DateTime)ll.Item2 - (DateTime)ll.Item1).TotalMinutes;
                                                answered++;
                                            }
                                        }

                                        // For example, rows of 10 and 30 minutes plus one
                                        // unanswered row give 40 / 2 = 20. A group with no
                                        // answered rows gets 0 instead of a division by zero.
                                        var result = (float)(answered > 0 ? sum / answered : 0);

                                        DataRow newRow = collData.NewRow();
                                        newRow["Agent"] = targetagent;
                                        newRow["Average Minutes"] = result;
                                        collData.Rows.Add(newRow);
                                    }

                                    // From here on, data is the two-column summary, so the chart
                                    // plots names against average minutes.
                                    data = collData;
                                    break;
                                #endregion
                                #region chart across teams per average response-time
                                case "web50repchartHDAverageResponseTimePerTeam":
                                    // This mirrors the per-agent case, grouped by team name
                                    // instead of user name.
                                    List<string> targetteams = data.AsEnumerable().Select(p => p["teamname"].ToString()).Distinct().ToList();

                                    DataTable collDataT = new DataTable();
                                    collDataT.Columns.Add("Team", typeof(string));
                                    collDataT.Columns.Add("Average Minutes", typeof(float));

                                    foreach (var targetteam in targetteams)
                                    {
                                        var l = (from a in data.AsEnumerable()
                                                 where a.Field<string>("teamname") == targetteam
                                                 select new System.Tuple<object, object>(a["assigndate"], a["responsedate"])).ToList();

                                        double sum = 0;
                                        int answered = 0;
                                        foreach (var ll in l)
                                        {
                                            if (ll.Item1.ToString() != "" && ll.Item2.ToString() != "")
                                            {
                                                sum += ((DateTime)ll.Item2 - (DateTime)ll.Item1).TotalMinutes;
                                                answered++;
                                            }
                                        }

                                        // The same rule applies here: only rows with both dates
                                        // count, and a team with none answered shows 0.
                                        var result = (float)(answered > 0 ? sum / answered : 0);

                                        DataRow newRow = collDataT.NewRow();
                                        newRow["Team"] = targetteam;
                                        newRow["Average Minutes"] = result;
                                        collDataT.Rows.Add(newRow);
                                    }

                                    data = collDataT;
                                    break;
                                #endregion
                            }

                            // The trim applies only to a positive count and more than one row.
                            // Take keeps the first N rows in the current order without sorting, so
                            // with 250 rows and a count of 100 the first 100 remain. Because at
                            // least two rows exist and N is at least one, CopyToDataTable never
                            // receives an empty sequence.
                            if (topvaluenumber > 0)
                            {
                                if (data.Rows.Count > 1)
                                {
                                    DataView dv = new DataView(data);
                                    data = dv.ToTable().AsEnumerable().Take(topvaluenumber).CopyToDataTable();
                                }
                            }

                            // The first six characters of the title are dropped, for example
                            // "chart: Assets" becomes " Assets". A title shorter than six
                            // characters makes Remove throw, and the outer catch handles it.
                            title = datacpy.Select("Reportquery='" + report_name + "'")[0]["Reporttitle"].ToString().Remove(0, 6);
                            if (showdata)
                            {
                                tabledata.DataSource = Utils.HtmlEncodeDataTable(data);
                                tabledata.DataBind();
                            }
                            // The selection is set after the list is bound, so the dropdown shows
                            // the report currently charted.
                            report.SelectedValue = report_name;
                        }
                        #endregion
                    }
                    #endregion

                    if (string.IsNullOrEmpty(error))
                    {
                        // Every chart builder uses column 0 for labels and the later columns for
                        // values. onebar and twobar size their legend arrays as Columns.Count - 1,
                        // so fewer than two columns cannot be charted.
                        if (data.Columns.Count < 2)
                        {
                            error = Tr.Do("This report has less than 2 columns...");
                            return;
                        }
                        else if (data.Rows.Count == 0)
                        {
                            error = Tr.Do("This report has no results...");
                            return;
                        }

                        #region Format the data correctly for the chart
                        // ToLower needs a non-null charttypeselected; a null ends in the outer
                        // catch.
                        switch (charttypeselected.ToLower())
                        {
                            #region Pie
                            case "pie":
                                // The renderer text starts with a comma so it can be appended
                                // after other option text in a jqPlot options literal. The default
                                // case leaves it empty.
                                chartoptions = ",renderer: jQuery.jqplot.PieRenderer";
                                onepie(ref data, ref chartdata, ref ticks, ref legend);
                                break;
                            #endregion
                            #region Bar
                            case "bar":
                                chartoptions = ",renderer:$.jqplot.BarRenderer";
                                // Bar and Column share a renderer but differ in data shape. onebar
                                // pairs each value with a 1-based position, while twobar emits
                                // plain value arrays.
                                onebar(ref data, ref chartdata, ref ticks, ref legend);
                                break;
                            #endregion
                            #region Column
                            case "column":
                                chartoptions = ",renderer:$.jqplot.BarRenderer";
                                twobar(ref data, ref chartdata, ref ticks, ref legend);
                                break;
                            #endregion
                            #region Default to Column
                            default:
                                chartoptions = "";
                                twobar(ref data, ref chartdata, ref ticks, ref legend);
                                break;
                            #endregion
                        }
                        #endregion

                        #region Generate the datatable if needed
                        // The builders read data but never reassign it, so the table shows the
                        // same rows that were charted.
                        if (showdata)
                        {
                            tabledata.DataSource = Utils.HtmlEncodeDataTable(data);
                            tabledata.DataBind();
                        }
                        #endregion


                        #region Get the height
                        try
                        {
                            // "auto", in any letter case, sizes the chart at 20 pixels per cell.
                            // For example, 10 rows by 2 columns gives 400.
                            if (txtheight.Text.ToLowerInvariant() == "auto")
                            {
                                height = data.Rows.Count * data.Columns.Count * 20;
                            }
                            else
                            {
                                height = int.Parse(txtheight.Text);
                            }
                        }
                        catch (Exception)
                        {
                            // Text that is not an integer, such as "big", falls back to the same
                            // rows × columns × 20 formula.
                            height = data.Rows.Count * data.Columns.Count * 20;
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // CustomException messages are expected user messages and are only shown; any
                // other exception type is also logged to file.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                error = HttpUtility.HtmlEncode((ex.Message));
            }
        }
        #region Data to JS data types
        /// <summary>
        /// Builds a single series of [label, value] pairs from columns 0 and 1 only; extra columns
        /// and legend are left untouched. For example, the rows ("Win", 12) and ("Mac", 3) give
        /// [["Win",12],["Mac",3]], with ticks ["Win","Mac"]. Labels in the series are HTML-encoded
        /// before serializing, while the tick labels stay raw.
        /// </summary>
        private static void onepie(ref DataTable data, ref List<string> chartdata, ref string ticks, ref string legend)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();

            StringBuilder temp = new StringBuilder();
            string[] ticksArray = new string[data.Rows.Count];

            temp.Append('[');
            int i = 0;
            foreach (DataRow dr in data.Rows)
            {
                temp.Append("[");
                temp.Append(js.Serialize(HttpUtility.HtmlEncode(dr[0].ToString())));
                temp.Append(",");
                // The value is serialized with its own type, so numbers stay unquoted and strings
                // stay quoted.
                temp.Append(js.Serialize(dr[1]));
                temp.Append("],");
                ticksArray[i++] = dr[0].ToString();
            }
            // init guarantees at least one row, so a trailing comma is always there to remove.
            temp.Remove(temp.Length - 1, 1);
            temp.Append(']');

            chartdata = new List<string>();
            chartdata.Add(temp.ToString());

            ticks = js.Serialize(ticksArray);
        }
        /// <summary>
        /// Builds one series per value column. Each point is [value, position], and rows are walked
        /// from last to first, so the last row gets position 1. For example, rows A=5 and B=7 give
        /// [[7,1],[5,2]] with ticks ["B","A"]. All series are joined into one string without an
        /// outer bracket, such as "[[7,1],[5,2]],[[3,1],[4,2]]".
        /// </summary>
        private static void onebar(ref DataTable data, ref List<string> chartdata, ref string ticks, ref string legend)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            StringBuilder temp = new StringBuilder();
            string[] rowheader = new string[data.Rows.Count];
            string[] legendheader = new string[data.Columns.Count - 1];

            for (int i = 1; i < data.Columns.Count; i++)
            {
                legendheader[i - 1] = HttpUtility.HtmlEncode(data.Columns[i].ColumnName);
            }

            //Start populating values
            chartdata = new List<string>();
            for (int i = 1; i < data.Columns.Count; i++)
            {
                int x = 0;
                temp.Append('[');
                for (int j = data.Rows.Count - 1; j > -1; j--)
                {
                    try
                    {
                        // float.Parse uses the current culture. A blank or non-numeric cell
                        // throws, and the catch below plots it as 0 at the same position.
                        temp.Append("[" + js.Serialize(float.Parse(data.Rows[j][i].ToString())) + "," + (x + 1) + "],");
                    }
                    catch (Exception)
                    {
                        //Just input 0...
                        temp.Append("[0," + (x + 1) + "],");
                    }

                    // Ticks are collected only on the first series, because every series walks the
                    // rows in the same reversed order.
                    if (i == 1) //First loop, store ticks
                    {
                        rowheader[x] = HttpUtility.HtmlEncode(data.Rows[j][0].ToString());
                    }
                    x++;
                }
                // This drops the series' trailing comma and closes it. The comma after "]" then
                // separates it from the next series.
                temp.Remove(temp.Length - 1, 1);
                temp.Append("],");
            }
            //Remove that extra comma
            temp.Remove(temp.Length - 1, 1);
            chartdata.Add(temp.ToString());

            //Finish the ticks
            ticks = js.Serialize(rowheader);

            //Grab the legend header
            legend = js.Serialize(legendheader);
        }
        /// <summary>
        /// Builds one float array per value column in row order, with ticks taken from column 0.
        /// For example, columns Jan=[5,7] and Feb=[3,4] give "[5,7],[3,4]" in chartdata[0]. Cells
        /// that cannot be parsed become 0. Unlike onebar, the tick labels here are not
        /// HTML-encoded.
        /// </summary>
        private static void twobar(ref DataTable data, ref List<string> chartdata, ref string ticks, ref string legend)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            string[] rowheader = new string[data.Rows.Count];
            string[] legendheader = new string[data.Columns.Count - 1];

            for (int i = 1; i < data.Columns.Count; i++)
            {
                legendheader[i - 1] = HttpUtility.HtmlEncode(data.Columns[i].ColumnName);
            }

            //Start populating values
            chartdata = new List<string>();
            for (int i = 1; i < data.Columns.Count; i++)
            {
                int x = 0;
                float[] values = new float[data.Rows.Count];
                foreach (DataRow dr in data.Rows)
                {
                    try
                    {
                        values[x] = float.Parse(dr[i].ToString());
                    }
                    catch (Exception)
                    {
                        //Just input 0...
                        values[x] = 0f;
                    }

                    if (i == 1) //First loop, store ticks
                    {
                        rowheader[x] = dr[0].ToString();
                    }
                    x++;
                }
                //Save the segment.
                chartdata.Add(js.Serialize(values));
            }
            //Combine all into one long line
            StringBuilder total = new StringBuilder();
            // Every series is joined with commas and no outer bracket, so the receiving script
            // sees a list of arrays.
            foreach (var Segment in chartdata)
            {
                //foreach line, grab the string
                total.Append(Segment);
                //Insert a comma
                total.Append(',');
            }
            //Remove that extra comma
            total.Remove(total.Length - 1, 1);
            //set the first position of the list to the single string containing all values
            chartdata[0] = total.ToString();

            //Finish the ticks
            ticks = js.Serialize(rowheader);

            //Grab the legend header
            legend = js.Serialize(legendheader);
        }
        #endregion
    }
}
