<%@ Page Title="Asset Pages | Configuration" Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" Inherits="Configuration_AssetPages_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%-- Written plainly (no file of the first commit holds this page's markup): the asset actions, the custom fields, the
     support links and the asset states that CF.AssetPages loads, edited through AssetpagesActions.aspx, and its settings. --%>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="Server"></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="Server">
    <div class="configbartop">Asset actions</div>
    <a class="btn AddForm" rel="tsysactions" title="Add asset action" href="AssetpagesActions.aspx?action=addassetaction">Add asset action</a>
    <table id="tsysactions" cellspacing="0" cellpadding="0" class="tablelayout">
        <thead><tr><th></th><th>Description</th><th>Action</th><th>Sortorder</th><th>Enabled</th><th>Confirmation</th><th>Advanced</th><th class="dummy"></th><th width="16px"></th></tr></thead>
        <tbody>
        <% foreach (System.Data.DataRow r in Tsysactions.Rows) { %>
            <tr>
                <td><img src="<%=GARTATRO.General.PathPrefix()%>actions/<%: r["Icon"] %>" width="16" height="16"/></td>
                <td axis="Description"><%: r["Description"] %></td>
                <td axis="Action"><%: r["Action"] %></td>
                <td axis="Sortorder"><%: r["Sortorder"] %></td>
                <td><input type="checkbox" name="enabled" <%= ConvertChecked(r["Enabled"].ToString()) %>/></td>
                <td><input type="checkbox" name="confirmation" <%= ConvertChecked(r["Confirmation"].ToString()) %>/></td>
                <td><input type="checkbox" name="advanced" <%= ConvertChecked(r["Advanced"].ToString()) %>/></td>
                <td class="dummy" axis="actionid"><%: r["ActionID"] %></td>
                <td><a class="table-action-deletelink" rel="deltsysactions" href="#"><img src="<%=GARTATRO.General.PathPrefix()%>images/delete16.png"/></a></td>
            </tr>
        <% } %>
        </tbody>
    </table>
    <label>Action path:</label> <input type="text" id="txtactionpath" value="<%: Tsysconfig.Rows[0]["Actionpath"] %>"/>
    <label>WOL port:</label> <input type="text" id="txtwolport" value="<%: Tsysconfig.Rows[0]["wolport"] %>"/>
    <label>QR code hostname:</label> <input type="text" id="Qrcodehostname" value="<%: Tsysconfig.Rows[0]["Qrcodehostname"] %>"/>
    <div class="configbar">Custom fields</div>
    <table id="tsysCustomNames" cellspacing="0" cellpadding="0" class="tablelayout">
        <thead><tr><th>Field</th><th>Name</th><th>Type</th><th>Values</th><th>Info</th></tr></thead>
        <tbody>
        <% foreach (System.Data.DataRow r in TsysCustomNames.Rows) { %>
            <tr>
                <td axis="Customname" class="lock"><%: r["Customname"] %></td>
                <td axis="Displayname"><%: r["Displayname"] %></td>
                <td axis="Type"><select name="Type"><% foreach (System.Data.DataRow t in CustomFieldTypes.Rows) { %><option value="<%: t["typeid"] %>" <%= t["typeid"].ToString() == r["Type"].ToString() ? "selected" : "" %>><%: t["typename"] %></option><% } %></select></td>
                <td axis="Values"><%: r["Values"] %></td>
                <td axis="Info"><%: r["Info"] %></td>
            </tr>
        <% } %>
        </tbody>
    </table>
    <div class="configbar">Asset support links</div>
    <a class="btn AddForm" rel="tsysassetlinks" title="Add support link" href="AssetpagesActions.aspx?action=addtsysassetlinks">Add support link</a>
    <table id="tsysassetlinks" cellspacing="0" cellpadding="0" class="tablelayout">
        <thead><tr><th>Vendor</th><th>Support link</th><th width="16px"></th></tr></thead>
        <tbody>
        <% foreach (System.Data.DataRow r in Tsysassetlinks.Rows) { %>
            <tr><td axis="Vendor"><%: r["Vendor"] %></td><td axis="Assetlink"><%: r["Assetlink"] %></td>
                <td><a class="table-action-deletelink" rel="deltsysassetlinks" href="#"><img src="<%=GARTATRO.General.PathPrefix()%>images/delete16.png"/></a></td></tr>
        <% } %>
        </tbody>
    </table>
    <div class="configbar">Asset states</div>
    <a class="btn AddForm" rel="tblstates" title="Add asset state" href="AssetpagesActions.aspx?action=addassetstate">Add asset state</a>
    <table id="tblstates" cellspacing="0" cellpadding="0" class="tablelayout">
        <thead><tr><th class="dummy"></th><th>State</th><th width="16px"></th></tr></thead>
        <tbody>
        <% foreach (System.Data.DataRow r in DsStates.Rows) { %>
            <tr><td class="dummy" axis="State"><%: r["State"] %></td><td axis="Statename"><%: r["Statename"] %></td>
                <td><a class="table-action-deletelink" rel="delstates" href="#"><img src="<%=GARTATRO.General.PathPrefix()%>images/delete16.png"/></a></td></tr>
        <% } %>
        </tbody>
    </table>
</asp:Content>
