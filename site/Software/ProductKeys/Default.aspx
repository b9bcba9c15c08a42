<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="Software_ProductKeys_Default" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" Title="" MasterPageFile="~/Software/Software.master" %>
<%@ Import Namespace="System.Data" %>

<asp:Content ContentPlaceHolderID="HeadContent" ID="PdCHeadTitle"  runat="server">
<title>Scanned Product Keys | Software</title>
    <script type="text/javascript">
        window.tables = new Array();
        var allChecked = false;
        $(document).ready(function () {
            //set menu act
            $("#navigationLeft a#productkeys").addClass("active");
            //standardEditableconfigtable(".configtable", "ProductKeysActions.aspx");
            window.tables = MakeConfigtablesArray(".configtable", "ProductKeysActions.aspx");
            allChecked = $(".enable").length == $(".enable:checked").length;
        });

        
        $(document).on("click", "#checkAll", function () {
            var checkBoxes = $(".enable");
            var confirmMessage = !allChecked ? "Are you sure you'd like to enable the scanning of all product keys? <br/>Doing so could drastically lower the performance of the registry scanning." : "";    //empty confirm message will not show dialog

            CustomConfirmdialog(confirmMessage, function (data) {
                if (data) {
                    checkBoxes.prop("checked", !allChecked); //if enabled set disabled
                    $.post("ProductKeysActions.aspx", { action: "toggleAll", enable: !allChecked });
                    allChecked = !allChecked;
                }
            });

            
        });
    </script>
                 
    <style type="text/css">
        
        #editTsysSerials th {
             overflow: hidden;
        }
        #editTsysSerials td {
            overflow: hidden;
            white-space: nowrap;
            text-overflow: ellipsis;
        }
        #editTsysSerials select {
            
          
            font-size:11px;
        }
        
    </style>             
                 
                 

</asp:Content>

<asp:Content ContentPlaceHolderID="MainContent" ID="PdCMainContent" runat="server">
  
<div class="configbartop">Scanned Product keys <a href="http://www.vendor.example/kb/132/viewing-and-scanning-software-license-keys.html" class="onlinehelp" target="_blank"><img src="<%= GARTATRO.General.PathPrefix()%>images/online_help_small.png" alt="Online Help" title="Online Help" width="16" height="16"/> </a></div>
<br />
  <table class="tsystable configtable" id="editTsysSerials">
   <thead>
        <tr><th colspan="8" style="text-align:left"><a title="Add" class="btn" rel="addTsysSerials" style="color: #0084B4"><img src="<%= GARTATRO.General.PathPrefix()%>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add Product Key</a>
            <a title="Enable/Disable All" class="btn" id="checkAll" style="color: #0084B4"><img src="<%= GARTATRO.General.PathPrefix()%>images/key.png" width="16" height="16" style="padding-top:2px"/> Enable/Disable All Product Keys</a>
            </th></tr>
        <tr><th></th>
          <th width="80">Enabled</th>
          <th width="200">Registry Key</th>
          <th width="370">Value Name</th>
          <th width="120">Value Data</th>
          <th width="120">Format</th>
          <th>Variations</th>
          <th width="22" style="text-align: center;"></th>
        </tr>
    </thead>
	    <tbody>
<%
	foreach(DataRow row in Productkeys.Rows)
	{
%>
                        <tr>
                          <td><img src="../../images/key.png" width="16" height="16" /></td>
                            <td style="text-align: center"><input title="Enabled" type="checkbox" class="enable" <%=ConvertChecked(row["Enabled"].ToString())%> /></td>
                            <td class="required" axis="Product"><%=HttpUtility.HtmlEncode(row["Product"].ToString())%></td>
                            <td axis="Regkey"><%=HttpUtility.HtmlEncode(row["Regkey"].ToString())%></td>
                            <td axis="TValue" ><%=HttpUtility.HtmlEncode(row["Value"].ToString())%></td>
                            <td><select title="SerialID" name="SerialID">
	                                <option value="1" <%if(row["SerialID"].ToString()=="1"){%> selected='selected'<%}%>>Microsoft</option>
	                                <option value="2" <%if(row["SerialID"].ToString()=="2"){%> selected='selected'<%}%> >Adobe</option>
	                                <option value="3" <%if(row["SerialID"].ToString()=="3"){%> selected='selected'<%}%> >Plain Text</option>
                                </select>
                            </td>
                            <td style="text-align: center"><input title="Variations" type="checkbox" <%=ConvertChecked(row["Variations"].ToString())%> /></td>

                            <td style="text-align: center;"><a href="#" rel="delTsysSerials" class="table-action-deletelink"><img src="../../images/delete16.png" /></a></td>
                        </tr>
                  <%}%>
      </tbody>
      <tfoot>
        <tr>
          <td colspan="8">
            <a href="#" class="table-action-refreshlink"><img src="../../images/refresh.png" alt="Refresh" title="Refresh"/>&nbsp;Refresh</a>
          </td>
        </tr>
     </tfoot>
  </table>
  <div></div>
</asp:Content>
