<%@ Page Title="" Language="C#" MasterPageFile="~/main.master" AutoEventWireup="true" EnableEventValidation="false" EnableViewState="false" ResponseEncoding="utf-8" CodeFile="Default.aspx.cs" Inherits="ViewPage" %>
<asp:Content ID="HeaderContent" ContentPlaceHolderID="HeadContent" runat="server">
        <% Response.CacheControl = "no-cache"; Response.AddHeader("Pragma", "no-cache"); Response.Expires = -1; %>
<link rel="stylesheet" type="text/css" href="css/jquery.jqplot.min.css?<%: GARTATRO.General.GetWebversion(false) %>" />
 <script src="js/jquery.textarea-expander.js?<%: GARTATRO.General.GetWebversion(false) %>" type="text/javascript"></script> 
<!--[if lt IE 9]><script language="javascript" type="text/javascript" src="js/excanvas.js"></script><![endif]-->
<script type="text/javascript" src="js/jquery.jqplot.min.js?<%: GARTATRO.General.GetWebversion(false) %>"></script>
<script type="text/javascript" src="js/jqplot.pieRenderer.min.js?<%: GARTATRO.General.GetWebversion(false) %>"></script>
<script type="text/javascript" src="js/jqplot.barRenderer.min.js?<%: GARTATRO.General.GetWebversion(false) %>"></script>
<script type="text/javascript" src="js/jqplot.categoryAxisRenderer.min.js?<%: GARTATRO.General.GetWebversion(false) %>"></script>
<script type="text/javascript" src="js/jqplot.pointLabels.min.js?<%: GARTATRO.General.GetWebversion(false) %>"></script>
<script type="text/javascript" src="js/jqplot.canvasAxisTickRenderer.min.js?<%: GARTATRO.General.GetWebversion(false) %>"></script>
<script type="text/javascript" src="js/jqplot.canvasTextRenderer.min.js?<%: GARTATRO.General.GetWebversion(false) %>"></script>
<script type="text/javascript" src="js/sorttable.js?<%: GARTATRO.General.GetWebversion(false) %>"></script>
<script type="text/javascript" src="js/jqplot.highlighter.js?<%: GARTATRO.General.GetWebversion(false) %>"></script>
<script type="text/javascript" src="js/xml2json.js?<%: GARTATRO.General.GetWebversion(false) %>"></script>
<script type="text/javascript" src="js/ConfigTable.js.aspx?<%: GARTATRO.General.GetWebversion(false) %>"></script>
<script type="text/javascript" src="js/JSON2.js?<%= GARTATRO.General.GetWebversion(false) %>"></script>
<style type="text/css">#menuheader li { float: left; } /* the tab bar, whose style is lost: its tabs side by side, to be dragged along it */
    .column { min-height: 200px; } /* the widgets' columns, whose style is lost too: an empty one (a new tab's) keeps a height to drop a widget on */</style>
    <script type="text/javascript">
        NumberOfWidgets = <%= NumberOfWidgets %>;
        document.page = {pageID: '<%= GARTATRO.User.Current().PageID %>', tabID: <%= tabID %>};
        var txtLang = { 
            'Are you sure you want to reset configuration?' : 'Are you sure you want to reset configuration?', 
            'Select a tab to edit using the edit option above': 'Select a tab to edit using the edit option above', 
            'Are you sure you want to delete this tab?' : 'Are you sure you want to delete this tab?', 
            'This widget cannot be deleted' : 'This widget cannot be deleted', 
            'Are you sure you want to delete widget' : 'Are you sure you want to delete widget', 
            'No results found' : 'No results found', 
            'Confirm' : 'Confirm', 
            'Yes' : 'Yes', 
            'No' : 'No', 
            'Select a valid tab' : 'Select a valid tab', 
            'Find a tab' : 'Find a tab', 
            'Ok' : 'Ok', 
            'Cancel' : 'Cancel' 
        };
        
        $(document).ready(function () {
            <%if (Request.QueryString["save"] == "1"){%>AddWidgetsToggle();<%}%>
            $(".templatelist input").on("change", function(event) {
                event.preventDefault();
                $.post("<%= GARTATRO.General.PathPrefix()%>usersettings.aspx?action=savetemplate&tabID=<%= tabID %>&template="+$(this).val(), "", function(data) {

                    window.togglehead = true;
                    window.location ="<%= GARTATRO.General.PathPrefix()%>default.aspx?tabID=<%= tabID %>";
                });
            });
            var defaultTabs = [{
                id: "Default.aspx<%= tabID %>", label: "Dashboard", closable: false
            }];
            var tabs = $("#tabdrag").tabs().bind("sortstart", function(event, ui) {}).bind("sortstop", function(event, ui) {
                ConfigTable(true, true);
            });
            initTabButtons();
            window.WidgetHeader = function (widget, txt) {
                $(widget).html("<div id='box" + txt[0] + "' class='box_main'><div><img src='" + ("<%= GARTATRO.General.PathPrefix() %>" == txt[2].substring(0, "<%= GARTATRO.General.PathPrefix() %>".length) ? "/" : "<%= GARTATRO.General.PathPrefix() %>") + (txt[2][0] == '/' ? txt[2].substring(1) : txt[2]) + "' style='margin-bottom:-4px;' height='16' width='16'\/><\/div><span id='WTitle" + txt[0] + "'> " + txt[1] + " <\/span><img class='DeleteWidget' src='<%= GARTATRO.General.PathPrefix() %>images/close.png'  height='16' width='16' title='<%= HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("Delete")) %>' onclick='DeleteWidget(this)'\/><img class='arrow-4' src='<%= GARTATRO.General.PathPrefix() %>images/move.png' height='16' width='16' title='<%= HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("Move")) %>'\/><img class='editb' src='<%= GARTATRO.General.PathPrefix() %>images/edit.png' title='<%= HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("Edit")) %>' onclick='EditWidget(this)'\/><\/div><\/div>").append("<div id='drbox" + txt[0] + "' class='box_main'><div style='text-align:center'><img src='<%= GARTATRO.General.PathPrefix() %>images/128active.gif' width='21' height='21'\/><\/div><\/div>");
            };
            window.WidgetHeaderNoEdit = function (widget, txt) {
                $(widget).html("<div id='box" + txt[0] + "' class='box_main'><div><img src='" + ("<%= GARTATRO.General.PathPrefix() %>" == txt[2].substring(0, "<%= GARTATRO.General.PathPrefix() %>".length) ? "/" : "<%= GARTATRO.General.PathPrefix() %>") + (txt[2][0] == '/' ? txt[2].substring(1) : txt[2]) + "' style='margin-bottom:-4px;' height='16' width='16'\/><\/div><span id='WTitle" + txt[0] + "'> " + txt[1] + " <\/span><img class='DeleteWidget' src='<%= GARTATRO.General.PathPrefix() %>images/close.png' height='16' width='16'  title='<%= HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("Delete")) %>' onclick='DeleteWidget(this)'\/><img class='arrow-4' src='<%= GARTATRO.General.PathPrefix() %>images/move.png' height='16' width='16' title='<%= HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("Move")) %>'\/><\/div><\/div>").append("<div id='drbox" + txt[0] + "' class='box_main'><div style='text-align:center'><img src='<%= GARTATRO.General.PathPrefix() %>images/128active.gif' width='21' height='21'\/><\/div><\/div>");
            };
            window.Loadertext = <%= Loadertext %>;

            <%if (isGlobal && !GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.GlobalTabs))
            {%> 
                $(".DeleteWidget, .arrow-4, .editb, #btnDeleteTab, .editTab, #addc").remove();
            <%}
            if (!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.GlobalTabs))
            {%> 
                $("#globalConfig").remove();
            <%}%>
        });
