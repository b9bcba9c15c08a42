/*
 * Handles the deployment pages for schedules and for deployment/scan configurations. Load reads
 * the "action" request value. On a first request it fills the caller's ref parameters, deletes or
 * renames records, toggles configs or returns an asset list. On a postback it saves a schedule or
 * a config. Results go back in two ways: through the ref parameters that the page renders, or as
 * JSON written straight to the response, either from JsReturnObject or built by hand. Most writes
 * end with Cascade and an audit log entry. Schedules store week and month days as bitmasks and
 * repeat intervals as TimeSpan ticks.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Data;
using System.Linq;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Globalization;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.Controllers;
using Newtonsoft.Json;
using GARTATRO.WS.Exclude;

namespace GARTATRO.CF
{
    /// <summary>
    /// Stateless helper: every value it works on comes from the current HttpContext request or from
    /// the database through DB, so it holds no data between calls.
    /// </summary>
    public  static class DeploymentSchedules
    {
        /// <summary>
        /// Entry point for the page. Only the ref parameters used by the handled action are
        /// assigned; the others keep whatever the caller passed in. licensedAssets is refreshed
        /// only when the request carries no action at all.
        /// </summary>
        public static void Load(ref DataTable schedules, ref DataTable configs, ref DataRow currentSchedule, ref DataRow currentConfig, ref DataTable packages, ref DataTable assetGroups, ref DataTable reports, ref DataTable assets, ref DataTable selectedAsset, ref Dictionary<int, List<string>> selectedAssets, ref DataRow settings, ref Dictionary<string, DateTime> executions, ref Dictionary<string, DateTime> execution, ref DataTable scanningServers, ref int licensedAssets)
        {

            #region Check user permisisons
            // The Deployment permission check is made before any action is dispatched or any data
            // is read.
            User.Current().CheckRoleRedirect(Permission.Deployment);
            #endregion

            // The direct cast throws InvalidCastException unless the current handler is a
            // System.Web.UI.Page, so Load must be called while a page is being processed.
            System.Web.UI.Page objPage = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            // Non-postback requests carry the load, delete, rename and toggle actions. Postbacks
            // carry the form submissions that save a schedule or a config.
            if (!objPage.IsPostBack)
            {
                // A missing action becomes the empty string, so no case matches. Lowercasing makes
                // every action name match regardless of case.
                switch ((context.Request["action"] ?? "").ToLower())
                {
                    // Schedules
                    case "loadschedules":     LoadSchedules(ref schedules);
                        break;

                    // On a plain request editschedule only loads the row to edit. The same action
                    // on a postback is routed to SaveSchedule instead.
                    case "editschedule":      LoadSchedule(ref currentSchedule);
                        break;

                    // Writes its own JSON reply. When the schedule is still referenced, the reply
                    // asks the client to confirm with the cascadeSchedules action handled just
                    // below.
                    case "delschedule":       DeleteSchedule();
                        break;

                    // Reached with the action name that DeleteSchedule puts in its Cascade error
                    // reply. Because of the lowercasing above, "cascadeSchedules" matches this
                    // case.
                    case "cascadeschedules":  CascadeDeleteSchedule();
                        break;

                    // Inline rename of a schedule from the schedules table; it writes a JSON
                    // reply.
                    case "scheduletbl":       SaveScheduleTable();
                        break;


                    // Deployment/Scan configs
                    case "loadconfigs": LoadConfigs(ref configs, ref selectedAssets, ref execution, ref scanningServers);
                        break;

                    // Adding and editing a config load the same dropdown lists. LoadConfig reads
                    // the action itself to decide whether to load the existing config as well.
                    case "addconfig": LoadConfig(ref currentConfig, ref packages, ref schedules, ref assetGroups, ref reports, ref assets, ref selectedAsset, ref settings);
                        break;

                    case "editconfig": LoadConfig(ref currentConfig, ref packages, ref schedules, ref assetGroups, ref reports, ref assets, ref selectedAsset, ref settings);
                        break;

                    // Deletes a config. Nothing is written to the response for this action.
                    case "delconfig": DeleteConfig();
                        break;

                    // Last executed
                    case "showlastexecuted": LoadScheduleExecution(ref executions);
                        // Fills executions with the last run of one config on every scanning
                        // server, keyed by server name.
                        break;

                    // Asset list
                    case "getassetslist": GetAssets();
                        // Writes a complete DataTables JSON reply and ends the response.
                        break;
                }

                // Contains is used instead of an exact match, and the check sits outside the
                // switch. Any action string holding "chkconfigtbl" therefore toggles a config's
                // Enabled flag.
                if ((context.Request["action"] ?? "").ToLower().Contains("chkconfigtbl")) 
                    ToogleConfig();
            }
            else
            {
                // Unlike the first branch, the action is lowercased without a null fallback, so a
                // postback must carry an action value.
                switch(context.Request["action"].ToLower())
                {
                    // Adding and editing a schedule share SaveSchedule, which reads the action
                    // again to choose between INSERT and UPDATE.
                    case "addschedule": SaveSchedule();
                        break;
                    case "editschedule": SaveSchedule();
                        break;
                    // SaveConfig also handles a "run now" request and a rerun of an existing
                    // config. It tells these apart by the visible and config request values, not
                    // by the action.
                    case "addconfig":  SaveConfig();                        
                        break;
                    case "editconfig": SaveConfig();
                        break;
                    // Any other postback action does nothing here.
                    default:  break;
                }
            }

            // Update number of licensed assets
            if (context.Request["action"] == null)
                Int32.TryParse(DB.ExecuteScalar(@"SELECT COUNT(AssetID) FROM tblAssets WHERE Assettype <> 208").ToString(), out licensedAssets);
        }

        
        #region Load

        #region Deployment/Scan config
        
        /// <summary>
        /// Builds the config grid. Configs are joined to their package with an inner join, so a
        /// config whose package row is missing is not listed. Schedule, asset group and report are
        /// left joins and come back null when unset. For each config it then runs separate queries
        /// for its linked asset names and, with a single scanning server, its last run.
        /// </summary>
        private static void LoadConfigs(ref DataTable configs, ref Dictionary<int, List<string>> selectedAssets, ref Dictionary<string, DateTime> execution, ref DataTable scanningServers)
        {
            // Visible = 1 leaves out the hidden "run now" configs that SaveConfig inserts with
            // Visible 0.
            configs = DB.ExecuteDataset(@"SELECT ps.PackageScheduleID AS ConfigID, p.PackageName, p.PackageID, s.ScheduleName, a.AssetGroup,r.Reporttitle , 
                                          ps.LinkType, ps.Enabled, ps.Creator, ps.CreationDate, ps.Modifier, ps.ModificationDate, ps.WOL, ps.WOLTime, ps.DeployAfterScan, p.RunMode   
                                          FROM TsysPackageSchedule ps 
                                          JOIN tsysPackages p ON ps.PackageID = p.PackageID 
                                          LEFT OUTER JOIN tsysSchedule s ON ps.ScheduleID = s.ScheduleID 
                                          LEFT OUTER JOIN tblAssetGroups a ON ps.AssetGroupID = a.AssetGroupID 
                                          LEFT OUTER JOIN tsysReports r ON ps.Reportquery = r.Reportquery
                                          WHERE Visible = 1");

            // Both dictionaries are recreated on every call, so entries from an earlier load never
            // carry over.
            selectedAssets = new Dictionary<int, List<string>>();
            execution = new Dictionary<string, DateTime>();
            
   
            foreach (DataRow r in configs.Rows)
            {
                DateTime lastRun;
                List<string> assetsForConfig = new List<string>();
                // tsysPackageScheduleAsset.ScheduleID holds a config ID (PackageScheduleID), as
                // SaveConfig writes it, which is why ConfigID is the value bound here.
                DataTable assetsTable = DB.ExecuteDataset(@"SELECT a.AssetName FROM tblAssets a JOIN tsysPackageScheduleAsset psa ON psa.AssetID = a.AssetID WHERE psa.ScheduleID = @ScheduleID", DB.NewDBParameter("@ScheduleID", (int)r["ConfigID"]));

                foreach (DataRow assetRow in assetsTable.Rows)
                {
                    // Only the names are kept for display. The asset IDs are loaded separately by
                    // LoadConfig when a config is edited.
                    assetsForConfig.Add(assetRow["AssetName"].ToString());
                }

                // Keyed by the integer ConfigID. Dictionary.Add throws ArgumentException if the
                // same ConfigID appears twice in configs.
                selectedAssets.Add((int)r["ConfigID"], assetsForConfig);

                // Get all scanning servers.
                scanningServers = DB.ExecuteDataset("SELECT servername FROM tsysASServers");

                // For if there is no asexecutor load the last runs.
                if (scanningServers.Rows.Count == 1)
                {
                    // Give all the scan servers last run to display in the config.
                    DataTable execDataTable = DB.ExecuteDataset(@"SELECT PackageScheduleID, LastRun, Servername FROM tsysPackageExecution
                                                                     RIGHT JOIN tsysASServers on Servername = ScanServer 
                                                                     WHERE PackageScheduleID = @ConfigID OR PackageScheduleID IS NULL",
                                                                 DB.NewDBParameter("@ConfigID", (int)r["ConfigID"])
                    );

                    // The RIGHT JOIN with this WHERE yields, per server, either its rows for this
                    // config or a single null row if it has no executions at all. A server whose
                    // executions all belong to other configs yields nothing. Only row 0 is used. A
                    // row with a LastRun gives that time; a null row, a null LastRun or no rows
                    // gives DateTime.MinValue.
                    if (execDataTable.Rows.Count == 0)
                    {
                        // DateTime.MinValue serves as the "never run" marker here, and also in
                        // LoadScheduleExecution.
                        lastRun = System.DateTime.MinValue;
                    }
                    else if(execDataTable.Rows[0]["LastRun"] != System.DBNull.Value && !string.IsNullOrEmpty(execDataTable.Rows[0]["LastRun"].ToString()))
                    {
                        // Direct cast; the column is expected to come back as DateTime once DBNull
                        // and empty values are excluded above.
                        lastRun = (DateTime)execDataTable.Rows[0]["LastRun"];
                    }
                    else
                    {
                        lastRun = System.DateTime.MinValue;
                    }

                    // Keyed by ConfigID as a string, unlike selectedAssets, which uses the int.
                    // Entries exist only when exactly one scanning server is registered. With
                    // several servers, per-server times come from LoadScheduleExecution.
                    execution.Add(r["ConfigID"].ToString(), lastRun);
                }
            }
        }

        // Deployment/Scan config
        private static void LoadConfig(ref DataRow currentConfig, ref DataTable packages, ref DataTable schedules, ref DataTable assetGroups, ref DataTable reports, ref DataTable assets, ref DataTable selectedAsset, ref DataRow settings)
        {
            // Fills every dropdown for the config form. The existing config row is loaded only for
            // editconfig.
            HttpContext context = HttpContext.Current;
            
            // Only enabled packages are offered. RunMode is loaded so the form can tell which
            // packages take a run mode from the user, the -1 case in SaveConfig.
            packages = DB.ExecuteDataset( "SELECT PackageID, PackageName, RunMode FROM tsysPackages WHERE Enabled = 1 ORDER BY PackageName");
            schedules = DB.ExecuteDataset( "SELECT ScheduleID, ScheduleName FROM tsysSchedule ORDER BY ScheduleName");
            assetGroups = DB.ExecuteDataset( "SELECT AssetGroupID, AssetGroup FROM tblAssetGroups ORDER BY AssetGroup");
            // Rows[0] assumes tsysConfig has at least one row; an empty table throws
            // IndexOutOfRangeException.
            settings = DB.ExecuteDataset("SELECT DeploymentRunMode FROM tsysConfig").Rows[0];
            // The application value must have been set as a bool; unboxing a missing entry throws.
            // The flag selects a catalog query for the database engine in use.
            if ((bool)HttpContext.Current.Application["IsSqlServer"])
            {
                // On SQL Server, lists only reports whose backing view has a column whose name
                // contains AssetID, so every listed report can target assets.
                reports = DB.ExecuteDataset( @"SELECT r.Reporttitle AS ReportName, r.Reportquery FROM tsysreports r 
                                                JOIN sysobjects v ON v.name COLLATE DATABASE_DEFAULT = r.Reportquery COLLATE DATABASE_DEFAULT 
                                                JOIN syscolumns c ON c.id = v.id WHERE c.name 
                                                LIKE '%AssetID%' AND v.type='v' 
                                                ORDER BY r.Reporttitle");
            }
            else
            {
                // Otherwise the same filter is applied through tsysDBobjects, by searching the
                // stored query text for AssetID.
                reports = DB.ExecuteDataset( @"SELECT r.Reporttitle AS ReportName, r.Reportquery FROM tsysreports AS r 
                                            INNER JOIN tsysDBobjects AS o ON r.Reportquery = o.DBobjName 
                                            WHERE o.Query LIKE '%AssetID%' ORDER BY r.Reporttitle");
            }

            // Safe to lowercase without a null check, because Load calls this only for the
            // addconfig and editconfig actions.
            if (context.Request["action"].ToLower() == "editconfig")
            {
                // A missing or non-numeric configID throws here, before any lookup.
                int ID = int.Parse(context.Request["configID"]);
                // Rows[0] throws if no config has this ID.
                currentConfig = DB.ExecuteDataset("SELECT * FROM TsysPackageSchedule WHERE PackageScheduleID = @ID", DB.NewDBParameter("@ID", ID)).Rows[0];

                // Only for LinkType 2 are the linked asset IDs and names loaded. For other link
                // types selectedAsset keeps the caller's value.
                if (int.Parse(currentConfig["LinkType"].ToString()) == 2)
                {
                    selectedAsset = DB.ExecuteDataset(@"SELECT a.AssetID, a.Assetname FROM tblAssets a JOIN tsysPackageScheduleAsset psa ON psa.AssetID = a.AssetID WHERE psa.ScheduleID = @ScheduleID", DB.NewDBParameter("@ScheduleID", ID));
                }
            }
        }

        #endregion 

        #region Schedules

        /// <summary>
        /// Every save or delete path that must reach the deployment side goes through this one call
        /// to UpdateController with UpdateItem.Deployment.
        /// </summary>
        private static void Cascade()
        {
            UpdateController.Update(UpdateItem.Deployment);
        }

        private static void LoadSchedules(ref DataTable schedules)
        {
            // Loads all schedules with every column and no ordering; the page orders or filters
            // them if needed.
            schedules = DB.ExecuteDataset("SELECT * FROM tsysSchedule");
        }

        private static void LoadSchedule(ref DataRow currentSchedule)
        {
            HttpContext context = HttpContext.Current;
            
            // The ID comes from the query string or form; a missing value makes int.Parse throw.
            int scheduleID = int.Parse(context.Request["scheduleID"]);
            
            // Rows[0] throws IndexOutOfRangeException when the ID does not exist.
            currentSchedule = DB.ExecuteDataset("SELECT * FROM tsysSchedule WHERE ScheduleID = @id", DB.NewDBParameter("@id",scheduleID)).Rows[0];

        }
        #endregion   

        // Deployment/Scan schedule last executed.
        private static void LoadScheduleExecution(ref Dictionary<string, DateTime> executions)
        {
            // Runs one query per scanning server for the config in the ConfigID request value, and
            // builds a dictionary from server name to last run.
            HttpContext context = HttpContext.Current;
            
            // The column is selected as "servername" but read below as "Servername". DataRow
            // lookups still work, because DataTable column names match case-insensitively.
            DataTable ScanningServers = DB.ExecuteDataset(@"SELECT servername FROM tsysASServers");
      
            // Recreated per call, so it holds exactly one entry per registered server, no more.
            executions = new Dictionary<string, DateTime>();

            // Give all the scan servers last run to display in the config.
            foreach (DataRow r in ScanningServers.Rows)
            {
                // The ConfigID is passed to the parameter as the raw request string, not parsed to
                // an int first.
                DataTable execDataTable = DB.ExecuteDataset(@"SELECT LastRun FROM tsysPackageExecution
                                            WHERE PackageScheduleID = @ConfigID AND ScanServer = @Server", DB.NewDBParameter("@Server", r["Servername"]), DB.NewDBParameter("@ConfigID", context.Request["ConfigID"]));

                // A server with no execution row for this config gets DateTime.MinValue, the same
                // "never run" marker used in LoadConfigs.
                executions.Add(r["Servername"].ToString(), execDataTable.Rows.Count == 0 ? System.DateTime.MinValue : (DateTime)execDataTable.Rows[0]["LastRun"]);
            }
        }

        #endregion

        #region Save - Schedule 

        /// <summary>
        /// Validates the schedule form, derives the WeekDays or MonthDays bitmask, the Interval
        /// ticks and two display strings for the chosen execution mode, then inserts or updates the
        /// row. It always writes a JsReturnObject. On success that holds one row for the client
        /// table; on failure it holds an error message chosen by exception type.
        /// </summary>
        private static void SaveSchedule()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject returnObject = new JsReturnObject();
            try
            {
                #region Get Variables

                // These defaults stay when a mode sets nothing. "Once" keeps Interval 0. Weekly or
                // Monthly without their day fields keep 0 and empty text.
                long interval = 0;
                string descr = "";
                string nextExec = "";

                string executionMode = context.Request["executionMode"];

                // Only the empty string is rejected here. A null name passes and fails later at
                // Trim, which the NullReferenceException handler reports as "All fields must be
                // filled in!".
                if (context.Request["name"] == "") 
                    throw new ArgumentException("Schedule name must be filled in");

                if (context.Request["startTime"] == "") 
                    throw new ArgumentException("Start time must be filled in");

                // Parsed with the current user's DateTimeFormat. A mismatch raises
                // FormatException, reported as "Invalid date format!".
                DateTime startTime = DateTime.ParseExact(context.Request["startTime"], User.Current().DateTimeFormat, null);
                string repeatDays = context.Request["repeatDays"];
                string repeatWeekDays = context.Request["repeatWeekDays"];
                // Takes the first of the three mode-specific fields that is present. The value
                // "once" means a single run per day; anything else, null included, means a repeat
                // every N hours.
                string repeatTimes = context.Request["DayExecuteTimes"] ?? context.Request["WeekExecuteTimes"] ?? context.Request["MonthExecuteTimes"];

                int weekDays = 0;
                int monthDays = 0;
            
                #endregion

                #region Calculate weekdays, monthdays and interval

                // Interval mode stores a free repeat period. For example, 1 day, 2 hours and 30
                // minutes gives 95,400 seconds, stored as 954,000,000,000 ticks, with the
                // description "Every 1d, 2h, 30m".
                if (executionMode == "Interval")
                {
                    // Get values 
                    int hours = int.Parse(context.Request["repeatHours"]);
                    int mins = int.Parse(context.Request["repeatMins"]);
                    // Here repeatDays is read as a single number. In Monthly mode the same field
                    // holds a comma-separated list of month days.
                    int days = int.Parse(context.Request["repeatDays"]);

                    // Do not add entry if values are 0
                    if (hours == 0 && mins == 0 && days == 0)
                        throw new ArgumentException("Repeat interval should at least have 1 minute");

                    // Calculate repeat interval
                    interval = Convert(days, hours, mins, 0);

                    // Calculate description
                    descr = "Every " + days + "d, " + hours + "h, " + mins + "m";
                    // Keeps the text before the first space of the formatted date, which is the
                    // date part when the user's format separates date and time with a space.
                    nextExec = "Starts on " + startTime.Date.ToString(User.Current().DateTimeFormat).Split(' ')[0];
                }
                else if (executionMode=="Daily")
                {
                    // For example, DayInterval 6 stores 6 × 3,600 × 10,000,000 = 216,000,000,000
                    // ticks, described as "Every 6 hours".
                    if (repeatTimes != "once")
                    {
                        int hours = int.Parse(context.Request["DayInterval"]);

                        interval = Convert(0, hours, 0, 0);
                        descr = "Every " + hours + " hours";
                    }
                    else
                    {
                        // A single daily run still stores a 24-hour interval, 864,000,000,000
                        // ticks, so Interval is never 0 outside Interval and Once modes.
                        interval = Convert(0, 24, 0, 0);
                        descr = "None";
                    }
 
                    nextExec = "Everyday";
                }
                else if (executionMode == "Weekly")
                {
                    // Convert integers to inverse-binary
                    if(repeatWeekDays != null)
                    {
                        // Day numbers 1 to 7 arrive comma-separated. The shift parses as 1 <<
                        // (temp - 1), because subtraction binds tighter than <<. So "1,3,5" sets
                        // bits 0, 2 and 4, giving WeekDays 21.
                        string[] days = repeatWeekDays.Split(',');
                        ArrayList dayNames = new ArrayList();
                        // The fixed en-US culture keeps the labels independent of server culture.
                        // Its AbbreviatedDayNames start with Sunday, so days 1, 3 and 5 read "Sun,
                        // Tue, Thu".
                        var ci = new CultureInfo("en-US");
                        var dayCollection = ci.DateTimeFormat.AbbreviatedDayNames;

                        // An empty list is rejected, but a missing field skips the whole block,
                        // leaving WeekDays 0 and no description.
                        if (repeatWeekDays != "")
                        {
                            foreach(string s in days)
                            {
                                int temp = int.Parse(s);
                                int digit = 1 << (temp) - 1;
                                weekDays |= digit;
                                dayNames.Add(dayCollection[temp-1]);
                            }
                        }
                        else throw new ArgumentException("No days are selected!");

                        if (repeatTimes != "once")
                        {
                            // Same hour-based repeat as Daily, read from the WeekInterval field.
                            int hours = int.Parse(context.Request["WeekInterval"]);

                            interval = Convert(0, hours, 0, 0);
                            descr = "Every " + hours + " hours";
                        }
                        else
                        {
                            interval = Convert(0, 24, 0, 0);
                            descr = "None";
                        }

                        nextExec = "Every " + String.Join(", ", dayNames.ToArray());
                    }
                }
                else if (executionMode == "Monthly")
                {
                    if (repeatDays != null)
                    {
                        if (repeatDays != "")
                        {
                            // For example, "1,15,22" sets bits 0, 14 and 21, so MonthDays = 1 +
                            // 16,384 + 2,097,152 = 2,113,537. The label reads "Every 1st, 15th,
                            // 22nd".
                            string[] days = repeatDays.Split(',');
                            monthDays = CalculateMonthdays(days);
                            List<string> selectedDays = GetDaysWithAddition(days);

                            nextExec = "Every " + String.Join(", ", selectedDays.ToArray());
                        }
                        else
                            throw new ArgumentException("No days are selected!");

                        if (repeatTimes != "once")
                        {
                            // Same hour-based repeat as Daily, read from the MonthInterval field.
                            int hours = int.Parse(context.Request["MonthInterval"]);

                            interval = Convert(0, hours, 0, 0);
                            descr = "Every " + hours + " hours";
                        }
                        else
                        {
                            interval = Convert(0, 24, 0, 0);
                            descr = "None";
                        }
                    }
                }
                else if (executionMode == "Once")
                {
                    // Once mode only sets text, so Interval, WeekDays and MonthDays are all stored
                    // as 0.
                    nextExec = "On " + startTime.Date.ToString(User.Current().DateTimeFormat).Split(' ')[0];
                    descr = "None";
                }
                #endregion

                #region Handle input
                // Stays 0 unless the action is addschedule or editschedule. The value goes back to
                // the client in the JSON row.
                int ScheduleID = 0;

                if (context.Request["action"].ToLower() == "addschedule")
                {
                    // ExecuteInsert returns the new ScheduleID through its out parameter. The name
                    // is trimmed before it is stored.
                    DB.ExecuteInsert("INSERT INTO tsysSchedule(ScheduleName, StartTime, MonthDays, WeekDays, Interval, ExecutionMode) VALUES( " + "@ScheduleName, @StartTime, @MonthDays, @WeekDays, @Interval, @ExecutionMode)", out ScheduleID, DB.NewDBParameter("@ScheduleName", context.Request["name"].Trim()), DB.NewDBParameter("@StartTime", startTime), DB.NewDBParameter("@MonthDays", monthDays), DB.NewDBParameter("@WeekDays", weekDays), DB.NewDBParameter("@Interval", interval), DB.NewDBParameter("@ExecutionMode", executionMode));

                    // Adding a schedule makes no Cascade call; only the edit branch below does.
                    AuditLog.Log(2, "Added new schedule: '" + context.Request["name"].Trim() + "' (Schedules).", User.Current());
                }
                else if (context.Request["action"].ToLower() == "editschedule")
                {
                    // The name is read before the update so that the audit entry shows the name
                    // the schedule had before this edit.
                    ScheduleID = int.Parse(context.Request["scheduleID"]);
                    // The stored timing fields are read before the UPDATE, because the comparison
                    // below needs the old values.
                    string currentScheduleName = (string)DB.ExecuteScalar("Select ScheduleName from tsysSchedule WHERE ScheduleID = @ScheduleID", DB.NewDBParameter("@ScheduleID", ScheduleID));

                    // Check if the edited fields are the same
                    DataRow originalSchedule = DB.ExecuteDataset("SELECT StartTime, Interval, WeekDays, MonthDays, ExecutionMode FROM tsysSchedule WHERE ScheduleID = @scheduleid", DB.NewDBParameter("@scheduleid", ScheduleID)).Rows[0];
                    
                    // Update it in the database.
                    DB.ExecuteNonQuery(@"UPDATE tsysSchedule SET ScheduleName = @ScheduleName, StartTime = @StartTime, MonthDays = @MonthDays, WeekDays = @WeekDays, Interval = @Interval, ExecutionMode = @ExecutionMode WHERE ScheduleID = @ScheduleID",
                    DB.NewDBParameter("@ScheduleName", context.Request["name"].Trim()), DB.NewDBParameter("@StartTime", startTime), DB.NewDBParameter("@MonthDays", monthDays), DB.NewDBParameter("@WeekDays", weekDays), DB.NewDBParameter("@Interval", interval), DB.NewDBParameter("@ExecutionMode", executionMode), DB.NewDBParameter("@ScheduleID", ScheduleID));

                    // If a change has been made to the schedule which will result in a directive 
                    // change, then all the package schedules for this schedule will have value changed to 1;
                    if ((DateTime)originalSchedule["StartTime"] != startTime || (Int64)originalSchedule["Interval"] != interval || (Byte)originalSchedule["WeekDays"] != weekDays || 
                        (int)originalSchedule["MonthDays"] != monthDays || (string)originalSchedule["ExecutionMode"] != executionMode)
                    {
                        // Only a change to StartTime, Interval, WeekDays, MonthDays or
                        // ExecutionMode flags the linked configs. A pure rename leaves HasChanged
                        // untouched. The casts assume the column types bigint, tinyint, int and
                        // string; any other type throws InvalidCastException.
                        DB.ExecuteNonQuery(@"UPDATE tsysPackageSchedule SET HasChanged = 1 WHERE ScheduleID = @scheduleid", DB.NewDBParameter("@scheduleid", ScheduleID));
                    }
                    
                    // Runs after the HasChanged flags are written, so the update it triggers sees
                    // them.
                    Cascade();
                    
                    // Logged with the name read before the update.
                    AuditLog.Log(1, "Altered schedule: '" + currentScheduleName + "' (Schedules).", User.Current());
                }
                #endregion

                #region Add data to json object

                // The row shows the raw request name, untrimmed, while the database holds the
                // trimmed one. In add mode ScheduleID is the newly inserted ID.
                returnObject.AddedRows.Add(new string[] { context.Request["name"], 
				                                          ScheduleID.ToString(), 
                                                          startTime.ToString(User.Current().DateTimeFormat),
                                                          executionMode,
                                                          nextExec,
                                                          descr,
                                                          "" 
                                                        });
                #endregion
            }
            catch (FormatException) { returnObject.Error = true; returnObject.Emsg = "Invalid date format!"; }
            catch (NullReferenceException) { returnObject.Error = true; returnObject.Emsg = "All fields must be filled in!"; }
            catch (ArgumentException e) { returnObject.Error = true; returnObject.Emsg = e.Message; }
            catch (Exception e) { ErrorLogging.LogToFile(e); returnObject.Error = true; returnObject.Emsg = e.Message; }

            // Written in every outcome, error or success, so the client always receives a
            // JsReturnObject.
            context.Response.Write(returnObject.GetJson());
        }

        // Save schedule Name changes in table
        private static void SaveScheduleTable()
        {
            // Saves an inline name edit with no validation and no try/catch. A bad ScheduleID or a
            // missing value throws out of the request, and no Cascade call is made because only
            // the name changes.
            HttpContext context = HttpContext.Current;
            JsReturnObject returnObject = new JsReturnObject();
            int ScheduleID = int.Parse(context.Request["ScheduleID"]);
            string value = context.Request["value"];
            // The old name is read before the update for the audit entry, which records both the
            // old and the new value.
            string currentScheduleName = (string)DB.ExecuteScalar("Select ScheduleName from tsysSchedule WHERE ScheduleID = @ScheduleID", DB.NewDBParameter("@ScheduleID", ScheduleID));

            // The trimmed value is stored, but the reply below echoes the untrimmed request value.
            DB.ExecuteNonQuery(@"UPDATE tsysSchedule SET ScheduleName = @ScheduleName WHERE ScheduleID = @ScheduleID",
                                DB.NewDBParameter("@ScheduleName", value.Trim()),
                                DB.NewDBParameter("@ScheduleID", ScheduleID)
            );

            returnObject.AddedRows.Add(new string[] { context.Request["value"] });
            context.Response.Write(returnObject.GetJson());

            // Logged after the reply is written, so a failure here cannot change what the client
            // already received.
            AuditLog.Log(1, "Altered schedule: '" + currentScheduleName + "' (Schedules).", currentScheduleName, value, User.Current());
        }

        #endregion

        #region Save - Config 
        // Saves config with new/updated info
        private static void SaveConfig()
        {
            // Three request shapes. With no "config" value and no "visible" value, it adds or
            // edits a scheduled, visible config. With "visible" present, it inserts a hidden "run
            // now" config. With "config" present, it only marks that config to run now. Any
            // exception becomes an error reply; all but CustomException are also logged.
            HttpContext context = HttpContext.Current;
            string[] assets;
            IDbDataParameter[] dp;

            JsReturnObject returnObject = new JsReturnObject();
   
            try
            {
                #region Get required variables 
                // A package is required in every mode, including a rerun of an existing config.
                if (context.Request["package"]==null) 
                    throw new ArgumentException("No package is selected ! If there are no packages please create one !");
                
                int package = int.Parse(context.Request["package"]);
            
                #endregion
                #region Get variables
                // The checkbox counts as ticked when the field is present at all, whatever its
                // value.
                bool wol = !(context.Request["WakeOnLan"] == null);

                // Stays DBNull when no boot time is sent. Otherwise it must be an integer from 0
                // to 30.
                object wolTime = DBNull.Value;

                if (context.Request["WakeOnLanTime"] != null)
                {
                    try
                    {
                        // A non-integer is turned into a readable ArgumentException. The range
                        // errors thrown inside this try are not FormatExceptions, so they pass the
                        // catch below unchanged.
                        wolTime = int.Parse(context.Request["WakeOnLanTime"]);

                        if (int.Parse(wolTime.ToString()) < 0)
                            throw new ArgumentException("The estimated boot time can not be smaller than 0!");
                        if (int.Parse(wolTime.ToString()) > 30)
                            throw new ArgumentException("The estimated boot time can not be bigger than 30!");
                    }
                    catch (FormatException)
                    {
                        throw new ArgumentException("The estimated boot time has to be an integer!");
                    }
                    
                }

                // Required in all modes; a missing value makes int.Parse throw, and the outer
                // handler reports it as an error.
                bool retry = int.Parse(context.Request["retry"]) == 1;
                object retryDate = DBNull.Value;
                int retryTime = 0;
                if (retry)
                {
                    retryTime  = int.Parse(context.Request["retryTime"]);
                    // Counted from the server's local time. For example, retryTime 4 stores a
                    // RetryDate four hours after now. Without retry, RetryDate stays DBNull and
                    // RetryTime 0.
                    retryDate = (DateTime.Now).AddHours(retryTime);
                }

                // Check out the runmode of the package.

                int runMode = int.Parse(DB.ExecuteScalar("SELECT TOP 1 RunMode FROM tsysPackages WHERE PackageID = @PackageID", DB.NewDBParameter("@PackageID", package)).ToString());

                // If the run mode is -1 then get the selected runmode from the user.
                if(runMode == -1)
                {
                    // A package whose stored RunMode is -1 takes its run mode from the request
                    // instead.
                    runMode = int.Parse(context.Request["runMode"]);
                }

                #endregion
                #region Save

                // Stays 0 unless one of the insert or update paths sets it. The asset link rows
                // below are keyed on it.
                int configID = 0;
                if (context.Request["config"] == null)
                {
                    // assetType is stored as LinkType and decides which one of report, asset group
                    // or asset list is saved.
                    int assetType = int.Parse(context.Request["assetType"]);
                    // Wraps the raw filters text in a JSON object along with the user's encoded
                    // date format. For example, filters [] becomes { "filters" : [], "dateFomat" :
                    // "…" }. Only the hidden run-now insert stores this value.
                    string filters = context.Request["filters"] == null ? ""  : "{ \"filters\" : " + context.Request["filters"] + ", \"dateFomat\" : \"" + HttpUtility.JavaScriptStringEncode(User.Current().DateTimeFormat) + "\"}" ;
                    // An empty or missing params value is stored as NULL. Only the run-now insert
                    // uses it.
                    object reportParams = !String.IsNullOrEmpty(context.Request["params"]) ? context.Request["params"] : DBNull.Value;
                    object schedule = DBNull.Value;
                    object assetGroup = DBNull.Value;
                    object report = DBNull.Value;
                    // Exactly one target value is set, by type. The others stay DBNull, so a
                    // config never stores both a report and an asset group.
                    switch (assetType)
                    {
                        case (int)AssetFilterType.Report:
                            if (context.Request["report"] == null)
                                throw new ArgumentException("No report is selected ! If there are no reports please create one or select an assetgroup!");
                            report = context.Request["report"];
                            break;
                        case (int)AssetFilterType.AssetGroup:
                            if (context.Request["assetGroup"] == null)
                                throw new ArgumentException("No assetgroup is selected ! If there are no assetgroups please create one or select a report!");
                            assetGroup = int.Parse(context.Request["assetGroup"]);
                            break;
                        // For an asset list only the presence of the IDs is checked here. They are
                        // linked after the config row exists.
                        case (int)AssetFilterType.Softwares:
                            if (String.IsNullOrEmpty(context.Request["assets"]))
                                throw new ArgumentException("No assets are selected !");
                            break;
                        default:
                            break;                      
                    }

                    // With no "visible" value this is a normal scheduled config. With it, a hidden
                    // config is inserted and run at once.
                    if (context.Request["visible"] == null)
                    {
                        // executionPlan 1 means deploy after scanning. The config then gets no
                        // ScheduleID, and the audit text says "After scanning".
                        bool executionPlan = int.Parse(context.Request["executionPlan"]) == 1;
                        if (!executionPlan)
                        {
                            if (context.Request["schedule"] == null)
                                throw new ArgumentException("No schedule is selected ! If there are no schedules please create one !");
                            schedule = int.Parse(context.Request["schedule"]);
                        }
                        else
                            schedule = DBNull.Value;



                        if (context.Request["action"].ToLower() == "addconfig")
                        {

                            // A new config starts enabled, visible and not flagged to run now.
                            // getDate() sets CreationDate on the database side.
                            DB.ExecuteInsert(@"INSERT INTO tsysPackageSchedule(PackageID, ScheduleID, AssetGroupID, Reportquery, LinkType, Enabled, Visible, CreationDate, Creator, WOL, WOLTime, DeployAfterScan, RetryDate, RetryTime, RunMode, RunNow) 
                                VALUES (@PackageID, @ScheduleID, @AssetGroupID, @Reportquery, @LinkType, 1, 1, getDate(), @Creator, @WOL, @WOLTime, @DeployAfterScan,@RetryDate, @RetryTime, @RunMode, 0)", out configID,
                            DB.NewDBParameter("@PackageID", package),
                            DB.NewDBParameter("@ScheduleID", schedule),
                            DB.NewDBParameter("@AssetGroupID", assetGroup),
                            DB.NewDBParameter("@Reportquery", report),
                            DB.NewDBParameter("@LinkType", assetType),
                            DB.NewDBParameter("@Creator", User.Current().Displayname),
                            DB.NewDBParameter("@WOL", wol),
                            DB.NewDBParameter("@WOLTime", wolTime),
                            DB.NewDBParameter("@DeployAfterScan", executionPlan),
                            DB.NewDBParameter("@RetryTime", retryTime),
                            DB.NewDBParameter("@RetryDate", retryDate),
                            DB.NewDBParameter("@RunMode", runMode)
                            );

                            string scheduleNametest = "";
                            if (executionPlan)
                            {
                                scheduleNametest = "After scanning";
                            }
                            else
                            {
                                // Looked up only for the audit message. The add path has no other
                                // use for the schedule name.
                                scheduleNametest = (string)DB.ExecuteScalar("Select ScheduleName from tsysSchedule WHERE ScheduleID = @ScheduleID", DB.NewDBParameter("@ScheduleID", schedule));
                            }

                            string packageName1 = (string)DB.ExecuteScalar("Select packagename from tsyspackages WHERE packageid = @packageid", DB.NewDBParameter("@packageid", package));
                            
                            AuditLog.Log(2, "Added new deployment configuration with package '" + packageName1 + "' and schedule '" + scheduleNametest + "' (Configurations).", User.Current());
                        }
                        else if (context.Request["action"].ToLower() == "editconfig")
                        {
                            // The config ID comes from the request, not from the config field that
                            // would select the rerun branch.
                            configID = int.Parse(context.Request["configID"]);

                            // Get old schedule name for logging
                            string scheduleNametest = "";
                            if (executionPlan)
                            {
                                scheduleNametest = "After scanning";
                            }
                            else
                            {
                                // The old schedule and package names are read before the UPDATE,
                                // because the audit message reports the values that were replaced.
                                scheduleNametest = (string)DB.ExecuteScalar("Select ScheduleName from tsysSchedule join tsysPackageSchedule on tsysSchedule.ScheduleID = tsysPackageSchedule.ScheduleID  WHERE PackageScheduleID = @PackageScheduleID", DB.NewDBParameter("@PackageScheduleID", configID));
                            }

                            // Get old package name for logging
                            string packageName = (string)DB.ExecuteScalar("Select packagename from tsyspackages join tsysPackageSchedule on tsyspackages.packageid = tsysPackageSchedule.packageid  WHERE PackageScheduleID = @PackageScheduleID", DB.NewDBParameter("@PackageScheduleID", configID));

                            // Update it in the database.
                            DB.ExecuteNonQuery(@"UPDATE tsysPackageSchedule SET PackageID = @PackageID, ScheduleID = @ScheduleID , AssetGroupID = @AssetGroupID, Reportquery = @Reportquery, LinkType = @LinkType, 
                                Modifier = @Modifier, ModificationDate = getDate(), WOL = @WOL, WOLTime = @WOLTime, DeployAfterScan = @DeployAfterScan, RetryTime = @RetryTime, RetryDate = @RetryDate, RunMode = @RunMode
                                WHERE PackageScheduleID = @PackageScheduleID",
                                DB.NewDBParameter("@PackageID", package),
                                DB.NewDBParameter("@ScheduleID", schedule),
                                DB.NewDBParameter("@AssetGroupID", assetGroup),
                                DB.NewDBParameter("@Reportquery", report),
                                DB.NewDBParameter("@LinkType", assetType),
                                DB.NewDBParameter("@PackageScheduleID", configID),
                                DB.NewDBParameter("@Modifier", User.Current().Displayname),
                                DB.NewDBParameter("@WOL", wol),
                                DB.NewDBParameter("@WOLTime", wolTime),
                                DB.NewDBParameter("@DeployAfterScan", executionPlan),
                                DB.NewDBParameter("@RetryTime", retryTime),
                                DB.NewDBParameter("@RetryDate", retryDate),
                                DB.NewDBParameter("@RunMode", runMode)
                            );
                            // Editing leaves Enabled, Visible, RunNow, Creator and CreationDate as
                            // they were; only the listed fields and the Modifier stamp change.
                            AuditLog.Log(1, "Altered deployment configuration with package '" + packageName + "' and schedule '" + scheduleNametest + "' (Configurations).", User.Current());
                        }
                    }
                    else
                    {
                        // The run-now copy is stored with Visible 0, so LoadConfigs never lists
                        // it. RunNow is 1 and the current user is recorded as Executor. It has no
                        // schedule, DeployAfterScan is false, and it is the only insert that
                        // stores ReportParams and Filters.
                        DB.ExecuteInsert(@"INSERT INTO tsysPackageSchedule(PackageID, ScheduleID, AssetGroupID, Reportquery, LinkType, Enabled, Visible, CreationDate, Creator, Executor, WOL, WOLTime, ReportParams, RetryDate, DeployAfterScan, RetryTime, RunMode, RunNow, Filters) 
                                VALUES (@PackageID, @ScheduleID, @AssetGroupID, @Reportquery, @LinkType, 1, 0, getDate(), @Creator, @Executor, @WOL, @WOLTime, @ReportParams, @RetryDate, @DeployAfterScan, @RetryTime, @RunMode, 1, @Filters)", out configID,
                            DB.NewDBParameter("@PackageID", package),
                            DB.NewDBParameter("@ScheduleID", DBNull.Value),
                            DB.NewDBParameter("@AssetGroupID", assetGroup),
                            DB.NewDBParameter("@Reportquery", report),
                            DB.NewDBParameter("@LinkType", assetType),
                            DB.NewDBParameter("@Creator", User.Current().Displayname),
                            DB.NewDBParameter("@Executor", User.Current().Displayname),
                            DB.NewDBParameter("@WOL", wol),
                            DB.NewDBParameter("@WOLTime", wolTime),
                            DB.NewDBParameter("@ReportParams", reportParams),
                            DB.NewDBParameter("@RetryDate", retryDate),
                            DB.NewDBParameter("@DeployAfterScan", false),
                            DB.NewDBParameter("@RetryTime", retryTime),
                            DB.NewDBParameter("@RunMode", runMode),
                            DB.NewDBParameter("@Filters", filters)
                        );
                    }

                    // Runs after every add, edit or run-now insert that targets individual assets.
                    // Existing links for configID are deleted first, so the saved list replaces
                    // the old one instead of adding to it.
                    if (assetType == (int)AssetFilterType.Softwares)
                    {
                        DB.ExecuteNonQuery(@"DELETE tsysPackageScheduleAsset WHERE ScheduleID = @ScheduleID",
                            DB.NewDBParameter("@ScheduleID", configID)
                        );
                        // Each ID is parsed before it is inserted. A non-numeric entry stops the
                        // loop, leaving the links inserted so far.
                        assets = context.Request["assets"].Split(',');
                        foreach (string s in assets)
                        {
                            int assetID = int.Parse(s);
                            DB.ExecuteNonQuery(@"INSERT INTO tsysPackageScheduleAsset (ScheduleID,AssetID) VALUES (@ScheduleID, @AssetID)",
                                DB.NewDBParameter("@ScheduleID", configID),
                                DB.NewDBParameter("@AssetID", assetID)
                            );
                        }
                    }
                }
                else
                {
                    // Rerunning an existing config only sets RunNow and records the current user
                    // as Executor; no other field of the config changes.
                    configID = int.Parse(context.Request["config"]);
                    dp = new IDbDataParameter[2];
                    dp[0] =  DB.NewDBParameter("@Creator", User.Current().Displayname);
                    dp[1] = DB.NewDBParameter("@PackageScheduleID", configID);
					DB.ExecuteNonQuery("UPDATE tsysPackageSchedule set RunNow = 1, Executor = @Creator WHERE PackageScheduleID = @PackageScheduleID",dp);
                }

                // Reached after every successful save path, including the simple rerun.
                Cascade();

                // The client only needs a row to be present, so the success reply carries a row of
                // empty strings.
                returnObject.AddedRows.Add(new string[] { "", "","","","","","","", "","","","","","","","","","",""  });
                #endregion 
            }
            catch (Exception e)
            {
                // The exact type is compared, so only CustomException itself skips the file log.
                // Derived exceptions are still logged.
                if (e.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(e);
                returnObject.Error = true;
                returnObject.Emsg = e.Message;
            }

            context.Response.Write(returnObject.GetJson());
        }

        #endregion
       

        #region Helping Functions

        /// <summary>
        /// Turns month-day numbers into a bitmask, where day n sets bit n - 1. For example, "1" and
        /// "3" give 1 | 4 = 5. Repeated days OR in to the same bit, and an empty array returns 0.
        /// </summary>
        internal static int CalculateMonthdays(string[] days)
        {
            int monthDays = 0;
            foreach (string s in days)
            {
                int temp = int.Parse(s);
                int digit = 1 << (temp) - 1;
                monthDays |= digit;
            }
            return monthDays;
        }

        /// <summary>
        /// Appends an English ordinal suffix to each day string by checking its last digit, and for
        /// days of two or more digits its last two digits. For example, "1" gives "1st", "22" gives
        /// "22nd" and "15" gives "15th". tens is negative for one-digit days, which skips the
        /// two-digit test.
        /// </summary>
        internal static List<string> GetDaysWithAddition(string[] days)
        {
            int tens;
            string add;

            List<string> selectedDays = new List<String>();
            foreach(string d in days)
            {
                tens = d.Length - 2; 
                if (d.Substring(d.Length - 1, 1) == "1" || (tens >= 0 && d.Substring(tens, 2) == "11"))
                    add = "st";
                else if (d.Substring(d.Length - 1, 1) == "2" || (tens >= 0 && d.Substring(tens, 2) == "12"))
                    add = "nd";
                else
                    add = "th";
                
                selectedDays.Add(d + add);
            }
            return selectedDays;
        }

        /// <summary>
        /// Returns the span as ticks of 100 nanoseconds each; for example, 1 hour is
        /// 36,000,000,000. This method's name hides System.Convert inside the class, so calls to
        /// that class must be fully qualified, as in ToogleConfig.
        /// </summary>
        internal static long Convert(int days, int hours, int minutes, int seconds)
        {
            TimeSpan t = new TimeSpan(days, hours, minutes, seconds);
            return t.Ticks;
        }
        #endregion

        #region Delete 

        // Checkbox for configs.
        private static void ToogleConfig()
        {
            // Sets the Enabled flag from the checkbox and writes no response. The audit text takes
            // the schedule and package names from the request, not from the database.
            HttpContext context = HttpContext.Current;
            
            int id = int.Parse(context.Request["ID"]);
            int enable = int.Parse(context.Request["enabled"]);
            // enabled is written as sent, normally 0 or 1.
            DB.ExecuteNonQuery(@"UPDATE tsysPackageSchedule SET Enabled=@enabled WHERE PackageScheduleID = @PackageScheduleID", DB.NewDBParameter("@PackageScheduleID",id), DB.NewDBParameter("@enabled", enable));

            Cascade();
            
            // The previous value is logged as the inverse of the new one, without reading the old
            // value from the database.
            AuditLog.Log(1, "Altered 'Enabled' checkbox of deployment configuration with schedule '" + context.Request["schedule"] + "' and package '" + context.Request["package"] + "' (Schedules).", !System.Convert.ToBoolean(enable), System.Convert.ToBoolean(enable), User.Current(), "checkbox");
        }

        private static void DeleteConfig()
        {
            HttpContext context = HttpContext.Current;
            
            // Deletes by ID. The audit names come from the request, so they are recorded as the
            // client sent them.
            int id = int.Parse(context.Request["ID"]);

            DB.ExecuteNonQuery(@"DELETE tsysPackageSchedule WHERE PackageScheduleID = @PackageScheduleID", DB.NewDBParameter("@PackageScheduleID",id));

            // Cascade runs after the delete so that the deployment update sees the row already
            // gone.
            Cascade();
            
            AuditLog.Log(3, "Deleted deployment configuration with package '" + context.Request["package"] + "' and schedule '" + context.Request["schedule"] + "' (Configurations).", User.Current());
        }

        // Delete schedule and package/schedule lines
        private static void DeleteSchedule()
        {
            // On success j is sent empty. A linked-schedule failure fills it with a Cascade prompt
            // that the client can confirm through the cascadeSchedules action.
            JsReturnObject j;
            int id;
            HttpContext context = HttpContext.Current;
            
            j = new JsReturnObject();
            try
            {
                id = int.Parse(context.Request["ScheduleID"]);

                // The name is read before the delete, because the audit entry is written after the
                // row is gone.
                string scheduleName = (string)DB.ExecuteScalar("Select schedulename from tsysschedule WHERE ScheduleID=@p1", DB.NewDBParameter("@p1", id));

                string alertquery = @"SELECT ScheduleId FROM tsysAlertSchedule WHERE ScheduleID = @ScheduleId";

                DataTable dt = DB.ExecuteDataset(alertquery, DB.NewDBParameter("@ScheduleId", id));

                // A link from an alert schedule is found by query, not through a database error.
                // The CustomException with the message "sqlException" sends it down the same catch
                // path as a failed delete.
                if (dt.Rows.Count != 0)
                {
                  throw new CustomException("sqlException", "");
                }

                // An SqlException or SqlCeException thrown here, such as from configs still
                // referencing the schedule, is turned into the cascade prompt below.
                DB.ExecuteNonQuery(@"DELETE tsysSchedule WHERE ScheduleID=@p1", DB.NewDBParameter("@p1", id));

                Cascade();
    
                AuditLog.Log(3, "Deleted Schedule: '" + scheduleName + "' (Schedules).", User.Current());

            }
            catch (Exception ex)
            {
                // Matches both engines' exception types and the marker message used above. Any
                // other exception is rethrown with its stack trace kept, and no JSON is written.
                if ((ex is SqlException) || (ex is SqlCeException) || (ex.Message == "sqlException"))
                {
                    j.Error = true;
                    j.ErrorType = "Cascade";
                    j.Emsg = "There is still one or more deployment configuration(s) and/or exports linked to this schedule!" +
                             "<br/>Do you want to delete this schedule with all of its configurations?";
                    // Load matches this action name after lowercasing it to "cascadeschedules" and
                    // calls CascadeDeleteSchedule.
                    j.Action = "cascadeSchedules";
                }
                else
                {
                    throw;
                }

            }

            context.Response.Write(j.GetJson());
        }
        
        // delete schedule and package schedule lines
        private static void CascadeDeleteSchedule()
        {
            // Reads "id"; HttpRequest lookups ignore case, so this is the same key as "ID". The
            // configs using the schedule are deleted before the schedule row, so no config still
            // refers to it when it is removed. Nothing is written to the response and no audit
            // entry is made.
            HttpContext context = HttpContext.Current;
            int id = int.Parse(context.Request["id"]);
            DB.ExecuteNonQuery(@"DELETE tsysPackageSchedule WHERE ScheduleID=@p1", DB.NewDBParameter("@p1",id));
            DB.ExecuteNonQuery(@"DELETE tsysSchedule WHERE ScheduleID=@p1", DB.NewDBParameter("@p1", id));

            Cascade();
        }

        #endregion

        // For the dataTable with all the assets in the config page
        private static void GetAssets()
        {
            // Answers a DataTables server-side request using the legacy
            // sEcho/iDisplayStart/iDisplayLength/sSearch/sSortDir_0 parameters. All matching
            // assets are loaded and then paged in memory, and the JSON is built by hand.
            StringBuilder jsonBuilder;
            HttpContext context = HttpContext.Current;
            string data, query;
            DataTable allAssets;
            int totalAssetCount;
            IDbDataParameter[] dp;

            // sEcho is parsed and echoed back as a number, so the client can match this reply to
            // its draw request.
            int id = int.Parse(context.Request.Params["sEcho"]);
            int size = int.Parse(context.Request.Params["iDisplayLength"]);
            int offset = int.Parse(context.Request.Params["iDisplayStart"]);
            // The search text is wrapped in % for a substring match. Any % or _ the user types
            // also acts as a LIKE wildcard.
            string filter = "%" + context.Request.Params["sSearch"] + "%";
            string sortDir = context.Request["sSortDir_0"];
            
            jsonBuilder = new StringBuilder();
            jsonBuilder.Clear();

            // Lists only assets of AssetType -1 whose custom State is 1, filtered by name through
            // the @p1 parameter.
            query =
            @"SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10 AS icon
                            FROM tblAssets INNER JOIN
                              tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType INNER JOIN
                              tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
                            WHERE (tblAssets.AssetName LIKE @p1) AND (tsysAssetTypes.AssetType = -1) AND (tblAssetCustom.State = 1) ";

            // The request value only chooses between two fixed ORDER BY clauses; anything other
            // than "desc" sorts ascending.
            query += sortDir == "desc" ? "ORDER BY assetName DESC" : "ORDER BY assetName ASC";

            dp = new IDbDataParameter[1];
            dp[0] = DB.NewDBParameter("@p1", filter);
            allAssets = DB.ExecuteDataset(query, dp);
            // Total and filtered counts are the same, because only rows that already match the
            // search are counted.
            totalAssetCount = allAssets.Rows.Count;
            jsonBuilder.Clear();
            data = string.Empty;
            int filteredCount = totalAssetCount;
            int totalCount = totalAssetCount;
            // Paging happens in memory. For example, iDisplayStart 20 with iDisplayLength 10
            // returns rows 21 to 30 of the sorted result.
            foreach (var asset in allAssets.AsEnumerable().Skip(offset).Take(size))
            {
                jsonBuilder.Append('{');
                // DT_RowId of the form asset_<AssetID> lets the client read the asset ID back from
                // the row.
                jsonBuilder.Append(string.Format("\"DT_RowId\":{0},", JSONHelper.ToJSON("asset_" + asset["assetID"])));
                jsonBuilder.Append(string.Format("\"0\":{0},", JSONHelper.ToJSON("<input type=\"checkbox\" class=\"chksoft\"/>")));
                // The name is HTML-encoded before JSON encoding, so a name like A<B reaches the
                // table as A&lt;B.
                jsonBuilder.Append(string.Format("\"1\":{0}", JSONHelper.ToJSON(HttpUtility.HtmlEncode(asset["AssetName"].ToString()))));

                // Every row object ends with a comma; the trailing one is removed after the loop.
                jsonBuilder.Append("},");
            }

            data = jsonBuilder.ToString();
            // With no rows, data is empty and nothing is removed, giving an empty aaData array.
            if (data.Length > 1)
                data = data.Remove(data.Length - 1);

            jsonBuilder.Clear();
            jsonBuilder.Append('{');
            jsonBuilder.Append("\"sEcho\": ");
            jsonBuilder.Append(id);
            jsonBuilder.Append(',');
            jsonBuilder.Append("\"iTotalRecords\": ");
            jsonBuilder.Append(totalCount);
            jsonBuilder.Append(',');
            jsonBuilder.Append("\"iTotalDisplayRecords\": ");
            jsonBuilder.Append(filteredCount);
            jsonBuilder.Append(',');
            jsonBuilder.Append("\"aaData\": [");
            jsonBuilder.Append(data);
            jsonBuilder.Append(']');
            jsonBuilder.Append('}');
            data = jsonBuilder.ToString();

            // Clears response
            context.Response.Clear();
            // The response is cleared first so that only this JSON is sent; Response.End then
            // stops any further page output.
            context.Response.Write(data);
            context.Response.End();
        }
    }
}
