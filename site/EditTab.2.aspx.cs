/*
 * Before the page builds, a user object is created and then site access is checked.
 */
using System;
using Lansweeper;
using System.Data.SqlClient;
using GARTATRO;
using GARTATRO.Enums;

public partial class EditTab : System.Web.UI.Page
{
    protected void Page_Init(object sender, EventArgs arguments)
    {
        GARTATRO.User.Create();
        GARTATRO.General.CheckWebsiteAccess();
    }
}
