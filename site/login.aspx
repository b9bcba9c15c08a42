<%@ Page Language="C#" AutoEventWireup="true" EnableEventValidation="false" Debug="false"  ResponseEncoding="utf-8" EnableViewState="false" Inherits="login" %>
<%@ Register TagPrefix="ls" Namespace="GARTATRO.CustomControls" Assembly="Ralvorix" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta id="master_xuaCompatibleMeta" runat="server" http-equiv="X-UA-Compatible" content="IE=edge" />
    <title><%= GARTATRO.Tr.Do("Login") %> - Ralvorix</title>
</head>
<body>
    <form id="loginform" runat="server">
        <div class="login">
            <asp:Image ID="userpicbox" runat="server" AlternateText="" />
            <div><asp:TextBox ID="NameTextBox" runat="server" autocomplete="off" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="NameTextBox" Display="None" /></div>
            <div><ls:LsPasswordControl ID="passwordControl" runat="server" RealName="PasswordTextBox" FakeName="PasswordTextBoxFake" Trigger="LoginButton" /></div>
            <asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" />
            <asp:ValidationSummary ID="ValidationSummary1" runat="server" CssClass="loginerror" />
            <div class="loginerror"><%= HttpUtility.HtmlEncode((string)Session["loginerror"] ?? "") %></div>
            <asp:Button ID="LoginButton" runat="server" OnClick="LoginButton_OnClick" />
            <% if (adminlogin) { %><asp:Button ID="defaultuser" runat="server" OnClick="defaultuser_OnClick" CausesValidation="false" /><% } %>
        </div>
    </form>
</body>
</html>
