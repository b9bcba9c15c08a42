<%@ Page Language="C#" MasterPageFile="~/helpdesk/helpdesk.master" AutoEventWireup="true" EnableViewState="false" Inherits="calendar_calendar" Title="Calendar" %>
<asp:Content ID="HeaderContent" ContentPlaceHolderID="helpdeskhead" runat="server">
</asp:Content>
<asp:Content ID="BodyContent" ContentPlaceHolderID="helpdeskcontent" runat="server">
    <div id="eventtypes">
    <% foreach (var t in eventtypes.Values) { %>
        <label><input type="checkbox" class="eventtype" value="<%= t.EventTypeID %>" checked="checked" /> <%= System.Web.HttpUtility.HtmlEncode(t.Name) %></label>
    <% } %>
    </div>
    <div id="calendar" data-view="<%= defview %>"></div>
</asp:Content>
