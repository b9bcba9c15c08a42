<%@ Page MasterPageFile="~/Software/Software.master" Language="C#" Inherits="Software_licenses_SoftwareLicenses" AutoEventWireup="true" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%-- Software licenses: no markup of this page stands in the first commit; written in its plainest form, as its twin
     WindowsLicenses.aspx is, from its code-behind (TblLicenses: tblLicenses with its licence type) --%>
<asp:Content ID="Content3" ContentPlaceHolderID="HeadContent" runat="server">
    <script src="<%= GARTATRO.General.PathPrefix() %>forms.js" type="text/javascript"></script>
    <script type="text/javascript">
        // Add new License: the installed software dialog of its href (LicenseActions.aspx?action=addsoftware, its list's script in it)
        // in ConfigTable.js's popEditForm, as WindowsLicenses.aspx's; the page reloaded after the save, an error shown
        $(document).ready(function () {
            $("a.addlicenses").click(function () {
                popEditForm($(this).attr("href"), $(this).attr("title"), function (data) {
                    var json = $.parseJSON(data);
                    if (!json.Error) location.reload(); else popAlertError(json.Emsg);
                });
                return false;
            });
            // a licence's icon: its tabs (forms.js); its name (class required) is edited in place through ConfigTable.js, which posts the
            // table's id, editlicenses, with the row's LicenseidID, as WindowsLicenses.aspx's; bound by its body (no dataTables)
            $("#editlicenses a.licensetabs").click(function () {
                var row = $(this).closest("tr");
                licenseTabs(row.find("td[axis=softwareName]").text(), row.find("td[axis=LicenseidID]").text(), { "License info": "getinfo", "Software": "getsoftware", "Orders": "getorders", "Documents": "getdocs" });
                return false;
            });
            MakeConfigtablesArray("#editlicenses > tbody", "LicenseActions.aspx");
            // a licence's delete icon: asked, then LicenseActions' dellicense (the licence, its software, orders and documents)
            $("a.dellicense").click(function () {
                var row = $(this).closest("tr");
                CustomConfirm("Delete license '" + htmlEncode(row.find("td[axis=softwareName]").text()) + "'?", function (ok) {
                    if (ok) $.get("LicenseActions.aspx", { action: "dellicense", LicenseidID: row.attr("id").replace("license", "") }, function () { location.reload(); });
                });
                return false;
            });
        });
    </script>
</asp:Content>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="MainContent">
<div style="padding-left: 10px;">
    <div class="configbar" style="height: 21px;">Software Licenses</div>
    <div class="content">
        <div>
           <a href="<%= GARTATRO.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=addsoftware&amp;id=-1&amp;to=licenses" title="add License" class="btn AddForm addlicenses" rel="tbllicenses">Add new License</a> &nbsp; <a href="<%= GARTATRO.General.PathPrefix() %>Software/licenses/licensecalc.aspx" title="License report" class="btn">License report</a>
        </div>
    <table cellpadding="6" cellspacing="0" class="tableList" id="editlicenses">
        <thead>
            <tr>
                <th></th>
                <th>License Name</th>
                <th>License type</th>
                <th>Price per license</th>
                <th>Owner</th>
                <th>Contact</th>
                <th>Expiration</th>
                <th></th>
            </tr>
        </thead>
        <tbody>
        <% foreach (System.Data.DataRow drs in TblLicenses.Rows) { %>
            <tr id="license<%= drs["LicenseidID"] %>">
                <td><a href="#" class="licensetabs" title="License info"><img src="<%= GARTATRO.General.PathPrefix() %>images/license.png" alt="License info" /></a></td>
                <td class="required" axis="softwareName"><%= HttpUtility.HtmlEncode(drs["softwareName"]) %></td>
                <td class="dummy" axis="LicenseidID" style="display: none;"><%= drs["LicenseidID"] %></td>
                <td><%= HttpUtility.HtmlEncode(drs["LicenseTypeName"]) %></td>
                <td><%= HttpUtility.HtmlEncode(drs["Priceperlicense"]) %></td>
                <td><%= HttpUtility.HtmlEncode(drs["LicenseOwner"]) %></td>
                <td><%= HttpUtility.HtmlEncode(drs["LicenseContact"]) %></td>
                <td><%= HttpUtility.HtmlEncode(drs["LicenseExpiration"]) %></td>
                <td><a href="#" class="dellicense" title="Delete license"><img src="<%= GARTATRO.General.PathPrefix() %>images/delete16.png" alt="Delete" /></a></td>
            </tr>
        <% } %>
        </tbody>
    </table>
    </div>
</div>
</asp:Content>
