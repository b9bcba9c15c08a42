<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_HelpdeskUsers_CurrentUsers" EnableViewState="false" EnableEventValidation="false" %>
<%-- The users list of ~/configuration/HelpdeskUsers/Default.aspx (Server.Execute). Its markup stands in no file of the first
     commit: written plainly from what the code-behind (GARTATRO.WS.HelpdeskUsers.Users) fills in. --%>
<table id="tblusers" class="configtable" data-count="<%= count %>" data-agentlicenses="<%= agentlicenses %>" data-agentlicensesused="<%= agentlicensesused %>">
    <thead>
        <tr><th>Name</th><th>E-mail</th><th>Account</th><th>Type</th><th>Teams</th><th></th></tr>
    </thead>
    <tbody>
    <% foreach (System.Data.DataRow user in DsUsers.Rows) { %>
        <tr data-userid="<%= user["userid"] %>">
            <td axis="name"><%= HttpUtility.HtmlEncode(user["name"]) %></td>
            <td axis="email"><%= HttpUtility.HtmlEncode(user["emails"]) %><% if (!(user["requestedemail"] is DBNull)) { %> (asks for <%= HttpUtility.HtmlEncode(user["requestedemail"]) %>: <a href="#" class="emailrequest" data-accept="1" data-email="<%= HttpUtility.HtmlAttributeEncode(user["requestedemail"].ToString()) %>">accept</a>, <a href="#" class="emailrequest" data-accept="0" data-email="<%= HttpUtility.HtmlAttributeEncode(user["requestedemail"].ToString()) %>">refuse</a>)<% } %></td>
            <td axis="account"><%= user["aduser"].ToString() == "1" ? HttpUtility.HtmlEncode(user["userdomain"] + "\\" + user["username"]) : "" %></td>
            <td axis="type"><%= user["agentid"] is DBNull ? "User" : (user["active"].ToString() == "True" || user["active"].ToString() == "1" ? "Agent" : "Inactive agent") %><% if (user["agentid"] is DBNull) { %> <a href="#" class="makeagent">Make agent</a><% } %></td>
            <td><%= user["teams"] %></td>
            <td><a href="<%= GARTATRO.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=editclientdata&amp;id=<%= user["userid"] %>" class="editclientdata">Edit</a></td>
        </tr>
    <% } %>
    </tbody>
</table>
<% if (awaitingapproval != "") { %><p>Awaiting e-mail approval: <%= awaitingapproval %></p><% } %>
