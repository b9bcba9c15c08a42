<%@ Page Language="C#" AutoEventWireup="false" Debug="false" ResponseEncoding="utf-8" EnableEventValidation="false" EnableViewState="false" EnableSessionState="ReadOnly" %>
<%@ Import Namespace="LS" %>
<%@ Import Namespace="GARTATRO.Enums" %>

<%User.Current().CheckRoleRedirect(Permission.Administrator); %>

<link href="HTML_Plus/configurecustomactions/configurecustomactions.css" type="text/css" rel="stylesheet" />
<script type="text/javascript" src="HTML_Plus/configurecustomactions/configurecustomactions.js"></script>

<div id="configurecustomactions">
<h1 class="pagestyle"><% =Resources.GetUTF8ResourceString(26449)%></h1>
<hr?>
<a class="spanBoxFloat" href="<% =General.PathPrefix() %>ExportFile.aspx?type=trustedSite"><img src="<% =General.PathPrefix() %>img/configureCustomActions/trustedsetup.png" /> <% =Resources.GetUTF8ResourceString(26803)%><img class="edit chainLink" src="img/configureCustomActions/edit.png" /></a><br />
Trusted site file will highlight <span style="font-weight:bold;"><%=Server.HtmlEncode(HttpContext.Current.Request.Url.Host)%></span>
    <img src="<% =General.PathPrefix() %>img/configureCustomActions/custom action.png" /> <% =Resources.GetUTF8ResourceString(27162)%><img class="edit chainLink" src="img/configureCustomActions/edit.png" />

<br />
<img src="<% =General.PathPrefix() %>img/configureCustomActions/IEcustomactions.jpg" />
