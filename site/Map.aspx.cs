/*
 * Loads the data for an asset map page after checking that the current user may access asset
 * management. When an AssetID is supplied and "new" is not "1", it reads up to 500 child assets
 * linked to that parent by relation type 14, along with their icons, positions and user display
 * names. Each child row also gets a nested table of its type 12 user relations. The parent's own
 * name, description and 48-pixel icon are read as well. Otherwise both public tables stay empty.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using GARTATRO;
using LsEnums = GARTATRO.Enums;
using System.Data;

public partial class Maps : NoViewStatePage
{
    /// <summary>
    /// Starts as an empty table so that readers still get a table when no AssetID is given.
    /// </summary>
    public DataTable childassets = new DataTable();
    public DataTable assetdata = new DataTable();
    public string description = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before any data is read, so a user without the permission never reaches the
        // queries.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);

        try
        {
            if (Request.Browser.Browser == "InternetExplorer" || Request.Browser.Browser == "IE")
            {
                // Only user agents carrying the Trident/4.0 token get the compatibility meta
                // override.
                if (Request.UserAgent.Contains("Trident/4.0"))
                {
                    HtmlHead head = (HtmlHead)Master.FindControl("master_Head");
                    HtmlMeta xuaCompatibleMeta = (HtmlMeta)head.FindControl("master_xuaCompatibleMeta");
                    xuaCompatibleMeta.Content = "IE=EmulateIE7,chrome=1";
                }
            }
        }
        catch { }

        //AssetRelation 14 = Maps

        if (Request["AssetID"] != null && Request["AssetID"] != "" && Request["new"] != "1")
        {
            // The LEFT JOIN keeps assets that have no matching AD user. Their Displayname falls
            // back to Userdomain\Username, for example "CORP\jdoe".
            childassets = DB.ExecuteDataset(@"SELECT TOP 500 tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon16 AS Icon, tblAssetRelations.posX, tblAssetRelations.posY, 
                                                tblAssetRelations.RelationID, tblAssets.Username, tblAssets.Userdomain, CASE WHEN tblAdusers.Displayname IS NULL OR tblAdusers.Displayname = '' THEN tblAssets.Userdomain + '\\' + tblAssets.Username ELSE tblAdusers.Displayname END AS Displayname
                                                FROM tblAssetRelations INNER JOIN
                                                      tblAssets AS tblAssets_1 ON tblAssetRelations.ParentAssetID = tblAssets_1.AssetID INNER JOIN
                                                      tblAssets ON tblAssetRelations.ChildAssetID = tblAssets.AssetID INNER JOIN
                                                      tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType LEFT OUTER JOIN
                                                      tblADusers ON tblADusers.Username = tblAssets.Username AND tblADusers.Userdomain = tblAssets.Userdomain
                                                WHERE (tblAssetRelations.Type = 14) AND (tblAssets_1.AssetID = @assetid)", true, DB.NewDBParameter("@assetid", Request["AssetID"]));

            // Added after the query so that each child row can hold its own relations table.
            childassets.Columns.Add("relations", typeof(DataTable));
            foreach (DataRow ro in childassets.Rows)
            {
                // Removes line breaks from asset names.
                ro["AssetName"] = ro["AssetName"].ToString().Replace("\n", "").Replace("\r", "");
                // Runs one query per child row, so 500 children cost 500 extra round trips. The
                // INNER JOIN drops relations that have no matching AD user.
                ro["relations"] = DB.ExecuteDataset(@"SELECT tblAssetUserRelations.Userdomain, tblAssetUserRelations.Username, CASE WHEN tblAdusers.Displayname IS NULL OR tblAdusers.Displayname = '' THEN tblAdusers.Userdomain + '\\' + tblAdusers.Username ELSE tblAdusers.Displayname END AS Displayname
                                                        FROM tblAssetUserRelations INNER JOIN tblADusers ON tblAssetUserRelations.Userdomain = tblAdusers.Userdomain AND tblAssetUserRelations.Username = tblADusers.Username
                                                        WHERE tblAssetUserRelations.AssetID = @p1 AND tblAssetUserRelations.Type = 12", true, DB.NewDBParameter("@p1", ro["AssetID"]));
            }

            assetdata = DB.ExecuteDataset(@"SELECT tblAssets.AssetName, tblAssets.Description, tsysAssetTypes.AssetTypeIcon48 FROM tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType WHERE (tblAssets.AssetID = @id)", true,
                DB.NewDBParameter("@id", Request["assetid"]));
        }
    }
}
