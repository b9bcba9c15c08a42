<%@ Page Language="C#" ContentType="text/javascript" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" AutoEventWireup="false" %>
<% Response.Expires = 60 * 24 * 7; %>

var webaccess = '<%=HttpUtility.JavaScriptStringEncode(Request["aa"]) %>' == '1' ? true : false;
var nrjump = '';
var shorcutignore = false;
var shuvtabs = 0;

$(document).ready(function() {

    if(window.askforemail) 
    {
        StandardDialog('<%=GARTATRO.General.PathPrefix() %>helpdesk/HelpdeskActions.aspx?action=submitemail','<%= GARTATRO.Tr.Do("Getting Started", GARTATRO.Tr.TranslationEncoding.Javascript) %>',function(data){
            data = JSON.parse(data);
            if (data.AddedRows[0][0] == '-1') {
                var test;
                CustomConfirmdialog('<%=GARTATRO.Tr.Do("This email-address is already found in the database", GARTATRO.Tr.TranslationEncoding.None) %>. <%=GARTATRO.Tr.Do("Do you want to ask an administrator to assign it to you", GARTATRO.Tr.TranslationEncoding.Javascript) %>?', function(conf2) {
                    test = conf2;
                    if (conf2) {
                        $.post('<%=GARTATRO.General.PathPrefix() %>helpdesk/HelpdeskActions2.aspx?action=asksubmitemail', { email: data.AddedRows[0][1] }, function() {
                            CustomAlert('<%=GARTATRO.Tr.Do("A request has been sent", GARTATRO.Tr.TranslationEncoding.Javascript) %>.', '<%=GARTATRO.Tr.Do("Info", GARTATRO.Tr.TranslationEncoding.Javascript) %>');
                        });
                    }
                });
            } else if (data.AddedRows[0][0] == '-2') {
                CustomAlert('<%=GARTATRO.Tr.Do("This email-address is already assigned to another user! Please enter another email-address", GARTATRO.Tr.TranslationEncoding.None) %>!', '<%= GARTATRO.Tr.Do("Info", GARTATRO.Tr.TranslationEncoding.Javascript) %>', 'info');
                return false;
            }
            else window.location.reload();
        });
    }

    $('#hdMenuLeft').css('height', $(window).height() - '<%=Request["aa"] != "1" && Request["customheader"] == "1" ? "136" : "104" %>' + 'px');
                
    <% if (Request["agent"] == "1") { %>
        $('#tickettabs > li:last').before($('.opentickettab').parent().parent());
    <% } else { %>
        $('#tickettabs > li:last').after($('.opentickettab').parent().parent());
    <% } %>
    $('.opentickettab').parent().parent().find('div').show();

                
    $(window).trigger('resize');
                
    if($.browser.chrome) $('#tickstonewtab').remove();
            
    <% if (Request["agent"] == "1") { %>
        $(document).bind('keydown', function(e) {
            var code = (e.keyCode ? e.keyCode : e.which);
            if (e.altKey) {
                nrjump += String.fromCharCode(e.keyCode);
            }
            else if (e.ctrlKey && e.keyCode === 13) {
                $('#sendnote, #savenewticket').click(); // the note's Add note (a ticket), Send (New ticket)
                if(window.isActive == true) {
                    $('#hdTicketsMenuDesc1, #hdTicketsMenuDesc2').click(function() {
	                $('#hdTicketsMenuDesc1, #hdTicketsMenuDesc2').unbind();
	                    $(this).parent().after('<tr id="upqloaddivsmall' + (uploadTeller++) + '"><td colspan="5"><\/td><\/tr>');
	                    $.get('<%=GARTATRO.General.PathPrefix() %>helpdesk/TicketActions.aspx?id=-9&number=' + $(this).parent().attr('id').replace('tickettr','') + '&fid=' + fid, function(data) {
	                    	$('#upqloaddivsmall' + (--uploadTeller)).find('td').html(data);
	                    	$.get('<%=GARTATRO.General.PathPrefix() %>helpdesk/Tickets.aspx?fid=' + (teller++));
	                    });
	                });
	            }
                window.isActive = true;
	        }
        });
    <% } %>

    $('#cboAction').change(function() {
        $('#ticketleavebtn').hide();
        var cboAction = $(this);
        if(cboAction.find('option:selected').text() == 'Save') {
            if ($('#ticketupdatespinner').is(':visible')) {
                return;
            } else {
                $('#ticketupdatespinner').show();
            }
        }
        $(this).attr('checked',false).removeClass('tickmark');
        if(shortcut.isActivated) return;
        if($('#fid2').val() != undefined) var fid = $('#fid2').val();
        $.post('<%=GARTATRO.General.PathPrefix() %>helpdesk/HelpdeskActions.aspx?action=duplicateticket', {number: $('#ticketnumber').val()}, function(data) {
            if(data.length > 4) {
                CustomConfirmdialog(data, function(answer) {
                    if(answer) {
                        preSelectedRowChanged();
                        cboAction.attr('changed', '2');
                        cboAction.find('option:selected').attr('changed', '2');
                    }
                });
            }
            else { 
                if (cboAction.attr('changed') == '2') {
                    $.hideLoading('body');
                }
                changeTicketAction(cboAction, fid);
            }
        });
    });
	
    if('<%=HttpUtility.JavaScriptStringEncode(Request["customheader"]) %>' == '1') $('a.opentickettab img').attr('src', '<%=GARTATRO.General.PathPrefix() %>helpdesk/makeimage.aspx?what=custom%20logo');
        
    $('#hdMenuLeft').css('height', $(window).height() - '<%=Request["aa"] != "1" && Request["customheader"] == "1" ? "136" : "104" %>' + 'px');
    $('#filtersdiv').css('height', $(window).height() - '<%=Request["aa"] != "1" && Request["customheader"] == "1" ? "135" : "102" %>');
        
    function ticketFields(field) { // head lost (custom fields, tickets grid, categories): nothing calls it
    if (field.NameTranslations["<%=HttpUtility.HtmlEncode(GARTATRO.User.Current().Lang)%>"]) {
        fieldName = field.NameTranslations["<%=HttpUtility.HtmlEncode(GARTATRO.User.Current().Lang)%>"];
    } else {
        fieldName = field.Name;
    }

    var labelText;

    if (field.LabelTextTranslations["<%=HttpUtility.HtmlEncode(GARTATRO.User.Current().Lang)%>"]) {
        labelText = field.LabelTextTranslations["<%=HttpUtility.HtmlEncode(GARTATRO.User.Current().Lang)%>"];
    } else {
        labelText = field.LabelText;
    }

    switch(data[i].TicketsGridFieldValues[j].CatGlobalInfoSID.toLowerCase()) {
        case '@none':
            data[i].TicketsGridFieldValues[j].SelValue = '<%=GARTATRO.Tr.Do("None selected", GARTATRO.Tr.TranslationEncoding.Javascript) %>';
            data[i].TicketsGridFieldValues[j].DataType = 1;
            data[i].TicketsGridFieldValues[j].bImageName = false;
            result = false;
            break;
    }
    /* lost text: <%=GARTATRO.Tr.Do("None selected", GARTATRO.Tr.TranslationEncoding.Javascript) %>
    <%=GARTATRO.General.PathPrefix() %>
    <%=GARTATRO.General.PathPrefix() %>
    <%=GARTATRO.User.Current().JDateFormat %>
    <%=HttpUtility.HtmlEncode(GARTATRO.User.Current().JDateFormat) %>
    <%=GARTATRO.General.PathPrefix() %>
    <%=GARTATRO.User.Current().IsAgent() %>
    <%=GARTATRO.General.PathPrefix() %>
    <%=GARTATRO.General.PathPrefix() %> */

        switch (field.DataType) {
            case customFieldTypes.Text:
            case customFieldTypes.Number:
            case customFieldTypes.Regex:
                if (!isNaN(field.RequireRegex) && parseInt(field.RequireRegex) != 0) {
                    var regex = field.RequireEval || "/";
                    try {
                        if (DoElseIfAction(field.RequireIfConditionAction, field, $(this), field.RequireIfConditionValue, $(this))) {
                            var matches = value.replace(/\s+/g, '');
                            var test = regex.search(fieldNameValueRegex);
                            var testSearchRegex = new RegExp(fieldNameValueRegex);
                            while ((test = regex.search(fieldNameValueRegex)) != -1) {
                                var currentRegex = regex.match(testSearchRegex);
                                if (!currentRegex)
                                    continue;
                                regex = regex.replace(currentRegex[0], '');
                            }
                            matches = matches.match(regex);
                            var regexMatched = parseInt(field.RequireRegex);
                            if((   (regexMatched == 1 && matches == null)
                                || (regexMatched == 2 && matches != null))) {
                                saved = false;
                                return false;
                            }
                        }
                    }
                    catch (e) {
                        ;
                    }
                }
                break;
            case customFieldTypes.Date:
                var date = new moment(value, "<%=HttpUtility.HtmlEncode(GARTATRO.User.Current().GetJMoment(GARTATRO.Enums.DateTimeFormats.Date, false, false, false))%>", true);
                if(!date.isValid()) valid = false;
                break;
            case customFieldTypes.DateTime:
                var date = new moment(value, "<%=HttpUtility.HtmlEncode(GARTATRO.User.Current().GetJMoment(GARTATRO.Enums.DateTimeFormats.Date, false, false, false))%>", true);
                if(!date.isValid()) valid = false;
                break;
            case customFieldTypes.Time:
                var date = new moment(value, "<%=HttpUtility.HtmlEncode(GARTATRO.User.Current().GetJMoment(GARTATRO.Enums.DateTimeFormats.ShortTime, false, true, false))%>", true);
                if(!date.isValid()) valid = false;
                break;
        }
    /* lost text: <%=GARTATRO.General.PathPrefix() %> */

    // Fix for #46063 is > 0 (Unassigned category)

    if(ticket.CASubCategoryID > 0) {
        for (var i = 0; i < oJson.length; i++) {
            if(oJson[i].TicketCategories != null)
            for (var j = 0; j < oJson[i].TicketCategories.length; j++) {
                if(oJson[i].TicketCategories[j].CASubCategoryID == ticket.CASubCategoryID)
                    addMust(oJson[i], $('#cboAssigned'), true);
                    if(oJson[i].ReplyRcpt != '')
                        if($('#popcc').contents().find('table td').length == 0) { $('#cbcshow').click(); }
            }
        }
    }

    $('#btndel').attr('disabled',true);
    disableUnassinged();
    }
});
$(document).on('mouseout', '.closefiltertab, .closetab, .closingtab', function() {
    $(this).find('img').attr('src', '<%=GARTATRO.General.PathPrefix() %>images/closesmall.png'); 
});
$(document).on('mouseout', '.closefiltertab, .closetab, .closingtab', function() {
    $(this).find('img').attr('src', '<%=GARTATRO.General.PathPrefix() %>images/close.png'); 
});
// a filter tab's close icon (a.closefiltertab, data-id the tab; the shown tab's own is a link): the tab is closed, the tabs left shown
$(document).on('click', '.closefiltertab', function(e) {
    e.preventDefault();
    $.post('<%=GARTATRO.General.PathPrefix() %>helpdesk/HelpdeskActions2.aspx?action=closetab&id=' + $(this).data('id'), function() { location.reload(); });
});
// an opened ticket's close icon (a.closetab, data-id the ticket; the shown ticket's own is a ?c= link): CloseTab (type=1) takes it from the session's
// open tabs and tickets, and its tab goes
$(document).on('click', '.closetab', function(e) {
    e.preventDefault();
    var tab = $(this).closest('li');
    $.post('<%=GARTATRO.General.PathPrefix() %>helpdesk/HelpdeskActions2.aspx?action=closetab&type=1&id=' + $(this).data('id'), function() { tab.remove(); });
});
            
