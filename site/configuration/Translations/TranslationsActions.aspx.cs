/*
 * Page that checks the EditConfiguration permission, then passes its load event to
 * TranslationActions.Load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;
using GARTATRO.CF;
using GARTATRO.Enums;

public partial class configuration_Translations_TranslationsActions : System.Web.UI.Page
{


    protected void Page_Load(object sender, EventArgs e)
    {

        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);
        // Runs only after the permission check above.
        TranslationActions.Load(sender, e);
    }
    
}
