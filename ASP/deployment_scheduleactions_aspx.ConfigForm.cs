/*
 * Builds the HTML table of a deployment schedule form by writing literal markup, with attributes
 * such as checked, selected and disabled spliced in between. The request's source value decides
 * which rows appear as visible controls and which collapse into hidden inputs that carry IDs taken
 * from the request. The action value decides whether controls are pre-filled from CurrentConfig or
 * left at defaults, with run mode falling back to Settings. Option lists are read from the
 * Schedules, Packages, AssetGroups and Reports tables, and the chosen assets from SelectedAsset,
 * in whichever branches touch them.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;

namespace ASP {
    
    
    public partial class deployment_scheduleactions_aspx : global::deployment_ScheduleActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Writes the whole form through __w. Some attributes go through Response.Write instead, so
        /// both outputs must reach the same response for the markup to read as one tag.
        /// </summary>
        private void __Render__control2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n                ");

                // Edit mode is on only when the action value is exactly "editConfig". Every later
                // read of CurrentConfig sits behind this flag with a short-circuit &&, so
                // new-config rendering never touches CurrentConfig.
                bool editConfig = Request["action"] == "editConfig";    

            __w.Write("\r\n\r\n                <table class=\"contentTbl\" style=\"white-space: nowrap; \">\r\n                        ");

                // The Execution row is shown only for a source outside the six listed values. A
                // missing source counts too, because a null compares unequal to each literal. For
                // example, source=null shows the row and source=group skips it.
                if (Request["source"] != "package" && Request["source"] != "asset" && Request["source"] != "report" && Request["source"] != "group" && Request["source"] != "assets"
                && Request["source"] != "config")
                {

__w.Write("\r\n                        <tr>\r\n                            <td><label>Execution</label></td>\r\n                            <td colspan=\"3\">\r\n                                <input type=\"radio\" id=\"scheduleRbtn\" name=\"executionPlan\" value=\"0\" ");
                                                                                           // Schedule is the default choice: it is checked when
                                                                                           // not editing, or when editing and DeployAfterScan
                                                                                           // is false. The (bool) cast needs DeployAfterScan to
                                                                                           // hold a real boolean, since a DBNull there throws
                                                                                           // InvalidCastException.
                                                                                           if(!editConfig || !(bool)CurrentConfig["DeployAfterScan"]) { Response.Write("checked"); }
            __w.Write("/>\r\n                                <span><label for=\"scheduleRbtn\">Schedule</label></span>\r\n" +
                    "                                <select id=\"scheduleDrp\" name=\"schedule\" ref=\"scheduleRbtn\" style=\"width: 216px;\" class=\"stylish\" ");
                                                                                                                                   // The schedule dropdown is disabled only in the case
                                                                                                                                   // where the After Scanning radio below gets checked,
                                                                                                                                   // so the two stay consistent on first render.
                                                                                                                                   if(editConfig && (bool)CurrentConfig["DeployAfterScan"]) { Response.Write("disabled"); }
            __w.Write(">\r\n                                    ");
                                       foreach (DataRow s in Schedules.Rows) { 
            __w.Write("  \r\n                                        <option value=\"");
                                                 __w.Write(HttpUtility.HtmlEncode(s["ScheduleID"]));
            __w.Write("\" ");
                                                                                                 // IDs are compared as strings, so a numeric
                                                                                                 // ScheduleID in the row matches the config value
                                                                                                 // whatever their column types are. If nothing
                                                                                                 // matches, no option is marked and the browser shows
                                                                                                 // the first one.
                                                                                                 if (editConfig && s["ScheduleID"].ToString() == CurrentConfig["ScheduleID"].ToString()) { Response.Write("selected"); }
            __w.Write(">");
                                                                                                                                                                                           __w.Write(HttpUtility.HtmlEncode(s["ScheduleName"]));
            __w.Write("</option>\r\n                                    ");
                                           } 
                                                                __w.Write("\r\n                                </select>\r\n                                <br/>\r\n                                <input type=\"radio\" id=\"afterScanningRbtn\" name=\"executionPlan\" value=\"1\" ");
                                                                                                 // This condition is the exact complement of the
                                                                                                 // Schedule radio's condition at the top of the row,
                                                                                                 // so exactly one of the two radios is checked.
                                                                                                 if(editConfig && (bool)CurrentConfig["DeployAfterScan"]) { Response.Write("checked"); }
            __w.Write("/>\r\n                                    <span><label for=\"afterScanningRbtn\">After Scanning</label></span><img class=\"info\" src=\"");
                                                                                                                                                                                        __w.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                                                                __w.Write("images/info.png\" title=\"Deploy on the assets after each scan of them\"/>\r\n                            </td>\r\n                        </tr>\r\n                        ");
                    } else if(Request["source"] != "config"){ 
            // Reached for the sources package, asset, report, group and assets, which hide the
            // Execution row. Config gets neither the row nor this hidden field.
            __w.Write("\r\n                            <input type=\"hidden\" name=\"visible\" value=\"true\"/>\r\n " +
                    "                       ");
                    }
                
                    // Package picking is visible for every source except package and config. Those
                    // two instead pass the package, and for config the configuration, through
                    // hidden fields filled from the request.
                    if (Request["source"] != "package" && Request["source"] != "config") { 
__w.Write("\r\n                        <tr>\r\n                            <td><label for=\"packageDrp\">Package</label></td>\r\n                            <td colspan=\"3\">\r\n                                <select id=\"packageDrp\" name=\"package\" style=\"width: 300px;\" class=\"stylish\">");
                                       foreach (DataRow p in Packages.Rows) { 
            __w.Write(" \r\n                                    <option value=\"");
                                                 __w.Write(HttpUtility.HtmlEncode(p["PackageID"]));
            __w.Write("\" ");
                                                                                                 // Preselects the package stored in the configuration
                                                                                                 // being edited, again by string comparison of the
                                                                                                 // IDs.
                                                                                                 if (editConfig && p["PackageID"].ToString() == CurrentConfig["PackageID"].ToString()) { Response.Write("selected"); }
            __w.Write(">");
                                                                                                                                                                                       __w.Write(HttpUtility.HtmlEncode(p["PackageName"]));
            __w.Write("</option>\r\n                                    ");
                                           } 
            __w.Write(" \r\n                                </select>\r\n                            </td>\r\n" +
                    "                        </tr>\r\n                        ");
                    } else if (Request["source"] == "config") {
            // With source=config the package and config IDs come straight from the packageID and
            // configID request values. They are HTML-encoded so a quote in them cannot end the
            // attribute.
            __w.Write("\r\n                            <input type=\"hidden\" name=\"package\" value=\"");
                                                                                         __w.Write(HttpUtility.HtmlEncode(Request["packageID"]));
            __w.Write("\"/>\r\n                            <input type=\"hidden\" name=\"config\" value=\"");
                                                                                        __w.Write(HttpUtility.HtmlEncode(Request["configID"]));
            __w.Write("\"/>\r\n                        ");
                    } else {
            // Only source=package lands here, because the config case was taken by the branch
            // above.
            __w.Write("\r\n                            <input type=\"hidden\" name=\"package\" value=\"");
                                                                                         __w.Write(HttpUtility.HtmlEncode(Request["packageID"]));
            __w.Write("\"/>\r\n                        ");
                    }
                                    // The Assets row appears only for package, a missing source or
                                    // an unlisted source. The asset, report, group and assets
                                    // sources instead emit a fixed assetType further down, and
                                    // config emits nothing.
                                    if (Request["source"] != "asset" && Request["source"] != "report" && Request["source"] != "group" && Request["source"] != "assets"
                                    && Request["source"] != "config")
                                    {

// Radio values map to link types: 1 is asset group, 0 is report and 2 is individual assets. Each
// radio's ref value matches the id of one selector below.
__w.Write("\r\n                        <tr>\r\n                            <td><label>Assets</label></td>\r\n                            <td><input type=\"radio\" id=\"assetGroupRbtn\" name=\"assetType\" ref=\"assetGroupDrp\" value=\"1\" checked=\"checked\" /><label for=\"assetGroupRbtn\" style=\"margin-right:50px;\">Asset group</label></td>\r\n                            <td><input type=\"radio\" id=\"reportRbtn\" name=\"assetType\" ref=\"reportDrp\" value=\"0\" ");
                                                                                                          // Asset group is always written with checked, and in
                                                                                                          // edit mode a later radio in the same group may also
                                                                                                          // be marked. The browser keeps the last checked
                                                                                                          // radio, so linkType 0 or 2 overrides the default.
                                                                                                          // int.Parse throws if linkType is not an integer
                                                                                                          // string.
                                                                                                          if (editConfig && int.Parse(CurrentConfig["linkType"].ToString()) == 0) { Response.Write("checked"); }
            __w.Write("/><label for=\"reportRbtn\" style=\"margin-right:50px;\">Report</label></td>\r\n                            <td><input type=\"radio\" id=\"assetsRbtn\""+
                    " name=\"assetType\" ref=\"assetsbox\" value=\"2\" ");
                                                                                                                     // DataRow column lookup ignores case when names are
                                                                                                                     // unique, so linkType here and LinkType further down
                                                                                                                     // reach the same column.
                                                                                                                     if (editConfig && int.Parse(CurrentConfig["linkType"].ToString()) == 2) { Response.Write("checked"); }
                                                                                                                                                                             // All three asset selectors start with display:none
                                                                                                                                                                             // and share the assetSelector class.
                                                                                                                                                                             __w.Write("/><label for=\"assetsRbtn\">Assets</label></td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td></td>\r\n                            <td colspan=\"3\">\r\n                                <select id=\"assetGroupDrp\" name=\"assetGroup\" style=\"width: 300px; display: none; height:24px;margin-bottom:5px;\" class=\"assetSelector stylish\">");
                                       foreach(DataRow a in AssetGroups.Rows) {  
            __w.Write("      \r\n                                    <option value=\"");
                                                 __w.Write(HttpUtility.HtmlEncode(a["AssetGroupID"]));
            __w.Write("\" ");
                                                                                                 // Preselects the asset group saved in the
                                                                                                 // configuration, but only as a visible choice when
                                                                                                 // the Asset group radio ends up checked.
                                                                                                 if (editConfig && a["AssetGroupID"].ToString() == CurrentConfig["AssetGroupID"].ToString()) { Response.Write("selected"); }
            __w.Write(">");
                                                                                                                                                                                            __w.Write(HttpUtility.HtmlEncode(a["AssetGroup"]));
            __w.Write("</option>\r\n                                ");
                                       } 
            __w.Write(" \r\n                                </select>\r\n                                <selec" +
                    "t id=\"reportDrp\" name=\"report\" style=\"width: 300px; display: none; height:24px;margi" +
                    "n-bottom:5px;\" class=\"assetSelector stylish\">\r\n                                    " +
                    "");
                                       foreach(DataRow r in Reports.Rows) { 
            __w.Write("\r\n                                        <option value=\"");
                                                 // Report options carry the report's query text as
                                                 // their value, not an ID, so the form posts back the
                                                 // Reportquery string.
                                                 __w.Write(HttpUtility.HtmlEncode(r["Reportquery"].ToString()));
            __w.Write("\" ");
                                                                                                        // The saved report is matched on the full
                                                                                                        // Reportquery text, so any change to a report's
                                                                                                        // query leaves no option preselected.
                                                                                                        if (editConfig && r["Reportquery"].ToString() == CurrentConfig["Reportquery"].ToString()) { Response.Write("selected"); }
            __w.Write(">");
                                                                                                                                                                                                __w.Write(HttpUtility.HtmlEncode(r["ReportName"]));
            __w.Write("</option>\r\n                                    ");
                                       }
            __w.Write("\r\n                                </select>\r\n                                <div cl" +
                    "ass=\"assetSelector\" style=\"display: none;\" id=\"assetsbox\" >\r\n                    " +
                    "                <input type=\"hidden\" name=\"assets\" id=\"selectedAssetIds\" ");
                                                                                                                           // In edit mode with link type 2, the hidden assets
                                                                                                                           // field is filled with the saved asset IDs. In every
                                                                                                                           // other case the input has no value attribute.
                                                                                                                           if (editConfig && int.Parse(CurrentConfig["LinkType"].ToString()) == 2) {
                                                    StringBuilder sbtmp = new StringBuilder();
                                                    // Appends each ID followed by a comma. For IDs 4 and
                                                    // 9 this builds "4,9,", and the TrimEnd below turns
                                                    // it into "4,9". With no rows the value is empty.
                                                    foreach (DataRow r in SelectedAsset.Rows)
                                                        sbtmp.Append(r["AssetID"] + ",");
                                                    Response.Write("value=\"" + sbtmp.ToString().TrimEnd(new char[] { ' ', ',' }) + "\"");
                                                  }

            __w.Write(" />\r\n                                    <input type=\"hidden\" id=\"selectedAssets\"" +
                    " ");

                                                    // In edit mode with link type 2, the second hidden
                                                    // field gets an object-literal string keyed by
                                                    // "asset_" plus each ID, mapping to the asset name.
                                                    if (editConfig && int.Parse(CurrentConfig["LinkType"].ToString()) == 2) {
                                                        StringBuilder sb = new StringBuilder();
                                                        sb.Append("{");
                                                        foreach (DataRow a in SelectedAsset.Rows) {
                                                            // Names are attribute-encoded because the whole
                                                            // string sits inside a single-quoted attribute, and
                                                            // the keys and values use double quotes.
                                                            sb.Append("\"asset_" + a["AssetID"] + "\" : \"" + HttpUtility.HtmlAttributeEncode(a["AssetName"].ToString()) + "\", ");
                                                        }
                                                        // Removes the trailing ", " left by the last entry.
                                                        // For assets 4 "PC-A" and 9 "PC-B" this gives
                                                        // {"asset_4" : "PC-A", "asset_9" : "PC-B"}. With no
                                                        // rows nothing is trimmed and the result is "{}".
                                                        if (SelectedAsset.Rows.Count != 0) {
                                                            sb.Length = sb.Length - 2;
                                                        }
                                                        sb.Append("}");
                                                        Response.Write("value='"+  sb +"'");
                                                    }
                                                
            __w.Write(" />\r\n                                    <a class=\"btn\" id=\"addAssetsBtn\" styl" +
                    "e=\"margin-bottom: 5px;\"><img class=\"icon\" src=\"");
__w.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                                                                                               __w.Write("images/plus.png\"/>Add assets</a>\r\n                                    <div id=\"selectedAssetsBox\" style=\"display: none;\">\r\n                                        <table id=\"selectedAssetsTbl\">");
                                            // The selected-assets table gets rows only in edit
                                            // mode with link type 2; otherwise it stays empty
                                            // inside its hidden box.
                                            if (editConfig && int.Parse(CurrentConfig["LinkType"].ToString()) == 2) {
                                                foreach (System.Data.DataRow a in SelectedAsset.Rows) {
                                                    
            __w.Write("\r\n                                                    <tr ");
                                                    // The filter expression becomes, for example,
                                                    // "AssetID = 4" and is run against the same table
                                                    // being looped over. A row with a unique ID finds
                                                    // exactly itself and gets class "selected". Two rows
                                                    // sharing ID 4 each find 2 matches and get no class.
                                                    if (SelectedAsset != null && SelectedAsset.Select("AssetID = " + a["AssetID"]).Count() == 1)
                                                           { Response.Write("class=\"selected\""); }
            __w.Write(">\r\n                                                    <td style=\"display:none\">");
                                                                                        // The hidden first cell keeps the asset ID next to
                                                                                        // the visible name in each table row.
                                                                                        __w.Write(HttpUtility.HtmlEncode(a["AssetID"]));
            __w.Write("</td><td style=\"width: 16px\"><img src=\"");
                                                                                                                                                                 // Unlike the other image paths, which use
                                                                                                                                                                 // ResolveUrl("~/"), this icon's path prefix comes
                                                                                                                                                                 // from PathPrefix() and is written without encoding.
                                                                                                                                                                 __w.Write(GARTATRO.General.PathPrefix());
            __w.Write("images/windows16.png\" /></td><td>");
                                                                                                                                                                                                                    __w.Write(HttpUtility.HtmlEncode(a["assetName"]));
            __w.Write("</td>\r\n                                                    </tr>\r\n                  " +
                    "                              ");
                                                }
                                            }

            __w.Write("\r\n                                        </table>\r\n                                " +
                    "    </div>\r\n                                </div>\r\n                            </td" +
                    ">\r\n                        </tr>\r\n                        ");
                    } else if(Request["source"] != "config") { if(Request["source"] == "asset" || Request["source"] == "assets") { 
            // The asset and assets sources fix the link type at 2. They post the AssetID request
            // value as the asset list, which mirrors the "Assets" radio value.
            __w.Write("\r\n                                <input type=\"hidden\" name=\"assets\" value=\"");
                                                                                            __w.Write(HttpUtility.HtmlEncode(Request["AssetID"]));
            __w.Write("\"/>\r\n                                <input type=\"hidden\" name=\"assetType\" valu" +
                    "e=\"2\"/>\r\n                            ");
                    } else if(Request["source"] == "report") { 
            // A report source fixes the link type at 0 and posts the Report request value under
            // the same report field name the dropdown would use.
            __w.Write("\r\n                                <input type=\"hidden\" name=\"report\" value=\"");
                                                                                         __w.Write(HttpUtility.HtmlEncode(Request["Report"]));
            __w.Write("\"/>\r\n                                <input type=\"hidden\" name=\"assetType\" valu" +
                    "e=\"0\"/>\r\n                            ");
                    } else if(Request["source"] == "group") { 
            // A group source fixes the link type at 1 and posts the GroupID request value as the
            // asset group. Any other source reaching this branch, such as package, emits no asset
            // fields.
            __w.Write("\r\n                                <input type=\"hidden\" name=\"assetGroup\" value=" +
                    "\"");
                                                                                           __w.Write(HttpUtility.HtmlEncode(Request["GroupID"]));
            __w.Write("\"/>\r\n                                <input type=\"hidden\" name=\"assetType\" valu" +
                    "e=\"1\"/>\r\n                            ");
                                    }}
                                

            __w.Write("\r\n\r\n                        <tr><td><label for=\"WOLChk\">Wake On Lan</label></td><t" +
                    "d colspan=\"3\"><input type=\"checkbox\" id=\"WOLChk\" name=\"WakeOnLan\" ref=\"schedule" +
                    "Rbtn\" ");
                                                                                                               // WOL is parsed from its string form, so "True" or
                                                                                                               // "False" in any letter case works. A DBNull gives
                                                                                                               // an empty string, and bool.Parse throws on it.
                                                                                                               if (editConfig && bool.Parse(CurrentConfig["WOL"].ToString())) { Response.Write("checked"); }
            __w.Write("/><img class=\"info\" src=\"");
                                                                                                                                                              __w.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                                                            __w.Write("images/info.png\" title=\"Wake the assets before the deployment\"/></td></tr>\r\n                        <tr><td><label for=\"bootTimeSpn\">Boot time</label></td><td colspan=\"3\"><input type=\"text\" id=\"bootTimeSpn\" name=\"WakeOnLanTime\" class=\"numeric\" style=\"width: 40px;\" ");
                                                                                                                                                                                          // The boot time defaults to 5 minutes for a new
                                                                                                                                                                                          // configuration, or when the saved WOLTime is null.
                                                                                                                                                                                          // Otherwise the stored value is written as-is inside
                                                                                                                                                                                          // single quotes.
                                                                                                                                                                                          if (editConfig && CurrentConfig["WOLTime"] != DBNull.Value) { Response.Write("value='" + CurrentConfig["WOLTime"] + "'"); } else { Response.Write("value='5'"); }
            __w.Write(" />&nbsp;Minutes<img class=\"info\" src=\"");
                                                                                                                                                                                                                                                                   __w.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                                                            __w.Write("images/info.png\" title=\"The time the assets get to boot after the wake on lan\"/></td></tr>\r\n                        <tr>\r\n                            <td><label>Retry</label></td>\r\n                            <td colspan=\"3\">\r\n                                <input type=\"radio\" id=\"retryNeverRbtn\" name=\"retry\" value=\"0\" ");
                                                                                                                       // A non-null RetryDate in the edited configuration
                                                                                                                       // is what marks retrying as on. Never is checked in
                                                                                                                       // every other case, including every new
                                                                                                                       // configuration.
                                                                                                                       __w.Write(HttpUtility.HtmlEncode(!(editConfig && (CurrentConfig["RetryDate"] != DBNull.Value)) ? "checked" : ""));
                                                                                                                                                  __w.Write("/>\r\n                                <span><label for=\"retryNeverRbtn\">Never</label></span>\r\n                                <input type=\"radio\" id=\"retryDuringRbtn\" name=\"retry\" value=\"1\" ");
                                                                                                             // This is the inverse of the Never condition, so
                                                                                                             // exactly one retry radio is checked.
                                                                                                             __w.Write(HttpUtility.HtmlEncode(editConfig && (CurrentConfig["RetryDate"] != DBNull.Value) ? "checked" : ""));
            __w.Write("/>\r\n                                <span><label for=\"retryDuringRbtn\">Retry Duri" +
                    "ng </label></span>\r\n                                <select name=\"retryTime\" class=" +
                    "\"disabled\" ref=\"retryDuringRbtn\" ");
                                                                                                                       // The retry window dropdown is disabled unless
                                                                                                                       // retrying is on, and the "disabled" class is always
                                                                                                                       // present regardless.
                                                                                                                       __w.Write(HttpUtility.HtmlEncode(editConfig && (CurrentConfig["RetryDate"] != DBNull.Value) ? "" : "disabled"));
            __w.Write(">\r\n                                    <option value=\"1\" ");
                                                 // Option values are hours: 1, 3, 6, 12, 24, 48, 72
                                                 // and 168. A saved RetryTime of 24 selects "1 Day".
                                                 // A value outside this set, or a null, which becomes
                                                 // "", selects nothing, so the first option shows.
                                                 __w.Write(HttpUtility.HtmlEncode(editConfig && CurrentConfig["RetryTime"].ToString() == "1" ? "selected" : ""));
            __w.Write(">1 Hour</option>\r\n                                    <option value=\"3\" ");
                                                 __w.Write(HttpUtility.HtmlEncode(editConfig && CurrentConfig["RetryTime"].ToString() == "3" ? "selected" : ""));
            __w.Write(">3 Hours</option>\r\n                                    <option value=\"6\" ");
                                                 __w.Write(HttpUtility.HtmlEncode(editConfig && CurrentConfig["RetryTime"].ToString() == "6" ? "selected" : ""));
            __w.Write(">6 Hours</option>\r\n                                    <option value=\"12\" ");
                                                 __w.Write(HttpUtility.HtmlEncode(editConfig && CurrentConfig["RetryTime"].ToString() == "12" ? "selected" : ""));
            __w.Write(">12 Hours</option>\r\n                                    <option value=\"24\" ");
                                                 __w.Write(HttpUtility.HtmlEncode(editConfig && CurrentConfig["RetryTime"].ToString() == "24" ? "selected" : ""));
            __w.Write(">1 Day</option>\r\n                                    <option value=\"48\" ");
                                                 __w.Write(HttpUtility.HtmlEncode(editConfig && CurrentConfig["RetryTime"].ToString() == "48" ? "selected" : ""));
            __w.Write(">2 Day</option>\r\n                                    <option value=\"72\" ");
                                                 __w.Write(HttpUtility.HtmlEncode(editConfig && CurrentConfig["RetryTime"].ToString() == "72" ? "selected" : ""));
            __w.Write(">3 Days</option>\r\n                                    <option value=\"168\" ");
                                                 __w.Write(HttpUtility.HtmlEncode(editConfig && CurrentConfig["RetryTime"].ToString() == "168" ? "selected" : ""));
            __w.Write(">1 Week</option>\r\n                                </select>\r\n                            </td>\r\n                        </tr>\r\n                        <tr class=\"runModeRow\">\r\n                            <td><label>Run mode</label></td>\r\n                            <td colspan=\"3\">\r\n                                <input type=\"radio\" id=\"runModenr1\" name=\"runMode\" value=\"1\" ");
                                                                                                                                                  // Run mode 1, 2 or 3 comes from the edited
                                                                                                                                                  // configuration's RunMode, or from the
                                                                                                                                                  // DeploymentRunMode setting for a new configuration.
                                                                                                                                                  // Either must parse as an integer, or int.Parse
                                                                                                                                                  // throws.
                                                                                                                                                  if (editConfig) {if (int.Parse(CurrentConfig["RunMode"].ToString()) == 1) { Response.Write("checked"); }} else if (int.Parse(Settings["DeploymentRunMode"].ToString()) == 1) { Response.Write("checked"); }
            __w.Write("/>\r\n                                <span><label for=\"runModenr1\">System Account<" +
                    "/label></span>\r\n                                <img class=\"info\" src=\"");
                                            __w.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
            __w.Write("images/info.png\" title=\"Run as the scanning service's system account\"/>\r\n                                <input type=\"radio\" id=\"runModenr2\" name=\"runMode\" value=\"2\" ");
                                                                                                                                                   // The same source rule as the first run-mode radio
                                                                                                                                                   // applies. If the chosen value is none of 1 to 3, no
                                                                                                                                                   // run-mode radio is checked.
                                                                                                                                                   if (editConfig) {if (int.Parse(CurrentConfig["RunMode"].ToString()) == 2) { Response.Write("checked"); }} else if (int.Parse(Settings["DeploymentRunMode"].ToString()) == 2) { Response.Write("checked"); }
                                                         __w.Write("/>\r\n                                <span><label for=\"runModenr2\">Scanning Credentials</label></span>\r\n                                <input type=\"radio\" id=\"runModenr3\" name=\"runMode\" value=\"3\" ");
                                                                                                                                if (editConfig) {if (int.Parse(CurrentConfig["RunMode"].ToString()) == 3) { Response.Write("checked"); }} else if (int.Parse(Settings["DeploymentRunMode"].ToString()) == 3) { Response.Write("checked"); }
            __w.Write("/>\r\n                                <span><label for=\"runModenr3\">Currently Log" +
                    "ged On</label></span>\r\n                            </td>\r\n                        " +
                    "</tr>\r\n                </table>\r\n            ");
        }
    }
}
