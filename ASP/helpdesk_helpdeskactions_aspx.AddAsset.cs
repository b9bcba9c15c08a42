/*
 * Renders the HTML fragment of a helpdesk form for attaching assets to a ticket. It first builds
 * up to three candidate asset sets from the database, all keyed by the ticket id in tid so that
 * assets already on that ticket are excluded: assets related to the user whose id is in cid,
 * assets that user has logged on to, and one asset named by aid. The first two are only queried
 * for agents, while the aid lookup runs for anyone. The row counts of these sets decide which tabs
 * are drawn, which tab looks selected and which list pane starts visible. After that, jQuery in
 * the onclick handlers switches between the panes, and an initially empty all-assets pane with
 * paging links is left for script to fill.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;
using System.Data;

namespace ASP
{
public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler
{

	/* ------------------------------------------------------------------------
	 * Render UI
	 * ------------------------------------------------------------------------ */
	private void __Renderaddassetfrm(HtmlTextWriter __w, Control parameterContainer)
{
__w.Write("\r\n");
 // For agents, loads up to 200 distinct assets linked to user cid through an asset-user relation,
 // together with the relation's reverse name and icon; a missing cid falls back to a fixed id that
 // is simply matched against htblusers. The NOT IN subquery drops assets already attached to
 // ticket tid. Non-agents get a new DataTable with no columns, so only its row count of zero is
 // ever read below.
 DataTable userassets = GARTATRO.User.Current().IsAgent() ? DB.ExecuteDataset(@"SELECT DISTINCT TOP 200 tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10 AS icon, tblAssets.Domain,
                                                    tsysAssetRelationTypes.ReverseName, tsysAssetRelationTypes.RelationTypeIcon10 AS ricon FROM tblAssetUserRelations INNER JOIN
                                                    tsysAssetRelationTypes ON tblAssetUserRelations.Type = tsysAssetRelationTypes.RelationTypeID INNER JOIN
                                                    tblAssets ON tblAssetUserRelations.AssetID = tblAssets.AssetID INNER JOIN
                                                    htblusers ON tblAssetUserRelations.Username = htblusers.username AND tblAssetUserRelations.Userdomain = htblusers.userdomain INNER JOIN
                                                    tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType WHERE htblusers.userid = @p1 AND tblAssets.AssetID NOT IN (SELECT assetid FROM htblticketasset WHERE ticketid = @tid)",
                                                        DB.NewDBParameter("@p1", Request["cid"] ?? "-1"), DB.NewDBParameter("@tid", Request["tid"])) : new DataTable();

            // Same agent-only rule for assets the user has logged on to. The derived table
            // collects distinct AssetIDs from logon records matched on domain and username, which
            // are then joined to assets and asset types. GROUP BY keeps one row per asset and rows
            // are sorted by name. The column order AssetID, Domain, AssetName, icon matters for
            // the row copy further down.
            DataTable loggedonassets = GARTATRO.User.Current().IsAgent() ? DB.ExecuteDataset(@"SELECT DISTINCT TOP 200 tblAssets.AssetID, tblAssets.Domain, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10 AS icon FROM
                                                                            (SELECT DISTINCT tblCPlogoninfo.AssetID FROM tblCPlogoninfo
                                                                            INNER JOIN htblusers ON htblusers.userdomain = tblCPlogoninfo.Domain AND htblusers.username = tblCPlogoninfo.Username
                                                                            WHERE htblusers.userid = @p1) aaa
                                                                            INNER JOIN tblAssets ON tblAssets.AssetID = aaa.AssetID
                                                                            LEFT OUTER JOIN tsysOS ON tblAssets.OScode = tsysOS.OScode  
                                                                            INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.AssetType
                                                                            WHERE tblAssets.AssetID NOT IN (SELECT assetid FROM htblticketasset WHERE ticketid = @tid)                                                                      
                                                                            GROUP BY tblAssets.AssetID, tblAssets.Domain, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10
                                                                            ORDER BY tblAssets.AssetName ASC",
                                                        DB.NewDBParameter("@p1", Request["cid"] ?? "-5"), DB.NewDBParameter("@tid", Request["tid"])) : new DataTable();

            // The aid lookup runs for agents and non-agents alike, unlike the two queries above,
            // but only when the parameter is present.
            if (Request["aid"] != null)
            {
                // Fetches the single asset named by aid unless it is already on ticket tid; its
                // columns are selected in the same order as loggedonassets so its values can be
                // copied across by position.
                DataTable searchasset = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.Domain, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10 AS icon FROM tblAssets 
                                            INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.AssetType
                                            WHERE tblAssets.AssetID = @p1 AND tblAssets.AssetID NOT IN (SELECT assetid FROM htblticketasset WHERE ticketid = @tid)",
                                                            DB.NewDBParameter("@p1", Request["aid"]), DB.NewDBParameter("@tid", Request["tid"]));

                // No row means the asset was not found or is already attached; both lists are then
                // left as they are.
                if (searchasset.Rows.Count > 0)
                {
                    // For non-agents the logged-on table is empty and has no columns, so the else
                    // branch replaces it with the search result outright, making the requested
                    // asset the only logged-on entry.
                    if (GARTATRO.User.Current().IsAgent())
                    {
                        // For agents the requested asset is put at the top of the logged-on list.
                        // Assigning the cloned ItemArray fills the new row positionally, which
                        // relies on the matching column order of both queries.
                        DataRow newrow = loggedonassets.NewRow();
                        newrow.ItemArray = searchasset.Rows[0].ItemArray.Clone() as object[];
                        loggedonassets.Rows.InsertAt(newrow, 0);

                        // Removes duplicates by AssetID, keeping the first occurrence, so an aid
                        // that was also a logged-on asset appears only once, at the top. Example:
                        // names-sorted ids [7, 3, 9] with aid 3 become [3, 7, 3, 9] after the
                        // insert, then [3, 7, 9]. The sequence holds at least the inserted row, so
                        // CopyToDataTable is never given an empty source here.
                        loggedonassets = loggedonassets.AsEnumerable().GroupBy(r => r.Field<int>("AssetID")).Select(g => g.First()).CopyToDataTable();
                    }
                    else
                        loggedonassets = searchasset;
                }
            }            
            
