/*
 * Renders the subscriber picker as raw HTML. It writes a list of active agents who share a team
 * with the current agent and a list of all active agents, and each entry shows an avatar, an
 * optional online dot and a count of that agent's tickets whose state id is not 1. Both agent
 * queries run first, and comparing their row counts decides whether the "My teams"/"All agents"
 * tabs and the team list are written and whether the all-agents list starts hidden. Online status
 * comes from matching cached agents against the sessions kept in application state. The fragment
 * ends with three subscription-type choices and two hidden inputs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using GARTATRO;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Models;
using GARTATRO.WS;

namespace ASP
{
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, IHttpHandler
    {
        /// <summary>
        /// Writes to the supplied writer in document order, and parameterContainer is not read.
        /// Each listed agent triggers its own count query, so an agent who appears in both lists is
        /// counted twice.
        /// </summary>
        private void __RenderfrmSelectSubscriber(HtmlTextWriter writer, Control parameterContainer)
        {
            writer.Write("\r\n");
            String wherestr;
            // Holders of EditConfiguration get no team restriction. Their scoped list then matches
            // the all-agents list, so the tabs are skipped further down.
            if (GARTATRO.User.Current().IsInRole(Permission.EditConfiguration))
            {
                wherestr = "WHERE htblusers.userid > 0 ";
            }
            else
            {
                // The clause starts with a join rather than WHERE because it is spliced directly
                // after the ticket join in the query below. It keeps agents in any team that @aid
                // belongs to, including the current agent, and an agent with no team rows gets an
                // empty scoped list.
                wherestr = "INNER JOIN htblagentteam ON htblagentteam.agentid = htblagents.agentid WHERE htblagentteam.teamid IN\r\n" +
                "                                                                                  (SELECT DISTINCT teamid\r\n" +
                "                                                                                    FROM          htblagentteam AS htblagentteam_1\r\n" +
                "                                                                                    WHERE      (agentid = @aid)) AND htblusers.userid > 0 ";
            }
            // The left join on tickets keeps agents who have no tickets but repeats each agent
            // once per ticket. DISTINCT and the GROUP BY over every selected column fold those
            // repeats back to one row per agent. Both branches end with the active and userid > 0
            // filters, so the userid test appears twice.
            String query = "SELECT DISTINCT htblagents.agentid, htblusers.name, htblusers.img, htblusers.username, htblusers.userdomain FROM htblagents INNER JOIN\r\n" +
                                                        "                                                    htblusers ON htblagents.userid = htblusers.userid LEFT OUTER JOIN\r\n" +
                                                        "                                                    htblticket ON htblagents.agentid = htblticket.agentid " + wherestr + " AND htblagents.active = 1 AND htblusers.userid > 0 GROUP BY htblagents.agentid, htblusers.name, htblusers.img, htblusers.username, htblusers.userdomain ORDER BY htblusers.name ASC";
            // @aid is bound in both branches, even though only the team clause references it.
            DataTable dt = DB.ExecuteDataset(query, DB.NewDBParameter("@aid", GARTATRO.User.Current().AgentID));
            // This is the same select without the team clause: every active agent with a positive
            // userid, ordered by name like dt so both lists sort alike.
            DataTable dt2 = DB.ExecuteDataset("SELECT DISTINCT htblagents.agentid, htblusers.name, htblusers.img, htblusers.username, htblusers.userdomain FROM htblagents INNER JOIN\r\n" +
                 "                                                    htblusers ON htblagents.userid = htblusers.userid LEFT OUTER JOIN\r\n" +
                 "                                                    htblticket ON htblagents.agentid = htblticket.agentid WHERE htblagents.active = 1 AND htblusers.userid > 0 GROUP BY htblagents.agentid, htblusers.name, htblusers.img, htblusers.username, htblusers.userdomain ORDER BY htblusers.name ASC");
            // Keyed by agent id. Agents missing from this map are still listed, but without a
            // status dot.
            var curagents = AgentController.GetClonedCachedAgents();
            // Application["runningSessions"] must hold a Dictionary<string, WebUser> or the cast
            // throws. It is enumerated only for agents found in curagents.
            var runningSessions = (Dictionary<string, WebUser>) Application["runningSessions"];
            // Runs inside both loops, with the row's agentid bound as @p1.
            String countQuery = "SELECT COUNT(ticketid) FROM htblticket WHERE ticketstateid <> 1 AND agentid = @p1";

            // Tabs and the team list appear only when the scoped list is strictly smaller. For
            // example, a non-admin whose teams cover 4 of 10 active agents gets both tabs with "My
            // teams" selected. At 10 of 10, or as an admin, only the all-agents list is written.
            if (dt.Rows.Count < dt2.Rows.Count)
            {
                writer.Write("\r\n    <div style=\"float: left;\">\r\n        <div style=\"float: left; margin-bottom: 2px;\" class=\"selectedtab\">\r\n            <div style=\"float: left;\">\r\n                <img src=\"");
                writer.Write(General.PathPrefix());
                writer.Write("images/tablw.png\" style=\"border-bottom: 1px solid #FFFFFF;\" height=\"21\"\r\n                                        width=\"3\"></div>\r\n                                <div style=\"float: left; height: 18px; background-image: url(");
                writer.Write(General.PathPrefix());
                // The tab click handlers toggle the two list containers by id, so myteamsselect
                // and allagentsselect must keep these exact ids.
                writer.Write("images/tab_background_selected.gif); background-repeat: repeat-x; padding: 3px; color: #646464; cursor: pointer;\" onclick=\"$('#myteamsselect').show(); $('#allagentsselect').hide();\">\r\n                <a href=\"#\">");
                writer.Write(Tr.Do("My teams"));
                writer.Write("</a>\r\n                                </div>\r\n                                <div style=\"float: left;\">\r\n                                    <img src=\"");
                writer.Write(General.PathPrefix());
                writer.Write("images/tabrw.png\" style=\"border-bottom: 1px solid #FFFFFF;\"></div>\r\n        </div>\r\n        <div style=\"float: left; margin-bottom: 2px;\" class=\"unselectedtab\">\r\n            <div style=\"float: left; margin-left: 4px;\">\r\n                <img src=\"");
                writer.Write(General.PathPrefix());
                writer.Write("images/tabl.png\" style=\"border-bottom: 1px solid #cccccc;\" height=\"21\"\r\n                                        width=\"3\"></div>\r\n                                <div style=\"float: left; height: 18px; background-image: url(");
                writer.Write(General.PathPrefix());
                writer.Write("images/tab_background.gif); background-repeat: repeat-x; padding: 3px; color: #646464; cursor: pointer;\" onclick=\"$('#allagentsselect').show(); $('#myteamsselect').hide();\">\r\n                <a href=\"#\">");
                writer.Write(Tr.Do("All agents"));
                writer.Write("</a>\r\n                                </div>\r\n                                <div style=\"float: left;\">\r\n                                    <img src=\"");
                writer.Write(General.PathPrefix());
                writer.Write("images/tabr.png\" style=\"border-bottom: 1px solid #cccccc;\"></div>\r\n        </div>\r\n    </div>\r\n    <div id=\"myteamsselect\" style=\"clear: both;\">\r\n        <dl id=\"selectteamsub\">");

                foreach (DataRow row in dt.Rows)
                {
                    // int.Parse throws FormatException if agentid is not an integer string. The id
                    // is parsed twice, once for the key test and once for the indexer.
                    Agent curagent = curagents.ContainsKey(int.Parse(row["agentid"].ToString())) ? curagents[int.Parse(row["agentid"].ToString())] : null;
                    // An agent counts as online when any running session carries its AgentID. The
                    // flag only chooses the green or grey dot and its title.
                    var agentIsLocked = curagent != null && runningSessions.Values.Any(z => z.AgentID == curagent.AgentID);

                    // data-aid carries the agent id on each entry, so client script can tell which
                    // agent was picked.
                    writer.Write("\r\n                <dd data-aid=\"");
                    writer.Write(HttpUtility.HtmlEncode(row["agentid"]));
                    writer.Write("\" style=\"position: relative;\">\r\n                     <span>\r\n                        ");
                    // With an empty img column, the avatar URL gets the extra suffix returned by
                    // GetUserImageVersion for the user's domain and name. Otherwise the same
                    // thumbnail URL is written without that suffix.
                    if (row["img"].ToString() == "")
                    {
                        writer.Write("\r\n                            <img id=\"userPicture\" class=\"avatar\" src=\"");
                        writer.Write(General.PathPrefix());
                        writer.Write("Thumbnail.aspx?user=");
                        writer.Write(HttpUtility.UrlEncode(row["username"].ToString()));
                        writer.Write("&domain=");
                        writer.Write(HttpUtility.UrlEncode(row["userdomain"].ToString()));
                        writer.Write("&amp;size=25");
                        writer.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", row["userdomain"].ToString(), row["username"].ToString()));
                        writer.Write("\" alt=\"\" width=\"25\" height=\"25\" hspace=\"6\" />\r\n                        ");
                    }
                    else
                    {
                        writer.Write("\r\n                            <img id=\"userPicture\" src=\"");
                        writer.Write(General.PathPrefix());
                        writer.Write("Thumbnail.aspx?user=");
                        writer.Write(HttpUtility.UrlEncode(row["username"].ToString()) + "&domain=" + HttpUtility.UrlEncode(row["userdomain"].ToString()));
                        writer.Write("&amp;size=25\" alt=\"\" hspace=\"6\" class=\"avatar\" width=\"25\" height=\"25\" />\r\n                        ");
                    }

                    // Agents absent from the cache get no dot, so "Offline" only ever means cached
                    // but without a running session.
                    if (curagent != null)
                    {
                        writer.Write("\r\n                            <img alt=\"\" src=\"");
                        writer.Write(General.PathPrefix());
                        writer.Write("images/dot_");
                        writer.Write(agentIsLocked ? "green" : "grey");
                        writer.Write(".png\" class=\"agentstatusicon\" style=\"left: 24px; top: 18px;\" title=\"");
                        writer.Write(agentIsLocked ? Tr.Do("Online") : Tr.Do("Offline"));
                        writer.Write("\" width=\"9\" height=\"9\"/>\r\n                        ");
                    }
                    writer.Write("\r\n                    </span>\r\n                    <span style=\"position: absolute; top: 8px; left: 70px; width: 175px;\">\r\n                        ");
                    writer.Write(HttpUtility.HtmlEncode(row["name"]));
                    writer.Write("</span><span class=\"agentassignedcount\"><b>\r\n                                ");
                    // The number in agentassignedcount is the countQuery result for this row's
                    // agent id.
                    writer.Write(DB.ExecuteScalar(countQuery, DB.NewDBParameter("@p1", row["agentid"])).ToString());
                    writer.Write("</b>\r\n                    </span>\r\n                </dd>\r\n            ");
                }
                // This closing markup is written only inside the branch that opened the team list.
                writer.Write("\r\n        </dl>\r\n    </div>\r\n");
            }

            writer.Write("\r\n<div id=\"allagentsselect\" style=\"");
            // Hides the all-agents list only when the tabs were drawn, so the team list is what
            // shows first. In every other case this list is visible and is the only one on the
            // page.
            if (!GARTATRO.User.Current().IsInRole(Permission.EditConfiguration) && dt.Rows.Count < dt2.Rows.Count)
            {
                writer.Write("display: none;");
            }
            // The usertxt search box is written above the all-agents list only; the team list has
            // none.
            writer.Write("\">\r\n    <div id=\"usersearch\">\r\n        <input id=\"usertxt\" type=\"text\"/>\r\n    </div>\r\n    <dl id=\"selectsub\">\r\n        ");

            // The entry markup here mirrors the team loop's markup. A change to one loop should be
            // repeated in the other so both lists look and behave alike.
            foreach (DataRow row in dt2.Rows)
            {
                // Same lookup as in the team loop: agents missing from the cache yield null and
                // are drawn without a status dot.
                Agent curagent = curagents.ContainsKey(int.Parse(row["agentid"].ToString())) ? curagents[int.Parse(row["agentid"].ToString())] : null;
                var agentIsLocked = curagent != null && runningSessions.Values.Any(z => z.AgentID == curagent.AgentID);

                writer.Write("\r\n            <dd data-aid=\"");
                writer.Write(HttpUtility.HtmlEncode(row["agentid"]));
                writer.Write("\" style=\"position: relative;\">\r\n                <span>\r\n                    ");
                if (row["img"].ToString() == "")
                {
                    writer.Write("\r\n                        <img id=\"userPicture\" class=\"avatar\" src=\"");
                    writer.Write(General.PathPrefix());
                    writer.Write("Thumbnail.aspx?user=");
                    writer.Write(HttpUtility.UrlEncode(row["username"].ToString()));
                    writer.Write("&domain=");
                    writer.Write(HttpUtility.UrlEncode(row["userdomain"].ToString()));
                    writer.Write("&amp;size=25");
                    // The version suffix is appended only in this empty-img branch, as in the team
                    // loop.
                    writer.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", row["userdomain"].ToString(), row["username"].ToString()));
                    writer.Write("\" alt=\"\" width=\"25\" height=\"25\" hspace=\"6\" />\r\n                    ");
                }
                else
                {
                    writer.Write("\r\n                        <img id=\"userPicture\" src=\"");
                    writer.Write(General.PathPrefix());
                    writer.Write("Thumbnail.aspx?user=");
                    writer.Write(HttpUtility.UrlEncode(row["username"].ToString()) + "&domain=" + HttpUtility.UrlEncode(row["userdomain"].ToString()));
                    writer.Write("&amp;size=25\" alt=\"\" hspace=\"6\" class=\"avatar\" width=\"25\" height=\"25\" />\r\n                    ");
                }

                if (curagent != null)
                {
                    writer.Write("\r\n                        <img alt=\"\" src=\"");
                    writer.Write(General.PathPrefix());
                    writer.Write("images/dot_");
                    writer.Write(agentIsLocked ? "green" : "grey");
                    writer.Write(".png\" class=\"agentstatusicon\" style=\"left: 24px; top: 18px;\" title=\"");
                    writer.Write(agentIsLocked ? Tr.Do("Online") : Tr.Do("Offline"));
                    writer.Write("\" width=\"9\" height=\"9\"/>\r\n                    ");
                }
                writer.Write("\r\n                </span>\r\n                <span style=\"position: absolute; top: 8px; left: 70px; width: 175px;\">\r\n                    ");
                writer.Write(HttpUtility.HtmlEncode(row["name"]));
                writer.Write("</span><span class=\"agentassignedcount\"><b>\r\n                            ");
                // The count runs again here even for agents already counted in the team list
                // above.
                writer.Write(DB.ExecuteScalar(countQuery, DB.NewDBParameter("@p1", row["agentid"])).ToString());
                writer.Write("</b>\r\n                </span>\r\n            </dd>\r\n        ");
            }

            // The three options carry data-type 1, 2 and 3. Only the first, "Secondary agent",
            // gets the highlighted white-on-blue style.
            writer.Write("\r\n    </dl>   \r\n</div>\r\n<div style=\"margin-top: 7px; margin-bottom: 3px; float: left;\">\r\n    <table style=\"white-space: nowrap; margin-left: 25px;\">\r\n        <tr>\r\n            <td title=\"");
            writer.Write(Tr.Do("Secondary agent"));
            writer.Write("\" data-type=\"1\" class=\"subscriptionitempop\" style=\"color: #ffffff; background-color: #39f;\">\r\n                <img align=\"absbottom\" alt=\"\" src=\"");
            writer.Write(General.PathPrefix());
            writer.Write("images/agent.png\" width=\"16\" height=\"16\" />&nbsp;");
            writer.Write(Tr.Do("Secondary agent"));
            writer.Write("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td title=\"");
            writer.Write(Tr.Do("Limited to internal notes"));
            writer.Write("\" style=\"color: #000000;\" data-type=\"2\" class=\"subscriptionitempop\">\r\n                <img align=\"absbottom\" alt=\"\" src=\"");
            writer.Write(General.PathPrefix());
            writer.Write("images/note.gif\" width=\"16\" height=\"16\" />&nbsp;");
            writer.Write(Tr.Do("Limited to internal notes"));
            writer.Write("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td title=\"");
            writer.Write(Tr.Do("Can only view ticket"));
            writer.Write("\" style=\"color: #000000;\" data-type=\"3\" class=\"subscriptionitempop\">\r\n                <img align=\"absbottom\" alt=\"\" src=\"");
            writer.Write(General.PathPrefix());
            writer.Write("images/eye.png\" width=\"16\" height=\"16\" />&nbsp;");
            writer.Write(Tr.Do("Can only view ticket"));
            // subscr starts at 1, matching the data-type of the highlighted "Secondary agent"
            // option. agentid has no initial value.
            writer.Write("\r\n            </td>\r\n        </tr>\r\n    </table>\r\n</div>\r\n<input type=\"hidden\" id=\"agentid\" name=\"agentid\" />\r\n<input type=\"hidden\" id=\"subscr\" name=\"subscr\" value=\"1\" />\r\n");
        }
    }
}
