<%@ Page Title="" Language="C#" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="Configuration_AssetMapping_Default"  MasterPageFile="~/configuration/Config.master" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false"%>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.Linq" %>

<asp:Content ID="headcontent" ContentPlaceHolderID="HeadContent" Runat="server">
    <script type="text/javascript" src="../../dist/configuration/AssetMapping/Default.min?v=1.2.0.0"></script>
</asp:Content>

<asp:Content ID="maincontent" ContentPlaceHolderID="MainContent" Runat="server">
 <div class="configbartop">Asset Types <a href="http://kb.example/kb/95/changing-an-assets-asset-type.html" class="onlinehelp" target="_blank"><img src="<%=GARTATRO.General.PathPrefix() %>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div>    
<div class="content">
    <a href="<%=GARTATRO.General.PathPrefix() %>Configuration/AssetMapping/AssetMappingActions.aspx?action=addassettype" rel="edittsysassettypes" class="btn AddForm" title="Add Asset Type"><img src="<%=GARTATRO.General.PathPrefix() %>images/plus-16.png" style="padding-right:2px;display: inline-block;" align="top"/>Add Asset Type</a>
    <table class="table-sortable table-content" id="table-sort">
   <thead>
    <tr>
        <th width="175" axis="AssetType"  class="sorted ascending">Type</th>
        <th width="145" axis="AssetTypename">Type Name</th>
        <th width="125" axis="AssetTypeIcon10">Icon10</th>
        <th width="125" axis="AssetTypeIcon16">Icon16</th>
        <th width="75" axis="AssetTypeIcon48">Icon48</th>
        <th>&nbsp;</th>
        </tr>
   </thead>
    <tbody>
    <%foreach (DataRow r in TsysAssetTypes.Rows){
            var locked = Lockeditems.Contains((int)r["AssetType"]); %>
     <tr <%if (locked){ %> class="disabled" <%}%> id="<%=HttpUtility.HtmlEncode(r["AssetType"])%>">
        <td <%if (locked){ %>class="lock"<%}%>><img src="../../images/<%=HttpUtility.HtmlEncode(r["AssetTypeIcon16"])%>"/></td>
         <td class="dummy lock" axis="AssetType"><%=HttpUtility.HtmlEncode(r["AssetType"])%></td>
        <td axis="AssetTypename" <%if (locked){ %>class="lock"<%}%>><%=HttpUtility.HtmlEncode(r["AssetTypename"])%></td>
       
        <td axis="AssetTypeIcon10" <%if (locked){ %>class="lock"<%}%>><%=HttpUtility.HtmlEncode(r["AssetTypeIcon10"])%></td>
        <td axis="AssetTypeIcon16" class="<%if (locked){ %>lock<%} else {%>changeingimg<%}%>"><%=HttpUtility.HtmlEncode(r["AssetTypeIcon16"])%></td>
        <td axis="AssetTypeIcon48" <%if (locked){ %>class="lock"<%}%>><%=HttpUtility.HtmlEncode(r["AssetTypeIcon48"])%></td>
        <td style="text-align: center;" class="lock">
            <% if ((int)r["AssetType"] >= 900) {%>
            <a href="<%=GARTATRO.General.PathPrefix() %>Configuration/AssetMapping/AssetMappingActions.aspx" rel="removeassettype" class="table-action-deletelink"><img src="../../images/delete16.png" /></a>
            <% } %>
        </td>
    </tr>
   <%} %>
    </tbody>
    </table>
    <a href="<%=GARTATRO.General.PathPrefix() %>Configuration/AssetMapping/AssetMappingActions.aspx?action=addassettype" rel="edittsysassettypes" class="btn AddForm" title="Add Asset Type"><img src="<%=GARTATRO.General.PathPrefix() %>images/plus-16.png" style="padding-right:2px;display: inline-block;" align="top"/>Add Asset Type</a>
</div>
</asp:Content>
