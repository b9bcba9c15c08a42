<%@ Page Language="C#" Inherits="js_jquery_multifile_js_aspx" %>
<%-- jQuery MultiFile: its code-behind js_jquery_multifile_js_aspx (018_js) renders it all. --%>
