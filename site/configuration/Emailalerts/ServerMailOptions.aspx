<%@ Page Language="C#" Inherits="Configuration_Emailalerts_ServerMailOptions" ResponseEncoding="utf-8" EnableViewState="false" enableEventValidation="false" CodeFile="ServerMailOptions.aspx.cs" %>
<%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
    if (!IsPostBack && Request["action"] != "savealertsetting" && Request["action"] != "savereportsetting")
    {
%>
<script>
    $(function() {
        $('#sample-buttons').selectable({
            stop: function() {
                $('.ui-selected', this).each(function() {
                    $('#smtpinfo').html('<img src="<%=GARTATRO.General.PathPrefix()%>img/spinner.gif"/>');
                    $.post('<%=GARTATRO.General.PathPrefix()%>configuration/Emailalerts/ServerMailOptions.aspx?action=savemailconfig&servername=<%:Request["servername"]%>&r=<%=System.IO.Path.GetRandomFileName()%>', $('#frmEmailServeroptions').serialize(), function(data) {
                        if (data.AddedRows[0] != undefined && data.AddedRows[0].length >= 2) {
                            if(data.AddedRows[0][0] == '1') $('#emailinfo').html('<img alt="" width="16" height="16" src="<%=GARTATRO.General.PathPrefix()%>images/tick.png"/>&nbsp;Success!&nbsp;(Last tried: ' + $('<div/>').text(data.AddedRows[0][1]).html() + ')</span>');
                                 else if(data.AddedRows[0][0] == '-1') $('#emailinfo').html('<img alt="" width="16" height="16" src="<%=GARTATRO.General.PathPrefix()%>images/warning.png"/>&nbsp;Failed!&nbsp;<a href="javascript:void(0);" onclick="$(\'#errordetails\').show();">Show details</a><div id="errordetails"><br/><textarea class="resizeble" style="width:450px;height:150px">' + $('<div/>').text(data.AddedRows[0][1]).html() + '</textarea></div>');
                                 else $('#emailinfo').html('<img alt="" width="16" height="16" src="<%=GARTATRO.General.PathPrefix()%>images/error.png"/>&nbsp;Failed!&nbsp;<a href="javascript:void(0);" onclick="$(\'#errordetails\').show();">Show details</a><div id="errordetails"><br/><textarea class="resizeble" style="width:450px;height:150px">' + $('<div/>').text(data.AddedRows[0][1]).html() + '</textarea></div>');
                        }
                    }, 'json').error(function() {
                        $('#smtpinfo').html('');
                    });
                })
            }
        });
        $('#testemailsettings').click(function() {
            $.post('<%=GARTATRO.General.PathPrefix()%>configuration/Emailalerts/Emailactions.aspx?action=testmailconfig&servername=<%:Request["servername"]%>', $('#frmEmailServeroptions').serialize(), function(data) {
                if (data.AddedRows[0] != undefined && data.AddedRows[0].length >= 2) {
                    if(data.AddedRows[0][0] == '1') $('#emailinfo').html('<img alt="" width="16" height="16" src="<%=GARTATRO.General.PathPrefix()%>images/tick.png"/>&nbsp;Success!&nbsp;(Last tried: ' + $('<div/>').text(data.AddedRows[0][1]).html() + ')</span>');
                 else if(data.AddedRows[0][0] == '-1') $('#emailinfo').html('<img alt="" width="16" height="16" src="<%=GARTATRO.General.PathPrefix()%>images/warning.png"/>&nbsp;Failed!&nbsp;<a href="javascript:void(0);" onclick="$(\'#errordetails\').show();">Show details</a><div id="errordetails"><br/><textarea class="resizeble" style="width:450px;height:150px">' + $('<div/>').text(data.AddedRows[0][1]).html() + '</textarea></div>');
                 else $('#emailinfo').html('<img alt="" width="16" height="16" src="<%=GARTATRO.General.PathPrefix()%>images/error.png"/>&nbsp;Failed!&nbsp;<a href="javascript:void(0);" onclick="$(\'#errordetails\').show();">Show details</a><div id="errordetails"><br/><textarea class="resizeble" style="width:450px;height:150px">' + $('<div/>').text(data.AddedRows[0][1]).html() + '</textarea></div>');
                }
            }, 'json');
        });
    });
</script>
<form runat="server" id="frmEmailServeroptions">
    <div id="mailSettings">
        <input type="hidden" id="servername" name="servername" value="<%: Request["servername"] %>"/>
        <a href="#" id="standardconfigparent" class="btn"><img alt="" src="<%=GARTATRO.General.PathPrefix()%>img/configuration-icon-62x62.png" align="absbottom" width="16" height="16"/>&nbsp;Mail server</a>
        <div id="standardconfig">
            Fill in the SMTP server that sends the e-mail, see <a href="https://www.ralvorix.com/knowledgebase/how-to-setup-a-ralvorix-smtp-relay-server/" target="_blank">ralvorix.com</a>
            <br/><br/>
            <div id="predefinedbtns">
                <ul id="sample-buttons">
                    <li data-id="1"><img alt="" src="<%=GARTATRO.General.PathPrefix()%>images/gmail.png" align="absbottom" width="16" height="16"/>&nbsp;Gmail</li>
                    <li data-id="2"><img alt="" src="<%=GARTATRO.General.PathPrefix()%>images/outlook-icon.png" align="absbottom" width="16" height="16"/>&nbsp;Outlook.com</li>
                    <li data-id="3"><img alt="" src="<%=GARTATRO.General.PathPrefix()%>images/yahoo.png" align="absbottom" width="16" height="16"/>&nbsp;Yahoo! Mail</li>
                    <li data-id="4"><img alt="" src="<%=GARTATRO.General.PathPrefix()%>images/configuration-icon-62x62.png" align="absbottom" width="16" height="16"/>&nbsp;Other</li>
                </ul>
            </div>
            <table cellspacing="0" cellpadding="1">
                <tr>
                    <td><label>SMTP server:</label></td>
                    <td><asp:TextBox runat="server" ID="SMTPserver" CssClass="required stylish" style="width:240px"></asp:TextBox><asp:TextBox runat="server" ID="SMTPport" CssClass="digits required stylish" width="60px"></asp:TextBox></td>
                </tr>
                <tr>
                    <td><label>From address:</label></td>
                    <td><asp:TextBox runat="server" ID="SMTPFROM" CssClass="required stylish email" style="width:240px"></asp:TextBox></td>
                </tr>
                <tr>
                    <td><label>From display name:&nbsp;</label></td>
                    <td><asp:TextBox runat="server" ID="SMTPFROMDISPLAY" CssClass="required stylish" style="width:240px"></asp:TextBox></td>
      
            </tr>
            <tr><td></td>
            <tr>
                <td><label for="SMTPSSL">Security:</label></td>
                <td>
                    <select runat="server" id="SMTPSSL" name="SMTPSSL">
                        <option value="0">No security</option>
                        <option value="1">Explicit TLS/SSl</option>
                        <option value="2">Implicit TLS/SSL</option>
                    </select>
                </td>
            </tr>
            <tr><td></td>
                <td><asp:CheckBox runat="server" ID="SMTPAuthenticate" Text="Server requires authentication"/></td>
            </tr>
            <tr>
                <td></td>
                <td><table border="0" cellspacing="2" cellpadding="0">
                  <tr>
                    <td>User:</td>
                    <td><asp:TextBox runat="server" ID="SMTPUsername" CssClass="required stylish" autocomplete="off"></asp:TextBox></td>
                  </tr>
                  <tr>
                    <td>Password:&nbsp;</td>
                    <td><asp:TextBox runat="server" ID="SMTPPassword" TextMode="Password" CssClass="required stylish" autocomplete="off"></asp:TextBox></td>
                  </tr>

              </table></td>
            </tr>
        </table>

        <asp:PlaceHolder id="useforall" runat="server">
            <table cellspacing="0" cellpadding="1">
                <tr>
                    <td><input type="checkbox" id="forall" name="forall" runat="server"/></td>
                    <td><label for="forall">Use this configuration for all scanservers.</label></td>
                </tr>
            </table>
            <br/>
        </asp:PlaceHolder>
        <table cellspacing="0" cellpadding="1">
            <tr>
                <td>
                    <a href="#" id="testemailsettings" class="btn"><img alt="" src="<%=GARTATRO.General.PathPrefix()%>img/envelope-icon-62x62.png" align="absbottom" width="16" height="16"/>&nbsp;Send a test e-mail</a>
                </td>
            </tr>
        </table>
        </div>
        <input type="hidden" id="alertreportsget" name="alertreportsget" value="<%= (alertReports? 1 : 0) %>"/>
        <input type="hidden" id="ueventAlerts" name="ueventAlerts" value="<%= (eventAlerts? 1 : 0) %>"/>
        <input type="hidden" id="uscanserver" name="uscanserver" value="<%: scanserver %>"/>
    </div>
</form>
<% } %>
