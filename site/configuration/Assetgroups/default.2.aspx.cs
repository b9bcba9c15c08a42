/*
 * Loads the asset group, dynamic group, standard group and asset type tables on each page load,
 * after a permission check, and exposes them as public properties.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class configuration_Asset_Groups_Default : System.Web.UI.Page
{
    public DataTable Assetgroups { get; set; }
    public DataTable AssetgroupsDynamic { get; set; }
    public DataTable Assettypes { get; set; }
    public DataTable Assetstandardgroups { get; set; }
    public string servername;
    DBFunctions dp = new DBFunctions();
    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check runs before any database reads.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        Assetgroups = dp.GetAssetGroups();
        DataView sortetView = Assetgroups.DefaultView;
        // Sorting the DefaultView and copying it with ToTable yields a table ordered by
        // AssetGroup; setting Sort throws if that column is missing.
        sortetView.Sort = "AssetGroup";
        Assetgroups = sortetView.ToTable();

        AssetgroupsDynamic = dp.GetDynamicAssetGroups();
        DataView sortetViewDynamic = AssetgroupsDynamic.DefaultView;
        sortetViewDynamic.Sort = "AssetGroup";
        AssetgroupsDynamic = sortetViewDynamic.ToTable();

        // Standard groups and asset types keep their returned order, unsorted.
        Assetstandardgroups = dp.GetStandardAssetGroups();
        Assettypes = dp.GetTableData("tblAssetTypes");
    }
}
