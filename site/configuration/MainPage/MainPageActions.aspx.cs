/*
 * Page code that checks the EditConfiguration permission on load, then lets a shared loader fill
 * the page's public data table.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public class configuration_MainPage_MainPageActions : GARTATRO.NoViewStatePage
{
    protected HtmlForm addnewsfrm;
    protected HtmlForm editnewsfrm;
    protected HtmlForm addreportfrm;
    protected HtmlForm editreportfrm;
    public DataTable data;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        // Passed by ref, so the loader can set the field to a new table.
        GARTATRO.CF.MainPageActions.Load(sender, e, ref data);
    }
}
