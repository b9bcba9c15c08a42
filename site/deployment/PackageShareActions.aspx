<%@ Page Language="C#" AutoEventWireup="true" Inherits="deployment_PackageShareActions" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%-- Written plainly (no file of the first commit holds this page's markup): the default package share's dialog
     (?action=editshare), posted back to GARTATRO.CF.PackageShares; a password of ***** keeps the stored one. --%>
<% if (!IsPostBack && Request["action"] == "editshare") { %><form id="editshareform" runat="server" class="frmConfigPopup">
    <label style="width: 110px;">Package share:</label><input type="text" name="share" class="required stylish" style="width: 240px;" value="<%: PackageShare["DefaultPackageShare"] %>"/><br class="clear"/>
    <label style="width: 110px;">Share username:</label><input type="text" name="name" class="stylish" style="width: 240px;" value="<%: PackageShare["DefaultShareUsername"] %>"/><br class="clear"/>
    <label style="width: 110px;">Share password:</label><input type="password" name="password" class="stylish" style="width: 240px;" value="<%= PasswordEmpty ? "" : "*****" %>"/>
</form><% } %>
