/*
 * Dispatches widget requests by the action request value; only getreporttotal is handled, and any
 * other value writes nothing. For the requested page, it looks up each homepage report, counts its
 * rows through DB.GetTotalCountReport using the session web user's refresh setting, and writes all
 * the results as one JSON response.
 */
using System;
using System.Web;
using GARTATRO.WS.Exclude;

namespace GARTATRO.Widgets {
    public static class WidgetActions {
        
        public static void Load() {
            var Context = HttpContext.Current;
            if (Context.Request["action"] != null) {
                switch (Context.Request["action"]) {
                    case "getreporttotal":
                        getReportTotal();
                        break;
                }
            }
        }
        private static void getReportTotal() {
            var Context = HttpContext.Current;
            var jsRO = new JsReturnObject();

            var homepagequery = "";

            var pageId = Int32.Parse(Context.Request["page"]);

            System.Data.DataTable dt = DB.ExecuteDataset("SELECT  HomepageQuery,tsysreports.Reporttitle,Priority, Showcolor FROM  tsysreportpages INNER JOIN tsysreports ON tsysreports.Reportquery = tsysreportpages.HomepageQuery WHERE PageID = @page", true, DB.NewDBParameter("@page", pageId));

            foreach (System.Data.DataRow dr in dt.Rows) {
                homepagequery = dr["HomepageQuery"].ToString();
                int total = 0;
                string sql = "";
                total = DB.GetTotalCountReport(homepagequery, out sql, ((WebUser)HttpContext.Current.Session["Webuser"]).refreshreporttotal, true, false);
                // Each row is sent as query, total, title, priority and colour, always in this
                // order.
                jsRO.AddedRows.Add(new string[5] { homepagequery, total.ToString(), dr["Reporttitle"].ToString(), dr["Priority"].ToString(), dr["Showcolor"].ToString() });
            }

            Context.Response.Write(jsRO.GetJson());
        }
    }
}
