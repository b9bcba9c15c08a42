<%@ Page Language="C#" MasterPageFile="~/main.master" AutoEventWireup="true" CodeFile="hduser.aspx.cs" Inherits="hduser" ResponseEncoding="utf-8" Title="" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="System.Data" %>

<asp:Content ID="Content3" ContentPlaceHolderID="HeadContent" runat="Server">
    <link href="images/user.png" rel="icon" type="image/png" />
    <title><%=hduserdata.Rows[0]["name"]%></title>
    <script src="<%=ResolveUrl("~/js/sorttable.js?" + GARTATRO.General.GetWebversion(false)) %>" type="text/javascript"></script>
    <script type="text/javascript">
        $(document).ready(function () {
            $("form").submit(function (e) {
            var hduserForm = $("#<%=this.Page.Form.ClientID %>");
            $.ajax({
                type: "POST",
                url: '<%=GARTATRO.General.PathPrefix() %>UserActions.aspx?action=savehduser&uid=<%=Request["uid"] %>',
                data: hduserForm.serialize(),
                error: function (XMLHttpRequest, textStatus, errorThrown) {
                            alert("Error while saving: " + XMLHttpRequest.responseText);
                },
                success: function (result) {
                    if (result != "") {
                        alert("Error while saving: " + result);
                    } else {
                        window.location.href = '<%=GARTATRO.General.PathPrefix() %>hduser.aspx?&uid=<%=Request["uid"] %>&result=Saved';
                    }
                }
            });
            return false;
            });

            $('#newuserpic').attr('href', '<%=GARTATRO.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=uploadhduserimage&id=<%= HttpUtility.HtmlEncode(Request["uid"]) %>');

            $('#imgDel').click(function () {
                $('#delimg').val('1');
                $('#imgInfo').hide();
                return false;
            });

            $('#newuserpic').click(function () {
                if ($('#pictureHidden').val() == '0') {
                    $('#imgInfo').hide();
                    $('#avatarimage').attr('src', '<%=GARTATRO.General.PathPrefix() %>images/loading.gif');
                    $('#picture').attr('src', '<%=GARTATRO.General.PathPrefix() %>Thumbnail.aspx?user=<%= Server.UrlEncode(hduserdata.Rows[0]["name"].ToString()) %>&uid=<%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["userid"]) %>&size=100<%=GARTATRO.WS.HelpdeskActions.GetUserImageVersion(hduserdata.Rows[0]["userid"].ToString(),"","") %>&forcemetro=1');
                }
                else return false;
            });
        });
    </script>
</asp:Content>

