<%@ Page language="c#" Inherits="configuration_Widgets_WidgetActions" CodeFile="WidgetActions.aspx.cs" EnableSessionState="ReadOnly" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<%
  Response.CacheControl = "no-cache";
  Response.AddHeader("Pragma", "no-cache");
  Response.Expires = -1;
  if(!IsPostBack && Request["action"] == "addWidget") { %><form runat="server" class="frmConfigPopup">
    <asp:Literal runat="server" EnableViewState="false" Mode="PassThrough" Text="<%$Resources:strSelectanIcon%>" />
    
    <div class="popupContent">
      <select multiple style="width:430px;height:400px;">
        <% foreach(var icon in Icons) { %>
          <option value="<%= HttpUtility.HtmlEncode(icon) %>"><%= HttpUtility.HtmlEncode(icon) %></option>
          <% } %>
      </select>
      <br /><br />
      <asp:Literal runat="server" EnableViewState="false" Mode="PassThrough" Text="<%$Resources:strSelectanIconInfo%>" />
      
      <p class="notepad">
        <img src="<%=LS.General.PathPrefix()%>images/lightbulb.png">&nbsp;Widgets must be placed in the /WidgetsCustom folder.</p>
  </form>
<% } %>
