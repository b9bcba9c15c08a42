<%@ Page Title="" Language="C#" MasterPageFile="~/helpdesk/helpdesk.master" ResponseEncoding="utf-8" CodeFile="Default.aspx.cs" Inherits="Knowledgebase" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="GARTATRO" %>

<asp:Content ID="Content1" ContentPlaceHolderID="helpdeskhead" runat="server">
    <script src="<%=GARTATRO.General.PathPrefix()%>js/lightbox.js?<%: GARTATRO.General.GetWebversion() %>"></script>
    <link href="<%=GARTATRO.General.PathPrefix()%>css/lightbox.css?<%: GARTATRO.General.GetWebversion() %>" rel="stylesheet" />
    <title>
        <%if(Request["kbid"] != null){%><%=HttpUtility.HtmlEncode(kbData.Values.First().GetNameTranslation() + " - ") %>
        <%}else if(Request["catid"] != null){%><%=HttpUtility.HtmlEncode(GARTATRO.Controllers.KBCategoryController.GetCachedKbCategory(int.Parse(Request["catid"])).GetNameTranslation() + " - ") %>
        <%}%><%=Tr.Do("Knowledgebase")%>
    </title>
    <link rel="shortcut icon" href="<%=ResolveUrl("~/images/cards-stack.png")%>" type="image/png" />
    <link href="<%=GARTATRO.General.PathPrefix()%>css/Knowledgebase.css.aspx?<%: GARTATRO.General.GetWebversion() %>" rel="stylesheet" type="text/css"/>
    <style type="text/css">
        #hdMenuLeft 
        {
            <% if(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration) || !GARTATRO.Utils.FixDbNull<bool>(hdlook["customheader"]))
               { %>top: 102px;
	        <% }
               else
               { %>top: 135px; 
            <% } %>        
        }
   
        #MainContent_hdmenubar 
        {
            <% if(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration) || GARTATRO.Utils.FixDbNull<bool>(hdlook["customheader"]))
               {
                %>top: 70px;
	        <% }
               else
               { %>top: 38px; 
            <% } %> 
        }

        #fastactionsbar 
        {
            <% if(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration) || !GARTATRO.Utils.FixDbNull<bool>(hdlook["customheader"]))
               {
                %>top: 66px;
	        <% }
               else
               { %>top: 98px; 
            <% } %>
        }
        
        .kbPostB, .kbPost 
        {
            <% if(Request["catid"] != null && kbcategories.ContainsKey(int.Parse(Request["catid"].ToString())))
               {%>
                border: groove 1px <%=kbcategories[int.Parse(Request["catid"].ToString())].Color%>;
            <% }%>
        }
        
        #kbcontainer 
        {
            <% if(!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration) && GARTATRO.Utils.FixDbNull<bool>( ((DataTable)Application["hdlook"]).Rows[0]["customheader"]))
               {%>
                margin-top: 50px;   
            <% }%>
        }
    </style>
    <script type="text/javascript">
        Tr('Cancel', 'Delete', 'Close');
        $(function () {
            <% if(Request["tickart"] != null && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterKnowledgebaseArticles))
               {%>
            if($('#kbcategoriesleft tr').length < 2) CustomAlert('<%= Tr.Do("There are no categories yet", Tr.TranslationEncoding.Javascript)%>!', 'Error', 'error');
            else {
                $.ui.dialog.prototype._focusTabbable = function(){};
                StandardDialog('<%=GARTATRO.General.PathPrefix()%>Knowledgebase/KnowledgebasePageActions.aspx?action=addknowledgebytick&tick=<%=HttpUtility.HtmlEncode(Request["tickart"])%>', '<%= Tr.Do("Add article", Tr.TranslationEncoding.Javascript)%>', function (data) {
                    var dat = JSON.parse(data);
                    if (dat.Error == false) {
                        refreshKBAmounts();
                        window.location = '<%=GARTATRO.General.PathPrefix()%>Knowledgebase/Default.aspx?kbid=' + dat.AddedRows[0][1];
                    }
                    else CustomAlert(dat.Emsg, 'Error', 'error');
                });
            }
            <% }%>

            $(window).trigger('resize');
            
            <%if(Request["new"] != null && Request["new"] == "1"){%>
            if (window.location.hash != "added" && window.location.hash != "#added") {
                $('#addknowledge').trigger('click');
            }
            <%}%>


            $('#processingdiv').hide();


            <% if(Request["srch"] != null && Session["kbsrch"] != null)
               { %>
            $('#kbtitle').html(htmlEncode('<%= Tr.Do("Search", Tr.TranslationEncoding.Javascript)%>') + ': <span style="font-weight: normal;"><%=HttpUtility.HtmlEncode(HttpUtility.HtmlDecode(HttpUtility.UrlDecode(Session["kbsrch"].ToString())))%></span>');
            <% }
               else if(Request["catid"] != null && Request["catid"] != "0")
               { %>
            $('#kbtitle').html('<a href = "<%=GARTATRO.General.PathPrefix()%>Knowledgebase/Default.aspx" style="font-weight: normal;">' +
                '<div style="float: left;margin-right: 3px;">' + htmlEncode('<%= Tr.Do("All categories", Tr.TranslationEncoding.Javascript)%>') + '</div>' +
                '<div style="margin-right: 5px; float: left; margin-top: -1px;"> &#187;</div></a>' +
                '<div style ="margin-left: 5px; float: left;"><%=HttpUtility.HtmlEncode(GARTATRO.Controllers.KBCategoryController.GetCachedKbCategory(int.Parse(Request["catid"])).GetNameTranslation()) %></div>');
            $('#kbcategoriesleft tr[data-catid="<%=Request["catid"]%>"]').attr('class', 'active');
            <% }
               else if(Request["kbid"] != null)
               { %>
            $('#kbtitle').html('<a href = "<%=GARTATRO.General.PathPrefix()%>Knowledgebase/Default.aspx" style="font-weight: normal;">' + 
                '<div style="float: left;margin-right: 3px;">' + htmlEncode('<%= Tr.Do("All categories", Tr.TranslationEncoding.Javascript)%>') + '</div>' +
                '<div style="margin-right: 5px;  float: left; margin-top: -1px;"> &#187;</div></a>' +
                '<a href = "<%=GARTATRO.General.PathPrefix() %>Knowledgebase/Default.aspx?catid=<%=HttpUtility.HtmlEncode(kbData.Values.First().Category.KBCatergoryID)%>" style="font-weight: normal; float: left;">' +
                '<div style="float: left;margin-right: 3px;"><%=HttpUtility.HtmlEncode(kbData.Values.First().Category.GetNameTranslation())%></div></a>');
            <% }
               else
               { %>
            $('#kbtitle').text('<%= Tr.Do("All categories", Tr.TranslationEncoding.Javascript)%>');
            $('#kbcategoriesleft tr[data-catid="0"]').attr('class', 'active');
            <% }

               if(Request["kbid"] != null)
               {
                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration) || GARTATRO.User.Current().IsAgent() && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterKnowledgebaseArticles) && ((Dictionary<int, bool>)Session["kbcategories"])[kbData.Values.First().Category.KBCatergoryID])
                   {%>
                var kbeditlinks = '<a data-id="<%=HttpUtility.HtmlEncode(Request["kbid"])%>" class="btn" style="font-weight: normal; margin-left: 30px; margin-top: -4px;" href="#" id="editkbarticle"><img src="<%=GARTATRO.General.PathPrefix()%>images/edit.png" align="absbottom" width="16" height="16"/>&nbsp;' + htmlEncode('<%=GARTATRO.Strings.UCaseFirst(Tr.Do("Edit", Tr.TranslationEncoding.Javascript))%>') + '</a>';
                <%     if(((Dictionary<int, GARTATRO.Models.LanguageModel>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Languages)).Count > 1)
                       {%>
                    kbeditlinks += '<a data-id="<%=HttpUtility.HtmlEncode(Request["kbid"])%>" class="btn" style="font-weight: normal; margin-left: 15px; margin-top: -4px;" href="#" id="editkblang"><img src="<%=GARTATRO.General.PathPrefix()%>images/translate.png" align="absbottom" width="16" height="16"/>&nbsp;' + htmlEncode('<%=GARTATRO.Strings.UCaseFirst(Tr.Do("Other languages", Tr.TranslationEncoding.Javascript))%>') + '</a>';
                <%     }%>
                $('#kbtitle').html(kbeditlinks + '<a data-id="<%=HttpUtility.HtmlEncode(Request["kbid"])%>" class="btn" style="font-weight: normal; margin-left: 15px; margin-top: -4px;" href="#" id="delkbarticle"><img src="<%=GARTATRO.General.PathPrefix()%>images/delete16.png" align="absbottom" width="16" height="16"/>&nbsp;' + htmlEncode('<%=GARTATRO.Strings.UCaseFirst(Tr.Do("Delete", Tr.TranslationEncoding.Javascript))%>') + '</a>');
            <%     }
               }%>

            <%if(Request["kbid"] != null){%>
            $('#hidethis').click('li',
                function (e) {
                    var target = $(e.target);
                    if (target.attr('id') == 'attachmentshelp') {
                        var attachTimeOut = window.setTimeout(function(){
                           $('#attachmentdisplay').show();
                           $('#attachmentdisplay img').load(function() {
                                $('#attachmentdisplay').css('top', ($(this).position().top - $(window).scrollTop() + 15) + 'px');
                                $('#attachmentdisplay').css('left', $(this).position().left + 'px');
                                $('#attachmentdisplay').css('max-height', '650px');

                                if($(this).position().left + $(this).width() + 100 > $(window).width())
                                {
                                    $('#attachmentdisplay').css('left', $(this).position().left - ($('#attachmentdisplay').width() + 30) + 'px');
                                }
                            });
                        },300);
                    }
                    else $("#attachmentdisplay").hide();
                    e.stopPropagation();
                }
            );
            <%}%>
        });

        $(document).on('click', '#kbcategoriesleft tr', function () {
            window.location = '<%=GARTATRO.General.PathPrefix()%>Knowledgebase/Default.aspx?catid=' + $(this).attr('data-catid');
        });

        $(window).resize(function() {
            $('#fastactionsbar').css('width', $('#hdContainer').width() + 229);
        });

        // the script's own translation call (GARTATRO.Tr is the server's) stands in no file; the site's dialogs (main.master.js)
        // show their words untranslated, so the words it names need nothing here
        function Tr() {
        }

        // the categories' article counts, as the page's actions count them (getkbcatamounts: rows of id, name, count)
        function refreshKBAmounts() {
            $.post('<%=GARTATRO.General.PathPrefix()%>Knowledgebase/KnowledgebasePageActions.aspx?action=getkbcatamounts', function (result) {
                var dat = JSON.parse(result);
                if (dat.Error == false) $.each(dat.AddedRows, function (i, row) {
                    $('#kbcategoriesleft tr[data-catid="' + row[0] + '"] .kbCategoryAmount').text('(' + row[2] + ')');
                });
            });
        }

        function getUnicodeStringParam(text) {
            if (typeof text == 'undefined') return text;
            var newstr = '';
            for (var x = 0; x < text.length; x++) {
                if (text.charCodeAt(x) > 127) {
                    newstr = newstr.concat(encodeURIComponent(text[x]));
                }
                else newstr = newstr.concat(text[x]);
            }
            return newstr;
        }

        $(document).on('keypress', '#kbsearch', function (e) {
            if (e.which != 13) return;
            var text = $.trim($(this).val());
            if (text.length > 0 && text.length < 3) {
                CustomAlert('<%= Tr.Do("Too short", Tr.TranslationEncoding.Javascript)%>!', 'Error', 'error');
                return false;
            }
            if (text.length == 0) window.location = '<%=GARTATRO.General.PathPrefix()%>Knowledgebase/Default.aspx';
            else $.post('<%=GARTATRO.General.PathPrefix()%>Knowledgebase/KnowledgebasePageActions.aspx?action=setkbsearch', { search: getUnicodeStringParam(text) }, function () { // the words the page's search reads
                window.location = '<%=GARTATRO.General.PathPrefix()%>Knowledgebase/Default.aspx?srch=' + encodeURIComponent(getUnicodeStringParam(text));
            });
            return false;
        });

        $(document).on('click', '#addknowledge', function () {
            if($('#kbcategoriesleft tr').length < 2) CustomAlert('<%= Tr.Do("There are no categories yet", Tr.TranslationEncoding.Javascript)%>!', 'Error', 'error');
            else {
                $.ui.dialog.prototype._focusTabbable = function () { };
                window.location.hash = "added";
                StandardDialog('<%=GARTATRO.General.PathPrefix()%>Knowledgebase/KnowledgebasePageActions.aspx?action=addknowledge&catid=<%=Request["catid"] ?? (Request["kbid"] != null ? kbData.Values.First().Category.KBCatergoryID.ToString() : "")%>', '<%= Tr.Do("Add article", Tr.TranslationEncoding.Javascript)%>', function (data) {
                    var dat = JSON.parse(data);
                    if (dat.Error == false) {
                        refreshKBAmounts();
                        window.location = '<%=GARTATRO.General.PathPrefix()%>Knowledgebase/Default.aspx?kbid=' + dat.AddedRows[0][1];
                    }
                    else CustomAlert(dat.Emsg, 'Error', 'error');
                });
            }
        });

        $(document).on('click', '#editkblang', function () {
            $.ui.dialog.prototype._focusTabbable = function () { };
            StandardDialog('<%=GARTATRO.General.PathPrefix()%>Knowledgebase/KnowledgebasePageActions.aspx?action=editkblang&id=' + $(this).attr('data-id'), '<%= Tr.Do("Alter language data", Tr.TranslationEncoding.Javascript)%>', function (data) {
                var dat = JSON.parse(data);
                if (dat.Error == false) window.location.reload();
                else CustomAlert(dat.Emsg, 'Error', 'error');
            });
            return false;
        });

        $(document).on('click', '#editkbarticle', function () {
            $.ui.dialog.prototype._focusTabbable = function () { };
            StandardDialog('<%=GARTATRO.General.PathPrefix()%>Knowledgebase/KnowledgebasePageActions.aspx?action=editkbarticle&kbid=' + $(this).attr('data-id'), htmlEncode($('#kbheader').text()), function (data) {
                var dat = JSON.parse(data);
                if (dat.Error == false) {
                    refreshKBAmounts();
                    window.location.reload();
                }
                else CustomAlert(dat.Emsg, 'Error', 'error');
            });
            return false;
        });

        $(document).on('click', '#delkbarticle', function () {
            var id = $(this).attr('data-id');
            CustomConfirm(htmlEncode('<%= Tr.Do("Are you sure you want to delete this article", Tr.TranslationEncoding.Javascript)%>?'), function (data) {
                if (data) {
                    $.post('<%=GARTATRO.General.PathPrefix()%>Knowledgebase/KnowledgebasePageActions.aspx?action=delkbarticle&kbid=' + id, function (result) {
                        var dat = JSON.parse(result);
                        if (dat.Error == false) {
                            refreshKBAmounts();
                            window.location = '<%=GARTATRO.General.PathPrefix()%>Knowledgebase/Default.aspx?catid=<%=Request["kbid"] != null ? kbData.Values.First().Category.KBCatergoryID.ToString() : ""%>';
                        }
                        else CustomAlert(dat.Emsg, 'Error', 'error');
                    });
                }
            });
            return false;
        });

        $(document).on('click', '#editkbarticle, #editkblang, #delkbarticle, #delkblang', function () {
            if(!$('#editkbarticle, #editkblang, #delkbarticle, #delkblang').hasClass('active')) $('#editkbarticle, #editkblang, #delkbarticle, #delkblang').addClass('active');
        });

        $(document).ready(function() {
            setTimeout(function () {
                if ($('#editkbarticle, #editkblang, #delkbarticle, #delkblang').hasClass('active')) {
                    $('#editkbarticle, #editkblang, #delkbarticle, #delkblang').removeClass('active');
                }
            }, 5000);

            var windowWidth;
            $('#fileupload a, #kbmessage a').on({
                mouseenter: function(e) {
                    var left;
                    var link = $(this);
                    $('#attachmentdisplay').hide();
                    if (link.attr('rel') != 'lightbox') return;
                    $('#attachmentdisplay img').attr('src', '<%=GARTATRO.General.PathPrefix()%>img/spinner.gif');
                    windowWidth = $(window).width();
                    if (windowWidth / 2 > e.pageX) left = e.pageX + 55;
                    else left = e.pageX - 70 - $('#attachmentdisplay img').width();
                    <% if((bool)((DataTable)Application["hdsetup"]).Rows[0]["kbattachmentstop"]){ %>
                    $('#attachmentdisplay').css({ 'top': $(this).position().top - $(window).scrollTop() + 20 + 'px', 'left': left + 'px' });
                    <% }else{ %>
                    $('#attachmentdisplay').css({ 'bottom': $(window).height() - $(this).position().top + $(window).scrollTop()  + 'px', 'left': left + 'px' });
                    <% } %>
                    $('#attachmentdisplay').show();
                    $('#attachmentdisplay img').attr('src', link.attr('href'));
                },
                mouseleave: function() {
                    $('#attachmentdisplay').hide();
                }
            });
        });

        $(document).on('click', 'a.dellang', function () {
            var t = $(this);
            confirm('Are you sure you want to delete this language translation (this will fallback on your default language)?', {
                title: 'Confirmation',
                buttons: [{
                    text: 'No',
                    click: function () {
                        $(this).dialog("close");
                    }
                },{
                    text: 'Yes',
                    click: function () {
                        $.post("<%=GARTATRO.General.PathPrefix()%>Knowledgebase/KnowledgebasePageActions.aspx?action=removelanguage&id=" + t.attr('data-id'), function (data) {
                            if (data != '') CustomAlert(data, 'Error', 'error');
                            else window.location.reload();
                        });
                        $(this).dialog("close");
                    },
                    disabled: true
                }],
                open: function () {
                    $.post("<%=GARTATRO.General.PathPrefix()%>Knowledgebase/KnowledgebasePageActions.aspx?action=removelang&id=" + t.attr('data-id'), function (data) {
                        if (data == '0') {
                            $('#confirmation').text('Are you sure you want to delete this language translation (at least one language is required per article)?');
                        }
                        else $('.ui-dialog-buttonpane button:contains(Yes)').button("option", "disabled", false);
                    });
                }
            });
            return false;
        });

        $(document).on('click', 'a.editlang', function () {
            StandardDialog('<%=GARTATRO.General.PathPrefix()%>Knowledgebase/KnowledgebasePageActions.aspx?action=getlanguages&id=' + $(this).attr('data-id'), htmlEncode($(this).text()), function () {
                window.location.reload();
            });
            return false;
        });
    </script>
