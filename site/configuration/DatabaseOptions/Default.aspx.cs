/*
 * Builds a database status view: on load it requires two permissions, then on SQL Server fills
 * three public tables with space usage, server properties and the version string. On either engine
 * it reads the schema version setting and the total asset count. Two properties report whether log
 * shrinking is switched on and whether the connection string's password equals a placeholder
 * value.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;
using LS.Configuration;
using System.Configuration;
using GARTATRO.Enums;
using System.Web.Caching;
using System.Data;
using System.Linq;

public partial class Configuration_DatabaseOptions_Default : System.Web.UI.Page
{
	public DataTable Dsspace;
	public DataTable Dsname;
	public DataTable Dssql;
	public int Schemaversion;
	public int TotalAssets;

	public bool ShrinkLog
	{
		get
		{
			var setting = Setting.Get(Assetnamespace, "DatabaseOptions", "ShrinkLog");
			// Only the exact string "1" counts as on; null or any other value gives false.
			return (setting != null) && (setting == "1");
		}
	}

	public bool DefaultPassword
	{
		get
		{
			// Pairs with more than one '=' are skipped, and the key match ignores case.
			return (from entry in (Application["connectionstring"] ?? "").ToString().Split(';') let keyvaluePair = entry.Split('=') where keyvaluePair.Length == 2 where (keyvaluePair[0] ?? "").ToLower() == "password" select keyvaluePair[1]).FirstOrDefault() == "DEFAULT_DB_PASSWORD_PLACEHOLDER";
		}
	}

    protected void Page_Load(object sender, EventArgs e)
    {
        // Both checks run, so the user needs both permissions.
        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);
        GARTATRO.User.Current().CheckRoleRedirect(Permission.ViewDBTables);

        // The unboxing cast needs a bool stored under this key; a missing value throws.
        if ((bool)(Application["IsSqlServer"]))
        {
            Dsspace = DB.ExecuteDataset("EXEC sp_spaceused @updateusage = 'True'");
            Dsname = DB.ExecuteDataset("select SERVERPROPERTY ('productversion') as productversion,SERVERPROPERTY ('productlevel') as productlevel,SERVERPROPERTY ('edition') as name, SERVERPROPERTY ('BuildClrVersion') as build ");
            Dssql = DB.ExecuteDataset("select @@version as theversion");
            Schemaversion = int.Parse(Setting.Get("SYSTEM", "DB", "VERSION"));

            //Total assets
            TotalAssets = (int)Assettotal(assettype.All, "");
        }
        else
        {
            // Here the three tables stay null.
            Schemaversion = int.Parse(Setting.Get("SYSTEM", "DB", "VERSION"));
            //Total assets
            TotalAssets = (int)Assettotal(assettype.All, "");
        }
    }
}
