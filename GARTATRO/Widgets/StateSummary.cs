/*
 * Builds a ticket-state summary widget. Load fills the report picker, then either stores the
 * posted report choice and excluded state ids as the control's XML state or reloads the stored
 * state, and both paths end in Action. Action reads that state, with report 1 and no exclusions as
 * the fallback. It turns the comma-separated exclusion list into SQL conditions and, unless the
 * agent may access all tickets, limits rows to tickets the user can reach. It then fills the state
 * tables and one grouped count table chosen by the report number. Title maps a report number to
 * its translated heading, and every output goes back through ref parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using GARTATRO.Widgets;
using GARTATRO;
using System.Web;
using GARTATRO.Models;
using System.Net.Mail;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using System.Xml.Linq;
using Rebex.Net;
using System.Web.Script.Serialization;

namespace GARTATRO.Widgets
{
    public static class StateSummary
    {

        /// <summary>
        /// Must run while the current HTTP handler is a BaseControl, since the cast below throws an
        /// InvalidCastException otherwise.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref System.Web.UI.HtmlControls.HtmlForm WidgetForm, ref System.Data.DataTable result, ref string title, ref System.Web.UI.WebControls.DropDownList report, ref DataTable states, ref System.Web.UI.WebControls.HiddenField excludestates, ref DataTable allstates, ref string statesstr)
        {
            BaseControl ctrl = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = ctrl.FormAction;

            HttpContext context = HttpContext.Current;

            // The list is cleared before the four options are added, so repeated loads do not
            // duplicate them; the values 1 to 4 match the cases in Action's switch and in Title.
            report.Items.Clear();
            report.Items.Add(new ListItem(Title(1), "1"));
            report.Items.Add(new ListItem(Title(2), "2"));
            report.Items.Add(new ListItem(Title(3), "3"));
            report.Items.Add(new ListItem(Title(4), "4"));
            /* Save state? */
            if (ctrl.IsSaveState())
            {
                // On save the state is rebuilt from the posted form fields alone. A missing report
                // field leaves an empty element, and Int32.Parse in Action throws a
                // FormatException on an empty string.
                ctrl.State = new XElement("state", "");
                ctrl.State.Add(new XElement("report", context.Request["report"]));
                ctrl.State.Add(new XElement("excludestates", context.Request["excludestates"]));
                /** Save it to the DB */
                ctrl.SaveState();
                Action(ref result, ref title, ref report, ref states, ref excludestates, ref allstates, ref statesstr);
            }
            else
            {
                /* Load it from the DB */
                ctrl.LoadState();
                /* GEt all the values */
                Action(ref result, ref title, ref report, ref states, ref excludestates, ref allstates, ref statesstr);
            }
        }


        /// <summary>
        /// Reads the report number and exclusion list from ctrl.State and writes every result to
        /// the ref outputs, so Load must have saved or loaded the state first.
        /// </summary>
        private static void Action(ref System.Data.DataTable result, ref string title, ref System.Web.UI.WebControls.DropDownList report, ref DataTable states, ref System.Web.UI.WebControls.HiddenField excludestates, ref DataTable allstates, ref string statesstr)
        {
            BaseControl ctrl = (BaseControl)HttpContext.Current.CurrentHandler;


            // With no stored state, the defaults are report 1 with an empty exclusion list; result
            // is reset to an empty table here, and the switch below replaces it for reports 1 to
            // 4.
            if (ctrl.State == null)
            {
                result = new System.Data.DataTable();
                ctrl.State = new XElement("state", "");
                ctrl.State.Add(new XElement("report", "1"));
                ctrl.State.Add(new XElement("reporttitle", Title(1)));
                ctrl.State.Add(new XElement("excludestates", ""));

            }
            // Shows the stored choice in the picker and parses it for the heading; Title gives the
            // agent heading for any number other than 2 to 4.
            report.SelectedValue = ctrl.State.Element("report").Value;
            report.DataBind();
            title = Title(Int32.Parse(ctrl.State.Element("report").Value));
            /* Also load the excluded states into a hidden field */


            excludestates.Value = ctrl.State.Element("excludestates").Value;

            // Builds one inequality per excluded id, joined by AND. For "3,7" the result is
            // "htblticketstates.ticketstateid <> 3 AND htblticketstates.ticketstateid <> 7". Empty
            // pieces from an empty string or doubled commas are skipped, and each id goes through
            // Int32.Parse, so a non-numeric entry throws.
            String fields = ctrl.State.Element("excludestates").Value;
            String extraquery = "";
            String[] strings = fields.Split(',');
            foreach (String value in strings)
            {
                if (value != "")
                {

                    if (extraquery != "")
                    {
                        extraquery += " AND ";
                    }
                    extraquery += "htblticketstates.ticketstateid <> " + Int32.Parse(value);


                }
            }



            // One parameter list is shared by every report query: @aid and @uid are used by the
            // visibility filter, and the loop below appends @p0, @p1 and so on for team ticket
            // types.
            List<IDbDataParameter> al = new List<IDbDataParameter>();
            al.Add(DB.NewDBParameter("@aid", User.Current().AgentID));
            al.Add(DB.NewDBParameter("@uid", User.Current().UserID));

            String agentreplimit = "";
            // Agents with the all-tickets permission get no extra filter. Others, and non-agents,
            // only see tickets that match the OR-group built here, which is appended after the
            // spam and exclusion conditions.
            if (!User.Current().IsAgent() || !User.Current().IsInRole(Permission.AccessAllTickets))
            {
                int pcontr = 0;

                // The group opens with tickets that have no team, then adds each of the agent's
                // teams and every ticket type linked to those teams.
                String teamstofilterdata = " AND (htblticketteam.teamid IS NULL OR htblticketteam.teamid = ''";
                GARTATRO.Models.Agent a = AgentController.GetCachedAgent(User.Current().AgentID);
                foreach (Team team in a.Teams.Values)
                {
                    teamstofilterdata += " OR htblticketteam.teamid = " + team.TeamID;
                    DataTable tickettypes = DB.ExecuteDataset("SELECT tickettypeid FROM htbltickettypeteams WHERE teamid = @p1", true, DB.NewDBParameter("@p1", team.TeamID));
                    foreach (DataRow dr in tickettypes.Rows)
                    {
                        // pcontr counts across all teams, so with two teams linked to two types
                        // and one type the names are @p0, @p1 and @p2, and none repeats.
                        teamstofilterdata += " OR htblticket.tickettypeid = @p" + pcontr;
                        al.Add(DB.NewDBParameter("@p" + pcontr, dr["tickettypeid"]));
                        pcontr++;
                    }
                }
                if (a.Teams.Count == 0)
                {
                    teamstofilterdata += " OR htblticketteam.teamid = -1";
                }

                agentreplimit += teamstofilterdata;
                // Widens the group to subscribed tickets, tickets assigned to or raised by the
                // current user, and tickets related to the user; the final "))" closes both this
                // subquery and the group opened in teamstofilterdata.
                agentreplimit += " OR htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @aid AND ticketid IS NOT NULL)";
                agentreplimit += " OR htblticket.agentid = @aid OR htblticket.fromuserid = @uid";
                agentreplimit += " OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @uid AND ticketid IS NOT NULL))";

            }


            // Counts tickets per state and applies the exclusions. The LEFT OUTER JOIN keeps
            // states that have no tickets, and the WHERE clause drops the excluded states
            // themselves. This query applies no spam or visibility filter.
            states = DB.ExecuteDataset("SELECT htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color, COUNT(htblticket.ticketid) AS total, htblticketstates.sortorder FROM htblticketstates LEFT OUTER JOIN htblticket ON htblticket.ticketstateid = htblticketstates.ticketstateid " + (extraquery == "" ? " " : "WHERE " + extraquery) + " GROUP BY htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color, htblticketstates.sortorder ORDER BY htblticketstates.sortorder ASC");

            //states
            statesstr = "";
            // Joins the remaining state ids with "x" in sort order, so ids 1, 2 and 5 give
            // "1x2x5"; the string is empty when every state is excluded.
            foreach (DataRow dr in states.Rows)
            {
                if (statesstr != "")
                {
                    statesstr += "x";
                }
                statesstr += dr["ticketstateid"].ToString();
            }


            // Repeats the count query without the exclusion clause, so every state is listed
            // whatever the stored exclusions are.
            allstates = DB.ExecuteDataset("SELECT htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color, COUNT(htblticket.ticketid) AS total, htblticketstates.sortorder FROM htblticketstates LEFT OUTER JOIN htblticket ON htblticket.ticketstateid = htblticketstates.ticketstateid GROUP BY htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color, htblticketstates.sortorder ORDER BY htblticketstates.sortorder ASC");


            // Each report returns one row per group and state, with a Total count and the group's
            // display name aliased as uname; a value outside 1 to 4 matches no case and leaves
            // result unchanged.
            switch (ctrl.State.Element("report").Value)
            {
                case "1":
                    // Report 1 groups by assigned agent. The outer joins keep unassigned tickets,
                    // and the CASE maps their missing userid to 0. The INNER JOIN on
                    // htblticketteam supplies the team column the filter tests and limits counts
                    // to tickets with a team row.
                    result = DB.ExecuteDataset("SELECT htblusers.name AS uname, htblusers.userdomain, htblusers.username, htblagents.agentid, htblticket.ticketstateid, \r\n                                            COUNT(htblticket.ticketid) AS Total, htblticketstates.statename, htblticketstates.sortorder, CASE WHEN htblusers.userid IS NULL THEN 0 ELSE htblusers.userid END AS userid FROM htblticket LEFT OUTER JOIN\r\n                                            htblagents ON htblagents.agentid = htblticket.agentid LEFT OUTER JOIN\r\n                                            htblusers ON htblagents.userid = htblusers.userid LEFT OUTER JOIN\r\n                                            htblticketstates ON htblticketstates.ticketstateid = htblticket.ticketstateid INNER JOIN \r\n                                            htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.spam <> 1" + (extraquery == "" ? "" : "AND " + extraquery) + agentreplimit + "GROUP BY htblusers.userid, htblusers.name, htblagents.agentid, htblticket.ticketstateid, htblticketstates.statename, htblticketstates.sortorder, htblusers.userdomain, htblusers.username ORDER BY htblusers.name ASC, htblticketstates.sortorder ASC", true, al.ToArray());

                    break;
                case "2":
                    // Report 2 groups by priority and returns the priority's color and its sort
                    // order as prio, so rows are ordered by priority first and then by state.
                    result = DB.ExecuteDataset("SELECT DISTINCT htblpriorities.name AS uname, htblpriorities.color, htblpriorities.sortorder AS prio, htblpriorities.priority, htblticket.ticketstateid, COUNT(htblticket.ticketid) AS Total, htblticketstates.statename, htblticketstates.sortorder\r\n                                            FROM htblticketstates INNER JOIN htblticket ON htblticketstates.ticketstateid = htblticket.ticketstateid INNER JOIN htblpriorities ON htblticket.priority = htblpriorities.priority\r\n                                            INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.spam <> 1 " + (extraquery == "" ? "" : "AND " + extraquery) + agentreplimit + "GROUP BY htblpriorities.priority, htblpriorities.name, htblticket.ticketstateid, htblticketstates.statename, htblpriorities.color, htblpriorities.sortorder, htblticketstates.sortorder ORDER BY htblpriorities.sortorder ASC, htblticketstates.sortorder ASC", true, al.ToArray());

                    break;
                case "3":
                    // Report 3 groups by ticket type and also returns the type's icon and id,
                    // ordered by type name and then by state.
                    result = DB.ExecuteDataset("SELECT DISTINCT htbltickettypes.typename AS uname, htbltickettypes.icon, htbltickettypes.tickettypeid, htblticket.ticketstateid, COUNT(htblticket.ticketid) AS Total, htblticketstates.statename, htblticketstates.sortorder FROM htblticketstates INNER JOIN\r\n                                            htblticket ON htblticketstates.ticketstateid = htblticket.ticketstateid INNER JOIN\r\n                                            htbltickettypes ON htblticket.tickettypeid = htbltickettypes.tickettypeid INNER JOIN \r\n                                            htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.spam <> 1 " + (extraquery == "" ? "" : "AND " + extraquery) + agentreplimit + "GROUP BY htbltickettypes.typename, htbltickettypes.tickettypeid, htblticket.ticketstateid, htblticketstates.statename, htbltickettypes.icon, htblticketstates.sortorder ORDER BY htbltickettypes.typename ASC, htblticketstates.sortorder ASC", true, al.ToArray());
                    break;
                case "4":
                    // Report 4 groups by ticket source and also returns the source's icon and id,
                    // ordered by source name and then by state.
                    result = DB.ExecuteDataset("SELECT DISTINCT htblsource.name AS uname, htblsource.icon, htblticket.ticketstateid, COUNT(htblticket.ticketid) AS Total, htblticketstates.statename, htblticketstates.sortorder, htblsource.sourceid\r\n                                            FROM htblticketstates INNER JOIN htblticket ON htblticketstates.ticketstateid = htblticket.ticketstateid INNER JOIN\r\n                                            htblsource ON htblticket.sourceid = htblsource.sourceid INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid\r\n                                            WHERE (htblticket.spam <> 1) " + (extraquery == "" ? "" : "AND " + extraquery) + agentreplimit + "GROUP BY htblticket.ticketstateid, htblticketstates.statename, htblsource.sourceid, htblsource.name, htblsource.icon, htblticketstates.sortorder\r\n                                            ORDER BY htblsource.name, htblticketstates.sortorder ASC", true, al.ToArray());
                    break;
            }



        }
        /// <summary>
        /// Returns the translated heading for a report number; 1 and any unlisted number give the
        /// agent heading.
        /// </summary>
        private static String Title(int report)
        {

            String value = Tr.Do("State by Agent");
            switch (report)
            {
                case 2:
                    value = Tr.Do("State by Ticket Priority");
                    break;
                case 3:
                    value = Tr.Do("State by Ticket Type");
                    break;
                case 4:
                    value = Tr.Do("State by Ticket Source");
                    break;
                default:
                    value = Tr.Do("State by Agent");
                    break;
            }
            return value;


        }
    }

}
