<%@ Page Language="C#" AutoEventWireup="false" Debug="false" ResponseEncoding="utf-8" EnableEventValidation="false" EnableViewState="false" EnableSessionState="ReadOnly" %>
<%@ Import Namespace="GARTATRO" %>
<%@ Import Namespace="GARTATRO.Enums" %>

<%GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration); %>

<link href="HTML_Plus/configurecustomactions/configurecustomactions.css" type="text/css" rel="stylesheet" />
<script type="text/javascript" src="HTML_Plus/configurecustomactions/configurecustomactions.js"></script>

<div id="configurecustomactions">
<h1 class="pagestyle">Custom actions</h1>
<hr?>
<a class="spanBoxFloat" href="<% =General.PathPrefix() %>ExportFile.aspx?type=trustedSite"><img src="<% =General.PathPrefix() %>img/configureCustomActions/trustedsetup.png" /> Download the trusted site file<img class="edit chainLink" src="img/configureCustomActions/edit.png" /></a><br />
Trusted site file will highlight <span style="font-weight:bold;"><%=Server.HtmlEncode(HttpContext.Current.Request.Url.Host)%></span>
    <img src="<% =General.PathPrefix() %>img/configureCustomActions/custom action.png" /> Set up custom actions in Internet Explorer<img class="edit chainLink" src="img/configureCustomActions/edit.png" />

<br />
<img src="<% =General.PathPrefix() %>img/configureCustomActions/IEcustomactions.jpg" />
