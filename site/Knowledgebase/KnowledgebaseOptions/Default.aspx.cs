/*
 * Prepares data for a knowledgebase options page after a permission check for EditConfiguration:
 * the category dictionary, the application-wide setup table, and the maximum article count read
 * from that table's first row.
 */
using System;
using System.Web.UI.WebControls;
using GARTATRO;
using System.Data;
using System.Collections.Generic;
using GARTATRO.Enums;

public partial class Knowledgebase_Knowledgebase_Default : NoViewStatePage
{
    public Dictionary<int, GARTATRO.Models.KBCategory> kbcategories;
    public DataTable kbsetup;
    public int maxkbarticles;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);
        kbcategories = GARTATRO.Controllers.KBCategoryController.GetClonedCachedKbCategories();
        kbsetup = (DataTable)Application["hdsetup"];
        // int.Parse throws if the table has no rows or maxkbarticles is not an integer string.
        maxkbarticles = int.Parse(((DataTable)Application["hdsetup"]).Rows[0]["maxkbarticles"].ToString());
    }
}
