/*
 * Fills the caller's three tables for the dashboard by running one query each through
 * DB.ExecuteDataset and assigning each result through its ref parameter.
 */
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.SessionState;
using System.Data.SqlServerCe;
using System.Data;
using GARTATRO.Exceptions;

namespace GARTATRO.CF
{
    public static class Dashboard
    {
        public static void Load(ref DataTable Advancedsettings, ref DataTable Pages, ref DataTable Reportpages)
        {
            Pages = DB.ExecuteDataset("SELECT * FROM tsyspages ORDER BY Pagename");
            // The left outer join keeps report pages whose HomepageQuery matches no report, with
            // those report columns left null.
            Reportpages = DB.ExecuteDataset("SELECT * FROM tsysreportpages LEFT OUTER JOIN tsysreports ON tsysreportpages.HomepageQuery = tsysreports.Reportquery");
            // Top 1 returns at most one row of tsysconfig.
            Advancedsettings = DB.ExecuteDataset("SELECT top 1 Reportrefresh,assetdashboard FROM tsysconfig");
        }
    }
}
