/*
 * Handles the remote database replication settings, dispatching on the exact, case-sensitive
 * "action" value. On a first request it loads the schedule list and the edited row into the
 * caller's tables, and runs the enable, delete and run-now updates on tsysRemoteDatabases. On a
 * postback it inserts or updates one row from the posted form and writes a JsReturnObject JSON row
 * for the client table. All state lives in the request and the database.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using GARTATRO.WS.Exclude;

namespace GARTATRO.CF
{
    public class DatabaseReplicationActions 
    {
        public DatabaseReplicationActions() { }
        /// <summary>
        /// The ifs are independent, so editRemoteDatabase fills both tables: the schedules first,
        /// then the row. The tables are changed only for addRemoteDatabase and editRemoteDatabase.
        /// </summary>
        public static void Load(ref DataTable timeschedules, ref DataTable RemoteDatabase)
        {
            Page p = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            string action = context.Request["action"];
            if (!p.IsPostBack)
            {
                if (action == "addRemoteDatabase" || action == "editRemoteDatabase")
                {
                    gettimeschedules(ref timeschedules);
                }
                if (action == "actDelRemoteDatabase")
                {
                    actdelRemoteDatabase();
                }
                if (action == "CHKactDatabaseReplication")
                {
                    actDatabaseReplication();
                }
                if (action == "scannow")
                {
                    scannow();
                }
                if (action == "editRemoteDatabase")
                {
                    Gettimeschedule(ref RemoteDatabase);
                }
            }
            else
            {
                if (action == "addRemoteDatabase")
                {
                    addRemoteDATABASE();
                }
                if (action == "editRemoteDatabase")
                {
                    editRemoteDATABASE();
                }
            }
        }

        private static void gettimeschedules(ref DataTable timeschedules)
        {
            timeschedules = DB.ExecuteDataset("SELECT * from tsysSchedule");
        }
        /// <summary>
        /// Calls ToString on each of IPDNS, port, description, password, schedule and id, so all
        /// must be posted. enabled is a checkbox and counts as true whenever the field is present,
        /// whatever its value.
        /// </summary>
        private static void editRemoteDATABASE()
        {
            Page p = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            JsReturnObject JsReturnObject = new JsReturnObject();
            string IPDNS = context.Request["IPDNS"].ToString();
            string port = context.Request["port"].ToString();
            string description = context.Request["description"].ToString();
            bool enabled = context.Request["enabled"] == null ? false : true;
            string password = context.Request["password"].ToString();
            string dbrepsched = context.Request["schedule"].ToString();
            string id = context.Request["id"].ToString();
            
            bool result;
            int val_Port;
            result = Int32.TryParse(port, out val_Port);
            // A port that does not parse as an integer writes nothing and returns an error message
            // instead.
            if (result)
            {
                // Saving also sets RunNow back to 0, so a RunNow=1 set by scannow is reset on
                // every edit.
                DB.ExecuteNonQuery("UPDATE tsysRemoteDatabases SET [IP/DNS]= @ipdns, Port = @port, Password = @password, RunNow = @runnow, Enabled = @enabled, Description = @description, ScheduleID = @ScheduleID WHERE RemoteDatabaseID=@RemoteDatabaseID",

                    DB.NewDBParameter("@ipdns", IPDNS),
                    DB.NewDBParameter("@port", val_Port),
                    DB.NewDBParameter("@password", password),
                    DB.NewDBParameter("@runnow", 0),
                    DB.NewDBParameter("@enabled", enabled),
                    DB.NewDBParameter("@description", description),
                    DB.NewDBParameter("@ScheduleID", dbrepsched),
                    DB.NewDBParameter("@RemoteDatabaseID", id));

                string enable;
                if (enabled)
                {
                    enable = "<input title='Enabled' type='checkbox' class='checkenabled' checked='checked' name='chkEnabled'/>";
                }
                else
                {
                    enable = "<input title='Enabled' type='checkbox' class='checkenabled' name='chkEnabled'/>";
                }
                // Five cells for the edited row: scan link, enabled checkbox, host, port and
                // description. Host, description and id are HTML-encoded before going into the
                // markup.
                JsReturnObject.AddedRows.Add(new string[] { 
                    "<a class='btn scannow scanbtn' href='Config/DatabaseReplication/DatabaseReplicationActions.aspx?action=scannow&id=" + HttpUtility.HtmlAttributeEncode(id) + "'><img src='" + General.PathPrefix() + "images/scannow.png' width='10' height='10'/>Scan now</a>",
    enable,
                HttpUtility.HtmlEncode(IPDNS), 
                              val_Port.ToString(), 
                              HttpUtility.HtmlEncode(description) 
                            });
            }
            else
            {
                JsReturnObject.Error = true;
                JsReturnObject.Emsg = "The port was not numeric";
            }

            p.Response.Write(JsReturnObject.GetJson());
        }

        /// <summary>
        /// Takes the same inputs as editRemoteDATABASE without id; ExecuteInsert supplies the
        /// generated id.
        /// </summary>
        private static void addRemoteDATABASE()
        {
            Page p = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            JsReturnObject JsReturnObject = new JsReturnObject();
            string IPDNS = context.Request["IPDNS"].ToString();
            string port = context.Request["port"].ToString();
            string description = context.Request["description"].ToString();
            bool enabled = context.Request["enabled"] == null ? false : true;
            string password = context.Request["password"].ToString();
            string dbrepsched = context.Request["schedule"].ToString();

            bool result;
            int val_Port;
            result = Int32.TryParse(port, out val_Port);
            if (result)
            {
                int id = 0;
                // The new row starts with RunNow 0; the generated id is used in the scan, schedule
                // and edit links below.
                DB.ExecuteInsert("INSERT INTO tsysRemoteDatabases ([IP/DNS], Port, Password, RunNow, Enabled, Description, ScheduleID) VALUES (@ipdns, @port, @password, @runnow, @enabled, @description, @ScheduleID)", out id, DB.NewDBParameter("@ipdns", IPDNS),
                    DB.NewDBParameter("@port", val_Port),
                    DB.NewDBParameter("@password", password),
                    DB.NewDBParameter("@runnow", 0),
                    DB.NewDBParameter("@enabled", enabled),
                    DB.NewDBParameter("@description", description),
                    DB.NewDBParameter("@ScheduleID", dbrepsched));

                string enable;
                if (enabled)
                {
                    enable = "<input title='Enabled' type='checkbox' class='checkenabled' checked='checked' name='chkEnabled'/>";
                }
                else
                {
                    enable = "<input title='Enabled' type='checkbox' class='checkenabled' name='chkEnabled'/>";
                }
                // Ten cells for the new row in the client table's column order: scan link, id,
                // enabled checkbox, icon, host, port, description, schedule link, an empty cell,
                // and the edit link.
                JsReturnObject.AddedRows.Add(new string[] {
    "<a class='btn scannow scanbtn' href='Config/DatabaseReplication/DatabaseReplicationActions.aspx?action=scannow&id=" + id + "'><img src='" + General.PathPrefix() + "images/scannow.png' width='10' height='10'/>Scan now</a>",
                              id.ToString(), 
                              enable, 
    "<img src='" + General.PathPrefix() + "images/dbrep.png' width='16' height='16' />",
                              HttpUtility.HtmlEncode(IPDNS),
                              val_Port.ToString(), 
                              HttpUtility.HtmlEncode(description),
    "<a href='" + General.PathPrefix() + "ShowSchedule.aspx?ID=" + id + "' class='ShowSchedule'><img width='9' height='9' src='" + General.PathPrefix() + "images/expand.gif' style='padding-top:1px'/>&nbsp;Show schedule</a>",
    "",
    "<a href='" + General.PathPrefix() + "Scanning/ScanningMethods/ScanningServerActions.aspx?action=editReplicationOptions&amp;&ID=" + id + "' class='actEditScanTarget'><img src='" + General.PathPrefix() + "images/edit.png' /></a>"
                            });
            }
            else
            {
                JsReturnObject.Error = true;
                JsReturnObject.Emsg = "The port was not numeric";
            }

            p.Response.Write(JsReturnObject.GetJson());
        }

        /// <summary>
        /// Deletes by numeric id with no audit entry and no response output.
        /// </summary>
        private static void actdelRemoteDatabase()
        {
            HttpContext context = HttpContext.Current;
            int id = Int32.Parse(context.Request["id"].ToString());
            DB.ExecuteNonQuery("Delete from tsysRemoteDatabases WHERE RemoteDatabaseID=@id", DB.NewDBParameter("@id", id));
        }

        /// <summary>
        /// Writes the posted Enabled integer (e.g. 0 or 1) to the row selected by ID. Both values
        /// must parse or Int32.Parse throws before the update.
        /// </summary>
        private static void actDatabaseReplication()
        {
            HttpContext context = HttpContext.Current;
            int enabled = Int32.Parse(context.Request["Enabled"].ToString());
            int id = Int32.Parse(context.Request["ID"].ToString());
            DB.ExecuteNonQuery("UPDATE tsysRemoteDatabases SET Enabled=@enabled WHERE RemoteDatabaseID=@id", DB.NewDBParameter("@id", id), DB.NewDBParameter("@enabled", enabled));
        }

        /// <summary>
        /// Only sets RunNow=1 on the row; nothing in this method runs a scan.
        /// </summary>
        private static void scannow()
        {
            HttpContext context = HttpContext.Current;
            int id = Int32.Parse(context.Request["ID"].ToString());
            DB.ExecuteNonQuery("UPDATE tsysRemoteDatabases SET RunNow=1 WHERE RemoteDatabaseID=@p1", DB.NewDBParameter("@p1", id));
        }

        /// <summary>
        /// Loads the tsysRemoteDatabases row for id into the caller's table; an unknown id gives an
        /// empty table.
        /// </summary>
        private static void Gettimeschedule(ref DataTable RemoteDatabase)
        {
            HttpContext context = HttpContext.Current;
            int id = Int32.Parse(context.Request["id"].ToString());
            RemoteDatabase = DB.ExecuteDataset("SELECT * from tsysRemoteDatabases WHERE RemoteDatabaseID = @id", DB.NewDBParameter("@id", id));
        }
    }
}
