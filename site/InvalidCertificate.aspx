<%@ Page Language="C#" AutoEventWireup="true" CodeFile="InvalidCertificate.aspx.cs" Inherits="InvalidCertificate" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    Invalid Certificate!
</body>
</html>
