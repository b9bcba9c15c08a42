<%@ Page Language="C#" AutoEventWireup="false" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %><% Response.Status = "500 Internal error"; Response.StatusCode = 500; %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server"><title>500 Internal error</title></head>
<body>
</body>
</html>
