<%@ page title="" language="C#" masterpagefile="~/configuration/Config.master" responseencoding="utf-8" enableviewstate="false" enableEventValidation="false" inherits="configuration_HelpdeskLook_Default" debug="true"%>
<asp:content contentplaceholderid="HeadContent" id="head" runat="Server">
    <title>Helpdesk Look | Configuration</title>
    <link rel="stylesheet" media="screen" type="text/css" href="<%=GARTATRO.General.PathPrefix()%>css/colorpicker/colorpicker.css" />
    <script type="text/javascript" src="<%=GARTATRO.General.PathPrefix()%>javascript/LsColorPickerWidget.js"></script>
    <script language="Javascript">
        $(document).ready(function () {

            $("#customheader").click(function () { //#customheader


                if ($(this).is(':checked')) { //#customheader is checked
                    $('#usecustomheader').css('display', 'inline-block');
                    savecustomheader(1);
                } else { //#customheader is not checked
                    $('#usecustomheader').css('display', 'none');
                    savecustomheader(0);
                }
            });

            function getCurrentHeaderTemp() {
                var selectedfont = $("#fonts option:selected").val();
                var selectedheadertype = $("input[name=headertype]:checked").val();
                var selecteddisplayname = $("#showname").is(':checked');
                var selectedshadow = $("#nameshadow").is(':checked');
                var colorphone = $("#colorphone").val();

                var colorbg = $("#colorbg").val();
                var colorgradient1 = $("#colorgradient1").val();
                var colorgradient2 = $("#colorgradient2").val();

                var colortext = $("#colortext").val();
                var selectedtabcolor = $("#selectedtabcolor").val();
                var selectedtabtext = $("#selectedtabtext").val();
                var tabcolor = $("#tabcolor").val();
                var tabtext = $("#tabtext").val();
                return { colorphone: colorphone, selectedfont: selectedfont, selectedheadertype: selectedheadertype, selecteddisplayname: selecteddisplayname, selectedshadow: selectedshadow, colorbg: colorbg, colorgradient1: colorgradient1, colorgradient2: colorgradient2, colortext: colortext, selectedtabcolor: selectedtabcolor, selectedtabtext: selectedtabtext, tabcolor: tabcolor, tabtext: tabtext };
            }

            $("#fonts").change(function () {
                var currentHeader = getCurrentHeaderTemp();
                savelook("font", currentHeader.selectedfont, "Menu font");
            });

            $("input[name=headertype]").change(function () {
                var currentHeader = getCurrentHeaderTemp();
                savegradient(currentHeader.selectedheadertype);
            });

            $("#showname").click(function () {
                var currentHeader = getCurrentHeaderTemp();

                savelook("showname", $(this).is(':checked') ? "1" : "0", "Show name");
            })

            $("#nameshadow").click(function () {
                var currentHeader = getCurrentHeaderTemp();

                savelook("nameshadow", $(this).is(':checked') ? "1" : "0", "Name shadow");
            })

            $("#deletelogo").click(function () {
                $.post("HelpdeskLookActions.aspx?action=deletelogo", refreshheader);
                return false;
            });

            // the name and the colours: saved when they change (the colours as #rrggbb)
            $("#name").change(function () { savelook("name", $(this).val()); });
            $(".colorSelect").not("#colorbg, #colorgradient2, #colortext").change(function () { savelook(this.id, colorvalue(this.id)); });

        });
        // the logo: its form (HelpdeskLookActions.aspx?action=hdlogo) uploads in a frame, whose answer calls closeIframe
        $(document).on("click", "#uploadlogo", function (e) {
            e.preventDefault();
            $('<iframe frameborder="0" style="width: 100%;" />').attr("src", this.href).dialog({ modal: true, width: 450, title: $(this).text(),
                buttons: { "Ok": function () { $(this).contents().find("form").submit(); } }, close: function () { $(this).remove(); } });
        });
        function closeIframe() {
            $("iframe").dialog("close");
            refreshheader();
        }
        function savecustomheader(checked) {
            savelook("customheader", checked, "Use custom header");
        }
        // one setting of htbllook, as HelpdeskLookActions.aspx?action=editlook takes it: checkboxes 1/0, the rest a text
        function savelook(id, value, description) {
            $.post("HelpdeskLookActions.aspx?action=editlook", { id: id, color: value, description: description || "" }, function (data) {
                if (data.Error) alert(data.Emsg); else refreshheader();
            }, "json");
        }
        function colorvalue(id) {
            return "#" + $("#" + id).val().replace("#", "");
        }
        // the background (1 single colour, 2 gradient) and the colours the page's colour fields call it with
        function savegradient(headertype) {
            savelook("singlebg", headertype == "1" ? "1" : "0", "Background");
            $.each(["colorbg", "colorgradient1", "colorgradient2", "colortext"], function (i, id) {
                if ($("#" + id).val() != "") savelook(id, colorvalue(id));
            });
        }
        // the header's example, as the saved look draws it
        function refreshheader() {
            $("#headerexample").load("HeaderExample.aspx");
        }
        $(document).ready(refreshheader);
    </script>
