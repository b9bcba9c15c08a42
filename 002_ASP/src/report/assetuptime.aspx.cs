using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;

public partial class AssetUptime : NoViewStatePage
{
    /// <summary>
    /// Loads the page.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.WS.Report.Assetuptimeaspx.Load(sender, e);
    }
}