// The tab strip and both preloaded panes are emitted only when at least one list has rows;
// otherwise only the all-assets pane below is written, and it then starts visible.
if(userassets.Rows.Count > 0 || loggedonassets.Rows.Count > 0)
{
__w.Write("\r\n                            <div style=\"float: left;\">\r\n");
 // When present, the user-related tab is always drawn with the selected tab images, because
 // user-related assets take precedence as the initial view.
 if (userassets.Rows.Count > 0)
                        {
__w.Write("\r\n\r\n                                    <div style=\"float: left; margin-bottom: 2px;\">\r\n                                        <div style=\"float: left;\">\r\n                                            <img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/tablw.png\" style=\"border-bottom: 1px solid #FFFFFF;\" height=\"21\"\r\n                                            width=\"3\"></div>\r\n                                    <div style=\"float: left; height: 18px; background-image: url(");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/tab_background_selected.gif); background-repeat: repeat-x;\r\n                                        padding-left: 3px; padding-right: 3px; padding-bottom: 3px; font-family: Tahoma; font-size: 12px; padding-top: 3px; color: #646464; cursor: pointer;\" onclick=\"$('#selectuserasset').parent().show(); $('#selectloggedon').parent().hide(); $('#selectagent').parent().hide(); $('#allpossibleassets').hide(); $(this).parent().addClass('selectedtab'); $('#loggedonassets').parent().removeClass('selectedtab');\">\r\n                                        <img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/assetuserrelation.png\" width=\"16\" height=\"16\" align=\"absbottom\">&nbsp;");
__w.Write(GARTATRO.Tr.Do("User related assets", GARTATRO.Tr.TranslationEncoding.Html));
__w.Write("</a>\r\n                                    </div>\r\n                                    <div style=\"float: left;\">\r\n                                        <img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/tabrw.png\" style=\"border-bottom: 1px solid #FFFFFF;\"></div>\r\n                                </div>\r\n                            ");
}
// The logged-on tab container gets the id loggedonassets that the other tabs' onclick handlers
// refer to.
if (loggedonassets.Rows.Count > 0)
                        {
__w.Write("\r\n                                <div style=\"float: left; margin-bottom: 2px;\" id=\"loggedonassets\" class=\"");

// The logged-on tab is marked selected only when there are no user-related assets, matching which
// pane is shown at first.
__w.Write(userassets.Rows.Count == 0 ? "selectedtab" : "unselectedtab");
__w.Write("\">\r\n                                    ");
 // The two branches write the same tab and onclick handler; they differ only in using the selected
 // images and white border versus the unselected images and grey border.
 if (userassets.Rows.Count == 0)
                                    {
__w.Write("\r\n                                            <div style=\"float: left; margin-left: 4px;\">\r\n                                                <img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/tablw.png\" style=\"border-bottom: 1px solid #FFFFFF;\" height=\"21\"\r\n                                                    width=\"3\"></div>\r\n                                            <div style=\"float: left; height: 18px; background-image: url(");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/tab_background_selected.gif); background-repeat: repeat-x;\r\n                                                padding-left: 3px; padding-right: 3px; padding-bottom: 3px; font-family: Tahoma; font-size: 12px; padding-top: 3px; color: #646464; cursor: pointer;\" onclick=\"$('#selectloggedon').parent().show(); $('#selectuserasset, #selectagent').parent().hide(); $('#allpossibleassets').hide(); $(this).parent().addClass('selectedtab'); $('#allassets, #allassets').parent().removeClass('selectedtab');\">\r\n                                                <img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/status_online.png\" width=\"16\" height=\"16\" align=\"absbottom\">&nbsp;");
__w.Write(GARTATRO.Tr.Do("User logged on assets", GARTATRO.Tr.TranslationEncoding.Html));
__w.Write("</a>\r\n                                            </div>\r\n                                            <div style=\"float: left;\">\r\n                                                <img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/tabrw.png\" style=\"border-bottom: 1px solid #FFFFFF;\"></div>\r\n                                    ");
}
                                    else
                                    {
__w.Write("\r\n                                        <div style=\"float: left; margin-left: 4px;\">\r\n                                            <img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/tabl.png\" style=\"border-bottom: 1px solid #cccccc;\" height=\"21\"\r\n                                                width=\"3\"></div>\r\n                                        <div style=\"float: left; height: 18px; background-image: url(");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/tab_background.gif); background-repeat: repeat-x;\r\n                                            padding-left: 3px; padding-right: 3px; padding-bottom: 3px; font-family: Tahoma; font-size: 12px; padding-top: 3px; color: #646464; cursor: pointer;\" onclick=\"$('#selectloggedon').parent().show(); $('#selectuserasset, #selectagent').parent().hide(); $('#allpossibleassets').hide(); $(this).parent().addClass('selectedtab'); $('#allassets, #allassets').parent().removeClass('selectedtab');\">\r\n                                            <img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/status_online.png\" width=\"16\" height=\"16\" align=\"absbottom\">&nbsp;");
__w.Write(GARTATRO.Tr.Do("User logged on assets", GARTATRO.Tr.TranslationEncoding.Html));
__w.Write("</a>\r\n                                        </div>\r\n                                        <div style=\"float: left;\">\r\n                                            <img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/tabr.png\" style=\"border-bottom: 1px solid #cccccc;\"></div> \r\n                                    ");
 
                                    }
