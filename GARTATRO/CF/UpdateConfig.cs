/*
 * Fills the caller's scan server table for the configuration page. When action is "update", it
 * also stores a boolean in TsysConfig.UpdateCheck, audit-logs the change and tells
 * UpdateController that TsysConfig changed. multipleServers and customReports are never assigned
 * here.
 */
using System.Web.UI;
using System.Data;
using GARTATRO.Controllers;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Xml.Serialization;
using System.Xml.Xsl;
using Newtonsoft.Json;
using GARTATRO.Enums;
using GARTATRO.WS.Exclude;

namespace GARTATRO.CF
{
    public static class UpdateConfig
    {
        public static void Load(ref DataTable scanservers, ref bool multipleServers, ref bool customReports)
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            User.Current().CheckRoleRedirect(Permission.EditConfiguration);
            
            scanservers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers");

            if (context.Request["action"] == "update")
            {
                // bool.Parse accepts only "true" or "false", in any case. Any other or missing
                // value throws, and nothing in this method catches it.
                bool value = bool.Parse(context.Request["value"]);

                string description;
                if (context.Request["description"] != null)
                    description = context.Request["description"];
                else
                    description = "";

                // The old flag is read before the UPDATE, so the audit entry can record both the
                // old and the new value.
                bool updateCheck = (bool)DB.ExecuteScalar("Select updatecheck from tsysconfig");

                DB.ExecuteNonQuery("UPDATE TsysConfig SET UpdateCheck=@p1", DB.NewDBParameter("@p1", value));
                AuditLog.Log(1, "Altered '" + description + "' checkbox. (Your Ralvorix license)", updateCheck, value, User.Current(), "checkbox");
                GARTATRO.Controllers.UpdateController.Update(UpdateItem.TsysConfig);
            }
        }
    }
}
