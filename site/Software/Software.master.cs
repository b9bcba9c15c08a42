/*
 * Master page that publicly exposes one string, the value returned by Utils.GetEncodedQueryString;
 * its Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;

public partial class Software_Software : System.Web.UI.MasterPage
{
    /// <summary>
    /// Assigned when the master page instance is constructed, which happens before Page_Load runs.
    /// </summary>
    public String url = Utils.GetEncodedQueryString();
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
