<%@ Page Title="" language="c#" MasterPageFile="Config.master" ResponseEncoding="utf-8" enableViewState="False" EnableEventValidation="false" CodeFile="Default.aspx.cs" Inherits="Configuration_Default" %><%@ Import namespace="System" %><%@ Import namespace="System.Data" %><%@ Import namespace="System.Globalization" %>
<asp:Content id="Content2" ContentPlaceHolderID="HeadContent" Runat="Server">
    <%= GARTATRO.General.PathPrefix()%>
</asp:Content> 
<asp:Content id="Content3" ContentPlaceHolderID="MainContent" Runat="Server">
    <div class="configbartop">Your Lansweeper License <a href="http://www.vendor.example/kb/86/applying-your-license.html" class="onlinehelp" target="_blank"><img src="<%= GARTATRO.General.PathPrefix()%>images/onlinehelp.png" alt="Visit the online Lansweeper knowledge base" width="16" height="16" align="absbottom" /></a></div>
<table class="configtable" cellspacing="0" cellpadding="4">
 <tr>
     <td align="right" valign="top" style="border-right:1px solid #b6b6b6;	background-color:#f6f6f6;">License:</td>
     <td <% if ((LicenseStatus == GARTATRO.LicenseStatus.InvalidKey) || (LicenseStatus == GARTATRO.LicenseStatus.ExpiredKey) || FreeOrTrial || (GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.Banned))
{ %>style="color:#FF0000;"<%}%>><b><%=GARTATRO.User.Current().License.DisplayName%></b></td>
 </tr>
 <% if (FreeOrTrial)
 { %>
   <tr>
     <td align="right" valign="top" style="border-right:1px solid #b6b6b6;	background-color:#f6f6f6;">License valid until:</td>
     <td style="font-weight:bold; color:#FF0000;" >Your LansweeperFree license will expire soon. </td>
   </tr>
   <% }
 else if ((LicenseStatus == GARTATRO.LicenseStatus.ExpiredKey) || (LicenseStatus == GARTATRO.LicenseStatus.InvalidKey) || (GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.Banned))
 { %>
   <% }
 if (!FreeOrTrial)
 { %>
   <tr>
     <td align="right" valign="top" style="border-right:1px solid #b6b6b6;	background-color:#f6f6f6;">License valid until:</td>
     <% if (LicenseStatus == GARTATRO.LicenseStatus.ExpiredKey)
     { %>
     <td style="font-weight:bold; color:#FF0000;" >Expired! (<%= HttpUtility.HtmlEncode(GARTATRO.User.Current().License.Validto.ToString(GARTATRO.User.Current().DateFormat))%>)</td>
     <% } 
     else if (LicenseStatus == GARTATRO.LicenseStatus.InvalidKey)
     { %>
     <td style="font-weight:bold; color:#FF0000;">No Key found!</td>
     <% } 
     else if (LicenseStatus == GARTATRO.LicenseStatus.Banned)
     { %>
     <td style="color:#FF0000;"><strong>Your Lansweeper license key with order reference number <%= GARTATRO.User.Current().License.OrderReference %> has expired and needs to <a class="textlink" style="color: red;" href="/configuration/license.aspx">be updated</a>. If you have already updated this license, please note it can take 30 minutes for this license key to be updated and inherited by all Lansweeper components. </strong></td>
     <% }
     else if (LicenseStatus == GARTATRO.LicenseStatus.ValidKey)
     { %>
     <td><%if ((GARTATRO.User.Current().License.Validto).AddDays(-11) <= System.DateTime.Now)
 { %><span style="font-weight:bold; color:#FF0000;" ><%=Validuntil%> + 10 extra days</span><%}
 else
 {%><%=Validuntil%> <%}%></td>
        
     <% } %>
   </tr><% } 
      if (GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Professional) { %>
   <tr>
     <td align="right" valign="top" style="border-right:1px solid #b6b6b6;	background-color:#f6f6f6;">Assets limit:</td>
     <td >Limited to 5,000 assets.</td>
   </tr>
      <% } 
      if ((GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware) && (GARTATRO.User.Current().License.Scanservers > 0)) { %>
   <tr>
     <td align="right" style="border-right:1px solid #b6b6b6; background-color:#f6f6f6;">Scanserver limit:</td>
     <td>Limited to <%= GARTATRO.User.Current().License.Scanservers %> scanning servers.</td>
   </tr>
      <% }       
      if ((GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware) && (GARTATRO.User.Current().License.Assets > 0)) { %>
   <tr>
     <td align="right" style="border-right:1px solid #b6b6b6; background-color:#f6f6f6;">Asset limit:</td>
     <td class="lijntje">Limited to <%= GARTATRO.User.Current().License.Assets %> assets.</td>
   </tr>
      <% } %>
   <tr>
        <td align="right" style="border-right:1px solid #b6b6b6; background-color:#f6f6f6; white-space: nowrap;">
            <img class="infoImageBalloon" style="cursor: help;" align="absbottom" src="<%= GARTATRO.General.PathPrefix()%>/images/information16.png" width="16" height="16" balloontext="This value represents the number of assets that are currently being tracked by Lansweeper.<br/><br />The Asset limit is exclusive for Almost Free users, Small Business users and Professional users." />Assets detected:
        </td>
        <td class="lijntje"><span <% if (GARTATRO.User.Current().License.AboveAssetLimit((int)GARTATRO.User.Current().SessionObjects["assetcount"]))
{ %>style="color: red;"<%}%>><%=HttpUtility.HtmlEncode((int)GARTATRO.User.Current().SessionObjects["assetcount"])%></span></td>
   </tr>   
   <% if (GARTATRO.User.Current().License.Edition != GARTATRO.LicenseType.Trial && !GARTATRO.User.Current().License.AgentTrial)
   { %>
   <tr>
        <td align="right" style="border-right:1px solid #b6b6b6; background-color:#f6f6f6;">Licensed agents:</td>
        <td class="lijntje">
            <span><%=GARTATRO.User.Current().License.LicensedAgents%></span>&nbsp;<span>(<%=activeagents%> active agent<%=activeagents == 1 ? "" : "s"%>)</span>
        </td>
   </tr>
   <% }
   else if (GARTATRO.User.Current().License.AgentTrial)
   { %>
        <tr>
            <td align="right" style="border-right:1px solid #b6b6b6; background-color:#f6f6f6;">Used agents:</td>
            <td class="lijntje">
                <span><%=activeagents%> active agent<%=activeagents == 1 ? "" : "s"%></span>
            </td>
       </tr>
    <% } %>
    <tr>
        <td align="right" valign="top" style="border-right:1px solid #b6b6b6;	background-color:#f6f6f6;">Licenses:</td>
        <td style="border-bottom:1px solid #b6b6b6;">
        
            <a id="addagentlicense" href="<%= GARTATRO.General.PathPrefix()%>configuration/HelpdeskLicensesActions.aspx?action=addagentlicense" class="btn AddForm" title="Add license"><img src="<%= GARTATRO.General.PathPrefix()%>images/new-item16.png" width="16" height="16"/>Add a license</a><br class="clear"/><br/>
            <div id="freescanners">
                <table class="fixedsizetable" cellspacing="0" cellpadding="2" width="100%">
                    <col />
                    <col width="20%" />
                    <col width="15%" />
                    <col width="15%" />
                    <col width="15%" />
                    <col width="15%" />
                    <col width="5%" />
                    <col width="4%" />
                    <tbody>
                    <tr style="background-color: #D1F2FF;">
                        <td><img alt="" src="<%= GARTATRO.General.PathPrefix()%>images/license_key.png" width="16" height="16"/></td>
                        <td>Lansweeper license</td>
                        <td class="lock"><img style="margin: 0 auto;" alt="Valid" src="<%= GARTATRO.General.PathPrefix()%>images/<%= GARTATRO.User.Current().License.Edition != GARTATRO.LicenseType.Freeware && GARTATRO.User.Current().License.Status != GARTATRO.LicenseStatus.Banned && (GARTATRO.User.Current().License.Validto - System.DateTime.Now).Days >= -10 ? "online" : "bug"%>.png" width="16" height="16"/></td>
                        <td class="lock"><span <% if ((GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Trial) || (GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware) || (GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.Banned))
{ %>style="font-weight:bold; color:#FF0000;"<%}%>><%=((GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Trial) || (GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware)) ? GARTATRO.User.Current().License.DisplayName : GARTATRO.User.Current().License.OrderReference%></span></td>
                        <td class="lock"><%=((GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Trial) || (GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware)) ? "&nbsp;" : GARTATRO.User.Current().License.Orderedby%></td>
                        <td class="lock">1</td>
                        <% if (GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Trial)
                        { %>
                            <td class="lock">Unlimited</td>
                            <td class="lock">Unlimited</td>
                        <% }
                        else
                        { %>
                            <td class="lock">
                                <% if ((GARTATRO.User.Current().License.Validto).AddDays(-11) <= System.DateTime.Now)
{ %>
                                    <span style="font-weight:bold; color:#FF0000;" ><%=GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware && DateTime.Compare(GARTATRO.User.Current().License.Validto, new DateTime(2000, 1, 1)) == 0 ? "Doesn't expire" : Validuntil + " + 10 extra days" %> </span>
                                <% }
else
{%><%=Validuntil%>
                                <%}%>
                            </td>
                            <td class="lock">
                                <% if ((GARTATRO.User.Current().License.Validto).AddDays(-11) <= System.DateTime.Now)
{ %>
                                    <span style="font-weight:bold; color:#FF0000;" ><%=GARTATRO.User.Current().License.Edition != GARTATRO.LicenseType.Freeware || DateTime.Compare(GARTATRO.User.Current().License.Validto, new DateTime(2000, 1, 1)) != 0 ? (int)(GARTATRO.User.Current().License.Validto - DateTime.Now).TotalDays + 10 + "" : "-" %></span>
                                <% }
else
{%><%=(GARTATRO.User.Current().License.Validto - DateTime.Now).Days %>
                                <%}%>
                            </td>
                        <%}%>
                        <td class="lock"><img style="margin: 0 auto;" alt="In use" src="<%= GARTATRO.General.PathPrefix()%>images/online.png" width="16" height="16"/></td>
                        <td class="lock"><a href="#" id="showkey"><img src="<%= GARTATRO.General.PathPrefix()%>images/edit.png" alt="" width="16" height="16" border="0" /></a></td>
                        <td class="lock"></td>
                    </tr>
    
                    <tr style="background-color: #D1F2FF;">
                        <td><img src="<%= GARTATRO.General.PathPrefix()%>images/package.png" width="16" height="16" align="absbottom" /></td>
                        <td>Software Deployment</td>
                        <td class="lock">
                            <img style="margin: 0 auto;" alt="Valid" src="<%= GARTATRO.General.PathPrefix()%>images/<%= GARTATRO.User.Current().License.Edition != GARTATRO.LicenseType.Freeware && GARTATRO.User.Current().License.Status != GARTATRO.LicenseStatus.Banned && (GARTATRO.User.Current().License.Validto - System.DateTime.Now).Days >= -10 ? "online" : "bug"%>.png" width="16" height="16"/>
                        </td>
                        <td class="lock" <% if ((GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware) || (GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.Banned))
{ %>style="font-weight:bold; color:#FF0000;"<%}%>><%= (GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware) || (GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.Banned) ? "Not available" : (GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Trial) ? GARTATRO.User.Current().License.DisplayName : GARTATRO.User.Current().License.OrderReference %></td>
                        <td class="lock" <% if ((GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware) || (GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.Banned))
{ %>style="font-weight:bold; color:#FF0000;"<%}%>><%= (GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware) || (GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.Banned) ? "&nbsp" : (GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Trial) ? "&nbsp" : GARTATRO.User.Current().License.Orderedby%></td>
                        <td class="lock">&nbsp;</td>
                        <td class="lock">
	                        <% if ((GARTATRO.User.Current().License.Validto).AddDays(-11) <= System.DateTime.Now)
{ %>
		                        <span style="font-weight:bold; color:#FF0000;" ><%=GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware && DateTime.Compare(GARTATRO.User.Current().License.Validto, new DateTime(2000, 1, 1)) == 0 ? "Doesn't expire" : Validuntil + " + 10 extra days" %> </span>
	                        <% }
