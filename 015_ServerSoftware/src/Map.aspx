<%@ Page Language="C#" MasterPageFile="~/main.master" AutoEventWireup="true" CodeFile="Map.aspx.cs" Inherits="Maps" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.IO" %>
<%-- A location's map: its picture with the assets placed on it (tblAssetRelations type 14, posX/posY), saved through
     AssetActions.aspx?action=savemap. This markup lost its script (the dragging, the picture upload): its plainest working form,
     the fields savemap reads. --%>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" Runat="Server">
<title><% if (Request["AssetID"] != null && Request["AssetID"].ToString() != "" && Request["new"] != "1") { %><%=Server.HtmlEncode(assetdata.Rows[0]["Assetname"].ToString()) %><% }
else { %>Ralvorix | New location<% } %></title>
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
            if (r.Error) { alert('Error while saving: ' + r.Emsg); } else { window.location = '<%= GARTATRO.General.PathPrefix() %>Map.aspx?AssetID=' + r.AddedRows[0][0]; }
        };
        x.send(data.join('&'));
    }
</script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" Runat="Server">
<% if (assetdata.Rows.Count > 0 || Request["new"] == "1") { %>
    <div id="f1">
        <input type="hidden" name="assetid" id="assetid" value="<%= Request["new"] == "1" ? "-1" : Server.HtmlEncode(Request["AssetID"]) %>" />
        <table border="0" cellspacing="0" cellpadding="2">
            <tr><td class="lunit"><img src="<%= GARTATRO.General.PathPrefix() %>images/<%= assetdata.Rows.Count > 0 ? Server.HtmlEncode(assetdata.Rows[0]["AssetTypeIcon48"].ToString()) : "addloc.png" %>" alt="" width="48" height="48" /></td>
                <td class="lunit"><input type="text" name="location" id="location" class="titletext" value="<%= assetdata.Rows.Count > 0 ? Server.HtmlEncode(assetdata.Rows[0]["AssetName"].ToString()) : "" %>" /></td></tr>
            <tr><td class="lunit"><b>Description</b></td>
                <td class="lunit"><textarea name="description" id="editlocationdescriptionfield" cols="40" rows="2"><%= assetdata.Rows.Count > 0 ? Server.HtmlEncode(assetdata.Rows[0]["Description"].ToString()) : "" %></textarea></td></tr>
            <% if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditData)) { %>
            <tr><td class="lunit"><b>Add asset</b></td>
                <td class="lunit"><input type="text" name="addasset" id="addasset" value="<%= Server.HtmlEncode(Request["aid"] ?? "") %>" placeholder="AssetID" /> <input type="button" value="Save" class="button" onclick="savemap();" /></td></tr>
            <% } %>
        </table>
        <div id="map" style="position: relative; min-height: 400px;">
            <img id="assetimage" alt="" src="<%
                string assetid = Request["assetid"] ?? "";
                bool haspicture = false;
                try {
                    string picturefolder = Path.GetFullPath(Server.MapPath("~/") + "assetpictures/");
                    string picturepath = Path.GetFullPath(picturefolder + assetid + ".jpg");
                    haspicture = picturepath.StartsWith(picturefolder, StringComparison.OrdinalIgnoreCase) && File.Exists(picturepath);
                } catch (Exception) {}
                if (haspicture) { %><%= GARTATRO.General.PathPrefix() %>assetpictures/<%: assetid %>.jpg<% } else { %><%= GARTATRO.General.PathPrefix() %>images/floormap.png<% } %>" />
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
    </div>
<% } else { %>
    <span style="color: #ff0000; margin-left: 30px; margin-top: 30px; float: left;">Missing asset ID.</span>
<% } %>
</asp:Content>
