// The part of ASP.configuration_ticketcontent_default_aspx that its only copy
// (App_Web_ticketcontent_default.aspx.cs.dc24b328.jtvjskok.0.cs) lacks: the page inspector's methods, the control tree
// in ~/configuration/Config.master and the main content (the ticket states and the priorities, with their add boxes),
// written from the code-behind's tables and the actions of GARTATRO.CF.TicketContentActions.
namespace ASP {
    using System.Data;
    using System.Web;

    public partial class configuration_ticketcontent_default_aspx {

        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");

        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");

        private void __RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            string prefix = global::GARTATRO.General.PathPrefix();
            @__w.Write("\r\n<div id=\"ticketcontent\" data-actions=\"" + prefix + "configuration/TicketContent/TicketContentActions.aspx\">\r\n");
            @__w.Write("<h2>Ticket states</h2>\r\n<table id=\"tblticketstates\" class=\"configtable\" width=\"100%\">\r\n" +
                "<thead><tr><th></th><th class=\"dummy\">ID</th><th>Name</th><th>Color</th><th>Description</th><th>Default</th><th></th></tr></thead>\r\n<tbody>\r\n");
            foreach (DataRow row in DsStates.Rows) {
                @__w.Write("<tr>\r\n    <td><img alt=\"\" src=\"" + prefix + "images/Performanceinfo.png\"/></td>\r\n" +
                    "    <td class=\"dummy lock\" axis=\"ticketstateid\">" + row["ticketstateid"] + "</td>\r\n" +
                    "    <td axis=\"statename\">" + HttpUtility.HtmlEncode(row["statename"]) + "</td>\r\n" +
                    "    <td class=\"lock\"><input type=\"text\" data-type=\"statecolor\" data-id=\"" + row["ticketstateid"] + "\" class=\"colorSelect stylish\" style=\"background-color: " + HttpUtility.HtmlAttributeEncode(row["color"].ToString()) + "\"/></td>\r\n" +
                    "    <td axis=\"description\">" + HttpUtility.HtmlEncode(row["description"]) + "</td>\r\n" +
                    "    <td class=\"lock\"><input type=\"radio\" name=\"statedefault\" class=\"statedefault\" title=\"statedefault\"" + (global::GARTATRO.Utils.FixDbNull<bool>(row["default"]) ? " checked=\"checked\"" : "") + "/></td>\r\n" +
                    "    <td class=\"lock\"><a href=\"#\" class=\"delitem\" data-action=\"delticketstate\" data-name=\"" + HttpUtility.HtmlAttributeEncode(row["statename"].ToString()) + "\"><img src=\"" + prefix + "images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n</tr>\r\n");
            }
            @__w.Write("</tbody>\r\n</table>\r\n<div class=\"addbox\" data-action=\"addticketstate\">Name <input type=\"text\" name=\"statename\"/> Color <input type=\"text\" name=\"color\" value=\"#3c78b4\"/> " +
                "Description <input type=\"text\" name=\"description\"/> <label><input type=\"checkbox\" name=\"trackaswork\" checked=\"checked\"/> Track as work</label> " +
                "<a href=\"#\" class=\"btn additem\">Add state</a></div>\r\n");
            @__w.Write("<h2>Priorities</h2>\r\n<table id=\"tblpriorities\" class=\"configtable\" width=\"100%\">\r\n" +
                "<thead><tr><th></th><th class=\"dummy\">ID</th><th>Name</th><th>Color</th><th></th></tr></thead>\r\n<tbody>\r\n");
            foreach (DataRow row in DsPriorities.Rows) {
                @__w.Write("<tr>\r\n    <td><img alt=\"\" src=\"" + prefix + "images/bar.png\"/></td>\r\n" +
                    "    <td class=\"dummy lock\" axis=\"priority\">" + row["priority"] + "</td>\r\n" +
                    "    <td axis=\"name\">" + HttpUtility.HtmlEncode(row["name"]) + "</td>\r\n" +
                    "    <td class=\"lock\"><input type=\"text\" data-type=\"prioritycolor\" data-id=\"" + row["priority"] + "\" class=\"colorSelect stylish\" style=\"background-color: " + HttpUtility.HtmlAttributeEncode(row["color"].ToString()) + "\"/></td>\r\n" +
                    "    <td class=\"lock\"><a href=\"#\" class=\"delitem\" data-action=\"delpriority\" data-name=\"" + HttpUtility.HtmlAttributeEncode(row["name"].ToString()) + "\"><img src=\"" + prefix + "images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n</tr>\r\n");
            }
            @__w.Write("</tbody>\r\n</table>\r\n<div class=\"addbox\" data-action=\"addpriority\">Name <input type=\"text\" name=\"priority\"/> Color <input type=\"text\" name=\"color\" value=\"#3c78b4\"/> " +
                "<a href=\"#\" class=\"btn additem\">Add priority</a></div>\r\n</div>\r\n");
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(configuration_ticketcontent_default_aspx @__ctrl) {
            @__ctrl.Title = "";
            @__ctrl.MasterPageFile = "~/configuration/Config.master";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            this.AddContentTemplate("HeadContent", new global::System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));
            this.AddContentTemplate("MainContent", new global::System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent2));
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_ticketcontent_default_aspx.@__fileDependencies);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 0;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
