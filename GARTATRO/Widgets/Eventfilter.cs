/*
 * Lists recent event log entries that match a user-built set of filters, with a configurable
 * title, height, day range and row limit. Load fetches the lookup tables for domain roles, log
 * files and sources. It then either turns the posted form fields into a new XML state holding the
 * settings and a filters element of filt entries, or loads saved state. BindFilters reads that
 * state back into the text boxes and outputs, turns each filter into a grouped SQL condition with
 * its own parameter, and runs the combined query into result.
 */
using System;
using System.Data;
using System.Web;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using System.Linq;

namespace GARTATRO.Widgets
{
    public static class Eventfilter
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref DataTable domainroles, ref XElement filters, ref string height, ref DataTable ntlogfiles, ref DataTable result, ref DataTable sources, ref string title, ref TextBox txtdays, ref TextBox txttitle, ref TextBox txttop, ref TextBox txtheight, ref TextBox nrFilters)
        {
            var context = System.Web.HttpContext.Current;

            BaseControl current = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = current.FormAction;

            // The lookup tables are loaded on every request, before the save or load branch, so
            // they are filled in both paths.
            domainroles = DB.ExecuteDataset("SELECT * FROM tblDomainroles order by domainrolename", true);

            ntlogfiles = DB.ExecuteDataset(@"SELECT * FROM tblNtlogFile order by logfile", true);

            sources = DB.ExecuteDataset(@"SELECT * FROM tblNtlogSource order by sourcename", true);

            if (current.IsSaveState())
            {
                current.State = new XElement("state", "");
                current.State.Add(new XElement("days", txtdays.Text));
                current.State.Add(new XElement("title", txttitle.Text));
                current.State.Add(new XElement("top", txttop.Text));

                int heightres = 0;
                // Height is kept as typed only when it parses as an integer. Any other text is
                // stored as auto.
                current.State.Add((int.TryParse(txtheight.Text, out heightres)) ? new XElement("height", txtheight.Text) : new XElement("height", "auto"));

                int toadd = 0;
                // nrFilters gives the highest posted filter index. If it is missing or not a
                // number, TryParse leaves toadd at 0 and no filters are saved.
                int.TryParse(context.Request["nrFilters"], out toadd);
                filters = new XElement("filters");

                // Indices run from 1 to toadd inclusive. An index whose oper field was not posted
                // is skipped, so gaps in the numbering produce no filt entry. For example, toadd 3
                // with only oper1 and oper3 posted yields two filt entries.
                for (int i = 1; i < toadd + 1; i++) // loops through nr of filters
                {
                    if (context.Request["oper" + i] != null)
                    {
                        XElement thisfilter = new XElement("filt");
                        thisfilter.Add(new XElement("filter", context.Request["filter" + i]));
                        thisfilter.Add(new XElement("operator", context.Request["oper" + i]));
                        thisfilter.Add(new XElement("selector", context.Request["selec" + i]));
                        filters.Add(thisfilter);
                    }

                }

                // The XElement copy constructor adds a copy of filters to the state rather than
                // the element itself.
                current.State.Add(new XElement(filters));

                current.SaveState();
                BindFilters(ref domainroles, ref filters, ref height, ref ntlogfiles, ref result, ref sources, ref title, ref txtdays, ref txttitle, ref txttop, ref txtheight, ref nrFilters);
            }
            else
            {
                current.LoadState();
                BindFilters(ref domainroles, ref filters, ref height, ref ntlogfiles, ref result, ref sources, ref title, ref txtdays, ref txttitle, ref txttop, ref txtheight, ref nrFilters);
            }

        }
        internal static void BindFilters(ref DataTable domainroles, ref XElement filters, ref string height, ref DataTable ntlogfiles, ref DataTable result, ref DataTable sources, ref string title, ref TextBox txtdays, ref TextBox txttitle, ref TextBox txttop, ref TextBox txtheight, ref TextBox nrFilters)
        {
            BaseControl current = (BaseControl)HttpContext.Current.CurrentHandler;
            // A fresh widget gets defaults: no filters, 7 days, a title, height 350 and 50 rows.
            if (current.State == null)
            {
                current.State = new XElement("state", "");
                current.State.Add(new XElement("filters", ""));
                current.State.Add(new XElement("days", "7"));
                current.State.Add(new XElement("title", "Event filter"));
                current.State.Add(new XElement("height", "350"));
                current.State.Add(new XElement("top", "50"));
            }

            filters = current.State.Element("filters"); //this is the XML object containing the filters

            // The filter count is written back to nrFilters so that a later post sends the
            // matching number of filter fields.
            nrFilters.Text = filters.Elements().Count().ToString();


            txtdays.Text = current.State.Element("days").Value;
            txttitle.Text = current.State.Element("title").Value;
            txtheight.Text = current.State.Element("height").Value;
            txttop.Text = current.State.Element("top").Value;

            result = new DataTable();
            title = current.State.Element("title").Value;
            height = current.State.Element("height").Value;

            int topp;
            // A non-numeric top value falls back to 50 rows. Because topp is an int, only a number
            // is concatenated into the TOP clause.
            try
            {
                topp = int.Parse(current.State.Element("top").Value);
            }
            catch
            {
                topp = 50;
            }
            string q = "SELECT TOP " + topp + @" tblNtlog.TimeGenerated, tblNtlogMessage.Message, tblntlog.eventcode, tblNtlogSource.Sourcename, tblNtlogSource.SourcenameID, tblNtlog.Eventtype,  tblAssets.AssetName, tblAssets.AssetID "
                + @"FROM  tblNtlog "
                + @"INNER JOIN tblNtlogMessage ON tblNtlog.MessageID = tblNtlogMessage.MessageID "
                + @"INNER JOIN tblNtlogSource ON tblNtlog.SourcenameID = tblNtlogSource.SourcenameID "
                + @"INNER JOIN tblAssets ON tblNtlog.AssetID = tblAssets.AssetID "
                + @"INNER JOIN tblComputersystem ON tblAssets.AssetID = tblComputersystem.AssetID ";
            // tables collects the extra joins that some selectors need. In prest, slot 0 is the
            // base WHERE clause on days, and slots 1 to 9 each hold one condition group per
            // selector, empty until used.
            string tables = "";
            Dictionary<int, string> prest = new Dictionary<int, string>();
            prest[0] = "WHERE TimeGenerated >= getdate()-@days ";
            prest[1] = "";
            prest[2] = "";
            prest[3] = "";
            prest[4] = "";
            prest[5] = "";
            prest[6] = "";
            prest[7] = "";
            prest[8] = "";
            prest[9] = "";
            List<IDbDataParameter> pr = new List<IDbDataParameter>();

            int count = 0;
            string oper;


            // count numbers the filters from 1 in document order and names their parameters
            // @filter1, @filter2 and so on.
            foreach (XElement col in filters.Elements())
            {
                count++;

                oper = "";
                // Operator codes 1 to 4 map to =, !=, Like and Not Like. Any other code throws, so
                // the widget cannot bind with that saved filter.
                switch (col.Element("operator").Value)
                {
                    case "1":
                        oper = "="; break;
                    case "2":
                        oper = "!="; break;
                    case "3":
                        oper = "Like"; break;
                    case "4":
                        oper = "Not Like"; break;
                    default:
                        throw new Exception("Operator does not exist");
                }
                string selector = col.Element("selector").Value;
                // Filters with the same selector are ORed inside one parenthesised group, and
                // different groups are ANDed. Each later filter in a group cuts the trailing ") "
                // off the group, appends an OR term and closes it again. For example, AssetName
                // filters 1 (=) and 2 (Like) give " AND (tblAssets.AssetName = @filter1 OR
                // tblAssets.AssetName Like @filter2) ".
                switch (selector)
                {

                    case "1":
                        if (prest[1] == "")
                        {
                            prest[1] = @" AND (tblAssets.AssetName " + oper + " @filter" + count + "";
                        }
                        else
                        {
                            prest[1] = prest[1].Remove(prest[1].Length - 2, 2) + " OR tblAssets.AssetName " + oper + " @filter" + count;
                        }
                        prest[1] += ") ";
                        break;

                    case "2":
                        if (prest[2] == "")
                        {
                            prest[2] = @" AND (tblNtlog.Eventcode " + oper + " @filter" + count + "";
                        }
                        else
                        {
                            prest[2] = prest[2].Remove(prest[2].Length - 2, 2) + " OR tblNtlog.Eventcode " + oper + " @filter" + count;
                        }
                        prest[2] += ") ";
                        break;
                    case "3":
                        if (prest[3] == "")
                        {
                            prest[3] = @" AND (tblNtlog.Eventtype " + oper + " @filter" + count + "";
                        }
                        else
                        {
                            prest[3] = prest[3].Remove(prest[3].Length - 2, 2) + " OR tblNtlog.Eventtype " + oper + " @filter" + count;
                        }
                        prest[3] += ") ";
                        break;
                    case "4":
                        // The log file join is added only once, however many log file filters
                        // there are, because later filters find it already in tables.
                        if (!tables.Contains("Inner Join tblNtlogFile"))
                        {
                            tables += " Inner Join tblNtlogFile On tblNtlogFile.LogfileID = tblNtlog.LogfileID ";
                        }
                        if (prest[4] == "")
                        {
                            prest[4] = @" AND (tblNtlogFile.LogfileID " + oper + " @filter" + count + "";
                        }
                        else
                        {
                            prest[4] = prest[4].Remove(prest[4].Length - 2, 2) + " OR tblNtlogFile.LogfileID " + oper + " @filter" + count;
                        }
                        prest[4] += ") ";
                        break;
                    case "5":
                        if (prest[5] == "")
                        {
                            prest[5] = @" AND (tblNtlogSource.SourcenameID " + oper + " @filter" + count + "";
                        }
                        else
                        {
                            prest[5] = prest[5].Remove(prest[5].Length - 2, 2) + " OR tblNtlogSource.SourcenameID " + oper + " @filter" + count;
                        }
                        prest[5] += ") ";
                        break;
                    case "6":
                        // As with log files, the user join is added only on the first user filter.
                        if (!tables.Contains("Inner Join tblNtlogUser"))
                        {
                            tables += " Inner Join tblNtlogUser On tblNtlogUser.LoguserID = tblNtlog.LoguserID ";
                        }
                        if (prest[6] == "")
                        {
                            prest[6] = @" AND (tblNtlogUser.Loguser " + oper + " @filter" + count + "";
                        }
                        else
                        {
                            prest[6] = prest[6].Remove(prest[6].Length - 2, 2) + " OR tblNtlogUser.Loguser " + oper + " @filter" + count;
                        }
                        prest[6] += ") ";
                        break;
                    case "7":
                        if (prest[7] == "")
                        {
                            prest[7] = @" AND (tblAssets.Domain " + oper + " @filter" + count + "";
                        }
                        else
                        {
                            prest[7] = prest[7].Remove(prest[7].Length - 2, 2) + " OR tblAssets.Domain " + oper + " @filter" + count;
                        }
                        prest[7] += ") ";
                        break;
                    case "8":
                        if (prest[8] == "")
                        {
                            prest[8] = @" AND (tblNtlogMessage.Message " + oper + " @filter" + count + "";
                        }
                        else
                        {
                            prest[8] = prest[8].Remove(prest[8].Length - 2, 2) + " OR tblNtlogMessage.Message " + oper + " @filter" + count;
                        }
                        prest[8] += ") ";
                        break;
                    case "9":
                        if (prest[9] == "")
                        {
                            prest[9] = @" AND (tblComputersystem.Domainrole " + oper + " @filter" + count + "";
                        }
                        else
                        {
                            prest[9] = prest[9].Remove(prest[9].Length - 2, 2) + " OR tblComputersystem.Domainrole " + oper + " @filter" + count;
                        }
                        prest[9] += ") ";
                        break;
                    // A selector outside 1 to 9 throws and stops the query.
                    default:
                        throw new Exception("Source does not exist");
                }
                // The filter value always goes in as a parameter, never into the SQL text.
                pr.Add(DB.NewDBParameter("@filter" + count, col.Element("filter").Value));
            }

            // The extra joins follow the fixed joins and come before the WHERE clause. Aggregate
            // then appends each prest entry to the query text, and the empty slots add nothing.
            q += tables;
            q = prest.Values.Aggregate(q, (a, b) => a + b);
            q += " ORDER BY tblNtlog.TimeGenerated DESC";

            // A non-numeric saved days value falls back to 7 for @days.
            try
            {
                pr.Add(DB.NewDBParameter("@days", int.Parse(current.State.Element("days").Value)));
            }
            catch
            {
                pr.Add(DB.NewDBParameter("@days", 7));
            }

            result = DB.ExecuteDataset(q, true, pr.ToArray());
        }

    }
}
