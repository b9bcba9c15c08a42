<%@ Page Title="" Language="C#" MasterPageFile="~/Software/Software.master" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="Software_Antivirus_Default" EnableEventValidation="false" EnableViewState="false" ResponseEncoding="utf-8" %>
<%@ Import Namespace="System.Data" %>

<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" Runat="Server">
   
   <title>Anti-Virus Software | Software</title>       

         <script type="text/javascript">
             window.tables = new Array();
             $(document).ready(function () {

                 //set menu act

                 $("#navigationLeft a#antivir").addClass("active");
                
                 //Config tables
                 window.tables = MakeConfigtablesArray(".configtable", "AntivirusActions.aspx");
             });
         </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" Runat="Server">
    
 
    
    
 <div class="configbartop">Anti-Virus Software <a href="http://docs.example/kb/123/managing-anti-virus-software-reports.html" class="onlinehelp" target="_blank"><img src="<%=GARTATRO.General.PathPrefix() %>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a>
    <a class="btn AddForm" title="Add anti-virus software" href="AntivirusActions.aspx?action=frmaddantivirus"><img src="<%=GARTATRO.General.PathPrefix() %>images/plus.png" /></a>      </div>
    <div class="panelcontent">
        <div class="configtablebox freewidth">
            <table class="table-edit configtable" border="0" cellspacing="0" cellpadding="0">
                <tbody>
                 <tr>
                  <th class="firstcol none">&nbsp;</th>                  
                  <th width="150">Software</th>                  
                  <th width="40" class="lastcol">Del</th>
                </tr>
                <% foreach (DataRow r in Antivirus.Rows)
                   {%>
                        <tr>
                          <td ><img src="<%=GARTATRO.General.PathPrefix() %>images/shield.png" width="16" height="16" /></td>
                            <td class="required" axis="Software"><%=HttpUtility.HtmlEncode(r["Software"].ToString())%></td>
                            <td style="text-align: center;"><a href="#" rel="deltsysantivirus" class="table-action-deletelink"><img src="<%=GARTATRO.General.PathPrefix() %>images/delete16.png" /></a></td>
                        </tr>
                  <%}
                   %>
                  <tr class="dummy">
                    <td><img src="<%=GARTATRO.General.PathPrefix() %>images/shield.png" width="16" height="16" /></td>
                      <td class="required" axis="Software"></td>
                      <td style="text-align: center;"><a href="#" rel="deltsysantivirus" class="table-action-deletelink"><img src="<%=GARTATRO.General.PathPrefix() %>images/delete16.png" /></a></td>
                </tr>

                </tbody>
            </table>
        </div>
    </div>
</div>
</div>
</asp:Content>
