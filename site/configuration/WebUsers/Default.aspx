<%@ Page Title="" Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" Inherits="configuration_WebUsers_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="System.Text" %>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server"> 
  <link rel="stylesheet" media="screen" type="text/css" href="<%=GARTATRO.General.PathPrefix()%>css/colorpicker/colorpicker.css" />
  <script type="text/javascript" src="<%=GARTATRO.General.PathPrefix()%>js/colorpicker/colorpicker.js"></script>
  <link rel="stylesheet" type="text/css" href="<%=GARTATRO.General.PathPrefix()%>css/jquery.fancybox.css" />
  <script type="text/javascript" src="<%=GARTATRO.General.PathPrefix()%>js/jquery.fancybox.pack.js"></script>
  <style type="text/css">body .ui-front { z-index: 8100; } /* the jQuery UI dialogs that the website access box opens, above it (fancybox: 8010) */</style>

  <script type='text/javascript'>
      $('body').css('background-image', '');

    $(document).ready(function() {

        $("#editwebsiteaccess").click(function () {
            $.get('WebUserActions.aspx', 'action=changewebsiteaccess', function(data) {
                $.fancybox({
                    'type': 'ajax',
                    'content': data,
                    'width': '450px'
                });
            });
            return false;
        });

        $("#clearwebsiteaccess").click(function () {
            document.getElementById("websiteaccesslist").value = '';
            $.post('WebUserActions.aspx?action=clearwebsiteaccess');
            $('#accessuserslist').empty();
            $('#webaccesseveryone').show();
            $('#clearwebsiteaccess').hide();
            return false;
        });

        $('#showloginheader').click(function() {
            checkloginheader();
        });

        $('#showloginfooter').click(function() {
            checkloginfooter();
        });

        $('#showloginmessage').click(function() {
            checkloginmessage();
        });

        // the custom login page layout: each checkbox (as 0/1), field and the position select saved as it changes, by its column's name
        $(':input[name^=showlogin], :input[name^=login]').change(function () {
            saveloginlayout(this.name, this.type == 'checkbox' ? (this.checked ? 1 : 0) : $(this).val());
        });

        // the login popup message: the checkbox (as 0/1) and the chosen page saved together as either changes
        $('input[name=showbanner], #banner').change(function () {
            $.post('WebUserActions.aspx?action=setbanner', { showbanner: $('input[name=showbanner]').is(':checked') ? 1 : 0, banner: $('#banner').val() },
                function (data) { if (data.Error) popAlertError(data.Emsg); }, 'json');
        });

        $(document).on('click', '#removelogo', function (e) {
            saveloginlayout('loginlogo', '');
            $("#loginlogoexample").attr('src','<%=GARTATRO.General.PathPrefix() %>images/Ralvorix_logo.png'); 
            $("#loginlogoexample").attr('height','70'); 
            return false;
        });

        $(document).on('change', '#ForceHttps', function (e) {
            var value = $(this).is(':checked');
            $.post("<%=GARTATRO.General.PathPrefix()%>configuration/WebUsers/WebUserActions.aspx?action=toggleHttps&value="+value);
                });

                $(document).on('change', '#httpsPort', function (e) {
                    var value = $(this).val();
                    $.post("<%=GARTATRO.General.PathPrefix()%>configuration/WebUsers/WebUserActions.aspx?action=httpsPort&value="+value);
                });

    });

    // the website access dialog (WebUserActions.aspx?action=changewebsiteaccess): groups moved between its lists or typed in; Save
    // posts the current ones (selectedgroups, comma separated) and the page lists them
    $(document).on('click', '#addgroups', function () {
        $('#possiblegroups option:selected').appendTo('#currentgroups');
        if ($('#newgroup').val() != '') $('<option/>').val($('#newgroup').val()).text($('#newgroup').val()).appendTo('#currentgroups');
        $('#newgroup').val('');
        return false;
    });
    $(document).on('click', '#removegroups', function () { $('#currentgroups option:selected').appendTo('#possiblegroups'); return false; });
    $(document).on('click', '#savewebsiteaccess', function () {
        $('#selectedgroups').val($('#currentgroups option').map(function () { return this.value; }).get().join(','));
        $.post('WebUserActions.aspx?action=changewebsiteaccess', $('#changewebsiteaccessfrm').serialize(), function (data) {
            if (data.Error) { popAlertError(data.Emsg); return; }
            $('#accessuserslist').empty();
            $.each(data.AddedRows, function (i, row) { $('<li/>').html(row[0]).attr('title', $('<div/>').html(row[0]).text()).appendTo('#accessuserslist'); });
            $('#websiteaccesslist').val($('#selectedgroups').val());
            $('#webaccesseveryone').toggle(data.AddedRows.length == 0);
            $('#clearwebsiteaccess').toggle(data.AddedRows.length > 0);
            $.fancybox.close();
        }, 'json');
        return false;
    });
    // the dialog's refresh: the Windows/AD groups scanned again, then the dialog again
    function reloadGroups() {
        $('#refreshinggroups').show();
        $.post('WebUserActions.aspx?action=refreshadgroups', function () { $('#editwebsiteaccess').click(); });
    }
    // the dialog's help on its warnings (the groups marked data-uac: administrator groups, SetADDomains)
    function createResolutionSetupDialog() {
        CustomAlert('Administrator groups (Administrators, Domain Admins, Enterprise Admins, Schema Admins) are marked: with User Account Control on, their members are not seen as members of the group; give access to another group.', 'Warnings');
    }

    function saveloginlayout(name, value) {
        $.post('WebUserActions.aspx?action=loginlayout', { name: name, value: value }, function (data) { if (data.Error) popAlertError(data.Emsg); }, 'json');
    }

    function showloginheaderpreview(row){
        $('#loginheadercustomizationcontainer').replaceWith('<div id="loginheadercustomizationcontainer" style="width: 350px; height: ' + row[1] + 'px; margin-top: 5px; background: ' + (row[2] != '' ? ('url(<%=GARTATRO.General.PathPrefix()%>customdata/' + row[2] + ') repeat') : row[3]) + ';"><img id="loginlogoexample" height="' + row[1] + '" alt="" src="<%=GARTATRO.General.PathPrefix()%>customdata/' + row[0] + '" /></div>');
    }

    function checkloginheader(){
        if($('#showloginheader').is(':checked')){
            $('#loginheadercustomizationcontainer').show(); 
        }else{
            $('#loginheadercustomizationcontainer').hide(); 
        }
    }

    function checkloginfooter(){
        if($('#showloginfooter').is(':checked')){
            $('#loginfootercustomizationcontainer').show(); 
        }else{
            $('#loginfootercustomizationcontainer').hide(); 
        }
    }

    function checkloginmessage(){
        if($('#showloginmessage').is(':checked')){
            $('#loginmessagecustomizationcontainer').show(); 
        }else{
            $('#loginmessagecustomizationcontainer').hide(); 
        }
    }
    
    
