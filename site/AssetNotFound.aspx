<%@ Page Language="C#" MasterPageFile="~/main.master" AutoEventWireup="true" EnableViewState="false" Inherits="AssetNotFound" Title="Asset not found" %>
<asp:Content ID="HeaderContent" ContentPlaceHolderID="HeadContent" runat="server">
</asp:Content>
<asp:Content ID="BodyContent" ContentPlaceHolderID="MainContent" runat="server">
    <div id="assetnotfound">
        <h1>Asset not found</h1>
        <p>The asset you asked for does not exist (anymore): it may have been deleted or merged with another asset.</p>
        <p><a href="<%= GARTATRO.General.PathPrefix() %>Default.aspx">Return to the start page</a></p>
    </div>
</asp:Content>
