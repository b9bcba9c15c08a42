<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_HelpdeskUsers_CurrentUsers" EnableViewState="false" EnableEventValidation="false" %>
<%-- The users list of ~/configuration/HelpdeskUsers/Default.aspx (Server.Execute). Its markup stands in no file of the first
     commit: written plainly from what the code-behind (GARTATRO.WS.HelpdeskUsers.Users) fills in and reads (sort, filters, page),
     each row's controls as the actions read them (agentactivity, changeuserrole, delagent, transferfromagent, deluser). --%>
<table id="tblusers" class="configtable" data-count="<%= count %>" data-agentlicenses="<%= agentlicenses %>" data-agentlicensesused="<%= agentlicensesused %>">
    <thead>
        <tr><th><a href="#" class="sortusers" data-sort="2">Name</a></th><th><a href="#" class="sortusers" data-sort="3">E-mail</a></th><th><a href="#" class="sortusers" data-sort="4">Account</a></th><th><a href="#" class="sortusers" data-sort="8">Type</a></th><th><a href="#" class="sortusers" data-sort="7">Active</a></th><th>Role</th><th>Teams</th><th></th></tr>
        <tr class="filter"><td></td><td><input type="text" name="email" value="<%= HttpUtility.HtmlAttributeEncode(Request["email"] ?? "") %>" /></td><td><input type="text" name="username" value="<%= HttpUtility.HtmlAttributeEncode(Request["username"] ?? "") %>" /></td><td></td>
            <td><select name="active"><% foreach (string[] o in new[] { new[] { "-1", "All" }, new[] { "1", "Active" }, new[] { "0", "Inactive" } }) { %><option value="<%= o[0] %>"<%= Request["active"] == o[0] ? " selected=\"selected\"" : "" %>><%= o[1] %></option><% } %></select></td>
            <td><select name="role"><option value="0">All</option><% foreach (var role in DsRoles.Values) { %><option value="<%= role.RoleID %>"<%= Request["role"] == role.RoleID.ToString() ? " selected=\"selected\"" : "" %>><%= HttpUtility.HtmlEncode(role.Name) %></option><% } %></select></td>
            <td><select name="team"><option value="0">All</option><% foreach (System.Data.DataRow team in DsAllTeams.Rows) { %><option value="<%= team["teamid"] %>"<%= Request["team"] == team["teamid"].ToString() ? " selected=\"selected\"" : "" %>><%= HttpUtility.HtmlEncode(team["teamname"]) %></option><% } %></select></td><td></td></tr>
    </thead>
    <tbody>
    <% foreach (System.Data.DataRow user in DsUsers.Rows) { bool agent = !(user["agentid"] is DBNull), active = agent && (user["active"].ToString() == "True" || user["active"].ToString() == "1"); %>
        <tr data-userid="<%= user["userid"] %>">
            <td axis="name"><%= HttpUtility.HtmlEncode(user["name"]) %></td>
            <td axis="email"><%= HttpUtility.HtmlEncode(user["emails"]) %><% if (!(user["requestedemail"] is DBNull)) { %> (asks for <%= HttpUtility.HtmlEncode(user["requestedemail"]) %>: <a href="#" class="emailrequest" data-accept="1" data-email="<%= HttpUtility.HtmlAttributeEncode(user["requestedemail"].ToString()) %>">accept</a>, <a href="#" class="emailrequest" data-accept="0" data-email="<%= HttpUtility.HtmlAttributeEncode(user["requestedemail"].ToString()) %>">refuse</a>)<% } %></td>
            <td axis="account"><%= user["aduser"].ToString() == "1" ? HttpUtility.HtmlEncode(user["userdomain"] + "\\" + user["username"]) : "" %></td>
            <td axis="type"><%= !agent ? "User" : (active ? "Agent" : "Inactive agent") %><% if (!agent) { %>&nbsp;<a href="#" class="makeagent">Make agent</a><% } else { %>&nbsp;<a href="#" class="makeuser">Make user</a><% } %></td>
            <td><% if (agent) { %><input type="checkbox" class="agentactive" title="Active"<%= active ? " checked=\"checked\"" : "" %> /><% } %></td>
            <td><select class="userrole" name="permissionselect"><option value="0">None</option><% foreach (var role in DsRoles.Values) { %><option value="<%= role.RoleID %>"<%= user["roleid"].ToString() == role.RoleID.ToString() ? " selected=\"selected\"" : "" %>><%= HttpUtility.HtmlEncode(role.Name) %></option><% } %></select></td>
            <td><%= user["teams"] %></td>
            <td><a href="<%= GARTATRO.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=editclientdata&amp;id=<%= user["userid"] %>" class="editclientdata">Edit</a><% if (agent) { %>&nbsp;<a href="#" class="transferfromagent" title="Transfer from agent">Transfer from agent</a><% } %>&nbsp;<a href="#" class="deluser" title="Delete user">Delete</a></td>
        </tr>
    <% } %>
    </tbody>
</table>
<p>Users: <%= count %><% if (count > 100) { %>, page<% for (int p = 0; p * 100 < count; p++) { %><%= " " + (Request["page"] == p.ToString() ? "<b>" + (p + 1) + "</b>" : "<a href=\"#\" class=\"userspage\" data-page=\"" + p + "\">" + (p + 1) + "</a>") %><% } } %>. Active agents: <%= agentlicensesused %>, agent licenses: <%= agenttrial ? "trial" : agentlicenses.ToString() %>.</p>
<% if (awaitingapproval != "") { %><p>Awaiting e-mail approval: <%= awaitingapproval %></p><% } %>