<% if (Request["agent"] == "1") { %>
	function preSelectedRowChanged() {
	    var number;
	    if (typeof tabToNr !== 'undefined') number = tabToNr[$('#helpdeskaiotabs ul .selected').index()];
	    else if (typeof ticket !== 'undefined' && typeof ticket.Ticket !== 'undefined') number = ticket.Ticket.Nr;
	    else                                                                            number = $('#ticketnumber').val();

		$('tbody tr').removeClass('preSelectedRow');
       	$('tbody tr#tickettr' + number).addClass('preSelectedRow');

		$('#unassignedticketsdiv').find(' tbody tr.preSelectedRow').removeClass('preSelectedRow');
		
		var tr = $('#unassignedticketsdiv').find('#tickettr'+number);
		if(tr.length != 0 || $('#unassignedticketsdiv').find('#tickettr'+number+'.preSelectedRow').length == 0)
		  tr.addClass('preSelectedRow');

		if (typeof(Storage) !== 'undefined' && typeof($('tr#tickettr' + number + ' td.newTicketMessage').attr('event')) !== 'undefined') {
            var localStorageParsed = JSON.parse(localStorage.getItem('clickedRows'));
            var index = localStorageParsed.indexOf(number);
            if (index == -1) localStorageParsed.push(number);
            localStorage.setItem('clickedRows', JSON.stringify(localStorageParsed));
			$('tr#tickettr' + number + ' td.newTicketMessage').removeClass('newTicketMessage');
		}
	}
<% } %>
function clearNotifications() {
    $('#notificationsdiv tbody').html('<tr><td><div><%=GARTATRO.Tr.Do("No notifications", GARTATRO.Tr.TranslationEncoding.Javascript) %>.</div><\/td><\/tr>');
    $('#notifications a img').attr('src', '<%=GARTATRO.General.PathPrefix() %>images/bell_grey.png');
}
        
