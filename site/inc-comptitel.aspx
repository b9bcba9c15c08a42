<%@ Page Language="C#" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<%-- The title details of the asset ?AssetID= (type, domain, IP address, FQDN, manufacturer, model, serial number), which
     ~/configrep.aspx executes. No file of the first commit holds this page: written plainly. --%>
<% GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
   System.Data.DataTable asset = GARTATRO.DB.ExecuteDataset(@"SELECT tsysAssetTypes.AssetTypename AS [Type], tblAssets.[Domain], tblAssets.IPAddress AS [IP address], tblAssets.FQDN,
       tblAssetCustom.Manufacturer, tblAssetCustom.Model, tblAssetCustom.Serialnumber AS [Serial number]
       FROM tblAssets LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype LEFT OUTER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
       WHERE tblAssets.AssetID = @p1", true, GARTATRO.DB.NewDBParameter("@p1", Request["AssetID"]));
   if (asset.Rows.Count > 0) { %>
<table border="0" cellspacing="0" cellpadding="2">
<% foreach (System.Data.DataColumn col in asset.Columns) { %>  <tr><td class="lunit"><b><%= HttpUtility.HtmlEncode(col.ColumnName) %></b></td><td class="lunit"><%= HttpUtility.HtmlEncode(asset.Rows[0][col]) %></td></tr>
<% } %></table>
<% } %>