</script>
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
  <div class="configbartop">WebServer Security</div>
  <table border="0" cellspacing="4" cellpadding="4" id="serverinfotbl">
    <tr>
      <td valign="top" style="width:110px;"><strong>WebServer:</strong></td>
      <td class="stippel"> <% if (GARTATRO.Strings.InStr(Environment.CommandLine.ToLowerInvariant(), "iisexpress.config") != -1) { %>IIS Express<% } else { %><%=HttpUtility.HtmlEncode(Request.ServerVariables["SERVER_SOFTWARE"])%><% } %></td>
    </tr>
    <tr>
      <td valign="top"><strong>Authentication:</strong></td>
      <td class="stippel"><% if (Request.IsAuthenticated) { %>
       User was authenticated successfully using Windows authentication (integrated mode)
     <% } else { %>
      <table border="0" cellspacing="2" cellpadding="2">
        <tr>
          <td>Could not authenticate user using Windows authentication. You will only be able to access this webserver by using your normal Websites login details.
       <% if (GARTATRO.Strings.InStr(Environment.CommandLine.ToLowerInvariant(), "iisexpress.config") != -1) { %>
   <a href="http://docs.example/kb/30/How-to-enable-authentication-for-IIS-Express..html" target="_blank">Learn how to enable integrated authentication for IIS Express.</a>
   <% } else if (GARTATRO.Strings.InStr(Request.ServerVariables["SERVER_SOFTWARE"].ToLowerInvariant(), "microsoft-iis") != -1) { %>
           <a href="http://docs.example/kb/31/How-to-enable-authentication-for-IIS..html" target="_blank">Learn how to enable integrated authentication for 
           <%=HttpUtility.HtmlEncode(Request.ServerVariables["SERVER_SOFTWARE"])%></a>
          <% } else { %>
          <a href="http://docs.example/kb/32/How-to-enable-authentication-for-Ultidev..html" target="_blank">Learn how to enable integrated authentication for Ultidev Webserver</a>
          <% } %></td>
        </tr>
      </table
      ><% } %>
 </td>
    </tr>
    <% if (!Request.IsAuthenticated) { %>
    <tr>
      <td valign="top"><strong>Administrator login:</strong></td>
      <td class="stippel"><table border="0" cellspacing="2" cellpadding="2">
        <tr>
          <td><input name="adminlogin" type="checkbox" class="checkbox" id="adminlogin", 
            <% if (bool.Parse(config.Rows[0]["adminlogin"].ToString())) { %>checked="checked"<% } %> /></td>
          <td>Enable the local website administrator login. This login will always work regardless of the WebUser authentication settings.</td>
        </tr>
      </table></td>
    </tr>
    <% } if (GARTATRO.Strings.InStr(Environment.CommandLine.ToLowerInvariant(), "iisexpress.config") != -1) { %>
    <tr>
      <td valign="top" ><strong>HTTPS:</strong></td>
      <td class="stippel"><table border="0" cellspacing="2" cellpadding="2">
        <tr>
          <td><input name="ForceHttps" type="checkbox" class="checkbox" id="ForceHttps", 
            <% if (bool.Parse(config.Rows[0]["ForceHttps"].ToString())) { %>checked<% } %> /></td>
          <td>Force https when configured<img alt="" src="<%= GARTATRO.General.PathPrefix() %>images/lightbulb.png" width="16" height="16" align="absbottom" style='margin-left: 10px'/> <span style="color:#3300FF">Restart your webserver to make this go in effect.</span></td>
        </tr>
      </table></td>
    </tr>
    <% } %>
    <tr>
      <td valign="top" ><strong>Website access:</strong></td>
      <td class="stippel"><table border="0" cellspacing="2" cellpadding="2">
        <tr>
          <td>
                <% string[] Access = WebsiteAccess.Trim().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries); %>
                <span id="webaccesseveryone" style="color: #009900; width: 500px; float: left; <% if (Access.Length > 0) { %>display: none;<% } %>">Access to everyone</span>
                <ul style="list-style: none; padding: 0px; margin: 0px; float: left; width: 500px; max-height: 350px; overflow-x: hidden; overflow-y: auto;" id="accessuserslist">
                    <% foreach (string user in Access) { %>
                        <li title="<%=HttpUtility.HtmlEncode(user)%>"><%=HttpUtility.HtmlEncode(user)%></li>
                    <% } %>
                </ul>
                <input type="hidden" id="websiteaccesslist" value="<%: WebsiteAccess %>" />
                <a href="" class="btn" style="float: left; margin-left: 10px;" id="editwebsiteaccess"><img width="14" height="14" src="<%= GARTATRO.General.PathPrefix() %>images/page_white_world.png">&nbsp;Edit</a>
                <a href="" class="btn" style="float: left; margin-left: 10px; <% if (Access.Length == 0) { %>display: none;<% } %>" id="clearwebsiteaccess"><img width="14" height="14" src="<%=GARTATRO.General.PathPrefix()%>images/resetSecuritySettings.png">&nbsp;Reset</a>
            <span id="warningcontainer" style="float: left; width: 100%; margin-top: 5px; color: #ff3300; font-weight: normal; font-size: 14px;"><img width="16" height="16" align="absbottom" border="0" src="<%= GARTATRO.General.PathPrefix() %>images/warning.png">&nbsp;It is normal to lose your website access.<br/>Only users with login details or users that have been given explicit access by the administrator can access this website.</span>
        </td>
        </tr>
      </table><img alt="" src="<%= GARTATRO.General.PathPrefix() %>images/resetSecuritySettings.png" width="350"/></td>
    </tr>
  </table> 
  <% if (!System.Web.HttpContext.Current.User.Identity.IsAuthenticated) { %>
  <div class="configbar">Custom login page layout</div>
        <img alt="" src="<%=GARTATRO.General.PathPrefix()%>images/question-button.png" width="16" height="16" align="absbottom" /> <b>Note:</b> This is a premium feature. You need to have a valid premium token in the 'Managemnet' tab to use it. This premium feature is not necessary for security.

    <table border="0" cellspacing="2" cellpadding="4">
      <tr>
        <td colspan="3"><div style="float: left; border: 1px solid #cccccc; width: 697px; height: auto; margin-top: 10px; font-weight: normal; line-height: 19px;">
<input name="showloginheader" type="checkbox" class="checkbox" id="showloginheader", <% if ((bool)customlayout["showloginheader"]) { %>checked="checked"<% } %> />
<label style="float: left" for="showloginheader">Show the login page header (per default this will overwrite the website logo)</label>
<div id="loginheadercustomizationcontainer" style="<% if (!(bool)customlayout["showloginheader"]) { %>display: none; <% } %>width: 350px; height: <%= customlayout["loginheaderheight"] %>px; margin-top: 5px; background: <% if (customlayout["loginheaderimg"].ToString() != "") { %> url(<%=GARTATRO.General.PathPrefix()%>customdata/<%=HttpUtility.UrlEncode(customlayout["loginheaderimg"].ToString())%>) repeat<% } else { %><%= customlayout["loginheadercolor"] %><% } %>;"><img id="loginlogoexample" height="<%= customlayout["loginheaderheight"] %>" alt="" src="<%=GARTATRO.General.PathPrefix()%>customdata/<%=HttpUtility.HtmlEncode(customlayout["loginlogo"])%>" />
<a id="removelogo" href="" class="btn" style="float: right; margin-right: 10px; margin-top: 10px;">&nbsp;Reset</a>
</div>
<div style="float: left; width: 536px; background: #dbdfea; margin-top: 5px; padding: 10px; font-weight: normal; border: 1px solid #d3d3d3; line-height: 16px;">
<table border="0" width="100%">
<tr><td width="200">Logo</td><td width="200">Header height</td></tr>
<tr><td><%=HttpUtility.HtmlEncode(customlayout["loginlogo"])%></td><td><%=HttpUtility.HtmlEncode(customlayout["loginheaderheight"])%></td></tr>
<tr><td width="200">Header image</td><td width="200">Header color</td></tr>
<tr><td><%=HttpUtility.HtmlEncode(customlayout["loginheaderimg"])%></td><td><%= customlayout["loginheadercolor"] %></td></tr>
</table>
Please upload a .jpg or .png image below, or enter an .html color code below.<br/>
<input style="width: 250px; float: left;" class="textbox" maxlength="10000" type="text" name="loginheaderimg" id="loginheaderheadersrc" value="" ReadOnly="true" /> 
<a href="" issys="false" class="btn" id="uploadwallpaper2" style="margin-left: 5px;">&nbsp;Upload</a>
<input style="width: 150px; float: left; margin-left: 5px;" class="textbox" type="text" name="loginheadercolor" value="" />
<br/>Please note that the uploadable image will be stretched in the width.
</div>
<br/>
<input style="margin-top: 10px;" name="showloginfooter" type="checkbox" class="checkbox" id="showloginfooter", <% if ((bool)customlayout["showloginfooter"]) { %>checked="checked"<% } %> />
<label style="float: left" for="showloginfooter">Show the login page footer (per default this will show the logo of most Ralvorix editions)</label>
<div id="loginfootercustomizationcontainer" style="<% if (!(bool)customlayout["showloginfooter"]) { %>display: none;<% } %>padding: 0px 5px; font-weight: normal; line-height: <%= customlayout["loginfooterheight"] %>px; height: <%= customlayout["loginfooterheight"] %>px; margin-top: 5px; background: <% if (customlayout["loginfooterimg"].ToString() != "") { %>url(<%=GARTATRO.General.PathPrefix()%>customdata/<%=HttpUtility.UrlEncode(customlayout["loginfooterimg"].ToString())%>) repeat<% } else { %><%= customlayout["loginfootercolor"] %><% } %>; color: <%= customlayout["loginfootertextcolor"] %>;"><%= customlayout["loginfootertext"] %></div>
<div style="float: left; width: 536px; background: #dbdfea; margin-top: 5px; padding: 10px; font-weight: normal; border: 1px solid #d3d3d3; line-height: 16px;">
<table border="0" width="100%">
<tr><td colspan="2">Text to be shown</td></tr>
<tr><td colspan="2"><%= customlayout["loginfootertext"] %></td></tr>
<tr><td width="200">Text color</td><td width="200">Footer height</td></tr>
<tr><td><%= customlayout["loginfootertextcolor"] %></td><td><%= customlayout["loginfooterheight"] %></td></tr>
<tr><td width="200">Footer image</td><td width="200">Footer color</td></tr>
<tr><td><%=HttpUtility.HtmlEncode(customlayout["loginfooterimg"])%></td><td><%= customlayout["loginfootercolor"] %></td></tr>
</table>
Please upload a .jpg or .png image below, or enter an .html color code below.<br/>
<input maxlength="10000" style="width: 250px; float: left;" class="textbox" type="text" name="loginfooterimg" id="loginfooterimgsrc" value="" ReadOnly="true" />
<a href="" issys="false" class="btn" id="uploadwallpaper3" style="margin-left: 5px;">&nbsp;Upload</a>
<input style="width: 150px; float: left; margin-left: 5px;" class="textbox" type="text" name="loginfootercolor" id="showloginfootercolor" value="" />
<br/>Please note that the uploadable image will be stretched in the width. If no image has been selected, the loginfootercolor option will be used. <br/><input maxlength="10000" style="float: left; width: 250px;" class="colorcode textbox" type="text" name="loginfootertextcolor" id="loginfootertextcolor" value="" />
</div>
<br/>
<input style="margin-top: 10px;" name="showloginmessage" type="checkbox" class="checkbox" id="showloginmessage", <% if ((bool)customlayout["showloginmessage"]) { %>checked="checked"<% } %> />
<label style="float: left" for="showloginmessage">Show the message above the login panel</label>
<div id="loginmessagecustomizationcontainer" style="<% if (!(bool)customlayout["showloginmessage"]) { %>display: none; <% } %>font-weight: normal; padding: 5px; max-width: 500px; float: left; color: <%= customlayout["loginmessagecolor"] %>; background-color: #fff; border: 1px solid #555; box-shadow: 2px 2px 3px #778;"><%= customlayout["loginmessage"] %></div>
<div style="float: left; width: 536px; background: #dbdfea; margin-top: 5px; padding: 10px; font-weight: normal; border: 1px solid #d3d3d3; line-height: 16px;">
Adjust the message below. You can use html code and div tags to make your message(s) look better.
<textarea id="loginmessage" name="loginmessage" rows="3" style="width: 500px; max-width:500px;height:80px;max-height:80px;" class="textbox"><%= customlayout["loginmessage"] %></textarea><br/>
Enter a hex color code below for the pop-up message background or text color: <input style="float: left; width: 250px; margin-left: 5px;" class="colorcode textbox" type="text" type="text" name="loginmessagecolor" id="loginmessagecolor" value="<%= customlayout["loginmessagecolor"] %>" />
<br/>
<input type="text" id="messagebackgroundpreview" value="Message background color preview" style="width: 600px; text-decoration: underline; font-weight: bold; height: 45px; font-size: 22px; margin: 5px 0px; padding: 5px; text-align: center; border: 0px solid #fff; background-color: #fff;" readonly="readonly" disabled="disabled" />
<br />
Select the position of this pop-up message: <select class="textbox" name="loginmessageposition" id="loginmessageposition">
<option value="1" <% if (customlayout["loginmessageposition"].ToString() == "1") { %>selected="selected"<% } %> data-content="<img width='16' height='16' align='absbottom' src='<%=GARTATRO.General.PathPrefix()%>images/document-hf-select.png'>&nbsp;Top">Top</option>
                        <option value="2" <% if (customlayout["loginmessageposition"].ToString() == "2") { %>selected="selected"<% } %> data-content="<img width='16' height='16' align='absbottom' src='<%=GARTATRO.General.PathPrefix()%>images/document-hf-select-footer.png'>&nbsp;Bottom">Bottom</option>
                    </select>
                </td>
            </tr>
        </table>
    <% } %>
  
  <br class="clear"/>
  <div class="configbar">Login popup message</div>
    <img src="<%=GARTATRO.General.PathPrefix()%>images/question-button.png" width="16" height="16" align="absbottom" /> <a style="font-size: 14px; cursor: pointer; cursor: hand" onclick="$.fancybox({'type':'inline', 'content':'<font style=\'float: left; font-size: 14px; line-height: 20px; margin:10px 20px 0px 0px;\' color=#ff0000><b>NOTE: This will only be shown on the login page. It is used to show information to users that are <u>not</u> logged in. For specific info to authenticated users please see the &lsquo;Customization -&gt; Reports and Index pages&rsquo; below.</b></font>', 'width':'auto', 'height':'auto', maxWidth: 800}); event.cancelBubble=true; return false;">Help</a>
    <div style="font-weight: normal; line-height: 21px; margin-top: 5px;">
        <table>
            <tr>
                <td><input class="checkbox" name="showbanner" type="checkbox" , <% if (bool.Parse(config.Rows[0]["showbanner"].ToString())) { %>checked="checked"<% } %>/></td>
            <td><label for="showbanner">Show this page when a user enters the website:</label></td>
            <td>
                <% IEnumerable<string> customfiles = System.IO.Directory.GetFiles(HttpContext.Current.Server.MapPath("~/") + "customdata", "*.*").Where(s => s.EndsWith(".aspx") || s.EndsWith(".html")); %>
                <select id="banner" name="banner">
                    <option value="">None selected...</option>
                    <% foreach (string banner in customfiles)
                       {
                           if (banner != "")
                           {
                               string[] files = banner.Split('\\', '/');
                               string name = files[files.Length - 1]; %>
                        <option value="<%= name %>" <% if (name == config.Rows[0]["banner"].ToString()) { %>selected="selected"<% } %>><%= name %></option>
                    <% }
                       } %>
                    </select> 
                </td>
            </tr>
        </table>
    </div>
  <br/><div class="configbar">Logged in users</div>
