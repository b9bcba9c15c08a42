<%@ Page Language="C#" MasterPageFile="~/main.master" AutoEventWireup="true" CodeFile="Map.aspx.cs" Inherits="Maps" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.IO" %>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" Runat="Server">
<title><% if (Request["AssetID"] != null && Request["AssetID"].ToString() != "" && Request["new"] != "1") { %><%=Server.HtmlEncode(assetdata.Rows[0]["Assetname"].ToString()) %><% }
else { %>Lansweeper | New location<% } %></title>
<script src="<%= LS.General.PathPrefix() %>js/JSON2.js" type="text/javascript"></script>
<% if (assetdata.Rows.Count > 0 || Request["new"] == "1") { %>
    <script type="text/javascript">

        // will hold assets added this turn
        var addedassets = new Array();
        var addednr = 0;
        var assetid = Math.round(Math.random()*(-10000) - 1);
        var imgpercent = 100;
        <% if (Request["new"] != "1") { %>assetid = '<%= Server.HtmlEncode(Request["assetid"]) %>';<% } %>
        KeepAlive.ping('<%= GARTATRO.General.PathPrefix() %>Map.aspx<%= GARTATRO.General.PathPrefix() %>?action=deletemap&assetid=' + assetid);

        serveralert('<%= GARTATRO.General.PathPrefix() %>AssetActions.aspx?action=deletemap&assetid=' + assetid,'', function(data) {
                            window.onbeforeunload = null;
                            window.location = "<%= LS.General.PathPrefix() %>Map.aspx";
                        });
        
        $(document).ready(function() {
            $('body').click(function() {
                if ($('#keept').val() == '') {
                    addednr = 0;
                }
            });
            
            try {
               $('#frfileupload').dialog({ autoOpen: false, modal: true, width: 400, height: 240, closeOnEscape: true, close: function(event, ui) { $('#assetpreview').hide();
			        $('#assetpreview').attr('src', '<%= GARTATRO.General.PathPrefix() %>img/spinnerLarge.gif');
			        $('#frfileuploadform').show(); } });
            } catch (Exception) {}
                            for(var i = 0; i < obj.AddedRows.length; i++) {
            <% if (Request["new"] != "1") {%> 
                            if(obj.AddedRows[i][0] == '<%= Server.HtmlEncode(Request["assetid"]) %>') {err = 'Assets cannot be placed on itself.'; allok = false; break;} 
                        <% }%>

            var childhtml = '<div data-top="120px" data-left="120px" style="position: absolute; left: 120px; top: 120px;" class="draggable stippel assetpin">New location added.</div>';
    <% int pos;
       foreach (DataRow row in childassets.Rows)
       { 
       if (Int32.TryParse(row["posX"].ToString(), out pos) && Int32.TryParse(row["posY"].ToString(), out pos) && Int32.Parse(row["posX"].ToString()) > -1)
       {
        %>
                            var childhtml = '<div data-left="<%: row["posX"] %>" data-top="<%: row["posY"] %>" style="position: absolute; left: <%: row["posX"] %>px; top: <%: row["posY"] %>px;" class="ui-draggable ui-widget-content draggable stippel assetpin" data-relation="<%: row["RelationID"] %>" title="<%: row["AssetName"] %>"><img class="dragimg" src="<%= LS.General.PathPrefix() %>images/<%: row["Icon"] %>" width="16" height="16"/><span><a class="popup" href="asset.aspx?AssetID=<%: row["AssetID"] %>" rel="<%: row["AssetID"] %>"><%: row["AssetName"] %></a><% if(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.ChangeAssetInformation)) { %><a class="delmapasset" title="delete" href="#"><img src="/images/delete.png" alt="del" width="10" height="10"></a><% } %></span>';
                            <% if(row["userdomain"].ToString() != "" && row["username"].ToString() != "") { %>
                                childhtml += '<br class="clear"/><div class="lastlogon" style="margin-top: 2px;"><img src="<%= LS.General.PathPrefix() %>thumbnail.aspx?user=<%= 
                                System.Web.HttpUtility.UrlEncode(row["username"].ToString()) %>&domain=<%= 
                                System.Web.HttpUtility.UrlEncode(row["userdomain"].ToString()) %>&size=16<%=GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", row["userdomain"].ToString(), row["username"].ToString()) %>" alt="" width="16" height="16" style="float: left; border-radius: 2px;"/>';
                                <% if((row["userdomain"].ToString() == "..") && (row["username"].ToString() == "Unauthenticated")) { %>
                                    childhtml += '<span>Built-in Admin</span></div>';
                                <% } else { %>
                                    childhtml += '<a style="float: left;" href="<%= LS.General.PathPrefix() %>user.aspx?username=<%= Server.HtmlEncode(row["username"].ToString()) %>&userdomain=<%= Server.HtmlEncode(row["userdomain"].ToString()) %>" class="popup" rel="u||<%= Server.HtmlEncode(row["userdomain"].ToString()) %>||<%= Server.HtmlEncode(row["username"].ToString()) %>"><%: row["Displayname"] %></a></div>';
                                <% } %>
                            <% } %>
                            <% foreach (DataRow rel in ((DataTable)row["relations"]).Rows)
                               { %>
                                childhtml += '<br class="clear"/><div class="locrelation" style="margin-top: 2px;"><img src="<%= LS.General.PathPrefix() %>thumbnail.aspx?user=<%= 
                                System.Web.HttpUtility.UrlEncode(rel["username"].ToString()) %>&domain=<%= 
                                System.Web.HttpUtility.UrlEncode(rel["userdomain"].ToString()) %>&size=16<%=GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", rel["userdomain"].ToString(), rel["username"].ToString()) %>" alt="" width="16" height="16" style="float: left; border-radius: 2px;"/>';
                                <% if(!((rel["userdomain"].ToString() == "..") && (rel["username"].ToString() == "Unauthenticated"))) { %>
                                    childhtml += '<a style="float: left;" href="<%=LS.General.PathPrefix() %>user.aspx?username=<%= Server.HtmlEncode(rel["username"].ToString()) %>&userdomain=<%= System.Web.HttpUtility.UrlEncode(rel["userdomain"].ToString()) %>" class="popup" rel="u||<%= Server.HtmlEncode(rel["userdomain"].ToString()) %>||<%= Server.HtmlEncode(rel["username"].ToString()) %>"><%: rel["Displayname"] %></a></div>';  
                                <% } else { %>
                                    childhtml += '<span>Built-in Admin</span></div>';
                                <% } %>
                            <% } %>
                            childhtml += '</div>';
                            $('#map').append(childhtml);
                        <% } %>
       <% } %>
        
            $("#frfileupload iframe").attr("src", '<%= GARTATRO.General.PathPrefix() %>FileUploader.aspx?action=newlocationpictureset&urlformat=uploadedpicture.aspx?ID=<%
                            if (Request["aid"] != null && Request["aid"] != "") { var dataset = GARTATRO.DB.ExecuteDataset(@"SELECT tsysAssetTypes.AssetTypeIcon16, tblAssets.AssetID, tblAssets.AssetName
                            FROM tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType
                            WHERE tblAssets.AssetID=@p1", true, GARTATRO.DB.NewDBParameter("@p1", Request["aid"])); %>&name=<%: dataset.Rows[0]["AssetName"].ToString() %>"><img src="<%= GARTATRO.General.PathPrefix() %>images/<%: dataset.Rows[0]["AssetTypeIcon16"].ToString() %>"/><span><a class="popup" href="asset.aspx?AssetID=<%: dataset.Rows[0]["AssetID"].ToString() %>" rel="<%: dataset.Rows[0]["AssetID"].ToString() %>"><%: dataset.Rows[0]["AssetName"].ToString() %></a></span><a href="#" title="delete" class="delmapasset"><img alt="del" src="<%= GARTATRO.General.PathPrefix() %><%: dataset.Rows[0]["AssetID"].ToString() %>';
                    daasset[1] = '<%: dataset.Rows[0]["AssetName"].ToString() %>';
                    daasset[2] = '<%: dataset.Rows[0]["AssetTypeIcon16"].ToString() %>';
                    addedassets.push(daasset);
                    $('#relationstoadd').val($('#relationstoadd').val() + ($('#relationstoadd').val() == '' ? '' : ';') + addednr + '|' + '<%: dataset.Rows[0]["AssetID"].ToString() %>');
            <% } %>
                        <page type="picture">
                            <html>
                                <div id="dpicture">
                                    <h2 class="titletext">New location</h2>
                                    <span class="normaltext"><br/>Upload an image to represent the new location below:</span>
                                    <span class="normaltext" style="margin-top: 30px; display: block"><strong>(The image will automatically be resized to 200x200 pixels if needed.)</strong></span>
                                    <span class="normaltext" style="margin-top: 30px; display: block">Image will revert to default location pin if no image is uploaded.</a>
                                </div>
                            </html>
                        </page>
                    </pages>
                </action>
            </result>')
<%= GARTATRO.General.PathPrefix() %>img/spinnerLarge.gif');
                $('#frfileupload').dialog('close');
                setTimeout(function() {
                    $('#headimg').attr('src', '<%= GARTATRO.General.PathPrefix() %>
    	   });
        </script>
<% } %>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" Runat="Server">
<% if (assetdata.Rows.Count > 0 || Request["new"] == "1") { %>
    <table width="100%" border="0" cellspacing="0" cellpadding="0">
      <tr>
        <% if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.ChangeAssetInformation))
        { %>
            <td width="90%" height="18px" style="padding: 1px;">
                <table id="assetview_header" width="100%" border="0" cellspacing="0" cellpadding="0">
                    <tr>
                        <% if (Request["new"] != "1")
                           { %>
                                <tr style="height: 18px;">
                                    <td width="16" align="center" valign="middle" style="padding: 1px;">
                                        <img src="<%= LS.General.PathPrefix() %>images/return.png" alt="" width="16" height="16" hspace="1"/>
                                    </td>
                                    <td align="left" class="stippel"><a id="goback" href="#">Go back</a></td>
                                <% } %>
                            <tr style="height: 18px;">
                                <td width="16" align="center" valign="middle" style="padding: 1px;">
                                    <img src="<%= LS.General.PathPrefix() %>images/return.png" alt="" width="16" height="16" hspace="1"/>
                                </td>
                                <% if(Request["new"] == "1") { %>
                                <td align="left" class="stippel"><a id="goback" href="#">Go back</a></td>
                                <% } else { %>
                                <td align="left" class="stippel"><a id="goback" href="<%=LS.General.PathPrefix() %>asset.aspx?AssetID=<%= Server.HtmlEncode(Request["Assetid"]) %>">Go back</a></td>
                                <% } %>
                
                        <td width="18" align="center" style="padding: 3px;"><img src="<%= LS.General.PathPrefix() %>images/add.png" alt="Add" height="18" width="18" style="vertical-align: middle; margin-right: 4px;"/></td>
                        <td id="addpanel">
                            <input type="button" id="doadd" class="button"/>
                            <input type="button" id="doreset" class="button rightbutton"/>
                            <span class="spinner" id="spin"><img src="<%= LS.General.PathPrefix() %>images/magglass.png" alt="Scale" height="13" width="13" style="float: left; margin: 3px;"/>Scale background image</span>
                            <span class="spinner" id="spinsize"><strong>50%</strong></span>
                        </td>
                        <td id="isadd" style="display: none; padding: 1px;"></td>
                        <img id="doarrow" alt="" src="<%= LS.General.PathPrefix() %>images/arrow.png" height="18px"/>
                        <td id="isvisible" style="display: none; padding: 1px;"></td>
                      </tr>
                </table>
            </td>
        <% } %>

            <td id="usercontent" valign="top" bgcolor="#FFFFFF">
                <% if (Request["new"] != "1") 
                { %>
                        
                        <table width="100%" border="0" cellspacing="0" cellpadding="0">
                            <tr>
                                <td width="16px" height="88px">&nbsp;</td>
                                <td width="60" height="88px">
                                    <img src="<%= LS.General.PathPrefix() %>images/<%= Server.HtmlEncode(assetdata.Rows[0]["AssetTypeIcon48"].ToString()) %>" alt="" width="48" height="48" style="vertical-align: middle;"/>
                                </td>
                                <td height="88px">
                                    <span class="titletext" style="padding-left: 10px; margin-top: 0px;"><%= Server.HtmlEncode(assetdata.Rows[0]["Assetname"].ToString()) %></span>
                                </td>
                            </tr>
                        </table>
                        <% } %>
                        <form id="f1" style="display: table; width: 100%; height: 100%;">
                                <span style="display: table-row; height: 18px;">
                                    <span style="display: table-cell; vertical-align: top;" class="stippel" id="curlocationdescriptionchangefield"><a href="#" title="Change description for <% try { %><%= Server.HtmlEncode(assetdata.Rows[0]["AssetName"].ToString()) %><% } catch (Exception) {} %>" id="adddescriptionedit"></a>
                                        <textarea id="editlocationdescriptionfield" class="stippel data-size-property" contenteditable="true"><% try { %><%= Server.HtmlEncode(assetdata.Rows[0]["Description"].ToString()) %><% } catch (Exception) {} %></textarea>
                            </td>
                        </tr>
                    </table>
                    <img id="doarrow" alt="" src="<%= LS.General.PathPrefix() %>images/arrow.png"/>
                    <img id="assetimage" alt="" src="<%
                            string assetid = "";
                            bool haspicture = false;
                            try {
                            assetid = Request["assetid"];
                            string picturefolder = Path.GetFullPath(Server.MapPath("~/") + "assetpictures/");
                            string picturepath = Path.GetFullPath(picturefolder + assetid + ".jpg");
                            haspicture = picturepath.StartsWith(picturefolder, StringComparison.OrdinalIgnoreCase) && File.Exists(picturepath);
                            } catch (Exception) {} if (haspicture) {%><%= GARTATRO.General.PathPrefix() %>assetpictures/<%: assetid %>.jpg?ddd=<%: new Random().Next(0, 10000) %><% }
                            else { %><%= GARTATRO.General.PathPrefix() %>images/floormap.png<% } %>"/>
                    </form>
                </td>
            </tr>
        </table>
    <div class=ui-dialog title="Change picture" id="frfileupload">
                <iframe src="" style="min-width: 100%; min-height: 100%;" width="100%" height="100%" id="frfileuploadform"></iframe>
            </div>
<% } else { %>
    <span style="color: #ff0000; margin-left: 30px; margin-top: 30px; float: left;">Missing asset ID.</span>
<% } %>
</asp:Content>
