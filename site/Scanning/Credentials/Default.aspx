<%@ Page Title="" Language="C#" MasterPageFile="~/Scanning/Scanning.master" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="scanning_Credentials_Default" EnableEventValidation="false" ResponseEncoding="utf-8" EnableViewState="false" %>

<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" Runat="Server">
<% Response.CacheControl = "no-cache"; Response.AddHeader("Pragma", "no-cache"); Response.Expires = -1; %>
     <script type="text/javascript">
        // opens a credential's or a mapping's form from url in a dialog: rel true or "mapcredentials" the mapping dialog (SelectCredential.aspx,
        // made for #DialogLoader: its own script relabels the first button and defines SelectCredentialData()), else the form in ConfigTable.js's
        // popEditForm; the page is reloaded after a save, an error is shown
        function urlJQ(url, rel, title) {
            var saved = function (data) {
                var json = $.parseJSON(data);
                if (!json.Error) location.reload(); else popAlertError(json.Emsg);
            };
            if (rel !== true && rel != "mapcredentials") return popEditForm(url, title || "", saved);
            $("body").append("<div id='DialogLoader'></div>");
            $("#DialogLoader").dialog({ modal: true, width: 500, title: title,
                close: function () { $(document).off("click", ".popupselect li"); $(this).remove(); },
                buttons: { "Add": function () { if ($("#DialogLoader form").valid()) $.post(url, window.SelectCredentialData(), saved); } } }).load(url);
        }

        // the lists reloaded sorted by the clicked column, a second click the other way (no column: as sorted last), filtered by their filter rows:
        // the credentials (CurrentCredentials.aspx: 2 type, 3 name, 4 login; type, name, login filters) and the mappings (CredentialsMappings.aspx:
        // 0 type, 1 mapping as IP; by their credentials the rows shown are sorted here; type and mapping filters)
        var credentialsOrder = { name: "asc" }, mappingsOrder = { mapping: "asc" }, credentialsField = "name", mappingsField = "mapping";
        function sortCredentialsJQ(field, page) {
            if (field) credentialsOrder[credentialsField = field] = credentialsOrder[field] == "asc" ? "desc" : "asc";
            $("#credentialsholder").load("<%=GARTATRO.General.PathPrefix()%>Scanning/Credentials/CurrentCredentials.aspx?" + $.param({ page: page, credentialssort: { type: 2, user: 4 }[credentialsField] || 3,
                credentialsorder: credentialsOrder[credentialsField], credentialstypefilter: $("#credentialstypefilter").val() || 0, credentialsnamefilter: $("#credentialsnamefilter").val(), credentialsloginfilter: $("#credentialsloginfilter").val() }));
        }
        function sortMappingsJQ(field, page) {
            if (field) mappingsOrder[mappingsField = field] = mappingsOrder[field] == "asc" ? "desc" : "asc";
            var order = mappingsOrder[field = mappingsField];
            $("#mappingsholder").load("<%=GARTATRO.General.PathPrefix()%>Scanning/Credentials/CredentialsMappings.aspx?" + $.param({ page: page, mappingssort: field == "tag" ? 0 : 1, mappingsorder: order,
                mappingtypefilter: $("#mappingtypefilter").val(), mappingtargetfilter: $("#mappingtargetfilter").val() }), function () {
                sortCredentialLists();
                if (field != "credential") return;
                var credentials = function (row) { return $(row).find(".liText").first().text().toLowerCase(); };
                $("#mapcredentials tbody").append($("#mapcredentials tbody tr").get().sort(function (a, b) {
                    return (credentials(a) > credentials(b) ? 1 : credentials(a) < credentials(b) ? -1 : 0) * (order == "asc" ? 1 : -1);
                }));
            });
        }

        // a mapping's credentials are dragged into the order in which they are tried (the global credentials stay last): CredDomainPrior saves
        // the ids in their new order (li id="<n>_<CredID>", serialized <n>[]=<CredID>) for the row's type and id
        function sortCredentialLists() {
            $("ul.SortCredentialList").sortable({ items: "li:not(.ui-state-disabled)", update: function () {
                var row = $(this).closest("tr"), types = { "IP Range": "iprange", "Workgroup or Domain": "domain" };
                $.post("<%=GARTATRO.General.PathPrefix()%>Scanning/Credentials/credentialsactions.aspx?action=CredDomainPrior&" + $.param({ type: types[row.find("td[axis='type']").text()] || "All",
                    domain: row.find("td[axis='id']").text() }), $(this).sortable("serialize"));
            } });
        }

        $(document).ready(function() {
             sortCredentialLists();
             $(document).on("click", ".listCred p:not(:nth-child(2), :nth-child(3))", function (e) {
                urlJQ($(this).parent(".listCred").attr("href"), $(this).parent(".listCred").attr("rel"));
                });

                $(document).delegate("p.listCred:not(.first) input[type='checkbox']", "click", function(ev) {
                    ev.stopPropagation();
                });
              
            $("a#sortName,#sortUsername").click(function () {
                var name=$(this).attr("id");

                if(name.toLowerCase().indexOf("sortname") >- 1) {
                   sortCredentialsJQ("name", 0);
                       return false;
                }

                else if(name.toLowerCase().indexOf("sortusername") >- 1) {
                   sortCredentialsJQ("user", 0);
                       return false;
                }
           });
           // the lists' own header cells sort them as the links above do, their filter rows filter them in the order shown
           $(document).on("click", "th.credentialssort", function () { sortCredentialsJQ({ Type: "type", Name: "name", Login: "user" }[$(this).text()], 0); });
           $(document).on("click", "th.mappingssort", function () { sortMappingsJQ({ "Mapping type": "tag", Mapping: "mapping" }[$(this).text()], 0); });
           $(document).on("change", "#CredentialsTable .filtercol", function () { sortCredentialsJQ(null, 0); });
           $(document).on("change", "#mapcredentials .filtercol", function () { sortMappingsJQ(null, 0); });
           $("a#sortMapping,#sortCredential,#sortTags").click(function () {
                var name=$(this).attr("id");
               if(name.toLowerCase().indexOf("sortmapping") >- 1) {
                   sortMappingsJQ("mapping", 0);
                       return false;
               }
               else if(name.toLowerCase().indexOf("sortcredential") >- 1) {
                    sortMappingsJQ("credential", 0);

                    return false;
               }
               else if(name.toLowerCase().indexOf("sorttags") >- 1) {
                   sortMappingsJQ("tag", 0);

                    return false;
               }
           });

           // the import that stands: its form (credentialsactions.aspx) in ConfigTable.js's dialog, the file posted into its frame
           $("#importBtn").click(function(){
                urlJQ("<%=GARTATRO.General.PathPrefix()%>Scanning/Credentials/credentialsactions.aspx?action=loadimportcredentials", false, $(this).attr("title"));
                return false;
           });

           $("#newcredential").click(function(){
                urlJQ($(this).attr("href"));
                return false;
           });

           // the list's add and edit links: their forms (credentialsactions.aspx) in ConfigTable.js's dialog, the page reloaded after a save
           $(document).on("click", "a.addcred, a.editGlobalCred", function () {
                urlJQ($(this).attr("href"), $(this).attr("rel"), $(this).attr("title"));
                return false;
           });

           // a credential's row and its edit link: its form, for the row's id
           $(document).on("click", "#CredentialsTable tr[id] td.lock, a.editcred", function () {
                var row = $(this).closest("tr");
                urlJQ(row.find("a.editcred").attr("href") + "&id=" + row.attr("id"), "CredentialsTable", row.find("a.editcred").attr("title"));
                return false;
           });

           // a credential's delete icon deletes the row's credential (its id), a global one's Clear credential link clears it: asked first, then
           // the page is reloaded, an error is shown
           $(document).on("click", "#CredentialsTable a.table-action-deletelink, #CredentialsTable a.clearglob", function () {
                var link = $(this);
                popAlertQuestion(link.attr("href") + (link.hasClass("clearglob") ? "" : "&id=" + link.closest("tr").attr("id")), link.attr("title"), function (data) {
                    if ($.trim(data) && $.parseJSON(data).Error) popAlertError(data); else location.reload();
                });
                return false;
           });

           // a mapping's Credential button: the mapping dialog for that mapping, its type, id and (a Windows computer's) credential from the row
           $(document).on("click", "a.addcredmapping", function () {
                var row = $(this).closest("tr"), types = { "IP Range": "ipr", "Workgroup or Domain": "dom", "Windows Computer": "windows" };
                urlJQ($(this).attr("href") + "&" + $.param({ mtype: types[row.find("td[axis='type']").text()] || "ip", id: row.find("td[axis='id']").text(),
                    currentCred: (row.find("li[id]").attr("id") || "_").split("_")[1] }), true, $(this).attr("title"));
                return false;
           });

           // a mapping's delete icon deletes it (delMapping: the row's id, type and mapping), a credential's Remove credential takes it off its mapping
           // (DeleteAssignedCred: CredID, the row's id and type): asked first, then the page is reloaded, an error is shown
           $(document).on("click", "#mapcredentials a.delMapping, #mapcredentials a.liDelete", function () {
                var link = $(this), row = link.closest("tr"), cell = function (axis) { return row.find("td[axis='" + axis + "']").text(); };
                var url = link.hasClass("delMapping") ? link.attr("href") + "&" + $.param({ id: cell("id"), type: cell("type"), DomainName: cell("DomainName") })
                    : "<%=GARTATRO.General.PathPrefix()%>Scanning/Credentials/credentialsactions.aspx?action=DeleteAssignedCred&" + $.param({ CredID: link.attr("rel"), id: cell("id"),
                        type: { "IP Range": "ipr", "Workgroup or Domain": "dom" }[cell("type")] || "ip" });
                popAlertQuestion(url, link.attr("title") || "Delete mapping", function (data) {
                    if ($.trim(data) && $.parseJSON(data).Error) popAlertError(data); else location.reload();
                });
                return false;
           });

           $("#newmapping").click(function(){
                urlJQ("<%=GARTATRO.General.PathPrefix()%>Scanning/Credentials/SelectCredential.aspx?action=view&type=credential&new=1",true);
                return false;
           });

           $("a.addmapping").click(function(){
                var cList=$(this).parent("div").parent("div").find("div.credentialsList");
                if(cList.length > 0 && cList.is(":visible"))
                {
                    cList.width($(this).parent("div").width());
                    cList.css("overflow","auto");

                    cList.height();
                    cList.css("height",(cList.parent("div").parent("div").parent("div").height()-cList.parent("div").prev("div.headerCell").outerHeight()-cList.parent("div").parent("div").prev("div.col2").outerHeight()-10) + "px");
                      
                    cList.parent("div").find("a").css("background","#9BC0DA");
                    cList.parent("div").find("a").css("text-decoration","none");
                    cList.parent("div").find("a").css("border","0px");
                    
                    cList.css("height","50px");
                    
                    $(this).css("background","#FFFFFF");
                    $(this).css("text-decoration","none");
                    $(this).css("border-top","1px solid #E0E0E0");
                    $(this).css("border-left","1px solid #E0E0E0");
                    $(this).css("border-right","1px solid #E0E0E0");
                    
                    cList.slideToggle();
                    return false;
                }
                urlJQ($(this).attr("href"), $(this).attr("rel"), $(this).attr("title"));
                return false;
           });
           $("#wizard").submit(function(){
                $("#aAssets").click();
                return false;
           });
           $("#wizardscan").click(function(){
                $("#aAssets").click();
                return false;
           });
           
        });
     </script>

    <style type="text/css">
        .col3 {
            background-color:#F0F0F0;
        }
        .col5 {
            background-color:#F5F5F5;
        }
        .dataTable .sorting {
            background: url("<%=GARTATRO.General.PathPrefix()%>images/sort_both.png") no-repeat scroll right center transparent;
        }

        .dataTable .sorting_asc {
            background: url("<%=GARTATRO.General.PathPrefix()%>images/sort_asc.png") no-repeat scroll right center transparent !important;
        }

        .dataTable .sorting_desc {
            background: url("<%=GARTATRO.General.PathPrefix()%>images/sort_desc.png") no-repeat scroll right center transparent !important;
        }
        
        .sorting_desc {
            background: url("<%=GARTATRO.General.PathPrefix()%>images/sort_desc.png") no-repeat scroll right center transparent !important;
        }

        select.notFirstChoose option:first-child{
            color: black !important;
        }

        select.notFirstChoose option:first-child:hover{
            color: black !important;
        }

        .disabledButton{
            opacity: 0.5;
        }

        .disabledInput{
            opacity: 0.5;
        }

    </style>
    
