<%@ Page Language="C#" MasterPageFile="~/main.master" AutoEventWireup="true" CodeFile="Map.aspx.cs" Inherits="Maps" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.IO" %>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" Runat="Server">
<title><% if (Request["AssetID"] != null && Request["AssetID"].ToString() != "" && Request["new"] != "1") { %><%=Server.HtmlEncode(assetdata.Rows[0]["Assetname"].ToString()) %><% }
else { %>Lansweeper | New location<% } %></title>
<script src="<%= GARTATRO.General.PathPrefix() %>js/JSON2.js" type="text/javascript"></script>
<% if (assetdata.Rows.Count > 0 || Request["new"] == "1") { %>
    <script type="text/javascript">
        function savemap() {
            var data = [];
            function v(id) { return document.getElementById(id).value; }
            var del = [];
            var boxes = document.getElementsByName('deleterelation');
            for (var i = 0; i < boxes.length; i++) { if (boxes[i].checked) del.push(boxes[i].value); }
            var add = v('addasset').replace(/\s/g, '');
            var fields = { assetid: v('assetid'), location: v('location'), description: v('editlocationdescriptionfield'),
                relationsadd: add == '' ? '' : '-1|' + add, Relations: add == '' ? '{}' : '{"-1":"120;120"}', 'delete': JSON.stringify(del) };
            for (var k in fields) data.push(encodeURIComponent(k) + '=' + encodeURIComponent(fields[k]));
            var x = new XMLHttpRequest();
            x.open('POST', '<%= GARTATRO.General.PathPrefix() %>AssetActions.aspx?action=savemap', true);
            x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            x.onload = function () {
                var r = JSON.parse(x.responseText);
                if (r.Error) { alert('Error while saving: ' + r.Emsg); } else { window.location.replace('<%= GARTATRO.General.PathPrefix() %>Map.aspx?AssetID=' + r.AddedRows[0][0]); }
            };
            x.send(data.join('&'));
        }
        $(document).ready(function () {
            $('a#goback[href="#"]').click(function () { history.back(); return false; }); // back where the user came from
            $('#frfileupload').dialog({ autoOpen: false, modal: true, width: 400, height: 240, closeOnEscape: true,
                buttons: { Upload: function () { $('#frfileuploadform').contents().find('#btnOKimg').click(); } } });
            $('#changepicture').click(function () {
                $('#frfileuploadform').attr('src', '<%= GARTATRO.General.PathPrefix() %>AssetActions.aspx?action=imgupload&assetid=' + $('#assetid').val());
                $('#frfileupload').dialog('open');
            });
        });
        // the upload form's answer (AssetActions.aspx?action=imgupload): assetpictures/<assetid>(temp).jpg, which savemap keeps
        function closeIframe() {
            $('#frfileupload').dialog('close');
            $('#assetimage').attr('src', '<%= GARTATRO.General.PathPrefix() %>assetpictures/' + $('#assetid').val() + '(temp).jpg?ddd=' + new Date().getTime());
        }
    </script>
<% } %>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" Runat="Server">
<% if (assetdata.Rows.Count > 0 || Request["new"] == "1") { %>
    <table width="100%" border="0" cellspacing="0" cellpadding="0">
      <tr>
        <% if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditData))
        { %>
            <td width="90%" height="18px" style="padding: 1px;">
                <table id="assetview_header" width="100%" border="0" cellspacing="0" cellpadding="0">
                    <tr>
                        <% if (Request["new"] != "1")
                           { %>
                                <tr style="height: 18px;">
                                    <td width="16" align="center" valign="middle" style="padding: 1px;">
                                        <img src="<%= GARTATRO.General.PathPrefix() %>images/return.png" alt="" width="16" height="16" hspace="1"/>
                                    </td>
                                    <td align="left" class="stippel"><a id="goback" href="#">Go back</a></td>
                                <% } %>
                            <tr style="height: 18px;">
                                <td width="16" align="center" valign="middle" style="padding: 1px;">
                                    <img src="<%= GARTATRO.General.PathPrefix() %>images/return.png" alt="" width="16" height="16" hspace="1"/>
                                </td>
                                <% if(Request["new"] == "1") { %>
                                <td align="left" class="stippel"><a id="goback" href="#">Go back</a></td>
                                <% } else { %>
                                <td align="left" class="stippel"><a id="goback" href="<%=GARTATRO.General.PathPrefix() %>asset.aspx?AssetID=<%= Server.HtmlEncode(Request["Assetid"]) %>">Go back</a></td>
                                <% } %>
                
                        <td width="18" align="center" style="padding: 3px;"><img src="<%= GARTATRO.General.PathPrefix() %>images/add.png" alt="Add" height="18" width="18" style="vertical-align: middle; margin-right: 4px;"/></td>
                        <td id="addpanel">
                            <input type="button" id="doadd" class="button"/>
                            <input type="button" id="doreset" class="button rightbutton"/>
                            <input type="text" name="addasset" id="addasset" value="<%= Server.HtmlEncode(Request["aid"] ?? "") %>" placeholder="AssetID" /> <input type="button" value="Save" class="button" onclick="savemap();" /> <input type="button" id="changepicture" value="Change picture" class="button" />
                            <span class="spinner" id="spin"><img src="<%= GARTATRO.General.PathPrefix() %>images/magglass.png" alt="Scale" height="13" width="13" style="float: left; margin: 3px;"/>Scale background image</span>
                            <span class="spinner" id="spinsize"><strong>50%</strong></span>
                        </td>
                        <td id="isadd" style="display: none; padding: 1px;"></td>
                        <img id="doarrow" alt="" src="<%= GARTATRO.General.PathPrefix() %>images/arrow.png" height="18px"/>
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
                                    <img src="<%= GARTATRO.General.PathPrefix() %>images/<%= Server.HtmlEncode(assetdata.Rows[0]["AssetTypeIcon48"].ToString()) %>" alt="" width="48" height="48" style="vertical-align: middle;"/>
                                </td>
                                <td height="88px">
                                    <span class="titletext" style="padding-left: 10px; margin-top: 0px;"><%= Server.HtmlEncode(assetdata.Rows[0]["Assetname"].ToString()) %></span>
                                </td>
                            </tr>
                        </table>
                        <% } %>
                        <form id="f1" style="display: table; width: 100%; height: 100%;">
                                <input type="hidden" name="assetid" id="assetid" value="<%= Request["new"] == "1" ? (-new Random().Next(1, 10001)).ToString() : Server.HtmlEncode(Request["AssetID"]) %>" />
                                <input type="text" name="location" id="location" class="titletext" value="<%= assetdata.Rows.Count > 0 ? Server.HtmlEncode(assetdata.Rows[0]["AssetName"].ToString()) : "" %>" />
                                <span style="display: table-row; height: 18px;">
                                    <span style="display: table-cell; vertical-align: top;" class="stippel" id="curlocationdescriptionchangefield"><a href="#" title="Change description for <% try { %><%= Server.HtmlEncode(assetdata.Rows[0]["AssetName"].ToString()) %><% } catch (Exception) {} %>" id="adddescriptionedit"></a>
                                        <textarea id="editlocationdescriptionfield" class="stippel data-size-property" contenteditable="true"><% try { %><%= Server.HtmlEncode(assetdata.Rows[0]["Description"].ToString()) %><% } catch (Exception) {} %></textarea>
                            </td>
                        </tr>
                    </table>
                    <img id="doarrow" alt="" src="<%= GARTATRO.General.PathPrefix() %>images/arrow.png"/>
                    <div id="map" style="position: relative;">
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
            <% int pos;
               foreach (DataRow row in childassets.Rows) {
                   bool placed = Int32.TryParse(row["posX"].ToString(), out pos) && Int32.TryParse(row["posY"].ToString(), out pos) && Int32.Parse(row["posX"].ToString()) > -1; %>
            <div class="stippel assetpin" data-relation="<%: row["RelationID"] %>" style="<%= placed ? "position: absolute; left: " + Server.HtmlEncode(row["posX"].ToString()) + "px; top: " + Server.HtmlEncode(row["posY"].ToString()) + "px;" : "" %>">
                <img src="<%= GARTATRO.General.PathPrefix() %>images/<%: row["Icon"] %>" width="16" height="16" alt="" /><a class="popup" href="<%= GARTATRO.General.PathPrefix() %>asset.aspx?AssetID=<%: row["AssetID"] %>"><%: row["AssetName"] %></a>
                <% if (row["userdomain"].ToString() != "" && row["username"].ToString() != "") { %> <a href="<%= GARTATRO.General.PathPrefix() %>user.aspx?username=<%= Server.UrlEncode(row["username"].ToString()) %>&amp;userdomain=<%= Server.UrlEncode(row["userdomain"].ToString()) %>"><%: row["Displayname"] %></a><% } %>
                <% foreach (DataRow rel in ((DataTable)row["relations"]).Rows) { %> <a href="<%= GARTATRO.General.PathPrefix() %>user.aspx?username=<%= Server.UrlEncode(rel["username"].ToString()) %>&amp;userdomain=<%= Server.UrlEncode(rel["userdomain"].ToString()) %>"><%: rel["Displayname"] %></a><% } %>
                <% if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditData)) { %><label><input type="checkbox" name="deleterelation" value="<%: row["RelationID"] %>" />remove</label><% } %>
            </div>
            <% } %>
                    </div>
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
