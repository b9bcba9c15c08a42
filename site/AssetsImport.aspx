<%@ Page Language="C#" AutoEventWireup="true" Inherits="AssetsImport" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<html>
<head><title>Asset Import</title></head>
<body>
<form id="importform" runat="server" enctype="multipart/form-data">
    <input type="file" id="FileImportAssets" runat="server" />
    <%-- Mono hands a posted file to its control only where the form also posts a field of the control's name --%>
    <input type="hidden" name="FileImportAssets" value="" />
    <asp:TextBox ID="TextbrowseOverlap" runat="server" ReadOnly="true" />
    <input type="submit" value="Upload" />
    <div id="assetImportResults" runat="server"></div>
    <a href="<%=GARTATRO.General.PathPrefix()%>configuration/DatabaseOptions/Options.aspx?action=assetimports&amp;type=validate">Check</a>
    <a href="<%=GARTATRO.General.PathPrefix()%>configuration/DatabaseOptions/Options.aspx?action=assetimports&amp;type=import">Import</a>
</form>
</body>
</html>
