<%@ Page Language="C#" AutoEventWireup="true" Inherits="Configuration_ProductKeys_ProductKeysActions" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<% if (!IsPostBack && Request["action"] == "addTsysSerials") { %><%-- the add dialog (Add Product Key, rel addTsysSerials), posted to actproductkeyadd --%>
<form id="Form1" runat="server" action="ProductKeysActions.aspx?action=actproductkeyadd">
<table>
    <tr><td><label for="Product">Product:</label></td><td><asp:TextBox ID="Product" runat="server" CssClass="required" Width="300" /></td></tr>
    <tr><td><label for="Regkey">Registry key:</label></td><td><asp:TextBox ID="Regkey" runat="server" CssClass="required" Width="300" /></td></tr>
    <tr><td><label for="value">Value name:</label></td><td><asp:TextBox ID="value" runat="server" CssClass="required" Width="300" /></td></tr>
    <tr><td><label for="Type">Format:</label></td><td><asp:DropDownList ID="Type" runat="server"><asp:ListItem Value="1" Text="Microsoft" /><asp:ListItem Value="2" Text="Adobe" /><asp:ListItem Value="3" Text="Plain Text" /></asp:DropDownList></td></tr>
    <tr><td></td><td><asp:CheckBox ID="Enabled" runat="server" Checked="true" Text="Enabled" /> <asp:CheckBox ID="Variations" runat="server" Text="Variations" /></td></tr>
</table>
<input type="hidden" id="chksm" name="chksm" />
<script type="text/javascript">
    // its required fields (jQuery Validate), then the checksum of product, registry key and value name, as General.ValidChecksum makes it
    $("#Form1").submit(function () {
        if (!$(this).valid()) return false;
        var value = $("#Product").val() + $("#Regkey").val() + $("#value").val(), digits = "";
        for (var i = 0; i < value.length; i++) digits += value.charCodeAt(i);
        var number = parseFloat(digits) / 15, sum = (isFinite(number) ? String(number).toUpperCase() : digits).replace(/[.,]/g, "");
        $("#chksm").val(sum.length > 10 ? sum.substring(0, 10) : sum);
    });
</script>
</form>
<% } %>
