/*
 * Writes the client-side script for one helpdesk email configuration action and then renders the
 * matching server control. The action is picked from the request's action value, and only on a
 * first, non-postback request. Each branch pairs a jQuery script with one child of the supplied
 * container, indexed 0 to 8, so the order of that container's Controls must match the branches.
 * The account scripts switch tabs and enable fields. The template and automatic-close scripts load
 * state, type and priority checkbox lists through GET requests back to this same page, and the
 * rule scripts clone, renumber and serialize condition and action rows.
 */
#pragma warning disable 1591

namespace ASP
{
    public partial class configuration_helpdeskemail_helpdeskemailactions_aspx : global::configuration_HelpdeskEmail_HelpdeskEmailActions, System.Web.IHttpHandler
    {
        
        /// <summary>
        /// Writes to __w and renders children of parameterContainer. The conditions form one
        /// if/else-if chain, so at most one branch runs. On a postback, or when the action value
        /// matches none of the listed strings, the method writes nothing. The string comparisons
        /// are ordinal and case sensitive, so "AddRule" does not match "addrule". A missing action
        /// value reads as null and falls through every branch.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            
            #line 501 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
            
            // Add-account branch: writes a script that wires up the new-account form, then renders
            // container child 0.
            if (!IsPostBack && Request["action"] == "addemailaccount") 
            {
                
            #line default
            #line hidden
            
            #line 567 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// The handlers are bound with $(document).on rather than directly to elements. The script is
// written before the control's markup, so direct binding would find no elements yet, while
// delegated handlers match them once they exist.
__w.Write("<script type=\"text/javascript\">\r\n    var images = '");
            
            #line default
            #line hidden
// PathPrefix() is written between the literal pieces, so every path in the script is that prefix
// followed by a relative path such as images/ or configuration/.
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 7500 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/';\r\n    var root = '");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 8893 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// The authentication handler derives the paired field ids by text replacement: for
// #authentication2 it disables or enables #username2 and #password2, enabling them only while the
// box is checked. For #noincomingmail, checking shows #noincomingmailmsg and hides
// #incomingmaildata, and unchecking does the reverse. The standardconfigparent click returns false
// so the element's default click action does not run after the next table's first row is toggled.
__w.Write("';\r\n    $(document).on('change', '#authentication, #authentication2', function () {\r\n        $('#' + this.id.replace('authentication', 'username') + ', #' + this.id.replace('authentication', 'password')).prop('disabled', !this.checked);\r\n    });\r\n    $(document).on('change', '#noincomingmail, #nooutgoingmail', function () {\r\n        $('#' + this.id + 'msg').toggle(this.checked);\r\n        $(this.id == 'noincomingmail' ? '#incomingmaildata' : '#outgoingmaildata').toggle(!this.checked);\r\n    });\r\n    $(document).on('click', '#standardconfigparent, #standardconfigparent2', function () {\r\n        $(this).next('table').find('tr:first').toggle();\r\n        return false;\r\n    });\r\n    $(document).on('click', '#addemailaccountfrm .unselectedtab', function () {\r\n        var tabs = '");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 14069 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// A tab click first puts the currently selected tab back to its grey look. Its left image gets a
// #cccccc bottom border and tabl.png, its middle div gets the tabback.png background, and its
// right image gets tabr.png. All three lookups go through the .selectedtab class, so they must run
// before that class is changed.
__w.Write("images/';\r\n        $('#addemailaccountfrm .selectedtab div:first-child img').css('border-bottom', '1px solid #cccccc').attr('src', '");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 16722 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/tabl.png\');\r\n        $(\'#addemailaccountfrm .selectedtab div:nth-child(2)" +
    "\').css({ \'background-image\': \'url(");
            
            #line default
            #line hidden
            
            #line 16836 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 16861 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/tabback.png)\', \'border-bottom\': \'1px solid #cccccc\' });\r\n        $(\'" +
    "#addemailaccountfrm .selectedtab div:nth-child(3) img\').css(\'border-bottom\', \'" +
    "1px solid #cccccc\').attr(\'src\', \'");
            
            #line default
            #line hidden
            
            #line 17047 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 17072 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// The old tab's class is swapped to unselectedtab only after its three parts are restyled. Then
// the clicked tab is restyled with a white #ffffff border and the w-suffixed images, tablw.png and
// tabbackw.png.
__w.Write("images/tabr.png\');\r\n        $(\'#addemailaccountfrm .selectedtab\').attr(\'class\', \'" +
    "unselectedtab\');\r\n\r\n        $(this).find(\'div:first-child img\').css(\'border-botto" +
    "m\', \'1px solid #ffffff\').attr(\'src\', \'");
            
            #line default
            #line hidden
            
