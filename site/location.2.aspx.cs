/*
 * Raises this page's script timeout on every load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;
public partial class location : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Seconds: 30000000 is about 347 days.
        Context.Server.ScriptTimeout = 30000000;
    }
}
