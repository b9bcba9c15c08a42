/*
 * Runs a widget that shows one report from tsysreports, chosen by its report query text. On a save
 * postback Load stores the chosen query, its title looked up at that moment, the height and the
 * row limit in the handler's XML state; otherwise it restores that state. LoadReport then binds
 * the dropdown to all reports ordered by title. It also copies the stored settings into the text
 * boxes and the ref outputs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace GARTATRO.Widgets
{
    public static class OneReport
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref int count, ref DataTable dschanges, ref string errormessage, ref bool hasassetid, ref bool hasthestate, ref string height, ref DataTable result, ref string title, ref DropDownList report, ref TextBox txtheight, ref TextBox txttop, ref int top)
        {
            BaseControl baseControl = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = baseControl.FormAction;

            if (baseControl.IsSaveState())
            {
                baseControl.State = new XElement("state", "");
                baseControl.State.Add(new XElement("report", HttpContext.Current.Request["report"]));
                // The title is looked up once here and kept in state, so later loads show the
                // stored title. A query with no matching row gives a null title, which is stored
                // as an empty element.
                baseControl.State.Add(new XElement("reporttitle", (string)DB.ExecuteScalar("SELECT Reporttitle FROM tsysreports where reportquery=@reportquery", DB.NewDBParameter("@reportquery", HttpContext.Current.Request["report"]))));
                baseControl.State.Add(new XElement("height", txtheight.Text));
                baseControl.State.Add(new XElement("top", txttop.Text));
                baseControl.SaveState();

                LoadReport(ref count, ref errormessage, ref hasassetid, ref hasthestate, ref height, ref result, ref title, ref report, ref txtheight, ref txttop, ref top);
                return;
            }

            baseControl.LoadState();
            LoadReport(ref count, ref errormessage, ref hasassetid, ref hasthestate, ref height, ref result, ref title, ref report, ref txtheight, ref txttop, ref top);
        }

        private static void LoadReport(ref int count, ref string errormessage, ref bool hasassetid, ref bool hasthestate, ref string height, ref DataTable result, ref string title, ref DropDownList report, ref TextBox txtheight, ref TextBox txttop, ref int top)
        {
            BaseControl baseControl = (BaseControl)HttpContext.Current.CurrentHandler;
            // Each dropdown value is the report query text itself, and each display text is its
            // title.
            DataTable dt = DB.ExecuteDataset("SELECT ReportQuery,Reporttitle FROM tsysreports order by reporttitle asc");
            report.DataSource = dt;
            report.DataTextField = "Reporttitle";
            report.DataValueField = "ReportQuery";
            top = 100;

            if (baseControl.State == null)
            {
                height = "350";
                txttop.Text = "100";
                result = new DataTable();
                report.DataBind();
            }
            else
            {
                // A missing top element leaves 100, and non-numeric text sets 0.
                try { int.TryParse(baseControl.State.Element("top").Value, out top); }
                catch { }
                height = baseControl.State.Element("height").Value;
                report.DataBind();
                // If the saved query no longer exists, the selection is left alone and the first
                // report's text becomes the title. With no reports at all, Items[0] throws.
                if (report.Items.FindByValue(baseControl.State.Element("report").Value) != null)
                {
                    report.SelectedValue = baseControl.State.Element("report").Value;
                    title = baseControl.State.Element("reporttitle").Value;
                }
                else
                {
                    title = report.Items[0].Text;
                }
            }

            // The stored height text is passed through as is and not checked as a number.
            txtheight.Text = height;
            txttop.Text = top.ToString();
        }
    }
}
