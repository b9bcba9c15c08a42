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
         <% } %>
            #map { position: relative; min-height: 400px; }
            .assetpin { background: #fff; border: 1px solid #999; padding: 2px 4px; white-space: nowrap; }
            .positionedasset { border: 2px solid #f00; }
    </style>
    <script type="text/javascript">
        // the map's changes until Save posts them to AssetActions.aspx?action=savemap2: the pins moved (Relations, relation id
        // or a new pin's key: "x;y"), deleted (delete) and added (relationsadd, key|asset id; the keys negative)
        var relations = {}, deleted = [], added = [];
        // each pin at its place on the picture
        function setAllPins() {
            $('#map .assetpin').each(function () { $(this).css({ left: $(this).data('left') + 'px', top: $(this).data('top') + 'px' }); });
        }
        function makeDraggable(pins) {
            pins.draggable({ containment: '#map', stop: function (e, ui) { relations[$(this).attr('data-relation')] = Math.round(ui.position.left) + ';' + Math.round(ui.position.top); } });
        }
        $(document).ready(function () {
            <% if (Request["print"] != null && Request["print"] == "1") { %>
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
             
            $("#frfileupload iframe").attr("src", '<%= GARTATRO.General.PathPrefix() %>AssetActions.aspx?action=imgupload&assetid=<%= ((assetmaster)Master).location.Rows[0]["AssetID"] %>');
            $('#frfileupload').dialog({ autoOpen: false, modal: true, width: 400, height: 240, closeOnEscape: true,
                buttons: { Upload: function () { $('#frfileupload iframe').contents().find('#btnOKimg').click(); } } });
            $('#changepicture').click(function () { $('#frfileupload').dialog('open'); });
            makeDraggable($('#map .assetpin'));
            $('#map').on('click', '.delmapasset', function (e) {
                e.preventDefault();
                var pin = $(this).closest('.assetpin');
                deleted.push(pin.attr('data-relation'));
                pin.remove();
            });
            $('#savemap').click(savemap);
            // Add assets: the picker's assets (on no location yet), each one's pin at the map's top left with its users
            $('#addassets').click(function () {
                StandardDialog('<%= GARTATRO.General.PathPrefix() %>AssetActions.aspx?action=selectasset&multiple=1&type=location', 'Add assets', function (data) {
                    var obj = JSON.parse(data), err = '', allok = true, pins = [];
                    for (var i = 0; i < obj.AddedRows.length; i++) {
                        var row = obj.AddedRows[i];
                        var childhtml = '<div style="position: absolute; left: 10px; top: ' + (10 + 25 * i) + 'px;" class="draggable stippel assetpin" title="' + row[1] + '"><img class="dragimg" src="<%= GARTATRO.General.PathPrefix() %>images/' + row[2] + '" width="16" height="16"/><span><a class="popup" href="<%= GARTATRO.General.PathPrefix() %>asset.aspx?AssetID=' + row[0] + '" rel="' + row[0] + '">' + row[1] + '</a>';
                        <% if (Request["new"] != "1") { %> 
                        if(obj.AddedRows[i][0] == '<%: ((assetmaster)Master).location.Rows[0]["AssetID"] %>') {err = 'Assets cannot be placed on itself.'; allok = false; break;} 
                    <% } %>
                        childhtml += '<a class="delmapasset" title="delete" href="#"><img src="<%= GARTATRO.General.PathPrefix() %>images/delete.png" alt="del" width="10" height="10"></a></span>';
                        if (row[3] != '' && row[4] != '') {
                            childhtml += '<br class="clear"/><div class="lastlogon" style="margin-top: 2px;"><img src="<%= GARTATRO.General.PathPrefix() %>thumbnail.aspx?user=' + row[3] + '&domain=' + row[4] + '&size=16' + row[7] + '" alt="" width="16" height="16" style="float: left; border-radius: 2px;"/>';
                            childhtml += '<a style="float: left;" href="<%= GARTATRO.General.PathPrefix() %>user.aspx?username=' + row[3] + '&userdomain=' + row[4] + '" class="popup">' + row[5] + '</a></div>';
                        }
                        $.each(row[6] ? row[6].split('|||||') : [], function (n, user) { // username|||userdomain|||name
                            user = user.split('|||');
                            childhtml += '<br class="clear"/><div class="locrelation" style="margin-top: 2px;"><img src="<%= GARTATRO.General.PathPrefix() %>thumbnail.aspx?user=' + user[0] + '&domain=' + user[1] + '&size=16" alt="" width="16" height="16" style="float: left; border-radius: 2px;"/>';
                            childhtml += '<a style="float: left;" href="<%= GARTATRO.General.PathPrefix() %>user.aspx?username=' + user[0] + '&userdomain=' + user[1] + '" class="popup">' + user[2] + '</a></div>';
                        });
                        pins.push(childhtml + '</div>');
                    }
                    if (!allok) { CustomAlert(err, 'Add assets', 'warning'); return; }
                    $.each(pins, function (i, pin) {
                        var key = -1 - added.length;
                        added.push(key + '|' + obj.AddedRows[i][0]);
                        relations[key] = '10;' + (10 + 25 * i);
                        makeDraggable($(pin).attr('data-relation', key).appendTo('#map'));
                    });
                });
            });
        });
        function savemap() {
            $.post('<%= GARTATRO.General.PathPrefix() %>AssetActions.aspx?action=savemap2&assetid=<%= ((assetmaster)Master).location.Rows[0]["AssetID"] %>', { Relations: JSON.stringify(relations), 'delete': JSON.stringify(deleted), relationsadd: added.join(';') }, function (r) {
                if (r.Error) CustomAlert(r.Emsg, 'Save', 'warning'); else location.reload();
            }, 'json');
        }
        // the upload's answer (AssetActions.aspx?action=imgupload stored assetpictures/<id>(temp).jpg, which Save keeps)
        function closeIframe() {
            $('#headimg').attr('src', '<%= GARTATRO.General.PathPrefix() %>img/spinnerLarge.gif');
            $('#frfileupload').dialog('close');
            setTimeout(function() {
                $('#headimg').attr('src', '<%= GARTATRO.General.PathPrefix() %>assetpictures/<%= ((assetmaster)Master).location.Rows[0]["AssetID"] %>(temp).jpg?ddd=' + new Date().getTime());
            }, 100);
            var frame = $('#frfileupload iframe');
            frame.attr('src', frame.attr('src')); // the form again, for another picture
        }
    </script>
</asp:Content>

<asp:Content ID="Content2" ContentPlaceHolderID="assetdetail" runat="server">
    <div id="assetdata">
        <table>
            <tr>
                <td align="right" valign="top"><b>Location name:</b></td>
                <td align="left" class="stippel" style="white-space: wrap; max-width:300px; *width: 300px;"><%: assetdata.Rows[0]["AssetName"].ToString() %></td>
            </tr>
        </table>
        <input type="button" id="addassets" value="Add assets" class="button" />
        <input type="button" id="changepicture" value="Change picture" class="button" />
        <input type="button" id="savemap" value="Save" class="button" />
    </div>
    <div id="map"><img id="headimg" alt="" src="<%
                    string assetId = "";
                    try
                    {
                        assetId = ((assetmaster)Master).location.Rows[0]["AssetID"].ToString();
                    }
                    catch (System.Exception)
                    {
                    }
                    if (System.IO.File.Exists(Server.MapPath("~/ ") + "assetpictures/" + assetId + ".jpg")) { %><%= GARTATRO.General.PathPrefix() %>assetpictures/<%= assetId %>.jpg?ddd=<%: new System.Random().Next(0, 10000) %><% } else { %><%= GARTATRO.General.PathPrefix() %>images/floormap.png<% } %>" /></div>
    <div id="frfileupload" title="Change picture"><iframe src="" width="100%" height="100%" frameborder="0"></iframe></div>
</asp:Content>
