/*
 * Builds the popup dialogs of a helpdesk setup page. On a first (non-postback) request,
 * RenderActions picks one dialog from the request's action value. FrameworkInitialize creates six
 * server forms and attaches each one to the page. Most of them get a render delegate that writes
 * their fields from database queries; the schedule-type form holds fixed literal markup instead.
 * RenderActions writes a dialog's inline jQuery and then renders its form, and the script fills
 * the hidden fields the form posts. The edit-SLA and delete-demo-data views write their markup
 * straight to the writer, with no server form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class configuration_HelpdeskSetup_HelpdeskSetupActions
{
    /// <summary>
    /// Agent-exclusion dialog; its content comes from RenderAgentExclusionForm, and its id "Form1"
    /// is what the dialog's script targets.
    /// </summary>
    protected HtmlForm Form1;
    /// <summary>
    /// Dialog for excluding a team, ticket type, ticket state or priority; content from
    /// RenderExclusionForm.
    /// </summary>
    protected HtmlForm frmaddexclusion;
    /// <summary>
    /// Schedule-type dialog, the one form whose content is static LiteralControl children rather
    /// than a render delegate.
    /// </summary>
    protected HtmlForm frmaddscheduletype;
    /// <summary>
    /// Dialog listing asset relation types not yet shown; content from RenderShownRelationsForm.
    /// </summary>
    protected HtmlForm addshownrelationfrm;
    /// <summary>
    /// Deadline dialog (description, time, icon); content from RenderDeadlineForm.
    /// </summary>
    protected HtmlForm Form3;
    /// <summary>
    /// New-SLA dialog; content from RenderSlaForm, with its hidden fields added by the submit
    /// script written in RenderActions.
    /// </summary>
    protected HtmlForm addslafrm;

    /// <summary>
    /// Builds the control tree once per request, before any request data is read; the forms exist
    /// on every request, but RenderActions decides which one, if any, is written out.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        // Lets the page run its own setup before the forms below are added to its Controls
        // collection.
        base.FrameworkInitialize();
        // The names read from the database are HTML-encoded but not transliterated, so the
        // response is sent as UTF-8 to keep non-ASCII names intact.
        ResponseEncoding = "utf-8";
        // Every dialog is rebuilt from the query string and the database on each request; the page
        // keeps no view state and does no event validation for these forms.
        EnableViewState = false;
        EnableEventValidation = false;

        // Passing false leaves this form without a multipart enctype.
        Form1 = CreatePopupForm("Form1", false);
        // Fixed width for the agent picker popup; the other forms take their size from the shared
        // frmConfigPopup class.
        Form1.Attributes["style"] = "width: 280px;";
        // When Form1 renders, RenderAgentExclusionForm writes its inner markup in place of child
        // controls.
        Form1.SetRenderMethodDelegate(RenderAgentExclusionForm);

        frmaddexclusion = CreatePopupForm("frmaddexclusion", false);
        frmaddexclusion.SetRenderMethodDelegate(RenderExclusionForm);

        // Passing true makes the form post as multipart/form-data; the three literal controls
        // below become its children and render in the order added.
        frmaddscheduletype = CreatePopupForm("frmaddscheduletype", true);
        // Opens the table with the Name field and the colour swatch; the swatch input has no name,
        // so only the hidden color field below carries the chosen colour.
        frmaddscheduletype.Controls.Add(new LiteralControl(" \r\n    <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\r\n        <tr>\r\n            <td>Name:</td>\r\n            <td><input type=\"text\" id=\"name\" name=\"name\" class=\"required\"/></td>\r\n        </tr>\r\n        <tr>\r\n            <td>Color:</td>\r\n            <td><input type=\"text\" id=\"colorSelect1\" style=\"background-color: #000000; color: #000000; width: 50px; cursor: pointer;\"/></td>\r\n        </tr>\r\n        "));
        // The checksum field sits between the table rows and the table's closing tag; the dialog's
        // script keeps it in step with the name field.
        frmaddscheduletype.Controls.Add(new LiteralControl("<input type=\"hidden\" id=\"chksm\" name=\"chksm\"/>"));
        // Closes the table and adds the hidden color field, which starts at #000000, the same
        // colour the swatch shows.
        frmaddscheduletype.Controls.Add(new LiteralControl("\r\n    </table>\r\n    <input type=\"hidden\" id=\"color\" name=\"color\" value=\"#000000\"/>\r\n"));

        // Multipart form; its content comes from RenderShownRelationsForm.
        addshownrelationfrm = CreatePopupForm("addshownrelationfrm", true);
        addshownrelationfrm.SetRenderMethodDelegate(RenderShownRelationsForm);

        // Multipart form; its content comes from RenderDeadlineForm.
        Form3 = CreatePopupForm("Form3", true);
        Form3.SetRenderMethodDelegate(RenderDeadlineForm);

        // Multipart form; its content comes from RenderSlaForm, and on submit the script written
        // in RenderActions adds hidden fields to it.
        addslafrm = CreatePopupForm("addslafrm", true);
        addslafrm.SetRenderMethodDelegate(RenderSlaForm);

        // The delegate on the page replaces the automatic rendering of the page's children. The
        // six forms added above are therefore written only when a branch of RenderActions calls
        // RenderControl on one, and each request writes at most one of them.
        SetRenderMethodDelegate(RenderActions);
    }

    /// <summary>
    /// Creates a popup form with the given ID, appends it to the page's Controls and returns it.
    /// Forms are appended in the order FrameworkInitialize creates them.
    /// </summary>
    private HtmlForm CreatePopupForm(string id, bool multipart)
    {
        HtmlForm form = new HtmlForm();
        form.ID = id;
        // Only multipart forms get an explicit method and enctype. The others keep the HtmlForm
        // defaults, so their fields are posted URL-encoded.
        if (multipart)
        {
            form.Method = "post";
            form.Enctype = "multipart/form-data";
        }
        // frmConfigPopup is the class shared by every dialog here, including the hand-written
        // edit-SLA form in RenderSlaTargets.
        form.Attributes["class"] = "frmConfigPopup";
        // Adding the form to the page puts it in the control tree that RenderControl works from.
        // Its ID is written as the form's id, which the dialog scripts select (#Form1,
        // #frmaddexclusion, #addslafrm).
        Controls.Add(form);
        return form;
    }

    /// <summary>
    /// Writes the page's whole output, chosen by Request["action"]. The branches are exclusive and
    /// each requires a first (non-postback) request. An unknown action, a missing action or a
    /// postback writes nothing. Each form branch writes its script first and its form second.
    /// </summary>
    private void RenderActions(HtmlTextWriter writer, Control container)
    {
        /* ADD AGENT EXCLUSION */
        if (!IsPostBack && Request["action"] == "addagentexclusion")
        {
            // the dialog's lost script (written): the box filters the agents by name; the agent clicked goes into agentid and agentname
            writer.Write("\r\n<script type=\"text/javascript\">\r\n    $('#usertxt').keyup(function () {\r\n        var text = this.value.toLowerCase();\r\n        $('#selectagent dd').each(function () { $(this).toggle($(this).text().toLowerCase().indexOf(text) > -1); });\r\n    });\r\n    $('#selectagent dd').click(function () {\r\n        $(this).addClass('ui-state-highlight').siblings().removeClass('ui-state-highlight');\r\n        $('#agentid').val($(this).data('aid'));\r\n        $('#agentname').val($.trim($(this).text()));\r\n    });\r\n    $('#Form1').submit(function (e) { if (!$('#agentid').val()) e.preventDefault(); });\r\n</script>\r\n");
            // Writes the form tag; RenderAgentExclusionForm fills in its content.
            Form1.RenderControl(writer);
            writer.Write("\r\n");
        }
        /* FIND ITEM TO EXCLUDE */
        else if (!IsPostBack && Request["action"] == "addexclusion")
        {
            // the dialog's lost script (written): the kind picked (selectedtype: 2 team, 3 ticket type, 4 state, 5 priority) shows its list;
            // the item clicked goes into itemid and itemname
            writer.Write("\r\n<script type=\"text/javascript\">\r\n    var lists = { 2: '#teams', 3: '#types', 4: '#states', 5: '#priorities' };\r\n    $('#exclusiontype').change(function () {\r\n        $('#selectedtype').val(this.value);\r\n        $('#itemid, #itemname').val('');\r\n        $('#frmaddexclusion ul').hide().children().removeClass('ui-state-highlight');\r\n        $(lists[this.value]).show();\r\n    }).change();\r\n    $('#frmaddexclusion li').click(function () {\r\n        $(this).addClass('ui-state-highlight').siblings().removeClass('ui-state-highlight');\r\n        $('#itemid').val($(this).data('id'));\r\n        $('#itemname').val($(this).find('span').text());\r\n    });\r\n    $('#frmaddexclusion').submit(function (e) { if (!$('#itemid').val()) e.preventDefault(); });\r\n</script>\r\n");
            // Writes the exclusion form, with all four item lists hidden until the script's change
            // handler shows the one matching the selected kind.
            frmaddexclusion.RenderControl(writer);
            writer.Write("\r\n");
        }
        /* SCHEDULED TICKETS */
        else if (Request["action"] == "addscheduletype" && !IsPostBack)
        {
            // the dialog's lost script (written): the name's checksum (chksm, which the save checks: General.ValidChecksum), kept as it is
            // typed; the colour picked (js/colorpicker) goes into color
            writer.Write("\r\n<script type=\"text/javascript\">\r\n    function checksum(value) {\r\n        var digits = '';\r\n        for (var i = 0; i < value.length; i++) digits += value.charCodeAt(i);\r\n        var number = parseFloat(digits) / 15;\r\n        var sum = (isFinite(number) ? String(number).toUpperCase() : digits).replace(/[.,]/g, '');\r\n        return sum.length > 10 ? sum.substring(0, 10) : sum;\r\n    }\r\n    $('#frmaddscheduletype [name=name]').on('input change', function () { $('#chksm').val(checksum(this.value)); });\r\n    $('#colorSelect1').ColorPicker({ onSubmit: function (hsb, hex, rgb, el) {\r\n        $(el).css({ 'background-color': '#' + hex, color: '#' + hex });\r\n        $('#color').val('#' + hex);\r\n    } });\r\n</script>\r\n");
            // The schedule-type form has no delegate, so this writes its three literal children
            // inside the form tag.
            frmaddscheduletype.RenderControl(writer);
            writer.Write("    \r\n");
        }
        /* SHOWN RELATIONS */
        else if (Request["action"] == "addshownrelations" && !IsPostBack)
        {
            // the dialog's lost script (written): the relation types clicked (Select all: each) go into showthese, as the save splits it (;)
            writer.Write("\r\n<script type=\"text/javascript\">\r\n    function showthese() {\r\n        $('#showthese').val($('#shownrelationsul li.ui-state-highlight').map(function () { return $(this).data('id'); }).get().join(';'));\r\n    }\r\n    $('#shownrelationsul li').click(function () { $(this).toggleClass('ui-state-highlight'); showthese(); });\r\n    $('#selectallrelations').click(function () { $('#shownrelationsul li').addClass('ui-state-highlight'); showthese(); });\r\n    $('#addshownrelationfrm').submit(function (e) { if (!$('#showthese').val()) e.preventDefault(); });\r\n</script>\r\n");
            // Writes the relation list, whose item ids the script joins with ';' into showthese.
            addshownrelationfrm.RenderControl(writer);
            writer.Write("    \r\n");
        }
        else if (Request["action"] == "adddeadline" && !IsPostBack)
        {
            // Delegated handler on document: it fires for #image regardless of when the form
            // markup is inserted. The preview src is rebuilt from the path prefix,
            // "helpdesk/icons/" and the selected option, which RenderDeadlineForm sets to a file
            // name in that folder.
            writer.Write("\r\n\r\n<script type=\"text/javascript\">\r\n    $(document).on('change', '#image', function () {\r\n        $('#previmg').attr('src', '");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/icons/' + $(this).val());\r\n    });\r\n</script>\r\n\r\n");
            // Renders the deadline form after its script, with the preview image already pointing
            // at the first icon.
            Form3.RenderControl(writer);
            writer.Write("    \r\n");
        }
        /* ADD SLA */
        else if (Request["action"] == "addsla" && !IsPostBack)
        {
            // the dialog's lost script (written between its pieces): Add user opens the user picker (HelpdeskActions.aspx?action=selectclient,
            // listed by the helpdesk master script's pickList), whose users get a row (user.png, delslaclient); a company's or department's row added by its link
            // (the save reads slacompanies<n>, sladeps<n>); a row removed by its delete link; on the save, the fields AddSLA reads: days1/days2
            // (the "I want" days), the checked types, priorities and sources (data-id; an "All" box checks its list), the users' ids, the
            // companies' and departments' numbers.
            writer.Write("\r\n<script type=\"text/javascript\">\r\n    var maxcomp = 0, maxdep = 0;\r\n    $('#SLAAddClient').click(function (e) {\r\n        e.preventDefault();\r\n        $(document).one('ajaxStop', function () { pickList($('#selectthclient'), 1); });\r\n        StandardDialog('");
            // Each PathPrefix write splices the prefix into the JavaScript string literal being
            // written, ahead of the relative path that follows it, here the user-picker URL.
            writer.Write(GARTATRO.General.PathPrefix());
            // The picker's callback parses its answer as JSON. For each AddedRows entry it appends
            // a row whose data-id is element 0 and whose text is element 1 followed by element 2
            // in parentheses. The submit handler later collects those data-ids.
            writer.Write("helpdesk/HelpdeskActions.aspx?action=selectclient', 'Select user', function (data) {\r\n            var ret = $.parseJSON(data);\r\n            for (var i = 0; i < ret.AddedRows.length; i++) $('#addslafrm .slaclientstbl').append('<tr data-id=\"' + ret.AddedRows[i][0] + '\"><td><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            // The C# "\\/" comes out as "\/", which a JavaScript string reads as "/". This keeps a
            // literal "</" out of the inline script block while the HTML for the row is built.
            writer.Write("images/user.png\" width=\"16\" height=\"16\"\\/><\\/td><td>' + ret.AddedRows[i][1] + ' (' + ret.AddedRows[i][2] + ')<\\/td><td><a href=\"#\" class=\"delslaclient\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            // maxcomp is increased before the row is added, so the first company input is named
            // slacompanies1. Deleted rows leave gaps, because the counter never goes down.
            writer.Write("images/delete16.png\" width=\"16\" height=\"16\"\\/><\\/a><\\/td><\\/tr>');\r\n        }, 'Ok');\r\n    });\r\n    $('#SLAAddCompany').click(function (e) {\r\n        e.preventDefault();\r\n        maxcomp++;\r\n        $('#slacompaniestbl').append('<tr><td><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/domain.gif\" width=\"16\" height=\"16\"\\/><\\/td><td><input type=\"text\" class=\"required\" id=\"slacompanies' + maxcomp + '\" name=\"slacompanies' + maxcomp + '\"/><\\/td><td><a href=\"#\" class=\"delslacompany\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            // Departments follow the same numbering with maxdep, giving inputs named sladeps1,
            // sladeps2 and so on.
            writer.Write("images/delete16.png\" width=\"16\" height=\"16\"\\/><\\/a><\\/td><\\/tr>');\r\n    });\r\n    $('#SLAAddDep').click(function (e) {\r\n        e.preventDefault();\r\n        maxdep++;\r\n        $('#sladepstbl').append('<tr><td><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/company.png\" width=\"16\" height=\"16\"\\/><\\/td><td><input type=\"text\" class=\"required\" id=\"sladeps' + maxdep + '\" name=\"sladeps' + maxdep + '\"/><\\/td><td><a href=\"#\" class=\"delsladep\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            // On submit, hidden inputs from an earlier submit (class slafield) are removed first,
            // so a second attempt does not post duplicates. Each value is a comma-joined list:
            // data-id for the checked boxes and user rows, and the digits of each input's name for
            // companies and departments. For example, after adding three companies and deleting
            // the second, selectedslacompanies is "1,3".
            writer.Write("images/delete16.png\" width=\"16\" height=\"16\"\\/><\\/a><\\/td><\\/tr>');\r\n    });\r\n    $('#addslafrm').on('click', 'a.delslacompany, a.delsladep, a.delslaclient', function (e) {\r\n        e.preventDefault();\r\n        $(this).closest('tr').remove();\r\n    });\r\n    $('#allslatypes, #allslapriorities, #allslasources').change(function () {\r\n        $(this).closest('table').find('input').prop('checked', this.checked);\r\n    });\r\n    $('#addslafrm').submit(function () {\r\n        var form = $(this), ids = function (selector, id) { return form.find(selector).map(id).get().join(','); };\r\n        var data = function () { return $(this).data('id'); }, number = function () { return this.name.replace(/\\D/g, ''); };\r\n        form.find('input.slafield').remove();\r\n        $.each({ days1: $('#targethours1').val(), days2: $('#targethours2').val(), selectedslatypes: ids('input.slatype:checked', data),\r\n            selectedslapriorities: ids('input.slaprio:checked', data), selectedslasources: ids('input.slasource:checked', data), selectedslaclients: ids('.slaclientstbl tr', data),\r\n            selectedslacompanies: ids('#slacompaniestbl input', number), selectedsladeps: ids('#sladepstbl input', number) }, function (name, value) {\r\n            $('<input type=\"hidden\" class=\"slafield\"/>').attr('name', name).val(value).appendTo(form);\r\n        });\r\n    });\r\n</script>\r\n");
            // The form markup follows its script; the add and delete links it contains are the
            // ones the handlers above attach to.
            addslafrm.RenderControl(writer);
            writer.Write("    \r\n");
        }
        /* EDIT SLA */
        else if (Request["action"] == "getslatargets" && !IsPostBack)
        {
            // The edit-SLA view writes its own form tag, with no server form and no script.
            RenderSlaTargets(writer);
        }
        /* DELETE DEMO DATA */
        else if (Request["action"] == "deletedemodatadisplay" && !IsPostBack)
        {
            // The demo-data view writes its script and notice directly, with no form.
            RenderDeleteDemoData(writer);
        }
    }

    /// <summary>
    /// Lists the agents that can still be excluded. Only active agents with a userid above 0 whose
    /// agentid is not already an exclusion of type 1 appear, sorted by user name. The clicked
    /// agent's id and name go into the two hidden fields at the end.
    /// </summary>
    private void RenderAgentExclusionForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\r\n        ");
        // The NOT IN subquery hides agents already excluded, so the same agent cannot be picked
        // twice from this list.
        DataTable dt = GARTATRO.DB.ExecuteDataset(@"SELECT htblagents.agentid,htblusers.name FROM htblagents INNER JOIN htblusers ON htblagents.userid = htblusers.userid 
                                    WHERE htblagents.active = 1 AND htblusers.userid > 0 AND htblagents.agentid NOT IN (SELECT htblassignexclusions.typeid FROM htblassignexclusions WHERE htblassignexclusions.type = 1) 
                                    ORDER BY htblusers.name");
        // The filter box is written even when the list is empty.
        writer.Write("\r\n        <input id=\"usertxt\" type=\"text\" style=\"width: 322px;\"/>\r\n       ");
        // With no rows, a message replaces the list, but the hidden fields are still written. The
        // script's submit guard blocks a save while agentid is empty.
        if (dt.Rows.Count == 0)
        {
            writer.Write("\r\n            <div style=\"display: inline-block\">There are no agents to exclude </div>\r\n        ");
        }
        else
        {
            writer.Write("\r\n        <dl id=\"selectagent\">\r\n            ");
            foreach (DataRow dr in dt.Rows)
            {
                writer.Write("\r\n                <dd data-aid=\"");
                // data-aid is the value the script copies into agentid on click; both values are
                // HTML-encoded before going into the attribute and the text.
                writer.Write(HttpUtility.HtmlEncode(dr["agentid"]));
                writer.Write("\">\r\n                    <span style=\"margin-top: 15px;\">");
                writer.Write(HttpUtility.HtmlEncode(dr["name"]));
                writer.Write("</span>\r\n                </dd>   \r\n            ");
            }
            writer.Write("\r\n        </dl>\r\n        ");
        }
        writer.Write("\r\n        <input type=\"hidden\" id=\"agentid\" name=\"agentid\"/>\r\n        <input type=\"hidden\" id=\"agentname\" name=\"agentname\"/>\r\n    ");
    }

    /// <summary>
    /// Writes a kind selector and one hidden list per kind. The option values 2 to 5 match the type
    /// codes the four queries use against htblassignexclusions: 2 team, 3 ticket type, 4 ticket
    /// state, 5 priority.
    /// </summary>
    private void RenderExclusionForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\r\n        ");
        // the kind of item excluded and the item picked, which the save reads (selectedtype, itemid), lost with the dialog's script
        writer.Write("<select id=\"exclusiontype\"><option value=\"2\">Agent team</option><option value=\"3\">Ticket type</option><option value=\"4\">Ticket state</option><option value=\"5\">Ticket priority</option></select>\r\n        <input type=\"hidden\" id=\"itemid\" name=\"itemid\"/>\r\n        ");
        // Each query leaves out the items already excluded under its own type code, so every list
        // shows only new candidates, in name order.
        DataTable teams = GARTATRO.DB.ExecuteDataset("SELECT * FROM htblteams WHERE htblteams.teamid NOT IN (SELECT typeid FROM htblassignexclusions WHERE type = 2) ORDER BY teamname");
        DataTable tickettypes = GARTATRO.DB.ExecuteDataset("SELECT * FROM htbltickettypes WHERE htbltickettypes.tickettypeid NOT IN (SELECT typeid FROM htblassignexclusions WHERE type = 3) ORDER BY typename");
        DataTable ticketstates = GARTATRO.DB.ExecuteDataset("SELECT * FROM htblticketstates WHERE htblticketstates.ticketstateid NOT IN (SELECT typeid FROM htblassignexclusions WHERE type = 4) ORDER BY statename");
        // Priorities are keyed by their priority column, which is also what the list item's
        // data-id carries.
        DataTable priorities = GARTATRO.DB.ExecuteDataset("SELECT * FROM htblpriorities WHERE htblpriorities.priority NOT IN (SELECT typeid FROM htblassignexclusions WHERE type = 5) ORDER BY name");

        // The lists start with class hidden; the id of each (teams, types, states, priorities) is
        // the key the script maps the selected kind to.
        writer.Write("\r\n        <ul id=\"teams\" class=\"hidden\">\r\n            ");
        foreach (DataRow dr in teams.Rows)
        {
            // Teams, states and priorities show their stored colour as the item's text colour.
            writer.Write("\r\n               <li style=\"color: ");
            writer.Write(HttpUtility.HtmlEncode(dr["color"]));
            writer.Write("\" data-id=\"");
            writer.Write(HttpUtility.HtmlEncode(dr["teamid"]));
            writer.Write("\"><span>");
            writer.Write(HttpUtility.HtmlEncode(dr["teamname"]));
            writer.Write("</span></li>    \r\n            ");
        }

        writer.Write("\r\n        </ul>\r\n\r\n        <ul id=\"types\" class=\"hidden\">\r\n            ");
        foreach (DataRow dr in tickettypes.Rows)
        {
            writer.Write("\r\n               <li data-id=\"");
            writer.Write(HttpUtility.HtmlEncode(dr["tickettypeid"]));
            // Ticket types show their icon from helpdesk/icons instead of a colour.
            writer.Write("\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/icons/");
            writer.Write(HttpUtility.HtmlEncode(dr["icon"]));
            writer.Write("\" width=\"16\" height=\"16\"/>&nbsp;<span>");
            writer.Write(HttpUtility.HtmlEncode(dr["typename"]));
            writer.Write("</span></li>    \r\n            ");
        }

        writer.Write("\r\n        </ul>\r\n\r\n        <ul id=\"states\" class=\"hidden\">\r\n            ");
        foreach (DataRow dr in ticketstates.Rows)
        {
            writer.Write("\r\n               <li style=\"color: ");
            writer.Write(HttpUtility.HtmlEncode(dr["color"]));
            writer.Write("\" data-id=\"");
            writer.Write(HttpUtility.HtmlEncode(dr["ticketstateid"]));
            writer.Write("\"><span>");
            writer.Write(HttpUtility.HtmlEncode(dr["statename"]));
            writer.Write("</span></li>    \r\n            ");
        }

        writer.Write("\r\n        </ul>\r\n\r\n        <ul id=\"priorities\" class=\"hidden\">\r\n            ");
        foreach (DataRow dr in priorities.Rows)
        {
            writer.Write("\r\n               <li style=\"color: ");
            writer.Write(HttpUtility.HtmlEncode(dr["color"]));
            writer.Write("\" data-id=\"");
            writer.Write(HttpUtility.HtmlEncode(dr["priority"]));
            writer.Write("\"><span>");
            writer.Write(HttpUtility.HtmlEncode(dr["name"]));
            writer.Write("</span></li>    \r\n            ");
        }

        // selectedtype starts at 2, matching the first option of the selector, so the value agrees
        // with the visible list before any change.
        writer.Write("\r\n        </ul>\r\n\r\n        <input type=\"hidden\" style=\"display: none;\" id=\"selectedtype\" name=\"selectedtype\" value=\"2\"/>\r\n        <input type=\"hidden\" style=\"display: none;\" id=\"itemname\" name=\"itemname\"/>\r\n    ");
    }

    /// <summary>
    /// Lists the relation types not yet in htblshownclientrelations, using DISTINCT so each type
    /// appears once, with its 16-pixel icon and name.
    /// </summary>
    private void RenderShownRelationsForm(HtmlTextWriter writer, Control container)
    {
        writer.Write(" \r\n    ");
        DataTable ld = GARTATRO.DB.ExecuteDataset(@"SELECT distinct RelationTypeID, RelationTypeIcon16 AS icon, Name FROM tsysAssetRelationTypes
                                        WHERE (RelationTypeID NOT IN (SELECT RelationTypeID FROM htblshownclientrelations))");
        writer.Write("\r\n    <p id=\"selectallrelations\">Select all</p>\r\n    <ul id=\"shownrelationsul\">\r\n        ");
        foreach (DataRow dr in ld.Rows)
        {
            writer.Write("\r\n           <li data-id=\"");
            writer.Write(HttpUtility.HtmlEncode(dr["RelationTypeID"]));
            writer.Write("\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            // Relation icons come from the images folder, not helpdesk/icons as for ticket types.
            writer.Write("images/");
            writer.Write(HttpUtility.HtmlEncode(dr["icon"]));
            writer.Write("\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            writer.Write(HttpUtility.HtmlEncode(dr["Name"]));
            writer.Write("</li>    \r\n        ");
        }
        writer.Write("\r\n    </ul>\r\n    ");
        // With no rows the empty list is still written, followed by a message. The hidden
        // showthese field is written either way, and the script's submit guard stops an empty
        // save.
        if (ld.Rows.Count == 0)
        {
            writer.Write("\r\n        <p>All relations have been added.</p>       \r\n    ");
        }
        writer.Write("\r\n    <input type=\"hidden\" id=\"showthese\" name=\"showthese\"/>\r\n");
    }

    /// <summary>
    /// Builds the deadline fields and an icon picker filled from the files in ~/helpdesk/icons on
    /// disk, not from the database.
    /// </summary>
    private void RenderDeadlineForm(HtmlTextWriter writer, Control container)
    {
        DirectoryInfo iconFolder = new DirectoryInfo(HttpContext.Current.Server.MapPath("~/helpdesk/icons"));
        // GetFiles returns the files in the order the file system gives them, so option order is
        // not sorted here.
        FileInfo[] icons = iconFolder.GetFiles();
        // The unit values are minutes per unit: 1 for minutes, 60 for hours and 24 × 60 = 1440 for
        // days. For example, 3 with days stands for 3 × 1440 = 4320 minutes.
        writer.Write("\r\n    <table>\r\n        <tr>\r\n            <td>Description:</td>\r\n            <td><input type=\"text\" id=\"description\" name=\"description\" class=\"required\"/></td>\r\n        </tr>\r\n        <tr>\r\n            <td>Time left:</td>\r\n            <td><input type=\"text\" id=\"time\" name=\"time\" class=\"required digits\" style=\"width: 50px;\"/> <select id=\"deadlinetype\" name=\"deadlinetype\"><option value=\"1\">minutes</option><option value=\"60\">hours</option><option value=\"1440\">days</option></select></td>\r\n        </tr>");
        writer.Write("\r\n        <tr>\r\n            <td>Image:</td>\r\n            <td>\r\n                <select name=\"image\" id=\"image\">\r\n                    ");
        foreach (FileInfo icon in icons)
        {
            writer.Write("\r\n                        <option value=\"");
            // Value and text are both the bare file name, which the preview handler appends to
            // "helpdesk/icons/".
            writer.Write(icon.Name);
            writer.Write("\">");
            writer.Write(icon.Name);
            writer.Write("</option>\r\n                    ");
        }
        // The preview starts on the first file returned, which is also the option first selected
        // in the list. The folder must hold at least one file, because icons[0] is read.
        writer.Write("\r\n                </select>\r\n                <img id=\"previmg\" alt=\"\" src=\"");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("helpdesk/icons/");
        writer.Write(icons[0].Name); // the file's name (under Mono a FileInfo's ToString is its full path)
        // This hidden field posts under the name color with a fixed white value; the form has no
        // control for choosing a colour.
        writer.Write("\" style=\"margin-left: 5px;\" width=\"16\" height=\"16\"/>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    <input type=\"hidden\" id=\"Hidden1\" name=\"color\" value=\"#ffffff\"/>\r\n");
    }

    /// <summary>
    /// Writes one option per integer from "from" up to, but not including, "to". A negative
    /// "selected" means no option is marked. For example, (0, 24, 1) writes 0 to 23 with 1
    /// selected, and (1, 31, -1) writes 1 to 30.
    /// </summary>
    private static void WriteNumberOptions(HtmlTextWriter writer, int from, int to, int selected)
    {
        for (int i = from; i < to; i++)
        {
            writer.Write("\r\n                        <option value=\"");
            writer.Write(i);
            // When a selection is requested, every option gets a space after its value. Only the
            // matching one gets selected="selected", giving `<option value="1"
            // selected="selected">1</option>` for i = 1 and `<option value="0" >0</option>` for i
            // = 0.
            if (selected >= 0)
            {
                writer.Write("\" ");
                if (i == selected)
                {
                    writer.Write("selected=\"selected\"");
                }
                writer.Write(">");
            }
            else
            {
                writer.Write("\">");
            }
            writer.Write(i);
            writer.Write("</option>\r\n                    ");
        }
    }

    /// <summary>
    /// Writes the new-SLA form: name, hours mode and enabled; two day/hour/minute targets; checkbox
    /// lists of ticket types, priorities and sources; and empty tables for users, companies and
    /// departments, which the script fills.
    /// </summary>
    private void RenderSlaForm(HtmlTextWriter writer, Control container)
    {
        // the save's name, hours (as its answer's row: Calendar hours 0, Business hours 1) and enabled, which no field held
        writer.Write("\r\n    <dl>\r\n        <dt><label for=\"name\">Name<span class=\"red\"> *</span></label></dt>\r\n        <dd><input type=\"text\" id=\"name\" name=\"name\" class=\"required\"/></dd>\r\n        <dt><label for=\"hours\">Hours</label></dt>\r\n        <dd><select id=\"hours\" name=\"hours\"><option value=\"0\">Calendar hours</option><option value=\"1\">Business hours</option></select></dd>\r\n        <dt><label for=\"enabled\">Enabled</label></dt>\r\n        <dd><input type=\"checkbox\" id=\"enabled\" name=\"enabled\" checked=\"checked\"/></dd>\r\n    </dl>");
        writer.Write("\r\n    <dl>\r\n        <dt>\r\n            <label>I want<span class=\"red\"> *</span></label>\r\n        </dt>\r\n        <dd>\r\n            <div style=\"float: left;\">\r\n                <select name=\"targethours1\" id=\"targethours1\">\r\n                    ");
        // First target's days run from 1 to 30; the submit script posts this value as days1.
        WriteNumberOptions(writer, 1, 31, -1);
        writer.Write("\r\n                </select>\r\n                <span style=\"float: left;\">days </span>\r\n                <select id=\"hours1\" name=\"hours1\">\r\n                    ");
        // Hours 0 to 23 with 1 preselected, so the first target starts at 1 day 1 hour 0 minutes.
        WriteNumberOptions(writer, 0, 24, 1);
        writer.Write("\r\n                </select>\r\n                <span style=\"float: left;\">hours </span>\r\n                <select id=\"minutes1\" name=\"minutes1\">\r\n                    ");
        WriteNumberOptions(writer, 0, 60, -1);
        writer.Write("\r\n                </select>\r\n                <span style=\"float: left;\">minutes between</span>\r\n            </div>\r\n        </dd>\r\n        <dt style=\"float: left; width: 220px;\"> and\r\n            <select id=\"targethours2\" name=\"targethours2\">\r\n                    ");
        // The second target's days start at 2, so its lowest choice is one day above the first
        // target's lowest.
        WriteNumberOptions(writer, 2, 31, -1);
        writer.Write("\r\n                </select>\r\n                <span style=\"float: left;\">days </span>\r\n                <select id=\"hours2\" name=\"hours2\">\r\n                    ");
        WriteNumberOptions(writer, 0, 24, -1);
        writer.Write("\r\n                </select>\r\n                <span style=\"float: left;\">hours </span>\r\n                <select id=\"minutes2\" name=\"minutes2\">\r\n                    ");
        WriteNumberOptions(writer, 0, 60, -1);
        writer.Write("\r\n                </select>\r\n                <span style=\"float: left;\">minutes.</span>\r\n        </dt>\r\n        <dd>\r\n            &nbsp;\r\n        </dd>\r\n        <dt style=\"clear: both; width: 100%;\">\r\n            <label>Mark Ticket Type(s) I Want a Target for</label>\r\n        </dt>\r\n        ");

        // All ticket types are listed, by name. The script reads the data-id of each checked one
        // into selectedslatypes.
        DataTable dt1 = GARTATRO.DB.ExecuteDataset("SELECT tickettypeid, typename, icon FROM htbltickettypes ORDER BY typename");
        writer.Write("\r\n        <dd>\r\n            <table class=\"marktickettarget\">\r\n                <tr>\r\n                    <td><input type=\"checkbox\" id=\"allslatypes\"/></td>\r\n                    <td><label for=\"allslatypes\" style=\"margin-bottom: 10px; margin-top: 2px;\">All ticket types</label></td>\r\n                </tr>\r\n                            ");
        foreach (DataRow dr in dt1.Rows)
        {
            writer.Write("\r\n                                <tr>\r\n                                    <td><input type=\"checkbox\" id=\"slatype");
            writer.Write(dr["tickettypeid"]);
            writer.Write("\" class=\"slatype\" data-id=\"");
            writer.Write(dr["tickettypeid"]);
            writer.Write("\"/></td>\r\n                                    <td><label title=\"");
            writer.Write(HttpUtility.HtmlEncode(dr["typename"]));
            writer.Write("\" for=\"slatype");
            writer.Write(HttpUtility.HtmlEncode(dr["tickettypeid"]));
            writer.Write("\" style=\"color: ");
            // A type's label colour comes from the cache, looked up by its id as a string.
            writer.Write(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Color, dr["tickettypeid"].ToString()));
            writer.Write("; margin-top: 2px;\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/icons/");
            writer.Write(dr["icon"]);
            writer.Write("\" width=\"16\" height=\"16\" align=\"absbottom\"/> ");
            writer.Write(HttpUtility.HtmlEncode(dr["typename"]));
            writer.Write("</label></td>\r\n                                </tr>   \r\n                            ");
        }
        writer.Write("\r\n                        </table>\r\n                    </dd>\r\n                </dl>\r\n                <dl style=\"*width: 100%;\">\r\n                    ");

        // Priorities are listed by sortorder rather than by name.
        DataTable dt2 = GARTATRO.DB.ExecuteDataset("SELECT priority, name, color FROM htblpriorities ORDER BY sortorder");
        writer.Write("\r\n                    <dt style=\"width: 52%;\">\r\n                        <label>Mark Ticket Priorit(y)ies I Want a Target for</label>\r\n                    </dt>\r\n                    <dd>\r\n                        <table class=\"marktickettarget\">\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" id=\"allslapriorities\"/></td>\r\n                                <td><label for=\"allslapriorities\" style=\"margin-bottom: 10px; margin-top: 2px;\">All ticket priorities</label></td>\r\n                            </tr>\r\n                            ");
        foreach (DataRow dr in dt2.Rows)
        {
            writer.Write("\r\n                                <tr>\r\n                                    <td><input type=\"checkbox\" id=\"slaprio");
            writer.Write(dr["priority"]);
            writer.Write("\" class=\"slaprio\" data-id=\"");
            writer.Write(dr["priority"]);
            writer.Write("\"/></td>\r\n                                    <td><label for=\"slaprio");
            writer.Write(dr["priority"]);
            writer.Write("\" style=\"color: ");
            writer.Write(HttpUtility.HtmlEncode(dr["color"]));
            writer.Write("; margin-top: 2px;\">");
            writer.Write(HttpUtility.HtmlEncode(dr["name"]));
            writer.Write("</label></td>\r\n                                </tr>   \r\n                            ");
        }
        writer.Write("\r\n                        </table>\r\n                    </dd>\r\n                </dl>\r\n                <dl style=\"width: 100%;\">\r\n                    ");

        // Sources are listed by name, each with its icon from helpdesk/icons.
        DataTable dt3 = GARTATRO.DB.ExecuteDataset("SELECT sourceid, name, icon FROM htblsource ORDER BY name");
        writer.Write("\r\n                    <dt style=\"width: 48%;\">\r\n                        <label>Mark Ticket Source(s) I Want a Target for</label>\r\n                    </dt>\r\n                    <dd>\r\n                        <table class=\"marktickettarget\">\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" id=\"allslasources\"/></td>\r\n                                <td><label for=\"allslasources\" style=\"margin-bottom: 10px; margin-top: 2px;\">All ticket sources</label></td>\r\n                            </tr>\r\n                            ");
        foreach (DataRow dr in dt3.Rows)
        {
            writer.Write("\r\n                                <tr>\r\n                                    <td><input type=\"checkbox\" id=\"slasource");
            writer.Write(dr["sourceid"]);
            writer.Write("\" class=\"slasource\" data-id=\"");
            writer.Write(dr["sourceid"]);
            writer.Write("\"/></td>\r\n                                    <td><label for=\"slasource");
            writer.Write(dr["sourceid"]);
            writer.Write("\" style=\"margin-top: 2px;\"><img align=\"absbottom\" alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/icons/");
            writer.Write(dr["icon"]);
            writer.Write("\" width=\"16\" height=\"16\"/>&nbsp;");
            writer.Write(HttpUtility.HtmlEncode(dr["name"]));
            writer.Write("</label></td>\r\n                                </tr>   \r\n                            ");
        }
        // The three tables are written empty. Users arrive through the picker opened by
        // SLAAddClient, and companies and departments through the add links' script.
        writer.Write("\r\n                        </table>\r\n                    </dd>\r\n                </dl>\r\n                <dl style=\"*width: 100%;\">\r\n                    <dt style=\"width: 52%;\">\r\n                        <label>Assign To</label>\r\n                        <a href=\"#\" id=\"SLAAddClient\"><img alt=\"\" src=\"");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("images/plus.png\" align=\"absbottom\" width=\"10\" height=\"10\"/>&nbsp;Add user</a>\r\n                        <table class=\"slaclientstbl\" style=\"min-width: 160px;\">\r\n                        </table>\r\n                    </dt>\r\n                    <dt style=\"width: 48%;\">\r\n                        <label>Mark Companies I Want a Target for</label>\r\n                        <a href=\"#\" id=\"SLAAddCompany\"><img alt=\"\" src=\"");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("images/plus.png\" align=\"absbottom\" width=\"10\" height=\"10\"/>&nbsp;Add company</a>\r\n                        <table id=\"slacompaniestbl\" style=\"min-width: 160px;\">\r\n                        </table>\r\n                        <a href=\"#\" id=\"SLAAddDep\"><img alt=\"\" src=\"");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("images/plus.png\" align=\"absbottom\" width=\"10\" height=\"10\"/>&nbsp;Add department</a>\r\n                        <table id=\"sladepstbl\" style=\"min-width: 160px;\">\r\n                        </table>\r\n                    </dt>\r\n                </dl>\r\n    ");
    }

    /// <summary>
    /// Writes the edit panel for the SLA whose id is Request["id"]. It reads that SLA's selected
    /// types, priorities, sources, users, companies and departments, then writes every type,
    /// priority and source with the selected ones checked.
    /// </summary>
    private void RenderSlaTargets(HtmlTextWriter writer)
    {
        writer.Write("\r\n    <img width=\"65\" height=\"70\" style=\"position: absolute; top: -15px; right: 0px; z-index: 10;\" src=\"");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("images/dragdrop.png\">\r\n    <form></form>\r\n    <form id=\"getslatargetsfrm");
        // The SLA id is added to the form id and stored in data-slaid, so panels for different
        // SLAs can sit on one page with distinct ids.
        writer.Write(HttpUtility.HtmlEncode(Request["id"]));
        writer.Write("\" data-slaid=\"");
        writer.Write(HttpUtility.HtmlEncode(Request["id"]));
        writer.Write("\" class=\"frmConfigPopup getslatargetsfrm\" method=\"post\" enctype=\"multipart/form-data\" style=\"width: 800px; border: 2px solid #CCCCCC; height: auto; top: 15px; padding-left: 10px; padding-bottom: 10px;\"> \r\n        ");

        string sql = @"SELECT tickettypeid FROM htblslatickettypes WHERE slaid = @p1";
        // Each of these lookups passes the id as parameter @p1, not as part of the SQL text.
        DataTable dt = GARTATRO.DB.ExecuteDataset(sql, new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", Request["id"]) });
        // Ids are kept as strings so they compare with dr[...].ToString() in the checked tests
        // below.
        List<string> ttIds = dt.AsEnumerable().Select(x => x[0].ToString()).ToList();

        sql = @"SELECT priority FROM htblslapriorities WHERE slaid = @p1";
        DataTable dt1 = GARTATRO.DB.ExecuteDataset(sql, new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", Request["id"]) });
        List<string> prioIds = dt1.AsEnumerable().Select(x => x[0].ToString()).ToList();

        sql = @"SELECT sourceid FROM htblslasource WHERE slaid = @p1";
        DataTable dt2 = GARTATRO.DB.ExecuteDataset(sql, new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", Request["id"]) });
        List<string> sourceIds = dt2.AsEnumerable().Select(x => x[0].ToString()).ToList();

        sql = @"SELECT htblusers.name, htblusers.userid FROM htblusers INNER JOIN htblslausers ON htblusers.userid = htblslausers.userid WHERE htblslausers.slaid = @p1";
        DataTable users = GARTATRO.DB.ExecuteDataset(sql, new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", Request["id"]) });
        sql = @"SELECT company FROM htblslacompanies WHERE slaid = @p1";
        DataTable companies = GARTATRO.DB.ExecuteDataset(sql, new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", Request["id"]) });
        sql = @"SELECT department FROM htblsladepartments WHERE slaid = @p1";
        DataTable deps = GARTATRO.DB.ExecuteDataset(sql, new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", Request["id"]) });

        writer.Write("\r\n        <dl>\r\n            ");
        DataTable allTypes = GARTATRO.DB.ExecuteDataset("SELECT tickettypeid, typename, icon FROM htbltickettypes ORDER BY typename");
        writer.Write("\r\n            <dt>\r\n                <label>Affecting Ticket Type(s)</label>\r\n            </dt>\r\n            <dd>\r\n                <table class=\"marktickettarget\">\r\n                    <tr>\r\n                        <td><input type=\"checkbox\" id=\"allslatypes");
        writer.Write(HttpUtility.HtmlEncode(Request["id"]));
        writer.Write("\" ");
        // An SLA with no stored ticket types gets the All box checked; having no rows for a
        // category is shown as covering all of it.
        if (dt.Rows.Count == 0)
        {
            writer.Write("checked=\"checked\"");
        }
        writer.Write("/></td>\r\n                        <td><label for=\"allslatypes");
        writer.Write(HttpUtility.HtmlEncode(Request["id"]));
        writer.Write("\" style=\"margin-bottom: 10px; margin-top: 2px;\">All ticket types</label></td>\r\n                    </tr>\r\n                    ");
        foreach (DataRow dr in allTypes.Rows)
        {
            writer.Write("\r\n                        <tr>\r\n                            <td class=\"lock\"><input type=\"checkbox\" id=\"slatype");
            // object + string concatenates, so type 3 in SLA 12 gives the id "slatype312", and the
            // label's for attribute is built the same way.
            writer.Write(HttpUtility.HtmlEncode(dr["tickettypeid"] + Request["id"]));
            writer.Write("\" class=\"slatype\" data-id=\"");
            writer.Write(HttpUtility.HtmlEncode(dr["tickettypeid"]));
            writer.Write("\" ");
            // A box is checked when its id is in the stored list for this SLA.
            if (ttIds.IndexOf(dr["tickettypeid"].ToString()) > -1)
            {
                writer.Write("checked=\"checked\"");
            }
            writer.Write("/></td>\r\n                            <td><label title=\"");
            writer.Write(HttpUtility.HtmlEncode(dr["typename"]));
            writer.Write("\" for=\"slatype");
            writer.Write(HttpUtility.HtmlEncode(dr["tickettypeid"] + Request["id"]));
            writer.Write("\" style=\"color: ");
            writer.Write(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Color, dr["tickettypeid"].ToString()));
            writer.Write("; margin-top: 2px;\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/icons/");
            writer.Write(dr["icon"]);
            writer.Write("\" height=\"16\" width=\"16\" align=\"absbottom\"/><span>&nbsp;");
            writer.Write(HttpUtility.HtmlEncode(dr["typename"]));
            writer.Write("</span></label></td>\r\n                        </tr>   \r\n                    ");
        }
        writer.Write("\r\n                </table>\r\n            </dd>\r\n        </dl>\r\n        <dl>\r\n            ");

        DataTable allPriorities = GARTATRO.DB.ExecuteDataset("SELECT priority, name, color FROM htblpriorities ORDER BY sortorder");
        writer.Write("\r\n            <dt>\r\n                <label>Affecting Priority Level(s)</label>\r\n            </dt>\r\n            <dd>\r\n                <table class=\"marktickettarget\">\r\n                    <tr>\r\n                        <td><input type=\"checkbox\" id=\"allslapriorities");
        writer.Write(HttpUtility.HtmlEncode(Request["id"]));
        writer.Write("\" ");
        // As with types, no stored priorities means the All box is checked.
        if (dt1.Rows.Count == 0)
        {
            writer.Write("checked=\"checked\"");
        }
        writer.Write("/></td>\r\n                        <td><label for=\"allslapriorities");
        writer.Write(HttpUtility.HtmlEncode(Request["id"]));
        writer.Write("\" style=\"margin-bottom: 10px; margin-top: 2px;\">All ticket priorities</label></td>\r\n                    </tr>\r\n                    ");
        foreach (DataRow dr in allPriorities.Rows)
        {
            writer.Write("\r\n                        <tr>\r\n                            <td class=\"lock\"><input type=\"checkbox\" id=\"slaprio");
            writer.Write(HttpUtility.HtmlEncode(dr["priority"] + Request["id"]));
            writer.Write("\" class=\"slaprio\" data-id=\"");
            writer.Write(HttpUtility.HtmlEncode(dr["priority"]));
            writer.Write("\" ");
            if (prioIds.IndexOf(dr["priority"].ToString()) > -1)
            {
                writer.Write("checked=\"checked\"");
            }
            writer.Write("/></td>\r\n                            <td><label for=\"slaprio");
            writer.Write(HttpUtility.HtmlEncode(dr["priority"] + Request["id"]));
            writer.Write("\" style=\"color: ");
            writer.Write(HttpUtility.HtmlEncode(dr["color"]));
            writer.Write(";\"><span style=\"margin-left: 3px;\">");
            writer.Write(HttpUtility.HtmlEncode(dr["name"]));
            writer.Write("</span></label></td>\r\n                        </tr>   \r\n                    ");
        }
        writer.Write("\r\n                </table>\r\n            </dd>\r\n        </dl>\r\n        <dl>\r\n            ");

        DataTable allSources = GARTATRO.DB.ExecuteDataset("SELECT sourceid, name, icon FROM htblsource ORDER BY name");
        writer.Write("\r\n            <dt>\r\n                <label>Affecting Source(s)</label>\r\n            </dt>\r\n            <dd>\r\n                <table class=\"marktickettarget\">\r\n                    <tr>\r\n                        <td><input type=\"checkbox\" id=\"allslasources");
        writer.Write(HttpUtility.HtmlEncode(Request["id"]));
        writer.Write("\" ");
        // No stored sources means the All box is checked.
        if (dt2.Rows.Count == 0)
        {
            writer.Write("checked=\"checked\"");
        }
        writer.Write("/></td>\r\n                        <td><label for=\"allslasources");
        writer.Write(HttpUtility.HtmlEncode(Request["id"]));
        writer.Write("\" style=\"margin-bottom: 10px; margin-top: 2px;\">All ticket sources</label></td>\r\n                    </tr>\r\n                    ");
        foreach (DataRow dr in allSources.Rows)
        {
            writer.Write("\r\n                        <tr>\r\n                            <td class=\"lock\"><input type=\"checkbox\" id=\"slasource");
            writer.Write(HttpUtility.HtmlEncode(dr["sourceid"] + Request["id"]));
            writer.Write("\" class=\"slasource\" data-id=\"");
            writer.Write(HttpUtility.HtmlEncode(dr["sourceid"]));
            writer.Write("\" ");
            if (sourceIds.IndexOf(dr["sourceid"].ToString()) > -1)
            {
                writer.Write("checked=\"checked\"");
            }
            writer.Write("/></td>\r\n                            <td><label for=\"slasource");
            writer.Write(HttpUtility.HtmlEncode(dr["sourceid"] + Request["id"]));
            writer.Write("\"><img align=\"absbottom\" alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("helpdesk/icons/");
            writer.Write(dr["icon"]);
            writer.Write("\" width=\"16\" height=\"16\"/><span style=\"margin-left: 3px;\">");
            writer.Write(HttpUtility.HtmlEncode(dr["name"]));
            writer.Write("</span></label></td>\r\n                        </tr>   \r\n                    ");
        }

        writer.Write("\r\n                </table>\r\n            </dd>\r\n        </dl>\r\n        <dl style=\"width: 52%;\">\r\n            <dt>\r\n                <label>For Assigned Person(s)</label>\r\n                <a href=\"#\" id=\"SLAAddClient\"><img alt=\"\" src=\"");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("images/plus.png\" align=\"absbottom\" width=\"10\" height=\"10\"/>&nbsp;Add user</a>\r\n                <table class=\"slaclientstbl\" style=\"min-width: 160px;\">\r\n                    ");
        // Stored users get the same row shape the picker adds in the new-SLA dialog: data-id set
        // to userid, the name, and a delete link.
        foreach (DataRow dr in users.Rows)
        {
            writer.Write("\r\n                        <tr data-id=\"");
            writer.Write(HttpUtility.HtmlEncode(dr["userid"]));
            writer.Write("\"><td><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/user.png\" width=\"16\" height=\"16\"/></td><td>");
            writer.Write(HttpUtility.HtmlEncode(dr["name"]));
            writer.Write("</td><td><a href=\"#\" class=\"delslaclient\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td></tr> \r\n                    ");
        }

        writer.Write("\r\n                </table>\r\n            </dt>\r\n            <dt>\r\n                <label>For Customer(s)</label>\r\n                <a href=\"#\" id=\"SLAAddCompany\"><img alt=\"\" src=\"");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("images/plus.png\" align=\"absbottom\" width=\"10\" height=\"10\"/>&nbsp;Add company</a>\r\n                <table id=\"slacompaniestbl\" style=\"min-width: 160px;\">\r\n                    ");
        // Each stored company is shown as a prefilled text input of class slacompany; these inputs
        // carry a class but no name attribute.
        foreach (DataRow dr in companies.Rows)
        {
            writer.Write("\r\n                        <tr><td><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/domain.gif\" width=\"16\" height=\"16\"/></td><td class=\"lock\"><input style=\"border: 1px solid #CCCCCC; margin: 0px;\" type=\"text\" class=\"required slacompany\" value=\"");
            writer.Write(HttpUtility.HtmlEncode(dr[0]));
            writer.Write("\"/></td><td><a href=\"#\" class=\"delslacompany\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td></tr> \r\n                    ");
        }

        writer.Write("\r\n                </table>\r\n                <a href=\"#\" id=\"SLAAddDep\"><img alt=\"\" src=\"");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("images/plus.png\" align=\"absbottom\" width=\"10\" height=\"10\"/>&nbsp;Add department</a>\r\n                <table id=\"sladepstbl\" style=\"min-width: 160px;\">\r\n                    ");
        // Stored departments are written the same way, with class sladepartment.
        foreach (DataRow dr in deps.Rows)
        {
            writer.Write("\r\n                        <tr><td><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/company.png\" width=\"16\" height=\"16\"/></td><td class=\"lock\"><input style=\"border: 1px solid #CCCCCC; margin: 0px;\" type=\"text\" class=\"required sladepartment\" value=\"");
            writer.Write(HttpUtility.HtmlEncode(dr[0]));
            writer.Write("\"/></td><td><a href=\"#\" class=\"delsladepartment\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td></tr> \r\n                    ");
        }
        writer.Write("  \r\n                </table>\r\n            </dd>\r\n        </dl>\r\n    </form>\r\n");
    }

    /// <summary>
    /// Writes the delete-demo-data notice and its script. Request["config"] selects the layout: "1"
    /// adds a 600-pixel width, a lightbulb icon and a wider gap before the link; "-1" uses 8 pixels
    /// of left padding instead of 7.
    /// </summary>
    private void RenderDeleteDemoData(HtmlTextWriter writer)
    {
        // setci shows a loading image, then posts op=deleteall with isci false and the checked
        // state of the four tab boxes. On the answer, it shows the returned text and replaces
        // #maintable with a done message.
        writer.Write("\r\n<script type=\"text/javascript\">\r\n    var isci = false;\r\n    function setci() {\r\n        $('#showstatus').html('<br/><img alt=\"\" src=\"");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("images/loading.gif\">');\r\n                    $.post('");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("helpdesk/objectajaxmanager.aspx', \r\n            { op: 'deleteall', isci: isci, tabticket: $('#tabticket').is(':checked'), tabclient: $('#tabclient').is(':checked'), tabagent: $('#tabagent').is(':checked'), tabconfig: $('#tabconfig').is(':checked') },\r\n            function (data) {\r\n                $('#showstatus').html(data);\r\n                \r\n                $('#maintable').html('<tr><td colspan=\"2\">Demo data has been deleted.</td></tr>');\r\n            });\r\n    }\r\n</script>\r\n<div style=\"");
        if (Request["config"] == "1")
        {
            writer.Write("width:600px;margin-bottom: 10px;");
        }
        writer.Write("background:#ffffd5;padding: 7px 12px 7px ");
        // Only "-1" changes the left padding; any other value, including a missing one, gives 7px.
        writer.Write(Request["config"] == "-1" ? "8" : "7");
        writer.Write("px;color:#262626;line-height:20px;border-radius: 3px;\">\r\n        <table>\r\n            <tr>\r\n                ");
        if (Request["config"] == "1")
        {
            writer.Write("\r\n                    <td valign=\"top\"><img style=\"width: 16px; height: 16px;\" alt=\"\" align=\"absbottom\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/lightbulb.png\" /></td>\r\n                ");
        }
        writer.Write("\r\n                <td><div style=\"float:left;\"> The table below will show you the data that will be deleted. Please make sure that you check the correct tabs at the top. You can hide and show the tabs by using the checkboxes below.</div></td>\r\n                <td valign=\"top\" style=\"padding-left: ");
        // The link cell gets 21px of left padding in the "1" layout and 1px otherwise.
        if (Request["config"] == "1")
        {
            writer.Write("21");
        }
        else
        {
            writer.Write("1");
        }
        // The link runs setci and returns false, so the href "#" is not followed.
        writer.Write("px;\"><a href=\"#\" onclick=\"setci(); return false;\"><img alt=\"\" src=\"");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("images/layers-delete.png\" align=\"absbottom\" style=\"float: left;\"><span style=\"margin-left:5px; margin-top: 2px; float: left;\">Delete DEMO data</span></a>\r\n        <br class=\"clear\"/>\r\n    </div>\r\n");
    }
}
