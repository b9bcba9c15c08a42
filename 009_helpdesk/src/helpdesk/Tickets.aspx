<%@ Page Language="C#" MasterPageFile="~/helpdesk/helpdesk.master" AutoEventWireup="true" Inherits="helpdesk_Tickets" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%-- The helpdesk's ticket list (the master's filter tabs, the start page's "My open tickets"/"My closed tickets"): stands in
     no file of the first commit. Its plainest markup: the tab's title (#ticketstitle, data-id the tab's saved filter, as Tickets.js reads
     it) and the list HelpdeskActions.AllTickets renders for the tab (#ticketstable, data-amount the tickets it found). --%>
<asp:Content ID="Content1" ContentPlaceHolderID="helpdeskhead" runat="Server">
    <title><%=System.Web.HttpUtility.HtmlEncode(TabTitle)%></title>
    <script type="text/javascript" src="<%=GARTATRO.General.PathPrefix()%>js/Tickets.js.aspx?agent=<%=GARTATRO.User.Current().IsAgent() ? 1 : 0%>&otheragentstates=<%=GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterOtherAgentsStates) ? 0 : 1%>"></script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="helpdeskcontent" runat="Server">
    <h2 id="ticketstitle" data-id="<%=Master.filtertabs[filterid]["filterid"]%>"><%=System.Web.HttpUtility.HtmlEncode(TabTitle)%></h2>
<%-- the tab's filter (Tickets.js posts it), for an agent its save or rename (a saved filter's) and its columns --%>
    <p id="filterlinks" data-filter="<%=System.Web.HttpUtility.HtmlAttributeEncode(FilterJson())%>"><% if (GARTATRO.User.Current().IsAgent()) { bool saved = int.Parse(Master.filtertabs[filterid]["filterid"].ToString()) > 0; %><a href="#" id="<%=saved ? "renamefilter" : "addcustomfilter"%>"><%=GARTATRO.Tr.Do(saved ? "Rename filter" : "Add custom tickets filter")%></a> <a href="#" id="selectcolumns"><%=GARTATRO.Tr.Do("Select columns shown")%></a><% } %></p>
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
