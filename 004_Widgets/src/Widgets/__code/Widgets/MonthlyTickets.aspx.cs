using System;
using System.Data;

using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using GARTATRO;
using LS.Data;
using GARTATRO.Enums;
using LS.Helpers;
using GARTATRO.Controllers;

public class Widgets_MonthlyTickets : System.Web.UI.Page
{
    protected HtmlForm WidgetForm;
    protected DropDownList monthwidgettype;
    protected DropDownList monthwidgetyear;
    protected Button save;

    protected DataTable data = null;
    protected int year;
    protected string title;
    protected int TabControlID;
    protected string elementtype = "src";

    private static readonly string[] ColumnHeadings = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec", "Total" };

    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        SetStringResourcePointer(ReadStringResource(), 0);
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
        Controls.Add(BuildWidgetForm());
    }

    private HtmlForm BuildWidgetForm()
    {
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
        WidgetForm.SetRenderMethodDelegate(RenderWidgetForm);
        return WidgetForm;
    }

    protected void Page_Load(object sender, EventArgs e)
    {           
        if (!IsPostBack)
        {  
            TabControlID = int.Parse(Request.QueryString["TabControlID"]);
            DataTable control = MySQL.GetDataTable("SELECT `values` FROM `config` c WHERE c.tabcontrolid = "+TabControlID+" AND c.userid  = -2 AND c.adminid = 0 AND `key` = 'N2' and deleted = 0");
            if (control.Rows.Count == 0)
            {
                MySQL.Execute("INSERT INTO `config` (`key`,`values`,`userid`,`adminid`,`variable`,`tabcontrolid`,`state`,`deleted`,`change_time`) VALUES ('N2', '1420;1' ,-2,0,3,"+TabControlID+",'blue', 0, NOW())"); 
                monthwidgettype.SelectedIndex = 0;
            }
            else
            {
                var mselect = control.Rows[0]["values"].ToString().Split(';');
                monthwidgettype.SelectedValue = mselect[0];
                monthwidgetyear.SelectedValue = mselect[1];
            }

            year = int.Parse(monthwidgetyear.SelectedValue);
           
            switch (monthwidgettype.SelectedValue)
            {
                case "1":
                    {
                        title = GARTATRO.Tr.Do("Monthly Report");
                        data = MySQL.GetDataTable("SELECT src.shortname AS element, j.total, src.icon, src.id AS elementid, j.`month` FROM (SELECT COUNT(assets.source) AS total, assets.source, MONTH(FROM_UNIXTIME(assets.lastseen)) AS `month` FROM assets WHERE YEAR(FROM_UNIXTIME(assets.lastseen)) = " + year + " AND assets.state = 2 GROUP BY assets.source, `month`) AS j LEFT JOIN source AS src ON j.source = src.id AND src.state = 1 AND src.removed = 0 ORDER BY elementid");
                        break;
                    }
                case "2":
                    {
                        title = GARTATRO.Tr.Do("Monthly Report Sites");
                        data = MySQL.GetDataTable("SELECT a.site AS elementid, site.name AS element, COUNT(a.site) AS total, MONTH(FROM_UNIXTIME(a.lastseen)) AS `month` FROM assets AS a LEFT JOIN site ON a.site = site.id WHERE site.state = 1 AND site.removed = 0 AND YEAR(FROM_UNIXTIME(a.lastseen)) = " + year + " AND a.state = 2 GROUP BY site.name, `month` ORDER BY elementid");
                        break;
                    }
                case "3":
                    {
                        elementtype = "type";
                        title = GARTATRO.Tr.Do("Monthly assets report (computers)");
                        data = MySQL.GetDataTable("SELECT assets.type AS elementid, type.name AS element, COUNT(assets.type) AS total, MONTH(FROM_UNIXTIME(assets.lastseen)) AS `month`, type.icon FROM assets LEFT JOIN type ON assets.type = type.type WHERE YEAR(FROM_UNIXTIME(assets.lastseen)) = " + year + " AND assets.state = 2 GROUP BY elementid, element, `month` ORDER BY elementid");
                        break;
                    }
                case "4":
                    {
                        title = GARTATRO.Tr.Do("Tickets created by technician");
                        data = MySQL.GetDataTable("SELECT ticket.createdby AS elementid, user.fullname AS element, COUNT(ticket.id) AS total, MONTH(FROM_UNIXTIME(ticket.dateline)) AS `month` FROM ticket LEFT JOIN user ON ticket.createdby = user.id WHERE user.state = 1 AND YEAR(FROM_UNIXTIME(ticket.dateline)) = " + year + " AND ticket.state > 0 AND ticket.state < 7 GROUP BY elementid, element, `month` ORDER BY elementid");
                        break;
                    }
                case "5":
                    {
                        title = GARTATRO.Tr.Do("Tickets resolved by technician");
                        data = MySQL.GetDataTable("SELECT ticket.assigntoid AS elementid, user.fullname AS element, COUNT(ticket.id) AS total, MONTH(FROM_UNIXTIME(ticket.dateline)) AS `month` FROM ticket LEFT JOIN user ON ticket.assigntoid = user.id WHERE user.state = 1 AND YEAR(FROM_UNIXTIME(ticket.dateline)) = " + year + " AND ticket.state = 5 GROUP BY elementid, element, `month` ORDER BY elementid");
                        break;
                    }
            }  
        }
    }
   
    protected override void Render(HtmlTextWriter writer)
    {
        writer.Write("\r\n\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $('#WTitle");
        writer.Write(TabControlID);
        writer.Write("', window.top.document).html(\"");
        writer.Write(title);
        writer.Write("\");\r\n    });\r\n    $(document).on('click', '#monthlytbl");
        writer.Write(TabControlID);
        writer.Write(" tbody tr', function () {\r\n        if ($(this).hasClass('statebluebg')) $(this).removeClass('statebluebg');\r\n        else {\r\n            $('#monthlytbl");
        writer.Write(TabControlID);
        base.WriteUTF8ResourceString(writer, 8344, 343, true);

        base.Render(writer);
    }

    private static string Translate(string text)
    {
        return GARTATRO.Tr.Do(text, GARTATRO.Tr.TranslationEncoding.Html);
    }

    private string ElementLink(string elementId)
    {
        return GARTATRO.General.PathPrefix() + "helpdesk/Tickets.aspx?" + elementtype + "=" + elementId + "&year=" + year;
    }

    private void RenderWidgetForm(HtmlTextWriter writer, Control container)
    {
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
        writer.Write("\r\n            <div style=\"float: left; overflow-y: auto; overflow-x: auto; width: 100%;\">\r\n                <table id=\"monthlytbl");
        writer.Write(TabControlID);
        writer.Write("\" class=\"configtable\" style=\"margin-left: 15px; margin-bottom: 10px; margin-top: 15px; border-collapse: collapse;\">\r\n                    <thead>\r\n                        <tr>\r\n                            <th style=\"padding: 2px 5px;\">");
        writer.Write(Translate("Type"));
        foreach (string heading in ColumnHeadings)
        {
            writer.Write("</th>\r\n                            <th style=\"padding: 2px 5px;\">");
            writer.Write(Translate(heading));
        }
        writer.Write("</th>\r\n                        </tr>\r\n                    </thead>\r\n                    <tbody>\r\n                        ");

        int month = 1;
        int rowTotal = 0;
        int[] monthTotals = new int[12];
        bool currentYear = year == DateTime.Now.Year;
        string elementId = "0";

        for (int r = 0; r < data.Rows.Count; r++)
        {
            DataRow row = data.Rows[r];
            bool newElement = r == 0 || row["elementid"].ToString() != data.Rows[r - 1]["elementid"].ToString();

            if (r != 0 && newElement)
            {
                for (int n = int.Parse(data.Rows[r - 1]["month"].ToString()); n < 12; n++)
                {
                    writer.Write("<td class=\"monthamount\">");
                    writer.Write(!currentYear || n < DateTime.Now.Month ? "0" : "/");
                    writer.Write("</td>");
                }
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

            int total = int.Parse(row["total"].ToString());
            monthTotals[rowMonth - 1] += total;
            rowTotal += total;
            month++;
        }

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
        writer.Write(GARTATRO.General.PathPrefix() + "helpdesk/Tickets.aspx?all=1&year=" + monthwidgetyear.SelectedValue);
        writer.Write("\">");
        writer.Write(grandTotal);
        writer.Write("</a>\r\n                            </td>\r\n                        </tr>\r\n                    </tbody>\r\n                </table>\r\n            </div>\r\n        ");
    }

    private void RenderElementHeader(HtmlTextWriter writer, DataRow row)
    {
        string id = row["elementid"].ToString();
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

    protected void save_Click(object sender, EventArgs e)
    {
        var values = int.Parse(monthwidgettype.SelectedValue) + ";" + int.Parse(monthwidgetyear.SelectedValue);
        var queryupdate = "UPDATE config SET `values` = '" + values + "' WHERE tabcontrolid = " + TabControlID + " AND `key` = 'N2' and deleted = 0;";
        var updateconfig = MySQL.GetDataTable(queryupdate);

        if(updateconfig.Rows.Count == 0) // didn't exist so then create now
        {
            var querycreate = "INSERT INTO `config` (`key`,`values`,`userid`,`adminid`,`variable`,`tabcontrolid`,`state`,`deleted`,`change_time`) VALUES ('N2', '" + values + "' ,-2,0,3," + TabControlID + ",'blue', 0, NOW());";
            var createconfig = MySQL.GetDataTable(querycreate);
            Response.Redirect("/Widgets/MonthlyTickets.aspx?TabControlID=" + TabControlID);
        } else Response.Redirect("/Widgets/MonthlyTickets.aspx?TabControlID=" + TabControlID);
    }
}
