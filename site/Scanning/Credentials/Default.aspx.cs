/*
 * Page code-behind that, on every load, calls a shared credentials loader with no arguments and
 * keeps no state itself.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class scanning_Credentials_Default : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.CF.Credentials.Load();
    }
}
