<%@ Page Language="C#" Inherits="js_configtable_js_aspx" %>
<%-- The configuration tables' script: its code-behind js_configtable_js_aspx (018_js) renders it all. --%>
