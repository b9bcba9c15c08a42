/*
 * Fills the edit-report page's values after requiring the EditReports permission. The det request
 * value keys everything: a key that General.IsReport accepts gets its SQL and title from the
 * database, and otherwise the title comes from the request. The matching tsysreports row supplies
 * the last-saved fields, and prevlink leads back to the report.
 */
using System;
using System.Data;
using System.Web;
using GARTATRO.Enums;

namespace GARTATRO.WS
{
    public static class EditReport
    {
        public static void Load(object sender, EventArgs e, ref string reporttitle, ref string lastsaved, ref string lastsavedby, out string prevlink, ref bool showTitle, ref string SQL)
        {
            HttpContext context = HttpContext.Current;
            User.Current().CheckRoleRedirect(Permission.EditReports);

            // Without det only prevlink is set, as an out parameter must be, and the ref values
            // keep what the caller passed.
            if (context.Request["det"] == null)
            {
                prevlink = "Report/report.aspx?det=all";
                return;
            }

            if (!General.IsReport(context.Request["det"]))
            {
                reporttitle = context.Request["title"];
            }
            else
            {
                SQL = DB.GetReportSQL(context.Request["det"], out reporttitle);
            }

            DataTable report = DB.ExecuteDataset("select * from tsysreports where reportquery=@reportquery",
                new IDbDataParameter[] { DB.NewDBParameter("@reportquery", context.Request["det"]) });

            try
            {
                // When no row matches, or the value is not a DateTime (DBNull, for example), this
                // throws and the catch sets "Unknown".
                DateTime lastChanged = (DateTime)report.Rows[0]["LastChanged"];
                lastsaved = lastChanged.ToString(User.Current().DateFormat + "-hh:mm");
            }
            catch (Exception)
            {
                lastsaved = "Unknown";
            }

            try
            {
                lastsavedby = report.Rows[0]["ChangedBy"].ToString();
            }
            catch (Exception)
            {
            }

            // Only an empty string is replaced; if the lookup above threw, lastsavedby keeps the
            // caller's value.
            if (lastsavedby == "")
            {
                lastsavedby = "Unknown";
            }

            prevlink = General.PathPrefix() + "Report/report.aspx?det=" + context.Request["det"];
            foreach (string key in context.Request.QueryString.Keys)
            {
                // Keys starting with @, raw or encoded as %40, are carried over with URL-encoded
                // values, so ?det=x&@id=5 links back with &@id=5.
                if (Strings.Left(key, 1) == "@" || Strings.Left(key, 3) == "%40")
                {
                    prevlink = prevlink + "&" + key + "=" + HttpUtility.UrlEncode(context.Request.QueryString[key]);
                }
            }

            string det = context.Request["det"];
            try
            {
                // A det shorter than eight characters throws here; the exception is swallowed and
                // showTitle stays as passed in.
                if (det.Substring(5, 3).ToLower() != "rep")
                {
                    showTitle = false;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
