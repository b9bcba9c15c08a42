/*
 * Serves the add-tabs page. After a website-access role check, it hands the tabs text box and
 * global check box to the shared loader. It then reveals the global configuration panel only to
 * users holding the global-tabs permission.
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

public partial class AddTabs : NoViewStatePage
{
    protected TextBox txtTabs;
    protected CheckBox isGlobal;
    protected Panel globalConfig;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The role check runs before the loader touches the controls.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
        GARTATRO.WS.AddTabs.Load(sender,e,txtTabs, isGlobal);

        if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.GlobalTabs))
        {
            globalConfig.Visible = true;
        }
    }
}
