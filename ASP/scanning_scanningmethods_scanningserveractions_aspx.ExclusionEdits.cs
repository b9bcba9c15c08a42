/*
 * Renders three HTML forms for the scanning server actions page and builds the page's control
 * tree. The first form adds or edits a preferred domain controller, the second sets which scan
 * servers an exclusion applies to, and the third asks for confirmation before an exclusion is
 * deleted. Each build method creates an HtmlForm and hands it a render delegate, so the matching
 * render method writes the form's inner markup only when the page renders, after
 * __BuildControlTree has attached the form. The render methods read action, type, target and
 * Servername from Request and query tables through GARTATRO.DB. Each request or database value
 * written into markup goes through HttpUtility.HtmlEncode, and each chunk of output is bracketed
 * by a pair of end/begin render tracing calls that carry the page path.
 */
#pragma warning disable 1591

namespace ASP
{
    using System.Data;
    using System.Linq;
    using System.Web;

    /// <summary>
    /// scanning_scanningmethods_scanningserveractions_aspx
    /// </summary>
    public partial class scanning_scanningmethods_scanningserveractions_aspx : global::Scanning_ScanningMethods_ScanningServerActions, global::System.Web.IHttpHandler {

        /// <summary>
        /// Builds the domain controller form. It has no ID and no field behind it, and all of its
        /// content comes from __Render__control6 through the render delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControl__control6() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // Without this delegate the form would render only its own tag with empty content;
            // with it, __Render__control6 writes the inner markup when the form renders.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(@__Render__control6));
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 80863, 21, false});
            return @__ctrl;
        }

        /// <summary>
        /// Writes the inner markup of the domain controller form, which serves both adding and
        /// editing. When the request's action is EditPreferredDomainController, the fields are
        /// prefilled from CurrentDomainController; otherwise the id is 0 and the text boxes start
        /// empty.
        /// </summary>
        private void @__Render__control6(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 80884, 6, true});
            @__w.Write("\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 80890, 73, false});
            // This is an exact, case-sensitive string comparison. A missing action parameter
            // yields null, which compares unequal, so the form falls back to add mode.
            bool editing = Request["action"] == "EditPreferredDomainController";
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 80963, 52, true});
            // The server name is carried from the request into a hidden field so that the posted
            // form sends it back.
            @__w.Write("\r\n    <input type=\"hidden\" name=\"servername\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 81015, 27, false});
            // Encoding keeps a quote inside the server name from closing the value attribute
            // early.
            @__w.Write(HttpUtility.HtmlEncode(Request["Servername"]));
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 81042, 47, true});
            @__w.Write("\"/>\r\n    <input type=\"hidden\" name=\"id\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 81089, 104, false});
            // In edit mode the hidden id holds the current DomainControllerID; otherwise the
            // literal 0 is written.
            if (editing) { Response.Write(HttpUtility.HtmlEncode(CurrentDomainController["DomainControllerID"]));} else { Response.Write(0); }
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 81193, 224, true});
            // The literal ends inside value=" so that the next step can fill in the DNS name, and
            // the closing quote arrives with the literal after it.
            @__w.Write("\"/>\r\n        <table>\r\n            <tr>\r\n                <td>Domain Controller DNS name</td>\r\n                <td style=\"padding-left: 10px\"><input type=\"text\" name=\"dns\" style=\"width: 200px;\" class=\"stylish required\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 81417, 79, false});
            // Only edit mode prefills the DNS name; in add mode nothing is written here, and the
            // attribute becomes value="".
            if (editing) { Response.Write(HttpUtility.HtmlEncode(CurrentDomainController["DomainControllerDns"])); }
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 81496, 244, true});
            // The NetBIOS field follows the same pattern: the literal stops inside the value
            // attribute and the next step supplies the text.
            @__w.Write("\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td>Domain Netbios</td>\r\n                <td style=\"padding-left: 10px\"><input type=\"text\" name=\"netbios\" style=\"width: 200px;\" class=\"stylish required netbios netbiosvalid\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 81740, 73, false});
            if (editing) { Response.Write(HttpUtility.HtmlEncode(CurrentDomainController["DomainNetbios"])); }
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 81813, 51, true});
            // Closes the table only; the form's own tag belongs to the HtmlForm control and is not
            // written by this method.
            @__w.Write("\"/></td>\r\n            </tr>\r\n        </table>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 81864, 7, false});
        }

        /// <summary>
        /// Creates the exclusion editing form and stores it in editExclusionfrm, so other page code
        /// can reach it. It sets the ID to "editExclusionfrm" and routes the form's content to
        /// __RendereditExclusionfrm.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControleditExclusionfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            editExclusionfrm = @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            editExclusionfrm.ID = "editExclusionfrm";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(@__RendereditExclusionfrm));
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 83228, 43, false});
            return @__ctrl;
        }

        /// <summary>
        /// Lists every scan server with a checkbox and a comment box, and marks the servers that
        /// already hold the exclusion named by the request's target. The type parameter selects
        /// which exclusion table is read.
        /// </summary>
        private void @__RendereditExclusionfrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 83271, 10, true});
            @__w.Write("\r\n        ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 83281, 1537, false});

            // Fetches all scan servers sorted by name; the form draws one table row for each.
            DataTable servers = GARTATRO.DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
            // Starts as an empty table, so a missing or unknown type leaves no exclusions and the
            // count and dictionary steps below still work.
            DataTable excepServers = new DataTable();
            // Type selects the kind of exclusion: 1 is an asset name in TsysDonotscan, 2 a domain
            // name in tsysDomainExclude, 3 an asset type name in tsysAssetTypeExclude and 4 an IP
            // address in tsysIPExclude. Each query returns ServerName and Comment for the servers
            // that hold that exclusion.
            switch (Request["type"])
            {
                case "1":
                    // The target value goes into the query as a named parameter rather than being
                    // spliced into the SQL text.
                    excepServers = GARTATRO.DB.ExecuteDataset("SELECT ServerName, Comment FROM TsysDonotscan WHERE AssetName = @assetname",
                        GARTATRO.DB.NewDBParameter("@assetname", Request["target"]));
                    break;
                case "2":
                    excepServers = GARTATRO.DB.ExecuteDataset("SELECT ServerName, Comment FROM tsysDomainExclude WHERE DomainName = @domainname",
                        GARTATRO.DB.NewDBParameter("@domainname", Request["target"]));
                    break;
                case "3":
                    // Asset type exclusions are stored by AssetType rather than by name. The name
                    // in target is therefore looked up in tsysAssetTypes first, and the result,
                    // converted to a string, becomes the parameter of the second query.
                    var asstType = GARTATRO.DB.ExecuteScalar("select AssetType from tsysAssetTypes where AssetTypename = @assettypename",
                        GARTATRO.DB.NewDBParameter("@assettypename", Request["target"]));
                    excepServers = GARTATRO.DB.ExecuteDataset("SELECT ServerName, Comment FROM tsysAssetTypeExclude WHERE AssetType = @assettype",
                        GARTATRO.DB.NewDBParameter("@assettype", asstType.ToString()));
                    break;
                case "4":
                    excepServers = GARTATRO.DB.ExecuteDataset("SELECT ServerName, Comment FROM tsysIPExclude WHERE IPAddress = @ipaddress",
                        GARTATRO.DB.NewDBParameter("@ipaddress", Request["target"]));
                    break;
                default:
                    break;
            }

            // Maps each excluded server name (column 0) to its comment (column 1) for the per-row
            // lookups below. ToDictionary throws ArgumentException if the same server name appears
            // twice. In the default case the table has no rows, so the dictionary is empty and no
            // row gets marked.
            var dicExcepServers = excepServers.AsEnumerable().ToDictionary(row => row.Field<string>(0), row => row.Field<string>(1));

            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 84818, 765, true});
            @__w.Write("\r\n        <script type=\"text/javascript\">\r\n            $('#allscanservers').change(function () { $(this).closest('form').find('input[name^=server]').prop('checked', this.checked); });\r\n        </script>\r\n        <table>\r\n            <tr>\r\n                <td>Exclusion</td>\r\n                <td>" + HttpUtility.HtmlEncode(Request["target"]) + "</td>\r\n            </tr>\r\n            <tr class=\"excludeMultipleServers\">\r\n                <td><label for=\"allscanservers\">All scanservers</label></td>\r\n                <td><input type=\"checkbox\" id=\"allscanservers\" "); // lost chunk: the exclusion, and a box that ticks every server's (it is posted under no name)
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 85583, 55, false});
            // The "All scanservers" box starts ticked when the exclusion has as many rows as there
            // are scan servers, for example 3 servers and 3 exclusion rows. Only the counts are
            // compared, not the names.
            if (excepServers.Rows.Count == servers.Rows.Count) {
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 85638, 17, true});
                @__w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 85655, 6, false});
            }
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 85661, 422, true});
            @__w.Write("/></td>\r\n            </tr>\r\n            <tr>\r\n                <td style=\"vertical-align: top;\">Scanservers</td>\r\n                <td>\r\n                    <div style=\"max-height: 150px; overflow: auto;\">\r\n                        <table>"); // lost chunk: the servers' rows' table, closed after them
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86083, 76, false});
            // Writes one table row per scan server, in the name order returned by the query.
            foreach (DataRow row in servers.Rows)
            {
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86159, 38, true});
                @__w.Write("\r\n                                <tr ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86197, 57, false});
                // Uses the dictionary's default comparer, which is ordinal and case-sensitive. A
                // server whose name differs only in case from a stored ServerName is therefore
                // shown as not excluded.
                if (dicExcepServers.ContainsKey(row["Servername"].ToString())) {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86254, 30, true});
                    // Highlights the row of a server that already holds the exclusion.
                    @__w.Write("style=\"background: lightblue;\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86284, 6, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86290, 120, true});
                // Each checkbox is named "server" followed by the server name, so a post carries
                // one such field per ticked box. The script above finds these boxes through the
                // name^=server prefix to tick or clear them all together.
                @__w.Write(">\r\n                                    <td>\r\n                                        <input type=\"checkbox\" name=\"server");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86410, 23, false});
                @__w.Write(HttpUtility.HtmlEncode(row["Servername"]));
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86433, 12, true});
                // The id uses the same name, so the label written below can point at this checkbox
                // through its for attribute.
                @__w.Write("\" id=\"server");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86445, 23, false});
                @__w.Write(HttpUtility.HtmlEncode(row["Servername"]));
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86468, 27, true});
                @__w.Write("\" style=\"margin-top: 2px;\" ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86495, 57, false});
                // Pre-ticks the box for each server that already holds the exclusion, matching the
                // highlight on its row.
                if (dicExcepServers.ContainsKey(row["Servername"].ToString())) {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86552, 17, true});
                    @__w.Write("checked=\"checked\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86569, 6, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86575, 105, true});
                // Clicking the server name toggles the checkbox, because the label's for attribute
                // matches the checkbox id.
                @__w.Write("/>\r\n                                    </td>\r\n                                    <td><label for=\"server");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86680, 23, false});
                @__w.Write(HttpUtility.HtmlEncode(row["Servername"]));
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86703, 2, true});
                @__w.Write("\">");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86705, 23, false});
                @__w.Write(HttpUtility.HtmlEncode(row["Servername"]));
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86728, 76, true});
                // The comment box is named "comment" followed by the server name, which pairs each
                // comment field with its server's checkbox in the post.
                @__w.Write("</label></td>\r\n                                    <td><textarea id=\"comment");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86804, 23, false});
                @__w.Write(HttpUtility.HtmlEncode(row["Servername"]));
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86827, 15, true});
                @__w.Write("\" name=\"comment");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86842, 23, false});
                @__w.Write(HttpUtility.HtmlEncode(row["Servername"]));
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86865, 65, true});
                @__w.Write("\" rows=\"3\" cols=\"17\" style=\"width: 250px\" class=\"nospecialsigns\">");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 86930, 94, false});
                // Prefills the stored comment for an excluded server and leaves the box empty for
                // the others. A DBNull comment is read as null by Field<string>, and HtmlEncode of
                // null writes nothing.
                @__w.Write(HttpUtility.HtmlEncode(dicExcepServers.ContainsKey(row["Servername"].ToString()) ? dicExcepServers[row["Servername"].ToString()] : ""));
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 87024, 85, true});
                @__w.Write("</textarea></td>\r\n                                </tr>\r\n                            ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 87109, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 87116, 128, true});
            // Closes the inner server table, the scrolling div and the outer table that were
            // opened before the loop.
            @__w.Write("\r\n                        </table>\r\n                    </div>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 87244, 7, false});
        }

        /// <summary>
        /// Creates the deletion confirmation form and stores it in delExcludefrm. It sets the
        /// form's ID and routes its content to __RenderdelExcludefrm.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControldelExcludefrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            delExcludefrm = @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            delExcludefrm.ID = "delExcludefrm";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(@__RenderdelExcludefrm));
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 87328, 40, false});
            return @__ctrl;
        }

        /// <summary>
        /// Chooses the confirmation text for deleting an exclusion. A plain question appears when
        /// there is exactly one scan server, or when the exclusion exists on at most one server.
        /// Type 5 asks about all scanservers. Otherwise the user chooses between all servers and
        /// only the server in Servername.
        /// </summary>
        private void @__RenderdelExcludefrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 87368, 10, true});
            @__w.Write("\r\n        ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 87378, 159, false});

            // Only the row count of this server list is used.
            var servers = GARTATRO.DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
            // With a single scan server there is no per-server choice to offer, so type and target
            // are not looked up at all.
            if (servers.Rows.Count == 1) {
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 87537, 84, true});
                // This branch also covers types 1 to 5 when exactly one scan server exists.
                @__w.Write("\r\n            Are you sure you want to delete this scanning exclusion?    \r\n        ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 87621, 88, false});
            } else if (Request["type"] == "5") {
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 87709, 112, true});
                // Type 5 needs no lookup; it is confirmed straight away as a deletion across all
                // scanservers.
                @__w.Write("\r\n                Are you sure you want to delete this scanning exclusion for all scanservers?    \r\n            ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 87821, 1472, false});
            } else {
                // Stays 0 for any type outside 1 to 4, which leads to the plain confirmation
                // below.
                var rows = 0;

                // Uses the same type-to-table mapping as the edit form, but only the number of
                // servers that hold the exclusion matters here.
                switch (Request["type"])
                {
                    case "1":
                        rows = GARTATRO.DB.ExecuteDataset("SELECT ServerName, Comment FROM TsysDonotscan WHERE AssetName = @assetname",
                            GARTATRO.DB.NewDBParameter("@assetname", Request["target"])).Rows.Count;
                        break;
                    case "2":
                        rows = GARTATRO.DB.ExecuteDataset("SELECT ServerName, Comment FROM tsysDomainExclude WHERE DomainName = @domainname",
                            GARTATRO.DB.NewDBParameter("@domainname", Request["target"])).Rows.Count;
                        break;
                    case "3":
                        // As in the edit form, asset type exclusions are keyed by AssetType, so
                        // the name is resolved first.
                        var asstType = GARTATRO.DB.ExecuteScalar("SELECT AssetType FROM tsysAssetTypes WHERE AssetTypename = @assettypename",
                            GARTATRO.DB.NewDBParameter("@assettypename", Request["target"]));
                        rows = GARTATRO.DB.ExecuteDataset("SELECT ServerName, Comment FROM tsysAssetTypeExclude WHERE AssetType = @assettype",
                            GARTATRO.DB.NewDBParameter("@assettype", asstType.ToString())).Rows.Count;
                        break;
                    case "4":
                        rows = GARTATRO.DB.ExecuteDataset("SELECT ServerName, Comment FROM tsysIPExclude WHERE IPAddress = @ipaddress",
                            GARTATRO.DB.NewDBParameter("@ipaddress", Request["target"])).Rows.Count;
                        break;
                    default:
                        break;
                }

                // The all-or-one choice appears only when the exclusion is set on more than one
                // server, for example rows = 3. With rows at 0 or 1 the plain question is shown
                // instead.
                if (rows > 1) {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 89293, 96, true});
                    @__w.Write("\r\n                    Do you want to delete this scanning exclusion for all scanservers or just ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 89389, 28, false});
                    // Names in the question the server taken from the request; the name is encoded
                    // because it is request text.
                    @__w.Write(HttpUtility.HtmlEncode(Request["Servername"]));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 89417, 526, true});
                    // The "one" option is pre-selected, so submitting without changing anything
                    // keeps the deletion to this server.
                    @__w.Write("?\r\n                    <table>\r\n                        <tr>\r\n                            <td><input type=\"radio\" name=\"excludeOption\" value=\"all\" id=\"excludeall\"/><label for=\"excludeall\">All scanservers</label></td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td><input type=\"radio\" name=\"excludeOption\" value=\"one\" id=\"excludeone\" checked=\"checked\"/><label for=\"excludeone\">"); // lost chunk: the choice DeleteExclusion reads (excludeOption all, else this server)
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 89943, 28, false});
                    @__w.Write(HttpUtility.HtmlEncode(Request["Servername"]));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 89971, 97, true});
                    @__w.Write(" only</label></td>\r\n                        </tr>\r\n                    </table>\r\n                ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 90068, 48, false});
                } else {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 90116, 96, true});
                    // Shown when the count is 0 or 1 for types 1 to 4, and for any other type when
                    // there is more than one scan server.
                    @__w.Write("\r\n                    Are you sure you want to delete this scanning exclusion?\r\n                ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 90212, 39, false});
                }
            }

            // Every path through the branches above reaches this final tracing call.
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 90267, 7, false});
        }

        /// <summary>
        /// Assembles the page: it sets response options, then builds each form and adds it as a
        /// parsed child of the page. The order of the calls fixes each form's position in the
        /// page's Controls collection, with the domain controller form, editExclusionfrm and
        /// delExcludefrm placed after the six forms built before them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.scanning_scanningmethods_scanningserveractions_aspx @__ctrl) {
            // Response text is encoded as UTF-8.
            @__ctrl.ResponseEncoding = "utf-8";
            // With view state and event validation turned off, the forms post their plain fields
            // without hidden page state, and posted values are not checked against the controls
            // that were rendered.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // InitializeCulture runs before any form is built, so its culture settings are in
            // place for all that follows.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = @__BuildControlfrmUploadScanningText();
            // The page is cast to IParserAccessor so that each form is added the same way the page
            // parser adds children from markup.
            System.Web.UI.IParserAccessor @__parser = (System.Web.UI.IParserAccessor)(@__ctrl);
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl3;
            @__ctrl3 = @__BuildControlForm4();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl4;
            @__ctrl4 = @__BuildControlimportForm();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl5;
            @__ctrl5 = @__BuildControlForm6();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl6;
            @__ctrl6 = @__BuildControladdscanningtargetfrm();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl7;
            @__ctrl7 = @__BuildControlacteditscantargetFrm();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl8;
            @__ctrl8 = @__BuildControl__control6();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl9;
            @__ctrl9 = @__BuildControleditExclusionfrm();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl10;
            @__ctrl10 = @__BuildControldelExcludefrm();
            @__parser.AddParsedSubObject(@__ctrl10);
            // Because a render delegate is set on the page, its output is written by
            // __Render__control1 instead of by rendering the child controls one after another.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
    }
}

#pragma warning restore 1591
