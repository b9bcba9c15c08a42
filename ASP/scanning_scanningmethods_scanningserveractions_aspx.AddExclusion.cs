/*
 * Writes the HTML form for adding a scan exclusion and builds two skinned text boxes for the page.
 * __RenderForm6 queries the scan server list and the event log source totals, then writes a type
 * selector with one input row per exclusion type, followed by a comment box and a scan server
 * choice. Embedded jQuery handlers show the row for the chosen type and fill a hidden checksum
 * field from the active input. Clicking an event source row copies its source and event ID into
 * the text fields. The two builder methods each create a TextBox, store it in a page member, and
 * set its skin, CSS class, ID and width.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ASP
{
    public partial class scanning_scanningmethods_scanningserveractions_aspx : global::Scanning_ScanningMethods_ScanningServerActions, IHttpHandler
    {
        #region Rendering

        /// <summary>
        /// Writes the form markup directly to the writer; parameterContainer must already hold at
        /// least one child control, because its first child is rendered inside the Windows computer
        /// row.
        /// </summary>
        private void __RenderForm6(HtmlTextWriter writer, Control parameterContainer)
        {
            DataTable servers;
            DataTable eventSources;

            writer.Write("\r\n    ");
            // The server list is loaded before any markup is written, because its row count
            // decides at the end whether a checkbox list or a single hidden field is emitted.
            servers = GARTATRO.DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername", new IDbDataParameter[0]);
            // The script's checksum concatenates the character codes of the value, divides that
            // number by 15, upper-cases it, removes dots and commas and keeps at most 10
            // characters. For example, "A" gives "65", then 4.333333333333333, then "4333333333".
            // An empty value parses to NaN and yields an empty string. If the digit string
            // overflows to Infinity, the raw digits are used instead. Only types 1, 2 and 4 map to
            // an input field, so every other type clears chksm.
            writer.Write("\r\n    <script type=\"text/javascript\">\r\n        function checksum(value) {\r\n            var digits = '';\r\n            for (var i = 0; i < value.length; i++) digits += value.charCodeAt(i);\r\n            var number = parseFloat(digits) / 15;\r\n            var sum = (isFinite(number) ? String(number).toUpperCase() : digits).replace(/[.,]/g, '');\r\n            return sum.length > 10 ? sum.substring(0, 10) : sum;\r\n        }\r\n        function exclusionChecksum() {\r\n            var field = { '1': '#excludewindows', '2': '#domainName', '4': '#IPaddress' }[$('#exclusions').val()];\r\n            $('#chksm').val(field ? checksum($(field).val()) : '');\r\n        }\r\n        $(document).on('change', '#exclusions', function () {\r\n            var type = $(this).val();\r\n            $('#WindowsExclusions').toggle(type == '1');\r\n            $('#DomainExclusions').toggle(type == '2');\r\n            $('#AssetTypeExclusions').toggle(type == '3');\r\n            $('#IpAddressExclusions').toggle(type == '4');\r\n            $('#EventExclusions').toggle(type == '5');\r\n            exclusionChecksum();\r\n        });\r\n        $(document).on('change keyup', '#excludewindows, #domainName, #IPaddress', exclusionChecksum);\r\n        $(document).on('change', '.chkbxTypeExclusion', function () { $(this).closest('tr').find('[name=excludedTypes]').val(this.checked ? this.value : ''); });\r\n        $(document).on('click', '#eventsources tr[id]', function () { $('#Sourcename').val(this.title); $('#EventID').val(this.id); });\r\n        $(document).on('change', '#isGlobal', function () { $('#exclusionServers').toggle(!this.checked); });\r\n    </script>\r\n    <input type=\"hidden\" id=\"chksm\" name=\"chksm\" value=\"\"/>\r\n    <table>\r\n        <tr>\r\n            <td><label for=\"exclusions\">Type</label></td>\r\n            <td><select id=\"exclusions\" name=\"exclusions\">\r\n                <option value=\"1\">Windows Computer</option>\r\n                <option value=\"2\">Domain</option>\r\n                <option value=\"3\">Asset Type</option>\r\n                <option value=\"4\">IP Address / Range</option>\r\n                <option value=\"5\">Event Source - Event ID</option>\r\n            </select></td>\r\n        </tr>");
            writer.Write("\r\n        <tr id=\"DomainExclusions\" style=\"display:none\">\r\n            <td><label for=\"domainName\">Domain</label></td>\r\n            <td><input type=\"text\" id=\"domainName\" name=\"domainName\" class=\"required netbios\" style=\"width: 254px\"/></td>\r\n        </tr>");
            writer.Write("\r\n        <tr id=\"IpAddressExclusions\" style=\"display:none\">\r\n            <td>Ip Address / Range <img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1An IP address (192.168.1.1) or a range (192.168.1.1-192.168.1.254).\"/></td>\r\n            <td><input type=\"text\" id=\"IPaddress\" name=\"IPaddress\" class=\"required\" style=\"width: 254px\"/></td>\r\n        </tr>");
            writer.Write("\r\n        <tr id=\"WindowsExclusions\">\r\n            <td><label for=\"excludewindows\">Computer Netbios Name </label></td>\r\n            <td>");
            // The first child of the container is rendered here as the Windows computer input.
            // This is the only row without display:none, which matches the first option of the
            // select being chosen by default.
            parameterContainer.Controls[0].RenderControl(writer);
            writer.Write("</td>\r\n        </tr>");
            writer.Write("\r\n        <tr id=\"AssetTypeExclusions\" style=\"display:none\">\r\n            <td style=\"vertical-align: top;\">Asset Types</td>\r\n            <td>\r\n                <div style=\"max-height: 150px; overflow: auto;\">\r\n                    <table>");

            // Each asset type becomes a checkbox, and each checkbox is paired with a hidden
            // excludedTypes field that starts empty. The script copies the checkbox value into
            // that field when it is checked and clears it when unchecked. As a result, the post
            // carries one excludedTypes value per listed row, with blanks for unchecked types.
            foreach (DataRow assetType in AssetTypes.Rows)
            {
                // Rows whose AssetType is "-1" are left out of the list, so that value can never
                // be chosen as an exclusion.
                if (assetType["AssetType"].ToString().Equals("-1"))
                {
                    continue;
                }
                writer.Write("\r\n                                <tr>\r\n                                    <td>\r\n                                        <label><input type=\"checkbox\" class=\"chkbxTypeExclusion\" value=\"");
                writer.Write(HttpUtility.HtmlEncode(assetType["AssetType"]));
                writer.Write("\">\r\n                                        <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/");
                // The icon file name is written into the src attribute as stored, without HTML
                // encoding, unlike the other columns of the row.
                writer.Write(assetType["AssetTypeIcon16"]);
                writer.Write("\"/>&nbsp;");
                writer.Write(HttpUtility.HtmlEncode(assetType["AssetTypename"]));
                writer.Write("</label>\r\n                                    </td>\r\n                                    <td><input type=\"hidden\" id=\"excludedTypes\" name=\"excludedTypes\" value=\"\"></td>\r\n                                </tr>\r\n                            ");
            }

            writer.Write("\r\n                    </table>\r\n                </div>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td colspan=\"2\">\r\n                ");
            writer.Write("<div id=\"EventExclusions\" style=\"display:none\">\r\n                    <table>\r\n                        <tr><td><label for=\"Sourcename\">Event Source</label></td><td><input type=\"text\" id=\"Sourcename\" name=\"Sourcename\" style=\"width: 254px\"/></td></tr>\r\n                        <tr><td><label for=\"EventID\">Event ID</label></td><td><input type=\"text\" id=\"EventID\" name=\"EventID\" style=\"width: 60px\"/></td></tr>\r\n                    </table>\r\n                    <div style=\"max-height: 150px; overflow: auto;\">\r\n                    <table id=\"eventsources\" width=\"100%\">\r\n                    <tr class=\"dummy\"><td></td><td>Source</td><td>Event ID</td><td style=\"text-align:right\">Total</td><td class=\"dummy\"></td></tr>");

            // The query groups events by source, source ID, event type and event code, counts them
            // per group and orders the list by that count with the largest first. The same source
            // and code can therefore appear once per event type.
            eventSources = GARTATRO.DB.ExecuteDataset("SELECT DISTINCT tblNtlogSource.SourcenameID, tblNtlogSource.Sourcename, tblNtlog.Eventcode,tblNtlog.Eventtype, COUNT(tblNtlog.EventlogID) AS total FROM tblNtlog INNER JOIN tblNtlogSource ON tblNtlog.SourcenameID = tblNtlogSource.SourcenameID GROUP BY tblNtlogSource.SourcenameID, tblNtlogSource.Sourcename,tblNtlog.Eventtype, tblNtlog.Eventcode ORDER BY total DESC", new IDbDataParameter[0]);
            foreach (DataRow source in eventSources.Rows)
            {
                // The row's title holds the source name and its id holds the event code. The click
                // handler reads exactly these two attributes to fill the Sourcename and EventID
                // inputs.
                writer.Write("\r\n    \r\n                    <tr title=\"");
                writer.Write(HttpUtility.HtmlEncode(source["Sourcename"]));
                writer.Write("\" id=\"");
                writer.Write(HttpUtility.HtmlEncode(source["Eventcode"]));
                writer.Write("\">\r\n                        <td><img src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/");
                // The event type is turned into an image file name by getEventIcon and then
                // appended to the images path.
                writer.Write(GARTATRO.General.getEventIcon(source["Eventtype"]));
                writer.Write("\" /></td>\r\n                        <td>");
                writer.Write(HttpUtility.HtmlEncode(source["Sourcename"]));
                writer.Write("</td>\r\n                        <td>");
                writer.Write(HttpUtility.HtmlEncode(source["Eventcode"]));
                writer.Write("</td>\r\n                        <td style=\"text-align:right\">");
                writer.Write(HttpUtility.HtmlEncode(source["total"]));
                writer.Write("</td>\r\n                        <td class=\"dummy\">");
                // The source ID is written into a cell with the dummy class, like the header's
                // last cell, so it follows the visible columns of each row.
                writer.Write(HttpUtility.HtmlEncode(source["SourcenameID"]));
                writer.Write("</td>\r\n                    </tr>\r\n    \r\n\r\n  \r\n                ");
            }
            // isGlobal starts checked, and the script shows the exclusionServers table only while
            // it is unchecked. By default, therefore, no individual server is picked on the
            // client.
            writer.Write("\r\n                    </table>\r\n                    </div>\r\n                </div>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td><label for=\"comment\">Comment</label></td>\r\n            <td><textarea id=\"comment\" name=\"comment\" rows=\"3\" cols=\"17\" style=\"width: 254px\"></textarea></td>\r\n        </tr>\r\n        <tr class=\"excludeMultipleServers\">\r\n            <td><label for=\"isGlobal\">Add to all scanservers</label></td>\r\n            <td><input type=\"checkbox\" id=\"isGlobal\" name=\"isGlobal\" checked=\"checked\"/></td>\r\n        </tr>\r\n    </table>");
            writer.Write("\r\n    ");

            // A checkbox list is offered only when more than one scan server exists. With zero or
            // one row, the else branch runs instead.
            if (servers.Rows.Count > 1)
            {
                writer.Write("\r\n        <table id=\"exclusionServers\" style=\"display:none\">\r\n            <tr>\r\n                <td style=\"vertical-align: top;\">Scanservers</td>\r\n                <td>\r\n                    <div style=\"max-height: 100px; overflow: auto;\">\r\n                        <table>");
                foreach (DataRow server in servers.Rows)
                {
                    // A server counts as requested when its name equals the Servername request
                    // value exactly. That server's row is highlighted and its checkbox is
                    // prechecked.
                    bool isRequested = server["Servername"].ToString() == Request["Servername"];

                    writer.Write("\r\n                                <tr ");
                    if (isRequested)
                    {
                        writer.Write("style=\"background: lightblue;\"");
                    }
                    // Each checkbox is named "server" plus the server name, so a checked box posts
                    // that name with the browser's default value "on".
                    writer.Write(">\r\n                                    <td style=\"vertical-align: top;\">\r\n                                        <input type=\"checkbox\" name=\"server");
                    writer.Write(HttpUtility.HtmlEncode(server["Servername"]));
                    writer.Write("\" id=\"server");
                    writer.Write(HttpUtility.HtmlEncode(server["Servername"]));
                    writer.Write("\" style=\"margin-top: 2px;\" ");
                    if (isRequested)
                    {
                        writer.Write("checked=\"checked\"");
                    }
                    writer.Write("/>\r\n                                    </td>\r\n                                    <td style=\"vertical-align: top;\"><label for=\"server");
                    writer.Write(HttpUtility.HtmlEncode(server["Servername"]));
                    writer.Write("\">");
                    writer.Write(HttpUtility.HtmlEncode(server["Servername"]));
                    writer.Write("</label></td>\r\n                                </tr>\r\n                            ");
                }
                writer.Write("\r\n                        </table>\r\n                    </div>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
            }
            else
            {
                // A hidden field posts "on" under "server" plus the request's Servername. This is
                // the same name and value a checked checkbox would send, so the posted data has
                // the same shape as from the list.
                writer.Write("\r\n        <input type=\"hidden\" value=\"on\" name=\"server");
                writer.Write(HttpUtility.HtmlEncode(Request["Servername"]));
                writer.Write("\" id=\"server");
                writer.Write(HttpUtility.HtmlEncode(Request["Servername"]));
                writer.Write("\"/>\r\n    ");
            }
        }

        #endregion

        #region Control Builders

        /// <summary>
        /// Creates the Target text box and assigns it to the page member before configuring it, so
        /// the member and the returned control are the same instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private TextBox __BuildControlTarget()
        {
            TextBox valTarget = new TextBox();
            Target = valTarget;
            // The skin is applied before CssClass, ID and style are set, so these later
            // assignments apply on top of what the skin set.
            valTarget.ApplyStyleSheetSkin(this);
            valTarget.CssClass = "required";
            valTarget.ID = "Target";
            valTarget.Attributes.Add("style", "width: 230px;");
            return valTarget;
        }

        /// <summary>
        /// Follows the same steps as the Target builder, but with the ID DomDNS and the additional
        /// "dns" CSS class.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private TextBox __BuildControlDomDNS()
        {
            TextBox valDomDNS = new TextBox();
            DomDNS = valDomDNS;
            valDomDNS.ApplyStyleSheetSkin(this);
            valDomDNS.CssClass = "required dns";
            valDomDNS.ID = "DomDNS";
            valDomDNS.Attributes.Add("style", "width: 230px;");
            return valDomDNS;
        }

        #endregion
    }
}
