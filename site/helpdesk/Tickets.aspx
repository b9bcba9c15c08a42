<%@ Page Language="C#" MasterPageFile="~/helpdesk/helpdesk.master" AutoEventWireup="true" Inherits="helpdesk_Tickets" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%-- The helpdesk's ticket list (the master's filter tabs, the start page's "My open tickets"/"My closed tickets"): stands in
     no file of the first commit. Its plainest markup: the tab's title (#ticketstitle, data-id the tab's saved filter, as Tickets.js reads
     it) and the list HelpdeskActions.AllTickets renders for the tab (#ticketstable, data-amount the tickets it found). --%>
<asp:Content ID="Content1" ContentPlaceHolderID="helpdeskhead" runat="Server">
    <title><%=System.Web.HttpUtility.HtmlEncode(TabTitle)%></title>
    <script type="text/javascript" src="<%=GARTATRO.General.PathPrefix()%>js/Tickets.js.aspx?agent=<%=GARTATRO.User.Current().IsAgent() ? 1 : 0%>&otheragentstates=<%=GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterOtherAgentsStates) ? 0 : 1%>&aa=<%=GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) ? 1 : 0%>"></script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="helpdeskcontent" runat="Server">
    <h2 id="ticketstitle" data-id="<%=Master.filtertabs[filterid]["filterid"]%>"><%=System.Web.HttpUtility.HtmlEncode(TabTitle)%></h2>
<%-- the tab's filter (Tickets.js posts it), for an agent its save or rename (a saved filter's) and its columns --%>
    <p id="filterlinks" data-filter="<%=System.Web.HttpUtility.HtmlAttributeEncode(FilterJson())%>"><% if (GARTATRO.User.Current().IsAgent()) { bool saved = int.Parse(Master.filtertabs[filterid]["filterid"].ToString()) > 0; %><a href="#" id="<%=saved ? "renamefilter" : "addcustomfilter"%>"><%=GARTATRO.Tr.Do(saved ? "Rename filter" : "Add custom tickets filter")%></a> <% if (saved) { %><a href="#" id="deletefilter"><%=GARTATRO.Tr.Do("Delete filter")%></a> <% } %><a href="#" id="selectcolumns"><%=GARTATRO.Tr.Do("Select columns shown")%></a><% } %></p>
<% if (tickets.Error) { %>
    <div id="ticketserror" class="error"><%=System.Web.HttpUtility.HtmlEncode(tickets.Emsg)%></div>
<% } else { %>
    <div id="ticketslist"><%-- Tickets.js: select all, the bulk actions on the ticked rows (agents), the sort order, the pages, the tab's filter it posts back --%>
    <div id="ticketsbar"><a class="filterselectall" data-sel="0" href="#" title="<%=GARTATRO.Tr.Do("Select all")%>"><img alt="" src="<%=GARTATRO.General.PathPrefix()%>images/tick.png" width="14" height="14"/></a>
<% if (GARTATRO.User.Current().IsAgent()) { %>
        <span id="ticketactions"><% foreach (string[] a in new[] { new[] { "assigntickets", "Assign" }, new[] { "unassigntickets", "Unassign" }, new[] { "mergetickets", "Merge" }, new[] { "changetypes", "Type" }, new[] { "changepriorities", "Priority" }, new[] { "changeteams", "Agent team" }, new[] { "spamtickets", "Spam" }, new[] { "subscribeself", "Subscribe" }, new[] { "removesubscriptions", "Unsubscribe" }, new[] { "increaseslatime", "Alter SLA" }, new[] { "setpersonalon", "Personal" }, new[] { "setpersonaloff", "Not personal" }, new[] { "deletetickets", "Delete" } }) { %><a id="<%=a[0]%>" href="#"><%=GARTATRO.Tr.Do(a[1])%></a> <% } %>
        <% foreach (var st in GARTATRO.Controllers.StateController.GetCachedStates().Values) { %><a class="closeticketsli" data-id="<%=st.StateID%>" href="#" style="color: <%=st.Color%>;"><%=System.Web.HttpUtility.HtmlEncode(st.GetNameTranslation(null))%></a> <% } %>
        <% foreach (string[] a in new[] { new[] { "assigntome", GARTATRO.Tr.Do("Assign") + " " + GARTATRO.Tr.Do("to me") }, new[] { "opentickets", GARTATRO.Tr.Do("Open in tabs") }, new[] { "exporttickets", GARTATRO.Tr.Do("Export") }, new[] { "addasset", GARTATRO.Tr.Do("Add asset") }, new[] { "addcustomsla", GARTATRO.Tr.Do("Custom SLA") }, new[] { "removesla", GARTATRO.Tr.Do("Remove SLA") } }) { %><a id="<%=a[0]%>" href="#"><%=a[1]%></a> <% } %>
        <%=GARTATRO.Tr.Do("Subscribe agent to tickets")%>: <% foreach (string[] a in new[] { new[] { "1", "Secondary agent" }, new[] { "2", "Limited to internal notes" }, new[] { "3", "Can only view tickets" } }) { %><a class="subscribeagents" data-type="<%=a[0]%>" href="#"><%=GARTATRO.Tr.Do(a[1])%></a> <% } %>
        <%=GARTATRO.Tr.Do("Follow up")%>: <% foreach (string[] l in new[] { new[] { "0", "Today" }, new[] { "7", "7 days" }, new[] { "15", "15 days" }, new[] { "30", "30 days" }, new[] { "-1", "No date" }, new[] { "-2", "Custom..." }, new[] { "-3", "None" } }) { %><a class="followupedit" data-length="<%=l[0]%>" href="#"><%=GARTATRO.Tr.Do(l[1])%></a> <% } %></span>
<% } %>
        <a id="sortorder" href="#"></a>
        <span id="ticketspages"><% for (int p = 1; pages > 1 && p <= pages; p++) { %><a class="ticketspage" data-page="<%=p%>" href="#"><%=p == page ? "<b>" + p + "</b>" : p.ToString()%></a> <% } %></span></div>
    <div><table id="ticketstable" class="ticketstable" data-amount="<%=tickets.Emsg.Split(',')[0]%>">
<% foreach (string[] row in tickets.AddedRows) { %>
        <%=row[0]%>
<% } %>
    </table></div></div>
<% } %>
</asp:Content>
