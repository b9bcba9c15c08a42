/*
 * Renders an agent tracker widget as HTML plus inline jQuery script into the given writer, using
 * per-agent data the page has already loaded into parallel collections. The script block comes
 * first. It sets the widget title, wires the date pickers and form controls, and for each agent
 * with chart data it emits a jqPlot call aimed at a div that is written further down. Next the
 * first child of the parameter container is rendered, then either an error message or one panel
 * per agent. Each panel holds a header, optional ticket statistics, a chart div and an optional
 * data table. Every element id and class carries TabControlID as a suffix, so one widget
 * instance's selectors do not match another instance's elements on the same page.
 */
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace ASP
{
    public partial class widgets_agenttracker_aspx : global::Widgets_AgentTracker, System.Web.IHttpHandler
    {
        /// <summary>
        /// Writes the whole widget body in one pass. data.Count sets the number of agents. The same
        /// index reads agentslist, agentdata, subscriptions, slapercentage, avgwork, leastworkedon,
        /// mostworkedon, avgresponse, bestresponse, worstresponse, avgresolution, chartdata, ticks
        /// and legend, so each of these must hold at least data.Count entries. Two separate loops
        /// over that index produce the chart script and the chart divs. Both must build the same
        /// id, "chart" + index + TabControlID, or the script finds no target.
        /// </summary>
        private void __Render__control1(HtmlTextWriter writer, Control parameterContainer)
        {
            #region Style and script
            // Each trackerpart panel gets 48% width plus a 1% margin on each side, which is 50% in
            // all, so panels sit two per row.
            writer.Write("\r\n<style type=\"text/css\">\r\n    .trackerpart");
            writer.Write(TabControlID);
            writer.Write(" {\r\n        float: left;\r\n        width: 48%;\r\n        margin: 0 1%;\r\n    }\r\n</style>\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $('#WTitle");
            writer.Write(TabControlID);
            writer.Write("', window.top.document).text('");
            // When the report selector's value is "0", the title is the fixed label passed through
            // GARTATRO.Tr.Do with Javascript encoding. Otherwise it is the selected item's text,
            // JavaScript-string encoded because it lands inside a single-quoted script literal.
            // The title element is looked up in window.top.document, so the heading changed is in
            // the topmost frame, not in this widget's own document.
            writer.Write(selectreport.SelectedValue == "0" ? GARTATRO.Tr.Do("Agent tracker", GARTATRO.Tr.TranslationEncoding.Javascript) : HttpUtility.JavaScriptStringEncode(selectreport.SelectedItem.Text));
            // The browser chooses the parenthesised suffix. If the rangeTypeAT1 radio is checked,
            // it uses the text of the selected rangeselect option. Otherwise it uses the server
            // values datestart and dateend joined by " - ".
            writer.Write(" (' + ($(\"#widget");
            writer.Write(TabControlID);
            writer.Write(" #rangeTypeAT1\").prop('checked') ? $(\"#widget");
            writer.Write(TabControlID);
            writer.Write(" #rangeselect option:selected\").text() : '");
            writer.Write(datestart);
            writer.Write(" - ");
            writer.Write(dateend);
            writer.Write("') + ')');\r\n        \r\n        $(\"#widget");
            writer.Write(TabControlID);
            writer.Write(" #txtstartdate");
            writer.Write(TabControlID);
            // Both pickers use maxDate 0, which in the jQuery UI datepicker means no date later
            // than today can be picked. The date format and first day of the week are read from
            // GARTATRO.User.Current() each time they are written.
            writer.Write("\").datepicker({\r\n            maxDate: 0,\r\n            dateFormat: '");
            writer.Write(GARTATRO.User.Current().JDateFormat);
            writer.Write("',\r\n            onSelect: function(selected) {\r\n                $(\"#enddate");
            writer.Write(TabControlID);
            writer.Write("\").datepicker(\"option\", \"minDate\", selected);\r\n            },\r\n            firstDay: '");
            writer.Write(GARTATRO.User.Current().Firstdayofweek);
            writer.Write("'\r\n        });\r\n        \r\n        $(\"#widget");
            writer.Write(TabControlID);
            writer.Write(" #txtenddate");
            writer.Write(TabControlID);
            writer.Write("\").datepicker({\r\n            maxDate: 0,\r\n            dateFormat: '");
            writer.Write(GARTATRO.User.Current().JDateFormat);
            writer.Write("',\r\n            onSelect: function(selected) {\r\n                $(\"#startdate");
            writer.Write(TabControlID);
            writer.Write("\").datepicker(\"option\", \"maxDate\", selected);\r\n            },\r\n            firstDay: '");
            writer.Write(GARTATRO.User.Current().Firstdayofweek);
            writer.Write("'\r\n        });\r\n");

            // Emits one chart script per agent index. An index is skipped when its data table has
            // no rows or its chartdata list is empty, and that agent's chart div is then left
            // empty.
            for (int chartIndex = 0; chartIndex < data.Count; chartIndex++)
            {
                if (data[chartIndex].Rows.Count > 0 && chartdata[chartIndex].Count > 0)
                {
                    // The selected chart type is compared in lower case. "pie" and "bar" get their
                    // own branches below, and any other value falls into the category-axis layout
                    // with categories along the x axis.
                    string chartType = charttype.SelectedValue.ToLower();

                    // Caps the chart div at the window height minus 70 pixels. For example, an
                    // 800-pixel window limits a taller chart to 730 pixels.
                    writer.Write("\r\n                //CHECK height > window\r\n                var winhei = $(window).height() - 70;\r\n                if ($('#chart");
                    writer.Write(chartIndex);
                    writer.Write(TabControlID);
                    writer.Write("').height() >= winhei) $('#chart");
                    writer.Write(chartIndex);
                    writer.Write(TabControlID);
                    writer.Write("').height(winhei);\r\n\r\n                //if window is not too small -> show legend in east. otherwise show in south\r\n                var showlegend = \"");
                    // The legend position is HTML-encoded before it goes into a double-quoted
                    // script string, and it is passed to jqPlot as the legend location.
                    writer.Write(HttpUtility.HtmlEncode(drplegendposition.SelectedValue));
                    writer.Write("\";\r\n                // if($('#chart");
                    writer.Write(TabControlID);
                    writer.Write("').width() < 400) showlegend = 's';\r\n\r\n                var data = [");
                    // Only the first entry of this agent's chartdata list is used. It is written
                    // raw between brackets, so it must already be valid JavaScript series text.
                    writer.Write(chartdata[chartIndex].First());
                    writer.Write("]; \r\n                ");
                    // Pie charts get no ticks or legend variables. The axes and labels sections
                    // below test the same pie condition, so every reference to ticks and legend
                    // appears only in charts that declared them.
                    if (chartType != "pie")
                    {
                        writer.Write("\r\n                var ticks = ");
                        writer.Write(ticks[chartIndex]);
                        writer.Write(";\r\n                var legend = ");
                        writer.Write(legend[chartIndex]);
                        writer.Write(";\r\n                ");
                    }
                    writer.Write("\r\n\r\n                var plot");
                    writer.Write(TabControlID);
                    // jqPlot receives the chart div id for this index and the data array declared
                    // just above.
                    writer.Write(" = jQuery.jqplot('chart");
                    writer.Write(chartIndex);
                    writer.Write(TabControlID);
                    writer.Write("', data,\r\n                    {\r\n                        ");
                    // Pie charts get zero grid padding here and, further down, shadow: false
                    // inside seriesDefaults.
                    if (chartType == "pie")
                        writer.Write("\r\n                        gridPadding: { top: 0, right: 0, bottom: 0, left: 0 },\r\n                        ");
                    writer.Write("\r\n                        seriesDefaults: {\r\n                            rendererOptions: {\r\n                                showDataLabels: true,\r\n                                fillToZero: true");
                    // Bar charts are drawn horizontally. That is why the bar branch below puts the
                    // category renderer on the y axis and the zero minimum on the x axis.
                    if (chartType == "bar")
                        writer.Write(",\r\n                                barDirection: 'horizontal'\r\n                                ");
                    writer.Write("\r\n                            },\r\n                            pointLabels: { show: false }\r\n                            ");
                    // chartoptions is written raw inside seriesDefaults, straight after the
                    // pointLabels entry. It must therefore be empty or begin with a comma for the
                    // object literal to stay valid.
                    writer.Write(chartoptions);
                    writer.Write("\r\n                        ");
                    if (chartType == "pie")
                        writer.Write(",\r\n                            shadow: false");
                    writer.Write("\r\n                        },\r\n                        ");
                    // Chooses the axis layout. Types other than pie and bar get categories on x
                    // and a y minimum of 0, bar gets the swapped layout, and pie gets no axes
                    // block. Each block ends in a comma because the legend entry follows.
                    if (chartType != "pie" && chartType != "bar")
                        writer.Write("axes: {\r\n                            xaxis: {\r\n                                renderer: $.jqplot.CategoryAxisRenderer,\r\n                                ticks: ticks\r\n                            },\r\n                            yaxis: { min: 0 }\r\n                        },");
                    else if (chartType == "bar")
                        writer.Write("axes: {\r\n                            yaxis: {\r\n                                renderer: $.jqplot.CategoryAxisRenderer,\r\n                                ticks: ticks\r\n                            },\r\n                            xaxis: { min: 0 }\r\n                        },");
                    writer.Write("\r\n                        legend: {\r\n                            show: ");
                    // The legend checkbox becomes a JavaScript boolean literal.
                    writer.Write(chkShowlegend.Checked ? "true" : "false");
                    writer.Write(",\r\n                            placement: \"insideGrid\",\r\n                            location: showlegend \r\n                            ");
                    // Legend labels are added only for non-pie charts. The leading comma is needed
                    // because the location entry comes before it.
                    if (chartType != "pie")
                        writer.Write("\r\n                            ,labels: legend\r\n                            ");
                    // Existing mousemove handlers on the chart div are removed. On a highlighted
                    // point, the div's title attribute is set to the point's first and second
                    // values joined by ": ", which gives a native tooltip. Unhighlighting removes
                    // the title again.
                    writer.Write("\r\n                        }\r\n                    }\r\n                );\r\n\r\n\r\n                //Capture mouse position for highlighter\r\n                $(\"#chart");
                    writer.Write(chartIndex);
                    writer.Write(TabControlID);
                    writer.Write("\").off(\"mousemove\");\r\n                $(\"#chart");
                    writer.Write(chartIndex);
                    writer.Write(TabControlID);
                    writer.Write("\").on(\"jqplotDataHighlight\", function (ev, seriesIndex, pointIndex, data) {\r\n                    $(this).attr(\"title\", data[0] + \": \" + data[1]);\r\n                });\r\n                $(\"#chart");
                    writer.Write(chartIndex);
                    writer.Write(TabControlID);
                    writer.Write("\").on(\"jqplotDataUnhighlight\", function () {\r\n                    $(this).removeAttr(\"title\");\r\n                });\r\n                $(\"#widget");
                    writer.Write(TabControlID);
                    // When the enclosing .drbox element is resized, the plot is redrawn with
                    // resetAxes so the axes fit the new size.
                    writer.Write("\").closest('.drbox').resize(function(event) {\r\n                    plot");
                    writer.Write(TabControlID);
                    writer.Write(".replot({ resetAxes: true });\r\n                });\r\n                $(\"#dataTable");
                    writer.Write(chartIndex);
                    writer.Write(TabControlID);
                    // The data table div for this index is shown once its chart script has been
                    // emitted.
                    writer.Write("\").show();\r\n");
                }
            }

            // After the chart loop, the rest of the ready handler sets label behaviour, the
            // end-date state, equal panel heights, and the team and range states.
            writer.Write("\r\n        \r\n        $('#widget");
            writer.Write(TabControlID);
            // Label for-attributes are removed. Clicking a label instead clicks and focuses the
            // element directly before it, so this pairing depends on each input sitting
            // immediately before its label in the markup.
            writer.Write(" label').removeAttr('for');\r\n        $(document).on('click', '#widget");
            writer.Write(TabControlID);
            // At load, the end-date box is disabled when chktoday is checked and enabled
            // otherwise. The change handler further down repeats the same test, so the state holds
            // both at load and after each toggle.
            writer.Write(" label', function() {\r\n            $(this).prev().trigger('click');\r\n            $(this).prev().trigger('focus');\r\n        });\r\n        \r\n        if($('#widget");
            writer.Write(TabControlID);
            writer.Write(" #chktoday");
            writer.Write(TabControlID);
            writer.Write("').prop('checked')) $('#widget");
            writer.Write(TabControlID);
            writer.Write(" #txtenddate");
            writer.Write(TabControlID);
            writer.Write("').prop('disabled', true);\r\n        else $('#widget");
            writer.Write(TabControlID);
            writer.Write(" #txtenddate");
            writer.Write(TabControlID);
            // Every trackerpart panel is set to the height of the tallest one. For example, panels
            // 300 and 420 pixels high both become 420. The extradetails tables are equalised the
            // same way just below.
            writer.Write("').prop('disabled', false);\r\n\r\n        var hh = 0;\r\n        $('.trackerpart");
            writer.Write(TabControlID);
            writer.Write("').each(function() {\r\n            if(hh < $(this).height()) hh = $(this).height();\r\n        });\r\n        $('.trackerpart");
            writer.Write(TabControlID);
            writer.Write("').css('height', hh + 'px');\r\n\r\n        var detheight = 0;\r\n        $('.extradetails");
            writer.Write(TabControlID);
            writer.Write("').each(function() {\r\n            if($(this).height() > detheight) detheight = $(this).height();\r\n        });\r\n        $('.extradetails");
            writer.Write(TabControlID);
            // teamselect and rangeEnabling run at load, so visibility and enabled state match the
            // current selections before any change event fires.
            writer.Write("').css('height', detheight + 'px');\r\n        \r\n        teamselect();\r\n\r\n        rangeEnabling('");
            writer.Write(TabControlID);
            // The handlers from here on are registered outside the ready function and delegated
            // from document. They therefore apply to whichever matching elements exist when the
            // event fires.
            writer.Write("');\r\n    });\r\n    \r\n    $(document).on('change', '#widget");
            writer.Write(TabControlID);
            // If the second agent selector is set to the same value as the first, it is reset to
            // 0, so the two selectors never hold the same agent.
            writer.Write(" #selectagent2', function (e) {\r\n        if ($('#widget");
            writer.Write(TabControlID);
            writer.Write(" #selectagent').val() == $('#widget");
            writer.Write(TabControlID);
            writer.Write(" #selectagent2').val()) {\r\n            $('#widget");
            writer.Write(TabControlID);
            writer.Write(" #selectagent2').val(0);\r\n        }\r\n    });\r\n\r\n    $(document).on('change', '#widget");
            writer.Write(TabControlID);
            writer.Write(" #chktoday");
            writer.Write(TabControlID);
            writer.Write("', function() {\r\n        if($(this).prop('checked')) $('#widget");
            writer.Write(TabControlID);
            writer.Write(" #txtenddate");
            writer.Write(TabControlID);
            writer.Write("').prop('disabled', true);\r\n        else $('#widget");
            writer.Write(TabControlID);
            writer.Write(" #txtenddate");
            writer.Write(TabControlID);
            writer.Write("').prop('disabled', false);\r\n    });\r\n    \r\n    $(document).on('change', '#widget");
            writer.Write(TabControlID);
            // teamselect shows the grandparent elements of both agent selectors when the team
            // value is '0', and hides them for any other team value.
            writer.Write(" #selectteams', function() {\r\n        teamselect();\r\n    });\r\n    function teamselect() {\r\n        if($('#widget");
            writer.Write(TabControlID);
            writer.Write(" #selectteams').val() == '0') {\r\n            $('#widget");
            writer.Write(TabControlID);
            writer.Write(" #selectagent').parent().parent().show();\r\n            $('#widget");
            writer.Write(TabControlID);
            writer.Write(" #selectagent2').parent().parent().show();\r\n        }\r\n        else {\r\n            $('#widget");
            writer.Write(TabControlID);
            writer.Write(" #selectagent').parent().parent().css('display', 'none');\r\n            $('#widget");
            writer.Write(TabControlID);
            writer.Write(" #selectagent2').parent().parent().css('display', 'none');\r\n        }   \r\n    }\r\n    \r\n    $(document).on('change', '#widget");
            writer.Write(TabControlID);
            writer.Write(" #rangeTypeAT1, #widget");
            writer.Write(TabControlID);
            writer.Write(" #rangeTypeAT2', function() {\r\n        rangeEnabling('");
            writer.Write(TabControlID);
            // rangeEnabling reads the rangeTypeAT1 radio. When it is checked, the range dropdown
            // is enabled and the start date, end date and chktoday boxes are disabled. When it is
            // unchecked, the reverse applies. The id argument rebuilds the same suffixed selectors
            // used elsewhere in this script.
            writer.Write("');\r\n    });\r\n\r\n    function rangeEnabling(id) {\r\n        var standard = $('#widget' + id + ' #rangeTypeAT1').prop('checked');\r\n        $('#widget' + id + ' #rangeselect').prop('disabled', !standard);\r\n        $('#widget' + id + ' #txtstartdate' + id + ', #widget' + id + ' #txtenddate' + id + ', #widget' + id + ' #chktoday' + id).prop('disabled', standard);\r\n    }\r\n</script>\r\n<div class=\"dragbox-content\" id=\"widget");
            writer.Write(TabControlID);
            writer.Write("\">\r\n    ");
            #endregion

            // The first child control of parameterContainer is rendered inside the widget div,
            // after the script and before the results area.
            parameterContainer.Controls[0].RenderControl(writer);

            writer.Write("\r\n\r\n    <div style=\"float: left; width: 100%; margin-bottom: 10px;\">\r\n        ");
            // A non-empty error replaces all agent panels with the HTML-encoded message. An empty
            // string lets the per-agent loop run.
            if (error != "")
            {
                writer.Write("<span class=\"rred\">");
                writer.Write(HttpUtility.HtmlEncode(error));
                writer.Write("</span>");
            }
            else
            {
                // Builds one trackerpart panel per agent, in the same index order the chart script
                // used.
                for (int agentIndex = 0; agentIndex < data.Count; agentIndex++)
                {
                    writer.Write("\r\n            <div class=\"trackerpart");
                    writer.Write(TabControlID);
                    writer.Write("\">\r\n                ");

                    // The agent's user row is fetched with its id passed as the @p1 parameter. The
                    // first row of the result supplies the name, username, domain, image and id
                    // used in the header and links.
                    string sql = "SELECT htblusers.userid, htblusers.name, htblusers.username, htblusers.userdomain, htblusers.img FROM htblusers WHERE userid = @p1";
                    System.Data.IDbDataParameter[] sp = new System.Data.IDbDataParameter[1];
                    sp[0] = GARTATRO.DB.NewDBParameter("@p1", agentslist[agentIndex]);
                    DataRow dr = GARTATRO.DB.ExecuteDataset(sql, sp).Rows[0];

                    #region Agent header
                    // The avatar thumbnail URL carries the URL-encoded username and domain, a size
                    // of 20, and the img column value followed by the result of
                    // GetUserImageVersion.
                    writer.Write("\r\n                <table>\r\n                    <tr>\r\n                        <td>\r\n                            <img src=\"");
                    writer.Write(GARTATRO.General.PathPrefix());
                    writer.Write("Thumbnail.aspx?user=");
                    writer.Write(HttpUtility.UrlEncode(dr["username"].ToString()));
                    writer.Write("&amp;domain=");
                    writer.Write(HttpUtility.UrlEncode(dr["userdomain"].ToString()));
                    writer.Write("&amp;size=20&amp;file=");
                    writer.Write(dr["img"]);
                    writer.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", dr["userdomain"].ToString(), dr["username"].ToString()));
                    writer.Write("\" alt=\"\" width=\"20\" height=\"20\" hspace=\"6\" style=\"margin: 0px;\" class=\"avatar\">\r\n                        </td>\r\n                        <td>\r\n                            ");
                    // The userdomain ".." together with username "Unauthenticated" gets the fixed
                    // bold text "Built-in Admin" instead of a name element.
                    if (!(dr["userdomain"].ToString() == ".." && dr["username"].ToString() == "Unauthenticated"))
                    {
                        // Viewers with the AccessAssetManagement permission get a link to
                        // user.aspx whose rel is "u||" + domain + "||" + username. Other viewers
                        // get a span whose rel is "hdu||" + userid. Both carry the popup class,
                        // and the displayed name is HTML-encoded in both.
                        if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement))
                        {
                            writer.Write("\r\n                                    <a class=\"popup clientname\" rel=\"u||");
                            writer.Write(HttpUtility.HtmlEncode(dr["userdomain"]));
                            writer.Write("||");
                            writer.Write(HttpUtility.HtmlEncode(dr["username"]));
                            writer.Write("\" style=\"margin-left: 10px; color: #0084B4;\" href=\"");
                            writer.Write(GARTATRO.General.PathPrefix());
                            writer.Write("user.aspx?username=");
                            writer.Write(HttpUtility.UrlEncode(dr["username"].ToString()));
                            writer.Write("&amp;userdomain=");
                            writer.Write(HttpUtility.UrlEncode(dr["userdomain"].ToString()));
                            writer.Write("\">");
                            writer.Write(HttpUtility.HtmlEncode(dr["name"]));
                            writer.Write("</a>\r\n                                ");
                        }
                        else
                        {
                            writer.Write("\r\n                                    <span class=\"popup\" href=\"#\" rel=\"hdu||");
                            writer.Write(HttpUtility.HtmlEncode(dr["userid"]));
                            writer.Write("\" style=\"font-weight: bold; cursor: pointer; margin-left: 10px; white-space: nowrap;\">");
                            writer.Write(HttpUtility.HtmlEncode(dr["name"]));
                            writer.Write("</span>\r\n                                ");
                        }
                    }
                    else
                    {
                        writer.Write("\r\n                                <b style=\"white-space: nowrap;\">Built-in Admin</b>\r\n                            ");
                    }
                    writer.Write("\r\n                        </td>\r\n                        <td width=\"100%\"></td>\r\n                    </tr>\r\n                </table>\r\n\r\n                ");
                    #endregion

                    // The statistics block below is written only when chkagentdata is checked. The
                    // chart div and data table after it are written either way.
                    if (chkagentdata.Checked)
                    {
                        #region Ticket counts and SLA
                        writer.Write("\r\n                        <table class=\"agentticketstbl");
                        writer.Write(TabControlID);
                        writer.Write("\" style=\"margin: 10px 15px;\">\r\n                            <tr>\r\n                                <td>\r\n                                    <span style=\"font-weight: bold; font-size: 24px; margin-right: 5px; color: #000000;\">");
                        // In agentdata for this agent, row 1 holds the assigned count and row 0
                        // the resolved count, each in the cnt column.
                        writer.Write(agentdata[agentIndex].Rows[1]["cnt"]);
                        writer.Write("</span>\r\n                                    ");
                        // A drill-down arrow appears only when the count's text is not "0". It
                        // links to helpdesk/Tickets.aspx filtered by user id, date1 and date2. The
                        // resolved link adds tst=1 and the SLA link adds sla=1.
                        if (agentdata[agentIndex].Rows[1]["cnt"].ToString() != "0")
                        {
                            writer.Write("<a href=\"");
                            writer.Write(GARTATRO.General.PathPrefix());
                            writer.Write("helpdesk/Tickets.aspx?uid=");
                            writer.Write(dr["userid"]);
                            writer.Write("&date1=");
                            writer.Write(date1);
                            writer.Write("&date2=");
                            writer.Write(date2);
                            writer.Write("\" style=\"font-weight: bold; font-size: 24px; margin-right: 5px; color: #0084B4;\"><img alt=\"\" src=\"");
                            writer.Write(GARTATRO.General.PathPrefix());
                            writer.Write("images/arrow-045.png\"/></a>");
                        }
                        writer.Write("\r\n                                    <br/>\r\n                                    <span  style=\"margin-right: 5px;\">");
                        writer.Write(GARTATRO.Tr.Do("Assigned", GARTATRO.Tr.TranslationEncoding.Html));
                        writer.Write("</span>\r\n                                </td>\r\n                                <td style=\"border-left: solid 1px #ccc;\">\r\n                                    <span style=\"font-weight: bold; font-size: 24px; margin-left: 5px; color: #000000;\">");
                        writer.Write(agentdata[agentIndex].Rows[0]["cnt"]);
                        writer.Write("</span>\r\n                                    ");
                        if (agentdata[agentIndex].Rows[0]["cnt"].ToString() != "0")
                        {
                            writer.Write("<a href=\"");
                            writer.Write(GARTATRO.General.PathPrefix());
                            writer.Write("helpdesk/Tickets.aspx?uid=");
                            writer.Write(dr["userid"]);
                            writer.Write("&tst=1&date1=");
                            writer.Write(date1);
                            writer.Write("&date2=");
                            writer.Write(date2);
                            writer.Write("\" style=\"font-weight: bold; font-size: 24px; margin-left: 5px; color: #0084B4;\"><img alt=\"\" src=\"");
                            writer.Write(GARTATRO.General.PathPrefix());
                            writer.Write("images/arrow-045.png\"/></a>");
                        }
                        writer.Write("\r\n                                    <br/>\r\n                                    <span style=\"margin-left: 5px;\">");
                        writer.Write(GARTATRO.Tr.Do("Resolved", GARTATRO.Tr.TranslationEncoding.Html));
                        writer.Write("</span>\r\n                                </td>\r\n                                <td style=\"border-left: solid 1px #ccc; position: relative;\">\r\n                                    <span style=\"position: absolute; left: 45px; top: 2px;\"><b>");
                        // The SLA percentage is used both as the label and as the green image's
                        // width in pixels, on top of a 100-pixel red background span. For example,
                        // 75 shows 75 pixels of green and 25 of red.
                        writer.Write(slapercentage[agentIndex]);
                        writer.Write("%</b></span>\r\n                                    <span style=\"margin-left: 5px; background: url('");
                        writer.Write(GARTATRO.General.PathPrefix());
                        writer.Write("images/red_gradient.png') repeat-x; float: left; width: 100px;\">\r\n                                        <img style=\"float: left;\" height=\"15\" src=\"");
                        writer.Write(GARTATRO.General.PathPrefix());
                        writer.Write("images/green_gradient.png\" width=\"");
                        writer.Write(slapercentage[agentIndex]);
                        writer.Write("\" />\r\n                                    </span>\r\n                                    ");
                        // The link to the SLA ticket list appears only when the percentage is not
                        // exactly 100.
                        if (slapercentage[agentIndex] != 100)
                        {
                            writer.Write("<a style=\"margin-left: 5px;\" href=\"");
                            writer.Write(GARTATRO.General.PathPrefix());
                            writer.Write("helpdesk/Tickets.aspx?uid=");
                            writer.Write(dr["userid"]);
                            writer.Write("&sla=1&date1=");
                            writer.Write(date1);
                            writer.Write("&date2=");
                            writer.Write(date2);
                            writer.Write("\"><img alt=\"\" src=\"");
                            writer.Write(GARTATRO.General.PathPrefix());
                            writer.Write("images/arrow-045-red.png\"/></a>");
                        }
                        writer.Write("\r\n                                    <br/>\r\n                                    <span style=\"margin-left: 5px;\">");
                        writer.Write(GARTATRO.Tr.Do("SLA compliance", GARTATRO.Tr.TranslationEncoding.Html));
                        // The extradetails table opens here and closes at the end of the
                        // statistics block. The subscription row and all the time rows below go
                        // inside it.
                        writer.Write("</span>\r\n                                </td>\r\n                            </tr>\r\n                        </table>\r\n                        <table class=\"extradetails");
                        writer.Write(TabControlID);
                        writer.Write("\" style=\"margin-left: 15px;\">\r\n                            ");
                        #endregion

                        #region Subscriptions
                        // The subscriptions row is written only when this agent's table has rows.
                        // Within it, only rows whose cnt is not "0" get a cell. Type "1" uses
                        // agent.png with the secondary-agent title, type "2" uses note.gif, and
                        // any other type uses eye.png.
                        if (subscriptions[agentIndex].Rows.Count > 0)
                        {
                            writer.Write("\r\n                                <tr>\r\n                                    <td>");
                            writer.Write(GARTATRO.Tr.Do("Subscriptions", GARTATRO.Tr.TranslationEncoding.Html));
                            writer.Write(": </td>\r\n                                    ");
                            foreach (DataRow subscription in subscriptions[agentIndex].Rows)
                            {
                                if (subscription["cnt"].ToString() != "0")
                                {
                                    string type = subscription["type"].ToString();
                                    writer.Write("\r\n                                            <td title=\"");
                                    writer.Write(type == "1" ? GARTATRO.Tr.Do("Secondary agent", GARTATRO.Tr.TranslationEncoding.Html) : type == "2" ? GARTATRO.Tr.Do("Limited to internal notes", GARTATRO.Tr.TranslationEncoding.Html) : GARTATRO.Tr.Do("Can only view tickets", GARTATRO.Tr.TranslationEncoding.Html));
                                    writer.Write("\">\r\n                                                <table>\r\n                                                    <tr>\r\n                                                        <td><img alt=\"\" src=\"");
                                    writer.Write(GARTATRO.General.PathPrefix());
                                    writer.Write("images/");
                                    writer.Write(type == "1" ? "agent.png" : type == "2" ? "note.gif" : "eye.png");
                                    writer.Write("\"/></td>\r\n                                                        <td><b>");
                                    writer.Write(subscription["cnt"]);
                                    writer.Write("</b></td>\r\n                                                    </tr>\r\n                                                </table>\r\n                                            </td>\r\n                                        ");
                                }
                            }
                            writer.Write("\r\n                                </tr>\r\n                            ");
                        }
                        #endregion

                        #region Extra details
                        // An avgwork value of -1 hides this row. Zero still shows, as "0m". The
                        // value is split into days, hours and minutes: for example, 1565 gives
                        // 1565/60/24 = 1 day, 1565/60 - 24 = 2 hours, and 1565 - 1440 - 120 = 5
                        // minutes, written as "1d 2h 5m".
                        if (avgwork[agentIndex] != -1)
                        {
                            int minutesavgwork = avgwork[agentIndex];
                            int days = minutesavgwork / 60 / 24;
                            int hours = minutesavgwork / 60 - (days * 24);
                            minutesavgwork = minutesavgwork - days * 24 * 60 - hours * 60;
                            writer.Write("\r\n                                <tr>\r\n                                    <td>");
                            writer.Write(GARTATRO.Tr.Do("Average time worked on tickets", GARTATRO.Tr.TranslationEncoding.Html));
                            writer.Write(":</td>\r\n                                    <td>");
                            writer.Write(days > 0 ? days + "d " : "");
                            writer.Write(hours > 0 ? hours + "h " : "");
                            // Minutes are written when non-zero, or when days and hours are both
                            // zero. So 0 gives "0m", and 1440 gives "1d " with no minute part. The
                            // same rule is used for every time value below.
                            writer.Write(minutesavgwork > 0 || (days == 0 && hours == 0) ? minutesavgwork + "m" : "");
                            writer.Write("</td>\r\n                                </tr>\r\n                            ");
                        }
                        // leastworkedon Item1 holds minutes and a ticket id separated by a comma,
                        // and Item2 holds the text shown after the id. The row is skipped when
                        // Item1 equals the literal "0, 0" or when the minutes part is negative.
                        if (leastworkedon[agentIndex].Item1 != "0, 0" && int.Parse(leastworkedon[agentIndex].Item1.Split(',')[0]) >= 0)
                        {
                            int minuteslw = int.Parse(leastworkedon[agentIndex].Item1.Split(',')[0]);
                            int dayslw = minuteslw / 60 / 24;
                            int hourslw = minuteslw / 60 - (dayslw * 24);
                            minuteslw = minuteslw - dayslw * 24 * 60 - hourslw * 60;
                            // Split does not trim, so the ticket id keeps any whitespace that
                            // followed the comma. The same id is written into the href, the title
                            // and the link text.
                            string ticketId = leastworkedon[agentIndex].Item1.Split(',')[1];
                            writer.Write("\r\n                                <tr>\r\n                                    <td>");
                            writer.Write(GARTATRO.Tr.Do("Least worked on", GARTATRO.Tr.TranslationEncoding.Html));
                            writer.Write("&nbsp;(");
                            writer.Write(dayslw > 0 ? dayslw + "d " : "");
                            writer.Write(hourslw > 0 ? hourslw + "h " : "");
                            writer.Write(minuteslw > 0 || (dayslw == 0 && hourslw == 0) ? minuteslw + "m" : "");
                            writer.Write("):</td>\r\n                                    <td style=\"text-overflow: ellipsis; max-width: 200px; word-wrap: break-word;\"><a style=\"display: block; overflow: hidden; text-decoration: none; text-overflow: '...'; word-wrap: break-word;\" href=\"");
                            writer.Write(GARTATRO.General.PathPrefix());
                            writer.Write("helpdesk/ticket.aspx?tid=");
                            writer.Write(ticketId);
                            writer.Write("\" title=\"#");
                            // The title and link text repeat "#id: text". The text is HTML-encoded
                            // wherever it is written, and the id is encoded in the title.
                            writer.Write(HttpUtility.HtmlEncode(ticketId.Replace("\"", "&quot;")));
                            writer.Write(": ");
                            writer.Write(HttpUtility.HtmlEncode(leastworkedon[agentIndex].Item2));
                            writer.Write("\">#");
                            writer.Write(ticketId);
                            writer.Write(": ");
                            writer.Write(HttpUtility.HtmlEncode(leastworkedon[agentIndex].Item2));
                            writer.Write("</a></td>\r\n                                </tr>\r\n                            ");
                        }
                        // mostworkedon is skipped only when Item1 equals the literal "0, 0".
                        // Unlike the least-worked row, it has no check that the minutes part is
                        // non-negative.
                        if (mostworkedon[agentIndex].Item1 != "0, 0")
                        {
                            int minutesmw = int.Parse(mostworkedon[agentIndex].Item1.Split(',')[0]);
                            int daysmw = minutesmw / 60 / 24;
                            int hoursmw = minutesmw / 60 - (daysmw * 24);
                            minutesmw = minutesmw - daysmw * 24 * 60 - hoursmw * 60;
                            string ticketId = mostworkedon[agentIndex].Item1.Split(',')[1];
                            writer.Write("\r\n                                <tr>\r\n                                    <td>");
                            writer.Write(GARTATRO.Tr.Do("Most worked on", GARTATRO.Tr.TranslationEncoding.Html));
                            writer.Write("&nbsp;(");
                            writer.Write(daysmw > 0 ? daysmw + "d " : "");
                            writer.Write(hoursmw > 0 ? hoursmw + "h " : "");
                            writer.Write(minutesmw > 0 || (daysmw == 0 && hoursmw == 0) ? minutesmw + "m" : "");
                            writer.Write("):</td>\r\n                                    <td style=\"text-overflow: ellipsis; max-width: 200px; word-wrap: break-word;\"><a style=\"display: block; overflow: hidden; text-decoration: none; text-overflow: '...'; word-wrap: break-word;\" href=\"");
                            writer.Write(GARTATRO.General.PathPrefix());
                            writer.Write("helpdesk/ticket.aspx?tid=");
                            writer.Write(ticketId);
                            writer.Write("\" title=\"#");
                            writer.Write(HttpUtility.HtmlEncode(ticketId));
                            writer.Write(": ");
                            writer.Write(HttpUtility.HtmlEncode(mostworkedon[agentIndex].Item2));
                            writer.Write("\">#");
                            writer.Write(ticketId);
                            writer.Write(": ");
                            writer.Write(HttpUtility.HtmlEncode(mostworkedon[agentIndex].Item2));
                            writer.Write("</a></td>\r\n                                </tr>\r\n                            ");
                        }
                        // An average initial response of 0 hides this row, and any other value is
                        // split into days, hours and minutes as above.
                        if (avgresponse[agentIndex] != 0)
                        {
                            int minutesavgr = avgresponse[agentIndex];
                            int dayso = minutesavgr / 60 / 24;
                            int hourso = minutesavgr / 60 - (dayso * 24);
                            minutesavgr = minutesavgr - dayso * 24 * 60 - hourso * 60;
                            writer.Write("\r\n                                <tr>\r\n                                    <td>");
                            writer.Write(GARTATRO.Tr.Do("Average initial response", GARTATRO.Tr.TranslationEncoding.Html));
                            writer.Write(":</td>\r\n                                    <td>");
                            writer.Write(dayso > 0 ? dayso + "d " : "");
                            writer.Write(hourso > 0 ? hourso + "h " : "");
                            writer.Write(minutesavgr > 0 || (dayso == 0 && hourso == 0) ? minutesavgr + "m" : "");
                            writer.Write("</td>\r\n                                </tr>\r\n                            ");
                        }
                        // bestresponse uses the same tests as the least-worked row: the "0, 0"
                        // literal and a non-negative minutes part. Its minute part is written with
                        // a space before the unit, as in "5 m".
                        if (bestresponse[agentIndex].Item1 != "0, 0" && int.Parse(bestresponse[agentIndex].Item1.Split(',')[0]) >= 0)
                        {
                            int minutesbr = int.Parse(bestresponse[agentIndex].Item1.Split(',')[0]);
                            int daysbr = minutesbr / 60 / 24;
                            int hoursbr = minutesbr / 60 - (daysbr * 24);
                            minutesbr = minutesbr - daysbr * 24 * 60 - hoursbr * 60;
                            string ticketId = bestresponse[agentIndex].Item1.Split(',')[1];
                            writer.Write("\r\n                                <tr>\r\n                                    <td>");
                            writer.Write(GARTATRO.Tr.Do("Best initial response", GARTATRO.Tr.TranslationEncoding.Html));
                            writer.Write("&nbsp;(");
                            writer.Write(daysbr > 0 ? daysbr + "d " : "");
                            writer.Write(hoursbr > 0 ? hoursbr + "h " : "");
                            writer.Write(minutesbr > 0 || (daysbr == 0 && hoursbr == 0) ? minutesbr + " m" : "");
                            writer.Write("):</td>\r\n                                    <td style=\"text-overflow: ellipsis; max-width: 200px; word-wrap: break-word;\"><a style=\"display: block; overflow: hidden; text-decoration: none; text-overflow: '...'; word-wrap: break-word;\" href=\"");
                            writer.Write(GARTATRO.General.PathPrefix());
                            writer.Write("helpdesk/ticket.aspx?tid=");
                            writer.Write(ticketId);
                            writer.Write("\" title=\"#");
                            writer.Write(HttpUtility.HtmlEncode(ticketId.Replace("\"", "&quot;")));
                            writer.Write(": ");
                            writer.Write(HttpUtility.HtmlEncode(bestresponse[agentIndex].Item2));
                            writer.Write("\">#");
                            writer.Write(ticketId);
                            writer.Write(": ");
                            writer.Write(HttpUtility.HtmlEncode(bestresponse[agentIndex].Item2));
                            writer.Write("</a></td>\r\n                                </tr>\r\n                            ");
                        }
                        // worstresponse, like the most-worked row, is skipped only on the "0, 0"
                        // literal.
                        if (worstresponse[agentIndex].Item1 != "0, 0")
                        {
                            int minutesw = int.Parse(worstresponse[agentIndex].Item1.Split(',')[0]);
                            int daysw = minutesw / 60 / 24;
                            int hoursw = minutesw / 60 - (daysw * 24);
                            minutesw = minutesw - daysw * 24 * 60 - hoursw * 60;
                            string ticketId = worstresponse[agentIndex].Item1.Split(',')[1];
                            writer.Write("\r\n                                <tr>\r\n                                    <td>");
                            writer.Write(GARTATRO.Tr.Do("Worst initial response", GARTATRO.Tr.TranslationEncoding.Html));
                            writer.Write("&nbsp;(");
                            writer.Write(daysw > 0 ? daysw + "d " : "");
                            writer.Write(hoursw > 0 ? hoursw + "h " : "");
                            writer.Write(minutesw > 0 || (daysw == 0 && hoursw == 0) ? minutesw + "m" : "");
                            writer.Write("):</td>\r\n                                    <td style=\"text-overflow: ellipsis; max-width: 200px; word-wrap: break-word;\"><a style=\"display: block; overflow: hidden; text-decoration: none; text-overflow: '...'; word-wrap: break-word;\" href=\"");
                            writer.Write(GARTATRO.General.PathPrefix());
                            writer.Write("helpdesk/ticket.aspx?tid=");
                            writer.Write(ticketId);
                            writer.Write("\" title=\"#");
                            writer.Write(HttpUtility.HtmlEncode(ticketId));
                            writer.Write(": ");
                            writer.Write(HttpUtility.HtmlEncode(worstresponse[agentIndex].Item2));
                            writer.Write("\">#");
                            writer.Write(ticketId);
                            writer.Write(": ");
                            writer.Write(HttpUtility.HtmlEncode(worstresponse[agentIndex].Item2));
                            writer.Write("</a></td>\r\n                                </tr>\r\n                            ");
                        }
                        // An average resolution of 0 hides this row, and any other value is split
                        // and shown as above.
                        if (avgresolution[agentIndex] != 0)
                        {
                            int minutesavgre = avgresolution[agentIndex];
                            int daysore = minutesavgre / 60 / 24;
                            int hoursore = minutesavgre / 60 - (daysore * 24);
                            minutesavgre = minutesavgre - daysore * 24 * 60 - hoursore * 60;
                            writer.Write("\r\n                                <tr>\r\n                                    <td>");
                            writer.Write(GARTATRO.Tr.Do("Average resolution", GARTATRO.Tr.TranslationEncoding.Html));
                            writer.Write(":</td>\r\n                                    <td>");
                            writer.Write(daysore > 0 ? daysore + "d " : "");
                            writer.Write(hoursore > 0 ? hoursore + "h " : "");
                            writer.Write(minutesavgre > 0 || (daysore == 0 && hoursore == 0) ? minutesavgre + "m" : "");
                            writer.Write("</td>\r\n                                </tr>\r\n                            ");
                        }
                        writer.Write(" \r\n                        </table>\r\n                    ");
                        #endregion
                    }

                    #region Chart and data table
                    // The chart div's id matches the one the chart script targets. The min-height
                    // style is added only when the agent's data has rows, so agents without data
                    // get an unsized, empty div.
                    writer.Write("\r\n                \r\n                <div id=\"chart");
                    writer.Write(agentIndex);
                    writer.Write(TabControlID);
                    writer.Write("\" ");
                    if (data[agentIndex].Rows.Count > 0)
                        writer.Write("style=\"width:100%; min-height: 200px;\"");
                    writer.Write("> </div>\r\n                <div id=\"dataTable");
                    writer.Write(agentIndex);
                    writer.Write(TabControlID);
                    writer.Write("\" style=\"margin-top: 5px;\">\r\n                ");
                    // The data table is written only when chkdatatable is checked and the data has
                    // at least two columns. Only the first two columns appear, with their names as
                    // headers and their cell values written unencoded.
                    if (chkdatatable.Checked && data[agentIndex].Columns.Count > 1)
                    {
                        writer.Write("\r\n                    <table class=\"configtable\" style=\"width: 100%;\">\r\n                        <thead>\r\n                            <tr>\r\n                                <th>");
                        writer.Write(data[agentIndex].Columns[0].ColumnName);
                        writer.Write("</th>\r\n                                <th>");
                        writer.Write(data[agentIndex].Columns[1].ColumnName);
                        writer.Write("</th>\r\n                            </tr>\r\n                        </thead>\r\n                        <tbody>\r\n                            ");
                        foreach (DataRow row in data[agentIndex].Rows)
                        {
                            writer.Write("\r\n                                <tr>\r\n                                    <td>");
                            writer.Write(row[0]);
                            writer.Write("</td>\r\n                                    <td>");
                            writer.Write(row[1]);
                            writer.Write("</td>\r\n                                </tr>\r\n                            ");
                        }
                        writer.Write("\r\n                        </tbody>\r\n                    </table>\r\n                ");
                    }
                    writer.Write(" \r\n                </div>\r\n            </div>\r\n            ");
                    #endregion
                }
            }

            writer.Write("\r\n    </div>\r\n    ");
            // The output of AutoRefresh(500) is written after the results area, just before the
            // widget div closes.
            writer.Write(AutoRefresh(500));
            writer.Write("\r\n</div>\r\n");
        }
    }
}
