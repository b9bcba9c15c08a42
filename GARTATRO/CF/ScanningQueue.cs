/*
 * Gathers the scan queue for one server: the server list, the selected server's row, the license
 * edition, and the current IP and Windows scans split by scan type, with counts of the scans being
 * processed.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;

namespace GARTATRO.CF
{
    public static class ScanningQueue
    {
        public static void Load(ref DataTable Ipscanp, ref int Ipscanproc, ref string Scanserver, ref DataRow Serverinfo, ref DataTable Servers, ref DataTable Windowsscanning, ref int Windowsscanproc, ref string license)
        {
            //load servers
            Servers = DB.ExecuteDataset("SELECT Servicestarted,Servicelastpolled,[Servername], activescanning, workgroupscanning, Version, Computerscanned FROM [tsysASServers]  ORDER BY Servername", true);
            // A server named in the request takes precedence; otherwise the first server by name
            // is used.
            Scanserver = HttpContext.Current.Request["server"] ?? Servers.Rows[0]["Servername"].ToString();

            //search current server
            foreach (DataRow row in Servers.Rows)
            {
                // The match ignores case. If no row matches, Serverinfo keeps the value passed in.
                if (row["Servername"].ToString().ToLowerInvariant() == Scanserver.ToLowerInvariant())
                {
                    Serverinfo = row;
                    break;
                }
            }

            license = User.Current().License.Edition.ToString();

            //ip scanning
            Ipscanp = DB.ExecuteDataset("SELECT * FROM [tsysCurrentScans] WHERE scantype>=3 AND Scanserver=@server ORDER BY ScanType desc, Priority desc, ScanID asc", true, DB.NewDBParameter("@server", Scanserver));

            //windows scanning
            Windowsscanning = DB.ExecuteDataset("SELECT * FROM [tsysCurrentScans] WHERE scantype<=2 AND Scanserver=@server ORDER BY ScanType desc, Priority desc, ScanID asc", true, DB.NewDBParameter("@server", Scanserver));


            //Processing ip range
            Ipscanproc = Ipscanp.Select("scantype = 4").Count();
            // The counts use DataTable filter expressions over rows already loaded. IP scans are
            // rows with scantype 3 or above and Windows scans are rows with 2 or below, each
            // ordered by type and priority descending, then by ID. The processing counts are the
            // rows with scantype 4 and 2 respectively.
            Windowsscanproc = Windowsscanning.Select("scantype = 2").Count();
        }
    }
}
