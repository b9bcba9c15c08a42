<%@ Page Title="Asset Pages | Configuration" Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" Inherits="Configuration_AssetPages_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%-- Written plainly (no file of the first commit holds this page's markup): the asset actions, the custom fields, the
     support links and the asset states that CF.AssetPages loads, edited through AssetpagesActions.aspx, and its settings. --%>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="Server">
    <script type="text/javascript">
        // the tables bound by ConfigTable.js as AssetpagesActions.aspx reads them: a cell edited in place posts its table's id (edittsysactions,
        // tsysCustomNames, tsysassetlinks, tblstates) with the row's axis cells, a checkbox CHKedittsysactions, the type SELECTtsysCustomNames,
        // an action's icon (the files of ~/actions, as the add form lists them) SELECTedittsysactions, its image then showing it,
        // a delete link its rel; an add link opens its form (once) and the page is reloaded after the save
        function checksum(value) {
            var digits = '';
            for (var i = 0; i < value.length; i++) digits += value.charCodeAt(i);
            var number = parseFloat(digits) / 15;
            var sum = (isFinite(number) ? String(number).toUpperCase() : digits).replace(/[.,]/g, '');
            return sum.length > 10 ? sum.substring(0, 10) : sum;
        }
        // the checksum the add forms' saves check (a state's name; a link's vendor and link; an action's description, action and
        // sortorder), kept as they are typed
        $(document).on("input change keyup", "form.frmConfigPopup :input", function () {
            var form = $(this).closest("form"), v = function (name) { return form.find("[name=" + name + "]").val() || ""; };
            if (!form.find("[name=chksm]").length) form.append("<input type='hidden' name='chksm'/>");
            form.find("[name=chksm]").val(checksum(v("statename") + v("vendor") + v("assetlink") + v("description") + v("action") + v("sortorder")));
        });
        $(function () {
            $(document).on("click", "a.AddForm", function (e) { // one dialog: each MakeConfigtablesArray call below binds the add links again
                e.preventDefault();
                e.stopImmediatePropagation();
                popEditForm(this.href, this.title, function (data) { var json = $.parseJSON(data); if (json.Error) popAlertError(json.Emsg); else location.reload(); });
            });
            $.each(["#edittsysactions", "#tsysCustomNames", "#tsysassetlinks", "#tblstates"], function (i, table) { MakeConfigtablesArray(table, "AssetpagesActions.aspx"); });
            $("#edittsysactions").on("change", "select[title=Icon]", function () { $(this).closest("tr").find("img:first").attr("src", "<%=GARTATRO.General.PathPrefix()%>actions/" + $(this).val()); });
            // the settings under the actions: a box changed is saved (the actions' save: id the box's id, val its value)
            $(document).on("change", "#txtactionpath, #txtwolport, #Qrcodehostname", function () {
                $.post("AssetpagesActions.aspx?action=save", { id: this.id, val: $(this).val() });
            });
        });
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="Server">
    <div class="configbartop">Asset actions</div>
    <a class="btn AddForm" rel="tsysactions" title="Add asset action" href="AssetpagesActions.aspx?action=addassetaction">Add asset action</a>
    <table id="edittsysactions" cellspacing="0" cellpadding="0" class="tablelayout">
        <thead><tr><th></th><th>Description</th><th>Action</th><th>Icon</th><th>Sortorder</th><th>Enabled</th><th>Confirmation</th><th>Advanced</th><th>Render as Hyperlink</th><th class="dummy"></th><th width="16px"></th></tr></thead>
        <tbody>
        <% foreach (System.Data.DataRow r in Tsysactions.Rows) { %>
            <tr>
                <td><img src="<%=GARTATRO.General.PathPrefix()%>actions/<%: r["Icon"] %>" width="16" height="16"/></td>
                <td axis="Description"><%: r["Description"] %></td>
                <td axis="aAction"><%: r["Action"] %></td>
                <td><select name="Icon" title="Icon"><% foreach (System.IO.FileInfo f in Iconlist) if (f.Name != "Thumbs.db") { %><option value="<%: f.Name %>" <%= f.Name == r["Icon"].ToString() ? "selected" : "" %>><%: f.Name %></option><% } %></select></td>
                <td axis="Sortorder"><%: r["Sortorder"] %></td>
                <td><input type="checkbox" name="enabled" title="enabled" <%= ConvertChecked(r["Enabled"].ToString()) %>/></td>
                <td><input type="checkbox" name="confirmation" title="confirmation" <%= ConvertChecked(r["Confirmation"].ToString()) %>/></td>
                <td><input type="checkbox" name="advanced" title="advanced" <%= ConvertChecked(r["Advanced"].ToString()) %>/></td>
                <td><input type="checkbox" name="ishyperlink" class="hyperlinkCheck" title="ishyperlink" <%= ConvertChecked(r["ishyperlink"].ToString()) %>/></td>
                <td class="dummy" axis="actionid"><%: r["ActionID"] %></td>
                <td><a class="table-action-deletelink" rel="deltsysactions" href="#"><img src="<%=GARTATRO.General.PathPrefix()%>images/delete16.png"/></a></td>
            </tr>
        <% } %>
        </tbody>
    </table>
    <label>Action path:</label> <input type="text" id="txtactionpath" value="<%: Tsysconfig.Rows[0]["Actionpath"] %>"/>
    <label>WOL port:</label> <input type="text" id="txtwolport" value="<%: Tsysconfig.Rows[0]["wolport"] %>"/>
    <label>QR code hostname:</label> <input type="text" id="Qrcodehostname" value="<%: Tsysconfig.Rows[0]["Qrcodehostname"] %>"/>
    <div class="configbar">Custom fields</div>
    <table id="tsysCustomNames" cellspacing="0" cellpadding="0" class="tablelayout">
        <thead><tr><th>Field</th><th>Name</th><th>Type</th><th>Values</th><th>Info</th></tr></thead>
        <tbody>
        <% foreach (System.Data.DataRow r in TsysCustomNames.Rows) { %>
            <tr>
                <td axis="Customname" class="lock"><%: r["Customname"] %></td>
                <td axis="Displayname"><%: r["Displayname"] %></td>
                <td class="lock" axis="Type"><select name="Type" title="Type"><% foreach (System.Data.DataRow t in CustomFieldTypes.Rows) { %><option value="<%: t["typeid"] %>" <%= t["typeid"].ToString() == r["Type"].ToString() ? "selected" : "" %>><%: t["typename"] %></option><% } %></select></td>
                <td axis="Values"><%: r["Values"] %></td>
                <td axis="Info"><%: r["Info"] %></td>
            </tr>
        <% } %>
        </tbody>
    </table>
    <div class="configbar">Asset support links</div>
    <a class="btn AddForm" rel="tsysassetlinks" title="Add support link" href="AssetpagesActions.aspx?action=addtsysassetlinks">Add support link</a>
    <table id="tsysassetlinks" cellspacing="0" cellpadding="0" class="tablelayout">
        <thead><tr><th>Vendor</th><th>Support link</th><th width="16px"></th></tr></thead>
        <tbody>
        <% foreach (System.Data.DataRow r in Tsysassetlinks.Rows) { %>
            <tr><td axis="Vendor"><%: r["Vendor"] %></td><td axis="Assetlink"><%: r["Assetlink"] %></td>
                <td><a class="table-action-deletelink" rel="deltsysassetlinks" href="#"><img src="<%=GARTATRO.General.PathPrefix()%>images/delete16.png"/></a></td></tr>
        <% } %>
        </tbody>
    </table>
    <div class="configbar">Asset states</div>
    <a class="btn AddForm" rel="tblstates" title="Add asset state" href="AssetpagesActions.aspx?action=addassetstate">Add asset state</a>
    <table id="tblstates" cellspacing="0" cellpadding="0" class="tablelayout">
        <thead><tr><th class="dummy"></th><th>State</th><th width="16px"></th></tr></thead>
        <tbody>
        <% foreach (System.Data.DataRow r in DsStates.Rows) { %>
            <tr><td class="dummy" axis="State"><%: r["State"] %></td><td axis="Statename"><%: r["Statename"] %></td>
                <td><a class="table-action-deletelink" rel="delstates" href="#"><img src="<%=GARTATRO.General.PathPrefix()%>images/delete16.png"/></a></td></tr>
        <% } %>
        </tbody>
    </table>
</asp:Content>