function disableUnassinged() {
    $('#unassignedtickets span').hide();
    $('#unassignedticketsdiv table tbody').append('<tr><td style="padding-left:5px"><%=HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("No Unassigned Tickets", GARTATRO.Tr.TranslationEncoding.None)) %>.<\/td><\/tr>');
    $('#unassignedtickets a img').attr('src', '<%=GARTATRO.General.PathPrefix() %>images/ticketoverview_history.png');
}
// the user, asset and CC user pickers of the helpdesk pages' dialogs (selectclient, addccclient, addasset, removeccclient): a page of the users
// (getclients) or assets (getassets; the tickets list has no ticket: -1) found in the dialog's list; the rows picked (pickShown) stay picked on its other pages and searches
function pickList(dl, page) {
    var assets = dl.is('#selectagent'), search = $('#txtsearchclient'), s = search.val() == search.attr('rel') ? '' : search.val();
    if (dl.data('xhr')) dl.data('xhr').abort(); // the answer to the text typed before is not listed
    dl.data('page', page).data('xhr', $.post('<%=GARTATRO.General.PathPrefix() %>helpdesk/HelpdeskActions.aspx?action=' + (assets ? 'getassets&tid=' + (window.ticketid || -1) : 'getclients'), { s: s, page: page, length: 15 }, function (data) {
        var ret = $.parseJSON(data); // Emsg: the number of rows found
        dl.empty().data('pages', Math.ceil(ret.Emsg / 15));
        $.each(ret.AddedRows, function (i, r) { $('<dd/>').attr('data-id', r[0]).html(assets ? r[4] + ' (' + r[1] + ')' : r[2] + ' ' + r[5]).appendTo(dl); });
        dl.closest('form').find('#assetfrmtotals').text('<%=GARTATRO.Tr.Do("Total", GARTATRO.Tr.TranslationEncoding.Javascript) %>: ' + ret.Emsg);
        pickShown(dl.closest('form'));
    }));
}
$(document).on('focus', '#txtsearchclient', function () { if ($(this).val() == $(this).attr('rel')) $(this).val(''); });
$(document).on('keyup', '#txtsearchclient', function () { pickList($('#selectthclient'), 1); });
// Previous and Next: the page before or after the one listed (none listed yet: the first), from the first to the last page found
$(document).on('click', '#nextpa, #prepa, .previousbtn', function (e) {
    e.preventDefault();
    var dl = $(this).closest('form').find('#selectthclient, dl#selectagent'); // the paged list (the asset dialog's user lists stand before it)
    var page = (dl.data('page') || 0) + ($(this).is('#nextpa') ? 1 : -1);
    if (page >= 1 && !(page > dl.data('pages'))) pickList(dl, page);
});
// a row clicked is picked, or let go; the picks are kept on the form until Ok (the one user of a picker for a single user, single=1)
$(document).on('click', '#selectthclient dd, #selectagent dd[data-id], #selectuserasset dd, #selectloggedon dd, #removeccclientfrm li', function () {
    var form = $(this).closest('form'), id = $(this).attr('data-id') || $(this).attr('data-aid'), picks = form.data('picks') || [];
    picks = $.inArray(id, picks) != -1 ? $.grep(picks, function (p) { return p != id; }) : /single=1/.test(form.attr('action')) ? [id] : picks.concat(id);
    pickShown(form.data('picks', picks));
});
// the rows picked shown in each list of the form (an asset in several), and put into its fields (clientid, agentid as JSON, clients)
function pickShown(form) {
    var picks = form.data('picks') || [];
    form.find('dd, li[data-id]').each(function () { $(this).toggleClass('ui-state-highlight', $.inArray($(this).attr('data-id') || $(this).attr('data-aid'), picks) != -1); });
    form.find('#clientid, #clients').val(picks.join(','));
    form.find('#agentid').val(JSON.stringify(picks));
}
// the agent dialogs' search (#usertxt) and the asset dialog's filters of the user's related and logged on assets: the rows holding the text typed
$(document).on('keyup', '#usertxt, #userassetfilter, #loggedonassetfilter', function () {
    var s = $(this).val().toLowerCase();
    $(this).parent().nextAll('dl').children('dd').each(function () { $(this).toggle($(this).text().toLowerCase().indexOf(s) != -1); });
});
// the user picker's Add user (HelpdeskUsersActions' addclient): the user is added in a dialog over the picker, then listed and picked
$(document).on('click', '#selectclientfrm #addclient', function (e) {
    e.preventDefault();
    var dl = $(this).closest('form').find('#selectthclient');
    StandardDialog($(this).attr('href'), $(this).attr('title'), function (data) {
        var ret = $.parseJSON(data);
        if (ret.Error) CustomAlert(ret.Emsg, 'Error', 'error');
        else $('<dd/>').attr('data-id', ret.AddedRows[0][0]).html(ret.AddedRows[0][1] + ' ' + ret.AddedRows[0][2]).prependTo(dl).click();
    });
});
// an agent picked in a dialog's list goes into its agentid field (several agents where subscribers are added), the subscriber type into subscr
$(document).on('click', '#frmAssignTicket dd, #frmSelectSubscriber dd, #frmAddSubscription dd', function () {
    var form = $(this).closest('form');
    if (!form.is('#frmAddSubscription')) form.find('dd').not(this).removeClass('selectedteam');
    $(this).toggleClass('selectedteam');
    form.find('#agentid').val(form.find('dd.selectedteam').map(function () { return $(this).attr('data-aid'); }).get().join(','));
});
$(document).on('click', '.subscriptionitempop', function () {
    $(this).closest('table').find('.subscriptionitempop').css({ color: '#000', backgroundColor: '' });
    $(this).css({ color: '#fff', backgroundColor: '#39F' });
    $('#subscr').val($(this).attr('data-type'));
});
// the template and knowledgebase dialogs: a category (and the text searched) shows its rows; the row picked goes into the form
$(document).on('change keyup', '#templatecategoryselect, #templatefilter, #selectkbcat, #kbfilter', function () {
    var form = $(this).closest('form'), filter = form.find(':text').val().toLowerCase();
    form.find('#templatelist li').hide().filter('.selectatemplate' + $('#templatecategoryselect').val()).show();
    form.find('#allcatslist ul').hide().filter('[data-catlistid="' + $('#selectkbcat').val() + '"]').show();
    form.find('li').filter(function () { return $(this).text().toLowerCase().indexOf(filter) == -1; }).hide();
});
$(document).on('click', '#templatelist li, #allcatslist li', function () {
    $(this).closest('form').find('li').removeClass('ui-state-highlight');
    $('#templateid, #kbid').val($(this).addClass('ui-state-highlight').attr('data-templateid') || $(this).attr('data-kbid'));
});
// the template dialog's own links (an agent who edits templates): Add new, a template's edit, delete (HelpdeskActions' addnewtemplate, edittemplate,
// deltemplate) and translations (HdConfigActions' altertextlanguages, as ConfigTable.js opens the configuration pages'); its list is then drawn anew
function templatesChanged(data) {
    var ret = $.parseJSON(data), form = $('#selecttemplatefrm');
    if (ret.Error) CustomAlert(ret.Emsg, 'Error', 'error');
    form.find('#templatelist').load('<%=GARTATRO.General.PathPrefix() %>helpdesk/' + form.attr('action') + ' #templatelist > li', function () { $('#templatecategoryselect').trigger('change'); });
}
$(document).on('click', '#newticktemplate', function (e) {
    e.preventDefault();
    StandardDialog('<%=GARTATRO.General.PathPrefix() %>helpdesk/HelpdeskActions.aspx?action=addnewtemplate', $.trim($(this).text()), templatesChanged);
});
$(document).on('click', '#templatelist a.edittemplate', function (e) {
    e.preventDefault();
    StandardDialog('<%=GARTATRO.General.PathPrefix() %>helpdesk/HelpdeskActions.aspx?action=edittemplate&id=' + $(this).data('id'), '<%=GARTATRO.Tr.Do("Edit template", GARTATRO.Tr.TranslationEncoding.Javascript) %>', templatesChanged);
});
$(document).on('click', '#templatelist a.deletetemplate', function (e) {
    e.preventDefault();
    var id = $(this).data('id');
    CustomConfirmdialog('<%=GARTATRO.Tr.Do("Are you sure you want to delete this template?", GARTATRO.Tr.TranslationEncoding.Javascript) %>', function (ok) {
        if (ok) $.post('<%=GARTATRO.General.PathPrefix() %>helpdesk/HelpdeskActions.aspx?action=deltemplate&tempid=' + id, templatesChanged);
    });
});
$(document).on('click', '#templatelist a.altertextlanguages', function (e) {
    e.preventDefault();
    StandardDialog('<%=GARTATRO.General.PathPrefix() %>configuration/HdConfigActions.aspx?action=altertextlanguages&type=' + $(this).data('type') + '&id=' + $(this).data('id'), '<%=GARTATRO.Tr.Do("Translations", GARTATRO.Tr.TranslationEncoding.Javascript) %>', templatesChanged);
});