<asp:Content ID="Content4" ContentPlaceHolderID="MainContent" runat="Server">
    <table border="0" cellpadding="0" cellspacing="0" width="100%">
        <% if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditData))
           { %>
                    <tr>
                        <td class="twotd">
                            <table border="0" cellpadding="0" cellspacing="0" class="whiterounded noborder" width="100%" style="margin-bottom: 7px;">        
                                <% if (editing)
                                   { %>
                                        <tr>
                                            <td align="center" valign="middle"><img src="<%=GARTATRO.General.PathPrefix() %>images/save.png" width="16" height="16" style="padding-top:2px; float: left; margin-left: 2px;" hspace="1" /></td>
                                            <td width="100%" align="left" class="stippel"><a href="#" onclick="$('form').submit(); return false;" title="Save" class="clicklink">Save user</a></td>
                                        </tr>
                                        <tr>
                                            <td align="center" valign="middle"><img src="<%=GARTATRO.General.PathPrefix() %>images/return.png" width="16" height="16" style="padding-top:2px; float: left; margin-left: 2px;" hspace="1" /></td>
                                            <td width="100%" align="left" class="stippel"><a href="<%=GARTATRO.General.PathPrefix()%>hduser.aspx?uid=<%= hduserdata.Rows[0]["userid"] %>" title="Back" class="clicklink">Go back</a></td>
                                        </tr>
                                    <% }
                                   else
                                   { %>
                                        <tr>
                                            <td align="center" valign="middle"><img src="<%=GARTATRO.General.PathPrefix() %>images/edit.png" width="16" height="16" style="padding-top:2px; float: left; margin-left: 2px;" hspace="1" /></td>
                                            <td width="100%" align="left" class="stippel"><a href="<%=GARTATRO.General.PathPrefix() %>hduser.aspx?uid=<%= hduserdata.Rows[0]["userid"] %>&amp;edit=1" title="Edit" class="clicklink">Edit user</a></td>
                                        </tr>
                                        <% if (GARTATRO.User.Current().IsAgent())
                                           { %>
                                            <tr>
                                                <td align="center" valign="middle"><img src="<%=GARTATRO.General.PathPrefix() %>images/startnew16.png" width="16" height="16" style="padding-top:2px; float: left; margin-left: 2px;" hspace="1" /></td>
                                                <td width="100%" align="left" class="stippel"><a href="<%=GARTATRO.General.PathPrefix() %>helpdesk/NewTicket.aspx?tid=<%=(int)((Dictionary<string, object>)GARTATRO.User.Current().SessionObjects)["newticket"] %>&uid=<%= hduserdata.Rows[0]["userid"] %>" title="Create new ticket for this user" class="clicklink">Create new ticket</a></td>
                                            </tr> 
                                        <% } %>
                                        <tr>
                                            <td width="16" align="center" valign="middle"><img src="<%=GARTATRO.General.PathPrefix() %>images/addtab.png" alt="" width="16" height="16" hspace="1"/></td>
                                            <td align="left" class="stippel"><a href="<%=GARTATRO.General.PathPrefix() %>editasset.aspx?new=1" class="clicklink">New asset</a></td>
                                            </tr>
                                        
                                    <% } %>
                                </table>
                            </td>
                        </tr>
            <% } %>                      
            <tr>
                <td class="twotd">
                    <div class="framerounded">
                        <h2 class="framerounded"><img src="<%=GARTATRO.General.PathPrefix() %>images/user.png" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;
                                    <% if (hduserdata.Rows[0]["name"].ToString() == "")
                                        { %>
                                         <%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["userdomain"])%>\<%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["username"])%>
                              <% }
                                       else
                                        { %>
                                         <%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["name"])%>
                              <% } %>
                        </h2>
                    </div>
                    <div class="framerounded">
                        <div class="cbar" style="margin-left: 0px; margin-bottom: 0px;"><img src="<%=GARTATRO.General.PathPrefix() %>images/vcard.png" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;Details</div>
                        <table border="0" cellpadding="0" cellspacing="0" style="padding: 2px;" width="100%">
                            <% if (editing || hduserdata.Rows[0]["name"].ToString() != "")
                               { %>
                            <tr>
                                <td class="lunit" style="padding-left: 10px; font-weight: bold; width: 104px;">Name</td>
                                <td class="lunit" style="padding-left: 5px; width: 100%;">
                                                    <% if (editing)
                                                       { %>
                                                        <input id="name" name="name" value="<%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["name"].ToString()) %>" class="stylish" style="width: 259px;"/>   
                                                    <% }
                                                       else
                                                       { %>
                                                        <%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["name"].ToString()) %>
                                                    <% } %>
                                               </td>
                                             </tr>
                                             <% } %>
                            <% if (editing || hduserdata.Rows[0]["description"].ToString() != "")
                               { %>
                            <tr>
                                <td class="lunit" style="padding-left: 10px; font-weight: bold; width: 104px;">Description</td>
                                <td class="lunit" style="padding-left: 5px; width: 100%;">
                                                    <% if (editing)
                                                       { %>
                                                        <textarea cols="40" rows="3" id="description" name="description" class="stylish"><%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["description"]) %></textarea>
                                                    <% }
                                                       else
                                                       { %>
                                                        <%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["description"]) %>
                                                    <% } %>
                                               </td>
                                             </tr>
                                             <% } %>
                            <% if (editing || hduserdata.Rows[0]["company"].ToString() != "")
                               { %>
                            <tr>
                                <td class="lunit" style="padding-left: 10px; font-weight: bold; width: 104px;">Company</td>
                                <td class="lunit" style="padding-left: 5px; width: 100%;">
                                                    <% if (editing)
                                                       { %>
                                                        <input id="company" name="company" value="<%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["company"]) %>" class="stylish" style="width: 259px;"/>   
                                                    <% }
                                                       else
                                                       { %>
                                                        <%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["company"]) %>
                                                    <% } %>
                                               </td>
                                             </tr>
                                             <% } %>
                            <% if (editing || hduserdata.Rows[0]["department"].ToString() != "")
                               { %>
                            <tr>
                                <td class="lunit" style="padding-left: 10px; font-weight: bold; width: 104px;">Department</td>
                                <td class="lunit" style="padding-left: 5px; width: 100%;">
                                                        <% if (editing)
                                                           { %>
                                                            <textarea cols="40" rows="3" id="department" name="department" class="stylish"><%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["department"]) %></textarea>
                                                        <% }
                                                           else
                                                           { %>
                                                            <%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["department"]) %>
                                                        <% } %>
                                                   </td>
                                                 </tr>
                                             <% } %>
                            <% if (editing || hduserdata.Rows[0]["info"].ToString() != "")
                               { %>
                            <tr>
                                <td class="lunit" style="padding-left: 10px; font-weight: bold; width: 104px;">Info</td>
                                <td class="lunit" style="padding-left: 5px; width: 100%;">
                                                        <% if (editing)
                                                           { %>
                                                            <textarea cols="40" rows="3" id="info" name="info" class="stylish"><%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["info"]) %></textarea>
                                                        <% }
                                                           else
                                                           { %>
                                                            <%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["info"]) %>
                                                        <% } %>
                                                   </td>
                                                 </tr>
                                             <% } %>
                        </table>
                    </div>
                    <div class="framerounded">
                        <table border="0" cellpadding="0" cellspacing="0" style="padding: 2px;" width="100%">
                            <% if (editing || hduserdata.Rows[0]["email"].ToString() != "")
                               { %>
                            <tr>
                                <td class="lunit" style="padding-left: 10px; font-weight: bold; width: 104px;">E-mail</td>
                                <td class="lunit" style="padding-left: 5px; width: 100%;">
                                                        <% if (editing)
                                                           { %>
                                                            <input id="email" name="email" value="<%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["email"]) %>" class="stylish" style="width: 259px;"/>   
                                                        <% }
                                                           else
                                                           { %>
                                                            <a href="mailto:<%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["email"]) %>"><%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["email"]) %></a>
                                                        <% } %>
                                                    </td>
                                                </tr>
                                            <% } %>
                            <% if (editing || hduserdata.Rows[0]["address"].ToString() != "")
                               { %>
                            <tr>
                                <td class="lunit" style="padding-left: 10px; font-weight: bold; width: 104px;">Address</td>
                                <td class="lunit" style="padding-left: 5px; width: 100%;">
                                                    <% if (editing)
                                                       { %>
                                                        <textarea cols="40" rows="3" id="address" name="address" class="stylish"><%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["address"]) %></textarea> 
                                                    <% }
                                                       else
                                                       { %>
                                                        <%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["address"]) %>
                                                    <% } %>
                                               </td>
                                             </tr>
                                             <% } %>
                            <% if (editing || hduserdata.Rows[0]["telephone"].ToString() != "")
                               { %>
                            <tr>
                                <td class="lunit" style="padding-left: 10px; font-weight: bold; width: 104px;">Telephone</td>
                                <td class="lunit" style="padding-left: 5px; width: 100%;">
                                                        <% if (editing)
                                                           { %>
                                                            <input id="telephone" name="telephone" value="<%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["telephone"]) %>" class="stylish" style="width: 259px;"/>   
                                                        <% }
                                                           else
                                                           { %>
                                                            <%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["telephone"]) %>
                                                        <% } %>
                                               </td>
                                             </tr>
                                             <% } %>
                            <% if (editing || hduserdata.Rows[0]["mobile"].ToString() != "")
                               { %>
                            <tr>
                                <td class="lunit" style="padding-left: 10px; font-weight: bold; width: 104px;">Mobile</td>
                                <td class="lunit" style="padding-left: 5px; width: 100%;">
                                                        <% if (editing)
                                                           { %>
                                                            <input id="mobile" name="mobile" value="<%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["mobile"]) %>" class="stylish" style="width: 259px;"/>   
                                                        <% }
                                                           else
                                                           { %>
                                                            <%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["mobile"]) %>
                                                        <% } %>
                                               </td>
                                             </tr>
                                             <% } %>
                            <% if (editing || hduserdata.Rows[0]["fax"].ToString() != "")
                               { %>
                            <tr>
                                <td class="lunit" style="padding-left: 10px; font-weight: bold; width: 104px;">Fax</td>
                                <td class="lunit" style="padding-left: 5px; width: 100%;">
                                                        <% if (editing)
                                                           { %>
                                                            <input id="fax" name="fax" value="<%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["fax"]) %>" class="stylish" style="width: 259px;"/>   
                                                        <% }
                                                           else
                                                           { %>
                                                            <%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["fax"]) %>
                                                        <% } %>
                                               </td>
                                             </tr>
                                             <% } %>
                            <tr style="background-color: rgb(244, 244, 245); border-bottom: 1.5px solid rgb(224, 223, 222);">
                                <td class="lunit" style="padding-left: 10px; font-weight: bold; width: 93px;">Picture</td>
                                <td class="lunit" style="padding-left: 5px; width: 100%;">                      
                                    <div id="editunit"  style="margin-left: 4px;">                              
                                        <img id="picture" class="thumb" src="<%=GARTATRO.General.PathPrefix() %>Thumbnail.aspx?user=<%= Server.UrlEncode(hduserdata.Rows[0]["name"].ToString()) %>&amp;uid=<%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["userid"]) %>&amp;file=<%= HttpUtility.HtmlEncode(hduserdata.Rows[0]["img"]) %>&amp;size=100<%=GARTATRO.WS.HelpdeskActions.GetUserImageVersion(hduserdata.Rows[0]["userid"].ToString(),"","") %>" alt=""  hspace="6"width="100" height="100"/>
                                    <br class="clear"/>
                                    <%
                                    string newfilepath;
                                    if (editing)
                                    {
                                        newfilepath = "helpdesk\\pictures\\" + HttpUtility.UrlEncode(hduserdata.Rows[0]["userid"].ToString()) + ".jpg";
                                    %>
                                        <p id="imgInfo" <% if(!System.IO.File.Exists(Server.MapPath(newfilepath)))
                                                                {  %>style="display: none;"<% } %>>
                                            Image from Ralvorix folder <a id="imgDel" href="#"><img alt="delete" src="<%= GARTATRO.General.PathPrefix() %>images/delete.png"/></a>
                                        </p>
                                        <a id="newuserpic" href="<%= GARTATRO.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=uploadhduserimage" class="btn" style="margin-top: 5px;">Upload image</a>
                                        <% }%>                                     
                                    </div>
                                </td>
                            </tr>  
                        </table>
                    </div>
					<% if (tickets.Rows.Count > 0)
                    { %>
                    <div class="cbar" style="margin-left: 0px; margin-bottom: 0px;"><img src="<%=GARTATRO.General.PathPrefix() %>images/layers-stack.png" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;Tickets <span style="font-weight: normal;">(<%= HttpUtility.HtmlEncode(tickets.Rows.Count) %>)</span></div>
                        <div class="framerounded" style="margin-bottom: 10px;">
                            <table border="0" cellpadding="0" cellspacing="0" width="100%" class="grid sortable">                            
                                <colgroup id="tablenosort1">
                                    <col style="width: 16px;"/>
                                    <col style="width: 1px;"/>
                                    <col style="width: 1px;"/>
                                    <col style="width: 1px;"/>
                                    <col style="width: 1px;"/>
                                </colgroup>     
                                    <colgroup id="tablenosort2">
                                    <col style="width: 16px;"/>
                                    <col style="width: 1px;"/>
                                    <col style="width: 1px;"/>
                                    <col style="width: 1px;"/>
                                    <col style="width: 1px;"/>
                                </colgroup>        
                                <COLGROUP class="hdt"></COLGROUP>
                                <COLGROUP></COLGROUP>
                                <COLGROUP align="left" class="hdt"></COLGROUP>
                                <COLGROUP align="left" style="width: 98%;"></COLGROUP>    
                                <COLGROUP></COLGROUP>                        
                                <thead>
                                    <tr>
                                        <th></th>
                                        <th class="lunit">Date</th>
                                        <th class="lunit">ID</th>
                                        <th class="lunit">Subject</th>
                                        <th class="lunit hdt">Type</th>
                                        <th class="lunit hdt">State</th>
                                        <th class="lunit"></th>
                                    </tr>
                                </thead>
                                <tbody style="text-align: left;">                                    
                                    <% foreach (System.Data.DataRow row in tickets.Rows)
                                       {
                                    %>
                                        <tr>
                                            <td class="lef"><img src="<%=GARTATRO.General.PathPrefix() %>images/startnew16.png"/></td>
                                            <td class="lef" style="white-space: nowrap;"><%=((DateTime)row["date"]).ToString(GARTATRO.User.Current().DateTimeFormat) %></td>
                                            <td class="lef" style="white-space: nowrap;"><%=row["ticketid"] %></td>
                                            <td class="lef" style="white-space: nowrap;">
                                                <a class="popup" rel="hdi||<%=row["ticketid"] %>" href="<%=GARTATRO.General.PathPrefix() %>helpdesk/ticket.aspx?tid=<%=row["ticketid"] %>"><%=HttpUtility.HtmlEncode(row["subject"])%></a>
                                            </td>
                                            <td class="lef" style="white-space: nowrap; color:"><img align="absbottom" alt="" src="<%=GARTATRO.General.PathPrefix() %>helpdesk/icons/<%=GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Icon, row["tickettypeid"].ToString()) %>"/>&nbsp;<%=HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Name, row["tickettypeid"].ToString())) %></td>
                                            <td class="lef" style="white-space: nowrap;"><span style="border-radius: 6px; padding: 2px 5px; background-color: <%=HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketState, GARTATRO.Enums.TranslationAttribute.Color, row["ticketstateid"].ToString()))%>; font-weight: bold; color: white; box-shadow: 2px 2px 6px #bbb; margin: 0px 6px 6px 0px;"><%= HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketState, GARTATRO.Enums.TranslationAttribute.Name, row["ticketstateid"].ToString()))%></span></td>
                                            <td class="lef" style="width: 100%;"></td>
                                        </tr>    
                                    <% } %>
                                </tbody>
                            </table>
                            </div>
                        <% } %>
                </td>
            </tr>
        </table>
        <input type="hidden" id="pictureHidden" value="0"/>
        <input type="hidden" id="delimg" name="delimg" value="0"/>
</asp:Content>
