<%@ Page Title="" Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" Inherits="Configuration_UserPages_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.IO" %>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server">
<script type="text/javascript">
    var useractions = '<%=GARTATRO.General.PathPrefix()%>configuration/UserPages/UserpagesActions.aspx';
    // the add forms' checksum that their saves check (General.ValidChecksum: a user action's Description + aAction + Sortorder, an
    // administrator's Domain + AdminName), kept as they are typed, as on the asset pages
    function checksum(value) {
        var digits = '';
        for (var i = 0; i < value.length; i++) digits += value.charCodeAt(i);
        var number = parseFloat(digits) / 15;
        var sum = (isFinite(number) ? String(number).toUpperCase() : digits).replace(/[.,]/g, '');
        return sum.length > 10 ? sum.substring(0, 10) : sum;
    }
    $(document).on('input change keyup', 'form.frmConfigPopup :input', function () {
        var form = $(this).closest('form'), v = function (name) { return form.find('[name=' + name + ']').val() || ''; };
        form.find('[name=chksm]').val(checksum(v('Description') + v('aAction') + v('Sortorder') + v('Domain') + v('AdminName')));
    });
    // an add link (or an administrator's edit link) opens its form in ConfigTable.js's dialog; the page is reloaded after the save
    function edit(url, title) {
        popEditForm(url, title, function (data) { var json = $.parseJSON(data); if (json.Error) popAlertError(json.Emsg); else location.reload(); });
        return false;
    }
    function row(el) { var tr = $(el).closest('tr'); return { aAction: tr.find('[axis=aAction]').text(), Sortorder: tr.find('[axis=Sortorder]').text(), Description: tr.attr('rel') }; }
    $(document).ready(function () {
        $('#tbluseractions').on('change', 'input[type=checkbox]', function () {
            var d = { action: 'CHKeditTsysuseractions', Description: $(this).closest('tr').attr('rel') };
            d[this.title.toLowerCase()] = this.checked ? 1 : 0;
            $.get(useractions, d);
        });
        $('#tbluseractions').on('change', 'select', function () {
            $.get(useractions, { action: 'SELECTeditTsysuseractions', Description: $(this).closest('tr').attr('rel'), Icon: $(this).val() });
        });
        $('#tbluseractions').on('click', '.edituseraction', function () {
            var d = row(this), cell = $(this).closest('tr').find('[axis=' + $(this).attr('rel') + ']');
            var value = prompt(cell.attr('axis'), cell.text());
            if (value == null) return false;
            d.action = 'editTsysuseractions';
            if (cell.attr('axis') == 'Description') { delete d.Description; d.value = value; d.originalvalue = cell.text(); } else d[cell.attr('axis')] = value;
            $.get(useractions, d, function (ret) { ret = $.parseJSON(ret); if (ret.Error) alert(ret.Emsg); else location.reload(); });
            return false;
        });
        $('#tbluseractions').on('click', '.deluseraction', function () {
            $.get(useractions, { action: 'delTsysuseractions', Description: $(this).closest('tr').attr('rel') }, function () { location.reload(); });
            return false;
        });
        $('a.AddForm').click(function () { return edit(this.href, this.title); });
        $('#allowedadmins').on('click', '.editadmin', function () { return edit(useractions + '?action=actallowedadminadd&id=' + $(this).attr('rel'), this.title); });
        $('#allowedadmins').on('click', '.deladmin', function () {
            $.get(useractions, { action: 'deladmin', IDdom: $(this).attr('rel') }, function () { location.reload(); });
            return false;
        });
        $('#allowedadmins').load(useractions + '?action=getallowedadmins');
    });
</script>
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>User actions</h2>
    <a href="<%=GARTATRO.General.PathPrefix()%>configuration/UserPages/UserpagesActions.aspx?action=adduseraction" class="AddForm" title="Add user action">Add user action</a>
    <table class="configtable" id="tbluseractions">
        <thead>
            <tr><th></th><th>Description</th><th>Action</th><th>Icon</th><th>Sort order</th><th>Enabled</th><th>Confirmation</th><th>Advanced</th><th></th></tr>
        </thead>
        <tbody>
        <% foreach (DataRow dr in Tsysuseractions.Select("", "Sortorder")) { %>
            <tr rel="<%=HttpUtility.HtmlAttributeEncode(dr["Description"].ToString())%>">
                <td><img width="16" height="16" src="<%=GARTATRO.General.PathPrefix()%>actions/<%=HttpUtility.HtmlAttributeEncode(dr["Icon"].ToString())%>" alt=""/></td>
                <td axis="Description"><%=HttpUtility.HtmlEncode(dr["Description"])%></td>
                <td axis="aAction"><%=HttpUtility.HtmlEncode(dr["Action"])%></td>
                <td><select title="Icon" name="Icon"><% foreach (FileInfo f in Iconlist) { if (f.Name != "Thumbs.db") { %><option value="<%=HttpUtility.HtmlAttributeEncode(f.Name)%>" <%=f.Name == dr["Icon"].ToString() ? "selected='selected'" : ""%>><%=HttpUtility.HtmlEncode(f.Name)%></option><% } } %></select></td>
                <td axis="Sortorder"><%=HttpUtility.HtmlEncode(dr["Sortorder"])%></td>
                <td><input type="checkbox" title="Enabled" <%=ConvertChecked(dr["Enabled"].ToString())%>/></td>
                <td><input type="checkbox" title="Confirmation" <%=ConvertChecked(dr["Confirmation"].ToString())%>/></td>
                <td><input type="checkbox" title="Advanced" <%=ConvertChecked(dr["Advanced"].ToString())%>/></td>
                <td><a href="#" class="edituseraction" rel="Description">Rename</a> <a href="#" class="edituseraction" rel="aAction">Action</a> <a href="#" class="edituseraction" rel="Sortorder">Sort</a> <a href="#" class="deluseraction">Delete</a></td>
            </tr>
        <% } %>
        </tbody>
    </table>
    <h2>Allowed administrators (<%=Tsysadmins.Rows.Count%>)</h2>
    <a href="<%=GARTATRO.General.PathPrefix()%>configuration/UserPages/UserpagesActions.aspx?action=actallowedadminadd" class="AddForm" title="Add administrator">Add administrator</a>
    <div id="allowedadmins"></div>
</asp:Content>
