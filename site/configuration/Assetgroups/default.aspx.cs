/*
 * Asset group overview page that checks the EditConfiguration permission, marks the response as
 * not cacheable, queries distinct asset type names, and then fills the group, location and
 * servername fields through one Load call.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;

using GARTATRO;
using GARTATRO.Enums;

public partial class configuration_Asset_Groups_Default : GARTATRO.NoViewStatePage
{
    public DataTable Assetgroups;
    public DataTable AssetgroupsDynamic;
    public DataTable Assetstandardgroups;
    public DataTable IprangeLocations;
    public string servername;
    public DataTable Assettypes;   

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        // The RIGHT OUTER JOIN keeps every tblAssets row, so an asset with no matching type
        // produces a NULL name, which DISTINCT reduces to one NULL row.
        Assettypes = GARTATRO.DB.ExecuteDataset("SELECT DISTINCT tsysAssetTypes.AssetTypename FROM tsysAssetTypes RIGHT OUTER JOIN tblAssets  ON tsysAssetTypes.AssetType = tblAssets.Assettype ORDER BY AssetTypename ASC");

        GARTATRO.CF.AssetGroups.Load(out IprangeLocations, out Assetgroups, out Assetstandardgroups, out AssetgroupsDynamic, out servername);
    }
}
