/*
 * Loads every news row for a configuration page into a public table, once the current user's
 * edit-configuration permission has been checked.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Drawing.Imaging;

public partial class configuration_MainPage_Default : GARTATRO.NoViewStatePage
{
    public DataTable dtNews;
    public DataTable StandardWidgets;
    public DataTable Widgets;
    public List<string> Icons = new List<string>();
 
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        
        // Only newsid, type, description and enabled are read, ascending by sort, on every load.
        dtNews = GARTATRO.DB.ExecuteDataset("SELECT newsid, type, description, enabled FROM htblnews ORDER BY sort ASC");
    }
}
