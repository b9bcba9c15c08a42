/*
 * Reports database schema and upgrade status while an upgrade runs. With no action or action
 * "schema", it reads the schema version from tsysconfig into CurrentSchema and, above version 133,
 * the value of ServerCurrentlyUpdating; certain database errors, or any error when no upgrade key
 * is cached, are rethrown. With action "checkready" it writes one comma-separated status line
 * instead.
 */
using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
public partial class UpgradeInProgress : LS.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState
{
    /// <summary>
    /// Set to -1 when tsysconfig returns no usable row.
    /// </summary>
    public int CurrentSchema;
    public String ServerCurrentlyUpdating = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(Request["action"]) || Request["action"].ToLower() == "schema")
        {
            var dt = new DataTable();
            var sk = "";
            try
            {
                sk = (string)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.UpgradeKey);
                dt = LS.DB.ExecuteDataset("select schemaversion from tsysconfig");
            }
            catch (Exception ex)
            {
                // Stays 0 if the exception is of neither SQL type or the IsSqlServer flag cannot
                // be read, since the empty inner catch swallows that failure.
                var sqlError = 0;
                try
                {
                    if ((bool)HttpContext.Current.Application["IsSqlServer"])
                    {
                        var sqlExceptionThrown = ex as SqlException;
                        if (sqlExceptionThrown != null)
                            sqlError = sqlExceptionThrown.Number;
                    }
                    else
                    {
                        var ceExceptionThrown = ex as SqlCeException;
                        if (ceExceptionThrown != null)
                            sqlError = ceExceptionThrown.NativeError;
                    }
                }
                catch
                { }

                // Any other error code falls through, leaving dt as the empty table created above.
                if (sqlError == 18456 || sqlError == -1 || sqlError == 25104 || sqlError == 25017 || sqlError == 25046 || sqlError == 4060 || sqlError == 25009 || sqlError == 25118)
                {
                    throw; // this is required to let the warning/help screen on top of this always open page be shown.
                }

                if (string.IsNullOrEmpty(sk))
                {
                    // Forces the flag to false before rethrowing, so later code in this
                    // application takes the SqlCeException path.
                    HttpContext.Current.Application["IsSqlServer"] = false;
                    throw; // We need to throw so the start will proceed correctly.
                }
            }

            if (dt.Rows.Count > 0 && dt.Columns.Contains("schemaversion") && dt.Rows[0]["schemaversion"] != null)
            {
                CurrentSchema = (int)dt.Rows[0]["schemaversion"];

                if (CurrentSchema > 133)
                {
                    ServerCurrentlyUpdating =
                        LS.DB.ExecuteScalar("SELECT TOP 1 ServerCurrentlyUpdating FROM tsysconfig")
                            .ToString();
                }
            }
            else
            {
                CurrentSchema = -1; //if we throw an error here, the schema message is never hit..
            }
        }
        else if (Request["action"].ToLower() == "checkready")
        {
            var schemaUpToDate = LS.General.SchemaVersionUpToDate(out CurrentSchema);
            // The service check is skipped when the schema is behind, because && short-circuits.
            var isReady = schemaUpToDate && LS.General.ServiceReady();
            // A new CredentialEncryption is stored in application state only when ready.
            if (isReady)
                Application["CredentialEncryption"] = new LS.CredentialEncryption();

            if (CurrentSchema > 133)
            {
                ServerCurrentlyUpdating =
                    LS.DB.ExecuteScalar("SELECT TOP 1 ServerCurrentlyUpdating FROM tsysconfig")
                        .ToString();
            }
            // Example output: "True,True,140,NAME"; only the server name is HTML-encoded.
            Response.Write(schemaUpToDate + "," + isReady + "," + CurrentSchema + "," + Server.HtmlEncode(ServerCurrentlyUpdating));
        }
    }

}
