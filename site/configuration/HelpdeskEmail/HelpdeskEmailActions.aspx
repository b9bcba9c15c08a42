<%@Page Language="C#" Inherits="configuration_HelpdeskEmail_HelpdeskEmailActions" %>
<form id="Form2" runat="server" action="HelpdeskEmailActions.aspx?id=" method="POST" class="niceform" onsubmit="return _superform__submit(this,event);">    
<%=GARTATRO.General.PathPrefix()%>images/tablw.png" style="border-bottom: 1px solid #FFFFFF;" height="21" width="3"></div>
                                <div style="float: left; height: 18px; background-image: url(<%=LS.General.PathPrefix()%>images/tabbackw.png); border-bottom: 1px solid #FFFFFF; padding: 3px 5px 0px 5px;">
                                    <a href="#"><img alt="" src="<%=LS.General.PathPrefix()%>images/email_edit.png" align="absbottom"/>&nbsp;General settings</a>
                                </div>
                                <div style="float: left;">
                                    <img src="<%=LS.General.PathPrefix()%><%=LS.General.PathPrefix()%>images/tabl.png" style="border-bottom: 1px solid #cccccc;" height="21" width="3"></div>
                                <div style="float: left; height: 18px; background-image: url(<%=LS.General.PathPrefix()%>images/tabback.png); border-bottom: 1px solid #cccccc; padding: 3px 5px 0px 5px;">
                                    <a href="#"><img alt="" src="<%=LS.General.PathPrefix()%>images/email_come.png" align="absbottom"/>&nbsp;Incoming</a>
                                </div>
                                <div style="float: left;">
                                    <img src="<%=LS.General.PathPrefix()%><%=LS.General.PathPrefix()%>images/tabl.png" style="border-bottom: 1px solid #cccccc;" height="21" width="3"></div>
                                <div style="float: left; height: 18px; background-image: url(<%=LS.General.PathPrefix()%>images/tabback.png); border-bottom: 1px solid #cccccc; padding: 3px 5px 0px 5px;">
                                    <a href="#"><img alt="" src="<%=LS.General.PathPrefix()%>images/email_go.png" align="absbottom"/>&nbsp;Outgoing</a>
                                </div>
                                <div style="float: left;">
                                    <img src="<%=LS.General.PathPrefix()%><%=LS.General.PathPrefix()%>

        <%
            System.Data.DataRow dr = GARTATRO.DB.ExecuteDataset("SELECT * FROM htblemailaccounts WHERE accountid = @p1",
            GARTATRO.DB.NewDBParameter("@p1", Request["id"])).Rows[0];
            System.Data.DataTable dt = GARTATRO.DB.ExecuteDataset("SELECT * FROM htblemailaccountaliases WHERE accountid = @p1 ORDER BY displayname, email",
            GARTATRO.DB.NewDBParameter("@p1", Request["id"]));
        %>
        <table class="formview280table ui-state-highlight ui-corner-all">
            <tr>
                <td><label>Display name:&nbsp;</label></td>
                <td><input type="text" id="displayname1" name="displayname1" class="required" style="width:240px" value="<%: dr["displayname"] %>"/></td>
            </tr>
            <tr>
                <td><label>E-mail address:&nbsp;</label></td>
                <td><input type="text" id="address2" name="address2" class="required email" style="width:240px" value="<%: dr["address"] %>"/></td>
            </tr>
            <tr>
                <td><label>Disable incoming mail:&nbsp;</label></td>
                <td><input type="checkbox" name="noincoming2" id="noincoming2" data-checklink="#noincomingmail" <% if ((bool)dr["noincoming"]) { %>checked="checked"<% } %>/></td>
                <td><label for="noincomingmail">No incoming mailserver</label></td>
            </tr>
        </table>
        <table id="noincomingmailmsg" style="<% if (!((bool)dr["noincoming"])) { %>display: none;<% } %> padding: 7px;" class="ui-state-highlight ui-corner-all">
            <tr>
                <td><img alt="" src="<%=LS.General.PathPrefix()%>images/warning.gif" width="16" height="16"/></td>
                <td>Mails to this E-mail account won't be processed.</td>
            </tr>
        </table>
        <br/>
        <div id="incomingmaildata" <% if ((bool)dr["noincoming"]) { %>style="display: none;"<% } %>>
            <a href="#" id="standardconfigparent" class="btn"><img alt="" src="<%=LS.General.PathPrefix()%>images/computer2_small.png" align="absbottom"/>&nbsp;Standard configuration&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<img alt="" src="<%=LS.General.PathPrefix()%>images/computer1.png" align="absbottom" height="20"/></a>
            <br/>
            
                <table class="formview280table">

                    <tr class="standardconfig">
                        <td><label style="margin: 0px; padding: 8px;">
                        <img alt="" src="<%=LS.General.PathPrefix()%><%=LS.General.PathPrefix()%>images/gmail.png" align="absbottom" width="16" height="16"/>&nbsp;Gmail</li>
                        <li data-id="5"><img alt="" src="<%=LS.General.PathPrefix()%>images/Exchange.jpg" align="absbottom" width="16" height="16"/>&nbsp;Local Exchange (EWS)</li>
                        <li data-id="2"><img alt="" src="<%=LS.General.PathPrefix()%>images/outlook-icon.png" align="absbottom" width="16" height="16"/>&nbsp;Outlook.com</li>
                        <li data-id="3"><img alt="" src="<%=LS.General.PathPrefix()%>images/yahoo.png" align="absbottom" width="16" height="16"/>&nbsp;Yahoo! Mail</li>
                        <li data-id="4"><img alt="" src="<%=LS.General.PathPrefix()%>
                        
                        </label></td>
                        <td></td>
                    </tr>
                 
                </table>
            
            <table class="formview280table ui-state-highlight ui-corner-all">                
                <tr>
                    <td><label>Mailserver protocol:&nbsp;</label></td>
                    <td>
                        <select name="protocol2" id="protocol2">
                            <option value="1" <% if (dr["protocol"].ToString() == "1") { %>selected="selected"<% } %>>POP3</option>
                            <option value="2" <% if (dr["protocol"].ToString() == "2") { %>selected="selected"<% } %>>IMAP</option>
                            <option value="3" <% if (dr["protocol"].ToString() == "3") { %>selected="selected"<% } %>>Exchange Web Services (EWS)</option>
                        </select>
                    </td>
                </tr>
                <tr class="standardconfig extraimapconfig">
                    <td><label>Server:&nbsp;</label></td>
                    <td>
                        <input type="text" id="incomingmailserver2" name="incomingmailserver2" style="width: 205px;" value="<%: dr["incomingmailserver"] %>" class="required"/><input type="text" id="serverport2" name="serverport2" class="digits required" style="width: 60px; margin-left: 5px;" value="<%: dr["serverport"] %>"/>
                    </td>
                </tr>
                <tr class="standardconfig extraimapconfig">
                    <td><label>SSL:&nbsp;</label></td>
                    <td>
                        <select name="sslincoming2" id="sslincoming2">
                             <option value="0" <% if (dr["sslincoming"].ToString() == "0") { %>selected="selected"<% } %>>No security</option>
                            <option value="1" <% if (dr["sslincoming"].ToString() == "1") { %>selected="selected"<% } %>>Explicit TLS/SSL</option>
                            <option value="2" <% if (dr["sslincoming"].ToString() == "2") { %>selected="selected"<% } %>>True TLS/SSL</option>
                        </select>
                    </td>
                </tr>
                <tr class="standardconfig">
                    <td><label>Authentication:&nbsp;</label></td>
                    <td>
                        <input type="checkbox" name="authenticationincoming2" id="authenticationincoming2" <% if (dr["authenticationincoming"].ToString() == "1" || dr["authenticationincoming"].ToString() == "True") { %>checked="checked"<% } %>/>
                    </td>
                </tr>
                <tr class="standardconfig">
                    <td><label>Username:&nbsp;</label></td>
                    <td>
                        <input type="text" id="usernameincoming2" name="usernameincoming2" value="<%: dr["usernameincoming"] %>" <% if (dr["authenticationincoming"].ToString() != "1" && dr["authenticationincoming"].ToString() != "True") { %>disabled="disabled"<% } %> class="required"/></td>
                </tr>
                <tr class="standardconfig">
                    <td><label>Password:&nbsp;</label></td>
                    <td>
                        <input type="password" id="password2" name="password2" value="<%= dr["passwordincoming"].ToString() == "" ? "" : "*****"%>" <% if (dr["authenticationincoming"].ToString() != "1" && dr["authenticationincoming"].ToString() != "True") { %>disabled="disabled"<% } %>/></td>
                            <td class="frmerrorcontainer" <% if (dr["authenticationincoming"].ToString() != "1" && dr["authenticationincoming"].ToString() != "True") { %>style="display: none;"<% } %>></td>
                </tr>
                <tr class="extraimapconfig" <% if (dr["protocol"].ToString() == "1") { %>style="display: none;"<% } %>>
                    <td><label>Inbox folders&nbsp;<br/>(separated with ';')</label></td>
                    <td>
                        <input type="text" ID="inboxfolders2" name="inboxfolders2" style="width:240px" value="<%: dr["inboxfolders"] %>" class="required"/>
                    </td>
                </tr>
                <tr class="extraimapconfig" <% if (dr["protocol"].ToString() == "1") { %>style="display: none;"<% } %>>
                    <td><label>Archive folder:&nbsp;</label></td>
                    <td>
                        <input type="text" ID="archivefolder2" name="archivefolder2" style="width:240px" value="<%: dr["archivefolder"] %>" class="required"/>
                    </td>
                </tr>
                <tr class="extraimapconfig" <% if (dr["protocol"].ToString() == "1") { %>style="display: none;"<% } %>>
                    <td><label>Ignored folder:&nbsp;</label></td>
                    <td>
                        <input type="text" ID="ignoredfolder2" name="ignoredfolder2" style="width:240px" value="<%: dr["trashfolder"] %>"/>
                    </td>
                </tr>
                <tr>
                    <td><label style="margin: 0px; padding: 0px;">Address aliases:&nbsp;<br/><a href="#" onclick="addalias(); return false;"><img alt="" src="<%=LS.General.PathPrefix()%>images/plus.png" align="absbottom" width="10" height="10"/></a></label></td>
                    <td><label class="block" style="float: left; width: 180px; ">Name</label><label class="block" style="float: left; width: 180px; ">E-mail</label>
                    
                    <br class="clear"/>
                        <table class="formview280table" style="margin-left: -6px;">
                        <tbody id="aliasholder">
                        
                            <tr>
			                    <td>
				                    <input type="text" class="emaildisplayname" style="width: 160px; float: left;" name="aliasemailname0" id="aliasemailname0" value="<%: dt.Rows.Count > 0 ? dt.Rows[0]["displayname"].ToString() : "" %>"/>
			                    </td>
			                    <td>
				                    <input class="email" type="text" style="width: 160px; float: left;" name="aliasemail0" id="aliasemail0" value="<%: dt.Rows.Count > 0 ? dt.Rows[0]["email"].ToString() : "" %>"/>
			                    </td>
		                    </tr>
                                <% for (int i=1;i < dt.Rows.Count; i++) { %>
                                    <tr>
			                            <td>
				                            <input class="emaildisplayname" type="text" style="width: 160px; float: left;" name="aliasemailname<%=i %>" id="aliasemailname<%=i %>" value="<%: dt.Rows[i]["displayname"].ToString() %>"/>
			                            </td>
			                            <td>
				                            <input class="email" type="text" style="width: 160px; float: left;" name="aliasemail<%=i %>" id="aliasemail<%=i %>" value="<%: dt.Rows[i]["email"].ToString() %>"/>
			                            </td>
                                        <td>
                                            <a href="#" class="delalias"><img alt="" src="<%=LS.General.PathPrefix()%>images/minus.png" align="absbottom" width="10" height="10"/></a>
                                        </td>
		                            </tr>
                                <% } %>
	                        </tbody>
                        </table>
                        <br class="clear"/>
                        <input type="hidden" id="aliasteller" name="aliasteller" value="<%=dt.Rows.Count %>"/></td>
                    </td>                    
                </tr>
            </table>
        </div>
