/*
 * Checks that the user may edit configuration, then exposes the first file name in the helpdesk
 * logo folder and the application-wide header table for the page to render.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Web.Profile;
using System.Web.Compilation;
using System.IO;

using System.Web.Caching;
using System.Data;


using GARTATRO;
using GARTATRO.Enums;

public partial class configuration_HelpdeskLook_HeaderExample : GARTATRO.NoViewStatePage
{
        public string hdlogo = "";
        public DataTable hdheader = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);
        DirectoryInfo dir = new DirectoryInfo( FolderMethods.GetPath(LSFolder.HelpdeskLogo));
        try { 
            // An empty folder throws here, and the empty catch leaves hdlogo as "".
            hdlogo = dir.GetFiles()[0].Name;
        }
        catch
        {}

        // Replaces the empty initial table, and becomes null if "hdlook" is not set.
        hdheader = (DataTable)Application["hdlook"];
    }
 }
