/*
 * With action findscan, writes the Findscan result straight into the response body; any other
 * request only runs the site access check and writes nothing here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;

public partial class scannedpc : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request["action"] == "findscan")
        {
            Response.Write(GARTATRO.WS.Report.Scannedpc.Findscan(sender, e));
        }
        else
        {
            GARTATRO.User.Current().CheckUserWebsiteAccess();
        }
    }
}
