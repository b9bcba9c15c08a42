<%@ Page Title="Database Replication | Configuration" Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" Inherits="configuration_DatabaseReplication_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%-- Written plainly (no file of the first commit holds this page's markup): the remote databases of tsysRemoteDatabases and
     their schedules; the links and checkboxes go to RemoteDatabaseActions.aspx. --%>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="Server">
    <script type="text/javascript">
        // the remote databases' table (ConfigTable.js): its add and edit links open their form, its checkbox posts CHKactDatabaseReplication,
        // its delete link actDelRemoteDatabase, with the row's id; Scan now asks the actions without leaving the page
        $(function () {
            MakeConfigtablesArray("#actDatabaseReplication", "RemoteDatabaseActions.aspx");
            $("#actDatabaseReplication a.scannow").click(function () {
                $.get(this.href, function () { popAlertInfo('{"Emsg":""}'); });
                return false;
            });
        });
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="Server">
    <div class="configbartop">Database Replication</div>
    <a class="btn AddForm" rel="remotedatabases" title="Add remote database" href="RemoteDatabaseActions.aspx?action=addRemoteDatabase">Add remote database</a>
    <table id="actDatabaseReplication" cellspacing="0" cellpadding="0" class="tablelayout">
        <thead><tr><th></th><th>Enabled</th><th>IP or DNS address</th><th>Port</th><th>Description</th><th width="16px"></th><th width="16px"></th></tr></thead>
        <tbody>
        <% foreach (System.Data.DataRow r in RemoteServers.Rows) { %>
            <tr>
                <td><a class="btn scannow" href="RemoteDatabaseActions.aspx?action=scannow&amp;ID=<%: r["RemoteDatabaseID"] %>">Scan now</a></td>
                <td><input title="Enabled" type="checkbox" class="checkenabled" name="chkEnabled" <%= ConvertChecked(r["Enabled"].ToString()) %>/></td>
                <td class="lock" axis="IPDNS"><%: r["IP/DNS"] %></td>
                <td class="lock" axis="port"><%: r["Port"] %></td>
                <td class="lock" axis="description"><%: r["Description"] %></td>
                <td class="dummy" axis="id"><%: r["RemoteDatabaseID"] %></td>
                <td><a class="AddForm" rel="remotedatabases" title="Edit remote database" href="RemoteDatabaseActions.aspx?action=editRemoteDatabase&amp;id=<%: r["RemoteDatabaseID"] %>">Edit</a>
                    <a class="table-action-deletelink" rel="actDelRemoteDatabase" href="RemoteDatabaseActions.aspx?action=actDelRemoteDatabase&amp;id=<%: r["RemoteDatabaseID"] %>">Delete</a></td>
            </tr>
        <% } %>
        </tbody>
    </table>
    <div class="configbar">Schedules</div>
    <table id="schedules" cellspacing="0" cellpadding="0" class="tablelayout">
        <thead><tr><th>Name</th><th>Mode</th><th>Start</th></tr></thead>
        <tbody>
        <% foreach (System.Data.DataRow s in Schedules.Rows) { %>
            <tr><td><a href="ShowSchedule.aspx?id=<%: s["ScheduleID"] %>"><%: s["ScheduleName"] %></a></td><td><%: s["ExecutionMode"] %></td><td><%: s["StartTime"] %></td></tr>
        <% } %>
        </tbody>
    </table>
</asp:Content>