</asp:Content>

<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" Runat="Server">
    <div class="scanblockheader">Credentials <span class="tooltiplink">&nbsp;</span><div style="float: right"><a href="http://help.docs.example/display/docs40/Credentials?utm_campaign=Credentials%2BHelp%2Blink&utm_source=Product&utm_medium=Help%2Blink&utm_term=credential" target="_blank" class="btn" style="height: 21px"><img src="<%=GARTATRO.General.PathPrefix()%>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div>

    <div class="scanblockcontent">   
        <a href="<%=GARTATRO.General.PathPrefix()%>Scanning/Credentials/credentialsactions.aspx?action=addcred" rel="CredentialsTable" title="Add new Credential" class="btn addcred" ><img src="<%=GARTATRO.General.PathPrefix()%>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add new Credential</a>            
        <a class="btn" title="Import Credentials" href="#" id="importBtn" style="margin-left: 5px"><img src="<%=GARTATRO.General.PathPrefix()%>images/import.png" style="width: 13px"/><span>&nbsp;Import</span></a>
        &nbsp;&nbsp;<a href="<%=GARTATRO.General.PathPrefix()%>templates/Credential Import.xlsx" target="_blank"><img alt="" src="<%=GARTATRO.General.PathPrefix()%>images/linkext.png" width="13" height="8"/>&nbsp;Download .xlsx template file</a>
        
        <div id="sortBtnsDiv" style="display: inline;">
            &nbsp|&nbsp
            <a title="Sort By Name" href="#" style="padding: 0;margin: 0;" id="sortName" class="withoutLeftSpacing"># <img id="sortNameImg" src="<%=GARTATRO.General.PathPrefix()%>css/images/forward_enabled.png" style="margin-right: -1px; margin-left: 5px;"/>
            </a>
            <a title="Sort By Username" href="#" style="margin-left: 5px;"  id="sortUsername"> Username
                <img id="sortUsernameImg" src="<%=GARTATRO.General.PathPrefix()%>css/images/forward_enabled.png" style="margin-right: -1px; margin-left: 5px;"/>
            </a>
            <br/>
        </div>
        <br class="clear"/>
               
        <div id="credentialsholder">
            <% Server.Execute(GARTATRO.General.PathPrefix() + "Scanning/Credentials/CurrentCredentials.aspx?page=0&credentialssort=3&credentialsorder=asc"); %>
        </div>
