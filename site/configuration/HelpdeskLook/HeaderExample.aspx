<%@ Page Language="C#" AutoEventWireup="true" CodeFile="HeaderExample.aspx.cs" Inherits="configuration_HelpdeskLook_HeaderExample" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>

<style type="text/css">
    <% if (hdheader.Rows.Count > 0) { if (!bool.Parse(hdheader.Rows[0]["singlebg"].ToString())) { %>
            #examplebar
            {
                background-color: <%: hdheader.Rows[0]["colorgradient1"] %>;
                background-image: -webkit-gradient(linear, left top, left bottom, from(<%: hdheader.Rows[0]["colorgradient1"] %>), to(<%: hdheader.Rows[0]["colorgradient2"] %>)); /* Chrome, Safari 4+ */
                background-image: -webkit-linear-gradient(top, <%: hdheader.Rows[0]["colorgradient1"] %>, <%: hdheader.Rows[0]["colorgradient2"] %>); /* Chrome 10-25, iOS 5+, Safari 5.1+ */
                background-image:    -moz-linear-gradient(top, <%: hdheader.Rows[0]["colorgradient1"] %>, <%: hdheader.Rows[0]["colorgradient2"] %>); /* Firefox 3.6-15 */
                background-image:      -o-linear-gradient(top, <%: hdheader.Rows[0]["colorgradient1"] %>, <%: hdheader.Rows[0]["colorgradient2"] %>); /* Opera 11.10-12.00 */
                background-image:         linear-gradient(to bottom, <%: hdheader.Rows[0]["colorgradient1"] %>, <%: hdheader.Rows[0]["colorgradient2"] %>); /* Chrome 26, Firefox 16+, IE 10+, Opera 12.10+ */  
                filter:  progid:DXImageTransform.Microsoft.gradient(GradientType=0,startColorstr=<%: hdheader.Rows[0]["colorgradient1"] %>, endColorstr=<%: hdheader.Rows[0]["colorgradient2"] %>); /* IE6 & IE7 */
	            -ms-filter: "progid:DXImageTransform.Microsoft.gradient(GradientType=0,startColorstr=<%: hdheader.Rows[0]["colorgradient1"] %>, endColorstr=<%: hdheader.Rows[0]["colorgradient2"] %>)"; /* IE8 */
            }
        <% } else { %>
            #examplebar
            {
                background-color: <%: hdheader.Rows[0]["colorbg"] %>;
            }
        <% } } %>
    
    #examplebar > div:first-child 
    {
        height: 76px;
    }
    
    #hdlogo
    { 
        max-height: 70px;
        padding-left: 3px;
        padding-top: 3px;
    }
    
    #hdtitle
    { 
        color: <%: hdheader.Rows[0]["colortext"] %>;
        font-size: 24px;
        float: left;
        margin-left: 10px;
        margin-top: 20px;
        text-shadow: <%: bool.Parse(hdheader.Rows[0]["nameshadow"].ToString()) ? "2px 1px #888888" : "" %>;
        font-family: <%: hdheader.Rows[0]["font"] %>;
    }
</style>
<script type="text/javascript">
    $(document).on('mouseover', '.selectabletab', function () {
        $(this).css('background-color', '<%: hdheader.Rows[0]["selectedtabcolor"] %>');
        $(this).css('color', '<%: hdheader.Rows[0]["selectedtabtext"] %>');
    });
    $(document).on('mouseout', '.selectabletab', function () {
        $(this).css('background-color', '<%: hdheader.Rows[0]["tabcolor"] %>');
        $(this).css('color', '<%: hdheader.Rows[0]["tabtext"] %>');
    });
    $(document).on('click', '#userdetails', function (e) { e.preventDefault(); });
</script>
<div id="examplebar" style="background-repeat: repeat-x; height: 108px;">

    <div class="hidem" style="float:left;">
        <% if (hdlogo != "") { %>
            <a style="float: left;" href="<%= GARTATRO.General.PathPrefix() %>helpdesk/">
            <img id="hdlogo" border="0" src="<%= GARTATRO.General.PathPrefix() %>helpdesk/logo/<%= hdlogo %>?tt=<%= new Random().Next(0, 100000) %>" alt="" style="max-height: 70px; padding-left: 3px; padding-top: 3px;">
        </a>
        <% } if (bool.Parse(hdheader.Rows[0]["showname"].ToString())) { %>
            <a id="hdtitle" href="<%= GARTATRO.General.PathPrefix() %>helpdesk/" style="color: <%: hdheader.Rows[0]["colortext"] %>; font-size: 24px; float: left; margin-left: 10px; margin-top: 20px; font-family: <%: hdheader.Rows[0]["font"] %>;"><%: hdheader.Rows[0]["name"] %></a>
        <% } %>
    </div>

    <% int sampleNumber = new Random().Next(0, 100); %>
    <div style="float:right;padding-top:6px;padding-right:5px;*width:220px;">
        <img src="<%= GARTATRO.General.PathPrefix() %>Thumbnail.aspx?user=&domain=&size=22" width="22" height="22" class="avatar" style="float: left;">
        <div style="float:left;margin-left:4px;padding-top:6px;">
        <span style="color: <%: hdheader.Rows[0]["colortext"] %>;">
            <b>
                <%= sampleNumber < 16 ? "John Doe" : sampleNumber < 32 ? "Someone Someoneson" : sampleNumber < 48 ? "Jane Doe" : sampleNumber < 65 ? "Random Person" : sampleNumber < 83 ? "Helpdesk User Y" : "Helpdesk User X" %>
            </b>
        </span>
        <a id="udetex" class="btn" href="#" style="float: right;*margin-top:-20px;"><img width="18" height="18" alt="" src="<%= GARTATRO.General.PathPrefix() %>images/gearb24.png" align="absbottom"/>&nbsp;<span class="unicodefont">&#x25BE;</span></a>
        </div>
    </div>

    <div id="headertabs">
        <ul>
            <li class="selectabletab" style="color: <%: hdheader.Rows[0]["tabtext"] %>; background-color: <%: hdheader.Rows[0]["tabcolor"] %>;"><img align="absbottom" alt="" src="<%= GARTATRO.General.PathPrefix() %>images/widget.png" width="16" height="16"/>&nbsp;Dashboard</li>
            <li class="selectabletab" style="color: <%: hdheader.Rows[0]["tabtext"] %>; background-color: <%: hdheader.Rows[0]["tabcolor"] %>;"><img align="absbottom" alt="" src="<%= GARTATRO.General.PathPrefix() %>images/cards-stack.png" width="16" height="16"/>&nbsp;Knowledgebase</li>
            <li class="selectabletab" style="color: <%: hdheader.Rows[0]["tabtext"] %>; background-color: <%: hdheader.Rows[0]["tabcolor"] %>;"><img width="16" height="16" align="absbottom" alt="" src="<%= GARTATRO.General.PathPrefix() %>images/book-open-bookmark.png" width="16" height="16">&nbsp;All tickets&nbsp;(<%= sampleNumber %>)</li>
            <li style="background-color: <%: hdheader.Rows[0]["selectedtabcolor"] %>; color: <%: hdheader.Rows[0]["selectedtabtext"] %>;"><img align="absbottom" alt="" src="<%= GARTATRO.General.PathPrefix() %>images/startnew16.png" width="16" height="16"/>&nbsp;New ticket</li>
        </ul>
    </div>

    <div id="fastactions"></div>

</div>
