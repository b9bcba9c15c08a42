using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;
using System.Collections.Generic;

public partial class hdconfig_HdConfigActions : GARTATRO.NoViewStatePage
{
    public Dictionary<int, string[]> langdata;
    public List<string> cols;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request["type"] == "template")
            User.Current().CheckOrRolesRedirect(new Enums.Permission[] { Enums.Permission.ModifyGlobalConfiguration, Enums.Permission.Helpdesk_CannedResponses });
        else
            User.Current().CheckRoleRedirect(Enums.Permission.ModifyGlobalConfiguration);

        CF.HdConfigActions.Load(sender, e, ref langdata, ref cols);
    }
}
