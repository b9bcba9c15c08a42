<%@ Page Title="" Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" Inherits="configuration_Widgets_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Data" %>
<%-- The dashboard's widgets (tsysWebControls): the standard ones, and the custom ones of /WidgetsCustom edited through
     WidgetActions.aspx (widgettable, SELECTwidgettable, CHKwidgettable, delwidgets; addWidget's dialog adds one) --%>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server">
<script type="text/javascript">
    var widgetactions = '<%=GARTATRO.General.PathPrefix()%>configuration/Widgets/WidgetActions.aspx';
    $(document).ready(function () {
        $('#tblwidgets').on('change', 'input[type=checkbox]', function () {
            var d = { action: 'CHKwidgettable', rid: $(this).closest('tr').attr('rel') };
            d[this.title] = this.checked ? 1 : 0;
            $.get(widgetactions, d);
        });
        $('#tblwidgets').on('change', 'select', function () {
            $.get(widgetactions, { action: 'SELECTwidgettable', rid: $(this).closest('tr').attr('rel'), icon: $(this).val() }, function () { location.reload(); });
        });
        $('#tblwidgets').on('click', '.editwidget', function () {
            var tr = $(this).closest('tr'), name = prompt('Name', tr.find('[axis=controlname]').text()), path = name == null ? null : prompt('Page', tr.find('[axis=path]').text());
            if (path == null) return false;
            $.get(widgetactions, { action: 'widgettable', rid: tr.attr('rel'), controlname: name, path: path, originalvalue: tr.find('[axis=controlname]').text() }, function () { location.reload(); });
            return false;
        });
        $('#tblwidgets').on('click', '.delwidget', function () {
            $.get(widgetactions, { action: 'delwidgets', rid: $(this).closest('tr').attr('rel') }, function () { location.reload(); });
            return false;
        });
    });
</script>
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Custom widgets</h2>
    <a href="<%=GARTATRO.General.PathPrefix()%>configuration/Widgets/WidgetActions.aspx?action=addWidget">Add widget</a>
    <table class="configtable" id="tblwidgets">
        <thead>
            <tr><th></th><th>Can edit</th><th>Not shown in helpdesk</th><th>Name</th><th>Page</th><th>Icon</th><th></th></tr>
        </thead>
        <tbody>
        <% foreach (DataRow dr in Widgets.Rows) { string icon = getFileName(dr["Icon"].ToString()); %>
            <tr rel="<%=HttpUtility.HtmlAttributeEncode(dr["ControlID"].ToString())%>">
                <td><img src="<%=GARTATRO.General.PathPrefix()%>WidgetsCustom/images/<%=HttpUtility.HtmlAttributeEncode(icon)%>" alt=""/></td>
                <td><input type="checkbox" title="Canedit" <%=dr["Canedit"].ToString() == "True" ? "checked='checked'" : ""%>/></td>
                <td><input type="checkbox" title="NoHelpdesk" <%=dr["NoHelpdesk"].ToString() == "True" ? "checked='checked'" : ""%>/></td>
                <td axis="controlname"><%=HttpUtility.HtmlEncode(dr["ControlName"])%></td>
                <td axis="path"><%=HttpUtility.HtmlEncode(getFileName(dr["Path"].ToString()))%></td>
                <td><select title="icon"><% foreach (string i in Icons) { %><option value="<%=HttpUtility.HtmlAttributeEncode(i)%>" <%=i == icon ? "selected='selected'" : ""%>><%=HttpUtility.HtmlEncode(i)%></option><% } %></select></td>
                <td><a href="#" class="editwidget">Edit</a> <a href="#" class="delwidget">Delete</a></td>
            </tr>
        <% } %>
        </tbody>
    </table>
    <h2>Standard widgets</h2>
    <table class="configtable" id="tblstandardwidgets">
        <thead><tr><th>Name</th><th>Page</th></tr></thead>
        <tbody>
        <% foreach (DataRow dr in StandardWidgets.Select("", "ControlName")) { %>
            <tr><td><%=HttpUtility.HtmlEncode(dr["ControlName"])%></td><td><%=HttpUtility.HtmlEncode(dr["Path"])%></td></tr>
        <% } %>
        </tbody>
    </table>
</asp:Content>