<% if ((bool)dr["nooutgoing"]) { %>checked="checked"<% } %>/></td>
                <td><label for="nooutgoingmail">No outgoing mailserver</label></td>
            </tr>
        </table>
        <table id="nooutgoingmailmsg" style="<% if (!((bool)dr["nooutgoing"])) { %>display: none;<% } %> padding: 7px;" class="ui-state-highlight ui-corner-all">
            <tr>
                <td><img alt="" src="<%=LS.General.PathPrefix()%>images/warning.gif" width="16" height="16"/></td>
                <td>No mails will be sent from this E-mail account.</td>
            </tr>
        </table>
        <br/>
        <div id="outgoingmaildata" <% if ((bool)dr["nooutgoing"]) { %>style="display: none;"<% } %>>
            <a href="#" id="standardconfigparent2" class="btn"><img alt="" src="<%=LS.General.PathPrefix()%><%=LS.General.PathPrefix()%>images/gmail.png" align="absbottom" width="16" height="16"/>&nbsp;Gmail</li>
                        <li data-id="5"><img alt="" src="<%=LS.General.PathPrefix()%>images/Exchange.jpg" align="absbottom" width="16" height="16"/>&nbsp;Local Exchange (EWS)</li>
                        <li data-id="2"><img alt="" src="<%=LS.General.PathPrefix()%>images/outlook-icon.png" align="absbottom" width="16" height="16"/>&nbsp;Outlook.com</li>
                        <li data-id="3"><img alt="" src="<%=LS.General.PathPrefix()%>images/yahoo.png" align="absbottom" width="16" height="16"/>&nbsp;Yahoo! Mail</li>
                        <li data-id="4"><img alt="" src="<%=LS.General.PathPrefix()%>
