/*
 * On each load, checks the current user's website access before loading the API keys; nothing else
 * happens on load.
 */
using System;

public class configuration_Api_ApiActions : GARTATRO.NoViewStatePage {
    protected System.Web.UI.HtmlControls.HtmlForm Form3;
    protected System.Web.UI.HtmlControls.HtmlForm Form4;

    protected void Page_Load(object sender, EventArgs e) {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        GARTATRO.WS.ApiKeys.Load();
    }
}
