/*
 * Builds the All Assets page: a side menu of asset actions, a table head with filters and sorting,
 * and a script that fills the table body from AssetActions.aspx 100 rows at a time. The page runs
 * inside main.master. The first render method fills the head placeholder with the script and
 * styles, and the second fills the main placeholder with the menu and table. The server decides
 * which links, columns, options and editing behaviour appear, from the user's permissions, the
 * licence, the edit query value and lookup tables held by the Assets base class, and writes them
 * into the markup and script as literals. In the browser, selection, actions, inline editing,
 * paging, sorting and ping all run through the functions of that one script.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.XPath;
    
    
    /// <summary>
    /// The page class for ~/Assets.aspx, serving requests as its own HTTP handler. It extends
    /// Assets, whose members licensedAssets, states, assettypes, scanservers, CustomTypesTable,
    /// multipleScanservers and showMassEditInfo the render methods read.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class assets_aspx : Assets, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set once the first instance has recorded the file dependencies, so the list below is
        /// built once per process and shared by every later instance.
        /// </summary>
        static bool @__initialized;
        
        static object @__stringResource;
        
        /// <summary>
        /// The dependency set for the page markup, the master page and their code files;
        /// FrameworkInitialize attaches it to each instance.
        /// </summary>
        static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public assets_aspx() {
            // The page's app-relative path, set before anything resolves URLs against the page.
            this.AppRelativeVirtualPath = "~/Assets.aspx";
            // Only the first construction builds the dependency list; later instances reuse the
            // static value.
            if ((@__initialized == false)) {
                @__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                        "~/Assets.aspx",
                        "~/main.master",
                        "~/main.master.cs",
                        "~/Assets.aspx.cs"});
                @__initialized = true;
            }
            // Sets the request's script timeout, which ASP.NET counts in seconds, each time an
            // instance is built.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            // Makes the head placeholder render through __RenderContent1 instead of through child
            // controls, so that method writes all of the head content as text.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Writes the head content: the title, two script includes, the client script and the page
        /// styles. Server values are spliced in as the text is written, so the script a browser
        /// gets already differs by licence, edit mode, permission, scan server count and the rows
        /// of the lookup tables.
        /// </summary>
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Counter for the loop that writes the 20 custom-field cell statements into getReport.
            int i;
            @__w.Write("\r\n<title> Lansweeper | All Assets</title>\r\n<script src=\"");
            // Adds the web version as the script URL's query string, so a changed version gives a
            // different URL than the one a browser already holds.
            @__w.Write(base.ResolveUrl("~/js/JSON2.js?" + GARTATRO.General.GetWebversion(false)));
            @__w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\r\n<script src=\"js/jquery" +
                    ".maskedinput-1.3.min.js?");
            @__w.Write(HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            @__w.Write("\" type=\"text/javascript\"></script>\r\n<script type=\"text/javascript\">\r\n    window.proceed = 1;\r\n    ");
            // When the licence reports more assets than licensedAssets allows, proceed becomes 0.
            // The rescan action, each row's rescan link and a warning icon in the title all read
            // this value.
            if (GARTATRO.User.Current().License.AboveAssetLimit(licensedAssets))
            {
                @__w.Write("\r\n            window.proceed = 0;\r\n        ");
            }
            // getSelected maps each selected row's id to its data-server value, or to an empty
            // string when the row has none; for example {"12": "SRV1"}. A row click toggles
            // selection unless it hits a link, input or select, or an editable cell while editing
            // is 'True'. actionDialog adds its hidden field during the capture phase of submit, so
            // the field is in the form before the form's own submit handling reads it. Add To
            // Group, Add Relations and Mass Edit open their form with the selection JSON, delete
            // asks first, rescan is refused when proceed is 0, and any other action posts at once.
            @__w.Write("\r\n    var editing;\r\n    // the selected rows' assets: {AssetID: its scanning server}\r\n    function getSelected() {\r\n        var ids = {};\r\n        $('#assetsbody tr.selectedrow').each(function () { ids[$(this).attr('id')] = $(this).attr('data-server') || ''; });\r\n        return ids;\r\n    }\r\n    $(document).on('click', '#assetsbody tr', function (e) {\r\n        if ($(e.target).closest('a, input, select').length || (editing == 'True' && $(e.target).closest('.editCustom').length)) return;\r\n        $(this).toggleClass('selectedrow');\r\n    });\r\n    // the dialog of the link's form, sent with the selected assets in field; its answer goes to callback\r\n    function actionDialog(link, field, value, callback) {\r\n        var dialog = StandardDialog(link.attr('href'), link.text(), callback);\r\n        dialog[0].addEventListener('submit', function (e) {\r\n            $('<input type=\"hidden\"/>').attr('name', field).val(value).appendTo(e.target);\r\n        }, true);\r\n    }\r\n    // the actions: rescan, Wake On Lan and delete send the selected assets to their link, the others open its form\r\n    $(document).on('click', '.assetaction', function (e) {\r\n        e.preventDefault();\r\n        var link = $(this), ids = getSelected(), action = link.attr('data-action');\r\n        var fields = { addtogroup: 'AddToGroup', addrelation: 'AddRelation(s)', assetfieldschange: 'ChangeField(s)' };\r\n        if ($.isEmptyObject(ids)) CustomAlert('Select one or more assets first.', link.text(), 'warning');\r\n        else if (action == 'rescan' && window.proceed == 0) CustomAlert('You have more assets than your licence allows.', link.text(), 'warning');\r\n        else if (fields[action]) actionDialog(link, fields[action], JSON.stringify(ids), action == 'assetfieldschange' ? massChanged : function (data) {\r\n            if (action == 'addrelation' && data != 'ok') CustomAlert(data, link.text(), 'warning');\r\n            else getReport(link.text() + ' done.');\r\n        });\r\n        else if (action == 'delete') CustomConfirm('Delete the selected assets?', function (ok) { if (ok) sendAction(link, ids); });\r\n        else sendAction(link, ids);\r\n    });\r\n    function sendAction(link, ids) {\r\n        $('#totalassets').html('<img src=\"");
            // The path prefix goes before every image and page path written into the script and
            // markup.
            @__w.Write(GARTATRO.General.PathPrefix());
            // sendAction shows the busy image in the count, posts the selection as AssetIDS and
            // reloads the current page with the message '<link text> done.'. The QR links send
            // only the ids, as a JSON array in the field Ok. They expect a JSON answer that has
            // either Error with Emsg or items by index that become QRCodes.aspx query values.
            @__w.Write("images/indicator.gif\" alt=\"\"/>');\r\n        $.post(link.attr('href'), { AssetIDS: JSON.stringify(ids) }, function () { getReport(link.text() + ' done.'); });\r\n    }\r\n    // QR codes of the selected assets: the form's answer opens their labels\r\n    $(document).on('click', '.qrprevent', function (e) {\r\n        e.preventDefault();\r\n        var link = $(this), ids = $.map(getSelected(), function (server, id) { return id; });\r\n        if (ids.length == 0) { CustomAlert('Select one or more assets first.', link.text(), 'warning'); return; }\r\n        actionDialog(link, 'Ok', JSON.stringify(ids), function (data) {\r\n            var r = JSON.parse(data);\r\n            if (r.Error) CustomAlert(r.Emsg, link.text(), 'warning');\r\n            else if (link.attr('id') == 'qrcode') window.open('");
            @__w.Write(GARTATRO.General.PathPrefix());
            // For the JPG link (id qrcode), items 0 to 3 of the answer become typeselect, color,
            // sizeselect and showname, with single=1.
            @__w.Write("QRCodes.aspx?single=1&typeselect=' + r[0] + '&color=' + r[1] + '&sizeselect=' + r[2] + '&showname=' + r[3]);\r\n            else window.open('");
            @__w.Write(GARTATRO.General.PathPrefix());
            // For the PDF link, items 0, 2 and 3 become typeselect, ToAppend (URI-encoded) and
            // color; item 1 is not read. massChanged shows an error answer and stops, and
            // otherwise reloads the rows with a completion message.
            @__w.Write("QRCodes.aspx?typeselect=' + r[0] + '&ToAppend=' + encodeURIComponent(r[2]) + '&color=' + r[3]);\r\n        });\r\n    });\r\n    // after a mass change of the assets' fields (an error answer is shown, nothing reloaded)\r\n    function massChanged(data) {\r\n        var r = JSON.parse(data);\r\n        if (r.Error) { CustomAlert(r.Emsg, 'Mass Edit Assets', 'warning'); return; }\r\n        $('#totalassets').html('<img src=\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/indicator.gif\" alt=\"\"/>');\r\n        getReport('Mass change completed.');\r\n    }\r\n    $(function () {\r\n        ");
            // After a mass edit (edit=1), the first load reports completion and skips the image
            // preload. Otherwise the first load shows no message and the five ping images are
            // requested once, so the later swaps in pingassets find them already loaded.
            if (Request["edit"] != null && Request["edit"] == "1") 
            { 
                @__w.Write("\r\n                                    getReport(\"Mass change completed.\");\r\n                                ");
            }
            else
            {
                @__w.Write("\r\n        getReport('');\r\n        // the images of the ping's answers\r\n        $.each([\'");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("images/ok.png', '");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("images/nok.png', '");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("images/orange.png', '");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("images/indicator.gif', '");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("images/neutral.png'], function (n, src) { new Image().src = src; });\r\n        ");
            }
            // relationField reuses the form's field of that name or appends a hidden one. Picking
            // an asset and then a user therefore overwrites assetOrUser and assetOrUserData
            // instead of adding a second copy of each.
            @__w.Write("\r\n    });\r\n    // the other end of a relation in the form of Add Relations: an asset or a user\r\n    function relationField(name, value) {\r\n        var field = $('#frmAddRelation [name=\"' + name + '\"]');\r\n        if (field.length == 0) field = $('<input type=\"hidden\"/>').attr('name', name).appendTo('#frmAddRelation');\r\n        field.val(value);\r\n    }\r\n    $(document).on('click', '#selectAssetForRelation', function (e) {\r\n        e.preventDefault();\r\n        StandardDialog('");
            @__w.Write(GARTATRO.General.PathPrefix());
            // The asset picker answers with a JSON array: item 0 is the asset id, 1 its name and 2
            // its icon file. assetOrUser becomes '1' and assetOrUserData becomes the id.
            @__w.Write("AssetActions.aspx?action=selectasset&append=1&type=relation\', \"Select asset\", function (data) {\r\n" +
                    "                var dat = JSON.parse(data);\r\n                $(\'#selectedForRelation\').html(\'<img width=\"10\" height=\"10\" src=\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/\' + dat[2] + \'\" alt=\"\"/>\' + \'&nbsp;<a style=\"color: #003399;\" class=\"popup\" rel=\"\' + dat[0] + \'\" href=\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("asset.aspx?AssetID=' + dat[0] + '\">' + dat[1] + '</a>');\r\n                relationField('assetOrUser', '1');\r\n                relationField('assetOrUserData', dat[0]);\r\n            });\r\n    });\r\n    $(document).on('click', '#selectUserForRelation', function (e) {\r\n        e.preventDefault();\r\n        StandardDialog('");
            @__w.Write(GARTATRO.General.PathPrefix());
            // The user picker's array has the user name at 0, the shown text at 1 and the domain
            // at 2. assetOrUser becomes '0' and assetOrUserData joins name and domain with '|||',
            // as in 'name|||domain'.
            @__w.Write("AssetActions.aspx?action=selectuser&append=1\', \"Select user\", function (data) {\r\n" +
                    "                var dat = JSON.parse(data);\r\n                $(\'#selectedForRelation\').html(\'<img width=\"10\" height=\"10\" src=\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/users.png\" alt=\"\"/>\' +\r\n                \'&nbsp;<a style=\"color: #0084B4;\" href=\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            // A second ready handler puts a warning icon on the title when proceed is 0.
            @__w.Write("user.aspx?username=' + encodeURIComponent(dat[0]) + '&userdomain=' + encodeURIComponent(dat[2]) + '\">' + dat[1] + '</a>');\r\n                relationField('assetOrUser', '0');\r\n                relationField('assetOrUserData', dat[0] + '|||' + dat[2]);\r\n            });\r\n    });\r\n    $(function () {\r\n        if (window.proceed == 0) $('#reptitle').append(' <img src=\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/warning.png\" alt=\"\" title=\"You have more assets than your licence allows.\"/>');\r\n        ");
            // The mass edit info dialog opens on load only in edit mode and only when
            // showMassEditInfo is set.
            if (Request["edit"] != null && Request["edit"] == "1" && showMassEditInfo)
            {
                @__w.Write("\r\n            StandardDialog(\'");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("AssetActions.aspx?action=masseditinfo\', \"Mass edit info\", function (data) {});\r\n        ");
            }
            @__w.Write("\r\n    });\r\n    editing = '");
            // editing holds the text of a bool: 'True' only for edit=1 together with the EditData
            // permission, and 'False' otherwise. The client code compares against exactly these
            // strings.
            @__w.Write(HttpUtility.HtmlEncode((object)(Request["edit"] != null && Request["edit"].ToString() == "1" && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditData))));
            // Page, sort column and direction are shared by getReport, getAssetsUrl and the head's
            // click handlers. Each answer row val is an array: val[0] is the asset id, used as the
            // row id; val[66] is its scan server, kept in data-server for getSelected; val[1] and
            // val[2] are its icon and name. The count cell shows Emsg followed by the message
            // passed in.
            @__w.Write("';\r\n    var assetsPage = 1, assetsOrder = 1, assetsDir = 'asc';\r\n    // the list's rows: AssetActions.aspx?action=getallassets with the filters of the head's inputs, 100 a page\r\n    function getReport(message) {\r\n        $.getJSON(getAssetsUrl(), function (data) {\r\n            if (data.Error) { CustomAlert(data.Emsg, 'Assets', 'warning'); return; }\r\n            $('#totalassets').text('(' + data.Emsg + ') ' + (message || ''));\r\n            var rows = '', teller = 0;\r\n            $.each(data.AddedRows, function (n, val) {\r\n                var j = 0, div1 = '<div>', div2 = '</div>';\r\n                teller++;\r\n                var row = \"<tr id=\\\"\" + val[0] + \"\\\" data-server=\\\"\" + val[66] + \"\\\"><td><img width=\\\"16\\\" height=\\\"16\\\" src=\\\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/\" + val[1] + \"\\\" alt=\\\"\\\"/> <a class=\\\"popup\\\" rel=\\\"\" + val[0] + \"\\\" href=\\\"asset.aspx?AssetID=\" + val[0] + \"\\\">\" + val[2] + \"</a></td>\";\r\n                row += \"<td><a href=\\\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            // The type cell shows val[3] and passes val[57] to the report as @devicetype. The
            // domain cell that follows uses val[4] both as text and as filter.
            @__w.Write("Report/report.aspx?det=Web50getdevicebytype&title=All%20\" + val[3] + \"%20assets%20&@devicetype=\" + val[57] + \"\\\">\" + val[3] + \"</a></td>\";\r\n" +
                    "                            row += \"<td><a href=\\\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("Report/report.aspx?det=Web50getdomain&title=Computers%20in%20domain%20\" + encodeURIComponent(val[4]) + \"&@domain=\" + encodeURIComponent(val[4]) + \"\\\">\" + val[4] + \"</a></td>\";\r\n                row += \"<td><a href=\\\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            // The last-user cell uses val[68] and val[69] as user name and domain and shows
            // val[70]. Cells for head columns 5 to 30 come from val[5] to val[30], so k equals the
            // data-col of the column above; k 12 is State, marked editable by field name. val[67]
            // fills column 31. The rescan and edit links are kept in last and appended after the
            // custom and optional cells.
            @__w.Write("user.aspx?username=\" + encodeURIComponent(val[68]) + \"&userdomain=\" + encodeURIComponent(val[69]) + \"\\\">\" + val[70] + \"</a></td>\";\r\n                for (var k = 5; k < 31; k++) row += (k == 12 ? \"<td class=\\\"editCustom\\\" data-field=\\\"State\\\">\" : \"<td>\") + val[k] + \"</td>\";\r\n                row += \"<td>\" + val[67] + \"</td>\";\r\n                var last = \"<td><a class=\\\"rescan\\\" href=\\\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("rescan.aspx?scantarget=\" + val[0] + \"&type=2&scanserver=\" + encodeURIComponent(val[66]) + \"\\\"><img src=\\\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("actions/fullscan.png\\\" width=\\\"16\\\" height=\\\"16\\\" alt=\\\"Rescan\\\" title=\\\"Rescan\\\"/></a> <a href=\\\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("editasset.aspx?AssetID=\" + val[0] + \"\\\"><img src=\\\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/edit.png\\\" width=\\\"16\\\" height=\\\"16\\\" alt=\\\"Edit\\\" title=\\\"Edit\\\"/></a></td>\";");
            // This statement is written 20 times with i as a literal, one per custom field. For i
            // = 3 the cell id is 'editField' + teller + 'ee3' and the cell shows val[35]. The
            // custom values span val[32] to val[51] and match the 20 custom head columns; teller
            // counts rows from 1, so ids differ between rows.
            for (i = 0; i < 20; i++)
            {
                @__w.Write("\r\n                            row += \"<td id=\\\"editField\" + teller + \"ee\" + ");
                @__w.Write(HttpUtility.HtmlEncode((object)i));
                @__w.Write(" + \"\\\" class=\'editCustom fieldpositioning\'>\" + div1 + val[32 + ");
                @__w.Write(HttpUtility.HtmlEncode((object)i));
                @__w.Write(" ] + div2 + \"</td>\";  \r\n                        ");
            }
            // j starts at 0 in each row, so this cleanup cell, holding val[65], always gets the
            // suffix ea0. With a single scan server it also gets lastCustom, since no scanserver
            // cell follows it.
            @__w.Write("\r\n\r\n                        row += \"<td id=\\\"editField\" + teller + \"ea\" + j++ + \"\\\" class=\'editCustom fieldpositioning ");
            @__w.Write(multipleScanservers ? "" : "lastCustom");
            @__w.Write("\'>\" + val[65] + \"</td>\";\r\n                        ");
            // With more than one scan server, a scanserver cell follows: a rescan link outside
            // editing, and an editable cell named Scanserver while editing.
            if (multipleScanservers)
            {
                @__w.Write("\r\n                            if (editing == \'False\') {\r\n                                row += \"<td><a href=\\\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("rescan.aspx?scantarget=\" + val[0] + \"&type=2&scanserver=\" + encodeURIComponent(val[66]) + \"\\\">\" + val[66] + \"</a></td>\";\r\n                            } else row += \"<td class=\\\"editCustom\\\" data-field=\\\"Scanserver\\\">\" + val[66] + \"</td>\";\r\n                        ");
            }
            // Next shows only when a full page of 100 rows came back, and previous only after page
            // 1. For example, 250 matching assets give pages of 100, 100 and 50, and next hides on
            // the third. An empty answer replaces the body with a message whose link keeps edit=1.
            @__w.Write("\r\n                rows += row + last + \"</tr>\";\r\n            });\r\n            $('#assetsbody').html(rows);\r\n            $('#assetsnext').toggle(data.AddedRows.length == 100);\r\n            $('#assetsprev').toggle(assetsPage > 1);\r\n            if (data.AddedRows.length == 0) $('#assetsbody').html('<tr><td colspan=\"53\">No assets found. Click <a href=\"Assets.aspx");
            @__w.Write(HttpUtility.HtmlEncode(base.Request["edit"] == "1" ? "?edit=1" : ""));
            @__w.Write("\">here</a> to remove filters.</td></tr>\');\r\n\r\n                ");
            // The click handlers are bound to the new cells after every load, because html() above
            // replaces every row and the old bindings go with it. Without edit=1 and the EditData
            // permission, no cell becomes editable.
            if (Request["edit"] != null && Request["edit"] == "1" && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditData))
            { 
                @__w.Write("\r\n                    $(\'.editCustom\').click(editCustom);\r\n                    $(\'.editCustom\').attr(\'title\', \'Click to edit\');\r\n                ");
            }
            // editCustom takes the field from the cell's data-field, or from the head cell at the
            // same index in the first head row, and takes the type from that head cell, with '0'
            // as default. A cell that already holds an editor is left alone. Type '2' opens a date
            // picker that saves on close, using the date format and first weekday the server
            // writes in for the current user.
            @__w.Write("\r\n        });\r\n    }\r\n    // editing mode: a click on a cell edits its field (AssetActions.aspx?action=editcustomfield)\r\n    function editCustom() {\r\n        var childElement = $(this), head = $('#reptablehead tr:first th').eq(childElement.index());\r\n        var field = childElement.attr('data-field') || head.attr('data-field'), type = head.attr('data-type') || '0';\r\n        if (childElement.find('.editor').length) return;\r\n        var items = '', editor;\r\n        if (type == '2') {\r\n            editor = $('<input type=\"text\" class=\"editor\"/>').val(childElement.text());\r\n            childElement.html(editor);\r\n            editor.datepicker({ dateFormat: '");
            @__w.Write(GARTATRO.User.Current().JDateFormat);
            @__w.Write("\', firstDay: \'");
            @__w.Write(GARTATRO.User.Current().Firstdayofweek);
            @__w.Write("', onClose: function () { saveField(childElement, field, type, editor.val()); } }).focus();\r\n            return;\r\n        }\r\n        if (field == 'State') {");
            // State options come from the states table, skipping rows with an empty State. The
            // current value is preselected by comparing the cell's HTML with each name.
            foreach (System.Data.DataRow f in states.Rows)
            {
                if (f["State"].ToString() == "") continue;
                @__w.Write("\r\n                items += \'<option value=\"");
                @__w.Write(HttpUtility.HtmlEncode(f["State"]));
                @__w.Write("\" \' + (childElement.html() == \'");
                // Line breaks are taken out of the name because it is written inside a
                // single-quoted script string, where a raw line break would end the script with a
                // syntax error.
                @__w.Write(HttpUtility.HtmlEncode(f["Statename"].ToString().Replace("\r\n", "").Replace("\n", "").Replace("\r", "")));
                @__w.Write("\' ? \'selected=\"selected\"\' : \'\') + \'>");
                @__w.Write(HttpUtility.HtmlEncode(f["Statename"].ToString().Replace("\r\n", "").Replace("\n", "").Replace("\r", "")));
                @__w.Write("</option>\';\r\n                ");
            }
            @__w.Write("\r\n        } else if (field == 'Assettype') {");
            // Asset type options follow the same pattern from assettypes, skipping rows without a
            // type name.
            foreach (System.Data.DataRow g in assettypes.Rows)
            {
                if (g["AssetTypename"].ToString() == "") continue;
                @__w.Write("\r\n                items += \'<option value=\"");
                @__w.Write(HttpUtility.HtmlEncode(g["AssetType"]));
                @__w.Write("\" \' + (childElement.html() == \'");
                @__w.Write(HttpUtility.HtmlEncode(g["AssetTypename"].ToString().Replace("\r\n", "").Replace("\n", "").Replace("\r", "")));
                @__w.Write("\' ? \'selected=\"selected\"\' : \'\') + \'>");
                @__w.Write(HttpUtility.HtmlEncode(g["Assettypename"].ToString().Replace("\r\n", "").Replace("\n", "").Replace("\r", "")));
                @__w.Write("</option>\';\r\n                ");
            }
            @__w.Write("\r\n        } else if (field == 'Scanserver') {");
            // Scan server options use the server name as value, as comparison text and as label,
            // and no row is skipped.
            foreach (System.Data.DataRow h in scanservers.Rows)
            {
                @__w.Write("\r\n                items += \'<option value=\"");
                @__w.Write(HttpUtility.HtmlEncode(h["Servername"]));
                @__w.Write("\" \' + (childElement.html() == \'");
                @__w.Write(HttpUtility.HtmlEncode(h["Servername"]));
                @__w.Write("\' ? \'selected=\"selected\"\' : \'\') + \'>");
                @__w.Write(HttpUtility.HtmlEncode(h["Servername"]));
                @__w.Write("</option>\';\r\n                ");
            }
            // Type '3' gives a yes/no select with values 1 and 0. A head with data-values gives
            // one option per newline-separated value, and a field with no options gets a text box.
            // The editor saves on change or blur. saveField returns when the editor is gone, so
            // once change has replaced the cell with the busy image, the blur that follows sends
            // nothing. Every save reloads the rows, whatever the answer.
            @__w.Write("\r\n        } else if (type == '3') {\r\n            items = '<option value=\"1\"' + (childElement.text() == 'yes' ? ' selected=\"selected\"' : '') + '>yes</option><option value=\"0\"' + (childElement.text() == 'no' ? ' selected=\"selected\"' : '') + '>no</option>';\r\n        } else if (head.attr('data-values')) {\r\n            $.each(head.attr('data-values').split('\\n'), function (n, v) { items += '<option' + (childElement.text() == v ? ' selected=\"selected\"' : '') + '>' + v + '</option>'; });\r\n        }\r\n        editor = items ? $('<select class=\"editor\">' + items + '</select>') : $('<input type=\"text\" class=\"editor\"/>').val(childElement.text());\r\n        childElement.html(editor);\r\n        editor.focus().on('change blur', function () { saveField(childElement, field, type, editor.val()); });\r\n    }\r\n    function saveField(cell, field, type, value) {\r\n        if (cell.find('.editor').length == 0) return;\r\n        cell.html('<img src=\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/indicator.gif\" alt=\"\"/>');\r\n        $.post('");
            @__w.Write(GARTATRO.General.PathPrefix());
            // pingassets adds a colping cell to each row on the first run and resets it on later
            // runs, then asks ping.aspx about each row's id. Status 1, 2 and 3 select ok, nok and
            // orange, and any other value selects neutral. The menu icon is set back straight
            // away, without waiting for answers, because the requests are asynchronous.
            @__w.Write("AssetActions.aspx?action=editcustomfield', { data: JSON.stringify({ assetid: cell.closest('tr').attr('id'), field: field, type: type, data: value }) }, function (answer) {\r\n            var r = JSON.parse(answer);\r\n            if (r.Error) CustomAlert(r.Emsg, 'Edit', 'warning');\r\n            getReport('');\r\n        });\r\n    }\r\n    // Ping Assets: each listed asset's answer to a ping (ping.aspx), in a cell of its own\r\n    function pingassets() {\r\n        $('#pingassetrow img').attr('src', '");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/indicator.gif');\r\n        $('#assetsbody tr').each(function () {\r\n            if ($(this).find('.colping').length == 0) {\r\n                $(this).append(\"<td class='colping'><img width='10' height='10' align='absbottom' class='pinger' rel='\" + $(this).attr(\"id\") + \"' src='");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/indicator.gif\' name=\'indi\'></td>\");\r\n                    }\r\n" +
                    "                    else $(this).find(\'.colping\').html(\"<img width=\'10\' height=\'10\' align=\'absbottom\' class=\'pinger\' rel=\'\" + $(this).attr(\"id\") + \"\' src=\'");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/indicator.gif' name='indi'>\");\r\n        });\r\n        $('.pinger').each(function () {\r\n            var $asset = this;\r\n            $.getJSON('");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("ping.aspx?AssetID=' + $(this).attr('rel'), function (answer) {\r\n                    switch (answer.Status) {\r\n                        case 1: //online\r\n                            $($asset).attr(\"src\", \"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/ok.png\");\r\n                            break;\r\n                        case 2: //offline\r\n" +
                    "                            $($asset).attr(\"src\", \"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/nok.png\");\r\n                            break;\r\n                        case 3: //vproAMT\r\n" +
                    "                            $($asset).attr(\"src\", \"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/orange.png\");\r\n                            break;\r\n                        default: //neutral response\r\n" +
                    "                        $($asset).attr(\"src\", \"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/neutral.png\");\r\n                    }\r\n                });\r\n        });\r\n        $('#pingassetrow img').attr('src', '");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("actions/tester.png');\r\n    }\r\n    // Deploy Package: a deployment of the selected assets\r\n    $(document).on('click', '.executeNow', function (e) {\r\n        e.preventDefault();\r\n        var ids = $.map(getSelected(), function (server, id) { return id; });\r\n        if (ids.length == 0) { CustomAlert('Select one or more assets first.', 'Deploy Package', 'warning'); return; }\r\n        ");
            // A freeware edition or an expired or banned key gets only an alert in the script.
            // Other licences open the deployment dialog with the selected ids joined by commas,
            // or, when no package share is set, an alert linking to the share page.
            if (GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware || GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.ExpiredKey || GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.Banned)
            {
                @__w.Write("\r\n                CustomAlert(\"Deployment is not part of this licence.\", \"Deployment\", \"warning\");\r\n        ");
            }
            else
            {
                @__w.Write("\r\n                if (\"");
                // The share check's result is written into a script string and lowered before the
                // comparison, so a text such as True matches 'true'.
                @__w.Write(GARTATRO.CF.DeploymentActions.IsShareFilledIn());
                @__w.Write("\".toLowerCase() == \"true\") {\r\n                    StandardDialog(\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("deployment/ScheduleActions.aspx?action=addConfig&source=assets&AssetID=\" + ids.join(','), \"Deploy Package\", function () {});\r\n                } else {\r\n                    CustomAlert(\"No package share is set up. Click <a href=\'");
                @__w.Write(HttpUtility.HtmlEncode(base.ResolveUrl("~/")));
                @__w.Write("deployment/packageshares.aspx\'>here</a> to enter the details.\", \"Warning\", \"warning\");\r\n" +
                        "                }\r\n                ");
            }
            // A filter change returns to page 1. Clicking a head cell, but not its input, sorts by
            // its data-col: the same column toggles between asc and desc, and a new column starts
            // at asc. For example, Name asc, then a click on Name gives desc, then a click on OS
            // gives asc. Sorting keeps the current page. A row's own rescan is refused when
            // proceed is 0 and otherwise shows Emsg or a queued message. getAssetsUrl sends s1 to
            // s51 as text and s52 as -1 when blank.
            @__w.Write("\r\n    });\r\n    $(function () {\r\n        $(document).on('change', '.filtercol', function () { assetsPage = 1; getReport(''); });\r\n        $('#reptablehead th[data-col]').on('click', function (e) {\r\n            if ($(e.target).is('input')) return;\r\n            var col = $(this).attr('data-col');\r\n            assetsDir = assetsOrder == col && assetsDir == 'asc' ? 'desc' : 'asc';\r\n            assetsOrder = col;\r\n            getReport('');\r\n        });\r\n        $('#assetsnext').on('click', function () { assetsPage++; getReport(''); return false; });\r\n        $('#assetsprev').on('click', function () { assetsPage--; getReport(''); return false; });\r\n        // an asset's own rescan (rescan.aspx)\r\n        $(document).on('click', 'a.rescan', function (e) {\r\n            e.preventDefault();\r\n            if (window.proceed == 0) CustomAlert('You have more assets than your licence allows.', 'Rescan', 'warning');\r\n            else $.getJSON($(this).attr('href'), function (r) { CustomAlert(r.Emsg || 'The asset is queued for a rescan.', 'Rescan', ''); });\r\n        });\r\n    });\r\n    function getAssetsUrl() {\r\n        var url = 'AssetActions.aspx?action=getallassets&top=100&page=' + assetsPage + '&orderby=' + assetsOrder + '&order=' + assetsDir;\r\n        for (var j = 1; j < 52; j++) url += '&s' + j + '=' + encodeURIComponent($('#s' + j).val() || '');\r\n        url += '&s52=' + ($('#s52').val() || '-1');\r\n        ");
            // s53 is read from #newhead2 when that element exists, and from the header otherwise.
            // With one scan server it is sent empty.
            if (multipleScanservers)
            { 
                @__w.Write("\r\n        if ($(\"#newhead2\").length == 0) url += \"&s53=\" + encodeURIComponent($(\"#reptablehead2 input#s53\").val());\r\n" +
                        "        else url += \"&s53=\" + encodeURIComponent($(\"#newhead2 input#s53\").val());\r\n        ");
            }
            else
            {
                @__w.Write("url += \"&s53=\";");
            }
            @__w.Write("\r\n\r\n        return url;\r\n    }\r\n</script>\r\n    \r\n \r\n\r\n<style type=\"text/css\">\r\n\r\n                \r\n" +
                    "   .rred .popup {\r\n       color: red;\r\n   } \r\n   .rred a {\r\n       color: red;\r\n   }    \r\n" +
                    "     .sorting_asc {\r\n       background: url(\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/sort_desc.png\") no-repeat scroll right center transparent;\r\n    }\r\n    .sorting_desc {\r\n        \r\n" +
                    "         background: url(\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/sort_asc.png\") no-repeat scroll right center transparent;\r\n    }\r\n" +
                    "        #newhead,#reptablehead, #newhead2 {\r\n            table-layout: fixed;\r\n            cursor: pointer;\r\n" +
                    "            margin-left: 130px;           \r\n            background: url(");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/table_header_gradient_1.png);          \r\n            background: url(");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/table_header_gradient_1.png) repeat-x;\r\n        }\r\n        .reportsearchfield {\r\n            width: 100%;\r\n            background: #fff url(\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/search.png\") no-repeat right;\r\n        }\r\n        #reptablehead th, #reptablehead td {\r\n            white-space: nowrap;\r\n            padding: 2px 4px;\r\n        }\r\n        #assetactions {\r\n            float: left;\r\n            width: 130px;\r\n        }\r\n        .filtercol {\r\n            padding-right: 16px;\r\n            background: #fff url(\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/search.png\") no-repeat right;\r\n        }\r\n        #reptitle {\r\n            \r\n" +
                    "            width: 900%;\r\n            position: fixed;\r\n             background-image: url(\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/table_header_gradient_1.png\");\r\n        }\r\n        .pinger {\r\n            background: url(\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/indicator.gif\") no-repeat;\r\n        }\r\n");
            // The edit arrow marks cells only when editing is active, under the same condition as
            // the click binding in getReport.
            if (Request["edit"] != null && Request["edit"].ToString() == "1" && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditData))
            { 
                @__w.Write("\r\n        .editCustom \r\n        {\r\n            cursor: pointer;   \r\n            background: url(");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("images/editArrow.png) no-repeat bottom right;\r\n        }\r\n    ");
            }
            @__w.Write("\r\n</style>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            // Makes the main placeholder render through __RenderContent2 instead of through child
            // controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Writes the main content: the action menu, the table head whose ids and data attributes
        /// the head script reads, an empty body and the paging links.
        /// </summary>
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Loop counters for the custom head columns and for the filter inputs.
            int i, j;
            @__w.Write("\r\n<div id=\"assetactions\">\r\n    <table width=\"130\" border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\r\n        <tr>\r\n            <td colspan=\"2\" class=\"tabheader\">Actions</td>\r\n        </tr>");
            // EditData adds New Asset and New Location here, and Delete, Add To Group, Add
            // Relations and Mass Edit Assets further down. Rescan and WakeOnLan each add one link.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditData))
            {
                @__w.Write("\r\n            <tr>\r\n                <td width=\"16\" align=\"left\"><img src=\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("images/addtab.png\" width=\"16\" height=\"16\" /></td>\r\n                <td width=\"100" +
                        "%\" class=\"stippel\"><a class=\"clicklink\" href=\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("editasset.aspx?new=1\">New Asset</a></td>\r\n                    </tr>\r\n            <tr" +
                        ">\r\n                <td width=\"16\" align=\"left\"><img src=\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("images/addloc.png\" alt=\"\" width=\"16\" height=\"16\"/></td>\r\n            <td align=\"l" +
                        "eft\" class=\"stippel\"><a href=\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("Map.aspx?new=1\" class=\"clicklink\">New Location</a></td>\r\n                </tr>\r\n     " +
                        "       ");
            }
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.Rescan))
            {
                @__w.Write("\r\n                <tr>\r\n                <td width=\"16\" align=\"left\"><img src=\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("actions/fullscan.png\" width=\"16\" height=\"16\" /></td>\r\n                <td width=\"" +
                        "100%\" class=\"stippel\"><a class=\"assetaction clicklink\" href=\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                // data-action rescan makes the click handler check proceed before it posts the
                // selection.
                @__w.Write("AssetActions.aspx?action=rescans\" target=\"frmrescan\" data-action=\"rescan\">Rescan</a" +
                        "></td>\r\n                </tr>\r\n            ");
            }
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.WakeOnLan))
            {
                @__w.Write("\r\n            <tr > \r\n                <td width=\"16\" align=\"left\"><img src=\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("images/action.png\" width=\"16\" height=\"16\" /></td>\r\n                <td class=\"" +
                        "stippel\"><a class=\"assetaction clicklink\" href=\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                // The Wake On Lan data-action has no entry in the form map and is not delete, so a
                // click posts the selection straight to this link.
                @__w.Write("AssetActions.aspx?action=wol\" target=\"frmrescan\" data-action=\"Wake On Lan\">Wake On L" +
                        "an</a></td>\r\n            </tr>");
            }
            // Every user gets Ping Assets. It calls pingassets, which swaps this row's icon for
            // the busy image while the pings start.
            @__w.Write("\r\n            <tr id=\"pingassetrow\">\r\n                <td width=\"16\" align=\"left\"><img src" +
                    "=\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("actions/tester.png\" width=\"16\" height=\"16\" /></td>\r\n                <td class=\"st" +
                    "ippel\"><a class=\"clicklink\" id=\"pinglink\" href=\"javascript:pingassets()\">Ping Asset" +
                    "s </a></td>\r\n            </tr>\r\n            ");
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditData))
            {
                @__w.Write("\r\n            <tr>\r\n                <td width=\"16\"><img src=\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("images/delete16.png\" width=\"16\" height=\"16\" alt=\"\" /></td>\r\n                <td " +
                        "align=\"left\" class=\"stippel\"><a class=\"clicklink assetaction\" href=\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                // Delete posts only after a confirmation. The three links below open forms whose
                // hidden field carries the selection.
                @__w.Write("AssetActions.aspx?action=remove\" data-action=\"delete\">Delete</a></td>\r\n            " +
                        "</tr>\r\n\r\n            <tr>\r\n                <td width=\"16\"><img src=\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("images/tag_green.png\" width=\"16\" height=\"16\" alt=\"\" /></td>\r\n                <td " +
                        "align=\"left\" class=\"stippel\"><a class=\"clicklink assetaction\" href=\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("AssetActions.aspx?action=addtogroup\" data-action=\"addtogroup\">Add To Group</a></td>\r" +
                        "\n            </tr>\r\n\r\n            <tr>\r\n                <td width=\"16\"><img src=\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("images/relationalmapping.png\" width=\"16\" height=\"16\" alt=\"\" /></td>\r\n               " +
                        " <td align=\"left\" class=\"stippel\"><a style=\"width: 130px; white-space: normal;\" cla" +
                        "ss=\"clicklink assetaction\" href=\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("AssetActions.aspx?action=addrelation\" data-action=\"addrelation\">Add Relations</a></td>" +
                        "\r\n            </tr>\r\n\r\n            <tr>\r\n                <td width=\"16\"><img src=\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("images/table_multiple_block.png\" width=\"16\" height=\"16\" alt=\"\" /></td>\r\n         " +
                        "       <td align=\"left\" class=\"stippel\"><a style=\"width: 130px; white-space: normal" +
                        ";\" class=\"clicklink assetaction\" href=\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write(@"AssetActions.aspx?action=assetfieldschange"" data-action=""assetfieldschange"">Mass Edit Assets</a></td>
            </tr>

            ");
            }
            @__w.Write("\r\n        <tr>\r\n            <td colspan=\"2\" class=\"tabheader\">Options</td" +
                    ">\r\n        </tr>\r\n        \r\n\r\n        ");
            // Users with EditData switch between modes: with edit=1 the link leads back to the
            // plain page, and otherwise it leads to edit=1.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditData))
            {
                if (Request["edit"] != null && Request["edit"] == "1") { 
                    @__w.Write("\r\n                <tr>\r\n                    <td width=\"16\"><img src=\"");
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__w.Write("images/return.png\" width=\"16\" height=\"16\" alt=\"\" /></td>\r\n                    <td " +
                            "align=\"left\" class=\"stippel\"><a style=\"width: 100px; white-space: normal;\" class=" +
                            "\"clicklink\" href=\"");
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__w.Write("Assets.aspx\">Viewing Mode</a></td>\r\n                </tr> \r\n            ");
                } else { 
                    @__w.Write("\r\n                <tr>\r\n                    <td width=\"16\"><img src=\"");
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__w.Write("images/edit.png\" width=\"16\" height=\"16\" alt=\"\" /></td>\r\n                    <td " +
                            "align=\"left\" class=\"stippel\"><a style=\"width: 100px; white-space: normal;\" class=" +
                            "\"clicklink\" href=\"");
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__w.Write("Assets.aspx?edit=1\">Mass Edit Assets</a></td>\r\n                </tr> \r\n            ");
                } 
            }
            @__w.Write("\r\n        \r\n\r\n            <tr>\r\n                <td width=\"16\" align=\"left\"><img sr" +
                    "c=\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            // The two QR links differ by id, and the id decides which QRCodes.aspx query is built
            // from the dialog's answer.
            @__w.Write("images/qrcode.png\" width=\"16\" height=\"16\" /></td>\r\n                <td width=" +
                    "\"100%\" class=\"stippel\"><a id=\"qrcode\" class=\"clicklink qrprevent\" href=\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("AssetActions.aspx?action=qrcodesingle\">QR Codes (JPG)</a></td>\r\n            </tr>\r\n  " +
                    "          <tr>\r\n                <td width=\"16\" align=\"left\"><img src=\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/qrcode.png\" width=\"16\" height=\"16\" /></td>\r\n                <td width=" +
                    "\"100%\" class=\"stippel\"><a id=\"qrcodes\" class=\"clicklink qrprevent\" href=\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("AssetActions.aspx?action=qrcodes\">QR Codes (PDF)</a></td>\r\n            </tr>\r\n        " +
                    "    <tr>\r\n                <td width=\"16\" align=\"left\"><img src=\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/table_import.png\" width=\"16\" height=\"16\" /></td>\r\n                <td width=\"100%\" class=\"stippel\"><a class=\"clicklink\" href=\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("AssetsImport.aspx\">Import Assets</a></td>\r\n            </tr>\r\n            <tr>\r\n                <td width=\"16\" align=\"left\"><img src=\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/history.png\" width=\"16\" height=\"16\" /></td>\r\n                <td width=\"100%\" class=\"stippel\"><a class=\"clicklink\" href=\"history.aspx\">History</a></td>\r\n            </tr>\r\n");
            // Deploy Package uses href # because its click handler builds the deployment URL from
            // the selection.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.Deployment))
            {
                @__w.Write("\r\n            <tr>\r\n                <td class=\"tabheader\" colspan=\"2\">\r\n                  " +
                        "  Deployment\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n        " +
                        "        <td width=\"16\"><img src=\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("images/package.png\" width=\"16\" height=\"16\"/></td>\r\n                <td class=\"st" +
                        "ippel\"><a class=\"executeNow clicklink\" href=\"#\">Deploy Package</a></td>\r\n          " +
                        "  </tr>\r\n           ");
            }
            @__w.Write("      \r\n    </table>\r\n            \r\n            \r\n\r\n            \r\n</div>\r\n \r\n" +
                    " \r\n    \r\n    \r\n\r\n        <div id=\"reptitle\">All Assets <span id=\"totalassets\"></s" +
                    "pan>\r\n        <a style=\"margin-left: 15px;\"href=\"Assets.aspx");
            // Reset filters reloads the page, which empties every filter but keeps edit=1.
            @__w.Write(HttpUtility.HtmlEncode(base.Request["edit"] == "1" ? "?edit=1" : ""));
            // In the first head row, Name spans both rows and carries filter s1. Columns 2 to 31
            // follow, and getAssetsUrl sends their data-col values as orderby.
            @__w.Write("\">Reset filters</a></div>\r\n    <table id=\"reptablehead\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n        <thead id=\"reptablehead2\">\r\n            <tr>\r\n                    <th data-col=\"1\" rowspan=\"2\"><span style=\"white-space: nowrap;\">Name</span><br /><input class='filtercol reportsearchfield' type='text' id=\"s1\" /></th>\r\n                    <th data-col=\"2\"><span style=\"white-space: nowrap;\">Type</span></th>\r\n                    <th data-col=\"3\"><span style=\"white-space: nowrap;\">Domain</span></th>\r\n                    <th data-col=\"4\"><span style=\"white-space: nowrap;\">Last user</span></th>\r\n                    <th data-col=\"5\"><span style=\"white-space: nowrap;\">OS</span></th>\r\n                    <th data-col=\"6\"><span style=\"white-space: nowrap;\">Model</span></th>\r\n                    <th data-col=\"7\"><span style=\"white-space: nowrap;\">Manufacturer</span></th>\r\n                    <th data-col=\"8\"><span style=\"white-space: nowrap;\">IP Address</span></th>\r\n                    <th data-col=\"9\"><span style=\"white-space: nowrap;\">IP Location</span></th>\r\n                    <th data-col=\"10\"><span style=\"white-space: nowrap;\">MAC Address</span></th>\r\n                    <th data-col=\"11\"><span style=\"white-space: nowrap;\">OU</span></th>\r\n                    <th data-col=\"12\"><span style=\"white-space: nowrap;\">State</span></th>\r\n                    <th data-col=\"13\"><span style=\"white-space: nowrap;\">First seen</span></th>\r\n                    <th data-col=\"14\"><span style=\"white-space: nowrap;\">Last seen</span></th>\r\n                    <th data-col=\"15\"><span style=\"white-space: nowrap;\">Last tried</span></th>\r\n                    <th data-col=\"16\"><span style=\"white-space: nowrap;\">Description</span></th>\r\n                    <th data-col=\"17\"><span style=\"white-space: nowrap;\">Purchase date</span></th>\r\n                    <th data-col=\"18\"><span style=\"white-space: nowrap;\">Warranty date</span></th>\r\n                    <th data-col=\"19\"><span style=\"white-space: nowrap;\">FQDN</span></th>\r\n                    <th data-col=\"20\"><span style=\"white-space: nowrap;\">DNS name</span></th>\r\n                    <th data-col=\"21\"><span style=\"white-space: nowrap;\">Last patched</span></th>\r\n                    <th data-col=\"22\"><span style=\"white-space: nowrap;\">Last full backup</span></th>\r\n                    <th data-col=\"23\"><span style=\"white-space: nowrap;\">Last full image</span></th>\r\n                    <th data-col=\"24\"><span style=\"white-space: nowrap;\">Location</span></th>\r\n                    <th data-col=\"25\"><span style=\"white-space: nowrap;\">Building</span></th>\r\n                    <th data-col=\"26\"><span style=\"white-space: nowrap;\">Department</span></th>\r\n                    <th data-col=\"27\"><span style=\"white-space: nowrap;\">Branch office</span></th>\r\n                    <th data-col=\"28\"><span style=\"white-space: nowrap;\">Barcode</span></th>\r\n                    <th data-col=\"29\"><span style=\"white-space: nowrap;\">Contact</span></th>\r\n                    <th data-col=\"30\"><span style=\"white-space: nowrap;\">Serial number</span></th>\r\n                    <th data-col=\"31\"><span style=\"white-space: nowrap;\">Order number</span></th>\r\n                    ");
            // CustomTypesTable needs at least 20 rows. Each custom head gets data-field Custom1 to
            // Custom20 (i + 1), its Type as data-type and its Values as data-values, which
            // editCustom reads. An empty Displayname falls back to Customname as the label.
            for (i = 0; i < 20; i++)
            {
                @__w.Write("\r\n                        <th id=\"col");
                @__w.Write(HttpUtility.HtmlEncode(CustomTypesTable.Rows[i]["Customname"]));
                @__w.Write("\" data-type=\"");
                @__w.Write(HttpUtility.HtmlEncode(CustomTypesTable.Rows[i]["Type"]));
                @__w.Write("\" data-field=\"Custom");
                @__w.Write(HttpUtility.HtmlEncode((object)(i + 1)));
                @__w.Write("\" data-customname=\"");
                @__w.Write(HttpUtility.HtmlEncode(CustomTypesTable.Rows[i]["Displayname"]));
                @__w.Write("\" data-values=\"");
                @__w.Write(HttpUtility.HtmlEncode(CustomTypesTable.Rows[i]["Values"]));
                @__w.Write("\"><span style=\"white-space: nowrap;\">");
                @__w.Write(HttpUtility.HtmlEncode(CustomTypesTable.Rows[i]["Displayname"].ToString() == "" ? CustomTypesTable.Rows[i]["Customname"] : CustomTypesTable.Rows[i]["Displayname"]));
                @__w.Write("</span></th>\r\n                    ");
            }
            // data-type 3 makes editCustom offer yes and no for the cleanup column. The scanserver
            // head's type matches no type branch, so its options come from the Scanserver field
            // name instead.
            @__w.Write("\r\n                    <th id=\"colPreventCleanup\" data-field=\"PreventCleanup\" data-type=\"3\"><span style=\"white-space: nowrap;\">" +
                    "Not affected by cleanup options</span></th>\r\n                    ");
            if (multipleScanservers) { 
                @__w.Write("<th id=\"ColScanserver\" data-field=\"Scanserver\" data-type=\"scanserver\"><span style=" +
                        "\"white-space: nowrap;\">Scanserver</span></th>");
            }
            @__w.Write("\r\n                    <th style=\"width: 100%;\"></th>\r\n                </tr>\r\n        " +
                    "        <tr>\r\n                    ");
            // Filters s2 to s51 sit under columns 2 to 51 because Name's head already covers this
            // row. s52 and, with several scan servers, s53 follow.
            for (j = 2; j < 52; j++) {
                @__w.Write("\r\n                           <th><input class=\'filtercol reportsearchfield\' type=" +
                        "\'text\' id=\"s");
                @__w.Write(HttpUtility.HtmlEncode((object)j));
                @__w.Write("\" /></th>\r\n                    ");
            } 
            // -1 is the blank choice, the same value getAssetsUrl sends when the select is empty.
            @__w.Write("\r\n                    <th><select class=\"filtercol reportsearchfield\" id=\"s52\"><option value=\"-1\"></option><option value=\"1\">yes</option><option value=\"0\">no</option></select></th>\r\n                    ");
            if (multipleScanservers) 
            {
                @__w.Write("<th><input class=\'filtercol reportsearchfield\' type=\'text\' id=\"s53\" /></th>");
            }
            // The body starts empty, and getReport fills it after load. Previous and next stay
            // hidden until getReport shows them.
            @__w.Write("\r\n                    <th></th>\r\n                </tr>\r\n        </thead>\r\n        <tbody id=\"assetsbody\"></tbody>\r\n    </table>\r\n    <a href=\"#\" id=\"assetsprev\" style=\"display: none;\">Previous</a> <a href=\"#\" id=\"assetsnext\" style=\"display: none;\">Next</a>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(assets_aspx @__ctrl) {
            // Page settings: main.master as master page, UTF-8 responses, no view state and no
            // event validation.
            @__ctrl.Title = "";
            @__ctrl.MasterPageFile = "~/main.master";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // The culture is set before the content templates are added.
            this.InitializeCulture();
            // Ties the two builders to the master's HeadContent and MainContent placeholders.
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The whitespace outside the content blocks, added as literal controls.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base set-up runs first. Then the control tree is built, the shared dependency
            // list attached, and input validation switched on for the request collections that
            // later code reads, such as Request["edit"].
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 94011109;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the request to the page life cycle, which builds the tree and runs both render
            // methods.
            base.ProcessRequest(context);
        }
    }
}
