<%@ Page Language="C#" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<%-- The description of the asset ?AssetID= (its name and description), which ~/configrep.aspx executes. No file of the first
     commit holds this page: written plainly. --%>
<% GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
   System.Data.DataTable asset = GARTATRO.DB.ExecuteDataset("SELECT AssetName, [Description] FROM tblAssets WHERE AssetID = @p1", true, GARTATRO.DB.NewDBParameter("@p1", Request["AssetID"]));
   if (asset.Rows.Count > 0) { %><b><%= HttpUtility.HtmlEncode(asset.Rows[0]["AssetName"]) %></b> <span class="sml"><%= HttpUtility.HtmlEncode(asset.Rows[0]["Description"]) %></span><% } %>
