/*
 * Handles request-driven actions for scanning servers. Each method reads its inputs from the
 * current HttpContext request and then either changes database tables or writes a text or JSON
 * reply to the response. Asset type exclusions are added and removed per server, and option and
 * enable changes are written to tsysASServers and tsysAssetGroupScan; each of these writes is
 * followed by UpdateController.Update for the matching item. Three estimate methods turn an IP
 * range or a CIDR mask into an address count, multiply it by a per-address wait and divide by the
 * server's IPscanThreads to report a duration string and a colour. ImportIPrange loads IP ranges
 * from an uploaded CSV and keeps the inserted ranges only if no row fails.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Web.Hosting;
using System.IO;
using GARTATRO.Controllers;
using GARTATRO.Exceptions;

namespace GARTATRO.CF {
    public static partial class ScanningServerActions {

        /// <summary>
        /// Writes a JSON object whose AddedRows hold an icon tag and the HTML-encoded type name for
        /// each excluded asset type, so the caller can append them to its list. The handler of the
        /// current request must be a Page, because the reply is written through its Response.
        /// </summary>
        private static void AddTypeExclusion() {
            System.Web.UI.Page parent = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;

            HttpContext context = HttpContext.Current;

            // excludedTypes is a comma-separated list of asset type values. A value such as "3,7,"
            // splits into "3", "7" and "", and the check in the loop skips the empty entry. A
            // missing parameter makes Split throw on null.
            string[] excludedTypesInts = context.Request["excludedTypes"].Split(',');


            WS.Exclude.JsReturnObject rt = new WS.Exclude.JsReturnObject();
            string imgTag;
            string servername = context.Request["Servername"];
            // Only the exact string "true" selects the global path. Any other value, or none,
            // limits the exclusion to the server named in Servername.
            bool isGlobal = context.Request["isGlobal"] == "true";
            for (int i = 0; i < excludedTypesInts.Length; i++) {
                if (!excludedTypesInts[i].Equals("")) {
                    if (isGlobal) { // If used for all servers
                        // The global path inserts one exclusion row for every server in
                        // tsysASServers, so three servers and two types give six rows.
                        DataTable serversList = DB.ExecuteDataset("SELECT ServerName FROM tsysASServers");
                        foreach (DataRow server in serversList.Rows) {
                            string sql = "insert into tsysAssetTypeExclude(AssetType, ServerName) VALUES(@assettype,@ScanServer)";
                            IDbDataParameter[] p = new IDbDataParameter[] { DB.NewDBParameter("@assettype", excludedTypesInts[i]), DB.NewDBParameter("@ScanServer", server["ServerName"]) };
                            DB.ExecuteNonQuery(sql, p);
                        }
                    }
                    else { // If used for current Server
                        string sql = "insert into tsysAssetTypeExclude(AssetType, ServerName) VALUES(@assettype,@ScanServer)";
                        IDbDataParameter[] p = new IDbDataParameter[] { DB.NewDBParameter("@assettype", excludedTypesInts[i]), DB.NewDBParameter("@ScanServer", servername) };
                        DB.ExecuteNonQuery(sql, p);
                    }

                    // Runs once per non-empty type, after that type's inserts, so a list of two
                    // types raises two AssetTypeExclusions updates.
                    UpdateController.Update(Enums.UpdateItem.AssetTypeExclusions);

                    //now we need to get the assettype text and icon to add it to the list.
                    string sqlTxt = "select AssetTypename, AssetTypeIcon16 from tsysAssetTypes where AssetType = @assettype";
                    IDbDataParameter[] p2 = new IDbDataParameter[] { DB.NewDBParameter("@assettype", excludedTypesInts[i]) };

                    DataTable dt = DB.ExecuteDataset(sqlTxt, p2);
                    foreach (DataRow dr in dt.Rows) {
                        // The icon file name is URL-encoded and the type name HTML-encoded before
                        // they go into markup. If the type lookup returns no row, nothing is added
                        // to AddedRows for that type, although its exclusion row was still
                        // written.
                        imgTag = "/images/" + HttpUtility.UrlEncode(dr["AssetTypeIcon16"].ToString());
                        rt.AddedRows.Add(new String[] { "<img src='" + imgTag + "' width='16' height='16' >", HttpUtility.HtmlEncode(dr["AssetTypename"].ToString()) });
                    }

                }
            }
            // The JSON is written even when every entry was empty; AddedRows then stays as the
            // JsReturnObject constructor left it.
            parent.Response.Write(rt.GetJson());

        }

        /// <summary>
        /// Deletes one asset type exclusion for one server. The request carries the type's display
        /// name, not its value, so the name is first resolved to an AssetType through
        /// tsysAssetTypes.
        /// </summary>
        private static void RemoveExclusion() {

            HttpContext context = HttpContext.Current;

            string type = context.Request["Type"];
            string servername = context.Request["ServerName"];
            string sqlAssetType = "select AssetType from tsysAssetTypes where AssetTypename = @assettypename";
            IDbDataParameter[] p1 = new IDbDataParameter[] { DB.NewDBParameter("@assettypename", type) };
            string assetType = DB.ExecuteScalar(sqlAssetType, p1).ToString();

            string sql = "delete from tsysAssetTypeExclude where AssetType = @assettype AND ServerName = @ServerName";
            // The delete matches both the resolved type and ServerName, so an exclusion added
            // globally is removed only for this one server.
            IDbDataParameter[] p = new IDbDataParameter[] { DB.NewDBParameter("@assettype",assetType), DB.NewDBParameter("@ServerName", servername) };
            DB.ExecuteNonQuery(sql, p);
            UpdateController.Update(Enums.UpdateItem.AssetTypeExclusions);

        }

        /// <summary>
        /// Fills the table with the asset types not yet excluded for the server in Servername,
        /// ordered by name. The incoming value of the ref argument is ignored and replaced.
        /// </summary>
        private static void PopulateDropDownLists(ref DataTable ExclusionsDataTable) {
            HttpContext context = HttpContext.Current;

            string servername = context.Request["Servername"];

            ExclusionsDataTable = DB.ExecuteDataset("SELECT a.AssetType, AssetTypename, AssetTypeIcon16 FROM tsysAssetTypes a where a.AssetType not in (select b.AssetType from tsysAssetTypeExclude b WHERE b.servername = @servername) order by AssetTypename",DB.NewDBParameter("@servername", servername));

        }

        /// <summary>
        /// Fills three tables with the asset groups, asset types and reports that are not yet
        /// listed in tsysAssetGroupScan for the requested server, each ordered by name. Each
        /// subquery drops NULLs because a NOT IN list that contains NULL would make the outer query
        /// return no rows.
        /// </summary>
        private static void PopulateDropDownLists(ref DataTable TypesDataTable, ref DataTable AssetGroupsDataTable, ref DataTable ReportsDataTable) {
            HttpContext context = HttpContext.Current;

            string servername = context.Request["Servername"];

            AssetGroupsDataTable = DB.ExecuteDataset("SELECT AssetGroupID, AssetGroup FROM tblAssetGroups WHERE AssetGroupID NOT IN (SELECT AssetGroupID FROM tsysAssetGroupScan WHERE servername = @servername AND AssetGroupID IS NOT NULL) ORDER BY AssetGroup", DB.NewDBParameter("@servername", servername));

            TypesDataTable = DB.ExecuteDataset("SELECT AssetType, AssetTypename FROM tsysAssetTypes WHERE AssetType NOT IN (SELECT AssetType FROM tsysAssetGroupScan WHERE servername = @servername AND AssetType IS NOT NULL) ORDER BY AssetTypename", DB.NewDBParameter("@servername", servername));

            // Application["IsSqlServer"] must hold text that bool.Parse accepts, such as "True" or
            // "false", or this throws. On SQL Server a report is offered when its Reportquery
            // names a view (sysobjects type 'v') with a column whose name contains AssetID. The
            // COLLATE clauses let the two name columns be compared even if their collations
            // differ.
            if (bool.Parse(HttpContext.Current.Application["IsSqlServer"].ToString())) {
                ReportsDataTable = DB.ExecuteDataset(@"SELECT r.Reporttitle AS ReportName, r.Reportquery FROM tsysreports r 
                                                JOIN sysobjects v ON v.name COLLATE DATABASE_DEFAULT = r.Reportquery COLLATE DATABASE_DEFAULT
                                                JOIN syscolumns c ON c.id = v.id 
                                                WHERE c.name LIKE '%AssetID%' AND v.type='v' 
                                                AND r.Reportquery NOT IN (SELECT report FROM tsysAssetGroupScan WHERE servername = @servername AND report IS NOT NULL)
                                                ORDER BY r.Reporttitle", DB.NewDBParameter("@servername", servername));
            }
            else {
                // Without SQL Server the test is textual: the stored query text of the matching
                // tsysDBobjects entry must contain AssetID anywhere.
                ReportsDataTable = DB.ExecuteDataset(@"SELECT r.Reporttitle AS ReportName, r.Reportquery FROM tsysreports AS r 
                                            INNER JOIN tsysDBobjects AS o ON r.Reportquery = o.DBobjName 
                                            WHERE o.Query LIKE '%AssetID%'
                                            AND r.Reportquery NOT IN (SELECT report FROM tsysAssetGroupScan WHERE servername = @servername AND report IS NOT NULL)
                                            ORDER BY r.Reporttitle", DB.NewDBParameter("@servername", servername));
            }
        }

        /// <summary>
        /// Sets Enabled on every tsysAssetGroupScan row of the server at once.
        /// </summary>
        private static void DisableScan() {
            HttpContext context = HttpContext.Current;
            string servername = context.Request["servername"];
            // Only the presence of the disable parameter matters. With no disable parameter the
            // rows are enabled, and any value for it, even "false", disables them. The @disabled
            // parameter therefore carries the enable flag, with true meaning enabled.
            bool enable = context.Request["disable"] == null ? true : false;

            DB.ExecuteNonQuery(@"UPDATE tsysAssetGroupScan SET Enabled=@disabled WHERE Servername=@servername",
                DB.NewDBParameter("@disabled", enable), DB.NewDBParameter("@servername", servername));

            UpdateController.Update(Enums.UpdateItem.AssetGroupScan);
        }

        /// <summary>
        /// Updates one active scanning setting of a server and records the change in the audit log.
        /// </summary>
        private static void SaveOption() {
            HttpContext context = HttpContext.Current;
            string column = context.Request["changed"];
            string value = context.Request["value"];
            string servername = context.Request["servername"];

            string targetColumn = "";
            string log = "";
            // The changed value picks the column from three fixed assignments, so only these
            // column names can reach the SQL text, while the new value itself goes through @value.
            // Any other value leaves targetColumn empty, which produces an UPDATE statement with
            // no assignment after SET.
            switch (column) {
                case "minTime":
                    targetColumn = "ActiveScanningMinRescanTime=@value";
                    log = "Min. time between scan (per asset)";
                    break;
                case "maxTime":
                    targetColumn = "ActiveScanningMaxRescanTime=@value";
                    log = "Max. time between scan (per asset)";
                    break;
                case "interval":
                    targetColumn = "ActiveScanningInterval=@value";
                    log = "Check interval";
                    break;
            }

            DB.ExecuteNonQuery(@"UPDATE tsysASServers SET " + targetColumn + " WHERE Servername=@servername", DB.NewDBParameter("@value", value), DB.NewDBParameter("@servername", servername));

            UpdateController.Update(Enums.UpdateItem.AsServers);

            // The log text uses the readable label chosen together with the column; for example,
            // changed=interval logs "Altered 'Check interval'. (Active scanning)".
            AuditLog.Log(1, "Altered '" + log + "'. (Active scanning)", User.Current());
        }

        #region
        /// <summary>
        /// Estimates how long scanning a stored IP range takes: the address count times the range's
        /// PingTimeout, divided by the server's IPscanThreads. The reply is written as
        /// "duration,colour".
        /// </summary>
        private static void GetTimeInSec() {
            long ipCount = 0;
            System.Web.UI.Page parent = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;

            HttpContext context = HttpContext.Current;

            string ipstart = context.Request["ipstart"];
            string ipend = context.Request["ipend"];
            string servername = context.Request["servername"];

            IDbDataParameter[] p = new IDbDataParameter[3];
            p[0] = DB.NewDBParameter("@p1", servername) ;
            p[1] = DB.NewDBParameter("p2", ipstart);
            p[2] = DB.NewDBParameter("@p3", ipend);
            // The timeout comes from the stored row that matches server, start and end exactly. If
            // no row matches, Rows[0] throws before any estimate is made.
            string timeout = DB.ExecuteDataset("Select PingTimeout from TsysIPScanRanges Where Servername=@p1 AND Ipstart=@p2 AND Ipend=@p3", p).Rows[0]["PingTimeout"].ToString();

            int headwayCount = 0;

            try {
                long j;
                string[] sub = ipstart.Split('.');
                string[] sub2 = ipend.Split('.');
                if (sub[0] != sub2[0]) {
                    int a1 = int.Parse(sub[0]);
                    int a2 = int.Parse(sub2[0]);
                    for (j = a1; j <= a2; j++) {
                        ipCount = ipCount + 16581375;
                    }
                }
                if (sub[1] != sub2[1]) {
                    int b1 = int.Parse(sub[1]);
                    int b2 = int.Parse(sub2[1]);
                    for (j = b1; j <= b2; j++) {
                        ipCount = ipCount + 65025;
                    }
                }
                if (sub[2] != sub2[2]) {
                    int c1 = int.Parse(sub[2]);
                    int c2 = int.Parse(sub2[2]);
                    for (j = c1; j <= c2; j++) {
                        ipCount = ipCount + 255;
                    }
                }
                if (sub[3] != sub2[3]) {
                    int d1 = int.Parse(sub[3]);
                    int d2 = int.Parse(sub2[3]);
                    for (j = d1; j <= d2; j++) {
                        ipCount = ipCount + 1;
                    }
                }
            }
            catch { }

            DataTable dt1 = DB.ExecuteDataset("SELECT IPscanThreads from tsysASServers WHERE servername = @servername",
                DB.NewDBParameter("@servername", servername));

            foreach (DataRow dr in dt1.Rows) {
                // If several rows share the servername, the last one read wins. With no row,
                // headwayCount stays 0.
                headwayCount = int.Parse(dr["IPscanThreads"].ToString());
            }

            // Integer arithmetic truncates the result. For example, 20 addresses with timeout 3
            // and 10 threads give 60 / 10 = 6 seconds, while 7 threads give 8. A headwayCount of 0
            // makes the division throw DivideByZeroException.
            long timeInSec = ipCount * int.Parse(timeout) / headwayCount;
            string timeInSecColor = "#000";

            // Estimates above four hours (14400 seconds) are flagged red; anything up to that
            // stays black.
            if (timeInSec > 4 * 3600) {
                timeInSecColor = "#FF0000";
            }

            // The four values are the TimeSpan's components, so 90061 seconds reads "1 days 1
            // hours 1 minutes 1 second(s)".
            string timeInSecString = String.Format("{0} days {1} hours {2} minutes {3} second(s)", TimeSpan.FromSeconds(timeInSec).Days,
                TimeSpan.FromSeconds(timeInSec).Hours, TimeSpan.FromSeconds(timeInSec).Minutes, TimeSpan.FromSeconds(timeInSec).Seconds);

            parent.Response.Write(timeInSecString + "," + timeInSecColor);
        }

        /// <summary>
        /// Computes the same estimate as GetTimeInSec for a range that is not yet stored. The
        /// timeout comes from the request instead of tsysIPScanRanges, and the reply adds the
        /// HTML-encoded "start-end" text as a third comma-separated field.
        /// </summary>
        private static void GetNeededTimeSingleIP() {
            long ipCount = 0;
            System.Web.UI.Page parent = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;

            HttpContext context = HttpContext.Current;

            string ipstart = context.Request["ipstart"];
            string ipend = context.Request["ipend"];
            // timeout must be an integer string. It is parsed only in the time calculation,
            // outside any try, so a missing or non-numeric value throws there.
            string timeout = context.Request["timeout"];
            string servername = context.Request["servername"];

            int headwayCount = 0;

            try {
                long j;
                string[] sub = ipstart.Split('.');
                string[] sub2 = ipend.Split('.');
                if (sub[0] != sub2[0]) {
                    int a1 = int.Parse(sub[0]);
                    int a2 = int.Parse(sub2[0]);
                    for (j = a1; j <= a2; j++) {
                        ipCount = ipCount + 16581375;
                    }
                }
                if (sub[1] != sub2[1]) {
                    int b1 = int.Parse(sub[1]);
                    int b2 = int.Parse(sub2[1]);
                    for (j = b1; j <= b2; j++) {
                        ipCount = ipCount + 65025;
                    }
                }
                if (sub[2] != sub2[2]) {
                    int c1 = int.Parse(sub[2]);
                    int c2 = int.Parse(sub2[2]);
                    for (j = c1; j <= c2; j++) {
                        ipCount = ipCount + 255;
                    }
                }
                if (sub[3] != sub2[3]) {
                    int d1 = int.Parse(sub[3]);
                    int d2 = int.Parse(sub2[3]);
                    for (j = d1; j <= d2; j++) {
                        ipCount = ipCount + 1;
                    }
                }
            }
            catch { }

            DataTable dt1 = DB.ExecuteDataset("SELECT IPscanThreads from tsysASServers WHERE servername = @servername",
                DB.NewDBParameter("@servername", servername));

            foreach (DataRow dr in dt1.Rows) {
                headwayCount = int.Parse(dr["IPscanThreads"].ToString());
            }

            long timeInSec = ipCount * int.Parse(timeout) / headwayCount;
            string timeInSecColor = "#000";

            if (timeInSec > 4 * 3600) {
                timeInSecColor = "#FF0000";
            }

            string timeInSecString = String.Format("{0} days {1} hours {2} minutes {3} second(s)", TimeSpan.FromSeconds(timeInSec).Days,
                TimeSpan.FromSeconds(timeInSec).Hours, TimeSpan.FromSeconds(timeInSec).Minutes, TimeSpan.FromSeconds(timeInSec).Seconds);

            // The raw request strings are echoed, HTML-encoded, so the caller can tell which range
            // the estimate belongs to.
            parent.Response.Write(timeInSecString + "," + timeInSecColor + "," + HttpUtility.HtmlEncode(context.Request["ipstart"] + "-" + context.Request["ipend"]));
        }

        internal static object IPAddressToNumber(string IPAddress) {
            object IPNumber = DBNull.Value;

            // No Data? (NULL)
            if (IPAddress != "") {
                // See if the string matches an IP address of form xxx.xxx.xxx.xxx
                try {
                    int pos;
                    // Input with fewer than four dot-separated parts makes IParray[pos] throw, and
                    // the catch resets the result. Null input also ends up there, because the
                    // empty-string test lets null through to Split.
                    String[] IParray = IPAddress.Split(Convert.ToChar(".").ToString().ToCharArray());
                    // IPNumber holds a string from here on, so each += below joins text rather
                    // than adding numbers. On failure it holds DBNull.Value, whose ToString is the
                    // empty string, so callers receive "".
                    IPNumber = IParray[0];
                    // We need to zero-pad each of the next three octets
                    // to 3 digits each
                    for (pos = 1; pos <= 3; pos++) {
                        // An octet longer than three characters, or an empty one as in "10..1.2",
                        // falls to the default case and contributes nothing. The octets around it
                        // are still appended.
                        switch (IParray[pos].Length) {
                            case 1:
                                // Append two leading zeros
                                IPNumber += "00" + IParray[pos];
                                break;
                            case 2:
                                // Append one leading zero
                                IPNumber += "0" + IParray[pos];
                                break;
                            case 3:
                                // Append no leading zeros
                                IPNumber += IParray[pos];
                                break;
                            default:
                                // Not zero-padded!
                                // Leave leading zeros off so value returned is NULL
                                break;
                        }
                    }
                }
                catch (Exception) {
                    // Probably not formatted xxx.xxx.xxx.xxx, leave the
                    // IPNumber as NULL
                    IPNumber = DBNull.Value;
                }
            }

            // Return the numeric format of the IP address
            return IPNumber.ToString();
        }



        /// <summary>
        /// Estimates scan time for a CIDR block. A mask of n gives 2^(32-n) addresses, each
        /// multiplied by a fixed 4 where the other estimates use a ping timeout, and the product is
        /// divided by the server's IPscanThreads.
        /// </summary>
        private static void GetNeededTimeCck() {
            long ipCount = 0;
            System.Web.UI.Page parent = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;

            HttpContext context = HttpContext.Current;
            string servername = context.Request["servername"];

            int headwayCount = 0;

            try {
                // A missing or non-numeric range leaves ipCount at 0 and the estimate at 0
                // seconds. For /24 the count is 256; with 8 threads, 256 * 4 / 8 = 128 seconds,
                // shown as "0 days 0 hours 2 minutes 8 second(s)".
                int mask = int.Parse(context.Request["range"]);
                ipCount = (int)Math.Pow(2, 32 - mask);
            }
            catch { }

            DataTable dt1 = DB.ExecuteDataset("SELECT IPscanThreads from tsysASServers WHERE servername = @servername",
                DB.NewDBParameter("@servername", servername));

            foreach (DataRow dr in dt1.Rows) {
                headwayCount = int.Parse(dr["IPscanThreads"].ToString());
            }

            long timeInSec = ipCount * 4 / headwayCount;
            string timeInSecColor = "#000";

            if (timeInSec > 4 * 3600) {
                timeInSecColor = "#FF0000";
            }

            string timeInSecString = String.Format("{0} days {1} hours {2} minutes {3} second(s)", TimeSpan.FromSeconds(timeInSec).Days,
                TimeSpan.FromSeconds(timeInSec).Hours, TimeSpan.FromSeconds(timeInSec).Minutes, TimeSpan.FromSeconds(timeInSec).Seconds);

            // The third field echoes ip/range from the request, HTML-encoded; the ip value takes
            // no part in the calculation.
            parent.Response.Write(timeInSecString + "," + timeInSecColor + "," + HttpUtility.HtmlEncode(context.Request["ip"] + "/" + context.Request["range"]));
        }
        #endregion

        /// <summary>
        /// Imports scan ranges for the server in servername from an uploaded CSV and writes a
        /// JsReturnObject as JSON. The import is all or nothing: after a failed row the later rows
        /// are still tried, so every problem gets reported, but any error removes the rows already
        /// inserted.
        /// </summary>
        private static void ImportIPrange() {
            System.Web.UI.WebControls.FileUpload file = ((System.Web.UI.WebControls.FileUpload)(((System.Web.UI.Page)HttpContext.Current.Handler).FindControl("FileUpload")));
            string Warning = "";
            WS.Exclude.JsReturnObject returnobject = new WS.Exclude.JsReturnObject();
            // Clearing the response first leaves the JSON written at the end as the only response
            // content.
            HttpContext.Current.Response.Clear();
            int count = 0;
            List<int> insertedIds = new List<int>();
            int lineCounter = 0;

            // A missing upload or an empty file goes straight to the size message. Only the
            // extension is checked, and case-insensitively, so a file named LIST.CSV is accepted.
            if ((file.PostedFile != null) && (file.PostedFile.ContentLength > 0)) {
                String TestExtentie = Path.GetExtension(file.FileName).ToLower();

                try {

                    if (TestExtentie != ".csv") {
                        Warning = Warning + "Only file extensions .csv are allowed.";
                        throw (new Exceptions.CustomException(Warning));
                    }

                    using (Stream fileStream = file.PostedFile.InputStream) {
                        List<string[]> parsedLines = General.ParseCSV(fileStream);
                        if (parsedLines.Count > 0) {
                            //retrieve the last existing id to tell ranges repeated in the file from existing ones
                            DataTable retrieveLastId = DB.ExecuteDataset("SELECT TOP 1 IprangeID FROM tsysIPScanRanges ORDER BY IprangeID DESC");
                            // Ids above lastId can only come from this import, which is how a
                            // duplicate found below is told apart: repeated within the file, or
                            // already in the table. This comparison requires new IprangeID values
                            // to be larger than existing ones.
                            int lastId = retrieveLastId.Rows.Count > 0 ? (int)retrieveLastId.Rows[0][0] : 0;
                            string Servername;
                            string Ipstart;
                            string Ipend;
                            int Enabled;
                            int PingTimeout;
                            int IpIgnoreWindows;
                            int DontPing;
                            int NoSSH;
                            int SSHport;
                            int SIPport;
                            int SavePingedIP;

                            string Description;
                            int IpIgnoreKnownWindows;
                            int insertedId;

                            // Every imported range is scheduled at this time, on all seven days,
                            // as the constant 1 values for Day1 to Day7 in the insert show.
                            string Time = "12:00";
                            foreach (string[] line in parsedLines) {
                                lineCounter++;
                                // Rows whose first column is "start ip" or whose second is "end
                                // ip" are treated as headers. Rows with nine fields or fewer are
                                // skipped silently and are not reported. A row with exactly ten
                                // fields passes this check but then fails when line[10] is read,
                                // so it is reported as a failed row.
                                if ((line[0].ToLower() == "start ip") || (line[1].ToLower() == "end ip") || (line.Length <= 9)) { continue; }// skip column headers from csv

                                // The server name is read from the request again for each row and
                                // URL-decoded before use.
                                Servername = HttpUtility.UrlDecode(HttpContext.Current.Request["servername"]);
                                try {
                                    //Validations->
                                    bool isValidIP1 = RegexValidation.IPs(line[0]);
                                    bool IsValidIP2 = RegexValidation.IPs(line[1]);
                                    if (!isValidIP1 || !IsValidIP2)
                                        throw new Exceptions.CustomException("Invalid " + (!isValidIP1 ? "Start IP" : "End IP") + (!isValidIP1 && !IsValidIP2 ? " and End IP" : "") + ".");
                                    //<-Validations
                                    Ipstart = System.Text.RegularExpressions.Regex.Replace(line[0], @"0*([0-9]+)", "${1}").Trim();
                                    Ipend = System.Text.RegularExpressions.Regex.Replace(line[1], @"0*([0-9]+)", "${1}").Trim();
                                    Description = line[2];
                                    Enabled = 1;
                                    
                                    // CSV column order: 2 description, 3 ping timeout, 4 don't
                                    // ping, 5 ignore Windows, 6 no SSH, 7 save pinged IP, 8 ignore
                                    // known Windows, 9 SSH port, 10 SIP port. A non-integer in any
                                    // of columns 3 to 10 fails the row through int.Parse.
                                    PingTimeout = int.Parse(line[3]);
                                    IpIgnoreKnownWindows = int.Parse(line[8]);
                                    IpIgnoreWindows = int.Parse(line[5]);
                                    NoSSH = int.Parse(line[6]);
                                    SavePingedIP = int.Parse(line[7]);
                                    DontPing = int.Parse(line[4]);
                                    SSHport = int.Parse(line[9]);
                                    SIPport = int.Parse(line[10]);

                                    if (Ipstart == "" || Ipend == "") {
                                        throw new Exceptions.CustomException("No range specified.");
                                    }

                                    // check if line already exists in table 
                                    DataTable dt = DB.ExecuteDataset("SELECT IprangeID FROM tsysIPScanRanges WHERE Servername = @servername AND Ipstart = @ipstart AND Ipend = @ipend",
                                        DB.NewDBParameter("@servername", Servername),
                                        DB.NewDBParameter("@ipstart", Ipstart),
                                        DB.NewDBParameter("@ipend", Ipend));
                                    // A range counts as a duplicate only on the same server with
                                    // identical normalized start and end; overlapping but
                                    // different ranges are not compared.
                                    if (dt.Rows.Count > 0) {
                                        if ((int)dt.Rows[0][0] > lastId) {
                                            throw new Exceptions.CustomException("This IP range has already been mentioned in the import file.");
                                        }
                                        throw new Exceptions.CustomException("This IP range already exists.");
                                    }

                                    // Fixed schedule values are seven days on, the shared 12:00
                                    // time in every DayNtime, Recurring 0, Minutes 1 and Waittime
                                    // 1. The new id comes back through insertedId so that a later
                                    // error can delete it.
                                    DB.ExecuteInsert(@"INSERT INTO tsysIPScanRanges(
                                            Servername,Ipstart,Ipend,Enabled,PingTimeout,IPIgnoreWindows,DontPing, 
                                            Day1,Day2,Day3,Day4,Day5,Day6,Day7,Day1time,Day2time,Day3time,Day4time,Day5time,Day6time,Day7time,NoSSH,Recurring,Minutes, 
                                            Waittime,SSHport,SIPport,SavePingedIP,Description,IPIgnoreKnownWindows) 
                                            VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,1,1,1,1,1,1,1,@p9,@p9,@p9,@p9,@p9,@p9,@p9,@p8,0,1,1,@p10,@p14,@p11,@p12,@p13)",
                                    out insertedId,
                                    DB.NewDBParameter("@p1", Servername),
                                    DB.NewDBParameter("@p2", Ipstart),
                                    DB.NewDBParameter("@p3", Ipend),
                                    DB.NewDBParameter("@p4", Enabled),
                                    DB.NewDBParameter("@p5", PingTimeout),
                                    DB.NewDBParameter("@p6", IpIgnoreWindows),
                                    DB.NewDBParameter("@p7", DontPing),
                                    DB.NewDBParameter("@p8", NoSSH),
                                    DB.NewDBParameter("@p9", Time),
                                    DB.NewDBParameter("@p10", SSHport),
                                    DB.NewDBParameter("@p11", SavePingedIP),
                                    DB.NewDBParameter("@p12", Description),
                                    DB.NewDBParameter("@p13", IpIgnoreKnownWindows),
                                    DB.NewDBParameter("@p14", SIPport));
                                    insertedIds.Add(insertedId);
                                    ++count;
                                }
                                catch (Exception ex) {
                                    if (line[0].ToLower() != "start ip") { // skip column headers from csv
                                        // The general explanation is added once, before the first
                                        // row message. Each failure then appends its 1-based row
                                        // number, which counts header and skipped lines too.
                                        if (Warning == "") {
                                            Warning = Warning + "<br>Some of the rows in the csv could not be imported! Could be that the key has already been imported, or some information is missing. <br>";
                                        }
                                        // Row text is HTML-encoded because the warning is shown as
                                        // markup. Rows with both addresses empty report only the
                                        // row number and the reason.
                                        if (!String.IsNullOrEmpty(line[0]) || !String.IsNullOrEmpty(line[1])) {
                                            Warning = Warning + "<br>Row " + lineCounter + ":&nbsp;" + HttpUtility.HtmlEncode(line[0]) + "-" + HttpUtility.HtmlEncode(line[1]) + "&nbsp;&nbsp;&nbsp;" + ex.Message;
                                        }
                                        else {
                                            Warning = Warning + "<br>Row " + lineCounter + ":&nbsp;" + ex.Message;
                                        }
                                        // Emsg holds the running warning, so the checks after the
                                        // loop can tell whether any row failed.
                                        returnobject.Emsg = Warning; 
                                    }
                                }
                            }
                            // If nothing was inserted, the whole file fails with the row messages
                            // appended. Otherwise any row warning still fails it, which triggers
                            // the deletion below.
                            if (count == 0) {
                                throw new Exceptions.CustomException("There are no valid entries in this file, or the file does not have the correct format. <br><br>" + returnobject.Emsg);
                            }
                            if (!String.IsNullOrEmpty(returnobject.Emsg)) {
                                throw new Exceptions.CustomException(returnobject.Emsg);
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    returnobject.Error = true;
                    // The generic prefix appears only when nothing was inserted; a file with some
                    // good and some bad rows shows just the row warnings.
                    returnobject.Emsg = ((count > 0) ? "" : "Could not process this file. The file might not have the correct format or have no correct entries. <br><br>") + ex.Message;
                }

                // Removes every range this request inserted when anything failed, so a partly bad
                // file leaves the table as it was. The list holds only integer ids returned by the
                // inserts.
                if (returnobject.Error && insertedIds.Count > 0) {
                    // delete valid rows
                    DB.ExecuteNonQuery("DELETE FROM tsysIPScanRanges WHERE IprangeID IN (" + string.Join(",", insertedIds) + ")");
                }

                if (!returnobject.Error) {
                    // Only a fully successful import is audited, and the entry names the uploaded
                    // file.
                    AuditLog.Log(1, "Imported IP Ranges from file '" + file.FileName + "'. (Scanning targets)", User.Current());
                }
            }
            else {
                returnobject.Error = true;
                // Reached when no file was posted or the posted file has length 0; the message
                // quotes the application's MaxFileSize setting.
                returnobject.Emsg = "Filesize has to be between 0MB and " + HttpContext.Current.Application["MaxFileSize"] + "MB.";
            }

            if (!returnobject.Error) {
                // Credential mappings are refreshed for each new range only after success, so ids
                // that were deleted are never mapped.
                foreach (int id in insertedIds) {
                    CredentialMappingsController.UpdateMapping(Enums.CredentialMappingType.IPRange, id.ToString());
                }
            }
           
            HttpContext.Current.Response.Write(returnobject.GetJson());
        }

    }
}
