/*
 * Writes the markup of the dialog that adds or edits a scanning target: a client script, a type
 * drop-down, one table row per kind of setting, a weekly schedule table and two trailing rows.
 * Each row carries a class name that the script's targettypes table refers to. Picking a type
 * therefore shows only that type's rows, and on submit the script fills the hidden chksm field
 * from the fields that type lists. Server values come from CurrentInformation, Request["type"],
 * the assetGroups, AssetTypes and Reports tables and Stored lookups. The inputs themselves are
 * parameterContainer's child controls, rendered in index order between literal blocks, and the
 * second method builds the form control and hands its rendering to a render delegate.
 */
namespace ASP {
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Data;
    using System.Diagnostics;
    
    
    public partial class scanning_scanningmethods_scanningserveractions_aspx : global::Scanning_ScanningMethods_ScanningServerActions, System.Web.IHttpHandler {
        /// <summary>
        /// Writes the form body straight to __w, with the children of parameterContainer rendered
        /// by index between literal blocks. parameterContainer must hold at least 26 children
        /// (indexes 0 to 25). The assetGroups, AssetTypes and Reports tables are read through
        /// .Rows, so they must be non-null before rendering starts.
        /// </summary>
        private void __Renderaddscanningtargetfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
// Each EndRenderTracing and BeginRenderTracing pair closes the previous Page Inspector span and
// opens the next one, passing the writer and the page path. The flag is true around literal markup
// and false around code blocks such as the foreach loops and encoded values, so keep the pairs
// with their block when moving markup.
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 33078, 1967, true});
            // The script's checksum joins the character codes of the concatenated field values
            // into one decimal string, divides it by 15, drops dots and commas and keeps at most
            // 10 characters. For example, "A" gives "65", 65/15 = 4.333…, and the result is
            // "4333333333". A digit string too long for a finite double falls back to the raw
            // digits, cut to 10 characters, and an empty string stays empty. Each targettypes
            // entry pairs the row selectors to show with the space-separated field names to hash.
            // The days string starts with a space so it appends cleanly, and the select is
            // disabled whenever CurrentInformation is set.
            __w.Write("\r\n        <script type=\"text/javascript\">\r\n        function checksum(value) {\r\n            var digits = '';\r\n            for (var i = 0; i < value.length; i++) digits += value.charCodeAt(i);\r\n            var number = parseFloat(digits) / 15;\r\n            var sum = (isFinite(number) ? String(number).toUpperCase() : digits).replace(/[.,]/g, '');\r\n            return sum.length > 10 ? sum.substring(0, 10) : sum;\r\n        }\r\n        // each type's rows (only the shown ones are checked: jQuery Validate leaves hidden fields out) and the fields of its checksum, as its save reads them\r\n        var days = ' txtMon txtTue txtWed txtThu txtFri txtSat txtSun';\r\n        var targettypes = { 1: ['.DomainAS, .DomainNetbios', 'DomDNS DomNetbios Netbiosdomain'], 2: ['.Workgroup', ''],\r\n            3: ['.IPAddress, .schedule', 'txtIpStart txtIpend txtPingTimeout SSHPort' + days + ' txtRecurr SIPPort'], 4: ['.AssetGroup, .schedule, .dns', ''],\r\n            5: ['.AssetType, .schedule, .dns', ''], 6: ['.Report, .schedule, .dns', ''], 7: ['.Target, .DomainNetbios, .schedule', 'Target DomNetbios' + days],\r\n            8: ['.AdsiPath, .DomainNetbios, .schedule', 'Adsi DomNetbios' + days], 9: ['.AdsiPath, .DomainNetbios, .schedule', 'Adsi DomNetbios' + days],\r\n            10: ['.Target, .DomainNetbios, .schedule', 'Target DomNetbios txtRecurr'], 11: ['.AdsiPath, .DomainNetbios, .schedule', 'Adsi DomNetbios txtRecurr'] };\r\n        $(function () {\r\n            var type = $('#ScanningTarget'), form = type.closest('form'); // the add dialog's form, or the edit dialog's\r\n            type.change(function () {\r\n                form.find('.Target, .DomainAS, .AdsiPath, .DomainNetbios, .Workgroup, .AssetGroup, .AssetType, .Report, .IPAddress, .schedule, tr.dns').hide();\r\n                form.find(targettypes[type.val()][0]).show();\r\n            }).change();\r\n            form.submit(function () {\r\n                var v = function (name) { return form.find('[name=\"' + name + '\"]').val() || ''; };\r\n                form.find('#ous, #sites').val(function (i, list) { return $.trim(list).split(/\\s*\\n\\s*/).join('$'); }); // one a line, as the save splits them\r\n                form.find('#chksm').val(checksum($.map(targettypes[type.val()][1].split(' '), v).join('')));\r\n            });\r\n        });\r\n        </script>\r\n        <input type=\"hidden\" id=\"chksm\" name=\"chksm\" value=\"\"/>\r\n        <table>\r\n            <tr>\r\n                <td><label>Type: </label></td>\r\n                <td><select id=\"ScanningTarget\" name=\"ScanningTarget\"" + (CurrentInformation != null ? " disabled=\"disabled\"" : "") + ">");
            // Eleven labels, where position plus one is the type number used in the option values
            // and as the targettypes key. For example, "Windows Computer" is 7, whose rows are
            // .Target, .DomainNetbios and .schedule.
            string[] typenames = { "Active Directory Domain", "Workgroup", "IP Range", "Asset Group", "Asset Type", "Asset Report", "Windows Computer", "Active Directory Computer Path", "Active Directory User Path", "Windows Computers (Eventlog only)", "Active Directory Path (Eventlog only)" };
            // Options run from 1 to 11, so typenames[t - 1] labels value t, and reordering
            // typenames would renumber the types against targettypes. With CurrentInformation set,
            // the option equal to Request["type"] is selected, and int.Parse throws if that
            // parameter is missing or not an integer. Otherwise IP Range (value 3) is preselected.
            for (int t = 1; t <= typenames.Length; t++) __w.Write("\r\n                    <option value=\"" + t + "\"" + (t == (CurrentInformation != null ? int.Parse(Request["type"]) : 3) ? " selected=\"selected\"" : "") + ">" + typenames[t - 1] + "</option>");
            __w.Write("\r\n                </select></td>\r\n            </tr>\r\n            <tr class=\"Target\">\r\n                <td><label>Target: </label></td>\r\n                <td>");