            #line 17272 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 17297 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/tablw.png\');\r\n        $(this).find(\'div:nth-child(2)\').css({ \'background" +
    "-image\': \'url(");
            
            #line default
            #line hidden
            
            #line 17390 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 17415 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/tabbackw.png)\', \'border-bottom\': \'1px solid #ffffff\' });\r\n        $(t" +
    "his).find(\'div:nth-child(3) img\').css(\'border-bottom\', \'1px solid #ffffff\').att" +
    "r(\'src\', \'");
            
            #line default
            #line hidden
            
            #line 17580 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 17605 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// The clicked tab becomes selectedtab last, which makes it the tab that the next click will
// restyle back to grey.
__w.Write("images/tabr.png');\r\n        $(this).attr('class', 'selectedtab');\r\n    });\r\n</script>\r\n");
            
            #line default
            #line hidden
            // Renders container child 0. The script above finds its elements by id and class, such
            // as #addemailaccountfrm and #authentication, so renaming anything in this control's
            // markup means changing the matching selectors too.
            parameterContainer.Controls[0].RenderControl(__w);
            
            #line 37369 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("\r\n");
            
            #line default
            #line hidden
            
            #line 37371 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"


            }
            else if (!IsPostBack && Request["action"] == "editemailaccount")
            {
                
            #line default
            #line hidden
            
            #line 37447 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// Edit-account branch: the same behaviour as the add branch, but the checkbox ids are
// #authentication3 and #authentication4 and tab switching is scoped to #Form2. This keeps the
// handlers from acting on the add form's elements.
__w.Write("<script type=\"text/javascript\">\r\n    var images = '");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 44371 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/';\r\n    var root = '");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 45763 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// The id replacement works the same way as in the add form: #authentication3 drives #username3 and
// #password3, and #authentication4 drives #username4 and #password4.
__w.Write("';\r\n    $(document).on('change', '#authentication3, #authentication4', function () {\r\n        $('#' + this.id.replace('authentication', 'username') + ', #' + this.id.replace('authentication', 'password')).prop('disabled', !this.checked);\r\n    });\r\n    $(document).on('change', '#noincomingmail, #nooutgoingmail', function () {\r\n        $('#' + this.id + 'msg').toggle(this.checked);\r\n        $(this.id == 'noincomingmail' ? '#incomingmaildata' : '#outgoingmaildata').toggle(!this.checked);\r\n    });\r\n    $(document).on('click', '#standardconfigparent, #standardconfigparent2', function () {\r\n        $(this).next('table').find('tr:first').toggle();\r\n        return false;\r\n    });\r\n    $(document).on('click', '#Form2 .unselectedtab', function () {\r\n        var tabs = '");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 50945 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// Tab restyling here is the same grey-then-white sequence as in the add form, limited to tabs
// inside #Form2.
__w.Write("images/';\r\n        $('#Form2 .selectedtab div:first-child img').css('border-bottom', '1px solid #cccccc').attr('src', '");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 53540 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/tabl.png\');\r\n        $(\'#Form2 .selectedtab div:nth-child(2)\').css({ \'ba" +
    "ckground-image\': \'url(");
            
            #line default
            #line hidden
            
            #line 53641 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 53666 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/tabback.png)\', \'border-bottom\': \'1px solid #cccccc\' });\r\n        $(\'#F" +
    "orm2 .selectedtab div:nth-child(3) img\').css(\'border-bottom\', \'1px solid #cccc" +
    "cc\').attr(\'src\', \'");
            
            #line default
            #line hidden
            
            #line 53839 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 53864 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/tabr.png\');\r\n        $(\'#Form2 .selectedtab\').attr(\'class\', \'unselectedtab" +
    "\');\r\n\r\n        $(this).find(\'div:first-child img\').css(\'border-bottom\', \'1px solid" +
    " #ffffff\').attr(\'src\', \'");
            
            #line default
            #line hidden
            
            #line 54051 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 54076 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/tablw.png\');\r\n        $(this).find(\'div:nth-child(2)\').css({ \'background" +
    "-image\': \'url(");
            
            #line default
            #line hidden
            
            #line 54169 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 54194 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/tabbackw.png)\', \'border-bottom\': \'1px solid #ffffff\' });\r\n        $(t" +
    "his).find(\'div:nth-child(3) img\').css(\'border-bottom\', \'1px solid #ffffff\').att" +
    "r(\'src\', \'");
            
            #line default
            #line hidden
            
            #line 54359 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 54384 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/tabr.png');\r\n        $(this).attr('class', 'selectedtab');\r\n    });\r\n</script>\r\n");
            
            #line default
            #line hidden
            // Renders container child 1, whose markup must carry the #Form2 scope and the numbered
            // authentication ids the script above uses.
            parameterContainer.Controls[1].RenderControl(__w);
            
            #line 81562 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("\r\n");
            
            #line default
            #line hidden
            
            #line 81564 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"


            }
            else if (Request["action"] == "addtemplate" && !IsPostBack)
            {
                
            #line default
            #line hidden
            
            #line 81635 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// Add-template branch: builds the state, type and priority checkbox lists through a chain of GET
// requests back to this page, then renders container child 2.
__w.Write("<script type=\"text/javascript\">\r\n    var images = '");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 83054 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/';\r\n    var actions = '");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 84011 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// actions ends in "action=", so a call such as actions + 'unfilledstates&art=3' names the server
// action and its parameters. fields maps each table id without its '#' to the hidden field that
// holds that table's checked ids as a comma list. fill wraps that list in commas so only whole ids
// match: with "1,15" stored, the chosen string is ",1,15,", so id 15 is checked and id 5 is not. A
// response without AddedRows gives an empty table. fill then calls pick, which rewrites the hidden
// field from the boxes still checked, so ids the server no longer returns drop out.
__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=';\r\n    var fields = { tstates: 'shownstates', ttypes: 'showntypes', tpriorities: 'shownpriorities' };\r\n    function fill(table, r) {\r\n        var chosen = ',' + $('#' + fields[table.substring(1)]).val() + ',';\r\n        $(table).empty();\r\n        $.each(JSON.parse(r).AddedRows || [], function (i, row) {\r\n            $(table).append('<tr><td><label><input type=\"checkbox\" value=\"' + row[0] + '\"' + (chosen.indexOf(',' + row[0] + ',') > -1 ? ' checked=\"checked\"' : '') + '/>&nbsp;' + $('<div/>').text(row[1]).html() + '</label></td></tr>');\r\n        });\r\n        pick(table);\r\n    }\r\n    function pick(table) {\r\n        $('#' + fields[table.substring(1)]).val($(table + ' input:checked').map(function () { return this.value; }).get().join(','));\r\n    }\r\n    $(document).on('change', '#tstates input, #ttypes input, #tpriorities input', function () {\r\n        var table = '#' + $(this).closest('table').attr('id');\r\n        pick(table);\r\n        if (table == '#tstates') fillTypes(); else if (table == '#ttypes' && typeof fillPriorities == 'function') fillPriorities();\r\n    });\r\n    $(document).on('click', '#selectallstates, #selectalltypes', function () {\r\n        $(this.id == 'selectallstates' ? '#tstates input' : '#ttypes input').prop('checked', true).first().change();\r\n        return false;\r\n    });\r\n    $(document).on('change', '#autoreplyoptions', function () { fillStates(); });\r\n    function fillStates() {\r\n        $.get(actions + 'unfilledstates&art=' + $('#autoreplyoptions').val(), function (r) { fill('#tstates', r); fillTypes(); }, 'text');\r\n    }\r\n    function fillTypes() {\r\n        $.get(actions + 'typesnotinstate&stateid=' + $('#shownstates').val() + '&art=' + $('#autoreplyoptions').val(), function (r) { fill('#ttypes', r); fillPriorities(); }, 'text');\r\n    }\r\n    var icons = '");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 84703 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("helpdesk/icons/';\r\n    function fillPriorities() {\r\n        $.get('");
            
            #line default
            #line hidden
// Changing a state box reloads the types, and changing a type box reloads the priorities. Each
// request sends the current hidden lists, so the lists narrow down state, then type, then
// priority. Select-all checks every box but fires change on the first one only; pick reads the
// whole table, so that single event is enough.
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 84999 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=prioritynotused&s" +
    "tateid=\' + $(\'#shownstates\').val() + \'&typeid=\' + $(\'#showntypes\').val() + \'&a" +
    "rt=\' + $(\'#autoreplyoptions\').val() + \'&origid=");
            
            #line default
            #line hidden
            
            #line 85202 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// The request's id value is HTML-encoded and appended as origid to the priority lookup URL.
