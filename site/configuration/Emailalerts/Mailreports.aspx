<%@ Page Language="C#" Inherits="Configuration_Emailalerts_Mailreports" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<% if (!IsPostBack) { %>
<form runat="server" id="frmmailreports" class="frmConfigPopup">
    <label for="Reportquery">Report:</label>
    <select id="Reportquery" name="Reportquery">
        <% foreach (System.Data.DataRow report in Results.Rows) { %>
            <option value="<%: report["Reportquery"] %>"><%: report["Reporttitle"] %></option>
        <% } %>
    </select>
</form>
<% } %>
