<%@ Page Title="" Language="C#" MasterPageFile="~/asset.master" AutoEventWireup="true" CodeFile="AssetTickets.cs" Inherits="AssetTickets" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="assethead" runat="Server">
    <script src="<%=ResolveUrl("~/js/sorttable.js?" + GARTATRO.General.GetWebversion(false))%>" type="text/javascript"></script>
</asp:Content>

<asp:Content ID="Content2" ContentPlaceHolderID="assetdetail" runat="Server">
    <script>
        try { sorttable.makeSortable($("#ticketstable")[0]); } catch (e) { }
    </script>
    <table id="ticketstable" border="0" cellpadding="2" cellspacing="0" style="width: 100%;">
        <thead>
            <tr>
                <th class="lef"></th>
                <th class="lef" style="white-space: nowrap;">Date</th>
                <th class="lef" style="white-space: nowrap;">Ticket</th>
                <th class="lef" style="white-space: nowrap;">Type</th>
                <th class="lef" style="white-space: nowrap;">State</th>
                <th class="lef" style="white-space: nowrap;">User</th>
                <th class="lef" style="width: 100%;"></th>
            </tr>
        </thead>
        <tbody>
            <% foreach (System.Data.DataRow dr in DsTickets.Rows) { %>
                <tr>
                    <td class="lef"><img src="<%=GARTATRO.General.PathPrefix()%>images/startnew16.png"/></td>
                    <td class="lef" style="white-space: nowrap;"><%= ((DateTime)dr["date"]).ToString(GARTATRO.User.Current().DateTimeFormat) %></td>
                    <td class="lef" style="white-space: nowrap;">
                        <a class="popup" rel="hdi||<%: dr["ticketid"] %>" href="<%=GARTATRO.General.PathPrefix()%>helpdesk/ticket.aspx?tid=<%: dr["ticketid"] %>"><%: dr["subject"] %></a>
                    </td>
                    <td class="lef" style="white-space: nowrap; color:"><img align="absbottom" alt="" src="<%=GARTATRO.General.PathPrefix()%>helpdesk/icons/<%: dr["icon"] %>"/>&nbsp;<%: dr["typename"] %></td>
                    <td class="lef" style="white-space: nowrap;"><span style="border-radius: 6px; padding: 2px 5px; background-color: <%:dr["color"]%>; font-weight: bold; color: white; box-shadow: 2px 2px 6px #bbb; margin: 0px 6px 6px 0px;"><%: dr["statename"] %></span></td>
                    <td class="lef" style="white-space: nowrap;">
                    <% if (!(dr["hduserdomain"].ToString() == ".." && dr["hdusername"].ToString() == "Unauthenticated")) { %>
                        <a style="color: #0084B4;" class="popup" rel="u||<%: HttpUtility.UrlEncode(dr["hduserdomain"].ToString()) %>||<%: HttpUtility.UrlEncode(dr["hdusername"].ToString()) %>" href="<%=GARTATRO.General.PathPrefix()%>user.aspx?username=<%: dr["hdusername"] %>&amp;userdomain=<%: dr["hduserdomain"] %>"><%: dr["name"] %></a>
                    <% } else { %>
                        <span>Built-in Admin</span>
                    <%}%>
                    </td>
                    <td class="lef" style="width: 100%;"></td>
                </tr>    
            <% } %>
        </tbody>
    </table>
</asp:Content>
