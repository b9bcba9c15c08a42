using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using GARTATRO;
using CF = GARTATRO.CF;
using LsSettings = Ralvorix.Data.Settings;

using Resources;

public partial class Configuration_AssetPages_AssetpagesActions : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        User.Current().CheckRoleRedirect(Enums.Permission.ADMINISTRATOR);

        CF.AssetpagesActions.Load(sender, e); 
    }
}
