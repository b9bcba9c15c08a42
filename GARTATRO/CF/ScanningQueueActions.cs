/*
 * Reports the status of one scan server as JSON and lets a caller flag that server's scan queue to
 * be cleared. Load reads the server's row from tsysASServers and splits its tsysCurrentScans rows
 * into two queues by scan type. For each queue it counts processing and waiting scans, and
 * queuebuilder turns each queue into rows. Everything is then written to the current response.
 * ClearQueue only sets a flag in the database and asks UpdateController to refresh its server
 * data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web;
using GARTATRO.Enums;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO.Controllers;
using System.Web.Security;
using GARTATRO.Exceptions;
using System.Net.Mail;

namespace GARTATRO.CF
{
    public static class ScanningQueueActions
    {
        public static void Load(object sender, EventArgs e)
        {
            Page p = (Page)HttpContext.Current.Handler;
            Dictionary<string, List<string[]>> Json = new Dictionary<string, List<string[]>>();
            HttpContext context = HttpContext.Current;
            DataRow row;
            // Without a "server" request value the first row returned is used; with one, the
            // matching server. Either way Rows[0] throws when no row comes back.
            if(context.Request["server"] == null)
            {
                row = DB.ExecuteDataset("SELECT Servicestarted,Servicelastpolled,[Servername], activescanning, workgroupscanning, Version, Computerscanned FROM [tsysASServers]", true).Rows[0];
            }
            else
            {
                row = DB.ExecuteDataset("SELECT Servicestarted,Servicelastpolled,[Servername], activescanning, workgroupscanning, Version, Computerscanned FROM [tsysASServers] WHERE Servername=@p1", true, DB.NewDBParameter("@p1", context.Request["server"])).Rows[0];
            }
            
            string scanServer = row["Servername"].ToString();
            // Type 3 and above form the IP queue and type 2 and below the Windows queue, both with
            // the highest type first.
            DataTable ipq = DB.ExecuteDataset("SELECT * FROM [tsysCurrentScans] WHERE scantype>=3 AND Scanserver=@server ORDER BY ScanType desc, Priority desc, ScanID asc", true, DB.NewDBParameter("@server", scanServer));
            DataTable wq = DB.ExecuteDataset("SELECT * FROM [tsysCurrentScans] WHERE scantype<=2 AND Scanserver=@server ORDER BY ScanType desc, Priority desc, ScanID asc", true, DB.NewDBParameter("@server", scanServer));

            // Scans of type 4 count as processing and the other IP rows as waiting, so 7 IP rows
            // with 2 of type 4 report 2 processing and 5 queued.
            int ipproc = ipq.Select("scantype = 4").Count();
            int wproc = wq.Select("scantype = 2").Count();        
            
            Json = new Dictionary<string, List<string[]>>();

            // The "serverstat" value is 1 when General.ServiceDown reports the service as up and 0
            // otherwise.
            int sstate = (General.ServiceDown(scanServer) == false) ? 1 : 0;

            Json.Add("totalscanned", new List<string[]>() { new string[] { row["Computerscanned"].ToString() } });
            Json.Add("servicestarted", new List<string[]>() { new string[] { ((DateTime)row["Servicestarted"]).ToString(User.Current().DateTimeFormat) } });
            Json.Add("servicestopped", new List<string[]>() { new string[] { ((DateTime)row["Servicelastpolled"]).ToString(User.Current().DateTimeFormat) } });
            Json.Add("serverstat", new List<string[]>() { new string[] { sstate.ToString() } });
            Json.Add("ipscanproccount", new List<string[]>() { new string[] { ipproc.ToString() } });
            Json.Add("Ipscanquecount", new List<string[]>() { new string[] { (ipq.Rows.Count - ipproc).ToString() } });
            Json.Add("ActiveWorkgscanproccount", new List<string[]>() { new string[] { wproc.ToString() } });
            Json.Add("ActiveWorkgscanquecount", new List<string[]>() { new string[] { (wq.Rows.Count - wproc).ToString() } });

            Json.Add("Ipscanp", queuebuilder(ipq));
            Json.Add("Windowsscanning", queuebuilder(wq));

            p.Response.Write(JSONHelper.ToJSON(Json));

        }

        /// <summary>
        /// Returns at most the first 50 rows in query order, each as ScanID, target, Scanserver,
        /// Priority and ScanType strings. 120 rows give 50 entries, 12 give 12, and an empty table
        /// gives an empty list.
        /// </summary>
        private static List<string[]> queuebuilder(DataTable queue)
        {
            List<string[]> returnl = new List<string[]>();
            int count = 50;
            if (queue.Rows.Count < count) { count = queue.Rows.Count; }
            for (int i = 0; i < count; i++)
            {
                returnl.Add(new string[] {
                    
                    queue.Rows[i]["ScanID"].ToString(),
                    queue.Rows[i]["target"].ToString(),
                    queue.Rows[i]["Scanserver"].ToString(),
                    queue.Rows[i]["Priority"].ToString(),
                    queue.Rows[i]["ScanType"].ToString()
                });
            }
            return returnl;
        }

        public static void ClearQueue(string serverName, int type, string scanTarget)
        {
            try
            {
                DB.ExecuteNonQuery("UPDATE tsysASServers SET ClearQueue=1 WHERE Servername=@p1",
                    DB.NewDBParameter("@p1", serverName));

                // Runs after the flag is written, so the refresh sees ClearQueue=1.
                UpdateController.Update(UpdateItem.AsServers);
            }
            catch(Exception ex)
            {
                // Errors are swallowed. The exact type is compared, so a subclass of
                // CustomException is still logged.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
            }
        }

    }
}
