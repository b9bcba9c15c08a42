<%@ Page Language="C#" MasterPageFile="~/helpdesk/helpdesk.master" AutoEventWireup="true" Inherits="helpdesk_Tickets" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%-- The helpdesk's ticket list (the master's filter tabs, the start page's "My open tickets"/"My closed tickets"): stands in
     no file of the first commit. Its plainest markup: the tab's title (#ticketstitle, data-id the tab, as Tickets.js reads
     it) and the list HelpdeskActions.AllTickets renders for the tab (#ticketstable, data-amount the tickets it found). --%>
<asp:Content ID="Content1" ContentPlaceHolderID="helpdeskhead" runat="Server">
    <title><%=System.Web.HttpUtility.HtmlEncode(Master.filtertabs.ContainsKey(filterid) ? Master.filtertabs[filterid]["title"].ToString() : GARTATRO.Tr.Do("Tickets"))%></title>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="helpdeskcontent" runat="Server">
    <h2 id="ticketstitle" data-id="<%=filterid%>"><%=System.Web.HttpUtility.HtmlEncode(Master.filtertabs.ContainsKey(filterid) ? Master.filtertabs[filterid]["title"].ToString() : GARTATRO.Tr.Do("Tickets"))%></h2>
<% if (tickets.Error) { %>
    <div class="error"><%=System.Web.HttpUtility.HtmlEncode(tickets.Emsg)%></div>
<% } else { %>
    <table id="ticketstable" class="ticketstable" data-amount="<%=tickets.Emsg.Split(',')[0]%>">
<% foreach (string[] row in tickets.AddedRows) { %>
        <%=row[0]%>
<% } %>
    </table>
<% } %>
</asp:Content>
