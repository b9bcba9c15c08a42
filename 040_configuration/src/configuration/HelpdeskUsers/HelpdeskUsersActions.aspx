<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_HelpdeskUsers_HelpdeskUsersActions" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Data" %>
<%-- Written plainly (the generated class's dialogs were lost chunks): the web role dialogs that the actions read back when posted.
     addpermission / changepermission: the role's name (with the checksum the actions check) and its permissions permission_<id>;
     changemembers: the role's members (Windows accounts or groups), posted as selectedgroups joined by |||. --%>
<% if ((Request["action"] == "addpermission" || Request["action"] == "changepermission") && !IsPostBack) { %>
<form id="frmpermission" runat="server" class="frmConfigPopup">
    <% GARTATRO.Models.WebRole role = Request["action"] == "changepermission" ? GARTATRO.Controllers.WebroleController.GetCachedWebRole(int.Parse(Request["id"])) : null; %>
    <label for="rolename">Name: </label>
    <input type="text" id="rolename" name="name" class="required" value="<%= role == null ? "" : HttpUtility.HtmlEncode(role.Name) %>" />
    <input type="hidden" id="chksm" name="chksm" />
    <input type="hidden" name="id" value="<%= role == null ? "" : role.RoleID.ToString() %>" />
    <ul id="permissions">
    <% foreach (DataRow permission in GARTATRO.DB.ExecuteDataset("SELECT PermissionID FROM tsysPermissions ORDER BY PermissionID").Rows) {
           GARTATRO.Enums.Permission p = (GARTATRO.Enums.Permission)Convert.ToInt32(permission["PermissionID"]); %>
        <li><input type="checkbox" name="permission_<%= (int)p %>" id="permission_<%= (int)p %>"<% if (role != null && role.Permissions.Contains(p)) { %> checked="checked"<% } %> />
            <label for="permission_<%= (int)p %>"><%= HttpUtility.HtmlEncode(GARTATRO.WebUser.GetPermissionDescription(p)) %></label></li>
    <% } %>
    </ul>
    <script type="text/javascript">
        // the checksum of the name, as General.ValidChecksum makes it
        $("#frmpermission").submit(function () {
            var name = $('#rolename').val(), digits = '';
            for (var i = 0; i < name.length; i++) digits += name.charCodeAt(i);
            var number = parseFloat(digits) / 15;
            var sum = (isFinite(number) ? String(number).toUpperCase() : digits).replace(/[.,]/g, '');
            $('#chksm').val(sum.length > 10 ? sum.substring(0, 10) : sum);
        });
    </script>
</form>
<% } else if (Request["action"] == "changemembers" && !IsPostBack) { %>
<form id="changemembersfrm" runat="server" class="frmConfigPopup">
    <b>Current members:</b><br />
    <select multiple="multiple" id="currentgroups">
    <% foreach (DataRow row in data.Rows) { %>
        <option title="<%= HttpUtility.HtmlEncode(row["Member"]) %>" value="<%= HttpUtility.HtmlEncode(row["Member"]) %>"><%= HttpUtility.HtmlEncode(row["Member"]) %></option>
    <% } %>
    </select><br />
    <label for="newmember">Add a Windows account or group (DOMAIN\name): </label><input type="text" id="newmember" />
    <input type="hidden" id="selectedgroups" name="selectedgroups" />
    <input type="hidden" name="id" value="<%= HttpUtility.HtmlEncode(Request["id"]) %>" />
    <script type="text/javascript">
        $('#changemembersfrm').submit(function () {
            if ($('#newmember').val() != '') $('#currentgroups').append($('<option/>').val($('#newmember').val()));
            $('#selectedgroups').val($('#currentgroups option').map(function () { return this.value; }).get().join('|||'));
        });
    </script>
</form>
<% } %>
