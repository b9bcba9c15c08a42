<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false"  ResponseEncoding="utf-8" CodeFile="AssetMappingActions.aspx.cs"  Inherits="configuration_Authorization_AuthorActions" EnableEventValidation="false" %>
<%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
    if(Request["action"] == "adddevice" && !IsPostBack){%>
        <form id="Addevice" class="frmConfigPopup" runat="server">
            <label style="width:80px;">Snmp OID: </label>
            <asp:TextBox type="text" style="width:240px;" id="OID" runat="server" CssClass="required">
            </asp:TextBox>
            <br class="clear" />
            <label style="width:80px;">Devicetype: </label>
            <asp:DropDownList style="width:240px;" id="assetType" runat="server">
        
            </asp:DropDownList>

            <br class="clear"/>
            <label style="width:80px;">Model: </label>
            <asp:TextBox style="width:240px;" type="text" id="model" CssClass="required" runat="server"></asp:TextBox>

        </form>
      
<%}else if(Request["action"] == "addassettype" && !IsPostBack){%>
    
    <form id="Form1" class="frmConfigPopup" runat="server">
        <label style="width:80px;">Name: </label>
        <asp:TextBox type="text" id="name" runat="server" CssClass="required">

        </asp:TextBox>
        <br class="clear" />
        <label style="width:80px;">Icon 10x10: </label>
        <asp:TextBox style="width:240px;" type="text" value="network10.png" id="icon10" runat="server" CssClass="required"></asp:TextBox>
        <br class="clear"/>
        <label style="width:80px;">Icon 16x16: </label>
        <asp:TextBox style="width:240px;" type="text" value="network16.png" id="icon16" runat="server" CssClass="required"></asp:TextBox>
         <br class="clear"/>
        <label style="width:80px;">Icon 48x48: </label>
        <asp:TextBox style="width:240px;" type="text" value="network48.png" id="icon48" runat="server" CssClass="required"></asp:TextBox>
    

    </form>
    
 <%}%>
