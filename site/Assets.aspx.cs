/*
 * Serves the asset-management page: on each load it checks the current user's asset-management
 * permission, then fills the page's public tables, flags and licensed-asset count in one call.
 */
using System;
using System.Web;
using System.Web.Caching;
using System.Web.DynamicData;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// Implementing IReadOnlySessionState gives requests read-only session access in ASP.NET.
/// </summary>
public class Assets : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
    
    public bool showMassEditInfo;
    
    public bool multipleScanservers;
    
    public int licensedAssets;
    
    /// <summary>
    /// Each table starts empty, so it is never null if the load call leaves it unchanged.
    /// </summary>
    public System.Data.DataTable CustomTypesTable = new System.Data.DataTable();
    
    public System.Data.DataTable states = new System.Data.DataTable();
    
    public System.Data.DataTable assettypes = new System.Data.DataTable();
    
    public System.Data.DataTable scanservers = new System.Data.DataTable();
    
    protected void Page_Load(object sender, System.EventArgs e) {
        // This runs before the load, so data is fetched only after the check returns.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
        // Every field is passed by ref, so the call can fill or replace each one directly.
        GARTATRO.WS.Assets.Load(ref CustomTypesTable, ref states, ref showMassEditInfo, ref multipleScanservers, ref assettypes, ref scanservers, ref licensedAssets);
    }
}
