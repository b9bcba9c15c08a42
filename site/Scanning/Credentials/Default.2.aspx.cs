/*
 * Guards the credentials scanning page on each load: a user lacking the credentials write right,
 * or lacking both the standard and desktop scanning settings rights, is transferred to the login
 * redirect with an UnauthorisedAccess query.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Sql;
using System.Data.SqlClient;

public partial class scanning_Credentials_Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        #region Validation
        ERROR_CODES hasWriteAccess = LSGeneral.validateUserRights( null, null, LSGeneral.LSUserRights.CredentialsWriteAccess, pageData, IsPostBack, this);
        if (hasWriteAccess == ERROR_CODES.UNAUTHORIZED_ACCESS)
        {
            // Passing false keeps the posted form values from being carried over to the login
            // target.
            Server.Transfer(LSGeneral.getLoginRedir() + "?UnauthorisedAccess", false);
        }
        ERROR_CODES hasCredentialsRight = LSGeneral.validateUserRights(null, null, LSGeneral.LSUserRights.ScanningSettingsAccess, pageData, IsPostBack, this);
        if (hasCredentialsRight == ERROR_CODES.UNAUTHORIZED_ACCESS)
        {
            // Either scanning settings right is enough, so the desktop variant is checked only
            // when the standard one is refused.
            ERROR_CODES hasCredentialsDesktopRight = LSGeneral.validateUserRights(null, null, LSGeneral.LSUserRights.ScanningSettingsAccessDesktop, pageData, IsPostBack, this);
            if (hasCredentialsDesktopRight == ERROR_CODES.UNAUTHORIZED_ACCESS)
            {
                Server.Transfer(LSGeneral.getLoginRedir() + "?UnauthorisedAccess", false);
            }
        }
        #endregion
    }
}