else
{%><%=Validuntil%>
	                        <%}%>
                        </td>
                        <td class="lock">
	                        <% if ((GARTATRO.User.Current().License.Validto).AddDays(-11) <= System.DateTime.Now)
{ %>
		                        <span style="font-weight:bold; color:#FF0000;" ><%=GARTATRO.User.Current().License.Edition != GARTATRO.LicenseType.Freeware || DateTime.Compare(GARTATRO.User.Current().License.Validto, new DateTime(2000, 1, 1)) != 0 ? (int)(GARTATRO.User.Current().License.Validto - DateTime.Now).TotalDays + 10 + "" : "-" %></span>
	                        <% }
else
{%><%=(GARTATRO.User.Current().License.Validto - DateTime.Now).Days %>
	                        <%}%>
                        </td>
                        <td class="lock"><img style="margin: 0 auto;" alt="Valid" src="<%= GARTATRO.General.PathPrefix()%>images/<%= (GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware) || (GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.Banned) ? "bug" : "online"%>.png" width="16" height="16"/></td>
                        <td class="lock">&nbsp;</td>
                        <td class="lock"></td>
                    </tr>

                    <% if (GARTATRO.User.Current().License.AgentTrial || GARTATRO.User.Current().License.LicensedAgents == 1)
                    { %>
                        <tr style="background-color: #D1F2FF;">
                            <td><img src="<%=GARTATRO.General.PathPrefix()%>images/agent.png" width="16" height="16" align="absbottom" /></td>
                            <td> Help Desk Agents</td>
                            <td class="lock"><img style="margin: 0 auto;" alt="Valid" src="<%= GARTATRO.General.PathPrefix()%>images/<%=GARTATRO.User.Current().License.AgentTrial ? "online" : "bug"%>.png" width="16" height="16"/></td>
                            <td class="lock" <% if (!GARTATRO.User.Current().License.AgentTrial)
{ %>style="font-weight:bold; color:#FF0000;"<%}%>>Trial</td>
                            <td class="lock">&nbsp;</td>
                            <td class="lock" <% if (!GARTATRO.User.Current().License.AgentTrial)
{ %>style="font-weight:bold; color:#FF0000;"<%}%>>Unlimited</td>
                            <% if (GARTATRO.User.Current().License.AgentTrial)
{ %>
                                <td class="lock">
                                    <% if (GARTATRO.User.Current().License.AgentTrialValidTo <= System.DateTime.Now)
{ %>
                                        <span style="font-weight:bold; color:#FF0000;" ><%=agenttrialvalidto %></span>
                                    <% }
                            else
                            {%><%=agenttrialvalidto %>
                                    <%}%> 
                                </td>
                                <td class="lock">
                                    <% if (GARTATRO.User.Current().License.AgentTrialValidTo <= System.DateTime.Now)
{ %>
                                        <span style="font-weight:bold; color:#FF0000;" ><%=(int)(GARTATRO.User.Current().License.AgentTrialValidTo - DateTime.Now).TotalDays %></span>
                                    <% }
                            else
                            {%><%=(GARTATRO.User.Current().License.AgentTrialValidTo - DateTime.Now).Days %>
                                    <%}%>
                                </td>
                                <td class="lock">
                                    <% if (GARTATRO.User.Current().License.AgentTrialValidTo <= System.DateTime.Now)
{ %>
                                        <img style="margin: 0 auto;" alt="Valid" src="<%=GARTATRO.General.PathPrefix()%>images/bug.png" width="16" height="16"/>
                                    <% }
                            else
                            {%>
                                        <img style="margin: 0 auto;" alt="In use" src="<%=GARTATRO.General.PathPrefix()%>images/online.png" width="16" height="16"/>
                                    <% }%>
                                </td>
                            <% }
                            else
                            { %>
                                <td><a style="font-style: italic;">Not Applicable</a></td>
                                <td class="lock"><img style="margin: 0 auto;" alt="Valid" src="<%=GARTATRO.General.PathPrefix()%>images/bug.png" width="16" height="16"/></td>
                            <%} %>
                            <td class="lock">&nbsp;</td>
                            <td class="lock"></td>
                        </tr>
                    <% } %>
                    <% int bannedkeys = 0;
                       foreach (DataRow Dr in agentlicenses.Rows)
                    { 
                        string statuscolor = "inherit";
                        bool key = Dr["agentlicensestatus"].ToString() == "ValidKey";
                        if (Dr["agentlicensestatus"].ToString() == "Banned")
                        {
                            bannedkeys++;
                        }%>
                        <tr style="color: <%=statuscolor%>;">
                            <td><img alt="" src="<%= GARTATRO.General.PathPrefix()%>images/hdlicenses.png" width="16" height="16"/></td>
                            <td>Agent license</td>
                            <td>
                                <img style="margin: 0 auto;" alt="Valid" src="<%= GARTATRO.General.PathPrefix()%>images/<%= key ? "online" : "bug"%>.png" width="16" height="16"/>                                                                                                       
                            </td>
                            <td><%=HttpUtility.HtmlEncode(Dr["agentorderreference"])%></td>
                            <td><%=Dr["agentOrderedby"]%></td>
                            <td><%=Dr["agentlicensequantity"]%></td>
                            <td>
                                <% if (Dr["agentvalidto"] != DBNull.Value)
                                    {
                                        try
                                        {
                                            if (((DateTime)Dr["agentvalidto"] - DateTime.Now).Days < 11)
                                            {
                                            %>
                                            <span style="font-weight:bold; color:#FF0000;" ><%=HttpUtility.HtmlEncode(((DateTime)Dr["agentvalidto"]).ToString(GARTATRO.User.Current().DateTimeFormat, CultureInfo.InvariantCulture).Substring(0, 11))%> + 10 extra days</span>
                                        <% }else{%>
                                        <%=HttpUtility.HtmlEncode(((DateTime)Dr["agentvalidto"]).ToString(GARTATRO.User.Current().DateTimeFormat, CultureInfo.InvariantCulture).Substring(0, 11))%>
                                        <%}
                                        }
                                        catch { }
                                    } %>
                            </td>
                            <td>
                                <% if (((DateTime)Dr["agentvalidto"]).AddDays(-11) <= System.DateTime.Now)
{ %>
	                                <span style="font-weight:bold; color:#FF0000;" ><%=((int)((DateTime)Dr["agentvalidto"] - DateTime.Now).TotalDays + 10).ToString() %></span>
                                <% }
else
{%><%=((DateTime)Dr["agentvalidto"] - DateTime.Now).Days %>
                                <%}%>
                            </td>
                            <td>
                                <% if (Dr["agentlicensestatus"].ToString() == "Banned")
                                   { %>
                                    <b style="color: #ff0000;">Blocked license key</b>    
                                <%}else{%>
                                <%=agenttrial ? "no": key ? Dr["assigned"].ToString() : "/" %>
                                <%}%>
                            </td>
                            <td><a href="<%= GARTATRO.General.PathPrefix()%>configuration/HelpdeskLicensesActions.aspx?action=editagentlicense&id=<%=Dr["licenseid"]%>" class="editagentlicense"><img alt="" src="<%= GARTATRO.General.PathPrefix()%>images/edit.png" width="16" height="16"/></a></td>
                            <td style="text-align: center;">        
                                <a href="<%= GARTATRO.General.PathPrefix()%>configuration/HelpdeskLicensesActions.aspx?action=deletekey&id=<%=Dr["licenseid"]%>" class="table-action-deletelink deleteagentlicense"><img alt="" src="<%= GARTATRO.General.PathPrefix()%>images/delete16.png" width="16" height="16"/></a>
                            </td>
                        </tr>  
                    <%}%>
                </tbody>
            </table>
            <%if (bannedkeys > 0) { %>
                <br class="clear"/><br/>
                <div style="color: #FF0000;">
                    One or more of your agent license keys are invalid.<br />
                    <br />
                    The key<%=(bannedkeys > 1) ? "s" : ""%> you are using ha<%=(bannedkeys > 1) ? "ve" : "s"%> been blocked by a Lansweeper administrator via our Licensing Portal. For more information or to contact us about this matter, please use the Help -> Contact us page of the Help Desk technician console.
                </div>
            <%} %>
        </td>
    </tr>
   <tr>
     <td align="right" valign="top" style="border-right:1px solid #b6b6b6;	background-color:#f6f6f6;">Current Browser:</td>
     <td style="border-bottom:1px solid #b6b6b6;"><b><%=HttpUtility.HtmlEncode(GARTATRO.General.GetIEBrowserMode()) %></b></td>
   </tr>
   <tr>
     <td align="right" valign="top" style="border-right:1px solid #b6b6b6;	background-color:#f6f6f6;">Current Database:</td>
     <td style="border-bottom:1px solid #b6b6b6;"><b><% if ((bool)Application["IsSqlServer"]) {%>SQL server: <%=GARTATRO.DB.GetDataSource()%><%} else {%>SQL Compact<%}%></b><span class="helptext">On this page you can see your currently active license. Your license path will always refer to this page.<br/>
