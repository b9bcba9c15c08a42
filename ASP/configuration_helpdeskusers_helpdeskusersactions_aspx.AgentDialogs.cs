/*
 * Builds the popup forms of the helpdesk user actions page. Each is an HtmlForm whose body is
 * written by a render delegate rather than by child controls. Each __BuildControl method creates
 * its form through CreatePopupForm, stores it in the matching page field and returns it. The
 * paired __Render method then runs at render time: it reads the request's id (and, when copying,
 * senddata), queries with it as @p1 and writes markup. The copy and transfer forms share
 * WriteAgentOptions for their agent list and echo id back in a hidden input for the next post.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace ASP
{
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : global::configuration_HelpdeskUsers_HelpdeskUsersActions, IHttpHandler
    {
        private const string TeamTicketTypesQuery = "SELECT tickettypeid, typename, icon, checked FROM \r\n                                                (SELECT tickettypeid, typename, icon, 0 AS checked\r\n                                                FROM htbltickettypes WHERE (tickettypeid NOT IN (SELECT tickettypeid FROM htbltickettypeteams))\r\n                                                UNION\r\n                                                SELECT htbltickettypes_1.tickettypeid, htbltickettypes_1.typename, htbltickettypes_1.icon, 1 AS checked\r\n                                                FROM htbltickettypes AS htbltickettypes_1 INNER JOIN\r\n                                                htbltickettypeteams AS htbltickettypeteams_1 ON htbltickettypes_1.tickettypeid = htbltickettypeteams_1.tickettypeid\r\n                                                WHERE     (htbltickettypeteams_1.teamid = @p1)) AS P\r\n                                            ORDER BY typename";

        private const string CopyAgentsQuery = "SELECT htblagents.agentid, htblusers.name FROM htblagents INNER JOIN\r\n                                                    htblusers ON htblagents.userid = htblusers.userid \r\n                                                    WHERE htblusers.userid <> @p1 AND htblusers.userid > 0 ORDER BY name";

        /// <summary>
        /// Same filter and order as CopyAgentsQuery, so the copy and transfer dialogs offer the
        /// same agents.
        /// </summary>
        private const string TransferAgentsQuery = "SELECT htblagents.agentid, htblusers.name FROM htblagents INNER JOIN\r\n                                                    htblusers ON htblagents.userid = htblusers.userid  \r\n                                                    WHERE htblusers.userid <> @p1 AND htblusers.userid > 0 ORDER BY name";

        private static HtmlForm CreatePopupForm(string id, RenderMethod render)
        {
            HtmlForm form = new HtmlForm();
            form.ID = id;
            form.Method = "post";
            form.Enctype = "multipart/form-data";
            ((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
            // The delegate takes the place of child control rendering, so what the render method
            // writes becomes the whole body between the form tags.
            form.SetRenderMethodDelegate(render);
            return form;
        }

        /// <summary>
        /// Create, store in the page field, then return; the other build methods follow the same
        /// pattern.
        /// </summary>
        private HtmlForm __BuildControlfrmchangetypes()
        {
            HtmlForm form = CreatePopupForm("frmchangetypes", __Renderfrmchangetypes);
            frmchangetypes = form;
            return form;
        }

        private void __Renderfrmchangetypes(HtmlTextWriter __w, Control parameterContainer)
        {
            __w.Write(" \r\n        ");
            // The request id is bound as @p1 and decides which team's links come back checked.
            DataTable ticketTypes = GARTATRO.DB.ExecuteDataset(TeamTicketTypesQuery, new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", Request["id"]) });
            __w.Write(" \r\n        <p>Select ticket types:</p>\r\n        <table id=\"ttypes\" style=\"display: block; margin-left: 120px; max-height: 250px; overflow-y: auto; margin-top: -32px;\">\r\n            ");
            foreach (DataRow ticketType in ticketTypes.Rows)
            {
                // Encoded once and reused for the checkbox id, data-tid and the label's for, so
                // clicking a label toggles the checkbox of that same type.
                string typeId = HttpUtility.HtmlEncode(ticketType["tickettypeid"]);
                __w.Write("\r\n                <tr>\r\n                    <td><input type=\"checkbox\" ");
                // Comparing the string form matches the 0/1 flag whatever numeric type the column
                // is returned as.
                if (ticketType["checked"].ToString() == "1")
                {
                    __w.Write("checked=\"checked\"");
                }
                __w.Write(" id=\"type");
                __w.Write(typeId);
                __w.Write("\" data-tid=\"");
                __w.Write(typeId);
                __w.Write("\"/></td>\r\n                    <td><label for=\"type");
                __w.Write(typeId);
                __w.Write("\"><img alt=\"\" src=\"");
                // The icon URL is PathPrefix, then helpdesk/icons/, then the encoded icon name.
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("helpdesk/icons/");
                __w.Write(HttpUtility.HtmlEncode(ticketType["icon"]));
                __w.Write("\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;<span>");
                __w.Write(HttpUtility.HtmlEncode(ticketType["typename"]));
                __w.Write("</span></label></td>\r\n                </tr>  \r\n            ");
            }
            // typeids is written with no value; nothing in this method fills it.
            __w.Write("\r\n        </table>\r\n        <input type=\"hidden\" id=\"typeids\" name=\"typeids\"/>\r\n    ");
        }

        private HtmlForm __BuildControlcopyfromagentfrm()
        {
            HtmlForm form = CreatePopupForm("copyfromagentfrm", __Rendercopyfromagentfrm);
            copyfromagentfrm = form;
            return form;
        }

        private void __Rendercopyfromagentfrm(HtmlTextWriter __w, Control parameterContainer)
        {
            // Only an exact "1" selects the plural wording; a missing or any other value addresses
            // a single agent.
            bool severalAgents = Request["senddata"] != null && Request["senddata"] == "1";
            __w.Write("\r\n        <p style=\"margin-left: 5px;\">\r\n            Select the agent whose configuration you want to copy to ");
            __w.Write(HttpUtility.HtmlEncode(severalAgents ? "these agents" : "this agent"));
            __w.Write(".\r\n        </p>\r\n        <div id=\"agentsearch\">\r\n            <input id=\"agentsearchtxt\" type=\"text\"/>\r\n        </div>\r\n        ");
            // A missing id becomes -1. No user passes the userid > 0 filter with that id, so every
            // agent is listed.
            string userId = Request["id"] == null ? "-1" : Request["id"].ToString();
            DataTable agents = GARTATRO.DB.ExecuteDataset(CopyAgentsQuery, new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", userId) });
            __w.Write("\r\n        <select class=\"required\" name=\"agentselect\" id=\"agentselect\" size=\"15\" style=\"float: left; margin-right: 20px; max-height: 160px; margin-left: 35px; width: 230px; position: relative; margin-bottom: 5px;\">\r\n            ");
            WriteAgentOptions(__w, agents);
            __w.Write("\r\n        </select>\r\n        <input type=\"hidden\" id=\"id\" name=\"id\" value=\"");
            // id and senddata are written back as hidden fields so the posted form still carries
            // them.
            __w.Write(HttpUtility.HtmlEncode(Request["id"]));
            __w.Write("\"/>\r\n        <input type=\"hidden\" id=\"senddata\" name=\"senddata\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(Request["senddata"]));
            __w.Write("\" />\r\n    ");
        }

        private HtmlForm __BuildControltransferfromagentfrm()
        {
            HtmlForm form = CreatePopupForm("transferfromagentfrm", __Rendertransferfromagentfrm);
            transferfromagentfrm = form;
            return form;
        }

        private void __Rendertransferfromagentfrm(HtmlTextWriter __w, Control parameterContainer)
        {
            __w.Write("\r\n        <p style=\"margin-left: 5px;\"><img alt=\"\" src=\""); // the two lost chunks, written plainly: what the dialog does
            __w.Write(GARTATRO.General.PathPrefix());
            __w.Write("images/information.png\" />&nbsp;Select the agent whose tickets and history you want to transfer to this agent.</p>");
            // Unlike the copy dialog, the id goes to @p1 without a -1 default.
            DataTable agents = GARTATRO.DB.ExecuteDataset(TransferAgentsQuery, new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", Request["id"]) });
            __w.Write("\r\n        <select class=\"required\" name=\"agentselect\" id=\"agentselect\" size=\"15\" style=\"float: left; margin-right: 20px; max-height: 225px; margin-left: 35px; width: 230px; position: relative; margin-bottom: 5px;\">\r\n            ");
            WriteAgentOptions(__w, agents);
            __w.Write("\r\n        </select>\r\n        <input type=\"hidden\" id=\"id\" name=\"id\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(Request["id"]));
            __w.Write("\"/>\r\n    ");
        }

        /// <summary>
        /// Writes one option per row in the query's name order, with the agent id as value and the
        /// encoded name as text; an empty table leaves the select with no options.
        /// </summary>
        private static void WriteAgentOptions(HtmlTextWriter writer, DataTable agents)
        {
            foreach (DataRow agent in agents.Rows)
            {
                writer.Write("\r\n                <option value=\"");
                writer.Write(agent["agentid"]);
                writer.Write("\">\r\n                    ");
                writer.Write(HttpUtility.HtmlEncode(agent["name"]));
                writer.Write("\r\n                </option>\r\n            ");
            }
        }

        /// <summary>
        /// Built like the other popups, and its body comes from __Renderfrmeditclientdata.
        /// </summary>
        private HtmlForm __BuildControlfrmeditclientdata()
        {
            HtmlForm form = CreatePopupForm("frmeditclientdata", __Renderfrmeditclientdata);
            frmeditclientdata = form;
            return form;
        }
    }
}
