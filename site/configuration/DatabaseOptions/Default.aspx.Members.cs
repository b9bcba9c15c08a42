using System.Data;
using GARTATRO;
using LS.Configuration;

// The members of the database options page's code-behind (Default.aspx.cs beside it) that no file of the first commit holds:
// the namespace of its own settings in the settings store and the asset total it shows.
public partial class Configuration_DatabaseOptions_Default
{
    public string Assetnamespace = "ASSETS";

    /// <summary>The number of assets (of a domain, where one is given).</summary>
    public object Assettotal(assettype type, string domain)
    {
        return DB.ExecuteScalar("SELECT COUNT(*) FROM tblAssets WHERE @domain = '' OR Domain = @domain", DB.NewDBParameter("@domain", domain ?? ""));
    }
}
