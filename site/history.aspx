<%@ Page Language="C#" MasterPageFile="~/main.master" AutoEventWireup="true" Inherits="history" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="server"><title>History</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<div id="reptitle">History</div>
<table id="historytable" width="100%" border="0" cellpadding="1" cellspacing="0">
<% foreach (System.Data.DataRow row in DsHistory.Rows) {
       DateTime changed = (DateTime)row["lastchanged"], hour = changed.Date.AddHours(changed.Hour);
       if (hour != oldhour) { oldhour = hour; %>
  <tr class="compmenu"><td colspan="3"><img src="<%=GARTATRO.General.PathPrefix()%>images/history10.png" width="10" height="10" /> <%=hour.ToString(GARTATRO.User.Current().DateFormat)%> <%=hour.ToString("HH")%>h</td></tr>
<%     } rowtel++; %>
  <tr<%=rowtel % 2 == 0 ? " class=\"ne\"" : ""%>>
    <td><a href="<%=GARTATRO.General.PathPrefix()%>asset.aspx?AssetID=<%=row["AssetID"]%>"><%=Server.HtmlEncode(row["AssetName"].ToString())%></a></td>
    <td><%=Server.HtmlEncode(row["item"].ToString())%><%=row["item"].ToString() == "First added" ? "" : row["action"].ToString() == "1" ? " added" : " removed"%></td>
    <td><%=changed.ToString(GARTATRO.User.Current().DateFormat + " HH:mm")%></td>
  </tr>
<% } %>
</table>
<% if (start > 0) { %><a href="history.aspx?start=<%=Math.Max(0, start - reclength)%>">Previous</a> <% } %>
<% if (DsHistory.Rows.Count == reclength) { %><a href="history.aspx?start=<%=start + reclength%>">Next</a><% } %>
</asp:Content>
