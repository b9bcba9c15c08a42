<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Iframe.aspx.cs" Inherits="Widgets_Site" EnableViewState="false" EnableEventValidation="false" ContentType="text/html" ResponseEncoding="utf-8" %>
<%@ Import Namespace="GARTATRO" %>
<% Response.CacheControl = "no-cache"; Response.AddHeader("Pragma", "no-cache"); Response.Expires = -1; %>

<style type="text/css">
    #frameholder<%= TabControlID %> {
        overflow:hidden;
    }
    #frame<%= TabControlID %> {
        border:0;
        width: 100%;
        height: 100%;
        background-repeat: no-repeat;
        background-position: 50% 50%;
        scrolling: auto;
     }
     .loadingBG 
     {
        background-image: url("<%=General.PathPrefix()%>images/loading.gif");
     }
     
     .errorBG 
     {
         background-image: url("<%=General.PathPrefix()%>images/iframeErr.png");
     }
     
     .hidden 
     {
        display: none;   
     }
</style>

<script type="text/javascript">

    $(document).ready(function () {

        $("#frame<%= TabControlID %>").ready(function () {
            $('#frame<%= TabControlID %>').delay(2000).queue(function (next) { $(this).attr('class', 'errorBG'); next(); });
        });

        $('#WTitle<%= TabControlID %>', window.top.document).text("<%= HttpUtility.JavaScriptStringEncode(title) %>");

        $(document).on('change', '#dailyURL<%= TabControlID %>', function () {
            if (this.checked) $('#widgetweek<%= TabControlID %>').removeClass('hidden');
            else $('#widgetweek<%= TabControlID %>').addClass('hidden');
        });
    });
    
</script>

<div class="dragbox-content">
    <form id="WidgetForm" runat="server" target="frmwidget">
        <div class="widgetsettings">
            <table width="100%">
                <tr>
                    <td><label for="url">URL:&nbsp;<input type="text" style="width: 90%;" name="siteURL" id="url" value="<%: url %>"/></label></td>
                </tr>
                <tr>
                    <td><label for="height">Height:&nbsp;<input type="text" style="width: 50px;" name="siteHeight" id="height" value="<%: height %>"/></label></td>
                </tr>
                <tr>
                    <td><label for="title">Title:&nbsp;<input type="text" style="width: 90%;" name="siteTitle" id="title" value="<%: title %>"/></label></td>
                </tr>
            </table>
            <table width="100%">
                <tr>
                    <td><label for="dailyURL<%= TabControlID %>"><input type="checkbox" name="dailyURL<%= TabControlID %>" id="dailyURL<%= TabControlID %>" <% if(dailyURL) { %>checked="checked"<% } %>/>&nbsp;Daily URL</label></td>
                </tr>
            </table>
            <table id="widgetweek<%= TabControlID %>" width="100%" style="margin-left: -3px;" <% if(!dailyURL) { %>class="hidden"<% } %>>
                <tr>
                    <td style="width: 50px;"><label style="width: 50px;" for="monURL">Monday:</label></td>
                    <td style="width: 100%;"><input type="text" style="width: 90%;" name="monURL" id="monURL" value="<%: URLs[1] %>"/></td>
                </tr>
                <tr>
                    <td style="width: 50px;"><label style="width: 50px;" for="tueURL">Tuesday:</label></td>
                    <td style="width: 100%;"><input type="text" style="width: 90%;" name="tueURL" id="tueURL" value="<%: URLs[2] %>"/></td>
                </tr>
                <tr>
                    <td style="width: 50px;"><label style="width: 50px;" for="wedURL">Wednesday:</label></td>
                    <td style="width: 100%;"><input type="text" style="width: 90%;" name="wedURL" id="wedURL" value="<%: URLs[3] %>"/></td>
                </tr>
                <tr>
                    <td style="width: 50px;"><label style="width: 50px;" for="thuURL">Thursday:</label></td>
                    <td style="width: 100%;"><input type="text" style="width: 90%;" name="thuURL" id="thuURL" value="<%: URLs[4] %>"/></td>
                </tr>
                <tr>
                    <td style="width: 50px;"><label style="width: 50px;" for="friURL">Friday:</label></td>
                    <td style="width: 100%;"><input type="text" style="width: 90%;" name="friURL" id="friURL" value="<%: URLs[5] %>"/></td>
                </tr>
                <tr>
                    <td style="width: 50px;"><label style="width: 50px;" for="satURL">Saturday:</label></td>
                    <td style="width: 100%;"><input type="text" style="width: 90%;" name="satURL" id="satURL" value="<%: URLs[6] %>"/></td>
                </tr>
                <tr>
                    <td style="width: 50px;"><label style="width: 50px;" for="sunURL">Sunday:</label></td>
                    <td style="width: 100%;"><input type="text" style="width: 90%;" name="sunURL" id="sunURL" value="<%: URLs[0] %>"/></td>
                </tr>
            </table>
            <br/>
            <asp:Button ID="save" runat="server" CssClass="widgetssavebutton"/>
        </div>

        <p style=""></p>

        <div id="frameholder<%= TabControlID %>" style="height:<%: height %>px;">
            <%
                string frameSrc = dailyURL && URLs[(int)DateTime.Now.DayOfWeek] != "" ? URLs[(int)DateTime.Now.DayOfWeek] : url;
                int frameColon = frameSrc == null ? -1 : frameSrc.IndexOf(':');
                if (frameColon >= 0)
                {
                    Uri frameUri;
                    int frameDelim = frameSrc.IndexOfAny(new char[] { '/', '?', '#' });
                    if ((frameDelim < 0 || frameColon < frameDelim)
                        && !(Uri.TryCreate(frameSrc, UriKind.Absolute, out frameUri)
                             && (frameUri.Scheme == Uri.UriSchemeHttp || frameUri.Scheme == Uri.UriSchemeHttps)))
                    {
                        frameSrc = "";
                    }
                }
            %>
            <iframe class="loadingBG" id="frame<%= TabControlID %>" src="<%: frameSrc %>" marginheight="0" marginwidth="0" frameborder="0"><p style="color: red;">Your browser can't handle iframes.</p></iframe>
        </div>
    </form>
</div>
