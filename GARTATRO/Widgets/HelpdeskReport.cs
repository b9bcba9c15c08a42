/*
 * Runs a widget that shows one chosen helpdesk report. On a save postback Load writes the selected
 * report, height and row limit into the handler's XML state; otherwise it restores that state. In
 * both cases LoadReport then fills the report dropdown from the cached report list. It also copies
 * the stored settings back into the text boxes and the ref outputs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using GARTATRO.Controllers;
using GARTATRO.Enums;

namespace GARTATRO.Widgets
{
    public class HelpdeskReport
    {
        public HelpdeskReport()
        {
        }

        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref int count, ref DataTable dschanges, ref string errormessage, ref bool hasassetid, ref bool hasthestate, ref string height, ref DataTable result, ref string title, ref DropDownList report, ref TextBox txtheight, ref TextBox txttop, ref int top)
        {
            BaseControl baseControl = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = baseControl.FormAction;

            if (baseControl.IsSaveState())
            {
                baseControl.State = new XElement("state", "");
                // The report id is read from the raw request field named report, not from the
                // dropdown control.
                baseControl.State.Add(new XElement("report", HttpContext.Current.Request["report"]));
                baseControl.State.Add(new XElement("height", txtheight.Text));
                baseControl.State.Add(new XElement("top", txttop.Text));
                baseControl.SaveState();

                LoadReport(ref height, ref result, ref title, ref report, ref txtheight, ref txttop, ref top);
                return;
            }

            baseControl.LoadState();
            LoadReport(ref height, ref result, ref title, ref report, ref txtheight, ref txttop, ref top);
        }

        private static void LoadReport(ref string height, ref DataTable result, ref string title, ref DropDownList report, ref TextBox txtheight, ref TextBox txttop, ref int top)
        {
            BaseControl baseControl = (BaseControl)HttpContext.Current.CurrentHandler;
            // The lock object cached under HDReport_lock is held while the cloned report list is
            // projected into id and translated-title pairs.
            lock (CacheController.GetFromCache(CacheItem.HDReport_lock))
            {
                var queryorder =HDReportController.GetClonedCachedReports().AsEnumerable();
                List<KeyValuePair<int, string>> itemStrings = queryorder.Select(w => new KeyValuePair<int, string>(w.Key, Tr.Do(w.Value.Title, Tr.TranslationEncoding.None))).ToList();
                report.DataSource = itemStrings;
            }

            report.DataTextField = "Value";
            report.DataValueField = "Key";

            // top defaults to 100 rows. The stored value replaces it below.
            top = 100;

            if (baseControl.State == null)
            {
                height = "350";
                txttop.Text = "100";
                result = new DataTable();

            }
            else
            {
             

                // The try catches a missing top element, and in that case top stays 100. TryParse
                // sets top to 0 for non-numeric text such as "abc".
                try { int.TryParse(baseControl.State.Element("top").Value, out top); }
                catch { }
                height = baseControl.State.Element("height").Value;
                // SelectedValue is set before DataBind, and the list control applies it once the
                // items are bound below.
                report.SelectedValue = baseControl.State.Element("report").Value;
                // The title is looked up by report id in the HDReport cache and translated with
                // HTML encoding.
                title = Tr.Do(CacheController.GetItemFromCache(CacheItem.HDReport,TranslationAttribute.Title, baseControl.State.Element("report").Value,null), Tr.TranslationEncoding.Html);
            }

            report.DataBind();

            // Both text boxes are rewritten from the resolved values, so a non-numeric stored top
            // shows as 0.
            txtheight.Text = height;
            txttop.Text = top.ToString();
        }
    }
}
