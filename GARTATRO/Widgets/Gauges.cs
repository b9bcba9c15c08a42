/*
 * Works out the figures for two ticket gauges: how many open tickets have no agent, and how many
 * are past their SLA time. Load first saves or restores the widget's XML state on the current
 * BaseControl handler. LoadGauges then runs one query per gauge and returns counts and angles
 * through ref parameters. Each angle maps a count onto a 180-degree range in proportion to the
 * rows returned. Users without AccessAllTickets see only tickets linked to their teams, their
 * assignment or authorship, or their subscriptions.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Widgets
{
    public static class Gauges
    {
        /// <summary>
        /// The current request's handler must be a BaseControl, or the cast throws. On a save
        /// postback the state is rebuilt from the two hidden fields and saved before loading.
        /// Otherwise the stored state is read with LoadState. In both cases LoadGauges fills the
        /// ref outputs, so callers should read them only after this returns.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm,
            ref double angle, ref double angleChartTwo, ref int assigned, ref int intime, ref double overtime, ref double unassigned, ref ArrayList allGauges, ref HiddenField hfShowGauges, ref HiddenField widgetId)
        {
            BaseControl baseControl = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = baseControl.FormAction;

            // The two gauge keys are rebuilt on every call and replace whatever list the caller
            // passed in.
            allGauges = new ArrayList();
            allGauges.Add("unassigned-tickets");
            allGauges.Add("sla-violated");

            if (baseControl.IsSaveState())
            {
                // A fresh state element replaces any earlier one, so a save keeps only shownGauges
                // and tabId.
                baseControl.State = new XElement("state", "");
                baseControl.State.Add(new XElement("shownGauges", hfShowGauges.Value));
                baseControl.State.Add(new XElement("tabId", widgetId.Value));
                baseControl.SaveState();

                // The return skips the LoadState call below, so LoadGauges reads the state that
                // was just built.
                LoadGauges(ref angle, ref angleChartTwo, ref assigned, ref intime, ref overtime, ref unassigned, ref hfShowGauges, ref widgetId);
                return;
            }

            baseControl.LoadState();
            LoadGauges(ref angle, ref angleChartTwo, ref assigned, ref intime, ref overtime, ref unassigned, ref hfShowGauges, ref widgetId);
        }

        /// <summary>
        /// The counters and angles are only added to or assigned here and never reset. The counts
        /// therefore start from whatever values the caller passes.
        /// </summary>
        private static void LoadGauges(ref double angle, ref double angleChartTwo, ref int assigned, ref int intime, ref double overtime, ref double unassigned, ref HiddenField hfShowGauges, ref HiddenField widgetId)
        {
            DataTable dt2 = new DataTable();
            DataTable allTicketsByAgent = new DataTable();
            BaseControl baseControl = (BaseControl)HttpContext.Current.CurrentHandler;

            if (baseControl.State != null)
            {
                // The field holds tabId and shownGauges joined by a pipe. For example, tab 7 with
                // "sla-violated" gives "7|sla-violated". With no state the field holds "showAll".
                hfShowGauges.Value = baseControl.State.Element("tabId").Value + "|" + baseControl.State.Element("shownGauges").Value;
            }
            else
            {
                hfShowGauges.Value = "showAll";
            }

            // Users with AccessAllTickets get no team joins and no filter. For everyone else the
            // team joins and the OR filter are appended to the query.
            bool restrictToTeams =!User.Current().IsInRole(Permission.AccessAllTickets);
            // DISTINCT collapses the repeated rows the team joins produce, for example when a
            // ticket has several teams or a team has several agents.
            string sql = "SELECT DISTINCT htblticket.ticketid, htblticket.agentid FROM htblticket INNER JOIN htbltickettypes ON htbltickettypes.tickettypeid = htblticket.tickettypeid " +
                          (restrictToTeams ? "INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid INNER JOIN htblagentteam ON htblagentteam.teamid = htblticketteam.teamid " : "") +
                          "WHERE htblticket.ticketstateid <> 1 AND htblticket.spam <> 1 " + (restrictToTeams ?
                          "AND (htblticketteam.teamid IN(SELECT teamid FROM htblagentteam WHERE agentid = @aid) OR htblticket.agentid = @aid OR htblticket.fromuserid = @uid OR htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @aid AND ticketid IS NOT NULL))" :
                              "");
            IDbDataParameter[] param = new IDbDataParameter[3];
            param[0] = DB.NewDBParameter("@teamrestriction",User.Current().IsInRole(Permission.AccessAllTickets) ? 0 : 1);
            param[1] =DB.NewDBParameter("@aid", User.Current().AgentID);
            param[2] =DB.NewDBParameter("@uid", User.Current().UserID);

            allTicketsByAgent = DB.ExecuteDataset(sql, true, param);

            foreach (DataRow dtrow in allTicketsByAgent.Rows)
            {
                // A DBNull agentid converts to an empty string, so the ticket counts as
                // unassigned.
                if (dtrow["agentid"].ToString() == "")
                {
                    unassigned = unassigned + 1;
                }
                else
                {
                    assigned = assigned + 1;
                }
            }

            // The angle is the unassigned share of 180 degrees. For example, 40 tickets with 10
            // unassigned give 180 / 40 * 10 = 45. The zero check returns 0 for an empty result
            // instead of dividing by zero.
            angle = allTicketsByAgent.Rows.Count == 0 ? 0 : 180.0 / Convert.ToDouble(allTicketsByAgent.Rows.Count) * unassigned;

            String OverdueTicketsSql;
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            // slatime is slainitial or slaresolved minus now, chosen by resolvecalc. SQL Server
            // returns a datetime difference as an offset from 1900-01-01, and the loop below
            // subtracts that base out. An empty slaname yields '', which SQL Server converts to
            // that same base, so the ticket has zero time left.
            OverdueTicketsSql = "SELECT DISTINCT htblticket.ticketid, CASE WHEN htblticket.slaname = '' THEN '' WHEN htblticket.resolvecalc = 0 THEN htblticket.slainitial - GETDATE() ELSE htblticket.slaresolved - GETDATE() END AS slatime \n                             FROM htblticket JOIN htbltickettypes ON htbltickettypes.tickettypeid = htblticket.tickettypeid \n                             JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid \n                             JOIN htblagentteam ON htblagentteam.teamid = htblticketteam.teamid WHERE htblticket.ticketstateid <> 1 AND htblticket.spam <> 1";
            parameters.Add(DB.NewDBParameter("@aid", User.Current().AgentID));
            parameters.Add(DB.NewDBParameter("@uid", User.Current().UserID));


            // The filter is one parenthesised OR group. Its opening parenthesis is in
            // teamRestriction and its closing one is in the last append, so these appends must
            // stay together and in this order.
            if (restrictToTeams)
            {
                // paramIndex numbers @p0, @p1 and so on across all teams. The lookup's own @p1
                // sits in a separate array, so it does not clash with these names.
                int paramIndex = 0;
                string teamRestriction = " AND (htblticketteam.teamid IS NULL OR htblticketteam.teamid = ''";
                Agent agent = AgentController.GetCachedAgent(User.Current().AgentID);
                foreach (Team team in agent.Teams.Values)
                {

                    // Each team adds a match on its ID, plus one OR per ticket type linked to it
                    // in htbltickettypeteams. For example, a team with types 3 and 5 adds @p0 = 3
                    // and @p1 = 5.
                    teamRestriction += (" OR htblticketteam.teamid = " + team.TeamID);
                    string sqlTicketTypes = "SELECT tickettypeid FROM htbltickettypeteams WHERE teamid = @p1";

                    IDbDataParameter[] tickPa = new IDbDataParameter[1];
                    tickPa[0] = DB.NewDBParameter("@p1", team.TeamID);

                    DataTable dtTickTypes = DB.ExecuteDataset(sqlTicketTypes, true, tickPa);

                    foreach (DataRow dr in dtTickTypes.Rows)
                    {
                        teamRestriction += (" OR htblticket.tickettypeid = @p" + paramIndex);
                        parameters.Add(DB.NewDBParameter("@p" + paramIndex, dr["tickettypeid"]));
                        paramIndex = paramIndex + 1;

                    }

                }

                if (agent.Teams.Count == 0)
                {
                    teamRestriction += (" OR htblticketteam.teamid = -1");
                }

                OverdueTicketsSql += teamRestriction;
                OverdueTicketsSql += " OR htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @aid AND ticketid IS NOT NULL)";
                OverdueTicketsSql += " OR htblticket.agentid = @aid OR htblticket.fromuserid = @uid";
                OverdueTicketsSql += " OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @uid AND ticketid IS NOT NULL))";
            }

           
            // Parameters @aid and @uid are always passed, even when no filter was appended.
            dt2 = DB.ExecuteDataset(OverdueTicketsSql, true, parameters.ToArray());

            foreach (DataRow dr in dt2.Rows)
            {
                // Subtracting the 1900-01-01 base turns slatime back into a signed TimeSpan, and a
                // negative span means the SLA time has passed.
                var timespan =((DateTime)dr["slatime"]) - DateTime.Parse("1900-01-01 00:00:00.000");
                var direction = timespan.Ticks < 0 ? -1 : 1;
                // Only a negative span, such as minus five minutes, counts as overtime. A zero
                // span, such as one from an empty slaname, counts as in time.
                if (((timespan.Days * direction) == 0 && (timespan.Hours * direction) == 0 && (timespan.Minutes * direction) < 0) || direction == -1)
                {
                    overtime = overtime + 1;
                }
                else
                {
                    intime = intime + 1;
                }
            }

            // This uses the same scaling as angle: 12 rows with 3 overtime give 180 / 12 * 3 = 45
            // degrees.
            angleChartTwo = dt2.Rows.Count == 0 ? 0 : 180.0 / Convert.ToDouble(dt2.Rows.Count) * overtime;
        }
    }
}
