/*
 * Supplies the data for the helpdesk users and agents pages through ref parameters. Load fetches
 * teams, agents and roles. When the agent query returns exactly one row, Load also assigns every
 * unassigned ticket to that agent. Users reads filter, sort, function and page values from the
 * current request. It builds one WHERE clause used twice, once to count all matches and once for a
 * single page ordered by the chosen sort. It then adds an HTML list of teams to each page row and
 * fills in teams, roles, license figures and a list of users awaiting email verification.
 */
namespace GARTATRO.WS
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web;

    using GARTATRO.Controllers;
    using GARTATRO.Models;
    #endregion

    public class HelpdeskUsers
    {

        public static void Load(ref DataTable DsTeams, ref Dictionary<int, WebRole> DsRoles, ref DataTable oldWebroles, ref bool hasdemotickets)
        {
            // The left joins give one row per team and ticket type pair, and a team with no ticket
            // types still appears once with a null typename.
            DsTeams = DB.ExecuteDataset("SELECT htblteams.teamid, htblteams.teamname, htblteams.color, htbltickettypes.typename FROM htblteams LEFT OUTER JOIN\r\n                                          htbltickettypeteams ON htblteams.teamid = htbltickettypeteams.teamid LEFT OUTER JOIN\r\n                                          htbltickettypes ON htbltickettypeteams.tickettypeid = htbltickettypes.tickettypeid ORDER BY htblteams.teamname, htbltickettypes.typename");

            // Lists agents with the team where their webroleid is 1; an agent without such a team
            // still appears, with null team columns.
            DataTable dtSetup = DB.ExecuteDataset("SELECT htblUsers.userid, htblUsers.email, htblUsers.img, htblUsers.name, htblUsers.password, htblUsers.upn, htblagents.active, AT.teamname, htblagents.agentid,\r\n                                        htblUsers.username, htblUsers.userdomain, AT.color FROM htblUsers INNER JOIN htblagents ON htblUsers.userid = htblagents.userid LEFT OUTER JOIN\r\n                                        (SELECT     htblteams.color, htblteams.teamname, htblagentteam.agentid\r\n                                        FROM htblagentteam INNER JOIN htblteams ON htblagentteam.teamid = htblteams.teamid\r\n                                        WHERE (htblagentteam.webroleid = 1)) AS AT ON htblagents.agentid = AT.agentid");
            // Only when the query returns exactly one row does every ticket with a null agentid
            // get that agent; otherwise tickets are untouched.
            if (dtSetup.Rows.Count == 1)
                DB.ExecuteDataset("UPDATE htblticket SET agentid = @p1 WHERE agentid IS NULL", new IDbDataParameter[] { DB.NewDBParameter("@p1", dtSetup.Rows[0]["agentid"]) });

            DsRoles = (from r in WebroleController.GetCachedWebRoles()
                       orderby r.Value.Name
                       select r).ToDictionary(i => i.Key, i => i.Value);
            // Any exception from this query, including a missing table, is swallowed and an empty
            // table is returned instead.
            try
            {
                oldWebroles = DB.ExecuteDataset("SELECT AuthID FROM tsysWebRoles");
            }
            catch
            {
                oldWebroles = new DataTable();
            }
            // True when any user's name contains "(DEMO)".
            hasdemotickets = DB.ExecuteDataset("SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%'").Rows.Count > 0;
        }

        public static void Users(ref DataTable DsUser,
                                 ref DataTable DsTeams,
                                 ref int count,
                                 ref Dictionary<int, WebRole> DsRoles,
                                 ref int agentlicenses,
                                 ref int agentlicensesused,
                                 ref bool agenttrial,
                                 ref DataTable DsAllTeams,
                                 ref string awaitingapproval)
        {
            HttpContext currentContext = HttpContext.Current;
            string str;
            // Missing text filters become "", which turns into the pattern "%%" below and matches
            // every row, null columns included because of COALESCE.
            string name = currentContext.Request["name"] ?? "";
            string email = currentContext.Request["email"] ?? "";
            string username = currentContext.Request["username"] ?? "";
            // A missing role or team gives 0, which leaves that filter out; a non-numeric value
            // makes int.Parse throw.
            int roleId = currentContext.Request["role"] != null ? int.Parse(currentContext.Request["role"]) : 0;
            int teamId = currentContext.Request["team"] != null ? int.Parse(currentContext.Request["team"]) : 0;
            // "-1" means no active filter; "1" filters active agents, and any other value filters
            // inactive ones, since @active is active == "1".
            string active = currentContext.Request["active"] ?? "-1";
            // Only "ASC" or "DESC" can result, which is what lets this value be appended straight
            // into the ORDER BY text.
            string order = string.Equals((currentContext.Request["order"] ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";


            // Function selects the user group. 1, the default, means everyone, 2 means agents
            // only, and 3 means users with a role and username but no agent. Any other number
            // means non-agents lacking a role or a login name and domain.
            int function = int.Parse(currentContext.Request["function"] ?? "1");
            // An unknown or missing sort uses a rank: agents get 0, users with a role and a
            // non-empty username get 1, all others get 2, then name. Sort 8 puts non-agents last
            // for ASC and first for DESC, and name is always ascending within each group.
            switch (currentContext.Request["sort"])
            {
                case "2":
                    str = "htblUsers.name " + order;
                    break;

                case "3":
                    str = "htblUsers.email " + order;
                    break;

                case "4":
                    str = "htblusers.userdomain + htblusers.username " + order;
                    break;

                case "7":
                    str = "htblagents.active " + order;
                    break;

                case "8":
                    str = "case when htblagents.agentid is null then 1 else 0 end " + order + ", htblUsers.name ";
                    break;

                default:
                    str = "case when htblagents.agentid is not null then 0 when htblUsers.roleid is not null AND (htblusers.username IS NOT NULL AND htblusers.username <> '') then 1 else 2 end, htblUsers.name " + order;
                    break;
            }
            count = int.Parse(DB.ExecuteDataset(
                "SELECT Count(htblUsers.userid) as number " + " FROM htblUsers " + 
                "LEFT JOIN htblagents ON htblUsers.userid = htblagents.userid " + 
				"LEFT OUTER JOIN htblemailverification ON htblusers.userid = htblemailverification.userid " + 
				"LEFT OUTER JOIN tsysroles ON htblusers.roleid = tsysroles.roleid " + 
                "WHERE htblusers.userid > 0 " + 
                "AND (COALESCE(htblusers.name,'' )like @name) " + 
                "AND (COALESCE(htblusers.email,'') like @email) " + 
                "AND COALESCE(htblusers.userdomain,'') + '\\' + COALESCE(htblusers.username,'') like @username " +
                (roleId != 0 ? "AND COALESCE(tsysroles.roleid,'') = @role " : "") +
                (teamId != 0 ? "AND @team in (SELECT htblteams.teamid FROM htblteams \r\n\t\t\t\t\t\t\t\t\t\t\t\t    JOIN htblagentteam ON htblagentteam.teamid = htblteams.teamid\r\n\t\t\t\t\t\t\t\t\t\t\t\t    JOIN htblagents a ON a.agentid = htblagentteam.agentid\r\n                                                    WHERE a.agentid = htblagents.agentid)" : "") +
                (active != "-1" ? "AND htblagents.active = @active " : "") +

                (function == 3 ? "AND htblusers.roleid IS NOT NULL AND htblagents.agentid IS NULL AND (htblusers.username IS NOT NULL AND htblusers.username <> '') AND (htblusers.userdomain IS NOT NULL OR htblusers.userdomain <> '')" :
                    (function == 2 ? "AND htblagents.agentid IS NOT NULL " :
                    (function == 1 ? "" : "AND (htblusers.roleid IS NULL OR (htblusers.username IS NULL OR htblusers.username = '') AND (htblusers.userdomain IS NULL OR htblusers.userdomain = '')) AND htblagents.agentid IS NULL "))),
                new IDbDataParameter[] { DB.NewDBParameter("@name", "%" + name + "%"), DB.NewDBParameter("@email", "%" + email + "%"), DB.NewDBParameter("@username", "%" + username + "%"), DB.NewDBParameter("@role", roleId), DB.NewDBParameter("@team", teamId), DB.NewDBParameter("@active", active == "1") }).Rows[0]["number"].ToString());
            // The "page" request value is parsed with int.Parse, so it must be present and
            // numeric. Page 2 passes 200 and 100 to ExecuteDataset alongside the query.
            DsUser = DB.ExecuteDataset(
                "SELECT htblUsers.userid, htblemailverification.email AS requestedemail, htblagents.agentid, htblUsers.email AS emails, htblUsers.img, htblusers.name, htblagents.active, htblusers.roleid,\r\n                                    htblusers.username, htblusers.userdomain, CASE WHEN ((htblusers.username IS NULL OR htblusers.username = '') AND (htblusers.userdomain IS NULL OR htblusers.userdomain = '')) THEN 0 ELSE 1 END AS aduser, htblagents.active, htblusers.userdomain + htblusers.username AS fullname \r\n" +
                "FROM htblUsers " + 
                "LEFT JOIN htblagents ON htblUsers.userid = htblagents.userid " + 
				"LEFT OUTER JOIN htblemailverification ON htblusers.userid = htblemailverification.userid " + 
				"LEFT OUTER JOIN tsysroles ON htblusers.roleid = tsysroles.roleid " + 
                "WHERE htblusers.userid > 0 " + 
                "AND (COALESCE(htblusers.name,'' )like @name) " + 
                "AND (COALESCE(htblusers.email,'') like @email) " + 
                "AND COALESCE(htblusers.userdomain,'') + '\\' + COALESCE(htblusers.username,'') like @username " +
                (roleId != 0 ? "AND COALESCE(tsysroles.roleid,'') = @role " : "") +
                (teamId != 0 ? "AND @team in (SELECT htblteams.teamid FROM htblteams \r\n\t\t\t\t\t\t\t\t\t\t\t\t    JOIN htblagentteam ON htblagentteam.teamid = htblteams.teamid\r\n\t\t\t\t\t\t\t\t\t\t\t\t    JOIN htblagents a ON a.agentid = htblagentteam.agentid\r\n                                                    WHERE a.agentid = htblagents.agentid)" : "") +
                (active != "-1" ? "AND htblagents.active = @active " : "") +

                (function == 3 ? "AND htblusers.roleid IS NOT NULL AND htblagents.agentid IS NULL AND (htblusers.username IS NOT NULL AND htblusers.username <> '') AND (htblusers.userdomain IS NOT NULL OR htblusers.userdomain <> '')" :
                    (function == 2 ? "AND htblagents.agentid IS NOT NULL " :
                    (function == 1 ? "" : "AND (htblusers.roleid IS NULL OR (htblusers.username IS NULL OR htblusers.username = '') AND (htblusers.userdomain IS NULL OR htblusers.userdomain = '')) AND htblagents.agentid IS NULL "))) +
                "ORDER BY " + str,
                (int.Parse(currentContext.Request["page"]) * 100), 100,
                new IDbDataParameter[] { DB.NewDBParameter("@name", "%" + name + "%"), DB.NewDBParameter("@email", "%" + email + "%"), DB.NewDBParameter("@username", "%" + username + "%"), DB.NewDBParameter("@role", roleId), DB.NewDBParameter("@team", teamId), DB.NewDBParameter("@active", active == "1") });
            // Each row gets a pre-rendered HTML string here instead of team data, so the page can
            // output it directly.
            DsUser.Columns.Add("teams");
            foreach (DataRow row in DsUser.Rows)
            {
                // Runs one query per row on the page. For users without an agent the parameter is
                // DBNull, and an equality with NULL matches nothing under standard SQL null rules,
                // so they show "None". MAX(webroleid) collapses several roles in one team into the
                // highest, so WRI is 2 if any of them is 2.
                DataTable table = DB.ExecuteDataset("SELECT htblagentteam.agentid, htblagentteam.teamid, MAX(htblagentteam.webroleid) AS WRI, htblteams.teamname, htblteams.color\r\n                                                    FROM htblagentteam INNER JOIN htblteams ON htblagentteam.teamid = htblteams.teamid\r\n                                                    WHERE (htblagentteam.agentid = @p1) GROUP BY htblagentteam.teamid, htblteams.teamname, htblteams.color, htblagentteam.agentid", new IDbDataParameter[] { DB.NewDBParameter("@p1", row["agentid"]) });
                str = "";
                foreach (DataRow row2 in table.Rows)
                {
                    // A comma item is added before every team except the first.
                    if (str != "")
                        str += "<li style=\"float: left; color: black;\">,&nbsp;</li>";
                    object objA = str;
                    // Draws a small square in the team color. When WRI is "2" a crown image sits
                    // inside it; otherwise ".." is written in the same color as the background.
                    object[] objArray1 = new object[] { objA, "<li style=\"float: left; font-size: 6px; width: 12px; height: 12px; border-radius: 1px; background-color: ", row2["color"], "; color: ", row2["color"], "; margin-top: 1px;\">", (row2["WRI"].ToString() == "2") ? ("<img style=\"float: left; margin-left: -1px;\" src=\"" + General.PathPrefix() + "images/crown.png\" alt=\"\" align=\"absbottom\"/>&nbsp;") : "..", "</li>" };
                    str = string.Concat(objArray1);
                    // Team names are HTML-encoded because they are inserted into markup.
                    str = str + "<li style=\"float: left; color: black; margin-left: 2px;\">" + HttpUtility.HtmlEncode(row2["teamname"]) + "</li>";
                }
                if (table.Rows.Count == 0)
                {
                    // Replaces the empty string when the agent has no teams, so "None" stands
                    // alone.
                    str = "<span>None</span>";
                }
                // The line break is appended in both the team and "None" cases before wrapping in
                // the list element.
                str = str + "<br/>";
                row["teams"] = "<ul style=\"list-style: none; padding: 0px; margin: 0px;\">" + str + "</ul>";
            }
            DsAllTeams = DB.ExecuteDataset("SELECT * FROM htblteams ORDER BY teamname");
            // Lists each team with the user of every agent holding webroleid 2 in it. The right
            // join keeps teams with no such agent, with a null userid, and a team with several
            // such agents appears once per agent.
            DsTeams = DB.ExecuteDataset("SELECT htblteams.teamid, htblteams.teamname, htblteams.color, htblteams.img, htblagents.userid\r\n                                        FROM (SELECT teamid, agentid\r\n                                                FROM          htblagentteam\r\n                                                WHERE      (webroleid = 2)) AS teamlink INNER JOIN\r\n                                        htblagents ON teamlink.agentid = htblagents.agentid RIGHT OUTER JOIN\r\n                                        htblteams ON teamlink.teamid = htblteams.teamid");
            DsRoles = (from r in WebroleController.GetCachedWebRoles()
                       orderby r.Value.Name
                       select r).ToDictionary(i => i.Key, i => i.Value);
            agentlicenses = User.Current().License.LicensedAgents;
            // Counts active agents whose user id is above 0, matching the userid > 0 rule of the
            // list queries. If parsing fails, TryParse leaves agentlicensesused at 0.
            int.TryParse(DB.ExecuteScalar("SELECT COUNT(agentid) FROM htblagents INNER JOIN htblusers ON htblagents.userid = htblusers.userid WHERE htblusers.userid > 0 AND (active = 1)").ToString(), out agentlicensesused);
            agenttrial = User.Current().License.AgentTrial;
            // Users with a pending email verification, sorted by name.
            DataTable tableawaiting = DB.ExecuteDataset("SELECT htblemailverification.userid, htblusers.name AS uname FROM htblemailverification INNER JOIN htblusers ON htblemailverification.userid = htblusers.userid\r\n                                                    ORDER BY htblusers.name");
            awaitingapproval = "";
            // Joins the names into one HTML-encoded, comma-separated string, for example "Ann,
            // Bob"; it stays "" when no verification is pending.
            foreach (DataRow row3 in tableawaiting.Rows)
            {
                if (awaitingapproval != "")
                    awaitingapproval = awaitingapproval + ", ";
                awaitingapproval = awaitingapproval + HttpUtility.HtmlEncode(row3["uname"]);
            }
        }
    }
}
