/*
 * Flags scan schedules to run immediately by setting ScanNow=1 on rows in the schedule tables that
 * belong to the server named by the Servername request value. Each path then calls
 * UpdateController.Update with the UpdateItem for the table it changed, and only once the UPDATE
 * has returned without throwing. ScanningServerCommands flags one schedule, chosen by the "type"
 * request value and identified by UniqueInfo, and writes nothing to the response. The other
 * methods flag every enabled schedule of one kind on that server and write a JSON result object to
 * the response. All of them read from HttpContext.Current, so they only work while a request is
 * being handled.
 */
using System;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;
using GARTATRO.WS;
using Exclude = GARTATRO.WS.Exclude;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using System.Management;
using System.DirectoryServices;
using System.Drawing.Imaging;

namespace GARTATRO.CF
{
    public static partial class ScanningServerActions
    {

        #region ADScan

        /// <summary>
        /// Picks the schedule table from the "type" value and matches one row by server name plus
        /// UniqueInfo. A request without a type value throws before any branch runs, and a type
        /// outside "1" to "11" matches no case, so nothing is changed. No exception is caught here,
        /// so parse or database errors reach the caller, and the UpdateController call is skipped.
        /// </summary>
        internal static void ScanningServerCommands()
        {
            var context = HttpContext.Current;

            // The values are compared as exact strings, so "01" or " 1" fall through every case.
            switch (context.Request["type"].ToString())
            {
                case "1"://command=setscheduleforimmediateexecution&type=1&Servername=server1&UniqueInfo=domainname
                    //Sets a domain schedule to run immediately
                    string scheduleservername = context.Request["Servername"];
                    string scheduleuniqueinfo = context.Request["UniqueInfo"];
                    string query5 = "UPDATE tsysASDomains SET ScanNow=1 WHERE servername = @p1 AND Domainname=@p2";
                    // Only the text before the first "|||" is used as the domain name, so
                    // "corp|||extra" matches Domainname "corp". Text without the separator is used
                    // whole, and because StringSplitOptions.None keeps empty entries, "|||extra"
                    // gives an empty domain name that can match no real row.
                    DB.ExecuteNonQuery(query5, DB.NewDBParameter("@p1", scheduleservername), DB.NewDBParameter("@p2", scheduleuniqueinfo.Split(new[] { "|||" }, StringSplitOptions.None)[0]));
                    UpdateController.Update(UpdateItem.AsDomains);
                    break;
                case "2":
                    // Sets a workgroup schedule to run immediately
                    string scheduleservername2 = context.Request["Servername"];
                    string scheduleuniqueinfo2 = context.Request["UniqueInfo"];
                    string query6 = "UPDATE tsysASWorkgroups SET ScanNow=1 WHERE servername = @p1 AND Workgroup=@p2";
                    // The workgroup name in UniqueInfo is used exactly as given, with no
                    // splitting.
                    DB.ExecuteNonQuery(query6, DB.NewDBParameter("@p1", scheduleservername2), DB.NewDBParameter("@p2", scheduleuniqueinfo2));
                    UpdateController.Update(UpdateItem.AsWorkgroups);
                    break;
                case "3":
                    // Sets an IP range schedule to run immediately
                    string scheduleservername3 = context.Request["Servername"];
                    string scheduleuniqueinfo3 = context.Request["UniqueInfo"];// 192.168.0.1-192.168.9.255
                    string[] sUniqueinfo3Split = scheduleuniqueinfo3.Split('-');
                    string query7 = "UPDATE tsysIPScanRanges SET ScanNow=1 WHERE servername = @p1 AND Ipstart=@p2 AND Ipend=@p3";
                    // Both addresses are matched as the raw split strings, so they must be written
                    // exactly as stored. Text without a hyphen has only one part, and reading
                    // index 1 then throws IndexOutOfRangeException. Any text after a second hyphen
                    // is ignored.
                    DB.ExecuteNonQuery(query7, DB.NewDBParameter("@p1", scheduleservername3), DB.NewDBParameter("@p2", sUniqueinfo3Split[0]), DB.NewDBParameter("@p3", sUniqueinfo3Split[1]));
                    UpdateController.Update(UpdateItem.IpScanRanges);
                    break;
                case "4":
                    // Sets an asset group schedule to run immediately
                    string scheduleservername4 = context.Request["Servername"];
                    string scheduleuniqueinfo4 = context.Request["UniqueInfo"];
                    string query8 = "UPDATE tsysAssetGroupScan SET ScanNow=1 WHERE Servername = @p1 AND AssetGroupScanID=@p2 ";
                    // UniqueInfo must be integer text: "12" becomes 12, while non-numeric text
                    // throws FormatException and a missing value throws ArgumentNullException,
                    // both before the query runs.
                    DB.ExecuteNonQuery(query8, DB.NewDBParameter("@p1", scheduleservername4), DB.NewDBParameter("@p2", Int32.Parse(scheduleuniqueinfo4)));
                    UpdateController.Update(UpdateItem.AssetGroupScan);
                    break;
                case "5":
                    // Sets assetgroup domain users schedule to run immediately
                    string scheduleservername5 = context.Request["Servername"];
                    string scheduleuniqueinfo5 = context.Request["UniqueInfo"];
                    string query9 = "UPDATE tsysAssetGroupScan SET ScanNow=1 WHERE Servername = @p1 AND AssetGroupScanID=@p2 ";
                    // The query is the same as in type 4. The row is found by AssetGroupScanID
                    // alone, so the scan kind is not checked against the Type column.
                    DB.ExecuteNonQuery(query9, DB.NewDBParameter("@p1", scheduleservername5), DB.NewDBParameter("@p2", Int32.Parse(scheduleuniqueinfo5)));
                    UpdateController.Update(UpdateItem.AssetGroupScan);
                    break;
                case "6":
                    // Sets assetgroup snmp schedule to run immediately
                    string scheduleservername6 = context.Request["Servername"];
                    string scheduleuniqueinfo6 = context.Request["UniqueInfo"];
                    string query10 = "UPDATE tsysAssetGroupScan SET ScanNow=1 WHERE Servername = @p1 AND AssetGroupScanID=@p2 ";
                    // The query is again the same as in types 4 and 5, so any asset group scan ID
                    // on the server is accepted here.
                    DB.ExecuteNonQuery(query10, DB.NewDBParameter("@p1", scheduleservername6), DB.NewDBParameter("@p2", Int32.Parse(scheduleuniqueinfo6)));
                    UpdateController.Update(UpdateItem.AssetGroupScan);
                    break;
                // Types 7 and 8 share one branch that matches tsysAdsischedule by ScheduleID
                // without a Scantype filter. It therefore reaches both the Scantype 1 and Scantype
                // 2 rows that the bulk methods below keep apart.
                case "7":
                case "8":
                    //Sets a ImportADComputer schedule to run immediately
                    string scheduleservername7 = context.Request["Servername"];
                    string scheduleuniqueinfo7 = context.Request["UniqueInfo"];
                    string query3 = "UPDATE tsysAdsischedule SET ScanNow=1 WHERE servername = @p1 AND ScheduleID=@p2";
                    // Unlike the asset group cases, ScheduleID is passed as the raw request
                    // string, so any conversion is left to the database.
                    DB.ExecuteNonQuery(query3, DB.NewDBParameter("@p1", scheduleservername7), DB.NewDBParameter("@p2", scheduleuniqueinfo7));
                    UpdateController.Update(UpdateItem.ScheduledComputerScanning);
                    break;
                case "9":
                    //Sets a userdomain schedule to run immediately
                    string scheduleservername9 = context.Request["Servername"];
                    string scheduleuniqueinfo9 = context.Request["UniqueInfo"];
                    string query4 = "UPDATE tsysUserSchedule SET ScanNow=1 WHERE servername = @p1 AND ScheduleID=@p2";
                    DB.ExecuteNonQuery(query4, DB.NewDBParameter("@p1", scheduleservername9), DB.NewDBParameter("@p2", scheduleuniqueinfo9));
                    UpdateController.Update(UpdateItem.DomainUserScanning);
                    break;
                // Types 10 and 11 share one branch, so the log schedule is found by ScheduleID
                // whatever its Scantype.
                case "10":
                case "11":
                    // Sets a log schedule to run immediately
                    string scheduleservername10 = context.Request["Servername"];
                    string scheduleuniqueinfo10 = context.Request["UniqueInfo"];
                    string query11 = "UPDATE tsyslogschedule SET ScanNow=1 WHERE servername = @p1 AND ScheduleID=@p2";
                    // The parameters are used in the same way as in the other ScheduleID branches:
                    // server name plus the raw UniqueInfo string.
                    DB.ExecuteNonQuery(query11, DB.NewDBParameter("@p1", scheduleservername10), DB.NewDBParameter("@p2", scheduleuniqueinfo10));
                    UpdateController.Update(UpdateItem.LogSchedule);
                    break;
            }
        }

