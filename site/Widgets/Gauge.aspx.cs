/*
 * Renders a dashboard widget with two gauge charts (a meter image, a rotated arrow and ticket
 * totals) and a hidden edit panel for choosing which gauges appear. FrameworkInitialize builds a
 * server form holding two hidden fields and a save button. The page and the form both render
 * through delegates that write markup by hand and insert child controls by index. Client script
 * reads the first hidden field as "container|comma list", ticks the matching checkboxes and shows
 * the matching charts; ticking a box rewrites that field through setToShow. Element ids and
 * selectors carry the TabControlID suffix, which keeps the markup of different TabControlID values
 * apart.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class Widgets_Gauge : Widgets_Tasks
{
    // Rest of the style rules and the opening of the ready handler, up to the title selector.
    private const string StyleAndReadyScript = " td\r\n    {\r\n        padding: 2px;\r\n    }\r\n    .chart\r\n    {\r\n        display: none;\r\n        position: relative;\r\n        float: left;\r\n        width: 160px;\r\n        margin: 5px;\r\n        text-align: center;\r\n    }\r\n    .coaClass, .coaChartTwoClass\r\n    {\r\n        position: absolute;\r\n        left: 75px;\r\n        top: 20px;\r\n    }\r\n</style>\r\n<script type=\"text/javascript\">\r\n    function rotate(el, deg) {\r\n        el.css('transform', 'rotate(' + deg + 'deg)');\r\n    }\r\n\r\n    $(document).ready(function () {\r\n        $('#WTitle";

    // End of the completed-task post (nothing names the address it went to), up to the gauge selection handler selector.
    private const string TaskCompletedScript = "');\r\n    });\r\n\r\n    $(document).on('change', '#";

    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        // Event validation is off, so ASP.NET does not check posted values against those recorded
        // at render time.
        EnableEventValidation = false;
        // RenderPage renders Controls[0] inside the widget body, so this form must be the page's
        // first child to appear there.
        Controls.Add(BuildWidgetForm());
        // With a render delegate set, the page's output comes from RenderPage, and children appear
        // only where RenderPage renders them.
        SetRenderMethodDelegate(RenderPage);
    }

    /// <summary>
    /// Stores each new control in a page field so the render delegates can reach it. The Add order
    /// fixes the indexes RenderWidgetForm uses: 0 is hfShowGauges, 1 is widgetId and 2 is save.
    /// </summary>
    private HtmlForm BuildWidgetForm()
    {
        HtmlForm form = new HtmlForm();
        WidgetForm = form;
        form.Attributes["class"] = "frmwidget";
        form.ID = "WidgetForm";
        form.Target = "frmwidget";

        HiddenField showGauges = new HiddenField();
        hfShowGauges = showGauges;
        showGauges.ID = "hfShowGauges";
        form.Controls.Add(showGauges);

        HiddenField widgetField = new HiddenField();
        widgetId = widgetField;
        widgetField.ID = "widgetId";
        form.Controls.Add(widgetField);

        Button saveButton = new Button();
        save = saveButton;
        // The skin is applied first and CssClass is set after it, so the class set here replaces
        // any CssClass the skin supplies.
        saveButton.ApplyStyleSheetSkin(this);
        saveButton.CssClass = "widgetssavebutton";
        saveButton.ID = "save";
        form.Controls.Add(saveButton);

        form.SetRenderMethodDelegate(RenderWidgetForm);
        return form;
    }

    /// <summary>
    /// Writes the edit panel: one checkbox per allGauges entry, then both hidden fields inside the
    /// "{id}showGauges" div and the save button after that div. Reordering the Adds in
    /// BuildWidgetForm would move a different control into that div, where the script queries it.
    /// </summary>
    private void RenderWidgetForm(HtmlTextWriter w, Control container)
    {
        string id = Convert.ToString(TabControlID);

        w.Write("\r\n        <div class=\"editpanel\" style=\"display:none\">\r\n            <span id=\"gTitle\">");
        w.Write(GARTATRO.Tr.Do("Show gauges", GARTATRO.Tr.TranslationEncoding.Html));
        w.Write("</span>\r\n            <div id=\"");
        w.Write(id);
        w.Write("selectGauges\">\r\n                        ");
        // The raw gauge name becomes the checkbox ID and data-id, and only the label text is
        // translated. The script finds a gauge's chart by this name with its first hyphen turned
        // into an underscore.
        foreach (string gauge in allGauges)
        {
            w.Write("\r\n                                <label><input type=\"checkbox\" ID=\"");
            w.Write(gauge);
            w.Write("\" class=\"cbGauges\" data-id=\"");
            w.Write(gauge);
            w.Write("\" /> <span class=\"gaugeName\">");
            w.Write(GARTATRO.Tr.Do(gauge, GARTATRO.Tr.TranslationEncoding.Html));
            w.Write("</span></label>\r\n                                <br />\r\n                          ");
        }
        w.Write("\r\n            </div>\r\n            <br />\r\n            <div id=\"");
        w.Write(id);
        w.Write("showGauges\">\r\n                ");
        // hfShowGauges comes first here, so the script's "showGauges input" read returns its
        // value.
        container.Controls[0].RenderControl(w);
        w.Write("\r\n                ");
        container.Controls[1].RenderControl(w);
        w.Write("\r\n           </div>\r\n            ");
        container.Controls[2].RenderControl(w);
        w.Write("\r\n        </div>\r\n    ");
    }

    private void RenderPage(HtmlTextWriter w, Control container)
    {
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        string id = Convert.ToString(TabControlID);
        string prefix = GARTATRO.General.PathPrefix();

        // Each Write ends with "#taskstbl" plus id, and the next string starts with the rest of
        // that selector, for example " a:hover". This scopes every rule to this widget's task
        // table.
        w.Write("\r\n\r\n<style type=\"text/css\">\r\n\r\n    #taskstbl" + id);
        w.Write("\r\n    {\r\n        width: 100%;   \r\n    }\r\n    #taskstbl" + id);
        w.Write(" a > span:first-child\r\n    {\r\n        padding-top: 5px;\r\n        padding-bottom: 10px;\r\n        width: 140px;\r\n    }\r\n    #taskstbl" + id);
        w.Write(" tbody tr td:first-child img\r\n    {\r\n        margin-right: 6px;\r\n    }\r\n    #taskstbl" + id);
        w.Write(" a:hover\r\n    {\r\n        text-decoration: none;\r\n        -webkit-user-select: none;\r\n        -khtml-user-select: none;\r\n        -moz-user-select: none;\r\n        -o-user-select: none;\r\n        user-select: none;\r\n    }\r\n    #taskstbl" + id);
        // The constant opens with " td" to finish the pending selector and ends with "$('#WTitle",
        // so appending id targets WTitle{id}, looked up in window.top.document.
        w.Write(StyleAndReadyScript + id);
        w.Write("', window.top.document).text('");
        // Javascript encoding is used because this text lands inside a single-quoted script
        // string; text placed in markup further down uses Html encoding.
        w.Write(GARTATRO.Tr.Do("Ticket info meter", GARTATRO.Tr.TranslationEncoding.Javascript));
        w.Write("');\r\n        rotate($(\".coaClass\"), '");
        // angle and angleChartTwo are written unquoted-in-meaning as degrees for rotate(), which
        // sets a CSS rotate transform on the arrow images.
        w.Write(angle);
        w.Write("');\r\n        rotate($(\".coaChartTwoClass\"), '");
        w.Write(angleChartTwo);
        w.Write("');\r\n        $('#" + id);
        w.Write("showGauges #widgetId').val(\"widget" + id);
        w.Write("\");\r\n\r\n        var i = $('#" + id);
        // Example: a value of "charts5|a-b,c" gives i = ["charts5", "a-b,c"]. The loop then ticks
        // checkboxes a-b and c and shows #charts5 #a_b and #charts5 #c.
        w.Write("showGauges input').val().split(\"|\");\r\n\r\n        if ($('#" + id);
        // The value "showAll" skips the list entirely: every box is ticked and every .chart in
        // this widget is shown.
        w.Write("showGauges input').val() == \"showAll\") {\r\n            $(\"#widget" + id);
        w.Write(" .cbGauges\").prop(\"checked\", true);\r\n            $(\"#widget" + id);
        w.Write(" .chart\").show();\r\n            //alert(\"#" + id);
        // An empty value, a value without "|" or an empty list part all fall to the else branch,
        // which appends the "No gauges to display" span.
        w.Write("\");\r\n        }\r\n        else {\r\n            if (i.length > 1 && i[1].length > 0) {\r\n                var j = i[1].split(\",\");\r\n                for (var d = 0; d < j.length; d++) {\r\n                    $(\"#" + id);
        // A string pattern in JS replace swaps only the first hyphen, so "a-b-c" looks for #a_b-c.
        // The chart ids below use underscores to match.
        w.Write("selectGauges input#\" + j[d]).prop(\"checked\", true);\r\n                    $(\"#\" + i[0] + \" #\" + j[d].replace(\"-\", \"_\")).show();\r\n\r\n                    rotate($(\"#coa\"), '");
        w.Write(angle);
        w.Write("');\r\n                    rotate($(\"#coaChartTwo\"), '");
        w.Write(angleChartTwo);
        w.Write("');\r\n                }\r\n            } else {\r\n                $(\"<span class='noGauge'>");
        w.Write(GARTATRO.Tr.Do("No gauges to display", GARTATRO.Tr.TranslationEncoding.Javascript));
        w.Write("</span>\").appendTo($('#widget" + id);
        // setToShow runs at the end of ready and rewrites hfShowGauges from the ticked boxes,
        // without the "container|" part.
        w.Write("'));\r\n            }\r\n        }\r\n\r\n        $(\".gaugeName\").each(function () {\r\n            $(this).text($(this).text().replace(\"-\", \" \"));\r\n        });\r\n\r\n        setToShow();\r\n    });\r\n\r\n    $(document).on('click', '#taskstbl" + id);
        w.Write(" .taskcompleted', function (e) {\r\n        e.stopPropagation();\r\n        e.preventDefault();\r\n        var dit = $(this);\r\n        $.post('" + prefix);
        // The constant closes the post right after prefix, so the request goes to the path prefix
        // and passes no data or callback.
        w.Write(TaskCompletedScript + id);
        w.Write("selectGauges input', function () {\r\n        setToShow();\r\n    });\r\n    \r\n    function setToShow() {\r\n        var exclst = '';\r\n        $('#" + id);
        // setToShow joins the data-id of each ticked box with commas; ticking a-b and c gives
        // "a-b,c", and ticking none gives an empty string.
        w.Write("selectGauges input:checked').each(function () {\r\n            if (exclst != '') exclst += ',';\r\n            exclst += $(this).attr('data-id');\r\n        });\r\n        $('#" + id);
        // val() with an argument sets every matched input, widgetId included, so the next
        // statement writes "widget"+id back into widgetId.
        w.Write("showGauges input').val(exclst);\r\n        $('#" + id);
        w.Write("showGauges #widgetId').val(\"widget" + id);
        w.Write("\");\r\n    }\r\n</script>\r\n\r\n<div class=\"dragbox-content\" id=\"widget" + id);
        w.Write("\">\r\n    ");
        // Renders the page's first child, the form built in BuildWidgetForm.
        container.Controls[0].RenderControl(w);
        w.Write("\r\n    <br />  \r\n    <div id=\"charts" + id);
        // .chart sets display:none, so each chart stays hidden until the ready handler shows it.
        // The first number is fixed at 0 and the final number shows the total.
        w.Write("\">\r\n        <div class=\"chart\" id=\"unassigned_tickets\">\r\n            <span id=\"firstNumberChartOne\">0</span>\r\n\r\n            <img id=\"com\" src=\"" + prefix);
        w.Write("css/images/gaugeMeter.png\" alt=\"gauge\" />\r\n            <img id=\"coa\" class=\"coaClass\" src=\"" + prefix);
        w.Write("css/images/gaugeArrow.png\" alt=\"arrow\" />\r\n\r\n            <span id=\"finalNumberChartOne\">");
        // Writes the result of unassigned + assigned, HTML-encoded.
        w.Write(HttpUtility.HtmlEncode(unassigned + assigned));
        w.Write("</span>\r\n            \r\n            <div>\r\n                <span class=\"info1\">");
        w.Write(GARTATRO.Tr.Do("Assigned", GARTATRO.Tr.TranslationEncoding.Html));
        w.Write(": ");
        w.Write(HttpUtility.HtmlEncode(assigned));
        w.Write("</span>\r\n                <span class=\"info2\">");
        w.Write(GARTATRO.Tr.Do("Open", GARTATRO.Tr.TranslationEncoding.Html));
        w.Write(": ");
        w.Write(HttpUtility.HtmlEncode(unassigned));
        w.Write("</span>\r\n            </div>\r\n        </div>\r\n\r\n        <div class=\"chart\" id=\"sla_violated\">\r\n            <span id=\"firstNumberChartTwo\">0</span>\r\n\r\n            <img id=\"comChartTwo\" src=\"" + prefix);
        w.Write("css/images/gaugeMeter.png\" alt=\"gauge\" />\r\n            <img id=\"coaChartTwo\" class=\"coaChartTwoClass\" src=\"" + prefix);
        w.Write("css/images/gaugeArrow.png\" alt=\"arrow\" />\r\n\r\n            <span id=\"finalNumberChartTwo\">");
        // The second gauge totals intime + overtime and shows overtime alone on the SLA line.
        w.Write(HttpUtility.HtmlEncode(intime + overtime));
        w.Write("</span>\r\n\r\n            <div>\r\n                <center><span class=\"info3\">");
        w.Write(GARTATRO.Tr.Do("SLA violated", GARTATRO.Tr.TranslationEncoding.Html));
        w.Write(": ");
        w.Write(HttpUtility.HtmlEncode(overtime));
        w.Write("</span></center>\r\n            </div>\r\n        </div>\r\n    </div>\r\n\r\n    ");
        // The output of AutoRefresh(50) goes last inside the widget div.
        w.Write(AutoRefresh(50));
        w.Write("\r\n</div>");
    }
}
