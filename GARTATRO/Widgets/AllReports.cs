/*
 * Configures the report-list widget for the current request. On a save request it builds a state
 * element from the posted height and empty-filter fields, stores it through the current handler
 * and then reads it back. Otherwise it loads the stored state and reads that. ReadSave turns the
 * state into a height and an empty flag, creating and saving a default state when none exists. It
 * then queries the reports table, keeping rows whose Total is zero only when the flag is on. Both
 * methods cast the current handler to BaseControl, so the page must be one.
 */
using System;
using System.Data;
using System.Web;
using System.Xml.Linq;

namespace GARTATRO.Widgets
{
    public static class AllReports
    {
        public static void Load(object sender, EventArgs e, ref System.Web.UI.HtmlControls.HtmlForm WidgetForm,  ref int height, ref System.Data.DataTable reports, ref bool empty)
        {
            HttpContext context = HttpContext.Current;
            BaseControl WidgetControlObject = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = WidgetControlObject.FormAction;
            if (WidgetControlObject.IsSaveState())
            {
                // saving the setup
                WidgetControlObject.State = new XElement("state", "");

                height = 150;
                // TryParse writes 0 on failure and overwrites the 150 set above, so the check
                // below restores the default; for example "abc" parses to 0 and becomes 150.
                Int32.TryParse(context.Request["allReportsHeight"], out height);
                if (height == 0)
                    height = 150;
                XElement EheightA = new XElement("height", height);
                WidgetControlObject.State.Add(new XElement(EheightA));

                // The posted checkbox value is stored as sent; when the field is absent an empty
                // string is stored, which ReadSave reads as not "on" and so hides zero-total
                // reports.
                XElement EheightB = new XElement("empty", context.Request["allReportsNoEmpty"] == null ? "" : context.Request["allReportsNoEmpty"].ToString());
                WidgetControlObject.State.Add(new XElement(EheightB));

                WidgetControlObject.SaveState();

                // ReadSave reads the height again from the saved state, so the value parsed here
                // is replaced by the stored one.
                ReadSave(ref height, ref reports, ref empty);
            }
            else
            {
                // loading the setup
                WidgetControlObject.LoadState();
                ReadSave(ref height, ref reports, ref empty);
            }
        }

        private static void ReadSave(ref int height, ref DataTable dt, ref bool empty)
        {
            BaseControl WidgetControlObject = (BaseControl)HttpContext.Current.CurrentHandler;
            height = 150;
            empty = true;
            if (WidgetControlObject.State != null)
            {
                // An unparsable stored height leaves height at 0, because TryParse resets its
                // output.
                Int32.TryParse(WidgetControlObject.State.Element("height").Value, out height);
                try
                {
                    // Only the exact text "on" keeps empty true; a missing element makes Value
                    // throw, and the catch then keeps the flag true.
                    if (WidgetControlObject.State.Element("empty").Value != "on")
                        empty = false;
                }
                catch
                {
                    // do nothing, empty == true
                    empty = true;
                }
            }
            else
            {
                // The default state, height 150 with empty "on", is saved so that later loads find
                // stored state.
                WidgetControlObject.State = new XElement("state", "");

                XElement EheightA = new XElement("height", 150);
                WidgetControlObject.State.Add(new XElement(EheightA));

                XElement EheightB = new XElement("empty", "on");
                WidgetControlObject.State.Add(new XElement(EheightB));

                WidgetControlObject.SaveState();
            }

            //load the reports
            if (empty)
            {
                // With empty on, every report is listed, including those whose Total is zero.
                dt = DB.ExecuteDataset("SELECT Reporttitle,Reportquery,Total FROM tsysreports order by reporttitle asc", true);
            }
            else
            {
                dt = DB.ExecuteDataset("SELECT Reporttitle,Reportquery,Total FROM tsysreports WHERE Total <> 0 order by reporttitle asc", true);
            }

        }
    }
}
