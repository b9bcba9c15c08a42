<%@ Page Language="C#" Inherits="configuration_LicenseSaveKey" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<% if (!IsPostBack) { %>
<form runat="server" id="frmlicensekey" class="frmConfigPopup">
    <label>License key:</label>
    <asp:TextBox runat="server" ID="licensekey" TextMode="MultiLine" CssClass="required" style="width:400px;height:120px"></asp:TextBox>
</form>
<% } %>
