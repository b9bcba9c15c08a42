/*
 * Dispatches the scanning-server configuration page's requests by their "action" value to handlers
 * that read HttpContext.Current.Request, change the scanning tables through DB, and then call
 * UpdateController.Update with the matching UpdateItem. First (non-postback) requests mostly run
 * immediate commands or fill the ref DataTables and DataRows passed in by the page, while
 * postbacks store submitted forms. Some handlers answer the browser directly by writing a
 * JsReturnObject as JSON, with Error and Emsg set on failure and HTML-encoded table cells in
 * AddedRows on success; others return the JsReturnObject for the caller to serialize. Exceptions
 * other than CustomException are written to the error log file before their message is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.DirectoryServices;
using System.Linq;
using System.Net.Security;
using System.Web;

using GARTATRO.CF;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;

namespace GARTATRO.CF
{
    public static partial class ScanningServerActions
    {
        /// <summary>
        /// Runs at most one handler per request, and the same action name can do different work
        /// depending on IsPostBack: "actEditScanTarget" loads the target into the ref rows and
        /// tables on the first request and calls SaveScanningTarget on postback. The ref parameters
        /// are filled only by the handlers that receive them. For an action that is not listed in
        /// the active branch, they keep the values they were passed and nothing runs.
        /// </summary>
        public static void Load(ref DataTable assettypes, ref DataTable assetGroups, ref DataTable reports,
            ref DataRow CurrentInformation, ref DataTable OUFilters, ref DataTable SiteFilters,
            ref DataRow CurrentDomainController)
        {
            // The handler is cast to Page only to read IsPostBack. A request served by a handler
            // that is not a Page makes this cast throw InvalidCastException.
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            // The Request indexer searches the query string, form, cookies and server variables in
            // turn, so the action can come from the URL or from a posted field. A missing value
            // gives null, which matches no case.
            string action = context.Request["action"];

            // These are first requests: commands started from links or AJAX calls, and loading of
            // data for add and edit forms.
            if (!page.IsPostBack)
            {
                switch (action)
                {
                    case "editASsettings":
                        SaveOption();
                        break;
                    case "scanAllIpranges":
                        GeneralDelExcludeComputer();
                        break;
                    case "scanschedulenow":
                        ScanSchedule();
                        break;
                    case "scanmethodsstatus":
                        GetScanningTargets();
                        break;
                    case "delserver":
                        AsDelServer();
                        break;
                    case "rescanfailedwarranties":
                        Asrescanfailedwarranties();
                        break;
                    case "rescanallwarranties":
                        Asrescanallwarranties();
                        break;
                    case "exectext":
                        QueueBatch();
                        break;
                    case "addassetgroup":
                        // Fills all three ref tables, the same as for actaddscanningtarget.
                        PopulateDropDownLists(ref assettypes, ref assetGroups, ref reports);
                        break;
                    case "enableallassetgroups":
                        DisableScan();
                        break;
                    case "addtypeexclusion":
                        // Only assettypes is filled here; assetGroups and reports keep their
                        // passed values.
                        PopulateDropDownLists(ref assettypes);
                        break;
                    case "delExcludedType":
                        RemoveExclusion();
                        break;
                    case "getscantime":
                        GetTimeInSec();
                        break;
                    case "acteditexclusion":
                        PopulateDropDownLists(ref assettypes);
                        break;
                    case "actaddscanningtarget":
                        PopulateDropDownLists(ref assettypes, ref assetGroups, ref reports);
                        break;
                    case "actDelScanTarget":
                        DeleteScanningTarget();
                        break;
                    case "actEditScanTarget":
                        // This is the only case that fills CurrentInformation, OUFilters and
                        // SiteFilters as well as the three lookup tables.
                        GetAdd_CfActiveScanning(ref assettypes, ref assetGroups, ref reports, ref CurrentInformation, ref OUFilters, ref SiteFilters);
                        break;
                    case "CHKactaddscanningtarget":
                        ScanningActions();
                        break;
                    case "enableallscanningtargets":
                        DisableServerLevelEntries();
                        break;
                    case "scantargetnow":
                        ScanningServerCommands();
                        break;
                    case "scanactivescanning":
                        EventsIgnoreUploadScanServer();
                        break;
                    case "scanworkgroup":
                        ASWorkgroupIgnoreUploadScanServer();
                        break;
                    case "scaniprange":
                        IPScanRangesUploadScanServer();
                        break;
                    case "scanassetgroup":
                        AssetGroupHostsUploadScanServer();
                        break;
                    case "scanassettype":
                        AssetGroupDomainUsersUploadScanServer();
                        break;
                    case "scanassetreport":
                        AssetGroupSNMPUploadScanServer();
                        break;
                    case "scanwindowscomputer":
                        ADSISettingUploadScanServer();
                        break;
                    case "scancomputerpath":
                        ADSIQuickKeywordSearchUploadScanServer();
                        break;
                    case "scanuserpath":
                        DomainUserUploadScanServer();
                        break;
                    case "scaneventlogcomputer":
                        WindowsEventLogsUploadScanServer();
                        break;
                    case "scaneventlogpath":
                        ApplicationSecurityLogsUploadScanServer();
                        break;
                    case "scantimerange":
                        GetNeededTimeSingleIP();
                        break;
                    case "getsubnettime":
                        GetNeededTimeCck();
                        break;
                    case "delPrefDomainController":
                        DeletePreferredDomainController();
                        break;
                    case "EditPreferredDomainController":
                        // This is the only case that fills CurrentDomainController. A postback
                        // with the same action saves it through SavePreferredDomainController.
                        GetPreferredDomainController(ref CurrentDomainController);
                        break;
                    case "enableDCasScanningTarget":
                        EnableDCasScanningTarget();
                        break;
                }
            }
            else
            {
                // These are postbacks, which store submitted forms. Adding and editing a preferred
                // domain controller share one save routine.
                switch (action)
                {
                    case "ipexcludeadd":
                        AddIpExclusion();
                        break;
                    case "frmaddexclusion":
                        Frmaddexclusion();
                        break;
                    case "addscanningtext":
                        UploadScanningText();
                        break;
                    case "addDomainExclusion":
                        AddDomainExclusion();
                        break;
                    case "addtypeexclusion":
                        AddTypeExclusion();
                        break;
                    case "loadimportranges":
                        ImportIPrange();
                        break;
                    case "acteditexclusion":
                        AddExclusion();
                        break;
                    case "actaddscanningtarget":
                        AddScanningTarget();
                        break;
                    case "delExclude":
                        DeleteExclusion();
                        break;
                    case "actEditScanTarget":
                        SaveScanningTarget();
                        break;
                    case "AddPreferredDomainController":
                        SavePreferredDomainController();
                        break;
                    case "EditPreferredDomainController":
                        SavePreferredDomainController();
                        break;
                    case "changeExclusionServers":
                        SaveExclusionScanServers();
                        break;
                }
            }
        }

        /// <summary>
        /// Queues each asset whose tblAssetCustom.State is 1 for a warranty lookup by inserting one
        /// tsysWarrantyQueue row per AssetID, stamped with getdate(). The INSERT names no columns,
        /// so the values must match the table's column order.
        /// </summary>
        private static void Asrescanallwarranties()
        {
            var ds =
                DB.ExecuteDataset(
                    "SELECT  tblAssets.AssetID " +
                    "FROM   tblAssets INNER JOIN " +
                    "tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID " +
                    "WHERE (tblAssetCustom.State = 1)");
            foreach (DataRow dataRow in ds.Rows)
            {
                // Any exception from a single insert is swallowed, so the remaining assets are
                // still queued. The caller is not told which inserts failed.
                try
                {
                    DB.ExecuteNonQuery("INSERT INTO tsysWarrantyQueue VALUES(@AssetID, getdate())",
                        DB.NewDBParameter("@AssetID", dataRow["AssetID"]));
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Queues assets the same way as Asrescanallwarranties, but the extra inner join limits
        /// them to active assets that have a tblWarranty row with a NULL LastWarrantySuccess.
        /// Assets with no tblWarranty row at all are not queued.
        /// </summary>
        private static void Asrescanfailedwarranties()
        {
            var ds =
                DB.ExecuteDataset(
                    "SELECT tblAssets.AssetID " +
                    "FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID "
                    + "INNER JOIN tblWarranty ON tblAssets.AssetID = tblWarranty.AssetId "
                    +"WHERE (tblAssetCustom.State = 1) "+
                    "AND (tblWarranty.LastWarrantySuccess IS NULL)");
            foreach (DataRow dataRow in ds.Rows)
            {
                try
                {
                    DB.ExecuteNonQuery("INSERT INTO tsysWarrantyQueue VALUES(@AssetID, getdate())",
                        DB.NewDBParameter("@AssetID", dataRow["AssetID"]));
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Deletes the scanning server named in Request["server"]. A JsReturnObject is written as
        /// JSON on both success and failure, so the caller always gets a response body.
        /// </summary>
        private static void AsDelServer()
        {
            HttpContext context = HttpContext.Current;

            var returnObject = new JsReturnObject();
            try
            {
                var pServer = context.Request["server"];
                var sqlString= "SELECT mailserver FROM tsysASServers WHERE mailserver = 1 AND  Servername = @p1";
                // A server flagged as the helpdesk mail server (mailserver = 1) is refused before
                // anything is deleted. The CustomException message contains an HTML link to the
                // helpdesk email configuration and is not logged to file.
                if(DB.ExecuteDataset(sqlString, DB.NewDBParameter("@p1", pServer)).Rows.Count>0)
                {
                    throw new Exceptions.CustomException("Cannot remove the helpdesk mailserver. <br/>You can change this setting <a href=\"" + General.PathPrefix() + "configuration/HelpdeskEmail/\">here</a>.", "");
                }
                // Rows are matched on Servername exactly. A name that matches no row deletes
                // nothing, but the audit entry and the update signal still follow.
                var sSql2 = "DELETE FROM tsysASServers WHERE Servername=@p1";
                DB.ExecuteNonQuery(sSql2, DB.NewDBParameter("@p1", pServer));
                // The audit entry is written only after the delete succeeds. UpdateItem.AsServers
                // then signals that the server list changed.
                AuditLog.Log(3, "Deleted Scanning server. (Scanning targets)" , pServer, User.Current());
                UpdateController.Update(UpdateItem.AsServers);
            }
            catch (Exception ex)
            {
                // CustomException carries a message meant for the user, so only other exception
                // types are logged to file. In both cases the message goes back in Emsg, and the
                // posted UniqueInfo is echoed back HTML-encoded as the only added row.
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }

                returnObject.Error = true;
                returnObject.Emsg = ex.Message;
                returnObject.AddedRows.Add(new[] { HttpUtility.HtmlEncode(context.Request["UniqueInfo"]) });
            }

            context.Response.Write(returnObject.GetJson());
        }

        /// <summary>
        /// Enables or disables every IP scan range of one scanning server in one statement. The
        /// ranges are disabled only when the "disable" value equals "disable" exactly; any other
        /// value, including a missing one, enables them.
        /// </summary>
        private static void SetIpRangesEnabled()
        {
            HttpContext context = HttpContext.Current;
            // UrlDecode is applied to a value that ASP.NET has already decoded from the request.
            var Sservername = HttpUtility.UrlDecode(context.Request["servername"]);

            if (context.Request["disable"] == "disable")
            {
                DB.ExecuteDataset("UPDATE tsysIPScanRanges SET Enabled=0 WHERE Servername=@server", DB.NewDBParameter("@server", Sservername));
            }
            else
            {
                DB.ExecuteDataset("UPDATE tsysIPScanRanges SET Enabled=1 WHERE Servername=@server", DB.NewDBParameter("@server", Sservername));
            }

            // The change is signalled whichever branch ran, even when no row matched the server
            // name.
            UpdateController.Update(UpdateItem.IpScanRanges);
        }

        /// <summary>
        /// Updates an existing Active Directory user-path schedule, the tsysUserSchedule row whose
        /// ScheduleID is the posted UniqueInfo, from the submitted form. It returns a
        /// JsReturnObject for the caller to serialize.
        /// </summary>
        private static JsReturnObject DelScanTarget2()
        {
            HttpContext context = HttpContext.Current;
            var returnObject = new JsReturnObject();
            try
            {
                // A checkbox counts as ticked only when its value is "on", which browsers post for
                // a checked box that has no value attribute. An unchecked box is not posted at all
                // and so becomes 0.
                int Chkday1 = (context.Request["chkDay1"] == "on") ? 1 : 0;
                int Chkday2 = (context.Request["chkDay2"] == "on") ? 1 : 0;
                int Chkday3 = (context.Request["chkDay3"] == "on") ? 1 : 0;
                int Chkday4 = (context.Request["chkDay4"] == "on") ? 1 : 0;
                int Chkday5 = (context.Request["chkDay5"] == "on") ? 1 : 0;
                int Chkday6 = (context.Request["chkDay6"] == "on") ? 1 : 0;
                int Chkday7 = context.Request["chkDay7"] == "on" ? 1 : 0;

                // The times are stored as the raw posted strings. Time1 to Time7 go to Day1time to
                // Day7time, following the field names from Mon to Sun.
                String Time1 = context.Request["txtMon"];
                String Time2 = context.Request["txtTue"];
                String Time3 = context.Request["txtWed"];
                String Time4 = context.Request["txtThu"];
                String Time5 = context.Request["txtFri"];
                String Time6 = context.Request["txtSat"];
                String Time7 = context.Request["txtSun"];

                int enabled = context.Request["Enabled"] == "on" ? 1 : 0;
                String Description = context.Request["Description"];
                // SplitTrimAndJoin receives the comma, the "dc", "ou" and "cn" prefixes, and "="
                // as tokens. Its result is stored as Scantarget and is also shown in the returned
                // row.
                string Adsipath = Utils.SplitTrimAndJoin(context.Request["Adsi"], new List<string>() {",","dc", "ou", "cn", "=" });
                String Domain = context.Request["Netbiosdomain"];
                // Int32.Parse throws when UniqueInfo is missing or not numeric. The catch then
                // reports that message and echoes the raw UniqueInfo back.
                var scheduleId = Int32.Parse(context.Request["UniqueInfo"]);

                string sSql =
                    "UPDATE tsysUserSchedule SET " + 
                    "Scantarget=@target, " +
                    "Netbiosdomain=@domain, " +
                    "enabled=@p5,  " +
                    "Description=@p6, " +
                    "Day1 = @p7, Day2 = @p8, Day3 = @p9, Day4 = @p10, Day5 =@p11, Day6 =@p12, Day7 = @p13, " +
                    "Day1time = @p14, Day2time = @p15, Day3time = @p16, Day4time = @p17, Day5time = @p18, Day6time = @p19, Day7time =@p20 " +
                    "WHERE ScheduleID=@id";

                // An UPDATE whose ScheduleID matches no row changes nothing, yet the method still
                // reports success with the posted values.
                DB.ExecuteNonQuery(sSql,

                    DB.NewDBParameter("@id", scheduleId),
                    DB.NewDBParameter("@target", Adsipath),
                    DB.NewDBParameter("@domain", Domain),
                    DB.NewDBParameter("@p3", Adsipath),
                    DB.NewDBParameter("@p5", enabled),
                    DB.NewDBParameter("@p6", Description),
                    DB.NewDBParameter("@p7", Chkday1),
                    DB.NewDBParameter("@p8", Chkday2),
                    DB.NewDBParameter("@p9", Chkday3),
                    DB.NewDBParameter("@p10", Chkday4),
                    DB.NewDBParameter("@p11", Chkday5),
                    DB.NewDBParameter("@p12", Chkday6),
                    DB.NewDBParameter("@p13", Chkday7),
                    DB.NewDBParameter("@p14", Time1),
                    DB.NewDBParameter("@p15", Time2),
                    DB.NewDBParameter("@p16", Time3),
                    DB.NewDBParameter("@p17", Time4),
                    DB.NewDBParameter("@p18", Time5),
                    DB.NewDBParameter("@p19", Time6),
                    DB.NewDBParameter("@p20", Time7));

                UpdateController.Update(UpdateItem.DomainUserScanning);
                // The returned cells are the path followed by the upper-cased domain in brackets,
                // the description, the schedule id, an empty cell and the enabled flag as "1" or
                // "0". For example, domain "corp" with enabled ticked ends the first cell with
                // "(CORP)" and makes the last cell "1".
                returnObject.AddedRows.Add(new[]
                {
                    HttpUtility.HtmlEncode(Adsipath + "(" + Domain.ToUpper() + ")"),
                    HttpUtility.HtmlEncode(Description),
                    scheduleId.ToString(),
                    "",
                    enabled.ToString()
                });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }

                returnObject.Error = true;
                returnObject.Emsg = ex.Message;
                returnObject.AddedRows.Add(new[] {HttpUtility.HtmlEncode(context.Request["UniqueInfo"])});
            }
            return returnObject;
        }

        /// <summary>
        /// Sets the ScanNow flag to '1' on the user schedule whose ScheduleID is Request["id"].
        /// Nothing here starts a scan directly; the code only stores the flag and signals
        /// DomainUserScanning.
        /// </summary>
        private static void ScanUserScheduleNow()
        {
            HttpContext context = HttpContext.Current;
            var id = Int32.Parse(context.Request["id"]);
            DB.ExecuteNonQuery("UPDATE tsysUserSchedule SET ScanNow='1' WHERE ScheduleID=@id",
                DB.NewDBParameter("@id", id));
            UpdateController.Update(UpdateItem.DomainUserScanning);
        }
        /// <summary>
        /// Sets the same ScanNow flag, but on tsysAdsischedule, and signals
        /// ScheduledComputerScanning. Load reaches it through "scanschedulenow". A missing or
        /// non-numeric id makes Int32.Parse throw, and nothing here catches it.
        /// </summary>
        private static void ScanSchedule()
        {
            HttpContext context = HttpContext.Current;
            var id = Int32.Parse(context.Request["id"]);
            DB.ExecuteNonQuery("UPDATE tsysAdsischedule SET ScanNow='1' WHERE ScheduleID=@id",
                DB.NewDBParameter("@id", id));
            UpdateController.Update(UpdateItem.ScheduledComputerScanning);
        }

        /// <summary>
        /// Uses the context passed in by the caller rather than HttpContext.Current. A missing
        /// UniqueInfo throws in Int32.Parse before anything is deleted, and an id that matches no
        /// row deletes nothing.
        /// </summary>
        private static void DeleteUserSchedule(HttpContext context)
        {
            var id = Int32.Parse(context.Request["UniqueInfo"]);
            DB.ExecuteNonQuery("DELETE tsysUserSchedule WHERE ScheduleID=@id",
                DB.NewDBParameter("@id", id));
            UpdateController.Update(UpdateItem.DomainUserScanning);
        }

        /// <summary>
        /// Creates a new Active Directory user-path scanning target. It requires at least one
        /// ticked weekday, verifies the posted checksum, inserts a tsysUserSchedule row, and
        /// returns the HTML cells for the new grid row.
        /// </summary>
        private static JsReturnObject EditScanTargetActions()
        {
            HttpContext context = HttpContext.Current;
            var returnObject = new JsReturnObject();
            string[] rows;
            try
            {
                var servername = HttpUtility.UrlDecode(context.Request["Servername"]);
                var adsi = context.Request["Adsi"];
                var domnetbios = context.Request["DomNetbios"];
                var enabled = (context.Request["enabledcheck"] == "on") ? 1 : 0;
                var mon = context.Request["chMon"] == "on" ? 1 : 0;
                var tue = context.Request["chTue"] == "on" ? 1 : 0;
                var wed = context.Request["chWed"] == "on" ? 1 : 0;
                var thu = context.Request["chThu"] == "on" ? 1 : 0;
                var fri = context.Request["chFri"] == "on" ? 1 : 0;
                var sat = context.Request["chSat"] == "on" ? 1 : 0;
                var sun = context.Request["chSun"] == "on" ? 1 : 0;

                // For example, ticking only chMon and chFri gives 1+0+0+0+1+0+0 = 2, so the insert
                // goes ahead. With no day ticked the sum is 0, and this message reaches the user
                // through Emsg.
                if (mon + tue + wed + thu + fri + sat + sun == 0)
                {
                    throw new Exception("No schedule has been defined. \n Please enter a valid schedule.");
                }
                var monTxt = context.Request["txtMon"];
                var tueTxt = context.Request["txtTue"];
                var wedTxt = context.Request["txtWed"];
                var thuTxt = context.Request["txtThu"];
                var friTxt = context.Request["txtFri"];
                var satTxt = context.Request["txtSat"];
                var sunTxt = context.Request["txtSun"];

                var description = context.Request["Description"];
                // The checksum covers the raw Adsi value, the domain and the seven time strings
                // joined in that order, before adsi is rewritten. If it does not validate, nothing
                // is inserted and the returned object has no error and no row.
                if (General.ValidChecksum(context.Request["chksm"], adsi + domnetbios + monTxt + tueTxt + wedTxt + thuTxt + friTxt + satTxt + sunTxt))
                                {
                adsi = Utils.SplitTrimAndJoin(adsi, new List<string>() { ",","dc", "ou", "cn", "=" });
                // The VALUES list and the parameters below use the same names, so Day1 to Day7
                // receive mon to sun and Day1time to Day7time receive the seven time strings.
                // Netbiosdomain takes @p4.
                var sql = "INSERT INTO tsysUserSchedule(Servername,Scantarget,Netbiosdomain,Enabled,Day1,Day2,Day3,Day4,Day5,Day6,Day7,Day1time,Day2time,Day3time,Day4time,Day5time,Day6time,Day7time,Description) VALUES(@p1,@p2,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16,@p17,@p18,@p19,@p20)";
                int id;
                // ExecuteInsert returns the new row's key in id. The scan-now, schedule and edit
                // links and the third cell below all need that key.
                DB.ExecuteInsert(sql, out id,
                    DB.NewDBParameter("@p1", servername),
                    DB.NewDBParameter("@p2", adsi),
                    DB.NewDBParameter("@p4", domnetbios),
                    DB.NewDBParameter("@p5", enabled),
                    DB.NewDBParameter("@p6", mon),
                    DB.NewDBParameter("@p7", tue),
                    DB.NewDBParameter("@p8", wed),
                    DB.NewDBParameter("@p9", thu),
                    DB.NewDBParameter("@p10", fri),
                    DB.NewDBParameter("@p11", sat),
                    DB.NewDBParameter("@p12", sun),
                    DB.NewDBParameter("@p13", monTxt),
                    DB.NewDBParameter("@p14", tueTxt),
                    DB.NewDBParameter("@p15", wedTxt),
                    DB.NewDBParameter("@p16", thuTxt),
                    DB.NewDBParameter("@p17", friTxt),
                    DB.NewDBParameter("@p18", satTxt),
                    DB.NewDBParameter("@p19", sunTxt),
                    DB.NewDBParameter("@p20", description));
                UpdateController.Update(UpdateItem.DomainUserScanning);


                // The cells are in column order: a scan-now link (marked disabled when the target
                // is disabled), the server name, the id, an enabled checkbox whose state comes
                // from checked1, a user icon, the type label, the path with domain, the
                // description, and a show-schedule link. These are followed by two empty cells, an
                // edit link, a delete link and a trailing empty cell. The server name is
                // URL-encoded inside links and HTML-encoded where it is shown as text.
                rows = new[]
                {
                    "<a href='ScanningServerActions.aspx?action=scantargetnow&amp;type=9&amp;UniqueInfo=" + id +
                    "&amp;Servername=" + HttpUtility.UrlEncode(servername) + "' " +
                    ((enabled == 0) ? "disabled='disabled'" : "") +
                    " class='btn scannow scanbtn'><img alt='' src='" + General.PathPrefix() + "images/scannow.png' align='absbottom' width='10' height='10' style='padding-top: 2px;'" +
                    ">&nbsp;Scan now</a>",
                    HttpUtility.HtmlEncode(servername),
                    id.ToString(),
                    "<input type='checkbox' class='checkenabled aduserpathscanningenabled' name='chkEnabled' "+checked1(enabled)+" title='Enabled'/>",
                    "<img src='" +
                    General.PathPrefix() + "images/user.png' width='16' height='16'>",
                    "Active Directory User Path",
                    HttpUtility.HtmlEncode(adsi + "(" + domnetbios + ")"),
                    HttpUtility.HtmlEncode(description),
                    "<a href='ShowSchedule.aspx?type=userschedule&amp;servername=" +
                    HttpUtility.UrlEncode(servername) + "&amp;ScheduleID=" + id +
                    "' class='ShowIPSchedule showdetails'><img width='9' height='9' src='" +
                    General.PathPrefix() + "images/expand.gif'>Show schedule</a>",
                    "",
                    "",
                    "<a href='ScanningServerActions.aspx?action=actEditScanTarget&amp;type=9&UniqueInfo=" + id + "&amp;Servername="
                    + HttpUtility.UrlEncode(servername) + "' class='actEditScanTarget' class='table-action-editlink AddForm'><img src='" +
                    General.PathPrefix() + "images/edit.png'/></a>",
                    "<a class='actDelScanTarget' href='#' rel='actDelScanTarget'><img src='" + General.PathPrefix() + "images/delete16.png'></a>",
                    ""
                };
                returnObject.AddedRows.Add(rows);

                // The audit text records the rewritten adsi value, because adsi was reassigned
                // after the checksum check.
                AuditLog.Log(2, "Added Scanning target of type 'Active directory user / group path' with Adsi path '" + adsi +
                       "' and domain '" + domnetbios + "'. (Scanning targets)" , User.Current());
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }

                returnObject.Error = true;
                returnObject.Emsg = ex.Message;
                // On failure, the posted originalvalue (not UniqueInfo) is echoed back
                // HTML-encoded.
                returnObject.AddedRows.Add(new[] {HttpUtility.HtmlEncode(context.Request["originalvalue"])});
            }

            return returnObject;
        }

        /// <summary>
        /// Adds an asset name to the do-not-scan list (TsysDonotscan) for one scanning server, or
        /// for every server in tsysASServers when isGlobal is "true". The JsReturnObject is written
        /// as JSON to the page response. The isGlobal comparison is case-sensitive, so "True" takes
        /// the single-server path.
        /// </summary>
        private static void Frmaddexclusion()
        {
            var page = (System.Web.UI.Page) HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            var returnObject = new JsReturnObject();
            var Msg = "";
            try
            {
                string Sexclusion = context.Request["exclude"];
                string comment = context.Request["comment"];
                var servername = context.Request["servername"];
                bool isGlobal = context.Request["isGlobal"] == "true";

                // exists is computed for the posted servername before any validation. It decides
                // the single-server insert, and in global mode it also decides whether a row is
                // returned to the client.
                var existsSql = "SELECT AssetName FROM TsysDonotscan WHERE Servername = @ServerName AND Assetname=@Assetname";
                var exists =
                    DB.ExecuteScalar(existsSql, DB.NewDBParameter("@ServerName", servername),
                    DB.NewDBParameter("@Assetname", Sexclusion)) != null;

                // Names containing a backslash, =, :, ;, a double quote, <, > or a comma are
                // rejected before anything is written. A missing exclude value makes Contains
                // throw, and the catch reports that exception.
                if (Sexclusion.Contains('\\') || Sexclusion.Contains('=') || Sexclusion.Contains(':') || Sexclusion.Contains(';') || Sexclusion.Contains('"') || Sexclusion.Contains('<') || Sexclusion.Contains('>') || Sexclusion.Contains(','))
                {
                    throw new Exception("'\\ = | : ; \" < > ,' are not allowed in the assetname. ");
                }

                // An insert happens only when the checksum over the asset name validates.
                // Otherwise the response carries neither an error nor a row.
                if (General.ValidChecksum(context.Request["chksm"], Sexclusion))
                {
                if (isGlobal)
                {
                    // In global mode, each scanning server gets its own TsysDonotscan row unless
                    // it already has one for this name. count tracks how many servers already had
                    // the name.
                    var dataTable = DB.ExecuteDataset("SELECT ServerName FROM tsysASServers");
                    int count = 0;
                    foreach (DataRow row in dataTable.Rows)
                    {
                        var alreadyExistsSql =
                            "SELECT AssetName FROM TsysDonotscan WHERE Servername = @ServerName AND Assetname=@Assetname";
                        var alreadyExists =
                            DB.ExecuteScalar(alreadyExistsSql,
                                DB.NewDBParameter("@ServerName", row["ServerName"].ToString()),
                                DB.NewDBParameter("@Assetname", Sexclusion)) != null;

                        if (!alreadyExists)
                        {
                            var sql = "INSERT INTO TsysDonotscan(AssetName, Comment, ServerName) VALUES(@p1, @p2,@p3)";
                            DB.ExecuteNonQuery(sql,
                                DB.NewDBParameter("@p1", Sexclusion),
                                DB.NewDBParameter("@p2", comment),
                                DB.NewDBParameter("@p3", row["ServerName"]));
                            UpdateController.Update(UpdateItem.DoNotScan);
                        }
                        else
                        {
                            count++;
                        }
                    }

                    // For example, with three servers where two already have the name, count is 2,
                    // which matches neither the one-server case nor all 3, so Msg stays empty and
                    // the call reports success. With all 3 already excluded, the all-servers
                    // message is returned as an error.
                    if (count > 0)
                    {
                        if (dataTable.Rows.Count == 1)
                        {
                            Msg = "This computer is already excluded.";
                        }
                        else if (dataTable.Rows.Count > 1 && dataTable.Rows.Count == count)
                        {
                            Msg = "This computer is already exluded in all scanservers.";
                        }
                    }
                }
                else if (!exists)
                {
                    var sql = "INSERT INTO TsysDonotscan(AssetName, Comment, ServerName) VALUES(@p1, @p2,@p3)";
                    DB.ExecuteNonQuery(sql,
                        DB.NewDBParameter("@p1", Sexclusion),
                        DB.NewDBParameter("@p2", comment),
                        DB.NewDBParameter("@p3", servername));
                    UpdateController.Update(UpdateItem.DoNotScan);
                }
                else
                {
                    Msg = "This computer is already excluded.";
                }

                // An empty Msg means success. A row is returned only when the name was not yet
                // excluded on the posted servername. In global mode, a posted server that already
                // had the name therefore gives success without a row.
                if (string.IsNullOrEmpty(Msg))
                {
                    UpdateController.Update(UpdateItem.DoNotScan);
                    if (!exists)
                    {
                        var row = new[]
                        {
                            HttpUtility.HtmlEncode(Sexclusion),
                            HttpUtility.HtmlEncode(comment)
                        };
                        returnObject.AddedRows.Add(row);
                        }
                }
                else
                {
                    returnObject.Error = true;
                    returnObject.Emsg = Msg;
                }
                }
            }
            catch (Exception ex)
            {
                // Handles errors as the other handlers do: only non-CustomException errors are
                // logged to file, and the originalvalue is echoed back.
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }

                returnObject.Error = true;
                returnObject.Emsg = ex.Message;
                returnObject.AddedRows.Add(new[] {HttpUtility.HtmlEncode(context.Request["originalvalue"])});
            }


            page.Response.Write(returnObject.GetJson());
        }

        /// <summary>
        /// Removes one do-not-scan entry. The value posted as AssetID is matched against the
        /// AssetName column, which Frmaddexclusion fills with the typed name, so the client must
        /// send the asset name under that key.
        /// </summary>
        private static void DelExcludedAsset()
        {
            HttpContext context = HttpContext.Current;
            var AssetID = context.Request["AssetID"];
            var ServerName = context.Request["ServerName"];

            // Only the row for the given ServerName is deleted. The same name stays excluded on
            // every other scanning server.
            var sql = "DELETE FROM TsysDonotscan WHERE AssetName=@p1 AND Servername=@Servername";
            DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", AssetID),
                DB.NewDBParameter("@Servername", ServerName));
            UpdateController.Update(UpdateItem.DoNotScan);
        }
    }
}
