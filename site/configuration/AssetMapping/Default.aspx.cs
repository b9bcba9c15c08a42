/*
 * Serves the asset mapping configuration page: it checks that the user may edit configuration,
 * then loads every asset type, sorted by name, into a public table.
 */
using System;
using System.Web;
using System.Data;

public partial class Configuration_AssetMapping_Default : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// Stays null until Page_Load fills it.
    /// </summary>
    public DataTable TsysAssetTypes;

    public int[] Lockeditems = {-1, 57, 53, 16, 0, 5, 15, 11, 3, 4, 18, 22, 13, 1, 12, 10, 52, 38, 208, 66};

    protected void Page_Load(object sender, EventArgs e)
    {
        // Permission Check
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        TsysAssetTypes = GARTATRO.DB.ExecuteDataset("SELECT * FROM tsysAssetTypes order by assettypename");
    }
}
