<%@ Page Language="C#" MasterPageFile="~/Scanning/Scanning.master" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="Scanning_ScanningMethods_ScanServer" EnableEventValidation="false" EnableViewState="false" ResponseEncoding="utf-8" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.Linq" %>

<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="Server">
     <title>Scanning Methods | Scanning</title>
    <% if (!IsPostBack)
        {
        %> 
            <script type="text/javascript">            
                $(function(){
                    <% if (GARTATRO.User.Current().License.AboveAssetLimit(licensedAssets)) { %>
                    popAlertInfo("<div class=message><img src='Scanning/ScanningMethods/text_float_44x40.png' />You have exceeded your total asset count. Scanning has been disabled. To scan again, please review your license <a style='text-decoration:underline;' href='<%=GARTATRO.General.PathPrefix()%>configuration/Default.aspx'> here </a></div>" , 'Maximum asset count', '');    
                <% } %>
                    
                    $(".ShowIPSchedule").live('click',function () {
                            if($(this).attr("rel") == "0") {
                                $("#" + this.rel + " .ShowIPSchedule").html("<img width='9' height='9' src='<%=GARTATRO.General.PathPrefix()%>images/collapse.gif' style='padding-top:1px'\/>&nbsp;Show schedule");
                    $(this).html('<img width="10" height="10" style="padding-top:2px" src="<%=GARTATRO.General.PathPrefix()%>images/cal.png">&nbsp;Hide All Schedules');
                } else {
                    $("#" + this.rel + " .ShowIPSchedule").html("<img width='9' height='9' src='<%=GARTATRO.General.PathPrefix()%>images/collapse.gif' style='padding-top:1px'\/>&nbsp;Hide schedule");
                    $(this).html('<img width="10" height="10" style="padding-top:2px" src="<%=GARTATRO.General.PathPrefix()%>images/cal.png">&nbsp;Hide Schedule');
                            }
                    });
      
                    $(".ShowIPOptions").live('click',function () {
                            if($(this).attr("rel") == "0") {
                                $("#" + this.rel + " .ShowIPOptions").html("<img width='9' height='9' src='<%=GARTATRO.General.PathPrefix()%>images/collapse.gif' style='padding-top:1px'\/>&nbsp;Show options");
                    $(this).html('<img width="10" height="10" style="padding-top:2px" src="<%=GARTATRO.General.PathPrefix()%>images/cal.png">&nbsp;Hide All options');
                } else {
                    $("#" + this.rel + " .ShowIPOptions").html("<img width='9' height='9' src='<%=GARTATRO.General.PathPrefix()%>images/collapse.gif' style='padding-top:1px'\/>&nbsp;Hide options");
                    $(this).html('<img width="10" height="10" style="padding-top:2px" src="<%=GARTATRO.General.PathPrefix()%>images/cal.png">&nbsp;Hide Options');
                            }
                    });

                    $(".delserver").live('click',function () {
                
                        var ScanningTarget = $(this).attr("href");
                        var objToRemove = $(this)
                        
                        popAlertQuestion(ScanningTarget,"Delete server", function(data) {
                            var json = $.parseJSON(data);
                            if(!json.Error) {
                                ShowLoading();
                                objToRemove.parent().parent().remove();
                                $("#ScanServerBlock").triggerHandler('reload');
                                HideLoading();        
                            } else {
                                popAlertError(json.Emsg);
                            }
                        },'auto');
                        return false; // asked first, not followed
                    });

                    // a server's link (data-toggle-remote: ScanServer.aspx, this page's own class, which reads its server as ?Server=) shows that
                    // server's scanning methods: this page for it, whose script is that server's; the block's reload (after Delete) shows the first server left
                    $("#ScanServerBlock").on("reload", function (e, server) { location.href = "Default.aspx" + (server ? "?Server=" + encodeURIComponent(server) : ""); });
                    $("#multiplescanservers a[data-toggle-remote]").click(function () { $("#ScanServerBlock").triggerHandler("reload", [this.rel]); return false; });
                    

            
                    $("#scanninglist li").click(function () {
        <% if (GARTATRO.User.Current().License.AboveAssetLimit(licensedAssets)) { %>
                    popAlertInfo("<div class=message><img src='Scanning/ScanningMethods/text_float_44x40.png' />You have exceeded your total asset count. Scanning has been disabled. To scan again, please review your license <a style='text-decoration:underline;' href='<%=GARTATRO.General.PathPrefix()%>configuration/Default.aspx'> here </a></div>" , 'Maximum asset count', '');    
                    
        <% } else { %>

        var source = "";
        var scanid = $(this).attr('id');
        switch (scanid) {
            case "ActiveScanning":
                source="ScanningServerActions.aspx?action=scanactivescanning&Servername=<%:Scanserver%>";
                break;
            case "Workgroupscanning":
                source="ScanningServerActions.aspx?action=scanworkgroup&Servername=<%:Scanserver%>";
                break;
            case "IPRangeScanning":
                source="ScanningServerActions.aspx?action=scaniprange&Servername=<%:Scanserver%>";
                break;
            case "AssetGroupScanning":
                source="ScanningServerActions.aspx?action=scanassetgroup&Servername=<%:Scanserver%>";
                break;
            case "AssetTypeScanning":
                source="ScanningServerActions.aspx?action=scanassettype&Servername=<%:Scanserver%>";
                break;
            case "AssetReportScanning":
                    source="ScanningServerActions.aspx?action=scanassetreport&Servername=<%:Scanserver%>";
                break;
            case "WindowsComputerScanning":
                source="ScanningServerActions.aspx?action=scanwindowscomputer&Servername=<%:Scanserver%>";
                break;
            case "ADComputerPathScanning":
                source="ScanningServerActions.aspx?action=scancomputerpath&Servername=<%:Scanserver%>";
                break;
            case "ADUserPathScanning":
                    source="ScanningServerActions.aspx?action=scanuserpath&Servername=<%:Scanserver%>";
                break;
            case "EventlogComputerScanning":
                source="ScanningServerActions.aspx?action=scaneventlogcomputer&Servername=<%:Scanserver%>";
                break;
            case "EventlogADPathScanning":
                source="ScanningServerActions.aspx?action=scaneventlogpath&Servername=<%:Scanserver%>";
                break;
        }

                        $.post(source, {
                            popup: true
                        }, function (data) {
                            var json = $.parseJSON(data);
                            
                            if(!json.Error) {
                                popAlertInfo(data);
                            }
                            else
                            {
                                popAlertError(data);
                            }
                        });                
        <% } %>
                        return false; // the item's click ends here, not at the Scan Now link around the list
                    });

                    // Scan Now's own click: the add scanning target dialog of its href, the targets reloaded after a save
                    $("#addnewscanningtarget").click(function () {
                        popEditForm($(this).attr("href"), $(this).attr("rel"), function (data) {
                            var json = $.parseJSON(data);
                            if (!json.Error) $("#scanningtargetsdiv").load("ScanningTargets.aspx?Server=<%= HttpUtility.UrlEncode(Scanserver)%>", updateForm); else popAlertError(json.Emsg);
                        });
                        return false;
                    });

                    // Enable All: the actions enable every target of the server (enableallscanningtargets), and the list is shown again
                    $("#enableallscanningtargets").click(function () {
                        $.get(this.href, function () { $("#scanningtargetsdiv").load("ScanningTargets.aspx?Server=<%= HttpUtility.UrlEncode(Scanserver)%>", updateForm); });
                        return false;
                    });

                    // Enable scanning on all domain controllers: the actions make each domain controller listed below a Windows Computer target
                    // (enableDCasScanningTarget), and the list is shown again
                    $("#enableAllDcScanningBtn").click(function () {
                        $.get(this.href, function () { $("#scanningtargetsdiv").load("ScanningTargets.aspx?Server=<%= HttpUtility.UrlEncode(Scanserver)%>", updateForm); });
                        return false;
                    });

                    // Configure Domain Scanning Commands: the upload form of scanning text (addscanningtext) in a dialog, its file posted into the
                    // dialog's frame; the answer hands the file's targets to closeIframe, or shows the form again with its error
                    $("#addScanningText").click(function () {
                        popEditForm(this.href, this.title, function (data) {
                            var error = /color: red;">([^<]+)</.exec(data);
                            if (error) popAlertError(error[1]);
                        });
                        return false;
                    });
                    // the uploaded text's targets (one a row) queued for scanning on this server (exectext, pinged first), its answer shown
                    window.closeIframe = function (json) {
                        var targets = $.map(json.AddedRows, function (row) { return row.join("\n"); }).join("\n");
                        $.post("ScanningServerActions.aspx?action=exectext&ping=1&scanningserver=<%= HttpUtility.UrlEncode(Scanserver)%>", { scanningtext: targets }, function (answer) { popAlertInfo(answer); });
                    };

                    // Expand All Schedules / options: each row's schedule or options shown, where the list shows them
                    $(".expandschedules, .expandoptions").click(function () {
                        $("#scanningtargets a." + ($(this).hasClass("expandschedules") ? "showschedule" : "showoptions")).next().show();
                        return false;
                    });
        
                    updateForm();
                    
                    $(".editPrefDomainController").live('click',function () {
                        var row = $(this).closest("tr");
                        var index = $(this).parent().parent().children().filter('[class*="dummy"]').html();
                        var url = "<%= GARTATRO.General.PathPrefix() %>Scanning/ScanningMethods/ScanningServerActions.aspx?action=EditPreferredDomainController&id=" + escape(index);
                        popEditForm(url, "Edit domain controller", function(data) {
                            var json = $.parseJSON(data);
                            if(!json.Error) {
                                row.children("[axis=dns]").html(json.AddedRows[0][1]).next().html(json.AddedRows[0][2]); // the saved DNS and NetBIOS
                                ShowLoading();
                                $("#scanningtargetsdiv").load("ScanningTargets.aspx?Server=<%= HttpUtility.UrlEncode(Scanserver)%>" , function () {
                                    updateForm();    
                                });
                                HideLoading();
                            } else {
                                popAlertError(json.Emsg);
                            }
                        },400);
                    });

                    // the list's last row (id -1): the Add domain controller dialog (AddPreferredDomainController), the answer's row (id, DNS, NetBIOS,
                    // its edit and delete links) put above it; a double click opens it once
                    $(".DoulbeClickTable tr.dummy:last").click(function (e) {
                        if (e.originalEvent && e.originalEvent.detail > 1) return;
                        var row = $(this);
                        popEditForm("<%= GARTATRO.General.PathPrefix() %>Scanning/ScanningMethods/ScanningServerActions.aspx?action=AddPreferredDomainController&Servername=<%=HttpUtility.UrlEncode(Scanserver)%>", "Add domain controller", function (data) {
                            var json = $.parseJSON(data), cells = json.AddedRows[0];
                            if (json.Error) return popAlertError(json.Emsg);
                            row.before("<tr><td><img src='<%=GARTATRO.General.PathPrefix()%>images/domain.gif'/></td><td class='dummy' axis='id'>" + cells[0] + "</td><td class='lock' axis='dns'>" + cells[1] +
                                "</td><td class='lock' axis='netbios'>" + cells[2] + "</td><td>" + cells[3] + "</td><td>" + cells[4] + "</td></tr>");
                        });
                    });
            
                    $('#addScanningExclusionBtn').click(function () {
                        popEditForm("<%: GARTATRO.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=acteditexclusion&Servername=<%=HttpUtility.UrlEncode(Scanserver)%>", "Add exclusion", function (data) {
            var json = $.parseJSON(data);
            if(!json.Error) {
                ShowLoading();
                $("#exclusionsWrapper").load("<%=GARTATRO.General.PathPrefix()%>Scanning/ScanningMethods/ScanningExclusions.aspx?server=<%=HttpUtility.UrlEncode(Scanserver)%>" , function () {
                           
                                });
                                HideLoading();
                            } else {
                                popAlertError(json.Emsg);
                            }
                        },420);
                        return false;
                    });

                    $("#importBtn").click(function () {
                        popEditForm("<%: GARTATRO.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=loadimportranges&Servername=<%=HttpUtility.UrlEncode(Scanserver)%>", "Import IP Ranges", function (data) {
                            var json = $.parseJSON(data);
                            if (!json.Error) {
                                $("#scanningtargetsdiv").load("ScanningTargets.aspx?Server=<%= HttpUtility.UrlEncode(Scanserver)%>", function () {
                                    updateForm();
                                });
                            } else {
                                popAlertError(json.Emsg);
                            }
                        });
                        return false;
                    });

                    $('#exclusionsWrapper a').live('click', function (e) { // the list's links, reloaded ones too
                        e.preventDefault();
                    
                        // the exclusion's servers and comments (editExclusionfrm, saved by changeExclusionServers), by its type and target
                        popEditForm("<%: GARTATRO.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=changeExclusionServers&type=" + $(this).closest("tr").find("img.delExclude").data("type") + "&target=" + escape($(this).attr('rel')), "Edit exclusion", function(data) {
                            var json = $.parseJSON(data);
                            if(!json.Error) {
                                ShowLoading();
                                $("#exclusionsWrapper").load("<%=GARTATRO.General.PathPrefix()%>Scanning/ScanningMethods/ScanningExclusions.aspx?server=<%=HttpUtility.UrlEncode(Scanserver)%>", function () {
                           
                                });
                                HideLoading();
                            } else {
                                popAlertError(json.Emsg);
                            }
                        },420);
                    });

                    // an exclusion's delete icon: the delete form (delExclude) for its type and target (an ignored event's IgnoreID, which it reads as eventid), whose Ok deletes it
                    $("#exclusionsWrapper").on("click", "img.delExclude", function () {
                        var target = encodeURIComponent($(this).closest("tr").find("[rel]").attr("rel"));
                        popEditForm("<%: GARTATRO.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=delExclude&Servername=<%=HttpUtility.UrlEncode(Scanserver)%>&type=" + $(this).data("type") + "&target=" + target + "&eventid=" + target, "Delete exclusion", function (data) {
                            var json = $.parseJSON(data);
                            if (json.Error) popAlertError(json.Emsg); else $("#exclusionsWrapper").load("<%=GARTATRO.General.PathPrefix()%>Scanning/ScanningMethods/ScanningExclusions.aspx?server=<%=HttpUtility.UrlEncode(Scanserver)%>");
                        });
                    });

                    $("a[rel=delPrefDomainController]").live('click',function () {
                        var row = $(this).closest("tr");
                        var index = $(this).parent().parent().children().filter('[class*="dummy"]').html();
                        var url = "<%: GARTATRO.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=delPrefDomainController&id=" + escape(index) + "&dns=" + escape(row.children("[axis=dns]").text());
                        popAlertQuestion(url, "Delete domain controller", function () {
                            row.remove();
                        },'auto');
                        return false;
                    });

                }) 
            </script>
  
            <style type="text/css">
                .expand_collapse img
                {
                    margin-top:4px;
                }
                #divOverUsedLicense{
                    display:none;
                }
                .config .expandable_div ul
                {
                    padding:0;
                    margin:0;
                }

                .config .expandable_div ul li
                {
                    list-style-type:none;
                    display:block;
                    padding:2px 12px;
                    padding-left:5px;
                }

                .config .expandable_div ul li:hover
                {
                    background-color:#ebf3ff;
                }

               .config .expandable_div ul li img
               {
                    position:relative;
                    top:3px;
               }

                .config .expandable_div ul li a
                {
                    color:#000;
                    text-decoration:none;
                }
            <% if (Servers.Rows.Count == 1) { %>
                .excludeMultipleServers {
                    display: none;
                }
            <% } %>
    </style>
    
    
    
    <% } %>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="Server">
    <script  type="text/javascript" language="javascript">
        // the loading box shown and hidden plainly (jQuery Tools' overlay, which these called, is served nowhere)
        function ShowLoading() {
            $("#loading-popup").show();
        };

        function HideLoading() {
            $("#loading-popup").hide();
        };

        // updateForm (defined nowhere): called when the scanning targets list is (re)loaded into #scanningtargetsdiv, to set up
        // its form: a target's Enabled box (CHKactaddscanningtarget), edit link and delete icon (actDelScanTarget), sent with its type's
        // name and what finds it (the row's data-uniqueinfo), as the actions read them
        function updateForm() {
            var target = function (element) {
                var row = $(element).closest("tr");
                return { TargetName: row.children("[axis=type]").text(), UniqueInfo: row.attr("data-uniqueinfo"), ScanServer: "<%= HttpUtility.JavaScriptStringEncode(Scanserver) %>", Servername: "<%= HttpUtility.JavaScriptStringEncode(Scanserver) %>" };
            };
            $("#scanningtargets .checkenabled").change(function () {
                $.post("ScanningServerActions.aspx?action=CHKactaddscanningtarget", $.extend(target(this), { Enabled: this.checked ? 1 : 0 }));
            });
            // its edit link: the edit dialog of its type, filled (actEditScanTarget), the list reloaded after a save; its Show schedule / options
            $("#scanningtargets .actEditScanTarget").click(function () {
                popEditForm($(this).attr("href"), "Edit Scanning Target", function (data) {
                    var json = $.parseJSON(data);
                    if (!json.Error) $("#scanningtargetsdiv").load("ScanningTargets.aspx?Server=<%= HttpUtility.UrlEncode(Scanserver)%>", updateForm); else popAlertError(json.Emsg);
                });
                return false;
            });
            $("#scanningtargets a.showdetails").click(function () {
                $(this).next().toggle();
                return false;
            });
            $("#scanningtargets .actDelScanTarget").click(function () {
                popAlertQuestion("ScanningServerActions.aspx?action=actDelScanTarget&" + $.param(target(this)), "Delete scanning target", function () {
                    $("#scanningtargetsdiv").load("ScanningTargets.aspx?Server=<%= HttpUtility.UrlEncode(Scanserver)%>", updateForm);
                });
                return false;
            });
            // each row's own Scan now (or "In scanning queue"), last scan and error, as scanmethodsstatus answers them by type and UniqueInfo
            $.post("ScanningServerActions.aspx?action=scanmethodsstatus&server=<%= HttpUtility.UrlEncode(Scanserver)%>", function (data) {
                $.each($.parseJSON(data).AddedRows, function (i, status) {
                    var row = $("#scanningtargets tr.targettype" + (status[0] - 1)).filter(function () { return $(this).attr("data-uniqueinfo") == $("<div/>").html(status[1]).text(); });
                    row.children(".scannowcell").html(status[2]); row.children(".lastscanned").html(status[3]); row.children(".errortext").html(status[4]);
                });
                // its button (a.scannow, disabled for a disabled target) queues the target on its server (scantargetnow), and the list is shown again
                $("#scanningtargets a.scannow").click(function () {
                    if (!$(this).attr("disabled")) $.post(this.href, function () { $("#scanningtargetsdiv").load("ScanningTargets.aspx?Server=<%= HttpUtility.UrlEncode(Scanserver)%>", updateForm); });
                    return false;
                });
            });
        };
    </script>
  <div id="loading-popup" style="text-align: left; width: 100px; height: 34px; border: none; display: none"><img src="<%=GARTATRO.General.PathPrefix() %>images/loading.gif' width="24" height="24"/><div style='float:left;'>Processing ...</div></div>

    <% if (!IsPostBack)
        { %>

      <div class="config">
         <% if (Servers.Rows.Count > 1)
            { %>
            <div id="scanservers" >
                <div class="configbarnoh" id="Div1">Scanning Methods</div>
                <div class="configblock">
                    
                    &nbsp;&nbsp;&nbsp; Select Scanning services&nbsp;
                    <a class="expm" rel="SelectScanningService"><b><span class="ShowTarget">&nbsp;Hide</span> </b>
                    </a>
                    <br />
                    <div id="multiplescanservers">
                    <%foreach (DataRow ServerRow in Servers.Rows)
                    {
                        if (ServerRow["Servername"].ToString() == Scanserver)
                        {
                    %>
                <a data-toggle-remote="ScanningMethods/ScanServer.aspx?a=<%=HttpUtility.UrlEncode(ServerRow["Servername"].ToString())%>" rel="<%:ServerRow["Servername"]%>">
                                                        <span lang="default.aspx?tabID=60"><%:ServerRow["Servername"]%></span> </a>
                                                         <a class="delserver" rel="Delete Server" href="ScanningServerActions.aspx?action=delserver&amp;server=<%=HttpUtility.UrlEncode(ServerRow["Servername"].ToString())%>">
                                                        &nbsp;<b>Delete</b></a>
                                    
                        <%

                        }
                        else
                        {
                        %>
                 <a data-toggle-remote="ScanningMethods/ScanServer.aspx?a=<%=HttpUtility.UrlEncode(ServerRow["Servername"].ToString())%>" rel="<%:ServerRow["Servername"]%>">
                                            <span lang="default.aspx?tabID=63"><%:ServerRow["Servername"]%></span>                                        
                                        </a>
                                        
                        <%
                            }
                    }
                        %>
                </div>
            </div>
            <div class="clearall"> </div>
        </div>        
  </div> <br class="clear"/>
  </div>
    </div>
          <br/>
    <%}%>
   <div id="ScanServerBlock">
 <% DataRow DomainDetails = ServerDetails.AsEnumerable().Single(servers => (string)servers["Servername"] == Scanserver);

    long RescanTime = DomainDetails["ActiveScanningMinRescanTime"] == DBNull.Value ? 72000 : (int)ServerDetails.AsEnumerable().Single(server => (string)server["Servername"] == Scanserver)["ActiveScanningMinRescanTime"];
    long hours = RescanTime % 86400 / 3600 ;
    long days = RescanTime / 86400;

    long MaxRescanTime = DomainDetails["ActiveScanningMaxRescanTime"] == DBNull.Value ? 172800 : (int)ServerDetails.AsEnumerable().Single(server => (string)server["Servername"] == Scanserver)["ActiveScanningMaxRescanTime"] ;
    long maxHours = MaxRescanTime % 86400 / 3600;
    long maxDays = MaxRescanTime / 86400;

    long ScanningInterval = DomainDetails["ActiveScanningInterval"] == DBNull.Value ? 900 : (int)ServerDetails.AsEnumerable().Single(server => (string)server["Servername"] == Scanserver)["ActiveScanningInterval"];
    long minutes = ScanningInterval / 60;
        %>
<div class="configbartab" id="scanmethods">Scanning Targets</div>    
    <div class="configblock" ><br />
        <a href="ScanningServerActions.aspx?action=actaddscanningtarget&amp;Servername=<%=HttpUtility.UrlEncode(Scanserver)%>&amp;Type=windows" 
            rel="Add Scanning Target" id="addnewscanningtarget" class="btn"><img border="0" 
                src="<%=GARTATRO.General.PathPrefix()%>images/lightning.png" width="16" height="16"/> Scan Now&nbsp;&#x25BE;
                <ul id="scanninglist" style="width:245px;">
                        <li id="ActiveScanning"><img align="absbottom" alt="" src="<%=GARTATRO.General.PathPrefix()%>images/domain.gif" width="16" height="16"/><span>Active Directory Domain</span></li>       
                        <li id="Workgroupscanning"><img align="absbottom" alt="" src="<%=GARTATRO.General.PathPrefix()%>images/workgroup.png" width="16" height="16"/><span>Workgroups</span></li>
                        <li id="IPRangeScanning"><img align="absbottom" alt="" src="<%=GARTATRO.General.PathPrefix()%>images/network.gif" width="16" height="16"/><span>IP Ranges</span></li>
                        <li id="AssetGroupScanning"><img align="absbottom" alt="" src="<%=GARTATRO.General.PathPrefix()%>images/tag_green.png" width="16" height="16"/><span>Asset Groups</span></li>
                        <li id="AssetTypeScanning"><img align="absbottom" alt="" src="<%=GARTATRO.General.PathPrefix()%>images/hub_16.png" width="16" height="16"/><span>Asset Types</span></li>
                        <li id="AssetReportScanning"><img align="absbottom" alt="" src="<%=GARTATRO.General.PathPrefix()%>images/report.png" width="16" height="16"/><span>Asset Reports</span></li>
                        <li id="WindowsComputerScanning"><img align="absbottom" alt="" src="<%=GARTATRO.General.PathPrefix()%>images/cok.png" width="16" height="16"/><span>Windows Computers</span></li>
                        <li id="ADComputerPathScanning"><img align="absbottom" alt="" src="<%=GARTATRO.General.PathPrefix()%>images/ou.gif" width="16" height="16"/><span>Active Directory Computer Path</span></li>
                        <li id="ADUserPathScanning"><img align="absbottom" alt="" src="<%=GARTATRO.General.PathPrefix()%>images/user.png" width="16" height="16"/><span>Active Directory User Path</span></li>
                        <li id="EventlogComputerScanning"><img align="absbottom" alt="" src="<%=GARTATRO.General.PathPrefix()%>images/event.png" width="16" height="16"/><span>Windows Computers (Eventlog only)</span></li>
                        <li id="EventlogADPathScanning"><img align="absbottom" alt="" src="<%=GARTATRO.General.PathPrefix()%>images/event.png" width="16" height="16"/><span>Active Directory Path (Eventlog only)</span></li>
                </ul>
                </a>
                 <a href="ScanningServerActions.aspx?action=enableallscanningtargets&Servername=<%: Scanserver%>" style=" *display:inline-block; *margin-left:115px;" title="Enable all scanning targets" class="btn" id="enableallscanningtargets"><img src="<%=GARTATRO.General.PathPrefix()%>images/tick.png" width="10" height="10" style="padding-top:2px;"/>&nbsp;Enable All </a> &nbsp;&nbsp; 
        <a href="#" title="Expand all schedules" class="btn expandschedules" rel="actaddscanningtarget" style="display:inline-block;"><img src="<%=GARTATRO.General.PathPrefix()%>images/cal.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Expand All Schedules</a> &nbsp; 
        <a href="#" title="Expand all options" class="btn expandoptions" rel="actaddscanningtarget" style="display:inline-block;"><img src="<%=GARTATRO.General.PathPrefix()%>images/cal.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Expand All options</a> &nbsp;  
        <a class="pull-right helpIcon" href="http://www.vendor.example/kb/"  style="display:inline-block;float:right;padding:0px;"><div class="pull-left">Need Help with Scanning?</div>
            <img width="10" height="10" src="<%=GARTATRO.General.PathPrefix()%>css/images/forward_enabled.png" style="margin-right: -1px; margin-left: 5px;"/>
            </a>
        </div>
        <br class="clear"/>
        <div id="scanningtargetsdiv"><%Server.Execute("ScanningTargets.aspx?Server=" + HttpUtility.UrlEncode(Scanserver));%></div>
      
      <br class="clear"/>
      <a class="btn" title="Import Ip Ranges" href="#" id="importBtn"><img src="<%=GARTATRO.General.PathPrefix()%>images/import.png" style="width: 13px"/><span>&nbsp;Import IP Ranges</span></a>&nbsp;&nbsp; 
                
      &nbsp;&nbsp;<a href="<%=GARTATRO.General.PathPrefix()%>templates/IP Address Scanning Import.xlsx" target="_blank"><img alt="" src="<%=GARTATRO.General.PathPrefix()%>images/help.png" width="13" height="13" style="padding-top:2px" /> <span>Download the Excel Ip Address Scanning Sheet Template</span></a>     
      
      <a class="btn" title="Ip address scanning" href="http://www.vendor.example/kb/how-to-work-with-ip-address-scanning.aspx" target="_blank"><img src="<%=GARTATRO.General.PathPrefix()%>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div>    
    <div class="configblock"><br />
        <a title="Add Scanning Exclusion"  id="addScanningExclusionBtn"  class="btn AddForm" style="cursor: pointer;" href="<%=System.Web.HttpUtility.HtmlEncode(GARTATRO.General.PathPrefix())%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=acteditexclusion&Servername=<%=HttpUtility.UrlEncode(Scanserver)%>"><img src="<%=GARTATRO.General.PathPrefix()%>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add Exclusion</a><br />
        <br />
        <div id="exclusionsWrapper">
            <%Server.Execute(GARTATRO.General.PathPrefix() + @"Scanning/ScanningMethods/ScanningExclusions.aspx");%>
      </div>

        <script type="text/javascript">
            $(function () {
            $("#minDayRescanSpn").numeric({ decimal: false });
        $("#maxDayRescanSpn").numeric({ decimal: false });

        $("#temp").remove();
        var day = (<%=RescanTime%> / (24 * 60 * 60)); // the stored seconds split (the days box holds days)
        day = Math.floor(day);
        day = day * 3600 * 24;

        var hour = (<%=RescanTime%> - day) / 3600;
        hour = Math.floor(hour);

                
        $("#minrescanTimeDayPicker").val(hour); 

        $("#maxscaninterval").val("<%=minutes%>");

        // a box's change saved as the actions' SaveOption (editASsettings) stores it: the scan times and the interval's minutes as seconds
        function saveOption(changed, value) { $.get("ScanningServerActions.aspx?action=editASsettings&changed=" + changed + "&value=" + value + "&servername=<%=HttpUtility.UrlEncode(Scanserver)%>"); }
        function seconds(days, hours) { return (parseInt($(days).val()) || 0) * 86400 + (parseInt($(hours).val()) || 0) * 3600; }
        $("#minrescanTimeDayPicker, #minDayRescanSpn").change(function () { saveOption("minTime", seconds("#minDayRescanSpn", "#minrescanTimeDayPicker")); });
        $("#maxrescanTimeDayPicker, #maxDayRescanSpn").change(function () { saveOption("maxTime", seconds("#maxDayRescanSpn", "#maxrescanTimeDayPicker")); });
        $("#maxscaninterval").change(function () { saveOption("interval", (parseInt(this.value) || 0) * 60); });

            })
      </script>
      <input id="minrescanTimeDayPicker" class="spinner" min="0" value="<%=hours%>" style="height: 15px;" /><label style="margin-right: 10px">&nbsp;Hour(s)</label><input id="minDayRescanSpn" class="spinner" min="0" value="<%=days%>" style="float: right; width: 45px; height: 15px;" /><label style="float: right;">&nbsp;Day(s)</label><label style="float: right; margin-right: 10px">Active scanning minimal scan time (!)</label><br />
      
        <input id="maxrescanTimeDayPicker" class="spinner" min="0" value="<%=maxHours%>" style="height: 15px;" /><label style="margin-right: 10px">&nbsp;Hour(s)</label><input id="maxDayRescanSpn" class="spinner" min="0" value="<%=maxDays%>" style="float: right; width: 45px; height: 15px;" /><label style="float: right;">&nbsp;Day(s)</label><label style="float: right; margin-right: 10px">Active scanning maximal scan time (!)</label><br />

        <label style="margin-right: 10px">&nbsp;Minute(s)</label><input id="maxscaninterval" class="spinner" min="0" style=" height: 15px" /><label style="float: right;">Active scanning scan interval</label><br />

        <a title="Enable scanning on all domain controllers" class="btn pull-right" href="<%=GARTATRO.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=enableDCasScanningTarget&Servername=<%=HttpUtility.UrlEncode(Scanserver)%>" id="enableAllDcScanningBtn">&nbsp;Enable all scanning for domain</a>
        <br/>
        <br/>
        <table width="90%" border="0" cellpadding="8"  style="border-collapse: collapse" class="tableexclusions DoulbeClickTable">
        <tr class="dummy">
            <td width="15"></td>
            <td width="20%" class="dummy" axis="id">ID</td>
            <td width="20%" class="lock" axis="dns">DNS</td>
            <td width="200" class="lock" axis="netbios">NetBIOS</td>
            <td width="25"></td>
            <td width="25"></td>
        </tr>
         <% 
             foreach (DataRow DCrow in DomainControllers.Rows) { %>
                    <tr>
                        <td><img src="<%=GARTATRO.General.PathPrefix()%>images/domain.gif"/></td>
                        <td class="dummy" axis="id"><%:DCrow["DomainControllerID"]%></td>
                        <td class="lock" axis="dns"><%:DCrow["DomainControllerDns"]%></td>
                        <td class="lock" axis="netbios"><%:DCrow["DomainNetbios"]%></td>
                        <td><a href="#" class="editPrefDomainController"><img src="<%=GARTATRO.General.PathPrefix()%>images/edit.png" /></a></td>
                        <td><a href="#" rel="delPrefDomainController" class="table-action-deletelink"><img src="<%=GARTATRO.General.PathPrefix()%>images/delete16.png" /></a></td>
                    </tr>
                <% } %>
                <tr class="dummy">
                    <td><img src="<%=GARTATRO.General.PathPrefix()%>images/cok.png"/></td>
                    <td class="dummy" axis="id">-1</td>
                    <td class="lock" axis="dns"></td>
                    <td class="lock" axis="netbios"></td>
                    <td></td>
                    <td></td>
                </tr>
        </table>

        <br />
        <a title="Upload Scanning Text" href="<%=GARTATRO.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=addscanningtext" id="addScanningText" class="btn" value="Upload scanning text"><img width="16" height="16" src="<%=GARTATRO.General.PathPrefix()%>images/magnifier.png" />&nbsp;Configure Domain Scanning Commands</a>
    </div>

<%} %>

    <div class="configblock"> 
         <div class="configbar">Agent Based Scanning <a href="http://www.vendor.example/kb/24/how-to-scan-with-LsPush.html" class="onlinehelp" target="_blank"><img src="<%=GARTATRO.General.PathPrefix()%>images/help.png" width="13px" height="13px" style="padding-top:2px" /></a></div>
        <div id="lspushApiWrapper"> 
            
            <p>Agent based scanning is a method of scanning that is often used for windows computers that are named 'roaming assets', aka 'laptop users'. It can in some cases also be efficiently used in branch networks.
            </p>

            <p>With lspush, you can configure custom scanning events in the web console.
            These events can be scheduled upon windows event log writing, a timed interval or windows power schemes.
            The scanning functionality and command line arguments of lspush are very similar to the LsAgent, which is the agent-based counterpart of our server side scanning.
            </p>

            <p>LsPush will do the following upon running : 
                <ul>
                    <li>LsPush will check if there are any new events that were scheduled</li>
                    <li>LsPush will contact the Lansweeper webserver to check if there are any new scanning events</li>
                    <li>LsPush will contact the Lansweeper webserver to check if there are any newer sensor events</li>
                    <li>LsPush will contact the Lansweeper webserver to check if there are any new software inventory events</li>
                    <li>LsPush will wait for an hour before checking for new events again</li>
                </ul>
            </p>

            <p>Note that the agent doesn't do any actual scanning. Lspush will run interactively if on screen messages are enabled using ‘-i’ or GUI tray notifcation are enabled using ‘-g’ and no default is set to trigger the immediate scanning of the current computer.</p>

            <p><img src="<%=GARTATRO.General.PathPrefix()%>images/hand.png" width="16" height="16" align="absbottom" /> <a href="http://www.vendor.example/kb/how-to-scan-with-LsPush.aspx" target="_blank">Click here for more info on Lspush.</a>
        </div>
    </div>
    
   </div>
        </div>
 </asp:Content>
