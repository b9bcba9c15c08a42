using System;
using System.Data;
using System.Threading;
using System.Web;

namespace GARTATRO.WS
{
    public static class TotalReport
    {
        public static void Load(object sender, EventArgs e)
        {
            User.Current().CheckRoleRedirect(Enums.Permission.AccessAssetManagement);
            HttpContext k = HttpContext.Current;

            #region removing
            if (k.Request["remove"] != null)
            {
                DB.ExecuteNonQuery("DELETE FROM tsysreports WHERE Reportquery=@p1", DB.NewDBParameter("@p1", k.Server.UrlDecode(k.Request["remove"])));
                if ((bool)System.Web.HttpContext.Current.Application["IsSqlServer"])
                {
                    string viewName = k.Server.UrlDecode(k.Request["remove"]) ?? "";
                    DB.ExecuteNonQuery("DROP VIEW [" + viewName.Replace("]", "]]") + "]");
                }
                else
                {
                    DB.ExecuteNonQuery("DELETE from tsysDBObjects where DBobjName=@DBobjName", DB.NewDBParameter("@DBobjName", k.Server.UrlDecode(k.Request["remove"])));
                }
                return;
            }// end of removing
            #endregion
            else if (k.Request["refresh"] != null)
            {
                if (k.Application["refreshingReportTotalsThread"] == null || !((Thread)k.Application["refreshingReportTotalsThread"]).IsAlive)
                {
                    k.Application["refreshingReportTotals"] = 0;
                    k.Application["refreshingReportTotalsThread"] = new Thread(new ParameterizedThreadStart(RefreshReportTotals));
                    ((Thread)k.Application["refreshingReportTotalsThread"]).IsBackground = true;
                    ((Thread)k.Application["refreshingReportTotalsThread"]).Start(k); // everything in a thread, all in one to be shure because asume that webserver might refresh and might end this thread!
                }
                return;
            }
            else if (k.Request["progress"] != null)
            {
                k.Response.Write(k.Application["refreshingReportTotals"] ?? "-1");
                return;
            }
            k.Response.Clear();
            k.Response.ContentType = "application/json";
            Exclude.MyJsonStatus result = new Exclude.MyJsonStatus { Status = -1 };
            string status = "";
            if (k.Request["report"] != null)
            {
                try
                {
                    result.Status = DB.GetTotalCountReport(k.Server.UrlDecode(k.Request["report"]), out status, ((WebUser)HttpContext.Current.Session["Webuser"]).refreshreporttotal, true, false);
                }
                catch
                {
                }
            }
            k.Response.Write(JSONHelper.ToJSON(result));
            k.Response.End();
        }
        private static void RefreshReportTotals(Object o)
        {
            try
            {
                HttpContext appo = (HttpContext)o;
                HttpContext.Current = appo;

                HttpContext k = appo;
                DataTable tmp;
                string status = "";
                tmp = DB.ExecuteDataset("SELECT Reporttitle, Reportquery, Total, lastrun FROM tsysreports order by reporttitle asc");
                foreach (DataRow row in tmp.Rows)
                {
                    DB.GetTotalCountReport(row["Reportquery"].ToString(), out status, 0, false, true);
                    k.Application["refreshingReportTotals"] = (int)k.Application["refreshingReportTotals"] + 1;
                }
#if false // DB holds no connection between calls: each DB call opens and disposes its own
                DB.DisposeConnection();
#endif
                k.Application["refreshingReportTotals"] = -1;
                tmp = null;
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "RefreshReportTotals");
            }
        }
    }
}
