<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_RelationalMapping_RelationalMappingActions" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<%-- The add relation type dialog (GARTATRO.CF.RelationalMappingActions addrelationtype reads name, reversename, icon10,
     icon16 and chksm, the checksum General.ValidChecksum makes of the four; a post back answers the actions' JSON alone) --%>
<% if (!IsPostBack) { %>
<form id="Form1" runat="server" onsubmit="var v = this.name.value + this.reversename.value + this.icon10.value + this.icon16.value, d = ''; for (var i = 0; i < v.length; i++) d += v.charCodeAt(i); var s = String(parseFloat(d) / 15).toUpperCase().replace(/[.,]/g, ''); this.chksm.value = s.length > 10 ? s.substring(0, 10) : s;">
    <label for="name">Name</label> <asp:TextBox ID="name" runat="server" CssClass="required" /><br />
    <label for="reversename">Reverse name</label> <asp:TextBox ID="reversename" runat="server" CssClass="required" /><br />
    <label for="icon10">Icon (10px)</label> <asp:TextBox ID="icon10" runat="server" /><br />
    <label for="icon16">Icon (16px)</label> <asp:TextBox ID="icon16" runat="server" /><br />
    <input type="hidden" name="chksm" />
    <input type="submit" value="Add" />
</form>
<% } %>