__w.Write("\r\n                                </div>\r\n                            ");
}
// The all-assets tab is always drawn unselected; its handler hides both preloaded panes and shows
// #allpossibleassets.
__w.Write("\r\n\r\n                            <div style=\"float: left; margin-bottom: 2px;\" id=\"allassets\" class=\"unselectedtab\">\r\n                                <div style=\"float: left; margin-left: 4px;\">\r\n                                    <img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/tabl.png\" style=\"border-bottom: 1px solid #cccccc;\" height=\"21\"\r\n                                        width=\"3\"></div>\r\n                                <div style=\"float: left; height: 18px; background-image: url(");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/tab_background.gif); background-repeat: repeat-x;\r\n                                    padding-left: 3px; padding-right: 3px; padding-bottom: 3px; padding-top: 3px; color: #646464; cursor: pointer;\" onclick=\"$('#selectloggedon').parent().hide(); $('#selectuserasset').parent().hide(); $('#selectagent').parent().hide(); $('#allpossibleassets').show(); $(this).parent().addClass('selectedtab'); $('#loggedonassets').parent().removeClass('selectedtab'); $('#allassets').parent().removeClass('selectedtab');\">\r\n                                    <img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/block.png\" width=\"16\" height=\"16\" align=\"absbottom\">&nbsp;");
__w.Write(GARTATRO.Tr.Do("All assets", GARTATRO.Tr.TranslationEncoding.Html));
__w.Write("</a>\r\n                                </div>\r\n                                <div style=\"float: left;\">\r\n                                    <img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/tabr.png\" style=\"border-bottom: 1px solid #cccccc;\"></div>\r\n                            </div>\r\n                        </div>\r\n                        <div style=\"float: left; width:100%;");
// The logged-on pane starts visible only when it has rows and there are no user-related assets.
// Example: 0 user-related and 4 logged-on rows leave it visible; 2 and 4 hide it, because the
// user-related pane wins.
if (loggedonassets.Rows.Count == 0 || userassets.Rows.Count > 0) { 
__w.Write("display: none;");
} 
__w.Write("\">\r\n        <div style=\"height: 45px; margin-top: 35px; margin-left: 3px;\">\r\n            <input id=\"loggedonassetfilter\" type=\"text\" style=\"width: 430px\" />\r\n        </div>\r\n        <dl id=\"selectloggedon\">\r\n            ");
// Each asset becomes a dd element whose data-aid attribute holds its AssetID for client script to
// read.
foreach (DataRow row in loggedonassets.Rows) {
__w.Write("\r\n                <dd ");
// Only users with the AccessAssetManagement permission get the popup class and a rel attribute
// carrying the asset id; other users get the plain entry.
if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement)) { 
__w.Write("class=\"popup\" rel=\"");

__w.Write(row["AssetID"]);

__w.Write("\"");
} 
__w.Write(" data-aid=\"");

