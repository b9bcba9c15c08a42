/*
 * Fills the DataTables for one section of an asset's software details, chosen by the request's
 * maindet value, for the asset in the AssetID parameter. software loads the software list and
 * matching antivirus products, features loads hardware features, and licenses loads serials after
 * a ViewLicenseKeys check. sqlserverinfo loads SQL Server instances and their databases, and any
 * other value, including none, loads antivirus records. Only the tables of the chosen section are
 * assigned; the rest keep whatever the caller passed in.
 */
using System.Data;
using System.Web;

using GARTATRO.Enums;

namespace GARTATRO.WS {
    public static class Softcomp {
        public static void Load(ref DataTable dsSoftware, ref DataTable dsSerials, ref DataTable dsAntivirus, ref DataTable dsAntivirusSoftware,ref DataTable dsFeatures, ref DataTable dsSqlServer)
        {
            HttpContext context = HttpContext.Current;
     
            // The website access check runs before any branch and before any database call.
            User.Current().CheckUserWebsiteAccess();


     
            if (HttpUtility.UrlDecode(context.Request["maindet"]) == "software")
            {

 
                const bool sproc = true;
                IDbDataParameter[] parms = new IDbDataParameter[1];
                        parms[0] = DB.NewDBParameter("@assetid", context.Request["AssetID"]);

                dsSoftware = DB.ExecuteObject("web50softwarescreen",sproc,parms);

                // A failed antivirus lookup is swallowed, leaving dsAntivirusSoftware as passed in
                // while dsSoftware keeps its new result.
                try {
                        // Installed software names are joined to tsysantivirus with LIKE, so each
                        // Software value there acts as a pattern; a name that matches two patterns
                        // yields two rows.
                        const string query = "SELECT tblSoftwareUni.softwareName, tblSoftware.Lastchanged FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID INNER JOIN tsysantivirus ON tblSoftwareUni.softwareName LIKE tsysantivirus.Software WHERE (tblSoftware.AssetID = @assetID)";
                    parms = new IDbDataParameter[1];
                            parms[0] = DB.NewDBParameter("@assetID", context.Request["AssetID"]);

                    dsAntivirusSoftware = DB.ExecuteDataset(query, sproc, parms);
                }
                catch {
                }
            }

            // Load features
                else if (HttpUtility.UrlDecode(context.Request["maindet"]) == "features") {
                    // Any error while loading features is ignored, and dsFeatures keeps the
                    // caller's value.
                    try {
                    const bool sproc = true;
                    IDbDataParameter[] parms = new IDbDataParameter[1];
                            parms[0] = DB.NewDBParameter("@assetid", context.Request["AssetID"]);

                    dsFeatures = DB.ExecuteObject("web50hwfeatures",sproc,parms);
                }
                catch
                {
                }
            }
            // Load licenses
            else if (HttpUtility.UrlDecode(context.Request["maindet"]) == "licenses")
            {
                // The role check is made before the serial query is run.
                User.Current().CheckRoleRedirect(Permission.ViewLicenseKeys);
                const bool sproc = true;
                IDbDataParameter[] parms = new IDbDataParameter[1];
                        // This stored procedure takes the asset id under the name @comp.
                        parms[0] = DB.NewDBParameter("@comp", context.Request["AssetID"]);

                dsSerials = DB.ExecuteObject("web50hwSerials",sproc,parms);
            }

            else if (HttpUtility.UrlDecode(context.Request["maindet"]) == "sqlserverinfo")
            { 
                // The left outer join keeps instances that have no databases. Rows come one per
                // database, ordered by instance id and then database name.
                const string oQuery = "SELECT tblSqlServers.sqlServerId, tblSqlServers.dataPath, tblSqlServers.fileVersion, tblSqlServers.displayVersion," +
                                    "tblSqlServers.installPath, tblSqlServers.isWow64, tblSqlServers.language, tblSqlServers.skuName, tblSqlServers.spLevel, tblSqlServers.version, tblSqlServers.serviceName, tblSqlDatabases.dataFilesSizeKb, " +
                                    "tblSqlDatabases.logFilesSizeKb, tblSqlDatabases.logFilesUsedSizeKb, tblSqlDatabases.name FROM tblSqlServers LEFT OUTER JOIN tblSqlDatabases ON tblSqlServers.sqlServerId = tblSqlDatabases.sqlServerId " +
                                    "WHERE (tblSqlServers.AssetID = @assetid) ORDER BY tblSqlServers.sqlServerId, tblSqlDatabases.name";

                const bool sproc = true;
                IDbDataParameter[] parms = new IDbDataParameter[1];
                        parms[0] = DB.NewDBParameter("@assetid", context.Request["AssetID"]);

                dsSqlServer = DB.ExecuteDataset(oQuery, sproc, parms);
            }

            else
            {

       
                const string query = "SELECT DisplayName, LastChanged FROM tblAntivirus WHERE AssetID=@assetID";

                const bool sproc = true;
                IDbDataParameter[] parms = new IDbDataParameter[1];
                        parms[0] = DB.NewDBParameter("@assetID", context.Request["AssetID"]);

                // Unlike the lookup that follows, this query is outside a try, so its errors reach
                // the caller.
                dsAntivirus = DB.ExecuteDataset(query, sproc, parms);
                try
                {
                    const string query2 = "SELECT tblSoftwareUni.softwareName, tblSoftware.Lastchanged FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID INNER JOIN tsysantivirus ON tblSoftwareUni.softwareName LIKE tsysantivirus.Software WHERE (tblSoftware.AssetID = @assetID)";
                    parms = new IDbDataParameter[1];
                            parms[0] = DB.NewDBParameter("@assetID", context.Request["AssetID"]);

                    dsAntivirusSoftware = DB.ExecuteDataset(query2, sproc, parms);
                }
                catch
                {
                }
            }

        }
    }
}
