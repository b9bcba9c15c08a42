<%@ Page Language="C#" Inherits="Lastusers" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<div class="dragbox-content">
    <table border="0" cellspacing="1" cellpadding="0">
        <% foreach (System.Data.DataRow dr in dt.Rows) { %>
        <tr>
            <td class="stippel"><a class="popup clientname" rel="u||<%=HttpUtility.HtmlAttributeEncode(dr["Userdomain"].ToString())%>||<%=HttpUtility.HtmlAttributeEncode(dr["Username"].ToString())%>" href="<%=GARTATRO.General.PathPrefix()%>user.aspx?username=<%=HttpUtility.UrlEncode(dr["Username"].ToString())%>&amp;userdomain=<%=HttpUtility.UrlEncode(dr["Userdomain"].ToString())%>"><%=HttpUtility.HtmlEncode(dr["Userdomain"] + "\\" + dr["Username"])%></a></td>
            <td class="stippel">&nbsp;<span class="sml"><%=HttpUtility.HtmlEncode(dr["Lastseen"])%></span></td>
        </tr>
        <% } %>
    </table>
    <%=AutoRefresh(30)%>
</div>
