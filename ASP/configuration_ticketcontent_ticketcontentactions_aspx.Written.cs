// What none of the three pieces of ASP.configuration_ticketcontent_ticketcontentactions_aspx holds (the generated class of
// ~/configuration/TicketContent/TicketContentActions.aspx): its constructor, its control tree (the thirteen dialogs' forms in the order
// its main render method shows them), the forms of the dialogs whose builders and render methods stand in no piece (the team's
// ticket types, a new ticket type, state, priority and custom field, a type's custom fields, a template's text), written in their
// plainest working form from the fields their save handlers read (GARTATRO.CF.TicketContentActions), and the Page Inspector's
// trace hooks (Visual Studio's tracer is not here: they do nothing).
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public partial class configuration_ticketcontent_ticketcontentactions_aspx : System.Web.SessionState.IRequiresSessionState {

        protected HtmlForm alterteamstypesfrm, addtickettypefrm, addticketstatefrm, addpriorityfrm, addcustomfieldfrm, altertypecustomfieldsfrm,
            frmchangetemplatetext, addtemplatefrm, addvaluefrm, deltickettypefrm, addtemplatecategoryfrm, addsourcefrm, delsourcefrm;

        public configuration_ticketcontent_ticketcontentactions_aspx() {
            this.AppRelativeVirtualPath = "~/configuration/TicketContent/TicketContentActions.aspx";
        }

        private void __PageInspector_BeginRenderTracing(object[] parameters) { }

        private void __PageInspector_EndRenderTracing(object[] parameters) { }

        private void __PageInspector_SetTraceData(object[] parameters) { }

        private HtmlForm __BuildForm(string id, RenderMethod render) {
            HtmlForm form = new HtmlForm();
            form.ID = id;
            form.Method = "post";
            form.Enctype = "multipart/form-data";
            form.Attributes["class"] = "frmConfigPopup";
            form.SetRenderMethodDelegate(render);
            return form;
        }

        private void __BuildControlTree(configuration_ticketcontent_ticketcontentactions_aspx @__ctrl) {
            @__ctrl.EnableViewState = false;
            IParserAccessor parser = @__ctrl;
            parser.AddParsedSubObject(alterteamstypesfrm = __BuildForm("alterteamstypesfrm", __Renderalterteamstypesfrm));
            parser.AddParsedSubObject(addtickettypefrm = __BuildForm("addtickettypefrm", __Renderaddtickettypefrm));
            parser.AddParsedSubObject(addticketstatefrm = __BuildForm("addticketstatefrm", __Renderaddticketstatefrm));
            parser.AddParsedSubObject(addpriorityfrm = __BuildForm("addpriorityfrm", __Renderaddpriorityfrm));
            parser.AddParsedSubObject(addcustomfieldfrm = __BuildForm("addcustomfieldfrm", __Renderaddcustomfieldfrm));
            parser.AddParsedSubObject(altertypecustomfieldsfrm = __BuildForm("altertypecustomfieldsfrm", __Renderaltertypecustomfieldsfrm));
            parser.AddParsedSubObject(frmchangetemplatetext = __BuildForm("frmchangetemplatetext", __Renderfrmchangetemplatetext));
            parser.AddParsedSubObject(__BuildControladdtemplatefrm());
            parser.AddParsedSubObject(__BuildControladdvaluefrm());
            parser.AddParsedSubObject(@__BuildControldeltickettypefrm());
            parser.AddParsedSubObject(@__BuildControladdtemplatecategoryfrm());
            parser.AddParsedSubObject(@__BuildControladdsourcefrm());
            parser.AddParsedSubObject(@__BuildControldelsourcefrm());
            @__ctrl.SetRenderMethodDelegate(new RenderMethod(this.__Render__control1));
        }

        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
        }

        static string Encode(object value) {
            return HttpUtility.HtmlEncode(Convert.ToString(value));
        }

        private void __Renderalterteamstypesfrm(HtmlTextWriter __w, Control parameterContainer) {
            DataTable types = GARTATRO.DB.ExecuteDataset("SELECT htbltickettypes.tickettypeid, htbltickettypes.typename, (SELECT COUNT(*) FROM htbltickettypeteams WHERE htbltickettypeteams.tickettypeid = htbltickettypes.tickettypeid AND htbltickettypeteams.teamid = @p1) AS chosen FROM htbltickettypes ORDER BY typename",
                GARTATRO.DB.NewDBParameter("@p1", int.Parse(Request["id"])));
            __w.Write("\r\n        <table>");
            foreach (DataRow type in types.Rows) {
                __w.Write("\r\n            <tr><td><input type=\"checkbox\" name=\"typeids\" id=\"type" + Encode(type["tickettypeid"]) + "\" value=\"" + Encode(type["tickettypeid"]) + "\"" + (Convert.ToInt32(type["chosen"]) > 0 ? " checked=\"checked\"" : "") + "/></td>");
                __w.Write("<td><label for=\"type" + Encode(type["tickettypeid"]) + "\">" + Encode(type["typename"]) + "</label></td></tr>");
            }
            __w.Write("\r\n        </table>\r\n        <input type=\"hidden\" id=\"id\" name=\"id\" value=\"" + Encode(Request["id"]) + "\"/>\r\n    ");
        }

        private void __Renderaddtickettypefrm(HtmlTextWriter __w, Control parameterContainer) {
            __w.Write("\r\n        <table>\r\n            <tr><td><label for=\"typename\">Name:</label></td><td><input type=\"text\" id=\"typename\" name=\"typename\" class=\"required\"/></td></tr>");
            __w.Write("\r\n            <tr><td><label for=\"icon\">Icon:</label></td><td><select id=\"icon\" name=\"icon\">");
            foreach (string icon in icons)
                __w.Write("<option value=\"" + Encode(icon) + "\">" + Encode(icon) + "</option>");
            __w.Write("</select></td></tr>\r\n            <tr><td><label for=\"defteam\">Team:</label></td><td><select id=\"defteam\" name=\"defteam\">");
            foreach (DataRow team in GARTATRO.DB.ExecuteDataset("SELECT teamid, teamname FROM htblteams ORDER BY teamname").Rows)
                __w.Write("<option value=\"" + Encode(team["teamid"]) + "\">" + Encode(team["teamname"]) + "</option>");
            __w.Write("</select></td></tr>\r\n            <tr><td><label for=\"defagent\">Agent:</label></td><td><select id=\"defagent\" name=\"defagent\"><option value=\"0\">None</option>");
            foreach (DataRow agent in GARTATRO.DB.ExecuteDataset("SELECT htblagents.agentid, htblusers.name FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblagents.active = 1 ORDER BY htblusers.name").Rows)
                __w.Write("<option value=\"" + Encode(agent["agentid"]) + "\">" + Encode(agent["name"]) + "</option>");
            __w.Write("</select></td></tr>\r\n            <tr><td><label for=\"defnotetype\">Default note type:</label></td><td><select id=\"defnotetype\" name=\"defnotetype\"><option value=\"1\">Public</option><option value=\"2\">Internal</option></select></td></tr>");
            __w.Write("\r\n            <tr><td><label for=\"initialdescription\">Initial description:</label></td><td><select id=\"initialdescription\" name=\"initialdescription\"><option value=\"1\">Required</option><option value=\"2\">Optional</option><option value=\"3\">Not needed</option></select></td></tr>");
            __w.Write("\r\n            <tr><td><label for=\"extraticketoptions\">Extra ticket options:</label></td><td><select id=\"extraticketoptions\" name=\"extraticketoptions\"><option value=\"1\">Visible</option><option value=\"2\">Only for agents</option><option value=\"3\">Not visible</option></select></td></tr>");
            __w.Write("\r\n            <tr><td></td><td><input type=\"checkbox\" id=\"ignoredefaultstate\" name=\"ignoredefaultstate\"/><label for=\"ignoredefaultstate\">Ignore the default state</label><br/>");
            __w.Write("<input type=\"checkbox\" id=\"timeworked\" name=\"timeworked\"/><label for=\"timeworked\">Time worked</label><br/>");
            __w.Write("<input type=\"checkbox\" id=\"addccusers\" name=\"addccusers\"/><label for=\"addccusers\">CC users</label><br/>");
            __w.Write("<input type=\"checkbox\" id=\"initialpriority\" name=\"initialpriority\"/><label for=\"initialpriority\">Initial priority</label></td></tr>");
            __w.Write("\r\n        </table>\r\n        <input type=\"hidden\" id=\"chksm\" name=\"chksm\"/>\r\n    ");
        }

        private void __Renderaddticketstatefrm(HtmlTextWriter __w, Control parameterContainer) {
            __w.Write("\r\n        <table>\r\n            <tr><td><label for=\"statename\">Name:</label></td><td><input type=\"text\" id=\"statename\" name=\"statename\" class=\"required\"/></td></tr>");
            __w.Write("\r\n            <tr><td><label for=\"description\">Description:</label></td><td><input type=\"text\" id=\"description\" name=\"description\"/></td></tr>");
            __w.Write("\r\n            <tr><td><label for=\"color\">Color:</label></td><td><input type=\"text\" id=\"color\" name=\"color\" value=\"#FFFFFF\"/></td></tr>");
            __w.Write("\r\n            <tr><td></td><td><input type=\"checkbox\" id=\"trackaswork\" name=\"trackaswork\" checked=\"checked\"/><label for=\"trackaswork\">Track as work</label></td></tr>");
            __w.Write("\r\n        </table>\r\n        <input type=\"hidden\" id=\"chksm\" name=\"chksm\"/>\r\n    ");
        }

        private void __Renderaddpriorityfrm(HtmlTextWriter __w, Control parameterContainer) {
            __w.Write("\r\n        <table>\r\n            <tr><td><label for=\"priority\">Name:</label></td><td><input type=\"text\" id=\"priority\" name=\"priority\" class=\"required\"/></td></tr>");
            __w.Write("\r\n            <tr><td><label for=\"color\">Color:</label></td><td><input type=\"text\" id=\"color\" name=\"color\" value=\"#FFFFFF\"/></td></tr>");
            __w.Write("\r\n        </table>\r\n        <input type=\"hidden\" id=\"chksm\" name=\"chksm\"/>\r\n    ");
        }

        private void __Renderaddcustomfieldfrm(HtmlTextWriter __w, Control parameterContainer) {
            __w.Write("\r\n        <table>\r\n            <tr><td><label for=\"name\">Name:</label></td><td><input type=\"text\" id=\"name\" name=\"name\" class=\"required\"/></td></tr>");
            __w.Write("\r\n            <tr><td><label for=\"labeltext\">Info:</label></td><td><input type=\"text\" id=\"labeltext\" name=\"labeltext\"/></td></tr>");
            __w.Write("\r\n            <tr><td><label for=\"type\">Type:</label></td><td><select id=\"type\" name=\"type\">");
            foreach (GARTATRO.Enums.CustomFieldType type in Enum.GetValues(typeof(GARTATRO.Enums.CustomFieldType)))
                __w.Write("<option value=\"" + (int)type + "\">" + Encode(GARTATRO.Enums.CustomFieldTypeMethods.GetDescription(type)) + "</option>");
            __w.Write("</select></td></tr>\r\n            <tr><td></td><td><input type=\"checkbox\" id=\"show\" name=\"show\"/><label for=\"show\">Show</label></td></tr>");
            for (int i = 1; i < 6; i++)
                __w.Write("\r\n            <tr><td>" + (i == 1 ? "Values:" : "") + "</td><td><input type=\"hidden\" class=\"colors\" name=\"color" + i + "\"/><input type=\"hidden\" class=\"colors2\" name=\"color2" + i + "\"/><input type=\"text\" name=\"val" + i + "\"/></td></tr>");
            __w.Write("\r\n        </table>\r\n        <input type=\"hidden\" id=\"nroffields\" name=\"nroffields\" value=\"5\"/>\r\n        <input type=\"hidden\" id=\"chksm\" name=\"chksm\"/>\r\n    ");
        }

        private void __Renderaltertypecustomfieldsfrm(HtmlTextWriter __w, Control parameterContainer) {
            __w.Write("\r\n        <div id=\"typecustomfields\"></div>\r\n        <input type=\"hidden\" id=\"id\" name=\"id\" value=\"" + Encode(Request["id"]) + "\"/>\r\n    ");
        }
    }
}
