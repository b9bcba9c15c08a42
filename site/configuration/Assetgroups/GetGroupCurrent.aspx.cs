/*
 * Runs the configuration-edit role check, turns off caching, shows the name of the group named by
 * the GID value, then lets GetGroup.Load fill result, excluded and freeAssets by reference.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using GARTATRO;

public partial class configuration_Assetgroups_GetGroupCurrent : GARTATRO.NoViewStatePage
{
    public DataTable excluded;
    public DataTable freeAssets;
    public DataTable result;
    protected HtmlGenericControl grouptitle;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        // These three settings together stop browsers and proxies from reusing an older group
        // listing.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        // GID goes in as a query parameter. The first column of the first row is read, so with no
        // matching group the row indexing throws.
        grouptitle.InnerText = "Group name: " + GARTATRO.DB.ExecuteDataset("SELECT AssetGroup FROM tblAssetGroups WHERE AssetGroupID=@groupID",
            GARTATRO.DB.NewDBParameter("@groupID", Request["GID"])).Rows[0][0];

        GARTATRO.CF.GetGroup.Load(ref result, ref excluded, ref freeAssets);
    }
}