</asp:content>
<asp:content contentplaceholderid="MainContent" id="mainbak" runat="Server">
    
    <div class="configbartop">Helpdesk look</div>

    <label><input type="checkbox" id="customheader" data-description="Use custom header" name="customheader" <% if (bool.Parse(look.Rows[0]["customheader"].ToString())) { %>checked="checked"<% } %>/>Use custom header</label>

    <div id="usecustomheader" style="margin-left: 15px; margin-top: 15px; <% if (!bool.Parse(look.Rows[0]["customheader"].ToString())) { %>display: none;<% }%>">
        <div id="headerexample" style="width: 100%;"></div>

        <br/>
        <br/>

        <a href="<%=GARTATRO.General.PathPrefix()%>configuration/HelpdeskLook/HelpdeskLookActions.aspx?action=hdlogo" class="btn" id="uploadlogo"><img width="16" height="16" border="0" style="margin-left: -3px;" src="<%=GARTATRO.General.PathPrefix()%>images/108.png">&nbsp;Select logo</a>
        <a href="#" class="btn" id="deletelogo"><img border="0" style="margin-left: -3px;" src="<%=GARTATRO.General.PathPrefix()%>images/112.png">&nbsp;Delete logo</a>

        <table class="settingstable">
            <tr>
                <td><label for="name">Name:</label></td>
                <td><input type="text" id="name" name="name" value="<%=System.Web.HttpUtility.HtmlEncode(look.Rows[0]["name"])%>" class="lookinput stylish"/></td>
            </tr>
            <tr>
                <td><label for="headertype">Background:</label></td>
                <td>
                    <label><input type="radio" name="headertype" <% if (bool.Parse(look.Rows[0]["singlebg"].ToString())) { %>checked="checked"<% } %> value="1" id="headertype1"/>Single color</label>
                    <label><input type="radio" name="headertype" <% if (!bool.Parse(look.Rows[0]["singlebg"].ToString())) { %>checked="checked"<% } %> value="2" id="headertype2"/>Gradient</label>

                    <label id="singlecolorvalue">Color: <input type="text" class="colorSelect stylish" style="background-color: <%=System.Web.HttpUtility.HtmlEncode(look.Rows[0]["colorbg"])%>; color: <%=System.Web.HttpUtility.HtmlEncode(look.Rows[0]["colorbg"])%>;" id="colorbg" name="colorbg" onchange="$(this).val($(this).val().replace('#', ''));savegradient(document.querySelector('input[name=headertype]:checked').value);"/></label>
                    <label id="gradientcolorsvalues" style="display: none;">Color 1: <input type="text" class="colorSelect stylish" style="background-color: <%=System.Web.HttpUtility.HtmlEncode(look.Rows[0]["colorgradient1"])%>; color: <%=System.Web.HttpUtility.HtmlEncode(look.Rows[0]["colorgradient1"])%>;" id="colorgradient1"/></label>
                    <label>Color 2: <input type="text" class="colorSelect stylish" style="background-color: <%=System.Web.HttpUtility.HtmlEncode(look.Rows[0]["colorgradient2"])%>; color: <%=System.Web.HttpUtility.HtmlEncode(look.Rows[0]["colorgradient2"])%>;" id="colorgradient2" name="colorgradient2" onchange="$(this).val($(this).val().replace('#', ''));savegradient(document.querySelector('input[name=headertype]:checked').value);"/></label>
                </td>
            </tr>
            <tr>
                <td><label for="showname">Show name:</label></td>
                <td><input type="checkbox" id="showname" name="showname" data-description="Show ID.docs" <% if (bool.Parse(look.Rows[0]["showname"].ToString())) { %>checked="checked"<% } %>/></td>
            </tr>
            <tr>
                <td><label for="colortext">Text color:</label></td>
                <td><input type="text" class="colorSelect stylish" style="background-color: <%=System.Web.HttpUtility.HtmlEncode(look.Rows[0]["colortext"])%>; color: <%=System.Web.HttpUtility.HtmlEncode(look.Rows[0]["colortext"])%>;" id="colortext" name="colortext" onchange="$(this).val($(this).val().replace('#', ''));savegradient(document.querySelector('input[name=headertype]:checked').value);" data-description="Text color"/></td>
            </tr>
            <tr>
                <td><label for="fonts">Menu font:</label></td>
                <td>
                    <select id="fonts" style="width: 100%;" data-description="Menu font">
                        <% foreach (System.Drawing.FontFamily family in fontFamilies) { %>
                            <option value="<%=System.Web.HttpUtility.HtmlEncode(family.Name)%>" style="font-family: <%=System.Web.HttpUtility.HtmlEncode(family.Name)%>;" <% if (look.Rows[0]["font"].ToString() == family.Name) { %>selected="selected"<% }%>><%=System.Web.HttpUtility.HtmlEncode(family.Name)%></option>  
                        <% } %>
                    </select>
                    <table>
                        <tr>
                            <td><img src="<%=GARTATRO.General.PathPrefix()%>images/lightbulb.png" width="16" height="16" align="absbottom" />&nbsp;<strong>This header will be shown only for users without access to SmartDeploy Assets.</strong></td>
                        </tr>
                    </table>
                </td>
            </tr>
            <tr>
                <td><label for="nameshadow" title="Warning: transparency effect is not supported by all browsers.">Name shadow:</label></td>
                <td><input type="checkbox" id="nameshadow" name="nameshadow" <% if (bool.Parse(look.Rows[0]["nameshadow"].ToString())) { %>checked="checked"<% } %>/></td>
            </tr>
            <tr>
                <td><label for="selectedtabcolor">Active tab color:</label></td>
                <td><input type="text" class="colorSelect stylish" style="background-color: <%=System.Web.HttpUtility.HtmlEncode(look.Rows[0]["selectedtabcolor"])%>; color: <%=System.Web.HttpUtility.HtmlEncode(look.Rows[0]["selectedtabcolor"])%>;" id="selectedtabcolor"/></td>
            </tr>
            <tr>
                <td><label for="selectedtabtext">Active tab text color:</label></td>
                <td><input type="text" class="colorSelect stylish" style="background-color: <%=System.Web.HttpUtility.HtmlEncode(look.Rows[0]["selectedtabtext"])%>; color: <%=System.Web.HttpUtility.HtmlEncode(look.Rows[0]["selectedtabtext"])%>;" id="selectedtabtext"/></td>
            </tr>
            <tr>
                <td><label for="tabcolor">Inactive tab color:</label></td>
                <td><input type="text" class="colorSelect stylish" style="background-color: <%=System.Web.HttpUtility.HtmlEncode(look.Rows[0]["tabcolor"])%>; color: <%=System.Web.HttpUtility.HtmlEncode(look.Rows[0]["tabcolor"])%>;" id="tabcolor"/></td>
            </tr>
            <tr>
                <td><label for="tabtext">Inactive tab text color:</label></td>
                <td><input type="text" class="colorSelect stylish" style="background-color: <%=System.Web.HttpUtility.HtmlEncode(look.Rows[0]["tabtext"])%>; color: <%=System.Web.HttpUtility.HtmlEncode(look.Rows[0]["tabtext"])%>;" id="tabtext"/></td>
            </tr>
        </table>
    
        <p><img src="<%=GARTATRO.General.PathPrefix()%>images/lightbulb.png" width="16" height="16" align="absbottom" />&nbsp;<strong>Only users without access to Asset Management will have this header.</strong></p>
    </div>

</asp:content>
