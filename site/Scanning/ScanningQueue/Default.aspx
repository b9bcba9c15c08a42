<%@ Page Language="C#" AutoEventWireup="true" Inherits="Scanning_ScanningQueue_Default" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" Title="" MasterPageFile="~/Scanning/Scanning.master" %>
<%@ Import Namespace="System.Data" %>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server">
<title>Scanning Queue | Scanning</title>
<script type="text/javascript">
    function clearQueue(type) {
        $.post("ScanningQueueActions.aspx", { action: "clearQueue", serverName: "<%=HttpUtility.JavaScriptStringEncode(Scanserver)%>", type: type }, function () { location.reload(); });
    }
</script>
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<div class="configbartop">Scanning Queue</div>
<div id="servers"><% foreach (DataRow s in Servers.Rows) { %><a href="?server=<%=HttpUtility.UrlEncode(s["Servername"].ToString())%>"><%=HttpUtility.HtmlEncode(s["Servername"].ToString())%></a> <% } %></div>
<table class="tsystable" id="serverinfo">
<tr><td>Scanning server</td><td id="servername"><%=HttpUtility.HtmlEncode(Scanserver)%></td></tr>
<% if (Serverinfo != null) { %>
<tr><td>Service started</td><td id="servicestarted"><%=Serverinfo["Servicestarted"]%></td></tr>
<tr><td>Last polled</td><td id="servicestopped"><%=Serverinfo["Servicelastpolled"]%></td></tr>
<tr><td>Last scanned</td><td id="totalscanned"><%=HttpUtility.HtmlEncode(Serverinfo["Computerscanned"].ToString())%></td></tr>
<% } %>
</table>
<% foreach (var q in new[] { new { Id = "Ipscanp", Name = "IP range scanning", Rows = Ipscanp, Processing = Ipscanproc, Type = 1 }, new { Id = "Windowsscanning", Name = "Windows scanning", Rows = Windowsscanning, Processing = Windowsscanproc, Type = 0 } }) { %>
<table class="tsystable" id="<%=q.Id%>">
<thead><tr><th colspan="3"><%=q.Name%>: <%=q.Processing%> processing, <%=q.Rows.Rows.Count - q.Processing%> queued <a href="#" onclick="clearQueue(<%=q.Type%>); return false;">Clear queue</a></th></tr>
<tr><th>Target</th><th>Priority</th><th>State</th></tr></thead>
<tbody><% foreach (DataRow r in q.Rows.Rows) { %>
<tr><td><%=HttpUtility.HtmlEncode(r["target"].ToString())%></td><td><%=r["Priority"]%></td><td><%=(int)r["ScanType"] == 4 || (int)r["ScanType"] == 2 ? "Processing" : "Queued"%></td></tr>
<% } %></tbody>
</table>
<% } %>
</asp:Content>
