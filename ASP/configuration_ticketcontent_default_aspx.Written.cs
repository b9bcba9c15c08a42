// The part of ASP.configuration_ticketcontent_default_aspx that its only copy
// (ASP/configuration_ticketcontent_default_aspx.cs) lacks: the page inspector's methods, the control tree
// in ~/configuration/Config.master and the main content (the ticket states and the priorities, with their add boxes, the ticket types and the templates, the custom fields and the sources),
// written from the code-behind's tables and the actions of GARTATRO.CF.TicketContentActions.
namespace ASP {
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web;

    public partial class configuration_ticketcontent_default_aspx {

        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");

        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");

        private void __RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            string prefix = global::GARTATRO.General.PathPrefix();
            // a row's translation link, as the actions' added rows write it (ConfigTable.js opens it)
            System.Func<string, object, string> lang = (type, id) => "    <td class=\"lock\"><a href=\"#\" class=\"alteritemlanguages\" data-type=\"" + type + "\" data-id=\"" + id + "\"><img alt=\"lang\" src=\"" + prefix + "images/translate.png\" /></a></td>\r\n";
            // the rows' selects, as the actions' added rows draw them (addticketstate, addtickettype, addticketsource): "None selected...", agents, teams, icons
            string[] none = { "0", "None selected..." };
            var agents = none.Concat(DsAgents.Rows.Cast<DataRow>().SelectMany(r => new[] { r["agentid"].ToString(), r["name"].ToString() }));
            var teams = global::GARTATRO.Controllers.TeamController.GetClonedCachedTeams().Values.SelectMany(t => new[] { t.TeamID.ToString(), t.Name });
            var iconfiles = icons.SelectMany(i => new[] { i, i });
            DataTable types = DsTypes.DefaultView.ToTable(true, "tickettypeid", "typename");
            @__w.Write("\r\n<div id=\"ticketcontent\" data-actions=\"" + prefix + "configuration/TicketContent/TicketContentActions.aspx\">\r\n");
            @__w.Write("<h2>Ticket states</h2>\r\n<table id=\"tblticketstates\" class=\"configtable\" width=\"100%\">\r\n" +
                "<thead><tr><th></th><th class=\"dummy\">ID</th><th>Name</th><th>Color</th><th>Description</th><th>Default</th><th>Shown to users as</th><th></th><th></th></tr></thead>\r\n<tbody>\r\n");
            foreach (DataRow row in DsStates.Rows) {
                @__w.Write("<tr>\r\n    <td><img alt=\"\" src=\"" + prefix + "images/Performanceinfo.png\"/></td>\r\n" +
                    "    <td class=\"dummy lock\" axis=\"ticketstateid\">" + row["ticketstateid"] + "</td>\r\n" +
                    "    <td axis=\"statename\">" + HttpUtility.HtmlEncode(row["statename"]) + "</td>\r\n" +
                    "    <td class=\"lock\"><input type=\"text\" data-type=\"statecolor\" data-id=\"" + row["ticketstateid"] + "\" class=\"colorSelect stylish\" style=\"background-color: " + HttpUtility.HtmlAttributeEncode(row["color"].ToString()) + "\"/></td>\r\n" +
                    "    <td axis=\"description\">" + HttpUtility.HtmlEncode(row["description"]) + "</td>\r\n" +
                    "    <td class=\"lock\"><input type=\"radio\" name=\"statedefault\" class=\"statedefault\" title=\"statedefault\"" + (global::GARTATRO.Utils.FixDbNull<bool>(row["default"]) ? " checked=\"checked\"" : "") + "/></td>\r\n" +
                    RowSelect("differentstate", row["replacementid"], none.Concat(DsStates.Rows.Cast<DataRow>().Where(r => !r["ticketstateid"].Equals(row["ticketstateid"])).SelectMany(r => new[] { r["ticketstateid"].ToString(), r["statename"].ToString() }))) +
                    lang("ticketstate", row["ticketstateid"]) +
                    "    <td class=\"lock\"><a href=\"#\" class=\"moveup\" data-action=\"statesortchange\" data-sort=\"" + row["sortorder"] + "\" title=\"Move up\">&#9650;</a> <a href=\"#\" class=\"delitem\" data-action=\"delticketstate\" data-name=\"" + HttpUtility.HtmlAttributeEncode(row["statename"].ToString()) + "\"><img src=\"" + prefix + "images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n</tr>\r\n");
            }
            @__w.Write("</tbody>\r\n</table>\r\n<div class=\"addbox\" data-action=\"addticketstate\">Name <input type=\"text\" name=\"statename\"/> Color <input type=\"text\" name=\"color\" value=\"#3c78b4\"/> " +
                "Description <input type=\"text\" name=\"description\"/> <label><input type=\"checkbox\" name=\"trackaswork\" checked=\"checked\"/> Track as work</label> " +
                "<a href=\"#\" class=\"btn additem\">Add state</a></div>\r\n");
            @__w.Write("<h2>Priorities</h2>\r\n<table id=\"tblpriorities\" class=\"configtable\" width=\"100%\">\r\n" +
                "<thead><tr><th></th><th class=\"dummy\">ID</th><th>Name</th><th>Color</th><th></th><th></th></tr></thead>\r\n<tbody>\r\n");
            foreach (DataRow row in DsPriorities.Rows) {
                @__w.Write("<tr>\r\n    <td><img alt=\"\" src=\"" + prefix + "images/bar.png\"/></td>\r\n" +
                    "    <td class=\"dummy lock\" axis=\"priority\">" + row["priority"] + "</td>\r\n" +
                    "    <td axis=\"name\">" + HttpUtility.HtmlEncode(row["name"]) + "</td>\r\n" +
                    "    <td class=\"lock\"><input type=\"text\" data-type=\"prioritycolor\" data-id=\"" + row["priority"] + "\" class=\"colorSelect stylish\" style=\"background-color: " + HttpUtility.HtmlAttributeEncode(row["color"].ToString()) + "\"/></td>\r\n" +
                    lang("priority", row["priority"]) +
                    "    <td class=\"lock\"><a href=\"#\" class=\"moveup\" data-action=\"prioritysortchange\" data-sort=\"" + row["sortorder"] + "\" title=\"Move up\">&#9650;</a> <a href=\"#\" class=\"delitem\" data-action=\"delpriority\" data-name=\"" + HttpUtility.HtmlAttributeEncode(row["name"].ToString()) + "\"><img src=\"" + prefix + "images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n</tr>\r\n");
            }
            @__w.Write("</tbody>\r\n</table>\r\n<div class=\"addbox\" data-action=\"addpriority\">Name <input type=\"text\" name=\"priority\"/> Color <input type=\"text\" name=\"color\" value=\"#3c78b4\"/> " +
                "<a href=\"#\" class=\"btn additem\">Add priority</a></div>\r\n");
            @__w.Write(DefaultSelect("Default priority", "defaultpriority", DsPriorities.DefaultView.ToTable(false, "priority", "name")));
            // the ticket types (renamed, their options ticked and deleted as ConfigTable.js's tables are) and the templates' categories,
            // a category's templates (getcategory), each add, edit and delete opening the actions' dialog
            string actions = prefix + "configuration/TicketContent/TicketContentActions.aspx";
            @__w.Write("<div id=\"typesandtemplates\">\r\n<h2>Ticket types</h2>\r\n<a href=\"" + actions + "?action=addtickettype\" class=\"btn AddForm\" title=\"Add ticket type\">Add ticket type</a>\r\n" +
                "<table id=\"tbltickettypes\" class=\"configtable\" width=\"100%\">\r\n<thead><tr><th class=\"dummy\">ID</th><th>Name</th><th>Default agent</th><th>Icon</th><th>Agent team</th><th>Default note type</th>" +
                "<th>Initial description</th><th>Extra ticket options</th><th>Enabled</th><th>Ignore default state</th>" +
                "<th>Input worktime</th><th>User sets initial priority</th><th>User may add CC users</th><th>Shown to users as</th><th></th><th></th><th></th></tr></thead>\r\n<tbody>\r\n");
            foreach (DataRow row in DsTypes.Rows) {
                @__w.Write("<tr>\r\n    <td class=\"dummy lock\" axis=\"tickettypeid\">" + row["tickettypeid"] + "</td>\r\n    <td axis=\"typename\">" + HttpUtility.HtmlEncode(row["typename"]) + "</td>\r\n" +
                    RowSelect("defagent", row["agentid"], agents) + RowSelect("icon", global::GARTATRO.WS.TicketContent.getFileName(row["icon"].ToString()), new[] { "0", "None" }.Concat(iconfiles)) +
                    RowSelect("agentteam", row["teamid"], teams) + RowSelect("defnotetype", row["notetype"], new[] { "1", "Public reply", "2", "Internal note" }) +
                    RowSelect("initialdescription", row["initialdescription"], new[] { "1", "Required", "2", "Optional", "3", "Not needed" }) +
                    RowSelect("extraticketoptions", row["extraticketoptions"], new[] { "1", "Visible", "2", "Only for agents", "3", "Not visible" }));
                foreach (string option in new[] { "enabled", "ignoredefaultstate", "timeworked", "initialpriority", "addccusers" })
                    @__w.Write("    <td class=\"lock\"><input type=\"checkbox\" title=\"" + option + "\"" + (global::GARTATRO.Utils.FixDbNull<bool>(row[option]) ? " checked=\"checked\"" : "") + "/></td>\r\n");
                @__w.Write(RowSelect("showdifferenttype", row["replacementid"], none.Concat(types.Rows.Cast<DataRow>().Where(t => !t["tickettypeid"].Equals(row["tickettypeid"])).SelectMany(t => new[] { t["tickettypeid"].ToString(), t["typename"].ToString() }))));
                @__w.Write("    <td class=\"lock\"><a href=\"" + actions + "?action=altertypecustomfields&amp;id=" + row["tickettypeid"] + "\" class=\"typefields\">Custom fields</a></td>\r\n");
                @__w.Write(lang("tickettype", row["tickettypeid"]));
                @__w.Write("    <td class=\"lock\"><a href=\"" + actions + "?action=deltickettype&amp;id=" + row["tickettypeid"] + "\" class=\"AddForm\" title=\"Delete ticket type\"><img src=\"" + prefix + "images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n</tr>\r\n");
            }
            @__w.Write("</tbody>\r\n</table>\r\n" + DefaultSelect("Default ticket type", "defaulttickettype", types));
            // a team's ticket types (DsTeams: a row a team and type), changed in the actions' alterteamstypes dialog, then listed from typeteamchange
            @__w.Write("<h2>Teams' ticket types</h2>\r\n<table id=\"teamtypes\" class=\"configtable\" width=\"100%\">\r\n<tbody>\r\n");
            foreach (var team in System.Linq.Enumerable.GroupBy(System.Linq.Enumerable.Cast<DataRow>(DsTeams.Rows), r => r["teamid"].ToString()))
                @__w.Write("<tr>\r\n    <td>" + HttpUtility.HtmlEncode(System.Linq.Enumerable.First(team)["teamname"]) + "</td>\r\n    <td data-teamid=\"" + team.Key + "\">" +
                    HttpUtility.HtmlEncode(string.Join(", ", System.Linq.Enumerable.Select(team, r => r["typename"]))).Trim(',', ' ') + "</td>\r\n" +
                    "    <td class=\"lock\"><a href=\"" + actions + "?action=alterteamstypes&amp;id=" + team.Key + "\" class=\"teamtypes\">Ticket types</a></td>\r\n</tr>\r\n");
            @__w.Write("</tbody>\r\n</table>\r\n<h2>Templates</h2>\r\n<a href=\"" + actions + "?action=addtemplatecategory\" class=\"btn AddForm\" title=\"Add category\">Add category</a>\r\n" +
                "<table id=\"editcategories\" class=\"configtable\" width=\"100%\">\r\n<tbody>\r\n");
            foreach (DataRow row in DsTemplateCategories.Rows)
                @__w.Write("<tr>\r\n    <td class=\"dummy lock\" axis=\"categoryid\">" + row["categoryid"] + "</td>\r\n    <td axis=\"name\">" + HttpUtility.HtmlEncode(row["name"]) + "</td>\r\n" +
                    "    <td class=\"lock\"><a href=\"" + actions + "?action=getcategory&amp;id=" + row["categoryid"] + "\" class=\"templates\">Templates</a></td>\r\n" +
                    "    <td class=\"lock\"><a href=\"#\" rel=\"delCat\" class=\"table-action-deletelink\" title=\"Delete category\"><img src=\"" + prefix + "images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n</tr>\r\n");
            @__w.Write("</tbody>\r\n</table>\r\n<div id=\"templatelist\"></div>\r\n<h2>Custom fields</h2>\r\n<div id=\"customfieldlist\"></div>\r\n");
            // the sources (renamed as ConfigTable.js's tables are: tblticketsources; added: addticketsource; deleted: delsource, a row clicked sets repl)
            @__w.Write("<h2>Sources</h2>\r\n<a href=\"" + actions + "?action=addticketsource\" class=\"btn AddForm\" title=\"Add source\">Add source</a>\r\n" +
                "<table id=\"tblticketsources\" class=\"configtable\" width=\"100%\">\r\n<thead><tr><th></th><th class=\"dummy\">ID</th><th>Name</th><th>Icon</th><th>Description</th><th></th><th></th></tr></thead>\r\n<tbody>\r\n");
            foreach (global::GARTATRO.Models.HDSource source in global::GARTATRO.Controllers.HDSourceController.GetClonedCachedSources().Values)
                @__w.Write("<tr>\r\n    <td>" + (string.IsNullOrEmpty(source.Icon) ? "" : "<img alt=\"\" src=\"" + prefix + "helpdesk/icons/" + HttpUtility.HtmlAttributeEncode(source.Icon) + "\" width=\"16\" height=\"16\"/>") + "</td>\r\n" +
                    "    <td class=\"dummy lock\" axis=\"sourceid\">" + source.SourceID + "</td>\r\n    <td axis=\"name\">" + HttpUtility.HtmlEncode(source.Name) + "</td>\r\n" +
                    RowSelect("sourceicon", source.Icon, none.Concat(iconfiles)) + "    <td axis=\"description\">" + HttpUtility.HtmlEncode(source.Description) + "</td>\r\n" + lang("source", source.SourceID) +
                    "    <td class=\"lock\"><a href=\"" + actions + "?action=delsource&amp;sid=" + source.SourceID + "\" class=\"AddForm\" title=\"Delete source\"><img src=\"" + prefix + "images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n</tr>\r\n");
            @__w.Write("</tbody>\r\n</table>\r\n" + DefaultSelect("Default source", "defaultsourceid", global::GARTATRO.DB.ExecuteDataset("SELECT sourceid, name FROM htblsource ORDER BY name")) +
                "</div>\r\n</div>\r\n<script type=\"text/javascript\">\r\n$(function () {\r\n" +
                "    MakeConfigtablesArray('#typesandtemplates', $('#ticketcontent').data('actions'));\r\n" +
                "    // the add forms' chksm: the checksum (the page's checksum()) of the name that addtickettype and addtemplate check\r\n" +
                "    $(document).on('input change', '#addtickettypefrm [name=typename], #addtemplatefrm [name=name]', function () {\r\n" +
                "        $(this.form).find('[name=chksm]').val(checksum(this.name == 'name' ? $.trim(this.value) : this.value));\r\n    });\r\n" +
                "    // the deleted type's replacement (deltickettype's newid): the row clicked in its dialog\r\n" +
                "    $(document).on('click', '#deltickettypefrm tr[data-id], #delsourcefrm tr[data-sid]', function () { $('#newid, #repl').val($(this).data('id') || $(this).data('sid')); $(this).css('background', '#3c78b4').siblings().css('background', ''); });\r\n" +
                "    $('#editcategories').on('click', 'a.templates', function (e) { e.preventDefault(); location.hash = $(this).closest('tr').children('td[axis=categoryid]').text(); $('#templatelist').load(this.href); });\r\n" +
                "    $('#templatelist').on('click', 'a.changetemplate', function (e) {\r\n        e.preventDefault();\r\n        if ($(this).closest('tr').hasClass('dummy')) return;\r\n" +
                "        popEditForm(this.href + '&id=' + $(this).closest('tr').children('td[axis=templateid]').text(), 'Edit template', function () { location.reload(); });\r\n    });\r\n" +
                "    $('#editcategories td[axis=categoryid]').filter(function () { return '#' + $(this).text() == location.hash || !location.hash; }).first().closest('tr').find('a.templates').click();\r\n" +
                "    // the custom fields (getCustomFields: add, rename, delete) and a type's fields (altertypecustomfields: its fieldsJSON from the dialog's customFields, ticked)\r\n" +
                "    $('#customfieldlist').load($('#ticketcontent').data('actions') + '?action=getCustomFields', function () { $(this).find('span.editcustomvalue').before(removevalue); });\r\n" +
                "    // a field's values: shown and hidden (a.showdetails, #expandcustomvalues), added (the addvalues dialog, its answer's rows listed), a value's text\r\n" +
                "    // edited (editcustomfieldvaluetxt: fid, fvid, text) and a value removed (removevalue: id)\r\n" +
                "    var removevalue = '<a href=\"#\" style=\"float: right; margin-right: 10px;\" class=\"removevalue\"><img src=\"" + prefix + "images/delete16.png\" width=\"16\" height=\"16\"/></a>';\r\n" +
                "    function answered(data, done) { var json = $.parseJSON(data); if (json.Error) popAlertError(json.Emsg); else done(json); }\r\n" +
                "    $('#customfieldlist').on('click', 'a.showdetails', function (e) {\r\n        e.preventDefault();\r\n        if ($(this).next().next().is(':hidden')) {\r\n" +
                "            $(this).html('<img src=\"" + prefix + "images/collapse.gif\" alt=\"\" width=\"9\" height=\"9\"/>&nbsp; Hide values');\r\n            $(this).next().next().show();\r\n        }\r\n        else {\r\n" +
                "            $(this).html('<img src=\"" + prefix + "images/expand.gif\" alt=\"\" width=\"9\" height=\"9\"/>&nbsp; Show values');\r\n            $(this).next().next().hide();\r\n        }\r\n    });\r\n" +
                "    $('#customfieldlist').on('click', '#expandcustomvalues', function (e) {\r\n        e.preventDefault();\r\n        var expand = $(this).attr('data-expanded') == '0';\r\n" +
                "        $(this).attr('data-expanded', expand ? 1 : 0).html('<img width=\"9\" height=\"9\" style=\"padding-top:1px;\" src=\"" + prefix + "images/' + (expand ? 'collapse' : 'expand') + '.gif\">&nbsp;' + (expand ? 'Collapse all values' : 'Expand all values'));\r\n" +
                "        $('#customfieldlist a.showdetails:visible').filter(function () { return $(this).next().next().is(':hidden') == expand; }).click();\r\n    });\r\n" +
                "    $('#customfieldlist').on('click', 'a.addvalues', function (e) {\r\n        e.preventDefault();\r\n" +
                "        var box = $(this).parent(), color = $(this).closest('tr').find('select.customtypeselect').val() == 10 ? '' : ' display: none;';\r\n" +
                "        popEditForm($('#ticketcontent').data('actions') + '?action=addvalues&id=' + $(this).data('fid'), 'Values', function (text) {\r\n            answered(text, function (data) {\r\n" +
                "                for (var i = 0; i < data.AddedRows.length; i++) {\r\n" +
                "                    var div = '<div style=\"width: 100%; *float: left;\" data-fvid=\"' + data.AddedRows[i][0] + '\"><div><div class=\"customfieldcolor\" style=\"float: left;' + color + '\">';\r\n" +
                "                    div += '<img alt=\"\" width=\"16\" height=\"16\" src=\"" + prefix + "images/dynamic/' + (data.AddedRows[i][3] || '').replace('#', '') + '.png\"/></div>' + removevalue;\r\n" +
                "                    box.append(div + '<span class=\"grr editcustomvalue\" title=\"' + data.AddedRows[i][1] + '\">' + data.AddedRows[i][1] + '</span></div></div>');\r\n" +
                "                }\r\n            });\r\n        });\r\n    });\r\n" +
                "    // the dialog's Add value (one more val<n>, color<n>, color2<n>: nroffields) and its comma delimited values (the value rows hidden)\r\n" +
                "    $(document).on('click', '#addvaluefrm #addvaluefield', function (e) {\r\n        e.preventDefault();\r\n" +
                "        var n = +$('#addvaluefrm #nroffields').val() + 1, row = $('#valuestable tr:last').clone(), " +
                "        last = new RegExp((n - 1) + '$');\r\n        row.find('[name]').val('').attr('name', function (i, name) { return name.replace(last, n); }).attr('id', function (i, id) { return id.replace(last, n); });\r\n" +
                "        $('#valuestable').append(row);\r\n        $('#addvaluefrm #nroffields').val(n);\r\n    });\r\n" +
                "    $(document).on('change', '#addvaluefrm #commadelimited', function () { $('#manualfieldinput').toggle(!this.checked); });\r\n" +
                "    $('#customfieldlist').on('click', 'span.editcustomvalue', function () {\r\n        var span = $(this), value = span.closest('div[data-fvid]'), text = prompt('Value', span.text());\r\n" +
                "        if (text === null || text === span.text()) return;\r\n" +
                "        $.post($('#ticketcontent').data('actions') + '?action=editcustomfieldvaluetxt', { fid: value.parent().children('a.addvalues').data('fid'), fvid: value.data('fvid'), text: text }, function (data) {\r\n" +
                "            answered(data, function () { span.text(text).attr('title', text); });\r\n        });\r\n    });\r\n" +
                "    $('#customfieldlist').on('click', 'a.removevalue', function (e) {\r\n        e.preventDefault();\r\n        var value = $(this).closest('div[data-fvid]');\r\n" +
                "        popAlertQuestion($('#ticketcontent').data('actions') + '?action=removevalue&id=' + value.data('fvid'), 'Remove value ' + value.find('span.editcustomvalue').text(), function (data) {\r\n" +
                "            answered(data, function () { value.remove(); });\r\n        });\r\n    });\r\n" +
                "    $(document).on('input change', '#addcustomfieldfrm input', function () {\r\n        var form = $(this.form);\r\n" +
                "        form.find('[name=chksm]').val(checksum(form.find('[name=name]').val() + form.find('[name^=val]').map(function () { return this.value; }).get().join('')));\r\n    });\r\n" +
                "    $('#customfieldlist').on('click', 'a.delcustomfield', function (e) {\r\n        e.preventDefault();\r\n        var id = $(this).closest('tr').children('td[axis=fieldid]').text();\r\n" +
                "        // the question says how many tickets hold a value of the field and how many type fields nest under its values (testcustomfieldusage)\r\n" +
                "        if (id) $.post($('#ticketcontent').data('actions') + '?action=testcustomfieldusage', { cfid: id }, function (data) {\r\n            answered(data, function (json) {\r\n" +
                "                var used = json.ReturnValues.relatedTicketCount != '0' || json.ReturnValues.relatedFieldsCount != '0' ? ' (used by tickets: ' + json.ReturnValues.relatedTicketCount + ', nested fields: ' + json.ReturnValues.relatedFieldsCount + ')' : '';\r\n" +
                "                popAlertQuestion($('#ticketcontent').data('actions') + '?action=delcustomfield&fieldid=' + id, 'Delete custom field' + used, function () { location.reload(); });\r\n            });\r\n        });\r\n    });\r\n" +
                "    $('#teamtypes').on('click', 'a.teamtypes', function (e) {\r\n        e.preventDefault();\r\n        popEditForm(this.href, 'Ticket types', function (data) {\r\n" +
                "            if ($.parseJSON(data).Error) return popAlertError($.parseJSON(data).Emsg);\r\n" +
                "            $.post($('#ticketcontent').data('actions') + '?action=typeteamchange', function (text) { $.each($.parseJSON(text).AddedRows, function (i, row) { $('#teamtypes td[data-teamid=' + row[0] + ']').text(row[1]); }); });\r\n        });\r\n    });\r\n" +
                "    $('#tbltickettypes').on('click', 'a.typefields', function (e) { e.preventDefault(); popEditForm(this.href, 'Custom fields', function () { location.reload(); }); });\r\n" +
                "    $(document).ajaxComplete(function (e, xhr, settings) {\r\n        var list = $('#typecustomfields');\r\n" +
                "        if (!/action=altertypecustomfields/.test(settings.url) || !list.length || list.children().length || !window.customFields) return;\r\n" +
                "        var json = $('<input type=\"hidden\" name=\"fieldsJSON\"/>').appendTo(list);\r\n" +
                "        // each field's options (the type dialog's Agents Only, Required and Required for Closing: agentsOnly, required, requiredOnClosing)\r\n" +
                "        var options = { agentsOnly: 'Agents Only', required: 'Required', requiredOnClosing: 'Required for Closing' };\r\n" +
                "        $.each(customFields, function (key, field) {\r\n            var box = $('<div style=\"margin: 0 0 5px 25px;\"/>').attr('data-key', key);\r\n" +
                "            $.each(options, function (option, text) { box.append($('<label/>').text(' ' + text + ' ').prepend($('<input type=\"checkbox\"/>').attr('data-option', option).prop('checked', field[option]))); });\r\n" +
                "            list.append($('<label style=\"display: block;\"/>').html(' ' + field.name).prepend($('<input type=\"checkbox\"/>').val(key).prop('checked', field.selected)), box);\r\n        });\r\n" +
                "        var save = function () {\r\n            var order = 0;\r\n" +
                "            $.each(customFields, function (key, field) { field.selected = list.find('input[value=' + key + ']').prop('checked'); delete field.typefieldid; field.order = ++order;\r\n" +
                "                $.each(options, function (option) { field[option] = list.find('div[data-key=' + key + '] input[data-option=' + option + ']').prop('checked'); });\r\n            });\r\n" +
                "            json.val(JSON.stringify(customFields));\r\n        };\r\n        list.on('change', 'input', save);\r\n        save();\r\n    });\r\n" +
                "});\r\n</script>\r\n");
            // a value's colour (a type-10 field's .customfieldcolor, in the custom fields' values): the metro colours' box (#metrocolorselect,
            // its rel the value's id), each colour's images/dynamic/ picture as the start writes them (color2: MetroColors1, color: MetroColors2)
            string[] metro1 = global::GARTATRO.LSColors.MetroColors1(), metro2 = global::GARTATRO.LSColors.MetroColors2();
            @__w.Write("<div id=\"metrocolorselect\" style=\"display: none; position: absolute; z-index: 1000; width: 120px; background: #fff; border: 1px solid #999; padding: 3px;\">");
            for (int i = 0; i < metro1.Length; i++)
                @__w.Write("<a href=\"#\" data-color=\"#" + metro2[i] + "\" data-color2=\"#" + metro1[i] + "\"><img alt=\"\" src=\"" + prefix + "images/dynamic/" + metro1[i] + ".png\" width=\"16\" height=\"16\" style=\"margin: 2px;\"/></a>");
            @__w.Write("</div>\r\n<script type=\"text/javascript\">\r\n" +
                "$('#customfieldlist').on('click', '.customfieldcolor', function (e) {\r\n    e.stopPropagation();\r\n    var fvid = $(this).closest('[data-fvid]').attr('data-fvid'), offset = $(this).attr('id', fvid).offset();\r\n" +
                "    $('#metrocolorselect').attr('rel', fvid).css({ left: offset.left, top: offset.top + 18 }).show();\r\n});\r\n" +
                "$(document).on('click', function () { $('#metrocolorselect').hide(); });\r\n" +
                "$(document).on('click', '#metrocolorselect a', function (e) {\r\n    e.preventDefault();\r\n    var customcol = $('#' + $('#metrocolorselect').attr('rel'));\r\n" +
                "    $.get('" + prefix + "configuration/TicketContent/TicketContentActions.aspx?action=setcustomfieldcolor', { id: $('#metrocolorselect').attr('rel'), color: $(this).attr('data-color'), color2: $(this).attr('data-color2') });\r\n" +
                "    customcol.html('<img alt=\"\" width=\"16\" height=\"16\" src=\"" + prefix + "images/dynamic/' + $(this).attr('data-color2').replace('#', '') + '.png\"/>');\r\n});\r\n</script>\r\n");
        }

