<%@ Page Language="C#" AutoEventWireup="true" Inherits="Widgets_AllReports" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Data" %>
<%-- The widget's settings (GARTATRO.Widgets.AllReports reads allReportsHeight and allReportsNoEmpty) and the reports of tsysreports
     with their totals --%>
<% Response.CacheControl = "no-cache"; Response.AddHeader("Pragma", "no-cache"); Response.Expires = -1; %>
<script type="text/javascript">
    $(document).ready(function () {
        $('#WTitle<%=TabControlID %>', window.top.document).text('<%=GARTATRO.Tr.Do("All reports", GARTATRO.Tr.TranslationEncoding.Javascript)%>');
    });
</script>
<form id="WidgetForm" runat="server" target="frmwidget">
    <div class="editpanel" style="display: none;">
        <table border="0" cellspacing="2" cellpadding="2">
            <tr><td><%=GARTATRO.Tr.Do("Height")%>:</td><td><input type="text" name="allReportsHeight" class="number" style="width: 50px;" value="<%=height%>"/>&nbsp;px</td></tr>
            <tr><td><%=GARTATRO.Tr.Do("Show empty reports")%>:</td><td><input type="checkbox" name="allReportsNoEmpty" <%=empty ? "checked=\"checked\"" : ""%>/></td></tr>
            <tr><td>&nbsp;</td><td><asp:Button ID="save" runat="server" CssClass="widgetssavebutton" EnableViewState="false" /></td></tr>
        </table>
    </div>
</form>
<div class="dragbox-content" style="overflow-y: auto; height: <%=height%>px;">
    <table width="100%" border="0" cellspacing="0" cellpadding="2" id="allreports<%=TabControlID%>">
    <% foreach (DataRow report in reports.Rows) { %>
        <tr>
            <td><a href="<%=GARTATRO.General.PathPrefix()%>Report/report.aspx?det=<%=HttpUtility.UrlEncode(report["Reportquery"].ToString())%>&amp;title=<%=HttpUtility.UrlEncode(report["Reporttitle"].ToString())%>"><%=HttpUtility.HtmlEncode(report["Reporttitle"])%></a></td>
            <td align="right"><%=HttpUtility.HtmlEncode(report["Total"])%></td>
        </tr>
    <% } %>
    </table>
</div>