// parameterContainer's children are rendered by position, 0 through 25 down this method, each into
// its labelled cell. Inserting or removing a child there shifts every later index onto the wrong
// row.
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[0].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 35141, 140, true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"DomainAS\">\r\n                <td><label>Domain DNS name: </label></td>\r\n                <td>");
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[1].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 35381, 135, true});
            // Lines fills the OU and site textareas from OUFilters and SiteFilters. On submit the
            // script trims their text and joins the lines with '$', so "OU=A\n  OU=B " posts as
            // "OU=A$OU=B". Both rows have class DomainAS and show only for type 1.
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"DomainAS\">\r\n                <td><label>OU filter: </label></td>\r\n                <td><textarea id=\"ous\" name=\"ous\" rows=\"2\" style=\"width: 230px;\">" + Lines(OUFilters, "OU") + "</textarea></td>\r\n            </tr>\r\n            <tr class=\"DomainAS\">\r\n                <td><label>Site filter: </label></td>\r\n                <td><textarea id=\"sites\" name=\"sites\" rows=\"2\" style=\"width: 230px;\">" + Lines(SiteFilters, "Sitename") + "</textarea></td>\r\n            </tr>\r\n            <tr class=\"AdsiPath\">\r\n                <td><label >Adsi Path: </label></td>\r\n                <td>");
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[2].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 35616, 377, true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"DomainNetbios\">\r\n                <td><label>Domain NetBIOS name: </label></td>\r\n                <td>");
// The NetBIOS row is shared by types 1, 7, 8, 9, 10 and 11, and DomNetbios is in the checksum
// field list of each of them.
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[3].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 36101, 136, true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"Workgroup\">\r\n                <td><label >Workgroup: </label></td>\r\n                <td>");
// Type 2 shows only this row, and its checksum field list in targettypes is empty.
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[4].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 36339, 504, true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"AssetGroup\">\r\n                <td><label>Asset group: </label></td>\r\n                <td><select id=\"assetGroupSelect\" name=\"assetGroupSelect\">");
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 36843, 75, false});
// One option is written per row of assetGroups, so an empty table leaves this drop-down with no
// options.
foreach (System.Data.DataRow groupRow in assetGroups.Rows) { 
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 36918, 48, true});
__w.Write("\r\n                               <option value=\"");
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 36966, 25, false});
 // HtmlEncode takes the column value as an object and encodes its string form, so the ID column's
 // type does not matter here.
 __w.Write(HttpUtility.HtmlEncode(groupRow["AssetGroupID"]));
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 36991, 2, true});
// The same AssetGroupID value goes to Selected with the key "AssetGroupID", and its result is
// written inside the option tag right after the closing quote of the value attribute.
__w.Write("\"" + Selected(groupRow["AssetGroupID"], "AssetGroupID") + ">");
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 36993, 23, false});
 __w.Write(HttpUtility.HtmlEncode(groupRow["AssetGroup"]));
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 37016, 38, true});
__w.Write("</option>\r\n                           ");
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 37054, 7, false});
 } 
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 37061, 520, true});
            __w.Write("\r\n                </select></td>\r\n            </tr>\r\n            <tr class=\"AssetType\">\r\n                <td><label>Asset type: </label></td>\r\n                <td><select id=\"assetType\" name=\"assetType\">");
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 37581, 44, false});
// Asset types post their AssetType column as the value, while AssetTypename is only the visible
// label. Selected is keyed "AssetType" for the preselection.
foreach (System.Data.DataRow typeRow in AssetTypes.Rows) {
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 37625, 44, true});
__w.Write("\r\n                           <option value=\"");
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 37669, 22, false});
 __w.Write(HttpUtility.HtmlEncode(typeRow["AssetType"]));
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 37691, 2, true});
__w.Write("\"" + Selected(typeRow["AssetType"], "AssetType") + ">");
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 37693, 25, false});
 __w.Write(HttpUtility.HtmlEncode(typeRow["AssetTypename"]));
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 37718, 31, true});
__w.Write("</option>\r\n                    ");
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 37749, 5, false});
 }
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 37754, 520, true});
            __w.Write("\r\n                </select></td>\r\n            </tr>\r\n            <tr class=\"Report\">\r\n                <td><label>Asset report: </label></td>\r\n                <td><select id=\"report\" name=\"report\">");
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 38274, 41, false});
// Reports post their Reportquery column as the option value, so the query text is what the form
// sends under "report". ReportName is only the label, and Selected compares against the "Report"
// key.
foreach (System.Data.DataRow reportRow in Reports.Rows) { 
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 38315, 48, true});
__w.Write("\r\n                               <option value=\"");
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 38363, 24, false});
 __w.Write(HttpUtility.HtmlEncode(reportRow["Reportquery"]));
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 38387, 2, true});
__w.Write("\"" + Selected(reportRow["Reportquery"], "Report") + ">");
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 38389, 22, false});
 __w.Write(HttpUtility.HtmlEncode(reportRow["ReportName"]));
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 38411, 35, true});
__w.Write("</option>\r\n                        ");
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 38446, 5, false});
 } 
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 38451, 359, true});
            __w.Write("\r\n                </select></td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                <td><label>IP Start: </label></td>\r\n                <td>");
