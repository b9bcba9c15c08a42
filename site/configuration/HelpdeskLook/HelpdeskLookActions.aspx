<%@ Page Language="C#" AutoEventWireup="true" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" CodeFile="HelpdeskLookActions.aspx.cs" Inherits="configuration_HelpdeskLook_HelpdeskLookActions" %>
<% if(!IsPostBack && Request["action"] == "hdlogo"){ %>
    <form class="frmConfigPopup" id="frmUploadLogo" method="post" name="frmUploadLogo" enctype="multipart/form-data" runat="server" >
        <table width="100%">
             <tr>
                 <td>File location: </td>
                 <td style="text-align: right"><asp:FileUpload size="35" name="FileText"  runat="server" ID="FileLogo"/></td>
           
             </tr>
        </table>
        
        <span style="color: red;"><%=Server.HtmlEncode(Request["error"])%></span>
   
        <div style="visibility: hidden">
            <asp:Button class="btn" ID="btnOK" runat="server" Text="Upload"/>
        </div>

        <div style="visibility:hidden; text-align: center; vertical-align: central" id="loading" >
            <img src="<%=GARTATRO.General.PathPrefix()%>images/loading.gif" width="24" height="24"/>
            <br class="clear"/>
            <span>Treating File ...</span>
        </div>
    </form>
  <% } %>
