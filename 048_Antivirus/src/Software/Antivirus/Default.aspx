<%@ Page Title="" Language="C#" MasterPageFile="~/Software/Software.master" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="Software_Antivirus_Default" EnableEventValidation="false" EnableViewState="false" ResponseEncoding="utf-8" %>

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
    
 
    
    
 <div class="configbartop">Anti-Virus Software <a href="http://docs.example/kb/123/managing-anti-virus-software-reports.html" class="onlinehelp" target="_blank"><img src="<%=LS.General.PathPrefix() %><%Response.WriteUTF8ResourceString(0, 468, true);%><%=LS.General.PathPrefix() %><%Response.WriteUTF8ResourceString(468, 515, true);%>" /></a>      </div>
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
                          <td ><img src="<%=LS.General.PathPrefix() %>images/shield.png" width="16" height="16" /></td>
                            <td class="required" axis="Software"><%=HttpUtility.HtmlEncode(r["Software"].ToString())%></td>
                            <td style="text-align: center;"><a href="#" rel="deltsysantivirus" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix() %>images/delete16.png" /></a></td>
                        </tr>
                  <%}
                   %>
                  <tr class="dummy">
                    <td><img src="<%=LS.General.PathPrefix() %><%Response.WriteUTF8ResourceString(983, 260, true);%>" width="16" height="16" /></td>
                      <td class="required" axis="Software"></td>
                      <td style="text-align: center;"><a href="#" rel="deltsysantivirus" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix() %>images/delete16.png" /></a></td>
                </tr>

                </tbody>
            </table>
        </div>
    </div>
</div>
</div>
</asp:Content>
