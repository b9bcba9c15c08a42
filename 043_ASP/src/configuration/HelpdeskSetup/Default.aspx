<%@ Page Title="" Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" Inherits="configuration_HelpdeskSetup_Default" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<script runat="server">
    string HM(string col)
    {
        object v = businesshours[col];
        return v is DateTime ? ((DateTime)v).ToString("HH:mm") : HttpUtility.HtmlEncode(Convert.ToString(v));
    }
    static readonly string[][] Checks = {
        new[] { "emailtickets", "Allow tickets to be created by e-mail" }, new[] { "clientclose", "Clients can close their tickets" },
        new[] { "clientsaddemail", "Clients can add e-mail addresses" }, new[] { "showpriority", "Show priority to clients" },
        new[] { "autoticketlink", "Link tickets automatically" }, new[] { "disablenoteemails", "Disable note e-mails" },
        new[] { "showagentnotes", "Show agent notes" }, new[] { "usecustomfolder", "Use custom folder for attachments" },
        new[] { "autoassign", "Assign tickets automatically" }, new[] { "usedeadlines", "Use deadlines" },
        new[] { "kbenabled", "Enable knowledgebase" }, new[] { "allowattachments", "Allow attachments" } };
    static readonly string[][] Days = {
        new[] { "mon", "Monday" }, new[] { "tue", "Tuesday" }, new[] { "wed", "Wednesday" }, new[] { "thu", "Thursday" },
        new[] { "fri", "Friday" }, new[] { "sat", "Saturday" }, new[] { "sun", "Sunday" } };
</script>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" Runat="Server">
    <title>Helpdesk: General Settings</title>
    <script type="text/javascript">
        function saveSetting(box) {
            var v = {}; v[box.name] = box.checked ? "on" : "off";
            $.post("HelpdeskSetupActions.aspx?action=editsetting", { field: box.name, type: 2, value: JSON.stringify(v), description: $(box).data("description") },
                function (r) { if (r.Error) alert(r.Emsg); }, "json");
        }
        function saveBusinessHours() {
            var hours = {};
            $("#businesshours input[type=text]").each(function () { hours[this.name] = this.value; });
            $("#businesshours input[type=checkbox]").each(function () { hours[this.name] = this.checked ? "1" : "0"; });
            $.post("HelpdeskSetupActions.aspx?action=setbusinesshours", { hours: hours },
                function (r) { if (r.Error) alert(r.Emsg); }, "json");
        }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" Runat="Server">
    <h1>General Settings</h1>
    <h2>General</h2>
    <table id="hdsettings">
    <% foreach (var c in Checks) { %>
        <tr><td><input type="checkbox" id="<%= c[0] %>" name="<%= c[0] %>" data-description="<%= c[1] %>" <%= ConvertChecked(DsSetup[c[0]].ToString()) %> onclick="saveSetting(this)"/></td>
            <td><label for="<%= c[0] %>"><%= c[1] %></label></td></tr>
    <% } %>
    </table>
    <h2>Business hours</h2>
    <table id="businesshours">
        <tr><th></th><th>From</th><th>To</th><th>Not a workday</th></tr>
    <% foreach (var d in Days) { %>
        <tr><td><%= d[1] %></td>
            <td><input type="text" name="business<%= d[0] %>" value="<%= HM(d[0]) %>"/></td>
            <td><input type="text" name="business<%= d[0] %>2" value="<%= HM(d[0] + "2") %>"/></td>
            <td><input type="checkbox" name="nowork<%= d[0] %>" <%= ConvertChecked(businesshours[d[0] + "not"].ToString()) %>/></td></tr>
    <% } %>
    </table>
    <input type="button" value="Save business hours" onclick="saveBusinessHours()"/>
</asp:Content>
