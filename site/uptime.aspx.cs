/*
 * Checks the current user's website access and uptime permission, then loads the asset's Lastseen
 * value by the AssetID request value.
 */
using System;
using System.Web.UI;
using GARTATRO;

public partial class uptime : NoViewStatePage {
    public int minutesPerPixel = 2;
    public int minutesPerPixelMonth = 2;
    public int heightCalendarrows = 23;
    public int heightCalendarrowsMonth = 23;
    public System.Data.DataTable DsAsset = new System.Data.DataTable();

    protected void Page_Load(object sender, EventArgs e) {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessUptimeInformation);
        // Request["AssetID"] may come from the query string, form, cookies or server variables,
        // and it is passed as parameter @p1, not written into the SQL text.
        DsAsset = DB.ExecuteDataset("SELECT Lastseen FROM tblAssets WHERE AssetID = @p1", true, DB.NewDBParameter("@p1", Request["AssetID"]));
    }
}