</asp:Content>

<asp:Content ID="Content2" ContentPlaceHolderID="helpdeskcontent" runat="server">
    <div id="processingdiv" style="position: fixed; display: none; border: 1px solid #ddd; background-color: #fff; margin-top: -4px; padding: 5px;"><img src='<%=GARTATRO.General.PathPrefix()%>images/loading.gif' width="24" height="24"/><div style='float:left;'>Processing ...</div></div>


    <%-- the knowledgebase's title (#kbtitle), its Add article button and search box, and the categories the script lists
         (#kbcategoriesleft, a row each, 0 for all categories) stand in no file: written plainly --%>
    <div id="kbbar">
        <span id="kbtitle"></span>
        <% if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterKnowledgebaseArticles) || GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration)) { %><a href="#" id="addknowledge" class="btn"><%=Tr.Do("Add article")%></a><% } %>
        <input type="text" id="kbsearch" placeholder="<%=Tr.Do("Search")%>" />
    </div>
    <table id="kbcategoriesleft">
        <tr data-catid="0"><td><%=Tr.Do("All categories")%></td></tr>
        <% foreach (GARTATRO.Models.KBCategory category in kbcategories.Values) { %>
        <tr data-catid="<%=category.KBCatergoryID%>"><td><%=HttpUtility.HtmlEncode(category.GetNameTranslation())%> <span class="kbCategoryAmount">(<%=category.ArticleCount%>)</span></td></tr>
        <% } %>
    </table>
    <div id="kbcontent" style="margin: <%if(!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration) && GARTATRO.Utils.FixDbNull<bool>(((DataTable)Application["hdlook"]).Rows[0]["customheader"]))
                                     {  %>50<% }
                                     else
                                     { %>25<% }%>px;">
