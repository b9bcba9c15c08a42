using System;
using GARTATRO;

public partial class WebrolesChanges : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        User.Current().CheckUserWebsiteAccess();
        DB.ExecuteNonQuery("UPDATE tsysconfig SET showrolechanges = 0");
        Application["showrolechange"] = false;
    }
}