<% if (dr["protocoloutgoing"].ToString() == "1") { %>selected="selected"<% } %>>SMTP</option>
                            <option value="2" <% if (dr["protocoloutgoing"].ToString() == "2") { %>selected="selected"<% } %>
<%: dr["SMTPserver"] %>" class="required"/><input type="text" id="SMTPport2" name="SMTPport2" class="digits required" style="width: 60px; margin-left: 5px;" value="<%: dr["SMTPport"] %>
<% if (dr["ssloutgoing"].ToString() == "0") { %>selected="selected"<% } %>>No security</option>
                            <option value="1" <% if (dr["ssloutgoing"].ToString() == "1") { %>selected="selected"<% } %>>Explicit TLS/SSL</option>
                            <option value="2" <% if (dr["ssloutgoing"].ToString() == "2") { %>selected="selected"<% } %>
<% if (dr["authenticationoutgoing"].ToString() == "1" || dr["authenticationoutgoing"].ToString() == "True") { %>checked="checked"<% } %>
<%: dr["usernameoutgoing"] %>" <% if (dr["authenticationoutgoing"].ToString() != "1" && dr["authenticationoutgoing"].ToString() != "True") { %>disabled="disabled"<% } %>
<%= dr["passwordoutgoing"].ToString() == "" ? "" : "*****"%>" <% if (dr["authenticationoutgoing"].ToString() != "1" && dr["authenticationoutgoing"].ToString() != "True") { %>disabled="disabled"<% } %>/></td>
                            <td class="frmerrorcontainer" <% if (dr["authenticationoutgoing"].ToString() != "1" && dr["authenticationoutgoing"].ToString() != "True") { %>style="display: none;"<% } %>
        <input type="hidden" id="teams" name="teams"/>  
</form>
