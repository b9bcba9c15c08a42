using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;

public partial class configuration_HelpdeskSetup_Default : LsPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
