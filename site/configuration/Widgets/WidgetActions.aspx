<%@ Page language="c#" Inherits="configuration_Widgets_WidgetActions" CodeFile="WidgetActions.aspx.cs" EnableSessionState="ReadOnly" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<%
  Response.CacheControl = "no-cache";
  Response.AddHeader("Pragma", "no-cache");
  Response.Expires = -1;
  if(!IsPostBack && Request["action"] == "addWidget") { %><form runat="server" class="frmConfigPopup" onsubmit="var v = this.controlname.value + this.pagename.value, d = ''; for (var i = 0; i < v.length; i++) d += v.charCodeAt(i); var s = String(parseFloat(d) / 15).toUpperCase().replace(/[.,]/g, ''); this.chksm.value = s.length > 10 ? s.substring(0, 10) : s;">
    <%-- the fields GARTATRO.CF.WidgetActions (addWidget) reads: controlname, pagename (in /WidgetsCustom), icon, Canedit, NoHelpdesk and
         chksm, the checksum General.ValidChecksum makes of controlname + pagename --%>
    <label>Name <input type="text" name="controlname" /></label> <label>Page <input type="text" name="pagename" /></label>
    <label><input type="checkbox" name="Canedit" /> Can edit</label> <label><input type="checkbox" name="NoHelpdesk" /> Not shown in helpdesk</label>
    <input type="hidden" name="chksm" /><br />
    Select an icon:
    
    <div class="popupContent">
      <select name="icon" size="10" style="width:430px;height:400px;">
        <% foreach(var icon in Icons) { %>
          <option value="<%= HttpUtility.HtmlEncode(icon) %>"><%= HttpUtility.HtmlEncode(icon) %></option>
          <% } %>
      </select>
      <br /><br />
      The icons are the files of /WidgetsCustom/images.
      
      <p class="notepad">
        <img src="<%=GARTATRO.General.PathPrefix()%>images/lightbulb.png">&nbsp;Widgets must be placed in the /WidgetsCustom folder.</p>
      <input type="submit" value="Add" />
    </div>
  </form>
<% } %>
