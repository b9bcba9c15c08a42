/*
 * Declares a web page class that here holds only a logger obtained once for its own type.
 */
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GARTATRO;
using GARTATRO.Enums;

public partial class Scanning_Credentials_CurrentCredentials : Page  {
    #region Private Static Members
    /// <summary>
    /// Static and readonly, so the logger is fetched once when the type is initialized and shared
    /// by every page instance.
    /// </summary>
    private static readonly ILogger logger = Logger.getInstance(typeof(Scanning_Credentials_CurrentCredentials));
    #endregion    
}
