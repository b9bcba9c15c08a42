/*
 * Renders an HTML widget that lists computer vendors with their totals, three vendors to a table
 * row, and under each vendor a hidden nested table of its models with their own totals.
 * FrameworkInitialize sets up the response before rendering. Render then checks the current user's
 * access and runs one summary query for all vendors, plus one models query per vendor. It writes
 * the markup along with jQuery handlers for per-vendor expand and collapse and for a show-all or
 * hide-all link. Every element id ends in TabControlID, so the handlers only reach this widget's
 * own table and link.
 */
using GARTATRO;
using GARTATRO.Enums;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class widgets_compmodel_aspx : BaseControl
{
    /// <summary>
    /// Runs early in the page lifecycle, after the base setup, so the output is UTF-8 HTML with
    /// view state and event validation turned off for this widget.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ContentType = "text/html";
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
    }

    /// <summary>
    /// Render the widget
    /// </summary>
    /// <param name="writer"></param>
    protected override void Render(HtmlTextWriter writer)
    {
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        // Check if user has permissions
        GARTATRO.User.Current().CheckRoleRedirect(Permission.WebsiteAccess);
        // pos counts the vendors written so far, and pos % 3 drives the row layout. Indexes 0, 3
        // and 6 open a row, and 2, 5 and 8 close it. For example, index 4 gives 4 % 3 = 1, so that
        // cell neither opens nor closes a row.
        int pos = 0;
        // The summary query returns one row per vendor, which is read below through its Vendor and
        // Total columns.
        DataTable dtSum = DB.ExecuteObject("web50computervendortotal", true);
        // One table is reused for every vendor's model list.
        DataTable dt = new DataTable();

        writer.Write("\r\n<script type=\"text/javascript\">\r\n");
        // The handler is delegated from document, so it also works on expanders that appear in the
        // markup after the script. A missing data-collapsed attribute counts as collapsed, because
        // it is not '0'. From the expander div, parent() is its cell and next() is the vendor
        // cell, whose direct child table is the hidden model list.
        writer.Write("    $(document).on('click', '#compmodelwidget" + TabControlID + " .compmodelwidgetexpander', function () {\r\n");
        writer.Write("        if ($(this).attr('data-collapsed') != '0') {\r\n");
        writer.Write("            $(this).attr('data-collapsed', '0');\r\n");
        writer.Write("            $(this).find('img:first-child').attr('src', '" + GARTATRO.General.PathPrefix() + "images/collapse.gif');\r\n");
        writer.Write("            $(this).parent().next().find('> table').show();\r\n");
        writer.Write("        }\r\n");
        writer.Write("        else {\r\n");
        writer.Write("            $(this).attr('data-collapsed', '1');\r\n");
        writer.Write("            $(this).find('img:first-child').attr('src', '" + GARTATRO.General.PathPrefix() + "images/expand.gif');\r\n");
        writer.Write("            $(this).parent().next().find('> table').hide();\r\n");
        writer.Write("        }\r\n");
        writer.Write("    });\r\n\r\n");
        writer.Write("    $(document).ready(function () {\r\n");
        writer.Write("        if ($('#compmodelwidget" + TabControlID + "').width() > $('#compmodelwidget" + TabControlID + "').parent().width()) {\r\n");
        writer.Write("            var rows = '';\r\n\r\n");
        writer.Write("            $('#compmodelwidget" + TabControlID + " > tbody').append(rows);\r\n");
        writer.Write("        }\r\n");
        writer.Write("    });\r\n\r\n");
        // The link's own text decides the mode. Clicks are triggered only on expanders in the
        // opposite state, which reuses the toggle handler so icons and attributes stay in step.
        writer.Write("    $(document).on('click', '#compmodelwidgetshow" + TabControlID + "', function (e) {\r\n");
        writer.Write("        e.preventDefault();\r\n");
        writer.Write("        if ($(this).html() == 'Show all') {\r\n");
        writer.Write("            $('#compmodelwidget" + TabControlID + " .compmodelwidgetexpander').each(function () {\r\n");
        writer.Write("                if ($(this).attr('data-collapsed') != '0') $(this).trigger('click');\r\n");
        writer.Write("            });\r\n");
        writer.Write("            $(this).html('Hide all');\r\n");
        writer.Write("        }\r\n");
        writer.Write("        else {\r\n");
        writer.Write("            $('#compmodelwidget" + TabControlID + " .compmodelwidgetexpander').each(function () {\r\n");
        writer.Write("                if ($(this).attr('data-collapsed') != '1') $(this).trigger('click');\r\n");
        writer.Write("            });\r\n");
        writer.Write("            $(this).html('Show all');\r\n");
        writer.Write("        }\r\n");
        writer.Write("    });\r\n");
        writer.Write("</script>\r\n");
        writer.Write("<a href=\"#\" id=\"compmodelwidgetshow" + TabControlID + "\" style=\"float: right; margin-right: 5px;\">Show all</a>\r\n");
        writer.Write("    <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"1\" id=\"compmodelwidget" + TabControlID + "\" style=\"margin-top: 5px;\">\r\n      \r\n        ");

        foreach (DataRow dr in dtSum.Rows)
        {
            if (pos % 3 == 0)
            {
                writer.Write("\r\n            <tr class=\"compmodelwidgetrow\">\r\n                ");
            }

            // fixed width on first td
            writer.Write("\r\n                <td width=\"10\" align=\"left\" valign=\"top\">\r\n");
            writer.Write("                    <div class=\"compmodelwidgetexpander\" style=\"width: 35px;\">\r\n");
            writer.Write("                        <img height=\"9\" width=\"9\" style=\"padding-top:4px\" src=\"" + GARTATRO.General.PathPrefix() + "images/expand.gif\" align=\"top\"> \r\n");
            writer.Write("                        <img src=\"" + GARTATRO.General.PathPrefix() + "images/vendor.png\" width=\"16\" height=\"16\" />\r\n");
            writer.Write("                    </div> \r\n");
            writer.Write("                </td>\r\n");
            // The vendor name is URL-encoded into both the report title and the @vendor parameter.
            // &amp; is the ampersand escaped for use inside an HTML attribute.
            writer.Write("                <td align=\"left\" valign=\"top\"><span class=\"bigt\"><a href=\"" + GARTATRO.General.PathPrefix()
                + "Report/report.aspx?det=Web50findbyvendor&amp;title=Computer Manufacturer  " + HttpUtility.UrlEncode(dr["Vendor"].ToString())
                + "&amp;@vendor=" + HttpUtility.UrlEncode(dr["Vendor"].ToString()) + "\">\r\n                    ");
            // An empty vendor gets a readable label, but its link still passes an empty @vendor
            // value.
            if (dr["Vendor"].ToString() == "")
            {
                writer.Write("\r\n                        Blank vendor\r\n                    ");
            }
            else
            {
                writer.Write(HttpUtility.HtmlEncode(dr["Vendor"]));
                writer.Write("\r\n                    ");
            }
            writer.Write("\r\n                </a> <span class=\"lg\">(" + HttpUtility.HtmlEncode(dr["Total"]) + ")</span></span><br />\r\n                    ");

            // Reset removes both the rows and the columns left from the previous vendor. If the
            // next query throws, the empty catch leaves dt as this empty table, so that vendor
            // shows no models.
            dt.Reset();
            try
            {
                // The models query is filtered by @manufacturer set to the current vendor. Its
                // rows are read through the themodel and total columns.
                dt = DB.ExecuteObject("web50Getmodels", true, DB.NewDBParameter("@manufacturer", dr["Vendor"]));
            }
            catch { }

            // The model table starts hidden, and only the expander script in the neighbouring cell
            // shows it.
            writer.Write("\r\n                    <table border=\"0\" cellspacing=\"0\" cellpadding=\"1\" style=\"display: none;\">\r\n                        ");
            foreach (DataRow drr in dt.Rows)
            {
                writer.Write("\r\n                            <tr>\r\n");
                writer.Write("                                <td><img src=\"" + GARTATRO.General.PathPrefix() + "images/modelsm.png\" width=\"10\" height=\"10\" /></td>\r\n");
                // Each model link carries both @vendor and @model, so the report is narrowed to
                // that pair.
                writer.Write("                                <td><a href=\"" + GARTATRO.General.PathPrefix()
                    + "Report/report.aspx?det=web50findbyvendorandmodel&amp;title=Computer model " + HttpUtility.UrlEncode(dr["Vendor"].ToString()) + " " + HttpUtility.UrlEncode(drr["themodel"].ToString())
                    + "&amp;@vendor=" + HttpUtility.UrlEncode(dr["Vendor"].ToString())
                    + "&amp;@model=" + HttpUtility.UrlEncode(drr["themodel"].ToString()) + "\">\r\n                                        ");
                // An empty model name is shown as a label, and the link passes an empty @model
                // value.
                if (drr["themodel"].ToString() == "")
                {
                    writer.Write("\r\n                                            Blank model\r\n                                        ");
                }
                else
                {
                    writer.Write(HttpUtility.HtmlEncode(drr["themodel"]));
                    writer.Write("\r\n                                        ");
                }
                writer.Write("\r\n                                    </a> <span class=\"lg\">(" + HttpUtility.HtmlEncode(drr["total"]) + ")</span></td>\r\n");
                writer.Write("                            </tr>\r\n                        ");
            }
            writer.Write("\r\n                    </table>\r\n                    <br /></td>\r\n                ");

            // The third cell of a row (pos 2, 5, 8, and so on) closes the row that index 0, 3, 6
            // opened.
            if (pos % 3 == 2)
            {
                writer.Write("\r\n                    </tr>\r\n                ");
            }
            pos++;
        }

        writer.Write("\r\n    </table>\r\n</div>\r\n");
        // Drops the reference to the last vendor's model table once rendering is finished.
        dt = null;
    }
}
