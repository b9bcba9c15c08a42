// ~/helpdesk/HelpdeskActions.aspx, the helpdesk's actions page: what none of the 20 pieces of its generated class
// ASP.helpdesk_helpdeskactions_aspx and the 5 of its code-behind helpdesk_HelpdeskActions holds. Written from them: the
// constructor, the form fields and strdata their builders and renders use, the tracing helpers' methods, the builders of
// the forms whose render a piece holds (edittickfrm, editnotehistoryfrm, selecttemplatefrm), the forms that no piece holds
// (frmAssignTicket: ?action=assigntickets, submitemailfrm: ?action=submitemail, the unnamed form __control2: the custom
// fields' rows of ?action=getcustfields, which the new ticket page and the ticket's edit form execute inside their own form)
// and the page's render, which draws the form of the action asked for (userconfig's, the user's own data, too).
namespace ASP
{
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public partial class helpdesk_helpdeskactions_aspx
    {
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

        public helpdesk_helpdeskactions_aspx()
        {
            this.AppRelativeVirtualPath = "~/helpdesk/HelpdeskActions.aspx";
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
        }

        private HtmlForm __BuildForm(string id, RenderMethod render)
        {
            HtmlForm form = new HtmlForm();
            form.ID = id;
            form.Method = "post";
            form.Enctype = "multipart/form-data";
            form.Attributes["class"] = "frmConfigPopup";
            form.SetRenderMethodDelegate(render);
            return form;
        }

        private HtmlForm __BuildControledittickfrm() { return this.edittickfrm = __BuildForm("edittickfrm", this.__Renderedittickfrm); }

        private HtmlForm __BuildControleditnotehistoryfrm() { return this.editnotehistoryfrm = __BuildForm("editnotehistoryfrm", this.__Rendereditnotehistoryfrm); }

        private HtmlForm __BuildControlselecttemplatefrm() { return this.selecttemplatefrm = __BuildForm("selecttemplatefrm", this.__Renderselecttemplatefrm); }

        private HtmlForm __BuildControlfrmAssignTicket() { return this.frmAssignTicket = __BuildForm("frmAssignTicket", this.__RenderfrmAssignTicket); }

        private HtmlForm __BuildControlsubmitemailfrm() { return this.submitemailfrm = __BuildForm("submitemailfrm", this.__Rendersubmitemailfrm); }

        private HtmlForm __BuildControl__control2()
        {
            HtmlForm form = new HtmlForm();
            form.SetRenderMethodDelegate(this.__Render__control2);
            return form;
        }

        // The agents to assign the tickets to (AssignAgentToTickets reads agentid, subscr, subscr2).
        private void __RenderfrmAssignTicket(HtmlTextWriter __w, Control parameterContainer)
        {
            DataTable agents = GARTATRO.DB.ExecuteDataset("SELECT htblagents.agentid, htblusers.name FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblusers.userid > 0 AND htblagents.active = 1 ORDER BY htblusers.name");
            __w.Write("\r\n<dl id=\"selectagent\">");
            foreach (DataRow agent in agents.Rows)
            {
                __w.Write("\r\n    <dd data-aid=\"" + agent["agentid"] + "\">" + HttpUtility.HtmlEncode(agent["name"]) + "</dd>");
            }
            __w.Write("\r\n</dl>\r\n<input type=\"hidden\" id=\"agentid\" name=\"agentid\" value=\"" + (Request["me"] == "1" ? GARTATRO.User.Current().AgentID.ToString() : "") + "\" />");
            // the assigning agent's own subscription (subscr: 0 none), chosen as the team dialog (frmChangeteams) offers it
            __w.Write("\r\n<p style=\"margin-bottom: 5px; font-weight: bold;\">" + GARTATRO.Tr.Do("Set self as subscriber type") + "</p>\r\n<table style=\"white-space: nowrap; margin-left: 10px;\">");
            foreach (string[] type in new[] { new[] { "1", "Secondary agent", "agent.png" }, new[] { "2", "Limited to internal notes", "note.gif" }, new[] { "3", "Can only view ticket", "eye.png" }, new[] { "0", "Don't subscribe", "delete16.png" } })
                __w.Write("\r\n    <tr><td data-type=\"" + type[0] + "\" class=\"subscriptionitempop\"" + (type[0] == "1" ? " style=\"color: #fff; background-color: #39F;\"" : "") + "><img align=\"absbottom\" alt=\"\" src=\"" +
                    GARTATRO.General.PathPrefix() + "images/" + type[2] + "\" width=\"16\" height=\"16\" />&nbsp;" + GARTATRO.Tr.Do(type[1]) + "</td></tr>");
            __w.Write("\r\n</table>\r\n<input type=\"hidden\" id=\"subscr\" name=\"subscr\" value=\"1\" />\r\n<input type=\"hidden\" id=\"subscr2\" name=\"subscr2\" value=\"0\" />\r\n");
        }

        // The first run's e-mail and language of the user (changeformlanguage reads email, language).
        private void __Rendersubmitemailfrm(HtmlTextWriter __w, Control parameterContainer)
        {
            object email = GARTATRO.DB.ExecuteScalar("SELECT email FROM htblusers WHERE userid = @p1", GARTATRO.DB.NewDBParameter("@p1", GARTATRO.User.Current().UserID));
            __w.Write("\r\n<table>\r\n    <tr>\r\n        <td><label for=\"email\">" + GARTATRO.Tr.Do("E-mail") + ":</label></td>");
            __w.Write("\r\n        <td><input type=\"text\" id=\"email\" name=\"email\" value=\"" + HttpUtility.HtmlEncode(email) + "\" /></td>\r\n    </tr>");
            __w.Write("\r\n    <tr>\r\n        <td><label for=\"language\">" + GARTATRO.Tr.Do("Language") + ":</label></td>\r\n        <td><select id=\"language\" name=\"language\">");
            var languages = (System.Collections.Generic.Dictionary<int, GARTATRO.Models.LanguageModel>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Languages);
            foreach (GARTATRO.Models.LanguageModel language in languages.Values)
            {
                if (!language.Enabled) continue;
                __w.Write("\r\n            <option value=\"" + language.Id + "\"" + ((int)GARTATRO.User.Current().Lang == language.Id ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(language.Name) + "</option>");
            }
            __w.Write("\r\n        </select></td>\r\n    </tr>\r\n</table>\r\n");
        }

        // The custom fields of a ticket (?ticketid=) or of a ticket type (?typeid=), one input c_<fieldid> each (a select of the
        // field's values where it has values; class required where the type requires it on creation, or on closing in the form that
        // closes the ticket, ?closing=1), labelled with the field's name, as the ticket's save (UpdateTicket) and a new ticket's
        // (ProcessNewTicket) read them.
        private void __Render__control2(HtmlTextWriter __w, Control parameterContainer)
        {
            int ticketid, typeid;
            int.TryParse(Request["ticketid"], out ticketid);
            if (!int.TryParse(Request["typeid"], out typeid) && ticketid > 0)
                typeid = (int)GARTATRO.DB.ExecuteScalar("SELECT tickettypeid FROM htblticket WHERE ticketid = @p1", GARTATRO.DB.NewDBParameter("@p1", ticketid));
            DataTable fields = GARTATRO.DB.ExecuteDataset(@"SELECT htblcustomfields.fieldid, htblcustomfields.name, htblcustomfields.defvalue, htblcustomfields.type, htbltickettypecustomfield.agentonly, htbltickettypecustomfield.requiredoncreation, htbltickettypecustomfield.requiredonclosing,
                    (SELECT [data] FROM htblticketcustomfield WHERE htblticketcustomfield.ticketid = @p2 AND htblticketcustomfield.fieldid = htblcustomfields.fieldid) AS [data]
                    FROM htbltickettypecustomfield INNER JOIN htblcustomfields ON htblcustomfields.fieldid = htbltickettypecustomfield.fieldid
                    WHERE htbltickettypecustomfield.tickettypeid = @p1 ORDER BY htbltickettypecustomfield.orderindex",
                GARTATRO.DB.NewDBParameter("@p1", typeid), GARTATRO.DB.NewDBParameter("@p2", ticketid));
            foreach (DataRow field in fields.Rows)
            {
                if (!GARTATRO.User.Current().IsAgent() && field["agentonly"].ToString() == "True") continue;
                string value = ticketid > 0 ? field["data"].ToString() : field["defvalue"].ToString();
                __w.Write("\r\n<tr class=\"customfieldrow\" data-fieldid=\"" + field["fieldid"] + "\">\r\n    <td><label for=\"c_" + field["fieldid"] + "\">" + HttpUtility.HtmlEncode(field["name"]) + ":</label></td>");
                string required = field["requiredoncreation"].ToString() == "True" || (Request["closing"] == "1" && field["requiredonclosing"].ToString() == "True") ? " class=\"required\"" : "";
                GARTATRO.Enums.CustomFieldType type = (GARTATRO.Enums.CustomFieldType)System.Convert.ToInt32(field["type"]);
                if (type == GARTATRO.Enums.CustomFieldType.Combobox || type == GARTATRO.Enums.CustomFieldType.Radiobuttons || type == GARTATRO.Enums.CustomFieldType.ColorCombobox || type == GARTATRO.Enums.CustomFieldType.MultiSelect) // the values to choose from
                {
                    __w.Write("\r\n    <td><select id=\"c_" + field["fieldid"] + "\" name=\"c_" + field["fieldid"] + "\"" + required + (type == GARTATRO.Enums.CustomFieldType.MultiSelect ? " multiple=\"multiple\"" : "") + "><option value=\"\"></option>");
                    foreach (DataRow option in GARTATRO.DB.ExecuteDataset("SELECT value FROM htblcustomfieldvalues WHERE fieldid = @p1 AND value <> 'Filled In' ORDER BY fieldvalueid", GARTATRO.DB.NewDBParameter("@p1", field["fieldid"])).Rows)
                        __w.Write("<option" + (option["value"].ToString() == value ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(option["value"]) + "</option>");
                    __w.Write("</select></td>\r\n</tr>");
                }
                else
                    __w.Write("\r\n    <td><input type=\"text\" id=\"c_" + field["fieldid"] + "\" name=\"c_" + field["fieldid"] + "\"" + required + " value=\"" + HttpUtility.HtmlEncode(value) + "\" /></td>\r\n</tr>");
            }
        }

        // The page: the form of the action asked for (a dialog's GET); a post answers from the logic alone.
        private void __Render__control1(HtmlTextWriter __w, Control parameterContainer)
        {
            if (IsPostBack) return;
            string action = (Request["action"] ?? "").ToLower();
            if (action == "jumptoticket") // the master's Go to ticket: the number its post reads (ticknr), the page's post (__VIEWSTATE)
                __w.Write("<form method=\"post\" action=\"HelpdeskActions.aspx?action=jumptoticket\"><input type=\"hidden\" name=\"__VIEWSTATE\" value=\"\" />" +
                    "<label for=\"ticknr\">" + GARTATRO.Tr.Do("Ticket") + " #</label> <input type=\"text\" id=\"ticknr\" name=\"ticknr\" class=\"required\" /></form>");
            if (action == "userconfig") __Renderuserconfig(__w);
            foreach (Control form in parameterContainer.Controls)
            {
                if (!(form is HtmlForm) || System.Array.IndexOf(FormActions(form.ID), action) == -1) continue;
                if (form.ID == null) __Render__control2(__w, form); // rows for the calling page's own form (Server.Execute)
                else form.RenderControl(__w);
            }
        }

        // The gear's Configured user info: the user's own htblusers row as Helpdesk users' Edit shows it, read only.
        private void __Renderuserconfig(HtmlTextWriter __w)
        {
            DataRow user = GARTATRO.DB.ExecuteDataset("SELECT * FROM htblusers WHERE userid = @p1", GARTATRO.DB.NewDBParameter("@p1", GARTATRO.User.Current().UserID)).Rows[0];
            __w.Write("<form id=\"userconfigfrm\" class=\"frmConfigPopup\">\r\n<table>");
            foreach (string[] field in new[] { new[] { "name", "Displayname" }, new[] { "email", "E-mail" }, new[] { "username", "Domain" }, new[] { "description", "Description" }, new[] { "address", "Address" },
                new[] { "telephone", "Telephone" }, new[] { "mobile", "Mobile" }, new[] { "fax", "Fax" }, new[] { "company", "Company" }, new[] { "department", "Department" }, new[] { "info", "Additional info" } })
                __w.Write("\r\n    <tr><td valign=\"top\">" + GARTATRO.Tr.Do(field[1]) + ":&nbsp;</td><td>" + HttpUtility.HtmlEncode((field[0] == "username" ? user["userdomain"] + "\\" : "") + user[field[0]]) + "</td></tr>");
            __w.Write("\r\n</table>\r\n</form>\r\n");
        }

        private static string[] FormActions(string form)
        {
            switch (form)
            {
                case null: return new[] { "getcustfields" };
                case "frmAssignTicket": return new[] { "assigntickets" };
                case "frmchangetypes": return new[] { "changetypes" };
                case "frmchangepriorities": return new[] { "changepriorities" };
                case "frmrenamefilter": return new[] { "renamefiler" };
                case "addassetfrm": return new[] { "addasset" };
                case "edittickfrm": return new[] { "savefrmticket" };
                case "selectknowledgefrm": return new[] { "selectknowledge" };
                case "editnotefrm": return new[] { "editnote" };
                case "frmedittickclient": return new[] { "edittickclient" };
                case "editnotehistoryfrm": return new[] { "editnotehistory", "editdescriptionhistory" };
                case "changeslafrm": return new[] { "changesla" };
                case "customslafrm": return new[] { "customsla" };
                case "customfieldselect": return new[] { "getticketcustfields" };
                case "duplicateticketfrm": return new[] { "duplicateticket" };
                case "addfromoutsidefrm": return new[] { "addfromoutside" };
                case "addassetnewticketfrm": return new[] { "addassetnewticket" };
                case "selectclientfrm": return new[] { "selectclient", "addccclient", "mergewithaduser", "transferfromuser" };
                case "removeccclientfrm": return new[] { "removeccclient" };
                case "frmSelectSubscriber": return new[] { "selectsubscriber", "selectsubscribers", "assignnewticket" };
                case "submitemailfrm": return new[] { "submitemail" };
                case "selecttemplatefrm": return new[] { "selecttemplate" };
                case "changefooterfrm": return new[] { "changefooter" };
                case "frmAddSubscription": return new[] { "addsubscription", "addmultiplesubscription" };
                case "frmAddCustomFollowup": return new[] { "addcustomfollowup", "addmulticustomfollowup" };
                case "addtemplatefrm": return new[] { "addnewtemplate" };
                case "addclientfrm": return new[] { "addclient" };
                case "frmChangeteams": return new[] { "changeteams" };
                case "frmEditDescription": return new[] { "editdescription" };
                case "editsubjecthistoryfrm": return new[] { "editsubjecthistory" };
                case "settimeworkedfrm": return new[] { "settimeworked" };
                case "selectcustomfieldsfrm": return new[] { "selectcustomfields" };
                case "frmchangetemplatetext": return new[] { "edittemplate" };
                default: return new string[0];
            }
        }
    }
}

// helpdesk_HelpdeskActions, the code-behind: what its five pieces don't hold (the page asks for the session; the forms'
// fields; strdata, which the logic fills for the note dialogs) and the render of frmedittickclient, whose body its
// getfrmedittickclient writes.
public partial class helpdesk_HelpdeskActions : System.Web.SessionState.IRequiresSessionState
{
    protected string strdata = "";
    protected System.Web.UI.HtmlControls.HtmlForm frmAssignTicket, frmchangetypes, frmchangepriorities, frmrenamefilter, addassetfrm, edittickfrm,
        selectknowledgefrm, editnotefrm, frmedittickclient, editnotehistoryfrm, changeslafrm, customslafrm, addfromoutsidefrm, addassetnewticketfrm,
        selectclientfrm, removeccclientfrm, frmSelectSubscriber, changefooterfrm, frmAddSubscription, frmAddCustomFollowup, addtemplatefrm,
        addclientfrm, frmChangeteams, frmEditDescription, editsubjecthistoryfrm, settimeworkedfrm, selectcustomfieldsfrm, frmchangetemplatetext;

    protected void __Renderfrmedittickclient(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
    {
        __w.Flush();
        getfrmedittickclient();
    }
}
