using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace ASP
{
    // What none of the pieces of ASP.configuration_helpdeskusers_helpdeskusersactions_aspx holds (see build/site.hdusers.props):
    // the controls' fields, FrameworkInitialize, the page's render, the page inspector's helpers and session state.
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : System.Web.SessionState.IRequiresSessionState
    {
        protected HtmlForm frmaddpermission, frmchangepermission, frmchangetypes, copyfromagentfrm, transferfromagentfrm,
            frmeditclientdata, frmUploadImg, Form3, oldwebrolesfrm, changemembersfrm,
            frmaddteam, addclientfrm, selectuserfrm, frmchangeteams; // the last four as the code-behind copy left out declares them
        protected FileUpload FileText;
        protected Button btnOK2;

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            __BuildControlTree(this);
            Request.ValidateInput();
        }

        public override int GetTypeHashCode() { return 1206431561; }

        public override void ProcessRequest(HttpContext context) { base.ProcessRequest(context); }

        // The page renders the dialog of the action asked for; a postback answers only what its action writes.
        private void __Render__control1(HtmlTextWriter __w, Control parameterContainer)
        {
            if (IsPostBack)
                return;
            string form;
            switch (Request["action"])
            {
                case "editclientdata": form = "frmeditclientdata"; break;
                case "addteam": form = "frmaddteam"; frmaddteam.Controls.Add(new LiteralControl(ChecksumScript("frmaddteam", "teamname"))); break;
                case "addclient": form = "addclientfrm"; break;
                case "addadclients": form = "selectuserfrm"; break;
                case "addlocalclients": form = "Form3"; break;
                case "uploadhduserimage": form = "frmUploadImg"; break;
                case "selectteams": form = "frmchangeteams"; break; // a user made an agent: its teams and role (the users list's link)
                case "transferfromagent": form = "transferfromagentfrm"; break; // another agent's tickets and history taken over (the users list's link)
                // the web role dialogs: their renders stand in no piece (frmaddpermission's is lost chunks)
                case "addpermission": form = "frmaddpermission"; frmaddpermission.SetRenderMethodDelegate(__Renderfrmchangepermission); break;
                case "changepermission": form = "frmchangepermission"; break;
                case "changemembers": form = "changemembersfrm"; changemembersfrm.SetRenderMethodDelegate(__RenderRoleMembers); break;
                default: return;
            }
            foreach (Control c in parameterContainer.Controls)
                if (c.ID == form)
                    c.RenderControl(__w);
        }

        // The web role's dialog (add and change), written plainly: its name (with the checksum the actions check) and its
        // permissions permission_<id>.
        private void __Renderfrmchangepermission(HtmlTextWriter __w, Control parameterContainer)
        {
            GARTATRO.Models.WebRole role = Request["action"] == "changepermission" ? GARTATRO.Controllers.WebroleController.GetCachedWebRole(int.Parse(Request["id"])) : null;
            __w.Write("<label for=\"rolename\">Name: </label>\n<input type=\"text\" id=\"rolename\" name=\"name\" class=\"required\" value=\"");
            __w.Write(role == null ? "" : HttpUtility.HtmlEncode(role.Name));
            __w.Write("\" />\n<input type=\"hidden\" name=\"id\" value=\"");
            __w.Write(role == null ? "" : role.RoleID.ToString());
            __w.Write("\" />\n<ul id=\"permissions\">\n");
            foreach (DataRow permission in GARTATRO.DB.ExecuteDataset("SELECT PermissionID FROM tsysPermissions ORDER BY PermissionID").Rows)
            {
                GARTATRO.Enums.Permission p = (GARTATRO.Enums.Permission)Convert.ToInt32(permission["PermissionID"]);
                __w.Write("<li><input type=\"checkbox\" name=\"permission_" + (int)p + "\" id=\"permission_" + (int)p + "\"");
                if (role != null && role.Permissions.Contains(p))
                    __w.Write(" checked=\"checked\"");
                __w.Write(" /> <label for=\"permission_" + (int)p + "\">" + HttpUtility.HtmlEncode(GARTATRO.WebUser.GetPermissionDescription(p)) + "</label></li>\n");
            }
            __w.Write("</ul>\n" + ChecksumScript(parameterContainer.ClientID, "name"));
        }

        // The checksum of the fields named, as General.ValidChecksum makes it, in the form's field chksm, at its start and as they are typed in
        // (the pages' scripts that sent it are lost).
        static string ChecksumScript(string form, params string[] fields)
        {
            return "<input type=\"hidden\" name=\"chksm\" />\n<script type=\"text/javascript\">\n(document.getElementById('" + form + "').oninput = function () {\n"
                + "    var value = this.elements['" + string.Join("'].value + this.elements['", fields) + "'].value, digits = '';\n"
                + "    for (var i = 0; i < value.length; i++) digits += value.charCodeAt(i);\n"
                + "    var number = parseFloat(digits) / 15, sum = (isFinite(number) ? String(number).toUpperCase() : digits).replace(/[.,]/g, '');\n"
                + "    this.elements['chksm'].value = sum.length > 10 ? sum.substring(0, 10) : sum;\n}).call(document.getElementById('" + form + "'));\n</script>\n";
        }

        // The web role's members dialog, written plainly: its members (Windows accounts or groups, from the code-behind's data),
        // posted as selectedgroups joined by |||.
        private void __RenderRoleMembers(HtmlTextWriter __w, Control parameterContainer)
        {
            __w.Write("<b>Current members:</b><br />\n<select multiple=\"multiple\" id=\"currentgroups\">\n");
            foreach (DataRow row in data.Rows)
            {
                string member = HttpUtility.HtmlEncode(row["Member"]);
                __w.Write("<option title=\"" + member + "\" value=\"" + member + "\">" + member + "</option>\n");
            }
            __w.Write("</select><br />\n<label for=\"newmember\">Add a Windows account or group (DOMAIN\\name): </label><input type=\"text\" id=\"newmember\" />\n"
                + "<input type=\"hidden\" id=\"selectedgroups\" name=\"selectedgroups\" />\n<input type=\"hidden\" name=\"id\" value=\"" + HttpUtility.HtmlEncode(Request["id"]) + "\" />\n"
                + "<script type=\"text/javascript\">\n$('#" + parameterContainer.ClientID + "').submit(function () {\n"
                + "    if ($('#newmember').val() != '') $('#currentgroups').append($('<option/>').val($('#newmember').val()));\n"
                + "    $('#selectedgroups').val($('#currentgroups option').map(function () { return this.value; }).get().join('|||'));\n});\n</script>\n");
        }

        private void __PageInspector_BeginRenderTracing(object[] parameters) { }
        private void __PageInspector_EndRenderTracing(object[] parameters) { }
        private void __PageInspector_SetTraceData(object[] parameters) { }
    }
}