// end document ready

        $(document).on('click', '#tabdrag a:first-child', function(e) {
            e.preventDefault();
        });
    </script>
</asp:Content>
<asp:Content ID="BodyContent" ContentPlaceHolderID="MainContent" runat="server">
    <div id="body" runat="server">
        <div id="Div1" runat="server" class="menubar" style="*height: auto;">
            <div id="menuheader">
                <div><ul style="float:left; list-style:none; padding: 0px; margin: 0px;">
                    <%int i = 0;
                    foreach (System.Data.DataRow dr in ((SiteMaster)Master).dsTabs.Rows)
                    {
                        i++;%>
                           <li id="tabid<%= dr["tabid"].ToString() %>">
                           <% if (dr["tabid"].ToString() == tabID.ToString())
                           {%>
                            <div style="float: left; margin-left: 4px;">
                                <img src="<%= GARTATRO.General.PathPrefix()%>images/tablw.png" width="3" height="21" style="border-bottom: 1px solid #FFFFFF;"/></div>
                            <%}
                           else
                           {%>
                            <div style="float: left; margin-left: 4px;">
                                <img src="<%= GARTATRO.General.PathPrefix()%>images/tabl.png" width="3" height="21" style="border-bottom: 1px solid #cccccc;"/></div>
                        <%}%>

                    <div <%= (dr["tabid"].ToString() == tabID.ToString())? "id=\"tabdrag\"":"" %> style="float:left;height:18px;<%= (dr["tabid"].ToString() == tabID.ToString())?
        "background-image:url(images/tabbackw.png);border-bottom:1px solid #FFFFFF;":
        "background-image:url(images/tabback.png);border-bottom:1px solid #cccccc;" %>padding:3px 5px 0px 5px;">
                            <%if(dr["GlobalTabs"].ToString() == "True")
                            { %> <span class="globalSq"></span>  <%} %> 
                            <a class="selecttab" style="margin-left: 2px; margin-right: 2px;" href="Default.aspx?tabID=<%=dr["tabid"]%>">
                            <%: dr["TabName"].ToString() %></a>
                            
                            <%if(dr["tabid"].ToString() == tabID.ToString() && !dr["tabname"].ToString().Equals("Main page")){%>
                            <a class="editTab" rel="Edit Tab" href="EditTab.aspx?tabID=<%= dr["tabid"].ToString()%>"><img src="<%= GARTATRO.General.PathPrefix()%>images/editsm.png" width="10" height="10" border="0" style="padding-left: 4px;" /></a>
                            <%}%>
                    </div>
                    <%if (dr["tabid"].ToString() == tabID.ToString())
                    {%>
                    <div style="float: left;">
                        <img src="<%= GARTATRO.General.PathPrefix()%>images/tabrw.png" style="border-bottom: 1px solid #FFFFFF;" width="3" height="21"/></div>
                    <%}
                    else
                    { %>
                    <div style="float: left;">
                        <img src="<%= GARTATRO.General.PathPrefix()%>images/tabr.png" style="border-bottom: 1px solid #cccccc;" width="3" height="21"/></div>
                    <%} %>
                    </li>

                <%}%></ul>
                <div style="float: left;padding-top:3px;">
                    &nbsp;&nbsp;<span class="sml"><a href="#" id="addc" style="cursor: pointer;"><img
                        src="<%= GARTATRO.General.PathPrefix()%>images/plus.png" width="11" height="11" />
                        Add Widgets</a>&nbsp;&nbsp;<a class="addnewtab dialog" rel="Add Tab" href="AddTabs.aspx"><img
                            src="<%= GARTATRO.General.PathPrefix()%>images/plus.png" width="11" height="11" />
                            Add New Tab</a></span></div>
            </div>
            <div class="clearall"></div>
        </div>
    </div>
    <div id="testdialog"></div>
    <div id="pageHeader" runat="server" class="pageHeader" style="display: none;float:left;">
        <table style="background-color: #FFFFFF;">
            <tr>
                <td width="200" valign="top">
                    <asp:RadioButtonList runat="server" ID="template" CssClass="templatelist" AutoPostBack="false" RepeatColumns="2">
                        <asp:ListItem Value="1"><img src="images/template1.png" height="19" width="60"/></asp:ListItem>
                        <asp:ListItem Value="2"><img src="images/template2.png" height="19" width="60"/></asp:ListItem>
                        <asp:ListItem Value="3"><img src="images/template3.png" height="19" width="60"/></asp:ListItem>
                        <asp:ListItem Value="4"><img src="images/template4.png" height="19" width="60"/></asp:ListItem>
                        <asp:ListItem Value="5"><img src="images/template5.png" height="19" width="60"/></asp:ListItem>
                        <asp:ListItem Value="6"><img src="images/template6.png" height="19" width="60"/></asp:ListItem>
                        <asp:ListItem Value="7"><img src="images/template7.png" height="19" width="60"/></asp:ListItem>
                        <asp:ListItem Value="8"><img src="images/template8.png" height="19" width="60"/></asp:ListItem>
                    </asp:RadioButtonList>
                    <td align="left" valign="top">
                        <asp:DataList ID="listDiv" runat="server" RepeatColumns="4" 
                                RepeatDirection="Vertical">
                                <ItemTemplate>
                                <div xml:lang="<%# Convert.ToString(Eval("ControlID"), System.Globalization.CultureInfo.CurrentCulture)%>" class="drag">
                                    <img style="margin-bottom: -5px;" src="<%# Convert.ToString(HttpUtility.UrlEncode(Eval("Icon", "{0}")),System.Globalization.CultureInfo.CurrentCulture)%>" width="16" height="16"/>
                                    <a class="widgetLnk" title="Drag and drop this widget below" href="#1">
                                        <%# Convert.ToString(Eval("Controlname"), System.Globalization.CultureInfo.CurrentCulture)%></a>
                                </div>
                            </ItemTemplate>
                            </asp:DataList>
                    </td>
                    <td align="left" valign="bottom"><img src="<%= GARTATRO.General.PathPrefix()%>images/dragdrop.png" width="65" height="70" title="Drag & Drop Widgets to customize your page" style="position:absolute;z-index:97;top:136px;"/></td>
            </tr>
        </table>
        <div class="bluel">
        </div>
    </div>
    <div class="clear">
    </div>
    <div id="mainWidgets" runat="server">
    </div>
    <div id="MessageDialog" title="Loading" class="hide">
        <div class="ajaxLoading">
        </div>
    </div>
    <iframe name="frmwidget" style="display: none"></iframe>
    </div>
</asp:Content>
