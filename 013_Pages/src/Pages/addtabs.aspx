<%@ Page Language="C#" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" EnableSessionState="ReadOnly" AutoEventWireup="true" CodeFile="addtabs.aspx.cs" Inherits="AddTabs" %><%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
    GARTATRO.General.CheckWebsiteAccess();
    if (!IsPostBack)
    { %><form id="form1" runat="server">
    <div>
            
       <asp:Label runat="server" Text="Tab name:"></asp:Label>
                  
       <asp:TextBox ID="txtTabs" runat="server" CssClass="txtTabs required"></asp:TextBox>
       <br />
       <br />
       <asp:Panel ID="globalConfig" runat="server" Visible="false"><label><asp:CheckBox ID="isGlobal" runat="server" name="isGlobal" />Global</label></asp:Panel>
       <br /> <br />
    </div>
    </form>

    <% } %>
