/*
 * Page whose only load-time work is checking the current user's website access.
 */
using System.Data.SqlClient;

using System.Web;
using System.Web.UI.WebControls;

using GARTATRO;
public partial class customdata_banner : NoViewStatePage
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
    }
}