<% if (Request["srch"] != null) //Zoeken in kb
   { 
    if (kbData.Values.Count == 0)
    { %>
        <p><%=GARTATRO.Tr.Do("No articles matched your search") %>.</p>
    <% } %>
        <table style="margin-top: 10px;">
        <%foreach (var kb in kbData.Values)
          { %>
            <tr class="kbPost" style="width: 95%;">
                <td>
                    <a href="<%=GARTATRO.General.PathPrefix() %>Knowledgebase/Default.aspx?kbid=<%=kb.KBArticleID %>" class="kblink"><%=kb.HighlightName=="" || kb.HighlightName=="......"?kb.Name:kb.HighlightName%></a>
                    <p><%=kb.Highlight=="" || kb.Highlight=="......" ? (kb.Message.Length > 100 ? kb.Message.Substring(0, 100) + "..." : kb.Message) : kb.Highlight%></p>
                </td>
            </tr>
        <% } %>
        </table>
<% }
   else if (Request["catid"] != null) //Openen van een bepaalde categorie, catid is dus gezet
   { 

    if (kbData.Values.Count == 0)
    { %>
        <p>No articles for this category yet.</p>
    <% }
    %>
                <table style="margin-top: 10px;">
                    <%
                        lock (GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.KBArticles_lock))
                        {
                            var catarticles = GARTATRO.Controllers.KBArticleController.GetClonedCachedArticles().AsEnumerable().Where(row => row.Value.Category.KBCatergoryID == int.Parse(Request["catid"])).ToDictionary(row => row.Key, row => row.Value);
                            IEnumerable<KeyValuePair<int, GARTATRO.Models.KBArticle>> kbs = catarticles.Select(kba => kba);
                            switch ((int)kben["kbsort"])
                            {
                                case 1:
                                    kbs = catarticles.OrderBy(kba => kba.Value.GetNameTranslation());
                                    break;
                                case 2:
                                    kbs = catarticles.OrderByDescending(kba => kba.Value.Added);
                                    break;
                                case 3:
                                    kbs = catarticles.OrderByDescending(kba => kba.Value.Altered).ThenByDescending(kba => kba.Value.Added);
                                    break;
                            }
                            foreach (var kbd in kbs)
                            {
                    %>
                        <tr class="kbPostB">
                            <td style="width: 310px;">
                                <a href="<%=GARTATRO.General.PathPrefix() %>Knowledgebase/Default.aspx?kbid=<%=HttpUtility.HtmlEncode(kbd.Value.KBArticleID) %>" style="float: left; width: 310px; margin-top: -2px; *margin-top: 5px; overflow: hidden; text-overflow: ellipsis; word-wrap: normal;" class="kblink" title="<%=Vereyon.Web.HtmlSanitizer.SanitizeHtml(kbd.Value.GetNameTranslation()) %>"><strong style="white-space: nowrap;"><%=Vereyon.Web.HtmlSanitizer.SanitizeHtml(kbd.Value.GetNameTranslation()) %></strong></a>
                                <p><%=kbd.Value.Added.ToString(GARTATRO.User.Current().DateFormat)%></p>
                            </td>
                        </tr>
                    <%  }
                        } %>
                </table>
                <%
                }
    else if (Request["kbid"] != null) //Openen van een knowledgebase kb-artikel
    { %>

    <div id="kbcontainer">
        <h1 style="font-weight: bold; font-size: 20px; margin-top: 0px;" id="kbheader"><%= Vereyon.Web.HtmlSanitizer.SanitizeHtml(kbData.Values.First().GetNameTranslation()) %></h1>
        <% if((bool)((DataTable)Application["hdsetup"]).Rows[0]["kbattachmentstop"]){ if(files.AsEnumerable().Where(x => x["dontshow"].ToString() != "1").ToList().Count > 0){ %>
        <div style="position: relative; height: 20px; float: left; padding: 3px; cursor:context-menu; z-index: 2; top: -15px; left: 10px;" id="attachmentshelp">
            <img src="../images/help24.png" width="16" height="16" align="absbottom" style="margin-top: 7px;"/>
            <div style="position:absolute; float: left; top: -6px; z-index: 2; border: solid 1px grey; padding: 1px; background-color: white; box-shadow: 3px 3px 6px #BBBBBB;">
                <div style="background:#FFFDC6; border-bottom: 1px solid black; width: inherit; height: 25px;">
                    <div style="padding-left: 10px; padding-top:5px; line-height: 15px;">
                    Attachments
                    </div>
                </div>
                <div style="margin: 5px; color: #777777; padding-left: 5px; padding-bottom: 5px; width: inherit;">
                    <% foreach(System.Data.DataRow file in files.Rows){ %>
                    <% if(file["dontshow"].ToString() != "1"){ %>
                        <div style="height: 20px; margin-right: 20px;">
                                <a href="<%=ResolveUrl("~/")%>Knowledgebase/KnowledgebasePageActions.aspx?action=getattachment&amp;fileuid=<%=HttpUtility.UrlEncode(file["uid"].ToString())%>&kbid=<%=Request["kbid"] %>" <%if(GARTATRO.General.GetIcon(file["filename"].ToString()) == "picture.png"){ %>rel="lightbox"<%}%>>
                                    <img align="absbottom" src="<%=GARTATRO.General.PathPrefix()%>images/<%=HttpUtility.HtmlEncode(GARTATRO.General.GetIcon(file["filename"].ToString()))%>" alt="" width="16" height="16" />
                                    <%=HttpUtility.HtmlEncode(file["filename"].ToString()) %></a>
                        </div> 
                        <%} %>
                        <% } %>
                </div> 
                <hr class="datasplitter"/>
            </div>
        </div>
        <% }} %>
    <div id="kbmessage" style="padding: 15px 15px 0px 15px;">
        <div id="kbmess">
            <%= Vereyon.Web.HtmlSanitizer.SanitizeHtml(kbData.Values.First().GetMessageTranslation()) %>
        </div>
    </div>
    <% if(!(bool)((DataTable)Application["hdsetup"]).Rows[0]["kbattachmentstop"]){ if(files.AsEnumerable().Where(x => x["dontshow"].ToString() != "1").ToList().Count > 0){%>
    <div style="float: left; width: 100%; height: auto;" id="hidethis">
        <div style="position: relative; float: left;" id="attachmentshelp">
            <img src="../images/help24.png" width="16" height="16" align="absbottom" style="margin-left: 15px; margin-top: 7px;"/>Attachments
            <div style="margin: 5px; color: #777777; padding-left: 5px; padding-bottom: 5px;">
                    <% foreach(System.Data.DataRow file in files.Rows){ %>
                    <% if(file["dontshow"].ToString() != "1"){ %>
                        <div style="height: 20px; margin-right: 20px;">
                                <a href="<%=ResolveUrl("~/")%>Knowledgebase/KnowledgebasePageActions.aspx?action=getattachment&amp;fileuid=<%=HttpUtility.UrlEncode(file["uid"].ToString())%>&kbid=<%=Request["kbid"] %>" <%if(GARTATRO.General.GetIcon(file["filename"].ToString()) == "picture.png"){ %>rel="lightbox"<%}%>>
                                    <img align="absbottom" src="<%=GARTATRO.General.PathPrefix()%>images/<%=HttpUtility.HtmlEncode(GARTATRO.General.GetIcon(file["filename"].ToString()))%>" alt="" width="16" height="16" />
                                    <%=HttpUtility.HtmlEncode(file["filename"].ToString()) %></a>
                        </div> 
                        <%} %>
                        <% } %>
            </div> 
        </div>
    </div>
    <% } } %>
    <div id="attachmentdisplay" style="position: fixed; display: none; border: solid 1px grey; padding: 1px; background-color: white; box-shadow: 3px 3px 6px #BBBBBB;">
        <img alt="" src="<%=GARTATRO.General.PathPrefix()%>img/spinner.gif" width="32" height="32"/>
    </div>
    </div>
    <% }
        else //Als er geen artikel is
        { %>
    <table cellspacing="0" cellpadding="0" style="width: 100%;">
        <tr><td>
            <table cellspacing="0" cellpadding="0">
              <tr>
                <td>
                    <div class="kbCategories">
                    <%if(kbcategories.Count == 0)//Als er geen cats zijn
                    { %>
                    <div>
                        <b>There are currently no knowledgebase articles available.</b>
                    </div>
                    <% }
                       lock (GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.KBCategories_lock))
                       {
                       foreach(GARTATRO.Models.KBCategory category in kbcategories.Values)
                       {                
                           System.Drawing.Color thiscolor = System.Drawing.ColorTranslator.FromHtml(category.Color);
                           float[] gradientarray = { (255 - thiscolor.R) * 0.2f + thiscolor.R, (255 - thiscolor.G) * 0.2f + thiscolor.G, (255 - thiscolor.B) * 0.3f + thiscolor.B, (255 - thiscolor.R) * -0.1f + thiscolor.R, (255 - thiscolor.G) * -0.1f + thiscolor.G, (255 - thiscolor.B) * -0.1f + thiscolor.B, (255 - thiscolor.R) * 0.3f + thiscolor.R, (255 - thiscolor.G) * 0.3f + thiscolor.G, (255 - thiscolor.B) * 0.3f + thiscolor.B };
                     %>

                    <div class="kbCategoriesItem" style="border: solid 1px <%=category.Color %>;">
                        <h3 class="kbCategoriesTitle" style="background-color: <%=HttpUtility.HtmlEncode(category.Color)%>; background:linear-gradient(to bottom, <%=string.Format("#{0:X2}{1:X2}{2:X2}", (int)gradientarray[0], (int)gradientarray[1], (int)gradientarray[2])%> 5%, <%=HttpUtility.HtmlEncode(category.Color)%> 100%); box-shadow: 1px 1px 5px #ddd, inset 0px 1px 0px 0px <%=string.Format("#{0:X2}{1:X2}{2:X2}", (int)gradientarray[6], (int)gradientarray[7], (int)gradientarray[8])%>; text-shadow:0px 1px 0px <%=string.Format("#{0:X2}{1:X2}{2:X2}", (int)gradientarray[6], (int)gradientarray[7], (int)gradientarray[8])%>; padding: 5px;">
                            <a href="<%=GARTATRO.General.PathPrefix()%>Knowledgebase/Default.aspx?catid=<%=HttpUtility.HtmlEncode(category.KBCatergoryID)%>" class="catlink">
                                <span><%=HttpUtility.HtmlEncode(category.GetNameTranslation())%></span> 
                                <span class="kbCategoryAmount">(<%=HttpUtility.HtmlEncode(category.ArticleCount)%>)</span>
                                <span>&#187;</span>
                            </a>
                        </h3>
                        <%
                            lock (GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.KBArticles_lock))
                            {
                            var catarticles = GARTATRO.Controllers.KBArticleController.GetClonedCachedArticles().AsEnumerable().Where(row => row.Value.Category.KBCatergoryID == category.KBCatergoryID).ToDictionary(row => row.Key, row => row.Value);
                            IEnumerable<KeyValuePair<int, GARTATRO.Models.KBArticle>> kbs = catarticles.Select(kba => kba);
                            switch ((int)kben["kbsort"])
                            {
                                case 1:
                                    kbs = catarticles.OrderBy(kba=> kba.Value.GetNameTranslation());
                                    break;
                                case 2:
                                    kbs = catarticles.OrderByDescending(kba => kba.Value.Added);
                                    break;
                                case 3:
                                    kbs = catarticles.OrderByDescending(kba => kba.Value.Altered).ThenByDescending(kba => kba.Value.Added);
                                    break;
                            }
                        %>
                        <table>
                           <%foreach(KeyValuePair<int, GARTATRO.Models.KBArticle> subcat in kbs.Take(maxkbarticles))
                             { %>
                            <tr class="kbPost">
                                <td><a href="<%=GARTATRO.General.PathPrefix()%>Knowledgebase/Default.aspx?kbid=<%=subcat.Value.KBArticleID%>" class="kblink"><%=HttpUtility.HtmlEncode(subcat.Value.GetNameTranslation())%></a></td>
                            </tr>
                           <% } %>
                        </table>
                           <% if(catarticles.Values.Count > maxkbarticles)
                              {%>
                                <a style="font-size: 11px; float: right; margin-bottom: -4px; margin-right: 5px;" href="<%=GARTATRO.General.PathPrefix()%>Knowledgebase/Default.aspx?catid=<%=category.KBCatergoryID %>"><%=Tr.Do("More")%>...</a>
                                <% } 
                            } %>
                    </div>
                   <% }
                       } %>
                    </div>
                </td>
              </tr>
            </table>
        </td></tr>
    </table>
        <% } %>
        
    </div>
</asp:Content>