<br/>
&quot;<b>Change License</b>&quot; will bring up a page where you will be able to input a new key.</span></td>
   </tr>
   <tr>
     <td align="right" valign="top" style="border-right:1px solid #b6b6b6;	background-color:#f6f6f6;">Lansweeper version:</td>
     <td><%=HttpUtility.HtmlEncode(Webversion) %></td>
       </tr>
       <%foreach (DataRow Dc in Dsservices.Rows) { %>
       <tr>
         <td style="text-align:left" ><strong><img src="../images/server.png" width="16" height="16" align="absbottom" />&nbsp;<%=HttpUtility.HtmlEncode(Dc["servername"])%></strong></td>
         <td align="right" class="stippel"><%=HttpUtility.HtmlEncode(Dc["version"])%></td>
       </tr>
       <%} %>
     </table></td>
   </tr>
   <tr>
     <td align="right" valign="top" style="border-right:1px solid #b6b6b6;	background-color:#f6f6f6;">Updates:</td>
     <td><a href="http://www.vendor.example/update.aspx?s=<%=HttpUtility.HtmlEncode(Serviceversion)%>&amp;ws=<%=HttpUtility.HtmlEncode(Webversion)%>" target="_blank" class="btn"><img src="../images/refresh.png" alt="" width="16" height="16" border="0" />&nbsp;Check for Updates now</a><br />
      
       <input type="checkbox" data-description="Automatically check for updates once a week" <%if (Updates)
      { %>checked="checked"<%}%> > (Only supported for the Lansweeper agent, service and sync)
