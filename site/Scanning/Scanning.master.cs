/*
 * Master page that keeps an encoded query string and runs the current user's access check on each
 * load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Scanning_Scanning : System.Web.UI.MasterPage
{
    /// <summary>
    /// Computed when the master page instance is constructed, before Page_Load runs.
    /// </summary>
    public string url = GARTATRO.Utils.GetEncodedQueryString();

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
    }
}