__w.Write(row["AssetID"]);
__w.Write("\"><img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/");

// Text taken from the database (icon file name, asset name, domain) is HTML-encoded before it is
// written, while AssetID is written as it comes.
__w.Write(HttpUtility.HtmlEncode(Convert.ToString(row["icon"])));
__w.Write("\" alt=\"\" class=\"picbox\" width=\"10\" height=\"10\"/>&nbsp;\r\n                    <span style=\"margin-top: 15px;\">");

__w.Write(HttpUtility.HtmlEncode(Convert.ToString(row["AssetName"])));
__w.Write("</span><span style=\"margin-top: 15px; color: grey;\">(");

__w.Write(HttpUtility.HtmlEncode(Convert.ToString(row["Domain"])));
__w.Write(")</span>\r\n                </dd>\r\n            ");
} 
__w.Write("\r\n        </dl>\r\n    </div>\r\n    <div id=\"alluserassets\" style=\"width: 440px; float: left;");
// The user-related pane starts visible whenever it has any rows.
if (userassets.Rows.Count == 0) { 
__w.Write("display: none;");
} 
__w.Write("\">\r\n        <div style=\"height: 45px; margin-top: 35px; margin-left: 3px;\">\r\n            <input id=\"userassetfilter\" type=\"text\" style=\"width: 430px\" />\r\n        </div>\r\n        <dl id=\"selectuserasset\">\r\n            ");
// Entries are written in the row order returned by the user-related query, which has no ORDER BY.
foreach (DataRow row in userassets.Rows) {
__w.Write("\r\n                <dd ");
if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement)) { 
__w.Write("class=\"popup\" rel=\"");

__w.Write(row["AssetID"]);

__w.Write("\"");
} 
__w.Write(" data-aid=\"");

