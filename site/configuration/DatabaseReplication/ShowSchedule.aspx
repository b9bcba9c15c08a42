<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_DatabaseReplication_ShowSchedule" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%-- Written plainly (no file of the first commit holds this page's markup): the schedule ?id= of tsysSchedule. --%>
<form id="frmEditIpRangeSchedule" runat="server" class="frmConfigPopup">
<% System.Data.DataTable schedule = GARTATRO.DB.ExecuteDataset("SELECT * FROM tsysSchedule WHERE ScheduleID = @id", GARTATRO.DB.NewDBParameter("@id", Request["id"] ?? "")); %>
<% foreach (System.Data.DataRow s in schedule.Rows) { %>
    <label style="width: 100px;">Schedule:</label><span><%: s["ScheduleName"] %></span><br class="clear"/>
    <label style="width: 100px;">Mode:</label><span><%: s["ExecutionMode"] %></span><br class="clear"/>
    <label style="width: 100px;">Start:</label><span><%: s["StartTime"] %></span><br class="clear"/>
<% } %>
</form>