__w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
            
            #line default
            #line hidden
            
            #line 85222 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// On document ready fillStates starts the chain. Each response callback starts the next request,
// so types are fetched only after the states list is filled, and priorities only after the types
// list is filled.
__w.Write("', function (r) { fill('#tpriorities', r); }, 'text');\r\n    }\r\n    $(function () { fillStates(); });\r\n</script>\r\n");
            
            #line default
            #line hidden
            // Renders container child 2. Its markup must provide #tstates, #ttypes, #tpriorities,
            // the three shown* hidden fields and #autoreplyoptions for the script above to work.
            parameterContainer.Controls[2].RenderControl(__w);
            
            #line 99832 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("\r\n");
            
            #line default
            #line hidden
            
            #line 99834 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"


            }
            else if (Request["action"] == "changetemplatetext" && !IsPostBack)
            {
                
            #line default
            #line hidden
            
            #line 99912 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// Change-template-text branch: uses the same fill and pick cascade as the add-template branch and
// adds checksum. For "A", the char code 65 gives the digits "65". 65/15 = 4.333333333333333, and
// removing the point gives "4333333333333333", which is cut to the first 10 characters,
// "4333333333". An empty value gives NaN, which is not finite, so the result is "". Long values
// print in exponent form, and toUpperCase makes the 'e' an 'E' before the point is stripped. Past
// the double range the value becomes Infinity, so the raw digits are used, cut to 10.
__w.Write("<script type=\"text/javascript\">\r\n    var fields = { tstates: 'shownstates', ttypes: 'showntypes', tpriorities: 'shownpriorities' };\r\n    function fill(table, r) {\r\n        var chosen = ',' + $('#' + fields[table.substring(1)]).val() + ',';\r\n        $(table).empty();\r\n        $.each(JSON.parse(r).AddedRows || [], function (i, row) {\r\n            $(table).append('<tr><td><label><input type=\"checkbox\" value=\"' + row[0] + '\"' + (chosen.indexOf(',' + row[0] + ',') > -1 ? ' checked=\"checked\"' : '') + '/>&nbsp;' + $('<div/>').text(row[1]).html() + '</label></td></tr>');\r\n        });\r\n        pick(table);\r\n    }\r\n    function pick(table) {\r\n        $('#' + fields[table.substring(1)]).val($(table + ' input:checked').map(function () { return this.value; }).get().join(','));\r\n    }\r\n    $(document).on('change', '#tstates input, #ttypes input, #tpriorities input', function () {\r\n        var table = '#' + $(this).closest('table').attr('id');\r\n        pick(table);\r\n        if (table == '#tstates') fillTypes(); else if (table == '#ttypes' && typeof fillPriorities == 'function') fillPriorities();\r\n    });\r\n    $(document).on('click', '#selectallstates, #selectalltypes', function () {\r\n        $(this.id == 'selectallstates' ? '#tstates input' : '#ttypes input').prop('checked', true).first().change();\r\n        return false;\r\n    });\r\n    function checksum(value) {\r\n        var digits = '';\r\n        for (var i = 0; i < value.length; i++) digits += value.charCodeAt(i);\r\n        var number = parseFloat(digits) / 15;\r\n        var sum = (isFinite(number) ? String(number).toUpperCase() : digits).replace(/[.,]/g, '');\r\n        return sum.length > 10 ? sum.substring(0, 10) : sum;\r\n    }\r\n    $(document).on('change keyup', '#name, #conditiontext1', function () { $('#chksm').val(checksum($('#name').val() + ($('#conditiontext1').val() || ''))); });\r\n    $(function () { $('#name').change(); });\r\n    $(document).on('change', '#autoreplyoptions', function () { fillStates(); });\r\n    $(function () { fillStates(); });\r\n    function fillStates() {\r\n        $.get('");
            
            #line default
            #line hidden
// #chksm is recomputed on every change or keyup of #name or #conditiontext1, and once on ready by
// firing change on #name. When #conditiontext1 is absent its val() is undefined, so || '' keeps
// the string "undefined" out of the input.
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 101620 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=unfilledstates&ar" +
    "t=\' + $(\'#autoreplyoptions\').val() + \'&origid=");
            
            #line default
            #line hidden
            
            #line 101744 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// Unlike the add-template branch, each of the three lookups here carries origid, the HTML-encoded
