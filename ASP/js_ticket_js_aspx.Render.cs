using System;
using System.Web;
using System.Globalization;


namespace ASP
{
    public partial class js_ticket_js_aspx : System.Web.UI.Page
    {
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 166, 266, false });

            Response.Expires = 10080;

            if (Request["access"] == "1")
            {
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 432, 702, true });
                    __w.Write("// the ticket page: a note is added (HelpdeskActions2.aspx?action=sendmessage) and its dialogs (the main master's StandardDialog)\r\n// post their forms back; the page then shows the ticket anew\r\n$(document).on('click', '#sendnote', function (e) {\r\n    e.preventDefault();\r\n    if (!e.isTrigger && askEmptyNote($(this))) return;\r\n    if (askClosingFields($(this))) return;\r\n    var url = $(this).attr('formaction'), form = $(this).closest('form')[0];\r\n    noteFileError(function (error) {\r\n        if (!error) $.ajax({ url: url, type: 'POST', data: new FormData(form), processData: false, contentType: false,\r\n            success: function (data) {\r\n                var ret = $.parseJSON(data);\r\n                if (ret.Error) CustomAlert(ret.Emsg, 'Error', 'error'); else location.reload();\r\n            }, error: unexpectedError });\r\n    });\r\n});\r\nfunction reloadTicket() { location.reload(); }\r\n// the type and priority dialogs: the chosen row goes into the form's field\r\n$(document).on('click', '#ttype dd', function () {\r\n    $(this).addClass('selectedteam').siblings().removeClass('selectedteam');\r\n    $(this).closest('form').find('#typeid, #priority').val($(this).attr('data-tid'));\r\n});\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 1134, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 1159, 5731, true });
                    __w.Write("'};\r\n// a note whose sending the server answers with no answer or its error page\r\nfunction unexpectedError(xhr) {\r\n    if (xhr.status != 401) CustomAlert(!xhr.responseText || /<html/i.test(xhr.responseText) ? '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 6890, 76, false });
                __w.Write(GARTATRO.Tr.Do("Unexpected error occurred", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 6966, 1397, true });
                    __w.Write("' : xhr.responseText, 'Error', 'error');\r\n}\r\n// an event of the ticket (#ticketevents .removetask) removed (HelpdeskActions.aspx?action=removetask)\r\n$(document).on('click', '.removetask', function (e) {\r\n    e.preventDefault();\r\n    var id = $(this).attr('data-id');\r\n    CustomConfirmdialog(htmlEncode('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 8363, 92, false });
                __w.Write(GARTATRO.Tr.Do("Are you sure you want to remove this event", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 8455, 988, true });
                    __w.Write("?'), function (data) {\r\n        if (data) $.post('HelpdeskActions.aspx?action=removetask&schedid=' + id, ticketAnswer);\r\n    });\r\n});\r\n// an asset removed from the ticket (#ticketassets .delasset: HelpdeskActions.aspx?action=delasset)\r\n$(document).on('click', '.delasset', function (e) {\r\n    e.preventDefault();\r\n    var id = $(this).attr('data-id');\r\n    CustomConfirmdialog(htmlEncode('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 9443, 109, false });
                __w.Write(GARTATRO.Tr.Do("Are you sure you want to remove this asset from this ticket", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 9552, 1422, true });
                    __w.Write("?'), function (data) {\r\n        if (data) $.post('HelpdeskActions.aspx?action=delasset&tid=' + window.ticketid + '&assetid=' + id, ticketAnswer);\r\n    });\r\n});\r\n// an event added to the ticket (#addevent): HelpdeskActions2.aspx?action=addtask's form, checked before it is posted (its\r\n// preSubmitCheck: a closing state while required fields are open is refused, an event over a day asked about)\r\n$(function () {\r\n    $(document).on('click', '#addevent', function (e) {\r\n        e.preventDefault();\r\n        var tmprow = new Object();\r\n        tmprow[window.ticketid] = '';\r\n        StandardDialog('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 10974, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 10999, 434, true });
                    __w.Write("helpdesk/HelpdeskActions2.aspx?action=addtask&tid=' + window.ticketid, '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 11433, 59, false });
                __w.Write(GARTATRO.Tr.Do("Add event", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 11492, 1135, true });
                    __w.Write("', ticketAnswer, '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 12627, 73, false });
                __w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Add", GARTATRO.Tr.TranslationEncoding.Html)));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 12700, 228, true });
                    __w.Write("\', tmprow,undefined, {preSubmitCheck : function () {\r\n                    if($(\"#schedulestate\").val() == 1){\r\n                        var openRequiredFields;\r\n                        $.ajax({\r\n                            url: \"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 12928, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 12953, 1050, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=openrequiredfields&ticketid=\" + window.ticketid, async: false,\r\n                            success: function (data) { openRequiredFields = data == 'True'; }\r\n                        });\r\n                        if (openRequiredFields) {\r\n                            CustomAlert(\"Additional agent actions are required before this ticket can be closed.\", 'Info', 'info');\r\n                            return false;\r\n                        }\r\n                    }\r\n                    var message = '', form = $('#frmaddtask');\r\n                    var start = new moment($(\"#date\").val() + \" \" + $(\"#txtStart\").val(), \"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 14003, 64, false });
                __w.Write(GARTATRO.User.Current().GetJMoment(GARTATRO.Enums.DateTimeFormats.LongDateTime, false, true, false));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 14067, 112, true });
                    __w.Write("\");\r\n                                    var end = new moment($(\"#enddate\").val()  + \" \" + $(\"#txtEnd\").val(), \"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 14179, 64, false });
                __w.Write(GARTATRO.User.Current().GetJMoment(GARTATRO.Enums.DateTimeFormats.LongDateTime, false, true, false));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 14243, 187, true });
                    __w.Write("\");\r\n                                    if (!form.find(\"#allday\").is(\":checked\") && moment.duration(end.diff(start)).asDays() > 1) {\r\n                                        message = \"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 14430, 86, false });
                __w.Write(GARTATRO.Tr.Do("The event's duration is larger than a day. Are you sure this is correct?", GARTATRO.Tr.TranslationEncoding.None));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 14516, 236, true });
                    __w.Write("\";\r\n                                    }\r\n                                    return message;\r\n                                }\r\n            });\r\n\r\n\r\n        });\r\n\r\n        $(\".datepicker\").datetimepicker({ \r\n            dateFormat: \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 14752, 36, false });
                __w.Write(GARTATRO.User.Current().JDateFormat);
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 14788, 29, true });
                    __w.Write("\', \r\n            timeFormat:\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 14817, 63, false });
                __w.Write(HttpUtility.HtmlEncode(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 14880, 2014, true });
                    __w.Write("'});\r\n});\r\n// the add event form's +One day ... +Two months (data-min) move its start and end (HelpdeskActions.aspx?action=autoenddate)\r\n$(document).on('click', '#frmaddtask a.btn[data-min]', function (e) {\r\n    e.preventDefault();\r\n    $.post('HelpdeskActions.aspx?action=autoenddate', { date: $('#date').val(), date2: $('#enddate').val(), min: $(this).attr('data-min') }, function (data) {\r\n        var ret = $.parseJSON(data);\r\n        if (ret.Error) CustomAlert(ret.Emsg, 'Error', 'error');\r\n        else { $('#date').val(ret.AddedRows[0][0]); $('#enddate').val(ret.AddedRows[0][1]); }\r\n    });\r\n});\r\n// the ticket's user: the user picked (selectclient) becomes the ticket's (changeuser)\r\n$(document).on('click', '#changeuser', function (e) {\r\n    e.preventDefault();\r\n    $(document).one('ajaxStop', function () { pickList($('#selectthclient'), 1); });\r\n    StandardDialog('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 16894, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 16919, 90, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=selectclient&tid=\' + window.ticketid + \'&single=1\', \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 17009, 62, false });
                __w.Write(GARTATRO.Tr.Do("Change user", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 17071, 1470, true });
                    __w.Write("', function (data) {\r\n        var ret = $.parseJSON(data);\r\n        if (ret.AddedRows.length) $.post('HelpdeskActions.aspx?action=changeuser&tid=' + window.ticketid + '&uid=' + ret.AddedRows[0][0], savedTicket);\r\n    }, 'Ok');\r\n});\r\n// the note's file, before it is sent: no larger than the server takes (the main master's window.maxFileSize, in kB), and still\r\n// there to be read; done(true) where it is not, the user told why\r\nfunction noteFileError(done) {\r\n    var files = $('#frmaddnote :file').prop('files') || [], missing = [], left = files.length;\r\n    for (var i = 0; i < files.length; i++)\r\n        if (files[i].size > window.maxFileSize * 1024) {\r\n            CustomAlert('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 18541, 61, false });
                __w.Write(GARTATRO.Tr.Do("The file is too big to upload to the webserver", GARTATRO.Tr.TranslationEncoding.None));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 18602, 2, true });
                    __w.Write(". ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 18604, 36, false });
                __w.Write(GARTATRO.Tr.Do("Maximum file size is", GARTATRO.Tr.TranslationEncoding.None));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 18640, 1757, true });
                    __w.Write(" ' + Math.floor(window.maxFileSize / 1024) + ' MB.', 'File error', 'error');\r\n            return done(true);\r\n        }\r\n    if (!left) return done(false);\r\n    $.each(files, function (i, file) {\r\n        var reader = new FileReader();\r\n        reader.onloadend = function () {\r\n            if (reader.error) missing.push(file.name);\r\n            if (--left) return;\r\n            if (missing.length) CustomAlert('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 20397, 86, false });
                __w.Write(GARTATRO.Tr.Do("These files can no longer be found:", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 20483, 427, true });
                    __w.Write(" ' + htmlEncode(missing.join(', ')) + '.', 'File error', 'error');\r\n            done(missing.length > 0);\r\n        };\r\n        reader.readAsArrayBuffer(file.size ? file.slice(0, 1) : file); // a file gone has no size, and can't be read\r\n    });\r\n}\r\n// a note with neither text nor file is sent only once the user agrees\r\nfunction askEmptyNote(button) {\r\n    var text = $('#txtmail').val();\r\n    if ($.trim($('<div/>').html(text).text()) != '' || /<img/i.test(text) || $('#frmaddnote :file').val()) return false;\r\n    CustomConfirmdialog(htmlEncode('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 20910, 104, false });
                __w.Write(GARTATRO.Tr.Do("This message appears to contain no attachments or text", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 21014, 28, true });
                    __w.Write("\') + \'.<br/>\' + htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 21042, 82, false });
                __w.Write(GARTATRO.Tr.Do("Are you sure you want to send it", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 21124, 1294, true });
                    __w.Write("?'), function (data) { if (data) button.trigger('click'); });\r\n    return true;\r\n}\r\n// the note's editor; an agent's toolbar inserts a template and a knowledgebase link\r\n$(function () {\r\n    $('#txtmail').cleditor();\r\n    if (!window.isagent) return;\r\n    $('.cleditorToolbar').append('<div class=\"cleditorGroup\"><a href=\"#\" id=\"inserttemplate\"></a>' + (window.interfacelinks ? ' <a href=\"#\" id=\"insertkblink\"></a>' : '') + '</div>');\r\n    $('.cleditorToolbar #inserttemplate').text('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 22418, 58, false });
                __w.Write(GARTATRO.Tr.Do("Template", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 22476, 85, true });
                    __w.Write("\');\r\n            if(window.interfacelinks) $(\'.cleditorToolbar #insertkblink\').text(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 22561, 57, false });
                __w.Write(GARTATRO.Tr.Do("KB link", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 22618, 816, true });
                    __w.Write("');\r\n});\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 23434, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 23459, 1008, true });
                    __w.Write("'};\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 24467, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 24492, 5715, true });
                    __w.Write("'};\r\n// a note's writer from outside the helpdesk (the live refresh's OutsideNotes: .addfromoutside in the note) added as CC user; the\r\n// dialog's ticked users go into its cctoadd\r\nfunction outsideChecked() {\r\n    $('#cctoadd').val($('#addfromoutsidefrm :checkbox:checked').map(function () { return $(this).attr('data-uid'); }).get().join(','));\r\n}\r\n$(document).on('change', '#addfromoutsidefrm :checkbox', outsideChecked);\r\n$(document).on('click', '.addfromoutside', function (e) {\r\n    e.preventDefault();\r\n    $(document).one('ajaxStop', outsideChecked);\r\n    StandardDialog('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 30207, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 30232, 77, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=addfromoutside&id=\' + window.ticketid, \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 30309, 61, false });
                __w.Write(GARTATRO.Tr.Do("Add CC user", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 30370, 1008, true });
                    __w.Write("', savedTicket, 'Ok');\r\n});\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 31378, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 31403, 424, true });
                    __w.Write("'};\r\n// a note that closes the ticket while required fields are open first asks for them: the Custom Fields form (closing=1),\r\n// saved without the state (sendingNote=1); the note is then sent and closes the ticket\r\nfunction askClosingFields(button) {\r\n    if (!window.requiredfields || $('#notestatechange').val() != 1) return false;\r\n    validDialog(StandardDialog('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 31827, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 31852, 110, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=savefrmticket&id=\' + window.ticketid + \'&closing=1\' + \'&sendingNote=1\', \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 31962, 62, false });
                __w.Write(GARTATRO.Tr.Do("Custom Fields", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 32024, 1461, true });
                    __w.Write("', function () {\r\n        window.requiredfields = false;\r\n        button.trigger('click');\r\n    }, '");
                    __w.Write(GARTATRO.Tr.Do("Save", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write("'));\r\n    return true;\r\n}\r\n// Go to top at the notes' foot: back to the page's top\r\n$(function () {\r\n    $('#notes').after($('<a href=\"#\" class=\"gototop\"/>').html('<img src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 33485, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 33510, 76, true });
                    __w.Write("images/arrowtop.png\" alt=\"\" width=\"16\" height=\"16\"\\/> \' + $(\'<div/>\').text(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 33586, 59, false });
                __w.Write(GARTATRO.Tr.Do("Go to top", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 33645, 568, true });
                    __w.Write("').html()));\r\n});\r\n$(document).on('click', '.gototop', function (e) {\r\n    e.preventDefault();\r\n    window.scrollTo(0, 0);\r\n});\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 34213, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 34238, 76, true });
                    __w.Write("images/arrowtop.png\" alt=\"\" width=\"16\" height=\"16\"\\/> \' + $(\'<div/>\').text(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 34314, 59, false });
                __w.Write(GARTATRO.Tr.Do("Go to top", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 34373, 731, true });
                    __w.Write("')};\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 35104, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 35129, 281, true });
                    __w.Write("'};\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 35410, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 35435, 390, true });
                    __w.Write("'};\r\n// the live refresh (HelpdeskActions.aspx?action=pollticket), at once and every 5 seconds: it tells the others that a note is being\r\n// written here (addingnote, isinternal) and that the Edit Ticket form is open (editmode); its answer shows who edits the ticket\r\n// (window.editrestriction, as htblsetup.editwarning has it) and who is adding a note, the notes and events added meanwhile, the notes\r\n// not sent, the notes from outside the helpdesk, the last update and the user's card\r\nfunction pollTicket() {\r\n    $.post('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 35825, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 35850, 2299, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=pollticket', { tid: window.ticketid, lastnoteid: window.lastnoteid, lastscheduleid: window.lastscheduleid,\r\n        addingnote: $.trim($('#txtmail').val() || '') != '' ? 1 : 0, isinternal: $('#notetype').val() == '2', editmode: $('#edittickfrm').length ? 1 : 0 }, function (data) {\r\n        data = $.parseJSON(data);\r\n        if (data.Redirect) {\r\n            window.location = 'Tickets.aspx';\r\n            return;\r\n        }\r\n        window.editrestriction = data.EditRestriction;\r\n        $('#ticketediting').html(data.EditingUsers == '' ? '' : '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 38149, 80, false });
                __w.Write(GARTATRO.Tr.Do("This ticket is being edited by", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 38229, 3157, true });
                    __w.Write(" ' + htmlEncode(data.EditingUsers));\r\n        // the ticket made personal, or no longer, meanwhile (Ispersonal), for an agent\r\n        if (window.isagent) setPersonal(data.Ispersonal == 1);\r\n        // the agent (TicketData[0]) with their state's icon (AgentImg: signed in, inactive, disabled); where the ticket has none, Pick up\r\n        // where the page draws none beside it (the user was its agent), else Unassigned\r\n        if (data.TicketData[0] != '') $('.Cagent').html('<img alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 41386, 26, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 41412, 123, true });
                    __w.Write("images/\' + data.AgentImg + \'\" align=\"absbottom\" width=\"16\" height=\"16\"/> \' + data.TicketData[0]).attr(\'title\', htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 41535, 55, false });
                __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Agent", GARTATRO.Tr.TranslationEncoding.Html)));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 41590, 298, true });
                    __w.Write("'));\r\n        else if (!$('#ticketagent > #pickup').length) {\r\n                            $('.Cagent').html('<a href=\"#\" id=\"pickup\"><img alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 41888, 26, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 41914, 88, true });
                    __w.Write("images/user--arrow.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;\' + htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 42002, 57, false });
                __w.Write(GARTATRO.Tr.Do("Pick up", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 42059, 96, true });
                    __w.Write("\') + \'</a>\');\r\n                        } else {\r\n                            $(\'.Cagent\').text(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 42155, 58, false });
                __w.Write(GARTATRO.Tr.Do("Unassigned", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 42213, 452, true });
                    __w.Write("');\r\n                        }\r\n        // the ticket's type with its icon, which is the page's shortcut icon too\r\n        $('#tickettype').html('<img alt=\"\" width=\"16\" height=\"16\"/> ' + data.TicketData[6]).children('img').attr('src', '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 42665, 26, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 42691, 132, true });
                    __w.Write("helpdesk/icons/\' + data.TicketData[7]);\r\n                        \r\n                    $(\'link[rel=\"shortcut icon\"]\').attr(\'href\', \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 42823, 26, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 42849, 346, true });
                    __w.Write("helpdesk/icons/' + data.TicketData[7]);\r\n        // the state (TicketData[3]) in its style (TicketData[4]), as the tickets list draws it, and its id (TicketData[5]); the team\r\n        // (TicketData[8]) in its colour (TicketData[9])\r\n        $('#ticketstate').attr('style', data.TicketData[4]).html(data.TicketData[3]);\r\n        window.ticketstateid = data.TicketData[5];\r\n        $('.Cteam').css('color', data.TicketData[9]).html(data.TicketData[8]);\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 43195, 26, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 43221, 303, true });
                    __w.Write("'};\r\n        // the priority in its colour\r\n        $('#ticketpriority').css('color', data.TicketData[10]).html(data.TicketData[11]).attr('title', '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 43524, 59, false });
                __w.Write(GARTATRO.Tr.Do("Priority", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 43583, 91, true });
                    __w.Write(": \' + data.TicketData[11]);\r\n                    $(\'.Cpriority2\').html(\'<b>\' + htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 43674, 59, false });
                __w.Write(GARTATRO.Tr.Do("Priority", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 43733, 617, true });
                    __w.Write("') + ':</b> ' + data.TicketData[11]);\r\n        if (data.AddingNotes == 0) $('#addingnotes').empty();\r\n        else if (data.AddingNotes > 1) $('#addingnotes').html('<table><tr><td>' + data.AddingNotes + ' ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 44350, 79, false });
                __w.Write(GARTATRO.Tr.Do("other users are adding a note", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 44429, 142, true });
                    __w.Write("</td><td>(\' + htmlEncode(data.NoteUsers) + \')</td><td>......</td></tr></table>\');\r\n                        else $(\'#addingnotes\').html(\'<table><tr><td> 1 ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 44571, 79, false });
                __w.Write(HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("other user is adding a note", GARTATRO.Tr.TranslationEncoding.None)));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 44650, 1002, true });
                    __w.Write("</td><td>(' + htmlEncode(data.NoteUsers) + ')</td><td>......</td></tr></table>');\r\n        // the notes edited meanwhile (EditedNotes: id, text, the user's own or editable): their text anew and, for an agent or their\r\n        // writer, their editing history linked in the header (.editnotehistory)\r\n        $.each(data.EditedNotes, function (i, e) {\r\n            $('#notenr' + e[0] + ' .notetext').html(e[1]);\r\n            if ((window.isagent || e[2] == '1') && !$('#notenr' + e[0] + ' .editnotehistory').length)\r\n                $('#notenr' + e[0] + ' .noteheader > span').first().after(' <a href=\"#\" class=\"editnotehistory\" data-id=\"' + e[0] + '\" title=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 45652, 73, false });
                __w.Write(HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("Note editing history", GARTATRO.Tr.TranslationEncoding.None)));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 45725, 19, true });
                    __w.Write("\"><img alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 45744, 26, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 45770, 2227, true });
                    __w.Write("images/user_edit_info.gif\" width=\"16\" height=\"16\"/>");
                    __w.Write(GARTATRO.Tr.Do("Note editing history", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write("</a>');\r\n        });\r\n        // the subscribers (Subscribers: id, type, name): a cell for each type, theirs in full and the others dimmed, and one that removes\r\n        // them (0), each named as the page names it; a cell alters or removes them (.subscriptionitem: altersubscription)\r\n        var subscribertypes = ['x', '");
                    __w.Write(GARTATRO.Tr.Do("Secondary agent", GARTATRO.Tr.TranslationEncoding.Javascript));
                    __w.Write("', '");
                    __w.Write(GARTATRO.Tr.Do("Internal notes only", GARTATRO.Tr.TranslationEncoding.Javascript));
                    __w.Write("', '");
                    __w.Write(GARTATRO.Tr.Do("Watch Only", GARTATRO.Tr.TranslationEncoding.Javascript));
                    __w.Write("'];\r\n        $('#ticketsubscribers').html($.map(data.Subscribers, function (value) {\r\n            var tr = '<tr data-id=\"' + value[0] + '\"><td>' + htmlEncode(value[2]) + '</td>';\r\n                        tr += '<td style=\"text-align: center; ' + (value[1] != '1' ? 'opacity: 0.25; filter: alpha(opacity=25);' : '') + '\" data-type=\"1\" class=\"subscriptionitem\"><img alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 47997, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 48022, 247, true });
                    __w.Write("images/agent.png\" width=\"16\" height=\"16\"/></td>\';\r\n                        tr += \'<td style=\"text-align: center; \' + (value[1] != \'2\' ? \'opacity: 0.25; filter: alpha(opacity=25);\' : \'\') + \'\" data-type=\"2\" class=\"subscriptionitem\"><img alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 48269, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 48294, 246, true });
                    __w.Write("images/note.gif\" width=\"16\" height=\"16\"/></td>\';\r\n                        tr += \'<td style=\"text-align: center; \' + (value[1] != \'3\' ? \'opacity: 0.25; filter: alpha(opacity=25);\' : \'\') + \'\" data-type=\"3\" class=\"subscriptionitem\"><img alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 48540, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 48565, 273, true });
                    __w.Write("images/eye.png\" width=\"16\" height=\"16\"/></td>';\r\n            return tr + '<td style=\"text-align: center;\" data-type=\"0\" class=\"subscriptionitem\"><img alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 48838, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 48863, 954, true });
                    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></td></tr>';\r\n        }).join('')).find('.subscriptionitem').append(function () { return ' ' + subscribertypes[$(this).attr('data-type')]; });\r\n        // the follow up (Flag: the days left|its colour, blue where it has no date) beside the subject, nothing where it has none\r\n        $('#ticketflag').html(data.Flag == '' ? '' : '<img src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 49817, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 49842, 102, true });
                    __w.Write("images/flag_\' + data.Flag.split(\'|\')[1] + \'.png\" alt=\"\" width=\"16\" height=\"16\"/>&nbsp;\' + htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 49944, 59, false });
                __w.Write(GARTATRO.Tr.Do("Follow up", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 50003, 106, true });
                    __w.Write("\') + \' \' + (data.Flag.split(\'|\')[1] == \'blue\' ? \'\' : \': \' + (data.Flag.split(\'|\')[0] == \'0\' ? htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 50109, 55, false });
                __w.Write(GARTATRO.Tr.Do("today", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 50164, 50, true });
                    __w.Write("\') : (data.Flag.split(\'|\')[0] + \' \' + htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 50214, 54, false });
                __w.Write(GARTATRO.Tr.Do("days", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 50268, 1137, true });
                    __w.Write("')))));\r\n        // the notes not sent (Unsentnotes): \"Try resending note\" in their header\r\n        $.each(data.Unsentnotes, function (i, nid) {\r\n            var header = $('#notenr' + nid + ' .noteheader');\r\n            if (!header.find('.tryresendingnote').length) header.append(' <a href=\"#\" class=\"tryresendingnote\" data-nid=\"' + nid + '\">");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 51405, 68, false });
                __w.Write(GARTATRO.Tr.Do("Try resending note", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 51473, 7565, true });
                    __w.Write("</a>');\r\n        });\r\n        // the notes written since the page's last (Lastnotes, with their Lastfiles), in the order the user reads them\r\n        $.each(data.Lastnotes, function (i, n) {\r\n            window.lastnoteid = Math.max(window.lastnoteid, n[0]);\r\n            if (n[1] == '3' || $('#notenr' + n[0]).length) return; // the description, or a note shown already\r\n            var files = $.map(data.Lastfiles, function (f) {\r\n                return f[4] == n[0] ? '<div class=\"attach\"><a data-fid=\"' + f[3] + '\" href=\"HelpdeskActions.aspx?action=getattachement&amp;fileuid=' + encodeURIComponent(f[0]) + '&amp;nid=' + n[0] + '\">' + f[1] + '</a></div>' : null;\r\n            }).join('');\r\n            var note = $('<div class=\"noteblock\"/>').attr({ id: 'notenr' + n[0], 'data-nid': n[0] }).html('<div class=\"' + (n[1] == '2' ? 'internalnote' : 'publicnote') + '\"><div class=\"noteheader\">' + (n[1] == '2' ? internalNoteWriter(n) + (window.isagent ? timeWorkedLink(n[0], data.TimeWorked == 1) : '') : publicNoteWriter(n, data.TimeWorked == 1)) + ' <span>' + n[3] + '</span>' + (n[11] == '1' ? ' <a href=\"#\" class=\"editnote\" data-id=\"' + n[0] + '\">");
                    __w.Write(GARTATRO.Tr.Do("Edit note", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write("</a>' : '') + '</div><div class=\"notetext\" data-noteid=\"' + n[0] + '\">' + n[2] + '</div><div class=\"notefiles\">' + files + '</div></div>');\r\n            if (window.sortascending) $('#notes').append(note); else $('#notes').prepend(note);\r\n        });\r\n        // the events linked to the ticket since (Lastschedules)\r\n        $.each(data.Lastschedules, function (i, s) {\r\n            window.lastscheduleid = Math.max(window.lastscheduleid, s[0]);\r\n            if (!$('#ticketevents tr[data-id=\"' + s[0] + '\"]').length) $('#ticketevents').append(eventRow(s[0], s[1], s[2], s[3], s[4], s[5], s[6], s[7]));\r\n        });\r\n        // the notes of users outside the helpdesk (OutsideNotes), whom an agent may add as CC users\r\n        if (window.isagent && window.alterclient) $.each(data.OutsideNotes, function (i, nid) {\r\n            var header = $('#notenr' + nid + ' .noteheader');\r\n            if (!header.find('.addfromoutside').length) header.append(' <a href=\"#\" class=\"addfromoutside\">' + htmlEncode('Add CC user') + '</a>');\r\n        });\r\n        $('#lastupdate').html(data.UpdateText);\r\n        if (data.ClientData.length) $('#ticketclient').html(clientCard(data.ClientData));\r\n        $('#ccusers').html($.map(data.CCusers, ccUser).join(''));\r\n    });\r\n}\r\n$(function () {\r\n    pollTicket();\r\n    setInterval(pollTicket, 5000);\r\n});\r\n// a note not sent is sent again (HelpdeskActions.aspx?action=tryresending), its links gone\r\n$(document).on('click', '.tryresendingnote', function (e) {\r\n    e.preventDefault();\r\n    var nid = $(this).attr('data-nid');\r\n    $.post('HelpdeskActions.aspx?action=tryresending&nid=' + nid, function (data) {\r\n        var ret = $.parseJSON(data);\r\n        if (ret.Error) CustomAlert(ret.Emsg, 'Error', 'error'); else $('.tryresendingnote[data-nid=\"' + nid + '\"]').remove();\r\n    });\r\n});\r\nif (0) {if (1) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 59038, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 59063, 166, true });
                    __w.Write("user.aspx?username=\' + value[2] + \'&userdomain=\' + value[3] + \'\">\' + value[1] + \'</a>\';\r\n        } else if(window.assetmanagement){\r\n            userdata = \'<a href=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 59229, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 59254, 742, true });
                    __w.Write("'}};\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 59996, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 60021, 604, true });
                    __w.Write("'};\r\n// the ticket user's card (the live refresh's ClientData): the name (their user page where asset management is allowed and they are a\r\n// domain user, else the list of their tickets), e-mail, telephone, mobile, their tickets, info\r\nfunction clientCard(value) {\r\n    var clienthtml = '<table><tr><td colspan=\"2\"><b>';\r\n    if (window.assetmanagement && value[2] != '' && value[3] != '') {\r\n        clienthtml += '<a href=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 60625, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 60650, 244, true });
                    __w.Write("user.aspx?username=\' + encodeURI(value[2]) + \'&userdomain=\' + encodeURI(value[3]) + \'\" class=\"popup\" rel=\"u||\' + value[3] + \'||\' + value[2] + \'\">\' + value[1] + \'</a>\';\r\n            } else\r\n            {\r\n                clienthtml += \'<a href=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 60894, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 60919, 1141, true });
                    __w.Write("helpdesk/Tickets.aspx?uid=' + value[0] + '\">' + value[1] + '</a>';\r\n    }\r\n    clienthtml += '</b></td></tr>';\r\n    if (value[4] != '') clienthtml += '<tr><td></td><td><a href=\"mailto:' + value[4] + '\">' + value[4] + '</a></td></tr>';\r\n    if (value[8] != '')\r\n    {\r\n        clienthtml += '<tr><td width=\"16\" align=\"right\" valign=\"top\"><img src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 62060, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 62085, 227, true });
                    __w.Write("images/tel2.gif\" width=\"18\" height=\"15\" hspace=\"4\" /></td><td>\' + value[8] + \'</td></tr>\';\r\n        }\r\n        if (value[9] != \'\') \r\n        {\r\n            clienthtml += \'<tr><td width=\"16\" align=\"right\" valign=\"top\"><img src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 62312, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 62337, 255, true });
                    __w.Write("images/mobile-phone.png\" width=\"16\" height=\"16\" hspace=\"4\" /></td><td>\' + value[9] + \'</td></tr>\';\r\n        }\r\n        if(parseInt(value[11]) > 1)\r\n        {\r\n            clienthtml += \'<tr><td align=\"right\" valign=\"top\" style=\"white-space: nowrap;\"><b># ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 62592, 23, false });
                __w.Write(GARTATRO.Tr.Do("tickets", GARTATRO.Tr.TranslationEncoding.None));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 62615, 116, true });
                    __w.Write(":</b>&nbsp;</td><td>\' + value[11] + \'</td></tr>\';\r\n            clienthtml += \'<tr><td align=\"right\" valign=\"top\"><b>");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 62731, 21, false });
                __w.Write(GARTATRO.Tr.Do("First", GARTATRO.Tr.TranslationEncoding.None));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 62752, 116, true });
                    __w.Write(":</b>&nbsp;</td><td>\' + value[12] + \'</td></tr>\';\r\n            clienthtml += \'<tr><td align=\"right\" valign=\"top\"><b>");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 62868, 20, false });
                __w.Write(GARTATRO.Tr.Do("Last", GARTATRO.Tr.TranslationEncoding.None));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 62888, 204, true });
                    __w.Write(":</b>&nbsp;</td><td>\' + value[13] + \'</td></tr>\';\r\n        }\r\n        if (value[10] != \'\') \r\n        {\r\n            clienthtml += \'<tr><td width=\"16\" align=\"right\" valign=\"top\" style=\"color: #2222bb;\"><b>");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 63092, 20, false });
                __w.Write(GARTATRO.Tr.Do("Info", GARTATRO.Tr.TranslationEncoding.None));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 63112, 526, true });
                    __w.Write(":</b></td><td>' + value[10] + '</td></tr>';\r\n    }\r\n    return clienthtml + '</table>';\r\n}\r\n// a CC user (the live refresh's CCusers: id, name, username, domain, e-mail, address, company, department, telephone, mobile, their\r\n// picture's version) in #ccusers: the x that removes them (.deleteccuser: deleteccuser) where the agent may alter users, their picture,\r\n// their name linked as the user's card links it, their e-mail, telephone and mobile\r\nfunction ccUser(value) {\r\n    var cchtml = '<table class=\"ccuser\"><tr><td>';\r\n    if (window.isagent && window.alterclient) {\r\n        cchtml += '<a class=\"deleteccuser\" href=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 63638, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 63663, 128, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=deleteccuser&tid=\' + window.ticketid + \'&uid=\' + value[0] + \'\"><img align=\"absbottom\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 63791, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 63816, 183, true });
                    __w.Write("images/user-delete.png\" alt=\"edit\" width=\"16\" height=\"16\"/></a>\';\r\n        }\r\n        if(value[2] != \'\' && value[3] != \'\')\r\n        {\r\n            cchtml += \'<img class=\"avatar\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 63999, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 64024, 268, true });
                    __w.Write("thumbnail.aspx?user=' + encodeURIComponent(value[2]) + '&domain=' + encodeURIComponent(value[3]) + '&size=32&name=' + encodeURIComponent(value[1]) + value[10] + '\" alt=\"\" width=\"32\" height=\"32\"/>';\r\n    } else {\r\n        cchtml += '<img class=\"avatar\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 64292, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 64317, 597, true });
                    __w.Write("thumbnail.aspx?user=' + encodeURIComponent(value[1]) + '&size=32&uid=' + value[0] + '&name=' + encodeURIComponent(value[1]) + value[10] + '\" alt=\"\" width=\"32\" height=\"32\"/>';\r\n    }\r\n    cchtml += '</td><td><b>';\r\n    if (window.assetmanagement && value[2] != '' && value[3] != '') {\r\n        cchtml += '<a href=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 64914, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 64939, 218, true });
                    __w.Write("user.aspx?username=\' + value[2] + \'&userdomain=\' + value[3] + \'\" class=\"popup\" rel=\"u||\' + value[3] + \'||\' + value[2] + \'\">\' + value[1] + \'</a>\';\r\n            } else\r\n            {\r\n                cchtml += \'<a href=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 65157, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 65182, 1091, true });
                    __w.Write("helpdesk/Tickets.aspx?uid=' + value[0] + '\">' + value[1] + '</a>';\r\n    }\r\n    cchtml += '</b></td></tr>';\r\n    if (value[4] != '') cchtml += '<tr><td></td><td><a href=\"mailto:' + value[4] + '\">' + value[4] + '</a></td></tr>';\r\n    if (value[8] != '')\r\n    {\r\n        cchtml += '<tr><td width=\"16\" valign=\"top\"><img src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 66273, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 66298, 198, true });
                    __w.Write("images/tel2.gif\" width=\"18\" height=\"15\" /></td><td>' + value[8] + '</td></tr>';\r\n        }\r\n        if (value[9] != '') \r\n        {\r\n            cchtml += '<tr><td width=\"16\" valign=\"top\"><img src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 66496, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 66521, 427, true });
                    __w.Write("images/mobile-phone.png\" width=\"16\" height=\"16\" /></td><td>' + value[9] + '</td></tr>';\r\n    }\r\n    return cchtml + '</table>';\r\n}\r\n// the page once the ticket is made personal or not (HelpdeskActions.aspx?action=setpersonal)\r\nfunction setPersonal(personal) {\r\n    if (personal) {\r\n        $('.ticketispersonal').show();\r\n        if ($('#setpersonalon').length) {\r\n            $('#setpersonalon').find('img').attr('src', '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 66948, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 66973, 87, true });
                    __w.Write("images/user_comment_del.png\');\r\n                $(\'#setpersonalon\').find(\'span\').text(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 67060, 64, false });
                __w.Write(GARTATRO.Tr.Do("Unset personal", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 67124, 131, true });
                    __w.Write("\');\r\n                $(\'#setpersonalon\').attr(\'id\', \'setpersonaloff\');\r\n                if (!Isetpersonal) CustomAlert(htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 67255, 79, false });
                __w.Write(GARTATRO.Tr.Do("Ticket has been made personal", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 67334, 128, true });
                    __w.Write(".\'), \'Info\', \'info\');\r\n                Isetpersonal = false;\r\n            }\r\n            $(\'#notetype option[value=\"1\"]\').text(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 67462, 64, false });
                __w.Write(GARTATRO.Tr.Do("Personal reply", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 67526, 125, true });
                    __w.Write("\');\r\n        } else {\r\n            $(\'.ticketispersonal\').hide();\r\n            $(\'#setpersonaloff\').find(\'img\').attr(\'src\', \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 67651, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 67676, 80, true });
                    __w.Write("images/user_comment.png\');\r\n            $(\'#setpersonaloff\').find(\'span\').text(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 67756, 62, false });
                __w.Write(GARTATRO.Tr.Do("Set personal", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 67818, 119, true });
                    __w.Write("\');\r\n            $(\'#setpersonaloff\').attr(\'id\', \'setpersonalon\');\r\n            $(\'#notetype option[value=\"1\"]\').text(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 67937, 62, false });
                __w.Write(GARTATRO.Tr.Do("Public reply", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 67999, 663, true });
                    __w.Write("');\r\n    }\r\n}\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 68662, 26, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 68688, 364, true });
                    __w.Write("'};\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 69052, 26, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 69078, 493, true });
                    __w.Write("'};\r\n// a note's writer in the live refresh's notes (Lastnotes: [4] userid, [6] userdomain, [7] username, [8] their name), an internal\r\n// note's here and a public one's below: the picture of a ticket made personal (.ticketispersonal, which setPersonal shows), then the\r\n// name linked to their user page where they are a domain user, else to the list of their tickets (as the user's card links them)\r\nfunction internalNoteWriter(n) {\r\n    var userid = n[4], userdomain = n[6], username = n[7], name = n[8];\r\n    var buffer = \"<img class=\\\"ticketispersonal\\\" alt=\\\"\\\" src=\\\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 69571, 26, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 69597, 107, true });
                    __w.Write("images/imessage-32.png\\\" width=\\\"32\\\" height=\\\"32\\\" style=\\\"display: none;\\\" title=\\\"\" + $(\'<div/>\').text(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 69704, 68, false });
                __w.Write(GARTATRO.Tr.Do("Ticket is personal", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 69772, 425, true });
                    __w.Write("').html() + \"\\\"/> \";\r\n    if (username != '' && userdomain != '') {\r\n        buffer += \"<a style=\\\"font-weight: bold;\\\" href=\\\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 70197, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 70222, 236, true });
                    __w.Write("user.aspx?username=\" + username + \"&userdomain=\" + userdomain + \"\\\" class=\\\"popup\\\" rel=\\\"u||\" + userdomain + \"||\" + username + \"\\\">\" + name + \"</a>\";\r\n                } else\r\n                {\r\n                    buffer += \"<a href=\\\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 70458, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 70483, 638, true });
                    __w.Write("helpdesk/Tickets.aspx?uid=\" + userid + \"\\\" style=\\\"font-weight: bold;\\\">\" + name + \"</a>\";\r\n    }\r\n    return buffer;\r\n}\r\n// a note's Set time worked on (.settimeworked), shown where the ticket's type counts the time worked (the live refresh's TimeWorked)\r\nfunction timeWorkedLink(nid, shown) {\r\n    return ' <a href=\"#\" class=\"settimeworked\" data-nid=\"' + nid + '\"' + (shown ? '' : ' style=\"display: none;\"') + ' title=\"' + $('<div/>').text('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 71121, 68, false });
                __w.Write(GARTATRO.Tr.Do("Set time worked on", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 71189, 32, true });
                    __w.Write("\').html() + \'\"><img alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 71221, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 71246, 312, true });
                    __w.Write("images/hammer.png\"/>");
                    __w.Write(GARTATRO.Tr.Do("Set time worked on", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write("</a>';\r\n}\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 71558, 26, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 71584, 2198, true });
                    __w.Write("'};\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 73782, 26, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 73808, 542, true });
                    __w.Write("'};\r\nfunction publicNoteWriter(n, timeworked) {\r\n    var userid = n[4], userdomain = n[6], username = n[7], name = n[8];\r\n    var buffer = \"<img class=\\\"ticketispersonal\\\" alt=\\\"\\\" src=\\\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 74350, 26, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 74376, 85, true });
                    __w.Write("images/imessage-32.png\\\" width=\\\"32\\\" height=\\\"32\\\" style=\\\"display: none;\\\" title=\\\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 74461, 70, false });
                __w.Write(HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("Ticket is personal", GARTATRO.Tr.TranslationEncoding.None)));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 74531, 403, true });
                    __w.Write("\\\"/> \";\r\n    if (username != '' && userdomain != '') {\r\n        buffer += \"<a style=\\\"font-weight: bold;\\\" href=\\\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 74934, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 74959, 236, true });
                    __w.Write("user.aspx?username=\" + username + \"&userdomain=\" + userdomain + \"\\\" class=\\\"popup\\\" rel=\\\"u||\" + userdomain + \"||\" + username + \"\\\">\" + name + \"</a>\";\r\n                } else\r\n                {\r\n                    buffer += \"<a href=\\\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 75195, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 75220, 628, true });
                    __w.Write("helpdesk/Tickets.aspx?uid=\" + userid + \"\\\" style=\\\"font-weight: bold;\\\">\" + name + \"</a>\";\r\n    }\r\n    // its Set time worked on, as timeWorkedLink writes an internal note's\r\n    if (window.isagent) buffer += ' <a href=\"#\" class=\"settimeworked\" data-nid=\"' + n[0] + '\"' + (timeworked ? '' : ' style=\"display: none;\"') + ' title=\"' + htmlEncode('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 75848, 68, false });
                __w.Write(GARTATRO.Tr.Do("Set time worked on", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 75916, 25, true });
                    __w.Write("\') + \'\"><img alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 75941, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 75966, 313, true });
                    __w.Write("images/hammer.png\"/>");
                    __w.Write(GARTATRO.Tr.Do("Set time worked on", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write("</a>';\r\n    return buffer;\r\n}\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 76279, 26, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 76305, 2295, true });
                    __w.Write("'};\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 78600, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 78625, 289, true });
                    __w.Write("'};\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 78914, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 78939, 277, true });
                    __w.Write("'};\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 79216, 26, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 79242, 693, true });
                    __w.Write("'};\r\n// an event's row in #ticketevents (the page writes the ticket's events so, the live refresh adds those linked since): its title\r\n// opens it in the calendar, its remove link (.removetask) where the agent may alter it\r\nfunction eventRow(scheduleid, title, start, end, description, creator, editable, repeat) {\r\n    var buffer = '<tr data-id=\"' + scheduleid + '\"><td><img alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 79935, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 79960, 151, true });
                    __w.Write("images/date\' + (repeat == \'True\' ? \'_repeat\' : \'\') + \'.png\"/></td>\';\r\n        buffer += \"<td><a class=\\\"popup\\\" rel=\\\"cal||\" + scheduleid + \"\\\" href=\\\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 80111, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 80136, 465, true });
                    __w.Write("Calendar/Default.aspx?reid=\" + scheduleid + \"\\\">\" + htmlEncode(title) + \"</a></td><td>\" + start + \" - \" + end + \"</td><td>\" + htmlEncode(description) + \"</td><td>\" + htmlEncode(creator) + \"</td>\";\r\n    return buffer + '<td>' + (editable == 'True' ? '<a href=\"#\" class=\"removetask\" data-id=\"' + scheduleid + '\">' + htmlEncode('Remove') + '</a>' : '') + '</td></tr>';\r\n}\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 80601, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 80626, 946, true });
                    __w.Write("'};\r\n$(document).on('click', '#mergeticket', function (e) {\r\n    e.preventDefault();\r\n    var tmprow = new Object();\r\n    tmprow[window.ticketid] = '';\r\n    StandardDialog('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 81572, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 81597, 211, true });
                    __w.Write("helpdesk/HelpdeskActions2.aspx?action=merge&id=\' + window.ticketid, \'Merge ticket\', function (data) {\r\n            var ret = $.parseJSON(data);\r\n            if (!ret.Error) {\r\n                window.location = \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 81808, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 81833, 653, true });
                    __w.Write("helpdesk/ticket.aspx?tid=' + window.ticketid;\r\n        }\r\n        else CustomAlert(ret.Emsg, 'Error', 'error');\r\n    }, '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 82486, 55, false });
                __w.Write(GARTATRO.Tr.Do("Merge", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 82541, 1186, true });
                    __w.Write("', tmprow);\r\n});\r\n// the tickets picked in the merge dialog's list (li.selectedticket) go under Merge, with this one\r\n$(document).on('click', '#mergefrm', function () {\r\n    var tickets = new Object();\r\n    tickets[window.ticketid] = '';\r\n    $(this).find('li.selectedticket').each(function () { tickets[$(this).attr('data-tid')] = ''; });\r\n    $(this).find('input[name=\"");
                    __w.Write(GARTATRO.Tr.Do("Merge", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write("\"]').val(JSON.stringify(tickets));\r\n});\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 83727, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 83752, 1567, true });
                    __w.Write("'};\r\n// the ticket's history (HelpdeskActions.aspx?action=gettickethistory): each change with its date, user and reason, then the time worked on\r\n// (each type in words: historyType.names, as the masters' notifications write it, main.master.js)\r\nfunction updateHistory() {\r\n    $.post('");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=gettickethistory&tid=' + window.ticketid, function (data) {\r\n        var ret = $.parseJSON(data), dat = ret.AddedRows;\r\n        $('#tickethistory').empty();\r\n        for (var i = 0; i < dat.length; i++) {\r\n            var tr = $('<tr/>'), action = dat[i][0] == 13 || dat[i][0] == 30 ? '' : dat[i][7]; // a note's id (ticket created, note added and state changed): the resend link's\r\n            tr.append('<td>' + dat[i][2] + '<\\/td><td>' + historyType.names[dat[i][0]] + (dat[i][3] + action == '' ? '' : ': ' + dat[i][3] + ' ' + action) + (dat[i][0] == 18 ? ' &rarr; ' + dat[i][9] : dat[i][0] == 16 ? dat[i][9] : '') + '<br\\/>' + (dat[i][1] == '' ? '' : htmlEncode('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 85319, 52, false });
                __w.Write(GARTATRO.Tr.Do("by", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 85371, 84, true });
                    __w.Write("\') + \' <b>\' + dat[i][1] + \'<\\/b>\') + (dat[i][5] == \'\' ? \'\' : \'<br\\/>\' + htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 85455, 56, false });
                __w.Write(GARTATRO.Tr.Do("Reason", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 85511, 715, true });
                    __w.Write("') + ': ' + dat[i][5]) + '<\\/td>');\r\n            if (dat[i][6] == '2') {\r\n                tr.append('<td><a href=\"#\" class=\"tryresendingnote\" data-nid=\"' + (dat[i][0] == 11 || dat[i][0] == 12 ? dat[i][4] : dat[i][7]) + '\">' + htmlEncode('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 86226, 68, false });
                __w.Write(GARTATRO.Tr.Do("Try resending note", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 86294, 246, true });
                    __w.Write("\') + \'</a><\\/td>\');\r\n                    }\r\n                    else tr.append(\'<td>&nbsp;<\\/td>\');\r\n                    tr.append(\'<td style=\"width: 30px; padding: 3px;\">\' + (dat[i][12] == 1 ? \'\' : \'<img alt=\"\' + (dat[i][6] == \'1\' ? htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 86540, 58, false });
                __w.Write(GARTATRO.Tr.Do("resolved", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 86598, 17, true });
                    __w.Write("\') : htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 86615, 62, false });
                __w.Write(GARTATRO.Tr.Do("not resolved", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 86677, 52, true });
                    __w.Write("\')) + \'\" title=\"\' + (dat[i][6] == \'1\' ? htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 86729, 58, false });
                __w.Write(GARTATRO.Tr.Do("resolved", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 86787, 17, true });
                    __w.Write("\') : htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 86804, 62, false });
                __w.Write(GARTATRO.Tr.Do("not resolved", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 86866, 14, true });
                    __w.Write("\')) + \'\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 86880, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 86905, 719, true });
                    __w.Write("images/s' + dat[i][6] + '.png\" width=\"10\" height=\"10\"\\/>') + '<\\/td>');\r\n            $('#tickethistory').append(tr);\r\n        }\r\n        var minutes = Math.round(ret.Emsg), days = Math.floor(minutes / 1440), hours = Math.floor(minutes / 60) % 24;\r\n        minutes = minutes % 60;\r\n        $('#tickethistory').append('<tr><td colspan=\"3\"><b>' + htmlEncode('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 87624, 64, false });
                __w.Write(GARTATRO.Tr.Do("Time worked on", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 87688, 29, true });
                    __w.Write("\') + \'&nbsp;(\' + htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 87717, 56, false });
                __w.Write(GARTATRO.Tr.Do("states", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 87773, 51, true });
                    __w.Write("\') + \'):</b>&nbsp\' + days + \'&nbsp;\' + htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 87824, 54, false });
                __w.Write(GARTATRO.Tr.Do("days", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 87878, 47, true });
                    __w.Write("\') + \'&nbsp;\' + hours + \'&nbsp;\' + htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 87925, 55, false });
                __w.Write(GARTATRO.Tr.Do("hours", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 87980, 49, true });
                    __w.Write("\') + \'&nbsp;\' + minutes + \'&nbsp;\' + htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 88029, 57, false });
                __w.Write(GARTATRO.Tr.Do("minutes", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 88086, 1357, true });
                    __w.Write("') + '<\\/td><\\/tr>');\r\n    });\r\n}\r\n$(document).on('click', '#showhistory', function (e) {\r\n    e.preventDefault();\r\n    updateHistory();\r\n});\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 89443, 26, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 89469, 1857, true });
                    __w.Write("'};\r\n$(document).on('click', '#editticketdetails', function (e) {\r\n    e.preventDefault();\r\n    var msg = '';\r\n    switch (window.editrestriction) {\r\n        case 1:\r\n            msg = htmlEncode('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 91326, 109, false });
                __w.Write(GARTATRO.Tr.Do("The ticket is being edited, do you want to continue anyway", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 91435, 136, true });
                    __w.Write("?\');\r\n            break;\r\n        case 2:\r\n            msg = \'-1\';\r\n            break;\r\n        }\r\n        if(msg == \'-1\') CustomAlert(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 91571, 92, false });
                __w.Write(GARTATRO.Tr.Do("The ticket is being edited by someone else", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 91663, 240, true });
                    __w.Write(".\', \'Error\', \'error\');\r\n        else {\r\n            $(\'#innerticket table tbody tr td:nth-child(1)\').trigger(\'click\');\r\n            CustomConfirmdialog(msg, function(data) {\r\n                if (data) {\r\n                    StandardDialog(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 91903, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 91928, 76, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=savefrmticket&id=\' + window.ticketid, \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 92004, 60, false });
                __w.Write(GARTATRO.Tr.Do("Edit Ticket", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 92064, 1596, true });
                    __w.Write("', reloadTicket, '");
                    __w.Write(GARTATRO.Tr.Do("Save", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write("');\r\n            }\r\n        });\r\n    }\r\n});\r\n// the Edit Ticket form: its agent (Set self, Select agent, x: -1 unassigns) and its subscribers (a row's type, its removal, an added\r\n// row's agent) go into its fields agent, editfrmsubscribers (agent|type, ...) and editfrmsubscribersremove (agents)\r\nfunction editfrmAgent(id, name) {\r\n    $('#edittickfrm #agent').val(id);\r\n    $('#agentselecteddiv').html(id == -1 ? '' : '<a class=\"delassigned\" href=\"#\">x</a><span></span>').find('span').text(name);\r\n    $('#agentselectdiv').toggle(id == -1);\r\n}\r\nfunction editfrmPickedAgent(data) {\r\n    var row = JSON.parse(data).AddedRows[0];\r\n    if (row) editfrmAgent(row[0], row[1]);\r\n}\r\n$(document).on('click', '#edittickfrm .delassigned', function (e) {\r\n    e.preventDefault();\r\n    editfrmAgent(-1);\r\n});\r\n$(document).on('click', '#assigntoselfeddit', function () {\r\n    $.post('");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=assignnewticket', { __VIEWSTATE: '', agentid: '");
                    __w.Write(GARTATRO.User.Current().AgentID);
                    __w.Write("' }, editfrmPickedAgent);\r\n});\r\n$(document).on('click', '#agentassignbtn', function () {\r\n    StandardDialog('");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=assignnewticket', '");
                    __w.Write(GARTATRO.Tr.Do("Select agent", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write("', editfrmPickedAgent);\r\n});\r\nfunction editfrmSubscribers() {\r\n    var rows = $('#editfrmsubscriberstable tbody tr[data-aid]');\r\n    $('#editfrmsubscribers').val(rows.filter(':visible').map(function () { return $(this).attr('data-aid') + '|' + ($(this).attr('data-type') || 1); }).get().join(','));\r\n    $('#editfrmsubscribersremove').val(rows.filter(':hidden').map(function () { return $(this).attr('data-aid'); }).get().join(','));\r\n}\r\n$(document).on('click', '#editfrmsubscriberstable .editfrmsubscriptionitem, #editfrmsubscriberstable .remeditfrmsubscriber', function () {\r\n    var tr = $(this).closest('tr');\r\n    if ($(this).hasClass('remeditfrmsubscriber')) tr.hide();\r\n    else tr.attr('data-type', $(this).attr('data-type'));\r\n    tr.children('.editfrmsubscriptionitem').css('opacity', 0.25).filter('[data-type=\"' + tr.attr('data-type') + '\"]').css('opacity', 1);\r\n    editfrmSubscribers();\r\n});\r\n$(document).on('click', '#addeditfrmsubscriber', function (e) {\r\n    e.preventDefault();\r\n    $('#neweditfrmsubscriber').show();\r\n});\r\n$(document).on('change', '#editfrmnewsubscriber', function () {\r\n    $('#neweditfrmsubscriber').attr('data-aid', $(this).val());\r\n    editfrmSubscribers();\r\n});\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 93660, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 93685, 404, true });
                    __w.Write("'};\r\n// a dialog whose form is posted only where its jQuery Validate classes pass it (the Custom Fields form: class required on a field\r\n// required on closing), as the helpdesk users page's dialogs\r\nfunction validDialog(dialog) {\r\n    dialog[0].addEventListener('submit', function (e) {\r\n        if (!$(e.target).valid()) { e.preventDefault(); e.stopPropagation(); }\r\n    }, true);\r\n}\r\n// closing the ticket with a reason (HelpdeskActions2.aspx?action=closeticket), through its form (closing=1) while required fields are open;\r\n// the page's link is #closeticket2, which the masters' shortcut 9 (Alt + key) clicks\r\n$(document).on('click', '#closeticket, #closeticket2', function (e) {\r\n    e.preventDefault();\r\n    var msg = '';\r\n    if (window.requiredfields) {");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 94089, 98, false });
                if (GARTATRO.Controllers.TicketController.HasEditRights(int.Parse(Request["tid"])))
                {
                    {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 94187, 109, true });
                        __w.Write("\r\n                            if(window.editrestriction == 2){\r\n                                CustomAlert(\'");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                    }
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 94296, 171, false });
                    __w.Write(GARTATRO.Tr.Do("Some required fields need to be filled in first and the ticket is being edited by someone else. Try closing again later.", GARTATRO.Tr.TranslationEncoding.Html));
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    {
                        __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 94467, 173, true });
                        __w.Write("\', \'Error\', \'error\');\r\n                            } \r\n                            else {\r\n                                if(window.editrestriction == 1) msg = htmlEncode(\'");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                    }
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 94640, 162, false });
                    __w.Write(GARTATRO.Tr.Do("The ticket is being edited and some required fields need to be filled in first, do you want to continue anyway?", GARTATRO.Tr.TranslationEncoding.Html));
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    {
                        __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 94802, 448, true });
                        __w.Write("');\r\n                                CustomConfirmdialog(msg, function (data) {\r\n                                    if (data) validDialog(StandardDialog('");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                    }
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 95250, 27, false });
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    {
                        __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 95277, 91, true });
                        __w.Write("helpdesk/HelpdeskActions.aspx?action=savefrmticket&id=\' + window.ticketid + \'&closing=1\', \'");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                    }
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 95368, 64, false });
                    __w.Write(GARTATRO.Tr.Do("Custom Fields", GARTATRO.Tr.TranslationEncoding.Html));
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    {
                        __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 95432, 1912, true });
                        __w.Write("', reloadTicket, '");
                        __w.Write(GARTATRO.Tr.Do("Save", GARTATRO.Tr.TranslationEncoding.Html));
                        __w.Write("'));\r\n                                });\r\n                            }");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                    }
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 97344, 13, false });
                }
                else
                {
                    {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 97357, 162, true });
                        __w.Write("\r\n                               CustomAlert(\"Additional agent actions are required before this ticket can be closed.\", \'Info\', \'info\');\r\n                        ");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                    }
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 97519, 5, false });
                }
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 97524, 62, true });
                    __w.Write("\r\n                    }else{\r\n                        $.post(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 97586, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 97611, 335, true });
                    __w.Write("helpdesk/HelpdeskActions2.aspx?action=closeticket', { id: window.ticketid, reason: $('#closereason').val() == '' ? '' : ': ' + htmlEncode($('#closereason').val()) }, ticketAnswer);\r\n    }\r\n});\r\n// a closed ticket is reopened in the default state (HelpdeskActions2.aspx?action=changestates)\r\n$(document).on('click', '#reopenticket', function (e) {\r\n    e.preventDefault();\r\n    var tmprow = new Object();\r\n    tmprow[window.ticketid] = '';\r\n    $.post('");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("helpdesk/HelpdeskActions2.aspx?action=changestates', { Change: JSON.stringify(tmprow), state: $(this).attr('data-state') }, ticketAnswer);\r\n});\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 97946, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 97971, 957, true });
                    __w.Write("'};\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 98928, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 98953, 318, true });
                    __w.Write("'};\r\nif (0) {switch (0) { default:void ('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 99271, 161, false });
                __w.Write(GARTATRO.Tr.Do("The ticket is being edited and some required fields need to be filled in first, do you want to continue anyway", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 99432, 228, true });
                    __w.Write("?\');\r\n                    \r\n                    break;\r\n                case 2:\r\n                    msg = \'-1\';\r\n                    \r\n                    break;\r\n                }\r\n                if(msg == \'-1\') CustomAlert(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 99660, 171, false });
                __w.Write(GARTATRO.Tr.Do("Some required fields need to be filled in first and the ticket is being edited by someone else. Try closing again later.", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 99831, 350, true });
                    __w.Write("')};\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 100181, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 100206, 91, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=savefrmticket&id=\' + window.ticketid + \'&closing=1\', \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 100297, 62, false });
                __w.Write(GARTATRO.Tr.Do("Custom Fields", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 100359, 1694, true });
                    __w.Write("'};\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 102053, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 102078, 398, true });
                    __w.Write("'};\r\n$(document).on('click', '#pickup', function (e) {\r\n    e.preventDefault();\r\n    $.post('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 102476, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 102501, 247, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=checkticketagent&id=\' + window.ticketid, function (data) {\r\n            data = JSON.parse(data);\r\n            var msg = \'\';\r\n            if (data.AddedRows.length > 0) msg = data.AddedRows[0][0] + htmlEncode(\' ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 102748, 87, false });
                __w.Write(GARTATRO.Tr.Do("is already assigned to this ticket", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 102835, 24, true });
                    __w.Write("\') + \'. \' + htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 102859, 76, false });
                __w.Write(GARTATRO.Tr.Do("Assign yourself instead", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 102935, 118, true });
                    __w.Write("?\');\r\n            CustomConfirmdialog(msg, function(data) {\r\n                if (data) {\r\n                    $.post(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 103053, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 103078, 1633, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=assigntickets', '__VIEWSTATE=&subscr=0&subscr2=0&agentid=");
                    __w.Write(GARTATRO.User.Current().AgentID);
                    __w.Write("&");
                    __w.Write(HttpUtility.UrlEncode(GARTATRO.Tr.Do("Assign")));
                    __w.Write("=' + encodeURIComponent('{\"' + window.ticketid + '\":\"\"}'), reloadTicket);\r\n            }\r\n        });\r\n    });\r\n});\r\nif (0) {void ((('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 104711, 62, false });
                __w.Write(GARTATRO.Tr.Do("not resolved", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 104773, 13, true });
                    __w.Write("\') + \'\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 104786, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 104811, 80, true });
                    __w.Write("images/s\' + sendstatus + \'.png\" width=\"10\" height=\"10\"\\/>&nbsp;\') + htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 104891, 65, false });
                __w.Write(GARTATRO.Tr.Do("last updated on", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 104956, 31, true });
                    __w.Write(" \') + $.datepicker.formatDate(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 104987, 36, false });
                __w.Write(HttpUtility.HtmlEncode(GARTATRO.User.Current().JDateFormat));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 105023, 83, true });
                    __w.Write("\', date) + \' \' + (date).getHours() + \':\' + (date).getMinutes() + \' \' + htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 105106, 52, false });
                __w.Write(GARTATRO.Tr.Do("by", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 105158, 155, true });
                    __w.Write("\') + \' <b>\' + usr + \'</b>\');\r\n    }\r\n\r\n    $(document).on(\'click\', \'#inserttemplate\', function (e) {\r\n        e.preventDefault();\r\n        StandardDialog(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 105313, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 105338, 102, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=selecttemplate&new=1&clientid=\' + window.fromuserid, htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 105440, 65, false });
                __w.Write(GARTATRO.Tr.Do("Insert template", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 105505, 959, true });
                    __w.Write("'), function (data) {\r\n            var ret = $.parseJSON(data);\r\n            if (ret.Error) CustomAlert(ret.Emsg, 'Error', 'error'); else insertNote(ret.AddedRows[0][0]);\r\n        }, 'Ok');\r\n        $(document).one('ajaxStop', function () { $('#templatecategoryselect').trigger('change'); });\r\n    });\r\n\r\n    // a template's text or a link added to the note\r\n    function insertNote(html) {\r\n        var editor = $('#txtmail').cleditor()[0];\r\n        editor.$area.val(editor.$area.val() + html);\r\n        editor.updateFrame();\r\n    }\r\n    // a template's own links (Add new, edit, delete, translations): the helpdesk master's script\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 106464, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 106489, 718, true });
                    __w.Write("'};\r\n    $(document).on('click', '#insertkblink', function (e) {\r\n        e.preventDefault();\r\n        StandardDialog('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 107207, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 107232, 73, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=selectknowledge&new=1\', htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 107305, 64, false });
                __w.Write(GARTATRO.Tr.Do("Insert KB link", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 107369, 778, true });
                    __w.Write("'), function (data) {\r\n            var ret = $.parseJSON(data);\r\n            if (ret.Error) CustomAlert(ret.Emsg, 'Error', 'error');\r\n            else insertNote('<a href=\"' + ret.AddedRows[0][2] + 'Knowledgebase/Default.aspx?kbid=' + ret.AddedRows[0][0] + '\">' + htmlEncode(ret.AddedRows[0][1]) + '</a>');\r\n        }, 'Ok');\r\n    });\r\n$(document).on('click', '#declarespam', function (e) {\r\n        e.preventDefault();\r\n        var msg = htmlEncode('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 108147, 86, false });
                __w.Write(GARTATRO.Tr.Do("You are about to ignore this ticket", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 108233, 2, true });
                    __w.Write(". ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 108235, 66, false });
                __w.Write(GARTATRO.Tr.Do("Is this correct", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 108301, 106, true });
                    __w.Write("?\');\r\n        CustomConfirmdialog(msg, function(data) {\r\n            if (data) {\r\n                $.post(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 108407, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 108432, 225, true });
                    __w.Write("helpdesk/HelpdeskActions2.aspx?action=declarespam&tid=\' + window.ticketid, function (data) {\r\n                    var ret = $.parseJSON(data);\r\n                    if(!ret.Error) {\r\n                        window.location = \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 108657, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 108682, 369, true });
                    __w.Write("helpdesk/Tickets.aspx';\r\n                    } else CustomAlert(ret.Emsg, 'Error', 'error');\r\n                });\r\n            }\r\n        });\r\n    });\r\n$(document).on('click', '#notspam', function (e) {\r\n    e.preventDefault();\r\n    $.post('");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=despamify&tid=' + window.ticketid, ticketAnswer);\r\n});\r\n// a knowledgebase article made from the ticket (#kbarticle): the knowledgebase opens its Add article dialog filled from it (addknowledgebytick)\r\n$(document).on('click', '#kbarticle', function (e) {\r\n    e.preventDefault();\r\n    window.open('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 109051, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 109076, 220, true });
                    __w.Write("Knowledgebase/Default.aspx?tickart=\' + window.ticketid, \'_blank\');\r\n    });\r\n\r\n    $(document).on(\'click\', \'.editnote\', function(e) {\r\n        e.preventDefault();\r\n        var element = $(this);\r\n        StandardDialog(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 109296, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 109321, 79, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=editnote&id=\' + element.attr(\'data-id\'), \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 109400, 59, false });
                __w.Write(GARTATRO.Tr.Do("Edit note", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 109459, 609, true });
                    __w.Write("', reloadTicket, '");
                    __w.Write(GARTATRO.Tr.Do("Save", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write("');\r\n    });\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 110068, 73, false });
                __w.Write(HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("Note editing history", GARTATRO.Tr.TranslationEncoding.None)));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 110141, 19, true });
                    __w.Write("\"><img alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 110160, 26, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 110186, 614, true });
                    __w.Write("'};\r\n// a note's file previewed on hover in #attachmentdisplay: a picture shown, a calendar file (.ics) read (geticalendar)\r\n$(document).on('mouseenter', '.notefiles .attach a[data-fid]', function (e) {\r\n    var link = $(this), imgtxt = link.text().split('.').pop().toLowerCase();\r\n    $('#attachmentdisplay').css({ top: e.clientY + 15, left: e.clientX + 15 }).html('<img alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 110800, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 110825, 1850, true });
                    __w.Write("img/spinner.gif\" width=\"32\" height=\"32\"/>');\r\n    if ($.inArray(imgtxt, ['jpg', 'jpeg', 'png', 'gif', 'bmp']) != -1) {\r\n        $('#attachmentdisplay').show();\r\n        $('<img alt=\"\" style=\"max-width: 600px; max-height: 400px;\"/>').attr('src', link.attr('href')).on('load', function () {\r\n            $('#attachmentdisplay').html(this);\r\n        }).on('error', function () {\r\n            $('#attachmentdisplay').html('<span>' + htmlEncode('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 112675, 75, false });
                __w.Write(GARTATRO.Tr.Do("Image cannot be displayed", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 112750, 103, true });
                    __w.Write("\') + \'.</span>\');\r\n            });\r\n        }\r\n        else if(imgtxt == \"ics\") {\r\n            $.post(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 112853, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 112878, 1117, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=geticalendar&fid=' + link.attr('data-fid'), function (data) {\r\n                var ret = $.parseJSON(data);\r\n                $('#attachmentdisplay').html(ret.Error ? htmlEncode(ret.Emsg) : $.map(ret.AddedRows, function (r) {\r\n                    return '<table><tr><td colspan=\"2\"><b>' + htmlEncode(r[2]) + '</b></td></tr><tr><td>' + htmlEncode('When') + ':</td><td>' + r[0] + (r[1] != r[0] ? ' - ' + r[1] : '') + '</td></tr><tr><td>' + htmlEncode('Where') + ':</td><td>' + htmlEncode(r[4]) + '</td></tr><tr><td>' + htmlEncode('Description') + ':</td><td>' + htmlEncode(r[3]) + '</td></tr></table>';\r\n                }).join('<br/>'));\r\n            });\r\n            $('#attachmentdisplay').show();\r\n        }\r\n    });\r\n    $(document).on('mouseleave', '.notefiles .attach a[data-fid]', function () {\r\n        $('#attachmentdisplay').hide();\r\n        $('#attachmentdisplay').html('<img alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 113995, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 114020, 225, true });
                    __w.Write("img/spinner.gif\" width=\"32\" height=\"32\"/>\');\r\n    });\r\n    \r\n    $(document).on(\'mouseover\', \'#attachmentdisplay\', function() {\r\n        $(\'#attachmentdisplay\').hide();\r\n        $(\'#attachmentdisplay\').html(\'<img alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 114245, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 114270, 218, true });
                    __w.Write("img/spinner.gif\" width=\"32\" height=\"32\"/>\');\r\n    });\r\n    $(document).on(\'mouseout\', \'#attachmentdisplay\', function() {\r\n        $(\'#attachmentdisplay\').hide();\r\n        $(\'#attachmentdisplay\').html(\'<img alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 114488, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 114513, 3026, true });
                    __w.Write("img/spinner.gif\" width=\"32\" height=\"32\"/>');\r\n    });\r\n    $(document).on('click', '#addasset', function (e) {\r\n        e.preventDefault();\r\n        var tmprow = new Object();\r\n        tmprow[window.ticketid] = '';\r\n        $(document).one('ajaxStop', function () { pickList($('#selectagent'), 1); });\r\n        StandardDialog('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 117539, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 117564, 161, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=addasset&tid=\' + window.ticketid + \'&cid=\' + window.fromuserid + (window.assetid == \'\' ? \'\' : (\'&aid=\' + window.assetid)), \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 117725, 57, false });
                __w.Write(GARTATRO.Tr.Do("Add asset", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 117782, 233, true });
                    __w.Write("\', function (data) {\r\n        var ret = $.parseJSON(data);\r\n\r\n        ret.AddedRows.forEach(function (key, val) {\r\n            Addasset(key[0], key[1], key[2]);\r\n        });\r\n        window.t = setTimeout(Getnewnotes, 150);\r\n    }, \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 118015, 74, false });
                __w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Add", GARTATRO.Tr.TranslationEncoding.Html)));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 118089, 178, true });
                    __w.Write("\', tmprow);\r\n    });\r\n\r\n    if(window.assetid != \'\') \r\n    {\r\n        $(document).on(\'click\', \'#addtoassets\', function(e) {\r\n            e.preventDefault();\r\n            $.post(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 118267, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 118292, 617, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=addassettoticket&tid=' + window.ticketid + '&id=' + window.assetid, Getnewnotes);\r\n        });\r\n    }\r\n    // an asset added to the ticket's list\r\n    function Addasset(id, name, icon) {\r\n        $('#ticketassets').append(' <a href=\"' + '../asset.aspx?AssetID=' + id + '\">' + name + '</a>');\r\n    }\r\n\r\n    $(document).on('click', '#edittickclient', function (e) {\r\n        e.preventDefault();\r\n        StandardDialog('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 118909, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 118934, 78, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=edittickclient&tid=\' + window.ticketid, \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 119012, 65, false });
                __w.Write(GARTATRO.Tr.Do("Edit user data", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 119077, 733, true });
                    __w.Write("', savedTicket, 'Save');\r\n    });\r\n$(document).on('click', '.editnotehistory', function (e) {\r\n    e.preventDefault();\r\n    StandardDialog('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 119810, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 119835, 97, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=editnotehistory&id=\' + $(this).attr(\'data-id\'), htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 119932, 71, false });
                __w.Write(GARTATRO.Tr.Do("Note editing history", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 120003, 827, true });
                    __w.Write("'));\r\n});\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 120830, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 120855, 352, true });
                    __w.Write("'};\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 121207, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 121232, 276, true });
                    __w.Write("'};\r\n    // the ticket shown anew once a dialog saved; an error is shown\r\n    function Getnewnotes() { location.reload(); }\r\n    function savedTicket(data) {\r\n        var ret = $.parseJSON(data);\r\n        if (ret.Error) CustomAlert(ret.Emsg, 'Error', 'error'); else Getnewnotes();\r\n    }\r\n\r\n    $(document).on('click', '#increaseslatime', function() {\r\n        var tmprow = new Object();\r\n        tmprow[window.ticketid] = '';\r\n        StandardDialog('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 121508, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 121533, 83, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=changesla&id=\' + window.ticketid + \'&one=1\', \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 121616, 59, false });
                __w.Write(GARTATRO.Tr.Do("Alter SLA", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 121675, 236, true });
                    __w.Write("\', function (data) {\r\n            data = JSON.parse(data);\r\n            if (data.Error) {\r\n                CustomAlert(data.Emsg, \'Error\', \'error\');\r\n            }\r\n            else window.t = setTimeout(Getnewnotes, 150);\r\n        }, \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 121911, 75, false });
                __w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Alter", GARTATRO.Tr.TranslationEncoding.Html)));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 121986, 186, true });
                    __w.Write("\', tmprow);\r\n    });\r\n    \r\n    $(document).on(\'click\', \'#addcustomsla\', function() {\r\n        var tmprow = new Object();\r\n        tmprow[window.ticketid] = \'\';\r\n        StandardDialog(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 122172, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 122197, 83, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=customsla&id=\' + window.ticketid + \'&one=1\', \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 122280, 60, false });
                __w.Write(GARTATRO.Tr.Do("Custom SLA", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 122340, 236, true });
                    __w.Write("\', function (data) {\r\n            data = JSON.parse(data);\r\n            if (data.Error) {\r\n                CustomAlert(data.Emsg, \'Error\', \'error\');\r\n            }\r\n            else window.t = setTimeout(Getnewnotes, 150);\r\n        }, \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 122576, 52, false });
                __w.Write(GARTATRO.Tr.Do("Ok", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 122628, 124, true });
                    __w.Write("\', tmprow);\r\n    });\r\n    \r\n    $(document).on(\'click\', \'#removesla\', function() {\r\n        CustomConfirmdialog(htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 122752, 106, false });
                __w.Write(GARTATRO.Tr.Do("Are you sure you want to remove this SLA from the ticket", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 122858, 254, true });
                    __w.Write("?\'), function(data) {\r\n            if (data) {\r\n                var strids = window.ticketid;\r\n                $(\'#singleslastatus\').hide();\r\n                $(\'#increaseslatime\').hide();\r\n                $(\'#removesla\').hide();\r\n                $.post(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 123112, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 123137, 651, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=removesla&ticks=' + strids, savedTicket);\r\n            }\r\n        });\r\n    });\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 123788, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 123813, 376, true });
                    __w.Write("'};\r\n// the team picked in the Alter team dialog goes into its teamid (its subscriber type: the helpdesk master's script)\r\n$(document).on('click', '#selectteam li', function () {\r\n    $(this).addClass('selectedteam').siblings().removeClass('selectedteam');\r\n    $('#teamid').val($(this).attr('data-tid'));\r\n});\r\n$(document).on('click', '#changeteam', function (e) {\r\n    e.preventDefault();\r\n    var tmprow = new Object();\r\n    tmprow[window.ticketid] = '';\r\n    $.post('");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=maychangeteam&ids=' + window.ticketid, function (data) {\r\n        data = JSON.parse(data);\r\n        if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');\r\n        else {\r\n            StandardDialog('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 124189, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 124214, 75, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=changeteams&tid=\' + window.ticketid, \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 124289, 60, false });
                __w.Write(GARTATRO.Tr.Do("Alter team", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 124349, 505, true });
                    __w.Write("', reloadTicket, '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 124854, 52, false });
                __w.Write(GARTATRO.Tr.Do("Ok", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 124906, 208, true });
                    __w.Write("\', tmprow);\r\n            }\r\n        });\r\n    });\r\n\r\n    $(document).on(\'click\', \'#changetype\', function() {\r\n        var tmprow = new Object();\r\n        tmprow[window.ticketid] = \'\';\r\n        StandardDialog(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 125114, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 125139, 75, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=changetypes&tid=\' + window.ticketid, \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 125214, 67, false });
                __w.Write(GARTATRO.Tr.Do("Alter ticket type", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 125281, 274, true });
                    __w.Write("', reloadTicket, /* ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 125555, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 125580, 1073, true });
                    __w.Write(" */ '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 126653, 75, false });
                __w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Alter", GARTATRO.Tr.TranslationEncoding.Html)));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 126728, 188, true });
                    __w.Write("\', tmprow);\r\n    });\r\n    \r\n    $(document).on(\'click\', \'#changepriority\', function() {\r\n        var tmprow = new Object();\r\n        tmprow[window.ticketid] = \'\';\r\n        StandardDialog(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 126916, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 126941, 80, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=changepriorities&tid=\' + window.ticketid, \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 127021, 71, false });
                __w.Write(GARTATRO.Tr.Do("Alter ticket priority", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 127092, 311, true });
                    __w.Write("', function (data) {\r\n        data = JSON.parse(data);\r\n        if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');\r\n        else {\r\n            // the priority in its colour at once, the ticket's notification gone and its history anew\r\n            $('#ticketpriority').css('color', data.AddedRows[0][1]).html(data.AddedRows[0][0]).attr('title', '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 127403, 59, false });
                __w.Write(GARTATRO.Tr.Do("Priority", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 127462, 88, true });
                    __w.Write(": \' + data.AddedRows[0][0]);\r\n                $(\'.Cpriority2\').html(\'<b>\' + htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 127550, 59, false });
                __w.Write(GARTATRO.Tr.Do("Priority", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 127609, 161, true });
                    __w.Write("\') + \':</b> \' + data.AddedRows[0][0]);\r\n                removeTicketNotification(window.ticketid);\r\n                updateHistory();\r\n            }\r\n        }, \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 127770, 75, false });
                __w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Alter", GARTATRO.Tr.TranslationEncoding.Html)));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 127845, 193, true });
                    __w.Write("\', tmprow);\r\n    });\r\n\r\n    $(document).on(\'click\', \'.addsubscriber\', function() {\r\n        var strids = window.ticketid;\r\n        if ($(this).attr(\'data-type\') == \'-1\') {\r\n            $.post(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 128038, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 128063, 514, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=subscribeself', { ticks: strids }, reloadTicket);\r\n        return;\r\n    }\r\n    var title;\r\n    if ($(this).attr('data-type') == '1') title = '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 128577, 65, false });
                __w.Write(GARTATRO.Tr.Do("Secondary agent", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 128642, 67, true });
                    __w.Write("\';\r\n            else if($(this).attr(\'data-type\') == \'2\') title = \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 128709, 69, false });
                __w.Write(GARTATRO.Tr.Do("Internal notes only", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 128778, 30, true });
                    __w.Write("\';\r\n            else title = \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 128808, 60, false });
                __w.Write(GARTATRO.Tr.Do("Watch Only", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 128868, 32, true });
                    __w.Write("\';\r\n            StandardDialog(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 128900, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 128925, 106, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=addsubscription&type=\' + $(this).attr(\'data-type\') + \'&id=\'+strids, \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 129031, 75, false });
                __w.Write(GARTATRO.Tr.Do("Subscribe agent to ticket", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 129106, 398, true });
                    __w.Write(": ' + title, reloadTicket);\r\n});\r\n");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 129504, 162, false });
                if (GARTATRO.User.Current().IsAgent() && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSubscribers) && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSubscribers))
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 129666, 313, true });
                    __w.Write("// a subscriber's type (data-type) or its removal (0, asked first) goes to altersubscription with its row (id)\r\n$(document).on('click', '.subscriptionitem', function (e) {\r\n    e.preventDefault();\r\n    var fields = { id: $(this).closest('tr').attr('data-id'), type: $(this).attr('data-type') };\r\n    CustomConfirmdialog(fields.type == '0' ? '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 129979, 97, false });
                    __w.Write(GARTATRO.Tr.Do("Are you sure you want to remove this subscriber", GARTATRO.Tr.TranslationEncoding.Html));
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    {
                        __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 130076, 1125, true });
                        __w.Write("?' : '', function (data) {\r\n        if (data) $.post('");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                    }
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 131201, 25, false });
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    {
                        __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 131226, 667, true });
                        __w.Write("helpdesk/HelpdeskActions.aspx?action=altersubscription', fields, reloadTicket);\r\n    });\r\n});\r\n");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                    }
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 131893, 7, false });
                }
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 131900, 204, true });
                    __w.Write("\r\n\r\n    $(document).on(\'click\', \'.followupedit\', function(e) {\r\n        e.preventDefault();\r\n        var element = $(this);\r\n        if($(this).attr(\'data-length\') == \'-2\') {\r\n            StandardDialog(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 132104, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 132129, 80, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=addcustomfollowup&id=\' + window.ticketid, \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 132209, 70, false });
                __w.Write(GARTATRO.Tr.Do("Add custom follow up", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 132279, 352, true });
                    __w.Write("', savedTicket, 'Ok');\r\n        }\r\n        else $.post('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 132631, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 132656, 712, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=addfollowup&id=' + window.ticketid + '&length=' + element.attr('data-length'), savedTicket);\r\n    });\r\n$(document).on('click', '#assignticket', function (e) {\r\n    e.preventDefault();\r\n    var tmprow = new Object();\r\n    tmprow[window.ticketid] = '';\r\n    StandardDialog('");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=assigntickets&id=' + window.ticketid, '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 133368, 62, false });
                __w.Write(GARTATRO.Tr.Do("Assign Ticket", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 133430, 134, true });
                    __w.Write("\', function (data) {\r\n            var ret = $.parseJSON(data);\r\n            $(\"span.Cagent\").text(ret.AddedRows[0][1]).attr(\'title\', \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 133564, 55, false });
                __w.Write(GARTATRO.Tr.Do("Agent", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 133619, 271, true });
                    __w.Write("');\r\n        reloadTicket();\r\n    }, '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 133890, 56, false });
                __w.Write(GARTATRO.Tr.Do("Assign", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 133946, 597, true });
                    __w.Write("', tmprow);\r\n});\r\n$(document).on('click', '#unassign', function (e) {\r\n    e.preventDefault();\r\n    $.post('");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=unassign&id=' + window.ticketid, reloadTicket);\r\n});\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 134543, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 134568, 576, true });
                    __w.Write("'};\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 135144, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 135169, 1398, true });
                    __w.Write("'};\r\n    // the duplicate dialog: its ticked CC users and files go into dupccusers and dupattach (as it opens and as they are ticked),\r\n    // Unselect all unticks them, Change user picks the copy's user (selectclient) into clientforcopydata\r\n    function dupChecked() {\r\n        $('#dupccusers').val($('#dupccuserslist :checkbox:checked').map(function () { return $(this).attr('data-uid'); }).get().join(','));\r\n        $('#dupattach').val($('#dupattachtbl :checkbox:checked').map(function () { return $(this).attr('data-id'); }).get().join(','));\r\n    }\r\n    $(document).on('change', '#dupccuserslist :checkbox, #dupattachtbl :checkbox', dupChecked);\r\n    $(document).on('click', '#unselectdupccusers, #unselectdupattach', function (e) {\r\n        e.preventDefault();\r\n        $(this).nextAll('ul').find(':checkbox').prop('checked', false);\r\n        dupChecked();\r\n    });\r\n    $(document).on('click', '#changeclientforcopy', function (e) {\r\n        e.preventDefault();\r\n        $(document).one('ajaxStop', function () { pickList($('#selectthclient'), 1); });\r\n        StandardDialog('HelpdeskActions.aspx?action=selectclient&tid=' + window.ticketid + '&single=1', $(this).text(), function (data) {\r\n            var ret = $.parseJSON(data);\r\n            if (ret.AddedRows.length) { $('#clientforcopydata').val(ret.AddedRows[0][0]); $('#clientforcopy').text(ret.AddedRows[0][1]); }\r\n        }, 'Ok');\r\n    });\r\n    $(document).on('click', '#duplicateticket', function (e) {\r\n        e.preventDefault();\r\n        var win = window;\r\n        $(document).one('ajaxStop', dupChecked);\r\n        StandardDialog('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 136567, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 136592, 78, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=duplicateticket&id=\' + window.ticketid, \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 136670, 66, false });
                __w.Write(GARTATRO.Tr.Do("Duplicate ticket", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 136736, 246, true });
                    __w.Write("\', function (data) {\r\n            var ret = $.parseJSON(data);\r\n            if(ret.Error) {\r\n                CustomAlert(ret.Emsg, \"Error during saving to DB...\", \"error\");\r\n            }\r\n            else{      \r\n                win.location = \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 136982, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 137007, 723, true });
                    __w.Write("helpdesk/ticket.aspx?tid=' + ret.Emsg;\r\n            }\r\n        }, 'Ok');\r\n    });\r\n// a CC user removed by their x (#ccusers .deleteccuser: its link, deleteccuser), asked first\r\n$(document).on('click', '.deleteccuser', function (e) {\r\n    e.preventDefault();\r\n    var url = $(this).attr('href');\r\n    CustomConfirmdialog(htmlEncode('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 137730, 94, false });
                __w.Write(GARTATRO.Tr.Do("Are you sure you want to remove this CC user", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 137824, 1004, true });
                    __w.Write("?'), function (data) {\r\n        if (data) $.post(url, savedTicket);\r\n    });\r\n});\r\n// an agent's custom field outside the ticket's type: picked in customfieldselect (getticketcustfields: its dd into fieldid) with a value,\r\n// added through addcustom, its value then saved as the edit form saves a field outside the type (savefrmticket: customfieldsIndependant);\r\n// .removecustomfield removes one (removecustom)\r\nvar customFieldValue = '';\r\n$(document).on('click', '#addcustomfield', function (e) {\r\n    e.preventDefault();\r\n    StandardDialog('HelpdeskActions.aspx?action=getticketcustfields&tid=' + window.ticketid, '");
                    __w.Write(GARTATRO.Tr.Do("Add custom field", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write("', function (data) {\r\n        if (!data) return; // no field picked\r\n        var ret = $.parseJSON(data), field = ret.Error ? 0 : ret.AddedRows[0][0], save = { __VIEWSTATE: '', tid: window.ticketid, agent: 0, editfrmsubscribers: '', editfrmsubscribersremove: '', customfields: '', customfieldsIndependant: field, deletedCustomFields: '' };\r\n        save['c_' + field] = customFieldValue;\r\n        if (ret.Error) CustomAlert(ret.Emsg, 'Error', 'error');\r\n        else $.post('HelpdeskActions.aspx?action=savefrmticket&id=' + window.ticketid, save, savedTicket);\r\n    }, 'Ok');\r\n});\r\n$(document).on('click', '#customfieldselect dd', function () {\r\n    var form = $(this).closest('form').attr('action', 'HelpdeskActions.aspx?action=addcustom&tid=' + window.ticketid);\r\n    $(this).addClass('ui-state-highlight').siblings().removeClass('ui-state-highlight');\r\n    form.find('#fieldid').val($(this).attr('data-aid'));\r\n    if (!form.find('#customfieldvalue').length) form.append('<label for=\"customfieldvalue\">");
                    __w.Write(GARTATRO.Tr.Do("Value", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write(":</label> <input type=\"text\" id=\"customfieldvalue\" />');\r\n});\r\n$(document).on('submit', '#customfieldselect', function () { customFieldValue = $('#customfieldvalue').val() || ''; });\r\n$(document).on('click', '.removecustomfield', function (e) {\r\n    e.preventDefault();\r\n    $.post('HelpdeskActions.aspx?action=removecustom&tid=' + window.ticketid + '&fieldid=' + $(this).attr('data-fieldid'), ticketAnswer);\r\n});\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 138828, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 138853, 602, true });
                    __w.Write("'};\r\n$(function () {\r\n    $(document).on('click', '#addccclient', function (e) {\r\n        e.preventDefault();\r\n        if (window.alterclient || window.addccusers) {\r\n            $(document).one('ajaxStop', function () { pickList($('#selectthclient'), 1); });\r\n            StandardDialog('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 139455, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 139480, 75, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=addccclient&tid=\' + window.ticketid, \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 139555, 61, false });
                __w.Write(GARTATRO.Tr.Do("Add CC user", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 139616, 298, true });
                    __w.Write("', savedTicket, 'Ok');\r\n        } else {\r\n            CustomAlert('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 139914, 92, false });
                __w.Write(GARTATRO.Tr.Do("You are not allowed to perform this action", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 140006, 164, true });
                    __w.Write(".\');\r\n            }\r\n        });\r\n    });\r\n    \r\n    $(document).on(\'click\', \'#removeccclient\', function(e) {\r\n        e.preventDefault();\r\n        StandardDialog(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 140170, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 140195, 78, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=removeccclient&tid=\' + window.ticketid, \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 140273, 68, false });
                __w.Write(GARTATRO.Tr.Do("Remove CC user(s)", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 140341, 1021, true });
                    __w.Write("', savedTicket, 'Ok');\r\n    });\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 141362, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 141387, 370, true });
                    __w.Write("'};\r\n$(document).on('click', '#setpersonalon, #setpersonaloff', function (e) {\r\n        e.preventDefault();\r\n        var msg = $(this).attr('id') == 'setpersonaloff' ? '' : '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 141757, 137, false });
                __w.Write(GARTATRO.Tr.Do("Users will be able to see agent\'s names in E-mails. Are you sure you want to change this", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 141894, 143, true });
                    __w.Write("?\';\r\n        var element = $(this);\r\n        CustomConfirmdialog(msg, function(data) {\r\n            if (data) {\r\n                $.post(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 142037, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 142062, 769, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=setpersonal&ids=' + window.ticketid + '&type=' + (element.attr('id') == 'setpersonalon' ? 1 : 0), function (data) {\r\n                    var ret = $.parseJSON(data);\r\n                    if (ret.Error) CustomAlert(ret.Emsg, 'Error', 'error');\r\n                    else {\r\n                        Isetpersonal = element.attr('id') == 'setpersonalon'; // made personal here: setPersonal tells only of a change made by someone else\r\n                        setPersonal(Isetpersonal);\r\n                    }\r\n                });\r\n            }\r\n        });\r\n    });\r\nif (0) {void '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 142831, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 142856, 616, true });
                    __w.Write("'};\r\n$(document).on('click', '#assigntome', function (e) {\r\n    e.preventDefault();\r\n    var tmprow = new Object();\r\n    tmprow[window.ticketid] = '';\r\n    if (window.assignself) {\r\n        StandardDialog('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 143472, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 143497, 81, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=assigntickets&me=1&id=\' + window.ticketid, \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 143578, 62, false });
                __w.Write(GARTATRO.Tr.Do("Assign to me", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 143640, 466, true });
                    __w.Write("', savedTicket, '");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 144106, 56, false });
                __w.Write(GARTATRO.Tr.Do("Assign", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 144162, 169, true });
                    __w.Write("\', tmprow);\r\n        }\r\n    });\r\n    \r\n    $(document).on(\'click\', \'#deleteticket\', function (e) {\r\n        e.preventDefault();\r\n        CustomConfirmdialog(htmlEncode(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 144331, 93, false });
                __w.Write(GARTATRO.Tr.Do("Are you sure you want to delete this ticket", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 144424, 2, true });
                    __w.Write("? ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 144426, 77, false });
                __w.Write(GARTATRO.Tr.Do("This action is irreversible", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 144503, 73, true });
                    __w.Write("!\'), function (data) {\r\n            if (data) {\r\n                $.post(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 144576, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 144601, 573, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=deletetickets&ids=' + window.ticketid, function (data) {\r\n                    var ret = $.parseJSON(data);\r\n                    if (ret.Error) CustomAlert(ret.Emsg, 'Error', 'error'); else window.location = '");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("helpdesk/Tickets.aspx';\r\n                });\r\n            }\r\n        });\r\n    });\r\n$(document).on('click', '#editdescription', function (e) {\r\n    e.preventDefault();\r\n    StandardDialog('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 145174, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 145199, 78, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=editdescription&id=\' + window.ticketid, \'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 145277, 82, false });
                __w.Write(GARTATRO.Tr.Do("Edit ticket subject/description", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 145359, 509, true });
                    __w.Write("', reloadTicket, '");
                    __w.Write(GARTATRO.Tr.Do("Save", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write("');\r\n});\r\n$(document).on('click', '#editdescriptionhistory', function (e) {\r\n    e.preventDefault();\r\n    StandardDialog('");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 145868, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 145893, 243, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=editdescriptionhistory&id=\' + window.ticketid);\r\n    });\r\n\r\n    $(document).on(\'click\', \'.settimeworked\', function(e) {\r\n        e.preventDefault();\r\n        var element = $(this);\r\n        StandardDialog(\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 146136, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 146161, 114, true });
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=settimeworked&id=\' + window.ticketid + \'&nid=\' + $(this).attr(\'data-nid\'), (\'");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 146275, 68, false });
                __w.Write(GARTATRO.Tr.Do("Set time worked on", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] { __w });
                {
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 146343, 415, true });
                    __w.Write("'), reloadTicket, '");
                    __w.Write(GARTATRO.Tr.Do("Ok", GARTATRO.Tr.TranslationEncoding.Html));
                    __w.Write("');\r\n    });\r\n");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 146758, 15, false });
            }
            else
            {
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 146773, 262, true });
                    __w.Write("");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                }
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 147035, 5, false });
            }
            {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 147040, 262, true });
                __w.Write("// the helpdesk master's search box (#ticketsearchleft): Enter opens ticket #<n>, else the tickets list with that search\r\nfunction ShowLoading() {\r\n    $('body').css('cursor', 'wait');\r\n}\r\n$(document).on('keypress', '#ticketsearchleft', function (e) {\r\n        if (e.which != 13) return;\r\n        e.preventDefault();\r\n        if ($('#ticketsearchleft').val() != '' && $('#ticketsearchleft').val().charAt(0) != '#' && $('#ticketsearchleft').val().replace(/[%*]/g, '').length < 3) {\r\n            $('#ticketsearcherr').text('");
                __PageInspector_EndRenderTracing(new object[] { __w });
            }
            __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 147302, 71, false });
            __w.Write(GARTATRO.Tr.Do("Not enough characters", GARTATRO.Tr.TranslationEncoding.Html));
            __PageInspector_EndRenderTracing(new object[] { __w });
            {
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 147373, 85, true });
                __w.Write("!\');\r\n            return;\r\n        } else {\r\n            $(\'#ticketsearcherr\').text(\'");
                __PageInspector_EndRenderTracing(new object[] { __w });
            }
            __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 147458, 55, false });
            __w.Write(GARTATRO.Tr.Do("Empty", GARTATRO.Tr.TranslationEncoding.Html));
            __PageInspector_EndRenderTracing(new object[] { __w });
            {
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 147513, 345, true });
                __w.Write("');\r\n            if ($('#ticketsearchleft').val() == '') return;\r\n            $('#ticketsearcherr').text('');\r\n        }\r\n        if ($('#ticketsearchleft').val().charAt(0) == '#') {\r\n            var srchlnk = '");
                __PageInspector_EndRenderTracing(new object[] { __w });
            }
            __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 147858, 25, false });
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w });
            {
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 147883, 232, true });
                __w.Write("helpdesk/ticket.aspx?tid=\' + $(\'#ticketsearchleft\').val().substring(1, $(\'#ticketsearchleft\').val().length);\r\n            ShowLoading();\r\n            window.location = srchlnk;\r\n        }\r\n        else {\r\n            var srchlnk = \'");
                __PageInspector_EndRenderTracing(new object[] { __w });
            }
            __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 148115, 25, false });
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w });
            {
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 148140, 409, true });
                __w.Write("helpdesk/Tickets.aspx?search=' + encodeURIComponent($('#ticketsearchleft').val());\r\n            ShowLoading();\r\n            window.location = srchlnk;\r\n        }\r\n});\r\n$(document).on('click', '.delAttachment', function (e) {\r\n    e.preventDefault();\r\n    if ($('.delAttachment[data-fileid=\"' + $(this).data('fileid') + '\"]').length > 1) deleteAttachment($(this)); else deleteSingleAttachment($(this));\r\n});\r\nfunction deleteAttachment(attachmentElement) {\r\n    var url = '");
                __PageInspector_EndRenderTracing(new object[] { __w });
            }
            __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 148549, 25, false });
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w });
            {
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 148574, 188, true });
                __w.Write("helpdesk/HelpdeskActions.aspx?action=deleteattachment&attachmentid=\' + attachmentElement.data(\'id\') + \'&fileid=\' + attachmentElement.data(\'fileid\');\r\n\r\n    CustomConfirmdialog(htmlEncode(\'");
                __PageInspector_EndRenderTracing(new object[] { __w });
            }
            __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 148762, 127, false });
            __w.Write(GARTATRO.Tr.Do("Are you sure you want to remove this attachment from all notes of this ticket", GARTATRO.Tr.TranslationEncoding.Html));
            __PageInspector_EndRenderTracing(new object[] { __w });
            {
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 148889, 748, true });
                __w.Write("?'), function (data) {\r\n        if (data) $.post(url, ticketAnswer);\r\n    });\r\n}\r\nfunction deleteSingleAttachment(attachmentElement) {\r\n    var url = '");
                __PageInspector_EndRenderTracing(new object[] { __w });
            }
            __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 149637, 25, false });
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w });
            {
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 149662, 146, true });
                __w.Write("helpdesk/HelpdeskActions.aspx?action=deletesingleattachment&attachmentid=\' + attachmentElement.data(\'id\');\r\n\r\n    CustomConfirmdialog(htmlEncode(\'");
                __PageInspector_EndRenderTracing(new object[] { __w });
            }
            __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 149808, 97, false });
            __w.Write(GARTATRO.Tr.Do("Are you sure you want to remove this attachment", GARTATRO.Tr.TranslationEncoding.Html));
            __PageInspector_EndRenderTracing(new object[] { __w });
            {
                __PageInspector_BeginRenderTracing(new object[] { __w, ("/js/ticket.js.aspx"), 149905, 1353, true });
                __w.Write("?'), function (data) {\r\n        if (data) $.post(url, ticketAnswer);\r\n    });\r\n}\r\n// an action's answer: its error, else the ticket shown anew\r\nfunction ticketAnswer(data) {\r\n    var ret = $.parseJSON(data);\r\n    if (ret.Error) CustomAlert(ret.Emsg, 'Error', 'error'); else location.reload();\r\n}\r\n// the ticket's row gone from the header's notifications (an action cleared it from the agent's cache), their count anew\r\nfunction removeTicketNotification(tid) {\r\n    $('#notificationsdiv tr[data-tid=\"' + tid + '\"]').remove();\r\n    var count = $('#notificationsdiv .notificationcheck').length;\r\n    $('#notifications span').text(count || '').toggle(count > 0);\r\n}\r\n");
                __PageInspector_EndRenderTracing(new object[] { __w });
            }
        }
    }
}
