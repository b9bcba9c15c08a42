/*
 * Renders the edit form for one helpdesk ticket by writing HTML straight to the output writer,
 * section by section. It loads the ticket row once, with its SLA countdown and team, and most
 * sections read that row together with the current user's permissions. The team and SLA sections
 * also query htblagentteam for the user's role in the ticket's team. Sections come in a fixed
 * order: type, state, priority, team, agent, then custom fields from a nested getcustfields
 * request, then the SLA and subscriber fieldsets, ending with a hidden ticket id. The posted form
 * carries control names such as ttype, state, priority, team, agent, sladay1 and
 * editfrmsubscribers, so renaming any of them changes what a submit sends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;

namespace ASP {
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        /// <summary>
        /// Writes the edit form for the ticket whose id is in the request's id value, and also
        /// reads the request's sendingNote and closing values. A section is written only when the
        /// current user holds the permission or team role that the section checks. A user with few
        /// rights therefore gets a form made up mostly of hidden inputs.
        /// </summary>
        private void __Renderedittickfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The locals are declared up front and set only inside the branch that uses them. Each
            // SLA loop counter drives one select of day, hour or minute options.
            System.Data.DataRow ticket;
            GARTATRO.Models.State closedState;
            System.Collections.Generic.Dictionary<int, GARTATRO.Models.Team> teams;
            int assignedAgentId;
            GARTATRO.Models.Agent assignedAgent;
            System.TimeSpan slaRemaining;
            int slaSign;
            string slaColor;
            int slaDay, slaHour, slaMinute, initialDay, initialHour, initialMinute, resolveDay, resolveHour, resolveMinute;
            System.Data.DataTable subscribers;
            bool showTeam;
            bool canEditSla;
            __w.Write("\r\n        ");
            // The single row holds the ticket columns plus slatime, the time left on whichever SLA
            // clock is running: slainitial minus now while resolvecalc is 0, otherwise slaresolved
            // minus now. Under SQL Server datetime arithmetic that difference comes back as a
            // datetime counted from 1900-01-01, and the SLA section turns it back into a span. The
            // left outer join adds teamid, which is DBNull when the ticket has no team row.
            string ticketQuery = "SELECT htblticket.*, GETDATE() AS datenow, CASE WHEN htblticket.resolvecalc = 0 THEN htblticket.slainitial - GETDATE() ELSE htblticket.slaresolved - GETDATE() END AS slatime, \r\n                                                    htblticket.resolvecalc AS slatype, htblticketteam.teamid FROM htblticket LEFT OUTER JOIN htblticketteam ON htblticket.ticketid = htblticketteam.ticketid WHERE htblticket.ticketid = @p1";
            System.Data.IDbDataParameter[] parameters = new System.Data.IDbDataParameter[1];
            // The id is bound as @p1 rather than placed in the SQL text. The same raw request
            // value is used again for the subscriber query and for the nested custom field
            // request.
            parameters[0] = GARTATRO.DB.NewDBParameter("@p1", base.Request["id"]);
            // Only the first row is used. An id that matches no ticket gives an empty table, so
            // Rows[0] throws. If the join returns several team rows, the first one decides teamid
            // for the whole form.
            ticket = GARTATRO.DB.ExecuteDataset(ticketQuery, parameters).Rows[0];
            __w.Write("\r\n        <input type=\"hidden\" name=\"sendingNote\" value=\"");
            // HtmlEncode is given a bool here. The hidden field holds True when sendingNote is
            // exactly 1, and False for any other value or when it is absent.
            __w.Write(System.Web.HttpUtility.HtmlEncode(base.Request["sendingNote"] == "1"));
            __w.Write("\"/>\r\n        <div style=\"display: inline-block; margin-bottom: 20px;\">\r\n            <input type=\"text\" style=\"width: 0; height: 0; border: none; visibility:hidden\" />\r\n            <table data-tick=\"");
            // The request id is HTML-encoded into data-tick. The same value is written again into
            // the hidden tid field at the end of the form.
            __w.Write(System.Web.HttpUtility.HtmlEncode(base.Request["id"]));
            __w.Write("\" id=\"newtickettable\">\r\n                ");
            // Users with AlterType get a type dropdown, and everyone else gets a hidden ttype
            // field holding the current type. Either way the form has a ttype field.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterType)) {
                __w.Write("\r\n                        <tr>\r\n                            <td>\r\n                                <label for=\"type\">");
                __w.Write(GARTATRO.Tr.Do("Type", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write(":</label>\r\n                            </td>\r\n                            <td>\r\n                                <select id=\"ttype\" name=\"ttype\" style=\"float: left;\" class=\"selectp\">\r\n                                    ");
                foreach (GARTATRO.Models.TicketType ticketType in GARTATRO.Controllers.TicketTypeController.GetClonedCachedTicketTypes().Values) {
                    // Disabled types are skipped, except the ticket's own type, which stays listed
                    // so the current value can still be shown as selected. The (int) casts need
                    // tickettypeid to be a non-null integer, because casting DBNull throws.
                    if (ticketType.Enabled || ticketType.TicketTypeID == (int)ticket["tickettypeid"]) {
                        __w.Write("\r\n                                            <option style=\"color: ");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Name, ticketType.TicketTypeID.ToString(), null)));
                        __w.Write("\"\r\n                                                data-content=\"<img align='absbottom' width='16' height='16' src='");
                        __w.Write(base.ResolveUrl("~/helpdesk/icons/") + ticketType.Icon);
                        __w.Write("'> ");
                        // The name is encoded twice because data-content holds markup. The browser
                        // removes one level of encoding when it reads the attribute, and the
                        // second level keeps the name as text when that markup is rendered. The
                        // visible option text written further down is encoded only once.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.HtmlEncode(ticketType.GetNameTranslation(new System.Nullable<GARTATRO.Enums.Language>(GARTATRO.User.Current().Lang)))));
                        __w.Write("\"\r\n                                                ");
                        if (ticketType.TicketTypeID == (int)ticket["tickettypeid"]) {
                            __w.Write(" selected=\"selected\"\r\n                                                ");
                        }
                        __w.Write(" value=\"");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(ticketType.TicketTypeID));
                        __w.Write("\">\r\n                                                ");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(ticketType.GetNameTranslation(new System.Nullable<GARTATRO.Enums.Language>(GARTATRO.User.Current().Lang))));
                        __w.Write("\r\n                                            </option>\r\n                                            ");
                    }
                }
                __w.Write("\r\n                                </select>\r\n                            </td>\r\n                        </tr>\r\n                        ");
            }
            else {
                __w.Write("\r\n                           <input type=\"hidden\"id=\"ttype\" name=\"ttype\" value=\"");
                __w.Write(System.Web.HttpUtility.HtmlEncode((int)ticket["tickettypeid"]));
                __w.Write("\">\r\n                       ");
            }
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterStates)) {
                // Editing the state needs AlterStates plus either AlterOtherAgentsStates or being
                // the ticket's own agent. The comparison is made on strings, so a DBNull agentid
                // becomes an empty string and never equals an agent's id. For such tickets only
                // AlterOtherAgentsStates opens the state field.
                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterOtherAgentsStates) || GARTATRO.User.Current().AgentID.ToString() == ticket["agentid"].ToString()) {
                    __w.Write("\r\n                        <tr>\r\n                            <td>\r\n                                <label for=\"state\">\r\n                                    ");
                    __w.Write(GARTATRO.Tr.Do("State", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write(":</label>\r\n                            </td>\r\n                            <td>\r\n                                ");
                    // With closing=1 the state cannot be chosen. State 1 from the cache is shown
                    // in its colour as plain text, and the value 1 is posted through a hidden
                    // state field.
                    if (base.Request["closing"] == "1") {
                        closedState = GARTATRO.Controllers.StateController.GetCachedState(1);
                        __w.Write("\r\n                                    <span style=\"color: ");
                        __w.Write(closedState.Color);
                        __w.Write("\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(closedState.GetNameTranslation(new System.Nullable<GARTATRO.Enums.Language>(GARTATRO.User.Current().Lang))));
                        __w.Write("</span>\r\n                                    <input type=\"hidden\" id=\"state\" name=\"state\" value=\"1\"/>\r\n                                ");
                    }
                    else {
                        __w.Write("\r\n\r\n                                <select id=\"state\" name=\"state\" class=\"selectp\">\r\n                                    ");
                        // Every cached state is listed, with no enabled filter as ticket types
                        // have, and the ticket's current ticketstateid is preselected.
                        foreach (GARTATRO.Models.State state in GARTATRO.Controllers.StateController.GetClonedCachedStates().Values) {
                            __w.Write("\r\n                                    <option data-content=\"<span style='color: ");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(state.Color));
                            __w.Write(";'>");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.HtmlEncode(state.GetNameTranslation(new System.Nullable<GARTATRO.Enums.Language>(GARTATRO.User.Current().Lang)))));
                            __w.Write("</span>\"\r\n                                        ");
                            if (((base.Request["closing"] != "1" && state.StateID == (int)ticket["ticketstateid"]) || (base.Request["closing"] == "1" && state.StateID == 1))) {
                                __w.Write("\r\n                                        selected=\"selected\" ");
                            }
                            __w.Write(" value=\"");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(state.StateID));
                            __w.Write("\">\r\n                                        ");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(state.GetNameTranslation(new System.Nullable<GARTATRO.Enums.Language>(GARTATRO.User.Current().Lang))));
                            __w.Write("\r\n                                    </option>\r\n                                    ");
                        }
                        __w.Write("\r\n                                </select>\r\n                                ");
                    }
                    __w.Write("\r\n                            </td>\r\n                        </tr>\r\n                        ");
                }
            }
            // Priority follows the same pattern as state but is gated only by AlterPriority, and
            // ticket priority must be a non-null int for the cast. Without the permission no
            // priority field is written at all, unlike type, which falls back to a hidden field.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterPriority)) {
                __w.Write("\r\n                        <tr>\r\n                            <td>\r\n                                <label for=\"priority\">\r\n                                    ");
                __w.Write(GARTATRO.Tr.Do("Priority", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write(":</label>\r\n                            </td>\r\n                            <td>\r\n                                <select id=\"priority\" name=\"priority\" class=\"selectp\">\r\n                                    ");
                foreach (GARTATRO.Models.Priority priority in GARTATRO.Controllers.PriorityController.GetClonedCachedPriorities().Values) {
                    __w.Write("\r\n                                    <option data-content=\"<span style='color: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(priority.Color));
                    __w.Write(";'>");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.HtmlEncode(priority.GetNameTranslation(new System.Nullable<GARTATRO.Enums.Language>(GARTATRO.User.Current().Lang)))));
                    __w.Write("</span>\"\r\n                                        ");
                    if (priority.PriorityID == (int)ticket["priority"]) {
                        __w.Write(" selected=\"selected\"\r\n                                        ");
                    }
                    __w.Write(" value=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(priority.PriorityID));
                    __w.Write("\">\r\n                                        ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(priority.GetNameTranslation(new System.Nullable<GARTATRO.Enums.Language>(GARTATRO.User.Current().Lang))));
                    __w.Write("\r\n                                    </option>\r\n                                    ");
                }
                __w.Write("\r\n                                </select>\r\n                            </td>\r\n                        </tr>\r\n                        ");
            }
            // showTeam is decided in up to two steps. With AlterTeams and AccessAllTickets it is
            // true at once, and with AlterTeams alone it needs any htblagentteam row linking the
            // current agent to the ticket's team. If it is still false, including for users
            // without AlterTeams, a row for that team with webroleid 2 is enough on its own. For
            // example, an agent without AlterTeams whose row for the ticket's team has webroleid 2
            // still sees the team select, while the same agent with any other webroleid does not.
            showTeam = false;
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterTeams)) {
                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets)) {
                    showTeam = true;
                }
                else {
                    string teamMemberQuery = "SELECT webroleid FROM htblagentteam WHERE teamid = @p1 AND agentid = @p2";
                    // A new two-slot array replaces the one-slot array of the ticket query,
                    // because this query binds both the team and the agent.
                    parameters = new System.Data.IDbDataParameter[2];
                    parameters[0] = GARTATRO.DB.NewDBParameter("@p1", ticket["teamid"]);
                    parameters[1] = GARTATRO.DB.NewDBParameter("@p2", GARTATRO.User.Current().AgentID);
                    // Any row counts here. The webroleid column is selected but not compared, so
                    // membership in any role is enough.
                    showTeam = GARTATRO.DB.ExecuteDataset(teamMemberQuery, parameters).Rows.Count > 0;
                }
            }
            if (!showTeam) {
                string teamManagerQuery = "SELECT webroleid FROM htblagentteam WHERE teamid = @p1 AND agentid = @p2 AND webroleid = 2";
                parameters = new System.Data.IDbDataParameter[2];
                parameters[0] = GARTATRO.DB.NewDBParameter("@p1", ticket["teamid"]);
                parameters[1] = GARTATRO.DB.NewDBParameter("@p2", GARTATRO.User.Current().AgentID);
                showTeam = GARTATRO.DB.ExecuteDataset(teamManagerQuery, parameters).Rows.Count > 0;
            }
            if (showTeam) {
                __w.Write("\r\n                        <tr>\r\n                            <td>\r\n                                <label for=\"team\">\r\n                                    ");
                __w.Write(GARTATRO.Tr.Do("Team", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write(":</label>\r\n                            </td>\r\n                            <td>\r\n                                <select id=\"team\" name=\"team\" class=\"selectp\">\r\n                                    ");
                teams = GARTATRO.Controllers.TeamController.GetClonedCachedTeams();
                // Teams are sorted by their name in the user's language when NameTranslations has
                // that key, and by Name otherwise. The dictionary is then rebuilt from that sorted
                // sequence for the loop below. For example, a team translated as Assistance is
                // compared against an untranslated team named Billing using those two strings.
                teams = teams.OrderBy(kvp => kvp.Value.NameTranslations.ContainsKey(GARTATRO.User.Current().Lang) ? kvp.Value.NameTranslations[GARTATRO.User.Current().Lang] : kvp.Value.Name).ToDictionary(x => x.Key, x => x.Value);
                foreach (GARTATRO.Models.Team team in teams.Values) {
                    __w.Write("\r\n                                    <option data-content=\"<span style='color: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(team.Color));
                    __w.Write(";'>");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.HtmlEncode(team.GetNameTranslation(new System.Nullable<GARTATRO.Enums.Language>(GARTATRO.User.Current().Lang)))));
                    __w.Write("</span>\"\r\n                                        ");
                    // IsNull is checked first because casting DBNull to int throws. A ticket with
                    // no team row therefore gets no preselected option, and the select falls back
                    // to its first listed team.
                    if (!ticket.IsNull("teamid") && team.TeamID == (int)ticket["teamid"]) {
                        __w.Write(" selected=\"selected\"\r\n                                        ");
                    }
                    __w.Write(" value=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(team.TeamID));
                    __w.Write("\">\r\n                                        ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(team.GetNameTranslation(new System.Nullable<GARTATRO.Enums.Language>(GARTATRO.User.Current().Lang))));
                    __w.Write("</option>\r\n                                    ");
                }
                __w.Write("\r\n                                </select>\r\n                            </td>\r\n                        </tr>\r\n                        ");
            }
            // The agent block appears with either assign permission. The Select agent button shows
            // in both cases, while the Set self button needs AssignToSelf.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AssignOtherAgents) || GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AssignToSelf)) {
                __w.Write("\r\n                            <tr>\r\n                                <td valign=\"top\">\r\n                                    <label for=\"agent\">");
                __w.Write(GARTATRO.Tr.Do("Agent", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write(":</label>\r\n                                </td>\r\n                                <td>\r\n                                    ");
                assignedAgentId = -10;
                // When agentid is DBNull its string is empty, so the parse fails and the id looked
                // up is 0.
                int.TryParse(ticket["agentid"].ToString(), out assignedAgentId);
                assignedAgent = GARTATRO.Controllers.AgentController.GetCachedAgent(assignedAgentId);
                __w.Write("\r\n                                        <table>\r\n                                            <tr>\r\n                                                <td>\r\n                                                    <div id=\"agentselecteddiv\">");
                // When the lookup returns an agent, its client name is shown next to an x link of
                // class delassigned, and the select div below is hidden. With no agent, the name
                // div stays empty and the selection buttons show.
                if ((object)assignedAgent != null) {
                    __w.Write("<a class=\"delassigned\" href=\"#\">x</a><span>");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(assignedAgent.Client.Name));
                    __w.Write("</span>");
                }
                __w.Write("</div>\r\n                                                    <div id=\"agentselectdiv\" ");
                if ((object)assignedAgent != null) {
                    __w.Write("style=\"display: none;\"");
                }
                __w.Write(">\r\n                                                        <a id=\"agentassignbtn\" class=\"btn\"><img width=\"16\" height=\"16\" alt=\"\" src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("images/agent.png\" align=\"absbottom\"/>&nbsp;");
                __w.Write(GARTATRO.Tr.Do("Select agent", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write("</a>&nbsp;\r\n                                                        ");
                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AssignToSelf)) {
                    __w.Write("\r\n                                                            <a id=\"assigntoselfeddit\" class=\"btn\"><img width=\"16\" height=\"16\" alt=\"\" src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/user--arrow.png\" align=\"absbottom\"/>&nbsp;");
                    __w.Write(GARTATRO.Tr.Do("Set self", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write("</a>\r\n                                                        ");
                }
                __w.Write("\r\n                                                    </div>\r\n                                                </td>\r\n                                            </tr>\r\n                                        </table>\r\n                                </td>\r\n                            </tr>\r\n                            ");
            }
            // customfields: the ids of the type's field rows below (getcustfields: an agent-only field for an agent alone), which the save stores
            string typeFields = string.Join("|", GARTATRO.DB.ExecuteDataset("SELECT fieldid FROM htbltickettypecustomfield WHERE tickettypeid = @p1" + (GARTATRO.User.Current().IsAgent() ? "" : " AND agentonly = 0"),
                GARTATRO.DB.NewDBParameter("@p1", ticket["tickettypeid"])).Rows.Cast<System.Data.DataRow>().Select(field => field["fieldid"]));
            // The hidden agent field is written with 0 whether or not the agent block was shown.
            // customfields receives the pipe-joined field ids from the query above, for example
            // 3|7|12 for three rows, or an empty value when the type has no fields.
            // customfieldsIndependant and deletedCustomFields start empty.
            __w.Write("\r\n                <input type=\"hidden\" id=\"agent\" name=\"agent\" value=\"0\" />\r\n                <input type=\"hidden\" id=\"customfields\" name=\"customfields\" value=\"" + typeFields + "\" />\r\n                <input type=\"hidden\" id=\"customfieldsIndependant\" name=\"customfieldsIndependant\" value=\"\" />\r\n                <input type=\"hidden\" id=\"deletedCustomFields\" name=\"deletedCustomFields\" value=\"\" />");
            __w.Write("\r\n                ");
            // The custom field rows are produced by a nested run of the getcustfields action of
            // HelpdeskActions.aspx. It receives this request's raw id and closing values in its
            // query string. It runs after the hidden inputs and before the type table is closed by
            // the next write.
            base.Server.Execute(base.ResolveUrl("~/") + "helpdesk/HelpdeskActions.aspx?action=getcustfields&ticketid=" + base.Request["id"] + "&closing=" + base.Request["closing"]);
            __w.Write("\r\n            </table>\r\n        </div>\r\n        <div style=\"display: inline-block; vertical-align: top;\">\r\n            ");
            // Editing the SLA is allowed with AlterSla, or with a webroleid 2 row for the current
            // agent in the ticket's team. Here @p1 is the agent and @p2 the team, the reverse of
            // the team queries above, which matches this query's own column order.
            canEditSla = GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSla);
            if (!canEditSla) {
                string slaManagerQuery = "SELECT webroleid FROM htblagentteam WHERE agentid = @p1 AND teamid = @p2 AND webroleid = 2";
                parameters = new System.Data.IDbDataParameter[2];
                parameters[0] = GARTATRO.DB.NewDBParameter("@p1", GARTATRO.User.Current().AgentID);
                parameters[1] = GARTATRO.DB.NewDBParameter("@p2", ticket["teamid"]);
                canEditSla = GARTATRO.DB.ExecuteDataset(slaManagerQuery, parameters).Rows.Count > 0;
            }
            if (canEditSla) {
                __w.Write("\r\n            <fieldset>\r\n                <legend><b>\r\n                    ");
                __w.Write(GARTATRO.Tr.Do("Service-level agreement", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write("</b></legend>\r\n                <table width=\"100%\" id=\"secondtickettable\" style=\"margin-top: 5px;\">\r\n                    ");
                // The current SLA block appears only when slaname is non-empty. A DBNull slaname
                // also becomes an empty string, so slatime and slatype are read only for tickets
                // that have an SLA name.
                if (ticket["slaname"].ToString() != "") {
                    __w.Write("\r\n                    <tr>\r\n                        <td valign=\"top\" style=\"margin-bottom: 10px;\">\r\n                            <label>\r\n                                ");
                    __w.Write(GARTATRO.Tr.Do("Current SLA", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write(":</label>\r\n                        </td>\r\n                        <td valign=\"top\" style=\"margin-bottom: 10px;\">\r\n                            ");
                    // Subtracting the 1900-01-01 base turns the datetime from the query back into
                    // the remaining span. For example, 2 days 3 hours left arrives as 1900-01-03
                    // 03:00 and gives 2.03:00:00. Being 45 minutes overdue arrives as 1899-12-31
                    // 23:15 and gives -00:45:00.
                    slaRemaining = (System.DateTime)ticket["slatime"] - System.DateTime.Parse("1900-01-01 00:00:00.000");
                    // slaSign is -1 for an overdue span. Every part of a negative TimeSpan is
                    // itself negative, so multiplying each part by slaSign yields magnitudes that
                    // are printed with one leading minus instead of a minus on every part.
                    slaSign = slaRemaining.Ticks < 0L ? -1 : 1;
                    // && binds tighter than ||, so the text is red when less than 31 minutes
                    // remain (0 days, 0 hours and 0 to 30 minutes) or when the ticket is overdue,
                    // and black otherwise. For example, 0d 0h 30m gives red, 0d 1h 0m gives black,
                    // and -00:45 gives red through the sign.
                    slaColor = slaRemaining.Days * slaSign == 0 && slaRemaining.Hours * slaSign == 0 && slaRemaining.Minutes * slaSign < 31 || slaSign == -1 ? "#ff0000" : "#000000";
                    __w.Write("\r\n                            <span title=\" ");
                    // slatype is resolvecalc read back through its string form, so bool.Parse
                    // expects True or False. False labels the span as initial response time and
                    // True as resolve time, matching the date the query subtracted.
                    __w.Write(!bool.Parse(ticket["slatype"].ToString()) ? GARTATRO.Tr.Do("Initial response time", GARTATRO.Tr.TranslationEncoding.Html) : GARTATRO.Tr.Do("Resolve time", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write("\"\r\n                                style=\"color: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(slaColor));
                    __w.Write(";\">\r\n                                ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(ticket["slaname"]));
                    __w.Write(":&nbsp;<img style=\"margin-right: 5px;\" align=\"absbottom\" alt=\"\"\r\n                                    src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/");
                    // The same flag picks the icon: clock_green for the initial response clock and
                    // alarm-clock-select-remain for the resolve clock.
                    __w.Write(!bool.Parse(ticket["slatype"].ToString()) ? "clock_green" : "alarm-clock-select-remain");
                    __w.Write(".png\"\r\n                                    width=\"16\" height=\"16\" /><b style=\"margin-right: 2px;\">");
                    System.Web.UI.HtmlTextWriter writer = __w;
                    // For example, the -00:45:00 span yields the parts "- ", 0, "d ", 0, "h ", 45
                    // and "m", which join into "- 0d 0h 45m". A span of 2.03:00:00 yields "2d 3h
                    // 0m".
                    object[] slaParts = new object[7];
                    slaParts[0] = slaSign < 0 ? "- " : "";
                    slaParts[1] = slaRemaining.Days * slaSign;
                    slaParts[2] = "d ";
                    slaParts[3] = slaRemaining.Hours * slaSign;
                    slaParts[4] = "h ";
                    slaParts[5] = slaRemaining.Minutes * slaSign;
                    slaParts[6] = "m";
                    writer.Write(string.Concat(slaParts));
                    // The recalculate, new SLA time and remove SLA controls are offered only for a
                    // ticket that already has an SLA name.
                    __w.Write("</b></span>\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td colspan=\"2\"><input type=\"checkbox\" id=\"recalculatesla\" name=\"recalculatesla\" /><label for=\"recalculatesla\">Recalculate SLA</label></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td valign=\"top\">\r\n                            <input type=\"checkbox\" id=\"changeslatime\" name=\"changeslatime\" /><label for=\"changeslatime\">");
                    __w.Write(GARTATRO.Tr.Do("New SLA time", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write(":</label>\r\n                        </td>\r\n                        <td>\r\n                            <div>\r\n                    <select class=\"selectp2\" name=\"sladay\" id=\"sladay\" data-width=\"65px\">");
                    // Day options run from 0 to 30 with 1 preselected. Hours (0 to 23) and minutes
                    // (0 to 59) have no preselection, so they start at 0. These sladay, slahour
                    // and slaminute values sit next to the changeslatime checkbox.
                    for (slaDay = 0; slaDay < 31; slaDay++) {
                        __w.Write("\r\n                        <option value=\"");
                        __w.Write(slaDay);
                        __w.Write("\" ");
                        if (slaDay == 1) {
                            __w.Write("selected=\"selected\" ");
                        }
                        __w.Write(">\r\n                            ");
                        __w.Write(slaDay);
                        __w.Write("</option>\r\n                        ");
                    }
                    __w.Write("\r\n                    </select>\r\n                    <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                        ");
                    __w.Write(GARTATRO.Tr.Do("days", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write("\r\n                    </span>\r\n                    <select class=\"selectp2\" name=\"slahour\" id=\"slahour\" data-width=\"65px\">\r\n                        ");
                    for (slaHour = 0; slaHour < 24; slaHour++) {
                        __w.Write("\r\n                        <option value=\"");
                        __w.Write(slaHour);
                        __w.Write("\">\r\n                            ");
                        __w.Write(slaHour);
                        __w.Write("</option>\r\n                        ");
                    }
                    __w.Write("\r\n                    </select>\r\n                    <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                        ");
                    __w.Write(GARTATRO.Tr.Do("hours", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write("\r\n                    </span>\r\n                    <select class=\"selectp2\" name=\"slaminute\" id=\"slaminute\" data-width=\"65px\">\r\n                        ");
                    for (slaMinute = 0; slaMinute < 60; slaMinute++) {
                        __w.Write("\r\n                        <option value=\"");
                        __w.Write(slaMinute);
                        __w.Write("\">\r\n                            ");
                        __w.Write(slaMinute);
                        __w.Write("</option>\r\n                        ");
                    }
                    __w.Write("\r\n                    </select>\r\n                    <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                        ");
                    __w.Write(GARTATRO.Tr.Do("minutes", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write("\r\n                    </span>\r\n                            </div>\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td valign=\"top\">\r\n                            <input type=\"checkbox\" id=\"removeticketsla\" name=\"removeticketsla\" /><label for=\"removeticketsla\">");
                    __w.Write(GARTATRO.Tr.Do("Remove SLA", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write("</label>\r\n                        </td>\r\n                        <td>\r\n                            &nbsp;\r\n                        </td>\r\n                    </tr>\r\n                    ");
                }
                // The custom SLA rows are written whenever the SLA may be edited, even for tickets
                // with no current SLA. Their fields are slaname, hours (0 for calendar hours, 1
                // for business hours), sladay1, slahour1 and slaminute1 for initial response, and
                // sladay2, slahour2 and slaminute2 for resolve.
                __w.Write("\r\n                    <tr>\r\n                        <td valign=\"top\">\r\n                            <input type=\"checkbox\" id=\"customticketsla\" name=\"customticketsla\" /><label for=\"customticketsla\">");
                __w.Write(GARTATRO.Tr.Do("Make custom SLA", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write("</label>\r\n                        </td>\r\n                        <td></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>\r\n                            ");
                __w.Write(GARTATRO.Tr.Do("Name", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write(":\r\n                        </td>\r\n                        <td>\r\n                            <input type=\"text\" id=\"slaname\" name=\"slaname\" class=\"stylish\" value=\"");
                __w.Write(GARTATRO.Tr.Do("Custom SLA", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write("\"\r\n                                style=\"width: 198px;\" />\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>\r\n                            ");
                __w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Hours", GARTATRO.Tr.TranslationEncoding.Html)));
                __w.Write(":\r\n                        </td>\r\n                        <td>\r\n                            <select class=\"selectp\" name=\"hours\" id=\"hours\">\r\n                                <option value=\"0\">");
                __w.Write(GARTATRO.Tr.Do("Calendar hours", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write("</option>\r\n                                <option value=\"1\">");
                __w.Write(GARTATRO.Tr.Do("Business hours", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write("</option>\r\n                            </select>\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>\r\n                            ");
                __w.Write(GARTATRO.Tr.Do("Initial response time", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write(":\r\n                        </td>\r\n                        <td>\r\n                            <div>\r\n                                <select class=\"selectp2\" name=\"sladay1\" id=\"sladay1\" data-width=\"65px\">");
                // These use the same ranges as above, 0 to 30 days with 1 selected, so an
                // untouched form proposes 1 day, 0 hours and 0 minutes for both initial response
                // and resolve time.
                for (initialDay = 0; initialDay < 31; initialDay++) {
                    __w.Write("\r\n                                    <option value=\"");
                    __w.Write(initialDay);
                    __w.Write("\" ");
                    if (initialDay == 1) {
                        __w.Write("selected=\"selected\" ");
                    }
                    __w.Write(">\r\n                                        ");
                    __w.Write(initialDay);
                    __w.Write("</option>\r\n                                    ");
                }
                __w.Write("\r\n                                </select>\r\n                                <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                    ");
                __w.Write(GARTATRO.Tr.Do("days", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write("\r\n                                </span>\r\n                                <select class=\"selectp2\" id=\"slahour1\" name=\"slahour1\" data-width=\"65px\">\r\n                                    ");
                for (initialHour = 0; initialHour < 24; initialHour++) {
                    __w.Write("\r\n                                    <option value=\"");
                    __w.Write(initialHour);
                    __w.Write("\">\r\n                                        ");
                    __w.Write(initialHour);
                    __w.Write("</option>\r\n                                    ");
                }
                __w.Write("\r\n                                </select>\r\n                                <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                    ");
                __w.Write(GARTATRO.Tr.Do("hours", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write("\r\n                                </span>\r\n                                <select class=\"selectp2\" id=\"slaminute1\" name=\"slaminute1\" data-width=\"65px\">\r\n                                    ");
                for (initialMinute = 0; initialMinute < 60; initialMinute++) {
                    __w.Write("\r\n                                    <option value=\"");
                    __w.Write(initialMinute);
                    __w.Write("\">\r\n                                        ");
                    __w.Write(initialMinute);
                    __w.Write("</option>\r\n                                    ");
                }
                __w.Write("\r\n                                </select>\r\n                                <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                    ");
                __w.Write(GARTATRO.Tr.Do("minutes", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write("</span>\r\n                            </div>\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>\r\n                            ");
                __w.Write(GARTATRO.Tr.Do("Resolve time", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write(":\r\n                        </td>\r\n                        <td>\r\n                            <div>\r\n                                <select class=\"selectp2\" name=\"sladay2\" id=\"sladay2\" data-width=\"65px\">");
                for (resolveDay = 0; resolveDay < 31; resolveDay++) {
                    __w.Write("\r\n                                    <option value=\"");
                    __w.Write(resolveDay);
                    __w.Write("\" ");
                    if (resolveDay == 1) {
                        __w.Write("selected=\"selected\" ");
                    }
                    __w.Write(">\r\n                                        ");
                    __w.Write(resolveDay);
                    __w.Write("</option>\r\n                                    ");
                }
                __w.Write("\r\n                                </select>\r\n                                <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                    ");
                __w.Write(GARTATRO.Tr.Do("days", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write("\r\n                                </span>\r\n                                <select class=\"selectp2\" id=\"slahour2\" name=\"slahour2\" data-width=\"65px\">\r\n                                    ");
                for (resolveHour = 0; resolveHour < 24; resolveHour++) {
                    __w.Write("\r\n                                    <option value=\"");
                    __w.Write(resolveHour);
                    __w.Write("\">\r\n                                        ");
                    __w.Write(resolveHour);
                    __w.Write("</option>\r\n                                    ");
                }
                __w.Write("\r\n                                </select>\r\n                                <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                    ");
                __w.Write(GARTATRO.Tr.Do("hours", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write("\r\n                                </span>\r\n                                <select class=\"selectp2\" id=\"slaminute2\" name=\"slaminute2\" data-width=\"65px\">\r\n                                    ");
                for (resolveMinute = 0; resolveMinute < 60; resolveMinute++) {
                    __w.Write("\r\n                                    <option value=\"");
                    __w.Write(resolveMinute);
                    __w.Write("\">\r\n                                        ");
                    __w.Write(resolveMinute);
                    __w.Write("</option>\r\n                                    ");
                }
                __w.Write("\r\n                                </select>\r\n                                <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                    ");
                __w.Write(GARTATRO.Tr.Do("minutes", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write("</span>\r\n                            </div>\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td><label for=\"nowdate\">");
                // An unchecked checkbox is left out of a posted form, so nowdate is present in a
                // submit only when it was ticked.
                __w.Write(GARTATRO.Tr.Do("Use now as start date", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write("</label></td>\r\n                        <td><input type=\"checkbox\" id=\"nowdate\" name=\"nowdate\" /></td>\r\n                    </tr>\r\n                </table>\r\n            </fieldset>\r\n            ");
            }
            // Subscribers are loaded by the raw request id rather than from the ticket row. The
            // inner joins to agents and users mean a subscription whose agent or user row is
            // missing is not listed.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSubscribers)) {
                __w.Write("\r\n            <fieldset>\r\n                <legend><b>\r\n                    ");
                __w.Write(GARTATRO.Tr.Do("Subscribers", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write("</b></legend>\r\n                ");
                string subscribersQuery = "SELECT htblusers.name, htblagents.agentid, htblticketsubscribers.type FROM htblticketsubscribers \r\n                                                                        INNER JOIN htblagents ON htblagents.agentid = htblticketsubscribers.agentid INNER JOIN \r\n                                                                        htblusers ON htblusers.userid = htblagents.userid \r\n                                                                        WHERE htblticketsubscribers.ticketid = @p1";
                parameters = new System.Data.IDbDataParameter[1];
                parameters[0] = GARTATRO.DB.NewDBParameter("@p1", base.Request["id"]);
                subscribers = GARTATRO.DB.ExecuteDataset(subscribersQuery, parameters);
                __w.Write("\r\n                <table id=\"editfrmsubscriberstable\" width=\"540\">\r\n                    <thead>\r\n                        <tr>\r\n                            <th width=\"222\" style=\"white-space: nowrap; padding-right: 7px;\">\r\n                                ");
                __w.Write(GARTATRO.Tr.Do("Agent", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write("\r\n                            </th>\r\n                            <th width=\"70\" style=\"white-space: nowrap; padding-right: 7px;\">\r\n                                ");
                __w.Write(GARTATRO.Tr.Do("Secondary agent", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write("\r\n                            </th>\r\n                            <th width=\"70\" style=\"white-space: nowrap; padding-right: 7px;\">\r\n                                ");
                __w.Write(GARTATRO.Tr.Do("Internal notes only", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write("\r\n                            </th>\r\n                            <th width=\"70\" style=\"white-space: nowrap; padding-right: 7px;\">\r\n                                ");
                __w.Write(GARTATRO.Tr.Do("Watch Only", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write("\r\n                            </th>\r\n                            <th></th>\r\n                        </tr>\r\n                    </thead>\r\n                    <tbody>");
                // Each row carries the agent id and subscription type as data attributes. The
                // three icon cells use data-type 1, 2 and 3 under Secondary agent, Internal notes
                // only and Watch Only. Only the cell that matches the row's type is drawn at full
                // opacity, and the others at 25 percent; for example, type 2 highlights only the
                // note icon.
                foreach (System.Data.DataRow subscriber in subscribers.Rows) {
                    __w.Write("\r\n                        <tr data-aid=\"");
                    __w.Write(subscriber["agentid"]);
                    __w.Write("\" data-type=\"");
                    __w.Write(subscriber["type"]);
                    __w.Write("\">\r\n                            <td style=\"white-space: nowrap;\">\r\n                                ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(subscriber["name"]));
                    __w.Write("\r\n                            </td>\r\n                            <td style=\"text-align: center; ");
                    if (subscriber["type"].ToString() != "1") {
                        __w.Write("opacity: 0.25; filter: alpha(opacity=25); ");
                    }
                    __w.Write("\" data-type=\"1\" class=\"editfrmsubscriptionitem\">\r\n                                <img alt=\"\" src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/agent.png\" width=\"16\" height=\"16\" />\r\n                            </td>\r\n                            <td style=\"text-align: center; ");
                    if (subscriber["type"].ToString() != "2") {
                        __w.Write("opacity: 0.25; filter: alpha(opacity=25); ");
                    }
                    __w.Write("\" data-type=\"2\" class=\"editfrmsubscriptionitem\">\r\n                                <img alt=\"\" src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/note.gif\" width=\"16\" height=\"16\" />\r\n                            </td>\r\n                            <td style=\"text-align: center; ");
                    if (subscriber["type"].ToString() != "3") {
                        __w.Write("opacity: 0.25; filter: alpha(opacity=25); ");
                    }
                    __w.Write("\" data-type=\"3\" class=\"editfrmsubscriptionitem\">\r\n                                <img alt=\"\" src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    // The last cell of each row, with data-type 0 and class remeditfrmsubscriber,
                    // holds the delete icon.
                    __w.Write("images/eye.png\" width=\"16\" height=\"16\" />\r\n                            </td>\r\n                            <td style=\"text-align: center;\" data-type=\"0\" class=\"remeditfrmsubscriber\">\r\n                                <img alt=\"\" src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/delete.png\" width=\"10\" height=\"10\" />\r\n                            </td>\r\n                        </tr>\r\n                        ");
                }
                // After the existing rows comes a hidden template row with the same icon cells and
                // a select of candidate agents. The select starts with a none selected option of
                // value 0.
                __w.Write("\r\n                        <tr id=\"neweditfrmsubscriber\" style=\"display: none;\">\r\n                            <td>\r\n                                <select id=\"editfrmnewsubscriber\">\r\n                                    <option value=\"0\">");
                __w.Write(GARTATRO.Tr.Do("None selected", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write("...</option>\r\n                                    ");
                foreach (GARTATRO.Models.Agent agent in GARTATRO.Controllers.AgentController.GetClonedCachedAgents().Values) {
                    // Only active agents whose Client has an id above 0 are offered. Option values
                    // are agent ids and labels are the encoded client names.
                    if (agent.Active && agent.Client.ClientID > 0) {
                        __w.Write("\r\n                                            <option value=\"");
                        __w.Write(agent.AgentID);
                        __w.Write("\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(agent.Client.Name));
                        __w.Write("</option>\r\n                                        ");
                    }
                }
                __w.Write("\r\n                                </select>\r\n                            </td>\r\n                            <td style=\"text-align: center;\" data-type=\"1\" class=\"editfrmsubscriptionitem\">\r\n                                <img alt=\"\" src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("images/agent.png\" width=\"16\" height=\"16\" />\r\n                            </td>\r\n                            <td style=\"text-align: center;\" data-type=\"2\" class=\"editfrmsubscriptionitem\">\r\n                                <img alt=\"\" src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("images/note.gif\" width=\"16\" height=\"16\" />\r\n                            </td>\r\n                            <td style=\"text-align: center;\" data-type=\"3\" class=\"editfrmsubscriptionitem\">\r\n                                <img alt=\"\" src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("images/eye.png\" width=\"16\" height=\"16\" />\r\n                            </td>\r\n                            <td style=\"text-align: center; data-type=\"0\" class=\"remeditfrmsubscriber\">\r\n                                <img alt=\"\" src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                // editfrmsubscribers and editfrmsubscribersremove start empty here, and nothing in
                // this method fills them.
                __w.Write("images/delete.png\" width=\"10\" height=\"10\" />\r\n                            </td>\r\n                        </tr>\r\n                    </tbody>\r\n                </table>\r\n                <input type=\"hidden\" id=\"editfrmsubscribers\" name=\"editfrmsubscribers\" value=\"\" />\r\n                <input type=\"hidden\" id=\"editfrmsubscribersremove\" name=\"editfrmsubscribersremove\" value=\"\" />\r\n                <div>\r\n                    <a href=\"#\" id=\"addeditfrmsubscriber\" title=\"");
                __w.Write(GARTATRO.Tr.Do("add subscriber", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write("\">\r\n                        <img src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("images/plus.png\" alt=\"");
                __w.Write(GARTATRO.Tr.Do("add subscriber", GARTATRO.Tr.TranslationEncoding.Html));
                __w.Write("\" /></a>\r\n                </div>\r\n            </fieldset>\r\n            ");
            }
            // tid carries the request id as a posted field, encoded the same way as data-tick, and
            // the writes here close the outer markup.
            __w.Write("\r\n        </div>\r\n    </div>\r\n    <input type=\"hidden\" id=\"tid\" name=\"tid\" value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(base.Request["id"]));
            __w.Write("\" />\r\n");
        }
    }
}