// Controls 5, 6 and 7 fill the IP start, IP end and ping time-out rows. All IPAddress rows show
// only for type 3, whose checksum list names txtIpStart, txtIpend, txtPingTimeout, SSHPort, the
// seven day fields, txtRecurr and SIPPort.
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[5].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 38924, 136, true});
            __w.Write("</td>\r\n            </tr>    \r\n            <tr class=\"IPAddress\">\r\n                <td><label>IP End: </label></td>\r\n                <td>");
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[6].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 39169, 139, true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                <td><label>Ping Time-out: </label></td>\r\n                <td>");
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[7].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 39440, 481, true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                <td width=\"90\">&nbsp;</td>\r\n                <td>");
// Controls 8 through 12 each sit in an IPAddress row whose label cell is an empty 90-pixel spacer,
// so they appear and disappear with the IP range fields.
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[8].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 39982, 126, true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                <td width=\"90\">&nbsp;</td>\r\n                <td>");
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[9].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 40193, 126, true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                <td width=\"90\">&nbsp;</td>\r\n                <td>");
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[10].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 40387, 126, true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                <td width=\"90\">&nbsp;</td>\r\n                <td>");
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[11].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 40595, 126, true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                <td width=\"90\">&nbsp;</td>\r\n                <td>");
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[12].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 40778, 239, true});
            // A blank IPAddress row separates the port settings. Controls 13 and 14 then fill the
            // SSH port and SIP port rows, which are also limited to type 3.
            __w.Write("</td>\r\n            </tr>\r\n            \r\n            <tr class=\"IPAddress\"><td>&nbsp;</td><td>&nbsp;</td></tr>\r\n            <tr class=\"IPAddress\">\r\n                <td><label style=\"width:90px;\">SSH port: </label></td>\r\n                <td>");
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[13].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 41129, 154, true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                <td><label style=\"width:90px;\">SIP port: </label></td>\r\n                <td>");
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[14].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 41397, 1220, true});
            // The description row has no class, so the script never hides it. Its value is
            // HTML-encoded from Stored("Description", "") and is in no checksum list. The table
            // that follows has class schedule and is shown for types 3 through 11.
            __w.Write("</td>\r\n            </tr>\r\n            <tr>\r\n                <td><label>Description: </label></td>\r\n                <td><input type=\"text\" id=\"description\" name=\"description\" value=\"" + HttpUtility.HtmlEncode(Stored("Description", "")) + "\" style=\"width: 230px;\"/></td>\r\n            </tr>\r\n        </table>\r\n        <table class=\"schedule\">\r\n            <tr>\r\n                <td class=\"scheduleDay\">");
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[15].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 42687, 224, true});
            // Controls 15 through 21 precede the seven day inputs txtMon to txtSun, which read
            // Stored Day1time to Day7time with Monday as 1 and "12:00" as the second argument.
            // Their names must match the days string in the script, which adds them to the
            // checksum of types 3, 7, 8 and 9.
            __w.Write("</td>\r\n                <td> <input type=\"text\" id=\"txtMon\" name=\"txtMon\" class=\"time\" value=\"" + HttpUtility.HtmlEncode(Stored("Day1time", "12:00")) + "\" style=\"width: 60px;\"/>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"scheduleDay\">");
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[16].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 42983, 224, true});
            __w.Write("</td>\r\n                <td> <input type=\"text\" id=\"txtTue\" name=\"txtTue\" class=\"time\" value=\"" + HttpUtility.HtmlEncode(Stored("Day2time", "12:00")) + "\" style=\"width: 60px;\"/>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"scheduleDay\">");
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[17].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 43280, 205, true});
            __w.Write("</td>\r\n                <td><input type=\"text\" id=\"txtWed\" name=\"txtWed\" class=\"time\" value=\"" + HttpUtility.HtmlEncode(Stored("Day3time", "12:00")) + "\" style=\"width: 60px;\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"scheduleDay\">");
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[18].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 43557, 205, true});
            __w.Write("</td>\r\n                <td><input type=\"text\" id=\"txtThu\" name=\"txtThu\" class=\"time\" value=\"" + HttpUtility.HtmlEncode(Stored("Day4time", "12:00")) + "\" style=\"width: 60px;\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"scheduleDay\">");
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[19].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 43832, 205, true});
            __w.Write("</td>\r\n                <td><input type=\"text\" id=\"txtFri\" name=\"txtFri\" class=\"time\" value=\"" + HttpUtility.HtmlEncode(Stored("Day5time", "12:00")) + "\" style=\"width: 60px;\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"scheduleDay\">");
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[20].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 44109, 205, true});
            __w.Write("</td>\r\n                <td><input type=\"text\" id=\"txtSat\" name=\"txtSat\" class=\"time\" value=\"" + HttpUtility.HtmlEncode(Stored("Day6time", "12:00")) + "\" style=\"width: 60px;\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"scheduleDay\">");
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[21].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 44384, 310, true});
            // Sunday closes the day rows. The next cell holds Controls 22 and 23 followed by the
            // unit select.
            __w.Write("</td>\r\n                <td><input type=\"text\" id=\"txtSun\" name=\"txtSun\" class=\"time\" value=\"" + HttpUtility.HtmlEncode(Stored("Day7time", "12:00")) + "\" style=\"width: 60px;\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"scheduleDay\">");
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[22].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 44762, 22, true});
            __w.Write("\r\n                    ");
