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
    static string Span(object v) // an SLA's time: a datetime past 1900-01-01, as its save writes it
    {
        TimeSpan t = (DateTime)v - new DateTime(1900, 1, 1);
        return t.Days + " days " + t.Hours + " hours " + t.Minutes + " minutes";
    }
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
        // the SLAs as the actions read them: Add SLA opens its form (addsla), a name edited in place posts tblslas, the hours SELECTtblslas,
        // Enabled CHKtblslas, the delete link deletesla, each with the row's slaid
        $(function () { MakeConfigtablesArray("#tblslas", "HelpdeskSetupActions.aspx"); });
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
    <h2>Service-level agreements</h2>
    <a class="btn AddForm" title="Add SLA" href="HelpdeskSetupActions.aspx?action=addsla">Add SLA</a>
    <table id="tblslas" cellspacing="0" cellpadding="0" class="tablelayout">
        <thead><tr><th>Name</th><th>Hours</th><th>Initial response</th><th>Resolve</th><th>Enabled</th><th class="dummy" style="display: none;"></th><th width="16px"></th></tr></thead>
        <tbody>
        <% foreach (System.Data.DataRow r in DsSLAs.Rows) { %>
            <tr><td axis="name"><%: r["name"] %></td>
                <td><select name="hours" title="hours"><option value="0">Calendar hours</option><option value="1" <%= r["hours"].ToString() == "1" ? "selected=\"selected\"" : "" %>>Business hours</option></select></td>
                <td><%= Span(r["initial"]) %></td><td><%= Span(r["resolved"]) %></td>
                <td><input type="checkbox" name="slaenable" title="slaenable" <%= ConvertChecked(r["enabled"].ToString()) %>/></td>
                <td class="dummy" axis="slaid" style="display: none;"><%: r["slaid"] %></td>
                <td><a class="table-action-deletelink" rel="deletesla" title="Delete SLA" href="#"><img src="<%= GARTATRO.General.PathPrefix() %>images/delete16.png"/></a></td></tr>
        <% } %>
        </tbody>
    </table>
</asp:Content>
