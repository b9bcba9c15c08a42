/*
 * Loads the data tables behind an asset detail page, and the layout of assets placed on a location
 * asset. Load starts from the already-loaded asset row in dsAsset and checks its type, model,
 * manufacturer and SSH server fields. Based on those, it fills only the relevant ref tables from
 * stored procedures and parameterized queries; tables it does not reach keep whatever the caller
 * passed. LoadLocation finds the location parent of the requested asset, or redirects when there
 * is none. It then loads the parent's child assets, each with a nested table of related users,
 * plus the parent's details and its stored position offset. GetTonerImg clamps a toner colour
 * number to a digit string with a fallback of "1".
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using GARTATRO.Enums;
using GARTATRO.WS.Exclude;

namespace GARTATRO.WS
{
    public static class Asset
    {
        /// <summary>
        /// dsGroups must be non-null; it serves only as a guard and is then overwritten. dsAsset
        /// must hold at least one row, because every branch reads Rows[0]. Most queries use the
        /// AssetID request value, but the Hyper-V and VMware host lookups use dsAsset's own
        /// AssetID.
        /// </summary>
        public static void Load(object sender, EventArgs e, // dataset
                                ref DataTable dsEvents,
                                ref DataTable dsEvents1Comp,
                                ref DataTable dsGroups,
                                out bool assetDashboard,
                                ref DataTable dsWhichVmwareHost,
                                ref DataTable dsWhichHyperVHost,
                                ref DataTable DsSSHvolumes,
                                ref DataTable dsMacPartition,
                                ref DataTable dsHyperVGuest,
                                ref DataTable dsWarranty,
                                ref DataTable dsAsset,
                                ref DataTable dsUps,
                                ref DataTable dsAntivirus,
                                ref DataTable dsAntivirusSoftware)
        {
            if (dsGroups != null)
            {
                #region initialize

                var context = HttpContext.Current;
                General.CheckWebsiteAccess();

                #endregion
                // assetDashboard is read from tsysconfig only for Windows assets; every other
                // asset type leaves it false.
                assetDashboard = false;
                #region Load variables
                // Events, Hyper-V links and antivirus data load only when the Assettype text
                // equals AssetType.Windows formatted with the invariant culture.
                if (dsAsset.Rows[0]["Assettype"].ToString() ==
                    AssetType.Windows.ToString(System.Globalization.CultureInfo.InvariantCulture))
                {
                    dsEvents = DB.ExecuteObject("web50eventsummary", true, DB.NewDBParameter("@comp", context.Request["AssetID"]));
                    dsEvents1Comp = DB.ExecuteObject("web50getEvent1comp", true, DB.NewDBParameter("@comp", context.Request["AssetID"]));


                    // bool.TryParse accepts only "True" or "False" text in any case, so a config
                    // value such as "1" leaves assetDashboard false.
                    bool.TryParse(DB.ExecuteScalar("select top 1 assetdashboard from tsysconfig").ToString(),out assetDashboard);
                    // Both values are lowercased before comparing, so "Virtual Machine" or
                    // "MICROSOFT CORPORATION" in any casing triggers the host lookup.
                    if (dsAsset.Rows[0]["Model"].ToString().ToLowerInvariant() == "virtual machine" ||
                        dsAsset.Rows[0]["manufacturer"].ToString().ToLowerInvariant() == "microsoft corporation")
                    {
                        // Finds the Hyper-V host by matching a MAC address in its guest network
                        // records against this asset's MAC addresses. Rows come newest Lastchanged
                        // first, so the first row is the latest match.
                        dsWhichHyperVHost = DB.ExecuteDataset(@"SELECT tblAssets.AssetID AS hyperid, tblAssets.AssetName AS hypername, tblAssets_1.AssetID, tblAssets_1.AssetName 
                                                                    FROM tblAssets INNER JOIN tblHyperVGuest ON tblAssets.AssetID = tblHyperVGuest.AssetID INNER JOIN 
                                                                    TblHyperVGuestNetwork ON tblHyperVGuest.hypervguestID = TblHyperVGuestNetwork.HyperVGuestID INNER JOIN 
                                                                    tblAssetMacAddress ON TblHyperVGuestNetwork.MacAddress = tblAssetMacAddress.Mac INNER JOIN 
                                                                    tblAssets AS tblAssets_1 ON tblAssetMacAddress.AssetID = tblAssets_1.AssetID  WHERE tblAssets_1.AssetID=@assetid 
                                                                    ORDER BY tblHyperVGuest.Lastchanged DESC",true, DB.NewDBParameter("@assetid", dsAsset.Rows[0]["AssetID"].ToString()));
                    }


                    //hyperv
                    dsHyperVGuest = DB.ExecuteObject("web50HyperVguests", true,
                                                     DB.NewDBParameter("@assetid", context.Request["AssetID"]));



                    // Only antivirus rows with a known productUpToDate are kept. Grouping by name
                    // and the two status flags collapses repeats into one row carrying their
                    // latest LastChanged and the asset's latest scan time.
                    dsAntivirus = DB.ExecuteDataset(@"SELECT tblAntivirus.DisplayName, max(tblAntivirus.LastChanged) as LastChanged, tblAntivirus.onAccessScanningEnabled , tblAntivirus.productUpToDate, max(TsysLastscan.Lasttime) As LastScantime 
                                            FROM tblAntivirus INNER JOIN TsysLastscan on tblAntivirus.AssetID = TsysLastscan.AssetID 
                                            WHERE TsysLastscan.AssetID = @assetID and tblAntivirus.productUpToDate is not null 
                                            group by tblAntivirus.DisplayName,tblAntivirus.onAccessScanningEnabled , tblAntivirus.productUpToDate", true, DB.NewDBParameter("@assetID", context.Request["AssetID"]));

                    // tsysantivirus.Software is used as a LIKE pattern, so any installed software
                    // name that fits a stored pattern, wildcards included, is returned.
                    dsAntivirusSoftware = DB.ExecuteDataset(@"SELECT tblSoftwareUni.softwareName
            FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID 
            INNER JOIN tsysantivirus ON tblSoftwareUni.softwareName LIKE tsysantivirus.Software 
            WHERE (tblSoftware.AssetID = @assetID)", true, DB.NewDBParameter("@assetID", context.Request["AssetID"]));
                }
                // This is a substring check on the lowercased manufacturer and does not depend on
                // asset type, so non-Windows assets can also get this lookup.
                if (dsAsset.Rows[0]["Manufacturer"].ToString().ToLowerInvariant().Contains("vmware"))
                {
                    // Links this asset, through a shared MAC address, to the tblVmwareGuest
                    // entries that match it. vmassetid and vmname come from the asset owning each
                    // guest record, newest lastchanged first.
                    dsWhichVmwareHost = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.AssetName, tblVmwareGuest.AssetID AS vmassetid, tblAssets_1.AssetName AS vmname
                                                                FROM tblVmwareGuestNetwork right outer JOIN tblVmwareGuest ON tblVmwareGuestNetwork.GuestID = tblVmwareGuest.GuestID INNER JOIN
                                                                tblAssets INNER JOIN tblAssetMacAddress ON tblAssets.AssetID = tblAssetMacAddress.AssetID ON tblVmwareGuestNetwork.MacAddress = tblAssetMacAddress.Mac
                                                                INNER JOIN tblAssets AS tblAssets_1 ON tblVmwareGuest.AssetID = tblAssets_1.AssetID WHERE tblAssets.AssetID=@assetid
                                                                ORDER BY tblVmwareGuest.lastchanged DESC", true, DB.NewDBParameter("@assetid", dsAsset.Rows[0]["AssetID"].ToString()));
                }

                // The two SSH branches are mutually exclusive on Assettype "13". Type 13 with a
                // non-empty sshserver gets Mac partitions, any other type with a non-empty
                // sshserver gets Linux disk partitions, and an empty sshserver gets neither.
                if (dsAsset.Rows[0]["sshserver"].ToString() != "" && dsAsset.Rows[0]["Assettype"].ToString() != "13")
                {
                    DsSSHvolumes = DB.ExecuteObject("web50hwlinuxDiskpartition", true,
                                                    DB.NewDBParameter("@AssetID", context.Request["AssetID"]));
                }



                if (dsAsset.Rows[0]["sshserver"].ToString() != "" && dsAsset.Rows[0]["Assettype"].ToString() == "13")
                {
                    dsMacPartition = DB.ExecuteDataset(@"select * from tblMacPartitions where assetid=@assetid", true,
                                                       DB.NewDBParameter("@assetid", context.Request["AssetID"]));
                }




                // Groups, warranty and UPS data load for every asset type, and groups come in
                // AssetGroupID order. Warranty rows are limited to warranties with a recorded
                // LastWarrantySuccess and come latest end date first; UPS rows are all tblUps rows
                // for the asset.
                dsGroups =
                    DB.ExecuteDataset(
                        "SELECT tblAssetGroups.AssetGroup, tblAssetGroups.AssetGroupID, tblAssetGroups.Dynamic FROM tblAssetGroupLink INNER JOIN tblAssetGroups ON tblAssetGroupLink.AssetGroupID = tblAssetGroups.AssetGroupID WHERE (tblAssetGroupLink.AssetID = @assetid) ORDER BY tblAssetGroups.AssetGroupID",
                        true, DB.NewDBParameter("@assetid", context.Request["AssetID"]));

                //warranty
                dsWarranty =
                    DB.ExecuteDataset(
                        "SELECT tblWarranty.PurchaseCountry, tblWarranty.ShipDate, tblWarrantyDetails.WarrantyStartDate, tblWarrantyDetails.WarrantyEndDate,tblWarrantyDetails.ServiceType FROM tblWarranty INNER JOIN tblWarrantyDetails ON tblWarranty.WarrantyId = tblWarrantyDetails.WarrantyId WHERE (NOT (tblWarranty.LastWarrantySuccess IS NULL)) AND (tblWarranty.AssetId = @assetid) ORDER BY tblWarrantyDetails.WarrantyEndDate DESC",
                        true, DB.NewDBParameter("@assetid", context.Request["AssetID"]));

                //UPS
                dsUps =
                    DB.ExecuteDataset(
                        "SELECT UpsSoftwareVersion, AgentSoftwareVersion, BatteryStatus, SecondsOnBattery, EstimatedMinutesRemaining, EstimatedChargeRemaining, BatteryVoltage, BatteryCurrent, BatteryTemperature, AlarmsPresent FROM tblUps WHERE AssetId=@assetid",
                        true, DB.NewDBParameter("@assetid", context.Request["AssetID"]));
                #endregion
            }
            else
            {
                // A null dsGroups ends the call here before any query runs.
                throw new ArgumentNullException("dsGroups");
            }
        }
        /// <summary>
        /// Returns the colour number as text, falling back to "1". For example, "4" gives "4", and
        /// "12" gives "1" because anything above 9 is reset. A null or non-numeric input also gives
        /// "1", since the empty catch keeps the default. Zero and negative numbers pass through
        /// unchanged, so "-2" gives "-2".
        /// </summary>
        public static string GetTonerImg(object tonercolornr)
        {
            var colornr = "1";
            try
            {
                var i = int.Parse(tonercolornr.ToString());
                if (i > 9) i = 1;
                colornr = i.ToString();
            }
            catch
            {
            }
            return colornr;
        }



        /// <summary>
        /// Load the assets and its (phone) cable connections. NOTE assettype must be a location.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        /// <param name="childassets">The child assets of the location</param>
        public static void LoadLocation(object sender, EventArgs e, // dataset var's
                                        ref DataTable childassets,
                                        ref DataTable assetdata,
                                        ref string relationoffset)
        {
            #region initialize

            // The access check runs before the browser adjustment and before any query.
            User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);

            var context = HttpContext.Current;
            DataTable location;

            var page = (System.Web.UI.Page) HttpContext.Current.Handler;
            try
            {

                // For IE user agents containing Trident/4.0, the master page's compatibility meta
                // tag is rewritten. The empty catch means a master page without those controls, or
                // a null user agent, simply leaves the page unchanged.
                if (context.Request.Browser.Browser == "InternetExplorer" || context.Request.Browser.Browser == "IE")
                {
                    if (context.Request.UserAgent.Contains("Trident/4.0"))
                    {
                        var header = (System.Web.UI.HtmlControls.HtmlHead)page.Master.FindControl("master_Head");
                        var nmeta = (System.Web.UI.HtmlControls.HtmlMeta)header.FindControl("master_xuaCompatibleMeta");
                        nmeta.Content = "IE=EmulateIE7,chrome=1";
                    }
                }
            }

            catch
            {
            }

            #endregion
            #region Validate AssetID

            // Type 14 relations tie a child asset to its location parent. The first such row
            // supplies both the parent used by every later query and the RelationID used for the
            // offset.
            location = DB.ExecuteDataset(
                "SELECT ParentAssetID, RelationID FROM tblAssetRelations WHERE ChildAssetID = @p1 AND Type = 14",
                true, DB.NewDBParameter("@p1", context.Request["AssetID"]));
            // Without a location relation, the request is sent to the plain asset page.
            // Response.Redirect with only a URL ends the request, so the Rows[0] reads below are
            // not reached.
            if (location.Rows.Count == 0)
                // hmm wrong asset selected, redirect to correct asset
                System.Web.HttpContext.Current.Response.Redirect(General.PathPrefix() + "asset.aspx?AssetID=" +
                                                                 context.Request["AssetID"]);

            #endregion
            #region Load variables

            // Lists at most 500 assets placed on the same parent location. Displayname falls back
            // to Userdomain\Username when there is no AD display name.
            childassets = DB.ExecuteDataset(@"SELECT TOP 500 tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon16 AS Icon, tblAssetRelations.posX, tblAssetRelations.posY, 
                                                tblAssetRelations.RelationID, tblAssets.Username, tblAssets.Userdomain, CASE WHEN tblAdusers.Displayname IS NULL OR tblAdusers.Displayname = '' THEN tblAssets.Userdomain + '\\' + tblAssets.Username ELSE tblAdusers.Displayname END AS Displayname
                                                FROM tblAssetRelations INNER JOIN
                                                      tblAssets AS tblAssets_1 ON tblAssetRelations.ParentAssetID = tblAssets_1.AssetID INNER JOIN
                                                      tblAssets ON tblAssetRelations.ChildAssetID = tblAssets.AssetID INNER JOIN
                                                      tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType LEFT OUTER JOIN
                                                      tblADusers ON tblADusers.Username = tblAssets.Username AND tblADusers.Userdomain = tblAssets.Userdomain
                                                WHERE (tblAssetRelations.Type = 14) AND (tblAssets_1.AssetID = @assetid)", true,
                                             DB.NewDBParameter("@assetid", location.Rows[0]["ParentAssetID"]));
            // Each child row gets a nested DataTable of its related users, filled by one extra
            // query per row.
            childassets.Columns.Add("relations", typeof (DataTable));
            foreach (DataRow dr in childassets.Rows)
            {
                // Line breaks are stripped from names, so "PC\r\n01" becomes "PC01".
                dr["AssetName"] = dr["AssetName"].ToString().Replace("\n", "").Replace("\r", "");

                // Loads the asset's type 12 user relations, excluding the asset's own current user
                // by comparing concatenated domain and name. For example, Userdomain "DOM" and
                // Username "user1" exclude any relation whose concatenation is "DOMuser1".
                dr["relations"] = DB.ExecuteDataset(
                    @"SELECT DISTINCT tblAssetUserRelations.Userdomain, tblAssetUserRelations.Username, CASE WHEN tblAdusers.Displayname IS NULL OR tblAdusers.Displayname = '' THEN tblAdusers.Userdomain + '\\' + tblAdusers.Username ELSE tblAdusers.Displayname END AS Displayname
                                                        FROM tblAssetUserRelations INNER JOIN tblADusers ON tblAssetUserRelations.Userdomain = tblAdusers.Userdomain AND tblAssetUserRelations.Username = tblADusers.Username
                                                        WHERE tblAssetUserRelations.AssetID = @p1 AND tblAssetUserRelations.Type = 12 AND tblAdusers.Userdomain + tblAdusers.Username <> @userdomname",
                    true, DB.NewDBParameter("@p1", dr["AssetID"]),
                    DB.NewDBParameter("@userdomname", dr["Userdomain"] + dr["Username"].ToString())
                    );
            }
            // Loads the name, description and LastSeen of the parent location itself.
            assetdata = DB.ExecuteDataset(@"SELECT tblAssets.AssetName, tblAssets.Description, LastSeen FROM tblAssets WHERE (tblAssets.AssetID = @id)",
                true, DB.NewDBParameter("@id", location.Rows[0]["ParentAssetID"]));

            // Builds "posX;posY" from this asset's own relation row, so 120 and 45 give "120;45";
            // an empty result falls back to "0;0".
            relationoffset = DB.ExecuteScalar("SELECT convert(nvarchar(10),posX) + ';' + convert(nvarchar(10),posY) AS [offset] FROM tblAssetRelations WHERE RelationID=@p1",
                true, DB.NewDBParameter("@p1", location.Rows[0]["RelationID"])).ToString();
            if (relationoffset == "")
            {
                relationoffset = "0;0";
            }
            #endregion
        }

    }
}
