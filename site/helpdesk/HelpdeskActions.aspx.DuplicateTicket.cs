/*
 * Builds an HTML form that copies an existing ticket, pre-filled from the ticket whose id comes
 * from Request["id"], and writes it straight to the given HtmlTextWriter. Four queries run first:
 * the ticket with its description note, the active agents, the ticket's related (CC) users and its
 * attachments. The description's inline "cid:" image references are rewritten into
 * attachment-download URLs before any markup is written. The form then emits subject, description,
 * user, CC, agent, type, state, priority, team, optional follow-up and attachment fields,
 * preselecting whatever matches the ticket's current values. Hidden inputs at the end carry the
 * requesting user's id plus two empty fields named dupattach and dupccusers.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using GARTATRO;
using GARTATRO.Controllers;

public partial class helpdesk_HelpdeskActions : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// Renders the duplicate ticket form in the client browser.
    /// </summary>
    private void __Renderduplicateticketfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
        __w.Write("\r\n");

    // Both htblusers and htblnotes are INNER JOINs, so a ticket has a row only when its from-user
    // exists and it has a note with notetype 3; that note's text becomes "description". The team
    // join is LEFT OUTER, so teamid can be DBNull, which the team dropdown checks. Every later
    // read uses Rows[0] only, so when several team or note rows match, the first returned is the
    // one used.
    DataTable ticketinfo = GARTATRO.DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.tickettypeid, htblticket.ticketstateid, htblticket.subject, htblnotes.note AS description, htblnotes.noteid, htblticket.fromuserid, htblusers.name,
                                                    htblticket.agentid, htblusers.userdomain, htblticketteam.teamid, htblticket.priority FROM htblticket INNER JOIN htblusers ON htblusers.userid = htblticket.fromuserid LEFT OUTER JOIN 
                                                    htblticketteam ON htblticket.ticketid = htblticketteam.ticketid INNER JOIN htblnotes ON htblnotes.ticketid = htblticket.ticketid 
                                                    WHERE htblticket.ticketid = @p1 AND htblnotes.notetype = 3", DB.NewDBParameter("@p1", Request["id"]));
    // A DBNull agentid turns into "" through ToString, so a ticket with no agent gets the current
    // user's AgentID. Only the in-memory row changes, and the agent dropdown then preselects that
    // agent.
    if (ticketinfo.Rows[0]["agentid"].ToString() == "")
        ticketinfo.Rows[0]["agentid"] = GARTATRO.User.Current().AgentID;
    // Lists active agents whose user id is above zero, sorted by name, and feeds the "Agent for
    // ticket copy" options.
    System.Data.DataTable agenttbl = GARTATRO.DB.ExecuteDataset(@"SELECT * FROM (SELECT htblagents.agentid, htblusers.name FROM htblagents
                                                    INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblusers.userid > 0 AND active = 1 ) as results ORDER BY results.name");

    // Users linked to the ticket through htblticketuserrelation; an empty result drops the whole
    // CC row from the form.
    DataTable ccusers = DB.ExecuteDataset(@"SELECT htblusers.name, htblusers.userid FROM htblticketuserrelation INNER JOIN htblusers ON htblticketuserrelation.userid = htblusers.userid WHERE htblticketuserrelation.ticketid = @ticketid", DB.NewDBParameter("@ticketid", Request["id"]));

    // Gathers the rewritten description piece by piece; it replaces the original description in
    // the row once the scan is done.
    string htmlcontent = "";
    string description = ticketinfo.Rows[0]["description"].ToString();
    string uid = "";

    // lastend marks the first character not yet copied into htmlcontent, and the loop moves it
    // past each rewritten reference.
    int lastend = 0;
    int start;
    // The search runs on the uncopied tail of the description, so the index it finds is relative
    // to lastend and gets lastend added back on the next line.
    while ((start = description.Substring(lastend, description.Length-lastend).IndexOf("src=\"cid:")) > -1)
    {
        start += lastend;
        // The 9 skips the nine characters of src="cid:, and end is the index of the closing quote.
        // For a<img src="cid:x1">b, start is 6, the content id starts at 15, the quote after "x1"
        // gives end 17, and the content id is "x1".
        int end = description.Substring(start + 9).IndexOf('"') + start + 9;
        // Reset on each match so a failed lookup can't reuse the file uid found for an earlier
        // image.
        uid = "";
        // Finds the stored file for this content id among the attachments of the description note.
        // When no row matches, the exception is swallowed and uid stays "", so the link is still
        // written but with an empty fileuid.
        try { uid = DB.ExecuteDataset(@"select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2",
                                     DB.NewDBParameter("@p1", description.Substring(start+9, end-start-9)),
                                     DB.NewDBParameter("@p2", ticketinfo.Rows[0]["noteid"])).Rows[0][0].ToString(); }
        catch { }

        // Copies everything from lastend up to and including the opening quote (start + 5), then
        // the download URL and a closing quote. In the a<img src="cid:x1">b example this copies
        // a<img src=" and then appends HelpdeskActions.aspx?action=getattachement&fileuid=…&nid=…
        // followed by ".
        htmlcontent += description.Substring(lastend, start + 5 - lastend) + "HelpdeskActions.aspx?action=getattachement&fileuid=" + uid + "&nid=" + ticketinfo.Rows[0]["noteid"] + "\"";

        // Skips past the original closing quote so it isn't copied twice. In the example lastend
        // becomes 18, the next search finds nothing, and the trailing >b is appended after the
        // loop.
        lastend = end + 1;
    }
    // Appends the tail after the last reference, or the whole description when it has none.
    htmlcontent += description.Substring(lastend, description.Length - lastend);

    // The rewritten text goes back into the row so the textarea below renders it instead of the
    // stored note.
    ticketinfo.Rows[0]["description"] = htmlcontent;

    // Covers attachments from every note on the ticket, not just the description note. Grouping by
    // fileid lists a file attached several times only once, using the highest attachmentid and
    // filename for it. Files present in htblfooterattachements are left out, and the list is
    // ordered by attachmentid ascending.
    DataTable attachments = DB.ExecuteDataset("SELECT MAX(htblattachements.attachmentid) AS attachmentid, MAX(htblattachements.filename) AS filename FROM htblnotes INNER JOIN htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid WHERE (htblnotes.ticketid = @tid) AND htblfiles.fileid NOT IN (SELECT fileid FROM htblfooterattachements) GROUP BY htblattachements.fileid ORDER BY attachmentid ASC", DB.NewDBParameter("@tid", Request["id"])); 

        __w.Write("\r\n<table cellpadding=\"1\">\r\n    <tr>\r\n        <td valign=\"top\">\r\n            <label>\r\n                ");
        __w.Write(GARTATRO.Tr.Do("Subject"));
        __w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            <input type=\"text\" style=\"width: 350px; padding: 3px 10px;\" value=\"");
        // The subject is encoded because it sits inside a double-quoted value attribute.
        __w.Write(HttpUtility.HtmlEncode(ticketinfo.Rows[0]["subject"]));
        __w.Write("\"\r\n                id=\"subject\" name=\"subject\" class=\"type stylish\" />\r\n        </td>\r\n    </tr>\r\n    <tr id=\"duplicatedescriptiontr\">\r\n        <td valign=\"top\">\r\n            <label>\r\n                ");
        __w.Write(GARTATRO.Tr.Do("Description"));
        __w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            <textarea id=\"duplicatedescription\" name=\"duplicatedescription\">");
        // The description holds HTML, so it is encoded to keep it as the textarea's text rather
        // than parsed markup.
        __w.Write(HttpUtility.HtmlEncode(ticketinfo.Rows[0]["description"]));
        __w.Write("</textarea>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td valign=\"top\">\r\n            <label style=\"margin-top: 5px;\">\r\n                ");
        __w.Write(GARTATRO.Tr.Do("User for ticket copy"));
        __w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            <div id=\"clientforcopy\" style=\"float: left; margin-top: 5px; margin-bottom: 15px;\">\r\n                ");
        // Only the name and domain are shown here; the matching user id goes into the
        // clientforcopydata hidden field at the end of the form.
        __w.Write(HttpUtility.HtmlEncode(ticketinfo.Rows[0]["name"]));
        __w.Write("<span style=\"font-size: 11px; margin-left: 3px;\">(");
        __w.Write(HttpUtility.HtmlEncode(ticketinfo.Rows[0]["userdomain"]));
        __w.Write(")</span></div>\r\n            <a href=\"#\" id=\"changeclientforcopy\" class=\"btn\" style=\"float: left; margin-left: 5px\">\r\n" +
                "                <img alt=\"\" src=\"");
        __w.Write(GARTATRO.General.PathPrefix());
        __w.Write("images/edit.png\" align=\"absbottom\" />&nbsp;");
        __w.Write(GARTATRO.Tr.Do("Change user"));
        __w.Write("</a>\r\n        </td>\r\n    </tr>\r\n    ");
    // Each CC user gets a checkbox checked by default. The user id appears in the element id,
    // which the label's for attribute points at, and again in data-uid.
    if (ccusers.Rows.Count > 0)
    {
        __w.Write("\r\n        <tr>\r\n            <td valign=\"top\"><label>");
        __w.Write(GARTATRO.Tr.Do("CC users"));
        __w.Write(":</label>\r\n            </td>\r\n            <td>\r\n                <a style=\"margin-left: 5px;\" href=\"#\" id=\"unselectdupccusers\">");
        __w.Write(GARTATRO.Tr.Do("Unselect all"));
        __w.Write("</a>\r\n                <br />\r\n                <ul style=\"list-style: none; margin: 0px; padding: 0px;\" id=\"dupccuserslist\">\r\n" +
                "                    ");
                    foreach (System.Data.DataRow ccuser in ccusers.Rows)
                    {
        __w.Write("\r\n                    <li style=\"float: left; margin-right: 10px;\">\r\n                        <table>\r\n                            <tr>\r\n                                <td><input id=\"dupccuser");
        __w.Write(HttpUtility.HtmlEncode(ccuser["userid"]));
        __w.Write("\" type=\"checkbox\" checked=\"checked\" data-uid=\"");
        __w.Write(HttpUtility.HtmlEncode(ccuser["userid"]));
        __w.Write("\"/></td>\r\n                                <td><label for=\"dupccuser");
        __w.Write(HttpUtility.HtmlEncode(ccuser["userid"]));
        __w.Write("\">");
        __w.Write(HttpUtility.HtmlEncode(ccuser["name"]));
        __w.Write("</label></td>\r\n                            </tr> \r\n                        </table>\r\n   " +
                "                 </li>\r\n                    ");
                    }
        __w.Write("\r\n                </ul>\r\n            </td>\r\n        </tr>\r\n    ");
    }
        __w.Write("\r\n    <tr>\r\n        <td valign=\"top\">\r\n            <label for=\"agentforcopy\">\r\n                ");
        __w.Write(GARTATRO.Tr.Do("Agent for ticket copy"));
        __w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            <select id=\"agen" +
                "tforcopy\" name=\"agentforcopy\" class=\"selectp\">\r\n                <option v" +
                "alue=\"0\">");
        // The "None selected" option has value 0, which is what the form submits when no agent is
        // picked.
        __w.Write(GARTATRO.Tr.Do("None selected"));
        __w.Write("...</option>\r\n                ");
                foreach (System.Data.DataRow agent in agenttbl.Rows)
                {
        __w.Write("\r\n                <option value=\"");
        __w.Write(agent["agentid"]);
        __w.Write("\" ");
                // Compared as strings because agentid may be the database value or the AgentID set
                // earlier. Only the agent whose id matches is marked selected.
                if (ticketinfo.Rows[0]["agentid"].ToString() == agent["agentid"].ToString()) {
        __w.Write("selected=\"selected\"\r\n                    ");
                }
        __w.Write(">\r\n                    ");
        __w.Write(HttpUtility.HtmlEncode(agent["name"]));
        __w.Write("</option>\r\n                ");
                }
        __w.Write("\r\n            </select>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td valign=\"t" +
                "op\">\r\n            <label for=\"type\">\r\n                ");
        __w.Write(GARTATRO.Tr.Do("Type"));
        __w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            <select id=\"typ" +
                "e\" name=\"type\" class=\"selectp\">\r\n                ");
                // Each option's data-content holds an HTML snippet inside an attribute. The name
                // is encoded twice, so that after the attribute is decoded the snippet still shows
                // the name as encoded text.
                foreach (GARTATRO.Models.TicketType t in GARTATRO.Controllers.TicketTypeController.GetClonedCachedTicketTypes().Values)
                {
        __w.Write("\r\n                <option data-content=\"<img align=\'absbottom\' src=\'");
        __w.Write(GARTATRO.General.PathPrefix());
        __w.Write("helpdesk/icons/");
        __w.Write(t.Icon);
        __w.Write("\'>  ");
        __w.Write(HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(t.GetNameTranslation(GARTATRO.User.Current().Lang))));
        __w.Write("\"\r\n                    value=\"");
        __w.Write(t.TicketTypeID);
        __w.Write("\" ");
                // The cast needs tickettypeid to be a non-null int column; the state and priority
                // casts below have the same requirement.
                if (t.TicketTypeID == (int)ticketinfo.Rows[0]["tickettypeid"]) {
        __w.Write("selected=\"selected\" ");
                }
        __w.Write(">\r\n                    ");
        __w.Write(HttpUtility.HtmlEncode(t.GetNameTranslation(GARTATRO.User.Current().Lang)));
        __w.Write("</option>\r\n                ");
                }
        __w.Write("\r\n            </select>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td valign=\"t" +
                "op\">\r\n            <label for=\"state\">\r\n                ");
        __w.Write(GARTATRO.Tr.Do("State"));
        __w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            <select id=\"sta" +
                "te\" name=\"state\" class=\"selectp\">\r\n                ");
                foreach (GARTATRO.Models.State s in GARTATRO.Controllers.StateController.GetClonedCachedStates().Values)
                {
        // As with types, data-content carries an HTML span coloured with the state's Color, and
        // the name is encoded twice for the nested markup.
        __w.Write("\r\n                <option data-content=\"<span style=\'color: ");
        __w.Write(HttpUtility.HtmlEncode(s.Color));
        __w.Write(";\'>");
        __w.Write(HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(s.GetNameTranslation(GARTATRO.User.Current().Lang))));
        __w.Write("</span>\"\r\n                    value=\"");
        __w.Write(s.StateID);
        __w.Write("\" ");
                if (s.StateID == (int)ticketinfo.Rows[0]["ticketstateid"]) {
        __w.Write("selected=\"selected\"\r\n                    ");
                }
        __w.Write(">\r\n                    ");
        __w.Write(HttpUtility.HtmlEncode(s.GetNameTranslation(GARTATRO.User.Current().Lang)));
        __w.Write("</option>\r\n                ");
                }
        __w.Write("\r\n\r\n            </select>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td valign=\"t" +
                "op\">\r\n            <label for=\"priority\">\r\n                ");
        __w.Write(GARTATRO.Tr.Do("Priority"));
        __w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            <select id=\"pri" +
                "ority\" name=\"priority\" class=\"selectp\">\r\n                ");
                // Priority options carry the same coloured-span data-content; the one whose
                // PriorityID equals the ticket's priority column is preselected.
                foreach (GARTATRO.Models.Priority p in GARTATRO.Controllers.PriorityController.GetClonedCachedPriorities().Values)
                {
        __w.Write("\r\n                <option value=\"");
        __w.Write(HttpUtility.HtmlEncode(p.PriorityID));
        __w.Write("\" data-content=\"<span style=\'color: ");
        __w.Write(HttpUtility.HtmlEncode(p.Color));
        __w.Write(";\'>");
        __w.Write(HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(p.GetNameTranslation(GARTATRO.User.Current().Lang))));
        __w.Write("</span>\"\r\n                    ");
                if (p.PriorityID == (int)ticketinfo.Rows[0]["priority"]) {
        __w.Write("selected=\"selected\"");
                }
        __w.Write(">\r\n                    ");
        __w.Write(HttpUtility.HtmlEncode(p.GetNameTranslation(GARTATRO.User.Current().Lang)));
        __w.Write("</option>\r\n                ");
                }
        __w.Write("\r\n            </select>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td valign=\"t" +
                "op\">\r\n            <label for=\"team\">\r\n                ");
        __w.Write(GARTATRO.Tr.Do("Team"));
        __w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            <select id=\"tea" +
                "m\" name=\"team\" class=\"selectp\">\r\n                ");
                foreach (GARTATRO.Models.Team team in GARTATRO.Controllers.TeamController.GetClonedCachedTeams().Values)
                {
        __w.Write("\r\n                <option value=\"");
        __w.Write(team.TeamID);
        __w.Write("\" data-content=\"<span style=\'color: ");
        __w.Write(HttpUtility.HtmlEncode(team.Color));
        __w.Write(";\'>");
        __w.Write(HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(team.GetNameTranslation(GARTATRO.User.Current().Lang))));
        __w.Write("</span>\"\r\n                    ");
                // The DBNull check is needed because of the LEFT OUTER team join; without it the
                // cast would throw for a ticket with no team. In that case no option is marked
                // selected.
                if (ticketinfo.Rows[0]["teamid"] != DBNull.Value && team.TeamID == (int)ticketinfo.Rows[0]["teamid"]) {
        __w.Write("selected=\"selected\"\r\n                    ");
                }
        __w.Write(">\r\n                    ");
        __w.Write(HttpUtility.HtmlEncode(team.GetNameTranslation(GARTATRO.User.Current().Lang)));
        __w.Write("</option>\r\n                ");
                }
        __w.Write("\r\n            </select>\r\n        </td>\r\n    </tr>\r\n    ");
     // The follow-up row appears only for users with the AlterFollowUp permission; without it the
     // form has no followuptype field at all.
     if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterFollowUp))
     {
        __w.Write("\r\n        <tr>\r\n            <td valign=\"top\">\r\n                <label for=\"followup" +
                "\">");
        __w.Write(GARTATRO.Tr.Do("Follow up"));
        __w.Write(":</label>\r\n            </td>\r\n            <td>\r\n                <select id=" +
                "\"followuptype\" name=\"followuptype\" class=\"selectp\" style=\"float: left;\">\r\n " +
                "                   <option value=\"-3\">");
        __w.Write(GARTATRO.Tr.Do("None"));
        __w.Write("</option>\r\n                    <option value=\"0\" data-content=\"<img align=\'abs" +
                "bottom\' src=\'");
        __w.Write(GARTATRO.General.PathPrefix());
        __w.Write("images/flag_red.png\'> ");
        __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Today")));
        __w.Write("\">");
        __w.Write(GARTATRO.Tr.Do("Today"));
        __w.Write("</option>\r\n                    <option value=\"7\" data-content=\"<img align=\'absbottom\' " +
                "src=\'");
        __w.Write(GARTATRO.General.PathPrefix());
        __w.Write("images/flag_orange.png\'> 7 ");
        __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("days")));
        __w.Write("\">7 ");
        __w.Write(GARTATRO.Tr.Do("days"));
        __w.Write("</option>\r\n                    <option value=\"15\" data-content=\"<img align=\'absbott" +
                "om\' src=\'");
        __w.Write(GARTATRO.General.PathPrefix());
        __w.Write("images/flag_yellow.png\'> 15 ");
        __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("days")));
        __w.Write("\">15 ");
        __w.Write(GARTATRO.Tr.Do("days"));
        __w.Write("</option>\r\n                    <option value=\"30\" data-content=\"<img align=\'absbott" +
                "om\' src=\'");
        __w.Write(GARTATRO.General.PathPrefix());
        __w.Write("images/flag_yellow.png\'> 30 ");
        __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("days")));
        __w.Write("\">30 ");
        __w.Write(GARTATRO.Tr.Do("days"));
        __w.Write("</option>\r\n                    <option value=\"-1\" data-content=\"<img align=\'absbotto" +
                "m\' src=\'");
        __w.Write(GARTATRO.General.PathPrefix());
        __w.Write("images/flag_blue.png\'> ");
        __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("No date")));
        __w.Write("\">");
        __w.Write(GARTATRO.Tr.Do("No date"));
        __w.Write("</option>\r\n                    <option value=\"-2\" data-content=\"<img align=\'absbott" +
                "om\' src=\'");
        __w.Write(GARTATRO.General.PathPrefix());
        __w.Write("images/flag_purple.png\'> ");
        __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Custom...")));
        __w.Write("\">");
        __w.Write(GARTATRO.Tr.Do("Custom..."));
        // The label, text input and followuptimetype select that follow all start with display:
        // none. The input and select share the newfuto class, and the input keeps its placeholder
        // text in data-default.
        __w.Write("</option>\r\n                </select>\r\n                <label for=\"followup\" sty" +
                "le=\"padding-top: 5px; padding-left: 10px; display: none;\" id=\"setfollowuptimel" +
                "abel\">");
        __w.Write(GARTATRO.Tr.Do("Follow up within"));
        __w.Write("</label>\r\n                <input type=\"text\" value=\"");
        __w.Write(GARTATRO.Tr.Do("Follow up within"));
        __w.Write("\" class=\"type stylishinactive longer newfuto\" data-default=\"");
        __w.Write(GARTATRO.Tr.Do("Follow up within"));
        __w.Write("\" style=\"display: none;\">\r\n                <select id=\"followuptimetype\" name=\"fol" +
                "lowuptimetype\" class=\"selectp newfuto\" style=\"display: none;\">\r\n             " +
                "       <option value=\"hours\">");
        __w.Write(GARTATRO.Tr.Do("days"));
        __w.Write("</option>\r\n                    <option value=\"days\">");
        __w.Write(GARTATRO.Tr.Do("days"));
        __w.Write("</option>\r\n                </select>\r\n            </td>\r\n        </tr>\r\n    ");
     }
        __w.Write("\r\n    <tr>\r\n        <td valign=\"top\">\r\n            <label for=\"team\">\r\n " +
                "               ");
        __w.Write(GARTATRO.Tr.Do("Included attachments"));
        __w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            <a style=\"margin-left: 5px;\"" +
                " href=\"#\" id=\"unselectdupattach\">");
        __w.Write(GARTATRO.Tr.Do("Unselect all"));
        __w.Write("</a>\r\n            <br />\r\n            <ul id=\"dupattachtbl\" style=\"list-style: " +
                "none; margin: 0px; padding: 0px;\">\r\n                ");
                // Each attachment from the grouped query gets a checkbox checked by default, keyed
                // by attachmentid in both data-id and the element id, so all attachments start out
                // included.
                foreach (System.Data.DataRow attachrow in attachments.Rows)
                {
        __w.Write("\r\n                    <li style=\"float: left; margin-right: 10px;\">\r\n                  " +
                "      <table>\r\n                            <tr>\r\n                               " +
                " <td><input type=\"checkbox\" data-id=\"");
        __w.Write(attachrow["attachmentid"]);
        __w.Write("\" id=\"dupattachid");
        __w.Write(attachrow["attachmentid"]);
        __w.Write("\" checked=\"checked\" />\r\n                                </td>\r\n               " +
                "                 <td>\r\n                                    <label for=\"dupattachid");
        __w.Write(attachrow["attachmentid"]);
        __w.Write("\">\r\n                                        <img align=\"absbottom\" src=\"");
        __w.Write(GARTATRO.General.PathPrefix());
        __w.Write("images/");
        // The icon file name comes from General.GetIcon, which is given the attachment's filename.
        __w.Write(HttpUtility.HtmlEncode(GARTATRO.General.GetIcon(attachrow["filename"].ToString())));
        __w.Write("\" alt=\"\" width=\"16\" height=\"16\" />&nbsp;");
        __w.Write(HttpUtility.HtmlEncode(attachrow["filename"]));
        __w.Write("\r\n                                    </label>\r\n                              " +
                "  </td>\r\n                            </tr>\r\n                        </table>\r\n" +
                "                    </li>\r\n                ");
                }
        __w.Write("\r\n            </ul>\r\n        </td>\r\n    </tr>\r\n</table>\r\n<input type=\"hidden\" id=\"" +
                "clientforcopydata\" name=\"clientforcopydata\" value=\"");
        // Seeded with the ticket's from-user id so the "User for ticket copy" shown above has a
        // matching submitted value. The dupattach and dupccusers inputs after it are written with
        // no value.
        __w.Write(ticketinfo.Rows[0]["fromuserid"]);
        __w.Write("\" />\r\n<input type=\"hidden\" id=\"dupattach\" name=\"dupattach\" />\r\n<input type=\"hi" +
                "dden\" id=\"dupccusers\" name=\"dupccusers\" />\r\n");
    }
}
