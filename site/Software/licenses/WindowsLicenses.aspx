<%@ Page MasterPageFile="~/Software/Software.master" Language="C#" Inherits="Software_licenses_WindowsLicenses" AutoEventWireup="true" CodeFile="WindowsLicenses.aspx.cs"
    Debug="true" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Data" %>
   
    <asp:Content ID="Content3" ContentPlaceHolderID="HeadContent" runat="server">
    
    <script src="<%= GARTATRO.General.PathPrefix() %>forms.js" type="text/javascript"></script>
    <script type="text/javascript">          
        $(document).ready(function () {           
            $(".calendar-container").datepick({ dateFormat: '<%= GARTATRO.User.Current().JDateFormat %>', onSelect: function () { element.find('input').submit(); }, firstDay: '<%= GARTATRO.User.Current().Firstdayofweek %>' });

            $('.table-action').live('change', function () {
                if (contains(deleteArr, $(this).val()) == false) {
                    deleteArr[deleteArr.length] = $(this).val().split("-")[0];
                } else {
                    var index = $.inArray($(this).val().split("-")[0], deleteArr);
                    deleteArr.splice(index, 1);
                }
            });

            // a licence's delete link (its rel, delosLicense): asked, then sent with the row's licence; the page reloaded
            $("table.tableList a.table-action-deletelink").click(function () {
                var row = $(this).closest("tr"), rel = $(this).attr("rel");
                CustomConfirm("Delete license '" + htmlEncode(row.find("td[axis=softwareName]").text()) + "'?", function (ok) {
                    if (ok) $.get("LicenseActions.aspx", { action: rel, LicenseidID: row.find("td[axis=LicenseidID]").text() }, function () { location.reload(); });
                });
                return false;
            });
            // a licence's icon: its tabs (forms.js); its name (class required) is edited in place through ConfigTable.js, which posts the
            // table's id, tbloslicenses (the Add link's rel), with the row's LicenseidID; bound by its body (the head has six cells for four)
            $("table.tableList tr:not(.dummy) td:first-child").wrapInner("<a href='#' class='ostabs' title='License info'></a>").children("a").click(function () {
                var row = $(this).closest("tr");
                licenseTabs(row.find("td[axis=softwareName]").text(), row.find("td[axis=LicenseidID]").text(), { "License info": "getosinfo", "Operating systems": "getossoftware", "Orders": "getosorders", "Documents": "getosdocs" });
                return false;
            });
            MakeConfigtablesArray("#tbloslicenses > tbody", "LicenseActions.aspx");
            // Add new License: the operating systems dialog of its href (LicenseActions.aspx?action=addos) in ConfigTable.js's popEditForm,
            // its checked rows posted as the JSON list selected; the page reloaded after the save
            $("a.addlicenses").click(function () {
                popEditForm($(this).attr("href"), $(this).attr("title"), function (data) {
                    var json = $.parseJSON(data);
                    if (!json.Error) location.reload(); else popAlertError(json.Emsg);
                });
                return false;
            });
            $(document).on("change", "#oslist .chkos", function () {
                $("#selected").val(JSON.stringify($("#oslist .chkos:checked").map(function () { return $.trim($(this).closest("tr").children().eq(1).text()); }).get()));
            });
            // the dialog's Add Operating system to list: the name typed in its addnewos form (required), listed checked
            $(document).on("click", "#customlicenses", function () {
                var box = $("<div/>").load("<%= GARTATRO.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=addnewos").dialog({ modal: true, width: 450, title: $(this).text(),
                    close: function () { $(this).remove(); },
                    buttons: { "Ok": function () {
                        if (!box.find("form").valid()) return;
                        var row = $("<tr><td><input type='checkbox' class='chkos' checked='checked'/></td><td></td><td></td></tr>").appendTo("#oslist tbody");
                        row.children().eq(1).text(box.find("[name=addOS]").val());
                        row.find(".chkos").change();
                        box.dialog("close");
                    } } });
            });
        });
    </script>
  
    </asp:Content>
    <asp:Content ID="Content1" runat="server" ContentPlaceHolderID="MainContent">
    
<div style="padding-left: 10px;">
    <div class="configbar" style="height: 21px;">Windows Operating System Licenses <a href="http://www.docs-portal.example/kb/105/managing-operating-system-licenses.html" class="onlinehelp" target="_blank"><img src="<%= GARTATRO.General.PathPrefix() %>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div>    
    <div class="content">
        <div style="position: absolute;margin: 0 0 0 10px;">
           <a href="<%= GARTATRO.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=addos&id=-1" title="add License" class="btn AddForm addlicenses" rel="tbloslicenses"><img src="<%= GARTATRO.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px;"/>&nbsp;Add new License</a> &nbsp;  <a href="<%= GARTATRO.General.PathPrefix() %>software/licenses/licensecalcOS.aspx" title="License report" class="btn" ><img src="<%= GARTATRO.General.PathPrefix() %>images/license.png" width="10" height="10" style="padding-top:2px;"/>&nbsp;License report</a>
        </div>
    <table cellpadding="6" cellspacing="0" class="tableList" id="tbloslicenses">
	    <thead>
		    <tr>
			    <th axis="SoftwareName" style="width:325px;">License Name</th>
			    <th style="width:15px;">&nbsp;</th> 
			    <th class="dummy" axis="date:dmy" style="width:348px;">Purchase date</th>
			    <th class="dummy" style="width:128px;">Price</th>		
			    <th axis="string" style="width:342px;">Product key</th> 
			    <th style="width:2px;"></th>
		    </tr>
	    </thead>
	    <tbody>
		    <% foreach (DataRow drs in Tbloslicenses.Rows)
	   {    %>
            <tr>
                <td><img src="<%= GARTATRO.General.PathPrefix() %>images/license.png"/></td>
                <td class="required" axis="softwareName"><%= HttpUtility.HtmlEncode(drs["OS"]) %></td>
                <td class="dummy" axis="LicenseidID"><%= HttpUtility.HtmlEncode(drs["OSLicenseidID"]) %></td>
                <td style="text-align: center;"><a href="#" rel="delosLicense" class="table-action-deletelink"><img src="<%= GARTATRO.General.PathPrefix() %>images/delete16.png" /></a></td>
            </tr>
        <%} %>

            <tr class="dummy">
                <td><img src="<%= GARTATRO.General.PathPrefix() %>images/license.png"/></td>
                <td class="required" axis="softwareName"></td>
                <td class="dummy" axis="LicenseidID"></td>
                <td style="text-align: center;"><a href="#" rel="delosLicense" class="table-action-deletelink"><img src="<%= GARTATRO.General.PathPrefix() %>images/delete16.png" /></a></td>
            </tr>
    </tbody>
    </table>
    </div>
</div>
</asp:Content>
