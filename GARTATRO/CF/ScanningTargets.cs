/*
 * Builds the data for a scanning-server admin screen from the current HTTP request.
 * ScanningTargets.Load reads the server, filter, paging and sort values, unions one SELECT per
 * target kind into a single list, and hands back one page plus a total count through its ref
 * parameters. ServerLog.Load returns the server list and the newest log entries for the chosen
 * server. ServerOptionsActions.Load dispatches on the request's action value and answers by
 * writing a JSON object straight into the response. Every method reads HttpContext.Current, so
 * none of them work outside a request. With no Server value, both loaders fall back to the
 * alphabetically first server name.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Data;

namespace GARTATRO.CF
{
    public class ScanningTargets
    {
        public ScanningTargets()
        {
        }

        /// <summary>
        /// Every ref argument is overwritten before it is read, so the caller's incoming values are
        /// ignored and only serve to carry results back. The sender and e arguments are not used.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref string scanserver, ref DataTable targets, ref int enabled, ref int type, ref string target, ref string description, ref int selected, ref int page, ref int amount)
        {
            //Check if the scanserver is set, if not select the first scanserver automaticly
            HttpContext current = HttpContext.Current;
            scanserver = current.Request["Server"];
            // Without a Server value, the first name in Servername order is used. If tsysASServers
            // is empty, Rows[0] throws instead of returning a default.
            if (scanserver == null) { scanserver = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername").Rows[0]["Servername"].ToString(); }

            //Check for filters - user input
            enabled = current.Request["f1"] == null ? -1 : int.Parse(current.Request["f1"]);
            // For the numeric filters, -1 means no filter; for the text filters, an empty string
            // does. A non-numeric value makes int.Parse throw a FormatException, and nothing in
            // this method catches it.
            type = current.Request["f2"] == null ? -1 : int.Parse(current.Request["f2"]);
            target = current.Request["f3"] == null ? "" : current.Request["f3"].ToString();
            description = current.Request["f4"] == null ? "" : current.Request["f4"].ToString();
            // The sel value is only parsed and returned to the caller; no query below uses it.
            selected = current.Request["sel"] == null ? -1 : int.Parse(current.Request["sel"]);

            //read paging and sorting from request
            page = current.Request["page"] == null ? 0 : int.Parse(current.Request["page"]);
            // With no sort value the default is 2. Case 2 has no branch of its own in the switch,
            // so it takes the default ordering, as does any unknown number.
            int sort = current.Request["sort"] == null ? 2 : int.Parse(current.Request["sort"]);
            string order = current.Request["order"] ?? "asc";
            // Only the literal words asc or desc can reach the ORDER BY text, because order is
            // concatenated into SQL. For example, "DESC" becomes "desc", and "x" or an empty value
            // becomes "asc".
            order = order.Equals("desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";

            // One parameter list is shared by the page query and the count query. All four
            // parameters are added even when their filter is off. The text filters are wrapped in
            // % signs so LIKE matches anywhere in the value, e.g. "dc" becomes "%dc%".
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DB.NewDBParameter("@enabled", enabled));
            parameters.Add(DB.NewDBParameter("@target", "%" + target + "%"));
            parameters.Add(DB.NewDBParameter("@description", "%" + description + "%"));
            parameters.Add(DB.NewDBParameter("@p1", scanserver));


            //Domains = 0
            string[] sqlfunions = new string[11];
            // Each branch must return the same number of columns in the same order, because UNION
            // pairs columns by position and takes the names from this first branch. The literal
            // Targettype equals the array index, so sqlfunions[type] picks the matching kind. The
            // target filter is appended only when a target was given, and it tests the same
            // expression that the branch exposes as Target (for IP ranges, "start-end").
            sqlfunions[0] = @"SELECT 0 AS Targettype, [Enabled], ScanNow, Domainname, Netbiosname, Description, LastScanned, ErrorText, '' AS Workgroup, 
                        '' AS Ipstart, '' AS Ipend, '' AS IprangeID, '' AS AssetGroupScanID, '' AS AssetGroup, '' AS Dynamic, 0 AS Scantype, '' AS ScheduleID, 
                        '' AS AssetGroupID, '' AS Scantarget, '' AS AssetType, '' AS AssetTypename, '' AS Icon, '' AS Report, '' AS ReportTitle, 
                        'Active Directory Domain' AS stnm, Domainname AS Target FROM tsysASDomains 
                        WHERE Servername=@p1" + (target == "" ? "" : " AND Domainname LIKE @target");

            //Workgroups = 1
            sqlfunions[1] = @"SELECT 1 AS Targettype, [Enabled], ScanNow, '' AS Domainname, '' AS Netbiosname, Description, LastScanned, ErrorText, Workgroup, 
                        '' AS Ipstart, '' AS Ipend, '' AS IprangeID, '' AS AssetGroupScanID, '' AS AssetGroup, '' AS Dynamic, 0 AS Scantype, '' AS ScheduleID, 
                        '' AS AssetGroupID, '' AS Scantarget, '' AS AssetType, '' AS AssetTypename, '' AS Icon, '' AS Report, '' AS ReportTitle, 
                        'Workgroup' AS stnm, Workgroup AS Target FROM tsysASWorkgroups 
                        WHERE Servername=@p1" + (target == "" ? "" : " AND Workgroup LIKE @target");

            //IP Ranges = 2
            sqlfunions[2] = @"SELECT 2 AS Targettype, [Enabled], ScanNow, '' AS Domainname, '' AS Netbiosname, Description, LastIPscan AS LastScanned, '' AS ErrorText, 
                        '' AS Workgroup, Ipstart, Ipend, IprangeID, '' AS AssetGroupScanID, '' AS AssetGroup, '' AS Dynamic, 0 AS Scantype, '' AS ScheduleID, 
                        '' AS AssetGroupID, '' AS Scantarget, '' AS AssetType, '' AS AssetTypename, '' AS Icon, '' AS Report, '' AS ReportTitle, 'IP Range' AS stnm,
                        Ipstart + '-' + Ipend AS Target FROM tsysIPScanRanges WHERE Servername=@p1" + (target == "" ? "" : " AND Ipstart + '-' + Ipend LIKE @target");

            //Asset Groups = 3
            sqlfunions[3] = @"SELECT 3 AS Targettype, tsysAssetGroupScan.[Enabled], tsysAssetGroupScan.ScanNow, '' AS Domainname, '' AS Netbiosname, Description, 
                        tsysAssetGroupScan.LastAssetTypescan AS LastScanned, '' AS ErrorText, '' AS Workgroup, '' AS Ipstart, '' ASIpend, '' AS IprangeID,
                        tsysAssetGroupScan.AssetGroupScanID, tblAssetGroups.AssetGroup, tblAssetGroups.Dynamic, 0 AS Scantype, '' AS ScheduleID, tsysAssetGroupScan.AssetGroupID, 
                        '' AS Scantarget, '' AS AssetType, '' AS AssetTypename, '' AS Icon, '' AS Report, '' AS ReportTitle, 'Asset Group' AS stnm, tblAssetGroups.AssetGroup AS Target
                        FROM tsysAssetGroupScan, tblAssetGroups WHERE tsysAssetGroupScan.Type='1' AND tsysAssetGroupScan.Servername=@p1 
                        AND tsysAssetGroupScan.AssetGroupID=tblAssetGroups.AssetGroupID" + (target == "" ? "" : " AND tblAssetGroups.AssetGroup LIKE @target");

            //Asset Types = 4
            sqlfunions[4] = @"SELECT 4 AS Targettype, tsysAssetGroupScan.[Enabled], tsysAssetGroupScan.ScanNow, '' AS Domainname, '' AS Netbiosname, Description, 
                        tsysAssetGroupScan.LastAssetTypescan AS LastScanned, '' AS ErrorText, '' AS Workgroup, '' AS Ipstart, '' ASIpend, '' AS IprangeID,
                        tsysAssetGroupScan.AssetGroupScanID, '' AS AssetGroup, '' AS Dynamic, 0 AS Scantype, '' AS ScheduleID, tsysAssetGroupScan.AssetGroupID, 
                        '' AS Scantarget, tsysAssetGroupScan.AssetType, tsysAssetTypes.AssetTypename, AssetTypeIcon16 AS Icon, tsysAssetGroupScan.Report, '' AS ReportTitle, 
                        'Asset Type' AS stnm, tsysAssetTypes.AssetTypename AS Target
                        FROM tsysAssetGroupScan, tsysAssetTypes WHERE tsysAssetGroupScan.Type='2' AND tsysAssetGroupScan.Servername=@p1 AND 
                        tsysAssetGroupScan.AssetType=tsysAssetTypes.AssetType" + (target == "" ? "" : " AND tsysAssetTypes.AssetTypename LIKE @target");

            //Report = 5
            sqlfunions[5] = @"SELECT 5 AS Targettype, tsysAssetGroupScan.[Enabled], tsysAssetGroupScan.ScanNow, '' AS Domainname, '' AS Netbiosname, Description, 
                        tsysAssetGroupScan.LastAssetTypescan AS LastScanned, '' AS ErrorText, '' AS Workgroup, '' AS Ipstart, '' ASIpend, '' AS IprangeID,
                        tsysAssetGroupScan.AssetGroupScanID, '' AS AssetGroup, '' AS Dynamic, 0 AS Scantype, '' AS ScheduleID, tsysAssetGroupScan.AssetGroupID, 
                        '' AS Scantarget, '' AS AssetType, '' AS AssetTypename, '' AS Icon, tsysAssetGroupScan.Report, tsysReports.ReportTitle, 'Asset Report' AS stnm,
                        tsysReports.ReportTitle AS Target FROM tsysAssetGroupScan, tsysReports WHERE tsysAssetGroupScan.Type='3' AND tsysAssetGroupScan.Servername=@p1 
                        AND tsysAssetGroupScan.Report = tsysReports.ReportQuery" + (target == "" ? "" : " AND tsysReports.ReportTitle LIKE @target");

            //Windows Computer = 6
            sqlfunions[6] = @"SELECT 6 AS Targettype, [Enabled], ScanNow, '' AS Domainname, Netbiosdomain AS Netbiosname, Description, LastScanned, ErrorText, '' AS Workgroup, 
                        '' AS Ipstart, '' AS Ipend, '' AS IprangeID, '' AS AssetGroupScanID, '' AS AssetGroup, '' AS Dynamic, Scantype, ScheduleID, '' AS AssetGroupID, Scantarget, 
                        '' AS AssetType, '' AS AssetTypename, '' AS Icon, '' AS Report, '' AS ReportTitle, 'Windows Computer' AS stnm, Scantarget + ' (' +Netbiosdomain + ')' AS Target
                        FROM tsysAdsischedule WHERE Scantype = 1 AND Servername=@p1" + (target == "" ? "" : " AND Scantarget + ' (' +Netbiosdomain + ')' LIKE @target");

            //Active Directory Computer Path = 7
            sqlfunions[7] = @"SELECT  7 AS Targettype, [Enabled], ScanNow, '' AS Domainname, Netbiosdomain AS Netbiosname, Description, LastScanned, ErrorText, '' AS Workgroup, 
                        '' AS Ipstart, '' AS Ipend, '' AS IprangeID, '' AS AssetGroupScanID, '' AS AssetGroup, '' AS Dynamic, Scantype, ScheduleID, '' AS AssetGroupID, Scantarget, 
                        '' AS AssetType, '' AS AssetTypename, '' AS Icon, '' AS Report, '' AS ReportTitle, 'Active Directory Computer Path' AS stnm, Scantarget + ' (' +Netbiosdomain + ')' AS Target
                        FROM tsysAdsischedule WHERE Scantype = 2 AND Servername=@p1" + (target == "" ? "" : " AND Scantarget + ' (' +Netbiosdomain + ')' LIKE @target");

            //Active Directory User Path = 8
            sqlfunions[8] = @"SELECT 8 AS Targettype, [Enabled], ScanNow, '' AS Domainname, Netbiosdomain AS Netbiosname, Description, LastScanned, ErrorText, '' AS Workgroup, 
                        '' AS Ipstart, '' AS Ipend, '' AS IprangeID, '' AS AssetGroupScanID, '' AS AssetGroup, '' AS Dynamic, 0 AS Scantype, ScheduleID, '' AS AssetGroupID, 
                        Scantarget, '' AS AssetType, '' AS AssetTypename, '' AS Icon, '' AS Report, '' AS ReportTitle, 'Active Directory User Path' AS stnm, Netbiosdomain AS Target
                        FROM tsysUserSchedule WHERE Servername=@p1" + (target == "" ? "" : " AND Netbiosdomain LIKE @target");

            //Windows Computer (Eventlog only) = 9
            sqlfunions[9] = @"SELECT 9 Targettype, [Enabled], ScanNow, '' AS Domainname, Netbiosdomain AS Netbiosname, Description, LastScanned, '' AS ErrorText, '' AS Workgroup, 
                        '' AS Ipstart, '' AS Ipend, '' AS IprangeID, '' AS AssetGroupScanID, '' AS AssetGroup, '' AS Dynamic, Scantype, ScheduleID, '' AS AssetGroupID, Scantarget, 
                        '' AS AssetType, '' AS AssetTypename, '' AS Icon, '' AS Report, '' AS ReportTitle, 'Windows Computer (Eventlog only)' AS stnm, Netbiosdomain AS Target
                        FROM tsyslogschedule WHERE Scantype = 1 AND Servername=@p1" + (target == "" ? "" : " AND Netbiosdomain LIKE @target");

            //Active Directory Path (Eventlog only) = 10
            sqlfunions[10] = @"SELECT 10 AS Targettype, [Enabled], ScanNow, '' AS Domainname, Netbiosdomain AS Netbiosname, Description, LastScanned, '' AS ErrorText, '' AS Workgroup, 
                        '' AS Ipstart, '' AS Ipend, '' AS IprangeID, '' AS AssetGroupScanID, '' AS AssetGroup, '' AS Dynamic, Scantype, ScheduleID, '' AS AssetGroupID, Scantarget, 
                        '' AS AssetType, '' AS AssetTypename, '' AS Icon, '' AS Report, '' AS ReportTitle, 'Active Directory Path (Eventlog only)' AS stnm, Netbiosdomain AS Target
                        FROM tsyslogschedule WHERE Scantype = 2 AND Servername=@p1" + (target == "" ? "" : " AND Netbiosdomain LIKE @target");

            //Add where clause for enabled and description
            string filters = (description == "" ? "" : " WHERE Description LIKE @description") + (enabled == -1 ? "" : (description == "" ? " WHERE" : " AND") + " Enabled = @enabled");
            // Every sort choice ends with stnm, Target and Enabled as tie-breakers, so rows that
            // share a primary value are further grouped by kind and name. The single order
            // direction applies to every listed column.
            string sortsql = "";

            //If sorting is overruled by user, use columns selected
            switch (sort)
            {
                case 1:
                    sortsql = "Enabled " + order + ", stnm " + order + ", Target " + order;
                    break;
                case 3:
                    sortsql = "Target " + order + ", stnm " + order + ", Enabled " + order;
                    break;
                case 4:
                    sortsql = "Description " + order + ", stnm " + order + ", Target " + order + ", Enabled " + order;
                    break;
                case 5:
                    sortsql = "LastScanned " + order + ", stnm " + order + ", Target " + order + ", Enabled " + order;
                    break;
                case 6:
                    sortsql = "ErrorText " + order + ", stnm " + order + ", Target " + order + ", Enabled " + order;
                    break;
                // The default covers sort 2 and any number not listed above: kind name first, then
                // target, then enabled state.
                default:
                    sortsql = "stnm " + order + ", Target " + order + ", Enabled " + order;
                    break;
            }

            // With type -1 all eleven branches are joined with UNION; otherwise only the one
            // branch runs. The result is wrapped as the derived table "targets" so that the outer
            // WHERE and ORDER BY use the unified column names. Trace: description "" with enabled
            // 1 gives " WHERE Enabled = @enabled". Description "x" with enabled 0 gives " WHERE
            // Description LIKE @description AND Enabled = @enabled". The page number is multiplied
            // by 100, so page 2 passes 200 and 100.
            targets = DB.ExecuteDataset("SELECT * FROM (" + (type == -1 ? String.Join(" UNION ", sqlfunions) : sqlfunions[type]) + ") targets" + filters + " ORDER BY " + sortsql, (page * 100), 100, parameters.ToArray());
            // This runs the same union and filters without ORDER BY or the paging arguments, so
            // amount counts every matching row rather than only the current page. The scalar is
            // turned into text and then parsed, because ExecuteScalar's return type is object.
            amount = int.Parse(DB.ExecuteScalar("SELECT COUNT(Targettype) FROM (" + (type == -1 ? String.Join(" UNION ", sqlfunions) : sqlfunions[type]) + ") targets" + filters, parameters.ToArray()).ToString());

            // Get the elapsed time from range scan request and compare to current elapsed time from range scan.
            targets.Columns.Add("scantime");
            // Both extra columns are added after the query and are filled only for IP range rows.
            // Every other row keeps DBNull in scantime and color.
            targets.Columns.Add("color");
            foreach (DataRow dr in targets.Rows)
            {
                // Targettype is compared as text, so the check does not depend on which numeric
                // type the union literal came back as.
                if (dr["Targettype"].ToString() == "2")
                {
                    // The estimate comes back as one comma-separated string. The part before the
                    // first comma goes to scantime and the part after it goes to color. A result
                    // without a comma makes the [1] index throw.
                    string times = ScanningServerActions.EstimateScanTime(dr["Ipstart"].ToString(), dr["Ipend"].ToString(), scanserver);
                    dr["scantime"] = times.Split(',')[0];
                    dr["color"] = times.Split(',')[1];
                }
            }
        }
    }

    /// <summary>
    /// Loads the server picker and the log view in one call. It reuses the server list it already
    /// fetched to pick the fallback server, instead of querying again.
    /// </summary>
    public static class ServerLog
    {

        public static void Load(ref DataTable servers, ref string scanserver, ref DataTable result)
        {
            HttpContext current = HttpContext.Current;
            servers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
            scanserver = current.Request["Server"];
            // If no servers exist, Rows[0] throws rather than leaving scanserver null.
            if (scanserver == null) { scanserver = servers.Rows[0]["Servername"].ToString(); }

            //Select Top 1000 ErrorLog entries on scanning error or information types with the selected scanserver
            result = DB.ExecuteDataset("SELECT top 1000 CASE tsyserrors.errortype WHEN 5 THEN 'evinformationsm.png' ELSE 'everrorsm.png' END AS icon, tsyserrortype.Errorname AS Type, tsyserrors.Errormsg AS [Message], tsyserrors.Added FROM tsyserrors INNER JOIN tsyserrortype ON tsyserrors.Errortype = tsyserrortype.ErrorType WHERE Scanserver=@scanserver ORDER BY tsyserrors.Errorid DESC", DB.NewDBParameter("@scanserver", scanserver));
        }
    }

    public class ServerOptionsActions
    {
        public ServerOptionsActions()
        {
        }
        /// <summary>
        /// The action name is lower-cased, so matching ignores case. A missing action makes ToLower
        /// throw a NullReferenceException. An action that matches no case writes nothing to the
        /// response.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            HttpContext current = HttpContext.Current;
            switch (current.Request["action"].ToLower())
            {
                case "testproxypasshash":
                    testProxyPasswordHash();
                    break;
            }
        }

        /// <summary>
        /// Used to test if the proxy password hash matches the current encryption key hash.
        /// </summary>
        private static void testProxyPasswordHash()
        {
            // The handler is cast to Page before the try block, so a handler of another type
            // throws here without being caught or turned into JSON.
            Page ajaxPage = (Page)HttpContext.Current.Handler;

            HttpContext currentContext = HttpContext.Current;
            WS.Exclude.JsReturnObject returnObj = new WS.Exclude.JsReturnObject();

            try
            {
                string server = currentContext.Request["server"];
                string query =
                    @"SELECT ProxyPasswordKeyHash, proxyPassword, enableProxy
                        FROM tsysASServers
                        WHERE Servername = @p1";

                // If no row matches the server name, Rows[0] below throws. A NULL enableProxy
                // makes the bool cast throw. Both cases end in the catch block and come back as an
                // error object.
                DataTable dtProxyPasswordKeyHash =
                    DB.ExecuteDataset(
                        query,
                        DB.NewDBParameter("@p1", server));

                //username/password are not always required, return if it is not needed, or if it is empty
                if(!(bool)dtProxyPasswordKeyHash.Rows[0]["enableProxy"] || String.IsNullOrEmpty(dtProxyPasswordKeyHash.Rows[0]["proxyPassword"].ToString()))
                {
                    // "1" here means there is no password to check. This is the same value a
                    // matching hash produces, and the method returns early so that only one JSON
                    // object is written.
                    returnObj.Emsg = "1";
                    ajaxPage.Response.Write(returnObj.GetJson());
                    return;
                }

                //check encyption and hashes matches
                if (((CredentialEncryption)currentContext.Application["CredentialEncryption"]).credentialEncryptionHash.ToString() == dtProxyPasswordKeyHash.Rows[0]["ProxyPasswordKeyHash"].ToString())
                {
                    // The application-wide CredentialEncryption hash and the stored
                    // ProxyPasswordKeyHash are compared as strings. Any difference gives "0". If
                    // the application entry is missing, the cast succeeds but the member access
                    // throws and the catch block handles it.
                    returnObj.Emsg = "1";
                }
                else
                {
                    returnObj.Emsg = "0";
                }

                ajaxPage.Response.Write(returnObj.GetJson());
            }
            catch (Exception ex)
            {
                // On failure, Error is set and the exception message replaces the result code in
                // Emsg. JSON is still written, so the response always carries one object.
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;

                // CustomException instances skip the file log. Every other exception type is
                // written to the file with an empty second argument.
                if(ex.GetType() != typeof(Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "");

                ajaxPage.Response.Write(returnObj.GetJson());
            }
        }
    }
}
