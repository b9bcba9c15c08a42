<%@ Page Title="" Language="C#" MasterPageFile="~/Cache/Cache.master" AutoEventWireup="true" Inherits="Cache_CustomField" %>
<%-- Written as the other cache pages' markup: the code-behind Cache_CustomField writes the cached items in Page_Load. --%>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
</asp:Content>