// Controls 22 and 23 share one schedule cell with the minhourip select written right after them.
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[23].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 44923, 495, true});
            // Hours comes first and carries no selected attribute, so the browser shows it unless
            // Minutes is marked. Minutes is marked when Stored("Minutes") is "1" or
            // Stored("EveryX") is "M". Neither option has a value attribute, so the posted
            // minhourip is the option text itself.
            __w.Write("<select id=\"minhourip\" name=\"minhourip\"><option>Hours</option><option" + (Stored("Minutes", "") == "1" || Stored("EveryX", "") == "M" ? " selected=\"selected\"" : "") + ">Minutes</option></select></td>\r\n                <td>&nbsp;</td>\r\n            </tr>\r\n        </table>\r\n        <table>\r\n            <tr class=\"dns\">\r\n                <td>");
// Controls[24] sits in the row of class dns, which the script shows only for types 4, 5 and 6 and
// hides through tr.dns for every other type.
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[24].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 45512, 113, true});
            __w.Write("</td>\r\n                <td>&nbsp;</td>\r\n            </tr>\r\n            <tr class=\"enabled\">\r\n                <td>");
// Controls[25] sits in a row of class enabled. That class is not in the script's hide list, so
// this row stays visible for every type.
__PageInspector_EndRenderTracing(new object[] {__w});parameterContainer.Controls[25].RenderControl(__w);__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 45703, 81, true});
            __w.Write("</td>\r\n                <td>&nbsp;</td>\r\n            </tr>\r\n        </table>\r\n    ");
__PageInspector_EndRenderTracing(new object[] {__w});__PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 45784, 7, false});

        }
        
        /// <summary>
        /// Creates the dialog's HtmlForm, stores it in acteditscantargetFrm and returns it.
        /// SetRenderMethodDelegate makes __RenderacteditscantargetFrm write the form's contents,
        /// receiving the form as its container control.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlacteditscantargetFrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // The field is assigned before ID, class and delegate are set, so page code reading
            // acteditscantargetFrm refers to the same instance that is configured and returned.
            this.acteditscantargetFrm = @__ctrl;
            @__ctrl.ID = "acteditscantargetFrm";
            // The frmConfigPopup class is written as a plain attribute on the form tag.
            @__ctrl.Attributes["class"] = "frmConfigPopup";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderacteditscantargetFrm));
// Registers the built form with the Page Inspector under the page path, with the flag false as for
// code blocks.
__PageInspector_SetTraceData(new object[] {@__ctrl, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 55766, 70, false});
            return @__ctrl;
        }
    }
}
