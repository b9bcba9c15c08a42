<%@ Page Title="" Language="C#" MasterPageFile="~/asset.master" AutoEventWireup="true" CodeFile="location.aspx.cs" Inherits="location" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>

<asp:Content ID="Content1" ContentPlaceHolderID="assethead" runat="server">
    <% GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement); %>
    <meta http-equiv="X-UA-Compatible" content="IE=EmulateIE7" />
    <style type="text/css">
         <% if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditData)) { %>
            .draggable:hover, .draggable a:hover, .draggable img:hover
            {
                cursor: move;   
            }
         <% } %><% if (Request["print"] != null && Request["print"] == "1") { %>
                var temp = $('#map').clone();
                $('body').html(temp);
            <% } %><% foreach (System.Data.DataRow row in childassets.Rows)
                   {
                       int parsed;
                       if (int.TryParse(row["posX"].ToString(), out parsed) && int.TryParse(row["posY"].ToString(), out parsed) && int.Parse(row["posX"].ToString()) > -1)
                       { %>
                        var selectedclass = '<% try { %><%= row["AssetID"].ToString() == Request["AssetID"] ? "positionedasset" : "" %><% } catch { } %>';
                        var childhtml = '<div data-left="<%: row["posX"] %>" data-top="<%: row["posY"] %>" style="position: absolute; left: <%: row["posX"] %>px; top: <%: row["posY"] %>px;" class="ui-draggable ui-widget-content draggable stippel assetpin ' + selectedclass + '" data-relation="<%: row["RelationID"] %>" title="<%: row["AssetName"] %>"><img class="dragimg" src="<%= GARTATRO.General.PathPrefix() %>images/<%: row["Icon"] %>" width="16" height="16"/><span><a class="popup" href="asset.aspx?AssetID=<%: row["AssetID"] %>" rel="<%: row["AssetID"] %>"><%: row["AssetName"] %></a><% if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditData)) { %><a class="delmapasset" title="delete" href="#"><img src="/images/delete.png" alt="del" width="10" height="10"></a><% } %></span>';
                        <% if (row["userdomain"].ToString() != "" && row["username"].ToString() != "") { %>
                            childhtml += '<br class="clear"/><div class="lastlogon" style="margin-top: 2px;"><img src="<%= GARTATRO.General.PathPrefix() %>thumbnail.aspx?user=<%: row["username"].ToString().Replace("#", "").Replace(":", "") %>&domain=<%: row["userdomain"] %>&size=16<%= GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", row["userdomain"].ToString(), row["username"].ToString()) %>" alt="" width="16" height="16" style="float: left; border-radius: 2px;"/>';
                            <% if (row["userdomain"].ToString() != ".." || row["username"].ToString() != "Unauthenticated") { %>
                                childhtml += '<a style="float: left;" href="<%= GARTATRO.General.PathPrefix() %>user.aspx?username=<%: row["username"].ToString() %>&userdomain=<%: row["userdomain"].ToString() %>" class="popup" rel="u||<%: row["userdomain"].ToString() %>||<%: row["username"].ToString() %>"><%: row["Displayname"] %></a></div>';
                            <% } else { %>
                                childhtml += '<span>Built-in Admin</span></div>';
                            <% }
                           }
                           foreach (System.Data.DataRow relation in ((System.Data.DataTable)row["relations"]).Rows)
                           { %>
                            childhtml += '<br class="clear"/><div class="locrelation" style="margin-top: 2px;"><img src="<%= GARTATRO.General.PathPrefix() %>thumbnail.aspx?user=<%: relation["username"].ToString().Replace("#", "").Replace(":", "") %>&domain=<%: relation["userdomain"] %>&size=16<%= GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", relation["userdomain"].ToString(), relation["username"].ToString()) %>" alt="" width="16" height="16" style="float: left; border-radius: 2px;"/>';
                            <% if (relation["userdomain"].ToString() != ".." || relation["username"].ToString() != "Unauthenticated") { %>
                                childhtml += '<a style="float: left;" href="<%= GARTATRO.General.PathPrefix() %>user.aspx?username=<%: relation["username"].ToString() %>&userdomain=<%: relation["userdomain"].ToString() %>" class="popup" rel="u||<%: relation["userdomain"].ToString() %>||<%: relation["username"].ToString() %>"><%: relation["Displayname"] %></a></div>';  
                            <% } else { %>
                                childhtml += '<span>Built-in Admin</span></div>';
                            <% }
                           } %>
                        childhtml += '</div>';
                        $('#map').append(childhtml);
                    <% }
                   }
                   if (relationoffset != "0;0") { %>
                setAllPins();
                $(window).scrollLeft('<%: relationoffset.Split(';')[0] %>' - 175);
                $(window).scrollTop('<%: relationoffset.Split(';')[1] %>' - 100);
            <% } %>
             
            $("#frfileupload iframe").attr("src", '<%= GARTATRO.General.PathPrefix() %>AssetActions.aspx?action=imgupload&assetid=<%= ((assetmaster)Master).location.Rows[0]["AssetID"] %><%= GARTATRO.General.PathPrefix() %><%= GARTATRO.General.PathPrefix() %><%= GARTATRO.General.PathPrefix() %><% if (Request["new"] != "1") { %> 
                        if(obj.AddedRows[i][0] == '<%: ((assetmaster)Master).location.Rows[0]["AssetID"] %>') {err = 'Assets cannot be placed on itself.'; allok = false; break;} 
                    <% } %><%= GARTATRO.General.PathPrefix() %><%= GARTATRO.General.PathPrefix() %><%= GARTATRO.General.PathPrefix() %><%= GARTATRO.General.PathPrefix() %><%= GARTATRO.General.PathPrefix() %><%= GARTATRO.General.PathPrefix() %>AssetActions.aspx?action=savemap2&assetid=<%= ((assetmaster)Master).location.Rows[0]["AssetID"] %><%= GARTATRO.General.PathPrefix() %>img/spinnerLarge.gif');
            $('#frfileupload').dialog('close');
            setTimeout(function() {
                $('#headimg').attr('src', '<%= GARTATRO.General.PathPrefix() %>assetpictures/<%= ((assetmaster)Master).location.Rows[0]["AssetID"] %>
</asp:Content>

<asp:Content ID="Content2" ContentPlaceHolderID="assetdetail" runat="server">
    <div id="assetdata">
        <table>
            <tr>
                <td align="right" valign="top"><b>Location name:</b></td>
                <td align="left" class="stippel" style="white-space: wrap; max-width:300px; *width: 300px;"><%: assetdata.Rows[0]["AssetName"].ToString() %><%
                    string assetId = "";
                    try
                    {
                        assetId = ((assetmaster)Master).location.Rows[0]["AssetID"].ToString();
                    }
                    catch (System.Exception)
                    {
                    }
                    if (System.IO.File.Exists(Server.MapPath("~/ ") + "assetpictures/" + assetId + ".jpg")) { %><%= GARTATRO.General.PathPrefix() %>assetpictures/<%= assetId %>.jpg?ddd=<%: new System.Random().Next(0, 10000) %><% } else { %><%= GARTATRO.General.PathPrefix() %>images/floormap.png<% } %>
</asp:Content>
