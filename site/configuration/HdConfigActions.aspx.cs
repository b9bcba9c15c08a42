/*
 * Guards a configuration page by permission, then passes page loading to a shared loader that
 * fills the language data and column fields by reference.
 */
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
    /// <summary>
    /// Left null here and filled, along with cols, by the shared loader in Page_Load.
    /// </summary>
    public Dictionary<int, string[]> langdata;
    public List<string> cols;
    protected System.Web.UI.HtmlControls.HtmlForm alteritemlanguagesfrm, altertextlanguagesfrm;

    protected void Page_Load(object sender, EventArgs e)
    {
        // A "template" request accepts either of two permissions; any other type requires
        // EditConfiguration alone.
        if (Request["type"] == "template")
            GARTATRO.User.Current().CheckOrRolesRedirect(new GARTATRO.Enums.Permission[] { GARTATRO.Enums.Permission.EditConfiguration, GARTATRO.Enums.Permission.EditTemplates });
        else
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        GARTATRO.CF.HdConfigActions.Load(sender, e, ref langdata, ref cols);
    }
}
