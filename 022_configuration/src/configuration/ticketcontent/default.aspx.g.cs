// The part of ASP.configuration_ticketcontent_default_aspx that its only copy
// (App_Web_ticketcontent_default.aspx.cs.dc24b328.jtvjskok.0.cs) lacks: the page inspector's methods, the control tree
// in ~/configuration/Config.master and the main content (the ticket states and the priorities, with their add boxes, the ticket types and the templates, the custom fields and the sources),
// written from the code-behind's tables and the actions of GARTATRO.CF.TicketContentActions.
namespace ASP {
    using System.Data;
    using System.Web;

    public partial class configuration_ticketcontent_default_aspx {

        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");

        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");

        private void __RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            string prefix = global::GARTATRO.General.PathPrefix();
            @__w.Write("\r\n<div id=\"ticketcontent\" data-actions=\"" + prefix + "configuration/TicketContent/TicketContentActions.aspx\">\r\n");
            @__w.Write("<h2>Ticket states</h2>\r\n<table id=\"tblticketstates\" class=\"configtable\" width=\"100%\">\r\n" +
                "<thead><tr><th></th><th class=\"dummy\">ID</th><th>Name</th><th>Color</th><th>Description</th><th>Default</th><th></th></tr></thead>\r\n<tbody>\r\n");
            foreach (DataRow row in DsStates.Rows) {
                @__w.Write("<tr>\r\n    <td><img alt=\"\" src=\"" + prefix + "images/Performanceinfo.png\"/></td>\r\n" +
                    "    <td class=\"dummy lock\" axis=\"ticketstateid\">" + row["ticketstateid"] + "</td>\r\n" +
                    "    <td axis=\"statename\">" + HttpUtility.HtmlEncode(row["statename"]) + "</td>\r\n" +
                    "    <td class=\"lock\"><input type=\"text\" data-type=\"statecolor\" data-id=\"" + row["ticketstateid"] + "\" class=\"colorSelect stylish\" style=\"background-color: " + HttpUtility.HtmlAttributeEncode(row["color"].ToString()) + "\"/></td>\r\n" +
                    "    <td axis=\"description\">" + HttpUtility.HtmlEncode(row["description"]) + "</td>\r\n" +
                    "    <td class=\"lock\"><input type=\"radio\" name=\"statedefault\" class=\"statedefault\" title=\"statedefault\"" + (global::GARTATRO.Utils.FixDbNull<bool>(row["default"]) ? " checked=\"checked\"" : "") + "/></td>\r\n" +
                    "    <td class=\"lock\"><a href=\"#\" class=\"delitem\" data-action=\"delticketstate\" data-name=\"" + HttpUtility.HtmlAttributeEncode(row["statename"].ToString()) + "\"><img src=\"" + prefix + "images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n</tr>\r\n");
            }
            @__w.Write("</tbody>\r\n</table>\r\n<div class=\"addbox\" data-action=\"addticketstate\">Name <input type=\"text\" name=\"statename\"/> Color <input type=\"text\" name=\"color\" value=\"#3c78b4\"/> " +
                "Description <input type=\"text\" name=\"description\"/> <label><input type=\"checkbox\" name=\"trackaswork\" checked=\"checked\"/> Track as work</label> " +
                "<a href=\"#\" class=\"btn additem\">Add state</a></div>\r\n");
            @__w.Write("<h2>Priorities</h2>\r\n<table id=\"tblpriorities\" class=\"configtable\" width=\"100%\">\r\n" +
                "<thead><tr><th></th><th class=\"dummy\">ID</th><th>Name</th><th>Color</th><th></th></tr></thead>\r\n<tbody>\r\n");
            foreach (DataRow row in DsPriorities.Rows) {
                @__w.Write("<tr>\r\n    <td><img alt=\"\" src=\"" + prefix + "images/bar.png\"/></td>\r\n" +
                    "    <td class=\"dummy lock\" axis=\"priority\">" + row["priority"] + "</td>\r\n" +
                    "    <td axis=\"name\">" + HttpUtility.HtmlEncode(row["name"]) + "</td>\r\n" +
                    "    <td class=\"lock\"><input type=\"text\" data-type=\"prioritycolor\" data-id=\"" + row["priority"] + "\" class=\"colorSelect stylish\" style=\"background-color: " + HttpUtility.HtmlAttributeEncode(row["color"].ToString()) + "\"/></td>\r\n" +
                    "    <td class=\"lock\"><a href=\"#\" class=\"delitem\" data-action=\"delpriority\" data-name=\"" + HttpUtility.HtmlAttributeEncode(row["name"].ToString()) + "\"><img src=\"" + prefix + "images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n</tr>\r\n");
            }
            @__w.Write("</tbody>\r\n</table>\r\n<div class=\"addbox\" data-action=\"addpriority\">Name <input type=\"text\" name=\"priority\"/> Color <input type=\"text\" name=\"color\" value=\"#3c78b4\"/> " +
                "<a href=\"#\" class=\"btn additem\">Add priority</a></div>\r\n");
            // the ticket types (renamed, their options ticked and deleted as ConfigTable.js's tables are) and the templates' categories,
            // a category's templates (getcategory), each add, edit and delete opening the actions' dialog
            string actions = prefix + "configuration/TicketContent/TicketContentActions.aspx";
            @__w.Write("<div id=\"typesandtemplates\">\r\n<h2>Ticket types</h2>\r\n<a href=\"" + actions + "?action=addtickettype\" class=\"btn AddForm\" title=\"Add ticket type\">Add ticket type</a>\r\n" +
                "<table id=\"tbltickettypes\" class=\"configtable\" width=\"100%\">\r\n<thead><tr><th class=\"dummy\">ID</th><th>Name</th><th>Enabled</th><th>Ignore default state</th>" +
                "<th>Input worktime</th><th>User sets initial priority</th><th>User may add CC users</th><th></th><th></th></tr></thead>\r\n<tbody>\r\n");
            foreach (DataRow row in DsTypes.Rows) {
                @__w.Write("<tr>\r\n    <td class=\"dummy lock\" axis=\"tickettypeid\">" + row["tickettypeid"] + "</td>\r\n    <td axis=\"typename\">" + HttpUtility.HtmlEncode(row["typename"]) + "</td>\r\n");
                foreach (string option in new[] { "enabled", "ignoredefaultstate", "timeworked", "initialpriority", "addccusers" })
                    @__w.Write("    <td class=\"lock\"><input type=\"checkbox\" title=\"" + option + "\"" + (global::GARTATRO.Utils.FixDbNull<bool>(row[option]) ? " checked=\"checked\"" : "") + "/></td>\r\n");
                @__w.Write("    <td class=\"lock\"><a href=\"" + actions + "?action=altertypecustomfields&amp;id=" + row["tickettypeid"] + "\" class=\"typefields\">Custom fields</a></td>\r\n");
                @__w.Write("    <td class=\"lock\"><a href=\"" + actions + "?action=deltickettype&amp;id=" + row["tickettypeid"] + "\" class=\"AddForm\" title=\"Delete ticket type\"><img src=\"" + prefix + "images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n</tr>\r\n");
            }
            @__w.Write("</tbody>\r\n</table>\r\n<h2>Templates</h2>\r\n<a href=\"" + actions + "?action=addtemplatecategory\" class=\"btn AddForm\" title=\"Add category\">Add category</a>\r\n" +
                "<table id=\"editcategories\" class=\"configtable\" width=\"100%\">\r\n<tbody>\r\n");
            foreach (DataRow row in DsTemplateCategories.Rows)
                @__w.Write("<tr>\r\n    <td class=\"dummy lock\" axis=\"categoryid\">" + row["categoryid"] + "</td>\r\n    <td axis=\"name\">" + HttpUtility.HtmlEncode(row["name"]) + "</td>\r\n" +
                    "    <td class=\"lock\"><a href=\"" + actions + "?action=getcategory&amp;id=" + row["categoryid"] + "\" class=\"templates\">Templates</a></td>\r\n" +
                    "    <td class=\"lock\"><a href=\"#\" rel=\"delCat\" class=\"table-action-deletelink\" title=\"Delete category\"><img src=\"" + prefix + "images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n</tr>\r\n");
            @__w.Write("</tbody>\r\n</table>\r\n<div id=\"templatelist\"></div>\r\n<h2>Custom fields</h2>\r\n<div id=\"customfieldlist\"></div>\r\n");
            // the sources (renamed as ConfigTable.js's tables are: tblticketsources; added: addticketsource; deleted: delsource, a row clicked sets repl)
            @__w.Write("<h2>Sources</h2>\r\n<a href=\"" + actions + "?action=addticketsource\" class=\"btn AddForm\" title=\"Add source\">Add source</a>\r\n" +
                "<table id=\"tblticketsources\" class=\"configtable\" width=\"100%\">\r\n<thead><tr><th></th><th class=\"dummy\">ID</th><th>Name</th><th>Description</th><th></th></tr></thead>\r\n<tbody>\r\n");
            foreach (global::GARTATRO.Models.HDSource source in global::GARTATRO.Controllers.HDSourceController.GetClonedCachedSources().Values)
                @__w.Write("<tr>\r\n    <td>" + (string.IsNullOrEmpty(source.Icon) ? "" : "<img alt=\"\" src=\"" + prefix + "helpdesk/icons/" + HttpUtility.HtmlAttributeEncode(source.Icon) + "\" width=\"16\" height=\"16\"/>") + "</td>\r\n" +
                    "    <td class=\"dummy lock\" axis=\"sourceid\">" + source.SourceID + "</td>\r\n    <td axis=\"name\">" + HttpUtility.HtmlEncode(source.Name) + "</td>\r\n" +
                    "    <td axis=\"description\">" + HttpUtility.HtmlEncode(source.Description) + "</td>\r\n" +
                    "    <td class=\"lock\"><a href=\"" + actions + "?action=delsource&amp;sid=" + source.SourceID + "\" class=\"AddForm\" title=\"Delete source\"><img src=\"" + prefix + "images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n</tr>\r\n");
            @__w.Write("</tbody>\r\n</table>\r\n</div>\r\n</div>\r\n<script type=\"text/javascript\">\r\n$(function () {\r\n" +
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
                "    $('#customfieldlist').load($('#ticketcontent').data('actions') + '?action=getCustomFields');\r\n" +
                "    $(document).on('input change', '#addcustomfieldfrm input', function () {\r\n        var form = $(this.form);\r\n" +
                "        form.find('[name=chksm]').val(checksum(form.find('[name=name]').val() + form.find('[name^=val]').map(function () { return this.value; }).get().join('')));\r\n    });\r\n" +
                "    $('#customfieldlist').on('click', 'a.delcustomfield', function (e) {\r\n        e.preventDefault();\r\n        var id = $(this).closest('tr').children('td[axis=fieldid]').text();\r\n" +
                "        if (id) popAlertQuestion($('#ticketcontent').data('actions') + '?action=delcustomfield&fieldid=' + id, 'Delete custom field', function () { location.reload(); });\r\n    });\r\n" +
                "    $('#tbltickettypes').on('click', 'a.typefields', function (e) { e.preventDefault(); popEditForm(this.href, 'Custom fields', function () { location.reload(); }); });\r\n" +
                "    $(document).ajaxComplete(function (e, xhr, settings) {\r\n        var list = $('#typecustomfields');\r\n" +
                "        if (!/action=altertypecustomfields/.test(settings.url) || !list.length || list.children().length || !window.customFields) return;\r\n" +
                "        var json = $('<input type=\"hidden\" name=\"fieldsJSON\"/>').appendTo(list);\r\n" +
                "        $.each(customFields, function (key, field) { list.append($('<label style=\"display: block;\"/>').html(' ' + field.name).prepend($('<input type=\"checkbox\"/>').val(key).prop('checked', field.selected))); });\r\n" +
                "        var save = function () {\r\n            var order = 0;\r\n" +
                "            $.each(customFields, function (key, field) { field.selected = list.find('input[value=' + key + ']').prop('checked'); delete field.typefieldid; field.order = ++order; });\r\n" +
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
