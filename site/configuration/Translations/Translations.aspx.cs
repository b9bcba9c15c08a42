/*
 * Page that checks the current user's EditConfiguration permission on each load, then fetches all
 * languages.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO.Models;

public partial class configuration_Translations_Default : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// Public so the page markup can read it; filled on every load, keyed by int.
    /// </summary>
    public Dictionary<int, LanguageModel> Languages;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        
        Languages = GARTATRO.Controllers.TranslationController.GetAllLanguages();
    }
}
