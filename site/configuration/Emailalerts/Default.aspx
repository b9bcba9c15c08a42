<%@ Page Title="" Language="C#" MasterPageFile="~/configuration/Config.master" Inherits="Configuration_Emailalerts_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Data" %>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server">
<script type="text/javascript">
    var emailactions = '<%=GARTATRO.General.PathPrefix()%>configuration/Emailalerts/Emailactions.aspx';
    var servermail = '<%=GARTATRO.General.PathPrefix()%>configuration/Emailalerts/ServerMailOptions.aspx?servername=<%=HttpUtility.UrlEncode(Scanserver)%>';
    function emaildialog(url, save) {
        $('#emaildialog').html('').dialog('open').load(url, function () {
            $('#emaildialog').append('<a href="#" class="btn" id="emailsave">Save</a>');
            $('#emailsave').click(function () {
                if ($('#emaildialog form').valid()) // the form's own required fields (jQuery Validate's classes)
                    $.post(save || url, $('#emaildialog form').serialize(), function (ret) { if (ret.Error) alert(ret.Emsg); else location.reload(); }, 'json');
                return false;
            });
        });
    }
    $(document).ready(function () {
        // a dialog, moved out of the master's form (aspnetForm): the browser drops a form loaded into another form
        $('#emaildialog').dialog({ autoOpen: false, modal: true, width: 650 });
        $('#editmailserver').click(function () { emaildialog(servermail, servermail + '&action=savemailconfig'); return false; });
        $('#addmailgroup').click(function () { emaildialog(emailactions + '?action=addmailgroup'); return false; });
        $('#addmailreport').click(function () { emaildialog('<%=GARTATRO.General.PathPrefix()%>configuration/Emailalerts/Mailreports.aspx'); return false; });
        $('#addeventalert').click(function () { emaildialog(emailactions + '?action=addeventalert'); return false; });
        $('#emaildialog').on('click', '#eventtypestable tbody tr', function () {
            $('#EventID').val($(this).attr('id')); $('#Sourcename').val($(this).attr('title')); $('#SourcenameID').val($(this).find('td.dummy').text());
            $(this).addClass('selectedrow').siblings().removeClass('selectedrow');
        });
        // a predefined alert (Emailactions.aspx?action=addeventalert&Alert=...) is added by posting the form to its link
        $('#emaildialog').on('click', '#persondd a', function () {
            $.post(this.href, $('#frmAddeventlogalert').serialize(), function (ret) { if (ret.Error) alert(ret.Emsg); else location.reload(); }, 'json');
            return false;
        });
        // an alert's filters: Add Filter opens its form in the dialog, a filter's delete link deletes it
        $('#emaildialog').on('click', 'a[href*="action=addFilter"]', function () { emaildialog(this.href); return false; });
        $('#emaildialog').on('click', 'a[rel=delalertdetails]', function () {
            $.getJSON(emailactions, { action: 'delalertdetails', FilterID: $(this).closest('tr').find('td[axis=FilterID]').text() }, function () { location.reload(); });
            return false;
        });
        // a filter's Compare and Operator selects save their value, as ConfigTable.js's tables post a select: SELECT<table id>, its title, the row's FilterID
        $('#emaildialog').on('change', '#tblAlertDetails select[title]', function () {
            var d = { action: 'SELECTtblAlertDetails', FilterID: $(this).closest('tr').find('td[axis=FilterID]').text() };
            d[$(this).attr('title')] = $(this).val();
            $.getJSON(emailactions, d, function (ret) { if (ret.Error) alert(ret.Emsg); });
        });
        $('.alertdetails').click(function () { $('#emaildialog').html('').dialog('open').load(emailactions + '?action=getalertdetails&AlertID=' + $(this).data('id')); return false; });
        $('.delemail').click(function () {
            var d = { action: $(this).attr('rel') };
            d[$(this).data('key')] = $(this).closest('tr').attr('title');
            $.getJSON(emailactions, d, function () { location.reload(); });
            return false;
        });
    });
</script>
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div class="configbartop">E-mail alerts</div>
    <% if (Servers.Rows.Count > 1) { %>
    <div id="scanservers">
        <% foreach (DataRow server in Servers.Rows) { %>
            <a href="Default.aspx?server=<%: server["Servername"] %>" class="<%= server["Servername"].ToString() == Scanserver ? "selected" : "mnu" %>"><%: server["Servername"] %></a>
        <% } %>
    </div>
    <% } %>
    <h3>Mail server of <%: Scanserver %></h3>
    <table id="mailconfig" class="configtable">
        <% foreach (DataRow config in MailConfig.Rows) { %>
        <tr><td>SMTP server:</td><td><%: config["SMTPserver"] %>:<%: config["SMTPport"] %></td></tr>
        <tr><td>From:</td><td><%: config["SMTPFromDisplay"] %> &lt;<%: config["SMTPFrom"] %>&gt;</td></tr>
        <% } %>
    </table>
    <a href="#" id="editmailserver" class="btn">Mail server settings</a>
    <br class="clear"/><br/>

    <h3>Mail groups</h3>
    <table id="mailgroups" class="configtable">
        <thead><tr><th>Group</th><th>Members</th><th></th></tr></thead>
        <tbody>
        <% foreach (DataRow group in Mailgroups.Rows) { %>
            <tr title="<%: group["Mailgroup"] %>"><td><%: group["Mailgroup"] %></td><td><%: group["Members"] %></td>
                <td><a href="#" class="delemail" rel="delmailgroup" data-key="Mailgroup">Delete</a></td></tr>
        <% } %>
        </tbody>
    </table>
    <a href="#" id="addmailgroup" class="btn">Add a mail group</a>
    <br class="clear"/><br/>

    <h3>Reports sent by mail</h3>
    <table id="mailreports" class="configtable">
        <thead><tr><th></th><th>Report</th><th></th></tr></thead>
        <tbody>
        <% foreach (DataRow report in Reports.Rows) { %>
            <tr title="<%: report["Reportquery"] %>"><td><%= GetImgRep(report["Sendmail"].ToString()) %></td><td><%: report["Reporttitle"] %></td>
                <td><a href="#" class="delemail" rel="deltsysreports" data-key="Reportquery">Delete</a></td></tr>
        <% } %>
        </tbody>
    </table>
    <a href="#" id="addmailreport" class="btn">Add a report</a>
    <br class="clear"/><br/>

    <h3>Event log alerts</h3>
    <table id="eventalerts" class="configtable">
        <thead><tr><th>Alert</th><th></th><th></th></tr></thead>
        <tbody>
        <% foreach (DataRow alert in TsysEventAlerts.Rows) { %>
            <tr title="<%: alert["Alertname"] %>"><td><%: alert["Alertname"] %></td>
                <td><a href="#" class="alertdetails" data-id="<%: alert["Alertid"] %>">Filters</a></td>
                <td><a href="#" class="delemail" rel="delEventAlert" data-key="Alertname">Delete</a></td></tr>
        <% } %>
        </tbody>
    </table>
    <a href="#" id="addeventalert" class="btn">Add an event log alert</a>
    <div id="emaildialog"></div>
</asp:Content>
