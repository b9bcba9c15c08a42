/*
 * Runs the configuration-edit role check, then hands page loading to Assetgroupjson.Load; for an
 * addassets request, Assettypes is filled first from Addassets.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GARTATRO;

public partial class configuration_Assetgroups_AssetgroupsJson : GARTATRO.NoViewStatePage
{
    protected HtmlInputHidden addingassets;
    public DataTable Assettypes;
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        // Addassets is only called on a first load with action=addassets, not on a postback.
        if (Request["action"] == "addassets" && !IsPostBack)
        {
            Assettypes = GARTATRO.CF.Assetgroupjson.Addassets();
        }
        GARTATRO.CF.Assetgroupjson.Load();
    }
}
