<%@ Page Language="C#" Inherits="Configuration_EditCredentials" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<% if (!IsPostBack) { %>
<form runat="server" id="frmEditCredentials" class="frmConfigPopup">
    <img runat="server" id="CredImage" alt="" width="48" height="48" src="" />
    <span runat="server" id="lblType"></span>
    <input runat="server" type="hidden" id="txtCredID" />
    <br class="clear"/>
    <label>Name:</label><input runat="server" type="text" id="name" class="required" />
    <br class="clear"/>
    <label>Login:</label><input runat="server" type="text" id="login" />
    <br class="clear"/>
    <label>Password:</label><input runat="server" type="text" id="password1" />
    <br class="clear"/>
    <label>Confirm password:</label><input runat="server" type="text" id="password2" />
</form>
<% } %>
