/*
 * Gathers the data an email alerts page shows: asset servers, mail groups, mail-enabled reports,
 * event alerts, alert schedule names and the mail settings of one chosen server, all returned
 * through ref parameters.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace GARTATRO.CF
{
    public static class EmailAlerts
    {
        public static void Load(ref DataTable tsysEventAlerts, ref DataTable reports, ref DataTable mailgroups, ref DataTable servers, ref string scanserver, ref DataTable reportSchedules, ref DataTable MailConfig)
        {
            // The incoming scanserver is only checked for null; it is then replaced by the server
            // request value or, failing that, the first server name, which throws if tsysASServers
            // is empty.
            if (scanserver == null) { throw new ArgumentNullException("scanserver"); }
            servers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
            //show the selected asset server in the drop down
            scanserver = System.Web.HttpContext.Current.Request["server"] ?? servers.Rows[0]["Servername"].ToString();

            mailgroups = DB.ExecuteDataset("SELECT * FROM tsysMailgroups ORDER BY Mailgroup");

            reports = DB.ExecuteDataset("SELECT tsysreports.* from tsysreports WHERE Sendmail=1 ORDER BY Reporttitle");

            tsysEventAlerts = DB.ExecuteDataset("SELECT * FROM tsysEventAlerts ORDER BY Alertname");

            //report schedules
            reportSchedules = DB.ExecuteDataset("SELECT tsysAlertSchedule.AlertId, tsysSchedule.ScheduleName from tsysAlertSchedule LEFT OUTER JOIN tsysSchedule on tsysSchedule.ScheduleID = tsysAlertSchedule.ScheduleId");


            // Mail settings are filtered by the server chosen above, so this query must run after
            // scanserver is set.
            MailConfig = DB.ExecuteDataset("SELECT * FROM tsysMailConfig WHERE Servername=@p1", DB.NewDBParameter("@p1", scanserver));
        }
    }


}