__w.Write(row["AssetID"]);
__w.Write("\">\r\n                    <img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/");

// User-related entries show the relation's reverse name and icon first, followed by the asset's
// own icon, name and domain.
__w.Write(HttpUtility.HtmlEncode(Convert.ToString(row["ricon"])));
__w.Write("\" alt=\"\" width=\"10\" height=\"10\"/>&nbsp;\r\n                    <span style=\"margin-top: 15px;\">");

__w.Write(HttpUtility.HtmlEncode(Convert.ToString(row["ReverseName"])));
__w.Write("</span>\r\n                    <span style=\"margin-left: 5px;\">&nbsp;</span>\r\n                    <img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/");

__w.Write(HttpUtility.HtmlEncode(Convert.ToString(row["icon"])));
__w.Write("\" alt=\"\" class=\"picbox\" width=\"10\" height=\"10\"/>&nbsp;\r\n                    <span style=\"margin-top: 15px;\">");

__w.Write(HttpUtility.HtmlEncode(Convert.ToString(row["AssetName"])));
__w.Write("</span><span style=\"margin-top: 15px; color: grey;\">(");

__w.Write(HttpUtility.HtmlEncode(Convert.ToString(row["Domain"])));
__w.Write(")</span>\r\n                </dd>\r\n            ");
} 
__w.Write("\r\n        </dl>\r\n    </div>\r\n");
} 
__w.Write("\r\n<div id=\"allpossibleassets\" style=\"width: 440px; float: left;");
// The all-assets pane starts hidden when either preloaded list has rows. Together with the two
// conditions above, this leaves exactly one pane visible at first: user-related if it has rows,
// else logged-on if it has rows, else all assets.
if (userassets.Rows.Count > 0 || loggedonassets.Rows.Count > 0) { 
__w.Write("display: none;");
} 
// The previous and next links, the assetfrmtotals span and the empty #selectagent list are written
// without content for client script to fill.
__w.Write("\">\r\n        <div>\r\n            <a href=\"#Previous\" class=\"previousbtn\" style=\"float: left;\"><img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("css/images/back_enabled.png\" style=\"margin-left: -1px; margin-right: 5px;\"/>&nbsp;");
__w.Write(GARTATRO.Tr.Do("Previous", GARTATRO.Tr.TranslationEncoding.Html));
__w.Write("</a>\r\n            <span id=\"assetfrmtotals\" style=\"position: absolute; left: 150px; top: 0px;\"></span>\r\n            <a href=\"#\" id=\"nextpa\" style=\"float: right;\" class=\"nextbtn\">");
__w.Write(GARTATRO.Tr.Do("Next", GARTATRO.Tr.TranslationEncoding.Html));
__w.Write("&nbsp;<img alt=\"\" width=\"12\" align=\"middle\" height=\"12\" src=\"");
__w.Write(GARTATRO.General.PathPrefix());
// Nothing here sets a value on the hidden agentid input; it only supplies a field with both id and
// name agentid.
__w.Write("css/images/forward_enabled.png\" style=\"margin-left: -1px; margin-right: 5px;\"/></a>\r\n        </div>\r\n    <dl id=\"selectagent\">\r\n    </dl>\r\n</div>\r\n<input type=\"hidden\" id=\"agentid\" name=\"agentid\" />\r\n");
}

}
}
