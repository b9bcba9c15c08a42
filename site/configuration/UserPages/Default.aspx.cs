/*
 * Serves a configuration page: after a permission check, Page_Load reads two tables and the files
 * in ~/actions into public fields, and ConvertChecked turns stored boolean text into a checked
 * attribute.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

 

public partial class Configuration_UserPages_Default : GARTATRO.NoViewStatePage
{
    public FileInfo[] Iconlist;

    public DataTable Tsysadmins;
    public DataTable Tsysuseractions;
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        this.Tsysadmins = GARTATRO.DB.ExecuteDataset("SELECT * FROM tsysadmins");
        this.Tsysuseractions = GARTATRO.DB.ExecuteDataset("SELECT * FROM tsysuseractions");

        DirectoryInfo di = new DirectoryInfo(this.Server.MapPath("~/actions"));
        // A missing folder gives an empty array, so callers can loop without a null check.
        Iconlist = di.Exists ? di.GetFiles() : new FileInfo[0];

    }
    public string ConvertChecked(string s)
    {
        bool res = false;
        // Unparsable or null text leaves res false, so "yes" returns "".
        bool.TryParse(s, out res);
        if (res == true)
        {
            return "checked='checked'";
        }
        return "";
    }
}
