<%@ Page Title="Database Tables | Configuration" Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" Inherits="Configuration_DatabaseOptions_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%-- Written plainly (no file of the first commit holds this page's markup): the database's schema version, its assets, the
     SQL Server's edition and space where the database is one, the log option and the tables' sizes of Options.aspx. --%>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="Server"></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="Server">
    <div class="configbartop">Database Tables</div>
    <% if (DefaultPassword) { %><div class="warning">The database still uses the default password.</div><% } %>
    <table class="tablelayout">
        <tr><td>Schema version</td><td id="schemaversion"><%= Schemaversion %></td></tr>
        <tr><td>Total assets</td><td id="totalassets"><%= TotalAssets %></td></tr>
        <% if (Dsname != null && Dsname.Rows.Count > 0) { %>
        <tr><td>SQL Server</td><td><%: Dsname.Rows[0]["name"] %> <%: Dsname.Rows[0]["productversion"] %> <%: Dsname.Rows[0]["productlevel"] %></td></tr>
        <tr><td>Version</td><td><%: Dssql.Rows[0]["theversion"] %></td></tr>
        <tr><td>Database size</td><td><%: Dsspace.Rows[0]["database_size"] %></td></tr>
        <% } %>
    </table>
    <label><input type="checkbox" id="shrinklog" <%= ShrinkLog ? "checked=\"checked\"" : "" %> onclick="$.get('Options.aspx', { action: 'shrinkLog', shrink: this.checked, description: 'Shrink the log files' });"/>Shrink the log files</label>
    <div id="tablesizes"><% Server.Execute(ResolveUrl("~/") + "configuration/DatabaseOptions/Options.aspx?action=getsizes"); %></div>
</asp:Content>
