using System.Data;
using GARTATRO;

namespace LS.Configuration
{
    /// <summary>A setting of the settings store tsysSettings, by namespace, section and key (the database options page reads the
    /// schema version, SYSTEM/DB/VERSION, and its own options). Null where the store holds none.</summary>
    public static class Setting
    {
        public static string Get(string settingNamespace, string section, string key)
        {
            object value = DB.ExecuteScalar("SELECT [Value] FROM tsysSettings WHERE [Namespace] = @ns AND Section = @section AND [Key] = @key",
                DB.NewDBParameter("@ns", settingNamespace), DB.NewDBParameter("@section", section), DB.NewDBParameter("@key", key));
            return value == null || value is System.DBNull ? null : value.ToString();
        }
    }

    /// <summary>The kinds of assets the totals count.</summary>
    public enum assettype
    {
        All
    }
}