<table class="stippel" border="0" cellspacing="1" cellpadding="4" style="margin-top: 5px;">
        <thead>
            <tr>
                <th></th>
                <th nowrap=""></th>
                <th nowrap=""></th>
                <th nowrap="">IP / Login</th>
            </tr>
        </thead>
        <tbody>
            <% foreach (KeyValuePair<string, GARTATRO.WebUser> keyvalue in sessions)
               {
                   string groups = "Windows groups: \n";
                   foreach (string group in keyvalue.Value.WindowsGroups)
                   {
                       groups = groups + "\t" + group + "\n";
                   } %>
                <tr>
                    <td class="dummy"></td>
                    <td class="lock"><img src="<%=GARTATRO.General.PathPrefix() %>images/user-white.png" width="16" height="16"  title="<%=HttpUtility.HtmlEncode(groups)%>"/></td>
                    <td class="lock">
                        <% if (keyvalue.Value.UserDomain != ".." || keyvalue.Value.UserName != "Unauthenticated") { %>
                            <a href="<%=GARTATRO.General.PathPrefix() %>User.aspx?username=<%=HttpUtility.UrlEncode(keyvalue.Value.UserName)%>&userdomain=<%=HttpUtility.UrlEncode(keyvalue.Value.UserDomain)%>" class="popup" rel="u||<%=HttpUtility.UrlEncode(keyvalue.Value.UserDomain)%>||<%=HttpUtility.UrlEncode(keyvalue.Value.UserName)%>" style="color: #0084B4;" title="<%=HttpUtility.HtmlEncode(groups)%>"><%=HttpUtility.HtmlEncode(keyvalue.Value.Displayname)%></a>
                        <% } else { %>
                            <span>Built-in Admin</span>
                        <% } %>
                    </td>
                    <td class="lock"><%=HttpUtility.HtmlEncode(keyvalue.Value.IP)%></td>
                    <% StringBuilder levels = new StringBuilder();
                       foreach (GARTATRO.Enums.Permission role in keyvalue.Value.WebRoles)
                       {
                           levels.Append(GARTATRO.WebUser.GetPermissionDescription(role) + ", ");
                       } %>
                    
                    <td class="lock" style="max-width: 1000px; overflow: hidden; text-overflow: ellipsis" title="<%=levels.ToString().TrimEnd(' ', ',')%>">
                        <%=HttpUtility.HtmlEncode(levels.ToString().TrimEnd(' ', ','))%>
                    </td>
                   
                </tr>
            <% } %>
        </tbody>
    </table>
    </asp:Content>
