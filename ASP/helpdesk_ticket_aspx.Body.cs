// ASP.helpdesk_ticket_aspx, the generated class of ~/helpdesk/ticket.aspx: what its only piece (ASP/helpdesk_ticket_aspx.Head.cs:
// the head, __RenderContent1) does not hold. Written from that piece, the code-behind helpdesk_ticket and the notes' markup
// (site/helpdesk/TicketNotes.aspx): the constructor, the control tree in ~/helpdesk/helpdesk.master (helpdeskhead,
// helpdeskcontent), the tracing helpers and the page's body in its plainest form: the ticket's subject, state, type and priority (translated), custom fields, description and
// notes (each with its .editnote link where TicketNotes.aspx shows it), an agent's #changetype and #changepriority (ticket.js's
// handlers open their dialogs), and the form that adds a note (HelpdeskActions2.aspx?action=sendmessage reads tid, txtmail, notetype,
// inlineattachments and templateattachments; the page stands in ~/main.master's form, so the button posts there itself).
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;

    public partial class helpdesk_ticket_aspx {

        private static bool @__initialized;

        private static object @__fileDependencies;

        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");

        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");

        public helpdesk_ticket_aspx() {
            this.AppRelativeVirtualPath = "~/helpdesk/ticket.aspx";
            if ((global::ASP.helpdesk_ticket_aspx.@__initialized == false)) {
                global::ASP.helpdesk_ticket_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] { "~/helpdesk/ticket.aspx", "~/helpdesk/helpdesk.master", "~/main.master" });
                global::ASP.helpdesk_ticket_aspx.@__initialized = true;
            }
            base.Server.ScriptTimeout = 30000000;
        }

        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false);
            return helperType != null ? helperType.GetMethod(helperName) : null;
        }

        private void @__PageInspector_BeginRenderTracing(params object[] parameters) {
            if ((@__PageInspector_BeginRenderTracingMethod != null)) {
                @__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        private void @__PageInspector_EndRenderTracing(params object[] parameters) {
            if ((@__PageInspector_EndRenderTracingMethod != null)) {
                @__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        private void @__BuildControlContent1(Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new RenderMethod(this.@__RenderContent1));
        }

        private void @__BuildControlContent2(Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new RenderMethod(this.@__RenderContent2));
        }

        // the page's body: the ticket (or "Not found"), its notes and the note form
        private void @__RenderContent2(HtmlTextWriter @__w, Control parameterContainer) {
            if (ticketdetails.Rows.Count == 0) {
                @__w.Write("\r\n<div id=\"innerticket\"><p>" + GARTATRO.Tr.Do(ticketDeleted ? "This ticket has been deleted" : "Not found", GARTATRO.Tr.TranslationEncoding.Html) + "</p></div>\r\n");
                return;
            }
            DataRow t = ticketdetails.Rows[0];
            if (descriptionedit != "") // an edited description: its edit history, which ticket.js's #editdescriptionhistory opens (HelpdeskActions.aspx?action=editdescriptionhistory)
                descriptionedit += "<a href=\"#\" id=\"editdescriptionhistory\">" + GARTATRO.Tr.Do("Description editing history", GARTATRO.Tr.TranslationEncoding.Html) + "</a>";
            @__w.Write("\r\n<div id=\"innerticket\" data-tid=\"" + t["ticketid"] + "\">\r\n    <h2 id=\"ticketsubject\">#" + t["ticketid"] + ": " + HttpUtility.HtmlEncode(t["subject"]) + "</h2>");
            if (deadlineimg != "") // the deadline's image, which Ticket.Load picks by the time left (its date as the title)
                @__w.Write("\r\n    <img id=\"ticketdeadline\" alt=\"\" width=\"16\" height=\"16\" src=\"" + GARTATRO.General.PathPrefix() + "helpdesk/icons/" + HttpUtility.UrlPathEncode(deadlineimg) + "\" title=\"" + GARTATRO.Tr.Do("Deadline", GARTATRO.Tr.TranslationEncoding.Html) + ": " + ((DateTime)t["deadline"]).ToString(GARTATRO.User.Current().DateFormat + " HH:mm") + "\"/>");
            // the state, type and priority in the user's language, as the tickets list writes them (the translation cache), the priority in its colour
            Func<GARTATRO.Enums.CacheItem, GARTATRO.Enums.TranslationAttribute, string, string> cached = (item, attribute, column) => HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(item, attribute, t[column].ToString()));
            @__w.Write("\r\n    <span id=\"ticketstate\" style=\"color: " + HttpUtility.HtmlEncode(t["statecolor"]) + ";\">" + cached(GARTATRO.Enums.CacheItem.TicketState, GARTATRO.Enums.TranslationAttribute.Name, "ticketstateid") + "</span>");
            @__w.Write(" <span id=\"tickettype\">" + cached(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Name, "tickettypeid") + "</span> <span id=\"ticketpriority\" style=\"color: " + cached(GARTATRO.Enums.CacheItem.Priority, GARTATRO.Enums.TranslationAttribute.Color, "priority") + ";\">" + cached(GARTATRO.Enums.CacheItem.Priority, GARTATRO.Enums.TranslationAttribute.Name, "priority") + "</span>");
            if (GARTATRO.User.Current().IsAgent())
                @__w.Write(" <a href=\"#\" id=\"changetype\">" + GARTATRO.Tr.Do("Alter ticket type", GARTATRO.Tr.TranslationEncoding.Html) + "</a> <a href=\"#\" id=\"changepriority\">" + GARTATRO.Tr.Do("Alter ticket priority", GARTATRO.Tr.TranslationEncoding.Html) + "</a>");
            if (GARTATRO.User.Current().IsAgent()) {
                // the agent's controls, which ticket.js binds: the agent (pick up, assign, unassign), the team, Edit Ticket, the subject and
                // description, merge, and the subscribers (each row's type and remove cells, .subscriptionitem; add by type, .addsubscriber)
                Func<string, string> tr = s => GARTATRO.Tr.Do(s, GARTATRO.Tr.TranslationEncoding.Html);
                @__w.Write("\r\n    <div id=\"ticketflag\"></div>"); // the follow up's flag, which ticket.js's live refresh draws (pollticket's Flag)
                @__w.Write("\r\n    <div id=\"ticketagent\"><span class=\"Cagent\">" + (t["agentid"].ToString() == "" ? tr("Unassigned") : HttpUtility.HtmlEncode(t["agentname"])) + "</span>" + (t["agentid"].ToString() == GARTATRO.User.Current().AgentID.ToString() ? "" : " <a href=\"#\" id=\"pickup\">" + tr("Pick up") + "</a>") + " <a href=\"#\" id=\"assignticket\">" + tr("Assign Ticket") + "</a>" + (t["agentid"].ToString() == "" ? "" : " <a href=\"#\" id=\"unassign\">" + tr("Unassign") + "</a>"));
                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AssignToSelf)) // the assign dialog with the user as agent (ticket.js: assigntickets&me=1)
                    @__w.Write(" <a href=\"#\" id=\"assigntome\">" + tr("Assign to me") + "</a>");
                @__w.Write(" <span class=\"Cteam\" style=\"color: " + HttpUtility.HtmlEncode(t["teamcolor"]) + ";\">" + HttpUtility.HtmlEncode(t["teamname"]) + "</span> <a href=\"#\" id=\"changeteam\">" + tr("Alter team") + "</a> <a href=\"#\" id=\"editticketdetails\">" + tr("Edit Ticket") + "</a> <a href=\"#\" id=\"editdescription\">" + tr("Edit ticket subject/description") + "</a> <a href=\"#\" id=\"mergeticket\">" + tr("Merge") + "</a></div>\r\n    <table id=\"ticketsubscribers\">");
                string[] types = { tr("Secondary agent"), tr("Internal notes only"), tr("Watch Only"), "x" };
                foreach (DataRow s in subscribed.Rows) {
                    @__w.Write("<tr data-id=\"" + s["subscriberid"] + "\"><td>" + HttpUtility.HtmlEncode(s["name"]) + "</td>");
                    for (int i = 0; i < 4; i++)
                        @__w.Write("<td>" + (s["type"].ToString() == (i + 1).ToString() ? "<b>" + types[i] + "</b>" : "<a href=\"#\" class=\"subscriptionitem\" data-type=\"" + (i + 1) % 4 + "\">" + types[i] + "</a>") + "</td>");
                    @__w.Write("</tr>");
                }
                @__w.Write("</table>" + tr("Subscribe agent to ticket") + ": <a href=\"#\" class=\"addsubscriber\" data-type=\"1\">" + types[0] + "</a> <a href=\"#\" class=\"addsubscriber\" data-type=\"2\">" + types[1] + "</a> <a href=\"#\" class=\"addsubscriber\" data-type=\"3\">" + types[2] + "</a> <a href=\"#\" class=\"addsubscriber\" data-type=\"-1\">" + tr("Set self") + "</a>");
                // the ticket's user, CC users, assets, SLA and follow up, and the links that ticket.js binds to their dialogs
                object followup = GARTATRO.DB.ExecuteScalar("SELECT flaggeddate FROM htblticket WHERE ticketid = @p1", GARTATRO.DB.NewDBParameter("@p1", t["ticketid"]));
                string lengths = "";
                foreach (string[] l in new[] { new[] { "0", "Today" }, new[] { "7", "7 days" }, new[] { "15", "15 days" }, new[] { "30", "30 days" }, new[] { "-1", "No date" }, new[] { "-2", "Custom..." }, new[] { "-3", "None" } })
                    lengths += " <a href=\"#\" class=\"followupedit\" data-length=\"" + l[0] + "\">" + tr(l[1]) + "</a>";
                @__w.Write("\r\n    <div id=\"ticketproperties\"><div>" + tr("User") + ": <b>" + HttpUtility.HtmlEncode(t["fromname"]) + "</b> " + HttpUtility.HtmlEncode(t["fromemail"]) +
                    " <a href=\"#\" id=\"changeuser\">" + tr("Change user") + "</a> <a href=\"#\" id=\"edittickclient\">" + tr("Edit user data") + "</a></div>" +
                    "<div>" + tr("CC users") + ": <span id=\"ccusers\">" + string.Join(", ", ccusers.ConvertAll(c => HttpUtility.HtmlEncode(c.Name))) + "</span> <a href=\"#\" id=\"addccclient\">" + tr("Add CC user") + "</a> <a href=\"#\" id=\"removeccclient\">" + tr("Remove CC user(s)") + "</a></div>" +
                    "<div>" + tr("Assets") + ": <span id=\"ticketassets\">" + string.Join(" ", assets.ConvertAll(a => "<a href=\"../asset.aspx?AssetID=" + a[0] + "\">" + HttpUtility.HtmlEncode(a[1]) + "</a> <a href=\"#\" class=\"delasset\" data-id=\"" + a[0] + "\">x</a>")) + "</span> <a href=\"#\" id=\"addasset\">" + tr("Add asset") + "</a>" +
                    (asset.Rows.Count > 0 && !assets.Exists(a => a[0] == asset.Rows[0]["AssetID"].ToString()) ? " <a href=\"#\" id=\"addtoassets\">" + tr("Add") + " " + HttpUtility.HtmlEncode(asset.Rows[0]["AssetName"]) + "</a>" : "") + "</div>" + // the ticket's own asset (window.assetid)
                    "<div>SLA: <span id=\"singleslastatus\">" + HttpUtility.HtmlEncode(t["slaname"]) + "</span> <a href=\"#\" id=\"increaseslatime\">" + tr("Alter SLA") + "</a> <a href=\"#\" id=\"addcustomsla\">" + tr("Custom SLA") + "</a> <a href=\"#\" id=\"removesla\">" + tr("Remove SLA") + "</a></div>" +
                    "<div>" + tr("Follow up") + ": <b id=\"followup\">" + (!(t["flagged"] is DBNull) && Convert.ToBoolean(t["flagged"]) ? (((DateTime)followup).Year == 1900 ? tr("No date") : ((DateTime)followup).ToString(GARTATRO.User.Current().DateFormat)) : tr("None")) + "</b>" + lengths + "</div>" +
                    "<a href=\"#\" id=\"duplicateticket\">" + tr("Duplicate ticket") + "</a></div>");
                var u = GARTATRO.User.Current();
                // the ticket's actions, which ticket.js binds: spam (HelpdeskActions2 declarespam, HelpdeskActions despamify), close with a reason
                // (closeticket) or reopen in the default state (changestates), delete, personal (setpersonal), the history (gettickethistory)
                @__w.Write("\r\n    <div id=\"ticketactions\">");
                if (u.IsInRole(GARTATRO.Enums.Permission.SetSpam))
                    @__w.Write(spam ? " <a href=\"#\" id=\"notspam\">" + GARTATRO.Tr.Do("Not spam", GARTATRO.Tr.TranslationEncoding.Html) + "</a>" : " <a href=\"#\" id=\"declarespam\">" + GARTATRO.Tr.Do("Mark as spam", GARTATRO.Tr.TranslationEncoding.Html) + "</a>");
                if (mayChangeState && u.IsInRole(GARTATRO.Enums.Permission.AlterStates))
                    foreach (GARTATRO.Models.State state in GARTATRO.Controllers.StateController.GetCachedStates().Values)
                        if (t["ticketstateid"].ToString() != "1" ? state.StateID == 1 : state.IsDefault)
                            @__w.Write(state.StateID == 1 ? " <input type=\"text\" id=\"closereason\" placeholder=\"" + GARTATRO.Tr.Do("Reason", GARTATRO.Tr.TranslationEncoding.Html) + "\" /> <a href=\"#\" id=\"closeticket2\">" + GARTATRO.Tr.Do("Close ticket", GARTATRO.Tr.TranslationEncoding.Html) + "</a>" : " <a href=\"#\" id=\"reopenticket\" data-state=\"" + state.StateID + "\">" + GARTATRO.Tr.Do("Reopen ticket", GARTATRO.Tr.TranslationEncoding.Html) + "</a>");
                if (u.IsInRole(GARTATRO.Enums.Permission.SetPersonal) && HasEditRights)
                    @__w.Write(" <a href=\"#\" id=\"setpersonal" + (Convert.ToBoolean(t["ispersonal"]) ? "off\"><span>" + GARTATRO.Tr.Do("Unset personal", GARTATRO.Tr.TranslationEncoding.Html) : "on\"><span>" + GARTATRO.Tr.Do("Set personal", GARTATRO.Tr.TranslationEncoding.Html)) + "</span></a>");
                if (u.IsInRole(GARTATRO.Enums.Permission.DeleteTickets))
                    @__w.Write(" <a href=\"#\" id=\"deleteticket\">" + GARTATRO.Tr.Do("Delete ticket", GARTATRO.Tr.TranslationEncoding.Html) + "</a>");
                if (u.IsInRole(GARTATRO.Enums.Permission.AlterKnowledgebaseArticles)) // an article made from the ticket (ticket.js: Knowledgebase/Default.aspx?tickart=)
                    @__w.Write(" <a href=\"#\" id=\"kbarticle\">" + GARTATRO.Tr.Do("Add knowledgebase article", GARTATRO.Tr.TranslationEncoding.Html) + "</a>");
                @__w.Write(" <a href=\"#\" id=\"showhistory\">" + GARTATRO.Tr.Do("History", GARTATRO.Tr.TranslationEncoding.Html) + " (" + historycnt + ")</a>" + (timeworkedon == "" ? "" : " <b>" + GARTATRO.Tr.Do("Time worked on", GARTATRO.Tr.TranslationEncoding.Html) + ":</b> " + timeworkedon));
                @__w.Write("\r\n    <table id=\"tickethistory\"></table></div>");
            }
            else if (mayChangeState && t["ticketstateid"].ToString() != "1") // a user closes their own ticket where Helpdesk setup's clientclose allows (window.canclose)
                @__w.Write("\r\n    <div id=\"ticketactions\"><input type=\"text\" id=\"closereason\" placeholder=\"" + GARTATRO.Tr.Do("Reason", GARTATRO.Tr.TranslationEncoding.Html) + "\" /> <a href=\"#\" id=\"closeticket\">" + GARTATRO.Tr.Do("Close ticket", GARTATRO.Tr.TranslationEncoding.Html) + "</a></div>");
            // the ticket's custom fields (its type's and those added outside it) as the print preview writes them; an agent adds a field
            // outside the type (ticket.js: customfieldselect, then addcustom) and removes one (.removecustomfield: removecustom)
            if (customfields.Rows.Count != 0 || independantCFCount != 0)
                @__w.Write("\r\n    <table id=\"ticketcustomfields\">" + GARTATRO.WS.HelpdeskActions.RenderTicketCustomFields((int)t["ticketid"], (int)t["tickettypeid"]) + "</table>");
            if (GARTATRO.User.Current().IsAgent()) {
                @__w.Write("\r\n    <div id=\"ticketcustomfieldlinks\"><a href=\"#\" id=\"addcustomfield\">" + GARTATRO.Tr.Do("Add custom field", GARTATRO.Tr.TranslationEncoding.Html) + "</a>");
                foreach (DataRow f in GARTATRO.DB.ExecuteDataset("SELECT fieldid FROM htblticketcustomfield WHERE ticketid = @p1 AND fieldid NOT IN (SELECT fieldid FROM htbltickettypecustomfield WHERE tickettypeid = @p2)", GARTATRO.DB.NewDBParameter("@p1", t["ticketid"]), GARTATRO.DB.NewDBParameter("@p2", t["tickettypeid"])).Rows)
                    @__w.Write(" <a href=\"#\" class=\"removecustomfield\" data-fieldid=\"" + f["fieldid"] + "\">" + GARTATRO.Tr.Do("Remove", GARTATRO.Tr.TranslationEncoding.Html) + " " + HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.HDCustomField, GARTATRO.Enums.TranslationAttribute.Name, f["fieldid"].ToString())) + "</a>");
                @__w.Write("</div>");
            }
            // the ticket's events (Load's: those added here and those the calendar links to it) as ticket.js's eventRow writes them, each
            // removed by its .removetask where the agent may alter it, and Add event (#addevent: HelpdeskActions2.aspx?action=addtask)
            @__w.Write("\r\n    <table id=\"ticketevents\">");
            foreach (GARTATRO.Models.Event ev in events)
                @__w.Write("<tr data-id=\"" + ev.EventID + "\"><td><img alt=\"\" src=\"" + GARTATRO.General.PathPrefix() + "images/date" + (ev.IsRepeating ? "_repeat" : "") + ".png\"/></td><td><a class=\"popup\" rel=\"cal||" + ev.EventID + "\" href=\"" + GARTATRO.General.PathPrefix() + "Calendar/Default.aspx?reid=" + ev.EventID + "\">" + HttpUtility.HtmlEncode(ev.Title) + "</a></td><td>" + ev.Start.ToString(GARTATRO.User.Current().ShortDateTimeFormat) + " - " + ev.End.ToString(GARTATRO.User.Current().ShortDateTimeFormat) + "</td><td>" + HttpUtility.HtmlEncode(ev.Description) + "</td><td>" + HttpUtility.HtmlEncode(ev.Creator == null ? "" : ev.Creator.Client.Name) + "</td><td>"
                    + (GARTATRO.Controllers.EventController.IsEventEditable(ev) ? "<a href=\"#\" class=\"removetask\" data-id=\"" + ev.EventID + "\">" + GARTATRO.Tr.Do("Remove", GARTATRO.Tr.TranslationEncoding.Html) + "</a>" : "") + "</td></tr>");
            @__w.Write("</table>" + (GARTATRO.User.Current().IsAgent() && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessCalendar) && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterEvents) ? "<a href=\"#\" id=\"addevent\">" + GARTATRO.Tr.Do("Add event", GARTATRO.Tr.TranslationEncoding.Html) + "</a>" : ""));
            // the live refresh's places (ticket.js: pollticket): who edits the ticket, who is adding a note, the last update, the user's card; and the files' preview
            @__w.Write("\r\n    <div id=\"ticketediting\"></div><div id=\"addingnotes\"></div><div id=\"lastupdate\"></div><div id=\"ticketclient\"></div><div id=\"attachmentdisplay\" style=\"position: fixed; display: none; border: solid 1px grey; padding: 1px; background-color: white;\"></div>");
            @__w.Write("\r\n    <div id=\"ticketdescription\" class=\"notetext\">" + t["calendar"] + t["description"] + descriptionedit + "</div>" + NoteFiles(files.Select("noteid = " + t["noteid"]), t["noteid"]) + "\r\n</div>\r\n<div id=\"notes\">");
            foreach (DataRow dr in notes.Rows) {
                if ((int)dr["notetype"] == (int)GARTATRO.Enums.NoteType.Private && !(subtype == 2 && GARTATRO.User.Current().IsAgent()) && !HasEditRights && dr["userid"].ToString() != GARTATRO.User.Current().UserID.ToString())
                    continue;
                string cls = (int)dr["notetype"] == (int)GARTATRO.Enums.NoteType.Private ? "internalnote" : notes.Columns.Contains("dtype") && dr["dtype"].ToString() == "-2" ? "outsidenote" : "publicnote";
                @__w.Write("\r\n    <div id=\"notenr" + dr["noteid"] + "\" class=\"noteblock\" data-nid=\"" + dr["noteid"] + "\"><div class=\"" + cls + "\">");
                @__w.Write("<div class=\"noteheader\"><img class=\"ticketispersonal\" alt=\"\" src=\"" + GARTATRO.General.PathPrefix() + "images/imessage-32.png\" width=\"32\" height=\"32\"" + (Convert.ToBoolean(t["ispersonal"]) ? "" : " style=\"display: none;\"") + " title=\"" + GARTATRO.Tr.Do("Ticket is personal", GARTATRO.Tr.TranslationEncoding.Html) + "\"/> <b>" + HttpUtility.HtmlEncode(dr["Displayname"]) + "</b> <span>" + HttpUtility.HtmlEncode(((DateTime)dr["date"]).ToString(GARTATRO.User.Current().DateFormat + " HH:mm")) + "</span>");
                bool isagent = GARTATRO.User.Current().IsAgent();
                if ((isagent || dr["userid"].ToString() == GARTATRO.User.Current().UserID.ToString()) && notes.Columns.Contains("edited") && Equals(dr["edited"], true) && subtype < 3) // as TicketNotes.aspx: its edit history (ticket.js's .editnotehistory)
                    @__w.Write(" <a href=\"#\" class=\"editnotehistory\" data-id=\"" + dr["noteid"] + "\">" + GARTATRO.Tr.Do("Note editing history", GARTATRO.Tr.TranslationEncoding.Html) + "</a>");
                if ((isagent && dr["agentid"].ToString() == "" && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditClientNotes)) || (isagent && dr["agentid"].ToString() != "" && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditOtherAgentsNotes)) || (((isagent && dr["agentid"].ToString() == GARTATRO.User.Current().AgentID.ToString()) || dr["userid"].ToString() == GARTATRO.User.Current().UserID.ToString()) && subtype < 3))
                    @__w.Write(" <a href=\"#\" class=\"editnote\" data-id=\"" + dr["noteid"] + "\">" + GARTATRO.Tr.Do("Edit note", GARTATRO.Tr.TranslationEncoding.Html) + "</a>");
                if (isagent && subtype < 3) // the time worked on the note (ticket.js's .settimeworked), where its ticket type counts it
                    @__w.Write(" <a href=\"#\" class=\"settimeworked\" data-nid=\"" + dr["noteid"] + "\"" + (Convert.ToBoolean(t["timeworked"]) ? "" : " style=\"display: none;\"") + ">" + GARTATRO.Tr.Do("Set time worked on", GARTATRO.Tr.TranslationEncoding.Html) + "</a>");
                @__w.Write("</div>");
                @__w.Write("<div class=\"notetext\" data-noteid=\"" + dr["noteid"] + "\">" + (notes.Columns.Contains("calendar") ? dr["calendar"] : "") + dr["note"] + (notes.Columns.Contains("appendage") ? dr["appendage"] : "") + "</div>");
                if (isagent && dr["timeworked"].ToString() != "") {
                    int worked = int.Parse(dr["timeworked"].ToString());
                    @__w.Write("<div class=\"notetimeworked\"><b>" + GARTATRO.Tr.Do("Worked on", GARTATRO.Tr.TranslationEncoding.Html) + ":</b> " + (worked / 1440 != 0 ? worked / 1440 + "&nbsp;" + GARTATRO.Tr.Do("days", GARTATRO.Tr.TranslationEncoding.Html) + " " : "") + (worked / 60 % 24 != 0 ? worked / 60 % 24 + "&nbsp;" + GARTATRO.Tr.Do("hours", GARTATRO.Tr.TranslationEncoding.Html) + " " : "") + (worked % 60 != 0 ? worked % 60 + "&nbsp;" + GARTATRO.Tr.Do("minutes", GARTATRO.Tr.TranslationEncoding.Html) + " " : "") + "(" + HttpUtility.HtmlEncode(dr["timeworkedname"]) + ")</div>");
                }
                @__w.Write(NoteFiles(notes.Columns.Contains("files") ? ((DataTable)dr["files"]).Select() : new DataRow[0], dr["noteid"]) + "</div></div>");
            }
            @__w.Write("\r\n</div>\r\n");
            if (mayaddnote) {
                @__w.Write("<div id=\"frmaddnote\">\r\n");
                @__w.Write("    <input type=\"hidden\" name=\"tid\" value=\"" + t["ticketid"] + "\" />\r\n    <input type=\"hidden\" name=\"inlineattachments\" value=\"0\" />\r\n    <input type=\"hidden\" name=\"templateattachments\" value=\"0\" />\r\n");
                @__w.Write("    <select id=\"notetype\" name=\"notetype\"><option value=\"1\">" + GARTATRO.Tr.Do("Public note", GARTATRO.Tr.TranslationEncoding.Html) + "</option>");
                if (GARTATRO.User.Current().IsAgent() && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.CreateInternalNotes))
                    @__w.Write("<option value=\"2\">" + GARTATRO.Tr.Do("Internal note", GARTATRO.Tr.TranslationEncoding.Html) + "</option>");
                @__w.Write("</select>\r\n");
                if (GARTATRO.User.Current().IsAgent() && mayChangeState) {
                    // the ticket's new state, which AddNote sets with the note (notestatechange; -1 leaves it)
                    @__w.Write("    <label for=\"notestatechange\">" + GARTATRO.Tr.Do("New ticket state", GARTATRO.Tr.TranslationEncoding.Html) + "</label> <select id=\"notestatechange\" name=\"notestatechange\"><option value=\"-1\"></option>");
                    foreach (GARTATRO.Models.State state in GARTATRO.Controllers.StateController.GetCachedStates().Values)
                        if (state.ReplacementID == 0 || state.ReplacementID == state.StateID)
                            @__w.Write("<option value=\"" + state.StateID + "\">" + HttpUtility.HtmlEncode(state.GetNameTranslation(GARTATRO.User.Current().Lang)) + "</option>");
                    @__w.Write("</select>\r\n");
                }
                @__w.Write("    <textarea id=\"txtmail\" name=\"txtmail\" rows=\"6\" cols=\"80\"></textarea>\r\n    <input type=\"file\" name=\"attachment\" />\r\n");
                @__w.Write("    <input type=\"submit\" id=\"sendnote\" class=\"btn\" value=\"" + GARTATRO.Tr.Do("Add note", GARTATRO.Tr.TranslationEncoding.Html) + "\" formmethod=\"post\" formenctype=\"multipart/form-data\" formaction=\"" + GARTATRO.General.PathPrefix() + "helpdesk/HelpdeskActions2.aspx?action=sendmessage\" />\r\n</div>\r\n");
            }
        }

        // a note's files (TicketNotes.aspx), or the ticket's own (its description's note: New ticket's files, a duplicate's copied
        // files): each downloaded through getattachement, deleted by ticket.js's .delAttachment
        private string NoteFiles(DataRow[] files, object noteid) {
            string html = "<div class=\"notefiles\">";
            foreach (DataRow attach in files)
                if (!Convert.ToBoolean(attach["deleted"]))
                    html += "<div class=\"attach\"><a data-fid=\"" + attach["fileid"] + "\" href=\"HelpdeskActions.aspx?action=getattachement&amp;fileuid=" + HttpUtility.UrlEncode(attach["uid"].ToString()) + "&amp;nid=" + noteid + "\">" + HttpUtility.HtmlEncode(attach["filename"]) + "</a>" + (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.DeleteAttachments) ? " <a class=\"delAttachment\" href=\"#\" data-id=\"" + attach["attachmentid"] + "\" data-fileid=\"" + attach["fileid"] + "\">" + GARTATRO.Tr.Do("Delete", GARTATRO.Tr.TranslationEncoding.Html) + "</a>" : "") + "</div>";
            return html + "</div>";
        }

        private void @__BuildControlTree(global::ASP.helpdesk_ticket_aspx @__ctrl) {
            @__ctrl.Title = "";
            @__ctrl.MasterPageFile = "~/helpdesk/helpdesk.master";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            this.AddContentTemplate("helpdeskhead", new CompiledTemplateBuilder(new BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("helpdeskcontent", new CompiledTemplateBuilder(new BuildTemplateMethod(this.@__BuildControlContent2)));
        }

        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.helpdesk_ticket_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }

        public override int GetTypeHashCode() {
            return 1930452137;
        }

        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
