<%@ Page Language="C#" EnableViewState="false" AutoEventWireup="true" CodeFile="Default.aspx.cs"
    Inherits="Configuration_DatabaseServer_Default" EnableEventValidation="false" Title=""
    MasterPageFile="~/configuration/Config.master" ResponseEncoding="utf-8"  %>
<%@ Import Namespace="System.Data" %>

<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="Server">
    <title>Server Options | Configuration</title>
    <script type="text/javascript">

        var server = "<%: Scanserver %>";
        form.addField("<%= this.Page.Form.ClientID %>");
        form.validate({ errorLabelContainer: "#FrmValError" });

        $(document).on("submit", "#<%= this.Page.Form.ClientID %>", function (event) {
            form.addField("<%= this.Page.Form.ClientID %>");
            form.validate({ errorLabelContainer: "#FrmValError" });
            var isValid = form.valid();
            if (isValid) {// Save Dialog
                setChksm();
                return true; // posted back to the page, which saves (GARTATRO.CF.DatabaseServer)
            }
            return false;
        });



    </script>
    <script>
        function setChksm() {
            $("#chkr").val("");
            $("#chksm").val("");
            $("#configcont input:checkbox").each(function () {
                $("#chkr").val($("#chkr").val() + (this.checked ? "1" : "0"));
            });
            // the checksum of chkr, as General.ValidChecksum makes it: the character codes as one number, divided by 15,
            // without separators, at most 10 digits
            var value = $("#chkr").val(), digits = '';
            for (var i = 0; i < value.length; i++) digits += value.charCodeAt(i);
            var number = parseFloat(digits) / 15;
            var sum = (isFinite(number) ? String(number).toUpperCase() : digits).replace(/[.,]/g, '');
            $("#chksm").val(sum.length > 10 ? sum.substring(0, 10) : sum);
        }
        // the proxy's name and port, and its authorization, are saved only while enabled (GARTATRO.CF.DatabaseServer): else disabled, so not checked
        function proxyFields() {
            var proxy = $("#<%= enableProxy.ClientID %>").is(":checked"), auth = proxy && $("#<%= enableProxyAuth.ClientID %>").is(":checked");
            $("#<%= proxyName.ClientID %>, #<%= proxyPort.ClientID %>").prop("disabled", !proxy);
            $("#<%= proxyLogin.ClientID %>, #<%= proxyPassword.ClientID %>, #<%= proxyDomain.ClientID %>").prop("disabled", !auth);
        }
        $(function () { proxyFields(); $("#<%= enableProxy.ClientID %>, #<%= enableProxyAuth.ClientID %>").change(proxyFields); });
        // a.POST: posted where it points, then its rel told (their binding was in a lost script)
        $(document).on("click", "a.POST", function () { var done = $(this).attr("rel"); $.post(this.href, function () { popAlertInfo(done); }); return false; });
        var pathPrefix = "<%= GARTATRO.General.PathPrefix() %>";
        var randomName = "<%= System.IO.Path.GetRandomFileName() %>";
    </script>
    <style>
        #ausdisp input {
            display: inline;
        }
    </style>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="Server">
            <div style="position:absolute;width: 400px;margin:0px 10px 10px 10px;left:50%;margin-left:-200px;">
          <div class="pic" title="Processing" style="width:100%">
                 <img  style="padding:5px;float:left" src='<%= GARTATRO.General.PathPrefix() %>images/loading.gif' /><div style='float:left;'>Processing ...</div></div>
 
         <%if (Servers.Rows.Count > 1)
         { %>
                <h3 style="padding: 10px 5px 10px 0px;float:left"><span lang="default.aspx?tabID=59">Select
                    the server you wish to configure:</span></h3>
                <div style="float:left" >
                    <%foreach (DataRow r in Servers.Rows)
                      {
                          if (r["Servername"].ToString() == Scanserver)
                          {%>
                    <a class="active" href="?n=<%= HttpUtility.HtmlEncode(r["Servername"]) %>" rel="<%= HttpUtility.HtmlEncode(r["Servername"]) %>">
                        <span lang="default.aspx?tabID=60">
                            <%= HttpUtility.HtmlEncode(r["Servername"])%></span> </a>
                    <a class="delserver" rel="Delete Server" href="<%= GARTATRO.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=delserver&server=<%= HttpUtility.HtmlEncode(r["Servername"].ToString()) %>">
                    <%}
                          else
                          { %>
                    <a href="?n=<%= HttpUtility.HtmlEncode(r["Servername"]) %>" rel="<%= HttpUtility.HtmlEncode(r["Servername"]) %>">
                        <span lang="default.aspx?tabID=63">
                            <%= HttpUtility.HtmlEncode(r["Servername"])%></span> </a>
                    <%}
                      }%>
                    <a href="../Default.aspx">
                        <span lang="default.aspx?tabID=64">Add Server</span></a> 
                </div>
            </div>    
                     <%} %>
    <div class="config" id="configcont">

        <div class="configbartop"  <%if(Servers.Rows.Count>1){%>style="border-top: 1px solid #B6B6B6;" <%} %>>
            Asset Cleanup Options <a href="http://kb.product-docs.example/kb/167/performing-automated-database-cleanups.html"
                class="onlinehelp" target="_blank"><img src="<%= GARTATRO.General.PathPrefix() %>images/linkext.png" width="15"
                    height="10" style="padding-right: 2px;" />Online Help</a></div>
        <asp:CheckBox ID="MAKEACTIVE" runat="server" Text="Automatically make non-active assets active when they are rescanned."
            ></asp:CheckBox><br class="clear" />
        <div style="width: 100%" class="stippel">
        </div>
        <asp:CheckBox ID="NACOMP" runat="server" Text="Set assets to non-active if not seen in the last"
            ></asp:CheckBox>
        <asp:TextBox ID="NACOMPDAYS" runat="server" CssClass="digits required stylish" Style="width: 50px;
            "></asp:TextBox>
        <label>
            days.</label>
        <br class="clear" />
        <asp:CheckBox ID="DELCOMP" runat="server" Text="Permanently delete assets not seen in the last"
            ></asp:CheckBox>
        <asp:TextBox ID="DELCOMPDAYS" runat="server" CssClass="digits required stylish" Style="width: 50px;
            "></asp:TextBox>
        <label>
            days.</label>
        <br class="clear" />
        <div style="width: 100%" class="stippel">
        </div>
        <div style="width: 100%" class="stippel">
        </div>
        <asp:CheckBox ID="RMADCOMP" runat="server" Text="Remove computers not found in Active Directory from the Ralvorix database."  CssClass="OR"/>
        <br class="clear" />
        <asp:CheckBox ID="NAADCOMP" runat="server" Text="Set Computers to non-active if not found in Active Directory." CssClass="OR"/><br class="clear" />
        <div style="width: 100%" class="stippel">
        </div>
        <div style="width: 100%" class="stippel">
        </div>
        <asp:CheckBox ID="RMDICOMP" runat="server" Text="Remove Computers disabled in Active Directory from the Ralvorix database."  CssClass="OR"/><br class="clear" />
        <asp:CheckBox ID="NADICOMP" runat="server" Text="Set computers to non-active if disabled in Active Directory."  CssClass="OR"/><br class="clear" />
        <div style="width: 100%" class="stippel">
        </div>
        <asp:CheckBox ID="REFRADCOMP" runat="server" Text="Refresh active directory computer details (OU,description,... )" /><br class="clear" />
        <div class="configbar">
            User Cleanup Options <a href="http://kb.product-docs.example/kb/167/performing-automated-database-cleanups.html" class="onlinehelp" target="_blank"><img src="<%= GARTATRO.General.PathPrefix() %>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div>
        <asp:CheckBox ID="RMADUSER" runat="server" Text="Remove users not found in Active Directory from the Ralvorix database."  /><br class="clear" />
        <asp:CheckBox ID="RMDIUSER" runat="server" Text="Remove users disabled in Active Directory from the Ralvorix database."  /><br class="clear" />
        <asp:CheckBox ID="REFRADUSERS" runat="server" Text="Refresh Active Directory user details (Department, telephone,... ) in the Ralvorix database." /><br class="clear" />
        <div class="configbar">
            History Cleanup Options <a href="http://kb.product-docs.example/kb/167/performing-automated-database-cleanups.html" class="onlinehelp" target="_blank"><img src="<%= GARTATRO.General.PathPrefix() %>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div>
        <asp:CheckBox ID="DELHIST" runat="server" Text="Delete history from all history tables after"></asp:CheckBox>
        <asp:TextBox ID="DELHISTDAYS" runat="server" CssClass="digits required stylish" Style="width: 50px;
            "></asp:TextBox>
        <label>
            days.</label>
        <br class="clear" />
        <label>
            Delete eventlog entries after
        </label>
        <asp:TextBox ID="DELEVENTDAYS" runat="server" CssClass="digits required stylish" Style="width: 50px;
            "></asp:TextBox>
        <label>
            days.</label>
        <br class="clear" />
        <label>
            Delete system errorlog entries after
        </label>
        <asp:TextBox ID="DELSYSLOGDAYS" runat="server" CssClass="digits required stylish" Style="width: 50px;
            "></asp:TextBox>
        <label>
            days.</label>
        <br class="clear" />
        <label>
            Delete logon information after
        </label>
        <asp:TextBox ID="DELLOGONINFO" runat="server" CssClass="digits required stylish" Style="width: 50px;
            "></asp:TextBox>
        <label>
            days.</label>
            
            <br class="clear" />
        <label>Delete uptime data after</label> 
        <asp:TextBox ID="DELUptimeDays" runat="server" CssClass="digits required stylish"
            Style="width: 50px;
            "></asp:TextBox>
        <label>
            days.</label>

        <br class="clear" />
        <label>Delete deployment logs after</label>
        <asp:TextBox ID="DELDEPLOYMENTLOGDAYS" runat="server" CssClass="digits required stylish"
            Style="width: 50px;
            "></asp:TextBox>
        <label> days.</label>

        <br class="clear" />
        <label>Delete configurations logs older than</label>
        <asp:TextBox ID="delconfigurationlogdays" runat="server" CssClass="digits required stylish" Style="width: 50px;
            "></asp:TextBox>
        <label> days.</label>

        <br class="clear" />
        <label>Delete Ralvorix login logs after</label>
        <asp:TextBox ID="delloginlogdays" runat="server" CssClass="digits required stylish"
            Style="width: 50px;
            "></asp:TextBox>
        <label> days.</label>

        <br class="clear" />
        <div class="configbar">Scan Logging <a href="http://kb.product-docs.example/kb/145/enabling-scan-logging.html" class="onlinehelp" target="_blank"><img src="<%= GARTATRO.General.PathPrefix() %>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div>
        <table>
            <tr>
                <td>
                    <asp:CheckBox ID="KEEPSCANLOGS" runat="server" Text="Enable scan logging" />
                </td>
            </tr>
            <tr>
                <td>
                    <asp:CheckBox ID="DELETESCANLOGS" runat="server" Text="Delete scan logs after "></asp:CheckBox>
                    <asp:TextBox ID="KEEPSCANLOGSDAYS" runat="server" CssClass="digits required stylish"
                        Style="width: 50px;
                        "></asp:TextBox>
                    <label> days</label>
                </td>
            </tr>
        </table>
        <br class="clear" />
        <div class="configbar">Proxy Server</div>
        <table>
            <tr><td><img src="<%= GARTATRO.General.PathPrefix()%>images/lightbulb.png" width="16" height="16" align="absbottom"><span style="color: #3300FF"> The Proxy Server settings are only relevant for Warranty Scanning</span><br/><br/></td></tr>
            <tr>
                <td colspan="3"><asp:CheckBox ID="enableProxy" runat="server" Text="Enable Proxy Server" /></td>
            </tr>
            <tr>
                <td><label>Proxy server: </label></td>
                <td colspan="2"><asp:TextBox ID="proxyName" runat="server" CssClass="required stylish" /> </td>
            </tr>
            <tr>
                <td><label>Proxy port: </label></td>
                <td colspan="2"><asp:TextBox ID="proxyPort" runat="server" CssClass="digits required stylish" Width="55"/></td>
            </tr>
            <tr>
                <td><label>Timeout: </label></td>
                <td colspan="2"><asp:TextBox ID="ProxyTimeout" runat="server" CssClass="digits required stylish max1000 min100" Width="55"/>&nbsp;seconds</td>
            </tr>

            <tr>
                <td colspan="3"><asp:CheckBox ID="enableProxyAuth" runat="server" Text="Enable Proxy Authorization" /><span id="gotoWarrantyTracking"></span></td>
            </tr>            
            <tr>
                <td><label>Username: </label></td>
                <td><asp:TextBox ID="proxyLogin" runat="server" CssClass="required stylish" autocomplete='off'/></td>
                <td></td>
            </tr>            
            <tr>
                <td><label>Password: </label></td>
                <td> <asp:TextBox ID="proxyPassword" runat="server" CssClass="required stylish" TextMode="Password" autocomplete='off'/> </td>
                <td id="proxyhashtd"><asp:Literal ID="proxyhash" runat="server"/></td>
            </tr>
            <tr>
                <td> <label>Domain: </label></td>
                <td> <asp:TextBox ID="proxyDomain" runat="server" class="stylish" autocomplete='off'/></td>
                <td></td>
            </tr>
        </table>

            
                <br class="clear" />
        <div class="configbar">Warranty tracking</div>    
             <img width="16" height="16" align="absbottom" src="<%= GARTATRO.General.PathPrefix()%>images/lightbulb.png">
            <label>Ralvorix can scan Dell serialnumbers to retreive information on the expiration
                date of your warranty.</label><br/>This information is scanned into the serials-table (you can search Assets on Serial or retreive Serial Information from within the details of your Asset).
            <asp:CheckBox ID="enableWarrantyScanning" runat="server" Text="Enable Warranty tracking on this server"
                ></asp:CheckBox>
            
            <br class="clear"/>
            <br />
             <a class="POST btn" rel="All failed warranties are added to the scanqueue." href="<%= GARTATRO.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=rescanfailedwarranties">Click here
                to scan all failed serials again (for example after setting the right proxy)</a>
            <div style="width: 100%" class="stippel"></div>
            <a class="POST btn" rel="All serial information is deleted from history" href="<%= GARTATRO.General.PathPrefix()%>Configuration/ScanAllFailedWarranties/Default.aspx?clearhistory=true">Click here
                to purge old/incorrect data from the serial-table</a></div>
        <div class="configbar">Event Log Scanning <a href="http://kb.product-docs.example/kb/eventlog-scanning.html" class="onlinehelp" target="_blank"><img src="<%= GARTATRO.General.PathPrefix() %>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div>
        <img width="16" height="16" align="absbottom" src="<%= GARTATRO.General.PathPrefix()%>images/lightbulb.png">
        <span style="color: #3300FF">Enabling these options will increase the size of your database
            and might slow down overall performance.</span>
        <br />
        <br class="clear" />
        <asp:CheckBox ID="chkscanevwarning" runat="server" Text="Scan Warning events." />
        <br class="clear" />
        <asp:CheckBox ID="chkscanevinformation" runat="server" Text="Scan Information events." />
        <br class="clear" />
        <asp:CheckBox ID="chkscanevsuccess" runat="server" Text="Scan Success audit events." />
        <br class="clear" />
        <asp:CheckBox ID="chkscanevfailure" runat="server" Text="Scan Failure events." />
        <br class="clear" />
        <div class="configbar">
            Service Options</div>
        <img src="<%= GARTATRO.General.PathPrefix()%>images/lightbulb.png" width="16" height="16" align="absbottom">
        <label>
            The Ralvorix service can be used to control the following actions.</label>
        <table>
            <tr>
                <td>
                    <label>
                        Start Ralvorix service in high priority to make faster deployments (only valid
                        when local admin tools are used and deployment threadcount is one):
                    </label>
                    <br />
                    <asp:TextBox ID="Listenport" runat="server" CssClass="digits stylish" Style="width: 60px;
                        ">
                    </asp:TextBox>
                </td>
            </tr>
            <tr>
                <td>
                    <label>
                        Concurrent threads for IP-range scanning, recommended value 100:
                    </label>
                    <br />
                    <asp:TextBox ID="ConcurrentThreads" runat="server" CssClass="digits stylish" Style="width: 60px;
                        ">
                    </asp:TextBox>
                    (Number of simultaneous IP addresses that Ralvorix will scan for over the network at the same time)
                </td>
            </tr>
            <tr>
                <td>
                    <label>
                        Concurrent threads for IP-host scanning, recommended value 20:
                    </label>
                    <br />
                    <asp:TextBox ID="IPscanThreads" runat="server" CssClass="digits stylish" Style="width: 60px;
                        ">
                    </asp:TextBox>
                    (Number of simultaneous IP assets Ralvorix will contact over the network at the
                    same time)
                </td>
            </tr>
            <tr>
                <td>
                    <label>
                        Max. concurrent deployment threads:
                    </label>
                    <br />
                    <asp:TextBox ID="MaxDeploymentThreads" runat="server" CssClass="digits stylish" Style="width: 60px;
                        ">
                    </asp:TextBox>
                    &nbsp;(Number of simultaneous deployments)
                </td>
            </tr>
        </table>
        <%if (Servers.Rows.Count > 1)
          {%>
            <br class="clear"/>
            <div>
                <asp:CheckBox ID="UseFileEncryption" CssClass="stylish" runat="server"
                    Text="Use key file on disk to encrypt passwords (More Secure) (Global Option)" />
            </div>
        <%} %>
        
        <div class="configbar">Windows renaming detection <a href="http://kb.product-docs.example/kb/87/windows-rename-detection.html" class="onlinehelp" target="_blank"><img src="<%= GARTATRO.General.PathPrefix() %>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div>
        <asp:CheckBox ID="renamedComputerDetection" runat="server" Text="Detect when a Windows computer has been renamed." />
        <br class="clear" />
        <div class="configbar">Fallback scanning</div>
        <div>
            <img width="16" height="16" align="absbottom" src="<%= GARTATRO.General.PathPrefix()%>images/lightbulb.png">
            <label>
                If RalvoRix is unable to retreive some informations about a scanned asset, it can try
                to retreive the missing information before falling back to the old system. This option
                can take longer.</label></div>
        <asp:CheckBox ID="fallbackScanning" runat="server" Text="Enable fallback scanning" />
        <br class="clear" />
    </div>
    <input type="submit" class="btn" value="Save" />
    <input type="hidden" id="chkr" name="chkr" value=""/>
    <input type="hidden" id="chksm" name="chksm" value=""/>
</asp:Content>
