<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Unresolved.aspx.cs" Inherits="Widgets_Unresolved" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Data" %>

<script type="text/javascript">
    $(document).ready(function () {
        $(document).off('click', '#slawidgettbl<%= TabControlID %> label');
        $(document).on('click', '#slawidgettbl<%= TabControlID %> label', function () {
            $(this).parent().parent().find('input').trigger('click');
        });

        $('#WTitle<%= TabControlID %>').html("<%= HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(title)) %> (<%= tickets.Rows.Count %>)");

        $(document).off('change', '#slawidgettbl<%= TabControlID %> input');
        $(document).on('change', '#slawidgettbl<%= TabControlID %> input', function () {
            if (!$('#slawidgettbl<%= TabControlID %> #resolved').prop('checked') && !$('#slawidgettbl<%= TabControlID %> #initial').prop('checked')) $(this).prop('checked', true);
        });
    });
        
</script>
<style type="text/css">
    #unresolvedtbl<%= TabControlID %> p
    {
        border-bottom: 1px solid #D3D3D3;
        font-size: 13px;
        font-weight: bold;
        margin: 0;
        padding: 5px;
    }

    #unresolvedtbl<%= TabControlID %> 
    {
        width: 100%;
    }
    #unresolvedtbl<%= TabControlID %>  a > span:first-child
    {
        padding-top: 5px;
        padding-bottom: 10px;
        width: 140px;
    }
    #unresolvedtbl<%= TabControlID %>  tbody tr td:first-child img
    {
        margin-left: 3px;
    }
    #unresolvedtbl<%= TabControlID %>  a:hover
    {
        text-decoration: none;
        -webkit-user-select: none;
        -khtml-user-select: none;
        -moz-user-select: none;
        -o-user-select: none;
        user-select: none;
    }
    #unresolvedtbl<%= TabControlID %>  tr:hover
    {
        background-color: #f5f5f5;
    }
</style>
<form id="WidgetForm" runat="server" target="frmwidget">
    <div class="dragbox-content"  style="padding: 0;">

        <div class="editpanel" style="display: none">
            <table id="slawidgettbl<%= TabControlID %>">
                <tr>
                    <td><input type="checkbox" id="initial" name="initial" runat="server"/></td>
                    <td><label><%= GARTATRO.Tr.Do("Show initial response needed") %></label></td>
                </tr>
                <tr>
                    <td><input type="checkbox" id="resolved" name="resolved" runat="server"/></td>
                    <td><label><%= GARTATRO.Tr.Do("Show resolution needed") %></label></td>
                </tr>
            </table>
            <table border="0" cellspacing="2" cellpadding="2">
                <tr>
                    <td><label><%= GARTATRO.Tr.Do("Height") %>:</label></td>
                    <td><input type="text" id="slawidgetheight" name="slawidgetheight" class="number" style="width: 50px;" runat="server"/>&nbsp;px</td>
                </tr>
                <tr>
                    <td>&nbsp;</td>
                    <td>
                        <asp:Button runat="server" CssClass="widgetssavebutton" ID="save" />      
                    </td>
                </tr>
            </table>
        </div>

        <div style="float: left; overflow-y: auto; overflow-x: hidden; height: <%=slawidgetheight.Value %>px; width: 100%;">
            <table id="unresolvedtbl<%= TabControlID %>" style="width: 100%; margin-top:5px;">
                <tbody>
                    <% foreach (DataRow dr in tickets.Rows) { %>
                        <tr class="popup" rel="hdi||<%= dr["ticketid"] %>" data-tid="<%= dr["ticketid"] %>">
                            <td width="100%" style="border-bottom: 1px solid #D3D3D3;">
                                <a href="<%= GARTATRO.General.PathPrefix() %>helpdesk/ticket.aspx?tid=<%= dr["ticketid"] %>" style="color: black;">
                                    <table>
                                        <tr>
                                            <td valign="top"><img style="margin-top: 1px;" src="<%= GARTATRO.General.PathPrefix() %>images/layout.png" alt=""></td>
                                            <td>
                                                <b>#<%= dr["ticketid"] %>: <%= HttpUtility.HtmlEncode(dr["subject"]) %></b>
                                                <br/>
                                                    <%
                                                TimeSpan ts = (DateTime)dr["slatime"] - (DateTime)dr["datenow"];
                                                int value = (ts.Ticks >= 0) ? 1 : -1;
                                                string colorcode = (ts.Days*value == 0 && ts.Hours*value == 0 && ts.Minutes*value < 31 || value == -1) ? "#ff0000" : "#000000";
                                                    %>
                                                <span title="<%= (!bool.Parse(dr["resolvecalc"].ToString()))
                                                       ? GARTATRO.Tr.Do("Initial response time") : GARTATRO.Tr.Do("Resolve time") %>" style="color: <%=colorcode%>;"><img style="margin-right: 5px;" align="absbottom" alt="" src="<%=GARTATRO.General.PathPrefix()%>images/<%=(!bool.Parse(dr["resolvecalc"].ToString())) ? "clock_green" : "alarm-clock-select-remain" %>.png"/><b style="margin-right: 2px;"><%=(value < 0) ? "- " : ""%><%=ts.Days * value%> <%=GARTATRO.Tr.Do("days")%>, <%=ts.Hours * value%> <%=GARTATRO.Tr.Do("hours")%>, <%=ts.Minutes * value%><%=GARTATRO.Tr.Do("minutes")%></b><b style="font-weight: normal; font-size: 10px;">(<%= HttpUtility.HtmlEncode(dr["slaname"]) %>)</b></span>
                                            </td>
                                        </tr>
                                    </table>
                                </a>
                            </td>
                        </tr>
                    <% } %>
                </tbody>
            </table>
        </div>
    </div>
</form>
