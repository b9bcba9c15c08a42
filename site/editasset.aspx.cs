/*
 * Code-behind for the asset edit page. On load, it checks the AccessAssetManagement permission,
 * then hands its tables, lists and asid by reference to EditAsset.Load, which can fill or replace
 * them. The three properties cast the base Profile, ApplicationInstance and Master to their
 * concrete types.
 */
using System;

using System.Collections.Generic;
using System.Data;
using System.Web.Profile;
using ASP;
using GARTATRO;
using GARTATRO.WS;

public partial class editasset : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// Each table and list starts empty and is passed by ref, so EditAsset.Load may swap in new
    /// instances.
    /// </summary>
    public DataTable DsAllGroups = new DataTable();
    public DataTable DsAssetTypes = new DataTable();
    public DataTable DsGroups = new DataTable();
    public DataTable DsStatelist = new DataTable();
    public DataTable DsScanservers = new DataTable();
    public DataTable DsRelationTypes = new DataTable();
    public List<string> DsManufacturers = new List<string>();
    public List<string> DsModels = new List<string>();
    public int Tel;
    public int asid;
    protected void Page_Load(Object sender, EventArgs e)
    {
        // The permission check is called before EditAsset.Load, so it comes ahead of any data
        // loading.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
        EditAsset.Load(
            sender,
            e,
            ref this.DsGroups,
            ref this.DsStatelist,
            ref this.DsAllGroups,
            ref this.DsAssetTypes,
            ref this.DsScanservers,
            ref this.asid,
            ref this.DsRelationTypes,
            ref DsManufacturers,
            ref DsModels);
    }

    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    protected new global_asax ApplicationInstance
    {
        get { return (global_asax)Context.ApplicationInstance; }
    }

    public new asset_master Master
    {
        get { return (asset_master)base.Master; }
    }
}