<span class="helptext">Note: <br />
&bull;&nbsp;This option will store the version information of the Lansweeper Suite on the Lansweeper server and compare this with weekly updates from the Lansweeper updates website.<br />
&bull;&nbsp;This option is strictly limited to storing of version information of Lansweeper server software on the client server.<br />
&bull;&nbsp;At no time will this option transfer any data from your network to Example Software BV.<br />
&bull;&nbsp;Uncheck this option to stop sending version information.<br/>
<br/>
This option retrieves version information using:<br />
&bull;&nbsp;&quot;<u>http://www.vendor.example/update.aspx?s=&lt;service-version-number&gt;&amp;ws=&lt;website_version-number&gt;</u>&quot;.
</span></td>
   </tr>


<script type="text/javascript">
    // the key's form in popEditForm's dialog (a form loaded inside the page's own form is dropped): its required check, the key posted, the refusal shown
    function licensedialog(url) {
        popEditForm(url, 'License key', function (data) { var ret = $.parseJSON(data); if (ret.Error) popAlertError(ret.Emsg); else location.reload(); });
    }
    $(function () {
        $('#showkey').click(function () { licensedialog('<%= GARTATRO.General.PathPrefix()%>configuration/LicenseSaveKey.aspx'); return false; });
        $('#addagentlicense, .editagentlicense').click(function () { licensedialog(this.href); return false; });
        $('.deleteagentlicense').click(function () { $.getJSON(this.href, function () { location.reload(); }); return false; });
        $('input[data-description]').change(function () { $.get('<%= GARTATRO.General.PathPrefix()%>configuration/updateConfig.aspx', { action: 'update', value: this.checked, description: $(this).data('description') }); });
    });
</script>
<script language="javascript" type="text/javascript">
     function activateorder_onclick() {
         alert("You may activate your order, please follow these instructions: \n\n   Step 1: Open the Lansweeper Suite 2008 Management Console.\n    Step 2: Go to Configuration - License Administration.\n    Step 3: Add your Attached License file. (Or import one you previously sent)\n\nCan't find the management console?\n- Start -> All Programs -> Lansweeper -> Help Desk -> Management Console.\n\n\nThank you for purchasing the Lansweeper Suite 2008!")
     }
</script>

</asp:Content>
