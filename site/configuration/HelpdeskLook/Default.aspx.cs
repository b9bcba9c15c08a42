using System;
using GARTATRO;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Web.UI;

/// <summary>
/// Helpdesk Lookandfeel configuration
/// </summary>
public partial class configuration_HelpdeskLook_Default : GARTATRO.NoViewStatePage
{

    public DataTable look;
    //Creates a list of font familes that are installed
    public FontFamily[] fontFamilies;


    protected void Page_Load(object sender, EventArgs e)
    {
		// Verify if user has required roles
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        look = (DataTable)Application["hdlook"];

        InstalledFontCollection installedFontCollection = new InstalledFontCollection();
        fontFamilies = installedFontCollection.Families;
    }
}
