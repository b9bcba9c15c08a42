<%@ Page Language="C#" MasterPageFile="~/deployment/Deployment.master" AutoEventWireup="true" Inherits="GARTATRO.NoViewStatePage" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%-- The installer packages (~/deployment/, the master's "Installer Packages" link): stands in no file of the first commit. Its
     plainest markup: the package list that DeploymentActions.aspx?action=loadPackages renders, and the package's details. --%>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="Server">
    <title>Deployment | Installer Packages</title>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="Server">
    <div id="packages"><% Server.Execute(GARTATRO.General.PathPrefix() + "deployment/DeploymentActions.aspx?action=loadPackages" + (Request["packageID"] != null ? "&packageID=" + HttpUtility.UrlEncode(Request["packageID"]) : "")); %></div>
    <div id="packageDetails"></div>
</asp:Content>
