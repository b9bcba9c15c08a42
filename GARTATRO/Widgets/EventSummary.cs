/*
 * Shows the event sources that produced the most event log entries over a recent number of days,
 * optionally limited to one domain and to servers or workstations. Load either stores the posted
 * domain, role and day count as XML state and saves it, or loads saved state. BindEvents then
 * rebuilds the role dropdown, copies the state back into the controls and ref outputs, and runs
 * the grouped query into result.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace GARTATRO.Widgets
{
    public static class EventSummary
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref int dayss, ref string displaydomainrole, ref string domain, ref DataTable result, ref int thedomainrole, ref TextBox txtdomain, ref TextBox days, ref DropDownList domainrole)
        {
            BaseControl current = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = current.FormAction;

            if (current.IsSaveState())
            {
                current.State = new XElement("state", "");
                current.State.Add(new XElement("domain", txtdomain.Text));
                current.State.Add(new XElement("domainrole", System.Web.HttpContext.Current.Request["domainrole"]));
                int parsedDays;
                // Non-numeric day text is stored as 7, so the int.Parse of days in BindEvents gets
                // a number from this path.
                if (!int.TryParse(days.Text, out parsedDays))
                {
                    parsedDays = 7; //same default as an unsaved widget
                }
                current.State.Add(new XElement("days", parsedDays.ToString()));
                
                current.SaveState();
                BindEvents(ref dayss, ref displaydomainrole, ref domain, ref result, ref thedomainrole, ref txtdomain, ref days, ref domainrole);
            }
            else
            {
                current.LoadState();
                BindEvents(ref dayss, ref displaydomainrole, ref domain, ref result, ref thedomainrole, ref txtdomain, ref days, ref domainrole);
            }
        }

        private static void BindEvents(ref int dayss, ref string displaydomainrole, ref string domain, ref DataTable result, ref int thedomainrole, ref TextBox txtdomain, ref TextBox days, ref DropDownList domainrole)
        {
            BaseControl current = (BaseControl)HttpContext.Current.CurrentHandler;

            domainrole.DataTextField = "Domainrolename";
            domainrole.DataValueField = "Domainrole";
            domainrole.DataBind();

            // The role list is rebuilt by hand. Each Insert at index 0 pushes earlier items down,
            // so the final order is All (0), Workstations (3), Servers (2).
            domainrole.Items.Clear();
            domainrole.Items.Insert(0, new ListItem("Servers", "2"));
            domainrole.Items.Insert(0, new ListItem("Workstations", "3"));
            domainrole.Items.Insert(0, new ListItem("All", "0"));

            // Without saved state the widget shows the 7-day default and an empty result, and runs
            // no query.
            if (current.State == null)
            {
                days.Text = "7"; //just some default
                result = new DataTable();
                return;
            }

            domain = current.State.Element("domain").Value;
            string thedomainroleStr = current.State.Element("domainrole").Value;
            dayss = int.Parse(current.State.Element("days").Value);

            // Maps the role code to its display label. A value other than 0, 2 or 3 leaves
            // displaydomainrole as the caller passed it.
            switch (Convert.ToInt32(current.State.Element("domainrole").Value))
            {
                case 2:
                    displaydomainrole = "Servers"; break;
                case 3:
                    displaydomainrole = "Workstations"; break;

                case 0:
                    displaydomainrole = ""; break;

            }
            txtdomain.Text = domain;
            domainrole.SelectedValue = thedomainroleStr;
            days.Text = dayss.ToString();
            thedomainrole = Convert.ToInt32(thedomainroleStr);


            string q = "SELECT TOP 17 tblNtlog.SourcenameID, tblNtlog.Eventtype, tblNtlogSource.Sourcename, COUNT(tblNtlog.EventlogID) AS Total "
                + "FROM tblNtlog "
                + "INNER JOIN tblComputersystem ON tblComputersystem.AssetID = tblNtlog.AssetID "
                + "INNER JOIN tblNtlogSource ON tblNtlog.SourcenameID = tblNtlogSource.SourcenameID "
                + "INNER JOIN tblAssets ON tblAssets.AssetID = tblComputersystem.AssetID "
                + "WHERE ";

            // The domain condition is added only for a non-empty domain. @domain is still passed
            // to the query below in both cases.
            if ((domain) != "")
            {
                q += "tblAssets.Domain=@domain AND  (tblNtlog.TimeGenerated >= DATEADD(day, - @days, GETDATE())) ";
            }
            else { q += "(tblNtlog.TimeGenerated >= DATEADD(day, - @days, GETDATE())) "; }

            // Role 3 keeps rows with Domainrole below 2, every other non-zero role keeps
            // Domainrole above 1, and 0 adds no role condition. For example, an empty domain, role
            // 2 and 7 days give WHERE (TimeGenerated >= DATEADD(day, - @days, GETDATE())) AND
            // (Domainrole > 1).
            if (int.Parse(thedomainroleStr) == 3) { q += "  AND (tblComputersystem.Domainrole < 2) "; } else if (int.Parse(thedomainroleStr) != 0) { q += "  AND (tblComputersystem.Domainrole > 1) "; }

            // Grouping by source and event type counts the events per pair. Ordering by that count
            // with TOP 17 keeps the 17 busiest pairs.
            q += "  GROUP BY tblNtlog.SourcenameID, tblNtlog.Eventtype, tblNtlogSource.Sourcename ORDER BY Total DESC";



            result = DB.ExecuteDataset(q, true, DB.NewDBParameter("@domain", domain), DB.NewDBParameter("@days", dayss));
        }
    }
}
