<%@ Page Language="C#" AutoEventWireup="true" CodeFile="BrowserUpgrade.aspx.cs" Inherits="BrowserUpgrade" ResponseEncoding="utf-8" EnableEventValidation="false" EnableViewState="false" %>
<%@ Import Namespace="GARTATRO" %>

<%General.CheckWebsiteAccess();%><br />
<script type="text/javascript">
    
    $("#ieversion").text($.browser.version);
</script>
<strong><img src="<% =General.PathPrefix() %>img/browserupgrade/changed.png"/> Your browser runs in a mode this site does not support: <%=Server.HtmlEncode(General.GetIEBrowserMode())%>
<br />
<br class="clear"/>

<input type="checkbox" id="chkbrowserupgrade" /><label for="chkbrowserupgrade">Do not notify me again.</label>
