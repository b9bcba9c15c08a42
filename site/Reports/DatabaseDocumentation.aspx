<%@ Page Title="" Language="C#" MasterPageFile="~/Report/Reports.master" AutoEventWireup="true" CodeFile="DatabaseDocumentation.aspx.cs" Inherits="Reports_DatabaseDocumentation" %>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" Runat="Server">
    <title>Database Documentation</title>
    <script type="text/javascript">
        $(window).on('hashchange', function () {
            if (window.location.hash != undefined && window.location.hash != '' && window.location.hash != '#toc') $(window).scrollTop($(window).scrollTop() - 75);
        });

        $(document).ready(function () {
            if (window.location.hash != undefined && window.location.hash != '' && window.location.hash != '#toc') $(window).scrollTop($(window).scrollTop() - 75);
        });
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" Runat="Server">
    <% Server.Execute(GARTATRO.General.PathPrefix() + "DataDictionary/Default.aspx"); %>
    </div>
</asp:Content>
