/*
 * Renders a dashboard widget with one table row per element, showing ticket counts for each month
 * of a year and a total for each element, plus a bottom row of month totals and a grand total.
 * FrameworkInitialize builds two drop-downs and a save button inside a form, and RenderWidgetForm
 * writes that form's contents in place of the default child rendering. Render first writes a
 * script that copies the widget title into the top window and highlights clicked rows, then
 * renders the form. RenderMonthTable reads the page's data table, year, element type and tab id,
 * and calls RenderElementHeader for the first cell of each element's row.
 */
using System;
using System.Data;

using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using GARTATRO;
using GARTATRO.Enums;
using GARTATRO.Controllers;

public partial class Widgets_MonthlyTickets
{
    /// <summary>
    /// Twelve month headings and the total column, in column order. With the leading Type cell, the
    /// header row has 14 cells, and each heading goes through Translate.
    /// </summary>
    private static readonly string[] ColumnHeadings = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec", "Total" };

    /// <summary>
    /// View state and event validation are turned off for the whole page before the form is added
    /// to the control tree.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
        Controls.Add(BuildWidgetForm());
    }

    private HtmlForm BuildWidgetForm()
    {
        // The drop-downs and the button are kept in page fields because the render methods call
        // RenderControl on them and read SelectedValue from those fields directly.
        monthwidgettype = new DropDownList();
        monthwidgettype.ApplyStyleSheetSkin(this);
        monthwidgettype.ID = "monthwidgettype";

        monthwidgetyear = new DropDownList();
        monthwidgetyear.ApplyStyleSheetSkin(this);
        monthwidgetyear.ID = "monthwidgetyear";

        save = new Button();
        save.ApplyStyleSheetSkin(this);
        save.CssClass = "widgetssavebutton";
        save.ID = "save";

        WidgetForm = new HtmlForm();
        WidgetForm.ID = "WidgetForm";
        WidgetForm.Target = "frmwidget";
        WidgetForm.Controls.Add(monthwidgettype);
        WidgetForm.Controls.Add(monthwidgetyear);
        WidgetForm.Controls.Add(save);
        // Replaces the form's default rendering of its children with RenderWidgetForm. That method
        // must call RenderControl on each of the three controls itself, or they will not appear in
        // the output.
        WidgetForm.SetRenderMethodDelegate(RenderWidgetForm);
        return WidgetForm;
    }

    protected override void Render(HtmlTextWriter writer)
    {
        // The script is written before base.Render, so it comes ahead of the form markup. The
        // ready handler sets the HTML of the element WTitle plus the tab id, in window.top's
        // document, to title. The click handler is bound through document and toggles statebluebg,
        // so at most one body row of this widget's table is highlighted, and clicking that row
        // again clears it.
        writer.Write("\r\n\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $('#WTitle");
        writer.Write(TabControlID);
        writer.Write("', window.top.document).html(\"");
        writer.Write(title);
        writer.Write("\");\r\n    });\r\n    $(document).on('click', '#monthlytbl");
        writer.Write(TabControlID);
        writer.Write(" tbody tr', function () {\r\n        if ($(this).hasClass('statebluebg')) $(this).removeClass('statebluebg');\r\n        else {\r\n            $('#monthlytbl");
        writer.Write(TabControlID);
        writer.Write(" tbody tr').removeClass('statebluebg');\r\n            $(this).addClass('statebluebg');\r\n        }\r\n    });\r\n</script>\r\n");

        base.Render(writer);
    }

    private static string Translate(string text)
    {
        return GARTATRO.Tr.Do(text, GARTATRO.Tr.TranslationEncoding.Html);
    }

    /// <summary>
    /// elementtype is used as the query key. For example, element id 2 yields
    /// Tickets.aspx?{elementtype}=2&amp;year={year}.
    /// </summary>
    private string ElementLink(string elementId)
    {
        return GARTATRO.General.PathPrefix() + "helpdesk/Tickets.aspx?" + elementtype + "=" + elementId + "&year=" + year;
    }

    private void RenderWidgetForm(HtmlTextWriter writer, Control container)
    {
        // The edit panel is written with display:none, so it starts hidden. The three controls are
        // rendered at fixed points inside its table.
        writer.Write("\r\n    <div class=\"dragbox-content\"  style=\"padding: 0;\">\r\n\r\n        <div class=\"editpanel\" style=\"display: none\">\r\n            <table border=\"0\" cellspacing=\"2\" cellpadding=\"2\">\r\n              <tr>\r\n                <td>");
        writer.Write(Translate("Report"));
        writer.Write(":</td>\r\n                <td>\r\n                  ");
        monthwidgettype.RenderControl(writer);
        writer.Write("\r\n                </td>\r\n              </tr>\r\n              <tr>\r\n                <td valign=\"top\">");
        writer.Write(Translate("Year"));
        writer.Write(":</td>\r\n                <td>\r\n                    ");
        monthwidgetyear.RenderControl(writer);
        writer.Write("\r\n                </td>\r\n              </tr>\r\n              <tr>\r\n                <td>&nbsp;</td>\r\n                <td>\r\n                  ");
        save.RenderControl(writer);
        writer.Write("      \r\n                </td>\r\n              </tr>\r\n            </table>\r\n        </div>\r\n        ");

        // With an empty data table only a red message is written, and RenderMonthTable is not
        // called.
        if (data.Rows.Count == 0)
        {
            writer.Write("\r\n            <span style=\"color: red;\">");
            writer.Write(Translate("No data to display"));
            writer.Write(".</span>    \r\n        ");
        }
        else
        {
            RenderMonthTable(writer);
        }

        writer.Write("\r\n    </div>\r\n");
    }

    private void RenderMonthTable(HtmlTextWriter writer)
    {
        // The table id carries TabControlID, so the click script in Render reaches only this
        // widget's table.
        writer.Write("\r\n            <div style=\"float: left; overflow-y: auto; overflow-x: auto; width: 100%;\">\r\n                <table id=\"monthlytbl");
        writer.Write(TabControlID);
        writer.Write("\" class=\"configtable\" style=\"margin-left: 15px; margin-bottom: 10px; margin-top: 15px; border-collapse: collapse;\">\r\n                    <thead>\r\n                        <tr>\r\n                            <th style=\"padding: 2px 5px;\">");
        writer.Write(Translate("Type"));
        // Each pass closes the previous heading cell and opens the next one. The Type cell opened
        // above is closed by the first pass, and the last cell is closed by the write after the
        // loop.
        foreach (string heading in ColumnHeadings)
        {
            writer.Write("</th>\r\n                            <th style=\"padding: 2px 5px;\">");
            writer.Write(Translate(heading));
        }
        writer.Write("</th>\r\n                        </tr>\r\n                    </thead>\r\n                    <tbody>\r\n                        ");

        // month is the 1-based month column to write next for the open element, and rowTotal sums
        // that element's counts. monthTotals holds the column sums for the totals row, and
        // elementId is the id of the element whose row is open.
        int month = 1;
        int rowTotal = 0;
        int[] monthTotals = new int[12];
        bool currentYear = year == DateTime.Now.Year;
        string elementId = "0";

        // Rows must arrive grouped by elementid, with months ascending and at most one row per
        // month. Each row is compared only with the one before it, and a repeated month adds a
        // cell that shifts the later columns.
        for (int r = 0; r < data.Rows.Count; r++)
        {
            DataRow row = data.Rows[r];
            bool newElement = r == 0 || row["elementid"].ToString() != data.Rows[r - 1]["elementid"].ToString();

            if (r != 0 && newElement)
            {
                // Before a new element's row opens, the previous one is padded from its last
                // month. For example, if the last month was 3, n runs from 3 to 11 and writes nine
                // cells, April to December.
                for (int n = int.Parse(data.Rows[r - 1]["month"].ToString()); n < 12; n++)
                {
                    writer.Write("<td class=\"monthamount\">");
                    // n is zero-based here, so n < Now.Month means month n+1 has begun. In the
                    // current year with Now in May, n = 3 and 4 write 0 for April and May, and
                    // later months write /. For any other year every padding cell shows 0.
                    writer.Write(!currentYear || n < DateTime.Now.Month ? "0" : "/");
                    writer.Write("</td>");
                }
                // elementId is not updated until after the new header is written, so it still
                // names the previous element and the total links to that element.
                writer.Write("\r\n                                <td class=\"monthamount\" style=\"border-left: 2px solid #B6B6B6; color: #5555aa;\">\r\n                                    <a style=\"color: #5555aa;\" href=\"");
                writer.Write(ElementLink(elementId));
                writer.Write("\">");
                writer.Write(rowTotal);
                writer.Write("</a>\r\n                                </td>\r\n                                </tr>\r\n                            ");
            }

            if (newElement)
            {
                month = 1;
                rowTotal = 0;
                writer.Write("\r\n                                <tr>\r\n                                    <td>\r\n                                        <table>\r\n                                            <tr>\r\n                                                ");
                RenderElementHeader(writer, row);
                elementId = row["elementid"].ToString();
                writer.Write("\r\n                                            </tr>\r\n                                        </table>\r\n                                    </td>\r\n                            ");
            }

            int rowMonth = int.Parse(row["month"].ToString());
            // Months with no row for this element are filled with 0. A gap always comes before a
            // month that has data, so it never needs the / marker.
            while (month < rowMonth)
            {
                month++;
                writer.Write("\r\n                                <td  class=\"monthamount\">0</td>\r\n                            ");
            }

            writer.Write("\r\n                            <td class=\"monthamount\">\r\n                                <a style=\"color: #5555aa;\" href=\"");
            writer.Write(ElementLink(elementId) + "&month=" + month);
            writer.Write("\">");
            writer.Write(row["total"]);
            writer.Write("</a>\r\n                            </td>\r\n                            ");

            // A total that is not numeric makes int.Parse throw. A month outside 1 to 12 makes the
            // monthTotals index throw.
            int total = int.Parse(row["total"].ToString());
            monthTotals[rowMonth - 1] += total;
            rowTotal += total;
            month++;
        }

        // Closes the last element's row, which the closing step inside the loop never reaches.
        // month is incremented before writing, so month <= Now.Month + 1 tests the column month -
        // 1. For example, if the last month was 3, the cells run from April to December, and with
        // Now in May, April and May show 0.
        while (month < 13)
        {
            month++;
            writer.Write("\r\n                            <td class=\"monthamount\">");
            writer.Write(!currentYear || month <= DateTime.Now.Month + 1 ? "0" : "/");
            writer.Write("</td>\r\n                        ");
        }

        writer.Write("\r\n                        <td class=\"monthamount\" style=\"border-left: 2px solid #B6B6B6; color: #5555aa;\">\r\n                            <a style=\"color: #5555aa;\" href=\"");
        writer.Write(ElementLink(elementId));
        writer.Write("\">");
        writer.Write(rowTotal);
        writer.Write("</a>\r\n                        </td>\r\n                        </tr>\r\n                        <tr style=\"font-weight: bold; border-top: 2px solid #B6B6B6;\">\r\n                            <td>&nbsp;");
        writer.Write(Translate("Total"));
        writer.Write("</td>\r\n                            ");

        // In the totals row, future months of the current year show /, and other months link to
        // that year and month. grandTotal adds every month's sum, including months shown as /.
        int grandTotal = 0;
        for (int p = 0; p < 12; p++)
        {
            grandTotal += monthTotals[p];
            writer.Write("\r\n                                <td class=\"monthamount\" style=\"color: #5555aa;\">\r\n                                    ");
            if (currentYear && p + 1 > DateTime.Now.Month)
            {
                writer.Write("\r\n                                        /\r\n                                    ");
            }
            else
            {
                writer.Write("\r\n                                        <a style=\"color: #5555aa;\" href=\"");
                writer.Write(GARTATRO.General.PathPrefix() + "helpdesk/Tickets.aspx?year=" + year + "&month=" + (p + 1));
                writer.Write("\">");
                writer.Write(monthTotals[p].ToString());
                writer.Write("</a>\r\n                                    ");
            }
            writer.Write("\r\n                                </td>\r\n                            ");
        }

        writer.Write("\r\n                            <td class=\"monthamount\" style=\"border-left: 2px solid #B6B6B6; color: #5555aa; font-weight: 800;\">\r\n                                <a style=\"color: #5555aa;\" href=\"");
        // The grand-total link passes all=1 and takes the year from the year drop-down's selected
        // value, not from the year field.
        writer.Write(GARTATRO.General.PathPrefix() + "helpdesk/Tickets.aspx?all=1&year=" + monthwidgetyear.SelectedValue);
        writer.Write("\">");
        writer.Write(grandTotal);
        writer.Write("</a>\r\n                            </td>\r\n                        </tr>\r\n                    </tbody>\r\n                </table>\r\n            </div>\r\n        ");
    }

    private void RenderElementHeader(HtmlTextWriter writer, DataRow row)
    {
        string id = row["elementid"].ToString();
        // Report type 3 shows a ticket type with an icon from helpdesk/icons and links by type.
        // Type 4 shows a source with an icon from images and its name translated from the data
        // row, and links by src. Any other value shows a priority with a bar image and links by
        // prio. For types and priorities, the colour and name are looked up in the cache by
        // element id and HTML-encoded.
        switch (monthwidgettype.SelectedValue)
        {
            case "3":
                writer.Write("\r\n                                                            <td style=\"border: none;\"><img style=\"float: left;\" alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix() + "helpdesk/icons/");
                writer.Write(row["icon"]);
                writer.Write("\"/></td>\r\n                                                            <td style=\"border: none;\"><a style=\"color: ");
                writer.Write(HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Color, id, null)));
                writer.Write("; font-weight: bold;\" href=\"");
                writer.Write(GARTATRO.General.PathPrefix() + "helpdesk/Tickets.aspx?type=");
                writer.Write(row["elementid"]);
                writer.Write("\">");
                writer.Write(HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Name, id, null)));
                writer.Write("</a></td>\r\n                                                           ");
                break;
            case "4":
                writer.Write("\r\n                                                            <td style=\"border: none;\"><img style=\"float: left;\" alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix() + "images/");
                writer.Write(row["icon"]);
                writer.Write("\"/></td>\r\n                                                            <td style=\"border: none;\"><a style=\"color: #000000; font-weight: bold;\" href=\"");
                writer.Write(GARTATRO.General.PathPrefix() + "helpdesk/Tickets.aspx?src=");
                writer.Write(row["elementid"]);
                writer.Write("\">");
                writer.Write(Translate(row["name"].ToString()));
                writer.Write("</a></td>\r\n                                                           ");
                break;
            default:
                writer.Write("\r\n                                                            <td style=\"border: none;\">\r\n                                                                <img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/bar.png\"/>\r\n                                                            </td>\r\n                                                            <td style=\"border: none;\"><a style=\"color: ");
                writer.Write(HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.Priority, TranslationAttribute.Color, id, null)));
                writer.Write("; font-weight: bold;\" href=\"");
                writer.Write(GARTATRO.General.PathPrefix() + "helpdesk/Tickets.aspx?prio=");
                writer.Write(row["elementid"]);
                writer.Write("\">");
                writer.Write(HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.Priority, TranslationAttribute.Name, id, null)));
                writer.Write("</a></td>\r\n                                                            ");
                break;
        }
    }
}
