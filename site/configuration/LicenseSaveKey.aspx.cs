 /*
  * Backs a license-key page: each load checks the current user for the edit-configuration
  * permission before handing the key text box by reference to a Load routine.
  */
 using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class configuration_LicenseSaveKey : GARTATRO.NoViewStatePage
{
    protected TextBox licensekey;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        GARTATRO.CF.LicenseSaveKey.Load(ref licensekey);
    }
}
