<%@ Page Language="C#" Inherits="hdconfig_HelpdeskLicenses_HelpdeskLicensesActions" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<% if (!IsPostBack && (Request["action"] == "addagentlicense" || Request["action"] == "editagentlicense")) { %>
<form runat="server" id="frmagentlicense" class="frmConfigPopup">
    <label>License key:</label>
    <textarea name="licensekey" id="licensekey" class="required" style="width:400px;height:120px"></textarea>
</form>
<% } %>
