/*
 * Renders, as raw HTML, a form fragment for changing which teams an agent belongs to and on which
 * of them the agent is a teamleader. When the request has type "promote" and a uid, it also warns
 * if agent licenses are used up and adds a role dropdown, plus an e-mail field if the user has no
 * stored e-mail. Team rows come from one grouped query over all teams, outer-joined to the agent's
 * memberships, so every team gets a row. The same loop also decides whether the bulk buttons offer
 * select or deselect.
 */
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace ASP {
    
    
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : global::configuration_HelpdeskUsers_HelpdeskUsersActions, System.Web.IHttpHandler {
        
        private void __Renderfrmchangeteams(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            __w.Write("\r\n        ");
            // Promote mode needs type equal to "promote" and a uid present; the same test is
            // repeated near the end to add the role and e-mail rows.
            if (Request["type"] != null && Request["type"].ToString() == "promote" && Request["uid"] != null)
            {
                int licensedAgents = GARTATRO.User.Current().License.LicensedAgents;
                int numberOfAgents = 0;
                // Counts active agents whose user id is above zero. If the scalar text does not
                // parse, TryParse leaves the count at 0, so the warning below stays hidden.
                int.TryParse(GARTATRO.DB.ExecuteScalar("SELECT COUNT(agentid) FROM htblagents INNER JOIN htblusers ON htblagents.userid = htblusers.userid WHERE htblusers.userid > 0 AND (active = 1)").ToString(), out numberOfAgents);

                bool agentTrial = GARTATRO.User.Current().License.AgentTrial;
                // The warning appears only outside an agent trial, once active agents reach the
                // licensed count; e.g. with 5 licensed and 5 active, 5 >= 5 shows it.
                if (agentTrial == false && numberOfAgents >= licensedAgents)
                {
                    __w.Write("\r\n                <table style=\"background: #ffffd5; padding: 3px; color: #262626; line-height: 20px; border-radius: 3px; margin: 0px 0px 5px 5px;\">\r\n                    <tr>\r\n                        <td valign=\"top\"><img alt=\"\" src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("css/images/help.png\" /></td>\r\n                        <td width=\"86%\" style=\"font-size: 11px; border: none;\">All agent licenses are in use: this user becomes an inactive agent.</td>\r\n                    </tr>\r\n                </table>\r\n"); // lost chunk 3517, mended
                }
            }
            __w.Write("\r\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\r\n            <tr>\r\n                <td style=\"vertical-align: text-top;\">Teams:</td>\r\n                <td style=\"max-width: 350px;\">\r\n                    ");

            // Despite its name, this holds the agentid found for the user in "id". Without "id" it
            // stays 0, so the team query matches no memberships and every team renders unticked.
            int userId = 0;
            if(Request["id"] != null)
            {
                userId = int.Parse(GARTATRO.DB.ExecuteScalar("SELECT agentid FROM htblagents WHERE userid = @p1", GARTATRO.DB.NewDBParameter("@p1", Request["id"])).ToString());
            }
            // The left outer join keeps every team. Where the agent is not a member, agentid and
            // webroleid come back null. Grouping yields one row per team, and MAX keeps the
            // highest webroleid when the agent has several rows for that team.
            DataTable dt = GARTATRO.DB.ExecuteDataset(@"SELECT htblteams.teamid, htblteams.teamname, htblteams.color, AT.agentid, MAX(AT.webroleid) AS webroleid
                                                            FROM htblteams LEFT OUTER JOIN (SELECT htblagentteam.agentid, htblagentteam.teamid, htblagentteam.webroleid
                                                            FROM htblagentteam INNER JOIN htblagents ON htblagentteam.agentid = htblagents.agentid
                                                            WHERE (htblagentteam.agentid = @p1)) AS AT ON htblteams.teamid = AT.teamid
                                                            GROUP BY htblteams.teamid, htblteams.teamname, htblteams.color, AT.agentid", GARTATRO.DB.NewDBParameter("@p1", userId));

            __w.Write("\r\n                    <table style=\"float: left; min-width: 300px;\" id=\"agentteamstbl\">\r\n                        ");
            // This stays false only when every team row is a membership with webroleid 2, or when
            // there are no teams at all. In those cases both bulk buttons offer "Deselect all"
            // with data-all 1.
            bool deSelectAll = false;
            foreach (DataRow dr in dt.Rows)
            {
                // A null column's DBNull value turns into "" through ToString, so an empty agentid
                // means the agent is not in this team. One non-member or non-leader team is enough
                // to switch the buttons to "Select all".
                if ((dr["webroleid"].ToString() != "2") || (dr["agentid"].ToString() == ""))
                {
                    deSelectAll = true;
                }
                __w.Write("\r\n                            <tr>\r\n                                <td>\r\n                                    <label><input type=\"checkbox\" value=\"");
                __w.Write(HttpUtility.HtmlEncode(dr["teamid"]));
                __w.Write("\" class=\"team\" style=\"margin-top: 1px;\" ");
                // Membership checkbox: ticked whenever the outer join found a membership row for
                // this team.
                if (dr["agentid"].ToString() != "") {
                    __w.Write("checked=\"checked\"");
                }
                __w.Write(" /><span style=\"float: left; font-size: 6px; width: 12px; height: 12px; border-radius: 1px; background-color: ");
                __w.Write(HttpUtility.HtmlEncode(dr["color"]));
                __w.Write("; color:  ");
                __w.Write(HttpUtility.HtmlEncode(dr["color"]));
                __w.Write("; margin-top: 1px;\">..</span>&nbsp;");
                __w.Write(HttpUtility.HtmlEncode(dr["teamname"]));
                __w.Write("</label>\r\n                                </td>\r\n                                <td>\r\n                                    <label style=\"margin-left: 7px; ");
                // For teams the agent is not in, the leader label is greyed out here, and the
                // leader checkbox is disabled further down.
                if (dr["agentid"].ToString() == "") {
                    __w.Write("color: #aaa;");
                }
                __w.Write("\"><input type=\"checkbox\" class=\"leader\" value=\"");
                __w.Write(HttpUtility.HtmlEncode(dr["teamid"]));
                __w.Write("\" ");
                // A team counts as led only when its grouped webroleid is 2; any other value
                // leaves the leader box unticked.
                if (dr["webroleid"].ToString() == "2") {
                    __w.Write("checked=\"checked\"");
                }
                __w.Write(HttpUtility.HtmlEncode((dr["agentid"].ToString() != "" ? "" : "disabled=\"disabled\"")));
                __w.Write(" style=\"margin-top: 1px;\"/>Is a teamleader</label>\r\n                                </td>\r\n                            </tr>\r\n                        ");
            }

            __w.Write("\r\n                    </table>\r\n                    <div><a style=\"float: left; color: #0084B4;\" class=\"btn\" href=\"#\" id=\"selectallteams\" data-all=\"");
            // data-all is "1" when the button will deselect and "0" when it will select, matching
            // the label chosen on the next line.
            __w.Write(!deSelectAll ? "1" : "0");
            __w.Write("\">");
            // ResolveUrl("~/") turns into the application root path, so the icon paths work from
            // any page depth.
            __w.Write(!deSelectAll ? "<img src='" + ResolveUrl("~/") + "images/red_cross.png' width='16' height='16'/>&nbsp; Deselect all teams" : "<img src='" + ResolveUrl("~/") + "images/tick.png' />&nbsp; Select all teams");
            __w.Write("</a></div>\r\n                    <div style=\"margin-left:5px;\"><a style=\"float: right;\" class=\"btn\" href=\"#\" id=\"selectallleader\" data-all=\"");
            __w.Write(!deSelectAll ? "1" : "0");
            __w.Write("\">");
            __w.Write(!deSelectAll ? "<img src='" + ResolveUrl("~/") + "images/red_cross.png' width='16' height='16'/>&nbsp; Deselect all leaders" : "<img src='" + ResolveUrl("~/") + "images/tick.png' />&nbsp; Select all leaders");
            __w.Write("</a></div>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>&nbsp;</td>\r\n                <td>&nbsp;</td>\r\n            </tr>\r\n            ");

            if (Request["type"] != null && Request["type"].ToString() == "promote" && Request["uid"] != null)
            {
                // Loads the promoted user's current role, e-mail and account name. Only the first
                // row is read below.
                DataTable roledr = GARTATRO.DB.ExecuteDataset("SELECT Roleid, email, username, userdomain FROM htblusers WHERE userid = @p1", GARTATRO.DB.NewDBParameter("@p1", Request["uid"]));
                // Options follow the order in which the cached dictionary enumerates its roles,
                // after a placeholder option with value 0.
                Dictionary<int, GARTATRO.Models.WebRole> webroles = GARTATRO.Controllers.WebroleController.GetCachedWebRoles();
                __w.Write("\r\n            <tr>\r\n                <td style=\"vertical-align: text-top;\">Role:</td>\r\n                <td>\r\n                    <select id=\"agentrole\" name=\"agentrole\" class=\"stylish\">\r\n                        <option value=\"0\">Select a role</option>"); // lost chunk 3874, mended: the role that PromoteToAgent reads
                foreach(KeyValuePair<int, GARTATRO.Models.WebRole> webrole in webroles)
                {
                    __w.Write("\r\n                                <option value=\"");
                    __w.Write(webrole.Value.RoleID);
                    __w.Write("\" ");
                    // Preselects the option whose RoleID equals the user's stored Roleid, compared
                    // as strings.
                    if (roledr.Rows[0]["RoleID"].ToString() == webrole.Value.RoleID.ToString()) {
                        __w.Write("selected=\"selected\"");
                    }
                    __w.Write(">");
                    __w.Write(HttpUtility.HtmlEncode(webrole.Value.Name));
                    __w.Write("</option>   \r\n                            ");
                }

                __w.Write("\r\n                        </select>\r\n                    </td>\r\n                </tr>\r\n                ");
                // The e-mail row is emitted only when the user's stored e-mail is empty.
                if (roledr.Rows[0]["email"].ToString() == "")
                {
                    __w.Write("\r\n                    <tr>\r\n                        <td style=\"vertical-align: text-top;\">E-mail:</td>\r\n                        <td>\r\n                            ");
                    // Looks up an e-mail by the user's username and userdomain. With no match, the
                    // field below renders blank.
                    DataTable adtable = GARTATRO.DB.ExecuteDataset("SELECT Email FROM tblAdusers WHERE Username = @p1 AND Userdomain = @p2", GARTATRO.DB.NewDBParameter("@p1", roledr.Rows[0]["username"]), GARTATRO.DB.NewDBParameter("@p2", roledr.Rows[0]["userdomain"]));
                    __w.Write("\r\n                            <input id=\"email\" name=\"email\" class=\"required stylish email\" value=\"");
                    __w.Write(HttpUtility.HtmlEncode(adtable.Rows.Count > 0 ? adtable.Rows[0]["Email"].ToString() : ""));
                    __w.Write("\" style=\"width: 250px;\"/>\r\n                        </td>\r\n                    </tr>\r\n                ");
                }
            }

            // The teams and leaders hidden fields are written empty. Nothing in this method fills
            // them.
            __w.Write("\r\n        </table>\r\n        <input type=\"hidden\" id=\"teams\" name=\"teams\"/>\r\n        <input type=\"hidden\" id=\"leaders\" name=\"leaders\"/>\r\n    ");
        }
    }
}
