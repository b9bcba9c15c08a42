/*
 * Serves autosuggest lookups: after a permission check, it writes the XML that GetXML returns for
 * the URL-decoded q request value.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

public partial class autosuggest : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);

        // Clearing first drops any buffered output so it does not come before the XML.
        Response.Clear();
        if (!string.IsNullOrEmpty(Request["q"]))
        {
            Response.ContentType = "text/xml";
            Response.Write(GARTATRO.General.GetXML(Server.UrlDecode(Request["q"])));
        }
    }
}
