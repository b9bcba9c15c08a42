/*
 * Marks an update check: with action lastupdatecheck, it stamps the config row's check time and
 * then runs the web role update.
 */
using System;
using GARTATRO;
using GARTATRO.Enums;
using GARTATRO.Controllers;

public partial class Upgrade : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        General.CheckWebsiteAccess();
        if (Request["action"] == "lastupdatecheck")
        {
            DB.ExecuteNonQuery("update tsysconfig set LastUpdateCheck = getdate()");
            UpdateController.Update(UpdateItem.webroleChanges);
        }
    }
}
