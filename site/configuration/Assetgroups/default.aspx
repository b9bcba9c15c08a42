<%@ Page Title="" Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" CodeFile="default.aspx.cs"
    Inherits="configuration_Asset_Groups_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false"    %>
<%@ Import Namespace="System.Data" %>

<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="Server">

    <style type="text/css" >
        .hint {
            display: none;
            margin: 0 0 0 0;
        }
        .sorting {
        cursor: pointer;
    }
    .sorting_asc
    {
        background: url("<%=GARTATRO.General.PathPrefix()%>images/table_header_gradient_1.png") repeat scroll 0 0 transparent;
        cursor: pointer;
        border-bottom: 1px solid #B6B6B6;
        text-align: left;
    }

    .sorting_asc
    {
        background: url("<%=GARTATRO.General.PathPrefix()%>images/sort_asc.png") no-repeat scroll right center transparent;
    }
    .sorting_desc
    {
        background: url("<%=GARTATRO.General.PathPrefix()%>images/table_header_gradient_2.png") repeat scroll 0 0 transparent;
        cursor: pointer;
        border-bottom: 1px solid #B6B6B6;
        text-align: left;
    }
    </style>

    <script type="text/javascript">
        $(document).ready(function () {
    <% if (AssetgroupsDynamic.Rows.Count != 0 && Request["dynGroupID"] == null)
       { %>
                var id="<%=AssetgroupsDynamic.Rows[0]["AssetGroupID"]%>";
                $("#filterBox").load("<%=GARTATRO.General.PathPrefix()%>configuration/AssetGroups/AssetGroupsActions.aspx?action=loadFilters&assetGroupID=" + id); 
                $("#dynAssetGroupTbl tbody tr:first").addClass("selectedrow");
                <% } %>
    <% if (Request["dynGroupID"] != null)
       { %>
                var row = $("#dynAssetGroupTbl tbody tr td[axis='groupID']:Contains('<%:Request["dynGroupID"]%>')").parent();
                swapDynamicGroup(row);
            <% } %>
            
           $("#ImportADBtn").on("click", function(e) {
             e.preventDefault();
             $("body").append("<div id='DialogLoader'></div>");
             $("#DialogLoader").load("<%=GARTATRO.General.PathPrefix()%>configuration/AssetGroups/AssetgroupsActions.aspx?action=loadimportrangesADScreen&servername=<%: HttpUtility.UrlEncode(servername)%>"
                ,function(){
            $("#DialogLoader").remove();
            $("body").append("<div id='DialogLoader' style='min-width: 350px;' ><img src='<%=GARTATRO.General.PathPrefix()%>images/loading.gif' \/><\/div>");

            $("#DialogLoader").remove();
            $("body").append("<div id='DialogLoader' style='min-width: 350px;' ><img src='<%=GARTATRO.General.PathPrefix()%>images/loading.gif' \/><\/div>");

            });});

            // the add links and the IP locations' import open their AssetgroupsActions.aspx form in ConfigTable.js's dialog; Ok saves it, an
            // error answer is shown, else the list it adds to is loaded again (the import's own script reloads the IP locations)
            $(document).on("click", "a.AddForm, #importipranges", function (e) {
                e.preventDefault();
                e.stopImmediatePropagation(); // these lists are loaded again, not the page (MakeConfigtablesArray's own add binding)
                var rel = $(this).attr("rel");
                popEditForm(this.href, $(this).attr("title") || $(this).text(), function (data) {
                    var json = $.parseJSON(data);
                    if (json.Error) popAlertError(json.Emsg);
                    else if (rel == "iprangelocations") $("#iprangelocations_wrapper").load("<%=GARTATRO.General.PathPrefix()%>configuration/Assetgroups/AssetgroupsActions.aspx?action=loadiplocations");
                    else if (rel == "filterTbl") $("#filterBox").load(loadFiltersUrl);
                    else if (rel) location.reload();
                });
            });

            // the groups' tables and a dynamic group's filters: a name renamed in place (groupsTbl, dynAssetGroupTbl), a group or a filter
            // deleted (delassetgroup, deldynassetgroup, delFilter); a dynamic group's row shows its filters
            window.tables = $.map(["#groupsTbl", "#dynAssetGroupTbl", "#filterBox"], function (table) {
                return MakeConfigtablesArray(table, "<%=GARTATRO.General.PathPrefix()%>configuration/Assetgroups/AssetgroupsActions.aspx");
            });
            $("#dynAssetGroupTbl").on("click", "tbody tr:not(.dummy)", function () { swapDynamicGroup($(this)); });
            // a dynamic group's saved filter (its locked cells, but the delete link's) opens its edit form (editFilterUrl, written by
            // the filters' list, with the row's filter ID); Ok saves it and the filters are loaded again
            $("#filterBox").on("click", "#filterTbl tbody tr:not(.dummy) td.lock:not(:last-child)", function () {
                popEditForm(editFilterUrl + $.trim($(this).parent().find("td[axis='filterID']").text()), "Edit filter", function (data) {
                    if ($.parseJSON(data).Error) popAlertError($.parseJSON(data).Emsg); else $("#filterBox").load(loadFiltersUrl);
                });
            });
            // an IP range location's delete link (a.deliplocation: its second class attribute, table-action-deletelink, is dropped)
            $("#iprangelocations_wrapper").on("click", "a.deliplocation", function (e) {
                e.preventDefault();
                var row = $(this).closest("tr");
                popAlertQuestion("<%=GARTATRO.General.PathPrefix()%>configuration/Assetgroups/AssetgroupsActions.aspx?action=deliplocation&" + $.param({ IPLocation: row.find("td[axis=IPLocation]").text() }), "Delete", function (data) {
                    if ($.parseJSON(data).Error) popAlertError($.parseJSON(data).Emsg); else row.remove();
                });
            });

            $("#resolvesamples").on("click", function(e) {
             e.preventDefault();
             $("body").append("<div id='DialogLoader'></div>");
             $("#DialogLoader").load("<%=GARTATRO.General.PathPrefix()%>configuration/AssetGroups/AssetgroupsActions.aspx?action=loadresolverules"
                ,function(){
            $("#DialogLoader").remove();
            $("body").append("<div id='DialogLoader' style='min-width: 350px;' ><img src='<%=GARTATRO.General.PathPrefix()%>images/loading.gif' \/><\/div>");

            });});
        });

        // the product's time picker (its script is lost), which a dynamic group's filter form calls: jQuery UI's timepicker add-on
        $.fn.LSTimePicker = function () { return this.timepicker(); };

        // the rows whose text holds the given text, in any case (the page picks ?dynGroupID='s row with it)
        $.expr[":"].Contains = $.expr.createPseudo(function (text) {
            return function (el) { return $(el).text().toUpperCase().indexOf(text.toUpperCase()) >= 0; };
        });

        // selects a dynamic group's row and shows its filters
        function swapDynamicGroup(row) {
            $("#dynAssetGroupTbl tbody tr.selectedrow").removeClass("selectedrow");
            var id = $.trim(row.first().addClass("selectedrow").find("td[axis='groupID']").text());
            $("#filterBox").load("<%=GARTATRO.General.PathPrefix()%>configuration/AssetGroups/AssetGroupsActions.aspx?action=loadFilters&assetGroupID=" + id);
        }

        // shows or hides the hint of this id (the page's .hint elements start hidden)
        function openhint(id) {
            $("#" + id).toggle();
        }
        </script>

