<%@ Page Language="C#" CodeFile="TicketNotes.aspx.cs" Inherits="helpdesk_TicketNotes" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Data" %><%
    bool isagent = GARTATRO.User.Current().IsAgent();
    bool getaccess = (subtype == 2 && isagent == true) || GARTATRO.Controllers.TicketController.HasEditRights((int)ticketdata.Rows[0]["ticketid"]);
    foreach (DataRow dr in notes.Rows)
    {
        if ((int)dr["notetype"] == 2)
        {
            if (getaccess || dr["userid"].ToString() == GARTATRO.User.Current().UserID.ToString())
            {
%>
            <div id="notenr<%= dr["noteid"] %>" class='noteblock' data-nid="<%= dr["noteid"] %>">
                <table>
                    <tbody>
                        <tr>
                            <td width="45" valign="top" style="position: relative;">
                                <% if (dr["username"].ToString() != "" && dr["userdomain"].ToString() != "")
                                   { %>
                                    <img class="avatar" src="<%= GARTATRO.General.PathPrefix() %>thumbnail.aspx?user=<%= HttpUtility.UrlEncode(dr["username"].ToString()) %>&domain=<%= HttpUtility.UrlEncode(dr["userdomain"].ToString()) %>&size=32&name=<%= HttpUtility.UrlEncode(dr["name"].ToString()) %><%= GARTATRO.WS.HelpdeskActions.GetUserImageVersion(dr["userid"].ToString(), dr["userdomain"].ToString(), dr["username"].ToString()) %>" alt="" width="32" height="32" style="float: left;"/>
                                <% }
                                   else
                                   { %>
                                    <img class="avatar" src="<%= GARTATRO.General.PathPrefix() %>thumbnail.aspx?user=<%= HttpUtility.UrlEncode(dr["name"].ToString()) %>&size=32&uid=<%= HttpUtility.HtmlEncode(dr["userid"]) %>&name=<%= HttpUtility.UrlEncode(dr["name"].ToString()) %><%= GARTATRO.WS.HelpdeskActions.GetUserImageVersion(dr["userid"].ToString(), dr["userdomain"].ToString(), dr["username"].ToString()) %>" alt="" width="32" height="32" style="float: left;"/>
                                <% } %>
                                <div class="notearrow <%= dr["userid"].ToString() == "-1" ? " notearrowsystem" : " notearrowinternal" %>"></div>
                                <div class="notearrow2 <%= dr["userid"].ToString() == "-1" ? " notearrow2system" : " notearrow2internal" %>"></div>
                                <% if (((DataTable)dr["files"]).Rows.Count > 0)
                                   { %><img class="paperclip" alt="" src="<%= GARTATRO.General.PathPrefix() %>images/paper_clip_attachment.png" width="25" height="25"/><% } %>
                                <img class="ticketispersonal" alt="" src="<%= GARTATRO.General.PathPrefix() %>images/imessage-32.png" width="32" height="32" <% if (!(bool)ticketdata.Rows[0]["ispersonal"]) { %>style="display: none;"<% } %> title="<%= GARTATRO.Tr.Do("Ticket is personal") %>"/>
                            </td>
                            <td valign="top" class="note<%= dr["userid"].ToString() == "-1" ? " systemnote" : " internalnote" %>">
				                <% if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.WebsiteAccess))
                                   {
                                       if (dr["username"].ToString() != "" && dr["userdomain"].ToString() != "")
                                       { %>
                                                <a style="font-weight: bold;" href="<%= GARTATRO.General.PathPrefix() %>user.aspx?username=<%= HttpUtility.HtmlEncode(dr["username"].ToString()) %>&userdomain=<%= HttpUtility.HtmlEncode(dr["userdomain"].ToString()) %>" class="popup" rel="u||<%= HttpUtility.HtmlEncode(dr["userdomain"].ToString()) %>||<%= HttpUtility.HtmlEncode(dr["username"].ToString()) %>"><%= HttpUtility.HtmlEncode(dr["name"]) %></a>
                                            <% }
                                       else
                                       { %>
                                                <a href="<%= GARTATRO.General.PathPrefix() %>hduser.aspx?uid=<%= HttpUtility.HtmlEncode(dr["userid"]) %>" class="popup clientname" href="#" rel="hdu||<%= HttpUtility.HtmlEncode(dr["userid"]) %>"  style="font-weight: bold;"><%= HttpUtility.HtmlEncode(dr["name"]) %></a>
                                            <% }
                                   }
                                   else
                                   { %>
                                            <span class="popup" href="#" rel="hdu||<%= HttpUtility.HtmlEncode(dr["userid"]) %>" style="font-weight: bold; cursor: pointer; white-space: nowrap;"><%= dr["name"] %></span>
                                        <% } %>
                                    </span>
                                    <% if (GARTATRO.User.Current().IsAgent() && subtype < 3)
                                       { %>
                                        <a href="#" class="settimeworked" data-nid="<%= dr["noteid"] %>" style="<% if (!(bool)ticketdata.Rows[0]["timeworked"]) { %>display: none;<% } %>" title="<%= GARTATRO.Tr.Do("Set time worked on") %>"><img alt="" src="<%= GARTATRO.General.PathPrefix() %>images/hammer.png"/></a>
                                    <% }
                                       if (isagent == true || dr["userid"].ToString() == GARTATRO.User.Current().UserID.ToString())
                                       {
                                           if (bool.Parse(dr["edited"].ToString()) && subtype < 3)
                                           { %><span  style="float: right; margin-right: 5px; margin-top: 5px; *margin-top: -20px;"><a href="#" class="editnotehistory" data-id="<%= dr["noteid"] %>" title="<%= GARTATRO.Tr.Do("Note editing history") %>"><img alt="" src="<%= GARTATRO.General.PathPrefix() %>images/user_edit_info.gif" width="16" height="16"/></a></span><% }
                                       }
                                       if ((isagent == true && dr["agentid"].ToString() == "" && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditClientNotes)) || ((isagent == true && dr["agentid"].ToString() != "" && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditOtherAgentsNotes))) || (((isagent == true && dr["agentid"].ToString() == GARTATRO.User.Current().AgentID.ToString()) || (dr["userid"].ToString() == GARTATRO.User.Current().UserID.ToString())) && subtype < 3))
                                       { %>
                                        <span  style="float: right; margin-right: 5px;  margin-top: 5px; margin-left: 5px; *margin-top: -20px;"><a href="#" class="editnote" title="<%= GARTATRO.Tr.Do("Edit note") %>" data-id="<%= dr["noteid"] %>"><img alt="" src="<%= GARTATRO.General.PathPrefix() %>images/user_edit.gif" width="16" height="16"/></a></span>
                                    <% } %>
                                    <span  style="float: right; margin-right: 5px; margin-left: 5px; *margin-top: -25px;"><% try { %><%= HttpUtility.HtmlEncode(((DateTime)dr["date"]).ToString(GARTATRO.User.Current().DateFormat + " HH:mm")) %><% } catch { } %></span>
                                </div>
                                <% if (GARTATRO.User.Current().IsAgent() && dr["status"].ToString() == "2")
                                   { %>
                                    <a style="float: right; margin-right: 15px;" href="#" class="tryresendingnote btn" data-nid="<%= dr["noteid"] %>"><%= GARTATRO.Tr.Do("Try resending note") %></a>   
                                <% }
                                   if (GARTATRO.User.Current().IsAgent())
                                   { %>
                                    <div class="notetimeworked" data-nid="<%= dr["noteid"] %>" style="float: right; margin-right: 10px; margin-top: 10px; <% if (!(bool)ticketdata.Rows[0]["timeworked"] || dr["timeworked"].ToString() == "") { %>display: none;<% } %>">
                                        <% if (dr["timeworked"].ToString() != "")
                                           {
                                               double timeworked = int.Parse(dr["timeworked"].ToString());

                                               int days = (int)Math.Floor(timeworked / 24 / 60);
                                               int hours = (int)(Math.Floor(timeworked / 60) - days * 24);
                                               timeworked = (int)(timeworked - hours * 60 - days * 60 * 24);
                                        %>
                                            <b>&nbsp;<%= GARTATRO.Tr.Do("Worked on") %>:&nbsp;</b>
                                            <span>
                                                <% if (days != 0)
                                                   { %><%= days %>&nbsp;<%= GARTATRO.Tr.Do("days") %>&nbsp;<% }
                                                   if (hours != 0)
                                                   { %><%= hours %>&nbsp;<%= GARTATRO.Tr.Do("hours") %>&nbsp;<% }
                                                   if (timeworked != 0)
                                                   { %><%= timeworked %>&nbsp;<%= GARTATRO.Tr.Do("minutes") %>&nbsp;<% } %>
                                            </span>
                                            <span style="color: #888;">(<%= dr["timeworkedname"] %>&nbsp;-&nbsp;<%= ((DateTime)dr["timeworkeddate"]).ToString(GARTATRO.User.Current().DateTimeFormat) %>)</span>
                                        <% } %>
                                    </div>
                                <% } %>
                                <div class="notetext" data-noteid="<%= dr["noteid"] %>"><%= dr["calendar"] %><%= dr["note"].ToString() %><%= dr["appendage"].ToString() %></div>
                                <% if (((DataTable)dr["files"]).Rows.Count > 0)
                                   { %><hr class="notedatasplitter"/><% } %>
                                <div class="notefiles">
                                    <% foreach (DataRow attach in ((DataTable)dr["files"]).Rows)
                                       { %>
                                        <div class="attach">
                                            <a data-fid="<%= attach["fileid"] %>" href="HelpdeskActions.aspx?action=getattachement&fileuid=<%= HttpUtility.HtmlEncode(attach["uid"]) %>&nid=<%= dr["noteid"] %>" <% if (GARTATRO.General.GetIcon(attach["filename"].ToString()) == "picture.png") { %>rel="lightbox"<% } %>>
                                            <img align="absbottom" src="<%= GARTATRO.General.PathPrefix() %>images/<%= HttpUtility.HtmlEncode(GARTATRO.General.GetIcon(attach["filename"].ToString())) %>" alt="" width="16" height="16" />
                                            <%= HttpUtility.HtmlEncode(GARTATRO.Strings.Shorten(attach["filename"].ToString(), 50, 4)) %></a>
                                            <% if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.DeleteAttachments))
                                               { %>
                                                <a class="delAttachment" href="#" data-id="<%= HttpUtility.HtmlEncode(attach["attachmentid"]) %>"  data-fileid="<%= HttpUtility.HtmlEncode(attach["fileid"]) %>">
                                                    <img align="absbottom" src="<%= GARTATRO.General.PathPrefix() %>images/delete16.png" alt="" width="14" height="14" />
                                                </a>
                                            <% } %>
                                        </div>
                                    <% } %>
                                </div>
                            </td>
                        </tr>
                    </tbody>
                </table>
            </div>
        <% }
        }
        else if ((int)dr["notetype"] == 1)
        { %>
            
        <div id="notenr<%= dr["noteid"] %>" class='noteblock' data-nid="<%= dr["noteid"] %>">
            <table>
                <tbody>
                    <tr>
                        <td width="45" valign="top" style="position: relative;">
                            <% if (dr["username"].ToString() != "" && dr["userdomain"].ToString() != "")
                               { %>
                                <img class="avatar" src="<%= GARTATRO.General.PathPrefix() %>thumbnail.aspx?user=<%= HttpUtility.UrlEncode(dr["username"].ToString()) %>&domain=<%= HttpUtility.UrlEncode(dr["userdomain"].ToString()) %>&size=32&name=<%= HttpUtility.UrlEncode(dr["name"].ToString()) %><%= GARTATRO.WS.HelpdeskActions.GetUserImageVersion(dr["userid"].ToString(), dr["userdomain"].ToString(), dr["username"].ToString()) %>" alt="" width="32" height="32" style="float: left;"/>
                            <% }
                               else
                               { %>
                                <img class="avatar" src="<%= GARTATRO.General.PathPrefix() %>thumbnail.aspx?user=<%= HttpUtility.UrlEncode(dr["name"].ToString()) %>&size=32&uid=<%= HttpUtility.HtmlEncode(dr["userid"]) %>&name=<%= HttpUtility.UrlEncode(dr["name"].ToString()) %><%= GARTATRO.WS.HelpdeskActions.GetUserImageVersion(dr["userid"].ToString(), dr["userdomain"].ToString(), dr["username"].ToString()) %>" alt="" width="32" height="32" style="float: left;"/>
                            <% } %>
                            <div class="notearrow<% if (dr["dtype"].ToString() == "-2")
                                                    { %> notearrowoutside<% } %>"></div>
                            <div class="notearrow2<% if (dr["dtype"].ToString() == "-2")
                                                     { %> notearrow2outside<% } %>"></div>
                            <% if (((DataTable)dr["files"]).Rows.Count > 0)
                               { %><img class="paperclip" alt="" src="<%= GARTATRO.General.PathPrefix() %>images/paper_clip_attachment.png" width="25" height="25"/><% } %>
                            <img class="ticketispersonal" alt="" src="<%= GARTATRO.General.PathPrefix() %>images/imessage-32.png" width="32" height="32" <% if (!(bool)ticketdata.Rows[0]["ispersonal"]) { %>style="display: none;"<% } %> title="<%= GARTATRO.Tr.Do("Ticket is personal") %>"/>
                        </td>
                        <td valign="top" class="<%= dr["dtype"].ToString() == "-2" ? "outsidenote" : "publicnote" %>">
                            <div class="noteheader">
                                <% if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.WebsiteAccess))
                                   {
                                       if (dr["username"].ToString() != "" && dr["userdomain"].ToString() != "")
                                       { %>
                                                <a style="font-weight: bold" href="<%= GARTATRO.General.PathPrefix() %>user.aspx?username=<%= HttpUtility.HtmlEncode(dr["username"].ToString()) %>&userdomain=<%= HttpUtility.HtmlEncode(dr["userdomain"].ToString()) %>" class="popup" rel="u||<%= HttpUtility.HtmlEncode(dr["userdomain"].ToString()) %>||<%= HttpUtility.HtmlEncode(dr["username"].ToString()) %>"><%= HttpUtility.HtmlEncode(dr["name"]) %></a>
                                            <% }
                                       else
                                       { %>
                                                <a href="<%= GARTATRO.General.PathPrefix() %>hduser.aspx?uid=<%= HttpUtility.HtmlEncode(dr["userid"]) %>" class="popup clientname" href="#" rel="hdu||<%= HttpUtility.HtmlEncode(dr["userid"]) %>" style="font-weight: bold;"><%= HttpUtility.HtmlEncode(dr["name"]) %></a>
                                            <% }
                                   }
                                   else
                                   { %>
                                            <span class="popup" href="#" rel="hdu||<%= HttpUtility.HtmlEncode(dr["userid"]) %>" style="font-weight: bold; cursor: pointer; white-space: nowrap;"><%= dr["name"] %></span>
                                        <% }
                                   if (GARTATRO.User.Current().IsAgent() && subtype < 3)
                                   { %>
                                    <a href="#" class="settimeworked" data-nid="<%= dr["noteid"] %>" style="<% if (!(bool)ticketdata.Rows[0]["timeworked"]) { %>display: none;<% } %>" title="<%= GARTATRO.Tr.Do("Set time worked on") %>"><img alt="" src="<%= GARTATRO.General.PathPrefix() %>images/hammer.png"/></a>
                                <% }
                                   if (isagent == true || dr["userid"].ToString() == GARTATRO.User.Current().UserID.ToString())
                                   {
                                       if (bool.Parse(dr["edited"].ToString()) && subtype < 2)
                                       { %><span  style="float: right; margin-right: 5px; margin-top: 5px; margin-left: 5px; *margin-top: -20px;"><a href="#" class="editnotehistory" data-id="<%= dr["noteid"] %>" title="<%= GARTATRO.Tr.Do("Note editing history") %>"><img alt="" src="<%= GARTATRO.General.PathPrefix() %>images/user_edit_info.gif" width="16" height="16"/></a></span><% }
                                   }
                                   if ((isagent == true && dr["agentid"].ToString() == "" && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditClientNotes)) || ((isagent == true && dr["agentid"].ToString() != "" && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditOtherAgentsNotes))) || (((isagent == true && dr["agentid"].ToString() == GARTATRO.User.Current().AgentID.ToString()) || (dr["userid"].ToString() == GARTATRO.User.Current().UserID.ToString()))))
                                   {
                                       if (subtype < 2)
                                       { %>
                                    <span  style="float: right; margin-right: 5px; margin-top: 5px; margin-left: 5px; *margin-top: -20px;"><a href="#" class="editnote" title="<%= GARTATRO.Tr.Do("Edit note") %>" data-id="<%= dr["noteid"] %>"><img alt="" src="<%= GARTATRO.General.PathPrefix() %>images/user_edit.gif" width="16" height="16"/></a></span>
                                <% } } %>
                                <span style="float: right; margin-right: 5px; *margin-top: -25px;"><% try { %><%= HttpUtility.HtmlEncode(((DateTime)dr["date"]).ToString(GARTATRO.User.Current().DateFormat + " HH:mm")) %><% } catch { } %></span>
                            </div>
                            <% if (GARTATRO.User.Current().IsAgent() && dr["status"].ToString() == "2")
                               { %>
                                <a style="float: right; margin-right: 15px;" href="#" class="tryresendingnote btn" data-nid="<%= dr["noteid"] %>"><%= GARTATRO.Tr.Do("Try resending note") %></a>   
                            <% }
                               if (GARTATRO.User.Current().IsAgent())
                               { %>
                                <div class="notetimeworked" data-nid="<%= dr["noteid"] %>" style="float: right; margin-right: 10px; margin-top: 10px; <% if (!(bool)ticketdata.Rows[0]["timeworked"] || dr["timeworked"].ToString() == "") { %>display: none;<% } %>">
                                    <% if (dr["timeworked"].ToString() != "")
                                       {
                                           double timeworked = int.Parse(dr["timeworked"].ToString());

                                           int days = (int)Math.Floor(timeworked / 24 / 60);
                                           int hours = (int)(Math.Floor(timeworked / 60) - days * 24);
                                           timeworked = (int)(timeworked - hours * 60 - days * 60 * 24);
                                    %>
                                        <b>&nbsp;<%= GARTATRO.Tr.Do("Worked on") %>:&nbsp;</b>
                                        <span>
                                            <% if (days != 0)
                                               { %><%= days %>&nbsp;<%= GARTATRO.Tr.Do("days") %>&nbsp;<% }
                                               if (hours != 0)
                                               { %><%= hours %>&nbsp;<%= GARTATRO.Tr.Do("hours") %>&nbsp;<% }
                                               if (timeworked != 0)
                                               { %><%= timeworked %>&nbsp;<%= GARTATRO.Tr.Do("minutes") %>&nbsp;<% } %>
                                        </span>
                                        <span style="color: #888;">(<%= dr["timeworkedname"] %>&nbsp;-&nbsp;<%= ((DateTime)dr["timeworkeddate"]).ToString(GARTATRO.User.Current().DateTimeFormat) %>)</span>
                                    <% } %>
                                </div>
                            <% } %>
                            <div class="notetext" data-noteid="<%= dr["noteid"] %>"><%= dr["calendar"] %><%= dr["note"].ToString() %><%= dr["appendage"].ToString() %></div>
                            <% if (((DataTable)dr["files"]).Rows.Count > 0)
                               { %><hr class="notedatasplitter"/><% } %>
                            <div class="notefiles">
                                <% foreach (DataRow attach in ((DataTable)dr["files"]).Rows)
                                   { %>
                                    <div class="attach">
                                        <a data-fid="<%= attach["fileid"] %>" href="HelpdeskActions.aspx?action=getattachement&fileuid=<%= HttpUtility.HtmlEncode(attach["uid"]) %>&nid=<%= dr["noteid"] %>" <% if (GARTATRO.General.GetIcon(attach["filename"].ToString()) == "picture.png") { %>rel="lightbox"<% } %>>
                                        <img align="absbottom" src="<%= GARTATRO.General.PathPrefix() %>images/<%= HttpUtility.HtmlEncode(GARTATRO.General.GetIcon(attach["filename"].ToString())) %>" alt="" width="16" height="16"/>
                                        <%= HttpUtility.HtmlEncode(GARTATRO.Strings.Shorten(attach["filename"].ToString(), 50, 4)) %></a>
                                        <% if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.DeleteAttachments))
                                           { %>
                                            <a class="delAttachment" href="#" data-id="<%= HttpUtility.HtmlEncode(attach["attachmentid"]) %>"  data-fileid="<%= HttpUtility.HtmlEncode(attach["fileid"]) %>">
                                                <img align="absbottom" src="<%= GARTATRO.General.PathPrefix() %>images/delete16.png" alt="" width="14" height="14" />
                                            </a>
                                        <% } %>
                                    </div>
                                <% } %>
                            </div>
                        </td>
                    </tr>
                </tbody>
            </table>
        </div>
    <% }
    } %>
