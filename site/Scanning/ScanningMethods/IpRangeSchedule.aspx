<%@ Page Language="C#" AutoEventWireup="true" Inherits="Scanning_ScanningMethods_IpRangeSchedule" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%-- Written plainly (no file of the first commit holds this page's markup): the schedule of the scanning target that
     CF.ScanningServerActions.LoadOptions reads (?type=IPrange&IprangeID=..: its days and their times). --%>
<form id="frmEditIpRangeSchedule" runat="server" class="frmConfigPopup">
<% string[] days = System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat.DayNames;
   foreach (System.Data.DataRow r in OptionInformations.Rows) { for (int d = 1; d <= 7; d++) { %>
    <label style="width: 100px;"><input type="checkbox" name="day<%= d %>" <%= r["day" + d].ToString() == "True" ? "checked=\"checked\"" : "" %>/><%= days[d % 7] %></label>
    <input type="text" name="day<%= d %>time" class="stylish" value="<%: r["day" + d + "time"] is DateTime ? ((DateTime)r["day" + d + "time"]).ToString("HH:mm") : "" %>"/><br class="clear"/>
<% } } %>
</form>