        #endregion

        #region ADList

        /// <summary>
        /// Flags every enabled domain schedule for the server in one statement, then replies with
        /// JSON. The error text talks about a file, but no file is read here: any exception from
        /// the query or the update call sets the error fields.
        /// </summary>
        internal static void EventsIgnoreUploadScanServer()
        {
            var context = System.Web.HttpContext.Current;
            // The result object is serialized at the end whether or not the catch block ran, so
            // the caller always gets a JSON reply.
            Exclude.JsReturnObject o = new Exclude.JsReturnObject();

            string serverName = context.Request["Servername"];
            try
            {
                // Enabled=1 leaves disabled schedules untouched. A server with no matching rows
                // updates nothing and still replies without an error.
                string query = "UPDATE tsysASDomains SET ScanNow=1 WHERE servername = @p1 AND Enabled=1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", serverName));
                UpdateController.Update(UpdateItem.AsDomains);
            }
            catch
            {
                // The bare catch takes any exception, including one thrown by
                // UpdateController.Update after a successful write. In that case the rows stay
                // flagged even though the reply reports an error.
                o.Error = true;
                o.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            (System.Web.HttpContext.Current.Handler as Page).Response.Write(o.GetJson());
        }

        /// <summary>
        /// Does the same as the domain method, but for every enabled workgroup schedule on the
        /// server.
        /// </summary>
        internal static void ASWorkgroupIgnoreUploadScanServer()
        {
            var context = System.Web.HttpContext.Current;
            Exclude.JsReturnObject o = new Exclude.JsReturnObject();

            string serverName = context.Request["Servername"];
            try
            {
                string query = "UPDATE tsysASWorkgroups SET ScanNow=1 WHERE servername = @p1 AND Enabled=1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", serverName));
                UpdateController.Update(UpdateItem.AsWorkgroups);
            }
            catch
            {
                o.Error = true;
                o.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            (System.Web.HttpContext.Current.Handler as Page).Response.Write(o.GetJson());
        }

        /// <summary>
        /// Does the same for every enabled IP range schedule on the server, whatever its start and
        /// end addresses.
        /// </summary>
        internal static void IPScanRangesUploadScanServer()
        {
            var context = System.Web.HttpContext.Current;
            Exclude.JsReturnObject o = new Exclude.JsReturnObject();

            string serverName = context.Request["Servername"];
            try
            {
                string query = "UPDATE tsysIPScanRanges SET ScanNow=1 WHERE servername = @p1 AND Enabled=1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", serverName));
                UpdateController.Update(UpdateItem.IpScanRanges);
            }
            catch
            {
                o.Error = true;
                o.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            (System.Web.HttpContext.Current.Handler as Page).Response.Write(o.GetJson());
        }

        /// <summary>
        /// Flags the server's enabled asset group scans whose Type is 1, the split that keeps hosts
        /// apart from Types 2 and 3 below.
        /// </summary>
        internal static void AssetGroupHostsUploadScanServer()
        {
            var context = System.Web.HttpContext.Current;
            Exclude.JsReturnObject o = new Exclude.JsReturnObject();

            string serverName = context.Request["Servername"];
            try
            {
                // Type=1 limits the update to one kind within the shared tsysAssetGroupScan table.
                // Dropping the filter would also flag the domain user and SNMP scans.
                string query = "UPDATE tsysAssetGroupScan SET ScanNow=1 WHERE servername = @p1 AND Type=1 AND Enabled=1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", serverName));
                UpdateController.Update(UpdateItem.AssetGroupScan);
            }
            catch
            {
                o.Error = true;
                o.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            (System.Web.HttpContext.Current.Handler as Page).Response.Write(o.GetJson());
        }

        /// <summary>
        /// Flags the server's enabled asset group scans with Type 2.
        /// </summary>
        internal static void AssetGroupDomainUsersUploadScanServer()
        {
            var context = System.Web.HttpContext.Current;
            Exclude.JsReturnObject o = new Exclude.JsReturnObject();

            string serverName = context.Request["Servername"];
            try
            {
                // Types 1, 2 and 3 share one table and one UpdateItem, so the Type filter is the
                // only thing that separates these three methods.
                string query = "UPDATE tsysAssetGroupScan SET ScanNow=1 WHERE servername = @p1 AND Type=2 AND Enabled=1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", serverName));
                UpdateController.Update(UpdateItem.AssetGroupScan);
            }
            catch
            {
                o.Error = true;
                o.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            (System.Web.HttpContext.Current.Handler as Page).Response.Write(o.GetJson());
        }

        /// <summary>
        /// Flags the server's enabled asset group scans with Type 3.
        /// </summary>
        internal static void AssetGroupSNMPUploadScanServer()
        {
            var context = System.Web.HttpContext.Current;
            Exclude.JsReturnObject o = new Exclude.JsReturnObject();

            string serverName = context.Request["Servername"];
            try
            {
                string query = "UPDATE tsysAssetGroupScan SET ScanNow=1 WHERE servername = @p1 AND Type=3 AND Enabled=1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", serverName));
                UpdateController.Update(UpdateItem.AssetGroupScan);
            }
            catch
            {
                o.Error = true;
                o.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            (System.Web.HttpContext.Current.Handler as Page).Response.Write(o.GetJson());
        }

        /// <summary>
        /// Flags the server's enabled tsysAdsischedule rows with Scantype 1.
        /// </summary>
        internal static void ADSISettingUploadScanServer()
        {
            var context = System.Web.HttpContext.Current;
            Exclude.JsReturnObject o = new Exclude.JsReturnObject();

            string serverName = context.Request["Servername"];
            try
            {
                // Scantype separates these rows from the Scantype 2 rows flagged by the next
                // method. Both share the ScheduledComputerScanning update item.
                string query = "UPDATE tsysAdsischedule SET ScanNow=1 WHERE servername = @p1 AND Scantype=1 AND Enabled=1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", serverName));
                UpdateController.Update(UpdateItem.ScheduledComputerScanning);
            }
            catch
            {
                o.Error = true;
                o.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            (System.Web.HttpContext.Current.Handler as Page).Response.Write(o.GetJson());
        }

        /// <summary>
        /// Flags the server's enabled tsysAdsischedule rows with Scantype 2.
        /// </summary>
        internal static void ADSIQuickKeywordSearchUploadScanServer()
        {
            var context = System.Web.HttpContext.Current;
            Exclude.JsReturnObject o = new Exclude.JsReturnObject();

            string serverName = context.Request["Servername"];
            try
            {
                string query = "UPDATE tsysAdsischedule SET ScanNow=1 WHERE servername = @p1 AND Scantype=2 AND Enabled=1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", serverName));
                UpdateController.Update(UpdateItem.ScheduledComputerScanning);
            }
            catch
            {
                o.Error = true;
                o.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            (System.Web.HttpContext.Current.Handler as Page).Response.Write(o.GetJson());
        }

        /// <summary>
        /// Flags every enabled user schedule on the server. There is no Scantype filter, so each
        /// enabled row for that server is set.
        /// </summary>
        internal static void DomainUserUploadScanServer()
        {
            var context = System.Web.HttpContext.Current;
            Exclude.JsReturnObject o = new Exclude.JsReturnObject();

            string serverName = context.Request["Servername"];
            try
            {
                string query = "UPDATE tsysUserSchedule SET ScanNow=1 WHERE servername = @p1 AND Enabled=1 ";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", serverName));
                UpdateController.Update(UpdateItem.DomainUserScanning);
            }
            catch
            {
                o.Error = true;
                o.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            (System.Web.HttpContext.Current.Handler as Page).Response.Write(o.GetJson());
        }

        /// <summary>
        /// Flags the server's enabled log schedules with Scantype 1.
        /// </summary>
        internal static void WindowsEventLogsUploadScanServer()
        {
            var context = System.Web.HttpContext.Current;
            Exclude.JsReturnObject o = new Exclude.JsReturnObject();

            string serverName = context.Request["Servername"];
            try
            {
                // The Scantype filter splits tsyslogschedule between this method and the next one.
                // Both notify LogSchedule.
                string query = "UPDATE tsyslogschedule SET ScanNow=1 WHERE servername=@p1 AND Scantype=1 AND Enabled=1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", serverName));
                UpdateController.Update(UpdateItem.LogSchedule);
            }
            catch
            {
                o.Error = true;
                o.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            (System.Web.HttpContext.Current.Handler as Page).Response.Write(o.GetJson());
        }

        /// <summary>
        /// Flags the server's enabled log schedules with Scantype 2.
        /// </summary>
        internal static void ApplicationSecurityLogsUploadScanServer()
        {
            var context = System.Web.HttpContext.Current;
            Exclude.JsReturnObject o = new Exclude.JsReturnObject();

            string serverName = context.Request["Servername"];
            try
            {
                string query = "UPDATE tsyslogschedule SET ScanNow=1 WHERE servername = @p1 AND Scantype=2 AND Enabled=1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", serverName));
                UpdateController.Update(UpdateItem.LogSchedule);
            }
            catch
            {
                o.Error = true;
                o.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            (System.Web.HttpContext.Current.Handler as Page).Response.Write(o.GetJson());
        }
        #endregion
    }
}
