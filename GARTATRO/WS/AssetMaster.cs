/*
 * Loads everything an asset detail or edit page shows, from SQL queries and stored procedures, and
 * hands it back through a long list of ref and out parameters that the calling page then binds to
 * its controls. The query string's AssetID picks the asset; the page's type name decides which
 * detail sets are loaded; the asset's type picks the hardware, network, printer or VMware queries.
 * Action lists and custom field names are cached in application state and shared by later
 * requests. When no AssetID is given, only the title and custom names are set, for creating a new
 * asset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using GARTATRO.Controllers;
using GARTATRO.Enums;
namespace GARTATRO.WS
{
    /// <summary>
    /// Static holder for the page setup routine; it keeps no state of its own, and every result
    /// goes back to the caller through the parameters of Init.
    /// </summary>
    public static class AssetMaster
    {
        /// <summary>
        /// Runs once per request, typically from a page or master page load handler. Parameters
        /// passed by ref keep their incoming value whenever the branch that fills them is skipped,
        /// so callers must supply defaults. Only dsCustomNames, newasset, currentpage and
        /// assetimage are out parameters and are always assigned.
        /// </summary>
        public static void Init(object sender, EventArgs e, ref string actionpath, ref DataTable dsActiveDirectory, ref DataTable dsAdvanced, ref DataTable dsAsset, ref DataTable dsAssetVendor, ref DataTable dsBasic, out DataTable dsCustomNames, ref DataTable dsDiskspace, ref DataTable dsErrors, ref DataTable dsToners, ref DataTable dsWindowsNetwork, ref DataTable dsOnlyIpAndMac, ref DataTable dsSNMPInterfaces, ref DataTable dsVmwareInfo, ref DataTable dsVmwareDisk, ref DataTable dsVmwareNetwork, ref DataTable dsVmwareGuest, ref DataTable dsDoNotScan, ref bool hasErrors, ref bool editing, out bool newasset, out string currentpage, ref ContentPlaceHolder assethead, ref DataTable dsSNMPInterfaces2, out string assetimage, ref DataTable dsLinuxNetwork, ref DataTable dsAssetRelationsChildren, ref DataTable dsAssetRelationsParents, ref DataTable dsUserRelations, ref DataTable location, ref DataTable coordinates, ref bool IsVistaOrLater, ref string relationoffset, ref DataTable combinedrelations, ref DataTable dsMacintoshNetwork, ref int docsCount, ref int commentCount, ref int deploymentCount, ref DataTable dsDomainExclude, ref DataTable dsTypeExclude, ref int tickets, ref int unclosedtickets, ref bool createticket, ref bool vproenabled, ref string vprourl, ref string vproversion, ref DataTable dsIPExclude, ref int licensedAssets, ref string memoryname, ref DataTable dsSound, ref DataTable dsMotherboard, ref DataTable dsGraphics, ref DataTable dsOptical)
        {
            // Casts the current HTTP handler to Page, so this only works when called while an
            // ASP.NET page is handling the request; a different handler type makes the cast throw.
            Page PageRef = (Page)(HttpContext.Current.Handler);
            HttpContext Context = HttpContext.Current;
            // Out parameters must be assigned before any return or throw, so they get empty
            // defaults here and are overwritten later only on the paths that load an asset.
            assetimage = "";
            currentpage = "";
            dsCustomNames = null;
            try
            {
                // Produces a key such as "asp.asset_aspx" or "asp.editasset_aspx" from the
                // compiled page class, which the branches below compare against. If assethead or
                // its page is null, the empty catch leaves currentpage as "", and no page-specific
                // branch runs.
                currentpage = assethead.Page.GetType().FullName.ToLowerInvariant();
            }
            catch { }
            // A missing AssetID is allowed and leaves assetid at 0 (the new-asset path at the
            // end). Only a value that is present but not an integer makes the method throw.
            int assetid;
            if (!Int32.TryParse(Context.Request["AssetID"], out assetid))
            {
                if (Context.Request["AssetID"] != null)
                {
                    // this would only happen when someone modifies a querystring, so let's throw an exception
                    throw new Exception("Invalid AssetID detected");
                }
            }

            // Counts every asset whose type is not 208. If the scalar can't be parsed as an
            // integer, TryParse sets licensedAssets to 0 rather than throwing.
            Int32.TryParse(DB.ExecuteScalar("SELECT COUNT(AssetID) FROM tblAssets WHERE Assettype <> 208", true).ToString(), out licensedAssets);

            // The flag is only ever switched on here, never off, so a caller that passes true
            // keeps true on any page.
            if (currentpage == "asp.editasset_aspx")
            {
                editing = true;
            }
            // Reset first so that vPro stays disabled unless the tblVproAMT checks further down
            // find a version for a Windows asset.
            vproenabled = false;
            // Only the exact query value "1" marks a new asset; any other value, or none, gives
            // false.
            newasset = Context.Request["new"] == "1";
            // Everything from here to the return runs only for an existing asset; the query value
            // is passed to SQL as a parameter rather than as the parsed integer.
            if (Context.Request["AssetID"] != null)
            {
                // One row per asset merges core scan data, custom fields, lock flags, OS, type
                // icons and IP location. Because AllLocations, tblState and tsysAssetTypes are
                // inner joins, an asset with no matching location, state or type row returns no
                // rows and is handled like a missing asset. The lsfallback column is '1' when
                // LastLsFallBack is at or after Lastseen.
                dsAsset = DB.ExecuteDataset(@"SELECT tblAssets.ManualMAC, tblAssets.ipaddress, tblAssetCustom.LockSystemSKU, tblAssetCustom.SystemSKU, tblAssets.OScode,tblAssets.FQDN, 
                                            tblAssets.Description, tblAssets.Uptime, tblOperatingsystem.Caption AS OS, tblAssets.SP, tblAssets.Memory, tblAssets.Processor AS [Processor type], 
                                            tblAssets.NrProcessors AS Processors, tblAssets.Domain, tblAssets.IPAddress AS [IP Address], tblAssets.FQDN, tblAssets.Firstseen AS [First seen], 
                                            tblAssets.Lastseen, tblAssets.Userdomain, tblAssets.Username, tblADusers.Displayname, tblAssets.AssetName, 
                                            COALESCE (tsysvendorlogos.logo, N'space.gif') AS Vendorlogo, tblAssets.Scanserver, tblComputersystem.SystemType, tblAssets.Lasttried, 
                                            AllLocations.IPLocation, tblAssets.Assettype, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon10, tsysAssetTypes.AssetTypeIcon16, 
                                            tsysAssetTypes.AssetTypeIcon48, tblAssets.Mac, tblAssets.AssetUnique, tblAssets.LastSaved, tblAssetCustom.CustID, tblAssetCustom.AssetID, 
                                            tblAssetCustom.State, tblAssetCustom.PurchaseDate, tblAssetCustom.Warrantydate, tblAssetCustom.LastPatched, tblAssetCustom.SystemSKU, 
                                            tblAssetCustom.LastFullbackup, tblAssetCustom.LastFullimage, tblAssetCustom.OrderNumber, tblAssetCustom.Comments, tblAssetCustom.Location, 
                                            tblAssetCustom.LocationLock, tblAssetCustom.Building, tblAssetCustom.Department, tblAssetCustom.Branchoffice, tblAssetCustom.BarCode, 
                                            tblAssetCustom.Manufacturer, tblAssetCustom.ManufacturerLock, tblAssetCustom.Contact, tblAssetCustom.ContactLock, tblAssetCustom.Model, 
                                            tblAssetCustom.ModelLock, tblAssetCustom.HTTPTitle, tblAssetCustom.HttpServer, tblAssetCustom.HttpsServer, tblAssetCustom.SnmpOID, 
                                            tblAssetCustom.SMTPheader, tblAssetCustom.FTPheader, tblAssetCustom.Lastchanged, tblAssetCustom.Serialnumber, tblAssetCustom.SerialnumberLock, 
                                            tblAssetCustom.Printedpages, tblAssetCustom.Printerstatus, tblAssetCustom.Custom1, tblAssetCustom.Custom2, tblAssetCustom.Custom3, tblAssetCustom.Custom4, 
                                            tblAssetCustom.Custom5, tblAssetCustom.Custom6, tblAssetCustom.Custom7, tblAssetCustom.Custom8, tblAssetCustom.Custom9, tblAssetCustom.Custom10, 
                                            tblAssetCustom.Custom11, tblAssetCustom.Custom12, tblAssetCustom.Custom13, tblAssetCustom.Custom14, tblAssetCustom.Custom15, tblAssetCustom.Custom16, 
                                            tblAssetCustom.Custom17, tblAssetCustom.Custom18, tblAssetCustom.Custom19, tblAssetCustom.Custom20, tblAssetCustom.DNSName,tblAssetCustom.PurchaseDateLock, 
                                            tblAssetCustom.WarrantyDateLock, tblAssetCustom.SSHServer, tblState.Statename, tblAssets.AssetNameLock, tblAssets.AssetTypeLock, tblAssets.Descriptionlock, 
                                            tblLinuxSystem.OSRelease, tblMacOSInfo.SystemVersion, tblAssetCustom.PreventCleanup, 
                                            CASE WHEN tblAssets.LastLsFallBack >= tblAssets.Lastseen THEN '1' ELSE '0' END AS lsfallback FROM tblState INNER JOIN 
                                            tblAssetCustom ON tblState.State = tblAssetCustom.State INNER JOIN 
                                            tsysAssetTypes INNER JOIN tblAssets INNER JOIN 
                                                (SELECT tblAssets_1.AssetID, tsysIPLocations.IPLocation FROM tblAssets AS tblAssets_1 INNER JOIN tsysIPLocations ON tblAssets_1.LocationID = 
                                                tsysIPLocations.LocationID) AS AllLocations ON 
                                            tblAssets.AssetID = AllLocations.AssetID ON tsysAssetTypes.AssetType = tblAssets.Assettype ON tblAssetCustom.AssetID = tblAssets.AssetID LEFT OUTER JOIN 
                                            tblMacOSInfo ON tblAssets.AssetID = tblMacOSInfo.AssetID LEFT OUTER JOIN 
                                            tblLinuxSystem ON tblAssets.AssetID = tblLinuxSystem.AssetID LEFT OUTER JOIN 
                                            tsysvendorlogos ON tblAssetCustom.Manufacturer = tsysvendorlogos.Vendor LEFT OUTER JOIN 
                                            tblComputersystem ON tblAssets.AssetID = tblComputersystem.AssetID LEFT OUTER JOIN 
                                            tblADusers ON tblAssets.Userdomain = tblADusers.Userdomain AND tblAssets.Username = tblADusers.Username LEFT OUTER JOIN 
                                            tblOperatingsystem ON tblAssets.AssetID = tblOperatingsystem.AssetID WHERE (tblAssets.AssetID = @assetid)",
                                                      true,
                                                      DB.NewDBParameter("@assetid", Context.Request["AssetID"]));
                // No row means the ID doesn't exist, or was absorbed in a merge.
                // tblAssetMergeLinks maps the old ID to its replacement, so an old link still
                // lands on the current asset.
                if (dsAsset.Rows.Count == 0)
                {
                    Object OldAssetID = DB.ExecuteScalar("SELECT NewAssetID FROM tblAssetMergeLinks WHERE OldAssetID=@OldAssetID",
                        true,
                        DB.NewDBParameter("@OldAssetID", assetid));
                    // A null scalar (no merge link) becomes 0. For example, OldAssetID 15 linked
                    // to NewAssetID 42 redirects to asset.aspx?AssetID=42, while no link sends the
                    // user to AssetNotFound.aspx.
                    int NewAssetID = OldAssetID == null ? 0 : int.Parse(OldAssetID.ToString());

                    // Response.Redirect with one argument ends the response, so the page never
                    // sees the empty dsAsset left on this path.
                    if (NewAssetID != 0)
                        Context.Response.Redirect("~/asset.aspx?AssetID=" + NewAssetID);
                    else
                        Context.Response.Redirect("~/AssetNotFound.aspx");
                }
                else
                {
                    // Only the row counts are kept; they feed tab badges or counters on the page.
                    // The ORDER BY has no effect on the count.
                    docsCount = DB.ExecuteDataset("SELECT * FROM tblAssetDocs where assetid=@assetid order by docname asc",
                                                  true,
                                                  DB.NewDBParameter("@assetid", Context.Request["AssetID"])).Rows.Count;
                    commentCount = DB.ExecuteDataset(@"SELECT * FROM tblAssetComments where assetid=@assetid order by commentid desc", true, DB.NewDBParameter("@assetid", Context.Request["AssetID"])).Rows.Count;
                    // Deployment count only includes log rows whose package still exists in
                    // tsysPackages, because of the inner join.
                    deploymentCount = DB.ExecuteDataset(@"SELECT * FROM tsysPackageLogs pl JOIN tsysPackages p ON p.PackageID = pl.PackageID WHERE assetid = @assetid", true, DB.NewDBParameter("@assetid", Context.Request["AssetID"])).Rows.Count;
                    // Takes the major part of the dotted OS code. For example "6.1.7601" gives 6,
                    // and 6 > 5 is true; "5.1.2600" gives 5 and false. A non-numeric prefix or any
                    // exception leaves the flag false.
                    IsVistaOrLater = false;
                    try
                    {
                        if (dsAsset.Rows[0]["OScode"].ToString().Length > 0)
                            IsVistaOrLater = int.TryParse(dsAsset.Rows[0]["OScode"].ToString().Split('.')[0], out int nrs) ? nrs > 5 : false;
                    }
                    catch (Exception) { }

                    // The action lists below are shared by every request for the application's
                    // lifetime. The first request to find a key empty runs the query and stores
                    // the table; later requests reuse that same DataTable instance until the key
                    // is cleared.
                    actionpath = General.GetActionPath();
                    if (Context.Application["DsBasic"] == null)
                    {
                        // Basic actions are enabled rows where Advanced is null or 0, in
                        // sortorder. The advanced list below takes only Advanced = 1, so each
                        // enabled action appears in just one of the two lists.
                        dsBasic = DB.ExecuteDataset(@"SELECT ActionID, Description, Action, Icon, confirmation,ishyperlink FROM tsysactions WHERE (enabled = 1) AND (Advanced IS NULL OR  Advanced = 0) ORDER BY sortorder", true);
                        Context.Application["DsBasic"] = dsBasic;
                    }
                    else
                    {
                        dsBasic = (DataTable)Context.Application["DsBasic"];
                    }

                    if (Context.Application["DsAdvanced"] == null)
                    {
                        dsAdvanced = DB.ExecuteDataset(@"SELECT ActionID, Description, Action, Icon, confirmation,ishyperlink FROM tsysactions WHERE (enabled = 1) AND (Advanced = 1) ORDER BY sortorder", true);
                        Context.Application["DsAdvanced"] = dsAdvanced;
                    }
                    else
                    {
                        dsAdvanced = (DataTable)Context.Application["DsAdvanced"];
                    }

                    // Custom field captions use the same application-level cache. The new-asset
                    // path at the bottom reads and fills the same key, so both paths share one
                    // table.
                    if (Context.Application["DsCustomNames"] == null)
                    {
                        dsCustomNames = DB.ExecuteDataset(@"select * from tsyscustomnames order by customname", true);
                        Context.Application["DsCustomNames"] = dsCustomNames;
                    }
                    else
                    {
                        dsCustomNames = (DataTable)Context.Application["DsCustomNames"];
                    }
                    // This is always true here, because the empty case has already redirected
                    // above. It guards the Rows[0] reads that follow.
                    if (dsAsset.Rows.Count > 0)
                    {
                        // The asset name is HTML-encoded before it becomes the browser title, so
                        // markup characters in a scanned name show as text.
                        PageRef.Header.Title = HttpUtility.HtmlEncode(dsAsset.Rows[0]["Assetname"].ToString());
                        assetimage = dsAsset.Rows[0]["AssettypeIcon16"].ToString();
                        if (currentpage == "asp.asset_aspx")
                        {
                            // The vendor link lookup uses the stored manufacturer text and only
                            // runs on the asset view page, not on the edit page.
                            dsAssetVendor = DB.ExecuteObject("web50getassetlink", true, DB.NewDBParameter("@vendor", dsAsset.Rows[0]["Manufacturer"].ToString()));
                        }
                        // hasErrors is set both ways from the scan error rows, so unlike editing
                        // it never keeps a stale caller value once an asset is loaded.
                        dsErrors = DB.ExecuteObject("web50errors", true, DB.NewDBParameter("@AssetID", Context.Request["AssetID"]));
                        if (dsErrors.Rows.Count > 0)
                        {
                            hasErrors = true;
                        }
                        else
                        {
                            hasErrors = false;
                        }
                        // Compares the asset's type column, as text, with the text form of
                        // AssetType.Windows. Only this branch loads hardware detail and vPro data;
                        // all other types take the else branch, which only does work on the view
                        // page.
                        if (dsAsset.Rows[0]["Assettype"].ToString() == AssetType.Windows.ToString(System.Globalization.CultureInfo.InvariantCulture))
                        {
                            // Takes the memory type name from the first matching physical memory
                            // row. Rows with MemoryType 0 are excluded, and when nothing matches
                            // memoryname keeps whatever the caller passed in.
                            DataTable memory = DB.ExecuteDataset(@"select TsysMemorytypes.MemoryName FROM TsysMemorytypes INNER JOIN tblPhysicalMemory ON TsysMemorytypes.Memorytype = tblPhysicalMemory.MemoryType WHERE tblPhysicalMemory.MemoryType <> 0 and assetid=@assetid", true, DB.NewDBParameter("@assetid", Context.Request["AssetID"]));
                            if (memory != null && memory.Rows.Count > 0)
                            {
                                memoryname = memory.Rows[0]["Memoryname"].ToString().Trim();
                            }

                            dsSound = DB.ExecuteDataset(@"SELECT DISTINCT Caption FROM tblSoundDevice WHERE (AssetID = @assetid) ORDER BY Caption", true, DB.NewDBParameter("@assetid", Context.Request["AssetID"]));
                            dsMotherboard = DB.ExecuteDataset(@"SELECT  Manufacturer, Product FROM tblBaseBoard WHERE (AssetID = @assetid)", true, DB.NewDBParameter("@assetid", Context.Request["AssetID"]));
                            // Groups adapters by vendor and caption, keeping the largest
                            // AdapterRAM per group. The HAVING clause drops empty captions and any
                            // caption containing "Mirror ", "Mirage Driver", "hook driver" or
                            // "remote control", so those adapters never reach dsGraphics.
                            dsGraphics = DB.ExecuteDataset(@"SELECT DISTINCT MAX(AdapterRAM) AS MaxRam, AdapterCompatibility, Caption
                                                        FROM            tblVideoController
                                                        WHERE        (AssetID = @assetid)
                                                        GROUP BY AdapterCompatibility, Caption
                                                        HAVING        (NOT (Caption LIKE N'%Mirror %')) AND (NOT (Caption LIKE N'%Mirage Driver%')) AND (NOT (Caption LIKE N'%hook driver%')) AND (NOT (Caption LIKE N'%remote control%')) and caption <>'' 
                                                        ORDER BY Caption", true, DB.NewDBParameter("@assetid", Context.Request["AssetID"]));
                            dsOptical = DB.ExecuteDataset(@"SELECT DISTINCT Caption, Drive FROM tblCDROMDrive WHERE (AssetID = @assetid) ORDER BY Drive", true, DB.NewDBParameter("@assetid", Context.Request["AssetID"]));
                            if (currentpage == "asp.asset_aspx")
                            {
                                // Lists IP-enabled adapters that have an address, each joined by
                                // MAC to any switch port that reported it. One adapter can appear
                                // once per switch sighting; newest LastSeen comes first, so the
                                // first row for a MAC is its latest port.
                                dsWindowsNetwork = DB.ExecuteDataset(@"SELECT     tblNetwork.DefaultIPGateway, tblNetwork.Description, tblNetwork.IPAddress, tblNetwork.IPSubnet, tblNetwork.MACaddress, tblAssets.AssetID AS SwitchAssetID, 
                                tblAssets.AssetName AS switchassetname, tblSNMPAssetMac.IfIndex, tblSNMPInfo.Portname, tblSNMPInfo.ifDescription,tblSNMPInfo.ifName, tblSNMPInfo.ifAlias, tblSNMPAssetMac.LastSeen
                                FROM tblSNMPInfo RIGHT OUTER JOIN
                                tblSNMPAssetMac ON tblSNMPInfo.AssetID = tblSNMPAssetMac.AssetID AND tblSNMPInfo.IfIndex = tblSNMPAssetMac.IfIndex LEFT OUTER JOIN
                                tblAssets ON tblSNMPAssetMac.AssetID = tblAssets.AssetID RIGHT OUTER JOIN
                                tblNetwork ON tblSNMPAssetMac.AssetMacAddress = tblNetwork.MACaddress
                                WHERE (NOT (tblNetwork.IPAddress IS NULL)) AND (tblNetwork.IPEnabled = 1) AND (tblNetwork.AssetID = @assetid)
                                ORDER BY tblSNMPAssetMac.LastSeen DESC", 
                                    true, DB.NewDBParameter("@assetid", Context.Request["AssetID"]));

                                // AD and disk space data come from stored procedures that take the
                                // asset ID under the @comp name, and load only on the view page.
                                dsActiveDirectory = DB.ExecuteObject("Web50GetAD",true, DB.NewDBParameter("@comp", Context.Request["AssetID"]));
                                dsDiskspace = DB.ExecuteObject("web50getdiskspace", true, DB.NewDBParameter ("@comp", Context.Request["AssetID"]));
                                // With no usable adapter rows from scanning, a smaller IP and MAC
                                // set from AssetController is loaded instead, so the network
                                // section still has data to show.
                                if (dsWindowsNetwork.Rows.Count == 0)
                                {
                                    dsOnlyIpAndMac = AssetController.LoadLimitedNetworkInfo(int.Parse(Context.Request["AssetID"]));
                                }
                            }

                            // Uses the AssetID from the loaded row rather than from the query
                            // string; both refer to the same asset here.
                            DataTable vproAmt = DB.ExecuteDataset(@"select * from tblVproAMT where assetid=@assetid", true, DB.NewDBParameter("@assetid", dsAsset.Rows[0]["assetid"].ToString()));
                            if (vproAmt.Rows.Count > 0)
                            {
                                // HTTPVersion wins over RMCPPingVersion. A row with neither (null
                                // or empty) leaves vproenabled false and vproversion unchanged,
                                // and then no URL is built.
                                if (vproAmt.Rows[0]["HTTPVersion"] != System.DBNull.Value && vproAmt.Rows[0]["HTTPVersion"].ToString() != "")
                                {
                                    vproversion = vproAmt.Rows[0]["HTTPVersion"].ToString();
                                    vproenabled = true;
                                }
                                else if (vproAmt.Rows[0]["RMCPPingVersion"] != System.DBNull.Value && vproAmt.Rows[0]["RMCPPingVersion"].ToString() != "")
                                {
                                    vproversion = vproAmt.Rows[0]["RMCPPingVersion"].ToString();
                                    vproenabled = true;
                                }
                                // The URL needs the IP Address column as a string; a DBNull
                                // address leaves vprourl unchanged even when vPro is enabled.
                                if (vproenabled && dsAsset.Rows[0]["IP Address"] != System.DBNull.Value)
                                {
                                    if ((bool)vproAmt.Rows[0]["HTTPS"]) vprourl = "https://" + (string)dsAsset.Rows[0]["IP Address"] + ":16993"; else vprourl = "http://" + (string)dsAsset.Rows[0]["IP Address"] + ":16992";
                                }
                            }
                        }
                        else
                            if (currentpage == "asp.asset_aspx")
                            {
                                // Lists every SNMP interface of this device (tblSNMPInfo_1) with
                                // its type name and any MAC sightings. It also pulls the switch
                                // port that sees this interface's own MAC (via tblSNMPAssetMac_1
                                // and tblSNMPInfo). ifName and ifAlias prefer that remote port's
                                // values and fall back to the local interface's own.
                                dsSNMPInterfaces = DB.ExecuteDataset(@"SELECT tblSNMPIfTypes.IfTypename, tblSNMPAssetMac.AssetMacAddress, tblSNMPAssetMac_1.IfIndex AS SwitchIfIndex, tblAssets_2.AssetName AS SwitchAssetname, 
                                               tblAssets_2.AssetID AS Switchassetid, tblSNMPInfo_1.IfIndex, tblSNMPInfo_1.Portname, tblSNMPInfo_1.IfDescription, tblSNMPInfo_1.IfType, tblSNMPInfo_1.Uplink, 
                                               tblSNMPInfo_1.IfMTU, tblSNMPInfo_1.IfSpeed, tblSNMPInfo_1.IfIPAddress, tblSNMPInfo_1.IfMask, tblSNMPInfo_1.IfMacaddress, tblSNMPInfo_1.IfAdminstatus, 
                                               tblSNMPInfo_1.IfOperstatus, tblSNMPAssetMac.LastSeen, tblSNMPInfo_1.Vlan, tblSNMPInfo.IfDescription AS descriptionpn, 
                                               coalesce(tblSNMPInfo.ifName, tblSNMPInfo_1.ifName) as ifName, coalesce(tblSNMPInfo.ifAlias, tblSNMPInfo_1.ifAlias) as ifAlias
                                               FROM tblSNMPIfTypes 
                                               RIGHT JOIN tblSNMPAssetMac AS tblSNMPAssetMac_1 
                                               JOIN tblSNMPInfo ON tblSNMPAssetMac_1.IfIndex = tblSNMPInfo.IfIndex AND tblSNMPAssetMac_1.AssetID = tblSNMPInfo.AssetID 
                                               LEFT JOIN tblAssets AS tblAssets_2 ON tblSNMPAssetMac_1.AssetID = tblAssets_2.AssetID 
                                               RIGHT JOIN tblSNMPInfo AS tblSNMPInfo_1 ON tblSNMPAssetMac_1.AssetMacAddress = tblSNMPInfo_1.IfMacaddress ON tblSNMPIfTypes.IfType = tblSNMPInfo_1.IfType 
                                               LEFT JOIN tblSNMPAssetMac ON tblSNMPInfo_1.IfIndex = tblSNMPAssetMac.IfIndex AND tblSNMPInfo_1.AssetID = tblSNMPAssetMac.AssetID
                                               WHERE (tblSNMPInfo_1.AssetID = @assetid)
                                               ORDER BY tblSNMPInfo_1.IfIndex",
                                    true, DB.NewDBParameter("@assetid", Context.Request["AssetID"]));
                                // Lists the MACs this device has seen on each interface, resolved
                                // to known assets through tblAssetMacAddress. Because
                                // tsysAssetTypes is inner-joined after the outer joins, MACs with
                                // no matching asset drop out, leaving only recognised neighbouring
                                // devices.
                                dsSNMPInterfaces2 = DB.ExecuteDataset(@"SELECT tblAssets.AssetID AS deviceassetid, tblAssets.AssetName AS deviceassetname, tblAssets.Assettype AS deviceassettype, 
                                                tsysAssetTypes.AssetTypeIcon16 AS deviceAssetTypeIcon16, tsysAssetTypes.AssetTypeIcon10 AS deviceAssetTypeIcon10, tblSNMPAssetMac.AssetMacAddress, 
                                                tblSNMPAssetMac.AssetID, tblSNMPAssetMac.IfIndex
                                                FROM tblSNMPAssetMac LEFT OUTER JOIN
                                                tblAssetMacAddress ON tblAssetMacAddress.Mac = tblSNMPAssetMac.AssetMacAddress LEFT OUTER JOIN
                                                tblAssets ON tblAssetMacAddress.AssetID = tblAssets.AssetID INNER JOIN
                                                tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
                                                WHERE (tblSNMPAssetMac.AssetID = @assetid) ORDER BY tblSNMPAssetMac.IfIndex ASC",
                                    true,
                                    DB.NewDBParameter("@assetid", Context.Request["AssetID"]));

                                // The printer, VMware and OS-specific checks below all compare the
                                // same type text and are only reached for non-Windows assets on
                                // the view page.
                                if (dsAsset.Rows[0]["Assettype"].ToString() == AssetType.Printer.ToString(System.Globalization.CultureInfo.InvariantCulture))
                                {
                                    dsToners = DB.ExecuteDataset(@"select * from tblcustdevprinter where assetid=@assetid order by tonernr", true, DB.NewDBParameter("@assetid", Context.Request["AssetID"]));
                                }

                                if (dsAsset.Rows[0]["Assettype"].ToString() == AssetType.Vmwareserver.ToString(System.Globalization.CultureInfo.InvariantCulture))
                                {
                                    dsVmwareInfo = DB.ExecuteDataset(@"select * from tblvmwareinfo where assetid=@assetid", true, DB.NewDBParameter("@assetid", Context.Request["AssetID"]));
                                    dsVmwareDisk = DB.ExecuteDataset(@"select * from tblvmwaredisk where assetid=@assetid", true, DB.NewDBParameter("@assetid", Context.Request["AssetID"]));
                                    // Each VMware host NIC is matched by MAC to switch ports that
                                    // reported it. Rows are ordered by NIC name, then newest
                                    // sighting first, the same convention as the other network
                                    // tables.
                                    dsVmwareNetwork = DB.ExecuteDataset(@"SELECT tblSNMPAssetMac.IfIndex, tblAssets.AssetID AS Switchassetid, tblAssets.AssetName AS switchassetname, tblVmwareNetwork.MAC, 
                      tblVmwareNetwork.IPAddress, tblVmwareNetwork.Subnet, tblVmwareNetwork.Name, tblSNMPInfo.Portname, tblSNMPInfo.IfDescription, tblSNMPInfo.ifName, tblSNMPInfo.ifAlias, tblSNMPAssetMac.LastSeen
                                                                        FROM tblVmwareNetwork 
                                                                        LEFT OUTER JOIN tblSNMPAssetMac ON tblVmwareNetwork.MAC = tblSNMPAssetMac.AssetMacAddress
                                                                        LEFT OUTER JOIN tblAssets
                                                                        LEFT OUTER JOIN tblSNMPInfo 
                                                                        ON tblAssets.AssetID = tblSNMPInfo.AssetID  
                                                                        ON tblSNMPAssetMac.IfIndex = tblSNMPInfo.IfIndex AND tblSNMPAssetMac.AssetID = tblAssets.AssetID 
WHERE     (tblVmwareNetwork.AssetID = @assetid) ORDER BY tblVmwareNetwork.Name, tblSNMPAssetMac.LastSeen DESC",
                                        true, DB.NewDBParameter("@assetid", Context.Request["AssetID"]));

                                    // The show column comes from GGG, which counts guest NICs per
                                    // GuestID. It is 0 when a guest has more than one NIC and this
                                    // row matches no asset, -1 when the guest changed more than 2
                                    // days away from its newest NIC change, and 1 otherwise. The 0
                                    // case is revisited in the loop below.
                                    dsVmwareGuest = DB.ExecuteDataset(@"SELECT DISTINCT tblVmwareGuest.Name, tblVmwareGuest.Memory, tblVmwareGuest.IsRunning, tblVmwareGuest.ToolsRunningStatus, 
                                                                        tblVmwareGuest.ToolsVersion, tblVmwareGuest.ToolsVersionStatus, tblVmwareGuest.ToolsStatus, tblAssets.AssetID AS GuestAssetID, 
                                                                        tsysAssetTypes.AssetTypeIcon16, tblAssets.Description, tblAssets.Domain, tblVmwareGuest.GuestID, tblvmwareguest.CpuCount,
                                                                        CASE WHEN GGG.cnt > 1 AND tblAssets.AssetID IS NULL THEN 0 WHEN ABS(DATEDIFF(day, GGG.netchange, tblVmwareGuest.Lastchanged)) > 2 THEN -1 ELSE 1 END AS show
                                                                        FROM tblVmwareGuest LEFT OUTER JOIN
                                                                        tblVmwareGuestNetwork LEFT OUTER JOIN
                                                                        tblAssetMacAddress ON tblVmwareGuestNetwork.MacAddress = tblAssetMacAddress.Mac LEFT OUTER JOIN
                                                                        tsysAssetTypes RIGHT OUTER JOIN
                                                                        tblAssets ON tsysAssetTypes.AssetType = tblAssets.Assettype ON tblAssetMacAddress.AssetID = tblAssets.AssetID ON 
                                                                        tblVmwareGuest.GuestID = tblVmwareGuestNetwork.GuestID LEFT OUTER JOIN
                                                                            (SELECT     COUNT(MacAddress) AS cnt, GuestID, MAX(lastchanged) AS netchange
                                                                            FROM          tblVmwareGuestNetwork AS tblVmwareGuestNetwork_1
                                                                            GROUP BY GuestID) AS GGG ON GGG.GuestID = tblVmwareGuestNetwork.GuestID
                                                                        WHERE     (tblVmwareGuest.AssetID = @assetid)
                                                                        ORDER BY tblVmwareGuest.Name",
                                        true, DB.NewDBParameter("@assetid", Context.Request["AssetID"]));

                                    // A row with show 0 is promoted to 1 when it is the only row
                                    // for its GuestID, judged by its neighbours in the Name
                                    // ordering. For example, rows (g1,0),(g1,1),(g2,0) leave the
                                    // first at 0 because the next row shares g1, while the g2 row
                                    // becomes 1.
                                    for (int i = 0; i < dsVmwareGuest.Rows.Count; i++)
                                    {
                                        if (dsVmwareGuest.Rows[i]["show"].ToString() == "0")
                                        {
                                            // The i == 0 and i + 1 >= Count tests stop the
                                            // neighbour checks from reading past either end of the
                                            // table.
                                            if (i == 0 || dsVmwareGuest.Rows[i]["GuestID"].ToString() != dsVmwareGuest.Rows[i - 1]["GuestID"].ToString())
                                                if (i + 1 >= dsVmwareGuest.Rows.Count || dsVmwareGuest.Rows[i]["GuestID"].ToString() != dsVmwareGuest.Rows[i + 1]["GuestID"].ToString())
                                                {
                                                    dsVmwareGuest.Rows[i]["show"] = 1;
                                                }
                                        }
                                    }
                                }

                                if (dsAsset.Rows[0]["Assettype"].ToString() == AssetType.Linux.ToString(System.Globalization.CultureInfo.InvariantCulture) || dsAsset.Rows[0]["Assettype"].ToString() == AssetType.Unix.ToString(System.Globalization.CultureInfo.InvariantCulture))
                                {
                                    dsLinuxNetwork = DB.ExecuteDataset(@"SELECT tblLinuxNetworkDetection.Name, tblLinuxNetworkDetection.Ipv4 + CASE WHEN tblLinuxNetworkDetection.Ipv6 IS NULL 
                                                 THEN '' ELSE ' . ' + tblLinuxNetworkDetection.Ipv6 END AS ipaddress, tblLinuxNetworkDetection.Subnetmask, tblLinuxNetworkDetection.Mac, 
                                                 tblAssets.AssetID AS SwitchAssetID, tblAssets.AssetName AS switchassetname, tblSNMPAssetMac.IfIndex, tblSNMPInfo.Portname, 
                        tblSNMPInfo.IfDescription, tblSNMPInfo.ifName, tblSNMPInfo.ifAlias, tblSNMPAssetMac.LastSeen
                                                 FROM tblLinuxNetworkDetection LEFT OUTER JOIN
                                                 tblSNMPAssetMac ON tblLinuxNetworkDetection.Mac = tblSNMPAssetMac.AssetMacAddress LEFT OUTER JOIN
                                                 tblSNMPInfo ON tblSNMPAssetMac.AssetID = tblSNMPInfo.AssetID AND 
                                                 tblSNMPAssetMac.IfIndex = tblSNMPInfo.IfIndex LEFT OUTER JOIN
                                                 tblAssets ON tblSNMPAssetMac.AssetID = tblAssets.AssetID
                                                 WHERE (tblLinuxNetworkDetection.AssetID = @assetid) AND 
                                                 (NOT (tblLinuxNetworkDetection.Ipv4 + CASE WHEN tblLinuxNetworkDetection.Ipv6 IS NULL 
                                                 THEN '' ELSE ' . ' + tblLinuxNetworkDetection.Ipv6 END IS NULL)) AND (COALESCE (tblLinuxNetworkDetection.Mac, N'') <> '')
                                                ORDER BY tblSNMPAssetMac.LastSeen DESC",
                                        true, DB.NewDBParameter("@assetid", Context.Request["AssetID"]));
                                    // The same fallback as the Windows path: the limited IP and
                                    // MAC set is used only when no detected interface survived the
                                    // filters.
                                    if (dsLinuxNetwork.Rows.Count == 0)
                                    {
                                        dsOnlyIpAndMac = AssetController.LoadLimitedNetworkInfo(int.Parse(Context.Request["AssetID"]));
                                    }
                                }
                                else if (dsAsset.Rows[0]["Assettype"].ToString() == AssetType.Macintosh.ToString(System.Globalization.CultureInfo.InvariantCulture))
                                {
                                    // Mac interfaces need both a non-empty Ipv4 and a non-empty
                                    // MAC; a missing Ipv4 is turned into an empty string by
                                    // COALESCE before being compared.
                                    dsMacintoshNetwork = DB.ExecuteDataset(@"SELECT tblMacNetwork.Name, COALESCE (tblMacNetwork.Ipv4, N'') AS ipaddress, tblMacNetwork.Ipv4Mask AS Subnetmask, 
                                                     tblMacNetwork.Mac, tblMacNetwork.Gateway, tblAssets.AssetID AS SwitchAssetID, tblAssets.AssetName AS switchassetname, 
                                                     tblSNMPAssetMac.IfIndex, tblSNMPInfo.Portname, tblSNMPInfo.IfDescription, tblSNMPInfo.ifName, tblSNMPInfo.ifAlias, tblSNMPAssetMac.LastSeen
                                                     FROM tblMacNetwork LEFT OUTER JOIN
                                                     tblSNMPAssetMac ON tblMacNetwork.Mac = tblSNMPAssetMac.AssetMacAddress LEFT OUTER JOIN
                                                     tblSNMPInfo ON tblSNMPAssetMac.AssetID = tblSNMPInfo.AssetID AND 
                                                     tblSNMPAssetMac.IfIndex = tblSNMPInfo.IfIndex LEFT OUTER JOIN
                                                     tblAssets ON tblSNMPAssetMac.AssetID = tblAssets.AssetID
                                                     WHERE (COALESCE (tblMacNetwork.Ipv4, N'') <> '') AND (tblMacNetwork.AssetID = @assetid) AND (COALESCE (tblMacNetwork.Mac, N'') <> '')
                                                     ORDER BY tblSNMPAssetMac.LastSeen DESC",
                                        true, DB.NewDBParameter("@assetid", Context.Request["AssetID"]));
                                    if (dsMacintoshNetwork.Rows.Count == 0)
                                    {
                                        dsOnlyIpAndMac = AssetController.LoadLimitedNetworkInfo(int.Parse(Context.Request["AssetID"]));
                                    }
                                }
                                else
                                    if (dsSNMPInterfaces.Rows.Count == 0 && dsVmwareNetwork.Rows.Count == 0)
                                    {
                                        dsOnlyIpAndMac = AssetController.LoadLimitedNetworkInfo(int.Parse(Context.Request["AssetID"]));
                                    }

                            }
                        // Checks the scan exclusions in order: name, then IP, then domain, then
                        // asset type, each only if every earlier check found nothing. The stored
                        // assetname is trimmed and used as the LIKE pattern, so an entry with %
                        // wildcards can match several assets for the same scan server.
                        dsDoNotScan = DB.ExecuteDataset(@"select * from TsysDonotscan where @assetname like RTRIM(LTRIM(assetname)) AND ServerName = @sn", true, DB.NewDBParameter("@assetname", dsAsset.Rows[0]["assetname"].ToString()), DB.NewDBParameter("@sn", dsAsset.Rows[0]["Scanserver"].ToString()));
                        // not excluded by name, try IP address
                        if (dsDoNotScan.Rows.Count == 0)
                        {
                            // Loads the IP exclusion rows for this asset's scan server. Later
                            // steps test its row count, so the && chain in the conditions below
                            // must stay in this order to avoid reading a table that was never
                            // assigned on this request.
                            dsIPExclude = DB.ExecuteDataset(@"select * from tsysIPExclude where ServerName = @sn", true, DB.NewDBParameter("@IPAddress", dsAsset.Rows[0]["IPAddress"].ToString()), DB.NewDBParameter("@sn", dsAsset.Rows[0]["Scanserver"].ToString()));
                        }
                        // ok, not ip address, try domain
                        if (dsDoNotScan.Rows.Count == 0 && dsIPExclude.Rows.Count == 0)
                        {
                            // Domain exclusions match the asset's domain exactly, per scan server.
                            // Tables for steps that were skipped keep the values the caller passed
                            // in.
                            dsDomainExclude = DB.ExecuteDataset(@"SELECT * FROM tsysDomainExclude WHERE DomainName = @dom AND ServerName = @sn",
                                true,
                                DB.NewDBParameter("@dom", dsAsset.Rows[0]["Domain"].ToString()), DB.NewDBParameter("@sn", dsAsset.Rows[0]["Scanserver"].ToString()));
                        }
                        if (dsDoNotScan.Rows.Count == 0 && dsIPExclude.Rows.Count == 0 && dsDomainExclude.Rows.Count == 0)
                        {
                            // The last fallback checks whether the whole asset type is excluded on
                            // this asset's scan server.
                            dsTypeExclude = DB.ExecuteDataset(@"SELECT * FROM tsysAssetTypeExclude WHERE AssetType = @type AND ServerName = @sn",
                                true,
                                DB.NewDBParameter("@type", dsAsset.Rows[0]["Assettype"].ToString()), DB.NewDBParameter("@sn", dsAsset.Rows[0]["Scanserver"].ToString())
                                );

                        }
                    
                    }
                    // Relations are loaded for both views and both directions. Parents are the
                    // assets this one is a child of, with type 14 left out here because those are
                    // loaded separately as location below. Children use the relation type's
                    // ReverseName, so each label reads from this asset's side.
                    dsAssetRelationsParents = DB.ExecuteDataset("SELECT tblAssetRelations.StartDate, tblAssetRelations.RelationID, tblAssetRelations.Comments, tblAssetRelations.ParentAssetID, tblAssets.AssetName AS ParentAssetName, tsysAssetTypes.AssetTypeIcon16 AS iconParent, tsysAssetRelationTypes.Name AS Type, tsysAssetRelationTypes.RelationTypeIcon16 AS iconType FROM tblAssets INNER JOIN tblAssetRelations ON tblAssets.AssetID = tblAssetRelations.ParentAssetID INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType INNER JOIN tsysAssetRelationTypes ON tblAssetRelations.Type = tsysAssetRelationTypes.RelationTypeID WHERE tblAssetRelations.ChildAssetID = @assetid AND tsysAssetRelationTypes.RelationTypeID <> 14", true, DB.NewDBParameter("@assetid", Context.Request["AssetID"]));
                    dsAssetRelationsChildren = DB.ExecuteDataset(@"SELECT tblAssetRelations.StartDate, tblAssetRelations.RelationID, tblAssetRelations.Comments, tblAssetRelations.ChildAssetID, tblAssets.AssetName AS ChildAssetName, tsysAssetTypes.AssetTypeIcon16 AS iconChild, tsysAssetRelationTypes.ReverseName AS Type, tsysAssetRelationTypes.RelationTypeIcon16 AS iconType FROM tblAssetRelations INNER JOIN tblAssets AS tblAssets ON tblAssetRelations.ChildAssetID = tblAssets.AssetID INNER JOIN tsysAssetTypes AS tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType INNER JOIN tsysAssetRelationTypes ON tblAssetRelations.Type = tsysAssetRelationTypes.RelationTypeID WHERE tblAssetRelations.ParentAssetID = @assetid ORDER by tsysAssetRelationTypes.ReverseName ASC, tblAssets.AssetName DESC ", true, DB.NewDBParameter("@assetid", Context.Request["AssetID"]));
                    // User relations need a matching tblADusers row because of the inner join, so
                    // relations to unknown AD accounts are not listed.
                    dsUserRelations = DB.ExecuteDataset("SELECT tblAssetUserRelations.StartDate, tblAssetUserRelations.RelationID, tblAssetUserRelations.Comments, tblADusers.Name AS [User], tblAssetUserRelations.Username, tblAssetUserRelations.Userdomain, tsysAssetRelationTypes.Name AS Type, tsysAssetRelationTypes.RelationTypeIcon16 AS iconType FROM tblAssetUserRelations INNER JOIN tsysAssetRelationTypes ON tblAssetUserRelations.Type = tsysAssetRelationTypes.RelationTypeID INNER JOIN tblADusers ON tblAssetUserRelations.Username = tblADusers.Username AND tblAssetUserRelations.Userdomain = tblADusers.Userdomain WHERE tblAssetUserRelations.AssetID = @assetid ORDER BY tsysAssetRelationTypes.ReverseName ASC, tblADusers.Name", true, DB.NewDBParameter("@assetid", Context.Request["AssetID"]));

                    // Type 14 parent relations give the asset's location parent(s); the same type
                    // is left out of the parent list above.
                    location = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssetRelations.RelationID FROM tblAssets INNER JOIN
                                             tblAssetRelations ON tblAssets.AssetID = tblAssetRelations.ParentAssetID
                                             WHERE (tblAssetRelations.Type = 14) AND (tblAssetRelations.ChildAssetID = @id)", true, DB.NewDBParameter("@id", Context.Request["AssetID"]));
                    if (dsAsset.Rows[0]["assettype"].ToString() == "66")
                    {
                        coordinates = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon16 AS Icon, tblAssetRelations.posX, tblAssetRelations.posY, 
                                                tblAssetRelations.RelationID, tblAssets.Username, tblAssets.Userdomain, 
                                                CASE WHEN tblAdusers.Displayname IS NULL OR tblAdusers.Displayname = '' THEN tblAssets.Userdomain + '\\' + tblAssets.Username ELSE tblAdusers.Displayname END AS Displayname
                                                FROM tblAssetRelations INNER JOIN
                                                tblAssets AS tblAssets_1 ON tblAssetRelations.ParentAssetID = tblAssets_1.AssetID INNER JOIN
                                                tblAssets ON tblAssetRelations.ChildAssetID = tblAssets.AssetID INNER JOIN
                                                tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType LEFT OUTER JOIN
                                                tblADusers ON tblADusers.Username = tblAssets.Username AND tblADusers.Userdomain = tblAssets.Userdomain
                                                WHERE (tblAssetRelations.Type = 14) AND (tblAssets_1.AssetID = @assetid)",
                                              true,
                                              DB.NewDBParameter("@assetid", Context.Request["assetid"]));
                        // Adds a DataTable-typed column so each coordinate row can carry its own
                        // nested result set, filled in the loop below.
                        coordinates.Columns.Add("relations", typeof(DataTable));

                        foreach (DataRow dr in coordinates.Rows)
                        {
                            // Removes CR and LF from names, so "PC\r\n01" becomes "PC01" and each
                            // name stays on a single line.
                            dr["AssetName"] = dr["AssetName"].ToString().Replace("\n", "").Replace("\r", "");

                            // For each placed child, loads the users linked by type 12 relations,
                            // excluding the user already stored on that asset. Domain and username
                            // are joined with no separator on both sides, so "CORP" plus "jdoe" is
                            // compared as "CORPjdoe".
                            dr["relations"] = DB.ExecuteDataset(@"SELECT DISTINCT tblAssetUserRelations.Userdomain, tblAssetUserRelations.Username, CASE WHEN tblAdusers.Displayname IS NULL OR tblAdusers.Displayname = '' THEN tblAdusers.Userdomain + '\\' + tblAdusers.Username ELSE tblAdusers.Displayname END AS Displayname
                                                                FROM tblAssetUserRelations INNER JOIN tblADusers ON tblAssetUserRelations.Userdomain = tblAdusers.Userdomain AND tblAssetUserRelations.Username = tblADusers.Username
                                                                WHERE tblAssetUserRelations.AssetID = @p1 AND tblAssetUserRelations.Type = 12 AND tblAdusers.Userdomain + tblAdusers.Username <> @userdomname", true, DB.NewDBParameter("@p1", dr["AssetID"]), DB.NewDBParameter("@userdomname", dr["Userdomain"].ToString() + dr["Username"].ToString()));
                        }
                    }

                    // rid selects one relation whose stored position comes back as "posX;posY",
                    // for example "120;45". relationoffset is only set when rid is present in the
                    // query.
                    if (Context.Request["rid"] != null)
                    {
                        relationoffset = DB.ExecuteScalar("SELECT convert(nvarchar(10),posX) + ';' + convert(nvarchar(10),posY) AS [offset] FROM tblAssetRelations WHERE RelationID=@p1", true, DB.NewDBParameter("@p1", Context.Request["rid"])).ToString();
                    }

                    // Merges parent relations (except type 14), child relations and user relations
                    // into one list. isuser marks user rows, which carry uname and udom and use 0
                    // as otherassetid and '' as icon, while asset rows leave uname and udom empty.
                    combinedrelations = DB.ExecuteDataset(@"SELECT tblAssetRelations.StartDate, tblAssets_1.AssetName AS assetname, '' AS uname, '' AS udom, tblAssetRelations.Comments, tblAssetRelations.ParentAssetID AS otherassetid, 
                                                      tsysAssetTypes_1.AssetTypeIcon16 AS icon, tsysAssetRelationTypes.Name AS Type, tsysAssetRelationTypes.RelationTypeIcon16 AS iconType, 0 AS isuser
                                                      FROM tblAssets AS tblAssets_1 INNER JOIN
                                                      tblAssetRelations ON tblAssets_1.AssetID = tblAssetRelations.ParentAssetID INNER JOIN
                                                      tsysAssetTypes AS tsysAssetTypes_1 ON tblAssets_1.Assettype = tsysAssetTypes_1.AssetType INNER JOIN
                                                      tsysAssetRelationTypes ON tblAssetRelations.Type = tsysAssetRelationTypes.RelationTypeID
                                                      WHERE (tblAssetRelations.ChildAssetID = @assetid) AND (tsysAssetRelationTypes.RelationTypeID <> 14)
                                                      UNION
                                                      SELECT tblAssetRelations_1.StartDate, tblAssets.AssetName AS assetname, '' AS uname, '' AS udom, tblAssetRelations_1.Comments, tblAssetRelations_1.ChildAssetID AS otherassetid, 
                                                      tsysAssetTypes.AssetTypeIcon16 AS icon, tsysAssetRelationTypes_1.ReverseName AS Type, tsysAssetRelationTypes_1.RelationTypeIcon16 AS iconType, 
                                                      0 AS isuser
                                                      FROM tblAssetRelations AS tblAssetRelations_1 INNER JOIN
                                                      tblAssets AS tblAssets ON tblAssetRelations_1.ChildAssetID = tblAssets.AssetID INNER JOIN
                                                      tsysAssetTypes AS tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType INNER JOIN
                                                      tsysAssetRelationTypes AS tsysAssetRelationTypes_1 ON tblAssetRelations_1.Type = tsysAssetRelationTypes_1.RelationTypeID
                                                      WHERE (tblAssetRelations_1.ParentAssetID = @assetid)
                                                      UNION
                                                      SELECT tblAssetUserRelations.StartDate, tblADusers.Name AS assetname, tblAssetUserRelations.Username AS uname, tblAssetUserRelations.Userdomain AS udom, tblAssetUserRelations.Comments, 
                                                      0 AS otherassetid, '' AS icon, tsysAssetRelationTypes_2.Name AS Type, tsysAssetRelationTypes_2.RelationTypeIcon16 AS iconType, 1 AS isuser
                                                      FROM tblAssetUserRelations INNER JOIN
                                                      tsysAssetRelationTypes AS tsysAssetRelationTypes_2 ON tblAssetUserRelations.Type = tsysAssetRelationTypes_2.RelationTypeID INNER JOIN
                                                      tblADusers ON tblAssetUserRelations.Username = tblADusers.Username AND tblAssetUserRelations.Userdomain = tblADusers.Userdomain
                                                      WHERE (tblAssetUserRelations.AssetID = @assetid)", true, DB.NewDBParameter("@assetid", Context.Request["assetid"]));

                    // UNION returns rows in no set order, so the merged table is sorted in memory
                    // and replaced by a sorted copy. The order is oldest StartDate first, then
                    // type, then name.
                    DataView dv = combinedrelations.DefaultView;
                    dv.Sort = "StartDate ASC, Type ASC, assetname ASC";
                    combinedrelations = dv.ToTable();

                    // see if we can create a ticket here
                    if (!(bool)((DataTable)Context.Application["hdsetup"]).Rows[0]["disablehelpdesk"])
                    {
                        List<IDbDataParameter> paramsList = new List<IDbDataParameter>();
                        // isRestricted is true when the user lacks the AccessAllTickets
                        // permission. It only changes the queries below for agents; non-agents are
                        // always limited to their own tickets.
                        var isRestricted = !User.Current().IsInRole(Permission.AccessAllTickets);
                        string teamlimitation = "";// if not is supervisor, only his own tickets
                        var userid = User.Current().UserID.ToString();
                        if (User.Current().IsAgent())
                        {
                            var agentid = User.Current().AgentID.ToString();
                            int teamLimitationType = 2;
                            // The helper returns an SQL filter fragment at index 0 and the
                            // parameters that fragment needs at index 1. That list becomes the
                            // base of paramsList, and @agentid is appended for the fragment's use.
                            object[] parameters = HelpdeskActions.GetTeamLimitation(ref teamLimitationType, null);
                            paramsList = (List<IDbDataParameter>)parameters[1];
                            teamlimitation = parameters[0].ToString();
                            paramsList.Add(DB.NewDBParameter("@agentid", agentid));
                        }
                        paramsList.Add(DB.NewDBParameter("@userid", userid));
                        paramsList.Add(DB.NewDBParameter("@p1", Context.Request["AssetID"]));

                        // The filter added to the count depends on the user. Non-agents see
                        // tickets they created or are linked to through htblticketuserrelation.
                        // Agents with full access get no extra filter, and restricted agents get
                        // the team fragment. The LEFT JOIN to htblticketteam gives that fragment a
                        // table to refer to.
                        tickets = int.Parse(DB.ExecuteScalar(
                                                "SELECT COUNT(htblticket.ticketid) AS Expr1 FROM htblticketasset INNER JOIN" +
                                                    " htblticket ON htblticketasset.ticketid = htblticket.ticketid INNER JOIN" +
                                                    " tblAssets ON htblticketasset.assetid = tblAssets.AssetID LEFT OUTER JOIN" +
                                                    " htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE tblAssets.AssetID = @p1 " +
                            (!User.Current().IsAgent() ? "AND (htblticket.fromuserid = @userid OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @userid))"
                                                  : (!isRestricted ? "" : teamlimitation)),
                                                true,
                                                paramsList.ToArray()
                                                ).ToString());

                        // Same count and filter as above, with ticketstateid 1 excluded.
                        // paramsList is reused, so both queries get an identical set of
                        // parameters.
                        unclosedtickets = int.Parse(DB.ExecuteScalar(
                                                        "SELECT COUNT(htblticket.ticketid) AS Expr1 FROM htblticketasset INNER JOIN" +
                                                            " htblticket ON htblticketasset.ticketid = htblticket.ticketid INNER JOIN" +
                                                            " tblAssets ON htblticketasset.assetid = tblAssets.AssetID LEFT OUTER JOIN" +
                                                            " htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE tblAssets.AssetID = @p1 AND htblticket.ticketstateid <> 1 " +
                                        (!User.Current().IsAgent() ? "AND (htblticket.fromuserid = @userid OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @userid))"
                                                  : (!isRestricted ? "" : teamlimitation)),
                                                        true,
                                                        paramsList.ToArray()
                                                        ).ToString());

                        // Agents may always create tickets for the asset. Clients may only do so
                        // when the check below finds a qualifying relation, and otherwise
                        // createticket keeps its incoming value.
                        if (User.Current().IsAgent())
                        {
                            createticket = true;
                        }
                        else
                        {
                            // only a client
                            // ok, check if linked to relations in htblshownclientrelations
                            DataTable sharedRelations = DB.ExecuteDataset("SELECT htblshownclientrelations.RelationTypeID FROM htblshownclientrelations INNER JOIN" +
                                            " tblAssetUserRelations ON htblshownclientrelations.RelationTypeID = tblAssetUserRelations.Type" +
                                            " WHERE tblAssetUserRelations.Username = @p1 AND tblAssetUserRelations.Userdomain = @p2 AND tblAssetUserRelations.AssetID = @p3",
                                            true,
                                            DB.NewDBParameter("@p1", User.Current().UserName),
                                            DB.NewDBParameter("@p2", User.Current().UserDomain),
                                            DB.NewDBParameter("@p3", Context.Request["AssetID"]));
                            // A client qualifies when they have a user relation to this asset
                            // whose type is listed in htblshownclientrelations; one matching row
                            // is enough.
                            if (sharedRelations.Rows.Count > 0)
                            {
                                createticket = true;
                            }
                        }
                    }
                }
                // Ends the existing-asset path so the new-asset setup below runs only when no
                // AssetID was given.
                return;
            }
            // Reached only when the query string has no AssetID. The page gets a fixed title and
            // the custom field names, and every other output keeps its default or incoming value.
            PageRef.Header.Title = "Edit Asset";
            if (Context.Application["DsCustomNames"] == null)
            {
                dsCustomNames = DB.ExecuteDataset(@"select * from tsyscustomnames order by customname", true);
                Context.Application["DsCustomNames"] = dsCustomNames;
            }
            else
            {
                dsCustomNames = (DataTable)Context.Application["DsCustomNames"];
            }
        }
    }
}
