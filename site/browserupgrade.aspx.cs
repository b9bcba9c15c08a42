/*
 * After the access check, sets the session's browser value to "2".
 */
using System;
using GARTATRO;

public partial class BrowserUpgrade : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        General.CheckWebsiteAccess();
        Session["browser"] = "2";
    }
}