<div class="scanblockheader" style="padding-top: 10px;">Mappings <span class="tooltiplink">&nbsp;</span><div style="float: right"><a href="http://help.docs.example/display/docs40/Credentials?utm_campaign=Credentials%2BHelp%2Blink&utm_source=Product&utm_medium=Help%2Blink&utm_term=credential" target="_blank" class="btn" style="height: 21px"><img src="<%=GARTATRO.General.PathPrefix()%>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div>
  
    <div class="scanblockcontent">   
        <a href="<%=GARTATRO.General.PathPrefix()%>Scanning/Credentials/SelectCredential.aspx?action=select&type=mapping&new=1" title="Map Credential" class="btn addmapping" rel="mapcredentials"><img src="<%=GARTATRO.General.PathPrefix()%>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add new Credential Map</a>            
        
        <div style="display: inline">
            &nbsp|&nbsp
            <a
                title="Sort by Network Location"
                href="#"
                style="margin-left: 5px;padding:0;margin-left: 0;"
                id="sortMapping"
                class="withoutLeftSpacing"
                >Network Locations
                <img id="sortMappingImg" src="<%=GARTATRO.General.PathPrefix()%>css/images/forward_enabled.png" style="margin-right: -1px; margin-left: 5px;"/>
            </a>
           
            <a
                title="Saved Credentials"
                href="#"
                style="margin-left: 5px;"
                id="sortCredential">Saved Credentials
                <img id="sortCredentialImg" src="<%=GARTATRO.General.PathPrefix()%>css/images/forward_enabled.png" style="margin-right: -1px; margin-left: 5px;"/>
            </a>
            <br/>
        </div>
        <br class="clear"/>
               
        <div id="mappingsholder">
            <% Server.Execute(GARTATRO.General.PathPrefix() + "Scanning/Credentials/CredentialsMappings.aspx?page=0&mappingssort=2&mappingsorder=asc"); %>
        </div>
        <div style="display: inline">
            <a
                title="Tags"
                href="#"
                style="margin-left: 5px;"
                id="sortTags">Network Location Tag(s)
                <img id="sortTagsImg" src="<%=GARTATRO.General.PathPrefix()%>css/images/forward_enabled.png" style="margin-right: -1px; margin-left: 5px;"/>
            </a>
        </div>
    </div>
    <br class="clear"/>          

</asp:Content>