        // a row's select: title the field that its action (SELECT<table id>) reads, options a value and its text each, the stored value chosen
        static string RowSelect(string title, object chosen, IEnumerable<string> options) {
            string html = "    <td class=\"lock\"><select title=\"" + title + "\">";
            string[] o = options.ToArray();
            for (int i = 0; i + 1 < o.Length; i += 2)
                html += "<option value=\"" + HttpUtility.HtmlAttributeEncode(o[i]) + "\"" + (o[i] == System.Convert.ToString(chosen) ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(o[i + 1]) + "</option>";
            return html + "</select></td>\r\n";
        }

        // a default of htblsetup (setting: its column) chosen from items (id, name): posted by the page's script (selectchange, setdefsource)
        string DefaultSelect(string label, string setting, DataTable items) {
            string chosen = ((DataTable)Context.Application["hdsetup"]).Rows[0][setting].ToString(), html = "<p>" + label + " <select class=\"defaultsetting\" data-type=\"" + setting + "\">";
            foreach (DataRow item in items.Rows)
                html += "<option value=\"" + item[0] + "\"" + (item[0].ToString() == chosen ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(item[1]) + "</option>";
            return html + "</select></p>\r\n";
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(configuration_ticketcontent_default_aspx @__ctrl) {
            @__ctrl.Title = "";
            @__ctrl.MasterPageFile = "~/configuration/Config.master";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            this.AddContentTemplate("HeadContent", new global::System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));
            this.AddContentTemplate("MainContent", new global::System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent2));
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_ticketcontent_default_aspx.@__fileDependencies);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 0;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
