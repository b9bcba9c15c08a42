/*
 * Drives a dashboard widget that lets the user pick a page and loads that page's report list. Load
 * either saves the posted page choice into the handler's XML state or reloads saved state. In both
 * cases BindPages then fills the page dropdown and the report table from that state, so the state
 * must be set before binding.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Xml.Linq;

namespace GARTATRO.Widgets
{
    public static class DashBoard
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref DropDownList SelectPage, ref System.Data.DataTable dspages, ref System.Data.DataTable dsreports)
        {
            BaseControl current = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = current.FormAction;
            
            // A save request replaces the whole state with only the posted SelectPage value. It is
            // persisted before binding so that BindPages reads the value just chosen.
            if (current.IsSaveState())
            {
                current.State = new XElement("state", "");
                current.State.Add(new XElement("SelectPage", System.Web.HttpContext.Current.Request["SelectPage"]));

                current.SaveState();
                BindPages(ref SelectPage, ref dspages, ref dsreports);
            }
            else
            {
                current.LoadState();
                BindPages(ref SelectPage, ref dspages, ref dsreports);
            }
        }

        private static void BindPages(ref DropDownList SelectPage, ref System.Data.DataTable dspages, ref System.Data.DataTable dsreports)
        {
            BaseControl current = (BaseControl)HttpContext.Current.CurrentHandler;

            // With no saved state, page "1" is the default selection.
            if (current.State == null)
            {
                current.State = new XElement("state", "");
                current.State.Add(new XElement("SelectPage", "1"));
            }

            dspages = DB.ExecuteDataset("SELECT * FROM tsyspages ORDER BY Pagename");

            SelectPage.DataSource = dspages;
            SelectPage.DataBind();


            // The saved page is selected only when it exists in the bound list, since a
            // SelectedValue missing from the items makes the DropDownList throw. The report query
            // below uses the saved value either way.
            if (SelectPage.Items.FindByValue(current.State.Element("SelectPage").Value) != null)
            {
                SelectPage.SelectedValue = current.State.Element("SelectPage").Value;
            }

            try
            {


                // Reports are matched to their page entries by query text, then ordered by
                // Priority and then Sortorder.
                dsreports = DB.ExecuteDataset(@"SELECT  tsysreportpages.*, tsysreports.Reporttitle AS homepagetitle  , tsysreports.Total 
                    FROM  tsysreports  INNER JOIN   tsysreportpages ON tsysreports.Reportquery = tsysreportpages.HomepageQuery 
                    WHERE  (tsysreportpages.PageID = @page)   
                    ORDER BY tsysreportpages.Priority, tsysreportpages.Sortorder", true, new System.Data.IDbDataParameter[] { DB.NewDBParameter("@page", current.State.Element("SelectPage").Value) });

            }
            catch (Exception ex)
            {
                // A failed query is logged with the page value and replaced by an empty table, so
                // the widget still renders, just with no reports.
                ErrorLogging.LogToFile(ex, "SelectPage: " + current.State.Element("SelectPage").Value);
                dsreports = new System.Data.DataTable();
            }
        }
    }
}
