/*
 * Builds the per-state ticket counts behind a ticket widget. Load points the widget form at the
 * current handler's action. It then either stores the requested view type and a translated title
 * in the handler's XML state and saves it, or loads state saved earlier. On both paths Action
 * reads type and title back from that state and fills data with one row per ticket state, holding
 * how many non-spam tickets are in it. For type 2 or 3 the count is narrowed to the agent's
 * tickets, teams and team ticket types unless the user may access all tickets; otherwise it counts
 * only tickets assigned to the agent.
 */
using System;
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
    public static class Tickets
    {

        /// <summary>
        /// The current handler must be a BaseControl, or the cast throws. The title, type and data
        /// arguments are written back to the caller through ref.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref System.Web.UI.HtmlControls.HtmlForm WidgetForm, ref System.String title, ref System.String type, ref System.Data.DataTable data)
        {
            HttpContext context = HttpContext.Current;
            BaseControl ctrl;
            ctrl = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = ctrl.FormAction;

            /* Save state? */
            if (ctrl.IsSaveState())
            {

                // A fresh state element replaces any earlier one, so only this request's type and
                // title are saved, and Action reads them back from it.
                ctrl.State = new XElement("state", "");
                ctrl.State.Add(new XElement(new XElement("type", HttpContext.Current.Request["type"])));

                // Any type other than 2 or 3, such as 1, takes the default title, while the raw
                // type value is still stored unchanged.
                switch (HttpContext.Current.Request["type"].ToString())
                {
                    case "2":
                        title = Tr.Do("My teams", Tr.TranslationEncoding.Html);

                        break;
                    case "3":
                        title = Tr.Do("All tickets", Tr.TranslationEncoding.Html);
                        break;
                    default:
                        title = Tr.Do("My assigned tickets", Tr.TranslationEncoding.Html);
                        break;
                }

                // The title is stored after translation, so the saved state carries the already
                // translated text.
                ctrl.State.Add(new XElement(new XElement("title", title)));

                /** Save it to the DB */
                ctrl.SaveState();

                Action(ref title, ref type, ref data);
            }
            else
            {
                /* LOad it form the DB */
                ctrl.LoadState();
                /* GEt all the values */
                Action(ref title, ref type, ref data);
            }



        }

        /// <summary>
        /// PRIVATES
        /// </summary>


        private static void Action(ref String title, ref System.String type, ref System.Data.DataTable data)
        {
            BaseControl ctrl = (BaseControl)HttpContext.Current.CurrentHandler;

            // These defaults hold when there is no state or an element is absent: Element then
            // returns null, Value throws, and the empty catch keeps the default.
            title = "My teams";
            type = "2";

            if (ctrl.State != null)
            {

                try
                {
                    type = ctrl.State.Element("type").Value;
                }
                catch { }
                try
                {
                    title = ctrl.State.Element("title").Value;
                }
                catch { }

            }

            // A new empty table is assigned first, so if the query throws, the swallowed exception
            // leaves an empty result rather than the caller's old table.
            data = new System.Data.DataTable();

            try
            {

                String teamstofilterdata = "";

                if (type == "3" || type == "2")
                {
                    /* Chekc for perm */
                    bool at = true;
                    try
                    {
                        // at is true when the user lacks the AccessAllTickets role, and it also
                        // stays true if the role check throws, so the filter then applies.
                        at = !User.Current().IsInRole(Permission.AccessAllTickets);
                    }
                    catch { }

                    /* Get the people we have to check */
                    teamstofilterdata = "";
                    String temptable = "";
                    if (at)
                    {
                        // This opens a parenthesised OR group: a ticket counts if the agent
                        // handles it, the user sent it, or it has no team. The loop adds each team
                        // and each ticket type linked to that team; one team with two linked types
                        // adds three OR terms before the closing parenthesis.
                        teamstofilterdata = " AND (htblticket.agentid = @p1 OR htblticket.fromuserid = @p2 OR htblticketteam.teamid IS NULL OR htblticketteam.teamid = ''";
                        GARTATRO.Models.Agent a = AgentController.GetCachedAgent(User.Current().AgentID);
                        foreach (Team team in a.Teams.Values)
                        {
                            teamstofilterdata += " OR htblticketteam.teamid = " + team.TeamID;
                            DataTable tickettypes = DB.ExecuteDataset("SELECT tickettypeid FROM htbltickettypeteams WHERE teamid = @p1", true, DB.NewDBParameter("@p1", team.TeamID));
                            foreach (DataRow dr in tickettypes.Rows)
                            {
                                teamstofilterdata += " OR htblticket.tickettypeid = " + dr["tickettypeid"];
                            }
                        }
                        teamstofilterdata += ")";
                        // The join is added only together with the filter, because the filter
                        // refers to htblticketteam columns.
                        temptable = " LEFT JOIN htblticketteam ON htblticket.ticketid = htblticketteam.ticketid";
                    }

                    // Both parameters are passed even when the filter, the only part that uses
                    // them, is empty. Grouping by state gives one count per state, leaving out
                    // state 1 and spam.
                    data = DB.ExecuteDataset("SELECT htblticketstates.statename, htblticketstates.color, htblticketstates.ticketstateid, count(htblticketstates.ticketstateid) AS amount\r\n                              FROM htblticketstates INNER JOIN htblticket ON htblticketstates.ticketstateid = htblticket.ticketstateid" + temptable + " WHERE htblticketstates.ticketstateid <> 1 AND htblticket.spam <> 1 " + teamstofilterdata + " GROUP BY htblticketstates.statename, htblticketstates.ticketstateid, htblticketstates.color", true, DB.NewDBParameter("@p1", User.Current().AgentID), DB.NewDBParameter("@p2", User.Current().UserID));
                }
                else
                {
                    data = DB.ExecuteDataset("SELECT htblticketstates.statename, htblticketstates.color, htblticketstates.ticketstateid, count(htblticketstates.ticketstateid) AS amount\r\n                                                FROM htblticketstates INNER JOIN htblticket ON htblticketstates.ticketstateid = htblticket.ticketstateid WHERE \r\n                                                htblticketstates.ticketstateid <> 1 AND htblticket.spam <> 1 AND htblticket.agentid = @p1 GROUP BY htblticketstates.statename, htblticketstates.ticketstateid, htblticketstates.color", true, DB.NewDBParameter("@p1", User.Current().AgentID));
                }

                // For each row, the database name and color are overwritten with the cached
                // translated state name and the style from GetStateStyle, both looked up by the
                // row's state id.
                foreach (DataRow dr in data.Rows)
                {
                    dr["statename"] = GARTATRO.Controllers.CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Name, dr["ticketstateid"].ToString());
                    dr["color"] = GARTATRO.WS.HelpdeskActions.GetStateStyle(dr["ticketstateid"].ToString());
                }
            }
            catch
            {

            }

        }
    }
}
