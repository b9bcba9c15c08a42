<%@ Page Language="C#" MasterPageFile="~/Software/Software.master" AutoEventWireup="true" Inherits="licensecalsSQL" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Data" %>
<%-- Written plainly (no file of the first commit holds this page's markup): the three result sets the code-behind keeps of
     Web1DcalculateNewSOFTlic for the SQL Server tab, each as a table of its columns. --%>
<script runat="server">
    void Table(string id, string title, DataTable table)
    {
        Response.Write("<div class=\"configbar\">" + title + "</div><table id=\"" + id + "\" class=\"tablelayout\"><thead><tr>");
        foreach (DataColumn c in table.Columns) Response.Write("<th>" + HttpUtility.HtmlEncode(c.ColumnName) + "</th>");
        Response.Write("</tr></thead><tbody>");
        foreach (DataRow r in table.Rows)
        {
            Response.Write("<tr>");
            foreach (DataColumn c in table.Columns) Response.Write("<td>" + HttpUtility.HtmlEncode(r[c].ToString()) + "</td>");
            Response.Write("</tr>");
        }
        Response.Write("</tbody></table>");
    }
</script>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" Runat="Server">
    <title>SQL Server license compliance | Software</title>
    <script src="<%= GARTATRO.General.PathPrefix() %>forms.js" type="text/javascript"></script>
    <script type="text/javascript">
        // a licence's name (its row: LicenseID, License ...): its tabs (forms.js)
        $(function () {
            $("#sqllicenses tbody td:nth-child(2)").wrapInner("<a href='#'></a>").children("a").click(function () {
                licenseTabs($(this).text(), $(this).closest("tr").children().first().text(), { "License info": "getsqlinfo", "Orders": "getsqlorders", "Documents": "getsqldocs", "Servers": "getsqlservers" });
                return false;
            });
            // a licence's delete link (rel delsqllicense, as the Windows licences' delosLicense): asked, then sent with the row's LicenseID; the page reloaded
            $("#sqllicenses tbody tr").append("<td><a href='#' rel='delsqllicense' class='table-action-deletelink'><img src='<%= GARTATRO.General.PathPrefix() %>images/delete16.png' alt='Delete' /></a></td>");
            $("#sqllicenses a.table-action-deletelink").click(function () {
                var row = $(this).closest("tr"), rel = $(this).attr("rel");
                CustomConfirm("Delete license '" + htmlEncode(row.children().eq(1).text()) + "'?", function (ok) {
                    if (ok) $.get("LicenseActions.aspx", { action: rel, LicenseID: row.children().first().text() }, function () { location.reload(); });
                });
                return false;
            });
            // Add new License: the SQL licence's form of its href (LicenseActions.aspx?action=addsqllicense, its name posted as selected)
            // in ConfigTable.js's popEditForm, as WindowsLicenses.aspx's; the page reloaded after the save, an error shown
            $("a.addlicenses").click(function () {
                popEditForm($(this).attr("href"), $(this).attr("title"), function (data) {
                    var json = $.parseJSON(data);
                    if (!json.Error) location.reload(); else popAlertError(json.Emsg);
                });
                return false;
            });
        });
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" Runat="Server">
    <a href="<%= GARTATRO.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=addsqllicense" title="add License" class="btn AddForm addlicenses" rel="tblsqllicenses">Add new License</a>
    <% Table("sqllicenses", "SQL Server licenses", dscomputers); Table("sqlmissing", "SQL Servers without a license", missingLicenses); Table("sqllicensetypes", "License types", licenseTypes); %>
</asp:Content>
