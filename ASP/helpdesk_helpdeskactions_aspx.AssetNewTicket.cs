/*
 * Renders the form fragment for choosing an asset for a new ticket, for the user whose id arrives
 * in the cid request value. It runs two queries: one for up to 200 assets related to that user,
 * and, for agents only, one for up to 200 assets that user has logged on to. It can also put the
 * asset named by the uc request value at the top of the logged-on list. It then writes tab headers
 * and filterable lists as HTML to the writer, and exactly one of three panels starts visible. That
 * panel is the user related assets when any exist, otherwise the logged-on assets when any exist,
 * otherwise the all-assets browser.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    ///helpdesk_helpdeskactions_aspx 的派生類別
    ///</summary>
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Closes the render trace span opened by the previous call and opens a new one for the
        /// next stretch of output. The new span is tagged with the page path, the offset and length
        /// it was given, and whether the output is literal markup. Because each call ends the prior
        /// span first, one call precedes every write in output order, so each span covers the text
        /// written after it.
        /// </summary>
        private void __TraceSegment(System.Web.UI.HtmlTextWriter __w, int offset, int length, bool isLiteral) {
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/HelpdeskActions.aspx", offset, length, isLiteral });
        }
        
        /// <summary>
        /// Builds the fragment from the request values cid and uc plus the application-wide hdsetup
        /// table. All output goes to __w, and parameterContainer is not read here. Three tables
        /// feed the markup: allassets, loggedonassetsagent, and md for the single asset named by
        /// uc.
        /// </summary>
        private void __Renderaddassetnewticketfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            // Assets linked to the cid user through asset-user relations, together with the
            // relation's reverse name and icon. This table drives the user related assets tab and
            // list.
            System.Data.DataTable allassets;
            
            // Assets the cid user has logged on to, filled only for agents. For other users it
            // starts as an empty table with no columns and can only be replaced by md.
            System.Data.DataTable loggedonassetsagent;
            
            // Lookup result for the asset whose domain and name match the decoded uc value.
            System.Data.DataTable md;
            
            // Row built against loggedonassetsagent's schema so that md's first row can be
            // inserted into that table.
            System.Data.DataRow newRow;
            
            __TraceSegment(__w, 198462, 2, true);
            __w.Write("\r\n");
            __TraceSegment(__w, 198464, 4363, false);
            
            // Joins relations to relation types, assets, helpdesk users and asset types, keeping
            // rows whose user id equals cid, with DISTINCT and TOP 200 capping the list at 200
            // rows. The hdsetup table must sit in Application state with a first row whose
            // selectunrelated column holds a bool, or the unboxing cast throws. When
            // selectunrelated is false, an extra inner join keeps only relation types listed in
            // htblshownclientrelations; when true, every relation type is allowed.
            allassets = GARTATRO.DB.ExecuteDataset("SELECT DISTINCT TOP 200 tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10 AS icon, tblAssets.Domain,\r\n                                                    tsysAssetRelationTypes.ReverseName, tsysAssetRelationTypes.RelationTypeIcon10 AS ricon FROM tblAssetUserRelations INNER JOIN\r\n                                                    tsysAssetRelationTypes ON tblAssetUserRelations.Type = tsysAssetRelationTypes.RelationTypeID INNER JOIN\r\n                                                    tblAssets ON tblAssetUserRelations.AssetID = tblAssets.AssetID INNER JOIN\r\n                                                    htblusers ON tblAssetUserRelations.Username = htblusers.username AND tblAssetUserRelations.Userdomain = htblusers.userdomain INNER JOIN\r\n                                                    tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType"
                + ((bool)((System.Data.DataTable)Application["hdsetup"]).Rows[0]["selectunrelated"] ? "" : " INNER JOIN htblshownclientrelations ON tsysAssetRelationTypes.RelationTypeID = htblshownclientrelations.RelationTypeID")
                + " WHERE htblusers.userid = @p1 ",
                new System.Data.IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", Request["cid"]) });
            
            // For agents, a subquery collects the distinct asset ids from logon records matching
            // the cid user's domain and username. It then joins back to assets and asset types,
            // capped at 200 and sorted by asset name, and the WHERE clause comparing against @p2
            // is added only when uc is present. Non-agents get an empty DataTable instead, so
            // their logged-on tab and list stay empty unless md replaces it.
            loggedonassetsagent = GARTATRO.User.Current().IsAgent()
                ? GARTATRO.DB.ExecuteDataset("SELECT DISTINCT TOP 200 tblAssets.AssetID, tblAssets.Domain, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10 AS icon FROM\r\n                                                                            (SELECT DISTINCT tblCPlogoninfo.AssetID FROM tblCPlogoninfo\r\n                                                                            INNER JOIN htblusers ON htblusers.userdomain = tblCPlogoninfo.Domain AND htblusers.username = tblCPlogoninfo.Username\r\n                                                                            WHERE htblusers.userid = @p1) aaa\r\n                                                                            INNER JOIN tblAssets ON tblAssets.AssetID = aaa.AssetID\r\n                                                                            LEFT OUTER JOIN tsysOS ON tblAssets.OScode = tsysOS.OScode  \r\n                                                                            INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.AssetType "
                    + (string.IsNullOrEmpty(Request["uc"]) ? "" : "WHERE tblAssets.Domain + '' + tblAssets.AssetName <> @p2 ")
                    + "GROUP BY tblAssets.AssetID, tblAssets.Domain, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10\r\n                                                                            ORDER BY tblAssets.AssetName ASC",
                    new System.Data.IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", Request["cid"]), GARTATRO.DB.NewDBParameter("@p2", HttpUtility.UrlDecode(Request["uc"])) })
                : new System.Data.DataTable();
            
            // The uc asset is looked up only when uc is present and the current user is the cid
            // user. The match compares the user id's string form against the raw cid text: current
            // UserID 42 matches cid "42" but not "042", and for any other user's id nothing is
            // added.
            if (!string.IsNullOrEmpty(Request["uc"]) && GARTATRO.User.Current().UserID.ToString() == Request["cid"]) {
                // Matches the decoded uc value against the asset's domain and name joined by a
                // backslash, so uc is expected in the form domain\name. The selected columns are
                // AssetID, Domain, AssetName and icon, in the same order as the agent query, which
                // the positional copy below relies on.
                md = GARTATRO.DB.ExecuteDataset("SELECT tblAssets.AssetID, tblAssets.Domain, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10 AS icon FROM tblAssets \r\n                                                INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.AssetType\r\n                                                WHERE tblAssets.Domain + '\\' + tblAssets.AssetName = @p1",
                    new System.Data.IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", HttpUtility.UrlDecode(Request["uc"])) });
                // When no asset matches uc, both lists keep their query results unchanged.
                if (md.Rows.Count > 0) {
                    // Agents merge the uc asset into their logged-on list. Other users get md as
                    // their whole logged-on list, so the only logged-on assets they see are the
                    // ones md returned.
                    if (GARTATRO.User.Current().IsAgent()) {
                        newRow = loggedonassetsagent.NewRow();
                        // ItemArray copies values by position, so the new row takes md's AssetID,
                        // Domain, AssetName and icon into the matching columns of
                        // loggedonassetsagent.
                        newRow.ItemArray = md.Rows[0].ItemArray.Clone() as object[];
                        // Inserting at index 0 puts the uc asset first, which also makes it the
                        // copy kept when the de-duplication below finds the same AssetID twice.
                        loggedonassetsagent.Rows.InsertAt(newRow, 0);
                        
                        // Groups by AssetID and keeps the first row of each group; LINQ's GroupBy
                        // yields groups in order of first appearance, so list order survives apart
                        // from dropped repeats. Example: list [A(5), B(9)] with md row B(9)
                        // becomes [B, A, B] after the insert and [B, A] after this line. The table
                        // always holds at least the inserted row here, so CopyToDataTable has rows
                        // to copy. AssetID must be a non-null int or Field<int> throws.
                        loggedonassetsagent = loggedonassetsagent.AsEnumerable().GroupBy(r => r.Field<int>("AssetID")).Select(g => g.First()).CopyToDataTable();
                    } else {
                        loggedonassetsagent = md;
                    }
                }
            }
            
            // The tab strip and both lists are written only when at least one list has rows.
            // Otherwise the all-assets panel further down is the only panel produced.
            if (allassets.Rows.Count > 0 || loggedonassetsagent.Rows.Count > 0) {
                __TraceSegment(__w, 202827, 546, true);
                __w.Write("\r\n                            <div style=\"float: left;\">\r\n");
                __TraceSegment(__w, 203373, 70, false);
                // The user related tab comes first and is always marked selected when it appears.
                // Clicking it shows alluserassets and hides the logged-on list's container and the
                // all-assets panel.
                if (allassets.Rows.Count > 0) {
                    __TraceSegment(__w, 203443, 257, true);
                    __w.Write("\r\n                                <div style=\"float: left; margin-bottom: 2px;\" class=\"selectedtab\">\r\n                                    <div style=\"float: left;\">\r\n                                        <img src=\"");
                    __TraceSegment(__w, 203700, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __TraceSegment(__w, 203725, 187, true);
                    __w.Write("images/tablw.png\" style=\"border-bottom: 1px solid #FFFFFF;\" height=\"21\" width=\"3\"></div>\r\n                                    <div style=\"float: left; height: 18px; background-image: url(");
                    __TraceSegment(__w, 203912, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __TraceSegment(__w, 203937, 147, true);
                    __w.Write("images/tabbackw.png); border-bottom: 1px solid #FFFFFF; padding: 3px 5px 0px 5px; cursor: pointer;\" onclick=\"$('#alluserassets').show(); $('#selectloggedon').parent().hide(); $('#allpossibleassets').hide();\">\r\n                                        <a href=\"#\"><img src=\"");
                    __TraceSegment(__w, 204084, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __TraceSegment(__w, 204109, 77, true);
                    __w.Write("images/assetuserrelation.png\" width=\"16\" height=\"16\" align=\"absbottom\">&nbsp;");
                    __TraceSegment(__w, 204186, 34, false);
                    __w.Write(GARTATRO.Tr.Do("User related assets", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
                    __TraceSegment(__w, 204220, 164, true);
                    __w.Write("</a>\r\n                                    </div>\r\n                                    <div style=\"float: left;\">\r\n                                        <img src=\"");
                    __TraceSegment(__w, 204384, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __TraceSegment(__w, 204409, 136, true);
                    __w.Write("images/tabrw.png\" style=\"border-bottom: 1px solid #FFFFFF;\"></div>\r\n                                </div>\r\n                            ");
                    __TraceSegment(__w, 204545, 235, false);
                }
                // The logged-on tab appears only when that table has rows, whether they came from
                // the agent query or from md.
                if (loggedonassetsagent.Rows.Count > 0) {
                    // The logged-on tab is marked selected only when there are no related assets,
                    // because otherwise the related tab holds the selected state. The two branches
                    // differ only in tab class, images and border colour; both clicks show the
                    // logged-on container and hide the other two panels.
                    if (allassets.Rows.Count == 0) {
                        __TraceSegment(__w, 204780, 266, true);
                        __w.Write("\r\n                                <div style=\"float: left; margin-bottom: 2px;\" id=\"loggedonassets\" class=\"selectedtab\">\r\n                                        <div style=\"float: left; margin-left: 4px;\">\r\n                                            <img src=\"");
                        __TraceSegment(__w, 205046, 25, false);
                        __w.Write(GARTATRO.General.PathPrefix());
                        __TraceSegment(__w, 205071, 240, true);
                        __w.Write("images/tablw.png\" style=\"border-bottom: 1px solid #FFFFFF;\" height=\"21\"\r\n                                                width=\"3\"></div>\r\n                                        <div style=\"float: left; height: 18px; background-image: url(");
                        __TraceSegment(__w, 205311, 25, false);
                        __w.Write(GARTATRO.General.PathPrefix());
                        __TraceSegment(__w, 205336, 1567, true);
                        __w.Write("images/tab_background_selected.gif); background-repeat: repeat-x; padding: 3px; color: #646464; cursor: pointer;\" onclick=\"$('#selectloggedon').parent().show(); $('#alluserassets, #allpossibleassets').hide();\">\r\n                <a href=\"#\"><img src=\"");
                        __TraceSegment(__w, 206903, 25, false);
                        __w.Write(GARTATRO.General.PathPrefix());
                        __TraceSegment(__w, 206928, 73, true);
                        __w.Write("images/status_online.png\" width=\"16\" height=\"16\" align=\"absbottom\">&nbsp;");
                        __TraceSegment(__w, 207001, 35, false);
                        __w.Write(GARTATRO.Tr.Do("User logged on assets", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
                        __TraceSegment(__w, 207036, 176, true);
                        __w.Write("</a>\r\n                                        </div>\r\n                                        <div style=\"float: left;\">\r\n                                            <img src=\"");
                        __TraceSegment(__w, 207212, 25, false);
                        __w.Write(GARTATRO.General.PathPrefix());
                        __TraceSegment(__w, 207237, 144, true);
                        __w.Write("images/tabrw.png\" style=\"border-bottom: 1px solid #FFFFFF;\"></div>\r\n                                    </div>\r\n                                ");
                        __TraceSegment(__w, 207381, 47, false);
                    } else {
                        __TraceSegment(__w, 207428, 268, true);
                        __w.Write("\r\n                                <div style=\"float: left; margin-bottom: 2px;\" id=\"loggedonassets\" class=\"unselectedtab\">\r\n                                        <div style=\"float: left; margin-left: 4px;\">\r\n                                            <img src=\"");
                        __TraceSegment(__w, 207696, 25, false);
                        __w.Write(GARTATRO.General.PathPrefix());
                        __TraceSegment(__w, 207721, 239, true);
                        __w.Write("images/tabl.png\" style=\"border-bottom: 1px solid #cccccc;\" height=\"21\"\r\n                                                width=\"3\"></div>\r\n                                        <div style=\"float: left; height: 18px; background-image: url(");
                        __TraceSegment(__w, 207960, 25, false);
                        __w.Write(GARTATRO.General.PathPrefix());
                        __TraceSegment(__w, 207985, 2039, true);
                        __w.Write("images/tab_background.gif); background-repeat: repeat-x; padding: 3px; color: #646464; cursor: pointer;\" onclick=\"$('#selectloggedon').parent().show(); $('#alluserassets, #allpossibleassets').hide();\">\r\n                <a href=\"#\"><img src=\"");
                        __TraceSegment(__w, 210024, 25, false);
                        __w.Write(GARTATRO.General.PathPrefix());
                        __TraceSegment(__w, 210049, 73, true);
                        __w.Write("images/status_online.png\" width=\"16\" height=\"16\" align=\"absbottom\">&nbsp;");
                        __TraceSegment(__w, 210122, 35, false);
                        __w.Write(GARTATRO.Tr.Do("User logged on assets", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
                        __TraceSegment(__w, 210157, 176, true);
                        __w.Write("</a>\r\n                                        </div>\r\n                                        <div style=\"float: left;\">\r\n                                            <img src=\"");
                        __TraceSegment(__w, 210333, 25, false);
                        __w.Write(GARTATRO.General.PathPrefix());
                        __TraceSegment(__w, 210358, 144, true);
                        __w.Write("images/tabr.png\" style=\"border-bottom: 1px solid #cccccc;\"></div> \r\n                                    </div>\r\n                                ");
                        __TraceSegment(__w, 210502, 40, false);
                    }
                }
                // The all-assets tab is written whenever this block runs and is always unselected.
                // Its click shows allpossibleassets and hides both lists.
                __TraceSegment(__w, 210542, 241, true);
                __w.Write("\r\n\r\n                            <div style=\"float: left; margin-bottom: 2px;\" id=\"allassets\" class=\"unselectedtab\">\r\n                                <div style=\"float: left; margin-left: 4px;\">\r\n                                    <img src=\"");
                __TraceSegment(__w, 210783, 25, false);
                __w.Write(GARTATRO.General.PathPrefix());
                __TraceSegment(__w, 210808, 223, true);
                __w.Write("images/tabl.png\" style=\"border-bottom: 1px solid #cccccc;\" height=\"21\"\r\n                                        width=\"3\"></div>\r\n                                <div style=\"float: left; height: 18px; background-image: url(");
                __TraceSegment(__w, 211031, 25, false);
                __w.Write(GARTATRO.General.PathPrefix());
                __TraceSegment(__w, 211056, 2499, true);
                __w.Write("images/tab_background.gif); background-repeat: repeat-x; padding: 3px; color: #646464; cursor: pointer;\" onclick=\"$('#allpossibleassets').show(); $('#alluserassets').hide(); $('#selectloggedon').parent().hide();\">\r\n                                    <a href=\"#\"><img src=\"");
                __TraceSegment(__w, 213555, 25, false);
                __w.Write(GARTATRO.General.PathPrefix());
                __TraceSegment(__w, 213580, 65, true);
                __w.Write("images/block.png\" width=\"16\" height=\"16\" align=\"absbottom\">&nbsp;");
                __TraceSegment(__w, 213645, 25, false);
                __w.Write(GARTATRO.Tr.Do("All assets", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
                __TraceSegment(__w, 213670, 152, true);
                __w.Write("</a>\r\n                                </div>\r\n                                <div style=\"float: left;\">\r\n                                    <img src=\"");
                __TraceSegment(__w, 213822, 25, false);
                __w.Write(GARTATRO.General.PathPrefix());
                __TraceSegment(__w, 213847, 386, true);
                __w.Write("images/tabr.png\" style=\"border-bottom: 1px solid #cccccc;\"></div>\r\n                            </div>\r\n                        </div>\r\n                        <div style=\"float: left; width:100%;");
                __TraceSegment(__w, 214233, 67, false);
                // The logged-on panel starts hidden unless it has rows and there are no related
                // assets, which matches the tab marked selected above. Example: 0 related rows and
                // 3 logged-on rows leave it visible, while 2 related rows and 3 logged-on rows
                // hide it.
                if (loggedonassetsagent.Rows.Count == 0 || allassets.Rows.Count > 0) {
                    __TraceSegment(__w, 214300, 14, true);
                    __w.Write("display: none;");
                    __TraceSegment(__w, 214314, 5, false);
                }
                __TraceSegment(__w, 214319, 220, true);
                __w.Write("\">\r\n        <div style=\"height: 45px; margin-top: 35px; margin-left: 3px;\">\r\n            <input id=\"loggedonassetfilter\" type=\"text\" style=\"width: 430px\" />\r\n        </div>\r\n        <dl id=\"selectloggedon\">\r\n            ");
                __TraceSegment(__w, 214539, 58, false);
                // Each logged-on asset becomes a dd entry showing its type icon, name and domain.
                // The loop writes nothing for an empty table, which happens when only related
                // assets exist.
                foreach (System.Data.DataRow loggedOnAsset in loggedonassetsagent.Rows) {
                    __TraceSegment(__w, 214597, 22, true);
                    __w.Write("\r\n                <dd ");
                    __TraceSegment(__w, 214619, 72, false);
                    // The popup class and a rel attribute holding the AssetID are added only for
                    // users with the AccessAssetManagement permission. The data-aid attribute is
                    // written for everyone.
                    if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement)) {
                        __TraceSegment(__w, 214691, 19, true);
                        __w.Write("class=\"popup\" rel=\"");
                        __TraceSegment(__w, 214710, 20, false);
                        __w.Write(loggedOnAsset["AssetID"]);
                        __TraceSegment(__w, 214730, 1, true);
                        __w.Write("\"");
                        __TraceSegment(__w, 214731, 5, false);
                    }
                    __TraceSegment(__w, 214736, 11, true);
                    __w.Write(" data-aid=\"");
                    __TraceSegment(__w, 214747, 20, false);
                    __w.Write(loggedOnAsset["AssetID"]);
                    __TraceSegment(__w, 214767, 12, true);
                    __w.Write("\"><img src=\"");
                    __TraceSegment(__w, 214779, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __TraceSegment(__w, 214804, 7, true);
                    __w.Write("images/");
                    __TraceSegment(__w, 214811, 17, false);
                    // The icon file name from the database is attribute-encoded and appended to
                    // the images folder path. The name and domain text that follow are
                    // HTML-encoded before being written.
                    __w.Write(HttpUtility.HtmlAttributeEncode(Convert.ToString(loggedOnAsset["icon"])));
                    __TraceSegment(__w, 214828, 108, true);
                    __w.Write("\" alt=\"\" class=\"picbox\" width=\"10\" height=\"10\"/>&nbsp;\r\n                    <span style=\"margin-top: 15px;\">");
                    __TraceSegment(__w, 214936, 22, false);
                    __w.Write(HttpUtility.HtmlEncode(Convert.ToString(loggedOnAsset["AssetName"])));
                    __TraceSegment(__w, 214958, 53, true);
                    __w.Write("</span><span style=\"margin-top: 15px; color: grey;\">(");
                    __TraceSegment(__w, 215011, 19, false);
                    __w.Write(HttpUtility.HtmlEncode(Convert.ToString(loggedOnAsset["Domain"])));
                    __TraceSegment(__w, 215030, 45, true);
                    __w.Write(")</span>\r\n                </dd>\r\n            ");
                    __TraceSegment(__w, 215075, 7, false);
                }
                __TraceSegment(__w, 215082, 90, true);
                __w.Write("\r\n        </dl>\r\n    </div>\r\n    <div id=\"alluserassets\" style=\"width: 440px; float: left;");
                __TraceSegment(__w, 215172, 40, false);
                // The related list is hidden when empty. With rows present it is the panel shown
                // first, matching its selected tab.
                if (allassets.Rows.Count == 0) {
                    __TraceSegment(__w, 215212, 14, true);
                    __w.Write("display: none;");
                    __TraceSegment(__w, 215226, 6, false);
                }
                __TraceSegment(__w, 215232, 217, true);
                __w.Write("\">\r\n        <div style=\"height: 45px; margin-top: 35px; margin-left: 3px;\">\r\n            <input id=\"userassetfilter\" type=\"text\" style=\"width: 430px\" />\r\n        </div>\r\n        <dl id=\"selectuserasset\">\r\n            ");
                __TraceSegment(__w, 215449, 63, false);
                // Each related entry shows the relation's reverse name and relation icon before
                // the asset's own icon, name and domain. Because the query's DISTINCT includes the
                // relation columns, an asset linked to the user by two relation types appears
                // twice.
                foreach (System.Data.DataRow relatedAsset in allassets.Rows) {
                    __TraceSegment(__w, 215512, 22, true);
                    __w.Write("\r\n                <dd ");
                    __TraceSegment(__w, 215534, 72, false);
                    // Same permission rule as the logged-on list: only users with
                    // AccessAssetManagement get the popup class and rel attribute.
                    if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement)) {
                        __TraceSegment(__w, 215606, 19, true);
                        __w.Write("class=\"popup\" rel=\"");
                        __TraceSegment(__w, 215625, 20, false);
                        __w.Write(relatedAsset["AssetID"]);
                        __TraceSegment(__w, 215645, 1, true);
                        __w.Write("\"");
                        __TraceSegment(__w, 215646, 5, false);
                    }
                    __TraceSegment(__w, 215651, 11, true);
                    __w.Write(" data-aid=\"");
                    __TraceSegment(__w, 215662, 20, false);
                    __w.Write(relatedAsset["AssetID"]);
                    __TraceSegment(__w, 215682, 56, true);
                    __w.Write("\">\r\n                    \r\n                    <img src=\"");
                    __TraceSegment(__w, 215738, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __TraceSegment(__w, 215763, 7, true);
                    __w.Write("images/");
                    __TraceSegment(__w, 215770, 18, false);
                    // Uses the relation type's icon column ricon here, while the second image
                    // further on uses the asset type's icon column.
                    __w.Write(HttpUtility.HtmlAttributeEncode(Convert.ToString(relatedAsset["ricon"])));
                    __TraceSegment(__w, 215788, 93, true);
                    __w.Write("\" alt=\"\" width=\"10\" height=\"10\"/>&nbsp;\r\n                    <span style=\"margin-top: 15px;\">");
                    __TraceSegment(__w, 215881, 24, false);
                    __w.Write(HttpUtility.HtmlEncode(Convert.ToString(relatedAsset["ReverseName"])));
                    __TraceSegment(__w, 215905, 106, true);
                    __w.Write("</span>\r\n                    <span style=\"margin-left: 5px;\">&nbsp;</span>\r\n                    <img src=\"");
                    __TraceSegment(__w, 216011, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __TraceSegment(__w, 216036, 7, true);
                    __w.Write("images/");
                    __TraceSegment(__w, 216043, 17, false);
                    __w.Write(HttpUtility.HtmlAttributeEncode(Convert.ToString(relatedAsset["icon"])));
                    __TraceSegment(__w, 216060, 108, true);
                    __w.Write("\" alt=\"\" class=\"picbox\" width=\"10\" height=\"10\"/>&nbsp;\r\n                    <span style=\"margin-top: 15px;\">");
                    __TraceSegment(__w, 216168, 22, false);
                    __w.Write(HttpUtility.HtmlEncode(Convert.ToString(relatedAsset["AssetName"])));
                    __TraceSegment(__w, 216190, 53, true);
                    __w.Write("</span><span style=\"margin-top: 15px; color: grey;\">(");
                    __TraceSegment(__w, 216243, 19, false);
                    __w.Write(HttpUtility.HtmlEncode(Convert.ToString(relatedAsset["Domain"])));
                    __TraceSegment(__w, 216262, 45, true);
                    __w.Write(")</span>\r\n                </dd>\r\n            ");
                    __TraceSegment(__w, 216307, 7, false);
                }
                __TraceSegment(__w, 216314, 29, true);
                __w.Write("\r\n        </dl>\r\n    </div>\r\n");
                __TraceSegment(__w, 216343, 7, false);
            }
            // The all-assets panel is written outside the block, so it exists in every case. It is
            // hidden whenever either list has rows, so it starts visible only when both queries
            // and the uc lookup left the lists empty.
            __TraceSegment(__w, 216350, 63, true);
            __w.Write("\r\n<div id=\"allpossibleassets\" style=\"width: 440px; float: left;");
            __TraceSegment(__w, 216413, 67, false);
            if (allassets.Rows.Count > 0 || loggedonassetsagent.Rows.Count > 0) {
                __TraceSegment(__w, 216480, 14, true);
                __w.Write("display: none;");
                __TraceSegment(__w, 216494, 6, false);
            }
            __TraceSegment(__w, 216500, 384, true);
            // The previous and next links, the assetfrmtotals span and the selectagent list are
            // written empty; this method fills in no entries for them.
            __w.Write("\">\r\n        <div>\r\n            <a href=\"#Previous\" class=\"previousbtn\" style=\"float: left;\"><img src=\"");
            __TraceSegment(__w, 216884, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __TraceSegment(__w, 216909, 82, true);
            __w.Write("css/images/back_enabled.png\" style=\"margin-left: -1px; margin-right: 5px;\"/>&nbsp;");
            __TraceSegment(__w, 216991, 23, false);
            __w.Write(GARTATRO.Tr.Do("Previous", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            __TraceSegment(__w, 217014, 178, true);
            // The totals span is absolutely positioned between the two navigation links and
            // receives no text from this method.
            __w.Write("</a>\r\n            <span id=\"assetfrmtotals\" style=\"position: absolute; left: 150px; top: 0px;\"></span>\r\n            <a href=\"#\" id=\"nextpa\" style=\"float: right;\" class=\"nextbtn\">");
            __TraceSegment(__w, 217192, 20, false);
            __w.Write(GARTATRO.Tr.Do("Next", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            __TraceSegment(__w, 217212, 61, true);
            __w.Write("&nbsp;<img alt=\"\" width=\"12\" align=\"middle\" height=\"12\" src=\"");
            __TraceSegment(__w, 217273, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __TraceSegment(__w, 217298, 212, true);
            // The hidden agentid input is written without a value.
            __w.Write("css/images/forward_enabled.png\" style=\"margin-left: -1px; margin-right: 5px;\"/></a>\r\n        </div>\r\n    <dl id=\"selectagent\">\r\n    </dl>\r\n</div>\r\n<input type=\"hidden\" id=\"agentid\" name=\"agentid\" />\r\n");
            __TraceSegment(__w, 217510, 7, false);
        }
    }
}
