/*
 * Builds an agent-picker HTML fragment for a helpdesk ticket and writes it straight to an
 * HtmlTextWriter in one pass. It first queries two agent lists: all active agents, and the active
 * agents who share a team with the current user. When the action is "addsubscription", both lists
 * are narrowed by the ticket id in the request. Each row is matched against the cached agents and
 * the application's running sessions to draw an online or offline dot, and a per-row query adds
 * the agent's ticket count. The tab strip and team list appear only when the team list is shorter;
 * the full, searchable list always follows.
 */
using System;
using System.Linq;

namespace ASP {
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        /// <summary>
        /// Writes the form body in document order. Nothing is buffered, so the sequence of
        /// __w.Write calls is exactly the sequence of the markup, and moving one call breaks the
        /// HTML nesting. All database work for the two lists runs before any agent markup is
        /// written, and the results are held in locals for the two loops that follow. Request
        /// values are read by the names "action" and "id", so callers must send those names.
        /// </summary>
        private void __RenderfrmAddSubscription(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Rows for every active agent with a positive user id, filled from q1. Its row count
            // also decides whether the tabbed team view is rendered at all.
            System.Data.DataTable availableagents;
            
            // Rows for the active agents in any team that the current user's agent belongs to,
            // with the same exclusions as availableagents. Only its row count and its rows are
            // used, in the first loop and in the two count comparisons.
            System.Data.DataTable teamagents;
            
            // Agents keyed by integer agent id. A listed row whose id has no entry here gets no
            // status dot at all, not even a grey one.
            System.Collections.Generic.Dictionary<int, GARTATRO.Models.Agent> cachedagents;
            
            // Running sessions taken from application state. Only the dictionary's values are
            // scanned, each WebUser's AgentID being compared with the row's cached agent.
            System.Collections.Generic.Dictionary<string, GARTATRO.WebUser> onlinelist;
            
            // Online flag for the current row of the team list. It is recomputed at the top of
            // every iteration, before any of that row's markup is written.
            bool status;
            
            // Online flag for the current row of the all-agents list. It is kept apart from status
            // and recomputed per row in the same way.
            bool estatus;
            // Every write below sits between an End and a Begin tracing call on the same writer.
            // Every Begin is followed by an End before the next Begin, so any write added here
            // should keep that alternation intact.
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    309090,
                    2,
                    true});
            __w.Write("\r\n");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    309092,
                    2587,
                    false});

    // Lists active agents joined to their user rows, excluding user ids of zero or below, and
    // sorts them by the display name dname. Only when the action is "addsubscription" are two
    // clauses spliced in: they drop the agent assigned to ticket @p1 and any agent already in
    // htblticketsubscribers for it. For example, with ticket 42 assigned to agent 7 and agent 9
    // subscribed, neither 7 nor 9 is listed. Both subqueries filter out NULL agentid, because a
    // NULL inside NOT IN makes every comparison unknown and would empty the result.
    string q1 = "SELECT * FROM (SELECT DISTINCT htblagents.agentid, htblusers.name AS dname, htblusers.img, htblusers.username, htblusers.userdomain\r\n                                                FROM htblagents INNER JOIN htblusers ON htblagents.userid = htblusers.userid\r\n                                                WHERE htblusers.userid > 0 AND htblagents.active = 1 " + (Request["action"] == "addsubscription" ? "AND htblagents.agentid NOT IN (SELECT agentid FROM htblticket WHERE ticketid = @p1 AND agentid IS NOT NULL) AND htblagents.agentid NOT IN (SELECT agentid FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid IS NOT NULL) " : "") + "GROUP BY htblagents.agentid, htblusers.name, htblusers.username, htblusers.userdomain, htblusers.img) as results ORDER BY results.dname";
                
            // The single @p1 entry is supplied even when the action leaves @p1 out of q1, so the
            // parameter array has the same shape for every action.
            System.Data.IDbDataParameter[] q1params = new System.Data.IDbDataParameter[1];

            // Request["id"] is used as the ticket id. The HttpRequest indexer searches the query
            // string, form, cookies and server variables in turn, so a value from any of them is
            // accepted.
            q1params[0] = GARTATRO.DB.NewDBParameter("@p1", Request["id"]);

            // q1 runs once here, before any output, and the whole table is kept so the second loop
            // can walk it after the team block.
            availableagents = GARTATRO.DB.ExecuteDataset(q1, q1params);
            
            // Same shape as q1, plus a join on htblagentteam limited to teams whose membership
            // includes @agentid, taken from the current user. It keeps every filter of q1 and adds
            // this one, so its rows are a subset of availableagents. An agent sharing two teams
            // joins twice, but DISTINCT and GROUP BY collapse that to one row. If the current
            // user's agent is in no team, the IN list is empty and no rows come back.
            teamagents = GARTATRO.DB.ExecuteDataset("SELECT * FROM (SELECT DISTINCT htblagents.agentid, htblusers.name AS dname, htblusers.img, htblusers.username, htblusers.userdomain\r\n                                                FROM htblagents INNER JOIN htblusers ON htblagents.userid = htblusers.userid INNER JOIN htblagentteam ON htblagents.agentid = htblagentteam.agentid\r\n                                                WHERE htblusers.userid > 0 AND htblagents.active = 1 AND htblagentteam.teamid IN (SELECT teamid FROM htblagentteam WHERE agentid = @agentid)" + (Request["action"] == "addsubscription" ? "AND htblagents.agentid NOT IN (SELECT agentid FROM htblticket WHERE ticketid = @p1 AND agentid IS NOT NULL) AND htblagents.agentid NOT IN (SELECT agentid FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid IS NOT NULL) " : "") + "GROUP BY htblagents.agentid, htblusers.name, htblusers.username, htblusers.userdomain, htblusers.img) as results ORDER BY results.dname", new System.Data.IDbDataParameter[] {
                        GARTATRO.DB.NewDBParameter("@p1", Request["id"]),
                        GARTATRO.DB.NewDBParameter("@agentid", GARTATRO.User.Current().AgentID)});
            
            // Fetched once per render and then only read, by the per-row lookups in both loops.
            cachedagents = GARTATRO.Controllers.AgentController.GetClonedCachedAgents();
            
            // The cast requires the application entry to be a Dictionary<string, WebUser>. Any
            // other type throws InvalidCastException here, before any agent markup has been
            // written.
            onlinelist = ((System.Collections.Generic.Dictionary<string, GARTATRO.WebUser>)(Application["runningSessions"]));
            
            // The tab strip and team list are drawn only when some available agent is outside the
            // user's teams. Team rows are a subset, so equal counts mean every listed agent is a
            // teammate, and tabs would show the same people twice. Example: 3 team rows against 10
            // available rows render both tabs, with the team list visible and the full list
            // hidden. 10 against 10 render only the full list, visible. 0 against 10 still render
            // the tabs, with an empty team list.
            if ((teamagents.Rows.Count < availableagents.Rows.Count)) {
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        311679,
                        280,
                        true});
                // Left edge of the first tab. It uses the selectedtab class and white-bordered
                // images, so "My teams" looks active on load, matching agentslist1 being visible
                // and agentslist2 hidden.
                __w.Write("\r\n    <div style=\"float: left;\">\r\n        <div style=\"float: left; margin-bottom: 2px;\" class=\"selectedtab\">\r\n            <div style=\"float: left;\">\r\n                <img src=\"");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        311959,
                        25,
                        false});
                // Every image and Thumbnail.aspx URL in this method starts with the PathPrefix()
                // result followed by a relative path, so they all resolve against the same base.
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        311984,
                        184,
                        true});
                __w.Write("images/tablw.png\" style=\"border-bottom: 1px solid #FFFFFF;\" height=\"21\"\r\n                    width=\"3\"></div>\r\n            <div style=\"float: left; height: 18px; background-image: url(");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        312168,
                        25,
                        false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        312193,
                        742,
                        true});
                // Clicking the team tab shows agentslist1 and hides agentslist2 through
                // jQuery-style calls. The handler only switches list visibility; the tabs keep the
                // selected and unselected styling written here.
                __w.Write("images/tab_background_selected.gif); background-repeat: repeat-x; padding: 3px; color: #646464; cursor: pointer;\" onclick=\"$('#agentslist1').show(); $('#agentslist2').hide();\">\r\n                <a href=\"#\"><img src=\"");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        312935,
                        25,
                        false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        312960,
                        66,
                        true});
                __w.Write("images/group.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        313026,
                        23,
                        false});
                // The tab label is written exactly as returned by Tr.Do with the Html option; no
                // further encoding is applied in this method.
                __w.Write(GARTATRO.Tr.Do("My teams", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        313049,
                        92,
                        true});
                __w.Write("</a>\r\n            </div>\r\n            <div style=\"float: left;\">\r\n                <img src=\"");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        313141,
                        25,
                        false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        313166,
                        275,
                        true});
                // The second tab uses the unselectedtab class and grey-bordered edge images, the
                // inverse of the first tab's look.
                __w.Write("images/tabrw.png\" style=\"border-bottom: 1px solid #FFFFFF;\"></div>\r\n        </div>\r\n        <div style=\"float: left; margin-bottom: 2px;\" class=\"unselectedtab\">\r\n            <div style=\"float: left; margin-left: 4px;\">\r\n                <img src=\"");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        313441,
                        25,
                        false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        313466,
                        183,
                        true});
                __w.Write("images/tabl.png\" style=\"border-bottom: 1px solid #cccccc;\" height=\"21\"\r\n                    width=\"3\"></div>\r\n            <div style=\"float: left; height: 18px; background-image: url(");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        313649,
                        25,
                        false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        313674,
                        1723,
                        true});
                // Clicking the all-agents tab reverses the first handler: agentslist2 is shown and
                // agentslist1 is hidden.
                __w.Write("images/tab_background.gif); background-repeat: repeat-x; padding: 3px; color: #646464; cursor: pointer;\" onclick=\"$('#agentslist2').show(); $('#agentslist1').hide();\">\r\n                <a href=\"#\"><img src=\"");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        315397,
                        25,
                        false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        315422,
                        66,
                        true});
                __w.Write("images/agent.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        315488,
                        24,
                        false});
                __w.Write(GARTATRO.Tr.Do("All agents", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        315512,
                        92,
                        true});
                __w.Write("</a>\r\n            </div>\r\n            <div style=\"float: left;\">\r\n                <img src=\"");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        315604,
                        25,
                        false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        315629,
                        305,
                        true});
                // agentslist1 carries no display style, so whenever this block renders, the team
                // list is the one visible on load.
                __w.Write("images/tabr.png\" style=\"border-bottom: 1px solid #cccccc;\"></div>\r\n        </div>\r\n    </div>\r\n    <div id=\"agentslist1\" style=\"clear: both;\">\r\n        <dl id=\"selectteamagent\">");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        315934,
                        298,
                        false});

                // Rows arrive ordered by dname from the team query's ORDER BY, so the list is
                // alphabetical without any sorting here.
                foreach (System.Data.DataRow drow in teamagents.Rows)
                {
                    // The agentid column is turned into a string and parsed with Int32.Parse to
                    // key into cachedagents. A value that is not an int throws FormatException,
                    // and an id with no cached entry leaves curagent null.
                    GARTATRO.Models.Agent curagent = cachedagents.ContainsKey(Int32.Parse(drow["agentid"].ToString())) ? cachedagents[Int32.Parse(drow["agentid"].ToString())] : null;
                    // A row counts as online when its agent is cached and at least one running
                    // session's WebUser has the same AgentID; Any stops at the first match.
                    // Example: sessions for agents 3 and 7 mark agent 7 online and agent 5
                    // offline. Each row scans the sessions afresh, so the work grows with rows
                    // times sessions.
                    status = curagent != null && onlinelist.Values.Any(z => z.AgentID == curagent.AgentID);
                    
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            316232,
                            32,
                            true});
                    // Each dd carries its agent id in data-aid, which ties the rendered entry to
                    // that agent in the markup.
                    __w.Write("\r\n                <dd data-aid=\"");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            316264,
                            20,
                            false});
                    // HtmlEncode receives the raw column object and writes its string form
                    // encoded.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(drow["agentid"]));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            316284,
                            84,
                            true});
                    __w.Write("\" style=\"position: relative;\">\r\n                    <span>\r\n                        ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            316368,
                            39,
                            false});

                    // Rows with an empty img column get a thumbnail URL built from username,
                    // userdomain and a version suffix. Rows with any img value use dname instead.
                    // A database NULL becomes an empty string through ToString, so it takes this
                    // first branch too.
                    if (drow["img"].ToString() == "")
                    {
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                316407,
                                72,
                                true});
                        __w.Write("\r\n                            <img id=\"userPicture\" class=\"avatar\" src=\"");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                316479,
                                25,
                                false});
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                316504,
                                20,
                                true});
                        // username and userdomain are each URL-encoded before they join the query
                        // string, so spaces or backslashes in them stay inside their own
                        // parameter.
                        __w.Write("Thumbnail.aspx?user=");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                316524,
                                55,
                                false});
                        __w.Write(System.Web.HttpUtility.UrlEncode(drow["username"].ToString()));
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                316579,
                                8,
                                true});
                        __w.Write("&domain=");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                316587,
                                57,
                                false});
                        __w.Write(System.Web.HttpUtility.UrlEncode(drow["userdomain"].ToString()));
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                316644,
                                12,
                                true});
                        // The size parameter is fixed at 25, matching the 25-by-25 width and
                        // height on the img tag.
                        __w.Write("&amp;size=25");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                316656,
                                108,
                                false});
                        // GetUserImageVersion is called with an empty first argument, the domain
                        // and the username. Its result is written immediately after size=25, with
                        // no separator added here.
                        __w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", drow["userdomain"].ToString(), drow["username"].ToString()));
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                316764,
                                71,
                                true});
                        __w.Write("\" alt=\"\" width=\"25\" height=\"25\" hspace=\"6\" />\r\n                        ");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                316835,
                                39,
                                false});
                    }
                    else
                    {
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                316874,
                                57,
                                true});
                        // This branch passes dname, URL-encoded, as the user parameter. It sends
                        // no domain and no version suffix.
                        __w.Write("\r\n                            <img id=\"userPicture\" src=\"");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                316931,
                                25,
                                false});
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                316956,
                                20,
                                true});
                        __w.Write("Thumbnail.aspx?user=");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                316976,
                                52,
                                false});
                        __w.Write(System.Web.HttpUtility.UrlEncode(drow["dname"].ToString()));
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                317028,
                                98,
                                true});
                        __w.Write("&amp;size=25\" alt=\"\" hspace=\"6\" class=\"avatar\" width=\"25\" height=\"25\" />\r\n                        ");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                317126,
                                86,
                                false});

                    }
                    // The status dot is drawn only for agents found in cachedagents. An uncached
                    // agent shows no dot, even though status is false for it.
                    if ((curagent != null))
                    {
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                317212,
                                47,
                                true});
                        __w.Write("\r\n                            <img alt=\"\" src=\"");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                317259,
                                25,
                                false});
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                317284,
                                11,
                                true});
                        __w.Write("images/dot_");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                317295,
                                37,
                                false});
                        // The dot image name comes from status: dot_green.png when online and
                        // dot_grey.png otherwise.
                        __w.Write(status ? "green" : "grey");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                317332,
                                68,
                                true});
                        __w.Write(".png\" class=\"agentstatusicon\" style=\"left: 24px; top: 18px;\" title=\"");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                317400,
                                55,
                                false});
                        // The hover title uses the same status flag as the image name, so the text
                        // always agrees with the dot colour.
                        __w.Write(status ? GARTATRO.Tr.Do("Online", GARTATRO.Tr.TranslationEncoding.Html) : GARTATRO.Tr.Do("Offline", GARTATRO.Tr.TranslationEncoding.Html));
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                317455,
                                50,
                                true});
                        __w.Write("\" width=\"9\" height=\"9\"/>\r\n                        ");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                317505,
                                6,
                                false});
                    }
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            317511,
                            147,
                            true});
                    // The name span is absolutely positioned to the right of the 25-pixel avatar,
                    // inside the relatively positioned dd.
                    __w.Write("\r\n                    </span>\r\n                    <span style=\"position: absolute; top: 8px; left: 55px; width: 190px;\">\r\n                        ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            317658,
                            17,
                            false});
                    // dname is HTML-encoded here, whereas the thumbnail link carries a URL-encoded
                    // copy.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(drow["dname"]));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            317675,
                            77,
                            true});
                    __w.Write("</span><span class=\"agentassignedcount\"><b>\r\n                                ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            317752,
                            159,
                            false});
                    // Counts this agent's tickets whose ticketstateid is anything other than 1,
                    // with one scalar query per row during rendering. With 4 team rows and 12
                    // available rows, a page makes 16 of these queries, and an agent in both lists
                    // is queried twice. COUNT always returns one row, so ToString yields a number,
                    // 0 for an agent with no matching tickets.
                    __w.Write(GARTATRO.DB.ExecuteScalar("SELECT COUNT(ticketid) FROM htblticket WHERE ticketstateid <> 1 AND agentid = @p1", new System.Data.IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", drow["agentid"]) }).ToString());
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            317911,
                            70,
                            true});
                    __w.Write("</b>\r\n                    </span>\r\n                </dd>\r\n            ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            317981,
                            7,
                            false});
                }
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        317988,
                        29,
                        true});
                // Closes the team dl and agentslist1. This closing markup sits inside the same
                // conditional block as the tabs, so it is written only when they are.
                __w.Write("\r\n        </dl>\r\n    </div>\r\n");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        318017,
                        7,
                        false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    318024,
                    24,
                    true});
            // The opening div tag is left unfinished so that the optional style attribute below
            // can go before its closing bracket, which is written afterwards.
            __w.Write("\r\n<div id=\"agentslist2\" ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    318048,
                    52,
                    false});

            // Repeats the tab test, so the full list starts hidden exactly when the tab strip
            // exists. Without tabs nothing could reveal the list, so it is left visible.
            if ((teamagents.Rows.Count < availableagents.Rows.Count))
            {
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        318100,
                        22,
                        true});
                __w.Write("style=\"display: none;\"");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        318122,
                        5,
                        false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    318127,
                    132,
                    true});
            // The search input and the selectagent list render in every case. When the tabs are
            // absent, this is the only list on the form.
            __w.Write(">\r\n    <div id=\"usersearch\">\r\n        <input id=\"usertxt\" type=\"text\" />\r\n    </div>\r\n    <br/>\r\n    <dl id=\"selectagent\">\r\n        ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    318259,
                    282,
                    false});

            // Lists every row of availableagents, again ordered by dname. This includes the team
            // agents already shown in the first list.
            foreach (System.Data.DataRow drow in availableagents.Rows)
            {
                // Same cache lookup as in the team loop, keyed by the parsed agent id. curagent is
                // a fresh local in this loop's scope.
                GARTATRO.Models.Agent curagent = cachedagents.ContainsKey(Int32.Parse(drow["agentid"].ToString())) ? cachedagents[Int32.Parse(drow["agentid"].ToString())] : null;
                // estatus is computed with the same session scan as status, so an agent listed in
                // both lists gets the same result in each.
                estatus = curagent != null && onlinelist.Values.Any(z => z.AgentID == curagent.AgentID);
                
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        318541,
                        28,
                        true});
                __w.Write("\r\n            <dd data-aid=\"");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        318569,
                        20,
                        false});
                __w.Write(System.Web.HttpUtility.HtmlEncode(drow["agentid"]));
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        318589,
                        76,
                        true});
                __w.Write("\" style=\"position: relative;\">\r\n                <span>\r\n                    ");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        318665,
                        39,
                        false});

                // Same avatar rule as the team list: an empty or NULL img selects the thumbnail
                // built from username and domain.
                if (drow["img"].ToString() == "")
                {
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            318704,
                            68,
                            true});
                    __w.Write("\r\n                        <img id=\"userPicture\" class=\"avatar\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            318772,
                            25,
                            false});
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            318797,
                            20,
                            true});
                    __w.Write("Thumbnail.aspx?user=");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            318817,
                            55,
                            false});
                    __w.Write(System.Web.HttpUtility.UrlEncode(drow["username"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            318872,
                            8,
                            true});
                    __w.Write("&domain=");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            318880,
                            57,
                            false});
                    __w.Write(System.Web.HttpUtility.UrlEncode(drow["userdomain"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            318937,
                            12,
                            true});
                    __w.Write("&amp;size=25");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            318949,
                            108,
                            false});
                    // The version suffix again follows size=25 directly, with nothing between
                    // them.
                    __w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", drow["userdomain"].ToString(), drow["username"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            319057,
                            67,
                            true});
                    __w.Write("\" alt=\"\" width=\"25\" height=\"25\" hspace=\"6\" />\r\n                    ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            319124,
                            35,
                            false});
                }
                else
                {
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            319159,
                            53,
                            true});
                    __w.Write("\r\n                        <img id=\"userPicture\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            319212,
                            25,
                            false});
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            319237,
                            20,
                            true});
                    __w.Write("Thumbnail.aspx?user=");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            319257,
                            52,
                            false});
                    // When img has a value, dname becomes the user parameter, as in the team list.
                    __w.Write(System.Web.HttpUtility.UrlEncode(drow["dname"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            319309,
                            94,
                            true});
                    __w.Write("&amp;size=25\" alt=\"\" hspace=\"6\" class=\"avatar\" width=\"25\" height=\"25\" />\r\n                    ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            319403,
                            78,
                            false});

                }
                // Agents missing from cachedagents get no dot here either.
                if ((curagent != null))
                {
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            319481,
                            43,
                            true});
                    __w.Write("\r\n                        <img alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            319524,
                            25,
                            false});
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            319549,
                            11,
                            true});
                    __w.Write("images/dot_");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            319560,
                            37,
                            false});
                    // Colour and title come from estatus, not status, so the last team-list value
                    // cannot carry over into this list.
                    __w.Write(estatus ? "green" : "grey");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            319597,
                            68,
                            true});
                    __w.Write(".png\" class=\"agentstatusicon\" style=\"left: 24px; top: 18px;\" title=\"");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            319665,
                            55,
                            false});
                    __w.Write(estatus ? GARTATRO.Tr.Do("Online", GARTATRO.Tr.TranslationEncoding.Html) : GARTATRO.Tr.Do("Offline", GARTATRO.Tr.TranslationEncoding.Html));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            319720,
                            46,
                            true});
                    __w.Write("\" width=\"9\" height=\"9\"/>\r\n                    ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            319766,
                            6,
                            false});
                }
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        319772,
                        135,
                        true});
                __w.Write("\r\n                </span>\r\n                <span style=\"position: absolute; top: 8px; left: 55px; width: 190px;\">\r\n                    ");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        319907,
                        17,
                        false});
                // The display name is HTML-encoded before it is written into the span.
                __w.Write(System.Web.HttpUtility.HtmlEncode(drow["dname"]));
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        319924,
                        73,
                        true});
                __w.Write("</span><span class=\"agentassignedcount\"><b>\r\n                            ");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        319997,
                        159,
                        false});
                // Same per-row ticket count as in the team list; each row in this list issues its
                // own query.
                __w.Write(GARTATRO.DB.ExecuteScalar("SELECT COUNT(ticketid) FROM htblticket WHERE ticketstateid <> 1 AND agentid = @p1", new System.Data.IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", drow["agentid"]) }).ToString());
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        320156,
                        58,
                        true});
                __w.Write("</b>\r\n                </span>\r\n            </dd>\r\n        ");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        320214,
                        7,
                        false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    320221,
                    74,
                    true});
            // Closes the list and writes a hidden agentid field with no value. Nothing in this
            // method fills it, so its posted value is not set by the server here.
            __w.Write("\r\n    </dl>\r\n</div>\r\n<input type=\"hidden\" id=\"agentid\" name=\"agentid\" />\r\n");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    320295,
                    7,
                    false});
        }
    }
}