</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="Server">

     <div id="processingDiag">
        <img src='<%=GARTATRO.General.PathPrefix()%>images/loading.gif' width="24" height="24"/><div style='float:left;'>Processing ...</div></div>

    <div class="configbartop">
        IP Address Range locations 
        <a href="http://www.assetdocs.example/kb/117/grouping-assets.html" class="onlinehelp" target="_blank"><img src="<%=GARTATRO.General.PathPrefix()%>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div>
        <img src="<%=GARTATRO.General.PathPrefix()%>images/corner_left.png" style="float: left; width: 4px; height: 30px;"/>
        <div id="sectiontitle2" style="border-top:0px;">
            <a href="<%=GARTATRO.General.PathPrefix()%>configuration/Assetgroups/AssetgroupsActions.aspx?action=frmaddiprangelocation" class="btn AddForm" title="Add IP range location" rel="iprangelocations" id="addiprange"><img src="<%=GARTATRO.General.PathPrefix()%>images/plus.png" width="10" height="10" style="padding-top: 2px" />&nbsp;Add IP range location</a> 
        <a class="btn" title="Import From AD" href="#" id="ImportADBtn" style="margin-left: 5px"><img src="<%=GARTATRO.General.PathPrefix()%>images/import.png" style="width: 13px"/><span>&nbsp;Import from AD</span></a>
        <a class="btn" title="Import Package" href="#" id="importBtn" style="margin-left: 5px"><img src="<%=GARTATRO.General.PathPrefix()%>images/import.png" style="width: 13px"/><span>&nbsp;Import</span></a>
        &nbsp;&nbsp;<a href="<%=GARTATRO.General.PathPrefix()%>templates/IP Location Import.xlsx" target="_blank"><img alt="" src="<%=GARTATRO.General.PathPrefix()%>configuration/images/template.png" width="30" height="30" style="position:relative;top:5px;"/>
                <img alt="" src="<%=GARTATRO.General.PathPrefix()%>configuration/images/xlsx.png" width="30" height="30" style="position:relative;top:5px;left:-20px"/>
        </a>
        <a style="margin-left: 5px;" class="btn" id="showLogo" >Add Custom Logo<img src="<%=GARTATRO.General.PathPrefix()%>css/images/forward_enabled.png" style="margin-right: -1px; margin-left: 5px;"/>
            </a>
            <br class="clear"/>
            <br class="clear"/>
        </div>
        <div id="iprangelocations_wrapper">
            <% Server.Execute(ResolveUrl("~/") + "configuration/Assetgroups/AssetgroupsActions.aspx?action=loadiplocations&order=s1"); %>
        </div>
        <div class="configbar2">
        <img src="<%=GARTATRO.General.PathPrefix()%>images/corner_left.png" style="float: left; width: 4px; height: 30px;"/>
        <div id="sectiontitle">
        <a class="btn" href="#" onclick="JavaScript:openhint('hiddenhint');" id="ipResolve"><img src="<%=GARTATRO.General.PathPrefix()%>css/images/forward_enabled.png" style="margin-right: -1px; margin-left: 5px;"/>
        </a>
        <div id="hiddenhint" class="hint">An asset is in the IP range location whose start and end IP hold its IP address.</div>
      </div>
    <br class="clear" />
    <div class="configbar">
        Static Asset Groups <a href="http://www.assetdocs.example/kb/117/grouping-assets.html" class="onlinehelp" target="_blank"><img src="<%=GARTATRO.General.PathPrefix()%>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div>
    <div class="content">
        <img src="<%=GARTATRO.General.PathPrefix()%>images/corner_left.png" style="float: left; width: 4px; height: 30px;"/>
        <div id="sectiontitle" style="float:right;padding-bottom:0px;">
            <a href="<%=Page.ResolveUrl("~/") %>configuration/Assetgroups/AssetgroupsActions.aspx?action=frmAddGroup" class="btn AddForm" title="Add static asset group" rel="assetgroups">
            <img src="<%=Page.ResolveUrl("~/") %>images/plus.png" width="10" height="10" style="padding-top: 2px"/>Add static asset group</a>
        </div>
        <br class="clear" />
        <div class="loadingbar"></div>
        <table id="groupsTbl" cellspacing="0" cellpadding="0" class="tablelayout">
            <thead>
            <tr>
                <th style="width: 16px;"><img src="<%=Page.ResolveUrl("~/") %>images/lock16.png" width="16" height="16" /></th>
                <th>Name</th>
                <th width="80px" class="nonlocked">Number<br />of&nbsp;assets</th>
                <th width="80px" class="nonlocked">Asset<br />group&nbsp;ID</th>
                <th width="16px" class="nonlocked"></th>
            </tr>
            </thead>
            <tbody>
                    <% foreach (DataRow r in Assetstandardgroups.Rows)
                       { %>
                            <tr class="disabled">
                                <td class="lock">
                                    <img src="<%=GARTATRO.General.PathPrefix()%>images/tag_green.png" width="16" height="16" />
                                </td>
                                <td class="lock assetgr"><%: r["AssetGroup"]%></td>
                                <td class="dummy"><%: r["NumberOfAssets"]%></td>
                                <td class="dummy lock" axis="groupID"><%: r["AssetGroupID"]%></td>
                                <td class="lock" width="16">
                                </td>
                            </tr>
                            <% } %>
                    <% foreach (DataRow r in Assetgroups.Rows)
                       { %>
                            <tr>
                                <td>
                                    <img src="<%=GARTATRO.General.PathPrefix()%>images/tag_green.png" width="16" height="16"
                                        class="assetgrimg" />
                                </td>
                                <td class="assetgr" axis="groupName"><%: r["AssetGroup"]%></td>
                                <td class="dummy"><%: r["NumberOfAssets"]%></td>
                                <td class="dummy lock" axis="groupID"><%: r["AssetGroupID"]%></td>
                                <td width="16">
                                    <a class="table-action-deletelink" rel="delassetgroup" href="#">
                                        <img src="<%=GARTATRO.General.PathPrefix()%>images/delete16.png"></a>
                                </td>
                            </tr>
                            <% } %>
                            <tr class="dummy">
                                <td>
                                    <img src="<%=GARTATRO.General.PathPrefix()%>images/tag_green.png" width="16" height="16"
                                        class="assetgrimg" />
                                </td>
                                <td>Import existing groups...</td>
                                <td></td>
                                <td class="dummy">
                                    <div class="btn btnpadding btn-service-dropdown">
                                        <span style="float:left; margin-left: 10px; position:relative ">
                                        <select id="typeimportgroup" name="TypeImportGroup" style="width:108px; height:20px; position: absolute; top: 2px; z-index: 100 ">
                                            <% foreach (DataRow t in Assettypes.Rows)
                                             { %>
                                                <option value="<%: t["AssetTypename"]%>">
                                                    <%:t["AssetTypename"]%></option>
                                                <% } %>
                                        </select>
                                        <a id="importgroup" href="#" style="float:left; z-index:10">Import</a>
                                        </span>
                                    </div>
                                </td>
                                <td></td>
                            </tr>    
            </tbody>
        </table>
        <br />
    </div>
    <div class="configbar">Dynamic Asset Groups <a href="http://www.assetdocs.example/kb/117/grouping-assets.html" class="onlinehelp" target="_blank"><img src="<%=GARTATRO.General.PathPrefix()%>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div>
        <div id="dynAssetGroups" class="content">
        <img alt="" src="<%=Page.ResolveUrl("~/") %>images/corner_left.png" style="float: left; width: 4px; height: 30px;"/>
        <div id="sectiontitle" style="float:right;padding-bottom:0px;">
            <a href="<%=Page.ResolveUrl("~/") %>configuration/Assetgroups/AssetgroupsActions.aspx?action=addDynamicGroup" class="btn AddForm" title="Add dynamic asset group" rel="dynassetgroups">
            <img src="<%=Page.ResolveUrl("~/") %>configuration/images/plus.png" width="10" height="10" style="padding-top: 2px"/>Add dynamic asset group</a>
        </div>
        <br class="clear" />
        <table id="dynAssetGroupTbl" cellspacing="0" cellpadding="0" class="tablelayout">
            <thead>
            <tr>
                <th width="16px"></th>
                <th>Name</th>
                <th width="80px" class="nonlocked">Asset<br />group&nbsp;ID</th>
                <th width="80px" class="nonlocked">Number<br />of&nbsp;assets</th>
                <th width="16px" class="nonlocked"></th>
            </tr>
             </thead>
            <tbody>
                    <% foreach (DataRow r in AssetgroupsDynamic.Rows)
                       { %>
                            <tr>
                                <td>
                                    <img src="<%=GARTATRO.General.PathPrefix()%>images/tag_green.png" width="16" height="16"
                                        class="assetgrimg" />
                                </td>
                                <td axis="groupName"><%: r["AssetGroup"]%></td>
                                <td class="dummy lock" axis="groupID">
                                    <%=r["AssetGroupID"]%>
                                </td>
                                <td class="lock"><%=r["AssetGroupID"]%></td>
                                <td>
                                    <a class="table-action-deletelink" rel="deldynassetgroup" href="#">
                                        <img src="<%=GARTATRO.General.PathPrefix()%>images/delete16.png" /></a>
                                </td>
                            </tr>
                            <% } %>
                            <tr class="dummy">
                                <td>
                                    <img src="<%=GARTATRO.General.PathPrefix()%>images/tag_green.png" width="16" height="16"
                                        class="assetgrimg" />
                                </td>
                                <td>Resolve from samples...</td>
                                <td></td>
                                <td class="dummy">
                                    <div class="btn btnpadding btn-service-dropdown">
                                        <span style="float:left; margin-left: 10px; position:relative ">
                                        <a id="resolvesamples" href="#" style="float:left; z-index:10">Resolve</a>
                                        </span>
                                    </div>
                                </td>
                                <td></td>
                            </tr>    
            </tbody>
        </table>
        <div id="filterBox">
        </div>
    <div id="dialog-createDynGroup" title="Dynamic Asset Groups" style="display:none;">
        <p>
            By clicking &quot;Create dynamic asset group&quot; a dynamic asset group will be created using the standard inventory filter. You can then modify 
            it to your needs by filtering the criteria that you wish to include in the group. Asset groups can take some time to create, depending on 
            the total amount of assets in your site obviously.
        </p>
        <div id="dialog-createDynGroup2" title="Dynamic Asset Groups" style="display:none;">
        </div>
    </div>
</asp:Content>