// id of the request.
__w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
            
            #line default
            #line hidden
            
            #line 101764 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("', function (r) { fill('#tstates', r); fillTypes(); }, 'text');\r\n    }\r\n    function fillTypes() {\r\n        $.get('");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 102606 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=typesnotinstate&s" +
    "tateid=\' + $(\'#shownstates\').val() + \'&art=\' + $(\'#autoreplyoptions\').val() + " +
    "\'&origid=");
            
            #line default
            #line hidden
            
            #line 102771 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// The type lookup sends the currently checked state ids along with origid, so it depends on
// fillStates having filled #shownstates first.
__w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
            
            #line default
            #line hidden
            
            #line 102791 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("', function (r) { fill('#ttypes', r); fillPriorities(); }, 'text');\r\n    }\r\n    var images = '");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 103339 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/';\r\n    function fillPriorities() {\r\n        $.get('");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 103726 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=prioritynotused&s" +
    "tateid=\' + $(\'#shownstates\').val() + \'&typeid=\' + $(\'#showntypes\').val() + \'&a" +
    "rt=\' + $(\'#autoreplyoptions\').val() + \'&origid=");
            
            #line default
            #line hidden
            
            #line 103929 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// The priority lookup sends both the state and type lists, and the typesnotinstate callback calls
// it only after #showntypes has been set by pick.
__w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
            
            #line default
            #line hidden
            
            #line 103949 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("', function (r) { fill('#tpriorities', r); }, 'text');\r\n    }\r\n</script>\r\n");
            
            #line default
            #line hidden
            // Renders container child 3, whose ids must match the #name, #conditiontext1, #chksm
            // and checkbox-table selectors used above.
            parameterContainer.Controls[3].RenderControl(__w);
            
            #line 122222 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("\r\n");
            
            #line default
            #line hidden
            
            #line 122224 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"


            }
            else if (Request["action"] == "changetemplatetextin" && !IsPostBack)
            {
                
            #line default
            #line hidden
            // The changetemplatetextin action writes no script of its own and only renders
            // container child 4.
            parameterContainer.Controls[4].RenderControl(__w);
            
            #line 123194 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("\r\n");
            
            #line default
            #line hidden
            
            #line 123196 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
 } 
            else if (!IsPostBack && Request["action"] == "addrule") 
            { 
            
            #line default
            #line hidden
            
            #line 123259 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// Add-rule branch: uses the same checksum over #name and #conditiontext1 as the template text
// script, plus handlers that add, remove and serialize condition and action rows.
__w.Write("<script type=\"text/javascript\">\r\n    var root = '");
            
            #line default
            #line hidden
// root is the bare prefix; the script builds actions from it by appending the page path and
// "?action=".
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 124699 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// renumber replaces the trailing run of digits in each name, id and for attribute with n: with n =
// 4, "actiontype2" becomes "actiontype4", and "row12" with n = 3 becomes "row3". Attributes
// without trailing digits stay as they are. #addCondition takes n as #nrofconditions plus one,
// where an empty counter counts as 0 and so gives 1. It clones #conditiontr without its id, so
// only one element keeps that id, then clears the inputs and shows the remove link. Removing a row
// never lowers the counter, so a new row never reuses a number still present.
__w.Write("';\r\n    function checksum(value) {\r\n        var digits = '';\r\n        for (var i = 0; i < value.length; i++) digits += value.charCodeAt(i);\r\n        var number = parseFloat(digits) / 15;\r\n        var sum = (isFinite(number) ? String(number).toUpperCase() : digits).replace(/[.,]/g, '');\r\n        return sum.length > 10 ? sum.substring(0, 10) : sum;\r\n    }\r\n    $(document).on('change keyup', '#name, #conditiontext1', function () { $('#chksm').val(checksum($('#name').val() + ($('#conditiontext1').val() || ''))); });\r\n    $(function () { $('#name').change(); });\r\n    var actions = root + 'configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=';\r\n    function renumber(row, n) {\r\n        row.find('[name], [id], label[for]').each(function () {\r\n            var element = $(this);\r\n            $.each(['name', 'id', 'for'], function (i, attribute) {\r\n                var value = element.attr(attribute);\r\n                if (value && /\\d+$/.test(value)) element.attr(attribute, value.replace(/\\d+$/, n));\r\n            });\r\n        });\r\n        return row;\r\n    }\r\n    function fillAction(select) {\r\n        var type = select.val(), cell = select.closest('td'), action = cell.find('.actionaction');\r\n        cell.find('.taskconstruction').toggle(type == '6');\r\n        cell.find('.followupconstruction').toggle(type == '7');\r\n        action.toggle(type < 6);\r\n        if (type < 6) $.get(actions + 'getdata&type=' + type, function (r) {\r\n            action.empty();\r\n            $.each(JSON.parse(r).ReturnValues.Items, function (i, item) { action.append($('<option/>').val(item.id).html(item.name)); });\r\n            if (action.attr('data-selected')) action.val(action.attr('data-selected'));\r\n        }, 'text');\r\n    }\r\n    function collect() {\r\n        $('input.agents, input.teams').each(function () {\r\n            var list = {};\r\n            $(this).prev('table').find('.selected tbody tr').each(function (i) { list[i] = { id: +$(this).attr('data-id'), editAllowed: $(this).find('.allowEdit').is(':checked') }; });\r\n            $(this).val(JSON.stringify(list));\r\n        });\r\n    }\r\n    $(document).on('change', '.actiontype', function () { fillAction($(this)); });\r\n    $(document).on('change', '.allowEdit', collect);\r\n    $(document).on('click', '.available tbody tr', function () { $(this).toggleClass('ui-state-highlight'); });\r\n    $(document).on('click', '.selectitem', function () {\r\n        $(this).closest('tr').find('.available tr.ui-state-highlight').removeClass('ui-state-highlight').append('<td><input type=\"checkbox\" class=\"allowEdit\"/></td>').appendTo($(this).closest('tr').find('.selected tbody'));\r\n        collect();\r\n        return false;\r\n    });\r\n    $(document).on('click', '.selected tbody td.name', function () {\r\n        var row = $(this).closest('tr');\r\n        row.find('td:last').remove();\r\n        row.appendTo(row.closest('.agentselect, .teamselect').find('.available tbody'));\r\n        collect();\r\n    });\r\n    $(document).on('click', '#addCondition', function () {\r\n        var n = +$('#nrofconditions').val() + 1, row = renumber($('#conditiontr').clone().removeAttr('id'), n);\r\n        row.find('input').val('');\r\n        row.find('.removeCondition').show();\r\n        $('#conditiontr').parent().append(row);\r\n        $('#nrofconditions').val(n);\r\n        return false;\r\n    });\r\n    $(document).on('click', '#addAction', function () {\r\n        var n = +$('#nrofactions').val() + 1, first = $('#actiontr, #actiontemplate').first();\r\n        var row = renumber(first.clone().removeAttr('id').show(), n);\r\n        row.find('.removeAction').show();\r\n        row.find('.selected tbody').empty();\r\n        first.parent().append(row);\r\n        $('#nrofactions').val(n);\r\n        fillAction(row.find('.actiontype'));\r\n        collect();\r\n        return false;\r\n    });\r\n    $(document).on('click', '.removeCondition, .removeAction', function () {\r\n        $(this).closest('tr').remove();\r\n        collect();\r\n        return false;\r\n    });\r\n    $(function () { $('.actiontype:visible').each(function () { fillAction($(this)); }); collect(); });\r\n</script>\r\n");
            
            #line default
            #line hidden
            // Renders container child 5. The script relies on its #conditiontr, #nrofconditions,
            // #nrofactions and #actiontr or #actiontemplate elements, plus the .available and
            // .selected tables that come just before each input.agents or input.teams.
            parameterContainer.Controls[5].RenderControl(__w);
            
            #line 160721 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// Written after the control so the markup that follows starts on its own line.
__w.Write("\r\n\r\n");
            
            #line default
            #line hidden
            
            #line 160725 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"


            }
            else if (!IsPostBack && Request["action"] == "editrule")
            {
                
            #line default
            #line hidden
            
            #line 160792 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// Edit-rule branch: the script is the same as in the add-rule branch, with extra images, icons and
// scripts path variables, and it renders container child 6.
__w.Write("<script type=\"text/javascript\">\r\n    var root = '");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 161569 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("';\r\n    var images = '");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 162701 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/';\r\n    var icons = '");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 164559 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("helpdesk/icons/';\r\n    var scripts = '");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 173380 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// fillAction reads the select's value as a string. '6' shows the task block and '7' the follow-up
// block. The comparison type < 6 converts it to a number, so for '3' the .actionaction select is
// shown and filled from getdata&type=3, and the data-selected value is then restored. For '10' no
// request is made. collect writes each selected list as an object keyed by row index: for rows
// with data-id 12 (checked) and 7, it writes
// {"0":{"id":12,"editAllowed":true},"1":{"id":7,"editAllowed":false}}. A row without data-id gives
// NaN, which JSON writes as null.
__w.Write("js/';\r\n    function checksum(value) {\r\n        var digits = '';\r\n        for (var i = 0; i < value.length; i++) digits += value.charCodeAt(i);\r\n        var number = parseFloat(digits) / 15;\r\n        var sum = (isFinite(number) ? String(number).toUpperCase() : digits).replace(/[.,]/g, '');\r\n        return sum.length > 10 ? sum.substring(0, 10) : sum;\r\n    }\r\n    $(document).on('change keyup', '#name, #conditiontext1', function () { $('#chksm').val(checksum($('#name').val() + ($('#conditiontext1').val() || ''))); });\r\n    $(function () { $('#name').change(); });\r\n    var actions = root + 'configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=';\r\n    function renumber(row, n) {\r\n        row.find('[name], [id], label[for]').each(function () {\r\n            var element = $(this);\r\n            $.each(['name', 'id', 'for'], function (i, attribute) {\r\n                var value = element.attr(attribute);\r\n                if (value && /\\d+$/.test(value)) element.attr(attribute, value.replace(/\\d+$/, n));\r\n            });\r\n        });\r\n        return row;\r\n    }\r\n    function fillAction(select) {\r\n        var type = select.val(), cell = select.closest('td'), action = cell.find('.actionaction');\r\n        cell.find('.taskconstruction').toggle(type == '6');\r\n        cell.find('.followupconstruction').toggle(type == '7');\r\n        action.toggle(type < 6);\r\n        if (type < 6) $.get(actions + 'getdata&type=' + type, function (r) {\r\n            action.empty();\r\n            $.each(JSON.parse(r).ReturnValues.Items, function (i, item) { action.append($('<option/>').val(item.id).html(item.name)); });\r\n            if (action.attr('data-selected')) action.val(action.attr('data-selected'));\r\n        }, 'text');\r\n    }\r\n    function collect() {\r\n        $('input.agents, input.teams').each(function () {\r\n            var list = {};\r\n            $(this).prev('table').find('.selected tbody tr').each(function (i) { list[i] = { id: +$(this).attr('data-id'), editAllowed: $(this).find('.allowEdit').is(':checked') }; });\r\n            $(this).val(JSON.stringify(list));\r\n        });\r\n    }\r\n    $(document).on('change', '.actiontype', function () { fillAction($(this)); });\r\n    $(document).on('change', '.allowEdit', collect);\r\n    $(document).on('click', '.available tbody tr', function () { $(this).toggleClass('ui-state-highlight'); });\r\n    $(document).on('click', '.selectitem', function () {\r\n        $(this).closest('tr').find('.available tr.ui-state-highlight').removeClass('ui-state-highlight').append('<td><input type=\"checkbox\" class=\"allowEdit\"/></td>').appendTo($(this).closest('tr').find('.selected tbody'));\r\n        collect();\r\n        return false;\r\n    });\r\n    $(document).on('click', '.selected tbody td.name', function () {\r\n        var row = $(this).closest('tr');\r\n        row.find('td:last').remove();\r\n        row.appendTo(row.closest('.agentselect, .teamselect').find('.available tbody'));\r\n        collect();\r\n    });\r\n    $(document).on('click', '#addCondition', function () {\r\n        var n = +$('#nrofconditions').val() + 1, row = renumber($('#conditiontr').clone().removeAttr('id'), n);\r\n        row.find('input').val('');\r\n        row.find('.removeCondition').show();\r\n        $('#conditiontr').parent().append(row);\r\n        $('#nrofconditions').val(n);\r\n        return false;\r\n    });\r\n    $(document).on('click', '#addAction', function () {\r\n        var n = +$('#nrofactions').val() + 1, first = $('#actiontr, #actiontemplate').first();\r\n        var row = renumber(first.clone().removeAttr('id').show(), n);\r\n        row.find('.removeAction').show();\r\n        row.find('.selected tbody').empty();\r\n        first.parent().append(row);\r\n        $('#nrofactions').val(n);\r\n        fillAction(row.find('.actiontype'));\r\n        collect();\r\n        return false;\r\n    });\r\n    $(document).on('click', '.removeCondition, .removeAction', function () {\r\n        $(this).closest('tr').remove();\r\n        collect();\r\n        return false;\r\n    });\r\n    $(function () { $('.actiontype:visible').each(function () { fillAction($(this)); }); collect(); });\r\n</script>\r\n");
            
            #line default
            #line hidden
            // On ready only visible .actiontype selects are filled, so a hidden action template is
            // skipped until #addAction clones and shows it. A moved-back row loses its last cell
            // before it is appended to .available, so the allowEdit checkbox added by .selectitem
            // is not carried back. #addAction also empties the clone's .selected rows, so agents
            // picked in the source row are not copied.
            parameterContainer.Controls[6].RenderControl(__w);
            
            #line 227534 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// Two line breaks follow the rule editor's markup.
__w.Write("\r\n\r\n");
            
            #line default
            #line hidden
            
            #line 227538 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"


            }
            else if (!IsPostBack && Request["action"] == "addautomaticclose")
            {
                
            #line default
            #line hidden
            
            #line 227614 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// Add-automatic-close branch: fills the state and type checkbox lists for auto-close, then renders
// container child 7.
__w.Write("<script type=\"text/javascript\">\r\n    var images = '");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 229269 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/';\r\n    var actions = '");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 230188 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// actions carries the page path up to "action=", the same way as in the template scripts, and is
// used by both lookups below.
__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=';\r\n    var icons = '");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 230841 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// This script defines no fillPriorities, so the typeof check in the shared change handler keeps a
// type change from calling a missing function. For #mail1, substring(4) gives '1', so checking the
// box shows #message1 and hides #m1placeholder. A .closependingtag click appends the link's own
// text to the textarea in the previous table row. After the types load, .autoclosetypes is shown.
__w.Write("helpdesk/icons/';\r\n    var fields = { tstates: 'shownstates', ttypes: 'showntypes', tpriorities: 'shownpriorities' };\r\n    function fill(table, r) {\r\n        var chosen = ',' + $('#' + fields[table.substring(1)]).val() + ',';\r\n        $(table).empty();\r\n        $.each(JSON.parse(r).AddedRows || [], function (i, row) {\r\n            $(table).append('<tr><td><label><input type=\"checkbox\" value=\"' + row[0] + '\"' + (chosen.indexOf(',' + row[0] + ',') > -1 ? ' checked=\"checked\"' : '') + '/>&nbsp;' + $('<div/>').text(row[1]).html() + '</label></td></tr>');\r\n        });\r\n        pick(table);\r\n    }\r\n    function pick(table) {\r\n        $('#' + fields[table.substring(1)]).val($(table + ' input:checked').map(function () { return this.value; }).get().join(','));\r\n    }\r\n    $(document).on('change', '#tstates input, #ttypes input, #tpriorities input', function () {\r\n        var table = '#' + $(this).closest('table').attr('id');\r\n        pick(table);\r\n        if (table == '#tstates') fillTypes(); else if (table == '#ttypes' && typeof fillPriorities == 'function') fillPriorities();\r\n    });\r\n    $(document).on('click', '#selectallstates, #selectalltypes', function () {\r\n        $(this.id == 'selectallstates' ? '#tstates input' : '#ttypes input').prop('checked', true).first().change();\r\n        return false;\r\n    });\r\n    $(document).on('change', '#mail1, #mail2', function () {\r\n        var n = this.id.substring(4);\r\n        $('#message' + n).toggle(this.checked);\r\n        $('#m' + n + 'placeholder').toggle(!this.checked);\r\n    });\r\n    $(document).on('click', '.closependingtag', function () {\r\n        var area = $(this).closest('tr').prev().find('textarea');\r\n        area.val(area.val() + $(this).text());\r\n        return false;\r\n    });\r\n    function fillStates() {\r\n        $.get(actions + 'acunfilledstates', function (r) { fill('#tstates', r); fillTypes(); }, 'text');\r\n    }\r\n    function fillTypes() {\r\n        $.get(actions + 'actypesnotinstate&stateid=' + $('#shownstates').val(), function (r) { fill('#ttypes', r); $('.autoclosetypes').show(); }, 'text');\r\n    }\r\n    $(function () { fillStates(); });\r\n</script>\r\n");
            
            #line default
            #line hidden
            // Renders container child 7, whose markup must contain #tstates, #ttypes, the shown*
            // hidden fields, the mail checkboxes and the .closependingtag links targeted above.
            parameterContainer.Controls[7].RenderControl(__w);
            
            #line 239380 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// A line break follows the control.
__w.Write("\r\n");
            
            #line default
            #line hidden
            
            #line 239382 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"


            }
            else if (!IsPostBack && Request["action"] == "alterautoclosetypes")
            {
                
            #line default
            #line hidden
            
            #line 239464 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// Alter-auto-close-types branch: document ready calls fillStates, which calls fill. fill is
// declared later in the same script block, but function declarations are hoisted, so it already
// exists when the callback runs.
__w.Write("\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function ()" +
    " {\r\n        fillStates();\r\n    });\r\n\r\n    function fillStates() {\r\n  " +
    "      $.get(\'");
            
            #line default
            #line hidden
            
            #line 239614 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 239639 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=acunfilledstates" +
    "&origid=");
            
            #line default
            #line hidden
            
            #line 239724 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// origid carries the HTML-encoded id of the request into the state lookup.
