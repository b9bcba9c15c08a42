/*
 * Handles the server-side requests behind the scanning-targets table of a scanning server:
 * deleting a target, loading one target's stored schedule for editing, saving edits, toggling one
 * target's Enabled flag, and switching every target of a server on or off. Each method reads its
 * inputs from the current HttpContext request and dispatches on the target kind, given either as a
 * display name in "TargetName" or as a numeric ScanningTargetType. Each kind maps to its own
 * table, such as tsysASDomains, tsysASWorkgroups, tsysIPScanRanges, tsysAssetGroupScan,
 * tsysAdsischedule, tsysUserSchedule or tsyslogschedule. Edits to Enabled are followed by
 * UpdateController.Update for the matching UpdateItem, and deletes and saves write an AuditLog
 * entry for the current user.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using GARTATRO.Enums;
using GARTATRO.WS.Exclude;
using GARTATRO.Controllers;

namespace GARTATRO.CF {
    /// <summary>
    /// Used by "Sites & Domains menu" to manage/load the scanning server options.
    /// </summary>
    public static partial class ScanningServerActions {

        /// <summary>
        /// Deletes a combination of Log/Scanning target
        /// </summary>
        private static void DeleteScanningTarget(){
            // The target kind arrives as its display text in the "TargetName" request field,
            // trimmed before matching. A name that matches no case deletes nothing and writes no
            // audit entry. A missing field throws on Trim.
            HttpContext context = HttpContext.Current;
            string targetname = context.Request["TargetName"].Trim();
            switch(targetname){
                case "Active Directory Domain":
                    DeleteOU(context);
                    AuditLog.Log(3, "Deleted scanning target of type '" + targetname + "'. (Scanning targets)", User.Current());
                    break;
                case "Workgroup":
                    RemoveWorkgroup(context);
                    AuditLog.Log(3, "Deleted scanning target of type '" + targetname + "'. (Scanning targets)", User.Current());
                    break;
                case "IP Range":
                    DeleteIpRange(context);
                    AuditLog.Log(3, "Deleted scanning target of type '" + targetname + "'. (Scanning targets)", User.Current());
                    break;
                // Group, type and report targets share one delete routine because all four names
                // are rows of tsysAssetGroupScan, the same table ScanningActions updates for them.
                case "Asset Group":
                case "Asset Type":
                case "Asset Report":
                case "Report":
                    DeleteAssetGroupScan(context);
                    AuditLog.Log(3, "Deleted scanning target of type '" + targetname + "'. (Scanning targets)", User.Current());
                    break;
                // Windows computer and AD computer path targets share one delete routine, and both
                // eventlog-only kinds share another. This pairing is the same table split used by
                // the load and enable paths.
                case "Windows Computer":
                case "Active Directory Computer Path":
                    GeneralDelIpRange(context);
                    AuditLog.Log(3, "Deleted scanning target of type '" + targetname + "'. (Scanning targets)", User.Current());
                    break;
                case "Active Directory User Path":
                    DeleteUserSchedule(context);
                    AuditLog.Log(3, "Deleted scanning target of type '" + targetname + "'. (Scanning targets)", User.Current());
                    break;
                case "Windows Computer (Eventlog only)":
                case "Active Directory Path (Eventlog only)":
                    GeneralDelIpLog(context);
                    AuditLog.Log(3, "Deleted scanning target of type '" + targetname + "'. (Scanning targets)", User.Current());
                    break;
            }
        }

        /// <summary>
        /// Fills the caller's tables through ref parameters for the edit form. Asset groups, asset
        /// types and reports are loaded for every kind. Schedule is set to the single stored row of
        /// the chosen target. OUInformations and SiteInformations are assigned only for an AD
        /// domain; for other kinds they keep whatever the caller passed in.
        /// </summary>
        private static void GetAdd_CfActiveScanning(ref DataTable OptionInformations, ref DataTable DomainInformations, ref DataTable ReportInformations, ref DataRow Schedule, ref DataTable OUInformations, ref DataTable SiteInformations){
            HttpContext context = HttpContext.Current;
            string Servername = context.Request["servername"];

            DomainInformations = DB.ExecuteDataset("SELECT AssetGroupID, AssetGroup FROM tblAssetGroups");
            OptionInformations = DB.ExecuteDataset("SELECT AssetType, AssetTypename FROM tsysAssetTypes");

            // Reads the application-wide flag as a boxed bool, so it must be set before this runs,
            // or the cast throws. The two branches list only reports whose query object exposes an
            // AssetID column, because only those can serve as a scanning target.
            if ((bool)HttpContext.Current.Application["IsSqlServer"]) {
                // On SQL Server the check goes through the catalog tables. A report is kept when
                // its Reportquery names a view (type 'v') that has a column whose name contains
                // AssetID. The COLLATE clauses let the join compare names stored under different
                // collations.
                string iQuery = @"SELECT r.Reporttitle AS ReportName, r.Reportquery FROM tsysreports r 
                                                JOIN sysobjects v ON v.name COLLATE DATABASE_DEFAULT = r.Reportquery COLLATE DATABASE_DEFAULT
                                                JOIN syscolumns c ON c.id = v.id 
                                                WHERE c.name LIKE '%AssetID%' AND v.type='v' 
                                                ORDER BY r.Reporttitle";
                IDbDataParameter[] parameters = new IDbDataParameter[] { DB.NewDBParameter("@servername", Servername) };
                ReportInformations = DB.ExecuteDataset(iQuery, parameters);

            } else {
                // On the other backend no catalog join is used. Instead the stored query text in
                // tsysDBobjects for the report's object is searched for the substring AssetID.
                // This is a looser test that also matches text that merely mentions the name.
                string iQuery = @"SELECT r.Reporttitle AS ReportName, r.Reportquery FROM tsysreports AS r 
                                            INNER JOIN tsysDBobjects AS o ON r.Reportquery = o.DBobjName 
                                            WHERE o.Query LIKE '%AssetID%'
                                            ORDER BY r.Reporttitle";
                IDbDataParameter[] parameters = new IDbDataParameter[] { DB.NewDBParameter("@servername", Servername) };
                ReportInformations = DB.ExecuteDataset(iQuery, parameters);
            }

          // "type" must be the integer value of a ScanningTargetType. Non-numeric input throws
          // FormatException and a missing field throws ArgumentNullException. A number outside the
          // listed cases leaves Schedule untouched. Each case takes Rows[0], so a target with no
          // matching row throws instead of returning an empty form.
          switch ((ScanningTargetType)int.Parse(context.Request["type"])){
            case ScanningTargetType.ADDomain:

                //Get the domainname & site
                string Domainname = context.Request["UniqueInfo"].Split(new string[]{"|||"}, StringSplitOptions.None)[0];
                // UniqueInfo for a domain carries the DNS name and the NetBIOS name separated by
                // "|||". For example, "hq.local|||HQ" gives Domainname "hq.local" and Netbios
                // "HQ". Input without the separator throws when index 1 is read.
                string Netbios = context.Request["UniqueInfo"].Split(new string[] { "|||" }, StringSplitOptions.None)[1];

                Schedule = DB.ExecuteDataset("SELECT * FROM tsysASDomains WHERE Servername=@p1 AND Domainname=@p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", Servername), DB.NewDBParameter("@p2", context.Request["UniqueInfo"].Split(new string[] { "|||" }, StringSplitOptions.None)[0]) }).Rows[0];
                // The OU filter is built from the first two labels of the domain name, so
                // "hq.local" becomes the pattern "%dc=hq,dc=local%". Further labels are ignored,
                // and a name without a dot throws when label 1 is read.
                OUInformations = DB.ExecuteDataset("SELECT * FROM tsysASOU WHERE OU like @p1 AND Servername=@p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", "%dc=" + Domainname.Split('.')[0] + ",dc=" + Domainname.Split('.')[1] + "%"), DB.NewDBParameter("@p2", Servername) });
                // Sites are matched on the NetBIOS half of UniqueInfo, not the DNS name used for
                // the schedule and the OUs.
                SiteInformations = DB.ExecuteDataset("SELECT * FROM tsysASSites WHERE NetbiosName=@p1 AND Servername=@p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", Netbios), DB.NewDBParameter("@p2", Servername) });

                break;
            case ScanningTargetType.Workgroup:
                //Workgroup scanning
                Schedule = DB.ExecuteDataset("SELECT * FROM tsysASWorkgroups WHERE Servername=@p1 AND Workgroup=@p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", Servername), DB.NewDBParameter("@p2", context.Request["UniqueInfo"]) }).Rows[0];
                break;
            case ScanningTargetType.IPRange:
                // UniqueInfo for a range has the form "start-end", split on the dash into the
                // Ipstart and Ipend values that together with the server name identify the row.
                string[] ips = context.Request["UniqueInfo"].Split('-');
                Schedule = DB.ExecuteDataset("SELECT * FROM tsysIPScanRanges WHERE Servername=@p1 AND Ipstart=@p2 AND Ipend=@p3", new IDbDataParameter[] { DB.NewDBParameter("@p1", Servername), DB.NewDBParameter("@p2", ips[0]), DB.NewDBParameter("@p3", ips[1]) }).Rows[0];
                break;
            case ScanningTargetType.AssetGroup:
                // The asset group, asset type and report cases run the same lookup by
                // AssetGroupScanID. What tells them apart is kept in the row itself, not in the
                // query.
                Schedule = DB.ExecuteDataset("SELECT * FROM tsysAssetGroupScan WHERE AssetGroupScanID=@p1 AND Servername=@p2 ", new IDbDataParameter[] { DB.NewDBParameter("@p1", context.Request["UniqueInfo"]), DB.NewDBParameter("@p2", context.Request["Servername"]) }).Rows[0];
                break;
            case ScanningTargetType.AssetType:
                Schedule = DB.ExecuteDataset("SELECT * FROM tsysAssetGroupScan WHERE AssetGroupScanID=@p1 AND Servername=@p2 ", new IDbDataParameter[] { DB.NewDBParameter("@p1", context.Request["UniqueInfo"]), DB.NewDBParameter("@p2", context.Request["Servername"]) }).Rows[0];
                break;
            case ScanningTargetType.Report:
                Schedule = DB.ExecuteDataset("SELECT * FROM tsysAssetGroupScan WHERE AssetGroupScanID=@p1 AND Servername=@p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", context.Request["UniqueInfo"]), DB.NewDBParameter("@p2", context.Request["Servername"]) }).Rows[0];
                break;
            case ScanningTargetType.WindowsComputer:
                Schedule = DB.ExecuteDataset("SELECT * FROM tsysAdsischedule WHERE Servername = @p1 AND ScheduleID = @p2 ", new IDbDataParameter[] { DB.NewDBParameter("@p2", context.Request["UniqueInfo"]), DB.NewDBParameter("@p1", context.Request["Servername"]) }).Rows[0];
                break;
            case ScanningTargetType.ADComputerPath:
                Schedule = DB.ExecuteDataset("SELECT * FROM tsysAdsischedule WHERE Servername = @p1 AND ScheduleID = @p2 ", new IDbDataParameter[] { DB.NewDBParameter("@p2", context.Request["UniqueInfo"]), DB.NewDBParameter("@p1", context.Request["Servername"]) }).Rows[0];
                break;
            case ScanningTargetType.ADUserOrGroupPath:
                // User and group path schedules are looked up by ScheduleID alone, with no server
                // name in the filter, unlike every other case here.
                Schedule = DB.ExecuteDataset("SELECT * FROM tsysUserSchedule WHERE ScheduleID = @id", new IDbDataParameter[] { DB.NewDBParameter("@id", context.Request["UniqueInfo"]) }).Rows[0];
                break;
            case ScanningTargetType.WindowsComputerEventlog:
                Schedule = DB.ExecuteDataset("SELECT * FROM tsyslogschedule WHERE Servername = @p1 AND ScheduleID = @p2", new IDbDataParameter[] { DB.NewDBParameter("@p2", context.Request["UniqueInfo"]), DB.NewDBParameter("@p1", context.Request["Servername"]) }).Rows[0];
                break;
            case ScanningTargetType.ADPathEventlog:
                Schedule = DB.ExecuteDataset("SELECT * FROM tsyslogschedule WHERE Servername = @p1 AND ScheduleID = @p2", new IDbDataParameter[] { DB.NewDBParameter("@p2", context.Request["UniqueInfo"]), DB.NewDBParameter("@p1", context.Request["Servername"]) }).Rows[0];
                break;
            }
        }

        /// <summary>
        /// Dispatches on the numeric "ScanningTarget" field to the save routine for that kind. The
        /// routine's JsReturnObject is written to the response as JSON after the audit entry. For a
        /// value with no case, the freshly constructed JsReturnObject is serialized unchanged and
        /// nothing is logged.
        /// </summary>
        private static void SaveScanningTarget() {
            Page aspPage = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject returnresult = new JsReturnObject();
            switch ((ScanningTargetType)int.Parse(context.Request["ScanningTarget"])){
                case ScanningTargetType.ADDomain:
                    returnresult = InternalUpdateTreeview();
                    AuditLog.Log(1, "Altered 'Scanning target' of type 'Active directory domain'. (Scanning target)", User.Current());
                    break;
                case ScanningTargetType.Workgroup:
                    returnresult = UpdateWorkgroup();
                    AuditLog.Log(1, "Altered 'Scanning target' of type 'Workgroup'. (Scanning target)", User.Current());
                    break;
                case ScanningTargetType.IPRange:
                    returnresult = UpdateIpRange();
                    AuditLog.Log(1, "Altered 'Scanning target' of type 'IP Range'. (Scanning target)", User.Current());
                    break;
                case ScanningTargetType.AssetGroup:
                    // ActEditScanTargetSave is shared by the three tsysAssetGroupScan kinds. The
                    // argument 1, 2 or 3 selects asset group, asset type or report, matching the
                    // order of these cases.
                    returnresult = ActEditScanTargetSave(1);
                    AuditLog.Log(1, "Altered 'Scanning target' of type 'Asset group'. (Scanning target)", User.Current());
                    break;
                case ScanningTargetType.AssetType:
                    returnresult = ActEditScanTargetSave(2);
                    AuditLog.Log(1, "Altered 'Scanning target' of type 'Asset type'. (Scanning target)", User.Current());
                    break;
                case ScanningTargetType.Report:
                    returnresult = ActEditScanTargetSave(3);
                    AuditLog.Log(1, "Altered 'Scanning target' of type 'Report'. (Scanning target)", User.Current());
                    break;
                case ScanningTargetType.WindowsComputer:
                    // GeneralEditIpRange takes 1 for a Windows computer and 2 for an AD computer
                    // path. GeneralEditIpLog below uses the same 1/2 split for the eventlog-only
                    // kinds.
                    returnresult = GeneralEditIpRange(1);
                    AuditLog.Log(1, "Altered 'Scanning target' of type 'Windows computer'. (Scanning target)", User.Current());
                    break;
                case ScanningTargetType.ADComputerPath:
                    returnresult = GeneralEditIpRange(2);
                    AuditLog.Log(1, "Altered 'Scanning target' of type 'Active directory computer path'. (Scanning target)", User.Current());
                    break;
                case ScanningTargetType.ADUserOrGroupPath:
                    returnresult = DelScanTarget2();
                    AuditLog.Log(1, "Altered 'Scanning target' of type 'Active directory user/group path'. (Scanning target)", User.Current());
                    break;
                case ScanningTargetType.WindowsComputerEventlog:
                    returnresult = GeneralEditIpLog(1);
                    AuditLog.Log(1, "Altered 'Scanning target' of type 'Windows computer (eventlog only)'. (Scanning target)", User.Current());
                    break;
                case ScanningTargetType.ADPathEventlog:
                    returnresult = GeneralEditIpLog(2);
                    AuditLog.Log(1, "Altered 'Scanning target' of type 'Active directory path (eventlog only)'. (Scanning target)", User.Current());
                    break;
            }
            aspPage.Response.Write(returnresult.GetJson());
        }

        /// <summary>
        /// Sets the Enabled column of one target row from the table's checkbox. The server comes
        /// from "ScanServer", the row key from "UniqueInfo", and "Enabled" is parsed as an int
        /// before being stored. The audit entry after the switch is written even when TargetName
        /// matches no case and nothing was updated.
        /// </summary>
        private static void ScanningActions() {
            HttpContext context = HttpContext.Current;
            string servername = context.Request["ScanServer"];
            int enabled;
            string uniqueinfo = context.Request["UniqueInfo"];
            enabled = int.Parse(context.Request["Enabled"]);

            // Each case keys the row the same way the loader does: domain name before "|||",
            // workgroup name, "start-end" range, or a schedule or AssetGroupScanID. After the
            // write, the UpdateItem for that table is signalled.
            switch (context.Request["TargetName"].Trim()){
                case "Active Directory Domain":
                    string query1 = "UPDATE tsysASDomains SET Enabled=@p1 WHERE Domainname=@p2 AND servername=@p3";
                    // Only the DNS half of a "name|||netbios" value selects the domain row. The
                    // NetBIOS part is not part of the key.
                    DB.ExecuteNonQuery(query1, DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p2", uniqueinfo.Split(new string[]{"|||"}, StringSplitOptions.None)[0]), DB.NewDBParameter("@p3", servername));
                    UpdateController.Update(UpdateItem.AsDomains);
                    break;
                case "Workgroup":
                    string query2 = "UPDATE tsysASWorkgroups SET Enabled=@p1 WHERE Workgroup=@p2 AND servername=@p3";
                    DB.ExecuteNonQuery(query2, DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p2", uniqueinfo), DB.NewDBParameter("@p3", servername));
                    UpdateController.Update(UpdateItem.AsWorkgroups);
                    break;
                case "IP Range":
                    // The range is split into start and end, and both must match together with the
                    // server name. Input without a dash throws when ipinfo[1] is read.
                    string[] ipinfo = context.Request["UniqueInfo"].Split('-');
                    string query3 = "UPDATE tsysIPScanRanges SET Enabled=@p1 WHERE ipstart = @p2 AND ipend=@p3 AND servername = @p4";
                    DB.ExecuteNonQuery(query3, DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p2", ipinfo[0]), DB.NewDBParameter("@p3", ipinfo[1]), DB.NewDBParameter("@p4", servername));
                    UpdateController.Update(UpdateItem.IpScanRanges);
                    break;
                case "Asset Group":
                case "Asset Type":
                case "Asset Report":
                case "Report":
                    string query4 = "UPDATE tsysAssetGroupScan SET Enabled=@p1 WHERE AssetGroupScanID=@p2 AND servername=@p3";
                    DB.ExecuteNonQuery(query4, DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p2", uniqueinfo), DB.NewDBParameter("@p3", servername));
                    UpdateController.Update(UpdateItem.AssetGroupScan);
                    break;
                case "Windows Computer":
                case "Active Directory Computer Path":
                    string query5 = "UPDATE tsysAdsischedule SET Enabled=@p1 WHERE ScheduleID=@p2 AND servername=@p3";
                    DB.ExecuteNonQuery(query5, DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p2", uniqueinfo), DB.NewDBParameter("@p3", servername));
                    UpdateController.Update(UpdateItem.ScheduledComputerScanning);
                    break;
                case "Active Directory User Path":
                    string query6 = "UPDATE tsysUserSchedule SET Enabled=@p1 WHERE ScheduleID=@p2 AND servername=@p3";
                    DB.ExecuteNonQuery(query6, DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p2", uniqueinfo), DB.NewDBParameter("@p3", servername));
                    UpdateController.Update(UpdateItem.DomainUserScanning);
                    break;
                case "Windows Computer (Eventlog only)":
                case "Active Directory Path (Eventlog only)":
                    string query7 = "UPDATE tsyslogschedule SET Enabled=@p1 WHERE ScheduleID=@p2 AND servername=@p3";
                    DB.ExecuteNonQuery(query7, DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p2", uniqueinfo), DB.NewDBParameter("@p3", servername));
                    UpdateController.Update(UpdateItem.LogSchedule);
                    break;
            }

            AuditLog.Log(1, "Altered 'Enabled' checkbox in Scanning targets table. (Scanning targets)", User.Current());
        }

        /// <summary>
        /// Loads the options choosen for scanning (changes the incoming variables on their reference).
        /// </summary>
        public static void LoadOptions(object sender, EventArgs e, ref DataTable OptionInformations, ref DataTable SiteInformation) {
            // Fills OptionInformations, and for active scanning also SiteInformation, through ref
            // parameters. This happens only on the first request of the page, so postbacks keep
            // the caller's tables as they are. The sender and e arguments are not read.
            Page aspPage = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            // definitions
            string Domain;

            if (!aspPage.IsPostBack) {
                // The "type" field here is a text tag ("IPrange", "AssetGroup", "ActiveScanning"),
                // not the numeric ScanningTargetType used by the other loaders. Any other value,
                // or none, loads nothing.
                string assetType = context.Request["type"];

                // iprange
                if (assetType == "IPrange") {
                    // IprangeID must be an integer string, or int.Parse throws. The
                    // AssetGroupScanID below is passed on as the raw string.
                    int iprangeid = int.Parse(context.Request["IprangeID"]);
                    OptionInformations = DB.ExecuteDataset("SELECT * FROM tsysIPScanRanges WHERE IprangeID=@p1", DB.NewDBParameter("@p1", iprangeid)); //No edit logging needed
                } 

                // filtergroup
                else if (assetType == "AssetGroup") {
                    string AssetGroupScanID = context.Request["AssetGroupScanID"];
                    OptionInformations = DB.ExecuteDataset("SELECT * FROM tsysAssetGroupScan WHERE AssetGroupScanID = @p1", DB.NewDBParameter("@p1", AssetGroupScanID)); //No edit logging needed
                }

                // activescanning
                else if (assetType == "ActiveScanning") {
                    // "Domain" uses the same "dns|||netbios" form as UniqueInfo in
                    // GetAdd_CfActiveScanning. For example, "hq.local|||HQ" filters OUs with
                    // "%dc=hq,dc=local%" and sites with NetbiosName "HQ".
                    Domain = context.Request["Domain"].Split(new string[] { "|||" }, StringSplitOptions.None)[0];
                    OptionInformations = DB.ExecuteDataset("SELECT * FROM tsysASOU WHERE OU like @p1 AND Servername=@p2", DB.NewDBParameter("@p1", "%dc=" + Domain.Split('.')[0] + ",dc=" + Domain.Split('.')[1] + "%"), DB.NewDBParameter("@p2", context.Request["Servername"])); //No edit logging needed
                    SiteInformation = DB.ExecuteDataset("SELECT * FROM tsysASSites WHERE Netbiosname=@p1 AND Servername=@p2", DB.NewDBParameter("@p1", context.Request["Domain"].Split(new string[] { "|||" }, StringSplitOptions.None)[1]), DB.NewDBParameter("@p2", context.Request["Servername"])); //No edit logging needed
                }
            }
        }

        /// <summary>
        /// Enables or disables all scanning in the servername context.
        /// </summary>
        internal static void DisableServerLevelEntries() {
            // Applies one Enabled value to every target row of the server across all seven target
            // tables, with no filter on kind.
            HttpContext context = HttpContext.Current;
            string servername = context.Request["Servername"];
            // The flag depends only on whether "disable" is present. Any value, even an empty one,
            // disables everything, and only its absence enables.
            bool enabled = context.Request["disable"] == null;

            // update enabled for all scanning in the servername context
            string query1 = "UPDATE tsysASDomains SET Enabled=@p1 WHERE servername=@p3";
            DB.ExecuteNonQuery(query1, DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p3", servername));

            string query2 = "UPDATE tsysASWorkgroups SET Enabled=@p1 WHERE servername=@p3";
            DB.ExecuteNonQuery(query2, DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p3", servername));

            string query4 = "UPDATE tsysIPScanRanges SET Enabled=@p1 WHERE  servername = @p4";
            DB.ExecuteNonQuery(query4, DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p4", servername));

            string query5 = "UPDATE tsysAssetGroupScan SET Enabled=@p1 WHERE servername=@p3";
            DB.ExecuteNonQuery(query5, DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p3", servername));

            string query6 = "UPDATE tsysAdsischedule SET Enabled=@p1 WHERE servername=@p3";
            DB.ExecuteNonQuery(query6, DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p3", servername));

            string query7 = "UPDATE tsysUserSchedule SET Enabled=@p1 WHERE servername=@p3";
            DB.ExecuteNonQuery(query7, DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p3", servername));

            string query8 = "UPDATE tsyslogschedule SET Enabled=@p1 WHERE servername=@p3";
            DB.ExecuteNonQuery(query8, DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p3", servername));

            // All seven tables are signalled in one call after every update has run. If an update
            // throws first, no change signal is sent, even for tables already written.
            UpdateController.Update(UpdateItem.AsDomains, UpdateItem.AsWorkgroups, UpdateItem.IpScanRanges, UpdateItem.AssetGroupScan, UpdateItem.ScheduledComputerScanning, UpdateItem.DomainUserScanning, UpdateItem.LogSchedule);
        }
    }
}
