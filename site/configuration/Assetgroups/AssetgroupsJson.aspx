<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_Assetgroups_AssetgroupsJson" EnableViewState="false" EnableEventValidation="false" %>
<% if (Request["action"] == "addassets") { %><form id="addassetsform" runat="server" method="post"><input type="hidden" id="addingassets" runat="server" /></form><% } %>
