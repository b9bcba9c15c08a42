/*
 * Builds a widget that charts ticket counts per month for one year, grouped by priority, ticket
 * type or source. On a save postback Load stores the report kind and year from the request in the
 * handler's XML state, or otherwise restores them. LoadData turns that state into a title, an
 * element type key and a year dropdown. The dropdown runs from the earliest ticket year to the
 * current year. LoadData also fills a table of grouped counts. Non-agents and agents without
 * AccessAllTickets have the counts limited by team, assignment, authorship, subscription or user
 * relation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Widgets
{
    public class MonthlyTickets
    {
        public MonthlyTickets()
        {
        }

        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref DataTable data, ref int minyear, ref int year, ref string title, ref DropDownList monthwidgettype, ref DropDownList monthwidgetyear, ref string elementtype)
        {
            BaseControl baseControl = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = baseControl.FormAction;

            if (baseControl.IsSaveState())
            {
                baseControl.State = new XElement("state", "");
                // In LoadData, "3" means by type, "4" means by source, and any other value means
                // by priority.
                baseControl.State.Add(new XElement("report", HttpContext.Current.Request["monthwidgettype"]));
                baseControl.State.Add(new XElement("year", HttpContext.Current.Request["monthwidgetyear"]));
                baseControl.SaveState();

                LoadData(ref data, ref title, ref minyear, ref year, ref monthwidgettype, ref monthwidgetyear, ref elementtype);
                return;
            }

            baseControl.LoadState();
            LoadData(ref data, ref title, ref minyear, ref year, ref monthwidgettype, ref monthwidgetyear, ref elementtype);
        }

        private static void LoadData(ref DataTable data, ref string title, ref int minyear, ref int year, ref DropDownList monthwidgettype, ref DropDownList monthwidgetyear, ref string elementtype)
        {
            string text;
            BaseControl baseControl = (BaseControl)HttpContext.Current.CurrentHandler;
            // With no state, a default is built in memory and never saved: report "2", which falls
            // to the priority branch, and the caller's minyear.
            if (baseControl.State == null)
            {
                data = new DataTable();
                baseControl.State = new XElement("state", "");
                baseControl.State.Add(new XElement("report", "2"));
                // minyear is still the caller's value here, because the database lookup runs
                // further down.
                baseControl.State.Add(new XElement("year", minyear));
            }

            monthwidgettype.SelectedValue = baseControl.State.Element("report").Value;
            switch (baseControl.State.Element("report").Value)
            {
                case "3":
                    title = Tr.Do("Monthly ticket type overview", Tr.TranslationEncoding.Html);
                    // elementtype tells the caller which grouping the table holds: "type", "src"
                    // or "prio".
                    elementtype = "type";
                    break;
                case "4":
                    title = Tr.Do("Monthly ticket source overview", Tr.TranslationEncoding.Html);
                    elementtype = "src";
                    break;
                default:
                    title = Tr.Do("Monthly ticket priority overview", Tr.TranslationEncoding.Html);
                    elementtype = "prio";
                    break;
            }

            title = title + " - " + baseControl.State.Element("year").Value;

            try
            {
                // This reads the year of the oldest ticket. If the table is empty or the value
                // does not parse, the exception is swallowed and minyear keeps its incoming value.
                minyear = int.Parse(DB.ExecuteScalar("SELECT TOP 1 DATEPART(YEAR, htblticket.date) FROM htblticket ORDER BY date ASC",true).ToString());
            }
            catch { }

            monthwidgetyear.Items.Clear();
            // The loop lists every year from minyear through the current year inclusive, since the
            // bound is the next year exclusive.
            for (int i = minyear; i < (DateTime.Now.Year + 1); i++)
            {
                monthwidgetyear.Items.Add(new ListItem(i.ToString(), i.ToString()));
            }

            // On an ASP.NET list that has items, setting a value not in it throws. A saved year
            // earlier than minyear therefore fails here.
            monthwidgetyear.SelectedValue = baseControl.State.Element("year").Value;
            // A non-numeric stored year makes int.Parse throw, and nothing in this method catches
            // it.
            year = int.Parse(baseControl.State.Element("year").Value);

            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DB.NewDBParameter("@aid", User.Current().AgentID));
            parameters.Add(DB.NewDBParameter("@uid", User.Current().UserID));
            parameters.Add(DB.NewDBParameter("@date1", new DateTime(year, 1, 1)));
            // @date2 ends at 23:59:59.997, the last SQL Server datetime value of a day. BETWEEN
            // therefore covers the whole year without reaching the next January 1.
            parameters.Add(DB.NewDBParameter("@date2", new DateTime(year, 12, 31, 23, 59, 59, 997)));

            text = "";

            // The filter is built the same way as the overdue query in the gauges widget. It
            // applies to anyone who is not an agent, as well as to agents without
            // AccessAllTickets.
            if (!User.Current().IsAgent() || !User.Current().IsInRole(Permission.AccessAllTickets))
            {
                int paramIndex = 0;
                string teamRestriction = " AND (htblticketteam.teamid IS NULL OR htblticketteam.teamid = ''";
                Agent agentInDb = AgentController.GetCachedAgent(User.Current().AgentID);
                foreach (Team team in agentInDb.Teams.Values)
                {

                    // Each team adds its ID and its ticket types from htbltickettypeteams,
                    // numbered from @p0 upward. For example, two teams with one type each give @p0
                    // and @p1.
                    teamRestriction += (" OR htblticketteam.teamid = " + team.TeamID);
                    string sqlTicketTypes = "SELECT tickettypeid FROM htbltickettypeteams WHERE teamid = @p1";

                    IDbDataParameter[] tickPa = new IDbDataParameter[1];
                    tickPa[0] =DB.NewDBParameter("@p1", team.TeamID);

                    DataTable dtTickTypes = DB.ExecuteDataset(sqlTicketTypes, true, tickPa);

                    foreach (DataRow dr in dtTickTypes.Rows)
                    {
                        teamRestriction += (" OR htblticket.tickettypeid = @p" + paramIndex);
                        parameters.Add(DB.NewDBParameter("@p" + paramIndex, dr["tickettypeid"]));
                        paramIndex = paramIndex + 1;

                    }

                }

                if (agentInDb.Teams.Count == 0)
                {
                    teamRestriction += (" OR htblticketteam.teamid = -1");
                }

                // text begins with AND and ends by closing the parenthesis that teamRestriction
                // opened. It is spliced directly after the spam check in each query below.
                text += teamRestriction;
                text += " OR htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @aid AND ticketid IS NOT NULL)";
                text += " OR htblticket.agentid = @aid OR htblticket.fromuserid = @uid";
                text += " OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @uid AND ticketid IS NOT NULL))";

            }

            try
            {


                // Each query groups by month and by one element column. It returns total,
                // elementid, a display column (icon for type and source, color for priority) and
                // month 1 to 12. Rows are ordered by the element's name, then by month.
                switch (baseControl.State.Element("report").Value)
                {
                    case "3":
                        data = DB.ExecuteDataset("SELECT COUNT(htblticket.ticketid) AS total, htblticket.tickettypeid AS elementid, htbltickettypes.icon, DATEPART(MONTH, htblticket.date) AS month\n                                    FROM htblticket INNER JOIN htbltickettypes ON htbltickettypes.tickettypeid = htblticket.tickettypeid \n                                    INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE (htblticket.date BETWEEN @date1 AND @date2) AND htblticket.spam <> 1 " + text + " GROUP BY htblticket.tickettypeid, htbltickettypes.typename, htbltickettypes.icon, DATEPART(MONTH, htblticket.date) ORDER BY htbltickettypes.typename, month"
                            ,true,parameters.ToArray());
                        break;
                    case "4":
                        data = DB.ExecuteDataset("SELECT COUNT(htblticket.ticketid) AS total, htblticket.sourceid AS elementid, htblsource.icon, htblsource.name, DATEPART(MONTH, htblticket.date) AS month\n                                    FROM htblticket INNER JOIN htblsource ON htblsource.sourceid = htblticket.sourceid\n                                    INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid\n                                    WHERE (htblticket.date BETWEEN @date1 AND @date2) AND htblticket.spam <> 1 " + text + " GROUP BY htblticket.sourceid, htblsource.name, htblsource.icon, DATEPART(MONTH, htblticket.date) ORDER BY htblsource.name, month"
                            ,true,parameters.ToArray());
                        break;
                    default:
                        data = DB.ExecuteDataset("SELECT COUNT(htblticket.ticketid) AS total, htblticket.priority AS elementid, htblpriorities.color, DATEPART(MONTH, htblticket.date) AS month\n                                    FROM htblticket INNER JOIN htblpriorities ON htblpriorities.priority = htblticket.priority\n                                    INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid\n                                    WHERE (htblticket.date BETWEEN @date1 AND @date2) AND htblticket.spam <> 1 " + text + " GROUP BY htblticket.priority, htblpriorities.name, htblpriorities.color, DATEPART(MONTH, htblticket.date) ORDER BY htblpriorities.name, month"
                            ,true,parameters.ToArray());
                        break;
                }
            }
            catch { }
        }
    }
}
