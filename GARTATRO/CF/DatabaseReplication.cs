/*
 * Replaces the caller's two tables with every remote database row and the schedules those
 * databases reference.
 */
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace GARTATRO.CF
{
    public class DatabaseReplication
    {
        public DatabaseReplication() { }
        public static void Load(ref DataTable RemoteServers, ref DataTable Schedules)
        {
            RemoteServers = DB.ExecuteDataset("SELECT * FROM tsysRemoteDatabases");
            // The inner join drops schedules that no remote database references, and DISTINCT
            // keeps a schedule shared by several databases to one row.
            Schedules = DB.ExecuteDataset("Select DISTINCT tsysSchedule.ScheduleID, tsysSchedule.ScheduleName,tsysSchedule.StartTime, tsysSchedule.Interval, tsysSchedule.WeekDays,tsysSchedule.MonthDays, tsysSchedule.ExecutionMode from tsysSchedule INNER JOIN tsysRemoteDatabases on tsysRemoteDatabases.[ScheduleID] = tsysSchedule.ScheduleID");
        }
    }
}
