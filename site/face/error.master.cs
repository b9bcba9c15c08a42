/*
 * Master page whose load step only calls the shared language setup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class face_error : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.General.SetLanguage();
    }
}
