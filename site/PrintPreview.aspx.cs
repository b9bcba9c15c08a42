public partial class PrintPreview : GARTATRO.NoViewStatePage
{
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile) this.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax) this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Nothing is loaded unless the request's "type" is "location"; otherwise assetdata and
    /// childassets stay as the empty tables set by their initializers.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // The access check on the current user runs before any query, so every database read below
        // follows it.
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        if (this.Request["type"] == "location")
        {
            // Lists up to 500 child assets of the requested asset, through relations of type 14.
            // The display name falls back to the asset's domain and username joined by backslashes
            // when the AD display name is null or empty, and the LEFT JOIN keeps assets with no
            // matching AD user.
            string query = "SELECT TOP 500 tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon16 AS Icon, tblAssetRelations.posX, tblAssetRelations.posY, \n                                                tblAssetRelations.RelationID, tblAssets.Username, tblAssets.Userdomain, CASE WHEN tblAdusers.Displayname IS NULL OR tblAdusers.Displayname = '' THEN tblAssets.Userdomain + '\\\\' + tblAssets.Username ELSE tblAdusers.Displayname END AS Displayname\n                                                FROM tblAssetRelations INNER JOIN\n                                                      tblAssets AS tblAssets_1 ON tblAssetRelations.ParentAssetID = tblAssets_1.AssetID INNER JOIN\n                                                      tblAssets ON tblAssetRelations.ChildAssetID = tblAssets.AssetID INNER JOIN\n                                                      tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType LEFT OUTER JOIN\n                                                      tblADusers ON tblADusers.Username = tblAssets.Username AND tblADusers.Userdomain = tblAssets.Userdomain\n                                                WHERE (tblAssetRelations.Type = 14) AND (tblAssets_1.AssetID = @assetid)";
            // AssetID is taken from the request and passed as a parameter rather than spliced into
            // the SQL text.
            this.childassets = GARTATRO.DB.ExecuteDataset(query, new System.Data.IDbDataParameter[] { 
                GARTATRO.DB.NewDBParameter("@assetid", this.Request["AssetID"])
             });
            // The DataTable-typed column is added after the query fills the table, so that each
            // child row can hold its own nested result.
            this.childassets.Columns.Add("relations", typeof(System.Data.DataTable));
            foreach (System.Data.DataRow row in this.childassets.Rows)
            {
                // One query per child row finds the users linked to it by type 12 relations,
                // without its own user. For example, Userdomain "DOM" and Username "u1" give
                // @userdomname "DOMu1", which is compared to the joined AD domain and username.
                row["relations"] = GARTATRO.DB.ExecuteDataset("SELECT DISTINCT tblAssetUserRelations.Userdomain, tblAssetUserRelations.Username, CASE WHEN tblAdusers.Displayname IS NULL OR tblAdusers.Displayname = '' THEN tblAdusers.Userdomain + '\\\\' + tblAdusers.Username ELSE tblAdusers.Displayname END AS Displayname\n                                                        FROM tblAssetUserRelations INNER JOIN tblADusers ON tblAssetUserRelations.Userdomain = tblAdusers.Userdomain AND tblAssetUserRelations.Username = tblADusers.Username\n                                                        WHERE tblAssetUserRelations.AssetID = @p1 AND tblAssetUserRelations.Type = 12 AND tblAdusers.Userdomain + tblAdusers.Username <> @userdomname", true, new System.Data.IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", row["AssetID"]), GARTATRO.DB.NewDBParameter("@userdomname", row["Userdomain"].ToString() + row["Username"].ToString()) });
            }
            // Loads the name, description and LastSeen of the requested asset.
            string str2 = "SELECT tblAssets.AssetName, tblAssets.Description, LastSeen FROM tblAssets WHERE (tblAssets.AssetID = @id)";
            this.assetdata = GARTATRO.DB.ExecuteDataset(str2, new System.Data.IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@id", this.Request["AssetID"]) });
        }
    }

    public System.Data.DataTable assetdata = new System.Data.DataTable();
    public System.Data.DataTable childassets = new System.Data.DataTable();
    /// <summary>
    /// This code never changes it, so it stays "0;0".
    /// </summary>
    public string relationoffset = "0;0";
}
