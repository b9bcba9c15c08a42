<%@ Page Title="" Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" Inherits="configuration_HelpdeskSetup_Default" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<%@ Import Namespace="System.Data" %>
<script runat="server">
    string HM(string col)
    {
        object v = businesshours[col];
        return v is DateTime ? ((DateTime)v).ToString("HH:mm") : HttpUtility.HtmlEncode(Convert.ToString(v));
    }
    static readonly string[][] Checks = {
        new[] { "emailtickets", "Allow tickets to be created by e-mail" }, new[] { "clientclose", "Clients can close their tickets" },
        new[] { "clientsaddemail", "Clients can add e-mail addresses" }, new[] { "showpriority", "Show priority to clients" },
        new[] { "autoticketlink", "Link tickets automatically" }, new[] { "disablenoteemails", "Disable note e-mails" },
        new[] { "showagentnotes", "Show agent notes" }, new[] { "usecustomfolder", "Use custom folder for attachments" },
        new[] { "autoassign", "Assign tickets automatically" }, new[] { "usedeadlines", "Use deadlines" },
        new[] { "kbenabled", "Enable knowledgebase" }, new[] { "allowattachments", "Allow attachments" },
        new[] { "shortcuts", "Enable keyboard shortcuts" }, new[] { "assigntocreator", "Assign tickets to the agent who creates them" },
        new[] { "assigntoeditor", "Assign tickets to the first agent who edits them" }, new[] { "selectunrelated", "Users can select assets not related to them" },
        new[] { "selectsamelocation", "Users can select assets at their location" }, new[] { "allowselectotheruser", "Users can create tickets for other users" },
        new[] { "disablehelpdesk", "Disable helpdesk menus" }, new[] { "kbagentonly", "Knowledgebase for agents only" },
        new[] { "allowkblinks", "Allow knowledgebase links in notes" }, new[] { "showkbembeddedimages", "Show embedded images in knowledgebase articles" },
        new[] { "kbattachmentstop", "Show knowledgebase attachments at the top" } };
    // a setting of htblsetup that is no box (posted to editsetting as the boxes are): a list of values and labels, else an input of the type
    string Field(string name, string label, string type, string[] values = null, string[] labels = null)
    {
        string a = "id=\"" + name + "\" name=\"" + name + "\" data-description=\"" + label + "\" onchange=\"saveSetting(this)\"";
        string value = name == "attfolderpass" && DsSetup[name].ToString() != "" ? "*****" : Convert.ToString(DsSetup[name]); // a password set is not shown
        return "<tr><td><label for=\"" + name + "\">" + label + "</label></td><td>" + (values != null ? Select(a, values, labels, value)
            : "<input type=\"" + type + "\" " + a + (type == "number" ? " required=\"required\"" : "") + " value=\"" + HttpUtility.HtmlAttributeEncode(value) + "\"/>") + "</td></tr>";
    }
    static string Times(object slaid, object v, int n) // an SLA's time (a datetime past 1900-01-01, as its save writes it) in the selects of editslatimes
    {
        TimeSpan t = (DateTime)v - new DateTime(1900, 1, 1);
        string[] d = Numbers(31), h = Numbers(24), m = Numbers(60);
        string a = "data-id=\"" + slaid + "\" class=\"sla";
        return Select(a + "day" + n + "\"", d, d, t.Days) + "days " + Select(a + "hour" + n + "\"", h, h, t.Hours) + "hours " + Select(a + "minute" + n + "\"", m, m, t.Minutes) + "minutes";
    }
    static string[] Numbers(int count)
    {
        string[] n = new string[count];
        for (int i = 0; i < count; i++) n[i] = i.ToString();
        return n;
    }
    static string Select(string attributes, string[] values, string[] labels, object selected)
    {
        var s = new System.Text.StringBuilder("<select " + attributes + ">");
        for (int i = 0; i < values.Length; i++)
            s.Append("<option value=\"" + HttpUtility.HtmlAttributeEncode(values[i]) + "\"" + (values[i] == Convert.ToString(selected) ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(labels[i]) + "</option>");
        return s + "</select>";
    }
    static string Hidden(string axis, object v) // a row's id, which MakeConfigtablesArray posts with the row's actions
    {
        return "<td class=\"dummy\" axis=\"" + axis + "\" style=\"display: none;\">" + HttpUtility.HtmlEncode(v) + "</td>";
    }
    static string Delete(string rel, string title)
    {
        return "<a class=\"table-action-deletelink\" rel=\"" + rel + "\" title=\"" + title + "\" href=\"#\"><img src=\"" + GARTATRO.General.PathPrefix() + "images/delete16.png\"/></a>";
    }
    static readonly string[] ExclusionTypes = { "", "Agent", "Agent team", "Ticket type", "Ticket state", "Ticket priority" }; // htblassignexclusions.type, as addexclusion names them
    static readonly string[][] Days = {
        new[] { "mon", "Monday" }, new[] { "tue", "Tuesday" }, new[] { "wed", "Wednesday" }, new[] { "thu", "Thursday" },
        new[] { "fri", "Friday" }, new[] { "sat", "Saturday" }, new[] { "sun", "Sunday" } };
</script>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" Runat="Server">
    <title>Helpdesk: General Settings</title>
    <script type="text/javascript">
        function saveSetting(box) {
            var v = {}, check = box.type == "checkbox"; v[box.name] = check ? (box.checked ? "on" : "off") : box.value;
            if (!box.checkValidity()) return;
            $.post("HelpdeskSetupActions.aspx?action=editsetting", { field: box.name, type: check ? 2 : 1, value: JSON.stringify(v), description: $(box).data("description") },
                function (r) { if (r.Error) alert(r.Emsg); }, "json");
        }
        function saveBusinessHours() {
            var hours = {};
            $("#businesshours input[type=text]").each(function () { hours[this.name] = this.value; });
            $("#businesshours input[type=checkbox]").each(function () { hours[this.name] = this.checked ? "1" : "0"; });
            $.post("HelpdeskSetupActions.aspx?action=setbusinesshours", { hours: hours },
                function (r) { if (r.Error) alert(r.Emsg); }, "json");
        }
        var actions = "HelpdeskSetupActions.aspx", prefix = "<%= GARTATRO.General.PathPrefix() %>";
        function saved(data) {
            var json = $.trim(data) ? $.parseJSON(data) : {};
            if (json.Error) popAlertError(json.Emsg);
            return json;
        }
        // an SLA's targets: the form that getslatargets fills, whose types, priorities and sources (no box checked: all) post editslatypes,
        // editslaprios and editslasources, its companies and departments editslacompanies and editsladeps, its users addslaclient and delslaclient
        var targets = { slatype: ["editslatypes", "types"], slaprio: ["editslaprios", "prios"], slasource: ["editslasources", "srcs"] };
        function targetRow(icon, css, del) {
            return '<tr><td><img alt="" src="' + prefix + 'images/' + icon + '" width="16" height="16"/></td><td class="lock"><input type="text" class="required ' + css + '"/></td>' +
                '<td><a href="#" class="' + del + '"><img alt="" src="' + prefix + 'images/delete16.png" width="16" height="16"/></a></td></tr>';
        }
        function saveList(form, company) {
            var inputs = form.find(company ? "input.slacompany" : "input.sladepartment"), name = company ? "companies" : "deps", data = { id: form.data("slaid"), teller: inputs.length };
            inputs.each(function (i) { data[name + "[" + (i + 1) + "]"] = this.value; });
            $.post(actions + "?action=" + (company ? "editslacompanies" : "editsladeps"), data, saved);
        }
        $(function () {
            // each section's table (tbl<...>) as the actions read it: its add link (a.AddForm) opens the actions' form, a cell with an axis is edited
            // in place (action=<table id>: tblslas, tblscheduletypes, tbldeadlines), a checkbox posts CHK<table id>, a select SELECT<table id>, a
            // delete link its rel, each with the row's hidden id
            MakeConfigtablesArray("table.tablelayout[id^=tbl]", actions,
                '{"ordering": false, "paging": false, "searching": false, "info": false}');
            // an event type's default (setscheduletypedefault) and colour (scheduletypecolor, answered "ok")
            $("#tblscheduletypes").on("change", "input.setscheduletypedefault", function () { $.post(actions + "?action=setscheduletypedefault", { id: $(this).attr("rel") }, saved); });
            $("#tblscheduletypes input.schedulecolor").ColorPicker({ onSubmit: function (hsb, hex, rgb, el) {
                $.post(actions + "?action=scheduletypecolor", { id: $(el).data("id"), color: "#" + hex }, function (data) {
                    if (data == "ok") $(el).css({ "background-color": "#" + hex, color: "#" + hex }); else popAlertError(data);
                });
            } });
            $("#tbldeadlines").on("change", "select.deadlineicon", function () { $(this).closest("tr").find("img:first").attr("src", prefix + "helpdesk/icons/" + $(this).val()); });
            $("#hideallrelations").click(function (e) {
                e.preventDefault();
                popAlertQuestion(actions + "?action=hideallrelations", $(this).attr("title"), function () { location.reload(); });
            });
            // an SLA's times (editslatimes; a refusal sets them back) and order (its arrows: slasort with the ids as listed)
            $("#tblslas").on("change", "select[class^=sla]", function () {
                var row = $(this).closest("tr"), data = { id: $(this).data("id") }, times = ["day1", "hour1", "minute1", "day2", "hour2", "minute2"];
                $.each(times, function (i, t) { data[t] = row.find("select.sla" + t).val(); });
                $.post(actions + "?action=editslatimes", data, function (answer) {
                    var json = saved(answer);
                    if (json.Error && json.AddedRows.length) $.each(times, function (i, t) { row.find("select.sla" + t).val(json.AddedRows[0][i]); });
                });
            });
            $("#tblslas").on("click", "a.up, a.down", function (e) {
                e.preventDefault();
                var row = $(this).closest("tr");
                if ($(this).hasClass("up")) row.insertBefore(row.prev()); else row.insertAfter(row.next());
                $.post(actions + "?action=slasort", { ids: $("#tblslas td[axis=slaid]").map(function () { return $(this).text(); }).get().join(",") }, saved);
            });
            $("#tblslas").on("click", "a.slatargets", function (e) {
                e.preventDefault();
                var list = $(this).next(".slatargetslist");
                if (list.is(":visible")) list.hide(); else list.load(actions + "?action=getslatargets&id=" + $(this).data("id"), function () { list.show(); });
            });
            $("#tblslas").on("submit", "form", function (e) { e.preventDefault(); });
            $("#tblslas").on("change", "table.marktickettarget :checkbox", function () {
                var table = $(this).closest("table"), all = table.find(":checkbox:first"), boxes = table.find(":checkbox").not(all);
                var target = targets[boxes.attr("class")], data = { id: $(this).closest("form").data("slaid") };
                if (this == all[0] && this.checked) boxes.prop("checked", false);
                all.prop("checked", !boxes.filter(":checked").length);
                data[target[1]] = boxes.filter(":checked").map(function () { return $(this).data("id"); }).get().join(",");
                $.post(actions + "?action=" + target[0], data, saved);
            });
            $("#tblslas").on("click", "#SLAAddCompany, #SLAAddDep", function (e) {
                e.preventDefault();
                var company = this.id == "SLAAddCompany";
                $(this).closest("form").find(company ? "#slacompaniestbl" : "#sladepstbl")
                    .append(company ? targetRow("domain.gif", "slacompany", "delslacompany") : targetRow("company.png", "sladepartment", "delsladepartment")).find("input:last").focus();
            });
            $("#tblslas").on("change", "input.slacompany, input.sladepartment", function () { saveList($(this).closest("form"), $(this).hasClass("slacompany")); });
            $("#tblslas").on("click", "a.delslacompany, a.delsladepartment", function (e) {
                e.preventDefault();
                var form = $(this).closest("form");
                $(this).closest("tr").remove();
                saveList(form, $(this).hasClass("delslacompany"));
            });
            $("#tblslas").on("click", "#SLAAddClient", function (e) {
                e.preventDefault();
                var form = $(this).closest("form");
                $(document).one("ajaxStop", function () { pickList($("#selectthclient"), 1); });
                StandardDialog(prefix + "helpdesk/HelpdeskActions.aspx?action=selectclient", "Select user", function (data) {
                    $.each($.parseJSON(data).AddedRows, function (i, r) {
                        $.post(actions + "?action=addslaclient", { id: form.data("slaid"), uid: r[0] }, saved);
                        form.find(".slaclientstbl").append('<tr data-id="' + r[0] + '"><td><img alt="" src="' + prefix + 'images/user.png" width="16" height="16"/></td><td>' + r[1] + '</td>' +
                            '<td><a href="#" class="delslaclient"><img alt="" src="' + prefix + 'images/delete16.png" width="16" height="16"/></a></td></tr>');
                    });
                }, "Ok");
            });
            $("#tblslas").on("click", "a.delslaclient", function (e) {
                e.preventDefault();
                var row = $(this).closest("tr");
                $.post(actions + "?action=delslaclient", { id: $(this).closest("form").data("slaid"), uid: row.data("id") }, function (data) { if (!saved(data).Error) row.remove(); });
            });
        });
    </script>
    <script src="<%= GARTATRO.General.PathPrefix() %>js/colorpicker/colorpicker.js" type="text/javascript"></script>
    <%-- the user picker (HelpdeskActions.aspx?action=selectclient) and its Add user, as New ticket's: the helpdesk master's pickList and handlers --%>
    <script src="<%= GARTATRO.General.PathPrefix() %>js/helpdesk.master.js.aspx" type="text/javascript"></script>
    <link href="<%= GARTATRO.General.PathPrefix() %>css/colorpicker/colorpicker.css" rel="stylesheet" type="text/css"/>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" Runat="Server">
    <h1>General Settings</h1>
    <h2>General</h2>
    <table id="hdsettings">
    <% foreach (var c in Checks) { %>
        <tr><td><input type="checkbox" id="<%= c[0] %>" name="<%= c[0] %>" data-description="<%= c[1] %>" <%= ConvertChecked(DsSetup[c[0]].ToString()) %> onclick="saveSetting(this)"/></td>
            <td><label for="<%= c[0] %>"><%= c[1] %></label></td></tr>
    <% } %>
    </table>
    <table id="hdfields">
    <% DataRowCollection deadlines = GARTATRO.DB.ExecuteDataset("SELECT [time], description FROM htbldeadlines ORDER BY [time]").Rows; // standarddeadline: minutes, as the deadlines' time
       string[] times = new string[deadlines.Count + 1], names = new string[deadlines.Count + 1];
       times[0] = "0"; names[0] = "At creation";
       for (int i = 0; i < deadlines.Count; i++) { times[i + 1] = deadlines[i][0].ToString(); names[i + 1] = deadlines[i][1].ToString(); } %>
        <%= Field("assigntype", "Assign tickets", null, new[] { "1", "2" }, new[] { "Manual", "Default agent" }) %>
        <%= Field("standarddeadline", "Standard deadline", null, times, names) %>
        <%= Field("ticketshover", "Show on ticket hover (on 'All tickets' page)", null, new[] { "0", "1", "2" }, new[] { "Ticket description", "Last public note", "Last internal note" }) %>
        <%= Field("editwarning", "When another agent edits the ticket", null, new[] { "1", "2", "3" }, new[] { "No warning", "Warn", "Block editing" }) %>
        <%= Field("pasteventsdeletion", "Delete past events after x days (-1: never)", "number") %>
        <%= Field("attachmentsfolder", "Attachments folder", "text") %>
        <%= Field("attfolderlogin", "Attachments folder login", "text") %>
        <%= Field("attfolderpass", "Attachments folder password", "password") %>
        <%= Field("maxkbarticles", "Max shown knowledgebase articles", "number") %>
        <%= Field("kbsort", "Sort knowledgebase articles by", null, new[] { "0", "1", "2", "3" }, new[] { "Default", "Name", "Date added", "Date altered" }) %>
    </table>
    <h2>Business hours</h2>
    <table id="businesshours">
        <tr><th></th><th>From</th><th>To</th><th>Not a workday</th></tr>
    <% foreach (var d in Days) { %>
        <tr><td><%= d[1] %></td>
            <td><input type="text" name="business<%= d[0] %>" value="<%= HM(d[0]) %>"/></td>
            <td><input type="text" name="business<%= d[0] %>2" value="<%= HM(d[0] + "2") %>"/></td>
            <td><input type="checkbox" name="nowork<%= d[0] %>" <%= ConvertChecked(businesshours[d[0] + "not"].ToString()) %>/></td></tr>
    <% } %>
    </table>
    <input type="button" value="Save business hours" onclick="saveBusinessHours()"/>
    <h2>Service-level agreements</h2>
    <a class="btn AddForm" title="Add SLA" href="HelpdeskSetupActions.aspx?action=addsla">Add SLA</a>
    <table id="tblslas" cellspacing="0" cellpadding="0" class="tablelayout">
        <thead><tr><th>Name</th><th>Hours</th><th>Initial response</th><th>Resolve</th><th>Targets</th><th>Order</th><th>Enabled</th><th class="dummy" style="display: none;"></th><th width="16px"></th></tr></thead>
        <tbody>
        <% foreach (DataRow r in DsSLAs.Rows) { %>
            <tr><td axis="name"><%: r["name"] %></td>
                <td><select name="hours" title="hours"><option value="0">Calendar hours</option><option value="1" <%= r["hours"].ToString() == "1" ? "selected=\"selected\"" : "" %>>Business hours</option></select></td>
                <td><%= Times(r["slaid"], r["initial"], 1) %></td><td><%= Times(r["slaid"], r["resolved"], 2) %></td>
                <td><a href="#" data-id="<%: r["slaid"] %>" class="slatargets btn"><img width="9" height="9" src="<%= GARTATRO.General.PathPrefix() %>images/expand.gif"/>&nbsp;Show targets</a><div class="slatargetslist" style="display: none;"></div></td>
                <td><a href="#" class="down" title="Down"><img src="<%= GARTATRO.General.PathPrefix() %>img/ContextMenu/arrow_down.png"/></a><a href="#" class="up" title="Up"><img src="<%= GARTATRO.General.PathPrefix() %>img/ContextMenu/arrow_up.png"/></a></td>
                <td><input type="checkbox" name="slaenable" title="slaenable" <%= ConvertChecked(r["enabled"].ToString()) %>/></td>
                <%= Hidden("slaid", r["slaid"]) %><td><%= Delete("deletesla", "Delete SLA") %></td></tr>
        <% } %>
        </tbody>
    </table>
    <h2>Auto assign exclusions</h2>
    <a class="btn AddForm" title="Exclude agent" href="HelpdeskSetupActions.aspx?action=addagentexclusion">Exclude agent</a>
    <table id="tblagentexclusions" cellspacing="0" cellpadding="0" class="tablelayout">
        <thead><tr><th>Agent</th><th class="dummy" style="display: none;"></th><th width="16px"></th></tr></thead>
        <tbody>
        <% foreach (DataRow r in DsAgentExclusions.Rows) { %>
            <tr><td><%: r["name"] %></td><%= Hidden("exclusionid", r["assignexclusionid"]) %><td><%= Delete("deleteexclusion", "Delete exclusion") %></td></tr>
        <% } %>
        </tbody>
    </table>
    <a class="btn AddForm" title="Add exclusion" href="HelpdeskSetupActions.aspx?action=addexclusion">Add exclusion</a>
    <table id="tblexclusions" cellspacing="0" cellpadding="0" class="tablelayout">
        <thead><tr><th>Type</th><th>Name</th><th class="dummy" style="display: none;"></th><th width="16px"></th></tr></thead>
        <tbody>
        <% foreach (DataRow r in DsOtherExclusions.Rows) { %>
            <tr><td><%= ExclusionTypes[Convert.ToInt32(r["type"])] %></td><td><%: r["name"] %></td><%= Hidden("exclusionid", r["assignexclusionid"]) %><td><%= Delete("deleteexclusion", "Delete exclusion") %></td></tr>
        <% } %>
        </tbody>
    </table>
    <h2>Event types</h2>
    <a class="btn AddForm" title="Add event type" href="HelpdeskSetupActions.aspx?action=addscheduletype">Add event type</a>
    <table id="tblscheduletypes" cellspacing="0" cellpadding="0" class="tablelayout">
        <thead><tr><th>Name</th><th class="dummy" style="display: none;"></th><th>Color</th><th>Agent is available</th><th>Default</th><th></th><th width="16px"></th></tr></thead>
        <tbody>
        <% foreach (GARTATRO.Models.EventType t in DicEventTypes.Values) { %>
            <tr><td axis="name"><%: t.Name %></td><%= Hidden("typeid", t.EventTypeID) %>
                <td><input type="text" data-id="<%= t.EventTypeID %>" class="schedulecolor stylish" style="background-color: <%: t.Color %>; color: <%: t.Color %>; width: 50px; cursor: pointer;"/></td>
                <td><input type="checkbox" title="agentavailable" <%= ConvertChecked(t.IsAgentAvailable.ToString()) %>/></td>
                <td><input type="radio" name="setscheduletypedefault" class="setscheduletypedefault" title="default" rel="<%= t.EventTypeID %>" <%= ConvertChecked(t.IsDefault.ToString()) %>/></td>
                <td><a href="#" class="alteritemlanguages" data-type="scheduletype" data-id="<%= t.EventTypeID %>"><img alt="lang" src="<%= GARTATRO.General.PathPrefix() %>images/translate.png"/></a></td>
                <td><%= Delete("deletescheduletype", "Delete event type") %></td></tr>
        <% } %>
        </tbody>
    </table>
    <h2>Deadlines</h2>
    <a class="btn AddForm" title="Add deadline" href="HelpdeskSetupActions.aspx?action=adddeadline">Add deadline</a>
    <table id="tbldeadlines" cellspacing="0" cellpadding="0" class="tablelayout">
        <thead><tr><th></th><th>Description</th><th class="dummy" style="display: none;"></th><th>Time left</th><th></th><th>Image</th><th width="16px"></th></tr></thead>
        <tbody>
        <% string[] icons = Array.ConvertAll(new System.IO.DirectoryInfo(Server.MapPath("~/helpdesk/icons")).GetFiles(), f => f.Name);
           foreach (DataRow r in GARTATRO.DB.ExecuteDataset("SELECT * FROM htbldeadlines ORDER BY [time]").Rows) {
               int time = Convert.ToInt32(r["time"]), unit = time % 1440 == 0 ? 1440 : time % 60 == 0 ? 60 : 1; // the unit in which tbldeadlines takes it %>
            <tr><td><img alt="" src="<%= GARTATRO.General.PathPrefix() %>helpdesk/icons/<%: r["image"] %>"/></td><td axis="description"><%: r["description"] %></td>
                <%= Hidden("deadlineid", r["deadlineid"]) %><td axis="time"><%= time / unit %></td>
                <td><%= Select("name=\"deadlinetype\" title=\"deadlinetype\"", new[] { "1", "60", "1440" }, new[] { "minutes", "hours", "days" }, unit) %></td>
                <td><%= Select("name=\"icon\" title=\"icon\" class=\"deadlineicon\"", icons, icons, r["image"]) %></td>
                <td><%= Delete("deletedeadline", "Delete deadline") %></td></tr>
        <% } %>
        </tbody>
    </table>
    <h2>Relations shown to users</h2>
    <a class="btn AddForm" title="Show relations" href="HelpdeskSetupActions.aspx?action=addshownrelations">Show relations</a>
    <a class="btn" id="hideallrelations" title="Hide all relations" href="#">Hide all</a>
    <table id="tblshownrelations" cellspacing="0" cellpadding="0" class="tablelayout">
        <thead><tr><th></th><th>Relation</th><th class="dummy" style="display: none;"></th><th width="16px"></th></tr></thead>
        <tbody>
        <% foreach (DataRow r in DsShownClientRelations.Rows) { %>
            <tr><td><img alt="" src="<%= GARTATRO.General.PathPrefix() %>images/<%: r["icon"] %>"/></td><td><%: r["Name"] %></td><%= Hidden("relationtypeid", r["RelationTypeID"]) %>
                <td><%= Delete("deletedisplayrelation", "Hide relation") %></td></tr>
        <% } %>
        </tbody>
    </table>
    <h2>Keyboard shortcuts</h2>
    <table id="tblshortcuts" cellspacing="0" cellpadding="0" class="tablelayout">
        <thead><tr><th>Purpose</th><th>Key</th><th></th></tr></thead>
        <tbody>
        <% foreach (GARTATRO.Models.HDShortcut k in GARTATRO.Controllers.HDShortcutController.GetClonedCachedShortcuts().Values) { %>
            <tr><td><%: k.Effect %></td><td><input type="text" class="shortcutkey" data-id="<%= k.ShortcutID %>" value="<%: k.Key %>" readonly="readonly"/></td>
                <td><a href="#" class="alteritemlanguages" data-type="shortcut" data-id="<%= k.ShortcutID %>"><img alt="lang" src="<%= GARTATRO.General.PathPrefix() %>images/translate.png"/></a></td></tr>
        <% } %>
        </tbody>
    </table>
    <script type="text/javascript">
        // a shortcut's key: the key pressed in its box (Alt + it, as the masters' handlers read it) posts editshortcut (id, its code, its name)
        $("#tblshortcuts").on("keydown", "input.shortcutkey", function (e) {
            if (e.which == 9 || (e.which >= 16 && e.which <= 18)) return;
            e.preventDefault();
            var box = $(this), key = "Alt + " + (e.key.length == 1 ? e.key.toUpperCase() : e.key);
            $.post(actions + "?action=editshortcut", { id: box.data("id"), code: e.which, key: key }, function (data) { if (!saved(data).Error) box.val(key); });
        });
    </script>
</asp:Content>
