<%@ Page Language="c#" Inherits="Widgets_ActiveClients" %>

<div class="dragbox-content">
    <script type="text/javascript">
        $(document).ready(function() {

            if ($('#agentsTbl<%=TabControlID%>').children().length == 0) {
                $("#agentsearch<%=TabControlID%>").parent().hide();
                $('#agentsTbl<%=TabControlID%>').append('<tr><td><%=GARTATRO.Tr.Do("No users active", GARTATRO.Tr.TranslationEncoding.Javascript)%>.<\/td><\/tr>');
            }

            $("#agentsearch<%=TabControlID%>").on("keyup", function() {
                var search = $('#agentsearch<%=TabControlID%>').val().replace(/(['\\])/g, '\\$1');
                if (search == '') $("#agentsTbl<%=TabControlID%> tbody tr").show();
                else {
                    $("#agentsTbl<%=TabControlID%> tbody tr").hide();
                    $("#agentsTbl<%=TabControlID%> tbody tr td:nth-child(2):Contains('" + search + "')").parent().show();
                    $("#agentsTbl<%=TabControlID%> tbody tr td:nth-child(3):Contains('" + search + "')").parent().show();
                }
            });

            $('#WTitle<%=TabControlID%>', window.top.document).text('<%=GARTATRO.Tr.Do("Active users", GARTATRO.Tr.TranslationEncoding.Javascript)%>');
        });
        
    </script>
    <div style="margin:5px;">
        <span style="margin-right: 5px;"><%= GARTATRO.Tr.Do("Search") %> </span><input id="agentsearch<%=TabControlID%>" type="text" style="width: 202px;"/>
    </div>
    <div class="lijntje"></div>
    <table id="agentsTbl<%=TabControlID%>" style="width: 100%; margin-top:5px;">
        <% foreach (System.Data.DataRow row in ActiveClients.Rows){ %>
            <tr>
                <td><img src="<%=GARTATRO.General.PathPrefix()%>Thumbnail.aspx?user=<%=HttpUtility.UrlEncode(row["username"].ToString()) %>&amp;domain=<%=HttpUtility.UrlEncode(row["userdomain"].ToString()) %>&amp;size=20&amp;file=<%=HttpUtility.HtmlAttributeEncode(row["img"].ToString())%><%=GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", row["userdomain"].ToString(), row["username"].ToString()) %>" alt="" width="20" height="20" hspace="6" style="margin: 0px;" class="avatar"></td>
                <td class="stippel" style="width: 100%;">
                    <% if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) && !(row["username"].ToString()=="Unauthenticated" && row["userdomain"].ToString()==".."))
                        { %>
                        <a class="popup clientname" rel="u||<%=HttpUtility.HtmlAttributeEncode(row["userdomain"].ToString()) %>||<%=HttpUtility.HtmlAttributeEncode(row["username"].ToString()) %>" style="margin-left: 10px; color: #0084B4;" href="/user.aspx?username=<%=HttpUtility.UrlEncode(row["username"].ToString()) %>&amp;userdomain=<%=HttpUtility.UrlEncode(row["userdomain"].ToString()) %>"><%=HttpUtility.HtmlEncode(row["name"].ToString())%></a>
                    <% }else{%>
                        <span style="font-weight: bold; cursor: pointer; margin-left: 10px;" class="popup" rel="hdu||<%=HttpUtility.HtmlAttributeEncode(row["userid"].ToString()) %>" href="#"><%=HttpUtility.HtmlEncode(row["name"].ToString())%></span>
                    <% } %>
                </td>
            </tr>    
        <% } %>
    </table>
    <%=AutoRefresh(50) %>
</div>