__w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
            
            #line default
            #line hidden
            
            #line 239744 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("', function (r) { fill('#tstates', r); fillTypes(); }, 'text');\r\n    }\r\n\r\n    function fillTypes() {\r\n        $.get('");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 240586 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=actypesnotinstate" +
    "&stateid=\' + $(\'#shownstates\').val() + \'&origid=");
            
            #line default
            #line hidden
            
            #line 240712 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// The type lookup sends the checked state ids from #shownstates and the same origid.
__w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
            
            #line default
            #line hidden
            
            #line 240732 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// .autoclosetypes is shown only once the types response has filled #ttypes.
__w.Write("', function (r) { fill('#ttypes', r); $('.autoclosetypes').show(); }, 'text');\r\n    }\r\n    var images = '");
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 241272 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
// The shared fill, pick and select-all code is the same as in the add-automatic-close branch.
// There is no fillPriorities here either, so the typeof guard again stops a type change from going
// further.
__w.Write("images/';\r\n    var fields = { tstates: 'shownstates', ttypes: 'showntypes', tpriorities: 'shownpriorities' };\r\n    function fill(table, r) {\r\n        var chosen = ',' + $('#' + fields[table.substring(1)]).val() + ',';\r\n        $(table).empty();\r\n        $.each(JSON.parse(r).AddedRows || [], function (i, row) {\r\n            $(table).append('<tr><td><label><input type=\"checkbox\" value=\"' + row[0] + '\"' + (chosen.indexOf(',' + row[0] + ',') > -1 ? ' checked=\"checked\"' : '') + '/>&nbsp;' + $('<div/>').text(row[1]).html() + '</label></td></tr>');\r\n        });\r\n        pick(table);\r\n    }\r\n    function pick(table) {\r\n        $('#' + fields[table.substring(1)]).val($(table + ' input:checked').map(function () { return this.value; }).get().join(','));\r\n    }\r\n    $(document).on('change', '#tstates input, #ttypes input, #tpriorities input', function () {\r\n        var table = '#' + $(this).closest('table').attr('id');\r\n        pick(table);\r\n        if (table == '#tstates') fillTypes(); else if (table == '#ttypes' && typeof fillPriorities == 'function') fillPriorities();\r\n    });\r\n    $(document).on('click', '#selectallstates, #selectalltypes', function () {\r\n        $(this.id == 'selectallstates' ? '#tstates input' : '#ttypes input').prop('checked', true).first().change();\r\n        return false;\r\n    });\r\n</script>\r\n");
            
            #line default
            #line hidden
            // Renders container child 8, the last branch's control, after the script that fills
            // its checkbox tables.
            parameterContainer.Controls[8].RenderControl(__w);
            
            #line 246165 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("\r\n");
            
            #line default
            #line hidden
            
            #line 246167 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"


            }
            
            #line default
            #line hidden
        }
    }
}

#pragma warning restore 1591
