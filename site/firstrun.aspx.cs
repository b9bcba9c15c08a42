/*
 * Serves the first-run page by delegating all work to the shared FirstRun loader, with no role
 * check here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;
using GARTATRO.WS;
public partial class firstrun : System.Web.UI.Page{
    protected void Page_Load(object sender, EventArgs e)
    {
                FirstRun.Load();
    }
}
