/*
 * Turns off the role-change notice in both the database config and the application-wide flag,
 * after a site access check.
 */
using System;
using GARTATRO;

public partial class WebrolesChanges : NoViewStatePage, System.Web.SessionState.IReadOnlySessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        DB.ExecuteNonQuery("UPDATE tsysconfig SET showrolechanges = 0");
        Application["showrolechange"] = false;
    }
}
