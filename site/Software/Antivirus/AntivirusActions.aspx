<%@ Page Language="C#" AutoEventWireup="true" CodeFile="AntivirusActions.aspx.cs" Inherits="Configuration_Antivirus_AntivirusActions" EnableViewState="false" ResponseEncoding="utf-8" EnableEventValidation="false" %><% Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            if (!IsPostBack && Request["action"] == "frmaddantivirus")
            { %><form runat="server">
       <label>Anti-Virus Software:</label>&nbsp;
       <asp:TextBox runat="server" ID="name" CssClass="required" Style="width:200px;" />
   </form>
<% } %>
